namespace MILELOR.Mobile.Model
{
    /// <summary>
    /// 会员积分POS
    /// </summary>
    public class MembershipPointParam
    {
        /// <summary>
        /// 数据库唯一标识
        /// </summary>
        public int softid { get; set; }
        /// <summary>
        /// 门店编码
        /// </summary>
        public string branch_no { get; set; }
        /// <summary>
        /// 制单号
        /// </summary>
        public string sheet_no { get; set; }
        /// <summary>
        ///  会员编码
        /// </summary>
        public string vip_no { get; set; }
        /// <summary>
        ///  销售方式
        /// </summary>
        public string sell_way { get; set; }
    }//End of MembershipPointParam
}//End of namespace
