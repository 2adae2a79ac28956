namespace MILELOR.Utility
{
    /// <summary>
    /// Unix timestamps for the push requests (BaiduParam.timestamp and expires).
    /// </summary>
    public static class Tool
    {
        /// <summary>
        /// Seconds since 1970-01-01 00:00:00 UTC.
        /// </summary>
        public static uint getDefauleTimestamp()
        {
            return (uint)Utils.getDefauleTimestamp();
        }

        /// <summary>
        /// When a request signed now expires: ten minutes on, the longest a signature holds.
        /// </summary>
        public static uint getTimestampAdd()
        {
            return getDefauleTimestamp() + 600;
        }
    }
}
