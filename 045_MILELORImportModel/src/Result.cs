/*
 * Holds the outcome of an operation as four properties: an untyped payload, a success flag, an
 * error message and an error code. All four are virtual, so a subclass can override how any of
 * them is stored or read, and callers must cast oResult back to whatever type was put in.
 */
namespace MILELOR.Import.Model
{
     public class Result
    {
        private object _oResult;
        public virtual object oResult
        {
            get { return _oResult; }
            set { _oResult = value; }
        }
        private bool _bResult;
        public virtual bool bResult
        {
            get { return _bResult; }
            set { _bResult = value; }
        }
        private string _errMsg;
        public virtual string errMsg
        {
            get { return _errMsg; }
            set { _errMsg = value; }
        }
        private string _sErrCode;
        public virtual string sErrCode
        {
            get { return _sErrCode; }
            set { _sErrCode = value; }
        }
    }
}
