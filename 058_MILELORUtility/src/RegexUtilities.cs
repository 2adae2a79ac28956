/*
 * Validates strings against fixed regular expressions and screens text for listed keywords and
 * punctuation. CkeckNumber, CkeckNumberNew, CheckNo, CheckPhone, CheckInt and CheckPayAmt return
 * false for null or blank input before any matching. IsHasCHZN, IsHasEn, IsAlphaNumeric and
 * CheckKeyWord pass their input straight to Regex, which throws ArgumentNullException on null.
 * Several checkers build a new Regex from a pattern constant on each call, while the Chinese and
 * alphanumeric patterns live in static instances.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;

namespace MILELOR.Utility
{
    /// <summary>
    /// 正则工具类
    /// </summary>
    public static class RegexUtilities
    {
        /// <summary>
        /// The pattern has no anchors, so a single character from this range anywhere in the input
        /// is enough for IsHasCHZN.
        /// </summary>
        private static Regex RegCHZN = new Regex("[一-龥]");//中文
        /// <summary>
        /// The * lets an empty string match, which is why its callers reject blank input first. In
        /// .NET, $ also matches before a final newline, so 12 followed by a newline passes.
        /// </summary>
        public const string Int = @"^[0-9]*$"; //整数
        /// <summary>
        /// Requires a leading minus sign followed by at least one digit.
        /// </summary>
        public const string Integer = @"^-[0-9]+$"; //负整数
		/// <summary>
		/// Anchored and using *, so IsHasEn is true only when every character is an ASCII letter,
		/// and it is also true for an empty string.
		/// </summary>
		private const string Alpha = @"^[a-zA-Z]*$";
        private const string AlphaUpperCase = @"^[A-Z]*$";
        /// <summary>
        /// 匹配小写字母
        /// </summary>
        public const string AlphaLowerCase = @"^[a-z]*$";
        private const string AlphaNumeric = @"^[a-zA-Z0-9]*$";
        /// <summary>
        /// Built once and shared by IsAlphaNumeric. Like its pattern, it accepts an empty string.
        /// </summary>
        private static Regex RegAlphaNumeric = new Regex(AlphaNumeric);
        private const string AlphaNumericSpace = @"^[a-zA-Z0-9 ]*$";
        private const string AlphaNumericSpaceDash = @"^[a-zA-Z0-9 \-]*$";
        private const string AlphaNumericSpaceDashUnderscore = @"^[a-zA-Z0-9 \-_]*$";
        private const string AlphaNumericSpaceDashUnderscorePeriod = @"^[a-zA-Z0-9\. \-_]*$";
        /// <summary>
        /// 匹配数字
        /// </summary>
        private const string Numeric = @"^\-?[0-9]*\.?[0-9]*$";
        private const string Hex = @"^[0-9a-fA-F]+$";
        /// <summary>
        /// 社会保障号
        /// </summary>
        private const string SocialSecurity = @"\d{3}[-]?\d{2}[-]?\d{4}";
        /// <summary>
        /// 电子邮件
        /// </summary>
        private const string Email = @"^([0-9a-zA-Z]+[-._+&])*[0-9a-zA-Z]+@([-0-9a-zA-Z]+[.])+[a-zA-Z]{2,6}$";
        /// <summary>
        /// 网址
        /// </summary>
        private const string Url = @"^^(ht|f)tp(s?)\:\/\/[0-9a-zA-Z]([-.\w]*[0-9a-zA-Z])*(:(0-9)*)*(\/?)([a-zA-Z0-9\-\.\?\,\'\/\\\+&%\$#_=]*)?$";
        /// <summary>
        /// 邮编
        /// </summary>
        private const string ZipCodeUS = @"\d{5}";
        /// <summary>
        /// 邮编 XXXXX-XXXX
        /// </summary>
        private const string ZipCodeUSWithFour = @"\d{5}[-]\d{4}";
        /// <summary>
        /// 可选后缀的ZipCode格式
        /// </summary>
        private const string ZipCodeUSWithFourOptional = @"\d{5}([-]\d{4})?";
        /// <summary>
        /// 电话
        /// </summary>
        private const string PhoneUS = @"\d{3}[-]?\d{3}[-]?\d{4}";
        /// <summary>
        /// 匹配两位小数
        /// </summary>
        private const string PayAmt = @"^\d+\.{0,1}\d{0,2}$";
        /// <summary>
        /// 检查关键词字符
        /// </summary>
        private const string StrKeyWord = "select|insert|delete|from|drop table|update|truncate|exec master|netlocalgroup administrators|:|net user|or|and";
        /// <summary>
        /// 检查关键词字符串
        /// </summary>
        private const string StrRegex = @"=|!|'";
        /// <summary>
        /// 检查是否有关键词字符
        /// </summary>
        /// <param name="_sWord">检查字符串</param>
        public static bool CheckKeyWord(string _sWord)
        {
            bool bCheck = false;
            string[] strKeyWord = StrKeyWord.Split('|');
            string[] strRegex = StrRegex.Split('|');
            // Tabs, newlines and other whitespace become spaces so they border keywords the same
            // way. The punctuation check below uses the original string.
            string sText = Regex.Replace(_sWord, @"\s", " ");

            // A keyword counts only with a space directly before or after it. The input select on
            // its own is not flagged, while for example is, because or plus a space occurs inside
            // it.
            foreach (string _strWord in strKeyWord)
            {
                // IndexOf here is ordinal and case-insensitive, and any whitespace counts as a space,
                // so "SELECT\t" in capitals matches "select".
                if (!(sText.IndexOf(" " + _strWord, StringComparison.OrdinalIgnoreCase) < 0) || !(sText.IndexOf(_strWord + " ", StringComparison.OrdinalIgnoreCase) < 0))
                {
                    bCheck = true;
                    break;
                }
            }
            // Any equals sign, exclamation mark or single quote anywhere flags the input, with no
            // spacing rule.
            foreach (string _strWord in strRegex)
            {
                if (!(_sWord.IndexOf(_strWord) < 0))
                {
                    bCheck = true;
                    break;

                }
            }
            return bCheck;
        }
        /// <summary>
        ///  检查数字字符
        /// </summary>
        /// <param name="sWord">检查字符串</param>
        public static bool CkeckNumber(string sWord)
        {
            // Accepts only digits 0-9, one or more of them; a sign, point or space fails. For
            // example, 007 passes and -1 fails.
            if (string.IsNullOrWhiteSpace(sWord))
                return false;
            Regex re = new Regex(Int);
            return re.Match(sWord).Success;
        }
        /// <summary>
        ///  检查是否负整数字符
        /// </summary>
        /// <param name="sWord">检查字符串</param>
        public static bool CkeckNumberNew(string sWord)
        {
            // Needs a minus followed by digits: -12 passes, while 12 and a lone minus fail.
            if (string.IsNullOrWhiteSpace(sWord))
                return false;
            Regex re = new Regex(Integer);
            return re.Match(sWord).Success;
        }
        /// <summary>
        ///  检查编号：1到20个字符 0-9 a-z A-Z
        /// </summary>
        public static bool CheckNo(string sWord)
        {
            // Accepts 1 to 20 ASCII letters or digits; 21 characters fail.
            if (string.IsNullOrEmpty(sWord))
                return false;
            return Regex.IsMatch(sWord, @"^[0-9a-zA-Z]{1,20}$");
        }
        /// <summary>
        ///  检查手机号码：1开头的11位数字
        /// </summary>
        public static bool CheckPhone(string sWord)
        {
            if (string.IsNullOrEmpty(sWord))
                return false;
            // Trims first, so surrounding spaces are ignored; the rest must be a 1 followed by
            // exactly ten more digits.
            return Regex.IsMatch(sWord.Trim(), @"^1\d{10}$");
        }
        /// <summary>
        /// 是否包含中文
        /// </summary>
        /// <param name="inputData"></param>
        /// <returns></returns>
        public static bool IsHasCHZN(this string inputData)
        {
            Match m = RegCHZN.Match(inputData);
            return m.Success;
        }
        /// <summary>
        /// 是否是英文
        /// </summary>
        /// <param name="inputData"></param>
        /// <returns></returns>
        public static bool IsHasEn(this string inputData)
        {
            Regex regTmp = new Regex(Alpha);
            Match m = regTmp.Match(inputData);
            return m.Success;
        }
        /// <summary>
        /// 字符串是否是数字
        /// </summary>
        /// <param name="sWord">检查字符串</param>
        public static bool CheckInt(this string sWord)
        {
            // Runs the same test as CkeckNumber, written as an extension method.
            if (string.IsNullOrWhiteSpace(sWord))
                return false;
            Regex re = new Regex(Int);
            return re.Match(sWord).Success;
        }

        /// <summary>
        /// 检查输入的字符串是否只是字母和数字
        /// </summary>
        /// <param name="inputData">检查字符串</param>
        public static bool IsAlphaNumeric(this string inputData)
        {
            // Matches only when every character is an ASCII letter or digit.
            return RegAlphaNumeric.Match(inputData).Success;
        }
        /// <summary>
        /// 有效正数,小数 过后最多2位
        /// </summary>
        /// <param name="sWord"></param>
        /// <returns></returns>
        public static bool CheckPayAmt(this string sWord, int num = 2)
        {
            if (string.IsNullOrWhiteSpace(sWord))
                return false;
            string str = PayAmt;
            // For any num other than 2, the digit limit after the point is swapped in: num 3 gives
            // the tail \d{0,3}$, so 1.234 passes. The point is optional, so with the default, 1234
            // and 1. also pass.
            if (num != 2)
                str = str.Replace(@"\d{0,2}$", @"\d{0," + num + "}$");
            Regex re = new Regex(str);
            return re.Match(sWord).Success;
        }
    }
}
