// Stand-in for Microsoft SQL Server Compact (System.Data.SqlServerCe), which does not run here:
// the members the program calls, handing on to SQLite through Debian Mono's Mono.Data.Sqlite.
// A connection opens the database file named by "Data Source" as an SQLite database; "Max
// Database Size" (megabytes) limits the file like SQL Server Compact does; the other keys of the
// SQL Server Compact connection string have no meaning for SQLite and are accepted as given.
using System;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
	/// <summary>
	/// A connection to a database file.
	/// </summary>
	public sealed class SqlCeConnection : DbConnection
	{
		private string _connectionString = string.Empty;
		private string _dataSource = string.Empty;
		private int _maxSizeMb = 256;
		private bool _readOnly;
		private SqliteConnection _sqlite;

		public SqlCeConnection()
		{
		}

		public SqlCeConnection(string connectionString)
		{
			ConnectionString = connectionString;
		}

		/// <summary>
		/// Raised with the notes of the SQL that the database translates for SQLite.
		/// </summary>
		public event SqlCeInfoMessageEventHandler InfoMessage;

		public override string ConnectionString
		{
			get { return _connectionString; }
			set
			{
				if (_sqlite != null && State != ConnectionState.Closed)
				{
					throw new InvalidOperationException("The connection string cannot be changed while the connection is open.");
				}
				_connectionString = value ?? string.Empty;
				Parse(_connectionString);
			}
		}

		/// <summary>
		/// The database file as named by "Data Source".
		/// </summary>
		public override string Database => _dataSource;

		public override string DataSource => _dataSource;

		public override string ServerVersion => "SQLite " + (_sqlite != null && _sqlite.State == ConnectionState.Open ? _sqlite.ServerVersion : string.Empty);

		public override ConnectionState State => _sqlite == null ? ConnectionState.Closed : _sqlite.State;

		public override void Open()
		{
			if (State == ConnectionState.Open)
			{
				throw new InvalidOperationException("The connection is already open.");
			}
			if (string.IsNullOrEmpty(_dataSource))
			{
				throw new InvalidOperationException("The ConnectionString property has not been initialized.");
			}
			string file = SqlCeEngine.NativePath(_dataSource);
			if (!File.Exists(file))
			{
				throw new SqlCeException("The database file cannot be found. Check the path to the database. [ Data Source = " + _dataSource + " ]", null);
			}
			var builder = new SqliteConnectionStringBuilder();
			builder.DataSource = file;
			builder.FailIfMissing = true;
			builder.ReadOnly = _readOnly;
			builder.Pooling = false;
			_sqlite = new SqliteConnection(builder.ConnectionString);
			try
			{
				_sqlite.Open();
				using (SqliteCommand cmd = _sqlite.CreateCommand())
				{
					// Like SQL Server Compact, writes reach the file without waiting for the disk.
					cmd.CommandText = "PRAGMA synchronous = OFF;";
					cmd.ExecuteNonQuery();
					cmd.CommandText = "PRAGMA page_size;";
					long pageSize = Convert.ToInt64(cmd.ExecuteScalar(), CultureInfo.InvariantCulture);
					if (!_readOnly && pageSize > 0)
					{
						cmd.CommandText = "PRAGMA max_page_count = " + ((long)_maxSizeMb * 1024 * 1024 / pageSize).ToString(CultureInfo.InvariantCulture) + ";";
						cmd.ExecuteNonQuery();
					}
				}
			}
			catch (SqliteException ex)
			{
				_sqlite.Dispose();
				_sqlite = null;
				throw new SqlCeException(ex.Message + " [ Data Source = " + _dataSource + " ]", ex);
			}
		}

		public override void Close()
		{
			if (_sqlite != null)
			{
				_sqlite.Close();
				_sqlite.Dispose();
				_sqlite = null;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				Close();
			}
			base.Dispose(disposing);
		}

		public override void ChangeDatabase(string databaseName)
		{
			throw new NotSupportedException("ChangeDatabase is not supported by SQL Server Compact.");
		}

		protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
		{
			return Sqlite.BeginTransaction();
		}

		protected override DbCommand CreateDbCommand()
		{
			return new SqlCeCommand(string.Empty, this);
		}

		/// <summary>
		/// The open SQLite connection.
		/// </summary>
		internal SqliteConnection Sqlite
		{
			get
			{
				if (State != ConnectionState.Open)
				{
					throw new InvalidOperationException("The connection is not open.");
				}
				return _sqlite;
			}
		}

		internal void OnInfoMessage(string message)
		{
			SqlCeInfoMessageEventHandler handler = InfoMessage;
			if (handler != null)
			{
				handler(this, new SqlCeInfoMessageEventArgs(message));
			}
		}

		private void Parse(string connectionString)
		{
			_dataSource = string.Empty;
			_maxSizeMb = 256;
			_readOnly = false;
			var builder = new DbConnectionStringBuilder();
			builder.ConnectionString = connectionString;
			foreach (string key in builder.Keys)
			{
				string value = Convert.ToString(builder[key], CultureInfo.InvariantCulture);
				switch (key.Replace(" ", string.Empty).ToLowerInvariant())
				{
					case "datasource":
						_dataSource = value;
						break;
					case "maxdatabasesize":
						int size;
						if (int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out size) && size > 0)
						{
							_maxSizeMb = size;
						}
						break;
					case "mode":
					case "filemode":
						_readOnly = value.Trim().Equals("Read Only", StringComparison.OrdinalIgnoreCase);
						break;
				}
			}
		}
	}

	/// <summary>
	/// Handles the info message event of a connection.
	/// </summary>
	public delegate void SqlCeInfoMessageEventHandler(object sender, SqlCeInfoMessageEventArgs e);

	/// <summary>
	/// An informational message of the database engine.
	/// </summary>
	public sealed class SqlCeInfoMessageEventArgs : EventArgs
	{
		internal SqlCeInfoMessageEventArgs(string message)
		{
			Message = message;
		}

		public string Message { get; }

		public override string ToString() => Message;
	}

	/// <summary>
	/// An error reported by the database engine.
	/// </summary>
	[Serializable]
	public sealed class SqlCeException : DbException
	{
		internal SqlCeException(string message, Exception inner)
			: base(message, inner)
		{
		}

		private SqlCeException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{
		}
	}
}
