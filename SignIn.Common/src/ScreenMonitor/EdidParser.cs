/*
 * Decodes a few fields from a raw EDID block into a MonitorEdid: the manufacturer and product
 * code, the image width and height, the EDID version, and the manufacture year and week. Input
 * that is empty, is not a whole number of 128-byte blocks, or lacks the standard header yields
 * null.
 */
using System;
using System.Text;

namespace SignIn.Common.ScreenMonitor
{
    /// <summary>
    /// https://en.wikipedia.org/wiki/Extended_Display_Identification_Data
    ///
    /// https://en.wikipedia.org/wiki/Extended_Display_Identification_Data#EDID_1.4_data_format
    /// </summary>
    public class EdidParser
    {
        public static MonitorEdid ParseEdid(byte[] bytes)
        {
            // Because the length must be a positive multiple of 128, every fixed index used below
            // is within range.
            if (bytes.Length != 0 && bytes.Length % 128 == 0 && !IsInValidEdid(bytes))
            {
                var edid = new MonitorEdid();

                edid.ProductId = GetMonitorProductId(bytes);
                // The high nibble of byte 68 supplies the upper four bits of a 12-bit width, and
                // its low nibble those of the height. For example, byte 68 = 0x21 with byte 66 =
                // 0x10 gives width 0x210, which is 528.
                edid.Width = ((bytes[68] & 0xF0) << 4) + bytes[66];
                edid.Height = ((bytes[68] & 0x0F) << 8) + bytes[67];
                edid.Version = string.Format("{0}.{1}", (int)bytes[18], (int)bytes[19]);
                // The year byte is an offset from 1990, and the week byte is used as it is.
                edid.ProductDate = string.Format("Year:{0} Week:{1}", 1990 + bytes[17], (int)bytes[16]);

                return edid;
            }
            return null;
        }

        private static bool IsInValidEdid(byte[] bytes)
        {
            // Checks the fixed eight-byte EDID header; any mismatched byte makes the block
            // invalid.
            return bytes[0] != 0x00
                   || bytes[1] != 0xff
                   || bytes[2] != 0xff
                   || bytes[3] != 0xff
                   || bytes[4] != 0xff
                   || bytes[5] != 0xff
                   || bytes[6] != 0xff
                   || bytes[7] != 0x00;
        }

        private static string GetMonitorProductId(byte[] bytes)
        {
            byte nameHigh = bytes[8];
            byte nameLow = bytes[9];
            byte productHigh = bytes[11];
            byte productLow = bytes[10];

            StringBuilder builder = new StringBuilder();

            // The manufacturer code packs three 5-bit letters into bytes 8 and 9, with 1 meaning
            // A, hence adding 65 - 1: a 5-bit value of 3 gives C.
            var letter1 = ((nameHigh & 0x7c) >> 2) + 65 - 1;
            builder.Append((char)letter1);
            var letter2 = (((nameHigh & 0x03) << 3 | (nameLow & 0xe0) >> 5) & 0x1f) + 65 - 1;
            builder.Append((char)letter2);
            var letter3 = ((nameLow & 0x1f) + 65 - 1);
            builder.Append((char)letter3);
            builder.Append(" ");
            // A zero high product byte becomes 00; other bytes are written as uppercase hex
            // without padding, so high 0 and low 0x3C give 003C.
            if (Convert.ToString(productHigh, 16) == "0")
            {
                builder.Append("00");
            }
            else
            {
                builder.Append(Convert.ToString(productHigh, 16).ToUpper());
            }
            builder.Append(Convert.ToString(productLow, 16).ToUpper());
            return builder.ToString();
        }
    }
}
