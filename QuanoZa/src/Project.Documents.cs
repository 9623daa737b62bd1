/*
 * Manages the document panes of the main project form: opening, loading, saving, stopping and
 * closing each docked pane, and keeping the other open panes in step after a save. A tree node
 * name is mapped to its pane by OpenDoc(string), and SelectProject maps a pane back to its node.
 * OpenDoc(DockControl) runs LoadDoc, which fills and starts the pane's user control through
 * _projMgmt and connects its notifications to the service bus. SaveDoc writes a pane back and then
 * refreshes the dependent panes, the browser or the cache. StopDoc and CloseAllDoc shut panes
 * down. Shared state that many branches read includes _conState, _appRun, _projMgmt.Service,
 * _cache, ucBrowse and the _init flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.Serialization.Formatters.Soap;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Windows.Forms;
using System.Net.NetworkInformation;
using System.ComponentModel;
using System.Drawing;

using System.Data;
using System.Data.SqlClient;

using Microsoft.Win32;
using TD.SandDock;
using EvveDex;
using RainbowComponents;

using e_Prog = QuanoZa.Properties.Resources;
using Cursors5 = System.Windows.Forms.Cursors;
//@cond notinclude
namespace QuanoZa
{   
    public sealed partial class Project : Form
    {
        #region Event Handlers
        /// <summary>
        /// Runs on the UI thread when the background object worker ends. It hides the status label
        /// and resets its colour first, so this happens even when the run was cancelled. When not
        /// cancelled, it starts the application only if the worker's result converts to true and
        /// the COM link also reports connected. Otherwise it evaluates the connection state as
        /// None. A COMException raised here is only logged.
        /// </summary>
        private void bgwObjectHandler_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            tslblMessage.Visible = false;
            tslblMessage.ForeColor = SystemColors.ControlText;
            if (!e.Cancelled)
            {
                try
                {
                    // The && short-circuits, so IsConnected is not called when the worker's result
                    // is false.
                    bool cominit = Convert.ToBoolean(e.Result) && _com.IsConnected();
                    if (cominit) { StartApp(true); }
                    else { EvalConState((int)ConState.None, true, true); }
                }
                catch(COMException ex)
                {
                    // The log level is Debug when the connection is marked Established and the
                    // link still reports connected, and Warning in every other case.
                    _log.WriteLog(ex.Message, _connStatus == ConState.Established && _com.IsConnected() ? LogLevel.Debug : LogLevel.Warning, Text);
                }
            }
        }
        #endregion

        #region Open Closeand Open Close Documents
        /// <summary>
        /// Get controls that are open in tabbed area
        /// </summary>
        /// <returns>List of dock controls open in tabbed area</returns>
        private DockControl[] GetTabbedDocuments()
        {
            // Collects panes docked in the document area, plus floating panes that are
            // TabbedDocument instances; floating tool windows are left out. SaveOpenDocs uses this
            // list to record the tab layout.
            List<DockControl> list = new List<DockControl>();
            list.AddRange(sandDockManager.GetDockControls(DockSituation.Document));
            list.AddRange(sandDockManager.GetDockControls(DockSituation.Floating).OfType<TabbedDocument>());
            return list.ToArray();
        }
        /// <summary>
        /// Cache documents manager. Text changed event
        /// </summary>
        /// <param name="sender">Object sending the event</param>
        /// <param name="e">Cache manager information</param>
        private void CacheText(object sender, ErrorMessageEventArgs e)
        {
            // Cache events can arrive from a worker thread. In that case the same handler is
            // re-invoked synchronously on the UI thread and the worker call returns, so the label
            // is only touched on the UI thread.
            if (this.InvokeRequired)
            {
                this.Invoke(new EventHandler<ErrorMessageEventArgs>(CacheText), new object[] { sender, e });
                return;
            }
            tslblMessage.Text = e.Text;
        }
        /// <summary>
        /// Cache documents manager. Cache started event
        /// </summary>
        /// <param name="sender">Object sending the event</param>
        /// <param name="e">Cache manager information</param>
        private void CacheStarted(object sender, InformationEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new EventHandler<InformationEventArgs>(CacheStarted), new object[] { sender, e });
                return;
            }
            // The whole form is disabled while the cache is being read. CacheFinished is the
            // method here that sets Enabled back to true.
            Enabled = false;
        }
        /// <summary>
        /// Cache manager finished event
        /// </summary>
        /// <param name="info">Cache finish state</param>
        private void CacheFinished(int info)
        {
            // _init is true only for the duration of SetServiceModeFeatures and LoadDocs.
            // Afterwards it is set to false, not restored to an earlier value.
            _init = true;
            SetServiceModeFeatures();
            LoadDocs();
            _init = false;

            Enabled = true;
            tslblMessage.Visible = false;
            // This step applies only in service mode. A negative security level or a non-zero
            // finish state opens the settings pane instead of starting the application. For
            // example, with info 0 and SecLevel 2, StartApp runs with true when _conState is above
            // None.
            if (_projMgmt.Service)
            {   
                if (_projMgmt.SecLevel < 0 || info != 0)
                    OpenDoc(tdSettings);
                else
                    StartApp(_conState > (int)ConState.None);
            }
        }
        private void CacheFinished(object sender, InformationEventArgs e)
        {
            // The lambda captures e.State, so the UI-thread path and the direct path run the same
            // CacheFinished(int) call.
            Action action = () => { CacheFinished(e.State); };
            if (this.InvokeRequired)
            {                
                this.Invoke(action);
                return;
            }
            action();
        }
        /// <summary>
        /// Select project tree node according to dock control selected
        /// </summary>
        /// <param name="dc">Dock control selected</param>
        private void SelectProject(DockControl dc)
        {
            // This is the reverse of the table in OpenDoc(string): each pane maps to the node key
            // that opens it. A pane that is not listed, such as tdStartup, leaves the tag empty
            // and the tree selection is left unchanged.
            string tag = string.Empty;
            if (object.ReferenceEquals(dc, tdSettings))
                tag = "tnSettings";            
            else if (object.ReferenceEquals(dc, tdConfProj))
                tag = "tnConfProj";            
            else if (object.ReferenceEquals(dc, tdConfLang))
                tag = "tnConfLang";            
            else if (object.ReferenceEquals(dc, tdConfSecurity))
                tag = "tnConfSec";            
            else if (object.ReferenceEquals(dc, tdFootNote))
                tag = "tnFootNote";
            else if (object.ReferenceEquals(dc, tdDiag))
                tag = "tnTargetDiag";
            else if (object.ReferenceEquals(dc, tdTime))
                tag = "tnTime";
            else if (object.ReferenceEquals(dc, tdParam))
                tag = "tnParDP";
            else if (object.ReferenceEquals(dc, tdDocDP))
                tag = "tnDocDP";
            else if (object.ReferenceEquals(dc, tdWatchPages))
                tag = "tnWatchPages";
            else if (object.ReferenceEquals(dc, tdSchedulers))
                tag = "tnSchedulers";
            else if (object.ReferenceEquals(dc, tdCalendars))
                tag = "tnCalendars";
            else if (object.ReferenceEquals(dc, tdHMI))
                tag = "tnHMI";
            else if (object.ReferenceEquals(dc, tdTrend))
                tag = "tnTrend";
            else if (object.ReferenceEquals(dc, tdArchive))
                tag = "tnArchive";
            else if (object.ReferenceEquals(dc, tdLang))
                tag = "tnLang";

            if (!string.IsNullOrEmpty(tag))
            {
                // TreeNodeCollection.Find matches the node Name key, and true searches all levels
                // of the tree. If no node matches, the selection is left as it was.
                var node = tvProject.Nodes.Find(tag, true).FirstOrDefault();
                if (!object.ReferenceEquals(node, null))
                    tvProject.SelectedNode = node;
            }
        }
        /// <summary>
        /// Open dock control by name
        /// </summary>
        /// <param name="name">Dock control name</param>
        private void OpenDoc(string name)
        {
            // An unknown name leaves dc null, so nothing is opened or activated.
            DockControl dc = null;
            switch (name)
            {
                case "tnSettings": dc = tdSettings; break;
                case "tnConfProj": dc = tdConfProj; break;
                case "tnConfLang": dc = tdConfLang; break;
                case "tnConfSec": dc = tdConfSecurity; break;
                case "tnFootNote": dc = tdFootNote; break;
                case "tnTargetDiag": dc = tdDiag; break;
                case "tnTime": dc = tdTime; break;
                case "tnParDP": dc = tdParam; break;
                case "tnDocDP": dc = tdDocDP; break;
                case "tnWatchPages": dc = tdWatchPages; break;
                case "tnSchedulers": dc = tdSchedulers; break;
                case "tnCalendars": dc = tdCalendars; break;
                case "tnHMI": dc = tdHMI; break;
                case "tnTrend": dc = tdTrend; break;
                case "tnArchive": dc = tdArchive; break;
                case "tnLang": dc = tdLang; break;
            }
            if (!object.ReferenceEquals(dc, null))
            {
                // Activate is called even when LoadDoc reported a failure and the pane was
                // therefore not opened.
                OpenDoc(dc);
                dc.Activate();
            }
        }
        /// <summary>
        /// Open dock control
        /// </summary>
        /// <param name="dc">Dock control to open</param>
        private void OpenDoc(DockControl dc)
        {
            if (dc != null)
            {
                // The pane is opened only when loading reports data integrity. A failed HMI, trend
                // or archive load therefore leaves the pane closed. The modified marker is cleared
                // before opening, because a freshly loaded pane holds no unsaved edits.
                if (LoadDoc(dc))
                {
                    SetDocModified(dc, false);
                    dc.Open(WindowOpenMethod.OnScreenActivate);
                    dc.BringToFront();
                }
            }
        } 
        /// <summary>
        /// Load dock controls. Load regarding project information
        /// </summary>
        /// <param name="dc">Dock control to load</param>
        /// <returns>True if control is loaded without issues</returns>
        private bool LoadDoc(DockControl dc)
        {
            bool dataIntegrity = true;
            // Only a TabbedDocument that is currently closed is loaded. An already open pane or a
            // tool window is just brought to the front, and the method then returns true.
            if (dc is TabbedDocument && dc.DockSituation == DockSituation.None)
            {
                // The current cursor is kept here and put back after the load branches, so the
                // wait cursor shows only while controls are filled.
                var cursor = Cursor.Current;
                Cursor.Current = Cursors5.WaitCursor;

                #region Load form&control associated to dock control
                // At most one of these reference checks matches, because each compares dc with a
                // different pane field.
                if (object.ReferenceEquals(dc, tdStartup))
                {
                    ucStartup.Files = _mruMenu.GetFiles();
                    ucStartup.CloseLoad = QuanoZa.Properties.Settings.Default.CloseOnLoad;
                    ucStartup.ShowStart = QuanoZa.Properties.Settings.Default.ShowOnStartup;
                }
                if (object.ReferenceEquals(dc, tdSettings))
                {
                    // Throughout LoadDoc, a pane counts as online when _conState is above None.
                    // Data-driven panes below also require _appRun to be above
                    // RainbowMode.Inactive before their control is started online.
                    ucSettings.Online = _conState > (int)ConState.None;
                    _projMgmt.LoadSettingsControl(ucSettings);
                    ucSettings.Start();
                }
                if (object.ReferenceEquals(dc, tdConfProj))
                {
                    _projMgmt.LoadConfigProjectControl(ucConfProj, _conState > (int)ConState.None);
                    ucConfProj.HelpNamespace = helpProvider.GetHelpKeyword(ucConfProj);
                }
                if (object.ReferenceEquals(dc, tdConfLang))
                    _projMgmt.LoadConfigLanguagesControl(ucConfLang);
                if (object.ReferenceEquals(dc, tdConfSecurity))
                    _projMgmt.LoadConfigSecurityControl(ucConfigSecurity);
                if (object.ReferenceEquals(dc, tdFootNote))
                    _projMgmt.LoadFootNote(ucFoot);
                if (object.ReferenceEquals(dc, tdDiag))
                {
                    _projMgmt.LoadDiagnostics(ucDiag);
                    ProjectManagement.StartDiagnostics(ucDiag, _com, _conState > (int)ConState.None, _appRun);
                }
                if (object.ReferenceEquals(dc, tdParam))
                {
                    // In service mode the shared cache feeds the control. Otherwise the browse
                    // control's own cache files are used. The same choice is repeated for watch
                    // pages, schedulers and calendars.
                    CacheFiles cache = _projMgmt.Service ? _cache : ucBrowse.CacheFiles;
                    _projMgmt.LoadParameterControl(ucParam, cache);
                    ProjectManagement.StartParameterControl(ucParam, _com, _conState > (int)ConState.None);
                }
                if (object.ReferenceEquals(dc, tdTime))
                {
                    ucTime.Language = _projMgmt.ProjectFile.Language.Current;
                    // Uses the configured service security level when in service mode with a
                    // config file, and the project file's current level otherwise.
                    ucTime.SecurityLevel = _projMgmt.Service && _projMgmt.ConfigFile != null ? _projMgmt.SecLevel : _projMgmt.ProjectFile.Security.Current;
                    ucTime.SetInterface(_com);
                    ucTime.Online = _conState > (int)ConState.None;
                    ucTime.Start();
                }
                if (object.ReferenceEquals(dc, tdDocDP))
                {
                    // The browse control is saved first and the browser's modified marker is
                    // cleared, so the documentation control loads the current data-point state.
                    _projMgmt.SaveBrowseControl(ucBrowse);
                    RainbowComponents.Functions.ModifiedText(dwBrowser, false);
                    _projMgmt.LoadDocumentationControl(ucDoc);
                    ProjectManagement.StartDocumentationControl(ucDoc, _com, _conState > (int)ConState.None && _appRun > (int)RainbowMode.Inactive);
                }
                if (object.ReferenceEquals(dc, tdWatchPages))
                {
                    // Any open language configuration is saved before the watch pages load, so the
                    // watch pages see the current language set.
                    if (tdConfLang.DockSituation != DockSituation.None) 
                        SaveDoc(tdConfLang);

                    CacheFiles cache = _projMgmt.Service ? _cache : ucBrowse.CacheFiles;
                    _projMgmt.LoadWatchPagesControl(ucWatchPages, cache);
                    _projMgmt.StartWatchPagesControl(ucWatchPages, _com, _conState > (int)ConState.None && _appRun > (int)RainbowMode.Inactive);
                }
                if (object.ReferenceEquals(dc, tdSchedulers))
                {
                    CacheFiles cache = _projMgmt.Service ? _cache : ucBrowse.CacheFiles;
                    _projMgmt.LoadSchedulersControl(ucSchedulers, cache);
                    ProjectManagement.StartSchedulersControl(ucSchedulers, _com, _conState > (int)ConState.None && _appRun > (int)RainbowMode.Inactive);
                    ucSchedulers.UpdateControl();
                }
                if (object.ReferenceEquals(dc, tdCalendars))
                {
                    CacheFiles cache = _projMgmt.Service ? _cache : ucBrowse.CacheFiles;
                    _projMgmt.LoadCalendarsControl(ucCalendars, cache);
                    ProjectManagement.StartCalendarsControl(ucCalendars, _com, _conState > (int)ConState.None && _appRun > (int)RainbowMode.Inactive);
                    ucCalendars.UpdateControl();
                }
                if (object.ReferenceEquals(dc, tdHMI))
                {
                    // The HMI pane needs the browser pane to be open. Without it the user is told,
                    // and false is returned so that OpenDoc leaves the HMI closed.
                    if (dwBrowser.DockSituation == DockSituation.None)
                    {
                        MessageBox.Show(Strings.BrowserRequired, MsgText, MessageBoxButtons.OK, MessageBoxIcon.Information); 
                        dataIntegrity = false;
                    }
                    else
                    {
                        _projMgmt.LoadHmi(ucHMI, ucBrowse);
                        _projMgmt.StartHmi(ucHMI);
                    }
                }
                if (object.ReferenceEquals(dc, tdTrend)) 
                {
                    _projMgmt.LoadTrendControl(ucTrend);
                    if (_projMgmt.Service)
                        _projMgmt.LoadTrendFromCache(ucTrend, _cache);
                    else
                        _projMgmt.LoadTrendFromBrowser(ucTrend, ucBrowse);

                    // CheckStart decides whether the trend can run. When it fails, the trend is
                    // not started and false is returned.
                    if (ucTrend.CheckStart())
                        ProjectManagement.StartTrendControl(ucTrend, _com, _conState > (int)ConState.None && _appRun > (int)RainbowMode.Inactive);
                    else
                        dataIntegrity = false;
                }
                if (object.ReferenceEquals(dc, tdArchive))
                {
                    _projMgmt.LoadArchiveControl(ucArchive);
                    if (_projMgmt.Service)
                        _projMgmt.LoadArchiveFromCache(ucArchive, _cache);
                    else
                        _projMgmt.LoadArchiveFromBrowser(ucArchive, ucBrowse);

                    // Uses the same CheckStart gate as the trend pane. A failed check keeps the
                    // archive pane from opening.
                    if (ucArchive.CheckStart())
                        ProjectManagement.StartArchiveControl(ucArchive, _com, _conState > (int)ConState.None && _appRun > (int)RainbowMode.Inactive);
                    else
                        dataIntegrity = false;
                }
                if (object.ReferenceEquals(dc, tdLang))
                {
                    _projMgmt.LoadMappingControl(ucMap);
                    if (_projMgmt.Service)
                        ProjectManagement.LoadMappingControlFromCache(ucMap, _cache);
                    else
                        ProjectManagement.LoadMappingControlFromBrowser(ucMap, ucBrowse);
                    
                    _projMgmt.StartMappingControl(ucMap, _com, _conState > (int)ConState.None && _appRun > (int)RainbowMode.Inactive);
                }
                #endregion

                Cursor.Current = cursor;

                // Every child that implements INotifiable is subscribed to the notification bus,
                // and its SendNotification event is wired to the bus's receive handler. Panes can
                // then talk to each other through the bus.
                foreach (var ctrl in dc.Controls)
                {
                    if (ctrl != null && ctrl is INotifiable)
                    {
                        INotifiable notification = ctrl as INotifiable;
                        if (!object.ReferenceEquals(notification, null))
                        {
                            _notificationServiceBus.Subscribe(notification);
                            notification.SendNotification += new EventHandler<NotifiedEventArgs>(_notificationServiceBus.RecieveNotification);
                        }
                    }
                }
            }
            else
                dc.BringToFront();

            return dataIntegrity;
        }
        /// <summary>
        /// Stop all dock control services and disables
        /// </summary>
        /// <param name="dc">Dock control to stop and disables</param>
        private void StopDoc(Control dc)
        {
            // Counterpart of LoadDoc for a pane that is being closed or stopped. It takes a
            // Control, so tool windows such as dwBrowser can be stopped as well. Each branch stops
            // that pane's control and takes it offline.
            if (object.ReferenceEquals(dc, tdSettings))
            {
                ucSettings.Stop();
                ucSettings.CommunicationModified = false;
                ucSettings.Online = false;
            }
            if (object.ReferenceEquals(dc, tdDocDP))
                ProjectManagement.StopDocumentationControl(ucDoc);
            if (object.ReferenceEquals(dc, tdDiag))
                ProjectManagement.StopDiagnostic(ucDiag, _conState > (int)ConState.None);
            if (object.ReferenceEquals(dc, tdParam))
                ProjectManagement.StopParameterControl(ucParam);
            if (object.ReferenceEquals(dc, tdWatchPages))
            {
                // The watch pages are deactivated and stopped first. Their column widths are then
                // copied into the project file before the control is shut, so the layout can be
                // saved with the project.
                ucWatchPages.Active = false;
                ProjectManagement.StopWatchPagesControl(ucWatchPages);
                _projMgmt.ProjectFile.WatchPages.ColumnWidths = ucWatchPages.ColumnWidths;
                ucWatchPages.ShutControl();
            }
            if (object.ReferenceEquals(dc, tdSchedulers))
                ProjectManagement.StopSchedulersControl(ucSchedulers);
            if (object.ReferenceEquals(dc, tdCalendars))
                ProjectManagement.StopCalendarsControl(ucCalendars);
            if (object.ReferenceEquals(dc, tdLang))
                _projMgmt.StopMappingControl(ucMap);
            if (object.ReferenceEquals(dc, tdHMI))
                _projMgmt.StopHmi(ucHMI);
            if (object.ReferenceEquals(dc, tdTrend))
            {
                ucTrend.Active = false;
                ProjectManagement.StopTrendControl(ucTrend);
            }
            if (object.ReferenceEquals(dc, tdArchive))
            {
                ucArchive.Active = false;
                ProjectManagement.StopArchiveControl(ucArchive);
            }
            if (object.ReferenceEquals(dc, tdTime))
                ucTime.Online = false;
            if (object.ReferenceEquals(dc, dwBrowser))
                _projMgmt.StopBrowseControl(ucBrowse);

            // Finally, the first IModifiable child has its Modified flag cleared, so a stopped
            // pane does not report unsaved edits.
            IModifiable ctrl = dc.Controls.OfType<IModifiable>().FirstOrDefault();
            if (!object.ReferenceEquals(ctrl, null)) { ctrl.Modified = false; }            
        }
        #endregion

        #region Save and Close Documents
        /// <summary>
        /// Enable save button if given control is not null
        /// </summary>
        /// <param name="dc">Dock control in process</param>
        /// <param name="modified">if true an * is inserted</param>
        private void SetDocModified(DockControl dc, bool modified)
        {
            // A null pane is ignored, so callers may pass the result of a lookup directly.
            if (object.ReferenceEquals(null, dc))
                return;
            // For watch pages, calendars, schedulers and security configuration, the control's own
            // Modified flag replaces the argument. For example, OpenDoc passes false, but if
            // ucWatchPages.Modified is true the marker and save button stay on.
            if (object.ReferenceEquals(dc, tdWatchPages))
                modified = ucWatchPages.Modified;
            if (object.ReferenceEquals(tdCalendars, dc))
                modified = ucCalendars.Modified;
            if (object.ReferenceEquals(tdSchedulers, dc))
                modified = ucSchedulers.Modified;
            if (object.ReferenceEquals(dc, tdConfSecurity))
                modified = ucConfigSecurity.Modified;

            // The flag is pushed into the first IModifiable child, shown in the pane title, and
            // applied to the save button, so all three stay consistent.
            IModifiable ctrl = dc.Controls.OfType<IModifiable>().FirstOrDefault();
            if (!object.ReferenceEquals(ctrl, null)) { ctrl.Modified = modified; }
            RainbowComponents.Functions.ModifiedText(dc, modified);
            ChangeSaveButton(modified);            
        }
        /// <summary>
        /// Save dock control info
        /// </summary>
        /// <param name="dc">Dock control in process</param>
        /// <param name="update">If true update info if it is need</param>
        private bool SaveDoc(DockControl dc, bool update = true)
        {
            // saved stays true unless the mapping save reports a failure. It decides whether the
            // modified marker and the save button are cleared at the end.
            bool saved = true;
            if (!object.ReferenceEquals(null, dc))
            {
                // updateBrowse collects, across the branches, whether the browser or cache must be
                // reloaded. The reload is then done once at the end, and only when update is true.
                bool updateBrowse = false;
                #region Saving
                // Settings are written only when the settings control reports changes.
                if (object.ReferenceEquals(dc, tdSettings) && ucSettings.Modified)
                { 
                    _projMgmt.SaveSettingsControl(ucSettings);
                    // A change to communication settings moves the loader to the new target. It
                    // disconnects an active link, or sets the state to None when not connected,
                    // and takes the browse, loader and watch views offline. CommunicationModified
                    // is cleared even when update is false.
                    if (ucSettings.CommunicationModified)
                    {
                        if (update)
                        {
                            ucLoader.Target = _projMgmt.ProjectFile.Communication.Target;
                            if (_com.IsConnected())
                                _com.Disconnect(true);
                            else
                                EvalConState((int)ConState.None, false, true);

                            ucBrowse.Online = false;
                            ucLoader.Online = false;
                            ucLoader.LoadControl();
                            ucWatchPages.Online = false;

                            SetStatus();

                            // _init is set to true only around this call and set back to false
                            // right after.
                            _init = true;
                            SetServiceModeFeatures();
                            _init = false;
                        }
                        ucSettings.CommunicationModified = false;
                    }

                    // Open panes that read settings are reloaded or updated so they pick up the
                    // new values. Closed panes are skipped, because LoadDoc fills them when they
                    // are next opened.
                    if (dwAlarm.DockSituation != DockSituation.None)
                        _projMgmt.LoadAlarmControl(ucAlarm);
                    if (tdArchive.DockSituation != DockSituation.None)
                        _projMgmt.LoadArchiveControl(ucArchive);                    
                    if (tdDocDP.DockSituation != DockSituation.None)
                        _projMgmt.LoadDocumentationControl(ucDoc);
                    if (tdWatchPages.DockSituation != DockSituation.None)
                        _projMgmt.UpdateWatchPagesControl(ucWatchPages);
                    if (tdSchedulers.DockSituation != DockSituation.None)
                        _projMgmt.UpdateSchedulersControl(ucSchedulers);
                    if (tdCalendars.DockSituation != DockSituation.None)
                        _projMgmt.UpdateCalendarsControl(ucCalendars);                    
                    if (tdHMI.DockSituation != DockSituation.None)
                    {
                        _projMgmt.LoadLanguageHmi(ucHMI);
                        ucHMI.Target = _projMgmt.ProjectFile.Communication.Target;
                        ucHMI.LoadControl();
                    }

                    updateBrowse = true;
                }

                if (object.ReferenceEquals(dc, dwLoader))
                    _projMgmt.SaveLoaderControl(ucLoader);

                if (object.ReferenceEquals(dc, dwAlarm))
                    _projMgmt.SaveAlarmControl(ucAlarm);
                    
                // The browser is saved and then reloaded from the saved state.
                if (object.ReferenceEquals(dc, dwBrowser))
                {
                    _projMgmt.SaveBrowseControl(ucBrowse);
                    _projMgmt.LoadBrowseControl(ucBrowse);
                }

                if (object.ReferenceEquals(dc, dwProto))
                    _projMgmt.SaveProtocolControl(ucProto);

                if (object.ReferenceEquals(dc, tdParam))
                    _projMgmt.SaveParameterControl(ucParam);

                // The footer is saved and copied into the archive and documentation panes if they
                // are open. The documentation branch below copies it back into the footnote pane,
                // so both editors show the same lines.
                if (object.ReferenceEquals(dc, tdFootNote))
                {
                    _projMgmt.SaveFootNote(ucFoot);
                    if (tdArchive.DockSituation != DockSituation.None)
                        ucArchive.FootLines = _projMgmt.ProjectFile.Footer;
                    if (tdDocDP.DockSituation != DockSituation.None)
                        ucDoc.FootLines = _projMgmt.ProjectFile.Footer;
                }
                if (object.ReferenceEquals(dc, tdDocDP))
                {
                    if(ucDoc.Modified)
                        _projMgmt.SaveDocumentationControl(ucDoc, ucBrowse);

                    if (tdFootNote.DockSituation != DockSituation.None)
                        ucFoot.FootLines = _projMgmt.ProjectFile.Footer;
                }
                
                if (object.ReferenceEquals(dc, tdWatchPages))
                {
                    // The returned flag reports whether languages were loaded by the watch pages
                    // save. Only when it is true, and update is set, are the language
                    // configuration and mapping panes refreshed.
                    bool langLoaded = _projMgmt.SaveWatchPagesControl(ucWatchPages, ucBrowse);
                    // A pending language configuration edit is saved through a nested SaveDoc
                    // call. That branch makes no further SaveDoc call, so the recursion ends
                    // there.
                    if(ucConfLang.Modified)
                        SaveDoc(tdConfLang, update);
                    if (update)
                    {
                        if (langLoaded)
                        {
                            if (tdConfLang.DockSituation != DockSituation.None)
                                _projMgmt.LoadConfigLanguagesControl(ucConfLang);
                            if (tdLang.DockSituation != DockSituation.None)
                                ucMap.UpdateLanguage();
                        }
                    }
                }
                if (object.ReferenceEquals(dc, tdSchedulers))
                    _projMgmt.SaveSchedulersControl(ucSchedulers, ucBrowse);

                if (object.ReferenceEquals(dc, tdCalendars))
                    _projMgmt.SaveCalendarsControl(ucCalendars, ucBrowse);

                // Only the mapping save can turn saved false. On failure the modified marker and
                // the save button are left on.
                if (object.ReferenceEquals(dc, tdLang) && ucMap.Modified)
                {
                    saved = _projMgmt.SaveMappingControl(ucMap);
                    if (update)
                    {
                        if (dwLoader.DockSituation != DockSituation.None)
                            ucLoader.UpdateLoader();
                        if (tdHMI.DockSituation != DockSituation.None)
                            _projMgmt.LoadLanguageHmi(ucHMI);
                        if (tdDocDP.DockSituation != DockSituation.None)
                            ucDoc.SetConfigurations(_projMgmt.ProjectFile.Language.Configuration, _projMgmt.ProjectFile.DataPoints.DocumentationMapping);
                        if (dwBrowser.DockSituation != DockSituation.None && ucBrowse.LanguageUseLocal)
                            updateBrowse = true;
                    }
                }
                if (object.ReferenceEquals(dc, tdHMI))
                {
                    _projMgmt.SaveHmi(ucHMI);
                    if (update)
                        ucLoader.UpdateLoader();
                }
                // After saving the language configuration with update set, the alarm pane is
                // restarted with the current language. HMI data is loaded first if the HMI pane is
                // closed, so ucHMI has a project before its languages are updated. Open settings,
                // mapping and watch-page panes then receive the new language names.
                if (object.ReferenceEquals(dc, tdConfLang) && ucConfLang.Modified)
                {
                    _projMgmt.SaveConfigLanguagesControl(ucConfLang);
                    if (update)
                    {   
                        updateBrowse = true;
                        if (dwAlarm.DockSituation != DockSituation.None)
                        {   
                            ucAlarm.Stop();
                            ucAlarm.Language = _projMgmt.ProjectFile.Language.Current;
                            ucAlarm.Start();
                        }
                        if (tdHMI.DockSituation == DockSituation.None)
                            _projMgmt.LoadProjectHmi(ucHMI);
                        ucHMI.Languages = _projMgmt.ProjectFile.Language.Name;
                        ucHMI.UpdateLanguage();    
                        if (tdSettings.DockSituation != DockSituation.None)
                        {
                            ucSettings.LanguageDescriptions = _projMgmt.ProjectFile.Language.Name;
                            ucSettings.Language = _projMgmt.ProjectFile.Language.Current;
                        }
                        if (tdLang.DockSituation != DockSituation.None)
                        {
                            ucMap.LanguageDescriptions = _projMgmt.ProjectFile.Language.Name;
                            ucMap.UpdateLanguage();
                        }
                        if (tdWatchPages.DockSituation != DockSituation.None)
                        {
                            ucWatchPages.LanguageDescriptions = _projMgmt.ProjectFile.Language.Name;
                            // Pending watch-page edits are saved before the language refresh, so
                            // they are not lost when the control reloads its texts.
                            if(ucWatchPages.Modified)
                                _projMgmt.SaveWatchPagesControl(ucWatchPages, ucBrowse);
                            ucWatchPages.UpdateLanguage();
                        }
                    }
                }
                // A saved security configuration is pushed into the open settings and watch-page
                // panes, and a browser reload is requested.
                if (object.ReferenceEquals(dc, tdConfSecurity) && ucConfigSecurity.Modified)
                {
                    _projMgmt.SaveConfigSecurityControl(ucConfigSecurity);
                    if (update)
                    {
                        updateBrowse = true;
                        if (tdSettings.DockSituation != DockSituation.None)
                        {
                            ucSettings.SecurityDescriptions = _projMgmt.ProjectFile.Security.Description;
                            ucSettings.SecurityLevel = _projMgmt.ProjectFile.Security.Current;
                        }
                        if (tdWatchPages.DockSituation != DockSituation.None)
                        {
                            ucWatchPages.SecurityDescriptions = _projMgmt.ProjectFile.Security.Description;
                            ucWatchPages.UpdateControl();
                        }
                    }
                }
                // The modified flag is passed through, so the project management side decides what
                // the flag requires.
                if (object.ReferenceEquals(dc, tdConfProj))
                    _projMgmt.SaveConfigProjectControl(ucConfProj, ucConfProj.Modified);

                if (object.ReferenceEquals(dc, tdTrend))
                    _projMgmt.SaveTrendControl(ucTrend);
                if (object.ReferenceEquals(dc, tdArchive))
                    _projMgmt.SaveArchiveControl(ucArchive);

                // On success the pane title loses its modified marker and the save button is
                // disabled.
                if (saved)
                {
                    RainbowComponents.Functions.ModifiedText(dc, false);
                    ChangeSaveButton(false);
                }
                #endregion

                // In service mode the cache is switched online, reloaded and read again, and the
                // form is disabled meanwhile. CacheFinished is the method here that enables it
                // again. Without service mode, an open browser is stopped, saved, reloaded and
                // restarted.
                if (updateBrowse)
                {
                    if (update)
                    {
                        if (_projMgmt.Service)
                        {
                            _cache.Online = true;
                            _projMgmt.LoadCacheFiles(_cache);
                            tslblMessage.Visible = true;
                            _cache.Read(false, true);
                            Enabled = false;
                        }
                        else if (dwBrowser.DockSituation != DockSituation.None)
                        {
                            ucBrowse.Stop();
                            _projMgmt.SaveBrowseControl(ucBrowse);
                            _projMgmt.LoadBrowseControl(ucBrowse);
                            ucBrowse.Start();
                        }
                    }
                }
            }
            return saved;
        }
        /// <summary>
        /// Save all modified documents
        /// </summary>
        /// <param name="update">Update associated documents</param>
        private void SaveAllDoc(bool update = true)
        {
            // Saves every pane that is not closed, tool windows included. The return value of each
            // SaveDoc call is ignored.
            foreach (DockControl dc in sandDockManager.GetDockControls().Where((dc) => { return dc.DockSituation != DockSituation.None; }))
                SaveDoc(dc, update);
        }
        /// <summary>
        /// Save documents that are open in tabbed areas
        /// </summary>
        private void SaveOpenDocs()
        {   
            // Records the tab layout in Project.Tabs as a comma list of pane names, leaving out
            // the startup page. Names of panes whose IsOpen is true get a '!' prefix. For example,
            // tdHMI open and tdTrend not open gives "!tdHMI,tdTrend".
            DockControl[] groupDocsTabbed = GetTabbedDocuments();
            List<String> asr = new List<String>(groupDocsTabbed.Length);
            foreach (var ctrl in groupDocsTabbed)
            {   
                if (ctrl != tdStartup)
                {
                    String strC = ctrl.Name;
                    if (ctrl.IsOpen) strC = '!' + strC;
                    asr.Add(strC);
                }
            }            
            _projMgmt.ProjectFile.Project.Tabs = string.Join(",", asr.ToArray());
        }
        /// <summary>
        /// Load documents that are open in tabbed area
        /// </summary>
        private void LoadOpenDocs()
        {   
            // Reads back the list written by SaveOpenDocs. Each TabbedDocument whose name appears
            // there, with or without the '!' prefix, is opened through OpenDoc.
            DockControl[] dcs = sandDockManager.GetDockControls();
            List<String> asr = _projMgmt.ProjectFile.Project.Tabs.Split(',').ToList();
            DockControl active = null;
            foreach (var ctrl in dcs)
            {   
                String strC = ctrl.Name;
                if(ctrl is TabbedDocument){                    
                    if (asr.Contains(strC))
                        OpenDoc(ctrl);
                    else
                    {
                        strC = '!' + strC;                        
                        // A '!' entry also makes that pane the active one. With several such
                        // entries, the last one in GetDockControls order wins. For
                        // "!tdHMI,tdTrend", both panes open and tdHMI comes to the front.
                        if (asr.Contains(strC)) { OpenDoc(ctrl); active = ctrl; }
                    }
                }
            }
            if (active != null)
            {
                active.Open();
                active.BringToFront();
            }
        }
        /// <summary>
        /// Close all opened documents
        /// </summary>
        /// <param name="dcLeave">Dock control that will not close</param>
        /// <param name="update">Update related documents</param>
        /// <returns>True if at least one dock control was closed</returns>
        /// <remarks>Stops accessed hardware if any</remarks>
        private bool CloseAllDoc(DockControl dcLeave, bool update = true)
        {
            // Returns false only when the save dialog is cancelled or gives another result. The
            // no-save, save and nothing-modified paths all return true.
            bool allClosed = false;

            // The tab layout is recorded before anything closes, while the panes are still listed.
            SaveOpenDocs();
            SaveDocumentForm sdf = new SaveDocumentForm();

            // Takes every pane that is not closed, apart from dcLeave. A null dcLeave excludes
            // nothing.
            List<DockControl> groupDocs = sandDockManager.GetDockControls().Where(
                    (dc) => { return (object.ReferenceEquals(null, dcLeave) || !object.ReferenceEquals(dcLeave, dc)) &&
                                     dc.DockSituation != DockSituation.None; }).ToList();

            // Only panes whose title carries the modified marker are offered in the save dialog.
            foreach (var dc in groupDocs.Where(RainbowComponents.Functions.IsModifiedText))
                sdf.AddItem(dc.Text);

            if (sdf.ThereAreItems)
            {   
                var result = sdf.ShowDialog(this);
                switch (result)
                { 
                    // Cancel leaves every pane open and unsaved, and false is returned.
                    case DialogResult.Cancel: break;
                    // No discards edits: markers are cleared, tabbed documents are closed, and
                    // tool windows stay open but are stopped through StopDoc.
                    case DialogResult.No:
                        foreach (var dc in groupDocs)
                        {
                            RainbowComponents.Functions.ModifiedText(dc, false);
                            if (dc is TabbedDocument)
                                dc.Close();
                            else
                                StopDoc(dc);
                        }
                        tvProject.SelectedNode = null;
                        allClosed = true;
                        break;
                    // Yes saves each pane, passing the update flag on, before it is closed or
                    // stopped. The project is then saved as a whole.
                    case DialogResult.Yes:
                        foreach (var dc in groupDocs)
                        {                            
                            SaveDoc(dc, update);
                            if (dc is TabbedDocument)
                                dc.Close();
                            else
                                StopDoc(dc);
                        }
                        _projMgmt.ProjectSave();
                        tvProject.SelectedNode = null;                                                    
                        allClosed = true;
                        break;
                }
            }
            else
            {   
                // With nothing modified, panes are closed or stopped without a prompt, and the
                // tree selection is cleared as on the other paths.
                foreach (var dc in groupDocs)
                {
                    if (dc is TabbedDocument)
                        dc.Close();
                    else
                        StopDoc(dc);
                }
                tvProject.SelectedNode = null;
                allClosed = true;
            }
            return allClosed;
        }
        #endregion        
    }
}
//@endcond
