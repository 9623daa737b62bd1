/*
 * Maps CLR primitive types to numeric variant tags and converts values between those tags and
 * text. GetVariantType picks the tag for a type. ToObject parses a string into a boxed value of
 * the tagged type. ToString formats a value back to text, so a tag plus a string can carry a
 * value. No member keeps state, and each works only from its arguments.
 */
using System;
using System.Globalization;

namespace EvveDex
{
    public class Variant
    {
        /// <summary>
        /// Tag values are fixed numbers stored as ushort. The stream writer in this program emits
        /// them as a single byte, and every member except Illegal fits in one.
        /// </summary>
        public enum VariantType : ushort
        {
            Empty = 0,
            I2 = 2,
            I4 = 3,
            R4 = 4,
            R8 = 5,
            Currency = 6,
            Date = 7,
            String = 8,
            Bool = 11,
            Decimal = 14,
            I1 = 16,
            Ui1 = 17,
            Ui2 = 18,
            Ui4 = 19,
            I8 = 20,
            Ui8 = 21,
            Illegal = 0xffff
        }

        /// <summary>
        /// Matches the exact type only, so nullable, enum and derived types fall through to Empty
        /// rather than Illegal; for example, typeof(char) yields Empty. Currency and Illegal are
        /// never returned.
        /// </summary>
        public static VariantType GetVariantType(Type type)
        {
            if (type == typeof(bool)) return VariantType.Bool;
            if (type == typeof(sbyte)) return VariantType.I1;
            if (type == typeof(byte)) return VariantType.Ui1;
            if (type == typeof(short)) return VariantType.I2;
            if (type == typeof(ushort)) return VariantType.Ui2;
            if (type == typeof(int)) return VariantType.I4;
            if (type == typeof(uint)) return VariantType.Ui4;
            if (type == typeof(float)) return VariantType.R4;
            if (type == typeof(double)) return VariantType.R8;
            if (type == typeof(long)) return VariantType.I8;
            if (type == typeof(ulong)) return VariantType.Ui8;
            if (type == typeof(DateTime)) return VariantType.Date;
            if (type == typeof(string)) return VariantType.String;
            if (type == typeof(decimal)) return VariantType.Decimal;
            return VariantType.Empty;
        }

        /// <summary>
        /// Bool and Decimal are parsed here with the invariant culture, while the integer and
        /// floating tags delegate to ConvertString.
        /// </summary>
        public static object ToObject(VariantType type, string value)
        {
            switch(type)
            {
                case VariantType.Bool:                    
                    return Convert.ToBoolean(value, CultureInfo.InvariantCulture);
                case VariantType.I1:
                    return ConvertString.ToInt8(value);
                case VariantType.Ui1:
                    return ConvertString.ToUInt8(value);
                case VariantType.I2:
                    return ConvertString.ToInt16(value);
                case VariantType.Ui2:
                    return ConvertString.ToUInt16(value);
                case VariantType.I4:
                    return ConvertString.ToInt32(value);
                case VariantType.Ui4:
                    return ConvertString.ToUInt32(value);
                case VariantType.I8:
                    return ConvertString.ToInt64(value);
                case VariantType.Ui8:
                    return ConvertString.ToUInt64(value);
                case VariantType.Decimal:
                    return Convert.ToDecimal(value, CultureInfo.InvariantCulture);
                case VariantType.R4:
                    return ConvertString.ToSingle(value);
                case VariantType.R8:
                    return ConvertString.ToDouble(value);
                // String passes the input through unchanged, null included.
                case VariantType.String:
                    return value;
                // Date, Currency, Empty and Illegal have no case and yield null, so a Date value
                // cannot be parsed back through this method.
                default:
                    return null;
            }
        }

        /// <summary>
        /// Converts value to the tag's CLR type with Convert before formatting, so the argument
        /// need not already be that type. ToString(VariantType.R8, 3) formats the int as the double
        /// 3 and returns "3".
        /// </summary>
        public static string ToString(VariantType type, object value, IFormatProvider provider = null)
        {
            // A null provider falls back to the invariant culture, so 1.5 under R8 gives "1.5"
            // unless a culture with a comma separator is passed.
            IFormatProvider p = provider ?? CultureInfo.InvariantCulture;

            switch (type)
            {
                case VariantType.Bool:
                    return Convert.ToBoolean(value).ToString(p);
                case VariantType.I1:
                    return Convert.ToSByte(value).ToString(p);
                case VariantType.Ui1:
                    return Convert.ToByte(value).ToString(p);
                case VariantType.I2:
                    return Convert.ToInt16(value).ToString(p);
                case VariantType.Ui2:
                    return Convert.ToUInt16(value).ToString(p);
                case VariantType.I4:
                    return Convert.ToInt32(value).ToString(p);
                case VariantType.Ui4:
                    return Convert.ToUInt32(value).ToString(p);
                case VariantType.I8:
                    return Convert.ToInt64(value).ToString(p);
                case VariantType.Ui8:
                    return Convert.ToUInt64(value).ToString(p);
                case VariantType.Decimal:
                    return Convert.ToDecimal(value).ToString(p);
                case VariantType.R4:
                    return Convert.ToSingle(value).ToString(p);
                case VariantType.R8:
                    return Convert.ToDouble(value).ToString(p);
                // String ignores the provider and calls value.ToString() directly.
                case VariantType.String:
                    return value.ToString();
                // Date and the other tags without a case format to an empty string rather than
                // throwing.
                default:
                    return string.Empty;
            }
        }
    }
}
