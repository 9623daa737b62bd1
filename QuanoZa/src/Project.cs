/*
 * A main window form for editing a project and working with a target device. It holds docking tool
 * windows, a set of tabbed editor documents and toolbars for connecting, starting or stopping the
 * target application and managing project files. The constructor reads the start-up wait settings,
 * creates the helper objects and the recent-projects menu, and applies the current style to the
 * child controls. Most tab commands look up the selected TabbedDocument by Guid and forward the
 * call to the user control it hosts. Import and export move whole project folders as zip archives
 * through the temp directory. Closing is cancelled while unsaved documents remain; otherwise the
 * form deactivates the controls and disconnects.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Runtime.Serialization.Formatters.Soap;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using RainbowComponents;
using RainbowComponents.Tools;
using TD.SandDock;
using RAINBOWAPPLICATIONSRVLib;
using RAINBOWOBJECTHANDLERSRVLib;
using EvveDex;

namespace QuanoZa
{
    public sealed partial class Project : Form
    {
        #region Fields

        private IContainer components;
        private ToolStripSplitButton btnConnection;
        private ToolStripStatusLabel statusComKind;
        private ToolStripMenuItem menuDisconnect;
        private ToolStripMenuItem menuConnect;
        private ToolStripStatusLabel statusTarget;
        private ToolStripSplitButton btnAppState;
        private ToolStripMenuItem menuAppStart;
        private ToolStripMenuItem menuAppStop;
        private ImageList ilProject;
        private HelpProviderEx helpProvider;
        private ContextMenuStrip ctxDocMenu;
        private ToolStripMenuItem btnCloseTab;
        private ToolStripMenuItem btnCloseOtherTabs;
        private ToolStripMenuItem btnCloseAllTabs;
        private SandDockManager sandDockManager;
        private DockableWindow dwProto;
        private DockableWindow dwAlarm;
        private DockableWindow dwBrowser;
        private ProtocolControl ucProto;
        private BrowseControl ucBrowse;
        private ToolStripEx tsMain;
        private ToolStripButton btnNew;
        private ToolStripButton btnOpen;
        private ToolStripButton btnSave;
        private ToolStripButton btnSaveAll;
        private ToolStripMenuItem btnSaveTab;
        private ToolStripMenuItem btnFloat;
        private ToolStripMenuItem btnDock;
        private ToolStripMenuItem btnAutoHide;
        private ContextMenuStrip ctxWindow;
        private AlarmControl ucAlarm;
        private DockableWindow dwLoader;
        private LoaderControl ucLoader;
        private ToolStripDropDownButton btnMenu;
        private ToolStripMenuItem btnMnuProject;
        private ToolStripMenuItem btnMnuNew;
        private ToolStripMenuItem btnMnuOpen;
        private ToolStripMenuItem btnMnuSave;
        private ToolStripMenuItem btnMnuSaveAs;
        private ToolStripMenuItem btnMnuSaveAll;
        private ToolStripMenuItem btnMnuHelp;
        private ToolStripMenuItem btnMnuHelpContents;
        private ToolStripMenuItem btnMnuHelpIndex;
        private ToolStripMenuItem btnMnuHelpSearch;
        private ToolStripMenuItem btnMnuHelpExtra;
        private ToolStripMenuItem btnAbout;
        private ToolStripMenuItem btnMnuRecentProject;
        private ToolStripMenuItem btnMnuRecentProjectList;
        private ToolStripMenuItem btnExit;
        private ToolStripProgressBar prbProject;
        private ToolStripSeparator toolStripSeparator2;
        private ContextMenuStrip ctxProject;
        private ToolStripMenuItem btnProjectRename;
        private ToolStripStatusLabel statusCommunication;
        private ToolStripStatusLabel statusApplication;
        private DockableWindow dwWeb;
        private ToolStripMenuItem mnuAdvanced;
        private ToolStripMenuItem mnuLoadBSP;
        private DocumentContainer dcEdit;
        private TabbedDocument tdSettings;
        private TabbedDocument tdConfProj;
        private ConfigProjectControl ucConfProj;
        private TabbedDocument tdConfSecurity;
        private ConfigSecurityControl ucConfigSecurity;
        private TabbedDocument tdConfLang;
        private ConfigLanguagesControl ucConfLang;
        private TabbedDocument tdFootNote;
        private FootNoteControl ucFoot;
        private TabbedDocument tdTime;
        private TimeControl ucTime;
        private TabbedDocument tdDiag;
        private DiagnosticsControl ucDiag;
        private TabbedDocument tdParam;
        private ParameterLoadControl ucParam;
        private TabbedDocument tdDocDP;
        private DocumentationControl ucDoc;
        private TabbedDocument tdLang;
        private MappingControl ucMap;
        private TabbedDocument tdHMI;
        private HmiControl ucHMI;
        private TabbedDocument tdTrend;
        private TrendControl ucTrend;
        private ToolStripMenuItem btnMnuView;
        private ToolStripMenuItem mnuBrowser;
        private ToolStripMenuItem mnuAlarm;
        private ToolStripMenuItem mnuProtocol;
        private ToolStripMenuItem mnuLoader;
        private ToolStripMenuItem mnuWeb;
        private DockContainer dcTool;
        private WebControl ucWeb;
        private TabbedDocument tdArchive;
        private ArchiveControl ucArchive;
        private ToolStripContainer tscProject;
        private ToolStripEx tsConnection;
        private ToolStripMenuItem btnMnuRestoreLayout;
        private TabbedDocument tdStartup;
        private StartupControl ucStartup;
        private ToolStripButton btnStartup;
        private OpenFileDialog dlgOpen;
        private ToolStripMenuItem mnuStartup;
        private ToolStripMenuItem mnuSettings;
        private ToolStripComboBox tscbDevices;
        private BackgroundWorker bgwUsbSearchDevices;
        private ToolStripSeparator sep3;
        private ToolStripMenuItem btnFloatTab;
        private ToolStripMenuItem btnDockTab;
        private FolderBrowserDialog dlgFolderBrowser;
        private ToolStripMenuItem mnuCreateConfig;
        private ToolStripSeparator mnuSep1;
        private ToolStripSeparator mnuSep2;
        private ToolStripSeparator mnuSepView2;
        private ToolStripSeparator mnuSep3;
        private ToolStripSeparator mnuSep4;
        private ToolStripSeparator mnuSep10;
        private ToolStripSeparator mnuSep11;
        private ToolStripSeparator mnuSepCon1;
        private TabbedDocument tdWatchPages;
        private WatchPagesControl ucWatchPages;
        private TabbedDocument tdSchedulers;
        private SchedulersControl ucSchedulers;
        private TabbedDocument tdCalendars;
        private CalendarsControl ucCalendars;
        private DockContainer dcProject;
        private DockableWindow dwProject;
        private TreeView tvProject;
        private ToolTip toolTip;
        private SettingsControl ucSettings;
        private ToolStripMenuItem mnuChangeLog;
        private ToolStripSeparator mnuAdvSep1;
        private ToolStripMenuItem mnuSnippetHMI;
        private ToolStripMenuItem mnuEditSystem;
        private ToolStripButton tsbUndo;
        private ToolStripButton tsbRedo;
        private ToolStripSeparator mnuSep12;
        private ToolStripMenuItem mnuShowDialogs;
        private BackgroundWorker bgwObjectHandler;
        private ToolStripLabel tslblMessage;
        private ToolStripSeparator mnuSep03;
        private ToolStripMenuItem mnuImport;
        private ToolStripMenuItem mnuExport;
        private ToolStripSeparator mnuSep01;
        private ToolStripSeparator mnuSep02;
        private ToolStripMenuItem mnuApplication;
        private ToolStripMenuItem mnuApplicationStart;
        private ToolStripMenuItem mnuApplicationStop;
        private ToolStripSeparator mnuSep5;

        /// <summary>
        /// Three-way connection state, so a state that is not yet known can be kept apart from a
        /// confirmed disconnect.
        /// </summary>
        private enum ConState
        {
            Connected,
            Disconnected,
            Undefined
        }

        private readonly LogWriter _log;

        private int _conState;
        private int _appRun;
        private ConState _connStatus;
        /// <summary>
        /// Filled from the WaitDebugApp setting. Int32.TryParse writes 0 when the setting is empty
        /// or not numeric, so a bad value becomes a zero wait rather than an error.
        /// </summary>
        private int _startAppTio;
        /// <summary>
        /// Filled the same way from WaitRunningApp, and becomes 0 if that setting cannot be parsed.
        /// </summary>
        private int _timeoutApp;
        /// <summary>
        /// Text template set in the constructor: $-delimited placeholders followed by one named
        /// entry per line, each with a bracketed unit tag.
        /// </summary>
        private string _layout;
        /// <summary>
        /// Set to false by the constructor and not set anywhere else in this file.
        /// </summary>
        private bool _init;

        /// <summary>
        /// Handles to the communication, object-handler, state, loader, cache and HMI objects. The
        /// constructor sets all of them to null, and nothing in this file creates them.
        /// </summary>
        private RAINBOWCOMHANDLERLib.RainbowCommunication _com;
        private RAINBOWOBJECTHANDLERSRVLib.RainbowObjectHandler _obh;
        private RAINBOWOBJECTHANDLERSRVLib.RainbowInformation _info;
        private RAINBOWAPPLICATIONSRVLib.RainbowState _state;
        private RAINBOWAPPLICATIONSRVLib.RainbowLoader _load;
        private CacheFiles _cache;
        private EVVEDEXMANAGERSRVLib.RainbowHMI _hmi;

        /// <summary>
        /// Owns the current project. Its ProjFile path is read by export, new-project and save-tab.
        /// </summary>
        private readonly ProjectManagement _projMgmt;
        /// <summary>
        /// Last dock control raised through DockControlActivated. The auto-hide command acts on it,
        /// and it stays null until some dock control is activated.
        /// </summary>
        private DockControl _lastActivatedWindow;
        /// <summary>
        /// Created in the signalled state. The board-file loader only checks that it is non-null.
        /// </summary>
        private readonly System.Threading.AutoResetEvent _readDevice;
        /// <summary>
        /// While true, the board-file load command returns at once without opening a dialog.
        /// </summary>
        private bool _ignoreDeviceEvent;
        private bool _fillUsb;

        /// <summary>
        /// Recent-projects submenu that holds up to eight entries; clicking an entry calls
        /// OnMruFile.
        /// </summary>
        private readonly MruStripMenu _mruMenu;
        private readonly PersistWindowState _windowState;

        private readonly MessageForm _dlgLost;
        private Guid _currentChangeLogGuid;
        /// <summary>
        /// Created in the constructor and disposed at the end of FormClosing.
        /// </summary>
        private NotificationServiceBus _notificationServiceBus;
        private EventHandler<ConnectionEventArgs> _connectionChanged;
        #endregion

        #region Constructors

        public Project()
        {
            // Must run first, because every following step uses designer-created menu items and
            // controls, including the style pass that sets wallpapers on child controls.
            InitializeComponent();

            _init = false;
            // TryParse leaves the field at 0 on failure, so no exception escapes the constructor
            // here.
            Int32.TryParse(Properties.AppSettings.Default.WaitDebugApp, out _startAppTio);
            Int32.TryParse(Properties.AppSettings.Default.WaitRunningApp, out _timeoutApp);

            _notificationServiceBus = new NotificationServiceBus();
            _log = new LogWriter();
            _projMgmt = new ProjectManagement();
            // Starts signalled (true), so the first wait on it passes without a prior Set.
            _readDevice = new System.Threading.AutoResetEvent(true);

            // Both the configuration menu and the settings menu of this registration point to the
            // same mnuSettings item.
            var rd = new ToolBaseDockable.RegisterDock
                         {
                             ConfMenu = mnuSettings,
                             SettMenu = mnuSettings
                         };
            // The settings group lists the settings item together with three separators, so they
            // can be handled as one set.
            rd.Settings.AddRange(new List<ToolStripItem>() { mnuSettings, mnuSep10, mnuSep11, mnuSep12 });
            // Stored under the key "frmProject"; a second assignment with the same key would
            // replace this entry, not add one.
            _registeredDocs["frmProject"] = rd;

            // All external handles start as null, so any code that uses them has to run only after
            // they are assigned.
            _com = null;
            _obh = null;
            _info = null;
            _state = null;
            _load = null;
            _cache = null;
            _hmi = null;
            _layout = "Company=$Company$\nName=$ProjName$\nHost=$Host$\nProtocol=$Protocol$\nTime=$ScrapScanTime$\n" +
                      "Standard [Percentage]\nHardware [Count]\nBootFirmware [Count]\nSystemFirmware [Count]\n" +
                      "EprUsed [Count]\nEprToyUsed [Count]\nEprSysUsed [Count]\nRamUsed [Count]\nStack [Count]\n" +
                      "EprDefective [Count]\nEprSysDefective [Count]\nEprToyDefective [Count]\nEprWear [Percentage]\n" +
                      "EprToyWear [Percentage]\nEprSysWear [Percentage]\nEprCycle [Count]\nEprToyCycle [Count]\n" +
                      "EprSysCycle [Count]\nEprAct [Count]\nEprErr [Count]";
            _dlgLost = new MessageForm();

            _windowState = new PersistWindowState { Parent = this };
            // Eight is the size limit passed to the recent-projects menu.
            _mruMenu = new MruStripMenu(btnMnuRecentProjectList, new MruStripMenu.ClickedHandler(OnMruFile), 8);

            // Make the style also available to the child user controls
            AdjustStyle(new StyleChangedEventArgs(StyleManager.Style));

            // A separator line followed by a timestamped start entry, written to the log only and
            // not shown to the user.
            _log.Log("---------------------------------------------", LogType.NOTICE, LogVisible.NO);
            _log.Log("Starting RainbowStudio at {0}", LogType.NOTICE, LogVisible.NO, DateTime.Now);
        }

        #endregion

        #region Form events

        /// <summary>
        /// CheckUnsavedDocuments returning true means the user chose not to close yet, so the close
        /// is cancelled before any cleanup happens.
        /// </summary>
        private void Project_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (CheckUnsavedDocuments())
            {
                e.Cancel = true;
                return;
            }

            try
            {
                // Cached binary and CSV files are removed first. Any exception in this block,
                // including one from the cache, is logged and the close goes on.
                _cache.ClearBinaryFiles();
                _cache.ClearCsvFiles();

                // Every listed control is deactivated before Disconnect, so none of them is still
                // active when the connection goes away.
                ucAlarm.Deactivate();
                ucDoc.Deactivate();
                ucMap.Deactivate();
                ucProto.Deactivate();
                ucTrend.Deactivate();
                ucHMI.Deactivate();
                ucDiag.Deactivate();
                ucLoader.Deactivate();
                ucBrowse.Deactivate();

                Disconnect();
                // Handles window messages already queued by the deactivations and the disconnect
                // while the form still exists.
                Application.DoEvents();
            }
            catch (Exception err)
            {
                _log.Log("Error while closing RainbowStudio: {0}", LogType.ERROR, LogVisible.NO, err.Message);
            }

            // These steps sit outside the try, so they run even when cleanup failed.
            _log.Log("Finished RainbowStudio at {0}", LogType.NOTICE, LogVisible.NO, DateTime.Now);
            if (_notificationServiceBus != null)
            {
                _notificationServiceBus.Dispose();
            }
            // Called last, after the notification bus has been disposed.
            UpdateRecentDocumentsList(-1);
        }

        private void Project_KeyDown(object sender, KeyEventArgs e)
        {
            // F10 moves focus to the project selector. SuppressKeyPress keeps the key from being
            // passed on as a key press.
            if (e.KeyData == Keys.F10)
            {
                cbxProjects.Focus();
                e.SuppressKeyPress = true;
            }
        }

        private void DockContainer_Zoom(object sender, DockingZoomEventArgs e)
        {
            DockContainer dc = sender as DockContainer;
            if (dc == null) return;
        }

        private void DockableWindow_Activated(object sender, EventArgs e)
        {
            DockableWindow dw = sender as DockableWindow;
            if (dw == null) return;
        }

        private void DockableWindow_Deactivate(object sender, EventArgs e)
        {
            DockableWindow dw = sender as DockableWindow;
            if (dw == null) return;
        }
        #endregion

        #region ToolStripMenuItem.Events

        private void btnAbout_Click(object sender, EventArgs e)
        {
            // The dialog is modal to this form and blocks until it is closed.
            _aboutDlg.Owner = this;
            _aboutDlg.ShowDialog(this);
        }

        /// <summary>
        /// Each separate if compares the selected tab's Guid with one known tab and docks the
        /// control hosted in it; for example, selecting tdLang docks ucMap. With no tab selected,
        /// nothing happens.
        /// </summary>
        private void btnDock_Click(object sender, EventArgs e)
        {
            TabbedDocument td = tdPage.SelectedDocument as TabbedDocument;
            if (td == null) return;

            if (td.Guid == tdHMI.Guid) ucHMI.Dock();
            if (td.Guid == tdLang.Guid) ucMap.Dock();
            if (td.Guid == tdConfLang.Guid) ucConfLang.Dock();
            if (td.Guid == tdConfProj.Guid) ucConfProj.Dock();
            if (td.Guid == tdConfSecurity.Guid) ucConfigSecurity.Dock();
            if (td.Guid == tdTime.Guid) ucTime.Dock();
            if (td.Guid == tdArchive.Guid) ucArchive.Dock();
            if (td.Guid == tdDiag.Guid) ucDiag.Dock();
            if (td.Guid == tdParam.Guid) ucParam.Dock();
            if (td.Guid == tdTrend.Guid) ucTrend.Dock();
            if (td.Guid == tdDocDP.Guid) ucDoc.Dock();
            if (td.Guid == tdStartup.Guid) ucStartup.Dock();
            if (td.Guid == tdFootNote.Guid) ucFoot.Dock();
            if (td.Guid == tdWatchPages.Guid) ucWatchPages.Dock();
            if (td.Guid == tdSchedulers.Guid) ucSchedulers.Dock();
            if (td.Guid == tdCalendars.Guid) ucCalendars.Dock();
            if (td.Guid == tdSettings.Guid) ucSettings.Dock();
        }

        /// <summary>
        /// Same Guid-to-control mapping as btnDock_Click, but each matching control is asked to
        /// float.
        /// </summary>
        private void btnFloat_Click(object sender, EventArgs e)
        {
            TabbedDocument td = tdPage.SelectedDocument as TabbedDocument;
            if (td == null) return;

            if (td.Guid == tdHMI.Guid) ucHMI.Float();
            if (td.Guid == tdLang.Guid) ucMap.Float();
            if (td.Guid == tdConfLang.Guid) ucConfLang.Float();
            if (td.Guid == tdConfProj.Guid) ucConfProj.Float();
            if (td.Guid == tdConfSecurity.Guid) ucConfigSecurity.Float();
            if (td.Guid == tdTime.Guid) ucTime.Float();
            if (td.Guid == tdArchive.Guid) ucArchive.Float();
            if (td.Guid == tdDiag.Guid) ucDiag.Float();
            if (td.Guid == tdParam.Guid) ucParam.Float();
            if (td.Guid == tdTrend.Guid) ucTrend.Float();
            if (td.Guid == tdDocDP.Guid) ucDoc.Float();
            if (td.Guid == tdStartup.Guid) ucStartup.Float();
            if (td.Guid == tdFootNote.Guid) ucFoot.Float();
            if (td.Guid == tdWatchPages.Guid) ucWatchPages.Float();
            if (td.Guid == tdSchedulers.Guid) ucSchedulers.Float();
            if (td.Guid == tdCalendars.Guid) ucCalendars.Float();
            if (td.Guid == tdSettings.Guid) ucSettings.Float();
        }

        /// <summary>
        /// Unlike btnFloat_Click, this floats the tab container itself instead of calling the
        /// hosted control.
        /// </summary>
        private void btnFloatTab_Click(object sender, EventArgs e)
        {
            TabbedDocument td = tdPage.SelectedDocument as TabbedDocument;
            if (td != null) td.Float = true;
        }

        /// <summary>
        /// Puts the selected tab back into the tab strip by clearing its Float flag.
        /// </summary>
        private void btnDockTab_Click(object sender, EventArgs e)
        {
            TabbedDocument td = tdPage.SelectedDocument as TabbedDocument;
            if (td != null) td.Float = false;
        }

        private void btnAutoHide_Click(object sender, EventArgs e)
        {
            // Uses the first child of the last activated window as the dockable. The as-cast
            // yields null when that child is not a BaseDockable.
            if (_lastActivatedWindow != null) SetAutoHideState(_lastActivatedWindow.Controls[0] as BaseDockable);
        }

        private void btnHelpExtra_Click(object sender, EventArgs e)
        {
            // The help page path is built under the current directory's Help folder. If that file
            // is missing, the click does nothing.
            string file = DirectoryEx.CurrentDirectory + @"\Help\Unterstuetzung.html";
            if (File.Exists(file))
            {
                // Process.Start on an .html file opens it with the shell's default handler.
                Process.Start(file);
            }
        }

        private void btnCloseTab_Click(object sender, EventArgs e)
        {
            TabbedDocument td = tdPage.SelectedDocument as TabbedDocument;
            if (td == null) return;
            td.Close();
        }

        private void btnCloseOtherTabs_Click(object sender, EventArgs e)
        {
            TabbedDocument td = tdPage.SelectedDocument as TabbedDocument;

            // Goes through the DockControl siblings of the control that opened the context menu
            // and skips the one whose Guid matches the selected tab. ToList takes a snapshot
            // first, because closing a tab changes the Controls collection while it is being
            // enumerated.
            foreach (DockControl dc in ctxDocMenu.SourceControl.Parent.Controls.OfType<DockControl>().Where(x => x.Guid != td.Guid).ToList())
            {
                dc.TabbedDocument.Close();
            }
        }

        private void btnCloseAllTabs_Click(object sender, EventArgs e)
        {
            // Same snapshot-then-close loop as the close-other-tabs handler, with no tab excluded.
            foreach (DockControl dc in ctxDocMenu.SourceControl.Parent.Controls.OfType<DockControl>().ToList())
            {
                dc.TabbedDocument.Close();
            }
        }

        private void mnuCreateConfig_Click(object sender, EventArgs e)
        {
            if (dlgFolderBrowser.ShowDialog(this) == DialogResult.OK)
            {
                // The device configuration is only created after the user confirms a folder;
                // cancelling does nothing.
                _projMgmt.CreateDeviceConfig(dlgFolderBrowser.SelectedPath);
            }
        }

        /// <summary>
        /// Imports an archive in several steps. It copies the archive into the temp directory and
        /// unpacks it there, then lets the user choose a target folder and moves the unpacked
        /// project folder into it.
        /// </summary>
        private void mnuImport_Click(object sender, EventArgs e)
        {
            dlgOpen.Title = Properties.Resources.ImportProject;

            if (dlgOpen.ShowDialog(this) == DialogResult.OK)
            {
                string fileName = Path.GetFileName(dlgOpen.FileName);
                // The file name is appended directly to this directory string, so the string has
                // to end with a path separator.
                string tempDirectory = new FileInfo(Path.GetTempPath()).FullName;
                string pathFile = tempDirectory + fileName;

                // Any copy left from an earlier import is deleted first, so the copy below does
                // not collide with it.
                if (FileEx.FileExist(pathFile))
                {
                    File.Delete(pathFile);
                }
                // If the copy fails, the import stops here and nothing is unpacked.
                if (!CopyFile(dlgOpen.FileName, pathFile))
                {
                    return;
                }
                try
                {
                    FastZip fastZip = new FastZip();

                    // An empty filter unpacks every entry into the temp directory itself, so the
                    // project folder ends up next to the copied archive.
                    fastZip.ExtractZip(tempDirectory + fileName, tempDirectory, "");

                    // The archive extension is swapped for the project extension. For an archive
                    // named Plant plus the archive extension, fileName becomes Plant plus the
                    // project extension. Removing that extension later gives the folder name
                    // Plant.
                    fileName = fileName.Replace(FileExtensions.SakuraxExt, FileExtensions.RainbowPrjExt);
                    dlgFolderBrowser.RootFolder = Environment.SpecialFolder.Desktop;

                    // If the folder dialog is cancelled, nothing is moved, and only the temp
                    // archive is deleted further down.
                    if (dlgFolderBrowser.ShowDialog(this) == DialogResult.OK)
                        if (FileEx.FileExist(dlgFolderBrowser.SelectedPath + FileExtensions.BackSlash + fileName))
                            if (DialogResult.Yes == MessageBoxEx.Show(Properties.Resources.ProjectExistOverwrite, Properties.Resources.Question, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                            {
                                // Overwrite case: the existing project folder is moved aside to a
                                // folder called NewDirectoryName in the same place, and any
                                // earlier folder of that name is deleted first.
                                string newPath = dlgFolderBrowser.SelectedPath + FileExtensions.BackSlash + FileExtensions.NewDirectoryName;

                                if (Directory.Exists(newPath))
                                {
                                    Directory.Delete(newPath, true);
                                }

                                // The old folder must be moved away before the unpacked one takes
                                // its name, because Directory.Move fails if the target exists.
                                Directory.Move(dlgFolderBrowser.SelectedPath + FileExtensions.BackSlash + fileName.Replace(FileExtensions.RainbowPrjExt, String.Empty), newPath);
                                Directory.Move(tempDirectory + fileName.Replace(FileExtensions.RainbowPrjExt, String.Empty), dlgFolderBrowser.SelectedPath + FileExtensions.BackSlash + fileName.Replace(FileExtensions.RainbowPrjExt, String.Empty));

                                MessageBoxEx.Show(Properties.Resources.ProjectImported, Properties.Resources.ImportProject, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                            else
                            {
                                // Keep case: the existing folder is renamed to
                                // Plant_<NewDirectoryName>_<timestamp> in DateFormat, so the old
                                // project stays and the unpacked one takes the plain name.
                                string newPath = $"{dlgFolderBrowser.SelectedPath}\\{fileName.Replace(FileExtensions.RainbowPrjExt, $"_{FileExtensions.NewDirectoryName}_{DateTime.Now.ToString(FileExtensions.DateFormat)}")}";

                                Directory.Move(dlgFolderBrowser.SelectedPath + FileExtensions.BackSlash + fileName.Replace(FileExtensions.RainbowPrjExt, String.Empty), newPath);
                                Directory.Move(tempDirectory + fileName.Replace(FileExtensions.RainbowPrjExt, String.Empty), dlgFolderBrowser.SelectedPath + FileExtensions.BackSlash + fileName.Replace(FileExtensions.RainbowPrjExt, String.Empty));

                                MessageBoxEx.Show(Properties.Resources.ProjectImported, Properties.Resources.ImportProject, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                        else
                        {
                            // No project of that name exists, so the unpacked project is moved
                            // from temp into the chosen folder.
                            string newPath = $"{dlgFolderBrowser.SelectedPath}\\{fileName.Replace(FileExtensions.RainbowPrjExt, String.Empty)}";

                            Directory.Move(tempDirectory + fileName.Replace(FileExtensions.RainbowPrjExt, String.Empty), newPath);

                            MessageBoxEx.Show(Properties.Resources.ProjectImported, Properties.Resources.ImportProject, MessageBoxButtons.OK, MessageBoxIcon.Information);

                        }

                    // Removes the copied archive from temp once the import has finished.
                    if (FileEx.FileExist(pathFile))
                    {
                        File.Delete(pathFile);
                    }
                }
                catch (System.Threading.ThreadAbortException)
                {
                }
                catch (Exception f)
                {
                    // Other failures are logged and shown to the user as a warning built from
                    // resource strings plus the exception message.
                    _log.Log("ERROR in ProjectManagement.reloadProject() Excepion " + f.Message, LogType.ERROR, LogVisible.NO);
                    var resx = new System.ComponentModel.ComponentResourceManager(typeof(Project));
                    MessageBoxEx.Show(this, resx.GetString("tsmLoadProject.Text") + " " + resx.GetString("msgFailed") + " : " + f.Message, Properties.Resources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        private void mnuExport_Click(object sender, EventArgs e)
        {
            // Export: the archive is named after the chosen folder and placed in that folder's
            // parent. For example, choosing C:\Work\Plant gives C:\Work\Plant plus the archive
            // extension.
            if (dlgFolderBrowser.ShowDialog(this) == DialogResult.OK)
            {
                string pathDir = dlgFolderBrowser.SelectedPath;
                DirectoryInfo dirInfo = new DirectoryInfo(pathDir);
                var exportFile = dirInfo.Name;
                var dirName = exportFile + FileExtensions.SakuraxExt;
                string parentDirectory = new DirectoryInfo(pathDir).Parent.FullName;
                string pathFile = parentDirectory + FileExtensions.BackSlash + dirName;
                // An existing archive with that name is deleted, so it is replaced and not
                // appended to.
                if (File.Exists(pathFile))
                {
                    File.Delete(pathFile);
                }
                try
                {
                    FastZip fastZip = new FastZip();
                    // The files come from the directory that holds the current project file, not
                    // from the chosen folder; the chosen folder only sets the archive's name and
                    // location.
                    string sourceDirectory = new DirectoryInfo(_projMgmt.ProjFile).Directory.FullName;

                    fastZip.Password = "";
                    // Empty subfolders are kept in the archive, and Dynamic switches to Zip64
                    // records only when sizes require it.
                    fastZip.CreateEmptyDirectories = true;
                    fastZip.UseZip64 = UseZip64.Dynamic;

                    // Recursive, with null file and directory filters, so the whole project
                    // directory tree is packed.
                    fastZip.CreateZip(pathFile, sourceDirectory, true, null, null);
                }
                catch (System.Threading.ThreadAbortException)
                {
                    // On a thread abort, the application status is set to stopped and the
                    // disconnect handling runs.
                    SetAppStatus(AppStatus.STOP);
                    DisconnectEvent();
                }
                catch (Exception f)
                {
                    // Other failures are logged and reported with the same warning text that the
                    // import uses.
                    _log.Log("ERROR in ProjectManagement.reloadProject() Excepion " + f.Message, LogType.ERROR, LogVisible.NO);
                    ComponentResourceManager resx = new ComponentResourceManager(typeof(Project));
                    MessageBoxEx.Show(this, resx.GetString("tsmLoadProject.Text") + @" " + resx.GetString("msgFailed") + @" : " + f.Message,
                        Properties.Resources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

            }
        }

        #endregion
        #region ToolStrip.Events

        private void btnConnect_Click(object sender, EventArgs e)
        {
            Connect();
        }

        private void btnDisconnect_Click(object sender, EventArgs e)
        {
            Disconnect();
        }

        private void btnAppStart_Click(object sender, EventArgs e)
        {
            // Start and stop both go through SetTargetApplication, differing only in the requested
            // action.
            SetTargetApplication(RainbowApplication.Start);
        }

        private void btnAppStop_Click(object sender, EventArgs e)
        {
            SetTargetApplication(RainbowApplication.Stop);
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            // Stops before re-initialising if the user keeps unsaved documents open.
            if (CheckUnsavedDocuments()) return;
            _projMgmt.InitProject();
            var resx = new ComponentResourceManager(typeof(Project));
            // The status strip shows the new project file's name followed by a localized message.
            tslblMessage.Text = $"{Path.GetFileName(_projMgmt.ProjFile)} - {resx.GetString("tslMessage.Text")}";
        }

        private void btnOpen_Click(object sender, EventArgs e)
        {
            dlgOpen.Title = Properties.Resources.OpenProject;

            // The open dialog is shown without an owner. OpenProject runs only when the user
            // confirms a file.
            if (dlgOpen.ShowDialog() == DialogResult.OK)
            {
                OpenProject(dlgOpen.FileName);
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            ActiveDocSave();
        }

        private void btnSaveAll_Click(object sender, EventArgs e)
        {
            // Saves every document first, then clears the cached binary and CSV files.
            DocSavesAll();

            _cache.ClearBinaryFiles();
            _cache.ClearCsvFiles();
        }

        private void btnSaveTab_Click(object sender, EventArgs e)
        {
            TabbedDocument tab = tdPage.SelectedDocument as TabbedDocument;

            var resx = new ComponentResourceManager(typeof(Project));
            var message = resx.GetString("msgFileDoesntExist");
            var msg = resx.GetString("Warning");

            // Nothing is saved when no tab is selected or no project file is set; the user sees a
            // notice and the method returns.
            if (tab == null || _projMgmt.ProjFile == String.Empty)
            {
                MessageBoxEx.Show(message, msg, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // Same Guid-to-control mapping as the dock and float handlers; only the control hosted
            // in the selected tab saves.
            if (tab.Guid == tdHMI.Guid) ucHMI.Save();
            if (tab.Guid == tdLang.Guid) ucMap.Save();
            if (tab.Guid == tdConfLang.Guid) ucConfLang.Save();
            if (tab.Guid == tdConfProj.Guid) ucConfProj.Save();
            if (tab.Guid == tdConfSecurity.Guid) ucConfigSecurity.Save();
            if (tab.Guid == tdTime.Guid) ucTime.Save();
            if (tab.Guid == tdArchive.Guid) ucArchive.Save();
            if (tab.Guid == tdParam.Guid) ucParam.Save();
            if (tab.Guid == tdTrend.Guid) ucTrend.Save();
            if (tab.Guid == tdDocDP.Guid) ucDoc.Save();
            if (tab.Guid == tdStartup.Guid) ucStartup.Save();
            if (tab.Guid == tdFootNote.Guid) ucFoot.Save();
            if (tab.Guid == tdWatchPages.Guid) ucWatchPages.Save();
            if (tab.Guid == tdSchedulers.Guid) ucSchedulers.Save();
            if (tab.Guid == tdCalendars.Guid) ucCalendars.Save();
            if (tab.Guid == tdSettings.Guid) ucSettings.Save();
        }

        private void btnProjectRename_Click(object sender, EventArgs e)
        {
            // Rename means editing the label of the root tree node. With an empty tree, nothing
            // happens.
            if (tvProject.Nodes.Count > 0)
            {
                tvProject.SelectedNode = tvProject.Nodes[0];
                tvProject.SelectedNode.BeginEdit();
            }
        }

        private void mnuSnippetHMI_Click(object sender, EventArgs e)
        {
            // Opens the snippet file from the install directory with its default shell handler.
            Process.Start(FileHelper.GetPathInInstallDir(FileExtensions.SnippetEDF2K));
        }

        private void mnuLoadBSP_Click(object sender, EventArgs e)
        {
            // Three guards run in order: device events are being ignored, the device signal is
            // missing, or no device is chosen in the combo box. Any of these ends the command
            // before a file dialog appears.
            if (_ignoreDeviceEvent || _readDevice == null)
            {
                return;
            }
            if (tscbDevices.Text == String.Empty)
            {
                return;
            }
            if (dlgOpen.ShowDialog() == DialogResult.OK)
            {
                // FileLoad runs only after the user confirms a file.
                FileLoad(dlgOpen.FileName);
            }
        }

        private void mnuChangeLog_Click(object sender, EventArgs e)
        {
            ChangeLog dlgChangeLog = new ChangeLog();
            // The change log dialog is modal and has no owner set.
            dlgChangeLog.ShowDialog();
        }

        private void mnuAdvanced_EnabledChanged(object sender, EventArgs e)
        {
        }
        #endregion

        #region Events

        /// <summary>
        /// The list is filled from the event's settings first, then the event's project file is
        /// moved to the top.
        /// </summary>
        void MruSetText(MruEvent e)
        {
            _mruMenu.SetFile(e.Settings);
            _mruMenu.SetFirstFile(e.ProjFile);
        }

        #endregion

        #region Methods

        private void AdjustStyle(StyleChangedEventArgs e)
        {
            // Standard wallpaper for language and settings
            ImageStyle im = e.Images;
            // The language wallpaper is reused for both the mapping and browse controls; the
            // settings control takes two separate wallpapers.
            ucMap.Wallpaper = im.LanguageWallpaper;
            ucBrowse.Wallpaper = im.LanguageWallpaper;
            ucSettings.Wallpaper1 = im.CompleteWallpaper;
            ucSettings.Wallpaper2 = im.HmiWallpaper;

            // Visible if wallpaper is off
            WallpaperVisible(false);

            // Title picture
            Image icon;
            // A dedicated SakuraxPro wallpaper takes priority and goes into the picture box; only
            // if it is missing is the title picture used.
            if (im.SakuraxProWallpaper != null)
            {
                pbProject.Image = im.SakuraxProWallpaper;
            }
            else if ((icon = im.TitlePicture) != null)
            {
                // When the title picture is used, the picture box image and the toolbar background
                // are both cleared, so only the toolbar image shows the title.
                pbProject.Image = tsMain.BackgroundImage = null;
                tsMain.Image = im.TitlePicture;
            }

            // Generate new panel image
            tsMain.Image = ImageEx.FitSize(tsMain.Image, Properties.AppSettings.Default.IconHeight);

            // New global icon
            if (im.MediumIcon != null)
                Icon = im.MediumIcon;

            // Adjust components
            StyleChanged(TabPageControl(tdPage.SelectedDocument), e);
        }

        private void DockControlActivated(object sender, EventArgs e)
        {
            DockControl dc = sender as DockControl;
            if (dc == null) return;

            // Remembers the window for the auto-hide command and makes the menu check mark reflect
            // whether it is auto-hidden.
            _lastActivatedWindow = dc;
            btnAutoHide.Checked = (dc.State == DockControlState.AutoHide);
        }

        private void OnMruFile(int number, string filename)
        {
            // If the recent file still exists, it is moved to the top of the list and opened. A
            // missing file is removed from the list, so stale paths disappear after one click.
            if (FileEx.FileExist(filename))
            {
                _mruMenu.SetFirstFile(number);
                OpenProject(filename);
            }
            else
            {
                _mruMenu.RemoveFile(number);
            }
        }

        #endregion
    }
}
