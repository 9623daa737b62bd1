/*
 * Exports archived values from the database to CSV files. The culture index picks en-US with comma
 * separators (0) or de-DE with semicolon separators (1) for number and time formatting.
 * ExportFileTimeStamp writes one file per checked datapoint, with one line per stored value.
 * ExportFileWithGran merges all checked datapoints into a single file laid out on a time grid.
 * ExportFileMultiple writes one file per checked multiple trend: a 30-slot header block, then one
 * line per record. Each file raises Start with its expected step count, Progress per step and End
 * with its path; the Dimension event lets a subscriber supply dimension text for an object id.
 */
using RainbowComponents;
using EvveDex;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlServerCe;
using System.Globalization;
using System.IO;
using System.Linq;

namespace QuanoZa
{
	internal class ArchiveData
	{
		internal const string ExportFileName = "ExportArchive.csv";

		public class DimensionEventArgs : EventArgs
		{
			public readonly ObjectId ObjectId;
			public string Dimension;
			public DimensionEventArgs(ObjectId o) => ObjectId = o;
		}

		internal event EventHandler<InformationEventArgs> Start;
		internal event EventHandler<FileEventArgs> End;
		internal event EventHandler Progress;
		internal event EventHandler<DimensionEventArgs> Dimension;

		/// <summary>
		/// A DateTime tick is 100 ns, so dividing Ticks by this gives whole seconds.
		/// </summary>
		private const long TickToSecond = 10000000L;

		/// <summary>
		/// The culture index is used directly as an array and string index, so only 0 and 1 are
		/// valid. For example, 1 selects de-DE, a ";" separator and the time format "yyyy-MM-dd
		/// HH:mm:ss,fff".
		/// </summary>
		internal void ExportFileTimeStamp(string path, int culture, DatabaseProvider db)
		{
			const string cultures = "en-US|de-DE";
			const string separator = ",;";
			string[] cul = cultures.Split('|');
			CultureInfo c = CultureInfo.GetCultureInfoByIetfLanguageTag(cul[culture]);
			string dec = c.NumberFormat.NumberDecimalSeparator;
			string sep = separator[culture].ToString(CultureInfo.InvariantCulture);
			string stm = "yyyy-MM-dd HH:mm:ss" + dec + "fff";
			string pth = PathEx.ReplaceInvalidPathChars(path);

			List<ArchiveDatapoint> all = ArchiveDatapoint.GetAll(db);
			IEnumerable<ArchiveDatapoint> flt = from dp in all where dp.ItemChecked select dp;
			foreach (ArchiveDatapoint dp in flt)
			{
				dp.GetValues(db);
				DatapointValue[] values = dp.Values;
				OnStart(values.Length, dp.Description);
				string fle = PathEx.ReplaceInvalidFileChars(dp.Description + ".csv");
				string pfe = Path.Combine(pth, fle);
				using (StreamWriter s = File.CreateText(pfe))
				{
					// The header line holds the object id, the quoted description, the engineering
					// unit and the dimension.
					s.WriteLine(dp.ObjectId.Build() + sep + "\"" + dp.Description + "\"" + sep + dp.EngineeringUnit.ToString(CultureInfo.InvariantCulture) + sep + dp.Dimension);
					foreach (DatapointValue v in values)
					{
						string val;
						// Values of type 1 are written as numbers in the chosen culture. For other
						// types the State is written, and states 133 and 136 also append the
						// value: 133 as eight hex digits (42 becomes 0x0000002A), 136 as a number.
						if (v.Type == 1)
							val = v.Value.ToString(c);
						else
						{
							int n = v.State;
							val = n.ToString(CultureInfo.InvariantCulture);
							switch (v.State)
							{
								case 133:
									val += sep + "0x" + Convert.ToUInt32(v.Value).ToString("X08");
									break;
								case 136:
									val += sep + v.Value.ToString(c);
									break;
							}
						}
						string tss = v.Timestamp.ToString(stm);
						// The OLE Automation date gives spreadsheets a second, numeric time
						// column.
						string oad = v.Timestamp.ToOADate().ToString(c);
						s.WriteLine(tss + sep + oad + sep + v.SequenceNumber + sep + v.Type.ToString(CultureInfo.InvariantCulture) + sep + val);
						OnProgress();
					}
				}
				OnEnd(pfe);
			}
		}

