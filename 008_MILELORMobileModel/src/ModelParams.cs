/*
 * Defines four mutable parameter classes that only carry values. None of them holds logic,
 * validation or shared state, so properties may be set in any order and read back exactly as
 * stored. Each property wraps a private backing field with a plain getter and setter. Nullable
 * numbers start as null and non-nullable ones start at zero, so a reader can tell an unset
 * nullable value from zero but cannot do so for the plain int and decimal fields. Only
 * posVipInfoParam links to another type, through a list of pos_t_bwpayflowParam items.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Web;
using System.ServiceModel;
namespace MILELOR.Mobile.Model
{
    //pos_VipInfo的参数对象
   public class posVipInfoParam
   {
            /// <summary>
            /// softid is nullable, so an object built without setting it reports null rather than
            /// 0; code that reads it must check HasValue or supply a default before doing
            /// arithmetic with it.
            /// </summary>
            private int? _softid;
            public int? softid
            {
                get
                {
                    return _softid;
                }
                set
                {
                    this._softid = value;
                }
            }
            /// <summary>
            /// String fields in this class start as null, not empty, and nothing trims or checks
            /// them, so an empty or whitespace string set by a caller is stored unchanged.
            /// </summary>
            private string _vip_no;
            public string vip_no
            {
                get
                {
                    return _vip_no;
                }
                set
                {
                    this._vip_no = value;
                }
            }
            private string _branch_no;
            public string branch_no
            {
                get
                {
                    return _branch_no;
                }
                set
                {
                    this._branch_no = value;
                }
            }
            private string _oper_id;
            public string oper_id
            {
                get
                {
                    return _oper_id;
                }
                set
                {
                    this._oper_id = value;
                }
            }
            private string _pay_way;
            public string pay_way
            {
                get
                {
                    return _pay_way;
                }
                set
                {
                    this._pay_way = value;
                }
            }
            private string _pay_way_name;
            public string pay_way_name
            {
                get
                {
                    return _pay_way_name;
                }
                set
                {
                    this._pay_way_name = value;
                }
            }
            /// <summary>
            /// The money and amount fields in this class are nullable decimals; under C# lifted
            /// operators, adding two of them where either is null gives null, so 100m + null yields
            /// null, not 100m.
            /// </summary>
            private decimal? _add_cash;
            public decimal? add_cash
            {
                get
                {
                    return _add_cash;
                }
                set
                {
                    this._add_cash = value;
                }
            }
            private decimal? _give_amt;
            public decimal? give_amt
            {
                get
                {
                    return _give_amt;
                }
                set
                {
                    this._give_amt = value;
                }
            }
            private string _add_memo;
            public string add_memo
            {
                get
                {
                    return _add_memo;
                }
                set
                {
                    this._add_memo = value;
                }
            }
            private decimal? _jiajian_integral;
            public decimal? jiajian_integral
            {
                get
                {
                    return _jiajian_integral;
                }
                set
                {
                    this._jiajian_integral = value;
                }
            }
            private decimal? _jiajian_cons_amount;
            public decimal? jiajian_cons_amount
            {
                get
                {
                    return _jiajian_cons_amount;
                }
                set
                {
                    this._jiajian_cons_amount = value;
                }
            }
            /// <summary>
            /// Unlike the nullable numbers around it, jiajian_type is a plain int, so it reads 0
            /// when never set, and that 0 cannot be told apart from an explicit 0.
            /// </summary>
            private int _jiajian_type;
            public int jiajian_type
            {
                get
                {
                    return _jiajian_type;
                }
                set
                {
                    this._jiajian_type = value;
                }
            }
            private string _deal_no;
            public string deal_no
            {
                get
                {
                    return _deal_no;
                }
                set
                {
                    this._deal_no = value;
                }
            }
            /// <summary>
            /// isUse is also a non-nullable int that defaults to 0; nothing limits it to particular
            /// values, so any int is accepted and stored.
            /// </summary>
            private int _isUse;
            public int isUse
            {
                get
                {
                    return _isUse;
                }
                set
                {
                    this._isUse = value;
                }
            }
            /// <summary>
            /// amount_length is nullable, so an unset value reads as null rather than 0, and
            /// callers must handle the null case before using it as a length.
            /// </summary>
            private int? _amount_length;
            public int? amount_length
            {
                get
                {
                    return _amount_length;
                }
                set
                {
                    this._amount_length = value;
                }
            }
            private string _jh_no;
            public string jh_no
            {
                get
                {
                    return _jh_no;
                }
                set
                {
                    this._jh_no = value;
                }
            }
            /// <summary>
            /// The class never creates this list, so bwpay stays null until a caller assigns one;
            /// code that adds to it or iterates it must first check for null or assign a new list.
            /// The getter returns the same list instance the object holds, so changes made through
            /// the returned list are seen by this object.
            /// </summary>
            private List<pos_t_bwpayflowParam> _bwpay;
            public List<pos_t_bwpayflowParam> bwpay
            {
                get
                {
                    return _bwpay;
                }
                set
                {
                    this._bwpay = value;
                }
            }
            private string _sale_man;
            public string sale_man
            {
                get
                {
                    return _sale_man;
                }
                set
                {
                    this._sale_man = value;
                }
            }
            private string _flow_no;
            public string flow_no
            {
                get
                {
                    return _flow_no;
                }
                set
                {
                    this._flow_no = value;
                }
            }
            private string _proj_no;
            public string proj_no
            {
                get
                {
                    return _proj_no;
                }
                set
                {
                    this._proj_no = value;
                }
            }
            private string _only_give;
            public string only_give
            {
                get
                {
                    return _only_give;
                }
                set
                {
                    this._only_give = value;
                }
            }
            private string _company;
            public string company
            {
                get
                {
                    return _company;
                }
                set
                {
                    this._company = value;
                }
            }
    }
    //pos_VipZC的参数对象
   public class posVipZCParam
   {
            /// <summary>
            /// posVipZCParam repeats softid, vip_no and branch_no from posVipInfoParam as separate
            /// fields; the two classes share no base type, so changing one does not carry over to
            /// the other.
            /// </summary>
            private int? _softid;
            public int? softid
            {
                get
                {
                    return _softid;
                }
                set
                {
                    this._softid = value;
                }
            }
            private string _vip_no;
            public string vip_no
            {
                get
                {
                    return _vip_no;
                }
                set
                {
                    this._vip_no = value;
                }
            }
            private string _branch_no;
            public string branch_no
            {
                get
                {
                    return _branch_no;
                }
                set
                {
                    this._branch_no = value;
                }
            }
            private string _sheet_no;
            public string sheet_no
            {
                get
                {
                    return _sheet_no;
                }
                set
                {
                    this._sheet_no = value;
                }
            }
            private string _oper_type;
            public string oper_type
            {
                get
                {
                    return _oper_type;
                }
                set
                {
                    this._oper_type = value;
                }
            }
            /// <summary>
            /// oper_amt is a non-nullable decimal, so it is 0 when never set; its sign is not
            /// checked, so negative amounts are stored as given.
            /// </summary>
            private decimal _oper_amt;
            public decimal oper_amt
            {
                get
                {
                    return _oper_amt;
                }
                set
                {
                    this._oper_amt = value;
                }
            }
            private string _memo;
            public string memo
            {
                get
                {
                    return _memo;
                }
                set
                {
                    this._memo = value;
                }
            }
    }
    
    //pos_t_dgflow的参数对象
 public   class pos_t_dgflowParam
   {
		/// <summary>
		/// 流水号
		/// </summary>
		private  string _flow_no;
	    /// <summary>
	    /// These properties use the same backing-field pattern written on single lines, and they
	    /// behave the same as the expanded getters and setters in the classes above.
	    /// </summary>
	    public  string flow_no
	    {
			get{ return _flow_no;}
			set{ _flow_no = value;}
		}
		/// <summary>
		/// 操作日期
		/// </summary>
		private  DateTime?  _oper_date;
	    /// <summary>
	    /// oper_date is nullable and starts as null; nothing fills in the current time, so a caller
	    /// that needs a date must set it explicitly.
	    /// </summary>
	    public  DateTime?  oper_date
	    {
			get{ return _oper_date;}
			set{ _oper_date = value;}
		}
		/// <summary>
		/// 操作员
		/// </summary>
		private  string _oper_id;
	    public  string oper_id
	    {
			get{ return _oper_id;}
			set{ _oper_id = value;}
		}
		/// <summary>
		/// 备注
		/// </summary>
		private  string _remark;
	    public  string remark
	    {
			get{ return _remark;}
			set{ _remark = value;}
		}

    
	
   }
   //pos_gift的参数对象
   public class pos_giftParam
   {
       /// <summary>
       /// pos_giftParam carries only softid, branch_no and item_no, all stored exactly as given; as
       /// in the other classes, softid is nullable and reads null until assigned.
       /// </summary>
       private int? _softid;
       public int? softid
       {
           get
           {
               return _softid;
           }
           set
           {
               this._softid = value;
           }
       }
       private string _branch_no;
       public string branch_no
       {
           get
           {
               return _branch_no;
           }
           set
           {
               this._branch_no = value;
           }
       }
       private string _item_no;
       public string item_no
       {
           get
           {
               return _item_no;
           }
           set
           {
               this._item_no = value;
           }
       }
   }
}
