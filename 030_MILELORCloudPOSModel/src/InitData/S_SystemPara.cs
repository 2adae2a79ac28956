using MILELOR.Cloud.POS.Model.Static;

namespace MILELOR.Model.InitData
{
    /// <summary>
    /// 系统参数
    /// </summary>
    public static class S_SystemPara
    {
        /// <summary>
        /// 允许会员价高于基础价（系统参数 allowVipTallSale，"1" 允许）
        /// </summary>
        public static string AllowVipTallSale
        {
            get { return StaticDelegate._GetCacheService("allowVipTallSale"); }
        }
    }
}
