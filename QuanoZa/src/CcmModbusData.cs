/*
 * Stores a Modbus configuration in SQL Server Compact tables, and writes the root element of an
 * XML file that carries a format version. Each nested class mirrors one table, reading rows by
 * column position and writing every column except the generated Id at ordinal 0. Rows are linked
 * by integer keys: ComVariable.IdGroup points to a ComGroup, ComGroup.IdSet to a ComSet, and
 * Datapoint.IdMapping to a Mapping. Every database write method runs on the DatabaseProvider's
 * connection and then calls its SetModified, except Update, which calls it only when the row was
 * found. The outer Copy clones one Mapping together with its Datapoint rows.
 */
using System;
using System.Data.SqlServerCe;
using System.Data.OleDb;
using System.Xml;
using System.Data;
using System.Data.Common;
using System.Linq;
using EvveDex;
using System.Collections.Generic;

#pragma warning disable 1591

namespace QuanoZa
{
	/// <summary>
    /// Modbus configuration file.
    /// </summary>
    class CcmModbusData
    {
        #region Constants

        /// <summary>
        /// Written by Save as the root element's version attribute, so the value 11 appears in the
        /// file as version="11".
        /// </summary>
        internal const int Version = 11;

        #endregion

        #region Fields

        /// <summary>
        /// Readonly fixes only the list reference, so callers add or remove sets in place and never
        /// replace the list.
        /// </summary>
        internal readonly List<ComSet> Sets = new List<ComSet>();

        /// <summary>
        /// These defaults equal the initial ChannelId and LanguageId of a new Mapping. Copy takes
        /// both values from the source row instead of from here.
        /// </summary>
        internal int ChannelId = 33034;    // $81 0A
        internal int LanguageId = 16384;   // $40:00

        #endregion

        #region Construction

        public CcmModbusData()
        {
        }

        #endregion

        #region Public Methods

        #region Load

        /// <summary>
        /// Parses the file at path only when it exists. A missing file returns without an error,
        /// while a file that is not well-formed XML makes XmlDocument.Load throw.
        /// </summary>
        public void Load(string path)
        {
            // PreserveWhitespace true keeps whitespace and line breaks as nodes in the parsed tree
            // instead of discarding them.
            var xmlDoc = new XmlDocument { PreserveWhitespace = true };
            if (System.IO.File.Exists(path))
            {
                xmlDoc.Load(path);
            }
        }

        #endregion

        #region Save

        /// <summary>
        /// Builds a new document each time and writes it to path, replacing any existing file. The
        /// result holds the declaration and an empty ccm root element with two attributes.
        /// </summary>
        public void Save(string path)
        {
            // With PreserveWhitespace false, XmlDocument.Save indents the output itself.
            var xmlDoc = new XmlDocument { PreserveWhitespace = false };
            // The declaration is appended first because XmlDocument accepts an XML declaration
            // only as the document's first node.
            xmlDoc.AppendChild(xmlDoc.CreateXmlDeclaration("1.0", "utf-8", string.Empty));

            // AppendChild returns the node it appended, so root is the new ccm element.
            var root = xmlDoc.AppendChild(xmlDoc.CreateElement("ccm"));
            // AppendChild is typed as XmlNode, whose Attributes property is null for non-element
            // nodes. This check lets the attribute writes compile and run against that type.
            if (!ReferenceEquals(root.Attributes, null))
            {
                root.Attributes.Append(xmlDoc.CreateAttribute("version")).InnerText = Version.ToString();
                // After both appends, the root reads <ccm version="11" type="LTE" />, with the
                // version text taken from the Version constant.
                root.Attributes.Append(xmlDoc.CreateAttribute("type")).InnerText = "LTE";
            }
            // Writes to the given path and overwrites a file that already exists there.
            xmlDoc.Save(path);
        }

        #endregion

        #region Import

        public void Import(DatabaseProvider db, string path)
        {
        }

        #endregion    

        #region Copy

        /// <summary>
        /// Clones Mapping row id into a new Mapping row, then clones each of its Datapoint rows so
        /// they point at the new mapping. It returns the new mapping's Id, or 0 when no mapping
        /// with that id exists. For example, copying mapping 5 with three datapoints gives a new
        /// mapping such as 9 and three new Datapoint rows whose IdMapping is 9.
        /// </summary>
        internal static int Copy(DatabaseProvider db, int id)
        {
            // Stays 0 when the source row is missing, which is how callers see that nothing was
            // copied.
            var newid = 0;
            var m = Mapping.GetById(db, id);
            if (!ReferenceEquals(null, m))
            {
                // Only ChannelId and LanguageId are carried over. Name and Date get their field
                // defaults, "Mapping Slave" and the current time, rather than the source's values.
                var m2 = new Mapping { ChannelId = m.ChannelId, LanguageId = m.LanguageId };
                m2.Insert(db);
                // The new key is read only after Insert, because Insert sets Id from the row the
                // database just generated.
                newid = m2.Id;
                // GetAllByIdMapping returns a finished array, so the source rows are all read
                // before any insert runs. The new rows carry newid, so they could not match this
                // query anyway.
                var dps = Datapoint.GetAllByIdMapping(db, id);
                // Every Datapoint field except Id is copied, and IdMapping is redirected to the
                // new mapping. A field added to Datapoint must also be added here, or its copies
                // get the field's default.
                foreach (var dp in dps.Select(dp => new Datapoint
                                                        {
                                                            BitNumber = dp.BitNumber,
                                                            Datatype = dp.Datatype,
                                                            Enabled = dp.Enabled,
                                                            Gain = dp.Gain,
                                                            IdVariable = dp.IdVariable,
                                                            Info = dp.Info,
                                                            MemberId = dp.MemberId,
                                                            Name = dp.Name,
                                                            ObjectId = dp.ObjectId,
                                                            Offset = dp.Offset,
                                                            RegisterEndNumber = dp.RegisterEndNumber,
                                                            RegisterStartNumber = dp.RegisterStartNumber,
                                                            RegisterType = dp.RegisterType,
                                                            State = dp.State,
                                                            SubstitutionValue = dp.SubstitutionValue,
                                                            TreeReference = dp.TreeReference,
                                                            IdMapping = newid
                                                        }))
                {
                    // Insert ignores the Id on the new object and assigns the generated key, so
                    // each copy becomes a separate row.
                    dp.Insert(db);
                }
            }
            return newid;
        }

        #endregion

        #endregion

        #region Subclasses

        /// <summary>
        /// One row of the Mapping table, with columns in the order Id, Name, Date, ChannelId,
        /// LanguageId.
        /// </summary>
        internal class Mapping
        {
            #region Fields

