// Part of the stand-in for the controller's COM servers (see StandIn.cs): the archive servers
// (Interop.RAINBOWOBJECTHANDLERSRVLib): the single archive (one data point per registration) and
// the multiple archive (trend objects recording several objects), both reading the samples the
// device recorded while its application ran.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using RAINBOWOBJECTHANDLERSRVLib;

namespace ControllerStandIn
{
    /// <summary>RainbowArchiveClass: the single archive.</summary>
    [ComVisible(true), ClassInterface(ClassInterfaceType.None)]
    public sealed class Archive : DeviceServer, IArchiveServer
    {
        /// <summary>The type of a value read (2 is a state entry).</summary>
        private const short MeasuredValue = 1;

        private int _read;
        private bool _busy;

        public Archive() : base(typeof(_IRainbowArchiveEvents))
        {
        }

        private IEnumerable<DeviceTrend> Points
        {
            get { return Device.Trends.Where(t => t.Single); }
        }

        private DeviceTrend Point(string objectId, int memberId)
        {
            string id = Device.Normalize(objectId);
            return Points.FirstOrDefault(t => t.ObjectId == id && (memberId < 0 || t.Sources[0].Value == memberId));
        }

        /// <summary>Registers a data point: the device samples it every AutoStoreCycle seconds (60 when 0).</summary>
        public void Register2(string ObjectId, int MemberId = -1, bool UpdateMethod = true, float COV = 0.1f, int AutoStoreCycle = 0, bool StopWhenFull = true)
        {
            CheckOnline(true);
            lock (Device.Sync)
            {
                if (Device.Find(ObjectId) == null)
                {
                    throw ControllerDevice.Error(DeviceState.ObjectNotFound);
                }
                Device.Record();
                // Without a member the id's own member is recorded ("type instance member").
                int member;
                Device.Find(ObjectId, out member);
                if (MemberId < 0)
                {
                    MemberId = member;
                }
                DeviceTrend point = Point(ObjectId, MemberId);
                if (point == null)
                {
                    point = new DeviceTrend { ObjectId = Device.Normalize(ObjectId), Single = true, State = 1 };
                    point.Sources.Add(new KeyValuePair<string, int>(point.ObjectId, MemberId));
                    Device.Trends.Add(point);
                }
                point.UpdateMethod = UpdateMethod;
                point.Cov = COV;
                point.Interval = AutoStoreCycle > 0 ? AutoStoreCycle : 60;
                point.StopWhenFull = StopWhenFull;
            }
        }

        public void Unregister(string ObjectId = "", int MemberId = -1)
        {
            CheckOnline(true);
            lock (Device.Sync)
            {
                string id = Device.Normalize(ObjectId);
                Device.Trends.RemoveAll(t => t.Single && (id.Length == 0 || (t.ObjectId == id && (MemberId < 0 || t.Sources[0].Value == MemberId))));
            }
        }

        /// <summary>Erases the values of every registered data point.</summary>
        public void Erase()
        {
            CheckOnline(true);
            lock (Device.Sync)
            {
                foreach (DeviceTrend point in Points)
                {
                    point.Erase(Device.Clock);
                }
            }
        }

        /// <summary>The registered data points, joined by Separator.</summary>
        public string GetConfiguration(string Separator = "|")
        {
            CheckOnline(true);
            lock (Device.Sync)
            {
                return string.Join(Separator, Points.Select(t => t.ObjectId));
            }
        }

        public RainbowArchiveInfo GetInfo2(string ObjectId, int MemberId)
        {
            CheckOnline(true);
            lock (Device.Sync)
            {
                Device.Record();
                DeviceTrend point = Point(ObjectId, MemberId);
                if (point == null)
                {
                    throw ControllerDevice.Error(DeviceState.ObjectNotFound);
                }
                return new ArchiveInfo(point, Device.TextOf(Device.Find(ObjectId)));
            }
        }

        public bool IsBusy()
        {
            return _busy;
        }

