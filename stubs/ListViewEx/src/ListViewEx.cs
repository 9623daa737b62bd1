// Stand-in for the ListViewEx control library (namespace ListViewEx: a ListView with in-place
// editing of sub-items), which no package registry serves. It has the members the program calls:
// an editor control (a text box of its own, or a control the caller gives) is laid over a
// sub-item and raises SubItemBeginEditing and SubItemEndEditing; clicks on sub-items raise
// SubItemClicked; columns keep their widths as a string, size to their content, and sort by
// header click with the ColumnSort event.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace ListViewEx
{
	/// <summary>
	/// A sub-item of a list view item.
	/// </summary>
	public class SubItemEventArgs : EventArgs
	{
		public SubItemEventArgs(ListViewItem item, int subItem)
		{
			Item = item;
			SubItem = subItem;
		}

		/// <summary>The item.</summary>
		public ListViewItem Item { get; }

		/// <summary>The index of the sub-item (the column index).</summary>
		public int SubItem { get; }
	}

	/// <summary>
	/// The end of the editing of a sub-item: the text to show, and whether to keep the old one.
	/// </summary>
	public class SubItemEndEditingEventArgs : SubItemEventArgs
	{
		public SubItemEndEditingEventArgs(ListViewItem item, int subItem, string displayText, bool cancel)
			: base(item, subItem)
		{
			DisplayText = displayText;
			Cancel = cancel;
		}

		/// <summary>The text the sub-item shows when the edit is not cancelled.</summary>
		public string DisplayText { get; set; }

		/// <summary>True keeps the sub-item's text from before the edit.</summary>
		public bool Cancel { get; set; }
	}

	/// <summary>
	/// A list view whose sub-items can be edited in place.
	/// </summary>
	public class ListViewEx : ListView
	{
		/// <summary>
		/// Where the editor lies: over the sub-item, over the row from the sub-item on, or no
		/// in-place editing at all.
		/// </summary>
		public enum EditorTypeEnum
		{
			SubItem,
			FullRow,
			None
		}

		private const int WM_HSCROLL = 0x114;
		private const int WM_VSCROLL = 0x115;
		private const int WM_MOUSEWHEEL = 0x20A;
		private const int WM_LBUTTONDOWN = 0x201;
		private const int WM_RBUTTONDOWN = 0x204;

		private readonly TextBox _textEditor;
		private Control _editor;
		private ListViewItem _editItem;
		private int _editSubItem;
		private int _sortColumn = -1;

		public ListViewEx()
		{
			_textEditor = new TextBox();
			_textEditor.Visible = false;
			_textEditor.BorderStyle = BorderStyle.FixedSingle;
		}

		/// <summary>Raised when a sub-item is clicked (or double-clicked, see DoubleClickActivation).</summary>
		public event EventHandler<SubItemEventArgs> SubItemClicked;

		/// <summary>Raised before the editor is shown over a sub-item.</summary>
		public event EventHandler<SubItemEventArgs> SubItemBeginEditing;

		/// <summary>Raised when the editing of a sub-item ends.</summary>
		public event EventHandler<SubItemEndEditingEventArgs> SubItemEndEditing;

		/// <summary>Raised when a sortable column's header is clicked, after Ascending is set.</summary>
		public event EventHandler<ColumnClickEventArgs> ColumnSort;

		/// <summary>True: a double click raises SubItemClicked, else a single click.</summary>
		[DefaultValue(false)]
		public bool DoubleClickActivation { get; set; }

		/// <summary>How the editor is laid over the row.</summary>
		[DefaultValue(EditorTypeEnum.SubItem)]
		public EditorTypeEnum EditorType { get; set; }

		/// <summary>The columns that sort when their header is clicked; null for none.</summary>
		public int[] SortableColumns { get; set; }

		/// <summary>True: the edit is taken when the editor loses the focus; false: it is cancelled.</summary>
		[DefaultValue(true)]
		public bool AcceptOnLostFocus { get; set; } = true;

		/// <summary>True: a click where there is no item keeps the selected items.</summary>
		[DefaultValue(false)]
		public bool KeepSelectionOnClick { get; set; }

		/// <summary>The direction of the last column sort.</summary>
		[Browsable(false)]
		public bool Ascending { get; set; }

		/// <summary>
		/// The widths of the columns, comma separated, in column order.
		/// </summary>
		public string ColumnWidths
		{
			get
			{
				return string.Join(",", Columns.Cast<ColumnHeader>().Select(c => c.Width.ToString(CultureInfo.InvariantCulture)).ToArray());
			}
			set
			{
				string[] parts = (value ?? string.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
				for (int i = 0; i < parts.Length && i < Columns.Count; i++)
				{
					int width;
					if (int.TryParse(parts[i].Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out width) && width > 0)
					{
						Columns[i].Width = width;
					}
				}
			}
		}

		/// <summary>
		/// Sizes every column to the wider of its content and its header.
		/// </summary>
		public void ArrangeColumns()
		{
			BeginUpdate();
			try
			{
				foreach (ColumnHeader column in Columns)
				{
					column.AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
					int content = column.Width;
					column.AutoResize(ColumnHeaderAutoResizeStyle.HeaderSize);
					if (content > column.Width) column.Width = content;
				}
			}
			finally
			{
				EndUpdate();
			}
		}

		/// <summary>
		/// True while an editor is shown.
		/// </summary>
		public bool IsEditing()
		{
			return _editor != null;
		}

		/// <summary>
		/// The index of the sub-item at the point of the client area, -1 if none; the item
		/// there, or null.
		/// </summary>
		public int GetSubItemAt(int x, int y, out ListViewItem item)
		{
			item = null;
			foreach (ListViewItem it in Items)
			{
				Rectangle bounds = it.Bounds;
				if (y >= bounds.Top && y < bounds.Bottom)
				{
					item = it;
					break;
				}
			}
			if (item == null)
			{
				return -1;
			}
			int left = item.Bounds.Left;
			foreach (ColumnHeader column in ColumnsInDisplayOrder())
			{
				if (x >= left && x < left + column.Width)
				{
					return column.Index;
				}
				left += column.Width;
			}
			return -1;
		}

		/// <summary>
		/// Edits the sub-item in a text box.
		/// </summary>
		public void StartEditing(ListViewItem item, int subItem)
		{
			StartEditing(_textEditor, item, subItem);
		}

		/// <summary>
		/// Edits the sub-item in the given control, laid over it; Enter or leaving the control
		/// ends the edit, Escape cancels it.
		/// </summary>
		public void StartEditing(Control editor, ListViewItem item, int subItem)
		{
			if (EditorType == EditorTypeEnum.None || editor == null || item == null || item.ListView != this)
			{
				return;
			}
			EndEditing(true);
			OnSubItemBeginEditing(new SubItemEventArgs(item, subItem));
			item.EnsureVisible();

			Rectangle rc = SubItemBounds(item, subItem);
			if (EditorType == EditorTypeEnum.FullRow)
			{
				rc.Width = Math.Max(rc.Width, ClientSize.Width - rc.Left);
			}
			if (rc.Left < 0)
			{
				rc.Width += rc.Left;
				rc.X = 0;
			}
			if (rc.Right > ClientSize.Width)
			{
				rc.Width = Math.Max(20, ClientSize.Width - rc.Left);
			}

			_editor = editor;
			_editItem = item;
			_editSubItem = subItem;
			if (editor.Parent != this)
			{
				editor.Parent = this;
			}
			editor.Bounds = rc;
			editor.Text = subItem < item.SubItems.Count ? item.SubItems[subItem].Text : string.Empty;
			editor.Visible = true;
			editor.BringToFront();
			editor.Focus();
			var textBox = editor as TextBoxBase;
			if (textBox != null) textBox.SelectAll();
			editor.Leave += Editor_Leave;
			editor.KeyPress += Editor_KeyPress;
		}

		/// <summary>
		/// Ends the editing; accepted, the editor's text is offered as the new text.
		/// </summary>
		private void EndEditing(bool acceptChange)
		{
			Control editor = _editor;
			if (editor == null)
			{
				return;
			}
			ListViewItem item = _editItem;
			int subItem = _editSubItem;
			_editor = null;
			_editItem = null;
			editor.Leave -= Editor_Leave;
			editor.KeyPress -= Editor_KeyPress;

			string oldText = subItem < item.SubItems.Count ? item.SubItems[subItem].Text : string.Empty;
			var e = new SubItemEndEditingEventArgs(item, subItem, acceptChange ? editor.Text : oldText, !acceptChange);
			OnSubItemEndEditing(e);
			if (!e.Cancel && item.ListView == this)
			{
				while (item.SubItems.Count <= subItem) item.SubItems.Add(string.Empty);
				item.SubItems[subItem].Text = e.DisplayText;
			}
			editor.Visible = false;
			if (ContainsFocus || editor.ContainsFocus) Focus();
		}

		protected virtual void OnSubItemClicked(SubItemEventArgs e)
		{
			SubItemClicked?.Invoke(this, e);
		}

		protected virtual void OnSubItemBeginEditing(SubItemEventArgs e)
		{
			SubItemBeginEditing?.Invoke(this, e);
		}

		protected virtual void OnSubItemEndEditing(SubItemEndEditingEventArgs e)
		{
			SubItemEndEditing?.Invoke(this, e);
		}

		protected virtual void OnColumnSort(ColumnClickEventArgs e)
		{
			ColumnSort?.Invoke(this, e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			if (!DoubleClickActivation && e.Button == MouseButtons.Left)
			{
				ClickSubItemAt(e.X, e.Y);
			}
		}

		protected override void OnDoubleClick(EventArgs e)
		{
			base.OnDoubleClick(e);
			if (DoubleClickActivation)
			{
				Point p = PointToClient(MousePosition);
				ClickSubItemAt(p.X, p.Y);
			}
		}

		protected override void OnColumnClick(ColumnClickEventArgs e)
		{
			EndEditing(true);
			base.OnColumnClick(e);
			if (SortableColumns != null && Array.IndexOf(SortableColumns, e.Column) >= 0)
			{
				Ascending = e.Column == _sortColumn ? !Ascending : true;
				_sortColumn = e.Column;
				if (ColumnSort != null)
				{
					OnColumnSort(e);
				}
				else
				{
					ListViewItemSorter = new TextComparer(e.Column, Ascending);
				}
			}
		}

		protected override void OnColumnWidthChanging(ColumnWidthChangingEventArgs e)
		{
			EndEditing(true);
			base.OnColumnWidthChanging(e);
		}

		protected override void OnColumnReordered(ColumnReorderedEventArgs e)
		{
			EndEditing(true);
			base.OnColumnReordered(e);
		}

		protected override void OnResize(EventArgs e)
		{
			EndEditing(true);
			base.OnResize(e);
		}

		protected override void WndProc(ref Message m)
		{
			if (m.Msg == WM_HSCROLL || m.Msg == WM_VSCROLL || m.Msg == WM_MOUSEWHEEL)
			{
				EndEditing(true);
			}
			if (KeepSelectionOnClick && (m.Msg == WM_LBUTTONDOWN || m.Msg == WM_RBUTTONDOWN))
			{
				// The selection is put back when the click hit no item.
				int[] selected = SelectedIndices.Cast<int>().ToArray();
				base.WndProc(ref m);
				Point p = PointToClient(MousePosition);
				ListViewItem hit;
				if (GetSubItemAt(p.X, p.Y, out hit) < 0 && hit == null && SelectedIndices.Count == 0)
				{
					foreach (int i in selected)
					{
						if (i < Items.Count) Items[i].Selected = true;
					}
				}
				return;
			}
			base.WndProc(ref m);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				_textEditor.Dispose();
			}
			base.Dispose(disposing);
		}

		private void ClickSubItemAt(int x, int y)
		{
			if (EditorType == EditorTypeEnum.None || IsEditing())
			{
				return;
			}
			ListViewItem item;
			int subItem = GetSubItemAt(x, y, out item);
			if (subItem >= 0 && item != null)
			{
				OnSubItemClicked(new SubItemEventArgs(item, subItem));
			}
		}

		private ColumnHeader[] ColumnsInDisplayOrder()
		{
			return Columns.Cast<ColumnHeader>().OrderBy(c => c.DisplayIndex).ToArray();
		}

		/// <summary>
		/// The bounds of a sub-item in client coordinates.
		/// </summary>
		private Rectangle SubItemBounds(ListViewItem item, int subItem)
		{
			Rectangle row = item.Bounds;
			int left = row.Left;
			foreach (ColumnHeader column in ColumnsInDisplayOrder())
			{
				if (column.Index == subItem)
				{
					return new Rectangle(left, row.Top, column.Width, row.Height);
				}
				left += column.Width;
			}
			return row;
		}

		private void Editor_Leave(object sender, EventArgs e)
		{
			EndEditing(AcceptOnLostFocus);
		}

		private void Editor_KeyPress(object sender, KeyPressEventArgs e)
		{
			switch (e.KeyChar)
			{
				case (char)Keys.Escape:
					EndEditing(false);
					e.Handled = true;
					break;
				case (char)Keys.Enter:
					EndEditing(true);
					e.Handled = true;
					break;
			}
		}

		/// <summary>
		/// Compares the text of one column.
		/// </summary>
		private sealed class TextComparer : IComparer
		{
			private readonly int _column;
			private readonly bool _ascending;

			public TextComparer(int column, bool ascending)
			{
				_column = column;
				_ascending = ascending;
			}

			public int Compare(object x, object y)
			{
				var a = (ListViewItem)x;
				var b = (ListViewItem)y;
				string ta = _column < a.SubItems.Count ? a.SubItems[_column].Text : string.Empty;
				string tb = _column < b.SubItems.Count ? b.SubItems[_column].Text : string.Empty;
				int result = string.Compare(ta, tb, StringComparison.CurrentCultureIgnoreCase);
				return _ascending ? result : -result;
			}
		}
	}
}
