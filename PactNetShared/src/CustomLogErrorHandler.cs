/*
 * Captures log4net errors raised while writing the log into a static string that the rest of the
 * program can read. Each of the three Error overloads keeps only the first error: once
 * LastErrorMessage holds text, later errors are dropped until it is set back to null or empty.
 */
using System;
using log4net.Core;

namespace PactNet.Shared
{
    public class CustomLogErrorHandler : IErrorHandler
    {
        /// <summary>
        /// Shared by every instance. Null or empty means no error has been captured yet.
        /// </summary>
        public static string LastErrorMessage = "";

        void IErrorHandler.Error(string message)
        {
            if (string.IsNullOrEmpty(CustomLogErrorHandler.LastErrorMessage))
            {
                CustomLogErrorHandler.LastErrorMessage = "Error writing to logfile :\r\n" + message;
            }
        }
        void IErrorHandler.Error(string message, Exception e)
        {
            if (string.IsNullOrEmpty(CustomLogErrorHandler.LastErrorMessage))
            {
                CustomLogErrorHandler.LastErrorMessage = "Error writing to logfile :\r\n" + message + ":\r\n" + e.Message;
            }
        }
        void IErrorHandler.Error(string message, Exception e, ErrorCode errorCode)
        {
            if (string.IsNullOrEmpty(CustomLogErrorHandler.LastErrorMessage))
            {
                // The exception may be null on this overload, so its message is appended only when
                // one exists. The error code is always appended by its enum name.
                if (e != null)
                {
                    CustomLogErrorHandler.LastErrorMessage = "Error writing to logfile :\r\n" + message + ":\r\n" + e.Message + ":\r\n" + errorCode.ToString();;
                }
                else
                {
                    CustomLogErrorHandler.LastErrorMessage = "Error writing to logfile :\r\n" + message + ":\r\n" + errorCode.ToString();
                }
            }
        }
    }
}
