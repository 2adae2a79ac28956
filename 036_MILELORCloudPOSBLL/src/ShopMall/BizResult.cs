using System.Collections.Generic;

namespace MILELOR.Cloud.POS.BLL.ShopMall
{
    /// <summary>
    /// Carries one typed value slot per kind, plus SQL Server error details kept apart from errMsg.
    /// </summary>
    public class BizResult : IResult
    {
        /// <summary>
        /// 整数值
        /// </summary>
        public int I { get; set; }
        /// <summary>
        /// 小数值
        /// </summary>
        public decimal D { get; set; }
        /// <summary>
        /// 字符串值
        /// </summary>
        public string S { get; set; }
        /// <summary>
        /// 布尔值
        /// </summary>
        public bool B { get; set; }

        /// <summary>
        /// 复杂类型
        /// </summary>
        public object oResult { get; set; }

        /// <summary>
        /// SQLSERVER错误代码
        /// </summary>
        public string sErrCode { get; set; }
        /// <summary>
        /// SQLSERVER错误描述
        /// </summary>
        public string sErrMsg { get; set; }
    }

    /// <summary>
    /// T must be a reference type with a parameterless constructor.
    /// </summary>
    public class BizResultPlus<T> : BizResult where T : class, new()
    {
        /// <summary>
        /// 单值
        /// </summary>
        public T Single { get; set; }
        /// <summary>
        /// 列表值
        /// </summary>
        public List<T> Lst { get; set; }
    }
}
