/*
 * Computes 16-bit CRCs over bytes or over strings whose characters fit in a byte. Build shifts bit
 * by bit, most significant bit first, with polynomial 0x1021. crcCCITT instead shifts right and
 * looks up a 16-entry table once per nibble. Both one-argument forms start from 0xCDF4 and apply
 * no final XOR, so an empty buffer returns the seed unchanged.
 */
using System;

namespace EvveDex
{
  public class CheckSum {
    public static UInt16 Build(byte[] buf, UInt16 crcStart) {
      UInt16 crc = crcStart;

      foreach (byte b in buf) {
        crc ^= (UInt16) (b << 8);
        for (int i = 0; i <= 7; i++) {
          UInt16 tmp = crc;
          crc <<= 1;
          if ((tmp & 0x8000) != 0)
            crc ^= 0x1021;
        }
      }

      return crc;
    }

    public static UInt16 Build(byte[] buf) {
      return Build(buf, 0xCDF4);
    }

    public static ushort Build(string buffer) {
      var buf = new byte[buffer.Length];
      for (var i = 0; i < buf.Length; i++ ) {
        // Characters above 0xFF throw rather than being truncated, so each character maps to
        // exactly one byte.
        if (buffer[i] > 0xFF)
          throw new OverflowException("CheckSum.Build.string");
        buf[i] = (byte)buffer[i];
      }
      return Build(buf);
    }

    public static ushort crcCCITT(byte[] Data, ushort crc) {
      ushort[] table = new ushort[16] {
        0x0000, 0x1081, 0x2102, 0x3183,
        0x4204, 0x5285, 0x6306, 0x7387,
        0x8408, 0x9489, 0xA50A, 0xB58B,
        0xC60C, 0xD68D, 0xE70E, 0xF78F
      };
      foreach (byte data in Data) {
        // The byte's low nibble goes first: the four bits shifted out of crc, XORed with the data
        // nibble, index the table.
        crc = (ushort)(((crc >> 4) & 0x0FFF) ^ table[((crc) ^ data) & 0x000F]);
        crc = (ushort)(((crc >> 4) & 0x0FFF) ^ table[((crc) ^ (data >> 4)) & 0x000F]);
      }
      return crc;
    }

    public static ushort crcCCITT(byte[] Data) {
      return crcCCITT(Data, 0xCDF4);
    }
  }
}
