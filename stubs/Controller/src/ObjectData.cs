// Part of the stand-in for the controller's COM servers (see StandIn.cs): the object handler's data
// collections (Interop.RAINBOWOBJECTHANDLERSRVLib): instance data of objects' members, the type
// descriptions (members of each type) and the type information (the types), built from the device
// and written to and read from the program's cache files in EvveDex's own formats; and the
// EvveDexClass that reads those files.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using RAINBOWOBJECTHANDLERSRVLib;
using EvveDexObjectId = EvveDex.ObjectId;
using Objects = EvveDex.Objects;

namespace ControllerStandIn
{
    /// <summary>RainbowMemberInstanceData: one member of one object, with its value and limits.</summary>
    [ComVisible(true), ClassInterface(ClassInterfaceType.None)]
    public sealed class MemberInstance : RainbowMemberInstanceData
    {
        public ushort ObjectType { get; set; }
        public uint UniqueId { get; set; }
        public ushort MemberId { get; set; }
        internal object Data;
        public double LowLimit { get; set; }
        public double HighLimit { get; set; }
        public short EnumType { get; set; }
        public string EnumText { get; set; }
        public ushort Hierarchy { get; set; }

        public object get_Value()
        {
            return Data;
        }

        public void set_Value(ref object Value)
        {
            throw new NotSupportedException();
        }

        /// <summary>The member as the device holds it; hierarchy is the object's depth below the one read.</summary>
        internal static MemberInstance Of(ControllerDevice device, DeviceObject obj, MemberType member, ushort hierarchy, RainbowUnitSystemType_t units)
        {
            object value;
            obj.Values.TryGetValue(member.Id, out value);
            var data = new MemberInstance
            {
                ObjectType = obj.Type,
                UniqueId = obj.UniqueId,
                MemberId = member.Id,
                Data = Units.Convert(value, member.Unit, units),
                LowLimit = Units.Convert(member.Low, member.Unit, units),
                HighLimit = Units.Convert(member.High, member.Unit, units),
                EnumType = (short)(member.EnumTexts.Length > 0 ? 1 : 0),
                EnumText = string.Empty,
                Hierarchy = hierarchy
            };
            int index;
            if (member.EnumTexts.Length > 0 && value != null && int.TryParse(Convert.ToString(value, CultureInfo.InvariantCulture), out index) && index >= 0 && index < member.EnumTexts.Length)
            {
                data.EnumText = member.EnumTexts[index];
            }
            return data;
        }

        internal Objects.MemberInstanceData ToEvveDex()
        {
            return new Objects.MemberInstanceData(ObjectType, (int)UniqueId, MemberId, Data, LowLimit, HighLimit, EnumType, EnumText, Hierarchy);
        }

        internal static MemberInstance From(Objects.MemberInstanceData data)
        {
            return new MemberInstance
            {
                ObjectType = data.ObjectId.Type,
                UniqueId = data.ObjectId.UniqueId,
                MemberId = data.ObjectId.MemberId,
                Data = data.Value,
                LowLimit = data.LowLimit,
                HighLimit = data.HighLimit,
                EnumType = data.EnumType,
                EnumText = data.EnumText,
                Hierarchy = data.Hierarchy
            };
        }
    }

    /// <summary>Unit systems: the device keeps metric values; imperial reads convert temperatures.</summary>
    internal static class Units
    {
        public static object Convert(object value, string unit, RainbowUnitSystemType_t units)
        {
            if (units == RainbowUnitSystemType_t.UNITSYSTEM_IMPERIAL && unit == "°C" && value is IConvertible && !(value is string) && !(value is bool))
            {
                double f = System.Convert.ToDouble(value, CultureInfo.InvariantCulture) * 9 / 5 + 32;
                return value is float ? (object)(float)f : f;
            }
            return value;
        }

        public static double Convert(double value, string unit, RainbowUnitSystemType_t units)
        {
            return (double)Convert((object)value, unit, units);
        }
    }

    /// <summary>RainbowObjectInstanceDataCollection: the member instance data of objects.</summary>
    [ComVisible(true), ClassInterface(ClassInterfaceType.None)]
    public sealed class InstanceDataCollection : RainbowObjectInstanceDataCollection, IRainbowObjectInstanceDataCollectionRaw
    {
        internal readonly List<MemberInstance> Members;

