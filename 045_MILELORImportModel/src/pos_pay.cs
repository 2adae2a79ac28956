/*
 * Describes one payment row of a POS sheet as private fields behind property pairs, plus trade_no
 * as an auto-property. The class is marked Serializable, so its instances can go through .NET
 * serialization that relies on that attribute. softid, oper_date, pay_type and pay_way are all
 * text and are stored without parsing. pay_amt is nullable but starts at 0, so a new row reads 0
 * unless null is assigned. Every other field starts as null or 0.
 */
using System;

namespace MILELOR.Import.Model 
{
    /// <summary>
    /// pos_pay POS交易支付表
    /// </summary>
    [Serializable]
    public class pos_pay
    {
        #region 属性

        /// <summary>
        /// 机号
        /// </summary>
        public string softid
        {
            // Stored as text here, while the other models in this namespace type softid as a
            // number.
            get { return _softid; }
            set { _softid = value; }
        }

        /// <summary>
        /// 小票单据
        /// </summary>
        public string sheet_no
        {
            get { return _sheet_no; }
            set { _sheet_no = value; }
        }

        /// <summary>
        /// 单据内排序 1
        /// </summary>
        public int sheet_sort
        {
            // Reads 0 until a position is assigned.
            get { return _sheet_sort; }
            set { _sheet_sort = value; }
        }

        public string oper_date
        {
            get { return _oper_date; }
            // The date is kept as a string, so its format is whatever the caller supplies.
            set { _oper_date = value; }
        }

        /// <summary>
        /// 支付方式类别 现金
        /// </summary>
        public string pay_type
        {
            get { return _pay_type; }
            set { _pay_type = value; }
        }

        /// <summary>
        /// 支付方式 1001
        /// </summary>
        public string pay_way
        {
            get { return _pay_way; }
            set { _pay_way = value; }
        }

        /// <summary>
        /// 支付卡号
        /// </summary>
        public string card_no
        {
            get { return _card_no; }
            set { _card_no = value; }
        }

        /// <summary>
        /// 支付金额
        /// </summary>
        public decimal? pay_amt
        {
            get { return _pay_amt; }
            // The setter accepts null, which replaces the starting value of 0.
            set { _pay_amt = value; }
        }

        /// <summary>
        /// 支付备注
        /// </summary>
        public string pay_memo
        {
            get { return _pay_memo; }
            set { _pay_memo = value; }
        }

        /// <summary>
        /// 交易流水号
        /// </summary>
        public string trade_no { get; set; }

        #endregion

        #region
        /// <summary>
        /// Starts at 0 rather than null, so a newly built payment reports an amount of 0.
        /// </summary>
        private decimal? _pay_amt=0;
        private string _softid;
        private string _sheet_no;
        private int _sheet_sort;
        private string _oper_date;
        private string _pay_type;
        private string _pay_way;
        private string _card_no;
        private string _pay_memo;
        #endregion

    }
}
