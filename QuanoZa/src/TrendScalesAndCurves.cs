using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SqlServerCe;
using System.Drawing;
using System.Windows.Forms;
using TrView20Lib;
using EvveDex;

namespace QuanoZa
{
	/// <summary>
	/// A generic data point instance.
	/// </summary>
	[Serializable()]
	public class DataPoint : ICloneable
	{
		/// <summary>
		/// The Rainbow object type.
		/// </summary>
		public ushort objType;

		/// <summary>
		/// The Rainbow unique id the object.
		/// </summary>
		public uint uniqueID;

		/// <summary>
		/// The member id of the object.
		/// </summary>
		public ushort memberID;

		/// <summary>
		/// The Rainbow object type.
		/// </summary>
		public RainbowObjectTypeEnum dataType;

		/// <summary>
		/// The dimension of the value.
		/// </summary>
		public string dimension;

		/// <summary>
		/// Some description for this instance.
		/// </summary>
		public string description;

		/// <summary>
		/// The name of the object.
		/// </summary>
		public string objectName;

		/// <summary>
		/// The name of the object member.
		/// </summary>
		public string memberName;

		/// <summary>
		/// The max COV.
		/// </summary>
		public double cov1;

		/// <summary>
		/// The COV inc.
		/// </summary>
		public double cov2;

		public string usedCov;

		/// <summary>
		/// Overwritten copy constructor that makes a deep copy of the instance.
		/// </summary>
		/// <param name="dp">The data point to copy.</param>
		public DataPoint(DataPoint dp)
		{
			// With a null source every field keeps its default value, so the copy is empty rather
			// than an error.
			if(object.ReferenceEquals(dp, null)) return;

			this.objType = dp.objType;
			this.uniqueID = dp.uniqueID;
			this.memberID = dp.memberID;
			this.dataType = dp.dataType;
			this.dimension = dp.dimension;
			this.description = dp.description;
			this.objectName = dp.objectName;
			this.memberName = dp.memberName;
			this.cov1 = dp.cov1;
			this.cov2 = dp.cov2;
			this.usedCov = dp.usedCov;
		}

		#region ICloneable Members
		/// <summary>
		/// All copied fields are value types or immutable strings, so the clone shares no mutable
		/// state with the original.
		/// </summary>
		public object Clone()
		{
			return new DataPoint(this);
		}
		#endregion
	}

	/// <summary>
	/// A generic scale instance.
	/// </summary>
	[Serializable()]
	public abstract class TrendScale
	{
		/// <summary>
		/// The unique PID of this instance.
		/// </summary>
		[NonSerialized()]
		public int Id;

		/// <summary>
		/// The description of this scale.
		/// </summary>
		public string description;

		/// <summary>
		/// The column of the scale.
		/// </summary>
		public enumScaleColumnNumber column;

		/// <summary>
		/// The minimum value of the scale.
		/// </summary>
		public double rangeMin = -100;

		/// <summary>
		/// The maximum value of the scale.
		/// </summary>
		public double rangeMax = 100;

		/// <summary>
		/// The color of the scale.
		/// </summary>
		public Color scaleColor = Color.Black;

		/// <summary>
		/// The dimension of the <see cref="QuanoZa.DataPoint">DataPoints</see> mapped to the scale.
		/// </summary>
		public string dimension = string.Empty;
		
		/// <summary>
		/// The group of the scale (X or Y).
		/// </summary>
		public enumScaleGroupNumber group = (enumScaleGroupNumber)(-1);

		/// <summary>
		/// Construcor.
		/// </summary>
		protected TrendScale()
		{
		}

		/// <summary>
		/// Overloaded copy constructor that makes a deep copy of the instance.
		/// </summary>
		/// <param name="scale">The instance to copy.</param>
		protected TrendScale(TrendScale scale)
		{
			// Id is not copied, so a copied scale is not tied to the database row of its source.
			if(object.ReferenceEquals(scale, null)) return;

			this.description = scale.description;
			this.rangeMin = scale.rangeMin;
			this.rangeMax = scale.rangeMax;
			this.scaleColor = scale.scaleColor;
			this.dimension = scale.dimension;
			this.group = scale.group;
			this.column = scale.column;
		}
	}

	/// <summary>
	/// A X-scale instance.
	/// </summary>
	[Serializable()]
	public class TrendXScale : TrendScale, ICloneable
	{
		/// <summary>
		/// Overloaded copy constructor that makes a deep copy of the instance.
		/// </summary>
		/// <param name="scale">The instance to copy.</param>
		public TrendXScale(TrendXScale scale) : base(scale)
		{
		}

		#region ICloneable Members
		public object Clone()
		{
			return new TrendXScale(this);
		}
		#endregion
	}

