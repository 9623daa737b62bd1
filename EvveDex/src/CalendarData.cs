using System;
using System.IO;
using System.Xml;
using System.Linq;
using System.Collections.Generic;
using System.Text;

namespace EvveDex
{
	/// <summary>
	/// data of calendar and filter
	/// </summary>
	public sealed class CalendarData
	{
		#region Rule
		/// <summary>
		/// data of calendar rule
		/// </summary>
		public sealed class Rule
		{
			/// <summary>
			/// choice of date or week
			/// </summary>
			private CalendarData.Choice _choice;
			/// <summary>
			/// begin of date
			/// </summary>
			private uint _dateStart;
			/// <summary>
			/// end of date
			/// </summary>
			private uint _dateEnd;
			/// <summary>
			/// week
			/// </summary>
			private uint _week;

			/// <summary>
			/// Rule
			/// </summary>
			public Rule()
			{
				this.Clear();
			}

			/// <summary>
			/// Choice
			/// </summary>
			public CalendarData.Choice Choice 
			{ 
				get { return _choice; } 
				set
				{
					_choice = value;
					this.Modified = true;
				}
			}

			/// <summary>
			/// date start
			/// </summary>
			public uint DateStart 
			{ 
				get { return _dateStart; } 
				set 
				{
					_dateStart = value;
					this.Modified = true;
				} 
			}

			/// <summary>
			/// date end
			/// </summary>
			public uint DateEnd 
			{ 
				get { return _dateEnd; } 
				set 
				{
					_dateEnd = value;
					this.Modified = true;
				} 
			}

			/// <summary>
			/// week
			/// </summary>
			public uint Week 
			{ 
				get { return _week; } 
				set 
				{
					_week = value;
					this.Modified = true;
				} 
			}

			/// <summary>
			/// Is data changed?
			/// </summary>
			public bool Modified { get; set; }

			/// <summary>
			/// clear data
			/// </summary>
			public void Clear()
			{
				// The setters below mark Modified, so it is reset afterwards; a cleared rule
				// counts as unchanged, with MaxValue meaning no date or week.
				this.Choice = CalendarData.Choice.Cal;
				this.DateStart = uint.MaxValue;
				this.DateEnd = uint.MaxValue;
				this.Week = uint.MaxValue;
				this.Modified = false;
			}

			/// <summary>
			/// Check the date by calendar rule
			/// </summary>
			/// <param name="dt">local date time</param>
			/// <param name="calendarRule">calendar rule</param>
			/// <returns>true if the calendar rule is satisfied</returns>
			public static bool EvalRuleCalendar(DateTime dt, CalendarData.Rule calendarRule)
			{
				// Cal (and Inv, which shares its value) matches no case, so linked-calendar and
				// invisible rules always evaluate to false.
				switch (calendarRule.Choice)
				{
				case CalendarData.Choice.Date:		// one date
					return TimeConvert.CheckDate(new TimeConvert.Date(calendarRule.DateStart), dt);
				case CalendarData.Choice.Range:		// date range
					return TimeConvert.CheckDateRange(new TimeConvert.Date(calendarRule.DateStart), new TimeConvert.Date(calendarRule.DateEnd), dt);
				case CalendarData.Choice.WDay:		// weekday
					return TimeConvert.CheckWeek(new TimeConvert.Week(calendarRule.Week), dt);
				}
				return false;
			}

		}
		#endregion // Rule

		#region Calendar
		/// <summary>
		/// data of calendar
		/// </summary>
		public sealed class Calendar : ICloneable
		{
			/// <summary>
			/// ObjectId
			/// </summary>
			public readonly ObjectId ObjectId;
			/// <summary>
			/// always set to true
			/// </summary>
			public bool IsCalendar;
			/// <summary>
			/// ObjectInstanceData for calendar.ini
			/// </summary>
			public Objects.ObjectInstanceData ObjectInstanceData;

			/// <summary>
			/// seclevel:read attribute
			/// </summary>
			public int SecurityLevelRead = -1;
			/// <summary>
			/// seclevel:write attribute
			/// </summary>
			public int SecurityLevelWrite = -1;
			/// <summary>
			/// mapping cloud flag in *.ini
			/// </summary>
			public bool MappingCloud = true;

			/// <summary>
			/// display name
			/// </summary>
			public string DisplayName = string.Empty;
			/// <summary>
			/// instance name
			/// </summary>
			public string InstanceName = string.Empty;

