/*
 * Represents an object address made of a 16-bit type, a 32-bit unique id and an optional 16-bit
 * member, where UInt16.MaxValue and UInt32.MaxValue mark a part as absent. The private Parse
 * overloads split text of the form type, then id or quoted name, then an optional member.
 * GetObjectAddr turns the id token into the unique id, either as a number or, for unit\name text,
 * from the unit part and a checksum of the name. Build writes the same text form back, ToBase64
 * and FromBase64 carry a 6- or 8-byte binary form, and Compare drives equality, ordering and the
 * matching hash. ReplaceUnit, Unit and BuildName move between unit ids, unit names and object
 * names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace EvveDex
{
    /// <summary>
    /// Every field is readonly and set once by a constructor, so ReplaceUnit builds a new instance
    /// whenever it changes anything.
    /// </summary>
    public class ObjectId : IComparable
    {
        public class ObjectEventArgs : EventArgs
        {
            public readonly ObjectId ObjectId;
            public ObjectEventArgs(ObjectId o)
            {
                ObjectId = o;
            }
        }

        // Object Types (included disabled values)
        public const UInt16 TypeSchedulerReal = 8714;
        public const UInt16 TypeSchedulerWord = 8715;
        public const UInt16 TypeCalendar = 8713;
        public const UInt16 TypeAoUnit = 8969;
        public const UInt16 TypeUnit = 4096;
        public const UInt16 TypeSystemObject = 4096;
        public const UInt16 TypeVirtual = 57344;

        public const string AgentLanguage = "0xE000 0x0007";
        public const string HmiLanguage = "0x27 0x1";

        public const UInt16 MemberDisplayName = 4352;
        public const UInt16 MemberInstanceName = 269;
        public const UInt16 MemberPresentValue = 256;
        public const UInt16 MemberJSON = 0x8130;
        public const UInt16 MemberCloud = 0x8140;
        public const UInt16 MemberSchedPresentValue = 256;
        public const UInt16 MemberSchedPeriodStart = 512;
        public const UInt16 MemberSchedPeriodEnd = 513;
        public const UInt16 MemberSchedCalendarType = 526;
        public const UInt16 MemberSchedCalendarId = 527;
        public const UInt16 MemberSchedCalendarName = 528;
        public const UInt16 MemberSchedCommandType = 529;
        public const UInt16 MemberSchedCommandId = 530;
        public const UInt16 MemberSchedCommandName = 531;
        public const UInt16 MemberScheduleDayTime = 514;
        public const UInt16 MemberScheduleDayValue = 520;
        public const UInt16 MemberCalendarChoice = 532;
        public const UInt16 MemberCalendarStart = 542;
        public const UInt16 MemberCalendarEnd = 552;
        public const UInt16 MemberCalendarWNday = 562;
        public const string Documentation = "0xE000 0x6";

        public const string JSON = "0xF040 0x01";
        public const string Cloud = "0xF040 0x02";

        /// <summary>
        /// Type and member are written as 0x plus four upper-case hex digits and the unique id as
        /// 0x plus eight, so type 4096 becomes 0x1000 and unique id 0x30001 becomes 0x00030001.
        /// </summary>
        public const string TypeFormat = "0x{0:X04}";
        public const string UniqueFormat = "0x{0:X08}";
        public const string MemberFormat = "0x{0:X04}";

        public const byte MemberRealBits = 15;
        /// <summary>
        /// This is 0x7FFF; IsMemberReal tests the bits outside this mask, so only bit 15 of a
        /// member decides the result.
        /// </summary>
        public const UInt16 MemberRealMask = 32767;

        public readonly ushort Type;
        /// <summary>
        /// UInt32.MaxValue marks the unique id as not set, and the validity checks in the
        /// constructors and static IsValid methods reject it.
        /// </summary>
        public readonly uint UniqueId = UInt32.MaxValue;
        public readonly string Name = String.Empty;
        /// <summary>
        /// UInt16.MaxValue means no member: Build then omits the member, ToBase64 writes only six
        /// bytes, Compare skips the member and IsValidFull returns false.
        /// </summary>
        public readonly ushort MemberId = UInt16.MaxValue;
        /// <summary>
        /// Set from the parse result and range checks, except in the copy constructors, which take
        /// it from the source object unchanged.
        /// </summary>
        public readonly bool Valid;

        /// <summary>
        /// A non-negative memberId overrides any member in the text, which is then read by the
        /// overload that ignores text after the id; with the default -1 the member comes from the
        /// text when present. Convert.ToUInt16 throws OverflowException for memberId above 65535.
        /// </summary>
        public ObjectId(string objectId, int memberId = -1)
        {
            if (memberId >= 0)
            {
                Valid = Parse(objectId, out Type, out UniqueId, out Name);
                if (Valid)
                {
                    MemberId = Convert.ToUInt16(memberId);
                }
            }
            else
            {
                Valid = Parse( objectId, out Type, out UniqueId, out MemberId, out Name );
            }
            // Applied after either parse, so type 0 or type 0xFFFF makes the id invalid even if
            // the text parsed.
            Valid &= Type > 0 && Type < UInt16.MaxValue && UniqueId != UInt32.MaxValue;
        }

        public ObjectId(string objectId, string memberId)
        {
            // Needs a member string that ConvertString.ToUInt16 accepts and that is not 0xFFFF;
            // unlike the int overload, type 0 is not rejected here.
            Valid = Parse(objectId, out Type, out UniqueId, out Name)
                && ConvertString.ToUInt16(memberId, ref MemberId)
                && Type != UInt16.MaxValue
                && UniqueId != UInt32.MaxValue
                && MemberId != UInt16.MaxValue;
        }

        public ObjectId(ushort type, uint uniqueId, int memberId = -1)
        {
            Type = type;
            UniqueId = uniqueId;
            // A negative memberId stores UInt16.MaxValue, the no-member marker; Name stays empty,
            // so Build writes the numeric unique id.
            MemberId = (memberId < 0) ? UInt16.MaxValue : Convert.ToUInt16(memberId);
            Valid = Type != UInt16.MaxValue && UniqueId != UInt32.MaxValue;
        }

        /// <summary>
        /// The name is stored as given and not checked against uniqueId, so Build writes the name
        /// while Compare and GetHashCode use only the numbers.
        /// </summary>
        public ObjectId(ushort type, uint uniqueId, string name, int memberId = -1)
        {
            Type = type;
            UniqueId = uniqueId;
            Name = name;
            MemberId = (memberId < 0) ? UInt16.MaxValue : Convert.ToUInt16(memberId);
            Valid = Type != UInt16.MaxValue && UniqueId != UInt32.MaxValue;
        }

        public ObjectId(ushort type, ushort memberId)
        {
            Type = type;
            MemberId = memberId;
            Valid = Type != UInt16.MaxValue && UniqueId != UInt32.MaxValue;
        }

        /// <summary>
        /// Copies Name and Valid without re-checking them; a negative memberId keeps the source
        /// member, including the no-member marker.
        /// </summary>
        public ObjectId(ObjectId obj, int memberId = -1)
        {
            Type = obj.Type;
            UniqueId = obj.UniqueId;
            Name = obj.Name;
            MemberId = (memberId < 0) ? obj.MemberId : Convert.ToUInt16(memberId);
            Valid = obj.Valid;
        }

        /// <summary>
        /// Only the name changes; type, unique id, member and Valid are copied, so the new name is
        /// not checked against the unique id.
        /// </summary>
        public ObjectId(ObjectId obj, string name)
        {
            Type = obj.Type;
            UniqueId = obj.UniqueId;
            Name = name;
            MemberId = obj.MemberId;
            Valid = obj.Valid;
        }

        public string Build()
        {
            // Maps the no-member marker to -1 so the static Build leaves the member off; type
            // 0x1000, id 0x00030001, member 0x0100 and no name give 0x1000 0x00030001 0x0100.
            int memberId = (MemberId != UInt16.MaxValue) ? MemberId : -1;
            return Build(Type, UniqueId, Name, memberId);
        }

        public string BuildNoMember()
        {
            return Build(Type, UniqueId, Name, -1);
        }

        /// <summary>
        /// Full means a member is present as well; IsValid needs only type and unique id.
        /// </summary>
        public bool IsValidFull()
        {
            return Valid && MemberId != UInt16.MaxValue;
        }

        static public bool IsValid(ObjectId objectId)
        {
            // Returns false for null, so the null that FromBase64 returns on bad input can be
            // passed in directly.
            return !ReferenceEquals(objectId, null) && objectId.Valid;
        }

        static public bool IsValidReal(ObjectId objectId)
        {
            // A missing member (0xFFFF) has bit 15 set, so it fails the IsMemberReal test.
            return !ReferenceEquals(objectId, null) && objectId.Valid && IsMemberReal(objectId.MemberId);
        }

        public override string ToString()
        {
            return Build();
        }

        public override bool Equals(object obj)
        {
            // Equality is Compare returning 0; a null or non-ObjectId argument gets -1 from
            // Compare and so is never equal.
            return Compare(this, obj as ObjectId) == 0;
        }

        public override int GetHashCode()
        {
            // Compare may ignore the high word and the member, so only the type and low word are hashed.
            int hc = Functions.GetHashCode( 0, Type, (uint)Functions.LoWord( UniqueId ) );
            return hc;
        }

        public int CompareTo(object obj)
        {
            // Any argument that is not an ObjectId becomes null through the as cast and yields -1
            // rather than an exception.
            return Compare(this, obj as ObjectId);
        }

        /// <summary>
        /// Orders by type, then unique id, then member; a null on either side, even on both, gives
        /// -1. When either unique id has a zero high word only the low words are compared, so
        /// 0x00000005 and 0x00120005 are equal. The member counts only when both sides have one, so
        /// an id without a member equals the same id with any member.
        /// </summary>
        static public int Compare(ObjectId a, ObjectId b)
        {
            int r = -1;
            if( ReferenceEquals( null, a ) == false && ReferenceEquals( null, b ) == false )
            {
                if( ReferenceEquals( a, b ) )
                {
                    return 0;
                }

                if( a.Type > b.Type )
                {
                    r = 1;
                }
                else if( a.Type < b.Type )
                {
                    r = -1;
                }
                else
                {
                    r = 0;
                }

                if( r == 0 )
                {
                    ushort ahw = Functions.HiWord( a.UniqueId );
                    ushort bhw = Functions.HiWord( b.UniqueId );
                    // GetHashCode hashes only the type and the low word, so two ids that are equal
                    // by this rule produce the same hash code in a dictionary.
                    if( ahw == 0 || bhw == 0 )
                    {
                        ushort alw = Functions.LoWord( a.UniqueId );
                        ushort blw = Functions.LoWord( b.UniqueId );
                        if( alw > blw )
                        {
                            r = 1;
                        }
                        else if( alw < blw )
                        {
                            r = -1;
                        }
                        else
                        {
                            r = 0;
                        }
                    }
                    else if( a.UniqueId > b.UniqueId )
                    {
                        r = 1;
                    }
                    else if( a.UniqueId < b.UniqueId )
                    {
                        r = -1;
                    }
                    else
                    {
                        r = 0;
                    }
                }

                if( r == 0 && a.MemberId != UInt16.MaxValue && b.MemberId != UInt16.MaxValue )
                {
                    if( a.MemberId > b.MemberId )
                    {
                        r = 1;
                    }
                    else if( a.MemberId < b.MemberId )
                    {
                        r = -1;
                    }
                    else
                    {
                        r = 0;
                    }
                }
            }
            return r;
        }

        static public bool Equals(ObjectId obj1, ObjectId obj2)
        {
            // Static form of the same rule; unlike object.Equals(a, b), two nulls are not equal
            // here.
            return Compare(obj1, obj2) == 0;
        }

        /// <summary>
        /// BitConverter writes each value in the machine's byte order: 2 bytes of type, 4 of unique
        /// id and 2 of member. 6 bytes encode to 8 Base64 characters and 8 bytes to 12, which are
        /// the lengths FromBase64 accepts.
        /// </summary>
        public string ToBase64()
        {
            // Object Id bytes: [type id][object number][member]

            List<byte> internalByteList = new List<byte>(8);
            internalByteList.AddRange(BitConverter.GetBytes(Type));
            internalByteList.AddRange(BitConverter.GetBytes(UniqueId));
            if (MemberId != UInt16.MaxValue)
            {
                internalByteList.AddRange(BitConverter.GetBytes(MemberId));
            }

            return Convert.ToBase64String(internalByteList.ToArray());
        }

        // produces only the memberid base64 part
        static public string ToBase64( UInt16 memberid )
        {
            // Two bytes always encode to four Base64 characters ending in one = pad; for example
            // 256, stored as bytes 00 01, gives AAE=.
            List<byte> internalByteList = new List<byte>(2);
            internalByteList.AddRange(BitConverter.GetBytes(memberid));

            return Convert.ToBase64String(internalByteList.ToArray());
        }

        static public ObjectId FromBase64(string base64)
        {
            // Padded Base64 always has a length that is a multiple of four, so other lengths
            // return null before Convert.FromBase64String. Invalid characters at a correct length
            // still make that call throw FormatException.
            if (string.IsNullOrWhiteSpace(base64) || base64.Length % 4 != 0)
            {
                return null;
            }

            // supports Object Id with no member (only 6 B)
            byte[] bArray = Convert.FromBase64String(base64);

            // Fewer than 6 bytes cannot hold type and unique id; 6 or 7 bytes give an id without a
            // member, and bytes past the eighth are ignored.
            if (bArray.Length < 6)
            {
                return null;
            }

            UInt16 type = BitConverter.ToUInt16(bArray, 0);
            UInt32 uniqueId = BitConverter.ToUInt32(bArray, 2);
            UInt16 memberId = bArray.Length >= 8 ? BitConverter.ToUInt16(bArray, 6) : UInt16.MaxValue;

            // A missing member arrives as 0xFFFF, which the int constructor keeps as the no-member
            // marker because it is not negative.
            return new ObjectId(type, uniqueId, memberId);
        }

        /// <summary>
        /// System types (below 0x1000) return this same instance unchanged.
        /// </summary>
        public ObjectId ReplaceUnit(ushort id, string unitn)
        {
            if (IsSystem(this.Type))
            {
                return this;
            }

            uint domainaddr;
            string objnam = this.Name;


            if (Type == ObjectId.TypeAoUnit || Type == ObjectId.TypeUnit)
            {
                string temp1, temp2;
                if (ObjectId.ParseObjectName(this.Name, out temp1, out temp2))
                {
                    objnam = temp1 + "\\" + unitn;
                }
                domainaddr = (UniqueId & 0xFFFF0000) | id;
            }
            else
            {
                string temp2, temp1;
                if (ObjectId.ParseObjectName(this.Name, out temp2, out temp1))
                {
                    objnam = unitn + "\\" + temp1;
                }
                // For other types the unit id sits in the high word: UniqueId 0x00120034 with id 7
                // gives 0x00070034, and a name X\Y becomes unitn\Y. A name without a separator is
                // kept unchanged in both branches.
                domainaddr = Convert.ToUInt16(UniqueId & 0xFFFF) | ((uint)id << 16);
            }

            // MemberId goes to the int parameter unchanged, so 0xFFFF stays the no-member marker.
            return new ObjectId(this.Type, domainaddr, objnam, this.MemberId);
        }

        /// <summary>
        /// Reads back the word that ReplaceUnit writes: for unit types the low word with the text
        /// after the separator, otherwise the high word with the text before it. Without a
        /// separator in Name, the label is the id as 0x plus four hex digits, such as 0x0007.
        /// </summary>
        public Tuple<ushort, string> Unit
        {
            get
            {
                if (Type == ObjectId.TypeAoUnit || Type == ObjectId.TypeUnit)
                {
                    UInt16 unitid = Convert.ToUInt16(this.UniqueId & UInt16.MaxValue);
                    string unitn;
                    string objnam;
                    if (!ObjectId.ParseObjectName(this.Name, out unitn, out objnam))
                    {
                        objnam = ObjectId.Build(unitid);
                    }
                    return new Tuple<ushort, string>(unitid, objnam);
                }
                else
                {
                    ushort id = Convert.ToUInt16(this.UniqueId >> 16);
                    string unitn;
                    string objnam;
                    if (!ObjectId.ParseObjectName(this.Name, out unitn, out objnam))
                    {
                        unitn = ObjectId.Build(id);
                    }
                    return new Tuple<ushort, string>(id, unitn);
                }
            }
        }

        const string separators = @"\/";

        /// <summary>
        /// Splits at the first backslash or slash, so A\B\C yields unit A and name B\C; without a
        /// separator both outputs are empty and the result is false. A null addr throws from
        /// IndexOfAny.
        /// </summary>
        static public bool ParseObjectName(string addr, out string unit, out string name)
        {
            // accepts unitname\objname as well as unitname/objname
            int slash = addr.IndexOfAny(separators.ToCharArray());
            if (slash >= 0)
            {
                unit = addr.Substring(0, slash);
                name = addr.Substring(slash + 1);
                return true;
            }
            unit = String.Empty;
            name = String.Empty;
            return false;
        }
        static public string BuildObjectName(string unit, string name)
        {
            // Always joins with a backslash, even when the parts came from a slash, and a null
            // part adds nothing.
            return unit + @"\" + name;
        }

        /// <summary>
        /// Text with a separator is accepted only for non-system types. The unit part becomes the
        /// high word, as a number when ConvertString.ToUInt16 accepts it and otherwise as
        /// CheckSum.Build of the text, and CheckSum.Build of the name part becomes the low word;
        /// unit 3 with a name checksum of 0x1A2B gives 0x00031A2B. Text without a separator must
        /// convert whole through ConvertString.ToUInt32.
        /// </summary>
        static private bool GetObjectAddr(bool sysObj, string addr, ref uint dwAddr)
        {
            bool ret = false;

            string unit;
            string name;
            if (ParseObjectName(addr, out unit, out name))
            {
                if (!sysObj)
                {
                    ushort unitid = ushort.MaxValue;
                    if (!ConvertString.ToUInt16(unit, ref unitid))
                    {
                        unitid = CheckSum.Build(unit);
                    }

                    ushort crc = CheckSum.Build(name);

                    dwAddr = crc | ((uint)unitid << 16);

                    ret = true;
                }
            }
            else
            {
                ret = ConvertString.ToUInt32(addr, ref dwAddr);
            }

            return ret;
        }

        /// <summary>
        /// Reads only the type token and the id; any member text after the id is not examined. The
        /// type must be followed by whitespace, so a bare type fails.
        /// </summary>
        static private bool Parse(string objectId,
                out ushort type,
                out uint uniqueId,
                out string name)
        {
            type = UInt16.MaxValue;
            uniqueId = UInt32.MaxValue;
            name = String.Empty;

            if( String.IsNullOrWhiteSpace( objectId ) )
            {
                return false;
            }

            int offset = objectId.IndexOfAny( " \t\r\n".ToCharArray() );
            if( offset < 0 )
            {
                return false;
            }

            string parsedStr = objectId.Substring( 0, offset );
            if( !ConvertString.ToUInt16( parsedStr, ref type ) )
            {
                return false;
            }
            offset++;	// trim space

            // A quote after the type starts a quoted name that runs to the last quote in the whole
            // string, and either quote character may close it. The quoted text is stored as Name
            // and also converted to the unique id, so 0x1000 'U1\Pump' yields Name U1\Pump and an
            // id built by GetObjectAddr.
            int posStart = objectId.IndexOfAny( "\"\'".ToCharArray(), offset );
            int posEnd;
            if( posStart >= 0 )
            {
                posStart++;
                posEnd = objectId.LastIndexOfAny( "\"\'".ToCharArray() );
                if( posEnd < 0 || posEnd < posStart )
                {
                    return false;
                }
                name = objectId.Substring( posStart, posEnd - posStart );
            }
            else
            {
                // An unquoted id skips extra whitespace and ends at the next whitespace or at the
                // end of the string; Name stays empty.
                while( offset < objectId.Length && " \t\r\n".IndexOf( objectId[offset] ) >= 0 )
                {
                    offset++;   // trim space again
                }

                posStart = offset;
                posEnd = objectId.IndexOfAny( " \t\r\n".ToCharArray(), posStart );
                if( posEnd < 0 )
                {
                    posEnd = objectId.Length;
                }
            }

            parsedStr = objectId.Substring( posStart, posEnd - posStart );

            // convert unique Id
            bool sysObj = IsSystem( type );
            // System types get false for any id containing a separator, so only a plain number
            // works for them.
            return GetObjectAddr( sysObj, parsedStr, ref uniqueId );
        }

        /// <summary>
        /// Reads like the shorter overload but continues past the id for an optional member token;
        /// a true result with memberId still 0xFFFF means the text had no member.
        /// </summary>
        static private bool Parse(string objectId,
                out ushort type,
                out uint uniqueId,
                out ushort memberId,
                out string name )
        {
            type = UInt16.MaxValue;
            uniqueId = UInt32.MaxValue;
            memberId = UInt16.MaxValue;
            name = String.Empty;

            if( string.IsNullOrWhiteSpace( objectId ) )
            {
                return false;
            }

            int offset = objectId.IndexOfAny( " \t\r\n".ToCharArray() );
            if( offset < 0 )
            {
                return false;
            }

            string parsedStr = objectId.Substring( 0, offset );
            if( !ConvertString.ToUInt16( parsedStr, ref type ) )
            {
                return false;
            }
            offset++;   // trim space

            int posStart = objectId.IndexOfAny( "\"\'".ToCharArray(), offset );
            int posEnd;
            if( posStart >= 0 )
            {
                posStart++; // trim quote
                posEnd = objectId.LastIndexOfAny( "\"\'".ToCharArray() );
                if( posEnd < 0 || posEnd < posStart )
                {
                    return false;
                }
                name = objectId.Substring( posStart, posEnd - posStart );
            }
            else
            {
                while( offset < objectId.Length && " \t\r\n".IndexOf( objectId[offset] ) >= 0 )
                {
                    offset++;   // trim space again
                }
                posStart = offset;

                // Only whitespace after the type fails here, where the shorter overload passes an
                // empty token on to GetObjectAddr.
                if( posStart >= objectId.Length )
                {
                    return false;
                }

                posEnd = objectId.IndexOfAny( " \t\r\n".ToCharArray(), posStart );
                if( posEnd < 0 )
                {
                    posEnd = objectId.Length;
                }
            }

            parsedStr = objectId.Substring( posStart, posEnd - posStart );

            // convert unique Id
            bool sysObj = type < TypeUnit;
            if( !GetObjectAddr( sysObj, parsedStr, ref uniqueId ) )
            {
                return false;
            }

            // convert member id
            if( ( posEnd = posEnd + 1 ) < objectId.Length )
            {
                // posEnd was the whitespace after an unquoted id or the closing quote of a name,
                // so the search starts one past it. After an unquoted id one whitespace character
                // is taken as the separator, but further whitespace, or any whitespace after a
                // closing quote, with no token after it returns false. Tokens after the member are
                // ignored.
                posStart = posEnd;
                while( posStart < objectId.Length && " \t\r\n".IndexOf( objectId[posStart] ) >= 0 )
                {
                    posStart++;   // trim space again
                }

                if( posStart >= objectId.Length )
                {
                    return false;
                }

                posEnd = objectId.IndexOfAny( " \t\r\n".ToCharArray(), posStart );
                if( posEnd < 0 )
                {
                    posEnd = objectId.Length;
                }

                parsedStr = objectId.Substring( posStart, posEnd - posStart );

                // A member token that ConvertString.ToUInt16 rejects fails the whole parse even
                // though type and id were read.
                if( !ConvertString.ToUInt16( parsedStr, ref memberId ) )
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Returns type, unique id, member, name and the parse result in that order; the values are
        /// whatever Parse left even when the flag is false, for example 0xFFFF and 0xFFFFFFFF for
        /// an empty string.
        /// </summary>
        static public Tuple<ushort, uint, ushort, string, bool> Parse(string objectId)
        {
            ushort t;
            uint u;
            ushort m;
            string n;
            bool valid = ObjectId.Parse(objectId, out t, out u, out m, out n);
            return new Tuple<ushort, uint, ushort, string, bool>(t, u, m, n, valid);
        }

        /// <summary>
        /// Succeeds only when a member was read, because the five-output Parse returns true without
        /// one and leaves memberId at 0xFFFF.
        /// </summary>
        static private bool Parse(string objectId,
                out ushort type,
                out uint uniqueId,
                out ushort memberId )
        {
            string name;
            bool ret = false;
            if (Parse(objectId, out type, out uniqueId, out memberId, out name))
            {
                ret = type != UInt16.MaxValue && uniqueId != UInt32.MaxValue && memberId != UInt16.MaxValue;
            }

            return ret;
        }

        /// <summary>
        /// Types below TypeUnit (4096) count as system types, so 4096 itself is not one.
        /// </summary>
        static public bool IsSystem(ushort type)
        {
            return type < TypeUnit;
        }

        /// <summary>
        /// The member is optional here, and unlike the string constructor, type 0 passes.
        /// </summary>
        static public bool IsValid(string objectId)
        {
            ushort type;
            uint uniqueId;
            ushort memberId;
            string name;

            bool ret = false;
            if (Parse(objectId, out type, out uniqueId, out memberId, out name))
            {
                ret = type != UInt16.MaxValue && uniqueId != UInt32.MaxValue;
            }

            return ret;
        }

        static public bool IsValidFull(string objectId)
        {
            ushort type;
            uint uniqueId;
            ushort memberId;

            bool ret = false;
            if (Parse(objectId, out type, out uniqueId, out memberId))
            {
                ret = type != UInt16.MaxValue && uniqueId != UInt32.MaxValue && memberId != UInt16.MaxValue;
            }

            return ret;
        }

        /// <summary>
        /// Requires a member, through the three-output Parse, whose bit 15 is clear.
        /// </summary>
        static public bool IsValidReal(string objectId)
        {
            ushort type;
            uint uniqueId;
            ushort memberId;

            bool ret = false;
            if (Parse(objectId, out type, out uniqueId, out memberId))
            {
                ret = IsMemberReal(memberId);
            }

            return ret;
        }

        static public bool IsMemberReal(ushort memberId)
        {
            // ~ on the promoted int leaves bit 15 and all higher bits set, so 256 (0x0100) passes
            // while 0x8130 and the 0xFFFF no-member marker fail.
            return ((memberId & ~MemberRealMask) == 0);
        }

        static public string Build(ushort type, uint uniqueId, string name, int memberId)
        {
            return Build(type, uniqueId, name, memberId, " ");
        }

        static public string Build( ushort type, uint uniqueId, string name )
        {
            return Build( type, uniqueId, name, -1, " " );
        }

        static public string Build(ushort type, uint uniqueId, int memberId)
        {
            return Build(type, uniqueId, string.Empty, memberId, " ");
        }

        static public string Build(ushort type, uint uniqueId)
        {
            return Build(type, uniqueId, string.Empty, -1, " ");
        }

        /// <summary>
        /// Appends a formatted member to an id string that is already built, using the caller's
        /// separator.
        /// </summary>
        static public string Build(string objectId, ushort memberId, string separator)
        {
            return objectId + separator + string.Format(MemberFormat, memberId);
        }

        static public string Build( string objectId, ushort memberId )
        {
            return objectId + " " + string.Format( MemberFormat, memberId );
        }

        static public string Build( ushort memberId )
        {
            return string.Format( MemberFormat, memberId );
        }

        /// <summary>
        /// A non-empty name replaces the unique id with the name in single quotes, so the number is
        /// not written and parsing the text back derives the id from the name. Type 0x1000, name
        /// U1\Pump and member -1 give 0x1000 'U1\Pump'. A negative memberId leaves the member off.
        /// </summary>
        static public string Build(ushort type, uint uniqueId, string name, int memberId, string separator)
        {
            string objectId;

            if (String.IsNullOrEmpty(name))
            {
                objectId = string.Format(TypeFormat, type) + separator +
                    string.Format(UniqueFormat, uniqueId);
            }
            else
            {
                objectId = string.Format(TypeFormat, type) + separator +
                    '\'' + name + '\'';
            }

            if (memberId >= 0)
            {
                objectId += separator + string.Format(MemberFormat, memberId);
            }

            return objectId;
        }

        /// <summary>
        /// Passes unique id 0, which the name-based output does not write.
        /// </summary>
        static public string Build(ushort type, string name, int memberId)
        {
            return ObjectId.Build(type, 0, name, memberId, " ");
        }

        static public string Build( ushort type, string name )
        {
            return ObjectId.Build( type, 0, name, -1, " " );
        }

        // given an ObjectId and a dictionary of all object names, return the display name
        static public string BuildName(ObjectId objectId, IDictionary<ObjectId, string> objNames)
        {
            // build or retrieve the name to use
            string name;

            // get instance name if we don't have one
            ObjectId idName = new ObjectId(objectId, ObjectId.MemberInstanceName);
            // TryGetValue hashes with GetHashCode and matches with Equals, so a stored key with
            // the same type and unique id but no member also matches this lookup.
            if (!objNames.TryGetValue(idName, out name))   // not contained, will set name to null
            {
                // no instance name either, so get display name
                idName = new ObjectId(idName.Type, idName.UniqueId, ObjectId.MemberDisplayName);
                // The fallback key keeps only type, unique id and the display-name member; if it
                // is also absent, name is null.
                objNames.TryGetValue(idName, out name);     // still might not be contained, will null the name
            }

            // The high word of the unique id is taken as the unit id; for 0x00030001 it is 3.
            UInt16 unitid = Convert.ToUInt16((idName.UniqueId >> 16) & UInt16.MaxValue);
            // Unit-type ids return at once as 0x plus four hex digits, a backslash and the found
            // name, such as 0x0003\Pump, or just 0x0003\ when no name was found.
            if (idName.Type == ObjectId.TypeUnit || idName.Type == ObjectId.TypeAoUnit)
            {
                string unitname = "0x" + unitid.ToString("X04");
                name = ObjectId.BuildObjectName(unitname, name);
                return name;
            }

            // if its a "special" address (not in the unit address range),
            //  find the unit that corresponds to the table it lives in with the same address as the checksum of its name
            // if not found, give it up
            if (unitid > 0)
            {
                string unit;
                // The unit key's unique id is unitid, so its high word is 0 and Compare matches
                // stored unit keys by low word only. Where checks every entry with Equals, and a
                // high word of 0 returns null before this point.
                ObjectId objUnit = new ObjectId(ObjectId.TypeUnit, unitid, ObjectId.MemberDisplayName);
                unit = objNames.Where(on => on.Key.Equals(objUnit)).Select(on => on.Value).FirstOrDefault();

                if (string.IsNullOrEmpty(unit))
                {
                    // nope, look for an ao unit
                    objUnit = new ObjectId(ObjectId.TypeAoUnit, unitid, ObjectId.MemberInstanceName);
                    unit = objNames.Where(on => on.Key.Equals(objUnit)).Select(on => on.Value).FirstOrDefault();
                }

                if (!string.IsNullOrEmpty(unit) && !string.IsNullOrEmpty(name))
                {
                    // get the actual id for that unit
                    ushort namecrc = CheckSum.Build(name);
                    ushort unitnamecrc = CheckSum.Build(unit);
                    // Both names go through CheckSum.Build as GetObjectAddr does for a non-numeric
                    // unit, and the result counts only if it reproduces the original unique id: a
                    // name checksum of 0x1A2B and a unit-name checksum of 0x0003 must give exactly
                    // 0x00031A2B.
                    uint domainaddr = Convert.ToUInt32(namecrc) | (Convert.ToUInt32(unitnamecrc) << 16);

                    // if this is the right unit, the namecrc matches the address in the unit range
                    if (objectId.UniqueId == domainaddr)
                    {
                        name = ObjectId.BuildObjectName(unit, name);
                        return name;
                    }
                }
            }
            // Reached when no unit name or object name is found or the checksums do not match;
            // callers must handle null.
            return null;
        }
    }
}
