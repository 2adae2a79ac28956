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
        return Call(() => base.Channel.Request(action, criteria));
    }
    
    public string GetDate() {
        return Call(() => base.Channel.GetDate());
    }
    
    public void ActiveUserMonitoring(MILELOR.Food.Model.Token.log_posverModel log) {
        Call(() => { base.Channel.ActiveUserMonitoring(log); return 0; });
    }
    
    public string Test(string sinput) {
        return Call(() => base.Channel.Test(sinput));
    }

    /// <summary>
    /// Under Mono the HTTP request beneath a channel call can resume on the calling thread's synchronization
    /// context; a UI thread blocked in the call never runs it, so the call runs without it (058 NetCall).
    /// </summary>
    private static T Call<T>(System.Func<T> call) {
        return MILELOR.Utility.NetCall.Run(call);
    }
}
}
