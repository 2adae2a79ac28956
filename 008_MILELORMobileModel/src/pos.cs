/*
 * Defines two sales-flow record classes with near-identical public get/set properties over private
 * fields, holding per-item sale values such as prices, quantities, money, operator and branch
 * identifiers, flags, and spare memo and numeric slots. Neither class computes, validates or links
 * anything: every property stores and returns exactly what was assigned. The classes differ mainly
 * in starting state: pos_t_saleflow initialises its money fields and most nullable decimals to
 * zero and several flags to "0", while pos_t_saleflow_org leaves many of those null, adds
 * spec_sort and starts invoice_flag at "0". Code that copies between them should set each field
 * explicitly rather than rely on defaults matching.
 */
using System;

namespace MILELOR.Mobile.Model
{
    /// <summary>
    /// Not marked [Serializable], unlike pd_master and pd_detail, so serializers that require that
    /// attribute reject it; the field initialisers below run on every construction and give a new
    /// instance the defaults shown before any property is set.
    /// </summary>
    public class pos_t_saleflow
    {
        #region Model
        /// <summary>
        /// flow_id is a non-nullable decimal, so an unassigned instance reports 0, which cannot be
        /// told apart from an explicit 0.
        /// </summary>
        private decimal _flow_id;
        private string _flow_no;
        private string _branch_no;
        private string _item_no;
        /// <summary>
        /// new decimal(0) equals 0m; source_price, sale_price, sale_qnty, sale_money and cost_price
        /// all start at zero, so a record created and passed on without assignment carries zero
        /// values rather than null.
        /// </summary>
        private decimal _source_price = new decimal(0);
        private decimal _sale_price = new decimal(0);
        private decimal _sale_qnty = new decimal(0);
        private decimal _sale_money = new decimal(0);
        private decimal _cost_price = new decimal(0);
        /// <summary>
        /// sell_way starts as "A" and approve_flag as "0"; code testing these flags sees those
        /// values even when nothing was ever set.
        /// </summary>
        private string _sell_way = "A";
        private string _oper_id;
        private string _sale_man;
        private string _counter_no;
        /// <summary>
        /// oper_date is non-nullable, so an unset value is default(DateTime), i.e.
        /// DateTime.MinValue, not null; any consumer that treats MinValue as out of range will fail
        /// on records whose date was never assigned.
        /// </summary>
        private DateTime _oper_date;
        private string _approve_flag = "0";
        private string _other1;
        private string _item_subno;
        private string _special_type;
        private string _jh;
        private string _work_group;
        /// <summary>
        /// max_change is the only nullable decimal in this class with no initialiser, so it starts
        /// null while sale_notax, cost_notax, local_change, old_change and num1 to num5 start at 0.
        /// </summary>
        private decimal? _max_change;
        private string _vip_no;
        /// <summary>
        /// Initialising a nullable to 0 makes HasValue true on a new instance, so a null test
        /// cannot reveal whether a caller ever set sale_notax or cost_notax.
        /// </summary>
        private decimal? _sale_notax = new decimal(0);
        private decimal? _cost_notax = new decimal(0);
        private string _deal_no;
        private string _old_flowno;
        private decimal? _local_change = new decimal(0);
        /// <summary>
        /// local_date, valid_date and birth_date are nullable with no initialiser and stay null
        /// until set, unlike oper_date.
        /// </summary>
        private DateTime? _local_date;
        /// <summary>
        /// remote_flag starts at "0" here but at null in pos_t_saleflow_org.
        /// </summary>
        private string _remote_flag = "0";
        private string _cm_branch;
        private decimal? _old_change = new decimal(0);
        /// <summary>
        /// batch_no, color_no and cm_no default to the string "0", not null or empty, so a check
        /// only for null or empty treats an unassigned one as present.
        /// </summary>
        private string _batch_no = "0";
        private string _color_no = "0";
        private string _cm_no = "0";
        private DateTime? _valid_date;
        private DateTime? _birth_date;
        /// <summary>
        /// cl_flag also starts as the string "0".
        /// </summary>
        private string _cl_flag = "0";
        /// <summary>
        /// pub_flag1 to pub_flag3 and memo1 to memo5 have no initialiser and start null.
        /// </summary>
        private string _pub_flag1;
        private string _pub_flag2;
        private string _pub_flag3;
        private string _memo1;
        private string _memo2;
        private string _memo3;
        private string _memo4;
        private string _memo5;
        /// <summary>
        /// num1 to num5 start at 0 rather than null, so summing them over fresh instances never
        /// meets a null.
        /// </summary>
        private decimal? _num1 = new decimal(0);
        private decimal? _num2 = new decimal(0);
        private decimal? _num3 = new decimal(0);
        private decimal? _num4 = new decimal(0);
        private decimal? _num5 = new decimal(0);
        /// <summary>
        /// spec_sheet closes the Model region here; pos_t_saleflow_org follows it with spec_sort,
        /// which this class lacks.
        /// </summary>
        private string _spec_sheet;

