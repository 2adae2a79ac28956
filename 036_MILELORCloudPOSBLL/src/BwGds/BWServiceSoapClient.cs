namespace MILELOR.Cloud.POS.BLL.BwGds {
    using System;
    
    
    /// <summary>
    /// WCF client of the goods dictionary web service (contract BWServiceSoap); PosProxy builds it
    /// with a BasicHttpBinding at SysPara.srvBwGds.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class BWServiceSoapClient : System.ServiceModel.ClientBase<MILELOR.Cloud.POS.BLL.BwGds.BWServiceSoap>, MILELOR.Cloud.POS.BLL.BwGds.BWServiceSoap {
        
        public BWServiceSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        HelloWorldResponse BWServiceSoap.HelloWorld(HelloWorldRequest request) {
            return base.Channel.HelloWorld(request);
        }
        
        GetGoodsInfosPBResponse BWServiceSoap.GetGoodsInfosPB(GetGoodsInfosPBRequest request) {
            return base.Channel.GetGoodsInfosPB(request);
        }
        
        GetGoodsInfosDelphiResponse BWServiceSoap.GetGoodsInfosDelphi(GetGoodsInfosDelphiRequest request) {
            return base.Channel.GetGoodsInfosDelphi(request);
        }
        
        GetGoodsInfosJsonResponse BWServiceSoap.GetGoodsInfosJson(GetGoodsInfosJsonRequest request) {
            return base.Channel.GetGoodsInfosJson(request);
        }
        
        public bool GetGoodsInfosJson(string code, string barcode, out string json, out string msg) {
            GetGoodsInfosJsonRequest inValue = new GetGoodsInfosJsonRequest(code, barcode);
            GetGoodsInfosJsonResponse retVal = ((BWServiceSoap)(this)).GetGoodsInfosJson(inValue);
            json = retVal.json;
            msg = retVal.msg;
            return retVal.GetGoodsInfosJsonResult;
        }
    }
}
