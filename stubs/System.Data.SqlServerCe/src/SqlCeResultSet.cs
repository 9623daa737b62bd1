// Part of the stand-in for Microsoft SQL Server Compact (System.Data.SqlServerCe): a scrollable,
// updatable result set over one SQLite table. Rows are read when first asked for; Set* and Update
// write the changed columns of the current row back to its table row, and Insert adds a row from
// an updatable record and makes the new row, with the values the database gave it (the identity
// column among them), the current row.
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
	/// <summary>
	/// How a result set may be used.
	/// </summary>
	[Flags]
	public enum ResultSetOptions
	{
		/// <summary>
		/// Unlike the enum in SQL Server Compact, this one has no Sensitive or Insensitive member.
		/// Whatever options are given, the rows are read once and kept (see Load).
		/// </summary>
		None = 0,
		Scrollable = 1,
		Updatable = 2
	}

	/// <summary>
	/// Where the cursor stands after an insert.
	/// </summary>
	[Flags]
	public enum DbInsertOptions
	{
		PositionOnInsertedRow = 1,
		KeepCurrentPosition = 2
	}

	/// <summary>
	/// The rows of a command, to read, change and add to.
	/// </summary>
	public sealed class SqlCeResultSet : SqlCeDataReader
	{
		private readonly SqlCeCommand _command;
		private readonly ResultSetOptions _options;
		// The one table the rows come from, as an SQL name; null when they come from more.
		private readonly string _table;
		// The selected columns, and the full select (with the row id first when _table is set).
		private readonly string _columns;
		private readonly string _select;
		private readonly int _offset;
		private string[] _names;
		private List<object[]> _rows;
		private int _position = -1;
		private object[] _current;
		private bool[] _changed;
		private bool _closed;

		internal SqlCeResultSet(SqlCeCommand command, ResultSetOptions options)
		{
			_command = command;
			_options = options;
			if (command.CommandType == CommandType.TableDirect)
			{
				_table = command.TableName;
				_columns = "*";
				_select = "SELECT _rowid_, * FROM " + _table + ";";
				_offset = 1;
				return;
			}
			string sql = command.Sql();
			Match m = Regex.Match(sql, @"^\s*SELECT\s+(?<cols>.+?)\s+FROM\s+(?<table>\[[^\]]+\]|""[^""]+""|\w+)(?<rest>(\s+(WHERE|ORDER\s+BY)\b.*?)?)\s*;?\s*$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
			if (m.Success && !Regex.IsMatch(m.Groups["cols"].Value, @"^\s*(DISTINCT|TOP)\b", RegexOptions.IgnoreCase))
			{
				_table = m.Groups["table"].Value;
				_columns = m.Groups["cols"].Value;
				_select = "SELECT _rowid_, " + _columns + " FROM " + _table + m.Groups["rest"].Value + ";";
				_offset = 1;
			}
			else
			{
				_select = sql;
				_offset = 0;
			}
		}

		public override bool Read()
		{
			Load();
			if (_position < _rows.Count) _position++;
			if (_position < _rows.Count)
			{
				_current = (object[])_rows[_position].Clone();
				_changed = new bool[_current.Length];
				return true;
			}
			_current = null;
			return false;
		}

		internal override object Raw(int ordinal)
		{
			if (_current == null) throw new InvalidOperationException("No data exists for the row/column.");
			return _current[ordinal + _offset];
		}

		public override int FieldCount
		{
			get
			{
				Schema();
				return _names.Length - _offset;
			}
		}

		public override string GetName(int ordinal)
		{
			Schema();
			return _names[ordinal + _offset];
		}

		/// <summary>
		/// This gives the .NET type name of the current row's value, or "NULL" when there is no
		/// current row or the value is null. SQL Server Compact instead gives the column's declared
		/// database type name, whatever the row holds.
		/// </summary>
		public override string GetDataTypeName(int ordinal)
		{
			object v = _current == null ? null : Raw(ordinal);
			return v == null || v is DBNull ? "NULL" : v.GetType().Name;
		}

		/// <summary>
		/// This gives the type of the current row's value, or object when there is no current row
		/// or the value is null. SQL Server Compact instead gives the column's declared type,
		/// whatever the row holds.
		/// </summary>
		public override Type GetFieldType(int ordinal)
		{
			object v = _current == null ? null : Raw(ordinal);
			return v == null || v is DBNull ? typeof(object) : v.GetType();
		}

		public override bool HasRows
		{
			get
			{
				Load();
				return _rows.Count > 0;
			}
		}

		public override bool IsClosed => _closed;

		public override int RecordsAffected => -1;

		public override void Close()
		{
			_closed = true;
			_rows = null;
			_current = null;
		}

		/// <summary>
		/// A new record with the table's columns, to fill and insert.
		/// </summary>
		public SqlCeUpdatableRecord CreateRecord()
		{
			Updatable();
			Schema();
			var names = new string[_names.Length - _offset];
			Array.Copy(_names, _offset, names, 0, names.Length);
			return new SqlCeUpdatableRecord(names);
		}

		public void Insert(SqlCeUpdatableRecord record)
		{
			Insert(record, DbInsertOptions.KeepCurrentPosition);
		}

		/// <summary>
		/// Adds the record as a new row of the table.
		/// </summary>
		public void Insert(SqlCeUpdatableRecord record, DbInsertOptions options)
		{
			Updatable();
			var columns = new List<string>();
			var values = new List<object>();
			for (int i = 0; i < record.FieldCount; i++)
			{
				if (record.IsSet(i))
				{
					columns.Add(Quote(record.Name(i)));
					values.Add(record.Value(i));
				}
			}
			var sql = new StringBuilder("INSERT INTO " + _table);
			if (columns.Count == 0)
			{
				sql.Append(" DEFAULT VALUES;");
			}
			else
			{
				sql.Append(" (").Append(string.Join(", ", columns.ToArray())).Append(") VALUES (");
				for (int i = 0; i < values.Count; i++) sql.Append(i > 0 ? ", " : string.Empty).Append("@p").Append(i);
				sql.Append(");");
			}
			object[] row;
			SqliteConnection connection = _command.Connection.Sqlite;
			try
			{
				using (SqliteCommand cmd = connection.CreateCommand())
				{
					cmd.CommandText = sql.ToString();
					for (int i = 0; i < values.Count; i++) cmd.Parameters.Add(new SqliteParameter("@p" + i, SqlCeCommand.ToSqlite(values[i])));
					cmd.ExecuteNonQuery();
					cmd.Parameters.Clear();
					cmd.CommandText = "SELECT last_insert_rowid();";
					long rowid = Convert.ToInt64(cmd.ExecuteScalar(), CultureInfo.InvariantCulture);
					cmd.CommandText = "SELECT _rowid_, " + _columns + " FROM " + _table + " WHERE _rowid_ = @rowid;";
					cmd.Parameters.Add(new SqliteParameter("@rowid", rowid));
					row = ReadRows(cmd)[0];
				}
			}
			catch (SqliteException ex)
			{
				throw new SqlCeException(ex.Message, ex);
			}
			if (_rows != null) _rows.Add(row);
			if ((options & DbInsertOptions.PositionOnInsertedRow) != 0 || _current == null)
			{
				_current = (object[])row.Clone();
				_changed = new bool[row.Length];
				if (_rows != null) _position = _rows.Count - 1;
			}
		}

		/// <summary>
		/// Writes the changed columns of the current row to the table.
		/// </summary>
		public void Update()
		{
			Updatable();
			if (_current == null) throw new InvalidOperationException("No current row.");
			var sql = new StringBuilder("UPDATE " + _table + " SET ");
			var values = new List<object>();
			for (int i = _offset; i < _current.Length; i++)
			{
				if (_changed[i])
				{
					sql.Append(values.Count > 0 ? ", " : string.Empty).Append(Quote(_names[i])).Append(" = @p").Append(values.Count);
					values.Add(_current[i]);
				}
			}
			if (values.Count == 0) return;
			sql.Append(" WHERE _rowid_ = @rowid;");
			try
			{
				using (SqliteCommand cmd = _command.Connection.Sqlite.CreateCommand())
				{
					cmd.CommandText = sql.ToString();
					for (int i = 0; i < values.Count; i++) cmd.Parameters.Add(new SqliteParameter("@p" + i, SqlCeCommand.ToSqlite(values[i])));
					cmd.Parameters.Add(new SqliteParameter("@rowid", _current[0]));
					cmd.ExecuteNonQuery();
				}
			}
			catch (SqliteException ex)
			{
				throw new SqlCeException(ex.Message, ex);
			}
			if (_rows != null && _position >= 0 && _position < _rows.Count) _rows[_position] = (object[])_current.Clone();
			_changed = new bool[_current.Length];
		}

		public void SetBoolean(int ordinal, bool value) => Put(ordinal, value);

		public void SetByte(int ordinal, byte value) => Put(ordinal, value);

		public void SetDateTime(int ordinal, DateTime value) => Put(ordinal, value);

		public void SetDouble(int ordinal, double value) => Put(ordinal, value);

		public void SetFloat(int ordinal, float value) => Put(ordinal, value);

		public void SetInt16(int ordinal, short value) => Put(ordinal, value);

		public void SetInt32(int ordinal, int value) => Put(ordinal, value);

		public void SetInt64(int ordinal, long value) => Put(ordinal, value);

		public void SetString(int ordinal, string value) => Put(ordinal, value);

		private void Put(int ordinal, object value)
		{
			Updatable();
			if (_current == null) throw new InvalidOperationException("No current row.");
			if (ordinal < 0 || ordinal + _offset >= _current.Length) throw new ArgumentOutOfRangeException("ordinal");
			_current[ordinal + _offset] = value ?? DBNull.Value;
			_changed[ordinal + _offset] = true;
		}

		private void Updatable()
		{
			if ((_options & ResultSetOptions.Updatable) == 0) throw new InvalidOperationException("The result set is not updatable.");
			if (_table == null) throw new InvalidOperationException("The result set is not updatable: its rows do not come from one table.");
			if (_closed) throw new InvalidOperationException("The result set is closed.");
		}

		/// <summary>
		/// The column names, from the query without reading its rows.
		/// </summary>
		private void Schema()
		{
			if (_names != null) return;
			try
			{
				using (SqliteCommand cmd = _command.CreateSqlite(_select))
				using (SqliteDataReader rd = cmd.ExecuteReader(CommandBehavior.SchemaOnly))
				{
					_names = Names(rd);
				}
			}
			catch (SqliteException ex)
			{
				throw new SqlCeException(ex.Message, ex);
			}
		}

		/// <summary>
		/// All rows of the query are read on the first call and kept until Close. Changes that
		/// other commands make to the table after that are not seen, as they can be in a SQL Server
		/// Compact result set opened as sensitive.
		/// </summary>
		private void Load()
		{
			if (_closed) throw new InvalidOperationException("The result set is closed.");
			if (_rows != null) return;
			try
			{
				using (SqliteCommand cmd = _command.CreateSqlite(_select))
				{
					_rows = ReadRows(cmd);
				}
			}
			catch (SqliteException ex)
			{
				throw new SqlCeException(ex.Message, ex);
			}
		}

		private List<object[]> ReadRows(SqliteCommand cmd)
		{
			var rows = new List<object[]>();
			using (SqliteDataReader rd = cmd.ExecuteReader())
			{
				if (_names == null) _names = Names(rd);
				while (rd.Read())
				{
					var row = new object[rd.FieldCount];
					rd.GetValues(row);
					rows.Add(row);
				}
			}
			return rows;
		}

		private static string[] Names(SqliteDataReader rd)
		{
			var names = new string[rd.FieldCount];
			for (int i = 0; i < names.Length; i++) names[i] = rd.GetName(i);
			return names;
		}

		private static string Quote(string name)
		{
			return "\"" + name.Replace("\"", "\"\"") + "\"";
		}
	}

	/// <summary>
	/// A new row of a result set's table, filled column by column before it is inserted.
	/// </summary>
	public sealed class SqlCeUpdatableRecord
	{
		private readonly string[] _names;
		private readonly object[] _values;
		private readonly bool[] _set;

		internal SqlCeUpdatableRecord(string[] names)
		{
			_names = names;
			_values = new object[names.Length];
			_set = new bool[names.Length];
		}

		public int FieldCount => _names.Length;

		public void SetBoolean(int ordinal, bool value) => Put(ordinal, value);

		public void SetByte(int ordinal, byte value) => Put(ordinal, value);

		public void SetDateTime(int ordinal, DateTime value) => Put(ordinal, value);

		public void SetDouble(int ordinal, double value) => Put(ordinal, value);

		public void SetFloat(int ordinal, float value) => Put(ordinal, value);

		public void SetInt16(int ordinal, short value) => Put(ordinal, value);

		public void SetInt32(int ordinal, int value) => Put(ordinal, value);

		public void SetInt64(int ordinal, long value) => Put(ordinal, value);

		public void SetString(int ordinal, string value) => Put(ordinal, value);

		internal bool IsSet(int ordinal) => _set[ordinal];

		internal string Name(int ordinal) => _names[ordinal];

		internal object Value(int ordinal) => _values[ordinal];

		private void Put(int ordinal, object value)
		{
			if (ordinal < 0 || ordinal >= _names.Length) throw new ArgumentOutOfRangeException("ordinal");
			_values[ordinal] = value ?? DBNull.Value;
			_set[ordinal] = true;
		}
	}
}
