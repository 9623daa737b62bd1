// Part of the stand-in for Divelements SandDock (TD.SandDock.dll): SandDock's tab control and tab
// page, on the tab control of Windows Forms.
using System;
using System.Collections;

namespace TD.SandDock
{
	/// <summary>
	/// A tab control whose pages are SandDock tab pages.
	/// </summary>
	public class TabControl : System.Windows.Forms.TabControl
	{
		private readonly PageCollection _pages;

		public TabControl()
		{
			_pages = new PageCollection(this);
		}

		/// <summary>The pages, in tab order.</summary>
		public new PageCollection TabPages => _pages;

		/// <summary>The selected page.</summary>
		public TabPage SelectedPage
		{
			get { return SelectedTab as TabPage; }
			set { SelectedTab = value; }
		}

		/// <summary>The colour scheme.</summary>
		public Rendering.RendererBase Renderer { get; set; }

		/// <summary>Raised when another page is selected.</summary>
		public event EventHandler SelectedPageChanged;

		protected override void OnSelectedIndexChanged(EventArgs e)
		{
			base.OnSelectedIndexChanged(e);
			SelectedPageChanged?.Invoke(this, e);
		}

		/// <summary>
		/// The pages of a tab control.
		/// </summary>
		public sealed class PageCollection : IEnumerable
		{
			private readonly TabControl _owner;

			internal PageCollection(TabControl owner)
			{
				_owner = owner;
			}

			private System.Windows.Forms.TabControl.TabPageCollection Pages => ((System.Windows.Forms.TabControl)_owner).TabPages;

			public int Count => Pages.Count;

			public TabPage this[int index] => (TabPage)Pages[index];

			public void Add(TabPage page) => Pages.Add(page);

			public void AddRange(TabPage[] pages) => Pages.AddRange(pages);

			public void Clear() => Pages.Clear();

			public int IndexOf(TabPage page) => Pages.IndexOf(page);

			public void RemoveAt(int index) => Pages.RemoveAt(index);

			/// <summary>Moves the page to the position.</summary>
			public void SetChildIndex(TabPage page, int index)
			{
				if (Pages.IndexOf(page) == index) return;
				bool selected = _owner.SelectedTab == page;
				Pages.Remove(page);
				Pages.Insert(Math.Min(index, Pages.Count), page);
				if (selected) _owner.SelectedTab = page;
			}

			public IEnumerator GetEnumerator() => Pages.GetEnumerator();
		}
	}

	/// <summary>
	/// A page of a SandDock tab control.
	/// </summary>
	public class TabPage : System.Windows.Forms.TabPage
	{
	}
}
