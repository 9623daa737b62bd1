/*
 * Shows an ActiveX BSP loader control that fills a fixed-size dialog with context help, and tracks
 * the control's load state and edits. The control's load start and load finished events disable
 * and then re-enable the whole form, after moving onto the UI thread. Its modified event sets the
 * Modified flag, which callers can read or reset.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace QuanoZa
{
	/// <summary>
	/// Dialog hosting the BSP loader control.
	/// </summary>
	public class LoadBSPForm : System.Windows.Forms.Form
	{
        const string PropertyCategory = "Misc";

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
        private AxRAINBOWDEVICELib.AxRainbowBSPLoader axLoadBSP;
        private HelpProvider helpProvider;
        /// <summary>
        /// Set by the control's modified event; nothing in this class clears it, so only a caller
        /// resets it through Modified.
        /// </summary>
        private bool bModified ;


		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LoadBSPForm));
            this.axLoadBSP = new AxRAINBOWDEVICELib.AxRainbowBSPLoader();
            this.helpProvider = new System.Windows.Forms.HelpProvider();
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
            // LoadBSPForm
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
            this.Name = "LoadBSPForm";
            this.helpProvider.SetShowHelp(this, true);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Load BSP";
            this.UseWaitCursor = true;
            ((System.ComponentModel.ISupportInitialize)(this.axLoadBSP)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

        public LoadBSPForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

        /// <summary>
        /// Exposes the hosted ActiveX loader so callers can configure it and call it directly.
        /// </summary>
        public AxRAINBOWDEVICELib.AxRainbowBSPLoader Control
        {
            get { return axLoadBSP; }
        }

        public bool Modified
        {
            get { return bModified; }
            set { bModified = value; }
        }
        [Description("set help namespace for dialog")]
        [Category(PropertyCategory)]
        [Browsable(false)]
        public string HelpNamespace
        {
            get { return helpProvider.HelpNamespace; }
            // Null or empty values are ignored, so the previous help namespace stays in effect.
            set 
            { 
                if (!string.IsNullOrEmpty(value))
                    helpProvider.HelpNamespace = value; 
            }
        }

        private void axLoadBSP_LoadStart(object sender, EventArgs e)
        {
            // make sure we are on the UI thread
            if (this.InvokeRequired)
            {
                // BeginInvoke queues this same handler on the UI thread and returns at once; the
                // return keeps the body from also running on the calling thread.
                this.BeginInvoke(new EventHandler(axLoadBSP_LoadStart), sender, e);
                return;
            }

            // The whole form stays disabled until LoadFinished re-enables it.
            Enabled = false;
        }

        private void axLoadBSP_LoadFinished(object sender, AxRAINBOWDEVICELib._DRainbowBSPLoaderEvents_LoadFinishedEvent e)
        {
            // make sure we are on the UI thread
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new AxRAINBOWDEVICELib._DRainbowBSPLoaderEvents_LoadFinishedEventHandler(axLoadBSP_LoadFinished), sender, e);
                return;
            }

            Enabled = true;
        }

        private void axLoadBSP_ControlModified(object sender, AxRAINBOWDEVICELib._DRainbowBSPLoaderEvents_ControlModifiedEvent e)
        {
            // Any edit in the control marks the dialog as modified.
            Modified = true;
        }
    }
}