        /// <summary>
        /// Reads the values between the times of the data points in Ids (entries split by the first
        /// separator, an entry's member after the second); Granularity keeps every n-th value.
        /// The times are OLE dates; one before 1900 leaves its end of the span open.
        /// </summary>
        public void ReadValues2(string Ids, string Separator, double StartTime, double EndTime, short Granularity)
        {
            CheckOnline(true);
            DateTime start = DateTime.FromOADate(StartTime), end = DateTime.FromOADate(EndTime);
            char entry = Separator.Length > 0 ? Separator[0] : '|';
            char member = Separator.Length > 1 ? Separator[1] : ';';
            // An entry is the id with its member ("type instance member"), then the unit system
            // the values are given in.
            List<Tuple<string, int, RainbowUnitSystemType_t>> ids = Ids.Split(new[] { entry }, StringSplitOptions.RemoveEmptyEntries)
                .Select(i => i.Split(member))
                .Select(p =>
                {
                    EvveDex.ObjectId id = new EvveDex.ObjectId(p[0].Trim());
                    short units;
                    return Tuple.Create(Device.Normalize(p[0].Trim()), id.Valid && id.MemberId != ushort.MaxValue ? (int)id.MemberId : -1,
                        (RainbowUnitSystemType_t)(p.Length > 1 && short.TryParse(p[1].Trim(), out units) ? units : 0));
                }).ToList();
            int read = ++_read;
            _busy = true;
            Later(() =>
            {
                foreach (Tuple<string, int, RainbowUnitSystemType_t> id in ids)
                {
                    List<DeviceSample> samples;
                    DeviceTrend point;
                    string unit;
                    lock (Device.Sync)
                    {
                        Device.Record();
                        point = Point(id.Item1, id.Item2);
                        MemberType mt = point == null || Device.TypeOf(Device.Find(id.Item1)) == null ? null : Device.TypeOf(Device.Find(id.Item1)).Member(point.Sources[0].Value);
                        unit = mt == null ? null : mt.Unit;
                        samples = point == null ? new List<DeviceSample>() : point.Samples
                            .Where(s => (start.Year < 1900 || s.Time >= start) && (end.Year < 1900 || s.Time <= end))
                            .Where((s, i) => Granularity <= 1 || i % Granularity == 0).ToList();
                    }
                    DeviceState state = point == null ? DeviceState.ObjectNotFound : DeviceState.Ok;
                    DateTime first = samples.Count > 0 ? samples[0].Time : start;
                    DateTime last = samples.Count > 0 ? samples[samples.Count - 1].Time : end;
                    int cycle = point == null ? 0 : point.Interval;
                    Raise<_IRainbowArchiveEvents>(s => s.ReadValuesStarted(id.Item1, id.Item2, first, last, cycle, samples.Count));
                    int index = 0;
                    foreach (DeviceSample sample in samples.TakeWhile(x => read == _read))
                    {
                        object value = Units.Convert((object)sample.Values[0], unit, id.Item3);
                        int i = index++;
                        Raise<_IRainbowArchiveEvents>(s => s.ReadValuesProgress2(id.Item1, id.Item2, sample.Time, ref value, sample.Sequence, i, MeasuredValue, 0, samples.Count));
                    }
                    if (read != _read)
                    {
                        state = DeviceState.Cancelled;
                    }
                    Raise<_IRainbowArchiveEvents>(s => s.ReadValuesFinished2((int)state, state == DeviceState.Ok ? string.Empty : ControllerDevice.ErrorText((int)state), id.Item1, id.Item2, index, 0));
                }
                // The end of the whole read: a finished event without an id.
                Raise<_IRainbowArchiveEvents>(s => s.ReadValuesFinished2(0, string.Empty, string.Empty, -1, 0, 0));
                _busy = false;
            });
        }

        public void CancelReadValues()
        {
            _read++;
        }