        public decimal flow_id
        {
            get { return _flow_id; }
            set { _flow_id = value; }
        }

        public string flow_no
        {
            get { return _flow_no; }
            set { _flow_no = value; }
        }

        public string branch_no
        {
            get { return _branch_no; }
            set { _branch_no = value; }
        }

        public string item_no
        {
            get { return _item_no; }
            set { _item_no = value; }
        }

        public decimal source_price
        {
            get { return _source_price; }
            set { _source_price = value; }
        }

        public decimal sale_price
        {
            get { return _sale_price; }
            set { _sale_price = value; }
        }

        public decimal sale_qnty
        {
            get { return _sale_qnty; }
            set { _sale_qnty = value; }
        }

        /// <summary>
        /// sale_money is stored independently: setting sale_price to 2.5 and sale_qnty to 4 leaves
        /// sale_money at its default 0 until a caller assigns 10 or another value.
        /// </summary>
        public decimal sale_money
        {
            get { return _sale_money; }
            set { _sale_money = value; }
        }

        public decimal cost_price
        {
            get { return _cost_price; }
            set { _cost_price = value; }
        }

        public string sell_way
        {
            get { return _sell_way; }
            set { _sell_way = value; }
        }

        public string oper_id
        {
            get { return _oper_id; }
            set { _oper_id = value; }
        }

        public string sale_man
        {
            get { return _sale_man; }
            set { _sale_man = value; }
        }

        public string counter_no
        {
            get { return _counter_no; }
            set { _counter_no = value; }
        }

        public DateTime oper_date
        {
            get { return _oper_date; }
            set { _oper_date = value; }
        }

        public string approve_flag
        {
            get { return _approve_flag; }
            set { _approve_flag = value; }
        }

        public string other1
        {
            get { return _other1; }
            set { _other1 = value; }
        }

        public string item_subno
        {
            get { return _item_subno; }
            set { _item_subno = value; }
        }

        public string special_type
        {
            get { return _special_type; }
            set { _special_type = value; }
        }

        public string jh
        {
            get { return _jh; }
            set { _jh = value; }
        }

        public string work_group
        {
            get { return _work_group; }
            set { _work_group = value; }
        }

        public decimal? max_change
        {
            get { return _max_change; }
            set { _max_change = value; }
        }

        public string vip_no
        {
            get { return _vip_no; }
            set { _vip_no = value; }
        }

        public decimal? sale_notax
        {
            get { return _sale_notax; }
            set { _sale_notax = value; }
        }

        public decimal? cost_notax
        {
            get { return _cost_notax; }
            set { _cost_notax = value; }
        }

        public string deal_no
        {
            get { return _deal_no; }
            set { _deal_no = value; }
        }

        public string old_flowno
        {
            get { return _old_flowno; }
            set { _old_flowno = value; }
        }

        public decimal? local_change
        {
            get { return _local_change; }
            set { _local_change = value; }
        }

        public DateTime? local_date
        {
            get { return _local_date; }
            set { _local_date = value; }
        }

        public string remote_flag
        {
            get { return _remote_flag; }
            set { _remote_flag = value; }
        }

