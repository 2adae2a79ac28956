/*
 * Member flow record request: flow id, member, branch, station, operator, date, type, integral,
 * amount, spare cash, sheet, payment and password fields. Only softid is prefilled from SysParam;
 * branch_no is left for the caller.
 */
using System;

namespace MILELOR.Food.Model
{
    /// <summary>
    /// 会员流水表
    /// </summary>	
    public class vip_flowParam:IParam
    {
        /// <summary>
        /// Copied from SysParam.softId at construction; unlike some other requests, branch_no gets
        /// no SysParam default here.
        /// </summary>
        private int _softid=SysParam.softId;
        public int softid
        {
            get { return _softid; }
            set { _softid = value; }
        }
        /// <summary>
        /// Non-nullable, so an unassigned flow_id is 0 rather than null.
        /// </summary>
        private int _flow_id;
        public int flow_id
        {
            get { return _flow_id; }
            set { _flow_id = value; }
        }
        private string _vip_no;
        public string vip_no
        {
            get { return _vip_no; }
            set { _vip_no = value; }
        }
        private string _branch_no;
        public string branch_no
        {
            get { return _branch_no; }
            set { _branch_no = value; }
        }
        private string _jh_no;
        public string jh_no
        {
            get { return _jh_no; }
            set { _jh_no = value; }
        }
        /// <summary>
        /// oper_date has no default and stays null until assigned.
        /// </summary>
        private System.Nullable<DateTime> _oper_date;
        public System.Nullable<DateTime> oper_date
        {
            get { return _oper_date; }
            set { _oper_date = value; }
        }
        private string _oper_id;
        public string oper_id
        {
            get { return _oper_id; }
            set { _oper_id = value; }
        }
        private string _oper_type;
        public string oper_type
        {
            get { return _oper_type; }
            set { _oper_type = value; }
        }
        /// <summary>
        /// vip_integral, vip_amt and spare_cash are nullable yet start at 0, so a new record reads
        /// 0 for each until null is set explicitly.
        /// </summary>
        private System.Nullable<decimal> _vip_integral=0;
        public System.Nullable<decimal> vip_integral
        {
            get { return _vip_integral; }
            set { _vip_integral = value; }
        }
        private System.Nullable<decimal> _vip_amt=0;
        public System.Nullable<decimal> vip_amt
        {
            get { return _vip_amt; }
            set { _vip_amt = value; }
        }
        private System.Nullable<decimal> _spare_cash=0;
        public System.Nullable<decimal> spare_cash
        {
            get { return _spare_cash; }
            set { _spare_cash = value; }
        }
        private string _sheet_no;
        public string sheet_no
        {
            get { return _sheet_no; }
            set { _sheet_no = value; }
        }
        /// <summary>
        /// oper_txt, sheet_no and pay_way are plain strings with no default, so each reads null
        /// until set.
        /// </summary>
        private string _oper_txt;
        public string oper_txt
        {
            get { return _oper_txt; }
            set { _oper_txt = value; }
        }
        private string _pay_way;
        public string pay_way
        {
            get { return _pay_way; }
            set { _pay_way = value; }
        }
        private string _pub_banch;
        public string pub_banch
        {
            get { return _pub_banch; }
            set { _pub_banch = value; }
        }
		
		/// <summary>
		/// 赠送储值余额
		/// </summary>
		public decimal? give_cash { get; set; }
        /// <summary>
        /// 单据类型 53-储值 56-积分
        /// </summary>
        public string sheet_type { get; set; }

		/// <summary>
		/// 密码
		/// </summary>
		public string password { get; set; }
	}
}
