// Part of the stand-in for the controller and its COM servers (see StandIn.cs).
// The simulated controller: one device state kept in memory, read at start from a small XML file
// (Controller.xml beside this assembly, or the file a start names), and changed only by what the
// program calls through the stand-in servers.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using EvveDexObjectId = EvveDex.ObjectId;
using MDT_DATATYPES = EvveDex.MDT_DATATYPES;

namespace ControllerStandIn
{
    /// <summary>The states the stand-in servers report; GetErrorText gives their texts.</summary>
    public enum DeviceState
    {
        Ok = 0,
        NotConnected = 1,
        ObjectNotFound = 2,
        MemberNotFound = 3,
        NotReady = 4,
        AccessDenied = 5,
        InvalidValue = 6,
        Cancelled = 7,
        FileNotFound = 8,
        Busy = 9,
        NotSupported = 10
    }

    public sealed class MemberType
    {
        public ushort Id;
        public string Name;
        /// <summary>Variant type of the value (VT_I4 = 3, VT_R4 = 4, VT_BSTR = 8, VT_BOOL = 11 ...).</summary>
        public ushort DataType;
        /// <summary>Lowest security level that may write the member.</summary>
        public ushort Access;
        public bool Static;
        public short CovType;
        public double Low;
        public double High;
        public string Unit;
        public string[] EnumTexts = new string[0];
    }

    public sealed class ObjectType
    {
        public ushort Id;
        public string Name;
        public bool IsGroup;
        public readonly List<MemberType> Members = new List<MemberType>();

        public MemberType Member(int id)
        {
            return Members.FirstOrDefault(m => m.Id == id);
        }
    }

    public sealed class DeviceObject
    {
        public ushort Type;
        public uint UniqueId;
        public string Parent;
        public readonly Dictionary<ushort, object> Values = new Dictionary<ushort, object>();

        public string Id
        {
            get { return EvveDexObjectId.Build(Type, UniqueId); }
        }
    }

    public sealed class DeviceAlarm
    {
        public string ObjectId;
        public int State;
        public int Priority;
        public DateTime Time;
        public string Text;
    }

    public sealed class DeviceSample
    {
        public DateTime Time;
        public int Sequence;
        /// <summary>One value per source of the trend; NaN where the source could not be read.</summary>
        public double[] Values;
    }

    /// <summary>A trend object of the multiple archive, or (Single) a data point of the single archive.</summary>
    public sealed class DeviceTrend
    {
        public string ObjectId;
        public bool Single;
        public readonly List<KeyValuePair<string, int>> Sources = new List<KeyValuePair<string, int>>();
        /// <summary>Seconds between samples.</summary>
        public int Interval;
        public int State;
        public bool StoreApproach;
        public bool UpdateMethod;
        public bool StopWhenFull;
        public float Cov;
        /// <summary>Most samples kept; 0 for no limit.</summary>
        public int Capacity;
        /// <summary>Sequence number of the last sample.</summary>
        public int Sequence;
        public readonly List<DeviceSample> Samples = new List<DeviceSample>();
        /// <summary>Device time of the last erase: recording goes on from there.</summary>
        public DateTime Erased;

        /// <summary>Erases the samples at the given device time.</summary>
        public void Erase(DateTime now)
        {
            Samples.Clear();
            Erased = now;
        }
    }

    public sealed class DeviceFile
    {
        public string Kind;
        public string Name;
        public string Guid;
        public int Version;
        public int PersistentType;
        public byte[] Content = new byte[0];
        public DateTime Loaded;
    }

    public sealed class ChangeEntry
    {
        public string ObjectId;
        public DateTime Date;
        public object OldValue;
        public object NewValue;
        public int State;
        public int AccessLevel;
    }

    public sealed class ControllerDevice
    {
        /// <summary>Member id of an object's text.</summary>
        public const ushort TextMember = 0x1100;

        public const string DataFileVariable = "CONTROLLER_DATA";

        public static ControllerDevice Current { get; private set; }