        public string cm_branch
        {
            get { return _cm_branch; }
            set { _cm_branch = value; }
        }

        public decimal? old_change
        {
            get { return _old_change; }
            set { _old_change = value; }
        }

        public string batch_no
        {
            get { return _batch_no; }
            set { _batch_no = value; }
        }

        public string color_no
        {
            get { return _color_no; }
            set { _color_no = value; }
        }

        public string cm_no
        {
            get { return _cm_no; }
            set { _cm_no = value; }
        }

        public DateTime? valid_date
        {
            get { return _valid_date; }
            set { _valid_date = value; }
        }

        public DateTime? birth_date
        {
            get { return _birth_date; }
            set { _birth_date = value; }
        }

        public string cl_flag
        {
            get { return _cl_flag; }
            set { _cl_flag = value; }
        }

        public string pub_flag1
        {
            get { return _pub_flag1; }
            set { _pub_flag1 = value; }
        }

        public string pub_flag2
        {
            get { return _pub_flag2; }
            set { _pub_flag2 = value; }
        }

        public string pub_flag3
        {
            get { return _pub_flag3; }
            set { _pub_flag3 = value; }
        }

        public string memo1
        {
            get { return _memo1; }
            set { _memo1 = value; }
        }

        public string memo2
        {
            get { return _memo2; }
            set { _memo2 = value; }
        }

        public string memo3
        {
            get { return _memo3; }
            set { _memo3 = value; }
        }

        public string memo4
        {
            get { return _memo4; }
            set { _memo4 = value; }
        }

        public string memo5
        {
            get { return _memo5; }
            set { _memo5 = value; }
        }

        public decimal? num1
        {
            get { return _num1; }
            set { _num1 = value; }
        }

        public decimal? num2
        {
            get { return _num2; }
            set { _num2 = value; }
        }

        public decimal? num3
        {
            get { return _num3; }
            set { _num3 = value; }
        }

        public decimal? num4
        {
            get { return _num4; }
            set { _num4 = value; }
        }

        public decimal? num5
        {
            get { return _num5; }
            set { _num5 = value; }
        }

        public string spec_sheet
        {
            get { return _spec_sheet; }
            set { _spec_sheet = value; }
        }
        #endregion  Model

        
        /// <summary>
        /// invoice_flag has no initialiser here, so it starts null, whereas pos_t_saleflow_org
        /// starts it at "0".
        /// </summary>
        string _invoice_flag;
        
        public string invoice_flag
        {
            get
            {
                return _invoice_flag;
            }
            set
            {
                _invoice_flag = value;
            }
        }
        
        /// <summary>
        /// invoice_no and invoice_barcode are plain strings, null until set; nothing here ties them
        /// to invoice_flag.
        /// </summary>
        string _invoice_no;
        
        public string invoice_no
        {
            get
            {
                return _invoice_no;
            }
            set
            {
                _invoice_no = value;
            }
        }
        
        string _invoice_barcode;
        
        public string invoice_barcode
        {
            get
            {
                return _invoice_barcode;
            }
            set
            {
                _invoice_barcode = value;
            }
        }
    }

    #region 原有实体定义

