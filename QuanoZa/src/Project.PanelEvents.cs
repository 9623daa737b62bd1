/*
 * Event handlers for the project window's docked panels: they keep the panels in step with each
 * other and with the project files. Most ControlModified handlers only act when their tab is open
 * (DockSituation not None). They mark the tab caption as modified and refresh the save and
 * undo/redo buttons, so saving happens later; the configuration-project and documentation handlers
 * instead save to the project file at once. When the browser finishes a build, its cache tables
 * are pushed into every open panel. _lastActivatedWindow is set by the dock manager's activation
 * handler and read by the float and dock tool bar buttons. The close handler decides what to save
 * based on why the form is closing, then stores column widths, tool strip settings and the dock
 * layout.
 */
namespace QuanoZa
{
    using System;
    using System.IO;
    using System.Windows.Forms;
    using EvveDex;
    using RainbowComponents;
    using System.Collections.Generic;
    using System.Linq;

    public sealed partial class Project : Form
    {
        #region ToolBar

        /// <summary>
        /// Passes null where other callers pass the configuration-project tab, and true as the
        /// second argument; what those arguments select is decided inside CloseAllTabs.
        /// </summary>
        private void btnCloseAllTabs_Click(object sender, EventArgs e)
        {
            CloseAllTabs(null, true);
        }

        /// <summary>
        /// Only a window docked as a document can be floated. If no window has been activated yet,
        /// or the last one already floats or is hidden, nothing happens.
        /// </summary>
        private void btnFloatTab_Click(object sender, EventArgs e)
        {
            if ((_lastActivatedWindow != null) && (_lastActivatedWindow.DockSituation == TD.SandDock.DockSituation.Document))
            {
                _lastActivatedWindow.OpenFloating();
            }
        }

        /// <summary>
        /// The reverse of floating: a floating window is docked back into the center document area
        /// and activated on screen. Docked or hidden windows are left alone.
        /// </summary>
        private void btnDockTab_Click(object sender, EventArgs e)
        {
            if ((_lastActivatedWindow != null) && (_lastActivatedWindow.DockSituation == TD.SandDock.DockSituation.Floating))
            {
                _lastActivatedWindow.OpenDocked(TD.SandDock.ContainerDockLocation.Center, TD.SandDock.WindowOpenMethod.OnScreenActivate);
            }
        }

        #endregion ToolBar

        #region Form

        /// <summary>
        /// Chooses what to save from e.CloseReason. For system shutdown or Task Manager, changes
        /// are saved without asking and the close can't be cancelled. For user, owner or
        /// application-exit closes, the open documents may ask questions and can cancel the close.
        /// Column widths, tool strip settings and the dock layout are stored for every reason, even
        /// when the close is cancelled.
        /// </summary>
        private void Project_FormClosing(object sender, FormClosingEventArgs e)
        {
            _log.WriteLog("FormClosing", LogLevel.Debug, Text);

            // Starts true, so close reasons not listed below never cancel the close here.
            bool closeAll = true;

            switch (e.CloseReason)
            {
                case CloseReason.WindowsShutDown:
                case CloseReason.TaskManagerClosing:
                    // save everything that has been changed and will be lost, if no question is answered
                    EvveDex.Functions.WaitAction("QuanoZa", () => { SaveAllDoc(false); }, 300, 1000, 0);
                    // Forces the close through, because a shutdown can't wait for an answer.
                    e.Cancel = false;
                    break;
                case CloseReason.UserClosing:
                case CloseReason.FormOwnerClosing:
                case CloseReason.ApplicationExitCall:
                    // The alarm control is saved before the documents are closed, so its state is
                    // stored even if a document question cancels the close.
                    EvveDex.Functions.WaitAction("QuanoZa", () => { _projMgmt.SaveAlarmControl(ucAlarm); }, 300, 1000, 0);
                    // first close documents, if no question is answered, the application is not closed too
                    closeAll = CloseAllDoc(null, false);
                    if (!closeAll)
                    {
                        // CloseAllDoc returned false, so a document question stopped the close.
                        // The form stays open, and the block below then skips ProjectSave.
                        e.Cancel = true;
                    }
                    break;
            }

            // This block runs whether or not the close was cancelled. The project file is written
            // only when the close goes ahead and the reason is not ApplicationExitCall. For
            // example, a user close that CloseAllDoc allows saves the project, while
            // Application.Exit saves only the layout and column widths.
            EvveDex.Functions.WaitAction("QuanoZa", () =>
            {
                if (!e.Cancel && (e.CloseReason != CloseReason.ApplicationExitCall))
                {
                    ProjectSave();
                }

                // Column widths are only assigned to the in-memory Settings.Default values here,
                // one property per panel control.
                Properties.Settings.Default.AlarmColumnWidths = ucAlarm.ColumnWidths;
                Properties.Settings.Default.ProtocolColumnWidths = ucProto.ColumnWidths;
                Properties.Settings.Default.BrowserColumnWidths = ucBrowse.ColumnWidths;
                Properties.Settings.Default.LoaderColumnWidths = ucLoader.ColumnWidths;
                Properties.Settings.Default.LanguageColumnWidths = ucConfLang.ColumnWidths;
                Properties.Settings.Default.SecurityColumnWidths = ucConfigSecurity.ColumnWidths;
                Properties.Settings.Default.DocumentationColumnWidths = ucDoc.ColumnWidths;
                Properties.Settings.Default.ParameterColumnWidths = ucParam.ColumnWidths;
                Properties.Settings.Default.DiagnosticsColumnWidths = ucDiag.ColumnWidths;
                Properties.Settings.Default.TrendColumnWidths = ucTrend.ColumnWidths;
                Properties.Settings.Default.ArchiveColumnWidths = ucArchive.ColumnWidths;
                Properties.Settings.Default.MappingColumnWidths = ucMap.ColumnWidths;
                Properties.Settings.Default.HMIColumnWidths = ucHMI.ColumnWidths;

                // Tool strip positions for this form and the SandDock layout are stored last,
                // after all panel settings have been assigned.
                ToolStripManager.SaveSettings(this);
                sandDockManager.SaveLayout();
            }, 300, 1000, 0);
        }

