/*
 * Loads, creates, opens and upgrades projects on the main form, and drives the connection and
 * application state that the docked panels depend on. The project entry points close tabs, save
 * the current project and disconnect before they set up the new project directory. ConvertProject
 * decides whether a folder can be used as it is or must first be upgraded. Connect sets up _com
 * and calls EvalConState(-1); EvalConState later records the outcome in _conState. EvalAppState
 * records _appRun and either starts the panels through StartApp or first waits in bgwObjectHandler
 * until the device reports that its application is running. StopApp tears the panels down again.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Threading;
using System.Xml.Serialization;
using System.Security.Principal;
using System.Windows.Forms;
using System.Drawing;
using System.Media;
using RainbowComponents;
using TD.SandDock;
using EvveDex;
using QuanoZa.Properties;
using RainbowConfig;

#endregion

namespace QuanoZa
{
    public sealed partial class Project : Form
    {
        #region from events

        /// <summary>
        /// Switches to the project folder at path, keeping dcLeave open when it is a
        /// TabbedDocument. If the folder is missing, the user may pick another project file
        /// instead. Every failure is logged rather than thrown.
        /// </summary>
        private void LoadProject(string path, DockControl dcLeave)
        {
            // Working copy of the path: cleared when the folder is missing, replaced by a browsed
            // folder, and possibly redirected by ConvertProject to an upgraded folder.
            string project = path;

            try
            {
                // The comparison is ordinal and case-sensitive, so the same folder written with
                // different casing is treated as a different project.
                if (string.Equals(_projMgmt.CurrentProjectDirectory, path))
                {
                    MessageBox.Show(string.Format(Errors.ErrProjectAlreadyLoaded, path), MsgText, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                // If CloseAllTabs returns false, nothing is saved or disconnected and the current
                // project stays loaded.
                if (CloseAllTabs(dcLeave as TabbedDocument, true))
                {
                    // The outgoing project is saved and the connection is dropped before any new
                    // path is checked, so these steps happen even when no new project ends up
                    // loaded.
                    ProjectSave();
                    EvalConState(0, true, true);
                }
                else
                {
                    return;
                }

                // A stale recent-list entry is removed whether or not the user then browses for a
                // replacement.
                if (!Directory.Exists(path))
                {
                    RemoveProjectFromList(path);
                    project = string.Empty;

                    if (MessageBox.Show(string.Format(Errors.ErrFileNotFoundBrowse, path), MsgText, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.No)
                    {
                        // Declining the browse leaves no project loaded, because the old one was
                        // already closed above.
                        return;
                    }

                    dlgOpen.Title = Strings.TitleOpenProject;
                    dlgOpen.CheckFileExists = true;
                    dlgOpen.Filter = Strings.FilterProjectOpen;
                    // A cancelled dialog leaves project empty, so the load block below is skipped.
                    if (dlgOpen.ShowDialog(this) == DialogResult.OK)
                    {
                        // The dialog selects a file, and the project is the folder that contains
                        // it.
                        project = Path.GetDirectoryName(dlgOpen.FileName);
                    }
                }

                // ConvertProject runs only for a non-empty path and may ask questions or rewrite
                // the project. Loading goes ahead only when it returns true.
                if (!string.IsNullOrEmpty(project) && ConvertProject(ref project))
                {
                    _projMgmt.CurrentProjectDirectory = project;
                    // SecLevel and ConfigFile are reset before ProjectRead, so no security level
                    // or configuration carries over from the previous project.
                    _projMgmt.SecLevel = -1;
                    _projMgmt.ConfigFile = null;

                    ProjectRead();
                    // Open documents are restored only after ProjectRead has filled in the project
                    // data they rely on.
                    LoadOpenDocs();
                    AddProjectToList(project);
                }
            }
            catch (Exception ex)
            {
                // The stack trace goes to the log at Info level and the message at Error level,
                // giving the user the short text and keeping the trace for diagnosis.
                _log.WriteLog(string.Format(Errors.ErrUnableToLoadProject, path, ex.StackTrace), LogLevel.Info, MsgText);
                _log.WriteLog(string.Format(Errors.ErrUnableToLoadProject, path, ex.Message), LogLevel.Error, MsgText);
            }
        }

        /// <summary>
        /// Convenience overload that derives which tab to keep from the CloseOnLoad user setting.
        /// </summary>
        private void LoadProject(string filename)
        {
            // With CloseOnLoad set, null is passed so that every tab closes. Otherwise the startup
            // tab survives the load.
            DockControl dcLeave = QuanoZa.Properties.Settings.Default.CloseOnLoad ? null : this.tdStartup;
            this.LoadProject(filename, dcLeave);
        }

        /// <summary>
        /// Asks for a new project name through the shared dlgOpen dialog and hands the chosen path,
        /// without its extension, to the other CreateProject overload.
        /// </summary>
        private void CreateProject(DockControl dcLeave)
        {
            string project = string.Empty;

            dlgOpen.Title = Strings.TitleNewProject;
            // CheckFileExists is turned off because the chosen name does not exist yet. Every
            // caller that reuses dlgOpen resets this flag, title and filter to its own values.
            dlgOpen.CheckFileExists = false;
            dlgOpen.Filter = Strings.FilterProjectNew;
            if (dlgOpen.ShowDialog(this) == DialogResult.OK)
            {
                try
                {
                    // Only the extension is removed, so "Plant.ext" in the chosen folder becomes
                    // the folder path "Plant" beside it.
                    project = Path.ChangeExtension(dlgOpen.FileName, null);
                    CreateProject(project, dcLeave);
                }
                catch (Exception ex)
                {
                    // project is already set when the creating overload throws, so the logged
                    // message names the intended folder.
                    _log.WriteLog(string.Format(Errors.ErrUnableToCreateProject, project, ex.Message), LogLevel.Error, MsgText);
                }
            }
        }

        /// <summary>
        /// Opens a project chosen from a file dialog. It follows the same close, save, disconnect,
        /// convert and read sequence as LoadProject, but has no already-loaded check and no
        /// missing-folder handling.
        /// </summary>
        private void OpenProject(DockControl dcLeave)
        {
            string project = string.Empty;

            dlgOpen.Title = Strings.TitleOpenProject;
            dlgOpen.CheckFileExists = true;
            dlgOpen.Filter = Strings.FilterProjectOpen;
            if (dlgOpen.ShowDialog(this) == DialogResult.OK)
            {
                try
                {
                    // Tabs are closed only after the user has confirmed a file, so cancelling the
                    // dialog leaves the current project untouched.
                    if (CloseAllTabs(dcLeave as TabbedDocument, true))
                    {
                        ProjectSave();
                        EvalConState(0, true, true);
                    }
                    else
                    {
                        return;
                    }

                    project = Path.GetDirectoryName(dlgOpen.FileName);

                    // Here CurrentProjectDirectory is set after SecLevel and ConfigFile are reset,
                    // the reverse of LoadProject; all three are assigned before ProjectRead in
                    // both cases.
                    if (ConvertProject(ref project))
                    {
                        _projMgmt.SecLevel = -1;
                        _projMgmt.ConfigFile = null;
                        _projMgmt.CurrentProjectDirectory = project;
                        ProjectRead();
                        LoadOpenDocs();
                        AddProjectToList(project);
                    }
                }
                catch (Exception ex)
                {
                    // Before the dialog result is used, project is still empty, so an exception
                    // thrown by CloseAllTabs, ProjectSave or EvalConState logs an empty name.
                    _log.WriteLog(string.Format(Errors.ErrUnableToLoadProject, project, ex.StackTrace), LogLevel.Info, MsgText);
                    _log.WriteLog(string.Format(Errors.ErrUnableToLoadProject, project, ex.Message), LogLevel.Error, MsgText);
                }
            }
        }

        /// <summary>
        /// Convenience overload that applies the CloseOnLoad setting in the same way as
        /// LoadProject(string).
        /// </summary>
        private void OpenProject()
        {
            DockControl dcLeave = QuanoZa.Properties.Settings.Default.CloseOnLoad ? null : this.tdStartup;
            this.OpenProject(dcLeave);
        }

        /// <summary>
        /// Saves the list of open documents, then every document, then the project file. update is
        /// passed only to SaveAllDoc.
        /// </summary>
        private void SaveDocProject(bool update = true)
        {
            // Moving focus to the form first raises the Leave and Validating events of any control
            // being edited, so its value is committed before the save reads it.
            Focus();

            SaveOpenDocs();
            SaveAllDoc(update);
            ProjectSave();
        }

        /// <summary>
        /// Returns true when the folder in project can be used, either as it is or after an
        /// upgrade. project is passed by ref because a Vvs8 import produces a new folder. confirm
        /// set to true skips the upgrade questions. saveOld set to false skips the backup of the
        /// old version.
        /// </summary>
        private bool ConvertProject(ref string project, bool confirm = false, bool saveOld = true)
        {
            bool result = false;

            // Only the last path segment is used, to name the project in the dialogs.
            string project_name = Path.GetFileName(project);

            // Vvs8 projects are converted into a new folder instead of being changed in place. If
            // the user declines, result stays false and nothing is loaded.
            if (Import.IsProjectVvs8(project))
            {
                if ( !confirm && DialogResult.Yes == MessageBox.Show($"The project '{project_name}' is a VVS8 project.{Environment.NewLine}Do you like to upgrade the project to VVS11?", MsgText, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1))
                {
                    confirm = true;
                }

                if (confirm)
                {
                    ProjectFile projectFile = new ProjectFile(_projMgmt.Service);
                    // FromVvs8 returns the folder of the converted project. An empty result means
                    // the import produced nothing, and the method returns false.
                    project = Import.FromVvs8(project, projectFile);

                    if (!string.IsNullOrEmpty(project))
                    {
                        // The template folder is copied into the new project. The boolean
                        // arguments of CopyDirectory decide how existing files are handled.
                        DirectoryEx.CopyDirectory(ProjectInfo.ProjectTemplateDirectory, project, false, true, "*");

                        // The OEM location comes from the imported project data, and CreateOem
                        // runs only when a path is present.
                        string path = projectFile.Project.GetOemDirectory(project);
                        if (!string.IsNullOrEmpty(path))
                        {
                            _projMgmt.CreateOem(path);
                        }

                        // Project.rnp is the project file name used throughout this method, both
                        // for loading and for saving.
                        string filename = Path.Combine(project, "Project.rnp");
                        _projMgmt.ProjectSave(filename, projectFile);
                        result = true;
                    }
                }
            }
            else
            {
                string filename = Path.Combine(project, "Project.rnp");
                // Every project that is not Vvs8 must already contain a readable Project.rnp here.
                // A load failure propagates to the caller's catch block.
                ProjectFile projectFile = _projMgmt.LoadProject(filename);
                string path = projectFile.Project.GetOemDirectory(project);
                string path_oem = Path.Combine(project, "OEM");
                string oem_project = string.Empty;
                // OEM folder priority: first the configured folder when it lies inside the
                // project, then the project's own OEM subfolder, then the configured folder
                // anywhere else. If none of these exists, oem_project stays empty.
                if (Directory.Exists(path) && PathEx.IsFolderInFolder(project, path))
                {
                    oem_project = path;
                }
                else if (Directory.Exists(path_oem))
                {
                    oem_project = path_oem;
                }
                else if (Directory.Exists(path))
                {
                    oem_project = path;
                }

                // More than one flag can be true at once. The blocks below test each flag on its
                // own rather than as exclusive cases.
                bool vvs9  = Import.IsProjectVvs9(projectFile);
                bool vvs10 = Import.IsProjectVvs10(projectFile);
                bool vvs11 = Import.IsProjectVvs11(projectFile);
                bool future = Import.IsProjectVvsFuture(projectFile);
                if (vvs11)
                {
                    // Without an OEM folder the stored OEMPath is cleared. These Vvs11 changes are
                    // made only in memory and are saved here only when one of the upgrade flags
                    // below is also set.
                    if (string.IsNullOrEmpty(oem_project))
                    {
                        projectFile.Project.OEMPath = string.Empty;
                    }
                    else
                    {
                        Import.FromVvs11(project, projectFile);
                    }
                }

                if (vvs9 || vvs10 || future)
                {
                    string version = string.Empty;
                    // Later checks overwrite earlier ones, so if several flags are true, the last
                    // matching label is passed to SaveVersionVvs.
                    if (vvs9)
                        version = "VVS9";
                    if (vvs10)
                        version = "VVS10";
                    if (future)
                        version = "VVS11";

                    if (!confirm)
                    {
                        if (future)
                        {
                            // Cancel is the default button. Yes goes on to back up the project, No
                            // accepts the project unchanged and returns true, and Cancel returns
                            // false so the caller loads nothing.
                            var res = MessageBox.Show($"The project '{project_name}' is a future valid version project.{Environment.NewLine}Do like to backup the project?", MsgText, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button3);
                            switch (res)
                            {
                                case DialogResult.Yes:
                                    confirm = true;
                                    break;
                                case DialogResult.No:
                                    return true;
                                case DialogResult.Cancel:
                                    return false;
                            }
                        }
                        else
                        {
                            // Declining the upgrade leaves confirm false, so result stays false
                            // and the project is not loaded.
                            if (DialogResult.Yes == MessageBox.Show($"The project '{project_name}' is a {version} project.{Environment.NewLine}Do you like to upgrade the project to VVS11?", MsgText, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1))
                            {
                                confirm = true;
                            }
                        }
                    }

                    if (confirm)
                    {
                        // The user is offered an OEM project only when none was found in the
                        // folder lookup above. Declining continues without OEM data.
                        if (string.IsNullOrEmpty(oem_project) && DialogResult.Yes == MessageBox.Show(Strings.QueryOEMPath, MsgText, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1))
                        {
                            // This dialog is created on each call and is not disposed here. Its
                            // file is used only to locate the OEM folder.
                            OpenFileDialog dlgOem = new OpenFileDialog()
                            {
                                Title = Strings.TitleOpenOEMProject,
                                Filter = Strings.FilterOEM,
                                InitialDirectory = ProjectInfo.DefaultOemProjectDirectory,
                                CheckPathExists = true,
                                CheckFileExists = true
                            };

                            if (DialogResult.OK == dlgOem.ShowDialog(this))
                            {
                                // As with projects, the OEM project is the folder that contains
                                // the chosen file.
                                oem_project = Path.GetDirectoryName(dlgOem.FileName);
                            }
                        }

                        Cursor.Current = Cursors.WaitCursor;

                        // The old version is backed up under the version label before anything is
                        // rewritten. A failed backup leaves result false and skips the whole
                        // conversion. With saveOld false, the backup is skipped and result is
                        // true.
                        result = !saveOld || _projMgmt.SaveVersionVvs(project, oem_project, version);
                        if (result)
                        {
                            // When no OEM folder is known, OEMPath is cleared so that no stale
                            // link is saved.
                            if (string.IsNullOrEmpty(oem_project))
                            {
                                projectFile.Project.OEMPath = string.Empty;
                            }
                            else
                            {
                                string filename_oem = Path.Combine(oem_project, "OEM.rnp");
                                // A null OemFile skips the OEM upgrade and leaves the project's
                                // OEM directory unchanged.
                                OemFile oemFile = _projMgmt.LoadOem(filename_oem);
                                if(!object.ReferenceEquals(oemFile, null))
                                {
                                    // A Vvs9 OEM is upgraded in two steps, 9 then 10. It is then
                                    // stamped with Version 300 and the running assembly version in
                                    // ModifiedBy, and always saved.
                                    if (vvs9)
                                    {
                                        Import.FromVvs9(oem_project);
                                        Import.FromVvs10(oem_project, oemFile, false);
                                        oemFile.Version = 300;
                                        oemFile.ModifiedBy = ProjectInfo.AssemblyVersion;
                                        _projMgmt.SaveOemFile(filename_oem, oemFile);
                                    }
                                    
                                    // A Vvs10 OEM is saved only when FromVvs10 returns true.
                                    if (vvs10 && Import.FromVvs10(oem_project, oemFile, false))
                                    {
                                        _projMgmt.SaveOemFile(filename_oem, oemFile);
                                    }
                                    // The OEM directory is stored relative to the project through
                                    // SetOemDirectory, after any OEM upgrade.
                                    projectFile.Project.SetOemDirectory(oem_project, project);
                                }
                            }

                            // A Vvs9 project also runs the Vvs10 import, so it ends in the same
                            // state as an upgraded Vvs10 project.
                            if (vvs9)
                            {
                                Import.FromVvs9(project, projectFile);
                                Import.FromVvs10(project, projectFile);
                            }
                            if (vvs10)
                            {
                                Import.FromVvs10(project, projectFile);

                                // Memory-language remap for Vvs10: a Reduced or System
                                // configuration at location 1 becomes Reduced at location 2. For
                                // example, System at location 1 becomes Reduced at location 2,
                                // while System at location 2 stays unchanged.
                                if (projectFile.Language.CurrentMemConfig.Equals("MemLang_Reduced", StringComparison.OrdinalIgnoreCase) ||
                                    projectFile.Language.CurrentMemConfig.Equals("MemLang_System", StringComparison.OrdinalIgnoreCase))
                                {
                                    if (projectFile.Language.CurrentMemConfigLocation == 1)
                                    {
                                        projectFile.Language.CurrentMemConfig = "MemLang_Reduced";
                                        projectFile.Language.CurrentMemConfigLocation = 2;
                                    }
                                }
                            }
                            // The project file is written once, after the OEM and project imports.
                            // A future-version project that was only backed up is saved again
                            // without an import.
                            _projMgmt.ProjectSave(filename, projectFile);
                        }

                        Cursor.Current = Cursors.Default;
                    }
                }
                else
                {
                    // Projects with no upgrade flag set, including Vvs11, are usable as they are.
                    result = true;
                }
            }

            return result;
        }

        /// <summary>
        /// Starts a connection from the project's communication settings. The outcome arrives later
        /// through EvalConState with a positive value; this method only marks the connection as
        /// being attempted.
        /// </summary>
        private void Connect()
        {
            try
            {
                // All documents and the project are saved before connecting, so the communication
                // settings read below are the saved ones.
                SaveDocProject();
                prbProject.Visible = true;
                prbProject.Style = ProgressBarStyle.Marquee;
                prbProject.MarqueeAnimationSpeed = 500;
                tslblMessage.Visible = false;
                tslblMessage.ForeColor = SystemColors.ControlText;
                // The connection-lost dialog is hidden, so it does not stay on screen during a new
                // attempt.
                _dlgLost.Hide();

                string ifType = _projMgmt.ProjectFile.Communication.IfType;
                int target = _projMgmt.ProjectFile.Communication.Target;
                string ifPar = _projMgmt.ProjectFile.Communication.IfPar;
                // The stored authentication is decrypted here. It is appended only to USB and TCP
                // parameters.
                string auth = EvveDex.Functions.DecryptString(_projMgmt.ProjectFile.Communication.Authentication);

                if (string.Equals(ifType, "USB") || string.Equals(ifType, "TCP"))
                {
                    // USB and TCP need a device in ifPar. Other interface types only need a
                    // non-empty parameter.
                    if (string.IsNullOrEmpty(ifPar))
                        throw new Exception("no device to connect to");
                    
                    if (!string.IsNullOrEmpty(auth))
                        ifPar += "," + auth;
                    
                    // For USB and TCP, the target type is sent as 0. EvalConState later copies the
                    // target type reported by _com back into the project.
                    target = 0;

                    // The project is saved again for USB and TCP, before _com is set up.
                    ProjectSave();
                }
                else
                {
                    if (string.IsNullOrEmpty(ifPar))
                        throw new Exception("invalid connection parameter");
                }

                _com.InterfaceType = ifType;
                _com.TargetType = target;
                _com.InterfaceParameter = ifPar;
                tscbDevices.Visible = false;
                statusTarget.Visible = true;
                // The UI switches to the connecting state (-1) before _com.Connect(true) runs.
                EvalConState(-1, true, true);
                _com.Connect(true);
            }
            catch (COMException ex)
            {
                // A COM failure during Connect resets the UI to disconnected through
                // EvalConState(0).
                prbProject.Style = ProgressBarStyle.Continuous;
                prbProject.Visible = false;
                _log.WriteLog($"Cannot connect: {ex.Message}.", LogLevel.Error, MsgText);
                EvalConState(0, true, true);
            }
            catch (Exception ex)
            {
                // Validation exceptions are thrown before EvalConState(-1) runs, so only the
                // progress bar is reset and the connection state stays as it was.
                prbProject.Style = ProgressBarStyle.Continuous;
                prbProject.Visible = false;
                _log.WriteLog($"Error at connect: {ex.Message}.", LogLevel.Error, MsgText);
            }
        }

        /// <summary>
        /// Saves documents and the project, then runs the full disconnect path of EvalConState.
        /// </summary>
        private void Disconnect()
        {
            SaveDocProject(true);
            EvalConState(0, true, true);
        }

        /// <summary>
        /// Starts or refreshes every panel that is currently docked or shown (DockSituation other
        /// than None). Closed panels are skipped. connection says whether the device is online.
        /// </summary>
        private void StartApp(bool connection)
        {
            // In service mode the cache comes from _cache. Otherwise it comes from the browse
            // control.
            var cache_files = _projMgmt.Service ? _cache : ucBrowse.CacheFiles;
            // alarm update
            if (dwAlarm.DockSituation != DockSituation.None)
            {
                ProjectManagement.LoadAlarmCache(ucAlarm, cache_files);
                // Panels that need the device application are online only when connected and
                // _appRun is non-zero. Both 1 (running) and -1 count, so for example connection
                // true with _appRun -1 still starts them online.
                ProjectManagement.StartAlarmControl(ucAlarm, _com, connection && (_appRun != 0));
            }
            // loader
            if (dwLoader.DockSituation != DockSituation.None)
            {
                // The loader, like the diagnostics panel, receives connection and the raw _appRun
                // value instead of the combined flag.
                ProjectManagement.StartLoaderControl(ucLoader, _com, connection, _appRun);
            }
            // webview
            if (dwWeb.DockSituation != DockSituation.None)
            {
                ucWeb.Online = WebOnline();
                // The web view gets its online flag from WebOnline() and the device from the
                // communication TargetStr.
                ucWeb.Device = _projMgmt.ProjectFile.Communication.TargetStr;
            }
            // setting
            if (tdSettings.DockSituation != DockSituation.None)
            {
                // The settings panel is reloaded from the project before its online flag is set
                // and it is started.
                _projMgmt.LoadSettingsControl(ucSettings);
                ucSettings.Online = connection;
                ucSettings.Start();
            }
            // diagnosis
            if (tdDiag.DockSituation != DockSituation.None)
            {
                ProjectManagement.StartDiagnostics(ucDiag, _com, connection, _appRun);
            }
            // conf project
            if (tdConfProj.DockSituation != DockSituation.None)
            {
                _projMgmt.LoadConfigProjectControl(ucConfProj, connection);
            }
            // conf security
            if (tdConfSecurity.DockSituation != DockSituation.None)
            {
                ucConfigSecurity.Start();
            }
            // parameter attributes
            if (tdParam.DockSituation != DockSituation.None)
            {
                ProjectManagement.StartParameterControl(ucParam, _com, connection && (_appRun != 0));
            }
            // documentation
            if (tdDocDP.DockSituation != DockSituation.None)
            {
                ProjectManagement.StartDocumentationControl(ucDoc, _com, connection && (_appRun != 0));
            }
            // watchpages
            if (tdWatchPages.DockSituation != DockSituation.None)
            {
                ProjectManagement.LoadWatchPagesCache(ucWatchPages, cache_files);
                _projMgmt.StartWatchPagesControl(ucWatchPages, _com, connection && (_appRun != 0));
            }
            // schedulers
            if (tdSchedulers.DockSituation != DockSituation.None)
            {
                ProjectManagement.StartSchedulersControl(ucSchedulers, _com, connection && (_appRun != 0));
            }
            // calendars
            if (tdCalendars.DockSituation != DockSituation.None)
            {
                ProjectManagement.StartCalendarsControl(ucCalendars, _com, connection && (_appRun != 0));
            }
            // mapping
            if (tdLang.DockSituation != DockSituation.None)
            {
                _projMgmt.StartMappingControl(ucMap, _com, connection && (_appRun != 0));
            }
            // trend control
            if (tdTrend.DockSituation != DockSituation.None)
            {
                ProjectManagement.StartTrendControl(ucTrend, _com, connection && (_appRun != 0));
            }
            // archive control
            if (tdArchive.DockSituation != DockSituation.None)
            {
                ProjectManagement.StartArchiveControl(ucArchive, _com, connection && (_appRun != 0));
            }
            // time
            if (tdTime.DockSituation != DockSituation.None)
            {
                // In service mode with a loaded config file, the time panel uses the session's
                // SecLevel. Otherwise it uses the project's current security level.
                ucTime.SecurityLevel = _projMgmt.Service && _projMgmt.ConfigFile != null ? _projMgmt.SecLevel : _projMgmt.ProjectFile.Security.Current;
                ucTime.SetInterface(_com);
                ucTime.Online = connection;
                ucTime.Start();
            }
            // browser
            if (dwBrowser.DockSituation != DockSituation.None)
            {
                _projMgmt.StartBrowseControl(ucBrowse, _com, connection && (_appRun != 0));
            }
        }

        /// <summary>
        /// Takes every open panel offline. It runs when a connection that was up is dropped, and
        /// reverses StartApp.
        /// </summary>
        private void StopApp()
        {
            // CancelAsync only requests a stop. The loop pumps UI messages until the worker's
            // DoWork has returned, so no wait for the application is still running while the
            // panels stop.
            while (bgwObjectHandler.IsBusy)
            {
                bgwObjectHandler.CancelAsync();
                Application.DoEvents();
            }

            // browser
            if (dwBrowser.DockSituation != DockSituation.None)
            {
                _projMgmt.StopBrowseControl(ucBrowse);
            }
            // alarm
            if (dwAlarm.DockSituation != DockSituation.None)
            {
                ProjectManagement.StopAlarmControl(ucAlarm);
            }
            // loader
            if (dwLoader.DockSituation != DockSituation.None)
            {
                ProjectManagement.StopLoaderControl(ucLoader);
            }
            // webview
            if (dwWeb.DockSituation != DockSituation.None)
            {
                ucWeb.Online = false;
            }
            // documentation
            if (tdDocDP.DockSituation != DockSituation.None)
            {
                ProjectManagement.StopDocumentationControl(ucDoc);
            }
            // diagnosis
            if (tdDiag.DockSituation != DockSituation.None)
            {
                // The diagnostics panel is told whether a connection is still up (_conState > 0)
                // while it stops.
                ProjectManagement.StopDiagnostic(ucDiag, _conState > 0);
            }
            // param
            if (tdParam.DockSituation != DockSituation.None)
            {
                ProjectManagement.StopParameterControl(ucParam);
            }
            // watchpages
            if (tdWatchPages.DockSituation != DockSituation.None)
            {
                ProjectManagement.StopWatchPagesControl(ucWatchPages);
            }
            // schedulers
            if (tdSchedulers.DockSituation != DockSituation.None)
            {
                ProjectManagement.StopSchedulersControl(ucSchedulers);
            }
            // calendars
            if (tdCalendars.DockSituation != DockSituation.None)
            {
                ProjectManagement.StopCalendarsControl(ucCalendars);
            }
            // mapping
            if (tdLang.DockSituation != DockSituation.None && !_projMgmt.Service)
            {
                ucMap.StopApp();
            }
            // trend control
            if (tdTrend.DockSituation != DockSituation.None)
            {
                ProjectManagement.StopTrendControl(ucTrend);
            }
            // archive control
            if (tdArchive.DockSituation != DockSituation.None)
            {
                ProjectManagement.StopArchiveControl(ucArchive);
            }
            // time
            if (tdTime.DockSituation != DockSituation.None)
            {
                ucTime.Online = false;
            }
            // conf project
            if (tdConfProj.DockSituation != DockSituation.None)
            {
                ucConfProj.Online = false;
            }
            // setting
            if (tdSettings.DockSituation != DockSituation.None)
            {
                ucSettings.Online = false;
            }
        }

        /// <summary>
        /// Returns whether the application may be stopped. With showalways false and both a
        /// remembered Yes and no request to ask again, it returns true without showing a dialog.
        /// Otherwise it shows the warning and stores the answer.
        /// </summary>
        private bool CheckAppStop(bool showalways)
        {
            if (!showalways && QuanoZa.Properties.Settings.Default.StopApplication && !QuanoZa.Properties.Settings.Default.AskOnApplicationStop)
            {
                return true;
            }

            string text = $"Stopping the Application can seriously harm your plant !{Environment.NewLine}{Environment.NewLine}Do you want to continue ?";
            using (MessageForm f = new MessageForm("WARNING", text)
            {
                Bold = true,
                Type = MessageForm.MessageType.YesNo,
                ShowAlways = showalways,
            })
            {
                // Yes and No are remembered in the user settings. Any other dialog result keeps
                // the previous StopApplication value, and that value is returned.
                switch (f.ShowDialog(this))
                {
                    case DialogResult.Yes:
                        QuanoZa.Properties.Settings.Default.StopApplication = true;
                        break;
                    case DialogResult.No:
                        QuanoZa.Properties.Settings.Default.StopApplication = false;
                        break;
                }

                // The don't-ask-again choice and the answer are saved together, so the next call
                // can skip the dialog.
                QuanoZa.Properties.Settings.Default.AskOnApplicationStop = f.ShowAgain;
                QuanoZa.Properties.Settings.Default.Save();
            }

            return QuanoZa.Properties.Settings.Default.StopApplication;
        }

        /// <summary>
        /// Stops the watch on application state, if _state has been created.
        /// </summary>
        private void StopWatchState()
        {
            if (!object.ReferenceEquals(_state, null))
            {
                _state.StopWatchState();
            }
        }

        /// <summary>
        /// Applies a connection state to the UI and to _conState: positive means connected,
        /// negative means connecting, and 0 means disconnected. disconnect controls whether _com is
        /// disconnected. bSetStatus controls whether SetStatus runs. Listeners are notified every
        /// time through OnConnectionChanged.
        /// </summary>
        private void EvalConState(int newConState, bool disconnect = true, bool bSetStatus = true)
        {
            btnConnection.Enabled = true;     
            // Connect is enabled only when disconnected. Disconnect is enabled only when
            // connected. In the connecting state both are disabled.
            menuConnect.Enabled = (0 == newConState);
            menuDisconnect.Enabled = newConState > 0;
            mnuChangeLog.Visible = (newConState > 0) && !_projMgmt.Service;

            if (newConState > 0)
            {
                // connect; the status as the connection came up (the settings panel below lets
                // later status events in)
                ConState status = _connStatus;
                btnConnection.Image = menuConnect.Image;
                // ConnectionAction is a comma-separated list: index 0 for the disconnected state,
                // 1 for connected and 2 for connecting.
                btnConnection.Text = Strings.ConnectionAction.Split(',')[1];
                string ifType = _projMgmt.ProjectFile.Communication.IfType;
                if (ifType == "USB" || ifType == "TCP")
                {
                    // If the device reported a different target type, it is stored in the project
                    // and pushed through the settings panel. _init is set to true around
                    // SetServiceModeFeatures and the loader update, then reset.
                    int target = _com.TargetType;
                    if (_projMgmt.ProjectFile.Communication.Target != target)
                    {
                        _projMgmt.ProjectFile.Communication.Target = target;
                        _projMgmt.LoadSettingsControl(ucSettings);
                        ucSettings.TargetType = target;
                        _projMgmt.SaveSettingsControl(ucSettings);
                        _init = true;
                        SetServiceModeFeatures();
                        ucLoader.Target = target;
                        _init = false;
                    }
                }
                _log.WriteLog(Strings.ConnectionEstablished, LogLevel.Info, MsgText);
                if (_projMgmt.Service)
                {
                    // In service mode, the config at ConfigPath is uploaded only when the
                    // connection status was Start or Request.
                    if((status == ConState.Start) || (status == ConState.Request))
                    {
                        string config = _projMgmt.ConfigPath;
                        string name = Path.GetFileName(config);
                        _load.Upload(config, name, 1, true);
                    }
                }
                statusCommunication.Image = menuConnect.Image;

                // With the application feature, the watch and start timeouts come from user
                // settings chosen by interface prefix. Any other prefix leaves both at 0. _appRun
                // becomes -1 (unknown) until the state watcher reports.
                if (_projMgmt.HasFeatureApplication)
                {
                    _timeoutApp = 0;
                    _startAppTio = 0;

                    if (_projMgmt.ProjectFile.Communication.IfType.StartsWith("KIP"))
                    {
                        _timeoutApp = QuanoZa.Properties.Settings.Default.WatchAppKIP;
                        _startAppTio = QuanoZa.Properties.Settings.Default.StartAppKIP;
                    }
                    else if (_projMgmt.ProjectFile.Communication.IfType.StartsWith("KNX"))
                    {
                        _timeoutApp = QuanoZa.Properties.Settings.Default.WatchAppKNX;
                        _startAppTio = QuanoZa.Properties.Settings.Default.StartAppKNX;
                    }
                    else if (_projMgmt.ProjectFile.Communication.IfType.StartsWith("LON"))
                    {
                        _timeoutApp = QuanoZa.Properties.Settings.Default.WatchAppLON;
                        _startAppTio = QuanoZa.Properties.Settings.Default.StartAppLON;
                    }
                    else if (_projMgmt.ProjectFile.Communication.IfType.StartsWith("COM"))
                    {
                        _timeoutApp = QuanoZa.Properties.Settings.Default.WatchAppSer;
                        _startAppTio = QuanoZa.Properties.Settings.Default.StartAppSer;
                    }

                    _conState = 1;
                    _appRun = -1;
                    // Panels are not started here. The watcher started with _timeoutApp decides
                    // the application state later.
                    _state.StartWatchState(_timeoutApp);
                }
                else
                {
                    // Without the application feature, _appRun is set to 0 first. The
                    // EvalAppState(-1) call then sees a change from 0 to -1 and, because _appRun
                    // is not positive, calls StartApp(true) directly.
                    _timeoutApp = -1;
                    _startAppTio = 0;
                    prbProject.Style = ProgressBarStyle.Continuous;
                    prbProject.Visible = false;
                    _appRun = 0;
                    _conState = 1;
                    EvalAppState(-1, true);
                }
            }
            else if (newConState < 0)
            {
                // try connect
                btnConnection.Text = Strings.ConnectionAction.Split(',')[2];
                // While connecting, all application menu items are disabled, so no start or stop
                // can be issued.
                mnuApplication.Enabled = false;
                mnuApplicationStart.Enabled = false;
                mnuApplicationStop.Enabled = false;
                _conState = -1;
            }
            else
            {
                // disconnect
                if (_conState != 0)
                {
                    _log.WriteLog(Strings.ConnectionClosed, LogLevel.Info, MsgText);
                }
                btnConnection.Image = menuDisconnect.Image;
                btnConnection.Text = Strings.ConnectionAction.Split(',')[0];
                statusCommunication.Image = menuDisconnect.Image;
                prbProject.Style = ProgressBarStyle.Continuous;
                prbProject.Visible = false;
                mnuApplication.Enabled = false;
                mnuApplicationStart.Enabled = false;
                mnuApplicationStop.Enabled = false;
                menuAppStart.Enabled = false;
                menuAppStop.Enabled = false;
                btnAppState.Enabled = false;
                statusApplication.Enabled = false;
                // Panels and the state watch are stopped only when the previous state was
                // connected, not after a failed attempt.
                if (_conState > 0)
                {
                    StopApp();
                    StopWatchState();

                    if (_projMgmt.Service)
                    {
                        // In service mode, a disconnect closes the project window and reopens the
                        // settings tab alone.
                        dwProject.Close();
                        CloseAllTabs(tdSettings, true);
                        OpenDoc(tdSettings);
                    }
                }
                if (disconnect)
                {
                    _com.Disconnect(true);

                    // After a disconnect from a non-zero state, only _conState is cleared and
                    // EvalAppState is not called. From an already-zero state, EvalAppState(-1)
                    // refreshes the panels offline.
                    if (_conState != 0)
                    {
                        _conState = 0;
                    }
                    else
                    {
                        EvalAppState(-1, true);
                    }
                }
                else
                {
                    // Without disconnecting _com, the state is still cleared and EvalAppState(-1)
                    // runs, calling StartApp(false) if _appRun changes.
                    _conState = 0;
                    EvalAppState(-1, true);
                }
            }

            if(bSetStatus)
                SetStatus();

            // The mnuLoadBSP item is enabled only while disconnected.
            mnuLoadBSP.Enabled = (0 == newConState);

            OnConnectionChanged(new ConnectionEventArgs() { ConnectionState = newConState });
        }

        /// <summary>
        /// Applies an application run state: 1 running, 0 stopped, -1 unknown or unavailable. The
        /// menus and buttons are always updated. The panels react only when the state changes.
        /// </summary>
        private void EvalAppState(int iRun, bool bStartApp = true)
        {
            switch (iRun)
            {
                case 0:
                    mnuApplication.Enabled = true;
                    mnuApplicationStop.Enabled = false;
                    mnuApplicationStart.Enabled = true;
                    btnAppState.Enabled = true;
                    statusApplication.Enabled = true;
                    menuAppStop.Enabled = false;
                    menuAppStart.Enabled = true;
                    btnAppState.Image = menuAppStop.Image;
                    // ApplicationAction is a comma-separated list: index 0 is shown when stopped
                    // or unknown, index 1 when running.
                    btnAppState.Text = Strings.ApplicationAction.Split(',')[0];
                    statusApplication.Image = menuAppStop.Image;
                    break;

                case 1:
                    mnuApplication.Enabled = true;
                    mnuApplicationStop.Enabled = true;
                    mnuApplicationStart.Enabled = false;
                    btnAppState.Enabled = true;
                    statusApplication.Enabled = true;
                    menuAppStop.Enabled = true;
                    menuAppStart.Enabled = false;
                    btnAppState.Image = menuAppStart.Image;
                    btnAppState.Text = Strings.ApplicationAction.Split(',')[1];
                    statusApplication.Image = menuAppStart.Image;
                    break;

                case -1:
                    mnuApplication.Enabled = false;
                    mnuApplicationStop.Enabled = false;
                    mnuApplicationStart.Enabled = false;
                    btnAppState.Enabled = false;
                    statusApplication.Enabled = false;
                    menuAppStop.Enabled = false;
                    menuAppStart.Enabled = false;
                    btnAppState.Image = menuAppStart.Image;
                    btnAppState.Text = Strings.ApplicationAction.Split(',')[0];
                    statusApplication.Image = menuAppStart.Image;
                    break;
            }

            // A repeated value updates only the menus. For example, a second EvalAppState(1)
            // neither restarts the worker nor calls StartApp.
            if (_appRun != iRun)
            {
                _appRun = iRun;
                // When connected and running, the panels wait for the background check. Its
                // completion handler, which is elsewhere on this form, decides what follows.
                if ((_conState > 0) && (_appRun > 0))
                {
                    // Any previous check must finish before RunWorkerAsync, which throws if the
                    // worker is still busy.
                    while (bgwObjectHandler.IsBusy)
                    {
                        bgwObjectHandler.CancelAsync();
                        Application.DoEvents();
                    }

                    tslblMessage.ForeColor = Color.Red;
                    tslblMessage.Visible = true;
                    tslblMessage.Text = "Waiting application start to be finished";
                    bgwObjectHandler.RunWorkerAsync();
                }
                else
                {
                    // With bStartApp false, the state is recorded but the panels are not touched.
                    if (bStartApp)
                        StartApp(_conState > 0);
                }
            }
        }

        /// <summary>
        /// Runs on the worker thread and polls every 500 ms until the device reports that its
        /// application is running. It sets Result to true on success, and it stops on timeout, on
        /// lost connection or on cancellation.
        /// </summary>
        private void bgwObjectHandler_DoWork(object sender, DoWorkEventArgs e)
        {
            e.Result = false;
            BackgroundWorker worker = sender as BackgroundWorker;
            if (!object.ReferenceEquals(worker, null))
            {
                int start = Environment.TickCount;
                // The timeout setting is compared with elapsed TickCount values, which are
                // milliseconds.
                int stop =  QuanoZa.Properties.Settings.Default.WaitForObjectHandlerTimeout;

                // The subtraction is unchecked int arithmetic, so the elapsed time stays correct
                // when TickCount wraps around.
                while ((Environment.TickCount - start) < stop)
                {
                    try
                    {
                        // A lost connection ends the wait with Result false.
                        if (!_com.IsConnected())
                            break;

                        if (_info.get_IsRunning(-1))
                        {
                            e.Result = true;
                            break;
                        }
                    }
                    catch (COMException ex)
                    {
                        // A COMException with this single error code is retried on the next pass.
                        // Any other COM error ends the wait with Result false.
                        if (ex.ErrorCode != -2147220476)
                        {
                            break;
                        }
                    }

                    // Cancellation is checked once per pass, after the device query, so StopApp
                    // and EvalAppState wait at most one query plus the UI pumping.
                    if (worker.CancellationPending)
                    {
                        e.Cancel = true;
                        return;
                    }

                    Thread.Sleep(500);
                }
            }
        }
        #endregion

    }
}
