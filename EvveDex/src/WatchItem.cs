/*
 * Holds one watched object together with a read and a write member number, its mapping,
 * change-of-value and security settings, and its latest read and write values. Each constructor
 * except the copy constructor runs Init first, so any attribute missing from the XML node keeps
 * its default. Save writes back only fields that differ from their unset markers, and it uses the
 * same attribute names the XML constructor reads, so the two round-trip. UpdateData and
 * UpdateWriteData refresh the data type, change-of-value type and writability from an object type
 * description. Equals and GetHashCode identify an item by its ObjectId and both member numbers.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Xml;

namespace EvveDex
{
    public class WatchItem : ICloneable
    {
        public ObjectId ObjectId { get; set; } //objectid

        /// <summary>
        /// 0xffff means no member: Init sets it, Save omits the attribute for it, and
        /// UpdateWriteData only looks up numbers below it.
        /// </summary>
        public ushort MemberRead { get; set; } //memread

        public ushort MemberWrite { get; set; } //memwrite

        public string Mapping { get; set; } //mapping

        /// <summary>
        /// -1 marks this and MappingCloud as unset; Save writes them only when they are zero or
        /// more.
        /// </summary>
        public int MappingJson { get; set; } //mapjson

        public int MappingCloud { get; set; } //mapcloud

        /// <summary>
        /// NaN marks this and Cov as unset, and Save skips both while they are NaN.
        /// </summary>
        public float MappingCov { get; set; } //mapcov

        public bool MappingAutoCloud { get; set; } //mapautocloud

        /// <summary>
        /// -1 means no write level. Save writes it only when it is zero or more, and
        /// WatchPageItem.ChangeSecurityLevel can rewrite it.
        /// </summary>
        public int SecLevelWrite { get; set; } //seclevelwrite

        public bool Writable { get; set; } //writeable

        public float Cov { get; set; } //cov

        public MDT_DATATYPES DataType { get; set; } //datatype

        public CovType CovType { get; set; } //covtype

        public string EnumerationKey { get; set; } //enumerationkey

        public string FormatText { get; set; } //format

        public string TextValue { get; set; }

        public bool WriteableSec { get; set; }

        public string DisplayName { get; set; }

        public string InstanceName { get; set; }

        public EnumType EnumType { get; set; }

        public string EnumText { get; set; }

        public double UpperLimit { get; set; }

        /// <summary>
        /// Boxed value whose runtime type follows DataType once InitItemValues has run. Copy shares
        /// the same boxed object with the source item.
        /// </summary>
        public object ValueRead { get; set; }

        public object ValueWrite { get; set; }

        /// <summary>
        /// UpdateWriteData sets this when the write member has a description whose access is not
        /// writable, and clears it at the start of each call.
        /// </summary>
        public bool WriteError { get; set; }

        public string TextCov { get; set; }

        /// <summary>
        /// FirstUpdate, LastUpdate and NumberUpdates are reset together by CovReset, where
        /// DateTime.MinValue means no update has been seen yet.
        /// </summary>
        public DateTime FirstUpdate { get; set; }

        public DateTime LastUpdate { get; set; }

        public uint NumberUpdates { get; set; }

        /// <summary>
        /// Pages that refer to this item. Copy gives the new item its own list that holds the same
        /// WatchPage objects.
        /// </summary>
        public List<WatchPage> ReferredPages { get; set; }

        public double? LimitsMin { get; set; }

        public double? LimitsMax { get; set; }

        public string ShouldValue { get; set; }

        public WatchItem()
        {
            Init();
        }

        /// <summary>
        /// The string id is parsed by ObjectId with 0xffff as the second argument, the same call
        /// the XML constructor makes for the objectid attribute.
        /// </summary>
        public WatchItem(string objid, ushort memread, ushort memwrite)
        {
            Init();
            ObjectId = new ObjectId(objid, 0xffff);
            MemberRead = memread;
            MemberWrite = memwrite;
        }

        public WatchItem(ObjectId objid, ushort memread, ushort memwrite)
        {
            Init();
            ObjectId = objid;
            MemberRead = memread;
            MemberWrite = memwrite;
        }

        public WatchItem(ObjectId objid)
        {
            Init();
            ObjectId = objid;
        }

        /// <summary>
        /// Reads each known attribute of the node. Absent attributes leave the Init defaults, and a
        /// node without attributes yields a fully default item.
        /// </summary>
        public WatchItem(XmlNode item)
        {
            Init();

            if (item.Attributes != null)
            {
                var attobjectid = item.Attributes["objectid"];
                if (attobjectid != null)
                {
                    ObjectId = new ObjectId(attobjectid.InnerText, 0xffff);
                }

                {
                    var atttext = item.Attributes["memread"];
                    if (atttext != null)
                    {
                        MemberRead = ConvertString.ToUInt16(atttext.InnerText);
                    }
                    atttext = item.Attributes["memwrite"];
                    if (atttext != null)
                    {
                        MemberWrite = ConvertString.ToUInt16(atttext.InnerText);
                    }
                }

                {
                    var atttext = item.Attributes["seclevelwrite"];
                    if (atttext != null)
                    {
                        SecLevelWrite = ConvertString.ToInt32(atttext.InnerText);
                    }
                }

                {
                    var atttext = item.Attributes["writeable"];
                    if (atttext != null)
                    {
                        // Numeric flag: any value above zero, such as the 1 that Save writes,
                        // gives true, while 0 or a negative value gives false.
                        Writable = ConvertString.ToInt32(atttext.InnerText) > 0;
                    }
                }

                {
                    var atttext = item.Attributes["datatype"];
                    if (atttext != null)
                    {
                        // Enum.Parse expects the enum member name, which is what Save writes
                        // through DataType.ToString(). An unknown name throws ArgumentException.
                        DataType = (MDT_DATATYPES)Enum.Parse(typeof(MDT_DATATYPES), atttext.InnerText);
                    }
                }

                {
                    var atttext = item.Attributes["covtype"];
                    if (atttext != null)
                    {
                        // The attribute holds the CovType description text, which is the form Save
                        // writes through Functions.GetDescriptionAttribute.
                        CovType = Functions.GetValueFromDescription<CovType>(atttext.InnerText);
                    }
                }

                {
                    var atttext = item.Attributes["cov"];
                    if (atttext != null)
                    {
                        Cov = ConvertString.ToSingle(atttext.InnerText);
                    }
                }

                {
                    var atttext = item.Attributes["mapping"];
                    if (atttext != null)
                    {
                        // Mapping is kept in uppercase both here and in Copy.
                        Mapping = atttext.InnerText.ToUpper();
                    }
                    atttext = item.Attributes["mapjson"];
                    if (atttext != null)
                    {
                        MappingJson = ConvertString.ToInt32(atttext.InnerText);
                    }
                    atttext = item.Attributes["mapcloud"];
                    if (atttext != null)
                    {
                        MappingCloud = ConvertString.ToInt32(atttext.InnerText);
                    }
                    atttext = item.Attributes["mapautocloud"];
                    if (atttext != null)
                    {
                        // As with writeable, any positive number means true; Save always writes 1
                        // or 0 here.
                        MappingAutoCloud = ConvertString.ToInt32(atttext.InnerText) > 0;
                    }
                    atttext = item.Attributes["mapcov"];
                    if (atttext != null)
                    {
                        MappingCov = ConvertString.ToSingle(atttext.InnerText);
                    }
                }

                {
                    var atttext = item.Attributes["enumerationkey"];
                    if (atttext != null)
                    {
                        EnumerationKey = atttext.InnerText;
                    }
                }

                {
                    var atttext = item.Attributes["format"];
                    if (atttext != null)
                    {
                        FormatText = atttext.InnerText;
                    }
                }
            }
        }

        /// <summary>
        /// Skips Init and takes every value from Copy, so wi must not be null and its Mapping,
        /// DisplayName, InstanceName and EnumText must be non-null, because Copy calls ToUpper or
        /// Clone on them.
        /// </summary>
        public WatchItem(WatchItem wi)
        {
            Copy(wi);
        }

        /// <summary>
        /// Resets the identity, configuration and value fields to their unset markers, restarts the
        /// update statistics through CovReset and gives the item a fresh, empty ReferredPages list.
        /// </summary>
        public void Init()
        {
            ObjectId = null;
            MemberRead = 0xffff;
            MemberWrite = 0xffff;
            Mapping = string.Empty;
            MappingJson = -1;
            MappingCloud = -1;
            MappingCov = float.NaN;
            // Unlike the other mapping fields, this one defaults to on, and Save always writes it.
            MappingAutoCloud = true;
            SecLevelWrite = -1;
            Writable = false;
            Cov = float.NaN;
            DataType = MDT_DATATYPES.MDT_UNKNOWN;
            CovType = CovType.No;
            EnumerationKey = string.Empty;
            FormatText = string.Empty;
            WriteableSec = false;
            DisplayName = string.Empty;
            InstanceName = string.Empty;
            EnumType = EnumType.Raw;
            EnumText = string.Empty;
            ValueRead = null;
            ValueWrite = null;
            CovReset();
            ReferredPages = new List<WatchPage>(42);
        }

        /// <summary>
        /// Seeds ValueRead and ValueWrite with a value of the type that DataType implies:
        /// MDT_DOUBLE gives a boxed 0d, each listed integer kind gives a boxed int 0, the time,
        /// date and weekday kinds get uint.MaxValue, and any other type, MDT_UNKNOWN included, gets
        /// an empty string. Call it after DataType has been set.
        /// </summary>
        static void InitItemValues(WatchItem wi)
        {
            switch (wi.DataType)
            {
                case MDT_DATATYPES.MDT_FLOAT: wi.ValueRead = 0f; wi.ValueWrite = 0f; break;
                case MDT_DATATYPES.MDT_DOUBLE: wi.ValueRead = 0d; wi.ValueWrite = 0d; break;
                case MDT_DATATYPES.MDT_BOOL: wi.ValueRead = false; wi.ValueWrite = false; break;
                case MDT_DATATYPES.MDT_WORD:
                case MDT_DATATYPES.MDT_WORD15:
                case MDT_DATATYPES.MDT_ACCESS:
                case MDT_DATATYPES.MDT_LONG:
                case MDT_DATATYPES.MDT_ULONG:
                case MDT_DATATYPES.MDT_INT:
                    wi.ValueRead = 0; wi.ValueWrite = 0;
                    break;
                case MDT_DATATYPES.MDT_TIME:
                case MDT_DATATYPES.MDT_DATE:
                case MDT_DATATYPES.MDT_WNDAY:
                    wi.ValueRead = uint.MaxValue; wi.ValueWrite = uint.MaxValue;
                    break;
                default: wi.ValueRead = string.Empty; wi.ValueWrite = string.Empty; break;
            }
        }

        public void InitItemValues()
        {
            InitItemValues(this);
        }

        public void CovReset()
        {
            FirstUpdate = DateTime.MinValue;
            LastUpdate = DateTime.MinValue;
            NumberUpdates = 0;
        }

        /// <summary>
        /// Copies the identity, configuration, values and update statistics of wi into this item.
        /// WriteError, TextValue, UpperLimit, LimitsMin, LimitsMax and ShouldValue are not part of
        /// the copy.
        /// </summary>
        public void Copy(WatchItem wi)
        {
            ObjectId = wi.ObjectId;
            MemberRead = wi.MemberRead;
            MemberWrite = wi.MemberWrite;
            Mapping = wi.Mapping.ToUpper().Clone().ToString();
            MappingJson = wi.MappingJson;
            MappingCloud = wi.MappingCloud;
            MappingCov = wi.MappingCov;
            MappingAutoCloud = wi.MappingAutoCloud;
            SecLevelWrite = wi.SecLevelWrite;
            Writable = wi.Writable;
            DataType = wi.DataType;
            CovType = wi.CovType;
            Cov = wi.Cov;
            EnumerationKey = wi.EnumerationKey;
            FormatText = wi.FormatText;
            WriteableSec = wi.WriteableSec;
            DisplayName = wi.DisplayName.Clone().ToString();
            InstanceName = wi.InstanceName.Clone().ToString();
            EnumType = wi.EnumType;
            EnumText = wi.EnumText.Clone().ToString();
            ValueRead = wi.ValueRead;
            ValueWrite = wi.ValueWrite;
            FirstUpdate = wi.FirstUpdate;
            LastUpdate = wi.LastUpdate;
            NumberUpdates = wi.NumberUpdates;
            // ToList builds a separate list, so adding or removing pages on the copy leaves the
            // list of wi unchanged.
            ReferredPages = wi.ReferredPages.ToList();
        }

        /// <summary>
        /// Depends only on ObjectId; the member numbers play no part.
        /// </summary>
        public bool Valid { get { return ObjectId.IsValid(ObjectId); } }

        public string MappingName
        {
            get
            {
                // Packs the low 15 bits of MemberRead into bits 0 to 14 and the low 15 bits of
                // MemberWrite into bits 15 to 29. For example, MemberRead 85 and MemberWrite
                // 0xffff give 85 | (0x7fff << 15) = 0x3FFF8055. Member numbers that differ only in
                // bit 15 therefore produce the same name.
                var memconc = (uint)(MemberRead & 0x7fff) | (uint)((MemberWrite & 0x7fff) << 15);
                var bytes = new List<byte>(10);
                // BitConverter uses the machine byte order, so the byte sequence, and with it the
                // resulting name, follow that order.
                bytes.AddRange(BitConverter.GetBytes(ObjectId.Type));
                bytes.AddRange(BitConverter.GetBytes(ObjectId.UniqueId));
                bytes.AddRange(BitConverter.GetBytes(memconc));
                return ConvertString.ToBase(bytes.ToArray(), 38, 0);
            }
        }

        /// <summary>
        /// Prints only the object id without a member, so items that differ only in their member
        /// numbers print alike.
        /// </summary>
        public override string ToString()
        {
            return ObjectId.BuildNoMember();
        }

        /// <summary>
        /// Two items are equal when ObjectId and both member numbers match; a null on either side
        /// gives false.
        /// </summary>
        public static bool Equals(WatchItem a, WatchItem b)
        {
            if (ReferenceEquals(a, null) || ReferenceEquals(b, null)) return false;
            if (ReferenceEquals(a, b)) return true;
            return ObjectId.Equals(a.ObjectId, b.ObjectId) && a.MemberRead == b.MemberRead && a.MemberWrite == b.MemberWrite;
        }

        public override bool Equals(object obj)
        {
            return Equals(this, obj as WatchItem);
        }

        /// <summary>
        /// Hashes the same three fields that Equals compares, so equal items get equal hashes.
        /// </summary>
        public override int GetHashCode()
        {
            return Functions.GetHashCode(0, ObjectId, MemberRead, MemberWrite);
        }

        public object Clone()
        {
            return new WatchItem(this);
        }

        /// <summary>
        /// Key passed to WatchData.HasData and WatchData.GetData for this class; WatchPageItem uses
        /// a different one.
        /// </summary>
        private const string Key = "{38AD83F1-E34E-4ED1-ACB3-C81273AA8C96}";

        public static bool HasData(string data)
        {
            return WatchData.HasData(data, Key);
        }

        /// <summary>
        /// Returns null when WatchData finds no item node under this key; otherwise the XML
        /// constructor reads the node.
        /// </summary>
        public static WatchItem Create(string data)
        {
            var nitem = WatchData.GetData(data, Key, "item");
            return !ReferenceEquals(nitem, null) ? new WatchItem(nitem) : null;
        }

        /// <summary>
        /// Replaces the unit of the object id only when the id is valid and its current unit number
        /// equals src. dst supplies the new unit number and text.
        /// </summary>
        public void ReplaceUnit(ushort src, Tuple<ushort, string> dst)
        {
            if (ObjectId.IsValid(ObjectId))
            {
                var u = ObjectId.Unit;
                if (u.Item1 == src) ObjectId = ObjectId.ReplaceUnit(dst.Item1, dst.Item2);
            }
        }

        /// <summary>
        /// Takes DataType and CovType from the description of the read member and Writable from
        /// that of the write member. A member without a description leaves its fields as they are,
        /// and a null otd changes nothing.
        /// </summary>
        public void UpdateData(Objects.ObjectTypeDescription otd)
        {
            if (ReferenceEquals(otd, null)) return;

            var readmem = otd.Get(ObjectId.Type, MemberRead);
            if (!ReferenceEquals(readmem, null))
            {
                DataType = readmem.GetEnumDataType();
                CovType = readmem.CovType;
            }

            var writemem = otd.Get(ObjectId.Type, MemberWrite);
            if (!ReferenceEquals(writemem, null))
            {
                Writable = writemem.IsMemberWritable();
            }
        }

        /// <summary>
        /// Refreshes DataType and CovType from the read member and returns true only if either one
        /// changed; for example, a stored MDT_UNKNOWN with a description giving MDT_FLOAT returns
        /// true. It then sets WriteError when the item is Writable, has a write member, and that
        /// member's description exists but its access is not writable.
        /// </summary>
        public bool UpdateWriteData(Objects.ObjectTypeDescription otd)
        {
            var res = false;
            // Cleared before the null check, so an error from an earlier call never survives this
            // one.
            WriteError = false;
            if (ReferenceEquals(otd, null)) return res;

            if (MemberRead < 0xffff)
            {
                var omd = otd.Get(ObjectId.Type, MemberRead);
                if (!ReferenceEquals(omd, null))
                {
                    var datatype = Objects.MemberDescription.GetEnumDataType(omd.DataType);
                    if (datatype != DataType)
                    {
                        DataType = datatype;
                        res = true;
                    }

                    var covtype = omd.CovType;
                    if (covtype != CovType)
                    {
                        CovType = covtype;
                        res = true;
                    }
                }
            }

            if (Writable && MemberWrite < 0xffff)
            {
                var omd = otd.Get(ObjectId.Type, MemberWrite);
                WriteError = !ReferenceEquals(omd, null) && !Objects.MemberDescription.IsMemberWritable(omd.Access);
            }

            return res;
        }

        /// <summary>
        /// Writes the settings as attributes of item and leaves out unset markers (0xffff members,
        /// negative levels and mapping numbers, NaN values, empty strings), so on reading they come
        /// back as Init defaults. datatype, covtype and mapautocloud are always written, and a
        /// non-empty EnumerationKey is added to langkeys once when a list is given.
        /// </summary>
        public void Save(XmlDocument doc, XmlNode item, IList<string> langkeys = null)
        {
            if (item.Attributes != null)
            {
                if (ObjectId.IsValid(ObjectId))
                {
                    item.Attributes.Append(doc.CreateAttribute("objectid")).InnerText = ObjectId.BuildNoMember();
                }

                if (MemberRead != 0xffff)
                {
                    item.Attributes.Append(doc.CreateAttribute("memread")).InnerText = MemberRead.ToString(CultureInfo.InvariantCulture);
                }
                if (MemberWrite != 0xffff)
                {
                    item.Attributes.Append(doc.CreateAttribute("memwrite")).InnerText = MemberWrite.ToString(CultureInfo.InvariantCulture);
                }

                if (SecLevelWrite >= 0)
                {
                    item.Attributes.Append(doc.CreateAttribute("seclevelwrite")).InnerText = SecLevelWrite.ToString(CultureInfo.InvariantCulture);
                }

                // Only true is written; when read back, a missing writeable attribute leaves the
                // default false.
                if (Writable)
                {
                    item.Attributes.Append(doc.CreateAttribute("writeable")).InnerText = "1";
                }

                item.Attributes.Append(doc.CreateAttribute("datatype")).InnerText = DataType.ToString();

                item.Attributes.Append(doc.CreateAttribute("covtype")).InnerText = Functions.GetDescriptionAttribute(CovType);

                if (!float.IsNaN(Cov))
                {
                    item.Attributes.Append(doc.CreateAttribute("cov")).InnerText = ConvertString.ToString(Cov);
                }

                if (!string.IsNullOrEmpty(Mapping))
                {
                    item.Attributes.Append(doc.CreateAttribute("mapping")).InnerText = Mapping;
                }
                if (MappingJson >= 0)
                {
                    item.Attributes.Append(doc.CreateAttribute("mapjson")).InnerText = MappingJson.ToString(CultureInfo.InvariantCulture);
                }
                if (MappingCloud >= 0)
                {
                    item.Attributes.Append(doc.CreateAttribute("mapcloud")).InnerText = MappingCloud.ToString(CultureInfo.InvariantCulture);
                }
                item.Attributes.Append(doc.CreateAttribute("mapautocloud")).InnerText = (MappingAutoCloud ? 1 : 0).ToString(CultureInfo.InvariantCulture);
                if (!float.IsNaN(MappingCov))
                {
                    item.Attributes.Append(doc.CreateAttribute("mapcov")).InnerText = ConvertString.ToString(MappingCov);
                }

                if (!string.IsNullOrEmpty(EnumerationKey))
                {
                    item.Attributes.Append(doc.CreateAttribute("enumerationkey")).InnerText = EnumerationKey;
                    if (!ReferenceEquals(langkeys, null) && !langkeys.Contains(EnumerationKey)) langkeys.Add(EnumerationKey);
                }

                if (!string.IsNullOrEmpty(FormatText))
                {
                    item.Attributes.Append(doc.CreateAttribute("format")).InnerText = FormatText;
                }
            }
        }
    }
}
