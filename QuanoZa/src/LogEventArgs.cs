/*
 * Carries one log entry to LogEvent subscribers and converts between LogLevel values and names
 * taken from a comma-separated list whose positions map to the enum's integer values.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace QuanoZa
{
    public sealed class LogEventArgs : EventArgs
    {
        private const string MessageDateFormat = "yyyy-MM-dd HH:mm:ss,fff";

        public readonly LogLevel LogLevelValue;
        public readonly string Message;
        public readonly DateTime Time;
        public readonly string Logger;
        public readonly string Information;

        public LogEventArgs(LogLevel l, string m, string g, string i)
        {
            LogLevelValue = l;
            Message = m;
            Logger = g;
            Information = i;
            // Local time at construction.
            Time = DateTime.Now;
        }

        /// <summary>
        /// Exact, case-sensitive match on a list entry; e.g. the third name yields (LogLevel)2, and
        /// an unknown or null name yields None.
        /// </summary>
        public static LogLevel GetLogLevel(string t)
        {
            List<string> levels = Strings.LogLevelText.Split(new char[] { ',' }).ToList();
            int index = levels.IndexOf(t);
            if (index < 0)
            {
                return LogLevel.None;
            }
            return (LogLevel)index;
        }

        public static string GetLogLevelText(LogLevel l)
        {
            // A value outside the list's range throws IndexOutOfRangeException.
            return Strings.LogLevelText.Split(new char[] { ',' })[(int)l];
        }

        public static string GetIsoDate(DateTime t)
        {
            return t.ToString(MessageDateFormat);
        }
    }
}
