/*
 * Holds one retail flow line as a plain data object: each public property reads and writes its own
 * private field with no checks, so any value, null included, is stored exactly as given. The one
 * link between properties runs from oper_date to oper_dates: every set of oper_date, and every
 * read of it, rewrites oper_dates with the date formatted as "yyyy-MM-dd HH:mm:ss", while
 * oper_dates can also be set directly. Several fields start from non-null defaults, numeric zeros
 * and the string "0", so a freshly built object does not read null for them.
 */
using System;

namespace MILELOR.Mobile.Model.DBModel
{
    /// <summary>
    /// 零售明细
    /// </summary>
    [Serializable]
    public class pos_t_saleflow_gj
    {
        /// <summary>
        /// Runtime serialization enabled by the [Serializable] attribute works on the private
        /// fields, so renaming or retyping one changes the serialized shape that saved data must
        /// match; flow_id itself is a non-nullable decimal, so an unset object reads 0 here rather
        /// than null, and 0 cannot be told apart from a real id of 0.
        /// </summary>
        private decimal  _flow_id;
        /// <summary>
        /// 流水号
        /// </summary>
        public decimal 	flow_id
        {
            get { return _flow_id; }
            set { _flow_id = value; }
        }
        
        private string  _flow_no;
        /// <summary>
        /// 流水单号
        /// </summary>
        public string 	flow_no
        {
            get { return _flow_no; }
            set { _flow_no = value; }
        }

        private string  _branch_no;
        /// <summary>
        /// 机构代码
        /// </summary>
        public string 	branch_no
        {
            get { return _branch_no; }
            set { _branch_no = value; }
        }
        
        private string  _item_no;
        /// <summary>
        /// 商品代码
        /// </summary>
        public string 	item_no
        {
            get { return _item_no; }
            set { _item_no = value; }
        }

        /// <summary>
        /// The price, quantity and money fields are nullable and start as null; nothing in the
        /// class derives sale_money from sale_price and sale_qnty, so each keeps whatever value was
        /// last assigned even when the others change.
        /// </summary>
        private decimal? _source_price;
        /// <summary>
        /// 原价格
        /// </summary>
        public decimal? 	source_price
        {
            get { return _source_price; }
            set { _source_price = value; }
        }

        private decimal? _sale_price;
        /// <summary>
        /// 实际售价
        /// </summary>
        public decimal? 	sale_price
        {
            get { return _sale_price; }
            set { _sale_price = value; }
        }

        private decimal? _sale_qnty;
        /// <summary>
        /// 销售数量
        /// </summary>
        public decimal? 	sale_qnty
        {
            get { return _sale_qnty; }
            set { _sale_qnty = value; }
        }
        
        private decimal? _sale_money;
        /// <summary>
        /// 实际金额
        /// </summary>
        public decimal? 	sale_money
        {
            get { return _sale_money; }
            set { _sale_money = value; }
        }

        /// <summary>
        /// Unlike the price fields above, cost_price starts at 0, so a new object reads 0 until a
        /// caller sets it, and reads null only if null is assigned explicitly.
        /// </summary>
        private decimal? _cost_price = 0;
        /// <summary>
        /// 进价
        /// </summary>
        public decimal? 	cost_price
        {
            get { return _cost_price; }
            set { _cost_price = value; }
        }
   
        private string  _sell_way;
        /// <summary>
        /// 销售方式
        /// </summary>
        public string 	sell_way
        {
            get { return _sell_way; }
            set { _sell_way = value; }
        }
        
        
        private string  _oper_id;
        /// <summary>
        /// 操作用户
        /// </summary>
        public string 	oper_id
        {
            get { return _oper_id; }
            set { _oper_id = value; }
        }
        
        private string  _sale_man;
        /// <summary>
        /// 收银员
        /// </summary>
        public string 	sale_man
        {
            get { return _sale_man; }
            set { _sale_man = value; }
        }
        
        private string  _counter_no;
        /// <summary>
        /// 柜组
        /// </summary>
        public string 	counter_no
        {
            get { return _counter_no; }
            set { _counter_no = value; }
        }
        private DateTime?  _oper_date;
        /// <summary>
        /// 操作日期
        /// </summary>
        public DateTime? 	oper_date
        {
            // Setting a non-null date also stores its text form in oper_dates, so both properties
            // agree right after the assignment.
            set { 
                _oper_date = value;
                // Assigning null skips the formatting and leaves oper_dates holding whatever text
                // it had before; HH is the 24-hour hour, so a time of 9:05:03 in the evening is
                // written as 21:05:03.
                if (_oper_date!=null) oper_dates = Convert.ToDateTime(_oper_date).ToString("yyyy-MM-dd HH:mm:ss");
            }
            get
            {
                // The getter repeats the formatting, so every read of oper_date refreshes
                // oper_dates; this overwrites any text a caller put into oper_dates directly since
                // the last read or set of oper_date.
                if (_oper_date!=null) oper_dates = Convert.ToDateTime(_oper_date).ToString("yyyy-MM-dd HH:mm:ss");
                return _oper_date;
                
            }
        }

