namespace MILELOR.SrvProxy.ZalmeRia
{
    using System.ServiceModel;

[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.ServiceContractAttribute(ConfigurationName="ZalmeRia.IService")]
public interface IService {
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/Request", ReplyAction="http://tempuri.org/IService/RequestResponse")]
    string Request(MILELOR.Food.Model.pubQueryModel action, string criteria);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GetDate", ReplyAction="http://tempuri.org/IService/GetDateResponse")]
    string GetDate();
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/Test", ReplyAction="http://tempuri.org/IService/TestResponse")]
    string Test(string sinput);
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
public partial class ServiceClient : System.ServiceModel.ClientBase<MILELOR.SrvProxy.ZalmeRia.IService>, MILELOR.SrvProxy.ZalmeRia.IService {
    
    /// <remarks/>
    public ServiceClient() {
    }
    
    /// <remarks/>
    public ServiceClient(string endpointConfigurationName) : 
            base(endpointConfigurationName) {
    }
    
    /// <remarks/>
    public ServiceClient(string endpointConfigurationName, string remoteAddress) : 
            base(endpointConfigurationName, remoteAddress) {
    }
    
    /// <remarks/>
    public ServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
            base(endpointConfigurationName, remoteAddress) {
    }
    
    /// <remarks/>
    public ServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
            base(binding, remoteAddress) {
    }
    
    public string Request(MILELOR.Food.Model.pubQueryModel action, string criteria) {
        return base.Channel.Request(action, criteria);
    }
    
    public string GetDate() {
        return base.Channel.GetDate();
    }
    
    public string Test(string sinput) {
        return base.Channel.Test(sinput);
    }
}
}
