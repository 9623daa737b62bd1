using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace RainbowComponents
{
    /// <summary>
    /// Dialog choosing a file of the working directory by its name: the files found are listed,
    /// a click takes one into the name box. FileName is the name without folder.
    /// </summary>
    public abstract class FileForm : Form
    {
        private readonly ListBox _lbFiles;
        private readonly TextBox _tbName;
        private readonly Button _btnOk;

        protected FileForm()
        {
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(360, 300);
            MinimumSize = new Size(240, 200);

            _lbFiles = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false, Sorted = true };
            _tbName = new TextBox { Dock = DockStyle.Bottom };
            _btnOk = new Button { Text = "OK", DialogResult = DialogResult.OK, Anchor = AnchorStyles.Right };
            var btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Anchor = AnchorStyles.Right };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true, FlowDirection = FlowDirection.RightToLeft };
            buttons.Controls.Add(btnCancel);
            buttons.Controls.Add(_btnOk);
            Controls.Add(_lbFiles);
            Controls.Add(_tbName);
            Controls.Add(buttons);
            AcceptButton = _btnOk;
            CancelButton = btnCancel;

            _lbFiles.SelectedIndexChanged += (s, e) =>
            {
                if (_lbFiles.SelectedItem != null)
                {
                    _tbName.Text = _lbFiles.SelectedItem.ToString();
                }
            };
            _lbFiles.DoubleClick += (s, e) =>
            {
                if (_lbFiles.SelectedItem != null && IsValid(_tbName.Text.Trim()))
                {
                    DialogResult = DialogResult.OK;
                }
            };
            _tbName.TextChanged += (s, e) => _btnOk.Enabled = IsValid(_tbName.Text.Trim());
            _btnOk.Enabled = false;
        }

        public string WorkingDirectory { get; set; }

        public string FileName
        {
            get { return Complete(_tbName.Text.Trim()); }
            set { _tbName.Text = value ?? string.Empty; }
        }

        /// <summary>
        /// The names to list, without folder.
        /// </summary>
        protected abstract string[] GetFiles();

        protected abstract bool IsValid(string name);

        protected virtual string Complete(string name)
        {
            return name;
        }

        protected string[] Find(string pattern)
        {
            if (string.IsNullOrEmpty(WorkingDirectory) || !Directory.Exists(WorkingDirectory))
            {
                return new string[0];
            }
            return Directory.GetFiles(WorkingDirectory, pattern).Select(Path.GetFileName).ToArray();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            _lbFiles.Items.Clear();
            _lbFiles.Items.AddRange(GetFiles().Distinct(StringComparer.OrdinalIgnoreCase).Cast<object>().ToArray());
            int index = _lbFiles.FindStringExact(_tbName.Text.Trim());
            if (index >= 0)
            {
                _lbFiles.SelectedIndex = index;
            }
            _btnOk.Enabled = IsValid(_tbName.Text.Trim());
        }
    }

    /// <summary>
    /// Chooses the name of a file to write in the working directory. The extension is appended
    /// when the name lacks it; names with characters invalid in a file name are refused.
    /// </summary>
    public class SaveFileForm : FileForm
    {
        public string Extension { get; set; }

        protected override string[] GetFiles()
        {
            return Find("*." + (string.IsNullOrEmpty(Extension) ? "*" : Extension));
        }

        protected override bool IsValid(string name)
        {
            return name.Length > 0 && name.IndexOfAny(Path.GetInvalidFileNameChars()) < 0;
        }

        protected override string Complete(string name)
        {
            if (name.Length == 0 || string.IsNullOrEmpty(Extension))
            {
                return name;
            }
            string extension = "." + Extension.TrimStart('.');
            return name.EndsWith(extension, StringComparison.OrdinalIgnoreCase) ? name : name + extension;
        }
    }

    /// <summary>
    /// Chooses an existing file of the working directory. Pattern is a wildcard pattern or a
    /// comma-separated list of names or patterns.
    /// </summary>
    public class OpenFileForm : FileForm
    {
        public string Pattern { get; set; }

        protected override string[] GetFiles()
        {
            // An empty list (no file of the wanted kind) lists nothing.
            string pattern = Pattern ?? "*";
            return pattern.Split(',').Select(p => p.Trim()).Where(p => p.Length > 0).SelectMany(Find).ToArray();
        }

        protected override bool IsValid(string name)
        {
            return name.Length > 0 && !string.IsNullOrEmpty(WorkingDirectory) && File.Exists(Path.Combine(WorkingDirectory, name));
        }
    }
}
