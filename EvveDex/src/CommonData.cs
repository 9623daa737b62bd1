using System;

namespace EvveDex
{
	/// <summary>
	/// Error message event args
	/// </summary>
	public sealed class ErrorMessageEventArgs : EventArgs
	{
		/// <summary>
		/// Error text
		/// </summary>
		public readonly string Text;
		/// <summary>
		/// ErrorMessageEventArgs
		/// </summary>
		/// <param name="t">Error Text</param>
		public ErrorMessageEventArgs(string t)
		{
			this.Text = t;
		}
	}
	/// <summary>
	/// information EventArgs
	/// </summary>
	public sealed class InformationEventArgs : EventArgs
	{
		/// <summary>
		/// State
		/// </summary>
		public readonly int State;
		/// <summary>
		/// Text
		/// </summary>
		public readonly string Text;
		/// <summary>
		/// Any Data (Optional, Default = null)
		/// </summary>
		public object Data;
		/// <summary>
		/// InformationEventArgs
		/// </summary>
		/// <param name="s">State</param>
		public InformationEventArgs(int s)
		{
			this.State = s;
			this.Text = string.Empty;
		}
		/// <summary>
		/// InformationEventArgs
		/// </summary>
		/// <param name="s">State</param>
		/// <param name="t">Text</param>
		/// <param name="d">Data (Optional, Default = null)</param>
		public InformationEventArgs(int s, string t, object d = null)
		{
			this.State = s;
			this.Text = t;
			this.Data = d;
		}
	}
	/// <summary>
	/// File path EventArgs
	/// </summary>
	public sealed class FileEventArgs : EventArgs
	{
		/// <summary>
		/// File name
		/// </summary>
		public readonly string File;
		/// <summary>
		/// Result
		/// </summary>
		public bool Result;
		/// <summary>
		/// FileEventArgs
		/// </summary>
		/// <param name="f">file</param>
		/// <param name="r">result</param>
		public FileEventArgs(string f, bool r)
		{
			this.File = f;
			this.Result = r;
		}
	}
	/// <summary>
	/// any data event args
	/// </summary>
	public sealed class DataEventArgs : EventArgs
	{
		/// <summary>
		/// data
		/// </summary>
		public object Data;
		/// <summary>
		/// Result
		/// </summary>
		public bool Result;
		/// <summary>
		/// DataEventArgs
		/// </summary>
		/// <param name="d">data</param>
		/// <param name="r">result</param>
		public DataEventArgs(object d, bool r)
		{
			this.Data = d;
			this.Result = r;
		}
	}
	/// <summary>
	/// text data event args
	/// </summary>
	public sealed class TextEventArgs : EventArgs
	{
		/// <summary>
		/// text
		/// </summary>
		public string Text;
		/// <summary>
		/// Result
		/// </summary>
		public bool Result;
		/// <summary>
		/// TextEventArgs
		/// </summary>
		/// <param name="t">text</param>
		/// <param name="r">result</param>
		public TextEventArgs(string t, bool r)
		{
			this.Text = t;
			this.Result = r;
		}
	}
	/// <summary>
	/// result event args
	/// </summary>
	public sealed class ResultEventArgs : EventArgs
	{
		/// <summary>
		/// Result
		/// </summary>
		public bool Result;
		/// <summary>
		/// ResultEventArgs
		/// </summary>
		/// <param name="r">result</param>
		public ResultEventArgs(bool r)
		{
			this.Result = r;
		}
	}
	/// <summary>
	/// ChangeValueEventArgs
	/// </summary>
	public sealed class ChangeValueEventArgs : EventArgs
	{
		/// <summary>
		/// old value
		/// </summary>
		public readonly object ValueOld;
		/// <summary>
		/// new value
		/// </summary>
		public readonly object ValueNew;
		/// <summary>
		/// Result
		/// </summary>
		public bool Result;
		/// <summary>
		/// ChangeValueEventArgs
		/// </summary>
		/// <param name="o">old value</param>
		/// <param name="n">new value</param>
		/// <param name="r">result</param>
		public ChangeValueEventArgs(object o, object n, bool r)
		{
			this.ValueOld = o;
			this.ValueNew = n;
			this.Result = r;
		}
	}
	/// <summary>
	/// ReadMemberNameEventArgs
	/// </summary>
	public sealed class ReadMemberNameEventArgs : EventArgs
	{
		/// <summary>
		/// object id
		/// </summary>
		public readonly ObjectId ObjectId;
		/// <summary>
		/// name
		/// </summary>
		public string Name;
		/// <summary>
		/// ReadMemberNameEventArgs
		/// </summary>
		/// <param name="o">object id</param>
		/// <param name="n">name</param>
		public ReadMemberNameEventArgs(ObjectId o, string n)
		{
			this.ObjectId = o;
			this.Name = n;
		}
	}

