/*
 * Builds, runs and tears down the main project window of a Windows Forms application. The
 * constructor restores the saved window state, shows a splash form, and sets up toolbars, docking,
 * help, logging, the communication servers and the column widths. It then hides or shows parts of
 * the window for service mode. ProjectRead and LoadDocs fill the docked controls from the current
 * project, and ProjectSave writes them back. A background worker polls for USB devices, and its
 * results reach the device combo on the UI thread. The shared _init flag blocks those updates
 * during construction, project reads and disposal. Dispose frees the controls first and then the
 * COM servers that RegisterCommunication created.
 */
namespace QuanoZa
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Linq;
    using System.IO;
    using System.Windows.Forms;
    using ICSharpCode.SharpZipLib;
    using ICSharpCode.SharpZipLib.Zip;
    using RAINBOWAPPLICATIONSRVLib;    
    using RainbowComponents;
    using EvveDex;
    using TD.SandDock;
    using EVVEDEXMANAGERSRVLib;
    using RAINBOWOBJECTHANDLERSRVLib;
    using System.Diagnostics.CodeAnalysis;
    using System.Reflection;
    using RAINBOWHMILib;
    using RAINBOWUSBSRVLib;
    using System.Threading;
    using System.ComponentModel.Design;
    using RainbowConfig;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Class for window management and functionality
    /// </summary>
    public sealed partial class Project : Form
    {
        /// <summary>
        /// Gets message text for SysLog
        /// </summary>
        private string MsgText
        { 
            // Set to "Project" by the constructor and passed as the source text of the "Project
            // saved" log entry in ProjectSave.
            get; 
            set; 
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Project"/> class
        /// </summary>
        /// <param name="service">true, if service mode should be used, otherwise false</param>
        /// <param name="path">path to directory with a project to load</param>
        [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", Justification = "References forever")]
        public Project(bool service, string path)
        {
            // These fields are set before the DesignMode check, so they exist even when the
            // designer path returns early. _appRun starts at -1, so the "online" arguments in
            // LoadDocs (_appRun > 0) stay false until a state is known. _readDevice starts
            // unsignaled, so each wait in the USB worker lasts its full timeout unless something
            // sets it.
            this._log = LogWriter.GetInstance();
            this._appRun = -1;
            this._readDevice = new AutoResetEvent(false);
            this._fillUsb = true;
            this._windowState = new PersistWindowState();
            this._currentChangeLogGuid = Guid.Empty;
            this._notificationServiceBus = new NotificationServiceBus();

            // In design mode only the designer layout is built, with no logging, splash, COM
            // registration or project management.
            if (DesignMode)
            {
                this.InitializeComponent();
                return;
            }

            this.MsgText = "Project";
            this._log.WriteLog("startup", LogLevel.Debug);

            this._windowState.Parent = this;
            this._windowState.LoadSettings();

            // The splash appears at the saved window bounds, and DoEvents lets it paint before the
            // slow initialization below blocks the UI thread. It is closed again near the end of
            // the constructor.
            SplashForm sf = new SplashForm();
            sf.SetPosition(this._windowState.Bounds);
            sf.Show(this);
            Application.DoEvents();

            // _init stays true until the first ProjectRead finishes, so USB results reported
            // meanwhile do not touch the device combo.
            this._init = true;
            this._log.WriteLog("init comp start", LogLevel.Debug);

            this.InitializeComponent();

            this._log.WriteLog("init comp finished", LogLevel.Debug);

            this.Resize += this.Project_Resize;
            this.tvProject.PreviewKeyDown += this.tvProject_PreviewKeyDown;

            // change toolstripmanager behavior
            this.tscProject.TopToolStripPanel.Controls.Clear();
            this.tscProject.TopToolStripPanel.Join(this.tsConnection, 0);
            this.tscProject.TopToolStripPanel.Join(this.tsMain, 0);

            this.tsbUndo.Enabled = false;
            this.tsbRedo.Enabled = false;
            this.tslblMessage.Visible = false;
            this.tslblMessage.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            // One connection-lost dialog is created here and reused. When it is hidden after an OK
            // answer, its "show again" choice is stored in the user settings.
            this._dlgLost = new MessageForm(this.Text, Errors.ErrConnectionLost) { Bold = true, Type = MessageForm.MessageType.YesNo, TopMost = false, ShowInTaskbar = true };
            this._dlgLost.VisibleChanged += (sender, args) =>
            {
                MessageForm mf = sender as MessageForm;
                if (!object.ReferenceEquals(mf, null) && mf.DialogResult == DialogResult.OK)
                {
                    QuanoZa.Properties.Settings.Default.ShowConnectionLostMessage = mf.ShowAgain;
                }
            };

            this.tsConnection.Init();
            this.tvProject.ExpandAll();
            // Closes every tabbed document left open by the designer, so startup begins with no
            // document tabs.
            foreach (TabbedDocument item in this.sandDockManager.GetDockControls().OfType<TabbedDocument>())
            {
                item.Close();
            }

            // One rules instance is shared by the five dock windows. They may dock top or bottom
            // or float, but may not dock left or right or be tabbed together.
            DockingRules rules = new DockingRules() 
            { 
                AllowDockBottom = true, 
                AllowDockLeft = false, 
                AllowDockRight = false, 
                AllowDockTop = true, 
                AllowTab = false,
                AllowFloat = true
            };
            this.dwBrowser.DockingRules = rules;
            this.dwAlarm.DockingRules = rules;
            this.dwLoader.DockingRules = rules;
            this.dwProto.DockingRules = rules;
            this.dwWeb.DockingRules = rules;

            // SetHelp runs before anything else uses helpProvider.HelpNamespace, because the
            // controls copy that value.
            this.SetHelp(service);

            this._log.LogEvent += this.log_LogEvent;
            this.RegisterCommunication();
            this._projMgmt = new ProjectManagement(service) { StartupPath = path };
            this.SetServiceModeFeatures();
            this.InitControlText();
            this.ucLoader.Init();

            // The recent-project menu calls OnMruFile when an entry is picked.
            this._mruMenu = new MruStripMenu(this.btnMnuRecentProject, this.btnMnuRecentProjectList, this.OnMruFile);

            // The application menu appears only in service mode; the application state button and
            // status item appear only outside it. All three application commands start disabled.
            this.mnuApplication.Visible = service;
            this.mnuSep3.Visible = service;
            this.btnAppState.Visible = !service;
            this.mnuSepCon1.Visible = !service;
            this.statusApplication.Visible = !service;

            this.mnuApplication.Enabled = false;
            this.mnuApplicationStop.Enabled = false;
            this.mnuApplicationStart.Enabled = false;

            // Restores the saved column widths of each list control from the user settings.
            this.ucAlarm.ColumnWidths = QuanoZa.Properties.Settings.Default.AlarmColumnWidths;
            this.ucProto.ColumnWidths = QuanoZa.Properties.Settings.Default.ProtocolColumnWidths;
            this.ucBrowse.ColumnWidths = QuanoZa.Properties.Settings.Default.BrowserColumnWidths;
            this.ucLoader.ColumnWidths = QuanoZa.Properties.Settings.Default.LoaderColumnWidths;
            this.ucConfLang.ColumnWidths = QuanoZa.Properties.Settings.Default.LanguageColumnWidths;
            this.ucConfigSecurity.ColumnWidths = QuanoZa.Properties.Settings.Default.SecurityColumnWidths;
            this.ucDoc.ColumnWidths = QuanoZa.Properties.Settings.Default.DocumentationColumnWidths;
            this.ucParam.ColumnWidths = QuanoZa.Properties.Settings.Default.ParameterColumnWidths;
            this.ucDiag.ColumnWidths = QuanoZa.Properties.Settings.Default.DiagnosticsColumnWidths;
            this.ucTrend.ColumnWidths = QuanoZa.Properties.Settings.Default.TrendColumnWidths;
            this.ucArchive.ColumnWidths = QuanoZa.Properties.Settings.Default.ArchiveColumnWidths;
            this.ucMap.ColumnWidths = QuanoZa.Properties.Settings.Default.MappingColumnWidths;
            this.ucHMI.ColumnWidths = QuanoZa.Properties.Settings.Default.HMIColumnWidths;

            this.ChangeSaveButton(false);
            this.dlgOpen.Title = Strings.TitleOpenProject;
            // Stores the layout after all startup opening and closing of windows. It replaces the
            // layout that SetServiceModeFeatures stored a moment earlier.
            this._layout = this.sandDockManager.GetLayout();

            // read extra documents
            ExtraDocumentationLoader edl = new ExtraDocumentationLoader();
            List<string> lstFiles = edl.GetDocuments(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location));
            foreach (string item in lstFiles)
            {
                FileInfo fi = new FileInfo(item);
                ToolStripMenuItem tsmi = new ToolStripMenuItem(item);
                tsmi.Image = fi.Extension.Equals(".pdf", StringComparison.OrdinalIgnoreCase) ? Properties.Resources.DocumentationShowExtern16x16 : Properties.Resources.ChmHelp32x32;
                tsmi.Text = Path.GetFileNameWithoutExtension(fi.Name);
                tsmi.Tag = fi.Extension;
                tsmi.Click += this.btnMnuHelpExtra_Click;
                this.btnMnuHelpExtra.DropDownItems.Add(tsmi);
            }

            this._log.WriteLog("startup finished", LogLevel.Debug);
            sf.Close();
            // These links are made after all controls are initialized. The browser control both
            // receives from and sends to the notification bus.
            this.ConnectionChanged += this.ucSettings.ConnectionChanged;
            this._notificationServiceBus.Subscribe(this.ucBrowse);
            this.ucBrowse.SendNotification += this._notificationServiceBus.RecieveNotification;
        }

        /// <summary>
        /// Sets all HelpIds for controls
        /// </summary>
        /// <param name="bService">true, if the application is started in service mode, otherwise false</param>
        private void SetHelp(bool bService)
        {
            // HelpFilename is a comma-separated list. Entry 1 is used in service mode and entry 0
            // otherwise. With "a.chm,b.chm", service mode picks "b.chm". In service mode the list
            // needs at least two entries, or the indexing throws.
            string[] helpfiles = Strings.HelpFilename.Split(new char[] { ',' });
            string helpfile = helpfiles[bService ? 1 : 0];
            // The help file path is relative to the application directory, and each user control
            // gets the same namespace.
            this.helpProvider.HelpNamespace = Path.Combine(ProjectInfo.ApplicationDirectory, helpfile);
            this.ucStartup.HelpNamespace = this.helpProvider.HelpNamespace;
            this.ucSettings.HelpNamespace = this.helpProvider.HelpNamespace;
            this.ucBrowse.HelpNamespace = this.helpProvider.HelpNamespace;
            this.ucAlarm.HelpNamespace = this.helpProvider.HelpNamespace;
            this.ucTime.HelpNamespace = this.helpProvider.HelpNamespace;
            this.ucHMI.HelpNamespace = this.helpProvider.HelpNamespace;
            this.ucLoader.HelpNamespace = this.helpProvider.HelpNamespace;
            this.ucTrend.HelpNamespace = this.helpProvider.HelpNamespace;
            this.ucArchive.HelpNamespace = this.helpProvider.HelpNamespace;
            this.ucDoc.HelpNamespace = this.helpProvider.HelpNamespace;
            this.ucWatchPages.HelpNamespace = this.helpProvider.HelpNamespace;
            this.ucSchedulers.HelpNamespace = this.helpProvider.HelpNamespace;
            this.ucCalendars.HelpNamespace = this.helpProvider.HelpNamespace;
            this.ucMap.HelpNamespace = this.helpProvider.HelpNamespace;
            this.ucWeb.HelpNamespace = this.helpProvider.HelpNamespace;

            // A dock window and the control it hosts are given the same topic id, so F1 opens the
            // same page whether the container or its content has focus.
            this.helpProvider.SetTopicId(this, "10001");
            this.helpProvider.SetTopicId(this.ucDiag, "10032");
            this.helpProvider.SetTopicId(this.ucParam, "10031");
            this.helpProvider.SetTopicId(this.ucDoc, "10034");
            this.helpProvider.SetTopicId(this.ucMap, "10401");
            this.helpProvider.SetTopicId(this.ucTrend, "10501");
            this.helpProvider.SetTopicId(this.tdStartup, "10100");
            this.helpProvider.SetTopicId(this.ucStartup, "10100");
            this.helpProvider.SetTopicId(this.tdSettings, "10101");
            this.helpProvider.SetTopicId(this.ucSettings, "10101");
            this.helpProvider.SetTopicId(this.dcEdit, "10001");
            this.helpProvider.SetTopicId(this.tdConfProj, "10102");
            this.helpProvider.SetTopicId(this.ucConfProj, "10102");
            this.helpProvider.SetTopicId(this.tdConfSecurity, "10103");
            this.helpProvider.SetTopicId(this.ucConfigSecurity, "10103");
            this.helpProvider.SetTopicId(this.tdConfLang, "10104");
            this.helpProvider.SetTopicId(this.ucConfLang, "10104");
            this.helpProvider.SetTopicId(this.tdFootNote, "10105");
            this.helpProvider.SetTopicId(this.ucFoot, "10105");
            this.helpProvider.SetTopicId(this.tdTime, "10033");
            this.helpProvider.SetTopicId(this.ucTime, "10033");
            this.helpProvider.SetTopicId(this.tdDiag, "10032");
            this.helpProvider.SetTopicId(this.tdParam, "10031");
            this.helpProvider.SetTopicId(this.tdDocDP, "10034");
            this.helpProvider.SetTopicId(this.tdWatchPages, "10050");
            this.helpProvider.SetTopicId(this.ucWatchPages, "10050");
            this.helpProvider.SetTopicId(this.tdSchedulers, "10060");
            this.helpProvider.SetTopicId(this.ucSchedulers, "10060");
            this.helpProvider.SetTopicId(this.tdCalendars, "10070");
            this.helpProvider.SetTopicId(this.ucCalendars, "10070");
            this.helpProvider.SetTopicId(this.tdLang, "10401");
            this.helpProvider.SetTopicId(this.tdHMI, "10201");
            this.helpProvider.SetTopicId(this.ucHMI, "10201");
            this.helpProvider.SetTopicId(this.tdTrend, "10501");
            this.helpProvider.SetTopicId(this.tdArchive, "10503");
            this.helpProvider.SetTopicId(this.ucArchive, "10503");

            this.helpProvider.SetTopicId(this.dwProject, "10014");
            this.helpProvider.SetTopicId(this.tvProject, "10014");
            this.helpProvider.SetTopicId(this.dwBrowser, "10002");
            this.helpProvider.SetTopicId(this.ucBrowse, "10002");
            this.helpProvider.SetTopicId(this.dwAlarm, "10003");
            this.helpProvider.SetTopicId(this.ucAlarm, "10003");
            this.helpProvider.SetTopicId(this.dwProto, "10004");
            this.helpProvider.SetTopicId(this.ucProto, "10004");
            this.helpProvider.SetTopicId(this.dwLoader, "10005");
            this.helpProvider.SetTopicId(this.ucLoader, "10005");
            this.helpProvider.SetTopicId(this.dwWeb, "10260");
            this.helpProvider.SetTopicId(this.tsConnection, "10010");
            this.helpProvider.SetTopicId(this.tsMain, "10010");
        }

        /// <summary>
        /// Handles log control log events
        /// </summary>
        /// <param name="sender">The source of the event</param>
        /// <param name="e">A <see cref="LogEventArgs"/> that contains the event data.</param>
        private void log_LogEvent(object sender, LogEventArgs e)
        {
            // Log events can come from other threads. BeginInvoke queues the call on the UI thread
            // without blocking the thread that logs, and the handler then runs again there.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new EventHandler<LogEventArgs>(this.log_LogEvent), new object[] { sender, e });
                return;
            }

            this.ucProto.Print(e);
        }

        /// <summary>
        /// release all object that block program close in thread
        /// </summary>        
        protected override void Dispose(bool disposing)
        {
            // _init is set first so that USB progress reports arriving during teardown no longer
            // touch the combo or the project.
            this._init = true;

            if (disposing)
            {
                this._log.WriteLog("Dispose", LogLevel.Debug, this.Text);

                // The cleanup is handed to EvveDex.Functions.WaitAction under this id rather than
                // run inline. Base disposal follows after that call returns.
                string id = "QuanoZa";
                System.Action act = () =>
                {
                    // Unsubscribing first keeps log events from being printed into a protocol
                    // control that is being disposed.
                    this._log.LogEvent -= this.log_LogEvent;
                    this._projMgmt.Dispose();
                    this.ucBrowse.Dispose();
                    this.ucAlarm.Dispose();
                    this.ucStartup.Dispose();
                    this.ucSettings.Dispose();
                    this.ucConfLang.Dispose();
                    this.ucConfProj.Dispose();
                    this.ucConfigSecurity.Dispose();
                    this.ucHMI.Dispose();
                    this.ucTime.Dispose();
                    this.ucDiag.Dispose();
                    this.ucDoc.Dispose();
                    this.ucWatchPages.Dispose();
                    this.ucSchedulers.Dispose();
                    this.ucCalendars.Dispose();
                    this.ucFoot.Dispose();
                    this.ucMap.Dispose();
                    this.ucParam.Dispose();
                    this.ucProto.Dispose();
                    this.ucLoader.Dispose();
                    this.ucTrend.Dispose();
                    this.ucArchive.Dispose();
                    this._dlgLost.Dispose();

                    if (this.components != null)
                    {
                        this.components.Dispose();
                    }

                    // Communication is released last, after the controls that LoadDocs handed the
                    // communication object to.
                    this.UnregisterCommunication();
                };
                global::EvveDex.Functions.WaitAction(id, act, 300, 1000, 0);
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Registers communication My-Object
        /// </summary>
        private void RegisterCommunication()
        {
            // Creates the communication object and the servers that share it, then connects their
            // events to this window. UnregisterCommunication reverses each step.
            this._log.WriteLog("RegisterCommunication", LogLevel.Info, this.Text);

            this._com = new RAINBOWCOMHANDLERLib.RainbowCommunicationClass();
            this._state = new RAINBOWAPPLICATIONSRVLib.RainbowStateClass();
            this._load = new RAINBOWAPPLICATIONSRVLib.RainbowLoaderClass();
            this._info = new RAINBOWOBJECTHANDLERSRVLib.RainbowInformationClass();
            this._obh = new RAINBOWOBJECTHANDLERSRVLib.RainbowObjectHandlerClass();
            this._hmi = new EVVEDEXMANAGERSRVLib.RainbowHMIClass();
            this._cache = new CacheFiles();

            // The servers' events reach the window through the interop's event providers.
            this._comEvents = ComEvents.Provider<RAINBOWCOMHANDLERLib._IRainbowComConfigurationEvents_Event>(this._com);
            // The handlers run for connection changes, application state changes and errors,
            // finished loads, and cache progress.
            this._comEvents.Connection += this.ComConnection;
            this._comEvents.ConnectionStatus += this.ComConnectionStatus;
            this._stateEvents = ComEvents.Provider<_IRainbowStateEvents_Event>(this._state);
            this._stateEvents.Changed += this.StateChanged;
            this._stateEvents.Error += this.StateError;
            this._loadEvents = ComEvents.Provider<_IRainbowLoaderEvents_Event>(this._load);
            this._loadEvents.LoadFinished += this.ConfigUploaded;
            this._cache.ControlStarted += this.CacheStarted;
            this._cache.ControlFinished += this.CacheFinished;
            this._cache.ControlText += this.CacheText;

            // The servers receive the communication object only after their event handlers are
            // attached.
            this.SetInterface(this._com);
        }

        /// <summary>
        /// Hands the communication interface to the users that keep it; null clears it.
        /// </summary>
        private void SetInterface(object com)
        {
            // The same object goes to the state, loader, information, object handler and cache
            // users. Passing null detaches them all in one call.
            this._state.SetInterface(com);
            this._load.SetInterface(com);
            this._info.SetInterface(com);
            this._obh.SetInterface(com);
            this._cache.SetInterface(com);
        }

        /// <summary>
        /// Unregisters communication My-Object
        /// </summary>
        private void UnregisterCommunication()
        {
            this._log.WriteLog("UnregisterCommunication", LogLevel.Info, this.Text);

            // The users drop the interface before the objects are released. The event providers
            // are disposed before the servers they listen to.
            this.SetInterface(null);
            ((IDisposable)this._comEvents).Dispose();
            ((IDisposable)this._stateEvents).Dispose();
            ((IDisposable)this._loadEvents).Dispose();
            this._cache.Dispose();

            // FinalReleaseComObject drops the runtime wrapper's reference count to zero, so the
            // COM servers are released now rather than at a later garbage collection.
            foreach (object server in new object[] { this._state, this._load, this._info, this._obh })
            {
                Marshal.FinalReleaseComObject(server);
            }

            // The communication object and the HMI object are checked for null and then cleared,
            // so the fields show they are released.
            if (!object.ReferenceEquals(this._com, null))
            {
                Marshal.FinalReleaseComObject(this._com);
                this._com = null;
            }

            if (!object.ReferenceEquals(this._hmi, null))
            {
                Marshal.FinalReleaseComObject(this._hmi);
                this._hmi = null;
            }
        }

        /// <summary>
        /// Sets the texts of the controls from the tab texts of their windows
        /// </summary>
        private void InitControlText()
        {
            // Each control takes its caption from the tab of the window or document that hosts it.
            this.ucBrowse.Text = this.dwBrowser.TabText;
            this.ucAlarm.Text = this.dwAlarm.TabText;
            this.ucProto.Text = this.dwProto.TabText;
            this.ucLoader.Text = this.dwLoader.TabText;
            this.ucStartup.Text = this.tdStartup.TabText;
            this.ucSettings.Text = this.tdSettings.TabText;
            this.ucTrend.Text = this.tdTrend.TabText;
            this.ucArchive.Text = this.tdArchive.TabText;
            this.ucConfLang.Text = this.tdConfLang.TabText;
            this.ucConfProj.Text = this.tdConfProj.TabText;
            this.ucConfigSecurity.Text = this.tdConfSecurity.Text;
            this.ucHMI.Text = this.tdHMI.TabText;
            this.ucTime.Text = this.tdTime.TabText;
            this.ucDiag.Text = this.tdDiag.TabText;
            this.ucDoc.Text = this.tdDocDP.TabText;
            this.ucWatchPages.Text = this.tdWatchPages.TabText;
            this.ucSchedulers.Text = this.tdSchedulers.TabText;
            this.ucCalendars.Text = this.tdCalendars.TabText;
            this.ucFoot.Text = this.tdFootNote.TabText;
            this.ucMap.Text = this.tdLang.TabText;
            this.ucParam.Text = this.tdParam.TabText;
        }

        /// <summary>
        /// Sets text and image for the status bar items
        /// </summary>
        private void SetStatus()
        {
            // Updates the status bar from the project's communication settings. It decides whether
            // the target text or the device combo is shown and starts or stops the USB search.
            this.statusTarget.Text = this._projMgmt.ProjectFile.Communication.TargetStr;

            // Communication
            string[] s = Strings.Kinds.Split(new char[] { ',' });
            int index = this._projMgmt.ProjectFile.Communication.Kind;
            this.statusComKind.Text = index < s.Length ? s[index] : s[s.Length - 1];

            bool bFillTcpUsb = false;
            // The branch is chosen by comparing the chosen text exactly with "USB" and "TCPIP".
            // While disconnected (_conState 0) the device combo replaces the target text.
            if (string.Equals(this.statusComKind.Text, "USB")) 
            {
                this.statusTarget.Visible = this._conState != 0;
                this.tscbDevices.Visible = this._conState == 0;
                bFillTcpUsb = true;
                if (this.tscbDevices.Visible)
                {
                    this.btnConnection.Enabled = true;
                    if (!this.bgwUsbSearchDevices.IsBusy)
                    {
                        // The USB search starts only if it is not already running, because
                        // RunWorkerAsync throws on a busy worker.
                        this.bgwUsbSearchDevices.RunWorkerAsync();
                    }
                }
            }
            else if (string.Equals(this.statusComKind.Text, "TCPIP")) 
            {
                this.statusTarget.Visible = this._conState != 0;
                this.tscbDevices.Visible = this._conState == 0;
                if (this.tscbDevices.Visible)
                {
                    this.btnConnection.Enabled = true;
                    this.FillTcpDevices(this.statusTarget.Text);
                }
            }
            else
            {
                this.statusTarget.Visible = true;
                this.tscbDevices.Visible = false;
            }

            // Outside USB mode, or when the combo is hidden, any running search is cancelled.
            // IsBusy clears only after the completion event runs on the UI thread, so DoEvents
            // must pump messages inside the loop. The worker may wait up to 2 s before it sees the
            // cancel.
            if (!this.tscbDevices.Visible || !bFillTcpUsb)
            {
                while (this.bgwUsbSearchDevices.IsBusy)
                {
                    this.bgwUsbSearchDevices.CancelAsync();
                    Application.DoEvents();
                }
            }
        }

        /// <summary>
        /// Rebuilds the device combo from the recent hosts stored in the Communication setting and
        /// selects the target. _ignoreDeviceEvent is raised while the items and selection change
        /// and lowered afterwards.
        /// </summary>
        private void FillTcpDevices(string target)
        {
            RainbowConfigSettings settings = RainbowConfigSettings.XmlDeserializeString(QuanoZa.Properties.Settings.Default.Communication);

            this._ignoreDeviceEvent = true;
            ComboBox.ObjectCollection items = this.tscbDevices.Items;
            items.Clear();

            int selectedIndex = -1;
            int index;
            // Hosts are compared case-insensitively. With hosts [a, b] and target "B", index 1 is
            // selected. With target "c", it is added as index 2 and selected, so the combo always
            // shows the target.
            foreach (string item in settings.RecentHosts)
            {
                index = items.Add(new ListItem(item, item, item));
                if (string.Equals(item, target, StringComparison.InvariantCultureIgnoreCase))
                {
                    selectedIndex = index;
                }
            }

            if (selectedIndex < 0)
            {
                selectedIndex = items.Add(new ListItem(target, target, target));
            }

            this.tscbDevices.SelectedIndex = selectedIndex;
            this._ignoreDeviceEvent = false;
        }

        /// <summary>
        /// Searches for usb devices
        /// </summary>
        /// <param name="sender">The source of the event</param>
        /// <param name="e"><see cref="DoWorkEventArgs"/> that contains the event data</param>
        private void bgwUsbSearchDevices_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on a worker thread. It queries the device ids, joined by ';', through a USB COM
            // object created on that thread, until cancellation is requested.
            BackgroundWorker worker = sender as BackgroundWorker;
            if (!object.ReferenceEquals(worker, null))
            {
                RainbowUSB usbConfig = new RainbowUSBClass();
                while (!worker.CancellationPending)
                {
                    // When _fillUsb is false the loop keeps running but reports nothing. The
                    // string travels as UserState to the ProgressChanged handler on the UI thread.
                    if (this._fillUsb)
                    {
                        worker.ReportProgress(0, usbConfig.QueryDeviceIds(";"));
                    }

                    // The second cancel check skips the wait once a cancel is pending. Otherwise
                    // the worker sleeps up to 2 s or until _readDevice is set.
                    if (!worker.CancellationPending)
                    {
                        this._readDevice.WaitOne(2000);
                    }
                }

                // The USB object is released only when the worker leaves the loop through
                // cancellation.
                Marshal.FinalReleaseComObject(usbConfig);
            }
        }

        /// <summary>
        /// Fills the device list with the found usb devices
        /// </summary>
        /// <param name="sender">The source of the event</param>
        /// <param name="e"><see cref="ProgressChangedEventArgs"/> that contains the event data</param>
        private void bgwUsbSearchDevices_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Runs on the UI thread. While _init is true, which covers construction, project reads
            // and disposal, the report is dropped.
            BackgroundWorker worker = sender as BackgroundWorker;
            if (!object.ReferenceEquals(worker, null))
            {
                string s = e.UserState as string;
                if (!this._init && !object.ReferenceEquals(this.tscbDevices, null))
                {
                    ComboBox.ObjectCollection items = this.tscbDevices.Items;
                    this._ignoreDeviceEvent = true;
                    items.Clear();

                    int selectedIndex = -1;
                    string lastDevice = this._projMgmt.ProjectFile.Communication.TargetStr;
                    // The device string is split on ';', and the entry equal to the project's
                    // target, ignoring case, is selected. With "DevA;DevB" and target "devb",
                    // index 1 is selected and the connect button is enabled.
                    if (!string.IsNullOrEmpty(s))
                    {
                        string[] devices = s.Split(new char[] { ';' });
                        int index;
                        foreach (string device in devices)
                        {
                            index = items.Add(new ListItem(device, device, device));
                            if (string.Equals(device, lastDevice, StringComparison.OrdinalIgnoreCase))
                            {
                                selectedIndex = index;
                            }
                        }
                    }

                    // If no device matches, or the report is null or empty, a placeholder with
                    // empty value and NoDevice text is added and selected. The connect button is
                    // then disabled.
                    if (selectedIndex < 0)
                    {
                        selectedIndex = items.Add(new ListItem(string.Empty, Strings.NoDevice, null));
                        this.btnConnection.Enabled = false;
                    }
                    else
                    {
                        this.btnConnection.Enabled = true;
                    }

                    this.tscbDevices.SelectedIndex = selectedIndex;
                    this._ignoreDeviceEvent = false;
                }
            }
        }

        /// <summary>
        /// Sets features depending on the service mode flag
        /// </summary>
        private void SetServiceModeFeatures()
        {
            // Passes the service flag to the controls, then shows or hides menus, tree nodes and
            // dock windows. The result depends on service mode, security level and project
            // features.
            this.ucSettings.Service = this._projMgmt.Service;
            this.ucConfProj.Service = this._projMgmt.Service;
            this.ucDoc.Service = this._projMgmt.Service;
            this.ucWatchPages.Service = this._projMgmt.Service;
            this.ucSchedulers.Service = this._projMgmt.Service;
            this.ucCalendars.Service = this._projMgmt.Service;
            this.ucTrend.Service = this._projMgmt.Service;
            this.ucAlarm.Service = this._projMgmt.Service;
            this.ucLoader.Service = this._projMgmt.Service;

            this.mnuAdvanced.Visible = !this._projMgmt.Service;
            this.mnuSep2.Visible = !this._projMgmt.Service;

            // The web window starts closed in both modes; its menu item is hidden below where the
            // project or the security level has no web.
            this.dwWeb.Close();
            this.mnuWeb.Visible = true;

            if (this._projMgmt.Service)
            {
                // Find searches all tree levels by node key. Only the first match is removed, and
                // missing nodes are skipped.
                TreeNode[] tn = this.tvProject.Nodes.Find("tnConfLang", true);
                if (tn.Length > 0)
                {
                    tn[0].Remove();
                }

                tn = this.tvProject.Nodes.Find("tnConfSec", true);
                if (tn.Length > 0)
                {
                    tn[0].Remove();
                }

                tn = this.tvProject.Nodes.Find("tnEng", true);
                if (tn.Length > 0)
                {
                    tn[0].Remove();
                }

                tn = this.tvProject.Nodes.Find("tnHMI", true);
                if (tn.Length > 0)
                {
                    tn[0].Remove();
                }

                tn = this.tvProject.Nodes.Find("tnLang", true);
                if (tn.Length > 0)
                {
                    tn[0].Remove();
                }

                this.mnuBrowser.Visible = false;
                this.dwBrowser.Close();

                // A negative security level hides the project tree and closes the alarm and web
                // windows. It also closes all tabs except Settings, which stays the only editable
                // document.
                if (this._projMgmt.SecLevel >= 0)
                {
                    this.tvProject.Show();
                    this.dwProject.Open();
                    if (this._projMgmt.HasFeatureAlarm)
                    {
                        this.mnuAlarm.Visible = true;
                        this.dwAlarm.Open();
                    }
                }
                else
                {
                    this.tvProject.Hide();
                    this.dwProject.Close();
                    this.mnuAlarm.Visible = false;
                    this.dwAlarm.Close();
                    this.mnuWeb.Visible = false;
                    this.dwWeb.Close();
                    this.CloseAllTabs(this.tdSettings, true);
                }

                // The protocol window is opened in service mode at every security level.
                this.dwProto.Open();
            }
            else
            {
                this.tvProject.Show();
                this.dwProject.Open();

                // Outside service mode the alarm, browser and web windows follow the project's
                // features.
                if (this._projMgmt.HasFeatureAlarm)
                {
                    this.mnuAlarm.Visible = true;
                    this.dwAlarm.Open();
                }
                else
                {
                    this.mnuAlarm.Visible = false;
                    this.dwAlarm.Close();
                }

                if (this._projMgmt.HasFeatureApplication)
                {
                    this.mnuBrowser.Visible = true;
                    this.dwBrowser.Open();
                }
                else
                {
                    this.mnuBrowser.Visible = false;
                    this.dwBrowser.Close();
                }

                if (!this._projMgmt.HasFeatureWeb)
                {
                    this.mnuWeb.Visible = false;
                    this.dwWeb.Close();
                }
            }

            // The layout is stored after the windows are opened and closed, so it matches the
            // current mode.
            this._layout = this.sandDockManager.GetLayout();
        }

        /// <summary>
        /// Reads project elements and modifies the gui
        /// </summary>
        private void ProjectRead()
        {
            // _init blocks USB combo updates while the project is being read. It is cleared at the
            // end, which also allows them after the first read.
            this._init = true;

            this._projMgmt.CheckProject();
            this._projMgmt.CheckProjectOem();
            // SetStatus runs before SetServiceModeFeatures, which uses the security level and
            // features that the checks above may have changed.
            this.SetStatus();
            this.SetServiceModeFeatures();

            // Service mode releases the window's own cache, and normal mode releases the browser
            // control's cache.
            if (this._projMgmt.Service)
            {
                this._cache.ReleaseObjects();
            }
            else
            {
                this.ucBrowse.CacheFiles.ReleaseObjects();
            }

            this.LoadDocs();

            if (this._projMgmt.Service)
            {
                this._projMgmt.LoadSettingsControl(this.ucSettings);
                this.OpenDoc(this.tdSettings);
            }

            // The title uses the project's folder name, so a project in "Plant1" gives "Plant1 - "
            // plus the assembly title, with " (Light)" in service mode. With an empty folder name
            // the old title stays.
            string title = Path.GetFileName(this._projMgmt.CurrentProjectDirectory);
            if (!string.IsNullOrEmpty(title))
            {
                this.Text = string.Format("{0} - {1}", title, ProjectInfo.AssemblyTitle + (this._projMgmt.Service ? " (Light)" : string.Empty));
                this.tvProject.Nodes["tnProject"].Text = title;
            }

            // The browser starts at the object stored in the project. ProjectSave writes
            // ObjectId.ToString() back to the same field.
            this.ucBrowse.ObjectId = new ObjectId(this._projMgmt.ProjectFile.DataPoints.ObjectId, -1);

            this._init = false;
        }

        /// <summary>
        /// Loads the documents for the current project
        /// </summary>
        private void LoadDocs()
        {
            // Every control's data is loaded, but only windows that are currently docked or
            // floating (DockSituation not None) are started. The alarm cache comes from the
            // browser control's cache, so browse must load first.
            this._projMgmt.LoadProtocolControl(this.ucProto);
            this._projMgmt.LoadBrowseControl(this.ucBrowse);
            this._projMgmt.LoadAlarmControl(this.ucAlarm);
            ProjectManagement.LoadAlarmCache(this.ucAlarm, this.ucBrowse.CacheFiles);

            if (this.dwBrowser.DockSituation != DockSituation.None)
            {
                // The browser and alarm controls count as online only when connected (_conState >
                // 0) and the application runs (_appRun > 0). The initial _appRun of -1 keeps them
                // offline.
                this._projMgmt.StartBrowseControl(this.ucBrowse, this._com, this._conState > 0 && this._appRun > 0);
            }

            if (this.dwAlarm.DockSituation != DockSituation.None)
            {
                ProjectManagement.StartAlarmControl(this.ucAlarm, this._com, this._conState > 0 && this._appRun > 0);
            }

            if (this.dwLoader.DockSituation != DockSituation.None)
            {
                this._projMgmt.LoadLoaderControl(this.ucLoader);
                // The loader gets the connection flag and the raw _appRun value, not a combined
                // flag.
                ProjectManagement.StartLoaderControl(this.ucLoader, this._com, (this._conState > 0), this._appRun);
            }

            if (this.dwWeb.DockSituation != DockSituation.None)
            {
                this.ucWeb.Online = WebOnline();
                this.ucWeb.Device = this._projMgmt.ProjectFile.Communication.TargetStr;
            }
        }

        /// <summary>
        /// Save project with all child documents
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Exception is catched and published to the gui")]
        private void ProjectSave()
        {
            // Everything below runs only if the active tabbed document saves successfully.
            bool ok = this.SaveDoc(this.sandDockManager.ActiveTabbedDocument, true);

            if (ok)
            {
                this._log.WriteLog("Project saved", LogLevel.Info, this.MsgText);

                // Each docked list is saved and its window's modified marker cleared before the
                // project file itself is written.
                this._projMgmt.SaveProtocolControl(this.ucProto);
                RainbowComponents.Functions.ModifiedText(this.dwProto, false);

                this._projMgmt.SaveAlarmControl(this.ucAlarm);
                RainbowComponents.Functions.ModifiedText(this.dwAlarm, false);

                this._projMgmt.SaveLoaderControl(this.ucLoader);
                RainbowComponents.Functions.ModifiedText(this.dwLoader, false);

                this._projMgmt.ProjectFile.DataPoints.ObjectId = this.ucBrowse.ObjectId.ToString();

                // Browser data is saved only when modified. It is then reloaded, with the
                // documentation, so the controls show exactly what was written.
                if (this.ucBrowse.Modified)
                {
                    this._projMgmt.SaveBrowseControl(this.ucBrowse);
                    RainbowComponents.Functions.ModifiedText(this.dwBrowser, false);

                    // reload to use what the user have written
                    this._projMgmt.LoadBrowseControl(this.ucBrowse);
                    this._projMgmt.LoadDocumentationControl(this.ucDoc);
                    this.ucBrowse.UpdateControl();

                    // The new language files are pushed only to trend, archive and HMI documents
                    // that are open. Closed ones get them when they open.
                    if (this.tdTrend.DockSituation != DockSituation.None)
                    {
                        this.ucTrend.LanguageObjectFiles = this.ucBrowse.LanguageObjectFiles;
                        this.ucTrend.LanguageMemberFiles = this.ucBrowse.LanguageMemberFiles;
                        this.ucTrend.InitLanguage();
                    }

                    if (this.tdArchive.DockSituation != DockSituation.None)
                    {
                        this._projMgmt.LoadArchiveFromBrowser(this.ucArchive, this.ucBrowse);
                        this.ucArchive.InitLanguage();
                    }

                    if (this.tdHMI.DockSituation != DockSituation.None)
                    {
                        this.ucHMI.LanguageObjectFiles = this.ucBrowse.LanguageObjectFiles;
                        this.ucHMI.LanguageMemberFiles = this.ucBrowse.LanguageMemberFiles;
                    }
                }

                // The project file is written last, after the object id and the control data
                // above, and the save button is disabled.
                this._projMgmt.ProjectSave();
                this.ChangeSaveButton(false);
            }
        }

        /// <summary>
        /// Adds a project to the list of recent opened projects
        /// </summary>
        /// <param name="strPath">path of the project</param>
        private void AddProjectToList(string strPath)
        {
            // The path is added and moved to the first position, and the list is stored in the
            // user settings. The startup page is refreshed from the same list.
            this._mruMenu.AddFile(strPath);
            this._mruMenu.SetFirstFile(this._mruMenu.FindFilenameNumber(strPath));
            this._mruMenu.SaveToUserSettings();

            this.ucStartup.Files = this._mruMenu.GetFiles();
        }

        /// <summary>
        /// Remove a project from the list of recent opened projects
        /// </summary>
        /// <param name="strPath">path of the project</param>
        private void RemoveProjectFromList(string strPath)
        {
            // Removal is stored at once, and the startup page shows the shortened list.
            this._mruMenu.RemoveFile(strPath);
            this._mruMenu.SaveToUserSettings();

            this.ucStartup.Files = this._mruMenu.GetFiles();
        }

        /// <summary>
        /// Creates a new project
        /// </summary>
        /// <param name="strDst">path of the project</param>
        /// <param name="dcLeave">A <see cref="DockControl"/> that won't be closed</param>
        [SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", Justification = "Return value isn't needed")]
        [SuppressMessage("Microsoft.Globalization", "CA1306:SetLocaleForDataTypes", Justification = "Not needed")]
        private void CreateProject(string strDst, DockControl dcLeave)
        {
            // If closing the tabs other than dcLeave returns false, nothing is created or saved.
            // Otherwise the current project is saved and the connection state set to 0 before the
            // new project replaces it.
            if (this.CloseAllTabs(dcLeave as TabbedDocument, true))
            {
                this.ProjectSave();
                this.EvalConState(0, true, true);

                this._projMgmt.CreateProject(strDst);
                this._projMgmt.CheckProjectOem();
                this._projMgmt.ProjectSave();
                this.ucLoader.Init();
                // ProjectRead runs on the new project, after which the security level is set to -1
                // and the configuration file cleared.
                this.ProjectRead();

                this._projMgmt.SecLevel = -1;
                this._projMgmt.ConfigFile = null;
                this.AddProjectToList(strDst);
            }
        }

        /// <summary>
        /// Creates a new project
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", Justification = "Return value isn't needed")]
        [SuppressMessage("Microsoft.Globalization", "CA1306:SetLocaleForDataTypes", Justification = "Not needed")]
        private void CreateProject()
        {
            // With CloseOnLoad set, no document is kept open. Otherwise the startup page stays
            // open.
            DockControl dcLeave = QuanoZa.Properties.Settings.Default.CloseOnLoad ? null : (DockControl)this.tdStartup;
            this.CreateProject(dcLeave);
        }

        /// <summary>
        /// Checks if a project is already opened
        /// </summary>
        /// <param name="strPath">path of the project</param>
        /// <returns>true, if the projet went opened, otherwise false</returns>
        private bool IsProjectLoaded(string strPath)
        {
            // Ordinal, case-sensitive comparison with no path normalization, so "C:\P" and "c:\p"
            // count as different projects.
            return this._projMgmt.CurrentProjectDirectory == strPath;
        }
    }
}