         /// <summary>
         /// oper_dates is a plain string store; setting it does not parse anything back into
         /// oper_date, so the link runs only from oper_date to oper_dates.
         /// </summary>
         private string  _oper_dates;
        /// <summary>
        /// 操作日期
        /// </summary>
        public string 	oper_dates
        {
            set { _oper_dates = value; }
            get
            {   
                return _oper_dates;   
            }
        }
    

        private string  _approve_flag;
        /// <summary>
        /// 自动审批
        /// </summary>
        public string 	approve_flag
        {
            get { return _approve_flag; }
            set { _approve_flag = value; }
        }
        
        private string  _other1;
        /// <summary>
        /// 备用1   统计线路POS标识，供统计日报分饼图使用
        /// </summary>
        public string 	other1
        {
            get { return _other1; }
            set { _other1 = value; }
        }

        private string  _item_subno;
        /// <summary>
        /// 商品细码代码
        /// </summary>
        public string 	item_subno
        {
            get { return _item_subno; }
            set { _item_subno = value; }
        }
        
        private string  _special_type;
        /// <summary>
        /// 特种码
        /// </summary>
        public string 	special_type
        {
            get { return _special_type; }
            set { _special_type = value; }
        }
        
        private string  _jh;
        /// <summary>
        /// 交货单号
        /// </summary>
        public string 	jh
        {
            get { return _jh; }
            set { _jh = value; }
        }
        
        private string  _work_group;
        /// <summary>
        /// 订单组
        /// </summary>
        public string 	work_group
        {
            get { return _work_group; }
            set { _work_group = value; }
        }
        
        /// <summary>
        /// max_change and the nullable money fields that follow start as null, unlike local_change
        /// and old_change further down.
        /// </summary>
        private decimal? _max_change;
        /// <summary>
        /// 当前现金及现金等价物，如银行卡中现金
        /// </summary>
        public decimal? 	max_change
        {
            get { return _max_change; }
            set { _max_change = value; }
        }
        
        private string  _vip_no;
        /// <summary>
        /// 会员卡号，少用
        /// </summary>
        public string 	vip_no
        {
            get { return _vip_no; }
            set { _vip_no = value; }
        }
        
        private decimal? _sale_notax;
        /// <summary>
        /// 不含税额,零售未用
        /// </summary>
        public decimal? 	sale_notax
        {
            get { return _sale_notax; }
            set { _sale_notax = value; }
        }
        
        private decimal? _cost_notax;
        /// <summary>
        /// 不含税进价，零售未用
        /// </summary>
        public decimal? 	cost_notax
        {
            get { return _cost_notax; }
            set { _cost_notax = value; }
        }
        
        private string  _deal_no;
        /// <summary>
        /// 银行交易单号
        /// </summary>
        public string 	deal_no
        {
            get { return _deal_no; }
            set { _deal_no = value; }
        }
        
        private string  _old_flowno;
        /// <summary>
        /// 原始单据
        /// </summary>
        public string 	old_flowno
        {
            get { return _old_flowno; }
            set { _old_flowno = value; }
        }

        /// <summary>
        /// local_change and old_change start at 0 rather than null, matching cost_price, while
        /// local_date right after starts as null.
        /// </summary>
        private decimal? _local_change = 0;
        public decimal? local_change
        {
            get { return _local_change; }
            set { _local_change = value; }
        }

        private DateTime? _local_date;
        public DateTime? local_date
        {
            get { return _local_date; }
            set { _local_date = value; }
        }
        
        /// <summary>
        /// remote_flag, batch_no, color_no, cm_no and cl_flag all start as the string "0", not null
        /// or empty, so code that tests these for null on a new object will find a value.
        /// </summary>
        private string _remote_flag = "0";
        public string remote_flag
        {
            get { return _remote_flag; }
            set { _remote_flag = value; }
        }
        
        /// <summary>
        /// cm_branch has no default, so it reads null until set, unlike cm_no below.
        /// </summary>
        private string _cm_branch ;
        public string cm_branch
        {
            get { return _cm_branch; }
            set { _cm_branch = value; }
        }
        
        private decimal? _old_change = 0;
        public decimal? old_change
        {
            get { return _old_change; }
            set { _old_change = value; }
        }
        
