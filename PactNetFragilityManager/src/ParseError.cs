using System;
using DalvoVel;
using System.Data;

namespace PactNet.FragilityManager
{
    /// <summary>
    /// A custom argument exception type which contains a ParseErrorInfo object
    /// </summary>
    public class ParseException : ArgumentException
    {
        public ParseErrorInfo ErrorInfo;

        public ParseException(ParseErrorInfo TheErrorInfo) : base()
        {
            ErrorInfo = TheErrorInfo;
        }
    }

    /// <summary>
    /// Contains the objects needed to store information relevant to a data missing, a general error,
    /// or a user warning.
    /// </summary>
    public class ParseErrorInfo
    {
        public object BaseObject;
        public string ObjectFieldName;
        public bool UseDefaultValue;
        public object DefaultValue;
        public string TableFieldName1;
        public string TableFieldData1;
        public string TableFieldName2;
        public string TableFieldData2;
        public DataRowView TableRow;
        public ErrorLevels ErrorLevel;
        public string ErrorStringHeader; //first part of error string, specifies the object being parsed and its name.
        public string PublicErrorString;
        public Exception ExceptionObject;
        public string ResolveString;

        public bool IsChecked;

        protected bool _wasError = false;
        
        private ParseErrorInfo() {;}
        public ParseErrorInfo(object iBaseObject, string iObjectFieldName, bool iUseDefaultValue, object iDefaultValue, string iTableFieldName1, DataRowView iTableRow, ErrorLevels iErrorLevel, string iErrorStringHeader) :
            this(iBaseObject, iObjectFieldName, iUseDefaultValue, iDefaultValue, iTableFieldName1, iTableRow, iErrorLevel, iErrorStringHeader, "") { ; }
        public ParseErrorInfo(object iBaseObject, string iObjectFieldName, bool iUseDefaultValue, object iDefaultValue, string iTableFieldName1, DataRowView iTableRow, ErrorLevels iErrorLevel, string iErrorStringHeader, string iPublicErrorString) :
            this(iBaseObject, iObjectFieldName, iUseDefaultValue, iDefaultValue, iTableFieldName1, iTableRow, iErrorLevel, iErrorStringHeader, iPublicErrorString, "") { ; }
        public ParseErrorInfo(object iBaseObject, string iObjectFieldName, bool iUseDefaultValue, object iDefaultValue, string iTableFieldName1, DataRowView iTableRow, ErrorLevels iErrorLevel, string iErrorStringHeader, string iPublicErrorString, string iResolveString) :
            this(iBaseObject, iObjectFieldName, iUseDefaultValue, iDefaultValue, iTableFieldName1, "", iTableRow, iErrorLevel, iErrorStringHeader, iPublicErrorString, iResolveString) { ; }
        public ParseErrorInfo(object iBaseObject, string iObjectFieldName, bool iUseDefaultValue, object iDefaultValue, string iTableFieldName1, string iTableFieldName2, DataRowView iTableRow, ErrorLevels iErrorLevel, string iErrorStringHeader, string iPublicErrorString, string iResolveString)
        {
            this.BaseObject = iBaseObject;
            this.ObjectFieldName = iObjectFieldName;
            this.TableFieldName1 = iTableFieldName1;
            this.TableFieldName2 = iTableFieldName2;

            this.UseDefaultValue = iUseDefaultValue;
            this.DefaultValue = iDefaultValue;
            this.TableRow = iTableRow;
            this.ErrorLevel = iErrorLevel;
            this.PublicErrorString = iPublicErrorString;
            this.ErrorStringHeader = iErrorStringHeader;
            this.ResolveString = iResolveString;
        }

        /// <summary>
        /// =true when error occurs. This needs to be explicit so we can check it whenever we wish.
        /// </summary>
        public bool WasError
        {
            get { return _wasError; }
            set { _wasError = value; IsChecked = true; }
        }

        /// <summary>
        /// This prints out the warning or data missing error.
        /// </summary>
        public override string ToString()
        {
            string Result = "";

            if (!WasError) { return ""; }

            if (this.PublicErrorString == "") { return ""; }

            switch (ErrorLevel)
            {
                case ErrorLevels.Fatal:
                    Result = "Fatal Error: ";
                    break;
                case ErrorLevels.DataMissing:
                    Result = "Warning, Data missing: ";
                    break;
                case ErrorLevels.MiscWarning:
                    Result = "Warning: ";
                    break;
                case ErrorLevels.OverlapWarning:
                case ErrorLevels.MinorWarning:
                    Result = "Warning: ";
                    break;
                default:
                    Result = "Unknown Error: ";
                    break;

            }

            Result = Result + this.ErrorStringHeader + " " + this.PublicErrorString + " - " + this.ResolveString;

            return Result;
        }

        /// <summary>
        /// Fatal is fatal.
        /// Data missing may or may not be fatal depending if use default. Show if not use default.
        /// </summary>
        public enum ErrorLevels
        {
            Fatal,
            DataMissing,
            MiscWarning,
            OverlapWarning,
            MinorWarning,
        }
    }
}
