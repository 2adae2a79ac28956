namespace MILELOR.Cloud.POS.BLL.BwGds {
    using System;
    
    
    /// <summary>
    /// Request of GetGoodsInfosPB; no caller sends it, so no fields are declared.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetGoodsInfosPB", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetGoodsInfosPBRequest {
        
        public GetGoodsInfosPBRequest() {
        }
    }
}