        private string _batch_no = "0";
        public string batch_no
        {
            get { return _batch_no; }
            set { _batch_no = value; }
        }
        
        private string _color_no = "0";
        public string color_no
        {
            get { return _color_no; }
            set { _color_no = value; }
        }
        
        private string _cm_no = "0";
        public string cm_no
        {
            get { return _cm_no; }
            set { _cm_no = value; }
        }
        
        /// <summary>
        /// valid_date and birth_date are nullable with no initializer, so both read null until a
        /// caller assigns them.
        /// </summary>
        private DateTime? _valid_date;
        public DateTime? valid_date
        {
            get { return _valid_date; }
            set { _valid_date = value; }
        }
        
        private DateTime? _birth_date;
        public DateTime? birth_date
        {
            get { return _birth_date; }
            set { _birth_date = value; }
        }
        
        private string _cl_flag = "0";
        public string cl_flag
        {
            get { return _cl_flag; }
            set { _cl_flag = value; }
        }
        
        /// <summary>
        /// pub_flag1 to pub_flag3 and memo1 to memo5 carry no defaults; each is an independent
        /// string slot that reads null until assigned.
        /// </summary>
        private string _pub_flag1 ;
        public string pub_flag1
        {
            get { return _pub_flag1; }
            set { _pub_flag1 = value; }
        }
        private string _pub_flag2 ;
        public string pub_flag2
        {
            get { return _pub_flag2; }
            set { _pub_flag2 = value; }
        }
        private string _pub_flag3 ;
        public string pub_flag3
        {
            get { return _pub_flag3; }
            set { _pub_flag3 = value; }
        }
        private string _memo1 ;
        public string memo1
        {
            get { return _memo1; }
            set { _memo1 = value; }
        }
        private string _memo2 ;
        public string memo2
        {
            get { return _memo2; }
            set { _memo2 = value; }
        }
        private string _memo3 ;
        public string memo3
        {
            get { return _memo3; }
            set { _memo3 = value; }
        }
        private string _memo4 ;
        public string memo4
        {
            get { return _memo4; }
            set { _memo4 = value; }
        }
        private string _memo5 ;
        public string memo5
        {
            get { return _memo5; }
            set { _memo5 = value; }
        }
        /// <summary>
        /// num1 to num5 each start at 0 but stay nullable; the num fields of th_t_plan_detail start
        /// as null instead, so code shared between the two classes cannot assume the same starting
        /// value.
        /// </summary>
        private decimal? _num1 = 0;
        public decimal? num1
        {
            get { return _num1; }
            set { _num1 = value; }
        }
        private decimal? _num2 = 0;
        public decimal? num2
        {
            get { return _num2; }
            set { _num2 = value; }
        }
        private decimal? _num3 = 0;
        public decimal? num3
        {
            get { return _num3; }
            set { _num3 = value; }
        }
        private decimal? _num4 = 0;
        public decimal? num4
        {
            get { return _num4; }
            set { _num4 = value; }
        }
        private decimal? _num5 = 0;
        public decimal? num5
        {
            get { return _num5; }
            set { _num5 = value; }
        }
        private string _spec_sheet;
        public string spec_sheet
        {
            get { return _spec_sheet; }
            set { _spec_sheet = value; }
        }

        /// <summary>
        /// spec_sort is an int?, not a decimal like the other numeric fields, so it can hold no
        /// fractional part.
        /// </summary>
        private int? _spec_sort;
        public int? spec_sort
        {
            get { return _spec_sort; }
            set { _spec_sort = value; }
        }
        /// <summary>
        /// limit_type and alllimit_type are strings that start null, while their quantities
        /// limit_qty and alllimit_qty are non-nullable decimals that start at 0, so a type can read
        /// null while its quantity reads 0.
        /// </summary>
        private string _limit_type ;
        public string limit_type
        {
            get { return _limit_type; }
            set { _limit_type = value; }
        }

        /// <summary>
        /// Because limit_qty cannot hold null, 0 is the only value an unset object shows; assigning
        /// it from a nullable decimal needs an explicit value or fallback at the call site.
        /// </summary>
        private decimal _limit_qty ;
        public decimal limit_qty
        {
            get { return _limit_qty; }
            set { _limit_qty = value; }
        }
        private string _alllimit_type ;
        public string alllimit_type
        {
            get { return _alllimit_type; }
            set { _alllimit_type = value; }
        }
        private decimal _alllimit_qty ;
        public decimal alllimit_qty
        {
            get { return _alllimit_qty; }
            set { _alllimit_qty = value; }
        }

        

    }
}
