/*
 * Holds an outcome: success flag, object payload, error message and code, and zipType; the first
 * four are overridable.
 */
namespace MILELOR.Food.Model
{
    /// <summary>
    /// 返回结果
    /// </summary>
    public class Result
    {
        public virtual object oResult { get; set; }

        public virtual bool bResult { get; set; }

        public virtual string errMsg { get; set; }

        public virtual string sErrCode { get; set; }

        public string zipType { get; set; }
    }
}
