/*
 * Maps one row of the Value table. Insert writes a row through Set and stores the generated Id
 * back, while GetByIdDp and GetValues fill fresh instances through Get, one per row, in time
 * order. Time is kept only as an OLE automation double, and Time converts it back on each read.
 * Check, CheckValue and the two delete methods act on the table directly, with no instance state.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SqlServerCe;
using EvveDex;

namespace QuanoZa
{
    /// <summary>
    /// One recorded sample or state marker of a trend data point, stored in the Value table with
    /// its time as an OLE automation date.
    /// </summary>
    internal class TrendValue
    {
        private const string TableName = "Value";
        /// <summary>
        /// Stays -1 until Get loads a row or Insert reads back the generated identity.
        /// </summary>
        private long _id = -1;
        /// <summary>
        /// Raw stored form of State. The value constructors leave it at 0, which is the State = 0
        /// that Check and CheckValue treat as a real value row.
        /// </summary>
        private short _state;

        public TrendValue()
        {
        }

        public TrendValue(double value, DateTime time)
        {
            Value = value;
            TimeOle = time.ToOADate();
        }

        public TrendValue(double value, double time)
        {
            Value = value;
            TimeOle = time;
        }

        /// <summary>
        /// State rows keep Value at its default of 0.0; only the state and time carry meaning.
        /// </summary>
        public TrendValue(TrendValueState state, DateTime time)
        {
            State = state;
            TimeOle = time.ToOADate();
        }

        public TrendValue(TrendValueState state, double time)
        {
            State = state;
            TimeOle = time;
        }

        // structure loading from database
        public void Get(DbDataReader rd)
        {
            // Column order is Id, IdDP, Value, Time, State.
            int pos = 0;
            Id = rd.GetInt64(pos++);
            ++pos;// skip table link
            Value = rd.GetDouble(pos++);
            TimeOle = rd.GetDouble(pos++);
            // State is the last column, so pos is not advanced after it.
            _state = rd.GetInt16(pos);
        }

        // structure saving to database
        private void Set(SqlCeUpdatableRecord rec, int dp)
        {
            // Same column layout as Get, so the two must change together. The dp argument is
            // written into IdDP to link the row to its data point, because the instance holds no
            // link itself.
            int pos = 0;
            ++pos;// skip Id (set after execution)
            rec.SetInt32(pos++, dp);// related to datapoints
            rec.SetDouble(pos++, Value);
            rec.SetDouble(pos++, TimeOle);
            rec.SetInt16(pos, _state);
        }

        /// <summary>
        /// Gives the same rows and order as GetValues, but as an array. Both return an empty
        /// collection when the data point has no rows.
        /// </summary>
        public static TrendValue[] GetByIdDp(DatabaseProvider db, int id)
        {
            var list = new List<TrendValue>();
            // Sorting by time is required by the combined export, which scans every point's values
            // in one pass with a forward cursor.
            const string sql = "SELECT * FROM Value WHERE (IdDP = @id) ORDER BY Time;";
            using (var cmd = new SqlCeCommand(sql, db.Connection))
            {
                cmd.Parameters.AddWithValue("@id", id);
                using (var rd = cmd.ExecuteReader())
                {
                    while (rd.Read())
                    {
                        var item = new TrendValue();
                        item.Get(rd);
                        list.Add(item);
                    }
                }
            }
            return list.ToArray();
        }

        public static List<TrendValue> GetValues(DatabaseProvider db, int id)
        {
            var list = new List<TrendValue>();
            const string sql = "SELECT * FROM Value WHERE (IdDP = @id)  ORDER BY Time;";
            using (var cmd = new SqlCeCommand(sql, db.Connection))
            {
                cmd.Parameters.AddWithValue("@id", id);
                using (var rd = cmd.ExecuteReader())
                {
                    while (rd.Read())
                    {
                        var item = new TrendValue();
                        item.Get(rd);
                        list.Add(item);
                    }
                }
            }
            return list;
        }

        public void Insert(DatabaseProvider db, int dp)
        {
            using (var cmd = new SqlCeCommand(TableName, db.Connection))
            {
                cmd.CommandType = System.Data.CommandType.TableDirect;
                using (var rd = cmd.ExecuteResultSet(ResultSetOptions.Updatable | ResultSetOptions.Scrollable))
                {
                    var r = rd.CreateRecord();
                    Set(r, dp);
                    // PositionOnInsertedRow leaves the result set on the new row, so column 0 read
                    // next is the identity just generated.
                    rd.Insert(r, DbInsertOptions.PositionOnInsertedRow);
                    Id = rd.GetInt64(0);
                    db.SetModified();
                }
            }
        }

        public static bool Check(DatabaseProvider db, int idDp, DateTime dtTime)
        {
            // Matches on the exact OLE date double, so times are found only if they convert to the
            // same value. Only real values count, not state rows.
            const string sql = "SELECT '1' FROM Value WHERE (IdDP = @id) AND (Time = @dt) AND (State = 0)";
            using (var cmd = new SqlCeCommand(sql, db.Connection))
            {
                cmd.Parameters.AddWithValue("@id", idDp);
                cmd.Parameters.AddWithValue("@dt", dtTime.ToOADate());
                object retVal = cmd.ExecuteScalar();
                // ExecuteScalar yields null when no row matches; the selected constant is never
                // DBNull, so any non-null result means a match.
                return !ReferenceEquals(retVal, null);
            }
        }

        public static bool CheckValue(DatabaseProvider db, int idDp)
        {
            // Same as Check without the time filter: true once the data point has any value row at
            // all, whatever its time.
            const string sql = "SELECT '1' FROM Value WHERE (IdDP = @id) AND (State = 0)";
            using (var cmd = new SqlCeCommand(sql, db.Connection))
            {
                cmd.Parameters.AddWithValue("@id", idDp);
                object retVal = cmd.ExecuteScalar();
                return !ReferenceEquals(retVal, null);
            }
        }

        public bool Check(DatabaseProvider db, int idDp)
        {
            // Time converts TimeOle to a DateTime and Check turns it back with ToOADate, so the
            // query compares against this instance's stored double.
            return Check(db, idDp, Time);
        }

        public static int Delete(DatabaseProvider db, int idDp)
        {
            int res;
            const string sql = "DELETE FROM Value WHERE (IdDP = @id)";
            using (var cmd = new SqlCeCommand(sql, db.Connection))
            {
                cmd.Parameters.AddWithValue("@id", idDp);
                // Returns the number of rows removed, 0 when the data point had none. SetModified
                // is called either way.
                res = cmd.ExecuteNonQuery();
                db.SetModified();
            }
            return res;
        }

        public static void DeleteAll(DatabaseProvider db)
        {
            // delete
            const string sql1 = "DELETE FROM Value";
            using (var cmd = new SqlCeCommand(sql1, db.Connection))
            {
                // Every row goes, whatever its data point; no count is returned.
                cmd.ExecuteNonQuery();
            }
            // reset identity
            const string sql2 = "ALTER TABLE Value ALTER COLUMN Id IDENTITY (1,1);";
            using (var cmd = new SqlCeCommand(sql2, db.Connection))
            {
                cmd.ExecuteNonQuery();
            }
            db.SetModified();
        }

        public long Id
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }

        public DateTime Time
        {
            get
            {
                // For example, TimeOle 1.5 becomes 31 December 1899 at 12:00, because whole days
                // count from 30 December 1899 and the fraction is the time of day.
                return DateTime.FromOADate(TimeOle);
            }
        }

        public double TimeOle
        {
            get;
            // Set only by the constructors and Get, so a loaded or inserted value cannot be
            // changed in place.
            private set;
        }

        public double Value
        {
            get;
            private set;
        }

        public TrendValueState State
        {
            get
            {
                return (TrendValueState)_state;
            }
            set
            {
                // Narrowed to short so that it fits the SetInt16 and GetInt16 calls used for the
                // State column.
                _state = (short)value;
            }
        }
    }
}
