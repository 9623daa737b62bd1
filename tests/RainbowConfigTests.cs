/*
 * Checks ComConfig by setting its properties in the same order the settings control uses and
 * reading them back as one pipe-joined string, so every test compares the whole result at once.
 * xUnit builds a new instance for each test: the constructor makes a uniquely named temporary
 * directory and Dispose removes it with everything in it. Targets come from the shipped template
 * or from small XML files written into that directory. The tests change nested controls by name
 * and check three things: that the typed values reach the properties, that they reach the XML from
 * WriteSettings, and that a second ComConfig reads them back from that XML.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml.Linq;
using RainbowConfig;
using Xunit;
using Kind = RainbowConfig.ComConfig.ComKind;

namespace QuanoZa.Tests
{
    /// <summary>
    /// Drives ComConfig the way the Settings tab does (SettingsControl.Communication set, then get)
    /// and checks what the program's Connect gets: type, parameter, target string, authentication.
    /// </summary>
    public class RainbowConfigTests : IDisposable
    {
        /// <summary>
        /// The "N" format gives a GUID of 32 digits with no hyphens, so every test instance gets
        /// its own directory and no test reads another's file.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "RainbowConfigTests" + Guid.NewGuid().ToString("N"));

        public RainbowConfigTests()
        {
            Directory.CreateDirectory(_dir);
        }

        public void Dispose()
        {
            // Recursive delete is needed because ConfigFile leaves a file in the directory, and a
            // plain Delete throws on a directory that is not empty.
            Directory.Delete(_dir, true);
        }

        /// <summary>The targets file the program ships in its template folder.</summary>
        private static string TemplateFile => Path.GetFullPath(Path.Combine(Path.GetDirectoryName(new Uri(typeof(RainbowConfigTests).Assembly.CodeBase).LocalPath), "..", "..", "..", "QuanoZa", "Templates", "ComConfig.xml"));

        /// <summary>Targets with no serial or modem bit, so showing them needs no COM server.</summary>
        private string ConfigFile(params (string Name, int Id, int Mask)[] targets)
        {
            // Every call writes the same file name, so a second call in one test replaces the
            // first file.
            string file = Path.Combine(_dir, "ComConfig.xml");
            // Features is always written as 7, and the KNX and LON tests read back exactly 7.
            new XElement("Configuration", new XElement("Targets", targets.Select(t => new XElement("Target",
                new XElement("Name", t.Name), new XElement("Id", t.Id), new XElement("Mask", t.Mask), new XElement("Features", 7))))).Save(file);
            return file;
        }

        /// <summary>SettingsControl.Communication set, in its order.</summary>
        private static ComConfig Load(string configFile, string settings, int target, Kind kind, string ifPar, string ifType, string targetStr, string auth)
        {
            var c = new ComConfig();
            // The configuration file and settings are set before ReadSettings so that it has both
            // to work from. TargetType is set before CommunicationKind because the template test
            // shows that the kinds accepted depend on the chosen target.
            c.Authentication = auth;
            c.ConfigurationFile = configFile;
            c.Settings = settings;
            c.ReadSettings();
            c.TargetType = target;
            // Every test uses the same fixed value here, so only the target decides which kinds
            // are offered.
            c.AllowedCommunication = 255L;
            c.CommunicationKind = kind;
            c.InterfaceParameter = ifPar;
            c.InterfaceType = ifType;
            c.TargetString = targetStr;
            return c;
        }

        /// <summary>SettingsControl.Communication get, in its order: what the project stores for Connect.</summary>
        private static string Read(ComConfig c)
        {
            // string.Join calls ToString on each value, so the kind appears by its enum name, for
            // example "KindTcpip|0|PLC-A,4243|TCP|PLC-A|63|pw".
            return string.Join("|", c.CommunicationKind, c.TargetType, c.InterfaceParameter, c.InterfaceType, c.TargetString, c.Features, c.Authentication);
        }

        private static T Find<T>(Control c, string name) where T : Control
        {
            // Searching all children finds controls nested inside panels. Single throws if the
            // name is missing or appears twice, so a renamed control fails the test at once.
            return (T)c.Controls.Find(name, true).Single();
        }

        [Fact]
        public void TemplateTargetOffersOnlyTheKindsOfItsMask()
        {
            // Serial is requested for target 0, yet Tcpip comes back: a kind the target does not
            // offer is replaced. A later request for Modem is ignored the same way, while Usb is
            // accepted.
            using (var c = Load(TemplateFile, "", 0, Kind.KindSerial, "x", "x", "", ""))
            {
                Assert.Equal(Kind.KindTcpip, c.CommunicationKind);
                c.CommunicationKind = Kind.KindModem;
                Assert.Equal(Kind.KindTcpip, c.CommunicationKind);
                c.CommunicationKind = Kind.KindUsb;
                Assert.Equal(Kind.KindUsb, c.CommunicationKind);
                Assert.Equal(63u, c.Features);
            }
        }

        [Fact]
        public void SettingsXmlCarriesTheConnectionOverARestart()
        {
            string settings;
            using (var a = Load(TemplateFile, "", 0, Kind.KindTcpip, "plc-a,4243", "TCP", "plc-a", "pw"))
            {
                // As loaded, the host in the parameter and in the target string is upper-cased
                // ("plc-a" becomes "PLC-A"), but the password keeps its case.
                Assert.Equal("KindTcpip|0|PLC-A,4243|TCP|PLC-A|63|pw", Read(a));
                Find<ComboBox>(a, "cbTcpAddr").Text = "plc-b";
                Find<TextBox>(a, "tbTcpPort").Text = "4250";
                Find<TextBox>(a, "tbTcpAuth").Text = "secret";
                // Values typed into the controls come back exactly as typed, lower-case included.
                Assert.Equal("KindTcpip|0|plc-b,4250|TCP|plc-b|63|secret", Read(a));
                a.WriteSettings();
                settings = a.Settings;
            }
            // WriteSettings stores one Kind element for each interface under Interfacelist, and
            // the Tcpip entry keeps the parameter exactly as typed.
            var tcp = XDocument.Parse(settings).Root.Element("Interfacelist").Elements("Kind").Single(k => (string)k.Element("Name") == "Tcpip");
            Assert.Equal("plc-b,4250", (string)tcp.Element("Parameter"));
            using (var b = new ComConfig())
            {
                b.Authentication = "secret";
                b.ConfigurationFile = TemplateFile;
                b.Settings = settings;
                b.ReadSettings();
                b.TargetType = 0;
                b.CommunicationKind = Kind.KindTcpip;
                // A new instance reading the saved settings upper-cases the host again, as in the
                // first load.
                Assert.Equal("KindTcpip|0|PLC-B,4250|TCP|PLC-B|63|secret", Read(b));
                b.WriteSettings();
                // RecentHosts lists the newest host first: PLC-B, then PLC-A, then LOCALHOST.
                Assert.Equal(new[] { "PLC-B", "PLC-A", "LOCALHOST" }, XDocument.Parse(b.Settings).Root.Element("RecentHosts").Elements().Select(e => e.Value));
            }
        }

        [Fact]
        public void UsbDeviceListComesFromTheUsbServerAndKeepsTheTypedPassword()
        {
            // The USB server is the controller stand-in's, listing its device's id.
            ControllerStandIn.StandIn.Register();
            string id = ControllerStandIn.ControllerDevice.Current.UsbDeviceId;
            using (var c = Load(TemplateFile, "", 0, Kind.KindUsb, id, "USB", id, ""))
            {
                // The device list holds the registered device's id and a "not available" entry
                // after it.
                Assert.Equal(new[] { id, "not available" }, Find<ComboBox>(c, "cbUsbDevice").Items.Cast<object>().Select(o => o.ToString()));
                Assert.Equal("KindUsb|0|" + id + "|USB|" + id + "|63|", Read(c));
                Find<TextBox>(c, "tbUsbAuth").Text = "1234";
                Assert.Equal("KindUsb|0|" + id + "|USB|" + id + "|63|1234", Read(c));
            }
        }

        [Fact]
        public void SerialKindListsTheHostsPortsFromTheLateBoundServer()
        {
            // The late-bound server answers in-process here: releasing it must not end the list.
            ControllerStandIn.StandIn.Register();
            // Target 1 is used here because the template test shows that target 0 does not accept
            // Serial.
            using (var c = Load(TemplateFile, "", 1, Kind.KindSerial, "", "", "", ""))
            {
                Assert.Equal(Kind.KindSerial, c.CommunicationKind);
                Assert.Equal(new[] { "COM1", "COM3" }, Find<ComboBox>(c, "cbComPort").Items.Cast<object>().Select(o => o.ToString()));
            }
        }

        [Fact]
        public void AllowedTargetsLimitsTheTargetList()
        {
            // All three targets share one mask, so only AllowedTargets can hide one of them.
            using (var c = Load(ConfigFile(("A", 1, 0x22), ("B", 2, 0x22), ("C", 3, 0x22)), "", 2, Kind.KindTcpip, "h,1", "TCP", "h", ""))
            {
                Assert.Equal(2, c.TargetType);
                // The list is comma-separated and the space after the comma is accepted.
                c.AllowedTargets = "1, 3";
                Assert.Equal(new[] { "A", "C" }, Find<ComboBox>(c, "cbTarget").Items.Cast<object>().Select(o => o.ToString()));
                c.TargetType = 2;
                // Target 2 is no longer allowed, so setting it gives 1, the first allowed target.
                Assert.Equal(1, c.TargetType);
                c.TargetType = 3;
                Assert.Equal(3, c.TargetType);
            }
        }

        [Fact]
        public void KonnexAddressesTypedSurviveARestart()
        {
            string config = ConfigFile(("KNX", 5, 0x3A));
            string settings, ifPar;
            using (var a = Load(config, "", 5, Kind.KindKnx, "FFFF;0001;;;192.168.1.1", "KNX", "", ""))
            {
                Find<TextBox>(a, "tbLocAddr").Text = "1.2.3";
                Find<TextBox>(a, "tbRemAddr").Text = "0.10.5";
                // The dotted address area.line.device packs into four hex digits, with one digit
                // each for area and line and two for the device: "1.2.3" gives 1203 and "0.10.5"
                // gives 0A05. The target string keeps the remote address in dotted form.
                Assert.Equal("KindKnx|5|1203;0A05;;;192.168.1.1|KNX|0.10.5|7|", Read(a));
                Find<TextBox>(a, "tbLocAddr").Text = "1203h";
                // The hex form "1203h" gives the same local address as "1.2.3".
                Assert.Equal("KindKnx|5|1203;0A05;;;192.168.1.1|KNX|0.10.5|7|", Read(a));
                ifPar = a.InterfaceParameter;
                a.WriteSettings();
                settings = a.Settings;
            }
            using (var b = Load(config, settings, 5, Kind.KindKnx, ifPar, "KNX", "", ""))
            {
                Assert.Equal("KindKnx|5|1203;0A05;;;192.168.1.1|KNX|0.10.5|7|", Read(b));
            }
        }

        [Fact]
        public void LonFieldsAreWrittenBackInTheFormTheyAreRead()
        {
            // The LON server is the controller stand-in's, which lists the interface LON1.
            ControllerStandIn.StandIn.Register();
            using (var c = Load(ConfigFile(("LON", 5, 0x3A)), "", 5, Kind.KindLon, "LON1;0;12/3/4;0;34/5/6;49;*", "LON", "", ""))
            {
                // The target string is taken from the fifth field: "34/5/6" gives "5/6".
                Assert.Equal("KindLon|5|LON1;0;12/3/4;0;34/5/6;49;*|LON|5/6|7|", Read(c));
                Find<CheckBox>(c, "cbEchelon").Checked = true;
                Find<TextBox>(c, "tbLonDomain").Text = "AB";
                Find<TextBox>(c, "tbLonLocAddr").Text = "8/9";
                Find<TextBox>(c, "tbLonRemAddr").Text = "7/8";
                Find<TextBox>(c, "tbLonNrnId").Text = "0123456789AB";
                // Each control changes its own field. The check box sets the second field to 1,
                // the domain and local address form "AB/8/9", the id fills the fourth field and
                // the target string, and the remote address replaces the last two parts of
                // "34/5/6" while keeping "34".
                Assert.Equal("KindLon|5|LON1;1;AB/8/9;0123456789AB;34/7/8;49;*|LON|0123456789AB|7|", Read(c));
            }
        }
    }

}