			/// <summary>
			/// Calendar
			/// </summary>
			public Calendar()
			{
			}

			/// <summary>
			/// Calendar
			/// </summary>
			/// <param name="objid">hex string, eg "3885:0"</param>
			public Calendar(string objid)
			{
				this.ObjectId = new ObjectId(objid);
			}

			/// <summary>
			/// Calendar
			/// </summary>
			/// <param name="objid">object id</param>
			public Calendar(ObjectId objid)
			{
				this.ObjectId = objid;
			}

			/// <summary>
			/// Calendar
			/// </summary>
			/// <param name="item">XmlNode</param>
			public Calendar(XmlNode item)
			{
				// attributes
				if (item.Attributes != null)
				{
					{ // objectid
						XmlAttribute item_obj = item.Attributes["objectid"];
						if (item_obj != null)
							this.ObjectId = new ObjectId(item_obj.InnerText);
					}
					{ // seclevelread
						XmlAttribute item_seclevelread = item.Attributes["seclevelread"];
						if (item_seclevelread != null)
							this.SecurityLevelRead = ConvertString.ToInt32(item_seclevelread.InnerText);
					}
					{ // seclevelwrite
						XmlAttribute item_seclevelwrite = item.Attributes["seclevelwrite"];
						if (item_seclevelwrite != null)
							this.SecurityLevelWrite = ConvertString.ToInt32(item_seclevelwrite.InnerText);
					}
					{ // mapcloud
						XmlAttribute item_mapcloud = item.Attributes["mapcloud"];
						if (item_mapcloud != null)
							this.MappingCloud = (0 < ConvertString.ToInt32(item_mapcloud.InnerText));
					}
				}
			}
			/// <summary>
			/// Calendar (Copy Constructor)
			/// </summary>
			/// <param name="cal"></param>
			public Calendar(Calendar cal)
			{
				// Only the id, levels and cloud flag are copied; names, IsCalendar and
				// ObjectInstanceData start out at their defaults in the clone.
				this.ObjectId = new ObjectId(cal.ObjectId);
				this.MappingCloud = cal.MappingCloud;
				this.SecurityLevelRead = cal.SecurityLevelRead;
				this.SecurityLevelWrite = cal.SecurityLevelWrite;
			}

			/// <summary>
			/// read member value
			/// </summary>
			/// <param name="memberid">member id</param>
			/// <param name="oidl">loaded object instance data</param>
			/// <returns>value</returns>
			public object GetValue(ushort memberid, Objects.ObjectInstanceData oidl)
			{
				if (!ObjectId.IsValid(this.ObjectId))
					return null;
				object value = null;
				ObjectId moid = new ObjectId(this.ObjectId, memberid);
				// Data attached to this calendar wins; oidl is consulted only when none is
				// attached, even when the member is missing there.
				if (!object.ReferenceEquals(this.ObjectInstanceData, null))
				{
					Objects.MemberInstanceData mi = this.ObjectInstanceData.Get(moid);
					if (!object.ReferenceEquals(mi, null))
						value = mi.Value;
				}
				else if (!object.ReferenceEquals(oidl, null))
				{
					Objects.MemberInstanceData mi = oidl.Get(moid);
					if (!object.ReferenceEquals(mi, null))
						value = mi.Value;
				}
				return value;
			}
			/// <summary>
			/// write member value
			/// </summary>
			/// <param name="value">value</param>
			/// <param name="memberid">member id</param>
			/// <param name="oidl">loaded object instance data</param>
			public void WriteValue(object value, ushort memberid, Objects.ObjectInstanceData oidl)
			{
				if (!ObjectId.IsValid(this.ObjectId))
					return;
				ObjectId moid = new ObjectId(this.ObjectId, memberid);
				// Unlike GetValue, the value is written to both the attached data and oidl
				// whenever each one exists.
				if (!object.ReferenceEquals(this.ObjectInstanceData, null))
					this.ObjectInstanceData.ReplaceValue(moid, value);
				if (!object.ReferenceEquals(oidl, null))
					oidl.ReplaceValue(moid, value);
			}

			/// <summary>
			/// Is this calendar visible?
			/// </summary>
			/// <param name="secLevel">security level</param>
			/// <returns>true if visible</returns>
			public bool IsVisible(int secLevel)
			{
				// named calendar without read level is always visible
				if (!string.IsNullOrEmpty(this.DisplayName) && this.SecurityLevelRead < 0)
					return true;
				// security check
				if (secLevel >= 0)
					return (this.SecurityLevelRead >= secLevel);
				return true;
			}