            private const string TableName = "Mapping";

            /// <summary>
            /// Stays 0 until Insert or Get fills it. Update and the lookups match rows on this
            /// value.
            /// </summary>
            internal int Id;                // AutoIncrement

            internal string Name = "Mapping Slave";
            /// <summary>
            /// Takes the time when the object is constructed. Get overwrites it with the stored
            /// value.
            /// </summary>
            internal DateTime Date = DateTime.Now;

            internal int ChannelId = 33034;    // $81 0A
            internal int LanguageId = 16384;   // $40:00

            #endregion

            #region Construction

            internal Mapping()
            {
            }

            internal Mapping(DbDataReader rd)
            {
                Get(rd);
            }

            #endregion

            #region Methods

            /// <summary>
            /// Reads by ordinal from a SELECT * row, so the table's column order must match the
            /// order of the reads. The final read uses i without ++ because it is the last column.
            /// </summary>
            internal void Get(DbDataReader rd)
            {
                int i = 0;

                Id = rd.GetInt32(i++);

                Name = rd.GetString(i++);
                Date = rd.GetDateTime(i++);

                ChannelId = rd.GetInt32(i++);
                LanguageId = rd.GetInt32(i);
            }

            /// <summary>
            /// Fills a new record for Insert. Ordinal 0 is skipped because the database generates
            /// Id, and ordinals 1 to 4 receive Name, Date, ChannelId and LanguageId.
            /// </summary>
            internal void Set(SqlCeUpdatableRecord rec)
            {
                int i = 0;

                // Moves past ordinal 0, the Id column, which this code never writes.
                i++;

                rec.SetString(i++, Name);
                rec.SetDateTime(i++, Date);

                rec.SetInt32(i++, ChannelId);
                rec.SetInt32(i, LanguageId);
            }

            /// <summary>
            /// Same column layout as the record overload, but it writes into the current row of an
            /// updatable result set for Update. Both overloads must change together with Get.
            /// </summary>
            internal void Set(SqlCeResultSet rec)
            {
                int i = 0;

                i++;

                rec.SetString(i++, Name);
                rec.SetDateTime(i++, Date);

                rec.SetInt32(i++, ChannelId);
                rec.SetInt32(i, LanguageId);
            }

            /// <summary>
            /// Returns every row in table order, or an empty array when the table is empty.
            /// </summary>
            internal static Mapping[] GetAll(DatabaseProvider db)
            {
                var mp = new List<Mapping>();
                using (var cmdGet = new SqlCeCommand("SELECT * FROM Mapping", db.Connection))
                {
                    using (var rd = cmdGet.ExecuteReader())
                    {
                        while (rd.Read())
                        {
                            var m = new Mapping(rd);
                            mp.Add(m);
                        }
                    }
                }
                return mp.ToArray();
            }

            /// <summary>
            /// Writes this object's non-key fields into the row whose Id equals this.Id. It returns
            /// false and changes nothing when no row has that Id, for example when Id is still 0
            /// before an Insert.
            /// </summary>
            internal bool Update(DatabaseProvider db)
            {
                var retVal = false;

                using (var cmdAdd = new SqlCeCommand("SELECT * FROM Mapping WHERE Id = @Id", db.Connection))
                {
                    cmdAdd.Parameters.AddWithValue("@Id", Id);
                    using (var rd = cmdAdd.ExecuteResultSet(ResultSetOptions.Updatable))
                    {
                        // Id is the key, so at most one row is read and written.
                        if (rd.Read())
                        {
                            Set(rd);
                            rd.Update();
                            retVal = true;
                            // Marked only after the row was actually updated, so a missing row
                            // does not flag the database as changed.
                            db.SetModified();
                        }
                    }
                }
                return retVal;
            }

            /// <summary>
            /// Adds a new row and then sets Id to the key the database generated for it. The
            /// database assigns Id, so any value set in Id beforehand is replaced.
            /// </summary>
            internal void Insert(DatabaseProvider db)
            {
                using (var cmdAdd = new SqlCeCommand(TableName, db.Connection))
                {
                    // TableDirect treats the command text as a table name and opens the whole
                    // table, which is what lets CreateRecord build a row with this table's
                    // columns.
                    cmdAdd.CommandType = CommandType.TableDirect;
                    using (var rd = cmdAdd.ExecuteResultSet(ResultSetOptions.Updatable))
                    {
                        var rec = rd.CreateRecord();
                        Set(rec);
                        rd.Insert(rec, DbInsertOptions.PositionOnInsertedRow);
                        // PositionOnInsertedRow leaves the cursor on the row just inserted, so
                        // ordinal 0 holds the Id that the database generated. Without that option,
                        // this read would not return the new row's key.
                        Id = rd.GetInt32(0);
                        db.SetModified();
                    }
                }
            }

            /// <summary>
            /// Deletes the row with key iId and returns the number of rows removed, 0 when none
            /// matched.
            /// </summary>
            internal static int Delete(DatabaseProvider db, int iId)
            {
                var deleted = 0;

                using (var cmdDel = new SqlCeCommand("DELETE FROM Mapping WHERE (Id = @Id)", db.Connection))
                {
                    cmdDel.Parameters.AddWithValue("@Id", iId);
                    deleted = cmdDel.ExecuteNonQuery();
                    // Called even when nothing was deleted, so the database is flagged as changed
                    // in that case too.
                    db.SetModified();
                }

                return deleted;
            }

            /// <summary>
            /// Returns the Mapping with this key, or null when no row matches.
            /// </summary>
            internal static Mapping GetById(DatabaseProvider db, int id)
            {
                Mapping retVal = null;

                using (var cmdGet = new SqlCeCommand("SELECT * FROM Mapping WHERE Id = @Id", db.Connection))
                {
                    cmdGet.Parameters.AddWithValue("@Id", id);
                    using (var rd = cmdGet.ExecuteReader())
                    {
                        if (rd.Read())
                        {
                            retVal = new Mapping(rd);
                        }
                    }
                }

                return retVal;
            }

            #endregion
        }

        /// <summary>
        /// One row of the Datapoint table. IdMapping ties it to a Mapping row, and its register and
        /// scaling fields repeat those of ComVariable.
        /// </summary>
        internal class Datapoint
        {
            #region Fields

            private const string TableName = "Datapoint";

            internal int Id;                 // AutoIncrement

