namespace MILELOR.Food.Model
{
    /// <summary>
    /// 微信GZH session
    /// </summary>
    public class SysWxReqParam
    {
        /// <summary>
        /// softid is a string here, unlike the int used elsewhere.
        /// </summary>
        public string softid { get; set; }
        public string sign { get; set; }
    }
}
