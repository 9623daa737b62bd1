/*
 * Handles the mapping list's refresh, arrange and generate actions, raises the control's save,
 * modified and generic-file events, and defines small helper types kept in list items. Refresh
 * walks every row of lvFiles and reads the ConfigurationInfo in the item's Tag to choose how to
 * reload it. Configuration and member rows reopen their file through UpdateEdit. Snippet rows are
 * re-read from the snippet database, re-registered and restarted in any open snippet windows.
 * Validation runs once after the loop, and each event raiser copies its handler field to a local
 * before the null check.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Globalization;
using System.IO;
using System.Linq;

using EvveDex;

using RainbowConfig;

namespace QuanoZa
{
    /// <summary>
    /// MappingListControl
    /// </summary>
    public sealed partial class MappingControl : UserControl, IUndoable, IModifiable
    {
        #region Events

        private void mnuConfRefresh_Click(object sender, EventArgs e)
        {
            // While a list cell is being edited the method returns at once, so no row is reloaded
            // and ValidateFiles is not called.
            if (this.lvFiles.IsEditing())
            {
                return;
            }

            foreach (var item in this.lvFiles.Items.Cast<ListViewItem>())
            {
                var configInfo = item.Tag as ConfigurationInfo;

                var configurationType = configInfo.ConfigType;

                var fileSubItem = item.SubItems[this.colFileConf.Index];

                var configurationPath = fileSubItem.Text;

                // Only configuration, member and snippet rows are handled; rows of any other type
                // fall through the switch and nothing happens to them.
                switch (configurationType)
                {
                    case ConfigurationType.MappingConfiguration:
                    case ConfigurationType.MappingMember:
                        var locationType = GetLocationType(item);

                        var path = GetPathFromLocation(locationType, configurationPath);

                        // The two generic CSV names are compared case-insensitively and first go
                        // through OnGenericFileCreate. UpdateEdit runs only if that returns true,
                        // which it always does when no handler is attached.
                        if (string.Equals(configurationPath, "GenericCloud.csv", StringComparison.OrdinalIgnoreCase)
                            || string.Equals(configurationPath, "GenericJSON.csv", StringComparison.OrdinalIgnoreCase))
                        {
                            if (this.OnGenericFileCreate(path))
                            {
                                this.UpdateEdit(path);
                            }
                        }
                        else
                        {
                            this.UpdateEdit(path);
                        }

                        break;
                    case ConfigurationType.MappingSnippet:
                        try
                        {
                            // The using declaration disposes the database when the try block ends,
                            // including when a break leaves it early.
                            using var db = OpenSnippetDb();

                            var mapping = CcmSnippetData.Mapping.GetById(db, configInfo.DatabaseId);

                            // A break here leaves only the switch case, so the foreach moves on to
                            // the next row.
                            if (object.ReferenceEquals(null, mapping))
                            {
                                _log.WriteLog($"Can not refresh the selected snippet configuration. Mapping not found in database. DatabaseID={configInfo.DatabaseId}",
                                                LogLevel.Error,
                                                this.Text);

                                break;
                            }

                            // A rooted stored filename is rewritten relative to _inputDir and
                            // saved before the existence check. The stored path therefore becomes
                            // relative even if the file turns out to be missing.
                            if (Path.IsPathRooted(mapping.OriginalFilename))
                            {
                                mapping.OriginalFilename = PathEx.GetRelativePathFromAbsolute(mapping.OriginalFilename, _inputDir);

                                mapping.Update(db);
                            }

                            // The relative name is resolved against _inputDir again. If the file
                            // is missing, the error is logged and the row is skipped without
                            // re-registering it.
                            if (!File.Exists(PathEx.GetAbsolutePathFromRelative(mapping.OriginalFilename, _inputDir)))
                            {
                                _log.WriteLog($"Can not refresh the selected snippet configuration. Reference file doesn't exists. '{PathEx.GetAbsolutePathFromRelative(mapping.OriginalFilename, _inputDir)}'",
                                                LogLevel.Error,
                                                this.Text);

                                break;
                            }

                            this.AddOrUpdateSnippetDatabase(mapping.OriginalFilename, configInfo.DatabaseId);

                            this.Modified = true;

                            var filename = item.SubItems[this.colFileConf.Index].Text;

                            var fileType = GetLocationType(item);

                            var filePath = GetPathFromLocation(fileType, filename);

                            foreach (var window in GetTabbedDocuments())
                            {
                                // Any CcmSnippetControl whose MappingFile matches this row's
                                // resolved path, ignoring case, is restarted, marked modified and
                                // has its hosting window activated.
                                foreach (var snippetWindow in window.Controls.OfType<CcmSnippetControl>().Where(uc => string.Equals(uc.MappingFile, filePath, StringComparison.OrdinalIgnoreCase)))
                                {
                                    snippetWindow.Start();

                                    snippetWindow.Modified = true;

                                    window.Activate();
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // Any exception while refreshing a snippet row is logged, and the loop
                            // continues with the remaining rows.
                            _log.WriteLog($"Can not refresh the selected snippet configuration. Error: {ex.Message}",
                                            LogLevel.Error,
                                            this.Text);
                        }

                        break;
                }
            }

            // Runs once after every row has been processed, whatever happened to the individual
            // rows.
            this.ValidateFiles();
        }

        private void mnuArrange_Click(object sender, EventArgs e)
        {
            this.lvFiles.ArrangeColumns();
        }

        private void btnGen_Click(object sender, EventArgs e)
        {
            this.OnControlSave();
        }

        #endregion

        #region Event Sender

        private void OnControlSave()
        {
            // The handler is copied to a local, so the null check and the call use the same
            // delegate.
            var handler = this.runUndoCommandHandler;

            if (object.ReferenceEquals(null, handler))
            {
                return;
            }

            handler(this, EventArgs.Empty);
        }

        /// <summary>
        /// With no handler the given value is returned unchanged. With a handler, false returns
        /// false without raising the event. True raises it with Modified preset to true and returns
        /// what the subscriber leaves there, so a handler setting it to false makes the method
        /// return false.
        /// </summary>
        private bool OnControlModified(bool modified)
        {
            var handler = this.modifiedHandler;

            if (object.ReferenceEquals(null, handler))
            {
                return modified;
            }

            if (!modified)
            {
                return false;
            }

            var args = new ModifiedEventArgs(true);

            handler(this, args);

            return args.Modified;
        }

        /// <summary>
        /// Returns true when no handler is attached. Otherwise it raises the handler with
        /// FileEventArgs(path, true) and returns args.Result, letting a subscriber stop the refresh
        /// of that generic file.
        /// </summary>
        private bool OnGenericFileCreate(string path)
        {
            var handler = this.fileDoubleclickHandler;

            if (object.ReferenceEquals(null, handler))
            {
                return true;
            }

            var args = new FileEventArgs(path, true);

            handler(this, args);

            return args.Result;
        }

        #endregion

        internal class ConfigurationMappingInfo
        {
            public readonly ConfigurationType ConfigType;
            public readonly string ObjectFile;

            public ConfigurationMappingInfo(ConfigurationType configType, string objectFile)
            {
                this.ConfigType = configType;
                this.ObjectFile = objectFile;
            }

            public override string ToString()
            {
                // Joins the type and object file with a bar, for example "MappingMember|a.xml".
                return String.Format("{0}|{1}", this.ConfigType, this.ObjectFile);
            }
        }

        /// <summary>
        /// class to store the object type of a mapping file
        /// </summary>
        private class ConfigurationInfo
        {
            public readonly ConfigurationType ConfigType;

            /// <summary>
            /// Only snippet rows use this, as the key for looking up their mapping in the snippet
            /// database; it defaults to 0.
            /// </summary>
            public readonly int DatabaseId;

            public ConfigurationInfo(ConfigurationType configType, int databaseId = 0)
            {
                this.ConfigType = configType;
                this.DatabaseId = databaseId;
            }

            public override string ToString()
            {
                // The id is formatted with the invariant culture, giving for example
                // "MappingSnippet|12" on every system locale.
                return String.Format("{0}|{1}", this.ConfigType, this.DatabaseId.ToString(CultureInfo.InvariantCulture));
            }
        }

        private class ActiveFileMenuItem : MenuItem
        {
            private readonly TD.SandDock.DockControl _window;

            /// <summary>
            /// The caption is copied from the window's text when the item is built, so a later
            /// rename of the window is not reflected; clicking the item activates that window.
            /// </summary>
            public ActiveFileMenuItem(TD.SandDock.DockControl window)
                : base(window.Text)
            {
                _window = window;
            }

            protected override void OnClick(EventArgs e)
            {
                _window.Activate();
            }
        }

        /// <summary>
        /// Type of a mapping configuration entry.
        /// </summary>
        public enum ConfigurationType
        {
            /// <summary>
            /// Explicit values keep each member's number fixed even if members are reordered.
            /// </summary>
            MappingNone = 0,
            MappingDevice = 1,
            MappingConfiguration = 2,
            MappingMember = 3,
            MappingFileP2P = 4,
            MappingFileModbus = 5,
            MappingSnippet = 6,
        }

        private enum ImportType
        {
            None = 0,
            Internal = 1,
            External = 2,
        }
    }
}
