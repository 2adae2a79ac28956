/*
 * Defines a WCF service contract whose two operations each return a string to clients.
 */
namespace MILELOR.Food.Services {
    
    
    /// <summary>
    /// 服务协定
    /// </summary>
    [System.ServiceModel.ServiceContractAttribute()]
    public interface IService {
        
        /// <summary>
        /// Takes a query model plus a criteria string; both are serialized by WCF.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        string Request(MILELOR.Food.Model.pubQueryModel action, string criteria);
        
        [System.ServiceModel.OperationContractAttribute()]
        string Test(string sinput);
    }
}
