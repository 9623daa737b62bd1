using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using QuanoZa.Properties;

namespace QuanoZa
{
    /// <summary>
    /// Summary description for SplashForm.
    /// </summary>
    public class SplashForm : Form
    {
        #region Members

        /// <summary>
        /// Created inside the components container, so Dispose releases it along with that
        /// container.
        /// </summary>
        private System.Windows.Forms.Timer timer;
        private System.Windows.Forms.Label lblCopyright;
        private System.Windows.Forms.Label lblVersionInfo;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #endregion Members

        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        public SplashForm()
        {
            InitializeComponent();

            string[] split = ProjectInfo.AssemblyVersion.Split(".".ToCharArray());

            lblVersionInfo.Visible = Int32.Parse(split[1]) % 2 == 1;

            lblCopyright.Text = String.Format(ProjectInfo.AssemblyCustomCopyright, DateTime.Now.Year);
        }
        #endregion Constructors

        #region Public Methods

        /// <summary>
        /// Set the position of the splash screen.
        /// </summary>
        /// <param name="rectOwner">The rectangle of the owner.</param>
        public void SetPosition(Rectangle rectOwner)
        {
            // Centers the form on the full bounds of the screen holding most of the owner
            // rectangle. For example, bounds with left 1920 and width 1920 and a form 600 wide
            // give Left = 1920 + 660 = 2580.
            Screen screen = Screen.FromRectangle(rectOwner);

            this.Left = screen.Bounds.Left + ((screen.Bounds.Width - this.Width) / 2);
            this.Top = screen.Bounds.Top + ((screen.Bounds.Height - this.Height) / 2);
        }

        #endregion Public Methods

        #region Overrides

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed parts, including the timer, are released only on an explicit dispose, not
            // from a finalizer.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion Overrides

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.lblCopyright = new System.Windows.Forms.Label();
            this.lblVersionInfo = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblCopyright
            // 
            this.lblCopyright.AutoSize = true;
            this.lblCopyright.BackColor = System.Drawing.Color.Transparent;
            this.lblCopyright.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCopyright.ForeColor = System.Drawing.Color.DimGray;
            this.lblCopyright.Location = new System.Drawing.Point(220, 280);
            this.lblCopyright.Name = "lblCopyright";
            this.lblCopyright.Size = new System.Drawing.Size(61, 13);
            this.lblCopyright.TabIndex = 1;
            this.lblCopyright.Text = "lblCopyright";
            // 
            // lblVersionInfo
            // 
            this.lblVersionInfo.AutoSize = true;
            this.lblVersionInfo.BackColor = System.Drawing.Color.Transparent;
            this.lblVersionInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblVersionInfo.ForeColor = System.Drawing.Color.DimGray;
            this.lblVersionInfo.Location = new System.Drawing.Point(229, 192);
            this.lblVersionInfo.Name = "lblVersionInfo";
            this.lblVersionInfo.Size = new System.Drawing.Size(111, 12);
            this.lblVersionInfo.TabIndex = 6;
            this.lblVersionInfo.Text = "For testing purposes only.";
            // 
            // SplashForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::QuanoZa.Properties.Resources.Splash;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(600, 300);
            this.ControlBox = false;
            this.Controls.Add(this.lblVersionInfo);
            this.Controls.Add(this.lblCopyright);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SplashForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "SplashForm";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion Windows Form Designer generated code
    }
}
