
namespace MILELOR.Food.Model
{
    /// <summary>
    /// Price-change request for one dish line; softid and branch_no default from SysParam.
    /// </summary>
    public class ChangeParam
    {       
        public int softid { get; set; } = SysParam.softId;
        public string branch_no { get; set; } = SysParam.BranchNo;
        public int ItemId { get; set; }
        /// <summary>
        /// pos_pricelist 中的sort
        /// </summary>
        public int ChildId { get; set; }
        public decimal salePrice { get; set; }//价格=bi_size 与 pos_pricelist 二者的组合(价格模式)
        /// <summary>
        /// A second price field kept next to salePrice; nothing here keeps the two equal.
        /// </summary>
        public decimal salePriceBak { get; set; }
        /// <summary>
        /// 后台从规格表里获取的价格
        /// </summary>
        public decimal salePriceBak1 { get; set; }
        /// <summary>
        /// 取的会员价格模式（vip_pricelist),为空=””时，当作会员价使用,min_prc不用时与pos_pricelist 相同
        /// </summary>
        public string vipType { get; set; }

        /// <summary>
        /// 明细虚位点菜类型： 0:正常
        ///               1: 含批单
        ///               2: 虚位
        /// </summary>
        public string dr_type { get; set; }
    }
}
