namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// 会员倍数参数
    /// </summary>
    public class Vip_DouParam
    {
        public int softid { get; set; }
        public string branch_no { get; set; }
        public string viptype_no { get; set; }
    }
}
