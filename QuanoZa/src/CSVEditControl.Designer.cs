namespace QuanoZa
{
    partial class CSVEditControl
    {
        private System.ComponentModel.IContainer    components  = null;
        private RainbowSpreadSheet                  axSpdSht;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CSVEditControl));
            this.axSpdSht = new RainbowSpreadSheet();
            ((System.ComponentModel.ISupportInitialize)(this.axSpdSht)).BeginInit();
            this.SuspendLayout();
            // 
            // axSpdSht
            // 
            this.axSpdSht.AllowDrop = true;
            this.axSpdSht.DataSource = null;
            this.axSpdSht.Dock = System.Windows.Forms.DockStyle.Fill;
            this.axSpdSht.Enabled = true;
            this.axSpdSht.Location = new System.Drawing.Point(0, 0);
            this.axSpdSht.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.axSpdSht.Name = "axSpdSht";
            this.axSpdSht.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axSpdSht.OcxState")));
            this.axSpdSht.Size = new System.Drawing.Size(701, 473);
            this.axSpdSht.TabIndex = 0;
            // 
            // CSVEditControl
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.axSpdSht);
            this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.Name = "CSVEditControl";
            this.Size = new System.Drawing.Size(701, 473);
            ((System.ComponentModel.ISupportInitialize)(this.axSpdSht)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
