namespace QuanoZa
{
    partial class SettingsControl
    {
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.Windows.Forms.GroupBox grbComConfig;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingsControl));
            this.comConfig = new RainbowConfig.ComConfig();
            this.gbLang = new System.Windows.Forms.GroupBox();
            this.cbxCurrentLanguage = new System.Windows.Forms.ComboBox();
            this.gbSecurity = new System.Windows.Forms.GroupBox();
            this.cbxCurrentLevel = new System.Windows.Forms.ComboBox();
            this.gbExportCacheInLightMode = new System.Windows.Forms.GroupBox();
            this.btnExportCacheInLightMode = new System.Windows.Forms.Button();
            this.gbEngUnit = new System.Windows.Forms.GroupBox();
            this.cbxUnitSupport = new System.Windows.Forms.ComboBox();
            this.helpProvider = new RainbowComponents.HelpProviderEx();
            this.gbUseCacheFile = new System.Windows.Forms.GroupBox();
            this.cbUseCacheFile = new System.Windows.Forms.CheckBox();
            this.cbxUseCacheFile = new System.Windows.Forms.ComboBox();
            grbComConfig = new System.Windows.Forms.GroupBox();
            grbComConfig.SuspendLayout();
            this.gbLang.SuspendLayout();
            this.gbSecurity.SuspendLayout();
            this.gbExportCacheInLightMode.SuspendLayout();
            this.gbEngUnit.SuspendLayout();
            this.gbUseCacheFile.SuspendLayout();
            this.SuspendLayout();
            // 
            // grbComConfig
            // 
            grbComConfig.Controls.Add(this.comConfig);
            this.helpProvider.SetHelpKeyword(grbComConfig, "");
            this.helpProvider.SetHelpString(grbComConfig, "");
            grbComConfig.Location = new System.Drawing.Point(3, 3);
            grbComConfig.Name = "grbComConfig";
            grbComConfig.Size = new System.Drawing.Size(309, 254);
            grbComConfig.TabIndex = 2;
            grbComConfig.TabStop = false;
            grbComConfig.Text = "Communication";
            // 
            // comConfig
            // 
            this.comConfig.AllowedCommunication = 65535L;
            this.comConfig.Authentication = null;
            this.comConfig.BackColor = System.Drawing.SystemColors.Control;
            this.comConfig.CommunicationKind = RainbowConfig.ComConfig.ComKind.KindSerial;
            this.comConfig.ConfigurationFile = "ComConfig.xml";
            this.comConfig.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpProvider.SetHelpKeyword(this.comConfig, "");
            this.helpProvider.SetHelpString(this.comConfig, "");
            this.comConfig.InterfaceParameter = "Serial";
            this.comConfig.InterfaceType = "Serial";
            this.comConfig.Location = new System.Drawing.Point(3, 16);
            this.comConfig.Name = "comConfig";
            this.comConfig.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.comConfig.SearchDevices = false;
            this.comConfig.Settings = resources.GetString("comConfig.Settings");
            this.comConfig.Size = new System.Drawing.Size(303, 235);
            this.comConfig.TabIndex = 0;
            this.comConfig.TargetString = "";
            this.comConfig.TargetType = 0;
            this.comConfig.Modified += new RainbowConfig.ComConfig.ModifiedEventHandler(this.comConfig_Modified);
            // 
            // gbLang
            // 
            this.gbLang.Controls.Add(this.cbxCurrentLanguage);
            this.helpProvider.SetHelpKeyword(this.gbLang, "");
            this.helpProvider.SetHelpString(this.gbLang, "");
            this.gbLang.Location = new System.Drawing.Point(318, 3);
            this.gbLang.Name = "gbLang";
            this.gbLang.Padding = new System.Windows.Forms.Padding(5, 7, 5, 5);
            this.gbLang.Size = new System.Drawing.Size(179, 50);
            this.gbLang.TabIndex = 7;
            this.gbLang.TabStop = false;
            this.gbLang.Text = "Current Language";
            // 
            // cbxCurrentLanguage
            // 
            this.cbxCurrentLanguage.DisplayMember = "Language";
            this.cbxCurrentLanguage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbxCurrentLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxCurrentLanguage.FormattingEnabled = true;
            this.helpProvider.SetHelpKeyword(this.cbxCurrentLanguage, "");
            this.helpProvider.SetHelpString(this.cbxCurrentLanguage, "");
            this.cbxCurrentLanguage.IntegralHeight = false;
            this.cbxCurrentLanguage.Location = new System.Drawing.Point(5, 20);
            this.cbxCurrentLanguage.Name = "cbxCurrentLanguage";
            this.cbxCurrentLanguage.Size = new System.Drawing.Size(169, 21);
            this.cbxCurrentLanguage.TabIndex = 0;
            this.cbxCurrentLanguage.SelectedIndexChanged += new System.EventHandler(this.cbxCurrentLanguage_SelectedIndexChanged);
            // 
            // gbSecurity
            // 
            this.gbSecurity.Controls.Add(this.cbxCurrentLevel);
            this.helpProvider.SetHelpKeyword(this.gbSecurity, "");
            this.helpProvider.SetHelpString(this.gbSecurity, "");
            this.gbSecurity.Location = new System.Drawing.Point(318, 116);
            this.gbSecurity.Name = "gbSecurity";
            this.gbSecurity.Padding = new System.Windows.Forms.Padding(5, 7, 5, 5);
            this.gbSecurity.Size = new System.Drawing.Size(179, 50);
            this.gbSecurity.TabIndex = 9;
            this.gbSecurity.TabStop = false;
            this.gbSecurity.Text = "Security Level";
            // 
            // cbxCurrentLevel
            // 
            this.cbxCurrentLevel.DisplayMember = "Description";
            this.cbxCurrentLevel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbxCurrentLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxCurrentLevel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.cbxCurrentLevel.FormattingEnabled = true;
            this.helpProvider.SetHelpKeyword(this.cbxCurrentLevel, "");
            this.helpProvider.SetHelpString(this.cbxCurrentLevel, "");
            this.cbxCurrentLevel.Location = new System.Drawing.Point(5, 20);
            this.cbxCurrentLevel.Name = "cbxCurrentLevel";
            this.cbxCurrentLevel.Size = new System.Drawing.Size(169, 21);
            this.cbxCurrentLevel.TabIndex = 0;
            this.cbxCurrentLevel.SelectedIndexChanged += new System.EventHandler(this.cbxCurrentLevel_SelectedIndexChanged);
            // 
            // gbExportCacheInLightMode
            // 
            this.gbExportCacheInLightMode.Controls.Add(this.btnExportCacheInLightMode);
            this.helpProvider.SetHelpKeyword(this.gbExportCacheInLightMode, "");
            this.helpProvider.SetHelpString(this.gbExportCacheInLightMode, "");
            this.gbExportCacheInLightMode.Location = new System.Drawing.Point(318, 228);
            this.gbExportCacheInLightMode.Name = "gbExportCacheInLightMode";
            this.gbExportCacheInLightMode.Padding = new System.Windows.Forms.Padding(5, 7, 5, 5);
            this.gbExportCacheInLightMode.Size = new System.Drawing.Size(179, 50);
            this.gbExportCacheInLightMode.TabIndex = 11;
            this.gbExportCacheInLightMode.TabStop = false;
            this.gbExportCacheInLightMode.Text = "Export Cache Files";
            // 
            // btnExportCacheInLightMode
            // 
            this.helpProvider.SetHelpKeyword(this.btnExportCacheInLightMode, "");
            this.helpProvider.SetHelpString(this.btnExportCacheInLightMode, "");
            this.btnExportCacheInLightMode.Location = new System.Drawing.Point(5, 20);
            this.btnExportCacheInLightMode.Name = "btnExportCacheInLightMode";
            this.btnExportCacheInLightMode.Size = new System.Drawing.Size(75, 23);
            this.btnExportCacheInLightMode.TabIndex = 0;
            this.btnExportCacheInLightMode.Text = "Export";
            this.btnExportCacheInLightMode.UseVisualStyleBackColor = true;
            this.btnExportCacheInLightMode.Click += new System.EventHandler(this.btnExportCacheInLightMode_Click);
            // 
            // gbEngUnit
            // 
            this.gbEngUnit.Controls.Add(this.cbxUnitSupport);
            this.helpProvider.SetHelpKeyword(this.gbEngUnit, "");
            this.helpProvider.SetHelpString(this.gbEngUnit, "");
            this.gbEngUnit.Location = new System.Drawing.Point(318, 60);
            this.gbEngUnit.Name = "gbEngUnit";
            this.gbEngUnit.Padding = new System.Windows.Forms.Padding(5, 7, 5, 5);
            this.gbEngUnit.Size = new System.Drawing.Size(179, 50);
            this.gbEngUnit.TabIndex = 8;
            this.gbEngUnit.TabStop = false;
            this.gbEngUnit.Text = "Engineering Unit Support";
            // 
            // cbxUnitSupport
            // 
            this.cbxUnitSupport.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbxUnitSupport.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxUnitSupport.FormattingEnabled = true;
            this.helpProvider.SetHelpKeyword(this.cbxUnitSupport, "");
            this.helpProvider.SetHelpString(this.cbxUnitSupport, "");
            this.cbxUnitSupport.IntegralHeight = false;
            this.cbxUnitSupport.Items.AddRange(new object[] {
            "none",
            "enable",
            "metric",
            "imperial"});
            this.cbxUnitSupport.Location = new System.Drawing.Point(5, 20);
            this.cbxUnitSupport.Name = "cbxUnitSupport";
            this.cbxUnitSupport.Size = new System.Drawing.Size(169, 21);
            this.cbxUnitSupport.TabIndex = 0;
            this.cbxUnitSupport.SelectedIndexChanged += new System.EventHandler(this.cbxUnitSupport_SelectedIndexChanged);
            // 
            // gbUseCacheFile
            // 
            this.gbUseCacheFile.Controls.Add(this.cbUseCacheFile);
            this.gbUseCacheFile.Controls.Add(this.cbxUseCacheFile);
            this.helpProvider.SetHelpKeyword(this.gbUseCacheFile, "");
            this.helpProvider.SetHelpString(this.gbUseCacheFile, "");
            this.gbUseCacheFile.Location = new System.Drawing.Point(318, 172);
            this.gbUseCacheFile.Name = "gbUseCacheFile";
            this.gbUseCacheFile.Size = new System.Drawing.Size(179, 50);
            this.gbUseCacheFile.TabIndex = 10;
            this.gbUseCacheFile.TabStop = false;
            this.gbUseCacheFile.Text = "Use Cache File";
            // 
            // cbUseCacheFile
            // 
            this.cbUseCacheFile.AutoSize = true;
            this.helpProvider.SetHelpKeyword(this.cbUseCacheFile, "");
            this.helpProvider.SetHelpString(this.cbUseCacheFile, "");
            this.cbUseCacheFile.Location = new System.Drawing.Point(13, 21);
            this.cbUseCacheFile.Name = "cbUseCacheFile";
            this.cbUseCacheFile.Size = new System.Drawing.Size(15, 14);
            this.cbUseCacheFile.TabIndex = 1;
            this.cbUseCacheFile.UseVisualStyleBackColor = true;
            this.cbUseCacheFile.CheckedChanged += new System.EventHandler(this.cbUseCacheFile_CheckedChanged);
            // 
            // cbxUseCacheFile
            // 
            this.cbxUseCacheFile.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxUseCacheFile.Enabled = false;
            this.cbxUseCacheFile.FormattingEnabled = true;
            this.helpProvider.SetHelpKeyword(this.cbxUseCacheFile, "");
            this.helpProvider.SetHelpString(this.cbxUseCacheFile, "");
            this.cbxUseCacheFile.Location = new System.Drawing.Point(34, 21);
            this.cbxUseCacheFile.Name = "cbxUseCacheFile";
            this.cbxUseCacheFile.Size = new System.Drawing.Size(139, 21);
            this.cbxUseCacheFile.TabIndex = 0;
            this.cbxUseCacheFile.SelectedIndexChanged += new System.EventHandler(this.cbxUseCacheFile_SelectedIndexChanged);
            // 
            // SettingsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbExportCacheInLightMode);
            this.Controls.Add(this.gbUseCacheFile);
            this.Controls.Add(this.gbLang);
            this.Controls.Add(this.gbSecurity);
            this.Controls.Add(this.gbEngUnit);
            this.Controls.Add(grbComConfig);
            this.helpProvider.SetHelpKeyword(this, "");
            this.helpProvider.SetHelpString(this, "");
            this.Name = "SettingsControl";
            this.Size = new System.Drawing.Size(500, 260);
            grbComConfig.ResumeLayout(false);
            this.gbLang.ResumeLayout(false);
            this.gbSecurity.ResumeLayout(false);
            this.gbExportCacheInLightMode.ResumeLayout(false);
            this.gbEngUnit.ResumeLayout(false);
            this.gbUseCacheFile.ResumeLayout(false);
            this.gbUseCacheFile.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private RainbowConfig.ComConfig comConfig;
        private System.Windows.Forms.GroupBox gbLang;
        private System.Windows.Forms.ComboBox cbxCurrentLanguage;
        private System.Windows.Forms.GroupBox gbSecurity;
        private System.Windows.Forms.ComboBox cbxCurrentLevel;
        private System.Windows.Forms.GroupBox gbEngUnit;
        private System.Windows.Forms.ComboBox cbxUnitSupport;
        private RainbowComponents.HelpProviderEx helpProvider;
        private System.Windows.Forms.GroupBox gbUseCacheFile;
        private System.Windows.Forms.CheckBox cbUseCacheFile;
        private System.Windows.Forms.ComboBox cbxUseCacheFile;
        private System.Windows.Forms.GroupBox gbExportCacheInLightMode;
        private System.Windows.Forms.Button btnExportCacheInLightMode;
    }
}
