using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data.Common;
using System.Data.SqlServerCe;
using TrView20Lib;
using EvveDex;

namespace QuanoZa
{
	/// <summary>
	/// An entry in the [Datapoint] table of the configuration database for TRView-Curves.
	/// </summary>
	internal class TrendDatapoint
	{
		/// <summary>
		/// The value for the Id column if this instance doesn't contain data.
		/// </summary>
		public int Id = -1;

		public int IdYScale;
		public ushort ObjType;
		public uint UniqueId;
		public ushort MemberId;
		public string Description;
		public MDT_DATATYPES Datatype = MDT_DATATYPES.MDT_INT;
		public string Dimension;
		public float Cov1 = 0.1F;
		public float Cov2 = 0.1F;
		public EvveDex.CovType Covtype = EvveDex.CovType.All;
		public bool CurveEnabled = true;
		public Color CurveColor;
		public enumSymbolNumber CurveSymbol;
		public enumCurveInterpolStyle InterpolStyle;
		public bool AuxLineVisible;
		public double AuxLine1Value;
		public double AuxLine2Value;
		public enumCurveNumber CurveNumber;
		public IList<TrendValue> Values { get; set; }

		/// <summary>
		/// Gets the row data of a database row or resultset.
		/// </summary>
		/// <param name="rd">The row/resultset to retrieve the data from.</param>
		public void Get(DbDataReader rd)
		{
			// Columns are read by ordinal, so this order must match the Datapoint table layout and
			// both Set overloads; inserting a column shifts every later index.
			int i = 0;
			Id = rd.GetInt32(i++);
			// The id_config column sits between Id and IdYScale; it is skipped because it is
			// written only on insert.
			i++; // id_config
			IdYScale = rd.GetInt32(i++);
			ObjType = ( ushort ) rd.GetInt16( i++ );
			// UniqueId and MemberId are unsigned in memory but stored as signed columns; the casts
			// reinterpret the bits, so a UniqueId of 4294967295 is stored as -1 and read back
			// unchanged.
			UniqueId = ( uint ) rd.GetInt32( i++ );
			MemberId = ( ushort ) rd.GetInt16( i++ );
			Description = rd.GetString( i++ );
			Datatype = ( MDT_DATATYPES ) rd.GetByte( i++ );
			Dimension = rd.GetString( i++ );
			Cov1 = rd.GetFloat( i++ );
			Cov2 = rd.GetFloat( i++ );
			Covtype = ( EvveDex.CovType ) rd.GetByte( i++ );
			CurveEnabled = rd.GetBoolean( i++ );
			// The colour is stored as a 32-bit ARGB integer; ToArgb in Set writes the same value
			// back, alpha included.
			CurveColor = Color.FromArgb( rd.GetInt32( i++ ) );
			// The symbol is stored as an unsigned byte but cast through sbyte first, so a stored
			// 255 becomes -1 in the enum rather than 255.
			CurveSymbol = ( enumSymbolNumber ) ( sbyte ) rd.GetByte( i++ );
			InterpolStyle = ( enumCurveInterpolStyle ) rd.GetByte( i++ );
			AuxLineVisible = rd.GetBoolean( i++ );
			AuxLine1Value = rd.GetDouble( i++ );
			AuxLine2Value = rd.GetDouble( i++ );
			CurveNumber = ( enumCurveNumber ) rd.GetInt16( i );
		}

		/// <summary>
		/// Sets the values of a database resultset.
		/// </summary>
		/// <param name="res">The resultset to set.</param>
		public void Set(SqlCeResultSet res)
		{
			// Used by Update on an existing row, so Id and id_config are both left untouched.
			int i = 0;
			i++; // id - autoincrement
			i++; // id_config
			res.SetInt32(i++, IdYScale);
			res.SetInt16(i++, (short)ObjType);
			res.SetInt32(i++, (int)UniqueId);
			res.SetInt16(i++, (short)MemberId);
			res.SetString(i++, Description);
			res.SetByte(i++, (byte)Datatype);
			res.SetString(i++, Dimension);
			res.SetFloat(i++, Cov1);
			res.SetFloat(i++, Cov2);
			res.SetByte(i++, (byte)Covtype);
			res.SetBoolean(i++, CurveEnabled);
			res.SetInt32(i++, CurveColor.ToArgb());
			res.SetByte(i++, (byte)CurveSymbol);
			res.SetByte(i++, (byte)InterpolStyle);
			res.SetBoolean(i++, AuxLineVisible);
			res.SetDouble(i++, AuxLine1Value);
			res.SetDouble(i++, AuxLine2Value);
			res.SetInt16(i, (short)CurveNumber);
		}

