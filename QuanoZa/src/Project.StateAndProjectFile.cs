/*
 * Handles the Project form's docking, context-menu and project-menu events, holds the form's
 * connection, component and window state, and defines the XML-serializable classes that carry OEM,
 * interface, config and project settings. Most handlers work through _projMgmt, which loads and
 * saves each tool control and the ProjectFile sections. _lastActivatedWindow is set when a
 * document's context menu opens and is then used by the float, dock, auto-hide and undo/redo
 * logic. Renaming the project is a fixed sequence: close all tabs, save, drop the connection, move
 * the directory, then read the project again from its new path. The settings classes rely on field
 * initializers for their defaults, which stay in place for any element a deserialized file lacks.
 */
using System;
using QuanoZa.Properties;
using EvveDex;
using RainbowComponents;
using RAINBOWCOMHANDLERLib;
using RAINBOWOBJECTHANDLERSRVLib;
using TD.SandDock;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.IO;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Xsl;

namespace QuanoZa
{
	public sealed partial class Project : Form
	{
		#region private event handler
		/// <summary>
		/// Only DockableWindow and TabbedDocument closes are handled. Browser, alarm and loader
		/// windows save their control's state through _projMgmt before the control is stopped.
		/// Closing the proto or web window stores nothing.
		/// </summary>
		void  sandDockManager_DockControlClosing(object sender, DockControlClosingEventArgs e)
		{
			// Verify that this is done by the user and not for any other reason.
			if (!_init)
			{
				DockControl dc = e.DockControl;
				// Check if the DockControl is a document.
				if (dc is TabbedDocument)
				{
					// CloseDoc returning false cancels the close, so the document stays open.
					e.Cancel = !CloseDoc(dc);
				}
				// Check if the DockControl is a window.
				if (dc is DockableWindow)
				{
					if (dc == dwBrowser)
					{
						_projMgmt.SaveBrowseControl(ucBrowse);
						_projMgmt.StopBrowseControl(ucBrowse);
					}
					else
						if (dc == dwAlarm)
						{
							_projMgmt.SaveAlarmControl(ucAlarm);
							ProjectManagement.StopAlarmControl(ucAlarm);
						}
						else
							if (dc == dwProto)
							{

							}
							else
								if (dc == dwLoader)
								{
									_projMgmt.SaveLoaderControl(ucLoader);
									ProjectManagement.StopLoaderControl(ucLoader);
								}
								else
									if (dc == dwWeb)
									{

									}
				}
			}
		}

		void  sandDockManager_ShowActiveFilesList(object sender, ActiveFilesListEventArgs e)
		{
		}

