/*
 * Handles the main project window's menus, toolbar buttons and docked panels: opening and closing
 * documents, loading, saving, importing and exporting projects, connecting to the target and
 * starting or stopping the application on it. Document handlers share the SandDock manager and the
 * project tree, save through SaveDoc and _projMgmt, and use _init to keep tree selection events
 * from reopening documents while the form is loading or a document is opening. Connection and
 * application state are kept in _conState (below zero while connecting, zero when disconnected,
 * above zero when connected) and _appRun, and most enable flags are derived from them. Callbacks
 * from the communication and state services can arrive off the UI thread; they are queued onto it
 * with BeginInvoke, in arrival order, before any control is touched.
 */
#region Using Directives

using ICSharpCode.SharpZipLib.Zip;
using Microsoft.Win32;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.Rendering;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Serialization.Formatters.Soap;
using System.Threading;
using System.Windows.Forms;
using TD.SandDock;

using RAINBOWAPPLICATIONSRVLib;
using RAINBOWCOMHANDLERLib;
using RAINBOWOBJECTHANDLERSRVLib;



using EvveDex;
using RainbowComponents;
using RAINBOWUTILITYSRVLib;
using RAINBOWHMILib;

#endregion

namespace QuanoZa
{
    #region Project Form


    public sealed partial class Project : Form
    {
        /// <summary>
        /// Closes every docked tabbed document except dcLeave (null closes all) and returns true
        /// when the tabs were closed, false only when the user cancels the save prompt. Open
        /// documents are first saved through SaveOpenDocs; then only modified ones are listed in
        /// the prompt. On "Yes" every listed tab, modified or not, goes through SaveDoc with the
        /// given update flag before the project file is written once. Example: with three tabs open
        /// and one modified, "No" clears that one's modified mark and closes all three without
        /// saving.
        /// </summary>
        private bool CloseAllTabs(TabbedDocument dcLeave, bool update = true)
        {
            bool retVal = false;

            SaveOpenDocs();

            SaveDocumentForm saveDocumentForm = new SaveDocumentForm();
            // Documents with DockSituation None are already closed and are skipped; dcLeave is
            // compared by reference, so only that exact window stays open.
            List<DockControl> dockCoList = sandDockManager.GetDockControls().Where(dc => dc is TabbedDocument && (dcLeave == null || !ReferenceEquals(dcLeave, dc)) && dc.DockSituation != DockSituation.None).ToList();

            foreach (DockControl dc in dockCoList.Where(RainbowComponents.Functions.IsModifiedText))
                saveDocumentForm.AddItem(dc.Text);

            if (saveDocumentForm.ThereAreItems)
            {
                switch (saveDocumentForm.ShowDialog(this))
                {
                    // Cancel leaves retVal false and closes nothing, so callers such as the import
                    // stop here.
                    case System.Windows.Forms.DialogResult.Cancel:
                        break;
                    case System.Windows.Forms.DialogResult.No:
                        foreach (DockControl dc in dockCoList)
                        {
                            // The modified mark is cleared first so that closing the tab does not
                            // ask about saving again.
                            RainbowComponents.Functions.ModifiedText(dc, false);
                            dc.Close();
                        }
                        // Clearing the tree selection lets the next click on the same node raise
                        // AfterSelect and reopen its document.
                        tvProject.SelectedNode = null;
                        retVal = true;
                        break;
                    case System.Windows.Forms.DialogResult.Yes:
                        foreach (DockControl dc in dockCoList)
                        {
                            SaveDoc(dc, update);
                            dc.Close();
                        }
                        _projMgmt.ProjectSave();
                        tvProject.SelectedNode = null;
                        retVal = true;
                        break;
                }
            }
            else
            {
                foreach (DockControl dc in dockCoList)
                    dc.Close();
                tvProject.SelectedNode = null;
                retVal = true;
            }
            return retVal;
        }
        /// <summary>
        /// Returns false only when the user cancels; the service bus subscriptions of the
        /// document's controls are removed unless the user cancels.
        /// </summary>
        private bool CloseDoc(DockControl dc)
        {
            bool retVal = true;

            // Unmodified documents are stopped without a prompt; modified ones ask once, and on
            // "Yes" both the document and the project file are saved before it stops.
            if (RainbowComponents.Functions.IsModifiedText(dc))
            {
                using (SaveDocumentForm saveDocumentForm = new SaveDocumentForm())
                {
                    saveDocumentForm.AddItem(dc.Text);
                    switch (saveDocumentForm.ShowDialog(this))
                    {
                        case System.Windows.Forms.DialogResult.Cancel:
                            retVal = false;
                            break;
                        case System.Windows.Forms.DialogResult.No:
                            RainbowComponents.Functions.ModifiedText(dc, false);
                            StopDoc(dc);
                            tvProject.SelectedNode = null;
                            break;
                        case System.Windows.Forms.DialogResult.Yes:
                            SaveDoc(dc, true);
                            _projMgmt.ProjectSave();
                            StopDoc(dc);
                            tvProject.SelectedNode = null;
                            break;
                    }
                }
            }
            else
            {
                StopDoc(dc);
                tvProject.SelectedNode = null;
            }

            // unsubscribe service bus
            if (retVal)
            {
                // Only direct child controls of the dock window are checked for INotifiable; each
                // one is detached from the notification bus both as a sender and as a subscriber.
                foreach (object o in dc.Controls)
                {
                    if (o != null && o is INotifiable)
                    {
                        INotifiable notifiable = o as INotifiable;
                        if (notifiable != null)
                        {
                            notifiable.SendNotification -= _notificationServiceBus.RecieveNotification;
                            _notificationServiceBus.Unsubscribe(notifiable);
                        }
                    }
                }
            }

            return retVal;
        }
        private void OpenStartup()
        {
            OpenDoc(tdStartup);
        }

