namespace MILELOR.Food.Model
{
    /// <summary>
    /// 系统基础数据表查询类
    /// </summary>
    public class sys_codeParam:IParam
    {
        /// <summary>
        /// 合作伙伴编号
        /// </summary>
        public int softid { get; set; } = SysParam.softId;
        /// <summary>
        /// 类型
        /// </summary>
        public string code_type { get;set;} 
        /// <summary>
        /// 代码
        /// </summary>
        public string code_no { get; set; }
        /// <summary>
        /// 值
        /// </summary>
        public string code_value { get; set; }
        /// <summary>
        /// 是否可编辑
        /// </summary>
        public string is_system { get; set; }
    }
}
