/*
 * Groups related values into plain data objects, plus one generic wrapper that pairs any payload
 * with a success flag, message and code. Each class keeps every value in a private backing field
 * behind a get/set pair with no validation, so whatever is assigned is read back unchanged and no
 * property is computed from another. ResultT<T> inherits bResult, errMsg and sErrCode from Result
 * and forwards them to the base, so both types read and write one shared store. The classes share
 * no state and need no call order. The only setter logic is the null handling on two date
 * properties of the order detail row, and the only non-default starting value is org_flag on the
 * master row.
 */
using System;
using System.Runtime.Serialization;

namespace MILELOR.Mobile.Model
{
    /// <summary>
    /// The four grant_ values are held as strings, so numeric-looking content is neither parsed nor
    /// range-checked here; a null, empty or non-numeric string is stored and returned exactly as
    /// given.
    /// </summary>
    public class VipBenefitsResult
    {
         private Nullable<int> _softid;
        
        private string _grant_integral;
        
        private string _grant_spare;
        
        private string _grant_zk;
        
        private string _grant_lq;

       
       /// <summary>
       /// Because softid is Nullable&lt;int&gt;, a fresh instance reports HasValue false rather
       /// than 0, and reading .Value before assignment throws InvalidOperationException, so callers
       /// should test HasValue or use GetValueOrDefault.
       /// </summary>
       public  Nullable<int> softid
        {
            get
            { 
                return this._softid;
            }
            set
            {
                _softid = value;
            }
        }

      
      public string grant_integral
        {
            get
            { 
                return this._grant_integral;
            }
            set
            {
                _grant_integral = value;
            }
        }

     
      public string grant_spare
        {
            get
            {
                return this._grant_spare;
            }
            set
            {
                _grant_spare = value;
            }
        }

      
      public string grant_zk
        {
            get
            {
                return this._grant_zk;
            }
            set
            {
                _grant_zk = value;
            }
        }

      
      public string grant_lq
        {
            get
            {
                return this._grant_lq;
            }
            set
            {
                _grant_lq = value;
            }
        }
    }

    /// <summary>
    /// Every field except softid is a plain string, so the two dates, the branch, the sheet and the
    /// member number are passed on as text with no parsing, trimming or format rule applied.
    /// </summary>
    public class VipStoredParam
    {
        private Nullable<int> _softid;

        private string _branch_no;

        private string _sheet_no;

        private string _vip_no;

        private string _beginDate;

        private string _endDate;

        public Nullable<int> softid
        {
            get
            { 
                return this._softid;
            }
            set
            {
                _softid = value;
            }
        }

        public string branch_no
        {
            get
            { 
                return this._branch_no;
            }
            set
            {
                _branch_no = value;
            }
        }

        public string sheet_no
        {
            get
            { 
                return this._sheet_no;
            }
            set
            {
                _sheet_no = value;
            }
        }

        public string vip_no
        {
            get
            { 
                return this._vip_no;
            }
            set
            {
                _vip_no = value;
            }
        }

        /// <summary>
        /// beginDate and endDate are not compared, so a range whose begin is later than its end, or
        /// a date that is empty or in any format, is stored without complaint.
        /// </summary>
        public string beginDate
        {
            get
            { 
                return this._beginDate;
            }
            set
            {
                _beginDate = value;
            }
        }

        public string endDate
        {
            get
            { 
                return this._endDate;
            }
            set
            {
                _endDate = value;
            }
        }
    }
    
    /// <summary>
    /// pay_amt and pay_give are non-nullable decimals, so an instance whose amounts were never
    /// assigned reads 0 for both and cannot be told apart from a real zero result.
    /// </summary>
    public class VipSaleSheetAndCheckGiveResult
    {
        
        private decimal _pay_amt;
        
        private decimal _pay_give;
        
        private string _err_info;

        public decimal pay_amt
        {
            get
            { 
                return this._pay_amt;
            }
            set
            {
                _pay_amt = value;
            }
        }

        public decimal pay_give
        {
            get
            { 
                return this._pay_give;
            }
            set
            {
                _pay_give = value;
            }
        }

