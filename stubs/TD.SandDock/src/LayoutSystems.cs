// Part of the stand-in for Divelements SandDock (TD.SandDock.dll): the layout tree of a dock
// container. A split layout system divides its area among its children (Horizontal: one above
// the other, Vertical: side by side) in the proportion of their working sizes; a control layout
// system is a group of dock controls shown one at a time under a caption with tabs; a document
// layout system is a group of tabbed documents.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace TD.SandDock
{
	/// <summary>
	/// A node of the layout tree.
	/// </summary>
	public abstract class LayoutSystemBase
	{
		protected LayoutSystemBase(SizeF workingSize)
		{
			WorkingSize = workingSize;
		}

		/// <summary>The size used as weight when the parent divides its area.</summary>
		public SizeF WorkingSize { get; set; }

		/// <summary>The split layout system this one is in, or null.</summary>
		public SplitLayoutSystem Parent { get; internal set; }

		/// <summary>The dock container of the tree.</summary>
		internal DockContainer Container { get; set; }

		/// <summary>The area given at the last layout, in container coordinates.</summary>
		internal Rectangle Bounds { get; set; }

		/// <summary>True when a control of this part is open.</summary>
		internal abstract bool HasOpenControls { get; }

		internal abstract void Attach(DockContainer container, SplitLayoutSystem parent);

		internal abstract IEnumerable<ControlLayoutSystem> Groups();
	}

	/// <summary>
	/// Divides an area among layout systems.
	/// </summary>
	public class SplitLayoutSystem : LayoutSystemBase
	{
		internal readonly List<LayoutSystemBase> Children = new List<LayoutSystemBase>();

		public SplitLayoutSystem()
			: this(new SizeF(250, 400), Orientation.Horizontal, new LayoutSystemBase[0])
		{
		}

		public SplitLayoutSystem(SizeF workingSize, Orientation splitMode, LayoutSystemBase[] layoutSystems)
			: base(workingSize)
		{
			SplitMode = splitMode;
			if (layoutSystems != null)
			{
				foreach (LayoutSystemBase child in layoutSystems)
				{
					if (child != null)
					{
						child.Parent = this;
						Children.Add(child);
					}
				}
			}
		}

		/// <summary>Horizontal: children one above the other; Vertical: side by side.</summary>
		public Orientation SplitMode { get; set; }

		internal override bool HasOpenControls => Children.Exists(c => c.HasOpenControls);

		internal override void Attach(DockContainer container, SplitLayoutSystem parent)
		{
			Container = container;
			Parent = parent;
			foreach (LayoutSystemBase child in Children) child.Attach(container, this);
		}

		internal override IEnumerable<ControlLayoutSystem> Groups()
		{
			foreach (LayoutSystemBase child in Children)
			{
				foreach (ControlLayoutSystem g in child.Groups()) yield return g;
			}
		}

		internal void Add(LayoutSystemBase child)
		{
			child.Parent = this;
			Children.Add(child);
			if (Container != null) child.Attach(Container, this);
		}
	}

	/// <summary>
	/// A group of dock controls, one shown at a time.
	/// </summary>
	public class ControlLayoutSystem : LayoutSystemBase
	{
		internal readonly List<DockControl> Members = new List<DockControl>();
		private DockControl _selected;

		public ControlLayoutSystem()
			: this(new SizeF(250, 400), new DockControl[0], null)
		{
		}

		public ControlLayoutSystem(SizeF workingSize, DockControl[] controls, DockControl selectedControl)
			: base(workingSize)
		{
			if (controls != null)
			{
				foreach (DockControl c in controls)
				{
					if (c != null && !Members.Contains(c)) Members.Add(c);
				}
			}
			_selected = selectedControl;
		}

		/// <summary>The control shown.</summary>
		public DockControl SelectedControl
		{
			get
			{
				if (_selected == null || !_selected.Opened || !Members.Contains(_selected))
				{
					_selected = Members.Find(m => m.Opened);
				}
				return _selected;
			}
			set
			{
				_selected = value;
				Container?.Relayout();
			}
		}

		/// <summary>Collapsed groups show only their caption (auto hide).</summary>
		public bool Collapsed { get; set; }

		/// <summary>The open controls, in tab order.</summary>
		internal List<DockControl> OpenMembers => Members.FindAll(m => m.Opened);

		internal override bool HasOpenControls => Members.Exists(m => m.Opened);

		internal override void Attach(DockContainer container, SplitLayoutSystem parent)
		{
			Container = container;
			Parent = parent;
			foreach (DockControl c in Members)
			{
				c.Place(this, true);
			}
		}

		internal override IEnumerable<ControlLayoutSystem> Groups()
		{
			yield return this;
		}

		/// <summary>Moves the control into this group, open or closed as it is.</summary>
		internal void Take(DockControl control)
		{
			control.Place(this, control.Opened);
			Container?.Relayout();
		}
	}

	/// <summary>
	/// A group of tabbed documents.
	/// </summary>
	public class DocumentLayoutSystem : ControlLayoutSystem
	{
		public DocumentLayoutSystem()
		{
		}

		public DocumentLayoutSystem(SizeF workingSize, DockControl[] controls, DockControl selectedControl)
			: base(workingSize, controls, selectedControl)
		{
		}
	}
}