        // --- EVENTS ---

        private void btnStartup_Click(object sender, EventArgs e)
        {
            OpenStartup();
        }
        private void ucStartup_ControlModified(object sender, ModifiedEventArgs e)
        {
            // The startup page edits application settings directly, so its values are copied into
            // the settings and the modified flag is cleared, which keeps the page from ever being
            // offered for saving.
            Properties.Settings.Default.CloseOnLoad = ucStartup.CloseLoad;
            Properties.Settings.Default.ShowOnStartup = ucStartup.ShowStart;
            e.Modified = false;
        }

        private void OnMruFile(object sender, InformationEventArgs e)
        {
            LoadProject(e.Text);
        }

        private void ucStartup_LoadProject(object sender, FileEventArgs e)
        {
            // A project that is already loaded is not read again, but Result is still set to true,
            // so the startup page treats both cases as success.
            if (!IsProjectLoaded(e.File))
                LoadProject(e.File);
            e.Result = true;
        }
        private void ucStartup_RemoveProject(object sender, FileEventArgs e)
        {
            // The removal is written to the user settings at once so the recent-file list stays
            // the same after a restart.
            _mruMenu.RemoveFile(e.File);
            _mruMenu.SaveToUserSettings();
        }
        private void ucStartup_OpenProject(object sender, EventArgs e)
        {
            OpenProject();
        }
        private void ucStartup_CreateProject(object sender, EventArgs e)
        {
            CreateProject();
        }

        private void Project_Load(object sender, EventArgs e)
        {
            // The toolbar and dock layout are restored before _init is cleared, so tree selection
            // events raised while restoring do not open documents.
            ToolStripManager.LoadSettings(this);
            sandDockManager.LoadLayout();

            _init = false;

            // A startup path comes from the command line: its folder is converted when needed, and
            // if conversion changes the folder the new one becomes current and is added to the
            // project list.
            if (!string.IsNullOrEmpty(_projMgmt.StartupPath))
            {
                // load given project
                string projPath = Path.GetDirectoryName(_projMgmt.StartupPath);
                // ConvertProject takes the path by reference and may replace it with the location
                // of the converted project.
                bool converted = ConvertProject(ref projPath, false, true);
                if (converted)
                {
                    _projMgmt.CurrentProjectDirectory = projPath;
                    AddProjectToList(projPath);
                }
                ProjectRead();
            }
            else
            {
                // load first project, if available
                bool converted = true;
                // Without a startup path a default project is used: the light directory in service
                // mode, otherwise the default directory. A project that fails CheckProject is
                // converted in place.
                if (_projMgmt.Service)
                {
                    string projPath = ProjectInfo.DefaultProjectLightDirectory;
                    _projMgmt.CurrentProjectDirectory = projPath;
                    if (!_projMgmt.CheckProject())
                    {
                        converted = ConvertProject(ref projPath, false, true);
                        _projMgmt.CurrentProjectDirectory = projPath;
                    }
                }
                else
                {
                    string projPath = ProjectInfo.DefaultProjectDirectory;
                    string projPathVvs9 = ProjectInfo.DefaultProjectDirectoryVvs9;
                    // When only the older default directory exists, it is copied to the new
                    // location and converted. After a successful conversion the older project file
                    // is reassembled and saved back to its own folder.
                    if (Directory.Exists(projPathVvs9) && !Directory.Exists(projPath))
                    {
                        DirectoryEx.CopyDirectory(projPathVvs9, projPath);
                        converted = ConvertProject(ref projPath, true, false);
                        if (converted)
                        {
                            string projFile = Path.Combine(projPathVvs9, "Project.rnp");
                            ProjectFile pf = _projMgmt.LoadProject(projFile);
                            Import.ReassembleVvs9(projPathVvs9, pf);
                            _projMgmt.ProjectSave(projFile, pf);
                        }
                    }
                    else
                    {
                        _projMgmt.CurrentProjectDirectory = projPath;
                        if (!_projMgmt.CheckProject())
                        {
                            converted = ConvertProject(ref projPath, false, true);
                            _projMgmt.CurrentProjectDirectory = projPath;
                        }
                    }
                }
                // Every branch that converts sets converted; an unconverted default project ends
                // the application, because nothing after this point can read it.
                if (!converted)
                {
                    MessageBox.Show("Default project is not converted to VVS11 -> terminate application!",
                                    MsgText,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);
                    Application.Exit();
                    return;
                }
                ProjectRead();
                _projMgmt.CheckProjectOem();
            }

            // Documents that were open last time are restored only for a project given by startup
            // path.
            if (!string.IsNullOrEmpty(_projMgmt.StartupPath))
            {
                LoadOpenDocs();
            }

            BringToFront();
            // The startup page is opened only when the setting asks for it and no project was
            // given on the command line.
            if (Properties.Settings.Default.ShowOnStartup && string.IsNullOrEmpty(_projMgmt.StartupPath))
                OpenStartup();
        }
        private void Project_Resize(object sender, EventArgs eventArgs)
        {
            // The watch pages are told the new window state so they can lay themselves out for it.
            ucWatchPages._PagesResize(this.WindowState);
        }

