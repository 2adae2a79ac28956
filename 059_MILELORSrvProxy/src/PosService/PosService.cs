namespace MILELOR.SrvProxy.PosService
{
    using System.ServiceModel;

[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.ServiceContractAttribute(ConfigurationName="PosService.IPosSrv")]
public interface IPosSrv {
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPosSrv/Request", ReplyAction="http://tempuri.org/IPosSrv/RequestResponse")]
    string Request(MILELOR.Food.Model.pubQueryModel action, string criteria);

    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPosSrv/GetDate", ReplyAction="http://tempuri.org/IPosSrv/GetDateResponse")]
    string GetDate();
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPosSrv/ActiveUserMonitoring", ReplyAction="http://tempuri.org/IPosSrv/ActiveUserMonitoringResponse")]
    void ActiveUserMonitoring(MILELOR.Food.Model.Token.log_posverModel log);

    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPosSrv/Test", ReplyAction="http://tempuri.org/IPosSrv/TestResponse")]
    string Test(string sinput);
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
public partial class PosSrvClient : System.ServiceModel.ClientBase<PosService.IPosSrv>, PosService.IPosSrv {
    
    /// <remarks/>
    public PosSrvClient() {
    }
    
    /// <remarks/>
    public PosSrvClient(string endpointConfigurationName) : 
            base(endpointConfigurationName) {
    }
    
    /// <remarks/>
    public PosSrvClient(string endpointConfigurationName, string remoteAddress) : 
            base(endpointConfigurationName, remoteAddress) {
    }
    
    /// <remarks/>
    public PosSrvClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
            base(endpointConfigurationName, remoteAddress) {
    }
    
    /// <remarks/>
    public PosSrvClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
            base(binding, remoteAddress) {
    }

    public string Request(MILELOR.Food.Model.pubQueryModel action, string criteria) {
        return base.Channel.Request(action, criteria);
    }
    
    public string GetDate() {
        return base.Channel.GetDate();
    }
    
    public void ActiveUserMonitoring(MILELOR.Food.Model.Token.log_posverModel log) {
        base.Channel.ActiveUserMonitoring(log);
    }
    
    public string Test(string sinput) {
        return base.Channel.Test(sinput);
    }
}
}
