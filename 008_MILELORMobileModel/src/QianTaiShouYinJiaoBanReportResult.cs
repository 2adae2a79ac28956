/*
 * Holds one report row as 49 independent values: 31 decimal amounts, twelve strings, three
 * DateTime stamps, two ints and a nullable int. Nothing here computes or checks anything, because
 * each property returns and stores only its own field. No total is derived from the other amounts,
 * and no setter depends on another having run first. A fresh instance has its strings and softid
 * null, its numbers 0 and its dates at DateTime.MinValue, so an unset value cannot be told apart
 * from a real zero. Instances compare by reference, since Equals is not overridden.
 */
using System;

namespace MILELOR.Mobile.Model
{
     public class QianTaiShouYinJiaoBanReportResult
     {
         /// <summary>
         /// softid is the only nullable number in this class, so it can report a missing value as
         /// null instead of 0. Reading .Value while it is null throws InvalidOperationException.
         /// </summary>
         private int? _softid;
         private string _deal_no;
         private string _branch_no;
         private string _branch_name;
         private string _jh;
         /// <summary>
         /// oper_date is a non-nullable DateTime, so an unassigned value reads back as
         /// DateTime.MinValue, not null. A caller that treats the minimum as missing must test for
         /// it explicitly.
         /// </summary>
         private DateTime _oper_date;
         private string _work_group;
         private string _pay_way;
         private int _flow_num;
         private string _oper_id;
         private string _oper_name;
         /// <summary>
         /// start_time and end_time are stored exactly as given, and nothing keeps start_time at or
         /// before end_time. end_time - start_time can therefore come out as a negative TimeSpan.
         /// </summary>
         private DateTime _start_time;
         private DateTime _end_time;
         /// <summary>
         /// Nothing here relates coin_rate to coin_amt or to any other amount, so any product or
         /// quotient of them is left to the caller, and changing one leaves the others as they
         /// were.
         /// </summary>
         private decimal _coin_rate;
         private string _coin_no;
         private decimal _coin_amt;
         /// <summary>
         /// The amounts from here down are decimal, so 0.1 plus 0.2 comes out exactly 0.3 with no
         /// binary rounding. Each value keeps whatever scale it was assigned, because no setter
         /// rounds.
         /// </summary>
         private decimal _rsale_amt;
         private decimal _ret_amt;
         private decimal _ml_amt;
         private decimal _sr_amt;
         private decimal _zc_amt;
         private decimal _db_amt;
         private decimal _vip_owe_amt;
         private decimal _return_amt;
         private decimal _yl_amt;
         private decimal _a_amt;
         private decimal _b_amt;
         private decimal _c_amt;
         private decimal _d_amt;
         private decimal _n_amt;
         private decimal _xy_amt;
         private decimal _fact_amt;
         private decimal _ua_amt;
         private decimal _ub_amt;
         private decimal _uc_amt;
         private decimal _vd_amt;
         private decimal _vc_amt;
         private decimal _wx_amt;
         /// <summary>
         /// app_type, approve_flag and drawamt_flag are plain strings rather than bools or enums.
         /// Any test on them is an exact ordinal string match, and the setters accept any text,
         /// including null.
         /// </summary>
         private string _app_type;
         private decimal _up_amt;
         private string _approve_flag;
         private string _drawamt_flag;
         private decimal _dj_sale_amt;
         private decimal _dj_this_amt;
         private decimal _dj_this_th_amt;
         private decimal _sale_amt;
         private decimal _dk_amt;
         private decimal _ck_amt;
         /// <summary>
         /// page_count is a per-instance int that defaults to 0. Nothing ties it to the other
         /// fields or to other instances, so a 0 here may equally mean it was never set.
         /// </summary>
         private int _page_count;

