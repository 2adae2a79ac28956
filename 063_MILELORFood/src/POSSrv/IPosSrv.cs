/*
 * Declares the two WCF service contracts that the POS service class implements. IPosSrv takes
 * typed requests, returns a clock string, records usage logs and echoes input, while IIOSAndroid
 * exposes string-only POST operations for mobile and third-party clients.
 */
using System.ServiceModel;
using MILELOR.Food.Model;
using MILELOR.Food.BLL.Token;
using MILELOR.Food.Model.Token;
using System.ServiceModel.Web;

namespace MILELOR.Food.POSSrv
{
    [ServiceContract]
    public interface IPosSrv
    {
        [OperationContract]
        string Request(pubQueryModel action, string criteria);
        [OperationContract]
        string GetDate();

        [OperationContract]
        void ActiveUserMonitoring(log_posverModel log);

        [OperationContract]
        string Test(string sinput);
    }
    /// <summary>
    /// With WebMessageBodyStyle.Wrapped, the JSON request body must be an object whose members are
    /// named after the parameters, and the string reply is wrapped in an object as well.
    /// SessionMode.Allowed lets bindings with or without sessions host this contract.
    /// </summary>
    [ServiceContract(SessionMode = SessionMode.Allowed)]
    public interface IIOSAndroid
    {
        /// <summary>
        /// 加密JSON，加密MD5
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat =
            WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        string IOSAndroidRequest(string json, string md5, string key, string action);

        /// <summary>
        /// 第三方入口
        /// </summary>
        /// <param name="action">行为</param>
        /// <param name="json">数据(可空)</param>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat =
             WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        string ThirdParty(string action,string json);
    }
}
