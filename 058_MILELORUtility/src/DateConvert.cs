/*
 * Loose conversion helpers that turn objects, often database values, into dates, integers,
 * decimals and strings, plus XML-to-DataSet and text-to-byte-list round trips. Most converters
 * first pass their input through ToString, so null and DBNull both arrive as an empty string. The
 * value converters swallow parse errors and return a fallback: DateTime.Now for dates, 0 or a
 * caller default for numbers, and an empty string for text. Date parsing uses either the strict
 * "yyyy-MM-dd HH:mm:ss" pattern or the culture-dependent Convert.ToDateTime. The class keeps no
 * state, and the current-time members read the clock on every access.
 */
using System;
using System.Data;
using System.IO;
using System.Xml;
using System.Text;
using System.Globalization;

namespace MILELOR.Utility
{
    /// <summary>
    /// BW通用工具类
    /// </summary>
    public class DateConvert
    {
        #region 属性

        /// <summary>
        /// 是周几
        /// </summary>
        public static string WeekDayStr
        {
            // Maps DateTime.Now's day to its Chinese weekday name; Saturday comes from the default
            // branch, so every DayOfWeek value yields a name.
            get
            {
                //0-6
                switch (DateTime.Now.DayOfWeek)
                {
                    case DayOfWeek.Sunday: return "星期日";
                    case DayOfWeek.Monday: return "星期一";
                    case DayOfWeek.Tuesday: return "星期二";
                    case DayOfWeek.Wednesday: return "星期三";
                    case DayOfWeek.Thursday: return "星期四";
                    case DayOfWeek.Friday: return "星期五";
                    default: return "星期六";
                }
            }
        }

        /// <summary>
        /// 是周几
        /// </summary>
        public static int WeekDayInt
        {
            // Renumbers the week so Monday is 1 and Sunday is 7, unlike DayOfWeek where Sunday is
            // 0; Saturday (6) comes from the default branch.
            get
            {
                //0-6
                switch (DateTime.Now.DayOfWeek)
                {
                    case DayOfWeek.Sunday: return 7;
                    case DayOfWeek.Monday: return 1;
                    case DayOfWeek.Tuesday: return 2;
                    case DayOfWeek.Wednesday: return 3;
                    case DayOfWeek.Thursday: return 4;
                    case DayOfWeek.Friday: return 5;
                    default: return 6;
                }
            }
        }

        #endregion

