/*
 * Reads, writes and renames trend configuration header rows in the Config table of a SQL Server
 * Compact database, one TrendConfig per row. Get(DbDataReader) and both Set overloads depend on a
 * fixed column order: Id, Name, Version, ForceUpdate, ForceUpdateTime, six colour columns,
 * TimeRange, then the optional EngUnit and FollowMode. CheckTable should run before the row
 * methods so that those two trailing columns exist. Equality and hashing use Name alone, so two
 * instances with different Ids but the same Name count as equal.
 */
using System;
using System.Data.Common;
using System.Data.SqlServerCe;
using System.Drawing;
using EvveDex;
using RAINBOWOBJECTHANDLERSRVLib;

namespace QuanoZa
{
    /// <summary>
    /// In-memory copy of one Config row plus its viewer colours; Id stays 0 until it is loaded or
    /// Insert reads back the generated key.
    /// </summary>
    internal class TrendConfig
    {
        public string Path;
        public int Id;
        public string Name;
        public short Version;
        public bool ForceUpdate;
        public int ForceUpdateTime = 10;// every sec
        public ViewerConfiguration Viewer;
        /// <summary>
        /// 2 * 60 evaluates to 120; loaded from and stored to the twelfth column (index 11).
        /// </summary>
        public double TimeRange = 2 * 60;
        public RainbowUnitSystemType_t EngUnit = RainbowUnitSystemType_t.RUST_Metric;// not stored in device
        // not stored in device
        public bool FollowMode = true;

        public TrendConfig()
        {
            Viewer = new ViewerConfiguration();
        }

        /// <summary>
        /// Copies every field; Viewer is rebuilt through ViewerConfiguration's copy constructor
        /// instead of sharing the source's reference.
        /// </summary>
        public TrendConfig(TrendConfig i)
        {
            Path = i.Path;
            Id = i.Id;
            Name = i.Name;
            Version = i.Version;
            ForceUpdate = i.ForceUpdate;
            ForceUpdateTime = i.ForceUpdateTime;
            // configuration of Viewer
            Viewer = new ViewerConfiguration(i.Viewer);
            TimeRange = i.TimeRange;
            EngUnit = i.EngUnit;
            FollowMode = i.FollowMode;
        }

        // header loading from database
        public void Get(DbDataReader rd)
        {
            // Positional reads, so the SELECT * column order of Config must match this sequence
            // exactly; a reordered table would load wrong fields or throw on a type mismatch.
            int pos = 0;
            Id = rd.GetInt32(pos++);
            Name = rd.GetString(pos++);
            Version = rd.GetInt16(pos++);
            ForceUpdate = rd.GetBoolean(pos++);
            ForceUpdateTime = rd.GetInt32(pos++);
            // Colours are kept as 32-bit ARGB integers and round-trip with ToArgb in Set.
            Viewer.BackgroundColor = Color.FromArgb(rd.GetInt32(pos++));
            Viewer.DWBackColor = Color.FromArgb(rd.GetInt32(pos++));
            Viewer.AuxLinesColor = Color.FromArgb(rd.GetInt32(pos++));
            Viewer.OVBarsBackColor = Color.FromArgb(rd.GetInt32(pos++));
            Viewer.OVBarsRangeColor = Color.FromArgb(rd.GetInt32(pos++));
            Viewer.RulerColor = Color.FromArgb(rd.GetInt32(pos++));
            TimeRange = rd.GetDouble(pos++);
            // A table with only the 12 base columns has no EngUnit, and the field keeps its
            // current value (Metric on a new instance).
            if (pos < rd.FieldCount)
            {
                EngUnit = (RainbowUnitSystemType_t)rd.GetByte(pos++);
            }
            // not in database - not loaded
            if (pos < rd.FieldCount)
            {
                // Fourteenth column (index 13); when absent FollowMode keeps its current value,
                // true on a new instance.
                FollowMode = rd.GetBoolean(pos);
            }
        }

