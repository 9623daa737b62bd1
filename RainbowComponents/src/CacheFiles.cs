using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using EvveDex;
using RAINBOWOBJECTHANDLERSRVLib;
using ObjectInstanceData = EvveDex.Objects.ObjectInstanceData;
using ObjectTypeDescription = EvveDex.Objects.ObjectTypeDescription;
using ObjectTypeInformation = EvveDex.Objects.ObjectTypeInformation;

namespace RainbowComponents
{
    /// <summary>
    /// The controller's object data and its cache files: object type information, type
    /// descriptions, instance data and the default instance data (read in the default language).
    /// Read runs in the background. Online the data is read from the controller through the
    /// object handler and written to the cache files; the type files are read again only when
    /// forced or when they belong to another operating system version. Offline the cache files
    /// are loaded. The events come from the reading thread.
    /// </summary>
    /// <remarks>
    /// ObjectInstanceDataFile is the list "data,default,current,current default": the files of
    /// the controller's data and of the data set in use (a parameter set). Set with full paths,
    /// it returns the names only. "!file" (or "!?file") reads the controller's data into that
    /// parameter file. Missing entries follow the first: "X.bin" stands for
    /// "X.bin,XDef.bin,X.bin,XDef.bin".
    /// </remarks>
    public class CacheFiles : IDisposable
    {
        public const int StateDone = 0;
        public const int StateCanceled = 1;
        public const int StateFailed = 2;

        private const char Separator = ',';
        private const string HierarchySeparator = "\t";

        private RainbowObjectHandlerClass _obh;
        private EvveDexClass _evvedex;
        private volatile bool _loading;
        private volatile bool _cancel;

        private string[] _typeInfoFiles = new string[0];
        private string[] _typeDescFiles = new string[0];
        private string[] _instFiles = new string[0];
        private bool _upload;

        public event EventHandler<InformationEventArgs> ControlStarted;
        public event EventHandler<InformationEventArgs> ControlFinished;
        public event EventHandler<ErrorMessageEventArgs> ControlText;
        public event EventHandler<ErrorMessageEventArgs> ControlInformation;
        public event EventHandler<ErrorMessageEventArgs> ControlWarning;
        public event EventHandler<ErrorMessageEventArgs> ControlError;

        public CacheFiles()
        {
            Language = -1;
        }

        #region Settings

        public bool Online { get; set; }
        public int Language { get; set; }
        public int EngineeringUnit { get; set; }
        public int SecurityLevel { get; set; }

        /// <summary>
        /// Objects of group types (view nodes) are kept in the instance data; otherwise they are
        /// left out and their children move up a level.
        /// </summary>
        public bool ShowViewNodes { get; set; }

        public bool Loading
        {
            get { return _loading; }
        }

        #endregion

        #region Files

        public string ObjectTypeInformationFile
        {
            get { return Names(_typeInfoFiles); }
            set { _typeInfoFiles = Split(value); }
        }

        public string ObjectTypeDescriptionFile
        {
            get { return Names(_typeDescFiles); }
            set { _typeDescFiles = Split(value); }
        }

        public string ObjectInstanceDataFile
        {
            get { return Names(_instFiles); }
            set
            {
                string files = (value ?? string.Empty).Trim();
                _upload = files.StartsWith("!", StringComparison.Ordinal);
                if (_upload)
                {
                    string file = files.TrimStart('!', '?');
                    string data = _instFiles.Length > 0 ? _instFiles[0] : file;
                    string def = _instFiles.Length > 1 ? _instFiles[1] : DefaultFile(data);
                    _instFiles = new[] { data, def, file, DefaultFile(file) };
                    return;
                }
                _instFiles = Complete(Split(files));
            }
        }

        private static string[] Split(string files)
        {
            return string.IsNullOrEmpty(files) ? new string[0] : files.Split(Separator).Select(f => f.Trim()).ToArray();
        }

