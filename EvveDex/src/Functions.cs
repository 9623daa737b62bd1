using System;
using System.Collections;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading;

namespace EvveDex
{
    /// <summary>
    /// Helper functions shared by the data classes: hashing, word access, enum descriptions and
    /// the text evaluation of device values and names.
    /// </summary>
    public static class Functions
    {
        #region Hash and words

        /// <summary>
        /// Combines the hash codes of the values into the seed; enumerations (but strings) are
        /// combined item by item, so equal contents give equal hashes.
        /// </summary>
        public static int GetHashCode(int seed, params object[] values)
        {
            int hc = seed;
            foreach (var value in values ?? new object[0])
            {
                var list = value as IEnumerable;
                if (!ReferenceEquals(list, null) && !(value is string))
                {
                    foreach (var item in list)
                        hc = GetHashCode(hc, item);
                    continue;
                }
                unchecked { hc = hc * 31 + (ReferenceEquals(value, null) ? 0 : value.GetHashCode()); }
            }
            return hc;
        }

        public static ushort HiWord(uint value)
        {
            return (ushort)(value >> 16);
        }

        public static ushort LoWord(uint value)
        {
            return (ushort)(value & 0xFFFF);
        }

        /// <summary>
        /// Reinterprets a signed value bit for bit as unsigned, so -1 gives 4294967295.
        /// </summary>
        public static uint Int2Uint(this object value)
        {
            if (value is uint) return (uint)value;
            return unchecked((uint)Convert.ToInt64(value, CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Text of a zero-terminated UTF-16 array.
        /// </summary>
        public static string ConvertUnicode(this ushort[] text)
        {
            if (ReferenceEquals(text, null)) return string.Empty;
            var sb = new StringBuilder(text.Length);
            foreach (var ch in text.TakeWhile(c => c != 0))
                sb.Append((char)ch);
            return sb.ToString();
        }

        public static bool IsXDigit(char ch)
        {
            return (ch >= '0' && ch <= '9') || (ch >= 'a' && ch <= 'f') || (ch >= 'A' && ch <= 'F');
        }

        #endregion

        #region Enum descriptions

        /// <summary>
        /// The Description attribute of an enum value, or its name when it has none.
        /// </summary>
        public static string GetDescriptionAttribute(Enum value)
        {
            // Of the names that share the value, the one with a description gives it.
            var attr = value.GetType().GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static)
                .Where(f => Equals(f.GetValue(null), value))
                .SelectMany(f => f.GetCustomAttributes(typeof(DescriptionAttribute), false).OfType<DescriptionAttribute>()).FirstOrDefault();
            return ReferenceEquals(attr, null) ? value.ToString() : attr.Description;
        }

        /// <summary>
        /// The enum value whose description (or name) is the text; throws ArgumentException when
        /// none is.
        /// </summary>
        public static T GetValueFromDescription<T>(string description)
        {
            foreach (var value in Enum.GetValues(typeof(T)).Cast<Enum>())
                if (string.Equals(GetDescriptionAttribute(value), description, StringComparison.OrdinalIgnoreCase) ||
                    string.Equals(value.ToString(), description, StringComparison.OrdinalIgnoreCase))
                    return (T)(object)value;
            throw new ArgumentException(string.Format("'{0}' is no description of {1}.", description, typeof(T).Name), "description");
        }

        #endregion

        #region Files

        /// <summary>
        /// The last write time of a file as text in the current culture (which Convert.ToDateTime
        /// reads back); empty when the file does not exist.
        /// </summary>
        public static string GetFileTime(this string path)
        {
            if (string.IsNullOrEmpty(path) || !File.Exists(path)) return string.Empty;
            return File.GetLastWriteTime(path).ToString(CultureInfo.CurrentCulture);
        }

        #endregion

        #region Print values

        public static string EvalPrintValue(object value, EnumType enumtype, string textenum)
        {
            return EvalPrintValue(value, enumtype, textenum, null, null, true);
        }

        /// <summary>
        /// Prints a value by its enum type: an enumeration shows the '#'-separated name at the
        /// value's index, a bit field the names of the set bits, a dimension appends its unit. The
        /// display format holds '0', '#', '.' and '=' (a digit place, padded with a blank) for the
        /// number, '%' for the places of the unit and '+' for those of an enumeration text; with
        /// pad the text keeps the format's width.
        /// </summary>
        public static string EvalPrintValue(object value, EnumType enumtype, string textenum, MDT_DATATYPES? type, string format = null, bool pad = true)
        {
            if (ReferenceEquals(value, null)) return string.Empty;
            string[] names = (textenum ?? string.Empty).Split('#');
            string fmt = format ?? string.Empty;
            int width = fmt.Length;
            string text;
            switch (enumtype)
            {
                case EnumType.Enumeration:
                    {
                        long index = Convert.ToInt64(value, CultureInfo.InvariantCulture);
                        text = index >= 0 && index < names.Length && !string.IsNullOrEmpty(textenum) ? names[index] : PrintNumber(value, type, fmt);
                        break;
                    }
                case EnumType.Bitfield:
                    {
                        uint bits = Int2Uint(value);
                        text = string.Join(", ", names.Where((n, i) => i < 32 && ((bits >> i) & 1) != 0));
                        break;
                    }
                case EnumType.Dimension:
                    text = PrintNumber(value, type, fmt);
                    if (!string.IsNullOrEmpty(textenum)) text += " " + textenum;
                    break;
                default:
                    text = PrintNumber(value, type, fmt);
                    break;
            }
            return pad && text.Length < width ? text.PadLeft(width) : text;
        }

        private static string PrintNumber(object value, MDT_DATATYPES? type, string format)
        {
            string number = new string(format.Where(c => c == '0' || c == '#' || c == '.' || c == '=').ToArray()).Replace('=', '#');
            bool numeric = value is IConvertible && !(value is string) && !(value is bool) && !(value is DateTime);
            if (numeric && number.Any(c => c == '0' || c == '#'))
                return Convert.ToDouble(value, CultureInfo.InvariantCulture).ToString(number.Trim('#').Length == 0 ? "0" : number, CultureInfo.InvariantCulture);
            if (type.HasValue)
                return Objects.MemberDescription.ToString(value, type.Value);
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        #endregion

        #region Actions and times

        /// <summary>
        /// Runs an action under the named lock id, so that instances of the program do not write
        /// the same files at once. The lock is waited for up to timeout milliseconds (the action
        /// runs after that in any case); an IOException retries the action up to retries times,
        /// wait milliseconds apart.
        /// </summary>
        public static void WaitAction(string id, Action action, int wait, int timeout, int retries)
        {
            using (var mutex = new Mutex(false, id))
            {
                bool locked = false;
                try
                {
                    try { locked = mutex.WaitOne(timeout); }
                    catch (AbandonedMutexException) { locked = true; }
                    for (int attempt = 0; ; attempt++)
                    {
                        try { action(); return; }
                        catch (IOException) when (attempt < retries) { Thread.Sleep(wait); }
                    }
                }
                finally
                {
                    if (locked) mutex.ReleaseMutex();
                }
            }
        }

        /// <summary>
        /// A time as shown in the lists: date and long time in the current culture.
        /// </summary>
        public static string GetTime(DateTime time)
        {
            return time.ToString("G", CultureInfo.CurrentCulture);
        }

        #endregion

        #region Stored secrets

        const string SecretPass = "EvveDex.Functions.Secret";

        /// <summary>
        /// Encrypts a text (an authentication or PIN) for storing in a project or settings file:
        /// AES with a random salt and IV, written as Base64.
        /// </summary>
        public static string EncryptString(string text)
        {
            if (string.IsNullOrEmpty(text)) return string.Empty;
            var salt = new byte[8];
            using (var rng = RandomNumberGenerator.Create()) rng.GetBytes(salt);
            using (var aes = CreateCipher(salt))
            using (var enc = aes.CreateEncryptor())
            {
                var plain = Encoding.UTF8.GetBytes(text);
                var cipher = enc.TransformFinalBlock(plain, 0, plain.Length);
                return Convert.ToBase64String(salt.Concat(cipher).ToArray());
            }
        }

        /// <summary>
        /// Reverses EncryptString; a text that is not such a value comes back unchanged.
        /// </summary>
        public static string DecryptString(string text)
        {
            if (string.IsNullOrEmpty(text)) return string.Empty;
            try
            {
                var data = Convert.FromBase64String(text);
                using (var aes = CreateCipher(data.Take(8).ToArray()))
                using (var dec = aes.CreateDecryptor())
                    return Encoding.UTF8.GetString(dec.TransformFinalBlock(data, 8, data.Length - 8));
            }
            catch (Exception e) when (e is FormatException || e is CryptographicException || e is ArgumentException)
            {
                return text;
            }
        }

        private static SymmetricAlgorithm CreateCipher(byte[] salt)
        {
            var aes = Aes.Create();
            using (var key = new Rfc2898DeriveBytes(SecretPass, salt, 1000))
            {
                aes.Key = key.GetBytes(32);
                aes.IV = key.GetBytes(16);
            }
            return aes;
        }

        #endregion

        #region Object id data

        /// <summary>
        /// The object id in a dragged or copied text (its first line).
        /// </summary>
        public static ObjectId GetObjectIdFromData(string data)
        {
            var line = (data ?? string.Empty).Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries).FirstOrDefault() ?? string.Empty;
            return new ObjectId(line.Trim());
        }

        /// <summary>
        /// The object ids of a text that SetObjectIdsToData wrote (or of a single id); name gets
        /// its first line that is no object id.
        /// </summary>
        public static List<ObjectId> GetObjectIdsFromData(string data, out string name)
        {
            name = string.Empty;
            var ids = new List<ObjectId>();
            foreach (var line in (data ?? string.Empty).Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries).Select(l => l.Trim()))
            {
                var id = new ObjectId(line);
                if (id.Valid) ids.Add(id);
                else if (name.Length == 0) name = line;
            }
            return ids;
        }

        /// <summary>
        /// A text with the name in its first line and one object id a line.
        /// </summary>
        public static string SetObjectIdsToData(string name, IEnumerable<ObjectId> ids)
        {
            return string.Join(Environment.NewLine, new[] { name ?? string.Empty }.Concat(ids.Select(id => id.Build())));
        }

        #endregion

        #region Mapping files

        /// <summary>
        /// The mapping files are written in parts (watch pages, then calendars and schedulers
        /// appended); this leaves them as one table without the empty lines between the parts.
        /// </summary>
        public static void FinalizeMappingFile(string folder)
        {
            foreach (var name in new[] { Definitions.MappingJsonFile, Definitions.MappingCloudFile })
            {
                string file = Path.Combine(folder, name);
                if (!File.Exists(file)) continue;
                var lines = File.ReadAllLines(file, Encoding.Unicode).Where(l => l.Trim().Length > 0).ToArray();
                File.WriteAllLines(file, lines, Encoding.Unicode);
            }
        }

        #endregion

        #region Device texts

        /// <summary>
        /// Replaces the tokens of an object text: "%t" by the object's display name (member
        /// 0x1100), "%T" by its instance name (member 0x010D) and "%N" by the member's name, which
        /// the handler may change.
        /// </summary>
        public static string EvalDeviceText(string text, ObjectId obj, ushort member, Objects.ObjectInstanceData oidl, Objects.ObjectInstanceData oida, Objects.ObjectTypeDescription otd, EventHandler<ReadMemberNameEventArgs> handler)
        {
            if (string.IsNullOrEmpty(text) || ReferenceEquals(obj, null)) return text ?? string.Empty;
            if (text.Contains(Definitions.DisplayNameToken))
                text = text.Replace(Definitions.DisplayNameToken, Objects.GetDisplayName(obj, oidl, oida));
            if (text.Contains(Definitions.InstanceNameToken))
                text = text.Replace(Definitions.InstanceNameToken, Objects.GetInstanceName(obj, oidl, oida));
            if (text.Contains(Definitions.MemberNameToken))
            {
                var args = new ReadMemberNameEventArgs(new ObjectId(obj, member), Objects.GetMemberName(obj.Type, member, otd));
                if (!ReferenceEquals(handler, null)) handler(null, args);
                text = text.Replace(Definitions.MemberNameToken, args.Name ?? string.Empty);
            }
            return text;
        }

        #endregion
    }
}
