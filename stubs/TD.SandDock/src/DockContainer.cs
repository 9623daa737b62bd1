// Part of the stand-in for Divelements SandDock (TD.SandDock.dll): the dock containers, built on
// Windows Forms controls. A dock container lays out its layout tree: each group gets a strip
// (a caption with close, auto-hide and options buttons and tabs for tool windows; a tab strip
// with the open-documents list and close button for documents) above its selected control.
// Containers docked at a side are resized at their inner edge and between groups; when all their
// groups are collapsed they shrink to a bar whose buttons show each window in a pop-up. Floating
// windows hold a floating container of one group.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace TD.SandDock
{
	/// <summary>
	/// A container of dock controls at a side of the dock system container.
	/// </summary>
	[ToolboxItem(false)]
	public class DockContainer : ContainerControl
	{
		internal const int SplitterSize = 4;
		internal const int CaptionHeight = 20;
		internal const int TabHeight = 22;
		internal const int BarSize = 24;

		private readonly Dictionary<ControlLayoutSystem, GroupStrip> _strips = new Dictionary<ControlLayoutSystem, GroupStrip>();
		private readonly List<SplitterInfo> _splitters = new List<SplitterInfo>();
		private SandDockManager _manager;
		private SplitLayoutSystem _root;
		private int _contentSize = 200;
		private bool _inLayout;
		private AutoHideBar _bar;
		private Panel _popup;
		private DockControl _popupControl;
		private SplitterInfo _drag;
		private bool _dragEdge;
		private Point _dragStart;
		private int _dragOriginal;

		private sealed class SplitterInfo
		{
			public Rectangle Bounds;
			public SplitLayoutSystem Split;
			public LayoutSystemBase Before, After;
		}

		public DockContainer()
		{
			SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
			LayoutSystem = new SplitLayoutSystem();
		}

		/// <summary>The manager the container belongs to.</summary>
		public SandDockManager Manager
		{
			get { return _manager; }
			set
			{
				if (_manager == value) return;
				_manager?.RemoveContainer(this);
				_manager = value;
				if (_manager != null)
				{
					_manager.AddContainer(this);
					foreach (ControlLayoutSystem g in _root.Groups())
					{
						foreach (DockControl c in g.Members)
						{
							if (c.Manager == null) c.Manager = _manager;
						}
					}
				}
			}
		}

		/// <summary>The layout tree.</summary>
		public SplitLayoutSystem LayoutSystem
		{
			get { return _root; }
			set
			{
				if (_root != null)
				{
					foreach (ControlLayoutSystem g in _root.Groups()) g.Container = null;
				}
				_root = value ?? new SplitLayoutSystem();
				_root.Attach(this, null);
				foreach (ControlLayoutSystem g in _root.Groups())
				{
					foreach (DockControl c in g.Members)
					{
						if (_manager != null && c.Manager == null) c.Manager = _manager;
					}
				}
				Relayout();
			}
		}

		/// <summary>The width (left, right) or height (top, bottom) of the content.</summary>
		public int ContentSize
		{
			get { return _contentSize; }
			set
			{
				_contentSize = Math.Max(0, value);
				Relayout();
			}
		}

		/// <summary>The side the container is docked at; Center for the document area.</summary>
		internal ContainerDockLocation DockLocation
		{
			get
			{
				switch (Dock)
				{
					case DockStyle.Left: return ContainerDockLocation.Left;
					case DockStyle.Right: return ContainerDockLocation.Right;
					case DockStyle.Top: return ContainerDockLocation.Top;
					case DockStyle.Bottom: return ContainerDockLocation.Bottom;
					default: return ContainerDockLocation.Center;
				}
			}
		}

		/// <summary>Docked at a side (not the document area, not floating).</summary>
		internal virtual bool AtSide => Dock != DockStyle.Fill && Dock != DockStyle.None;

		internal bool BarMode { get; private set; }

		/// <summary>Lays out again and repaints.</summary>
		internal void Relayout()
		{
			Arrange();
			Invalidate();
		}

		internal void RepaintGroup(ControlLayoutSystem group)
		{
			GroupStrip strip;
			if (_strips.TryGetValue(group, out strip)) strip.Invalidate();
			_bar?.Invalidate();
		}

		internal void RepaintStrips()
		{
			foreach (GroupStrip strip in _strips.Values) strip.Invalidate();
			_bar?.Invalidate();
		}

		internal void SetCollapsed(ControlLayoutSystem group, bool collapsed)
		{
			HidePopup();
			group.Collapsed = collapsed;
			Relayout();
			Parent?.PerformLayout();
		}

		protected override void OnLayout(LayoutEventArgs e)
		{
			base.OnLayout(e);
			Arrange();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Rendering.RendererBase renderer = _manager?.Renderer;
			Color color = renderer?.Background ?? SystemColors.Control;
			using (var brush = new SolidBrush(this is DocumentContainer && !_root.HasOpenControls ? SystemColors.AppWorkspace : color))
			{
				e.Graphics.FillRectangle(brush, ClientRectangle);
			}
			if (AtSide && !BarMode && _manager != null && _manager.BorderStyle != Rendering.BorderStyle.None)
			{
				Rendering.RendererBase.DrawBorder(e.Graphics, ContentArea(), _manager.BorderStyle, renderer?.Border ?? SystemColors.ControlDark);
			}
		}

		#region Layout

		private Rectangle ContentArea()
		{
			Rectangle r = ClientRectangle;
			if (!AtSide || BarMode) return r;
			switch (Dock)
			{
				case DockStyle.Left: r.Width -= SplitterSize; break;
				case DockStyle.Right: r.X += SplitterSize; r.Width -= SplitterSize; break;
				case DockStyle.Top: r.Height -= SplitterSize; break;
				case DockStyle.Bottom: r.Y += SplitterSize; r.Height -= SplitterSize; break;
			}
			return r;
		}

		private Rectangle EdgeArea()
		{
			Rectangle r = ClientRectangle;
			switch (Dock)
			{
				case DockStyle.Left: return new Rectangle(r.Right - SplitterSize, 0, SplitterSize, r.Height);
				case DockStyle.Right: return new Rectangle(0, 0, SplitterSize, r.Height);
				case DockStyle.Top: return new Rectangle(0, r.Bottom - SplitterSize, r.Width, SplitterSize);
				case DockStyle.Bottom: return new Rectangle(0, 0, r.Width, SplitterSize);
				default: return Rectangle.Empty;
			}
		}

		private void Arrange()
		{
			if (_inLayout) return;
			_inLayout = true;
			try
			{
				bool any = _root.HasOpenControls;
				if (AtSide)
				{
					BarMode = any && _root.Groups().Where(g => g.HasOpenControls).All(g => g.Collapsed);
					if (!DesignMode && Visible != any) Visible = any;
					int thickness = BarMode ? BarSize : _contentSize + SplitterSize;
					if ((Dock == DockStyle.Left || Dock == DockStyle.Right) && Width != thickness) Width = thickness;
					if ((Dock == DockStyle.Top || Dock == DockStyle.Bottom) && Height != thickness) Height = thickness;
				}
				else
				{
					BarMode = false;
				}

				_splitters.Clear();
				var placed = new HashSet<DockControl>();
				var usedStrips = new HashSet<ControlLayoutSystem>();
				Rectangle area = ContentArea();
				if (BarMode)
				{
					if (_bar == null)
					{
						_bar = new AutoHideBar(this);
						Controls.Add(_bar);
					}
					_bar.Bounds = area;
					_bar.Visible = true;
					_bar.BringToFront();
				}
				else
				{
					if (_bar != null) _bar.Visible = false;
					Place(_root, area, placed, usedStrips);
				}

				foreach (ControlLayoutSystem g in _root.Groups())
				{
					foreach (DockControl c in g.Members)
					{
						if (!placed.Contains(c) && c != _popupControl && c.Parent == this && c.Visible) c.Visible = false;
					}
				}
				foreach (var pair in _strips.ToArray())
				{
					if (!usedStrips.Contains(pair.Key))
					{
						if (pair.Key.Container != this)
						{
							_strips.Remove(pair.Key);
							pair.Value.Dispose();
						}
						else
						{
							pair.Value.Visible = false;
						}
					}
				}
				if (_popupControl != null && (!_popupControl.Opened || _popupControl.Group == null || _popupControl.Group.Container != this || !_popupControl.Group.Collapsed))
				{
					HidePopup();
				}
				AfterArrange();
			}
			finally
			{
				_inLayout = false;
			}
		}

		internal virtual void AfterArrange()
		{
		}

		private void Place(LayoutSystemBase node, Rectangle rect, HashSet<DockControl> placed, HashSet<ControlLayoutSystem> usedStrips)
		{
			node.Bounds = rect;
			var group = node as ControlLayoutSystem;
			if (group != null)
			{
				List<DockControl> open = group.OpenMembers;
				if (open.Count == 0) return;
				usedStrips.Add(group);
				GroupStrip strip = Strip(group);
				int header = strip.HeaderHeight;
				strip.Bounds = new Rectangle(rect.X, rect.Y, rect.Width, Math.Min(header, rect.Height));
				strip.Visible = true;
				strip.Invalidate();
				bool collapsed = group.Collapsed && !(group is DocumentLayoutSystem);
				var content = new Rectangle(rect.X, rect.Y + header, rect.Width, Math.Max(0, rect.Height - header));
				DockControl selected = group.SelectedControl;
				foreach (DockControl c in group.Members)
				{
					if (c == _popupControl) continue;
					bool show = c == selected && c.Opened && !collapsed;
					if (show)
					{
						if (c.Parent != this) c.Parent = this;
						c.Bounds = content;
						placed.Add(c);
					}
					if (c.Parent == this && c.Visible != show) c.Visible = show;
				}
				return;
			}

			var split = (SplitLayoutSystem)node;
			List<LayoutSystemBase> kids = split.Children.FindAll(k => k.HasOpenControls);
			if (kids.Count == 0) return;
			bool stacked = split.SplitMode == Orientation.Horizontal;
			int total = stacked ? rect.Height : rect.Width;
			int gaps = SplitterSize * (kids.Count - 1);
			var fixedSize = new int[kids.Count];
			float weights = 0;
			int fixedSum = 0;
			for (int i = 0; i < kids.Count; i++)
			{
				var g = kids[i] as ControlLayoutSystem;
				if (stacked && g != null && g.Collapsed && !(g is DocumentLayoutSystem))
				{
					fixedSize[i] = Strip(g).HeaderHeight;
					fixedSum += fixedSize[i];
				}
				else
				{
					weights += Math.Max(1f, stacked ? kids[i].WorkingSize.Height : kids[i].WorkingSize.Width);
				}
			}
			int remaining = Math.Max(0, total - gaps - fixedSum);
			int pos = stacked ? rect.Y : rect.X;
			int given = 0;
			int flexible = kids.Count(k => !(stacked && k is ControlLayoutSystem && ((ControlLayoutSystem)k).Collapsed && !(k is DocumentLayoutSystem)));
			int flexibleSeen = 0;
			for (int i = 0; i < kids.Count; i++)
			{
				int len;
				if (fixedSize[i] > 0)
				{
					len = fixedSize[i];
				}
				else
				{
					flexibleSeen++;
					float w = Math.Max(1f, stacked ? kids[i].WorkingSize.Height : kids[i].WorkingSize.Width);
					len = flexibleSeen == flexible ? remaining - given : (int)(remaining * w / weights);
					given += len;
				}
				Rectangle child = stacked ? new Rectangle(rect.X, pos, rect.Width, len) : new Rectangle(pos, rect.Y, len, rect.Height);
				Place(kids[i], child, placed, usedStrips);
				pos += len;
				if (i < kids.Count - 1)
				{
					Rectangle bar = stacked ? new Rectangle(rect.X, pos, rect.Width, SplitterSize) : new Rectangle(pos, rect.Y, SplitterSize, rect.Height);
					_splitters.Add(new SplitterInfo { Bounds = bar, Split = split, Before = kids[i], After = kids[i + 1] });
					pos += SplitterSize;
				}
			}
		}

		private GroupStrip Strip(ControlLayoutSystem group)
		{
			GroupStrip strip;
			if (!_strips.TryGetValue(group, out strip))
			{
				strip = new GroupStrip(this, group);
				_strips[group] = strip;
				Controls.Add(strip);
			}
			return strip;
		}

		#endregion

		#region Auto hide

		/// <summary>Shows a control of a collapsed group in a pop-up beside the container.</summary>
		internal void ShowPopup(DockControl control)
		{
			if (_popupControl == control) return;
			HidePopup();
			Control host = Parent;
			if (host == null) return;
			_popup = new Panel { BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle };
			int size = Math.Max(100, _contentSize);
			switch (Dock)
			{
				case DockStyle.Right: _popup.Bounds = new Rectangle(Left - size, Top, size, Height); break;
				case DockStyle.Top: _popup.Bounds = new Rectangle(Left, Bottom, Width, size); break;
				case DockStyle.Bottom: _popup.Bounds = new Rectangle(Left, Top - size, Width, size); break;
				default: _popup.Bounds = new Rectangle(Right, Top, size, Height); break;
			}
			_popupControl = control;
			host.Controls.Add(_popup);
			_popup.BringToFront();
			control.Parent = _popup;
			control.Bounds = _popup.ClientRectangle;
			control.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			control.Visible = true;
			control.Leave += Popup_Leave;
			control.Focus();
			_bar?.Invalidate();
			control.RaiseAutoHidePopupOpened();
		}

		internal void HidePopup()
		{
			DockControl control = _popupControl;
			if (control == null) return;
			_popupControl = null;
			control.Leave -= Popup_Leave;
			if (!control.IsDisposed)
			{
				control.Visible = false;
				control.Anchor = AnchorStyles.Top | AnchorStyles.Left;
				if (control.Group != null && control.Group.Container == this) control.Parent = this;
			}
			if (_popup != null)
			{
				_popup.Parent?.Controls.Remove(_popup);
				_popup.Dispose();
				_popup = null;
			}
			_bar?.Invalidate();
			if (!_inLayout) Relayout();
		}

		internal DockControl PopupControl => _popupControl;

		private void Popup_Leave(object sender, EventArgs e)
		{
			if (IsHandleCreated)
			{
				BeginInvoke(new MethodInvoker(() =>
				{
					if (_popupControl != null && !_popupControl.ContainsFocus) HidePopup();
				}));
			}
		}

		#endregion

		#region Resizing

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			if (e.Button != MouseButtons.Left) return;
			if (AtSide && !BarMode && EdgeArea().Contains(e.Location))
			{
				_dragEdge = true;
				_dragStart = PointToScreen(e.Location);
				_dragOriginal = _contentSize;
				Capture = true;
				return;
			}
			_drag = _splitters.Find(s => s.Bounds.Contains(e.Location));
			if (_drag != null)
			{
				_dragStart = e.Location;
				Capture = true;
			}
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (_dragEdge)
			{
				Point p = PointToScreen(e.Location);
				int delta;
				switch (Dock)
				{
					case DockStyle.Left: delta = p.X - _dragStart.X; break;
					case DockStyle.Right: delta = _dragStart.X - p.X; break;
					case DockStyle.Top: delta = p.Y - _dragStart.Y; break;
					default: delta = _dragStart.Y - p.Y; break;
				}
				int max = _manager != null && _manager.MaximumDockContainerSize > 0 ? _manager.MaximumDockContainerSize : int.MaxValue;
				if (Parent != null) max = Math.Min(max, (Dock == DockStyle.Left || Dock == DockStyle.Right ? Parent.ClientSize.Width : Parent.ClientSize.Height) - 50);
				ContentSize = Math.Max(30, Math.Min(max, _dragOriginal + delta));
				Parent?.PerformLayout();
				return;
			}
			if (_drag != null)
			{
				bool stacked = _drag.Split.SplitMode == Orientation.Horizontal;
				int delta = stacked ? e.Y - _dragStart.Y : e.X - _dragStart.X;
				int before = stacked ? _drag.Before.Bounds.Height : _drag.Before.Bounds.Width;
				int after = stacked ? _drag.After.Bounds.Height : _drag.After.Bounds.Width;
				delta = Math.Max(30 - before, Math.Min(after - 30, delta));
				if (delta == 0) return;
				SetLength(_drag.Before, before + delta, stacked);
				SetLength(_drag.After, after - delta, stacked);
				_dragStart = e.Location;
				Relayout();
				return;
			}
			bool edge = AtSide && !BarMode && EdgeArea().Contains(e.Location);
			SplitterInfo over = _splitters.Find(s => s.Bounds.Contains(e.Location));
			if (edge) Cursor = Dock == DockStyle.Left || Dock == DockStyle.Right ? Cursors.VSplit : Cursors.HSplit;
			else if (over != null) Cursor = over.Split.SplitMode == Orientation.Horizontal ? Cursors.HSplit : Cursors.VSplit;
			else Cursor = Cursors.Default;
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			_dragEdge = false;
			_drag = null;
			Capture = false;
		}

		private static void SetLength(LayoutSystemBase node, int length, bool stacked)
		{
			SizeF s = node.WorkingSize;
			node.WorkingSize = stacked ? new SizeF(s.Width, length) : new SizeF(length, s.Height);
		}

		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				HidePopup();
				_manager?.RemoveContainer(this);
			}
			base.Dispose(disposing);
		}

		#region Strips

		/// <summary>
		/// The caption and tabs of a group of tool windows, or the tab strip of a document group.
		/// </summary>
		private sealed class GroupStrip : Control
		{
			private readonly DockContainer _owner;
			private readonly ControlLayoutSystem _group;
			private readonly ToolTip _toolTip = new ToolTip();
			private readonly List<KeyValuePair<Rectangle, DockControl>> _tabs = new List<KeyValuePair<Rectangle, DockControl>>();
			private Rectangle _close, _pin, _options, _list, _caption;
			private DockControl _tipFor;

			public GroupStrip(DockContainer owner, ControlLayoutSystem group)
			{
				_owner = owner;
				_group = group;
				SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
				Font = SystemFonts.MenuFont;
			}

			private bool IsDocument => _group is DocumentLayoutSystem;

			private bool Floating => _owner is FloatingContainer;

			public int HeaderHeight
			{
				get
				{
					if (IsDocument) return TabHeight;
					return CaptionHeight + (_group.OpenMembers.Count > 1 ? TabHeight : 0);
				}
			}

			private void Compute()
			{
				_tabs.Clear();
				_close = _pin = _options = _list = _caption = Rectangle.Empty;
				List<DockControl> open = _group.OpenMembers;
				DockControl selected = _group.SelectedControl;
				int right = Width - 2;
				int tabTop;
				if (IsDocument)
				{
					if (selected != null && selected.AllowClose)
					{
						_close = new Rectangle(right - 16, 3, 16, 16);
						right -= 18;
					}
					var doc = selected as TabbedDocument;
					if (doc == null || doc.ShowOptions)
					{
						_list = new Rectangle(right - 16, 3, 16, 16);
						right -= 18;
					}
					tabTop = 0;
				}
				else
				{
					_caption = new Rectangle(0, 0, Width, CaptionHeight);
					if (selected != null && selected.AllowClose)
					{
						_close = new Rectangle(right - 16, 2, 16, 16);
						right -= 18;
					}
					if (!Floating)
					{
						_pin = new Rectangle(right - 16, 2, 16, 16);
						right -= 18;
					}
					_options = new Rectangle(right - 16, 2, 16, 16);
					right = Width - 2;
					tabTop = CaptionHeight;
					if (open.Count < 2) return;
				}
				int available = Math.Max(20, right - 4);
				var widths = new int[open.Count];
				int sum = 0;
				for (int i = 0; i < open.Count; i++)
				{
					widths[i] = TextRenderer.MeasureText(open[i].TabText ?? string.Empty, Font).Width + 14 + (open[i].TabImage != null ? 18 : 0);
					sum += widths[i];
				}
				float scale = sum > available ? (float)available / sum : 1f;
				int x = 2;
				for (int i = 0; i < open.Count; i++)
				{
					int w = Math.Max(24, (int)(widths[i] * scale));
					_tabs.Add(new KeyValuePair<Rectangle, DockControl>(new Rectangle(x, tabTop + 2, w, TabHeight - 2), open[i]));
					x += w;
				}
			}

			protected override void OnPaint(PaintEventArgs e)
			{
				Compute();
				Rendering.RendererBase r = _owner.Manager?.Renderer ?? new Rendering.WhidbeyRenderer();
				Graphics g = e.Graphics;
				DockControl selected = _group.SelectedControl;
				DockControl active = _owner.Manager?.ActiveControl;
				bool groupActive = active != null && _group.Members.Contains(active);
				using (var back = new SolidBrush(r.TabStrip)) g.FillRectangle(back, ClientRectangle);
				if (!IsDocument)
				{
					using (var cap = new SolidBrush(groupActive ? r.ActiveCaption : r.Caption)) g.FillRectangle(cap, _caption);
					Color text = groupActive ? r.ActiveCaptionText : r.CaptionText;
					var textRect = new Rectangle(4, 0, Math.Max(0, _options.Left - 6), CaptionHeight);
					TextRenderer.DrawText(g, selected?.Text ?? string.Empty, Font, textRect, text, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
					DrawGlyph(g, _options, "options", text);
					if (!_pin.IsEmpty) DrawGlyph(g, _pin, _group.Collapsed ? "pin-out" : "pin-in", text);
					if (!_close.IsEmpty) DrawGlyph(g, _close, "close", text);
				}
				foreach (var tab in _tabs)
				{
					bool sel = tab.Value == selected;
					Rectangle t = tab.Key;
					using (var fill = new SolidBrush(sel ? r.SelectedTab : r.Tab)) g.FillRectangle(fill, t);
					using (var pen = new Pen(r.Border))
					{
						g.DrawLine(pen, t.Left, t.Top, t.Right - 1, t.Top);
						g.DrawLine(pen, t.Left, t.Top, t.Left, t.Bottom);
						g.DrawLine(pen, t.Right - 1, t.Top, t.Right - 1, t.Bottom);
					}
					int x = t.X + 5;
					if (tab.Value.TabImage != null)
					{
						g.DrawImage(tab.Value.TabImage, new Rectangle(x, t.Y + (t.Height - 16) / 2, 16, 16));
						x += 18;
					}
					var tr = new Rectangle(x, t.Y, Math.Max(0, t.Right - x - 3), t.Height);
					using (Font f = sel ? new Font(Font, FontStyle.Bold) : null)
					{
						TextRenderer.DrawText(g, tab.Value.TabText ?? string.Empty, f ?? Font, tr, SystemColors.ControlText, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
					}
				}
				if (IsDocument)
				{
					if (!_list.IsEmpty) DrawGlyph(g, _list, "options", SystemColors.ControlText);
					if (!_close.IsEmpty) DrawGlyph(g, _close, "close", SystemColors.ControlText);
				}
			}

			private static void DrawGlyph(Graphics g, Rectangle b, string kind, Color color)
			{
				using (var pen = new Pen(color, 1.5f))
				{
					int cx = b.X + b.Width / 2, cy = b.Y + b.Height / 2;
					switch (kind)
					{
						case "close":
							g.DrawLine(pen, cx - 4, cy - 4, cx + 4, cy + 4);
							g.DrawLine(pen, cx + 4, cy - 4, cx - 4, cy + 4);
							break;
						case "options":
							using (var brush = new SolidBrush(color))
							{
								g.FillPolygon(brush, new[] { new Point(cx - 4, cy - 2), new Point(cx + 4, cy - 2), new Point(cx, cy + 3) });
							}
							break;
						case "pin-in":
							g.DrawRectangle(pen, cx - 3, cy - 5, 6, 7);
							g.DrawLine(pen, cx, cy + 2, cx, cy + 6);
							g.DrawLine(pen, cx - 5, cy + 2, cx + 5, cy + 2);
							break;
						default:
							g.DrawRectangle(pen, cx - 2, cy - 3, 7, 6);
							g.DrawLine(pen, cx - 2, cy, cx - 6, cy);
							g.DrawLine(pen, cx - 2, cy - 5, cx - 2, cy + 5);
							break;
					}
				}
			}

			private DockControl TabAt(Point p)
			{
				foreach (var tab in _tabs)
				{
					if (tab.Key.Contains(p)) return tab.Value;
				}
				return null;
			}

			protected override void OnMouseDown(MouseEventArgs e)
			{
				base.OnMouseDown(e);
				Compute();
				SandDockManager manager = _owner.Manager;
				DockControl tab = TabAt(e.Location);
				bool onButton = _close.Contains(e.Location) || _pin.Contains(e.Location) || _list.Contains(e.Location);
				DockControl target = tab ?? (onButton ? null : _group.SelectedControl);
				if (target == null) return;
				switch (e.Button)
				{
					case MouseButtons.Left:
						ActivateOrPop(target);
						break;
					case MouseButtons.Right:
						ActivateOrPop(target);
						manager?.ShowContextMenu(target, PointToScreen(e.Location));
						break;
					case MouseButtons.Middle:
						if (tab != null && tab.AllowClose) tab.Close();
						break;
				}
			}

			private void ActivateOrPop(DockControl control)
			{
				if (_group.Collapsed && !IsDocument && !Floating)
				{
					_group.SelectedControl = control;
					_owner.ShowPopup(control);
					_owner.Manager?.Activated(control);
				}
				else
				{
					control.Activate();
				}
			}

			protected override void OnMouseUp(MouseEventArgs e)
			{
				base.OnMouseUp(e);
				if (e.Button != MouseButtons.Left) return;
				Compute();
				DockControl selected = _group.SelectedControl;
				SandDockManager manager = _owner.Manager;
				if (selected == null) return;
				if (_close.Contains(e.Location))
				{
					if (selected.AllowClose) selected.Close();
				}
				else if (_pin.Contains(e.Location))
				{
					selected.Collapsed = !selected.Collapsed;
				}
				else if (_options.Contains(e.Location))
				{
					manager?.ShowContextMenu(selected, PointToScreen(new Point(_options.Left, _options.Bottom)));
				}
				else if (_list.Contains(e.Location))
				{
					manager?.ShowActiveFiles(_group.OpenMembers.ToArray(), this, new Point(_list.Left, _list.Bottom));
				}
			}

			protected override void OnMouseDoubleClick(MouseEventArgs e)
			{
				base.OnMouseDoubleClick(e);
				Compute();
				DockControl selected = _group.SelectedControl;
				if (selected == null || e.Button != MouseButtons.Left) return;
				if (!_caption.Contains(e.Location) || _close.Contains(e.Location) || _pin.Contains(e.Location) || _options.Contains(e.Location)) return;
				if (Floating) selected.OpenDocked(WindowOpenMethod.OnScreenActivate);
				else if (selected.DockingRules.AllowFloat) selected.OpenFloating();
			}

			protected override void OnMouseMove(MouseEventArgs e)
			{
				base.OnMouseMove(e);
				Compute();
				DockControl tab = TabAt(e.Location);
				if (tab != _tipFor)
				{
					_tipFor = tab;
					_toolTip.SetToolTip(this, tab?.ToolTipText ?? string.Empty);
				}
			}

			protected override void Dispose(bool disposing)
			{
				if (disposing) _toolTip.Dispose();
				base.Dispose(disposing);
			}
		}

		/// <summary>
		/// The bar of a container whose groups are all collapsed: a button per window.
		/// </summary>
		private sealed class AutoHideBar : Control
		{
			private readonly DockContainer _owner;

			public AutoHideBar(DockContainer owner)
			{
				_owner = owner;
				SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
				Font = SystemFonts.MenuFont;
			}

			private bool Vertical => _owner.Dock == DockStyle.Left || _owner.Dock == DockStyle.Right;

			private List<KeyValuePair<Rectangle, DockControl>> Buttons()
			{
				var list = new List<KeyValuePair<Rectangle, DockControl>>();
				int pos = 4;
				foreach (ControlLayoutSystem g in _owner.LayoutSystem.Groups())
				{
					foreach (DockControl c in g.OpenMembers)
					{
						int len = TextRenderer.MeasureText(c.TabText ?? string.Empty, Font).Width + 12 + (c.TabImage != null ? 18 : 0);
						list.Add(new KeyValuePair<Rectangle, DockControl>(Vertical ? new Rectangle(2, pos, Width - 4, len) : new Rectangle(pos, 2, len, Height - 4), c));
						pos += len + 4;
					}
					pos += 8;
				}
				return list;
			}

			protected override void OnPaint(PaintEventArgs e)
			{
				Rendering.RendererBase r = _owner.Manager?.Renderer ?? new Rendering.WhidbeyRenderer();
				Graphics g = e.Graphics;
				using (var back = new SolidBrush(r.TabStrip)) g.FillRectangle(back, ClientRectangle);
				foreach (var b in Buttons())
				{
					bool shown = b.Value == _owner.PopupControl;
					using (var fill = new SolidBrush(shown ? r.SelectedTab : r.Tab)) g.FillRectangle(fill, b.Key);
					using (var pen = new Pen(r.Border)) g.DrawRectangle(pen, b.Key.X, b.Key.Y, b.Key.Width - 1, b.Key.Height - 1);
					if (Vertical)
					{
						var state = g.Save();
						g.TranslateTransform(b.Key.Right - 4, b.Key.Top + 4);
						g.RotateTransform(90);
						using (var brush = new SolidBrush(SystemColors.ControlText))
						{
							g.DrawString(b.Value.TabText ?? string.Empty, Font, brush, 0, 0);
						}
						g.Restore(state);
					}
					else
					{
						TextRenderer.DrawText(g, b.Value.TabText ?? string.Empty, Font, b.Key, SystemColors.ControlText, TextFormatFlags.VerticalCenter | TextFormatFlags.HorizontalCenter | TextFormatFlags.NoPrefix);
					}
				}
			}

			protected override void OnMouseDown(MouseEventArgs e)
			{
				base.OnMouseDown(e);
				foreach (var b in Buttons())
				{
					if (!b.Key.Contains(e.Location)) continue;
					if (e.Button == MouseButtons.Right)
					{
						_owner.Manager?.ShowContextMenu(b.Value, PointToScreen(e.Location));
					}
					else if (b.Value == _owner.PopupControl)
					{
						_owner.HidePopup();
					}
					else
					{
						b.Value.Group.SelectedControl = b.Value;
						_owner.ShowPopup(b.Value);
						_owner.Manager?.Activated(b.Value);
					}
					return;
				}
			}
		}

		#endregion
	}

	/// <summary>
	/// The container of the tabbed documents; fills the dock system container.
	/// </summary>
	[ToolboxItem(false)]
	public class DocumentContainer : DockContainer
	{
		public DocumentContainer()
		{
			Dock = DockStyle.Fill;
		}

		internal override bool AtSide => false;
	}

	/// <summary>
	/// The container of a floating window: one group.
	/// </summary>
	[ToolboxItem(false)]
	internal sealed class FloatingContainer : DockContainer
	{
		public FloatingContainer(SandDockManager manager)
		{
			Dock = DockStyle.Fill;
			Group = new ControlLayoutSystem();
			LayoutSystem = new SplitLayoutSystem(new SizeF(250, 400), Orientation.Horizontal, new LayoutSystemBase[] { Group });
			Manager = manager;
		}

		public ControlLayoutSystem Group { get; }

		internal override bool AtSide => false;

		internal override void AfterArrange()
		{
			var window = FindForm() as FloatingWindow;
			if (window != null && !Group.HasOpenControls && window.Visible)
			{
				window.CloseByCode();
			}
		}
	}

	/// <summary>
	/// The window of a floating dock control.
	/// </summary>
	internal sealed class FloatingWindow : Form
	{
		private readonly SandDockManager _manager;
		private bool _byCode;

		public FloatingWindow(SandDockManager manager, DockControl control)
		{
			_manager = manager;
			FormBorderStyle = FormBorderStyle.SizableToolWindow;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.Manual;
			Text = control.Text;
			Form owner = manager.OwnerForm ?? manager.DockSystemContainer?.FindForm();
			if (owner != null && owner != this) Owner = owner;
			Container = new FloatingContainer(manager);
			Controls.Add(Container);
			if (!control.FloatingBounds.IsEmpty)
			{
				Bounds = control.FloatingBounds;
			}
			else
			{
				ClientSize = new Size(control.FloatingSize.Width, control.FloatingSize.Height + DockContainer.CaptionHeight);
				Rectangle area = owner != null ? owner.Bounds : Screen.PrimaryScreen.WorkingArea;
				Location = new Point(area.X + Math.Max(0, (area.Width - Width) / 2), area.Y + Math.Max(0, (area.Height - Height) / 2));
			}
		}

		public new FloatingContainer Container { get; }

		internal void CloseByCode()
		{
			_byCode = true;
			Close();
		}

		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			base.OnFormClosing(e);
			if (_byCode || e.Cancel) return;
			// Closing the window closes its control, which a handler may refuse.
			e.Cancel = true;
			DockControl control = Container.Group.SelectedControl;
			BeginInvoke(new MethodInvoker(() =>
			{
				if (control != null) control.Close();
				else CloseByCode();
			}));
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			base.OnFormClosed(e);
			Container.Manager = null;
		}

		protected override void OnActivated(EventArgs e)
		{
			base.OnActivated(e);
			DockControl control = Container.Group.SelectedControl;
			if (control != null) _manager.Activated(control);
		}
	}
}