		void  sandDockManager_ActiveTabbedDocumentChanged(object sender, EventArgs e)
		{
		}
		/// <summary>
		/// Records the right-clicked tab as _lastActivatedWindow, so the following tab commands act
		/// on that document and not on the focused one. The save entry's caption is built from the
		/// document text. Dock is offered only for a floating tab, and Float only for one in the
		/// document area.
		/// </summary>
		void ctxDocMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{
			ContextMenuStrip ctx = sender as ContextMenuStrip;
			if (object.ReferenceEquals(ctx, null) == false)
			{
				TabbedDocument doc = ctx.SourceControl as TabbedDocument;
				if (object.ReferenceEquals(doc, null) == false)
				{
					_lastActivatedWindow = doc;
					String docName = RainbowComponents.Functions.GetDocText(doc);

					this.btnSaveTab.Text = string.Format(Strings.SaveMenuFormat, docName);
					this.btnDockTab.Visible = doc.DockSituation == DockSituation.Floating;
					this.btnFloatTab.Visible = doc.DockSituation == DockSituation.Document;
				}
			}
		}
		/// <summary>
		/// Float and Auto Hide are shown only for a docked window, and Dock only for a floating
		/// one. The Auto Hide check mark mirrors the window's Collapsed flag.
		/// </summary>
		void ctxWindow_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{
			Boolean dockble = _lastActivatedWindow.DockSituation == DockSituation.Docked;
			this.btnDock.Visible = _lastActivatedWindow.DockSituation == DockSituation.Floating;
			this.btnFloat.Visible = dockble;
			this.btnAutoHide.Visible = dockble;
			this.btnAutoHide.Checked = _lastActivatedWindow.Collapsed;
		}
		void btnFloat_Click(object sender, EventArgs e)
		{
			if ((null != _lastActivatedWindow) && (_lastActivatedWindow.DockSituation == DockSituation.Docked))
			{
				// Collapsed is cleared before OpenFloating, so a window that is auto-hidden is
				// expanded rather than floated while still collapsed.
				_lastActivatedWindow.Collapsed = false;
				_lastActivatedWindow.OpenFloating();
			}
		}
		void btnDock_Click(object sender, EventArgs e)
		{
			if ((null != _lastActivatedWindow) && (_lastActivatedWindow.DockSituation == DockSituation.Floating))
				_lastActivatedWindow.OpenDocked(WindowOpenMethod.OnScreenActivate);
		}
		void btnAutoHide_Click(object sender, EventArgs e)
		{
			if (null != _lastActivatedWindow)
				_lastActivatedWindow.Collapsed = !_lastActivatedWindow.Collapsed;
		}
		/// <summary>
		/// Restores the saved _layout string and then forces the tool windows back into their
		/// docked places. Browser, proto, alarm and loader are redocked when floating or closed
		/// (None). The web window is redocked only when floating, so if it was closed it stays
		/// closed. Floating tabbed documents return to the center area. After that, each hosted
		/// control resets its own layout.
		/// </summary>
		void ResetLayout()
		{
			sandDockManager.SetLayout(this._layout);

			if (dwBrowser.DockSituation == DockSituation.Floating || dwBrowser.DockSituation == DockSituation.None)
				dwBrowser.OpenDocked(WindowOpenMethod.OnScreen);

			if (dwProto.DockSituation == DockSituation.Floating || dwProto.DockSituation == DockSituation.None)
				dwProto.OpenDocked(WindowOpenMethod.OnScreen);

			if (dwAlarm.DockSituation == DockSituation.Floating || dwAlarm.DockSituation == DockSituation.None)
				dwAlarm.OpenDocked(WindowOpenMethod.OnScreen);

			if (dwLoader.DockSituation == DockSituation.Floating || dwLoader.DockSituation == DockSituation.None)
				dwLoader.OpenDocked(WindowOpenMethod.OnScreen);

			if (dwWeb.DockSituation == DockSituation.Floating)
				dwWeb.OpenDocked(WindowOpenMethod.OnScreen);

			// Only floating controls that are TabbedDocuments are moved; floating tool windows
			// were handled above.
			var docks = (from dc in sandDockManager.GetDockControls() where dc.DockSituation == DockSituation.Floating select dc).OfType<TabbedDocument>();
			foreach (TabbedDocument tabbedDocument in docks)
				tabbedDocument.OpenDocked(ContainerDockLocation.Center, WindowOpenMethod.OnScreen);

			// Windows whose menu entry is hidden are closed after the redock, so reset never
			// leaves an unavailable window visible.
			if (mnuBrowser.Available)
				ucBrowse.ResetLayout();
			else
				dwBrowser.Close();

			if (mnuAlarm.Available)
				ucAlarm.ResetLayout();
			else
				dwAlarm.Close();

			if (mnuWeb.Available)
				ucWeb.Refresh();
			else
				dwWeb.Close();

			// These controls are reset no matter what the menu states are.
			ucHMI.ResetLayout();
			ucMap.ResetLayout();
			ucTrend.ResetLayout();
			ucArchive.ResetLayout();
			ucDoc.ResetLayout();
		}
		void btnMnuResetLayout_Click(object sender, EventArgs e)
		{
			ResetLayout();
		}
		/// <summary>
		/// Starts in-place editing only when the selected node is the tnProject root. The edit then
		/// passes through tvProject_BeforeLabelEdit and tvProject_AfterLabelEdit.
		/// </summary>
		void btnProjectRename_Click(object sender, EventArgs e)
		{
			TreeNode tn = tvProject.SelectedNode;
			if (object.ReferenceEquals(tn, null) == false)
			{
				TreeNode tnProject = tvProject.Nodes["tnProject"];
				if (object.ReferenceEquals(tn, tnProject))

					tnProject.BeginEdit();
			}
		}
		void tvProject_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
		{
			// The tree's menu takes its shortcut (F2, Rename) before the main menu's F2 (Settings),
			// as a focused control's context menu comes first in WinForms.
			if (e.KeyData == btnProjectRename.ShortcutKeys)
			{
				// Marking the key as an input key stops the tree from passing it on for shortcut
				// processing, and PerformClick runs the rename directly.
				e.IsInputKey = true;
				btnProjectRename.PerformClick();
			}
		}
		/// <summary>
		/// Cancels the tree's context menu unless the project root node is selected, so the rename
		/// entry is never offered for other nodes.
		/// </summary>
		void ctxProject_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{
			TreeNode tn = tvProject.SelectedNode;
			TreeNode tnProject = tvProject.Nodes["tnProject"];
			if (object.ReferenceEquals(tn, null) || object.ReferenceEquals(tn, tnProject) == false)
			{
				e.Cancel = true;
			}
		}

