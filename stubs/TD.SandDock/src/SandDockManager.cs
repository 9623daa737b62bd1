// Part of the stand-in for Divelements SandDock (TD.SandDock.dll): the manager of a docking
// system. It knows the dock controls and containers of one dock system container, tracks the
// active window and the active tabbed document, raises the events the program handles, makes
// the containers a control needs (a document container, a container at a side), and writes and
// reads the layout as an XML string, kept per dock system container in the user's local
// application data by SaveLayout and LoadLayout.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace TD.SandDock
{
	/// <summary>
	/// Manages the dock controls and containers of a dock system container.
	/// </summary>
	public class SandDockManager : Component
	{
		private readonly List<DockControl> _controls = new List<DockControl>();
		private readonly List<DockContainer> _containers = new List<DockContainer>();
		private readonly List<KeyValuePair<DockControl, Rectangle>> _pendingFloats = new List<KeyValuePair<DockControl, Rectangle>>();
		private DockControl _active;
		private DockControl _activeDocument;
		private Rendering.RendererBase _renderer = new Rendering.WhidbeyRenderer();

		public SandDockManager()
		{
			MaximumDockContainerSize = 500;
			AllowKeyboardNavigation = true;
		}

		/// <summary>Raised when a tab or caption asks for its context menu.</summary>
		public event ShowControlContextMenuEventHandler ShowControlContextMenu;

		/// <summary>Raised when a dock control becomes the active one.</summary>
		public event DockControlEventHandler DockControlActivated;

		/// <summary>Raised before a dock control closes; Cancel keeps it open.</summary>
		public event DockControlClosingEventHandler DockControlClosing;

		/// <summary>Raised when the active tabbed document changes.</summary>
		public event EventHandler ActiveTabbedDocumentChanged;

		/// <summary>Raised when the open-documents list of a document group is asked for.</summary>
		public event ActiveFilesListEventHandler ShowActiveFilesList;

		/// <summary>The form floating windows belong to.</summary>
		public Form OwnerForm { get; set; }

		/// <summary>The control the dock containers are in.</summary>
		public Control DockSystemContainer { get; set; }

		/// <summary>Ctrl+Tab and Ctrl+Shift+Tab move between the open windows.</summary>
		public bool AllowKeyboardNavigation { get; set; }

		public bool SelectTabsOnDrag { get; set; }

		/// <summary>The document area stays when no document is open.</summary>
		public bool EnableEmptyEnvironment { get; set; }

		/// <summary>The largest content size a docked container is resized to.</summary>
		public int MaximumDockContainerSize { get; set; }

		/// <summary>The border around docked containers' content.</summary>
		public Rendering.BorderStyle BorderStyle { get; set; }

		/// <summary>The colour scheme of strips and captions.</summary>
		public Rendering.RendererBase Renderer
		{
			get { return _renderer; }
			set
			{
				_renderer = value ?? new Rendering.WhidbeyRenderer();
				foreach (DockContainer c in _containers) c.RepaintStrips();
			}
		}

		/// <summary>The tabbed document that is active, or null.</summary>
		[Browsable(false)]
		public DockControl ActiveTabbedDocument => _activeDocument;

		/// <summary>All dock controls of the manager, open or closed.</summary>
		public DockControl[] GetDockControls()
		{
			return _controls.ToArray();
		}

		/// <summary>The dock controls shown as the situation says.</summary>
		public DockControl[] GetDockControls(DockSituation situation)
		{
			return _controls.Where(c => c.DockSituation == situation).ToArray();
		}

		#region Layout

		/// <summary>
		/// The layout of the containers and windows, as an XML string.
		/// </summary>
		public string GetLayout()
		{
			var sb = new StringBuilder();
			var settings = new XmlWriterSettings { OmitXmlDeclaration = true };
			using (XmlWriter w = XmlWriter.Create(sb, settings))
			{
				w.WriteStartElement("SandDockLayout");
				foreach (DockContainer container in _containers.Where(c => !(c is FloatingContainer)))
				{
					w.WriteStartElement("Container");
					w.WriteAttributeString("Name", container.Name ?? string.Empty);
					w.WriteAttributeString("Dock", container.Dock.ToString());
					w.WriteAttributeString("Document", (container is DocumentContainer).ToString());
					w.WriteAttributeString("ContentSize", container.ContentSize.ToString(CultureInfo.InvariantCulture));
					WriteNode(w, container.LayoutSystem);
					w.WriteEndElement();
				}
				foreach (DockControl c in _controls)
				{
					w.WriteStartElement("Window");
					w.WriteAttributeString("Guid", c.Guid.ToString());
					w.WriteAttributeString("Open", c.Opened.ToString());
					bool floating = c.DockSituation == DockSituation.Floating;
					w.WriteAttributeString("Floating", (floating || (!c.Opened && c.WasFloating)).ToString());
					Rectangle bounds = floating ? (c.Group.Container.FindForm()?.Bounds ?? Rectangle.Empty) : c.FloatingBounds;
					w.WriteAttributeString("Bounds", string.Join(",", new[] { bounds.X, bounds.Y, bounds.Width, bounds.Height }.Select(v => v.ToString(CultureInfo.InvariantCulture)).ToArray()));
					w.WriteEndElement();
				}
				w.WriteEndElement();
			}
			return sb.ToString();
		}

		private static void WriteNode(XmlWriter w, LayoutSystemBase node)
		{
			var group = node as ControlLayoutSystem;
			if (group != null)
			{
				w.WriteStartElement("Group");
				w.WriteAttributeString("Document", (group is DocumentLayoutSystem).ToString());
				w.WriteAttributeString("Collapsed", group.Collapsed.ToString());
				WriteSize(w, node.WorkingSize);
				DockControl selected = group.SelectedControl;
				if (selected != null) w.WriteAttributeString("Selected", selected.Guid.ToString());
				foreach (DockControl c in group.Members)
				{
					w.WriteStartElement("Control");
					w.WriteAttributeString("Guid", c.Guid.ToString());
					w.WriteEndElement();
				}
				w.WriteEndElement();
				return;
			}
			var split = (SplitLayoutSystem)node;
			w.WriteStartElement("Split");
			w.WriteAttributeString("Mode", split.SplitMode.ToString());
			WriteSize(w, node.WorkingSize);
			foreach (LayoutSystemBase child in split.Children) WriteNode(w, child);
			w.WriteEndElement();
		}

		private static void WriteSize(XmlWriter w, SizeF size)
		{
			w.WriteAttributeString("Width", size.Width.ToString(CultureInfo.InvariantCulture));
			w.WriteAttributeString("Height", size.Height.ToString(CultureInfo.InvariantCulture));
		}

		/// <summary>
		/// Restores a layout written by GetLayout. Windows the layout does not name stay in their
		/// containers; an empty or unreadable layout changes nothing.
		/// </summary>
		public void SetLayout(string layout)
		{
			if (string.IsNullOrEmpty(layout)) return;
			var doc = new XmlDocument();
			try
			{
				doc.LoadXml(layout);
			}
			catch (XmlException)
			{
				return;
			}
			if (doc.DocumentElement == null || doc.DocumentElement.Name != "SandDockLayout") return;

			var byGuid = new Dictionary<Guid, DockControl>();
			foreach (DockControl c in _controls)
			{
				if (!byGuid.ContainsKey(c.Guid)) byGuid[c.Guid] = c;
			}
			// Floating windows come home first, so the trees are rebuilt from docked windows only.
			foreach (DockControl c in _controls.ToArray())
			{
				if (c.DockSituation == DockSituation.Floating) c.ReturnHome(true);
			}
			_pendingFloats.Clear();

			var orphans = new List<KeyValuePair<DockControl, DockContainer>>();
			var named = new HashSet<DockControl>();
			var rebuilt = new List<DockContainer>();
			foreach (XmlElement e in doc.DocumentElement.GetElementsByTagName("Container"))
			{
				DockContainer container = _containers.FirstOrDefault(k => !(k is FloatingContainer) && k.Name == e.GetAttribute("Name"));
				XmlElement rootElement = e.SelectSingleNode("Split") as XmlElement;
				if (container == null || rootElement == null) continue;
				foreach (ControlLayoutSystem g in container.LayoutSystem.Groups())
				{
					foreach (DockControl c in g.Members) orphans.Add(new KeyValuePair<DockControl, DockContainer>(c, container));
				}
				var root = (SplitLayoutSystem)ReadNode(rootElement, byGuid, named);
				int size;
				if (int.TryParse(e.GetAttribute("ContentSize"), NumberStyles.Integer, CultureInfo.InvariantCulture, out size)) container.ContentSize = size;
				var opened = new Dictionary<DockControl, bool>();
				foreach (ControlLayoutSystem g in root.Groups())
				{
					foreach (DockControl c in g.Members) opened[c] = c.Opened;
				}
				container.HidePopup();
				container.LayoutSystem = root;
				foreach (var pair in opened) pair.Key.Opened = pair.Value;
				rebuilt.Add(container);
			}
			// Windows of a rebuilt container that the layout does not name join its first group of
			// their kind.
			foreach (var orphan in orphans)
			{
				DockControl c = orphan.Key;
				if (named.Contains(c) || c.IsDisposed || !_controls.Contains(c)) continue;
				bool document = c.DockedGroup is DocumentLayoutSystem;
				ControlLayoutSystem group = orphan.Value.LayoutSystem.Groups().FirstOrDefault(g => (g is DocumentLayoutSystem) == document);
				if (group == null)
				{
					group = document ? new DocumentLayoutSystem() : new ControlLayoutSystem();
					orphan.Value.LayoutSystem.Add(group);
				}
				bool open = c.Opened;
				group.Take(c);
				c.Opened = open;
			}

			foreach (XmlElement e in doc.DocumentElement.GetElementsByTagName("Window"))
			{
				Guid guid;
				DockControl c;
				if (!Guid.TryParse(e.GetAttribute("Guid"), out guid) || !byGuid.TryGetValue(guid, out c) || c.IsDisposed) continue;
				bool open = e.GetAttribute("Open") != bool.FalseString;
				bool floating = e.GetAttribute("Floating") == bool.TrueString;
				Rectangle bounds = ParseBounds(e.GetAttribute("Bounds"));
				if (!bounds.IsEmpty) c.FloatingBounds = bounds;
				c.Opened = open && !floating;
				c.WasFloating = floating;
				if (open && floating) _pendingFloats.Add(new KeyValuePair<DockControl, Rectangle>(c, bounds));
			}
			foreach (DockContainer container in _containers.ToArray()) container.Relayout();
			DockSystemContainer?.PerformLayout();
			FloatPending();
		}

		private LayoutSystemBase ReadNode(XmlElement e, Dictionary<Guid, DockControl> byGuid, HashSet<DockControl> named)
		{
			var size = new SizeF(ReadFloat(e, "Width", 250), ReadFloat(e, "Height", 400));
			if (e.Name == "Group")
			{
				var members = new List<DockControl>();
				foreach (XmlElement ce in e.GetElementsByTagName("Control"))
				{
					Guid guid;
					DockControl c;
					if (Guid.TryParse(ce.GetAttribute("Guid"), out guid) && byGuid.TryGetValue(guid, out c) && !c.IsDisposed && !named.Contains(c))
					{
						members.Add(c);
						named.Add(c);
					}
				}
				Guid selectedGuid;
				DockControl selected = null;
				if (Guid.TryParse(e.GetAttribute("Selected"), out selectedGuid)) byGuid.TryGetValue(selectedGuid, out selected);
				ControlLayoutSystem group = e.GetAttribute("Document") == bool.TrueString
					? new DocumentLayoutSystem(size, members.ToArray(), selected)
					: new ControlLayoutSystem(size, members.ToArray(), selected);
				group.Collapsed = e.GetAttribute("Collapsed") == bool.TrueString;
				return group;
			}
			var children = new List<LayoutSystemBase>();
			foreach (XmlNode n in e.ChildNodes)
			{
				var child = n as XmlElement;
				if (child != null && (child.Name == "Split" || child.Name == "Group")) children.Add(ReadNode(child, byGuid, named));
			}
			Orientation mode = e.GetAttribute("Mode") == Orientation.Vertical.ToString() ? Orientation.Vertical : Orientation.Horizontal;
			return new SplitLayoutSystem(size, mode, children.ToArray());
		}

		private static float ReadFloat(XmlElement e, string name, float fallback)
		{
			float v;
			return float.TryParse(e.GetAttribute(name), NumberStyles.Float, CultureInfo.InvariantCulture, out v) ? v : fallback;
		}

		private static Rectangle ParseBounds(string text)
		{
			string[] parts = (text ?? string.Empty).Split(',');
			var v = new int[4];
			if (parts.Length != 4) return Rectangle.Empty;
			for (int i = 0; i < 4; i++)
			{
				if (!int.TryParse(parts[i], NumberStyles.Integer, CultureInfo.InvariantCulture, out v[i])) return Rectangle.Empty;
			}
			return new Rectangle(v[0], v[1], v[2], v[3]);
		}

		/// <summary>
		/// Floats the windows a layout wants floating, once their owner window is shown.
		/// </summary>
		private void FloatPending()
		{
			if (_pendingFloats.Count == 0) return;
			Form owner = OwnerForm ?? DockSystemContainer?.FindForm();
			if (owner == null || !owner.Visible)
			{
				if (owner != null)
				{
					EventHandler shown = null;
					shown = (s, a) =>
					{
						owner.Shown -= shown;
						FloatPending();
					};
					owner.Shown += shown;
				}
				return;
			}
			var pending = _pendingFloats.ToArray();
			_pendingFloats.Clear();
			foreach (var p in pending)
			{
				if (p.Key.IsDisposed || p.Key.Manager != this) continue;
				p.Key.FloatingBounds = p.Value;
				p.Key.OpenFloating(WindowOpenMethod.OnScreen);
			}
		}

		/// <summary>Keeps the layout for the next LoadLayout.</summary>
		public void SaveLayout()
		{
			string file = LayoutFile();
			if (file == null) return;
			Directory.CreateDirectory(Path.GetDirectoryName(file));
			File.WriteAllText(file, GetLayout(), Encoding.UTF8);
		}

		/// <summary>Restores the layout kept by SaveLayout, if there is one.</summary>
		public void LoadLayout()
		{
			string file = LayoutFile();
			if (file == null || !File.Exists(file)) return;
			SetLayout(File.ReadAllText(file, Encoding.UTF8));
		}

		/// <summary>
		/// The file of the layout of this dock system container: named after the user control or
		/// form it belongs to and its name.
		/// </summary>
		private string LayoutFile()
		{
			Control system = DockSystemContainer;
			if (system == null) return null;
			Control owner = system;
			while (owner.Parent != null && !(owner is UserControl) && !(owner is Form)) owner = owner.Parent;
			string key = owner.GetType().FullName + "." + (string.IsNullOrEmpty(system.Name) ? system.GetType().Name : system.Name);
			foreach (char ch in Path.GetInvalidFileNameChars()) key = key.Replace(ch, '_');
			return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "SandDock", key + ".xml");
		}

		#endregion

		#region Kept for the dock controls and containers

		internal DockControl ActiveControl => _active;

		internal void Register(DockControl control)
		{
			if (!_controls.Contains(control)) _controls.Add(control);
		}

		internal void Unregister(DockControl control)
		{
			_controls.Remove(control);
			if (_active == control) _active = null;
			if (_activeDocument == control)
			{
				_activeDocument = null;
				ActiveTabbedDocumentChanged?.Invoke(this, EventArgs.Empty);
			}
		}

		internal void AddContainer(DockContainer container)
		{
			if (!_containers.Contains(container)) _containers.Add(container);
		}

		internal void RemoveContainer(DockContainer container)
		{
			_containers.Remove(container);
		}

		internal bool Owns(DockContainer container)
		{
			return _containers.Contains(container);
		}

		/// <summary>
		/// The group a control goes to at a place: the document group, or the first group of the
		/// container at that side, made if there is none.
		/// </summary>
		internal ControlLayoutSystem DefaultGroup(DockControl control, ContainerDockLocation location)
		{
			bool document = location == ContainerDockLocation.Center;
			DockContainer container = _containers.FirstOrDefault(c => !(c is FloatingContainer) && (document ? c is DocumentContainer : (!(c is DocumentContainer) && c.AtSide && c.DockLocation == location)));
			if (container == null)
			{
				Control host = DockSystemContainer ?? OwnerForm;
				if (host == null) throw new InvalidOperationException("The manager has no dock system container.");
				if (document)
				{
					container = new DocumentContainer { Name = "documentContainer" };
				}
				else
				{
					container = new DockContainer { Name = "dockContainer" + location };
					container.Dock = location == ContainerDockLocation.Left ? DockStyle.Left
						: location == ContainerDockLocation.Right ? DockStyle.Right
						: location == ContainerDockLocation.Top ? DockStyle.Top : DockStyle.Bottom;
					Size floating = control.FloatingSize;
					container.ContentSize = location == ContainerDockLocation.Left || location == ContainerDockLocation.Right ? floating.Width : Math.Min(floating.Height, 250);
				}
				container.Manager = this;
				host.Controls.Add(container);
				if (document) container.BringToFront();
				else container.SendToBack();
			}
			ControlLayoutSystem group = container.LayoutSystem.Groups().FirstOrDefault(g => (g is DocumentLayoutSystem) == document);
			if (group == null)
			{
				group = document ? new DocumentLayoutSystem() : new ControlLayoutSystem();
				container.LayoutSystem.Add(group);
			}
			return group;
		}

		internal void OnDockControlClosing(DockControlClosingEventArgs e)
		{
			DockControlClosing?.Invoke(this, e);
		}

		/// <summary>A control became active (focused, clicked or activated); focused, it is announced even when it already was.</summary>
		internal void Activated(DockControl control, bool focused = false)
		{
			foreach (DockContainer c in _containers.ToArray())
			{
				if (c.PopupControl != null && c.PopupControl != control) c.HidePopup();
			}
			if (_active != control || focused)
			{
				_active = control;
				foreach (DockContainer c in _containers) c.RepaintStrips();
				DockControlActivated?.Invoke(this, new DockControlEventArgs(control));
			}
			Selected(control);
		}

		/// <summary>Activates the next (or previous) open window that takes keyboard focus.</summary>
		internal void Navigate(DockControl from, bool forward)
		{
			List<DockControl> open = _controls.FindAll(c => c.Opened && !(c is DockableWindow && !((DockableWindow)c).AllowKeyboardFocus));
			if (open.Count == 0) return;
			int i = open.IndexOf(from);
			int next = i < 0 ? 0 : (i + (forward ? 1 : open.Count - 1)) % open.Count;
			open[next].Activate();
		}

		/// <summary>A control became the shown one of its group.</summary>
		internal void Selected(DockControl control)
		{
			if (control is TabbedDocument || control.DockSituation == DockSituation.Document)
			{
				if (_activeDocument != control)
				{
					_activeDocument = control;
					ActiveTabbedDocumentChanged?.Invoke(this, EventArgs.Empty);
				}
			}
		}

		/// <summary>A control closed: the active window and document move on.</summary>
		internal void Closed(DockControl control, ControlLayoutSystem group, bool wasActive)
		{
			if (wasActive) _active = null;
			if (_activeDocument == control)
			{
				DockControl next = group is DocumentLayoutSystem && group.Container != null ? group.SelectedControl : null;
				_activeDocument = next;
				ActiveTabbedDocumentChanged?.Invoke(this, EventArgs.Empty);
			}
			foreach (DockContainer c in _containers) c.RepaintStrips();
		}

		/// <summary>
		/// The context menu of a control at a screen point: the ShowControlContextMenu event, or
		/// the control's own context menu when the event has no handler.
		/// </summary>
		internal void ShowContextMenu(DockControl control, Point screen)
		{
			Point p = control.PointToClient(screen);
			if (ShowControlContextMenu != null)
			{
				ShowControlContextMenu(this, new ShowControlContextMenuEventArgs(control, p));
			}
			else if (control.ContextMenuStrip != null)
			{
				control.ContextMenuStrip.Show(control, p);
			}
		}

		/// <summary>
		/// The list of open windows of a group: the ShowActiveFilesList event, or a menu that
		/// activates the chosen window when the event has no handler.
		/// </summary>
		internal void ShowActiveFiles(DockControl[] windows, Control control, Point position)
		{
			if (ShowActiveFilesList != null)
			{
				ShowActiveFilesList(this, new ActiveFilesListEventArgs(windows, control, position));
				return;
			}
			var menu = new ContextMenuStrip();
			foreach (DockControl w in windows)
			{
				DockControl window = w;
				menu.Items.Add(window.Text, window.TabImage, (s, a) => window.Activate());
			}
			menu.Closed += (s, a) => menu.BeginInvoke(new MethodInvoker(menu.Dispose));
			menu.Show(control, position);
		}

		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				_controls.Clear();
				_containers.Clear();
			}
			base.Dispose(disposing);
		}
	}
}
