using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;
using System.IO;
using System.Xml.Xsl;

using System.Xml.Serialization;

using TD.SandDock;
using ListViewEx;
using EvveDex;
using RainbowComponents;
using System.Diagnostics;

namespace QuanoZa
{
	/// <summary>
	/// Summary description for HmiControl.
	/// </summary>
	public sealed partial class HmiControl : UserControl, IModifiable
	{
    /// <summary>
    /// Builds the panel with every layout suspended until the end, so each table arranges only
    /// once. The configuration container opens on the Import window, which is passed last as its
    /// selected control.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.Windows.Forms.GroupBox gbLatin;
      System.Windows.Forms.GroupBox grbUnicode;
      System.Windows.Forms.Label lblLatin;
      System.Windows.Forms.Label lblUnicode;
      TD.SandDock.DockingRules expConfigRule = new TD.SandDock.DockingRules();
      TD.SandDock.DockingRules expWebRule = new TD.SandDock.DockingRules();
      TD.SandDock.DockingRules expDocuRule = new TD.SandDock.DockingRules();
      TD.SandDock.DockingRules expandingRule1 = new TD.SandDock.DockingRules();
      this.tableLatinHMI = new System.Windows.Forms.TableLayoutPanel();
      this.cbLatinFont = new System.Windows.Forms.ComboBox();
      this.lblLatinCharSet = new System.Windows.Forms.Label();
      this.cbLatinCharSet = new System.Windows.Forms.ComboBox();
      this.lblLatinFont = new System.Windows.Forms.Label();
      this.tableUnicodeHMI = new System.Windows.Forms.TableLayoutPanel();
      this.cbUnicodeFont = new System.Windows.Forms.ComboBox();
      this.lblUnicodeCharSet = new System.Windows.Forms.Label();
      this.cbUnicodeCharSet = new System.Windows.Forms.ComboBox();
      this.lblUnicodeFont = new System.Windows.Forms.Label();
      this.grbHMI = new System.Windows.Forms.GroupBox();
      this.dcHMI = new TD.SandDock.DocumentContainer();
      this.sandDockManager = new TD.SandDock.SandDockManager();
      this.dcConfig = new TD.SandDock.DockContainer();
      this.dwConfig = new TD.SandDock.DockableWindow();
      this.tableHMI = new System.Windows.Forms.TableLayoutPanel();
      this.btnFont = new System.Windows.Forms.Button();
      this.gbVersion = new System.Windows.Forms.GroupBox();
      this.tableVersionHMI = new System.Windows.Forms.TableLayoutPanel();
      this.cbVersion = new System.Windows.Forms.ComboBox();
      this.gbFontHMI = new System.Windows.Forms.GroupBox();
      this.tableFontHMI = new System.Windows.Forms.TableLayoutPanel();
      this.txtEndBF = new System.Windows.Forms.TextBox();
      this.lblBigFont = new System.Windows.Forms.Label();
      this.txtStartBF = new System.Windows.Forms.TextBox();
      this.dwWeb = new TD.SandDock.DockableWindow();
      this.tableWeb = new System.Windows.Forms.TableLayoutPanel();
      this.chkIcons = new System.Windows.Forms.CheckBox();
      this.cbVersionWeb = new System.Windows.Forms.ComboBox();
      this.cbxLang = new System.Windows.Forms.ComboBox();
      this.lblLang = new System.Windows.Forms.Label();
      this.lblTitle = new System.Windows.Forms.Label();
      this.btnBgColor = new System.Windows.Forms.Button();
      this.tbTitle = new System.Windows.Forms.TextBox();
      this.tbFontSize = new System.Windows.Forms.TextBox();
      this.lblBgColor = new System.Windows.Forms.Label();
      this.tbPicture = new System.Windows.Forms.TextBox();
      this.lblFontSize = new System.Windows.Forms.Label();
      this.lblPicture = new System.Windows.Forms.Label();
      this.chkTrend = new System.Windows.Forms.CheckBox();
      this.gbLegal = new System.Windows.Forms.GroupBox();
      this.tableLegal = new System.Windows.Forms.TableLayoutPanel();
      this.tbLegalUrl2 = new System.Windows.Forms.TextBox();
      this.lblCompany = new System.Windows.Forms.Label();
      this.lblLegal1 = new System.Windows.Forms.Label();
      this.lblLegal2 = new System.Windows.Forms.Label();
      this.lblLegal3 = new System.Windows.Forms.Label();
      this.lblLegal4 = new System.Windows.Forms.Label();
      this.tbCompanyName = new System.Windows.Forms.TextBox();
      this.tbCompanyUrl = new System.Windows.Forms.TextBox();
      this.tbLegalText1 = new System.Windows.Forms.TextBox();
      this.tbLegalUrl1 = new System.Windows.Forms.TextBox();
      this.tbLegalText2 = new System.Windows.Forms.TextBox();
      this.tbLegalText3 = new System.Windows.Forms.TextBox();
      this.tbLegalUrl3 = new System.Windows.Forms.TextBox();
      this.tbLegalText4 = new System.Windows.Forms.TextBox();
      this.tbLegalUrl4 = new System.Windows.Forms.TextBox();
      this.dwDocu = new TD.SandDock.DockableWindow();
      this.tlpDocu = new System.Windows.Forms.TableLayoutPanel();
      this.chkLine = new System.Windows.Forms.CheckBox();
      this.gbXSLT = new System.Windows.Forms.GroupBox();
      this.cbLocXSLT = new System.Windows.Forms.ComboBox();
      this.tbXSLT = new System.Windows.Forms.TextBox();
      this.btnXSLT = new System.Windows.Forms.Button();
      this.gbOutput = new System.Windows.Forms.GroupBox();
      this.tbOutput = new System.Windows.Forms.TextBox();
      this.btnOutput = new System.Windows.Forms.Button();
      this.dwImport = new TD.SandDock.DockableWindow();
      this.tableImport = new System.Windows.Forms.TableLayoutPanel();
      this.gbBACnet = new System.Windows.Forms.GroupBox();
      this.tableBACnet = new System.Windows.Forms.TableLayoutPanel();
      this.lblBnTimeFmt = new System.Windows.Forms.Label();
      this.tbBnTimeFmt = new System.Windows.Forms.TextBox();
      this.lblBnDateFmt = new System.Windows.Forms.Label();
      this.gbBACnetWNDay = new System.Windows.Forms.GroupBox();
      this.tableBACnetWNDay = new System.Windows.Forms.TableLayoutPanel();
      this.lblWNDayWOM = new System.Windows.Forms.Label();
      this.tbWNDayWOM = new System.Windows.Forms.TextBox();
      this.lblWNDayDOW = new System.Windows.Forms.Label();
      this.lblWNDayMOY = new System.Windows.Forms.Label();
      this.tbWNDayMOY = new System.Windows.Forms.TextBox();
      this.tbWNDayDOW = new System.Windows.Forms.TextBox();
      this.tbBnDateFmt = new System.Windows.Forms.TextBox();
      this.gbValue = new System.Windows.Forms.GroupBox();
      this.tableValue = new System.Windows.Forms.TableLayoutPanel();
      this.lblValLen = new System.Windows.Forms.Label();
      this.tbValLen = new System.Windows.Forms.TextBox();
      this.cbValUseEngUnit = new System.Windows.Forms.CheckBox();
      this.lblValSpaces = new System.Windows.Forms.Label();
      this.tbValSpaces = new System.Windows.Forms.TextBox();
      this.cbValUnitLen = new System.Windows.Forms.CheckBox();
      this.tbValUnitLen = new System.Windows.Forms.TextBox();
      this.gbCommon = new System.Windows.Forms.GroupBox();
      this.tableCommon = new System.Windows.Forms.TableLayoutPanel();
      this.lblTextInput = new System.Windows.Forms.Label();
      this.tbTextInput = new System.Windows.Forms.TextBox();
      this.lblMaxPage = new System.Windows.Forms.Label();
      this.tbMaxPage = new System.Windows.Forms.TextBox();
      this.gbText = new System.Windows.Forms.GroupBox();
      this.tableText = new System.Windows.Forms.TableLayoutPanel();
      this.lblText = new System.Windows.Forms.Label();
      this.tbText = new System.Windows.Forms.TextBox();
      this.lblTextSpaces = new System.Windows.Forms.Label();
      this.tbTextSpaces = new System.Windows.Forms.TextBox();
      this.gbEnableObject = new System.Windows.Forms.GroupBox();
      this.tableEnableObject = new System.Windows.Forms.TableLayoutPanel();
      this.lblEnableEnum = new System.Windows.Forms.Label();
      this.tbEnableEnum = new System.Windows.Forms.TextBox();
      this.dcFile = new TD.SandDock.DockContainer();
      this.dwFile = new TD.SandDock.DockableWindow();
      this.lvFile = new ListViewEx.ListViewEx();
      this.colName = new System.Windows.Forms.ColumnHeader();
      this.colTime = new System.Windows.Forms.ColumnHeader();
      this.ctxFile = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.btnOpen = new System.Windows.Forms.ToolStripMenuItem();
      this.btnCreate = new System.Windows.Forms.ToolStripMenuItem();
      this.btnExport = new System.Windows.Forms.ToolStripMenuItem();
      this.mnuSep1 = new System.Windows.Forms.ToolStripSeparator();
      this.btnGenerate = new System.Windows.Forms.ToolStripMenuItem();
      this.btnCompress = new System.Windows.Forms.ToolStripMenuItem();
      this.btnDelete = new System.Windows.Forms.ToolStripMenuItem();
      this.mnuSep2 = new System.Windows.Forms.ToolStripSeparator();
      this.btnRefresh = new System.Windows.Forms.ToolStripMenuItem();
      this.mnuSep3 = new System.Windows.Forms.ToolStripSeparator();
      this.btnImportSnippet = new System.Windows.Forms.ToolStripMenuItem();
      this.btnImportWatchPage = new System.Windows.Forms.ToolStripMenuItem();
      this.ctxWindow = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.btnFloat = new System.Windows.Forms.ToolStripMenuItem();
      this.btnDock = new System.Windows.Forms.ToolStripMenuItem();
      this.btnAutoHide = new System.Windows.Forms.ToolStripMenuItem();
      this.colDlgWeb = new System.Windows.Forms.ColorDialog();
      this.helpProvider = new RainbowComponents.HelpProviderEx();
      this.ctxDocMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.btnSaveTab = new System.Windows.Forms.ToolStripMenuItem();
      this.btnCloseTab = new System.Windows.Forms.ToolStripMenuItem();
      this.btnCloseOtherTabs = new System.Windows.Forms.ToolStripMenuItem();
      this.btnCloseAllTabs = new System.Windows.Forms.ToolStripMenuItem();
      this.sep3 = new System.Windows.Forms.ToolStripSeparator();
      this.btnFloatTab = new System.Windows.Forms.ToolStripMenuItem();
      this.btnDockTab = new System.Windows.Forms.ToolStripMenuItem();
      this.ctxIcon = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.mnuEditIcon = new System.Windows.Forms.ToolStripMenuItem();
      this.mnuIconSep1 = new System.Windows.Forms.ToolStripSeparator();
      this.mnuClearIcon = new System.Windows.Forms.ToolStripMenuItem();
      this.workCreate = new System.ComponentModel.BackgroundWorker();
      this.dlgSaveSnippet = new System.Windows.Forms.SaveFileDialog();
      this.dlgImportSnippets = new System.Windows.Forms.OpenFileDialog();
      this.dlgOpenXSLT = new System.Windows.Forms.OpenFileDialog();
      this.dlgSaveDoc = new System.Windows.Forms.SaveFileDialog();
      gbLatin = new System.Windows.Forms.GroupBox();
      grbUnicode = new System.Windows.Forms.GroupBox();
      lblLatin = new System.Windows.Forms.Label();
      lblUnicode = new System.Windows.Forms.Label();
      gbLatin.SuspendLayout();
      this.tableLatinHMI.SuspendLayout();
      grbUnicode.SuspendLayout();
      this.tableUnicodeHMI.SuspendLayout();
      this.grbHMI.SuspendLayout();
      this.dcConfig.SuspendLayout();
      this.dwConfig.SuspendLayout();
      this.tableHMI.SuspendLayout();
      this.gbVersion.SuspendLayout();
      this.tableVersionHMI.SuspendLayout();
      this.gbFontHMI.SuspendLayout();
      this.tableFontHMI.SuspendLayout();
      this.dwWeb.SuspendLayout();
      this.tableWeb.SuspendLayout();
      this.gbLegal.SuspendLayout();
      this.tableLegal.SuspendLayout();
      this.dwDocu.SuspendLayout();
      this.tlpDocu.SuspendLayout();
      this.gbXSLT.SuspendLayout();
      this.gbOutput.SuspendLayout();
      this.dwImport.SuspendLayout();
      this.tableImport.SuspendLayout();
      this.gbBACnet.SuspendLayout();
      this.tableBACnet.SuspendLayout();
      this.gbBACnetWNDay.SuspendLayout();
      this.tableBACnetWNDay.SuspendLayout();
      this.gbValue.SuspendLayout();
      this.tableValue.SuspendLayout();
      this.gbCommon.SuspendLayout();
      this.tableCommon.SuspendLayout();
      this.gbText.SuspendLayout();
      this.tableText.SuspendLayout();
      this.gbEnableObject.SuspendLayout();
      this.tableEnableObject.SuspendLayout();
      this.dcFile.SuspendLayout();
      this.dwFile.SuspendLayout();
      this.ctxFile.SuspendLayout();
      this.ctxWindow.SuspendLayout();
      this.ctxDocMenu.SuspendLayout();
      this.ctxIcon.SuspendLayout();
      this.SuspendLayout();
      //
      // gbLatin
      //
      this.tableHMI.SetColumnSpan(gbLatin, 2);
      gbLatin.Controls.Add(this.tableLatinHMI);
      gbLatin.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(gbLatin, "");
      this.helpProvider.SetHelpString(gbLatin, "");
      gbLatin.Location = new System.Drawing.Point(5, 55);
      gbLatin.Margin = new System.Windows.Forms.Padding(5);
      gbLatin.Name = "gbLatin";
      gbLatin.Padding = new System.Windows.Forms.Padding(5);
      gbLatin.Size = new System.Drawing.Size(308, 80);
      gbLatin.TabIndex = 2;
      gbLatin.TabStop = false;
      gbLatin.Text = "Latin Settings";
      //
      // tableLatinHMI
      //
      this.tableLatinHMI.ColumnCount = 3;
      this.tableLatinHMI.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tableLatinHMI.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tableLatinHMI.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableLatinHMI.Controls.Add(this.cbLatinFont, 1, 1);
      this.tableLatinHMI.Controls.Add(this.lblLatinCharSet, 0, 0);
      this.tableLatinHMI.Controls.Add(this.cbLatinCharSet, 1, 0);
      this.tableLatinHMI.Controls.Add(this.lblLatinFont, 0, 1);
      this.tableLatinHMI.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(this.tableLatinHMI, "");
      this.helpProvider.SetHelpString(this.tableLatinHMI, "");
      this.tableLatinHMI.Location = new System.Drawing.Point(5, 18);
      this.tableLatinHMI.Name = "tableLatinHMI";
      this.tableLatinHMI.RowCount = 3;
      this.tableLatinHMI.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableLatinHMI.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableLatinHMI.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableLatinHMI.Size = new System.Drawing.Size(298, 57);
      this.tableLatinHMI.TabIndex = 7;
      //
      // cbLatinFont
      //
      this.tableLatinHMI.SetColumnSpan(this.cbLatinFont, 2);
      this.cbLatinFont.Dock = System.Windows.Forms.DockStyle.Fill;
      this.cbLatinFont.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cbLatinFont.FormattingEnabled = true;
      this.helpProvider.SetHelpKeyword(this.cbLatinFont, "");
      this.helpProvider.SetHelpString(this.cbLatinFont, "");
      this.cbLatinFont.Location = new System.Drawing.Point(63, LineLength);
      this.cbLatinFont.Name = "cbLatinFont";
      this.cbLatinFont.Size = new System.Drawing.Size(232, 21);
      this.cbLatinFont.TabIndex = 3;
      this.cbLatinFont.SelectedIndexChanged += new System.EventHandler(this.cbLatinFont_SelectedIndexChanged);
      //
      // lblLatinCharSet
      //
      this.lblLatinCharSet.AutoSize = true;
      this.lblLatinCharSet.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(this.lblLatinCharSet, "");
      this.helpProvider.SetHelpString(this.lblLatinCharSet, "");
      this.lblLatinCharSet.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.lblLatinCharSet.Location = new System.Drawing.Point(3, 0);
      this.lblLatinCharSet.Name = "lblLatinCharSet";
      this.lblLatinCharSet.Size = new System.Drawing.Size(54, 27);
      this.lblLatinCharSet.TabIndex = 0;
      this.lblLatinCharSet.Text = "Char. Set:";
      this.lblLatinCharSet.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      //
      // cbLatinCharSet
      //
      this.tableLatinHMI.SetColumnSpan(this.cbLatinCharSet, 2);
      this.cbLatinCharSet.Dock = System.Windows.Forms.DockStyle.Fill;
      this.cbLatinCharSet.DropDownHeight = 300;
      this.cbLatinCharSet.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cbLatinCharSet.FormattingEnabled = true;
      this.helpProvider.SetHelpKeyword(this.cbLatinCharSet, "");
      this.helpProvider.SetHelpString(this.cbLatinCharSet, "");
      this.cbLatinCharSet.IntegralHeight = false;
      this.cbLatinCharSet.Location = new System.Drawing.Point(63, 3);
      this.cbLatinCharSet.Name = "cbLatinCharSet";
      this.cbLatinCharSet.Size = new System.Drawing.Size(232, 21);
      this.cbLatinCharSet.TabIndex = 1;
      this.cbLatinCharSet.SelectedIndexChanged += new System.EventHandler(this.cbLatinCharSet_SelectedIndexChanged);
      //
      // lblLatinFont
      //
      this.lblLatinFont.AutoSize = true;
      this.lblLatinFont.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(this.lblLatinFont, "");
      this.helpProvider.SetHelpString(this.lblLatinFont, "");
      this.lblLatinFont.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.lblLatinFont.Location = new System.Drawing.Point(3, 27);
      this.lblLatinFont.Name = "lblLatinFont";
      this.lblLatinFont.Size = new System.Drawing.Size(54, 27);
      this.lblLatinFont.TabIndex = 2;
      this.lblLatinFont.Text = "Font:";
      this.lblLatinFont.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      //
      // grbUnicode
      //
      this.tableHMI.SetColumnSpan(grbUnicode, 2);
      grbUnicode.Controls.Add(this.tableUnicodeHMI);
      grbUnicode.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(grbUnicode, "");
      this.helpProvider.SetHelpString(grbUnicode, "");
      grbUnicode.Location = new System.Drawing.Point(5, 145);
      grbUnicode.Margin = new System.Windows.Forms.Padding(5);
      grbUnicode.Name = "gbUnicode";
      grbUnicode.Padding = new System.Windows.Forms.Padding(5);
      grbUnicode.Size = new System.Drawing.Size(308, 80);
      grbUnicode.TabIndex = 3;
      grbUnicode.TabStop = false;
      grbUnicode.Text = "Unicode Settings";
      //
      // tableUnicodeHMI
      //
      this.tableUnicodeHMI.ColumnCount = 3;
      this.tableUnicodeHMI.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tableUnicodeHMI.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tableUnicodeHMI.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableUnicodeHMI.Controls.Add(this.cbUnicodeFont, 1, 1);
      this.tableUnicodeHMI.Controls.Add(this.lblUnicodeCharSet, 0, 0);
      this.tableUnicodeHMI.Controls.Add(this.cbUnicodeCharSet, 1, 0);
      this.tableUnicodeHMI.Controls.Add(this.lblUnicodeFont, 0, 1);
      this.tableUnicodeHMI.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(this.tableUnicodeHMI, "");
      this.helpProvider.SetHelpString(this.tableUnicodeHMI, "");
      this.tableUnicodeHMI.Location = new System.Drawing.Point(5, 18);
      this.tableUnicodeHMI.Name = "tableUnicodeHMI";
      this.tableUnicodeHMI.RowCount = 3;
      this.tableUnicodeHMI.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableUnicodeHMI.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableUnicodeHMI.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableUnicodeHMI.Size = new System.Drawing.Size(298, 57);
      this.tableUnicodeHMI.TabIndex = 7;
      //
      // cbUnicodeFont
      //
      this.tableUnicodeHMI.SetColumnSpan(this.cbUnicodeFont, 2);
      this.cbUnicodeFont.Dock = System.Windows.Forms.DockStyle.Fill;
      this.cbUnicodeFont.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cbUnicodeFont.FormattingEnabled = true;
      this.helpProvider.SetHelpKeyword(this.cbUnicodeFont, "");
      this.helpProvider.SetHelpString(this.cbUnicodeFont, "");
      this.cbUnicodeFont.Location = new System.Drawing.Point(63, LineLength);
      this.cbUnicodeFont.Name = "cbUnicodeFont";
      this.cbUnicodeFont.Size = new System.Drawing.Size(232, 21);
      this.cbUnicodeFont.TabIndex = 3;
      this.cbUnicodeFont.SelectedIndexChanged += new System.EventHandler(this.cbUnicodeFont_SelectedIndexChanged);
      //
      // lblUnicodeCharSet
      //
      this.lblUnicodeCharSet.AutoSize = true;
      this.lblUnicodeCharSet.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(this.lblUnicodeCharSet, "");
      this.helpProvider.SetHelpString(this.lblUnicodeCharSet, "");
      this.lblUnicodeCharSet.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.lblUnicodeCharSet.Location = new System.Drawing.Point(3, 0);
      this.lblUnicodeCharSet.Name = "lblUnicodeCharSet";
      this.lblUnicodeCharSet.Size = new System.Drawing.Size(54, 27);
      this.lblUnicodeCharSet.TabIndex = 0;
      this.lblUnicodeCharSet.Text = "Char. Set:";
      this.lblUnicodeCharSet.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      //
      // cbUnicodeCharSet
      //
      this.tableUnicodeHMI.SetColumnSpan(this.cbUnicodeCharSet, 2);
      this.cbUnicodeCharSet.Dock = System.Windows.Forms.DockStyle.Fill;
      this.cbUnicodeCharSet.DropDownHeight = 300;
      this.cbUnicodeCharSet.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cbUnicodeCharSet.FormattingEnabled = true;
      this.helpProvider.SetHelpKeyword(this.cbUnicodeCharSet, "");
      this.helpProvider.SetHelpString(this.cbUnicodeCharSet, "");
      this.cbUnicodeCharSet.IntegralHeight = false;
      this.cbUnicodeCharSet.Location = new System.Drawing.Point(63, 3);
      this.cbUnicodeCharSet.Name = "cbUnicodeCharSet";
      this.cbUnicodeCharSet.Size = new System.Drawing.Size(232, 21);
      this.cbUnicodeCharSet.TabIndex = 1;
      this.cbUnicodeCharSet.SelectedIndexChanged += new System.EventHandler(this.cbUnicodeCharSet_SelectedIndexChanged);
      //
      // lblUnicodeFont
      //
      this.lblUnicodeFont.AutoSize = true;
      this.lblUnicodeFont.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(this.lblUnicodeFont, "");
      this.helpProvider.SetHelpString(this.lblUnicodeFont, "");
      this.lblUnicodeFont.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.lblUnicodeFont.Location = new System.Drawing.Point(3, 27);
      this.lblUnicodeFont.Name = "lblUnicodeFont";
      this.lblUnicodeFont.Size = new System.Drawing.Size(54, 27);
      this.lblUnicodeFont.TabIndex = 2;
      this.lblUnicodeFont.Text = "Font:";
      this.lblUnicodeFont.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      //
      // lblLatin
      //
      lblLatin.AutoSize = true;
      lblLatin.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(lblLatin, "");
      this.helpProvider.SetHelpString(lblLatin, "");
      lblLatin.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      lblLatin.Location = new System.Drawing.Point(5, 0);
      lblLatin.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
      lblLatin.Name = "lblVersion";
      lblLatin.Size = new System.Drawing.Size(45, 27);
      lblLatin.TabIndex = 0;
      lblLatin.Text = "Version:";
      lblLatin.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      //
      // lblUnicode
      //
      lblUnicode.AutoSize = true;
      lblUnicode.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(lblUnicode, "");
      this.helpProvider.SetHelpString(lblUnicode, "");
      lblUnicode.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      lblUnicode.Location = new System.Drawing.Point(3, 3);
      lblUnicode.Margin = new System.Windows.Forms.Padding(0);
      lblUnicode.Name = "lblVersionWeb";
      lblUnicode.Padding = new System.Windows.Forms.Padding(3);
      lblUnicode.Size = new System.Drawing.Size(64, 27);
      lblUnicode.TabIndex = 0;
      lblUnicode.Text = "Version:";
      lblUnicode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      //
      // grbHMI
      //
      this.grbHMI.Controls.Add(this.dcHMI);
      this.grbHMI.Controls.Add(this.dcConfig);
      this.grbHMI.Controls.Add(this.dcFile);
      this.grbHMI.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(this.grbHMI, "");
      this.helpProvider.SetHelpString(this.grbHMI, "");
      this.grbHMI.Location = new System.Drawing.Point(0, 0);
      this.grbHMI.Name = "grbHMI";
      this.grbHMI.Padding = new System.Windows.Forms.Padding(6, 6, 6, 6);
      this.grbHMI.Size = new System.Drawing.Size(814, 726);
      this.grbHMI.TabIndex = 0;
      this.grbHMI.TabStop = false;
      this.grbHMI.Text = "HMI";
      //
      // dcHMI
      //
      this.dcHMI.ContentSize = 200;
      this.helpProvider.SetHelpKeyword(this.dcHMI, "");
      this.helpProvider.SetHelpString(this.dcHMI, "");
      this.dcHMI.LayoutSystem = new TD.SandDock.SplitLayoutSystem(new System.Drawing.SizeF(250F, 400F), System.Windows.Forms.Orientation.Horizontal, new TD.SandDock.LayoutSystemBase[0]);
      this.dcHMI.Location = new System.Drawing.Point(330, 19);
      this.dcHMI.Manager = this.sandDockManager;
      this.dcHMI.Name = "dcHMI";
      this.dcHMI.Size = new System.Drawing.Size(478, 588);
      this.dcHMI.TabIndex = 2;
      //
      // sandDockManager
      //
      this.sandDockManager.DockSystemContainer = this.grbHMI;
      this.sandDockManager.OwnerForm = null;
      this.sandDockManager.ShowControlContextMenu += new TD.SandDock.ShowControlContextMenuEventHandler(this.sandDockManager_ShowControlContextMenu);
      this.sandDockManager.DockControlActivated += new TD.SandDock.DockControlEventHandler(this.sandDockManager_DockControlActivated);
      this.sandDockManager.DockControlClosing += new TD.SandDock.DockControlClosingEventHandler(this.sandDockManager_DockControlClosing);
      this.sandDockManager.ShowActiveFilesList += new TD.SandDock.ActiveFilesListEventHandler(this.sandDockManager_ShowActiveFilesList);
      //
      // dcConfig
      //
      this.dcConfig.ContentSize = 320;
      this.dcConfig.Controls.Add(this.dwConfig);
      this.dcConfig.Controls.Add(this.dwWeb);
      this.dcConfig.Controls.Add(this.dwDocu);
      this.dcConfig.Controls.Add(this.dwImport);
      this.dcConfig.Dock = System.Windows.Forms.DockStyle.Left;
      this.helpProvider.SetHelpKeyword(this.dcConfig, "");
      this.helpProvider.SetHelpString(this.dcConfig, "");
      this.dcConfig.LayoutSystem = new TD.SandDock.SplitLayoutSystem(new System.Drawing.SizeF(250F, 400F), System.Windows.Forms.Orientation.Horizontal, new TD.SandDock.LayoutSystemBase[] {
            new TD.SandDock.ControlLayoutSystem(new System.Drawing.SizeF(250F, 400F), new TD.SandDock.DockControl[] {
                        this.dwConfig,
                        this.dwWeb,
                        this.dwDocu,
                        this.dwImport}, this.dwImport)});
      this.dcConfig.Location = new System.Drawing.Point(6, 19);
      this.dcConfig.Manager = this.sandDockManager;
      this.dcConfig.Name = "dcConfig";
      this.dcConfig.Size = new System.Drawing.Size(324, 588);
      this.dcConfig.TabIndex = 0;
      //
      // dwConfig
      //
      this.dwConfig.AllowClose = false;
      this.dwConfig.BorderStyle = TD.SandDock.Rendering.BorderStyle.Flat;
      this.dwConfig.Controls.Add(this.tableHMI);
      expConfigRule.AllowDockBottom = false;
      expConfigRule.AllowDockLeft = true;
      expConfigRule.AllowDockRight = true;
      expConfigRule.AllowDockTop = false;
      expConfigRule.AllowFloat = true;
      expConfigRule.AllowTab = false;
      this.dwConfig.DockingRules = expConfigRule;
      this.dwConfig.FloatingSize = new System.Drawing.Size(285, 300);
      this.dwConfig.Guid = new System.Guid("47910af2-ad2a-4fef-b183-06809c431d33");
      this.helpProvider.SetHelpKeyword(this.dwConfig, "");
      this.helpProvider.SetHelpString(this.dwConfig, "");
      this.dwConfig.Location = new System.Drawing.Point(0, 0);
      this.dwConfig.Name = "dwConfig";
      this.dwConfig.Size = new System.Drawing.Size(320, 386);
      this.dwConfig.TabImage = global::QuanoZa.Properties.Resources.HMIConfiguration16x16;
      this.dwConfig.TabIndex = 0;
      this.dwConfig.TabText = "Configuration";
      this.dwConfig.Text = "Configuration for HMI";
      this.dwConfig.ToolTipText = "Configuration for HMI";
      //
      // tableHMI
      //
      this.tableHMI.ColumnCount = 2;
      this.tableHMI.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tableHMI.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableHMI.Controls.Add(this.btnFont, 0, 5);
      this.tableHMI.Controls.Add(gbLatin, 0, 1);
      this.tableHMI.Controls.Add(grbUnicode, 0, 2);
      this.tableHMI.Controls.Add(this.gbVersion, 0, 0);
      this.tableHMI.Controls.Add(this.gbFontHMI, 0, 4);
      this.tableHMI.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(this.tableHMI, "");
      this.helpProvider.SetHelpString(this.tableHMI, "");
      this.tableHMI.Location = new System.Drawing.Point(1, 1);
      this.tableHMI.Name = "tableHMI";
      this.tableHMI.RowCount = 7;
      this.tableHMI.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableHMI.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableHMI.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableHMI.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableHMI.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableHMI.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableHMI.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableHMI.Size = new System.Drawing.Size(318, 384);
      this.tableHMI.TabIndex = 23;
      //
      // btnFont
      //
      this.helpProvider.SetHelpKeyword(this.btnFont, "");
      this.helpProvider.SetHelpString(this.btnFont, "");
      this.btnFont.Location = new System.Drawing.Point(3, 283);
      this.btnFont.Name = "btnFont";
      this.btnFont.Size = new System.Drawing.Size(120, 23);
      this.btnFont.TabIndex = 11;
      this.btnFont.Text = "Icon Font Settings";
      this.btnFont.UseVisualStyleBackColor = true;
      this.btnFont.Click += new System.EventHandler(this.btnFont_Click);
      //
      // gbVersion
      //
      this.tableHMI.SetColumnSpan(this.gbVersion, 2);
      this.gbVersion.Controls.Add(this.tableVersionHMI);
      this.gbVersion.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(this.gbVersion, "");
      this.helpProvider.SetHelpString(this.gbVersion, "");
      this.gbVersion.Location = new System.Drawing.Point(5, 0);
      this.gbVersion.Margin = new System.Windows.Forms.Padding(5, 0, 5, 5);
      this.gbVersion.Name = "gbVersion";
      this.gbVersion.Padding = new System.Windows.Forms.Padding(3, 0, 3, 3);
      this.gbVersion.Size = new System.Drawing.Size(308, 45);
      this.gbVersion.TabIndex = 8;
      this.gbVersion.TabStop = false;
      //
      // tableVersionHMI
      //
      this.tableVersionHMI.ColumnCount = 2;
      this.tableVersionHMI.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tableVersionHMI.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableVersionHMI.Controls.Add(lblLatin, 0, 0);
      this.tableVersionHMI.Controls.Add(this.cbVersion, 1, 0);
      this.tableVersionHMI.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(this.tableVersionHMI, "");
      this.helpProvider.SetHelpString(this.tableVersionHMI, "");
      this.tableVersionHMI.Location = new System.Drawing.Point(3, 13);
      this.tableVersionHMI.Name = "tableVersionHMI";
      this.tableVersionHMI.RowCount = 3;
      this.tableVersionHMI.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableVersionHMI.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableVersionHMI.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableVersionHMI.Size = new System.Drawing.Size(302, 29);
      this.tableVersionHMI.TabIndex = 7;
      //
      // cbVersion
      //
      this.cbVersion.Dock = System.Windows.Forms.DockStyle.Fill;
      this.cbVersion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cbVersion.FormattingEnabled = true;
      this.helpProvider.SetHelpKeyword(this.cbVersion, "");
      this.helpProvider.SetHelpString(this.cbVersion, "");
      this.cbVersion.Location = new System.Drawing.Point(58, 3);
      this.cbVersion.Name = "cbVersion";
      this.cbVersion.Size = new System.Drawing.Size(241, 21);
      this.cbVersion.TabIndex = 1;
      this.cbVersion.SelectedIndexChanged += new System.EventHandler(this.cbVersion_SelectedIndexChanged);
      //
      // gbFontHMI
      //
      this.tableHMI.SetColumnSpan(this.gbFontHMI, 2);
      this.gbFontHMI.Controls.Add(this.tableFontHMI);
      this.gbFontHMI.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(this.gbFontHMI, "");
      this.helpProvider.SetHelpString(this.gbFontHMI, "");
      this.gbFontHMI.Location = new System.Drawing.Point(5, 230);
      this.gbFontHMI.Margin = new System.Windows.Forms.Padding(5, 0, 5, 5);
      this.gbFontHMI.Name = "gbFontHMI";
      this.gbFontHMI.Padding = new System.Windows.Forms.Padding(3, 0, 3, 3);
      this.gbFontHMI.Size = new System.Drawing.Size(308, 45);
      this.gbFontHMI.TabIndex = 10;
      this.gbFontHMI.TabStop = false;
      //
      // tableFontHMI
      //
      this.tableFontHMI.ColumnCount = 4;
      this.tableFontHMI.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tableFontHMI.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tableFontHMI.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tableFontHMI.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableFontHMI.Controls.Add(this.txtEndBF, 2, 0);
      this.tableFontHMI.Controls.Add(this.lblBigFont, 0, 0);
      this.tableFontHMI.Controls.Add(this.txtStartBF, 1, 0);
      this.tableFontHMI.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(this.tableFontHMI, "");
      this.helpProvider.SetHelpString(this.tableFontHMI, "");
      this.tableFontHMI.Location = new System.Drawing.Point(3, 13);
      this.tableFontHMI.Name = "tableFontHMI";
      this.tableFontHMI.RowCount = 2;
      this.tableFontHMI.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableFontHMI.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableFontHMI.Size = new System.Drawing.Size(302, 29);
      this.tableFontHMI.TabIndex = 9;
      //
      // txtEndBF
      //
      this.txtEndBF.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(this.txtEndBF, "");
      this.helpProvider.SetHelpString(this.txtEndBF, "");
      this.txtEndBF.Location = new System.Drawing.Point(168, 3);
      this.txtEndBF.Name = "txtEndBF";
      this.txtEndBF.Size = new System.Drawing.Size(65, 20);
      this.txtEndBF.TabIndex = 6;
      this.txtEndBF.Text = "0xFFF0";
      this.txtEndBF.TextChanged += new System.EventHandler(this.txtEndBF_TextChanged);
      //
      // lblBigFont
      //
      this.lblBigFont.AutoSize = true;
      this.lblBigFont.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(this.lblBigFont, "");
      this.helpProvider.SetHelpString(this.lblBigFont, "");
      this.lblBigFont.Location = new System.Drawing.Point(5, 0);
      this.lblBigFont.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
      this.lblBigFont.Name = "lblBigFont";
      this.lblBigFont.Size = new System.Drawing.Size(84, 26);
      this.lblBigFont.TabIndex = 4;
      this.lblBigFont.Text = "Big Font Range:";
      this.lblBigFont.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      //
      // txtStartBF
      //
      this.txtStartBF.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(this.txtStartBF, "");
      this.helpProvider.SetHelpString(this.txtStartBF, "");
      this.txtStartBF.Location = new System.Drawing.Point(97, 3);
      this.txtStartBF.Name = "txtStartBF";
      this.txtStartBF.Size = new System.Drawing.Size(65, 20);
      this.txtStartBF.TabIndex = 5;
      this.txtStartBF.Text = "0x200";
      this.txtStartBF.TextChanged += new System.EventHandler(this.txtStartBF_TextChanged);
      //
      // dwWeb
      //
      this.dwWeb.AllowClose = false;
      this.dwWeb.BorderStyle = TD.SandDock.Rendering.BorderStyle.Flat;
      this.dwWeb.Controls.Add(this.tableWeb);
      expWebRule.AllowDockBottom = false;
      expWebRule.AllowDockLeft = true;
      expWebRule.AllowDockRight = true;
      expWebRule.AllowDockTop = false;
      expWebRule.AllowFloat = true;
      expWebRule.AllowTab = false;
      this.dwWeb.DockingRules = expWebRule;
      this.dwWeb.Guid = new System.Guid("fae3ce1a-37c9-40cd-a58b-b29a03121ca8");
      this.helpProvider.SetHelpKeyword(this.dwWeb, "");
      this.helpProvider.SetHelpString(this.dwWeb, "");
      this.dwWeb.Location = new System.Drawing.Point(0, 0);
      this.dwWeb.Name = "dwWeb";
      this.dwWeb.Size = new System.Drawing.Size(320, 380);
      this.dwWeb.TabImage = global::QuanoZa.Properties.Resources.HMIWeb16x16;
      this.dwWeb.TabIndex = 0;
      this.dwWeb.TabText = "Web";
      this.dwWeb.Text = "Web Configuration for HMI";
      this.dwWeb.ToolTipText = "Web Configuration for HMI";
      //
      // tableWeb
      //
      this.tableWeb.ColumnCount = 3;
      this.tableWeb.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tableWeb.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableWeb.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tableWeb.Controls.Add(this.chkIcons, 0, 8);
      this.tableWeb.Controls.Add(this.cbVersionWeb, 1, 0);
      this.tableWeb.Controls.Add(lblUnicode, 0, 0);
      this.tableWeb.Controls.Add(this.cbxLang, 1, 5);
      this.tableWeb.Controls.Add(this.lblLang, 0, 5);
      this.tableWeb.Controls.Add(this.lblTitle, 0, 1);
      this.tableWeb.Controls.Add(this.btnBgColor, 2, 4);
      this.tableWeb.Controls.Add(this.tbTitle, 1, 1);
      this.tableWeb.Controls.Add(this.tbFontSize, 1, 3);
      this.tableWeb.Controls.Add(this.lblBgColor, 0, 4);
      this.tableWeb.Controls.Add(this.tbPicture, 1, 2);
      this.tableWeb.Controls.Add(this.lblFontSize, 0, 3);
      this.tableWeb.Controls.Add(this.lblPicture, 0, 2);
      this.tableWeb.Controls.Add(this.chkTrend, 0, 7);
      this.tableWeb.Controls.Add(this.gbLegal, 0, 9);
      this.tableWeb.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(this.tableWeb, "");
      this.helpProvider.SetHelpString(this.tableWeb, "");
      this.tableWeb.Location = new System.Drawing.Point(1, 1);
      this.tableWeb.Name = "tableWeb";
      this.tableWeb.Padding = new System.Windows.Forms.Padding(3);
      this.tableWeb.RowCount = 10;
      this.tableWeb.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableWeb.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableWeb.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableWeb.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableWeb.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableWeb.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableWeb.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
      this.tableWeb.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableWeb.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableWeb.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableWeb.Size = new System.Drawing.Size(318, 378);
      this.tableWeb.TabIndex = 0;
      //
      // chkIcons
      //
      this.chkIcons.AutoSize = true;
      this.chkIcons.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.tableWeb.SetColumnSpan(this.chkIcons, 2);
      this.chkIcons.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(this.chkIcons, "");
      this.helpProvider.SetHelpString(this.chkIcons, "");
      this.chkIcons.Location = new System.Drawing.Point(3, 197);
      this.chkIcons.Margin = new System.Windows.Forms.Padding(0);
      this.chkIcons.Name = "chkIcons";
      this.chkIcons.Padding = new System.Windows.Forms.Padding(3);
      this.chkIcons.Size = new System.Drawing.Size(116, 23);
      this.chkIcons.TabIndex = 15;
      this.chkIcons.Text = "Support Icons";
      this.chkIcons.UseVisualStyleBackColor = true;
      this.chkIcons.CheckedChanged += new System.EventHandler(this.chkIcons_CheckedChanged);
      //
      // cbVersionWeb
      //
      this.tableWeb.SetColumnSpan(this.cbVersionWeb, 2);
      this.cbVersionWeb.Dock = System.Windows.Forms.DockStyle.Fill;
      this.cbVersionWeb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cbVersionWeb.FormattingEnabled = true;
      this.helpProvider.SetHelpKeyword(this.cbVersionWeb, "");
      this.helpProvider.SetHelpString(this.cbVersionWeb, "");
      this.cbVersionWeb.Location = new System.Drawing.Point(70, 6);
      this.cbVersionWeb.Name = "cbVersionWeb";
      this.cbVersionWeb.Size = new System.Drawing.Size(242, 21);
      this.cbVersionWeb.TabIndex = 1;
      this.cbVersionWeb.SelectedIndexChanged += new System.EventHandler(this.cbVersionWeb_SelectedIndexChanged);
      //
      // cbxLang
      //
      this.tableWeb.SetColumnSpan(this.cbxLang, 2);
      this.cbxLang.Dock = System.Windows.Forms.DockStyle.Fill;
      this.cbxLang.FormattingEnabled = true;
      this.helpProvider.SetHelpKeyword(this.cbxLang, "");
      this.helpProvider.SetHelpString(this.cbxLang, "");
      this.cbxLang.Location = new System.Drawing.Point(70, 140);
      this.cbxLang.Name = "cbxLang";
      this.cbxLang.Size = new System.Drawing.Size(242, 21);
      this.cbxLang.TabIndex = 13;
      this.cbxLang.Text = "All";
      this.cbxLang.SelectedIndexChanged += new System.EventHandler(this.cbxLang_SelectedIndexChanged);
      //
      // lblLang
      //
      this.lblLang.AutoSize = true;
      this.lblLang.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(this.lblLang, "");
      this.helpProvider.SetHelpString(this.lblLang, "");
      this.lblLang.Location = new System.Drawing.Point(3, 137);
      this.lblLang.Margin = new System.Windows.Forms.Padding(0);
      this.lblLang.Name = "lblLang";
      this.lblLang.Padding = new System.Windows.Forms.Padding(3);
      this.lblLang.Size = new System.Drawing.Size(64, 27);
      this.lblLang.TabIndex = 12;
      this.lblLang.Text = "Language:";
      this.lblLang.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      //
      // lblTitle
      //
      this.lblTitle.AutoSize = true;
      this.lblTitle.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(this.lblTitle, "");
      this.helpProvider.SetHelpString(this.lblTitle, "");
      this.lblTitle.Location = new System.Drawing.Point(3, LineLength);
      this.lblTitle.Margin = new System.Windows.Forms.Padding(0);
      this.lblTitle.Name = "lblTitle";
      this.lblTitle.Padding = new System.Windows.Forms.Padding(3);
      this.lblTitle.Size = new System.Drawing.Size(64, 26);
      this.lblTitle.TabIndex = 2;
      this.lblTitle.Text = "Title:";
      this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      //
      // btnBgColor
      //
      this.btnBgColor.AutoSize = true;
      this.btnBgColor.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(this.btnBgColor, "");
      this.helpProvider.SetHelpString(this.btnBgColor, "");
      this.btnBgColor.Location = new System.Drawing.Point(122, 111);
      this.btnBgColor.Name = "btnBgColor";
      this.btnBgColor.Size = new System.Drawing.Size(190, 23);
      this.btnBgColor.TabIndex = 11;
      this.btnBgColor.Text = "...";
      this.btnBgColor.UseVisualStyleBackColor = true;
      this.btnBgColor.Click += new System.EventHandler(this.btnBgColor_Click);
      //
      // tbTitle
      //
      this.tableWeb.SetColumnSpan(this.tbTitle, 2);
      this.tbTitle.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(this.tbTitle, "");
      this.helpProvider.SetHelpString(this.tbTitle, "");
      this.tbTitle.Location = new System.Drawing.Point(70, 33);
      this.tbTitle.Name = "tbTitle";
      this.tbTitle.Size = new System.Drawing.Size(242, 20);
      this.tbTitle.TabIndex = 3;
      this.tbTitle.Text = "Siemens AG";
      this.tbTitle.TextChanged += new System.EventHandler(this.tb_TextChanged);
      //
      // tbFontSize
      //
      this.tableWeb.SetColumnSpan(this.tbFontSize, 2);
      this.tbFontSize.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(this.tbFontSize, "");
      this.helpProvider.SetHelpString(this.tbFontSize, "");
      this.tbFontSize.Location = new System.Drawing.Point(70, 85);
      this.tbFontSize.Name = "tbFontSize";
      this.tbFontSize.Size = new System.Drawing.Size(242, 20);
      this.tbFontSize.TabIndex = 9;
      this.tbFontSize.Text = "18";
      this.tbFontSize.TextChanged += new System.EventHandler(this.tb_TextChanged);
      //
      // lblBgColor
      //
      this.lblBgColor.AutoSize = true;
      this.tableWeb.SetColumnSpan(this.lblBgColor, 2);
      this.lblBgColor.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(this.lblBgColor, "");
      this.helpProvider.SetHelpString(this.lblBgColor, "");
      this.lblBgColor.Location = new System.Drawing.Point(3, 108);
      this.lblBgColor.Margin = new System.Windows.Forms.Padding(0);
      this.lblBgColor.Name = "lblBgColor";
      this.lblBgColor.Padding = new System.Windows.Forms.Padding(3);
      this.lblBgColor.Size = new System.Drawing.Size(116, 29);
      this.lblBgColor.TabIndex = 10;
      this.lblBgColor.Text = "Background Color:";
      this.lblBgColor.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      //
      // tbPicture
      //
      this.tableWeb.SetColumnSpan(this.tbPicture, 2);
      this.tbPicture.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(this.tbPicture, "");
      this.helpProvider.SetHelpString(this.tbPicture, "");
      this.tbPicture.Location = new System.Drawing.Point(70, 59);
      this.tbPicture.Name = "tbPicture";
      this.tbPicture.Size = new System.Drawing.Size(242, 20);
      this.tbPicture.TabIndex = 7;
      this.tbPicture.Text = "Siemens.png";
      this.tbPicture.TextChanged += new System.EventHandler(this.tb_TextChanged);
      //
      // lblFontSize
      //
      this.lblFontSize.AutoSize = true;
      this.lblFontSize.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(this.lblFontSize, "");
      this.helpProvider.SetHelpString(this.lblFontSize, "");
      this.lblFontSize.Location = new System.Drawing.Point(3, 82);
      this.lblFontSize.Margin = new System.Windows.Forms.Padding(0);
      this.lblFontSize.Name = "lblFontSize";
      this.lblFontSize.Padding = new System.Windows.Forms.Padding(3);
      this.lblFontSize.Size = new System.Drawing.Size(64, 26);
      this.lblFontSize.TabIndex = 8;
      this.lblFontSize.Text = "Font Size:";
      this.lblFontSize.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      //
      // lblPicture
      //
      this.lblPicture.AutoSize = true;
      this.lblPicture.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(this.lblPicture, "");
      this.helpProvider.SetHelpString(this.lblPicture, "");
      this.lblPicture.Location = new System.Drawing.Point(3, 56);
      this.lblPicture.Margin = new System.Windows.Forms.Padding(0);
      this.lblPicture.Name = "lblPicture";
      this.lblPicture.Padding = new System.Windows.Forms.Padding(3);
      this.lblPicture.Size = new System.Drawing.Size(64, 26);
      this.lblPicture.TabIndex = 6;
      this.lblPicture.Text = "Picture:";
      this.lblPicture.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      //
      // chkTrend
      //
      this.chkTrend.AutoSize = true;
      this.chkTrend.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.tableWeb.SetColumnSpan(this.chkTrend, 2);
      this.chkTrend.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(this.chkTrend, "");
      this.helpProvider.SetHelpString(this.chkTrend, "");
      this.chkTrend.Location = new System.Drawing.Point(3, 174);
      this.chkTrend.Margin = new System.Windows.Forms.Padding(0);
      this.chkTrend.Name = "chkTrend";
      this.chkTrend.Padding = new System.Windows.Forms.Padding(3);
      this.chkTrend.Size = new System.Drawing.Size(116, 23);
      this.chkTrend.TabIndex = 14;
      this.chkTrend.Text = "Support Trend";
      this.chkTrend.UseVisualStyleBackColor = true;
      this.chkTrend.CheckedChanged += new System.EventHandler(this.chkTrend_CheckedChanged);
      //
      // gbLegal
      //
      this.tableWeb.SetColumnSpan(this.gbLegal, 3);
      this.gbLegal.Controls.Add(this.tableLegal);
      this.gbLegal.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(this.gbLegal, "");
      this.helpProvider.SetHelpString(this.gbLegal, "");
      this.gbLegal.Location = new System.Drawing.Point(6, 230);
      this.gbLegal.Margin = new System.Windows.Forms.Padding(3, 10, 3, 3);
      this.gbLegal.Name = "gbLegal";
      this.gbLegal.Size = new System.Drawing.Size(306, 142);
      this.gbLegal.TabIndex = 16;
      this.gbLegal.TabStop = false;
      this.gbLegal.Text = "Legal";
      //
      // tableLegal
      //
      this.tableLegal.ColumnCount = 3;
      this.tableLegal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tableLegal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
      this.tableLegal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
      this.tableLegal.Controls.Add(this.tbLegalUrl2, 2, 2);
      this.tableLegal.Controls.Add(this.lblCompany, 0, 0);
      this.tableLegal.Controls.Add(this.lblLegal1, 0, 1);
      this.tableLegal.Controls.Add(this.lblLegal2, 0, 2);
      this.tableLegal.Controls.Add(this.lblLegal3, 0, 3);
      this.tableLegal.Controls.Add(this.lblLegal4, 0, 4);
      this.tableLegal.Controls.Add(this.tbCompanyName, 1, 0);
      this.tableLegal.Controls.Add(this.tbCompanyUrl, 2, 0);
      this.tableLegal.Controls.Add(this.tbLegalText1, 1, 1);
      this.tableLegal.Controls.Add(this.tbLegalUrl1, 2, 1);
      this.tableLegal.Controls.Add(this.tbLegalText2, 1, 2);
      this.tableLegal.Controls.Add(this.tbLegalText3, 1, 3);
      this.tableLegal.Controls.Add(this.tbLegalUrl3, 2, 3);
      this.tableLegal.Controls.Add(this.tbLegalText4, 1, 4);
      this.tableLegal.Controls.Add(this.tbLegalUrl4, 2, 4);
      this.tableLegal.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(this.tableLegal, "");
      this.helpProvider.SetHelpString(this.tableLegal, "");
      this.tableLegal.Location = new System.Drawing.Point(3, 16);
      this.tableLegal.Name = "tableLegal";
      this.tableLegal.RowCount = 6;
      this.tableLegal.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableLegal.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableLegal.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableLegal.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableLegal.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableLegal.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableLegal.Size = new System.Drawing.Size(300, 123);
      this.tableLegal.TabIndex = 0;
      //
      // tbLegalUrl2
      //
      this.tbLegalUrl2.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(this.tbLegalUrl2, "");
      this.helpProvider.SetHelpString(this.tbLegalUrl2, "");
      this.tbLegalUrl2.Location = new System.Drawing.Point(183, 55);
      this.tbLegalUrl2.Name = "tbLegalUrl2";
      this.tbLegalUrl2.Size = new System.Drawing.Size(114, 20);
      this.tbLegalUrl2.TabIndex = 10;
      this.tbLegalUrl2.Text = "http://www.siemens.example/privacy";
      this.tbLegalUrl2.TextChanged += new System.EventHandler(this.tb_TextChanged);
      //
      // lblCompany
      //
      this.lblCompany.AutoSize = true;
      this.lblCompany.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(this.lblCompany, "");
      this.helpProvider.SetHelpString(this.lblCompany, "");
      this.lblCompany.Location = new System.Drawing.Point(3, 0);
      this.lblCompany.Name = "lblCompany";
      this.lblCompany.Size = new System.Drawing.Size(54, 26);
      this.lblCompany.TabIndex = 0;
      this.lblCompany.Text = "Company:";
      this.lblCompany.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      //
      // lblLegal1
      //
      this.lblLegal1.AutoSize = true;
      this.lblLegal1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(this.lblLegal1, "");
      this.helpProvider.SetHelpString(this.lblLegal1, "");
      this.lblLegal1.Location = new System.Drawing.Point(3, 26);
      this.lblLegal1.Name = "lblLegal1";
      this.lblLegal1.Size = new System.Drawing.Size(54, 26);
      this.lblLegal1.TabIndex = 1;
      this.lblLegal1.Text = "Legal 1:";
      this.lblLegal1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      //
      // lblLegal2
      //
      this.lblLegal2.AutoSize = true;
      this.lblLegal2.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(this.lblLegal2, "");
      this.helpProvider.SetHelpString(this.lblLegal2, "");
      this.lblLegal2.Location = new System.Drawing.Point(3, 52);
      this.lblLegal2.Name = "lblLegal2";
      this.lblLegal2.Size = new System.Drawing.Size(54, 26);
      this.lblLegal2.TabIndex = 2;
      this.lblLegal2.Text = "Legal 2:";
      this.lblLegal2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      //
      // lblLegal3
      //
      this.lblLegal3.AutoSize = true;
      this.lblLegal3.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(this.lblLegal3, "");
      this.helpProvider.SetHelpString(this.lblLegal3, "");
      this.lblLegal3.Location = new System.Drawing.Point(3, 78);
      this.lblLegal3.Name = "lblLegal3";
      this.lblLegal3.Size = new System.Drawing.Size(54, 26);
      this.lblLegal3.TabIndex = 3;
      this.lblLegal3.Text = "Legal 3:";
      this.lblLegal3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      //
      // lblLegal4
      //
      this.lblLegal4.AutoSize = true;
      this.lblLegal4.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(this.lblLegal4, "");
      this.helpProvider.SetHelpString(this.lblLegal4, "");
      this.lblLegal4.Location = new System.Drawing.Point(3, 104);
      this.lblLegal4.Name = "lblLegal4";
      this.lblLegal4.Size = new System.Drawing.Size(54, 26);
      this.lblLegal4.TabIndex = 4;
      this.lblLegal4.Text = "Legal 4:";
      this.lblLegal4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      //
      // tbCompanyName
      //
      this.tbCompanyName.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(this.tbCompanyName, "");
      this.helpProvider.SetHelpString(this.tbCompanyName, "");
      this.tbCompanyName.Location = new System.Drawing.Point(63, 3);
      this.tbCompanyName.Name = "tbCompanyName";
      this.tbCompanyName.Size = new System.Drawing.Size(114, 20);
      this.tbCompanyName.TabIndex = 5;
      this.tbCompanyName.Text = "Siemens AG";
      this.tbCompanyName.TextChanged += new System.EventHandler(this.tb_TextChanged);
      //
      // tbCompanyUrl
      //
      this.tbCompanyUrl.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(this.tbCompanyUrl, "");
      this.helpProvider.SetHelpString(this.tbCompanyUrl, "");
      this.tbCompanyUrl.Location = new System.Drawing.Point(183, 3);
      this.tbCompanyUrl.Name = "tbCompanyUrl";
      this.tbCompanyUrl.Size = new System.Drawing.Size(114, 20);
      this.tbCompanyUrl.TabIndex = 6;
      this.tbCompanyUrl.Text = "http://www.siemens.example";
      this.tbCompanyUrl.TextChanged += new System.EventHandler(this.tb_TextChanged);
      //
      // tbLegalText1
      //
      this.tbLegalText1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(this.tbLegalText1, "");
      this.helpProvider.SetHelpString(this.tbLegalText1, "");
      this.tbLegalText1.Location = new System.Drawing.Point(63, 29);
      this.tbLegalText1.Name = "tbLegalText1";
      this.tbLegalText1.Size = new System.Drawing.Size(114, 20);
      this.tbLegalText1.TabIndex = 7;
      this.tbLegalText1.Text = "Corporate Information";
      this.tbLegalText1.TextChanged += new System.EventHandler(this.tb_TextChanged);
      //
      // tbLegalUrl1
      //
      this.tbLegalUrl1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(this.tbLegalUrl1, "");
      this.helpProvider.SetHelpString(this.tbLegalUrl1, "");
      this.tbLegalUrl1.Location = new System.Drawing.Point(183, 29);
      this.tbLegalUrl1.Name = "tbLegalUrl1";
      this.tbLegalUrl1.Size = new System.Drawing.Size(114, 20);
      this.tbLegalUrl1.TabIndex = 8;
      this.tbLegalUrl1.Text = "http://www.siemens.example/corporate_info";
      this.tbLegalUrl1.TextChanged += new System.EventHandler(this.tb_TextChanged);
      //
      // tbLegalText2
      //
      this.tbLegalText2.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(this.tbLegalText2, "");
      this.helpProvider.SetHelpString(this.tbLegalText2, "");
      this.tbLegalText2.Location = new System.Drawing.Point(63, 55);
      this.tbLegalText2.Name = "tbLegalText2";
      this.tbLegalText2.Size = new System.Drawing.Size(114, 20);
      this.tbLegalText2.TabIndex = 9;
      this.tbLegalText2.Text = "Privacy Policy";
      this.tbLegalText2.TextChanged += new System.EventHandler(this.tb_TextChanged);
      //
      // tbLegalText3
      //
      this.tbLegalText3.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(this.tbLegalText3, "");
      this.helpProvider.SetHelpString(this.tbLegalText3, "");
      this.tbLegalText3.Location = new System.Drawing.Point(63, 81);
      this.tbLegalText3.Name = "tbLegalText3";
      this.tbLegalText3.Size = new System.Drawing.Size(114, 20);
      this.tbLegalText3.TabIndex = 11;
      this.tbLegalText3.Text = "Terms of use";
      this.tbLegalText3.TextChanged += new System.EventHandler(this.tb_TextChanged);
      //
      // tbLegalUrl3
      //
      this.tbLegalUrl3.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(this.tbLegalUrl3, "");
      this.helpProvider.SetHelpString(this.tbLegalUrl3, "");
      this.tbLegalUrl3.Location = new System.Drawing.Point(183, 81);
      this.tbLegalUrl3.Name = "tbLegalUrl3";
      this.tbLegalUrl3.Size = new System.Drawing.Size(114, 20);
      this.tbLegalUrl3.TabIndex = 12;
      this.tbLegalUrl3.Text = "http://www.siemens.example/terms_of_use";
      this.tbLegalUrl3.TextChanged += new System.EventHandler(this.tb_TextChanged);
      //
      // tbLegalText4
      //
      this.tbLegalText4.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(this.tbLegalText4, "");
      this.helpProvider.SetHelpString(this.tbLegalText4, "");
      this.tbLegalText4.Location = new System.Drawing.Point(63, 107);
      this.tbLegalText4.Name = "tbLegalText4";
      this.tbLegalText4.Size = new System.Drawing.Size(114, 20);
      this.tbLegalText4.TabIndex = 13;
      this.tbLegalText4.Text = "Digital ID";
      this.tbLegalText4.TextChanged += new System.EventHandler(this.tb_TextChanged);
      //
      // tbLegalUrl4
      //
      this.tbLegalUrl4.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(this.tbLegalUrl4, "");
      this.helpProvider.SetHelpString(this.tbLegalUrl4, "");
      this.tbLegalUrl4.Location = new System.Drawing.Point(183, 107);
      this.tbLegalUrl4.Name = "tbLegalUrl4";
      this.tbLegalUrl4.Size = new System.Drawing.Size(114, 20);
      this.tbLegalUrl4.TabIndex = 14;
      this.tbLegalUrl4.Text = "http://www.siemens.example/corp/en/index/digital_id.htm";
      this.tbLegalUrl4.TextChanged += new System.EventHandler(this.tb_TextChanged);
      //
      // dwDocu
      //
      this.dwDocu.AllowClose = false;
      this.dwDocu.BorderStyle = TD.SandDock.Rendering.BorderStyle.Flat;
      this.dwDocu.Controls.Add(this.tlpDocu);
      expDocuRule.AllowDockBottom = false;
      expDocuRule.AllowDockLeft = true;
      expDocuRule.AllowDockRight = true;
      expDocuRule.AllowDockTop = false;
      expDocuRule.AllowFloat = true;
      expDocuRule.AllowTab = false;
      this.dwDocu.DockingRules = expDocuRule;
      this.dwDocu.Guid = new System.Guid("ea744814-da5b-4b16-a0e0-3cfe13774742");
      this.helpProvider.SetHelpKeyword(this.dwDocu, "");
      this.helpProvider.SetHelpString(this.dwDocu, "");
      this.dwDocu.Location = new System.Drawing.Point(0, 0);
      this.dwDocu.Name = "dwDocu";
      this.dwDocu.Size = new System.Drawing.Size(320, 405);
      this.dwDocu.TabImage = global::QuanoZa.Properties.Resources.Documentation16x16;
      this.dwDocu.TabIndex = 0;
      this.dwDocu.TabText = "Documentation";
      this.dwDocu.Text = "Configuration for HMI Documentation";
      this.dwDocu.ToolTipText = "Configuration for HMI Documentation";
      //
      // tlpDocu
      //
      this.tlpDocu.ColumnCount = 1;
      this.tlpDocu.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tlpDocu.Controls.Add(this.chkLine, 0, 0);
      this.tlpDocu.Controls.Add(this.gbXSLT, 0, 1);
      this.tlpDocu.Controls.Add(this.gbOutput, 0, 2);
      this.tlpDocu.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(this.tlpDocu, "");
      this.helpProvider.SetHelpString(this.tlpDocu, "");
      this.tlpDocu.Location = new System.Drawing.Point(1, 1);
      this.tlpDocu.Name = "tlpDocu";
      this.tlpDocu.RowCount = 4;
      this.tlpDocu.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tlpDocu.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tlpDocu.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tlpDocu.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tlpDocu.Size = new System.Drawing.Size(318, 403);
      this.tlpDocu.TabIndex = 8;
      //
      // chkLine
      //
      this.chkLine.AutoSize = true;
      this.chkLine.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(this.chkLine, "");
      this.helpProvider.SetHelpString(this.chkLine, "");
      this.chkLine.Location = new System.Drawing.Point(3, 3);
      this.chkLine.Name = "chkLine";
      this.chkLine.Padding = new System.Windows.Forms.Padding(10, 5, 5, 5);
      this.chkLine.Size = new System.Drawing.Size(312, 27);
      this.chkLine.TabIndex = 0;
      this.chkLine.Text = "Line suppression";
      this.chkLine.UseVisualStyleBackColor = true;
      this.chkLine.CheckedChanged += new System.EventHandler(this.chkLine_CheckedChanged);
      //
      // gbXSLT
      //
      this.gbXSLT.Controls.Add(this.cbLocXSLT);
      this.gbXSLT.Controls.Add(this.tbXSLT);
      this.gbXSLT.Controls.Add(this.btnXSLT);
      this.gbXSLT.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(this.gbXSLT, "");
      this.helpProvider.SetHelpString(this.gbXSLT, "");
      this.gbXSLT.Location = new System.Drawing.Point(3, 36);
      this.gbXSLT.Name = "gbXSLT";
      this.gbXSLT.Size = new System.Drawing.Size(312, 72);
      this.gbXSLT.TabIndex = 7;
      this.gbXSLT.TabStop = false;
      this.gbXSLT.Text = "XSLT file";
      //
      // cbLocXSLT
      //
      this.cbLocXSLT.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.cbLocXSLT.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cbLocXSLT.FormattingEnabled = true;
      this.helpProvider.SetHelpKeyword(this.cbLocXSLT, "");
      this.helpProvider.SetHelpString(this.cbLocXSLT, "");
      this.cbLocXSLT.Location = new System.Drawing.Point(10, 20);
      this.cbLocXSLT.Name = "cbLocXSLT";
      this.cbLocXSLT.Size = new System.Drawing.Size(216, 21);
      this.cbLocXSLT.TabIndex = 4;
      this.cbLocXSLT.SelectedIndexChanged += new System.EventHandler(this.cbLocXSLT_SelectedIndexChanged);
      //
      // tbXSLT
      //
      this.tbXSLT.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.helpProvider.SetHelpKeyword(this.tbXSLT, "");
      this.helpProvider.SetHelpString(this.tbXSLT, "");
      this.tbXSLT.Location = new System.Drawing.Point(10, 45);
      this.tbXSLT.Name = "tbXSLT";
      this.tbXSLT.ReadOnly = true;
      this.tbXSLT.Size = new System.Drawing.Size(216, 20);
      this.tbXSLT.TabIndex = 2;
      //
      // btnXSLT
      //
      this.btnXSLT.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.helpProvider.SetHelpKeyword(this.btnXSLT, "");
      this.helpProvider.SetHelpString(this.btnXSLT, "");
      this.btnXSLT.Location = new System.Drawing.Point(231, 43);
      this.btnXSLT.Name = "btnXSLT";
      this.btnXSLT.Size = new System.Drawing.Size(75, 23);
      this.btnXSLT.TabIndex = 3;
      this.btnXSLT.Text = "&Browse...";
      this.btnXSLT.UseVisualStyleBackColor = true;
      this.btnXSLT.Click += new System.EventHandler(this.btnXSLT_Click);
      //
      // gbOutput
      //
      this.gbOutput.Controls.Add(this.tbOutput);
      this.gbOutput.Controls.Add(this.btnOutput);
      this.gbOutput.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(this.gbOutput, "");
      this.helpProvider.SetHelpString(this.gbOutput, "");
      this.gbOutput.Location = new System.Drawing.Point(3, 114);
      this.gbOutput.Name = "gbOutput";
      this.gbOutput.Size = new System.Drawing.Size(312, 50);
      this.gbOutput.TabIndex = 9;
      this.gbOutput.TabStop = false;
      this.gbOutput.Text = "Output file";
      //
      // tbOutput
      //
      this.tbOutput.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.helpProvider.SetHelpKeyword(this.tbOutput, "");
      this.helpProvider.SetHelpString(this.tbOutput, "");
      this.tbOutput.Location = new System.Drawing.Point(10, 20);
      this.tbOutput.Name = "tbOutput";
      this.tbOutput.ReadOnly = true;
      this.tbOutput.Size = new System.Drawing.Size(216, 20);
      this.tbOutput.TabIndex = 5;
      //
      // btnOutput
      //
      this.btnOutput.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.helpProvider.SetHelpKeyword(this.btnOutput, "");
      this.helpProvider.SetHelpString(this.btnOutput, "");
      this.btnOutput.Location = new System.Drawing.Point(231, 18);
      this.btnOutput.Name = "btnOutput";
      this.btnOutput.Size = new System.Drawing.Size(75, 23);
      this.btnOutput.TabIndex = 6;
      this.btnOutput.Text = "&Browse...";
      this.btnOutput.UseVisualStyleBackColor = true;
      this.btnOutput.Click += new System.EventHandler(this.btnOutput_Click);
      //
      // dwImport
      //
      this.dwImport.AllowClose = false;
      this.dwImport.BorderStyle = TD.SandDock.Rendering.BorderStyle.Flat;
      this.dwImport.Controls.Add(this.tableImport);
      expandingRule1.AllowDockBottom = false;
      expandingRule1.AllowDockLeft = true;
      expandingRule1.AllowDockRight = true;
      expandingRule1.AllowDockTop = false;
      expandingRule1.AllowFloat = true;
      expandingRule1.AllowTab = false;
      this.dwImport.DockingRules = expandingRule1;
      this.dwImport.Guid = new System.Guid("00bafd40-295a-4f87-a0df-f58028629121");
      this.helpProvider.SetHelpKeyword(this.dwImport, "");
      this.helpProvider.SetHelpString(this.dwImport, "");
      this.dwImport.Location = new System.Drawing.Point(0, 18);
      this.dwImport.Name = "dwImport";
      this.dwImport.Size = new System.Drawing.Size(320, 546);
      this.dwImport.TabImage = global::QuanoZa.Properties.Resources.HMI16x16;
      this.dwImport.TabIndex = 0;
      this.dwImport.TabText = "Import";
      this.dwImport.Text = "Import watch pages into HMI database";
      this.dwImport.ToolTipText = "Import watch pages into HMI database and language files";
      //
      // tableImport
      //
      this.tableImport.ColumnCount = 1;
      this.tableImport.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableImport.Controls.Add(this.gbBACnet, 0, 4);
      this.tableImport.Controls.Add(this.gbValue, 0, 2);
      this.tableImport.Controls.Add(this.gbCommon, 0, 0);
      this.tableImport.Controls.Add(this.gbText, 0, 1);
      this.tableImport.Controls.Add(this.gbEnableObject, 0, 3);
      this.tableImport.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(this.tableImport, "");
      this.helpProvider.SetHelpString(this.tableImport, "");
      this.tableImport.Location = new System.Drawing.Point(1, 1);
      this.tableImport.Name = "tableImport";
      this.tableImport.RowCount = 7;
      this.tableImport.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableImport.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableImport.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableImport.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableImport.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableImport.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableImport.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableImport.Size = new System.Drawing.Size(318, 544);
      this.tableImport.TabIndex = 0;
      //
      // gbBACnet
      //
      this.gbBACnet.Controls.Add(this.tableBACnet);
      this.gbBACnet.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(this.gbBACnet, "");
      this.helpProvider.SetHelpString(this.gbBACnet, "");
      this.gbBACnet.Location = new System.Drawing.Point(3, 348);
      this.gbBACnet.Margin = new System.Windows.Forms.Padding(3, 5, 3, 3);
      this.gbBACnet.Name = "gbBACnet";
      this.gbBACnet.Size = new System.Drawing.Size(312, 180);
      this.gbBACnet.TabIndex = 4;
      this.gbBACnet.TabStop = false;
      this.gbBACnet.Text = "BACnet";
      //
      // tableBACnet
      //
      this.tableBACnet.ColumnCount = 2;
      this.tableBACnet.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tableBACnet.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tableBACnet.Controls.Add(this.lblBnTimeFmt, 0, 0);
      this.tableBACnet.Controls.Add(this.tbBnTimeFmt, 1, 0);
      this.tableBACnet.Controls.Add(this.lblBnDateFmt, 0, 1);
      this.tableBACnet.Controls.Add(this.gbBACnetWNDay, 0, 2);
      this.tableBACnet.Controls.Add(this.tbBnDateFmt, 1, 1);
      this.tableBACnet.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(this.tableBACnet, "");
      this.helpProvider.SetHelpString(this.tableBACnet, "");
      this.tableBACnet.Location = new System.Drawing.Point(3, 16);
      this.tableBACnet.Name = "tableBACnet";
      this.tableBACnet.RowCount = 3;
      this.tableBACnet.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableBACnet.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableBACnet.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableBACnet.Size = new System.Drawing.Size(306, 161);
      this.tableBACnet.TabIndex = 0;
      //
      // lblBnTimeFmt
      //
      this.lblBnTimeFmt.AutoSize = true;
      this.lblBnTimeFmt.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(this.lblBnTimeFmt, "");
      this.helpProvider.SetHelpString(this.lblBnTimeFmt, "");
      this.lblBnTimeFmt.Location = new System.Drawing.Point(3, 0);
      this.lblBnTimeFmt.Name = "lblBnTimeFmt";
      this.lblBnTimeFmt.Size = new System.Drawing.Size(68, 26);
      this.lblBnTimeFmt.TabIndex = 0;
      this.lblBnTimeFmt.Text = "Time Format:";
      this.lblBnTimeFmt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      //
      // tbBnTimeFmt
      //
      this.tbBnTimeFmt.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(this.tbBnTimeFmt, "");
      this.helpProvider.SetHelpString(this.tbBnTimeFmt, "");
      this.tbBnTimeFmt.Location = new System.Drawing.Point(77, 3);
      this.tbBnTimeFmt.Name = "tbBnTimeFmt";
      this.tbBnTimeFmt.Size = new System.Drawing.Size(226, 20);
      this.tbBnTimeFmt.TabIndex = 1;
      this.tbBnTimeFmt.Text = "HH:mm:ss";
      this.tbBnTimeFmt.TextChanged += new System.EventHandler(this.tb_TextChanged);
      //
      // lblBnDateFmt
      //
      this.lblBnDateFmt.AutoSize = true;
      this.lblBnDateFmt.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(this.lblBnDateFmt, "");
      this.helpProvider.SetHelpString(this.lblBnDateFmt, "");
      this.lblBnDateFmt.Location = new System.Drawing.Point(3, 26);
      this.lblBnDateFmt.Name = "lblBnDateFmt";
      this.lblBnDateFmt.Size = new System.Drawing.Size(68, 26);
      this.lblBnDateFmt.TabIndex = 2;
      this.lblBnDateFmt.Text = "Date Format:";
      this.lblBnDateFmt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      //
      // gbBACnetWNDay
      //
      this.tableBACnet.SetColumnSpan(this.gbBACnetWNDay, 2);
      this.gbBACnetWNDay.Controls.Add(this.tableBACnetWNDay);
      this.gbBACnetWNDay.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(this.gbBACnetWNDay, "");
      this.helpProvider.SetHelpString(this.gbBACnetWNDay, "");
      this.gbBACnetWNDay.Location = new System.Drawing.Point(3, 57);
      this.gbBACnetWNDay.Margin = new System.Windows.Forms.Padding(3, 5, 3, 3);
      this.gbBACnetWNDay.Name = "gbBACnetWNDay";
      this.gbBACnetWNDay.Size = new System.Drawing.Size(300, 101);
      this.gbBACnetWNDay.TabIndex = 4;
      this.gbBACnetWNDay.TabStop = false;
      this.gbBACnetWNDay.Text = "Enumerations for Week-N-Day";
      //
      // tableBACnetWNDay
      //
      this.tableBACnetWNDay.ColumnCount = 2;
      this.tableBACnetWNDay.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tableBACnetWNDay.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tableBACnetWNDay.Controls.Add(this.lblWNDayWOM, 0, 0);
      this.tableBACnetWNDay.Controls.Add(this.tbWNDayWOM, 1, 0);
      this.tableBACnetWNDay.Controls.Add(this.lblWNDayDOW, 0, 1);
      this.tableBACnetWNDay.Controls.Add(this.lblWNDayMOY, 0, 2);
      this.tableBACnetWNDay.Controls.Add(this.tbWNDayMOY, 1, 2);
      this.tableBACnetWNDay.Controls.Add(this.tbWNDayDOW, 1, 1);
      this.tableBACnetWNDay.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(this.tableBACnetWNDay, "");
      this.helpProvider.SetHelpString(this.tableBACnetWNDay, "");
      this.tableBACnetWNDay.Location = new System.Drawing.Point(3, 16);
      this.tableBACnetWNDay.Name = "tableBACnetWNDay";
      this.tableBACnetWNDay.RowCount = 4;
      this.tableBACnetWNDay.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableBACnetWNDay.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableBACnetWNDay.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableBACnetWNDay.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableBACnetWNDay.Size = new System.Drawing.Size(294, 82);
      this.tableBACnetWNDay.TabIndex = 0;
      //
      // lblWNDayWOM
      //
      this.lblWNDayWOM.AutoSize = true;
      this.lblWNDayWOM.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(this.lblWNDayWOM, "");
      this.helpProvider.SetHelpString(this.lblWNDayWOM, "");
      this.lblWNDayWOM.Location = new System.Drawing.Point(3, 0);
      this.lblWNDayWOM.Name = "lblWNDayWOM";
      this.lblWNDayWOM.Size = new System.Drawing.Size(86, 26);
      this.lblWNDayWOM.TabIndex = 0;
      this.lblWNDayWOM.Text = "Week Of Month:";
      this.lblWNDayWOM.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      //
      // tbWNDayWOM
      //
      this.tbWNDayWOM.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(this.tbWNDayWOM, "");
      this.helpProvider.SetHelpString(this.tbWNDayWOM, "");
      this.tbWNDayWOM.Location = new System.Drawing.Point(95, 3);
      this.tbWNDayWOM.Name = "tbWNDayWOM";
      this.tbWNDayWOM.Size = new System.Drawing.Size(196, 20);
      this.tbWNDayWOM.TabIndex = 1;
      this.tbWNDayWOM.Text = "eWeekOfMonth";
      this.tbWNDayWOM.TextChanged += new System.EventHandler(this.tb_TextChanged);
      //
      // lblWNDayDOW
      //
      this.lblWNDayDOW.AutoSize = true;
      this.lblWNDayDOW.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(this.lblWNDayDOW, "");
      this.helpProvider.SetHelpString(this.lblWNDayDOW, "");
      this.lblWNDayDOW.Location = new System.Drawing.Point(3, 26);
      this.lblWNDayDOW.Name = "lblWNDayDOW";
      this.lblWNDayDOW.Size = new System.Drawing.Size(86, 26);
      this.lblWNDayDOW.TabIndex = 2;
      this.lblWNDayDOW.Text = "Day Of Week:";
      this.lblWNDayDOW.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      //
      // lblWNDayMOY
      //
      this.lblWNDayMOY.AutoSize = true;
      this.lblWNDayMOY.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(this.lblWNDayMOY, "");
      this.helpProvider.SetHelpString(this.lblWNDayMOY, "");
      this.lblWNDayMOY.Location = new System.Drawing.Point(3, 52);
      this.lblWNDayMOY.Name = "lblWNDayMOY";
      this.lblWNDayMOY.Size = new System.Drawing.Size(86, 26);
      this.lblWNDayMOY.TabIndex = 4;
      this.lblWNDayMOY.Text = "Month Of Year:";
      this.lblWNDayMOY.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      //
      // tbWNDayMOY
      //
      this.tbWNDayMOY.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(this.tbWNDayMOY, "");
      this.helpProvider.SetHelpString(this.tbWNDayMOY, "");
      this.tbWNDayMOY.Location = new System.Drawing.Point(95, 55);
      this.tbWNDayMOY.Name = "tbWNDayMOY";
      this.tbWNDayMOY.Size = new System.Drawing.Size(196, 20);
      this.tbWNDayMOY.TabIndex = 5;
      this.tbWNDayMOY.Text = "eMonthOfYear";
      this.tbWNDayMOY.TextChanged += new System.EventHandler(this.tb_TextChanged);
      //
      // tbWNDayDOW
      //
      this.tbWNDayDOW.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(this.tbWNDayDOW, "");
      this.helpProvider.SetHelpString(this.tbWNDayDOW, "");
      this.tbWNDayDOW.Location = new System.Drawing.Point(95, 29);
      this.tbWNDayDOW.Name = "tbWNDayDOW";
      this.tbWNDayDOW.Size = new System.Drawing.Size(196, 20);
      this.tbWNDayDOW.TabIndex = 3;
      this.tbWNDayDOW.Text = "eDayOfWeek";
      this.tbWNDayDOW.TextChanged += new System.EventHandler(this.tb_TextChanged);
      //
      // tbBnDateFmt
      //
      this.tbBnDateFmt.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(this.tbBnDateFmt, "");
      this.helpProvider.SetHelpString(this.tbBnDateFmt, "");
      this.tbBnDateFmt.Location = new System.Drawing.Point(77, 29);
      this.tbBnDateFmt.Name = "tbBnDateFmt";
      this.tbBnDateFmt.Size = new System.Drawing.Size(226, 20);
      this.tbBnDateFmt.TabIndex = 3;
      this.tbBnDateFmt.Text = "dd.MM.yy";
      this.tbBnDateFmt.TextChanged += new System.EventHandler(this.tb_TextChanged);
      //
      // gbValue
      //
      this.gbValue.Controls.Add(this.tableValue);
      this.gbValue.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(this.gbValue, "");
      this.helpProvider.SetHelpString(this.gbValue, "");
      this.gbValue.Location = new System.Drawing.Point(3, 164);
      this.gbValue.Margin = new System.Windows.Forms.Padding(3, 5, 3, 3);
      this.gbValue.Name = "gbValue";
      this.gbValue.Size = new System.Drawing.Size(312, 120);
      this.gbValue.TabIndex = 2;
      this.gbValue.TabStop = false;
      this.gbValue.Text = "Values";
      //
      // tableValue
      //
      this.tableValue.ColumnCount = 2;
      this.tableValue.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tableValue.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableValue.Controls.Add(this.lblValLen, 0, 0);
      this.tableValue.Controls.Add(this.tbValLen, 1, 0);
      this.tableValue.Controls.Add(this.cbValUseEngUnit, 0, 1);
      this.tableValue.Controls.Add(this.lblValSpaces, 0, 2);
      this.tableValue.Controls.Add(this.tbValSpaces, 1, 2);
      this.tableValue.Controls.Add(this.cbValUnitLen, 0, 3);
      this.tableValue.Controls.Add(this.tbValUnitLen, 1, 3);
      this.tableValue.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(this.tableValue, "");
      this.helpProvider.SetHelpString(this.tableValue, "");
      this.tableValue.Location = new System.Drawing.Point(3, 16);
      this.tableValue.Name = "tableValue";
      this.tableValue.RowCount = 4;
      this.tableValue.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableValue.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableValue.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableValue.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableValue.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.tableValue.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.tableValue.Size = new System.Drawing.Size(306, 101);
      this.tableValue.TabIndex = 0;
      //
      // lblValLen
      //
      this.lblValLen.AutoSize = true;
      this.lblValLen.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(this.lblValLen, "");
      this.helpProvider.SetHelpString(this.lblValLen, "");
      this.lblValLen.Location = new System.Drawing.Point(3, 0);
      this.lblValLen.Name = "lblValLen";
      this.lblValLen.Size = new System.Drawing.Size(91, 26);
      this.lblValLen.TabIndex = 0;
      this.lblValLen.Text = "Value Length:";
      this.lblValLen.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      //
      // tbValLen
      //
      this.tbValLen.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(this.tbValLen, "");
      this.helpProvider.SetHelpString(this.tbValLen, "");
      this.tbValLen.Location = new System.Drawing.Point(100, 3);
      this.tbValLen.Name = "tbValLen";
      this.tbValLen.Size = new System.Drawing.Size(203, 20);
      this.tbValLen.TabIndex = 1;
      this.tbValLen.Text = "9";
      this.tbValLen.TextChanged += new System.EventHandler(this.tbValLen_TextChanged);
      //
      // cbValUseEngUnit
      //
      this.cbValUseEngUnit.AutoSize = true;
      this.cbValUseEngUnit.Checked = true;
      this.cbValUseEngUnit.CheckState = System.Windows.Forms.CheckState.Checked;
      this.tableValue.SetColumnSpan(this.cbValUseEngUnit, 2);
      this.helpProvider.SetHelpKeyword(this.cbValUseEngUnit, "");
      this.helpProvider.SetHelpString(this.cbValUseEngUnit, "");
      this.cbValUseEngUnit.Location = new System.Drawing.Point(3, 31);
      this.cbValUseEngUnit.Margin = new System.Windows.Forms.Padding(3, 5, 3, 3);
      this.cbValUseEngUnit.Name = "cbValUseEngUnit";
      this.cbValUseEngUnit.Size = new System.Drawing.Size(126, 17);
      this.cbValUseEngUnit.TabIndex = 2;
      this.cbValUseEngUnit.Text = "Use Engineering Unit";
      this.cbValUseEngUnit.UseVisualStyleBackColor = true;
      this.cbValUseEngUnit.CheckedChanged += new System.EventHandler(this.cbValUseEngUnit_CheckedChanged);
      //
      // lblValSpaces
      //
      this.lblValSpaces.AutoSize = true;
      this.lblValSpaces.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(this.lblValSpaces, "");
      this.helpProvider.SetHelpString(this.lblValSpaces, "");
      this.lblValSpaces.Location = new System.Drawing.Point(10, 51);
      this.lblValSpaces.Margin = new System.Windows.Forms.Padding(10, 0, 3, 0);
      this.lblValSpaces.Name = "lblValSpaces";
      this.lblValSpaces.Size = new System.Drawing.Size(84, 26);
      this.lblValSpaces.TabIndex = 3;
      this.lblValSpaces.Text = "# Spaces:";
      this.lblValSpaces.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      //
      // tbValSpaces
      //
      this.tbValSpaces.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(this.tbValSpaces, "");
      this.helpProvider.SetHelpString(this.tbValSpaces, "");
      this.tbValSpaces.Location = new System.Drawing.Point(100, 54);
      this.tbValSpaces.Name = "tbValSpaces";
      this.tbValSpaces.Size = new System.Drawing.Size(203, 20);
      this.tbValSpaces.TabIndex = 4;
      this.tbValSpaces.Text = "0";
      this.tbValSpaces.TextChanged += new System.EventHandler(this.tbValSpaces_TextChanged);
      //
      // cbValUnitLen
      //
      this.cbValUnitLen.AutoSize = true;
      this.cbValUnitLen.Checked = true;
      this.cbValUnitLen.CheckState = System.Windows.Forms.CheckState.Checked;
      this.cbValUnitLen.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(this.cbValUnitLen, "");
      this.helpProvider.SetHelpString(this.cbValUnitLen, "");
      this.cbValUnitLen.Location = new System.Drawing.Point(10, 80);
      this.cbValUnitLen.Margin = new System.Windows.Forms.Padding(10, 3, 3, 3);
      this.cbValUnitLen.Name = "cbValUnitLen";
      this.cbValUnitLen.Size = new System.Drawing.Size(84, 20);
      this.cbValUnitLen.TabIndex = 5;
      this.cbValUnitLen.Text = "Unit Length:";
      this.cbValUnitLen.UseVisualStyleBackColor = true;
      this.cbValUnitLen.CheckedChanged += new System.EventHandler(this.cbValUnitLen_CheckedChanged);
      //
      // tbValUnitLen
      //
      this.tbValUnitLen.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(this.tbValUnitLen, "");
      this.helpProvider.SetHelpString(this.tbValUnitLen, "");
      this.tbValUnitLen.Location = new System.Drawing.Point(100, 80);
      this.tbValUnitLen.Name = "tbValUnitLen";
      this.tbValUnitLen.Size = new System.Drawing.Size(203, 20);
      this.tbValUnitLen.TabIndex = 6;
      this.tbValUnitLen.Text = "4";
      this.tbValUnitLen.TextChanged += new System.EventHandler(this.tbValUnitLen_TextChanged);
      //
      // gbCommon
      //
      this.gbCommon.Controls.Add(this.tableCommon);
      this.gbCommon.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(this.gbCommon, "");
      this.helpProvider.SetHelpString(this.gbCommon, "");
      this.gbCommon.Location = new System.Drawing.Point(3, 5);
      this.gbCommon.Margin = new System.Windows.Forms.Padding(3, 5, 3, 3);
      this.gbCommon.Name = "gbCommon";
      this.gbCommon.Size = new System.Drawing.Size(312, 70);
      this.gbCommon.TabIndex = 0;
      this.gbCommon.TabStop = false;
      this.gbCommon.Text = "Common";
      //
      // tableCommon
      //
      this.tableCommon.ColumnCount = 2;
      this.tableCommon.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tableCommon.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableCommon.Controls.Add(this.lblTextInput, 0, 0);
      this.tableCommon.Controls.Add(this.tbTextInput, 1, 0);
      this.tableCommon.Controls.Add(this.lblMaxPage, 0, 1);
      this.tableCommon.Controls.Add(this.tbMaxPage, 1, 1);
      this.tableCommon.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(this.tableCommon, "");
      this.helpProvider.SetHelpString(this.tableCommon, "");
      this.tableCommon.Location = new System.Drawing.Point(3, 16);
      this.tableCommon.Name = "tableCommon";
      this.tableCommon.RowCount = 3;
      this.tableCommon.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableCommon.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.tableCommon.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableCommon.Size = new System.Drawing.Size(306, 51);
      this.tableCommon.TabIndex = 0;
      //
      // lblTextInput
      //
      this.lblTextInput.AutoSize = true;
      this.lblTextInput.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(this.lblTextInput, "");
      this.helpProvider.SetHelpString(this.lblTextInput, "");
      this.lblTextInput.Location = new System.Drawing.Point(3, 0);
      this.lblTextInput.Name = "lblTextInput";
      this.lblTextInput.Size = new System.Drawing.Size(88, 26);
      this.lblTextInput.TabIndex = 0;
      this.lblTextInput.Text = "Enum Text Input:";
      this.lblTextInput.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      //
      // tbTextInput
      //
      this.tbTextInput.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(this.tbTextInput, "");
      this.helpProvider.SetHelpString(this.tbTextInput, "");
      this.tbTextInput.Location = new System.Drawing.Point(97, 3);
      this.tbTextInput.Name = "tbTextInput";
      this.tbTextInput.Size = new System.Drawing.Size(206, 20);
      this.tbTextInput.TabIndex = 1;
      this.tbTextInput.Text = "eTextinputAll";
      this.tbTextInput.TextChanged += new System.EventHandler(this.tb_TextChanged);
      //
      // lblMaxPage
      //
      this.lblMaxPage.AutoSize = true;
      this.lblMaxPage.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(this.lblMaxPage, "");
      this.helpProvider.SetHelpString(this.lblMaxPage, "");
      this.lblMaxPage.Location = new System.Drawing.Point(3, 26);
      this.lblMaxPage.Name = "lblMaxPage";
      this.lblMaxPage.Size = new System.Drawing.Size(88, 20);
      this.lblMaxPage.TabIndex = 2;
      this.lblMaxPage.Text = "Max Page:";
      this.lblMaxPage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      //
      // tbMaxPage
      //
      this.tbMaxPage.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(this.tbMaxPage, "");
      this.helpProvider.SetHelpString(this.tbMaxPage, "");
      this.tbMaxPage.Location = new System.Drawing.Point(97, 29);
      this.tbMaxPage.Name = "tbMaxPage";
      this.tbMaxPage.Size = new System.Drawing.Size(206, 20);
      this.tbMaxPage.TabIndex = 3;
      this.tbMaxPage.Text = "10000";
      this.tbMaxPage.TextChanged += new System.EventHandler(this.tbMaxPage_TextChanged);
      //
      // gbText
      //
      this.gbText.Controls.Add(this.tableText);
      this.gbText.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(this.gbText, "");
      this.helpProvider.SetHelpString(this.gbText, "");
      this.gbText.Location = new System.Drawing.Point(3, 81);
      this.gbText.Name = "gbText";
      this.gbText.Size = new System.Drawing.Size(312, 75);
      this.gbText.TabIndex = 1;
      this.gbText.TabStop = false;
      this.gbText.Text = "Text";
      //
      // tableText
      //
      this.tableText.ColumnCount = 2;
      this.tableText.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tableText.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableText.Controls.Add(this.lblText, 0, 0);
      this.tableText.Controls.Add(this.tbText, 1, 0);
      this.tableText.Controls.Add(this.lblTextSpaces, 0, 1);
      this.tableText.Controls.Add(this.tbTextSpaces, 1, 1);
      this.tableText.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(this.tableText, "");
      this.helpProvider.SetHelpString(this.tableText, "");
      this.tableText.Location = new System.Drawing.Point(3, 16);
      this.tableText.Name = "tableText";
      this.tableText.RowCount = 3;
      this.tableText.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableText.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableText.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableText.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.tableText.Size = new System.Drawing.Size(306, 56);
      this.tableText.TabIndex = 1;
      //
      // lblText
      //
      this.lblText.AutoSize = true;
      this.lblText.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(this.lblText, "");
      this.helpProvider.SetHelpString(this.lblText, "");
      this.lblText.Location = new System.Drawing.Point(3, 0);
      this.lblText.Name = "lblText";
      this.lblText.Size = new System.Drawing.Size(94, 26);
      this.lblText.TabIndex = 0;
      this.lblText.Text = "Text Length:";
      this.lblText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      //
      // tbText
      //
      this.tbText.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(this.tbText, "");
      this.helpProvider.SetHelpString(this.tbText, "");
      this.tbText.Location = new System.Drawing.Point(103, 3);
      this.tbText.Name = "tbText";
      this.tbText.Size = new System.Drawing.Size(200, 20);
      this.tbText.TabIndex = 1;
      this.tbText.Text = "1";
      this.tbText.TextChanged += new System.EventHandler(this.tbText_TextChanged);
      //
      // lblTextSpaces
      //
      this.lblTextSpaces.AutoSize = true;
      this.lblTextSpaces.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(this.lblTextSpaces, "");
      this.helpProvider.SetHelpString(this.lblTextSpaces, "");
      this.lblTextSpaces.Location = new System.Drawing.Point(3, 26);
      this.lblTextSpaces.Name = "lblTextSpaces";
      this.lblTextSpaces.Size = new System.Drawing.Size(94, 26);
      this.lblTextSpaces.TabIndex = 4;
      this.lblTextSpaces.Text = "Spaces after Text:";
      this.lblTextSpaces.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      //
      // tbTextSpaces
      //
      this.tbTextSpaces.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(this.tbTextSpaces, "");
      this.helpProvider.SetHelpString(this.tbTextSpaces, "");
      this.tbTextSpaces.Location = new System.Drawing.Point(103, 29);
      this.tbTextSpaces.Name = "tbTextSpaces";
      this.tbTextSpaces.Size = new System.Drawing.Size(200, 20);
      this.tbTextSpaces.TabIndex = 5;
      this.tbTextSpaces.Text = "1";
      this.tbTextSpaces.TextChanged += new System.EventHandler(this.tbText_TextChanged);
      //
      // gbEnableObject
      //
      this.gbEnableObject.Controls.Add(this.tableEnableObject);
      this.gbEnableObject.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(this.gbEnableObject, "");
      this.helpProvider.SetHelpString(this.gbEnableObject, "");
      this.gbEnableObject.Location = new System.Drawing.Point(3, 290);
      this.gbEnableObject.Name = "gbEnableObject";
      this.gbEnableObject.Size = new System.Drawing.Size(312, 50);
      this.gbEnableObject.TabIndex = 3;
      this.gbEnableObject.TabStop = false;
      this.gbEnableObject.Text = "Enable Object";
      //
      // tableEnableObject
      //
      this.tableEnableObject.ColumnCount = 2;
      this.tableEnableObject.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tableEnableObject.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableEnableObject.Controls.Add(this.lblEnableEnum, 0, 0);
      this.tableEnableObject.Controls.Add(this.tbEnableEnum, 1, 0);
      this.tableEnableObject.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(this.tableEnableObject, "");
      this.helpProvider.SetHelpString(this.tableEnableObject, "");
      this.tableEnableObject.Location = new System.Drawing.Point(3, 16);
      this.tableEnableObject.Name = "tableEnableObject";
      this.tableEnableObject.RowCount = 2;
      this.tableEnableObject.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableEnableObject.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableEnableObject.Size = new System.Drawing.Size(306, 31);
      this.tableEnableObject.TabIndex = 0;
      //
      // lblEnableEnum
      //
      this.lblEnableEnum.AutoSize = true;
      this.lblEnableEnum.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(this.lblEnableEnum, "");
      this.helpProvider.SetHelpString(this.lblEnableEnum, "");
      this.lblEnableEnum.Location = new System.Drawing.Point(3, 0);
      this.lblEnableEnum.Name = "lblEnableEnum";
      this.lblEnableEnum.Size = new System.Drawing.Size(69, 26);
      this.lblEnableEnum.TabIndex = 0;
      this.lblEnableEnum.Text = "Enumeration:";
      this.lblEnableEnum.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      //
      // tbEnableEnum
      //
      this.tbEnableEnum.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(this.tbEnableEnum, "");
      this.helpProvider.SetHelpString(this.tbEnableEnum, "");
      this.tbEnableEnum.Location = new System.Drawing.Point(78, 3);
      this.tbEnableEnum.Name = "tbEnableEnum";
      this.tbEnableEnum.Size = new System.Drawing.Size(225, 20);
      this.tbEnableEnum.TabIndex = 1;
      this.tbEnableEnum.Text = "eVirtual";
      this.tbEnableEnum.TextChanged += new System.EventHandler(this.tb_TextChanged);
      //
      // dcFile
      //
      this.dcFile.ContentSize = 109;
      this.dcFile.Controls.Add(this.dwFile);
      this.dcFile.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.helpProvider.SetHelpKeyword(this.dcFile, "");
      this.helpProvider.SetHelpString(this.dcFile, "");
      this.dcFile.LayoutSystem = new TD.SandDock.SplitLayoutSystem(new System.Drawing.SizeF(250F, 400F), System.Windows.Forms.Orientation.Vertical, new TD.SandDock.LayoutSystemBase[] {
            new TD.SandDock.ControlLayoutSystem(new System.Drawing.SizeF(230F, 200F), new TD.SandDock.DockControl[] {
                        this.dwFile}, this.dwFile)});
      this.dcFile.Location = new System.Drawing.Point(6, 607);
      this.dcFile.Manager = this.sandDockManager;
      this.dcFile.Name = "dcFile";
      this.dcFile.Size = new System.Drawing.Size(802, 113);
      this.dcFile.TabIndex = 1;
      //
      // dwFile
      //
      this.dwFile.AllowClose = false;
      this.dwFile.AllowKeyboardFocus = true;
      this.dwFile.BorderStyle = TD.SandDock.Rendering.BorderStyle.Flat;
      this.dwFile.Controls.Add(this.lvFile);
      this.dwFile.FloatingSize = new System.Drawing.Size(230, 200);
      this.dwFile.Guid = new System.Guid("51106dbc-67df-4bb7-b084-5c26109e2a54");
      this.helpProvider.SetHelpKeyword(this.dwFile, "");
      this.helpProvider.SetHelpString(this.dwFile, "");
      this.dwFile.Location = new System.Drawing.Point(0, 22);
      this.dwFile.Name = "dwFile";
      this.dwFile.Size = new System.Drawing.Size(802, 67);
      this.dwFile.TabImage = global::QuanoZa.Properties.Resources.HMIFiles16x16;
      this.dwFile.TabIndex = 0;
      this.dwFile.TabText = "Files";
      this.dwFile.Text = "Files for HMI";
      //
      // lvFile
      //
      this.lvFile.AllowColumnReorder = true;
      this.lvFile.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colName,
            this.colTime});
      this.lvFile.ColumnWidths = "156,200";
      this.lvFile.ContextMenuStrip = this.ctxFile;
      this.lvFile.Dock = System.Windows.Forms.DockStyle.Fill;
      this.lvFile.FullRowSelect = true;
      this.lvFile.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
      this.helpProvider.SetHelpKeyword(this.lvFile, "");
      this.helpProvider.SetHelpString(this.lvFile, "");
      this.lvFile.HideSelection = false;
      this.lvFile.Location = new System.Drawing.Point(1, 1);
      this.lvFile.MultiSelect = false;
      this.lvFile.Name = "lvFile";
      this.lvFile.Size = new System.Drawing.Size(800, 65);
      this.lvFile.SortableColumns = null;
      this.lvFile.TabIndex = 0;
      this.lvFile.UseCompatibleStateImageBehavior = false;
      this.lvFile.View = System.Windows.Forms.View.Details;
      this.lvFile.SelectedIndexChanged += new System.EventHandler(this.lvFile_SelectedIndexChanged);
      this.lvFile.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lvFile_MouseDoubleClick);
      this.lvFile.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lvFile_MouseDown);
      //
      // colName
      //
      this.colName.Text = "Name";
      this.colName.Width = 156;
      //
      // colTime
      //
      this.colTime.Text = "Time";
      this.colTime.Width = 200;
      //
      // ctxFile
      //
      this.helpProvider.SetHelpKeyword(this.ctxFile, "");
      this.helpProvider.SetHelpString(this.ctxFile, "");
      this.ctxFile.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnOpen,
            this.btnCreate,
            this.btnExport,
            this.mnuSep1,
            this.btnGenerate,
            this.btnCompress,
            this.btnDelete,
            this.mnuSep2,
            this.btnRefresh,
            this.mnuSep3,
            this.btnImportSnippet,
            this.btnImportWatchPage});
      this.ctxFile.Name = "ctxFile";
      this.ctxFile.Size = new System.Drawing.Size(195, 220);
      this.ctxFile.Opening += new System.ComponentModel.CancelEventHandler(this.ctxFile_Opening);
      //
      // btnOpen
      //
      this.btnOpen.Image = global::QuanoZa.Properties.Resources.Open16x16;
      this.btnOpen.Name = "btnOpen";
      this.btnOpen.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.O | System.Windows.Forms.Keys.Control)));
      this.btnOpen.Size = new System.Drawing.Size(194, 22);
      this.btnOpen.Text = "Open";
      this.btnOpen.ToolTipText = "opens a HMI database to edit";
      this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
      //
      // btnCreate
      //
      this.btnCreate.Image = global::QuanoZa.Properties.Resources.New16x16;
      this.btnCreate.Name = "btnCreate";
      this.btnCreate.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.N | System.Windows.Forms.Keys.Control)));
      this.btnCreate.Size = new System.Drawing.Size(194, 22);
      this.btnCreate.Text = "Create Snippet";
      this.btnCreate.ToolTipText = "Create empty snippet database";
      this.btnCreate.Click += new System.EventHandler(this.btnCreate_Click);
      //
      // btnExport
      //
      this.btnExport.Name = "btnExport";
      this.btnExport.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.E | System.Windows.Forms.Keys.Control)));
      this.btnExport.Size = new System.Drawing.Size(194, 22);
      this.btnExport.Text = "&Export Snippet";
      this.btnExport.ToolTipText = "Generate configuration file for SAPRO";
      this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
      //
      // mnuSep1
      //
      this.mnuSep1.Name = "mnuSep1";
      this.mnuSep1.Size = new System.Drawing.Size(191, 6);
      //
      // btnGenerate
      //
      this.btnGenerate.Image = global::QuanoZa.Properties.Resources.HMIGenerate16x16;
      this.btnGenerate.Name = "btnGenerate";
      this.btnGenerate.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.G | System.Windows.Forms.Keys.Alt)));
      this.btnGenerate.Size = new System.Drawing.Size(194, 22);
      this.btnGenerate.Text = "Generate";
      this.btnGenerate.ToolTipText = "Generate HMI files for download";
      this.btnGenerate.Click += new System.EventHandler(this.btnGenerate_Click);
      //
      // btnCompress
      //
      this.btnCompress.Image = global::QuanoZa.Properties.Resources.ZipFolder16x16;
      this.btnCompress.Name = "btnCompress";
      this.btnCompress.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.C | System.Windows.Forms.Keys.Alt)));
      this.btnCompress.Size = new System.Drawing.Size(194, 22);
      this.btnCompress.Text = "Compress";
      this.btnCompress.ToolTipText = "Compress current database file";
      this.btnCompress.Click += new System.EventHandler(this.btnCompress_Click);
      //
      // btnDelete
      //
      this.btnDelete.Image = global::QuanoZa.Properties.Resources.Delete16x16;
      this.btnDelete.Name = "btnDelete";
      this.btnDelete.ShortcutKeys = System.Windows.Forms.Keys.Delete;
      this.btnDelete.Size = new System.Drawing.Size(194, 22);
      this.btnDelete.Text = "&Delete";
      this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
      //
      // mnuSep2
      //
      this.mnuSep2.Name = "mnuSep2";
      this.mnuSep2.Size = new System.Drawing.Size(191, 6);
      //
      // btnRefresh
      //
      this.btnRefresh.Image = global::QuanoZa.Properties.Resources.Refresh16x16;
      this.btnRefresh.Name = "btnRefresh";
      this.btnRefresh.ShortcutKeys = System.Windows.Forms.Keys.F5;
      this.btnRefresh.Size = new System.Drawing.Size(194, 22);
      this.btnRefresh.Text = "&Refresh";
      this.btnRefresh.ToolTipText = "Refresh File List";
      this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
      //
      // mnuSep3
      //
      this.mnuSep3.Name = "mnuSep3";
      this.mnuSep3.Size = new System.Drawing.Size(191, 6);
      //
      // btnImportSnippet
      //
      this.btnImportSnippet.Image = global::QuanoZa.Properties.Resources.ImportCSVFile16x16;
      this.btnImportSnippet.Name = "btnImportSnippet";
      this.btnImportSnippet.Size = new System.Drawing.Size(194, 22);
      this.btnImportSnippet.Text = "&Import Snippets";
      this.btnImportSnippet.ToolTipText = "Import configuration file to build snippet database";
      this.btnImportSnippet.Click += new System.EventHandler(this.btnImportSnippet_Click);
      //
      // btnImportWatchPage
      //
      this.btnImportWatchPage.Image = global::QuanoZa.Properties.Resources.HMI16x16;
      this.btnImportWatchPage.Name = "btnImportWatchPage";
      this.btnImportWatchPage.Size = new System.Drawing.Size(194, 22);
      this.btnImportWatchPage.Text = "Import Watch Page";
      this.btnImportWatchPage.ToolTipText = "Import corresponding watch page config file into database";
      this.btnImportWatchPage.Click += new System.EventHandler(this.btnImportWatchPage_Click);
      //
      // ctxWindow
      //
      this.helpProvider.SetHelpKeyword(this.ctxWindow, "");
      this.helpProvider.SetHelpString(this.ctxWindow, "");
      this.ctxWindow.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnFloat,
            this.btnDock,
            this.btnAutoHide});
      this.ctxWindow.Name = "ctxWindow";
      this.ctxWindow.Size = new System.Drawing.Size(129, 70);
      this.ctxWindow.Opening += new System.ComponentModel.CancelEventHandler(this.ctxWindow_Opening);
      //
      // btnFloat
      //
      this.btnFloat.Name = "btnFloat";
      this.btnFloat.Size = new System.Drawing.Size(128, 22);
      this.btnFloat.Text = "&Float";
      this.btnFloat.Click += new System.EventHandler(this.btnFloat_Click);
      //
      // btnDock
      //
      this.btnDock.Name = "btnDock";
      this.btnDock.Size = new System.Drawing.Size(128, 22);
      this.btnDock.Text = "&Dock";
      this.btnDock.Click += new System.EventHandler(this.btnDock_Click);
      //
      // btnAutoHide
      //
      this.btnAutoHide.Name = "btnAutoHide";
      this.btnAutoHide.Size = new System.Drawing.Size(128, 22);
      this.btnAutoHide.Text = "&Auto Hide";
      this.btnAutoHide.Click += new System.EventHandler(this.btnAutoHide_Click);
      //
      // ctxDocMenu
      //
      this.helpProvider.SetHelpKeyword(this.ctxDocMenu, "");
      this.helpProvider.SetHelpString(this.ctxDocMenu, "");
      this.ctxDocMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnSaveTab,
            this.btnCloseTab,
            this.btnCloseOtherTabs,
            this.btnCloseAllTabs,
            this.sep3,
            this.btnFloatTab,
            this.btnDockTab});
      this.ctxDocMenu.Name = "ctxMenue1";
      this.ctxDocMenu.Size = new System.Drawing.Size(167, 142);
      this.ctxDocMenu.Opening += new System.ComponentModel.CancelEventHandler(this.ctxDocMenu_Opening);
      //
      // btnSaveTab
      //
      this.btnSaveTab.Image = global::QuanoZa.Properties.Resources.Save16x16;
      this.btnSaveTab.Name = "btnSaveTab";
      this.btnSaveTab.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.S | System.Windows.Forms.Keys.Control)));
      this.btnSaveTab.Size = new System.Drawing.Size(166, 22);
      this.btnSaveTab.Text = "Save";
      this.btnSaveTab.ToolTipText = "Saves current  document";
      this.btnSaveTab.Click += new System.EventHandler(this.btnSaveTab_Click);
      //
      // btnCloseTab
      //
      this.btnCloseTab.Name = "btnCloseTab";
      this.btnCloseTab.Size = new System.Drawing.Size(166, 22);
      this.btnCloseTab.Text = "Close";
      this.btnCloseTab.ToolTipText = "Closes the current  document";
      this.btnCloseTab.Click += new System.EventHandler(this.btnCloseTab_Click);
      //
      // btnCloseOtherTabs
      //
      this.btnCloseOtherTabs.Name = "btnCloseOtherTabs";
      this.btnCloseOtherTabs.Size = new System.Drawing.Size(166, 22);
      this.btnCloseOtherTabs.Text = "Close All But This";
      this.btnCloseOtherTabs.ToolTipText = "Closes all documents except current document";
      this.btnCloseOtherTabs.Click += new System.EventHandler(this.btnCloseOtherTabs_Click);
      //
      // btnCloseAllTabs
      //
      this.btnCloseAllTabs.Name = "btnCloseAllTabs";
      this.btnCloseAllTabs.Size = new System.Drawing.Size(166, 22);
      this.btnCloseAllTabs.Text = "Close All";
      this.btnCloseAllTabs.ToolTipText = "Closes all documents";
      this.btnCloseAllTabs.Click += new System.EventHandler(this.btnCloseAllTabs_Click);
      //
      // sep3
      //
      this.sep3.Name = "sep3";
      this.sep3.Size = new System.Drawing.Size(163, 6);
      //
      // btnFloatTab
      //
      this.btnFloatTab.Name = "btnFloatTab";
      this.btnFloatTab.Size = new System.Drawing.Size(166, 22);
      this.btnFloatTab.Text = "Float";
      this.btnFloatTab.Click += new System.EventHandler(this.btnFloatTab_Click);
      //
      // btnDockTab
      //
      this.btnDockTab.Name = "btnDockTab";
      this.btnDockTab.Size = new System.Drawing.Size(166, 22);
      this.btnDockTab.Text = "Dock";
      this.btnDockTab.Click += new System.EventHandler(this.btnDockTab_Click);
      //
      // ctxIcon
      //
      this.helpProvider.SetHelpKeyword(this.ctxIcon, "");
      this.helpProvider.SetHelpString(this.ctxIcon, "");
      this.ctxIcon.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuEditIcon,
            this.mnuIconSep1,
            this.mnuClearIcon});
      this.ctxIcon.Name = "ctxIcon";
      this.ctxIcon.Size = new System.Drawing.Size(230, 54);
      this.ctxIcon.Opening += new System.ComponentModel.CancelEventHandler(this.ctxIcon_Opening);
      //
      // mnuEditIcon
      //
      this.mnuEditIcon.Name = "mnuEditIcon";
      this.mnuEditIcon.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.E | System.Windows.Forms.Keys.Alt)));
      this.mnuEditIcon.Size = new System.Drawing.Size(229, 22);
      this.mnuEditIcon.Text = "&Edit Icons...";
      this.mnuEditIcon.ToolTipText = "Open EUDC editor to edit user defined icons";
      this.mnuEditIcon.Click += new System.EventHandler(this.mnuEditIcon_Click);
      //
      // mnuIconSep1
      //
      this.mnuIconSep1.Name = "mnuIconSep1";
      this.mnuIconSep1.Size = new System.Drawing.Size(226, 6);
      //
      // mnuClearIcon
      //
      this.mnuClearIcon.Name = "mnuClearIcon";
      this.mnuClearIcon.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.RButton | System.Windows.Forms.Keys.MButton | System.Windows.Forms.Keys.Back | System.Windows.Forms.Keys.Space | System.Windows.Forms.Keys.Alt)));
      this.mnuClearIcon.Size = new System.Drawing.Size(229, 22);
      this.mnuClearIcon.Text = "&Clear Icon Reference";
      this.mnuClearIcon.ToolTipText = "Clear registry entries for user defined icon font";
      this.mnuClearIcon.Click += new System.EventHandler(this.mnuClearIcon_Click);
      //
      // workCreate
      //
      this.workCreate.DoWork += new System.ComponentModel.DoWorkEventHandler(this.workCreate_DoWork);
      this.workCreate.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.workCreate_RunWorkerCompleted);
      //
      // dlgSaveSnippet
      //
      this.dlgSaveSnippet.DefaultExt = "*.mdb";
      this.dlgSaveSnippet.Filter = "Snippet Files|*.mdb";
      this.dlgSaveSnippet.Title = "Create Snipplet Database";
      //
      // dlgImportSnippets
      //
      this.dlgImportSnippets.DefaultExt = "*.xml";
      this.dlgImportSnippets.Filter = "Import File|*.xml";
      this.dlgImportSnippets.Title = "Import Snipplet Config File";
      //
      // dlgOpenXSLT
      //
      this.dlgOpenXSLT.DefaultExt = "xslt";
      this.dlgOpenXSLT.FileName = DocumentationXsltFile;
      this.dlgOpenXSLT.Filter = "XSLT files|*.xslt|All files|*.*";
      this.dlgOpenXSLT.FileOk += new System.ComponentModel.CancelEventHandler(this.dlgOpenXSLT_FileOk);
      //
      // dlgSaveDoc
      //
      this.dlgSaveDoc.DefaultExt = "html";
      this.dlgSaveDoc.FileName = "HMIDoc.html";
      this.dlgSaveDoc.Filter = "HTML files|*.html|All files|*.*";
      this.dlgSaveDoc.FileOk += new System.ComponentModel.CancelEventHandler(this.dlgSaveDoc_FileOk);
      //
      // HmiControl
      //
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.grbHMI);
      this.helpProvider.SetHelpKeyword(this, "");
      this.helpProvider.SetHelpString(this, "");
      this.Name = "HmiControl";
      this.Size = new System.Drawing.Size(814, 726);
      gbLatin.ResumeLayout(false);
      this.tableLatinHMI.ResumeLayout(false);
      this.tableLatinHMI.PerformLayout();
      grbUnicode.ResumeLayout(false);
      this.tableUnicodeHMI.ResumeLayout(false);
      this.tableUnicodeHMI.PerformLayout();
      this.grbHMI.ResumeLayout(false);
      this.dcConfig.ResumeLayout(false);
      this.dwConfig.ResumeLayout(false);
      this.tableHMI.ResumeLayout(false);
      this.gbVersion.ResumeLayout(false);
      this.tableVersionHMI.ResumeLayout(false);
      this.tableVersionHMI.PerformLayout();
      this.gbFontHMI.ResumeLayout(false);
      this.tableFontHMI.ResumeLayout(false);
      this.tableFontHMI.PerformLayout();
      this.dwWeb.ResumeLayout(false);
      this.tableWeb.ResumeLayout(false);
      this.tableWeb.PerformLayout();
      this.gbLegal.ResumeLayout(false);
      this.tableLegal.ResumeLayout(false);
      this.tableLegal.PerformLayout();
      this.dwDocu.ResumeLayout(false);
      this.tlpDocu.ResumeLayout(false);
      this.tlpDocu.PerformLayout();
      this.gbXSLT.ResumeLayout(false);
      this.gbXSLT.PerformLayout();
      this.gbOutput.ResumeLayout(false);
      this.gbOutput.PerformLayout();
      this.dwImport.ResumeLayout(false);
      this.tableImport.ResumeLayout(false);
      this.gbBACnet.ResumeLayout(false);
      this.tableBACnet.ResumeLayout(false);
      this.tableBACnet.PerformLayout();
      this.gbBACnetWNDay.ResumeLayout(false);
      this.tableBACnetWNDay.ResumeLayout(false);
      this.tableBACnetWNDay.PerformLayout();
      this.gbValue.ResumeLayout(false);
      this.tableValue.ResumeLayout(false);
      this.tableValue.PerformLayout();
      this.gbCommon.ResumeLayout(false);
      this.tableCommon.ResumeLayout(false);
      this.tableCommon.PerformLayout();
      this.gbText.ResumeLayout(false);
      this.tableText.ResumeLayout(false);
      this.tableText.PerformLayout();
      this.gbEnableObject.ResumeLayout(false);
      this.tableEnableObject.ResumeLayout(false);
      this.tableEnableObject.PerformLayout();
      this.dcFile.ResumeLayout(false);
      this.dwFile.ResumeLayout(false);
      this.ctxFile.ResumeLayout(false);
      this.ctxWindow.ResumeLayout(false);
      this.ctxDocMenu.ResumeLayout(false);
      this.ctxIcon.ResumeLayout(false);
      this.ResumeLayout(false);
    }
}
}
