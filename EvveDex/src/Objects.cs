/*
 * Holds the in-memory models for object metadata and values: per-type information
 * (MemberInformation), per-member descriptions (MemberDescription), per-member instance values
 * (MemberInstanceData) and change records (MemberCovData). Each kind has a container that keeps an
 * ordered List plus a Data dictionary built from that list, with Get returning the first entry per
 * key and GetLast scanning the list. The type-information, type-description and instance
 * containers load and save a binary layout: a small header, then entries written field by field
 * through VariantStream. The instance and change containers also read and write XML. Every
 * container can carry an Unmanaged object, which Dispose hands to Marshal.FinalReleaseComObject
 * while Release only drops the reference, and the static helpers at the top resolve names from
 * these containers.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml;

namespace EvveDex
{
    /// <summary>
    /// Groups the address, entry and container classes as nested types; the static methods in the
    /// first region only read from the containers passed to them and never change them.
    /// </summary>
    public static class Objects
    {
        #region
        /// <summary>
        /// Reads the given member of an object as text, first from oidl and, only when that entry
        /// exists but its text is empty, from oida. A null oidl or a missing entry in oidl ends the
        /// search with an empty string without consulting oida. oida is also skipped when it is
        /// null or the same instance as oidl. Example: oidl holds the member with an empty value
        /// and oida holds "Pump 1", so the result is "Pump 1".
        /// </summary>
        public static string GetObjectName(ObjectId objectid, ushort memberid, ObjectInstanceData oidl, ObjectInstanceData oida)
        {
            string name = string.Empty;
            if (ReferenceEquals(oidl, null)) return name;
            ObjectId objidnameid = new ObjectId(objectid, memberid);
            MemberInstanceData midnameid = oidl.Get(objidnameid);
            if (ReferenceEquals(midnameid, null)) return name;
            name = midnameid.Value.ToString();
            if (!string.IsNullOrEmpty(name)) return name;
            // The reference check avoids repeating an identical lookup when the caller passes one
            // container for both arguments.
            if (ReferenceEquals(oidl, oida) || ReferenceEquals(oida, null)) return name;
            midnameid = oida.Get(objidnameid);
            if (ReferenceEquals(midnameid, null)) return name;
            name = midnameid.Value.ToString();
            return name;
        } // end function GetObjectName

        /// <summary>
        /// Shortcut for GetObjectName with the display-name member, so it keeps the same
        /// oidl-then-oida fallback and the same empty-string results.
        /// </summary>
        public static string GetDisplayName(ObjectId objectid, ObjectInstanceData oidl, ObjectInstanceData oida)
        {
            return Objects.GetObjectName(objectid, ObjectId.MemberDisplayName, oidl, oida);
        } // end function GetDisplayName

        /// <summary>
        /// Resolves the instance-name member with a different fallback from GetObjectName. When
        /// oidl has no such entry at all, a non-empty name argument wins, and otherwise the display
        /// name is looked up. When the entry exists but is empty, oida's instance-name entry is
        /// tried, here even if oida is oidl itself. Example: no instance-name entry and name "Tank"
        /// gives "Tank"; no entry and name null gives whatever GetDisplayName finds.
        /// </summary>
        public static string GetInstanceName(ObjectId objectid, ObjectInstanceData oidl, ObjectInstanceData oida, string name = null)
        {
            string sname = string.Empty;
            if (ReferenceEquals(oidl, null)) return sname;
            ObjectId objidnameid = new ObjectId(objectid, ObjectId.MemberInstanceName);
            MemberInstanceData midnameid = oidl.Get(objidnameid);
            if (ReferenceEquals(midnameid, null))
            {
                if (!string.IsNullOrEmpty(name)) return name;
                return GetDisplayName(objectid, oidl, oida);
            }
            sname = midnameid.Value.ToString();
            if (!string.IsNullOrEmpty(sname)) return sname;
            if (ReferenceEquals(oida, null)) return sname;
            midnameid = oida.Get(objidnameid);
            if (ReferenceEquals(midnameid, null)) return sname;
            sname = midnameid.Value.ToString();
            return sname;
        } // end function GetInstanceName
        /// <summary>
        /// Looks up the description for the (type, memberId) pair in otd and returns its Name, or
        /// an empty string when otd is null or holds no such description. A freshly built address
        /// finds the stored entry because MemberDescriptionAddress compares by value, not by
        /// reference.
        /// </summary>
        public static string GetMemberName(ushort type, ushort memberId, ObjectTypeDescription otd)
        {
            string name = string.Empty;
            if (ReferenceEquals(otd, null)) return name;
            MemberDescriptionAddress mdt = new MemberDescriptionAddress(type, memberId);
            MemberDescription mtd = otd.Get(mdt);
            if (!ReferenceEquals(mtd, null)) name = mtd.Name;
            return name;
        } // end function GetMemberName
        #endregion
        #region
        /// <summary>
        /// Key for per-type information: equality and hashing use only ObjectType, so any
        /// MemberInformation with the same type number matches, whatever its name, group flag or
        /// member count.
        /// </summary>
        public class MemberInformationAddress
        {
            public readonly ushort ObjectType;

            public MemberInformationAddress(ushort type)
            {
                ObjectType = type;

            } // end constructor
            /// <summary>
            /// Reads the type number as the first variant of an entry, so the stream must be
            /// positioned at the start of an entry written by WriteAddress; b is the buffer the
            /// container's Read also uses for its header.
            /// </summary>
            internal MemberInformationAddress(Stream s, byte[] b)
            {
                ObjectType = Convert.ToUInt16(VariantStream.ReadVariant(s, b));
            } // end constructor
            internal void WriteAddress(Stream s)
            {
                VariantStream.WriteVariant(s, ObjectType);
            } // end function WriteAddress
            /// <summary>
            /// Delegates to the static Equals, so comparing with null or with an object of another
            /// type gives false.
            /// </summary>
            public override bool Equals(Object obj)
            {
                return Equals(this, obj as MemberInformationAddress);
            } // end function Equals
            public override int GetHashCode()
            {
                return ObjectType.GetHashCode();

            } // end function GetHashCode
            /// <summary>
            /// Either argument null gives false; otherwise two addresses are equal exactly when
            /// their type numbers match.
            /// </summary>
            public static bool Equals(MemberInformationAddress a, MemberInformationAddress b)
            {
                if (ReferenceEquals(a, null) || ReferenceEquals(b, null)) return false;
                if (ReferenceEquals(a, b)) return true;
                return a.ObjectType == b.ObjectType;
            } // end function
        } // end class MemberInformationAddress

        /// <summary>
        /// Per-type information entry holding a name, the highest member number and a group flag,
        /// keyed through the base class by ObjectType alone.
        /// </summary>
        public class MemberInformation : MemberInformationAddress
        {
            public readonly string Name;
            public readonly ushort MaxMember;
            public readonly bool IsGroup;

            /// <summary>
            /// Sets only the type: Name stays null, MaxMember 0 and IsGroup false, which is enough
            /// for an instance used purely as a lookup key.
            /// </summary>
            public MemberInformation(ushort type) : base(type)
            {
            } // end constructor

            /// <summary>
            /// Decodes nm as ASCII and keeps only the text before the first NUL, so a fixed-size
            /// buffer holding "AI", then zeros, then leftover bytes gives "AI". Any positive gr
            /// sets IsGroup, so 1 and 5 both mean true.
            /// </summary>
            public MemberInformation(ushort ot, byte[] nm, ushort mm, int gr) : base(ot)
            {
                Name = Encoding.ASCII.GetString(nm).Split("\0".ToCharArray(), 2)[0];
                MaxMember = mm;
                IsGroup = (gr > 0);
            } // end constructor
            /// <summary>
            /// Fields are read positionally, so the order here (IsGroup, MaxMember, Name after the
            /// type) must stay identical to Write or every later entry in the stream is misread.
            /// </summary>
            internal MemberInformation(Stream s, byte[] b) : base(s, b)
            {
                IsGroup = Convert.ToBoolean(VariantStream.ReadVariant(s, b));
                MaxMember = Convert.ToUInt16(VariantStream.ReadVariant(s, b));
                Name = Convert.ToString(VariantStream.ReadVariant(s, b));
            } // end constructor
            /// <summary>
            /// The address goes first so that the base stream constructor reads it back before this
            /// class's own fields.
            /// </summary>
            internal void Write(Stream s)
            {
                WriteAddress(s);
                VariantStream.WriteVariant(s, IsGroup);
                VariantStream.WriteVariant(s, MaxMember);
                VariantStream.WriteVariant(s, Name);
            } // end function Write

        } // end class MemberInformation
        /// <summary>
        /// Container for MemberInformation entries, with List in load order and Data keyed by type
        /// number. Updated becomes true only through Update; Set and Release clear it.
        /// </summary>
        public class ObjectTypeInformation : IDisposable
        {
            public IList<MemberInformation> List { get; private set; }
            public IDictionary<ushort, MemberInformation> Data { get; private set; }
            public object Unmanaged { get; private set; }
            public string Version { get; private set; }
            public string File { get; private set; }
            public bool Updated { get; private set; }
            /// <summary>
            /// Passes the list through Update, so an instance built this way starts with Updated
            /// true and a Data dictionary already built.
            /// </summary>
            public ObjectTypeInformation(IList<MemberInformation> list, object unmanaged, string version, string file)
            {
                Unmanaged = unmanaged;
                Update(list, version, file);
            } // end constructor
            /// <summary>
            /// Reads the binary layout from the caller's stream without closing it; Unmanaged and
            /// File stay null and Updated false.
            /// </summary>
            public ObjectTypeInformation(Stream stream)
            {
                string v;
                List = Read(stream, out v);
                Version = v;
                Data = GetData(List);
            } // end constructor
            /// <summary>
            /// Opens the file read-only with FileShare.Read so other readers can keep it open, and
            /// remembers the path in File for a later WriteFile without arguments.
            /// </summary>
            public ObjectTypeInformation(string file)
            {
                using (FileStream f = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    string v;
                    List = Read(f, out v);
                    Version = v;
                    File = file;
                    Data = GetData(List);
                }
            } // end constructor
            /// <summary>
            /// Takes the references to oti's List and Data, so both instances share the same
            /// entries. A null oti leaves both null, which makes Get return null and Contains
            /// false. Updated starts false through Set.
            /// </summary>
            public ObjectTypeInformation(ObjectTypeInformation oti, object unmanaged, string version, string file)
            {
                Set(unmanaged, version, file);
                if (!ReferenceEquals(oti, null))
                {
                    Data = oti.Data;
                    List = oti.List;
                }
            } // end constructor

            #region Set
            /// <summary>
            /// Replaces the attached object and the version and file metadata without touching List
            /// or Data, and marks the instance as not updated.
            /// </summary>
            public void Set(object unmanaged, string version, string file)
            {
                Unmanaged = unmanaged;
                Version = version;
                File = file;
                Updated = false;
            } // end function Set
            #endregion
            #region Update
            /// <summary>
            /// Rebuilds Data from the new list on every call; Data reflects the list only as it was
            /// at this moment, so entries added to the list later are not found by Get until Update
            /// runs again.
            /// </summary>
            public void Update(IList<MemberInformation> list, string version, string file)
            {
                List = list;
                Data = GetData(List);
                Version = version;
                File = file;
                Updated = true;
            } // end function Update
            #endregion
            #region Get
            /// <summary>
            /// Returns the entry with this type number that GetData kept (the first in list order),
            /// or null when there is none or Data was never built.
            /// </summary>
            public MemberInformation Get(ushort type)
            {
                MemberInformation mti;
                if (ReferenceEquals(Data, null)){	return null;}; if (Data.TryGetValue(type, out mti)) return mti;
                return null;
            } // end function Get
            #endregion
            #region Contains
            public bool Contains(ushort type)
            {
                return (!ReferenceEquals(Data, null) && Data.ContainsKey(type));
            } // end function Contains
            #endregion
            #region GetData
            /// <summary>
            /// Builds the lookup dictionary from the list; when several entries share a type
            /// number, only the first in list order is kept, and a null list gives a null
            /// dictionary.
            /// </summary>
            public static IDictionary<ushort, MemberInformation> GetData(IList<MemberInformation> list)
            {
                if (ReferenceEquals(list, null)) return null;
                Dictionary<ushort, MemberInformation> dict = new Dictionary<ushort, MemberInformation>(list.Count);
                // The Where filter is evaluated lazily as the loop runs, so it sees keys added by
                // earlier iterations; a duplicate later in the list is skipped instead of making
                // Add throw ArgumentException.
                foreach (var mti in list.Where(mti => !dict.ContainsKey(mti.ObjectType)))
                {
                    dict.Add(mti.ObjectType, mti);
                } // end foreach
                return dict;
            } // end function GetData

            #endregion
            #region Write
            /// <summary>
            /// Binary layout: entry count as a 4-byte integer in BitConverter's machine byte order,
            /// the integer 4, one byte with the version length in characters, the version in UTF-16
            /// (two bytes per character), then each entry. Example: Version "1.0" writes the length
            /// byte 3 followed by 6 bytes. Version must not be null, and a version over 255
            /// characters makes Convert.ToByte throw OverflowException.
            /// </summary>
            public void Write(Stream s)
            {
                byte[] b = BitConverter.GetBytes(List.Count);
                s.Write(b, 0, b.Length);
                b = BitConverter.GetBytes(4);
                s.Write(b, 0, b.Length);
                string v = Version;
                b = Encoding.Unicode.GetBytes(v);
                byte u = Convert.ToByte(v.Length);
                s.WriteByte(u);
                // An empty version writes only the zero length byte, which Read matches by reading
                // zero bytes of text.
                if (u > 0) s.Write(b, 0, b.Length);
                foreach (var mti in List) mti.Write(s);
            } // end function Write
            #endregion
            #region WriteFile
            /// <summary>
            /// Writes to the given path, or to File when none is given; with neither, nothing
            /// happens. FileMode.Create replaces an existing file, and File itself is not changed
            /// here.
            /// </summary>
            public void WriteFile(string file = null)
            {
                string f = string.IsNullOrEmpty(file) ? File : file;
                if (string.IsNullOrEmpty(f)) return;
                using (FileStream s = new FileStream(f, FileMode.Create))
                {
                    Write(s);
                }
            } // end function WriteFile
            #endregion

            #region Read
            /// <summary>
            /// Mirrors Write: count, second header integer, version length byte and version text,
            /// then that many entries built from the stream in order. The 0x200-byte buffer fits
            /// the longest version Write can produce, 255 characters or 510 bytes.
            /// </summary>
            static List<MemberInformation> Read(Stream s, out string v)
            {
                byte[] b = new byte[0x200];
                s.Read(b, 0, 4);
                int a = BitConverter.ToInt32(b, 0);
                // Reads the second header integer (4 in files from this class's Write) only to
                // move past it.
                s.Read(b, 0, 4);
                int c = BitConverter.ToInt32(b, 0);
                s.Read(b, 0, 1);
                byte u = b[0];
                s.Read(b, 0, u * 2);
                v = Encoding.Unicode.GetString(b, 0, u * 2);
                List<Objects.MemberInformation> l = new List<MemberInformation>(a);
                for (int i = 0; i < a; i++)
                {
                    l.Add(new MemberInformation(s, b));
                } // end for
                return l;
            } // end function Read
            #endregion

            #region Release
            /// <summary>
            /// Drops the attached object without FinalReleaseComObject, unlike Dispose, and clears
            /// Updated; List and Data stay usable.
            /// </summary>
            public void Release()
            {
                Unmanaged = null;
                Updated = false;
            } // end function Release
            #endregion
            #region Dispose
            /// <summary>
            /// Fully releases the attached COM object and clears the reference, so a second Dispose
            /// finds null and does nothing.
            /// </summary>
            public void Dispose()
            {
                if (!ReferenceEquals(Unmanaged, null)) Marshal.FinalReleaseComObject(Unmanaged);
                Unmanaged = null;
            } // end function Dispose
            #endregion
        } // end class ObjectTypeInformation

        /// <summary>
        /// Key for member descriptions: a type number plus a member number, compared by value in
        /// both Equals and GetHashCode so it works as a dictionary key.
        /// </summary>
        public class MemberDescriptionAddress
        {
            public readonly ushort ObjectType;
            public readonly ushort MemberId;
            public MemberDescriptionAddress(ushort type, ushort id)
            {
                ObjectType = type;
                MemberId = id;
            } // end constructor
            /// <summary>
            /// Reads the type, then the member number, the order WriteAddress writes them.
            /// </summary>
            internal MemberDescriptionAddress(Stream s, byte[] b)
            {
                ObjectType = Convert.ToUInt16(VariantStream.ReadVariant(s, b));
                MemberId = Convert.ToUInt16(VariantStream.ReadVariant(s, b));
            } // end constructor

            #region WriteAddress
            internal void WriteAddress(Stream s)
            {
                VariantStream.WriteVariant(s, ObjectType);
                VariantStream.WriteVariant(s, MemberId);
            } // end function WriteAddress
            #endregion

            #region Equals
            public override bool Equals(Object obj)
            {
                return Equals(this, obj as MemberDescriptionAddress);
            } // end function Equals
            #endregion
            #region GetHashCode
            /// <summary>
            /// The hash uses both numbers, matching Equals, which compares both; any field added to
            /// one must be added to the other for dictionary lookups to keep working.
            /// </summary>
            public override int GetHashCode()
            {
                return Functions.GetHashCode(0, ObjectType, MemberId);
            } // end function GetHashCode
            #endregion
            #region Equals
            /// <summary>
            /// Either argument null gives false; otherwise equal when both the type and the member
            /// number match.
            /// </summary>
            public static bool Equals(MemberDescriptionAddress a, MemberDescriptionAddress b)
            {
                if (ReferenceEquals(a, null) || ReferenceEquals(b, null)) return false;
                if (ReferenceEquals(a, b)) return true;
                return (a.ObjectType == b.ObjectType) && (a.MemberId == b.MemberId);
            } // end function
            #endregion
        } // end class MemberDescriptionAddress

        /// <summary>
        /// Description of one member of a type: name, data type code, static flag, change type,
        /// access bits and limits. Because it derives from MemberDescriptionAddress, each instance
        /// serves as its own dictionary key in ObjectTypeDescription.
        /// </summary>
        public class MemberDescription : MemberDescriptionAddress
        {
            /// <summary>
            /// Comma-separated names indexed by position in GetDataTypeName: index 0 is STR16,
            /// index 4 is BOOL and index 16 is WNDAY, so the order must not change.
            /// </summary>
            private const string ListTypes = "STR16,STR6,STR40,STR80,BOOL,WORD,WORD15,ACCESS,FLOAT,LONG,ULONG,INT,STR20,DOUBLE,TIME,DATE,WNDAY";
            public readonly string Name;
            public readonly ushort DataType;
            public readonly bool IsStatic;
            public readonly CovType CovType;
            public readonly ushort Access;
            public readonly uint Limits;
            /// <summary>
            /// Trims only trailing NUL characters from the ASCII name, so "FLOW" padded with zeros
            /// gives "FLOW" while a NUL in the middle stays. Any positive st sets IsStatic. The
            /// ushort cv is reinterpreted as a short before the enum cast, so 0xFFFF becomes -1;
            /// Write casts back the same way, so the value round-trips.
            /// </summary>
            public MemberDescription(ushort ot, ushort mi, byte[] mn, ushort dt, ushort st, ushort cv, ushort ac, uint lm) : base(ot, mi)
            {
                string name = Encoding.ASCII.GetString(mn);
                Name = name.TrimEnd("\0".ToCharArray());
                DataType = dt;
                IsStatic = (st > 0);
                CovType = (CovType)(short)cv;
                Access = ac;
                Limits = lm;
            } // end constructor
            /// <summary>
            /// Reads the fields in the order Write emits them after the address.
            /// </summary>
            internal MemberDescription(Stream s, byte[] b) : base(s, b)
            {
                Name = Convert.ToString(VariantStream.ReadVariant(s, b));
                DataType = Convert.ToUInt16(VariantStream.ReadVariant(s, b));
                IsStatic = Convert.ToBoolean(VariantStream.ReadVariant(s, b));
                CovType = (CovType)Convert.ToInt16(VariantStream.ReadVariant(s, b));
                Access = Convert.ToUInt16(VariantStream.ReadVariant(s, b));
                Limits = Convert.ToUInt32(VariantStream.ReadVariant(s, b));
            } // end constructor

            #region GetEnumDataType
            /// <summary>
            /// Keeps only the low byte of the type code, so 0x0105 and 0x0005 give the same enum
            /// value 5; the scalar, integer and formatting checks below therefore ignore the high
            /// byte.
            /// </summary>
            public static MDT_DATATYPES GetEnumDataType(ushort type)
            {
                return (MDT_DATATYPES)(byte)(type & 0xFF);
            } // end function GetEnumDataType
            public MDT_DATATYPES GetEnumDataType()
            {
                return GetEnumDataType(DataType);
            } // end function GetEnumDataType
            #endregion
            #region GetDataTypeName
            /// <summary>
            /// Splits ListTypes on each call and picks the name at the low byte of DataType. With
            /// 17 names, a low byte of 17 or more throws IndexOutOfRangeException.
            /// </summary>
            public string GetDataTypeName()
            {
                string v = ListTypes;
                var t = v.Split(new char[] { ',' });
                return t[DataType & 0xFF];
            } // end function GetDataTypeName
            #endregion
            #region IsScalar
            /// <summary>
            /// True for the boolean and numeric types listed; the string types and any type not
            /// listed give false.
            /// </summary>
            public static bool IsScalarDataType(MDT_DATATYPES type)
            {
                switch (type)
                {
                    case MDT_DATATYPES.MDT_BOOL:
                    case MDT_DATATYPES.MDT_WORD:
                    case MDT_DATATYPES.MDT_WORD15:
                    case MDT_DATATYPES.MDT_ACCESS:
                    case MDT_DATATYPES.MDT_FLOAT:
                    case MDT_DATATYPES.MDT_LONG:
                    case MDT_DATATYPES.MDT_ULONG:
                    case MDT_DATATYPES.MDT_INT:
                    case MDT_DATATYPES.MDT_DOUBLE:
                        return true;
                    default:
                        return false;
                } // end switch
            } // end function IsScalarDataType
            public bool IsScalarDataType()
            {
                return IsScalarDataType(GetEnumDataType(DataType));
            } // end function IsScalarDataType
            #endregion
            #region IsIntegerDataType
            /// <summary>
            /// Same set as IsScalarDataType minus FLOAT and DOUBLE, so a boolean counts as an
            /// integer here.
            /// </summary>
            public static bool IsIntegerDataType(MDT_DATATYPES type)
            {
                switch (type)
                {
                    case MDT_DATATYPES.MDT_BOOL:
                    case MDT_DATATYPES.MDT_WORD:
                    case MDT_DATATYPES.MDT_WORD15:
                    case MDT_DATATYPES.MDT_ACCESS:
                    case MDT_DATATYPES.MDT_LONG:
                    case MDT_DATATYPES.MDT_ULONG:
                    case MDT_DATATYPES.MDT_INT:
                        return true;
                    default:
                        return false;
                } // end switch
            } // end function IsIntegerDataType
            public bool IsIntegerDataType()
            {
                return IsIntegerDataType(GetEnumDataType(DataType));
            } // end function IsIntegerDataType
            #endregion
            #region ToString
            /// <summary>
            /// Formats a value for its member data type with the given provider, defaulting to the
            /// invariant culture so separators do not depend on the machine. A null value gives an
            /// empty string. The value is converted first, so a double 3.7 shown as LONG becomes
            /// "4" because Convert.ToInt32 rounds to the nearest integer.
            /// </summary>
            public static string ToString(object value, MDT_DATATYPES type, IFormatProvider provider = null)
            {
                if (ReferenceEquals(value, null)) return string.Empty;
                IFormatProvider v = provider ?? System.Globalization.CultureInfo.InvariantCulture;
                switch (type)
                {
                    case MDT_DATATYPES.MDT_STR16:
                    case MDT_DATATYPES.MDT_STR6:
                    case MDT_DATATYPES.MDT_STR40:
                    case MDT_DATATYPES.MDT_STR80:
                    case MDT_DATATYPES.MDT_STR20:
                        return value.ToString();
                    case MDT_DATATYPES.MDT_BOOL:
                        return Convert.ToBoolean(value).ToString(v);
                    case MDT_DATATYPES.MDT_WORD:
                    case MDT_DATATYPES.MDT_WORD15:
                    case MDT_DATATYPES.MDT_ACCESS:
                        return Convert.ToUInt16(value).ToString(v);
                    case MDT_DATATYPES.MDT_FLOAT:
                        return Convert.ToSingle(value).ToString(v);
                    case MDT_DATATYPES.MDT_LONG:
                        return Convert.ToInt32(value).ToString(v);
                    case MDT_DATATYPES.MDT_ULONG:
                        // An int goes through Functions.Int2Uint instead of Convert.ToUInt32,
                        // which throws OverflowException for a negative int such as -1.
                        return (value is int) ? Functions.Int2Uint(value).ToString(v) : Convert.ToUInt32(value).ToString(v);
                    case MDT_DATATYPES.MDT_INT:
                        return Convert.ToInt16(value).ToString(v);
                    case MDT_DATATYPES.MDT_DOUBLE:
                        return Convert.ToDouble(value).ToString(v);
                    // Any other type falls back to the value's own ToString, without the format
                    // provider.
                    default:
                        return value.ToString();
                } // end switch
            } // end function ToString
            public string ToString(object value, IFormatProvider provider = null)
            {
                return ToString(value, GetEnumDataType(DataType), provider);
            } // end function ToString
            #endregion

            #region IsWritable
            /// <summary>
            /// Tests bit 1 (value 2) of the access code: 2 or 3 give true, 0 or 1 give false.
            /// </summary>
            public static bool IsMemberWritable(ushort access)
            {
                return ((access & 2) > 0);
            } // end function IsMemberWritable
            public bool IsMemberWritable()
            {
                return IsMemberWritable(Access);
            } // end function IsMemberWritable
            #endregion

            #region Write
            /// <summary>
            /// Writes the address, then the fields in the order the stream constructor reads them;
            /// CovType goes out in its ushort form.
            /// </summary>
            internal void Write(Stream s)
            {
                WriteAddress(s);
                VariantStream.WriteVariant(s, Name);
                VariantStream.WriteVariant(s, DataType);
                VariantStream.WriteVariant(s, IsStatic);
                VariantStream.WriteVariant(s, (ushort)(short)CovType);
                VariantStream.WriteVariant(s, Access);
                VariantStream.WriteVariant(s, Limits);
            } // end function Write
            #endregion
        } // end class MemberDescription
        /// <summary>
        /// Container for member descriptions keyed by (type, member) through
        /// MemberDescriptionAddress. Its members and their behaviour match ObjectTypeInformation,
        /// except that 8 is the second header integer.
        /// </summary>
        public class ObjectTypeDescription : IDisposable
        {
            public IList<Objects.MemberDescription> List { get; private set; }
            public IDictionary<MemberDescriptionAddress, Objects.MemberDescription> Data { get; private set; }
            public object Unmanaged { get; private set; }
            public string Version { get; private set; }
            public string File { get; private set; }
            public bool Updated { get; private set; }
            public ObjectTypeDescription(IList<Objects.MemberDescription> list, object unmanaged, string version, string file)
            {
                Unmanaged = unmanaged;
                Update(list, version, file);
            } // end constructor
            /// <summary>
            /// Reads from the caller's stream without closing it; Unmanaged and File stay null and
            /// Updated false.
            /// </summary>
            public ObjectTypeDescription(Stream stream)
            {
                string v;
                this.List = Read(stream, out v);
                Version = v;
                Data = GetData(List);
            } // end constructor
            /// <summary>
            /// Opens the file read-only, sharing it for reading, and keeps the path in File for
            /// WriteFile.
            /// </summary>
            public ObjectTypeDescription(string file)
            {
                using (FileStream f = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    string v;
                    List = Read(f, out v);
                    Version = v;
                    File = file;
                    Data = GetData(List);
                }

            } // end constructor
            /// <summary>
            /// Shares otd's List and Data by reference; a null otd leaves both null. Updated starts
            /// false through Set.
            /// </summary>
            public ObjectTypeDescription(ObjectTypeDescription otd, object unmanaged, string version, string file)
            {
                Set(unmanaged, version, file);
                if (!ReferenceEquals(otd, null))
                {
                    List = otd.List;
                    Data = otd.Data;
                }
            } // end constructor

            #region Set
            public void Set(object unmanaged, string version, string file)
            {
                Unmanaged = unmanaged;
                Version = version;
                File = file;
                Updated = false;
            } // end function Set
            #endregion
            #region Update
            public void Update(IList<MemberDescription> list, string version, string file)
            {
                List = list;
                Data = GetData(List);
                Version = version;
                File = file;
                Updated = true;
            } // end function Update
            #endregion
            #region Get
            /// <summary>
            /// Builds a temporary address so callers need not create one; the lookup succeeds
            /// through value equality.
            /// </summary>
            public MemberDescription Get(ushort type, ushort id)
            {
                return Get(new MemberDescriptionAddress(type, id));
            } // end function Get
            public MemberDescription Get(MemberDescriptionAddress addr)
            {
                MemberDescription mtd;
                // Returns the description GetData kept for this address, or null when there is
                // none or Data was never built.
                if (ReferenceEquals(Data, null)){	return null;}; if (Data.TryGetValue(addr, out mtd)) return mtd;
                return null;
            } // end function Get
            #endregion
            #region Contains
            public bool Contains(ushort type, ushort id)
            {
                MemberDescriptionAddress addr = new MemberDescriptionAddress(type, id);
                return (!ReferenceEquals(Data, null) && Data.ContainsKey(addr));
            } // end function Contains
            #endregion
            #region GetData
            /// <summary>
            /// Each description is used as its own key; for a repeated (type, member) pair only the
            /// first description in list order is kept, with the same lazy filter as
            /// ObjectTypeInformation.GetData.
            /// </summary>
            public static IDictionary<MemberDescriptionAddress, Objects.MemberDescription> GetData(IList<Objects.MemberDescription> list)
            {
                if (ReferenceEquals(list, null)) return null;
                Dictionary<MemberDescriptionAddress, Objects.MemberDescription> dict = new Dictionary<MemberDescriptionAddress, Objects.MemberDescription>(list.Count);
                foreach (var mtd in list.Where(mtd => !dict.ContainsKey(mtd)))
                {
                    dict.Add(mtd, mtd);
                } // end foreach
                return dict;
            } // end function GetData

            #endregion
            #region Write
            /// <summary>
            /// Same layout as ObjectTypeInformation.Write, with 8 as the second header integer and
            /// MemberDescription entries. Version must be non-null and at most 255 characters.
            /// </summary>
            public void Write(Stream s)
            {
                byte[] b = BitConverter.GetBytes(List.Count);
                s.Write(b, 0, b.Length);
                b = BitConverter.GetBytes(8);
                s.Write(b, 0, b.Length);
                string v = Version;
                b = Encoding.Unicode.GetBytes(v);
                byte u = Convert.ToByte(v.Length);
                s.WriteByte(u);
                if (u > 0) s.Write(b, 0, b.Length);
                foreach (var mtd in List) mtd.Write(s);
            } // end function Write
            #endregion
            #region WriteFile
            /// <summary>
            /// Writes to the given path or to File, doing nothing when both are empty; an existing
            /// file is replaced and File is left unchanged.
            /// </summary>
            public void WriteFile(string file = null)
            {
                string f = string.IsNullOrEmpty(file) ? File : file;
                if (string.IsNullOrEmpty(f)) return;
                using (FileStream s = new FileStream(f, FileMode.Create))
                {
                    Write(s);
                }
            } // end function WriteFile
            #endregion

            #region Read
            /// <summary>
            /// Mirrors Write: count, second header integer, version text, then that many
            /// descriptions read in order with the shared buffer.
            /// </summary>
            static List<MemberDescription> Read(Stream s, out string v)
            {
                byte[] b = new byte[0x200];
                s.Read(b, 0, 4);
                int a = BitConverter.ToInt32(b, 0);
                // Reads the second header integer (8 in files from this class's Write) only to
                // move past it.
                s.Read(b, 0, 4);
                int c = BitConverter.ToInt32(b, 0);
                s.Read(b, 0, 1);
                byte u = b[0];
                s.Read(b, 0, u * 2);
                v = Encoding.Unicode.GetString(b, 0, u * 2);
                List<Objects.MemberDescription> l = new List<MemberDescription>(a);
                for (int i = 0; i < a; i++)
                {
                    l.Add(new MemberDescription(s, b));
                } // end for
                return l;
            } // end function Read
            #endregion
            #region Release
            /// <summary>
            /// Drops the attached object without releasing it and clears Updated.
            /// </summary>
            public void Release()
            {
                Unmanaged = null;
                Updated = false;
            } // end function Release
            #endregion
            #region Dispose
            /// <summary>
            /// Fully releases the attached COM object and clears the reference, so repeated calls
            /// are harmless.
            /// </summary>
            public void Dispose()
            {
                if (!ReferenceEquals(Unmanaged, null)) Marshal.FinalReleaseComObject(Unmanaged);
                Unmanaged = null;
            } // end function Dispose
            #endregion
        } // end class ObjectTypeDescription
        #endregion

        #region Instance
        /// <summary>
        /// Address of one member value of one object instance, wrapping an ObjectId; equality and
        /// hashing defer entirely to ObjectId.
        /// </summary>
        public class MemberInstanceDataAddress
        {
            public readonly ObjectId ObjectId;

            public MemberInstanceDataAddress(ObjectId objectId)
            {
                ObjectId = objectId;
            } // end constructor
            /// <summary>
            /// Reads type, unique id and member id. The name part of ObjectId is not in the binary
            /// layout, so a binary round trip does not keep it.
            /// </summary>
            internal MemberInstanceDataAddress(Stream s, byte[] b)
            {
                ushort ot = Convert.ToUInt16(VariantStream.ReadVariant(s, b));
                uint ui = Convert.ToUInt32(VariantStream.ReadVariant(s, b));
                ushort mi = Convert.ToUInt16(VariantStream.ReadVariant(s, b));
                ObjectId = new ObjectId(ot, ui, mi);
            } // end constructor
            /// <summary>
            /// Reads the t, i, n and m attributes of a single element. A missing number defaults to
            /// 0xFFFF or 0xFFFFFFFF and a missing name to empty; a node without an attribute
            /// collection leaves ObjectId at its default.
            /// </summary>
            internal MemberInstanceDataAddress(XmlNode item)
            {
                XmlAttributeCollection ats = item.Attributes;
                if (ReferenceEquals(ats, null)) return;
                XmlAttribute ot = ats["t"];
                ushort ty = ReferenceEquals(ot, null) ? (ushort)0xFFFF : ConvertString.ToUInt16(ot.InnerText);
                XmlAttribute ui = ats["i"];
                uint id = ReferenceEquals(ui, null) ? 0xFFFFFFFF : ConvertString.ToUInt32(ui.InnerText);
                XmlAttribute un = ats["n"];
                string nm = ReferenceEquals(un, null) ? string.Empty : un.InnerText;
                XmlAttribute mi = ats["m"];
                ushort mm = ReferenceEquals(mi, null) ? (ushort)0xFFFF : ConvertString.ToUInt16(mi.InnerText);
                ObjectId = new ObjectId(ty, id, nm, mm);
            } // end constructor

            #region WriteAddress
            /// <summary>
            /// Writes type, unique id and member id, the order the stream constructor reads them.
            /// </summary>
            internal void WriteAddress(Stream s)
            {
                VariantStream.WriteVariant(s, ObjectId.Type);
                VariantStream.WriteVariant(s, ObjectId.UniqueId);
                VariantStream.WriteVariant(s, ObjectId.MemberId);
            } // end function WriteAddress
            /// <summary>
            /// Writes the whole address as attributes of one element, with numbers as fixed-width
            /// hex: type 5 becomes "0x0005" and unique id 5 becomes "0x00000005". The n attribute
            /// appears only for a non-empty name. The flat change-data XML uses this form.
            /// </summary>
            internal void WriteAddress(XmlDocument doc, XmlNode item)
            {
                XmlAttributeCollection ats = item.Attributes;
                if (ReferenceEquals(ats, null)) return;
                XmlAttribute ot = doc.CreateAttribute("t");
                ot.InnerText = string.Format("0x{0:X04}", ObjectId.Type);
                ats.Append(ot);
                XmlAttribute ui = doc.CreateAttribute("i");
                ui.InnerText = string.Format("0x{0:X08}", ObjectId.UniqueId);
                ats.Append(ui);
                if (!string.IsNullOrEmpty(ObjectId.Name))
                {
                    XmlAttribute un = doc.CreateAttribute("n");
                    un.InnerText = ObjectId.Name;
                    ats.Append(un);
                } // end function if 
                XmlAttribute mi = doc.CreateAttribute("m");
                mi.InnerText = string.Format("0x{0:X04}", ObjectId.MemberId);
                ats.Append(mi);
            } // end function WriteAddress
            /// <summary>
            /// Writes the address for the nested instance XML. When newid is true, the object's t,
            /// i and n go on item, the obj element. In every case a new mem child carrying the
            /// member id as "id" is appended under item and returned, so the caller puts the value
            /// attributes on that mem element.
            /// </summary>
            internal XmlNode WriteAddress(XmlDocument doc, XmlNode item, bool newid)
            {
                if (newid)
                {
                    XmlAttributeCollection ats = item.Attributes;
                    if (ReferenceEquals(ats, null)) return item;
                    XmlAttribute ot = doc.CreateAttribute("t");
                    ot.InnerText = string.Format("0x{0:X04}", ObjectId.Type);
                    ats.Append(ot);
                    XmlAttribute ui = doc.CreateAttribute("i");
                    ui.InnerText = string.Format("0x{0:X08}", ObjectId.UniqueId);
                    ats.Append(ui);
                    if (!string.IsNullOrEmpty(ObjectId.Name))
                    {
                        XmlAttribute un = doc.CreateAttribute("n");
                        un.InnerText = ObjectId.Name;
                        ats.Append(un);
                    } // end function if 
                } // end function if
                item = item.AppendChild(doc.CreateElement("mem"));
                XmlAttributeCollection ats2 = item.Attributes;
                if (ReferenceEquals(ats2, null)) return item;
                XmlAttribute mi = doc.CreateAttribute("id");
                mi.InnerText = string.Format("0x{0:X04}", ObjectId.MemberId);
                ats2.Append(mi);
                return item;
            } // end function WriteAddress
            /// <summary>
            /// Display text: unsigned integers give decimal, a newline, then 8-digit hex, so ushort
            /// 255 gives "255" and "(0x000000FF)". Signed integers do the same, with -1 showing
            /// "(0xFFFFFFFF)" as its two's-complement hex. A bool gives "1" or "0", double and
            /// float go through ConvertString, and anything else uses ToString.
            /// </summary>
            public static string GetValueText(object value)
            {
                string v;
                if ((value is uint) || (value is ushort) || (value is byte))
                {
                    uint r = Convert.ToUInt32(value);
                    v = string.Format("{0}{1}(0x{0:X08})", r, Environment.NewLine);
                } // end if
                else if ((value is int) || (value is short) || (value is sbyte))
                {
                    int r = Convert.ToInt32(value);
                    v = string.Format("{0}{1}(0x{0:X08})", r, Environment.NewLine);
                } // end if
                else if (value is bool)
                {
                    v = Convert.ToBoolean(value) ? "1" : "0";
                } // end if
                else if (value is double)
                {
                    v = ConvertString.ToString(Convert.ToDouble(value));
                } // end if
                else if (value is float)
                {
                    v = ConvertString.ToString(Convert.ToSingle(value));
                } // end if
                else v = value.ToString();
                return v;
            } // end function GetValueText
            #endregion

            #region Equals
            /// <summary>
            /// Delegates to the static Equals, so null or another type gives false; derived types
            /// compare by address alone unless they override this.
            /// </summary>
            public override bool Equals(Object obj)
            {
                return Equals(this, obj as MemberInstanceDataAddress);
            } // end function Equals
            #endregion
            #region GetHashCode
            public override int GetHashCode()
            {
                return ObjectId.GetHashCode();
            } // end function GetHashCode
            #endregion
            #region Equals
            /// <summary>
            /// == is a reference comparison here since this class defines no operator; either side
            /// null gives false, otherwise the ObjectIds decide.
            /// </summary>
            public static bool Equals(MemberInstanceDataAddress a, MemberInstanceDataAddress b)
            {
                if ((a == null) || (b == null)) return false;
                if (ReferenceEquals(a, b)) return true;
                return ObjectId.Equals(a.ObjectId, b.ObjectId);
            } // end function
            #endregion
        } // end class MemberInstanceDataAddress

        /// <summary>
        /// One member value of an object instance with its limits, enumeration data, and the
        /// nesting depth used to rebuild the XML tree.
        /// </summary>
        public class MemberInstanceData : MemberInstanceDataAddress
        {
            /// <summary>
            /// Defaults to 42, and each constructor and ReplaceValue put 42 in place of a null
            /// value, which keeps Value.GetType() in the Write methods working for entries created
            /// through them.
            /// </summary>
            public object Value = 42;
            public readonly double LowLimit;
            public readonly double HighLimit;
            public readonly short EnumType;
            public readonly string EnumText;
            /// <summary>
            /// Nesting depth of the owning obj element in the instance XML: 0 for an obj directly
            /// under the root, 1 for an obj inside one of those, and so on.
            /// </summary>
            public readonly ushort Hierarchy;
            public MemberInstanceData(ObjectId objectId) : base(objectId)
            {
            } // end constructor
            /// <summary>
            /// Takes the raw unsigned fields directly, putting 42 in place of a null val; EnumText
            /// comes from etx through ConvertUnicode.
            /// </summary>
            public MemberInstanceData(ushort ot, uint ui, ushort mi, object val, double ll, double hl, short ety, ushort[] etx, ushort oh) : base(new ObjectId(ot, ui, mi))
            {
                Value = val ?? 42;
                LowLimit = ll;
                HighLimit = hl;
                EnumType = ety;
                EnumText = etx.ConvertUnicode();
                Hierarchy = oh;
            } // end constructor
            /// <summary>
            /// Variant for callers that hold signed ints: type, member and hierarchy are narrowed
            /// to ushort by cast, and the unique id goes through Int2Uint.
            /// </summary>
            public MemberInstanceData(int ot, int ui, int mi, object val, double ll, double hl, short ety, string etx, int oh) : base(new ObjectId((ushort)ot, ui.Int2Uint(), (ushort)mi))
            {
                Value = val ?? 42;
                LowLimit = ll;
                HighLimit = hl;
                EnumType = ety;
                EnumText = etx;
                Hierarchy = (ushort)oh;
            } // end constructor
            /// <summary>
            /// Reads an entry in the order Write emits it, after the base constructor has read the
            /// address.
            /// </summary>
            internal MemberInstanceData(Stream s, byte[] b) : base(s, b)
            {
                // Consumes the entry Write places before the value, the value's runtime type, so
                // the reads that follow stay aligned; its content is not kept.
                Convert.ToUInt16(VariantStream.ReadVariant(s, b));
                Value = VariantStream.ReadVariant(s, b) ?? 42;
                // LowLimit is read before HighLimit, matching Write.
                LowLimit = Convert.ToDouble(VariantStream.ReadVariant(s, b)); HighLimit = Convert.ToDouble(VariantStream.ReadVariant(s, b));
                EnumType = Convert.ToInt16(VariantStream.ReadVariant(s, b));
                EnumText = Convert.ToString(VariantStream.ReadVariant(s, b));
                Hierarchy = Convert.ToUInt16(VariantStream.ReadVariant(s, b));
            } // end constructor
            /// <summary>
            /// Builds a member from a mem element: o carries the address taken from the enclosing
            /// obj, and h its depth. vt selects the variant type used to parse val, defaulting to
            /// Empty when absent. Any missing attribute leaves its field at the default: 42 for
            /// Value, 0 for the limits and EnumType, and null for EnumText.
            /// </summary>
            internal MemberInstanceData(ObjectId o, XmlNode n, ushort h) : base(o)
            {
                XmlAttributeCollection ats = n.Attributes;
                if (ReferenceEquals(ats, null)) return;
                XmlAttribute vt = ats["vt"];
                Variant.VariantType type = ReferenceEquals(vt, null) ? Variant.VariantType.Empty : (Variant.VariantType)ConvertString.ToUInt16(vt.InnerText);
                XmlAttribute va = ats["val"];
                if (!ReferenceEquals(va, null))
                {
                    Value = Variant.ToObject(type, va.InnerText) ?? 42;
                }
                XmlAttribute ll = ats["ll"];
                if (!ReferenceEquals(ll, null))
                {
                    LowLimit = ConvertString.ToDouble(ll.InnerText);
                }
                XmlAttribute hl = ats["hl"];
                if (!ReferenceEquals(hl, null))
                {
                    HighLimit = ConvertString.ToDouble(hl.InnerText);
                }
                XmlAttribute ie = ats["ie"];
                if (!ReferenceEquals(ie, null))
                {
                    EnumType = ConvertString.ToInt16(ie.InnerText);
                }
                XmlAttribute et = ats["et"];
                if (!ReferenceEquals(et, null))
                {
                    EnumText = et.InnerText;
                }
                Hierarchy = h;
            } // end constructor

            #region IsEnum
            /// <summary>
            /// Plain cast of the stored number to the enumeration; numbers without a named member
            /// pass through unchanged.
            /// </summary>
            public static EvveDex.EnumType GetEnumType(short type)
            {
                return (EvveDex.EnumType)type;
            } // end function GetEnumType
            public EvveDex.EnumType GetEnumType()
            {
                return GetEnumType(EnumType);
            } // end function GetEnumType
            /// <summary>
            /// True only when EnumType is 1.
            /// </summary>
            public bool IsDimension()
            {
                return (EnumType == 1);
            } // end function IsDimension
            #endregion

            public string GetValueText()
            {
                return GetValueText(Value);
            }
            #region Write
            /// <summary>
            /// Binary entry: address, the value's runtime type, the value, both limits, enumeration
            /// type and text, then Hierarchy; the stream constructor reads the same order.
            /// </summary>
            internal void Write(Stream s)
            {
                WriteAddress(s);
                VariantStream.WriteVariant(s, Value.GetType());
                VariantStream.WriteVariant(s, Value);
                VariantStream.WriteVariant(s, LowLimit); VariantStream.WriteVariant(s, HighLimit);
                VariantStream.WriteVariant(s, EnumType);
                VariantStream.WriteVariant(s, EnumText);
                VariantStream.WriteVariant(s, Hierarchy);
            } // end function Write
            /// <summary>
            /// One pipe-separated text line: hex type, unique id and member id, the variant type
            /// number, the value text, both limits, the enumeration fields and the hierarchy.
            /// </summary>
            internal void Write(TextWriter t)
            {
                Variant.VariantType type = Variant.GetVariantType(Value.GetType());
                t.WriteLine("0x{0:X04}|0x{1:X08}|0x{2:X04}|{3}|{4}|{5}|{6}|{7}|{8}|{9}", ObjectId.Type, ObjectId.UniqueId, ObjectId.MemberId,
                    (ushort)type, Variant.ToString(type, Value), LowLimit, HighLimit, EnumType, EnumText, Hierarchy);
            } // end function Write
            /// <summary>
            /// Places this member in the XML tree that ObjectInstanceData.Write builds. objitem is
            /// the obj element returned for the previous member, or the root at first, and hierdiff
            /// is this member's Hierarchy minus the previous one. For a new object, a hierdiff of 0
            /// or less ends on the parent of the current obj, so the new obj becomes its sibling; a
            /// positive hierdiff keeps the current element, so the new obj nests inside it. Returns
            /// the obj element the next call starts from.
            /// </summary>
            internal XmlNode Write(XmlDocument doc, XmlNode objitem, bool newid, int hierdiff)
            {
                if (ReferenceEquals(objitem, null)) return null;
                if (hierdiff < 0)
                {
                    // Walks up -hierdiff parents; for example, hierdiff -1 moves from a nested obj
                    // to the obj that contains it.
                    for (int i = hierdiff; (i < 0) && !ReferenceEquals(objitem, null); i++, objitem = objitem.ParentNode) ;
                } // end if 
                if (ReferenceEquals(objitem, null)) return null;
                if (newid)
                {
                    // Example: the previous member sits at depth 1 inside obj A, and the new
                    // object is at depth 0. The loop above moves from A's child to A, this line
                    // moves to A's parent, and the new obj is appended next to A.
                    if (hierdiff <= 0) objitem = objitem.ParentNode;
                    if (ReferenceEquals(objitem, null)) return null;
                    objitem = objitem.AppendChild(doc.CreateElement("obj"));
                    XmlAttributeCollection ats = objitem.Attributes;
                    if (ReferenceEquals(ats, null)) return objitem;
                }// end if
                // item is the new mem element and takes the value attributes, while objitem is
                // what gets returned.
                XmlNode item = WriteAddress(doc, objitem, newid);
                XmlAttributeCollection ats2 = item.Attributes;
                if (ReferenceEquals(ats2, null)) return objitem;
                Variant.VariantType type = Variant.GetVariantType(Value.GetType());
                // Attribute names match what the XML constructor reads (vt, val, ll, hl, ie, et);
                // Hierarchy is not written, because the reader derives it from the nesting depth.
                XmlAttribute vt = doc.CreateAttribute("vt"); vt.InnerText = ((ushort)type).ToString(); ats2.Append(vt);
                XmlAttribute va = doc.CreateAttribute("val"); va.InnerText = Variant.ToString(type, Value); ats2.Append(va);
                XmlAttribute ll = doc.CreateAttribute("ll"); ll.InnerText = ConvertString.ToString(LowLimit); ats2.Append(ll);
                XmlAttribute hl = doc.CreateAttribute("hl"); hl.InnerText = ConvertString.ToString(HighLimit); ats2.Append(hl);
                XmlAttribute ie = doc.CreateAttribute("ie"); ie.InnerText = EnumType.ToString(); ats2.Append(ie);
                XmlAttribute et = doc.CreateAttribute("et"); et.InnerText = EnumText; ats2.Append(et);
                return objitem;
            } // end function Write
            /// <summary>
            /// Value text followed, for bit-enumerated members (EnumType 3), by one line per
            /// '#'-separated name in EnumText, where the n-th name reports bit n of the value.
            /// Example: value 5 and EnumText "A#B#C" give A = Active, B = Passive, C = Active.
            /// </summary>
            public string PropertyText()
            {
                StringBuilder value = new StringBuilder(400);
                object va = Value;
                short en = EnumType;
                string et = EnumText;
                value.Append(GetValueText());
                if (en == 3)
                {
                    // Is bit enumerated?
                    uint uiv = Convert.ToUInt32(Functions.Int2Uint(va));
                    string[] names = et.Split(new char[] { '#' });
                    int index = 0;
                    foreach (var name in names)
                    {
                        value.Append(Environment.NewLine);
                        value.AppendFormat("{0} = {1}", name, ((uiv >> (index++)) & 1) > 0 ? "Active" : "Passive");
                    } // end foreach
                } // end if
                return value.ToString();
            } // end function PropertyText

            #endregion
        } // end class MemberInstanceData

        /// <summary>
        /// Container of member values in list order, with Data keyed by ObjectId for lookups.
        /// Alongside Updated (set by Update, cleared by Set and Release) it tracks Modified, which
        /// ReplaceValue sets and Update and the file saves clear.
        /// </summary>
        public class ObjectInstanceData : IDisposable
        {
            public IList<MemberInstanceData> List { get; private set; }
            public IDictionary<ObjectId, MemberInstanceData> Data { get; private set; }
            public object Unmanaged { get; private set; }
            public string Version { get; private set; }
            public string File { get; private set; }
            public bool Modified { get; set; }
            public bool Updated { get; private set; }
            public ObjectInstanceData(IList<MemberInstanceData> list, object unmanaged, string version, string file)
            {
                Unmanaged = unmanaged;
                Update(list, version, file);
            } // end constructor
            /// <summary>
            /// Uses empty version and file, so WriteFile and the other saves do nothing until they
            /// are given a path.
            /// </summary>
            public ObjectInstanceData(IList<MemberInstanceData> list, object unmanaged = null)
            {
                Unmanaged = unmanaged;
                Update(list, string.Empty, string.Empty);
            } // end constructor
            /// <summary>
            /// Reads the binary layout from the caller's stream without closing it.
            /// </summary>
            public ObjectInstanceData(Stream stream)
            {
                string v;
                List = Read(stream, out v);
                Version = v;
                Data = GetData(List);
            } // end constructor
            /// <summary>
            /// Reads the nested XML form from an already loaded document.
            /// </summary>
            internal ObjectInstanceData(XmlDocument document)
            {
                string v;
                List = Read(document, out v);
                Version = v;
                Data = GetData(List);
            } // end constructor
            /// <summary>
            /// Parses the XML text with whitespace preserved and then reads it like a loaded
            /// document.
            /// </summary>
            internal ObjectInstanceData(string xml)
            {
                XmlDocument doc = new XmlDocument { PreserveWhitespace = true };
                doc.LoadXml(xml);
                string v;
                List = Read(doc, out v);
                Version = v;
                Data = GetData(List);
            } // end constructor
            /// <summary>
            /// Loads XML when xml is true, otherwise the binary layout; either way File keeps the
            /// path for later saves.
            /// </summary>
            public ObjectInstanceData(string file, bool xml)
            {
                if (xml)
                {
                    XmlDocument doc = new XmlDocument { PreserveWhitespace = true };
                    doc.Load(file);
                    File = file;
                    string v;
                    List = Read(doc, out v);
                    Version = v;
                    Data = GetData(List);
                }
                else
                {
                    using (FileStream f = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.Read))
                    {
                        string v;
                        List = Read(f, out v);
                        Version = v;
                        File = file;
                        Data = GetData(List);
                    }
                } // end function if 
            } // end constructor
            /// <summary>
            /// Shares oid's List and Data by reference, so values changed through one container are
            /// seen through the other; Updated starts false through Set.
            /// </summary>
            public ObjectInstanceData(ObjectInstanceData oid, object unmanaged, string version, string file)
            {
                Set(unmanaged, version, file);
                if (!ReferenceEquals(oid, null))
                {
                    List = oid.List;
                    Data = oid.Data;
                }
            } // end constructor

            #region Set
            public void Set(object unmanaged, string version, string file)
            {
                Unmanaged = unmanaged;
                Version = version;
                File = file;
                Updated = false;
            } // end function Set
            #endregion
            #region Update
            /// <summary>
            /// Rebuilds Data and clears Modified along with setting Updated, treating the new list
            /// as the saved state.
            /// </summary>
            public void Update(IList<MemberInstanceData> list, string version, string file)
            {
                List = list;
                Data = GetData(List);
                Version = version;
                File = file;
                Modified = false;
                Updated = true;
            } // end function Update
            #endregion
            #region Release
            public void Release()
            {
                Unmanaged = null;
                Updated = false;
            } // end function Release
            #endregion
            #region Get
            /// <summary>
            /// Returns the first entry for id in list order, since GetData keeps the first of any
            /// duplicates, or null when none exists or Data is null.
            /// </summary>
            public MemberInstanceData Get(ObjectId id)
            {
                MemberInstanceData mid;
                if (ReferenceEquals(Data, null)){	return null;}; if (Data.TryGetValue(id, out mid)) return mid;
                return null;
            } // end function Get
            /// <summary>
            /// Scans List from the end and returns the last entry for id, so with duplicates it can
            /// differ from Get.
            /// </summary>
            public MemberInstanceData GetLast(ObjectId id)
            {
                MemberInstanceData mid = null;
                if (!ReferenceEquals(List, null))
                    mid = List.LastOrDefault(l => ObjectId.Equals(l.ObjectId, id));
                return mid;
            } // end function GetLast
            #endregion
            #region Contains
            public bool Contains(ObjectId id)
            {
                return (!ReferenceEquals(Data, null) && Data.ContainsKey(id));
            } // end function Contains
            #endregion
            #region ReplaceValue
            /// <summary>
            /// Returns false when id has no entry in Data.
            /// </summary>
            public bool ReplaceValue(ObjectId id, object value)
            {
                return ReplaceValue(Get(id), value);
            } // end function ReplaceValue
            /// <summary>
            /// Changes the entry in place, so the new value is visible through List, Data and any
            /// container sharing them; null becomes 42. Modified is set even if the value is
            /// unchanged.
            /// </summary>
            public bool ReplaceValue(MemberInstanceData mid, object value)
            {
                if (ReferenceEquals(mid, null)) return false;
                mid.Value = value ?? 42;
                Modified = true;
                return true;
            } // end function ReplaceValue
            #endregion

            #region BuildName
            /// <summary>
            /// Builds a qualified name from the object's instance-name member, or its display-name
            /// member when that is missing, combined with its unit. Returns an empty string when
            /// neither name member exists, when no unit record is found, or when the unique id does
            /// not match the checksums.
            /// </summary>
            private static string BuildName(ObjectId objectId, IDictionary<ObjectId, MemberInstanceData> oid)
            {
                if (ReferenceEquals(oid, null)) return string.Empty;
                MemberInstanceData nameid;
                ObjectId objnameid = new ObjectId(objectId, ObjectId.MemberInstanceName);
                if (!oid.TryGetValue(objnameid, out nameid))
                {
                    // The fallback keeps the type and unique id, so later steps read the same
                    // numbers whichever name member was found.
                    objnameid = new ObjectId(objnameid.Type, objnameid.UniqueId, ObjectId.MemberDisplayName);
                    oid.TryGetValue(objnameid, out nameid);
                } // end if 
                if (ReferenceEquals(nameid, null)) return string.Empty;
                string label = nameid.Value.ToString();
                // The upper half of the unique id selects the unit: a unique id of 0x00030001
                // gives 3.
                ushort i = Convert.ToUInt16((objnameid.UniqueId >> 16) & 0xFFFF);
                // Unit objects are named from that number as hex text, so 3 becomes "0x0003" and
                // is passed with the label to BuildObjectName.
                if ((objnameid.Type == ObjectId.TypeUnit) || (objnameid.Type == ObjectId.TypeAoUnit))
                {
                    string id = "0x" + i.ToString("X04");
                    label = ObjectId.BuildObjectName(id, label);
                    return label;
                }
                else if (i > 0)
                {
                    // Other objects look up their unit's display name, first as a TypeUnit object
                    // whose unique id is the unit number, then as a TypeAoUnit with member 0x010D.
                    ObjectId objUnit = new ObjectId(ObjectId.TypeUnit, i, ObjectId.MemberDisplayName);
                    MemberInstanceData mid = oid.Where(on => on.Key.Equals(objUnit)).Select(on => on.Value).FirstOrDefault();
                    if (ReferenceEquals(mid, null))
                    {
                        objUnit = new ObjectId(ObjectId.TypeAoUnit, i, 0x010D);
                        mid = oid.Where(on => on.Key.Equals(objUnit)).Select(on => on.Value).FirstOrDefault();
                    } // end if
                    if (ReferenceEquals(mid, null) || string.IsNullOrEmpty(label)) return string.Empty;
                    string unit = mid.Value.ToString();
                    // The name is accepted only if the unique id holds the label checksum in its
                    // low half and the unit-name checksum in its high half. Example: checksums
                    // 0x1234 for the label and 0x0003 for the unit require a unique id of
                    // 0x00031234.
                    ushort u1 = CheckSum.Build(label);
                    ushort u2 = CheckSum.Build(unit);
                    uint checksum = (Convert.ToUInt32(u1) | (Convert.ToUInt32(u2) << 16));
                    if (objnameid.UniqueId != checksum) return string.Empty;
                    return ObjectId.BuildObjectName(unit, label);
                }
                else return string.Empty;
            } // end function BuildName
            public string BuildName(ObjectId objectId)
            {
                return BuildName(objectId, Data);
            } // end function BuildName
            #endregion
            #region GetData
            /// <summary>
            /// Same first-wins rule and lazy filter as the other GetData methods, keyed by
            /// ObjectId; a null list gives a null dictionary.
            /// </summary>
            public static IDictionary<ObjectId, MemberInstanceData> GetData(IList<MemberInstanceData> list)
            {
                if (ReferenceEquals(list, null)) return null;
                Dictionary<ObjectId, MemberInstanceData> dict = new Dictionary<ObjectId, MemberInstanceData>(list.Count);
                foreach (var mid in list.Where(mid => !dict.ContainsKey(mid.ObjectId)))
                {
                    dict.Add(mid.ObjectId, mid);
                } // end foreach
                return dict;
            } // end function GetData

            #endregion
            #region GetUnit
            /// <summary>
            /// Maps Item1 of each unit object's Unit pair to its display name. TypeAoUnit objects
            /// are visited before TypeUnit ones, so on a shared key the AoUnit name is kept. Data
            /// must not be null.
            /// </summary>
            public IDictionary<ushort, string> GetUnitNames()
            {
                var result = new Dictionary<ushort, string>();
                ushort[] types = new ushort[] { ObjectId.TypeAoUnit, ObjectId.TypeUnit };
                foreach (var tu in types)
                {
                    // Every member of a unit object has a key of that type, so each object is
                    // visited once per member; the ContainsKey check below stops the repeats.
                    List<ObjectId> keys = Data.Where(k => k.Key.Type == tu).Select(i => i.Key).ToList();
                    foreach (var o in keys)
                    {
                        // Get record name
                        ObjectId objname = new ObjectId(o, ObjectId.MemberDisplayName);
                        // FirstOrDefault over the dictionary yields a default pair whose Value is
                        // null when nothing matches, which the null check handles.
                        MemberInstanceData mid = Data.FirstOrDefault(k => k.Key.Equals(objname)).Value;
                        if (!ReferenceEquals(mid, null))
                        {
                            string name = mid.Value.ToString();
                            var unit = objname.Unit;
                            if (!result.ContainsKey(unit.Item1)) result.Add(unit.Item1, name);
                        } // end if
                    } // end foreach
                } // end foreach
                return result;
            }// end function GetUnitNames
            #endregion
            #region GetScheduler
            /// <summary>
            /// Returns one id per object of the given type, the id of its display-name member;
            /// ToList copies the keys, so later changes to Data do not affect the result.
            /// </summary>
            public IEnumerable<ObjectId> GetScheduler(ushort type)
            {
                return Data.Where(i => i.Key.Type == type && i.Key.MemberId == ObjectId.MemberDisplayName).Select(i => i.Key).ToList();
            } // end function GetScheduler
            #endregion
            #region GetCalendar
            /// <summary>
            /// Like GetScheduler, but keeps an object only when it has member 0x0215, or, lacking
            /// that, when its member 0x0214 exists and holds a value other than 3. Objects with
            /// neither member are left out.
            /// </summary>
            public IEnumerable<ObjectId> GetCalendar(ushort type)
            {
                List<ObjectId> coll = Data.Where(i => i.Key.Type == type && i.Key.MemberId == ObjectId.MemberDisplayName).Select(i => i.Key).ToList();
                List<ObjectId> list = new List<ObjectId>(coll.Count);
                foreach (var id in coll)
                {
                    ObjectId objclosed = new ObjectId(id, 0x0215);
                    if (!Contains(objclosed))
                    {
                        ObjectId objstate = new ObjectId(id, 0x0214);
                        MemberInstanceData mid = Get(objstate);
                        if (!ReferenceEquals(mid, null))
                        {
                            ushort u = Convert.ToUInt16(mid.Value);
                            if (u != 3) list.Add(id);
                        } // end if
                    }
                    else list.Add(id);
                } // end foreach
                return list;
            } // end function GetCalendar
            #endregion

            #region Write
            /// <summary>
            /// Saves the binary form, records the path actually used in File, and clears Modified;
            /// with no path at all nothing happens.
            /// </summary>
            public void WriteFile(string file = null)
            {
                string f = string.IsNullOrEmpty(file) ? File : file;
                if (string.IsNullOrEmpty(f)) return;
                using (FileStream s = new FileStream(f, FileMode.Create))
                {
                    Write(s);
                }
                File = f;
                Modified = false;
            } // end function WriteFile
            /// <summary>
            /// Same binary layout as the type containers, with 10 as the second header integer.
            /// </summary>
            public void Write(Stream s)
            {
                byte[] b = BitConverter.GetBytes(List.Count);
                s.Write(b, 0, b.Length);
                b = BitConverter.GetBytes(10);
                s.Write(b, 0, b.Length);
                string v = Version;
                b = Encoding.Unicode.GetBytes(v);
                byte u = Convert.ToByte(v.Length);
                s.WriteByte(u);
                if (u > 0) s.Write(b, 0, b.Length);
                foreach (var mid in List) mid.Write(s);
            } // end function Write
            /// <summary>
            /// Writes a header line with the count padded to four digits and the number 10, so 7
            /// entries give "0007|10|" followed by Version, then one line per entry.
            /// </summary>
            public void Write(TextWriter t)
            {
                t.WriteLine("{0:D4}|{1:D2}|{2}", List.Count, 10, Version);
                foreach (var mid in List) mid.Write(t);
            } // end function Write
            /// <summary>
            /// File keeps the path given, while the text goes to that name with a .txt extension:
            /// for "plant.dat", File becomes "plant.dat" and "plant.txt" is written.
            /// </summary>
            public void WriteText(string file = null)
            {
                string f = string.IsNullOrEmpty(file) ? File : file;
                if (string.IsNullOrEmpty(f)) return;
                File = f;
                f = Path.ChangeExtension(f, ".txt");
                using (StreamWriter s = new StreamWriter(f))
                {
                    Write(s);
                }
                Modified = false;
            } // end function WriteText
            /// <summary>
            /// Builds the nested XML: a root objdata with num and version, then the members in list
            /// order, opening a new obj whenever type or unique id differs from the previous
            /// member. An object's members must therefore be adjacent and come before the objects
            /// nested in it, or one object is split across several obj elements.
            /// </summary>
            public XmlDocument Write()
            {
                XmlDocument doc = new XmlDocument { PreserveWhitespace = false };
                doc.AppendChild(doc.CreateXmlDeclaration("1.0", "utf-8", string.Empty));
                XmlNode root = doc.AppendChild(doc.CreateElement("objdata"));
                XmlAttributeCollection ats = root.Attributes;
                if (ReferenceEquals(ats, null)) return doc;
                int sz = List.Count;
                XmlAttribute num = doc.CreateAttribute("num"); num.InnerText = sz.ToString(); ats.Append(num);
                XmlAttribute ver = doc.CreateAttribute("version"); ver.InnerText = Version; ats.Append(ver);
                // ot and ui make the first member open a new obj unless it has exactly these
                // values, and h = -1 gives a depth-0 first member a hierdiff of 1, which places it
                // under the root.
                ushort ot = 0xFFFF; uint ui = 0xFFFFFFFF; int h = -1;
                XmlNode xmlitem = root;
                foreach (var mid in List)
                {
                    ushort nh = mid.Hierarchy; var objdata = mid.ObjectId;
                    bool newobj = ((objdata.Type != ot) || (objdata.UniqueId != ui));
                    // The returned obj element is the starting point for the next member's
                    // placement.
                    xmlitem = mid.Write(doc, xmlitem, newobj, (nh - h));
                    h = mid.Hierarchy;
                    ot = objdata.Type; ui = objdata.UniqueId;
                } // end foreach
                return doc;
            } // end function Write
            /// <summary>
            /// Writes the XML form to the path with a .xml extension while File keeps the given
            /// path, then clears Modified.
            /// </summary>
            public void WriteXml(string file = null)
            {
                string f = string.IsNullOrEmpty(file) ? File : file;
                if (string.IsNullOrEmpty(f)) return;
                File = f;
                f = Path.ChangeExtension(f, ".xml");
                XmlDocument doc = Write();
                doc.Save(f);
                Modified = false;
            } // end function WriteXml
            #endregion

            #region Read
            /// <summary>
            /// Mirrors Write: count, second header integer, version text, then that many members
            /// read in order with the shared buffer.
            /// </summary>
            static List<MemberInstanceData> Read(Stream s, out string v)
            {
                byte[] b = new byte[0x200];
                s.Read(b, 0, 4);
                int a = BitConverter.ToInt32(b, 0);
                // Reads the second header integer (10 in files from this class's Write) only to
                // move past it.
                s.Read(b, 0, 4);
                int c = BitConverter.ToInt32(b, 0);
                s.Read(b, 0, 1);
                byte u = b[0];
                s.Read(b, 0, u * 2);
                v = Encoding.Unicode.GetString(b, 0, u * 2);
                List<MemberInstanceData> l = new List<MemberInstanceData>(a);
                for (int i = 0; i < a; i++)
                {
                    l.Add(new MemberInstanceData(s, b));
                } // end for
                return l;
            } // end function Read

            /// <summary>
            /// The root's num only sets the list capacity, and version fills the out value; a
            /// document without a root returns null, which leaves Data null as well.
            /// </summary>
            private static List<MemberInstanceData> Read(XmlDocument doc, out string version)
            {
                version = string.Empty;
                XmlElement ele = doc.DocumentElement;
                if (ReferenceEquals(ele, null)) return null;
                XmlAttributeCollection ats = ele.Attributes;
                XmlAttribute num = ats["num"];
                int sz = ReferenceEquals(num, null) ? 0 : ConvertString.ToInt32(num.InnerText);
                XmlAttribute ve = ats["version"];
                version = ReferenceEquals(ve, null) ? string.Empty : ve.InnerText;
                List<MemberInstanceData> list = new List<MemberInstanceData>(sz);
                Read(list, ele, 0);
                return list;
            } // end function Read

            /// <summary>
            /// Depth-first walk: for each obj child of item, t, i and n give the object address,
            /// each mem child adds one member at the current depth, and then that obj's own obj
            /// children are read at depth + 1. An obj without mem children is skipped together with
            /// everything nested in it.
            /// </summary>
            private static void Read(ICollection<MemberInstanceData> list, XmlNode item, ushort hierarchy)
            {
                // SelectNodes("obj") matches direct children only, so deeper levels are reached
                // only through the recursion below.
                XmlNodeList nl = item.SelectNodes("obj");
                if (ReferenceEquals(nl, null) || nl.Count == 0) return;
                foreach (var ele in nl.Cast<XmlElement>())
                {
                    XmlAttributeCollection ats = ele.Attributes;
                    XmlAttribute ot = ats["t"];
                    ushort ty = ReferenceEquals(ot, null) ? (ushort)0xFFFF : ConvertString.ToUInt16(ot.InnerText);
                    XmlAttribute ui = ats["i"];
                    uint id = ReferenceEquals(ui, null) ? 0xFFFFFFFF : ConvertString.ToUInt32(ui.InnerText);
                    XmlAttribute un = ats["n"];
                    string nm = ReferenceEquals(un, null) ? string.Empty : un.InnerText;
                    XmlNodeList nm2 = ele.SelectNodes("mem");
                    if (!ReferenceEquals(nm2, null) && nm2.Count > 0)
                    {
                        foreach (var ele2 in nm2.Cast<XmlElement>())
                        {
                            XmlAttributeCollection ats2 = ele2.Attributes;
                            XmlAttribute mi = ats2["id"];
                            ushort mm = ReferenceEquals(mi, null) ? (ushort)0xFFFF : ConvertString.ToUInt16(mi.InnerText);
                            ObjectId objid = new ObjectId(ty, id, nm, mm);
                            list.Add(new MemberInstanceData(objid, ele2, hierarchy));
                        } // end foreach
                        Read(list, ele, Convert.ToUInt16(hierarchy + 1));
                    } // end function if
                } // end foreach
            } // end function Read

            #endregion

            #region ToString
            /// <summary>
            /// Returns the XML that Write() builds, serialised through an XmlWriter into a string.
            /// </summary>
            public override string ToString()
            {
                XmlDocument doc = Write();
                using (StringWriter s = new StringWriter())
                {
                    using (XmlWriter w = XmlWriter.Create(s))
                    {
                        doc.WriteTo(w);
                        // Flush pushes the XmlWriter's buffered output into the StringWriter
                        // before its buffer is read.
                        w.Flush();
                        return s.GetStringBuilder().ToString();
                    }
                } // end using
            } // end function ToString
            #endregion

            #region Dispose
            public void Dispose()
            {
                if (!ReferenceEquals(Unmanaged, null)) Marshal.FinalReleaseComObject(Unmanaged);
                Unmanaged = null;
            } // end function Dispose
            #endregion
        } // end class ObjectInstanceData

        /// <summary>
        /// One change record for a member: a value plus Time and Offset, addressed like an instance
        /// member. Equality also compares Time within a tolerance, so records for the same member
        /// at different times stay distinct.
        /// </summary>
        public class MemberCovData : MemberInstanceDataAddress
        {
            /// <summary>
            /// 24 * 60 * 60 * 1000 = 86,400,000; GetOffset multiplies by it, and Equals uses its
            /// inverse as the Time tolerance.
            /// </summary>
            private const double Millisecond = 24.00 * 60.00 * 60.00 * 1000.00;
            public readonly object Value;
            public readonly double Time;
            public readonly double Offset;
            /// <summary>
            /// The ll and hl arguments become Time and Offset, not limits.
            /// </summary>
            public MemberCovData(ushort ot, uint ui, ushort mi, object val, double ll, double hl) : base(new ObjectId(ot, ui, mi))
            {
                Value = val;
                Time = ll; Offset = hl;
            } // end constructor
            public MemberCovData(int ot, int ui, int mi, object val, double ll, double hl) : base(new ObjectId((ushort)ot, ui.Int2Uint(), (ushort)mi))
            {
                Value = val;
                Time = ll;
                Offset = hl;
            } // end constructor
            /// <summary>
            /// Reads address and value from the same obj element: t, i, n and m through the base
            /// class, then vt, val, tm and of. A missing attribute leaves Value null or Time and
            /// Offset at 0.
            /// </summary>
            internal MemberCovData(XmlNode item) : base(item)
            {
                XmlAttributeCollection ats = item.Attributes;
                if (ReferenceEquals(ats, null)) return;
                XmlAttribute vt = ats["vt"];
                Variant.VariantType type = ReferenceEquals(vt, null) ? Variant.VariantType.Empty : (Variant.VariantType)ConvertString.ToUInt16(vt.InnerText);
                XmlAttribute va = ats["val"];
                if (!ReferenceEquals(va, null))
                {
                    Value = Variant.ToObject(type, va.InnerText);
                }
                XmlAttribute ll = ats["tm"];
                if (!ReferenceEquals(ll, null))
                {
                    Time = ConvertString.ToDouble(ll.InnerText);
                }
                XmlAttribute hl = ats["of"];
                if (!ReferenceEquals(hl, null))
                {
                    Offset = ConvertString.ToDouble(hl.InnerText);
                }
            } // end constructor

            public string GetValueText()
            {
                return GetValueText(Value);
            }

            #region Write
            /// <summary>
            /// Writes everything as attributes of item, the flat layout the XML constructor reads
            /// back; Value must be non-null for GetType.
            /// </summary>
            internal void Write(XmlDocument doc, XmlNode item)
            {
                WriteAddress(doc, item);
                XmlAttributeCollection ats = item.Attributes;
                if (ReferenceEquals(ats, null)) return;
                Variant.VariantType type = Variant.GetVariantType(Value.GetType());
                XmlAttribute vt = doc.CreateAttribute("vt"); vt.InnerText = ((ushort)type).ToString(); ats.Append(vt);
                XmlAttribute va = doc.CreateAttribute("val"); va.InnerText = Variant.ToString(type, Value); ats.Append(va);
                XmlAttribute tm = doc.CreateAttribute("tm"); tm.InnerText = ConvertString.ToString(Time); ats.Append(tm);
                XmlAttribute of = doc.CreateAttribute("of"); of.InnerText = ConvertString.ToString(Offset); ats.Append(of);
            }// end function Write
            #endregion

            /// <summary>
            /// Scales Offset by 86,400,000, so 0.5 gives 43,200,000. Convert.ToUInt32 rounds to the
            /// nearest integer and throws OverflowException for negative or too-large results.
            /// </summary>
            public uint GetOffset()
            {
                return Convert.ToUInt32(Offset * Millisecond);
            }
            #region Equals
            public override bool Equals(Object obj)
            {
                return Equals(this, obj as MemberCovData);
            } // end function Equals
            #endregion
            #region GetHashCode
            /// <summary>
            /// Combines the address hash with Time, so records with the same address and identical
            /// Time hash alike, as Distinct needs.
            /// </summary>
            public override int GetHashCode()
            {
                return Functions.GetHashCode(base.GetHashCode(), Time);
            } // end function GetHashCode
            #endregion
            #region Equals
            /// <summary>
            /// Equal when the addresses match and the Times differ by less than 1 / 86,400,000;
            /// either side null gives false.
            /// </summary>
            public static bool Equals(MemberCovData a, MemberCovData b)
            {
                if ((a == null) || (b == null)) return false;
                if (ReferenceEquals(a, b)) return true;
                return MemberInstanceDataAddress.Equals(a, b) && (Math.Abs(a.Time - b.Time) < 1.00 / MemberCovData.Millisecond);
            } // end function
            #endregion
        } // end class MemberCovData

        /// <summary>
        /// Container for change records with the same List and Data pairing as the instance
        /// container, but XML-only and without version, file or status flags.
        /// </summary>
        public class ObjectCovData : IDisposable
        {
            public IList<MemberCovData> List { get; private set; }
            public IDictionary<ObjectId, MemberCovData> Data { get; private set; }
            public object Unmanaged { get; private set; }
            public ObjectCovData(IList<MemberCovData> list, object unmanaged = null)
            {
                Unmanaged = unmanaged;
                Update(list);
            } // end constructor
            /// <summary>
            /// Shares ocd's List and Data by reference; a null ocd leaves both null.
            /// </summary>
            public ObjectCovData(ObjectCovData ocd, object unmanaged)
            {
                Unmanaged = unmanaged;
                if (!ReferenceEquals(ocd, null))
                {
                    List = ocd.List;
                    Data = ocd.Data;
                }
            } // end constructor
            internal ObjectCovData(XmlDocument document)
            {
                List = Read(document);
                Data = GetData(List);
            } // end constructor
            /// <summary>
            /// Parses the XML text with whitespace preserved, then reads the flat obj records.
            /// </summary>
            internal ObjectCovData(string xml)
            {
                XmlDocument doc = new XmlDocument { PreserveWhitespace = true };
                doc.LoadXml(xml);
                List = Read(doc);
                Data = GetData(List);
            } // end constructor

            #region Update
            public void Update(IList<MemberCovData> list)
            {
                List = list;
                Data = GetData(List);
            } // end function Update
            #endregion
            #region Release
            public void Release()
            {
                Unmanaged = null;
            } // end function Release
            #endregion
            #region Get
            /// <summary>
            /// Returns the first record for id kept by GetData, or null when none exists or Data is
            /// null.
            /// </summary>
            public MemberCovData Get(ObjectId id)
            {
                MemberCovData mid;
                if (ReferenceEquals(Data, null)){	return null;}; if (Data.TryGetValue(id, out mid)) return mid;
                return null;
            } // end function Get
            /// <summary>
            /// Scans List from the end and returns the last record for id, which can differ from
            /// Get when an id repeats.
            /// </summary>
            public MemberCovData GetLast(ObjectId id)
            {
                MemberCovData mid = null;
                if (!ReferenceEquals(List, null))
                    mid = List.LastOrDefault(l => ObjectId.Equals(l.ObjectId, id));
                return mid;
            } // end function GetLast
            #endregion
            #region Contains
            public bool Contains(ObjectId id)
            {
                return (!ReferenceEquals(Data, null) && Data.ContainsKey(id));
            } // end function Contains
            #endregion
            #region GetData
            /// <summary>
            /// Keys by ObjectId alone, so several records for one member at different times keep
            /// only the first in Data, while List keeps them all.
            /// </summary>
            public static IDictionary<ObjectId, MemberCovData> GetData(IList<MemberCovData> list)
            {
                if (ReferenceEquals(list, null)) return null;
                Dictionary<ObjectId, MemberCovData> dict = new Dictionary<ObjectId, MemberCovData>(list.Count);
                foreach (var c in list.Where(c => !dict.ContainsKey(c.ObjectId)))
                {
                    dict.Add(c.ObjectId, c);
                } // end foreach
                return dict;
            } // end function GetData

            #endregion
            #region Distinct
            /// <summary>
            /// Uses MemberCovData's Equals and GetHashCode, so records with the same address and
            /// Time collapse to the first; returns a new list, leaving List unchanged, or null when
            /// there is no List.
            /// </summary>
            public IList<MemberCovData> Distinct()
            {
                if (!ReferenceEquals(List, null))
                    return List.Distinct().ToList();
                return null;
            } // end function Distinct
            #endregion

            #region Write
            /// <summary>
            /// Flat XML: a root covdata with num, then one obj element per record in list order
            /// carrying all of that record's attributes.
            /// </summary>
            public XmlDocument Write()
            {
                XmlDocument doc = new XmlDocument { PreserveWhitespace = false };
                doc.AppendChild(doc.CreateXmlDeclaration("1.0", "utf-8", string.Empty));
                XmlNode root = doc.AppendChild(doc.CreateElement("covdata"));
                XmlAttributeCollection ats = root.Attributes;
                if (ReferenceEquals(ats, null)) return doc;
                int sz = List.Count;
                XmlAttribute num = doc.CreateAttribute("num"); num.InnerText = sz.ToString(); ats.Append(num);
                foreach (var mid in List)
                {
                    XmlNode item = root.AppendChild(doc.CreateElement("obj"));
                    mid.Write(doc, item);
                } // end foreach
                return doc;
            } // end function Write
            #endregion

            #region Read
            /// <summary>
            /// num only sizes the list; the records come from the root's direct obj children, and a
            /// document without a root gives null.
            /// </summary>
            private static List<MemberCovData> Read(XmlDocument doc)
            {
                XmlElement ele = doc.DocumentElement;
                if (ReferenceEquals(ele, null)) return null;
                XmlAttributeCollection ats = ele.Attributes;
                XmlAttribute num = ats["num"];
                int sz = ReferenceEquals(num, null) ? 0 : ConvertString.ToInt32(num.InnerText);
                List<MemberCovData> list = new List<MemberCovData>(sz);
                Read(list, ele);
                return list;
            } // end function Read

            private static void Read(ICollection<MemberCovData> list, XmlNode item)
            {
                XmlNodeList nl = item.SelectNodes("obj");
                if (ReferenceEquals(nl, null) || nl.Count == 0) return;
                foreach (var ele in nl.Cast<XmlElement>())
                {
                    list.Add(new MemberCovData(ele));
                } // end foreach
            } // end function Read

            #endregion

            #region ToString
            /// <summary>
            /// Returns the XML that Write() builds as a string.
            /// </summary>
            public override string ToString()
            {
                XmlDocument doc = Write();
                using (StringWriter s = new StringWriter())
                {
                    using (XmlWriter w = XmlWriter.Create(s))
                    {
                        doc.WriteTo(w);
                        // Flush pushes buffered XmlWriter output into the StringWriter before its
                        // text is taken.
                        w.Flush();
                        return s.GetStringBuilder().ToString();
                    }
                } // end using
            } // end function ToString
            #endregion

            #region Dispose
            /// <summary>
            /// Fully releases the attached COM object and clears the reference, so repeated calls
            /// are harmless.
            /// </summary>
            public void Dispose()
            {
                if (!ReferenceEquals(Unmanaged, null)) Marshal.FinalReleaseComObject(Unmanaged);
                Unmanaged = null;
            } // end function Dispose
            #endregion
        } // end class ObjectCovData
        #endregion
    } // end static class Objects
} // end namespace EvveDex
