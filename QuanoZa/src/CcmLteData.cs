/*
 * Maps rows of the SQL Server Compact tables ComSet, ComGroup, ComVariable and Datapoint to nested
 * classes, and writes an XML file whose root is a ccm element. The tables form a chain: a group
 * points at its set through IdSet, a variable points at its group through IdGroup, and a datapoint
 * points at its variable through IdVar. Each class reads a row by column position in Get and
 * writes it back in Set, skipping column 0. Insert reads column 0 back into Id after the row is
 * added. Every query runs on db.Connection, which must already be open, and inserts, deletes and
 * most updates then call db.SetModified.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Data;
using System.Data.SqlServerCe;

namespace QuanoZa
{
    class CcmLteData
    {
        /// <summary>
        /// Starts empty. It is readonly, so the list object itself cannot be replaced, but its
        /// contents can still change.
        /// </summary>
        internal readonly List<ComSet> Sets = new List<ComSet>();

        /// <summary>
        /// Reads the file with whitespace preserved. If the path does not exist, it returns without
        /// doing anything and throws no error.
        /// </summary>
        public void Load(string path)
        {
            XmlDocument doc = new XmlDocument { PreserveWhitespace = true };

            if(System.IO.File.Exists(path))
            {
                doc.Load(path);
            }
        }

        /// <summary>
        /// Always writes a fresh document with the root ccm element, setting version to "1" and
        /// type to "LTE". Any existing file at path is overwritten.
        /// </summary>
        public void Save(string path)
        {
            XmlDocument doc = new XmlDocument { PreserveWhitespace = false };

            // The empty standalone argument leaves the standalone attribute out of the
            // declaration.
            doc.AppendChild(doc.CreateXmlDeclaration("1.0", "utf-8", string.Empty));
            XmlNode root = doc.AppendChild(doc.CreateElement("ccm"));

            // XmlNode.Attributes can be null for some node kinds. Here the root is an element, so
            // the branch runs and both attributes are written.
            if(!ReferenceEquals(root.Attributes, null))
            {
                root.Attributes.Append(doc.CreateAttribute("version")).InnerText = "1";
                root.Attributes.Append(doc.CreateAttribute("type")).InnerText = "LTE";
            }

            doc.Save(path);
        }

        public void Import(DatabaseProvider db, string path)
        {
        }

        /// <summary>
        /// Holds one ComSet row. Get expects Id in column 0 and Name in column 1.
        /// </summary>
        internal class ComSet
        {
            public int Id;
            public string Name;

            public ComSet() { }
            public ComSet(System.Data.Common.DbDataReader rd)
            {
                Get(rd);
            }

            /// <summary>
            /// Reads by position, not by column name, so the table's column order must match. There
            /// is no IsDBNull check, so a NULL Id or Name makes the typed getter throw.
            /// </summary>
            public void Get(System.Data.Common.DbDataReader rd)
            {
                Id = rd.GetInt32(0);
                Name = rd.GetString(1);
            }

            /// <summary>
            /// ExecuteScalar returns null when no row matches, so the result is true if at least
            /// one ComSet row has this Id. The constant '1' is selected only so that a row can be
            /// detected.
            /// </summary>
            public static bool CheckId(DatabaseProvider db, int id)
            {
                Boolean iReady = false;

                using (SqlCeCommand cmd = new SqlCeCommand("SELECT '1' FROM ComSet WHERE Id = @id", db.Connection))
                {
                    cmd.Parameters.AddWithValue("@id", id);
                    object rd = cmd.ExecuteScalar();
                    iReady = !ReferenceEquals(rd, null);
                }

                return iReady;
            }

            /// <summary>
            /// Returns null when no row matches. If several rows shared the Id, only the first one
            /// read would be used.
            /// </summary>
            public static ComSet GetById(DatabaseProvider db, int id)
            {
                ComSet ret = null;

                using (SqlCeCommand cmd = new SqlCeCommand("SELECT * FROM ComSet WHERE Id = @id", db.Connection))
                {
                    cmd.Parameters.AddWithValue("@id", id);

                    using (SqlCeDataReader rd = cmd.ExecuteReader())
                    {
                        if (rd.Read())
                        {
                            ret = new ComSet(rd);
                        }
                    }
                }

                return ret;
            }

            /// <summary>
            /// Returns an empty array, not null, when the table has no rows.
            /// </summary>
            public static ComSet[] GetAll(DatabaseProvider db)
            {
                var ret = new List<ComSet>();

                using (SqlCeCommand cmd = new SqlCeCommand("SELECT * FROM ComSet", db.Connection))
                {
                    using (SqlCeDataReader rd = cmd.ExecuteReader())
                    {
                        while (rd.Read())
                        {
                            ComSet item = new ComSet(rd);
                            ret.Add(item);
                        }
                    }
                }

                return ret.ToArray();
            }

            /// <summary>
            /// Opens an updatable cursor on the row with this Id and overwrites column 1 with Name.
            /// It returns false, and changes nothing, when no such row exists. Unlike the other
            /// Update methods in this file, it does not call db.SetModified.
            /// </summary>
            public bool Update(DatabaseProvider db)
            {
                bool iReady = false;

                using (SqlCeCommand cmd = new SqlCeCommand("SELECT * FROM ComSet WHERE Id = @id", db.Connection))
                {
                    cmd.Parameters.AddWithValue("@id", Id);

                    using (SqlCeResultSet rs = cmd.ExecuteResultSet(ResultSetOptions.Scrollable | ResultSetOptions.Updatable))
                    {
                        if (rs.Read())
                        {
                            rs.SetString(1, Name);
                            rs.Update();
                            iReady = true;
                        }
                    }
                }

                return iReady;
            }

            /// <summary>
            /// TableDirect opens the whole ComSet table as an updatable result set without a
            /// SELECT. Column 0 is never set, so the table itself must supply the Id value.
            /// </summary>
            public void Insert(DatabaseProvider db)
            {
                using (SqlCeCommand cmd = new SqlCeCommand("ComSet", db.Connection))
                {
                    cmd.CommandType = System.Data.CommandType.TableDirect;
                    using (SqlCeResultSet rs = cmd.ExecuteResultSet(ResultSetOptions.Scrollable | ResultSetOptions.Updatable))
                    {
                        SqlCeUpdatableRecord rec = rs.CreateRecord();

                        rec.SetString(1, Name);

                        // PositionOnInsertedRow leaves the cursor on the new row, which is what
                        // lets the next line read the Id the table gave it.
                        rs.Insert(rec, DbInsertOptions.PositionOnInsertedRow);

                        Id = rs.GetInt32(0);
                        db.SetModified();
                    }
                }
            }

            /// <summary>
            /// Returns the number of rows removed, which is 0 when the Id does not exist.
            /// SetModified is called even in that case.
            /// </summary>
            public static int Delete(DatabaseProvider db, int iId)
            {
                int ret;

                using (SqlCeCommand cmd = new SqlCeCommand("DELETE FROM ComSet WHERE (Id = @id)", db.Connection))
                {
                    cmd.Parameters.AddWithValue("@id", iId);
                    ret = cmd.ExecuteNonQuery();
                    db.SetModified();
                }

                return ret;
            }

        }

        /// <summary>
        /// Holds one ComGroup row. Its columns are Id, Name, ObjectType, IdSet and PropIdCnt, in
        /// that order. IdSet links the group to a ComSet row.
        /// </summary>
        public class ComGroup
        {
            public int Id;
            public string Name;
            public int ObjectType;
            public int IdSet;
            public int PropIdCnt;

            public ComGroup() { }
            public ComGroup(System.Data.Common.DbDataReader rd)
            {
                Get(rd);
            }

            /// <summary>
            /// The counter walks the columns 0 to 4 in the order of the fields. The last read uses
            /// i without incrementing it, because nothing follows.
            /// </summary>
            public void Get(System.Data.Common.DbDataReader rd)
            {
                int i = 0;
                Id = rd.GetInt32(i++);
                Name = rd.GetString(i++);
                ObjectType = rd.GetInt32(i++);
                IdSet = rd.GetInt32(i++);
                PropIdCnt = rd.GetInt32(i);
            }

            /// <summary>
            /// The first increment skips column 0, so Id is never written. The writes go Name to
            /// column 1, ObjectType to 2, IdSet to 3 and PropIdCnt to 4. This order must stay the
            /// same as in Get and in the SqlCeResultSet overload.
            /// </summary>
            public void Set(SqlCeUpdatableRecord rec)
            {
                int i = 0;
                i++;
                rec.SetString(i++, Name);
                rec.SetInt32(i++, ObjectType);
                rec.SetInt32(i++, IdSet);
                rec.SetInt32(i, PropIdCnt);
            }

            /// <summary>
            /// Same column mapping as the record overload. This one writes into the current row of
            /// an open cursor and is used by Update.
            /// </summary>
            public void Set(SqlCeResultSet rec)
            {
                int i = 0;
                i++;
                rec.SetString(i++, Name);
                rec.SetInt32(i++, ObjectType);
                rec.SetInt32(i++, IdSet);
                rec.SetInt32(i, PropIdCnt);
            }

            public static bool CheckId(DatabaseProvider db, int id)
            {
                Boolean iReady = false;

                using (SqlCeCommand cmd = new SqlCeCommand("SELECT '1' FROM ComGroup WHERE Id = @id", db.Connection))
                {
                    cmd.Parameters.AddWithValue("@id", id);
                    object rd = cmd.ExecuteScalar();
                    iReady = !ReferenceEquals(rd, null);
                }

                return iReady;
            }

            /// <summary>
            /// Returns true if any group belongs to set id, for example to find out whether a set
            /// still has groups.
            /// </summary>
            public static bool CheckIdSet(DatabaseProvider db, int id)
            {
                Boolean iReady = false;

                using (SqlCeCommand cmd = new SqlCeCommand("SELECT '1' FROM ComGroup WHERE IdSet = @id", db.Connection))
                {
                    cmd.Parameters.AddWithValue("@id", id);
                    object rd = cmd.ExecuteScalar();
                    iReady = !ReferenceEquals(rd, null);
                }

                return iReady;
            }

            public static ComGroup GetById(DatabaseProvider db, int id)
            {
                ComGroup ret = null;

                using (SqlCeCommand cmd = new SqlCeCommand("SELECT * FROM ComGroup WHERE Id = @id", db.Connection))
                {
                    cmd.Parameters.AddWithValue("@id", id);

                    using (SqlCeDataReader rd = cmd.ExecuteReader())
                    {
                        if (rd.Read())
                        {
                            ret = new ComGroup(rd);
                        }
                    }
                }

                return ret;
            }

            public static ComGroup[] GetAll(DatabaseProvider db)
            {
                var ret = new List<ComGroup>();

                using (SqlCeCommand cmd = new SqlCeCommand("SELECT * FROM ComGroup", db.Connection))
                {
                    using (SqlCeDataReader rd = cmd.ExecuteReader())
                    {
                        while (rd.Read())
                        {
                            ComGroup item = new ComGroup(rd);
                            ret.Add(item);
                        }
                    }
                }

                return ret.ToArray();
            }

            /// <summary>
            /// Returns all groups whose IdSet equals id, or an empty array if there are none.
            /// </summary>
            public static ComGroup[] GetByIdSet(DatabaseProvider db, int id)
            {
                var ret = new List<ComGroup>();

                using (SqlCeCommand cmd = new SqlCeCommand("SELECT * FROM ComGroup WHERE IdSet = @id", db.Connection))
                {
                    cmd.Parameters.AddWithValue("@id", id);

                    using (SqlCeDataReader rd = cmd.ExecuteReader())
                    {
                        while (rd.Read())
                        {
                            ComGroup item = new ComGroup(rd);
                            ret.Add(item);
                        }
                    }
                }

                return ret.ToArray();
            }

            /// <summary>
            /// Rewrites columns 1 to 4 of the row with this Id from the fields. It returns false,
            /// without calling SetModified, when the row does not exist.
            /// </summary>
            public bool Update(DatabaseProvider db)
            {
                bool iReady = false;

                using (SqlCeCommand cmd = new SqlCeCommand("SELECT * FROM ComGroup WHERE Id = @id", db.Connection))
                {
                    cmd.Parameters.AddWithValue("@id", Id);

                    using (SqlCeResultSet rs = cmd.ExecuteResultSet(ResultSetOptions.Scrollable | ResultSetOptions.Updatable))
                    {
                        if (rs.Read())
                        {
                            Set(rs);
                            rs.Update();
                            iReady = true;
                            db.SetModified();
                        }
                    }
                }

                return iReady;
            }

            /// <summary>
            /// Set(rec) fills columns 1 to 4, the table supplies column 0, and the cursor left on
            /// the new row gives the new Id back to this object.
            /// </summary>
            public void Insert(DatabaseProvider db)
            {
                using (SqlCeCommand cmd = new SqlCeCommand("ComGroup", db.Connection))
                {
                    cmd.CommandType = System.Data.CommandType.TableDirect;
                    using (SqlCeResultSet rs = cmd.ExecuteResultSet(ResultSetOptions.Scrollable | ResultSetOptions.Updatable))
                    {
                        SqlCeUpdatableRecord rec = rs.CreateRecord();

                        Set(rec);

                        rs.Insert(rec, DbInsertOptions.PositionOnInsertedRow);

                        Id = rs.GetInt32(0);
                        db.SetModified();
                    }
                }
            }

            /// <summary>
            /// Removes only the ComGroup row. ComVariable rows whose IdGroup points at it are not
            /// touched here.
            /// </summary>
            public static int Delete(DatabaseProvider db, int iId)
            {
                int ret;

                using (SqlCeCommand cmd = new SqlCeCommand("DELETE FROM ComGroup WHERE (Id = @id)", db.Connection))
                {
                    cmd.Parameters.AddWithValue("@id", iId);
                    ret = cmd.ExecuteNonQuery();
                    db.SetModified();
                }

                return ret;
            }

            /// <summary>
            /// Removes every group of set iId at once and returns how many were removed. Their
            /// variables are left in place.
            /// </summary>
            public static int DeleteByIdSet(DatabaseProvider db, int iId)
            {
                int ret;

                using (SqlCeCommand cmd = new SqlCeCommand("DELETE FROM ComGroup WHERE (IdSet = @id)", db.Connection))
                {
                    cmd.Parameters.AddWithValue("@id", iId);
                    ret = cmd.ExecuteNonQuery();
                    db.SetModified();
                }

                return ret;
            }

        }

        /// <summary>
        /// Holds one ComVariable row. Its columns are Id, Name, the group id, a byte property and
        /// DataType. In SQL the group column is named IdGroup, while the field is named IdGrp.
        /// </summary>
        public class ComVariable
        {
            public int Id;
            public string Name;
            public int IdGrp;
            public byte Prop;
            public int DataType;

            public ComVariable() { }
            public ComVariable(System.Data.Common.DbDataReader rd)
            {
                Get(rd);
            }

            /// <summary>
            /// Column 3 is read as a byte, so the table's type for that column must match GetByte.
            /// </summary>
            public void Get(System.Data.Common.DbDataReader rd)
            {
                int i = 0;
                Id = rd.GetInt32(i++);
                Name = rd.GetString(i++);
                IdGrp = rd.GetInt32(i++);
                Prop = rd.GetByte(i++);
                DataType = rd.GetInt32(i);
            }

            /// <summary>
            /// Skips column 0 and writes Name, IdGrp, Prop and DataType to columns 1 to 4, in the
            /// same order that Get reads them.
            /// </summary>
            public void Set(SqlCeResultSet rec)
            {
                int i = 0;
                i++;
                rec.SetString(i++, Name);
                rec.SetInt32(i++, IdGrp);
                rec.SetByte(i++, Prop);
                rec.SetInt32(i, DataType);
            }

            /// <summary>
            /// Same mapping as the result-set overload. This one fills a new record that Insert
            /// adds to the table.
            /// </summary>
            public void Set(SqlCeUpdatableRecord rec)
            {
                int i = 0;
                i++;
                rec.SetString(i++, Name);
                rec.SetInt32(i++, IdGrp);
                rec.SetByte(i++, Prop);
                rec.SetInt32(i, DataType);
            }

            public static bool CheckId(DatabaseProvider db, int id)
            {
                Boolean iReady = false;

                using (SqlCeCommand cmd = new SqlCeCommand("SELECT '1' FROM ComVariable WHERE Id = @id", db.Connection))
                {
                    cmd.Parameters.AddWithValue("@id", id);
                    object rd = cmd.ExecuteScalar();
                    iReady = !ReferenceEquals(rd, null);
                }

                return iReady;
            }

            /// <summary>
            /// Returns true if any variable belongs to group id.
            /// </summary>
            public static bool CheckIdGroup(DatabaseProvider db, int id)
            {
                Boolean iReady = false;

                using (SqlCeCommand cmd = new SqlCeCommand("SELECT '1' FROM ComVariable WHERE IdGroup = @id", db.Connection))
                {
                    cmd.Parameters.AddWithValue("@id", id);
                    object rd = cmd.ExecuteScalar();
                    iReady = !ReferenceEquals(rd, null);
                }

                return iReady;
            }

            public static ComVariable GetById(DatabaseProvider db, int id)
            {
                ComVariable ret = null;

                using (SqlCeCommand cmd = new SqlCeCommand("SELECT * FROM ComVariable WHERE Id = @id", db.Connection))
                {
                    cmd.Parameters.AddWithValue("@id", id);

                    using (SqlCeDataReader rd = cmd.ExecuteReader())
                    {
                        if (rd.Read())
                        {
                            ret = new ComVariable(rd);
                        }
                    }
                }

                return ret;
            }

            public static ComVariable[] GetAll(DatabaseProvider db)
            {
                var ret = new List<ComVariable>();

                using (SqlCeCommand cmd = new SqlCeCommand("SELECT * FROM ComVariable", db.Connection))
                {
                    using (SqlCeDataReader rd = cmd.ExecuteReader())
                    {
                        while (rd.Read())
                        {
                            ComVariable item = new ComVariable(rd);
                            ret.Add(item);
                        }
                    }
                }

                return ret.ToArray();
            }

            /// <summary>
            /// Returns the variables of one group, or an empty array if it has none.
            /// </summary>
            public static ComVariable[] GetByIdGroup(DatabaseProvider db, int id)
            {
                var ret = new List<ComVariable>();

                using (SqlCeCommand cmd = new SqlCeCommand("SELECT * FROM ComVariable WHERE IdGroup = @id", db.Connection))
                {
                    cmd.Parameters.AddWithValue("@id", id);

                    using (SqlCeDataReader rd = cmd.ExecuteReader())
                    {
                        while (rd.Read())
                        {
                            ComVariable item = new ComVariable(rd);
                            ret.Add(item);
                        }
                    }
                }

                return ret.ToArray();
            }

            /// <summary>
            /// Joins each variable to its group and each group to its set, then keeps the rows of
            /// set idSet. Because of the inner joins, only variables whose group and set rows both
            /// exist are returned. Selecting v.* keeps ComVariable's own column order, which Get
            /// relies on. For example, set 2 with groups 5 and 6 returns the variables of both
            /// groups together.
            /// </summary>
            public static ComVariable[] GetByIdSet(DatabaseProvider db, int idSet)
            {
                var ret = new List<ComVariable>();

                using (SqlCeCommand cmd = new SqlCeCommand("SELECT v.* FROM ComVariable v INNER JOIN ComGroup g on v.IdGroup = g.Id INNER JOIN ComSet s on g.IdSet = s.Id WHERE s.Id = @idSet", db.Connection))
                {
                    cmd.Parameters.AddWithValue("@idSet", idSet);

                    using (SqlCeDataReader rd = cmd.ExecuteReader())
                    {
                        while (rd.Read())
                        {
                            ComVariable item = new ComVariable(rd);
                            ret.Add(item);
                        }
                    }
                }

                return ret.ToArray();
            }

            /// <summary>
            /// Rewrites columns 1 to 4 from the fields. It returns false when no row has this Id.
            /// </summary>
            public bool Update(DatabaseProvider db)
            {
                bool iReady = false;

                using (SqlCeCommand cmd = new SqlCeCommand("SELECT * FROM ComVariable WHERE Id = @id", db.Connection))
                {
                    cmd.Parameters.AddWithValue("@id", Id);

                    using (SqlCeResultSet rs = cmd.ExecuteResultSet(ResultSetOptions.Scrollable | ResultSetOptions.Updatable))
                    {
                        if (rs.Read())
                        {
                            Set(rs);
                            rs.Update();
                            iReady = true;
                            db.SetModified();
                        }
                    }
                }

                return iReady;
            }

            /// <summary>
            /// Inserts the row and reads back the Id the table assigns in column 0. The cursor is
            /// left on the new row, so that value belongs to the inserted row.
            /// </summary>
            public void Insert(DatabaseProvider db)
            {
                using (SqlCeCommand cmd = new SqlCeCommand("ComVariable", db.Connection))
                {
                    cmd.CommandType = System.Data.CommandType.TableDirect;
                    using (SqlCeResultSet rs = cmd.ExecuteResultSet(ResultSetOptions.Scrollable | ResultSetOptions.Updatable))
                    {
                        SqlCeUpdatableRecord rec = rs.CreateRecord();

                        Set(rec);

                        rs.Insert(rec, DbInsertOptions.PositionOnInsertedRow);

                        Id = rs.GetInt32(0);
                        db.SetModified();
                    }
                }
            }

            public static int Delete(DatabaseProvider db, int id)
            {
                int ret;

                using (SqlCeCommand cmd = new SqlCeCommand("DELETE FROM ComVariable WHERE (Id = @id)", db.Connection))
                {
                    cmd.Parameters.AddWithValue("@id", id);
                    ret = cmd.ExecuteNonQuery();
                    db.SetModified();
                }

                return ret;
            }

            /// <summary>
            /// Removes all variables of one group and returns the count. Datapoints that reference
            /// those variables stay in place.
            /// </summary>
            public static int DeleteByIdGroup(DatabaseProvider db, int id)
            {
                int ret;

                using (SqlCeCommand cmd = new SqlCeCommand("DELETE FROM ComVariable WHERE (IdGroup = @id)", db.Connection))
                {
                    cmd.Parameters.AddWithValue("@id", id);
                    ret = cmd.ExecuteNonQuery();
                    db.SetModified();
                }

                return ret;
            }

        }

        /// <summary>
        /// Holds one Datapoint row with 14 columns in the order of the fields. IdVar links the
        /// datapoint to a ComVariable row, and the fields named Lte carry the address data used by
        /// GetIdByProperty.
        /// </summary>
        internal class Datapoint
        {
            public int Id;
            public string Name;
            public int IdVar;
            public string ObjId;
            public UInt16 MemId;
            public int StateId;
            public int LteObject;
            public int LteObjectInst;
            public byte LteProperty;
            public short LteAddressIndex;
            public byte LteDatatype;
            public string LteInfo;
            public string TreeReference;
            public double SubstitutionValue;

            public Datapoint() { }
            public Datapoint(System.Data.Common.DbDataReader rd)
            {
                Get(rd);
            }

            /// <summary>
            /// Reads the 14 columns by position. MemId is stored as an int column and narrowed
            /// here: Convert.ToUInt16 throws OverflowException for values outside 0 to 65535, such
            /// as -1 or 70000.
            /// </summary>
            public void Get(System.Data.Common.DbDataReader rd)
            {
                int i = 0;
                Id = rd.GetInt32(i++);
                Name = rd.GetString(i++);
                IdVar = rd.GetInt32(i++);
                ObjId = rd.GetString(i++);
                MemId = Convert.ToUInt16(rd.GetInt32(i++));
                StateId = rd.GetInt32(i++);
                LteObject = rd.GetInt32(i++);
                LteObjectInst = rd.GetInt32(i++);
                LteProperty = rd.GetByte(i++);
                LteAddressIndex = rd.GetInt16(i++);
                LteDatatype = rd.GetByte(i++);
                LteInfo = rd.GetString(i++);
                TreeReference = rd.GetString(i++);
                SubstitutionValue = rd.GetDouble(i);
            }

            /// <summary>
            /// Skips column 0 and writes columns 1 to 13 in the same order Get reads them. MemId is
            /// widened back to Int32, which always fits.
            /// </summary>
            public void Set(SqlCeUpdatableRecord rec)
            {
                int i = 0;
                i++;
                rec.SetString(i++, Name);
                rec.SetInt32(i++, IdVar);
                rec.SetString(i++, ObjId);
                rec.SetInt32(i++, MemId);
                rec.SetInt32(i++, StateId);
                rec.SetInt32(i++, LteObject);
                rec.SetInt32(i++, LteObjectInst);
                rec.SetByte(i++, LteProperty);
                rec.SetInt16(i++, LteAddressIndex);
                rec.SetByte(i++, LteDatatype);
                rec.SetString(i++, LteInfo);
                rec.SetString(i++, TreeReference);
                rec.SetDouble(i, SubstitutionValue);
            }

            /// <summary>
            /// Same 13-column mapping as the record overload. It writes into the current row of the
            /// cursor opened by Update.
            /// </summary>
            public void Set(SqlCeResultSet rec)
            {
                int i = 0;
                i++;
                rec.SetString(i++, Name);
                rec.SetInt32(i++, IdVar);
                rec.SetString(i++, ObjId);
                rec.SetInt32(i++, MemId);
                rec.SetInt32(i++, StateId);
                rec.SetInt32(i++, LteObject);
                rec.SetInt32(i++, LteObjectInst);
                rec.SetByte(i++, LteProperty);
                rec.SetInt16(i++, LteAddressIndex);
                rec.SetByte(i++, LteDatatype);
                rec.SetString(i++, LteInfo);
                rec.SetString(i++, TreeReference);
                rec.SetDouble(i, SubstitutionValue);
            }

            public static Datapoint[] GetAll(DatabaseProvider db)
            {
                var ret = new List<Datapoint>();

                using (SqlCeCommand cmd = new SqlCeCommand("SELECT * FROM Datapoint", db.Connection))
                {
                    using (SqlCeDataReader rd = cmd.ExecuteReader())
                    {
                        while (rd.Read())
                        {
                            Datapoint item = new Datapoint(rd);
                            ret.Add(item);
                        }
                    }
                }

                return ret.ToArray();
            }

            /// <summary>
            /// Returns true if at least one datapoint references variable id.
            /// </summary>
            public static bool CheckIdVar(DatabaseProvider db, int id)
            {
                Boolean iReady = false;

                using (SqlCeCommand cmd = new SqlCeCommand("SELECT '1' FROM Datapoint WHERE IdVar = @id", db.Connection))
                {
                    cmd.Parameters.AddWithValue("@id", id);
                    object rd = cmd.ExecuteScalar();
                    iReady = !ReferenceEquals(rd, null);
                }

                return iReady;
            }

            /// <summary>
            /// Returns the first datapoint found for variable id, or null if there is none. Any
            /// further matches are ignored.
            /// </summary>
            public static Datapoint GetByIdVar(DatabaseProvider db, int id)
            {
                Datapoint ret = null;

                using (SqlCeCommand cmd = new SqlCeCommand("SELECT * FROM Datapoint WHERE IdVar = @id", db.Connection))
                {
                    cmd.Parameters.AddWithValue("@id", id);

                    using (SqlCeDataReader rd = cmd.ExecuteReader())
                    {
                        if (rd.Read())
                        {
                            ret = new Datapoint(rd);
                        }
                    }
                }

                return ret;
            }

            /// <summary>
            /// Rewrites every column except Id. It returns false when no row matches this Id.
            /// </summary>
            public bool Update(DatabaseProvider db)
            {
                bool iReady = false;

                using (SqlCeCommand cmd = new SqlCeCommand("SELECT * FROM Datapoint WHERE Id = @id", db.Connection))
                {
                    cmd.Parameters.AddWithValue("@id", Id);

                    using (SqlCeResultSet rs = cmd.ExecuteResultSet(ResultSetOptions.Scrollable | ResultSetOptions.Updatable))
                    {
                        if (rs.Read())
                        {
                            Set(rs);
                            rs.Update();
                            iReady = true;
                            db.SetModified();
                        }
                    }
                }

                return iReady;
            }

            /// <summary>
            /// Set(rec) fills columns 1 to 13, and the table supplies column 0. Reading column 0
            /// from the cursor on the inserted row stores that new Id in this object.
            /// </summary>
            public void Insert(DatabaseProvider db)
            {
                using (SqlCeCommand cmd = new SqlCeCommand("Datapoint", db.Connection))
                {
                    cmd.CommandType = System.Data.CommandType.TableDirect;
                    using (SqlCeResultSet rs = cmd.ExecuteResultSet(ResultSetOptions.Scrollable | ResultSetOptions.Updatable))
                    {
                        SqlCeUpdatableRecord rec = rs.CreateRecord();

                        Set(rec);

                        rs.Insert(rec, DbInsertOptions.PositionOnInsertedRow);

                        Id = rs.GetInt32(0);
                        db.SetModified();
                    }
                }
            }

            public static int Delete(DatabaseProvider db, int iId)
            {
                int ret;

                using (SqlCeCommand cmd = new SqlCeCommand("DELETE FROM Datapoint WHERE (Id = @id)", db.Connection))
                {
                    cmd.Parameters.AddWithValue("@id", iId);
                    ret = cmd.ExecuteNonQuery();
                    db.SetModified();
                }

                return ret;
            }

            /// <summary>
            /// Removes every datapoint of variable iId and returns how many were removed.
            /// </summary>
            public static int DeleteByIdVar(DatabaseProvider db, int iId)
            {
                int ret;

                using (SqlCeCommand cmd = new SqlCeCommand("DELETE FROM Datapoint WHERE (IdVar = @id)", db.Connection))
                {
                    cmd.Parameters.AddWithValue("@id", iId);
                    ret = cmd.ExecuteNonQuery();
                    db.SetModified();
                }

                return ret;
            }

            /// <summary>
            /// Links this datapoint to a variable by matching the variable's property to
            /// LteProperty and the type of the variable's group to LteObject. For example, with
            /// LteProperty 5 and LteObject 8, suppose variables A in group 1 and B in group 2 both
            /// have property 5, and group 2 has ObjectType 8. Then IdVar becomes B.Id. The first
            /// match wins. If nothing matches, the method returns false and leaves IdVar unchanged.
            /// </summary>
            public bool GetIdByProperty(DatabaseProvider db)
            {
                bool iReady = false;
                using (SqlCeCommand cmd = new SqlCeCommand("SELECT * FROM ComVariable WHERE Property = @pp", db.Connection))
                {
                    cmd.Parameters.AddWithValue("@pp", LteProperty);
                    SqlCeDataReader read = cmd.ExecuteReader();
                    while (read.Read())
                    {
                        ComVariable item = new ComVariable(read);
                        // A second query runs for each candidate variable while the outer reader
                        // is still open, to check whether that variable's group has the wanted
                        // ObjectType.
                        using (SqlCeCommand cmd2 = new SqlCeCommand("SELECT * FROM ComGroup WHERE Id = @id AND ObjectType = @ot", db.Connection))
                        {
                            cmd2.Parameters.AddWithValue("@id", item. IdGrp);
                            cmd2.Parameters.AddWithValue("@ot", LteObject);
                            SqlCeDataReader read2 = cmd2.ExecuteReader();
                            if (read2.Read())
                            {
                                IdVar = item.Id;
                                iReady = true;
                                // Stops after the first group that matches, so later candidates
                                // are never checked.
                                break;
                            }
                        }
                    }
                }

                return iReady;
            }
        }
    }
}
