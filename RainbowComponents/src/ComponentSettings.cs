using System.Collections.Specialized;
using System.Configuration;
using System.Drawing;
using System.Windows.Forms;

namespace RainbowComponents
{
    /// <summary>
    /// User settings of the components (user.config of the program): the recent files of the
    /// menu and the main window's place.
    /// </summary>
    internal sealed class ComponentSettings : ApplicationSettingsBase
    {
        private static readonly ComponentSettings DefaultInstance = (ComponentSettings)Synchronized(new ComponentSettings());

        /// <summary>
        /// The one instance the components share: each instance saves all settings, so a second
        /// one would overwrite what the first saved.
        /// </summary>
        public static ComponentSettings Default
        {
            get { return DefaultInstance; }
        }

        [UserScopedSetting]
        public StringCollection MruFiles
        {
            get { return (StringCollection)this["MruFiles"]; }
            set { this["MruFiles"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("0, 0, 0, 0")]
        public Rectangle WindowBounds
        {
            get { return (Rectangle)this["WindowBounds"]; }
            set { this["WindowBounds"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("Normal")]
        public FormWindowState WindowState
        {
            get { return (FormWindowState)this["WindowState"]; }
            set { this["WindowState"] = value; }
        }
    }
}
