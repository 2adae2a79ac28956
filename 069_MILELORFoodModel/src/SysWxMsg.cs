namespace MILELOR.Food.Model
{
    /// <summary>
    /// 微信GZH session
    /// </summary>
    public class SysWxMsg
    {
        /// <summary>
        /// errcode is held as text, so it is compared as a string.
        /// </summary>
        public string errcode { get; set; }
        public string errmsg { get; set; }
    }
}
