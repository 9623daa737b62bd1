// Part of the stand-in for Divelements SandDock (TD.SandDock.dll): where a dock control may go.
namespace TD.SandDock
{
	/// <summary>
	/// The places a dock control may be docked at, and whether it may float or join tab groups.
	/// </summary>
	public class DockingRules
	{
		public DockingRules()
		{
			AllowDockTop = AllowDockBottom = AllowDockLeft = AllowDockRight = AllowFloat = AllowTab = true;
		}

		public bool AllowDockTop { get; set; }

		public bool AllowDockBottom { get; set; }

		public bool AllowDockLeft { get; set; }

		public bool AllowDockRight { get; set; }

		public bool AllowFloat { get; set; }

		/// <summary>May be a tabbed document.</summary>
		public bool AllowTab { get; set; }

		internal bool Allows(ContainerDockLocation location)
		{
			switch (location)
			{
				case ContainerDockLocation.Left: return AllowDockLeft;
				case ContainerDockLocation.Right: return AllowDockRight;
				case ContainerDockLocation.Top: return AllowDockTop;
				case ContainerDockLocation.Bottom: return AllowDockBottom;
				default: return AllowTab;
			}
		}
	}
}
