/*
 * Carries an edit screen's result: payload object, success flag, error message and error code, all
 * virtual members.
 */
namespace MILELOR.Printer.Model
{
    /// <summary>
    /// 编辑界面返回的结果
    /// </summary> 
    public class Result
    {
        public virtual object oResult { get; set; }
        public virtual bool bResult { get; set; }
        public virtual string errMsg { get; set; }
        public virtual string sErrCode { get; set; }
    }
}
