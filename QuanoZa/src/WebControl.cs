/*
 * Shows a device's web page inside a user control, with a Connect button in a fixed top panel
 * above a browser that fills the rest. Setting Online drives the state. Going offline blanks the
 * page and shows the button again, and the button is enabled only while online. LoadWeb builds the
 * address from UrlPrefix and Device, and the Connect button and the Load HMI menu item both call
 * it. The Navigating handler then keeps the browser on that device's http pages.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace QuanoZa
{
    public sealed class WebControl : UserControl
    {
        #region Designer

        /// <summary>
        /// Owns ctxWeb because ctxWeb is created with this container, so Dispose releases the menu
        /// through it.
        /// </summary>
        private IContainer components;
        private SplitContainer splitContainer;
        private Button btnConnect;
        private WebBrowser webBrowser;
        private ContextMenuStrip ctxWeb;
        private ToolStripMenuItem btnLoadWeb;
        private RainbowComponents.HelpProviderEx helpProvider;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            splitContainer = new SplitContainer();
            btnConnect = new Button();
            webBrowser = new WebBrowser();
            ctxWeb = new ContextMenuStrip(components);
            btnLoadWeb = new ToolStripMenuItem();
            helpProvider = new RainbowComponents.HelpProviderEx();
            splitContainer.Panel1.SuspendLayout();
            splitContainer.Panel2.SuspendLayout();
            splitContainer.SuspendLayout();
            ctxWeb.SuspendLayout();
            SuspendLayout();
            // 
            // splitContainer
            // 
            splitContainer.Dock = DockStyle.Fill;
            splitContainer.FixedPanel = FixedPanel.Panel1;
            helpProvider.SetHelpKeyword(splitContainer, "10260");
            helpProvider.SetHelpNavigator(splitContainer, HelpNavigator.TopicId);
            splitContainer.IsSplitterFixed = true;
            splitContainer.Location = new Point(0, 0);
            splitContainer.Name = "splitContainer";
            splitContainer.Orientation = Orientation.Horizontal;
            // 
            // splitContainer.Panel1
            // 
            splitContainer.Panel1.Controls.Add(btnConnect);
            helpProvider.SetHelpKeyword(splitContainer.Panel1, "10260");
            helpProvider.SetHelpNavigator(splitContainer.Panel1, HelpNavigator.TopicId);
            helpProvider.SetShowHelp(splitContainer.Panel1, true);
            // 
            // splitContainer.Panel2
            // 
            splitContainer.Panel2.Controls.Add(webBrowser);
            helpProvider.SetHelpKeyword(splitContainer.Panel2, "10260");
            helpProvider.SetHelpNavigator(splitContainer.Panel2, HelpNavigator.TopicId);
            helpProvider.SetShowHelp(splitContainer.Panel2, true);
            helpProvider.SetShowHelp(splitContainer, true);
            splitContainer.Size = new Size(766, 266);
            splitContainer.SplitterDistance = 39;
            splitContainer.TabIndex = 0;
            // 
            // btnConnect
            // 
            btnConnect.Location = new Point(8, 8);
            btnConnect.Name = "btnConnect";
            btnConnect.Size = new Size(75, 23);
            btnConnect.TabIndex = 0;
            btnConnect.Text = "Connect";
            btnConnect.UseVisualStyleBackColor = true;
            btnConnect.Click += btnLoad_Click;
            // 
            // webBrowser
            // 
            webBrowser.ContextMenuStrip = ctxWeb;
            webBrowser.Dock = DockStyle.Fill;
            helpProvider.SetHelpKeyword(webBrowser, "10260");
            helpProvider.SetHelpNavigator(webBrowser, HelpNavigator.TopicId);
            webBrowser.Location = new Point(0, 0);
            webBrowser.MinimumSize = new Size(20, 20);
            webBrowser.Name = "webBrowser";
            helpProvider.SetShowHelp(webBrowser, true);
            webBrowser.Size = new Size(766, 223);
            webBrowser.TabIndex = 0;
            webBrowser.Navigating += webBrowser_Navigating;
            // 
            // ctxWeb
            // 
            ctxWeb.Items.AddRange(new ToolStripItem[] { btnLoadWeb });
            ctxWeb.Name = "ctxWeb";
            ctxWeb.Size = new Size(120, 26);
            ctxWeb.Opening += ctxWeb_Opening;
            // 
            // btnLoadWeb
            // 
            btnLoadWeb.Name = "btnLoadWeb";
            btnLoadWeb.Size = new Size(119, 22);
            btnLoadWeb.Text = "&Load HMI";
            btnLoadWeb.Click += btnLoadWeb_Click;
            // 
            // WebControl
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(splitContainer);
            helpProvider.SetHelpKeyword(this, "10260");
            helpProvider.SetHelpNavigator(this, HelpNavigator.TopicId);
            Name = "WebControl";
            helpProvider.SetShowHelp(this, true);
            Size = new Size(766, 266);
            splitContainer.Panel1.ResumeLayout(false);
            splitContainer.Panel2.ResumeLayout(false);
            splitContainer.ResumeLayout(false);
            ctxWeb.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion

        #region Properties

        private const string PropertyCategory = "Misc";

        [Category(PropertyCategory)]
        [Browsable(false)]
        public string Device { private get; set; }

        private bool _online;

        [Category(PropertyCategory)]
        [Browsable(false)]
        public bool Online
        {
            private get { return _online; }
            set
            {
                _online = value;
                // Going offline drops the page and shows the Connect panel again; going online
                // loads nothing until Connect or Load HMI is clicked.
                if (!_online)
                {
                    // What setting Url to null does; Mono's browser throws on a null Url.
                    webBrowser.Navigate("about:blank");
                    // While this flag is false the browser shows ctxWeb instead of its own menu,
                    // and ctxWeb opens only when Online is true.
                    webBrowser.IsWebBrowserContextMenuEnabled = false;
                    splitContainer.Panel1Collapsed = false;
                }

                // Mirrors the flag, so Connect is clickable only while online.
                btnConnect.Enabled = value;
            }
        }

        [Browsable(false)]
        [Category(PropertyCategory)]
        public string HelpNamespace
        {
            // Supplies the help file, and InitializeComponent points every part at topic keyword
            // 10260.
            get { return helpProvider.HelpNamespace; }
            set { helpProvider.HelpNamespace = value; }
        }

        #endregion

        private readonly LogWriter _log = LogWriter.GetInstance();

        #region Constructor

        public WebControl()
        {
            InitializeComponent();
            // Starts in the offline state: no page, Connect panel visible, Connect disabled.
            Online = false;
        }

        #endregion

        #region Methods

        private void LoadWeb()
        {
            try
            {
                // An empty or malformed Device makes this throw before the next two lines run, so
                // the menu flag and the Connect panel stay as they were and the error is only
                // logged.
                webBrowser.Url = new Uri(UrlPrefix + Device);
                webBrowser.IsWebBrowserContextMenuEnabled = true;
                splitContainer.Panel1Collapsed = true;
            }
            catch (Exception ex)
            {
                // Logs the message with this control's Text as the third argument.
                _log.WriteLog(ex.Message, LogLevel.Error, Text);
            }
        }

        #region Context Menu Events

        private void ctxWeb_Opening(object sender, CancelEventArgs e)
        {
            // Cancelling while offline keeps Load HMI unreachable until Online is set true.
            e.Cancel = !Online;
        }

        private void btnLoadWeb_Click(object sender, EventArgs e)
        {
            LoadWeb();
        }

        #endregion

        #region Control Events

        private void btnLoad_Click(object sender, EventArgs e)
        {
            LoadWeb();
        }

        #endregion

        #endregion

        /// <summary>
        /// Used both to build the address in LoadWeb and to filter navigation in
        /// webBrowser_Navigating.
        /// </summary>
        private const string UrlPrefix = "http://";

        #region Overrides

        private void webBrowser_Navigating(object sender, WebBrowserNavigatingEventArgs e)
        {
            // Lowercasing both sides makes the host comparison case-insensitive.
            var url = e.Url.AbsoluteUri.ToLower();
            if (url.StartsWith(UrlPrefix) && !url.StartsWith(UrlPrefix + Device.ToLower()))
                e.Cancel = true;
        }

        #endregion
    }
}