			/// <summary>
			/// Is this calendar writeable?
			/// </summary>
			/// <param name="secLevel">security level</param>
			/// <returns>true if writeable</returns>
			public bool IsWriteable(int secLevel)
			{
				// check security
				if (this.SecurityLevelWrite >= 0 && secLevel >= 0)
				{
					if (this.SecurityLevelWrite < secLevel)
						return false;
				}
				return true;
			}

			#region System.Object members

			/// <summary>
			/// compare
			/// </summary>
			/// <param name="obj">object</param>
			/// <returns>true or false</returns>
			public override bool Equals(object obj)
			{
				return Calendar.Equals(this, obj as Calendar);
			}

			/// <summary>
			/// get hash
			/// </summary>
			/// <returns>hash code</returns>
			public override int GetHashCode()
			{
				// Hashes only the ObjectId, in line with Equals, which compares only ObjectId.
				return this.ObjectId.GetHashCode();
			}

			/// <summary>
			/// clone object (deep copy)
			/// </summary>
			/// <returns>cloned object</returns>
			public object Clone()
			{
				return new CalendarData.Calendar(this);
			}

			#endregion // System.Object members

			#region static methods
			/// <summary>
			/// object compare
			/// </summary>
			/// <param name="a">object</param>
			/// <param name="b">object</param>
			/// <returns>true or false</returns>
			public static bool Equals(CalendarData.Calendar a, CalendarData.Calendar b)
			{
				// Null never equals anything, not even another null.
				if (object.ReferenceEquals(a, null) || object.ReferenceEquals(b, null))
					return false;
				return object.ReferenceEquals(a, b) || EvveDex.ObjectId.Equals(a.ObjectId, b.ObjectId);
			}
			#endregion // static methods

			/// <summary>
			/// save XmlDocument
			/// </summary>
			/// <param name="doc">same XmlDocument object from CreateElement</param>
			/// <param name="item">node from CreateElement</param>
			public void Save(XmlDocument doc, XmlNode item)
			{
				// attributes
				if (item.Attributes != null)
				{
					item.Attributes.Append(doc.CreateAttribute("objectid")).InnerText = this.ObjectId.Build();
					item.Attributes.Append(doc.CreateAttribute("seclevelread")).InnerText = this.SecurityLevelRead.ToString(System.Globalization.CultureInfo.InvariantCulture);
					item.Attributes.Append(doc.CreateAttribute("seclevelwrite")).InnerText = this.SecurityLevelWrite.ToString(System.Globalization.CultureInfo.InvariantCulture);
					item.Attributes.Append(doc.CreateAttribute("mapcloud")).InnerText = (this.MappingCloud ? 1 : 0).ToString(System.Globalization.CultureInfo.InvariantCulture);
				}
				// element text
				if (!string.IsNullOrEmpty(this.InstanceName))
				{
					item.InnerText = this.InstanceName;
				}
			}

		}
		#endregion // Calendar

		#region Enumeration
		/// <summary>
		/// calendar or filter types
		/// </summary>
		public enum Choice : ushort
		{
			/// <summary>
			/// single date
			/// </summary>
			Date,
			/// <summary>
			/// range date
			/// </summary>
			Range,
			/// <summary>
			/// week
			/// </summary>
			WDay,
			/// <summary>
			/// link calendar object
			/// </summary>
			Cal,
			/// <summary>
			/// filter invisible
			/// </summary>
			Inv = Cal
		}
		#endregion // Enumeration


		/// <summary>
		/// list of Calendar
		/// </summary>
		private readonly List<Calendar> _calendars = new List<Calendar>();


		/// <summary>
		/// read file
		/// </summary>
		/// <param name="folder">folder of rainbow catalog</param>
		public void Load(string folder)
		{
			_calendars.Clear();
			string filename = Path.Combine(folder, "Calendars.xml");
			if (!File.Exists(filename))
				return;
			XmlDocument doc = new XmlDocument() { PreserveWhitespace = true };
			doc.Load(filename);
			this.Load(doc.DocumentElement);
		}
		/// <summary>
		/// read from string
		/// </summary>
		/// <param name="xml">content</param>
		public void Read(string xml)
		{
			_calendars.Clear();
			XmlDocument doc = new XmlDocument() { PreserveWhitespace = true };
			doc.LoadXml(xml);
			this.Load(doc.DocumentElement);
		}
		/// <summary>
		/// read by XmlNode
		/// </summary>
		/// <param name="item"></param>
		public void Load(XmlNode item)
		{
			// Clears first so a document without any calendar element leaves an empty list rather
			// than the entries of an earlier load.
			_calendars.Clear();
			XmlNodeList nodelist = item.SelectNodes("calendar");
			if (object.ReferenceEquals(nodelist, null))
				return;
			// One calendar per child element, in document order; that order is kept by Write and
			// compared by Equals.
			_calendars.AddRange(nodelist.Cast<XmlNode>().Select(pg => new Calendar(pg)));
		}

