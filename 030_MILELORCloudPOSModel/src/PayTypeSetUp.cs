using System.Collections.Generic;

namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// 支付设置模板
    /// </summary>
    public class PayTypeSetUp
    {
        public List<PayTypeSetUpEx> PayTypeSetUpEx { get; set; }
    }
}