        private void Project_FormClosed(object sender, FormClosedEventArgs e)
        {
            // ClearEudc runs once the form is fully closed, before the close is logged.
            RainbowComponents.Functions.ClearEudc();

            _log.WriteLog("FormClosed", LogLevel.Debug, Text);
        }

        #endregion Form

        #region Browse

        /// <summary>
        /// Unlike most panel handlers, this one has no DockSituation check, so browser changes
        /// always mark dwBrowser and enable saving.
        /// </summary>
        private void ucBrowse_ControlModified(object sender, ModifiedEventArgs e)
        {
            RainbowComponents.Functions.ModifiedText(dwBrowser, true);
            ChangeSaveButton(true);
            ChangeUndoRedo();
        }

        /// <summary>
        /// Copies the browser's freshly built cache tables into each panel that is currently open;
        /// hidden panels are skipped and receive nothing from this build. Most panels get the
        /// unmanaged type information and description and then UpdateControl. Trend, archive and
        /// mapping reload themselves from the browser control instead. When the connection state is
        /// above Stopped, the cache file names are also written into the project file and saved.
        /// </summary>
        private void ucBrowse_BuildFinished(object sender, FileEventArgs e)
        {
            CacheFiles cache = ucBrowse.CacheFiles;

            if (tdHMI.DockSituation != TD.SandDock.DockSituation.None)
            {
                ucHMI.ObjectTypeInformationUnmanaged = cache.ObjectTypeInformationUnmanaged;
                ucHMI.ObjectTypeDescriptionUnmanaged = cache.ObjectTypeDescriptionUnmanaged;
                ucHMI.ObjectInstanceDataDefaultUnmanaged = cache.ObjectInstanceDataDefaultUnmanaged;
                ucHMI.UpdateControl();
            }

            if (tdParam.DockSituation != TD.SandDock.DockSituation.None)
            {
                ucParam.ObjectTypeInformationUnmanaged = cache.ObjectTypeInformationUnmanaged;
                ucParam.ObjectTypeDescriptionUnmanaged = cache.ObjectTypeDescriptionUnmanaged;
                ucParam.UpdateControl();
            }

            // Watch pages load from the whole cache object through the static ProjectManagement
            // helper instead of single table properties.
            if (tdWatchPages.DockSituation != TD.SandDock.DockSituation.None)
            {
                ProjectManagement.LoadWatchPagesCache(ucWatchPages, cache);
                ucWatchPages.UpdateControl();
            }

            // Calendars and schedulers take the managed instance data and defaults along with the
            // unmanaged type description.
            if (tdCalendars.DockSituation != TD.SandDock.DockSituation.None)
            {
                ucCalendars.ObjectTypeDescriptionUnmanaged = cache.ObjectTypeDescriptionUnmanaged;
                ucCalendars.ObjectInstanceData = cache.ObjectInstanceData;
                ucCalendars.ObjectInstanceDataDefault = cache.ObjectInstanceDataDefault;
                ucCalendars.UpdateControl();
            }

            if (tdSchedulers.DockSituation != TD.SandDock.DockSituation.None)
            {
                ucSchedulers.ObjectTypeDescriptionUnmanaged = cache.ObjectTypeDescriptionUnmanaged;
                ucSchedulers.ObjectInstanceData = cache.ObjectInstanceData;
                ucSchedulers.ObjectInstanceDataDefault = cache.ObjectInstanceDataDefault;
                ucSchedulers.UpdateControl();
            }

            // Trend and archive read from ucBrowse directly, then InitLanguage refreshes their
            // texts.
            if (tdTrend.DockSituation != TD.SandDock.DockSituation.None)
            {
                _projMgmt.LoadTrendFromBrowser(ucTrend, ucBrowse);
                ucTrend.InitLanguage();
            }

            if (tdArchive.DockSituation != TD.SandDock.DockSituation.None)
            {
                _projMgmt.LoadArchiveFromBrowser(ucArchive, ucBrowse);
                ucArchive.InitLanguage();
            }

            // tdLang is the tab that hosts the mapping control ucMap, as ucMap_ControlModified
            // also shows.
            if (tdLang.DockSituation != TD.SandDock.DockSituation.None)
            {
                ProjectManagement.LoadMappingControlFromBrowser(ucMap, ucBrowse);
            }

            // The alarm control gets the description and defaults but, unlike the other panels, no
            // UpdateControl call.
            if (dwAlarm.DockSituation != TD.SandDock.DockSituation.None)
            {
                ucAlarm.ObjectTypeDescriptionUnmanaged = cache.ObjectTypeDescriptionUnmanaged;
                ucAlarm.ObjectInstanceDataDefault = cache.ObjectInstanceDataDefault;
            }

            // _conState is compared as an int, so every ConState with a larger numeric value than
            // Stopped persists the cache file names.
            if (_conState > (int)ConState.Stopped)
            {
                _projMgmt.ProjectFile.Cache.ObjTypeInfo = ucBrowse.ObjTypeInfoFile;
                _projMgmt.ProjectFile.Cache.ObjTypeDesc = ucBrowse.ObjTypeDescFile;
                _projMgmt.ProjectFile.Cache.ObjInstData = ucBrowse.ObjectInstanceDataFile;
                _projMgmt.ProjectSave();
            }
        }

