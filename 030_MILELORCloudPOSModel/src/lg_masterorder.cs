namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// Every field, the express time included, is sent as text.
    /// </summary>
    public class lg_masterorderParam
    {
        /// <summary>
        /// 物流公司ID
        /// </summary>
        public string companyId { get; set; }

        /// <summary>
        /// 订单号  
        /// </summary>
        public string orderNo { get; set; }


        /// <summary>
        /// 订单状态
        /// </summary>
        public string orderStatus { get; set; }


        /// <summary>
        /// 快递状态 
        /// </summary>
        public string expressStatus { get; set; }


        /// <summary>
        /// 快递时间
        /// </summary>
        public string expressTime { get; set; }


    }

    /// <summary>
    /// Numeric status with a text message returned by the logistics call.
    /// </summary>
    public class lg_ordermasterResponse
    {
        public int status { get; set; }

        public string msg { get; set; }
    }
}