		/// <summary>
		/// Renames the project directory to the edited label, keeping it in the same parent folder.
		/// For example, with current directory C:\P\Old and label New, the new path is C:\P\New. An
		/// existing target only logs a warning and cancels the edit. Otherwise the directory is
		/// moved only if every tab closes. It is saved and the connection reset before
		/// Directory.Move, and then re-read from the new path. Any exception is logged and the
		/// label edit is cancelled, so the node keeps its old text.
		/// </summary>
		private void tvProject_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
		{
			// A null label means the edit ended without a new text, so there is nothing to rename.
			if (e.Label == null)
				return;

			if (e.Node.Name != "tnProject")
				return;

			if (e.Label.Length <= 0)
			{
				e.CancelEdit = true;
				return;
			}

			try
			{
				var newName = e.Label;
				// Path.GetDirectoryName returns null for a root path, and in that case the rename
				// does nothing.
				var currentParent = Path.GetDirectoryName(_projMgmt.CurrentProjectDirectory);
				if (object.ReferenceEquals(currentParent, null) == false)
				{
					var newPath = Path.Combine(currentParent, newName);
					if(Directory.Exists(newPath))
					{
						_log.WriteLog(string.Format(Strings.DirectoryExists, newPath), LogLevel.Warn, MsgText);
						e.CancelEdit = true;
					}
					else
					{
						if (CloseAllTabs(null, true))
						{
							ProjectSave();
							// The connection is set to None before the move, and the project is
							// saved first so its files are written while still in the old
							// directory.
							EvalConState((int)(ConState.None), true, true);
							RainbowComponents.Functions.ClearEudc();

							Directory.Move(_projMgmt.CurrentProjectDirectory, newPath);

							// The new path must be stored before ProjectRead, which reads from
							// CurrentProjectDirectory.
							_projMgmt.CurrentProjectDirectory = newPath;
							ProjectRead();
						}
					}
				}
			}
			catch (Exception ex)
			{
				_log.WriteLog(string.Format(Errors.ErrUnableToRenameProject, _projMgmt.CurrentProjectDirectory, ex.Message), LogLevel.Error, MsgText);
				e.CancelEdit = true;
			}
		}
		/// <summary>
		/// Blocks editing for every node except the project root.
		/// </summary>
		private void tvProject_BeforeLabelEdit(object sender, NodeLabelEditEventArgs e)
		{
			if (e.Node.Name != "tnProject")
				e.CancelEdit = true;
		}

