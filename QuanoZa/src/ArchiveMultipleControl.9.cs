/*
 * Supplies static selectors and predicates that this control's LINQ queries apply to trend
 * configurations, multiple-trend entries and list view items, plus three helper classes whose
 * public fields carry the trend, control or BackgroundWorker a predicate reads; no constructor
 * sets those fields, so callers must assign them first.
 */
namespace QuanoZa
{
    using EezSoft.Localize;
    using EVVEDEXMANAGERSRVLib;
    using RAINBOWOBJECTHANDLERSRVLib;
    using RainbowComponents;
    using RainbowConfig;
    using EvveDex;
    using QuanoZa.Properties;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows.Forms;

    internal sealed partial class ArchiveMultipleControl : UserControl, IModifiable
    {
        private ObjectId GetMultipleObjectId(ObjectId o)
        {
            return new ObjectId(o, ObjectInstanceDataDefault.BuildName(o));
        }

        private static string GetTrendObjectCode(ObjectId o)
        {
            return o.Build();
        }

        /// <summary>
        /// Item1 is true only when TrendState is 0, and the object list passes through
        /// ArchiveManager.ConvertObjects, so trailing invalid ids are already removed.
        /// </summary>
        private static Tuple<bool, ObjectId, List<ObjectId>> GetTrendCombination(RainbowArchiveTrendConfiguration t)
        {
            return new Tuple<bool, ObjectId, List<ObjectId>>((t.TrendState == 0), new ObjectId(t.TrendObject, -1), ArchiveManager.ConvertObjects(t.Objects));
        }

        /// <summary>
        /// Any positive TrendState counts as active; IsObjectInactive tests zero, so negative
        /// states match neither.
        /// </summary>
        private static bool IsObjectActive(RainbowArchiveTrendConfiguration t)
        {
            return (t.TrendState > 0);
        }

        /// <summary>
        /// Returns the flag from GetTrendCombination, true when the configuration's TrendState was
        /// 0; IsValidCombination1 behaves identically.
        /// </summary>
        private static bool IsValidCombination(Tuple<bool, ObjectId, List<ObjectId>> t)
        {
            return t.Item1;
        }

        private static ObjectId MultipleObjectId(ArchiveMultipleTrend t)
        {
            return t.ObjectId;
        }

        /// <summary>
        /// Selects groups where more than one trend shares the same ObjectId key.
        /// </summary>
        private static bool MultipleSameType(IGrouping<ObjectId, ArchiveMultipleTrend> c)
        {
            return c.Count<ArchiveMultipleTrend>() > 1;
        }

        private static bool IsValidCombination1(Tuple<bool, ObjectId, List<ObjectId>> t)
        {
            return t.Item1;
        }

        private static ObjectId GetTrendObject(Tuple<bool, ObjectId, List<ObjectId>> t)
        {
            return t.Item2;
        }

        private static bool WantThisType(ArchiveMultipleTrend t)
        {
            return t.ObjectType == 65535;
        }

        private static ObjectId GetDatapointObject(ArchiveMultipleDatapoint d)
        {
            return d.ObjectId;
        }

        private static string MultipleObjectCode(ArchiveMultipleTrend d)
        {
            return ObjectId.Build(d.ObjectType, d.ObjectUniqueId);
        }

        /// <summary>
        /// Yields null when the item's Tag is not an ArchiveMultipleDatapoint, which the null check
        /// in BelongsToTrend tolerates.
        /// </summary>
        private static ArchiveMultipleDatapoint ListItemToDatapoint(ListViewItem i)
        {
            return i.Tag as ArchiveMultipleDatapoint;
        }

        private static ObjectId GetDatapointObject1(ArchiveMultipleDatapoint d)
        {
            return d.ObjectId;
        }

        private static ArchiveMultipleDatapoint ListItemToDatapoint1(ListViewItem i)
        {
            return i.Tag as ArchiveMultipleDatapoint;
        }

        private static ObjectId GetDatapointObject2(ArchiveMultipleDatapoint d)
        {
            return d.ObjectId;
        }

        private static ArchiveMultipleDatapoint ListItemToDatapoint2(ListViewItem i)
        {
            return i.Tag as ArchiveMultipleDatapoint;
        }

        private static ObjectId GetDatapointObject3(ArchiveMultipleDatapoint d)
        {
            return d.ObjectId;
        }

        private static bool IsObjectInactive(RainbowArchiveTrendConfiguration t)
        {
            return t.TrendState == 0;
        }

        /// <summary>
        /// Captures one trend so MatchesTrendObject can find the combination whose trend object
        /// equals that trend's ObjectId.
        /// </summary>
        private sealed class TrendMatcher
        {
            public ArchiveMultipleTrend amt;

            public TrendMatcher()
            { }

            public bool MatchesTrendObject(Tuple<bool, ObjectId, List<ObjectId>> c)
            {
                // Compares through ObjectId.Equals rather than by reference, unlike the datapoint
                // filters below.
                return ObjectId.Equals(amt.ObjectId, c.Item2);
            }
        }

        /// <summary>
        /// Holds the worker so NotCancelled reports false for every trend once CancellationPending
        /// is set.
        /// </summary>
        private sealed class CancellationFilter
        {
            public BackgroundWorker bgw;

            public CancellationFilter()
            { }

            public bool NotCancelled(ArchiveMultipleTrend m)
            {
                return (!bgw.CancellationPending);
            }
        }

        /// <summary>
        /// Captures a trend and its owning control for the BelongsToTrend predicates; the three
        /// variants behave identically.
        /// </summary>
        private sealed class DatapointTrendFilter
        {
            public ArchiveMultipleTrend trend;
            public ArchiveMultipleControl owner;

            public DatapointTrendFilter()
            { }

            public bool BelongsToTrend(ArchiveMultipleDatapoint d)
            {
                // Matches by reference identity to the captured trend, so an equal but distinct
                // trend object does not match; null datapoints are rejected first.
                return !ReferenceEquals(d, null) && ReferenceEquals(d.Trend, trend);
            }

            public bool BelongsToTrend1(ArchiveMultipleDatapoint d)
            {
                return !ReferenceEquals(d, null) && ReferenceEquals(d.Trend, trend);
            }

            public bool BelongsToTrend2(ArchiveMultipleDatapoint d)
            {
                return !ReferenceEquals(d, null) && ReferenceEquals(d.Trend, trend);
            }
        }
    }
}
