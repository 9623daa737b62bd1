// Part of the stand-in for the controller's COM servers (see StandIn.cs): the object handler and
// information servers (Interop.RAINBOWOBJECTHANDLERSRVLib): members, objects and the clock of the
// device, security levels by PIN, and the texts of the servers' states.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using RAINBOWOBJECTHANDLERSRVLib;

namespace ControllerStandIn
{
    /// <summary>RainbowObjectHandlerClass. The State out parameters carry a DeviceState.</summary>
    [ComVisible(true), ClassInterface(ClassInterfaceType.None)]
    public sealed class ObjectHandler : DeviceServer, IObjectHandlerServer
    {
        /// <summary>How often Cancel was called: a read that sees it change ends as canceled.</summary>
        private volatile int _read;

        public ObjectHandler() : base(typeof(_IRainbowObjectHandlerEvents))
        {
        }

        public object ReadMember(string ObjectId, int MemberId, ref object State)
        {
            return ReadMemberSecurity(ObjectId, MemberId, 0, RainbowUnitSystemType_t.UNITSYSTEM_NONE, ref State);
        }

        public object ReadMemberSecurity(string ObjectId, int MemberId, int SecLevel, RainbowUnitSystemType_t UnitSystem, ref object State)
        {
            object value = null;
            DeviceState state = Online(true);
            if (state == DeviceState.Ok)
            {
                lock (Device.Sync)
                {
                    state = Device.Read(ObjectId, MemberId, out value);
                    if (state == DeviceState.Ok)
                    {
                        int member;
                        DeviceObject obj = Device.Find(ObjectId, out member);
                        MemberType mt = Device.TypeOf(obj) == null ? null : Device.TypeOf(obj).Member(MemberId >= 0 ? MemberId : member);
                        value = Units.Convert(value, mt == null ? null : mt.Unit, UnitSystem);
                    }
                }
            }
            State = (int)state;
            return value;
        }

        public IRainbowObjectInstanceDataCollection ReadObject(string ObjectId, bool Dynamic, int Language, ref object ObjectTypeDesc, ref object State)
        {
            return ReadObjectSecurity(ObjectId, Dynamic, Language, ref ObjectTypeDesc, 0, RainbowUnitSystemType_t.UNITSYSTEM_NONE, ref State);
        }

        /// <summary>The object's members (only the non-static ones when Dynamic) and those of the objects below it.</summary>
        public IRainbowObjectInstanceDataCollection ReadObjectSecurity(string ObjectId, bool Dynamic, int Language, ref object ObjectTypeDesc, int SecLevel, RainbowUnitSystemType_t UnitSystem, ref object State)
        {
            int read = _read;
            DeviceState state = Online(true);
            InstanceDataCollection data = null;
            if (state == DeviceState.Ok)
            {
                lock (Device.Sync)
                {
                    DeviceObject obj = Device.Find(ObjectId);
                    if (obj == null)
                    {
                        state = DeviceState.ObjectNotFound;
                    }
                    else
                    {
                        data = InstanceDataCollection.Read(Device, obj, Dynamic, true, UnitSystem);
                    }
                }
            }
            State = (int)Ended(read, state);
            return data;
        }

        public RainbowMemberInstanceData ReadDataPropertyMember(string ObjectId, int MemberId, int Language, int SecLevel, RainbowUnitSystemType_t UnitSystem, ref object State)
        {
            DeviceState state = Online(true);
            MemberInstance data = null;
            if (state == DeviceState.Ok)
            {
                lock (Device.Sync)
                {
                    int member;
                    DeviceObject obj = Device.Find(ObjectId, out member);
                    MemberType mt = obj == null || Device.TypeOf(obj) == null ? null : Device.TypeOf(obj).Member(MemberId >= 0 ? MemberId : member);
                    if (obj == null)
                    {
                        state = DeviceState.ObjectNotFound;
                    }
                    else if (mt == null || !obj.Values.ContainsKey(mt.Id))
                    {
                        state = DeviceState.MemberNotFound;
                    }
                    else
                    {
                        data = MemberInstance.Of(Device, obj, mt, 0, UnitSystem);
                    }
                }
            }
            State = (int)state;
            return data;
        }

        /// <summary>The device clock as an OLE date (0 when it cannot be read).</summary>
        public double ReadTime(int SecLevel, ref object Valid, ref object State)
        {
            DeviceState state = Online(false);
            Valid = state == DeviceState.Ok;
            State = (int)state;
            return state == DeviceState.Ok ? Device.Clock.ToOADate() : 0;
        }

