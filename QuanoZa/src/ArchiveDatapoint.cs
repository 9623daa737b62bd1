/*
 * Holds one archived datapoint, identified by the triple of object type, unique id and member id,
 * and moves it between memory, binary serialization and the Datapoint table of a SQL Server
 * Compact database. Get fills the instance from a reader row by column position, and both Set
 * overloads write the same layout back, so Get, Set and the table's column order must stay in
 * step. Lookups by Id or by the object triple reuse Get, while Update and Insert write through an
 * updatable result set and then call SetModified on the DatabaseProvider. The samples live in the
 * Value table and are loaded only when GetValues is called.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Data.Common;
using System.Runtime.Serialization;

namespace QuanoZa
{
	[Serializable]
	internal sealed partial class ArchiveDatapoint : ICloneable, ISerializable
	{
		/// <summary>
		/// Used only by Insert, which opens the table directly; the SQL text elsewhere names the
		/// table literally, so a rename must touch both.
		/// </summary>
		private const string TableName = @"Datapoint";

		/// <summary>
		/// Database key; -1 after Reset means the row has not been stored yet, and Insert
		/// overwrites it with the generated key.
		/// </summary>
		public int Id { get; set; }
		public ushort ObjectType { get; set; }
		public uint ObjectUniqueId { get; set; }
		public ushort MemberId { get; set; }
		public string Description { get; set; }
		public float Cov { get; set; }
		public uint AutoStoreCycle { get; set; }
		/// <summary>
		/// TotalNumberOfValues and DataType are not among the columns read by Get or written by
		/// Set, so they survive serialization and Clone but not a database round trip.
		/// </summary>
		public int TotalNumberOfValues { get; set; }
		public EvveDex.MDT_DATATYPES DataType { get; set; }
		public string Dimension { get; set; }
		public sbyte EngineeringUnit { get; set; }
		public ArchiveUpdateMethodEnum UpdateMethod { get; set; }
		public bool ItemChecked { get; set; }
		public TrendYScale YScale { get; set; }
		public DateTime StartDate { get; set; }
		public DateTime EndDate { get; set; }
		public ArchiveBufferUpdateMethodEnum BufferUpdateMethod { get; set; }

		/// <summary>
		/// Empty after Reset and after Get; filled only by GetValues, which loads the rows of the
		/// Value table for the current Id.
		/// </summary>
		public DatapointValue[] Values { get; set; }
		/// <summary>
		/// Not set by Reset, serialized, cloned or written by Set, so it keeps whatever a caller
		/// assigns.
		/// </summary>
		public EvveDex.ObjectId TrendObjectId { get; set; }

		#region Constructors

		/// <summary>
		/// Must create YScale, because Get writes YScale.Id without creating the scale first.
		/// </summary>
		private void Reset()
		{
			Id = -1;
			ObjectType = 0;
			ObjectUniqueId = 0;
			MemberId = 0;
			Description = string.Empty;
			Cov = 0.1f;
			AutoStoreCycle = 1;
			TotalNumberOfValues = 0;
			DataType = EvveDex.MDT_DATATYPES.MDT_FLOAT;
			Dimension = string.Empty;
			EngineeringUnit = -1;
			UpdateMethod = ArchiveUpdateMethodEnum.Cov;
			BufferUpdateMethod = ArchiveBufferUpdateMethodEnum.RingBuffer;
			ItemChecked = false;
			YScale = new TrendYScale();
			StartDate = DateTime.Now;
			EndDate = DateTime.Now;
			Values = new DatapointValue[0];
		}

		public ArchiveDatapoint()
		{
			Reset();
		}

		public ArchiveDatapoint(EvveDex.ObjectId obj)
		{
			Reset();

			ObjectType = obj.Type;
			ObjectUniqueId = obj.UniqueId;
			MemberId = obj.MemberId;
		}

		/// <summary>
		/// Reset is not called and Id is not serialized, so a deserialized instance has Id 0 and
		/// TrendObjectId stays unset.
		/// </summary>
		public ArchiveDatapoint(SerializationInfo info, StreamingContext context)
		{
			ObjectType = info.GetUInt16("objectType");
			ObjectUniqueId = info.GetUInt32("objectUniqueID");
			MemberId = info.GetUInt16("memberID");
			Description = info.GetString("description");
			Cov = info.GetSingle("cov");
			AutoStoreCycle = info.GetUInt32("autoStoreCycle");
			TotalNumberOfValues = info.GetInt32("totalNumberOfValues");
			// GetObjectData narrows DataType to a byte and boxes it as RainbowObjectTypeEnum; here
			// it is unboxed as int, narrowed to byte and cast back to MDT_DATATYPES.
			DataType = (EvveDex.MDT_DATATYPES)(byte)(int)info.GetValue("dataType", typeof(RainbowObjectTypeEnum));
			Dimension = info.GetString("dimension");
			EngineeringUnit = (sbyte)info.GetInt16("engunit");
			UpdateMethod = (ArchiveUpdateMethodEnum)info.GetValue("updateMethod", typeof(ArchiveUpdateMethodEnum));
			BufferUpdateMethod = (ArchiveBufferUpdateMethodEnum)info.GetValue("bufferMode", typeof(ArchiveBufferUpdateMethodEnum));
			ItemChecked = info.GetBoolean("itemChecked");
			YScale = info.GetValue("yScale", typeof(TrendYScale)) as TrendYScale;

			Values = info.GetValue("values", typeof(DatapointValue[])) as DatapointValue[];
			StartDate = info.GetDateTime("startDate");
			EndDate = info.GetDateTime("endDate");
		}

		/// <summary>
		/// Writes the values that the deserialization constructor reads.
		/// </summary>
		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("objectType", ObjectType);
			info.AddValue("objectUniqueID", ObjectUniqueId);
			info.AddValue("memberID", MemberId);
			info.AddValue("description", Description);
			info.AddValue("cov", Cov);
			info.AddValue("autoStoreCycle", AutoStoreCycle);
			info.AddValue("totalNumberOfValues", TotalNumberOfValues);
			info.AddValue("dataType", (RainbowObjectTypeEnum)(byte)DataType);
			info.AddValue("dimension", Dimension);
			info.AddValue("engunit", (short)EngineeringUnit);
			info.AddValue("updateMethod", UpdateMethod);
			info.AddValue("bufferMode", BufferUpdateMethod);
			info.AddValue("itemChecked", ItemChecked);
			info.AddValue("yScale", YScale);
			info.AddValue("values", Values);
			info.AddValue("startDate", StartDate);
			info.AddValue("endDate", EndDate);
		}

		#endregion

		#region Customized Equals and GetHashCode methods

		public override bool Equals(object obj)
		{
			return Equals(this, obj as ArchiveDatapoint);
		}

		/// <summary>
		/// Hashes only the three identity fields that static Equals compares, so equal datapoints
		/// share a hash even when description or values differ.
		/// </summary>
		public override int GetHashCode()
		{
			return EvveDex.Functions.GetHashCode(0, ObjectType, ObjectUniqueId, MemberId);
		}

		/// <summary>
		/// Null on either side, even on both, yields false; otherwise two instances are equal when
		/// they are the same reference or share object type, unique id and member id, whatever
		/// their Id.
		/// </summary>
		public static bool Equals(ArchiveDatapoint a, ArchiveDatapoint b)
		{
			if (ReferenceEquals(a, null) || ReferenceEquals(b, null))
			{
				return false;
			}

			return ReferenceEquals(a, b)
				|| (a.ObjectType == b.ObjectType && a.ObjectUniqueId == b.ObjectUniqueId && a.MemberId == b.MemberId);
		}

		#endregion

		#region Data access

		/// <summary>
		/// Reads one row by position: 0 Id, 1 configuration id (skipped), 2 y-scale id, then object
		/// type through item checked at 16. Object type, unique id and member id were written as
		/// signed values of the same width, so the casts restore them, e.g. a unique id of
		/// 3000000000 stored as -1294967296 reads back as 3000000000.
		/// </summary>
		public void Get(DatabaseProvider db, DbDataReader reader)
		{
			int index = 0;
			Id = reader.GetInt32(index++);
			index += 1;	// Id archive config
			YScale.Id = reader.GetInt32(index++);
			ObjectType = (ushort)reader.GetInt16(index++);
			ObjectUniqueId = (uint)reader.GetInt32(index++);
			MemberId = (ushort)reader.GetInt16(index++);
			Description = reader.GetString(index++);
			Cov = reader.GetFloat(index++);
			// The column holds 16 bits, so AutoStoreCycle reads back unchanged only for values
			// from 0 to 32767.
			AutoStoreCycle = (uint)reader.GetInt16(index++);
			Dimension = reader.GetString(index++);
			// Set writes the sbyte as a byte, so the default -1 is stored as 255 and this cast
			// turns it back into -1.
			EngineeringUnit = (sbyte)reader.GetByte(index++);
			// Dates are stored as OLE Automation doubles: whole days from 30 December 1899 plus
			// the time of day as a fraction.
			StartDate = DateTime.FromOADate(reader.GetDouble(index++));
			EndDate = DateTime.FromOADate(reader.GetDouble(index++));
			UpdateMethod = (ArchiveUpdateMethodEnum)reader.GetByte(index++);
			BufferUpdateMethod = (ArchiveBufferUpdateMethodEnum)reader.GetByte(index++);
			ItemChecked = reader.GetBoolean(index);

			// With a database, the scale whose Id was just read is handed to YScale.GetById;
			// without one, its Id is set to 0.
			if (!ReferenceEquals(db, null))
			{
				YScale.GetById(db);
			}
			else
			{
				YScale.Id = 0;
			}
		}

		/// <summary>
		/// Needs Id from Get or Insert; with the default -1 it asks for rows whose IdDP is -1.
		/// Samples come back ordered by time.
		/// </summary>
		public void GetValues(DatabaseProvider db)
		{
			Values = DatapointValue.GetValues(db, Id).ToArray();
		}

		/// <summary>
		/// Writes into the current row for Update; columns 0 and 1 are skipped, so an update never
		/// changes the row's Id or its configuration.
		/// </summary>
		public void Set(SqlCeResultSet res)
		{
			int index = 0;
			index += 2;	// auto increment field Id DP + Config ID
			res.SetInt32(index++, YScale.Id);
			res.SetInt16(index++, (short)ObjectType);
			res.SetInt32(index++, (int)ObjectUniqueId);
			res.SetInt16(index++, (short)MemberId);
			res.SetString(index++, Description);
			res.SetFloat(index++, Cov);
			res.SetInt16(index++, (short)AutoStoreCycle);
			res.SetString(index++, Dimension);
			res.SetByte(index++, (byte)EngineeringUnit);
			res.SetDouble(index++, StartDate.ToOADate());
			res.SetDouble(index++, EndDate.ToOADate());
			res.SetByte(index++, (byte)UpdateMethod);
			res.SetByte(index++, (byte)BufferUpdateMethod);
			res.SetBoolean(index, ItemChecked);
		}

		/// <summary>
		/// Fills a new record for Insert: column 0 is left to the automatic Id, column 1 takes the
		/// configuration id, and the rest follow Get's layout.
		/// </summary>
		public void Set(SqlCeUpdatableRecord res, int config)
		{
			int index = 0;
			index += 1;	// auto increment field Id
			res.SetInt32(index++, config);
			res.SetInt32(index++, YScale.Id);
			res.SetInt16(index++, (short)ObjectType);
			res.SetInt32(index++, (int)ObjectUniqueId);
			res.SetInt16(index++, (short)MemberId);
			res.SetString(index++, Description);
			res.SetFloat(index++, Cov);
			res.SetInt16(index++, (short)AutoStoreCycle);
			res.SetString(index++, Dimension);
			res.SetByte(index++, (byte)EngineeringUnit);
			res.SetDouble(index++, StartDate.ToOADate());
			res.SetDouble(index++, EndDate.ToOADate());
			res.SetByte(index++, (byte)UpdateMethod);
			res.SetByte(index++, (byte)BufferUpdateMethod);
			res.SetBoolean(index, ItemChecked);
		}

		/// <summary>
		/// Matches on the object triple rather than Id; if several rows match, only the first one
		/// read is used. Returns false and leaves the fields untouched when nothing matches.
		/// </summary>
		public bool GetByObjectId(DatabaseProvider db)
		{
			bool result = false;

			using (SqlCeCommand cmd = new SqlCeCommand(@"SELECT * FROM Datapoint WHERE (ObjectType = @ot) AND (UniqueId = @ui) AND (MemberId = @mi)", db.Connection))
			{
				cmd.Parameters.AddWithValue("@ot", (short)ObjectType);
				cmd.Parameters.AddWithValue("@ui", (int)ObjectUniqueId);
				cmd.Parameters.AddWithValue("@mi", (short)MemberId);

				using (SqlCeDataReader reader = cmd.ExecuteReader())
				{
					if (reader.Read())
					{
						Get(db, reader);
						result = true;
					}
				}
			}

			return result;
		}

		/// <summary>
		/// A matching row yields DBNull from SELECT NULL, while no row makes ExecuteScalar return
		/// null, so any non-null result means the triple is stored; nothing is loaded.
		/// </summary>
		public bool CheckObjectId(DatabaseProvider db)
		{
			bool result;

			using (SqlCeCommand cmd = new SqlCeCommand(@"SELECT NULL FROM Datapoint WHERE (ObjectType = @ot) AND (UniqueId = @ui) AND (MemberId = @mi)", db.Connection))
			{
				cmd.Parameters.AddWithValue("@ot", (short)ObjectType);
				cmd.Parameters.AddWithValue("@ui", (int)ObjectUniqueId);
				cmd.Parameters.AddWithValue("@mi", (short)MemberId);

				object chk = cmd.ExecuteScalar();
				result = !ReferenceEquals(chk, null);
			}

			return result;
		}

		public bool GetById(DatabaseProvider db)
		{
			bool result = false;

			using (SqlCeCommand cmd = new SqlCeCommand(@"SELECT * FROM Datapoint WHERE (Id = @id)", db.Connection))
			{
				cmd.Parameters.AddWithValue("@id", Id);

				using (SqlCeDataReader reader = cmd.ExecuteReader())
				{
					if (reader.Read())
					{
						Get(db, reader);
						result = true;
					}
				}
			}

			return result;
		}

		public static List<ArchiveDatapoint> GetAll(DatabaseProvider db)
		{
			List<ArchiveDatapoint> result = new List<ArchiveDatapoint>();

			using (SqlCeCommand cmd = new SqlCeCommand(@"SELECT * FROM Datapoint", db.Connection))
			{
				using (SqlCeDataReader reader = cmd.ExecuteReader())
				{
					while (reader.Read())
					{
						ArchiveDatapoint item = new ArchiveDatapoint();
						item.Get(db, reader);
						result.Add(item);
					}
				}
			}

			return result;
		}

		/// <summary>
		/// Rewrites the row with the current Id in place; returns false without calling SetModified
		/// when no row has that Id, e.g. while Id is still -1.
		/// </summary>
		public bool Update(DatabaseProvider db)
		{
			bool result = false;

			using (SqlCeCommand cmd = new SqlCeCommand(@"SELECT * FROM Datapoint WHERE (Id = @id)", db.Connection))
			{
				cmd.Parameters.AddWithValue("@id", Id);

				using (SqlCeResultSet reader = cmd.ExecuteResultSet(ResultSetOptions.Scrollable | ResultSetOptions.Updatable))
				{
					if (reader.Read())
					{
						Set(reader);
						reader.Update();
						result = true;

						db.SetModified();
					}
				}
			}

			return result;
		}

		public void Insert(DatabaseProvider db, int iIdConfig)
		{
			using (SqlCeCommand cmd = new SqlCeCommand(TableName, db.Connection))
			{
				cmd.CommandType = System.Data.CommandType.TableDirect;

				using (SqlCeResultSet reader = cmd.ExecuteResultSet(ResultSetOptions.Scrollable | ResultSetOptions.Updatable))
				{
					SqlCeUpdatableRecord res = reader.CreateRecord();
					Set(res, iIdConfig);
					// PositionOnInsertedRow leaves the result set on the new row, so column 0 can
					// be read back as the generated Id that Update, GetById and GetValues depend
					// on.
					reader.Insert(res, DbInsertOptions.PositionOnInsertedRow);
					Id = reader.GetInt32(0);

					db.SetModified();
				}
			}
		}

		/// <summary>
		/// Removes only the Datapoint row and returns the affected count, 0 for an unknown Id;
		/// SetModified is called either way.
		/// </summary>
		public static int Delete(DatabaseProvider db, int iId)
		{
			int result;

			using (SqlCeCommand cmd = new SqlCeCommand(@"DELETE FROM Datapoint WHERE (Id = @id)", db.Connection))
			{
				cmd.Parameters.AddWithValue("@id", iId);
				result = cmd.ExecuteNonQuery();

				db.SetModified();
			}

			return result;
		}

		/// <summary>
		/// Returns -1 only when the scalar comes back null.
		/// </summary>
		public static int Count(DatabaseProvider db)
		{
			int count = -1;

			using (SqlCeCommand cmd = new SqlCeCommand(@"SELECT COUNT(*) FROM Datapoint", db.Connection))
			{
				object res = cmd.ExecuteScalar();
				if (!ReferenceEquals(res, null))
				{
					count = Convert.ToInt32(res);
				}
			}

			return count;
		}

		/// <summary>
		/// Counts datapoints whose IdYScale refers to the given scale, with the same -1 rule as
		/// Count.
		/// </summary>
		public static int CountOfYScales(DatabaseProvider db, int iIdYScale)
		{
			int count = -1;

			using (SqlCeCommand cmd = new SqlCeCommand(@"SELECT COUNT(*) FROM Datapoint WHERE (IdYScale = @id)", db.Connection))
			{
				cmd.Parameters.AddWithValue("@id", iIdYScale);
				object res = cmd.ExecuteScalar();
				if (!ReferenceEquals(res, null))
				{
					count = Convert.ToInt32(res);
				}
			}

			return count;
		}

		#endregion

		public EvveDex.ObjectId ObjectId
		{
			get { return new EvveDex.ObjectId(ObjectType, ObjectUniqueId, MemberId); }
		}

		#region ICloneable Members

		/// <summary>
		/// The copy keeps Id -1 from Reset and leaves TrendObjectId unset, so inserting it creates
		/// a new row. Values.Clone copies only the array, so both datapoints share the same
		/// DatapointValue objects.
		/// </summary>
		public object Clone()
		{
			ArchiveDatapoint newdp = new ArchiveDatapoint
			{
				ObjectType = ObjectType,
				ObjectUniqueId = ObjectUniqueId,
				MemberId = MemberId,
				Description = Description,
				Cov = Cov,
				AutoStoreCycle = AutoStoreCycle,
				TotalNumberOfValues = TotalNumberOfValues,
				DataType = DataType,
				Dimension = Dimension,
				EngineeringUnit = EngineeringUnit,
				UpdateMethod = UpdateMethod,
				BufferUpdateMethod = BufferUpdateMethod,
				ItemChecked = ItemChecked,
				YScale = YScale.Clone() as TrendYScale,

				Values = Values.Clone() as DatapointValue[],
				StartDate = StartDate,
				EndDate = EndDate,
			};

			return newdp;
		}

		#endregion
	}
}