        private void ucBrowse_ReadFinshed(object sender, EventArgs e)
        {
            // Keeps the _dlgLost dialog in front after the browser finishes reading, but only when
            // it is already visible.
            if (_dlgLost.Visible)
            {
                _dlgLost.BringToFront();
            }
        }

        /// <summary>
        /// While the browser loads, documentation parameters are disabled. ucDoc_StartLoad and
        /// ucDoc_EndLoad do the same for the browser the other way round.
        /// </summary>
        private void ucBrowse_StartLoad(object sender, FileEventArgs e)
        {
            if (tdDocDP.DockSituation != TD.SandDock.DockSituation.None)
            {
                ucDoc.ParameterEnable = false;
            }
        }

        /// <summary>
        /// All steps here depend on the documentation tab being open. When it is closed, the
        /// browser is neither saved into the project nor updated by this handler.
        /// </summary>
        private void ucBrowse_EndLoad(object sender, FileEventArgs e)
        {
            if (tdDocDP.DockSituation != TD.SandDock.DockSituation.None)
            {
                ucDoc.ParameterEnable = true;
                _projMgmt.SaveBrowseControl(ucBrowse);
                // Clears the browser's modified marker, because the browser state was just written
                // into the project by SaveBrowseControl.
                RainbowComponents.Functions.ModifiedText(dwBrowser, false);

                _projMgmt.LoadDocumentationControl(ucDoc);

                // update necessary, because the update after "load" is suppressed, during loading
                ucBrowse.UpdateControl();
            }
        }

        #endregion Browse

        #region Settings

        private void ucSettings_ControlModified(object sender, ModifiedEventArgs e)
        {
            // The sender may be a BrowseControl or something else. A non-browser sender (ctrl
            // null) is always handled; a BrowseControl only when its Modified flag is set.
            BrowseControl ctrl = sender as BrowseControl;
            if ((ctrl == null) || (ctrl.Modified))
            {
                if (tdSettings.DockSituation != TD.SandDock.DockSituation.None)
                {
                    RainbowComponents.Functions.ModifiedText(tdSettings, true);
                    ChangeSaveButton(true);
                    ChangeUndoRedo();
                    // The new target string is copied into the project's communication settings
                    // before _readDevice.Set runs.
                    _projMgmt.ProjectFile.Communication.TargetStr = ucSettings.Communication.TargetStr;

                    _readDevice.Set();

                    // If "ok" is pressed, save browser and settings control values to project settings
                    if (ctrl != null)
                    {
                        // Language, security level and engineering unit are copied from the
                        // browser into the settings control. Modified is then cleared on the
                        // settings control.
                        ucSettings.Language = ctrl.Language;
                        ucSettings.SecurityLevel = ctrl.SecurityLevel;
                        ucSettings.EngineeringUnit = ctrl.EngineeringUnit;
                        ucSettings.Modified = false;
                    }
                }
            }
        }

        #endregion Settings

        #region Configuration Project

        /// <summary>
        /// A version is created only if every tab (with tdConfProj passed to CloseAllTabs) could be
        /// closed. The project is saved first, then the version. If closing is refused, e.Result is
        /// left as the caller set it.
        /// </summary>
        private void ucConfProj_StartCreateVersion(object sender, ResultEventArgs e)
        {
            if (CloseAllTabs(tdConfProj, true))
            {
                ProjectSave();
                _projMgmt.ProjectSaveVersion();
                e.Result = true;
            }
        }

        private void ucConfProj_EndCreateVersion(object sender, EventArgs e)
        {
            // nothing
        }

        /// <summary>
        /// e.Result tells the caller whether the recovery may go on. Versions taken from the
        /// archive skip the question. For other versions No is the default button and ends the
        /// recovery with false. Before recovering, ClearEudc runs, tabs are closed, and the current
        /// state is saved as a new version.
        /// </summary>
        private void ucConfProj_StartRecoverVersion(object sender, ResultEventArgs e)
        {
            bool proceed = true;

            // if not from archive -> ask before recovering
            if (!_projMgmt.ProjectFile.Project.VersionFromArchive)
            {
                if (MessageBox.Show(Strings.VersionRecoverQuery, MsgText, MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                    MessageBoxDefaultButton.Button2) == DialogResult.No)
                {
                    proceed = false;
                }
            }
            if (proceed)
            {
                // remove all Eudc from project in case of NON before recovering versions, else EUDCTable.xml might be broken (RAIN82256)
                RainbowComponents.Functions.ClearEudc();

                // remove all components from settings, if changes have not been applied, these changes cannot be restored (OBJECT_ID component)
                proceed = CloseAllTabs(tdConfProj, true);
                if (proceed)
                {
                    ProjectSave();
                    _projMgmt.ProjectSaveVersion();
                }
            }

            e.Result = proceed;
        }

