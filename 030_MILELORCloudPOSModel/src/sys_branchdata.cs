namespace MILELOR.Cloud.POS.Model
{
	/// <summary>
	/// sys_branchdata:实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	public partial class sys_branchdata
	{
        /// <summary>
		/// key
		/// </summary>		
		public int softid
		{
			// Value-type key; an unset record reports 0.
			set;get;
		}
		/// <summary>
		/// 机构
		/// </summary>		
		public string branch_no
		{
			set;get;
		}
        /// <summary>
        /// 营业范围
        /// </summary>		
        public string proj_type
        {
            // Auto-properties with no initializer start as null.
            set; get;
        }
        /// <summary>
        /// 营业执照
        /// </summary>		
        public string data_no
        {
            set; get;
        }

    }
}
