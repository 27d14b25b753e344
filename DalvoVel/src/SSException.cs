using System;

namespace DalvoVel
{
    public static class SSException
    {
        private static readonly log4net.ILog Log4 = log4net.LogManager.GetLogger(typeof(SSException));

        /// <summary>
        /// Writes a handled error to the program's log.
        /// </summary>
        public static void Log(string Message, Exception ex)
        {
            Log4.Error(Message, ex);
        }
    }
}