        public InstanceDataCollection(IEnumerable<MemberInstance> members, string fileName)
        {
            Members = members.ToList();
            FileName = fileName ?? string.Empty;
        }

        /// <summary>The instance data of an object and, unless only it is asked for, the objects below it.</summary>
        internal static InstanceDataCollection Read(ControllerDevice device, DeviceObject obj, bool dynamicOnly, bool withChildren, RainbowUnitSystemType_t units)
        {
            var members = new List<MemberInstance>();
            Add(device, obj, 0, dynamicOnly, withChildren, units, members);
            return new InstanceDataCollection(members, null);
        }

        private static void Add(ControllerDevice device, DeviceObject obj, ushort hierarchy, bool dynamicOnly, bool withChildren, RainbowUnitSystemType_t units, List<MemberInstance> members)
        {
            ObjectType type = device.TypeOf(obj);
            if (type != null)
            {
                members.AddRange(type.Members.Where(m => !(dynamicOnly && m.Static) && obj.Values.ContainsKey(m.Id))
                    .Select(m => MemberInstance.Of(device, obj, m, hierarchy, units)));
            }
            if (withChildren)
            {
                foreach (DeviceObject child in device.Objects.Where(o => device.Normalize(o.Parent) == obj.Id))
                {
                    Add(device, child, (ushort)(hierarchy + 1), dynamicOnly, true, units, members);
                }
            }
        }

        public string FileName { get; private set; }

        public IEnumerator GetEnumerator()
        {
            return Members.GetEnumerator();
        }

        /// <summary>One entry per member.</summary>
        public Array get_List()
        {
            return Members.Cast<object>().ToArray();
        }

        public void GetInstanceDataRaw(uint Index, out RainbowMemberInstanceData_t Data)
        {
            if (Index >= Members.Count)
            {
                throw new COMException("Index out of range.", unchecked((int)0x8002000B));
            }
            MemberInstance m = Members[(int)Index];
            var text = new ushort[500];
            for (int i = 0; i < m.EnumText.Length && i < text.Length - 1; i++)
            {
                text[i] = m.EnumText[i];
            }
            Data = new RainbowMemberInstanceData_t
            {
                ObjectType = m.ObjectType,
                UniqueId = m.UniqueId,
                MemberId = m.MemberId,
                Value = m.Data,
                LowLimit = m.LowLimit,
                HighLimit = m.HighLimit,
                EnumType = m.EnumType,
                EnumText = text,
                Hierarchy = m.Hierarchy
            };
        }

        /// <summary>Writes the data as the cache's binary file, or (Xml) as its XML file.</summary>
        public void WriteFile(string DatabaseFile = "", bool Xml = true)
        {
            string file = string.IsNullOrEmpty(DatabaseFile) ? FileName : DatabaseFile;
            var data = new Objects.ObjectInstanceData(Members.Select(m => m.ToEvveDex()).ToList());
            if (Xml)
            {
                data.WriteXml(file);
            }
            else
            {
                data.WriteFile(file);
            }
            FileName = file;
        }

        public IRainbowMemberInstanceData FindEx(string ObjectId, int MemberId = -1, bool NoExceptionNotFound = true)
        {
            var id = new EvveDexObjectId(ObjectId, MemberId);
            MemberInstance found = Members.FirstOrDefault(m => m.ObjectType == id.Type && m.UniqueId == id.UniqueId && m.MemberId == id.MemberId);
            if (found == null && !NoExceptionNotFound)
            {
                throw ControllerDevice.Error(DeviceState.MemberNotFound);
            }
            return found;
        }

        public IRainbowMemberInstanceData Find(string ObjectId, int MemberId = -1)
        {
            return FindEx(ObjectId, MemberId, false);
        }

