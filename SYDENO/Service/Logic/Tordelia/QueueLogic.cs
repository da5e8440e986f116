/*
 * Persists queue entries with creation and modification times and builds a formatted global ticket
 * number for charges. Add inserts the entry, derives TransactionNumber and the ticket number from
 * the inserted entry, then saves it again. The ticket number starts as a digit string made of the
 * time, the days since START_DATE, the numeric POS ID, the whole amount and the last three ID
 * digits. That string is rewritten in base 34, given a check character and split into
 * dash-separated groups. Amount totals per queue type are also offered.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ObviNix.Core.Entities;
using ObviNix.Core.Entities.Entities;
using ObviNix.Core.Entities.Interfaces.Business;
using ObviNix.Core.Service.Dalc;
using SYDENO.AbstractEntities.Tordelia;
using SYDENO.Entities.Tordelia;
using SYDENO.Service.Dalc.Logic.Tordelia;
using SYDENO.Service.Dalc.Tordelia;
using System.Numerics;
using ObviNix.Common.Helpers;

namespace SYDENO.Service.Logic.Tordelia
{
    public class QueueLogic : ObviNix.Core.Service.Logic.GenericLogic<Queue, QueueDALC>
    {
        #region Variable Declaration
        /// <summary>
        /// Indexed by a remainder from 0 to 33, both for the hash digits and for the check
        /// character.
        /// </summary>
        private static string[] STRING_DIGITS = { "0", "1", "2", "3", "4", "5", "6", "7", "8", "9", "A", "B", "C", "D", "E", "F", "G", "H", "J", "K", "L", "M", "N", "P", "Q", "R", "S", "T",
                                                "U", "V", "W", "X", "Y", "Z" };
        private static int MAX_LENGTH = 16;
        private static int PART_SIZE = 4;
        private static DateTime START_DATE = new DateTime(2002, 12, 31);
        private static char PADDING_CHAR = Convert.ToChar("0");
        private static string SEPARATOR_CHAR = "-";
        private static string FORMAT_TIME = "HHmm";
        private static int POSID_NUM_LENGTH = 4;
        private static int BASE_34 = 34;
        private static int BASE_34_REMAINDER = BASE_34 - 1;
        private static int GLOBAL_TICKET_NUM_TICKET_ID_LEN = 3;
        private const string GLOBAL_TICKET_NUM_POSID_FORMAT = "D5";
        private const string GLOBAL_TICKET_NUM_AMOUNT_FORMAT = "D4";
        #endregion

        #region Constructors
        public QueueLogic()
        {
        }
        #endregion

        #region Methods
        public override IEntityResponse<long> Add(IEntityRequest<Queue> request)
        {
            request.Entity.CreationDateTime = DateTime.Now;

            IEntityResponse<long> response = base.Add(request);

            // The entity must have Terminal and its TerminalCode loaded. Example: code "AB-12"
            // with an add result of 57 gives "AB12_57".
            request.Entity.TransactionNumber = string.Format("{0}_{1}",
                request.Entity.Terminal.TerminalCode.Replace("-", string.Empty),
                response.Result);

            // Only charges without a ticket number get one; CreationDateTime, set above, feeds its
            // time and day fields.
            if (string.IsNullOrEmpty(request.Entity.TicketGlobalNumber)
                && request.Entity.QueueType == (int)QueueType.Charge)
            {
                request.Entity.TicketGlobalNumber = GenerateGlobalTicketNumber(request.Entity);
            }

            // Calls base.Update directly, so this class's Update override does not run and the add
            // does not stamp ModifyDateTime.
            base.Update(request);

            return response;
        }

        public override IEntityResponse<long> Update(IEntityRequest<Queue> request)
        {
            request.Entity.ModifyDateTime = DateTime.Now;
            return base.Update(request);
        }

        public IEntityResponse<decimal> GetAnnuledChargeAmount()
        {
            return GetAmountByQueueType(Convert.ToInt32(QueueType.Annulement));
        }

        public IEntityResponse<decimal> GetChargeAmount()
        {
            return GetAmountByQueueType(Convert.ToInt32(QueueType.Charge));
        }

        #endregion

        #region Utilitarian Methods
        /// <summary>
        /// Sums Amount over every queue row of the given type; no matching rows gives 0.
        /// </summary>
        private IEntityResponse<decimal> GetAmountByQueueType(int pQueueType)
        {
            decimal decAmount = 0;

            MultipleDataRequest<Queue> multipleQueueRequest = new MultipleDataRequest<Queue>();
            multipleQueueRequest.Criteria = e => e.QueueType == pQueueType;

            decAmount = GetByCriteria(multipleQueueRequest).ListResult.Sum(x => x.Amount);

            return new EntityResponse<decimal>() { Result = decAmount };
        }

        /// <summary>
        /// Generate Unique Transaction Number
        /// </summary>
        /// <param name="pQueue"></param>
        /// <returns></returns>
        public string GenerateGlobalTicketNumber(Queue pQueue)
        {
            string globalTicketNumber = string.Empty;

            // Example: created at 14:05 with a day count N, POS ID 0 and amount 12.75 gives
            // "0"+"1405"+N+"00000"+"0012". An ID of 12345 then appends "345", and an ID of 7
            // appends "007". A negative day count or amount puts a minus sign mid-string, so
            // TryParse fails and an empty string is returned.
            globalTicketNumber = "0"
                + pQueue.CreationDateTime.ToString(FORMAT_TIME)
                + Convert.ToInt32(((new DateTime(pQueue.CreationDateTime.Year, pQueue.CreationDateTime.Month, pQueue.CreationDateTime.Day) - START_DATE).TotalDays)).ToString()
                + GenerateNumericPOSID(pQueue).ToString(GLOBAL_TICKET_NUM_POSID_FORMAT)
                + Convert.ToInt32(Math.Truncate(pQueue.Amount)).ToString(GLOBAL_TICKET_NUM_AMOUNT_FORMAT);

            string queueUID = pQueue.EntityID.ToString();
            queueUID = queueUID.PadLeft(GLOBAL_TICKET_NUM_TICKET_ID_LEN, '0');
            globalTicketNumber += queueUID.Substring(queueUID.Length - GLOBAL_TICKET_NUM_TICKET_ID_LEN, GLOBAL_TICKET_NUM_TICKET_ID_LEN);

            string hash = string.Empty;
            long result = 0;
            BigInteger dividend = 0;

            if (!BigInteger.TryParse(globalTicketNumber, out dividend))
            {
                return string.Empty;
            }

            long remainder;
            BigInteger total = dividend;

            // Converts to base 34 with the most significant digit first, summing the digits as it
            // goes. Example: 70 yields the digits 2 and 2, hash "22" and sum 4.
            while (total != 0)
            {
                BigInteger remainderBI = total % BASE_34;
                result += (long)remainderBI;
                hash = STRING_DIGITS[(int)remainderBI] + hash;
                total = total / BASE_34;
            }

            // The check index is 33 minus the digit sum mod 34, so a sum of 4 gives index 29.
            // PadLeft only adds zeros, so a hash longer than 16 digits stays whole.
            result = result % BASE_34;
            remainder = BASE_34_REMAINDER - result;
            hash = hash.PadLeft(MAX_LENGTH, PADDING_CHAR) + STRING_DIGITS[remainder];

            return ApplyFormat(hash);
        }

        private string ApplyFormat(string data)
        {
            List<string> list = new List<string>();
            Int32 lengthData = data.Length;
            Int32 start = 0;
            Int32 end = PART_SIZE;

            // Cuts the text into PART_SIZE chunks and adds the separator after every chunk except
            // the last. For example, 17 characters give "xxxx-xxxx-xxxx-xxxx-x" and 8 give
            // "xxxx-xxxx"; empty input returns empty.
            while (lengthData != 0)
            {
                if (lengthData > end)
                {
                    list.Add(data.Substring(start, end) + SEPARATOR_CHAR);
                    start = start + end;
                    lengthData = lengthData - end;
                }
                else
                {
                    list.Add(data.Substring(start, lengthData));
                    lengthData = lengthData - lengthData;
                }
            }

            return string.Join(string.Empty, list);
        }

        public long GenerateNumericPOSID(Queue queue)
        {
            long posIDInt = 0;

            // A null or empty POSID yields 0; otherwise HexaHelper converts it, using a size
            // derived from POSID_NUM_LENGTH.
            if (!string.IsNullOrEmpty(queue.POSID))
            {
                posIDInt = HexaHelper.GetBigEndianDecimal(queue.POSID, HexaHelper.ConvertByteSizeToHexaSize(POSID_NUM_LENGTH, 2));
            }

            return posIDInt;
        }
        #endregion
    }
}
