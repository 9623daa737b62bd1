// Stand-in for the COM interop assembly Interop.JRO (Microsoft Jet and Replication Objects,
// msjro.dll), which does not run here. It keeps the JetEngine / JetEngineClass names that the
// program creates and calls; CompactDatabase copies the source database file to the destination
// file named in the connection strings instead of compacting it through the Jet engine.
using System;
using System.IO;

namespace JRO
{
	/// <summary>
	/// Jet engine interface as the interop declares it (the members the program calls).
	/// </summary>
	public interface JetEngine
	{
		/// <summary>
		/// Compacts the database of the source connection into the database of the destination
		/// connection; the destination must not exist.
		/// </summary>
		void CompactDatabase(string SourceConnection, string Destconnection);
	}

	/// <summary>
	/// Creatable Jet engine class.
	/// </summary>
	public class JetEngineClass : JetEngine
	{
		public virtual void CompactDatabase(string SourceConnection, string Destconnection)
		{
			string source = DataSource(SourceConnection);
			string destination = DataSource(Destconnection);
			if (!File.Exists(source))
			{
				throw new FileNotFoundException("Could not find file '" + source + "'.", source);
			}
			if (File.Exists(destination))
			{
				throw new IOException("Database '" + destination + "' already exists.");
			}
			File.Copy(source, destination);
		}

		/// <summary>
		/// The file path of the "Data Source" entry of an OLE DB connection string.
		/// </summary>
		private static string DataSource(string connection)
		{
			foreach (string part in (connection ?? string.Empty).Split(';'))
			{
				int eq = part.IndexOf('=');
				if (eq > 0 && string.Equals(part.Substring(0, eq).Trim(), "Data Source", StringComparison.OrdinalIgnoreCase))
				{
					return part.Substring(eq + 1).Trim().Trim('"');
				}
			}
			throw new ArgumentException("The connection string has no Data Source.", "connection");
		}
	}
}
