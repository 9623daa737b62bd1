// Part of the stand-in for Divelements SandDock (TD.SandDock.dll): the dock controls. A dock
// control holds the program's content; it is docked in a group of a dock container, is a tabbed
// document in the document container, floats in a window of its own, or is closed. Its state is
// kept by its manager, which raises the events the program handles.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TD.SandDock
{
	/// <summary>
	/// A window that can be docked, tabbed, floated and closed.
	/// </summary>
	[ToolboxItem(false)]
	public abstract class DockControl : ContainerControl
	{
		private SandDockManager _manager;
		private string _tabText;
		private Image _tabImage;
		private Rendering.BorderStyle _borderStyle;
		private DockingRules _dockingRules = new DockingRules();

		protected DockControl()
		{
			Guid = Guid.NewGuid();
			FloatingSize = new Size(250, 400);
			AllowClose = true;
			SetStyle(ControlStyles.ResizeRedraw, true);
		}

		/// <summary>Raised before the control closes; Cancel keeps it open.</summary>
		public event DockControlClosingEventHandler Closing;

		/// <summary>Raised when the collapsed control is shown in its pop-up.</summary>
		public event EventHandler AutoHidePopupOpened;

		/// <summary>The manager of the control.</summary>
		[Browsable(false)]
		public SandDockManager Manager
		{
			get { return _manager; }
			set
			{
				if (_manager == value) return;
				_manager?.Unregister(this);
				_manager = value;
				_manager?.Register(this);
			}
		}

		/// <summary>Identifies the control in saved layouts.</summary>
		public Guid Guid { get; set; }

		/// <summary>The text of the control's tab; its Text when not set.</summary>
		public string TabText
		{
			get { return string.IsNullOrEmpty(_tabText) ? Text : _tabText; }
			set
			{
				_tabText = value;
				Repaint();
			}
		}

		/// <summary>The image of the control's tab.</summary>
		public Image TabImage
		{
			get { return _tabImage; }
			set
			{
				_tabImage = value;
				Repaint();
			}
		}

		/// <summary>The tool tip of the control's tab.</summary>
		public string ToolTipText { get; set; }

		/// <summary>The control that gets the focus when this one is activated.</summary>
		public Control PrimaryControl { get; set; }

		/// <summary>The size of the control's floating window.</summary>
		public Size FloatingSize { get; set; }

		/// <summary>Where the control may be docked.</summary>
		public DockingRules DockingRules
		{
			get { return _dockingRules; }
			set { _dockingRules = value ?? new DockingRules(); }
		}

		/// <summary>What closing does.</summary>
		public DockControlCloseAction CloseAction { get; set; }

		/// <summary>Whether the user may close the control.</summary>
		[DefaultValue(true)]
		public bool AllowClose { get; set; }

		/// <summary>The border around the content.</summary>
		public Rendering.BorderStyle BorderStyle
		{
			get { return _borderStyle; }
			set
			{
				_borderStyle = value;
				PerformLayout();
				Invalidate();
			}
		}

		/// <summary>True while the control is open (docked, tabbed or floating).</summary>
		[Browsable(false)]
		public bool IsOpen => DockSituation != DockSituation.None;

		/// <summary>Where the control is shown.</summary>
		[Browsable(false)]
		public DockSituation DockSituation
		{
			get
			{
				if (!Opened || Group == null) return DockSituation.None;
				if (Group.Container is FloatingContainer) return DockSituation.Floating;
				return Group is DocumentLayoutSystem ? DockSituation.Document : DockSituation.Docked;
			}
		}

		/// <summary>Whether the control's group is collapsed (auto hidden) at its side.</summary>
		[Browsable(false)]
		public bool Collapsed
		{
			get { return Group != null && Group.Collapsed && DockSituation == DockSituation.Docked; }
			set
			{
				if (DockSituation != DockSituation.Docked || Group.Collapsed == value) return;
				Group.Container.SetCollapsed(Group, value);
			}
		}

		public override Rectangle DisplayRectangle
		{
			get
			{
				Rectangle r = base.DisplayRectangle;
				if (_borderStyle != Rendering.BorderStyle.None) r.Inflate(-2, -2);
				return r;
			}
		}

		/// <summary>Opens the control where it was, selected and activated.</summary>
		public void Open()
		{
			Open(WindowOpenMethod.OnScreenActivate);
		}

		/// <summary>Opens the control where it was.</summary>
		public void Open(WindowOpenMethod method)
		{
			if (!Opened && WasFloating)
			{
				OpenFloating(method);
				return;
			}
			if (Group == null)
			{
				ManagerOrThrow().DefaultGroup(this, ContainerDockLocation.Center).Take(this);
			}
			Opened = true;
			Shown(method);
		}

		/// <summary>Docks the control where it was last docked.</summary>
		public void OpenDocked(WindowOpenMethod method)
		{
			SandDockManager manager = ManagerOrThrow();
			ControlLayoutSystem group = DockedGroup;
			if (group == null || group.Container == null || !manager.Owns(group.Container))
			{
				group = manager.DefaultGroup(this, this is TabbedDocument ? ContainerDockLocation.Center : ContainerDockLocation.Left);
			}
			Dock(group, method);
		}

		/// <summary>Docks the control at a side, or as a document for Center.</summary>
		public void OpenDocked(ContainerDockLocation location, WindowOpenMethod method)
		{
			SandDockManager manager = ManagerOrThrow();
			ControlLayoutSystem group = DockedGroup;
			bool fits = group != null && group.Container != null && manager.Owns(group.Container)
				&& ((location == ContainerDockLocation.Center) == (group is DocumentLayoutSystem))
				&& (location == ContainerDockLocation.Center || group.Container.DockLocation == location);
			if (!fits)
			{
				group = manager.DefaultGroup(this, location);
			}
			Dock(group, method);
		}

		/// <summary>Floats the control in a window of its own.</summary>
		public void OpenFloating()
		{
			OpenFloating(WindowOpenMethod.OnScreenActivate);
		}

		/// <summary>Floats the control in a window of its own.</summary>
		public void OpenFloating(WindowOpenMethod method)
		{
			SandDockManager manager = ManagerOrThrow();
			if (DockSituation != DockSituation.Floating)
			{
				var window = new FloatingWindow(manager, this);
				// Opened before it is taken in: a control that already has a handle waits outside the
				// new window (which has none yet), and the window's first show takes in only shown ones.
				WasFloating = false;
				Opened = true;
				window.Container.Group.Take(this);
				window.Show();
			}
			Shown(method);
		}

		/// <summary>
		/// Closes the control, unless a Closing handler cancels; the close action says whether it
		/// is disposed.
		/// </summary>
		public bool Close()
		{
			if (!Opened && CloseAction != DockControlCloseAction.Dispose) return true;
			SandDockManager manager = _manager;
			var e = new DockControlClosingEventArgs(this, false);
			manager?.OnDockControlClosing(e);
			if (e.Cancel) return false;
			OnClosing(e);
			if (e.Cancel) return false;

			bool wasActive = manager != null && ReferenceEquals(manager.ActiveControl, this);
			ControlLayoutSystem group = Group;
			if (DockSituation == DockSituation.Floating)
			{
				WasFloating = true;
				FloatingBounds = Group.Container.FindForm()?.Bounds ?? Rectangle.Empty;
				ReturnHome(false);
				group = Group;
			}
			Opened = false;
			if (CloseAction == DockControlCloseAction.Dispose)
			{
				group?.Members.Remove(this);
				Group = null;
				DockedGroup = null;
			}
			group?.Container?.Relayout();
			manager?.Closed(this, group, wasActive);
			if (CloseAction == DockControlCloseAction.Dispose)
			{
				Manager = null;
				Parent = null;
				Dispose();
			}
			return true;
		}

		/// <summary>Opens, selects and focuses the control.</summary>
		public void Activate()
		{
			if (!Opened)
			{
				Open(WindowOpenMethod.OnScreenActivate);
				return;
			}
			Shown(WindowOpenMethod.OnScreenActivate);
		}

		protected virtual void OnClosing(DockControlClosingEventArgs e)
		{
			Closing?.Invoke(this, e);
		}

		protected override void OnEnter(EventArgs e)
		{
			base.OnEnter(e);
			_manager?.Activated(this);
			// The active window follows the focus: once the code that moved the focus here has
			// run, the control is announced active again if it still holds the focus.
			if (IsHandleCreated) BeginInvoke(new Action(() => { if (ContainsFocus) _manager?.Activated(this, true); }));
		}

		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			if (_manager != null && _manager.AllowKeyboardNavigation && (keyData == (Keys.Control | Keys.Tab) || keyData == (Keys.Control | Keys.Shift | Keys.Tab)))
			{
				_manager.Navigate(this, (keyData & Keys.Shift) == 0);
				return true;
			}
			return base.ProcessCmdKey(ref msg, keyData);
		}

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			Repaint();
			Form floating = Group?.Container is FloatingContainer ? Group.Container.FindForm() : null;
			if (floating != null) floating.Text = Text;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (_borderStyle != Rendering.BorderStyle.None)
			{
				Color color = _manager?.Renderer?.Border ?? SystemColors.ControlDark;
				Rendering.RendererBase.DrawBorder(e.Graphics, ClientRectangle, _borderStyle, color);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && _manager != null)
			{
				Group?.Members.Remove(this);
				_manager.Unregister(this);
				_manager = null;
			}
			base.Dispose(disposing);
		}

		#region State kept for the manager

		/// <summary>The group the control is in now (docked, document or floating).</summary>
		internal ControlLayoutSystem Group { get; set; }

		/// <summary>The group the control was last docked or tabbed in.</summary>
		internal ControlLayoutSystem DockedGroup { get; set; }

		internal bool Opened { get; set; }

		internal bool WasFloating { get; set; }

		internal Rectangle FloatingBounds { get; set; }

		internal void RaiseAutoHidePopupOpened()
		{
			AutoHidePopupOpened?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>
		/// Puts the control into a group of a container (from a layout tree).
		/// </summary>
		internal void Place(ControlLayoutSystem group, bool open)
		{
			if (Group != null && Group != group) Group.Members.Remove(this);
			Group = group;
			if (!(group.Container is FloatingContainer)) DockedGroup = group;
			if (!group.Members.Contains(this)) group.Members.Add(this);
			if (group.Container != null && Parent != group.Container) Parent = group.Container;
			Opened = open;
			if (Manager == null && group.Container?.Manager != null) Manager = group.Container.Manager;
		}

		/// <summary>
		/// Back from a floating window into the group it was docked in.
		/// </summary>
		internal void ReturnHome(bool open)
		{
			var floating = Group?.Container is FloatingContainer ? Group.Container.FindForm() as FloatingWindow : null;
			ControlLayoutSystem home = DockedGroup;
			if (home == null || home.Container == null || _manager == null || !_manager.Owns(home.Container))
			{
				home = ManagerOrThrow().DefaultGroup(this, this is TabbedDocument ? ContainerDockLocation.Center : ContainerDockLocation.Left);
			}
			home.Take(this);
			Opened = open;
			floating?.CloseByCode();
		}

		private void Dock(ControlLayoutSystem group, WindowOpenMethod method)
		{
			if (DockSituation == DockSituation.Floating)
			{
				DockedGroup = group;
				ReturnHome(true);
			}
			else if (Group != group)
			{
				group.Take(this);
			}
			WasFloating = false;
			Opened = true;
			Shown(method);
		}

		/// <summary>
		/// Shows the open control as the method says.
		/// </summary>
		private void Shown(WindowOpenMethod method)
		{
			ControlLayoutSystem group = Group;
			if (group == null) return;
			if (method == WindowOpenMethod.OnActivatedCloseAllOthers)
			{
				foreach (DockControl other in group.OpenMembers)
				{
					if (other != this) other.Close();
				}
			}
			if (method != WindowOpenMethod.OnScreen || group.SelectedControl == null || !group.SelectedControl.Opened)
			{
				group.SelectedControl = this;
			}
			group.Container?.Relayout();
			if (method == WindowOpenMethod.OnScreen) return;
			if (Collapsed && method != WindowOpenMethod.OnScreenSelect)
			{
				group.Container.ShowPopup(this);
			}
			if (method != WindowOpenMethod.OnScreenSelect)
			{
				Form form = FindForm();
				if (form != null && group.Container is FloatingContainer) form.Activate();
				if (PrimaryControl != null && Contains(PrimaryControl) && PrimaryControl.CanFocus) PrimaryControl.Focus();
				else if (Visible && !ContainsFocus && !SelectNextControl(null, true, true, true, false)) Focus();
				_manager?.Activated(this);
			}
			else
			{
				_manager?.Selected(this);
			}
		}

		private SandDockManager ManagerOrThrow()
		{
			if (_manager == null) throw new InvalidOperationException("The dock control has no manager.");
			return _manager;
		}

		private void Repaint()
		{
			Group?.Container?.RepaintGroup(Group);
		}

		#endregion
	}

	/// <summary>
	/// A tool window, docked at a side of the dock system container.
	/// </summary>
	public class DockableWindow : DockControl
	{
		public DockableWindow()
		{
			CloseAction = DockControlCloseAction.HideOnly;
			AllowKeyboardFocus = true;
		}

		/// <summary>Whether keyboard navigation (Ctrl+Tab) moves to this window.</summary>
		[DefaultValue(true)]
		public bool AllowKeyboardFocus { get; set; }
	}

	/// <summary>
	/// A document, tabbed in the document container.
	/// </summary>
	public class TabbedDocument : DockControl
	{
		public TabbedDocument()
		{
			CloseAction = DockControlCloseAction.Dispose;
		}

		/// <summary>
		/// A document of the manager holding the control (filling it), with the text.
		/// </summary>
		public TabbedDocument(SandDockManager manager, Control control, string text)
			: this()
		{
			if (control != null)
			{
				control.Dock = DockStyle.Fill;
				Controls.Add(control);
				PrimaryControl = control;
			}
			Text = text;
			Manager = manager;
		}

		/// <summary>Whether the tab strip shows the list of open documents.</summary>
		[DefaultValue(true)]
		public bool ShowOptions { get; set; } = true;
	}
}
