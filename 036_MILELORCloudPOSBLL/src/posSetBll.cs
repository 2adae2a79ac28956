using MILELOR.Cloud.POS.Model;

namespace MILELOR.Cloud.POS.BLL
{
    /// <summary>
    /// 前台销售设置, as 064 FrmMainNewAI takes its starting sale mode from it (FrmMainNew starts in
    /// SellWay.ChooseMode, the sale).
    /// </summary>
    public static class posSetBll
    {
        /// <summary>
        /// 开单时的销售方式
        /// </summary>
        public static SellWay SellWay
        {
            get { return SellWay.Sale; }
        }
    }
}
