/*
 * Parsing and formatting helpers for numeric text, checksums, object identifiers and packed times.
 * ConvertString turns user text into numbers, reading hex when the text begins with 0 or 0x and
 * decimal otherwise. ObjectId parses and builds identifier strings made of a type, an address or
 * quoted name, and an optional member id; it uses ConvertString for the numbers and CheckSum to
 * hash address parts that are not numeric. TimeConvert unpacks byte-packed date and time values
 * and converts between DateTime, OLE dates and seconds counted from the 25569-day offset.
 */
using System;
using System.Text.RegularExpressions;

namespace QuanoZa
{
    #region ConvertString Class

    public class ConvertString
    {
        #region Public Methods

        /// <summary>
        /// Convert user input string to type int. It's allow to input decimal string and hex-string numeric.
        /// </summary>
        /// <param name="strValue">Input string</param>
        /// <param name="iDefault">Default value, if string is uncorrect</param>
        /// <returns>Converted int</returns>
        public static int ToInt(string strValue, int iDefault)
        {
            int iReturn = iDefault;

            // The hex form needs a leading 0, an optional x and 1 to 8 hex digits, matched only at
            // the start, so trailing text is ignored. For example, "0x1F" gives 31 and "012" gives
            // 18, because a leading zero also selects hex. A lone "0" falls through to the decimal
            // branch.
            Match m = Regex.Match(strValue, @"^0x?[0-9a-fA-F]{1,8}");
            if (m.Success)
            {
                // Eight hex digits can exceed int.MaxValue, and Convert then wraps around, so
                // "0xFFFFFFFF" gives -1.
                iReturn = Convert.ToInt32(m.Value, 16);
            }
            else
            {
                // This is the decimal fallback, with an optional sign. A value outside the int
                // range makes Convert.ToInt32 throw OverflowException, which propagates to the
                // caller. Text that matches neither pattern returns iDefault.
                m = Regex.Match(strValue, @"^[-+]?[0-9]+");
                if (m.Success)
                {
                    iReturn = Convert.ToInt32(m.Value);
                }
            }

            return iReturn;
        }

        public static int ToInt(string strValue)
        {
            return ConvertString.ToInt(strValue, 0);
        }

        /// <summary>
        /// Same rules as ToInt, except that the decimal form allows only a '+' sign, so "-5"
        /// matches neither pattern and returns uDefault.
        /// </summary>
        public static uint ToUInt(string strValue, uint uDefault)
        {
            uint uReturn = uDefault;

            Match m = Regex.Match(strValue, @"^0x?[0-9a-fA-F]{1,8}");
            if (m.Success)
            {
                uReturn = Convert.ToUInt32(m.Value, 16);
            }
            else
            {
                m = Regex.Match(strValue, @"^[+]?[0-9]+");
                if (m.Success)
                {
                    uReturn = Convert.ToUInt32(m.Value);
                }
            }

            return uReturn;
        }

        public static uint ToUInt(string strValue)
        {
            return ConvertString.ToUInt(strValue, 0);
        }

        public static double ToDouble(string strValue, Double dDefault)
        {
            Double doubleRet = dDefault;

            try
            {
                // Commas become dots, so "3,5" parses as 3.5. Only the leading number is used, so
                // "1e5" gives 1 and "2.5kg" gives 2.5. The invariant format keeps the dot as the
                // decimal separator on every culture.
                Match m = Regex.Match(strValue.Replace(",", "."), @"^[-+]?[0-9]+[.]?[0-9]*");
                if (m.Success)
                {
                    doubleRet = Convert.ToDouble(m.Value, System.Globalization.NumberFormatInfo.InvariantInfo);
                }
            }
            catch 
            {
                // Any exception returns dDefault, including the one thrown when strValue is null
                // and Replace is called on it.
                return dDefault;
            }

            return doubleRet;
        }

        public static float ToSingle(string strValue, float fDefault)
        {
            // The text is parsed as a double and then narrowed to float, so any precision beyond
            // float is lost.
            return (float)ConvertString.ToDouble(strValue, fDefault);
        }

        #endregion Public Methods
    }

    #endregion ConvertString Class

    #region CheckSum Class

