namespace MILELOR.Cloud.POS.BLL.BwGds {
    using System;
    
    
    /// <summary>
    /// Request of GetGoodsInfosDelphi; no caller sends it, so no fields are declared.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetGoodsInfosDelphi", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetGoodsInfosDelphiRequest {
        
        public GetGoodsInfosDelphiRequest() {
        }
    }
}