		/// <summary>
		/// The BSP form is filled from the project before the modal dialog, and its values are
		/// saved back afterwards whatever the dialog result.
		/// </summary>
		void mnuLoadBSP_Click(object sender, System.EventArgs e)
		{
			LoadBspForm frm = new LoadBspForm();
			frm.HelpNamespace = helpProvider.HelpNamespace;
			_projMgmt.LoadLoadBsp(frm);
			frm.ShowDialog(this);
			_projMgmt.SaveLoadBsp(frm);
		}
		/// <summary>
		/// The pin is stored encrypted in the project file and decrypted only to prefill the
		/// dialog; an empty pin is passed through unchanged. The form is told whether a connection
		/// is active (_conState not None).
		/// </summary>
		void mnuCreateConfig_Click(object sender, System.EventArgs e)
		{
			String pin = _projMgmt.ProjectFile.Light.Pin;
			if (!string.IsNullOrEmpty(pin))
				pin = EvveDex.Functions.DecryptString(pin);
			CreateLightForm frm = new CreateLightForm(pin, (_conState != (int)ConState.None), _obh);
			frm.HelpNamespace = helpProvider.HelpNamespace;


			if (DialogResult.OK == frm.ShowDialog(this))
			{
				pin = frm.Pin;
				_projMgmt.SecLevel = frm.SecurityLevel;
				// An empty pin is stored as an empty string, not encrypted. The plain pin is what
				// goes into the scope config file.
				_projMgmt.ProjectFile.Light.Pin = string.IsNullOrEmpty(pin) ? string.Empty : EvveDex.Functions.EncryptString(pin);
				
				_projMgmt.CreateScopeConfigFile(pin, ucBrowse.CacheFiles);
				// When the loader window is open, its control is saved and loaded again after the
				// config file is created.
				if (dwLoader.DockSituation != DockSituation.None)
				{
					_projMgmt.SaveLoaderControl(ucLoader);
					_projMgmt.LoadLoaderControl(ucLoader);
				}
				ProjectSave();
			}
		}
		/// <summary>
		/// Opens the change log dialog modally with the project path, the communication object and
		/// the GUID kept from the last use. The GUID is read back after the dialog closes for the
		/// next opening.
		/// </summary>
		void mnuChangeLog_Click(object sender, System.EventArgs e)
		{
			ChangeLogForm frm = new ChangeLogForm();
			frm.ProjectPath = _projMgmt.CurrentProjectDirectory;
			frm.HelpNamespace = helpProvider.HelpNamespace;
			frm.Guid = _currentChangeLogGuid;
			frm.ReadingFinished += new EventHandler<ReadChangeLogEventArgs>(changeLog_ReadingFinished);
			frm.EraseFinished += new EventHandler<EraseChangeLogEventArgs>(changeLog_EraseFinished);
			frm.SetInterface(_com);
			frm.ShowDialog(this);
			_currentChangeLogGuid = frm.Guid;
		}
		/// <summary>
		/// Reading may finish off the UI thread, so the handler re-invokes itself through Invoke
		/// before touching controls. On success, pending browse edits, and documentation edits if
		/// modified, are saved before AddChangeLog. The documentation and browse controls are then
		/// reloaded. Cancel and error are only logged; other states are ignored.
		/// </summary>
		void changeLog_ReadingFinished(object sender, ReadChangeLogEventArgs e)
		{
			if (this.InvokeRequired)
			{
				this.Invoke(new EventHandler<ReadChangeLogEventArgs>(changeLog_ReadingFinished), sender, e);
				return;
			}
			ChangeLogForm frm = sender as ChangeLogForm;
			if (object.ReferenceEquals(frm, null) == false)
			{
				switch (e.State)
				{
					case ChangeLogStatus.Succeeded:

						_projMgmt.SaveBrowseControl(ucBrowse);
						if (ucDoc.Modified)
							_projMgmt.SaveDocumentationControl(ucDoc, ucBrowse);

						_projMgmt.AddChangeLog(e);

						_projMgmt.LoadDocumentationControl(ucDoc);
						_projMgmt.LoadBrowseControl(ucBrowse);

						String txt = string.Format("Change log successfully read.");
						_log.WriteLog(txt, LogLevel.Info, frm.Text);
						MessageBox.Show(txt, frm.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
						break;
					case ChangeLogStatus.Cancelled:
						txt = string.Format("Reading change log canceled. {0}", e.ErrorText);
						_log.WriteLog(txt, LogLevel.Info, frm.Text);
						break;
					case ChangeLogStatus.Error:
						txt = string.Format("Error occurred during read of the change log. {0}", e.ErrorText);
						_log.WriteLog(txt, LogLevel.Error, frm.Text);
						break;
					default:
						break;
				}
			}
		}
		/// <summary>
		/// Re-enters on the UI thread like the reading handler. Only success shows a message box,
		/// captioned with MsgText rather than the dialog title; cancel and error are only logged.
		/// </summary>
		void changeLog_EraseFinished(object sender, EraseChangeLogEventArgs e)
		{
			if (this.InvokeRequired)
			{
				this.Invoke(new EventHandler<EraseChangeLogEventArgs>(changeLog_EraseFinished), sender, e);
				return;
			}

			ChangeLogForm frm = sender as ChangeLogForm;
			if (object.ReferenceEquals(frm, null) == false)
			{
				switch (e.State)
				{
					case ChangeLogStatus.Succeeded:
						String txt = string.Format("Change log successfully erased.");
						_log.WriteLog(txt, LogLevel.Info, frm.Text);
						MessageBox.Show(txt, MsgText, MessageBoxButtons.OK, MessageBoxIcon.Information);
						break;
					case ChangeLogStatus.Cancelled:
						txt = string.Format("Erasing change log cancelled. {0}", e.ErrorText);
						_log.WriteLog(txt, LogLevel.Info, frm.Text);
						break;
					case ChangeLogStatus.Error:
						txt = string.Format("Error occurred during erase of the change log. {0}", e.ErrorText);
						_log.WriteLog(txt, LogLevel.Error, frm.Text);
						break;
					default:
						break;
				}
			}
		}
		/// <summary>
		/// The check marks are refreshed from the project file each time the menu opens, so they
		/// follow changes made elsewhere.
		/// </summary>
		void mnuAdvanced_DropDownOpening(object sender, EventArgs e)
		{
			this.mnuSnippetHMI.Checked = _projMgmt.ProjectFile.HMI.UseSnippet;
			this.mnuEditSystem.Checked = _projMgmt.ProjectFile.Project.EditSystem;
		}
		/// <summary>
		/// Toggles the snippet flag in the project file. The HMI control is updated and the project
		/// saved only while the HMI document is open; otherwise the change is held in memory until
		/// the next save.
		/// </summary>
		void mnuSnippetHMI_Click(object sender, EventArgs e)
		{
			_projMgmt.ProjectFile.HMI.UseSnippet = !_projMgmt.ProjectFile.HMI.UseSnippet;
			this.mnuSnippetHMI.Checked = _projMgmt.ProjectFile.HMI.UseSnippet;
			if (tdHMI.DockSituation != DockSituation.None)
			{
				ucHMI.UseSnippet = _projMgmt.ProjectFile.HMI.UseSnippet;
				ucHMI.UpdateControl();
				ProjectSave();
			}
		}
		void mnuEditSystem_Click(object sender, EventArgs e)
		{
			// The warning is shown only when the flag is being switched on.
			Boolean editSystem = !_projMgmt.ProjectFile.Project.EditSystem;
			if (editSystem)
				MessageBox.Show("ATTENTION: System files may be overwritten by the next installation.", MsgText, MessageBoxButtons.OK, MessageBoxIcon.Information);
			_projMgmt.ProjectFile.Project.EditSystem = editSystem;
			this.mnuEditSystem.Checked = editSystem;

			// Only documents that are currently open receive the new flag. The language and
			// watch-page controls also refresh their system content.
			if (tdHMI.DockSituation != DockSituation.None)
			{
				ucHMI.EditSystem = editSystem;
			}
			if (tdLang.DockSituation != DockSituation.None)
			{
				ucMap.EditSystem = editSystem;
			}
			if (tdConfLang.DockSituation != DockSituation.None)
			{
				ucConfLang.EditSystem = editSystem;
				ucConfLang.UpdateGlobalText();
			}
			if (tdWatchPages.DockSituation != DockSituation.None)
			{
				ucWatchPages.EditSystem = editSystem;
				ucWatchPages.UpdateSystem();
			}
		}
		/// <summary>
		/// Enables undo and redo from the first IUndoable among the direct child controls of
		/// _lastActivatedWindow. With no window or no such child, both buttons are disabled.
		/// </summary>
		void ChangeUndoRedo()
		{
			IUndoable iundo = null != _lastActivatedWindow
				? _lastActivatedWindow.Controls.OfType<IUndoable>().FirstOrDefault()
				: null;

			if (null == iundo)
			{
				tsbUndo.Enabled = false;
				tsbRedo.Enabled = false;
			}
			else
			{
				tsbUndo.Enabled = iundo.CanUndo;
				tsbRedo.Enabled = iundo.CanRedo;
			}
		}
		/// <summary>
		/// The toolbar and menu save entries are always switched together: each gets the matching
		/// icon and enabled state.
		/// </summary>
		void ChangeSaveButton(Boolean enable)
		{
			if (enable)
			{
				this.btnSave.Image = global::QuanoZa.Properties.Resources.Save16x16;
				this.btnSave.Enabled = true;
				this.btnMnuSave.Image = global::QuanoZa.Properties.Resources.Save16x16;
				this.btnMnuSave.Enabled = true;
			}
			else
			{
				this.btnSave.Image = global::QuanoZa.Properties.Resources.SaveDeactivated16x16;
				this.btnSave.Enabled = false;
				this.btnMnuSave.Image = global::QuanoZa.Properties.Resources.SaveDeactivated16x16;
				this.btnMnuSave.Enabled = false;
			}
		}
		/// <summary>
		/// Sets every listed "show this message" setting back to true. Nothing here calls Save on
		/// the settings.
		/// </summary>
		void mnuShowDialogs_Click(object sender, EventArgs e)
		{
			QuanoZa.Properties.Settings.Default.ShowHMICreateMessage = true;
			QuanoZa.Properties.Settings.Default.ShowHMIImportMessage = true;
			QuanoZa.Properties.Settings.Default.ShowWatchPageImportMessage = true;
			QuanoZa.Properties.Settings.Default.AskOnApplicationStop = true;
			QuanoZa.Properties.Settings.Default.ShowConnectionLostMessage = true;
		}
		#endregion

		/// <summary>
		/// The Description attributes carry display text for each state. Stopped shares value 0
		/// with None, so a stopped connection and no connection compare equal.
		/// </summary>
		private enum ConState
		{
			[System.ComponentModel.Description("no connection")]
			None = 0,
			[System.ComponentModel.Description("request is running")]
			Request = 1,
			[System.ComponentModel.Description("established")]
			Established = 2,
			[System.ComponentModel.Description("reset")]
			Reset = 3,
			[System.ComponentModel.Description("start")]
			Start = 4,
			[System.ComponentModel.Description("stopped")]
			Stopped = None
		}

		private readonly LogWriter _log;

		/// <summary>
		/// Holds a ConState value as an int; the code compares it against casts such as
		/// (int)ConState.None.
		/// </summary>
		private int _conState;
		private int _appRun;
		private ConState _connStatus;
		private int _startAppTio;
		private int _timeoutApp;
		/// <summary>
		/// The layout string that ResetLayout passes to SetLayout.
		/// </summary>
		private string _layout;
		/// <summary>
		/// While true, DockControlClosing ignores closes, so closes not made by the user do not
		/// save or stop controls.
		/// </summary>
		private bool _init;

		private RAINBOWCOMHANDLERLib.RainbowCommunication _com;
		private RAINBOWOBJECTHANDLERSRVLib.RainbowObjectHandler _obh;
		private RAINBOWOBJECTHANDLERSRVLib.RainbowInformation _info;
		private RAINBOWAPPLICATIONSRVLib.RainbowState _state;
		private RAINBOWAPPLICATIONSRVLib.RainbowLoader _load;
		private CacheFiles _cache;
		private EVVEDEXMANAGERSRVLib.RainbowHMI _hmi;
		private RAINBOWCOMHANDLERLib._IRainbowComConfigurationEvents_Event _comEvents;
		private RAINBOWAPPLICATIONSRVLib._IRainbowStateEvents_Event _stateEvents;
		private RAINBOWAPPLICATIONSRVLib._IRainbowLoaderEvents_Event _loadEvents;

		private readonly ProjectManagement _projMgmt;
		/// <summary>
		/// Set by the document context menu and read by the float, dock, auto-hide and undo/redo
		/// code; the button handlers check it for null.
		/// </summary>
		private DockControl _lastActivatedWindow;
		private readonly System.Threading.AutoResetEvent _readDevice;
		private bool _ignoreDeviceEvent;
		private bool _fillUsb;

		private readonly MruStripMenu _mruMenu;
		private readonly PersistWindowState _windowState;

		private readonly MessageForm _dlgLost;
		/// <summary>
		/// Carries the change log dialog's GUID from one opening to the next.
		/// </summary>
		private Guid _currentChangeLogGuid;
		private NotificationServiceBus _notificationServiceBus;
		private EventHandler<ConnectionEventArgs> _connectionChanged;

		public event EventHandler<ConnectionEventArgs> ConnectionChanged;
		public void OnConnectionChanged(ConnectionEventArgs e)
		{
			// The delegate is copied to a local first, so an unsubscribe between the null check
			// and the call cannot leave it null.
			EventHandler<ConnectionEventArgs> handler = ConnectionChanged;
			if(null != handler)
				handler(this, e);
		}
		/// <summary>
		/// Only an OK close stores the form's ShowAgain choice as ShowConnectionLostMessage; any
		/// other result leaves the setting as it was.
		/// </summary>
		private static void messageForm_Closed(object sender, EventArgs args)
		{
			RainbowComponents.MessageForm form = sender as RainbowComponents.MessageForm;
			if (!object.ReferenceEquals(form, null) && form.DialogResult == DialogResult.OK)
			{
				QuanoZa.Properties.Settings.Default.ShowConnectionLostMessage = form.ShowAgain;
			}
		}
	}