        #region 转换成日期类型
        /// <summary>
        /// 转换成System.DateTime类型
        /// </summary>
        /// <param name="odateTime">object</param>
        /// <param name="error">转换失败输出信息</param>
        /// <returns>dateTime</returns>
        public static DateTime ToDateTime(object odateTime, ref string error)
        {
            // DateTime.Now is the fallback result. Null, DBNull or empty input returns it without
            // touching error, and a failed parse returns it after error is set.
            DateTime dt = DateTime.Now;
            string strValue = string.Empty;
            try
            {

                strValue = ToString(odateTime);

                if (!string.IsNullOrEmpty(strValue))
                {
                    // ParseExact with a null provider uses the current culture, and the text must
                    // match the pattern exactly, so a date-only value or one with milliseconds
                    // fails.
                    dt = DateTime.ParseExact(strValue, "yyyy-MM-dd HH:mm:ss", null);
                }
            }
            catch (Exception)
            {
                // error is written only on failure, so a caller reusing one variable across calls
                // must clear it first to tell a later success apart.
                error = "DateTime数据类型转换失败";
            }
            return dt;
        }
        /// <summary>
        /// 左侧补0到指定长度
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="len">长度</param>
        /// <returns></returns>
        public static string ToPadLeft(object obj, int len)
        {
            // For example, 7 with len 3 becomes "007". A value already at or beyond len, or a
            // non-positive len, comes back unchanged, and null becomes "" which pads to all zeros.
            string strValue = ToString(obj);
            try
            {
                if (strValue.Length < len)
                {
                    strValue = strValue.PadLeft(len, '0');
                }
            }
            catch
            {

            }
            return strValue;
        }
        /// <summary>
        /// 转换为HH:mm:ss(System.Nullable<DateTime>)
        /// </summary>
        /// <param name="odateTime"></param>
        /// <returns></returns>
        public static string ToTime(Nullable<DateTime> odateTime)
        {
            string strValue = string.Empty;
            try
            {
                // A null value yields an empty string; otherwise the date is turned into text and
                // parsed back through ToDateTime2 before formatting.
                if (odateTime.HasValue)
                {
                    // If that round trip fails, ToDateTime2 returns DateTime.Now, and the current
                    // clock time is what gets formatted.
                    strValue = ToDateTime2(odateTime).ToString("HH:mm:ss");
                }
            }
            catch
            {

            }
            return strValue;
        }
        /// <summary>
        /// 转换为yyyyMMdd HH:mm:ss格式
        /// </summary>
        /// <param name="odateTime">(可为NULL)</param>
        /// <returns></returns>
        public static string ToDate(Nullable<DateTime> odateTime)
        {
            string strValue = string.Empty;
            try
            {
                if (odateTime.HasValue)
                {
                    // The date part has no separators: eight digits for year, month and day, then
                    // a space and the time.
                    strValue = ToDateTime2(odateTime).ToString("yyyyMMdd HH:mm:ss");
                }
            }
            catch
            {

            }
            return strValue;
        }
        /// <summary>
        ///  转换为DateTime
        /// </summary>
        /// <param name="odateTime"></param>
        /// <returns></returns>
        public static DateTime ToDateTime2(object odateTime)
        {
            // Any failure, and null, DBNull or empty input, leaves DateTime.Now as the result with
            // no error signal.
            DateTime dt = DateTime.Now;
            string strValue = string.Empty;
            try
            {
                strValue = ToString(odateTime);

                if (!string.IsNullOrEmpty(strValue))
                {
                    // Convert.ToDateTime parses with the current culture, so it accepts whatever
                    // date text that culture understands, unlike the fixed-pattern overloads.
                    dt = Convert.ToDateTime(strValue);
                }
            }
            catch
            {

            }
            return dt;
        }
        /// <summary>
        ///  转换为DateTime [xxxx + xx + xx <= 8位 月+0001 + 进位当月第一天]
        /// </summary>
        /// <param name="odateTime"></param>
        /// <returns></returns>
        public static DateTime ToDateTimeOfShort(object odateTime)
        {
            DateTime dt = DateTime.Now;
            string strValue = string.Empty;
            try
            {
                strValue = ToString(odateTime);

                if (!string.IsNullOrEmpty(strValue))
                {
                    // Length picks the layout. Six or eight characters read the year from
                    // characters 0-3 and the month from 4-5, and always use day 1, so the day
                    // digits of an eight-character value are ignored. Ten characters read year
                    // 0-3, month 5-6 and day 8-9, skipping whatever sits at 4 and 7. Any other
                    // length keeps DateTime.Now. Non-digit parts make ToInt return 0, the DateTime
                    // constructor then throws on a zero year, month or day, and the catch keeps
                    // DateTime.Now.
                    if (strValue.Length == 6)
                        dt = new DateTime(ToInt(strValue.Substring(0, 4)), ToInt(strValue.Substring(4, 2)), 1);
                    else if (strValue.Length == 8)
                        dt = new DateTime(ToInt(strValue.Substring(0, 4)), ToInt(strValue.Substring(4, 2)), 1);
                    else if (strValue.Length == 10)
                        dt = new DateTime(ToInt(strValue.Substring(0, 4)), ToInt(strValue.Substring(5, 2)), ToInt(strValue.Substring(8, 2)));
                }
            }
            catch
            {

            }
            return dt;
        }

