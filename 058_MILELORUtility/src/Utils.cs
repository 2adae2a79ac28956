using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Web;
using System.Windows.Forms;
using MILELOR.Utility.Enum;
using Newtonsoft.Json;

namespace MILELOR.Utility
{
    /// <summary>
    /// 通用转换工具类. Holds the conversion rules that nearly every part of the back end uses,
    /// both as static helpers (<c>Utils.ToStringEx(x)</c>) and as extension methods
    /// (<c>x.ToStringEx()</c>).
    /// </summary>
    /// <remarks>
    /// The rules shared by all conversions:
    /// <list type="bullet">
    /// <item>null and <see cref="DBNull"/> count as "no value": strings become "", numbers the
    /// default (0 unless one is passed), nullable results null.</item>
    /// <item>Text is parsed with the current culture first, then the invariant culture; leading
    /// and trailing blanks, thousands separators and a currency sign are accepted.</item>
    /// <item>Amount rounding is 四舍五入 (<see cref="MidpointRounding.AwayFromZero"/>), so 2.345
    /// becomes 2.35 and -2.345 becomes -2.35.</item>
    /// <item>None of the conversions throws on bad input; each falls back to its default.</item>
    /// </list>
    /// <see cref="UtilityHandler"/> exposes the same rules under its own name; the logic lives
    /// here only. The extension methods live here only as well, so a call such as
    /// <c>x.ToStringEx()</c> is never ambiguous.
    /// </remarks>
    public static class Utils
    {
        #region 内部解析

        /// <summary>True for null and DBNull.</summary>
        internal static bool IsNull(object obj)
        {
            return obj == null || obj is DBNull;
        }

        /// <summary>
        /// Reads a decimal from any value: numbers directly, bool as 1/0, text by
        /// <see cref="TryParseDecimalText"/>. Returns false for null, DBNull, blank or bad text.
        /// </summary>
        internal static bool TryParseDecimal(object obj, out decimal result)
        {
            result = 0m;
            if (IsNull(obj))
                return false;
            if (obj is decimal)
            {
                result = (decimal)obj;
                return true;
            }
            if (obj is bool)
            {
                result = (bool)obj ? 1m : 0m;
                return true;
            }
            string text = obj as string;
            if (text != null)
                return TryParseDecimalText(text, out result);
            if (obj is char)
                return TryParseDecimalText(obj.ToString(), out result);
            IConvertible convertible = obj as IConvertible;
            if (convertible != null)
            {
                switch (convertible.GetTypeCode())
                {
                    case TypeCode.SByte:
                    case TypeCode.Byte:
                    case TypeCode.Int16:
                    case TypeCode.UInt16:
                    case TypeCode.Int32:
                    case TypeCode.UInt32:
                    case TypeCode.Int64:
                    case TypeCode.UInt64:
                    case TypeCode.Single:
                    case TypeCode.Double:
                        try
                        {
                            result = Convert.ToDecimal(obj, CultureInfo.InvariantCulture);
                            return true;
                        }
                        catch
                        {
                            // NaN, infinity or a double beyond the decimal range.
                            result = 0m;
                            return false;
                        }
                }
            }
            return TryParseDecimalText(Convert.ToString(obj, CultureInfo.CurrentCulture), out result);
        }

        /// <summary>
        /// Parses text as a decimal: current culture, then invariant culture, first as a plain
        /// number ("1,234.50", " 12 ", "-3") and then allowing a currency sign or an exponent.
        /// </summary>
        internal static bool TryParseDecimalText(string text, out decimal result)
        {
            result = 0m;
            if (string.IsNullOrWhiteSpace(text))
                return false;
            text = text.Trim();
            return decimal.TryParse(text, NumberStyles.Number, CultureInfo.CurrentCulture, out result)
                || decimal.TryParse(text, NumberStyles.Number, CultureInfo.InvariantCulture, out result)
                || decimal.TryParse(text, NumberStyles.Any, CultureInfo.CurrentCulture, out result)
                || decimal.TryParse(text, NumberStyles.Any, CultureInfo.InvariantCulture, out result);
        }

        /// <summary>
        /// Reads an Int64: integer text directly, anything else through the decimal reading and
        /// rounded 四舍五入. Out of range counts as bad input.
        /// </summary>
        internal static bool TryParseInt64(object obj, out long result)
        {
            result = 0;
            if (IsNull(obj))
                return false;
            if (obj is int)
            {
                result = (int)obj;
                return true;
            }
            if (obj is long)
            {
                result = (long)obj;
                return true;
            }
            string text = obj as string;
            if (text != null && long.TryParse(text.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out result))
                return true;
            decimal d;
            if (!TryParseDecimal(obj, out d))
                return false;
            d = Math.Round(d, 0, MidpointRounding.AwayFromZero);
            if (d > long.MaxValue || d < long.MinValue)
                return false;
            result = (long)d;
            return true;
        }

        /// <summary>Int32 reading, same rules as <see cref="TryParseInt64"/>.</summary>
        internal static bool TryParseInt32(object obj, out int result)
        {
            result = 0;
            long l;
            if (!TryParseInt64(obj, out l) || l > int.MaxValue || l < int.MinValue)
                return false;
            result = (int)l;
            return true;
        }

        /// <summary>
        /// Date formats tried before the culture's own parsing, so the stored forms of this
        /// system ("yyyy-MM-dd HH:mm:ss" and the compact "yyyyMMdd...") read the same everywhere.
        /// </summary>
        private static readonly string[] DateFormats =
        {
            "yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd HH:mm:ss.fff", "yyyy-MM-dd HH:mm", "yyyy-MM-dd",
            "yyyy/MM/dd HH:mm:ss", "yyyy/MM/dd", "yyyy-M-d H:m:s", "yyyy/M/d H:m:s", "yyyy-M-d", "yyyy/M/d",
            "yyyyMMddHHmmss", "yyyyMMddHHmm", "yyyyMMdd", "yyyy-MM-ddTHH:mm:ss", "yyyy-MM-ddTHH:mm:ss.fff",
        };