	#region Classe OemFile
	/// <summary>
	/// Serialized under the root element OEMFile. Version defaults to ProjectInfo.OemVersion, and
	/// Mapping starts with an empty Configuration array, so a fresh instance serializes without
	/// nulls.
	/// </summary>
	[Serializable]
	[XmlRootAttribute("OEMFile")]
	public class OemFile
	{
		public Boolean VersionFromArchive = false;
		public int Version = ProjectInfo.OemVersion;
		public string CreatedBy = string.Empty;
		public string ModifiedBy = string.Empty;
		public cMapping Mapping = new cMapping();

		[Serializable]
		public class cMapping
		{
			public string[] Configuration = new string[] { };
		}
	}
	#endregion

	#region Classe RainbowConfigSettings
	/// <summary>
	/// Serialized under the root element Settings. It holds the interface list and the recent-entry
	/// lists, each starting empty.
	/// </summary>
	[Serializable]
	[XmlRootAttribute("Settings")]
	public class RainbowConfigSettings
	{
		public List<Kind> Interfacelist = new List<Kind>();

		public class Kind
		{
			public string Name;
			public string Type;
			public string Parameter;
		}

		/// <summary>
		/// Blank or whitespace input returns an empty instance instead of calling the serializer.
		/// Otherwise the XML is read through a StringReader, and malformed XML makes Deserialize
		/// throw.
		/// </summary>
		public static RainbowConfigSettings XmlDeserializeString(String xml)
		{
			RainbowConfigSettings settings = new RainbowConfigSettings();
			if (!string.IsNullOrWhiteSpace(xml))
			{
				XmlSerializer ser = new XmlSerializer(typeof(RainbowConfigSettings));
				using (StringReader reader = new StringReader(xml))
				{
					settings = ser.Deserialize(reader) as RainbowConfigSettings;
				}
			}
			return settings;
		}