            internal string Name = "Datapoint entry";
            internal int IdMapping;
            /// <summary>
            /// Copied and stored as-is. The lookups below filter on it together with IdMapping.
            /// </summary>
            internal int IdVariable = 0;
            internal string ObjectId = string.Empty;
            /// <summary>
            /// The default 65535 is stored in a 16-bit signed column as -1, and Get turns -1 back
            /// into 65535.
            /// </summary>
            internal UInt16 MemberId = UInt16.MaxValue;
            internal double Offset = 0;
            internal int BitNumber = 0;
            internal int State = -1;
            internal string Info = "rw";
            internal int Enabled = 1;
            internal ComVariable.VariableRegisterType RegisterType = ComVariable.VariableRegisterType.Holding;
            internal int RegisterStartNumber = 1;
            internal int RegisterEndNumber = 2;
            internal ComVariable.VariableDataType Datatype = ComVariable.VariableDataType.SignedWord;
            internal double Gain = 1;
            internal string SubstitutionValue = string.Empty;
            internal string TreeReference = string.Empty;

            #endregion

            #region Construction

            internal Datapoint()
            {
            }

            internal Datapoint(DbDataReader rd)
            {
                Get(rd);
            }

            #endregion

            #region Methods

            /// <summary>
            /// Reads 18 columns in this order: Id, Name, IdMapping, IdVariable, ObjectId, MemberId,
            /// BitNumber, State, Info, Enabled, RegisterType, RegisterStartNumber,
            /// RegisterEndNumber, Datatype, Gain, Offset, SubstitutionValue, TreeReference. The
            /// column order differs from the order of the field declarations (Offset, for
            /// instance), and only the column order matters here.
            /// </summary>
            internal void Get(DbDataReader rd)
            {
                int i = 0;

                Id = rd.GetInt32(i++);

                Name = rd.GetString(i++);
                IdMapping = rd.GetInt32(i++);
                IdVariable = rd.GetInt32(i++);
                ObjectId = rd.GetString(i++);
                // Casting back to ushort reverses the signed cast in Set. For example, a stored -1
                // becomes 65535 and a stored 5 stays 5.
                MemberId = (ushort)rd.GetInt16(i++);
                BitNumber = rd.GetInt32(i++);
                State = rd.GetInt32(i++);
                Info = rd.GetString(i++);
                Enabled = rd.GetInt32(i++);
                // Enum.Parse accepts the number as text and returns that value even when no member
                // is defined for it. For example, 40000 gives Holding and 12345 gives an undefined
                // value rather than an exception.
                RegisterType = (ComVariable.VariableRegisterType)Enum.Parse(typeof(ComVariable.VariableRegisterType), (rd.GetInt32(i++)).ToString());
                RegisterStartNumber = rd.GetInt32(i++);
                RegisterEndNumber = rd.GetInt32(i++);
                // Same numeric parse as RegisterType, so 1 gives SignedWord.
                Datatype = (ComVariable.VariableDataType)Enum.Parse(typeof(ComVariable.VariableDataType), (rd.GetInt32(i++)).ToString());
                Gain = rd.GetDouble(i++);
                Offset = rd.GetDouble(i++);
                SubstitutionValue = rd.GetString(i++);
                TreeReference = rd.GetString(i);
            }

            /// <summary>
            /// Writes ordinals 1 to 17 of a new record in the same order Get reads them, leaving
            /// ordinal 0 for the generated Id.
            /// </summary>
            internal void Set(SqlCeUpdatableRecord rec)
            {
                int i = 0;

                i++;

                rec.SetString(i++, Name);
                rec.SetInt32(i++, IdMapping);
                rec.SetInt32(i++, IdVariable);
                rec.SetString(i++, ObjectId);
                // In the default unchecked context the cast wraps values above 32767, so 65535 is
                // stored as -1 and Get turns it back.
                rec.SetInt16(i++, (short)MemberId);
                rec.SetInt32(i++, BitNumber);
                rec.SetInt32(i++, State);
                rec.SetString(i++, Info);
                rec.SetInt32(i++, Enabled);
                // Enums are stored as their numeric values, for example Holding as 40000.
                rec.SetInt32(i++, (int)RegisterType);
                rec.SetInt32(i++, RegisterStartNumber);
                rec.SetInt32(i++, RegisterEndNumber);
                rec.SetInt32(i++, (int)Datatype);
                rec.SetDouble(i++, Gain);
                rec.SetDouble(i++, Offset);
                rec.SetString(i++, SubstitutionValue);
                rec.SetString(i, TreeReference);
            }

            /// <summary>
            /// Same column layout as the record overload, written into the current row of an
            /// updatable result set. Get and both Set overloads must stay in the same order.
            /// </summary>
            internal void Set(SqlCeResultSet rec)
            {
                int i = 0;

                i++;

                rec.SetString(i++, Name);
                rec.SetInt32(i++, IdMapping);
                rec.SetInt32(i++, IdVariable);
                rec.SetString(i++, ObjectId);
                rec.SetInt16(i++, (short)MemberId);
                rec.SetInt32(i++, BitNumber);
                rec.SetInt32(i++, State);
                rec.SetString(i++, Info);
                rec.SetInt32(i++, Enabled);
                rec.SetInt32(i++, (int)RegisterType);
                rec.SetInt32(i++, RegisterStartNumber);
                rec.SetInt32(i++, RegisterEndNumber);
                rec.SetInt32(i++, (int)Datatype);
                rec.SetDouble(i++, Gain);
                rec.SetDouble(i++, Offset);
                rec.SetString(i++, SubstitutionValue);
                rec.SetString(i, TreeReference);
            }

            /// <summary>
            /// Returns every Datapoint row, or an empty array when there are none.
            /// </summary>
            internal static Datapoint[] GetAll(DatabaseProvider db)
            {
                var dp = new List<Datapoint>();
                using (var cmdGet = new SqlCeCommand("SELECT * FROM Datapoint", db.Connection))
                {
                    using (var rd = cmdGet.ExecuteReader())
                    {
                        while (rd.Read())
                        {
                            var d = new Datapoint(rd);
                            dp.Add(d);
                        }
                    }
                }
                return dp.ToArray();
            }

            /// <summary>
            /// Returns all datapoints of one mapping, or an empty array. Copy uses it to collect
            /// the rows it clones.
            /// </summary>
            internal static Datapoint[] GetAllByIdMapping(DatabaseProvider db, int idMapping)
            {
                var dp = new List<Datapoint>();
                using (var cmdGet = new SqlCeCommand("SELECT * FROM Datapoint WHERE IdMapping = @idMapping", db.Connection))
                {
                    cmdGet.Parameters.AddWithValue("@idMapping", idMapping);
                    using (var rd = cmdGet.ExecuteReader())
                    {
                        while (rd.Read())
                        {
                            var d = new Datapoint(rd);
                            dp.Add(d);
                        }
                    }
                }
                return dp.ToArray();
            }

