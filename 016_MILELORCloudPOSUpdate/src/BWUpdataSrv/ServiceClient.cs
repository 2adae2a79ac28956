/*
 * Client proxy for the IService contract. Every operation method hands its arguments unchanged to
 * ClientBase's Channel and returns the reply as it is, so this class does no checking, retrying or
 * error handling. Most operations share one shape: three strings in (json, md5 and key) and a
 * string out. Test and ChkVer take nothing, Close and the update-file calls take one string, and
 * UpWebInfo returns nothing. The constructors only decide where the binding and the address come
 * from. Faults, timeouts and transport errors reach the caller as exceptions from the channel, and
 * such an exception can leave the client in the Faulted state.
 */
namespace MILELOR.Cloud.POS.Update.BWUpdataSrv
{
    using System.ServiceModel;
    
    
    /// <summary>
    /// DebuggerStepThrough makes the debugger step over these one-line pass-throughs, so to follow
    /// a call, break in the caller instead. The channel is opened on first use, and each call
    /// blocks until the reply arrives or the binding's send timeout runs out.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class ServiceClient : System.ServiceModel.ClientBase<MILELOR.Cloud.POS.Update.BWUpdataSrv.IService>, MILELOR.Cloud.POS.Update.BWUpdataSrv.IService {
        
        /// <summary>
        /// This uses the common three-string shape: json, md5 and key go to the service untouched.
        /// Whatever form the server expects for them must therefore be built by the caller.
        /// </summary>
        public string NewItemInfo(string json, string md5, string key) {
            return base.Channel.NewItemInfo(json, md5, key);
        }
        
        public string GetGiftLst(string json, string md5, string key) {
            return base.Channel.GetGiftLst(json, md5, key);
        }
                
        public string SaveScoreExchange(string json, string md5, string key) {
            return base.Channel.SaveScoreExchange(json, md5, key);
        }
        
        public string GetStoreGive(string json, string md5, string key) {
            return base.Channel.GetStoreGive(json, md5, key);
        }
        
        public string GetViprecharge(string json, string md5, string key) {
            return base.Channel.GetViprecharge(json, md5, key);
        }

         public string GetInStoreMaster(string json, string md5, string key)
        {
            return base.Channel.GetInStoreMaster(json, md5, key);
        }

         public string GetInStoreDetail(string json, string md5, string key)
        {
            return base.Channel.GetInStoreDetail(json, md5, key);
        }

         public string GetSaleMasterLst(string json, string md5, string key)
        {
            return base.Channel.GetSaleMasterLst(json, md5, key);
        }

         public string GetSaleDetailLst(string json, string md5, string key)
        {
            return base.Channel.GetSaleDetailLst(json, md5, key);
        }

         public string GetSalePayLst(string json, string md5, string key)
        {
            return base.Channel.GetSalePayLst(json, md5, key);
        }
        public string GetAppSaleMasterLst(string json, string md5, string key) {
            return base.Channel.GetAppSaleMasterLst(json, md5, key);
        }

        public string GetAppSaleDetailLst(string json, string md5, string key) {
            return base.Channel.GetAppSaleDetailLst(json, md5, key);
        }

        public string GetAppSalePayLst(string json, string md5, string key) {
            return base.Channel.GetAppSalePayLst(json, md5, key);
        }

        public string SetAppOrderStatus(string json, string md5, string key) {
            return base.Channel.SetAppOrderStatus(json, md5, key);
        }

        public string GetOtherBigPic(string json, string md5, string key) {
            return base.Channel.GetOtherBigPic(json, md5, key);
        }
        /// <summary>
        /// DownCheckData and UpCheckData are two separate operations with the same signature, so
        /// swapping them compiles without complaint.
        /// </summary>
        public string DownCheckData(string json, string md5, string key) {
            return base.Channel.DownCheckData(json, md5, key);
        }

        public string UpCheckData(string json, string md5, string key) {
            return base.Channel.UpCheckData(json, md5, key);
        }
        public string SaveKitchenStyle(string json, string md5, string key) {
            return base.Channel.SaveKitchenStyle(json, md5, key);
        }

        public string SavePrintFormat(string json, string md5, string key) {
            return base.Channel.SavePrintFormat(json, md5, key);
        }

        public string GetJhLst(string json, string md5, string key) {
            return base.Channel.GetJhLst(json, md5, key);
        }

