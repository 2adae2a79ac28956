/*
 * Defines two classes with the same five members: flow_id, flow_no, oper_date, oper_id and
 * ret_flowno. Each member is a plain get/set over a private field. Only pos_t_retflowParam carries
 * [Serializable]. Nothing in either class converts one into the other, so values must be copied
 * one property at a time.
 */
using System;
using MILELOR.DMSFrame.Entity;
using MILELOR.Utility;


namespace MILELOR.Mobile.Model
{
	/// <summary>
	/// [Serializable] lets formatters that honor it write the private fields directly. Renaming
	/// _flow_id or the other fields therefore changes the serialized shape.
	/// </summary>
	[Serializable]
	public class pos_t_retflowParam
	{
		 /// <summary>
		/// 流水标识
		
		/// </summary>
		private int _flow_id;



		/// <summary>
		/// 流水号
		
		/// </summary>
		private string _flow_no;



		/// <summary>
		/// 业务日期,格式:yyyymmdd
		
		/// </summary>
		private DateTime? _oper_date;



		/// <summary>
		/// 操作员
		
		/// </summary>
		private string _oper_id;



		/// <summary>
		/// 所退交易流水
		
		/// </summary>
		private string _ret_flowno;



		/// <summary>
		/// 流水标识
		
		/// </summary>
		public int flow_id{
			get {return _flow_id;}
			set { _flow_id = value;}
		}
		/// <summary>
		/// 流水号
		
		/// </summary>
		public string flow_no{
			get {return _flow_no;}
			set { _flow_no = value;}
		}
		/// <summary>
		/// 业务日期,格式:yyyymmdd
		
		/// </summary>
		public DateTime? oper_date{
			get {return _oper_date;}
			set { _oper_date = value;}
		}
		/// <summary>
		/// 操作员
		
		/// </summary>
		public string oper_id{
			get {return _oper_id;}
			set { _oper_id = value;}
		}
		/// <summary>
		/// 所退交易流水
		
		/// </summary>
		public string ret_flowno{
			get {return _ret_flowno;}
			set { _ret_flowno = value;}
		}
	}

	/// <summary>
	/// pos_t_retflow:实体对象
    /// </summary>
    public class pos_t_retflow
	{
		/// <summary>
		/// flow_id is an int, so an unset flow_id reads as 0. oper_date, by contrast, is DateTime?
		/// and stays null until set.
		/// </summary>
		private int _flow_id;
		public int flow_id{
			get {return _flow_id;}
			set { _flow_id = value;}
		}

		private string _flow_no;
		public string flow_no{
			get {return _flow_no;}
			set { _flow_no = value;}
		}

		private DateTime? _oper_date;
		public DateTime? oper_date{
			get {return _oper_date;}
			set { _oper_date = value;}
		}

		private string _oper_id;
		public string oper_id{
			get {return _oper_id;}
			set { _oper_id = value;}
		}

		private string _ret_flowno;
		public string ret_flowno{
			get {return _ret_flowno;}
			set { _ret_flowno = value;}
		}
	}
}
