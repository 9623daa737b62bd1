// Part of the stand-in for the controller's COM servers (see StandIn.cs): the alarm, change of
// value and file cache servers (Interop.RAINBOWOBJECTHANDLERSRVLib).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using RAINBOWOBJECTHANDLERSRVLib;
using EvveDexObjectId = EvveDex.ObjectId;
using Objects = EvveDex.Objects;

namespace ControllerStandIn
{
    /// <summary>
    /// RainbowAlarmClass: alarm texts of the device's alarm and event entries, and the alarms a
    /// registered server reports (Update2).
    /// </summary>
    [ComVisible(true), ClassInterface(ClassInterfaceType.None)]
    public sealed class Alarm : DeviceServer, IRainbowAlarm3
    {
        private readonly HashSet<short> _servers = new HashSet<short>();

        public Alarm() : base(typeof(_IRainbowAlarmEvents))
        {
        }

        public int Language { get; set; }

        /// <summary>Registers an alarm server; the device's alarms are reported to it at once.</summary>
        public void RegisterServerSecurity(short ServerId, int Language, bool Unicode = true, int SecLevel = 0, RainbowUnitSystemType_t UnitSystem = RainbowUnitSystemType_t.UNITSYSTEM_NONE)
        {
            CheckOnline(true);
            _servers.Add(ServerId);
            List<DeviceAlarm> alarms;
            lock (Device.Sync)
            {
                alarms = Device.Alarms.ToList();
            }
            foreach (DeviceAlarm alarm in alarms)
            {
                object info = alarm.State;
                Raise<_IRainbowAlarmEvents>(s => s.Update2(ServerId, alarm.Time, alarm.ObjectId, 0, alarm.State != 0, 0, ref info, (short)alarm.Priority, alarm.Text));
            }
        }

        public void UnregisterServer(short ServerId = -1)
        {
            if (ServerId < 0)
            {
                _servers.Clear();
            }
            else
            {
                _servers.Remove(ServerId);
            }
        }

        /// <summary>
        /// A text of an alarm or event entry object, formatted with Format ({0} the value): Type 0
        /// the alarm text (member 9), 1 the event text (11), 2 the name (12), 3 and up the values
        /// (member 13 and up).
        /// </summary>
        public string GetText(string ObjectId, string Format, short Type = 0, int Language = -1, RainbowUnitSystemType_t UnitSystem = RainbowUnitSystemType_t.UNITSYSTEM_NONE)
        {
            CheckOnline(true);
            int member = Type == 0 ? 9 : Type == 1 ? 11 : Type == 2 ? 12 : 13 + Type - 3;
            object value;
            DeviceState state;
            lock (Device.Sync)
            {
                state = Device.Read(ObjectId, member, out value);
            }
            if (state != DeviceState.Ok)
            {
                throw ControllerDevice.Error(state);
            }
            return string.IsNullOrEmpty(Format) || !Format.Contains("{0")
                ? Convert.ToString(value, CultureInfo.InvariantCulture)
                : string.Format(CultureInfo.InvariantCulture, Format, value);
        }

        public void RegisterServer(short ServerId, int Language, bool Unicode = true) { throw new NotSupportedException(); }
    }

    /// <summary>
    /// RainbowCOVClass: change-of-value notifications. A registered object's values are reported
    /// at once and then each written value of it (UpdateMultiple, its instance data with the
    /// device time in LowLimit).
    /// </summary>
    [ComVisible(true), ClassInterface(ClassInterfaceType.None)]
    public sealed class Cov : DeviceServer, IRainbowCOVMultiple
    {
        private readonly HashSet<string> _registered = new HashSet<string>();
        private RainbowUnitSystemType_t _units;
        private bool _open;

        public Cov() : base(typeof(_IRainbowCOVEvents))
        {
        }

        public void OpenMultiple(RainbowUnitSystemType_t UnitSystem = RainbowUnitSystemType_t.UNITSYSTEM_NONE, int UpdateTime = 0)
        {
            CheckOnline(true);
            _units = UnitSystem;
            if (!_open)
            {
                Device.ValueChanged += Changed;
            }
            _open = true;
        }

        public void Close()
        {
            Device.ValueChanged -= Changed;
            _open = false;
            _registered.Clear();
        }

        /// <summary>A written member of a registered object (or of its registered member) is reported.</summary>
        private void Changed(DeviceObject obj, ushort member)
        {
            foreach (string id in _registered.ToList())
            {
                int idMember;
                if (Device.Find(id, out idMember) == obj && (idMember < 0 || idMember == member))
                {
                    Report(obj, member);
                    return;
                }
            }
        }

        public void RegisterSecurity(string ObjectId, ref object COV1, ref object COV2, int SecLevel = 0)
        {
            if (!_open)
            {
                throw ControllerDevice.Error(DeviceState.NotReady);
            }
            CheckOnline(true);
            lock (Device.Sync)
            {
                int member;
                DeviceObject obj = Device.Find(ObjectId, out member);
                if (obj == null)
                {
                    throw ControllerDevice.Error(DeviceState.ObjectNotFound);
                }
                _registered.Add(ObjectId);
                Report(obj, member);
            }
        }

        private void Report(DeviceObject obj, int member)
        {
            double now = Device.Clock.ToOADate();
            var data = new InstanceDataCollection(InstanceDataCollection.Read(Device, obj, false, false, _units).Members
                .Where(m => member < 0 || m.MemberId == member)
                .Select(m => { m.LowLimit = now; m.HighLimit = 0; return m; }), null);
            Raise<_IRainbowCOVEvents>(s => s.UpdateMultiple(data));
        }