        private void tvProject_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // _init is true while OpenDoc runs, so any selection change caused by opening the
            // document is not handled a second time.
            if (!_init)
            {
                _init = true;
                OpenDoc(e.Node.Name);
                _init = false;
            }
        }

        private void connectMenu_Click(object sender, EventArgs e)
        {
            Connect();
        }
        private void disconnectMenu_Click(object sender, EventArgs e)
        {
            Disconnect();
        }
        private void btnConnection_ButtonClick(object sender, EventArgs e)
        {
            // The handler can be called from another thread; it re-invokes itself on the UI thread
            // and returns, so the code below only ever runs on the UI thread.
            if (InvokeRequired)
            {
                Invoke(new EventHandler(btnConnection_ButtonClick), new object[] { sender, e });
                return;
            }

            // The button stays disabled until the connection or load handlers enable it again, so
            // a second click cannot start a second action.
            btnConnection.Enabled = false;

            switch (_conState)
            {
                case ScopeConnectionStates.Disconnected:
                    Connect();
                    break;
                // In the Cancel state a connection attempt is running, and the click aborts it
                // through the communication object.
                case ScopeConnectionStates.Cancel:
                    _com.Cancel();
                    break;
                case ScopeConnectionStates.Connected:
                    Disconnect();
                    break;
                default:
                    break;

            }
        }

        private void tscbUsbDevices_DropDown(object sender, EventArgs e)
        {
            // _fillUsb is cleared while the device list is open and set again when it closes.
            _fillUsb = false;
        }
        private void tscbUsbDevices_DropDownClosed(object sender, EventArgs e)
        {
            _fillUsb = true;
            if (!_init)
            {
                ListItem li = tscbDevices.SelectedItem as ListItem;
                // A new device is applied only when a selected item carries data and its name
                // differs, ignoring case, from the current target. Example: choosing "usb0" while
                // the target is "USB0" changes nothing.
                if (!ReferenceEquals(li, null) && !ReferenceEquals(li.Data, null) && !string.Equals(li.Name, _projMgmt.ProjectFile.Communication.TargetStr, StringComparison.InvariantCultureIgnoreCase))
                {
                    // An open settings page is saved before the device changes and reloaded after,
                    // so it shows the communication settings for the new device without losing its
                    // edits.
                    if (tdSettings.DockSituation != DockSituation.None)
                        SaveDoc(tdSettings, true);

                    _projMgmt.ProjectFile.Communication.SetDevice(li.Name);

                    btnConnection.Enabled = true;

                    if (tdSettings.DockSituation != DockSituation.None)
                        LoadDoc(tdSettings);
                }
            }
        }
        private void tscbUsbDevices_SelectedIndexChanged(object sender, EventArgs e)
        {
            // _ignoreDeviceEvent suppresses this handler when the selection is changed by code
            // rather than by the user.
            if (!_ignoreDeviceEvent)
            {
                if (tdSettings.DockSituation != DockSituation.None)
                    SaveDoc(tdSettings, true);

                ListItem li = tscbDevices.SelectedItem as ListItem;
                // The settings page is saved and reloaded even when the item has no data; only
                // then is the device left unchanged.
                if (!ReferenceEquals(li, null) && !ReferenceEquals(li.Data, null))
                {
                    _projMgmt.ProjectFile.Communication.SetDevice(li.Name);
                    btnConnection.Enabled = true;
                }

                if (tdSettings.DockSituation != DockSituation.None)
                    LoadDoc(tdSettings);
            }
        }

