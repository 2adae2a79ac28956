using System;
using System.Globalization;

namespace MILELOR.Utility
{
    /// <summary>字符串操作.</summary>
    public static class StringOp
    {
        /// <summary>
        /// Uses <paramref name="preferred"/> when it has text (not null, empty or blanks) and
        /// keeps <paramref name="current"/> otherwise: StringOp.TryUse("重打小票", setTitle) prints
        /// the configured title if there is one.
        /// </summary>
        public static string TryUse(this string current, string preferred)
        {
            return string.IsNullOrWhiteSpace(preferred) ? current : preferred;
        }

        /// <summary>
        /// 16进制字符串转字节数组: "FF0A" is { 0xFF, 0x0A }. Spaces are ignored, an odd length is
        /// padded with a trailing 0 ("ABC" reads as "ABC0"). A character that is not hex throws
        /// <see cref="FormatException"/>; null or blank gives an empty array.
        /// </summary>
        public static byte[] strToToHexByte(string hexString)
        {
            if (string.IsNullOrWhiteSpace(hexString))
                return new byte[0];
            string hex = hexString.Replace(" ", "");
            if (hex.Length % 2 != 0)
                hex += "0";
            byte[] bytes = new byte[hex.Length / 2];
            for (int i = 0; i < bytes.Length; i++)
                bytes[i] = byte.Parse(hex.Substring(i * 2, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
            return bytes;
        }

        /// <summary><see cref="Utils.ToStringAmtN"/>: thousands separators when asked.</summary>
        public static string ToStringAmtN(object amount, bool addComma)
        {
            return Utils.ToStringAmtN(amount, addComma);
        }
    }
}