    /// <summary>
    /// Two 16-bit CRC routines over bytes. Both start from 0xCDB4 unless another start value is
    /// passed, and neither applies a final XOR.
    /// </summary>
    class CheckSum
    {
        /// <summary>
        /// Bitwise CRC with polynomial 0x1021, most significant bit first. Each byte is XORed into
        /// the high byte of the checksum; then, eight times, the value shifts left and is XORed
        /// with 0x1021 whenever the bit shifted out was set. An empty buffer returns crcStart
        /// unchanged.
        /// </summary>
        static public ushort Build(byte[] buf, ushort crcStart)
        {
            ushort   checksum = crcStart;

            for (int i = 0; i < buf.Length; ++i)
            {
                checksum ^= (ushort)(buf[i] << 8);

                for (int j = 0; j <= 7; j++)
                {
                    ushort t = checksum;
                    checksum <<= 1;

                    if ((t & 0x8000) != 0)
                    {
                        checksum ^= 0x1021;
                    }
                }
            }

            return checksum;
        }

        static public ushort Build(byte[] buf)
        {
            return Build(buf, 0xCDB4);
        }

        static public ushort Build(string strBuf)
        {
            // Each character becomes one byte. Any character above 0xFF throws OverflowException
            // rather than being truncated, so only text whose characters all fit in one byte can
            // be hashed.
            byte[]  bytBuf  = new byte[strBuf.Length];

            for (int i = 0; i < bytBuf.Length; i++)
            {
                if (strBuf[i] > 0xff)
                {
                    throw new OverflowException("CheckSum.Build.string");
                }

                bytBuf[i]   = (byte)strBuf[i];
            }

            return Build(bytBuf);
        }

        /// <summary>
        /// Table-driven variant that processes each byte a nibble at a time, low nibble first. The
        /// data nibble is XORed with the CRC's low nibble to select a table entry, which is XORed
        /// into the CRC shifted right by 4. Because it shifts right while Build shifts left, the
        /// two methods are not interchangeable.
        /// </summary>
        static public ushort crcCCITT(byte[] Data, ushort wCRC)
        {
            ushort[] _CRC16 = 
            {
                0x0000, 0x1081, 0x2102, 0x3183, 0x4204, 0x5285, 0x6306, 0x7387,
                0x8408, 0x9489, 0xA50A, 0xB58B, 0xC60C, 0xD68D, 0xE70E, 0xF78F
            };

            for (int i = 0; i < Data.Length; i++)
            {
                int iData = Data[i];

                wCRC = (ushort)(((wCRC >> 4) & 0x0FFF) ^ _CRC16[(wCRC ^ iData) & 0x000F]);
                wCRC = (ushort)(((wCRC >> 4) & 0x0FFF) ^ _CRC16[(wCRC ^ (iData >> 4)) & 0x000F]);
             }

            return wCRC;
        }

        static public ushort crcCCITT(byte[] Data)
        {
            return crcCCITT(Data, 0xCDB4);  
        }
    }

    #endregion CheckSum Class

    #region ObjectId Class

