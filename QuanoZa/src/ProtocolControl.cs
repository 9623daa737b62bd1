using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Text.RegularExpressions;
using EvveDex;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Printing;
using System.Threading;
using System.Diagnostics;

namespace QuanoZa
{
	public sealed partial class ProtocolControl : UserControl, IModifiable
	{
		#region Private Fields
		private const string PropertyCategory = "Misc";
		private readonly LogWriter _log = LogWriter.GetInstance();
		private bool _modified;
		private TD.SandDock.DockControl _lastActivatedWindow;
		private bool _init;
		private string _debugSettings = string.Empty;
		private string[] _footLines = new string[] { "", "", "", "", "" };
		private string _print = string.Empty;
		private string _cacheDir = string.Empty;
		private int _currentPageNumber = 1;
		#endregion

		#region Public Events
        /// <summary>
        /// A event which is raised each time a modification is neccessary. 
		/// Valid only for controls Alarm Configuration, Event Configuration,Triggerstyle Configuration,
		/// Event and Fault Lists, Stylesheet, Language, Connection, Startscreen, Layer, Keypad, 
		/// Dictionary, Protocol control.
        /// </summary>
		public event EventHandler<ModifiedEventArgs> ControlModified;
		#endregion

		#region Constructor
		/// <summary>
		/// Initializes a new instance of the <see cref="ProtocolControl"/> class.
		/// </summary>
		public ProtocolControl()
		{
			InitializeComponent();
			// The configuration pane starts collapsed to its side tab.
			dwConfig.Collapsed = true;
		}
		#endregion

		#region Public Properties

		/// <summary>
		/// Sets the project directory where the log files are written to.
		/// </summary>
		/// <value>The project directory.</value>
		[Browsable(false),Category(PropertyCategory)]
		public string ProjectDirectory
		{
			// Log files are always resolved against the Cache subfolder, so ProjectDirectory must
			// be set before any file is written, loaded or deleted; until then the file name is
			// taken relative to the current directory.
			set { _cacheDir = Path.Combine(value, "Cache"); }
		}

		/// <summary>
		/// Flag to indicate modifications of this element.
		/// </summary>
		/// <value></value>
		[Browsable(false), DefaultValue(false), Category(PropertyCategory)]
		public bool Modified
		{
			get { return _modified; }
			set { _modified = OnControlModified(value); }
		}

		/// <summary>
		/// Footerlines used by this UserControl. Normaly used by printdocument
		/// </summary>
		/// <value>The foot lines.</value>
		[Browsable(false), Category(PropertyCategory)]
		public string[] FootLines
		{
			set { if (!object.ReferenceEquals(null, value)) { _footLines = value; } }
		}

		/// <summary>
		/// Gets or sets the debug settings for this protocoll control<para/>
		/// first value: Protocol on(1) off(0) <para/>
		/// second: Debug 1, <para/>
		/// third: Error 1 <para/>
		/// fourth: Fatal 1 <para/>
		/// fifth: Info 1<para/>
		/// sixth: Warning 1<para/>
		/// delimeter ","
		/// </summary>
		/// <value>The debug.</value>
		[Browsable(true), Category(PropertyCategory)]
		public string DebugSettings
		{
			get
			{
				// Six comma separated flags in the order enable, debug, error, fatal, info,
				// warning; for example "1,0,1,1,1,1" means logging on with every level but debug.
				string ret =   (chkEnable.Checked ? "1," : "0,")
							 + (btnDebug.Checked ? "1," : "0,")
							 + (btnError.Checked ? "1," : "0,")
							 + (btnFatal.Checked ? "1," : "0,")
							 + (btnInfo.Checked ? "1," : "0,")
							 + (btnWarning.Checked ? "1" : "0");
				return ret;
			}
			set
			{
				if (!object.ReferenceEquals(null, value))
				{
					_debugSettings = value;
					SetDebugSettings(_debugSettings);
				}
				else
				{
					_debugSettings = string.Empty;
				}
			}
		}

