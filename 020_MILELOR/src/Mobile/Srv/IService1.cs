/*
 * Declares a WCF service contract with two operations that each return a plain string.
 */
using System.ServiceModel;
namespace MILELOR.Mobile.Srv
{
    [ServiceContract]
    public interface IService1
    {
        [OperationContract]
        string DoWork(string json,string key);
        [OperationContract]
        string DoWork1();
    }
}
