using System;

namespace MILELOR.Food.Model
{
    /// <summary>
    /// sys_operParam
    /// </summary>
    public class sys_operParam : IParam
    {
        /// <summary>
        /// branch_no and softid default from SysParam.
        /// </summary>
        public int softid { set; get; } = SysParam.softId;
        /// <summary>
        /// 门店
        /// </summary>
        public string branch_no { get; set; } = SysParam.BranchNo;
        /// <summary>
        /// 
        /// </summary>
        public string oper_id { get; set; }
        /// <summary>
        /// 
        /// </summary>
        public string oper_name { get; set; }
        /// <summary>
        /// 
        /// </summary>
        public int? role_id { get; set; }
        /// <summary>
        /// 
        /// </summary>
        public string oper_pw { get; set; }
        /// <summary>
        /// 
        /// </summary>
        public string oper_newpw { get; set; }
        /// <summary>
        /// 
        /// </summary>
        public string oper_status { get; set; }
        /// <summary>
        /// 
        /// </summary>
        public string oper_sex { get; set; }
        /// <summary>
        /// 
        /// </summary>
        public string oper_tel { get; set; }
        /// <summary>
        /// 
        /// </summary>
        public string oper_mobile { get; set; }
        /// <summary>
        /// 
        /// </summary>
        public string oper_addr { get; set; }
        /// <summary>
        /// 
        /// </summary>
        public DateTime? work_date { get; set; }
        /// <summary>
        /// 
        /// </summary>
        public string oper_py { get; set; }
        /// <summary>
        /// 
        /// </summary>
        public string oper_sfz { get; set; }
        /// <summary>
        /// 
        /// </summary>
        public DateTime? birth_date { get; set; }
        /// <summary>
        /// 
        /// </summary>
        public string birth_date2 { get; set; }
        /// <summary>
        /// 
        /// </summary>
        public string is_yyy { get; set; }
        /// <summary>
        /// 
        /// </summary>
        public string oper_memo { get; set; }
        /// <summary>
        /// 1.﹕管理员 2.﹕收银员 3.﹕执行员 4.﹕服务员 5.﹕付款审核员 6.﹕称重核算员 
        /// </summary>
        public string sGrant { get; set; }
        /// <summary>
        /// 权限授权值
        /// </summary>
        public string sGrantValue { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public string jh_no { get; set; }
        /// <summary>
        /// 
        /// </summary>
        public string branch_name { get;set;}
        /// <summary>
        /// 
        /// </summary>
        public string branch_addr { get; set; }
        /// <summary>
        /// 
        /// </summary>
        public string branch_tel { get; set; }
        /// <summary>
        /// 
        /// </summary>
        public string use_flag { get; set; }
        /// <summary>
        /// 
        /// </summary>
        public string use_guid { get; set; }
        /// <summary>
        /// 
        /// </summary>
        public string menu_no { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public string menu_type { get; set; }

        
    }
}
