/*
 * Presents a target list, a list of communication kinds filtered by bit masks, and one group of
 * controls per kind (serial, TCP/IP, modem, two Konnex kinds, LON, USB), and keeps them in step
 * with a Data object. Data holds the targets read from an XML file and, for each kind, Type,
 * Parameter and Authentication strings that are carried as an XML string. GetInterfaceData parses
 * the stored strings into the controls, and SetInterfaceData writes them back; WriteSettings and
 * the InterfaceType and InterfaceParameter getters call SetInterfaceData. Choosing a target
 * rebuilds the kind list, and choosing a kind shows its group and asks late-bound COM servers for
 * ports, modems, interfaces or devices. The _init flag is raised while code fills controls so that
 * most change handlers stay quiet, and a BackgroundWorker polls USB devices until SearchDevices is
 * set false.
 */
using System;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace RainbowConfig
{
    [DesignerGenerated()]
    [Microsoft.VisualBasic.CompilerServices.OptionText()]
    public partial class ComConfig : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Created once in the constructor and never replaced. Its Config and Setting members are
        /// replaced by ReadSettings and by the Settings setter, so code always reads them through
        /// this field rather than keeping references.
        /// </summary>
        private readonly Data _data;
        /// <summary>
        /// True while code, rather than the user, fills controls: in GetInterfaceData and in
        /// DoFillUsb. Most change handlers test it and then skip Modified. DoFillUsb also refuses
        /// to run while it is set, which stops a poll result from rebuilding the USB list in the
        /// middle of a load.
        /// </summary>
        private bool _init;
        /// <summary>
        /// Checked by DoFillUsb together with _init. While it is true, no refill of the USB list
        /// happens.
        /// </summary>
        private bool _startup;
        /// <summary>
        /// Placeholder entry for the LON and USB lists when nothing real can be shown.
        /// SetInterfaceData, TargetString and mnuCopyUsb_Click compare the text against it, with
        /// exact case, and treat a match as "no device".
        /// </summary>
        private const string DeviceNotAvailDesc = "not available";
        /// <summary>
        /// Last accepted TCP host, kept in upper case by every handler except the paste handler.
        /// cbTcpAddr_SelectedIndexChanged compares against it to decide whether anything changed,
        /// and cbTcpAddr_LostFocus restores the box text from it.
        /// </summary>
        private string _tcpAddr;
        /// <summary>
        /// Auto-reset event that the polling loop in bgwUsb_DoWork waits on for up to 2000 ms
        /// between queries. Setting it, as SearchDevices does, ends the wait early, either to poll
        /// at once or to let the loop notice a cancellation.
        /// </summary>
        private readonly AutoResetEvent _readDevice;
        /// <summary>
        /// The device the user last picked. DoFillUsb reselects it by case-insensitive match after
        /// each refill, so the choice survives while the device is briefly absent. The TargetString
        /// setter can also assign it.
        /// </summary>
        private string _lastUsbDevice;
        /// <summary>
        /// Set only during DoFillUsb, so that the selection changes made by the refill (including
        /// selecting the placeholder) do not overwrite _lastUsbDevice.
        /// </summary>
        private bool _ignoreDeviceEvent;
        /// <summary>
        /// Cleared while the USB drop-down is open and set again when it closes. The worker thread
        /// reads it before each query and reports nothing while it is false, so the open list is
        /// not rebuilt under the user.
        /// </summary>
        private bool _fillUsb;
        /// <summary>
        /// Backing delegate for the Modified event. Handlers raise it with a null check, so raising
        /// with no subscribers does nothing.
        /// </summary>
        private ModifiedEventHandler ModifiedEvent;
        /// <summary>
        /// Backing field of Authentication, shared by the TCP/IP and USB groups. Whichever kind
        /// last supplied a value leaves it here, and GetInterfaceData shows it in both
        /// authentication boxes unless a stored parameter brings its own.
        /// </summary>
        private string _Authentication;

        /// <summary>
        /// Carries no arguments. A listener learns only that something changed and must read the
        /// properties to see what.
        /// </summary>
        public delegate void ModifiedEventHandler();

        /// <summary>
        /// Raised after user edits and also by some handlers that do not check _init, such as
        /// target, kind, COM port and Konnex address changes, so it can fire during loading as
        /// well.
        /// </summary>
        public event ModifiedEventHandler Modified
        {
            // Synchronized accessors lock on the instance while a handler is combined into or
            // removed from the delegate.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                ModifiedEvent += value;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                ModifiedEvent -= value;
            }
        }

        /// <summary>
        /// The order matters. The event and flag used by the USB worker exist before
        /// InitializeComponent wires the handlers, and _data must exist before the fill calls. With
        /// a new Data, the targets, kinds and recent lists are all empty, so these calls mostly
        /// leave the controls empty. ReadSettings repeats them once real data is loaded.
        /// </summary>
        public ComConfig()
        {
            _readDevice = new AutoResetEvent(false);
            _fillUsb = true;
            InitializeComponent();
            _data = new Data();
            // DesignMode depends on Site, which a designer assigns only after construction, so
            // this test is normally true here.
            if (!DesignMode)
            {
                SetHosts();
                SetMdmNumbers();
                SetTargetId();
                InitMisc();
                // Selects the target with id 0 if one is listed. The resulting selection change
                // runs InitComKind, which builds the kind list that the next line selects from.
                TargetType = 0;
                // Selects the serial entry only if the current target's mask offers it. Otherwise
                // the selection is left as it is.
                CommunicationKind = ComKind.KindSerial;
                GetInterfaceData();
            }
        }

        #region Konnex addresses

        /// <summary>
        /// Turns a 16-bit hex address into main.middle.sub form using 4, 4 and 8 bits. For example,
        /// "1203" is 4611; 4611/4096 = 1, 4611/256 = 18, and 18 mod 16 = 2; 4611 mod 256 = 3,
        /// giving "1.2.3". "FFFF" gives "15.15.255". Text that is not hex makes the conversion
        /// throw, and nothing here catches it. The callers feed it label text produced by
        /// GetKonnexHexAddr, which is hex or "FFFF".
        /// </summary>
        private string GetKonnexStrAddr(string addr)
        {
            // The "&H" prefix makes the VB conversion read the text as hexadecimal.
            long value = Conversions.ToLong("&H" + addr);
            long mainGroup = value / 4096L % 16L;
            long middleGroup = value / 256L % 16L;
            long subGroup = value % 256L;
            return Conversions.ToString(mainGroup) + "." + Conversions.ToString(middleGroup) + "." + Conversions.ToString(subGroup);
        }

        /// <summary>
        /// Inverse of GetKonnexStrAddr. It returns at least four hex digits, or "FFFF" when
        /// anything in the parsing throws. Both "/" and "." separate the groups, so "1/2/3" and
        /// "1.2.3" both give "1203".
        /// </summary>
        private static string GetKonnexHexAddr(string address)
        {
            string result;
            try
            {
                // "/." is split into its two characters, so either separator splits, and mixed
                // forms such as "1/2.3" also give three parts.
                string[] parts = address.Split("/.".ToCharArray());
                string hex;
                if (parts.Length >= 3)
                {
                    int mainGroup = Conversions.ToInteger(parts[0]);
                    int middleGroup = Conversions.ToInteger(parts[1]);
                    int subGroup = Conversions.ToInteger(parts[2]);
                    // The formula is main*4096 + middle*256 + sub, for example 1*4096 + 2*256 + 3
                    // = 4611, which is "1203". Non-numeric parts or a checked overflow throw and
                    // end in "FFFF".
                    hex = Conversion.Hex(checked(mainGroup * 256 * 16 + middleGroup * 256 + subGroup));
                }
                else
                {
                    // With fewer than three parts, a text containing "h" (case-insensitive) is
                    // taken as already hex. Left(address, pos - 1) keeps everything before the
                    // "h".
                    int pos = Strings.InStr(1, address, "h", CompareMethod.Text);
                    if (pos > 0)
                    {
                        hex = Strings.Left(address, pos - 1);
                    }
                    else
                    {
                        // A plain number is taken as the raw value, so "4611" also gives "1203".
                        // Text that cannot be converted throws and yields "FFFF".
                        hex = Conversion.Hex(address);
                    }
                }
                // Pads short results on the left to four digits, so "5" becomes "0005". Longer
                // results, such as "10000" from 16.0.0, are kept at full length.
                if (Strings.Len(hex) < 4)
                {
                    hex = Strings.Left("0000", 4 - Strings.Len(hex)) + hex;
                }
                result = hex;
            }
            catch (Exception)
            {
                // "FFFF" doubles as the error value. Shown through GetKonnexStrAddr it reads
                // 15.15.255, which is what the text box shows after invalid input loses focus.
                result = "FFFF";
            }
            return result;
        }

        #endregion

        #region Device lists

        /// <summary>
        /// Rebuilds the serial port list each time the serial kind is shown. Each item keeps the
        /// port number in ItemData, which GetInterfaceData matches against the stored type and
        /// SetInterfaceData writes out as "COM" plus two digits.
        /// </summary>
        private void InitSerPorts()
        {
            // Late-bound COM creation. The server's methods are called by name through
            // NewLateBinding, so their signatures are not checked at compile time.
            object config = Interaction.CreateObject("RainbowUtilitySrv.RainbowConfig", "");
            if (!Information.IsReference(config))
            {
                // Err.Raise throws, so a missing server surfaces as an exception in ShowKind and
                // the list is left untouched.
                Information.Err().Raise(1, null, "Config Object could not be created !", null, null);
                return;
            }
            // Clearing drops the current selection. Until a port is chosen again, SetInterfaceData
            // finds no selected item and keeps the stored type.
            cbComPort.Items.Clear();
            // The result is a list of entries separated by "," with "|" separating name and number
            // within an entry. For example, "COM1|1,COM3|3" becomes the items COM1 (1) and COM3
            // (3).
            string ports = Conversions.ToString(NewLateBinding.LateGet(config, null, "EnumAvailableCommPorts", new object[] { "COM", 50, ",|" }, null, null, null));
            if (!string.IsNullOrEmpty(ports))
            {
                foreach (string port in Strings.Split(ports, ",", -1, CompareMethod.Text))
                {
                    string[] fields = Strings.Split(port, "|", -1, CompareMethod.Text);
                    // Each entry must contain a "|" followed by an integer. Otherwise indexing the
                    // second field or converting it throws.
                    cbComPort.Items.Add(new ListItem(fields[0], Conversions.ToInteger(fields[1])));
                }
            }
            // Releases the runtime wrapper at once rather than waiting for garbage collection, so
            // the server is not held while the control stays open.
            if (Marshal.IsComObject(config)) Marshal.FinalReleaseComObject(config);
        }

        /// <summary>
        /// Refreshes the modem list from the TAPI server whenever the modem kind is shown. Entries
        /// have the same "name|number" shape as the serial ports, and matching in GetInterfaceData
        /// and SetInterfaceData uses the name.
        /// </summary>
        private void InitModemList()
        {
            object tapi = Interaction.CreateObject("RainbowUtilitySrv.RainbowTAPI", "");
            // Unlike InitSerPorts, the list is cleared before the creation check, so a failed
            // creation still leaves the list empty.
            cbModem.Items.Clear();
            if (!Information.IsReference(tapi))
            {
                Information.Err().Raise(1, null, "TAPI object could not be created !", null, null);
                return;
            }
            // The method must return an object array of strings. The cast and the loop rely on
            // that shape.
            object[] modems = (object[])NewLateBinding.LateGet(tapi, null, "EnumModems", new object[] { true }, null, null, null);
            foreach (object modem in modems)
            {
                string[] fields = Strings.Split(Conversions.ToString(modem), "|", -1, CompareMethod.Text);
                cbModem.Items.Add(new ListItem(fields[0], Conversions.ToInteger(fields[1])));
            }
            // An empty list disables the box.
            if (cbModem.Items.Count <= 0)
            {
                cbModem.Enabled = false;
            }
            if (Marshal.IsComObject(tapi)) Marshal.FinalReleaseComObject(tapi);
        }

        /// <summary>
        /// Collects the distinct local IP addresses of the Konnex IP devices found by a search, for
        /// the KIP kind's local IP box. The box is editable, so a stored address still shows when
        /// the search finds nothing.
        /// </summary>
        private void InitKonnexList()
        {
            object device = Interaction.CreateObject("RainbowKonnexSrv.RainbowKonnexDeviceConfigurationIP", "");
            if (!Information.IsReference(device))
            {
                Information.Err().Raise(1, null, "Konnex device object could not be created !", null, null);
                return;
            }
            try
            {
                // Remembers the addresses already added, so two devices reached through the same
                // local address give one entry.
                List<string> found = new List<string>();
                cbLocalIP.Items.Clear();
                if (Information.IsReference(device))
                {
                    // Start must come before SearchDevices and Stop after it. An exception in
                    // between skips Stop, is swallowed by the empty catch, and leaves whatever
                    // entries were added so far.
                    NewLateBinding.LateCall(device, null, "Start", new object[0], null, null, null, true);
                    object devices = NewLateBinding.LateGet(device, null, "SearchDevices", new object[0], null, null, null);
                    if (Information.IsReference(devices))
                    {
                        foreach (object item in (IEnumerable)devices)
                        {
                            string ip = Conversions.ToString(NewLateBinding.LateGet(item, null, "IpAddressLocal", new object[0], null, null, null));
                            if (found.IndexOf(ip) < 0)
                            {
                                cbLocalIP.Items.Add(ip);
                                found.Add(ip);
                            }
                        }
                    }
                    NewLateBinding.LateCall(device, null, "Stop", new object[0], null, null, null, true);
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                // A server answering in-process (as the late binder makes it here) is no COM object.
                if (Marshal.IsComObject(device)) Marshal.FinalReleaseComObject(device);
            }
        }

        /// <summary>
        /// Fills the LON interface list from a ";"-separated string. Any failure is swallowed, and
        /// the list then holds only the placeholder.
        /// </summary>
        private void InitLonList()
        {
            cbLonInterface.Items.Clear();
            try
            {
                object lon = Interaction.CreateObject("RainbowLonSrv.RainbowLon", "");
                if (Information.IsReference(lon))
                {
                    // For example, "LON1;LON2" gives two entries.
                    string interfaces = Conversions.ToString(NewLateBinding.LateGet(lon, null, "QueryInterfaces", new object[0], null, null, null));
                    if (!string.IsNullOrEmpty(interfaces))
                    {
                        foreach (string name in Strings.Split(interfaces, ";", -1, CompareMethod.Text))
                        {
                            cbLonInterface.Items.Add(name);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            // Keeps the list non-empty, so the fallback to index 0 in GetInterfaceData always has
            // something to select.
            if (cbLonInterface.Items.Count == 0)
            {
                cbLonInterface.Items.Add(DeviceNotAvailDesc);
            }
        }

        private void InitUsbList()
        {
            // Lists the USB devices once when the kind is shown; the worker started by
            // SearchDevices keeps the list current afterwards. As in InitLonList, a server that
            // cannot be created leaves only the placeholder entry.
            string devices = string.Empty;
            try
            {
                object usb = Interaction.CreateObject("RainbowUsbSrv.RainbowUSB", "");
                if (Information.IsReference(usb))
                {
                    devices = Conversions.ToString(NewLateBinding.LateGet(usb, null, "QueryDeviceIds", new object[0], null, null, null));
                    Marshal.FinalReleaseComObject(usb);
                }
            }
            catch (Exception)
            {
            }
            DoFillUsb(devices);
        }

        /// <summary>
        /// Rebuilds the USB list from a ";"-separated device string and reselects _lastUsbDevice.
        /// It is called from InitUsbList and, through ProgressChanged, from every poll, both on the
        /// UI thread. For example, with "A;B" and a last device of "b", B at index 1 is selected.
        /// With a last device of "C", the list becomes A, B and the placeholder, and the
        /// placeholder is selected.
        /// </summary>
        private void DoFillUsb(string devices)
        {
            // Skipping the refill while _init is set also prevents the refill from re-entering
            // itself, since the selection change below fires events.
            if (!_startup & !_init)
            {
                // Both flags stay raised for the whole rebuild. Clearing and selecting fire
                // SelectedIndexChanged, which must not change _lastUsbDevice, and DropDownClosed,
                // which must not raise Modified.
                _ignoreDeviceEvent = true;
                _init = true;
                int selected = -1;
                cbUsbDevice.Items.Clear();
                if (!string.IsNullOrEmpty(devices))
                {
                    foreach (string device in Strings.Split(devices, ";", -1, CompareMethod.Text))
                    {
                        int index = cbUsbDevice.Items.Add(device);
                        // With duplicate entries, the later match wins.
                        if (string.Equals(_lastUsbDevice, device, StringComparison.OrdinalIgnoreCase))
                        {
                            selected = index;
                        }
                    }
                }
                // The placeholder is appended whenever the remembered device is absent, even if
                // other devices are listed. The user's earlier choice is therefore not replaced by
                // a different device on its own.
                if (selected < 0)
                {
                    selected = cbUsbDevice.Items.Add(DeviceNotAvailDesc);
                }
                cbUsbDevice.SelectedIndex = selected;
                _init = false;
                _ignoreDeviceEvent = false;
            }
        }

        #endregion

        #region Initialisation

        /// <summary>
        /// A nonzero HideRemAddr in the configuration file hides the Konnex remote address text
        /// box, its labels and the hex label. Nothing here makes them visible again.
        /// </summary>
        private void InitMisc()
        {
            if (_data.Config.HideRemAddr != 0)
            {
                lblRemAddrName.Visible = false;
                tbRemAddr.Visible = false;
                lblRemAddr.Visible = false;
                lblKnxH2.Visible = false;
            }
        }

        /// <summary>
        /// Rebuilds the kind list for the selected target. It keeps the previous selection by
        /// position, not by kind. For example, with Serial, TCP/IP and Modem listed and Modem at
        /// index 2 selected, a new list of Serial and Modem makes 2 out of range, so index 0 is
        /// chosen.
        /// </summary>
        private void InitComKind()
        {
            int lastIndex = cbKind.SelectedIndex;
            cbKind.Items.Clear();
            // Needs a selected target. The item is cast and dereferenced without a null check.
            ListItem item = (ListItem)cbTarget.SelectedItem;
            int targetId = item.ItemData;
            Data.Configuration.Target target = _data.Config.FindTarget(targetId);
            if (target != null)
            {
                // Both masks must allow a kind. The bits are 1 serial, 2 TCP/IP, 4 modem, 8 both
                // Konnex kinds, 16 LON and 32 USB. For example, 0xFFFF & 5 = 5 lists Serial and
                // Modem. These bits differ from the ComKind values stored in ItemData.
                int mask = _data.ComMask & target.Mask;
                if ((mask & 1) != 0)
                {
                    cbKind.Items.Add(new ListItem("Serial", (int)ComKind.KindSerial));
                }
                if ((mask & 2) != 0)
                {
                    cbKind.Items.Add(new ListItem("TCP/IP", (int)ComKind.KindTcpip));
                }
                if ((mask & 4) != 0)
                {
                    cbKind.Items.Add(new ListItem("Modem", (int)ComKind.KindModem));
                }
                if ((mask & 8) != 0)
                {
                    cbKind.Items.Add(new ListItem("Konnex-USB (OCI700)", (int)ComKind.KindKnx));
                    cbKind.Items.Add(new ListItem("Konnex-IP", (int)ComKind.KindKip));
                }
                if ((mask & 16) != 0)
                {
                    cbKind.Items.Add(new ListItem("LON", (int)ComKind.KindLon));
                }
                if ((mask & 32) != 0)
                {
                    cbKind.Items.Add(new ListItem("USB", (int)ComKind.KindUsb));
                }
                // With a zero mask, the list stays empty and nothing is selected.
                if (mask > 0)
                {
                    // After Clear the selection is -1, so this assignment is always a change. It
                    // fires cbKind_SelectedIndexChanged and with it ShowKind, even when the same
                    // position is chosen again.
                    if (lastIndex >= cbKind.Items.Count | lastIndex < 0)
                    {
                        cbKind.SelectedIndex = 0;
                    }
                    else
                    {
                        cbKind.SelectedIndex = lastIndex;
                    }
                }
            }
        }

        /// <summary>
        /// Reads each stored kind that exists and parses its Type and Parameter into that kind's
        /// controls, independently of which kind is shown. A kind that is missing is skipped. The
        /// splits below index fields without length checks, so each parameter must have the shape
        /// SetInterfaceData and the defaults produce.
        /// </summary>
        private void GetInterfaceData()
        {
            // Suppresses Modified in the handlers that check _init. Handlers without the check,
            // such as the Konnex address boxes and CheckTcpList, may still raise it. The flag is
            // cleared only at the end.
            _init = true;
            int index = 0;

            Data.Settings.Kind kind = _data.Setting.FindKind("Serial");
            if (kind != null)
            {
                bool found = false;
                int port;
                // The port number is the last two characters of the type. "COM01" gives 1 and
                // "COM12" gives 12, while "COM5" gives "M5", which does not parse, so no port is
                // found.
                if (!string.IsNullOrEmpty(kind.Type) && int.TryParse(Strings.Right(kind.Type, 2), out port))
                {
                    for (index = 0; index <= cbComPort.Items.Count - 1; index++)
                    {
                        ListItem item = (ListItem)cbComPort.Items[index];
                        if (item.ItemData == port)
                        {
                            found = true;
                            break;
                        }
                    }
                }
                // When no port matches, a selection other than the first falls back to the first,
                // and no selection stays none.
                if (found)
                {
                    cbComPort.SelectedIndex = index;
                }
                else if (cbComPort.SelectedIndex > 0)
                {
                    cbComPort.SelectedIndex = 0;
                }
            }

            kind = _data.Setting.FindKind("Tcpip");
            if (kind != null)
            {
                // The format is "host,port[,auth]". For example, the default "localhost" gives
                // host LOCALHOST and port 4242, and leaves Authentication as it was.
                string[] parts = Strings.Split(kind.Parameter, ",", -1, CompareMethod.Text);
                if (parts.Length >= 1)
                {
                    // _tcpAddr is set before CheckTcpList so that it already holds the host the
                    // list check works with.
                    _tcpAddr = Strings.UCase(parts[0].Trim());
                    cbTcpAddr.Text = _tcpAddr;
                    // Puts a host not yet in the recent list at its front. This can raise Modified
                    // despite _init.
                    CheckTcpList();
                }
                if (parts.Length >= 2)
                {
                    tbTcpPort.Text = parts[1].Trim();
                }
                else
                {
                    tbTcpPort.Text = Data.DefaultIpPort.ToString();
                }
                if (parts.Length >= 3)
                {
                    Authentication = parts[2].Trim();
                }
                // A parameter written by SetInterfaceData has only two fields, so the box then
                // shows whatever Authentication already held.
                tbTcpAuth.Text = Authentication;
            }

            kind = _data.Setting.FindKind("Modem");
            if (kind != null)
            {
                bool found = false;
                cbMdmNum.Text = kind.Parameter.Trim();
                // The stored type is the modem name followed by DefaultModInterfacetype, whose
                // five characters are cut off here. For example, "Modem A,SIRA" gives "Modem A". A
                // type shorter than five characters makes the negative length throw.
                string modemName = Strings.Left(kind.Type, Strings.Len(kind.Type) - Strings.Len(Data.DefaultModInterfacetype)).Trim();
                if (cbModem.Items.Count > 0)
                {
                    for (index = 0; index <= cbModem.Items.Count - 1; index++)
                    {
                        ListItem item = (ListItem)cbModem.Items[index];
                        if (Operators.CompareString(item.Name, modemName, true) == 0)
                        {
                            found = true;
                            break;
                        }
                    }
                    if (found)
                    {
                        cbModem.SelectedIndex = index;
                    }
                }
                else
                {
                    cbModem.Enabled = false;
                }
            }

            kind = _data.Setting.FindKind("Konnex");
            if (kind != null)
            {
                string[] parts = Strings.Split(kind.Parameter, ";", -1, CompareMethod.Text);
                // The labels keep the hex form that SetKonnexData writes back, and the boxes show
                // the dotted form. Setting a box fires its TextChanged, which recomputes the label
                // from the box. For example, "FFFF" gives "15.15.255" and then "FFFF" again.
                lblLocAddr.Text = parts[0].Trim();
                tbLocAddr.Text = GetKonnexStrAddr(parts[0].Trim());
                lblRemAddr.Text = parts[1].Trim();
                tbRemAddr.Text = GetKonnexStrAddr(parts[1].Trim());
            }

            // The KIP kind shares the Konnex controls, so when both kinds exist its addresses
            // replace those just shown.
            kind = _data.Setting.FindKind("KIP");
            if (kind != null)
            {
                string[] parts = Strings.Split(kind.Parameter, ";", -1, CompareMethod.Text);
                lblLocAddr.Text = parts[0].Trim();
                tbLocAddr.Text = GetKonnexStrAddr(parts[0].Trim());
                lblRemAddr.Text = parts[1].Trim();
                tbRemAddr.Text = GetKonnexStrAddr(parts[1].Trim());
                // The fifth field is the local IP. The default parameter has five fields, so the
                // index exists for it.
                cbLocalIP.Text = parts[4].Trim();
            }

            kind = _data.Setting.FindKind("LON");
            if (kind != null)
            {
                bool found = false;
                // Field layout: interface;flag;domain/subnet/node;neuron
                // id;domain/subnet/node[;more]. For example, the default
                // "LON1;1;0/1/127;0;0/1/1;49;*" checks the box and shows domain 0, local 1/127,
                // neuron id 0 and remote 1/1. Fields after the fifth are not read here.
                string[] parts = Strings.Split(kind.Parameter, ";", -1, CompareMethod.Text);
                for (index = 0; index <= cbLonInterface.Items.Count - 1; index++)
                {
                    string name = cbLonInterface.Items[index].ToString().Trim();
                    if (Operators.CompareString(name, parts[0].Trim(), true) == 0)
                    {
                        found = true;
                        break;
                    }
                }
                if (found)
                {
                    cbLonInterface.SelectedIndex = index;
                }
                else if (cbLonInterface.Items.Count > 0)
                {
                    cbLonInterface.SelectedIndex = 0;
                }
                // Only "1" checks the box; any other text unchecks it.
                if (Operators.CompareString(parts[1].Trim(), "1", true) == 0)
                {
                    cbEchelon.Checked = true;
                }
                else
                {
                    cbEchelon.Checked = false;
                }
                // The stored local address holds the domain as its first part. The domain gets its
                // own box, and the other two parts form the local address box.
                string[] address = Strings.Split(parts[2].Trim(), "/", -1, CompareMethod.Text);
                tbLonDomain.Text = address[0].Trim();
                tbLonLocAddr.Text = address[1].Trim() + "/" + address[2].Trim();
                tbLonNrnId.Text = parts[3].Trim();
                // The remote domain is dropped here. SetInterfaceData takes it back from the
                // stored field.
                address = Strings.Split(parts[4].Trim(), "/", -1, CompareMethod.Text);
                tbLonRemAddr.Text = address[1].Trim() + "/" + address[2].Trim();
            }

            kind = _data.Setting.FindKind("USB");
            if (kind != null)
            {
                bool found = false;
                // The format is "device[,auth]". Selecting an entry while _ignoreDeviceEvent is
                // false also sets _lastUsbDevice through cbUsbDevice_SelectedIndexChanged.
                string[] parts = Strings.Split(kind.Parameter, ",", -1, CompareMethod.Text);
                string device = parts[0].Trim();
                for (index = 0; index <= cbUsbDevice.Items.Count - 1; index++)
                {
                    string name = cbUsbDevice.Items[index].ToString().Trim();
                    if (string.Equals(name, device, StringComparison.OrdinalIgnoreCase))
                    {
                        found = true;
                        break;
                    }
                }
                if (found)
                {
                    cbUsbDevice.SelectedIndex = index;
                }
                else if (cbUsbDevice.Items.Count > 0)
                {
                    cbUsbDevice.SelectedIndex = 0;
                }
                // Without a second field, the shared Authentication keeps its previous value.
                if (parts.Length > 1)
                {
                    Authentication = parts[1].Trim();
                }
                tbUsbAuth.Text = Authentication;
            }

            _init = false;
        }

        /// <summary>
        /// Counterpart of GetInterfaceData: writes the controls of the current kind back into its
        /// stored Kind, in the formats GetInterfaceData reads. The authentication typed for TCP/IP
        /// or USB goes into Kind.Authentication, which the InterfaceParameter getter hands on.
        /// </summary>
        private void SetInterfaceData()
        {
            // CommunicationKind falls back to serial when no kind is selected, so in that case the
            // serial kind is written.
            ComKind current = CommunicationKind;
            string name = GetNameFromKind(current);
            // A kind name that is unknown or not stored leaves every setting untouched.
            Data.Settings.Kind kind = string.IsNullOrEmpty(name) ? null : _data.Setting.FindKind(name);
            if (kind == null)
            {
                return;
            }
            string[] parts;
            ListItem item;
            switch (current)
            {
                case ComKind.KindSerial:
                    // "COM" and the port number in two digits, so "COM01" reads back as port 1.
                    item = (ListItem)cbComPort.SelectedItem;
                    if (item != null)
                    {
                        kind.Type = "COM" + item.ItemData.ToString("00");
                    }
                    // The serial parameters come from the configuration entry for the selected
                    // target. Without one, the stored parameter stays.
                    Data.Configuration.Parameter serPar = _data.Config.FindSerPar(TargetType);
                    if (serPar != null)
                    {
                        kind.Parameter = serPar.Value;
                    }
                    break;
                case ComKind.KindTcpip:
                    // Only host and port go into the parameter, for example "HOST,4242". The host
                    // is stored as typed; GetInterfaceData upper-cases it on reading.
                    kind.Parameter = cbTcpAddr.Text.Trim() + "," + tbTcpPort.Text.Trim();
                    kind.Authentication = tbTcpAuth.Text.Trim();
                    break;
                case ComKind.KindModem:
                    item = (ListItem)cbModem.SelectedItem;
                    if (item != null)
                    {
                        // Restores the suffix that GetInterfaceData cut off.
                        kind.Type = item.Name + Data.DefaultModInterfacetype;
                    }
                    kind.Parameter = cbMdmNum.Text.Trim();
                    break;
                case ComKind.KindKnx:
                case ComKind.KindKip:
                    // Both kinds share these controls and GetInterfaceData lets the KIP addresses
                    // win, so both get them; the local IP belongs to KIP only.
                    SetKonnexData(_data.Setting.FindKind("Konnex"), false);
                    SetKonnexData(_data.Setting.FindKind("KIP"), current == ComKind.KindKip);
                    break;
                case ComKind.KindLon:
                    parts = Strings.Split(kind.Parameter, ";", -1, CompareMethod.Text);
                    // Padding with Array.Resize adds null fields, which string.Join writes as
                    // empty, so a short stored parameter still gets all five fields.
                    if (parts.Length < 5)
                    {
                        Array.Resize(ref parts, 5);
                    }
                    // With no interface chosen, or the placeholder, the stored one is kept.
                    if (cbLonInterface.SelectedIndex >= 0 && !string.Equals(cbLonInterface.Text.Trim(), DeviceNotAvailDesc))
                    {
                        parts[0] = cbLonInterface.Text.Trim();
                    }
                    // The check box maps back to "1" or "0", the values GetInterfaceData reads.
                    parts[1] = cbEchelon.Checked ? "1" : "0";
                    // The domain box and the local box together give "domain/subnet/node". For
                    // example, 0 and "1/127" give "0/1/127".
                    parts[2] = tbLonDomain.Text.Trim() + "/" + tbLonLocAddr.Text.Trim();
                    parts[3] = tbLonNrnId.Text.Trim();
                    // The remote domain has no control; it is kept from the stored address.
                    parts[4] = Strings.Split(parts[4], "/", -1, CompareMethod.Text)[0].Trim() + "/" + tbLonRemAddr.Text.Trim();
                    // Fields after the fifth, such as "49;*" in the default, are kept, because the
                    // stored parameter was split and only the first five fields were replaced.
                    kind.Parameter = string.Join(";", parts);
                    break;
                case ComKind.KindUsb:
                    // Like TargetString, the placeholder gives no device.
                    string device = cbUsbDevice.Text.Trim();
                    kind.Parameter = string.Equals(device, DeviceNotAvailDesc) ? string.Empty : device;
                    kind.Authentication = tbUsbAuth.Text.Trim();
                    break;
            }
        }

        /// <summary>
        /// Writes the hex addresses from the labels into fields 1 and 2 of a Konnex parameter, and
        /// the local IP into field 5 if asked. Fields 3 and 4 are kept as stored.
        /// </summary>
        private void SetKonnexData(Data.Settings.Kind kind, bool localIp)
        {
            if (kind != null)
            {
                string[] parts = Strings.Split(kind.Parameter, ";", -1, CompareMethod.Text);
                if (parts.Length < 5)
                {
                    // The resize keeps index 4 valid, so a short stored parameter gains empty
                    // fields instead of throwing.
                    Array.Resize(ref parts, 5);
                }
                // The labels hold the hex form that the TextChanged handlers keep current. For
                // example, a box reading "1.2.3" leaves "1203" here.
                parts[0] = lblLocAddr.Text.Trim();
                parts[1] = lblRemAddr.Text.Trim();
                if (localIp)
                {
                    parts[4] = cbLocalIP.Text.Trim();
                }
                kind.Parameter = string.Join(";", parts);
            }
        }

        /// <summary>
        /// Rebuilds the target list from the configuration. Clearing drops the selection, and only
        /// the AllowedTargets setter selects a target again afterwards.
        /// </summary>
        private void SetTargetId()
        {
            cbTarget.Items.Clear();
            // AllowedTargets is a comma-separated list of target ids; unset lists every target.
            string allowed = _data.Config.AllowedTargets;
            foreach (Data.Configuration.Target target in _data.Config.Targets)
            {
                // For example, AllowedTargets "1, 3" loses its spaces, becomes {"1","3"}, and lets
                // only targets 1 and 3 through. The ids are compared as text.
                if (string.IsNullOrEmpty(allowed) || Array.IndexOf(Strings.Split(allowed.Replace(" ", ""), ",", -1, CompareMethod.Text), Conversions.ToString(target.Id)) >= 0)
                {
                    cbTarget.Items.Add(new ListItem(target.Name, target.Id));
                }
            }
        }

        /// <summary>
        /// Loads the recent host list into the TCP/IP combo box in stored order. GetHosts does the
        /// reverse.
        /// </summary>
        private void SetHosts()
        {
            cbTcpAddr.Items.Clear();
            foreach (string host in _data.Setting.RecentHosts)
            {
                cbTcpAddr.Items.Add(host);
            }
        }

        /// <summary>
        /// Copies the combo box items back in their order. CheckTcpList inserts new hosts at the
        /// front, so the most recent comes first.
        /// </summary>
        private void GetHosts()
        {
            _data.Setting.RecentHosts.Clear();
            for (int i = 0; i <= cbTcpAddr.Items.Count - 1; i++)
            {
                _data.Setting.RecentHosts.Add(Conversions.ToString(cbTcpAddr.Items[i]));
            }
        }

        /// <summary>
        /// Loads the recent telephone numbers. GetMdmNumbers writes them back.
        /// </summary>
        private void SetMdmNumbers()
        {
            cbMdmNum.Items.Clear();
            foreach (string number in _data.Setting.RecentMdmNum)
            {
                cbMdmNum.Items.Add(number);
            }
        }

        /// <summary>
        /// Copies the number list back. cbMdmNum_LostFocus appends new numbers at the end.
        /// </summary>
        private void GetMdmNumbers()
        {
            _data.Setting.RecentMdmNum.Clear();
            for (int i = 0; i <= cbMdmNum.Items.Count - 1; i++)
            {
                _data.Setting.RecentMdmNum.Add(Conversions.ToString(cbMdmNum.Items[i]));
            }
        }

        /// <summary>
        /// Shows only the group of the selected kind. Before that, it refreshes that kind's device
        /// list from its COM server; the serial, modem and USB servers are queried on every call.
        /// </summary>
        private void ShowKind()
        {
            gbxSerial.Visible = false;
            gbxTCPIP.Visible = false;
            gbxModem.Visible = false;
            gbxKonnex.Visible = false;
            gbxLON.Visible = false;
            gbxUSB.Visible = false;
            // Stops any USB polling first. The setter waits until the worker has ended, so a
            // hidden USB list is not refilled. A caller that wants polling sets SearchDevices
            // again after the kind is shown.
            SearchDevices = false;
            ListItem item = (ListItem)cbKind.SelectedItem;
            if (item != null)
            {
                switch ((ComKind)item.ItemData)
                {
                    case ComKind.KindSerial:
                        InitSerPorts();
                        gbxSerial.Visible = true;
                        break;
                    case ComKind.KindTcpip:
                        gbxTCPIP.Visible = true;
                        break;
                    case ComKind.KindModem:
                        InitModemList();
                        gbxModem.Visible = true;
                        break;
                    case ComKind.KindKnx:
                        gbxKonnex.Visible = true;
                        // The USB-connected Konnex kind has no local IP, so these two controls are
                        // hidden for it and shown again for KIP.
                        lblLocalIP.Visible = false;
                        cbLocalIP.Visible = false;
                        break;
                    case ComKind.KindKip:
                        InitKonnexList();
                        gbxKonnex.Visible = true;
                        lblLocalIP.Visible = true;
                        cbLocalIP.Visible = true;
                        break;
                    case ComKind.KindLon:
                        InitLonList();
                        gbxLON.Visible = true;
                        break;
                    case ComKind.KindUsb:
                        InitUsbList();
                        gbxUSB.Visible = true;
                        break;
                }
            }
            // Repaints at once, so the group change is visible before any slow follow-up work.
            Refresh();
        }

        #endregion

        #region Event handlers

        /// <summary>
        /// Modified comes first. InitComKind then reselects a kind and, through
        /// cbKind_SelectedIndexChanged, runs ShowKind.
        /// </summary>
        private void cbTarget_SelectedIndexChanged(object sender, EventArgs e)
        {
            ModifiedEvent?.Invoke();
            InitComKind();
        }

        private void cbKind_SelectedIndexChanged(object sender, EventArgs e)
        {
            ModifiedEvent?.Invoke();
            ShowKind();
        }

        private void cbComPort_SelectedIndexChanged(object sender, EventArgs e)
        {
            ModifiedEvent?.Invoke();
        }

        /// <summary>
        /// On leaving the box, the text is replaced by the dotted form of the label's hex value.
        /// For example, "1/2/3" becomes "1.2.3", and invalid input becomes "15.15.255". The
        /// replacement fires TextChanged once more.
        /// </summary>
        private void tbLocAddr_LostFocus(object sender, EventArgs e)
        {
            tbLocAddr.Text = GetKonnexStrAddr(lblLocAddr.Text);
        }

        /// <summary>
        /// Runs on every keystroke and keeps the hex label current. This is why SetKonnexData can
        /// read the labels instead of parsing the box.
        /// </summary>
        private void tbLocAddr_TextChanged(object sender, EventArgs e)
        {
            ModifiedEvent?.Invoke();
            lblLocAddr.Text = GetKonnexHexAddr(tbLocAddr.Text.Trim());
        }

        private void tbRemAddr_LostFocus(object sender, EventArgs e)
        {
            tbRemAddr.Text = GetKonnexStrAddr(lblRemAddr.Text.Trim());
        }

        private void tbRemAddr_TextChanged(object sender, EventArgs e)
        {
            ModifiedEvent?.Invoke();
            lblRemAddr.Text = GetKonnexHexAddr(tbRemAddr.Text.Trim());
        }

        private void cbModem_SelectedIndexChanged(object sender, EventArgs e)
        {
            ModifiedEvent?.Invoke();
        }

        /// <summary>
        /// Remembers a number when the box loses focus, compared case-insensitively after trimming.
        /// At ten entries, the tenth is removed before the new one is appended, so the list never
        /// exceeds ten. This handler does not raise Modified.
        /// </summary>
        private void cbMdmNum_LostFocus(object sender, EventArgs e)
        {
            bool found = false;
            for (int i = 0; i <= cbMdmNum.Items.Count - 1; i++)
            {
                if (Operators.CompareString(cbMdmNum.Items[i].ToString().Trim(), cbMdmNum.Text.Trim(), true) == 0)
                {
                    found = true;
                }
            }
            if (!found)
            {
                if (cbMdmNum.Items.Count >= 10)
                {
                    cbMdmNum.Items.RemoveAt(9);
                }
                cbMdmNum.Items.Add(cbMdmNum.Text.Trim());
            }
        }

        private void cbMdmNum_SelectedIndexChanged(object sender, EventArgs e)
        {
            ModifiedEvent?.Invoke();
        }

        /// <summary>
        /// Adds the upper-cased host to the front of the recent list unless an item equals it
        /// exactly after trimming. At ten entries, the last is dropped first, so ten remain. Blank
        /// text is ignored, and only an insertion raises Modified.
        /// </summary>
        private void CheckTcpList()
        {
            string host = Strings.UCase(cbTcpAddr.Text.Trim());
            if (!string.IsNullOrWhiteSpace(host))
            {
                bool found = false;
                for (int i = 0; i <= cbTcpAddr.Items.Count - 1; i++)
                {
                    if (string.Equals(cbTcpAddr.Items[i].ToString().Trim(), host))
                    {
                        found = true;
                    }
                }
                if (!found)
                {
                    if (cbTcpAddr.Items.Count >= 10)
                    {
                        cbTcpAddr.Items.RemoveAt(9);
                    }
                    cbTcpAddr.Items.Insert(0, host);
                    ModifiedEvent?.Invoke();
                }
            }
        }

        /// <summary>
        /// Acts only when a list item is selected. Typing has already set _tcpAddr to the
        /// upper-cased text, so this mostly restores the case: "host" with _tcpAddr "HOST" becomes
        /// "HOST". The host then enters the recent list.
        /// </summary>
        private void cbTcpAddr_LostFocus(object sender, EventArgs e)
        {
            if (!_init)
            {
                if (cbTcpAddr.SelectedItem != null)
                {
                    string host = Strings.UCase(cbTcpAddr.Text.Trim());
                    if (!string.Equals(host, _tcpAddr))
                    {
                        cbTcpAddr.Text = _tcpAddr;
                    }
                    CheckTcpList();
                }
            }
        }

        /// <summary>
        /// Choosing an entry makes it the current host. Modified is raised only when that host
        /// differs from the previous one.
        /// </summary>
        private void cbTcpAddr_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_init)
            {
                if (cbTcpAddr.SelectedItem != null)
                {
                    string host = Strings.UCase(cbTcpAddr.Text.Trim());
                    if (!string.Equals(host, _tcpAddr))
                    {
                        _tcpAddr = host;
                        ModifiedEvent?.Invoke();
                    }
                }
            }
        }

        /// <summary>
        /// TextUpdate fires for user typing, not for code that sets Text. So this tracks keystrokes
        /// only, upper-cased.
        /// </summary>
        private void cbTcpAddr_TextUpdate(object sender, EventArgs e)
        {
            if (!_init)
            {
                _tcpAddr = Strings.UCase(cbTcpAddr.Text.Trim());
                ModifiedEvent?.Invoke();
            }
        }

        /// <summary>
        /// Handler of the TCP/IP authentication box.
        /// </summary>
        private void tbTcpPIN_TextChanged(object sender, EventArgs e)
        {
            if (!_init)
            {
                ModifiedEvent?.Invoke();
            }
        }

        private void tbTcpPort_TextChanged(object sender, EventArgs e)
        {
            if (!_init)
            {
                ModifiedEvent?.Invoke();
            }
        }

        private void cbLonInterface_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_init)
            {
                ModifiedEvent?.Invoke();
            }
        }

        private void tbLonNrnId_TextChanged(object sender, EventArgs e)
        {
            if (!_init)
            {
                ModifiedEvent?.Invoke();
            }
        }

        /// <summary>
        /// tbLonNrnId_Validating
        /// </summary>
        private void tbLonNrnId_Validating(object sender, CancelEventArgs e)
        {
            // Mono validates all fields on closing, hidden ones too: only a typed change is checked.
            if (!tbLonNrnId.Modified)
            {
                return;
            }
            // Resetting Modified means the check and its message run once per edit, not on each
            // later validation.
            tbLonNrnId.Modified = false;
            tbLonNrnId.Text = tbLonNrnId.Text.Trim();
            // Empty or "0" means no neuron id. Anything else must be 12 hexadecimal characters,
            // such as "0123456789AB". Errors only show a message: e.Cancel is not set, the text is
            // kept, and Modified is still raised.
            if (tbLonNrnId.Text != "" & tbLonNrnId.Text != "0")
            {
                if (Strings.Len(tbLonNrnId.Text) != 12)
                {
                    Interaction.MsgBox("Error Illegal Neuron ID Length<" + tbLonNrnId.Text + ">", MsgBoxStyle.OkOnly, null);
                }
                else
                {
                    foreach (char digit in tbLonNrnId.Text)
                    {
                        if (!Uri.IsHexDigit(digit))
                        {
                            Interaction.MsgBox("Error Illegal char in Neuron ID <" + tbLonNrnId.Text + ">", MsgBoxStyle.OkOnly, null);
                            break;
                        }
                    }
                }
            }
            ModifiedEvent?.Invoke();
        }

        private void tbLonDomain_LostFocus(object sender, EventArgs e)
        {
            if (!_init)
            {
                ModifiedEvent?.Invoke();
            }
        }

        /// <summary>
        /// After trimming, the domain must be 2, 6 or 12 characters long. For example, "0" shows
        /// the message. Only a valid length raises Modified here, though TextChanged has already
        /// raised it for each keystroke.
        /// </summary>
        private void tbLonDomain_Validating(object sender, CancelEventArgs e)
        {
            if (!_init && tbLonDomain.Modified)
            {
                tbLonDomain.Modified = false;
                tbLonDomain.Text = tbLonDomain.Text.Trim();
                int length = Strings.Len(tbLonDomain.Text);
                if (length != 2 & length != 6 & length != 12)
                {
                    Interaction.MsgBox("Domain must be 2, 6 or 12 character", MsgBoxStyle.OkOnly, null);
                }
                else
                {
                    ModifiedEvent?.Invoke();
                }
            }
        }

        private void tbLonLocAddr_TextChanged(object sender, EventArgs e)
        {
            if (!_init)
            {
                ModifiedEvent?.Invoke();
            }
        }

        /// <summary>
        /// The local address must have exactly one "/", such as "1/127". "1/2/3" splits into three
        /// parts and shows the message. The parts themselves are not checked.
        /// </summary>
        private void tbLonLocAddr_Validating(object sender, CancelEventArgs e)
        {
            if (!_init && tbLonLocAddr.Modified)
            {
                tbLonLocAddr.Modified = false;
                string[] parts = Strings.Split(tbLonLocAddr.Text.Trim(), "/", -1, CompareMethod.Text);
                if (parts.Length != 2)
                {
                    Interaction.MsgBox("Error Local Address", MsgBoxStyle.OkOnly, null);
                }
                else
                {
                    ModifiedEvent?.Invoke();
                }
            }
        }

        private void tbLonRemAddr_TextChanged(object sender, EventArgs e)
        {
            if (!_init)
            {
                ModifiedEvent?.Invoke();
            }
        }

        /// <summary>
        /// Same single-"/" rule as the local address. A failure only shows a message, and the text
        /// stays as typed.
        /// </summary>
        private void tbLonRemAddr_Validating(object sender, CancelEventArgs e)
        {
            if (!_init && tbLonRemAddr.Modified)
            {
                tbLonRemAddr.Modified = false;
                string[] parts = Strings.Split(tbLonRemAddr.Text.Trim(), "/", -1, CompareMethod.Text);
                if (parts.Length != 2)
                {
                    Interaction.MsgBox("Error Remote Address", MsgBoxStyle.OkOnly, null);
                }
                else
                {
                    ModifiedEvent?.Invoke();
                }
            }
        }

        private void cbLocalIP_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_init)
            {
                ModifiedEvent?.Invoke();
            }
        }

        private void cbEchelon_CheckedChanged(object sender, EventArgs e)
        {
            if (!_init)
            {
                ModifiedEvent?.Invoke();
            }
        }

        private void tbLonDomain_TextChanged(object sender, EventArgs e)
        {
            if (!_init)
            {
                ModifiedEvent?.Invoke();
            }
        }

        /// <summary>
        /// Runs on the worker thread and creates its own COM object there. It loops until
        /// cancellation: it queries the devices while _fillUsb allows, then waits up to two seconds
        /// or until _readDevice is set.
        /// </summary>
        private void bgwUsb_DoWork(object sender, DoWorkEventArgs e)
        {
            object usb = Interaction.CreateObject("RainbowUsbSrv.RainbowUSB", "");
            BackgroundWorker worker = (BackgroundWorker)sender;
            while (!worker.CancellationPending)
            {
                if (_fillUsb)
                {
                    // ReportProgress passes the device string to bgwUsb_ProgressChanged on the UI
                    // thread. No control is touched from this thread.
                    worker.ReportProgress(0, NewLateBinding.LateGet(usb, null, "QueryDeviceIds", new object[0], null, null, null));
                }
                // The second check skips the two-second wait once cancellation is requested, so a
                // stop takes effect quickly.
                if (!worker.CancellationPending)
                {
                    _readDevice.WaitOne(2000);
                }
            }
            Marshal.FinalReleaseComObject(usb);
        }

        /// <summary>
        /// Runs on the thread that started the worker, which is the UI thread, so updating the
        /// combo box is allowed here.
        /// </summary>
        private void bgwUsb_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            DoFillUsb(Conversions.ToString(e.UserState));
        }

        private void bgwUsb_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
        }

        /// <summary>
        /// Pauses the poll reports while the list is open. The loop keeps running but skips the
        /// query.
        /// </summary>
        private void cbUsbDevice_DropDown(object sender, EventArgs e)
        {
            _fillUsb = false;
        }

        /// <summary>
        /// Resumes polling. Modified is raised when the chosen text differs, ignoring case, from
        /// the remembered device.
        /// </summary>
        private void cbUsbDevice_DropDownClosed(object sender, EventArgs e)
        {
            _fillUsb = true;
            if (!_init)
            {
                string device = cbUsbDevice.Text.Trim();
                if (!string.Equals(device, _lastUsbDevice, StringComparison.InvariantCultureIgnoreCase))
                {
                    ModifiedEvent?.Invoke();
                }
            }
        }

        /// <summary>
        /// Records a pick made by the user or by GetInterfaceData. Refills made by DoFillUsb are
        /// excluded by the flag.
        /// </summary>
        private void cbUsbDevice_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_ignoreDeviceEvent)
            {
                _lastUsbDevice = cbUsbDevice.Text.Trim();
            }
        }

        private void tbUsbAuth_TextChanged(object sender, EventArgs e)
        {
            if (!_init)
            {
                ModifiedEvent?.Invoke();
            }
        }

        /// <summary>
        /// Neither empty text nor the placeholder is copied.
        /// </summary>
        private void mnuCopyUsb_Click(object sender, EventArgs e)
        {
            if (!_init)
            {
                string device = cbUsbDevice.Text.Trim();
                if (!string.IsNullOrEmpty(device) & !string.Equals(device, DeviceNotAvailDesc))
                {
                    Clipboard.SetText(device);
                }
            }
        }

        /// <summary>
        /// The box gets focus before its text is set. Focus then moves to the group box, so the
        /// box's LostFocus handler runs with the pasted host. The pasted host is trimmed but not
        /// upper-cased.
        /// </summary>
        private void mnuPasteTcp_Click(object sender, EventArgs e)
        {
            if (!_init)
            {
                cbTcpAddr.Focus();
                if (Clipboard.ContainsText())
                {
                    _tcpAddr = Clipboard.GetText().Trim();
                    cbTcpAddr.Text = _tcpAddr;
                    ModifiedEvent?.Invoke();
                }
                gbxTCPIP.Focus();
            }
        }

        private void mnuCopyTcp_Click(object sender, EventArgs e)
        {
            string host = cbTcpAddr.Text.Trim();
            if (!string.IsNullOrEmpty(host))
            {
                Clipboard.SetText(host);
            }
        }

        /// <summary>
        /// FindStringExact ignores case. After removal, the item now at the same position is
        /// selected, or the first item when the last one was removed. For example, deleting C from
        /// A, B, C selects A, and deleting B selects C.
        /// </summary>
        private void mnuDelTcp_Click(object sender, EventArgs e)
        {
            string host = cbTcpAddr.Text.Trim();
            int index = cbTcpAddr.FindStringExact(host);
            if (index >= 0)
            {
                cbTcpAddr.Items.RemoveAt(index);
                if (index < cbTcpAddr.Items.Count)
                {
                    cbTcpAddr.SelectedIndex = index;
                }
                else if (cbTcpAddr.Items.Count > 0)
                {
                    cbTcpAddr.SelectedIndex = 0;
                }
                ModifiedEvent?.Invoke();
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Maps a kind to the name under which its settings are stored. FindKind compares these
        /// names ignoring case. KindNone gives an empty string, which callers treat as "no kind".
        /// </summary>
        private static string GetNameFromKind(ComKind kind)
        {
            string name = string.Empty;
            switch (kind)
            {
                case ComKind.KindSerial:
                    name = "Serial";
                    break;
                case ComKind.KindTcpip:
                    name = "Tcpip";
                    break;
                case ComKind.KindModem:
                    name = "Modem";
                    break;
                case ComKind.KindKnx:
                    name = "Konnex";
                    break;
                case ComKind.KindKip:
                    name = "KIP";
                    break;
                case ComKind.KindLon:
                    name = "LON";
                    break;
                case ComKind.KindUsb:
                    name = "USB";
                    break;
            }
            return name;
        }

        /// <summary>
        /// Writes the controls into the stored settings before returning the type, so reading it
        /// has a side effect. With serial and port 3 chosen, it returns "COM03". In design mode, it
        /// returns the kind name.
        /// </summary>
        public string InterfaceType
        {
            get
            {
                string name = GetNameFromKind(CommunicationKind);
                if (!DesignMode)
                {
                    SetInterfaceData();
                    if (!string.IsNullOrEmpty(name))
                    {
                        Data.Settings.Kind kind = _data.Setting.FindKind(name);
                        if (kind != null)
                        {
                            name = kind.Type;
                        }
                    }
                }
                return name;
            }

            // Replaces the stored type of the current kind and reloads every group from the
            // settings.
            set
            {
                if (!DesignMode)
                {
                    string name = GetNameFromKind(CommunicationKind);
                    if (!string.IsNullOrEmpty(name))
                    {
                        Data.Settings.Kind kind = _data.Setting.FindKind(name);
                        if (kind != null)
                        {
                            kind.Type = value;
                            kind.Print();
                            GetInterfaceData();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Like InterfaceType, this first writes the controls back. It also copies the kind's
        /// Authentication into the Authentication property. For TCP/IP, it returns, for example,
        /// "HOST,4242".
        /// </summary>
        public string InterfaceParameter
        {
            get
            {
                string name = GetNameFromKind(CommunicationKind);
                if (!DesignMode)
                {
                    SetInterfaceData();
                    if (!string.IsNullOrEmpty(name))
                    {
                        Data.Settings.Kind kind = _data.Setting.FindKind(name);
                        if (kind != null)
                        {
                            name = kind.Parameter;
                            Authentication = kind.Authentication;
                            kind.Print();
                        }
                    }
                }
                return name;
            }

            // The trimmed value replaces the stored parameter, and all controls are reloaded from
            // it. It must have the field layout GetInterfaceData expects for the kind, or the
            // parsing there throws.
            set
            {
                if (!DesignMode)
                {
                    string name = GetNameFromKind(CommunicationKind);
                    if (!string.IsNullOrEmpty(name))
                    {
                        Data.Settings.Kind kind = _data.Setting.FindKind(name);
                        if (kind != null)
                        {
                            kind.Parameter = value.Trim();
                            kind.Print();
                            GetInterfaceData();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Read by ReadSettings. It must be set before that call; null or empty selects the default
        /// path.
        /// </summary>
        public string ConfigurationFile
        {
            get
            {
                return _data.ConfigFile;
            }

            set
            {
                _data.ConfigFile = value;
            }
        }

        /// <summary>
        /// Carries only the per-kind settings and recent lists, not the target configuration. The
        /// getter does not read the controls, so call WriteSettings first. Setting it replaces the
        /// data and adds missing default kinds, and the controls change only on the next
        /// ReadSettings.
        /// </summary>
        [Browsable(false)]
        public string Settings
        {
            get
            {
                return _data.SettingsXml;
            }

            set
            {
                _data.SettingsXml = value;
            }
        }

        /// <summary>
        /// Order matters: SetInterfaceData stores the current kind, then the two recent lists are
        /// copied into the settings.
        /// </summary>
        public void WriteSettings()
        {
            SetInterfaceData();
            GetHosts();
            GetMdmNumbers();
        }

        /// <summary>
        /// Loads the configuration file, where a malformed file throws. It then ensures the default
        /// kinds exist, refills lists and targets, and loads the controls. It does not select a
        /// target, so the kind list is rebuilt only when a target is selected.
        /// </summary>
        public void ReadSettings()
        {
            _data.ReadConfiguration();
            _data.ReadSettings();
            SetHosts();
            SetMdmNumbers();
            SetTargetId();
            InitMisc();
            GetInterfaceData();
        }

        /// <summary>
        /// The checked cast throws OverflowException for values outside the int range. A new mask
        /// takes effect when InitComKind next runs, for example after a target change.
        /// </summary>
        public long AllowedCommunication
        {
            get
            {
                return _data.ComMask;
            }

            set
            {
                _data.ComMask = checked((int)value);
            }
        }

        /// <summary>
        /// Selecting the first target triggers InitComKind, so the kind list follows the new target
        /// set.
        /// </summary>
        public string AllowedTargets
        {
            set
            {
                _data.Config.AllowedTargets = value;
                SetTargetId();
                if (cbTarget.Items.Count > 0)
                {
                    cbTarget.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// With nothing selected, the getter reports serial. The setter selects the entry whose
        /// ItemData equals the value; with no match, the selection stays as it is.
        /// </summary>
        public ComKind CommunicationKind
        {
            get
            {
                ListItem item = (ListItem)cbKind.SelectedItem;
                if (item == null)
                {
                    return ComKind.KindSerial;
                }
                return (ComKind)item.ItemData;
            }

            set
            {
                for (int i = 0; i <= cbKind.Items.Count - 1; i++)
                {
                    ListItem item = (ListItem)cbKind.Items[i];
                    if (item.ItemData == (int)value)
                    {
                        cbKind.SelectedIndex = i;
                    }
                }
            }
        }

        /// <summary>
        /// Shared by TCP/IP and USB. It is filled from the stored data by GetInterfaceData and by
        /// the InterfaceParameter getter.
        /// </summary>
        public string Authentication
        {
            get
            {
                return _Authentication;
            }

            set
            {
                _Authentication = value;
            }
        }

        /// <summary>
        /// Zero when no target is selected or the id is not in the configuration.
        /// </summary>
        public uint Features
        {
            get
            {
                uint features = 0;
                ListItem item = (ListItem)cbTarget.SelectedItem;
                if (item != null)
                {
                    Data.Configuration.Target target = _data.Config.FindTarget(item.ItemData);
                    if (target != null)
                    {
                        features = target.Features;
                    }
                }
                return features;
            }
        }

        /// <summary>
        /// Zero when nothing is selected. The setter selects the first target with the given id,
        /// and an unknown id changes nothing.
        /// </summary>
        public int TargetType
        {
            get
            {
                ListItem item = (ListItem)cbTarget.SelectedItem;
                int targetId = 0;
                if (item != null)
                {
                    targetId = item.ItemData;
                }
                return targetId;
            }

            set
            {
                for (int i = 0; i <= cbTarget.Items.Count - 1; i++)
                {
                    ListItem item = (ListItem)cbTarget.Items[i];
                    if (item.ItemData == value)
                    {
                        cbTarget.SelectedIndex = i;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Gives the address to show for the current kind. For LON, a neuron id other than empty or
        /// "0" wins; otherwise the remote address is used, for example "1/1".
        /// </summary>
        public string TargetString
        {
            get
            {
                string target;
                switch (CommunicationKind)
                {
                    case ComKind.KindSerial:
                        target = cbComPort.Text.Trim();
                        break;
                    case ComKind.KindTcpip:
                        target = cbTcpAddr.Text.Trim();
                        break;
                    case ComKind.KindModem:
                        target = cbMdmNum.Text.Trim();
                        break;
                    case ComKind.KindKnx:
                    case ComKind.KindKip:
                        target = tbRemAddr.Text.Trim();
                        break;
                    case ComKind.KindUsb:
                        target = cbUsbDevice.Text.Trim();
                        if (string.Equals(target, DeviceNotAvailDesc))
                        {
                            target = string.Empty;
                        }
                        break;
                    case ComKind.KindLon:
                        {
                            string nrnId = tbLonNrnId.Text.Trim();
                            if (string.Equals(nrnId, "0") | string.IsNullOrEmpty(nrnId))
                            {
                                target = tbLonRemAddr.Text.Trim();
                            }
                            else
                            {
                                target = nrnId;
                            }
                            break;
                        }
                    default:
                        target = "????";
                        break;
                }
                return target;
            }

            // Only TCP/IP and USB take a value. For USB, only _lastUsbDevice changes, and the list
            // selects it on the next refill. Modified fires only when the value differs, ignoring
            // case.
            set
            {
                bool changed = false;
                switch (CommunicationKind)
                {
                    case ComKind.KindTcpip:
                        if (!string.Equals(cbTcpAddr.Text.Trim(), value, StringComparison.OrdinalIgnoreCase))
                        {
                            changed = true;
                        }
                        cbTcpAddr.Text = value;
                        break;
                    case ComKind.KindUsb:
                        if (!string.Equals(_lastUsbDevice, value, StringComparison.OrdinalIgnoreCase))
                        {
                            changed = true;
                        }
                        _lastUsbDevice = value;
                        break;
                }
                if (changed)
                {
                    ModifiedEvent?.Invoke();
                }
            }
        }

        /// <summary>
        /// The getter reports whether the worker runs. Setting true starts it, or wakes it for an
        /// immediate poll.
        /// </summary>
        public bool SearchDevices
        {
            get
            {
                return bgwUsb.IsBusy;
            }

            set
            {
                if (value)
                {
                    if (bgwUsb.IsBusy)
                    {
                        _readDevice.Set();
                    }
                    else
                    {
                        bgwUsb.RunWorkerAsync();
                    }
                }
                else
                {
                    // IsBusy turns false only after the completion reaches the UI thread, which
                    // DoEvents allows. The cancel request and the wake-up are repeated on each
                    // pass until the worker has ended.
                    while (bgwUsb.IsBusy)
                    {
                        bgwUsb.CancelAsync();
                        _readDevice.Set();
                        Application.DoEvents();
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Holds the target configuration from the XML file, the per-kind settings carried as an
        /// XML string, the allowed-kinds mask, and the configuration file name. The constants are
        /// the defaults that AddKinds stores.
        /// </summary>
        [Microsoft.VisualBasic.CompilerServices.OptionText()]
        public class Data
        {

            // ======================================================================================
            // ======================================================================================

            #region Config-Data

            /// <summary>Per Default wird die folgende Datei als Targetliste geladen.</summary>
            public const string DefaultConfigFile = "ComConfig.xml";

            // Interface default values
            /// <summary>Communication type ("Serial").</summary>
            public const string DefaultSerInterfacetype = "COM01";
            /// <summary>Communication type ("TCPIP").</summary>
            public const string DefaultIpInterfacetype = "TCP";
            /// <summary>Communication type ("Modem").</summary>
            public const string DefaultModInterfacetype = ",SIRA";
            /// <summary>Communication type ("KNX").</summary>
            public const string DefaultKnxInterfacetype = "KNX";
            /// <summary>Communication type ("KIP").</summary>
            public const string DefaultKipInterfacetype = "KIP";
            /// <summary>Communication type ("LON").</summary>
            public const string DefaultLonInterfacetype = "LON";
            /// <summary>Communication type ("USB").</summary>
            public const string DefaultUsbInterfacetype = "USB";

            /// <summary>Communication parameters ("Serial").</summary>
            public const string DefaultSerInterfacepar = "57600,8,1,N,1";
            /// <summary>Communication parameters ("KNX").</summary>
            public const string DefaultKnxInterfacepar = "FFFF;0001;;;192.168.1.1";
            /// <summary>Communication parameters ("TCPIP").</summary>
            public const string DefaultIpInterfacepar = "localhost";
            /// <summary>Communication parameters ("Modem").</summary>
            public const string DefaultModInterfacepar = "+49 ???";
            /// <summary>Communication parameters ("LON").</summary>
            public const string DefaultLonInterfacepar = "LON1;1;0/1/127;0;0/1/1;49;*";
            /// <summary>Communication parameters ("USB").</summary>
            public const string DefaultUsbInterfacepar = "USB001";
            /// <summary>TCP/IP port.</summary>
            public const int DefaultIpPort = 4242;

            /// <summary>
            /// Serialized with XmlSerializer. The public fields are written, and so is the public
            /// read/write AllowedTargets property, so the allowed list can come from the file.
            /// </summary>
            [Serializable()]
            [OptionText()]
            public class Configuration
            {

                // ======================================================================================
                // ======================================================================================

                #region Configuration

                /// <summary>List of supported target machines.</summary>
                public List<Target> Targets;

                /// <summary>Optional parameters for specific serial targets.</summary>
                public List<Parameter> Serial;

                /// <summary>Hide the remote address field.</summary>
                public int HideRemAddr;

                /// <summary>Constructor.</summary>
                public Configuration()
                {
                    Targets = new List<Target>();
                    Serial = new List<Parameter>();
                    HideRemAddr = 0;
                }

                /// <summary>
                /// Scratch value for the finder predicates. It is set just before each Find, so the
                /// lookups must not overlap.
                /// </summary>
                private int _idFind;

                private string _targetId;

                private bool TargetFinder(Target target)
                {
                    return (target.Id == _idFind);
                }

                /// <summary>Returns the target with specified id from the list.</summary>
                /// <param name="id"> - id of target to find.</param>
                /// <returns>Target structure of specified target or null.</returns>
                internal Target FindTarget(int id)
                {
                    // Returns the first target with that id, or null.
                    _idFind = id;
                    return Targets.Find(TargetFinder);
                }

                private bool SerParFinder(Parameter serPar)
                {
                    return (serPar.Target == _idFind);
                }

                /// <summary>Returns the parameter with specified id from the list.</summary>
                /// <param name="id"> - id of target to find.</param>
                /// <returns>Parameter structure of specified target or null.</returns>
                internal Parameter FindSerPar(int id)
                {
                    // Looked up by target id, for the serial parameters of SetInterfaceData.
                    _idFind = id;
                    return Serial.Find(SerParFinder);
                }

                /// <summary>Serialize this list.</summary>
                /// <param name="file">Serializes the object into the specified file.</param>
                internal void XmlSerializeFile(string file)
                {
                    // Test if the file exists and if it can be written...
                    try
                    {
                        // Returns without writing when the folder does not exist, and creates an
                        // empty file when the file is missing. Errors are recorded in the VB error
                        // state and rethrown.
                        if (!string.IsNullOrEmpty(file))
                        {
                            FileInfo f = new FileInfo(file);
                            if (!f.Directory.Exists)
                            {
                                // The path up to the file does not even exist...
                                return;
                            }
                            if (!f.Exists)
                            {
                                f.Create().Close();
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        ProjectData.SetProjectError(ex);
                        Exception exc = ex;
                        throw;
                    }

                    if (!string.IsNullOrEmpty(file))
                    {
                        StreamWriter xw;
                        XmlSerializer xs = new XmlSerializer(typeof(Configuration));
                        // StreamWriter replaces the whole file with the serialized configuration.
                        xw = new StreamWriter(file);
                        xs.Serialize(xw, this);
                        xw.Flush();
                        xw.Close();
                    }
                }

                /// <summary>Deserializes this object from the specified file.</summary>
                /// <param name="file">The file must contain well-formed XML; a missing file yields an empty configuration.</param>
                /// <exception cref="System.Exception">Deserialization failed. This might be caused by a wrongly constructed XML file. Solution: remove the XML file or complete it so it satisfies the schema.</exception>
                internal static Configuration XmlDeserializeFile(string file)
                {
                    object XmlDeserializeFile = new Configuration();

                    try
                    {
                        // A missing file gives an empty configuration with no targets. A null or
                        // empty name passes this test, and the StreamReader below then throws.
                        if (!string.IsNullOrEmpty(file) && !File.Exists(file))
                        {
                            return (Configuration)XmlDeserializeFile;
                        }
                    }
                    catch (Exception ex)
                    {
                        ProjectData.SetProjectError(ex);
                        Exception exc = ex;
                        throw;
                    }

                    XmlSerializer xs = new XmlSerializer(typeof(Configuration));
                    StreamReader sr = new StreamReader(file);
                    XmlDeserializeFile = xs.Deserialize(sr);
                    sr.Close();

                    return (Configuration)XmlDeserializeFile;
                }

                /// <summary>Deserializes this object from the specified string.</summary>
                /// <param name="xml">The string must contain any well-formed XML.</param>
                /// <returns></returns>
                /// <exception cref="System.Exception">Deserialization failed. This might be caused by a wrongly constructed XML file. Solution: remove the XML file or complete it so it satisfies the schema.</exception>
                internal static Configuration XmlDeserializeString(string xml)
                {
                    XmlSerializer xs;
                    object XmlDeserializeString = new Configuration();
                    // Empty input gives a fresh configuration without targets.
                    if (string.IsNullOrEmpty(xml))
                        return (Configuration)XmlDeserializeString;
                    xs = new XmlSerializer(typeof(Configuration));
                    StringReader sr = new StringReader(xml);
                    XmlDeserializeString = xs.Deserialize(sr);
                    sr.Close();
                    return (Configuration)XmlDeserializeString;
                }

                public string AllowedTargets
                {
                    get {
                        return _targetId;
                    }

                    // An empty string leaves the previous list in place, and a null value throws
                    // on Length.
                    set {
                        if ((value.Length > 0))
                        {
                            _targetId = value;
                        }
                    }
                }

                #endregion

                /// <summary>Data of one specific machine.</summary>
                [OptionText()]
                public class Target
                {

                    #region Target

                    public string Name;
                    /// <summary>
                    /// Id -1 from the parameterless constructor matches no real target.
                    /// </summary>
                    public int Id;
                    /// <summary>
                    /// Uses the same bits that InitComKind tests: 1, 2, 4, 8, 16 and 32.
                    /// </summary>
                    public int Mask;
                    public uint Features;

                    public Target()
                    {
                        Name = string.Empty;
                        Id = -1;
                        Mask = 0;
                        Features = 0;
                    }

                    public Target(string name, int id, int mask, uint features)
                    {
                        Name = name;
                        Id = id;
                        Mask = mask;
                        Features = features;
                    }

                    public void Print()
                    {
                    }

                    #endregion

                }

                /// <summary>Optional parameters for specific targets.</summary>
                [OptionText()]
                public class Parameter
                {

                    #region Target Parameter

                    /// <summary>ID of target for which to use this parameter.</summary>
                    public int Target;
                    /// <summary>Parameter value.</summary>
                    public string Value;

                    /// <summary>
                    /// Target -1 matches no real target id. The value falls back to the serial
                    /// default parameters.
                    /// </summary>
                    public Parameter()
                    {
                        this.Target = -1;
                        Value = DefaultSerInterfacepar;
                    }

                    public Parameter(int target, string value)
                    {
                        this.Target = target;
                        Value = value;
                    }

                    public void Print()
                    {
                    }

                    #endregion

                }

            }

            #endregion

            // ======================================================================================
            // ======================================================================================

            #region Settings-Data

            [Serializable()]
            [OptionText()]
            public class Settings
            {

                #region Settings

                /// <summary>Interface types and parameters.</summary>
                public List<Kind> Interfacelist;

                /// <summary>List of recently used telephone numbers.</summary>
                public List<string> RecentMdmNum;

                /// <summary>List of recently used hostnames.</summary>
                public List<string> RecentHosts;

                /// <summary>Constructor.</summary>
                public Settings()
                {
                    Interfacelist = new List<Kind>();
                    RecentMdmNum = new List<string>();
                    RecentHosts = new List<string>();
                }

                /// <summary>Add known interfaces to this list.</summary>
                public void AddKinds()
                {
                    // Adds each default kind only when no kind with that name exists, so values
                    // loaded from XML win. KIP starts with the same default parameter as Konnex.
                    AddKind("Serial", DefaultSerInterfacepar, DefaultSerInterfacetype, string.Empty);
                    AddKind("Tcpip", DefaultIpInterfacepar, DefaultIpInterfacetype, string.Empty);
                    AddKind("Modem", DefaultModInterfacepar, DefaultModInterfacetype, string.Empty);
                    AddKind("Konnex", DefaultKnxInterfacepar, DefaultKnxInterfacetype, string.Empty);
                    AddKind(DefaultKipInterfacetype, DefaultKnxInterfacepar, DefaultKipInterfacetype, string.Empty);
                    AddKind(DefaultLonInterfacetype, DefaultLonInterfacepar, DefaultLonInterfacetype, string.Empty);
                    AddKind(DefaultUsbInterfacetype, DefaultUsbInterfacepar, DefaultUsbInterfacetype, string.Empty);
                }

                private string _nameFind;

                private bool KindFinder(Kind kind)
                {
                    // The match ignores case, so "usb" finds "USB".
                    return (Operators.CompareString(kind.Name, _nameFind, true) == 0);
                }

                /// <summary>Add a specified interface to this list.</summary>
                /// <param name="name">Name of interface.</param>
                /// <param name="parameter"> - parameters of interface.</param>
                /// <param name="type"> - type of interface.</param>
                public void AddKind(string name, string parameter, string type, string auth)
                {
                    // The first kind stored under a name wins; later additions with the same name
                    // are ignored.
                    _nameFind = name;
                    if (!Interfacelist.Exists(KindFinder))
                    {
                        object tmpParam = new Kind(name, parameter, type, auth);
                        Interfacelist.Add((Kind)tmpParam);
                    }
                }

                /// <summary>Returns the interface with the given specification.</summary>
                /// <param name="name"> - name of interface to find.</param>
                /// <returns>Interface structure found or null.</returns>
                internal Kind FindKind(string name)
                {
                    // Returns null when no kind has that name; every caller checks for that.
                    _nameFind = name;
                    return Interfacelist.Find(KindFinder);
                }

                /// <summary>Serialize this list.</summary>
                /// <param name="file">Serializes the object into the specified file.</param>
                internal void XmlSerializeFile(string file)
                {
                    if (!string.IsNullOrEmpty(file)) {
                        using (StreamWriter xw = new StreamWriter(file)) {
                            XmlSerializer xs = new XmlSerializer(typeof(Settings));
                            xs.Serialize(xw, this);
                        }
                    }
                }

                /// <summary>
                /// Returns the XML as a string typed object; SettingsXml converts it.
                /// </summary>
                internal object XmlSerializeString()
                {
                    XmlSerializer xs = new XmlSerializer(typeof(Settings));
                    StringWriter sw = new StringWriter();
                    xs.Serialize(sw, this);
                    return sw.ToString();
                }

                /// <summary>Deserializes this object from the specified file.</summary>
                /// <param name="file">The file must contain well-formed XML; a missing file yields empty settings.</param>
                /// <exception cref="System.Exception">Deserialization failed. This might be caused by a wrongly constructed XML file. Solution: remove the XML file or complete it so it satisfies the schema.</exception>
                internal static Settings XmlDeserializeFile(string file)
                {
                    object XmlDeserializeFile = new Settings();
                    try
                    {
                        // A missing file gives empty settings without the default kinds, unlike
                        // XmlDeserializeString.
                        if (!string.IsNullOrEmpty(file) && !File.Exists(file))
                        {
                            return (Settings)XmlDeserializeFile;
                        }
                    }
                    catch (Exception ex)
                    {
                        ProjectData.SetProjectError(ex);
                        throw;
                    }

                    using (StreamReader sr = new StreamReader(file))
                    {
                        XmlDeserializeFile = new XmlSerializer(typeof(Settings)).Deserialize(sr);
                    }

                    return (Settings)XmlDeserializeFile;
                }

                /// <summary>Deserializes this object from the specified string.</summary>
                /// <param name="xml">The string must contain any well-formed XML.</param>
                /// <returns></returns>
                /// <exception cref="System.Exception">Deserialization failed. This might be caused by a wrongly constructed XML file. Solution: remove the XML file or complete it so it satisfies the schema.</exception>
                internal static Settings XmlDeserializeString(string xml)
                {
                    // Either way, AddKinds then fills in the missing default kinds. For example,
                    // XML holding only a Tcpip kind keeps that kind and gains the six other
                    // defaults.
                    object XmlDeserializeString = new Settings();
                    if (!string.IsNullOrEmpty(xml))
                    {
                        XmlSerializer xs = new XmlSerializer(typeof(Settings));
                        StringReader sr = new StringReader(xml);
                        XmlDeserializeString = xs.Deserialize(sr);
                        sr.Close();
                    }
                    ((Settings)XmlDeserializeString).AddKinds();
                    return (Settings)XmlDeserializeString;
                }

                /// <summary>Data of a specific interface.</summary>
                [OptionText()]
                public class Kind
                {

                    #region Interface Kind

                    /// <summary>
                    /// Lookup key for FindKind, compared ignoring case.
                    /// </summary>
                    public string Name;
                    public string Type;
                    /// <summary>
                    /// Format depends on the kind. GetInterfaceData and SetInterfaceData read and
                    /// write the same layouts.
                    /// </summary>
                    public string Parameter;
                    public string Authentication;

                    /// <summary>
                    /// XmlSerializer needs a parameterless constructor to create instances while
                    /// deserializing.
                    /// </summary>
                    public Kind()
                    {
                    }

                    public Kind(string name, string parameter, string type, string auth)
                    {
                        Name = name;
                        Type = type;
                        Parameter = parameter;
                        Authentication = auth;
                    }

                    public void Print()
                    {
                    }

                    #endregion

                }

                #endregion

            }

            #endregion

            // ======================================================================================
            // ======================================================================================

            /// <summary>File name of the configuration file to read.</summary>
            public string ConfigFile;

            /// <summary>Resulting mask of allowed communication kinds according to the current targets selected.</summary>
            public int ComMask;

            /// <summary>Configuration for this component.</summary>
            public Configuration Config;

            /// <summary>Settings for this component.</summary>
            public Settings Setting;

            /// <summary>Constructor.</summary>
            public Data()
            {
                Config = new Configuration();
                Setting = new Settings();
                // 0xFFFF has all six kind bits set, so every kind is allowed until
                // AllowedCommunication narrows it.
                ComMask = 0xffff;
            }

            /// <summary>Read the configuration file.</summary>
            internal void ReadConfiguration()
            {
                // Get file-name of Component-Config (if uninitialized; ConfigFile==null);
                string file = ConfigFile;
                if (string.IsNullOrEmpty(file)) {
                    // The default file lies in fixed subfolders of the common application data
                    // folder.
                    file = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "GARRITRO", "RainbowComponents", DefaultConfigFile);
                }

                Config = Configuration.XmlDeserializeFile(file);
            }

            /// <summary>
            /// Only ensures the default kinds exist. The settings themselves arrive through
            /// SettingsXml.
            /// </summary>
            internal void ReadSettings()
            {
                // read per default present interfaces from Settings class.
                Setting.AddKinds();
            }

            internal string SettingsXml
            {
                get {
                    return Conversions.ToString(Setting.XmlSerializeString());
                }

                set {
                    // Replaces the settings wholesale. Its lists are new objects, which is why the
                    // control always reaches them through _data.
                    Setting = Settings.XmlDeserializeString(value);
                }
            }

        } // Data class

        // ======================================================================================
        // ======================================================================================

        /// <summary>Possible communication interfaces and their indexes.</summary>
        [OptionText()]
        private class ListItem
        {

            #region   UTILITY


            // Das Item für die Combo-Boxen zum Speichern eines Tags pro Item
            public ListItem(string name, int id)
            {
                // The name is what the combo boxes show. The id travels along as ItemData.
                Name = name;
                ItemData = id;
            }


            private string _Name;

            public string Name
            {
                get
                {
                    return _Name;
                }

                set
                {
                    _Name = value;
                }
            }


            private int _ItemData;

            public int ItemData
            {
                get
                {
                    return _ItemData;
                }

                set
                {
                    _ItemData = value;
                }
            }


            /// <summary>
            /// Combo boxes display this text, and cbTarget sorts its items by it.
            /// </summary>
            public override string ToString()
            {
                return Name;
            }

            #endregion

        } // ListItem class

        /// <summary>
        /// These values are stored in ItemData of the kind list. They differ from the mask bits, so
        /// USB is 7 here but bit 32 in a mask.
        /// </summary>
        public enum ComKind : int
        {
            KindNone = 0,
            KindSerial = 1,
            KindTcpip = 2,
            KindModem = 3,
            KindKnx = 4,
            KindKip = 5,
            KindLon = 6,
            KindUsb = 7
        }
    }
}
