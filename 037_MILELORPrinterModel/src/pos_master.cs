/*
 * Maps one sheet header row: TableMapping names table pos_master with primary key sheet_no and
 * default order sheet_no descending, and each mapped property carries a ColumnMapping naming its
 * column. It derives from BaseEntity and holds branch, operator, member, totals, flags and memo
 * values. Properties only store values; totals such as org_amt, real_amt and ml_amt are not summed
 * from detail lines here.
 */
using System;
using System.Data.SqlClient;
using MILELOR.DMSFrame.Entity.Attributes;
using MILELOR.DMSFrame.Entity;



namespace MILELOR.Printer.Model
{
    /// <summary>
    /// Serializable sits beside the mapping attribute; the DefaultOrderBy value is given as the
    /// literal text ' sheet_no Desc', leading space included.
    /// </summary>
    [Serializable()]
     
    [TableMapping(Name = "pos_master", PrimaryKey = "sheet_no", DefaultOrderBy = " sheet_no Desc")]
    public class pos_master:BaseEntity
    {
        /// <summary>
        /// softid is int? here but a string in pos_detail, so matching the two needs conversion.
        /// </summary>
        private int? _softid;
        /// <summary>
        /// softid
        /// </summary>
        [ColumnMapping(Name = "softid")]
        public int? softid
        {
            get { return _softid; }
            set { _softid = value;}
        }
        
        /// <summary>
        /// sheet_no is the primary key named in TableMapping, yet it is a plain string with no null
        /// or empty check in this class.
        /// </summary>
        private string _sheet_no;
        /// <summary>
        /// 单据号
        /// </summary>
        [ColumnMapping(Name = "sheet_no")]
        public string sheet_no
        {
            get { return _sheet_no; }
            set { _sheet_no = value; }
        }

        private string _sheet_type;
        /// <summary>
        /// 单据类型
        /// </summary>
        [ColumnMapping(Name = "sheet_type")]
        public string sheet_type
        {
            get { return _sheet_type; }
            set { _sheet_type = value; }
        }

        private string _branch_no;
        /// <summary>
        /// 机构
        /// </summary>
        [ColumnMapping(Name = "branch_no")]
        public string branch_no
        {
            get { return _branch_no; }
            set { _branch_no = value; }
        }

        /// <summary>
        /// DateTime? here, while pos_detail keeps oper_date as a string; null means no date was
        /// set.
        /// </summary>
        private DateTime? _oper_date;
        /// <summary>
        /// 开单正式日期
        /// </summary>
        [ColumnMapping(Name = "oper_date")]
        public DateTime? oper_date
        {
            get { return _oper_date; }
            set { _oper_date = value; }
        }

        private string _oper_txt;
        /// <summary>
        /// 制单人
        /// </summary>
        [ColumnMapping(Name = "oper_txt")]
        public string oper_txt
        {
            get { return _oper_txt; }
            set { _oper_txt = value; }
        }

        private string _deal_no;
        /// <summary>
        /// 店员
        /// </summary>
        [ColumnMapping(Name = "deal_no")]
        public string deal_no
        {
            get { return _deal_no; }
            set { _deal_no = value; }
        }

        private string _oper_id;
        /// <summary>
        /// 操作员ID
        /// </summary>
        [ColumnMapping(Name = "oper_id")]
        public string oper_id
        {
            get { return _oper_id; }
            set { _oper_id = value; }
        }

        private string _jh_no;
        /// <summary>
        /// 机号
        /// </summary>
        [ColumnMapping(Name = "jh_no")]
        public string jh_no
        {
            get { return _jh_no; }
            set { _jh_no = value; }
        }

        private string _vip_no;
        /// <summary>
        /// 会员编号
        /// </summary>
        [ColumnMapping(Name = "vip_no")]
        public string vip_no
        {
            get { return _vip_no; }
            set { _vip_no = value; }
        }

        /// <summary>
        /// Totals are nullable with no initialiser, so they start as null, unlike the 0 defaults in
        /// pos_detail.
        /// </summary>
        private decimal? _org_amt;
        /// <summary>
        /// 原价合计
        /// </summary>
        [ColumnMapping(Name = "org_amt")]
        public decimal? org_amt
        {
            get { return _org_amt; }
            set { _org_amt = value; }
        }

        private decimal? _real_amt;
        /// <summary>
        /// 实价合计
        /// </summary>
        [ColumnMapping(Name = "real_amt")]
        public decimal? real_amt
        {
            get { return _real_amt; }
            set { _real_amt = value; }
        }

        /// <summary>
        /// pay_amt is stored on its own; nothing here compares it with real_amt.
        /// </summary>
        private decimal? _pay_amt;
        /// <summary>
        /// 付款
        /// </summary>
        [ColumnMapping(Name = "pay_amt")]
        public decimal? pay_amt
        {
            get { return _pay_amt; }
            set { _pay_amt = value; }
        }

        private decimal? _ml_amt;
        /// <summary>
        /// 毛利合计
        /// </summary>
        [ColumnMapping(Name = "ml_amt")]
        public decimal? ml_amt
        {
            get { return _ml_amt; }
            set { _ml_amt = value; }
        }

        /// <summary>
        /// ret_flag holds one of the marks listed in the comment only by convention; the setter
        /// accepts any string.
        /// </summary>
        private string _ret_flag;
        /// <summary>
        /// 退货标记(., 退, 换)
        /// </summary>
        [ColumnMapping(Name = "ret_flag")]
        public string ret_flag
        {
            get { return _ret_flag; }
            set { _ret_flag = value; }
        }

        /// <summary>
        /// appr_flag is a string flag; no fixed values are enforced.
        /// </summary>
        private string _appr_flag;
        /// <summary>
        /// 是否审核过
        /// </summary>
        [ColumnMapping(Name = "appr_flag")]
        public string appr_flag
        {
            get { return _appr_flag; }
            set { _appr_flag = value; }
        }

        /// <summary>
        /// order_state has no ColumnMapping attribute, unlike the mapped properties around it;
        /// org_sheet and pos_frm below are the same.
        /// </summary>
        private string _order_state;
        public string order_state
        {
            get { return _order_state; }
            set { _order_state = value; }
        }

        private string _pos_memo;
        /// <summary>
        /// 单据备注
        /// </summary>
        [ColumnMapping(Name = "pos_memo")]
        public string pos_memo
        {
            get { return _pos_memo; }
            set { _pos_memo = value; }
        }

        private string org_sheet_Field;
        public string org_sheet
        {
           get { return org_sheet_Field;}
           set { org_sheet_Field = value;}
        }
        /// <summary>
        /// 餐厅桌号
        /// </summary>
        private string _desk_no;
        [ColumnMapping(Name = "desk_no")]
        public string desk_no
        {
            get { return _desk_no; }
            set { _desk_no = value; }
        }
        private string pos_frm_Field;
        /// <summary>
        /// pos_frm is a plain wrapper over pos_frm_Field with no mapping attribute and no default.
        /// </summary>
        public string pos_frm
        {
            get
            {
                return pos_frm_Field;
            }
            set
            {
                pos_frm_Field = value;
            }
        }
    }
}