	/// <summary>
	/// For item sources in Web Console (JavaScript object [7] style)
	/// </summary>
	public class ListItem
	{
		/// <summary>
		/// ID
		/// </summary>
		public object Id { get; private set; }
		/// <summary>
		/// Name
		/// </summary>
		public string Name { get; set; }
		/// <summary>
		/// additional data
		/// </summary>
		public object Data { get; set; }
		/// <summary>
		/// Initializes a new instance of the ListItem class
		/// </summary>
		/// <param name="id">Id</param>
		/// <param name="name">value of Name property</param>
		/// <param name="data">additional data</param>
		public ListItem(object id, string name, object data = null)
		{
			this.Name = name;
			this.Id = id;
			this.Data = data;
		}
		/// <summary>
		/// Initializes a new instance of the ListItem class
		/// </summary>
		/// <param name="id">Id</param>
		public ListItem(object id)
		{
			this.Id = id;
		}
		/// <summary>
		/// Initializes a new instance of the ListItem class
		/// </summary>
		/// <param name="i">source</param>
		public ListItem(ListItem i)
		{
			this.Id = i.Id;
			this.Name = i.Name;
			this.Data = i.Data;
		}
		/// <summary>
		/// convert to string
		/// </summary>
		/// <returns>Name property</returns>
		public override string ToString()
		{
			// Returns null when the item was created with the constructor that takes only an id.
			return this.Name;
		}
		/// <summary>
		/// object override
		/// </summary>
		/// <param name="obj">compare object</param>
		/// <returns>equal or not</returns>
		public override bool Equals(object obj)
		{
			return ListItem.Equals(this, obj as ListItem);
		}
		#region static methods
		/// <summary>
		/// object compare
		/// </summary>
		/// <param name="a">object</param>
		/// <param name="b">object</param>
		/// <returns>true or false</returns>
		public static bool Equals(ListItem a, ListItem b)
		{
			if (object.ReferenceEquals(a, null) || object.ReferenceEquals(b, null))
				return false;
			// Items are equal when their Ids are; Name and Data are not compared.
			return object.ReferenceEquals(a, b) || object.Equals(a.Id, b.Id);
		}
		#endregion // static methods
		/// <summary>
		/// object override
		/// </summary>
		/// <returns>hash</returns>
		public override int GetHashCode()
		{
			// Throws when Id is null, although Equals allows two null Ids to compare equal.
			return this.Id.GetHashCode();
		}
	}