		/// <summary>
		/// Sets the values of a database updatable resultset.
		/// </summary>
		/// <param name="res">The resultset to set.</param>
		/// <param name="idcfg">The config this row is valid in.</param>
		public void Set(SqlCeUpdatableRecord res, int idcfg)
		{
			// Used by Insert on a new record; Id is left for the database to generate, while the
			// configuration id has to be supplied here.
			int i = 0;
			i++; // id - autoincrement
			res.SetInt32(i++, idcfg);
			res.SetInt32(i++, IdYScale);
			res.SetInt16(i++, (short)ObjType);
			res.SetInt32(i++, (int)UniqueId);
			res.SetInt16(i++, (short)MemberId);
			res.SetString(i++, Description);
			res.SetByte(i++, (byte)Datatype);
			res.SetString(i++, Dimension);
			res.SetFloat(i++, Cov1);
			res.SetFloat(i++, Cov2);
			res.SetByte(i++, (byte)Covtype);
			res.SetBoolean(i++, CurveEnabled);
			res.SetInt32(i++, CurveColor.ToArgb());
			res.SetByte(i++, (byte)CurveSymbol);
			res.SetByte(i++, (byte)InterpolStyle);
			res.SetBoolean(i++, AuxLineVisible);
			res.SetDouble(i++, AuxLine1Value);
			res.SetDouble(i++, AuxLine2Value);
			res.SetInt16(i, (short)CurveNumber);
		}

		/// <summary>
		/// Gets the current row by reading the database row using the object id, unique id, and member id.
		/// </summary>
		/// <param name="db">The database to read from.</param>
		/// <returns>True if the values could be read retrieved, False otherwise.</returns>
		public bool GetByObjectId(DatabaseProvider db)
		{
			// Only the first matching row is read; if several configurations hold the same object
			// member, which one is returned depends on the database.
			bool bRet = false;
			using(SqlCeCommand cmd = new SqlCeCommand(@"SELECT * FROM Datapoint WHERE (ObjectType = @ot) AND (UniqueId = @ui) AND (MemberId = @mi)",
				db.Connection))
			{
				cmd.Parameters.AddWithValue("@ot", (short)ObjType);
				cmd.Parameters.AddWithValue("@ui", (int)UniqueId);
				cmd.Parameters.AddWithValue("@mi", (short)MemberId);
				using(SqlCeDataReader rd = cmd.ExecuteReader ())
				{
					if(rd.Read())
					{
						Get(rd);
						bRet = true;
					}
				}
			}
			return bRet;
		}

		/// <summary>
		/// Gets the current row by reading the database row using the object id, unique id, and COV type.
		/// </summary>
		/// <param name="db">The database to read from.</param>
		/// <returns>True if the values could be read retrieved, False otherwise.</returns>
		public bool GetByObjectIdCov(DatabaseProvider db)
		{
			bool bRet = false;
			using(SqlCeCommand cmd = new SqlCeCommand(@"SELECT * FROM Datapoint WHERE (ObjectType = @ot) AND (UniqueId = @ui) AND (CovType = @ct)",
				db.Connection))
			{
				cmd.Parameters.AddWithValue("@ot", (short)ObjType);
				cmd.Parameters.AddWithValue("@ui", (int)UniqueId);
				// Unlike the other parameters, Covtype is passed as the enum itself rather than as
				// a number cast to the column type.
				cmd.Parameters.AddWithValue("@ct", Covtype);
				using(SqlCeDataReader rd = cmd.ExecuteReader ())
				{
					if(rd.Read())
					{
						Get(rd);
						bRet = true;
					}
				}
			}
			return bRet;
		}