        /// <summary>
        /// After recovery, the project is checked and OEMPath is set to "OEM" before saving. The
        /// project is then read again and the open documents reloaded. The configuration control
        /// gets the current OEM directory last, after ProjectRead.
        /// </summary>
        private void ucConfProj_EndRecoverVersion(object sender, EventArgs e)
        {
            _projMgmt.CheckProject();

            // patch: compatibility OEM
            _projMgmt.ProjectFile.Project.OEMPath = "OEM";
            _projMgmt.ProjectSave();
            ProjectRead();
            LoadOpenDocs();

            // set OEM files in configuration project
            ucConfProj.ProjectPathOem = _projMgmt.CurrentOemDirectory;
        }

        /// <summary>
        /// Marks the language configuration tab as modified, only while it is open.
        /// </summary>
        private void ucConfLang_ControlModified(object sender, ModifiedEventArgs e)
        {
            if (tdConfLang.DockSituation != TD.SandDock.DockSituation.None)
            {
                RainbowComponents.Functions.ModifiedText(tdConfLang, true);
                ChangeSaveButton(true);
                ChangeUndoRedo();
            }
        }

        /// <summary>
        /// Runs after the language configuration is confirmed. Watch pages and mapping refresh
        /// their language only if their tabs are open.
        /// </summary>
        private void ucConfLang_ControlConfirm(object sender, EventArgs e)
        {
            // update gui after confirm
            if (tdWatchPages.DockSituation != TD.SandDock.DockSituation.None)
            {
                ucWatchPages.UpdateLanguage();
            }

            if (tdLang.DockSituation != TD.SandDock.DockSituation.None)
            {
                ucMap.UpdateLanguage();
            }
        }

        /// <summary>
        /// Project configuration edits are saved right away instead of being marked. e.Modified
        /// receives SaveConfigProjectControl's result, the project file is written, and the control
        /// is reloaded with a flag for a connection state above Stopped.
        /// </summary>
        private void ucConfProj_ControlModified(object sender, ModifiedEventArgs e)
        {
            e.Modified = _projMgmt.SaveConfigProjectControl(ucConfProj, true);
            _projMgmt.ProjectSave();
            _projMgmt.LoadConfigProjectControl(ucConfProj, _conState > (int)ConState.Stopped);
        }

        /// <summary>
        /// Marks the security configuration tab as modified, only while it is open.
        /// </summary>
        private void ucConfigSecurity_ControlModified(object sender, ModifiedEventArgs e)
        {
            if (tdConfSecurity.DockSituation != TD.SandDock.DockSituation.None)
            {
                RainbowComponents.Functions.ModifiedText(tdConfSecurity, true);
                ChangeSaveButton(true);
                ChangeUndoRedo();
            }
        }

        /// <summary>
        /// e.Data must hold a Dictionary&lt;int, int&gt;. Anything else, including null, returns
        /// e.Data = 0 with e.Result false. On success e.Data is replaced by
        /// WatchPageChangeSecurityLevel's result and e.Result is not touched. The watch page
        /// control is passed only when its tab is open; otherwise null is passed.
        /// </summary>
        private void ucConfigSecurity_SecurityLevelRenamed(object sender, DataEventArgs e)
        {
            Dictionary<int, int> data = e.Data as Dictionary<int, int>;
            if (data == null)
            {
                e.Data = 0;
                e.Result = false;
                return;
            }

            e.Data = _projMgmt.WatchPageChangeSecurityLevel(data, (tdWatchPages.DockSituation != TD.SandDock.DockSituation.None) ? ucWatchPages : null, ucBrowse.CacheFiles);
        }

        #endregion Configuration Project

        #region HMI

        /// <summary>
        /// Handler with an empty body; loading the HMI control triggers nothing here.
        /// </summary>
        private void ucHMI_ControlLoaded(object sender, FileEventArgs e)
        {
        }

        private void ucHMI_ControlModified(object sender, ModifiedEventArgs e)
        {
            if (tdHMI.DockSituation != TD.SandDock.DockSituation.None)
            {
                RainbowComponents.Functions.ModifiedText(tdHMI, true);
                ChangeSaveButton(true);
                ChangeUndoRedo();
            }
        }

        /// <summary>
        /// Writes the HMI control into the project and then saves the project file.
        /// </summary>
        private void ucHMI_ControlSaved(object sender, EventArgs e)
        {
            _projMgmt.SaveHmi(ucHMI);
            _projMgmt.ProjectSave();
        }

        /// <summary>
        /// After HMI generation, an open loader is saved and then reloaded from the project so it
        /// picks up the generated state.
        /// </summary>
        private void ucHMI_ControlGenerated(object sender, EventArgs e)
        {
            if (dwLoader.DockSituation != TD.SandDock.DockSituation.None)
            {
                _projMgmt.SaveLoaderControl(ucLoader);
                _projMgmt.LoadLoaderControl(ucLoader);
            }
        }

        #endregion HMI

        #region Language Mapping

        /// <summary>
        /// Marks the mapping tab as modified, only while it is open.
        /// </summary>
        private void ucMap_ControlModified(object sender, ModifiedEventArgs e)
        {
            if (tdLang.DockSituation != TD.SandDock.DockSituation.None)
            {
                RainbowComponents.Functions.ModifiedText(tdLang, true);
                ChangeSaveButton(true);
                ChangeUndoRedo();
            }
        }

