/*
 * Event argument types raised by CSVEditControl: one carries the path of the file whose sheet data
 * changed, the other an error message together with the exception that caused it. Both are fixed
 * once constructed.
 */
using System;

namespace QuanoZa
{
    #region FileChangedEventArgs Class

    public class FileChangedEventArgs : EventArgs
    {
        #region Constructor

        /// <summary>
        /// When raised from the sheet-change handler, filename is CSVEditControl's csvFile at the
        /// time of the edit.
        /// </summary>
        public FileChangedEventArgs(string filename)
        {
            this.filename   = filename;
        }

        #endregion Constructor

        #region Member Variables

        private readonly string filename;

        #endregion Member Variables

        #region Property Methods

        public string Filename
        {
            get { return filename; }
        }

        #endregion Property Methods
    }

    #endregion FileChangedEventArgs Class

    #region CSVControlErrorEventArgs Class

    public class CSVControlErrorEventArgs : EventArgs
    {
        #region Constructor

        /// <summary>
        /// CSVEditControl always passes the exception it caught, so errorException is set whenever
        /// this type comes from that control.
        /// </summary>
        public CSVControlErrorEventArgs(string errorMessage, Exception errorException)
        {
            this.errorMessage       = errorMessage;
            this.errorException     = errorException;
        }

        #endregion Constructor

        #region Member variables

        private readonly string     errorMessage;
        private readonly Exception  errorException;

        #endregion Member variables

        #region Property Methods

        public string ErrorMessage
        {
            get { return errorMessage; }
        }

        public Exception ErrorException
        {
            get { return errorException; }
        }

        #endregion Property Methods
    }

    #endregion CSVControlErrorEventArgs Class
}
