using System;
using MILELOR.Food.POS.BLL;

using System.ServiceModel;


using MILELOR.Food.Model;
using MILELOR.Utility;
using MILELOR.SrvProxy;
using MILELOR.Food.POS.Device;
using MILELOR.Food.POS.Pay;

namespace MILELOR.Food.POS.BLL.FoodSrv
{
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [ServiceContract(ConfigurationName = "FoodSrv.IPosSrv")]
    public interface IPosSrv
    {
        [OperationContract(Action = "http://tempuri.org/IPosSrv/Request", ReplyAction = "http://tempuri.org/IPosSrv/RequestResponse")]
        string Request(pubQueryModel action, string criteria);

        [OperationContract(Action = "http://tempuri.org/IPosSrv/Test", ReplyAction = "http://tempuri.org/IPosSrv/TestResponse")]
        string Test(string sinput);
    }
}