		/// <summary>
		/// create XmlDocument for save
		/// </summary>
		/// <returns>XmlDocument</returns>
		internal XmlDocument Write()
		{
			XmlDocument doc = new XmlDocument() { PreserveWhitespace = false };
			doc.AppendChild(doc.CreateXmlDeclaration("1.0", "utf-8", string.Empty));
			XmlNode item = doc.AppendChild(doc.CreateElement("calendars"));
			foreach (CalendarData.Calendar cal in _calendars)
			{
				XmlNode calNode = item.AppendChild(doc.CreateElement("calendar"));
				cal.Save(doc, calNode);
			}
			return doc;
		}

		/// <summary>
		/// convert to string
		/// </summary>
		/// <returns>string</returns>
		public override string ToString()
		{
			XmlDocument doc = this.Write();
			using (StringWriter sw = new StringWriter())
			{
				using (XmlWriter xw = XmlWriter.Create(sw))
				{
					doc.WriteTo(xw);
					xw.Flush();
					return sw.GetStringBuilder().ToString();
				}
			}
		}
		/// <summary>
		/// object compare
		/// </summary>
		/// <param name="a">object</param>
		/// <param name="b">object</param>
		/// <returns>true or false</returns>
		public static bool Equals(CalendarData a, CalendarData b)
		{
			if (object.ReferenceEquals(a, null) || object.ReferenceEquals(b, null))
				return false;
			if (object.ReferenceEquals(a, b))
				return true;
			List<CalendarData.Calendar> first = a._calendars;
			List<CalendarData.Calendar> second = b._calendars;
			// Equality depends on order: the same calendars in a different order do not compare
			// equal.
			return first.SequenceEqual(second);
		}
		/// <summary>
		/// object compare
		/// </summary>
		/// <param name="obj">object</param>
		/// <returns>true or false</returns>
		public override bool Equals(object obj)
		{
			return CalendarData.Equals(this, obj as CalendarData);
		}
		/// <summary>
		/// hash code
		/// </summary>
		/// <returns>hash code</returns>
		public override int GetHashCode()
		{
			return Functions.GetHashCode(0, _calendars);
		}

		/// <summary>
		/// Is CalendarData file exists?
		/// </summary>
		/// <param name="folder">folder of rainbow catalog</param>
		/// <returns>true if exists</returns>
		public static bool Exists(string folder)
		{
			string filename = Path.Combine(folder, "Calendars.xml");
			return File.Exists(filename);
		}
		/// <summary>
		/// save XmlDocument to file
		/// </summary>
		/// <param name="folder">folder</param>
		public void Save(string folder)
		{
			XmlDocument doc = this.Write();
			string filename = Path.Combine(folder, "Calendars.xml");
			doc.Save(filename);
		}

		#region ObjectId
		/// <summary>
		/// List all ObjectId
		/// </summary>
		public ObjectId[] ListObjects
		{
			get
			{
				return _calendars.Select(cal => cal.ObjectId).ToArray();
			}
		}
		#endregion // ObjectId

		#region Visible and Writeable
		/// <summary>
		/// list of visible calendars
		/// </summary>
		/// <param name="secLevel">security level</param>
		/// <returns>list of calendars</returns>
		public IList<CalendarData.Calendar> GetVisibleCalendars(int secLevel)
		{
			return _calendars.Where(cal => cal.IsVisible(secLevel)).ToList();
		}
		#endregion // Visible and Writeable

