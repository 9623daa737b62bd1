// Part of the stand-in for the controller's COM servers (see StandIn.cs): the utility server
// (Interop.RAINBOWUTILITYSRVLib: logging, file IO, configuration) and the USB server
// (Interop.RAINBOWUSBSRVLib). Config and Usb also carry the ProgIds RainbowConfig asks
// Interaction.CreateObject for.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using ICSharpCode.SharpZipLib.Zip.Compression;
using ICSharpCode.SharpZipLib.Zip.Compression.Streams;
using RAINBOWUSBSRVLib;
using RAINBOWUTILITYSRVLib;

namespace ControllerStandIn
{
    /// <summary>RainbowLoggingClass: error, history and trace lines into a log file.</summary>
    [ComVisible(true), ClassInterface(ClassInterfaceType.None)]
    public sealed class Logging : IRainbowLogging
    {
        /// <summary>Folder of the log files: CONTROLLER_LOGDIR, else a Rainbow folder in the temp folder.</summary>
        public static string Directory
        {
            get
            {
                string dir = Environment.GetEnvironmentVariable("CONTROLLER_LOGDIR");
                return string.IsNullOrEmpty(dir) ? Path.Combine(Path.GetTempPath(), "Rainbow", "Logging") : dir;
            }
        }

        private StreamWriter _writer;

        public void Open(string Name)
        {
            Close();
            System.IO.Directory.CreateDirectory(Directory);
            _writer = new StreamWriter(new FileStream(Path.Combine(Directory, Name + ".log"), FileMode.Append, FileAccess.Write, FileShare.ReadWrite)) { AutoFlush = true };
        }

        public void Close()
        {
            if (_writer != null)
            {
                _writer.Dispose();
                _writer = null;
            }
        }

        public void Error(string Text)
        {
            Write("ERROR", Text);
        }

        public void History(string Text)
        {
            Write("HISTORY", Text);
        }

        public void Trace(string Text)
        {
            Write("TRACE", Text);
        }

        private void Write(string kind, string text)
        {
            if (_writer == null)
            {
                throw new COMException("The log is not open.", unchecked((int)0x80004005));
            }
            lock (_writer)
            {
                _writer.WriteLine("{0:yyyy-MM-dd HH:mm:ss.fff} {1,-7} {2}", DateTime.Now, kind, text);
            }
        }
    }

    /// <summary>RainbowFileIOClass: compresses and uncompresses files (zlib deflate).</summary>
    [ComVisible(true), ClassInterface(ClassInterfaceType.None)]
    public sealed class FileIO : ComStandIn, IRainbowFileIO
    {
        public FileIO() : base(typeof(_IRainbowFileIOEvents))
        {
        }

        public void Compress(string Source, string Destination, int Level)
        {
            using (FileStream input = File.OpenRead(Source))
            using (var output = new DeflaterOutputStream(File.Create(Destination), new Deflater(Level < 0 ? Deflater.DEFAULT_COMPRESSION : Math.Min(Level, Deflater.BEST_COMPRESSION))))
            {
                input.CopyTo(output);
            }
        }

        public void Uncompress(string Source, string Destination)
        {
            using (var input = new InflaterInputStream(File.OpenRead(Source)))
            using (FileStream output = File.Create(Destination))
            {
                input.CopyTo(output);
            }
        }
    }

    /// <summary>
    /// RainbowConfigClass (and the late-bound RainbowUtilitySrv.RainbowConfig): the host's serial
    /// ports as the device data lists them, and the host's font families.
    /// </summary>
    [ComVisible(true), ClassInterface(ClassInterfaceType.None), ProgId("RainbowUtilitySrv.RainbowConfig")]
    public sealed class Config : ComStandIn, IRainbowConfig2
    {
        public Config() : base(typeof(_IRainbowConfigEvents))
        {
        }

