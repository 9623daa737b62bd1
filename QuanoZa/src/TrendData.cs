/*
 * Exports trend values of every curve-enabled datapoint to CSV, in one of two layouts: one file
 * per datapoint listing each sample with its status, or a single merged table with one column per
 * datapoint and one row per time slot of a given granularity. Both exports build their number
 * formatting and delimiter from a culture index of 0 (en-US, comma) or 1 (de-DE, semicolon). They
 * report through the Start, Progress and End events: Start carries the expected item count,
 * Progress fires while values are processed, and End receives the written file path.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Globalization;
using EvveDex;

namespace QuanoZa
{
    internal class TrendData
    {
        internal const string ExportFileName = "ExportTrend.csv";
        /// <summary>
        /// A DateTime tick is 100 ns, so 10,000,000 ticks are one second; dividing Ticks by this
        /// yields whole seconds since the DateTime epoch.
        /// </summary>
        private const long TickToSecond = 10000000L;

        public TrendData()
        {
        }

        internal event EventHandler<InformationEventArgs> Start;
        internal event EventHandler<FileEventArgs> End;
        internal event EventHandler Progress;

        internal void ExportFileTimeStamp(string path, int culture, int eu, DatabaseProvider db)
        {
            // Culture 0 gives en-US with ',' as delimiter and '.' as decimal separator; culture 1
            // gives de-DE with ';' and ','. Any other index throws IndexOutOfRangeException.
            string[] formats = "en-US|de-DE".Split('|');
            CultureInfo ci = CultureInfo.GetCultureInfoByIetfLanguageTag(formats[culture]);
            string decSep = ci.NumberFormat.NumberDecimalSeparator;
            string delimiter = ",;"[culture].ToString(CultureInfo.InvariantCulture);
            // The fraction-of-second separator follows the culture, so times print as HH:mm:ss.fff
            // for en-US and HH:mm:ss,fff for de-DE.
            string dateFormat = "yyyy-MM-dd HH:mm:ss" + decSep + "fff";
            string subDir = PathEx.ReplaceInvalidPathChars(path);
            var lst = TrendDatapoint.GetAll(db);
            // Each enabled datapoint gets its own CSV in subDir named after its description; an
            // existing file of that name is overwritten.
            foreach (var dp in lst.Where(dp => dp.CurveEnabled))
            {
                dp.GetValues(db);
                var list = dp.Values;
                OnStart(list.Count, dp.Description);
                // file
                string file = PathEx.ReplaceInvalidFileChars(dp.Description + ".csv");
                file = Path.Combine(subDir, file);
                using (StreamWriter writer = File.CreateText(file))
                {
                    // head
                    writer.WriteLine(dp.ObjectId.Build() + delimiter + '\"' + dp.Description + '\"' + delimiter + eu.ToString(CultureInfo.InvariantCulture) + delimiter + dp.Dimension);
                    // content
                    int i = 1;
                    foreach (var item in list)
                    {
                        // Status 1 means a good sample and the column holds the value; status 2
                        // means the column holds a state code instead.
                        int status = 1;
                        string val;
                        if ((int)item.State == 0)
                        {
                            val = item.Value.ToString(ci);
                        }
                        else
                        {
                            status = 2;
                            // Any other non-zero state is written as its numeric value.
                            int tvs = (short)item.State;
                            // convert to Trend Viewer Store status value
                            switch (item.State)
                            {
                                case TrendValueState.TVS_Start:
                                    tvs = 129;
                                    break;
                                case TrendValueState.TVS_Stop:
                                    tvs = 130;
                                    break;
                            }
                            val = tvs.ToString(CultureInfo.InvariantCulture);
                        }
                        // Each row gives the formatted time, the OLE automation time, the 1-based
                        // row counter, the status and the value.
                        writer.WriteLine(item.Time.ToString(dateFormat) + delimiter + item.TimeOle.ToString(ci) + delimiter + i + delimiter + status.ToString(CultureInfo.InvariantCulture) + delimiter + val);
                        i++;
                        OnProgress();
                    }
                }
                // The Result returned by OnEnd is not used here.
                OnEnd(file);
            }
        }

        /// <summary>
        /// All enabled datapoints' values are loaded first to find the overall time span. The slots
        /// from the first to the last time are then walked in steps of gran seconds, and a row is
        /// written for each slot in which at least one datapoint has a value.
        /// </summary>
        internal void ExportFileWithGran(string path, ushort gran, int culture, DatabaseProvider db)
        {
            string[] formats = "en-US|de-DE".Split('|');
            CultureInfo ci = CultureInfo.GetCultureInfoByIetfLanguageTag(formats[culture]);
            string decSep = ci.NumberFormat.NumberDecimalSeparator;
            string delimiter = ",;"[culture].ToString(CultureInfo.InvariantCulture);
            string dateFormat = "yyyy-MM-dd HH:mm:ss" + decSep + "fff";
            string subDir = PathEx.ReplaceInvalidPathChars(path);
            string file = Path.Combine(subDir, ExportFileName);
            using (StreamWriter writer = File.CreateText(file))
            {
                // get limits
                DateTime minimum = DateTime.MaxValue;
                DateTime maximum = DateTime.MinValue;
                int total = 0;
                var lst = TrendDatapoint.GetAll(db);
                // collect valid datapoints
                var activeDps = new List<TrendDatapoint>(lst.Count);
                foreach (var dp in lst.Where(dp => dp.CurveEnabled))
                {
                    activeDps.Add(dp);
                    dp.GetValues(db);// read all values for one datapoint
                    var list = dp.Values;
                    // The Start maximum is the total number of values across all enabled
                    // datapoints.
                    total += list.Count;
                    foreach (var time in list.Select(v => v.Time))
                    {
                        if (time < minimum)
                        {
                            minimum = time;
                        }
                        if (time > maximum)
                        {
                            maximum = time;
                        }
                    }
                }
                OnStart(total, "Trend");
                // set range
                DateTime min = ArchiveManager.SetGran(minimum, gran);
                DateTime max = ArchiveManager.SetGran(maximum, gran);
                // Slot bounds and slot keys are compared in whole seconds, so sub-second
                // differences disappear.
                long ticksMin = min.Ticks / TickToSecond;
                long ticksMax = max.Ticks / TickToSecond;
                // header
                string line = "Time" + delimiter + "TimeOLE";
                line = activeDps.Aggregate(line, (current, dp) => current + delimiter + '\"' + dp.Description + '\"');
                writer.WriteLine(line);
                // values
                var indexList = new List<int>(activeDps.Count);
                for (int i = 0; i < activeDps.Count; i++)
                {
                    indexList.Add(0);
                }
                // t advances gran seconds per step, so gran is a slot width in seconds.
                for (long t = ticksMin; t <= ticksMax; t += gran)
                {
                    var values = new List<string>(activeDps.Count);
                    bool found = false;
                    for (int i = 0; i < activeDps.Count; i++)
                    {
                        values.Add(string.Empty);
                        var dp = activeDps[i];
                        var list = dp.Values;
                        // find values in interval
                        for (int j = indexList[i]; j < list.Count; j++)
                        {
                            var item = list[j];
                            DateTime time = item.Time;
                            DateTime gt = ArchiveManager.SetGran(time, gran);
                            // With gran 60, for example, a value whose SetGran result is 600
                            // seconds past a minute-aligned slot start at 540 belongs to the next
                            // slot, because only ti == t matches.
                            long ti = gt.Ticks / TickToSecond;
                            if (ti == t)
                            {
                                int tvs = (short)item.State;
                                // Unlike the per-file export, non-zero states are written as their
                                // raw code without remapping TVS_Start or TVS_Stop.
                                string val = (short)item.State == 0 ? item.Value.ToString(ci) : tvs.ToString(CultureInfo.InvariantCulture);
                                values[i] = val;
                                found = true;
                                // Only the first value per datapoint in a slot is exported; any
                                // later value with the same slot key is passed over on the next
                                // slot's scan.
                                indexList[i] = j + 1;// next one begin here
                                break;
                            }
                            if (ti > t)
                            {
                                break;
                            }
                            // Progress fires only for values passed over here, not for the matched
                            // one or the value that ends the scan.
                            OnProgress();
                        }
                    }
                    // Slots where no datapoint has a value produce no line, so the output can have
                    // gaps in time.
                    if (!found)
                    {
                        continue;
                    }
                    // write time line
                    DateTime time2 = new DateTime(t * TickToSecond);
                    string line2 = time2.ToString(dateFormat) + delimiter + time2.ToOADate().ToString(ci);
                    for (int i = 0; i < activeDps.Count; i++)
                    {
                        line2 += delimiter + values[i];
                    }
                    writer.WriteLine(line2);
                }
            }
            OnEnd(file);
        }

        private void OnStart(int max, string description)
        {
            // Copying the delegate to a local means an unsubscribe between the null check and the
            // call cannot leave a null to invoke.
            var eh = Start;
            if (!ReferenceEquals(eh, null))
            {
                InformationEventArgs args = new InformationEventArgs(max, description, null);
                eh(this, args);
            }
        }

        /// <summary>
        /// Returns true when nobody listens; otherwise returns the handler's Result from arguments
        /// created with true.
        /// </summary>
        private bool OnEnd(string file)
        {
            var eh = End;
            if (ReferenceEquals(eh, null))
            {
                return true;
            }
            FileEventArgs args = new FileEventArgs(file, true);
            eh(this, args);
            return args.Result;
        }

        private void OnProgress()
        {
            var eh = Progress;
            if (!ReferenceEquals(eh, null))
            {
                eh(this, EventArgs.Empty);
            }
        }
    }
}
