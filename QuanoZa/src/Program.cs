using System;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using EvveDex;
using QuanoZa.Properties;

namespace QuanoZa
{
    /// <summary>
    /// Starts a new SCOPE "project".
    /// </summary>
    /// <remarks>
    /// A project is necessary to actually work with SCOPE, e.g. have direct
    /// access to devices via USB etc.
    /// </remarks>
    static class Program
    {
        private static readonly LogWriter Log = LogWriter.GetInstance();
        private const string Text = "Program";
        private const string Caption = "Climatix SCOPE";

        [DllImport("ole32.dll")]
        static extern void CoFreeUnusedLibraries();

        /// <summary>
        /// Retrieves registry entry to see if a normal SCOPE project is created and not LightMode.
        /// </summary>
        /// <returns>A boolean value indicator whether a normal SCOPE project should be created or not.</returns>
        public static bool CheckKeyFullMode()
        {
            var result = false;

            // OpenSubKey returns null when the key is missing, so a machine without the key keeps
            // result false and falls back to light mode.
            using (var key = Registry.LocalMachine.OpenSubKey(@"Software\GARRITRO\QuanoZa"))
            {
                if (!ReferenceEquals(key, null))
                {
                    // Reads the key's default (unnamed) value. A value of any non-string kind,
                    // such as a DWORD, counts as no licence.
                    var value = key.GetValue(string.Empty);

                    if (value is string)
                    {
                        var license = value.ToString();
                        if (license == "<full-mode-license-key>")
                        {
                            result = true;
                        }
                    }
            }
            }
            return result;
        }

        /// <summary>
        /// Checks if registry entry exist so VVS can be run.
        /// </summary>
        /// <returns>A boolean indicator whether VVS can be run or not.</returns>
        public static bool CheckComponentVersion()
        {
            using (var key = Registry.LocalMachine.OpenSubKey(@"Software\Rainbow\Components\VVS"))
            {
                if (!ReferenceEquals(key, null))
                {
                    var value = key.GetValue(string.Empty);
                    if (value is string)
                    {
                        // Strips the prefix before parsing. For example, "VVS11" becomes "11",
                        // which gives 11. Text that does not parse falls back to 0 and fails the
                        // check.
                        var version = value.ToString().Replace("VVS", "");
                        var iVersion = ConvertString.ToInt32(version, 0);
                        if (iVersion >= 11)
                        {
                            return true;
                        }
                    }
                }
            }

            // Shown whenever the key is missing, the value is not a string, or the number is below
            // 11.
            MessageBox.Show("Please consider activating at least VVS11 components with the VVS switcher!",
            Caption, MessageBoxButtons.OK, MessageBoxIcon.Error);

            return false;
        }

        /// <summary>
        /// Main thread if the program.
        /// Create and run project and store "global" settings to a file.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // Reset settings if required and if there are any errors.
            var normalStart = true;
            var isLightMode = false;
            var filePath = string.Empty;
            foreach (var param in args)
            {
                if (param.IndexOfAny("-/".ToCharArray(), 0, 1) >= 0)
                {
                    // Drops the leading '-' or '/' and lower-cases the rest, so "/LightMode" and
                    // "-lightmode" both become "lightmode".
                    var command = param.Substring(1).ToLower();
                    if (command == "regserver" || command == "unregserver")
                    {
                        normalStart = false; //Nur interagieren wenn nicht re/ungeregistet wird
                    }
                    if (command == "lightmode")
                    {
                        isLightMode = true;
                    }
                }
                else
                {
                    // Any argument without a switch prefix is taken as the file path. If several
                    // are given, the last one wins.
                    filePath = param;
                }
            }

