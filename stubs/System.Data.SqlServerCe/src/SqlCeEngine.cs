// Part of the stand-in for Microsoft SQL Server Compact (System.Data.SqlServerCe): creates and
// compacts database files, which are SQLite databases here.
using System.Data.Common;
using System.Globalization;
using System.IO;
using System.Linq;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
	/// <summary>
	/// Database file operations.
	/// </summary>
	public sealed class SqlCeEngine : IDisposable
	{
		private readonly string _dataSource;

		public SqlCeEngine(string connectionString)
		{
			var builder = new DbConnectionStringBuilder();
			builder.ConnectionString = connectionString ?? string.Empty;
			object value;
			_dataSource = builder.TryGetValue("Data Source", out value) ? Convert.ToString(value, CultureInfo.InvariantCulture) : string.Empty;
		}

		/// <summary>
		/// Creates the empty database file; it must not exist.
		/// </summary>
		public void CreateDatabase()
		{
			if (string.IsNullOrEmpty(_dataSource))
			{
				throw new InvalidOperationException("The connection string has no Data Source.");
			}
			if (File.Exists(NativePath(_dataSource)))
			{
				throw new SqlCeException("The database file already exists. [ Data Source = " + _dataSource + " ]", null);
			}
			var builder = new SqliteConnectionStringBuilder();
			builder.DataSource = NativePath(_dataSource);
			builder.Pooling = false;
			try
			{
				using (var connection = new SqliteConnection(builder.ConnectionString))
				{
					connection.Open();
					using (SqliteCommand cmd = connection.CreateCommand())
					{
						// Writes the database header, so the file is a database from the start.
						cmd.CommandText = "PRAGMA user_version = 1; PRAGMA user_version = 0;";
						cmd.ExecuteNonQuery();
					}
				}
			}
			catch (SqliteException ex)
			{
				throw new SqlCeException(ex.Message + " [ Data Source = " + _dataSource + " ]", ex);
			}
		}

		/// <summary>
		/// Reclaims the free space of the database file; with a connection string, into that file.
		/// </summary>
		public void Compact(string connectionString)
		{
			var builder = new SqliteConnectionStringBuilder();
			builder.DataSource = NativePath(_dataSource);
			builder.FailIfMissing = true;
			builder.Pooling = false;
			string destination = string.IsNullOrEmpty(connectionString) ? null : new SqlCeEngine(connectionString)._dataSource;
			try
			{
				using (var connection = new SqliteConnection(builder.ConnectionString))
				{
					connection.Open();
					using (SqliteCommand cmd = connection.CreateCommand())
					{
						if (string.IsNullOrEmpty(destination))
						{
							cmd.CommandText = "VACUUM;";
						}
						else
						{
							cmd.CommandText = "VACUUM INTO @file;";
							cmd.Parameters.Add(new SqliteParameter("@file", NativePath(destination)));
						}
						cmd.ExecuteNonQuery();
					}
				}
			}
			catch (SqliteException ex)
			{
				throw new SqlCeException(ex.Message + " [ Data Source = " + _dataSource + " ]", ex);
			}
		}

		public void Dispose()
		{
		}

		/// <summary>
		/// The path as the native SQLite library must be given it where '/' separates: '\' as
		/// separator, and each existing part as the file system spells it (the program's paths
		/// may differ in case, which Mono's path mapping allows for managed file access).
		/// </summary>
		internal static string NativePath(string path)
		{
			if (Path.DirectorySeparatorChar != '/' || string.IsNullOrEmpty(path)) return path;
			string[] parts = path.Replace('\\', '/').Split('/');
			string result = parts[0].Length == 0 ? "/" : parts[0];
			for (int i = 1; i < parts.Length; i++)
			{
				string part = parts[i];
				if (part.Length == 0) continue;
				string candidate = Path.Combine(result, part);
				if (!File.Exists(candidate) && !Directory.Exists(candidate) && Directory.Exists(result))
				{
					string match = Directory.EnumerateFileSystemEntries(result)
						.FirstOrDefault(e => string.Equals(Path.GetFileName(e), part, StringComparison.OrdinalIgnoreCase));
					if (match != null) candidate = match;
				}
				result = candidate;
			}
			return result;
		}
	}
}