        /// <summary>
        /// Ports whose name starts with Prefix and whose number is at most MaxPort (0: any), as
        /// "name|number" entries; Separators holds the entry and the field separator.
        /// </summary>
        public string EnumAvailableCommPorts(string Prefix = "", short MaxPort = 0, string Separators = ",|")
        {
            string entry = Separators.Length > 0 ? Separators.Substring(0, 1) : ",";
            string field = Separators.Length > 1 ? Separators.Substring(1, 1) : "|";
            IEnumerable<KeyValuePair<string, int>> ports = ControllerDevice.Current.SerialPorts
                .Where(p => p.Key.StartsWith(Prefix ?? string.Empty, StringComparison.OrdinalIgnoreCase) && (MaxPort <= 0 || p.Value <= MaxPort));
            return string.Join(entry, ports.Select(p => p.Key + field + p.Value.ToString(CultureInfo.InvariantCulture)));
        }

        /// <summary>
        /// The installed font families, sorted; Name (when given) keeps those whose name starts with
        /// it, and FixPitch false leaves out the fixed-pitch ones. The character set is not known
        /// for a family here, so it does not filter.
        /// </summary>
        public Array EnumFontFamilies(short CharSet = 1, string Name = "", bool FixPitch = true)
        {
            using (var fonts = new InstalledFontCollection())
            {
                return fonts.Families
                    .Where(f => string.IsNullOrEmpty(Name) || f.Name.StartsWith(Name, StringComparison.OrdinalIgnoreCase))
                    .Where(f => FixPitch || !IsFixedPitch(f))
                    .Select(f => (object)f.Name)
                    .OrderBy(n => (string)n, StringComparer.OrdinalIgnoreCase)
                    .ToArray();
            }
        }

        private static bool IsFixedPitch(FontFamily family)
        {
            if (!family.IsStyleAvailable(FontStyle.Regular))
            {
                return false;
            }
            using (var font = new Font(family, 10))
            using (var bitmap = new Bitmap(1, 1))
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                return Math.Abs(g.MeasureString("iiii", font).Width - g.MeasureString("WWWW", font).Width) < 0.5;
            }
        }

        public void SetLocalTime(DateTime datetime, bool UpdateTimeZone = true) { throw new NotSupportedException(); }
        public DateTime GetLocalTime() { throw new NotSupportedException(); }
        public void SetSystemTime(DateTime datetime) { throw new NotSupportedException(); }
        public DateTime GetSystemTime() { throw new NotSupportedException(); }
        public DateTime ConvertSystemTimeToLocalTime(DateTime SystemTime, string TimeZone = "") { throw new NotSupportedException(); }
        public DateTime ConvertLocalTimeToSystemTime(DateTime LocalTime, string TimeZone = "") { throw new NotSupportedException(); }
        public void Reboot() { throw new NotSupportedException(); }
        public void RestartHTTPD() { throw new NotSupportedException(); }
    }

    /// <summary>RainbowUSBClass (and the late-bound RainbowUsbSrv.RainbowUSB): the USB devices attached.</summary>
    [ComVisible(true), ClassInterface(ClassInterfaceType.None), ProgId("RainbowUsbSrv.RainbowUSB")]
    public sealed class Usb : IRainbowUsbConfiguration
    {
        /// <summary>The ids of the attached devices, joined by Separator: the simulated device's when it has one.</summary>
        public string QueryDeviceIds(string Separator = ";")
        {
            // One device is simulated, so the list holds at most one id and no separator.
            return ControllerDevice.Current.UsbDeviceId ?? string.Empty;
        }

        public int GetStatus() { throw new NotSupportedException(); }
        public void Start() { throw new NotSupportedException(); }
        public void Stop() { throw new NotSupportedException(); }
        public void Reset() { throw new NotSupportedException(); }
        public void Cancel() { throw new NotSupportedException(); }
        public void Send(string Info, string Data) { throw new NotSupportedException(); }
        public string Receive(string Separator = "|", int Timeout = 0) { throw new NotSupportedException(); }
        public string SendRecv(string SendInfo, ref object Data, int Timeout = 0) { throw new NotSupportedException(); }
    }
}