		internal void ExportFileWithGran(string path, ushort gran, int culture, DatabaseProvider db)
		{
			const string cultures = "en-US|de-DE";
			const string separator = ",;";
			string[] cul = cultures.Split('|');
			CultureInfo c = CultureInfo.GetCultureInfoByIetfLanguageTag(cul[culture]);
			string dec = c.NumberFormat.NumberDecimalSeparator;
			string sep = separator[culture].ToString(CultureInfo.InvariantCulture);
			string stm = "yyyy-MM-dd HH:mm:ss" + dec + "fff";

			string pth = PathEx.ReplaceInvalidPathChars(path);
			string pfe = Path.Combine(pth, ExportFileName);
			using (StreamWriter s = File.CreateText(pfe))
			{
				// Both bounds start at the opposite extreme so that the first timestamp replaces
				// each of them.
				DateTime mindt = DateTime.MaxValue;
				DateTime maxdt = DateTime.MinValue;
				int max = 0;

				List<ArchiveDatapoint> all = ArchiveDatapoint.GetAll(db);
				List<ArchiveDatapoint> dps = new List<ArchiveDatapoint>(all.Count);
				foreach (ArchiveDatapoint dp in from dp in all where dp.ItemChecked select dp)
				{
					dps.Add(dp);
					dp.GetValues(db);
					DatapointValue[] values = dp.Values;
					max += values.Length;
					DateTime[] tmese = values.Select(v => v.Timestamp).ToArray();
					foreach (DateTime ts in tmese)
					{
						if (ts < mindt) mindt = ts;
						if (ts > maxdt) maxdt = ts;
					}
				}
				OnStart(max, "Archive");

				// The grid runs from the snapped earliest timestamp to the snapped latest one, in
				// whole seconds, and t advances by gran seconds. With gran 60 and start 1000, the
				// rows are 1000, 1060, 1120 and so on.
				DateTime ststime = ArchiveManager.SetGran(mindt, gran);
				DateTime nedtime = ArchiveManager.SetGran(maxdt, gran);
				long start = ststime.Ticks / TickToSecond;
				long end = nedtime.Ticks / TickToSecond;

				string head = "Time" + sep + "TimeOLE";
				head = dps.Aggregate(head, (current, dp) => current + (sep + "\"" + dp.Description + "\""));
				s.WriteLine(head);
				// ofs[i] is the index of the first value of datapoint i not yet used, so each grid
				// step resumes where the last one stopped instead of rescanning. The scan stops at
				// the first value snapped beyond t, which relies on values being in ascending time
				// order. When several values snap to the same point, only the first is written and
				// the rest are passed over at the next step.
				List<int> ofs = new List<int>(dps.Count);
				for (int i = 0; i < dps.Count; i++) ofs.Add(0);
				for (long t = start; t <= end; t += gran)
				{
					List<string> vals = new List<string>(dps.Count);
					bool hent = false;
					for (int i = 0; i < dps.Count; i++)
					{
						vals.Add(string.Empty);
						ArchiveDatapoint dp = dps[i];
						DatapointValue[] values = dp.Values;
						for (int j = ofs[i]; j < values.Length; j++)
						{
							DatapointValue v = values[j];
							DateTime ts = v.Timestamp;
							DateTime gts = ArchiveManager.SetGran(ts, gran);
							long gtk = gts.Ticks / TickToSecond;
							if (gtk == t)
							{
								int n = v.State;
								string val = v.Type == 1 ? v.Value.ToString(c) : n.ToString(CultureInfo.InvariantCulture);
								vals[i] = val;
								hent = true;
								ofs[i] = j + 1;
								break;
							}
							if (gtk > t) break;
							OnProgress();
						}
					}
					// Grid points where no datapoint has a value produce no line at all.
					if (!hent) continue;
					// t is in seconds, so it is multiplied back into ticks to rebuild the time.
					DateTime tme = new DateTime(t * TickToSecond);
					string lne = tme.ToString(stm) + sep + tme.ToOADate().ToString(c);
					for (int i = 0; i < dps.Count; i++)
						lne += sep + vals[i];
					s.WriteLine(lne);
				}
			}
			OnEnd(pfe);
		}

