/*
 * Builds a fixed, centered About dialog at construction time from the attributes of the entry
 * assembly. It lays them out as one column of labels, then a read-only description box, then an OK
 * button.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace RainbowComponents
{
    /// <summary>
    /// About dialog showing product, version, copyright, company and description of the program
    /// that runs, taken from the attributes of its assembly.
    /// </summary>
    public class AboutBox : Form
    {
        public AboutBox()
        {
            // GetEntryAssembly is null when the process was started from unmanaged code, so this
            // assembly is used then.
            var assembly = Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly();
            string title = Attribute<AssemblyTitleAttribute>(assembly, a => a.Title);
            // Without a title attribute, or with an empty one, the assembly's simple name is used.
            if (string.IsNullOrEmpty(title))
            {
                title = assembly.GetName().Name;
            }

            Text = string.Format("About {0}", title);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(420, 240);

            var table = new TableLayoutPanel { Dock = DockStyle.Fill, Padding = new Padding(10), ColumnCount = 1 };
            // A one-column table stacks the controls in the order they are added; the product
            // falls back to the title.
            table.Controls.Add(new Label { AutoSize = true, Text = Attribute<AssemblyProductAttribute>(assembly, a => a.Product) ?? title, Font = new Font(Font, FontStyle.Bold) });
            table.Controls.Add(new Label { AutoSize = true, Text = string.Format("Version {0}", assembly.GetName().Version) });
            table.Controls.Add(new Label { AutoSize = true, Text = Attribute<AssemblyCopyrightAttribute>(assembly, a => a.Copyright) ?? string.Empty });
            table.Controls.Add(new Label { AutoSize = true, Text = Attribute<AssemblyCompanyAttribute>(assembly, a => a.Company) ?? string.Empty });
            var description = new TextBox
            {
                Multiline = true,
                ReadOnly = true,
                Dock = DockStyle.Fill,
                ScrollBars = ScrollBars.Vertical,
                Text = Attribute<AssemblyDescriptionAttribute>(assembly, a => a.Description) ?? string.Empty
            };
            table.Controls.Add(description);
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Anchor = AnchorStyles.Right };
            table.Controls.Add(ok);
            // The same button serves Enter and Escape, so either key closes the dialog with
            // DialogResult.OK.
            AcceptButton = ok;
            CancelButton = ok;
            Controls.Add(table);
        }

        /// <summary>
        /// Reads the first attribute of type T declared on the assembly itself, not inherited; null
        /// when there is none, which the callers replace with a fallback.
        /// </summary>
        private static string Attribute<T>(Assembly assembly, Func<T, string> value) where T : Attribute
        {
            var attributes = assembly.GetCustomAttributes(typeof(T), false);
            return attributes.Length == 0 ? null : value((T)attributes[0]);
        }
    }
}
