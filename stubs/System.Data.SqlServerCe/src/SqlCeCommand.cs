// Part of the stand-in for Microsoft SQL Server Compact (System.Data.SqlServerCe): commands run
// on SQLite. Text commands are translated from the SQL Server Compact dialect (see SqlCeDialect);
// CommandType.TableDirect opens the whole table named by the command text; ExecuteResultSet gives
// a scrollable, updatable result set.
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
	/// <summary>
	/// A SQL statement, or a table, of a connection.
	/// </summary>
	public sealed class SqlCeCommand : DbCommand
	{
		private readonly SqlCeParameterCollection _parameters = new SqlCeParameterCollection();
		private string _text = string.Empty;
		private CommandType _type = CommandType.Text;

		public SqlCeCommand()
		{
		}

		public SqlCeCommand(string commandText)
		{
			CommandText = commandText;
		}

		public SqlCeCommand(string commandText, SqlCeConnection connection)
		{
			CommandText = commandText;
			Connection = connection;
		}

		public override string CommandText
		{
			get { return _text; }
			set { _text = value ?? string.Empty; }
		}

		public override int CommandTimeout { get; set; }

		/// <summary>
		/// Text or TableDirect; SQL Server Compact has no stored procedures.
		/// </summary>
		public override CommandType CommandType
		{
			get { return _type; }
			set
			{
				if (value == CommandType.StoredProcedure)
				{
					throw new ArgumentException("SQL Server Compact does not support calls to stored procedures.");
				}
				_type = value;
			}
		}

		public new SqlCeConnection Connection { get; set; }

		protected override DbConnection DbConnection
		{
			get { return Connection; }
			set { Connection = (SqlCeConnection)value; }
		}

		public new SqlCeParameterCollection Parameters => _parameters;

		protected override DbParameterCollection DbParameterCollection => _parameters;

		protected override DbTransaction DbTransaction { get; set; }

		public override bool DesignTimeVisible { get; set; }

		public override UpdateRowSource UpdatedRowSource { get; set; }

		public override void Cancel()
		{
		}

		public override void Prepare()
		{
		}

		protected override DbParameter CreateDbParameter()
		{
			return new SqlCeParameter();
		}

		public override int ExecuteNonQuery()
		{
			string sql = Sql();
			if (sql.Length == 0)
			{
				return 0;
			}
			using (SqliteCommand cmd = CreateSqlite(sql))
			{
				try
				{
					return cmd.ExecuteNonQuery();
				}
				catch (SqliteException ex)
				{
					throw new SqlCeException(ex.Message, ex);
				}
			}
		}

		/// <summary>
		/// The first column of the first row; DBNull for a NULL value, null when there is no row.
		/// </summary>
		public override object ExecuteScalar()
		{
			using (SqlCeDataReader rd = ExecuteReader())
			{
				return rd.Read() ? rd.GetValue(0) : null;
			}
		}

		public new SqlCeDataReader ExecuteReader()
		{
			return (SqlCeDataReader)ExecuteDbDataReader(CommandBehavior.Default);
		}

		protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
		{
			SqliteCommand cmd = CreateSqlite(Sql());
			try
			{
				return new SqlCeDataReader(cmd.ExecuteReader(behavior), cmd);
			}
			catch (SqliteException ex)
			{
				cmd.Dispose();
				throw new SqlCeException(ex.Message, ex);
			}
		}

		/// <summary>
		/// A result set of the command's rows; Updatable allows Update and Insert of the table.
		/// </summary>
		public SqlCeResultSet ExecuteResultSet(ResultSetOptions options)
		{
			return new SqlCeResultSet(this, options);
		}

		/// <summary>
		/// The table of a TableDirect command, as an SQL name.
		/// </summary>
		internal string TableName
		{
			get
			{
				string name = _text.Trim();
				return name.StartsWith("[", StringComparison.Ordinal) || name.StartsWith("\"", StringComparison.Ordinal) ? name : "[" + name + "]";
			}
		}

		/// <summary>
		/// The SQL for SQLite: the table's rows for TableDirect, else the translated command text.
		/// </summary>
		internal string Sql()
		{
			if (Connection == null)
			{
				throw new InvalidOperationException("The Connection property has not been initialized.");
			}
			if (_type == CommandType.TableDirect)
			{
				return "SELECT * FROM " + TableName + ";";
			}
			var notes = new List<string>();
			string sql = SqlCeDialect.Translate(_text, notes);
			foreach (string note in notes)
			{
				Connection.OnInfoMessage(note);
			}
			return sql;
		}

		/// <summary>
		/// An SQLite command of the SQL with this command's parameters.
		/// </summary>
		internal SqliteCommand CreateSqlite(string sql)
		{
			SqliteCommand cmd = Connection.Sqlite.CreateCommand();
			cmd.CommandText = sql;
			foreach (SqlCeParameter p in _parameters)
			{
				cmd.Parameters.Add(new SqliteParameter(p.ParameterName, ToSqlite(p.Value)));
			}
			return cmd;
		}

		/// <summary>
		/// A value as SQLite stores it: enums as their numbers, null as NULL.
		/// </summary>
		internal static object ToSqlite(object value)
		{
			if (value == null)
			{
				return DBNull.Value;
			}
			if (value is Enum)
			{
				return Convert.ChangeType(value, Enum.GetUnderlyingType(value.GetType()), CultureInfo.InvariantCulture);
			}
			if (value is char)
			{
				return value.ToString();
			}
			return value;
		}
	}

	/// <summary>
	/// A parameter of a command.
	/// </summary>
	public sealed class SqlCeParameter : DbParameter
	{
		public SqlCeParameter()
		{
			Direction = ParameterDirection.Input;
			SourceVersion = DataRowVersion.Current;
		}

		public SqlCeParameter(string parameterName, object value)
			: this()
		{
			ParameterName = parameterName;
			Value = value;
		}

		public override DbType DbType { get; set; }

		public override ParameterDirection Direction { get; set; }

		public override bool IsNullable { get; set; }

		public override string ParameterName { get; set; }

		public override int Size { get; set; }

		public override string SourceColumn { get; set; }

		public override bool SourceColumnNullMapping { get; set; }

		public override DataRowVersion SourceVersion { get; set; }

		public override object Value { get; set; }

		public override void ResetDbType()
		{
			DbType = DbType.Object;
		}
	}

	/// <summary>
	/// The parameters of a command.
	/// </summary>
	public sealed class SqlCeParameterCollection : DbParameterCollection
	{
		private readonly List<SqlCeParameter> _list = new List<SqlCeParameter>();

		/// <summary>
		/// Adds a parameter with the name and value.
		/// </summary>
		public SqlCeParameter AddWithValue(string parameterName, object value)
		{
			var p = new SqlCeParameter(parameterName, value);
			_list.Add(p);
			return p;
		}

		public override int Count => _list.Count;

		public override object SyncRoot => ((ICollection)_list).SyncRoot;

		public override int Add(object value)
		{
			_list.Add((SqlCeParameter)value);
			return _list.Count - 1;
		}

		public override void AddRange(Array values)
		{
			foreach (object v in values) Add(v);
		}

		public override void Clear() => _list.Clear();

		public override bool Contains(object value) => _list.Contains(value as SqlCeParameter);

		public override bool Contains(string value) => IndexOf(value) >= 0;

		public override void CopyTo(Array array, int index) => ((ICollection)_list).CopyTo(array, index);

		public override IEnumerator GetEnumerator() => _list.GetEnumerator();

		public override int IndexOf(object value) => _list.IndexOf(value as SqlCeParameter);

		public override int IndexOf(string parameterName) => _list.FindIndex(p => string.Equals(p.ParameterName, parameterName, StringComparison.OrdinalIgnoreCase));

		public override void Insert(int index, object value) => _list.Insert(index, (SqlCeParameter)value);

		public override void Remove(object value) => _list.Remove(value as SqlCeParameter);

		public override void RemoveAt(int index) => _list.RemoveAt(index);

		public override void RemoveAt(string parameterName) => _list.RemoveAt(IndexOf(parameterName));

		protected override DbParameter GetParameter(int index) => _list[index];

		protected override DbParameter GetParameter(string parameterName) => _list[IndexOf(parameterName)];

		protected override void SetParameter(int index, DbParameter value) => _list[index] = (SqlCeParameter)value;

		protected override void SetParameter(string parameterName, DbParameter value) => _list[IndexOf(parameterName)] = (SqlCeParameter)value;
	}
}
