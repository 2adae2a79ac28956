/*
 * Plain record with an int id and five string fields; nothing is defaulted, so unset strings stay
 * null.
 */
namespace MILELOR.Food.Model
{
    /// <summary>
    /// 微信GZH session
    /// </summary>
    public class SysWxRetParam
    {
        public int id { get; set; }
        public string agent_id { get; set; }
        public string pub_orgid { get; set; }
        public string pub_wxid { get; set; }
        public string pub_type { get; set; }
        public string pub_version { get; set; }
    }
}