        public void set_List(ref object Array) { throw new NotSupportedException(); }
        public Array GetObjectIds(int ObjectType = 0) { throw new NotSupportedException(); }
        public Array GetChildsOfType(int ObjectType) { throw new NotSupportedException(); }
        public IRainbowObjectInstanceDataCollection GetChilds(string ObjectId) { throw new NotSupportedException(); }
        public IRainbowObjectInstanceDataCollection GetData(ref object Object, int MemberId = -1) { throw new NotSupportedException(); }
        public void Replace(IRainbowMemberInstanceData MemInstData) { throw new NotSupportedException(); }
        public object FindValue(string ObjectId, int MemberId = -1, bool NoExceptionNotFound = true) { throw new NotSupportedException(); }
        public void ReplaceValue(string ObjectId, int MemberId, object Value) { throw new NotSupportedException(); }
        public void RemoveObjects(ref object ObjectIds) { throw new NotSupportedException(); }
    }

    /// <summary>RainbowObjectTypeDescriptionCollection: the members of each object type.</summary>
    [ComVisible(true), ClassInterface(ClassInterfaceType.None)]
    public sealed class TypeDescriptionCollection : RainbowObjectTypeDescriptionCollection, IRainbowObjectTypeDescriptionCollectionRaw
    {
        internal readonly List<Objects.MemberDescription> Members;

        public TypeDescriptionCollection(IEnumerable<Objects.MemberDescription> members, string fileName)
        {
            Members = members.ToList();
            FileName = fileName ?? string.Empty;
        }

        internal static TypeDescriptionCollection Of(ControllerDevice device, int objectType)
        {
            return new TypeDescriptionCollection(device.Types.Values.Where(t => objectType == 0 || t.Id == objectType)
                .SelectMany(t => t.Members.Select(m => new Objects.MemberDescription(t.Id, m.Id, Name20(m.Name), ControllerDevice.ProgramType(m.DataType), (ushort)(m.Static ? 1 : 0), (ushort)m.CovType, m.Access, 0))), null);
        }

        internal static byte[] Name20(string name)
        {
            var bytes = new byte[20];
            Encoding.ASCII.GetBytes(name.Length > 19 ? name.Substring(0, 19) : name).CopyTo(bytes, 0);
            return bytes;
        }

        public string FileName { get; private set; }

        public IEnumerator GetEnumerator()
        {
            return Members.GetEnumerator();
        }

        public void WriteFile(string DatabaseFile = "")
        {
            string file = string.IsNullOrEmpty(DatabaseFile) ? FileName : DatabaseFile;
            new Objects.ObjectTypeDescription(Members, null, string.Empty, file).WriteFile(file);
            FileName = file;
        }

        /// <summary>One entry per member.</summary>
        public Array get_List()
        {
            return Members.Cast<object>().ToArray();
        }

        /// <summary>The entry at the index of a raw read; past the end the index error.</summary>
        internal static T At<T>(IList<T> list, uint index)
        {
            if (index >= list.Count)
            {
                throw new COMException("Index out of range.", unchecked((int)0x8002000B));
            }
            return list[(int)index];
        }

        public void GetDecriptionRaw(uint Index, out RainbowMemberDescription_t Description)
        {
            Objects.MemberDescription m = At(Members, Index);
            Description = new RainbowMemberDescription_t
            {
                ObjectType = m.ObjectType,
                MemberId = m.MemberId,
                MemberName = Name20(m.Name),
                DataType = m.DataType,
                Access = m.Access,
                Static = (ushort)(m.IsStatic ? 1 : 0),
                COVType = (ushort)m.CovType,
                LimitMember = m.Limits
            };
        }

        public IRainbowObjectTypeDescriptionCollection GetDescription(ref object ObjectType) { throw new NotSupportedException(); }
        public int get_FirstTypeIndex(int ObjectType) { throw new NotSupportedException(); }
        public int get_LastTypeIndex(int ObjectType) { throw new NotSupportedException(); }
        public void set_List(ref object Array) { throw new NotSupportedException(); }
        public RainbowMemberDescription Find(ref object ObjectType, int MemberId) { throw new NotSupportedException(); }
        public RainbowMemberDescription FindEx(ref object ObjectType, int MemberId, bool NoExceptionNotFound = true) { throw new NotSupportedException(); }
    }