		#region ObjectInstanceData
		/// <summary>
		/// get calendar data from original object data
		/// </summary>
		/// <param name="oidl">original ObjectInstanceData from loaded *.ini</param>
		/// <param name="oida">ObjectInstanceData from cloud</param>
		/// <param name="service">service mode</param>
		/// <returns>changed or not</returns>
		public bool Check(Objects.ObjectInstanceData oidl, Objects.ObjectInstanceData oida, bool service)
		{
			if (object.ReferenceEquals(oidl, null) || object.ReferenceEquals(oida, null))
				return false;
			bool modified = false;
			{ // available members
				// Keys are the calendar object ids with member 0x1100, so they can be compared
				// with the entries returned by GetCalendar.
				List<ObjectId> keys = _calendars.Select(cal => new ObjectId(cal.ObjectId, ObjectId.MemberDisplayName)).ToList();
				List<ObjectId> avail = new List<ObjectId>();
				avail.AddRange(oidl.GetCalendar(ObjectId.TypeCalendar));
				avail.AddRange(oidl.GetCalendar(ObjectId.TypeSchedulerReal));
				avail.AddRange(oidl.GetCalendar(ObjectId.TypeSchedulerWord));
				// add missing members
				if (!service)
				{
					foreach (ObjectId obj in avail.Where(obj => !keys.Contains(obj)))
					{
						keys.Add(obj);
						modified = true;
					}
				}
				// remove unnecessary member
				for (int i = 0; i < keys.Count; i++)
				{
					if (!avail.Contains(keys[i]))
					{
						keys.RemoveAt(i);
						i--;
						modified = true;
					}
				}
				// rebuild list of member
				if (modified)
				{
					List<CalendarData.Calendar> calendars = new List<Calendar>();
					List<CalendarData.Calendar> oldcal = _calendars.ToList();
					foreach (ObjectId key in keys)
					{
						// Member 0xFFFF gives the calendar id back from the 0x1100 key; IndexOf
						// matches it through Calendar.Equals, which compares only ObjectId.
						CalendarData.Calendar cal = new CalendarData.Calendar(new ObjectId(key, 0xFFFF));
						int pos = oldcal.IndexOf(cal);
						if (0 <= pos)
							cal = oldcal[pos];
						calendars.Add(cal);
					}
					_calendars.Clear();
					_calendars.AddRange(calendars);
				}
			}
			// Names are refreshed on every call, even when the list did not change; a calendar
			// without a display name keeps its old names and flag.
			foreach (CalendarData.Calendar cal in _calendars)
			{
				string memberName = Objects.GetDisplayName(cal.ObjectId, oidl, oida);
				if (!string.IsNullOrEmpty(memberName))
				{
					cal.DisplayName = memberName;
					cal.InstanceName = Objects.GetObjectName(cal.ObjectId, ObjectId.MemberInstanceName, oidl, oida);
					cal.IsCalendar = oidl.Contains(new ObjectId(cal.ObjectId, 0x215));
				}
			}
			// Only true when calendars were added or removed; a change to names alone is not
			// reported.
			return modified;
		}

		/// <summary>
		/// load, check and save to file
		/// </summary>
		/// <param name="folder">*.dat and *.ini folder</param>
		/// <param name="oida">mapping data object from cloud</param>
		public static void CheckFile(string folder, Objects.ObjectInstanceData oida)
		{
			CalendarData calendarData = new CalendarData();
			calendarData.Load(folder);

			// The same data is passed for both sources, and the file is rewritten only when
			// calendars were added or removed.
			if (calendarData.Check(oida, oida, false))
				calendarData.Save(folder);
		}
		#endregion // ObjectInstanceData

		#region MappingData
		/// <summary>
		/// write mapping data
		/// </summary>
		/// <param name="tw">totally shared memory</param>
		internal void WriteMappingData(System.IO.TextWriter tw)
		{
			// Only calendars with MappingCloud set become rows; a missing mapcloud attribute
			// counts as set because the field defaults to true.
			List<Mapping.Data> list = _calendars.Where(cal => cal.MappingCloud).Select(cal => new Mapping.Data(cal.ObjectId, cal.SecurityLevelRead, cal.SecurityLevelWrite)).ToList();
			Mapping.Data.WriteMappingData(list, tw, "Calendar");
		}
		/// <summary>
		/// save GenericCloud.csv
		/// </summary>
		/// <param name="folder">folder for data files</param>
		public static void SaveMappingFile(string folder)
		{
			CalendarData calendarData = new CalendarData();
			calendarData.Load(folder);

			string filename = Path.Combine(folder, "GenericCloud.csv");
			// The file is opened for appending with UTF-16 encoding, so calendar rows are added
			// after rows already in the file.
			using (StreamWriter stream = new StreamWriter(filename, true, System.Text.Encoding.Unicode))
				calendarData.WriteMappingData(stream);
		}
		#endregion // MappingData

	}
}
