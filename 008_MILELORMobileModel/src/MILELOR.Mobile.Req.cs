/*
 * Holds plain data records: two detail-row shapes, one header-row shape, and a parameter type that
 * extends RParam. Each property is a get/set pair over a private backing field with no checks, so
 * any value is stored and returned unchanged, including null, empty or negative values. No type
 * here calls another, and there is no required order of use. The two detail shapes share most
 * member names but differ in their starting values.
 */
using System;
using MILELOR.DMSFrame.Entity;
using MILELOR.Utility;

namespace MILELOR.Mobile.Model
{
        /// <summary>
        /// Every nullable member here starts as null. A new instance therefore reports HasValue
        /// false for every quantity, price, amount and date until a caller assigns one.
        /// </summary>
        public class pi_detailResult
    {

        /// <summary>
        /// softid and sheet_sort are plain int. An unset value reads as 0 and cannot be told apart
        /// from an explicit 0.
        /// </summary>
        private int _softid;
        public int softid
        {
            get { return _softid; }
            set { _softid = value; }
        }

        private string _sheet_no;
        public string sheet_no
        {
            get { return _sheet_no; }
            set { _sheet_no = value; }
        }

        private int _sheet_sort;
        public int sheet_sort
        {
            get { return _sheet_sort; }
            set { _sheet_sort = value; }
        }

        private string _item_id;
        public string item_id
        {
            get { return _item_id; }
            set { _item_id = value; }
        }

        private string _input_bar;
        public string input_bar
        {
            get { return _input_bar; }
            set { _input_bar = value; }
        }

        /// <summary>
        /// Reading .Value on an unset nullable member such as this one throws
        /// InvalidOperationException. GetValueOrDefault() returns 0m instead.
        /// </summary>
        private decimal? _max_pack;
        public decimal? max_pack
        {
            get { return _max_pack; }
            set { _max_pack = value; }
        }

        private decimal? _max_qty;
        public decimal? max_qty
        {
            get { return _max_qty; }
            set { _max_qty = value; }
        }

        private string _unit_no;
        public string unit_no
        {
            get { return _unit_no; }
            set { _unit_no = value; }
        }

        private decimal? _in_qty;
        public decimal? in_qty
        {
            get { return _in_qty; }
            set { _in_qty = value; }
        }

        private decimal? _sub_qty;
        public decimal? sub_qty
        {
            get { return _sub_qty; }
            set { _sub_qty = value; }
        }

        private decimal? _give_qty;
        public decimal? give_qty
        {
            get { return _give_qty; }
            set { _give_qty = value; }
        }

        private decimal? _org_prc;
        public decimal? org_prc
        {
            get { return _org_prc; }
            set { _org_prc = value; }
        }

        private decimal? _real_prc;
        public decimal? real_prc
        {
            get { return _real_prc; }
            set { _real_prc = value; }
        }

        private decimal? _zk_rate;
        public decimal? zk_rate
        {
            get { return _zk_rate; }
            set { _zk_rate = value; }
        }

        private decimal? _org_amt;
        public decimal? org_amt
        {
            get { return _org_amt; }
            set { _org_amt = value; }
        }

        private decimal? _sub_amt;
        public decimal? sub_amt
        {
            get { return _sub_amt; }
            set { _sub_amt = value; }
        }

        /// <summary>
        /// valid_date has no default, so null means no date was assigned. Lifted comparisons such
        /// as valid_date &lt; someDate return false whenever valid_date is null.
        /// </summary>
        private DateTime? _valid_date;
        public DateTime? valid_date
        {
            get { return _valid_date; }
            set { _valid_date = value; }
        }

        private string _m_memo;
        public string m_memo
        {
            get { return _m_memo; }
            set { _m_memo = value; }
        }

        private string _voucher_no;
        public string voucher_no
        {
            get { return _voucher_no; }
            set { _voucher_no = value; }
        }

        /// <summary>
        /// voucher_sort is nullable while sheet_sort is not, so a row can hold a value in
        /// sheet_sort with none in voucher_sort.
        /// </summary>
        private int? _voucher_sort;
        public int? voucher_sort
        {
            get { return _voucher_sort; }
            set { _voucher_sort = value; }
        }