        /// <summary>
        /// err_info starts as null and is independent of the amounts: setting it clears nothing, so
        /// a caller that sees a message should not assume pay_amt or pay_give were reset.
        /// </summary>
        public string err_info
        {
            get
            { 
                return this._err_info;
            }
            set
            {
                _err_info = value;
            }
        }
    }
    /// <summary>
    /// All filter values except softid and pageIndex are strings that default to null, so a filter
    /// nobody set arrives as null, not as an empty string; this class does not substitute defaults.
    /// </summary>
    public class VipInfoListParam
    {
        private Nullable<int> _softid;

        private string _branch_no;

        private string _vip_no;

        private string _tel;

        private string _vip_name;

        private string _birth_date;

        /// <summary>
        /// where_param is kept verbatim, so whatever text is assigned reaches the consumer
        /// unchanged, including null, empty or multi-clause content.
        /// </summary>
        private string _where_param;

        private string _card_type;

        /// <summary>
        /// is_valid and query_owed_amt are strings rather than bools, so any text is accepted and
        /// nothing here maps them to true or false; the consumer alone decides how to read them.
        /// </summary>
        private string _is_valid;

        private string _query_owed_amt;

        /// <summary>
        /// pageIndex is a plain int that starts at 0, and negative or very large values are
        /// accepted unchanged, since the setter has no lower or upper bound.
        /// </summary>
        private  int _pageIndex;

        public Nullable<int> softid
        {
            get
            { 
                return this._softid;
            }
            set
            {
                _softid = value;
            }
        }
        public string branch_no
        {
            get
            { 
                return this._branch_no;
            }
            set
            {
                _branch_no = value;
            }
        }

        public string vip_no
        {
            get
            { 
                return this._vip_no;
            }
            set
            {
                _vip_no = value;
            }
        }

        public string tel
        {
            get
            { 
                return this._tel;
            }
            set
            {
                _tel = value;
            }
        }

        public string vip_name
        {
            get
            { 
                return this._vip_name;
            }
            set
            {
                _vip_name = value;
            }
        }

        public string birth_date
        {
            get
            { 
                return this._birth_date;
            }
            set
            {
                _birth_date = value;
            }
        }

        public string where_param
        {
            get
            { 
                return this._where_param;
            }
            set
            {
                _where_param = value;
            }
        }

        public string card_type
        {
            get
            { 
                return this._card_type;
            }
            set
            {
                _card_type = value;
            }
        }

        public string is_valid
        {
            get
            { 
                return this._is_valid;
            }
            set
            {
                _is_valid = value;
            }
        }

        public string query_owed_amt
        {
            get
            { 
                return this._query_owed_amt;
            }
            set
            {
                _query_owed_amt = value;
            }
        }
        public int pageIndex
        {
            get
            {
                return this._pageIndex;
            }
            set
            {
                _pageIndex = value;
            }
        }
    }
    /// <summary>
    /// Mixes nullable and non-nullable members: softid can be absent, but sheet_amt and pay_amt
    /// always carry a number, which is 0 when unset.
    /// </summary>
    public class VipSaleMsgParam
    {
        private Nullable<int> _softid;
        
        private string _branch_no;
        
        private string _oper_id;
        
        private string _sheet_no;
        
        private string _vip_no;
        
        /// <summary>
        /// No rule links sheet_amt with pay_amt; for example sheet_amt 100 with pay_amt 150 is
        /// stored as is, and neither is recalculated when the other changes.
        /// </summary>
        private decimal _sheet_amt;
        
        private string _memo;
        
        /// <summary>
        /// sale_date is text, not DateTime, so no date parsing or culture conversion happens on
        /// assignment.
        /// </summary>
        private string _sale_date;
        
        private string _company;
        
        private decimal _pay_amt;
        
        private string _msg;
        
        private string _jh;

        public Nullable<int> softid
        {
            get
            { 
                return this._softid;
            }
            set
            {
                _softid = value;
            }
        }

        public string branch_no
        {
            get
            { 
                return this._branch_no;
            }
            set
            {
                _branch_no = value;
            }
        }

        public string oper_id
        {
            get
            { 
                return this._oper_id;
            }
            set
            {
                _oper_id = value;
            }
        }


        public string sheet_no
        {
            get
            { 
                return this._sheet_no;
            }
            set
            {
                _sheet_no = value;
            }
        }