        private void StartApplication()
        {
            // All application controls are disabled while the start request runs; this method does
            // not enable them again.
            mnuApplication.Enabled = false;
            mnuApplicationStart.Enabled = false;
            mnuApplicationStop.Enabled = false;
            menuAppStart.Enabled = false;
            menuAppStop.Enabled = false;
            btnAppState.Enabled = false;
            statusApplication.Enabled = false;

            try
            {
                SaveDocProject(true); // <-- otherwise after changing of IP-address or COMM-port in settings-script the project config.xml could be overwritten in script 'ConnectionsCoding.cs'
                _state.Start(true);

                // Only when _timeoutApp is negative and _startAppTio is positive does the UI
                // thread wait _startAppTio milliseconds, then read the run state once and evaluate
                // it. Otherwise the state comes later through StateChanged.
                if ((_timeoutApp < 0) && (_startAppTio > 0))
                {
                    try
                    {
                        Thread.Sleep(_startAppTio);
                        RainbowStateInfo info = _state.GetInfo();
                        EvalAppState(info.IsRunning ? ScopeApplicationStates.Run : ScopeApplicationStates.Stop, true);
                    }
                    catch (System.Exception ex)
                    {
                        // A failed state read is only a warning; the start request itself was
                        // already sent.
                        _log.WriteLog(string.Format("Start application, get application state: {0}!", ex.Message),
                                      LogLevel.Warn,
                                      MsgText);
                    }
                }
            }
            catch (System.Exception exc)
            {

                _log.WriteLog(string.Format("Start application: {0}!", exc.Message),
                              LogLevel.Error,
                              MsgText);
            }
        }
        private void StopApplication(bool showalways)
        {
            // CheckAppStop can refuse the stop; showalways is passed through to it, and a refusal
            // returns before any control is disabled.
            if (!CheckAppStop(showalways))
                return;

            mnuApplication.Enabled = false;
            mnuApplicationStart.Enabled = false;
            mnuApplicationStop.Enabled = false;
            menuAppStart.Enabled = false;
            menuAppStop.Enabled = false;
            btnAppState.Enabled = false;
            statusApplication.Enabled = false;

            try
            {
                SaveDocProject(true); // <-- otherwise after changing of IP-address or COMM-port in settings-script the project config.xml could be overwritten in script 'ConnectionsCoding.cs'
                // StopApp runs before the state service is told to stop, then _appRun is set to
                // unknown, because the real state can only be known after a new read.
                StopApp();
                _state.Stop();
                _appRun = ScopeApplicationStates.StateUnknown;	// kann nach dem Stop eigentlich noch nicht feststehen!
                // With a negative _timeoutApp the state is read at once, without the wait used
                // after starting.
                if (_timeoutApp < 0)
                {
                    try
                    {
                        RainbowStateInfo info = _state.GetInfo();
                        EvalAppState(info.IsRunning ? ScopeApplicationStates.Run : ScopeApplicationStates.Stop, true);
                    }
                    catch (System.Exception ex)
                    {
                        _log.WriteLog(string.Format("Stop application, get application state: {0}!", ex.Message),
                                      LogLevel.Warn,
                                      MsgText);
                    }
                }
            }
            catch (System.Exception exc)
            {
                _log.WriteLog(string.Format("Stop application: {0}!", exc.Message),
                              LogLevel.Error,
                              MsgText);
            }
        }
        private void menuAppStop_Click(object sender, EventArgs e)
        {
            // The context-menu stop passes false to CheckAppStop, the main-menu stop below passes
            // true.
            StopApplication(false);
        }
        private void menuAppStart_Click(object sender, EventArgs e)
        {
            StartApplication();
        }
        private void mnuApplicationStart_Click(object sender, EventArgs e)
        {
            StartApplication();
        }
        private void mnuApplicationStop_Click(object sender, EventArgs e)
        {
            StopApplication(true);
        }

        /// <summary>
        /// Toggles the application: stops it when _appRun is above Stop, otherwise starts it. All
        /// application controls are disabled first; they are enabled again here only when no
        /// request was sent.
        /// </summary>
        private void btnAppState_ButtonClick(object sender, EventArgs e)
        {
            mnuApplication.Enabled = false;
            mnuApplicationStart.Enabled = false;
            mnuApplicationStop.Enabled = false;
            menuAppStart.Enabled = false;
            menuAppStop.Enabled = false;
            btnAppState.Enabled = false;
            statusApplication.Enabled = false;

            bool button = false;
            try
            {
                SaveDocProject(true); // <-- otherwise after changing of IP-address or COMM-port in settings-script the project config.xml could be overwritten in script 'ConnectionsCoding.cs'
                // States above Stop are taken as running, so the comparison depends on the order
                // of the ScopeApplicationStates values.
                if (_appRun > ScopeApplicationStates.Stop)	// app running
                {
                    // The stop path runs only when CheckAppStop allows it; a refused stop leaves
                    // button false.
                    if (CheckAppStop(false))
                    {
                        StopApp();
                        _state.Stop();
                        button = true;
                    }
                }
                else
                {
                    _state.Start(true);
                    button = true;
                }

                // After a sent request, with a negative _timeoutApp and a positive _startAppTio,
                // the state is read back. The wait is only taken while _appRun still reads Stop,
                // that is, after a start; _appRun is then cleared to StateUnknown before the read
                // state is passed to EvalAppState.
                if (button && (_timeoutApp < 0) && (_startAppTio > 0))
                {
                    try
                    {
                        // Timeout nach dem Start nötig, damit Applikation nachgezogen haben kann
                        if (_appRun == ScopeApplicationStates.Stop)
                        {
                            Thread.Sleep(_startAppTio);
                        }
                        _appRun = ScopeApplicationStates.StateUnknown;
                        RainbowStateInfo info = _state.GetInfo();
                        EvalAppState(info.IsRunning ? ScopeApplicationStates.Run : ScopeApplicationStates.Stop, true);
                    }
                    catch (System.Exception ex)
                    {
                        _log.WriteLog(string.Format("Cannot evaluate application state. {0}!", ex.Message),
                                      LogLevel.Warn,
                                      MsgText);
                    }
                }
            }
            catch (System.Exception exc)
            {
                _log.WriteLog(string.Format(Errors.ErrState, exc.Message),
                              LogLevel.Error,
                              MsgText);
            }

            // When no request was sent, the controls are restored from _appRun: stop items for a
            // running application, start items otherwise. Example: a refused stop while running
            // enables only the stop items.
            if (!button)
            {
                mnuApplication.Enabled = true;
                btnAppState.Enabled = true;
                if (_appRun > ScopeApplicationStates.Stop)
                {
                    menuAppStop.Enabled = true;
                    mnuApplicationStop.Enabled = true;
                }
                else
                {
                    menuAppStart.Enabled = true;
                    mnuApplicationStart.Enabled = true;
                }
                statusApplication.Enabled = true;
            }
        }

