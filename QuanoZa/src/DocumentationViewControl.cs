/*
 * Hosts an Acrobat ActiveX viewer below a small toolstrip so that a PDF named by PdfPath can be
 * shown, printed or opened outside the application. The caller sets PdfPath and then calls
 * ShowPdf, or calls UpdatePdf to reload it. The toolstrip's update button does not reload anything
 * itself; it raises UpdateDocumentation and leaves the reload to subscribers. AcrobatInstalled
 * lets callers check for the viewer before creating the control.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

using Microsoft.Win32;

using QuanoZa.Properties;

namespace QuanoZa
{
    /// <summary>
    /// <para>UserControl to show a file of type .pdf</para>
    /// </summary>
    public sealed class DocumentationViewControl : UserControl
    {
        private const string PropertyCategory = "Misc";

        #region Members
        /// <summary>
        /// Never assigned in InitializeComponent, so it stays null unless set elsewhere; Dispose
        /// checks for that.
        /// </summary>
        private IContainer components;
        private Panel plDoc;
        private AxAcroPDFLib.AxAcroPDF axPdfViewer;
        private ToolStripEx tsDoc;
        private ToolStripButton btnShowExtern;
        private ToolStripButton btnPrintDocumentation;
        private RainbowComponents.HelpProviderEx helpProvider;
        private ToolStripSeparator sep1;
        private ToolStripButton btnUpdate;
        #endregion

        #region Constructors ... 
        /// <summary>
        /// <para>Default constructor</para>
        /// </summary>
        public DocumentationViewControl()
        {
            // Empty defaults let ShowPdf skip loading until a path is set; SourcePath and
            // Infomation stay null.
            PdfPath = String.Empty;
            Description = String.Empty;
            InitializeComponent();
            // InitializeComponent has just set Name to "DocumentationViewControl", so Text takes
            // that value; the click handler later uses it as the log source.
            Text = Name;
        }
        #endregion

        #region Own Methods ...
        /// <summary>
        /// <para>Clean up any resources being used.</para>
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                // The viewer is not registered with components, so it has to be disposed here
                // explicitly.
                axPdfViewer.Dispose();
            }
            base.Dispose(disposing);
        }

        #region InitializeComponent
        /// <summary>
        /// <para>Required method for Designer support - do not modify the contents of this method with the code editor.</para>
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DocumentationViewControl));
            plDoc = new System.Windows.Forms.Panel();
            axPdfViewer = new AxAcroPDFLib.AxAcroPDF();
            tsDoc = new ToolStripEx();
            btnShowExtern = new System.Windows.Forms.ToolStripButton();
            btnPrintDocumentation = new System.Windows.Forms.ToolStripButton();
            helpProvider = new RainbowComponents.HelpProviderEx();
            sep1 = new System.Windows.Forms.ToolStripSeparator();
            btnUpdate = new System.Windows.Forms.ToolStripButton();
            plDoc.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(axPdfViewer)).BeginInit();
            tsDoc.SuspendLayout();
            SuspendLayout();
            // 
            // plDoc
            // 
            plDoc.Controls.Add(axPdfViewer);
            plDoc.Controls.Add(tsDoc);
            plDoc.Dock = System.Windows.Forms.DockStyle.Fill;
            plDoc.Location = new System.Drawing.Point(0, 0);
            plDoc.Name = "plDoc";
            plDoc.Size = new System.Drawing.Size(650, 400);
            plDoc.TabIndex = 22;
            // 
            // axPdfViewer
            // 
            axPdfViewer.Dock = System.Windows.Forms.DockStyle.Fill;
            axPdfViewer.Enabled = true;
            axPdfViewer.Location = new System.Drawing.Point(0, 25);
            axPdfViewer.Name = "axPdfViewer";
            axPdfViewer.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axPdfViewer.OcxState")));
            axPdfViewer.Size = new System.Drawing.Size(650, 375);
            axPdfViewer.TabIndex = 21;
            // 
            // tsDoc
            // 
            tsDoc.ClickThrough = true;
            tsDoc.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            tsDoc.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            btnShowExtern,
            btnPrintDocumentation,
            sep1,
            btnUpdate});
            tsDoc.Location = new System.Drawing.Point(0, 0);
            tsDoc.Name = "tsDoc";
            tsDoc.Size = new System.Drawing.Size(650, 25);
            tsDoc.TabIndex = 20;
            tsDoc.Text = "ToolStrip";
            // 
            // btnShowExtern
            // 
            btnShowExtern.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            btnShowExtern.Image = global::QuanoZa.Properties.Resources.DocumentationShowExtern16x16;
            btnShowExtern.ImageTransparentColor = System.Drawing.Color.Transparent;
            btnShowExtern.Name = "btnShowExtern";
            btnShowExtern.Size = new System.Drawing.Size(23, 22);
            btnShowExtern.ToolTipText = "Show documentation external";
            btnShowExtern.Click += new System.EventHandler(btnShowExtern_Click);
            // 
            // btnPrintDocumentation
            // 
            btnPrintDocumentation.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            btnPrintDocumentation.Image = global::QuanoZa.Properties.Resources.Print16x16;
            btnPrintDocumentation.ImageTransparentColor = System.Drawing.Color.Transparent;
            btnPrintDocumentation.Name = "btnPrintDocumentation";
            btnPrintDocumentation.Size = new System.Drawing.Size(23, 22);
            btnPrintDocumentation.Text = "Print documentation to default printer";
            btnPrintDocumentation.Click += new System.EventHandler(btnPrintDocumentation_Click);
            // 
            // sep1
            // 
            sep1.Name = "sep1";
            sep1.Size = new System.Drawing.Size(6, 25);
            // 
            // btnUpdate
            // 
            btnUpdate.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            btnUpdate.Image = global::QuanoZa.Properties.Resources.ProtocolRestore16x16;
            btnUpdate.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnUpdate.Name = "btnUpdate";
            btnUpdate.Size = new System.Drawing.Size(23, 22);
            btnUpdate.Text = "Update";
            btnUpdate.ToolTipText = "Update current view";
            btnUpdate.Click += new System.EventHandler(btnUpdate_Click);
            // 
            // DocumentationViewControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(plDoc);
            Name = "DocumentationViewControl";
            Size = new System.Drawing.Size(650, 400);
            plDoc.ResumeLayout(false);
            plDoc.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(axPdfViewer)).EndInit();
            tsDoc.ResumeLayout(false);
            tsDoc.PerformLayout();
            ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// <para>Show the pdf view</para>
        /// </summary>
        [Category(PropertyCategory)]
        [Browsable(false)]
        public void ShowPdf()
        {
            // A null or empty path leaves whatever the viewer already shows.
            if (!String.IsNullOrEmpty(PdfPath))
            {
                axPdfViewer.LoadFile(PdfPath);
            }
        }

        #region Close
        [Category(PropertyCategory)]
        [Browsable(false)]
        public void Close()
        {
        }
        #endregion
        #endregion

        #region Properties ...
        /// <summary>
        /// <para>Helpfile namespace</para>
        /// </summary>
        [Category(PropertyCategory)]
        [Browsable(false)]
        public string HelpNamespace
        {
            // Write-only; it passes the value straight to the help provider and keeps no copy.
            set { helpProvider.HelpNamespace = value; }
        }

        /// <summary>
        /// <para>Description of usage</para>
        /// </summary>
        [Category(PropertyCategory)]
        [Browsable(false)]
        public string Description
        {
            get;
            set;
        }

        /// <summary>
        /// <para>Location where it is stored physically</para>
        /// </summary>
        [Category(PropertyCategory)]
        [Browsable(false)]
        public string SourcePath
        {
            get;
            set;
        }

        /// <summary>
        /// <para>Path of pdf file</para>
        /// </summary>
        [Category(PropertyCategory)]
        [Browsable(false)]
        public string PdfPath
        {
            get;
            set;
        }
        /// <summary>
        /// <para>Infomation object contain general information</para>
        /// </summary>
        [Category(PropertyCategory)]
        [Browsable(false)]
        public object Infomation
        {
            get;
            set;
        }

        /// <summary>
        /// <para>Acrobat installed</para>
        /// </summary>
        public static bool AcrobatInstalled
        {
            get
            {
                // Every read repeats both checks below, so the result follows the current machine
                // state.
                String commonFiles = Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFiles);
                String acroBatX = Path.Combine(commonFiles, "Adobe\\Acrobat\\ActiveX");
                RegistryKey rk = Registry.ClassesRoot.OpenSubKey("acrobat");
                // True only if the "acrobat" key exists under HKEY_CLASSES_ROOT and AcroPDF.dll is
                // present. For example, with Common Files at C:\Program Files\Common Files, the
                // file looked for is C:\Program Files\Common
                // Files\Adobe\Acrobat\ActiveX\AcroPDF.dll.
                return !(ReferenceEquals(rk, null))
                        && File.Exists(Path.Combine(acroBatX, "AcroPDF.dll"));
            }
        }
        #endregion

        #region Private Fields ...

        private readonly LogWriter _log = LogWriter.GetInstance();

        /// <summary>
        /// <para>Show documentation in external programm which is defined for type pdf. Document must be existing.</para>
        /// </summary>
        private void btnShowExtern_Click(object sender, EventArgs e)
        {
            try
            {
                // A missing file is ignored without a log entry.
                if (File.Exists(PdfPath))
                {
                    // Starting a file path opens it with whatever program the shell associates
                    // with its type.
                    System.Diagnostics.Process.Start(PdfPath);
                }
            }
            catch (Exception ex)
            {
                // Any failure from the file check or the launch is logged rather than passed to
                // the UI.
                _log.WriteLog(ex.Message, LogLevel.Error, Text);
            }
        }

        /// <summary>
        /// <para>Print the documentation to the default printer</para>
        /// </summary>
        private void btnPrintDocumentation_Click(object sender, EventArgs e)
        {
            axPdfViewer.Print();
        }

        /// <summary>
        /// <para>Update current documentation</para>
        /// </summary>
        private void btnUpdate_Click(object sender, EventArgs e)
        {
            // Only raises the event; subscribers decide whether and how to reload.
            OnUpdate();
        }
        #endregion
        #region External EventHandlers ...

        /// <summary>
        /// Backing delegate, read and replaced only through the accessors below and OnUpdate.
        /// </summary>
        private EventHandler _updateDocumentation;
        public event EventHandler UpdateDocumentation
        {
            add
            {
                // Lock-free add: a combined delegate is built from a snapshot of the field.
                EventHandler current = _updateDocumentation;
                EventHandler previous;
                do
                {
                    previous = current;
                    EventHandler combined = (EventHandler)Delegate.Combine(previous, value);
                    // The swap succeeds only if the field still holds the snapshot. If another
                    // thread changed it first, current receives that newer value and the loop
                    // retries on top of it.
                    current = System.Threading.Interlocked.CompareExchange(ref _updateDocumentation, combined, previous);
                } while (current != previous);
            }
            remove
            {
                EventHandler current = _updateDocumentation;
                EventHandler previous;
                do
                {
                    previous = current;
                    // Removing a handler that was never added leaves the delegate unchanged, so
                    // the loop ends after one pass.
                    EventHandler reduced = (EventHandler)Delegate.Remove(previous, value);
                    current = System.Threading.Interlocked.CompareExchange(ref _updateDocumentation, reduced, previous);
                } while (current != previous);
            }
        }

        private void OnUpdate()
        {
            // Working on a local copy means a handler removed on another thread cannot turn the
            // delegate null between the check and the call.
            EventHandler handler = _updateDocumentation;
            if (!ReferenceEquals(handler, null)) handler(this, EventArgs.Empty);
        }
        /// <summary>
        /// <para>Update docuemntation with new pdf</para>
        /// </summary>
        [Category(PropertyCategory)]
        [Browsable(false)]
        public void UpdatePdf()
        {
            // Unlike ShowPdf, this does not check PdfPath for null or empty.
            String path = Path.Combine(ProjectInfo.TemplateDirectory, "Empty.pdf");
            // The template file is loaded first so the viewer moves off its current document
            // before PdfPath is loaded again.
            axPdfViewer.LoadFile(path);
            axPdfViewer.LoadFile(PdfPath);
        }
        #endregion
    }
}
