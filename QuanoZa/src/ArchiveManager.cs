/*
 * Aligns timestamps to whole multiples of a seconds interval and turns raw object arrays into
 * ObjectId lists, with RemoveEmptyEntries cutting off the trailing run of ids that are not Valid.
 */
namespace QuanoZa
{
    using RAINBOWOBJECTHANDLERSRVLib;
    using EvveDex;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;

    internal sealed class ArchiveManager
    {
        private static Func<ObjectId, bool> sm;

        /// <summary>
        /// Drops sub-second ticks, then rounds up to the next multiple of granularity seconds
        /// counted from tick zero; e.g. granularity 60 turns 10:00:30.5 into 10:01:00, while
        /// 10:00:00.5 becomes 10:00:00. A granularity of 0 makes the modulo throw
        /// DivideByZeroException.
        /// </summary>
        public static DateTime SetGran(DateTime dt, ushort granularity)
        {
            long ticks = dt.Ticks;
            long remainder = ticks % TimeSpan.TicksPerSecond;
            ticks -= remainder;
            long gran = granularity * TimeSpan.TicksPerSecond;
            remainder = ticks % gran;
            // Round up to the start of the next granularity interval
            if (remainder > 0)
            {
                ticks = ticks - remainder + gran;
            }
            return new DateTime(ticks);
        }

        /// <summary>
        /// Keeps items up to and including the last predicate match, so failing items in between
        /// survive; no match gives an empty sequence, and a match on the final item returns list
        /// itself.
        /// </summary>
        internal static IEnumerable<TSource> RemoveEmptyEntries<TSource>(ICollection<TSource> list, Func<TSource, bool> predicate)
        {
            int lastValid = 0;
            int index = 0;
            foreach (TSource item in list)
            {
                ++index;
                if (predicate(item))
                {
                    lastValid = index;
                }
            }

            if (lastValid <= 0)
            {
                return Enumerable.Empty<TSource>();
            }
            if (lastValid >= list.Count)
            {
                return list;
            }
            return list.Take(lastValid);
        }

        internal static List<ObjectId> ConvertObjects(Array objects)
        {
            int length = objects.GetLength(0);
            List<ObjectId> arrayList = new List<ObjectId>(length);
            for (int i = 0; i < length; i++)
            {
                arrayList.Add(new ObjectId(objects.GetValue(i).ToString(), -1));
            }
            arrayList = ArchiveManager.RemoveEmptyEntries(arrayList, id => { return id.Valid; }).ToList<ObjectId>();
            return arrayList;
        }

        public ArchiveManager()
        { }
    }
}