        private void ucTarget_LoadFinished(object sender, EventArgs e)
        {
            btnConnection.Enabled = true;
            // Connect is offered only when disconnected (_conState is zero) and Disconnect only
            // when connected (above zero); during an attempt (below zero) both stay disabled.
            menuConnect.Enabled = _conState == 0;
            menuDisconnect.Enabled = _conState > 0;

            // The application state is evaluated again so the application controls match the state
            // after the load.
            EvalAppState(_appRun, true);
        }
        private void ucTarget_BeginLoad(object sender, ResultEventArgs e)
        {
            // Modified map and HMI documents are saved before the target load starts, so the load
            // uses their current content; Result is always set to true.
            if (ucMap.Modified)
                SaveDoc(tdLang, true);
            if (ucHMI.Modified)
                SaveDoc(tdHMI, true);

            e.Result = true;
        }
        private void ucTarget_LoadStarted(object sender, EventArgs e)
        {
            // Connection and application controls are disabled for the length of the load and
            // enabled again in ucTarget_LoadFinished.
            btnConnection.Enabled = false;

            menuConnect.Enabled = false;
            menuDisconnect.Enabled = false;

            menuAppStart.Enabled = false;
            menuAppStop.Enabled = false;
            btnAppState.Enabled = false;
            statusApplication.Enabled = false;
        }
        private void ucTarget_ControlModified(object sender, ModifiedEventArgs e)
        {
            // A change in the target control marks the loader window as modified and refreshes the
            // save and undo/redo buttons.
            RainbowComponents.Functions.ModifiedText(dwLoader, true);
            ChangeSaveButton(true);
            ChangeUndoRedo();
        }

        private void tsbUndo_Click(object sender, EventArgs e)
        {
            // Undo and redo act on the first IUndoable among the direct child controls of
            // _lastActivatedWindow, which must be set; a window without one is ignored.
            IUndoable iu = _lastActivatedWindow.Controls.OfType<IUndoable>().FirstOrDefault();
            if (!ReferenceEquals(iu, null))
            {
                iu.Undo();
                ChangeUndoRedo();
            }
        }
        private void tsbRedo_Click(object sender, EventArgs e)
        {
            IUndoable iu = _lastActivatedWindow.Controls.OfType<IUndoable>().FirstOrDefault();
            if (!ReferenceEquals(iu, null))
            {
                iu.Redo();
                ChangeUndoRedo();
            }
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            CreateProject();
        }
        private void btnOpen_Click(object sender, EventArgs e)
        {
            OpenProject();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Focus moves to the form before saving, then the open documents are saved before the
            // project file.
            Focus();
            SaveOpenDocs();
            ProjectSave();
        }
        private void btnMnuSaveAs_Click(object sender, EventArgs e)
        {
            // The chosen folder gets a copy of the whole project directory. The copy becomes the
            // current project before the open documents and project file are saved, so the unsaved
            // edits go into the copy and the original keeps its last saved state.
            dlgFolderBrowser.Description = string.Format(Strings.TitleSaveProject, _projMgmt.CurrentProjectDirectory);
            dlgFolderBrowser.ShowNewFolderButton = true;
            if (dlgFolderBrowser.ShowDialog(this) == DialogResult.OK)
            {
                try
                {
                    DirectoryEx.CopyDirectory(_projMgmt.CurrentProjectDirectory, dlgFolderBrowser.SelectedPath);
                    AddProjectToList(dlgFolderBrowser.SelectedPath);
                    _projMgmt.CurrentProjectDirectory = dlgFolderBrowser.SelectedPath;
                    SaveOpenDocs();
                    ProjectSave();
                    ProjectRead();
                }
                catch (System.Exception exc)
                {
                    // Any failure while copying, saving or reading is logged against the chosen
                    // folder; the current directory may already point to the copy by then.
                    _log.WriteLog(string.Format(Errors.ErrUnableToCreateProject,
                                                dlgFolderBrowser.SelectedPath,
                                                exc.Message),
                                  LogLevel.Error,
                                  MsgText);
                }
            }
        }
        private void btnSaveAll_Click(object sender, EventArgs e)
        {
            SaveDocProject(true);
        }