        /// <summary>
        /// This and the six calls below it always throw NotSupportedException here, whatever their
        /// arguments, whereas the archive server this class imitates accepts these older register,
        /// info and read calls; callers of this class have to use Register2, GetInfo2 and
        /// ReadValues2.
        /// </summary>
        public void Register(string ObjectId, int MemberId = -1, float COV1 = 0.1f, float COV2 = 0.1f, int AutoStoreCycle = 0) { throw new NotSupportedException(); }
        public void ReadValuesSingle(string ObjectId, int MemberId, double StartTime, double EndTime) { throw new NotSupportedException(); }
        public void ReadValues(string Ids, string Separator, double StartTime, double EndTime) { throw new NotSupportedException(); }
        public bool GetInfo(string ObjectId, int MemberId, ref object TimeStart, ref object TimeEnd, ref object AutoStoreCycle, ref object TotalNumberOfValues) { throw new NotSupportedException(); }
        public void ReadValuesSingleCount(string ObjectId, int MemberId, double StartTime, int Count, short EngUnit, short Granularity) { throw new NotSupportedException(); }
        public void ReadValuesSingleIndex(string ObjectId, int MemberId, int StartIndex, int Count, short EngUnit, short Granularity) { throw new NotSupportedException(); }
        public void ReadValuesSingleSequence(string ObjectId, int MemberId, int Sequence, int Count, short EngUnit, short Granularity) { throw new NotSupportedException(); }
    }

    /// <summary>RainbowArchiveInfo: what the single archive holds of one data point.</summary>
    [ComVisible(true), ClassInterface(ClassInterfaceType.None)]
    public sealed class ArchiveInfo : RainbowArchiveInfo
    {
        internal ArchiveInfo(DeviceTrend point, string name)
        {
            AutoStoreCycle = point.Interval;
            TotalNumberOfValues = point.Samples.Count;
            COV = point.Cov;
            TimeStart = point.Samples.Count > 0 ? point.Samples[0].Time : DateTime.FromOADate(0);
            TimeEnd = point.Samples.Count > 0 ? point.Samples[point.Samples.Count - 1].Time : DateTime.FromOADate(0);
            TrendName = name;
            UpdateMethod = point.UpdateMethod;
            StopWhenFull = point.StopWhenFull;
            TrendState = (short)point.State;
        }

        public int AutoStoreCycle { get; private set; }
        public int TotalNumberOfValues { get; private set; }
        public float COV { get; private set; }
        public DateTime TimeStart { get; private set; }
        public DateTime TimeEnd { get; private set; }
        public string TrendName { get; private set; }
        public bool UpdateMethod { get; private set; }
        public bool StopWhenFull { get; private set; }
        public short TrendState { get; private set; }
    }

    /// <summary>RainbowArchiveMultipleClass: the trend objects of the multiple archive.</summary>
    [ComVisible(true), ClassInterface(ClassInterfaceType.None)]
    public sealed class ArchiveMultiple : DeviceServer, IArchiveMultipleServer
    {
        private int _read;
        private bool _busy;

        public ArchiveMultiple() : base(typeof(_IRainbowArchiveMultipleEvents))
        {
        }

        public int Language { get; set; }

        private IEnumerable<DeviceTrend> TrendObjects
        {
            get { return Device.Trends.Where(t => !t.Single); }
        }

        private DeviceTrend Trend(string trendObjectId)
        {
            string id = Device.Normalize(trendObjectId);
            return TrendObjects.FirstOrDefault(t => t.ObjectId == id);
        }

        /// <summary>Whether the device has a multiple archive: whether it has trend objects.</summary>
        public bool IsSupported()
        {
            CheckOnline(true);
            return TrendObjects.Any();
        }

        /// <summary>The archive's configuration, as a COM object the caller releases.</summary>
        public RainbowArchiveConfiguration GetConfiguration()
        {
            CheckOnline(true);
            lock (Device.Sync)
            {
                Device.Record();
                // Its members marshal through a COM wrapper, so it is handed back as one.
                return (RainbowArchiveConfiguration)ComObjects.Wrap(new ArchiveConfiguration(TrendObjects.ToList(), Device.Trends.Where(t => t.Single).ToList(), _busy));
            }
        }