            /// <summary>
            /// Returns all datapoints that have this IdVariable, across every mapping.
            /// </summary>
            internal static Datapoint[] GetAllByIdVariable(DatabaseProvider db, int idVariable)
            {
                var dp = new List<Datapoint>();
                using (var cmdGet = new SqlCeCommand("SELECT * FROM Datapoint WHERE IdVariable = @idVariable", db.Connection))
                {
                    cmdGet.Parameters.AddWithValue("@idVariable", idVariable);
                    using (var rd = cmdGet.ExecuteReader())
                    {
                        while (rd.Read())
                        {
                            var d = new Datapoint(rd);
                            dp.Add(d);
                        }
                    }
                }
                return dp.ToArray();
            }

            /// <summary>
            /// Returns the datapoints that match both keys. There can be several because the query
            /// does not filter on ObjectId or MemberId.
            /// </summary>
            internal static Datapoint[] GetAllByIdVariableIdMapping(DatabaseProvider db, int idVariable, int idMapping)
            {
                var dp = new List<Datapoint>();
                using (var cmdGet = new SqlCeCommand("SELECT * FROM Datapoint WHERE (IdVariable = @idVariable AND IdMapping = @idMapping)", db.Connection))
                {
                    cmdGet.Parameters.AddWithValue("@idVariable", idVariable);
                    cmdGet.Parameters.AddWithValue("@idMapping", idMapping);
                    using (var rd = cmdGet.ExecuteReader())
                    {
                        while (rd.Read())
                        {
                            var d = new Datapoint(rd);
                            dp.Add(d);
                        }
                    }
                }
                return dp.ToArray();
            }

            /// <summary>
            /// Overwrites every non-key column of the row with this Id and returns true. It returns
            /// false and leaves the database unflagged when no such row exists.
            /// </summary>
            internal bool Update(DatabaseProvider db)
            {
                var retVal = false;

                using (var cmdAdd = new SqlCeCommand("SELECT * FROM Datapoint WHERE Id = @Id", db.Connection))
                {
                    cmdAdd.Parameters.AddWithValue("@Id", Id);
                    using (var rd = cmdAdd.ExecuteResultSet(ResultSetOptions.Updatable))
                    {
                        if (rd.Read())
                        {
                            Set(rd);
                            rd.Update();
                            retVal = true;
                            db.SetModified();
                        }
                    }
                }

                return retVal;
            }

            /// <summary>
            /// Appends a new row through a TableDirect result set and then replaces Id with the
            /// generated key. Set leaves ordinal 0 alone, so any earlier Id has no effect on the
            /// row.
            /// </summary>
            internal void Insert(DatabaseProvider db)
            {
                using (var cmdAdd = new SqlCeCommand(TableName, db.Connection))
                {
                    cmdAdd.CommandType = CommandType.TableDirect;
                    using (var rd = cmdAdd.ExecuteResultSet(ResultSetOptions.Updatable))
                    {
                        var rec = rd.CreateRecord();
                        Set(rec);
                        rd.Insert(rec, DbInsertOptions.PositionOnInsertedRow);
                        Id = rd.GetInt32(0);
                        db.SetModified();
                    }
                }
            }

            /// <summary>
            /// Deletes one datapoint by key and returns 1, or 0 when the key is unknown.
            /// SetModified runs in both cases.
            /// </summary>
            internal static int Delete(DatabaseProvider db, int id)
            {
                var deleted = 0;

                using (var cmdDel = new SqlCeCommand("DELETE FROM Datapoint WHERE (Id = @Id)", db.Connection))
                {
                    cmdDel.Parameters.AddWithValue("@Id", id);
                    deleted = cmdDel.ExecuteNonQuery();
                    db.SetModified();
                }
                return deleted;
            }

            /// <summary>
            /// Deletes every datapoint that matches both keys and returns how many rows were
            /// removed.
            /// </summary>
            internal static int DeleteByIdVariableIdMapping(DatabaseProvider db, int idVariable, int idMapping)
            {
                var deleted = 0;

                using (var cmdDel = new SqlCeCommand("DELETE FROM Datapoint WHERE (IdVariable = @idVariable AND IdMapping = @idMapping)", db.Connection))
                {
                    cmdDel.Parameters.AddWithValue("@idVariable", idVariable);
                    cmdDel.Parameters.AddWithValue("@idMapping", idMapping);
                    deleted = cmdDel.ExecuteNonQuery();
                    db.SetModified();
                }

                return deleted;
            }

            /// <summary>
            /// Returns the datapoint with this key, or null when it is missing.
            /// </summary>
            internal static Datapoint GetById(DatabaseProvider db, int id)
            {
                Datapoint retVal = null;

                using (var cmdGet = new SqlCeCommand("SELECT * FROM Datapoint WHERE Id = @Id", db.Connection))
                {
                    cmdGet.Parameters.AddWithValue("@Id", id);
                    using (var rd = cmdGet.ExecuteReader())
                    {
                        if (rd.Read())
                        {
                            retVal = new Datapoint(rd);
                        }
                    }
                }

                return retVal;
            }

            /// <summary>
            /// Finds a datapoint by variable, mapping and object. The ObjectId argument is split
            /// into the string from BuildNoMember and its MemberId, which are matched against the
            /// ObjectId and MemberId columns. When several rows match, only the first row read is
            /// returned, and null is returned when none match.
            /// </summary>
            internal static Datapoint GetByIdVariableIdMappingObjectId(DatabaseProvider db, int idVariable, int idMapping, ObjectId objectId)
            {
                Datapoint retVal = null;

                using (var cmdGet = new SqlCeCommand("SELECT * FROM Datapoint WHERE (IdVariable = @idVariable) AND (IdMapping = @idMapping) AND (ObjectId = @objectID) AND (MemberId = @memberID)", db.Connection))
                {
                    cmdGet.Parameters.AddWithValue("@idVariable", idVariable);
                    cmdGet.Parameters.AddWithValue("@IdMapping", idMapping);
                    // The stored ObjectId column is compared with the BuildNoMember form of the
                    // identifier, while the member goes into its own column below.
                    cmdGet.Parameters.AddWithValue("@objectID", objectId.BuildNoMember());
                    cmdGet.Parameters.AddWithValue("@memberID", objectId.MemberId);

                    using (var rd = cmdGet.ExecuteReader())
                    {
                        if (rd.Read())
                        {
                            retVal = new Datapoint(rd);
                        }
                    }
                }

                return retVal;
            }