        public double ReadTimeOA(int SecLevel, ref object Valid, ref object State)
        {
            return ReadTime(SecLevel, ref Valid, ref State);
        }

        /// <summary>Sets the device clock to an OLE date; the change goes into the change log.</summary>
        public void WriteTime(double Time, int SecLevel, ref object State)
        {
            DeviceState state = Online(false);
            if (state == DeviceState.Ok)
            {
                DateTime time = DateTime.FromOADate(Time);
                lock (Device.Sync)
                {
                    DateTime old = Device.Clock;
                    Device.Record();
                    Device.ClockOffset = time - DateTime.Now;
                    Device.Log(string.Empty, old, time, 6, SecLevel);
                }
            }
            State = (int)state;
        }

        /// <summary>The security level the PIN opens; a negative level refuses an unknown PIN.</summary>
        public int GetSecurityLevel(string Pin)
        {
            CheckOnline(false);
            int level;
            return Device.Pins.TryGetValue(Pin ?? string.Empty, out level) ? level : -1;
        }

        public Array GetAllObjectTypes(ref object State) { throw new NotSupportedException(); }
        public RainbowObjectTypeInformation GetObjectTypeInformation(int ObjectType, ref object State) { throw new NotSupportedException(); }
        /// <summary>The device's object types (answered at once, also when Async).</summary>
        public IRainbowObjectTypeInformationCollection GetAllObjectTypeInformation(bool Async, ref object State)
        {
            int read = _read;
            DeviceState state = Online(false);
            TypeInformationCollection data = null;
            if (state == DeviceState.Ok)
            {
                lock (Device.Sync)
                {
                    data = TypeInformationCollection.Of(Device);
                }
            }
            State = (int)Ended(read, state);
            return data;
        }

        /// <summary>The members of the object type (0: of all types), answered at once, also when Async.</summary>
        public IRainbowObjectTypeDescriptionCollection GetObjectTypeDescription(int ObjectType, bool Async, ref object State)
        {
            int read = _read;
            DeviceState state = Online(false);
            TypeDescriptionCollection data = null;
            if (state == DeviceState.Ok)
            {
                lock (Device.Sync)
                {
                    data = TypeDescriptionCollection.Of(Device, ObjectType);
                }
            }
            State = (int)Ended(read, state);
            return data;
        }

        /// <summary>The device's first object (its system object), name, operating system and serial number.</summary>
        public void GetRootObject(ref object ObjectId, ref object Name, ref object OSVersion, ref object SerNum, ref object State)
        {
            DeviceState state = Online(false);
            if (state == DeviceState.Ok)
            {
                lock (Device.Sync)
                {
                    ObjectId = Device.Objects.Count > 0 ? Device.Objects[0].Id : string.Empty;
                    Name = Device.Name;
                    OSVersion = Device.OsVersion;
                    SerNum = Device.SerialNumber;
                }
            }
            State = (int)state;
        }

        public Array GetChildObjects(string ParentObjectId, ref object State) { throw new NotSupportedException(); }

        /// <summary>The object's text; with Hierarchy, the texts from the root down to it, joined by Separator.</summary>
        public string GetHierarchyName(string ObjectId, int MemberId, int Language, string Separator, bool Hierarchy, ref object State)
        {
            DeviceState state = Online(false);
            var names = new List<string>();
            if (state == DeviceState.Ok)
            {
                lock (Device.Sync)
                {
                    for (DeviceObject obj = Device.Find(ObjectId); obj != null; obj = Hierarchy ? Device.Find(obj.Parent) ?? (obj == Device.Objects[0] ? null : Device.Objects[0]) : null)
                    {
                        names.Insert(0, Device.TextOf(obj));
                    }
                    if (names.Count == 0)
                    {
                        state = DeviceState.ObjectNotFound;
                    }
                }
            }
            State = (int)state;
            return string.Join(Separator ?? string.Empty, names);
        }

        /// <summary>The member's value as text.</summary>
        public string GetText(string ObjectId, int MemberId, int Language, ref object State)
        {
            object value = ReadMember(ObjectId, MemberId, ref State);
            return Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture) ?? string.Empty;
        }
        public void WriteMember(string ObjectId, int MemberId, ref object Value, ref object State)
        {
            WriteMemberSecurity(ObjectId, MemberId, ref Value, 0, RainbowUnitSystemType_t.UNITSYSTEM_NONE, ref State);
        }

        /// <summary>A read running at the time ends as canceled.</summary>
        public void Cancel()
        {
            _read++;
        }

