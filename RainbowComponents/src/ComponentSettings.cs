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
