/*
 * Converts between .NET DateTime values and packed 32-bit date, time and week-of-month values,
 * where each byte holds one field and 0xFF in a byte means "any value". The nested Date, Time and
 * Week classes unpack a uint into byte fields and pack them back. The static methods turn those
 * fields into DateTime values, test a DateTime against a single date, a date range or a week
 * pattern, and render them as culture-aware strings. The Fill methods build value/label lists
 * whose numeric values use the same byte codes as the packed fields. A last group converts OLE
 * Automation dates to and from seconds counted from the start of 1970, applying the local UTC
 * offset.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace EvveDex
{
    public static class TimeConvert
    {
	    #region Extension methods

	    /// <summary>
	    /// Packs hour, minute, second and hundredths of a second into one uint through
	    /// Time.Get(DateTime).
	    /// </summary>
	    public static uint ToTimeBacNet(this DateTime time)
	    {
		    return Time.Get(time);
	    }

	    /// <summary>
	    /// Passing false makes the day-of-week byte hold the real weekday (1 to 7) rather than the
	    /// 0xFF wildcard.
	    /// </summary>
	    public static uint ToDateBacNet(this DateTime date)
	    {
		    return Date.Get(date, false);
	    }

	    #endregion

	    #region BACnet date and time types

	    /// <summary>
	    /// Maps between System.DayOfWeek (Sunday = 0) and the byte numbering used in the packed
	    /// values (Monday = 1 to Sunday = 7).
	    /// </summary>
	    public class DayOfWeek
	    {
		    public static byte Get(System.DayOfWeek dow)
		    {
			    // Only Sunday changes number, 0 becoming 7; Monday to Saturday keep their values 1
			    // to 6.
			    return dow == System.DayOfWeek.Sunday ? (byte) 7 : (byte) dow;
		    }

		    public static System.DayOfWeek Get(byte dow)
		    {
			    // The reverse of the mapping above: 7 returns Sunday and any other byte is cast
			    // directly, so 0xFF is cast as is rather than being mapped to a weekday.
			    return 7 == dow ? System.DayOfWeek.Sunday : (System.DayOfWeek) dow;
		    }

		    public static int Compare(byte dow, System.DayOfWeek dowsys)
		    {
			    var dows = Get(dowsys);
			    // A signed difference in Monday-first order, for example Monday (1) against a
			    // system Sunday (7) gives -6, so a negative result means dow comes earlier in the
			    // week.
			    return dow - dows;
		    }
	    }

	    /// <summary>
	    /// Packed layout, low byte first: year minus 1900, month, day, day of week. Example: year
	    /// 2024, month 3, day 15, a Friday gives 124 = 0x7C, 0x03, 0x0F, 0x05 and packs to
	    /// 0x050F037C.
	    /// </summary>
	    public class Date
	    {
		    /// <summary>
		    /// Each field starts at 0xFF, which the IsValid methods and the Check methods treat as
		    /// a wildcard.
		    /// </summary>
		    private byte _year = 0xFF;
		    private byte _mon = 0xFF;
		    private byte _day = 0xFF;
		    private byte _dow = 0xFF;

		    public Date(uint date)
		    {
			    // With uint.MaxValue the fields keep their 0xFF defaults, so every field is a
			    // wildcard.
			    if (date != uint.MaxValue)
				    Set(date);
		    }

		    public Date(byte year, byte month, byte day, byte dow)
		    {
			    _year = year;
			    _mon = month;
			    _day = day;
			    _dow = dow;
		    }

		    public Date(DateTime date, bool dowwc)
		    {
			    // Convert.ToByte throws OverflowException unless the year lies in 1900 to 2155,
			    // the range one byte can hold after subtracting 1900.
			    _year = Convert.ToByte(date.Year - 1900);
			    _mon = Convert.ToByte(date.Month);
			    _day = Convert.ToByte(date.Day);
			    _dow = dowwc ? (byte) 0xFF : TimeConvert.DayOfWeek.Get(date.DayOfWeek);
		    }

		    public void Set(uint date)
		    {
			    // Each field is masked to one byte before the conversion, so Convert.ToByte cannot
			    // overflow here.
			    _year = Convert.ToByte(date & 0x000000FF);
			    _mon = Convert.ToByte((date >> 8) & 0x000000FF);
			    _day = Convert.ToByte((date >> 16) & 0x000000FF);
			    _dow = Convert.ToByte((date >> 24) & 0x000000FF);
		    }

		    public uint Get()
		    {
			    return Get(_year, _mon, _day, _dow);
		    }

		    public static uint Get(byte year, byte month, byte day, byte dow)
		    {
			    var y = Convert.ToUInt32(year);
			    var m = Convert.ToUInt32(month) << 8;
			    var d = Convert.ToUInt32(day) << 16;
			    var t = Convert.ToUInt32(dow) << 24;
			    return y | m | d | t;
		    }

		    public static uint Get(DateTime date, bool dowwc)
		    {
			    var dow = dowwc ? (byte) 0xFF : TimeConvert.DayOfWeek.Get(date.DayOfWeek);
			    return Get(Convert.ToByte(date.Year - 1900), Convert.ToByte(date.Month), Convert.ToByte(date.Day), dow);
		    }

		    public static bool Equals(Date x, Date y)
		    {
			    // Compares the packed values, so a wildcard field matches only the same wildcard
			    // field and not a concrete value.
			    return x.Get() == y.Get();
		    }

		    #region Properties

		    public byte Year { get { return _year; } }
		    public byte Month { get { return _mon; } }
		    public byte Day { get { return _day; } }
		    public byte DayOfWeek { get { return _dow; } }

		    /// <summary>
		    /// Adds 1900 without checking for the wildcard, so a wildcard year reads as 2155 here;
		    /// callers check IsValidYear first.
		    /// </summary>
		    public int YearFull { get { return _year + 1900; } }

		    public System.DayOfWeek DayOfWeekSystem
		    {
			    get
			    {
				    return EvveDex.TimeConvert.DayOfWeek.Get(_dow);
			    }
			    set
			    {
				    _dow = EvveDex.TimeConvert.DayOfWeek.Get(value);
			    }
		    }

		    /// <summary>
		    /// Passes the raw bytes to the DateTime constructor, which throws
		    /// ArgumentOutOfRangeException when any field, including a 0xFF wildcard, is outside
		    /// the calendar range.
		    /// </summary>
		    public System.DateTime DateTime { get { return new System.DateTime(_year + 1900, _mon, _day); } }

		    #endregion

		    #region IsValid

		    public bool IsValidYear()
		    {
			    return _year != 0xFF;
		    }

		    public bool IsValidMonth()
		    {
			    return _mon != 0xFF;
		    }

		    public bool IsValidDay()
		    {
			    return _day != 0xFF;
		    }

		    public bool IsValidDayOfWeek()
		    {
			    return _dow != 0xFF;
		    }
		    #endregion
	    }

	    /// <summary>
	    /// Packed layout, low byte first: hour, minute, second, hundredths of a second. Example:
	    /// 13:45:30.250 gives 0x0D, 0x2D, 0x1E, 0x19 and packs to 0x191E2D0D.
	    /// </summary>
	    public class Time
	    {
		    private byte _hour = 0xFF;
		    private byte _min = 0xFF;
		    private byte _sec = 0xFF;
		    private byte _cms = 0xFF;

		    public Time(uint time)
		    {
			    if (time != uint.MaxValue)
				    Set(time);
		    }

		    public Time(byte hour, byte minute, byte second, byte cms)
		    {
			    _hour = hour;
			    _min = minute;
			    _sec = second;
			    _cms = cms;
		    }

		    public Time(DateTime time)
		    {
			    _hour = Convert.ToByte(time.Hour);
			    _min = Convert.ToByte(time.Minute);
			    _sec = Convert.ToByte(time.Second);
			    // Integer division drops the last millisecond digit, so 999 ms becomes 99
			    // hundredths and 5 ms becomes 0.
			    _cms = Convert.ToByte(time.Millisecond / 10);
		    }

		    public void Set(uint time)
		    {
			    _hour = Convert.ToByte(time & 0x000000FF);
			    _min = Convert.ToByte((time >> 8) & 0x000000FF);
			    _sec = Convert.ToByte((time >> 16) & 0x000000FF);
			    _cms = Convert.ToByte((time >> 24) & 0x000000FF);
		    }

		    public uint Get()
		    {
			    return Get(_hour, _min, _sec, _cms);
		    }

		    public static uint Get(byte hour, byte minute, byte second, byte cms)
		    {
			    var h = Convert.ToUInt32(hour);
			    var m = Convert.ToUInt32(minute) << 8;
			    var s = Convert.ToUInt32(second) << 16;
			    var d = Convert.ToUInt32(cms) << 24;
			    return h | m | s | d;
		    }

		    public static uint Get(DateTime time)
		    {
			    return Get(Convert.ToByte(time.Hour), Convert.ToByte(time.Minute), Convert.ToByte(time.Second), Convert.ToByte(time.Millisecond / 10));
		    }

		    public static bool Equals(Time x, Time y)
		    {
			    return x.Get() == y.Get();
		    }

		    #region Properties

		    public byte Hour { get { return _hour; } }
		    public byte Minute { get { return _min; } }
		    public byte Second { get { return _sec; } }
		    public byte CentiMilliSecond { get { return _cms; } }

		    #endregion

		    #region IsValid

		    public bool IsValidHour()
		    {
			    return _hour != 0xFF;
		    }

		    public bool IsValidMinute()
		    {
			    return _min != 0xFF;
		    }

		    public bool IsValidSecond()
		    {
			    return _sec != 0xFF;
		    }

		    public bool IsValidCentiMilliSecond()
		    {
			    return _cms != 0xFF;
		    }

		    #endregion
	    }

	    /// <summary>
	    /// Packed layout, low byte first: month, week of month, day of week; Get always writes 0xFF
	    /// into the top byte and Set ignores it.
	    /// </summary>
	    public class Week
	    {
		    private byte _mon = 0xFF;
		    private byte _week = 0xFF;
		    private byte _dow = 0xFF;

		    public Week(uint week)
		    {
			    // Unlike Date and Time there is no uint.MaxValue test, but Set on that value also
			    // leaves every field at 0xFF.
			    Set(week);
		    }

		    public Week(byte month, byte week, byte dow)
		    {
			    _mon = month;
			    _week = week;
			    _dow = dow;
		    }

		    public void Set(uint week)
		    {
			    _mon = Convert.ToByte(week & 0x000000FF);
			    _week = Convert.ToByte((week >> 8) & 0x000000FF);
			    _dow = Convert.ToByte((week >> 16) & 0x000000FF);
		    }

		    public uint Get()
		    {
			    return Get(_mon, _week, _dow);
		    }

		    public static uint Get(byte month, byte week, byte dow)
		    {
			    var y = Convert.ToUInt32(month);
			    var m = Convert.ToUInt32(week) << 8;
			    var d = Convert.ToUInt32(dow) << 16;
			    // The top byte is fixed at 0xFF, so two Weeks with equal fields always pack to the
			    // same value.
			    var t = Convert.ToUInt32(0xFF) << 24;
			    return y | m | d | t;
		    }

		    #region Properties

		    public byte Month { get { return _mon; } }
		    public byte WeekOfMonth { get { return _week; } }
		    public byte DayOfWeek { get { return _dow; } }

		    public System.DayOfWeek DayOfWeekSystem
		    {
			    get
			    {
				    return EvveDex.TimeConvert.DayOfWeek.Get(_dow);
			    }
			    set
			    {
				    _dow = EvveDex.TimeConvert.DayOfWeek.Get(value);
			    }
		    }

		    #endregion

		    #region IsValid

		    public bool IsValidMonth()
		    {
			    return _mon != 0xFF;
		    }

		    public bool IsValidWeekOfMonth()
		    {
			    return _week != 0xFF;
		    }

		    public bool IsValidDayOfWeek()
		    {
			    return _dow != 0xFF;
		    }
		    #endregion
	    }

	    #endregion

	    #region Convert BACnet to DateTime

	    /// <summary>
	    /// Combines a packed time and a packed date into one DateTime; when either value is
	    /// entirely wildcard, DateTime.MaxValue is returned instead.
	    /// </summary>
	    public static DateTime Build(uint uTime, uint uDate)
	    {
		    if (uTime == uint.MaxValue || uDate == uint.MaxValue)
		    {
			    return DateTime.MaxValue;
		    }

		    var t = new Time(uTime);
		    var d = new Date(uDate);
		    // Hundredths are multiplied back to milliseconds, so 25 hundredths become 250 ms. A
		    // single 0xFF field inside a non-MaxValue input reaches the constructor unchanged and
		    // makes it throw.
		    return new DateTime(d.Year + 1900, d.Month, d.Day, t.Hour, t.Minute, t.Second, t.CentiMilliSecond * 10);
	    }

	    #endregion
	    #region Compare

	    /// <summary>
	    /// Returns true when dt fits every non-wildcard field of date. Month 13 and 14 match odd
	    /// and even months; day 32 matches the last day of the month, and 33 and 34 match odd and
	    /// even days.
	    /// </summary>
	    public static bool CheckDate(Date date, DateTime dt)
	    {
		    var y = dt.Year;
		    var m = dt.Month;
		    var d = dt.Day;
		    var dow = dt.DayOfWeek;

		    if (date.IsValidYear() && y != date.YearFull) return false;

		    if (date.IsValidMonth())
		    {
			    switch (date.Month)
			    {
				    // Tests the low bit of the month, so 13 accepts months 1, 3, 5 and so on, and
				    // 14 accepts 2, 4, 6 and so on.
				    case 13:
					    if ((m & 0x01) == 0) return false;
					    break;
				    case 14:
					    if ((m & 0x01) > 0) return false;
					    break;
				    default:
					    if (date.Month != m) return false;
					    break;
			    }
		    }
		    if (date.IsValidDay())
		    {
			    switch (date.Day)
			    {
				    // For the last-day code the month length comes from the pattern's own year and
				    // month where they are concrete, otherwise from dt. Example: wildcard month,
				    // year 2024, dt on day 29 of month 2 gives DaysInMonth(2024, 2) = 29, a match.
				    case 32:
					    var yr = date.IsValidYear() ? date.YearFull : y;
					    var mr = date.IsValidMonth() ? date.Month : m;
					    switch (mr)
					    {
						    case 13:
							    // When the pattern month is odd or even, the month length is taken
							    // from dt's own year and month.
							    if ((m & 0x01) == 0)
							    {
								    return false;
							    }
							    var last1 = DateTime.DaysInMonth(y, m);
							    if (d != last1)
							    {
								    return false;
							    }
							    break;
						    case 14:
							    if ((m & 0x01) > 0)
							    {
								    return false;
							    }
							    var last2 = DateTime.DaysInMonth(y, m);
							    if (d != last2)
							    {
								    return false;
							    }
							    break;
						    default:
							    if (mr < 1 || mr > 12)
							    {
								    return false;
							    }
							    var last = DateTime.DaysInMonth(yr, mr);
							    if (d != last)
								    return false;
							    break;
					    }
					    break;
				    // These test the low bit of dt's day: 33 accepts days 1, 3, 5 and so on, and
				    // 34 accepts days 2, 4, 6 and so on.
				    case 33:
					    if ((d & 0x01) == 0) return false;
					    break;
				    case 34:
					    if ((d & 0x01) > 0) return false;
					    break;
				    default:
					    if (d != date.Day) return false;
					    break;
			    }
		    }
		    // Uses the Monday = 1 to Sunday = 7 numbering, so the pattern byte must equal dt's
		    // weekday after mapping.
		    if (date.IsValidDayOfWeek() && DayOfWeek.Compare(date.DayOfWeek, dow) != 0)
			    return false;

		    return true;
	    }

	    /// <summary>
	    /// Returns true when dt lies between date1 (lower bound) and date2 (upper bound), both
	    /// inclusive, comparing year, then month, then day, then day of week. Wildcard fields
	    /// impose no limit.
	    /// </summary>
	    public static bool CheckDateRange(Date date1, Date date2, DateTime dt)
	    {
		    var y = dt.Year;
		    var m = dt.Month;
		    var d = dt.Day;
		    var dow = dt.DayOfWeek;

		    // chk1 stays true while dt equals date1 on every field compared so far, so smaller
		    // fields must still be tested against date1; chk2 does the same for date2. Once dt
		    // lies strictly inside a bound at a larger field, the smaller fields of that bound are
		    // skipped.
		    var chk1 = true;
		    var chk2 = true;

		    // Year
		    if (date1.IsValidYear())
		    {
			    if (y < date1.YearFull)
			    {
				    return false;
			    }
			    if (y > date1.YearFull)
			    {
				    chk1 = false;
			    }
		    }
		    if (date2.IsValidYear())
		    {
			    if (y > date2.YearFull)
			    {
				    return false;
			    }
			    if (y < date2.YearFull)
			    {
				    chk2 = false;
			    }
		    }

		    // Month 
		    if (date1.IsValidMonth())
		    {
			    if (chk1)
			    {
				    switch (date1.Month)
				    {
					    case 13:
						    if ((m & 0x01) == 0)
						    {
							    return false;
						    }
						    break;
					    case 14:
						    if ((m & 0x01) > 0)
						    {
							    return false;
						    }
						    break;
					    default:
						    // With a wildcard year and a start month after the end month, the
						    // range wraps over the year end. Example: date1 month 11 day 15, date2
						    // month 2 day 10, dt month 1 day 20: 1 < 2 clears chk1, 1 != 2 clears
						    // chk2, and dt is accepted without any day test.
						    if (!date1.IsValidYear() && date1.Month > date2.Month)
						    {
							    if (m > date1.Month && m <= 12)
							    {
								    chk1 = false;
							    }
							    else if (m < date2.Month)
							    {
								    chk1 = false;
							    }
							    else if (m != date1.Month && m != date2.Month)
							    {
								    return false;
							    }
							    // In a wrapped range, any month other than the end month cannot
							    // sit on date2's day boundary.
							    if (m != date2.Month)
							    {
								    chk2 = false;
							    }
						    }
						    else
						    {
							    if (m < date1.Month)
							    {
								    return false;
							    }
							    if (m > date1.Month)
							    {
								    chk1 = false;
							    }
						    }
						    break;
				    }
			    }
		    }
		    if (date2.IsValidMonth())
		    {
			    if (chk2)
			    {
				    switch (date2.Month)
				    {
					    case 13:
						    if ((m & 0x01) == 0)
						    {
							    return false;
						    }
						    break;
					    case 14:
						    if ((m & 0x01) > 0)
						    {
							    return false;
						    }
						    break;
					    default:
						    if (!date1.IsValidYear() && date1.Month > date2.Month)
						    {
							    if (m < date2.Month)
							    {
								    chk2 = false;
							    }
							    else if (m > date2.Month)
							    {
								    chk2 = false;
							    }
							    else if (m != date1.Month && m != date2.Month)
							    {
								    return false;
							    }
							    // When dt is in the end month of a wrapped range only date2's day
							    // limit applies. Example: with the bounds above and dt month 2 day
							    // 20, chk1 is cleared here and day 20 > 10 then fails the date2
							    // day test.
							    if (m == date2.Month)
							    {
								    chk1 = false;
							    }
						    }
						    else
						    {
							    if (m > date2.Month)
							    {
								    return false;
							    }
							    if (m < date2.Month)
							    {
								    chk2 = false;
							    }
						    }
						    break;
				    }
			    }
		    }

		    // Day - Absolute day
		    if (date1.IsValidDay())
		    {
			    if (chk1)
			    {
				    switch (date1.Day)
				    {
					    case 32:
						    var yr = date1.IsValidYear() ? date1.YearFull : y;
						    var mr = date1.IsValidMonth() ? date1.Month : m;
						    switch (mr)
						    {
							    case 13:
								    {
									    if ((m & 0x01) == 0)
									    {
										    return false;
									    }
									    var last1 = DateTime.DaysInMonth(y, m);
									    if (d != last1)
									    {
										    return false;
									    }
								    }
								    break;
							    case 14:
								    {
									    if ((m & 0x01) > 0)
									    {
										    return false;
									    }
									    var last2 = DateTime.DaysInMonth(y, m);
									    if (d != last2)
									    {
										    return false;
									    }
								    }
								    break;
							    default:
								    {

									    if (mr < 1 || mr > 12)
									    {
										    return false;
									    }
									    var last = DateTime.DaysInMonth(yr, mr);
									    // As a lower bound the last-day code admits only days on
									    // or after the month's last day, which is the last day
									    // itself.
									    if (d < last)
									    {
										    return false;
									    }
								    }
								    break;
						    }
						    break;
					    case 33:
						    if ((d & 0x01) == 0)
						    {
							    return false;
						    }
						    break;
					    case 34:
						    if ((d & 0x01) > 0)
						    {
							    return false;
						    }
						    break;
					    default:
						    if (d < date1.Day)
						    {
							    return false;
						    }
						    // dt's day is strictly after the lower bound or equal to it; in either
						    // case date1's day-of-week limit is not applied afterwards.
						    chk1 = false;
						    break;
				    }
			    }
		    }
		    if (date2.IsValidDay())
		    {
			    if (chk2)
			    {
				    switch (date2.Day)
				    {
					    case 32:
						    var yr = date2.IsValidYear() ? date2.YearFull : y;
						    var mr = date2.IsValidMonth() ? date2.Month : m;
						    switch (mr)
						    {
							    case 13:
								    {
									    if ((m & 0x01) == 0)
									    {
										    return false;
									    }
									    var last1 = DateTime.DaysInMonth(y, m);
									    if (d != last1)
									    {
										    return false;
									    }
								    }
								    break;
							    case 14:
								    {
									    if ((m & 0x01) > 0)
									    {
										    return false;
									    }
									    var last2 = DateTime.DaysInMonth(y, m);
									    if (d != last2)
									    {
										    return false;
									    }
								    }
								    break;
							    default:
								    {

									    if (mr < 1 || mr > 12)
									    {
										    return false;
									    }
									    var last = DateTime.DaysInMonth(yr, mr);
									    // As an upper bound the last-day code rejects only days
									    // after the month's last day, so every day of that month
									    // is within the bound.
									    if (d > last)
									    {
										    return false;
									    }
								    }
								    break;
						    }
						    break;
					    case 33:
						    if ((d & 0x01) == 0)
						    {
							    return false;
						    }
						    break;
					    case 34:
						    if ((d & 0x01) > 0)
						    {
							    return false;
						    }
						    break;
					    default:
						    if (d > date2.Day)
						    {
							    return false;
						    }
						    chk2 = false;
						    break;
				    }
			    }
		    }

		    // Day of Week
		    if (date1.IsValidDayOfWeek())
		    {
			    // On date1's boundary the weekday of dt may not come before date1's weekday in
			    // Monday-first order; on date2's boundary it may not come after.
			    if (chk1 == true && DayOfWeek.Compare(date1.DayOfWeek, dow) > 0)
				    return false;
		    }
		    if (date2.IsValidDayOfWeek())
		    {
			    if (chk2 && DayOfWeek.Compare(date2.DayOfWeek, dow) < 0)
				    return false;
		    }

		    return true;
	    }

	    /// <summary>
	    /// Returns true when dt matches the week pattern: a month (with 13 and 14 meaning odd and
	    /// even months), a week of month 1 to 6 or 0xFF, and a day of week. A week-of-month byte of
	    /// 0 or 7 to 254 always fails.
	    /// </summary>
	    public static bool CheckWeek(Week week, DateTime dt)
	    {
		    var y = dt.Year;
		    var m = dt.Month;
		    var d = dt.Day;
		    var dow = dt.DayOfWeek;

		    // Month
		    if (week.IsValidMonth())
		    {
			    switch (week.Month)
			    {
				    case 13:
					    if ((m & 0x01) == 0) return false;
					    break;
				    case 14:
					    if ((m & 0x01) > 0) return false;
					    break;
				    default:
					    if (week.Month != m) return false;
					    break;
			    }
		    }

		    // Week of Month
		    switch (week.WeekOfMonth)
		    {
			    case 1:
			    case 2:
			    case 3:
			    case 4:
			    case 5:
				    {
					    // Weeks 1 to 5 are fixed 7-day blocks counted from the first day. Example:
					    // week 3 gives nd1 = 15 and nd2 = 21.
					    var nd1 = 1 + ((week.WeekOfMonth - 1) * 7);
					    var nd2 = nd1 + 6;
					    if (d < nd1 || d > nd2)
						    return false;
				    }
				    break;
			    case 6:
				    {
						   // Last
					    if (m > 12 || m < 1)
							    return false;

					    var last = DateTime.DaysInMonth(y, m);
					    var dtLast = new DateTime(y, m, last);
					    var dwLast = DayOfWeek.Get(dtLast.DayOfWeek);
					    // Finds the Monday of the month's last week, and steps back a week when
					    // dt's weekday falls after the last day's weekday. Example: a 29-day month
					    // ending on a Thursday (4) gives 29 - 3 = 26; for a Friday (5) the start
					    // becomes 19, so the range is 19 to 29.
					    var lastweek = last - (dwLast - 1);
					    var currdow = DayOfWeek.Get(dow);
					    if (dwLast < currdow)
					    {
						    lastweek = lastweek - 7;
					    }
					    if (d < lastweek || d > last)
							    return false;
				    }
				    break;
			    // A wildcard week of month leaves only the month and day-of-week tests.
			    case 0xFF:
				    // Any
				    break;
			    default:
				    // Invalid WeekOfMonth
				    return false;
		    }

		    // Day of Week
		    if (week.IsValidDayOfWeek() && DayOfWeek.Compare(week.DayOfWeek, dow) != 0)
			    return false;

		    return true;
	    }

	    #endregion

	    #region Get BACnet String

	    /// <summary>
	    /// Display labels: the wildcard text, the last-day label at day index 32, the week-of-month
	    /// labels for values 1 to 6, and the odd and even month labels at month indexes 13 and 14.
	    /// </summary>
	    internal const string BacNetWildcard = "Any";
	    internal const string BacNetDay = "Last";
	    internal const string BacNetWeekShort = "1st,2nd,3rd,4th,5th,last";
	    internal const string BacNetWeekLong = "first,second,third,fourth,fifth,last";
	    internal const string BacNetMonth = "Odd,Evn";

	    public static string GetBacNetTime(uint uTime)
	    {
		    if (uTime == uint.MaxValue)
		    {
			    return BacNetWildcard;
		    }
		    var t = new Time(uTime);
		    // Each token is replaced with a two-digit number or the wildcard text; hundredths are
		    // not shown. Example: 0x191E2D0D becomes "13:45:30".
		    var ret = "HH:mm:ss";
		    ret = ret.Replace("HH", t.IsValidHour() ? t.Hour.ToString("D02") : BacNetWildcard);
		    ret = ret.Replace("mm", t.IsValidMinute() ? t.Minute.ToString("D02") : BacNetWildcard);
		    ret = ret.Replace("ss", t.IsValidSecond() ? t.Second.ToString("D02") : BacNetWildcard);
		    return ret;
	    }

	    public static string GetBacNetDate(uint uDate, bool fullMonth = false)
	    {
		    if (uDate == uint.MaxValue)
		    {
			    return BacNetWildcard;
		    }

		    var date = new Date(uDate);
		    var ci = CultureInfo.CurrentCulture;
		    var dtf = ci.DateTimeFormat;

		    var dow = date.DayOfWeekSystem;
		    var dows = date.IsValidDayOfWeek() ? dtf.GetShortestDayName(dow) : BacNetWildcard;
		    var sdf = dtf.ShortDatePattern;

		    var dy = CreateDay(date.Day);
		    // The day token in the culture's short date pattern is replaced by the number, "Last"
		    // or "Any". Example: with the pattern M/d/yyyy, day 15 gives "M/15/yyyy".
		    sdf = sdf.Replace(sdf.Contains("dd") ? "dd" : "d", dy);

		    var mon = CreateMonth(date.Month, dtf, fullMonth);
		    sdf = sdf.Replace(sdf.Contains("MM") ? "MM" : "M", mon);
		    sdf = sdf.Replace("yyyy", date.IsValidYear() ? date.YearFull.ToString("D04") : BacNetWildcard);

		    // Continuing the example, month 3 and year 124 give "Mar/15/2024", prefixed by the
		    // culture's shortest name for the weekday and a comma.
		    return dows + ',' + sdf;
	    }

	    public static string GetBacNetWeek(uint uWeek, bool fullMonth = false)
	    {
		    if (uWeek == uint.MaxValue)
		    {
			    return BacNetWildcard;
		    }

		    // Splitting gives six labels, so week values 1 to 6 map to indexes 0 to 5; any other
		    // value, including 0xFF, shows the wildcard.
		    var weeks = BacNetWeekShort.Split(',');

		    var week = new Week(uWeek);
		    var ci = CultureInfo.CurrentCulture;
		    var dtf = ci.DateTimeFormat;

		    var dow = week.DayOfWeekSystem;
		    var dows = week.IsValidDayOfWeek() ? dtf.GetShortestDayName(dow) : BacNetWildcard;
		    var day = BacNetWildcard;
		    if (week.IsValidWeekOfMonth() && week.WeekOfMonth > 0 && week.WeekOfMonth <= weeks.Length)
		    {
			    // The result reads week label, weekday, month, for example "last," followed by the
			    // weekday name and the month name.
			    day = weeks[week.WeekOfMonth - 1];
		    }

		    var mon = CreateMonth(week.Month, dtf, fullMonth);

		    return day + ',' + dows + ',' + mon;
	    }

	    #endregion

	    #region FillList

	    /// <summary>
	    /// With the wildcard, index 0 is "Any", indexes 1 to 12 are the culture's month names and
	    /// 13 and 14 are "Odd" and "Evn", so index equals the month byte. MonthNames has a 13th
	    /// entry that is not used.
	    /// </summary>
	    private static IList<string> CreateMonthList(DateTimeFormatInfo dtf, bool bFullMonth, bool haswc)
	    {
		    var lst = new List<string>(15);
		    if (haswc)
		    {
			    lst.Add(BacNetWildcard);
		    }
		    var mon = dtf.MonthNames;
		    for (var i = 0; i < 12; i++)
		    {
			    var m = mon[i];
			    // Without bFullMonth each name is cut to its first three characters, for example
			    // "March" to "Mar"; shorter names are kept whole.
			    lst.Add(bFullMonth || m.Length <= 3 ? m : m.Substring(0, 3));
		    }
		    lst.AddRange(BacNetMonth.Split(','));

		    return lst;
	    }

	    private static string CreateMonth(byte byMon, DateTimeFormatInfo dtf, bool bFullMonth)
	    {
		    var lst = CreateMonthList(dtf, bFullMonth, true);
		    // Out-of-range bytes fall back to index 0, so a wildcard month (0xFF = 255) and a
		    // month of 0 both show "Any".
		    return lst[byMon < lst.Count ? byMon : 0];
	    }

		private static IList<string> CreateDayList(bool haswc)
		{
			var lst = new List<string>(34);
			if (haswc)
			{
				lst.Add(BacNetWildcard);
			}
			for (var i = 1; i <= 31; i++)
			{
				lst.Add(i.ToString());
			}
			// With the wildcard, index 0 is "Any", indexes 1 to 31 are the day numbers and index
			// 32 is "Last", matching the last-day code used in the Check methods.
			lst.AddRange(BacNetDay.Split(','));
			return lst;
		}

	    private static string CreateDay(byte byDay)
	    {
		    var lst = CreateDayList(true);
		    // Days 0 and 33 to 255, including the 0xFF wildcard, fall back to "Any", so the odd
		    // and even day codes 33 and 34 also display as "Any".
		    return lst[byDay < lst.Count ? byDay : 0];
	    }

	    /// <summary>
	    /// Item values follow the Monday = 1 to Sunday = 7 numbering of TimeConvert.DayOfWeek, so a
	    /// selected value can be stored directly in a packed day-of-week byte.
	    /// </summary>
	    public static List<ListItem> FillDow(DateTimeFormatInfo dtf, bool haswc)
	    {
		    var lst = new List<ListItem>(8);
		    if (haswc)
		    {
			    lst.Add(new ListItem((byte) 0xFF, BacNetWildcard));
		    }
		    lst.Add(new ListItem((byte) 1, dtf.GetShortestDayName(System.DayOfWeek.Monday)));
		    lst.Add(new ListItem((byte) 2, dtf.GetShortestDayName(System.DayOfWeek.Tuesday)));
		    lst.Add(new ListItem((byte) 3, dtf.GetShortestDayName(System.DayOfWeek.Wednesday)));
		    lst.Add(new ListItem((byte) 4, dtf.GetShortestDayName(System.DayOfWeek.Thursday)));
		    lst.Add(new ListItem((byte) 5, dtf.GetShortestDayName(System.DayOfWeek.Friday)));
		    lst.Add(new ListItem((byte) 6, dtf.GetShortestDayName(System.DayOfWeek.Saturday)));
		    lst.Add(new ListItem((byte) 7, dtf.GetShortestDayName(System.DayOfWeek.Sunday)));
		    return lst;
	    }

	    public static List<ListItem> FillFullDow(DateTimeFormatInfo dtf, bool haswc)
	    {
		    var lst = new List<ListItem>(8);
		    if (haswc)
		    {
			    lst.Add(new ListItem((byte) 0xFF, BacNetWildcard));
		    }
		    // DayNames starts with Sunday at index 0, so index 0 is given value 7 and indexes 1 to
		    // 6 keep their values.
		    var days = dtf.DayNames;
		    lst.Add(new ListItem((byte) 1, days[1]));
		    lst.Add(new ListItem((byte) 2, days[2]));
		    lst.Add(new ListItem((byte) 3, days[3]));
		    lst.Add(new ListItem((byte) 4, days[4]));
		    lst.Add(new ListItem((byte) 5, days[5]));
		    lst.Add(new ListItem((byte) 6, days[6]));
		    lst.Add(new ListItem((byte) 7, days[0]));
		    return lst;
	    }

	    public static List<ListItem> FillHour(bool haswc)
	    {
		    var lst = new List<ListItem>(25);
		    if (haswc)
		    {
			    lst.Add(new ListItem((byte) 0xFF, BacNetWildcard));
		    }
		    for (byte i = 0; i < 24; i++)
		    {
			    // The format pads to a width of two with a leading space, so 5 shows as " 5" and
			    // not "05".
			    lst.Add(new ListItem(i, string.Format("{0,2:D}", i)));
		    }
		    return lst;
	    }

	    public static List<ListItem> FillMinute(bool haswc)
	    {
		    var lst = new List<ListItem>(61);
		    if (haswc)
		    {
			    lst.Add(new ListItem((byte) 0xFF, BacNetWildcard));
		    }
		    for (byte i = 0; i < 60; i++)
		    {
			    lst.Add(new ListItem(i, string.Format("{0,2:D}", i)));
		    }
		    return lst;
	    }

	    public static List<ListItem> FillSeconds(bool haswc)
	    {
		    var lst = new List<ListItem>(61);
		    if (haswc)
		    {
			    lst.Add(new ListItem((byte) 0xFF, BacNetWildcard));
		    }
		    for (byte i = 0; i < 60; i++)
		    {
			    lst.Add(new ListItem(i, string.Format("{0,2:D}", i)));
		    }
		    return lst;
	    }

	    public static List<ListItem> FillDay(bool haswc)
	    {
		    var lst = new List<ListItem>(40);
		    var day = CreateDayList(haswc);
		    if (haswc)
		    {
			    lst.Add(new ListItem((byte) 0xFF, BacNetWildcard));
			    // Index 0 of the list holds "Any" and is replaced by the 0xFF item, so values 1 to
			    // 32 line up with the day codes, 32 labelled "Last".
			    for (var i = 1; i < day.Count; i++)
			    {
				    lst.Add(new ListItem((byte) i, day[i]));
			    }
		    }
		    else
		    {
			    // Without the wildcard the list starts at day 1, so index i gets value i + 1,
			    // giving 1 to 31 plus 32 for "Last".
			    lst.AddRange(day.Select((t, i) => new ListItem((byte) (i + 1), t)));
		    }
		    return lst;
	    }

	    public static List<ListItem> FillMonth(DateTimeFormatInfo dtf, bool bFullMonth, bool haswc)
	    {
		    var lst = new List<ListItem>(20);
		    var mon = CreateMonthList(dtf, bFullMonth, haswc);
		    if (haswc)
		    {
			    lst.Add(new ListItem((byte) 0xFF, mon[0]));
			    // Same mapping as FillDay: values 1 to 12 are months and 13 and 14 are the odd and
			    // even month codes.
			    for (var i = 1; i < mon.Count; i++)
			    {
				    lst.Add(new ListItem((byte) i, mon[i]));
			    }
		    }
		    else
		    {
			    lst.AddRange(mon.Select((t, i) => new ListItem((byte) (i + 1), t)));
		    }
		    return lst;
	    }

	    public static List<ListItem> FillYear(bool haswc)
	    {
		    var lst = new List<ListItem>(255);
		    if (haswc)
		    {
			    lst.Add(new ListItem((byte) 0xFF, BacNetWildcard));
		    }
		    // Bytes 100 to 254 give years 2000 to 2154; 255 is left out because it is the wildcard
		    // code.
		    for (byte b = 100; b < 255; b++)
		    {
			    var y = 1900 + b;
			    lst.Add(new ListItem(b, y.ToString(CultureInfo.InvariantCulture)));
		    }
		    return lst;
	    }

	    public static List<ListItem> FillWeek(DateTimeFormatInfo dtf, bool bLong, bool haswc)
	    {
		    var lst = new List<ListItem>(10);
		    if (haswc)
		    {
			    lst.Add(new ListItem((byte) 0xFF, BacNetWildcard));
		    }
		    var week = bLong ? BacNetWeekLong : BacNetWeekShort;
		    var weeks = week.Split(',');
		    // Values 1 to 6 match the week-of-month codes that CheckWeek and GetBacNetWeek accept,
		    // 6 meaning the last week.
		    lst.AddRange(weeks.Select((t, w) => new ListItem((byte) (w + 1), t)));
		    return lst;
	    }

	    #endregion

	    #region OleTime <-> TvTime convert

	    /// <summary>
	    /// Returns the local UTC offset at the given OLE date as a fraction of a day, for example
	    /// +2 hours is 72,000,000,000 ticks / 864,000,000,000 = 0.08333.
	    /// </summary>
	    public static double OleUtcOffset(double time)
	    {
		    var dt = DateTime.FromOADate(time);
		    var offset = TimeZone.CurrentTimeZone.GetUtcOffset(dt);
		    var ticks = (double)offset.Ticks;
		    return ticks / TimeSpan.TicksPerDay;
	    }

	    private static double _OleTimeToTvTime(double time)
	    {
		    // 25569 is the day count of the OLE Automation date at the start of 1970, so
		    // subtracting it and multiplying by 86400 gives seconds since then.
		    const double daycount1970 = 25569;
		    const double secsPerDay = 86400;

		    var daycount = time - daycount1970;
		    return daycount*secsPerDay;
	    }

	    /// <summary>
	    /// OleTime to TV time 
	    /// </summary>
		public static double OleTimeToTvTime(double time)
		{	
			var offset = OleUtcOffset(time);
			// Subtracting the offset turns a local OLE date into UTC before scaling. Example:
			// 25569.5 with a +1 hour offset (0.041667) gives 25569.458333 and then 39600 seconds.
			time -= offset;
			return _OleTimeToTvTime(time);
		}

	    private static double _TvTimeToOleTime(double time)
	    {
		    const double daycount1970 = 25569;
		    const double secsPerDay = 86400;

		    var daycount = time/secsPerDay;
		    return daycount + daycount1970;
	    }

		public static double TvTimeToOleTime(double time)
	    {
		    time = _TvTimeToOleTime(time);
	        // The offset is looked up at the OLE date produced from the seconds value and then
	        // added, reversing OleTimeToTvTime.
	        var offset = OleUtcOffset(time);
	        time += offset;
		    return time;
	    }

	    #endregion
    }
}
