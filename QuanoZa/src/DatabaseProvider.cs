using System;
using System.Data.SqlServerCe;
using System.Globalization;
using System.IO;

namespace QuanoZa
{
	public class DatabaseProvider : IDisposable
	{
		#region Public interface

		/// <summary>
		/// Check if the file denoted by database is locked or is on a read only media.
		/// </summary>
		/// <param name="database">The database file to check for locking.</param>
		/// <param name="allowNetwork">Flag, if network drives should be considered read only.</param>
		/// <returns>True, if the file is locked/read only.</returns>
		public static bool IsReadOnly(string database, bool allowNetwork = false)
		{
			bool fSkip = false;

			string fileDb = database;
			string fileLock = Path.ChangeExtension(database, ".lck");

			// root path
			string path = Path.GetPathRoot(fileDb);
			// Network and unresolved roots count as read only when network access is disallowed or
			// another client's lock file exists; CD drives always do; local drives never do here.
			DriveType dt = ProjectInfo.GetDriveType(path);
			switch (dt)
			{
				case DriveType.NoRootDirectory:
				case DriveType.Network:
					// we check only if we allow network connections at all, 
					// only in that case there might be a lock file
					fSkip = !allowNetwork || File.Exists(fileLock);
					break;

				case DriveType.CDRom:
					fSkip = true;
					break;

				default:
					// possibly read only
					break;
			}

			return fSkip;
		}

		/// <summary>
		/// The default constructor connects or creats the project database, depending on availability.
		/// </summary>
		/// <param name="database">The database as file path. If it exsists, we connect to it, otherwise we (re-)create the database.</param>
		/// <param name="allowNetwork">Allow connection to project database at network locations. If "True", the object will access the file at the network location.</param>
		/// <param name="readOnly">
		/// Connect the database read only. 
		/// This is possible independent of the actual database, but its file must be present. 
		/// If this value is false, then the file is opened readonly, when the network file is locked. This depends also on allowNetwork. 
		/// </param>
		/// <param name="script">Script path to create a new database file (optional).</param>
		/// <param name="message">Assign event handler to receive info messages from database.</param>
		public DatabaseProvider(string database, bool allowNetwork = false, bool readOnly = false, string script = null, SqlCeInfoMessageEventHandler message = null)
		{
			_pathDb = database;
			_allowNetwork = allowNetwork;
			_readOnly = readOnly;
			_readOnlyRequested = readOnly;
			_pathScript = script;
			_pathLock = Path.ChangeExtension(database, ".lck");

			_dbCon = new SqlCeConnection();
			if (!ReferenceEquals(message, null))
			{
				_dbCon.InfoMessage += message;
			}

			Open();
		}

		/// <summary>
		/// Close the database (but there is now way to open it again...).
		/// </summary>
		public void Dispose()
		{
			Close();
			_dbCon.Dispose();
		}

