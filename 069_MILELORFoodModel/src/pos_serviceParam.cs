using System;


namespace MILELOR.Food.Model
{
    /// <summary>
    /// 服务员来电提醒
    /// </summary>
    public class pos_serviceParam : IParam
    {
        /// <summary>
        /// softid defaults to SysParam.softId, and branch_jg defaults to SysParam.BranchNo.
        /// </summary>
        private int _softid = SysParam.softId;
        /// <summary>
        /// 服务员
        /// </summary>
        public string dr_no { get; set; }

        /// <summary>
        /// 服务员姓名
        /// </summary>
        public string dr_name { get; set; }

        /// <summary>
        /// 服务员
        /// </summary>
        public string dr_no_bak { get; set; }

        /// <summary>
        /// 服务员姓名
        /// </summary>
        public string dr_name_bak { get; set; }

        /// <summary>
        /// 项目标识
        /// </summary>
        public string branch_jg { get; set; } = SysParam.BranchNo;

        /// <summary>
        /// 标识
        /// </summary>
        public int id { get; set; }

        /// <summary>
        /// 标识
        /// </summary>
        public string ids { get; set; }
        /// <summary>
        /// 时间
        /// </summary>
        public DateTime call_date { get; set; }
        /// <summary>
        /// IOS时间
        /// </summary>
        public string IOSCall_date { get { return call_date.ToString("yyyy-MM-dd HH:mm:ss"); } }
        /// <summary>
        /// 处理标志
        /// </summary>
        public string is_handle { get; set; }
        /// <summary>
        /// 操作员
        /// </summary>
        public string oper_id { get; set; }
        /// <summary>
        /// 时间
        /// </summary>
        public DateTime? handel_date { get; set; }

        /// <summary>
        /// IOS处理时间
        /// </summary>
        public string IOSHandel_date { get { if (!handel_date.HasValue) return string.Empty; return Convert.ToDateTime(handel_date).ToString("yyyy-MM-dd HH:mm:ss"); } }

        public string memo { get; set; }

        public int softid
        {
            get { return _softid; }
            set { _softid = value; }
        }
    }
}
