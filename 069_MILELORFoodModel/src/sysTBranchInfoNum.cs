/*
 * Branch authorization-count entity for one branch, holding POS quotas and usage counts,
 * authorization dates, version and status. softid and branch_no default to the SysParam values
 * current at construction.
 */
using System;

namespace MILELOR.Food.Model
{
    /// <summary>
    /// 分店授权数量表
    /// </summary>
    public class sysTBranchInfoNum
    {
        /// <summary>
        /// Snapshot of SysParam.softId taken when the object is built.
        /// </summary>
        private int _softid = SysParam.softId;
        public int softid
        {
            get { return _softid; }
            set { _softid = value; }
        }

        /// <summary>
        /// Defaults to SysParam.BranchNo as it is at construction, which is null if BranchNo has
        /// not been set yet.
        /// </summary>
        private string _branch_no = SysParam.BranchNo;
        /// <summary>
        /// 分店号
        /// </summary>
        public string branch_no
        {
            get { return _branch_no; }
            set { _branch_no = value; }
        }

        private string _branch_name;
        /// <summary>
        /// 分店名称
        /// </summary>
        public string branch_name
        {
            get { return _branch_name; }
            set { _branch_name = value; }
        }

        /// <summary>
        /// BW2018-06-07以后启用
        /// </summary>
        public int iDay { get; set; }
        /// <summary>
        /// BW2018-06-07以前 定制版商家 授权pos机数量表ID  如果为定制商家则Itemid:1 其余则为0
        /// </summary>
        public int ItemId { get; set; } 

        /// <summary>
        /// 开启POS数量
        /// </summary>
        public int? pos_num { get; set; }
        /// <summary>
        /// POS使用数量
        /// </summary>
        public int pos_num_used { get; set; }

        /// <summary>
        /// Both authorization dates are nullable with no default, so code comparing against them
        /// must handle an unset start or end.
        /// </summary>
        private System.Nullable<DateTime> _branch_start;
        /// <summary>
        /// 开始授权时间
        /// </summary> 
        public System.Nullable<DateTime> branch_start
        {
            get { return _branch_start; }
            set { _branch_start = value; }
        }
        private System.Nullable<DateTime> _branch_end;
        /// <summary>
        /// 结束授权时间
        /// </summary> 
        public System.Nullable<DateTime> branch_end
        {
            get { return _branch_end; }
            set { _branch_end = value; }
        }
        /// <summary>
        /// The version is kept as text, so comparing it as a string puts "10" before "9".
        /// </summary>
        private string _branch_ver;
        /// <summary>
        /// 软件版本
        /// </summary>
        public string branch_ver
        {
            get { return _branch_ver; }
            set { _branch_ver = value; }
        }

        /// <summary>
        /// Status is a string code with no default, so a freshly built object holds null here,
        /// which matches none of the codes listed in its summary.
        /// </summary>
        private string _branch_status;
        /// <summary>
        /// 状态 0 正常 1 暂停 1 禁止
        /// </summary>
        public string branch_status
        {
            get { return _branch_status; }
            set { _branch_status = value; }
        }
        /// <summary>
        /// The accessors store and return the value in other1 unchanged.
        /// </summary>
        private string _other1;
        /// <summary>
        /// 无人值守密码
        /// </summary>	
        public string other1
        {
            get { return _other1; }
            set { _other1 = value; }
        }

        /// <summary>
        /// BW2018-06-07以后启用
        /// </summary>
        public int ch_itemId { get; set; }

        /// <summary>
        /// 充值-开启POS数量
        /// </summary>
        public int? ch_pos_num { get; set; }
        /// <summary>
        /// 充值-POS使用数量
        /// </summary>
        public int ch_pos_num_used { get; set; }
    }
}