    public class ObjectId
    {
        /// <summary>
        /// Address text containing '/' or '\' is split at the first such character into an object
        /// part and an index part. For non-system objects, the object part is read as a number
        /// truncated to 16 bits, or hashed with CheckSum.Build when it reads as 0; the index part
        /// is always hashed. The result is object &lt;&lt; 16 | index, so "0x12/7" gives 0x0012 in
        /// the high word and the checksum of "7" in the low word. System objects with a separator
        /// give 0. Text without a separator is read whole with ToUInt.
        /// </summary>
        private static uint GetObjectAddr(bool bSysObj, string strAddr)
        {
            uint uReturn = 0;

            int index = strAddr.IndexOfAny(@"/\".ToCharArray());
            if (index >= 0)
            {
                string strRGObject = strAddr.Substring(0, index);
                string strIndex = strAddr.Substring(index + 1);

                if (bSysObj)
                {
                    uReturn = 0;
                }
                else
                {
                    ushort usRGObject = (ushort)ConvertString.ToUInt(strRGObject);
                    if (usRGObject == 0)
                    {
                        // CheckSum.Build throws for characters above 0xFF, and that exception
                        // propagates out of Parse.
                        usRGObject = CheckSum.Build(strRGObject); 
                    }

                    ushort usIndex = CheckSum.Build(strIndex);

                    uReturn = (uint)((usRGObject << 16) | usIndex);
                }
            }
            else
            {
                uReturn = ConvertString.ToUInt(strAddr);
            }

            return uReturn;
        }

        /// <summary>
        /// Reads "type address" or "type 'name'". The type is the text before the first whitespace
        /// and must parse to a non-zero number. If a quote (' or ") follows the type, the text up
        /// to the next quote of either kind is both the name and the address; otherwise the address
        /// is the next whitespace-delimited token. Types below 0x1000 count as system objects. For
        /// example, "0x2001 0x00010005" gives type 0x2001 and id 0x00010005, while a string with no
        /// whitespace returns false.
        /// </summary>
        public static bool Parse(string strObjId, out ushort wObjType, out uint dwUniqueId, out string strName)
        {
            wObjType    = 0;
            dwUniqueId  = 0;
            strName     = string.Empty;

            int iTypeEnd    = strObjId.IndexOfAny(" \t\r\n".ToCharArray());

            if (iTypeEnd < 0)
            {
                return false;
            }

            string strType  = strObjId.Substring(0, iTypeEnd);

            // Objecttype
            wObjType        = (ushort)ConvertString.ToUInt(strType, wObjType);

            if (0 == wObjType)
            {
                return false;
            }

            // The quote search covers the rest of the string, so a quote that appears after the
            // address token still switches to quoted mode.
            int iSep            = strObjId.IndexOfAny("\"'".ToCharArray(), iTypeEnd + 1);
            int addrBeg         = -1;
            int addrEnd         = -1;

            if (iSep < 0)
            {
                addrBeg         = iTypeEnd + 1;
                while ((addrBeg < strObjId.Length) && (" \t\r\n".IndexOf(strObjId[addrBeg]) >= 0))
                {
                    addrBeg++;
                }

                addrEnd         = strObjId.IndexOfAny(" \t\r\n".ToCharArray(), addrBeg);

                if (addrEnd < 0)
                {
                    addrEnd     = strObjId.Length;
                }
            }
            else
            {
                addrBeg         = iSep + 1;
                addrEnd         = strObjId.IndexOfAny("\"'".ToCharArray(), addrBeg);

                if (addrEnd < 0)
                {
                    return false;
                }

                strName         = strObjId.Substring(addrBeg, addrEnd - addrBeg);
            }

            string  strAddress  = strObjId.Substring(addrBeg, addrEnd - addrBeg);

            bool bSysObj        = (0x1000 > wObjType);
            dwUniqueId          = GetObjectAddr(bSysObj, strAddress);
            // A zero id fails the parse even though the out values are already set. This happens
            // with an empty or non-numeric address, or with a system-object address that contains
            // a separator.
            if (0 == dwUniqueId)
            {
                return false;
            }

            return true;
        }

        public static bool Parse(string strObjId, out ushort wObjType, out uint dwUniqueId)
        {
            string  strName     = string.Empty;
            return Parse(strObjId, out wObjType, out dwUniqueId, out strName);
        }

        /// <summary>
        /// Works like the shorter Parse but also reads an optional member id token after the
        /// address. wMemberId stays 0xFFFF when nothing follows the address. For example, "0x2001
        /// 'Pump/1' 0x0003" gives the name Pump/1, an id hashed from Pump and 1, and member 3.
        /// </summary>
        public static bool Parse(string strObjId, out ushort wObjType, out uint dwUniqueId, out ushort wMemberId, out string strName)
        {
            wObjType        = 0;
            dwUniqueId      = 0;
            wMemberId       = ushort.MaxValue;
            strName         = string.Empty;

            int iTypeEnd    = strObjId.IndexOfAny(" \t\r\n".ToCharArray());

            if (iTypeEnd < 0)
            {
                return false;
            }

            string strType  = strObjId.Substring(0, iTypeEnd);

            // Objecttype
            wObjType        = (ushort)ConvertString.ToUInt(strType, wObjType);

            if (0 == wObjType)
            {
                return false;
            }

            int iSep            = strObjId.IndexOfAny("\"'".ToCharArray(), iTypeEnd + 1);
            int addrBeg         = -1;
            int addrEnd         = -1;

            if (iSep >= 0)
            {
                addrBeg         = iSep + 1;
                addrEnd         = strObjId.IndexOfAny("\"'".ToCharArray(), addrBeg);

                if (addrEnd < 0)
                {
                    return false;
                }

                strName         = strObjId.Substring(addrBeg, addrEnd - addrBeg);
            }
            else
            {
                addrBeg         = iTypeEnd + 1;
                while ((addrBeg < strObjId.Length) && (" \t\r\n".IndexOf(strObjId[addrBeg]) >= 0))
                {
                    addrBeg++;
                }

                if (addrBeg >= strObjId.Length)
                {
                    return false;
                }

                addrEnd         = strObjId.IndexOfAny(" \t\r\n".ToCharArray(), addrBeg);

                if (addrEnd < 0)
                {
                    addrEnd     = strObjId.Length;
                }
            }

            string  strAddress  = strObjId.Substring(addrBeg, addrEnd - addrBeg);

            bool bSysObj        = (0x1000 > wObjType);
            dwUniqueId          = GetObjectAddr(bSysObj, strAddress);
            if (0 == dwUniqueId)
            {
                return false;
            }

            // Skips the character that ended the address, either the closing quote or one
            // whitespace character. If text remains but it is all whitespace, the method returns
            // false.
            addrEnd++;
            if (addrEnd < strObjId.Length)
            {
                addrBeg         = addrEnd;
                while ((addrBeg < strObjId.Length) && (" \t\r\n".IndexOf(strObjId[addrBeg]) >= 0))
                {
                    addrBeg++;
                }

                if (addrBeg >= strObjId.Length)
                {
                    return false;
                }

                addrEnd         = strObjId.IndexOfAny(" \t\r\n".ToCharArray(), addrBeg);

                if (addrEnd < 0)
                {
                    addrEnd     = strObjId.Length;
                }

                string  strMemberId     = strObjId.Substring(addrBeg, addrEnd - addrBeg);
                // A member token that is not a number leaves 0xFFFF, and values wider than 16 bits
                // are truncated by the cast.
                wMemberId       = (ushort)ConvertString.ToUInt(strMemberId, wMemberId);
            }

            return true;
        }

        public static bool Parse(string strObjId, out ushort wObjType, out uint dwUniqueId, out ushort wMemberId)
        {
            string  strName     = string.Empty;
            return Parse(strObjId, out wObjType, out dwUniqueId, out wMemberId, out strName);
        }

        /// <summary>
        /// Returns true when the member-aware Parse accepts the string; the parsed values are
        /// discarded.
        /// </summary>
        public static bool IsValid(string strObjId)
        {
            ushort  wObjType    = ushort.MaxValue;
            uint    dwUniqueId  = 0;
            ushort    wMemberId   = ushort.MaxValue;

            return Parse(strObjId, out wObjType, out dwUniqueId, out wMemberId);
        }

        /// <summary>
        /// Produces "0x" + 4 hex digits of type, the separator, then "0x" + 8 hex digits of id, all
        /// upper case, and appends the separator plus "0x" + the member in 4 hex digits only when
        /// lMemberId is not negative. For example, type 0x2001, id 0x10005, member 3 and a space
        /// give "0x2001 0x00010005 0x0003", which the member-aware Parse reads back. A member above
        /// 0xFFFF is written with more than four digits.
        /// </summary>
        public static void Build(out string strObjId, ushort wObjType, uint dwUniqueId, int lMemberId, string strSep)
        {
            strObjId = "0x" + wObjType.ToString("X04") + strSep + "0x" + dwUniqueId.ToString("X08");
            if (0 <= lMemberId)
            {
                strObjId += strSep + "0x" + lMemberId.ToString("X04");
            }
        }

        public static void Build(out string strObjId, ushort wObjType, uint dwUniqueId, int lMemberId)
        {
            ObjectId.Build(out strObjId, wObjType, dwUniqueId, lMemberId, " ");
        }

        public static void Build(out string strObjId, ushort wObjType, uint dwUniqueId)
        {
            ObjectId.Build(out strObjId, wObjType, dwUniqueId, -1, " ");
        }

        public static void Build(out string strObjId, string strObjectId, ushort wMemberId, string strSep)
        {
            // Appends a member id to an identifier that is already formatted; the overload below
            // always uses a single space as separator.
            strObjId = strObjectId + strSep + "0x" + wMemberId.ToString("X04");
        }

        public static void Build(out string strObjId, string strObjectId, ushort wMemberId)
        {
            strObjId = strObjectId + " 0x" + wMemberId.ToString("X04");
        }

        public static void Build(out string strObjId, ushort wObjType, string strObjectName, int lMemberId, string strSep)
        {
            // The name is wrapped in single quotes, which Parse reads back as both name and
            // address. A name that itself contains a quote character would end the quoted part
            // early.
            strObjId = "0x" + wObjType.ToString("X04") + strSep + '\'' + strObjectName + '\'';
            if (0 <= lMemberId)
            {
                strObjId += strSep + "0x" + lMemberId.ToString("X04");
            }
        }

        public static void Build(out string strObjId, ushort wObjType, string strObjectName, int lMemberId)
        {
            ObjectId.Build(out strObjId, wObjType, strObjectName, lMemberId, " ");
        }

        public static void Build(out string strObjId, ushort wObjType, string strObjectName)
        {
            ObjectId.Build(out strObjId, wObjType, strObjectName, -1, " ");
        }
    }

