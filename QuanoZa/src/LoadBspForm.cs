/*
 * Hosts a BSP loader ActiveX control that fills a fixed-size dialog. The dialog disables itself
 * while the control loads, from the control's LoadStart event until its LoadFinished event. Any
 * ControlModified event is recorded in the public Modified flag. HelpNamespace passes straight
 * through to the form's help provider.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using AxRAINBOWDEVICELib;

using RainbowComponents;


namespace QuanoZa
{
    /// <summary>
    /// Load BSP files.
    /// </summary>
    public class LoadBspForm : Form
    {
        private const string PropertyCategory = "Misc";
        
        private IContainer components;
        private AxRainbowBSPLoader axLoadBSP;
        private HelpProviderEx helpProvider;
        
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QuanoZa.LoadBspForm));
			this.axLoadBSP = new AxRAINBOWDEVICELib.AxRainbowBSPLoader();
			this.helpProvider = new RainbowComponents.HelpProviderEx();
			((System.ComponentModel.ISupportInitialize)(this.axLoadBSP)).BeginInit();
			this.SuspendLayout();
			// 
			// axLoadBSP
			// 
			this.axLoadBSP.Dock = System.Windows.Forms.DockStyle.Fill;
			this.helpProvider.SetHelpKeyword(this.axLoadBSP, "10006");
			this.helpProvider.SetHelpNavigator(this.axLoadBSP, System.Windows.Forms.HelpNavigator.TopicId);
			this.axLoadBSP.Location = new System.Drawing.Point(0, 0);
			this.axLoadBSP.Name = "axLoadBSP";
			this.axLoadBSP.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axLoadBSP.OcxState")));
			this.helpProvider.SetShowHelp(this.axLoadBSP, true);
			this.axLoadBSP.Size = new System.Drawing.Size(771, 295);
			this.axLoadBSP.TabIndex = 2;
			this.axLoadBSP.UseWaitCursor = true;
			this.axLoadBSP.LoadStart += new System.EventHandler(this.axLoadBSP_LoadStart);
			this.axLoadBSP.LoadFinished += new AxRAINBOWDEVICELib._DRainbowBSPLoaderEvents_LoadFinishedEventHandler(this.axLoadBSP_LoadFinished);
			this.axLoadBSP.ControlModified += new AxRAINBOWDEVICELib._DRainbowBSPLoaderEvents_ControlModifiedEventHandler(this.axLoadBSP_ControlModified);
			// 
			// LoadBspForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(771, 295);
			this.Controls.Add(this.axLoadBSP);
			this.HelpButton = true;
			this.helpProvider.SetHelpKeyword(this, "10006");
			this.helpProvider.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.TopicId);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "LoadBspForm";
			this.helpProvider.SetShowHelp(this, true);
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Load BSP";
			this.UseWaitCursor = true;
			((System.ComponentModel.ISupportInitialize)(this.axLoadBSP)).EndInit();
			this.ResumeLayout(false);

        }

        public LoadBspForm()
        {
            // Set before InitializeComponent wires the ControlModified handler, so the flag starts
            // false; nothing here resets it once set.
            Modified = false;
            InitializeComponent();
        }

        /// <summary>
        /// Gets or sets whether the BSP has been modified.
        /// </summary>
        public bool Modified { get; set; }

        /// <summary>
        /// RAINBOW BSP loader control.
        /// </summary>
        public AxRainbowBSPLoader Control {
            get { return axLoadBSP; }
        }
        
        #region HelpProvider "forwards" (!)

        [Browsable(false),
        Category(PropertyCategory)]
        public string HelpNamespace {
            get { return helpProvider.HelpNamespace; }
            set { helpProvider.HelpNamespace = value; }
        }

        #endregion

        #region Event handlers

        private void axLoadBSP_LoadStart(object sender, EventArgs e)
        {
            // If raised off the UI thread, the handler queues itself on the form's thread with the
            // same arguments and returns, so Enabled changes only on the UI thread.
            if (InvokeRequired)
            {
                BeginInvoke(new EventHandler(axLoadBSP_LoadStart), new[] { sender, e });
                return;
            }
            // Stays disabled until axLoadBSP_LoadFinished sets Enabled back to true.
            Enabled = false;
        }
        
        private void axLoadBSP_LoadFinished(object sender, _DRainbowBSPLoaderEvents_LoadFinishedEvent e)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new _DRainbowBSPLoaderEvents_LoadFinishedEventHandler(axLoadBSP_LoadFinished), new[] { sender, e });
                return;
            }
            Enabled = true;
        }
        
        private void axLoadBSP_ControlModified(object sender, _DRainbowBSPLoaderEvents_ControlModifiedEvent e)
        {
            // Only sets the flag and touches no control, so unlike the load handlers it does not
            // marshal.
            Modified = true;
        }
        
        #endregion
    }
}
