namespace MILELOR.Pay
{
    /// <summary>
    /// Identifies the store, terminal and operator for an extension call. The face methods copy
    /// these fields into ExtRequest one by one. Close leaves them all null except ext_id and funid.
    /// </summary>
    public class FaceParam
    {
        /// <summary>
        /// 系统唯一流水号
        /// </summary>
        public string vpay_id { get; set; }

        /// <summary>
        /// 客户号
        /// </summary>
        public string cust_no { get; set; }

        /// <summary>
        /// 分店号
        /// </summary>
        public string branch_no { get; set; }

        /// <summary>
        /// 终端机号
        /// </summary>
        public string jh_no { get; set; }

        /// <summary>
        /// 操作员号
        /// </summary>
        public string oper_id { get; set; }

        /// <summary>
        /// 扩展接口ID // AIFace
        /// </summary>
        public string ext_id { get; set; }

        /// <summary>
        /// 扩展接口信息
        /// </summary>
        public string ext_info { get; set; }

        /// <summary>
        /// 调用的方法
        /// </summary>
        public string funid { get; set; }


    }
}