        /// <summary>
        /// 转换成OraclDateTime
        /// </summary>
        /// <param name="odateTime">object</param>
        /// <returns>dateTime</returns>
        public static object ToDateTime(object odateTime)
        {
            // Returns text meant for direct inclusion in a SQL statement: either a quoted
            // 'yyyy-MM-dd HH:mm:ss' literal or the bare word Null. The return type is object, but
            // every branch yields a string.
            object t = new object();
            string strValue = string.Empty;
            try
            {

                strValue = ToString(odateTime);

                // Empty input and the DateTime.MinValue text both map to Null, as does any parse
                // failure below.
                if (!string.IsNullOrEmpty(strValue) && strValue != "0001-01-01 00:00:00")
                {
                    // Invariant culture on both parse and format keeps the literal independent of
                    // the server culture. The value is re-formatted rather than echoed, so only
                    // text that parses gets quoted.
                    DateTime dt = DateTime.ParseExact(strValue, "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
                    t = "'" + dt.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "'";
                }
                else
                {
                    t = "Null";
                }
            }
            catch (Exception)
            {
                t = "Null";
            }

            return t;
        }

        /// <summary>
        /// 返回格式的当前时间
        /// </summary>
        public static string GetNowDate
        {
            get
            {
                // Formatted with the current culture, giving the date only.
                return DateTime.Now.ToString("yyyy-MM-dd");
            }
        }

        /// <summary>
        /// 返回长格式当前时间
        /// </summary>
        public static string GetLongNowDate
        {
            get
            {
                // Uses the same pattern as the strict parsers, so ToDateTime(string) can parse
                // this text back.
                return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            }
        }

        /// <summary>
        /// 转换成System.DateTime类型 XXXX-XX-XX XX:XX:XX
        /// </summary>
        /// <param name="Time">时间字符串</param>
        /// <returns>dateTime</returns>
        public static DateTime ToDateTime(string Time="")
        {
            DateTime dt = DateTime.Now;
            try
            {
                // With no argument, the current time is formatted and parsed back, which drops
                // fractional seconds. If parsing fails, the untruncated DateTime.Now set above is
                // returned instead.
                if (string.IsNullOrEmpty(Time))
                    dt = DateTime.ParseExact(GetLongNowDate, "yyyy-MM-dd HH:mm:ss", null);
                else
                    dt = DateTime.ParseExact(Time, "yyyy-MM-dd HH:mm:ss", null);
            }
            catch (Exception)
            {

            }
            return dt;
        }
        #endregion

        #region 转换成整型
        /// <summary>
        /// 类型转换
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static int ToInt(object obj)
        {
            int value = 0;
            string strValue = string.Empty;
            try
            {
                strValue = ToString(obj);
                if (!string.IsNullOrEmpty(strValue))
                {
                    // int.Parse runs on the text form: "42" gives 42. Null, DBNull, "",
                    // overflowing text such as "3000000000", and any non-integer text give 0
                    // through the catch. This includes a double such as 1.5, whose text has a
                    // decimal separator.
                    value = int.Parse(strValue);
                }
            }
            catch (Exception)
            {

            }
            return value;
        }
        /// <summary>
        /// 体数是否足位整数
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static bool TryInt(string obj)
        {
            bool _bl = false;
            int _v = 0;
            try
            {
                // Only reports whether the text parses as an int; the parsed value is discarded,
                // and null gives false.
                _bl = int.TryParse(obj, out _v);
            }
            catch { _bl = false; }
            return _bl;
        }
        #endregion

        #region guid
        /// <summary>
        /// 获取Guid
        /// </summary>
        /// <returns></returns>
        public static string GetGuid
        {
            get
            {
                // A new GUID on every read, in the 36-character hyphenated form.
                return System.Guid.NewGuid().ToString();
            }
        }
        #endregion

        #region 转换成字符串
        /// <summary>
        /// 类型转换
        /// </summary>
        /// <param name="strObj"></param>
        /// <returns></returns>
        public static string ToString(object strObj)
        {
            string strValue = string.Empty;
            try
            {
                // Convert.ToString returns an empty string for null, and DBNull's text is also
                // empty, which is why the other helpers treat both as empty input.
                strValue = Convert.ToString(strObj);

            }
            catch
            {
                strValue = string.Empty;
            }
            return strValue;
        }