        public RainbowArchiveTrendConfigurationCollection GetTrendConfiguration(ref object TrendObjects, RainbowUnitSystemType_t UnitSystem = RainbowUnitSystemType_t.UNITSYSTEM_NONE)
        {
            CheckOnline(true);
            lock (Device.Sync)
            {
                Device.Record();
                IEnumerable<string> ids = ((IEnumerable)TrendObjects ?? new object[0]).Cast<object>().Select(o => Convert.ToString(o));
                // The ids are trend objects, or data points of the single archive (SingleObjects).
                return new TrendConfigurationCollection(ids.Select(id => Trend(id) ?? Device.Trends.FirstOrDefault(t => t.Single && t.ObjectId == Device.Normalize(id)))
                    .Where(t => t != null).Select(t => new TrendConfiguration(t)).ToList());
            }
        }

        /// <summary>Sets which objects the trend object records, and how.</summary>
        public void SetTrendConfiguration(string TrendObjectId, ref object Objects, bool StoreApproach = true, bool UpdateMethod = true, int Interval = 1, float COV = 0.1f, RainbowUnitSystemType_t UnitSystem = RainbowUnitSystemType_t.UNITSYSTEM_NONE)
        {
            CheckOnline(true);
            lock (Device.Sync)
            {
                DeviceTrend trend = Trend(TrendObjectId);
                if (trend == null)
                {
                    throw ControllerDevice.Error(DeviceState.ObjectNotFound);
                }
                List<string> sources = ((IEnumerable)Objects ?? new object[0]).Cast<object>().Select(o => Convert.ToString(o)).ToList();
                if (sources.Any(s => Device.Find(s) == null))
                {
                    throw ControllerDevice.Error(DeviceState.ObjectNotFound);
                }
                Device.Record();
                trend.Sources.Clear();
                foreach (string source in sources)
                {
                    int member;
                    Device.Find(source, out member);
                    trend.Sources.Add(new KeyValuePair<string, int>(Device.Normalize(source), member));
                }
                trend.StoreApproach = StoreApproach;
                trend.UpdateMethod = UpdateMethod;
                trend.Interval = Interval;
                trend.Cov = COV;
                trend.State = sources.Count > 0 ? 1 : 0;
                trend.Erase(Device.Clock);
            }
        }

        /// <summary>Reads the samples between the times of each trend object; values are converted to UnitSystem.</summary>
        public void ReadValuesByTimeMultiple(ref object TrendObjects, double StartTime, double EndTime, RainbowUnitSystemType_t UnitSystem)
        {
            CheckOnline(true);
            DateTime start = DateTime.FromOADate(StartTime), end = DateTime.FromOADate(EndTime);
            List<string> ids = ((IEnumerable)TrendObjects ?? new object[0]).Cast<object>().Select(o => Convert.ToString(o)).ToList();
            int read = ++_read;
            _busy = true;
            Later(() =>
            {
                foreach (string id in ids)
                {
                    DeviceTrend trend;
                    List<DeviceSample> samples;
                    List<string> units;
                    lock (Device.Sync)
                    {
                        Device.Record();
                        trend = Trend(id);
                        samples = trend == null ? new List<DeviceSample>() : trend.Samples
                            .Where(s => (start.Year < 1900 || s.Time >= start) && (end.Year < 1900 || s.Time <= end)).ToList();
                        units = trend == null ? new List<string>() : trend.Sources.Select(src =>
                        {
                            int member;
                            DeviceObject obj = Device.Find(src.Key, out member);
                            MemberType mt = Device.TypeOf(obj) == null ? null : Device.TypeOf(obj).Member(src.Value >= 0 ? src.Value : member);
                            return mt == null ? null : mt.Unit;
                        }).ToList();
                    }
                    Array objects = trend == null ? new object[0] : trend.Sources.Select(TrendConfiguration.SourceId).ToArray();
                    Raise<_IRainbowArchiveMultipleEvents>(s => s.ReadValuesStarted(id, objects, samples.Count));
                    foreach (DeviceSample sample in samples.TakeWhile(x => read == _read))
                    {
                        // One row per recorded object: its id, then its value.
                        var values = new object[sample.Values.Length, 2];
                        for (int i = 0; i < sample.Values.Length; i++)
                        {
                            values[i, 0] = objects.GetValue(i);
                            values[i, 1] = Units.Convert((object)sample.Values[i], units[i], UnitSystem);
                        }
                        Raise<_IRainbowArchiveMultipleEvents>(s => s.ReadValuesProgress(id, sample.Time, sample.Sequence, values, sample.Values.Length));
                    }
                    DeviceState state = trend == null ? DeviceState.ObjectNotFound : read != _read ? DeviceState.Cancelled : DeviceState.Ok;
                    Raise<_IRainbowArchiveMultipleEvents>(s => s.ReadValuesFinished((int)state, state == DeviceState.Ok ? string.Empty : ControllerDevice.ErrorText((int)state), id));
                }
                // The end of the whole read: a finished event without a trend object.
                Raise<_IRainbowArchiveMultipleEvents>(s => s.ReadValuesFinished(0, string.Empty, string.Empty));
                _busy = false;
            });
        }

