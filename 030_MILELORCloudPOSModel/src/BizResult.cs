/*
 * Holds an operation's outcome: a success flag, error message and code, and an untyped result
 * object.
 */
using System;

namespace MILELOR.Cloud.POS.Model
{
    public class BizResult
    {
        public bool bResult { get; set; }
        public string errMsg { get; set; }
        public object oResult { get; set; }
        public String sErrCode { get; set; }
    }
}