		public List<string> RecentMdmNum = new List<string>();
		public List<string> RecentHosts = new List<string>();
	}
	#endregion

	#region Config file
	/// <summary>
	/// Its field initializers supply the defaults; an instance has no behavior of its own.
	/// </summary>
	[Serializable()]
	public class ConfigFile
	{
		public string Project = "Project";
		public string Date = string.Empty;
		public string Comment = "Version";
		public string OEM = string.Empty;
		public int Type = 1;
		public int VersionScope = 300;
	}
	#endregion

	#region Project file
	/// <summary>
	/// Every section is created by its field initializer, so a new ProjectFile is complete. When
	/// XmlSerializer reads a file, any section or field missing from the XML keeps these defaults.
	/// </summary>
	[Serializable()]
	public class ProjectFile
	{
		public int Version = 300;

		public cProject Project = new cProject();
		public cCommunication Communication = new cCommunication();
		public cLight Light = new cLight();
		public cSecurity Security = new cSecurity();
		public cLanguage Language = new cLanguage();
		public cWatchPages WatchPages = new cWatchPages();
		public cDataPoints DataPoints = new cDataPoints();
		public cHMI HMI = new cHMI();
		public cCache Cache = new cCache();
		public cLoader Loader = new cLoader();
		public cBSP BSP = new cBSP();
		public cAlarm Alarm = new cAlarm();
		public cTrend Trend = new cTrend();
		public string[] Footer = new string[] { "TestField1", "TestField2", "Projectname: $$$", "Page number: ###", "Date: @@@" };
		public cProtocol Protocol = new cProtocol();
		public cParamUpAndDown[] ParamUpAndDown = new cParamUpAndDown[] { };
		public cParamUpAndDown[] ParamDocBrowser = new cParamUpAndDown[] { };
		