		/// <summary>
		/// Checks if the [Datapoint] table alerady contains an entry for this instance.
		/// </summary>
		/// <param name="db">The database to read from.</param>
		/// <returns>True if this instance already exists, False otherwise.</returns>
		public bool CheckObjectId(DatabaseProvider db)
		{
			bool bRet;
			using(SqlCeCommand cmd = new SqlCeCommand(@"SELECT '1' FROM Datapoint WHERE (ObjectType = @ot) AND (UniqueId = @ui) AND (MemberId = @mi)",
				db.Connection))
			{
				cmd.Parameters.AddWithValue("@ot", (short)ObjType);
				cmd.Parameters.AddWithValue("@ui", (int)UniqueId);
				cmd.Parameters.AddWithValue("@mi", (short)MemberId);
				object retVal = cmd.ExecuteScalar ();
				bRet = !object.ReferenceEquals(retVal, null);
			}
			return bRet;
		}

		/// <summary>
		/// Counts the enabled entries of the [Datapoint] table for the object of this instance.
		/// </summary>
		/// <param name="db">The database to read from.</param>
		/// <returns>The number of enabled entries for this object.</returns>
		public int CheckObjectIdCov(DatabaseProvider db)
		{
			// Returns 0 when the query yields nothing, and the count excludes rows whose CovType
			// column holds 2.
			int iRet = 0;
			try
			{
				using(SqlCeCommand cmd = new SqlCeCommand(@"SELECT COUNT(*) FROM Datapoint WHERE (ObjectType = @ot) AND (UniqueId = @ui) AND (CurveEnabled = 1) AND (CovType != 2)",
					db.Connection))
				{
					cmd.Parameters.AddWithValue("@ot", (short)ObjType);
					cmd.Parameters.AddWithValue("@ui", (int)UniqueId);
					object retVal = cmd.ExecuteScalar ();
					if(!object.ReferenceEquals(retVal, null))
					{
						iRet = Convert.ToInt32(retVal);
					}
				}
			}
			catch(SqlCeException)
			{
				// CurveVisible was renamed to CurveEnabled
				using(SqlCeCommand cmd = new SqlCeCommand(@"SELECT COUNT(*) FROM Datapoint WHERE (ObjectType = @ot) AND (UniqueId = @ui) AND (CurveVisible = 1) AND (CovType != 2)",
					db.Connection))
				{
					cmd.Parameters.AddWithValue("@ot", (short)ObjType);
					cmd.Parameters.AddWithValue("@ui", (int)UniqueId);
					object retVal = cmd.ExecuteScalar ();
					if(!object.ReferenceEquals(retVal, null))
					{
						iRet = Convert.ToInt32(retVal);
					}
				}
			}
			return iRet;
		}

		/// <summary>
		/// Checks if the [Datapoint] table already contains a CurveNumber of this instance.
		/// </summary>
		/// <param name="db">The database to read from.</param>
		/// <returns>True if the CurveNumber already exists, False otherwise.</returns>
		public bool CheckNumber(DatabaseProvider db)
		{
			bool bRet;
			using(SqlCeCommand cmd = new SqlCeCommand(@"SELECT '1' FROM Datapoint WHERE (CurveNumber = @nm)",
				db.Connection))
			{
				// Here the enum is passed uncast, while the static overload casts it to short
				// first.
				cmd.Parameters.AddWithValue("@nm", CurveNumber);
				object retVal = cmd.ExecuteScalar ();
				bRet = !object.ReferenceEquals(retVal, null);
			}
			return bRet;
		}

		/// <summary>
		/// Gets the data in the current row by reading the [Datapoint] table using the identity.
		/// </summary>
		/// <param name="db">The database to read from.</param>
		/// <returns>True if the values were succesfully retrieved, False otherwise.</returns>
		public bool GetById(DatabaseProvider db)
		{
			bool bRet = false;
			using(SqlCeCommand cmd = new SqlCeCommand(@"SELECT * FROM Datapoint WHERE (Id = @id)",
				db.Connection))
			{
				cmd.Parameters.AddWithValue("@id", Id);
				using(SqlCeDataReader rd = cmd.ExecuteReader ())
				{
					if(rd.Read())
					{
						Get(rd);
						bRet = true;
					}
				}
			}
			return bRet;
		}

		/// <summary>
		/// Checks whether the [Datapoint] table contains data.
		/// </summary>
		/// <param name="db">The database to read from.</param>
		/// <returns>True if the [Datapoint] table contains data, False otherwise.</returns>
		public static bool Check(DatabaseProvider db)
		{
			bool bRet;
			using(SqlCeCommand cmd = new SqlCeCommand(@"SELECT '1' FROM Datapoint",
				db.Connection))
			{
				object retVal = cmd.ExecuteScalar ();
				bRet = !object.ReferenceEquals(retVal, null);
			}
			return bRet;
		}