        public string vip_no
        {
            get
            { 
                return this._vip_no;
            }
            set
            {
                _vip_no = value;
            }
        }

        public decimal sheet_amt
        {
            get
            { 
                return this._sheet_amt;
            }
            set
            {
                _sheet_amt = value;
            }
        }

        public string memo
        {
            get
            { 
                return this._memo;
            }
            set
            {
                _memo = value;
            }
        }

        public string sale_date
        {
            get
            { 
                return this._sale_date;
            }
            set
            {
                _sale_date = value;
            }
        }

        public string company
        {
            get
            { 
                return this._company;
            }
            set
            {
                _company = value;
            }
        }

        public decimal pay_amt
        {
            get
            { 
                return this._pay_amt;
            }
            set
            {
                _pay_amt = value;
            }
        }

        public string msg
        {
            get
            { 
                return this._msg;
            }
            set
            {
                _msg = value;
            }
        }

        public string jh
        {
            get
            { 
                return this._jh;
            }
            set
            {
                _jh = value;
            }
        }
       
        
    }

    
    /// <summary>
    /// Every numeric field except sheet_sort and rows is a nullable decimal, so a missing quantity
    /// or price stays null instead of turning into 0, which lets a reader tell unset apart from a
    /// real zero.
    /// </summary>
    public class srm_t_order_childResult
    {
        private Nullable<System.DateTime> _birth_date;

        private Nullable<System.DateTime> _valid_date;

        /// <summary>
        /// detail_guid (a nullable Guid) and guid (a string) are separate fields; assigning one
        /// does not fill or check the other, so they can disagree or one can be null while the
        /// other is set.
        /// </summary>
        private Nullable<System.Guid> _detail_guid;

        private string _sheet_no;

        private int _sheet_sort;

        private string _item_no;

        private string _item_subno;

        private string _barcode;

        private string _item_name;

        private string _unit_no;

        private Nullable<decimal> _unit_factor;

        private string _item_size;

        /// <summary>
        /// order_qnty, real_qty, min_qty and max_qty are stored independently, so no check ensures
        /// min_qty does not exceed max_qty or that either quantity lies between them.
        /// </summary>
        private Nullable<decimal> _order_qnty;

        private Nullable<decimal> _source_price;

        private Nullable<decimal> _discount;

        private Nullable<decimal> _in_price;

        /// <summary>
        /// The amount and tax fields are stored as assigned; none is computed here from quantity,
        /// price or rate, so changing in_price or tax_rate leaves sub_amount and tax_amt as they
        /// were.
        /// </summary>
        private Nullable<decimal> _sub_amount;

        private Nullable<decimal> _tax_rate;

        private Nullable<decimal> _real_nprice;

        private Nullable<decimal> _sub_namt;

        private Nullable<decimal> _tax_amt;

        private Nullable<decimal> _real_qty;

        private string _other1;

        private Nullable<decimal> _min_qty;

        private Nullable<decimal> _max_qty;

        private Nullable<decimal> _bw_stock_qty;

        private Nullable<decimal> _item_stock_qty;

        /// <summary>
        /// The affirm_ fields sit beside the ordered values without any link to them; affirm_qty
        /// may differ from order_qnty or be null, and affirm_flag accepts any string.
        /// </summary>
        private string _affirm_flag;

        private Nullable<decimal> _affirm_qty;

        private Nullable<decimal> _affirm_price;

        private string _affirm_memo;

        /// <summary>
        /// index is a string while rows is a non-nullable long, so rows reads 0 until it is
        /// assigned.
        /// </summary>
        private string _index;

        private long _rows;

        private string _guid;

        private Nullable<decimal> _item_valid_day;

        private Nullable<decimal> _flow_id;

        private string _color_no;

        private string _cm_no;
        
        public Nullable<System.Guid> detail_guid
        {
            get
            { 
                return this._detail_guid;
            }
            set
            {
                _detail_guid = value;
            }
        }

        public string sheet_no
        {
            get
            { 
                return this._sheet_no;
            }
            set
            {
                _sheet_no = value;
            }
        }

        public int sheet_sort
        {
            get
            { 
                return this._sheet_sort;
            }
            set
            {
                _sheet_sort = value;
            }
        }

        public string item_no
        {
            get
            { 
                return this._item_no;
            }
            set
            {
                _item_no = value;
            }
        }

