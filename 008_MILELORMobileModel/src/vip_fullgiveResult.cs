        
/*
 * Holds one vip_fullgive result row as plain get/set properties over private fields. It is
 * declared in MILELOR.Mobile.Model and needs no using directives, since it uses only built-in
 * types. Every field is nullable or a string with no initializer, so a new instance is entirely
 * null. full_amt and give_amt are stored as given, and nothing here compares them or computes one
 * from the other.
 */
namespace MILELOR.Mobile.Model
{
	/// <summary>
	/// vip_fullgiveResult:实体类(属性说明自动提取数据库表的说明信息)
	/// </summary>
	public class vip_fullgiveResult
	{
		public vip_fullgiveResult()
		{}
		#region Model
		private int? _softid;
		private int? _full_id;
		private string _full_name;
		/// <summary>
		/// full_amt and give_amt have no sign or range checks, and either may be null independently
		/// of the other.
		/// </summary>
		private decimal? _full_amt;
		private decimal? _give_amt;
		private string _branch_no;
		private string _branch_name;
		/// <summary>
		/// dou_flag is an unconstrained string that reads null until set, so tests on it must
		/// handle null.
		/// </summary>
		private string _dou_flag;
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
		public int? full_id
		{
			set{ _full_id=value;}
			get{return _full_id;}
		}
		/// <summary>
		/// 
		/// </summary>
		public string full_name
		{
			set{ _full_name=value;}
			get{return _full_name;}
		}
		/// <summary>
		/// 
		/// </summary>
		public decimal? full_amt
		{
			set{ _full_amt=value;}
			get{return _full_amt;}
		}
		/// <summary>
		/// 
		/// </summary>
		public decimal? give_amt
		{
			set{ _give_amt=value;}
			get{return _give_amt;}
		}
		/// <summary>
		/// 
		/// </summary>
		public string branch_no
		{
			set{ _branch_no=value;}
			get{return _branch_no;}
		}
		/// <summary>
		/// 
		/// </summary>
		public string branch_name
		{
			set{ _branch_name=value;}
			get{return _branch_name;}
		}
		/// <summary>
		/// 
		/// </summary>
		public string dou_flag
		{
			set{ _dou_flag=value;}
			get{return _dou_flag;}
		}
		#endregion Model

	}
}
