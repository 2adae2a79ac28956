/*
 * Holds one pos_pay row as plain get/set properties over private fields. Every value-type field is
 * nullable with no initializer, so a new instance reports null throughout. No member formats,
 * validates or computes anything. trade_no is declared after the others with its own backing field
 * but otherwise behaves like every other property, and serializes like them.
 */
using System;

namespace MILELOR.Mobile.Model.DBModel
{
	/// <summary>
	/// 实体类pos_pay 。(属性说明自动提取数据库表的说明信息)
	/// </summary>
	[Serializable]
	public class pos_pay
	{
		public pos_pay()
		{}
		#region Model
		private int? _softid;
		private string _sheet_no;
		/// <summary>
		/// sheet_sort is nullable here, unlike the non-nullable sheet_sort in
		/// ic_t_dist_inout_detail, so code reading it must handle null.
		/// </summary>
		private int? _sheet_sort;
		private DateTime? _oper_date;
		private string _pay_type;
		private string _pay_way;
		private string _card_no;
		/// <summary>
		/// pay_amt has no sign or range check, so zero and negative amounts are stored unchanged.
		/// </summary>
		private decimal? _pay_amt;
		private string _pay_memo;
		/// <summary>
		/// 
		/// </summary>
		public int? softid
		{
			set{ _softid=value;}
			get{return _softid;}
		}
		/// <summary>
		/// 
		/// </summary>
		public string sheet_no
		{
			set{ _sheet_no=value;}
			get{return _sheet_no;}
		}
		/// <summary>
		/// 
		/// </summary>
		public int? sheet_sort
		{
			set{ _sheet_sort=value;}
			get{return _sheet_sort;}
		}
		/// <summary>
		/// 
		/// </summary>
		public DateTime? oper_date
		{
			set{ _oper_date=value;}
			get{return _oper_date;}
		}
		/// <summary>
		/// 
		/// </summary>
		public string pay_type
		{
			set{ _pay_type=value;}
			get{return _pay_type;}
		}
		/// <summary>
		/// 
		/// </summary>
		public string pay_way
		{
			set{ _pay_way=value;}
			get{return _pay_way;}
		}
		/// <summary>
		/// 
		/// </summary>
		public string card_no
		{
			set{ _card_no=value;}
			get{return _card_no;}
		}
		/// <summary>
		/// 
		/// </summary>
		public decimal? pay_amt
		{
			set{ _pay_amt=value;}
			get{return _pay_amt;}
		}
		/// <summary>
		/// 
		/// </summary>
		public string pay_memo
		{
			set{ _pay_memo=value;}
			get{return _pay_memo;}
		}

        /// <summary>
        /// trade_no is an unconstrained string: no length, format or uniqueness rule is applied
        /// here, and it is null until set.
        /// </summary>
        private string _trade_no;
        /// <summary>
        /// 支付宝/微信交易号
        /// </summary>
        public string trade_no
        {
            get { return _trade_no; }
            set { _trade_no = value; }
        }

		#endregion Model

	}
}
