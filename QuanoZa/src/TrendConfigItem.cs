/*
 * Holds one named trend viewer configuration and moves it to and from the Config table of a SQL
 * Server Compact database. Get(DbDataReader) and both Set overloads share one fixed column order:
 * id, name, version, force-update flag and time, six ARGB colours, time range, and an optional
 * unit-system byte. The connection-based methods build a command, position on a row and hand that
 * row to those mappers. Insert, Update and Rename write through updatable result sets. Equality
 * and hashing use only the name.
 */
using System.Text;
using System.Data.SqlServerCe;

using RAINBOWOBJECTHANDLERSRVLib ;

namespace QuanoZa
{
    public class TrendConfigItem
    {
        public string path ;
        public int id ;
        public string name ;
        public short version ;
        public bool forceupdate = false;
        public int forceupdatetime = 10;
        public ViewerConfiguration viewer ;
        public double timerange = 120.0;
        /// <summary>
        /// Keeps its default value when the table has no unit column.
        /// </summary>
        public RainbowUnitSystemType_t engunit ;

        public TrendConfigItem()
        {
            // Get assigns the viewer's colour properties directly, so viewer must already exist
            // before a row is read.
            viewer = new ViewerConfiguration();
        }

        public TrendConfigItem(TrendConfigItem i)
        {
            path = i.path ;
            id = i.id;
            name = i.name ;
            version = i.version ;
            forceupdate = i.forceupdate;
            forceupdatetime = i.forceupdatetime;
            // The viewer comes from Clone() rather than from the source's reference; the other
            // fields are values or strings.
            viewer = i.viewer.Clone() as ViewerConfiguration;
            timerange = i.timerange ;
            engunit = i.engunit ;
        }

        public void Get(System.Data.Common.DbDataReader rd)
        {
            // Columns are read by position. After timerange, i is 12, so engunit is read from
            // column 12 only when FieldCount is at least 13, and a table without that column still
            // loads.
            int i = 0;
            id = rd.GetInt32(i++);
            name = rd.GetString(i++);
            version = rd.GetInt16(i++);
            forceupdate = rd.GetBoolean(i++);
            forceupdatetime = rd.GetInt32(i++);
            // Colours are stored as signed ARGB ints; Set writes them back with ToArgb, the
            // inverse of FromArgb.
            viewer.BackgroundColor = System.Drawing.Color.FromArgb(rd.GetInt32(i++));
            viewer.DWBackColor = System.Drawing.Color.FromArgb(rd.GetInt32(i++));
            viewer.AuxLinesColor = System.Drawing.Color.FromArgb(rd.GetInt32(i++));
            viewer.OVBarsBackColor = System.Drawing.Color.FromArgb(rd.GetInt32(i++));
            viewer.OVBarsRangeColor = System.Drawing.Color.FromArgb(rd.GetInt32(i++));
            viewer.RulerColor = System.Drawing.Color.FromArgb(rd.GetInt32(i++));
            timerange = rd.GetDouble(i++);
            if (i < rd.FieldCount) engunit = (RainbowUnitSystemType_t)rd.GetByte(i++);
        }

        public void Set(SqlCeUpdatableRecord rec)
        {
            int i = 0;
            // Column 0, the id, is never written here; Insert reads it back after the row is
            // stored.
            i++;
            rec.SetString(i++, name);
            // Column 2, the version, is skipped as well, so Set leaves the stored version
            // unchanged.
            i++;
            rec.SetBoolean(i++, forceupdate);
            rec.SetInt32(i++, forceupdatetime);
            rec.SetInt32(i++, viewer.BackgroundColor.ToArgb());
            rec.SetInt32(i++, viewer.DWBackColor.ToArgb());
            rec.SetInt32(i++, viewer.AuxLinesColor.ToArgb());
            rec.SetInt32(i++, viewer.OVBarsBackColor.ToArgb());
            rec.SetInt32(i++, viewer.OVBarsRangeColor.ToArgb());
            rec.SetInt32(i++, viewer.RulerColor.ToArgb());
            rec.SetDouble(i++, timerange);
            // The unit byte is written only when the record has a thirteenth column, matching the
            // check in Get.
            if (i < rec.FieldCount) rec.SetByte(i++, (byte)engunit);
        }

        /// <summary>
        /// Uses the same column mapping as the overload above, applied to the current row of a
        /// result set; Update uses it to overwrite an existing row.
        /// </summary>
        public void Set(SqlCeResultSet rec)
        {
            int i = 0;
            i++;
            rec.SetString(i++, name);
            i++;
            rec.SetBoolean(i++, forceupdate);
            rec.SetInt32(i++, forceupdatetime);
            rec.SetInt32(i++, viewer.BackgroundColor.ToArgb());
            rec.SetInt32(i++, viewer.DWBackColor.ToArgb());
            rec.SetInt32(i++, viewer.AuxLinesColor.ToArgb());
            rec.SetInt32(i++, viewer.OVBarsBackColor.ToArgb());
            rec.SetInt32(i++, viewer.OVBarsRangeColor.ToArgb());
            rec.SetInt32(i++, viewer.RulerColor.ToArgb());
            rec.SetDouble(i++, timerange);
            if (i < rec.FieldCount) rec.SetByte(i++, (byte)engunit);
        }

