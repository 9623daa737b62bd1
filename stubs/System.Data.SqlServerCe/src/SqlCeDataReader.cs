// Part of the stand-in for Microsoft SQL Server Compact (System.Data.SqlServerCe): a forward-only
// reader of the rows of a command, reading SQLite's values with the conversions of SQL Server
// Compact's typed getters.
using System.Collections;
using System.Data.Common;
using System.Data.SqlTypes;
using System.Globalization;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
	/// <summary>
	/// Reads the rows of a command.
	/// </summary>
	public class SqlCeDataReader : DbDataReader
	{
		private readonly SqliteDataReader _reader;
		private readonly SqliteCommand _command;
		private bool _closed;

		internal SqlCeDataReader(SqliteDataReader reader, SqliteCommand command)
		{
			_reader = reader;
			_command = command;
		}

		/// <summary>
		/// For a result set, which keeps its rows itself.
		/// </summary>
		internal SqlCeDataReader()
		{
		}

		/// <summary>
		/// The stored value of a column of the current row, DBNull for NULL.
		/// </summary>
		internal virtual object Raw(int ordinal)
		{
			try
			{
				return _reader.GetValue(ordinal);
			}
			catch (SqliteException ex)
			{
				throw new SqlCeException(ex.Message, ex);
			}
		}

		public override bool Read()
		{
			try
			{
				return _reader.Read();
			}
			catch (SqliteException ex)
			{
				throw new SqlCeException(ex.Message, ex);
			}
		}

		public override int FieldCount => _reader.FieldCount;

		public override string GetName(int ordinal) => _reader.GetName(ordinal);

		public override string GetDataTypeName(int ordinal) => _reader.GetDataTypeName(ordinal);

		public override Type GetFieldType(int ordinal) => _reader.GetFieldType(ordinal);

		public override int GetOrdinal(string name)
		{
			for (int i = 0; i < FieldCount; i++)
			{
				if (string.Equals(GetName(i), name, StringComparison.OrdinalIgnoreCase)) return i;
			}
			throw new IndexOutOfRangeException(name);
		}

		public override bool HasRows => _reader.HasRows;

		public override bool IsClosed => _closed;

		public override int RecordsAffected => _reader == null ? -1 : _reader.RecordsAffected;

		public override int Depth => 0;

		public override bool NextResult() => false;

		public override void Close()
		{
			if (!_closed)
			{
				_closed = true;
				if (_reader != null) _reader.Dispose();
				// Closing also disposes the command, which the real SqlCeDataReader leaves to the
				// code that created it.
				if (_command != null) _command.Dispose();
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing) Close();
			base.Dispose(disposing);
		}

		public override object this[int ordinal] => GetValue(ordinal);

		public override object this[string name] => GetValue(GetOrdinal(name));

		public override object GetValue(int ordinal) => Raw(ordinal);

		public override int GetValues(object[] values)
		{
			int n = Math.Min(values.Length, FieldCount);
			for (int i = 0; i < n; i++) values[i] = GetValue(i);
			return n;
		}

		public override bool IsDBNull(int ordinal) => Raw(ordinal) is DBNull;

		private object NotNull(int ordinal)
		{
			object v = Raw(ordinal);
			if (v is DBNull || v == null) throw new SqlNullValueException();
			return v;
		}

		public override bool GetBoolean(int ordinal)
		{
			object v = NotNull(ordinal);
			if (v is bool) return (bool)v;
			string s = v as string;
			if (s != null) return s == "1" || s.Equals("true", StringComparison.OrdinalIgnoreCase);
			return Convert.ToDouble(v, CultureInfo.InvariantCulture) != 0;
		}

		public override byte GetByte(int ordinal) => Convert.ToByte(NotNull(ordinal), CultureInfo.InvariantCulture);

		public override short GetInt16(int ordinal) => Convert.ToInt16(NotNull(ordinal), CultureInfo.InvariantCulture);

		public override int GetInt32(int ordinal) => Convert.ToInt32(NotNull(ordinal), CultureInfo.InvariantCulture);

		public override long GetInt64(int ordinal) => Convert.ToInt64(NotNull(ordinal), CultureInfo.InvariantCulture);

		public override float GetFloat(int ordinal) => Convert.ToSingle(NotNull(ordinal), CultureInfo.InvariantCulture);

		public override double GetDouble(int ordinal) => Convert.ToDouble(NotNull(ordinal), CultureInfo.InvariantCulture);

		public override decimal GetDecimal(int ordinal) => Convert.ToDecimal(NotNull(ordinal), CultureInfo.InvariantCulture);

		public override string GetString(int ordinal)
		{
			object v = NotNull(ordinal);
			return v as string ?? Convert.ToString(v, CultureInfo.InvariantCulture);
		}

		public override char GetChar(int ordinal) => GetString(ordinal)[0];

		public override DateTime GetDateTime(int ordinal)
		{
			object v = NotNull(ordinal);
			if (v is DateTime) return (DateTime)v;
			string s = v as string;
			if (s != null) return DateTime.Parse(s, CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces);
			return DateTime.FromOADate(Convert.ToDouble(v, CultureInfo.InvariantCulture));
		}

		public override Guid GetGuid(int ordinal)
		{
			object v = NotNull(ordinal);
			if (v is Guid) return (Guid)v;
			byte[] b = v as byte[];
			return b != null ? new Guid(b) : new Guid(Convert.ToString(v, CultureInfo.InvariantCulture));
		}

		public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length)
		{
			byte[] data = NotNull(ordinal) as byte[] ?? new byte[0];
			if (buffer == null) return data.Length;
			long n = Math.Max(0, Math.Min(length, data.Length - dataOffset));
			Array.Copy(data, dataOffset, buffer, bufferOffset, n);
			return n;
		}

		public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length)
		{
			string data = GetString(ordinal);
			if (buffer == null) return data.Length;
			int n = (int)Math.Max(0, Math.Min(length, data.Length - dataOffset));
			data.CopyTo((int)dataOffset, buffer, bufferOffset, n);
			return n;
		}

		public override IEnumerator GetEnumerator() => new DbEnumerator(this);
	}
}