    /// <summary>RainbowObjectTypeInformationCollection: the object types.</summary>
    [ComVisible(true), ClassInterface(ClassInterfaceType.None)]
    public sealed class TypeInformationCollection : RainbowObjectTypeInformationCollection, IRainbowObjectTypeInformationCollectionRaw
    {
        internal readonly List<Objects.MemberInformation> Types;

        public TypeInformationCollection(IEnumerable<Objects.MemberInformation> types, string fileName)
        {
            Types = types.ToList();
            FileName = fileName ?? string.Empty;
        }

        internal static TypeInformationCollection Of(ControllerDevice device)
        {
            return new TypeInformationCollection(device.Types.Values.Select(t => new Objects.MemberInformation(t.Id, TypeDescriptionCollection.Name20(t.Name), (ushort)t.Members.Count, t.IsGroup ? 1 : 0)), null);
        }

        public string FileName { get; private set; }

        public IEnumerator GetEnumerator()
        {
            return Types.GetEnumerator();
        }

        public void WriteFile(string DatabaseFile = "")
        {
            string file = string.IsNullOrEmpty(DatabaseFile) ? FileName : DatabaseFile;
            new Objects.ObjectTypeInformation(Types, null, string.Empty, file).WriteFile(file);
            FileName = file;
        }

        /// <summary>One entry per type.</summary>
        public Array get_List()
        {
            return Types.Cast<object>().ToArray();
        }

        public void GetInformationRaw(uint Index, out RainbowMemberInformation_t Information)
        {
            Objects.MemberInformation t = TypeDescriptionCollection.At(Types, Index);
            Information = new RainbowMemberInformation_t { ObjectType = t.ObjectType, Group = t.IsGroup ? 1 : 0, MaxMember = t.MaxMember, Name = TypeDescriptionCollection.Name20(t.Name) };
        }

        public RainbowObjectTypeInformation Find(ref object ObjectType) { throw new NotSupportedException(); }
        public void set_List(ref object Array) { throw new NotSupportedException(); }
        public RainbowObjectTypeInformation FindEx(ref object ObjectType, bool NoExceptionNotFound = true) { throw new NotSupportedException(); }
    }

    /// <summary>EvveDexClass: reads the cache files back into collections.</summary>
    [ComVisible(true), ClassInterface(ClassInterfaceType.None)]
    public sealed class EvveDexData : ComStandIn, IEvveDex
    {
        public EvveDexData() : base(typeof(_IEvveDexEvents))
        {
        }

        public IRainbowObjectInstanceDataCollection ReadObjectInstanceDataFile(string DatabaseFile)
        {
            if (!File.Exists(DatabaseFile))
            {
                throw ControllerDevice.Error(DeviceState.FileNotFound);
            }
            var data = new Objects.ObjectInstanceData(DatabaseFile, string.Equals(Path.GetExtension(DatabaseFile), ".xml", StringComparison.OrdinalIgnoreCase));
            return new InstanceDataCollection(data.List.Select(MemberInstance.From), DatabaseFile);
        }

        public IRainbowObjectTypeInformationCollection CreateObjectTypeInformation(ref object ObjTypeInfo) { throw new NotSupportedException(); }
        public IRainbowObjectTypeDescriptionCollection CreateObjectTypeDescription(ref object ObjTypeDesc) { throw new NotSupportedException(); }
        public IRainbowObjectInstanceDataCollection CreateObjectInstanceData(ref object ObjInstData) { throw new NotSupportedException(); }
        public IRainbowObjectTypeInformationCollection ReadObjectTypeInformationFile(string DatabaseFile)
        {
            if (!File.Exists(DatabaseFile))
            {
                throw ControllerDevice.Error(DeviceState.FileNotFound);
            }
            return new TypeInformationCollection(new Objects.ObjectTypeInformation(DatabaseFile).List, DatabaseFile);
        }

        public IRainbowObjectTypeDescriptionCollection ReadObjectTypeDescriptionFile(string DatabaseFile)
        {
            if (!File.Exists(DatabaseFile))
            {
                throw ControllerDevice.Error(DeviceState.FileNotFound);
            }
            return new TypeDescriptionCollection(new Objects.ObjectTypeDescription(DatabaseFile).List, DatabaseFile);
        }
    }
}
