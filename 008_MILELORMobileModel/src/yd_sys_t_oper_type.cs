/*
 * Holds one row of a type table, made up of a nullable numeric softid, a type_id string and a
 * memo, behind plain get/set properties.
 */
namespace MILELOR.Mobile.Model
{
	/// <summary>
	/// 实体类yd_sys_t_oper_type
	/// </summary>
	public class yd_sys_t_oper_type
	{
		public yd_sys_t_oper_type()
		{}
		#region Model
		/// <summary>
		/// None of the three fields has an initializer, so each starts null until assigned.
		/// </summary>
		private int? _softid;
		private string _type_id;
		private string _type_memo;
		public int? softid
		{
			set{ _softid=value;}
			get{return _softid;}
		}
		public string type_id
		{
			set{ _type_id=value;}
			get{return _type_id;}
		}
		public string type_memo
		{
			set{ _type_memo=value;}
			get{return _type_memo;}
		}
		#endregion Model
	}
}