		/// <summary>
		/// Open the database. At this point in time the file can be locked.
		/// The database has either been loaded into memory (network and CDROM), openend and saved (read/writeable) or openend directly (read only).
		/// This method is called, when no database exists, too. A new database will be created. If that is not possible,
		/// the database can be modified, but no changes can be saved. 
		/// Call <see cref="DatabaseProvider.IsOpen"/> to check, if a database exists.
		/// </summary>
		public void Open()
		{
			_modified = false;
			_readOnly = _readOnlyRequested;
			_dbCon.ConnectionString = string.Empty;

			string pathTemp = Path.GetTempPath();
			if (!string.IsNullOrEmpty(_pathDb))
			{
				// root path
				string path = Path.GetPathRoot(_pathDb);
				DriveType dt = ProjectInfo.GetDriveType(path);
				switch (dt)
				{
					case DriveType.NoRootDirectory:
					case DriveType.Network:
						{
							// memory db
							string db = Path.GetTempFileName();
							// GetTempFileName creates an empty file; it must be removed so
							// File.Copy and CreateDatabase, which both skip or fail on an existing
							// file, can write the copy.
							File.Delete(db);
							// The lock is taken only when no other client holds it; whoever finds
							// a lock falls into the read-only branch below.
							if (_allowNetwork && !_readOnly && !File.Exists(_pathLock))
							{
								// create lock file
								using (FileStream fs = File.Create(_pathLock))
								{
									fs.WriteByte(1);
								}
								if (File.Exists(_pathDb))
								{
									File.Copy(_pathDb, db);
								}
								else
								{
									DatabaseProvider.CreateDatabase(db, _pathScript);
								}
								if (File.Exists(db))
								{
									// Both format strings are identical, so read-only is enforced
									// by the _readOnly flag, not by the connection.
									_dbCon.ConnectionString = string.Format(_readOnly ? SqlConFormatRead : SqlConFormat, db, pathTemp);
								}
							}
							else
							{
								// read only
								if (File.Exists(_pathDb))
								{
									File.Copy(_pathDb, db);
								}
								else
								{
									DatabaseProvider.CreateDatabase(db, _pathScript);
								}
								// create read only with memory db...
								if (File.Exists(db))
								{
									// The temp copy stays writable, but _readOnly blocks
									// SetModified, so edits are never saved back.
									_dbCon.ConnectionString = string.Format(SqlConFormat, db, pathTemp);
								}
								_readOnly = true;
							}
						}
						break;

					case DriveType.CDRom:
						if (File.Exists(_pathDb))
						{
							// file cached db
							string file = Path.GetTempFileName();
							// Overwrite is needed because GetTempFileName already created the
							// target file.
							File.Copy(_pathDb, file, true);
							_dbCon.ConnectionString = string.Format(SqlConFormat, file, pathTemp);
						}
						// Set even when the file is missing, so a CD project without a file stays
						// read only with no connection.
						_readOnly = true;
						break;

					default:
						if (!File.Exists(_pathDb))
						{
							// Creation is attempted only with a script path; otherwise the file
							// stays missing, the connection string stays empty and nothing is
							// opened.
							DatabaseProvider.CreateDatabase(_pathDb, _pathScript);
						}
						if (File.Exists(_pathDb))
						{
							if (_readOnly)
							{
								// file cached db
								string file = Path.GetTempFileName();
								// Read-only on a local drive uses a temp copy too, so the project
								// file is never touched.
								File.Copy(_pathDb, file, true);
								_dbCon.ConnectionString = string.Format(SqlConFormat, file, pathTemp);
							}
							else
							{
								// native db
								_dbCon.ConnectionString = string.Format(SqlConFormat, _pathDb, pathTemp);
							}
						}
						break;
				}
				// An empty string means no usable file; the connection is left closed, which
				// IsOpen reports.
				if (!string.IsNullOrEmpty(_dbCon.ConnectionString))
				{
					_dbCon.Open();
					Full = false;
				}
			}
		}
		/// <summary>
		/// Close the database (may be reopened later).
		/// </summary>
		public void Close()
		{
			if (_dbCon.State == System.Data.ConnectionState.Open)
			{
				_dbCon.Close();
			}
			// Save runs after the connection is closed, so it takes the plain copy path instead of
			// reopening.
			Save();
			// Only the instance that created the lock deletes it; read-only instances leave
			// another client's lock in place.
			if (_allowNetwork && !_readOnly && !string.IsNullOrEmpty(_pathLock))
			{
				File.Delete(_pathLock);
			}
			// _dbCon.Database holds the opened file path; when it differs from the project path it
			// is a temp copy and is removed. This only works while the connection string is still
			// set.
			if (!string.IsNullOrEmpty(_pathDb) && !string.IsNullOrEmpty(_dbCon.Database) && _pathDb != _dbCon.Database)
			{
				File.Delete(_dbCon.Database);
			}
			Full = false;
		}