        public void CancelReadValues()
        {
            _read++;
        }

        /// <summary>Erases the samples of one trend object.</summary>
        public void Erase(string TrendObjectId)
        {
            CheckOnline(true);
            lock (Device.Sync)
            {
                DeviceTrend trend = Trend(TrendObjectId);
                if (trend == null)
                {
                    throw ControllerDevice.Error(DeviceState.ObjectNotFound);
                }
                trend.Erase(Device.Clock);
            }
        }

        /// <summary>Erases the samples of the single archive (Single), of the trend objects (Multiple), or both.</summary>
        public void EraseAll(bool Command = true, bool Single = true, bool Multiple = true)
        {
            CheckOnline(true);
            lock (Device.Sync)
            {
                foreach (DeviceTrend trend in Device.Trends.Where(t => t.Single ? Single : Multiple))
                {
                    trend.Erase(Device.Clock);
                }
            }
        }

        /// <summary>
        /// These four calls always throw NotSupportedException here, whatever their arguments,
        /// whereas the multiple-archive server this class imitates answers them; in this class,
        /// trend reads work only through ReadValuesByTimeMultiple, and trend configuration only
        /// through GetTrendConfiguration.
        /// </summary>
        public RainbowArchiveTrendConfiguration GetOneTrendConfiguration(string TrendObjectId, RainbowUnitSystemType_t UnitSystem) { throw new NotSupportedException(); }
        public void ReadValuesByTime(string TrendObjectId, ref object ObjectTypes, double StartTime, double EndTime, RainbowUnitSystemType_t UnitSystem) { throw new NotSupportedException(); }
        public void ReadValuesBySequence(string TrendObjectId, ref object ObjectTypes, int StartSequence, int EndSequence, RainbowUnitSystemType_t UnitSystem) { throw new NotSupportedException(); }
        public void ReadValuesBySequenceMultiple(ref object TrendObjects, int StartSequence, int EndSequence, RainbowUnitSystemType_t UnitSystem) { throw new NotSupportedException(); }
    }

    /// <summary>RainbowArchiveConfiguration: the trend objects of the multiple archive and its reading state.</summary>
    [ComVisible(true), ClassInterface(ClassInterfaceType.None)]
    public sealed class ArchiveConfiguration : RainbowArchiveConfiguration
    {
        private readonly List<DeviceTrend> _trends;
        private readonly List<DeviceTrend> _single;
        private readonly bool _busy;

        internal ArchiveConfiguration(List<DeviceTrend> trends, List<DeviceTrend> single, bool busy)
        {
            _trends = trends;
            _single = single;
            _busy = busy;
        }