    /// <summary>
    /// Same property names as pos_t_saleflow plus spec_sort, also without [Serializable]; the
    /// differences lie in types and defaults, so an unset value can read differently between the
    /// two, for example sale_money reads 0 on a new pos_t_saleflow but null here.
    /// </summary>
    public class pos_t_saleflow_org
    {
        #region Model
        private decimal _flow_id;
        private string _flow_no;
        private string _branch_no;
        private string _item_no;
        /// <summary>
        /// source_price, sale_price and cost_price are non-nullable decimals without an
        /// initialiser; the language still gives them 0, so they read the same as in
        /// pos_t_saleflow.
        /// </summary>
        private decimal _source_price;
        private decimal _sale_price;
        /// <summary>
        /// sale_qnty and sale_money are nullable here with no initialiser, so they read null on a
        /// new instance; code shared with pos_t_saleflow, where they are plain decimals, needs an
        /// explicit null case such as GetValueOrDefault().
        /// </summary>
        private decimal? _sale_qnty;
        private decimal? _sale_money;
        private decimal _cost_price;
        private string _sell_way = "A";
        private string _oper_id;
        private string _sale_man;
        private string _counter_no;
        /// <summary>
        /// oper_date is non-nullable as in pos_t_saleflow and so also starts at DateTime.MinValue.
        /// </summary>
        private DateTime _oper_date;
        private string _approve_flag = "0";
        private string _other1;
        private string _item_subno;
        private string _special_type;
        private string _jh;
        private string _work_group;
        /// <summary>
        /// Every nullable decimal in this class, including max_change, sale_notax, cost_notax,
        /// local_change, old_change and num1 to num5, has no initialiser and starts null.
        /// </summary>
        private decimal? _max_change;
        private string _vip_no;
        private decimal? _sale_notax;
        private decimal? _cost_notax;
        private string _deal_no;
        private string _old_flowno;
        private decimal? _local_change;
        private DateTime? _local_date;
        /// <summary>
        /// remote_flag has no initialiser and starts null, while batch_no, color_no, cm_no and
        /// cl_flag still default to "0" as in pos_t_saleflow.
        /// </summary>
        private string _remote_flag;
        private string _cm_branch;
        private decimal? _old_change;
        private string _batch_no = "0";
        private string _color_no = "0";
        private string _cm_no = "0";
        private DateTime? _valid_date;
        private DateTime? _birth_date;
        private string _cl_flag = "0";
        private string _pub_flag1;
        private string _pub_flag2;
        private string _pub_flag3;
        private string _memo1;
        private string _memo2;
        private string _memo3;
        private string _memo4;
        private string _memo5;
        private decimal? _num1;
        private decimal? _num2;
        private decimal? _num3;
        private decimal? _num4;
        private decimal? _num5;
        private string _spec_sheet;
        /// <summary>
        /// spec_sort exists only in this class; a nullable int, null until set.
        /// </summary>
        private int? _spec_sort;

        public decimal flow_id
        {
            get { return _flow_id; }
            set { _flow_id = value; }
        }

        public string flow_no
        {
            get { return _flow_no; }
            set { _flow_no = value; }
        }

        public string branch_no
        {
            get { return _branch_no; }
            set { _branch_no = value; }
        }

        public string item_no
        {
            get { return _item_no; }
            set { _item_no = value; }
        }

        public decimal source_price
        {
            get { return _source_price; }
            set { _source_price = value; }
        }

        public decimal sale_price
        {
            get { return _sale_price; }
            set { _sale_price = value; }
        }

        public decimal? sale_qnty
        {
            get { return _sale_qnty; }
            set { _sale_qnty = value; }
        }

        public decimal? sale_money
        {
            get { return _sale_money; }
            set { _sale_money = value; }
        }

        public decimal cost_price
        {
            get { return _cost_price; }
            set { _cost_price = value; }
        }

        public string sell_way
        {
            get { return _sell_way; }
            set { _sell_way = value; }
        }

        public string oper_id
        {
            get { return _oper_id; }
            set { _oper_id = value; }
        }

        public string sale_man
        {
            get { return _sale_man; }
            set { _sale_man = value; }
        }

        public string counter_no
        {
            get { return _counter_no; }
            set { _counter_no = value; }
        }

        public DateTime oper_date
        {
            get { return _oper_date; }
            set { _oper_date = value; }
        }

        public string approve_flag
        {
            get { return _approve_flag; }
            set { _approve_flag = value; }
        }

        public string other1
        {
            get { return _other1; }
            set { _other1 = value; }
        }

        public string item_subno
        {
            get { return _item_subno; }
            set { _item_subno = value; }
        }

        public string special_type
        {
            get { return _special_type; }
            set { _special_type = value; }
        }

        public string jh
        {
            get { return _jh; }
            set { _jh = value; }
        }

        public string work_group
        {
            get { return _work_group; }
            set { _work_group = value; }
        }

        public decimal? max_change
        {
            get { return _max_change; }
            set { _max_change = value; }
        }

        public string vip_no
        {
            get { return _vip_no; }
            set { _vip_no = value; }
        }

