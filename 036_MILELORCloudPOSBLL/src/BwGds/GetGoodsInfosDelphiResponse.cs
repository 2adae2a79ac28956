namespace MILELOR.Cloud.POS.BLL.BwGds {
    using System;
    
    
    /// <summary>
    /// Reply of GetGoodsInfosDelphi; no caller reads its fields, so none are declared.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetGoodsInfosDelphiResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetGoodsInfosDelphiResponse {
        
        public GetGoodsInfosDelphiResponse() {
        }
    }
}