        /// <summary>
        /// Reads a DateTime: a DateTime value directly, text by the fixed formats above, then the
        /// current culture, then the invariant culture. Blank or unreadable text gives false.
        /// </summary>
        internal static bool TryParseDateTime(object obj, out DateTime result)
        {
            result = DateTime.MinValue;
            if (IsNull(obj))
                return false;
            if (obj is DateTime)
            {
                result = (DateTime)obj;
                return true;
            }
            if (obj is DateTimeOffset)
            {
                result = ((DateTimeOffset)obj).LocalDateTime;
                return true;
            }
            string text = Convert.ToString(obj, CultureInfo.CurrentCulture);
            if (string.IsNullOrWhiteSpace(text))
                return false;
            text = text.Trim();
            return DateTime.TryParseExact(text, DateFormats, CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces, out result)
                || DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.AllowWhiteSpaces, out result)
                || DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces, out result);
        }

        /// <summary>Clamps a number of decimal places to what decimal supports (0..28).</summary>
        private static int Places(int digits)
        {
            if (digits < 0) return 0;
            if (digits > 28) return 28;
            return digits;
        }

        /// <summary>10 to the power n, as a decimal (n clamped to 0..28).</summary>
        private static decimal Pow10(int n)
        {
            decimal f = 1m;
            for (int i = 0; i < Places(n); i++)
                f *= 10m;
            return f;
        }

        #endregion

        #region 字符串

        /// <summary>
        /// 格式化字符串: string.Format with the text as the format (042 FrmVipGoodsIn: "{0} 会员暂存成功！".With(vip_no)).
        /// </summary>
        public static string With(this string format, params object[] args)
        {
            return string.Format(format, args);
        }

        /// <summary>
        /// string.IsNullOrWhiteSpace called on the text (064 FrmPayNew: d.item_barcode.IsNullOrWhiteSpace()).
        /// </summary>
        public static bool IsNullOrWhiteSpace(this string value)
        {
            return string.IsNullOrWhiteSpace(value);
        }

        /// <summary>
        /// 转换为字符串. null and DBNull give ""; an enum value the name of the first member declared
        /// with it (members added later as aliases of it come after it, and Enum.ToString picks any
        /// one of the names a value has); anything else its Convert.ToString text.
        /// </summary>
        /// <param name="obj">any value</param>
        /// <param name="isTrim">true trims the result</param>
        public static string ToStringEx(this object obj, bool isTrim = false)
        {
            if (IsNull(obj))
                return string.Empty;
            string text;
            try
            {
                FieldInfo first = obj is System.Enum ? obj.GetType().GetFields(BindingFlags.Public | BindingFlags.Static).FirstOrDefault(f => obj.Equals(f.GetValue(null))) : null;
                text = first != null ? first.Name : Convert.ToString(obj, CultureInfo.CurrentCulture) ?? string.Empty;
            }
            catch
            {
                text = string.Empty;
            }
            return isTrim ? text.Trim() : text;
        }

        /// <summary>Same as <see cref="ToStringEx"/>; kept for callers that use this name.</summary>
        public static string Utils_ToStringEx(this object obj, bool isTrim = false)
        {
            return ToStringEx(obj, isTrim);
        }

        /// <summary>Same as <see cref="ToStringEx"/> without trimming.</summary>
        public static string ToString(object obj)
        {
            return ToStringEx(obj);
        }

        /// <summary>Same as <see cref="ToStringEx"/> without trimming: null and DBNull give "".</summary>
        public static string TryStr(this object obj)
        {
            return ToStringEx(obj);
        }

        /// <summary>
        /// The value as text, or <paramref name="defaultValue"/> when it is null or DBNull.
        /// </summary>
        public static string GetEmpty(object obj, string defaultValue)
        {
            if (IsNull(obj))
                return defaultValue;
            return ToStringEx(obj);
        }

        /// <summary>
        /// Formats a value. Numbers and dates use the format directly; text is read as a date when
        /// the format is a date pattern (letters such as yyyy, MM, HH and no 0 or #), otherwise as
        /// a number. Text that reads as neither comes back unchanged; null and DBNull give "".
        /// </summary>
        /// <example>12.5m.ToStrForMat("0.00") is "12.50"; "2024-3-5".ToStrForMat("yyyy-MM-dd") is "2024-03-05".</example>
        public static string ToStrForMat(this object obj, string format)
        {
            if (IsNull(obj))
                return string.Empty;
            try
            {
                if (!(obj is string) && obj is IFormattable)
                    return ((IFormattable)obj).ToString(format, CultureInfo.CurrentCulture);
                string text = ToStringEx(obj, true);
                if (string.IsNullOrEmpty(format))
                    return text;
                bool dateFormat = format.IndexOfAny(new[] { '0', '#' }) < 0 && format.IndexOfAny("yMdHhms".ToCharArray()) >= 0;
                DateTime dt;
                decimal d;
                if (dateFormat && TryParseDateTime(text, out dt))
                    return dt.ToString(format, CultureInfo.CurrentCulture);
                if (!dateFormat && TryParseDecimalText(text, out d))
                    return d.ToString(format, CultureInfo.CurrentCulture);
                return text;
            }
            catch (FormatException)
            {
                return ToStringEx(obj);
            }
        }

        /// <summary>
        /// True when the text is a plain number: digits with an optional leading minus and an
        /// optional decimal part ("12", "-3", "0.5"). Blank text is not a number.
        /// </summary>
        public static bool IsNumberString(this string str)
        {
            if (string.IsNullOrWhiteSpace(str))
                return false;
            return Regex.IsMatch(str.Trim(), @"^-?[0-9]+(\.[0-9]+)?$");
        }

        /// <summary>Removes blanks: spaces, full-width spaces, tabs and line breaks.</summary>
        public static string DelKongGe(string str)
        {
            if (string.IsNullOrEmpty(str))
                return string.Empty;
            StringBuilder sb = new StringBuilder(str.Length);
            foreach (char c in str)
            {
                if (c == ' ' || c == '\u3000' || c == '\t' || c == '\r' || c == '\n')
                    continue;
                sb.Append(c);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Splits <paramref name="source"/> at <paramref name="separator"/> and drops every part
        /// that contains one of <paramref name="removes"/>; the rest are joined again.
        /// </summary>
        /// <example>RemoveString("A|5低于进价3|B", new[] { "低于进价" }, '|') is "A|B".</example>
        public static string RemoveString(string source, string[] removes, char separator)
        {
            if (string.IsNullOrEmpty(source))
                return source ?? string.Empty;
            if (removes == null || removes.Length == 0)
                return source;
            IEnumerable<string> kept = source.Split(separator)
                .Where(part => !string.IsNullOrEmpty(part)
                               && !removes.Any(r => !string.IsNullOrEmpty(r) && part.Contains(r)));
            return string.Join(separator.ToString(), kept);
        }

        /// <summary>
        /// Appends <paramref name="add"/> to <paramref name="source"/> with the separator between
        /// them. An empty side is skipped, and a part already present is not added again.
        /// </summary>
        public static string StringConcat(string source, string add, string separator)
        {
            source = source ?? string.Empty;
            if (string.IsNullOrEmpty(add))
                return source;
            if (source.Length == 0)
                return add;
            separator = separator ?? string.Empty;
            if (separator.Length > 0 && source.Split(new[] { separator }, StringSplitOptions.None).Contains(add))
                return source;
            return source + separator + add;
        }

        /// <summary>
        /// 阿拉伯数字转中文数字: 1 is 一, 10 is 十, 15 is 十五, 21 is 二十一, 105 is 一百零五.
        /// Negative numbers get a leading 负.
        /// </summary>
        public static string NumToCNNum(int num)
        {
            if (num == 0)
                return CnDigits[0];
            if (num < 0)
                return "负" + NumToCNNum(num == int.MinValue ? int.MaxValue : -num);
            string[] sectionUnits = { "", "万", "亿" };
            List<int> sections = new List<int>();
            for (int n = num; n > 0; n /= 10000)
                sections.Add(n % 10000);
            StringBuilder result = new StringBuilder();
            bool needZero = false;
            for (int i = sections.Count - 1; i >= 0; i--)
            {
                int section = sections[i];
                if (section == 0)
                {
                    needZero = result.Length > 0;
                    continue;
                }
                // 零 between sections: 10001 is 一万零一, 100010 is 十万零一十.
                if (result.Length > 0 && (needZero || section < 1000))
                    result.Append(CnDigits[0]);
                result.Append(SectionToCN(section)).Append(sectionUnits[i]);
                needZero = false;
            }
            string text = result.ToString();
            // 一十 at the start reads 十 (10 to 19, 100000 to 199999).
            return text.StartsWith("一十") ? text.Substring(1) : text;
        }

        private static readonly string[] CnDigits = { "零", "一", "二", "三", "四", "五", "六", "七", "八", "九" };

        /// <summary>0..9999 in Chinese numerals, with 零 for inner gaps (1005 is 一千零五).</summary>
        private static string SectionToCN(int section)
        {
            string[] units = { "", "十", "百", "千" };
            StringBuilder sb = new StringBuilder();
            bool zero = false;
            for (int pos = 3; pos >= 0; pos--)
            {
                int d = section / (int)Math.Pow(10, pos) % 10;
                if (d == 0)
                {
                    zero = sb.Length > 0;
                    continue;
                }
                if (zero)
                    sb.Append(CnDigits[0]);
                sb.Append(CnDigits[d]).Append(units[pos]);
                zero = false;
            }
            return sb.ToString();
        }

        [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern int LCMapString(int locale, int dwMapFlags, string lpSrcStr, int cchSrc,
            [Out] char[] lpDestStr, int cchDest);

        /// <summary>
        /// 简体转繁体 through the Windows code page mapping (LCMAP_TRADITIONAL_CHINESE). Where
        /// that mapping is not available the text comes back unchanged.
        /// </summary>
        public static string ToTraditionalChinese(this string str)
        {
            if (string.IsNullOrEmpty(str))
                return str ?? string.Empty;
            try
            {
                const int zhCN = 0x0804;
                const int LCMAP_TRADITIONAL_CHINESE = 0x04000000;
                char[] target = new char[str.Length * 2 + 1];
                int len = LCMapString(zhCN, LCMAP_TRADITIONAL_CHINESE, str, str.Length, target, target.Length);
                return len > 0 ? new string(target, 0, len) : str;
            }
            catch
            {
                return str;
            }
        }

        /// <summary>
        /// Formats a date the way this system writes it. The pattern may be written in the loose
        /// form "yyyy-mm-dd hh:mm:ss": mm directly after the year is the month and hh is the
        /// 24-hour clock. A value that is not a date comes back as text.
        /// </summary>
        public static string DateFormart(object date, string format)
        {
            DateTime dt;
            if (!TryParseDateTime(date, out dt))
                return ToStringEx(date);
            return dt.ToString(NormalizeDateFormat(format), CultureInfo.InvariantCulture);
        }

        /// <summary>"yyyy-mm-dd hh:mm:ss" to "yyyy-MM-dd HH:mm:ss"; a proper pattern stays as is.</summary>
        internal static string NormalizeDateFormat(string format)
        {
            if (string.IsNullOrEmpty(format))
                return "yyyy-MM-dd HH:mm:ss";
            string f = format;
            // The month: mm that follows the year (yyyy-mm, yyyy/mm, yyyymm).
            f = Regex.Replace(f, @"(y{2,4}[-/. ]?)mm", "$1MM");
            f = f.Replace("hh", "HH");
            return f;
        }

        #endregion

        #region 数字

        /// <summary>转换为decimal: null, DBNull, blank or bad text give <paramref name="defaultValue"/>.</summary>
        public static decimal ToDecimal(this object obj, decimal defaultValue = 0m)
        {
            decimal d;
            return TryParseDecimal(obj, out d) ? d : defaultValue;
        }

        /// <summary>Same as <see cref="ToDecimal"/>; kept for callers that use this name.</summary>
        public static decimal Utils_ToDecimal(this object obj, decimal defaultValue = 0m)
        {
            return ToDecimal(obj, defaultValue);
        }

        /// <summary>转换为decimal: null, DBNull, blank or bad text give 0.</summary>
        public static decimal ToDecimalEx(this object obj)
        {
            return ToDecimal(obj, 0m);
        }

        /// <summary>转换为decimal, or <paramref name="defaultValue"/> (0 unless given) for bad input.</summary>
        public static decimal TryDecimal(this object obj, decimal defaultValue = 0m)
        {
            return ToDecimal(obj, defaultValue);
        }

        /// <summary>
        /// 转换为int: integer text directly, decimals rounded 四舍五入 ("12.5" is 13); null,
        /// DBNull, blank, bad text or a value out of the int range give 0.
        /// </summary>
        public static int ToIntEx(this object obj)
        {
            int i;
            return TryParseInt32(obj, out i) ? i : 0;
        }

        /// <summary>Same as <see cref="ToIntEx"/>; kept for callers that use this name.</summary>
        public static int Utils_ToIntEx(this object obj)
        {
            return ToIntEx(obj);
        }

        /// <summary>Same as <see cref="ToIntEx"/>.</summary>
        public static int ToInt32(this object obj)
        {
            return ToIntEx(obj);
        }

        /// <summary>转换为long, same rules as <see cref="ToIntEx"/>.</summary>
        public static long ToInt64Ex(this object obj)
        {
            long l;
            return TryParseInt64(obj, out l) ? l : 0L;
        }

        /// <summary>
        /// 转换为int?: the value read as in <see cref="ToIntEx"/>, or
        /// <paramref name="defaultValue"/> (null unless given) when it cannot be read.
        /// </summary>
        public static int? ToInt(object obj, int? defaultValue = null)
        {
            int i;
            return TryParseInt32(obj, out i) ? i : defaultValue;
        }

        /// <summary>转换为int, or <paramref name="defaultValue"/> (0 unless given) for bad input.</summary>
        public static int TryInt(this object obj, int defaultValue = 0)
        {
            int i;
            return TryParseInt32(obj, out i) ? i : defaultValue;
        }

        /// <summary>
        /// 转换为bool: a bool as is; numbers true when not 0; text true for "true", "1", "y",
        /// "yes", "是", "on" and numbers other than 0 (any case, blanks ignored). Everything else,
        /// null and DBNull included, is false.
        /// </summary>
        public static bool ToBoolEx(this object obj)
        {
            if (IsNull(obj))
                return false;
            if (obj is bool)
                return (bool)obj;
            string text = ToStringEx(obj, true).ToLowerInvariant();
            if (text.Length == 0)
                return false;
            switch (text)
            {
                case "true":
                case "y":
                case "yes":
                case "on":
                case "是":
                    return true;
                case "false":
                case "n":
                case "no":
                case "off":
                case "否":
                    return false;
            }
            decimal d;
            return TryParseDecimal(obj, out d) && d != 0m;
        }

        /// <summary>
        /// 金额四舍五入保留两位, as text: 12.345 is "12.35", 3 is "3.00".
        /// </summary>
        public static string TryMath(this decimal value)
        {
            return ToStringAmtEx(value, 2);
        }

        /// <summary>Same as <see cref="TryMath(decimal)"/>; null counts as 0.</summary>
        public static string TryMath(this decimal? value)
        {
            return ToStringAmtEx(value ?? 0m, 2);
        }

        /// <summary>Same as <see cref="TryMath(decimal)"/> for any value read by <see cref="ToDecimal"/>.</summary>
        public static string TryMath(this object value)
        {
            return ToStringAmtEx(value, 2);
        }

        /// <summary>
        /// 金额格式化: the value rounded 四舍五入 to <paramref name="digits"/> places and written with
        /// exactly that many places (12.345 with 2 is "12.35", 5 with 2 is "5.00"). Null, DBNull
        /// or bad text count as 0.
        /// </summary>
        public static string ToStringAmtEx(this object obj, int digits = 2)
        {
            int places = Places(digits);
            decimal d = Math.Round(ToDecimal(obj), places, MidpointRounding.AwayFromZero);
            return d.ToString("F" + places, CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// 金额格式化 with the places configured for the kind of amount (see
        /// <see cref="SetAmtRounding"/>; bill_amt and bill_price default to 2, bill_qty to 3).
        /// </summary>
        public static string ToStringAmtEx(this object obj, EnumAmtRounding rounding)
        {
            return ToStringAmtEx(obj, GetAmtRounding(rounding));
        }

        private static readonly Dictionary<EnumAmtRounding, int> amtRounding = new Dictionary<EnumAmtRounding, int>
        {
            { EnumAmtRounding.bill_amt, 2 },
            { EnumAmtRounding.bill_price, 2 },
            { EnumAmtRounding.bill_qty, 3 },
        };

        /// <summary>Sets the number of decimal places used for a kind of amount.</summary>
        public static void SetAmtRounding(EnumAmtRounding rounding, int digits)
        {
            lock (amtRounding)
                amtRounding[rounding] = Places(digits);
        }

        /// <summary>The number of decimal places used for a kind of amount (2 if never set).</summary>
        public static int GetAmtRounding(EnumAmtRounding rounding)
        {
            lock (amtRounding)
            {
                int digits;
                return amtRounding.TryGetValue(rounding, out digits) ? digits : 2;
            }
        }

        /// <summary>Same rule as <see cref="ToStringAmtEx(object, int)"/>.</summary>
        public static string ToStringAmt(this object obj, int digits = 2)
        {
            return ToStringAmtEx(obj, digits);
        }

        /// <summary>
        /// 数量格式化: rounded 四舍五入 to <paramref name="digits"/> places, written with that many
        /// places; same rule as <see cref="ToStringAmtEx(object, int)"/>.
        /// </summary>
        public static string ToStringNumEx(this object obj, int digits = 2)
        {
            return ToStringAmtEx(obj, digits);
        }

        /// <summary>
        /// 金额千分位: with <paramref name="addComma"/> a number is written with thousands
        /// separators and the decimal places it had ("1234.50" is "1,234.50"); without it, or for
        /// text that is not a number, the text comes back unchanged.
        /// </summary>
        public static string ToStringAmtN(this object obj, bool addComma)
        {
            string text = ToStringEx(obj, true);
            if (!addComma)
                return text;
            decimal d;
            if (!TryParseDecimal(obj, out d))
                return text;
            int places;
            string sep = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            if (obj is string)
            {
                string plain = text.Replace(CultureInfo.CurrentCulture.NumberFormat.NumberGroupSeparator, "");
                int pos = plain.LastIndexOf(sep, StringComparison.Ordinal);
                places = pos < 0 ? 0 : plain.Length - pos - sep.Length;
            }
            else
            {
                int[] bits = decimal.GetBits(d);
                places = (bits[3] >> 16) & 0x7F;
            }
            return d.ToString("N" + Places(places), CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// 数字串按位数转小数: reads digit text and moves the decimal point
        /// <paramref name="decimals"/> places left, as the scale barcodes encode weights and
        /// amounts ("01234" with 3 is 1.234, with 0 is 1234). Blank or bad text gives 0.
        /// </summary>
        public static decimal? ToDecimalOfStr(this object obj, int decimals)
        {
            decimal d;
            if (!TryParseDecimalText(ToStringEx(obj, true), out d))
                return 0m;
            return d / Pow10(decimals);
        }

        /// <summary>四舍五入 to <paramref name="digits"/> places; null stays null.</summary>
        public static decimal? ToDecimalRound(this decimal? value, int digits)
        {
            if (!value.HasValue)
                return null;
            return Math.Round(value.Value, Places(digits), MidpointRounding.AwayFromZero);
        }

        /// <summary>四舍五入 to <paramref name="digits"/> places.</summary>
        public static decimal? ToDecimalRound(this decimal value, int digits)
        {
            return ToDecimalRound((decimal?)value, digits);
        }

        /// <summary>
        /// 只舍不入: cuts after <paramref name="digits"/> places, toward zero (12.349 with 2 is
        /// 12.34, -12.349 is -12.34); null stays null.
        /// </summary>
        public static decimal? ToDecimalCut(this decimal? value, int digits)
        {
            if (!value.HasValue)
                return null;
            try
            {
                decimal f = Pow10(digits);
                return Math.Truncate(value.Value * f) / f;
            }
            catch (OverflowException)
            {
                return value;
            }
        }

        /// <summary>只舍不入 to <paramref name="digits"/> places.</summary>
        public static decimal? ToDecimalCut(this decimal value, int digits)
        {
            return ToDecimalCut((decimal?)value, digits);
        }

        /// <summary>
        /// 直接进位: any remainder after <paramref name="digits"/> places carries the last place up,
        /// away from zero (12.341 with 2 is 12.35, -12.341 is -12.35); null stays null.
        /// </summary>
        public static decimal? ToDecimalIn(this decimal? value, int digits)
        {
            if (!value.HasValue)
                return null;
            try
            {
                decimal f = Pow10(digits);
                decimal scaled = value.Value * f;
                decimal carried = scaled >= 0 ? Math.Ceiling(scaled) : Math.Floor(scaled);
                return carried / f;
            }
            catch (OverflowException)
            {
                return value;
            }
        }

        /// <summary>直接进位 to <paramref name="digits"/> places.</summary>
        public static decimal? ToDecimalIn(this decimal value, int digits)
        {
            return ToDecimalIn((decimal?)value, digits);
        }

        /// <summary>
        /// 整数位四舍五入: rounds to a multiple of 10^<paramref name="n"/> (1234.5 with 1 is 1230,
        /// with 2 is 1200); n of 0 or less rounds to a whole number.
        /// </summary>
        public static decimal? ToNDigitsBeforeDecimalRound(decimal? value, int n)
        {
            if (!value.HasValue)
                return null;
            decimal f = Pow10(n);
            return Math.Round(value.Value / f, 0, MidpointRounding.AwayFromZero) * f;
        }

        /// <summary>整数位只舍不入: cuts to a multiple of 10^<paramref name="n"/>, toward zero (1299 with 2 is 1200).</summary>
        public static decimal? ToNDigitsBeforeDecimalCut(decimal? value, int n)
        {
            if (!value.HasValue)
                return null;
            decimal f = Pow10(n);
            return Math.Truncate(value.Value / f) * f;
        }

        /// <summary>整数位进位: carries up to a multiple of 10^<paramref name="n"/>, away from zero (1201 with 2 is 1300).</summary>
        public static decimal? ToNDigitsBeforeDecimalIn(decimal? value, int n)
        {
            if (!value.HasValue)
                return null;
            decimal f = Pow10(n);
            decimal scaled = value.Value / f;
            return (scaled >= 0 ? Math.Ceiling(scaled) : Math.Floor(scaled)) * f;
        }

        /// <summary>
        /// 按抹零规则取整 (the moneyround setting). <paramref name="mode"/>:
        /// 0 四舍五入到分, 1 四舍五入到角, 2 四舍五入到元, 3 只取角 (cut to 角), 4 只取元 (cut to 元),
        /// 5 value minus <paramref name="value2"/> rounded to 分, 6 进位到分,
        /// 7 carry to 角 when the 角 digit is not 0, else cut to 元,
        /// 8 carry to 角 when there is any 角 or 分, else cut to 元, 9 unchanged.
        /// A mode from 10 to 100 or below 0 counts as 1; above 100, or null, leaves the value.
        /// Null stays null.
        /// </summary>
        public static decimal? GetWeCharRound(decimal? value, decimal? value2, int? mode)
        {
            if (!value.HasValue)
                return null;
            if (mode <= 100 && (mode > 9 || mode < 0))
                mode = 1;
            decimal? front;
            decimal? behind;
            switch (mode)
            {
                case 0:
                    return ToDecimalCut(ToDecimalRound(value, 2), 2);
                case 1:
                    return ToDecimalCut(ToDecimalRound(value, 1), 1);
                case 2:
                    return ToDecimalCut(ToDecimalRound(value, 0), 0);
                case 3:
                    return ToDecimalCut(value, 1);
                case 4:
                    return ToDecimalCut(value, 0);
                case 5:
                    return ToDecimalRound((value ?? 0) - (value2 ?? 0), 2);
                case 6:
                    return ToDecimalIn(value, 2);
                case 7:
                    front = ToDecimalCut(value, 1);
                    behind = ToDecimalCut(value, 0);
                    return (front - behind) != 0 ? ToDecimalIn(value, 1) : ToDecimalCut(value, 0);
                case 8:
                    front = ToDecimalCut(value, 0);
                    behind = ToDecimalCut(value, 2);
                    return (behind - front) != 0 ? ToDecimalIn(value, 1) : ToDecimalCut(value, 0);
                default:
                    return value;
            }
        }

        #endregion

        #region 日期

        /// <summary>
        /// 转换为DateTime?: a date value, or text in the usual forms ("yyyy-MM-dd HH:mm:ss",
        /// "yyyy/MM/dd", "yyyyMMdd", the current culture); null, DBNull, blank or unreadable text
        /// give null.
        /// </summary>
        public static DateTime? ToDateTimeEx(this object obj)
        {
            DateTime dt;
            return TryParseDateTime(obj, out dt) ? dt : (DateTime?)null;
        }

        /// <summary>
        /// 转换为DateTime?: as <see cref="ToDateTimeEx"/>, with <paramref name="defaultValue"/>
        /// (null unless given) for a value that cannot be read.
        /// </summary>
        public static DateTime? ToDateTime(this object obj, DateTime? defaultValue = null)
        {
            DateTime dt;
            return TryParseDateTime(obj, out dt) ? dt : defaultValue;
        }

        /// <summary>Seconds since 1970-01-01 00:00:00 UTC.</summary>
        public static long getDefauleTimestamp()
        {
            return (long)(DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
        }

        #endregion

        #region SQL

        /// <summary>
        /// A value written as an SQL literal: text and dates quoted with inner quotes doubled
        /// ("it's" is 'it''s', a date is 'yyyy-MM-dd HH:mm:ss'), numbers in invariant form, bool
        /// as 1 or 0, an enum as its number. Null or DBNull give
        /// <paramref name="defaultValue"/> written the same way, or null without one.
        /// </summary>
        public static string GetSQLValue(this object obj, object defaultValue = null)
        {
            if (IsNull(obj))
                return IsNull(defaultValue) ? "null" : GetSQLValue(defaultValue);
            if (obj is string || obj is char || obj is Guid)
                return "'" + obj.ToString().Replace("'", "''") + "'";
            if (obj is DateTime)
                return "'" + ((DateTime)obj).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "'";
            if (obj is bool)
                return (bool)obj ? "1" : "0";
            if (obj is System.Enum)
                return Convert.ToInt64(obj, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
            IConvertible convertible = obj as IConvertible;
            if (convertible != null)
            {
                switch (convertible.GetTypeCode())
                {
                    case TypeCode.SByte:
                    case TypeCode.Byte:
                    case TypeCode.Int16:
                    case TypeCode.UInt16:
                    case TypeCode.Int32:
                    case TypeCode.UInt32:
                    case TypeCode.Int64:
                    case TypeCode.UInt64:
                    case TypeCode.Single:
                    case TypeCode.Double:
                    case TypeCode.Decimal:
                        return convertible.ToString(CultureInfo.InvariantCulture);
                }
            }
            return "'" + Convert.ToString(obj, CultureInfo.InvariantCulture).Replace("'", "''") + "'";
        }

        #endregion

        #region 条码 / 校验

        /// <summary>
        /// 条码校验位检查 (EAN-13, EAN-8, UPC and the scale barcodes): all digits, and the last
        /// digit is the GS1 check digit of the ones before it. Blank, one digit or any other
        /// character fails.
        /// </summary>
        public static bool BarcodeCheckout(this string barcode)
        {
            if (string.IsNullOrWhiteSpace(barcode))
                return false;
            barcode = barcode.Trim();
            if (barcode.Length < 2 || !barcode.All(c => c >= '0' && c <= '9'))
                return false;
            int sum = 0;
            // From the right, skipping the check digit: weights 3, 1, 3, 1 ...
            for (int i = barcode.Length - 2, w = 3; i >= 0; i--, w = w == 3 ? 1 : 3)
                sum += (barcode[i] - '0') * w;
            int check = (10 - sum % 10) % 10;
            return check == barcode[barcode.Length - 1] - '0';
        }

        /// <summary>MD5 of the text in the named encoding ("UTF-8", "GB2312"...), as 32 lower-case hex digits.</summary>
        public static string SignMD5(string text, string charset)
        {
            Encoding encoding;
            try
            {
                encoding = string.IsNullOrEmpty(charset) ? Encoding.UTF8 : Encoding.GetEncoding(charset);
            }
            catch (ArgumentException)
            {
                encoding = Encoding.UTF8;
            }
            using (MD5 md5 = MD5.Create())
            {
                byte[] hash = md5.ComputeHash(encoding.GetBytes(text ?? string.Empty));
                StringBuilder sb = new StringBuilder(32);
                foreach (byte b in hash)
                    sb.Append(b.ToString("x2"));
                return sb.ToString();
            }
        }

        #endregion

        #region 对象复制

        /// <summary>A deep copy of the object (binary for [Serializable] types, JSON otherwise).</summary>
        public static T CopyValue<T>(this T source)
        {
            return DeepClone(source);
        }

        /// <summary>
        /// A new <typeparamref name="TOut"/> filled from the same-named members of the source (a
        /// deep copy when both types are the same). Null gives default.
        /// </summary>
        public static TOut CopyValue<TIn, TOut>(this TIn source)
        {
            if (source == null)
                return default(TOut);
            if (typeof(TIn) == typeof(TOut))
                return (TOut)(object)DeepClone(source);
            string json = JsonConvert.SerializeObject(source, CloneSettings);
            return JsonConvert.DeserializeObject<TOut>(json, CloneSettings);
        }

        /// <summary>A deep copy of a list or any other object; changing the copy leaves the original alone.</summary>
        public static T CopyList<T>(this T source)
        {
            return DeepClone(source);
        }

        /// <summary>
        /// Copies every readable property of <paramref name="source"/> onto the writable property
        /// of the same name on <paramref name="target"/> (a shallow copy; properties whose types
        /// do not match are converted where possible and skipped otherwise).
        /// </summary>
        public static void CopyTo<TSource, TTarget>(TSource source, TTarget target)
        {
            if (source == null || target == null)
                return;
            PropertyInfo[] targetProps = target.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance);
            foreach (PropertyInfo sp in source.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (!sp.CanRead || sp.GetIndexParameters().Length > 0)
                    continue;
                PropertyInfo tp = targetProps.FirstOrDefault(p => p.Name == sp.Name && p.CanWrite && p.GetIndexParameters().Length == 0);
                if (tp == null)
                    continue;
                try
                {
                    object value = sp.GetValue(source, null);
                    object converted;
                    if (TryChangeType(value, tp.PropertyType, out converted))
                        tp.SetValue(target, converted, null);
                }
                catch
                {
                    // A property that cannot be read or written is left as it is.
                }
            }
        }

        internal static readonly JsonSerializerSettings CloneSettings = new JsonSerializerSettings
        {
            ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
            ObjectCreationHandling = ObjectCreationHandling.Replace,
        };

        internal static T DeepClone<T>(T source)
        {
            if (source == null)
                return default(T);
            Type type = source.GetType();
            if (type.IsValueType || source is string)
                return source;
            if (type.IsSerializable)
            {
                try
                {
                    using (MemoryStream ms = new MemoryStream())
                    {
                        BinaryFormatter formatter = new BinaryFormatter();
                        formatter.Serialize(ms, source);
                        ms.Position = 0;
                        return (T)formatter.Deserialize(ms);
                    }
                }
                catch (Exception)
                {
                    // A member that cannot be serialised: fall back to JSON.
                }
            }
            string json = JsonConvert.SerializeObject(source, CloneSettings);
            return (T)JsonConvert.DeserializeObject(json, type, CloneSettings);
        }

        /// <summary>
        /// Converts a value to a target type with the rules of this class: null/DBNull give the
        /// type's default (null for reference and nullable types), text reads as numbers, dates,
        /// bools, enums and Guids. Returns false when the value cannot be converted.
        /// </summary>
        internal static bool TryChangeType(object value, Type targetType, out object result)
        {
            result = null;
            Type underlying = Nullable.GetUnderlyingType(targetType);
            bool nullable = underlying != null || !targetType.IsValueType;
            Type t = underlying ?? targetType;
            if (IsNull(value))
            {
                if (nullable)
                    return true;
                result = Activator.CreateInstance(targetType);
                return true;
            }
            if (t.IsInstanceOfType(value))
            {
                result = value;
                return true;
            }
            if (t == typeof(string))
            {
                result = value is DateTime
                    ? ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture)
                    : Convert.ToString(value, CultureInfo.InvariantCulture);
                return true;
            }
            if (t == typeof(DateTime))
            {
                DateTime dt;
                if (!TryParseDateTime(value, out dt))
                    return false;
                result = dt;
                return true;
            }
            if (t == typeof(bool))
            {
                result = ToBoolEx(value);
                return true;
            }
            if (t == typeof(Guid))
            {
                Guid g;
                if (!Guid.TryParse(ToStringEx(value, true), out g))
                    return false;
                result = g;
                return true;
            }
            if (t.IsEnum)
            {
                try
                {
                    long n;
                    result = TryParseInt64(value, out n)
                        ? System.Enum.ToObject(t, n)
                        : System.Enum.Parse(t, ToStringEx(value, true), true);
                    return true;
                }
                catch
                {
                    return false;
                }
            }
            decimal d;
            switch (Type.GetTypeCode(t))
            {
                case TypeCode.SByte:
                case TypeCode.Byte:
                case TypeCode.Int16:
                case TypeCode.UInt16:
                case TypeCode.Int32:
                case TypeCode.UInt32:
                case TypeCode.Int64:
                case TypeCode.UInt64:
                    long l;
                    if (!TryParseInt64(value, out l))
                        return false;
                    try
                    {
                        result = Convert.ChangeType(l, t, CultureInfo.InvariantCulture);
                        return true;
                    }
                    catch
                    {
                        return false;
                    }
                case TypeCode.Single:
                case TypeCode.Double:
                case TypeCode.Decimal:
                    if (!TryParseDecimal(value, out d))
                        return false;
                    result = Convert.ChangeType(d, t, CultureInfo.InvariantCulture);
                    return true;
            }
            try
            {
                result = Convert.ChangeType(value, t, CultureInfo.InvariantCulture);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// A DataTable with one column per public readable property of <typeparamref name="T"/>
        /// (nullable types use their underlying type) and one row per item; null gives an empty
        /// table.
        /// </summary>
        public static DataTable ListToDataTable<T>(this IEnumerable<T> list)
        {
            DataTable table = new DataTable(typeof(T).Name);
            PropertyInfo[] props = typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.CanRead && p.GetIndexParameters().Length == 0).ToArray();
            foreach (PropertyInfo p in props)
                table.Columns.Add(p.Name, Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType);
            if (list == null)
                return table;
            foreach (T item in list)
            {
                DataRow row = table.NewRow();
                if (item != null)
                {
                    foreach (PropertyInfo p in props)
                        row[p.Name] = p.GetValue(item, null) ?? DBNull.Value;
                }
                table.Rows.Add(row);
            }
            return table;
        }

        #endregion

        #region 界面

        /// <summary>Sets a control's Text, through Invoke when called off the control's thread.</summary>
        public static void SetText(Control control, string text)
        {
            if (control == null || control.IsDisposed)
                return;
            if (control.InvokeRequired)
                control.BeginInvoke(new Action(() => SetText(control, text)));
            else
                control.Text = text;
        }

        /// <summary>Sets a tool strip item's Text, through its owner's Invoke when needed.</summary>
        public static void SetText(ToolStripItem item, string text)
        {
            if (item == null)
                return;
            ToolStrip owner = item.Owner;
            if (owner != null && !owner.IsDisposed && owner.InvokeRequired)
                owner.BeginInvoke(new Action(() => item.Text = text));
            else
                item.Text = text;
        }

        /// <summary>True when the dialog answered OK.</summary>
        public static bool DialogResultIsOK(this DialogResult result)
        {
            return result == DialogResult.OK;
        }

        /// <summary>True when the dialog answered Cancel.</summary>
        public static bool DialogResultIsCancel(this DialogResult result)
        {
            return result == DialogResult.Cancel;
        }

        /// <summary>Opens an address with the system's default program (the browser for http). False if that fails.</summary>
        public static bool OpenUrl(string url)
        {
            if (string.IsNullOrWhiteSpace(url))
                return false;
            try
            {
                Process.Start(url.Trim());
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>Runs the action on the thread pool.</summary>
        public static Task TaskStart(Action action)
        {
            if (action == null)
                return Task.FromResult(0);
            return Task.Factory.StartNew(action);
        }

        #endregion

        #region 环境 / 配置

        private static string AppSetting(string key, string defaultValue)
        {
            try
            {
                string value = ConfigurationManager.AppSettings[key];
                return string.IsNullOrEmpty(value) ? defaultValue : value;
            }
            catch (ConfigurationErrorsException)
            {
                return defaultValue;
            }
        }

        private static string _token;

        /// <summary>The access token for the registration service: appSettings "token" unless set.</summary>
        public static string token
        {
            get { return _token ?? AppSetting("token", string.Empty); }
            set { _token = value; }
        }

        /// <summary>"1" when this is a headquarters (HT) deployment: appSettings "isHT", default "0".</summary>
        public static string isHT()
        {
            return AppSetting("isHT", "0");
        }

        /// <summary>The operation platform's base address, ending in "/": appSettings "OperationPlatform".</summary>
        public static string getOperationPlatform()
        {
            string url = AppSetting("OperationPlatform", string.Empty);
            if (url.Length > 0 && !url.EndsWith("/"))
                url += "/";
            return url;
        }

        /// <summary>The registration service address: appSettings "WeiUrl".</summary>
        public static string WeiUrl()
        {
            return AppSetting("WeiUrl", string.Empty);
        }

        /// <summary>The entry program's version ("1.0.0.1" when it cannot be read).</summary>
        public static string GetLocalVer()
        {
            try
            {
                Assembly entry = Assembly.GetEntryAssembly();
                if (entry != null)
                    return entry.GetName().Version.ToString();
            }
            catch (Exception)
            {
            }
            return "1.0.0.1";
        }

        /// <summary>True when the program runs with administrator rights.</summary>
        public static bool IsAdminLogin()
        {
            try
            {
                using (WindowsIdentity identity = WindowsIdentity.GetCurrent())
                    return new WindowsPrincipal(identity).IsInRole(WindowsBuiltInRole.Administrator);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// The caller's address: the web request's client address inside a web request, otherwise
        /// this machine's first IPv4 address (127.0.0.1 if it has none).
        /// </summary>
        public static string getClientIP()
        {
            try
            {
                HttpContext context = HttpContext.Current;
                if (context != null && context.Request != null)
                {
                    string forwarded = context.Request.ServerVariables["HTTP_X_FORWARDED_FOR"];
                    if (!string.IsNullOrWhiteSpace(forwarded))
                        return forwarded.Split(',')[0].Trim();
                    return context.Request.UserHostAddress ?? string.Empty;
                }
            }
            catch (Exception)
            {
            }
            try
            {
                IPAddress ip = Dns.GetHostAddresses(Dns.GetHostName())
                    .FirstOrDefault(a => a.AddressFamily == AddressFamily.InterNetwork && !IPAddress.IsLoopback(a));
                if (ip != null)
                    return ip.ToString();
            }
            catch (Exception)
            {
            }
            return "127.0.0.1";
        }

        private static readonly object deviceLogLock = new object();

        /// <summary>
        /// Appends a line to the device log, Log\Device\yyyyMMdd.log under the program folder.
        /// Failures are ignored.
        /// </summary>
        public static void DeviceLog(string message)
        {
            try
            {
                string dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log", "Device");
                lock (deviceLogLock)
                {
                    Directory.CreateDirectory(dir);
                    File.AppendAllText(Path.Combine(dir, DateTime.Now.ToString("yyyyMMdd") + ".log"),
                        DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + message + Environment.NewLine,
                        Encoding.UTF8);
                }
            }
            catch (Exception)
            {
            }
        }

        #endregion

        #region HTTP

        private static HttpWebRequest CreateRequest(string url, string method)
        {
            try
            {
                ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls12;
            }
            catch (NotSupportedException)
            {
            }
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = method;
            request.Timeout = 30000;
            request.ReadWriteTimeout = 30000;
            return request;
        }

        private static string ReadResponse(HttpWebRequest request, Encoding encoding)
        {
            using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
            using (Stream stream = response.GetResponseStream())
            using (StreamReader reader = new StreamReader(stream, encoding ?? Encoding.UTF8))
                return reader.ReadToEnd();
        }

        /// <summary>
        /// POSTs JSON (UTF-8, application/json) and returns the reply text; "" when the request
        /// fails.
        /// </summary>
        public static string Http(string json, string url)
        {
            try
            {
                HttpWebRequest request = CreateRequest(url, "POST");
                request.ContentType = "application/json;charset=UTF-8";
                byte[] body = Encoding.UTF8.GetBytes(json ?? string.Empty);
                request.ContentLength = body.Length;
                using (Stream stream = request.GetRequestStream())
                    stream.Write(body, 0, body.Length);
                return ReadResponse(request, Encoding.UTF8);
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>GETs an address and returns the reply as UTF-8 text; "" when the request fails.</summary>
        public static string Get(string url)
        {
            return GetContent(url, Encoding.UTF8);
        }

        /// <summary>GETs an address and returns the reply in the given encoding; "" when the request fails.</summary>
        public static string GetContent(string url, Encoding encoding)
        {
            try
            {
                return ReadResponse(CreateRequest(url, "GET"), encoding);
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// The keys that type one character on a US keyboard: one key, or SHIFT and the key when
        /// shift is needed. A letter needs shift when its case differs from what caps lock gives.
        /// Empty for a text that is not one character the keyboard has.
        /// </summary>
        public static List<WindowsInput.Native.VirtualKeyCode> ToVirtualKeyCode(string text, bool isCapsLock)
        {
            var codes = new List<WindowsInput.Native.VirtualKeyCode>();
            if (string.IsNullOrEmpty(text) || text.Length != 1) return codes;
            char c = text[0];
            const string plain = "`-=[]\\;',./";
            const string shifted = "~_+{}|:\"<>?";
            WindowsInput.Native.VirtualKeyCode[] oem =
            {
                WindowsInput.Native.VirtualKeyCode.OEM_3, WindowsInput.Native.VirtualKeyCode.OEM_MINUS, WindowsInput.Native.VirtualKeyCode.OEM_PLUS,
                WindowsInput.Native.VirtualKeyCode.OEM_4, WindowsInput.Native.VirtualKeyCode.OEM_6, WindowsInput.Native.VirtualKeyCode.OEM_5,
                WindowsInput.Native.VirtualKeyCode.OEM_1, WindowsInput.Native.VirtualKeyCode.OEM_7, WindowsInput.Native.VirtualKeyCode.OEM_COMMA,
                WindowsInput.Native.VirtualKeyCode.OEM_PERIOD, WindowsInput.Native.VirtualKeyCode.OEM_2
            };
            if (c >= 'a' && c <= 'z' || c >= 'A' && c <= 'Z')
            {
                if (char.IsUpper(c) != isCapsLock) codes.Add(WindowsInput.Native.VirtualKeyCode.SHIFT);
                codes.Add((WindowsInput.Native.VirtualKeyCode)char.ToUpperInvariant(c));
            }
            else if (c >= '0' && c <= '9')
            {
                codes.Add((WindowsInput.Native.VirtualKeyCode)c);
            }
            else if (")!@#$%^&*(".IndexOf(c) >= 0)
            {
                codes.Add(WindowsInput.Native.VirtualKeyCode.SHIFT);
                codes.Add((WindowsInput.Native.VirtualKeyCode)('0' + ")!@#$%^&*(".IndexOf(c)));
            }
            else if (plain.IndexOf(c) >= 0)
            {
                codes.Add(oem[plain.IndexOf(c)]);
            }
            else if (shifted.IndexOf(c) >= 0)
            {
                codes.Add(WindowsInput.Native.VirtualKeyCode.SHIFT);
                codes.Add(oem[shifted.IndexOf(c)]);
            }
            else if (c == ' ')
            {
                codes.Add(WindowsInput.Native.VirtualKeyCode.SPACE);
            }
            return codes;
        }

        #endregion
    }
}
