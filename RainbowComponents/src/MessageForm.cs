using System;
using System.Drawing;
using System.Windows.Forms;

namespace RainbowComponents
{
    /// <summary>
    /// Message box with a "Show this message again" check box. Information messages close with
    /// OK, questions with Yes or No. ShowAgain tells the caller whether the user wants to see the
    /// message next time; with ShowAlways the check box is hidden and ShowAgain stays true.
    /// </summary>
    public class MessageForm : Form
    {
        public enum MessageType
        {
            Information,
            YesNo
        }

        private readonly Label _lblText;
        private readonly PictureBox _picIcon;
        private readonly CheckBox _chkShowAgain;
        private readonly Button _btnOk;
        private readonly Button _btnYes;
        private readonly Button _btnNo;
        private MessageType _type;
        private bool _showAlways;

        private MessageForm()
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            Padding = new Padding(10);

            _picIcon = new PictureBox { Size = new Size(32, 32) };
            _lblText = new Label { AutoSize = true, MaximumSize = new Size(420, 0) };
            _chkShowAgain = new CheckBox { AutoSize = true, Checked = true, Text = "Show this message again" };
            _btnOk = new Button { Text = "OK", DialogResult = DialogResult.OK };
            _btnYes = new Button { Text = "Yes", DialogResult = DialogResult.Yes };
            _btnNo = new Button { Text = "No", DialogResult = DialogResult.No };

            var buttons = new FlowLayoutPanel
            {
                FlowDirection = FlowDirection.RightToLeft,
                AutoSize = true,
                Anchor = AnchorStyles.Right
            };
            buttons.Controls.AddRange(new Control[] { _btnOk, _btnNo, _btnYes });
            // Not docked: a docked child gives an auto-sized form no width under Mono.
            var layout = new TableLayoutPanel { AutoSize = true, ColumnCount = 2, Location = new Point(10, 10) };
            layout.Controls.Add(_picIcon, 0, 0);
            layout.Controls.Add(_lblText, 1, 0);
            layout.Controls.Add(_chkShowAgain, 1, 1);
            layout.Controls.Add(buttons, 1, 2);
            Controls.Add(layout);

            Type = MessageType.Information;
        }

        public MessageForm(string caption, string text) : this()
        {
            Text = caption;
            _lblText.Text = text;
        }

        /// <summary>
        /// Shows the message text in bold.
        /// </summary>
        public bool Bold
        {
            get { return _lblText.Font.Bold; }
            set { _lblText.Font = new Font(_lblText.Font, value ? FontStyle.Bold : FontStyle.Regular); }
        }

        public MessageType Type
        {
            get { return _type; }
            set
            {
                _type = value;
                bool question = value == MessageType.YesNo;
                _btnOk.Visible = !question;
                _btnYes.Visible = question;
                _btnNo.Visible = question;
                AcceptButton = question ? _btnYes : _btnOk;
                CancelButton = question ? _btnNo : _btnOk;
                _picIcon.Image = (question ? SystemIcons.Question : SystemIcons.Information).ToBitmap();
            }
        }

        /// <summary>
        /// The message cannot be switched off: the check box is hidden.
        /// </summary>
        public bool ShowAlways
        {
            get { return _showAlways; }
            set
            {
                _showAlways = value;
                _chkShowAgain.Visible = !value;
                if (value)
                {
                    _chkShowAgain.Checked = true;
                }
            }
        }

        /// <summary>
        /// False when the user ticked off "Show this message again".
        /// </summary>
        public bool ShowAgain
        {
            get { return _showAlways || _chkShowAgain.Checked; }
            set { _chkShowAgain.Checked = value; }
        }
    }
}
