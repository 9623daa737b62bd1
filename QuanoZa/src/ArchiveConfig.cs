/*
 * Keeps one named set of viewer colours and moves it to and from the Config table of a SQL Server
 * Compact database. Get(DbDataReader) and both Set overloads share one fixed column layout: Id,
 * Name, Version, then six colours stored as ARGB integers. The lookup methods fill the object from
 * the first matching row. Insert, Update and Rename write through updatable result sets and then
 * call db.SetModified. Equality and the hash code depend on Name alone.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlServerCe;
using System.Drawing;
using System.IO;

namespace QuanoZa
{
	internal class ArchiveConfig
	{
		private const string TableName = "Config";

		/// <summary>
		/// Stays -1 until Get copies it from a row or Insert reads back the key the database gave
		/// the new row.
		/// </summary>
		public int Id = -1;
		public string Name { get; private set; }

		public string Path;
		public short Version = 1;

		public ViewerConfiguration Viewer = new ViewerConfiguration();

		public ArchiveConfig() { }
		public ArchiveConfig(string config) => Name = config;
		public ArchiveConfig(string path, string config)
		{
			Path = path;
			Name = config;
		}

		/// <summary>
		/// Copies every field, but Viewer receives the object that Clone returns rather than the
		/// same reference, so later colour edits on either instance go to separate objects.
		/// </summary>
		public ArchiveConfig(ArchiveConfig i)
		{
			Path = i.Path;
			Id = i.Id;
			Name = i.Name;
			Version = i.Version;
			Viewer = i.Viewer.Clone() as ViewerConfiguration;
		}

		/// <summary>
		/// Reads columns by position, so the table layout must be 0 Id, 1 Name, 2 Version, and 3–8
		/// the background, DW back, aux line, OV bar back, OV bar range and ruler colours. Each
		/// colour is rebuilt from its integer with Color.FromArgb.
		/// </summary>
		public void Get(DbDataReader rd)
		{
			int n = 0;
			Id = rd.GetInt32(n++);
			Name = rd.GetString(n++);
			Version = rd.GetInt16(n++);
			Viewer.BackgroundColor = Color.FromArgb(rd.GetInt32(n++));
			Viewer.DWBackColor = Color.FromArgb(rd.GetInt32(n++));
			Viewer.AuxLinesColor = Color.FromArgb(rd.GetInt32(n++));
			Viewer.OVBarsBackColor = Color.FromArgb(rd.GetInt32(n++));
			Viewer.OVBarsRangeColor = Color.FromArgb(rd.GetInt32(n++));
			Viewer.RulerColor = Color.FromArgb(rd.GetInt32(n));
		}

		public void Set(SqlCeUpdatableRecord rec)
		{
			int n = 0;
			// Skips column 0 (Id) so the key column is never written, and Name goes into column 1
			// as Get expects.
			n++;
			rec.SetString(n++, Name);
			rec.SetInt16(n++, Version);
			rec.SetInt32(n++, Viewer.BackgroundColor.ToArgb());
			rec.SetInt32(n++, Viewer.DWBackColor.ToArgb());
			rec.SetInt32(n++, Viewer.AuxLinesColor.ToArgb());
			rec.SetInt32(n++, Viewer.OVBarsBackColor.ToArgb());
			rec.SetInt32(n++, Viewer.OVBarsRangeColor.ToArgb());
			rec.SetInt32(n, Viewer.RulerColor.ToArgb());
		}

		/// <summary>
		/// Writes the same layout into the current row of a result set; Update uses it before
		/// calling rs.Update.
		/// </summary>
		public void Set(SqlCeResultSet rec)
		{
			int n = 0;
			n++;
			rec.SetString(n++, Name);
			rec.SetInt16(n++, Version);
			rec.SetInt32(n++, Viewer.BackgroundColor.ToArgb());
			rec.SetInt32(n++, Viewer.DWBackColor.ToArgb());
			rec.SetInt32(n++, Viewer.AuxLinesColor.ToArgb());
			rec.SetInt32(n++, Viewer.OVBarsBackColor.ToArgb());
			rec.SetInt32(n++, Viewer.OVBarsRangeColor.ToArgb());
			rec.SetInt32(n, Viewer.RulerColor.ToArgb());
		}

		/// <summary>
		/// With no Name set, loads the first row the table returns. Otherwise it loads the first
		/// row whose Name matches. When no row is found it returns false and leaves every field
		/// unchanged.
		/// </summary>
		public bool Get(DatabaseProvider db)
		{
			bool ret = false;
			if (string.IsNullOrEmpty(Name))
			{
				using (SqlCeCommand cmd = new SqlCeCommand("SELECT * FROM " + TableName, db.Connection))
				using (SqlCeDataReader rdr = cmd.ExecuteReader())
				{
					if (rdr.Read())
					{
						Get(rdr);
						ret = true;
					}
				}
			}
			else
			{
				using (SqlCeCommand cmd = new SqlCeCommand("SELECT * FROM " + TableName + " WHERE (Name = @nm)", db.Connection))
				{
					cmd.Parameters.AddWithValue("@nm", Name);
					using (SqlCeDataReader rdr = cmd.ExecuteReader())
					{
						if (rdr.Read())
						{
							Get(rdr);
							ret = true;
						}
					}
				}
			}
			return ret;
		}

		public bool GetById(DatabaseProvider db)
		{
			bool ret = false;
			using (SqlCeCommand cmd = new SqlCeCommand("SELECT * FROM " + TableName + " WHERE (Id = @id)", db.Connection))
			{
				cmd.Parameters.AddWithValue("@id", Id);
				using (SqlCeDataReader rdr = cmd.ExecuteReader())
				{
					if (rdr.Read())
					{
						Get(rdr);
						ret = true;
					}
				}
			}
			return ret;
		}

		public void Insert(DatabaseProvider db)
		{
			using (SqlCeCommand cmd = new SqlCeCommand(TableName, db.Connection))
			{
				cmd.CommandType = CommandType.TableDirect;
				using (SqlCeResultSet rs = cmd.ExecuteResultSet(ResultSetOptions.Updatable | ResultSetOptions.Scrollable))
				{
					SqlCeUpdatableRecord rec = rs.CreateRecord();
					Set(rec);
					rs.Insert(rec, DbInsertOptions.PositionOnInsertedRow);
					// PositionOnInsertedRow leaves the result set on the new row, so column 0
					// holds the key the database just assigned.
					Id = rs.GetInt32(0);
					db.SetModified();
				}
			}
		}

		public bool Update(DatabaseProvider db)
		{
			bool ret = false;
			using (SqlCeCommand cmd = new SqlCeCommand("SELECT * FROM " + TableName + " WHERE (Id = @id)", db.Connection))
			{
				cmd.Parameters.AddWithValue("@id", Id);
				using (SqlCeResultSet rs = cmd.ExecuteResultSet(ResultSetOptions.Updatable | ResultSetOptions.Scrollable))
				{
					// When no row carries this Id, nothing is written and the method returns
					// false.
					if (rs.Read())
					{
						Set(rs);
						rs.Update();
						ret = true;
						db.SetModified();
					}
				}
			}
			return ret;
		}

		/// <summary>
		/// The in-memory Name changes only after the stored row was actually renamed, so a failed
		/// lookup leaves the object and the table in agreement.
		/// </summary>
		public bool Rename(DatabaseProvider db, string name)
		{
			bool ret = Rename(db, Name, name);
			if (ret) Name = name;
			return ret;
		}

		public static bool Rename(DatabaseProvider db, string oldName, string newName)
		{
			bool ret = false;
			using (SqlCeCommand cmd = new SqlCeCommand("SELECT * FROM " + TableName + " WHERE (Name = @nm)", db.Connection))
			{
				cmd.Parameters.AddWithValue("@nm", oldName);
				using (SqlCeResultSet rs = cmd.ExecuteResultSet(ResultSetOptions.Updatable))
				{
					if (rs.Read())
					{
						// Column 1 is Name in the layout shared with Get and Set.
						rs.SetString(1, newName);
						rs.Update();
						ret = true;
						db.SetModified();
					}
				}
			}
			return ret;
		}

		public override string ToString() => Name;
		public override bool Equals(object obj) => Equals(this, obj as ArchiveConfig);
		public override int GetHashCode() => Name.GetHashCode();

		/// <summary>
		/// Names are compared ordinally and case-sensitively. A null on either side gives false, so
		/// even two nulls are unequal.
		/// </summary>
		public static bool Equals(ArchiveConfig a, ArchiveConfig b)
		{
			if (ReferenceEquals(a, null) || ReferenceEquals(b, null)) return false;
			return ReferenceEquals(a, b) || string.Equals(a.Name, b.Name);
		}
	}
}