		#region Inner classes
		[Serializable()]
		public class cProject
		{
			public Boolean VersionFromArchive = false;

			public Boolean Imported = false;

			public Boolean EditSystem = false;

			/// <summary>
			/// A rooted OEMPath is returned unchanged, and an empty one gives an empty string. A
			/// relative one is combined with the project path and normalized. For example, project
			/// C:\Proj\A with OEMPath ..\OEM gives C:\Proj\OEM.
			/// </summary>
			public string GetOemDirectory(string project)
			{
				if (Path.IsPathRooted(OEMPath))
				{
					return OEMPath;
				}
				if (string.IsNullOrEmpty(OEMPath))
				{
					return string.Empty;
				}
				string oemDir = Path.Combine(project, OEMPath);
				oemDir = Path.GetFullPath(oemDir);
				return oemDir;
			}

			/// <summary>
			/// Stores a non-empty OEM directory relative to the project through
			/// PathEx.GetRelativePathFromAbsolute, which GetOemDirectory resolves back. A null or
			/// empty value is stored as given.
			/// </summary>
			public void SetOemDirectory(string oem, string project)
			{
				if (!string.IsNullOrEmpty(oem))
					OEMPath = PathEx.GetRelativePathFromAbsolute(oem, project);
				else
					OEMPath = oem;
			}

			public string OEMPath = string.Empty;
			public string ApplicationPath = @"..";
			public string Tabs = string.Empty;
			public string CreatedBy = string.Empty;
			public string ModifiedBy = string.Empty;
		}
		[Serializable()]
		public class cCommunication
		{
			public int Target = 0;
			/// <summary>
			/// Sets TargetStr and replaces the first comma-separated field of IfPar with the
			/// device; null or empty input changes nothing. For example, IfPar "COM1,57600" with
			/// device "COM3" becomes "COM3,57600". An empty IfPar splits into one empty field and
			/// becomes just "COM3".
			/// </summary>
			public void SetDevice(string device)
			{
				if (!string.IsNullOrEmpty(device))
				{
					TargetStr = device;
					string[] ifparts = IfPar.Split(',');
					ifparts[0] = device;
					IfPar = string.Join(Convert.ToString(','), ifparts);
				}
			}
			public int Kind = 7;
			public string IfType = "USB";
			public string IfPar = string.Empty;
			public string TargetStr = string.Empty;
			public string Authentication = string.Empty;
			public uint Features = uint.MaxValue;
		}
		[Serializable()]
		public class cLight
		{
			public string Pin = string.Empty;
		}
		[Serializable()]
		public class cSecurity
		{
			/// <summary>
			/// Current holds the default level, 2, which is one of the levels in Avail. Each
			/// Description entry pairs a level with its text, separated by a pipe.
			/// </summary>
			public int Current = 2;
			public string Avail = "0,2,4,6,253";
			public string[] Description = new string[] { "0|Full Access", "2|Factory", "4|Service", "6|User", "253|Enduser" };
		}
		[Serializable()]
		public class cLanguage
		{
			public int Current = 0;
			public Boolean SortObjectTree = false;
			public Boolean ShowObjects = true;
			public Boolean UseObjectFiles = true;
			public Boolean UseLocalFiles = false;
			public Boolean ReadMember = false;
			public Boolean ReadVirtualOnly = false;
			public Boolean ReadUnmapOnly = false;
			public int EngUnit = 1;
			public Boolean GenerateWithMember = true;
			public string VirtualMember = string.Empty;
			public string VirtualObjects = string.Empty;
			public string CurrentConfig = "ObjLang_System";
			public string[] Configuration = new string[] { "0|Translation 2|ObjLang_Project|MappingConfiguration", "0|BACnet|BAcnet|MappingConfiguration", "1|Languages|GenericLang|MappingConfiguration", "1|JSON|GenericJSON|MappingConfiguration", "1|Cloud|GenericCloud|MappingConfiguration" };
			public string[] ConfigurationSystem = new string[] { "1|Translation 1|ObjLang_System|MappingConfiguration", "0|Documentation 1|ComDoc_All|MappingConfiguration" };
			public string CurrentMemConfig = "MemLang_Reduced";
			public int CurrentMemConfigLocation = 2;
			public string[] Name = new string[] { "-1|Application", "0|English|0", "1|Swedish|11", "2|German|1", "3|French|2", "4|Italian|3", "0x4000|Com 1|0", "0x4001|Com 2|0" };
		}
		[Serializable()]
		public class cWatchPages
		{
			public string ColumnWidths = string.Empty;
			public string DefaultHome = @"Page10";
		}
		[Serializable()]
		public class cDataPoints
		{
			public string DocumentationMargin = "10,5,5,10";
			public string DocumentationFont = "Courier New,6,0,0,0";
			public string DocumentationPaperKind = "A4,9,827,1169,False";
			public string[] DocumentationMapping = new string[] { };
			public string ObjectId = string.Empty;
		}
		[Serializable()]
		public class cHMI
		{
			public int Version = 9;
			public int VersionWeb = 11;