            /// <summary>
            /// Same object lookup as above, but without the IdVariable condition, so it finds the
            /// object's datapoint in a mapping whatever variable it uses.
            /// </summary>
            internal static Datapoint GetByIdMappingObjectId(DatabaseProvider db, int idMapping, ObjectId objectId)
            {
                Datapoint retVal = null;

                using (var cmdGet = new SqlCeCommand("SELECT * FROM Datapoint WHERE (IdMapping = @idMapping) AND (ObjectId = @objectID) AND (MemberId = @memberID)", db.Connection))
                {
                    cmdGet.Parameters.AddWithValue("@IdMapping", idMapping);
                    cmdGet.Parameters.AddWithValue("@objectID", objectId.BuildNoMember());
                    cmdGet.Parameters.AddWithValue("@memberID", objectId.MemberId);

                    using (var rd = cmdGet.ExecuteReader())
                    {
                        if (rd.Read())
                        {
                            retVal = new Datapoint(rd);
                        }
                    }
                }

                return retVal;
            }

            /// <summary>
            /// True when at least one datapoint links this variable and mapping. Selecting the
            /// constant 1 avoids reading any column data.
            /// </summary>
            internal static bool CheckIdVariableIdMapping(DatabaseProvider db, int idVariable, int idMapping)
            {
                bool retVal;

                using (var cmdCheck = new SqlCeCommand("SELECT 1 FROM Datapoint WHERE (IdVariable = @idVariable AND IdMapping = @idMapping)", db.Connection))
                {
                    cmdCheck.Parameters.AddWithValue("@idVariable", idVariable);
                    cmdCheck.Parameters.AddWithValue("@idMapping", idMapping);
                    // ExecuteScalar returns the first column of the first row, or null when the
                    // query matched no rows, so null means no match.
                    var datapoint = cmdCheck.ExecuteScalar();
                    retVal = !ReferenceEquals(datapoint, null);
                }

                return retVal;
            }

            /// <summary>
            /// True when a datapoint exists for this variable, mapping, object string and member.
            /// It splits the ObjectId the same way as the Get methods.
            /// </summary>
            internal static bool CheckIdVariableIdMappingObjectId(DatabaseProvider db, int idVariable, int idMapping, ObjectId objectId)
            {
                bool retVal;

                using (var cmdGet = new SqlCeCommand("SELECT 1 FROM Datapoint WHERE (IdVariable = @idVariable AND IdMapping = @idMapping AND ObjectId = @objectID AND MemberId = @memberID)", db.Connection))
                {
                    cmdGet.Parameters.AddWithValue("@idVariable", idVariable);
                    cmdGet.Parameters.AddWithValue("@idMapping", idMapping);
                    cmdGet.Parameters.AddWithValue("@objectID", objectId.BuildNoMember());
                    cmdGet.Parameters.AddWithValue("@memberID", objectId.MemberId);

                    var datapoint = cmdGet.ExecuteScalar();
                    retVal = !ReferenceEquals(datapoint, null);
                }

                return retVal;
            }

            /// <summary>
            /// True when the mapping already has a datapoint for this object and member, regardless
            /// of variable.
            /// </summary>
            internal static bool CheckIdMappingObjectId(DatabaseProvider db, int idMapping, ObjectId objectId)
            {
                bool retVal;

                using (var cmdGet = new SqlCeCommand("SELECT 1 FROM Datapoint WHERE (IdMapping = @idMapping AND ObjectId = @objectID AND MemberId = @memberID)", db.Connection))
                {
                    cmdGet.Parameters.AddWithValue("@idMapping", idMapping);
                    cmdGet.Parameters.AddWithValue("@objectID", objectId.BuildNoMember());
                    cmdGet.Parameters.AddWithValue("@memberID", objectId.MemberId);

                    var datapoint = cmdGet.ExecuteScalar();
                    retVal = !ReferenceEquals(datapoint, null);
                }

                return retVal;
            }

            #endregion
        }

        /// <summary>
        /// One row of the ComSet table, with columns Id and Name. Groups are linked to a set
        /// through ComGroup.IdSet.
        /// </summary>
        internal class ComSet
        {
            #region Fields

            private const string TableName = "ComSet";

            public int Id;             // AutoIncrement
            public string Name = "Set";
            /// <summary>
            /// Get, GetById and GetAll leave this list empty, and Insert and Update write only
            /// Name, so its contents exist only in memory.
            /// </summary>
            internal readonly List<ComGroup> Groups = new List<ComGroup>();

            #endregion

            #region Construction

            internal ComSet()
            {
            }

            internal ComSet(DbDataReader rd)
            {
                Get(rd);
            }

            #endregion

            #region Public Methods

            /// <summary>
            /// Reads column 0 as Id and column 1 as Name from a SELECT * row.
            /// </summary>
            internal void Get(DbDataReader rd)
            {
                int i = 0;

                Id = rd.GetInt32(i++);
                Name = rd.GetString(i);
            }

            /// <summary>
            /// True when a ComSet row with this key exists. ExecuteScalar yields null for no row.
            /// </summary>
            internal static bool CheckId(DatabaseProvider db, int id)
            {
                bool retVal;

                using (var cmdCheck = new SqlCeCommand("SELECT '1' FROM ComSet WHERE Id = @Id", db.Connection))
                {
                    cmdCheck.Parameters.AddWithValue("@Id", id);
                    var datapoint = cmdCheck.ExecuteScalar();
                    retVal = !ReferenceEquals(datapoint, null);
                }
                return retVal;
            }

            /// <summary>
            /// Returns the set with this key, or null when it does not exist. Groups stays empty.
            /// </summary>
            internal static ComSet GetById(DatabaseProvider db, int id)
            {
                ComSet retVal = null;

                using (var cmdSet = new SqlCeCommand("SELECT * FROM ComSet WHERE Id = @Id", db.Connection))
                {
                    cmdSet.Parameters.AddWithValue("@Id", id);
                    using (var rd = cmdSet.ExecuteReader())
                    {
                        if (rd.Read())
                        {
                            retVal = new ComSet(rd);
                        }
                    }
                }

                return retVal;
            }

            /// <summary>
            /// Returns every set in table order, or an empty array.
            /// </summary>
            internal static ComSet[] GetAll(DatabaseProvider db)
            {
                var mp = new List<ComSet>();
                using (var cmdGet = new SqlCeCommand("SELECT * FROM ComSet", db.Connection))
                {
                    using (var rd = cmdGet.ExecuteReader())
                    {
                        while (rd.Read())
                        {
                            var m = new ComSet(rd);
                            mp.Add(m);
                        }
                    }
                }
                return mp.ToArray();
            }

