/*
 * Holds one call's outcome as a success flag, an untyped payload, a prompt text, a prompt code and
 * a record count; all but TotalCount are virtual.
 */
namespace MILELOR.Tools.Model
{
    public class Result
    {
        public virtual object oResult { get; set; }

        public virtual bool bResult { get; set; }

        //提示语
        public virtual string errMsg { get; set; }

        //提示编码
        public virtual string sErrCode { get; set; }

        //记录条数
        [System.ComponentModel.DefaultValue(0)]
        public int TotalCount { get; set; }
    }
}
