using System;
using System.Collections.Generic;
using RAINBOWAPPLICATIONSRVLib;

namespace QuanoZa
{
    /// <summary>
    /// Arguments for changeLog reading events
    /// </summary>
    public class ReadChangeLogEventArgs : EventArgs
    {
        /// <summary>
        /// Uuid, Index and the rest are readonly fields fixed by the constructor, so a handler
        /// cannot alter what other subscribers of the same event see.
        /// </summary>
        public readonly Guid Uuid;
        public readonly int Index;
        public readonly ChangeLogStatus State;
        public readonly string Description;
        public readonly string Filename;
        public readonly string ErrorText;

        /// <summary>
        /// With no arguments this reports a successful read with an empty Guid, index 0 and empty
        /// strings rather than nulls.
        /// </summary>
        public ReadChangeLogEventArgs()
            : this(Guid.Empty, 0, ChangeLogStatus.Succeeded, string.Empty, string.Empty, string.Empty)
        {
        }
        public ReadChangeLogEventArgs(Guid uuid, int index, ChangeLogStatus state, string description, string filename, string errorText)
        {
            Uuid = uuid;
            Index = index;
            State = state;
            Description = description;
            Filename = filename;
            ErrorText = errorText;
        }
    }

    /// <summary>
    /// Arguments for changeLog erasing events
    /// </summary>
    public class EraseChangeLogEventArgs : EventArgs
    {
        /// <summary>
        /// The fields are readonly and set once in the constructor, as in ReadChangeLogEventArgs.
        /// </summary>
        public readonly Guid Uuid;
        public readonly ChangeLogStatus State;
        public readonly string ErrorText;

        /// <summary>
        /// With no arguments this reports a successful erase with an empty Guid and an empty error
        /// text.
        /// </summary>
        public EraseChangeLogEventArgs()
            : this(Guid.Empty, ChangeLogStatus.Succeeded, string.Empty)
        {
        }
        public EraseChangeLogEventArgs(Guid uuid, ChangeLogStatus state, string errorText)
        {
            Uuid = uuid;
            State = state;
            ErrorText = errorText;
        }
    }

    /// <summary>
    /// Internal changeLogEntry for sorting which is also an interface to the hardware changeLogEntry.
    /// </summary>
    public class ChangeLogEntry
    {
        /// <summary>
        /// Access to the real entry from the hardware/api
        /// </summary>
        private readonly RainbowChangeLogEntry _entry;
        /// <summary>
        /// Access to the real entry from the hardware/api
        /// </summary>
        public RainbowChangeLogEntry Entry { get { return _entry; }}

