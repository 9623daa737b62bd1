// Part of the stand-in for Divelements SandDock (TD.SandDock.dll): the event arguments and
// handlers of the events the program handles.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TD.SandDock
{
	public delegate void DockControlEventHandler(object sender, DockControlEventArgs e);

	public delegate void DockControlClosingEventHandler(object sender, DockControlClosingEventArgs e);

	public delegate void ShowControlContextMenuEventHandler(object sender, ShowControlContextMenuEventArgs e);

	public delegate void ActiveFilesListEventHandler(object sender, ActiveFilesListEventArgs e);

	/// <summary>
	/// A dock control that an event is about.
	/// </summary>
	public class DockControlEventArgs : EventArgs
	{
		public DockControlEventArgs(DockControl dockControl)
		{
			DockControl = dockControl;
		}

		public DockControl DockControl { get; }
	}

	/// <summary>
	/// A dock control about to close; Cancel keeps it open.
	/// </summary>
	public class DockControlClosingEventArgs : DockControlEventArgs
	{
		public DockControlClosingEventArgs(DockControl dockControl, bool cancel)
			: base(dockControl)
		{
			Cancel = cancel;
		}

		public bool Cancel { get; set; }
	}

	/// <summary>
	/// The context menu of a dock control is asked for at a position in the dock control's
	/// client coordinates.
	/// </summary>
	public class ShowControlContextMenuEventArgs : DockControlEventArgs
	{
		public ShowControlContextMenuEventArgs(DockControl dockControl, Point position)
			: base(dockControl)
		{
			Position = position;
		}

		public Point Position { get; }
	}

	/// <summary>
	/// The list of the open windows of a group is asked for, to show at a position of a control.
	/// </summary>
	public class ActiveFilesListEventArgs : EventArgs
	{
		public ActiveFilesListEventArgs(DockControl[] windows, Control control, Point position)
		{
			Windows = windows;
			Control = control;
			Position = position;
		}

		public DockControl[] Windows { get; }

		public Control Control { get; }

		public Point Position { get; }
	}
}