        public string item_subno
        {
            get
            { 
                return this._item_subno;
            }
            set
            {
                _item_subno = value;
            }
        }

        public string barcode
        {
            get
            { 
                return this._barcode;
            }
            set
            {
                _barcode = value;
            }
        }

        public string item_name
        {
            get
            { 
                return this._item_name;
            }
            set
            {
                _item_name = value;
            }
        }

        public string unit_no
        {
            get
            { 
                return this._unit_no;
            }
            set
            {
                _unit_no = value;
            }
        }

        public Nullable<decimal> unit_factor
        {
            get
            { 
                return this._unit_factor;
            }
            set
            {
                _unit_factor = value;
            }
        }

        public string item_size
        {
            get
            { 
                return this._item_size;
            }
            set
            {
                _item_size = value;
            }
        }

        public Nullable<decimal> order_qnty
        {
            get
            { 
                return this._order_qnty;
            }
            set
            {
                _order_qnty = value;
            }
        }

        public Nullable<decimal> source_price
        {
            get
            { 
                return this._source_price;
            }
            set
            {
                _source_price = value;
            }
        }

        public Nullable<decimal> discount
        {
            get
            { 
                return this._discount;
            }
            set
            {
                _discount = value;
            }
        }

        public Nullable<decimal> in_price
        {
            get
            { 
                return this._in_price;
            }
            set
            {
                _in_price = value;
            }
        }

        public Nullable<decimal> sub_amount
        {
            get
            { 
                return this._sub_amount;
            }
            set
            {
                _sub_amount = value;
            }
        }

        public Nullable<decimal> tax_rate
        {
            get
            { 
                return this._tax_rate;
            }
            set
            {
                _tax_rate = value;
            }
        }

        public Nullable<decimal> real_nprice
        {
            get
            { 
                return this._real_nprice;
            }
            set
            {
                _real_nprice = value;
            }
        }

        public Nullable<decimal> sub_namt
        {
            get
            { 
                return this._sub_namt;
            }
            set
            {
                _sub_namt = value;
            }
        }

        public Nullable<decimal> tax_amt
        {
            get
            { 
                return this._tax_amt;
            }
            set
            {
                _tax_amt = value;
            }
        }

        public Nullable<decimal> real_qty
        {
            get
            { 
                return this._real_qty;
            }
            set
            {
                _real_qty = value;
            }
        }

        public string other1
        {
            get
            { 
                return this._other1;
            }
            set
            {
                _other1 = value;
            }
        }

        public Nullable<decimal> min_qty
        {
            get
            { 
                return this._min_qty;
            }
            set
            {
                _min_qty = value;
            }
        }

        public Nullable<decimal> max_qty
        {
            get
            { 
                return this._max_qty;
            }
            set
            {
                _max_qty = value;
            }
        }

        public Nullable<decimal> bw_stock_qty
        {
            get
            { 
                return this._bw_stock_qty;
            }
            set
            {
                _bw_stock_qty = value;
            }
        }

        public Nullable<decimal> item_stock_qty
        {
            get
            { 
                return this._item_stock_qty;
            }
            set
            {
                _item_stock_qty = value;
            }
        }

        public string affirm_flag
        {
            get
            { 
                return this._affirm_flag;
            }
            set
            {
                _affirm_flag = value;
            }
        }

        public Nullable<decimal> affirm_qty
        {
            get
            { 
                return this._affirm_qty;
            }
            set
            {
                _affirm_qty = value;
            }
        }

        public Nullable<decimal> affirm_price
        {
            get
            { 
                return this._affirm_price;
            }
            set
            {
                _affirm_price = value;
            }
        }

        public string affirm_memo
        {
            get
            { 
                return this._affirm_memo;
            }
            set
            {
                _affirm_memo = value;
            }
        }

        public string index
        {
            get
            { 
                return this._index;
            }
            set
            {
                _index = value;
            }
        }

        public long rows
        {
            get
            { 
                return this._rows;
            }
            set
            {
                _rows = value;
            }
        }

        public string guid
        {
            get
            { 
                return this._guid;
            }
            set
            {
                _guid = value;
            }
        }

        public Nullable<decimal> item_valid_day
        {
            get
            { 
                return this._item_valid_day;
            }
            set
            {
                _item_valid_day = value;
            }
        }