        /// <summary>
        /// Import Versionsarchiv
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuImport_Click(object sender, EventArgs e)
        {
            // Importing asks first for the archive and then for the target folder; cancelling
            // either dialog returns before anything changes.
            OpenFileDialog fbdExp = new OpenFileDialog()
                                    {
                                        Multiselect = false,
                                        Filter = "Project Archive|*.zip",
                                        Title = "Browser for project version archive"
                                    };
            if (DialogResult.Cancel == fbdExp.ShowDialog(this))
                return;
            string ArchivePath = fbdExp.FileName;

            FolderBrowserDialog fbdImp = new FolderBrowserDialog()
                                         {
                                             Description = "Select project location",
                                             ShowNewFolderButton = true
                                         };
            if (DialogResult.Cancel == fbdImp.ShowDialog(this))
                return;
            string PathDest = fbdImp.SelectedPath;

            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // All tabs must close first; if the user cancels the save prompt the import stops,
                // and the finally block restores the cursor.
                if (CloseAllTabs(null))
                {
                    ProjectSave();
                    EvalConState(ScopeConnectionStates.Disconnected, true, true);
                }
                else
                    return;

                // Eudc-Bilder löschen.
                RainbowComponents.Functions.ClearEudc();

                // Config-Datei auslesen
                string DestProjectName = "Project";
                string configNameDest = Path.Combine(System.IO.Path.GetTempPath(), "Config.xml");
                _projMgmt.ExtractConfig(ArchivePath, configNameDest);
                if (File.Exists(configNameDest))
                {
                    ConfigFile config = _projMgmt.ReadConfig(configNameDest);
                    DestProjectName = config.Project;
                }

                string projectDir = System.IO.Path.Combine(PathDest, DestProjectName);
                // The folder built from the archive's project name must lie strictly inside the
                // chosen folder, otherwise the import fails with an error.
                if (!IsInsideFolder(PathDest, projectDir))
                    throw new InvalidDataException(string.Format("Project name '{0}' is not a valid folder name.", DestProjectName));
                PathDest = projectDir;
                // An existing project folder is deleted and created again empty only after the
                // user confirms; "No" is the default button.
                if (Directory.Exists(PathDest))
                {
                    if (DialogResult.No == MessageBox.Show($"'{DestProjectName}' folder exist. You you want to overwrite?", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2))
                        return;

                    Directory.Delete(PathDest, true);
                    Directory.CreateDirectory(PathDest);
                }

                // The archive is opened with an empty password and unpacked into the project
                // folder.
                using (ZipInputStream Unzipper = ZipUtil.ZipOpen(ArchivePath, string.Empty))
                {
                    ZipUtil.UnZipFiles(PathDest, Unzipper);
                }
            }
            catch (System.Exception exc)
            {
                _log.WriteLog(string.Format(Errors.ErrUnableToRecoverVersion, fbdExp.FileName, exc.Message),
                              LogLevel.Error, Text);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }

