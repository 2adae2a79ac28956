using System.Data;

namespace MILELOR.Food.Model
{
    /// <summary>
    /// 返回的数据集合
    /// </summary>
    public class PageQueryResult : IResult
    {
        /// <summary>
        /// 企业版本ID
        /// </summary>
        public int softid { get; set; } = SysParam.softId;
        /// <summary>
        /// 门店编码
        /// </summary>
        public string branchNo { get; set; } = SysParam.BranchNo;
        /// <summary>
        /// 一次返回条数
        /// </summary>
        public int iPageSize { get; set; }
        /// <summary>
        /// 数据集
        /// </summary>
        public DataTable dts { get; set; }
    }

    /// <summary>
    /// 返回的实体类集合
    /// </summary>
    public class PageQueryResult<T> : IResult
    {
        /// <summary>
        /// 企业版本ID
        /// </summary>
        public int softid { get; set; } = SysParam.softId;

        /// <summary>
        /// 门店编码
        /// </summary>
        public string branchNo { get; set; } = SysParam.BranchNo;

        /// <summary>
        /// 一次返回条数
        /// </summary>
        public int iPageSize { get; set; }
        /// <summary>
        /// 错误编码
        /// </summary>
        public string sErrCode { get; set; }
        /// <summary>
        /// 错误信息
        /// </summary>
        public string sErrMsg { get; set; }

        /// <summary>
        /// 数据集
        /// </summary>
        public T Result { get; set; }

        /// <summary>
        /// 数据集合
        /// </summary>
        public System.Collections.Generic.List<T> LstResult { get; set; }
    }
}
