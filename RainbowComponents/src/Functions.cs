using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using EvveDex;
using Microsoft.Win32;

namespace RainbowComponents
{
    /// <summary>
    /// Helpers of the windows: the modified mark of a document's title, the check box state
    /// images, the user-defined icon font (EUDC) and the conversion of the object handler's data.
    /// </summary>
    public static partial class Functions
    {
        /// <summary>
        /// Mark that ends the title of a document with unsaved changes.
        /// </summary>
        public const string ModifiedMark = "*";

        #region Modified mark

        /// <summary>
        /// Adds or removes the modified mark at the end of the window's title.
        /// </summary>
        public static void ModifiedText(this Control window, bool modified)
        {
            if (ReferenceEquals(window, null))
            {
                return;
            }
            string text = window.Text.ModifiedText(modified);
            if (!string.Equals(text, window.Text))
            {
                window.Text = text;
            }
        }

        /// <summary>
        /// The text with the modified mark at its end, or without it.
        /// </summary>
        public static string ModifiedText(this string text, bool modified)
        {
            string plain = (text ?? string.Empty).TrimEnd();
            while (plain.EndsWith(ModifiedMark, StringComparison.Ordinal))
            {
                plain = plain.Substring(0, plain.Length - ModifiedMark.Length).TrimEnd();
            }
            return modified ? plain + ModifiedMark : plain;
        }

        public static bool IsModifiedText(this Control window)
        {
            return !ReferenceEquals(window, null) && !ReferenceEquals(window.Text, null) && window.Text.TrimEnd().EndsWith(ModifiedMark, StringComparison.Ordinal);
        }

        /// <summary>
        /// The window's title without the modified mark.
        /// </summary>
        public static string GetDocText(this Control window)
        {
            return ReferenceEquals(window, null) ? string.Empty : window.Text.ModifiedText(false);
        }

        #endregion

        /// <summary>
        /// Lenient number of a text: 0 when it is no number (decimal or 0x hex).
        /// </summary>
        public static int ToInt32(this string text)
        {
            return ConvertString.ToInt32(text, 0);
        }

        /// <summary>
        /// State images for list views: index 0 an unchecked, index 1 a checked box.
        /// </summary>
        public static ImageList GetCheckBoxImageList()
        {
            var list = new ImageList { ImageSize = new Size(16, 16), ColorDepth = ColorDepth.Depth32Bit };
            foreach (var state in new[] { CheckBoxState.UncheckedNormal, CheckBoxState.CheckedNormal })
            {
                var bitmap = new Bitmap(16, 16);
                using (var g = Graphics.FromImage(bitmap))
                {
                    var glyph = CheckBoxRenderer.GetGlyphSize(g, state);
                    CheckBoxRenderer.DrawCheckBox(g, new Point((16 - glyph.Width) / 2, (16 - glyph.Height) / 2), state);
                }
                list.Images.Add(bitmap);
            }
            return list;
        }

        #region Icon font (EUDC)

        /// <summary>
        /// Files of the icon font in a mapping folder.
        /// </summary>
        public const string IconFontFile = "Icon.tte";
        public const string IconBitmapFile = "Icon.euf";

        private const string EudcValue = "SystemDefaultEUDCFont";

        /// <summary>
        /// The font file that holds the loaded icons as end-user-defined characters (EUDC). It is
        /// registered as the user's EUDC font, so the system shows the icons and the character
        /// editor (eudcedit) edits them.
        /// </summary>
        public static string EudcFontFile
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "RainbowComponents", "EUDC.TTE"); }
        }

        private static string EudcKey
        {
            get { return string.Format(@"EUDC\{0}", System.Globalization.CultureInfo.CurrentCulture.TextInfo.ANSICodePage); }
        }

        /// <summary>
        /// Loads the icon font of the folder as the user's EUDC font: its .tte and .euf files are
        /// copied to the EUDC font files, which are registered. False when the folder has no icon
        /// font or the files cannot be written.
        /// </summary>
        public static bool CopyIcon(string folder)
        {
            string tte = Path.Combine(folder, IconFontFile);
            if (!File.Exists(tte))
            {
                return false;
            }
            try
            {
                string eudc = EudcFontFile;
                Directory.CreateDirectory(Path.GetDirectoryName(eudc));
                File.Copy(tte, eudc, true);
                string euf = Path.Combine(folder, IconBitmapFile);
                if (File.Exists(euf))
                {
                    File.Copy(euf, Path.ChangeExtension(eudc, ".EUF"), true);
                }
                using (var key = Registry.CurrentUser.CreateSubKey(EudcKey))
                {
                    key.SetValue(EudcValue, eudc);
                }
                return true;
            }
            catch (IOException)
            {
                return false;
            }
            catch (UnauthorizedAccessException)
            {
                return false;
            }
        }

        /// <summary>
        /// Loads the icon font of the folder, so its icons show in the program.
        /// </summary>
        public static void SetIcon(string folder)
        {
            CopyIcon(folder);
        }

        /// <summary>
        /// Writes the edited EUDC font back to the folder's icon font files.
        /// </summary>
        public static void SaveIcon(string folder)
        {
            string eudc = EudcFontFile;
            if (!File.Exists(eudc) || !Directory.Exists(folder))
            {
                return;
            }
            File.Copy(eudc, Path.Combine(folder, IconFontFile), true);
            string euf = Path.ChangeExtension(eudc, ".EUF");
            if (File.Exists(euf))
            {
                File.Copy(euf, Path.Combine(folder, IconBitmapFile), true);
            }
        }

        /// <summary>
        /// Unloads the icons: the registration of the EUDC font is removed and its files are
        /// deleted. A font registered by someone else is left alone.
        /// </summary>
        public static void ClearEudc()
        {
            string eudc = EudcFontFile;
            using (var key = Registry.CurrentUser.OpenSubKey(EudcKey, true))
            {
                if (!ReferenceEquals(key, null) && string.Equals(key.GetValue(EudcValue) as string, eudc, StringComparison.OrdinalIgnoreCase))
                {
                    key.DeleteValue(EudcValue, false);
                }
            }
            foreach (var file in new[] { eudc, Path.ChangeExtension(eudc, ".EUF") })
            {
                try
                {
                    File.Delete(file);
                }
                catch (IOException)
                {
                    // A font the system still holds stays until it is released.
                }
                catch (UnauthorizedAccessException)
                {
                }
            }
        }

        #endregion
    }
}