			public int LatinCS = 0x01;
			public string LatinFont = "Lucida Console";

			public int UnicodeCS = 0x86;
			public string UnicodeFont = "SimSun";
			
			public Boolean UseTrend = false;
			public Boolean UseIcons = false;
			public Boolean UseSnippet = false;
			public Boolean DocuLineSuppression = false;
			public string ObjectId = string.Empty;
			public int Language = -2;
			public int BigFontStart = 512;
			public int BigFontEnd = 65520;
			public string DocuXsltFile = "HMIDoc.xslt";
			public int DocuXsltProject = 1;
			public string DocuOutputFile = "HMIDoc.html";
		}
		[Serializable()]
		public class cCache
		{
			/// <summary>
			/// With DefaultValue(null), XmlSerializer writes no element while this field is null.
			/// </summary>
			[System.ComponentModel.DefaultValue(null)]
			public string ObjInsData;

			public Boolean ShowViewNodes = false;
			public string ObjTypeInfo = "ObjTypeInfo.bin";
			public string ObjTypeDesc = "ObjTypeDesc.bin";
			public string ObjInstData = "ObjInstData.bin";
			public bool ForceRead = true;
		}
		[Serializable()]
		public class cLoader
		{
			public Boolean EraseApp = false;
			public Boolean EraseHMI = false;
			public Boolean EraseOBH = false;
			public Boolean EraseFile = false;
			public string[] Application = new string[] { "1|Application" };
			public string FileBSP = string.Empty;
		}
		[Serializable()]
		public class cBSP
		{
			public Boolean OnlyOS = false;
			public Boolean FastLoad = false;
			public int Target = 6;
			public short Port = 2;
			public int Baud = 57600;
			public string Folder = "C:\\";
			public string FileBin = "boot.bin";
			public string FileRAM = "exram.hex";
			public string FileOS = "os.hex";
			public string BSPType = string.Empty;
			public string Parameter = string.Empty;
		}
		[Serializable()]
		public class cAlarm
		{
			public Boolean ViewerEnabled = true;
			public Boolean TargetEnabled = true;
			public Boolean Unicode = true;
			public string Server = string.Empty;
			public string String = "%T %N: %V";
			public string AlarmLogFile = "AlarmLog.csv";
			public string EventLogFile = "EventLog.csv";
		}
		[Serializable()]
		public class cTrend
		{
			public int ArchiveProfile = -1;
			public int MultipleProfile = -1;
			public int OnlineProfile = -1;
		}
		[Serializable()]
		public class cProtocol
		{
			public string Settings = "1,0,1,1,1,1";
			public string File = "Protocol.csv";
		}
		[Serializable()]
		public class cParamUpAndDown
		{
			public int EngineeringUnit=0;

			public int TargetType = 0;

			public string Description = string.Empty;

			public string File = string.Empty;

			public ParameterUpAndDownloadVersion LoadType = ParameterUpAndDownloadVersion.Image;

			public int Language = -1;

			public int SecurityLevel = 2;
		}
		#endregion


		#region Constructor
		/// <summary>
		/// The parameterless constructor is the one XmlSerializer uses, so it keeps all the
		/// initializer defaults.
		/// </summary>
		public ProjectFile()
		{
		}
		/// <summary>
		/// Field initializers run before this body, so in service mode Language.Name is cut to its
		/// first default entry ("-1|Application"), and OEMPath is set to the relative folder "OEM".
		/// </summary>
		public ProjectFile(bool service)
		{
			if (service)
			{
				Project.OEMPath = "OEM";
				Language.Name = new string[] { Language.Name[0] };
			}
		}
		#endregion
	}
	#endregion
}