         /// <summary>
         /// Because the type is Nullable&lt;int&gt;, lifted comparisons such as softid &gt; 0 give
         /// false when it is null. HasValue is the test that tells an assigned softid from an
         /// unassigned one.
         /// </summary>
         public int? softid
         {
             get { return _softid; }
             set { _softid = value; }
         }
         public string deal_no
         {
             get { return _deal_no; }
             set { _deal_no = value; }
         }
         public string branch_no
         {
             get { return _branch_no; }
             set { _branch_no = value; }
         }
         public string branch_name
         {
             get { return _branch_name; }
             set { _branch_name = value; }
         }
         public string jh
         {
             get { return _jh; }
             set { _jh = value; }
         }
         public DateTime oper_date
         {
             get { return _oper_date; }
             set { _oper_date = value; }
         }
         public string work_group
         {
             get { return _work_group; }
             set { _work_group = value; }
         }
         public string pay_way
         {
             get { return _pay_way; }
             set { _pay_way = value; }
         }
         /// <summary>
         /// flow_num holds only whole numbers and defaults to 0. Assigning it from a decimal needs
         /// an explicit cast that truncates toward zero, so (int)2.9m gives 2.
         /// </summary>
         public int flow_num
         {
             get { return _flow_num; }
             set { _flow_num = value; }
         }
         public string oper_id
         {
             get { return _oper_id; }
             set { _oper_id = value; }
         }
         public string oper_name
         {
             get { return _oper_name; }
             set { _oper_name = value; }
         }
         public DateTime start_time
         {
             get { return _start_time; }
             set { _start_time = value; }
         }
         public DateTime end_time
         {
             get { return _end_time; }
             set { _end_time = value; }
         }
         public decimal coin_rate
         {
             get { return _coin_rate; }
             set { _coin_rate = value; }
         }
         public string coin_no
         {
             get { return _coin_no; }
             set { _coin_no = value; }
         }
         public decimal coin_amt
         {
             get { return _coin_amt; }
             set { _coin_amt = value; }
         }
         public decimal rsale_amt
         {
             get { return _rsale_amt; }
             set { _rsale_amt = value; }
         }
         public decimal ret_amt
         {
             get { return _ret_amt; }
             set { _ret_amt = value; }
         }
         public decimal ml_amt
         {
             get { return _ml_amt; }
             set { _ml_amt = value; }
         }
         public decimal sr_amt
         {
             get { return _sr_amt; }
             set { _sr_amt = value; }
         }
         public decimal zc_amt
         {
             get { return _zc_amt; }
             set { _zc_amt = value; }
         }
         public decimal db_amt
         {
             get { return _db_amt; }
             set { _db_amt = value; }
         }
         public decimal vip_owe_amt
         {
             get { return _vip_owe_amt; }
             set { _vip_owe_amt = value; }
         }
         public decimal return_amt
         {
             get { return _return_amt; }
             set { _return_amt = value; }
         }
         public decimal yl_amt
         {
             get { return _yl_amt; }
             set { _yl_amt = value; }
         }
         public decimal a_amt
         {
             get { return _a_amt; }
             set { _a_amt = value; }
         }
         public decimal b_amt
         {
             get { return _b_amt; }
             set { _b_amt = value; }
         }
         public decimal c_amt
         {
             get { return _c_amt; }
             set { _c_amt = value; }
         }
         public decimal d_amt
         {
             get { return _d_amt; }
             set { _d_amt = value; }
         }
         public decimal n_amt
         {
             get { return _n_amt; }
             set { _n_amt = value; }
         }
         public decimal xy_amt
         {
             get { return _xy_amt; }
             set { _xy_amt = value; }
         }
         public decimal fact_amt
         {
             get { return _fact_amt; }
             set { _fact_amt = value; }
         }
         public decimal ua_amt
         {
             get { return _ua_amt; }
             set { _ua_amt = value; }
         }
         public decimal ub_amt
         {
             get { return _ub_amt; }
             set { _ub_amt = value; }
         }
         public decimal uc_amt
         {
             get { return _uc_amt; }
             set { _uc_amt = value; }
         }
         public decimal vd_amt
         {
             get { return _vd_amt; }
             set { _vd_amt = value; }
         }
         public decimal vc_amt
         {
             get { return _vc_amt; }
             set { _vc_amt = value; }
         }
         public decimal wx_amt
         {
             get { return _wx_amt; }
             set { _wx_amt = value; }
         }
         public string app_type
         {
             get { return _app_type; }
             set { _app_type = value; }
         }
         public decimal up_amt
         {
             get { return _up_amt; }
             set { _up_amt = value; }
         }
         public string approve_flag
         {
             get { return _approve_flag; }
             set { _approve_flag = value; }
         }
         public string drawamt_flag
         {
             get { return _drawamt_flag; }
             set { _drawamt_flag = value; }
         }
         public decimal dj_sale_amt
         {
             get { return _dj_sale_amt; }
             set { _dj_sale_amt = value; }
         }
         public decimal dj_this_amt
         {
             get { return _dj_this_amt; }
             set { _dj_this_amt = value; }
         }
         public decimal dj_this_th_amt
         {
             get { return _dj_this_th_amt; }
             set { _dj_this_th_amt = value; }
         }
         public decimal sale_amt
         {
             get { return _sale_amt; }
             set { _sale_amt = value; }
         }
         public decimal dk_amt
         {
             get { return _dk_amt; }
             set { _dk_amt = value; }
         }
         public decimal ck_amt
         {
             get { return _ck_amt; }
             set { _ck_amt = value; }
         }
         public int page_count
         {
             get { return _page_count; }
             set { _page_count = value; }
         }
     }
}