            // Registration runs skip all UI and go straight to shutdown and settings save.
            if (normalStart)
            {
                if (!string.IsNullOrWhiteSpace(filePath))
                {
                    var extFile = Path.GetExtension(filePath);
                    var nameFile = Path.GetFileName(filePath);
                    const string srcExt = ".rsc";
                    const string nameFileExpected = "Project.rnp";
                    if (!string.Equals(extFile, srcExt, StringComparison.OrdinalIgnoreCase) && !string.Equals(nameFile, nameFileExpected, StringComparison.OrdinalIgnoreCase))
                    {
                        MessageBox.Show("File is not a SCOPE project file -> terminate application!",
                            Caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        Application.Exit();
                        return;
                    }
                }
                
                    // Set before any form is created, so all UI resources load in English whatever
                    // the OS language is.
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo("en");

                    // Support for unhandled exceptions
                    #region Support for unhandled exceptions
                    Application.ThreadException +=
                            new ThreadExceptionEventHandler(Application_ThreadException);
                            AppDomain.CurrentDomain.UnhandledException +=
                    new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);

                    #endregion

                    try
                    {
                        // Upgrade pulls values from the previous version's user.config. Clearing
                        // the flag makes this happen only once per new version.
                        if (Settings.Default.UpgradeRequired)
                        {
                            Settings.Default.Upgrade();
                            Settings.Default.UpgradeRequired = false;
                        }
                    }
                    catch (ConfigurationErrorsException ex)
                    {
                        // Get filename of broken user.config
                        var ess = ex.InnerException as ConfigurationErrorsException;
                        // Only the inner exception carries the path of the broken user.config.
                        // Without it, startup continues and no settings are deleted.
                        if (!ReferenceEquals(ess, null))
                        {
                            var filename = ess.Filename;

                            // Delete file so we can make a fresh one
                            File.Delete(filename);
                            // Restarting lets a new process create a fresh user.config instead of
                            // reading the broken one again.
                            Application.Restart();
                            return;
                        }
                    }

                    Application.EnableVisualStyles();
                    Application.SetCompatibleTextRenderingDefault(false);

                    // A "lightmode" switch always wins. The registry licence is consulted only
                    // when the switch is absent.
                    if (!isLightMode)
                    {
                        isLightMode = !CheckKeyFullMode();
                    }

                    // The project window is built only when VVS components of version 11 or higher
                    // are registered. Otherwise the app exits after the error message.
                    if (CheckComponentVersion())
                    {
                        Application.Run(new Project(isLightMode, filePath));
                    }
                    else
                    {
                        Application.Exit();
                        return;
                    }
                
            }

            // Reached after the project window closes, and also directly on regserver/unregserver
            // runs.
            Log.WriteLog("Log dispose", LogLevel.Debug, Text);
            Log.Dispose();

            // The second collect reclaims objects freed by finalizers. This runs before
            // CoFreeUnusedLibraries so that COM DLLs with no live objects left can be unloaded.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            GC.Collect();
            try
            {
                GC.WaitForFullGCComplete();
                Application.DoEvents();
                CoFreeUnusedLibraries();
            }
            catch (NotImplementedException)
            {
                // A runtime without full-GC notification (Mono) has no ole32 to unload with either.
            }
            catch (DllNotFoundException)
            {
                // No COM runtime library on this system: nothing to unload.
            }
            // Settings are saved last, after logging and COM cleanup.
            EvveDex.Functions.WaitAction("QuanoZa", () =>
            {
                Settings.Default.Save();
            }, 300, 1000, 0);
        }

        /// <summary>
        /// Event handler for handling unhandled exceptions comes from thread.
        /// </summary>
        /// <param name="sender">Thread that caused the exception.</param>
        /// <param name="e">Arguments.</param>
        private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            var ex = e.Exception;
            var message = "Application ThreadException: " + ex.Message;
            Log.WriteLog(message, LogLevel.Fatal, Text);

        // Only the message is logged at Fatal. The full text with source and stack trace goes to
        // Info.
        message += (Environment.NewLine + "Source :" + ex.Source)
            + (Environment.NewLine + "Stacktrace :" + ex.StackTrace);
            Log.WriteLog(message, LogLevel.Info, Text);
        }

        /// <summary>
        /// Event handler for handling unhandled exceptions comes from secondary thread.
        /// </summary>
        /// <param name="sender">The thread that UnhandledException is registered to.</param>
        /// <param name="e">Arguments.</param>
        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            var message = "Application UnhandledException: ";
            var ex = e.ExceptionObject as Exception;
            if (ex != null)
            {
                message += ex.Message;
                Log.WriteLog(message, LogLevel.Fatal, Text);
                message += (Environment.NewLine + "Source :" + ex.Source)
                    + (Environment.NewLine + "Stacktrace :" + ex.StackTrace);
                Log.WriteLog(message, LogLevel.Info, Text);
            }
            else
            {
                // Thrown objects that do not derive from Exception are logged through their
                // ToString text only.
                message += e.ExceptionObject.ToString();
                Log.WriteLog(message, LogLevel.Fatal, Text);
            }
        }
    }
}
