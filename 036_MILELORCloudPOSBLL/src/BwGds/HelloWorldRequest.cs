namespace MILELOR.Cloud.POS.BLL.BwGds {
    using System;
    
    
    /// <summary>
    /// Request of the goods dictionary service's HelloWorld operation (no caller sends it).
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="HelloWorld", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class HelloWorldRequest {
        
        public HelloWorldRequest() {
        }
    }
}
