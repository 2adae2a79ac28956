namespace MILELOR.Cloud.POS.BLL.BwGds {
    using System;
    
    
    /// <summary>
    /// Reply of GetGoodsInfosPB; no caller reads its fields, so none are declared.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetGoodsInfosPBResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetGoodsInfosPBResponse {
        
        public GetGoodsInfosPBResponse() {
        }
    }
}