		/// <summary>
		/// Save any changes to the original project database.
		/// </summary>
		public void Save()
		{
			if (!ReferenceEquals(_dbCon, null) && !string.IsNullOrEmpty(_pathDb) && !string.IsNullOrEmpty(_dbCon.Database) && _modified)
			{
				// A database opened in place needs no copy; its changes are already in the project
				// file.
				if (_dbCon.Database != _pathDb)
				{
					if (_dbCon.State == System.Data.ConnectionState.Open)
					{
						// The connection is closed around the copy so the file is not held open
						// during it, then reopened.
						_dbCon.Close();
						File.Copy(_dbCon.Database, _pathDb, true);
						_dbCon.Open();
					}
					else
					{
						File.Copy(_dbCon.Database, _pathDb, true);
					}
					_modified = false;
				}
			}
		}

		/// <summary>
		/// Refresh the database by closing it and opening it again
		/// </summary>
		public void Refresh()
		{
			Close();
			Open();
		}

		/// <summary>
		/// The database connection.
		/// </summary>
		public SqlCeConnection Connection { get { return _dbCon; } }
		/// <summary>
		/// Define, that the current connection has modified data. Only when it is read/write.
		/// </summary>
		public void SetModified() { if (!_readOnly && (_dbCon.Database != _pathDb)) _modified = true; }
		/// <summary>
		/// Query, if the database connection was modified since the last save.
		/// </summary>
		/// <returns>True, if the data must be saved.</returns>
		public bool IsModified() { return _modified; }
		/// <summary>
		/// Query, if the database is open for reading and or writing.
		/// </summary>
		/// <returns>True, if some access is possible (at least reading).</returns>
		public bool IsOpen() { return _dbCon.State == System.Data.ConnectionState.Open; }
		/// <summary>
		/// Query, if the database is open for reading only, no write.
		/// </summary>
		/// <returns></returns>
		public bool IsOpenReadOnly() { return ((_dbCon.State == System.Data.ConnectionState.Open) && _readOnly); }

		/// <summary>
		/// Is the project is locked by another client?
		/// </summary>
		/// <returns>True, if another client has locked the project on the network.</returns>
		public bool IsLocked() { return File.Exists(_pathLock); }

		/// <summary>
		/// Flag, if all tables should be filled.
		/// </summary>
		public bool Full { get; set; }

		#region Static methods

		/// <summary>
		/// Create a new database with a script.
		/// </summary>
		/// <param name="db">Database file path.</param>
		/// <param name="script">database script file path.</param>
		public static void CreateDatabase(string db, string script)
		{
			// Does nothing when the file exists or no script is given; the caller detects failure
			// by checking for the file afterwards.
			if (!File.Exists(db) && !string.IsNullOrEmpty(script))
			{
				// create database file
				string connection = string.Format("Data Source={0}", db);

				using (SqlCeEngine engine = new SqlCeEngine(connection))
				{
					// Create the database
					engine.CreateDatabase();
				}
				// Execute the creation script
				DatabaseProvider.ExecuteScript(connection, script);
			}
		}

		/// <summary>
		/// Compress the database file.
		/// </summary>
		/// <param name="database">Database file path.</param>
		public static void CompressDatabase(string database)
		{
			string connection = string.Format("Data Source={0}", database);

			using (SqlCeEngine engine = new SqlCeEngine(connection))
			{
				// Compress the database
				engine.Compact(null);
			}
		}

		/// <summary>
		/// Execute sql script with data definition and data statements to connection.
		/// </summary>
		/// <param name="connection">Connection string.</param>
		/// <param name="script">SQL script file path.</param>
		public static void ExecuteScript(string connection, string script)
		{
			using (SqlCeConnection con = new SqlCeConnection(connection))
			{
				con.Open();

				DatabaseProvider.ExecuteScript(con, script);
			}
		}

