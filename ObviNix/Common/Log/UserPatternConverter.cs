/*
 * Adds four custom tokens to log4net's pattern layout: %source, %usersession, %terminal and
 * %machinename. SydenoPatternLayout maps each token name to a converter type, and when an event is
 * formatted each converter writes a labelled value. Three converters read log4net's
 * LogicalThreadContext under keys that Log4NetBase fills through SetCallerMembers, SetUserName and
 * SetTerminal, so those values must be set before a message is logged. The machine name comes from
 * Environment instead.
 */
using log4net.Util;
using System;
using System.Reflection;

namespace ObviNix.Common.Log
{
    internal class SydenoPatternConverter : PatternConverter
    {

        private const string CallerMethod = "callerMethod";
        private const string CallerName = "callerName";
        private const string Source = "source";

        protected override void Convert(System.IO.TextWriter writer, object state)
        {
            object callerMethod = log4net.LogicalThreadContext.Properties[CallerMethod];
            object callerName = log4net.LogicalThreadContext.Properties[CallerName];

            // Unset keys read as null and concatenate as empty text, so with no caller data the
            // output is "source :  --- ".
            writer.Write(Source + " : " + callerName+ " --- " + callerMethod);
        }
    }

    internal class UserPatternConverter : PatternConverter
    {
        private const string Name = "Name";
        private const string User = "User";
        private const string UsersessionString = "User :";

        protected override void Convert(System.IO.TextWriter writer, object state)
        {
            object user = log4net.LogicalThreadContext.Properties[User];

            if (user is string)
            {
                writer.Write(UsersessionString + user);
                return;
            }

            // A non-string user has its public "Name" property read by reflection, while a null
            // user writes only the label "User :".
            writer.Write(UsersessionString + user?.GetType().GetProperty(Name).GetValue(user));
        }
    }

    internal class IdTerminalPatternConverter : PatternConverter
    {
        private const string IdTerminal = "IdTerminal";
        private const string TerminalString = "Terminal: ";

        protected override void Convert(System.IO.TextWriter writer, object state)
        {
            object terminal = log4net.LogicalThreadContext.Properties[IdTerminal];

            // An unset terminal writes just "Terminal: " with nothing after it.
            writer.Write(TerminalString + terminal);
        }
    }
    internal class MachineNamePatternConverte : PatternConverter
    {
        private const string MachineNameString = "MachineName: ";

        protected override void Convert(System.IO.TextWriter writer, object state)
        {
            writer.Write(MachineNameString + Environment.MachineName);
        }
    }

    internal class SydenoPatternLayout : log4net.Layout.PatternLayout
    {
        private const string Source = "source";
        private const string Usersession = "usersession";
        private const string Terminal = "terminal";
        private const string MachineName = "machinename";

        /// <summary>
        /// Names are registered without the leading "%"; the tokens resolve once a
        /// ConversionPattern is set and ActivateOptions is called, as AddRollerConfig does.
        /// </summary>
        public SydenoPatternLayout()
        {
            this.AddConverter(new log4net.Util.ConverterInfo
            {
                Name = Source,
                Type = typeof(SydenoPatternConverter)
            });

            this.AddConverter(new log4net.Util.ConverterInfo
            {
                Name = Usersession,
                Type = typeof(UserPatternConverter)
            });

            this.AddConverter(new log4net.Util.ConverterInfo
            {
                Name = Terminal,
                Type = typeof(IdTerminalPatternConverter)
            });

            this.AddConverter(new log4net.Util.ConverterInfo
            {
                Name = MachineName,
                Type = typeof(MachineNamePatternConverte)
            });
        }
    }
}