		/// <summary>
		/// Retrieves all data points of the [Datapoint] table.
		/// </summary>
		/// <param name="db">The database to read from.</param>
		/// <returns>A list with the data points.</returns>
		public static List<TrendDatapoint> GetAll(DatabaseProvider db)
		{
			List<TrendDatapoint> lst = new List<TrendDatapoint>();
			using(SqlCeCommand cmd = new SqlCeCommand(@"SELECT * FROM Datapoint",
				db.Connection))
			{
				using(SqlCeDataReader rd = cmd.ExecuteReader ())
				{
					while(rd.Read())
					{
						TrendDatapoint dp = new TrendDatapoint();
						dp.Get(rd);
						lst.Add(dp);
					}
				}
			}
			return lst;
		}

		/// <summary>
		/// Retrieves all data points of the [Datapoint] table mapped to a Y-axis.
		/// </summary>
		/// <param name="db">The database to read from.</param>
		/// <param name="id">The id of the Y-axis.</param>
		/// <returns>A list with the data points.</returns>
		public static TrendDatapoint[] GetByYScale(DatabaseProvider db, int id)
		{
			List<TrendDatapoint> retList = new List<TrendDatapoint>();
			using(SqlCeCommand cmd = new SqlCeCommand(@"SELECT * FROM Datapoint WHERE (IdYScale = @id)",
				db.Connection))
			{
				cmd.Parameters.AddWithValue("@id", id);
				using(SqlCeDataReader rd = cmd.ExecuteReader ())
				{
					while(rd.Read())
					{
						TrendDatapoint dp = new TrendDatapoint();
						dp.Get(rd);
						retList.Add(dp);
					}
				}
			}
			return retList.ToArray();
		}

		/// <summary>
		/// Gets the current row by reading the [Datapoint] table with the CurveNumber.
		/// </summary>
		/// <param name="db">The database to read from.</param>
		/// <returns>True if the values could be read retrieved, False otherwise.</returns>
		public bool GetByNumber(DatabaseProvider db)
		{
			bool bRet = false;
			using(SqlCeCommand cmd = new SqlCeCommand(@"SELECT * FROM Datapoint WHERE (CurveNumber = @nm)",
				db.Connection))
			{
				cmd.Parameters.AddWithValue("@nm", CurveNumber);
				using(SqlCeDataReader rd = cmd.ExecuteReader ())
				{
					if(rd.Read())
					{
						Get(rd);
						bRet = true;
					}
				}
			}
			return bRet;
		}

		/// <summary>
		/// Updates the current row by reading the [Datapoint] table using the identity field.
		/// </summary>
		/// <param name="db">The database to read from.</param>
		/// <returns>True if the database could be updated, False otherwise.</returns>
		public bool Update(DatabaseProvider db)
		{
			bool bRet = false;
			using(SqlCeCommand cmd = new SqlCeCommand(@"SELECT * FROM Datapoint WHERE (Id = @id)",
				db.Connection))
			{
				cmd.Parameters.AddWithValue("@id", Id);
				using(SqlCeResultSet res = cmd.ExecuteResultSet (ResultSetOptions.Scrollable | ResultSetOptions.Updatable))
				{
					// Read positions the result set on the row; without it Set and Update would
					// have no current record.
					if(res.Read ())
					{
						Set(res);
						res.Update();
						bRet = true;
						db.SetModified();
					}
				}
			}
			return bRet;
		}

		/// <summary>
		/// Inserts the date of the current instance into the [Datapoint] table.
		/// </summary>
		/// <param name="db">The database to write into.</param>
		/// <param name="idcfg">The configuration id this row is valid for.</param>
		public void Insert(DatabaseProvider db, int idcfg)
		{
			using(SqlCeCommand cmd = new SqlCeCommand(@"Datapoint",
				db.Connection))
			{
				cmd.CommandType = System.Data.CommandType.TableDirect;
				using(SqlCeResultSet res = cmd.ExecuteResultSet (ResultSetOptions.Scrollable | ResultSetOptions.Updatable))
				{
					SqlCeUpdatableRecord rc = res.CreateRecord ();
					Set(rc, idcfg);
					// PositionOnInsertedRow moves the cursor to the new row, so ordinal 0 then
					// returns the identity the database assigned.
					res.Insert(rc, DbInsertOptions.PositionOnInsertedRow);
					// Id now identifies the new row, so later calls to Update, GetById or Delete
					// use it.
					Id = res.GetInt32(0);
					db.SetModified();
				}
			}
		}

