using System;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using System.Threading;
using log4net;
using log4net.Appender;
using log4net.Config;
using log4net.Repository;
using log4net.Layout;

namespace PactNet.Shared
{
    /// <summary>
    /// A wrapper around the errors passed back by log4net - it gives a good way to find out
    /// why a file would not be opened as if the file is not open - it will revert to using the common application data folder as a location.
    /// </summary>
    public static class Logger
    {
        private static ILog _mainlog;

        public static log4net.ILog Mainlog {
            get { SetupLogger();
                return _mainlog;}
        }

        /// <summary>
        /// This sets up the main log and attaches the application errors as well.
        /// It should be called at the start of each form as a way to make certain that the logger is started.
        /// </summary>
        public static void SetupLogger()
        {
            if (_mainlog == null)
            {
                _mainlog = LogManager.GetLogger(typeof(Logger));

                XmlConfigurator.Configure(new System.IO.FileInfo("Log4Net.config"));
                _mainlog.Info("Logger started");

                if (!String.IsNullOrEmpty(CustomLogErrorHandler.LastErrorMessage))
                {
                    string commondata = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData);
                    ChangeLogLocation(commondata + @"\Pact");
                    string errormessage = CustomLogErrorHandler.LastErrorMessage;
                    CustomLogErrorHandler.LastErrorMessage = "";
                    _mainlog.Warn("Error creating logfile: " + errormessage);
                    if (!String.IsNullOrEmpty(CustomLogErrorHandler.LastErrorMessage))
                    {
                        string extraerrormessage = CustomLogErrorHandler.LastErrorMessage;
                        CustomLogErrorHandler.LastErrorMessage = "";
                        _mainlog.Error("Error creating logfile: " + errormessage + "\r\n and : " + extraerrormessage);
                        MessageBox.Show("Could not create a logfile anywhere on your computer" +
                            "Error creating: " + errormessage + "\r\n and: " + extraerrormessage + "\r\nGiving up");
                    }

                }
                Application.ThreadException += new ThreadExceptionEventHandler(Form1_UIThreadException);
                 AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
            }
        }

        /// <summary>
        /// Logs an error through the main log - really shouldn't be called, use the
        /// logger directly instead.
        /// </summary>
        /// <param name="Message"></param>
        /// <param name="OptException"></param>
        public static void LogError(object Message, Exception OptException = null)
        {
            if (OptException == null)
            {
                Mainlog.Error(Message);
            }
            else
            {
                Mainlog.Error(Message, OptException);
            }
        }
        /// <summary>
        /// This allows you to show an error or similar to the user (as if it's not caught it will crash the program)
        /// </summary>
        /// <param name="sender">As passed in from the event</param>
        /// <param name="t">As passed in from the event</param>
        static void Form1_UIThreadException(object sender, ThreadExceptionEventArgs t)
        {
            try
            {
                string errorMsg = "An unhandled user interface application error occurred.\n";
                Exception errorEx = t.Exception;
                errorMsg += Environment.NewLine + errorEx.Message;

                Logger.Mainlog.Error(errorMsg, errorEx);

                ShowThreadExceptionDialog("User interface error", errorMsg);
            }
            catch (Exception ex)
            {
                try
                {
                    MessageBox.Show("Fatal Non-UI Error. Could not write the error to the event log. Reason: "
                        + ex.Message, "Fatal Non-UI Error.", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
                finally
                {
                    Application.Exit();
                }
            }
            finally
            {
                Application.Exit();
            }
        }
        /// <summary>
        /// This is an error handler that captures the errors that are non UI based
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            try
            {
                string errorMsg = "An unhandled non-UI application error has occured";
                Exception errorEx = (Exception)e.ExceptionObject;
                errorMsg += Environment.NewLine + errorEx.Message;
                Logger.Mainlog.Error(errorMsg, errorEx);
                ShowThreadExceptionDialog("Application error.", errorMsg);
            }
            catch (Exception exc)
            {
                try
                {
                    MessageBox.Show("Fatal Non-UI Error. Could not write the error to the event log. Reason: "
                        + exc.Message, "Fatal Non-UI Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
                finally
                {
                    Application.Exit();
                }
            }
        }
        /// <summary>
        /// Shows the exception dialog - that is the message that asks the user to send the
        /// error log file to the developer. 
        /// </summary>
        /// <param name="title"></param>
        /// <param name="ErrorMessage"></param>
        private static void ShowThreadExceptionDialog(string title, string ErrorMessage)
        {

            string errorMsg = ErrorMessage +
                "\r\n\r\nPlease send the logfile " + GetLogFilePath() +
                " to the developer (developer@mail.example), along with a description of what caused the error. Thank you.";
            MessageBox.Show(errorMsg, title, MessageBoxButtons.OK, MessageBoxIcon.Stop);
        }

        /// <summary>
        /// This changes the log location if there is a problem with the directory for opening a file
        /// 
        /// Returns the original file location
        /// </summary>
        /// <param name="logDirectory">This is the new directory for the logs</param>
        public static string ChangeLogLocation(string logDirectory)
        {
            string returnVal = "";
            var repos = LogManager.GetRepository();
            var appenders = repos.GetAppenders();

            //Find all the file appenders that are already in use and change the log location
            foreach (var appender in appenders.Where(iAppender => iAppender is FileAppender))
            {
                var ftb = (appender as FileAppender);
                returnVal = ftb.File;
                ftb.File = Path.Combine(logDirectory, Path.GetFileName(ftb.File));
                ftb.ActivateOptions();

            }
            return returnVal;
        }

        /// <summary>
        /// Returns the log file (path including the filename) of the
        /// first file appender that is currently in use
        /// 
        /// If the log file is not in use, it will return an empty string.
        /// </summary>
        public static string GetLogFilePath()
        {
            var repos = LogManager.GetRepository();
            var appenders = repos.GetAppenders();

            //Return the file of the first file appender that is in use
            foreach (var appender in appenders.Where(iAppender => iAppender is FileAppender))
            {
                var ftb = (appender as FileAppender);
                string loglocation = ftb.File;
                return loglocation;
            }
            return ""; //never found a log file

        }


    }
}
