namespace MILELOR.DBUtility.DYMSSQL
{
    /// <summary>
    /// 获取Token的返回数据
    /// </summary>
    public class GettokenResult : Result
    {
        /// <summary>
        /// 返回的商品相关数据
        /// </summary>
        public string itemVer { get; set; }
        /// <summary>
        /// Only this result's extra fields; the rest come from Result.
        /// </summary>
        public string itemId { get; set; }
    }

}
