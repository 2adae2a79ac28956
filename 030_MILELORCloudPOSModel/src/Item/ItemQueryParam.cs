using System;

namespace MILELOR.Cloud.POS.Model.Item
{
    /// <summary>
    /// 查询
    /// </summary>
    public class ItemQueryParam
    {
        /// <summary>
        /// 条件
        /// </summary>
        public string Contition { get; set; }
        /// <summary>
        /// 付款码类型
        /// </summary>
        public int PayCodeType { get; set; }
        /// <summary>
        /// 价格
        /// </summary>
        public decimal price { get; set; }
        /// <summary>
        /// ItemCls
        /// </summary>
        public string ItemCls { get; set; }
        /// <summary>
        /// 检索方式
        /// </summary>
        public QueryType queryType { get; set; } = QueryType.Like;
        /// <summary>
        /// ShowMsg
        /// </summary>
        public Action<string> ShowMsg { get; set; }
        /// <summary>
        /// paramType
        /// </summary>
        public ParamType paramType { get; set; } = ParamType.FirstQuery;
        /// <summary>
        /// IsItemNo
        /// </summary>
        public bool IsItemNo { get; set; } = false;

    }

}
