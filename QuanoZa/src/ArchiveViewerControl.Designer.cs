namespace QuanoZa {
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using QuanoZa.Properties;
    using TrView20Lib;

    partial class ArchiveViewerControl {
        private System.ComponentModel.IContainer components = null;
        private QuanoZa.ToolStripEx tsViewer;
        private System.Windows.Forms.ToolStripButton btnPrintTrend;
        private System.Windows.Forms.ToolStripButton btnRotateTrend;
        private System.Windows.Forms.ToolStripButton btnRestoreYScales;
        private System.Windows.Forms.ToolStripButton btnShowTrendProperties;
        private System.Windows.Forms.ToolStripButton btnDisplayStatusValues;
        private AxTrView20Lib.AxTrend axViewer;
        private System.Windows.Forms.ToolStripButton tsbCapture;

  #region Windows Form Designer generated code

            /// <summary> 
            /// Required method for Designer support - do not modify 
            /// the contents of this method with the code editor.
            /// </summary>
            private void InitializeComponent() {
                System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ArchiveViewerControl));
                this.tsViewer = new QuanoZa.ToolStripEx();
                this.btnPrintTrend = new System.Windows.Forms.ToolStripButton();
                this.btnRotateTrend = new System.Windows.Forms.ToolStripButton();
                this.btnRestoreYScales = new System.Windows.Forms.ToolStripButton();
                this.btnShowTrendProperties = new System.Windows.Forms.ToolStripButton();
                this.btnDisplayStatusValues = new System.Windows.Forms.ToolStripButton();
                this.tsbCapture = new System.Windows.Forms.ToolStripButton();
                this.axViewer = new AxTrView20Lib.AxTrend();
                this.tsViewer.SuspendLayout();
                ((System.ComponentModel.ISupportInitialize)(this.axViewer)).BeginInit();
                this.SuspendLayout();
                // 
                // tsViewer
                // 
                this.tsViewer.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
                this.tsViewer.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnPrintTrend,
            this.btnRotateTrend,
            this.btnRestoreYScales,
            this.btnShowTrendProperties,
            this.btnDisplayStatusValues,
            this.tsbCapture});
                this.tsViewer.Location = new System.Drawing.Point(0, 0);
                this.tsViewer.Name = "tsViewer";
                this.tsViewer.Size = new System.Drawing.Size(789, 25);
                this.tsViewer.TabIndex = 10;
                // 
                // btnPrintTrend
                // 
                this.btnPrintTrend.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
                this.btnPrintTrend.Image = global::QuanoZa.Properties.Resources.Print16x16;
                this.btnPrintTrend.ImageTransparentColor = System.Drawing.Color.Transparent;
                this.btnPrintTrend.Name = "btnPrintTrend";
                this.btnPrintTrend.Size = new System.Drawing.Size(23, 22);
                this.btnPrintTrend.Text = "Print current trend";
                this.btnPrintTrend.Click += new System.EventHandler(this.btnPrintTrend_Click);
                // 
                // btnRotateTrend
                // 
                this.btnRotateTrend.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
                this.btnRotateTrend.Image = global::QuanoZa.Properties.Resources.TrendRotateScales16x16;
                this.btnRotateTrend.ImageTransparentColor = System.Drawing.Color.Transparent;
                this.btnRotateTrend.Name = "btnRotateTrend";
                this.btnRotateTrend.Size = new System.Drawing.Size(23, 22);
                this.btnRotateTrend.Text = "Rotate trend";
                this.btnRotateTrend.Click += new System.EventHandler(this.btnRotateTrend_Click);
                // 
                // btnRestoreYScales
                // 
                this.btnRestoreYScales.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
                this.btnRestoreYScales.Image = global::QuanoZa.Properties.Resources.TrendRestoreScales16x16;
                this.btnRestoreYScales.ImageTransparentColor = System.Drawing.Color.Magenta;
                this.btnRestoreYScales.Name = "btnRestoreYScales";
                this.btnRestoreYScales.Size = new System.Drawing.Size(23, 22);
                this.btnRestoreYScales.Text = "Restore Y-Scales";
                this.btnRestoreYScales.Click += new System.EventHandler(this.btnRestoreYScales_Click);
                // 
                // btnShowTrendProperties
                // 
                this.btnShowTrendProperties.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
                this.btnShowTrendProperties.Image = global::QuanoZa.Properties.Resources.TrendConfigDialog16x16;
                this.btnShowTrendProperties.ImageTransparentColor = System.Drawing.Color.Transparent;
                this.btnShowTrendProperties.Name = "btnShowTrendProperties";
                this.btnShowTrendProperties.Size = new System.Drawing.Size(23, 22);
                this.btnShowTrendProperties.Text = "Show trend configuration dialog";
                this.btnShowTrendProperties.Click += new System.EventHandler(this.btnShowTrendProperties_Click);
                // 
                // btnDisplayStatusValues
                // 
                this.btnDisplayStatusValues.Checked = true;
                this.btnDisplayStatusValues.CheckOnClick = true;
                this.btnDisplayStatusValues.CheckState = System.Windows.Forms.CheckState.Checked;
                this.btnDisplayStatusValues.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
                this.btnDisplayStatusValues.Image = global::QuanoZa.Properties.Resources.Time16x16;
                this.btnDisplayStatusValues.ImageTransparentColor = System.Drawing.Color.Transparent;
                this.btnDisplayStatusValues.Name = "btnDisplayStatusValues";
                this.btnDisplayStatusValues.Size = new System.Drawing.Size(23, 22);
                this.btnDisplayStatusValues.Text = "Display status values";
                this.btnDisplayStatusValues.Click += new System.EventHandler(this.btnDisplayStatusValues_Click);
                // 
                // tsbCapture
                // 
                this.tsbCapture.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
                this.tsbCapture.Image = global::QuanoZa.Properties.Resources.Capture;
                this.tsbCapture.ImageTransparentColor = System.Drawing.Color.Magenta;
                this.tsbCapture.Name = "tsbCapture";
                this.tsbCapture.Size = new System.Drawing.Size(23, 22);
                this.tsbCapture.Text = "Capture";
                this.tsbCapture.ToolTipText = "Capture Trend";
                this.tsbCapture.Click += new System.EventHandler(this.tsbCapture_Click);
                // 
                // axViewer
                // 
                this.axViewer.Dock = System.Windows.Forms.DockStyle.Fill;
                this.axViewer.Enabled = true;
                this.axViewer.Location = new System.Drawing.Point(0, 25);
                this.axViewer.Name = "axViewer";
                this.axViewer.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axViewer.OcxState")));
                this.axViewer.Size = new System.Drawing.Size(789, 471);
                this.axViewer.TabIndex = 11;
                this.axViewer.YScaleChanged += new AxTrView20Lib._DTrendEvents_YScaleChangedEventHandler(this.axViewer_YScaleChanged);
                this.axViewer.PostDrawCurves += new AxTrView20Lib._DTrendEvents_PostDrawCurvesEventHandler(this.axViewer_PostDrawCurves);
                this.axViewer.XScActualRangeChange += new AxTrView20Lib._DTrendEvents_XScActualRangeChangeEventHandler(this.axViewer_XScActualRangeChange);
                // 
                // ArchiveViewerControl
                // 
                this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
                this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
                this.Controls.Add(this.axViewer);
                this.Controls.Add(this.tsViewer);
                this.Name = "ArchiveViewerControl";
                this.Size = new System.Drawing.Size(789, 496);
                this.tsViewer.ResumeLayout(false);
                this.tsViewer.PerformLayout();
                ((System.ComponentModel.ISupportInitialize)(this.axViewer)).EndInit();
                this.ResumeLayout(false);
                this.PerformLayout();

            }

    #endregion

  }
}