        private decimal? _cost_prc;
        public decimal? cost_prc
        {
            get { return _cost_prc; }
            set { _cost_prc = value; }
        }

        private decimal? _cost_amt;
        public decimal? cost_amt
        {
            get { return _cost_amt; }
            set { _cost_amt = value; }
        }

        /// <summary>
        /// curr_pack starts null here, but ro_detail starts its curr_pack at 100. The same member
        /// reads differently on new instances of the two types.
        /// </summary>
        private decimal? _curr_pack;
        public decimal? curr_pack
        {
            get { return _curr_pack; }
            set { _curr_pack = value; }
        }

        private decimal? _order_freeqty;
        public decimal? order_freeqty
        {
            get { return _order_freeqty; }
            set { _order_freeqty = value; }
        }

        private decimal? _order_qty;
        public decimal? order_qty
        {
            get { return _order_qty; }
            set { _order_qty = value; }
        }

        /// <summary>
        /// barcode and input_bar are independent strings, and nothing here keeps them in step.
        /// barcode exists on this type but not on ro_detail.
        /// </summary>
        private string _barcode;
        public string barcode
        {
            get { return _barcode; }
            set { _barcode = value; }
        }

        private string _color_no;
        public string color_no
        {
            get { return _color_no; }
            set { _color_no = value; }
        }

        private string _cm_no;
        public string cm_no
        {
            get { return _cm_no; }
            set { _cm_no = value; }
        }

        /// <summary>
        /// real_nprice, sub_namt, tax and tax_amt are non-nullable, so they can never be null. The
        /// = 0 initializer matches the runtime default, and each holds 0 until set.
        /// </summary>
        private decimal _real_nprice = 0;
        public decimal real_nprice
        {
            get { return _real_nprice; }
            set { _real_nprice = value; }
        }

        private decimal _sub_namt = 0;
        public decimal sub_namt
        {
            get { return _sub_namt; }
            set { _sub_namt = value; }
        }

        private decimal _tax = 0;
        public decimal tax
        {
            get { return _tax; }
            set { _tax = value; }
        }

        /// <summary>
        /// tax_amt is stored, not computed. Setting tax or sub_namt leaves it unchanged, so a
        /// caller that changes one must set the others itself.
        /// </summary>
        private decimal _tax_amt = 0;
        public decimal tax_amt
        {
            get { return _tax_amt; }
            set { _tax_amt = value; }
        }

    }

    /// <summary>
    /// Holds one header record made of strings, nullable dates and a single int. With no
    /// initializers, every string and DateTime? starts null and softid starts at 0. No member
    /// refers to the detail types, so nothing here links a header to its rows.
    /// </summary>
    public class pf_t_pick_out_masterResult
    {

        private int _softid;
        public int softid
        {
            get { return _softid; }
            set { _softid = value; }
        }

        private string _sheet_no;
        public string sheet_no
        {
            get { return _sheet_no; }
            set { _sheet_no = value; }
        }

        private string _pick_type;
        public string pick_type
        {
            get { return _pick_type; }
            set { _pick_type = value; }
        }

        private string _branch_no;
        public string branch_no
        {
            get { return _branch_no; }
            set { _branch_no = value; }
        }

        private string _to_sheet;
        public string to_sheet
        {
            get { return _to_sheet; }
            set { _to_sheet = value; }
        }

        private string _pick_man;
        public string pick_man
        {
            get { return _pick_man; }
            set { _pick_man = value; }
        }

        private string _pick2_man;
        public string pick2_man
        {
            get { return _pick2_man; }
            set { _pick2_man = value; }
        }

        private string _oper_id;
        public string oper_id
        {
            get { return _oper_id; }
            set { _oper_id = value; }
        }

        /// <summary>
        /// oper_date and approve_date are nullable and set independently. A record can carry an
        /// approval date without an operation date, or the reverse.
        /// </summary>
        private DateTime? _oper_date;
        public DateTime? oper_date
        {
            get { return _oper_date; }
            set { _oper_date = value; }
        }

