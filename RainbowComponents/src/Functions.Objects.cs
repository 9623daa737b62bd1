using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using EvveDex;
using RAINBOWOBJECTHANDLERSRVLib;

namespace RainbowComponents
{
    public static partial class Functions
    {
        #region Object handler data

        /// <summary>
        /// The members of an instance data collection of the object handler. The collection's
        /// List holds one entry per member; member i (from 0) is read raw from the collection.
        /// </summary>
        public static IList<Objects.MemberInstanceData> GetObjectInstanceData(this IRainbowObjectInstanceDataCollection data)
        {
            var list = new List<Objects.MemberInstanceData>();
            foreach (var raw in ReadRaw(data))
            {
                list.Add(new Objects.MemberInstanceData(raw.ObjectType, raw.UniqueId, raw.MemberId, raw.Value, raw.LowLimit, raw.HighLimit, raw.EnumType, raw.EnumText, raw.Hierarchy));
            }
            return list;
        }

        /// <summary>
        /// The values of a change-of-value notification (an instance data collection whose low
        /// and high limit carry the time stamp and its offset).
        /// </summary>
        public static IList<Objects.MemberCovData> GetCovData(object covData)
        {
            var list = new List<Objects.MemberCovData>();
            foreach (var raw in ReadRaw(covData as IRainbowObjectInstanceDataCollection))
            {
                list.Add(new Objects.MemberCovData(raw.ObjectType, raw.UniqueId, raw.MemberId, raw.Value, raw.LowLimit, raw.HighLimit));
            }
            return list;
        }

        /// <summary>
        /// Copy of one member of the object handler, read through its dispatch properties.
        /// </summary>
        public static Objects.MemberInstanceData CreateMemberInstanceData(this IRainbowMemberInstanceData2 member)
        {
            if (ReferenceEquals(member, null))
            {
                return null;
            }
            return new Objects.MemberInstanceData(
                Convert.ToInt32(Property(member, "ObjectType"), CultureInfo.InvariantCulture),
                Convert.ToInt32(Property(member, "UniqueId"), CultureInfo.InvariantCulture),
                Convert.ToInt32(Property(member, "MemberId"), CultureInfo.InvariantCulture),
                member.get_Value(),
                Convert.ToDouble(Property(member, "LowLimit"), CultureInfo.InvariantCulture),
                Convert.ToDouble(Property(member, "HighLimit"), CultureInfo.InvariantCulture),
                Convert.ToInt16(Property(member, "EnumType"), CultureInfo.InvariantCulture),
                Convert.ToString(Property(member, "EnumText"), CultureInfo.InvariantCulture),
                Convert.ToInt32(Property(member, "Hierarchy"), CultureInfo.InvariantCulture));
        }

        private static object Property(object target, string name)
        {
            return target.GetType().InvokeMember(name, BindingFlags.GetProperty, null, target, null, CultureInfo.InvariantCulture);
        }

        internal static IEnumerable<RainbowMemberInstanceData_t> ReadRaw(IRainbowObjectInstanceDataCollection data)
        {
            var raw = data as IRainbowObjectInstanceDataCollectionRaw;
            if (ReferenceEquals(raw, null))
            {
                yield break;
            }
            var entries = data.get_List();
            int count = ReferenceEquals(entries, null) ? 0 : entries.Length;
            for (uint i = 0; i < count; i++)
            {
                RainbowMemberInstanceData_t item;
                raw.GetInstanceDataRaw(i, out item);
                yield return item;
            }
        }

        #endregion
    }
}
