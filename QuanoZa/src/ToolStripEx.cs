using System.ComponentModel;
using System.Windows.Forms;

namespace QuanoZa {
    /// <summary>
    /// Adds a few features to <c>ToolStrip</c>.
    /// </summary>
    public sealed class ToolStripEx: ToolStrip {
        /// <summary>
        /// One tooltip serves every item; it is shown against the owning strip, not the item.
        /// </summary>
        private readonly ToolTip _tt = new ToolTip();

        /// <summary>
        /// Creates a tool bar with enabled click-through (see <see cref="ClickThrough"/>).
        /// </summary>
        public ToolStripEx() {
            _tt.UseAnimation = true;
            _tt.AutoPopDelay = 500;
            _tt.AutomaticDelay = 500;

            // Must match the DefaultValue attribute so the designer treats true as the default.
            ClickThrough = true;
        }

        [DefaultValue(true)]
        public bool ClickThrough { get; set; }

        /// <summary>
        /// Disables the item tooltips (see <seealso cref="ToolStrip.ShowItemToolTips"/>) and hooks up the tooltip.
        /// Call after the controls have been added.
        /// </summary>
        public void Init() {
            // Built-in item tooltips are turned off so they do not appear alongside the custom
            // one. Items added after this call get no hover handlers, and a second call subscribes
            // twice.
            ShowItemToolTips = false;

            foreach (ToolStripItem item in Items) {
                item.MouseEnter += item_MouseEnter;
                item.MouseLeave += item_MouseLeave;
            }
        }

        private void item_MouseEnter(object sender, System.EventArgs e) {
            var item = sender as ToolStripItem;
            if (item != null) {
                _tt.Show(item.ToolTipText, item.Owner);
            }
        }

        private void item_MouseLeave(object sender, System.EventArgs e) {
            var item = sender as ToolStripItem;
            if (item != null) {
                _tt.Hide(item.Owner);
            }
        }

        protected override void WndProc(ref Message m) {
            // The base handler runs first so that m.Result already holds its reply before it is
            // rewritten.
            base.WndProc(ref m);

            //
            // Convert response in WM_MOUSEACTIVATE from MA_ACTIVATEANDEAT to MA_ACTIVATE
            // (see also http://wyday.com/blog/2008/07/22/net-winforms-toolstrip-with-clickthrough-support/)
            //
            if (ClickThrough && m.Msg == NativeConstants.WM_MOUSEACTIVATE && m.Result == (System.IntPtr)NativeConstants.MA_ACTIVATEANDEAT) {
                // MA_ACTIVATE activates the window and still delivers the click, so the first
                // click on an inactive window reaches the button.
                m.Result = (System.IntPtr)NativeConstants.MA_ACTIVATE;
            }
        }

        private static class NativeConstants {
            /// <summary>
            /// See http://msdn.microsoft.com/en-us/library/ms645606.aspx
            /// </summary>
            public const uint WM_MOUSEACTIVATE = 0x21;

            /// <summary>
            /// See http://msdn.microsoft.com/en-us/library/ms645606.aspx
            /// </summary>
            public const uint MA_ACTIVATE = 1;

            /// <summary>
            /// See http://msdn.microsoft.com/en-us/library/ms645606.aspx
            /// </summary>
            public const uint MA_ACTIVATEANDEAT = 2;
        }
    }
}
