namespace MILELOR.Cloud.POS.BLL.BwGds {
    using System.Xml.Serialization;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="BwGds.BWServiceSoap")]
    public interface BWServiceSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/HelloWorld", ReplyAction="*")]
        HelloWorldResponse HelloWorld(HelloWorldRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetGoodsInfosPB", ReplyAction="*")]
        GetGoodsInfosPBResponse GetGoodsInfosPB(GetGoodsInfosPBRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetGoodsInfosDelphi", ReplyAction="*")]
        GetGoodsInfosDelphiResponse GetGoodsInfosDelphi(GetGoodsInfosDelphiRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetGoodsInfosJson", ReplyAction="*")]
        GetGoodsInfosJsonResponse GetGoodsInfosJson(GetGoodsInfosJsonRequest request);
    }
}