            /// <summary>
            /// Writes only Name, at ordinal 1, into the row with this Id. It returns false when no
            /// such row exists.
            /// </summary>
            internal bool Update(DatabaseProvider db)
            {
                bool retVal = false;

                using (var cmdGet = new SqlCeCommand("SELECT * FROM ComSet WHERE Id = @id", db.Connection))
                {
                    cmdGet.Parameters.AddWithValue("@id", Id);
                    using (var rd = cmdGet.ExecuteResultSet(ResultSetOptions.Updatable))
                    {
                        if (rd.Read())
                        {
                            rd.SetString(1, Name);
                            rd.Update();
                            retVal = true;
                            db.SetModified();
                        }
                    }
                }
                return retVal;
            }

            /// <summary>
            /// Inserts a row holding only Name at ordinal 1, then copies the generated key from
            /// ordinal 0 into Id.
            /// </summary>
            internal void Insert(DatabaseProvider db)
            {
                using (var cmdAdd = new SqlCeCommand(TableName, db.Connection))
                {
                    cmdAdd.CommandType = CommandType.TableDirect;
                    using (var rd = cmdAdd.ExecuteResultSet(ResultSetOptions.Updatable))
                    {
                        var rec = rd.CreateRecord();
                        rec.SetString(1, Name);
                        rd.Insert(rec, DbInsertOptions.PositionOnInsertedRow);
                        Id = rd.GetInt32(0);
                        db.SetModified();
                    }
                }
            }

            /// <summary>
            /// Deletes one set by key and returns the number of rows removed. Only the ComSet table
            /// is touched here, and DeleteByIdSet on ComGroup is a separate call.
            /// </summary>
            internal static int Delete(DatabaseProvider db, int iId)
            {
                int deleted;

                using (var cmdDel = new SqlCeCommand("DELETE FROM ComSet WHERE (Id = @Id)", db.Connection))
                {
                    cmdDel.Parameters.AddWithValue("@Id", iId);
                    deleted = cmdDel.ExecuteNonQuery();
                    db.SetModified();
                }
                return deleted;
            }

            #endregion
        }

        /// <summary>
        /// One row of the ComGroup table, with columns in the order Id, Name, IdSet. IdSet is the
        /// key of the owning ComSet.
        /// </summary>
        internal class ComGroup
        {
            #region Fields

            private const string TableName = "ComGroup";

            public int Id;      // AutoIncrement
            public int IdSet;
            public string Name = "Group";
            /// <summary>
            /// No method of this class fills or saves this list.
            /// </summary>
            internal readonly List<ComVariable> Variables = new List<ComVariable>();

            #endregion

            #region Construction

            internal ComGroup()
            {
            }

            internal ComGroup(DbDataReader rd)
            {
                Get(rd);
            }

            #endregion

            #region Methods

            /// <summary>
            /// Reads Id, Name and IdSet by ordinal, so the table must keep that column order.
            /// </summary>
            internal void Get(DbDataReader rd)
            {
                int i = 0;

                Id = rd.GetInt32(i++);
                Name = rd.GetString(i++);
                IdSet = rd.GetInt32(i);
            }

            /// <summary>
            /// Writes Name at ordinal 1 and IdSet at ordinal 2 of a new record, and leaves the
            /// generated Id at ordinal 0.
            /// </summary>
            public void Set(SqlCeUpdatableRecord rec)
            {
                int i = 0;

                i++;

                rec.SetString(i++, Name);
                rec.SetInt32(i, IdSet);
            }

            /// <summary>
            /// Same layout as the record overload, used by Update on the current row of a result
            /// set.
            /// </summary>
            public void Set(SqlCeResultSet rec)
            {
                int i = 0;

                i++;

                rec.SetString(i++, Name);
                rec.SetInt32(i, IdSet);
            }

            /// <summary>
            /// True when a group with this key exists.
            /// </summary>
            internal static bool CheckId(DatabaseProvider db, int id)
            {
                bool retVal;

                using (var cmdCheck = new SqlCeCommand("SELECT '1' FROM ComGroup WHERE Id = @Id", db.Connection))
                {
                    cmdCheck.Parameters.AddWithValue("@Id", id);
                    var datapoint = cmdCheck.ExecuteScalar();
                    retVal = !ReferenceEquals(datapoint, null);
                }

                return retVal;
            }

            /// <summary>
            /// True when any group belongs to the set with this key. It can be used to see whether
            /// a set still has groups.
            /// </summary>
            public static bool CheckIdSet(DatabaseProvider db, int id)
            {
                bool retVal;

                using (var cmdCheck = new SqlCeCommand("SELECT '1' FROM ComGroup WHERE IdSet = @Id", db.Connection))
                {
                    cmdCheck.Parameters.AddWithValue("@Id", id);
                    var datapoint = cmdCheck.ExecuteScalar();
                    retVal = !ReferenceEquals(datapoint, null);
                }

                return retVal;
            }

            /// <summary>
            /// Returns the group with this key, or null when it is missing.
            /// </summary>
            internal static ComGroup GetById(DatabaseProvider db, int id)
            {
                ComGroup retVal = null;

                using (var cmdGroup = new SqlCeCommand("SELECT * FROM ComGroup WHERE Id = @Id", db.Connection))
                {
                    cmdGroup.Parameters.AddWithValue("@Id", id);
                    using (var rd = cmdGroup.ExecuteReader())
                    {
                        if (rd.Read())
                        {
                            retVal = new ComGroup(rd);
                        }
                    }
                }

                return retVal;
            }

            /// <summary>
            /// Returns every group from all sets, or an empty array.
            /// </summary>
            internal static ComGroup[] GetAll(DatabaseProvider db)
            {
                var mp = new List<ComGroup>();
                using (var cmdGet = new SqlCeCommand("SELECT * FROM ComGroup", db.Connection))
                {
                    using (var rd = cmdGet.ExecuteReader())
                    {
                        while (rd.Read())
                        {
                            var m = new ComGroup(rd);
                            mp.Add(m);
                        }
                    }
                }
                return mp.ToArray();
            }

            /// <summary>
            /// Returns the groups whose IdSet equals id, or an empty array when the set has none or
            /// does not exist.
            /// </summary>
            public static ComGroup[] GetByIdSet(DatabaseProvider db, int id)
            {
                var mp = new List<ComGroup>();
                using (var cmdGet = new SqlCeCommand("SELECT * FROM ComGroup WHERE IdSet = @Id", db.Connection))
                {
                    cmdGet.Parameters.AddWithValue("@Id", id);
                    using (var rd = cmdGet.ExecuteReader())
                    {
                        while (rd.Read())
                        {
                            var m = new ComGroup(rd);
                            mp.Add(m);
                        }
                    }
                }
                return mp.ToArray();
            }

