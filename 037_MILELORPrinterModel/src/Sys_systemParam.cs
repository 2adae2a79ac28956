namespace MILELOR.Printer.Model
{
	/// <summary>
	/// 系统参数表 实体类
	/// </summary>
    [System.Serializable]
	public class Sys_systemParam 
	{
		/// <summary>
		/// An empty constructor is kept explicitly, so the class can still be created with new() by
		/// serializers and mappers.
		/// </summary>
		public Sys_systemParam()
		{}
        
        /// <summary>
        /// 收银机
        /// </summary>
        public int softid{get;set;}

        /// <summary>
        /// 参数ID
        /// </summary>
        public string sys_id{get;set;}

        /// <summary>
        /// 子系统
        /// </summary>
        public int? module_id{get;set;}

        /// <summary>
        /// 参数名称
        /// </summary>
        public string sys_name{get;set;}

        /// <summary>
        /// 参数类型
        /// </summary>
        public string value_type{get;set;}

        /// <summary>
        /// 参数值
        /// </summary>
        public string sys_value{get;set;}

        /// <summary>
        /// 缺省值
        /// </summary>
        public string sys_default{get;set;}

        /// <summary>
        /// 显示排序
        /// </summary>
        public int? sys_sort{get;set;}

        /// <summary>
        /// 是否显示
        /// </summary>
        public string is_disp{get;set;}

        /// <summary>
        /// 最小值
        /// </summary>
        public string value_min{get;set;}

        /// <summary>
        /// 最大值
        /// </summary>
        public string value_max{get;set;}

        /// <summary>
        /// 是否允许更改
        /// </summary>
        private string _change_flag ="1";
        /// <summary>
        /// Starts as "1", so a new instance counts as changeable until the caller overwrites it.
        /// </summary>
        public string change_flag{get{ return _change_flag; } set{ _change_flag = value; }}

        /// <summary>
        /// 修改日期
        /// </summary>
        public System.DateTime? last_date{get;set;}

        /// <summary>
        /// 修改次数
        /// </summary>
        private int? _last_change =0;
        /// <summary>
        /// Starts at 0 rather than null, although the type is nullable. Null appears only if
        /// something assigns it explicitly.
        /// </summary>
        public int? last_change{get{ return _last_change; } set{ _last_change = value; }}

       
	}
}
