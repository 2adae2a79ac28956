using System;

namespace MILELOR.Food.Model
{
    /// <summary>
    /// 系统机号表查询类
    /// </summary>
    public class sys_jhParam : IParam
    {
        /// <summary>
        /// 培训门店
        /// </summary>
        public int softid { get; set; } = SysParam.softId;
        /// <summary>
        /// 机号
        /// </summary>
        public string jh_no { get; set; }
        /// <summary>
        /// 门店
        /// </summary>
        public string branch_no { get; set; } = SysParam.BranchNo;
        /// <summary>
        /// 机号名称
        /// </summary>
        public string jh_name { get; set; }
        /// <summary>
        /// 
        /// </summary>
        public string jh_address { get; set; }
        /// <summary>
        /// 机号类别
        /// </summary>
        public string jh_terminal { get; set; }
        /// <summary>
        /// 机号状态
        /// </summary>
        public string jh_state { get; set; }
        /// <summary>
        /// 
        /// </summary>
        public int item_id { get; set; }
        /// <summary>
        /// 
        /// </summary>
        public DateTime jh_start{ get; set; }
        /// <summary>
        /// 
        /// </summary>
        public DateTime jh_end { get; set; }
        /// <summary>
        /// 
        /// </summary>
        public string chItemId { get; set; }
        /// <summary>
        /// 
        /// </summary>
        public int jh_qty { get; set; }
        /// <summary>
        /// 
        /// </summary>
        public string sUserId { get; set; }

        /// <summary>
        /// 自动登录标志
        /// </summary>
        public string jh_zdflag { get; set; }

        
    }
}
