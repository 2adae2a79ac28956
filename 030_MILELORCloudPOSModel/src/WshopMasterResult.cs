using System.Collections.Generic;

namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// 网店订单查询结果
    /// </summary>
    public class WshopMasterResult
    {
        public List<wshop_t_order> appMasterLst { get; set; }
        /// <summary>
        /// 数据总数
        /// </summary>
        public int pageSize { get; set; }
    }
}