        // get configuration by name, if name is empty, it uses first configuration
        public bool Get(SqlCeConnection con)
        {
            bool found = false;
            // With no name, the first row of the unfiltered query is loaded; otherwise only the
            // first row whose Name matches the parameter is loaded.
            if (string.IsNullOrEmpty(name))
            {
                using (SqlCeCommand cmd = new SqlCeCommand("SELECT * FROM Config", con))
                using (SqlCeDataReader rd = cmd.ExecuteReader())
                    if (rd.Read())
                    {
                        Get(rd);
                        found = true;

                    }
            }
            else
            {
                using (SqlCeCommand cmd = new SqlCeCommand("SELECT * FROM Config WHERE (Name = @nm)", con))
                {
                    cmd.Parameters.AddWithValue("@nm", name);
                    using (SqlCeDataReader rd = cmd.ExecuteReader())
                        if (rd.Read())
                        {
                            Get(rd);
                            found = true;
                        }
                }
            }

            // When no row is found, every field keeps its previous value.
            return found;
        }

        // get configuration by id
        public bool GetById(SqlCeConnection con)
        {
            bool found = false;
            using (SqlCeCommand cmd = new SqlCeCommand("SELECT * FROM Config WHERE (Id = @id)", con))
            {
                // Loads the first row whose Id equals this object's id.
                cmd.Parameters.AddWithValue("@id", id);
                using (SqlCeDataReader rd = cmd.ExecuteReader())
                    if (rd.Read())
                    {
                        Get(rd);
                        found = true;
                    }
            }
            return found;
        }

        // insert a new configuration
        // the id of this object is updated
        public void Insert(SqlCeConnection con)
        {
            using (SqlCeCommand cmd = new SqlCeCommand("Config", con))
            {
                // TableDirect opens the Config table itself, so the new record carries every
                // column in table order.
                cmd.CommandType = System.Data.CommandType.TableDirect;
                using (SqlCeResultSet rs = cmd.ExecuteResultSet(ResultSetOptions.Scrollable | ResultSetOptions.Updatable))
                {
                    SqlCeUpdatableRecord rec = rs.CreateRecord();
                    Set(rec);
                    rs.Insert(rec);

                    // fix the id
                    if (rs.ReadLast())
                        id = rs.GetInt32(0);
                }
            }
        }

        // update configuration by id
        public bool Update(SqlCeConnection con)
        {
            bool found = false;
            using (SqlCeCommand cmd = new SqlCeCommand("SELECT * FROM Config WHERE (Id = @id)", con))
            {
                cmd.Parameters.AddWithValue("@id", id);
                // The updatable result set lets Set overwrite the current row in place, and
                // rd.Update commits it. The method returns false when no row has this id.
                using (SqlCeResultSet rd = cmd.ExecuteResultSet(ResultSetOptions.Scrollable | ResultSetOptions.Updatable))
                    if (rd.Read())
                    {
                        Set(rd);
                        rd.Update();
                        found = true;
                    }
            }
            return found;
        }

        // rename this configuration
        public bool Rename(SqlCeConnection con, string strNewName)
        {
            bool found = Rename(con, name, strNewName);
            // The in-memory name changes only after the database rename has found a row.
            if (found) name = strNewName ;

            return found;
        }

        // rename configuration by name
        public static bool Rename(SqlCeConnection con, string strOldName, string strNewName)
        {
            bool found = false;
            using (SqlCeCommand cmd = new SqlCeCommand("SELECT * FROM Config WHERE (Name = @nm)", con))
            {
                cmd.Parameters.AddWithValue("@nm", strOldName);
                using (SqlCeResultSet rd = cmd.ExecuteResultSet(ResultSetOptions.Updatable))
                    if (rd.Read())
                    {
                        // Column 1 is Name, as the reading order in Get shows; only the first row
                        // with the old name is renamed.
                        rd.SetString(1, strNewName);
                        rd.Update();
                        found = true;
                    }
            }
            return found;
        }

        public override string ToString()
        {
            // Returns just the name.
            return name;
        }
        /// <summary>
        /// Two items are equal when their names match, whatever their ids. GetHashCode also hashes
        /// only the name, so the two stay consistent.
        /// </summary>
        public override bool Equals(object obj)
        {
            bool eq = false ;

            if(obj is TrendConfigItem)
            {
                TrendConfigItem t = obj as TrendConfigItem ;
                eq = this.name == t.name;
            }
            return eq ;
        }
        public override int GetHashCode()
        {
            return name.GetHashCode();
        }
    }
}
