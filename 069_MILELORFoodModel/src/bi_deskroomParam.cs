namespace MILELOR.Food.Model
{
    /// <summary>
    /// 餐厅参数类
    /// </summary>
    public class bi_deskroomParam:IParam
    {
        /// <summary>
        /// 餐厅区域
        /// </summary>
        public string salearea_no { get; set; }
        /// <summary>
        /// 餐厅类型
        /// </summary>
        public string drtype_no { get; set; }
        /// <summary>
        /// 餐台名称
        /// </summary>
        public string dr_name { get; set; }
        /// <summary>
        /// 餐台排序
        /// </summary>
        public int? dr_sort { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string dr_memo { get; set; }
        /// <summary>
        /// 区域名称
        /// </summary>
        public string salearea_name { get; set; }
        /// <summary>
        /// 类型名称
        /// </summary>
        public string drtype_name { get; set; }
        /// <summary>
        /// 企业名称
        /// </summary>
        public string branch_name { get; set; }
        /// <summary>
        /// 餐厅编码
        /// </summary>
        public string dr_no { get; set; }
        /// <summary>
        /// 风味店铺
        /// </summary>
        public string tf_no { get; set; }
        /// <summary>
        /// 是否有效
        /// </summary>
        public string dr_status { get; set; }

        /// <summary>
        /// 软件ID
        /// </summary>
        public int softid { get; set; } = SysParam.softId;

        /// <summary>
        /// The branch here is named branch_jg, while most other param classes use branch_no. It is
        /// still seeded from SysParam.BranchNo.
        /// </summary>
        public string  branch_jg { get; set; } = SysParam.BranchNo; 
    }
}