	/// <summary>
	/// A Y-scale instance.
	/// </summary>
	[Serializable()]
	public class TrendYScale : TrendScale, ICloneable
	{
		/// <summary>
		/// The size of the scale.
		/// </summary>
		public int scaleSize;

		/// <summary>
		/// The number of the scale.
		/// </summary>
		public enumYScaleNumber yScaleNumber;

		/// <summary>
		/// The row number the scale is placed into.
		/// </summary>
		public enumScaleRowNumber row;

		public enumCurveInterpolStyle interpolStyle;

		/// <summary>
		/// Constructor.
		/// </summary>
		public TrendYScale()
		{
		}

		/// <summary>
		/// Overloaded copy constructor that makes a deep copy of the instance.
		/// </summary>
		/// <param name="scale">The instance to copy.</param>
		public TrendYScale(TrendYScale scale) : base(scale)
		{
			// The base constructor has already returned early for a null source; this check keeps
			// the derived fields at their defaults too.
			if(object.ReferenceEquals(scale, null)) return;

			this.scaleSize = scale.scaleSize;
			this.yScaleNumber = scale.yScaleNumber;
			this.row = scale.row;
			this.interpolStyle = scale.interpolStyle;
		}

		public void Get(DbDataReader reader)
		{
			// The ordinals must match the YScale table columns and both Set overloads;
			// InterpolationStyle is read from the last column.
			int i = 0;

			this.Id = reader.GetInt32(i++);
			this.description = reader.GetString(i++);
			this.scaleColor = System.Drawing.Color.FromArgb(reader.GetInt32(i++));
			this.rangeMin = reader.GetDouble(i++);
			this.rangeMax = reader.GetDouble(i++);
			this.dimension = reader.GetString(i++);
			this.group = (enumScaleGroupNumber)reader.GetInt16(i++);
			this.column = (enumScaleColumnNumber)reader.GetInt16(i++);
			this.row = (enumScaleRowNumber)reader.GetInt16(i++);
			// The size is stored as a 16-bit value, so Set truncates any scaleSize outside the
			// short range.
			this.scaleSize = reader.GetInt16(i++);
			this.yScaleNumber = (enumYScaleNumber)reader.GetInt16(i++);
			this.interpolStyle = (enumCurveInterpolStyle)reader.GetByte(i);
		}

		public void Set(SqlCeResultSet res)
		{
			int i = 0;

			i++;		// id - autoincrement
			res.SetString(i++, this.description);
			res.SetInt32(i++, this.scaleColor.ToArgb());
			res.SetDouble(i++, this.rangeMin);
			res.SetDouble(i++, this.rangeMax);
			res.SetString(i++, this.dimension);
			res.SetInt16(i++, (short)this.group);
			res.SetInt16(i++, (short)this.column);
			res.SetInt16(i++, (short)this.row);
			res.SetInt16(i++, (short)this.scaleSize);
			res.SetInt16(i++, (short)this.yScaleNumber);
			res.SetByte(i, (byte)this.interpolStyle);
		}

		public void Set(SqlCeUpdatableRecord res)
		{
			int i = 0;

			i++;		// id - autoincrement
			res.SetString(i++, this.description);
			res.SetInt32(i++, this.scaleColor.ToArgb());
			res.SetDouble(i++, this.rangeMin);
			res.SetDouble(i++, this.rangeMax);
			res.SetString(i++, this.dimension);
			res.SetInt16(i++, (short)this.group);
			res.SetInt16(i++, (short)this.column);
			res.SetInt16(i++, (short)this.row);
			res.SetInt16(i++, (short)this.scaleSize);
			res.SetInt16(i++, (short)this.yScaleNumber);
			res.SetByte(i, (byte)this.interpolStyle);
		}

		/// <summary>
		/// Gets the current row by reading the database row using the given id.
		/// </summary>
		/// <param name="db">The database to read from.</param>
		/// <returns>True if the values could be read retrieved, False otherwise.</returns>
		public bool GetById(DatabaseProvider db)
		{
			bool bRet = false;
			using(SqlCeCommand cmd = new SqlCeCommand(@"SELECT * FROM YScale WHERE (Id = @id)",
				db.Connection))
			{
				cmd.Parameters.AddWithValue("@id", this.Id);
				using(SqlCeDataReader rd = cmd.ExecuteReader ())
				{
					if(rd.Read())
					{
						this.Get(rd);
						bRet = true;
					}
				}
			}
			return bRet;
		}

		public bool GetByDimension(DatabaseProvider db)
		{
			bool bRet = false;
			// Only the first scale with this dimension is loaded, even if several share it.
			using(SqlCeCommand cmd = new SqlCeCommand(@"SELECT * FROM YScale WHERE (Dimension = @dm)",
				db.Connection))
			{
				cmd.Parameters.AddWithValue("@dm", this.dimension);
				using(SqlCeDataReader rd = cmd.ExecuteReader ())
				{
					if(rd.Read())
					{
						this.Get(rd);
						bRet = true;
					}
				}
			}
			return bRet;
		}

