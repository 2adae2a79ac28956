using System;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Threading;

namespace MILELOR.Utility
{
    /// <summary>
    /// 日期时间帮助类. The Get... properties return the current local time as text in the fixed
    /// forms this system stores (invariant digits, whatever the machine's culture):
    /// <list type="table">
    /// <item><term><see cref="GetNowLongDate"/></term><description>"yyyy-MM-dd HH:mm:ss"</description></item>
    /// <item><term><see cref="GetNowDate"/></term><description>"yyyyMMdd" (the day's key of the sheet-number counters, which the
    /// sales write as "20" and the yyMMdd of the sheet number: 035 DalSale.UpdateSheetNo, 036 BizCommon.GetSheetNo)</description></item>
    /// <item><term><see cref="GetNowDate2"/></term><description>"yyyy-MM-dd"</description></item>
    /// <item><term><see cref="GetNowLongTime"/></term><description>"HH:mm:ss"</description></item>
    /// <item><term><see cref="GetShortDate"/></term><description>"yyyyMMdd" (for sheet and shift numbers)</description></item>
    /// <item><term><see cref="GetNowTime"/></term><description>"HHmmss" (for sheet and shift numbers)</description></item>
    /// <item><term><see cref="GetNowFullDate"/></term><description>"yyyy-MM-dd HH:mm:ss.fff"</description></item>
    /// </list>
    /// The Get...DateTime methods return midnight of the day they name.
    /// </summary>
    public static class DateTimeEx
    {
        private static string Now(string format)
        {
            return DateTime.Now.ToString(format, CultureInfo.InvariantCulture);
        }

        /// <summary>当前时间 "yyyy-MM-dd HH:mm:ss".</summary>
        public static string GetNowLongDate { get { return Now("yyyy-MM-dd HH:mm:ss"); } }

        /// <summary>当前日期 "yyyyMMdd".</summary>
        public static string GetNowDate { get { return Now("yyyyMMdd"); } }

        /// <summary>当前日期 "yyyy-MM-dd" (callers append " 00:00:00.000" to it).</summary>
        public static string GetNowDate2 { get { return Now("yyyy-MM-dd"); } }

        /// <summary>当前时刻 "HH:mm:ss".</summary>
        public static string GetNowLongTime { get { return Now("HH:mm:ss"); } }

        /// <summary>当前日期 "yyyyMMdd".</summary>
        public static string GetShortDate { get { return Now("yyyyMMdd"); } }

        /// <summary>当前时刻 "HHmmss".</summary>
        public static string GetNowTime { get { return Now("HHmmss"); } }

        /// <summary>当前时间 "yyyy-MM-dd HH:mm:ss.fff".</summary>
        public static string GetNowFullDate { get { return Now("yyyy-MM-dd HH:mm:ss.fff"); } }

        #region 日期区间 (midnight of the day)

        /// <summary>昨天.</summary>
        public static DateTime GetLastDateTime() { return DateTime.Today.AddDays(-1); }

        /// <summary>本周周一 (weeks run Monday to Sunday).</summary>
        public static DateTime GetWeekMondayDateTime()
        {
            int offset = ((int)DateTime.Today.DayOfWeek + 6) % 7; // Monday 0 ... Sunday 6
            return DateTime.Today.AddDays(-offset);
        }

        /// <summary>本周周日.</summary>
        public static DateTime GetWeekSundayDateTime() { return GetWeekMondayDateTime().AddDays(6); }

        /// <summary>上周周一.</summary>
        public static DateTime GetLastWeekMondayDateTime() { return GetWeekMondayDateTime().AddDays(-7); }

        /// <summary>上周周日.</summary>
        public static DateTime GetLastWeekSundayDateTime() { return GetWeekMondayDateTime().AddDays(-1); }

        /// <summary>本月第一天.</summary>
        public static DateTime GetStartMonthDateTime() { return new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1); }

        /// <summary>本月最后一天.</summary>
        public static DateTime GetEndMonthDateTime() { return GetStartMonthDateTime().AddMonths(1).AddDays(-1); }

        /// <summary>上月第一天.</summary>
        public static DateTime GetLastStartMonthDateTime() { return GetStartMonthDateTime().AddMonths(-1); }

        /// <summary>上月最后一天.</summary>
        public static DateTime GetLastEndMonthDateTime() { return GetStartMonthDateTime().AddDays(-1); }

        #endregion

        #region 设置

        /// <summary>
        /// 设置日期格式: makes this process show dates as "yyyy-MM-dd" and times as "HH:mm:ss"
        /// (short date, long time, '-' and ':' separators), for every thread started afterwards
        /// and the calling thread. Call before the first window is created.
        /// </summary>
        public static void SetDateTimeFormat()
        {
            CultureInfo culture = (CultureInfo)CultureInfo.CurrentCulture.Clone();
            DateTimeFormatInfo f = culture.DateTimeFormat;
            f.ShortDatePattern = "yyyy-MM-dd";
            f.LongDatePattern = "yyyy-MM-dd";
            f.ShortTimePattern = "HH:mm";
            f.LongTimePattern = "HH:mm:ss";
            f.FullDateTimePattern = "yyyy-MM-dd HH:mm:ss";
            f.DateSeparator = "-";
            f.TimeSeparator = ":";
            Thread.CurrentThread.CurrentCulture = culture;
            CultureInfo.DefaultThreadCurrentCulture = culture;
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct SYSTEMTIME
        {
            public ushort wYear;
            public ushort wMonth;
            public ushort wDayOfWeek;
            public ushort wDay;
            public ushort wHour;
            public ushort wMinute;
            public ushort wSecond;
            public ushort wMilliseconds;
        }

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool SetLocalTime(ref SYSTEMTIME time);

        /// <summary>
        /// 修改本机时间 to the given local time (needs the right to change the system time).
        /// Returns false when the clock could not be set.
        /// </summary>
        public static bool UpdateLocalDateTime(DateTime dateTime)
        {
            try
            {
                SYSTEMTIME st = new SYSTEMTIME
                {
                    wYear = (ushort)dateTime.Year,
                    wMonth = (ushort)dateTime.Month,
                    wDayOfWeek = (ushort)dateTime.DayOfWeek,
                    wDay = (ushort)dateTime.Day,
                    wHour = (ushort)dateTime.Hour,
                    wMinute = (ushort)dateTime.Minute,
                    wSecond = (ushort)dateTime.Second,
                    wMilliseconds = (ushort)dateTime.Millisecond,
                };
                return SetLocalTime(ref st);
            }
            catch (Exception)
            {
                // Not on Windows, or no kernel32.
                return false;
            }
        }

        /// <summary>校准本机时间 from the server's time; same as <see cref="UpdateLocalDateTime"/>.</summary>
        public static bool setKicakTune(DateTime serverTime)
        {
            return UpdateLocalDateTime(serverTime);
        }

        #endregion
    }
}