        /// <summary>Whether a read of the archive was running when the configuration was taken.</summary>
        public bool IsBusy()
        {
            return _busy;
        }

        /// <summary>1 when a trend object records, else 0.</summary>
        public int MultipleState
        {
            get { return _trends.Any(t => t.State != 0) ? 1 : 0; }
        }

        public short MultipleEntries
        {
            get { return (short)_trends.Count; }
        }

        public object MultipleObjects
        {
            get { return _trends.Select(t => (object)t.ObjectId).ToArray(); }
        }

        /// <summary>How full the archive is, in percent of the trend objects' capacities.</summary>
        public int Percentage
        {
            get
            {
                List<DeviceTrend> limited = _trends.Where(t => t.Capacity > 0).ToList();
                // Rounded up: an archive holding any sample is more than 0 % full.
                return limited.Count == 0 ? 0 : (int)Math.Ceiling(limited.Sum(t => 100.0 * t.Samples.Count / t.Capacity) / limited.Count);
            }
        }

        /// <summary>The data points registered in the single archive.</summary>
        public object SingleObjects
        {
            get { return _single.Select(t => (object)t.ObjectId).ToArray(); }
        }
    }

    /// <summary>RainbowArchiveTrendConfiguration: one trend object's configuration.</summary>
    [ComVisible(true), ClassInterface(ClassInterfaceType.None)]
    public sealed class TrendConfiguration : RainbowArchiveTrendConfiguration
    {
        internal TrendConfiguration(DeviceTrend trend)
        {
            TrendObject = trend.ObjectId;
            TrendState = (RainbowArchiveTrendState_t)trend.State;
            Interval = trend.Interval;
            UpdateMethod = trend.UpdateMethod;
            StoreApproach = trend.StoreApproach;
            Objects = trend.Sources.Select(SourceId).ToArray();
            COV = trend.Cov;
            FirstEntryTime = trend.Samples.Count > 0 ? trend.Samples[0].Time : DateTime.FromOADate(0);
            LastEntryTime = trend.Samples.Count > 0 ? trend.Samples[trend.Samples.Count - 1].Time : DateTime.FromOADate(0);
            FirstEntrySequence = trend.Samples.Count > 0 ? trend.Samples[0].Sequence : 0;
            LastEntrySequence = trend.Samples.Count > 0 ? trend.Samples[trend.Samples.Count - 1].Sequence : 0;
        }

        /// <summary>The id of a recorded object with its member ("type instance member").</summary>
        internal static object SourceId(KeyValuePair<string, int> source)
        {
            return source.Value >= 0 ? source.Key + " 0x" + source.Value.ToString("X4") : source.Key;
        }

        public string TrendObject { get; private set; }
        public RainbowArchiveTrendState_t TrendState { get; private set; }
        public int Interval { get; private set; }
        public bool UpdateMethod { get; private set; }
        public bool StoreApproach { get; private set; }
        public Array Objects { get; private set; }
        public int FirstEntrySequence { get; private set; }
        public int LastEntrySequence { get; private set; }
        public float COV { get; private set; }
        public DateTime FirstEntryTime { get; private set; }
        public DateTime LastEntryTime { get; private set; }
    }

    /// <summary>RainbowArchiveTrendConfigurationCollection.</summary>
    [ComVisible(true), ClassInterface(ClassInterfaceType.None)]
    public sealed class TrendConfigurationCollection : RainbowArchiveTrendConfigurationCollection
    {
        private readonly List<TrendConfiguration> _items;

        internal TrendConfigurationCollection(List<TrendConfiguration> items)
        {
            _items = items;
        }

        public IEnumerator GetEnumerator()
        {
            return _items.GetEnumerator();
        }

        public int Count
        {
            get { return _items.Count; }
        }

        /// <summary>Item Index, counted from 1.</summary>
        public RainbowArchiveTrendConfiguration this[int Index]
        {
            get { return _items[Index - 1]; }
        }
    }
}
