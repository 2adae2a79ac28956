using System;

namespace MILELOR.Utility
{
    /// <summary>
    /// 常用工具 (short name). Same rules as <see cref="DateConvert"/>: <see cref="ToString"/>
    /// gives "" for null and DBNull, <see cref="ToInt"/> gives 0 for anything that is not an
    /// integer.
    /// </summary>
    public static class Tl
    {
        /// <summary>The program folder (AppDomain base directory, ends with a separator).</summary>
        public static string GetBaseDirectory
        {
            get { return AppDomain.CurrentDomain.BaseDirectory; }
        }

        /// <summary>The program folder; same as <see cref="GetBaseDirectory"/>.</summary>
        public static string GetDirectory()
        {
            return AppDomain.CurrentDomain.BaseDirectory;
        }

        /// <summary>当前时间 "yyyy-MM-dd HH:mm:ss".</summary>
        public static string GetLongNowDate
        {
            get { return DateTimeEx.GetNowLongDate; }
        }

        /// <summary>今天是周几: Monday 1 ... Sunday 7 (the 1-based position in a week_str flag string).</summary>
        public static int WeekDayInt
        {
            get
            {
                int d = (int)DateTime.Now.DayOfWeek;
                return d == 0 ? 7 : d;
            }
        }

        /// <summary>The value as text; null and DBNull give "".</summary>
        public static string ToString(object obj)
        {
            return Utils.ToStringEx(obj);
        }

        /// <summary>The value as an int; null, DBNull, blank or bad text give 0.</summary>
        public static int ToInt(object obj)
        {
            return Utils.ToIntEx(obj);
        }
    }
}
