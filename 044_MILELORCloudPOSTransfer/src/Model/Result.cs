namespace MILELOR.Cloud.POS.Transfer.Model
{
    /// <summary>
    /// 请求结果 of the transfer calls: PosProxy.NetRequest puts the service's reply in oResult, and
    /// BizDownData answers with one (IsDownData: the server's own Result; GetData: the download).
    /// </summary>
    public class Result
    {
        public bool bResult { get; set; }
        public object oResult { get; set; }
        public string errMsg { get; set; }
        public string sErrCode { get; set; }
    }
}