        /// <summary>
        /// Saves the mapping and then refreshes the panels that show mapped texts. The browser is
        /// restarted only when it is open and uses local language texts. Stop and Start bracket the
        /// save-and-reload round trip.
        /// </summary>
        private void ucMap_ControlSave(object sender, EventArgs e)
        {
            if (tdLang.DockSituation != TD.SandDock.DockSituation.None)
            {
                _projMgmt.SaveMappingControl(ucMap);
                _projMgmt.ProjectSave();

                if ((dwBrowser.DockSituation != TD.SandDock.DockSituation.None) && ucBrowse.LanguageUseLocal)
                {
                    // update texts in browse, if browse use local language texts
                    ucBrowse.Stop();
                    _projMgmt.SaveBrowseControl(ucBrowse);
                    _projMgmt.LoadBrowseControl(ucBrowse);
                    ucBrowse.Start();
                }

                if (dwLoader.DockSituation != TD.SandDock.DockSituation.None)
                {
                    // update texts in loader
                    _projMgmt.SaveLoaderControl(ucLoader);
                    _projMgmt.LoadLoaderControl(ucLoader);
                }
            }
        }

        /// <summary>
        /// When the mapping control creates its generic file, the mapping file is checked against
        /// the browser, only while the mapping tab is open.
        /// </summary>
        private void ucMap_GenericFileCreate(object sender, FileEventArgs e)
        {
            if (tdLang.DockSituation != TD.SandDock.DockSituation.None)
            {
                _projMgmt.CheckMappingFile(ucBrowse);
            }
        }

        /// <summary>
        /// Activates the browser window and selects the given object id in it. If the browser is
        /// hidden, the selection is dropped.
        /// </summary>
        private void uc_ObjectIdSelect(object sender, EvveDex.ObjectId.ObjectEventArgs e)
        {
            if (dwBrowser.DockSituation != TD.SandDock.DockSituation.None)
            {
                dwBrowser.Activate();
                _projMgmt.SelectBrowseObjectId(ucBrowse, e.ObjectId);
            }
        }

        #endregion Language Mapping

        #region Documentation

        /// <summary>
        /// Documentation changes are saved immediately. e.Modified receives
        /// SaveDocumentationControl's result. If the footnote tab is open, its lines are reloaded
        /// from the project file's Footer so both views agree before the project is saved.
        /// </summary>
        private void ucDoc_ControlModified(object sender, ModifiedEventArgs e)
        {
            if (tdDocDP.DockSituation != TD.SandDock.DockSituation.None)
            {
                e.Modified = _projMgmt.SaveDocumentationControl(ucDoc, ucBrowse);
                if (tdFootNote.DockSituation != TD.SandDock.DockSituation.None)
                {
                    ucFoot.FootLines = _projMgmt.ProjectFile.Footer;
                }
                _projMgmt.ProjectSave();
            }
        }

        /// <summary>
        /// During a documentation load, browser parameters are disabled; ucDoc_EndLoad enables them
        /// again.
        /// </summary>
        private void ucDoc_StartLoad(object sender, FileEventArgs e)
        {
            ucBrowse.ParameterEnable = false;
        }

        private void ucDoc_EndLoad(object sender, FileEventArgs e)
        {
            ucBrowse.ParameterEnable = true;
        }

        /// <summary>
        /// Marks the footnote tab as modified, only while it is open.
        /// </summary>
        private void ucFoot_ControlModified(object sender, ModifiedEventArgs e)
        {
            if (tdFootNote.DockSituation != TD.SandDock.DockSituation.None)
            {
                RainbowComponents.Functions.ModifiedText(tdFootNote, true);
                ChangeSaveButton(true);
                ChangeUndoRedo();
            }
        }

        #endregion Documentation

        #region Parameter

        /// <summary>
        /// Marks the parameter tab as modified, only while it is open.
        /// </summary>
        private void ucParam_ControlModified(object sender, ModifiedEventArgs e)
        {
            if (tdParam.DockSituation != TD.SandDock.DockSituation.None)
            {
                RainbowComponents.Functions.ModifiedText(tdParam, true);
                ChangeSaveButton(true);
                ChangeUndoRedo();
            }
        }

        /// <summary>
        /// After parameters are loaded, every open panel that shows parameter values is refreshed:
        /// browser, schedulers, calendars and watch pages.
        /// </summary>
        private void ucParam_Loaded(object sender, EventArgs e)
        {
            if (dwBrowser.DockSituation != TD.SandDock.DockSituation.None)
            {
                // save all changed parameter from save document into browse modified
                ucBrowse.UpdateControl();
            }
            if (tdSchedulers.DockSituation != TD.SandDock.DockSituation.None)
            {
                ucSchedulers.UpdateControl();
            }
            if (tdCalendars.DockSituation != TD.SandDock.DockSituation.None)
            {
                ucCalendars.UpdateControl();
            }
            if (tdWatchPages.DockSituation != TD.SandDock.DockSituation.None)
            {
                ucWatchPages.UpdateControl();
            }
        }

        #endregion Parameter

        #region WatchPages

