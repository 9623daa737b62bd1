/*
 * Stores CCM diagnostic snippets in a SQL Server Compact database as three linked tables.
 * Snippetline rows point to a Mapping row through IdMapping, and Snippettoken rows point to a
 * Snippetline row through IdSnippetline. Each nested class reads a row by fixed column position in
 * Get, writes every column except Id in Set, and has static queries plus Insert, Update and
 * Delete, which call db.SetModified after a write. Copy walks the hierarchy top-down, inserting
 * each copy before its children so that the new generated Id can become their foreign key. Save
 * writes a small XML file with a versioned root element, and Load parses an XML file if one
 * exists.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlServerCe;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;

namespace QuanoZa
{
    /// <summary>
    /// Datastorage for CCM diagnostic commands
    /// </summary>
    internal class CcmSnippetData
    {
        /// <summary>
        /// All mappings in this document.
        /// </summary>
        internal readonly List<Mapping> Mappings = new List<Mapping>();

        /// <summary>
        /// Parses the file into a local XmlDocument, keeping whitespace nodes. Malformed XML makes
        /// XmlDocument.Load throw an XmlException that is not caught here.
        /// </summary>
        public void Load(string path)
        {
            // load the xml file
            var doc = new XmlDocument {PreserveWhitespace = true};
            // A missing file is not an error: the method returns without reading anything.
            if (File.Exists(path))
            {
                doc.Load(path);
            }
        }
        /// <summary>
        /// Builds a fresh document on every call, so whatever is already at path is replaced by the
        /// declaration plus an element with two attributes. No Mapping data is written.
        /// </summary>
        public void Save(string path)
        {
            // create the xml file
            var doc = new XmlDocument {PreserveWhitespace = false};
            // Passing an empty standalone value leaves the standalone attribute out of the written
            // declaration.
            doc.AppendChild(doc.CreateXmlDeclaration("1.0", "utf-8", string.Empty));
            // AppendChild returns the appended node, so root is the new element and the attributes
            // can be added to it directly.
            var root = doc.AppendChild(doc.CreateElement("ccm"));
            // XmlNode.Attributes is null for non-element nodes. Root here is an element, so this
            // branch runs.
            if (!ReferenceEquals(root.Attributes, null))
            {
                // Append returns the attribute it added, so setting InnerText on that return value
                // sets the attribute's value.
                root.Attributes.Append(doc.CreateAttribute("version")).InnerText = "1";
                root.Attributes.Append(doc.CreateAttribute("type")).InnerText = "LTE";
            }
            // XmlDocument.Save creates or overwrites the file at path, and throws on an invalid or
            // unwritable path.
            doc.Save(path);
        }
        public void Import(DatabaseProvider db, string path)
        {
        }

        internal static int Copy(DatabaseProvider db, int id, string text)
        {
            // Stays 0 when no mapping with the given id exists, and in that case nothing is
            // inserted.
            int newId = 0;
            // get the original
            var orgMapping = Mapping.GetById(db, id);
            // if something found, has been found, insert new line
            if (!ReferenceEquals(null, orgMapping))
            {
                // create new entry (copy)
                var newMapping = new Mapping {Name = text, Date = orgMapping.Date, OriginalFilename = orgMapping.OriginalFilename};
                // Insert fills newMapping.Id with the identity value just generated. The copied
                // lines need that value before they can be built.
                newMapping.Insert(db);
                // correct the variables common to all
                newId = newMapping.Id;
                // select en copy all dependant things
                var lines = QuanoZa.CcmSnippetData.Snippetline.GetAllByIdMapping(db, id);
                // then copy all lines
                foreach (var line in lines)
                {
                    // Id is not copied: the line gets its own identity on Insert, and IdMapping is
                    // set to the copy, not to the source.
                    var newLine = new QuanoZa.CcmSnippetData.Snippetline
                    {
                        CommunicationType = line.CommunicationType,
                        CommunicationString = line.CommunicationString,
                        Description = line.Description,
                        ObjectId = line.ObjectId,
                        IdMapping = newId,
                    };
                    // The line must be inserted before its tokens are built, because the
                    // projection below reads newLine.Id.
                    newLine.Insert(db);
                    // copy all its tokens
                    var tokens = QuanoZa.CcmSnippetData.Snippettoken.GetAllByIdSnippetline(db, line.Id);
                    // Tokens are fetched by the source line's Id. The LINQ projection is evaluated
                    // lazily, one token per loop pass, and each projected token points to the new
                    // line.
                    foreach (var newToken in from elemToken in tokens
                                             select new QuanoZa.CcmSnippetData.Snippettoken
                                                        {
                                                            Additional = elemToken.Additional,
                                                            Assigned = elemToken.Assigned,
                                                            AssignedValue = elemToken.AssignedValue,
                                                            Comment = elemToken.Comment,
                                                            DefaultValue = elemToken.DefaultValue,
                                                            Token = elemToken.Token,
                                                            IdSnippetline = newLine.Id,
                                                            Type = elemToken.Type
                                                        })
                    {
                        // Each Insert also sets newToken.Id to its generated identity. The loop
                        // does not use that value again.
                        newToken.Insert(db);
                    }
                }

            }
            // Returns 0 when the source mapping was not found, otherwise the Id of the inserted
            // copy.
            return newId;
        }

        /// <summary>
        /// A mapping.
        /// </summary>
        internal class Mapping
        {
            /// <summary>
            /// Identity column value. It is 0 on a new object until Insert or Get assigns it, and
            /// Update and Delete look rows up by it.
            /// </summary>
            internal int Id;
            internal string Name = string.Empty;
            /// <summary>
            /// Defaults to the moment the object is constructed, not the moment it is inserted.
            /// </summary>
            internal DateTime Date = DateTime.Now;
            internal string OriginalFilename = string.Empty;

            /// <summary>
            /// Used only by Insert, which opens the table directly by this name.
            /// </summary>
            private const string TableName = "Mapping";
            /// <summary>
            /// Specifies the order of columns in the Mapping table
            /// </summary>
            internal enum MappingTableColumnOrder : int
            {
                /// <summary>
                /// The ordinals must match the physical column order of the Mapping table. Get
                /// reads rows from SELECT * and Insert writes through TableDirect, and both address
                /// columns by position, so reordering table columns or enum members breaks reading
                /// and writing.
                /// </summary>
                Id = 0,
                Name,
                Date,
                OriginalFilename
            }
            /// <summary>
            /// Creates an unsaved mapping with Id 0 and the field defaults. Call Insert to give it
            /// a row.
            /// </summary>
            internal Mapping()
            {
            }
            /// <summary>
            /// The reader must already be positioned on a row by Read. This constructor does not
            /// advance it.
            /// </summary>
            internal Mapping(DbDataReader rd)
            {
                Get(rd);
            }
            /// <summary>
            /// Reads fields from data reader to fill class
            /// </summary>
            /// <param name="rd"></param>
            internal void Get(DbDataReader rd)
            {
                // There is no IsDBNull check before these typed getters, so every column is
                // expected to hold a non-NULL value of the matching type.
                Id = rd.GetInt32((int)MappingTableColumnOrder.Id);
                Name = rd.GetString((int)MappingTableColumnOrder.Name);
                Date = rd.GetDateTime((int)MappingTableColumnOrder.Date);
                OriginalFilename = rd.GetString((int)MappingTableColumnOrder.OriginalFilename);
            }
            /// <summary>
            /// Writes the fields to the record in question.
            /// </summary>
            /// <param name="rec"></param>
            internal void Set(SqlCeUpdatableRecord rec)
            {
                // skip id, since it is an identity-column
                rec.SetString((int)MappingTableColumnOrder.Name, Name);
                // Uses the same ordinals as Get. Writing Date stores the DateTime as it is, with
                // no conversion of time zone.
                rec.SetDateTime((int)MappingTableColumnOrder.Date, Date);
                rec.SetString((int)MappingTableColumnOrder.OriginalFilename, OriginalFilename);
            }
            /// <summary>
            /// Writes the fields to the record in question.
            /// </summary>
            /// <param name="rec"></param>
            internal void Set(SqlCeResultSet rec)
            {
                // skip id, since it is an identity-column
                rec.SetString((int)MappingTableColumnOrder.Name, Name);
                // This overload writes into the current row of an updatable result set, as used by
                // Update. The other overload fills a new record for Insert.
                rec.SetDateTime((int)MappingTableColumnOrder.Date, Date);
                rec.SetString((int)MappingTableColumnOrder.OriginalFilename, OriginalFilename);
            }



            /// <summary>
            /// Return all records from DB
            /// </summary>
            /// <returns></returns>
            internal static Mapping[] GetAll(DatabaseProvider db)
            {
                // Returns an empty array when the table has no rows. The list is converted so
                // callers get a fixed-size snapshot.
                var ls = new List<Mapping>();
                // SELECT * returns columns in table order, which is what the positional reads in
                // Get rely on.
                var sql = "SELECT * FROM Mapping";
                using (var cmd = new SqlCeCommand(sql, db.Connection))
                {
                    using (var rd = cmd.ExecuteReader())
                    {
                        // One Mapping object is built per row read, each filled by Get at the
                        // reader's current position.
                        while (rd.Read())
                        {
                            var rec = new Mapping(rd);
                            ls.Add(rec);
                        }
                    }
                }
                return ls.ToArray();
            }
            /// <summary>
            /// Update DB entry identified by Id
            /// </summary>
            /// <returns>true, if entryfound and altered</returns>
            internal bool Update(DatabaseProvider db)
            {
                // Writes this object's fields over the row whose Id equals this.Id.
                var ret = false;
                var sql = "SELECT * FROM Mapping WHERE Id = @Id";
                using (var cmd = new SqlCeCommand(sql, db.Connection))
                {
                    cmd.Parameters.AddWithValue("@Id", Id);
                    // The Updatable option is what allows Set and Update on the result set.
                    // Without it the setters throw.
                    using (var rd = cmd.ExecuteResultSet(ResultSetOptions.Scrollable | ResultSetOptions.Updatable))
                    {
                        // as with any sensitive query, we need to check, if the expected result rowcount <> 0
                        if (rd.Read())
                        {
                            // Set only changes the buffered current row. The following rd.Update
                            // commits it, and without that call the change is dropped when the
                            // result set is disposed.
                            Set(rd);    // write changes
                            rd.Update();
                            ret = true;
                            // The database is marked modified only when a row was actually
                            // rewritten.
                            db.SetModified();
                        }
                    }
                }
                // False when no row has this Id, for example on an object whose Id is still 0
                // because it was never inserted.
                return ret;
            }
            /// <summary>
            /// Insert a new entry
            /// </summary>
            /// <returns>true, if entryfound and added</returns>
            internal void Insert(DatabaseProvider db)
            {
                // Writes this object as a new row and replaces Id with the generated identity.
                // Every other field is written as it stands, so any previous Id is ignored.
                var ts = TableName;
                // TableDirect opens the whole table by name without SQL text, and returns its
                // columns in physical order, which matches MappingTableColumnOrder.
                using (var cmd = new SqlCeCommand(ts, db.Connection) { CommandType = CommandType.TableDirect })
                {
                    using (var rd = cmd.ExecuteResultSet(ResultSetOptions.Updatable | ResultSetOptions.Scrollable))
                    {
                        // CreateRecord returns an empty record shaped like the table. The identity
                        // column is left for the engine to fill.
                        var rec = rd.CreateRecord();     // make a new record
                        Set(rec);                   // set its values
                        rd.Insert(rec, DbInsertOptions.PositionOnInsertedRow);
                        // PositionOnInsertedRow moves the result set to the new row, so this reads
                        // the identity value just generated.
                        Id = rd.GetInt32((int)MappingTableColumnOrder.Id);   // read new Id
                        // Called after the insert has succeeded. An exception from Insert skips
                        // it.
                        db.SetModified();
                    }
                }
            }
            /// <summary>
            /// Deletes the Mapping row with iId and returns the number of rows removed, which is 0
            /// when no such row exists. SetModified is called even when nothing was deleted. This
            /// method issues no delete for Snippetline rows that reference the mapping.
            /// </summary>
            internal static int Delete(DatabaseProvider db, int iId)
            {
                var ret = 0;
                var sql = "DELETE FROM Mapping WHERE (Id = @Id)";
                using (var cmd = new SqlCeCommand(sql, db.Connection))
                {
                    cmd.Parameters.AddWithValue("@Id", iId);
                    ret = cmd.ExecuteNonQuery();
                    db.SetModified();
                }
                return ret;
            }
            /// <summary>
            /// Returns null when no row has the given id. Copy relies on that null to skip the
            /// copy.
            /// </summary>
            internal static Mapping GetById(DatabaseProvider db, int id)
            {
                Mapping ret = null;
                var sql = "SELECT * FROM Mapping WHERE Id = @Id";
                using (var cmd = new SqlCeCommand(sql, db.Connection))
                {
                    cmd.Parameters.AddWithValue("@Id", id);
                    using (var rd = cmd.ExecuteReader())
                    {
                        if (rd.Read())
                        {
                            ret = new Mapping(rd);
                        }
                    }
                }
                return ret;
            }
        }

        /// <summary>
        /// One row of the Snippetline table, belonging to a mapping through IdMapping. Its data
        /// access follows the same pattern as Mapping: read by position in Get, write all columns
        /// except Id in Set.
        /// </summary>
        internal class Snippetline
        {
            internal int Id;
            /// <summary>
            /// Foreign key to Mapping.Id. Copy rewrites it to the new mapping's Id.
            /// </summary>
            internal int IdMapping;
            /// <summary>
            /// Stored in a smallint column. Set and the query below cast it to short, and Get casts
            /// it back, so the full ushort range survives a round trip.
            /// </summary>
            internal ushort CommunicationType;
            internal string Description = string.Empty;
            internal string ObjectId = string.Empty;
            internal string CommunicationString = string.Empty;

            private const string TableName = "Snippetline";
            /// <summary>
            /// Column order here differs from field order: Description is column 1 and IdMapping is
            /// column 3. These ordinals must follow the table, not the declarations above.
            /// </summary>
            internal enum SnippetlineTableColumnOrder : int
            {
                /// <summary>
                /// Id must stay at 0 because Insert reads the generated identity from this
                /// position.
                /// </summary>
                Id = 0,
                Description,
                ObjectId,
                IdMapping,
                CommunicationType,
                CommunicationString
            }
            public Snippetline()
            {
            }
            /// <summary>
            /// The reader must already be positioned on a row.
            /// </summary>
            internal Snippetline(DbDataReader rd)
            {
                Get(rd);
            }
            /// <summary>
            /// Reads fields from data reader to fill class
            /// </summary>
            /// <param name="rd"></param>
            internal void Get(DbDataReader rd)
            {
                Id = rd.GetInt32((int)SnippetlineTableColumnOrder.Id);
                Description = rd.GetString((int)SnippetlineTableColumnOrder.Description);
                ObjectId = rd.GetString((int)SnippetlineTableColumnOrder.ObjectId);
                IdMapping = rd.GetInt32((int)SnippetlineTableColumnOrder.IdMapping);
                // GetInt16 reads the signed smallint, and the ushort cast reinterprets it. A
                // stored -25536 reads back as 40000.
                CommunicationType = (ushort)rd.GetInt16((int)SnippetlineTableColumnOrder.CommunicationType);
                CommunicationString = rd.GetString((int)SnippetlineTableColumnOrder.CommunicationString);
            }
            /// <summary>
            /// Writes the fields to the record in question.
            /// </summary>
            /// <param name="rec"></param>
            internal void Set(SqlCeUpdatableRecord rec)
            {
                // skip id, since it is an identity-column
                rec.SetString((int)SnippetlineTableColumnOrder.Description, Description);
                rec.SetString((int)SnippetlineTableColumnOrder.ObjectId, ObjectId);
                rec.SetInt32((int)SnippetlineTableColumnOrder.IdMapping, IdMapping);
                // The short cast wraps values above 32767. For example, 40000 is stored as -25536,
                // and Get restores it to 40000.
                rec.SetInt16((int) SnippetlineTableColumnOrder.CommunicationType, (short)CommunicationType);
                rec.SetString((int)SnippetlineTableColumnOrder.CommunicationString, CommunicationString);
            }
            /// <summary>
            /// Writes the fields to the record in question.
            /// </summary>
            /// <param name="rec"></param>
            internal void Set(SqlCeResultSet rec)
            {
                // skip id, since it is an identity-column
                rec.SetString((int)SnippetlineTableColumnOrder.Description, Description);
                rec.SetString((int)SnippetlineTableColumnOrder.ObjectId, ObjectId);
                rec.SetInt32((int)SnippetlineTableColumnOrder.IdMapping, IdMapping);
                // Same casts as the record overload, so an Update stores CommunicationType the
                // same way Insert does.
                rec.SetInt16((int)SnippetlineTableColumnOrder.CommunicationType, (short)CommunicationType);
                rec.SetString((int)SnippetlineTableColumnOrder.CommunicationString, CommunicationString);
            }

            /// <summary>
            /// Return all records from DB
            /// </summary>
            /// <returns></returns>
            internal static Snippetline[] GetAll(DatabaseProvider db)
            {
                // Returns every Snippetline of every mapping, or an empty array when the table is
                // empty.
                var ls = new List<Snippetline>();
                var sql = "SELECT * FROM Snippetline";
                using (var cmd = new SqlCeCommand(sql, db.Connection))
                {
                    using (var rd = cmd.ExecuteReader())
                    {
                        while (rd.Read())
                        {
                            var rec = new Snippetline(rd);
                            ls.Add(rec);
                        }
                    }
                }
                return ls.ToArray();
            }
            /// <summary>
            /// Update DB entry identified by Id
            /// </summary>
            /// <returns>true, if entryfound and altered</returns>
            internal bool Update(DatabaseProvider db)
            {
                // Same steps as Mapping.Update: it rewrites the row with this Id and returns false
                // when no such row exists.
                var ret = false;
                var sql = "SELECT * FROM Snippetline WHERE Id = @Id";
                using (var cmd = new SqlCeCommand(sql, db.Connection))
                {
                    cmd.Parameters.AddWithValue("@Id", Id);
                    using (var rd = cmd.ExecuteResultSet(ResultSetOptions.Scrollable | ResultSetOptions.Updatable))
                    {
                        // as with any sensitive query, we need to check, if the expected result rowcount <> 0
                        if (rd.Read())
                        {
                            Set(rd);    // write changes
                            // Commits the buffered changes. Without it nothing is written.
                            rd.Update();
                            ret = true;
                            db.SetModified();
                        }
                    }
                }
                return ret;
            }
            /// <summary>
            /// Insert a new entry
            /// </summary>
            /// <returns>true, if entryfound and added</returns>
            internal void Insert(DatabaseProvider db)
            {
                // Same steps as Mapping.Insert. IdMapping is written as it stands, so it should
                // already hold the Id of an inserted mapping.
                var ts = TableName;
                using (var cmd = new SqlCeCommand(ts, db.Connection) { CommandType = CommandType.TableDirect })
                {
                    using (var rd = cmd.ExecuteResultSet(ResultSetOptions.Updatable | ResultSetOptions.Scrollable))
                    {
                        var rec = rd.CreateRecord();     // make a new record
                        Set(rec);                   // set its values
                        rd.Insert(rec, DbInsertOptions.PositionOnInsertedRow);
                        // PositionOnInsertedRow leaves the result set on the new row, so column 0
                        // holds the identity just generated.
                        Id = rd.GetInt32((int)SnippetlineTableColumnOrder.Id);   // read new Id
                        db.SetModified();
                    }
                }
            }
            /// <summary>
            /// Returns the number of Snippetline rows removed, 0 if the id is absent. This method
            /// issues no delete for Snippettoken rows that reference the line.
            /// </summary>
            internal static int Delete(DatabaseProvider db, int id)
            {
                var ret = 0;
                var sql = "DELETE FROM Snippetline WHERE (Id = @Id)";
                using (var cmd = new SqlCeCommand(sql, db.Connection))
                {
                    cmd.Parameters.AddWithValue("@Id", id);
                    ret = cmd.ExecuteNonQuery();
                    db.SetModified();
                }
                return ret;
            }
            /// <summary>
            /// Returns null when no row has the given id, and reads only the first match.
            /// </summary>
            internal static Snippetline GetById(DatabaseProvider db, int id)
            {
                Snippetline ret = null;
                var sql = "SELECT * FROM Snippetline WHERE Id = @Id";
                using (var cmd = new SqlCeCommand(sql, db.Connection))
                {
                    cmd.Parameters.AddWithValue("@Id", id);
                    using (var rd = cmd.ExecuteReader())
                    {
                        if (rd.Read())
                        {
                            ret = new Snippetline(rd);
                        }
                    }
                }
                return ret;
            }
            /// <summary>
            /// All lines of one mapping, in the order the engine returns them. An unknown idMapping
            /// gives an empty array, so Copy then copies only the mapping row.
            /// </summary>
            internal static Snippetline[] GetAllByIdMapping(DatabaseProvider db, int idMapping)
            {
                var ls = new List<Snippetline>();
                var sql = "SELECT * FROM Snippetline WHERE IdMapping = @idMapping";
                using (var cmd = new SqlCeCommand(sql, db.Connection))
                {
                    cmd.Parameters.AddWithValue("@idMapping", idMapping);
                    using (var rd = cmd.ExecuteReader())
                    {
                        while (rd.Read())
                        {
                            var rec = new Snippetline(rd);
                            ls.Add(rec);
                        }
                    }
                }
                return ls.ToArray();
            }
            /// <summary>
            /// Narrows the lines of one mapping to those with the given ObjectId. The string is
            /// compared by the database's equality rules.
            /// </summary>
            internal static Snippetline[] GetAllByMappingIdObjectId(DatabaseProvider db, int mappingId, string objectId)
            {
                var ls = new List<Snippetline>();
                var sql = "SELECT * FROM Snippetline WHERE (IdMapping = @mappingId) AND (ObjectID = @objectID)";
                using (var cmd = new SqlCeCommand(sql, db.Connection))
                {
                    cmd.Parameters.AddWithValue("@mappingId", mappingId);
                    cmd.Parameters.AddWithValue("@objectId", objectId);
                    using (var rd = cmd.ExecuteReader())
                    {
                        while (rd.Read())
                        {
                            var rec = new Snippetline(rd);
                            ls.Add(rec);
                        }
                    }
                }
                return ls.ToArray();
            }
            /// <summary>
            /// Narrows further by CommunicationType and returns an empty array when nothing
            /// matches.
            /// </summary>
            internal static Snippetline[] GetAllByMappingIdObjectIdCommunicationType(DatabaseProvider db, int mappingId, string objectId, ushort communicationType)
            {
                var ls = new List<Snippetline>();
                var sql = "SELECT * FROM Snippetline WHERE (IdMapping = @mappingId) AND (ObjectID = @objectID) AND (CommunicationType = @communicationType)";
                using (var cmd = new SqlCeCommand(sql, db.Connection))
                {
                    cmd.Parameters.AddWithValue("@mappingId", mappingId);
                    cmd.Parameters.AddWithValue("@objectId", objectId);
                    // The cast makes the parameter a short, so it matches the smallint column and
                    // the value Set stored. 40000 is therefore searched as -25536.
                    cmd.Parameters.AddWithValue("@communicationType", (short)communicationType);
                    using (var rd = cmd.ExecuteReader())
                    {
                        while (rd.Read())
                        {
                            var rec = new Snippetline(rd);
                            ls.Add(rec);
                        }
                    }
                }
                return ls.ToArray();
            }
        } // Snippetline

        /// <summary>
        /// One row of the Snippettoken table, belonging to a Snippetline through IdSnippetline. Its
        /// data access follows the same pattern as Mapping and Snippetline.
        /// </summary>
        internal class Snippettoken
        {
            internal int Id;
            /// <summary>
            /// Foreign key to Snippetline.Id. Copy sets it to the new line's Id.
            /// </summary>
            internal int IdSnippetline;
            internal bool Assigned;
            internal string Token = string.Empty;
            /// <summary>
            /// A new token starts with Type 1 unless the caller changes it.
            /// </summary>
            internal int Type = 1;
            internal string Comment = string.Empty;
            internal string Additional = string.Empty;
            internal string DefaultValue = string.Empty;
            internal string AssignedValue = string.Empty;

            private const string TableName = "Snippettoken";
            /// <summary>
            /// The table places IdSnippetline and Assigned after the text columns. Get and both Set
            /// overloads depend on these exact positions.
            /// </summary>
            internal enum SnippettokenTableColumnOrder : int
            {
                /// <summary>
                /// Id must remain 0 because Insert reads the generated identity from this position.
                /// </summary>
                Id = 0,
                Token,
                Type,
                Comment,
                Additional,
                DefaultValue,
                AssignedValue,
                IdSnippetline,
                Assigned
            }
            public Snippettoken()
            {
            }
            /// <summary>
            /// The reader must already be positioned on a row.
            /// </summary>
            internal Snippettoken(DbDataReader rd)
            {
                Get(rd);
            }
            /// <summary>
            /// Reads fields from data reader to fill class
            /// </summary>
            /// <param name="rd"></param>
            internal void Get(DbDataReader rd)
            {
                Id = rd.GetInt32((int)SnippettokenTableColumnOrder.Id);
                Token = rd.GetString((int)SnippettokenTableColumnOrder.Token);
                Type = rd.GetInt32((int)SnippettokenTableColumnOrder.Type);
                Comment = rd.GetString((int)SnippettokenTableColumnOrder.Comment);
                Additional = rd.GetString((int)SnippettokenTableColumnOrder.Additional);
                DefaultValue = rd.GetString((int)SnippettokenTableColumnOrder.DefaultValue);
                AssignedValue = rd.GetString((int)SnippettokenTableColumnOrder.AssignedValue);
                IdSnippetline = rd.GetInt32((int)SnippettokenTableColumnOrder.IdSnippetline);
                // GetBoolean expects a bit column at this position.
                Assigned = rd.GetBoolean((int)SnippettokenTableColumnOrder.Assigned);
            }
            /// <summary>
            /// Writes the fields to the record in question.
            /// </summary>
            /// <param name="rec"></param>
            internal void Set(SqlCeUpdatableRecord rec)
            {
                // skip id, since it is an identity-column
                rec.SetString((int)SnippettokenTableColumnOrder.Token, Token);
                // Type is written as a 32-bit int, the same type Get reads back.
                rec.SetInt32((int)SnippettokenTableColumnOrder.Type, Type);
                rec.SetString((int)SnippettokenTableColumnOrder.Comment, Comment);
                rec.SetString((int)SnippettokenTableColumnOrder.Additional, Additional);
                rec.SetString((int)SnippettokenTableColumnOrder.DefaultValue, DefaultValue);
                rec.SetString((int)SnippettokenTableColumnOrder.AssignedValue, AssignedValue);
                rec.SetInt32((int)SnippettokenTableColumnOrder.IdSnippetline, IdSnippetline);
                rec.SetBoolean((int)SnippettokenTableColumnOrder.Assigned, Assigned);
            }
            /// <summary>
            /// Writes the fields to the record in question.
            /// </summary>
            /// <param name="rec"></param>
            internal void Set(SqlCeResultSet rec)
            {
                // skip id, since it is an identity-column
                rec.SetString((int)SnippettokenTableColumnOrder.Token, Token);
                rec.SetInt32((int)SnippettokenTableColumnOrder.Type, Type);
                rec.SetString((int)SnippettokenTableColumnOrder.Comment, Comment);
                rec.SetString((int)SnippettokenTableColumnOrder.Additional, Additional);
                rec.SetString((int)SnippettokenTableColumnOrder.DefaultValue, DefaultValue);
                rec.SetString((int)SnippettokenTableColumnOrder.AssignedValue, AssignedValue);
                rec.SetInt32((int)SnippettokenTableColumnOrder.IdSnippetline, IdSnippetline);
                // Identical column writes to the record overload, so Insert and Update store
                // tokens the same way.
                rec.SetBoolean((int)SnippettokenTableColumnOrder.Assigned, Assigned);
            }

            /// <summary>
            /// Return all records from DB
            /// </summary>
            /// <returns></returns>
            internal static Snippettoken[] GetAll(DatabaseProvider db)
            {
                // Returns every token of every line, or an empty array when the table is empty.
                var ls = new List<Snippettoken>();
                var sql = "SELECT * FROM Snippettoken";
                using (var cmd = new SqlCeCommand(sql, db.Connection))
                {
                    using (var rd = cmd.ExecuteReader())
                    {
                        while (rd.Read())
                        {
                            var rec = new Snippettoken(rd);
                            ls.Add(rec);
                        }
                    }
                }
                return ls.ToArray();
            }
            /// <summary>
            /// Update DB entry identified by Id
            /// </summary>
            /// <returns>true, if entryfound and altered</returns>
            internal bool Update(DatabaseProvider db)
            {
                // Same steps as the other Update methods: false when no row has this Id, true
                // after the row has been rewritten and committed.
                var ret = false;
                var sql = "SELECT * FROM Snippettoken WHERE Id = @Id";
                using (var cmd = new SqlCeCommand(sql, db.Connection))
                {
                    cmd.Parameters.AddWithValue("@Id", Id);
                    using (var rd = cmd.ExecuteResultSet(ResultSetOptions.Scrollable | ResultSetOptions.Updatable))
                    {
                        // as with any sensitive query, we need to check, if the expected result rowcount <> 0
                        if (rd.Read())
                        {
                            Set(rd);    // write changes
                            // Commits the buffered changes to the current row.
                            rd.Update();
                            ret = true;
                            db.SetModified();
                        }
                    }
                }
                return ret;
            }
            /// <summary>
            /// Insert a new entry
            /// </summary>
            /// <returns>true, if entryfound and added</returns>
            internal void Insert(DatabaseProvider db)
            {
                // Same steps as the other Insert methods. IdSnippetline should already hold the Id
                // of an inserted line.
                var ts = TableName;
                using (var cmd = new SqlCeCommand(ts, db.Connection) { CommandType = CommandType.TableDirect })
                {
                    using (var rd = cmd.ExecuteResultSet(ResultSetOptions.Updatable | ResultSetOptions.Scrollable))
                    {
                        var rec = rd.CreateRecord();     // make a new record
                        Set(rec);                   // set its values
                        rd.Insert(rec, DbInsertOptions.PositionOnInsertedRow);
                        // Reads the identity from the inserted row, which PositionOnInsertedRow
                        // made current.
                        Id = rd.GetInt32((int)SnippettokenTableColumnOrder.Id);   // read new Id
                        db.SetModified();
                    }
                }
            }
            /// <summary>
            /// Returns the number of token rows removed, 0 when the id is absent. SetModified runs
            /// even in that case.
            /// </summary>
            internal static int Delete(DatabaseProvider db, int id)
            {
                var ret = 0;
                var sql = "DELETE FROM Snippettoken WHERE (Id = @Id)";
                using (var cmd = new SqlCeCommand(sql, db.Connection))
                {
                    cmd.Parameters.AddWithValue("@Id", id);
                    ret = cmd.ExecuteNonQuery();
                    db.SetModified();
                }
                return ret;
            }
            /// <summary>
            /// Returns null when no row has the given id.
            /// </summary>
            internal static Snippettoken GetById(DatabaseProvider db, int id)
            {
                Snippettoken ret = null;
                var sql = "SELECT * FROM Snippettoken WHERE Id = @Id";
                using (var cmd = new SqlCeCommand(sql, db.Connection))
                {
                    cmd.Parameters.AddWithValue("@Id", id);
                    using (var rd = cmd.ExecuteReader())
                    {
                        if (rd.Read())
                        {
                            ret = new Snippettoken(rd);
                        }
                    }
                }
                return ret;
            }
            /// <summary>
            /// All tokens of one line. Copy calls this with the source line's Id, and an empty
            /// result means that line is copied without tokens.
            /// </summary>
            internal static Snippettoken[] GetAllByIdSnippetline(DatabaseProvider db, int idSnippetline)
            {
                var ls = new List<Snippettoken>();
                var sql = "SELECT * FROM Snippettoken WHERE IdSnippetline = @idSnippetline";
                using (var cmd = new SqlCeCommand(sql, db.Connection))
                {
                    cmd.Parameters.AddWithValue("@idSnippetline", idSnippetline);
                    using (var rd = cmd.ExecuteReader())
                    {
                        while (rd.Read())
                        {
                            var rec = new Snippettoken(rd);
                            ls.Add(rec);
                        }
                    }
                }
                return ls.ToArray();
            }
            /// <summary>
            /// Looks up a token by its text within one line. If several rows share the same token,
            /// only the first row the engine returns is used, and null means no match.
            /// </summary>
            internal static Snippettoken GetBySnippetlineToken(DatabaseProvider db, int snippetLineId, string token)
            {
                Snippettoken ret = null;
                var sql = "SELECT * FROM Snippettoken WHERE (IdSnippetLine = @snippetLineId) AND (Token = @token)";
                using (var cmd = new SqlCeCommand(sql, db.Connection))
                {
                    cmd.Parameters.AddWithValue("@snippetLineId", snippetLineId);
                    cmd.Parameters.AddWithValue("@token", token);
                    using (var rd = cmd.ExecuteReader())
                    {
                        if (rd.Read())
                        {
                            ret = new Snippettoken(rd);
                        }
                    }
                }
                return ret;
            }
            /// <summary>
            /// Same lookup keyed by DefaultValue instead of Token. It returns the first match or
            /// null.
            /// </summary>
            internal static Snippettoken GetBySnippetlineDefaultValue(DatabaseProvider db, int snippetLineId, string defaultValue)
            {
                Snippettoken ret = null;
                var sql = "SELECT * FROM Snippettoken WHERE (IdSnippetLine = @snippetLineId) AND (DefaultValue = @defaultValue)";
                using (var cmd = new SqlCeCommand(sql, db.Connection))
                {
                    cmd.Parameters.AddWithValue("@snippetLineId", snippetLineId);
                    cmd.Parameters.AddWithValue("@defaultValue", defaultValue);
                    using (var rd = cmd.ExecuteReader())
                    {
                        if (rd.Read())
                        {
                            ret = new Snippettoken(rd);
                        }
                    }
                }
                return ret;
            }
        } // Snippettoken
    }
}
