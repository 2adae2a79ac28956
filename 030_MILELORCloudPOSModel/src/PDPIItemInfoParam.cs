namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// Query for items by class and branch. IsCheck and IsStock both default to true, and TableName
    /// defaults to the stock table.
    /// </summary>
    public class PDPIItemInfoParam
    {
        /// <summary>
        /// 软件ID
        /// </summary>
        public int softId { get; set; }
        /// <summary>
        /// 类别号
        /// </summary>
        public string clsNo { get; set; }
        /// <summary>
        /// 当前机构号，在连接中心库时需要传递并过滤结果，
        /// </summary>
        public string branchNo { get; set; }
        /// <summary>
        /// 查询分页的起始索引
        /// </summary>
        public int iIndex { get; set; }
        /// <summary>
        /// 每页显示记录数，如果为0不分页
        /// </summary>
        public int iPage { get; set; }
        /// <summary>
        /// 查询条件
        /// </summary>
        public string sechkey { get; set; }
        /// <summary>
        /// 是否检查已做了调整退场出场单的商品 
        /// false可退场出场，true只可浏览
        /// </summary>
        private bool _isCheck = true;
        public bool IsCheck {
            get { return _isCheck; }
            set { _isCheck = value; }
        }

        public string parent_no { get; set; }

        /// <summary>
        /// 是否按库存分类过滤，如果true库存分类过滤，false全部分类过滤
        /// </summary>
        private bool _isStock = true;
        public bool IsStock {
            get { return _isStock; }
            set { _isStock = value; }
        }
        private string _tableName = "jxc_stock";
        /// <summary>
        /// 指定分页 java和.net的 表名不能为关键字。
        /// </summary>
        public string TableName
        {
            get { return _tableName; }
            set { _tableName = value; }
        }
        /// <summary>
        /// 查1是否柜台选择，2无需查询不带条件直接查询
        /// </summary>
        public bool queryType { get; set; }

        private int _typeChoice = 0;
        /// <summary>
        /// 1是查询柜台0是查询一级部门
        /// </summary>
        public int typeChoice {
            get { return _typeChoice; }
            set { _typeChoice = value; }
        }
    }
}