		public static TrendYScale[] GetAll(DatabaseProvider db)
		{
			List<TrendYScale> retList = new List<TrendYScale>();
			using(SqlCeCommand cmd = new SqlCeCommand(@"SELECT * FROM YScale",
				db.Connection))
			{
				using(SqlCeDataReader rd = cmd.ExecuteReader ())
				{
					while(rd.Read())
					{
						TrendYScale ys = new TrendYScale();
						ys.Get(rd);
						retList.Add(ys);
					}
				}
			}
			return retList.ToArray();
		}

		/// <summary>
		/// Checks if a Y-axis with the number of this instance already exists in the database.
		/// </summary>
		/// <param name="db">The database.</param>
		/// <returns>True if this number already exists, False otherwise.</returns>
		public bool CheckNumber(DatabaseProvider db)
		{
			bool bRet;
			using(SqlCeCommand cmd = new SqlCeCommand(@"SELECT '1' FROM YScale WHERE (ScaleNumber = @nm)",
				db.Connection))
			{
				// The enum is passed uncast here, while the static overload casts it to short.
				cmd.Parameters.AddWithValue("@nm", this.yScaleNumber);
				object retVal = cmd.ExecuteScalar ();
				bRet = !object.ReferenceEquals(retVal, null);
			}
			return bRet;
		}

		/// <summary>
		/// Gets the current row by reading the [YScale] table with the ScaleNumber.
		/// </summary>
		/// <param name="db">The database to read from.</param>
		/// <returns>True if the values could be read retrieved, False otherwise.</returns>
		public bool GetByNumber(DatabaseProvider db)
		{
			bool bRet = false;
			using(SqlCeCommand cmd = new SqlCeCommand(@"SELECT * FROM YScale WHERE (ScaleNumber = @nm)",
				db.Connection))
			{
				cmd.Parameters.AddWithValue("@nm", this.yScaleNumber);
				using(SqlCeDataReader rd = cmd.ExecuteReader ())
				{
					if(rd.Read())
					{
						this.Get(rd);
						bRet = true;
					}
				}
			}
			return bRet;
		}

		public void Insert(DatabaseProvider db)
		{
			using(SqlCeCommand cmd = new SqlCeCommand(@"YScale",
				db.Connection))
			{
				cmd.CommandType = System.Data.CommandType.TableDirect;
				using(SqlCeResultSet res = cmd.ExecuteResultSet (ResultSetOptions.Scrollable | ResultSetOptions.Updatable))
				{
					SqlCeUpdatableRecord rc = res.CreateRecord ();
					this.Set(rc);
					res.Insert(rc, DbInsertOptions.PositionOnInsertedRow);
					// PositionOnInsertedRow moves the cursor to the inserted row, so ordinal 0
					// returns its generated Id.
					this.Id = res.GetInt32(0);
					db.SetModified();
				}
			}
		}

		/// <summary>
		/// Updates the current row by reading the [YScale] table using the identity field.
		/// </summary>
		/// <param name="db">The database to read from.</param>
		/// <returns>True if the database could be updated, False otherwise.</returns>
		public bool Update(DatabaseProvider db)
		{
			bool bRet = false;
			using(SqlCeCommand cmd = new SqlCeCommand(@"SELECT * FROM YScale WHERE (Id = @id)",
				db.Connection))
			{
				cmd.Parameters.AddWithValue("@id", this.Id);
				using(SqlCeResultSet res = cmd.ExecuteResultSet (ResultSetOptions.Scrollable | ResultSetOptions.Updatable))
				{
					if(res.Read ())
					{
						// Calls the overload that takes an open result set and writes the current
						// row back.
						this.Update(res);
						bRet = true;
						db.SetModified();
					}
				}
			}
			return bRet;
		}

		/// <summary>
		/// The caller must have positioned res on a row with Read before calling this.
		/// </summary>
		public void Update(SqlCeResultSet res)
		{
			this.Set(res);
			res.Update ();
		}

		/// <summary>
		/// Deletes the row identified with the [Id column] of the [YScale] table.
		/// </summary>
		/// <param name="db">The database to modify.</param>
		/// <param name="iId">The id to delete.</param>
		/// <returns>The number of rows modified.</returns>
		public static int Delete(DatabaseProvider db, int iId)
		{
			int iRet;
			using(SqlCeCommand cmd = new SqlCeCommand(@"DELETE FROM YScale WHERE (Id = @id)", db.Connection))
			{
				cmd.Parameters.AddWithValue("@id", iId);
				iRet = cmd.ExecuteNonQuery();
				db.SetModified();
			}
			return iRet;
		}

