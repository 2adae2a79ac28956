/*
 * Serializable model of one promotion rule: its sheet, branch, member card type, target item or
 * class/brand, discount rate, validity window, optional amount or quantity threshold, and weekday
 * string. Each scalar field sits behind a get/set property that stores and returns it unchanged,
 * so this type does no checking. Two auto-property lists attach the gift rows
 * (pos_specresult_give_DBModel) and detail rows (pos_moreadd_detail) that belong to the rule. Both
 * lists are null until assigned.
 */
using System;
using System.Collections.Generic;

namespace MILELOR.Cloud.POS.Model.Promotion
{
	/// <summary>
	/// pos_specresult:实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	[Serializable]
    public class pos_specresult
	{
        /// <summary>
        /// No field or list is initialized here, so code that walks pos_Specresult_Gives or
        /// pos_Moreadd_Details must handle null.
        /// </summary>
        public pos_specresult()
		{}
		#region Model
		private int _softid;
		private string _sheet_no;
		private int? _sheet_sort;
		private string _branch_no;
		private string _vip_type;
		private string _sheet_type;
		private int? _item_id;
		private string _unit_type;
		private string _prc_zk;
		/// <summary>
		/// Nullable, so a rule with no rate reads null and is distinct from the value 1 described
		/// in the property comment.
		/// </summary>
		private decimal? _prc_zkrate;
		private DateTime? _start_date;
		private DateTime? _end_date;
		/// <summary>
		/// The start and end times are strings, kept separate from the nullable start_date and
		/// end_date, so any time-of-day check parses them elsewhere.
		/// </summary>
		private string _start_time;
		private string _end_time;
		private string _is_integral;
		private string _display_flag;
		private DateTime? _last_date;
		/// <summary>
		/// last_change is int? here but a plain int in pos_moreadd_detail and
		/// pos_specresult_give_DBModel, so code copying between them must handle null.
		/// </summary>
		private int? _last_change;
		private string _clsbrand_flag;
		private string _clsbrand_no;

        
        /// <summary>
        /// more_flag and more_value pair a flag string with a nullable threshold amount, while
        /// sel_qty holds a nullable quantity threshold.
        /// </summary>
        private string _more_flag;
        private decimal? _more_value;

        //pos_specresult_week
        private string _week_str;


        /// <summary>
        /// 数量满足
        /// </summary>
        private int? _sel_qty;
        /// <summary>
        /// 序号
        /// </summary>
        public int softid
		{
			set{ _softid=value;}
			get{return _softid;}
		}
		/// <summary>
		/// 单据编号
		/// </summary>
		public string sheet_no
		{
			set{ _sheet_no=value;}
			get{return _sheet_no;}
		}
		/// <summary>
		/// 促销单据序号
		/// </summary>
		public int? sheet_sort
		{
			set{ _sheet_sort=value;}
			get{return _sheet_sort;}
		}
		/// <summary>
		/// 促销区域
		/// </summary>
		public string branch_no
		{
			set{ _branch_no=value;}
			get{return _branch_no;}
		}
		/// <summary>
		/// VIP卡类型
		/// </summary>
		public string vip_type
		{
			set{ _vip_type=value;}
			get{return _vip_type;}
		}
		/// <summary>
		/// 单据类型
		/// </summary>
		public string sheet_type
		{
			set{ _sheet_type=value;}
			get{return _sheet_type;}
		}
		/// <summary>
		/// 货品序号
		/// </summary>
		public int? item_id
		{
			set{ _item_id=value;}
			get{return _item_id;}
		}
		/// <summary>
		/// 单位
		/// </summary>
		public string unit_type
		{
			set{ _unit_type=value;}
			get{return _unit_type;}
		}
		/// <summary>
		/// prc_zk has no description and is stored and returned as given.
		/// </summary>
		public string prc_zk
		{
			set{ _prc_zk=value;}
			get{return _prc_zk;}
		}
		/// <summary>
		/// 折扣比例,1表示无折扣促销
		/// 0-1之间折扣(不含0,1)-1是新零售价0-1之间是折扣
		/// </summary>
		public decimal? prc_zkrate
		{
			set{ _prc_zkrate=value;}
			get{return _prc_zkrate;}
		}
		/// <summary>
		/// 生效起始日期
		/// </summary>
		public DateTime? start_date
		{
			set{ _start_date=value;}
			get{return _start_date;}
		}
		/// <summary>
		/// 生效终止日期
		/// </summary>
		public DateTime? end_date
		{
			set{ _end_date=value;}
			get{return _end_date;}
		}
		/// <summary>
		/// 生效起始时间
		/// </summary>
		public string start_time
		{
			set{ _start_time=value;}
			get{return _start_time;}
		}
		/// <summary>
		/// 生效终止时间
		/// </summary>
		public string end_time
		{
			set{ _end_time=value;}
			get{return _end_time;}
		}
		/// <summary>
		/// 能否积分
		/// </summary>
		public string is_integral
		{
			set{ _is_integral=value;}
			get{return _is_integral;}
		}
		/// <summary>
		/// 是否显示
		/// </summary>
		public string display_flag
		{
			set{ _display_flag=value;}
			get{return _display_flag;}
		}
		/// <summary>
		/// 操作日期
		/// </summary>
		public DateTime? last_date
		{
			set{ _last_date=value;}
			get{return _last_date;}
		}
		/// <summary>
		/// 操作标识
		/// </summary>
		public int? last_change
		{
			set{ _last_change=value;}
			get{return _last_change;}
		}
		/// <summary>
		/// 类别性质
		/// </summary>
		public string clsbrand_flag
		{
			set{ _clsbrand_flag=value;}
			get{return _clsbrand_flag;}
		}
		/// <summary>
		/// 对应类别
		/// </summary>
		public string clsbrand_no
		{
			set{ _clsbrand_no=value;}
			get{return _clsbrand_no;}
		}


        /// <summary>
        /// 累计购买金额满足
        /// </summary>
        public string more_flag
        {
            set { _more_flag = value; }
            get { return _more_flag; }
        }
        /// <summary>
        /// 满足金额
        /// </summary>
        public decimal? more_value
        {
            set { _more_value = value; }
            get { return _more_value; }
        }

        /// <summary>
        /// 星期的字符
        /// </summary>
        public string week_str
        {
            set { _week_str = value; }
            get { return _week_str; }
        }


        /// <summary>
        /// 数量满足
        /// </summary>
        public int? sel_qty
        {
            set { _sel_qty = value; }
            get { return _sel_qty; }
        }

        //pos_Specresult_Gives
        public List<pos_specresult_give_DBModel> pos_Specresult_Gives { get; set; }

        #endregion Model

        /// <summary>
        /// Declared after the Model region as an auto-property with no initializer. Like
        /// pos_Specresult_Gives, it stays null until a caller assigns it.
        /// </summary>
        public List<pos_moreadd_detail> pos_Moreadd_Details { get; set; }

    }
}