        #endregion

        #region 数据库用 如果strPara为空则设置为空
        /// <summary>
        /// 转换成Oracl Decmail用
        /// </summary>
        /// <param name="odecimal"></param>
        /// <returns></returns>
        public static decimal ToDecimal(object odecimal)
        {
            decimal result = new decimal();
            try
            {
                // Only null, DBNull and exactly "" count as empty and give 0. Other text such as "
                // " or "abc" reaches Convert.ToDecimal, throws, and also ends as 0.
                if (!object.Equals(odecimal, null) && !object.Equals(odecimal, System.DBNull.Value) && !object.Equals(odecimal, ""))
                {
                    result = Convert.ToDecimal(odecimal);
                }
                else
                {
                    result = 0;
                }

            }
            catch
            {
                result = new decimal();
            }
            return result;
        }

        /// <summary>
        /// 转换成Oracl Decmail用
        /// </summary>
        /// <param name="odecimal">原数据</param>
        /// <param name="defalutNumb">为空或转换失败时 则赋予默认值</param>
        /// <returns></returns>
        public static decimal ToDecimal(object odecimal, decimal defalutNumb)
        {
            try
            {
                if (!object.Equals(odecimal, null) && !object.Equals(odecimal, System.DBNull.Value) && !object.Equals(odecimal, ""))
                {
                    // A value that converts, including 0, is returned as is; defalutNumb is used
                    // only for empty input or a failed conversion.
                    return Convert.ToDecimal(odecimal);
                }
                return defalutNumb;
            }
            catch
            {
                return defalutNumb;
            }
        }

        /// <summary>
        /// 转换成Oracl Decmail用
        /// </summary>
        /// <param name="odecimal"></param>
        /// <returns></returns>
        public static decimal ToDecimal2(object odecimal, decimal defalutNumb)
        {
            decimal result = new decimal();
            try
            {
                if (!object.Equals(odecimal, null) && !object.Equals(odecimal, System.DBNull.Value) && !object.Equals(odecimal, ""))
                {
                    result = Convert.ToDecimal(odecimal);
                    // Any converted value below 1 is also replaced by the default. With
                    // defalutNumb 1, input 0.5, 0 or -3 gives 1, while 3 gives 3.
                    if (result < new decimal(1))
                    {
                        result = defalutNumb;
                    }
                }
                else
                {
                    return defalutNumb;
                }

            }
            catch
            {
                return defalutNumb;
            }
            return result;
        }
        /// <summary>
        /// 转换成Oracl Decmail用 输出错误消息
        /// </summary>
        /// <param name="odecimal"></param>
        /// <returns></returns>
        public static decimal ToDecimal(object odecimal, ref string aMsg)
        {
            decimal result = new decimal();
            try
            {
                if (!object.Equals(odecimal, null) && !object.Equals(odecimal, System.DBNull.Value) && !object.Equals(odecimal, ""))
                {
                    result = Convert.ToDecimal(odecimal);
                }
                else
                {
                    // Empty input gives 0 without setting aMsg. Only a failed conversion writes
                    // the message; otherwise aMsg is left as passed in.
                    result = new decimal();//其他
                }

            }
            catch
            {
                aMsg = "decimal数据类型转换失败!";
                result = new decimal();
            }
            return result;
        }
        #endregion

        #region GetBaseDirectory
        public static string GetBaseDirectory
        {
            get
            {
                // Base directory of the current AppDomain; SafeUtil builds its filter file path
                // from the same value.
                return System.AppDomain.CurrentDomain.BaseDirectory.ToString();
            }
        }
        #endregion

