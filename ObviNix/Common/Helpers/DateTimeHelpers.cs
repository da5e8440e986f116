/*
 * Date and time utilities: the next given weekday, whole-day bounds, dropping milliseconds, month
 * boundaries, age in years and a Spanish "time ago" phrase. The methods share no state and work
 * only on their arguments, except TimeAgo, which reads the local clock.
 */
using System;

namespace ObviNix.Common.Helpers
{
    public static class DateTimeHelpers
    {
        /// <summary>
        /// The next dayOfWeek counted from from (from itself when it falls on that day), keeping the
        /// time of from. The result is between 0 and 6 days ahead.
        /// </summary>
        public static DateTime GetNext(DateTime from, DayOfWeek dayOfWeek)
        {
            // Adding 7 before the modulo keeps the count non-negative. For example, from Friday
            // (5) to Monday (1) gives (1 - 5 + 7) % 7 = 3 days.
            var daysToAdd = ((int)dayOfWeek - (int)from.DayOfWeek + 7) % 7;
            return from.AddDays(daysToAdd);
        }

        public static int GetMillisecondsFromSeconds(int Seconds)
        {
            TimeSpan t = new TimeSpan(0, 0, Seconds);

            // For example, 90 seconds gives 90000. A count above Int32 range makes Convert.ToInt32
            // throw OverflowException.
            return Convert.ToInt32(Math.Truncate(t.TotalMilliseconds));
        }

        public static void GetDateTimeInitAndEnd(DateTime date, out DateTime init, out DateTime end)
        {
            // The end bound is 23:59:59 with no milliseconds, so times within the day's last
            // second fall after it. Both results have Kind Unspecified.
            init = new DateTime(date.Year, date.Month, date.Day, 0, 0, 0);
            end = new DateTime(date.Year, date.Month, date.Day, 23, 59, 59);
        }

        public static DateTime TruncateMilliseconds(DateTime date)
        {
            // Rebuilding the value from its parts drops milliseconds and any finer ticks while
            // keeping the original Kind.
            return new DateTime(date.Year, date.Month, date.Day, date.Hour, date.Minute, date.Second, date.Kind);
        }

        public static string TimeAgo(DateTime desde)
        {
            var span = DateTime.Now - desde;

            // Thresholds are tested from largest to smallest, using 365-day years and 30-day
            // months. So 400 days gives "Hace 1 años" and 45 days gives "Hace 1 meses". Exactly
            // one day falls through to hours, giving "Hace 24 horas".
            if (span.TotalDays > 365)
            {
                var años = span.TotalDays / 365;
                return $"Hace {((int)años)} años";
            }
            else if (span.TotalDays > 31)
            {
                var meses = span.TotalDays / 30;
                return $"Hace {((int)meses)} meses";
            }
            else if (span.TotalDays > 1)
            {
                var dias = span.TotalDays;
                return $"Hace {((int)dias)} dias";
            }
            else if (span.TotalHours > 1)
            {
                return $"Hace {((int)span.TotalHours)} horas";
            }

            return $"Hace {((int)span.TotalMinutes)} minutos";
        }

        public static int CalculateAge(DateTime birthDate, DateTime now)
        {
            // Starts from the year difference and subtracts one if this year's birthday is still
            // ahead. For example, a June birth checked in May, 24 years later, first gives 24;
            // since the birth date is after now minus 24 years, the result is 23.
            int age = now.Year - birthDate.Year;

            if (birthDate > now.AddYears(-age))
                age--;

            return age;
        }

        public static DateTime LastDayOfMonth(this DateTime current)
        {
            int daysOfMonth = DateTime.DaysInMonth(current.Year, current.Month);
            // Steps back to day 1 and adds the month length minus one, keeping the time of day.
            return current.FirstDayOfMont().AddDays(daysOfMonth - 1);
        }

        public static DateTime FirstDayOfMont(this DateTime current)
        {
            return current.AddDays(1 - current.Day);
        }

        public static DateTime AddTime(this DateTime current, TimeSpan? time = null)
        {
            // With no span given, the time is set to 23:59:59. Only the hours, minutes and seconds
            // of the span are used, so any days in it are dropped, and Kind becomes Unspecified.
            time = time ?? new TimeSpan(23, 59, 59);
            return new DateTime(current.Year, current.Month, current.Day, time.Value.Hours, time.Value.Minutes, time.Value.Seconds);
        }
    }
}
