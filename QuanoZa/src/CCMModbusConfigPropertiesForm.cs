/*
 * A dialog that lets the user pick a communication channel and a language from lists the caller
 * supplies. Each public setter stores its value and calls UpdateComboBox, which refills both combo
 * boxes and reselects the stored choices, and the Load handler does the same once more. A choice
 * the user commits in either box is written back to the selected fields. OK or Close then ends the
 * dialog with a result, and the caller can read the choices through CommunicationChannel and
 * Language.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using EvveDex;

namespace QuanoZa
{
    internal sealed class CcmModbusConfigPropertiesForm : Form
    {
        /// <summary>
        /// The designer sets Text to two comma-separated titles, so newText picks the second (the
        /// create title) and false picks the first (the edit title).
        /// </summary>
        public CcmModbusConfigPropertiesForm(CommunicationChannelItem defaultChannel, ListItem defaultLanguage, bool newText)
        {
            InitializeComponent();
            _selectedChannel = defaultChannel;
            _selectedLanguage = defaultLanguage;

            Text = Text.Split(',')[newText ? 1 : 0];
        }

        /// <summary>
        /// Chains to the main constructor with a preset channel, a preset language and the create
        /// title.
        /// </summary>
        public CcmModbusConfigPropertiesForm() : this(new CommunicationChannelItem("COM ModBus: Slave Channel 1", 0x810A, 1), new ListItem(0x4000, "Com 1", null), true)
        {
        }

        public CommunicationChannelItem CommunicationChannel
        {
            get { return _selectedChannel; }
            // Any assignment refreshes both combo boxes, so the displayed selection follows the
            // new channel.
            set
            {
                _selectedChannel = value;
                UpdateComboBox();
            }
        }

        public ListItem Language
        {
            get { return _selectedLanguage; }
            set
            {
                // A null value is ignored and the previous language stays selected.
                if (!ReferenceEquals(null, value))
                {
                    _selectedLanguage = value;
                    UpdateComboBox();
                }
            }
        }

        public List<CommunicationChannelItem> CommunicationChannels
        {
            set
            {
                if (!ReferenceEquals(null, value))
                {
                    // Only channels with ChannelId 0x810A or 0x810B are kept, and they are copied
                    // into a new list owned by the form.
                    _channels = value.FindAll(elem => elem.ChannelId == 0x810A || elem.ChannelId == 0x810B).ToList();
                    UpdateComboBox();
                }
            }
        }

        public List<ListItem> Languages
        {
            set
            {
                if (!ReferenceEquals(null, value))
                {
                    // Items whose Id, cast to int, is -1 are dropped before display.
                    _languages = value.FindAll(elem => (int)elem.Id != -1).ToList();
                    UpdateComboBox();
                }
            }
        }

        /// <summary>
        /// A box is skipped while its list is still null, so the setters can be called in any
        /// order.
        /// </summary>
        private void UpdateComboBox()
        {
            if (!ReferenceEquals(null, _channels))
            {
                cbxCommunicationChannel.Items.Clear();
                _channels.ForEach(elem => { cbxCommunicationChannel.Items.Add(elem); });
                if (cbxCommunicationChannel.Items.Count > 0)
                {
                    // The channel is matched by ChannelId rather than by instance, and if no entry
                    // matches, FirstOrDefault gives null and the box shows nothing selected.
                    cbxCommunicationChannel.SelectedItem = _channels.FirstOrDefault(elem => (elem.ChannelId == _selectedChannel.ChannelId));
                }
            }
            if (!ReferenceEquals(null, _languages))
            {
                cbxLangueges.Items.Clear();
                _languages.ForEach(elem => { cbxLangueges.Items.Add(elem); });
                if (cbxLangueges.Items.Count > 0)
                {
                    // IndexOf returns -1 when the stored language is not in the list, and setting
                    // SelectedIndex to -1 clears the selection.
                    int index = _languages.IndexOf(_selectedLanguage);
                    
                    cbxLangueges.SelectedIndex = index;
                }
            }
        }

        /// <summary>
        /// DialogResult is set before Close, so ShowDialog returns this value to the caller.
        /// </summary>
        private void CloseForm(DialogResult result)
        {
            this.DialogResult = result;
            this.Close();
        }

        #region Event Handler Methods

        #region CcmModbusConfigPropertiesForm

        private void CCMModbusConfigPropertiesForm_Load(object sender, EventArgs e)
        {
            // Refills the boxes once the form loads, using whatever lists and selections were
            // assigned beforehand.
            UpdateComboBox();
        }

        #endregion

        #region btnOK

        private void btnOK_Click(object sender, EventArgs e)
        {
            CloseForm(DialogResult.OK);
        }

        #endregion

        #region btnClose

        private void btnClose_Click(object sender, EventArgs e)
        {
            CloseForm(DialogResult.Cancel);
        }

        #endregion

        /// <summary>
        /// SelectionChangeCommitted is raised only by a user's choice, so the SelectedItem
        /// assignments in UpdateComboBox don't loop back into this handler.
        /// </summary>
        private void cbxCommunicationChannel_SelectionChangeCommitted(object sender, EventArgs e)
        {
            _selectedChannel = (CommunicationChannelItem)this.cbxCommunicationChannel.SelectedItem;
        }

        private void cbxLangueges_SelectionChangeCommitted(object sender, EventArgs e)
        {
            _selectedLanguage=(ListItem)this.cbxLangueges.SelectedItem;
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            // Clean up any resources being used.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.gbConfig = new System.Windows.Forms.GroupBox();
            this.tableConfig = new System.Windows.Forms.TableLayoutPanel();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.lblCommunicationChannel = new System.Windows.Forms.Label();
            this.lblLanguage = new System.Windows.Forms.Label();
            this.cbxCommunicationChannel = new System.Windows.Forms.ComboBox();
            this.cbxLangueges = new System.Windows.Forms.ComboBox();
            this.gbConfig.SuspendLayout();
            this.tableConfig.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbConfig
            // 
            this.gbConfig.Controls.Add(this.tableConfig);
            this.gbConfig.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbConfig.Location = new System.Drawing.Point(5, 5);
            this.gbConfig.Margin = new System.Windows.Forms.Padding(5);
            this.gbConfig.Name = "gbConfig";
            this.gbConfig.Padding = new System.Windows.Forms.Padding(5, 5, 10, 5);
            this.gbConfig.Size = new System.Drawing.Size(382, 114);
            this.gbConfig.TabIndex = 0;
            this.gbConfig.TabStop = false;
            // 
            // tableConfig
            // 
            this.tableConfig.BackColor = System.Drawing.Color.Transparent;
            this.tableConfig.ColumnCount = 4;
            this.tableConfig.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableConfig.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableConfig.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableConfig.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableConfig.Controls.Add(this.btnOK, 2, 2);
            this.tableConfig.Controls.Add(this.btnClose, 3, 2);
            this.tableConfig.Controls.Add(this.lblCommunicationChannel, 0, 0);
            this.tableConfig.Controls.Add(this.lblLanguage, 0, 1);
            this.tableConfig.Controls.Add(this.cbxCommunicationChannel, 1, 0);
            this.tableConfig.Controls.Add(this.cbxLangueges, 1, 1);
            this.tableConfig.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableConfig.Location = new System.Drawing.Point(5, 18);
            this.tableConfig.Name = "tableConfig";
            this.tableConfig.RowCount = 3;
            this.tableConfig.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableConfig.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableConfig.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableConfig.Size = new System.Drawing.Size(367, 91);
            this.tableConfig.TabIndex = 6;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(202, 63);
            this.btnOK.Margin = new System.Windows.Forms.Padding(5);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(287, 63);
            this.btnClose.Margin = new System.Windows.Forms.Padding(5);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 0;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // lblCommunicationChannel
            // 
            this.lblCommunicationChannel.AutoSize = true;
            this.lblCommunicationChannel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCommunicationChannel.Location = new System.Drawing.Point(3, 0);
            this.lblCommunicationChannel.Name = "lblCommunicationChannel";
            this.lblCommunicationChannel.Padding = new System.Windows.Forms.Padding(2);
            this.lblCommunicationChannel.Size = new System.Drawing.Size(127, 27);
            this.lblCommunicationChannel.TabIndex = 2;
            this.lblCommunicationChannel.Text = "Communication channel:";
            this.lblCommunicationChannel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblLanguage
            // 
            this.lblLanguage.AutoSize = true;
            this.lblLanguage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblLanguage.Location = new System.Drawing.Point(3, 27);
            this.lblLanguage.Name = "lblLanguage";
            this.lblLanguage.Size = new System.Drawing.Size(127, 27);
            this.lblLanguage.TabIndex = 3;
            this.lblLanguage.Text = "Language:";
            this.lblLanguage.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cbxCommunicationChannel
            // 
            this.tableConfig.SetColumnSpan(this.cbxCommunicationChannel, 3);
            this.cbxCommunicationChannel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbxCommunicationChannel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxCommunicationChannel.FormattingEnabled = true;
            this.cbxCommunicationChannel.Location = new System.Drawing.Point(136, 3);
            this.cbxCommunicationChannel.Name = "cbxCommunicationChannel";
            this.cbxCommunicationChannel.Size = new System.Drawing.Size(228, 21);
            this.cbxCommunicationChannel.TabIndex = 4;
            this.cbxCommunicationChannel.SelectionChangeCommitted += new System.EventHandler(this.cbxCommunicationChannel_SelectionChangeCommitted);
            // 
            // cbxLangueges
            // 
            this.tableConfig.SetColumnSpan(this.cbxLangueges, 3);
            this.cbxLangueges.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbxLangueges.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxLangueges.FormattingEnabled = true;
            this.cbxLangueges.Location = new System.Drawing.Point(136, 30);
            this.cbxLangueges.Name = "cbxLangueges";
            this.cbxLangueges.Size = new System.Drawing.Size(228, 21);
            this.cbxLangueges.TabIndex = 5;
            this.cbxLangueges.SelectionChangeCommitted += new System.EventHandler(this.cbxLangueges_SelectionChangeCommitted);
            // 
            // CcmModbusConfigPropertiesForm
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(392, 134);
            this.ControlBox = false;
            this.Controls.Add(this.gbConfig);
            this.MinimumSize = new System.Drawing.Size(350, 150);
            this.Name = "CcmModbusConfigPropertiesForm";
            this.Padding = new System.Windows.Forms.Padding(5, 5, 5, 15);
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Edit Modbus Slave Mapping,Create Modbus Slave Mapping";
            this.Load += new System.EventHandler(this.CCMModbusConfigPropertiesForm_Load);
            this.gbConfig.ResumeLayout(false);
            this.tableConfig.ResumeLayout(false);
            this.tableConfig.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// The selected values are kept apart from the lists, so they survive a refill and can name
        /// an item that was filtered out.
        /// </summary>
        private CommunicationChannelItem _selectedChannel;
        private ListItem _selectedLanguage;
        private List<CommunicationChannelItem> _channels;
        private List<ListItem> _languages;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox gbConfig;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.ComboBox cbxLangueges;
        private System.Windows.Forms.ComboBox cbxCommunicationChannel;
        private System.Windows.Forms.Label lblLanguage;
        private System.Windows.Forms.Label lblCommunicationChannel;
        private System.Windows.Forms.TableLayoutPanel tableConfig;
    }
}
