using System.Collections.Generic;

namespace MILELOR.Food.Model
{
    /// <summary>
    /// 分页查询时使用的查询参数
    /// </summary>
    public class PageQueryParam : IParam
    {
        /// <summary>
        /// 企业版本ID
        /// </summary>
        public int softid { get; set; } = SysParam.softId;
        /// <summary>
        /// 表名、视图名称
        /// </summary>
        public string sTableName { get; set; }

        /// <summary>
        /// where条件
        /// </summary>
        public string sWhere { get; set; }
        /// <summary>
        /// Defaults to "*", so a query that never sets sFiled returns every column. The property is
        /// spelled sFiled, and callers must use that name.
        /// </summary>
        private string _sField = "*";
        /// <summary>    
        /// 查询返回字段列   
        /// 默认查询字段为*
        /// </summary>
        public string sFiled
        {
            get { return _sField; }
            set { _sField = value; }
        }

        /// <summary>
        /// 控制 where 是否包含数字  true 数字格式匹配 false 是 字符格式匹配  （默认 false）
        /// </summary>
        public bool isNumb { get; set; }

        /// <summary>
        /// 需要转换成中文描述的参数集合
        /// </summary>
        public List<pubQueryModel> ToChinNameLst { get; set; }

        /// <summary>
        /// 输出列名 Top
        /// </summary>
        public string sOverKey { get; set; }

        /// <summary>  
        /// 排序方式   
        /// 单字段排序 如:oper_id asc
        /// 多字段排序 用英文格式逗号分隔 如: branch_no,oper_id asc  (第一个字段未指明排序方式 默认为升序) 
        /// 多字段参与排序 前几个字段名称 字符类要有规律 例如:branch_no 分支编号  对应oper_id 从大到小排序  正确小写例如:1 2 3（小写字母）;  A B C (大写字母)  错误的为(1，A 3)  
        /// </summary>
        public string sOrderBy { get; set; }

        /// <summary>
        /// 合并查询（格式：where 前的语句例如 Select * From TableName ) 
        /// </summary>
        public string sUnion { get; set; }
    }
}