        /// <summary>
        /// approve_flag is a free string rather than a bool or enum, so any text is accepted.
        /// Nothing ties it to approve_man or approve_date, which may be set or left null on their
        /// own.
        /// </summary>
        private string _approve_flag;
        public string approve_flag
        {
            get { return _approve_flag; }
            set { _approve_flag = value; }
        }

        private string _approve_man;
        public string approve_man
        {
            get { return _approve_man; }
            set { _approve_man = value; }
        }

        private DateTime? _approve_date;
        public DateTime? approve_date
        {
            get { return _approve_date; }
            set { _approve_date = value; }
        }

        private string _memo;
        public string memo
        {
            get { return _memo; }
            set { _memo = value; }
        }

        private string _other1;
        public string other1
        {
            get { return _other1; }
            set { _other1 = value; }
        }

        /// <summary>
        /// remote_flag is likewise an unchecked string, null until assigned.
        /// </summary>
        private string _remote_flag;
        public string remote_flag
        {
            get { return _remote_flag; }
            set { _remote_flag = value; }
        }


    }

    /// <summary>
    /// Adds two string members to whatever RParam supplies. Both start null and are stored exactly
    /// as given, with no trimming and no empty-string check.
    /// </summary>
    public class GetTestChangeParam : RParam
    {
        private string _branchNo;
        public string branchNo
        {
            get { return _branchNo; }
            set { _branchNo = value; }
        }

        private string _sysVarId;
        public string sysVarId
        {
            get { return _sysVarId; }
            set { _sysVarId = value; }
        }

    }

    /// <summary>
    /// Most numeric members get explicit starting values, so a new instance already has HasValue
    /// true for them. appoint_qty, appoint_tkey, orgi_price, valid_date and voucher_sort have no
    /// initializer and start null.
    /// </summary>
    public class ro_detail
    {
        private int _softid;
        public int softid
        {
            get { return _softid; }
            set { _softid = value; }
        }

        private string _sheet_no;
        public string sheet_no
        {
            get { return _sheet_no; }
            set { _sheet_no = value; }
        }

        private int _sheet_sort;
        public int sheet_sort
        {
            get { return _sheet_sort; }
            set { _sheet_sort = value; }
        }

        private string _item_id;
        public string item_id
        {
            get { return _item_id; }
            set { _item_id = value; }
        }

        private string _input_bar;
        public string input_bar
        {
            get { return _input_bar; }
            set { _input_bar = value; }
        }

        /// <summary>
        /// The literal 0.00000000m keeps a scale of eight digits. It equals 0m in comparisons, but
        /// ToString() prints "0.00000000", so formatted output of an untouched value shows those
        /// digits.
        /// </summary>
        private decimal? _max_pack = new decimal?(0.00000000m);
        public decimal? max_pack
        {
            get { return _max_pack; }
            set { _max_pack = value; }
        }

        private decimal? _max_qty = new decimal?(0.00000000m);
        public decimal? max_qty
        {
            get { return _max_qty; }
            set { _max_qty = value; }
        }

        private string _unit_no;
        public string unit_no
        {
            get { return _unit_no; }
            set { _unit_no = value; }
        }

        private decimal? _in_qty = new decimal?(0.00000000m);
        public decimal? in_qty
        {
            get { return _in_qty; }
            set { _in_qty = value; }
        }

        private decimal? _sub_qty = new decimal?(0.00000000m);
        public decimal? sub_qty
        {
            get { return _sub_qty; }
            set { _sub_qty = value; }
        }

        /// <summary>
        /// appoint_qty has no initializer, unlike the quantities around it, so it starts null.
        /// Lifted arithmetic then turns sums null: for example, in_qty (0) + appoint_qty (null)
        /// gives null, not 0.
        /// </summary>
        private decimal? _appoint_qty;
        public decimal? appoint_qty
        {
            get { return _appoint_qty; }
            set { _appoint_qty = value; }
        }

        /// <summary>
        /// appoint_tkey and appoint_type are assigned independently. Nothing requires one when the
        /// other is present.
        /// </summary>
        private int? _appoint_tkey;
        public int? appoint_tkey
        {
            get { return _appoint_tkey; }
            set { _appoint_tkey = value; }
        }

        private string _appoint_type;
        public string appoint_type
        {
            get { return _appoint_type; }
            set { _appoint_type = value; }
        }