		public void ExportFileMultiple(string path, int culture, DatabaseProvider db)
		{
			// A null database returns before any event is raised or any file is created.
			if (ReferenceEquals(db, null)) return;

			const string cultures = "en-US|de-DE";
			const string separator = ",;";
			string[] cul = cultures.Split('|');
			CultureInfo c = CultureInfo.GetCultureInfoByIetfLanguageTag(cul[culture]);
			string dec = c.NumberFormat.NumberDecimalSeparator;
			string sep = separator[culture].ToString(CultureInfo.InvariantCulture);
			Csv csv = new Csv { Delimiter = sep, Quotes = "\"" };
			string stm = "yyyy-MM-dd HH:mm:ss" + dec + "fff";

			string pth = PathEx.ReplaceInvalidPathChars(path);
			List<ArchiveMultipleTrend> all = ArchiveMultipleTrend.GetAll(db);
			IEnumerable<ArchiveMultipleTrend> flt = from t in all where t.ItemChecked select t;
			foreach (ArchiveMultipleTrend t in flt)
			{
				List<ArchiveMultipleDatapoint> dps = ArchiveMultipleDatapoint.GetByTrend(db, t.Id);
				List<ArchiveMultipleTrendValue> values = ArchiveMultipleTrendValue.GetByTrend(db, t.Id);
				OnStart(values.Count, t.Name);
				string fle = PathEx.ReplaceInvalidFileChars(t.Name + ".csv");
				string pfe = Path.Combine(pth, fle);
				using (StreamWriter s = File.CreateText(pfe))
				{
					//Info
					string on = ObjectId.Build(t.ObjectType, t.ObjectUniqueId);
					// The info line holds the object name, the trend name, the engineering unit
					// and the fixed slot count 30 that the padding below relies on.
					string[] fs1 = {on, t.Name, t.EngineeringUnit.ToString(CultureInfo.InvariantCulture), 30.ToString()};
					s.WriteLine(csv.BuildLine(fs1));
					foreach (ArchiveMultipleDatapoint dp in dps)
					{
						ObjectId d = dp.ObjectId;
						if (d.Valid)
						{
							// Valid ids get their dimension from Dimension subscribers. Invalid
							// ids keep their slot as an empty line of three separators.
							string dim = OnDimension(d);
							string[] fs = {d.ToString(), dp.Base64, dim, dp.Description};
							s.WriteLine(csv.BuildLine(fs));
						}
						else s.WriteLine(sep + sep + sep);
					}
					// When there are fewer than 30 datapoints, this fills the header block to 30
					// lines so the data starts at the same line in every such file.
					for (int n = dps.Count; n < 30; n++)
						s.WriteLine(sep + sep + sep);

					//Data
					foreach (ArchiveMultipleTrendValue v in values)
					{
						List<string> fs = new List<string>(80)
						{
							v.Timestamp.ToString(stm),
							v.Timestamp.ToOADate().ToString(c),
							v.SequenceNumber.ToString()
						};
						// A record with a status entry is written as marker "2" followed by the
						// first status code and its value. Otherwise it is marker "1" followed by
						// its values, padded with empty fields to 30 columns.
						List<ArchiveMultipleStatus> s32 = ArchiveMultipleStatus.GetStatus(db, t.Id, v.Id);
						if (s32.Count > 0)
						{
							ArchiveMultipleStatus st = s32[0];
							fs.Add("2");
							fs.Add(st.Status.ToString(CultureInfo.InvariantCulture));
							fs.Add(st.Value.ToString(c));
						}
						else
						{
							fs.Add("1");
							List<ArchiveMultipleValue> val = ArchiveMultipleValue.GetValues(db, v.Id);
							List<string> sts = val.Select(mv => mv.Value.ToString(c)).ToList();
							fs.AddRange(sts);
							for (int n = val.Count; n < 30; n++)
								fs.Add(string.Empty);
						}
						s.WriteLine(csv.BuildLine(fs));
						OnProgress();
					}
				}
				OnEnd(pfe);
			}
		}

		/// <summary>
		/// Returns whatever the handlers left in e.Dimension, which may be null if none set it, or
		/// an empty string when nobody subscribed.
		/// </summary>
		private string OnDimension(ObjectId objectId)
		{
			string ret = string.Empty;
			EventHandler<DimensionEventArgs> dim = Dimension;
			if (!ReferenceEquals(dim, null))
			{
				DimensionEventArgs e = new DimensionEventArgs(objectId);
				dim(this, e);
				ret = e.Dimension;
			}
			return ret;
		}

		private void OnStart(int max, string description)
		{
			EventHandler<InformationEventArgs> start = Start;
			if (!ReferenceEquals(start, null))
			{
				InformationEventArgs e = new InformationEventArgs(max, description);
				start(this, e);
			}
		}

		/// <summary>
		/// Handlers may change Result; with no subscriber the result is true.
		/// </summary>
		private bool OnEnd(string file)
		{
			EventHandler<FileEventArgs> end = End;
			if (ReferenceEquals(end, null)) return true;
			FileEventArgs e = new FileEventArgs(file, true);
			end(this, e);
			return e.Result;
		}

		private void OnProgress()
		{
			EventHandler progr = Progress;
			if (!ReferenceEquals(progr, null))
				progr(this, EventArgs.Empty);
		}
	}
}