        /// <summary>The state of a read that began at the given count of Cancel: canceled when Cancel came since.</summary>
        private DeviceState Ended(int read, DeviceState state)
        {
            return state == DeviceState.Ok && read != _read ? DeviceState.Cancelled : state;
        }

        public void WriteObject(string ObjectId, ref object ObjectInstData, ref object ObjectTypeDesc, bool WriteAllMembers, ref object State) { throw new NotSupportedException(); }
        public Array GetChildObjectsSecurity(string ParentObjectId, int SecLevel, ref object State) { throw new NotSupportedException(); }
        public string GetHierarchyNameSecurity(string ObjectId, int MemberId, int Language, string Separator, bool Hierarchy, int SecLevel, ref object State) { throw new NotSupportedException(); }
        public string GetTextSecurity(string ObjectId, int MemberId, int Language, int SecLevel, RainbowUnitSystemType_t UnitSystem, ref object State) { throw new NotSupportedException(); }
        /// <summary>Writes a member of the device's object (imperial values are metric again); the change goes into the change log.</summary>
        public void WriteMemberSecurity(string ObjectId, int MemberId, ref object Value, int SecLevel, RainbowUnitSystemType_t UnitSystem, ref object State)
        {
            DeviceState state = Online(true);
            if (state == DeviceState.Ok)
            {
                lock (Device.Sync)
                {
                    int member;
                    DeviceObject obj = Device.Find(ObjectId, out member);
                    MemberType mt = Device.TypeOf(obj) == null ? null : Device.TypeOf(obj).Member(MemberId >= 0 ? MemberId : member);
                    object value = Value;
                    if (UnitSystem == RainbowUnitSystemType_t.UNITSYSTEM_IMPERIAL && mt != null && mt.Unit == "°C" && value is IConvertible && !(value is string) && !(value is bool))
                    {
                        value = (Convert.ToDouble(value, System.Globalization.CultureInfo.InvariantCulture) - 32) * 5 / 9;
                    }
                    state = Device.Write(ObjectId, MemberId, value, SecLevel);
                }
            }
            State = (int)state;
        }

        /// <summary>
        /// The member's value as text at the next object (from Index on) that has the member;
        /// ObjectId names that object and Index the place after it. Past the last one ObjectId is
        /// empty.
        /// </summary>
        public string GetNextObjectText(int MemberId, int Language, ref object ObjectId, ref object Index, ref object State)
        {
            DeviceState state = Online(false);
            string text = string.Empty;
            if (state == DeviceState.Ok)
            {
                lock (Device.Sync)
                {
                    int i = Convert.ToInt32(Index ?? 0);
                    ObjectId = string.Empty;
                    for (object value; i < Device.Objects.Count; )
                    {
                        DeviceObject obj = Device.Objects[i++];
                        if (Device.Read(obj.Id, MemberId, out value) == DeviceState.Ok)
                        {
                            ObjectId = obj.Id;
                            text = Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
                            break;
                        }
                    }
                    Index = i;
                }
            }
            State = (int)state;
            return text;
        }
        public void WriteTimeOA(double Time, int SecLevel, ref object State)
        {
            WriteTime(Time, SecLevel, ref State);
        }

        public RainbowViewNode GetViewNode(string ViewNodeObjectId, string InheritedObjectId, int Language, int SecLevel, RainbowUnitSystemType_t UnitSystem, ref object State, out object ViewNodeItemCollection) { throw new NotSupportedException(); }
    }

    /// <summary>RainbowInformationClass: texts of the states, errors from states, whether the application runs.</summary>
    [ComVisible(true), ClassInterface(ClassInterfaceType.None)]
    public sealed class Information : DeviceServer, IRainbowInformationSecurity
    {
        public string GetErrorText(int State, int Language = -1)
        {
            return ControllerDevice.ErrorText(State);
        }

        public void ErrorFromState(int State, int Language = -1)
        {
            if (State != 0)
            {
                throw new COMException(ControllerDevice.ErrorText(State), ControllerDevice.HResult((DeviceState)State));
            }
        }

        public bool get_IsRunning(int Language = -1)
        {
            CheckOnline(false);
            return Device.Running;
        }

        public string get_InstanceDataId(int Language = -1) { throw new NotSupportedException(); }
        public string get_InstanceDataIdSecurity(int Language = -1, int SecLevel = 0, RainbowUnitSystemType_t UnitSystem = RainbowUnitSystemType_t.UNITSYSTEM_NONE) { throw new NotSupportedException(); }
    }
}