        public string SaveJh(string json, string md5, string key) {
            return base.Channel.SaveJh(json, md5, key);
        }
        /// <summary>
        /// Test takes no arguments and simply returns the service's string reply.
        /// </summary>
        public string Test() {
            return base.Channel.Test();
        }
        public string Login(string json, string md5, string Key) {
            return base.Channel.Login(json, md5, Key);
        }
        /// <summary>
        /// Close(string) is a service operation that sends sKey to the server. It is an overload
        /// beside ClientBase.Close(), not a replacement: the parameterless Close still shuts this
        /// proxy's channel, and calling this one does not.
        /// </summary>
        public string Close(string sKey) {
            return base.Channel.Close(sKey);
        }
        /// <summary>
        /// This is the only operation returning void. The caller gets no reply to check and learns
        /// of a failure only through an exception from the channel.
        /// </summary>
        public void UpWebInfo(string json, string md5, string Key) {
            base.Channel.UpWebInfo(json, md5, Key);
        }
        public string GetTabInfo(string json, string md5, string Key) {
            return base.Channel.GetTabInfo(json, md5, Key);
        }
        public string IsDownData(string json, string md5, string key) {
            return base.Channel.IsDownData(json, md5, key);
        }
        public string UpPosLog(string json, string md5, string Key) {
            return base.Channel.UpPosLog(json, md5, Key);
        }
        public string DownLoadData(string json, string md5, string Key) {
            return base.Channel.DownLoadData(json, md5, Key);
        }

        /// <summary>
        /// DownLoadDataPage is a separate operation from DownLoadData above, not an overload, even
        /// though both take the same three strings.
        /// </summary>
        public string DownLoadDataPage(string json, string md5, string key) {
            return base.Channel.DownLoadDataPage(json, md5, key);
        }
        /// <summary>
        /// This constructor reads the endpoint for IService from the application configuration
        /// file. If no matching endpoint is configured, ClientBase raises an
        /// InvalidOperationException.
        /// </summary>
        public ServiceClient() {
        }
        
        /// <summary>
        /// This constructor picks a named endpoint element from configuration. The two overloads
        /// below also replace that endpoint's address, given either as a string or as an
        /// EndpointAddress.
        /// </summary>
        public ServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public ServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <summary>
        /// This overload builds the client entirely in code, with no configuration file.
        /// PosProxy.Instance uses it, passing a BasicHttpBinding and the update URL.
        /// </summary>
        public ServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        /// <summary>
        /// ChkVer and the three update-file calls below take no md5 or key. PosProxy calls ChkVer,
        /// GetUpdateFiles and GetUpdateFile.
        /// </summary>
        public string ChkVer() {
            return base.Channel.ChkVer();
        }
        
        /// <summary>
        /// The version string passed here is whatever PosProxy.GetUpFiles received as sysVer.
        /// </summary>
        public string GetUpdateFiles(string ver) {
            return base.Channel.GetUpdateFiles(ver);
        }
        
        public string GetUpdateFile(string filename) {
            return base.Channel.GetUpdateFile(filename);
        }
        
        public string GetUpdateFileZip(string json) {
            return base.Channel.GetUpdateFileZip(json);
        }
        
        public string UpdataInfo(string json, string md5, string key) {
            return base.Channel.UpdataInfo(json, md5, key);
        }
        
        public string NewVipInfo(string json, string md5, string key) {
            return base.Channel.NewVipInfo(json, md5, key);
        }
        
        public string UpdateVipInfo(string json, string md5, string key) {
            return base.Channel.UpdateVipInfo(json, md5, key);
        }
        
        public string SelectVipInfo(string json, string md5, string key) {
            return base.Channel.SelectVipInfo(json, md5, key);
        }
        
        public string VipExistCardNo(string json, string md5, string key) {
            return base.Channel.VipExistCardNo(json, md5, key);
        }
        
        public string GetFreeNO(string json, string md5, string key) {
            return base.Channel.GetFreeNO(json, md5, key);
        }
        
        public string GetJhNo(string json, string md5, string key) {
            return base.Channel.GetJhNo(json, md5, key);
        }

        /// <summary>
        /// SelectStock, SelectStockNum and SelectStockNumS are distinct service operations, not
        /// overloads of one another. Each takes the three strings and returns the server's reply.
        /// </summary>
        public string SelectStock(string json, string md5, string key)
        {
            return base.Channel.SelectStock(json, md5, key);
        }
        

        public string SelectStockNum(string json, string md5, string key)
        {
            return base.Channel.SelectStockNum(json, md5, key);
        }
        
        public string SelectStockNumS(string json, string md5, string key)
        {
            return base.Channel.SelectStockNumS(json, md5, key);
        }
        
        public string GetBigPic(string json, string md5, string key)
        {
            return base.Channel.GetBigPic(json, md5, key);
        }
        
        public string GetMaxSheetNO(string json, string md5, string key)
        {
            return base.Channel.GetMaxSheetNO(json, md5, key);
        }
        
        public string Viprecharge(string json, string md5, string key)
        {
            return base.Channel.Viprecharge(json, md5, key);
        }
        
        public string VipSoreExChange(string json, string md5, string key)
        {
            return base.Channel.VipSoreExChange(json, md5, key);
        }

        /// <summary>
        /// Like every method here, this returns the reply unchanged, so a null or empty reply
        /// reaches the caller as it is.
        /// </summary>
        public string GetPublicInfo(string json, string md5, string key)
        {
            return base.Channel.GetPublicInfo(json, md5, key);
        }
    }
}