        /// <summary>
        /// Marks the watch pages tab as modified, only while it is open.
        /// </summary>
        private void ucWatchPages_ControlModified(object sender, ModifiedEventArgs e)
        {
            if (tdWatchPages.DockSituation != TD.SandDock.DockSituation.None)
            {
                RainbowComponents.Functions.ModifiedText(tdWatchPages, true);
                ChangeSaveButton(true);
                ChangeUndoRedo();
            }
        }

        /// <summary>
        /// Undo changes only refresh the undo/redo buttons; the caption and save button are left as
        /// they are.
        /// </summary>
        private void ucWatchPages_UndoModified(object sender, ModifiedEventArgs e)
        {
            if (tdWatchPages.DockSituation != TD.SandDock.DockSituation.None)
            {
                ChangeUndoRedo();
            }
        }

        /// <summary>
        /// Builds comma-separated file lists and hands them to _hmi.CreateWatchPageFromDatabase.
        /// With input directory In and cache directory Cache, configFile becomes
        /// "In\WP_HMI.xml,Cache\WP_HMI.log". The database list starts with In\HMI.mdb, adds the OEM
        /// system database only when an OEM directory is set, and always ends with the system
        /// database. Output goes to the input directory.
        /// </summary>
        private void ucWatchPages_DatabaseImport(object sender, EventArgs e)
        {
            string inputDirectory = _projMgmt.ProjectInfo.InputDirectory;
            string outputDirectory = inputDirectory;

            string configFile = Path.Combine(_projMgmt.ProjectInfo.InputDirectory, "WP_HMI.xml");
            string logFile = Path.Combine(_projMgmt.ProjectInfo.CacheDirectory, "WP_HMI.log");

            configFile += "," + logFile;

            // update global texts from hmi used for import
            _projMgmt.UpdateGlobalTextFromHmi();

            string oemPath = _projMgmt.CurrentOemDirectory;
            string systemPath = ProjectInfo.SystemDirectory;

            // outputDirectory equals inputDirectory, so WatchPages.xml is written next to the
            // input files.
            string watchPageFile = Path.Combine(outputDirectory, "WatchPages.xml");

            string databaseFile = Path.Combine(inputDirectory, "HMI.mdb");
            if (!String.IsNullOrEmpty(oemPath))
            {
                databaseFile += "," + Path.Combine(oemPath, "HMI", "HMI_SystemOEM.mdb");
            }
            databaseFile += "," + Path.Combine(systemPath, "HMI", "HMI_System.mdb");

            _hmi.CreateWatchPageFromDatabase(databaseFile, ucBrowse.CacheFiles.ObjectTypeDescriptionUnmanaged, ucBrowse.CacheFiles.ObjectInstanceDataDefaultUnmanaged, configFile, watchPageFile);

            // The protocol entry points to the import log through a file URI.
            _log.WriteLog(String.Format("Watch page imported from HMI, see 'file:///{0}'.", logFile), LogLevel.Info, ucWatchPages.Text);

            // The confirmation is shown only while the setting allows it. The ShowAgain choice is
            // stored only when the dialog returns OK.
            if (QuanoZa.Properties.Settings.Default.ShowWatchPageImportMessage)
            {
                using (MessageForm mfImport = new MessageForm(Text, String.Format("Watch page configuration imported successfully.{0}{0}See Protocol.", Environment.NewLine)))
                {
                    mfImport.Type = MessageForm.MessageType.Information;
                    mfImport.Bold = true;
                    if (DialogResult.OK == mfImport.ShowDialog())
                    {
                        QuanoZa.Properties.Settings.Default.ShowWatchPageImportMessage = mfImport.ShowAgain;
                    }
                }
            }
        }