        // header structure saving to database
        public void Set(SqlCeUpdatableRecord rec)
        {
            int pos = 0;
            // Column 0 is Id, which this method never writes; Insert reads the stored key back
            // after the row is added.
            ++pos;
            rec.SetString(pos++, Name);
            // Column 2 (Version) is skipped too, so the record keeps whatever value that column
            // already has.
            ++pos;
            rec.SetBoolean(pos++, ForceUpdate);
            rec.SetInt32(pos++, ForceUpdateTime);
            rec.SetInt32(pos++, Viewer.BackgroundColor.ToArgb());
            rec.SetInt32(pos++, Viewer.DWBackColor.ToArgb());
            rec.SetInt32(pos++, Viewer.AuxLinesColor.ToArgb());
            rec.SetInt32(pos++, Viewer.OVBarsBackColor.ToArgb());
            rec.SetInt32(pos++, Viewer.OVBarsRangeColor.ToArgb());
            rec.SetInt32(pos++, Viewer.RulerColor.ToArgb());
            rec.SetDouble(pos++, TimeRange);
            // The same FieldCount guards as Get keep writes within the record's columns on older
            // table layouts.
            if (pos < rec.FieldCount)
            {
                rec.SetByte(pos++, (byte)EngUnit);
            }
            // not in database - not stored
            if (pos < rec.FieldCount)
            {
                rec.SetBoolean(pos, FollowMode);
            }
        }

        // header structure saving to database
        public void Set(SqlCeResultSet rec)
        {
            // Same column layout as the record overload, applied to the current row of an
            // updatable result set; Update uses it before calling rs.Update.
            int pos = 0;
            ++pos;
            rec.SetString(pos++, Name);
            ++pos;
            rec.SetBoolean(pos++, ForceUpdate);
            rec.SetInt32(pos++, ForceUpdateTime);
            rec.SetInt32(pos++, Viewer.BackgroundColor.ToArgb());
            rec.SetInt32(pos++, Viewer.DWBackColor.ToArgb());
            rec.SetInt32(pos++, Viewer.AuxLinesColor.ToArgb());
            rec.SetInt32(pos++, Viewer.OVBarsBackColor.ToArgb());
            rec.SetInt32(pos++, Viewer.OVBarsRangeColor.ToArgb());
            rec.SetInt32(pos++, Viewer.RulerColor.ToArgb());
            rec.SetDouble(pos++, TimeRange);
            if (pos < rec.FieldCount)
            {
                rec.SetByte(pos++, (byte)EngUnit);
            }
            // not in database - not stored
            if (pos < rec.FieldCount)
            {
                rec.SetBoolean(pos, FollowMode);
            }
        }

        public static void CheckTable(DatabaseProvider db)
        {
            // Get reads 12 fixed columns, so fewer than 13 means EngUnit is missing; adding
            // EngUnit first places it at index 12 and FollowMode at index 13, matching the reader
            // and writers.
            if (db.GetColumnCount("Config") < 13)
            {
                db.AddColumn("Config", "EngUnit", "tinyint", "NOT NULL DEFAULT 0");
            }
            // 2018.07.07
            if (db.GetColumnCount("Config") < 14)
            {
                db.AddColumn("Config", "FollowMode", "bit", "NOT NULL DEFAULT 1");
            }
        }

        // just load the first header
        public bool Get(DatabaseProvider db)
        {
            bool res = false;
            // With no Name set, the first row the query returns is loaded; SELECT * has no ORDER
            // BY, so which row that is is not fixed.
            if (string.IsNullOrEmpty(Name))
            {
                const string sql = "SELECT * FROM Config";
                using (var cmd = new SqlCeCommand(sql, db.Connection))
                {
                    using (var rd = cmd.ExecuteReader())
                    {
                        if (rd.Read())
                        {
                            // When no row matches, the method returns false and leaves every field
                            // unchanged.
                            Get(rd);
                            res = true;
                        }
                    }
                }
            }
            else
            {
                const string sql = "SELECT * FROM Config WHERE (Name = @nm)";
                using (var cmd = new SqlCeCommand(sql, db.Connection))
                {
                    cmd.Parameters.AddWithValue("@nm", Name);
                    using (var rd = cmd.ExecuteReader())
                    {
                        if (rd.Read())
                        {
                            Get(rd);
                            res = true;
                        }
                    }
                }
            }
            return res;
        }

