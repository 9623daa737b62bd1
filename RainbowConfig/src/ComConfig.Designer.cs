using System;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.ComponentModel;
using System.Diagnostics;
using Microsoft.VisualBasic.MyServices;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Drawing;

namespace RainbowConfig
{
    public partial class ComConfig : System.Windows.Forms.UserControl
    {

        private System.ComponentModel.IContainer components;

        // UserControl überschreibt den Löschvorgang zum Bereinigen der Komponentenliste.
        [DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        // Für den Windows Form-Designer ist die folgende Prozedur erforderlich
        // Sie kann mit dem Windows Form-Designer modifiziert werden.
        // Verwenden Sie nicht den Code-Editor zur Bearbeitung.
        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ComConfig));
            this.cbKind = new System.Windows.Forms.ComboBox();
            this.lblComKind = new System.Windows.Forms.Label();
            this.cbTarget = new System.Windows.Forms.ComboBox();
            this.lblText = new System.Windows.Forms.Label();
            this.gbxSerial = new System.Windows.Forms.GroupBox();
            this.cbComPort = new System.Windows.Forms.ComboBox();
            this.lblComPort = new System.Windows.Forms.Label();
            this.gbxLON = new System.Windows.Forms.GroupBox();
            this.tbLonRemAddr = new System.Windows.Forms.TextBox();
            this.tbLonLocAddr = new System.Windows.Forms.TextBox();
            this.tbLonDomain = new System.Windows.Forms.TextBox();
            this.tbLonNrnId = new System.Windows.Forms.TextBox();
            this.lblLonRemAddr = new System.Windows.Forms.Label();
            this.lblLonLocAddr = new System.Windows.Forms.Label();
            this.lblLonAddr = new System.Windows.Forms.Label();
            this.lblDomain = new System.Windows.Forms.Label();
            this.cbEchelon = new System.Windows.Forms.CheckBox();
            this.lblLonNrnId = new System.Windows.Forms.Label();
            this.cbLonInterface = new System.Windows.Forms.ComboBox();
            this.lblLonInterface = new System.Windows.Forms.Label();
            this.gbxUSB = new System.Windows.Forms.GroupBox();
            this.tbUsbAuth = new System.Windows.Forms.TextBox();
            this.lblUsbAuth = new System.Windows.Forms.Label();
            this.cbUsbDevice = new System.Windows.Forms.ComboBox();
            this.ctxUsb = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuCopyUsb = new System.Windows.Forms.ToolStripMenuItem();
            this.lblUsbDevice = new System.Windows.Forms.Label();
            this.gbxTCPIP = new System.Windows.Forms.GroupBox();
            this.tbTcpAuth = new System.Windows.Forms.TextBox();
            this.lblTcpAuth = new System.Windows.Forms.Label();
            this.tbTcpPort = new System.Windows.Forms.TextBox();
            this.lblTcpPort = new System.Windows.Forms.Label();
            this.cbTcpAddr = new System.Windows.Forms.ComboBox();
            this.ctxTcp = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuCopyTcp = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPasteTcp = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuDelTcp = new System.Windows.Forms.ToolStripMenuItem();
            this.lblTcpAddr = new System.Windows.Forms.Label();
            this.gbxModem = new System.Windows.Forms.GroupBox();
            this.cbMdmNum = new System.Windows.Forms.ComboBox();
            this.lblMdmNum = new System.Windows.Forms.Label();
            this.cbModem = new System.Windows.Forms.ComboBox();
            this.lblModem = new System.Windows.Forms.Label();
            this.gbxKonnex = new System.Windows.Forms.GroupBox();
            this.cbLocalIP = new System.Windows.Forms.ComboBox();
            this.lblLocalIP = new System.Windows.Forms.Label();
            this.lblKnxH2 = new System.Windows.Forms.Label();
            this.lblLocAddrName = new System.Windows.Forms.Label();
            this.lblRemAddr = new System.Windows.Forms.Label();
            this.tbLocAddr = new System.Windows.Forms.TextBox();
            this.tbRemAddr = new System.Windows.Forms.TextBox();
            this.lblKnxH1 = new System.Windows.Forms.Label();
            this.lblRemAddrName = new System.Windows.Forms.Label();
            this.lblLocAddr = new System.Windows.Forms.Label();
            this.bgwUsb = new System.ComponentModel.BackgroundWorker();
            this.TableConfig = new System.Windows.Forms.TableLayoutPanel();
            this.gbxSerial.SuspendLayout();
            this.gbxLON.SuspendLayout();
            this.gbxUSB.SuspendLayout();
            this.ctxUsb.SuspendLayout();
            this.gbxTCPIP.SuspendLayout();
            this.ctxTcp.SuspendLayout();
            this.gbxModem.SuspendLayout();
            this.gbxKonnex.SuspendLayout();
            this.TableConfig.SuspendLayout();
            this.SuspendLayout();
            // 
            // cbKind
            // 
            resources.ApplyResources(this.cbKind, "cbKind");
            this.cbKind.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbKind.FormattingEnabled = true;
            this.cbKind.Name = "cbKind";
            // 
            // lblComKind
            // 
            resources.ApplyResources(this.lblComKind, "lblComKind");
            this.lblComKind.Name = "lblComKind";
            // 
            // cbTarget
            // 
            resources.ApplyResources(this.cbTarget, "cbTarget");
            this.cbTarget.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTarget.FormattingEnabled = true;
            this.cbTarget.Name = "cbTarget";
            this.cbTarget.Sorted = true;
            // 
            // lblText
            // 
            resources.ApplyResources(this.lblText, "lblText");
            this.lblText.Name = "lblText";
            // 
            // gbxSerial
            // 
            this.TableConfig.SetColumnSpan(this.gbxSerial, 2);
            this.gbxSerial.Controls.Add(this.cbComPort);
            this.gbxSerial.Controls.Add(this.lblComPort);
            resources.ApplyResources(this.gbxSerial, "gbxSerial");
            this.gbxSerial.Name = "gbxSerial";
            this.gbxSerial.TabStop = false;
            // 
            // cbComPort
            // 
            resources.ApplyResources(this.cbComPort, "cbComPort");
            this.cbComPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbComPort.FormattingEnabled = true;
            this.cbComPort.Name = "cbComPort";
            // 
            // lblComPort
            // 
            resources.ApplyResources(this.lblComPort, "lblComPort");
            this.lblComPort.Name = "lblComPort";
            // 
            // gbxLON
            // 
            this.TableConfig.SetColumnSpan(this.gbxLON, 2);
            this.gbxLON.Controls.Add(this.tbLonRemAddr);
            this.gbxLON.Controls.Add(this.tbLonLocAddr);
            this.gbxLON.Controls.Add(this.tbLonDomain);
            this.gbxLON.Controls.Add(this.tbLonNrnId);
            this.gbxLON.Controls.Add(this.lblLonRemAddr);
            this.gbxLON.Controls.Add(this.lblLonLocAddr);
            this.gbxLON.Controls.Add(this.lblLonAddr);
            this.gbxLON.Controls.Add(this.lblDomain);
            this.gbxLON.Controls.Add(this.cbEchelon);
            this.gbxLON.Controls.Add(this.lblLonNrnId);
            this.gbxLON.Controls.Add(this.cbLonInterface);
            this.gbxLON.Controls.Add(this.lblLonInterface);
            resources.ApplyResources(this.gbxLON, "gbxLON");
            this.gbxLON.Name = "gbxLON";
            this.gbxLON.TabStop = false;
            // 
            // tbLonRemAddr
            // 
            resources.ApplyResources(this.tbLonRemAddr, "tbLonRemAddr");
            this.tbLonRemAddr.Name = "tbLonRemAddr";
            // 
            // tbLonLocAddr
            // 
            resources.ApplyResources(this.tbLonLocAddr, "tbLonLocAddr");
            this.tbLonLocAddr.Name = "tbLonLocAddr";
            // 
            // tbLonDomain
            // 
            resources.ApplyResources(this.tbLonDomain, "tbLonDomain");
            this.tbLonDomain.Name = "tbLonDomain";
            // 
            // tbLonNrnId
            // 
            resources.ApplyResources(this.tbLonNrnId, "tbLonNrnId");
            this.tbLonNrnId.Name = "tbLonNrnId";
            // 
            // lblLonRemAddr
            // 
            resources.ApplyResources(this.lblLonRemAddr, "lblLonRemAddr");
            this.lblLonRemAddr.Name = "lblLonRemAddr";
            // 
            // lblLonLocAddr
            // 
            resources.ApplyResources(this.lblLonLocAddr, "lblLonLocAddr");
            this.lblLonLocAddr.Name = "lblLonLocAddr";
            // 
            // lblLonAddr
            // 
            resources.ApplyResources(this.lblLonAddr, "lblLonAddr");
            this.lblLonAddr.Name = "lblLonAddr";
            // 
            // lblDomain
            // 
            resources.ApplyResources(this.lblDomain, "lblDomain");
            this.lblDomain.Name = "lblDomain";
            // 
            // cbEchelon
            // 
            resources.ApplyResources(this.cbEchelon, "cbEchelon");
            this.cbEchelon.Name = "cbEchelon";
            this.cbEchelon.UseVisualStyleBackColor = true;
            // 
            // lblLonNrnId
            // 
            resources.ApplyResources(this.lblLonNrnId, "lblLonNrnId");
            this.lblLonNrnId.Name = "lblLonNrnId";
            // 
            // cbLonInterface
            // 
            this.cbLonInterface.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbLonInterface.FormattingEnabled = true;
            this.cbLonInterface.Items.AddRange(new object[] {
            resources.GetString("cbLonInterface.Items")});
            resources.ApplyResources(this.cbLonInterface, "cbLonInterface");
            this.cbLonInterface.Name = "cbLonInterface";
            // 
            // lblLonInterface
            // 
            resources.ApplyResources(this.lblLonInterface, "lblLonInterface");
            this.lblLonInterface.Name = "lblLonInterface";
            // 
            // gbxUSB
            // 
            this.TableConfig.SetColumnSpan(this.gbxUSB, 2);
            this.gbxUSB.Controls.Add(this.tbUsbAuth);
            this.gbxUSB.Controls.Add(this.lblUsbAuth);
            this.gbxUSB.Controls.Add(this.cbUsbDevice);
            this.gbxUSB.Controls.Add(this.lblUsbDevice);
            resources.ApplyResources(this.gbxUSB, "gbxUSB");
            this.gbxUSB.Name = "gbxUSB";
            this.gbxUSB.TabStop = false;
            // 
            // tbUsbAuth
            // 
            resources.ApplyResources(this.tbUsbAuth, "tbUsbAuth");
            this.tbUsbAuth.Name = "tbUsbAuth";
            this.tbUsbAuth.UseSystemPasswordChar = true;
            // 
            // lblUsbAuth
            // 
            resources.ApplyResources(this.lblUsbAuth, "lblUsbAuth");
            this.lblUsbAuth.Name = "lblUsbAuth";
            // 
            // cbUsbDevice
            // 
            this.cbUsbDevice.ContextMenuStrip = this.ctxUsb;
            this.cbUsbDevice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbUsbDevice.FormattingEnabled = true;
            resources.ApplyResources(this.cbUsbDevice, "cbUsbDevice");
            this.cbUsbDevice.Name = "cbUsbDevice";
            // 
            // ctxUsb
            // 
            this.ctxUsb.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuCopyUsb});
            this.ctxUsb.Name = "ctxUsb";
            resources.ApplyResources(this.ctxUsb, "ctxUsb");
            // 
            // mnuCopyUsb
            // 
            this.mnuCopyUsb.Name = "mnuCopyUsb";
            resources.ApplyResources(this.mnuCopyUsb, "mnuCopyUsb");
            // 
            // lblUsbDevice
            // 
            resources.ApplyResources(this.lblUsbDevice, "lblUsbDevice");
            this.lblUsbDevice.Name = "lblUsbDevice";
            // 
            // gbxTCPIP
            // 
            this.TableConfig.SetColumnSpan(this.gbxTCPIP, 2);
            this.gbxTCPIP.Controls.Add(this.tbTcpAuth);
            this.gbxTCPIP.Controls.Add(this.lblTcpAuth);
            this.gbxTCPIP.Controls.Add(this.tbTcpPort);
            this.gbxTCPIP.Controls.Add(this.lblTcpPort);
            this.gbxTCPIP.Controls.Add(this.cbTcpAddr);
            this.gbxTCPIP.Controls.Add(this.lblTcpAddr);
            resources.ApplyResources(this.gbxTCPIP, "gbxTCPIP");
            this.gbxTCPIP.Name = "gbxTCPIP";
            this.gbxTCPIP.TabStop = false;
            // 
            // tbTcpAuth
            // 
            resources.ApplyResources(this.tbTcpAuth, "tbTcpAuth");
            this.tbTcpAuth.Name = "tbTcpAuth";
            this.tbTcpAuth.UseSystemPasswordChar = true;
            // 
            // lblTcpAuth
            // 
            resources.ApplyResources(this.lblTcpAuth, "lblTcpAuth");
            this.lblTcpAuth.Name = "lblTcpAuth";
            // 
            // tbTcpPort
            // 
            resources.ApplyResources(this.tbTcpPort, "tbTcpPort");
            this.tbTcpPort.Name = "tbTcpPort";
            // 
            // lblTcpPort
            // 
            resources.ApplyResources(this.lblTcpPort, "lblTcpPort");
            this.lblTcpPort.Name = "lblTcpPort";
            // 
            // cbTcpAddr
            // 
            resources.ApplyResources(this.cbTcpAddr, "cbTcpAddr");
            this.cbTcpAddr.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cbTcpAddr.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cbTcpAddr.ContextMenuStrip = this.ctxTcp;
            this.cbTcpAddr.Name = "cbTcpAddr";
            // 
            // ctxTcp
            // 
            this.ctxTcp.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuCopyTcp,
            this.mnuPasteTcp,
            this.ToolStripSeparator1,
            this.mnuDelTcp});
            this.ctxTcp.Name = "ctxTcp";
            resources.ApplyResources(this.ctxTcp, "ctxTcp");
            // 
            // mnuCopyTcp
            // 
            this.mnuCopyTcp.Name = "mnuCopyTcp";
            resources.ApplyResources(this.mnuCopyTcp, "mnuCopyTcp");
            // 
            // mnuPasteTcp
            // 
            this.mnuPasteTcp.Name = "mnuPasteTcp";
            resources.ApplyResources(this.mnuPasteTcp, "mnuPasteTcp");
            // 
            // ToolStripSeparator1
            // 
            this.ToolStripSeparator1.Name = "ToolStripSeparator1";
            resources.ApplyResources(this.ToolStripSeparator1, "ToolStripSeparator1");
            // 
            // mnuDelTcp
            // 
            resources.ApplyResources(this.mnuDelTcp, "mnuDelTcp");
            this.mnuDelTcp.Name = "mnuDelTcp";
            // 
            // lblTcpAddr
            // 
            resources.ApplyResources(this.lblTcpAddr, "lblTcpAddr");
            this.lblTcpAddr.Name = "lblTcpAddr";
            // 
            // gbxModem
            // 
            this.TableConfig.SetColumnSpan(this.gbxModem, 2);
            this.gbxModem.Controls.Add(this.cbMdmNum);
            this.gbxModem.Controls.Add(this.lblMdmNum);
            this.gbxModem.Controls.Add(this.cbModem);
            this.gbxModem.Controls.Add(this.lblModem);
            resources.ApplyResources(this.gbxModem, "gbxModem");
            this.gbxModem.Name = "gbxModem";
            this.gbxModem.TabStop = false;
            // 
            // cbMdmNum
            // 
            resources.ApplyResources(this.cbMdmNum, "cbMdmNum");
            this.cbMdmNum.Name = "cbMdmNum";
            // 
            // lblMdmNum
            // 
            resources.ApplyResources(this.lblMdmNum, "lblMdmNum");
            this.lblMdmNum.Name = "lblMdmNum";
            // 
            // cbModem
            // 
            resources.ApplyResources(this.cbModem, "cbModem");
            this.cbModem.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbModem.Name = "cbModem";
            // 
            // lblModem
            // 
            resources.ApplyResources(this.lblModem, "lblModem");
            this.lblModem.Name = "lblModem";
            // 
            // gbxKonnex
            // 
            this.TableConfig.SetColumnSpan(this.gbxKonnex, 2);
            this.gbxKonnex.Controls.Add(this.cbLocalIP);
            this.gbxKonnex.Controls.Add(this.lblLocalIP);
            this.gbxKonnex.Controls.Add(this.lblKnxH2);
            this.gbxKonnex.Controls.Add(this.lblLocAddrName);
            this.gbxKonnex.Controls.Add(this.lblRemAddr);
            this.gbxKonnex.Controls.Add(this.tbLocAddr);
            this.gbxKonnex.Controls.Add(this.tbRemAddr);
            this.gbxKonnex.Controls.Add(this.lblKnxH1);
            this.gbxKonnex.Controls.Add(this.lblRemAddrName);
            this.gbxKonnex.Controls.Add(this.lblLocAddr);
            resources.ApplyResources(this.gbxKonnex, "gbxKonnex");
            this.gbxKonnex.Name = "gbxKonnex";
            this.gbxKonnex.TabStop = false;
            // 
            // cbLocalIP
            // 
            this.cbLocalIP.FormattingEnabled = true;
            resources.ApplyResources(this.cbLocalIP, "cbLocalIP");
            this.cbLocalIP.Name = "cbLocalIP";
            // 
            // lblLocalIP
            // 
            resources.ApplyResources(this.lblLocalIP, "lblLocalIP");
            this.lblLocalIP.Name = "lblLocalIP";
            // 
            // lblKnxH2
            // 
            resources.ApplyResources(this.lblKnxH2, "lblKnxH2");
            this.lblKnxH2.Name = "lblKnxH2";
            // 
            // lblLocAddrName
            // 
            this.lblLocAddrName.AutoEllipsis = true;
            resources.ApplyResources(this.lblLocAddrName, "lblLocAddrName");
            this.lblLocAddrName.Name = "lblLocAddrName";
            // 
            // lblRemAddr
            // 
            resources.ApplyResources(this.lblRemAddr, "lblRemAddr");
            this.lblRemAddr.Name = "lblRemAddr";
            // 
            // tbLocAddr
            // 
            resources.ApplyResources(this.tbLocAddr, "tbLocAddr");
            this.tbLocAddr.Name = "tbLocAddr";
            // 
            // tbRemAddr
            // 
            resources.ApplyResources(this.tbRemAddr, "tbRemAddr");
            this.tbRemAddr.Name = "tbRemAddr";
            // 
            // lblKnxH1
            // 
            resources.ApplyResources(this.lblKnxH1, "lblKnxH1");
            this.lblKnxH1.Name = "lblKnxH1";
            // 
            // lblRemAddrName
            // 
            resources.ApplyResources(this.lblRemAddrName, "lblRemAddrName");
            this.lblRemAddrName.Name = "lblRemAddrName";
            // 
            // lblLocAddr
            // 
            resources.ApplyResources(this.lblLocAddr, "lblLocAddr");
            this.lblLocAddr.Name = "lblLocAddr";
            // 
            // bgwUsb
            // 
            this.bgwUsb.WorkerReportsProgress = true;
            this.bgwUsb.WorkerSupportsCancellation = true;
            // 
            // TableConfig
            // 
            resources.ApplyResources(this.TableConfig, "TableConfig");
            this.TableConfig.Controls.Add(this.lblComKind, 0, 1);
            this.TableConfig.Controls.Add(this.cbKind, 1, 1);
            this.TableConfig.Controls.Add(this.lblText, 0, 0);
            this.TableConfig.Controls.Add(this.gbxKonnex, 0, 8);
            this.TableConfig.Controls.Add(this.gbxTCPIP, 0, 7);
            this.TableConfig.Controls.Add(this.gbxModem, 0, 6);
            this.TableConfig.Controls.Add(this.gbxLON, 0, 5);
            this.TableConfig.Controls.Add(this.gbxSerial, 0, 4);
            this.TableConfig.Controls.Add(this.gbxUSB, 0, 3);
            this.TableConfig.Controls.Add(this.cbTarget, 1, 0);
            this.TableConfig.Name = "TableConfig";
            // 
            // ComConfig
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = Color.Transparent;
            this.Controls.Add(this.TableConfig);
            this.Name = "ComConfig";
            this.gbxSerial.ResumeLayout(false);
            this.gbxSerial.PerformLayout();
            this.gbxLON.ResumeLayout(false);
            this.gbxLON.PerformLayout();
            this.gbxUSB.ResumeLayout(false);
            this.gbxUSB.PerformLayout();
            this.ctxUsb.ResumeLayout(false);
            this.gbxTCPIP.ResumeLayout(false);
            this.gbxTCPIP.PerformLayout();
            this.ctxTcp.ResumeLayout(false);
            this.gbxModem.ResumeLayout(false);
            this.gbxModem.PerformLayout();
            this.gbxKonnex.ResumeLayout(false);
            this.gbxKonnex.PerformLayout();
            this.TableConfig.ResumeLayout(false);
            this.TableConfig.PerformLayout();
            this.ResumeLayout(false);
        }

        private ComboBox _cbKind;

        internal virtual ComboBox cbKind
        {
            get
            {
                return _cbKind;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler = new EventHandler(cbKind_SelectedIndexChanged);
                if (_cbKind != null)
                {
                    _cbKind.SelectedIndexChanged -= handler;
                }

                _cbKind = value;
                if (_cbKind != null)
                {
                    _cbKind.SelectedIndexChanged += handler;
                }
            }
        }

        private Label _lblComKind;

        internal virtual Label lblComKind
        {
            get
            {
                return _lblComKind;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lblComKind = value;
            }
        }

        private ComboBox _cbTarget;

        internal virtual ComboBox cbTarget
        {
            get
            {
                return _cbTarget;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler = new EventHandler(cbTarget_SelectedIndexChanged);
                if (_cbTarget != null)
                {
                    _cbTarget.SelectedIndexChanged -= handler;
                }

                _cbTarget = value;
                if (_cbTarget != null)
                {
                    _cbTarget.SelectedIndexChanged += handler;
                }
            }
        }

        private Label _lblText;

        internal virtual Label lblText
        {
            get
            {
                return _lblText;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lblText = value;
            }
        }

        private GroupBox _gbxSerial;

        internal virtual GroupBox gbxSerial
        {
            get
            {
                return _gbxSerial;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _gbxSerial = value;
            }
        }

        private GroupBox _gbxTCPIP;

        internal virtual GroupBox gbxTCPIP
        {
            get
            {
                return _gbxTCPIP;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _gbxTCPIP = value;
            }
        }

        private GroupBox _gbxModem;

        internal virtual GroupBox gbxModem
        {
            get
            {
                return _gbxModem;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _gbxModem = value;
            }
        }

        private GroupBox _gbxKonnex;

        internal virtual GroupBox gbxKonnex
        {
            get
            {
                return _gbxKonnex;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _gbxKonnex = value;
            }
        }

        private ComboBox _cbComPort;

        internal virtual ComboBox cbComPort
        {
            get
            {
                return _cbComPort;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler = new EventHandler(cbComPort_SelectedIndexChanged);
                if (_cbComPort != null)
                {
                    _cbComPort.SelectedIndexChanged -= handler;
                }

                _cbComPort = value;
                if (_cbComPort != null)
                {
                    _cbComPort.SelectedIndexChanged += handler;
                }
            }
        }

        private Label _lblComPort;

        internal virtual Label lblComPort
        {
            get
            {
                return _lblComPort;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lblComPort = value;
            }
        }

        private ComboBox _cbTcpAddr;

        internal virtual ComboBox cbTcpAddr
        {
            get
            {
                return _cbTcpAddr;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler = new EventHandler(cbTcpAddr_TextUpdate);
                EventHandler handler2 = new EventHandler(cbTcpAddr_SelectedIndexChanged);
                EventHandler handler3 = new EventHandler(cbTcpAddr_LostFocus);
                if (_cbTcpAddr != null)
                {
                    _cbTcpAddr.TextUpdate -= handler;
                    _cbTcpAddr.SelectedIndexChanged -= handler2;
                    _cbTcpAddr.LostFocus -= handler3;
                }

                _cbTcpAddr = value;
                if (_cbTcpAddr != null)
                {
                    _cbTcpAddr.TextUpdate += handler;
                    _cbTcpAddr.SelectedIndexChanged += handler2;
                    _cbTcpAddr.LostFocus += handler3;
                }
            }
        }

        private Label _lblTcpAddr;

        internal virtual Label lblTcpAddr
        {
            get
            {
                return _lblTcpAddr;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lblTcpAddr = value;
            }
        }

        private ComboBox _cbMdmNum;

        internal virtual ComboBox cbMdmNum
        {
            get
            {
                return _cbMdmNum;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler = new EventHandler(cbMdmNum_SelectedIndexChanged);
                EventHandler handler2 = new EventHandler(cbMdmNum_LostFocus);
                if (_cbMdmNum != null)
                {
                    _cbMdmNum.SelectedIndexChanged -= handler;
                    _cbMdmNum.LostFocus -= handler2;
                }

                _cbMdmNum = value;
                if (_cbMdmNum != null)
                {
                    _cbMdmNum.SelectedIndexChanged += handler;
                    _cbMdmNum.LostFocus += handler2;
                }
            }
        }

        private Label _lblMdmNum;

        internal virtual Label lblMdmNum
        {
            get
            {
                return _lblMdmNum;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lblMdmNum = value;
            }
        }

        private ComboBox _cbModem;

        internal virtual ComboBox cbModem
        {
            get
            {
                return _cbModem;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler = new EventHandler(cbModem_SelectedIndexChanged);
                if (_cbModem != null)
                {
                    _cbModem.SelectedIndexChanged -= handler;
                }

                _cbModem = value;
                if (_cbModem != null)
                {
                    _cbModem.SelectedIndexChanged += handler;
                }
            }
        }

        private Label _lblModem;

        internal virtual Label lblModem
        {
            get
            {
                return _lblModem;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lblModem = value;
            }
        }

        private ComboBox _cbLocalIP;

        internal virtual ComboBox cbLocalIP
        {
            get
            {
                return _cbLocalIP;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler = new EventHandler(cbLocalIP_SelectedIndexChanged);
                if (_cbLocalIP != null)
                {
                    _cbLocalIP.SelectedIndexChanged -= handler;
                }

                _cbLocalIP = value;
                if (_cbLocalIP != null)
                {
                    _cbLocalIP.SelectedIndexChanged += handler;
                }
            }
        }

        private Label _lblLocalIP;

        internal virtual Label lblLocalIP
        {
            get
            {
                return _lblLocalIP;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lblLocalIP = value;
            }
        }

        private Label _lblKnxH2;

        internal virtual Label lblKnxH2
        {
            get
            {
                return _lblKnxH2;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lblKnxH2 = value;
            }
        }

        private Label _lblLocAddrName;

        internal virtual Label lblLocAddrName
        {
            get
            {
                return _lblLocAddrName;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lblLocAddrName = value;
            }
        }

        private Label _lblRemAddr;

        internal virtual Label lblRemAddr
        {
            get
            {
                return _lblRemAddr;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lblRemAddr = value;
            }
        }

        private TextBox _tbLocAddr;

        internal virtual TextBox tbLocAddr
        {
            get
            {
                return _tbLocAddr;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler = new EventHandler(tbLocAddr_TextChanged);
                EventHandler handler2 = new EventHandler(tbLocAddr_LostFocus);
                if (_tbLocAddr != null)
                {
                    _tbLocAddr.TextChanged -= handler;
                    _tbLocAddr.LostFocus -= handler2;
                }

                _tbLocAddr = value;
                if (_tbLocAddr != null)
                {
                    _tbLocAddr.TextChanged += handler;
                    _tbLocAddr.LostFocus += handler2;
                }
            }
        }

        private TextBox _tbRemAddr;

        internal virtual TextBox tbRemAddr
        {
            get
            {
                return _tbRemAddr;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler = new EventHandler(tbRemAddr_TextChanged);
                EventHandler handler2 = new EventHandler(tbRemAddr_LostFocus);
                if (_tbRemAddr != null)
                {
                    _tbRemAddr.TextChanged -= handler;
                    _tbRemAddr.LostFocus -= handler2;
                }

                _tbRemAddr = value;
                if (_tbRemAddr != null)
                {
                    _tbRemAddr.TextChanged += handler;
                    _tbRemAddr.LostFocus += handler2;
                }
            }
        }

        private Label _lblKnxH1;

        internal virtual Label lblKnxH1
        {
            get
            {
                return _lblKnxH1;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lblKnxH1 = value;
            }
        }

        private Label _lblRemAddrName;

        internal virtual Label lblRemAddrName
        {
            get
            {
                return _lblRemAddrName;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lblRemAddrName = value;
            }
        }

        private Label _lblLocAddr;

        internal virtual Label lblLocAddr
        {
            get
            {
                return _lblLocAddr;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lblLocAddr = value;
            }
        }

        private GroupBox _gbxLON;

        internal virtual GroupBox gbxLON
        {
            get
            {
                return _gbxLON;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _gbxLON = value;
            }
        }

        private GroupBox _gbxUSB;

        internal virtual GroupBox gbxUSB
        {
            get
            {
                return _gbxUSB;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _gbxUSB = value;
            }
        }

        private TextBox _tbLonRemAddr;

        internal virtual TextBox tbLonRemAddr
        {
            get
            {
                return _tbLonRemAddr;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                CancelEventHandler handler = new CancelEventHandler(tbLonRemAddr_Validating);
                EventHandler handler2 = new EventHandler(tbLonRemAddr_TextChanged);
                if (_tbLonRemAddr != null)
                {
                    _tbLonRemAddr.Validating -= handler;
                    _tbLonRemAddr.TextChanged -= handler2;
                }

                _tbLonRemAddr = value;
                if (_tbLonRemAddr != null)
                {
                    _tbLonRemAddr.Validating += handler;
                    _tbLonRemAddr.TextChanged += handler2;
                }
            }
        }

        private TextBox _tbLonLocAddr;

        internal virtual TextBox tbLonLocAddr
        {
            get
            {
                return _tbLonLocAddr;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                CancelEventHandler handler = new CancelEventHandler(tbLonLocAddr_Validating);
                EventHandler handler2 = new EventHandler(tbLonLocAddr_TextChanged);
                if (_tbLonLocAddr != null)
                {
                    _tbLonLocAddr.Validating -= handler;
                    _tbLonLocAddr.TextChanged -= handler2;
                }

                _tbLonLocAddr = value;
                if (_tbLonLocAddr != null)
                {
                    _tbLonLocAddr.Validating += handler;
                    _tbLonLocAddr.TextChanged += handler2;
                }
            }
        }

        private TextBox _tbLonDomain;

        internal virtual TextBox tbLonDomain
        {
            get
            {
                return _tbLonDomain;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler = new EventHandler(tbLonDomain_TextChanged);
                CancelEventHandler handler2 = new CancelEventHandler(tbLonDomain_Validating);
                EventHandler handler3 = new EventHandler(tbLonDomain_LostFocus);
                if (_tbLonDomain != null)
                {
                    _tbLonDomain.TextChanged -= handler;
                    _tbLonDomain.Validating -= handler2;
                    _tbLonDomain.LostFocus -= handler3;
                }

                _tbLonDomain = value;
                if (_tbLonDomain != null)
                {
                    _tbLonDomain.TextChanged += handler;
                    _tbLonDomain.Validating += handler2;
                    _tbLonDomain.LostFocus += handler3;
                }
            }
        }

        private TextBox _tbLonNrnId;

        internal virtual TextBox tbLonNrnId
        {
            get
            {
                return _tbLonNrnId;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                CancelEventHandler handler = new CancelEventHandler(tbLonNrnId_Validating);
                EventHandler handler2 = new EventHandler(tbLonNrnId_TextChanged);
                if (_tbLonNrnId != null)
                {
                    _tbLonNrnId.Validating -= handler;
                    _tbLonNrnId.TextChanged -= handler2;
                }

                _tbLonNrnId = value;
                if (_tbLonNrnId != null)
                {
                    _tbLonNrnId.Validating += handler;
                    _tbLonNrnId.TextChanged += handler2;
                }
            }
        }

        private Label _lblLonRemAddr;

        internal virtual Label lblLonRemAddr
        {
            get
            {
                return _lblLonRemAddr;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lblLonRemAddr = value;
            }
        }

        private Label _lblLonLocAddr;

        internal virtual Label lblLonLocAddr
        {
            get
            {
                return _lblLonLocAddr;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lblLonLocAddr = value;
            }
        }

        private Label _lblLonAddr;

        internal virtual Label lblLonAddr
        {
            get
            {
                return _lblLonAddr;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lblLonAddr = value;
            }
        }

        private Label _lblDomain;

        internal virtual Label lblDomain
        {
            get
            {
                return _lblDomain;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lblDomain = value;
            }
        }

        private CheckBox _cbEchelon;

        internal virtual CheckBox cbEchelon
        {
            get
            {
                return _cbEchelon;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler = new EventHandler(cbEchelon_CheckedChanged);
                if (_cbEchelon != null)
                {
                    _cbEchelon.CheckedChanged -= handler;
                }

                _cbEchelon = value;
                if (_cbEchelon != null)
                {
                    _cbEchelon.CheckedChanged += handler;
                }
            }
        }

        private Label _lblLonNrnId;

        internal virtual Label lblLonNrnId
        {
            get
            {
                return _lblLonNrnId;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lblLonNrnId = value;
            }
        }

        private ComboBox _cbLonInterface;

        internal virtual ComboBox cbLonInterface
        {
            get
            {
                return _cbLonInterface;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler = new EventHandler(cbLonInterface_SelectedIndexChanged);
                if (_cbLonInterface != null)
                {
                    _cbLonInterface.SelectedIndexChanged -= handler;
                }

                _cbLonInterface = value;
                if (_cbLonInterface != null)
                {
                    _cbLonInterface.SelectedIndexChanged += handler;
                }
            }
        }

        private Label _lblLonInterface;

        internal virtual Label lblLonInterface
        {
            get
            {
                return _lblLonInterface;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lblLonInterface = value;
            }
        }

        private ComboBox _cbUsbDevice;

        internal virtual ComboBox cbUsbDevice
        {
            get
            {
                return _cbUsbDevice;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler = new EventHandler(cbUsbDevice_SelectedIndexChanged);
                EventHandler handler2 = new EventHandler(cbUsbDevice_DropDownClosed);
                EventHandler handler3 = new EventHandler(cbUsbDevice_DropDown);
                if (_cbUsbDevice != null)
                {
                    _cbUsbDevice.SelectedIndexChanged -= handler;
                    _cbUsbDevice.DropDownClosed -= handler2;
                    _cbUsbDevice.DropDown -= handler3;
                }

                _cbUsbDevice = value;
                if (_cbUsbDevice != null)
                {
                    _cbUsbDevice.SelectedIndexChanged += handler;
                    _cbUsbDevice.DropDownClosed += handler2;
                    _cbUsbDevice.DropDown += handler3;
                }
            }
        }

        private Label _lblUsbDevice;

        internal virtual Label lblUsbDevice
        {
            get
            {
                return _lblUsbDevice;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lblUsbDevice = value;
            }
        }

        private ContextMenuStrip _ctxTcp;

        internal virtual ContextMenuStrip ctxTcp
        {
            get
            {
                return _ctxTcp;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _ctxTcp = value;
            }
        }

        private ToolStripMenuItem _mnuDelTcp;

        internal virtual ToolStripMenuItem mnuDelTcp
        {
            get
            {
                return _mnuDelTcp;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler = new EventHandler(mnuDelTcp_Click);
                if (_mnuDelTcp != null)
                {
                    _mnuDelTcp.Click -= handler;
                }

                _mnuDelTcp = value;
                if (_mnuDelTcp != null)
                {
                    _mnuDelTcp.Click += handler;
                }
            }
        }

        private ToolStripMenuItem _mnuCopyTcp;

        internal virtual ToolStripMenuItem mnuCopyTcp
        {
            get
            {
                return _mnuCopyTcp;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler = new EventHandler(mnuCopyTcp_Click);
                if (_mnuCopyTcp != null)
                {
                    _mnuCopyTcp.Click -= handler;
                }

                _mnuCopyTcp = value;
                if (_mnuCopyTcp != null)
                {
                    _mnuCopyTcp.Click += handler;
                }
            }
        }

        private ToolStripMenuItem _mnuPasteTcp;

        internal virtual ToolStripMenuItem mnuPasteTcp
        {
            get
            {
                return _mnuPasteTcp;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler = new EventHandler(mnuPasteTcp_Click);
                if (_mnuPasteTcp != null)
                {
                    _mnuPasteTcp.Click -= handler;
                }

                _mnuPasteTcp = value;
                if (_mnuPasteTcp != null)
                {
                    _mnuPasteTcp.Click += handler;
                }
            }
        }

        private ToolStripSeparator _ToolStripSeparator1;

        internal virtual ToolStripSeparator ToolStripSeparator1
        {
            get
            {
                return _ToolStripSeparator1;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _ToolStripSeparator1 = value;
            }
        }

        private ContextMenuStrip _ctxUsb;

        internal virtual ContextMenuStrip ctxUsb
        {
            get
            {
                return _ctxUsb;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _ctxUsb = value;
            }
        }

        private ToolStripMenuItem _mnuCopyUsb;

        internal virtual ToolStripMenuItem mnuCopyUsb
        {
            get
            {
                return _mnuCopyUsb;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler = new EventHandler(mnuCopyUsb_Click);
                if (_mnuCopyUsb != null)
                {
                    _mnuCopyUsb.Click -= handler;
                }

                _mnuCopyUsb = value;
                if (_mnuCopyUsb != null)
                {
                    _mnuCopyUsb.Click += handler;
                }
            }
        }

        private BackgroundWorker _bgwUsb;

        internal virtual BackgroundWorker bgwUsb
        {
            get
            {
                return _bgwUsb;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                ProgressChangedEventHandler handler = new ProgressChangedEventHandler(bgwUsb_ProgressChanged);
                DoWorkEventHandler handler2 = new DoWorkEventHandler(bgwUsb_DoWork);
                RunWorkerCompletedEventHandler handler3 = new RunWorkerCompletedEventHandler(bgwUsb_RunWorkerCompleted);
                if (_bgwUsb != null)
                {
                    _bgwUsb.ProgressChanged -= handler;
                    _bgwUsb.DoWork -= handler2;
                    _bgwUsb.RunWorkerCompleted -= handler3;
                }

                _bgwUsb = value;
                if (_bgwUsb != null)
                {
                    _bgwUsb.ProgressChanged += handler;
                    _bgwUsb.DoWork += handler2;
                    _bgwUsb.RunWorkerCompleted += handler3;
                }
            }
        }

        private TextBox _tbTcpAuth;

        internal virtual TextBox tbTcpAuth
        {
            get
            {
                return _tbTcpAuth;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler = new EventHandler(tbTcpPIN_TextChanged);
                if (_tbTcpAuth != null)
                {
                    _tbTcpAuth.TextChanged -= handler;
                }

                _tbTcpAuth = value;
                if (_tbTcpAuth != null)
                {
                    _tbTcpAuth.TextChanged += handler;
                }
            }
        }

        private Label _lblTcpAuth;

        internal virtual Label lblTcpAuth
        {
            get
            {
                return _lblTcpAuth;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lblTcpAuth = value;
            }
        }

        private TextBox _tbTcpPort;

        internal virtual TextBox tbTcpPort
        {
            get
            {
                return _tbTcpPort;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler = new EventHandler(tbTcpPort_TextChanged);
                if (_tbTcpPort != null)
                {
                    _tbTcpPort.TextChanged -= handler;
                }

                _tbTcpPort = value;
                if (_tbTcpPort != null)
                {
                    _tbTcpPort.TextChanged += handler;
                }
            }
        }

        private Label _lblTcpPort;

        internal virtual Label lblTcpPort
        {
            get
            {
                return _lblTcpPort;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lblTcpPort = value;
            }
        }

        private Label _lblUsbAuth;

        internal virtual Label lblUsbAuth
        {
            get
            {
                return _lblUsbAuth;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lblUsbAuth = value;
            }
        }

        private TextBox _tbUsbAuth;

        internal virtual TextBox tbUsbAuth
        {
            get
            {
                return _tbUsbAuth;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler = new EventHandler(tbUsbAuth_TextChanged);
                if (_tbUsbAuth != null)
                {
                    _tbUsbAuth.TextChanged -= handler;
                }

                _tbUsbAuth = value;
                if (_tbUsbAuth != null)
                {
                    _tbUsbAuth.TextChanged += handler;
                }
            }
        }

        private TableLayoutPanel _TableConfig;

        internal virtual TableLayoutPanel TableConfig
        {
            get
            {
                return _TableConfig;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _TableConfig = value;
            }
        }
    }
}
