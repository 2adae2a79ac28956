using MILELOR.Utility;

namespace MILELOR.Food.Model.Token
{
    /// <summary>
    /// Token reply; oResult holds the token text, and errMsg with sErrCode describe a failure when
    /// bResult is false.
    /// </summary>
    public class ResultTokenModel
    {
        /// <summary>
        /// 系统版本
        /// </summary>
        public string itemVer { get; set; }
        /// <summary>
        /// 项目组ID
        /// </summary>
        public string itemId { get; set; }
        /// <summary>
        /// token值
        /// </summary>
        public string oResult { get; set; }
        /// <summary>
        /// 返回结果 true 成功 false 失败
        /// </summary>
        public bool bResult { get; set; }
        /// <summary>
        /// 返回错误信息
        /// </summary>
        public string errMsg { get; set; }
        /// <summary>
        /// 码表ID
        /// </summary>
        public string sErrCode { get; set; }

        /// <summary>
        /// These defaults are filled locally on construction, so an instance whose fields were
        /// never populated still carries this terminal's SysParam values.
        /// </summary>
        public int softid { get; set; } = SysParam.softId;
        public string branch_no { get; set; } = SysParam.BranchNo;
    }
}
