/*
 * Holds one online-session record and a smaller session result. sys_t_online gathers login
 * identity, the session GUID, addresses, times, type values and connection settings.
 * sys_t_onlineResult repeats only login_no, loginguid and oper_id, with the same types, so copying
 * a session into it takes three plain assignments. No property checks or converts its value, and
 * System is imported for DateTime and Guid.
 */
using System;
namespace MILELOR.Mobile.Model
{
	public class sys_t_online
	{
		/// <summary>
		/// 制定机器登录
		/// </summary>
		private string _checkwebip;
		public string checkwebip
		{
			get{ return _checkwebip; }
			set{ _checkwebip = value; }
		}        
		private string _connectionstring;
		/// <summary>
		/// Stored and returned as given, so it goes wherever the object is serialized or copied.
		/// </summary>
		public string connectionstring
		{
			get{ return _connectionstring; }
			set{ _connectionstring = value; }
		}        
		/// <summary>
		/// 数据是否传输过来是加密的数据
		/// </summary>
		private string _encrypt;
		/// <summary>
		/// A string rather than a bool, so what counts as on depends on the text the caller stores.
		/// </summary>
		public string encrypt
		{
			get{ return _encrypt; }
			set{ _encrypt = value; }
		}        
		/// <summary>
		/// 用来判断程序是否是预登录
		/// </summary>
		private string _IsOutLogin;
		public string IsOutLogin
		{
			get{ return _IsOutLogin; }
			set{ _IsOutLogin = value; }
		}        
		/// <summary>
		/// 最后操作时间
		/// </summary>
		private DateTime?_lastonlinetime;
		/// <summary>
		/// Nullable, so a session that has not yet acted reads null; compare with HasValue before
		/// subtracting times.
		/// </summary>
		public DateTime?lastonlinetime
		{
			get{ return _lastonlinetime; }
			set{ _lastonlinetime = value; }
		}        
		/// <summary>
		/// 操作员英文代码
		/// </summary>
		private string _login_no;
		public string login_no
		{
			get{ return _login_no; }
			set{ _login_no = value; }
		}        
		/// <summary>
		/// --登录GUID
		/// </summary>
		private Guid? _loginguid;
		/// <summary>
		/// Nullable Guid, so a record with no session reads null rather than Guid.Empty; test
		/// HasValue before use.
		/// </summary>
		public Guid? loginguid
		{
			get{ return _loginguid; }
			set{ _loginguid = value; }
		}        
		/// <summary>
		/// 后台机器禁IP登录
		/// </summary>
		private string _loginip;
		public string loginip
		{
			get{ return _loginip; }
			set{ _loginip = value; }
		}        
		/// <summary>
		/// 登录时间
		/// </summary>
		private DateTime?_logintime;
		public DateTime?logintime
		{
			get{ return _logintime; }
			set{ _logintime = value; }
		}        
		/// <summary>
		/// 登录类型
		/// </summary>
		private int?_logintype;
		/// <summary>
		/// Any int or null is accepted; no set of login types is checked.
		/// </summary>
		public int?logintype
		{
			get{ return _logintype; }
			set{ _logintype = value; }
		}        
		/// <summary>
		/// 自动增量
		/// </summary>
		private decimal?_onlineid;
		/// <summary>
		/// Nullable decimal that reads null until set. A whole-number id loses nothing here,
		/// because decimal holds integers exactly up to 28 digits.
		/// </summary>
		public decimal?onlineid
		{
			get{ return _onlineid; }
			set{ _onlineid = value; }
		}        
		/// <summary>
		/// 操作员代码
		/// </summary>
		private string _oper_id;
		public string oper_id
		{
			get{ return _oper_id; }
			set{ _oper_id = value; }
		}        
		/// <summary>
		/// 操作员姓名
		/// </summary>
		private string _oper_name;
		public string oper_name
		{
			get{ return _oper_name; }
			set{ _oper_name = value; }
		}        
		/// <summary>
		/// 加密密码
		/// </summary>
		private string _register_pw;
		/// <summary>
		/// Stored and returned as given; this class neither applies nor checks any encoding.
		/// </summary>
		public string register_pw
		{
			get{ return _register_pw; }
			set{ _register_pw = value; }
		}        
		/// <summary>
		/// 操作结果
		/// </summary>
		private string _remark;
		public string remark
		{
			get{ return _remark; }
			set{ _remark = value; }
		}        
		/// <summary>
		/// IP搜索类型0精确搜索IP1模糊搜索IP
		/// </summary>
		private int?_SearchType;
		/// <summary>
		/// Any int or null is accepted; nothing restricts it to the two search modes described
		/// above.
		/// </summary>
		public int?SearchType
		{
			get{ return _SearchType; }
			set{ _SearchType = value; }
		}        
		/// <summary>
		/// 服务器IP
		/// </summary>
		private string _serverip;
		public string serverip
		{
			get{ return _serverip; }
			set{ _serverip = value; }
		}        
		/// <summary>
		/// Web前端服务器IP
		/// </summary>
		private string _webip;
		public string webip
		{
			get{ return _webip; }
			set{ _webip = value; }
		}        
		/// <summary>
		/// 登录要访问的虚拟目录
		/// </summary>
		private string _webpath;
		public string webpath
		{
			get{ return _webpath; }
			set{ _webpath = value; }
		}        
		  
	}
	  
	/// <summary>
	/// Each of its three fields matches the same-named field of sys_t_online in type, so a Guid?
	/// copies straight across with no conversion.
	/// </summary>
	public class sys_t_onlineResult
	{
		/// <summary>
		/// 操作员英文代码
		/// </summary>
		private string _login_no;
		public string login_no
		{
			get{ return _login_no; }
			set{ _login_no = value; }
		}        
		/// <summary>
		/// --登录GUID
		/// </summary>
		private Guid? _loginguid;
		public Guid? loginguid
		{
			get{ return _loginguid; }
			set{ _loginguid = value; }
		}        
		/// <summary>
		/// 操作员代码
		/// </summary>
		private string _oper_id;
		public string oper_id
		{
			get{ return _oper_id; }
			set{ _oper_id = value; }
		}       
	}
}