        /// <summary>
        /// Warnings may arrive from another thread. BeginInvoke posts the same handler to the UI
        /// thread without waiting and returns; the posted call then finds InvokeRequired false and
        /// logs.
        /// </summary>
        private void ucWatchPages_ControlWarning(object sender, ErrorMessageEventArgs e)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new EventHandler<ErrorMessageEventArgs>(ucWatchPages_ControlWarning), new[] { sender, e });
                return;
            }

            _log.WriteLog(e.Text, LogLevel.Warn, ucWatchPages.Text);
        }

        /// <summary>
        /// Same thread marshalling as the warning handler. The level is Error only when _connStatus
        /// is Established and _com.IsConnected() returns true; otherwise the text is logged with
        /// LogLevel.Default.
        /// </summary>
        private void ucWatchPages_ControlError(object sender, ErrorMessageEventArgs e)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new EventHandler<ErrorMessageEventArgs>(ucWatchPages_ControlError), new[] { sender, e });
                return;
            }

            _log.WriteLog(e.Text, ((_connStatus == ConState.Established) && _com.IsConnected() ? LogLevel.Error : LogLevel.Default), ucWatchPages.Text);
        }

        #endregion WatchPages

        #region Schedulers

        /// <summary>
        /// Marks the schedulers tab as modified, only while it is open.
        /// </summary>
        private void ucSchedulers_ControlModified(object sender, ModifiedEventArgs e)
        {
            if (tdSchedulers.DockSituation != TD.SandDock.DockSituation.None)
            {
                RainbowComponents.Functions.ModifiedText(tdSchedulers, true);
                ChangeSaveButton(true);
                ChangeUndoRedo();
            }
        }

        /// <summary>
        /// Marshals to the UI thread like the watch page handlers, then always logs at Warn.
        /// </summary>
        private void ucSchedulers_ControlWarning(object sender, ErrorMessageEventArgs e)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new EventHandler<ErrorMessageEventArgs>(ucSchedulers_ControlWarning), new[] { sender, e });
                return;
            }

            _log.WriteLog(e.Text, LogLevel.Warn, ucSchedulers.Text);
        }

        /// <summary>
        /// Marshals to the UI thread, then always logs at Error, whatever the connection state.
        /// </summary>
        private void ucSchedulers_ControlError(object sender, ErrorMessageEventArgs e)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new EventHandler<ErrorMessageEventArgs>(ucSchedulers_ControlError), new[] { sender, e });
                return;
            }

            _log.WriteLog(e.Text, LogLevel.Error, ucSchedulers.Text);
        }

        #endregion Schedulers

        #region Calendars

        /// <summary>
        /// A scheduler asks for a calendar: the calendar document is opened first so that the
        /// selection is made in a loaded control.
        /// </summary>
        private void ucSchedulers_ControlCalendar(object sender,  EvveDex.ObjectId.ObjectEventArgs e)
        {
            OpenDoc(tdCalendars);
            ucCalendars.Select(e.ObjectId);
        }

        /// <summary>
        /// Marks the calendars tab as modified, only while it is open.
        /// </summary>
        private void ucCalendars_ControlModified(object sender, ModifiedEventArgs e)
        {
            if (tdCalendars.DockSituation != TD.SandDock.DockSituation.None)
            {
                RainbowComponents.Functions.ModifiedText(tdCalendars, true);
                ChangeSaveButton(true);
                ChangeUndoRedo();
            }
        }

        /// <summary>
        /// Marshals to the UI thread, then always logs at Error.
        /// </summary>
        private void ucCalendars_ControlError(object sender, ErrorMessageEventArgs e)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new EventHandler<ErrorMessageEventArgs>(ucCalendars_ControlError), new[] { sender, e });
                return;
            }

            _log.WriteLog(e.Text, LogLevel.Error, ucCalendars.Text);
        }

        #endregion Calendars

        #region Trends

        /// <summary>
        /// Unlike the other panels, e.Modified is forwarded instead of true. A false value reaches
        /// both ModifiedText and ChangeSaveButton.
        /// </summary>
        private void ucTrend_ControlModified(object sender, ModifiedEventArgs e)
        {
            if (tdTrend.DockSituation != TD.SandDock.DockSituation.None)
            {
                RainbowComponents.Functions.ModifiedText(tdTrend, e.Modified);
                ChangeSaveButton(e.Modified);
                ChangeUndoRedo();
            }
        }

        #endregion Trends

        #region Archives

        /// <summary>
        /// Marks the archive tab as modified, only while it is open.
        /// </summary>
        private void ucArchive_ControlModified(object sender, ModifiedEventArgs e)
        {
            if (tdArchive.DockSituation != TD.SandDock.DockSituation.None)
            {
                RainbowComponents.Functions.ModifiedText(tdArchive, true);
                ChangeSaveButton(true);
                ChangeUndoRedo();
            }
        }

        #endregion Archives

        #region Alarm

        /// <summary>
        /// Like the browser, alarm and protocol changes are marked without checking whether their
        /// windows are open.
        /// </summary>
        private void ucAlarm_ControlModified(object sender, ModifiedEventArgs e)
        {
            RainbowComponents.Functions.ModifiedText(dwAlarm, true);
            ChangeSaveButton(true);
            ChangeUndoRedo();
        }

        #endregion Alarm

        #region Protocol

        private void ucProto_ControlModified(object sender, ModifiedEventArgs e)
        {
            RainbowComponents.Functions.ModifiedText(dwProto, true);
            ChangeSaveButton(true);
            ChangeUndoRedo();
        }

        #endregion Protocol

        #region Other

        /// <summary>
        /// Refreshes the panels that depend on the OEM directory after it changes. Nothing happens
        /// unless the configuration project tab is open. Then HMI reloads, documentation and
        /// language configuration get the new directory, and mapping reloads and restarts, each
        /// only when open.
        /// </summary>
        private void UpdateFromConfProj()
        {
            if (tdConfProj.DockSituation != TD.SandDock.DockSituation.None)
            {
                if (tdHMI.DockSituation != TD.SandDock.DockSituation.None)
                {
                    _projMgmt.LoadHmi(ucHMI, ucBrowse);
                    ucHMI.UpdateControl();
                }

                if (tdDocDP.DockSituation != TD.SandDock.DockSituation.None)
                {
                    ucDoc.OemDirectory = _projMgmt.CurrentOemDirectory;
                }

                if (tdLang.DockSituation != TD.SandDock.DockSituation.None)
                {
                    _projMgmt.LoadMappingControl(ucMap);
                    ucMap.Start();
                }

                if (tdConfLang.DockSituation != TD.SandDock.DockSituation.None)
                {
                    ucConfLang.ProjectPathOem = _projMgmt.CurrentOemDirectory;
                }
            }
        }

        /// <summary>
        /// Accepts a newly created OEM directory unless it equals the project directory. In that
        /// case e.Result is false, an error is logged and nothing changes. An empty selection
        /// clears OemFile; any other path is checked with CheckProjectOem. Dependent panels are
        /// refreshed only after e.Result is set to true.
        /// </summary>
        private void ucConfProj_OEMProjectCreated(object sender, FileEventArgs e)
        {
            string projectDirectory = _projMgmt.CurrentProjectDirectory;
            string selOem = e.File;

            // check for same oem directory and project directory
            // oem and project directory must not be the same
            if (EvveDex.PathEx.ArePathsEqual(selOem, projectDirectory))
            {
                e.Result = false;
                _log.WriteLog("OEM and project directory must not be the same!", LogLevel.Error, MsgText);
                return;
            }

            _projMgmt.CurrentOemDirectory = selOem;
            // An empty or null path means no OEM, so the OEM file is dropped instead of checked.
            if (String.IsNullOrEmpty(selOem))
            {
                _projMgmt.OemFile = null;
            }
            else
            {
                _projMgmt.CheckProjectOem();
            }
            e.Result = true;

            UpdateFromConfProj();
        }

        /// <summary>
        /// Same rules as ucConfProj_OEMProjectCreated, for an existing OEM directory being
        /// selected.
        /// </summary>
        private void ucConfProj_OEMProjectSet(object sender, FileEventArgs e)
        {
            string projectDirectory = _projMgmt.CurrentProjectDirectory;
            string selOem = e.File;

            // check for same oem directory and project directory
            // oem and project directory must not be the same
            if (EvveDex.PathEx.ArePathsEqual(selOem, projectDirectory))
            {
                e.Result = false;
                _log.WriteLog("OEM and project directory must not be the same!", LogLevel.Error, MsgText);
                return;
            }

            _projMgmt.CurrentOemDirectory = selOem;
            if (String.IsNullOrEmpty(selOem))
            {
                _projMgmt.OemFile = null;
            }
            else
            {
                _projMgmt.CheckProjectOem();
            }
            e.Result = true;

            UpdateFromConfProj();
        }

        /// <summary>
        /// Tabbed documents get the document context menu; every other dock control gets the window
        /// menu, shown at the event's position.
        /// </summary>
        private void sandDockManager_ShowControlContextMenu(object sender, TD.SandDock.ShowControlContextMenuEventArgs e)
        {
            TD.SandDock.DockControl ctrl = e.DockControl;

            if (ctrl is TD.SandDock.TabbedDocument)
            {
                ctxDocMenu.Show(ctrl, e.Position);
            }
            else
            {
                ctxWindow.Show(ctrl, e.Position);
            }
        }

        #region Activated Event

        /// <summary>
        /// Runs when a dock window is activated. _init is true while the body runs, so any
        /// activation raised during it is ignored, as is activating the same window again. The
        /// project window is recorded as last activated without any refresh. For other windows, the
        /// modified state is reconciled, the project is selected, the buttons are refreshed and the
        /// Active flags are set.
        /// </summary>
        private void sandDockManager_DockControlActivated(object sender, TD.SandDock.DockControlEventArgs e)
        {
            if (!_init)
            {
                if (_lastActivatedWindow != e.DockControl)
                {
                    _init = true;
                    _lastActivatedWindow = e.DockControl;

                    if (_lastActivatedWindow != null && _lastActivatedWindow != dwProject)
                    {
                        // check if control has changed first, because modified flag is reset
                        bool modified = RainbowComponents.Functions.IsModifiedText(_lastActivatedWindow);

                        // first or single control
                        IUndoable ctrlUndo = _lastActivatedWindow.Controls.OfType<IUndoable>().FirstOrDefault();

                        // if called on activation of a document -> use document modified flag instead of modified control
                        if (ctrlUndo != default(IUndoable))
                        {
                            // A control reporting Modified while its caption isn't marked gets the
                            // caption marked, so the save button reflects the control's own flag.
                            if (ctrlUndo.Modified)
                            {
                                if (!modified)
                                {
                                    RainbowComponents.Functions.ModifiedText(_lastActivatedWindow, true);
                                    modified = true;
                                }
                            }
                        }

                        // set project information in properties window
                        SelectProject(e.DockControl);

                        // changing modified state updates all icons -> performance impact is high, check for changes
                        // changing undo/redo after activating flag -> performance impact is low, always change undo/redo
                        ChangeSaveButton(modified);
                        ChangeUndoRedo();

                        // A control counts as active when its window floats or is the last
                        // activated one. For example, a docked browser becomes inactive as soon as
                        // another tab is activated, while a floating browser stays active.
                        ucBrowse.Active = ((dwBrowser.DockSituation == TD.SandDock.DockSituation.Floating) || (ReferenceEquals(_lastActivatedWindow, dwBrowser)));
                        ucParam.Active = ((tdParam.DockSituation == TD.SandDock.DockSituation.Floating) || (ReferenceEquals(_lastActivatedWindow, tdParam)));
                        ucWatchPages.Active = ((tdWatchPages.DockSituation == TD.SandDock.DockSituation.Floating) || (ReferenceEquals(_lastActivatedWindow, tdWatchPages)));
                        ucArchive.Active = ((tdArchive.DockSituation == TD.SandDock.DockSituation.Floating) || (ReferenceEquals(_lastActivatedWindow, tdArchive)));
                        ucTrend.Active = ((tdTrend.DockSituation == TD.SandDock.DockSituation.Floating) || (ReferenceEquals(_lastActivatedWindow, tdTrend)));
                    }

                    // Cleared only after all refreshes, so that activations raised during them
                    // were ignored.
                    _init = false;
                }
            }
        }

        #endregion Activated Event

        #endregion Other
    }
}