            /// <summary>
            /// Writes Name and IdSet into the row with this Id. This is also how a group moves to
            /// another set, and it returns false when no row matches.
            /// </summary>
            internal bool Update(DatabaseProvider db)
            {
                var retVal = false;

                using (var cmdGet = new SqlCeCommand("SELECT * FROM ComGroup WHERE Id = @Id", db.Connection))
                {
                    cmdGet.Parameters.AddWithValue("@Id", Id);
                    using (var rd = cmdGet.ExecuteResultSet(ResultSetOptions.Updatable))
                    {
                        if (rd.Read())
                        {
                            Set(rd);
                            rd.Update();
                            retVal = true;
                            db.SetModified();
                        }
                    }
                }
                return retVal;
            }

            /// <summary>
            /// Inserts Name and IdSet and then reads the generated key back into Id. IdSet should
            /// already hold the owning set's key before this call.
            /// </summary>
            internal void Insert(DatabaseProvider db)
            {
                using (var cmdAdd = new SqlCeCommand(TableName, db.Connection))
                {
                    cmdAdd.CommandType = CommandType.TableDirect;
                    using (var rd = cmdAdd.ExecuteResultSet(ResultSetOptions.Updatable))
                    {
                        var rec = rd.CreateRecord();
                        Set(rec);
                        rd.Insert(rec, DbInsertOptions.PositionOnInsertedRow);
                        Id = rd.GetInt32(0);
                        db.SetModified();
                    }
                }
            }

            /// <summary>
            /// Deletes one group by key and returns the number of rows removed.
            /// </summary>
            internal static int Delete(DatabaseProvider db, int iId)
            {
                int deleted;

                using (var cmdDel = new SqlCeCommand("DELETE FROM ComGroup WHERE (Id = @id)", db.Connection))
                {
                    cmdDel.Parameters.AddWithValue("@id", iId);
                    deleted = cmdDel.ExecuteNonQuery();
                    db.SetModified();
                }
                return deleted;
            }

            /// <summary>
            /// Deletes every group of one set and returns how many there were. SetModified runs
            /// even when the count is 0.
            /// </summary>
            internal static int DeleteByIdSet(DatabaseProvider db, int iId)
            {
                int deleted;

                using (var cmdDel = new SqlCeCommand("DELETE FROM ComGroup WHERE (IdSet = @Id)", db.Connection))
                {
                    cmdDel.Parameters.AddWithValue("@Id", iId);
                    deleted = cmdDel.ExecuteNonQuery();
                    db.SetModified();
                }
                return deleted;
            }

            #endregion
        }

        /// <summary>
        /// One row of the ComVariable table, holding a register range, a data type and a gain and
        /// offset. IdGroup is the key of the owning ComGroup.
        /// </summary>
        internal class ComVariable
        {
            #region Fields

            private const string TableName = "ComVariable";

            public int Id;          // AutoIncrement
            public int IdGroup;
            public string Name = "Variable";
            /// <summary>
            /// A new variable starts as Input, whereas a new Datapoint starts as Holding.
            /// </summary>
            internal VariableRegisterType RegisterType = VariableRegisterType.Input;
            internal int RegisterStartNumber = 1;
            internal int RegisterEndNumber = 2;
            /// <summary>
            /// Has no initializer, so it starts at the enum's zero value, UnsignedWord. A new
            /// Datapoint starts at SignedWord.
            /// </summary>
            internal VariableDataType Datatype;
            internal double Gain = 1;
            internal double Offset;
            internal string SubstitutionValue = string.Empty;

            #endregion

            #region Construction

            internal ComVariable()
            {
            }

            internal ComVariable(DbDataReader rd)
            {
                Get(rd);
            }

            #endregion

            #region Methods

            /// <summary>
            /// Reads ten columns in the order Id, Name, IdGroup, RegisterType, RegisterStartNumber,
            /// RegisterEndNumber, Datatype, Gain, Offset, SubstitutionValue.
            /// </summary>
            internal void Get(DbDataReader rd)
            {
                int i = 0;

                Id = rd.GetInt32(i++);
                Name = rd.GetString(i++);
                IdGroup = rd.GetInt32(i++);
                // A direct cast from int, which like Datapoint's Enum.Parse keeps numbers that
                // have no named member instead of failing.
                RegisterType = (VariableRegisterType)rd.GetInt32(i++);
                RegisterStartNumber = rd.GetInt32(i++);
                RegisterEndNumber = rd.GetInt32(i++);
                Datatype = (VariableDataType)rd.GetInt32(i++);
                Gain = rd.GetDouble(i++);
                Offset = rd.GetDouble(i++);
                SubstitutionValue = rd.GetString(i);
            }

            /// <summary>
            /// Writes ordinals 1 to 9 of the current result-set row in the order Get reads them,
            /// and leaves Id at ordinal 0.
            /// </summary>
            public void Set(SqlCeResultSet rec)
            {
                int i = 0;

                i++;

                rec.SetString(i++, Name);
                rec.SetInt32(i++, IdGroup);
                rec.SetInt32(i++, (int)RegisterType);
                rec.SetInt32(i++, RegisterStartNumber);
                rec.SetInt32(i++, RegisterEndNumber);
                rec.SetInt32(i++, (int)Datatype);
                rec.SetDouble(i++, Gain);
                rec.SetDouble(i++, Offset);
                rec.SetString(i, SubstitutionValue);
            }

            /// <summary>
            /// Same layout for a new record used by Insert. This overload, the one above and Get
            /// must list the columns in one order.
            /// </summary>
            public void Set(SqlCeUpdatableRecord rec)
            {
                int i = 0;

                i++;

                rec.SetString(i++, Name);
                rec.SetInt32(i++, IdGroup);
                rec.SetInt32(i++, (int)RegisterType);
                rec.SetInt32(i++, RegisterStartNumber);
                rec.SetInt32(i++, RegisterEndNumber);
                rec.SetInt32(i++, (int)Datatype);
                rec.SetDouble(i++, Gain);
                rec.SetDouble(i++, Offset);
                rec.SetString(i, SubstitutionValue);
            }

            /// <summary>
            /// True when a variable with this key exists.
            /// </summary>
            internal static bool CheckId(DatabaseProvider db, int id)
            {
                bool retval;

                using (var cmdSel = new SqlCeCommand("SELECT '1' FROM ComVariable WHERE Id = @Id", db.Connection))
                {
                    cmdSel.Parameters.AddWithValue("@Id", id);
                    var result = cmdSel.ExecuteScalar();
                    retval = !ReferenceEquals(result, null);
                }

                return retval;
            }