		/// <summary>
		/// Gets or sets the logging fileName <para/>
		/// Be aware !!!! that the logging file will always be written to the project\cache<para/>
		/// The attribute for the visualisation category is set to false. It is only used nor runtime!<para/>
		/// </summary>
		/// <value>The logging file.</value>
		[Browsable(false), Category(PropertyCategory)]
		public string LoggingFile
		{
			get { return this.txtLoggingFile.Text; }
			set
			{
				// _init keeps the TextChanged handler from flagging the control as modified while
				// the file name is set from outside; it must be cleared again after loading.
				_init = true;
				txtLoggingFile.Text = value;
				LoadLogging();
				_init = false;
			}
		}

		/// <summary>
		/// Gets or sets the name of the project.<para/>
		/// </summary>
		/// <value>The name of the project.</value>
		[Browsable(true), Category(PropertyCategory)]
		public string ProjectName { private get; set; }

		/// <summary>
		/// Gets or sets the column widths. A CSV with column widths :42,93,335,90
		/// </summary>
		/// <value>The column widths.</value>
		[Browsable(false), Category(PropertyCategory)]
		public string ColumnWidths
		{
			get { return lvMessages.ColumnWidths; }
			set { lvMessages.ColumnWidths = value; }
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// Shows a log entry in the list and writes it to the logging file.
		/// Errors and fatal errors are additionally shown in a message box.
		/// </summary>
		/// <param name="e">The log entry.</param>
		public void Print(LogEventArgs e)
		{
			if (!chkEnable.Checked || !IsLevelShown(e.LogLevelValue))
			{
				return;
			}
			bool showMessage = (LogLevel.Error == e.LogLevelValue || LogLevel.Fatal == e.LogLevelValue);
			string date = LogEventArgs.GetIsoDate(e.Time);
			string level = LogEventArgs.GetLogLevelText(e.LogLevelValue);
			AddItem(date, e.LogLevelValue, e.Logger, e.Information);
			EndItem();
			AddFile(date, level, e.Logger, e.Information);
			if (showMessage)
			{
				// The message box runs on its own thread so Print returns at once and the list
				// keeps updating; the box is not owned by this control, and one thread is started
				// per error or fatal entry. Under Mono it is posted to this thread's message loop
				// instead: Mono's WinForms does not bear a second UI thread (its modal loop
				// disables the windows of every thread, and two such boxes crash in the drawing
				// library or leave one that nothing closes).
				ThreadStart show = () => MessageBox.Show(e.Information, e.Logger, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				if (Type.GetType("Mono.Runtime") != null)
				{
					SynchronizationContext.Current.Post(state => show(), null);
				}
				else
				{
					Thread thread = new Thread(show);
					thread.Start();
				}
			}
		}
		#endregion

		#region Private Methods
		/// <summary>
		/// The level filter of the Filter menu: an entry is shown only while its level is checked.
		/// </summary>
		private bool IsLevelShown(LogLevel level)
		{
			switch (level)
			{
				case LogLevel.Debug:
					return btnDebug.Checked;
				case LogLevel.Info:
					return btnInfo.Checked;
				case LogLevel.Warn:
					return btnWarning.Checked;
				case LogLevel.Error:
					return btnError.Checked;
				case LogLevel.Fatal:
					return btnFatal.Checked;
				default:
					return true;
			}
		}

		private void AddItem(string date, LogLevel level, string logger, string info)
		{
			Color color = Color.Black;
			switch (level)
			{
				case LogLevel.Debug:
					color = Color.Black;
					break;
				case LogLevel.Info:
					color = Color.Green;
					break;
				case LogLevel.Warn:
					color = Color.Goldenrod;
					break;
				case LogLevel.Error:
					color = Color.Red;
					break;
				case LogLevel.Fatal:
					color = Color.DarkRed;
					break;
			}
			string levelText = LogEventArgs.GetLogLevelText(level);
			ListViewItem lvi = new ListViewItem(date);
			lvi.ForeColor = color;
			lvi.SubItems.AddRange(new string[] { levelText, info, logger }, lvi.ForeColor, lvi.BackColor, lvi.Font);
			lvMessages.Items.Add(lvi);
		}

		private void EndItem()
		{
			int count = lvMessages.Items.Count;
			if (0 < count)
			{
				// Scrolls so the newest entry, which is always last, stays in view.
				lvMessages.EnsureVisible(count - 1);
			}
		}

		private void AddFile(string date, string level, string logger, string info)
		{
			string file = txtLoggingFile.Text.Trim();
			if (string.IsNullOrEmpty(file))
			{
				return;
			}
			string fileName = Path.Combine(_cacheDir, file);
			// A file that does not exist yet counts as writable; an existing file is only appended
			// to when its read-only attribute is clear, otherwise the entry silently goes to the
			// list only.
			bool writable = !File.Exists(fileName) || 0 == (File.GetAttributes(fileName) & FileAttributes.ReadOnly);
			if (writable)
			{
				try
				{
					Directory.CreateDirectory(_cacheDir);
					// Appends in Unicode; LoadLogging reads with the same encoding, so both must
					// change together.
					using (StreamWriter writer = new StreamWriter(fileName, true, Encoding.Unicode))
					{
						// Tab separated in the order date, level, logger, information; LoadLogging
						// expects level in field 1, logger in field 2 and information in field 3,
						// while the list shows information before logger.
						writer.WriteLine(date + "\t" + level + "\t" + logger + "\t" + info);
					}
				}
				catch (System.Exception ex)
				{
					MessageBox.Show(ex.Message, logger, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}

		private void LoadLogging()
		{
			lvMessages.Items.Clear();
			string file = txtLoggingFile.Text.Trim();
			if (string.IsNullOrEmpty(file))
			{
				return;
			}
			string fileName = Path.Combine(_cacheDir, file);
			if (!File.Exists(fileName))
			{
				return;
			}
			// BeginUpdate and EndUpdate keep the list from repainting for every line read; EndItem
			// runs after EndUpdate so scrolling works on the finished list.
			lvMessages.BeginUpdate();
			string[] lines = File.ReadAllLines(fileName, Encoding.Unicode);
			foreach (string line in lines)
			{
				string[] parts = line.Split('\t');
				// Lines with fewer than four fields are skipped; a tab inside the information text
				// ends that field early, so only the part before it is shown again.
				if (4 <= parts.Length)
				{
					LogLevel level = LogEventArgs.GetLogLevel(parts[1]);
					AddItem(parts[0], level, parts[2], parts[3]);
				}
			}
			lvMessages.EndUpdate();
			EndItem();
		}

		private void SetDebugSettings(string debug)
		{
			if (!object.ReferenceEquals(debug, null) && 0 < debug.Trim().Length)
			{
				string[] values = debug.Split(',');
				// Strings with fewer than six values are ignored and leave the current checks
				// unchanged; a value that cannot be read falls back to the given default, which is
				// on for every flag except debug.
				if (6 <= values.Length)
				{
					chkEnable.Checked = 0 < ConvertString.ToInt32(values[0], 1);
					btnDebug.Checked = 0 < ConvertString.ToInt32(values[1], 0);
					btnError.Checked = 0 < ConvertString.ToInt32(values[2], 1);
					btnFatal.Checked = 0 < ConvertString.ToInt32(values[3], 1);
					btnInfo.Checked = 0 < ConvertString.ToInt32(values[4], 1);
					btnWarning.Checked = 0 < ConvertString.ToInt32(values[5], 1);
				}
			}
		}
		#endregion

		#region EventHandler

        #region MouseEvents
		private void lvMessages_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			if (0 < lvMessages.SelectedItems.Count)
			{
				ListViewItem lvi = lvMessages.SelectedItems[0];
				// Subitem 2 holds the information text, since the date is the item text itself and
				// level follows it.
				if (2 < lvi.SubItems.Count)
				{
					string data = lvi.SubItems[2].Text;
					Regex regFinger = new Regex(@"'file:///.+'", (RegexOptions.Compiled | RegexOptions.IgnoreCase));
					foreach (Match me in regFinger.Matches(data))
					{
						Process.Start(me.Value.Trim('\''));
					}
				}
			}
		}
        #endregion

        #region PopUpMenu
		/// <summary>
		/// // disable filter when protocol is off
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
        private void ctxMenu_Opening(object sender, CancelEventArgs e)
        {
            btnFilter.Enabled = chkEnable.Checked;
        }

        #region EventHandler Filter
        private void btnDebug_Click(object sender, EventArgs e)
		{
			ToolStripMenuItem tsi = sender as ToolStripMenuItem;
			if (null != tsi)
			{
				tsi.Checked = !tsi.Checked;
				Modified = true;
			}
		}
		private void btnInfo_Click(object sender, EventArgs e)
		{
			ToolStripMenuItem tsi = sender as ToolStripMenuItem;
			if (null != tsi)
			{
				tsi.Checked = !tsi.Checked;
				Modified = true;
			}
		}
		private void btnWarning_Click(object sender, EventArgs e)
		{
			ToolStripMenuItem tsi = sender as ToolStripMenuItem;
			if (null != tsi)
			{
				tsi.Checked = !tsi.Checked;
				Modified = true;
			}
		}
		private void btnError_Click(object sender, EventArgs e)
		{
			ToolStripMenuItem tsi = sender as ToolStripMenuItem;
			if (null != tsi)
			{
				tsi.Checked = !tsi.Checked;
				Modified = true;
			}
		}
		private void btnFatal_Click(object sender, EventArgs e)
		{
			ToolStripMenuItem tsi = sender as ToolStripMenuItem;
			if (null != tsi)
			{
				tsi.Checked = !tsi.Checked;
				Modified = true;
			}
		}
        #endregion

        #region EventHandler ClearWindow
        /// <summary>
        /// clears the window (user visible control)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		private void btnDelete_Click(object sender, EventArgs e)
		{
			lvMessages.Items.Clear();
		}
        #endregion

        #region EventHandler Print
        private void btnPrint_Click(object sender, EventArgs e)
        {
            PrintDocument pd = new PrintDocument();
            pd.PrintPage += new PrintPageEventHandler(pd_PrintPage);
            PrintDialog pdl = new PrintDialog();
            pdl.AllowCurrentPage = true;
            pdl.AllowPrintToFile = true;
            pdl.AllowSomePages = true;
            pdl.ShowNetwork = true;
            pdl.UseEXDialog = true;
            pdl.Document = pd;
            if (pdl.ShowDialog(this) == DialogResult.OK)
            {
                pd.PrinterSettings = pdl.PrinterSettings;
                try
                {
                    StringBuilder sb = new StringBuilder();
                    for (int idxAll = 0; idxAll < lvMessages.Items.Count; idxAll++)
                    {
                        StringBuilder sbMline = new StringBuilder();
                        for (int idx = 0; idx < lvMessages.Items[idxAll].SubItems.Count; idx++)
                        {
                            sbMline.Append(lvMessages.Items[idxAll].SubItems[idx].Text + " ");
                        }
                        // The print text is built once per job; each subitem is followed by a
                        // space and each row by a new line.
                        sb.Append(sbMline + Environment.NewLine);
                    }
                    _print = sb.ToString();
                }
                catch (System.Exception ex)
                {
                    _log.WriteLog(ex.Message, LogLevel.Error);
                    return;
                }
                // The page counter is reset before each print job because pd_PrintPage only ever
                // increments it.
                _currentPageNumber = 1;
                pd.Print();
            }
        }

        private void pd_PrintPage(object sender, PrintPageEventArgs e)
        {
            int chars;
            int lines;
            // The footer template is cloned so the placeholders are replaced on a copy: "@@@"
            // becomes the current short date, "$$$" the project name and "###" the page number,
            // and the template stays intact for the following pages.
            string[] footLines = (string[])_footLines.Clone();
            for (int idx = 0; idx < footLines.Length; idx++)
            {
                if (footLines[idx].Contains("@@@"))
                    footLines[idx] = footLines[idx].Replace("@@@", DateTime.Now.ToShortDateString());
                if (footLines[idx].Contains("$$$"))
                    footLines[idx] = footLines[idx].Replace("$$$", ProjectName);
                if (footLines[idx].Contains("###"))
                    footLines[idx] = footLines[idx].Replace("###", _currentPageNumber.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }
            Font f = new Font("Courier New", 8, FontStyle.Regular);
            e.Graphics.MeasureString(_print, f, e.MarginBounds.Size, StringFormat.GenericTypographic, out chars, out lines);
            e.Graphics.DrawString(_print, f, Brushes.Black, e.MarginBounds, StringFormat.GenericTypographic);
            // MeasureString reports in chars how much of the text fitted inside the margins;
            // dropping that prefix leaves the rest for the next page, and an empty remainder ends
            // the print job.
            _print = _print.Substring(chars);
            float y = e.MarginBounds.Bottom;
            string foot;
            float x;
            foot = footLines[0];
            x = e.MarginBounds.Left;
            e.Graphics.DrawLine(new Pen(Color.Black, 0.8f), new Point((int)x, (int)y), new Point(e.MarginBounds.Right, (int)y));
            e.Graphics.DrawString(foot, f, Brushes.Black, x, y, StringFormat.GenericTypographic);
            foot = footLines[1];
            // Right alignment estimates the text width as one point size per character, which
            // suits the fixed width Courier New font used here.
            x = (float)Math.Ceiling(e.MarginBounds.Right - foot.Length * f.SizeInPoints);
            e.Graphics.DrawString(foot, f, Brushes.Black, x, y, StringFormat.GenericTypographic);
            // The second footer row sits one font height plus five units below the margin bottom;
            // the first row starts on the margin line.
            y = e.MarginBounds.Bottom + f.Height+5;
            foot = footLines[2];
            x = e.MarginBounds.Left;
            e.Graphics.DrawString(foot, f, Brushes.Black, x, y, StringFormat.GenericTypographic);
            foot = footLines[3];
            x = (e.MarginBounds.Width / 2f) - foot.Length / 2f * f.SizeInPoints + e.MarginBounds.Left;
            e.Graphics.DrawString(foot, f, Brushes.Black, x, y, StringFormat.GenericTypographic);
            foot = footLines[4];
            x = e.MarginBounds.Right - foot.Length * f.SizeInPoints;
            e.Graphics.DrawString(foot, f, Brushes.Black, x, y, StringFormat.GenericTypographic);
            if (0 < _print.Length)
            {
                _currentPageNumber++;
                e.HasMorePages = true;
            }
            else
            {
                e.HasMorePages = false;
            }
        }
        #endregion
        #endregion

        #region eventhandler Configuration
		private void chkEnableLogging_CheckedChanged(object sender, EventArgs e)
		{
			if (!_init)
			{
				Modified = true;
			}
		}
		private void txtLoggingFile_TextChanged(object sender, EventArgs e)
		{
			if (!_init)
			{
				Modified = true;
			}
		}

		private void btnLoggingFile_Click(object sender, EventArgs e)
		{
			dlgOpenFile.InitialDirectory = _cacheDir;
			dlgOpenFile.FileName = txtLoggingFile.Text;

			if (DialogResult.OK == dlgOpenFile.ShowDialog(this))
			{
				// Only the file name is kept; any folder chosen in the dialog is replaced by the
				// cache folder when the file is used.
				txtLoggingFile.Text = Path.GetFileName(dlgOpenFile.FileName);
				if (!_init)
				{
					Modified = true;
				}
			}
		}

		private void btnDeleteFile_Click(object sender, EventArgs e)
		{
			if (!string.IsNullOrEmpty(txtLoggingFile.Text))
			{
				string fileName = Path.Combine(_cacheDir, txtLoggingFile.Text);
				DialogResult dr = MessageBox.Show(Strings.QueryDeleteProtocol, Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
				if (DialogResult.Yes == dr)
				{
					// Only the file is deleted; the entries already in the list remain until the
					// window is cleared.
					try
					{
						File.Delete(fileName);
					}
					catch (System.Exception ex)
					{
						MessageBox.Show(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
				}
			}
		}
		#endregion

        #region SandDockEventHandler
        private void sandDockManager_DockControlActivated(object sender, TD.SandDock.DockControlEventArgs e)
        {
            _lastActivatedWindow = e.DockControl;
        }

        /// <summary>
        /// shows the context menu
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void sandDockManager_ShowControlContextMenu(object sender, TD.SandDock.ShowControlContextMenuEventArgs e)
        {
            ctxWindow.Show(e.DockControl, e.Position);
        }

        private void ctxWindow_Opening(object sender, CancelEventArgs e)
        {
            // _lastActivatedWindow is only set once a dock control has been activated; until then
            // the menu items keep their current state.
            if (object.ReferenceEquals(null, _lastActivatedWindow))
            {
                return;
            }
            bool opened = (TD.SandDock.DockSituation.Docked == _lastActivatedWindow.DockSituation);
            btnDock.Visible = (TD.SandDock.DockSituation.Floating == _lastActivatedWindow.DockSituation);
            btnFloat.Visible = opened;
            btnAutoHide.Visible = opened;
            btnAutoHide.Checked = _lastActivatedWindow.Collapsed;
        }

        /// <summary>
        /// changes the window to floating
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnFloat_Click(object sender, EventArgs e)
        {
            if (!object.ReferenceEquals(null, _lastActivatedWindow) && _lastActivatedWindow.DockSituation == TD.SandDock.DockSituation.Docked)
            {
                _lastActivatedWindow.Collapsed = false;
                _lastActivatedWindow.OpenFloating();
            }
        }

        /// <summary>
        /// changes the window to docked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDock_Click(object sender, EventArgs e)
        {
            if (!object.ReferenceEquals(null, _lastActivatedWindow) && _lastActivatedWindow.DockSituation == TD.SandDock.DockSituation.Floating)
            {
                _lastActivatedWindow.OpenDocked(TD.SandDock.WindowOpenMethod.OnScreenActivate);
            }
        }

        /// <summary>
        /// switches autihide option
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAutoHide_Click(object sender, EventArgs e)
        {
            if (!object.ReferenceEquals(null, _lastActivatedWindow))
            {
                _lastActivatedWindow.Collapsed = !_lastActivatedWindow.Collapsed;
            }
        }
        #endregion

        #region modification
		/// <summary>
		/// Here only these controls can send a modify event with "modified = true"<para/>
		/// Valid only for controls Alarm Configuration, Event Configuration,Triggerstyle Configuration,
		/// Event and Fault Lists, Stylesheet, Language, Connection, Startscreen, Layer, Keypad, 
		/// Dictionary, Protocol control.
		/// </summary>
		/// <param name="modified">if set to <c>true</c> [modified].</param>
		/// <returns></returns>
		private bool OnControlModified(bool modified)
		{
			EventHandler<ModifiedEventArgs> deleg = this.ControlModified;

			// Only a change to true is announced; a handler can veto it by setting Modified in the
			// event arguments to false, and that result becomes the stored flag.
			if (modified && !(null == deleg))
			{
				ModifiedEventArgs mea = new ModifiedEventArgs(true);
				deleg(this, mea);
				modified = mea.Modified;
			}

			return modified;
		}
        #endregion
		#endregion
	}
}
