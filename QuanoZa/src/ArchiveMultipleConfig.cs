/*
 * Maps one row of the Config table in a SQL Server Compact database to an object, keyed by an
 * identity Id and looked up by Name. Rows are read by column position in Get(DbDataReader): column
 * 0 is Id, 1 is Name and 2 is Version. The lookup methods call Get(DbDataReader) after their
 * queries, and the Set overloads write back only the Name column. Every method that changes a row
 * calls db.SetModified afterwards. Equality and hashing both use Name alone, so two instances with
 * equal names compare equal whatever their Id.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlServerCe;
using System.Text;

namespace QuanoZa {
    internal class ArchiveMultipleConfig {
        private const string TableName = "Config";

        public string Path { get; set; }

        public int Id { get; set; }

        public string Name { get; private set; }

        public short Version { get; set; }

        /// <summary>
        /// Id -1 marks an instance that has not been stored yet, and Insert replaces it with the
        /// generated key. Version starts at 1, but neither Set overload writes it, so only Get
        /// changes it afterwards.
        /// </summary>
        public ArchiveMultipleConfig(string path, string config = null) {
            this.Id = -1;
            this.Path = path;
            this.Name = config;
            this.Version = 1;
        }

        public ArchiveMultipleConfig(ArchiveMultipleConfig i) {
            this.Path = i.Path;
            this.Id = i.Id;
            this.Name = i.Name;
            this.Version = i.Version;
        }

        /// <summary>
        /// Reads by position, so the reader must return Id, Name and Version as its first three
        /// columns, in that order.
        /// </summary>
        public void Get(DbDataReader rd) {
            this.Id = rd.GetInt32(0);
            this.Name = rd.GetString(1);
            this.Version = rd.GetInt16(2);
        }

        /// <summary>
        /// Column 0 is the identity key and column 2 is left untouched, so an update only ever
        /// changes the name.
        /// </summary>
        public void Set(SqlCeUpdatableRecord rec) {
            rec.SetString(1, this.Name);
        }

        public void Set(SqlCeResultSet rec) {
            rec.SetString(1, this.Name);
        }

        /// <summary>
        /// With no Name, the unfiltered query has no ORDER BY, so the row loaded is whichever one
        /// the reader returns first. With a Name, only the first matching row is used. When nothing
        /// matches, the method returns false and leaves the fields unchanged.
        /// </summary>
        public bool Get(DatabaseProvider db) {
            bool rc = false;
            if (string.IsNullOrEmpty(this.Name)) {
                using (SqlCeCommand cmd = new SqlCeCommand("SELECT * FROM Config", db.Connection)) {
                    using (SqlCeDataReader rd = cmd.ExecuteReader()) {
                        if (rd.Read()) {
                            this.Get(rd);
                            rc = true;
                        }
                    }
                }
            } else {
                using (SqlCeCommand cmd = new SqlCeCommand("SELECT * FROM Config WHERE (Name = @nm)", db.Connection)) {
                    cmd.Parameters.AddWithValue("@nm", this.Name);
                    using (SqlCeDataReader rd = cmd.ExecuteReader()) {
                        if (rd.Read()) {
                            this.Get(rd);
                            rc = true;
                        }
                    }
                }
            }
            return rc;
        }

        public bool GetById(DatabaseProvider db) {
            bool rc = false;
            using (SqlCeCommand cmd = new SqlCeCommand("SELECT * FROM Config WHERE (Id = @id)", db.Connection)) {
                cmd.Parameters.AddWithValue("@id", this.Id);
                using (SqlCeDataReader rd = cmd.ExecuteReader()) {
                    if (rd.Read()) {
                        this.Get(rd);
                        rc = true;
                    }
                }
            }
            return rc;
        }

        /// <summary>
        /// TableDirect opens the whole table for insert; PositionOnInsertedRow puts the cursor on
        /// the new row, which is why column 0 can be read back as the generated Id right after.
        /// </summary>
        public void Insert(DatabaseProvider db) {
            using (SqlCeCommand cmd = new SqlCeCommand(TableName, db.Connection)) {
                cmd.CommandType = CommandType.TableDirect;
                using (SqlCeResultSet rs = cmd.ExecuteResultSet(ResultSetOptions.Updatable | ResultSetOptions.Scrollable)) {
                    SqlCeUpdatableRecord rec = rs.CreateRecord();
                    this.Set(rec);
                    rs.Insert(rec, DbInsertOptions.PositionOnInsertedRow);
                    this.Id = rs.GetInt32(0);
                    db.SetModified();
                }
            }
        }

        /// <summary>
        /// Finds the row by Id, so Update on an instance still holding -1 matches nothing and
        /// returns false without calling SetModified.
        /// </summary>
        public bool Update(DatabaseProvider db) {
            bool rc = false;
            using (SqlCeCommand cmd = new SqlCeCommand("SELECT * FROM Config WHERE (Id = @id)", db.Connection)) {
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
        /// The stored row is found by the current Name, and this.Name changes only after the
        /// database rename succeeds, which keeps the object and the row in step.
        /// </summary>
        public bool Rename(DatabaseProvider db, string newname) {
            bool rc = Rename(db, this.Name, newname);
            if (rc)
                this.Name = newname;
            return rc;
        }

        /// <summary>
        /// Only the first row named oldname is renamed. The result set is opened updatable but not
        /// scrollable, which is enough for a single forward Read followed by Update.
        /// </summary>
        public static bool Rename(DatabaseProvider db, string oldname, string newname) {
            bool rc = false;
            using (SqlCeCommand cmd = new SqlCeCommand("SELECT * FROM Config WHERE (Name = @nm)", db.Connection)) {
                cmd.Parameters.AddWithValue("@nm", oldname);
                using (SqlCeResultSet rs = cmd.ExecuteResultSet(ResultSetOptions.Updatable)) {
                    if (rs.Read()) {
                        rs.SetString(1, newname);
                        rs.Update();
                        rc = true;
                        db.SetModified();
                    }
                }
            }
            return rc;
        }

        public override string ToString() {
            return this.Name;
        }

        public override bool Equals(object obj) {
            return Equals(this, obj as ArchiveMultipleConfig);
        }

        public override int GetHashCode() {
            return this.Name.GetHashCode();
        }

        /// <summary>
        /// Two null references are not equal here, because the null check runs before the identity
        /// check.
        /// </summary>
        public static bool Equals(ArchiveMultipleConfig a, ArchiveMultipleConfig b) {
            if (object.ReferenceEquals(a, null) || object.ReferenceEquals(b, null))
                return false;
            if (object.ReferenceEquals(a, b))
                return true;
            return string.Equals(a.Name, b.Name);
        }
    }
}
