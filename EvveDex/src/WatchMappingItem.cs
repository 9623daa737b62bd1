/*
 * Collects the names found for one object by keeping the ObjectId of the WatchItem it was created
 * from and a list of names that starts with the given name. Equals and GetHashCode both use only
 * ObjectId, so two entries for the same object are equal whatever their names, and ToString joins
 * the names with commas.
 */
using System.Collections.Generic;
using System.Globalization;

namespace EvveDex
{
    public class WatchMappingItem
    {
        public readonly ObjectId ObjectId;

        public readonly List<string> Names;

        public int MappingLength;

        public WatchMappingItem(WatchItem wi, string name)
        {
            ObjectId = wi.ObjectId;
            Names = new List<string> { name };
        }

        public override string ToString()
        {
            string sep = ','.ToString(CultureInfo.InvariantCulture);
            return string.Join(sep, Names);
        }

        public override bool Equals(object obj)
        {
            return Equals(this, obj as WatchMappingItem);
        }

        public override int GetHashCode()
        {
            return ObjectId.GetHashCode();
        }

        public static bool Equals(WatchMappingItem a, WatchMappingItem b)
        {
            if (ReferenceEquals(a, null) || ReferenceEquals(b, null)) return false;
            if (ReferenceEquals(a, b)) return true;
            return ObjectId.Equals(a.ObjectId, b.ObjectId);
        }
    }
}
