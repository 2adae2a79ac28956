/*
 * Holds one mo_detail row as a serializable property bag: each value is kept in a private field
 * and returned unchanged, with no validation or derived values. Most nullable decimals start at 0
 * instead of null, and zk_rate and curr_pack start at 1, so a newly built instance already carries
 * numbers. The fields from color_no onward have no initializer and start null.
 */
using System;

namespace MILELOR.Mobile.Model
{
    /// <summary>
    ///mo_detail:实体类
    /// </summary>
    [Serializable]
    public class mo_detail
    {
        /// <summary>
        /// The empty constructor leaves each field at its initializer, so new mo_detail() gives
        /// base_qty 0, zk_rate 1, curr_pack 1 and valid_date null.
        /// </summary>
        public mo_detail()
        { }
        #region Model
         /// <summary>
         /// softid and sheet_sort are non-nullable ints and read 0 when unset.
         /// </summary>
         private int _softid;
         private string _sheet_no;
         private int _sheet_sort;
         private string _item_id;
         private string _input_bar;
         /// <summary>
         /// The (decimal?) casts store a value, not null, so max_pack.HasValue is true on a fresh
         /// instance; code that tests for null to spot an unfilled amount will not find one unless
         /// null is assigned explicitly. The trailing zeros only set the decimal's scale:
         /// 0.00000000M equals 0 but prints as "0.00000000".
         /// </summary>
         private decimal? _max_pack = (decimal?)0.00000000M;
         private decimal? _max_qty = (decimal?)0.00000000M;
         private string _unit_no;
         private decimal? _base_qty = (decimal?)0.00000000M;
         private decimal? _sub_qty = (decimal?)0.00000000M;
         private decimal? _org_prc = (decimal?)0.00000000M;
         private decimal? _org_amt = (decimal?)0.00000000M;
         private decimal? _real_prc = (decimal?)0.00000000M;
         /// <summary>
         /// zk_rate, and curr_pack below, default to 1 rather than 0. The class computes nothing
         /// from these or the amount fields, so sub_amt is not kept in step with sub_qty or
         /// real_prc here.
         /// </summary>
         private decimal? _zk_rate = (decimal?)1.00000000M;
         private decimal? _sub_amt = (decimal?)0.00000000M;
         /// <summary>
         /// valid_date and voucher_sort have no initializer and stay null until set.
         /// </summary>
         private DateTime? _valid_date;
         private string _m_memo;
         private decimal? _mi_qty = (decimal?)0.00000000M;
         private string _voucher_no;
         private int? _voucher_sort;
         private decimal? _curr_pack = (decimal?)1.00000000M;
        public int softid
        {
            set{ _softid=value;}
            get{return _softid;}
        }
        public string sheet_no
        {
            set{ _sheet_no=value;}
            get{return _sheet_no;}
        }
        public int sheet_sort
        {
            set{ _sheet_sort=value;}
            get{return _sheet_sort;}
        }
        public string item_id
        {
            set{ _item_id=value;}
            get{return _item_id;}
        }
        public string input_bar
        {
            set{ _input_bar=value;}
            get{return _input_bar;}
        }
        public decimal? max_pack
        {
            set{ _max_pack=value;}
            get{return _max_pack;}
        }
        public decimal? max_qty
        {
            set{ _max_qty=value;}
            get{return _max_qty;}
        }
        public string unit_no
        {
            set{ _unit_no=value;}
            get{return _unit_no;}
        }
        public decimal? base_qty
        {
            set{ _base_qty=value;}
            get{return _base_qty;}
        }
        public decimal? sub_qty
        {
            set{ _sub_qty=value;}
            get{return _sub_qty;}
        }
        public decimal? org_prc
        {
            set{ _org_prc=value;}
            get{return _org_prc;}
        }
        public decimal? org_amt
        {
            set{ _org_amt=value;}
            get{return _org_amt;}
        }
        public decimal? real_prc
        {
            set{ _real_prc=value;}
            get{return _real_prc;}
        }
        public decimal? zk_rate
        {
            set{ _zk_rate=value;}
            get{return _zk_rate;}
        }
        public decimal? sub_amt
        {
            set{ _sub_amt=value;}
            get{return _sub_amt;}
        }
        public DateTime? valid_date
        {
            set{ _valid_date=value;}
            get{return _valid_date;}
        }
        public string m_memo
        {
            set{ _m_memo=value;}
            get{return _m_memo;}
        }
        public decimal? mi_qty
        {
            set{ _mi_qty=value;}
            get{return _mi_qty;}
        }
        public string voucher_no
        {
            set{ _voucher_no=value;}
            get{return _voucher_no;}
        }
        public int? voucher_sort
        {
            set{ _voucher_sort=value;}
            get{return _voucher_sort;}
        }
        public decimal? curr_pack
        {
            set{ _curr_pack=value;}
            get{return _curr_pack;}
        }

        private string _color_no;
        public string color_no
        {
            set { _color_no = value; }
            get { return _color_no; }
        }

        private string _cm_no;
        public string cm_no
        {
            set { _cm_no = value; }
            get { return _cm_no; }
        }

        /// <summary>
        /// This backing field uses the prefix m_ rather than the underscore used elsewhere, so
        /// field-based serialization records it under that name while the property is inoutap_qty.
        /// Unlike the decimals above, it starts null.
        /// </summary>
        private decimal? m_inoutap_qty;
        public decimal? inoutap_qty
        {
            set { m_inoutap_qty = value; }
            get { return m_inoutap_qty; }
        }

        private string _chest_no;
        public string chest_no
        {
            set { _chest_no = value; }
            get { return _chest_no; }
        }
        #endregion Model
    }
}