        /// <summary>
        /// Looks up by the current Id; returns false and changes nothing when no row has that Id.
        /// </summary>
        public bool GetById(DatabaseProvider db)
        {
            bool res = false;
            const string sql = "SELECT * FROM Config WHERE (Id = @id)";
            using (var cmd = new SqlCeCommand(sql, db.Connection))
            {
                cmd.Parameters.AddWithValue("@id", Id);
                using (var rd = cmd.ExecuteReader())
                {
                    if (rd.Read())
                    {
                        Get(rd);
                        res = true;
                    }
                }
            }
            return res;
        }

        public void Insert(DatabaseProvider db)
        {
            // TableDirect opens the whole Config table as an updatable result set; Scrollable lets
            // the reader stay on the inserted row so the new Id can be read back.
            using (var cmd = new SqlCeCommand("Config", db.Connection))
            {
                cmd.CommandType = System.Data.CommandType.TableDirect;
                using (var rs = cmd.ExecuteResultSet(ResultSetOptions.Updatable | ResultSetOptions.Scrollable))
                {
                    var r = rs.CreateRecord();
                    Set(r);
                    rs.Insert(r, DbInsertOptions.PositionOnInsertedRow);
                    // After inserting with PositionOnInsertedRow, the result set sits on the new
                    // row, so column 0 holds the generated identity.
                    Id = rs.GetInt32(0);
                    // Marks the database as changed after the insert; Update and Rename do the
                    // same on success.
                    db.SetModified();
                }
            }
        }

        /// <summary>
        /// Writes all stored fields except Id and Version to the row with this Id; returns false
        /// without touching the database when no such row exists.
        /// </summary>
        public bool Update(DatabaseProvider db)
        {
            bool res = false;
            const string strCmd = "SELECT * FROM Config WHERE (Id = @id)";
            using (var cmd = new SqlCeCommand(strCmd, db.Connection))
            {
                cmd.Parameters.AddWithValue("@id", Id);
                using (var rs = cmd.ExecuteResultSet(ResultSetOptions.Updatable | ResultSetOptions.Scrollable))
                {
                    if (rs.Read())
                    {
                        Set(rs);
                        rs.Update();
                        res = true;
                        db.SetModified();
                    }
                }
            }
            return res;
        }

        /// <summary>
        /// Renames by the current Name and updates the in-memory Name only if a row was found and
        /// changed.
        /// </summary>
        public bool Rename(DatabaseProvider db, string strNewName)
        {
            bool res = Rename(db, Name, strNewName);
            if (res)
            {
                Name = strNewName;
            }
            return res;
        }

        public static bool Rename(DatabaseProvider db, string strOldName, string strNewName)
        {
            bool res = false;
            const string strCmd = "SELECT * FROM Config WHERE (Name = @nm)";
            using (var cmd = new SqlCeCommand(strCmd, db.Connection))
            {
                cmd.Parameters.AddWithValue("@nm", strOldName);
                // Only the first row matching the old name is renamed; the new name is not checked
                // against existing rows.
                using (var rs = cmd.ExecuteResultSet(ResultSetOptions.Updatable))
                {
                    if (rs.Read())
                    {
                        // Column index 1 is Name in the layout Get reads.
                        rs.SetString(1, strNewName);
                        rs.Update();
                        res = true;
                        db.SetModified();
                    }
                }
            }
            return res;
        }

        public override string ToString()
        {
            return Name;
        }

        public override bool Equals(object obj)
        {
            // Any object that is not a TrendConfig becomes null here and therefore compares
            // unequal.
            return Equals(this, obj as TrendConfig);
        }

        public static bool Equals(TrendConfig a, TrendConfig b)
        {
            // A null on either side gives false, even when both are null.
            if (ReferenceEquals(a, null) || ReferenceEquals(b, null))
            {
                return false;
            }
            if (ReferenceEquals(a, b))
            {
                return true;
            }
            // Ordinal comparison of Name only; GetHashCode also uses Name, so equal instances hash
            // alike in dictionaries and sets.
            return string.Equals(a.Name, b.Name);
        }

        public override int GetHashCode()
        {
            return Name.GetHashCode();
        }
    }
}