		/// <summary>
		/// Checks if a Y-axis with this description already exists in the database.
		/// </summary>
		/// <param name="db">The database.</param>
		/// <param name="strDesc">The description to check.</param>
		/// <returns>True if this instance already exists, False otherwise.</returns>
		public static bool CheckDescription(DatabaseProvider db, string strDesc)
		{
			bool bRet;
			using(SqlCeCommand cmd = new SqlCeCommand(@"SELECT '1' FROM YScale WHERE (Description = @ds)",
				db.Connection))
			{
				cmd.Parameters.AddWithValue("@ds", strDesc);
				object retVal = cmd.ExecuteScalar ();
				bRet = !object.ReferenceEquals(retVal, null);
			}
			return bRet;
		}

		/// <summary>
		/// Checks if a Y-axis with this number already exists in the database.
		/// </summary>
		/// <param name="db">The database.</param>
		/// <param name="eNum">The number to check.</param>
		/// <returns>True if this instance already exists, False otherwise.</returns>
		public static bool CheckNumber(DatabaseProvider db, enumYScaleNumber eNum)
		{
			bool bRet;
			using(SqlCeCommand cmd = new SqlCeCommand(@"SELECT '1' FROM YScale WHERE (ScaleNumber = @nm)",
				db.Connection))
			{
				cmd.Parameters.AddWithValue("@nm", (short)eNum);
				object retVal = cmd.ExecuteScalar ();
				bRet = !object.ReferenceEquals(retVal, null);
			}
			return bRet;
		}

		public static void CheckTable(DatabaseProvider db)
		{
			// A table with fewer than 12 columns lacks the InterpolationStyle column; it is added
			// with default 0 so that Get can read ordinal 11.
			if(db.GetColumnCount("YScale") < 12)
			{
				db.AddColumn("YScale", "InterpolationStyle", "tinyint", "NOT NULL DEFAULT 0");
			}
		}

		#region ICloneable Members
		public object Clone()
		{
			return new TrendYScale(this);
		}
		#endregion
	}

	/// <summary>
	/// Data for one datapoint.
	/// </summary>
	[Serializable()]
	public class TrendCurveData : ICloneable
	{
		#region X-axis
		/// <summary>
		/// The datapoint mapped to the X-axis.
		/// </summary>
		public DataPoint XdataPoint;

		/// <summary>
		/// The scale of the X-axis.
		/// </summary>
		public TrendXScale Xscale;
		#endregion

		#region Y-axis
		/// <summary>
		/// The description of the curve.
		/// </summary>
		public string description;

		/// <summary>
		/// Whether the curve is enabled.
		/// </summary>
		public bool visible;

		/// <summary>
		/// The color of the curve.
		/// </summary>
		public Color curveColor;

		public enumCurveInterpolStyle interpolStyle;
		#endregion

		#region Either X or Y-axis depending on DimensionMode
		/// <summary>
		/// The datapoint mapped to the Y-axis.
		/// </summary>
		public DataPoint YdataPoint;

		/// <summary>
		/// The scale of the Y-axis.
		/// </summary>
		public TrendYScale Yscale;
		#endregion

		#region Something between X and Y-axis
		public bool auxLineVisible;

		public double auxLine1Value;

		public double auxLine2Value;

		/// <summary>
		/// The number of the curve.
		/// </summary>
		public enumCurveNumber curveNumber;
		#endregion

		/// <summary>
		/// Overloaded copy constructor that makes a deep copy of the instance.
		/// </summary>
		/// <param name="cd">The instance to copy.</param>
		public TrendCurveData(TrendCurveData cd)
		{
			// A null source leaves every field at its default, including null data points and
			// scales.
			if(object.ReferenceEquals(cd, null)) return;

			this.description = cd.description;
			this.visible = cd.visible;
			this.curveColor = cd.curveColor;
			this.interpolStyle = cd.interpolStyle;

			// The X-axis data point and scale are copied only when the source has them.
			this.XdataPoint = object.ReferenceEquals(cd.XdataPoint, null) ? null : new DataPoint(cd.XdataPoint);
			this.Xscale = object.ReferenceEquals(cd.Xscale, null) ? null : new TrendXScale(cd.Xscale);
			this.YdataPoint = new DataPoint(cd.YdataPoint);
			// A new instance is made even when the source scale is null, so the clone always has a
			// non-null Yscale with the default range of -100 to 100.
			this.Yscale = new TrendYScale(cd.Yscale);

			this.auxLineVisible = cd.auxLineVisible;
			this.auxLine1Value = cd.auxLine1Value;
			this.auxLine2Value = cd.auxLine2Value;
			this.curveNumber = cd.curveNumber;
		}

		#region ICloneable Members
		public object Clone()
		{
			return new TrendCurveData(this);
		}
		#endregion
	}
}
