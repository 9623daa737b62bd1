/*
 * Maps rows of the Datapoint table, each of which ties one object member (object type, unique id
 * and member id) to a trend at position TrendIndex. Get reads the columns by position. Of the two
 * Set overloads, the insert one also writes the owning trend id into column 1, while the update
 * one skips columns 0 and 1, so an update never moves a row to another trend. Unsigned fields are
 * stored in signed columns by casting, and the queries cast their parameters the same way so that
 * comparisons match the stored values. Static helpers list, count and delete the datapoints of one
 * trend, and every writing method calls db.SetModified.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlServerCe;
using System.Linq;
using System.Text;

namespace QuanoZa {
    internal class ArchiveMultipleDatapoint {
        private const string TableName = "Datapoint";

        public int Id { get; set; }

        public int TrendId { get; set; }

        public string Description { get; set; }

        public short TrendIndex { get; set; }

        public ushort ObjectType { get; set; }

        public uint ObjectUniqueId { get; set; }

        public ushort MemberId { get; set; }

        public ArchiveMultipleTrend Trend { get; set; }

        /// <summary>
        /// The setter copies the three parts into their separate fields, so ObjectType,
        /// ObjectUniqueId and MemberId are the only storage behind this property.
        /// </summary>
        public EvveDex.ObjectId ObjectId {
            get { return new EvveDex.ObjectId(this.ObjectType, this.ObjectUniqueId, this.MemberId); }
            set {
                this.ObjectType = value.Type;
                this.ObjectUniqueId = value.UniqueId;
                this.MemberId = value.MemberId;
            }
        }

        /// <summary>
        /// Packs ObjectType (2 bytes), ObjectUniqueId (4 bytes) and MemberId (2 bytes) in that
        /// order, in the machine byte order used by BitConverter. The resulting 8 bytes encode to a
        /// 12-character Base64 string.
        /// </summary>
        public string Base64 {
            get {
                List<byte> ls = new List<byte>(16);
                ls.AddRange(BitConverter.GetBytes(this.ObjectType));
                ls.AddRange(BitConverter.GetBytes(this.ObjectUniqueId));
                ls.AddRange(BitConverter.GetBytes(this.MemberId));
                return Convert.ToBase64String(ls.ToArray());
            }
        }

        /// <summary>
        /// Id -1 and TrendIndex -1 mark a datapoint that is neither stored nor placed in a trend.
        /// </summary>
        private void Reset() {
            this.Id = -1;
            this.TrendId = 0;
            this.TrendIndex = -1;
            this.ObjectType = 0;
            this.ObjectUniqueId = 0;
            this.MemberId = 0;
        }

        public ArchiveMultipleDatapoint() {
            this.Reset();
        }

        public ArchiveMultipleDatapoint(EvveDex.ObjectId obj) {
            this.Reset();
            this.ObjectType = obj.Type;
            this.ObjectUniqueId = obj.UniqueId;
            this.MemberId = obj.MemberId;
        }

        /// <summary>
        /// Метод является переопределением метода, реализованного в базовом классе <see cref="Object"/>.
        /// </summary>
        /// <param name="obj">Объект типа <see cref="Object"/>, с которым производится сравнение.</param>
        /// <returns>Значение <c>true</c>, если объекты равны, иначе значение <c>false</c>.</returns>
        public override bool Equals(object obj) {
            return Equals(this, obj as ArchiveMultipleDatapoint);
        }

        /// <summary>
        /// Compares only the object identity and ignores Id, TrendId, TrendIndex and Description,
        /// so datapoints in different trends that point at the same member are equal. GetHashCode
        /// hashes the same three fields to stay consistent with this.
        /// </summary>
        public static bool Equals(ArchiveMultipleDatapoint a, ArchiveMultipleDatapoint b) {
            if (object.ReferenceEquals(a, null) || object.ReferenceEquals(b, null))
                return false;
            if (object.ReferenceEquals(a, b))
                return true;
            return (a.ObjectType == b.ObjectType) && (a.ObjectUniqueId == b.ObjectUniqueId) && (a.MemberId == b.MemberId);
        }

        public override int GetHashCode() {
            return EvveDex.Functions.GetHashCode(0, this.ObjectType, this.ObjectUniqueId, this.MemberId);
        }

        /// <summary>
        /// The casts undo the signed storage: an ObjectType of 65535 is stored as short -1, and
        /// (ushort)-1 turns it back into 65535. The db argument is not used here.
        /// </summary>
        public void Get(DatabaseProvider db, DbDataReader reader) {
            int c = 0;
            this.Id = reader.GetInt32(c++);
            this.TrendId = reader.GetInt32(c++);
            this.Description = reader.GetString(c++);
            this.TrendIndex = reader.GetInt16(c++);
            this.ObjectType = (ushort)reader.GetInt16(c++);
            this.ObjectUniqueId = (uint)reader.GetInt32(c++);
            this.MemberId = (ushort)reader.GetInt16(c);
        }

        /// <summary>
        /// Skips columns 0 (Id) and 1 (IdTrend), so Update rewrites the description, position and
        /// object identity but keeps the row's key and trend.
        /// </summary>
        public void Set(SqlCeResultSet res) {
            int c = 0;
            c++; c++;
            res.SetString(c++, this.Description);
            res.SetInt16(c++, this.TrendIndex);
            res.SetInt16(c++, (short)this.ObjectType);
            res.SetInt32(c++, (int)this.ObjectUniqueId);
            res.SetInt16(c, (short)this.MemberId);
        }

        /// <summary>
        /// Skips only the identity column 0. The trend id comes from the argument rather than from
        /// TrendId, and Insert does not change TrendId.
        /// </summary>
        public void Set(SqlCeUpdatableRecord res, int trend) {
            int c = 0;
            c++;
            res.SetInt32(c++, trend);
            res.SetString(c++, this.Description);
            res.SetInt16(c++, this.TrendIndex);
            res.SetInt16(c++, (short)this.ObjectType);
            res.SetInt32(c++, (int)this.ObjectUniqueId);
            res.SetInt16(c, (short)this.MemberId);
        }

        /// <summary>
        /// Parameters are cast to the same signed types that Set writes, so an unsigned value above
        /// the signed range still matches its stored form.
        /// </summary>
        public bool GetByObjectId(DatabaseProvider db, int trend) {
            bool rc = false;
            using (SqlCeCommand cmd = new SqlCeCommand("SELECT * FROM Datapoint WHERE (IdTrend = @td) AND (ObjectType = @ot) AND (UniqueId = @ui) AND (MemberId = @mi)", db.Connection)) {
                cmd.Parameters.AddWithValue("@td", trend);
                cmd.Parameters.AddWithValue("@ot", (short)this.ObjectType);
                cmd.Parameters.AddWithValue("@ui", (int)this.ObjectUniqueId);
                cmd.Parameters.AddWithValue("@mi", (short)this.MemberId);
                using (SqlCeDataReader rd = cmd.ExecuteReader()) {
                    if (rd.Read()) {
                        this.Get(db, rd);
                        rc = true;
                    }
                }
            }
            return rc;
        }

        /// <summary>
        /// ExecuteScalar returns null when no row matches. The selected literal is never NULL, so
        /// any match yields a non-null object and a result of true.
        /// </summary>
        public bool CheckObjectId(DatabaseProvider db, int trend) {
            bool rc;
            using (SqlCeCommand cmd = new SqlCeCommand("SELECT '1' FROM Datapoint WHERE (IdTrend = @td) AND (ObjectType = @ot) AND (UniqueId = @ui) AND (MemberId = @mi)", db.Connection)) {
                cmd.Parameters.AddWithValue("@td", trend);
                cmd.Parameters.AddWithValue("@ot", (short)this.ObjectType);
                cmd.Parameters.AddWithValue("@ui", (int)this.ObjectUniqueId);
                cmd.Parameters.AddWithValue("@mi", (short)this.MemberId);
                object obj = cmd.ExecuteScalar();
                rc = !object.ReferenceEquals(obj, null);
            }
            return rc;
        }

        /// <summary>
        /// COUNT(*) returns a row even for a trend with no datapoints, giving 0. The method returns
        /// -1 only if the scalar comes back null.
        /// </summary>
        public static int Count(DatabaseProvider db, int trend) {
            int rc = -1;
            using (SqlCeCommand cmd = new SqlCeCommand("SELECT COUNT(*) FROM Datapoint WHERE (IdTrend = @id)", db.Connection)) {
                cmd.Parameters.AddWithValue("@id", trend);
                object obj = cmd.ExecuteScalar();
                if (!object.ReferenceEquals(obj, null))
                    rc = Convert.ToInt32(obj);
            }
            return rc;
        }

        public bool GetById(DatabaseProvider db) {
            bool rc = false;
            using (SqlCeCommand cmd = new SqlCeCommand("SELECT * FROM Datapoint WHERE (Id = @id)", db.Connection)) {
                cmd.Parameters.AddWithValue("@id", this.Id);
                using (SqlCeDataReader rd = cmd.ExecuteReader()) {
                    if (rd.Read()) {
                        this.Get(db, rd);
                        rc = true;
                    }
                }
            }
            return rc;
        }

        /// <summary>
        /// Walks the trend's datapoints from the highest TrendIndex down and stops at the first one
        /// whose ObjectType is not ushort.MaxValue, so only the trailing run of such entries is
        /// deleted. For example, indexes 0 to 4 with types 3, MaxValue, 5, MaxValue, MaxValue
        /// delete indexes 4 and 3 and keep index 1. Returns the total number of rows removed.
        /// </summary>
        public static int DeleteEmpty(DatabaseProvider db, int trend) {
            List<ArchiveMultipleDatapoint> lm = GetByTrend(db, trend).OrderByDescending(d => d.TrendIndex).TakeWhile(d => (d.ObjectType == ushort.MaxValue)).ToList();
            return lm.Sum(md => Delete(db, md.Id));
        }

        /// <summary>
        /// Rows come back ordered by TrendIndex, ascending, and an unknown trend gives an empty
        /// list.
        /// </summary>
        public static List<ArchiveMultipleDatapoint> GetByTrend(DatabaseProvider db, int trend) {
            List<ArchiveMultipleDatapoint> list = new List<ArchiveMultipleDatapoint>();
            using (SqlCeCommand cmd = new SqlCeCommand("SELECT * FROM Datapoint WHERE (IdTrend = @id) ORDER BY TrendIndex", db.Connection)) {
                cmd.Parameters.AddWithValue("@id", trend);
                using (SqlCeDataReader rd = cmd.ExecuteReader()) {
                    while (rd.Read()) {
                        ArchiveMultipleDatapoint s = new ArchiveMultipleDatapoint();
                        s.Get(db, rd);
                        list.Add(s);
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Обновить запись для текущего объекта <see cref="ArchiveMultipleDatapoint"/>.
        /// </summary>
        public bool Update(DatabaseProvider db) {
            // Finds the row by Id, so a datapoint that was never inserted (Id -1) returns false
            // and does not call SetModified.
            bool rc = false;
            using (SqlCeCommand cmd = new SqlCeCommand("SELECT * FROM Datapoint WHERE (Id = @id)", db.Connection)) {
                cmd.Parameters.AddWithValue("@id", this.Id);
                using (SqlCeResultSet rs = cmd.ExecuteResultSet(ResultSetOptions.Updatable | ResultSetOptions.Scrollable)) {
                    if (rs.Read()) {
                        this.Set(rs);
                        rs.Update();
                        rc = true;
                        db.SetModified();
                    }
                }
            }
            return rc;
        }

        /// <summary>
        /// As in ArchiveMultipleConfig.Insert, the cursor sits on the new row after the insert, so
        /// column 0 holds the generated Id that is copied into this.Id.
        /// </summary>
        public void Insert(DatabaseProvider db, int trend) {
            using (SqlCeCommand cmd = new SqlCeCommand(TableName, db.Connection)) {
                cmd.CommandType = CommandType.TableDirect;
                using (SqlCeResultSet rs = cmd.ExecuteResultSet(ResultSetOptions.Updatable | ResultSetOptions.Scrollable)) {
                    SqlCeUpdatableRecord rec = rs.CreateRecord();
                    this.Set(rec, trend);
                    rs.Insert(rec, DbInsertOptions.PositionOnInsertedRow);
                    this.Id = rs.GetInt32(0);
                    db.SetModified();
                }
            }
        }

        /// <summary>
        /// Returns the affected row count, which is 0 when no row has that Id. SetModified is
        /// called in either case.
        /// </summary>
        public static int Delete(DatabaseProvider db, int id) {
            int rc;
            using (SqlCeCommand cmd = new SqlCeCommand("DELETE FROM Datapoint WHERE (Id = @id)", db.Connection)) {
                cmd.Parameters.AddWithValue("@id", id);
                rc = cmd.ExecuteNonQuery();
                db.SetModified();
            }
            return rc;
        }

        /// <summary>
        /// Removes every datapoint of the trend in one statement and returns how many rows were
        /// deleted.
        /// </summary>
        public static int DeleteByTrend(DatabaseProvider db, int trend) {
            int rc;
            using (SqlCeCommand cmd = new SqlCeCommand("DELETE FROM Datapoint WHERE (IdTrend = @id)", db.Connection)) {
                cmd.Parameters.AddWithValue("@id", trend);
                rc = cmd.ExecuteNonQuery();
                db.SetModified();
            }
            return rc;
        }
    }
}
