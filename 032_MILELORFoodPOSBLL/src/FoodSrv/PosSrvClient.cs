using MILELOR.Food.Model;
using System.ServiceModel;


namespace MILELOR.Food.POS.BLL.FoodSrv
{
    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    public class PosSrvClient : System.ServiceModel.ClientBase<IPosSrv>, IPosSrv
    {

        public PosSrvClient()
        {
        }

        public PosSrvClient(string endpointConfigurationName) :
                base(endpointConfigurationName)
        {
        }

        public PosSrvClient(string endpointConfigurationName, string remoteAddress) :
                base(endpointConfigurationName, remoteAddress)
        {
        }

        public PosSrvClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) :
                base(endpointConfigurationName, remoteAddress)
        {
        }

        public PosSrvClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) :
                base(binding, remoteAddress)
        {
        }

        public string Request(pubQueryModel action, string criteria)
        {
            return base.Channel.Request(action, criteria);
        }


        public string Test(string sinput)
        {
            return base.Channel.Test(sinput);
        }
    }
}
