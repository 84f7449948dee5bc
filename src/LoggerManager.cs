using System;
using log4net;

namespace CALNERO.SharedUtilities
{
    /// <summary>
    /// Hands out log4net loggers. The host program configures log4net itself; until it does,
    /// the loggers write nothing.
    /// </summary>
    public class LoggerManager
    {
        private static readonly LoggerManager current = new LoggerManager();

        public static LoggerManager Current
        {
            get { return current; }
        }

        public ILog GetLogger(Type type)
        {
            return LogManager.GetLogger(type);
        }
    }
}