    #endregion ObjectId Class

    #region TimeConvert Class

    public class TimeConvert
    {
        /// <summary>
        /// Unpacks byte fields, lowest byte first. uTime holds hour, minute, second and hundredths;
        /// uDate holds years since 1900, month and day, and its top byte is ignored. Hundredths
        /// become milliseconds by multiplying by 10, so uTime 0x3200080E gives 14:08:00.500.
        /// Out-of-range fields such as month 0 make the DateTime constructor throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        public static DateTime Build(uint uTime, uint uDate)
        {
            byte    uHour   = Convert.ToByte(((uTime) & 0x000000ff));
            byte    uMin    = Convert.ToByte(((uTime >> 8) & 0x000000ff));
            byte    uSec    = Convert.ToByte(((uTime >> 16) & 0x000000ff));
            byte    usHsec  = Convert.ToByte(((uTime >> 24) & 0x000000ff));
            byte    uYear   = Convert.ToByte(((uDate) & 0x000000ff));
            byte    uMonth  = Convert.ToByte(((uDate >> 8) & 0x000000ff));
            byte    uDay    = Convert.ToByte(((uDate >> 16) & 0x000000ff));

            return new DateTime(uYear + 1900, uMonth, uDay, uHour, uMin, uSec, (usHsec * 10));
        }