		/// <summary>
		/// Deletes the row identified with the [Id column] of the [Datapoint] table.
		/// </summary>
		/// <param name="db">The database to modify.</param>
		/// <param name="iId">The id to delete.</param>
		/// <returns>The number of rows modified.</returns>
		public static int Delete(DatabaseProvider db, int iId)
		{
			// Returns 0 when no row has that id; SetModified is still called in that case.
			int iRet;
			using(SqlCeCommand cmd = new SqlCeCommand(@"DELETE FROM Datapoint WHERE (Id = @id)", db.Connection))
			{
				cmd.Parameters.AddWithValue("@id", iId);
				iRet = cmd.ExecuteNonQuery();
				db.SetModified();
			}
			return iRet;
		}

		/// <summary>
		/// Checks if the [Datapoint] table already contains a CurveNumber.
		/// </summary>
		/// <param name="db">The database to read from.</param>
		/// <param name="eNum">The number to check for.</param>
		/// <returns>True if this number already exists, False otherwise.</returns>
		public static bool CheckNumber(DatabaseProvider db, TrView20Lib.enumCurveNumber eNum)
		{
			bool bRet;
			using(SqlCeCommand cmd = new SqlCeCommand(@"SELECT '1' FROM Datapoint WHERE (CurveNumber = @nm)",
				db.Connection))
			{
				cmd.Parameters.AddWithValue("@nm", (short)eNum);
				object retVal = cmd.ExecuteScalar ();
				bRet = !object.ReferenceEquals(retVal, null);
			}
			return bRet;
		}

		/// <summary>
		/// Counts how many <see cref="TrendDatapoint">Datapoints</see> are mapped to the given <see cref="TrendYScale">Y-axis</see>.
		/// </summary>
		/// <param name="db">The database to read from.</param>
		/// <param name="iIdYScale">The ID of the Y-axis.</param>
		/// <returns>The number of <see cref="T:DataPoint">Datapoints</see> mapped to the Y-axis.</returns>
		public static int CountOfYScales(DatabaseProvider db, int iIdYScale)
		{
			// -1 means the query returned nothing, which is different from a count of 0.
			int iRet = -1;
			using(SqlCeCommand cmd = new SqlCeCommand(@"SELECT COUNT(*) FROM Datapoint WHERE (IdYScale = @id)",
				db.Connection))
			{
				cmd.Parameters.AddWithValue("@id", iIdYScale);
				object retVal = cmd.ExecuteScalar ();
				if(!object.ReferenceEquals(retVal, null))
				{
					iRet = ConvertString.ToInt32(retVal.ToString());
				}
			}
			return iRet;
		}

		public EvveDex.ObjectId ObjectId
		{
			get { return new EvveDex.ObjectId(this.ObjType, this.UniqueId, this.MemberId); }
			set
			{
				this.ObjType = value.Type;
				this.UniqueId = value.UniqueId;
				this.MemberId = value.MemberId;
			}
		}

		public void GetValues(DatabaseProvider db)
		{
			// Replaces Values with a fixed-size array copy of the values stored under this row's
			// Id.
			this.Values = TrendValue.GetValues(db, this.Id).ToArray();
		}

		public string Cov1String
		{
			get
			{
				// Cov1 only applies when the COV type is CovIncrement; for any other type the
				// placeholder "---" is shown.
				if(this.Covtype != EvveDex.CovType.CovIncrement)
				{
					return "---";
				}
				else
				{
					return ConvertString.ToString(this.Cov1);
				}
			}
		}

		public string Cov2String
		{
			get
			{
				// Cov2 only applies when the COV type is CovAll; for any other type "---" is
				// shown.
				if(this.Covtype != EvveDex.CovType.CovAll)
				{
					return "---";
				}
				else
				{
					return ConvertString.ToString(this.Cov2);
				}
			}
		}
	}
}
