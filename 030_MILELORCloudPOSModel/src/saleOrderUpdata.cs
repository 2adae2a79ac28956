using System.Collections.Generic;

namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// 订货单上传
    /// </summary>
    public class saleOrderUpdata
    {
        public pos_master_order master { get; set; }
        public List<pos_detail_order> detail { get; set; }
        public List<pos_pay_order> pay { get; set; }
    }
}
