/*
 * Keeps the list of weekly schedule objects stored in Schedulers.xml, along with the rule model
 * used to edit each day's switching times. Scheduler loads Week entries from the scheduler
 * elements and reconciles them in Check with the scheduler objects reported by ObjectInstanceData.
 * It then writes them back as XML or as mapping lines. A Day holds a list of time-and-value Rules:
 * ToRanges and ToRules convert between that list and RuleRange spans, and AddRange, DeleteRules
 * and CheckRules edit it while keeping it sorted, de-duplicated and within MaxRules. Week reads
 * its calendar and command references and each day's rules from numbered object members, and it
 * translates placeholder values to and from null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Text;
using System.Xml;
using System.Globalization;

namespace EvveDex
{
    //================================================================================
    /// <summary>
    /// Accessor for Scheduler XML.
    /// </summary>
    ///
    public sealed class Scheduler
    {
        //============================================================
        /// <summary>
        /// Maximum number of Schedulers defined.
        /// </summary>
        ///
        public const int MaxSchedulers = 8;

        /// <summary>
        /// Maximum number of Rules defined in a single Calendar object.
        /// </summary>
        ///
        public const int MaxRules = 6;

        /// <summary>
        /// Hours in a day.
        /// </summary>
        ///
        public const int HoursPerDay = 24;

        //----------------------------------------

        private readonly List<Week> _schedulers = new List<Week>();

        //============================================================
        //============================================================

        //------------------------------
        /// <summary>
        /// Load from an XML file.
        /// </summary>
        ///
        public void Load ( string folder )
        {
            // The list is cleared before the file check, so a missing Schedulers.xml leaves the
            // accessor empty instead of keeping earlier contents.
            _schedulers.Clear();
            string file = Path.Combine( folder , "Schedulers.xml" );
            if ( !File.Exists( file ) ) {
                return;
            }

            // Whitespace is preserved because each Week takes its DisplayName from the element's
            // full InnerText, so spaces inside the saved text survive a load.
            var doc = new XmlDocument { PreserveWhitespace = true };
            doc.Load( file );
            // Hands the root element to Load(XmlNode), which reads its scheduler children. Write
            // produces a schedulers root with exactly such children, so a file written by Save
            // loads back through this path.
            Load( doc.DocumentElement );
        }

        //------------------------------
        /// <summary>
        /// Read from an XML string.
        /// </summary>
        ///
        public void Read ( string xml )
        {
            // Same path as Load(folder) but from a string. LoadXml throws on malformed text, and
            // by then the list has already been cleared.
            _schedulers.Clear();
            var doc = new XmlDocument { PreserveWhitespace = true };
            doc.LoadXml( xml );
            Load( doc.DocumentElement );
        }

        //------------------------------
        /// <summary>
        /// Load from an XML node.
        /// </summary>
        ///
        public void Load ( XmlNode item )
        {
            // Only direct scheduler children of the given node are read.
            _schedulers.Clear();

            var scheds = item.SelectNodes( "scheduler" );
            if ( ReferenceEquals( scheds , null ) ) {
                return;
            }

            // Each scheduler element becomes a Week through the XmlNode constructor, in document
            // order.
            _schedulers.AddRange(
                scheds.Cast<XmlNode>()
                    .Select( pg => new Week( pg ) )
            );
        }

        //------------------------------
        /// <summary>
        /// Convert to intermediate format.
        /// </summary>
        ///
        internal XmlDocument Write ()
        {
            // Builds a fresh document on each call. Each Week writes its attributes and display
            // name into its own scheduler element under the schedulers root, in list order.
            var doc = new XmlDocument { PreserveWhitespace = false };
            doc.AppendChild( doc.CreateXmlDeclaration( "1.0" , "utf-8" , String.Empty ) );
            var root = doc.AppendChild( doc.CreateElement( "schedulers" ) );
            foreach ( var sched in _schedulers ) {
                XmlNode pg = root.AppendChild( doc.CreateElement( "scheduler" ) );
                sched.Save( doc , pg );
            }

            return doc;
        }

        //------------------------------
        /// <summary>
        /// Convert to string.
        /// </summary>
        ///
        public override string ToString ()
        {
            // Serialises the Write document through an XmlWriter into a StringWriter. The string
            // is taken after Flush and before either writer is disposed, so the buffered output is
            // already complete.
            var doc = Write();

            using ( var sw = new StringWriter() ) {
                using ( var xmlTW = XmlWriter.Create( sw ) ) {
                    doc.WriteTo( xmlTW );
                    xmlTW.Flush();
                    return sw.GetStringBuilder().ToString();
                }
            }
        }

        //============================================================
        public static bool Equals ( Scheduler a , Scheduler b )
        {
            // Two null arguments compare unequal, as does one null. Otherwise the lists must hold
            // equal Weeks in the same order, and Week equality looks only at ObjectId, so display
            // names, levels and flags are ignored.
            if ( ReferenceEquals( a , null ) || ReferenceEquals( b , null ) ) {
                return false;
            }
            if ( ReferenceEquals( a , b ) ) {
                return true;
            }

            var alist = a._schedulers;
            var blist = b._schedulers;
            return alist.SequenceEqual( blist );
        }

        //------------------------------
        /// <summary>
        /// Determines whether the specified object is equal to the current object.
        /// </summary>
        ///
        public override bool Equals ( object obj )
        {
            return Equals( this , obj as Scheduler );
        }

        //------------------------------
        /// <summary>
        /// Serves as a hash function for a particular type.
        /// </summary>
        ///
        public override int GetHashCode ()
        {
            return Functions.GetHashCode( 0 , _schedulers );
        }

        //============================================================

        //------------------------------
        /// <summary>
        /// Check if Schedulers.xml file exists.
        /// </summary>
        ///
        public static bool Exists ( string folder )
        {
            // Uses the same file name as Load and Save, so true means Load(folder) will find a
            // file to read.
            string file = Path.Combine( folder , "Schedulers.xml" );
            return File.Exists( file );
        }

        //------------------------------
        /// <summary>
        /// Save to an XML file.
        /// </summary>
        ///
        public void Save ( string folder )
        {
            // Overwrites Schedulers.xml with the document from Write; XmlDocument.Save creates the
            // file if it does not exist.
            var doc = Write();

            string file = Path.Combine( folder , "Schedulers.xml" );
            doc.Save( file );
        }

        //------------------------------
        /// <summary>
        /// Returns all members.
        /// </summary>
        ///
        public ObjectId[] ListObjects
        {
            get {
                // A new array is built on each read, holding the Weeks' ObjectIds in list order.
                return _schedulers.Select( sched => sched.ObjectId ).ToArray();
            }
        }

        //------------------------------
        /// <summary>
        /// Return all Schedulers with visibility for level.
        /// </summary>
        ///
        public IList<Week> GetVisibleSchedulers ( int level )
        {
            // The returned list is new but shares the Week instances, so changing a returned Week
            // changes this accessor's contents.
            return _schedulers
                    .Where( sched => sched.IsVisible( level ) )
                    .ToList();
        }

        //------------------------------
        /// <summary>
        /// Check for changes to members.
        /// </summary>
        ///
        public bool Check ( Objects.ObjectInstanceData oidl , Objects.ObjectInstanceData oida , bool service )
        {
            // Without both instance data sets there is nothing to reconcile against, so the list
            // is left as it is and false is returned.
            if ( ReferenceEquals( oidl , null )
                    || ReferenceEquals( oida , null ) ) {
                return false;
            }

            // avail starts with the current Weeks' ids, rewritten with member
            // ObjectId.MemberDisplayName. Contains below compares these against the ids that
            // GetScheduler returns.
            var avail = _schedulers
                .Select( sched => new ObjectId( sched.ObjectId , ObjectId.MemberDisplayName ) )
                .ToList();

            var sched2 = new List<ObjectId>();
            // sched2 collects the ids of the scheduler objects of both types known to oidl.
            sched2.AddRange( oidl.GetScheduler( ObjectId.TypeSchedulerReal ) );
            sched2.AddRange( oidl.GetScheduler( ObjectId.TypeSchedulerWord ) );

            bool modified = false;

            // Outside service mode, scheduler objects found in oidl but missing from the list are
            // appended. In service mode avail can only lose entries.
            if ( !service ) {
                foreach ( var objid in sched2.Where( obj => !avail.Contains( obj ) ) ) {

                    avail.Add( objid );
                    modified = true;
                }
            }

            // Any listed id no longer reported in sched2 is dropped. The ii-- after RemoveAt makes
            // the next pass re-examine the element that slid into the removed slot.
            for ( int ii = 0 ; ii < avail.Count ; ii++ ) {
                if ( !sched2.Contains( avail[ii] ) ) {
                    avail.RemoveAt( ii-- );
                    modified = true;
                }
            }

            // Rebuilds the list in avail order: surviving entries first, then new ones. Example:
            // the list holds A and B, oidl reports B and C, service is false. C is appended, then
            // A is removed, giving B then C. B keeps its stored Week and C gets a fresh one.
            if ( modified ) {
                // either created or deleted or both.
                var list = new List<Week>();
                var src = _schedulers.ToList();
                foreach ( var objid in avail ) {
                    // The probe Week uses member 65535. IndexOf matches through Week.Equals on
                    // ObjectId, and a hit reuses the stored Week with its security levels, flags
                    // and references.
                    var sched = new Week( new ObjectId( objid , 65535 ) );
                    int ii = src.IndexOf( sched );
                    if ( ii >= 0 ) {
                        sched = src[ii];
                    }
                    else {
                        // Only newly found Weeks have their calendar and command references read
                        // from oidl.
                        sched.Eval( oidl , oida );
                    }
                    list.Add( sched );
                }

                _schedulers.Clear();
                _schedulers.AddRange( list );
            }

            // Display names are refreshed for every Week on each call, whether or not the list
            // changed. A null or empty name from GetDisplayName keeps the old one, and the refresh
            // does not count toward the return value.
            foreach ( var sched in _schedulers ) {
                var name = Objects.GetDisplayName( sched.ObjectId , oidl , oida );
                if ( !String.IsNullOrEmpty( name ) ) {
                    sched.DisplayName = name;
                }
            }

            return modified;
        }

        //------------------------------
        /// <summary>
        /// Check for changes to file.
        /// </summary>
        ///
        public static void CheckFile ( string folder , Objects.ObjectInstanceData oida )
        {
            // The same instance data serves as both the local and the all-object set. The file is
            // rewritten only when Check reports an added or removed Week, so name-only refreshes
            // are not saved.
            var sched = new Scheduler();
            sched.Load( folder );
            if ( sched.Check( oida , oida , false ) ) {
                sched.Save( folder );
            }
        }

        //============================================================
        //============================================================
        #region mapping

        internal void WriteMappingData ( TextWriter tw , WatchData wd )
        {
            // First block: one mapping entry for each Week with MappingCloud set, carrying its
            // read and write security levels, written under the Week label.
            var src = _schedulers
                .Where( sched => sched.MappingCloud )
                .Select( sched => new Mapping.Data(
                            sched.ObjectId ,
                            sched.SecurityLevelRead ,
                            sched.SecurityLevelWrite ) )
                .ToList();
            Mapping.Data.WriteMappingData( src , tw , "Week" );

            // Second block: the command object of each mapped Week. It is skipped when the Week
            // has no command reference or when wd already holds that object.
            src = _schedulers
                .Where( sched => sched.MappingCloud && !ReferenceEquals( sched.ObjectCmd , null ) )
                .Select( sched => new Mapping.Data( sched.ObjectCmd ) )
                .Where( map => !wd.HasObject( map.ObjectId ) )
                .ToList();
            Mapping.Data.WriteMappingData( src , tw , "Command" );
        }

        public static void SaveMappingFile ( string folder , WatchData wd )
        {
            var sched = new Scheduler();
            sched.Load( folder );

            string file = Path.Combine( folder , "GenericCloud.csv" );
            // The file is opened in append mode with Encoding.Unicode (UTF-16), so these lines are
            // added after whatever GenericCloud.csv already holds; the file is created if absent.
            using ( var tw = new StreamWriter( file , true , Encoding.Unicode ) ) {
                sched.WriteMappingData( tw , wd );
            }
        }
        #endregion

        //============================================================
        /// <summary>
        /// Day rule set.
        /// </summary>
        ///
        public sealed class Day
            //--------------------
        {
            //----------------------------------------

            /// <summary>
            /// Object identifier reference.
            /// </summary>
            ///
            public readonly ObjectId ObjectId;

            /// <summary>
            /// Array of rules.
            /// </summary>
            ///
            public Scheduler.Rule[] Rules;

            /// <summary>
            /// Object instance data reference.
            /// </summary>
            ///
            public readonly Objects.ObjectInstanceData ObjectInstanceData;

            //----------------------------------------

            /// <summary>
            /// Constructor.
            /// </summary>
            ///
            public Day ()
            {
            }

            /// <summary>
            /// Constructor with data.
            /// </summary>
            ///
            public Day ( ObjectId objid , Objects.ObjectInstanceData oid )
            {
                // This constructor starts with an empty rule array, so HasRules and ToRanges can
                // be used at once. The parameterless constructor leaves Rules null.
                ObjectId = objid;
                Rules = new Scheduler.Rule[0];
                ObjectInstanceData = oid;
            }

            /// <summary>
            /// Constructor with data.
            /// </summary>
            ///
            public Day ( ObjectId objid , Scheduler.Rule[] rules )
            {
                ObjectId = objid;
                // A null rules argument becomes an empty array. A given array is kept as passed,
                // neither sorted nor checked. ObjectInstanceData stays null, so GetValue then
                // reads only from the data passed to it.
                Rules = !ReferenceEquals( rules , null ) ? rules : new Scheduler.Rule[0];
            }

            //----------------------------------------

            /// <summary>
            /// Set rules array using enumerable.
            /// </summary>
            ///
            public void SetRules ( IEnumerable<Scheduler.Rule> rules )
            {
                // Every rule set goes through CheckRules. Afterwards the array is sorted by time
                // and free of repeated times, of consecutive repeated values and of invalid times.
                Rules = CheckRules( rules ).ToArray();
            }

            /// <summary>
            /// Copy rules to a List.
            /// </summary>
            ///
            public List<Rule> CopyToList ()
            {
                // Each Rule is cloned, so editing the rules in the returned list does not change
                // this Day. The Value objects themselves are still shared.
                return Rules.Select( rule => rule.Clone() as Scheduler.Rule ).ToList();
            }

            /// <summary>
            /// Returns the check for any rules defined.
            /// </summary>
            ///
            public bool HasRules
            {
                get {
                    return Rules.Length > 0;
                }
            }

            /// <summary>
            /// Returns the range of rules matching the range selected. If null, no rule
            /// with a value starts within the selection.
            /// </summary>
            ///
            public Scheduler.RuleRange SelectRule ( Scheduler.RuleRange rangeSel,
                    bool edit = false )
            {
                if ( ReferenceEquals( Rules , null ) ) {
                    return null;
                }

                // Works on a sorted copy. Sort uses Rule.CompareTo, so invalid times fall after
                // all valid ones.
                var rules = Rules.ToList();
                rules.Sort();
                // The start is the earliest rule with a value whose time lies in the selection,
                // start inclusive and end exclusive, as CheckExclusive decides.
                var ruleStart = rules.FirstOrDefault( rule => !ReferenceEquals( rule.Value , null ) && rangeSel.CheckExclusive( rule ) == 0 );
                if ( ReferenceEquals( ruleStart , null ) ) {
                    return null;
                }

                // Reversing and then taking until the start rule leaves the rules after the start
                // in descending time. The loop below picks the first of them, that is the latest,
                // at or before the selection end.
                rules.Reverse();
                rules = rules
                        .TakeWhile( rule => !ReferenceEquals( rule , ruleStart ) )
                        .ToList();
                // By default the end is the rule right after the start. With no later rule it is a
                // new invalid Rule, which compares after every valid time.
                var ruleEnd = rules.Count > 0 ? rules[rules.Count - 1] : new Scheduler.Rule();
                foreach ( var rule in rules.Where( rule => Scheduler.Rule.Compare( rule , rangeSel.RuleEnd ) <= 0 ) ) {
                    ruleEnd = rule;
                    break;
                }

                // Example: rules 08:00=1, 12:00=null, 18:00=2, 20:00=null and a selection of 07:00
                // to 13:00. The start is 08:00; the later rules reversed are 20:00, 18:00 and
                // 12:00; the first at or before 13:00 is 12:00. The result is 08:00 to 12:00 with
                // the selection's days.
                return new Scheduler.RuleRange(
                        ruleStart ,
                        ruleEnd ,
                        rangeSel.DayStart ,
                        rangeSel.DayEnd );
            }

            //------------------------------
            /// <summary>
            /// Converts the rules to ranges.
            /// </summary>
            ///
            public static List<Scheduler.RuleRange> ToRanges ( IEnumerable<Scheduler.Rule> rules, int day = -1 )
            {
                // Sorts a copy, so the caller's sequence is left untouched.
                var rules2 = new List<Scheduler.Rule>( rules );
                rules2.Sort();

                var ranges = new List<Scheduler.RuleRange>( rules2.Count );
                for ( int ii = 0 ; ii < rules2.Count ; ii++ ) {
                    var rule1 = rules2[ii];
                    // Invalid times never start a range, and a rule without a value can start one
                    // if no earlier rule consumed it.
                    if ( rule1.IsValid() ) {
                        var rule2 = new Scheduler.Rule();

                        // A following rule always becomes the end of the current range. Only a
                        // null-valued end is consumed by advancing ii, so a valued next rule also
                        // starts its own range. Example: 08:00=1, 12:00=null, 18:00=2 gives 08:00
                        // to 12:00 and 18:00 to an invalid end. 08:00=1, 10:00=2 gives 08:00 to
                        // 10:00 and 10:00 to an invalid end.
                        int nn = ii + 1;
                        if ( nn < rules2.Count ) {
                            rule2 = rules2[nn];
                            if ( rule2.IsValid() && ReferenceEquals( rule2.Value , null ) ) {
                                // if rule-end is invalid, combine end-range rules.
                                ii = nn;
                            }
                        }

                        // The last rule gets a fresh invalid Rule as its end, which RuleRange
                        // comparisons place after every valid time. Both day fields take the day
                        // argument, -1 by default.
                        var range = new Scheduler.RuleRange( rule1 , rule2 , day , day );
                        ranges.Add( range );
                    }
                }
                return ranges;
            }

            //------------------------------
            /// <summary>
            /// Converts the rules to ranges.
            /// </summary>
            ///
            public IEnumerable<Scheduler.RuleRange> ToRanges ( int day = -1 )
            {
                return ToRanges( Rules , day );
            }

            //------------------------------
            /// <summary>
            /// Convert ranges to rules.
            /// </summary>
            ///
            public static IEnumerable<Scheduler.Rule> ToRules ( IEnumerable<Scheduler.RuleRange> ranges )
            {
                // Both ends of every range are added, valued starts and null ends alike.
                // CheckRules then sorts them and collapses an end that shares its time with the
                // next start; the valued rule survives. Invalid open ends are dropped.
                var rules = new List<Scheduler.Rule>();
                foreach ( var range in ranges ) {
                    rules.Add( range.RuleStart );
                    rules.Add( range.RuleEnd );
                }
                return CheckRules( rules );
            }

            //------------------------------
            /// <summary>
            /// Return valid rules. Removes rules that reference same time, with LAST
            /// referenced as the one that prevails. Removes duplicate values. Removes
            /// invalid time (FF:??).
            /// </summary>
            ///
            public static IEnumerable<Scheduler.Rule> CheckRules ( IEnumerable<Scheduler.Rule> rules )
            {
                //------------------------------
                // Remove duplicate time and take last.

                var rules2 = rules.ToList();

                // the sort checks if nulls differ and sorts nulls to end-of-day; but retains duplicates; nulls will have invalid Hour.
                rules2.Sort( new RuleSortComparer() );

                // Pass one: after the sort, equal times sit together with valued rules ahead of
                // null ones. Each rule equal in time to the one before it is removed, so the first
                // of each group stays. List.Sort is not stable, so when two rules with values
                // share a time, input order does not decide which survives. All invalid rules
                // compare equal and shrink to one here.
                Scheduler.Rule last = null;
                for ( int ii = 0 ; ii < rules2.Count ; ii++ ) {
                    var rule = rules2[ii];
                    if ( !ReferenceEquals( last , null ) && Rule.Compare( rule , last ) == 0 ) {
                        last = rule;
                        rules2.RemoveAt( ii-- );
                    }
                    else {
                        last = rule;
                    }
                }

                //------------------------------
                // Remove duplicate values.

                last = null;
                // Pass two: a rule whose value equals the previous rule's value is dropped. Null
                // values never count as repeats. Equals compares the boxed values, so 1 as int and
                // 1 as uint differ. Example: 08:00=1, 10:00=1, 12:00=null keeps 08:00=1 and
                // 12:00=null.
                for ( int ii = 0 ; ii < rules2.Count ; ii++ ) {
                    var rule = rules2[ii];
                    if ( !ReferenceEquals( last , null )
                            && !ReferenceEquals( rule.Value , null )
                            && rule.Value.Equals( last.Value ) ) {
                        last = rule;
                        rules2.RemoveAt( ii-- );
                    }
                    else {
                        last = rule;
                    }
                }

                //------------------------------
                // Remove invalid time values.

                for ( int ii = 0 ; ii < rules2.Count ; ii++ ) {
                    // Pass three drops any remaining rule whose hour or minute is 255.
                    var rule = rules2[ii];
                    if ( !rule.IsValid() ) {
                        rules2.RemoveAt( ii-- );
                    }
                }

                // The working list itself is returned, so callers receive a sorted List typed as
                // IEnumerable.
                return rules2;
            }

            //------------------------------
            /// <summary>
            /// Delete defined rules. Returns count of rules deleted.
            /// </summary>
            ///
            public int DeleteRules ( Scheduler.RuleRange range )
            {
                // Counts every removed rule, including null-valued end markers that are taken out
                // alongside a deleted rule.
                int delc = 0;
                // The sorted copy holds the same Rule objects as Rules. Setting Value to null
                // below therefore changes those objects even before Rules is reassigned.
                var rules = new List<Scheduler.Rule>( Rules );
                rules.Sort();

                int ti = 0;
                object last = null;
                bool skipinc = false;

                while ( ti < rules.Count ) {
                    var rule = rules[ti];
                    // A rule is in the deletion window when its time is invalid, or when it lies
                    // in the range with the start included and the end excluded.
                    if ( !rule.IsValid()
                            || range.CheckExclusive( rule ) == 0 ) {
                        // delete between start and end, exclusive; if start time is same as end,
                        // delete it also.

                        if ( !ReferenceEquals( last , null ) ) {
                            // last should be the value of a start rule from preceding range, so note end time.

                            int ni = ti + 1;
                            // A null-valued rule right after the cut point is removed, because the
                            // current rule takes over as the end marker of the preceding span.
                            if ( ni < rules.Count ) {
                                // check for trailing end-of-range where last is not an value.

                                var end = rules[ni];
                                if ( ReferenceEquals( end.Value , null ) ) {
                                    // remove as potential end-of-day trailing range end record.
                                    delc += 1;

                                    rules.RemoveAt( ni );
                                }
                            }

                            // mark the end of last range.
                            rule.Value = null;
                            last = null;

                            // make sure next range start isn't deleted.
                            skipinc = true;

                            // The cut rule is kept with a null value and ti moves past it. skipinc
                            // then keeps the removal branch below from deleting it in this same
                            // pass.
                            ti++;
                        }

                        if ( skipinc ) {
                            skipinc = false;
                        }
                        else {
                            // general rule removal where range is within start/end.

                            delc += 1;
                            // Removal does not advance ti, so the next rule is examined at the
                            // same index.
                            rules.RemoveAt( ti );

                            // remove range end if conditions applicable.

                            if ( ti < rules.Count ) {
                                rule = rules[ti];
                                // After a deleted rule, a following null end marker is also
                                // removed when it is at or before the range end or has an invalid
                                // time. A marker later than the range end stays.
                                if ( ( Scheduler.Rule.Compare( rule , range.RuleEnd ) <= 0
                                            || !rule.IsValid() )
                                            && ReferenceEquals( rule.Value , null ) ) {

                                    delc += 1;
                                    rules.RemoveAt( ti );
                                }
                            }
                        }
                    }
                    else {
                        // Rules outside the window are kept. Their value is remembered so that the
                        // first rule inside the window can become the end of that valued span. A
                        // null value leaves last null, so no cut follows it.
                        last = rule.Value;
                        ti++;
                    }
                }

                // Example: rules 08:00=1, 10:00=null, 12:00=2, 14:00=null and a range of 09:00 to
                // 13:00. 08:00 sets last to 1. 10:00 is inside with last set, so it stays as a
                // null end marker. 12:00 is inside and is removed. 14:00 is past 13:00 and stays.
                // The result is 08:00=1, 10:00=null, 14:00=null, and 1 is returned.
                Rules = rules.ToArray();

                return delc;
            }

            //------------------------------

            public bool HasEndOfDay
            {
                get {
                    // Uses the last element of Rules as stored. Arrays from SetRules, AddRange and
                    // DeleteRules are sorted, so that element is the latest time, and a value
                    // there holds until the day ends.
                    return HasRules && !ReferenceEquals( Rules.Last().Value , null );
                }
            }

            //------------------------------
            /// <summary>
            /// Add range and check rules.
            /// </summary>
            ///
            public bool AddRange ( Scheduler.RuleRange range )
            {
                bool modified = false;

                // set gathers the rules to keep. Each existing span contributes according to how
                // the new range overlaps it, and the new range's own start and end are added after
                // the loop. When Rules is null only the new range's two rules are used.
                var set = new List<Scheduler.Rule>( MaxRules * 2 );
                if ( !ReferenceEquals( Rules , null ) ) {
                    // CheckOverlap takes the new range first, so each code describes the new range
                    // against one existing span. -2 means after it, 2 before it or touching, 3
                    // inside it, -1 starting inside and running past its end, 1 covering its start
                    // only, -3 covering all of it, and 0 having the same start and end.
                    var curr = ToRanges( Rules ).ToList();
                    foreach ( var rr2 in curr ) {
                        int cr = RuleRange.CheckOverlap( range , rr2 );
                        switch ( cr ) {
                            case 0:
                                // Same span: the new start replaces the old start and the old end
                                // is kept.
                                set.Add( range.RuleStart );
                                set.Add( rr2.RuleEnd );
                                break;
                            case -1:
                                // The existing span is cut off at the new start.
                                set.Add( rr2.RuleStart );
                                set.Add( range.RuleStart );
                                break;
                            case 1:
                                // The new range covers the span's start. A rule at the new end
                                // time carrying the span's value lets the span resume after the
                                // new range.
                                set.Add( new Scheduler.Rule( range.RuleEnd , rr2.RuleStart.Value ) );
                                set.Add( rr2.RuleEnd );
                                break;
                            case -2:
                            case 2:
                                // No overlap: the span is kept unchanged.
                                set.Add( rr2.RuleStart );
                                set.Add( rr2.RuleEnd );
                                break;
                            case 3:
                                // New range inside the span: the span is split into its start, the
                                // new range, a resume rule at the new end with the span's value,
                                // and the span's end.
                                set.Add( rr2.RuleStart );
                                set.Add( range.RuleStart );
                                set.Add( new Scheduler.Rule( range.RuleEnd , rr2.RuleStart.Value ) );
                                set.Add( rr2.RuleEnd );
                                break;
                            case -3:
                                // The covered span is dropped and its end value is copied onto the
                                // new range's end rule. This changes the caller's RuleRange
                                // object, whether or not the result is later accepted.
                                range.RuleEnd.Value = rr2.RuleEnd.Value;
                                break;
                        }
                    }
                }

                // The new range's rules are added even when already present in set. Equal times
                // are collapsed by CheckRules, with valued rules winning.
                set.Add( range.RuleStart );
                set.Add( range.RuleEnd );

                // Example: rules 08:00=1, 17:00=null plus a range of 12:00=2 to 13:00=null. The
                // span 08:00 to 17:00 gives code 3, so set holds 08:00=1, 12:00=2, 13:00=1,
                // 17:00=null, 12:00=2, 13:00=null. CheckRules leaves 08:00=1, 12:00=2, 13:00=1,
                // 17:00=null.
                var rules = CheckRules( set ).ToArray();
                // A result longer than MaxRules is rejected: Rules stays as it was and false is
                // returned. Otherwise Rules is replaced and true is returned, even when the
                // content is unchanged.
                if ( rules.Length <= MaxRules ) {
                    Rules = rules;
                    modified = true;
                }

                return modified;
            }

            //------------------------------
            /// <summary>
            /// Get value. Search from local member dictionary. If not found, then
            /// search from all member dictionary.
            /// </summary>
            ///
            public object GetValue ( ushort memberId , Objects.ObjectInstanceData oidl )
            {
                // An invalid ObjectId yields null before any lookup.
                if ( !ObjectId.IsValid( ObjectId ) ) {
                    return null;
                }
                object value = null;

                var objid = new ObjectId( ObjectId , memberId );

                // The Day's own ObjectInstanceData takes precedence and, when set, is the only
                // source: a miss there returns null without trying oidl.
                if ( !ReferenceEquals( ObjectInstanceData , null ) ) {
                    var minst = ObjectInstanceData.Get( objid );
                    if ( !ReferenceEquals( minst , null ) ) {
                        value = minst.Value;
                    }
                }
                else if ( !ReferenceEquals( oidl , null ) ) {
                    var minst = oidl.Get( objid );
                    if ( !ReferenceEquals( minst , null ) ) {
                        value = minst.Value;
                    }
                }

                return value;
            }

            /// <summary>
            /// Write value.
            /// </summary>
            ///
            public void WriteValue (
                    ushort memberId ,
                    object value ,
                    Objects.ObjectInstanceData oidl )
            {
                // Null values are never written.
                if ( ReferenceEquals( value , null ) ) {
                    return;
                }
                var objid = new ObjectId( ObjectId , memberId );

                // Unlike GetValue, the value goes to the Day's own data and to oidl whenever each
                // is present. The results of ReplaceValue are discarded.
                if ( !ReferenceEquals( ObjectInstanceData , null ) ) {
                    _ = ObjectInstanceData.ReplaceValue( objid , value );
                }

                if ( !ReferenceEquals( oidl , null ) ) {
                    _ = oidl.ReplaceValue( objid , value );
                }
            }


            //============================================================
            //============================================================
            //============================================================
            //============================================================

            /// <summary>
            /// Determines whether the specified object is equal to the current object.
            /// </summary>
            ///
            public override bool Equals ( object obj )
            {
                return Equals( this , obj as Scheduler.Day );
            }

            /// <summary>
            /// Serves as a hash function for a particular type.
            /// </summary>
            ///
            public override int GetHashCode ()
            {
                // Days hash and compare by ObjectId alone; rules are not compared, and two null
                // Days are unequal.
                return ObjectId.GetHashCode();
            }

            //============================================================
            public static bool Equals ( Scheduler.Day a , Scheduler.Day b )
            {
                if ( ReferenceEquals( a , null ) || ReferenceEquals( b , null ) ) {
                    return false;
                }
                return ReferenceEquals( a , b ) || ObjectId.Equals( a.ObjectId , b.ObjectId );
            }
        }

        //============================================================
        /// <summary>
        /// Week rule set.
        /// </summary>
        ///
        public sealed class Week
            //--------------------
        {
            //----------------------------------------

            /// <summary>
            /// Null-time values.
            /// </summary>
            ///
            public enum NullType
            {
                /// <summary>
                /// Invalid value.
                /// </summary>
                ///
                Invalid = -1,
                /// <summary>
                /// No support.
                /// </summary>
                ///
                NoSupport = 0,
                /// <summary>
                /// Also null, of typeof (float).
                /// </summary>
                ///
                RealValue = 1,
                /// <summary>
                /// Invalid value.
                /// </summary>
                ///
                BinaryNull = 2,
                /// <summary>
                /// Invalid value.
                /// </summary>
                ///
                MultistateNull = 3,
            }

            //----------------------------------------

            /// <summary>
            /// Object identifier reference.
            /// </summary>
            ///
            public readonly ObjectId ObjectId;

            /// <summary>
            /// Command object identifier.
            /// </summary>
            ///
            public ObjectId ObjectCmd;

            /// <summary>
            /// Calendar object identifier.
            /// </summary>
            ///
            public ObjectId ObjectCal;

            /// <summary>
            /// Object instance data reference.
            /// </summary>
            ///
            public Objects.ObjectInstanceData ObjectInstanceData;

            //----------------------------------------

            /// <summary>
            /// Read security level.
            /// </summary>
            ///
            public int SecurityLevelRead = -1;

            /// <summary>
            /// Write security level.
            /// </summary>
            ///
            public int SecurityLevelWrite = -1;

            /// <summary>
            /// Mapping-cloud flag.
            /// </summary>
            ///
            public bool MappingCloud = true;

            /// <summary>
            /// Display name reference.
            /// </summary>
            ///
            public string DisplayName = String.Empty;

            /// <summary>
            /// Null-time type, dependent on command reference.
            /// </summary>
            ///
            public NullType NullTypeCmd = NullType.Invalid;

            //============================================================
            /// <summary>
            /// Constructor.
            /// </summary>
            ///
            public Week ()
            {
            }

            /// <summary>
            /// Constructor with data.
            /// </summary>
            ///
            public Week ( ObjectId objid )
            {
                ObjectId = objid;
            }

            /// <summary>
            /// Constructor for XML object.
            /// </summary>
            ///
            public Week ( XmlNode item )
            {
                // A node without an attribute collection yields only a display name, leaving
                // ObjectId null.
                if ( !ReferenceEquals( item.Attributes , null ) ) {
                    ObjectId = new ObjectId( item.Attributes["objectid"].InnerText );
                    // The other attributes are optional. When one is absent its field keeps its
                    // default: null for the references, -1 for the security levels and true for
                    // MappingCloud.
                    var attrtemp = item.Attributes["objectcmd"];
                    if ( !ReferenceEquals( attrtemp , null ) ) {
                        ObjectCmd = new ObjectId( attrtemp.InnerText );
                    }
                    attrtemp = item.Attributes["objectcal"];
                    if ( !ReferenceEquals( attrtemp , null ) ) {
                        ObjectCal = new ObjectId( attrtemp.InnerText );
                    }

                    attrtemp = item.Attributes["seclevelread"];
                    if ( !ReferenceEquals( attrtemp , null ) ) {
                        SecurityLevelRead = ConvertString.ToInt32( attrtemp.InnerText );
                    }
                    attrtemp = item.Attributes["seclevelwrite"];
                    if ( !ReferenceEquals( attrtemp , null ) ) {
                        SecurityLevelWrite = ConvertString.ToInt32( attrtemp.InnerText );
                    }
                    attrtemp = item.Attributes["mapcloud"];
                    if ( !ReferenceEquals( attrtemp , null ) ) {
                        // Any integer above zero turns mapping on; Save writes 1 or 0.
                        MappingCloud = ConvertString.ToInt32( attrtemp.InnerText ) > 0;
                    }
                }
                // The display name, which Save writes as the element's text.
                DisplayName = item.InnerText;
            }

            /// <summary>
            /// Save values as XML.
            /// </summary>
            ///
            public void Save ( XmlDocument doc , XmlNode item )
            {
                // Reference attributes are written only when set, so a null ObjectCmd or ObjectCal
                // is omitted and reads back as null. The security levels and mapcloud are always
                // written in invariant culture.
                if ( !ReferenceEquals( item.Attributes , null ) ) {
                    if ( !ReferenceEquals( ObjectId , null ) ) {
                        item.Attributes.Append( doc.CreateAttribute( "objectid" ) ).InnerText = ObjectId.Build();
                    }
                    if ( !ReferenceEquals( ObjectCmd , null ) ) {
                        item.Attributes.Append( doc.CreateAttribute( "objectcmd" ) ).InnerText = ObjectCmd.Build();
                    }
                    if ( !ReferenceEquals( ObjectCal , null ) ) {
                        item.Attributes.Append( doc.CreateAttribute( "objectcal" ) ).InnerText = ObjectCal.Build();
                    }

                    item.Attributes.Append( doc.CreateAttribute( "seclevelread" ) ).InnerText = SecurityLevelRead.ToString( CultureInfo.InvariantCulture );
                    item.Attributes.Append( doc.CreateAttribute( "seclevelwrite" ) ).InnerText = SecurityLevelWrite.ToString( CultureInfo.InvariantCulture );
                    item.Attributes.Append( doc.CreateAttribute( "mapcloud" ) ).InnerText = ( MappingCloud ? 1 : 0 ).ToString( CultureInfo.InvariantCulture );
                }

                // Setting InnerText replaces the element's content with the name as plain text;
                // the constructor reads it back from there.
                item.InnerText = DisplayName;
            }

            //----------------------------------------
            /// <summary>
            /// Evaluate read and write object references.
            /// </summary>
            ///
            internal void Eval ( Objects.ObjectInstanceData oidl , Objects.ObjectInstanceData oida )
            {
                // Unlike ReadReferences, this reads oidl directly, ignoring ObjectInstanceData,
                // and leaves NullTypeCmd as it was.
                if ( !ObjectId.IsValid( ObjectId ) ) {
                    return;
                }

                // Members 526 and 527 hold the calendar's type and instance. The reference is set
                // only when the type member exists and lies strictly between 0 and 65535, and the
                // instance member also exists.
                var objid = new ObjectId( ObjectId , 526 );
                var minst = oidl.Get( objid );
                if ( !ReferenceEquals( minst , null ) ) {

                    var type = Convert.ToUInt16( minst.Value );
                    if ( type > 0 && type < 65535 ) {
                        objid = new ObjectId( ObjectId , 527 );
                        minst = oidl.Get( objid );
                        if ( !ReferenceEquals( minst , null ) ) {

                            var inst = Functions.Int2Uint( minst.Value );
                            ObjectCal = new ObjectId( type , inst );
                        }
                    }
                }

                // Members 529 and 530 supply the command reference under the same rules as the
                // calendar pair.
                objid = new ObjectId( ObjectId , 529 );
                minst = oidl.Get( objid );
                if ( !ReferenceEquals( minst , null ) ) {

                    var type = Convert.ToUInt16( minst.Value );
                    if ( type > 0 && type < 65535 ) {
                        objid = new ObjectId( ObjectId , 530 );
                        minst = oidl.Get( objid );
                        if ( !ReferenceEquals( minst , null ) ) {

                            var inst = Functions.Int2Uint( minst.Value );
                            ObjectCmd = new ObjectId( type , inst );
                        }
                    }
                }
            }

            //----------------------------------------
            /// <summary>
            /// Evaluate command value. Evaluates command reference and returns appropriate
            /// null-time value, dependent on data type of command object.
            /// </summary>
            ///
            public NullType NullTypeFromCommand
            {
                get {
                    var value = NullType.Invalid;
                    // Without a valid command reference the result is Invalid.
                    if ( !ObjectId.IsValid( ObjectCmd ) ) {
                        return value;
                    }
                    // Each listed command type code maps to one NullType group. 8707 to 8709 and
                    // any unlisted code fall through and stay Invalid.
                    switch ( ObjectCmd.Type ) {
                        case 8960:
                        case 8961:
                        case 8962:
                        case 8963:
                            value = NullType.NoSupport;
                            break;
                        case 8704:
                        case 8710:
                            value = NullType.RealValue;
                            break;
                        case 8705:
                        case 8711:
                            value = NullType.BinaryNull;
                            break;
                        case 8706:
                        case 8712:
                            value = NullType.MultistateNull;
                            break;
                        case 8707:
                        case 8708:
                        case 8709:
                        default:
                            break;
                    }

                    return value;
                }
            }

            //------------------------------
            /// <summary>
            /// Evaluate value for saving. Adjust value depending on data type.
            /// </summary>
            ///
            public object EvalValue ( object value )
            {
                object rtn;

                if ( ReferenceEquals( value , null ) ) {
                    rtn = null;
                }

                else if ( value.GetType() == typeof( float ) ) {
                    // A NaN float or double marks no value and becomes null. Other floating values
                    // pass through with their type.
                    rtn = Single.IsNaN( ( Single ) value ) ? null : value;
                }

                else if ( value.GetType() == typeof( double ) ) {
                    rtn = Double.IsNaN( ( Double ) value ) ? null : value;
                }

                else {
                    // Other types are judged by NullTypeCmd. With Invalid, NoSupport or RealValue
                    // the value is returned unchanged.
                    switch ( NullTypeCmd ) {
                        case NullType.BinaryNull:
                            // Binary: 0 and 1 come back as uint, and anything above 1 becomes
                            // null; for example 2 gives null.
                            var tmp = Convert.ToUInt32( value );
                            if ( tmp > 1 ) {
                                rtn = null;
                            }
                            else {
                                rtn = tmp;
                            }
                            break;

                        case NullType.MultistateNull:
                            // Multistate: 0 means no value, and any other state comes back as
                            // uint.
                            var ntmp = Convert.ToUInt32( value );
                            if ( ntmp == 0 ) {
                                rtn = null;
                            }
                            else {
                                rtn = ntmp;
                            }
                            break;

                        default:
                            rtn = value;
                            break;
                    }
                }

                return rtn;
            }

            /// <summary>
            /// Evaluate rule for saving. Adjust value depending on data type.
            /// </summary>
            ///
            public object EvalValue ( Scheduler.Rule rule )
            {
                // Works in the opposite direction to EvalValue(object). A valued rule returns its
                // value as is; a null value becomes the placeholder for NullTypeCmd: NaN for
                // RealValue, 2 for BinaryNull, 0 otherwise. EvalValue(object) maps these back to
                // null, except the 0 used for NoSupport and Invalid.
                object rtn = rule.Value;
                if ( ReferenceEquals( rtn , null ) ) {
                    switch ( NullTypeCmd ) {
                        case NullType.NoSupport:
                            rtn = 0;
                            break;
                        case NullType.RealValue:
                            rtn = Single.NaN;
                            break;
                        case NullType.BinaryNull:
                            rtn = 2;
                            break;
                        case NullType.MultistateNull:
                            rtn = 0;
                            break;
                        default:
                            rtn = 0;
                            break;
                    }
                }

                return rtn;
            }

            /// <summary>
            /// Get value. Search from local member dictionary. If not found, then
            /// search from all member dictionary.
            /// </summary>
            ///
            public object GetValue ( ushort memberid , Objects.ObjectInstanceData oidl )
            {
                // Same lookup order as Day.GetValue: the Week's own data only when it is set,
                // otherwise oidl.
                if ( !ObjectId.IsValid( ObjectId ) ) {
                    return null;
                }
                var objid = new ObjectId( ObjectId , memberid );

                object value = null;
                if ( !ReferenceEquals( ObjectInstanceData , null ) ) {
                    var minst = ObjectInstanceData.Get( objid );
                    if ( !ReferenceEquals( minst , null ) ) {
                        value = minst.Value;
                    }
                }
                else if ( !ReferenceEquals( oidl , null ) ) {
                    var minst = oidl.Get( objid );
                    if ( !ReferenceEquals( minst , null ) ) {
                        value = minst.Value;
                    }
                }
                return value;
            }

            /// <summary>
            /// Get object name. If not found locally, look in all objects.
            /// </summary>
            ///
            public string GetObjectName ( ushort memberid , Objects.ObjectInstanceData oidl , Objects.ObjectInstanceData oida )
            {
                // Tries up to three sources in turn: own data, then oidl when nothing non-empty
                // was found, then oida if it is a different set.
                string value = String.Empty;
                if ( !ObjectId.IsValid( ObjectId ) ) {
                    return value;
                }
                var objid = new ObjectId( ObjectId , memberid );

                if ( !ReferenceEquals( ObjectInstanceData , null ) ) {
                    var minst = ObjectInstanceData.Get( objid );
                    if ( !ReferenceEquals( minst , null ) ) {
                        value = minst.Value.ToString();
                    }
                }
                if ( String.IsNullOrEmpty( value ) ) {
                    var minst = oidl.Get( objid );
                    if ( ReferenceEquals( minst , null ) ) {
                        return value;
                    }
                    value = minst.Value.ToString();
                }
                // If oidl has no entry for the member, the method has already returned an empty
                // string. oida is therefore consulted only when oidl holds the member with empty
                // text.
                if ( String.IsNullOrEmpty( value ) && !ReferenceEquals( oidl , oida ) ) {
                    var minst = oida.Get( objid );
                    if ( !ReferenceEquals( minst , null ) ) {
                        value = minst.Value.ToString();
                    }
                }

                return value;
            }

            /// <summary>
            /// Get enum. Search from local member dictionary. If not found, then
            /// search from all member dictionary.
            /// </summary>
            ///
            public string GetEnum ( ushort memberid , out EnumType enumtype , Objects.ObjectInstanceData oidl )
            {
                string value = String.Empty;
                // Returns an empty string and Raw when the ObjectId is invalid or the member is
                // not found. Lookup order matches GetValue.
                enumtype = EnumType.Raw;

                if ( !ObjectId.IsValid( ObjectId ) ) {
                    return value;
                }
                var objid = new ObjectId( ObjectId , memberid );

                if ( !ReferenceEquals( ObjectInstanceData , null ) ) {
                    var minst = ObjectInstanceData.Get( objid );
                    if ( !ReferenceEquals( minst , null ) ) {

                        value = minst.EnumText;
                        enumtype = ( EnumType ) minst.EnumType;
                    }
                }
                else if ( !ReferenceEquals( oidl , null ) ) {
                    var minst = oidl.Get( objid );
                    if ( !ReferenceEquals( minst , null ) ) {

                        value = minst.EnumText;
                        enumtype = ( EnumType ) minst.EnumType;
                    }
                }

                return value;
            }

            /// <summary>
            /// Print value using enum and console object.
            /// </summary>
            ///
            public string PrintValue ( Scheduler.Rule rule , Objects.ObjectInstanceData oidl )
            {
                EnumType enumtype;
                // The enum text and type come from member 256 of this Week. They are paired with
                // the rule's raw Value, which may be null, for formatting.
                var textenum = GetEnum( 256 , out enumtype , oidl );

                var value = rule.Value;
                return Functions.EvalPrintValue( value , enumtype , textenum );
            }

            //============================================================
            /// <summary>
            /// Read calendar reference from self.
            /// </summary>
            ///
            public void ReadReferences ( Objects.ObjectInstanceData oidl )
            {
                // Convert.ToUInt16 returns 0 for a null object, so a missing type member leaves
                // the reference unchanged. The instance member goes through Functions.Int2Uint
                // even if it was not found.
                var obj = GetValue( 526 , oidl );
                var type = Convert.ToUInt16( obj );
                if ( type > 0 && type < 65535 ) {
                    obj = GetValue( 527 , oidl );
                    var inst = Functions.Int2Uint( obj );
                    ObjectCal = new ObjectId( type , inst );
                }

                obj = GetValue( 529 , oidl );
                type = Convert.ToUInt16( obj );
                if ( type > 0 && type < 65535 ) {
                    obj = GetValue( 530 , oidl );
                    var inst = Functions.Int2Uint( obj );
                    ObjectCmd = new ObjectId( type , inst );

                    // NullTypeCmd is refreshed only here, when a command reference is read.
                    // ReadRules converts values through EvalValue, which reads NullTypeCmd, so
                    // only rules read after this call get the command's null handling.
                    NullTypeCmd = NullTypeFromCommand;
                }
            }

            //============================================================
            /// <summary>
            /// Read all rules of all days. Should be Rule[7][6].
            /// </summary>
            ///
            public void ReadRules ( Scheduler.Day sched , Objects.ObjectInstanceData oidl )
            {
                if ( ReferenceEquals( sched , null ) ) {
                    return;
                }

                // Each of the MaxRules slots is read. A slot with no time member gives an invalid
                // Rule and is skipped, and SetRules then replaces the Day's whole rule array with
                // the checked result.
                var rules = new List<Scheduler.Rule>();

                // For all six sets of Time/Command records, read and add to Rule[7][6] array.
                for ( int ii = 0 ; ii < MaxRules ; ii++ ) {
                    var rule = ReadRule( sched , ii , oidl );
                    if ( rule.IsValid() ) {
                        rules.Add( rule );
                    }
                }

                sched.SetRules( rules );
            }

            /// <summary>
            /// Read rule from self. Search from local member dictionary;
            /// if not found, then search all member dictionary.
            /// </summary>
            ///
            private Scheduler.Rule ReadRule ( Scheduler.Day sched , int index , Objects.ObjectInstanceData oidl )
            {
                var rule = new Scheduler.Rule();

                // Slot index pairs time member 514+index with value member 520+index. Both are
                // read through the Day, so the Day's own data is preferred.
                var value = sched.GetValue( Convert.ToUInt16( 514 + index ) , oidl );
                if ( ReferenceEquals( value , null ) ) {
                    return rule;
                }

                // Only the two low bytes of the packed time are used, as hour and then minute.
                rule.TimeBacNet = Convert.ToUInt32( value );

                value = sched.GetValue( Convert.ToUInt16( 520 + index ) , oidl );
                // Placeholder values become null here, so a Rule with a null Value marks where a
                // span ends.
                value = EvalValue( value );
                rule.Value = value;

                return rule;
            }

            //------------------------------
            /// <summary>
            /// Check if visible to security level. If no name string or no
            /// security level, visible. If no read security level, always
            /// visible. If access level unspecified, always visible.
            /// </summary>
            ///
            public bool IsVisible ( int level )
            {
                // With a level of zero or more, a Week with no name or with a read level is shown
                // only when its read level is at least that level. A named Week with read level -1
                // is always shown. Example at level 2: read level 3 is shown, 1 is hidden, and an
                // unnamed Week at -1 is hidden.
                if ( String.IsNullOrEmpty( DisplayName ) || SecurityLevelRead >= 0 ) {
                    if ( level >= 0 ) {
                        return SecurityLevelRead >= level;
                    }
                }
                return true;
            }

            /// <summary>
            /// Check if writeable to security level. If no write security level,
            /// always writeable. If access level unspecified, always writeable.
            /// </summary>
            ///
            public bool IsWriteable ( int level )
            {
                // Writeable when either level is negative or the write level is at least the
                // requested one. For example, write level 2 allows levels up to 2 but not 3.
                return SecurityLevelWrite < 0 || level < 0 || !( SecurityLevelWrite < level );
            }

            //============================================================
            //============================================================
            //============================================================
            //============================================================

            /// <summary>
            /// Determines whether the specified object is equal to the current object.
            /// </summary>
            ///
            public override bool Equals ( object obj )
            {
                return Equals( this , obj as Scheduler.Week );
            }

            /// <summary>
            /// Serves as a hash function for a particular type.
            /// </summary>
            ///
            public override int GetHashCode ()
            {
                // Weeks hash and compare by ObjectId alone. Scheduler.Check's IndexOf and
                // Scheduler equality rely on this.
                return ObjectId.GetHashCode();
            }

            //============================================================
            public static bool Equals ( Scheduler.Week a , Scheduler.Week b )
            {
                if ( ReferenceEquals( a , null ) || ReferenceEquals( b , null ) ) {
                    return false;
                }
                return ReferenceEquals( a , b ) || ObjectId.Equals( a.ObjectId , b.ObjectId );
            }
        }

        //============================================================
        /// <summary>
        /// Day schedule rule, time at value pairing.
        /// </summary>
        ///
        public sealed class Rule : IComparable, ICloneable
            //--------------------
        {
            //----------------------------------------

            /// <summary>
            /// Constructor.
            /// </summary>
            ///
            public Rule ()
            {
                // A default Rule is invalid: hour and minute are 255 and there is no value.
                Clear();
            }

            /// <summary>
            /// Constructor with data.
            /// </summary>
            ///
            public Rule ( byte hour , byte min , object value = null )
            {
                // No range check is made; hours of 24 or more are accepted, and Time maps them
                // onto later days.
                Hour = hour;
                Minute = min;
                Value = value;
            }

            /// <summary>
            /// Copy constructor with data.
            /// </summary>
            ///
            public Rule ( Rule rule , object value = null )
            {
                // Copies only the time. The value comes from the argument, null by default.
                Hour = rule.Hour;
                Minute = rule.Minute;
                Value = value;
            }

            /// <summary>
            /// Copy constructor with data.
            /// </summary>
            ///
            public Rule ( DateTime time , object value = null )
            {
                // Goes through the private Time setter, so the date and seconds are dropped.
                Time = time;
                Value = value;
            }

            //============================================================
            /// <summary>
            /// BACnet time value; defaults to invalid time. Rule is serialized to byte
            /// array; storage is backwards.
            /// </summary>
            ///
            public UInt32 TimeBacNet
            {
                get {
                    // Packs the hour into the lowest byte, the minute into the next, a third byte
                    // of 255 only for hour 255, and a fixed top byte. Example, 08:30: 8 + 30×256 =
                    // 7688, plus the top byte. Equality and hashing use this value.
                    uint value1 = Convert.ToUInt32( Hour );
                    uint value2 = Convert.ToUInt32( Minute ) << 8;
                    uint value3 = Convert.ToUInt32( Hour == 255 ? 255 : 0 ) << 16;
                    uint value4 = Convert.ToUInt32( 4278190080u );
                    return value1 | value2 | value3 | value4;
                }
                set {
                    // The setter keeps only the two low bytes, so the upper bytes of the input
                    // have no effect.
                    Hour = Convert.ToByte( value & 255u );
                    Minute = Convert.ToByte( ( value >> 8 ) & 255u );
                }
            }

            //============================================================
            /// <summary>
            /// Time value; defaults to invalid time. Constrained between 00:00 to 48:00.
            /// </summary>
            ///
            public DateTime Time
            {
                get {
                    // Invalid rules give DateTime.MaxValue. Otherwise the result is today's date
                    // at Hour mod 24, moved forward one day for each full 24 hours. Example: hour
                    // 25, minute 10 gives tomorrow at 01:10. DateTime.Now is read on every access.
                    var dtn = DateTime.MaxValue;
                    if ( this.IsValid() ) {
                        var dtm = DateTime.Now;
                        dtn = new DateTime( dtm.Year , dtm.Month , dtm.Day ,
                                Hour % HoursPerDay ,
                                Minute , 0 );
                        var dayv = Hour / HoursPerDay;
                        if ( dayv > 0 ) {
                            dtn = dtn.AddDays( dayv );
                        }
                    }
                    return dtn;
                }
                private set {
                    // DateTime.MinValue and MaxValue both mean no time and make the rule invalid.
                    // Any other DateTime contributes only its hour and minute.
                    if ( value == DateTime.MinValue || value == DateTime.MaxValue ) {
                        Hour = 255;
                        Minute = 255;
                        return;
                    }

                    Hour = Convert.ToByte( value.Hour );
                    Minute = Convert.ToByte( value.Minute );
                }
            }

            /// <summary>
            /// Hours of day.
            /// </summary>
            ///
            public byte Hour
            {
                get;
                private set;
            }

            /// <summary>
            /// Minutes of day.
            /// </summary>
            ///
            public byte Minute
            {
                get;
                private set;
            }

            /// <summary>
            /// Value at time.
            /// </summary>
            ///
            public object Value
            {
                get;
                set;
            }

            /// <summary>
            /// Convert to text.
            /// </summary>
            ///
            public override string ToString ()
            {
                // An invalid rule prints as 255:255.
                return String.Format( "{0:D02}:{1:D02}" , Hour , Minute );
            }

            /// <summary>
            /// Clear values to invalid state.
            /// </summary>
            ///
            private void Clear ()
            {
                Hour = 255;
                Minute = 255;
                Value = null;
            }

            //============================================================
            /// <summary>
            /// Determine if time is valid.
            /// </summary>
            ///
            public bool IsValid ()
            {
                // Either field at 255 makes the time invalid.
                return !( Hour == 255 || Minute == 255 );
            }

            /// <summary>
            /// Determine if time is valid.
            /// </summary>
            ///
            public static bool IsValid ( Scheduler.Rule rule )
            {
                return !ReferenceEquals( rule , null ) && rule.IsValid();
            }

            //============================================================
            public object Clone ()
            {
                // The initializer can set Hour and Minute because their private setters are
                // visible inside Rule. The Value reference is shared with the copy.
                return new Scheduler.Rule
                {
                    Hour = Hour ,
                    Minute = Minute ,
                    Value = Value ,
                };
            }

            //============================================================
            //============================================================
            //============================================================
            //============================================================

            /// <summary>
            /// Determines whether the specified object is equal to the current object.
            /// </summary>
            ///
            public override bool Equals ( object obj )
            {
                // Equality and hashing use TimeBacNet alone, so rules at the same time are equal
                // whatever their values; EqualsValue compares values. Two null rules are unequal.
                return Equals( this , obj as Scheduler.Rule );
            }

            /// <summary>
            /// Compare value for equality.
            /// </summary>
            ///
            public bool EqualsValue ( object val )
            {
                // Null-aware: two nulls match, null against a value does not, and otherwise Equals
                // of the stored value decides.
                if ( ReferenceEquals( Value , null ) ) {
                    return ReferenceEquals( val , null );
                }
                return !ReferenceEquals( val , null ) && Value.Equals( val );
            }

            //============================================================
            public static bool Equals ( Scheduler.Rule a , Scheduler.Rule b )
            {
                if ( ReferenceEquals( a , null ) || ReferenceEquals( b , null ) ) {
                    return false;
                }
                return ReferenceEquals( a , b ) || a.TimeBacNet == b.TimeBacNet;
            }

            /// <summary>
            /// Serves as a hash function for a particular type.
            /// </summary>
            ///
            public override int GetHashCode ()
            {
                return TimeBacNet.GetHashCode();
            }

            //============================================================
            public static int Compare ( Scheduler.Rule x , Scheduler.Rule y )
            {
                // Sort order: null first, then valid times by hour and minute, then invalid times,
                // which are equal to each other. The result is the signed hour or minute
                // difference, not only -1, 0 or 1; for example 09:15 against 09:00 gives 15.
                if ( ReferenceEquals( x , y ) ) {
                    // == null || reference equals
                    return 0;
                }

                if ( ReferenceEquals( x , null ) ) {
                    return -1;
                }
                if ( ReferenceEquals( y , null ) ) {
                    return 1;
                }

                if ( !x.IsValid() && !y.IsValid() ) {
                    return 0; // Null == Null, Note: Only used for sorting.
                }
                if ( !x.IsValid() ) {
                    return 1;
                }
                if ( !y.IsValid() ) {
                    return -1;
                }

                int val = x.Hour - y.Hour;
                if ( val == 0 ) {
                    val = x.Minute - y.Minute;
                }
                return val;
            }
            public int CompareTo ( object obj )
            {
                var other = obj as Scheduler.Rule;
                if ( ReferenceEquals( other , null ) ) {
                    // A null or non-Rule argument places this rule before it.
                    return -1;
                }

                return Compare( this , other );
            }
        }

        /// <summary>
        /// Sort rule when time same, but one has null.
        /// </summary>
        ///
        public class RuleSortComparer : IComparer<Rule>
            //--------------------
        {
            public int Compare ( Rule x , Rule y )
            {
                // On equal times, a rule with a value sorts ahead of one without, so CheckRules'
                // first-of-group pass keeps the valued rule. Example: 12:00=null and 12:00=2 sort
                // as 12:00=2 then 12:00=null.
                int result = Scheduler.Rule.Compare( x , y );

                if ( result == 0 ) {
                    if ( ReferenceEquals( x.Value , null ) && ReferenceEquals( y.Value , null ) ) {
                        return 0;
                    }
                    if ( ReferenceEquals( x.Value , null ) ) {
                        return 1;
                    }
                    if ( ReferenceEquals( y.Value , null ) ) {
                        return -1;
                    }
                }

                return result;
            }
        }

        /// <summary>
        /// Represents range of rules, whether existing in reality, or calculated for
        /// GUI display.
        /// </summary>
        ///
        public sealed class RuleRange : IComparable
            //--------------------
        {
            public readonly Rule RuleStart;
            public readonly Rule RuleEnd;
            /// <summary>
            /// Day fields are -1 when no day is given; ToRanges and SelectRule fill them from their
            /// arguments.
            /// </summary>
            public int DayStart;
            public int DayEnd;

            //============================================================
            public RuleRange ()
            {
                // A default range has an invalid start and end.
                RuleStart = new Rule();
                RuleEnd = new Rule();
                DayStart = -1;
                DayEnd = -1;
            }
            public RuleRange ( Rule start , Rule end )
            {
                RuleStart = start;
                RuleEnd = end;
                DayStart = -1;
                DayEnd = -1;
            }
            public RuleRange ( Rule start , Rule end , int day1 , int day2 )
            {
                RuleStart = start;
                RuleEnd = end;
                DayStart = day1;
                DayEnd = day2;
            }

            //============================================================
            /// <summary>
            /// Check if provided ranges overlap or touch. Returns overlap or touch type.
            /// </summary>
            ///
            public static int CheckOverlap ( RuleRange rr1 , RuleRange rr2 )
            {
                //------------------------------
                // left join: range1 to range2
                //|------------|---------~
                //  [< overlaps 3 >]

                int olap = Scheduler.Rule.Compare( rr1.RuleStart , rr2.RuleStart );
                // Branch where range1 starts later. Example: 12:00 to 13:00 against 08:00 to 17:00
                // starts before 17:00 and ends before it, giving 3. An invalid end compares after
                // all valid times and so stands for the end of the day.
                if ( olap > 0 ) {
                    // range1 begins within range2
                    if ( Scheduler.Rule.Compare( rr1.RuleStart , rr2.RuleEnd ) < 0 ) {

                        olap = Scheduler.Rule.Compare( rr1.RuleEnd , rr2.RuleEnd );
                        if ( olap >= 0 ) {
                            return -1;
                        }

                        return 3;
                    }

                    // range1 after range2
                    return -2;
                }

                //------------------------------
                // right join: range2 to range1

                else if ( olap < 0 ) {
                    // range2 begins within range1
                    if ( Scheduler.Rule.Compare( rr1.RuleEnd , rr2.RuleStart ) > 0 ) {

                        // Branch where range1 starts earlier. Example: 07:00 to 18:00 against
                        // 08:00 to 17:00 ends after 08:00 and at or after 17:00, giving -3. 07:00
                        // to 08:00 only touches the start and gives 2.
                        olap = Scheduler.Rule.Compare( rr1.RuleEnd , rr2.RuleEnd );
                        if ( olap >= 0 ) {
                            return -3;
                        }

                        return 1;
                    }

                    // range1 before range2
                    return 2;
                }

                //------------------------------
                // range1 and range2 have same start time

                // range1 ends within range2
                else if ( olap == 0 ) {
                    // Same start: equal ends give 0, a shorter range1 lies inside and gives 3, a
                    // longer one covers and gives -3.
                    olap = Scheduler.Rule.Compare( rr1.RuleEnd , rr2.RuleEnd );
                    if ( olap == 0 ) {
                        return 0;
                    }

                    if ( olap < 0 ) {
                        return 3;
                    }

                    if ( olap > 0 ) {
                        return -3;
                    }
                }

                return 0;
            }

            /// <summary>
            /// Check rule within range: -1 = less; 0 = within; 1 = greater;
            /// </summary>
            ///
            public int Check ( Rule rule )
            {
                // Inclusive at both ends: a rule equal to RuleEnd counts as within.
                int val = Scheduler.Rule.Compare( rule , RuleStart );
                if ( val < 0 ) {
                    return -1;
                }
                val = Scheduler.Rule.Compare( rule , RuleEnd );
                if ( val <= 0 ) {
                    return 0;
                }

                return 1;
            }

            /// <summary>
            /// Check rule within range, exclusive start; -1 = less; 0 = within; 1
            /// = greater;
            /// </summary>
            ///
            public int CheckExclusive ( Rule rule )
            {
                int val = Scheduler.Rule.Compare( rule , RuleStart );
                if ( val < 0 ) {
                    return -1;
                }
                val = Scheduler.Rule.Compare( rule , RuleEnd );
                // A rule equal to RuleStart gives 0 and one equal to RuleEnd gives 1. Example for
                // 09:00 to 13:00: 09:00 gives 0 and 13:00 gives 1. With an invalid RuleEnd, every
                // valid time from the start on counts as within.
                if ( val < 0 ) {
                    return 0;
                }

                return 1;
            }

            //============================================================
            /// <summary>
            /// Determines whether the specified object is equal to the current object.
            /// </summary>
            ///
            public override bool Equals ( object obj )
            {
                return Equals( this , obj as Scheduler.RuleRange );
            }

            /// <summary>
            /// Compare value for equality.
            /// </summary>
            ///
            public static bool Equals ( RuleRange a , RuleRange b )
            {
                if ( ReferenceEquals( a , null ) || ReferenceEquals( b , null ) ) {
                    return false;
                }
                // Ranges match on start and end times only; rule values and days are ignored.
                return ReferenceEquals( a , b )
                        || ( Scheduler.Rule.Equals( a.RuleStart , b.RuleStart )
                                && Scheduler.Rule.Equals( a.RuleEnd , b.RuleEnd ) );
            }

            /// <summary>
            /// Serves as a hash function for a particular type.
            /// </summary>
            ///
            public override int GetHashCode ()
            {
                return Functions.GetHashCode( 0 , RuleStart , RuleEnd );
            }

            //============================================================
            public static int Compare ( RuleRange x , RuleRange y )
            {
                if ( ReferenceEquals( x , null ) ) {
                    return -1;
                }
                if ( ReferenceEquals( y , null ) ) {
                    return 1;
                }
                if ( ReferenceEquals( x , y ) ) {
                    return 0;
                }
                // Orders by DayStart, then DayEnd, then start time, then end time.
                int val = x.DayStart - y.DayStart;
                if ( val == 0 ) {
                    val = x.DayEnd - y.DayEnd;
                    if ( val == 0 ) {
                        val = Scheduler.Rule.Compare( x.RuleStart , y.RuleStart );
                        if ( val == 0 ) {
                            val = Scheduler.Rule.Compare( x.RuleEnd , y.RuleEnd );
                        }
                    }
                }
                return val;
            }
            public int CompareTo ( object obj )
            {
                return Compare( this , obj as Scheduler.RuleRange );
            }
        }
    }
}
