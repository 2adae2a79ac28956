using System.Web.Services;
using System.Web.Services.Protocols;

namespace MILELOR.Food.MobleSYUtility.SmsMsg
{
    /// <summary>
    /// Client of the SMS web service at the BW_Food_MobleSYUtility_SmsMsg_IAppSoapservice setting.
    /// </summary>
    [WebServiceBinding]
    public class IAppSoapservice : SoapHttpClientProtocol
    {
        public IAppSoapservice()
        {
            Url = Properties.Settings.Default.BW_Food_MobleSYUtility_SmsMsg_IAppSoapservice;
        }

        [SoapDocumentMethod]
        public bool Task(string appid, string appkey, string sign, string send_tent, ref string ret)
        {
            object[] results = Invoke("Task", new object[] { appid, appkey, sign, send_tent, ret });
            ret = (string)results[1];
            return (bool)results[0];
        }
    }
}
