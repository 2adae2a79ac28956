/*
 * Holds one payment record as settable properties: flow id and number, branch, sell and pay way,
 * card and VIP numbers, currency and rate, operator and salesperson, operation time, voucher and
 * deal numbers, card and authorisation data, several payment amounts, and colour and size codes.
 * Every property is a private field behind a get/set pair with no checks or derived values, so the
 * object stores exactly what the caller assigns. Non-nullable numbers default to 0, strings to
 * null and oper_date to DateTime.MinValue until set.
 */
using MILELOR.Utility;
using System;

namespace MILELOR.Mobile.Model
{
   public class QianTaiPayResult
   {
       /// <summary>
       /// Nullable like softid in QianTaiPayDailyReportResult, so null stays distinct from 0 here.
       /// </summary>
       int? _softid;
       public int? softid
       {
           get { return _softid; }
           set { _softid = value; }
       }
       
       /// <summary>
       /// flow_id is a decimal while flow_no is a string, and the class does not keep the two in
       /// step.
       /// </summary>
       decimal _flow_id;
       public decimal flow_id
       {
           get { return _flow_id; }
           set { _flow_id = value; }
       }
       
       string _flow_no;
       public string flow_no
       {
           get { return _flow_no; }
           set { _flow_no = value; }
       }
       
       string _branch_no;
       public string branch_no
       {
           get { return _branch_no; }
           set { _branch_no = value; }
       }
       
       string _branch_name;
       public string branch_name
       {
           get { return _branch_name; }
           set { _branch_name = value; }
       }
       
       /// <summary>
       /// 销货方式
       /// </summary>
       string _sell_way;
       public string sell_way
       {
           get { return _sell_way; }
           set { _sell_way = value; }
       }
       
       /// <summary>
       /// 付款方式
       /// </summary>
       string _pay_way;
       public string pay_way
       {
           get { return _pay_way; }
           set { _pay_way = value; }
       }
       
       string _card_no;
       public string card_no
       {
           get { return _card_no; }
           set { _card_no = value; }
       }
       
       string _vip_no;
       public string vip_no
       {
           get { return _vip_no; }
           set { _vip_no = value; }
       }
       
       /// <summary>
       /// 币种
       /// </summary>
       string _coin_no;
       public string coin_no
       {
           get { return _coin_no; }
           set { _coin_no = value; }
       }
       
       /// <summary>
       /// Nullable, so a missing rate is null rather than 0; the class applies no conversion
       /// between pay_amount, old_amt and old_rmb_amt using this rate.
       /// </summary>
       decimal? _coin_rate;
       public decimal? coin_rate
       {
           get { return _coin_rate; }
           set { _coin_rate = value; }
       }
       
       string _oper_id;
       public string oper_id
       {
           get { return _oper_id; }
           set { _oper_id = value; }
       }
       
       /// <summary>
       /// 营业员
       /// </summary>
       string _sale_man;
       public string sale_man
       {
           get { return _sale_man; }
           set { _sale_man = value; }
       }
       
       /// <summary>
       /// 操作时间<br></br>
       /// 格式：yyyy-mm-dd hh:mi:ss
       /// </summary>
       DateTime _oper_date ;
       /// <summary>
       /// A DateTime, so the format in the summary above is not enforced here, and unlike sale_date
       /// in QianTaiPayDailyReportResult no string property is kept in step with it.
       /// </summary>
       public DateTime oper_date
       {
           get { return _oper_date; }
           set { _oper_date = value; }
       }
       
       string _memo;
       public string memo
       {
           get { return _memo; }
           set { _memo = value; }
       }
       
       /// <summary>
       /// 小票号
       /// </summary>
       string _voucher_no;
       public string voucher_no
       {
           get { return _voucher_no; }
           set { _voucher_no = value; }
       }
       
       string _jh;
       public string jh
       {
           get { return _jh; }
           set { _jh = value; }
       }
       
       /// <summary>
       /// 班组
       /// </summary>
       string _work_group;
       public string work_group
       {
           get { return _work_group; }
           set { _work_group = value; }
       }
       
       /// <summary>
       /// 交易流水号 柜台自定义
       /// </summary>
       string _deal_no;
       public string deal_no
       {
           get { return _deal_no; }
           set { _deal_no = value; }
       }
       
       /// <summary>
       /// 银联/微信/支付宝
       /// 卡号
       /// </summary>
       string _visa_no;
       /// <summary>
       /// visa_no and approve_flag are plain strings with no length or format checks.
       /// </summary>
       public string visa_no
       {
           get { return _visa_no; }
           set { _visa_no = value; }
       }
       
       /// <summary>
       /// 授权号
       /// </summary>
       string _approve_flag;
       public string approve_flag
       {
           get { return _approve_flag; }
           set { _approve_flag = value; }
       }
       
       /// <summary>
       /// 外币付款金额
       /// </summary>
       decimal _pay_amount;
       /// <summary>
       /// The four amount fields are independent decimals defaulting to 0; none is computed from
       /// another or from coin_rate.
       /// </summary>
       public decimal pay_amount
       {
           get { return _pay_amount; }
           set { _pay_amount = value; }
       }
       
       /// <summary>
       /// 旧币折合金额
       /// </summary>
       decimal _old_rmb_amt;
       public decimal old_rmb_amt
       {
           get { return _old_rmb_amt; }
           set { _old_rmb_amt = value; }
       }
       
       /// <summary>
       /// 旧币金额
       /// </summary>
       decimal _old_amt;
       public decimal old_amt
       {
           get { return _old_amt; }
           set { _old_amt = value; }
       }
       
       /// <summary>
       /// 券金额
       /// </summary>
       decimal _sale_amount;
       public decimal sale_amount
       {
           get { return _sale_amount; }
           set { _sale_amount = value; }
       }
       
       /// <summary>
       /// These three code fields and page_count match the same-named members of
       /// QianTaiPayDailyReportResult in name and type.
       /// </summary>
       string _colorcm_barcode;
       public string colorcm_barcode
       {
           get { return _colorcm_barcode; }
           set { _colorcm_barcode = value; }
       }
       
       string _color_no;
       public string color_no
       {
           get { return _color_no; }
           set { _color_no = value; }
       }
       
       string _cm_no;
       public string cm_no
       {
           get { return _cm_no; }
           set { _cm_no = value; }
       }
       
       int _page_count;
       public int page_count
       {
           get { return _page_count; }
           set { _page_count = value; }
       }
    }
}
