/*
 * Extends ViewerConfiguration with an array of y-axis scales, loading it from the YScale table and
 * carrying it through cloning and binary serialization alongside the base data.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SqlServerCe;
using System.Runtime.Serialization;

namespace QuanoZa
{
	[Serializable]
	internal class ArchiveViewerConfiguration : ViewerConfiguration, ICloneable, ISerializable
	{
		private TrendYScale[] _yScales;

		#region Constructors

		public ArchiveViewerConfiguration()
			: base()
		{
			_yScales = new TrendYScale[0];
		}

		public ArchiveViewerConfiguration(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			_yScales = info.GetValue("yScales", typeof(TrendYScale[])) as TrendYScale[];
		}

		protected ArchiveViewerConfiguration(ArchiveViewerConfiguration copy)
			: base(copy)
		{
			// Array.Clone copies only the array, so the copy shares its TrendYScale objects with
			// the original.
			_yScales = copy._yScales.Clone() as TrendYScale[];
		}

		#endregion

		public TrendYScale[] YScales
		{
			get { return _yScales; }
			set { _yScales = value; }
		}

		public void GetYScales(DatabaseProvider db)
		{
			List<TrendYScale> result = new List<TrendYScale>();

			using(SqlCeCommand cmd = new SqlCeCommand(@"SELECT * FROM YScale", db.Connection))
			{
				using(SqlCeDataReader reader = cmd.ExecuteReader())
				{
					while(reader.Read())
					{
						TrendYScale item = new TrendYScale();
						item.Get(reader);
						result.Add(item);
					}
				}
			}

			// Replaces the whole array with every YScale row, in reader order.
			_yScales = result.ToArray();
		}

		#region ICloneable Members

		public object Clone()
		{
			return new ArchiveViewerConfiguration(this);
		}

		#endregion

		#region ISerializable Members

		/// <summary>
		/// Because the class lists ISerializable itself, this method rather than the base one
		/// implements the interface; it writes the base data before the scales.
		/// </summary>
		public new void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("yScales", _yScales, typeof(TrendYScale[]));
		}

		#endregion
	}
}