        public readonly object Sync = new object();
        public string File;
        public string Name;
        public string OsVersion;
        public int SerialNumber;
        public int TargetType;
        public string UsbDeviceId;
        /// <summary>The security id (UUID) that reads and erases the change log; empty for any.</summary>
        public string SecurityId;
        /// <summary>The password USB and TCP connections must give; empty for none.</summary>
        public string Password;
        public string TcpHost;
        public int TcpPort;
        public bool Running;
        public TimeSpan ClockOffset;
        public int Language;
        /// <summary>Communication objects connected to the device at the moment.</summary>
        public int Connections;
        public readonly List<KeyValuePair<string, int>> SerialPorts = new List<KeyValuePair<string, int>>();
        public readonly List<KeyValuePair<string, int>> Modems = new List<KeyValuePair<string, int>>();
        public readonly List<string> LonInterfaces = new List<string>();
        public readonly List<string> IpAddresses = new List<string>();
        public readonly Dictionary<string, int> Pins = new Dictionary<string, int>();
        public readonly SortedDictionary<ushort, ObjectType> Types = new SortedDictionary<ushort, ObjectType>();
        public readonly List<DeviceObject> Objects = new List<DeviceObject>();
        public readonly List<DeviceAlarm> Alarms = new List<DeviceAlarm>();
        public readonly List<DeviceTrend> Trends = new List<DeviceTrend>();
        public readonly List<DeviceFile> Files = new List<DeviceFile>();
        public readonly List<ChangeEntry> ChangeLog = new List<ChangeEntry>();

        /// <summary>Device time at which the simulation started; samples before it are the data file's.</summary>
        private DateTime _started;

        public DateTime Clock
        {
            get { return DateTime.Now + ClockOffset; }
        }

        /// <summary>The file a start names (CONTROLLER_DATA), else Controller.xml beside this assembly.</summary>
        public static string DefaultFile
        {
            get
            {
                string file = Environment.GetEnvironmentVariable(DataFileVariable);
                return string.IsNullOrEmpty(file)
                    ? Path.Combine(Path.GetDirectoryName(typeof(ControllerDevice).Assembly.Location), "Controller.xml")
                    : file;
            }
        }