        private decimal? _give_qty = new decimal?(0.00000000m);
        public decimal? give_qty
        {
            get { return _give_qty; }
            set { _give_qty = value; }
        }

        private decimal? _org_prc = new decimal?(0.00000000m);
        public decimal? org_prc
        {
            get { return _org_prc; }
            set { _org_prc = value; }
        }

        private decimal? _real_prc = new decimal?(0.00000000m);
        public decimal? real_prc
        {
            get { return _real_prc; }
            set { _real_prc = value; }
        }

        /// <summary>
        /// zk_rate starts at 100.00000000m here, while pi_detailResult's zk_rate starts null. A
        /// fresh instance of each type yields 100 and null respectively for the same name.
        /// </summary>
        private decimal? _zk_rate = new decimal?(100.00000000m);
        public decimal? zk_rate
        {
            get { return _zk_rate; }
            set { _zk_rate = value; }
        }

        private decimal? _org_amt = new decimal?(0.00000000m);
        public decimal? org_amt
        {
            get { return _org_amt; }
            set { _org_amt = value; }
        }

        private decimal? _sub_amt = new decimal?(0.00000000m);
        public decimal? sub_amt
        {
            get { return _sub_amt; }
            set { _sub_amt = value; }
        }

        private DateTime? _valid_date;
        public DateTime? valid_date
        {
            get { return _valid_date; }
            set { _valid_date = value; }
        }

        private string _m_memo;
        public string m_memo
        {
            get { return _m_memo; }
            set { _m_memo = value; }
        }

        private string _voucher_no;
        public string voucher_no
        {
            get { return _voucher_no; }
            set { _voucher_no = value; }
        }

        private int? _voucher_sort;
        public int? voucher_sort
        {
            get { return _voucher_sort; }
            set { _voucher_sort = value; }
        }

        private decimal? _cost_prc = new decimal?(0.00000000m);
        public decimal? cost_prc
        {
            get { return _cost_prc; }
            set { _cost_prc = value; }
        }

        private decimal? _cost_amt = new decimal?(0.00000000m);
        public decimal? cost_amt
        {
            get { return _cost_amt; }
            set { _cost_amt = value; }
        }

        /// <summary>
        /// curr_pack also starts at 100.00000000m rather than the zero used for max_pack. A caller
        /// expecting zero for an unset value gets 100 from a new ro_detail.
        /// </summary>
        private decimal? _curr_pack = new decimal?(100.00000000m);
        public decimal? curr_pack
        {
            get { return _curr_pack; }
            set { _curr_pack = value; }
        }

        /// <summary>
        /// orgi_price exists only on this type and starts null. It is separate from org_prc, which
        /// starts at zero, and no member copies one into the other.
        /// </summary>
        private decimal? _orgi_price;
        public decimal? orgi_price
        {
            get { return _orgi_price; }
            set { _orgi_price = value; }
        }

        private string _color_no;
        public string color_no
        {
            get { return _color_no; }
            set { _color_no = value; }
        }

        private string _cm_no;
        public string cm_no
        {
            get { return _cm_no; }
            set { _cm_no = value; }
        }

        /// <summary>
        /// These four non-nullable decimals match pi_detailResult's last four in name, type and
        /// zero start. They are the only decimal members that read the same on new instances of
        /// both types.
        /// </summary>
        private decimal _real_nprice = 0;
        public decimal real_nprice
        {
            get { return _real_nprice; }
            set { _real_nprice = value; }
        }

        private decimal _sub_namt = 0;
        public decimal sub_namt
        {
            get { return _sub_namt; }
            set { _sub_namt = value; }
        }

        /// <summary>
        /// tax is a plain decimal with no range check, so negative values or values above 100 are
        /// stored as given.
        /// </summary>
        private decimal _tax = 0;
        public decimal tax
        {
            get { return _tax; }
            set { _tax = value; }
        }

        /// <summary>
        /// As with the other members, tax_amt is a stored value. Nothing on this type derives it
        /// from tax or sub_namt.
        /// </summary>
        private decimal _tax_amt = 0;
        public decimal tax_amt
        {
            get { return _tax_amt; }
            set { _tax_amt = value; }
        }
    }
}
