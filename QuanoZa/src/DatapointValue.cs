/*
 * Represents one archived sample of a datapoint, with value, timestamp, type, state and sequence
 * number, stored in the Value table under the Id of its owning datapoint. The timestamp is kept as
 * an OLE Automation double, the form written to the database and compared in queries, while
 * Timestamp converts it to DateTime. Get reads and Set writes columns by position, so both must
 * match the table's layout; the static methods query, insert, check and delete samples per
 * datapoint.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Data.Common;
using System.Runtime.Serialization;

namespace QuanoZa
{
	[Serializable]
	internal class DatapointValue : ICloneable, ISerializable, IComparable
	{
		private const string TableName = @"Value";

		private long _id;
		private double _value;
		/// <summary>
		/// Raw OLE Automation days; CompareTo and the Time column use this value directly.
		/// </summary>
		private double _timestamp;
		private short _type;
		private short _state;
		private uint _sequenceNumber;

		public DatapointValue()
		{
			_id = -1;
			_value = 0;
			_timestamp = 0;
			_type = 0;
			_state = 0;
			_sequenceNumber = 0;
		}

		/// <summary>
		/// Id is not serialized, so a deserialized sample has Id 0 instead of the -1 set by the
		/// parameterless constructor.
		/// </summary>
		public DatapointValue(SerializationInfo info, StreamingContext context)
		{
			_value = info.GetDouble("value");
			_timestamp = info.GetDouble("timestamp");
			_type = info.GetInt16("type");
			_state = info.GetInt16("state");
			_sequenceNumber = info.GetUInt32("sequenceNumber");
		}

		/// <summary>
		/// Column order: 0 Id, 1 owning datapoint id (skipped), 2 value, 3 time, 4 type, 5 state, 6
		/// sequence number.
		/// </summary>
		public void Get(DbDataReader reader)
		{
			int index = 0;
			Id = reader.GetInt64(index++);
			index += 1;		// Id Datapoint
			_value = reader.GetDouble(index++);
			_timestamp = reader.GetDouble(index++);
			// Type is stored as a byte, so only values 0 to 255 survive a write and read.
			Type = reader.GetByte(index++);
			State = reader.GetInt16(index++);
			SequenceNumber = (uint)reader.GetInt32(index);
		}

		/// <summary>
		/// Column 0 is the automatic Id and stays unset; idDp links the sample to its Datapoint
		/// row.
		/// </summary>
		private void Set(SqlCeUpdatableRecord rec, int idDp)
		{
			int index = 0;

			index += 1;		// Auto Id value
			rec.SetInt32(index++, idDp);
			rec.SetDouble(index++, Value);
			rec.SetDouble(index++, _timestamp);
			rec.SetByte(index++, (byte)Type);
			rec.SetInt16(index++, State);
			rec.SetInt32(index, (int)SequenceNumber);
		}

		#region Data access

		public static List<DatapointValue> GetValues(DatabaseProvider db, int id)
		{
			List<DatapointValue> result = new List<DatapointValue>();

			// Samples come back sorted ascending by Time, the same order CompareTo gives.
			using (SqlCeCommand cmd = new SqlCeCommand(@"SELECT * FROM Value WHERE (IdDP = @id) ORDER BY Time;", db.Connection))
			{
				cmd.Parameters.AddWithValue("@id", id);

				using (SqlCeDataReader reader = cmd.ExecuteReader())
				{
					while (reader.Read())
					{
						DatapointValue item = new DatapointValue();
						item.Get(reader);
						result.Add(item);
					}
				}
			}

			return result;
		}

		public void Insert(DatabaseProvider db, int idDp)
		{
			using (SqlCeCommand cmd = new SqlCeCommand(TableName, db.Connection))
			{
				cmd.CommandType = System.Data.CommandType.TableDirect;

				using (SqlCeResultSet reader = cmd.ExecuteResultSet(ResultSetOptions.Scrollable | ResultSetOptions.Updatable))
				{
					SqlCeUpdatableRecord res = reader.CreateRecord();
					Set(res, idDp);
					// Positioning on the inserted row lets column 0 be read as the generated Id.
					reader.Insert(res, DbInsertOptions.PositionOnInsertedRow);
					Id = reader.GetInt64(0);

					db.SetModified();
				}
			}
		}

		/// <summary>
		/// Writes every sample through one result set and calls SetModified once, even for an empty
		/// sequence; without repositioning, the inserted samples keep their previous Id.
		/// </summary>
		public static void Insert(DatabaseProvider db, int id, IEnumerable<DatapointValue> dps)
		{
			using (SqlCeCommand cmd = new SqlCeCommand(TableName, db.Connection))
			{
				cmd.CommandType = System.Data.CommandType.TableDirect;

				using (SqlCeResultSet reader = cmd.ExecuteResultSet(ResultSetOptions.Scrollable | ResultSetOptions.Updatable))
				{
					foreach (var val in dps)
					{
						SqlCeUpdatableRecord res = reader.CreateRecord();
						val.Set(res, id);
						reader.Insert(res);
					}

					db.SetModified();
				}
			}
		}

		public static bool Check(DatabaseProvider db, int idDp, int seqno)
		{
			bool result;

			using (SqlCeCommand cmd = new SqlCeCommand(@"SELECT NULL FROM Value WHERE (IdDP = @id) AND (SeqNumber = @sn)", db.Connection))
			{
				cmd.Parameters.AddWithValue("@id", idDp);
				cmd.Parameters.AddWithValue("@sn", seqno);

				object chk = cmd.ExecuteScalar();
				result = !ReferenceEquals(chk, null);
			}

			return result;
		}

		/// <summary>
		/// Matches the exact OLE Automation double, so a time that differs by any fraction of a day
		/// finds no row.
		/// </summary>
		public static bool Check(DatabaseProvider db, int idDp, DateTime time)
		{
			bool result;
			
			using (SqlCeCommand cmd = new SqlCeCommand(@"SELECT NULL FROM Value WHERE (IdDP = @id) AND (Time = @dt)", db.Connection))
			{
				cmd.Parameters.AddWithValue("@id", idDp);
				cmd.Parameters.AddWithValue("@dt", time.ToOADate());

				object chk = cmd.ExecuteScalar();
				result = !ReferenceEquals(chk, null);
			}

			return result;
		}

		public bool Check(DatabaseProvider db, int idDp)
		{
			return Check(db, idDp, Timestamp);
		}

		/// <summary>
		/// Deletes every sample of the datapoint and returns how many rows were removed.
		/// </summary>
		public static int Delete(DatabaseProvider db, int idDp)
		{
			int result;

			using (SqlCeCommand cmd = new SqlCeCommand(@"DELETE FROM Value WHERE (IdDP = @id)", db.Connection))
			{
				cmd.Parameters.AddWithValue("@id", idDp);
				result = cmd.ExecuteNonQuery();

				db.SetModified();
			}

			return result;
		}

		public static int CountOfValues(DatabaseProvider db, int idDp)
		{
			int count = -1;

			using (SqlCeCommand cmd = new SqlCeCommand(@"SELECT COUNT(*) FROM Value WHERE (IdDP = @id)", db.Connection))
			{
				cmd.Parameters.AddWithValue("@id", idDp);
				object res = cmd.ExecuteScalar();
				if (!ReferenceEquals(res, null))
				{
					count = Convert.ToInt32(res);
				}
			}

			return count;
		}

		#endregion

		public long Id
		{
			get { return _id; }
			set { _id = value; }
		}

		public double Value
		{
			get { return _value; }
			set { _value = value; }
		}

		public short Type
		{
			get { return _type; }
			set { _type = value; }
		}

		public short State
		{
			get { return _state; }
			set { _state = value; }
		}

		public DateTime Timestamp
		{
			get { return DateTime.FromOADate(_timestamp); }
			set { _timestamp = value.ToOADate(); }
		}

		public double TimestampRaw
		{
			get { return _timestamp; }
			set { _timestamp = value; }
		}

		public uint SequenceNumber
		{
			get { return _sequenceNumber; }
			set { _sequenceNumber = value; }
		}

		#region ICloneable Members

		public object Clone()
		{
			DatapointValue newdp = new DatapointValue
			{
				_id = _id,
				_value = _value,
				_timestamp = _timestamp,
				_type = _type,
				_state = _state,
				_sequenceNumber = _sequenceNumber,
			};

			return newdp;
		}

		#endregion

		#region ISerializable Members

		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("value", _value);
			info.AddValue("timestamp", _timestamp);
			info.AddValue("type", _type);
			info.AddValue("state", _state);
			info.AddValue("sequenceNumber", _sequenceNumber);
		}

		#endregion

		#region IComparable Members

		/// <summary>
		/// Orders by raw timestamp only; a null argument throws when other._timestamp is read, and
		/// an object of another type throws InvalidCastException.
		/// </summary>
		public int CompareTo(object obj)
		{
			DatapointValue other = (DatapointValue)obj;
			return _timestamp.CompareTo(other._timestamp);
		}

		#endregion
	}
}
