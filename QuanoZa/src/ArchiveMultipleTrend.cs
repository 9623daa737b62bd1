/*
 * Maps rows of the Trend table. Each trend belongs to a configuration through its IdConfig column,
 * can be bound to an object by type and unique id, and carries several settings columns. As in the
 * other archive classes, Get reads columns by position, the insert Set also writes the owning
 * config id, and the update Set skips Id and IdConfig. Every write calls db.SetModified. The
 * values ushort.MaxValue and uint.MaxValue in ObjectType and ObjectUniqueId mean that no object is
 * bound, and both the constructor and DeleteObjectId set them. Equality and hashing use Id only.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlServerCe;
using System.Text;

namespace QuanoZa {
    internal class ArchiveMultipleTrend {
        private const string TableName = "Trend";

        public int Id { get; set; }

        public int IdConfig { get; set; }

        public string Name { get; set; }

        public ushort ObjectType { get; set; }

        public uint ObjectUniqueId { get; set; }

        public short EngineeringUnit { get; set; }

        public short IntervalTime { get; set; }

        public float Cov { get; set; }

        public bool UpdateMethod { get; set; }

        public bool StoreApproach { get; set; }

        public bool ItemChecked { get; set; }

        public ArchiveMultipleDatapoint First { get; set; }

        /// <summary>
        /// Id -1 marks an unsaved trend. Because Equals compares Id, all unsaved trends compare
        /// equal to each other.
        /// </summary>
        public ArchiveMultipleTrend(string name) {
            this.Id = -1;
            this.IdConfig = 0;
            this.Name = name;
            this.ObjectType = ushort.MaxValue;
            this.ObjectUniqueId = uint.MaxValue;
            this.EngineeringUnit = -1;
            this.IntervalTime = 1;
            this.Cov = 0.1f;
            this.UpdateMethod = false;
            this.StoreApproach = false;
            this.ItemChecked = false;
        }

        /// <summary>
        /// The getter always supplies -1 as the member part, and the setter ignores the member part
        /// of its argument, so only the type and unique id are kept.
        /// </summary>
        public EvveDex.ObjectId ObjectId {
            get { return new EvveDex.ObjectId(this.ObjectType, this.ObjectUniqueId, -1); }
            set {
                this.ObjectType = value.Type;
                this.ObjectUniqueId = value.UniqueId;
            }
        }

        public void DeleteObjectId() {
            this.ObjectType = ushort.MaxValue;
            this.ObjectUniqueId = uint.MaxValue;
        }

        /// <summary>
        /// Метод является переопределением метода, реализованного в базовом классе <see cref="Object"/>.
        /// </summary>
        /// <param name="obj">Объект типа <see cref="Object"/>, с которым производится сравнение.</param>
        /// <returns>Значение <c>true</c>, если объекты равны, иначе значение <c>false</c>.</returns>
        public override bool Equals(object obj) {
            return Equals(this, obj as ArchiveMultipleTrend);
        }

        public override int GetHashCode() {
            return this.Id.GetHashCode();
        }

        public static bool Equals(ArchiveMultipleTrend a, ArchiveMultipleTrend b) {
            if (object.ReferenceEquals(a, null) || object.ReferenceEquals(b, null))
                return false;
            if (object.ReferenceEquals(a, b))
                return true;
            return (a.Id == b.Id);
        }

        /// <summary>
        /// Column 1 (IdConfig) is skipped, so IdConfig keeps its previous value, which is 0 for
        /// objects built by GetAll or GetByObjectId. The casts mirror Set: an EngineeringUnit of -1
        /// is stored as byte 255, and (sbyte)255 gives -1 back. Only values from -128 to 127
        /// survive this round trip, so 200 would read back as -56. The db argument is unused.
        /// </summary>
        public void Get(DatabaseProvider db, DbDataReader reader) {
            int c = 0;
            this.Id = reader.GetInt32(c++);
            c++;
            this.Name = reader.GetString(c++);
            this.ObjectType = (ushort)reader.GetInt16(c++);
            this.ObjectUniqueId = (uint)reader.GetInt32(c++);
            this.EngineeringUnit = (sbyte)reader.GetByte(c++);
            this.IntervalTime = reader.GetInt16(c++);
            this.Cov = reader.GetFloat(c++);
            this.UpdateMethod = reader.GetBoolean(c++);
            this.StoreApproach = reader.GetBoolean(c++);
            this.ItemChecked = reader.GetBoolean(c);
        }

        /// <summary>
        /// Skips Id and IdConfig, so Update cannot move a trend to another configuration.
        /// </summary>
        public void Set(SqlCeResultSet res) {
            int c = 0;
            c++; c++;
            res.SetString(c++, this.Name);
            res.SetInt16(c++, (short)this.ObjectType);
            res.SetInt32(c++, (int)this.ObjectUniqueId);
            res.SetByte(c++, (byte)this.EngineeringUnit);
            res.SetInt16(c++, this.IntervalTime);
            res.SetFloat(c++, this.Cov);
            res.SetBoolean(c++, this.UpdateMethod);
            res.SetBoolean(c++, this.StoreApproach);
            res.SetBoolean(c, this.ItemChecked);
        }

        /// <summary>
        /// Column 1 receives the config argument, not IdConfig, and Insert does not update
        /// IdConfig.
        /// </summary>
        public void Set(SqlCeUpdatableRecord res, int config) {
            int c = 0;
            c++;
            res.SetInt32(c++, config);
            res.SetString(c++, this.Name);
            res.SetInt16(c++, (short)this.ObjectType);
            res.SetInt32(c++, (int)this.ObjectUniqueId);
            res.SetByte(c++, (byte)this.EngineeringUnit);
            res.SetInt16(c++, this.IntervalTime);
            res.SetFloat(c++, this.Cov);
            res.SetBoolean(c++, this.UpdateMethod);
            res.SetBoolean(c++, this.StoreApproach);
            res.SetBoolean(c, this.ItemChecked);
        }

        public bool GetById(DatabaseProvider db) {
            bool rc = false;
            using (SqlCeCommand cmd = new SqlCeCommand("SELECT * FROM Trend WHERE (Id = @id)", db.Connection)) {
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
        /// Each instance is created with an empty name that Get then overwrites. The query has no
        /// ORDER BY, so the list comes back in whatever order the database returns.
        /// </summary>
        public static List<ArchiveMultipleTrend> GetAll(DatabaseProvider db) {
            List<ArchiveMultipleTrend> list = new List<ArchiveMultipleTrend>();
            using (SqlCeCommand cmd = new SqlCeCommand("SELECT * FROM Trend", db.Connection)) {
                using (SqlCeDataReader rd = cmd.ExecuteReader()) {
                    while (rd.Read()) {
                        ArchiveMultipleTrend s = new ArchiveMultipleTrend(string.Empty);
                        s.Get(db, rd);
                        list.Add(s);
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Получить список записей, соответствующих объекту.
        /// </summary>
        /// <param name="db">База данных.</param>
        /// <param name="obj">Идентификатор объекта.</param>
        /// <returns>Список записей, соответствующих объекту.</returns>
        /// <remarks>Если список для заданного объекта отсутствует, будет возвращен пустой список.</remarks>
        public static List<ArchiveMultipleTrend> GetByObjectId(DatabaseProvider db, EvveDex.ObjectId obj) {
            List<ArchiveMultipleTrend> list = new List<ArchiveMultipleTrend>();
            // Matches only type and unique id, so several trends can share one object, and all of
            // them are returned.
            using (SqlCeCommand cmd = new SqlCeCommand("SELECT * FROM Trend WHERE (ObjectType = @ot) AND (UniqueId = @ui)", db.Connection)) {
                cmd.Parameters.AddWithValue("@ot", (short)obj.Type);
                cmd.Parameters.AddWithValue("@ui", (int)obj.UniqueId);
                using (SqlCeDataReader rd = cmd.ExecuteReader()) {
                    while (rd.Read()) {
                        ArchiveMultipleTrend s = new ArchiveMultipleTrend(string.Empty);
                        s.Get(db, rd);
                        list.Add(s);
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// ExecuteScalar returns null when no row matches, but returns DBNull.Value when a row
        /// exists and its selected value is NULL. The reference check therefore turns SELECT NULL
        /// into an existence test: no trend for the object gives null and false, while any matching
        /// trend gives DBNull.Value and true.
        /// </summary>
        public bool CheckObjectId(DatabaseProvider db) {
            bool rc;
            using (SqlCeCommand cmd = new SqlCeCommand("SELECT NULL FROM Trend WHERE (ObjectType = @ot) AND (UniqueId = @ui)", db.Connection)) {
                cmd.Parameters.AddWithValue("@ot", (short)this.ObjectType);
                cmd.Parameters.AddWithValue("@ui", (int)this.ObjectUniqueId);
                object obj = cmd.ExecuteScalar();
                rc = !object.ReferenceEquals(obj, null);
            }
            return rc;
        }

        /// <summary>
        /// Обновить запись для текущего объекта <see cref="ArchiveMultipleTrend"/>.
        /// </summary>
        public bool Update(DatabaseProvider db) {
            // Finds the row by Id, so a trend that was never inserted (Id -1) returns false and
            // does not call SetModified.
            bool rc = false;
            using (SqlCeCommand cmd = new SqlCeCommand("SELECT * FROM Trend WHERE (Id = @id)", db.Connection)) {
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
        /// The cursor is positioned on the inserted row, so column 0, read right after the insert,
        /// is the generated Id.
        /// </summary>
        public void Insert(DatabaseProvider db, int config) {
            using (SqlCeCommand cmd = new SqlCeCommand(TableName, db.Connection)) {
                cmd.CommandType = CommandType.TableDirect;
                using (SqlCeResultSet rs = cmd.ExecuteResultSet(ResultSetOptions.Updatable | ResultSetOptions.Scrollable)) {
                    SqlCeUpdatableRecord rec = rs.CreateRecord();
                    this.Set(rec, config);
                    rs.Insert(rec, DbInsertOptions.PositionOnInsertedRow);
                    this.Id = rs.GetInt32(0);
                    db.SetModified();
                }
            }
        }

        /// <summary>
        /// Touches only the Trend table, and ArchiveMultipleDatapoint.DeleteByTrend is the matching
        /// call for the datapoints that carry this trend's id. Returns the affected row count and
        /// calls SetModified even when that count is 0.
        /// </summary>
        public static int Delete(DatabaseProvider db, int iId) {
            int rc;
            using (SqlCeCommand cmd = new SqlCeCommand("DELETE FROM Trend WHERE (Id = @id)", db.Connection)) {
                cmd.Parameters.AddWithValue("@id", iId);
                rc = cmd.ExecuteNonQuery();
                db.SetModified();
            }
            return rc;
        }
    }
}