            /// <summary>
            /// True when any variable belongs to the group with this key.
            /// </summary>
            internal static bool CheckIdGroup(DatabaseProvider db, int id)
            {
                bool retval;

                using (var cmdSel = new SqlCeCommand("SELECT '1' FROM ComVariable WHERE IdGroup = @id", db.Connection))
                {
                    cmdSel.Parameters.AddWithValue("@id", id);
                    var result = cmdSel.ExecuteScalar();
                    retval = !ReferenceEquals(result, null);
                }

                return retval;
            }

            /// <summary>
            /// Returns the variable with this key, or null when it is missing.
            /// </summary>
            internal static ComVariable GetById(DatabaseProvider db, int id)
            {
                ComVariable retVal = null;

                using (var cmdGet = new SqlCeCommand("SELECT * FROM ComVariable WHERE Id = @id", db.Connection))
                {
                    cmdGet.Parameters.AddWithValue("@id", id);
                    using (var rd = cmdGet.ExecuteReader())
                    {
                        if (rd.Read())
                        {
                            retVal = new ComVariable(rd);
                        }
                    }
                }

                return retVal;
            }

            /// <summary>
            /// Returns all variables from every group, or an empty array.
            /// </summary>
            internal static ComVariable[] GetAll(DatabaseProvider db)
            {
                var mp = new List<ComVariable>();
                using (var cmdGet = new SqlCeCommand("SELECT * FROM ComVariable", db.Connection))
                {
                    using (var rd = cmdGet.ExecuteReader())
                    {
                        while (rd.Read())
                        {
                            var m = new ComVariable(rd);
                            mp.Add(m);
                        }
                    }
                }
                return mp.ToArray();
            }

            /// <summary>
            /// Returns the variables of one group, or an empty array.
            /// </summary>
            internal static ComVariable[] GetByIdGroup(DatabaseProvider db, int id)
            {
                var mp = new List<ComVariable>();
                using (var cmdGet = new SqlCeCommand("SELECT * FROM ComVariable WHERE IdGroup = @id", db.Connection))
                {
                    cmdGet.Parameters.AddWithValue("@id", id);
                    using (var rd = cmdGet.ExecuteReader())
                    {
                        while (rd.Read())
                        {
                            var m = new ComVariable(rd);
                            mp.Add(m);
                        }
                    }
                }
                return mp.ToArray();
            }

            /// <summary>
            /// Returns every variable of every group in set idSet by joining through ComGroup and
            /// ComSet. Both joins are inner joins, so the ComSet row itself must exist. A variable
            /// whose group points to a deleted set is left out, even when its IdSet equals idSet.
            /// </summary>
            internal static ComVariable[] GetByIdSet(DatabaseProvider db, int idSet)
            {
                var mp = new List<ComVariable>();
                // v.* limits the columns to the ComVariable table, so the ordinals read by Get
                // still line up despite the joins.
                using (var cmdGet = new SqlCeCommand("SELECT v.* FROM ComVariable v INNER JOIN ComGroup g on v.IdGroup = g.Id INNER JOIN ComSet s on g.IdSet = s.Id WHERE s.Id = @idSet", db.Connection))
                {
                    cmdGet.Parameters.AddWithValue("@idSet", idSet);
                    using (var rd = cmdGet.ExecuteReader())
                    {
                        while (rd.Read())
                        {
                            var m = new ComVariable(rd);
                            mp.Add(m);
                        }
                    }
                }
                return mp.ToArray();
            }

            /// <summary>
            /// Writes all non-key fields into the row with this Id. It returns false and does not
            /// flag the database when no row matches.
            /// </summary>
            internal bool Update(DatabaseProvider db)
            {
                var retVal = false;

                using (var cmdGet = new SqlCeCommand("SELECT * FROM ComVariable WHERE Id = @id", db.Connection))
                {
                    cmdGet.Parameters.AddWithValue("@id", Id);
                    using (var rd = cmdGet.ExecuteResultSet(ResultSetOptions.Updatable))
                    {
                        if (rd.Read())
                        {
                            Set(rd);
                            rd.Update();
                            retVal = true;
                            db.SetModified();
                        }
                    }
                }

                return retVal;
            }

            /// <summary>
            /// Inserts a new row and replaces Id with the generated key from ordinal 0.
            /// </summary>
            internal void Insert(DatabaseProvider db)
            {
                using (var cmdAdd = new SqlCeCommand(TableName, db.Connection))
                {
                    cmdAdd.CommandType = CommandType.TableDirect;
                    using (var rd = cmdAdd.ExecuteResultSet(ResultSetOptions.Updatable))
                    {
                        var rec = rd.CreateRecord();
                        Set(rec);
                        rd.Insert(rec, DbInsertOptions.PositionOnInsertedRow);
                        Id = rd.GetInt32(0);
                        db.SetModified();
                    }
                }
            }

            /// <summary>
            /// Deletes one variable by key and returns the number of rows removed.
            /// </summary>
            internal static int Delete(DatabaseProvider db, int iId)
            {
                int deleted;

                using (var cmdDel = new SqlCeCommand("DELETE FROM ComVariable WHERE (Id = @id)", db.Connection))
                {
                    cmdDel.Parameters.AddWithValue("@id", iId);
                    deleted = cmdDel.ExecuteNonQuery();
                    db.SetModified();
                }
                return deleted;
            }

            /// <summary>
            /// Deletes every variable of one group and returns the count. SetModified runs even
            /// when the count is 0.
            /// </summary>
            internal static int DeleteByIdGroup(DatabaseProvider db, int iId)
            {
                int deleted;

                using (var cmdDel = new SqlCeCommand("DELETE FROM ComVariable WHERE (IdGroup = @id)", db.Connection))
                {
                    cmdDel.Parameters.AddWithValue("@id", iId);
                    deleted = cmdDel.ExecuteNonQuery();
                    db.SetModified();
                }
                return deleted;
            }

            #endregion

            #region Enums

            /// <summary>
            /// Stored in the Datatype columns as these integers, so renumbering a member would
            /// change how existing rows read back.
            /// </summary>
            internal enum VariableDataType
            {
                UnsignedWord = 0,
                SignedWord = 1,
                UnsignedLong = 2,
                SignedLong = 3,
                IeeeFloat = 4,
                Bit = 5,
                String20 = 6,
                String40 = 7,
            }

            /// <summary>
            /// Stored as these integers in the RegisterType columns of ComVariable and Datapoint,
            /// so the values must not be changed once rows exist.
            /// </summary>
            internal enum VariableRegisterType
            {
                Coil = 0,
                State = 10000,
                Input = 30000,
                Holding = 40000,
            }

            #endregion
        }

        #endregion
    }
}