        /// <summary>Reads the device's first state and makes it the current device.</summary>
        public static ControllerDevice Load(string file)
        {
            var device = new ControllerDevice { File = Path.GetFullPath(file) };
            XElement root = XDocument.Load(device.File).Root;
            device.Name = (string)root.Attribute("name") ?? string.Empty;
            device.OsVersion = (string)root.Attribute("os") ?? string.Empty;
            device.SerialNumber = (int?)root.Attribute("serial") ?? 0;
            device.TargetType = (int?)root.Attribute("target") ?? 0;
            device.UsbDeviceId = (string)root.Attribute("usb") ?? string.Empty;
            device.Password = (string)root.Attribute("password") ?? string.Empty;
            device.SecurityId = (string)root.Attribute("uuid") ?? string.Empty;
            device.Running = (bool?)root.Attribute("running") ?? false;
            device.Language = (int?)root.Attribute("language") ?? 0;
            string tcp = (string)root.Attribute("tcp") ?? string.Empty;
            int colon = tcp.LastIndexOf(':');
            device.TcpHost = colon < 0 ? tcp : tcp.Substring(0, colon);
            device.TcpPort = colon < 0 ? 0 : int.Parse(tcp.Substring(colon + 1), CultureInfo.InvariantCulture);
            device.ClockOffset = TimeSpan.FromSeconds((double?)root.Attribute("clockoffset") ?? 0);
            XElement host = root.Element("host") ?? new XElement("host");
            foreach (XElement e in host.Elements("serial"))
            {
                device.SerialPorts.Add(new KeyValuePair<string, int>((string)e.Attribute("name"), (int)e.Attribute("number")));
            }
            foreach (XElement e in host.Elements("modem"))
            {
                device.Modems.Add(new KeyValuePair<string, int>((string)e.Attribute("name"), (int)e.Attribute("id")));
            }
            device.LonInterfaces.AddRange(host.Elements("lon").Select(e => (string)e.Attribute("name")));
            device.IpAddresses.AddRange(host.Elements("ip").Select(e => (string)e.Attribute("address")));
            foreach (XElement e in root.Elements("security").Elements("pin"))
            {
                device.Pins[(string)e.Attribute("code")] = (int)e.Attribute("level");
            }
            foreach (XElement e in root.Elements("types").Elements("type"))
            {
                var type = new ObjectType { Id = Number(e, "id"), Name = (string)e.Attribute("name"), IsGroup = (bool?)e.Attribute("group") ?? false };
                foreach (XElement m in e.Elements("member"))
                {
                    type.Members.Add(new MemberType
                    {
                        Id = Number(m, "id"),
                        Name = (string)m.Attribute("name"),
                        DataType = Number(m, "type"),
                        Access = (ushort)((int?)m.Attribute("access") ?? 0),
                        Static = (bool?)m.Attribute("static") ?? false,
                        CovType = (short)((int?)m.Attribute("cov") ?? 0),
                        Low = (double?)m.Attribute("low") ?? 0,
                        High = (double?)m.Attribute("high") ?? 0,
                        Unit = (string)m.Attribute("unit") ?? string.Empty,
                        EnumTexts = ((string)m.Attribute("enum") ?? string.Empty).Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries)
                    });
                }
                device.Types[type.Id] = type;
            }
            foreach (XElement e in root.Elements("objects").Elements("object"))
            {
                var id = new EvveDexObjectId((string)e.Attribute("id"));
                var obj = new DeviceObject { Type = id.Type, UniqueId = id.UniqueId, Parent = (string)e.Attribute("parent") ?? string.Empty };
                ObjectType type = device.TypeOf(obj);
                obj.Values[TextMember] = (string)e.Attribute("text") ?? string.Empty;
                foreach (XElement v in e.Elements("value"))
                {
                    ushort member = Number(v, "member");
                    MemberType mt = type == null ? null : type.Member(member);
                    obj.Values[member] = ToValue(mt == null ? (ushort)8 : mt.DataType, v.Value);
                }
                device.Objects.Add(obj);
            }
            foreach (XElement e in root.Elements("alarms").Elements("alarm"))
            {
                device.Alarms.Add(new DeviceAlarm
                {
                    ObjectId = device.Normalize((string)e.Attribute("object")),
                    State = (int?)e.Attribute("state") ?? 1,
                    Priority = (int?)e.Attribute("priority") ?? 0,
                    Time = (DateTime?)e.Attribute("time") ?? device.Clock,
                    Text = (string)e.Attribute("text") ?? string.Empty
                });
            }
            foreach (XElement e in root.Elements("trends").Elements("trend"))
            {
                var trend = new DeviceTrend
                {
                    ObjectId = device.Normalize((string)e.Attribute("object")),
                    Single = (bool?)e.Attribute("single") ?? false,
                    Interval = (int?)e.Attribute("interval") ?? 60,
                    State = (int?)e.Attribute("state") ?? 1,
                    StoreApproach = (bool?)e.Attribute("store") ?? true,
                    UpdateMethod = (bool?)e.Attribute("update") ?? true,
                    StopWhenFull = (bool?)e.Attribute("stopwhenfull") ?? false,
                    Cov = (float?)e.Attribute("cov") ?? 0.1f,
                    Capacity = (int?)e.Attribute("capacity") ?? 0
                };
                foreach (XElement source in e.Elements("source"))
                {
                    trend.Sources.Add(new KeyValuePair<string, int>(device.Normalize((string)source.Attribute("object")), (int?)source.Attribute("member") ?? -1));
                }
                foreach (XElement v in e.Elements("sample"))
                {
                    trend.Samples.Add(new DeviceSample
                    {
                        Time = (DateTime)v.Attribute("time"),
                        Sequence = ++trend.Sequence,
                        Values = v.Value.Split(';').Select(x => double.Parse(x, CultureInfo.InvariantCulture)).ToArray()
                    });
                }
                device.Trends.Add(trend);
            }
            foreach (XElement e in root.Elements("files").Elements("file"))
            {
                device.Files.Add(new DeviceFile
                {
                    Kind = (string)e.Attribute("kind"),
                    Name = (string)e.Attribute("name"),
                    Guid = (string)e.Attribute("guid") ?? string.Empty,
                    Version = (int?)e.Attribute("version") ?? 0,
                    PersistentType = (int?)e.Attribute("persistent") ?? 0,
                    Loaded = (DateTime?)e.Attribute("loaded") ?? device.Clock
                });
            }
            foreach (XElement e in root.Elements("changelog").Elements("entry"))
            {
                device.ChangeLog.Add(new ChangeEntry
                {
                    ObjectId = device.Normalize((string)e.Attribute("object")),
                    Date = (DateTime)e.Attribute("date"),
                    OldValue = (string)e.Attribute("old"),
                    NewValue = (string)e.Attribute("new"),
                    State = (int?)e.Attribute("state") ?? 1,
                    AccessLevel = (int?)e.Attribute("level") ?? 0
                });
            }
            device._started = device.Clock;
            Current = device;
            return device;
        }

