using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Forms;
using EvveDex;

namespace RainbowComponents
{
    /// <summary>
    /// Most recently used files as entries of a menu, most recent first. A click on an entry
    /// raises the handler with the file in e.Text and its position in e.State. While the list is
    /// empty the placeholder entry is shown, disabled. The list is kept in the user settings.
    /// </summary>
    public class MruStripMenu
    {
        public const int MaxEntries = 8;
        private const int MaxTextLength = 60;

        private readonly ToolStripMenuItem _menu;
        private readonly ToolStripMenuItem _placeholder;
        private readonly EventHandler<InformationEventArgs> _clicked;
        private readonly ComponentSettings _settings;
        private readonly List<string> _files = new List<string>();
        private readonly List<ToolStripItem> _items = new List<ToolStripItem>();

        public MruStripMenu(ToolStripMenuItem menu, ToolStripMenuItem placeholder, EventHandler<InformationEventArgs> clicked)
        {
            _menu = menu;
            _placeholder = placeholder;
            _clicked = clicked;
            _settings = ComponentSettings.Default;
            if (_settings.MruFiles != null)
            {
                _files.AddRange(_settings.MruFiles.Cast<string>().Where(f => !string.IsNullOrEmpty(f)).Take(MaxEntries));
            }
            Rebuild();
        }

        /// <summary>
        /// Puts a file not yet listed at the top; a listed file keeps its place. The oldest entry
        /// drops out beyond MaxEntries.
        /// </summary>
        public void AddFile(string file)
        {
            if (string.IsNullOrEmpty(file) || FindFilenameNumber(file) >= 0)
            {
                return;
            }
            _files.Insert(0, file);
            if (_files.Count > MaxEntries)
            {
                _files.RemoveRange(MaxEntries, _files.Count - MaxEntries);
            }
            Rebuild();
        }

        /// <summary>
        /// Moves the entry at the position to the top; a position outside the list is ignored.
        /// </summary>
        public void SetFirstFile(int number)
        {
            if (number <= 0 || number >= _files.Count)
            {
                return;
            }
            string file = _files[number];
            _files.RemoveAt(number);
            _files.Insert(0, file);
            Rebuild();
        }

        /// <summary>
        /// Position of the file in the list (0 is the most recent), or -1. Paths compare without
        /// regard to case.
        /// </summary>
        public int FindFilenameNumber(string file)
        {
            return _files.FindIndex(f => string.Equals(f, file, StringComparison.OrdinalIgnoreCase));
        }

        public void RemoveFile(string file)
        {
            int number = FindFilenameNumber(file);
            if (number < 0)
            {
                return;
            }
            _files.RemoveAt(number);
            Rebuild();
        }

        public string[] GetFiles()
        {
            return _files.ToArray();
        }

        public void SaveToUserSettings()
        {
            var files = new StringCollection();
            files.AddRange(_files.ToArray());
            _settings.MruFiles = files;
            _settings.Save();
        }

        private void Rebuild()
        {
            foreach (var item in _items)
            {
                _menu.DropDownItems.Remove(item);
                item.Dispose();
            }
            _items.Clear();

            _placeholder.Visible = _files.Count == 0;
            _placeholder.Enabled = false;
            int index = _menu.DropDownItems.IndexOf(_placeholder) + 1;
            for (int i = 0; i < _files.Count; i++)
            {
                int number = i;
                string file = _files[i];
                var item = new ToolStripMenuItem(string.Format("&{0} {1}", i + 1, PathEx.ShortenPathname(file, MaxTextLength))) { Tag = file, ToolTipText = file };
                item.Click += (sender, e) => OnClicked(number, file);
                _menu.DropDownItems.Insert(index + i, item);
                _items.Add(item);
            }
        }

        private void OnClicked(int number, string file)
        {
            var handler = _clicked;
            if (handler != null)
            {
                handler(this, new InformationEventArgs(number, file));
            }
        }
    }
}
