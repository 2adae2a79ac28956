namespace MILELOR.Import.BLL.ImportSvr {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System.Xml.Schema;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class ImServiceClient : System.ServiceModel.ClientBase<IImService>, IImService {
        
        public ImServiceClient() {
        }
        
        public ImServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public ImServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ImServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ImServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public string ImportData(string json, string md5, string Key) {
            return base.Channel.ImportData(json, md5, Key);
        }
        
        public string CreatePosData(string json, string md5, string Key) {
            return base.Channel.CreatePosData(json, md5, Key);
        }
    }
}