        private static ushort Number(XElement e, string name)
        {
            string text = ((string)e.Attribute(name) ?? "0").Trim();
            return text.StartsWith("0x", StringComparison.OrdinalIgnoreCase)
                ? ushort.Parse(text.Substring(2), NumberStyles.HexNumber, CultureInfo.InvariantCulture)
                : ushort.Parse(text, CultureInfo.InvariantCulture);
        }

        /// <summary>A value of the given variant type from its text.</summary>
        public static object ToValue(ushort dataType, string text)
        {
            var c = CultureInfo.InvariantCulture;
            switch (dataType)
            {
                case 2: return short.Parse(text, c);
                case 3: return int.Parse(text, c);
                case 4: return float.Parse(text, c);
                case 5: return double.Parse(text, c);
                case 7: return DateTime.Parse(text, c);
                case 11: return bool.Parse(text);
                case 17: return byte.Parse(text, c);
                case 18: return ushort.Parse(text, c);
                case 19: return uint.Parse(text, c);
                default: return text;
            }
        }

        /// <summary>
        /// The program's own code of a data type (EvveDex's MDT_DATATYPES) for a variant type of
        /// the data file: the servers hand data types to the program in this code alone.
        /// </summary>
        public static ushort ProgramType(int variantType)
        {
            switch (variantType)
            {
                case 0: return (ushort)MDT_DATATYPES.MDT_EMPTY;
                case 2: return (ushort)MDT_DATATYPES.MDT_INT;
                case 3: return (ushort)MDT_DATATYPES.MDT_LONG;
                case 4: return (ushort)MDT_DATATYPES.MDT_FLOAT;
                case 5: return (ushort)MDT_DATATYPES.MDT_DOUBLE;
                case 7: return (ushort)MDT_DATATYPES.MDT_DATE;
                case 8: return (ushort)MDT_DATATYPES.MDT_STR80;
                case 11: return (ushort)MDT_DATATYPES.MDT_BOOL;
                case 17:
                case 18: return (ushort)MDT_DATATYPES.MDT_WORD;
                case 19: return (ushort)MDT_DATATYPES.MDT_ULONG;
                default: return (ushort)MDT_DATATYPES.MDT_UNKNOWN;
            }
        }

        /// <summary>Converts a written value to the member's variant type; false when it cannot.</summary>
        public static bool TryConvert(ushort dataType, object value, out object result)
        {
            result = null;
            try
            {
                result = ToValue(dataType, Convert.ToString(value, CultureInfo.InvariantCulture));
                return true;
            }
            catch (FormatException)
            {
                return false;
            }
            catch (OverflowException)
            {
                return false;
            }
        }

