using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace RainbowComponents
{
    /// <summary>
    /// Keeps the position, size and state of a form in the user settings: LoadSettings restores
    /// them (again when the form loads, after its designer layout), and they are saved when the
    /// form closes. A minimised form comes back normal, and a position that lies on no screen is
    /// not restored.
    /// </summary>
    public class PersistWindowState
    {
        private Form _parent;
        private ComponentSettings _settings;
        private Rectangle _normalBounds;
        private FormWindowState _windowState = FormWindowState.Normal;
        private bool _restore;
        private bool _tracking;

        public Form Parent
        {
            get { return _parent; }
            set
            {
                if (!ReferenceEquals(_parent, null))
                {
                    _parent.Load -= ParentLoad;
                    _parent.Resize -= ParentResize;
                    _parent.Move -= ParentResize;
                    _parent.FormClosing -= ParentClosing;
                }
                _parent = value;
                _restore = false;
                _tracking = false;
                if (!ReferenceEquals(_parent, null))
                {
                    _normalBounds = _parent.Bounds;
                    _parent.Load += ParentLoad;
                    _parent.Resize += ParentResize;
                    _parent.Move += ParentResize;
                    _parent.FormClosing += ParentClosing;
                }
            }
        }

        /// <summary>
        /// The form's bounds in normal state, as restored or last seen.
        /// </summary>
        public Rectangle Bounds
        {
            get { return _normalBounds; }
        }

        public void LoadSettings()
        {
            if (ReferenceEquals(_parent, null))
            {
                return;
            }
            var settings = Settings();
            Rectangle bounds = settings.WindowBounds;
            _restore = bounds.Width > 0 && bounds.Height > 0 && Screen.AllScreens.Any(s => s.WorkingArea.IntersectsWith(bounds));
            if (_restore)
            {
                _normalBounds = bounds;
            }
            _windowState = settings.WindowState == FormWindowState.Minimized ? FormWindowState.Normal : settings.WindowState;
            Apply();
        }

        private void Apply()
        {
            if (_restore)
            {
                _parent.StartPosition = FormStartPosition.Manual;
                _parent.Bounds = _normalBounds;
            }
            _parent.WindowState = _windowState;
        }

        private ComponentSettings Settings()
        {
            return _settings ?? (_settings = ComponentSettings.Default);
        }

        private void ParentLoad(object sender, EventArgs e)
        {
            // The designer layout ran after LoadSettings; the stored place wins.
            Apply();
            _tracking = true;
        }

        private void ParentResize(object sender, EventArgs e)
        {
            if (!_tracking)
            {
                return;
            }
            _windowState = _parent.WindowState;
            if (_windowState == FormWindowState.Normal)
            {
                _normalBounds = _parent.Bounds;
            }
        }

        private void ParentClosing(object sender, FormClosingEventArgs e)
        {
            if (e.Cancel)
            {
                return;
            }
            var settings = Settings();
            settings.WindowBounds = _normalBounds;
            settings.WindowState = _windowState == FormWindowState.Minimized ? FormWindowState.Normal : _windowState;
            settings.Save();
        }
    }
}