		/// <summary>
		/// Execute sql script with data definition and data statements to connection.
		/// </summary>
		/// <param name="connection">Connection.</param>
		/// <param name="script">SQL script file path.</param>
		public static void ExecuteScript(SqlCeConnection connection, string script)
		{
			using (SqlCeCommand command = new SqlCeCommand())
			{
				command.Connection = connection;

				string[] lines = File.ReadAllLines(script);
				bool fLongterm = false;
				string longterm = string.Empty;

				foreach (string l in lines)
				{
					string line = l.Trim();
					// Everything after "--" is removed, even inside string literals.
					int c = line.IndexOf(SqlComment, System.StringComparison.Ordinal);
					if (c >= 0)
					{
						line = line.Substring(0, c).Trim();
					}
					if (!string.IsNullOrEmpty(line))
					{
						if (fLongterm)
						{
							// Lines are joined with a single space, so words split across
							// lines stay separate.
							longterm += " " + line;
							// A statement runs only once a line ends with ';'; trailing text with
							// no terminator at end of file is never executed.
							if (line.EndsWith(SqlTermChar.ToString(CultureInfo.InvariantCulture)))
							{
								command.CommandText = longterm;

								command.ExecuteNonQuery();
								longterm = string.Empty;
								fLongterm = false;
							}
						}
						else
						{
							if (!string.IsNullOrEmpty(line))
							{
								if (line.EndsWith(SqlTermChar.ToString(CultureInfo.InvariantCulture)))
								{
									command.CommandText = line;

									command.ExecuteNonQuery();
								}
								else
								{
									longterm = line;
									fLongterm = true;
								}
							}
						}
					}
				}
			}
		}

		#endregion

		/// <summary>
		/// Get the column count of a table.
		/// </summary>
		/// <param name="tableName">The table name.</param>
		/// <returns>The column count or -1 on error.</returns>
		public int GetColumnCount(string tableName)
		{
			// -1 means the query returned no row; a table that does not exist gives 0.
			int count = -1;

			using (SqlCeCommand cmd = new SqlCeCommand("SELECT count(*) FROM Information_Schema.Columns WHERE (TABLE_NAME = @nm)", _dbCon))
			{
				cmd.Parameters.AddWithValue("@nm", tableName);
				using (SqlCeDataReader rd = cmd.ExecuteReader())
				{
					if (rd.Read())
					{
						count = rd.GetInt32(0);
					}
				}
			}

			return count;
		}

		/// <summary>
		/// Add one column to an existing table.
		/// </summary>
		/// <param name="tableName">The name of the table.</param>
		/// <param name="columnName">The name of the column.</param>
		/// <param name="datatype">The data type of the column.</param>
		/// <param name="options">Additional options (Not NULL) etc.</param>
		public void AddColumn(string tableName, string columnName, string datatype, string options)
		{
			// Names and type are joined into the SQL text unescaped, so callers must pass valid
			// identifiers.
			using (SqlCeCommand cmd = new SqlCeCommand("ALTER TABLE " + tableName + " ADD COLUMN " + columnName + " " + datatype + " " + options, _dbCon))
			{
				cmd.ExecuteNonQuery();
				SetModified();
			}
		}

		#endregion

		#region Private data

		private const char SqlTermChar = ';';
		private const string SqlComment = "--";

		/// <summary>
		/// Max Database Size is in megabytes; temp files go to the user temp folder.
		/// </summary>
		private const string SqlConFormat = "Data Source={0};Persist Security Info=False;Max Database Size=2048;Temp Path={1}";
		private const string SqlConFormatRead = "Data Source={0};Persist Security Info=False;Max Database Size=2048;Temp Path={1}";

		private readonly string _pathDb;
		private readonly string _pathScript;
		private readonly string _pathLock;
		private readonly SqlCeConnection _dbCon;

		private readonly bool _allowNetwork;

		public const string DbConFormat = @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0};Mode=Share Deny None;";

		public const string DbaseConFormat = @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0};Mode=Share Deny None;Extended Properties=dBASE IV;";

		private bool _readOnly;
		private readonly bool _readOnlyRequested;
		private bool _modified;

		#endregion
	}
}