            // This block runs even if the block above failed, using whatever PathDest holds by
            // then. The project is loaded only when a Config.xml exists there and conversion
            // succeeds.
            try
            {
                string configNameDest = Path.Combine(PathDest, "Config.xml");
                if (File.Exists(configNameDest))
                {
                    if (ConvertProject(ref PathDest, false, true))
                    {
                        // The security level is reset to -1 and the cached config cleared before
                        // the imported project is read, so nothing from the previous project
                        // carries over.
                        _projMgmt.SecLevel = -1;
                        _projMgmt.ConfigFile = null;
                        _projMgmt.CurrentProjectDirectory = PathDest;
                        ProjectRead();
                        LoadOpenDocs();
                        AddProjectToList(PathDest);
                    }
                }
                else
                {
                    _log.WriteLog(string.Format(Errors.ErrUnableToLoadProject,PathDest, "Archive is not a SCOPE project"),
                                  LogLevel.Error, MsgText);
                }
            }
            catch (System.Exception exc)
            {
                _log.WriteLog(string.Format(Errors.ErrUnableToLoadProject, PathDest, exc.Message),
                              LogLevel.Error, MsgText);
            }
        }
        /// <summary>
        /// Returns true only when path resolves to a location strictly below baseDir, compared
        /// without case. Example: baseDir "C:\Proj" becomes "C:\Proj\"; "C:\Proj\Demo" gives true,
        /// "C:\Proj\..\Other" resolves to "C:\Other" and gives false, and "C:\Proj" itself is not
        /// longer than the root and gives false.
        /// </summary>
        private static bool IsInsideFolder(string baseDir, string path)
        {
            string root = Path.GetFullPath(baseDir);
            // The trailing separator keeps a sibling such as "C:\Project2" from matching the root
            // "C:\Proj".
            if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()))
                root += Path.DirectorySeparatorChar;
            string full = Path.GetFullPath(path);
            return full.Length > root.Length && full.StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }
        /// <summary>
        /// Export Versionsarchiv
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuExport_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog fbdExp = new FolderBrowserDialog() {Description = "Select folder location of the export file", ShowNewFolderButton = true};
            if (DialogResult.Cancel == fbdExp.ShowDialog(this)) return;
            Cursor.Current = Cursors.WaitCursor;
            // The version archive is created under a timestamp name such as "2024-01-31_14-05-09"
            // and then moved from the path SaveVersion returns into the chosen folder.
            if (_projMgmt.SaveVersion(DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss"), "Export", this._projMgmt.CurrentProjectDirectory, this._projMgmt.CurrentOemDirectory, true, out String path))
            {
                string fileName = Path.GetFileName(path);
                if (!ReferenceEquals(fileName, null))
                {
                    File.Move(path, Path.Combine(fbdExp.SelectedPath, fileName));

                    _log.WriteLog(string.Format(Strings.ProjectExported, fileName),
                                  LogLevel.Info,
                                  this.Text);

                    // Info ausgeben
                    if (Properties.Settings.Default.ShowProjectExportMessage)
                    {
                        // The success message can be turned off; its "show again" choice is stored
                        // only when the dialog is closed with OK.
                        using (var info = new MessageForm(this.Text, $"Project successfully exported.{Environment.NewLine}{Environment.NewLine}See Protocol.")
                                            { Type = MessageForm.MessageType.Information, Bold = true })
                        {
                            if (DialogResult.OK == info.ShowDialog())
                                Properties.Settings.Default.ShowProjectExportMessage = info.ShowAgain;
                        }
                    }
                }
            }
            Cursor.Current = Cursors.Default;
        }

        private void btnMnuHelpContents_Click(object sender, EventArgs e)
        {
            helpProvider.ShowHelp(HelpNavigator.TableOfContents);
        }
        private void btnMnuHelpIndex_Click(object sender, EventArgs e)
        {
            helpProvider.ShowHelp(HelpNavigator.Index);
        }
        private void btnMnuHelpSearch_Click(object sender, EventArgs e)
        {
            helpProvider.ShowHelp(HelpNavigator.TopicId);
        }

        private void btnMnuHelpExtra_Click(object sender, EventArgs e)
        {
            try
            {
                // The file name is the menu item's text followed by its tag, e.g. text "Manual"
                // and tag ".pdf" give "Manual.pdf", opened from the Documents folder next to the
                // executable.
                string path = $"{((ToolStripItem) sender).Text}{((ToolStripItem) sender).Tag}";
                Process.Start(Path.Combine(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location), "Documents", path));
            }
            catch
            {
                // Any failure to start the document, including a missing file, shows a single
                // message and is not logged.
                MessageBox.Show("File cannot be opened.");
            }
        }

        private void btnAbout_Click(object sender, EventArgs e)
        {
            AboutBox about = new AboutBox();
            about.ShowDialog(this);
        }
        private void btnExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        // View

        private void btnMnuView_DropDownOpening(object sender, EventArgs e)
        {
            // The check marks are recomputed each time the menu opens, because the windows can
            // also be closed from their own title bars.
            mnuBrowser.Checked = dwBrowser.DockSituation != DockSituation.None;
            mnuAlarm.Checked = dwAlarm.DockSituation != DockSituation.None;
            mnuProtocol.Checked = dwProto.DockSituation != DockSituation.None;
            mnuLoader.Checked = dwLoader.DockSituation != DockSituation.None;
            mnuWeb.Checked = dwWeb.DockSituation != DockSituation.None;
        }

        private void mnuStartup_Click(object sender, EventArgs e)
        {
            OpenStartup();
        }
        private void mnuSettings_Click(object sender, EventArgs e)
        {
            // The settings control is filled from the project before its document is opened.
            _projMgmt.LoadSettingsControl(ucSettings);
            OpenDoc(tdSettings);
        }

        /// <summary>
        /// Each panel item toggles its window. Closing first saves the control's state through the
        /// project manager; opening starts the control live only when connected and the application
        /// is running.
        /// </summary>
        private void mnuBrowser_Click(object sender, EventArgs e)
        {
            if (dwBrowser.DockSituation != DockSituation.None)
            {
                _projMgmt.SaveBrowseControl(ucBrowse);
                dwBrowser.Close();
            }
            else
            {
                // start control
                dwBrowser.Open();
                _projMgmt.StartBrowseControl(ucBrowse, _com, _conState > 0 && _appRun > 0);
            }
        }
        private void mnuAlarm_Click(object sender, EventArgs e)
        {
            if (dwAlarm.DockSituation != DockSituation.None)
            {
                _projMgmt.SaveAlarmControl(ucAlarm);
                dwAlarm.Close();
            }
            else
            {
                // start control
                dwAlarm.Open();
                ProjectManagement.StartAlarmControl(ucAlarm, _com, _conState > 0 && _appRun > 0);
            }
        }
        private void mnuProtocol_Click(object sender, EventArgs e)
        {
            if (dwProto.DockSituation != DockSituation.None)
            {
                dwProto.Close();
            }
            else
            {
                // start control
                dwProto.Open();
            }
        }
        private void mnuLoader_Click(object sender, EventArgs e)
        {
           if (dwLoader.DockSituation != DockSituation.None)
           {
               _projMgmt.SaveLoaderControl(ucLoader);
               dwLoader.Close();
           }
           else
           {
               // start control
               dwLoader.Open();
               // The loader is given the connection flag and the raw application state, then
               // filled from the project.
               ProjectManagement.StartLoaderControl(ucLoader, _com, _conState > 0, _appRun);
               _projMgmt.LoadLoaderControl(ucLoader);
           }
        }
        
        private void mnuWeb_Click(object sender, EventArgs e)
        {
            if (dwWeb.DockSituation != DockSituation.None)
            {
                dwWeb.Close();
            }
            else
            {
                dwWeb.Open();
            }
        }

        /// <summary>
        /// The web view can be online only when connected, the application is running and the
        /// transport is exactly "TCP" or "USB", compared with case.
        /// </summary>
        private bool WebOnline()
        {
            string transp = _projMgmt.ProjectFile.Communication.IfType;
            return _conState > 0 && _appRun > 0 && ("TCP" == transp || "USB" == transp);
        }

        private void StateChanged(bool bIsRunning)
        {
            _log.WriteLog(string.Format("Application State changed to {0}", bIsRunning ? "running" : "stopped"),
                          LogLevel.Info,
                          MsgText);
            // State events are applied only while the connection button is enabled and a
            // connection exists, so events arriving during a connect or a load do not change the
            // controls.
            if (btnConnection.Enabled && _conState > 0)
            {
                prbProject.Style = ProgressBarStyle.Continuous;
                prbProject.Visible = false;
                EvalAppState(bIsRunning ? ScopeApplicationStates.Run : ScopeApplicationStates.Stop, true);
            }
        }
        private void StateChanged(RainbowStateInfo info)
        {
            // The state service can call from another thread, so the work is queued onto the UI
            // thread with BeginInvoke.
            Action action = new Action(() => StateChanged(info.IsRunning));
            if (InvokeRequired)
                BeginInvoke(action);
            else
                action();
        }
        private void StateError(string text)
        {
            prbProject.Style = ProgressBarStyle.Continuous;
            prbProject.Visible = false;

            try
            {
                // A state error is treated as a lost connection: the progress bar is hidden and
                // the connection state is set to disconnected before the error is logged.
                EvalConState(ScopeConnectionStates.Disconnected, true, true);
                _log.WriteLog(string.Format(Errors.ErrState, text),
                              LogLevel.Error,
                              MsgText);
            }
            catch (System.Exception exc)
            {
                _log.WriteLog(string.Format(Errors.ErrState, exc.Message),
                              LogLevel.Error,
                              MsgText);
            }
        }
        /// <summary>
        /// The result code is not used; only the text is passed on, on the UI thread.
        /// </summary>
        private void StateError(int result, string text)
        {
            Action action = new Action(() => StateError(text));
                if (InvokeRequired)
                    BeginInvoke(action);
                else
                    action();
        }

        /// <summary>
        /// The communication server's connection status; the connect evaluation reads it. Queued
        /// like the state events, so the status and connection events keep their order.
        /// </summary>
        private void ComConnectionStatus(int status, string text)
        {
            // Callbacks that arrive before the window handle exists are dropped, since BeginInvoke
            // needs a handle.
            if (IsHandleCreated)
                BeginInvoke(new Action(() =>
            {
                _connStatus = (ConState)status;
                _log.WriteLog(text, LogLevel.Info, MsgText);
            }));
        }
        /// <summary>
        /// The light-mode configuration that EvalConState uploads on connecting is read, its PIN
        /// asked (the security level is the controller's for that PIN), and the panels the level
        /// allows are opened.
        /// </summary>
        private void ConfigUploaded(int result, string message, string detail)
        {
            if (IsHandleCreated)
                BeginInvoke(new Action(() =>
            {
                // A non-zero result only logs a warning and leaves the security level and the
                // panels unchanged.
                if (result != 0)
                {
                    _log.WriteLog(message, LogLevel.Warn, MsgText);
                    return;
                }
                _projMgmt.LoadScopeConfigFile();
                string pin = _projMgmt.GetConfigPin;
                // An empty configured PIN accepts any confirmed dialog; otherwise the entered PIN
                // must match exactly. A cancelled dialog or a wrong PIN sets the level to -1.
                // Example: configured "1234", entered "1243" gives -1.
                using (var frm = new PinForm(string.Empty, _obh) { HelpNamespace = helpProvider.HelpNamespace })
                    _projMgmt.SecLevel = frm.ShowDialog(this) == DialogResult.OK && (pin.Length == 0 || frm.Pin == pin) ? frm.Level : -1;
                // The panels and features are applied for the level set just above.
                SetServiceModeFeatures();
            }));
        }
        /// <summary>
        /// Connection up: the attempt (-1) becomes connected. Connection down while not already
        /// disconnected: a failed attempt or a lost link (then the lost-connection notice).
        /// </summary>
        private void ComConnection(bool connected)
        {
            if (IsHandleCreated)
                BeginInvoke(new Action(() =>
            {
                // A "connected" report counts only while an attempt is running (_conState below
                // zero); a repeated report while already connected is ignored.
                if (connected && _conState < 0)
                {
                    EvalConState(1, true, true);
                }
                else if (!connected && _conState != 0)
                {
                    // The lost-connection dialog appears only when a live connection drops
                    // (_conState above zero), not when an attempt fails, and only if the setting
                    // allows it.
                    if (_conState > 0 && QuanoZa.Properties.Settings.Default.ShowConnectionLostMessage)
                        _dlgLost.Show();
                    EvalConState(0, true, true);
                }
            }));
        }

        private void btnCloseTab_Click(object sender, EventArgs e)
        {
            // Closing goes through the dock window's own close handling; nothing happens when no
            // window has been activated yet.
            if (!ReferenceEquals(null, _lastActivatedWindow))
                _lastActivatedWindow.Close();
        }
        private void btnCloseOtherTabs_Click(object sender, EventArgs e)
        {
            // The as-cast yields null for a window that is not a TabbedDocument, so in that case
            // every tab is closed, including the active one.
            if (!ReferenceEquals(null, _lastActivatedWindow))
                CloseAllTabs(_lastActivatedWindow as TabbedDocument);
        }
    }

    #endregion
}