        public decimal? sale_notax
        {
            get { return _sale_notax; }
            set { _sale_notax = value; }
        }

        public decimal? cost_notax
        {
            get { return _cost_notax; }
            set { _cost_notax = value; }
        }

        public string deal_no
        {
            get { return _deal_no; }
            set { _deal_no = value; }
        }

        public string old_flowno
        {
            get { return _old_flowno; }
            set { _old_flowno = value; }
        }

        public decimal? local_change
        {
            get { return _local_change; }
            set { _local_change = value; }
        }

        public DateTime? local_date
        {
            get { return _local_date; }
            set { _local_date = value; }
        }

        public string remote_flag
        {
            get { return _remote_flag; }
            set { _remote_flag = value; }
        }

        public string cm_branch
        {
            get { return _cm_branch; }
            set { _cm_branch = value; }
        }

        public decimal? old_change
        {
            get { return _old_change; }
            set { _old_change = value; }
        }

        public string batch_no
        {
            get { return _batch_no; }
            set { _batch_no = value; }
        }

        public string color_no
        {
            get { return _color_no; }
            set { _color_no = value; }
        }

        public string cm_no
        {
            get { return _cm_no; }
            set { _cm_no = value; }
        }

        public DateTime? valid_date
        {
            get { return _valid_date; }
            set { _valid_date = value; }
        }

        public DateTime? birth_date
        {
            get { return _birth_date; }
            set { _birth_date = value; }
        }

        public string cl_flag
        {
            get { return _cl_flag; }
            set { _cl_flag = value; }
        }

        public string pub_flag1
        {
            get { return _pub_flag1; }
            set { _pub_flag1 = value; }
        }

        public string pub_flag2
        {
            get { return _pub_flag2; }
            set { _pub_flag2 = value; }
        }

        public string pub_flag3
        {
            get { return _pub_flag3; }
            set { _pub_flag3 = value; }
        }

        public string memo1
        {
            get { return _memo1; }
            set { _memo1 = value; }
        }

        public string memo2
        {
            get { return _memo2; }
            set { _memo2 = value; }
        }

        public string memo3
        {
            get { return _memo3; }
            set { _memo3 = value; }
        }

        public string memo4
        {
            get { return _memo4; }
            set { _memo4 = value; }
        }

        public string memo5
        {
            get { return _memo5; }
            set { _memo5 = value; }
        }

        public decimal? num1
        {
            get { return _num1; }
            set { _num1 = value; }
        }

        public decimal? num2
        {
            get { return _num2; }
            set { _num2 = value; }
        }

        public decimal? num3
        {
            get { return _num3; }
            set { _num3 = value; }
        }

        public decimal? num4
        {
            get { return _num4; }
            set { _num4 = value; }
        }

        public decimal? num5
        {
            get { return _num5; }
            set { _num5 = value; }
        }

        public string spec_sheet
        {
            get { return _spec_sheet; }
            set { _spec_sheet = value; }
        }

        public int? spec_sort
        {
            get { return _spec_sort; }
            set { _spec_sort = value; }
        }
        #endregion  Model
        
        /// <summary>
        /// invoice_flag starts at "0" here, so a fresh instance reports "0" where a fresh
        /// pos_t_saleflow reports null.
        /// </summary>
        string _invoice_flag = "0";
        
        public string invoice_flag
        {
            get
            {
                return _invoice_flag;
            }
            set
            {
                _invoice_flag = value;
            }
        }
        
        /// <summary>
        /// invoice_no has no initialiser and starts null, the same as in pos_t_saleflow.
        /// </summary>
        string _invoice_no;
        
        public string invoice_no
        {
            get
            {
                return _invoice_no;
            }
            set
            {
                _invoice_no = value;
            }
        }
        
        string _invoice_barcode;
        
        /// <summary>
        /// invoice_barcode stores whatever string it is given; no format or length check applies.
        /// </summary>
        public string invoice_barcode
        {
            get
            {
                return _invoice_barcode;
            }
            set
            {
                _invoice_barcode = value;
            }
        }
    }
    #endregion
}
