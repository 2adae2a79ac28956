/*
 * Declares shared enums for manager modes, date-part granularity and website creation kinds, plus
 * SystemTime, a struct of eight 16-bit fields each marshaled as an unsigned 2-byte value. The
 * fields are marshaled in their declared order, with dayofweek between month and day, so
 * reordering them changes the native layout.
 */
using MILELOR.Utility;
using System;
using System.Runtime.InteropServices;

namespace MILELOR.Utility
{
    public enum MgrType
    {
        /// <summary>
        /// 全新版本
        /// </summary>
        New,
        /// <summary>
        /// 数据备份
        /// </summary>
        Backup,
        /// <summary>
        /// 数据恢复
        /// </summary>
        Recover,
    }

    /// <summary>
    /// Members run from the coarsest to the finest unit, so their implicit values 0 to 5 grow as
    /// the unit gets finer.
    /// </summary>
    public enum Dateformat
    {
        Year,
        Month,
        Day,
        Hour,
        Minute,
        Second
    }

    public enum WebsiteCreateType
    {
        Create,
        Manually,
        Proxy
    }

    /// <summary>
    /// 系统时间
    /// </summary>
    public struct SystemTime
    {
        [MarshalAs(UnmanagedType.U2)]
        internal UInt16 year;
        [MarshalAs(UnmanagedType.U2)]
        internal UInt16 month;
        [MarshalAs(UnmanagedType.U2)]
        internal UInt16 dayofweek;
        [MarshalAs(UnmanagedType.U2)]
        internal UInt16 day;
        [MarshalAs(UnmanagedType.U2)]
        internal UInt16 hour;
        [MarshalAs(UnmanagedType.U2)]
        internal UInt16 minute;
        [MarshalAs(UnmanagedType.U2)]
        internal UInt16 second;
        [MarshalAs(UnmanagedType.U2)]
        internal UInt16 milliseconds;
    }
}