        /// <summary>The object's id in the device's own spelling ("0xTTTT 0xUUUUUUUU").</summary>
        public string Normalize(string objectId)
        {
            if (string.IsNullOrEmpty(objectId))
            {
                return string.Empty;
            }
            var id = new EvveDexObjectId(objectId);
            return id.Valid ? EvveDexObjectId.Build(id.Type, id.UniqueId) : objectId;
        }

        public ObjectType TypeOf(DeviceObject obj)
        {
            ObjectType type;
            return obj != null && Types.TryGetValue(obj.Type, out type) ? type : null;
        }

        /// <summary>Finds an object by id; member is the id's member, or -1 when it names none.</summary>
        public DeviceObject Find(string objectId, out int member)
        {
            member = -1;
            if (string.IsNullOrEmpty(objectId))
            {
                return null;
            }
            var id = new EvveDexObjectId(objectId);
            if (!id.Valid)
            {
                return null;
            }
            if (id.MemberId != ushort.MaxValue)
            {
                member = id.MemberId;
            }
            return Objects.FirstOrDefault(o => o.Type == id.Type && o.UniqueId == id.UniqueId);
        }

        public DeviceObject Find(string objectId)
        {
            int member;
            return Find(objectId, out member);
        }

        /// <summary>The object's text: its text member.</summary>
        public string TextOf(DeviceObject obj)
        {
            object text;
            return obj != null && obj.Values.TryGetValue(TextMember, out text) ? Convert.ToString(text, CultureInfo.InvariantCulture) : string.Empty;
        }

        /// <summary>The state of an online access: connection, then application.</summary>
        public DeviceState Online(bool needsApplication)
        {
            if (Connections <= 0)
            {
                return DeviceState.NotConnected;
            }
            return needsApplication && !Running ? DeviceState.NotReady : DeviceState.Ok;
        }

        /// <summary>Reads a member; member -1 reads the object's first non-text member.</summary>
        public DeviceState Read(string objectId, int member, out object value)
        {
            value = null;
            int idMember;
            DeviceObject obj = Find(objectId, out idMember);
            if (obj == null)
            {
                return DeviceState.ObjectNotFound;
            }
            if (member < 0)
            {
                member = idMember;
            }
            if (member < 0)
            {
                ObjectType type = TypeOf(obj);
                MemberType first = type == null ? null : type.Members.FirstOrDefault(m => m.Id != TextMember);
                member = first == null ? TextMember : first.Id;
            }
            if (!obj.Values.TryGetValue((ushort)member, out value))
            {
                return DeviceState.MemberNotFound;
            }
            return DeviceState.Ok;
        }

        /// <summary>Writes a member at the given security level; the change goes into the change log.</summary>
        public DeviceState Write(string objectId, int member, object value, int level)
        {
            int idMember;
            DeviceObject obj = Find(objectId, out idMember);
            if (obj == null)
            {
                return DeviceState.ObjectNotFound;
            }
            if (member < 0)
            {
                member = idMember;
            }
            MemberType mt = TypeOf(obj) == null ? null : TypeOf(obj).Member(member);
            if (mt == null && member != TextMember)
            {
                return DeviceState.MemberNotFound;
            }
            if (mt != null && mt.Access > level)
            {
                return DeviceState.AccessDenied;
            }
            object converted = value;
            if (mt != null && !TryConvert(mt.DataType, value, out converted))
            {
                return DeviceState.InvalidValue;
            }
            if (mt != null && mt.High > mt.Low && converted is IConvertible && mt.DataType != 8 && mt.DataType != 11)
            {
                double d = Convert.ToDouble(converted, CultureInfo.InvariantCulture);
                if (d < mt.Low || d > mt.High)
                {
                    return DeviceState.InvalidValue;
                }
            }
            object old;
            obj.Values.TryGetValue((ushort)member, out old);
            obj.Values[(ushort)member] = converted;
            Log(EvveDexObjectId.Build(obj.Type, obj.UniqueId, member), old, converted, 1, level);
            ValueChanged?.Invoke(obj, (ushort)member);
            return DeviceState.Ok;
        }