        /// <summary>
        /// Unlike the other properties, this setter branches on HasValue. Assigning null stores
        /// default(DateTime?), which is null; assigning a value boxes it and passes it to
        /// Convert.ToDateTime, which returns that same DateTime, so the stored value equals the one
        /// assigned.
        /// </summary>
        public Nullable<System.DateTime> birth_date
        {
            get
            {
                return this._birth_date;
            }
            set
            {
                // Skipping Convert.ToDateTime when there is no value matters, because it would
                // receive a null object and would not keep the field empty.
                if ((value.HasValue == false))
                {
                    this._birth_date = default(System.Nullable<System.DateTime>);
                }
                else
                {
                    // Convert.ToDateTime takes the boxed DateTime through its object overload and
                    // returns it unchanged; date and time of day are both kept.
                    this._birth_date = System.Convert.ToDateTime(value);
                }
            }
        }

        /// <summary>
        /// Same null handling as birth_date: null stays null and any value is stored unchanged.
        /// </summary>
        public Nullable<System.DateTime> valid_date
        {
            get
            {
                return this._valid_date;
            }
            set
            {
                if ((value.HasValue == false))
                {
                    this._valid_date = default(System.Nullable<System.DateTime>);
                }
                else
                {
                    this._valid_date = System.Convert.ToDateTime(value);
                }
            }
        }

        public Nullable<decimal> flow_id
        {
            get
            { 
                return this._flow_id;
            }
            set
            {
                _flow_id = value;
            }
        }

        public string color_no
        {
            get
            { 
                return this._color_no;
            }
            set
            {
                _color_no = value;
            }
        }

        public string cm_no
        {
            get
            { 
                return this._cm_no;
            }
            set
            {
                _cm_no = value;
            }
        }
    }
    /// <summary>
    /// Generic envelope: T is the payload type and oResult holds it, while the three status members
    /// come from Result. Because those three overrides only forward to base, a value set through a
    /// Result reference is seen through ResultT&lt;T&gt; and the reverse.
    /// </summary>
    public class ResultT<T> : Result
    {
        // 返回结果
        private T _oResult;

        #region 以下是基类继承来的成员变量映射为属性成员
        /// <summary>
        /// Each override reads and writes base.bResult, base.errMsg or base.sErrCode, so the
        /// overrides add only the DataMemberAttribute marking for data-contract serialization and
        /// no storage of their own; removing one would leave the base member without that attribute
        /// on this type.
        /// </summary>
        [DataMemberAttribute()]
        public override bool bResult
        {
            get
            {
                return base.bResult;
            }
            set
            {
                base.bResult = value;
            }
        }

        [DataMemberAttribute()]
        public override string errMsg
        {
            get
            {
                return base.errMsg;
            }
            set
            {
                base.errMsg = value;
            }
        }

        [DataMemberAttribute()]
        public override string sErrCode
        {
            get
            {
                return base.sErrCode;
            }
            set
            {
                base.sErrCode = value;
            }
        } 
        #endregion
 
        /// <summary>
        /// oResult starts as default(T): null when T is a reference or nullable type, and zero or
        /// an empty struct when T is a value type, so a non-null oResult cannot be assumed when
        /// bResult is false.
        /// </summary>
        [DataMemberAttribute()]
        public T oResult
        {
            get
            {
                return this._oResult;
            }
            set
            {
                this._oResult = value;
            }
        }
    }
    /// <summary>
    /// Dates here are nullable DateTime with plain setters, unlike the converting setters on the
    /// order detail row, and softid is a non-nullable int, so this row reads softid 0 when it was
    /// never assigned.
    /// </summary>
    public class pm_t_dmspec_masterResult
    {

        private string _sheet_no;

        private string _peridos_no;

        private string _dm_memo;

        /// <summary>
        /// start_date and end_date are not compared, so an end before its start is stored without
        /// error.
        /// </summary>
        private Nullable<System.DateTime> _start_date;

        private Nullable<System.DateTime> _end_date;

        private Nullable<System.DateTime> _oper_date;

        private string _oper_id;

        private string _approve_flag;

        private Nullable<System.DateTime> _approve_date;

        private string _approve_man;

        private string _memo;

        private string _other1;