        private static string Names(IEnumerable<string> files)
        {
            return string.Join(Separator.ToString(), files.Select(f => string.IsNullOrEmpty(f) ? f : Path.GetFileName(f)));
        }

        /// <summary>
        /// "X.bin" gives "XDef.bin".
        /// </summary>
        private static string DefaultFile(string file)
        {
            if (string.IsNullOrEmpty(file))
            {
                return file;
            }
            return Path.Combine(Path.GetDirectoryName(file) ?? string.Empty, Path.GetFileNameWithoutExtension(file) + "Def" + Path.GetExtension(file));
        }

        private static string[] Complete(string[] files)
        {
            if (files.Length == 0 || string.IsNullOrEmpty(files[0]))
            {
                return new string[0];
            }
            var all = new string[4];
            all[0] = files[0];
            all[1] = files.Length > 1 && !string.IsNullOrEmpty(files[1]) ? files[1] : DefaultFile(files[0]);
            all[2] = files.Length > 2 && !string.IsNullOrEmpty(files[2]) ? files[2] : all[0];
            all[3] = files.Length > 3 && !string.IsNullOrEmpty(files[3]) ? files[3] : (all[2] == all[0] ? all[1] : DefaultFile(all[2]));
            return all;
        }

        #endregion

        #region Data

        public ObjectTypeInformation ObjectTypeInformation { get; private set; }
        public ObjectTypeDescription ObjectTypeDescription { get; private set; }
        public ObjectInstanceData ObjectInstanceData { get; private set; }
        public ObjectInstanceData ObjectInstanceDataDefault { get; private set; }

        public object ObjectTypeInformationUnmanaged
        {
            get { return ReferenceEquals(ObjectTypeInformation, null) ? null : ObjectTypeInformation.Unmanaged; }
        }

        public object ObjectTypeDescriptionUnmanaged
        {
            get { return ReferenceEquals(ObjectTypeDescription, null) ? null : ObjectTypeDescription.Unmanaged; }
        }

        public object ObjectInstanceDataDefaultUnmanaged
        {
            get { return ReferenceEquals(ObjectInstanceDataDefault, null) ? null : ObjectInstanceDataDefault.Unmanaged; }
        }

        /// <summary>
        /// True when the last read took the data from the controller.
        /// </summary>
        public bool ObjectTypeInformationUpdated
        {
            get { return !ReferenceEquals(ObjectTypeInformation, null) && ObjectTypeInformation.Updated; }
        }

        public bool ObjectTypeDescriptionUpdated
        {
            get { return !ReferenceEquals(ObjectTypeDescription, null) && ObjectTypeDescription.Updated; }
        }

