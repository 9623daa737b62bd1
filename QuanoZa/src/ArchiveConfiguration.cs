/*
 * Holds one named archive configuration, made of a list of datapoints and a viewer setup, and
 * moves it between a binary file, a database and memory. ReadConfigFromFile and SaveConfigToFile
 * round-trip the whole object through BinaryFormatter, using GetObjectData and the serialization
 * constructor. SaveConfigToDatabase writes the configuration record, Y scales and datapoints only
 * when no record of that name exists yet. SaveValuesToDatabase then needs that record and imports
 * each datapoint's values, keeping in memory whatever is left when the work is cancelled.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Serialization.Formatters.Soap;
using System.Runtime.Serialization;
using System.Collections.Generic;
using System.Drawing;
using TrView20Lib;

namespace QuanoZa
{
	[Serializable]
	internal class ArchiveConfiguration : ICloneable, ISerializable
	{
		private string _name;
		private ArchiveDatapoint[] _datapoints;
		private ArchiveViewerConfiguration _viewer;

		public ArchiveConfiguration()
		{
			_name = string.Empty;
			_datapoints = new ArchiveDatapoint[0];
			_viewer = new ArchiveViewerConfiguration();
		}

		/// <summary>
		/// Reads the same three keys that GetObjectData writes, so a key renamed in one place must
		/// be renamed in the other.
		/// </summary>
		public ArchiveConfiguration(SerializationInfo info, StreamingContext context)
		{
			_name = info.GetString("name");
			_datapoints = info.GetValue("datapoints", typeof(ArchiveDatapoint[])) as ArchiveDatapoint[];
			_viewer = (ArchiveViewerConfiguration)info.GetValue("viewer", typeof(ArchiveViewerConfiguration));
		}

		public string Name
		{
			get { return _name; }
			// A null, empty or whitespace-only name is ignored and the old name is kept, so the
			// name used in the file name and the database lookup never becomes blank through this
			// setter.
			set { if (!ReferenceEquals(null, value) && !string.IsNullOrEmpty(value.Trim())) { _name = value; } }
		}

		public ArchiveDatapoint[] Datapoints
		{
			get { return _datapoints; }
			set { if (!ReferenceEquals(null, _datapoints)) { _datapoints = value; } }
		}

		public ArchiveViewerConfiguration Viewer
		{
			get { return _viewer; }
			set { if (!ReferenceEquals(null, _viewer)) { _viewer = value; } }
		}

		public static ArchiveConfiguration ReadConfigFromFile(string filename)
		{
			// A missing file, or a stream that does not deserialize to this type, yields a fresh
			// empty configuration; exceptions from opening or deserializing are not caught here.
			if (File.Exists(filename))
			{
				// open file
				IFormatter formatter = new BinaryFormatter();
				// Only the types that the configuration holds are made from the file.
				formatter.Binder = new AllowedTypesBinder(typeof(ArchiveConfiguration), typeof(ArchiveDatapoint), typeof(ArchiveViewerConfiguration),
					typeof(DatapointValue), typeof(TrendYScale), typeof(Color), typeof(RainbowObjectTypeEnum), typeof(ArchiveUpdateMethodEnum),
					typeof(ArchiveBufferUpdateMethodEnum), typeof(enumCurveInterpolStyle), typeof(enumScaleColumnNumber), typeof(enumScaleGroupNumber),
					typeof(enumScaleRowNumber), typeof(enumYScaleNumber));
				using (FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.Read))
				{
					ArchiveConfiguration result = formatter.Deserialize(fs) as ArchiveConfiguration;
					if (!ReferenceEquals(null, result))
					{
						return result;
					}
				}
			}

			return new ArchiveConfiguration();
		}

		public void SaveConfigToFile(string directory)
		{
			string name = Name;
			// For the name "Line1" this gives "ArchiveLine1.bin" in the directory, with the
			// temporary file "ArchiveLine1.tmp".
			string filename = Path.Combine(directory, "Archive" + name + ".bin");
			string filenameTemp = Path.ChangeExtension(filename, ".tmp");

			IFormatter formatter = new BinaryFormatter();

			try
			{
				using (FileStream fs = new FileStream(filenameTemp, FileMode.Create, FileAccess.Write, FileShare.Read))
				{
					formatter.Serialize(fs, this);
				}
				// The existing file is replaced only after the temporary file has been fully
				// written.
				File.Delete(filename);
				File.Move(filenameTemp, filename);
			}
			finally
			{
				// After a successful move the temporary file no longer exists; after a failure
				// this removes the partial file.
				File.Delete(filenameTemp);
			}
		}

		public void SaveConfigToDatabase(string database)
		{
			using (DatabaseProvider db = new DatabaseProvider(database))
			{
				ArchiveConfig config = new ArchiveConfig(database, Name);
				// Nothing is written when a configuration of this name is already in the database.
				if (!config.Get(db))
				{
					config.Viewer = _viewer;
					config.Insert(db);

					TrendYScale[] yscales = _viewer.YScales;
					foreach (var ys in yscales)
					{
						ys.Insert(db);
					}

					foreach (ArchiveDatapoint datapoint in _datapoints)
					{
						// A datapoint's Y scale is loaded by number if one already exists,
						// otherwise inserted, before the datapoint itself is checked and inserted.
						if (datapoint.YScale.CheckNumber(db))
						{
							datapoint.YScale.GetByNumber(db);
						}
						else
						{
							datapoint.YScale.Insert(db);
						}

						if (!datapoint.CheckObjectId(db))
						{
							datapoint.Insert(db, config.Id);
						}
					}
				}
			}
		}

		public void SaveValuesToDatabase(string database, BackgroundWorker worker)
		{
			using (DatabaseProvider db = new DatabaseProvider(database))
			{
				ArchiveConfig config = new ArchiveConfig(database, Name);
				// Values are imported only for a configuration already stored by
				// SaveConfigToDatabase.
				if (config.Get(db))
				{
					List<ArchiveDatapoint> dps = _datapoints.ToList();

					while (dps.Count > 0 && !worker.CancellationPending)
					{
						ArchiveDatapoint dpLocal = dps[0];
						List<DatapointValue> values = dpLocal.Values.ToList();
						bool found = dpLocal.GetByObjectId(db);
						if (found)
						{
							// remove duplicates from the imported values
							values = values.GroupBy(v => v.SequenceNumber).Select(g => g.First()).ToList();

							int count = values.Count;
							int index = 0;
							int oldPercent = -1;

							while (values.Count > 0)
							{
								DatapointValue value = values[0];
								value.Insert(db, dpLocal.Id);
								values.RemoveAt(0);
								if (worker.CancellationPending)
								{
									break;
								}

								// report progress
								int percent = index * 100 / count;
								if (percent != oldPercent)
								{
									worker.ReportProgress(percent, string.Format("Import: {0}, {1}", config.Name, dpLocal.ObjectId));
									oldPercent = percent;
								}

								index++;
							}
						}

						// Datapoints not found in the database, or fully imported, are dropped; a
						// cancelled datapoint keeps only its uninserted values.
						if (values.Count == 0 || !found)
						{
							dps.RemoveAt(0);
						}
						else
						{
							dpLocal.Values = values.ToArray();
						}
					}

					// keep remaining items
					_datapoints = dps.ToArray();
				}
			}
		}

		#region ICloneable Members

		public object Clone()
		{
			ArchiveConfiguration newconfig = new ArchiveConfiguration
			{
				_name = _name,
				_datapoints = _datapoints.Clone() as ArchiveDatapoint[],
				_viewer = (ArchiveViewerConfiguration)_viewer.Clone(),
			};

			return newconfig;
		}

		#endregion

		#region ISerializable Members

		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("name", _name);
			info.AddValue("datapoints", _datapoints, typeof(ArchiveDatapoint[]));
			info.AddValue("viewer", _viewer, typeof(ArchiveViewerConfiguration));
		}

		#endregion
	}
}