        /// <summary>Instantiate a new sorting entry for the changeLog</summary>
        public ChangeLogEntry(RainbowChangeLogEntry entry = null)
        {
            // The entry may be null, but the comparers below read _entry without checking it, so
            // an instance built without an entry must not reach a sort.
            _entry = entry;
        }
        /// <summary>Sort by time.</summary>
        /// <value>The sort by time class, that sorts changeLog entries asscending by time.</value>
        public static IComparer<ChangeLogEntry> SortByTime
        {
            // Each get returns a new comparer instance, so callers can keep and reuse the result
            // without sharing state.
            get { return new SortByTimeClass(); }
        }
        /// <summary>Sort by state.</summary>
        /// <value>The sort by state class, that sorts changeLog entries asscending by state.</value>
        public static IComparer<ChangeLogEntry> SortByState
        {
            get { return new SortByStateClass(); }
        }
        /// <summary>Sort by object id.</summary>
        /// <value>The sort by object id class, that sorts changeLog entries asscending by object id.</value>
        public static IComparer<ChangeLogEntry> SortByObjectId
        {
            get { return new SortByObjectIdClass(); }
        }
        /// <summary>Sort by time.</summary>
        /// <value>The sort by time class, that sorts changeLog entries asscending by time.</value>
        internal class SortByTimeClass : IComparer<ChangeLogEntry>
        {
            /// <summary>
            /// A null ChangeLogEntry sorts before any non-null one. Equal dates return 0, so
            /// List.Sort, which is unstable, may change their order.
            /// </summary>
            public int Compare(ChangeLogEntry x, ChangeLogEntry y)
            {
                // if both are null, they are equal
                if (ReferenceEquals(x, null) && ReferenceEquals(y, null)) { return 0; }
                // if left is null, it gets ordered in front
                if (ReferenceEquals(x, null)) { return -1; }
                // if right is null, it gets ordered in behind
                if (ReferenceEquals(y, null)) { return 1; }
                // if none is null, we compare them
                return x._entry.Date.CompareTo(y._entry.Date);
            }
        }
        /// <summary>Sort by state.</summary>
        /// <value>The sort by state class, that sorts changeLog entries asscending by state.</value>
        internal class SortByStateClass : IComparer<ChangeLogEntry>
        {
            /// <summary>
            /// This compares the ToString text of State ordinally, not its numeric value, so
            /// entries end up in alphabetical order of state name.
            /// </summary>
            public int Compare(ChangeLogEntry x, ChangeLogEntry y)
            {
                // if both are null, they are equal
                if (ReferenceEquals(x, null) && ReferenceEquals(y, null)) { return 0; }
                // if left is null, it gets ordered in front
                if (ReferenceEquals(x, null)) { return -1; }
                // if right is null, it gets ordered in behind
                if (ReferenceEquals(y, null)) { return 1; }
                // if none is null, we compare them
                return string.Compare(x._entry.State.ToString(), y._entry.State.ToString(), StringComparison.Ordinal);
            }
        }
        /// <summary>Sort by object id.</summary>
        /// <value>The sort by object id class, that sorts changeLog entries asscending by object id.</value>
        internal class SortByObjectIdClass : IComparer<ChangeLogEntry>
        {
            /// <summary>
            /// Nulls sort first at two levels: a null entry comes first, then a null ObjectId. An
            /// empty ObjectId is not null and sorts by plain ordinal comparison.
            /// </summary>
            public int Compare(ChangeLogEntry x, ChangeLogEntry y)
            {
                // if both are null, they are equal
                if (ReferenceEquals(x, null) && ReferenceEquals(y, null)) { return 0; }
                // if left is null, it gets ordered in front
                if (ReferenceEquals(x, null)) { return -1; }
                // if right is null, it gets ordered in behind
                if (ReferenceEquals(y, null)) { return 1; }
                // if none is null, but the Objectids are, we sort them equally
                if (ReferenceEquals(x._entry.ObjectId, null) && ReferenceEquals(y._entry.ObjectId, null)) { return 0; }
                // if ony its ObjectId is null, it gets ordered in front
                if (ReferenceEquals(x._entry.ObjectId, null)) { return -1; }
                // if right is null, it gets ordered in behind
                if (ReferenceEquals(y._entry.ObjectId, null)) { return 1; }
                // if none is null, we compare them
                return string.Compare(x._entry.ObjectId, y._entry.ObjectId, StringComparison.Ordinal);
            }
        }
        /// <summary>Sort by time, state, then objectid.</summary>
        /// <value>The sort by time class, that sorts changelog entries asscending by time, state, then object id.</value>
        internal class SortByAllClass : IComparer<ChangeLogEntry>
        {
            /// <summary>
            /// The keys are applied in this order. An empty array makes every pair of non-null
            /// entries compare equal.
            /// </summary>
            private readonly ChangeLogForm.SortedBy[] _sortOrder;
            public SortByAllClass(params ChangeLogForm.SortedBy[] sortOrder)
            {
                _sortOrder = sortOrder;
            }

            /// <summary>
            /// This is a multi-key comparison: the first key that gives a nonzero result decides.
            /// For example, with (State, Time), two entries with the same state are then ordered by
            /// date.
            /// </summary>
            public int Compare(ChangeLogEntry x, ChangeLogEntry y)
            {
                var ret = 0;
                // if both are null, they are equal
                if (ReferenceEquals(x, null) && ReferenceEquals(y, null)) { return 0; }
                // if left is null, it gets ordered in front
                if (ReferenceEquals(x, null)) { return -1; }
                // if right is null, it gets ordered in behind
                if (ReferenceEquals(y, null)) { return 1; }

                // The loop stops as soon as ret is nonzero, so later keys only break ties.
                for (var i = 0; i < _sortOrder.Length && ret == 0; i++)
                {
                    int intermediateResult;
                    switch (_sortOrder[i])
                    {
                        // Any SortedBy value other than State or ObjectId, including Time, falls
                        // back to comparing by date.
                        default:
                            intermediateResult = x._entry.Date.CompareTo(y._entry.Date);
                            break;
                        case ChangeLogForm.SortedBy.State:
                            intermediateResult = string.Compare(x._entry.State.ToString(), y._entry.State.ToString(), StringComparison.Ordinal);
                            break;
                        // Null ObjectIds are ordered as in SortByObjectIdClass, so a combined sort
                        // agrees with the single-key sort.
                        case ChangeLogForm.SortedBy.ObjectId:
                            // if none is null, but the Objectids are, we sort them equally
                            if (ReferenceEquals(x._entry.ObjectId, null) && ReferenceEquals(y._entry.ObjectId, null))
                            {
                                intermediateResult = 0;
                            }
                            // if ony its ObjectId is null, it gets ordered in front
                            else if (ReferenceEquals(x._entry.ObjectId, null))
                            {
                                intermediateResult = -1;
                            }
                            // if right is null, it gets ordered in behind
                            else if (ReferenceEquals(y._entry.ObjectId, null))
                            {
                                intermediateResult = 1;
                            }
                            // if none is null, we compare them
                            else
                            {
                                intermediateResult = string.Compare(x._entry.ObjectId, y._entry.ObjectId, StringComparison.Ordinal);
                            }
                            break;
                    }
                    // Because the loop ends as soon as ret is nonzero, this only ever writes ret
                    // once.
                    if (intermediateResult != 0)
                    {
                        ret = intermediateResult;
                    }
                }
                return ret;
            }
        }
    }
}