        public bool ObjectInstanceDataUpdated
        {
            get { return !ReferenceEquals(ObjectInstanceData, null) && ObjectInstanceData.Updated; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Connects to the controller's object handler; null releases it.
        /// </summary>
        public void SetInterface(object com)
        {
            if (ReferenceEquals(com, null))
            {
                if (!ReferenceEquals(_obh, null))
                {
                    Marshal.FinalReleaseComObject(_obh);
                    _obh = null;
                }
                if (!ReferenceEquals(_evvedex, null))
                {
                    Marshal.FinalReleaseComObject(_evvedex);
                    _evvedex = null;
                }
            }
            else
            {
                if (ReferenceEquals(_obh, null)) { _obh = new RainbowObjectHandlerClass(); }
                if (ReferenceEquals(_evvedex, null)) { _evvedex = new EvveDexClass(); }
                _obh.SetInterface(com, 0);
            }
        }

        /// <summary>
        /// Starts reading; ControlFinished reports StateDone, StateCanceled or StateFailed. With
        /// force the type data is read from the controller even if the cache files fit; with
        /// readDefault the default instance data is read as well. Ignored while reading.
        /// </summary>
        public void Read(bool force, bool readDefault)
        {
            if (_loading)
            {
                return;
            }
            _loading = true;
            _cancel = false;
            new Thread(() => DoRead(force, readDefault)) { IsBackground = true, Name = "CacheFiles" }.Start();
        }

        public void Cancel()
        {
            if (!_loading)
            {
                return;
            }
            _cancel = true;
            if (!ReferenceEquals(_obh, null))
            {
                _obh.Cancel();
            }
        }

        /// <summary>
        /// Writes the data in memory to the cache files: the instance data of the set in use to
        /// its file and its default to the default file.
        /// </summary>
        public void Save()
        {
            WriteFile(ObjectTypeInformation, First(_typeInfoFiles), (o, s) => o.Write(s));
            WriteFile(ObjectTypeDescription, First(_typeDescFiles), (o, s) => o.Write(s));
            if (_instFiles.Length == 4)
            {
                WriteFile(ObjectInstanceData, _instFiles[2], (o, s) => o.Write(s));
                WriteFile(ObjectInstanceDataDefault, _instFiles[3], (o, s) => o.Write(s));
            }
        }

        /// <summary>
        /// Drops all data and releases the object handler's collections it holds.
        /// </summary>
        public void ReleaseObjects()
        {
            ObjectTypeInformation = Release(ObjectTypeInformation, o => o.Dispose());
            ObjectTypeDescription = Release(ObjectTypeDescription, o => o.Dispose());
            ObjectInstanceData = Release(ObjectInstanceData, o => o.Dispose());
            ObjectInstanceDataDefault = Release(ObjectInstanceDataDefault, o => o.Dispose());
        }

        public void Dispose()
        {
            Cancel();
            ReleaseObjects();
            SetInterface(null);
        }

        #endregion

        #region Reading

        private void DoRead(bool force, bool readDefault)
        {
            int state = StateDone;
            Raise(ControlStarted, new InformationEventArgs(StateDone));
            try
            {
                bool online = Online && !ReferenceEquals(_obh, null);
                string version = online ? ControllerVersion() : null;
                ReadTypeInformation(online, force, version);
                ReadTypeDescription(online, force, version);
                ReadInstanceData(online, readDefault, version);
            }
            catch (OperationCanceledException)
            {
                state = StateCanceled;
                Raise(ControlWarning, new ErrorMessageEventArgs("Reading the object data was canceled."));
            }
            catch (Exception ex)
            {
                state = StateFailed;
                Raise(ControlError, new ErrorMessageEventArgs(ex.Message));
            }
            _loading = false;
            Raise(ControlText, new ErrorMessageEventArgs(string.Empty));
            Raise(ControlFinished, new InformationEventArgs(state));
        }

        private string ControllerVersion()
        {
            object id = null, name = null, os = null, serial = null, state = 0;
            _obh.GetRootObject(ref id, ref name, ref os, ref serial, ref state);
            CheckState(state, "root object");
            return Convert.ToString(os) ?? string.Empty;
        }

        private void ReadTypeInformation(bool online, bool force, string version)
        {
            string file = First(_typeInfoFiles);
            if (online && (force || !string.Equals(ReadVersion(file), version)))
            {
                Raise(ControlText, new ErrorMessageEventArgs("Reading object type information..."));
                object state = 0;
                var collection = _obh.GetAllObjectTypeInformation(false, ref state);
                CheckState(state, "object type information");
                var raw = collection as IRainbowObjectTypeInformationCollectionRaw;
                var list = new List<Objects.MemberInformation>();
                for (uint i = 0; !ReferenceEquals(raw, null) && i < Count(collection.get_List()); i++)
                {
                    RainbowMemberInformation_t item;
                    raw.GetInformationRaw(i, out item);
                    list.Add(new Objects.MemberInformation(item.ObjectType, item.Name, item.MaxMember, item.Group));
                }
                var data = new ObjectTypeInformation(list, collection, version, file);
                if (!string.IsNullOrEmpty(file))
                {
                    data.WriteFile(file);
                }
                ObjectTypeInformation = Replace(ObjectTypeInformation, data);
            }
            else if (!ReferenceEquals(file, null) && File.Exists(file))
            {
                var data = new ObjectTypeInformation(file);
                object unmanaged = ReferenceEquals(_evvedex, null) ? null : _evvedex.ReadObjectTypeInformationFile(file);
                ObjectTypeInformation = Replace(ObjectTypeInformation, new ObjectTypeInformation(data, unmanaged, data.Version, file));
            }
            else
            {
                Raise(ControlWarning, new ErrorMessageEventArgs(string.Format("Object type information file '{0}' not found.", file)));
            }
            CheckCancel();
        }

        private void ReadTypeDescription(bool online, bool force, string version)
        {
            string file = First(_typeDescFiles);
            if (online && (force || !string.Equals(ReadVersion(file), version)))
            {
                Raise(ControlText, new ErrorMessageEventArgs("Reading object type descriptions..."));
                object state = 0;
                var collection = _obh.GetObjectTypeDescription(0, false, ref state);
                CheckState(state, "object type descriptions");
                var raw = collection as IRainbowObjectTypeDescriptionCollectionRaw;
                var list = new List<Objects.MemberDescription>();
                for (uint i = 0; !ReferenceEquals(raw, null) && i < Count(collection.get_List()); i++)
                {
                    RainbowMemberDescription_t item;
                    raw.GetDecriptionRaw(i, out item);
                    list.Add(new Objects.MemberDescription(item.ObjectType, item.MemberId, item.MemberName, item.DataType, item.Static, item.COVType, item.Access, item.LimitMember));
                }
                var data = new ObjectTypeDescription(list, collection, version, file);
                if (!string.IsNullOrEmpty(file))
                {
                    data.WriteFile(file);
                }
                ObjectTypeDescription = Replace(ObjectTypeDescription, data);
            }
            else if (!ReferenceEquals(file, null) && File.Exists(file))
            {
                var data = new ObjectTypeDescription(file);
                object unmanaged = ReferenceEquals(_evvedex, null) ? null : _evvedex.ReadObjectTypeDescriptionFile(file);
                ObjectTypeDescription = Replace(ObjectTypeDescription, new ObjectTypeDescription(data, unmanaged, data.Version, file));
            }
            else
            {
                Raise(ControlWarning, new ErrorMessageEventArgs(string.Format("Object type description file '{0}' not found.", file)));
            }
            CheckCancel();
        }

        private void ReadInstanceData(bool online, bool readDefault, string version)
        {
            string dataFile = _instFiles.Length == 4 ? _instFiles[2] : null;
            string defaultFile = _instFiles.Length == 4 ? _instFiles[3] : null;
            if (online)
            {
                Raise(ControlText, new ErrorMessageEventArgs("Reading object instance data..."));
                var data = new ObjectInstanceData(ReadObjects(Language), null, version, dataFile);
                ObjectInstanceData = Replace(ObjectInstanceData, Store(data, dataFile));
                if (readDefault || ReferenceEquals(ObjectInstanceDataDefault, null))
                {
                    Raise(ControlText, new ErrorMessageEventArgs("Reading default object instance data..."));
                    var def = new ObjectInstanceData(ReadObjects(-1), null, version, defaultFile);
                    ObjectInstanceDataDefault = Replace(ObjectInstanceDataDefault, Store(def, defaultFile));
                }
                else if (_upload)
                {
                    // A parameter set gets the default data it was read with.
                    WriteFile(ObjectInstanceDataDefault, defaultFile, (o, s) => o.Write(s));
                }
                if (!_upload && _instFiles.Length == 4)
                {
                    // The controller's data is now the set in use.
                    _instFiles[0] = _instFiles[2];
                    _instFiles[1] = _instFiles[3];
                }
                Raise(ControlInformation, new ErrorMessageEventArgs(string.Format("{0} object members read.", ObjectInstanceData.List.Count)));
                return;
            }
            if (string.IsNullOrEmpty(dataFile))
            {
                return;
            }
            ObjectInstanceData = Replace(ObjectInstanceData, Load(dataFile));
            if (readDefault || ReferenceEquals(ObjectInstanceDataDefault, null))
            {
                ObjectInstanceDataDefault = Replace(ObjectInstanceDataDefault, Load(defaultFile));
            }
        }

        /// <summary>
        /// Members of all objects of the controller, object by object in the server's order (each
        /// object that holds a text, as GetNextObjectText gives them); each member's hierarchy is
        /// the depth of its object below the root object (from its hierarchy name).
        /// </summary>
        private IList<Objects.MemberInstanceData> ReadObjects(int language)
        {
            var list = new List<Objects.MemberInstanceData>();
            var above = new List<KeyValuePair<int, bool>>();
            object id = string.Empty, index = 0, state = 0;
            for (_obh.GetNextObjectText(ObjectId.MemberDisplayName, language, ref id, ref index, ref state);
                 Convert.ToInt32(state) == 0 && !string.IsNullOrEmpty(Convert.ToString(id));
                 _obh.GetNextObjectText(ObjectId.MemberDisplayName, language, ref id, ref index, ref state))
            {
                ReadObject(Convert.ToString(id), language, above, list);
            }
            CheckState(state, "objects");
            return list;
        }

        /// <summary>
        /// Reads one object's own members. Above holds the depth of the objects above it and
        /// whether each is a left-out group, whose objects move up a level.
        /// </summary>
        private void ReadObject(string objectId, int language, List<KeyValuePair<int, bool>> above, List<Objects.MemberInstanceData> list)
        {
            CheckCancel();
            Raise(ControlText, new ErrorMessageEventArgs(string.Format("Reading {0}", objectId)));
            var id = new ObjectId(objectId);
            object state = 0;
            string name = _obh.GetHierarchyName(objectId, -1, language, HierarchySeparator, true, ref state);
            int depth = Convert.ToInt32(state) == 0 ? name.Split(new[] { HierarchySeparator }, StringSplitOptions.None).Length - 1 : 0;
            above.RemoveAll(a => a.Key >= depth);
            int level = depth - above.Count(a => a.Value);
            bool add = ShowViewNodes || !IsGroup(id.Type);
            above.Add(new KeyValuePair<int, bool>(depth, !add));
            if (add)
            {
                object description = ObjectTypeDescriptionUnmanaged;
                state = 0;
                var data = _obh.ReadObjectSecurity(objectId, false, language, ref description, SecurityLevel, (RainbowUnitSystemType_t)EngineeringUnit, ref state);
                int error = Convert.ToInt32(state);
                if (error != 0 || ReferenceEquals(data, null))
                {
                    Raise(ControlWarning, new ErrorMessageEventArgs(string.Format("Object {0} could not be read (state {1}).", objectId, error)));
                }
                else
                {
                    // Only the object's own members: the objects below it come on their own.
                    foreach (var item in Functions.ReadRaw(data).Where(i => i.ObjectType == id.Type && i.UniqueId == id.UniqueId))
                    {
                        list.Add(new Objects.MemberInstanceData(item.ObjectType, item.UniqueId, item.MemberId, item.Value, item.LowLimit, item.HighLimit, item.EnumType, item.EnumText, (ushort)level));
                    }
                }
                if (!ReferenceEquals(data, null) && Marshal.IsComObject(data))
                {
                    Marshal.FinalReleaseComObject(data);
                }
            }
        }

        private bool IsGroup(ushort type)
        {
            var info = ReferenceEquals(ObjectTypeInformation, null) ? null : ObjectTypeInformation.Get(type);
            return !ReferenceEquals(info, null) && info.IsGroup;
        }

        /// <summary>
        /// Writes the data to its file and takes the object handler's collection of that file.
        /// </summary>
        private ObjectInstanceData Store(ObjectInstanceData data, string file)
        {
            if (string.IsNullOrEmpty(file))
            {
                return data;
            }
            data.WriteFile(file);
            object unmanaged = ReferenceEquals(_evvedex, null) ? null : _evvedex.ReadObjectInstanceDataFile(file);
            if (ReferenceEquals(unmanaged, null))
            {
                return data;
            }
            var stored = new ObjectInstanceData(data, unmanaged, data.Version, file);
            // Read from the controller: marked as updated again.
            stored.Update(data.List, data.Version, file);
            return stored;
        }

        private ObjectInstanceData Load(string file)
        {
            if (string.IsNullOrEmpty(file) || !File.Exists(file))
            {
                Raise(ControlWarning, new ErrorMessageEventArgs(string.Format("Object instance data file '{0}' not found.", file)));
                return null;
            }
            var data = new ObjectInstanceData(file, false);
            object unmanaged = ReferenceEquals(_evvedex, null) ? null : _evvedex.ReadObjectInstanceDataFile(file);
            return new ObjectInstanceData(data, unmanaged, data.Version, file);
        }

        #endregion

        #region Helpers

        private static string First(string[] files)
        {
            return files.Length > 0 && !string.IsNullOrEmpty(files[0]) ? files[0] : null;
        }

        private static int Count(Array list)
        {
            return ReferenceEquals(list, null) ? 0 : list.Length;
        }

        /// <summary>
        /// Version stored in the head of a cache file (record count, kind, version length and the
        /// UTF-16 version text), or null.
        /// </summary>
        internal static string ReadVersion(string file)
        {
            if (string.IsNullOrEmpty(file) || !File.Exists(file))
            {
                return null;
            }
            using (var stream = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.Read))
            using (var reader = new BinaryReader(stream))
            {
                if (stream.Length < 9)
                {
                    return null;
                }
                reader.ReadInt32();
                reader.ReadInt32();
                int length = reader.ReadByte();
                return Encoding.Unicode.GetString(reader.ReadBytes(length * 2));
            }
        }

        private static void WriteFile<T>(T data, string file, Action<T, Stream> write) where T : class
        {
            if (ReferenceEquals(data, null) || string.IsNullOrEmpty(file))
            {
                return;
            }
            using (var stream = new FileStream(file, FileMode.Create))
            {
                write(data, stream);
            }
        }

        /// <summary>
        /// A collection of the object handler that the data keeps and releases as a COM object;
        /// null for one that is not (a server answering in-process hands back its own object).
        /// </summary>
        private static T Replace<T>(T old, T data) where T : class, IDisposable
        {
            // The old collection is released unless the new data still holds it.
            if (!ReferenceEquals(old, null) && !ReferenceEquals(old, data) && !ReferenceEquals(Unmanaged(old), Unmanaged(data)))
            {
                old.Dispose();
            }
            return data;
        }

        private static object Unmanaged(object data)
        {
            var oti = data as ObjectTypeInformation;
            if (!ReferenceEquals(oti, null)) return oti.Unmanaged;
            var otd = data as ObjectTypeDescription;
            if (!ReferenceEquals(otd, null)) return otd.Unmanaged;
            var oid = data as ObjectInstanceData;
            return ReferenceEquals(oid, null) ? null : oid.Unmanaged;
        }

        private static T Release<T>(T data, Action<T> dispose) where T : class
        {
            if (!ReferenceEquals(data, null))
            {
                dispose(data);
            }
            return null;
        }

        private void CheckCancel()
        {
            if (_cancel)
            {
                throw new OperationCanceledException();
            }
        }

        private void CheckState(object state, string what)
        {
            CheckCancel();
            int error = Convert.ToInt32(state);
            if (error != 0)
            {
                throw new InvalidOperationException(string.Format("Reading the {0} failed (state {1}).", what, error));
            }
        }

        private void Raise<T>(EventHandler<T> handler, T e) where T : EventArgs
        {
            if (!ReferenceEquals(handler, null))
            {
                handler(this, e);
            }
        }

        #endregion
    }
}
