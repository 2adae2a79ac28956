namespace MILELOR.Cloud.POS.BLL.BwGds {
    using System;
    
    
    /// <summary>
    /// Reply of GetGoodsInfosJson: whether the barcode was found, the goods as JSON and the service's message.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetGoodsInfosJsonResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetGoodsInfosJsonResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public bool GetGoodsInfosJsonResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string json;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string msg;
        
        public GetGoodsInfosJsonResponse() {
        }
        
        public GetGoodsInfosJsonResponse(bool GetGoodsInfosJsonResult, string json, string msg) {
            this.GetGoodsInfosJsonResult = GetGoodsInfosJsonResult;
            this.json = json;
            this.msg = msg;
        }
    }
}
