// Stand-in for Divelements SandDock (TD.SandDock.dll, the docking window library), which no
// package registry serves: the enumerations the program uses.
namespace TD.SandDock
{
	/// <summary>
	/// Where a dock control is shown.
	/// </summary>
	public enum DockSituation
	{
		/// <summary>Closed.</summary>
		None,
		/// <summary>In a dock container at a side of the dock system container.</summary>
		Docked,
		/// <summary>A tabbed document in the document container.</summary>
		Document,
		/// <summary>In a floating window.</summary>
		Floating
	}

	/// <summary>
	/// How a dock control opens.
	/// </summary>
	public enum WindowOpenMethod
	{
		/// <summary>Shown, without changing the selected window of its group.</summary>
		OnScreen,
		/// <summary>Shown and selected in its group.</summary>
		OnScreenSelect,
		/// <summary>Shown, selected and activated (focused).</summary>
		OnScreenActivate,
		/// <summary>Shown in the group it was last docked in, selected and activated.</summary>
		OnLastActiveSide,
		/// <summary>Shown, selected and activated; the other windows of its group close.</summary>
		OnActivatedCloseAllOthers
	}

	/// <summary>
	/// A place to dock at.
	/// </summary>
	public enum ContainerDockLocation
	{
		Left,
		Right,
		Top,
		Bottom,
		/// <summary>The document area.</summary>
		Center
	}

	/// <summary>
	/// What closing a dock control does.
	/// </summary>
	public enum DockControlCloseAction
	{
		/// <summary>The control is hidden and can open again.</summary>
		HideOnly,
		/// <summary>The control is disposed.</summary>
		Dispose
	}
}
