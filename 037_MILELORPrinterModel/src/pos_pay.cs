/*
 * Holds one payment line of a sheet: sheet number and sort position, operation date, payment type
 * and way, card number, amount, memo and trade number. The [Serializable] attribute lets runtime
 * serializers that need it write the private fields.
 */
using System;

using MILELOR.DMSFrame.Entity;


namespace MILELOR.Printer.Model
{
	/// <summary>
	/// 数据对象:pos_pay
	/// </summary>
	[Serializable]
	public class pos_pay
    {
        #region 构造函数
        public pos_pay()
		{ }
        #endregion   

        #region 属性
        /// <summary>
        /// softid is a string here, while pos_detailcs and pos_detailtaste store it as int.
        /// </summary>
        private string _softid;
		private string _sheet_no;
		private int _sheet_sort;
		/// <summary>
		/// The operation date is kept as text rather than DateTime, so its format is whatever the
		/// caller writes.
		/// </summary>
		private string _oper_date;
		private string _pay_type;
		private string _pay_way;
		private string _card_no;
		/// <summary>
		/// Starts at 0 for a new object but is nullable, so readers must still handle null.
		/// </summary>
		private decimal? _pay_amt=0;
		private string _pay_memo;
        private string _trade_no;

        
		public string softid
		{
			set{ _softid=value;}
			get{return _softid;}
		}
		public string sheet_no
		{
			set{ _sheet_no=value;}
			get{return _sheet_no;}
		}
		public int sheet_sort
		{
			set{ _sheet_sort=value;}
			get{return _sheet_sort;}
		}
		public string oper_date
		{
			set{ _oper_date=value;}
			get{return _oper_date;}
		}
		public string pay_type
		{
			set{ _pay_type=value;}
			get{return _pay_type;}
		}
		public string pay_way
		{
			set{ _pay_way=value;}
			get{return _pay_way;}
		}
		public string card_no
		{
			set{ _card_no=value;}
			get{return _card_no;}
		}

        public decimal? pay_amt
        {
            set { _pay_amt = value; }
            get { return _pay_amt; }
        }

		public string pay_memo
		{
			set{ _pay_memo=value;}
			get{return _pay_memo;}
		}

        /// <summary>
        /// 交易单号
        /// </summary>
        public string trade_no
        {
            get { return _trade_no; }
            set { _trade_no = value; }
        }
        #endregion


    }
}