        #region XmlToDataSet
        /// <summary>
        /// XML转换成DataSet
        /// </summary>
        /// <param name="xmlData">xml数据</param>
        /// <returns>DataSet</returns>
        public static DataSet XmlToDataSet(string xmlData)
        {
            StringReader stream = null;
            XmlTextReader reader = null;
            DataSet xmlDS = new DataSet();

            // Null or empty XML returns an empty DataSet instead of throwing.
            if (string.IsNullOrEmpty(xmlData))
            {
                return xmlDS;
            }

            try
            {
                stream = new StringReader(xmlData);
                reader = new XmlTextReader(stream);
                // With no resolver, external entities and DTD references in the XML are not
                // fetched.
                reader.XmlResolver = null;
                // ReadXml reads an inline schema if present, or infers tables and columns from the
                // elements. Malformed XML throws and is passed on to the caller. The finally block
                // closes the reader on both paths.
                xmlDS.ReadXml(reader);
                return xmlDS;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
            }
        }
        #endregion

        #region DataSetToXml
        /// <summary>
        /// DataSet转换为Xml
        /// </summary>
        /// <param name="dataSet">DataSet</param>
        /// <returns>DataSet转换之后的Xml字符串</returns>
        public static string DataSetToXml(DataSet dataSet)
        {


            MemoryStream memoryStream = null;
            XmlTextWriter xmlWriter = null;

            // A null DataSet or one without tables gives an empty string, not an empty XML
            // document.
            if (dataSet == null || dataSet.Tables.Count <= 0)
            {
                return "";
            }

            try
            {
                memoryStream = new MemoryStream();
                // The XML is written to memory as UTF-16. The whole buffer is then copied out and
                // decoded with UnicodeEncoding, the same little-endian UTF-16 encoding.
                xmlWriter = new XmlTextWriter(memoryStream, Encoding.Unicode);
                dataSet.WriteXml(xmlWriter);
                int count = (int)memoryStream.Length;
                byte[] temp = new byte[count];
                memoryStream.Seek(0, SeekOrigin.Begin);
                memoryStream.Read(temp, 0, count);
                UnicodeEncoding ucode = new UnicodeEncoding();
                // Trim removes surrounding whitespace from the decoded text before it is returned.
                return ucode.GetString(temp, 0, temp.Length).Trim();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (xmlWriter != null)
                {
                    xmlWriter.Close();
                }
            }
        }
        #endregion

        #region ASCIIToStr
        /// <summary>
        /// ascii(128)大于的部分转成--> ,128
        /// </summary>
        /// <param name="strSource">源字符串.</param>
        /// <returns>字符串</returns>
        public static string ASCIIToStr(string strSource)
        {
            string s = string.Empty;
            try
            {
                // Expects the comma-separated decimal byte list produced by StrToASCII; for
                // example, "72,105" decodes to "Hi". A null input, or any token that is empty,
                // non-numeric or outside 0-255, makes the whole result an empty string.
                string[] sAsci = strSource.Split(new char[] { ',' });
                byte[] bAsci = new byte[sAsci.Length];
                for (int i = 0; i < sAsci.Length; i++)
                {
                    bAsci[i] = (Convert.ToByte(sAsci[i]));
                }
                // Encoding.Default depends on the platform and system settings, so a list decodes
                // back to the original text only under the same default encoding that produced it.
                s = Encoding.Default.GetString(bAsci);
            }
            catch
            { }
            return s;
        }
        #endregion

        #region StrToASCII
        /// <summary>
        /// ascii(128)大于的部分转成--> ,128
        /// </summary>
        /// <param name="strSource">原字符串.</param>
        /// <returns>字符串</returns>
        public static string StrToASCII(string strSource)
        {
            StringBuilder s = new StringBuilder();
            string sReturnstr = string.Empty;
            try
            {
                s = new StringBuilder();
                // Each byte of the string's Encoding.Default form is written as a decimal number
                // followed by a comma, and the trailing comma is then trimmed. "Hi" gives
                // "72,105", while a non-ASCII character may span several numbers. Null input ends
                // in the catch and returns an empty string.
                byte[] bAsci = Encoding.Default.GetBytes(strSource);
                foreach (byte b in bAsci)
                {
                    s.AppendFormat("{0},", b);
                }
                sReturnstr = s.ToString().TrimEnd(new char[] { ',' });
            }
            catch
            { }
            return sReturnstr;
        }
        #endregion
    }
}
