using System;

namespace MILELOR.Cloud.POS.Model
{
	/// <summary>
	/// 操作员返回类
	/// </summary>
	[Serializable]
	public class sys_operResult
	{
		/// <summary>
		/// 操作员ID
		/// </summary>
		public string oper_id { get; set; }
		/// <summary>
		/// 名称
		/// </summary>
		public string oper_name { get; set; }
		/// <summary>
		/// 督导员权限
		/// </summary>
		public string notrptsup { get; set; }
		/// <summary>
		/// 密码
		/// </summary>
		public string oper_pw { get; set; }
	}
}
