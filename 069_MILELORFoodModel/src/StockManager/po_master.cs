using System;

namespace MILELOR.Food.Model.StockManager
{
    /// <summary>
    /// Order header; approve_flag starts as "0", and order_status starts as null, not "0".
    /// </summary>
    [Serializable]
    public class po_master
    {
        private int _softid = SysParam.softId;//来源
        private decimal? _sheet_amt =0;//单据金额
        private decimal? _order_amt=0;//订货金额
        private string _approve_flag="0";//确认标志
        private string _branch_no = SysParam.BranchNo;//自定义机构
        private string _sheet_no; //采购单号
        private string _sup_no;//供应商编号
        private string _oper_id;//操作员
        private string _deal_man;//经办人
        private DateTime? _oper_date;//操作日期
        private DateTime? _approve_date;//审核日期
        private DateTime? _valid_date;//有效日期
        private string _m_memo;//备注
        private string _order_status;//采购订单状态(0 在制，1 已挂起，2 已取消， 3 已完成)
        /// <summary>
        /// 来源
        /// </summary>
        public int softid { get { return _softid; } set { _softid = value; } }
        /// <summary>
        /// 采购单号
        /// </summary>
        public string sheet_no { get { return _sheet_no; } set { _sheet_no = value; } }
        /// <summary>
        /// 供应商编号
        /// </summary>
        public string sup_no { get { return _sup_no; } set { _sup_no = value; } }
        /// <summary>
        /// 自定义机构
        /// </summary>
        public string branch_no { get { return _branch_no; } set { _branch_no = value; } }
        /// <summary>
        /// 单据金额
        /// </summary>
        public decimal? sheet_amt { get { return _sheet_amt; } set { _sheet_amt = value; } }
        /// <summary>
        /// 订货金额
        /// </summary>
        public decimal? order_amt { get { return _order_amt; } set { _order_amt = value; } }
        /// <summary>
        /// 操作员
        /// </summary>
        public string oper_id { get { return _oper_id; } set { _oper_id = value; } }
        /// <summary>
        /// 经办人
        /// </summary>
        public string deal_man { get { return _deal_man; } set { _deal_man = value; } }
        /// <summary>
        /// 操作日期
        /// </summary>
        public DateTime? oper_date { get { return _oper_date; } set { _oper_date = value; } }
        /// <summary>
        /// 审核日期
        /// </summary>
        public DateTime? approve_date { get { return _approve_date; } set { _approve_date = value; } }
        /// <summary>
        /// 确认标志
        /// </summary>
        public string approve_flag { get { return _approve_flag; } set { _approve_flag = value; } }
        /// <summary>
        /// 有效日期
        /// </summary>
        public DateTime? valid_date { get { return _valid_date; } set { _valid_date = value; } }
        /// <summary>
        /// 备注
        /// </summary>
        public string m_memo { get { return _m_memo; } set { _m_memo = value; } }
        /// <summary>
        /// 采购订单状态(0 在制，1 已挂起，2 已取消， 3 已完成)
        /// </summary>
        public string order_status { get { return _order_status; } set { _order_status = value; } }
    }
}
