/*
 * Shows a delimited text file in an embedded spreadsheet and writes the edited sheet back to the
 * same file. Build reads the file through BuildCSVData, which rewrites each line as
 * comma-separated text with quoting, and hands that text to the spreadsheet. Save takes the
 * sheet's comma text back, parses it with a CSV reader and writes it out joined by the first
 * delimiter character. Both directions use UTF-16 (Encoding.Unicode). Set CSVFile, Delimiters and
 * Quotes before calling Build; failures inside Build and Save are reported through CSVControlError
 * instead of being thrown, and edits in the sheet raise FileChanged.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.IO;

namespace QuanoZa
{
    #region UserControl CSVEditControl

    public sealed partial class CSVEditControl : UserControl
    {
        #region Constants

        private const string                        PropertyCategory        = "Misc";

        #endregion Constants

        #region Constructor

        public CSVEditControl()
        {
            // Created in the constructor; the add and remove accessors of both events lock on it.
            eventLock       = new object();
            
            InitializeComponent();
        }

        #endregion Constructor

        #region Member Variables

        private object                              eventLock;
        private EventHandler<FileChangedEventArgs>  eventFileChanged;
        private EventHandler<CSVControlErrorEventArgs>  eventCSVControlError;

        /// <summary>
        /// When reading, each character is a separate field delimiter, so either tab or '|' splits
        /// by default. Save writes only the first character, so a file read with "\t|" is written
        /// back tab-separated.
        /// </summary>
        private string                              delimiters              = "\t|";        // contains the delimiters for fields (columns)
        /// <summary>
        /// Applied as a whole-string prefix and suffix in BuildCSVData. Save parses with '"' as the
        /// quote character whatever this value is.
        /// </summary>
        private string                              quotes                  = "\"";         // contains the quotes used for fields (columns) containing delimiters
        private string                              csvFile                 = string.Empty;

        #endregion Member Variables

        #region Desgin Properties

        [Description("Gets or Sets the delimiters for fields (columns) used in the given file." +
        "Note: The line delimiters is always the windows [CR][LF] delimiters")]
        [Browsable(true)]
        public string Delimiters
        {
            get { return delimiters; }

            // Null or empty values are ignored, so delimiters always has at least one character,
            // which Save relies on when it reads delimiters[0].
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    delimiters = value;
                }
            }
        }

        [Description("Gets or sets the quotes used for fields (columns) containing delimiters.")]
        [Browsable(true)]
        public string Quotes
        {
            get { return quotes; }

            // Null or empty values are ignored and the previous quotes stay in effect.
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    quotes = value;
                }
            }
        }

        [Description("Gets or sets the CSV file that should be edited.")]
        [Browsable(true)]
        public string CSVFile
        {
            get { return csvFile; }

            // Null or empty values are ignored. csvFile starts empty, and calling Build or Save
            // while it is still empty reports an error through CSVControlError.
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    csvFile = value;
                }
            }
        }

        #endregion Design Properties

        #region Methods

        /// <summary>
        /// Loads the file into the spreadsheet and leaves a single sheet named "File" with the tab
        /// strip hidden. When bSkipHeader is true, the file's first line is not displayed.
        /// </summary>
        public void Build(bool bSkipHeader)
        {
            try
            {
                // The handler is detached while CSVData is replaced, so loading the file does not
                // raise FileChanged. Removing a handler that was never attached has no effect. The
                // handler is reattached as the last step.
                axSpdSht.SheetChange -= new AxMicrosoft.Office.Interop.Owc11.ISpreadsheetEventSink_SheetChangeEventHandler(axSpdSht_SheetChange);
                axSpdSht.CSVData = BuildCSVData(bSkipHeader);
                axSpdSht.AutoFit = true;
                axSpdSht.MaxHeight = "100%";
                axSpdSht.MaxWidth = "100%";

                // Sheets are deleted from the highest index down to 2, so removing one never
                // shifts the index of a sheet still to be visited. Sheet 1 is kept.
                for (int i = this.axSpdSht.ActiveWorkbook.Sheets.Count; i > 1; i--)
                {
                    Microsoft.Office.Interop.Owc11.Worksheet sheet = (Microsoft.Office.Interop.Owc11.Worksheet)this.axSpdSht.ActiveWorkbook.Sheets[i];
                    sheet.Delete();
                }

                axSpdSht.ActiveSheet.Name = "File";
                axSpdSht.DisplayWorkbookTabs = false;
                axSpdSht.SheetChange += new AxMicrosoft.Office.Interop.Owc11.ISpreadsheetEventSink_SheetChangeEventHandler(axSpdSht_SheetChange);
            }
            catch (Exception exc)
            {
                FireCSVControlError("Error occurred while displaying the data from file '" + csvFile + "'.", exc);
            }
        }

        /// <summary>
        /// Overwrites csvFile with the current sheet content as UTF-16 text. When bUseHeader is
        /// true, the Header row is written first, joined and trimmed the same way as the data rows.
        /// </summary>
        public void Save(bool bUseHeader)
        {
            LumenWorks.Framework.IO.Csv.CsvReader   reader      = null;
            Encoding                                utF8Encode  = Encoding.UTF8;
            Encoding                                uniEncode   = Encoding.Unicode;
            StreamWriter                            sw          = null;

            try
            {
                // The sheet's comma-separated text is encoded as UTF-8 bytes so that a
                // StreamReader, whose default encoding is UTF-8, can feed it to the CSV reader.
                StreamReader    sr = new StreamReader(new MemoryStream(utF8Encode.GetBytes(axSpdSht.CSVData), true));
                // Passing append false replaces the whole file. Encoding.Unicode matches what
                // BuildCSVData reads, and 4096 is the buffer size.
                sw = new StreamWriter(csvFile, false, uniEncode, 4096);

                //
                // write header first...
                //
                if (bUseHeader)
                {
                    string[] header = Header;
                    sw.WriteLine(String.Join(delimiters[0].ToString(), header).TrimEnd(delimiters.ToCharArray()));
                }

                // The reader is set up with no header row, comma as delimiter, '"' as both quote
                // and escape, '\0' as comment character and no trimming. This is the format
                // BuildCSVData produces, so the quoting added there is removed here.
                reader = new LumenWorks.Framework.IO.Csv.CsvReader(sr, false, ',', '"', '"', '\0', LumenWorks.Framework.IO.Csv.ValueTrimmingOptions.None, 4096);
                    
                // A single array, sized from the reader's field count, is reused for every record;
                // CopyCurrentRecordTo overwrites it in place.
                String[] data = new string[reader.FieldCount];
                    
                while (reader.ReadNextRecord())
                {
                    reader.CopyCurrentRecordTo(data);
                    // Each row is joined with the first delimiter character and trailing delimiter
                    // characters are trimmed, so empty trailing cells disappear. For example,
                    // fields a, b, "", "" with a tab delimiter are written as "a", tab, "b".
                    sw.WriteLine(String.Join(delimiters[0].ToString(), data).TrimEnd(delimiters.ToCharArray()));
                }

                sw.Flush();
                sw.Close();
                sr.BaseStream.Close();
                sr.Close();
                reader.Dispose();
            }
            catch (FileNotFoundException exc)
            {
                // FileNotFoundException and DirectoryNotFoundException derive from IOException, so
                // they are caught before the general IOException handler.
                FireCSVControlError("Given File '" + csvFile + "' doesn't exist.", exc);
            }
            catch (DirectoryNotFoundException exc)
            {
                FireCSVControlError("Given directory not found '" + Path.GetDirectoryName(csvFile) + "'.", exc);
            }
            catch (IOException exc)
            {
                FireCSVControlError("An error occured while reading data from file '" + csvFile + "'.", exc);
            }
            catch (Exception exc)
            {
                FireCSVControlError("Error occurred while reading data from file '" + csvFile + "'.", exc);
            }
            finally
            {
                // sw is closed here as well, so the file handle is released when writing fails
                // part-way through.
                if (sw != null)
                {
                    sw.Close();
                }
            }
        }

        /// <summary>
        /// Converts the file into comma-separated text for the spreadsheet. Each line is split on
        /// any delimiter character, every field containing a comma is wrapped in the quote string,
        /// and the fields are rejoined with commas. With the default settings, the line a, tab,
        /// b,c|d becomes a,"b,c",d.
        /// </summary>
        private string BuildCSVData(bool bSkipHeader)
        {
            StringBuilder   builder   = new StringBuilder();

            try
            {
                // The whole file is read at once as UTF-16. If this read fails, nothing has been
                // appended yet, so the method reports the error and returns an empty string.
                string[]    lines   = File.ReadAllLines(csvFile, Encoding.Unicode);

                // Starting at index 1 skips the header line. A file with no lines, or with only a
                // header line, yields an empty string.
                for (int i = (bSkipHeader ? 1 : 0); i < lines.Length; i++)
                {
                    string[]    fields   = lines[i].Split(delimiters.ToCharArray(), StringSplitOptions.None);

                    for (int j = 0; j < fields.Length; j++)
                    {
                        if (!String.IsNullOrEmpty(fields[j]) && fields[j].Contains(","))
                        {
                            // A field that starts or ends with the quote string is treated as
                            // already quoted and left unchanged.
                            if (!fields[j].StartsWith(quotes) && !fields[j].EndsWith(quotes))
                            {
                                fields[j]   = quotes + fields[j] + quotes;
                            }
                        }
                    }

                    // AppendLine ends each row with Environment.NewLine, giving the sheet one row
                    // per input line.
                    builder.AppendLine(String.Join(",", fields));
                }
            }
            catch (FileNotFoundException exc)
            {
                FireCSVControlError("Given File '" + csvFile + "' doesn't exist.", exc);
            }
            catch (IOException exc)
            {
                FireCSVControlError("An error occured while reading data from file '" + csvFile + "'.", exc);
            }
            catch (UnauthorizedAccessException exc)
            {
                FireCSVControlError("Access denied to file '" + csvFile + "'.", exc);
            }
            catch (Exception exc)
            {
                FireCSVControlError("Error occurred while reading data from file '" + csvFile + "'.", exc);
            }

            return builder.ToString();
        }

        /// <summary>
        /// Any edit in the sheet raises FileChanged with the current file path. This handler is
        /// only attached while Build is not reloading data.
        /// </summary>
        private void axSpdSht_SheetChange(object sender, AxMicrosoft.Office.Interop.Owc11.ISpreadsheetEventSink_SheetChangeEvent e)
        {
            FireFileChanged(csvFile);
        }

        #endregion Methods

        #region Property Methods

        [Description("Occurs when the file data are changed in the spreadsheet.")]
        [Browsable(true)]
        public event EventHandler<FileChangedEventArgs> FileChanged
        {
            // The accessors lock on eventLock, so concurrent subscribe and unsubscribe calls
            // cannot lose each other's delegate combination.
            add         { lock (eventLock) { eventFileChanged   += value; } }
            remove      { lock (eventLock) { eventFileChanged   -= value; } }
        }

        void OnFileChanged(FileChangedEventArgs e)
        {
            // The delegate is copied first, so a handler removed on another thread after the null
            // check cannot leave a null delegate to be invoked.
            EventHandler<FileChangedEventArgs> handler = eventFileChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        void FireFileChanged(string filename)
        {
            FileChangedEventArgs args = new FileChangedEventArgs(filename);
            OnFileChanged(args);
        }

        public event EventHandler<CSVControlErrorEventArgs> CSVControlError
        {
            add         { lock (eventLock) { eventCSVControlError   += value; } }
            remove      { lock (eventLock) { eventCSVControlError   -= value; } }
        }

        void OnCSVControlError(CSVControlErrorEventArgs e)
        {
            EventHandler<CSVControlErrorEventArgs>  handler     = eventCSVControlError;

            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Every error path in this control ends here. Handlers run synchronously on the calling
        /// thread, and if none are attached the error has no further effect.
        /// </summary>
        void FireCSVControlError(string errorMessage, Exception errorException)
        {
            CSVControlErrorEventArgs args = new CSVControlErrorEventArgs(errorMessage, errorException);
            OnCSVControlError(args);
        }

        #endregion Property Methods
    }

    #endregion UserControl CSVEditControl
}
