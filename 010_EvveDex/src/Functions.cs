using System;
using System.Collections;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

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
            var field = value.GetType().GetField(value.ToString());
            var attr = ReferenceEquals(field, null) ? null : field.GetCustomAttributes(typeof(DescriptionAttribute), false).OfType<DescriptionAttribute>().FirstOrDefault();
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
