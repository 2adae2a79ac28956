/*
 * Groups a registration record, database connection details and a result status into one response
 * object. Each type reads softid from SysParam when created, and the outer object also takes
 * branch_no from it. The registration record keeps softid as a string made from that number.
 * regInfo, dbInfo and oResult have no initialiser and start null, so callers must assign them
 * before reading their members.
 */
using MILELOR.Utility;
using System;

namespace MILELOR.Food.Model.Token
{
    public class SqlServerUrlModel
    {
        public sys_t_register_info regInfo { set; get; }
        public sys_t_db_info dbInfo { set; get; }
        public Result oResult { set; get; }
        public int softid { get; set; } = SysParam.softId;
        public string branch_no { get; set; } = SysParam.BranchNo;
    }
    public class sys_t_register_info
    {
        /// <summary>
        /// Converted with ToString when the object is created; SysParam is not read again
        /// afterwards.
        /// </summary>
        public string softid { get; set; } = SysParam.softId.ToString();
        public string reg_pw { get; set; }
        public string reg_qq { get; set; }
        public string reg_email { get; set; }
        public string reg_tel { get; set; }
        public string reg_linkman { get; set; }
        /// <summary>
        /// An int with no initialiser, so it reads 0 when the source gives no count.
        /// </summary>
        public int reg_num { get; set; }
        public string reg_ver { get; set; }
        public string reg_name { get; set; }
        /// <summary>
        /// The three registration dates are nullable and stay null until set.
        /// </summary>
        public Nullable<DateTime> reg_date { get; set; }
        public Nullable<DateTime> reg_start { get; set; }
        public Nullable<DateTime> reg_end { get; set; }
        public string reg_addr { get; set; }
        public string reg_trade { get; set; }
        public string reg_type { get; set; }
        public string reg_check { get; set; }
        public string item_ver { get; set; }
        public string item_id { get; set; }
        public string agent_id { get; set; }
        public string is_oem { get; set; }
        public string oem_val { get; set; }
    }
    /// <summary>
    /// 数据库信息
    /// </summary>
    public class sys_t_db_info
    {
        public int db_id { get; set; }
        public string db_ip { get; set; }
        public string db_name { get; set; }
        public string db_sa { get; set; }
        public string db_pwd { get; set; }
        /// <summary>
        /// db_port starts at 0 when no port is filled in.
        /// </summary>
        public int db_port { get; set; }
        public string db_status { get; set; }
        public int softid { get; set; } = SysParam.softId;
    }
    /// <summary>
    /// 返回结果
    /// </summary>
    public class Result
    {
        /// <summary>
        /// bResult starts false until a caller sets it.
        /// </summary>
        public bool bResult { get; set; }
        public string errMsg { get; set; }
        public string sErrCode { get; set; }
        public int softid { get; set; } = SysParam.softId;
    }
}
