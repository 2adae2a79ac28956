/*
 * Records one payment entry for a shop order: who took it, when, how much, by which method and
 * currency, plus the channel and refund references. Each property reads and writes its own private
 * backing field with no checks, so any value, null strings included, is stored as given. Only
 * payment_amount and coin_rate start with values, 0 and 1, so an unset record reads as a zero
 * amount at a rate of one.
 */
using System;

namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// 补录和小程序收款清单明文,"payinfo":["sheet_no":"022B1102006","date_trans":"20170606152345","amt_trans":199.99,"pay_no":"J000001","cashier":"002"]
    /// </summary>
    public class wshop_t_payment
    {
        /// <summary>
        /// 企业代码
        /// </summary>
        private int _softid;
        /// <summary>
        /// softid is an int, so an unset record reads 0 rather than null.
        /// </summary>
        public int softid
        {
            get { return _softid; }
            set { _softid = value; }
        }

        /// <summary>
        /// 收款单号
        /// </summary>
        private string _payment_no;
        /// <summary>
        /// payment_no is a plain string, and nothing in this type enforces that it is unique.
        /// </summary>
        public string payment_no
        {
            get { return _payment_no; }
            set { _payment_no = value; }
        }

        /// <summary>
        /// 收款时间
        /// </summary>
        private DateTime _payment_time;
        /// <summary>
        /// DateTime is a value type, so an unset record holds DateTime.MinValue rather than null.
        /// </summary>
        public DateTime payment_time
        {
            get { return _payment_time; }
            set { _payment_time = value; }
        }

        /// <summary>
        /// 收款人
        /// </summary>
        private string _payment_man;
        public string payment_man
        {
            get { return _payment_man; }
            set { _payment_man = value; }
        }

        /// <summary>
        /// 订单号
        /// </summary>
        private string _order_no;
        public string order_no
        {
            get { return _order_no; }
            set { _order_no = value; }
        }

        /// <summary>
        /// 金额
        /// </summary>
        private decimal? _payment_amount = 0.0000M;
        /// <summary>
        /// It is nullable yet starts at 0.0000M, and decimal keeps that four-place scale, so a new
        /// record formats as 0.0000 until it is assigned.
        /// </summary>
        public decimal? payment_amount
        {
            get { return _payment_amount; }
            set { _payment_amount = value; }
        }

        /// <summary>
        /// 付款方式
        /// </summary>
        private string _payment_way;
        public string payment_way
        {
            get { return _payment_way; }
            set { _payment_way = value; }
        }

        /// <summary>
        /// 支付币种
        /// </summary>
        private string _coin_no;
        public string coin_no
        {
            get { return _coin_no; }
            set { _coin_no = value; }
        }

        /// <summary>
        /// 汇率
        /// </summary>
        private decimal? _coin_rate = 1.0000M;
        /// <summary>
        /// It starts at 1.0000, so multiplying an amount by the default rate leaves it unchanged;
        /// because it is nullable, callers can still clear it.
        /// </summary>
        public decimal? coin_rate
        {
            get { return _coin_rate; }
            set { _coin_rate = value; }
        }

        string _payment_type;
        public string payment_type
        {
            get { return _payment_type; }
            set { _payment_type = value; }
        }

        ///<summary>
        ///设备号
        ///</summary>
        string _device_info;
        public string device_info
        {
            get { return _device_info; }
            set { _device_info = value; }
        }

        ///<summary>
        ///支付类型
        ///</summary>
        string _trade_type;
        public string trade_type
        {
            get { return _trade_type; }
            set { _trade_type = value; }
        }

        ///<summary>
        ///付款银行
        ///</summary>
        string _bank_type;
        public string bank_type
        {
            get { return _bank_type; }
            set { _bank_type = value; }
        }

        ///<summary>
        ///微信支付订单号
        ///</summary>
        string _transaction_id;
        public string transaction_id
        {
            get { return _transaction_id; }
            set { _transaction_id = value; }
        }

        ///<summary>
        ///退款ID
        ///</summary>
        string _refund_id;
        public string refund_id
        {
            get { return _refund_id; }
            set { _refund_id = value; }
        }

        ///<summary>
        ///退款渠道
        ///</summary>
        string _refund_channel;
        public string refund_channel
        {
            get { return _refund_channel; }
            set { _refund_channel = value; }
        }

        /// <summary>
        /// 原始交易单号
        /// </summary>
        string _org_payment_no;
        /// <summary>
        /// Holds another transaction's number as text, and nothing here checks that the referenced
        /// record exists.
        /// </summary>
        public string org_payment_no
        {
            get { return _org_payment_no; }
            set { _org_payment_no = value; }
        }

        /// <summary>
        /// 电子礼券号
        /// </summary>
        string _gift_no;
        public string gift_no
        {
            get { return _gift_no; }
            set { _gift_no = value; }
        }

        /// <summary>
        /// 自定义填写
        /// </summary>
        string _fare_num1;
        /// <summary>
        /// The three fare_num fields are free-form strings with no fixed meaning inside this type.
        /// </summary>
        public string fare_num1
        {
            get { return _fare_num1; }
            set { _fare_num1 = value; }
        }

        /// <summary>
        /// 自定义填写
        /// </summary>
        string _fare_num2;
        public string fare_num2
        {
            get { return _fare_num2; }
            set { _fare_num2 = value; }
        }

        /// <summary>
        /// 自定义填写
        /// </summary>
        string _fare_num3;
        public string fare_num3
        {
            get { return _fare_num3; }
            set { _fare_num3 = value; }
        }
    }
}
