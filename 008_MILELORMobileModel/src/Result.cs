/*
 * Carries the outcome of an operation: a success flag, an arbitrary payload object, and error text
 * and codes. Every member is virtual, so a subclass can override it.
 */
using System.Web;

namespace MILELOR.Mobile.Model
{
    /// <summary>
    /// 返回结果
    /// </summary>
    public class Result
    {
        /// <summary>
        /// These start as empty strings rather than null, so errMsg and sErrCode read "" on a new
        /// instance. The setters store any value unchanged, including null.
        /// </summary>
        private string _errMsg = "";
        private string _sErrCode = "";
        public virtual object oResult { get; set; }
        public virtual bool bResult { get; set; }
        public virtual string errMsg
        {
            get
            {
                return _errMsg;
            }
            set
            {
                _errMsg = value;
            }
        }
        public virtual string sErrCode
        {
            get
            {
                return _sErrCode;
            }
            set
            {
                _sErrCode = value;
            }
        }
        public virtual string sErrCodeMsg { get; set; }
        public virtual string approveErr { get; set; }
        public virtual string key { get; set; }
        public virtual string dbName { get; set; }
    }
}
