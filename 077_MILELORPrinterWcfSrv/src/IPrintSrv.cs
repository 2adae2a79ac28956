/*
 * Declares a WCF REST contract with two POST operations that use JSON formats: one takes a single
 * path segment plus the raw request body, and the other reports service state.
 */
using System;
using System.ServiceModel; 
using System.ServiceModel.Web;
using System.IO;

using System.Security;

namespace MILELOR.Printer.WcfSrv
{
    [ServiceContract]
    public interface IPrintSrv
    {
        /// <summary>
        /// Bare body style hands the whole request body to the Stream parameter unwrapped.
        /// </summary>
        [WebInvoke(Method = "POST", UriTemplate = "Printer/{args}",
          BodyStyle=WebMessageBodyStyle.Bare,
       RequestFormat = WebMessageFormat.Json,
       ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        string Printer(string args, Stream getStrem);


        [WebInvoke(Method = "POST", UriTemplate = "GetState",
          BodyStyle = WebMessageBodyStyle.Bare,
       RequestFormat = WebMessageFormat.Json,
       ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        string GetState();

      

    }
}
