/*
 * Holds one order record as a plain data object that implements IParam: every public property
 * reads and writes its private field with no checks and no links between properties. Many fields
 * begin with non-null defaults, so a newly built order already reads work_group and pay_way "A",
 * coin_rate 1, order_flag, is_free and self_get "0", and zero amounts. Only the fields without an
 * initializer read null.
 */
using System;

namespace MILELOR.Mobile.Model
{
    /// <summary>
    /// 预订单实体类
    /// </summary>
    public class pos_t_saleorder_master: IParam
    {
        /// <summary>
        /// Unlike pos_t_saleflow_gj, this class is not marked [Serializable], so runtime field
        /// serialization is refused for it; flow_no, branch_no, jh and old_flowno share names with
        /// that class, but nothing here ties the two, and copying between them is left to the
        /// caller.
        /// </summary>
        private string _flow_no;
        public string flow_no
        {
            get { return _flow_no; }
            set { _flow_no = value; }
        }
        private string _branch_no;
        public string branch_no
        {
            get { return _branch_no; }
            set { _branch_no = value; }
        }
        private string _jh;
        public string jh
        {
            get { return _jh; }
            set { _jh = value; }
        }
        /// <summary>
        /// work_group starts as "A", the same default given to pay_way, so a new order reads "A"
        /// for both unless a caller changes them.
        /// </summary>
        private string _work_group = "A";
        public string work_group
        {
            get { return _work_group; }
            set { _work_group = value; }
        }
        private string _cust_name;
        public string cust_name
        {
            get { return _cust_name; }
            set { _cust_name = value; }
        }
        private string _coin_no;
        public string coin_no
        {
            get { return _coin_no; }
            set { _coin_no = value; }
        }
        /// <summary>
        /// coin_rate starts at 1 and order_amount at 0; nothing here multiplies or sums them, so
        /// for example setting order_amount to 50 leaves order_total at 0 until it is assigned too.
        /// </summary>
        private decimal? _coin_rate = 1;
        public decimal? coin_rate
        {
            get { return _coin_rate; }
            set { _coin_rate = value; }
        }
        private decimal? _order_amount = 0;
        public decimal? order_amount
        {
            get { return _order_amount; }
            set { _order_amount = value; }
        }
        private string _cust_addr;
        public string cust_addr
        {
            get { return _cust_addr; }
            set { _cust_addr = value; }
        }
        private string _cust_tel;
        public string cust_tel
        {
            get { return _cust_tel; }
            set { _cust_tel = value; }
        }
        private decimal? _order_total = 0;
        public decimal? order_total
        {
            get { return _order_total; }
            set { _order_total = value; }
        }
        private string _oper_id;
        public string oper_id
        {
            get { return _oper_id; }
            set { _oper_id = value; }
        }
        /// <summary>
        /// oper_date here is a plain nullable date; unlike pos_t_saleflow_gj it has no paired text
        /// property that is updated on set or get.
        /// </summary>
        private DateTime? _oper_date;
        public DateTime? oper_date
        {
            get { return _oper_date; }
            set { _oper_date = value; }
        }
        /// <summary>
        /// ydsh_date and ydsh_branch start null while ydsh_amount starts at 0, so before any of
        /// them is set, a zero amount sits beside a null date and branch.
        /// </summary>
        private DateTime? _ydsh_date;
        public DateTime? ydsh_date
        {
            get { return _ydsh_date; }
            set { _ydsh_date = value; }
        }
        private string _ydsh_branch;
        public string ydsh_branch
        {
            get { return _ydsh_branch; }
            set { _ydsh_branch = value; }
        }
        private decimal? _ydsh_amount=0;
        public decimal? ydsh_amount
        {
            get { return _ydsh_amount; }
            set { _ydsh_amount = value; }
        }
        /// <summary>
        /// out_date, out_man and fini_date have no defaults and read null until assigned.
        /// </summary>
        private DateTime? _out_date;
        public DateTime? out_date
        {
            get { return _out_date; }
            set { _out_date = value; }
        }
        private string _out_man;
        public string out_man
        {
            get { return _out_man; }
            set { _out_man = value; }
        }
        /// <summary>
        /// order_flag starts as the string "0"; the class does not check or restrict which strings
        /// are stored.
        /// </summary>
        private string _order_flag = "0";
        public string order_flag
        {
            get { return _order_flag; }
            set { _order_flag = value; }
        }
        private DateTime? _fini_date;
        public DateTime? fini_date
        {
            get { return _fini_date; }
            set { _fini_date = value; }
        }
        private string _other1;
        public string other1
        {
            get { return _other1; }
            set { _other1 = value; }
        }
        private string _other2;
        public string other2
        {
            get { return _other2; }
            set { _other2 = value; }
        }
        private string _other3;
        public string other3
        {
            get { return _other3; }
            set { _other3 = value; }
        }
        /// <summary>
        /// num1 to num3 start at 0, like the num fields of pos_t_saleflow_gj.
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
        private string _cm_branch;
        public string cm_branch
        {
            get { return _cm_branch; }
            set { _cm_branch = value; }
        }
        /// <summary>
        /// max_change has no default, so it reads null, unlike the zero-started amounts around it.
        /// </summary>
        private decimal? _max_change;
        public decimal? max_change
        {
            get { return _max_change; }
            set { _max_change = value; }
        }
        private string _pay_way= "A";
        public string pay_way
        {
            get { return _pay_way; }
            set { _pay_way = value; }
        }
        private string _card_no;
        public string card_no
        {
            get { return _card_no; }
            set { _card_no = value; }
        }
        private string _deal_no;
        public string deal_no
        {
            get { return _deal_no; }
            set { _deal_no = value; }
        }
        private string _old_flowno;
        public string old_flowno
        {
            get { return _old_flowno; }
            set { _old_flowno = value; }
        }
        private string _pick_man;
        public string pick_man
        {
            get { return _pick_man; }
            set { _pick_man = value; }
        }
        /// <summary>
        /// is_free and self_get start as the string "0", not a bool, so tests on them must compare
        /// text.
        /// </summary>
        private string _is_free= "0";
        public string is_free
        {
            get { return _is_free; }
            set { _is_free = value; }
        }
        private string _self_get ="0";
        public string self_get
        {
            get { return _self_get; }
            set { _self_get = value; }
        }
        /// <summary>
        /// fare_num1 to fare_num6 each start at 0 but stay nullable, so code summing them still has
        /// to allow for a null once one has been assigned null.
        /// </summary>
        private decimal? _fare_num1 = 0;
        public decimal? fare_num1
        {
            get { return _fare_num1; }
            set { _fare_num1 = value; }
        }
        private decimal? _fare_num2 = 0;
        public decimal? fare_num2
        {
            get { return _fare_num2; }
            set { _fare_num2 = value; }
        }
        private decimal? _fare_num3 = 0;
        public decimal? fare_num3
        {
            get { return _fare_num3; }
            set { _fare_num3 = value; }
        }
        private decimal? _fare_num4 = 0;
        public decimal? fare_num4
        {
            get { return _fare_num4; }
            set { _fare_num4 = value; }
        }
        private decimal? _fare_num5 = 0;
        public decimal? fare_num5
        {
            get { return _fare_num5; }
            set { _fare_num5 = value; }
        }
        private decimal? _fare_num6 = 0;
        public decimal? fare_num6
        {
            get { return _fare_num6; }
            set { _fare_num6 = value; }
        }
        /// <summary>
        /// update_time is not set by any property here; changing other fields leaves it as it was.
        /// </summary>
        private DateTime? _update_time;
        public DateTime? update_time
        {
            get { return _update_time; }
            set { _update_time = value; }
        }
        /// <summary>
        /// sale_man reads null until set; nothing here links it to oper_id.
        /// </summary>
        private string _sale_man;
        public string sale_man
        {
            get { return _sale_man; }
            set { _sale_man = value; }
        }
    }
}
