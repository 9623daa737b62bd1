/*
 * Sends messages to a COM logging object opened under the name QuanoZa, then republishes each one
 * through LogEvent. GetInstance creates a shared instance lazily; disposing that instance releases
 * the COM object and clears the shared slot, so the next GetInstance call builds a fresh writer.
 */
using System;
using System.Runtime.InteropServices;

namespace QuanoZa
{
    public sealed class LogWriter : IDisposable
    {
        private static LogWriter _logObject;
        private RAINBOWUTILITYSRVLib.RainbowLogging _log;

        public event EventHandler<LogEventArgs> LogEvent;

        public LogWriter()
        {
            _log = new RAINBOWUTILITYSRVLib.RainbowLoggingClass();
            _log.Open("QuanoZa");
        }

        public void Dispose()
        {
            if (_log != null)
            {
                _log.Close();
                Marshal.FinalReleaseComObject(_log);
                _log = null;
            }
            // The static slot is cleared before the repeat Dispose call, so that call finds both
            // _log and _logObject null and stops instead of recursing.
            if (ReferenceEquals(_logObject, this))
            {
                LogWriter instance = _logObject;
                _logObject = null;
                instance.Dispose();
            }
        }

        public static LogWriter GetInstance()
        {
            return _logObject ?? (_logObject = new LogWriter());
        }

        public void WriteLog(string s, LogLevel level, string logger)
        {
            // Empty or null text reaches neither the COM log nor the event.
            if (string.IsNullOrEmpty(s))
            {
                return;
            }
            // For example, WriteLog("x") gives "[Scope,Debug] x"; levels outside the switch, such
            // as None, skip the COM log but still raise the event.
            string message = string.Format("[{0},{1}] {2}", logger, level, s);
            switch (level)
            {
                case LogLevel.Error:
                case LogLevel.Fatal:
                    _log.Error(message);
                    break;
                case LogLevel.Info:
                case LogLevel.Warn:
                    _log.History(message);
                    break;
                case LogLevel.Debug:
                    _log.Trace(message);
                    break;
            }
            OnLogging(level, message, logger, s);
        }

        public void WriteLog(string s, LogLevel level)
        {
            WriteLog(s, level, "Scope");
        }

        public void WriteLog(string s)
        {
            WriteLog(s, LogLevel.Debug, "Scope");
        }

        private void OnLogging(LogLevel l, string m, string g, string i)
        {
            // The local copy keeps the null check and the call on the same delegate.
            EventHandler<LogEventArgs> handler = LogEvent;
            if (handler == null)
            {
                return;
            }
            LogEventArgs args = new LogEventArgs(l, m, g, i);
            handler(this, args);
        }
    }
}