	/// <summary>
	/// convert
	/// </summary>
	public sealed class ConvertString
	{
		#region (Try) Parse floating point values
		/// <summary>
		/// output internal value by string
		/// </summary>
		/// <param name="value">string</param>
		/// <param name="result">output value</param>
		/// <returns>true if done</returns>
		public static bool ToDouble(string value, out double result)
		{
			// Fixed culture, so a dot is always the decimal separator whatever the machine's
			// locale.
			System.Globalization.CultureInfo cultureinfo = System.Globalization.CultureInfo.GetCultureInfoByIetfLanguageTag("en-US");
			return double.TryParse(value, System.Globalization.NumberStyles.Float, cultureinfo, out result);
		}
		/// <summary>
		/// output internal value by string
		/// </summary>
		/// <param name="value">string</param>
		/// <param name="default">default value if conversion fail</param>
		/// <returns>output value</returns>
		public static double ToDouble(string value, double @default)
		{
			double result;
			if (!ConvertString.ToDouble(value, out result))
				result = @default;
			return result;
		}
		/// <summary>
		/// output internal value by string
		/// </summary>
		/// <param name="value">string</param>
		/// <returns>output value</returns>
		/// <exception cref="System.FormatException">when convert failed</exception>
		public static double ToDouble(string value)
		{
			double result;
			if (!ConvertString.ToDouble(value, out result))
				throw new FormatException(string.Format("Value={0}", value));
			return result;
		}
		/// <summary>
		/// convert double into string
		/// </summary>
		/// <param name="value">value</param>
		/// <returns>string</returns>
		public static string ToString(double value)
		{
			return value.ToString("R", System.Globalization.CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// output floating point 32 value by string
		/// </summary>
		/// <param name="value">string</param>
		/// <param name="result">output value</param>
		/// <returns>true if done</returns>
		public static bool ToSingle(string value, out float result)
		{
			System.Globalization.CultureInfo cultureinfo = System.Globalization.CultureInfo.GetCultureInfoByIetfLanguageTag("en-US");
			return float.TryParse(value, System.Globalization.NumberStyles.Float, cultureinfo, out result);
		}
		/// <summary>
		/// output floating point 32 value by string
		/// </summary>
		/// <param name="value">string</param>
		/// <param name="result">default value if conversion fail</param>
		/// <returns>output value</returns>
		public static float ToSingle(string value, float result)
		{
			float value32;
			if (!ConvertString.ToSingle(value, out value32))
				value32 = result;
			return value32;
		}
		/// <summary>
		/// output floating point 32 value by string
		/// </summary>
		/// <param name="value">string</param>
		/// <returns>output value</returns>
		/// <exception cref="System.FormatException">when convert failed</exception>
		public static float ToSingle(string value)
		{
			float value32;
			if (!ConvertString.ToSingle(value, out value32))
				throw new FormatException(string.Format("Value={0}", value));
			return value32;
		}
		/// <summary>
		/// convert floating point 32 into string
		/// </summary>
		/// <param name="value">floating point 32</param>
		/// <returns>string</returns>
		public static string ToString(float value)
		{
			return value.ToString("R", System.Globalization.CultureInfo.InvariantCulture);
		}
		#endregion // Parse floating point values

		#region Convert Base N (2 - 44) Values

		/// <summary>
		/// 44 symbols; digit value is the position in this string, so '0' is 0, 'A' is 10 and ')'
		/// is 43.
		/// </summary>
		private const string Basechars = "0"
			+ "123456789"
			+ "ABCDEFGHIJKLMNOPQRSTUVWXYZ"
			+ "-_{}[]()";

		/// <summary>
		/// convert to string with specific base
		/// </summary>
		/// <param name="source">source bytes</param>
		/// <param name="baseval">base value (up to 44, 0 = 44)</param>
		/// <param name="targetlen">length of target string (0 = free)</param>
		/// <returns>converted string</returns>
		public static string ToBase(byte[] source, byte baseval = 0, int targetlen = 0)
		{
			if (baseval > ConvertString.Basechars.Length)
				throw new ArgumentOutOfRangeException("baseval", string.Format("max base value is {0}", ConvertString.Basechars.Length));
			// Zero selects the full table, base 44.
			int basenumber = (baseval > 0) ? baseval : ConvertString.Basechars.Length;
			// BigInteger expects little-endian bytes; the caller's array is reversed in place on
			// big-endian machines.
			if (!BitConverter.IsLittleEndian)
				Array.Reverse(source);
			// The top bit of the last byte is the sign, so { 0xFF } reads as -1; Math.Abs on the
			// remainder then prints the digits of the magnitude.
			var rd = new System.Numerics.BigInteger(source);
			System.Text.StringBuilder sb = new System.Text.StringBuilder(source.Length * 2);
			// A zero value yields no digits at all, only the padding below.
			while (rd != 0)
			{
				System.Numerics.BigInteger remainder;
				rd = System.Numerics.BigInteger.DivRem(rd, basenumber, out remainder);
				sb.Insert(0, ConvertString.Basechars[Math.Abs((int)remainder)]);
			}
			// Padding adds leading '0' characters, so a padded string reads back as the same value.
			if (targetlen > 0 && sb.Length < targetlen)
				sb.Insert(0, ConvertString.Basechars[0].ToString(), targetlen - sb.Length);
			return sb.ToString();
		}

		/// <summary>
		/// convert from string with specific base
		/// </summary>
		/// <param name="source">source string</param>
		/// <param name="baseval">base value (up to 44, 0 = 44)</param>
		/// <returns>converted bytes</returns>
		/// <remarks>
		/// This function is not invariant. It needs to know which type is represented by
		/// this array to determinate absolute size and handling for leading zeros and
		/// signed numbers. Passing by the by an end user controlled input is error prune
		/// and dangerous. Consider using fixed length arrays in one way using and thereby
		/// avoid this problem.</remarks>
		public static byte[] FromBase(string source, byte baseval = 0)
		{
			if (baseval > ConvertString.Basechars.Length)
				throw new ArgumentOutOfRangeException("baseval", string.Format("max base value is {0}", ConvertString.Basechars.Length));
			int basenumber = (baseval > 0) ? baseval : ConvertString.Basechars.Length;
			var rd = new System.Numerics.BigInteger(0);
			foreach (char c in source)
			{
				// Multiply before adding, most significant digit first: "12" in base 10 is
				// (0*10+1)*10+2 = 12.
				rd *= basenumber;
				int index = ConvertString.Basechars.IndexOf(c);
				// Characters are matched case-sensitively, and a symbol whose value is not below
				// the base is refused, so 'A' fails in base 10.
				if (index < 0 || index >= basenumber)
					throw new ArgumentOutOfRangeException("source", string.Format("source string contains invalid character for base{0} conversion", basenumber));
				rd += index;
			}
			// The result is little-endian with the fewest bytes, and an extra zero byte is added
			// when the top bit would otherwise mark the value as negative.
			return rd.ToByteArray();
		}
		#endregion // Convert Base N (2 - 44) Values

		#region (Try) Parse unsigned values
		/// <summary>
		/// output internal INT8U value by string
		/// </summary>
		/// <param name="value">string</param>
		/// <param name="result">output value</param>
		/// <returns>true if done</returns>
		public static bool ToUInt8(string value, ref byte result)
		{
			bool done = false;
			// Tried first: a leading "0" or "0x" followed by up to two hex digits, with the rest
			// of the string ignored. Because of this "010" reads as 0x10 = 16, and "0" reads as 0.
			System.Text.RegularExpressions.Match m = System.Text.RegularExpressions.Regex.Match(value, @"^0x?[0-9a-fA-F]{1,2}");
			if (m.Success)
			{
				result = Convert.ToByte(m.Value, 16);
				done = true;
			}
			else
			{
				// Otherwise the decimal digits at the start of the string are used, with an
				// optional plus sign; "12abc" gives 12, and 300 fails to parse as a byte.
				m = System.Text.RegularExpressions.Regex.Match(value, @"^[+]?[0-9]+");
				byte parsed;
				if (m.Success && (done = byte.TryParse(m.Value, out parsed)))
					result = parsed;
			}
			return done;
		}
		/// <summary>
		/// output internal INT8U value by string
		/// </summary>
		/// <param name="value">string</param>
		/// <param name="default">default value if conversion fail</param>
		/// <returns>output value</returns>
		public static byte ToUInt8(string value, byte @default)
		{
			byte value8 = @default;
			// A failed parse leaves the default in place, because the out value is written only on
			// success.
			ConvertString.ToUInt8(value, ref value8);
			return value8;
		}
		/// <summary>
		/// output internal INT8U value by string
		/// </summary>
		/// <param name="value">string</param>
		/// <returns>output value</returns>
		/// <exception cref="System.FormatException">when convert failed</exception>
		public static byte ToUInt8(string value)
		{
			byte value8 = 0;
			// Throws only when neither the hex form nor the decimal form matches or fits.
			if (!ConvertString.ToUInt8(value, ref value8))
				throw new FormatException(string.Format("Value={0}", value));
			return value8;
		}

		/// <summary>
		/// output internal INT16U value by string
		/// </summary>
		/// <param name="value">string</param>
		/// <param name="result">output value</param>
		/// <returns>true if done</returns>
		public static bool ToUInt16(string value, ref ushort result)
		{
			bool done = false;
			// Up to four hex digits after the prefix; "0x1234567" uses only "0x1234".
			System.Text.RegularExpressions.Match m = System.Text.RegularExpressions.Regex.Match(value, @"^0x?[0-9a-fA-F]{1,4}");
			if (m.Success)
			{
				result = Convert.ToUInt16(m.Value, 16);
				done = true;
			}
			else
			{
				m = System.Text.RegularExpressions.Regex.Match(value, @"^[+]?[0-9]+");
				ushort parsed;
				if (m.Success && (done = ushort.TryParse(m.Value, out parsed)))
					result = parsed;
			}
			return done;
		}
		/// <summary>
		/// output internal INT16U value by string
		/// </summary>
		/// <param name="value">string</param>
		/// <param name="default">default value if conversion fail</param>
		/// <returns>output value</returns>
		public static ushort ToUInt16(string value, ushort @default)
		{
			ushort value16 = @default;
			ConvertString.ToUInt16(value, ref value16);
			return value16;
		}
		/// <summary>
		/// output internal INT16U value by string
		/// </summary>
		/// <param name="value">string</param>
		/// <returns>output value</returns>
		/// <exception cref="System.FormatException">when convert failed</exception>
		public static ushort ToUInt16(string value)
		{
			ushort value16 = 0;
			if (!ConvertString.ToUInt16(value, ref value16))
				throw new FormatException(string.Format("Value={0}", value));
			return value16;
		}

		/// <summary>
		/// output internal INT32U value by string
		/// </summary>
		/// <param name="value">string</param>
		/// <param name="result">output value</param>
		/// <returns>true if done</returns>
		public static bool ToUInt32(string value, ref uint result)
		{
			bool done = false;
			// Up to eight hex digits after the prefix, enough for the full 32-bit range.
			System.Text.RegularExpressions.Match m = System.Text.RegularExpressions.Regex.Match(value, @"^0x?[0-9a-fA-F]{1,8}");
			if (m.Success)
			{
				result = Convert.ToUInt32(m.Value, 16);
				done = true;
			}
			else
			{
				m = System.Text.RegularExpressions.Regex.Match(value, @"^[+]?[0-9]+");
				uint parsed;
				if (m.Success && (done = uint.TryParse(m.Value, out parsed)))
					result = parsed;
			}
			return done;
		}
		/// <summary>
		/// output internal INT32U value by string
		/// </summary>
		/// <param name="value">string</param>
		/// <param name="default">default value if conversion fail</param>
		/// <returns>output value</returns>
		public static uint ToUInt32(string value, uint @default)
		{
			uint value32 = @default;
			ConvertString.ToUInt32(value, ref value32);
			return value32;
		}
		/// <summary>
		/// output internal INT32U value by string
		/// </summary>
		/// <param name="value">string</param>
		/// <returns>output value</returns>
		/// <exception cref="System.FormatException">when convert failed</exception>
		public static uint ToUInt32(string value)
		{
			uint value32 = 0;
			if (!ConvertString.ToUInt32(value, ref value32))
				throw new FormatException(string.Format("Value={0}", value));
			return value32;
		}

		/// <summary>
		/// output internal INT64U value by string
		/// </summary>
		/// <param name="value">string</param>
		/// <param name="result">output value</param>
		/// <returns>true if done</returns>
		public static bool ToUInt64(string value, ref ulong result)
		{
			bool done = false;
			// Up to sixteen hex digits after the prefix, covering all 64 bits.
			System.Text.RegularExpressions.Match m = System.Text.RegularExpressions.Regex.Match(value, @"^0x?[0-9a-fA-F]{1,16}");
			if (m.Success)
			{
				result = Convert.ToUInt64(m.Value, 16);
				done = true;
			}
			else
			{
				m = System.Text.RegularExpressions.Regex.Match(value, @"^[+]?[0-9]+");
				ulong parsed;
				if (m.Success && (done = ulong.TryParse(m.Value, out parsed)))
					result = parsed;
			}
			return done;
		}
		/// <summary>
		/// output internal INT64U value by string
		/// </summary>
		/// <param name="value">string</param>
		/// <param name="default">default value if conversion fail</param>
		/// <returns>output value</returns>
		public static ulong ToUInt64(string value, ulong @default)
		{
			ulong value64 = @default;
			ConvertString.ToUInt64(value, ref value64);
			return value64;
		}
		/// <summary>
		/// output internal INT64U value by string
		/// </summary>
		/// <param name="value">string</param>
		/// <returns>output value</returns>
		/// <exception cref="System.FormatException">when convert failed</exception>
		public static ulong ToUInt64(string value)
		{
			ulong value64 = 0;
			if (!ConvertString.ToUInt64(value, ref value64))
				throw new FormatException(string.Format("Value={0}", value));
			return value64;
		}

		#endregion // (Try) Parse unsigned values

		#region (Try) Parse signed values

		/// <summary>
		/// output internal INT8S value by string
		/// </summary>
		/// <param name="value">string</param>
		/// <param name="result">output value</param>
		/// <returns>true if done</returns>
		public static bool ToInt8(string value, ref sbyte result)
		{
			bool done = false;
			// The hex form keeps the bit pattern, so "0xFF" gives -1; a minus sign is allowed only
			// in the decimal form.
			System.Text.RegularExpressions.Match m = System.Text.RegularExpressions.Regex.Match(value, @"^0x?[0-9a-fA-F]{1,2}");
			if (m.Success)
			{
				result = Convert.ToSByte(m.Value, 16);
				done = true;
			}
			else
			{
				m = System.Text.RegularExpressions.Regex.Match(value, @"^[-+]?[0-9]+");
				sbyte parsed;
				if (m.Success && (done = sbyte.TryParse(m.Value, out parsed)))
					result = parsed;
			}
			return done;
		}
		/// <summary>
		/// output internal INT8S value by string
		/// </summary>
		/// <param name="value">string</param>
		/// <param name="default">default value if conversion fail</param>
		/// <returns>output value</returns>
		public static sbyte ToInt8(string value, sbyte @default)
		{
			sbyte value8 = @default;
			ConvertString.ToInt8(value, ref value8);
			return value8;
		}
		/// <summary>
		/// output internal INT8S value by string
		/// </summary>
		/// <param name="value">string</param>
		/// <returns>output value</returns>
		/// <exception cref="System.FormatException">when convert failed</exception>
		public static sbyte ToInt8(string value)
		{
			sbyte value8 = 0;
			if (!ConvertString.ToInt8(value, ref value8))
				throw new FormatException(string.Format("Value={0}", value));
			return value8;
		}

		/// <summary>
		/// output internal INT16S value by string
		/// </summary>
		/// <param name="value">string</param>
		/// <param name="result">output value</param>
		/// <returns>true if done</returns>
		public static bool ToInt16(string value, ref short result)
		{
			bool done = false;
			// "0x8000" turns into -32768 through the two's complement pattern.
			System.Text.RegularExpressions.Match m = System.Text.RegularExpressions.Regex.Match(value, @"^0x?[0-9a-fA-F]{1,4}");
			if (m.Success)
			{
				result = Convert.ToInt16(m.Value, 16);
				done = true;
			}
			else
			{
				m = System.Text.RegularExpressions.Regex.Match(value, @"^[-+]?[0-9]+");
				short parsed;
				if (m.Success && (done = short.TryParse(m.Value, out parsed)))
					result = parsed;
			}
			return done;
		}
		/// <summary>
		/// output internal INT16S value by string
		/// </summary>
		/// <param name="value">string</param>
		/// <param name="default">default value if conversion fail</param>
		/// <returns>output value</returns>
		public static short ToInt16(string value, short @default)
		{
			short value16 = @default;
			ConvertString.ToInt16(value, ref value16);
			return value16;
		}
		/// <summary>
		/// output internal INT16S value by string
		/// </summary>
		/// <param name="value">string</param>
		/// <returns>output value</returns>
		/// <exception cref="System.FormatException">when convert failed</exception>
		public static short ToInt16(string value)
		{
			short value16 = 0;
			if (!ConvertString.ToInt16(value, ref value16))
				throw new FormatException(string.Format("Value={0}", value));
			return value16;
		}
		/// <summary>
		/// output internal INT32S value by string
		/// </summary>
		/// <param name="value">string</param>
		/// <param name="result">output value</param>
		/// <returns>true if done</returns>
		public static bool ToInt32(string value, ref int result)
		{
			bool done = false;
			// The bit pattern is kept, so "0xFFFFFFFF" is -1; on this path "-5" becomes -5,
			// whereas "05" is read as hex.
			System.Text.RegularExpressions.Match m = System.Text.RegularExpressions.Regex.Match(value, @"^0x?[0-9a-fA-F]{1,8}");
			if (m.Success)
			{
				result = Convert.ToInt32(m.Value, 16);
				done = true;
			}
			else
			{
				m = System.Text.RegularExpressions.Regex.Match(value, @"^[-+]?[0-9]+");
				int parsed;
				if (m.Success && (done = int.TryParse(m.Value, out parsed)))
					result = parsed;
			}
			return done;
		}
		/// <summary>
		/// output internal INT32S value by string
		/// </summary>
		/// <param name="value">string</param>
		/// <param name="default">default value if conversion fail</param>
		/// <returns>output value</returns>
		public static int ToInt32(string value, int @default)
		{
			int value32 = @default;
			ConvertString.ToInt32(value, ref value32);
			return value32;
		}
		/// <summary>
		/// output internal INT32S value by string
		/// </summary>
		/// <param name="value">string</param>
		/// <returns>output value</returns>
		/// <exception cref="System.FormatException">when convert failed</exception>
		public static int ToInt32(string value)
		{
			int value32 = 0;
			if (!ConvertString.ToInt32(value, ref value32))
				throw new FormatException(string.Format("Value={0}", value));
			return value32;
		}

		/// <summary>
		/// output internal INT64S value by string
		/// </summary>
		/// <param name="value">string</param>
		/// <param name="result">output value</param>
		/// <returns>true if done</returns>
		private static bool ToInt64(string value, ref long result)
		{
			bool done = false;
			// The same rules as ToInt32, but with up to sixteen hex digits.
			System.Text.RegularExpressions.Match m = System.Text.RegularExpressions.Regex.Match(value, @"^0x?[0-9a-fA-F]{1,16}");
			if (m.Success)
			{
				result = Convert.ToInt64(m.Value, 16);
				done = true;
			}
			else
			{
				m = System.Text.RegularExpressions.Regex.Match(value, @"^[-+]?[0-9]+");
				long parsed;
				if (m.Success && (done = long.TryParse(m.Value, out parsed)))
					result = parsed;
			}
			return done;
		}
		/// <summary>
		/// output internal INT64S value by string
		/// </summary>
		/// <param name="value">string</param>
		/// <param name="default">default value if conversion fail</param>
		/// <returns>output value</returns>
		public static long ToInt64(string value, long @default)
		{
			long value64 = @default;
			ConvertString.ToInt64(value, ref value64);
			return value64;
		}
		/// <summary>
		/// output internal INT64S value by string
		/// </summary>
		/// <param name="value">string</param>
		/// <returns>output value</returns>
		/// <exception cref="System.FormatException">when convert failed</exception>
		public static long ToInt64(string value)
		{
			long value64 = 0;
			if (!ConvertString.ToInt64(value, ref value64))
				throw new FormatException(string.Format("Value={0}", value));
			return value64;
		}

		#endregion // (Try) Parse signed values
	}
}
