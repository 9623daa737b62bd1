/*
 * Writes values to a Stream as a one-byte type tag followed by a fixed-width or length-prefixed
 * payload, and reads them back as boxed objects. Each typed WriteVariant overload emits its own
 * tag, and the object overload routes boxed values to those overloads by runtime type. ReadVariant
 * switches on the tag to decode the matching payload into a buffer the caller supplies. Multi-byte
 * numbers go through BitConverter on both sides, so their bytes follow the machine's byte order
 * and round-trip only between machines of the same endianness.
 */
using System;
using System.IO;
using System.Text;
using System.Linq;

namespace EvveDex
{
    public static class VariantStream
    {
        /// <summary>
        /// Stores a Type as a Ui2 variant whose value is its tag number, so reading it back yields
        /// a ushort rather than a Type. An unmapped type writes 0.
        /// </summary>
        public static void WriteVariant(this Stream s, Type v)
        {
            s.WriteVariant((ushort)Variant.GetVariantType(v));
        }

        public static void WriteVariant(this Stream s, sbyte v)
        {
            s.WriteByte((byte)Variant.VariantType.I1);
            s.WriteByte((byte)v);
        }

        public static void WriteVariant(this Stream s, byte v)
        {
            s.WriteByte((byte)Variant.VariantType.Ui1);
            s.WriteByte(v);
        }

        /// <summary>
        /// Like the other integer and floating overloads, writes the tag byte and then
        /// BitConverter's bytes, so a short takes 1 + 2 bytes and a long 1 + 8.
        /// </summary>
        public static void WriteVariant(this Stream s, short v)
        {
            s.WriteByte((byte)Variant.VariantType.I2);
            byte[] b = BitConverter.GetBytes(v);
            s.Write(b, 0, b.Length);
        }

        public static void WriteVariant(this Stream s, ushort v)
        {
            s.WriteByte((byte)Variant.VariantType.Ui2);
            byte[] b = BitConverter.GetBytes(v);
            s.Write(b, 0, b.Length);
        }

        public static void WriteVariant(this Stream s, int v)
        {
            s.WriteByte((byte)Variant.VariantType.I4);
            byte[] b = BitConverter.GetBytes(v);
            s.Write(b, 0, b.Length);
        }

        public static void WriteVariant(this Stream s, uint v)
        {
            s.WriteByte((byte)Variant.VariantType.Ui4);
            byte[] b = BitConverter.GetBytes(v);
            s.Write(b, 0, b.Length);
        }

        public static void WriteVariant(this Stream s, long v)
        {
            s.WriteByte((byte)Variant.VariantType.I8);
            byte[] b = BitConverter.GetBytes(v);
            s.Write(b, 0, b.Length);
        }

        public static void WriteVariant(this Stream s, ulong v)
        {
            s.WriteByte((byte)Variant.VariantType.Ui8);
            byte[] b = BitConverter.GetBytes(v);
            s.Write(b, 0, b.Length);
        }

        public static void WriteVariant(this Stream s, decimal v)
        {
            s.WriteByte((byte)Variant.VariantType.Decimal);
            // GetBits returns four ints, flattened in order to 16 bytes. ReadVariant rebuilds them
            // as bits[0..3] from offsets 0, 4, 8 and 12.
            byte[] b = decimal.GetBits(v).SelectMany(BitConverter.GetBytes).ToArray();
            s.Write(b, 0, b.Length);
        }

        public static void WriteVariant(this Stream s, float v)
        {
            s.WriteByte((byte)Variant.VariantType.R4);
            byte[] b = BitConverter.GetBytes(v);
            s.Write(b, 0, b.Length);
        }

        public static void WriteVariant(this Stream s, double v)
        {
            s.WriteByte((byte)Variant.VariantType.R8);
            byte[] b = BitConverter.GetBytes(v);
            s.Write(b, 0, b.Length);
        }

        public static void WriteVariant(this Stream s, bool v)
        {
            s.WriteByte((byte)Variant.VariantType.Bool);
            // True is stored as 0xffff over two bytes and false as zero. The reader's
            // BitConverter.ToBoolean checks only the first byte, so any nonzero first byte reads
            // as true.
            ushort value = v ? (ushort)0xffff : (ushort)0;
            byte[] b = BitConverter.GetBytes(value);
            s.Write(b, 0, b.Length);
        }

        public static void WriteVariant(this Stream s, string v)
        {
            s.WriteByte((byte)Variant.VariantType.String);
            // UTF-16 encoding gives two bytes per char, which matches the reader doubling the
            // length byte to get its byte count.
            byte[] b = Encoding.Unicode.GetBytes(v);
            // The prefix is the char count and must fit in a byte, so a string over 255 chars
            // makes Convert.ToByte throw OverflowException. For "hi" the output is the tag, then
            // 2, then four bytes.
            var count = Convert.ToByte(v.Length);
            s.WriteByte(count);
            // An empty string writes only the tag and a zero length.
            if (count > 0)
                s.Write(b, 0, b.Length);
        }

        public static void WriteVariant(this Stream s, DateTime v)
        {
            s.WriteByte((byte)Variant.VariantType.Date);
            // Dates are stored as the 8-byte OLE Automation double and restored with
            // DateTime.FromOADate.
            byte[] b = BitConverter.GetBytes(v.ToOADate());
            s.Write(b, 0, b.Length);
        }