        /// <summary>Raised when a member's value is written.</summary>
        public event Action<DeviceObject, ushort> ValueChanged;

        /// <summary>Raised when the application starts or stops.</summary>
        public event Action ApplicationChanged;

        /// <summary>Starts or stops the application; the change goes into the change log.</summary>
        public void SetRunning(bool running, int level)
        {
            if (Running == running)
            {
                return;
            }
            Record();
            Running = running;
            Log(string.Empty, null, null, running ? 3 : 4, level);
            ApplicationChanged?.Invoke();
        }

        /// <summary>Whether a security id opens the change log.</summary>
        public bool Opens(string securityId)
        {
            Guid given, own;
            return string.IsNullOrEmpty(SecurityId)
                || (Guid.TryParse(securityId, out given) && Guid.TryParse(SecurityId, out own) && given == own);
        }

        /// <summary>Adds a change log entry stamped with the device clock.</summary>
        public void Log(string objectId, object oldValue, object newValue, int state, int level)
        {
            ChangeLog.Add(new ChangeEntry { ObjectId = objectId, Date = Clock, OldValue = oldValue, NewValue = newValue, State = state, AccessLevel = level });
        }

        /// <summary>
        /// Brings each recording trend up to the device clock: while the application runs, one
        /// sample of its sources per interval since its last sample.
        /// </summary>
        public void Record()
        {
            DateTime now = Clock;
            foreach (DeviceTrend trend in Trends.Where(t => t.State != 0 && t.Interval > 0))
            {
                // Recording goes on from the latest of the last sample, the start of the simulation
                // and the last erase.
                DateTime last = trend.Samples.Count > 0 && trend.Samples[trend.Samples.Count - 1].Time > _started
                    ? trend.Samples[trend.Samples.Count - 1].Time
                    : _started;
                if (trend.Erased > last)
                {
                    last = trend.Erased;
                }
                for (DateTime t = last.AddSeconds(trend.Interval); Running && t <= now; t = t.AddSeconds(trend.Interval))
                {
                    if (trend.Capacity > 0 && trend.Samples.Count >= trend.Capacity)
                    {
                        if (trend.StopWhenFull)
                        {
                            break;
                        }
                        trend.Samples.RemoveAt(0);
                    }
                    var values = trend.Sources.Select(src =>
                    {
                        object value;
                        return Read(src.Key, src.Value, out value) == DeviceState.Ok && value is IConvertible && !(value is string)
                            ? Convert.ToDouble(value, CultureInfo.InvariantCulture)
                            : double.NaN;
                    }).ToArray();
                    trend.Samples.Add(new DeviceSample { Time = t, Sequence = ++trend.Sequence, Values = values });
                }
            }
        }

        public static string ErrorText(int state)
        {
            switch ((DeviceState)state)
            {
                case DeviceState.Ok: return "OK";
                case DeviceState.NotConnected: return "No connection to the controller.";
                case DeviceState.ObjectNotFound: return "The object does not exist in the controller.";
                case DeviceState.MemberNotFound: return "The member does not exist for this object.";
                case DeviceState.NotReady: return "The application of the controller is not running.";
                case DeviceState.AccessDenied: return "Access denied at this security level.";
                case DeviceState.InvalidValue: return "The value is not valid for this member.";
                case DeviceState.Cancelled: return "The operation was cancelled.";
                case DeviceState.FileNotFound: return "The file does not exist.";
                case DeviceState.Busy: return "The controller is busy.";
                case DeviceState.NotSupported: return "The controller does not support this function.";
                default: return "Unknown error " + state.ToString(CultureInfo.InvariantCulture) + ".";
            }
        }

        /// <summary>The HRESULT the servers throw for a state (FACILITY_ITF, 0x80040200 + state).</summary>
        public static int HResult(DeviceState state)
        {
            return unchecked((int)0x80040200) + (int)state;
        }

        public static System.Runtime.InteropServices.COMException Error(DeviceState state)
        {
            return new System.Runtime.InteropServices.COMException(ErrorText((int)state), HResult(state));
        }
    }
}