        public void Unregister(string ObjectId = "")
        {
            if (string.IsNullOrEmpty(ObjectId))
            {
                _registered.Clear();
            }
            else
            {
                _registered.Remove(ObjectId);
            }
        }

        public void Open() { throw new NotSupportedException(); }
        public void Register(string ObjectId, ref object COV1, ref object COV2) { throw new NotSupportedException(); }
        public void OpenSecurity(RainbowUnitSystemType_t UnitSystem = RainbowUnitSystemType_t.UNITSYSTEM_NONE) { throw new NotSupportedException(); }
    }

    /// <summary>
    /// RainbowFileCacheClass: reads the device's instance data into a cache file, and writes a
    /// cache file's values back into the device, reporting each member's outcome in a state file.
    /// </summary>
    [ComVisible(true), ClassInterface(ClassInterfaceType.None)]
    public sealed class FileCache : DeviceServer, IRainbowFileCache
    {
        private int _job;

        public FileCache() : base(typeof(_IRainbowFileCacheEvents))
        {
        }

        /// <summary>Reads the instance data of ObjectId (all objects when empty) and writes it to FileName.</summary>
        public void ReadObjectInstanceData(string FileName, object ObjTypeInfoCol, object ObjTypeDescCol, string ObjectId, string Filter, bool Async)
        {
            CheckOnline(true);
            int job = ++_job;
            Action run = () =>
            {
                var members = new List<MemberInstance>();
                List<DeviceObject> objects;
                lock (Device.Sync)
                {
                    objects = string.IsNullOrEmpty(ObjectId) ? Device.Objects.ToList() : Device.Objects.Where(o => o.Id == Device.Normalize(ObjectId)).ToList();
                }
                DeviceState state = objects.Count == 0 ? DeviceState.ObjectNotFound : DeviceState.Ok;
                foreach (DeviceObject obj in objects)
                {
                    if (job != _job)
                    {
                        state = DeviceState.Cancelled;
                        break;
                    }
                    lock (Device.Sync)
                    {
                        members.AddRange(InstanceDataCollection.Read(Device, obj, false, false, RainbowUnitSystemType_t.UNITSYSTEM_NONE).Members);
                    }
                    string id = obj.Id;
                    Raise<_IRainbowFileCacheEvents>(s => s.ReadObjectInstanceDataProgress(id));
                }
                InstanceDataCollection data = null;
                if (state == DeviceState.Ok)
                {
                    data = new InstanceDataCollection(members, FileName);
                    data.WriteFile(FileName, false);
                }
                Raise<_IRainbowFileCacheEvents>(s => s.ReadObjectInstanceDataFinished((int)state, state == DeviceState.Ok ? string.Empty : ControllerDevice.ErrorText((int)state), data));
            };
            if (Async)
            {
                Later(run);
            }
            else
            {
                run();
            }
        }

        /// <summary>
        /// Writes the values of the cache file FileName into the device (All: every member, else the
        /// members that are not static), with one line per member in StateFile.
        /// </summary>
        public void WriteObjectInstanceDataFile(ref object FileName, ref object ObjTypeDescFile, bool All, string StateFile, bool Async)
        {
            CheckOnline(true);
            string file = Convert.ToString(FileName, CultureInfo.InvariantCulture);
            if (!File.Exists(file))
            {
                throw ControllerDevice.Error(DeviceState.FileNotFound);
            }
            int job = ++_job;
            Action run = () =>
            {
                var data = new Objects.ObjectInstanceData(file, false);
                var lines = new List<string>();
                int failed = 0;
                int done = 0;
                DeviceState end = DeviceState.Ok;
                foreach (Objects.MemberInstanceData member in data.List)
                {
                    if (job != _job)
                    {
                        end = DeviceState.Cancelled;
                        break;
                    }
                    string id = EvveDexObjectId.Build(member.ObjectId.Type, member.ObjectId.UniqueId);
                    DeviceState state;
                    lock (Device.Sync)
                    {
                        DeviceObject obj = Device.Find(id);
                        MemberType mt = Device.TypeOf(obj) == null ? null : Device.TypeOf(obj).Member(member.ObjectId.MemberId);
                        state = obj == null ? DeviceState.ObjectNotFound
                            : mt == null ? DeviceState.MemberNotFound
                            : !All && mt.Static ? DeviceState.Ok
                            : Device.Write(id, member.ObjectId.MemberId, member.Value, Device.Pins.Values.DefaultIfEmpty(0).Max());
                    }
                    if (state != DeviceState.Ok)
                    {
                        failed++;
                    }
                    lines.Add(EvveDexObjectId.Build(member.ObjectId.Type, member.ObjectId.UniqueId, member.ObjectId.MemberId) + ";" + (int)state + ";" + ControllerDevice.ErrorText((int)state));
                    int percent = ++done * 100 / Math.Max(1, data.List.Count);
                    Raise<_IRainbowFileCacheEvents>(s => s.WriteObjectInstanceDataProgress(id, percent));
                }
                bool written = false;
                if (!string.IsNullOrEmpty(StateFile))
                {
                    File.WriteAllLines(StateFile, lines);
                    written = true;
                }
                if (end == DeviceState.Ok && failed > 0)
                {
                    end = DeviceState.InvalidValue;
                }
                var instances = new InstanceDataCollection(data.List.Select(MemberInstance.From), file);
                Raise<_IRainbowFileCacheEvents>(s => s.WriteObjectInstanceDataFileFinished((int)end, end == DeviceState.Ok ? string.Empty : failed + " member(s) not written: " + ControllerDevice.ErrorText((int)end), written, instances, null));
            };
            if (Async)
            {
                Later(run);
            }
            else
            {
                run();
            }
        }

        public void Cancel()
        {
            _job++;
        }
    }
}