        /// <summary>
        /// Time conversion routines.
        /// </summary>
        /// <remarks>
        /// HMI::VariantTime --[1900, 25569 days vs. (1.1.1970) ns1:VariantTime]--> TV::CAN::Time
        /// </remarks>
        public static double OLETimeToTVTime(double dTimeOLE)
        {
            return DateTimeToTVTime(DateTime.FromOADate(dTimeOLE));
        }

        /// <summary>
        /// Converts local time to UTC, then to seconds since the 25569-day offset. For example, a
        /// UTC value 1.5 days past that offset gives (25570.5 − 25569) × 86400 = 129600. A DateTime
        /// whose kind is already Utc is not shifted by ToUniversalTime.
        /// </summary>
        public static double DateTimeToTVTime(DateTime dtTime)
        {
            return (((TimeZone.CurrentTimeZone.ToUniversalTime(dtTime)).ToOADate() - 25569.0) * 86400.0);
        }

        public static double TVTimeToOLETime(double dTimeTV)
        {
            return TVTimeToDateTime(dTimeTV).ToOADate();
        }

        /// <summary>
        /// Inverse of DateTimeToTVTime: the seconds become days added to the offset, and the result
        /// is shifted to local time. Converting there and back therefore returns the same instant,
        /// up to floating-point rounding.
        /// </summary>
        public static DateTime TVTimeToDateTime(double dTimeTV)
        {
            // 25569 == 1.1.1970 as Excel time
            // 86400 = 1 day in seconds
            double dVarTime     = (dTimeTV / 86400.0) + 25569.0;

            // VariantDate is "local time", C:DLL is GMT
            return TimeZone.CurrentTimeZone.ToLocalTime(DateTime.FromOADate(dVarTime));
        }
    }

    #endregion TimeConvert Class
}
