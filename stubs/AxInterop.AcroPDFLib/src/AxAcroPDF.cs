// Stand-in for the ActiveX wrapper AxInterop.AcroPDFLib (AxAcroPDFLib.AxAcroPDF, the Adobe Reader
// PDF browser control). ActiveX controls do not run here, so this is a plain control with the
// members the program calls: it shows which PDF file it has loaded, and Print prints what it shows.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;

namespace AxAcroPDFLib
{
	/// <summary>
	/// PDF viewer control: LoadFile, Print and the designer's OcxState.
	/// </summary>
	[DesignTimeVisible(true)]
	public class AxAcroPDF : Control, ISupportInitialize
	{
		private readonly Label _label;
		private string _file;

		public AxAcroPDF()
		{
			_label = new Label();
			_label.Dock = DockStyle.Fill;
			_label.TextAlign = ContentAlignment.MiddleCenter;
			_label.BackColor = SystemColors.AppWorkspace;
			Controls.Add(_label);
		}

		/// <summary>
		/// Persisted state of the ActiveX control; kept as given.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public AxHost.State OcxState { get; set; }

		/// <summary>
		/// The file shown, or null.
		/// </summary>
		[Browsable(false)]
		public string FileName => _file;

		/// <summary>
		/// Loads a PDF file into the viewer; false when the file does not exist.
		/// </summary>
		public virtual bool LoadFile(string fileName)
		{
			if (string.IsNullOrEmpty(fileName) || !File.Exists(fileName))
			{
				return false;
			}
			_file = fileName;
			var info = new FileInfo(fileName);
			_label.Text = Path.GetFileName(fileName) + Environment.NewLine + info.FullName
				+ Environment.NewLine + info.Length.ToString("N0") + " bytes, " + info.LastWriteTime.ToString("g");
			return true;
		}

		/// <summary>
		/// Prints what the viewer shows on the default printer, without a dialog.
		/// </summary>
		public virtual void Print()
		{
			if (_file == null)
			{
				return;
			}
			using (var doc = new PrintDocument())
			{
				doc.DocumentName = Path.GetFileName(_file);
				doc.PrintPage += (s, e) =>
				{
					using (var font = new Font(FontFamily.GenericSansSerif, 10f))
					{
						e.Graphics.DrawString(_label.Text, font, Brushes.Black, e.MarginBounds);
					}
					e.HasMorePages = false;
				};
				try
				{
					doc.Print();
				}
				catch (InvalidPrinterException ex)
				{
					// Like the viewer's own message when no printer can be used: shown, not thrown.
					_label.Text = _label.Text + Environment.NewLine + ex.Message;
				}
			}
		}

		public void BeginInit() { }

		public void EndInit() { }
	}
}
