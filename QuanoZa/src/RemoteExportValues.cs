/*
 * Maps three SQL Server Compact tables, TrendValue, Value and Status, to small record classes that
 * hold each row's key and payload but not its foreign keys, which callers pass in as arguments.
 * Reads run parameterized SELECT statements and build one object per row through Get, which reads
 * columns by position. Writes open the table directly as an updatable result set and fill a new
 * record through Set, leaving column 0 for the database to assign. Single-row Insert reads the
 * generated key back into Id; batch Insert leaves Id untouched. Value and Status rows take a long
 * trend-value key of the same type as TrendValue.Id, which single-row TrendValue.Insert fills in,
 * so that insert has to run before its values can be linked. Every insert and delete calls
 * db.SetModified afterwards.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Linq;

namespace QuanoZa
{
    /// <summary>
    /// Datenbanktabelle TrendValue.
    /// </summary>
    class ArchiveMultipleTrendValue
    {
        /// <summary>
        /// Used as the command text under CommandType.TableDirect, so it must be the bare table
        /// name, not SQL.
        /// </summary>
        const string TableName = "TrendValue";

        /// <summary>
        /// Primärschlüssel.
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// Zeitstempel.
        /// </summary>
        public DateTime Timestamp { get; set; }

        /// <summary>
        /// Sequenznummer.
        /// </summary>
        public uint SequenceNumber { get; set; }

        /// <summary>
        /// Id -1 marks an object that has not been stored; single-row Insert replaces it with the
        /// key the database generates.
        /// </summary>
        public ArchiveMultipleTrendValue()
        {
            Id = -1;
            Timestamp = DateTime.MinValue;
            SequenceNumber = 0;
        }

        /// <summary>
        /// Datenbankdatensatz holen
        /// </summary>
        /// <param name="reader">Datenleser</param>
        public void Get(System.Data.Common.DbDataReader reader)
        {
            // SELECT * FROM TrendValue ...
            //        Id    TrendId           Time SeqNo
            int si = 0;
            // Column layout read here: 0 Id, 1 trend key (skipped), 2 Time, 3 sequence number.
            // SELECT * returns columns in table order, so adding or reordering a table column
            // shifts every index below.
            Id = reader.GetInt64(si++);
            ++si; // TrendId
            // Time is kept as an OLE Automation date double, whole days plus a fraction of a day,
            // so 0.25 more means six hours later.
            Timestamp = DateTime.FromOADate(reader.GetDouble(si++));
            // The column is a 32-bit int, and Set stores the uint with an unchecked cast. Casting
            // back restores it: 3000000000 is stored as -1294967296 and read back as 3000000000.
            SequenceNumber = (uint)reader.GetInt32(si);
        }

        /// <summary>
        /// Datenbankdatensatz setzen
        /// </summary>
        /// <param name="rec">Schreibpuffer</param>
        /// <param name="trend">Id der zugehörigen Datenreihe</param>
        void Set(SqlCeUpdatableRecord rec, int trend)
        {
            // INSERT INTO TrendValue ...
            //        TrendId           Time SeqNo
            int si = 0;
            // Column 0 is left unset because the database assigns the key; Insert reads it back
            // from there.
            ++si;
            rec.SetInt32(si++, trend);
            // Check converts its time argument with the same ToOADate call, so a timestamp matches
            // only if it converts to exactly the same double.
            rec.SetDouble(si++, Timestamp.ToOADate());
            rec.SetInt32(si, (int)SequenceNumber);
        }

        /// <summary>
        /// Komplette Werteliste der Archivdaten laden.
        /// </summary>
        /// <param name="db">Datenbankzugriff</param>
        /// <returns>Werteliste</returns>
        public static List<ArchiveMultipleTrendValue> GetAll(DatabaseProvider db)
        {
            List<ArchiveMultipleTrendValue> dps = new List<ArchiveMultipleTrendValue>();
            // Loads every row of the table, across all trends, sorted by time only.
            using (var cmd = new SqlCeCommand("SELECT * FROM TrendValue ORDER BY Time;", db.Connection))
            {
                using (System.Data.Common.DbDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        var dp = new ArchiveMultipleTrendValue();
                        dp.Get(reader);
                        dps.Add(dp);
                    }
                }
            }
            return dps;
        }

        /// <summary>
        /// Werteliste zu einem Messpunkt holen
        /// </summary>
        /// <param name="db">Datenbankzugriff</param>
        /// <param name="trend">Datenreihe Id</param>
        /// <returns>Werteliste</returns>
        public static List<ArchiveMultipleTrendValue> GetByTrend(DatabaseProvider db, int trend)
        {
            List<ArchiveMultipleTrendValue> dps = new List<ArchiveMultipleTrendValue>();
            // Filters on the trend key column and sorts by time; returns an empty list when the
            // trend has no values.
            using (SqlCeCommand cmd = new SqlCeCommand("SELECT * FROM TrendValue WHERE (IdTrend = @id) ORDER BY Time;", db.Connection))
            {
                cmd.Parameters.AddWithValue("@id", trend);
                using (System.Data.Common.DbDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        var dp = new ArchiveMultipleTrendValue();
                        dp.Get(reader);
                        dps.Add(dp);
                    }
                }
            }
            return dps;
        }

        /// <summary>
        /// Einfügen eines neuen Messdatums.
        /// </summary>
        /// <param name="db">Datenbankzugriff</param>
        /// <param name="trend">Datenreihen Id</param>
        public void Insert(DatabaseProvider db, int trend)
        {
            // TableDirect opens the table itself instead of running a query, which is what
            // ExecuteResultSet needs to add rows.
            using (var cmd = new SqlCeCommand(TableName, db.Connection))
            {
                cmd.CommandType = System.Data.CommandType.TableDirect;
                // Updatable allows CreateRecord and Insert on the result set. Scrollable allows
                // the cursor to be moved onto the new row.
                using (var rs = cmd.ExecuteResultSet(ResultSetOptions.Updatable | ResultSetOptions.Scrollable))
                {
                    SqlCeUpdatableRecord rec = rs.CreateRecord();
                    Set(rec, trend);
                    // PositionOnInsertedRow moves the cursor onto the new row, so GetInt64(0)
                    // reads the key the database has just assigned.
                    rs.Insert(rec, DbInsertOptions.PositionOnInsertedRow);
                    Id = rs.GetInt64(0);
                    db.SetModified();
                }
            }
        }

        /// <summary>
        /// All rows go through one result set, which avoids reopening the table for each row. Plain
        /// Insert does not move the cursor, so the objects keep their previous Id. SetModified runs
        /// even when the sequence is empty.
        /// </summary>
        public static void Insert(DatabaseProvider db, int id, IEnumerable<ArchiveMultipleTrendValue> dps)
        {
            using (var cmd = new SqlCeCommand(TableName, db.Connection))
            {
                cmd.CommandType = System.Data.CommandType.TableDirect;
                using (var rs = cmd.ExecuteResultSet(ResultSetOptions.Updatable | ResultSetOptions.Scrollable))
                {
                    foreach (var dp in dps)
                    {
                        SqlCeUpdatableRecord rec = rs.CreateRecord();
                        dp.Set(rec, id);
                        rs.Insert(rec);
                    }
                    db.SetModified();
                }
            }
        }

        /// <summary>
        /// SELECT NULL gives DBNull.Value in the first cell when any row matches. ExecuteScalar
        /// returns a null reference only when no row matches, so the result is a pure existence
        /// test.
        /// </summary>
        public static bool Check(DatabaseProvider db, int trendvalue, int seqno)
        {
            bool ret;
            using (var cmd = new SqlCeCommand("SELECT NULL FROM TrendValue WHERE (IdTrend = @id) AND (SeqNumber = @sn)", db.Connection))
            {
                cmd.Parameters.AddWithValue("@id", trendvalue);
                cmd.Parameters.AddWithValue("@sn", seqno);
                object result = cmd.ExecuteScalar();
                // DBNull.Value is a real object, so a matching row still counts as found even
                // though its cell is NULL.
                ret = !ReferenceEquals(result, null);
            }
            return ret;
        }

        public static bool Check(DatabaseProvider db, int trendvalue, DateTime time)
        {
            bool ret;
            using (var cmd = new SqlCeCommand("SELECT NULL FROM TrendValue WHERE (IdTrend = @id) AND (Time = @dt)", db.Connection))
            {
                cmd.Parameters.AddWithValue("@id", trendvalue);
                // The time is converted the same way Set stores it. A timestamp that differs by a
                // fraction of a millisecond may still give a different double and no match.
                cmd.Parameters.AddWithValue("@dt", time.ToOADate());
                object result = cmd.ExecuteScalar();
                ret = !ReferenceEquals(result, null);
            }
            return ret;
        }

        public static bool Check(DatabaseProvider db, int trendvalue, DateTime time, uint seqno)
        {
            bool ret;
            // A row matches if either value agrees. For example, an existing row with sequence
            // number 7 at another time still makes this return true for seqno 7.
            using (var cmd = new SqlCeCommand("SELECT NULL FROM TrendValue WHERE (IdTrend = @id) AND ((Time = @dt) OR (SeqNumber = @sn))", db.Connection))
            {
                cmd.Parameters.AddWithValue("@id", trendvalue);
                cmd.Parameters.AddWithValue("@dt", time.ToOADate());
                // Cast to int so the parameter matches the signed form Set writes for large
                // sequence numbers.
                cmd.Parameters.AddWithValue("@sn", (int)seqno);
                object result = cmd.ExecuteScalar();
                ret = !ReferenceEquals(result, null);
            }
            return ret;
        }

        /// <summary>
        /// Checks by this object's Timestamp only; SequenceNumber is not compared.
        /// </summary>
        public bool Check(DatabaseProvider db, int trendvalue)
        {
            return Check(db, trendvalue, Timestamp);
        }

        /// <summary>
        /// Anzahl Messungen zu einem Messpunkt feststellen.
        /// </summary>
        /// <param name="db">Datenbankzugriff</param>
        /// <param name="trend">Datenreihe Id</param>
        /// <returns>Anzahl Datensätze oder -1 bei Fehler</returns>
        public static int CountOfValues(DatabaseProvider db, int trend)
        {
            // COUNT(*) always returns one row, so a trend without values gives 0. The -1 remains
            // only if ExecuteScalar returns a null reference.
            int nr = -1;
            using (var com = new SqlCeCommand("SELECT COUNT(*) FROM TrendValue WHERE (IdTrend = @id)", db.Connection))
            {
                com.Parameters.AddWithValue("@id", trend);
                object res = com.ExecuteScalar();
                if (!ReferenceEquals(res, null))
                {
                    // Convert.ToInt32 accepts whatever boxed numeric type the provider returns for
                    // COUNT(*).
                    nr = Convert.ToInt32(res);
                }
            }
            return nr;
        }

        /// <summary>
        /// Returns the number of rows removed; SetModified is called even when that is zero.
        /// </summary>
        public static int Delete(DatabaseProvider db, int trend)
        {
            int nr;
            using (var cmd = new SqlCeCommand("DELETE FROM TrendValue WHERE (IdTrend = @id)", db.Connection))
            {
                cmd.Parameters.AddWithValue("@id", trend);
                nr = cmd.ExecuteNonQuery();
                db.SetModified();
            }
            return nr;
        }
    }

    /// <summary>
    /// Datenbanktabelle Value
    /// </summary>
    class ArchiveMultipleValue
    {
        /// <summary>
        /// Table name for TableDirect access in both Insert methods.
        /// </summary>
        const string TableName = "Value";

        /// <summary>
        /// Primärschlüssel.
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// Messwert.
        /// </summary>
        public double Value { get; set; }

        /// <summary>
        /// Id -1 until single-row Insert stores the generated key.
        /// </summary>
        public ArchiveMultipleValue()
        {
            Id = -1;
            Value = 0;
        }

        /// <summary>
        /// Datenbankdatensatz holen
        /// </summary>
        /// <param name="reader">Datenleser</param>
        public void Get(System.Data.Common.DbDataReader reader)
        {
            // SELECT * FROM Value ...
            //      DatapointId    TrendId Value
            int si = 0;
            // Column layout: 0 Id, 1 datapoint key, 2 trend-value key, 3 measured value. Both keys
            // are skipped, so the object holds only Id and Value.
            Id = reader.GetInt64(si++);
            ++si; // DatapointId
            ++si; // TrendId
            Value = reader.GetDouble(si);
        }

        /// <summary>
        /// Datenbankdatensatz setzen
        /// </summary>
        /// <param name="rec">Schreibpuffer</param>
        /// <param name="datapoint">Id des zugehörigen Datenpunkts</param>
        /// <param name="trendvalue">Id des zugehörigen Messdatums</param>
        void Set(SqlCeUpdatableRecord rec, int datapoint, long trendvalue)
        {
            // INSERT INTO Value ...
            //      DatapointId    TrendValue Value
            int si = 0;
            // Column 0 is left to the database, which generates the key.
            ++si;
            rec.SetInt32(si++, datapoint);
            // The trend-value key is written as Int64, matching the long Id of a TrendValue row.
            rec.SetInt64(si++, trendvalue);
            rec.SetDouble(si, Value);
        }

        /// <summary>
        /// Werteliste zu einer Datenreihe holen.
        /// </summary>
        /// <param name="db">Datenbankzugriff</param>
        /// <param name="datapoint">Datenreihen Id</param>
        /// <param name="trendvalue">Id des zugehörigen Messdatums</param>
        /// <returns>Werteliste</returns>
        public static List<ArchiveMultipleValue> GetValues(DatabaseProvider db, int datapoint, long trendvalue)
        {
            List<ArchiveMultipleValue> dvs = new List<ArchiveMultipleValue>();
            // No ORDER BY here, so rows come back in whatever order the engine returns them.
            using (SqlCeCommand com = new SqlCeCommand("SELECT * FROM Value WHERE (IdDatapoint = @dp) AND (IdTrendValue = @tv)", db.Connection))
            {
                com.Parameters.AddWithValue("@dp", datapoint);
                com.Parameters.AddWithValue("@tv", trendvalue);
                using (System.Data.Common.DbDataReader reader = com.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        var dv = new ArchiveMultipleValue();
                        dv.Get(reader);
                        dvs.Add(dv);
                    }
                }
            }
            return dvs;
        }

        /// <summary>
        /// Werteliste zu einer Datenreihe holen unabhängig vom Messpunkt.
        /// </summary>
        /// <param name="db">Datenbankzugriff</param>
        /// <param name="trendvalue">Id des zugehörigen Messdatums</param>
        /// <returns>Werteliste</returns>
        public static List<ArchiveMultipleValue> GetValues(DatabaseProvider db, long trendvalue)
        {
            List<ArchiveMultipleValue> dvs = new List<ArchiveMultipleValue>();
            // The join is used only to sort by the datapoint's TrendIndex; v.* keeps the column
            // layout Get expects. Value rows whose datapoint has no Datapoint row are left out by
            // the inner join.
            using (SqlCeCommand com = new SqlCeCommand("SELECT v.* FROM Value v INNER JOIN Datapoint d ON v.IdDatapoint = d.Id WHERE (v.IdTrendValue = @tv) ORDER BY d.TrendIndex", db.Connection))
            {
                com.Parameters.AddWithValue("@tv", trendvalue);
                using (System.Data.Common.DbDataReader reader = com.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        var dv = new ArchiveMultipleValue();
                        dv.Get(reader);
                        dvs.Add(dv);
                    }
                }
            }
            return dvs;
        }

        /// <summary>
        /// Einfügen neuer Datenreihenwerte.
        /// </summary>
        /// <param name="trendvalue">Messdatums Id</param>
        public void Insert(DatabaseProvider db, int datapoint, long trendvalue)
        {
            using (var cmd = new SqlCeCommand(TableName, db.Connection))
            {
                cmd.CommandType = System.Data.CommandType.TableDirect;
                using (var rs = cmd.ExecuteResultSet(ResultSetOptions.Updatable | ResultSetOptions.Scrollable))
                {
                    SqlCeUpdatableRecord rec = rs.CreateRecord();
                    Set(rec, datapoint, trendvalue);
                    // The cursor is positioned on the new row so that column 0 holds its generated
                    // key.
                    rs.Insert(rec, DbInsertOptions.PositionOnInsertedRow);
                    Id = rs.GetInt64(0);
                    db.SetModified();
                }
            }
        }

        /// <summary>
        /// Writes all values under the same datapoint and trend-value keys through one result set.
        /// Their Id properties are not updated.
        /// </summary>
        public static void Insert(DatabaseProvider db, int datapoint, long trendvalue, IEnumerable<ArchiveMultipleValue> dvs)
        {
            using (var cmd = new SqlCeCommand(TableName, db.Connection))
            {
                cmd.CommandType = System.Data.CommandType.TableDirect;
                using (var rs = cmd.ExecuteResultSet(ResultSetOptions.Updatable | ResultSetOptions.Scrollable))
                {
                    foreach (var dv in dvs)
                    {
                        SqlCeUpdatableRecord rec = rs.CreateRecord();
                        dv.Set(rec, datapoint, trendvalue);
                        rs.Insert(rec);
                    }
                    db.SetModified();
                }
            }
        }

        /// <summary>
        /// Removes all values of one datapoint and returns how many rows were deleted.
        /// </summary>
        public static int Delete(DatabaseProvider db, int datapoint)
        {
            int nr;
            using (var cmd = new SqlCeCommand("DELETE FROM Value WHERE (IdDatapoint = @id)", db.Connection))
            {
                cmd.Parameters.AddWithValue("@id", datapoint);
                nr = cmd.ExecuteNonQuery();
                db.SetModified();
            }
            return nr;
        }

        public static int DeleteByTrend(DatabaseProvider db, int trend)
        {
            // Each datapoint returned for the trend is deleted with its own statement and its own
            // SetModified call. Sum adds the per-datapoint counts and gives 0 for an empty list;
            // for example, 3 and 5 rows give 8.
            List<ArchiveMultipleDatapoint> dps = ArchiveMultipleDatapoint.GetByTrend(db, trend);
            return dps.Sum(md => Delete(db, md.Id));
        }
    }

    /// <summary>
    /// Datenbanktabelle Status
    /// </summary>
    class ArchiveMultipleStatus
    {
        /// <summary>
        /// Table name for TableDirect access in both Insert methods.
        /// </summary>
        const string TableName = "Status";

        /// <summary>
        /// Primärschlüssel.
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// Statuswert.
        /// </summary>
        public Int16 Status { get; set; }

        /// <summary>
        /// Messwert.
        /// </summary>
        public double Value { get; set; }

        /// <summary>
        /// Id -1 until single-row Insert reads back the generated key.
        /// </summary>
        public ArchiveMultipleStatus()
        {
            Id = -1;
            Status = 0;
            Value = 0;
        }

        /// <summary>
        /// Datenbankdatensatz holen
        /// </summary>
        /// <param name="reader">Datenleser</param>
        public void Get(System.Data.Common.DbDataReader reader)
        {
            // SELECT * FROM Status ...
            //      TrendId    TrendValueId Status Value
            int si = 0;
            // Column layout: 0 Id, 1 trend key, 2 trend-value key, 3 Status as a 16-bit integer, 4
            // Value. The getter must match the column type, which is why GetInt16 is used.
            Id = reader.GetInt64(si++);
            ++si; // TrendId
            ++si; // TrendValueId
            Status = reader.GetInt16(si++);
            Value = reader.GetDouble(si);
        }

        /// <summary>
        /// Datenbankdatensatz setzen
        /// </summary>
        /// <param name="rec">Schreibpuffer</param>
        /// <param name="trend">Id der zugehörigen Datenreihe</param>
        /// <param name="trendvalue">Id des zugehörigen Messdatums</param>
        void Set(SqlCeUpdatableRecord rec, int trend, long trendvalue)
        {
            // INSERT INTO Status ...
            //      TrendId    TrendValue Status Value
            int si = 0;
            // Column 0 is left for the database. The key passed as the first argument goes into
            // column 1 and the trend-value key into column 2.
            ++si;
            rec.SetInt32(si++, trend);
            rec.SetInt64(si++, trendvalue);
            rec.SetInt16(si++, Status);
            rec.SetDouble(si, Value);
        }

        /// <summary>
        /// Zustandsinformation zu einem Messpunkt holen.
        /// </summary>
        /// <param name="db">Datenbankzugriff</param>
        /// <param name="trend">Datenreihe Id</param>
        /// <param name="trendvalue">Id des Messdatums</param>
        /// <returns>Zustandsliste</returns>
        public static List<ArchiveMultipleStatus> GetStatus(DatabaseProvider db, int trend, long trendvalue)
        {
            // Filters by both trend key and trend-value key without sorting. The result is empty
            // when no status rows exist for that pair.
            List<ArchiveMultipleStatus> stati = new List<ArchiveMultipleStatus>();
            // SELECT * FROM Status ...
            using (SqlCeCommand com = new SqlCeCommand("SELECT * FROM Status WHERE (IdTrend = @tn) AND (IdTrendValue = @tv)", db.Connection))
            {
                com.Parameters.AddWithValue("@tn", trend);
                com.Parameters.AddWithValue("@tv", trendvalue);
                using (System.Data.Common.DbDataReader reader = com.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        var s = new ArchiveMultipleStatus();
                        s.Get(reader);
                        stati.Add(s);
                    }
                }
            }
            return stati;
        }

        /// <summary>
        /// Einfügen neuer Zustandswerte.
        /// </summary>
        /// <param name="db">Datenbankzugriff</param>
        /// <param name="datapoint">Datenpunkt Id</param>
        /// <param name="trendvalue">Id des Messdatums</param>
        public void Insert(DatabaseProvider db, int datapoint, long trendvalue)
        {
            using (var cmd = new SqlCeCommand(TableName, db.Connection))
            {
                cmd.CommandType = System.Data.CommandType.TableDirect;
                using (var rs = cmd.ExecuteResultSet(ResultSetOptions.Updatable | ResultSetOptions.Scrollable))
                {
                    SqlCeUpdatableRecord rec = rs.CreateRecord();
                    Set(rec, datapoint, trendvalue);
                    // Positioning on the inserted row lets GetInt64(0) read the key just
                    // generated.
                    rs.Insert(rec, DbInsertOptions.PositionOnInsertedRow);
                    Id = rs.GetInt64(0);
                    db.SetModified();
                }
            }
        }

        /// <summary>
        /// Batch form: all status rows share the same two keys, are written through one result set,
        /// and keep their previous Id.
        /// </summary>
        public static void Insert(DatabaseProvider db, int datapoint, long trendvalue, IEnumerable<ArchiveMultipleStatus> dss)
        {
            using (var cmd = new SqlCeCommand(TableName, db.Connection))
            {
                cmd.CommandType = System.Data.CommandType.TableDirect;
                using (var rs = cmd.ExecuteResultSet(ResultSetOptions.Updatable | ResultSetOptions.Scrollable))
                {
                    foreach (var ds in dss)
                    {
                        SqlCeUpdatableRecord rec = rs.CreateRecord();
                        ds.Set(rec, datapoint, trendvalue);
                        rs.Insert(rec);
                    }
                    db.SetModified();
                }
            }
        }

        /// <summary>
        /// Deletes every status row whose trend key matches and returns the count. SetModified is
        /// called even when nothing was removed.
        /// </summary>
        public static int Delete(DatabaseProvider db, int trend)
        {
            int nr;
            using (var cmd = new SqlCeCommand("DELETE FROM Status WHERE (IdTrend = @id)", db.Connection))
            {
                cmd.Parameters.AddWithValue("@id", trend);
                nr = cmd.ExecuteNonQuery();
                db.SetModified();
            }
            return nr;
        }
    }
}