        /// <summary>
        /// Dispatches on the exact runtime type so that a boxed value reaches its typed overload.
        /// Unlisted types, enums included, throw ArgumentException, and a null v fails at GetType.
        /// </summary>
        public static void WriteVariant(this Stream s, object v)
        {
            Type type = v.GetType();

            if (type == typeof(bool)) { s.WriteVariant(Convert.ToBoolean(v)); return; }
            if (type == typeof(sbyte)) { s.WriteVariant(Convert.ToSByte(v)); return; }
            if (type == typeof(byte)) { s.WriteVariant(Convert.ToByte(v)); return; }
            if (type == typeof(short)) { s.WriteVariant(Convert.ToInt16(v)); return; }
            if (type == typeof(ushort)) { s.WriteVariant(Convert.ToUInt16(v)); return; }
            if (type == typeof(int)) { s.WriteVariant(Convert.ToInt32(v)); return; }
            if (type == typeof(uint)) { s.WriteVariant(Convert.ToUInt32(v)); return; }
            if (type == typeof(long)) { s.WriteVariant(Convert.ToInt64(v)); return; }
            if (type == typeof(ulong)) { s.WriteVariant(Convert.ToUInt64(v)); return; }
            if (type == typeof(decimal)) { s.WriteVariant(Convert.ToDecimal(v)); return; }
            if (type == typeof(float)) { s.WriteVariant(Convert.ToSingle(v)); return; }
            if (type == typeof(double)) { s.WriteVariant(Convert.ToDouble(v)); return; }
            if (type == typeof(string)) { s.WriteVariant(Convert.ToString(v)); return; }
            throw new ArgumentException("invalid data type", nameof(v));
        }

        /// <summary>
        /// b must hold the largest payload expected: 16 bytes for Decimal and up to 510 for a
        /// 255-char string. Returns null at end of stream and when a single Read returns fewer
        /// bytes than the payload needs. Bytes taken by such a short read stay consumed.
        /// </summary>
        public static object ReadVariant(this Stream s, byte[] b)
        {
            int read = s.ReadByte();

            if (read < 0) return null;

            // The tag comes from one byte, so only tag values up to 255 can be recognised.
            var type = (Variant.VariantType)read;
            int valRead, toRead;

            switch (type)
            {
                case Variant.VariantType.Bool:
                    read = s.Read(b, 0, 2);
                    if (read >= 2) return BitConverter.ToBoolean(b, 0);
                    break;
                case Variant.VariantType.I1:
                    read = s.Read(b, 0, 1);
                    if (read > 0) return (sbyte)b[0];
                    break;
                case Variant.VariantType.Ui1:
                    read = s.Read(b, 0, 1);
                    if (read > 0) return b[0];
                    break;
                case Variant.VariantType.I2:
                    read = s.Read(b, 0, 2);
                    if (read >= 2) return BitConverter.ToInt16(b, 0);
                    break;
                case Variant.VariantType.Ui2:
                    read = s.Read(b, 0, 2);
                    if (read >= 2) return BitConverter.ToUInt16(b, 0);
                    break;
                case Variant.VariantType.I4:
                    read = s.Read(b, 0, 4);
                    if (read >= 4) return BitConverter.ToInt32(b, 0);
                    break;
                case Variant.VariantType.Ui4:
                    read = s.Read(b, 0, 4);
                    if (read >= 4) return BitConverter.ToUInt32(b, 0);
                    break;
                case Variant.VariantType.I8:
                    read = s.Read(b, 0, 8);
                    if (read >= 8) return BitConverter.ToInt64(b, 0);
                    break;
                case Variant.VariantType.Ui8:
                    read = s.Read(b, 0, 8);
                    if (read >= 8) return BitConverter.ToUInt64(b, 0);
                    break;
                case Variant.VariantType.Decimal:
                    read = s.Read(b, 0, 16);
                    if (read >= 16)
                    {
                        int[] bits = new int[4];
                        bits[0] = BitConverter.ToInt32(b, 0);
                        bits[1] = BitConverter.ToInt32(b, 4);
                        bits[2] = BitConverter.ToInt32(b, 8);
                        bits[3] = BitConverter.ToInt32(b, 12);
                        return new Decimal(bits);
                    }
                    break;
                case Variant.VariantType.R4:
                    read = s.Read(b, 0, 4);
                    if (read >= 4) return BitConverter.ToSingle(b, 0);
                    break;
                case Variant.VariantType.R8:
                    read = s.Read(b, 0, 8);
                    if (read >= 8) return BitConverter.ToDouble(b, 0);
                    break;
                case Variant.VariantType.Date:
                    read = s.Read(b, 0, 8);
                    if (read >= 8) return DateTime.FromOADate(BitConverter.ToDouble(b, 0));
                    break;
                case Variant.VariantType.String:
                    read = s.Read(b, 0, 1);
                    if (read > 0)
                    {
                        // The length byte counts chars, each two UTF-16 bytes, so a prefix of 3
                        // asks for 6 bytes.
                        valRead = b[0] * 2;
                        toRead = s.Read(b, 0, valRead);
                        // With a zero prefix, valRead and toRead are both 0, so the check passes
                        // and an empty string is returned.
                        if (toRead >= valRead)
                            return Encoding.Unicode.GetString(b, 0, valRead);
                    }
                    break;
            }
            // Tags without a case, such as Empty, consume only their tag byte.
            return null;
        }
    }
}