        private string _other2;

        private string _other3;

        private Nullable<decimal> _num1;

        private Nullable<decimal> _num2;

        private Nullable<decimal> _num3;

        private string _create_branch;

        private Nullable<System.DateTime> _local_date;

        /// <summary>
        /// org_flag is the only field in the document with a starting value: a new instance reports
        /// "0" until it is reassigned, and assigning null does not bring back "0".
        /// </summary>
        private string _org_flag = "0";

        private string _stop_flag;

        /// <summary>
        /// Unlike the Nullable&lt;int&gt; softid on the other classes, this one cannot represent
        /// absence, so 0 stands for both unset and an explicit 0.
        /// </summary>
        private int _softid;
        
        private string _sheet_status;
        
        private string _print_flag;
        
        public int softid
        {
            get
            { 
                return this._softid;
            }
            set
            {
                _softid = value;
            }
        }

        public string sheet_no
        {
            get
            { 
                return this._sheet_no;
            }
            set
            {
                _sheet_no = value;
            }
        }

        public string peridos_no
        {
            get
            { 
                return this._peridos_no;
            }
            set
            {
                _peridos_no = value;
            }
        }

        public string dm_memo
        {
            get
            { 
                return this._dm_memo;
            }
            set
            {
                _dm_memo = value;
            }
        }

        public Nullable<System.DateTime> start_date
        {
            get
            { 
                return this._start_date;
            }
            set
            {
                _start_date = value;
            }
        }

        public Nullable<System.DateTime> end_date
        {
            get
            { 
                return this._end_date;
            }
            set
            {
                _end_date = value;
            }
        }

        public Nullable<System.DateTime> oper_date
        {
            get
            { 
                return this._oper_date;
            }
            set
            {
                _oper_date = value;
            }
        }

        public string oper_id
        {
            get
            { 
                return this._oper_id;
            }
            set
            {
                _oper_id = value;
            }
        }

        public string approve_flag
        {
            get
            { 
                return this._approve_flag;
            }
            set
            {
                _approve_flag = value;
            }
        }

        public Nullable<System.DateTime> approve_date
        {
            get
            { 
                return this._approve_date;
            }
            set
            {
                _approve_date = value;
            }
        }

        public string approve_man
        {
            get
            { 
                return this._approve_man;
            }
            set
            {
                _approve_man = value;
            }
        }

        public string memo
        {
            get
            { 
                return this._memo;
            }
            set
            {
                _memo = value;
            }
        }

        public string other1
        {
            get
            { 
                return this._other1;
            }
            set
            {
                _other1 = value;
            }
        }

        public string other2
        {
            get
            { 
                return this._other2;
            }
            set
            {
                _other2 = value;
            }
        }

        public string other3
        {
            get
            { 
                return this._other3;
            }
            set
            {
                _other3 = value;
            }
        }

        public Nullable<decimal> num1
        {
            get
            { 
                return this._num1;
            }
            set
            {
                _num1 = value;
            }
        }

        public Nullable<decimal> num2
        {
            get
            { 
                return this._num2;
            }
            set
            {
                _num2 = value;
            }
        }

        public Nullable<decimal> num3
        {
            get
            { 
                return this._num3;
            }
            set
            {
                _num3 = value;
            }
        }

        public string create_branch
        {
            get
            { 
                return this._create_branch;
            }
            set
            {
                _create_branch = value;
            }
        }

        public Nullable<System.DateTime> local_date
        {
            get
            { 
                return this._local_date;
            }
            set
            {
                _local_date = value;
            }
        }

        public string org_flag
        {
            get
            { 
                return this._org_flag;
            }
            set
            {
                _org_flag = value;
            }
        }

        public string stop_flag
        {
            get
            { 
                return this._stop_flag;
            }
            set
            {
                _stop_flag = value;
            }
        }
 
        /// <summary>
        /// sheet_status and print_flag accept any string, null included, and are not checked
        /// against approve_flag or stop_flag.
        /// </summary>
        public string sheet_status
        {
            get
            { 
                return this._sheet_status;
            }
            set
            {
                _sheet_status = value;
            }
        }

        public string print_flag
        {
            get
            { 
                return this._print_flag;
            }
            set
            {
                _print_flag = value;
            }
        }
    }
}
