namespace MILELOR.Printer.BLL.posSvr1 {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="posSvr1.IService")]
    public interface IService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GetPublicInfo", ReplyAction="http://tempuri.org/IService/GetPublicInfoResponse")]
        string GetPublicInfo(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/NewItemInfo", ReplyAction="http://tempuri.org/IService/NewItemInfoResponse")]
        string NewItemInfo(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GetGiftLst", ReplyAction="http://tempuri.org/IService/GetGiftLstResponse")]
        string GetGiftLst(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/SaveScoreExchange", ReplyAction="http://tempuri.org/IService/SaveScoreExchangeResponse")]
        string SaveScoreExchange(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GetStoreGive", ReplyAction="http://tempuri.org/IService/GetStoreGiveResponse")]
        string GetStoreGive(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GetViprecharge", ReplyAction="http://tempuri.org/IService/GetViprechargeResponse")]
        string GetViprecharge(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GetInStoreMaster", ReplyAction="http://tempuri.org/IService/GetInStoreMasterResponse")]
        string GetInStoreMaster(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GetInStoreDetail", ReplyAction="http://tempuri.org/IService/GetInStoreDetailResponse")]
        string GetInStoreDetail(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GetSaleMasterLst", ReplyAction="http://tempuri.org/IService/GetSaleMasterLstResponse")]
        string GetSaleMasterLst(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GetSaleDetailLst", ReplyAction="http://tempuri.org/IService/GetSaleDetailLstResponse")]
        string GetSaleDetailLst(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GetSalePayLst", ReplyAction="http://tempuri.org/IService/GetSalePayLstResponse")]
        string GetSalePayLst(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GetAppSaleMasterLst", ReplyAction="http://tempuri.org/IService/GetAppSaleMasterLstResponse")]
        string GetAppSaleMasterLst(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GetAppSaleDetailLst", ReplyAction="http://tempuri.org/IService/GetAppSaleDetailLstResponse")]
        string GetAppSaleDetailLst(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GetAppSalePayLst", ReplyAction="http://tempuri.org/IService/GetAppSalePayLstResponse")]
        string GetAppSalePayLst(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/SetAppOrderStatus", ReplyAction="http://tempuri.org/IService/SetAppOrderStatusResponse")]
        string SetAppOrderStatus(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GetOtherBigPic", ReplyAction="http://tempuri.org/IService/GetOtherBigPicResponse")]
        string GetOtherBigPic(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/DownCheckData", ReplyAction="http://tempuri.org/IService/DownCheckDataResponse")]
        string DownCheckData(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/UpCheckData", ReplyAction="http://tempuri.org/IService/UpCheckDataResponse")]
        string UpCheckData(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/SaveKitchenStyle", ReplyAction="http://tempuri.org/IService/SaveKitchenStyleResponse")]
        string SaveKitchenStyle(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/SavePrintFormat", ReplyAction="http://tempuri.org/IService/SavePrintFormatResponse")]
        string SavePrintFormat(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GetJhLst", ReplyAction="http://tempuri.org/IService/GetJhLstResponse")]
        string GetJhLst(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/SaveJh", ReplyAction="http://tempuri.org/IService/SaveJhResponse")]
        string SaveJh(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GetUpdateFileZipNew", ReplyAction="http://tempuri.org/IService/GetUpdateFileZipNewResponse")]
        string GetUpdateFileZipNew(string sProName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/Test", ReplyAction="http://tempuri.org/IService/TestResponse")]
        string Test();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/Login", ReplyAction="http://tempuri.org/IService/LoginResponse")]
        string Login(string json, string md5, string Key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/Close", ReplyAction="http://tempuri.org/IService/CloseResponse")]
        string Close(string sKey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/UpWebInfo", ReplyAction="http://tempuri.org/IService/UpWebInfoResponse")]
        void UpWebInfo(string json, string md5, string Key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GetTabInfo", ReplyAction="http://tempuri.org/IService/GetTabInfoResponse")]
        string GetTabInfo(string json, string md5, string Key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/IsDownData", ReplyAction="http://tempuri.org/IService/IsDownDataResponse")]
        string IsDownData(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/UpPosLog", ReplyAction="http://tempuri.org/IService/UpPosLogResponse")]
        string UpPosLog(string json, string md5, string Key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/DownLoadData", ReplyAction="http://tempuri.org/IService/DownLoadDataResponse")]
        string DownLoadData(string json, string md5, string Key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/DownLoadDataPage", ReplyAction="http://tempuri.org/IService/DownLoadDataPageResponse")]
        string DownLoadDataPage(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/ChkVer", ReplyAction="http://tempuri.org/IService/ChkVerResponse")]
        string ChkVer();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GetVer", ReplyAction="http://tempuri.org/IService/GetVerResponse")]
        string GetVer(string sProName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GetUpdateFiles", ReplyAction="http://tempuri.org/IService/GetUpdateFilesResponse")]
        string GetUpdateFiles(string ver);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GetUpdateFile", ReplyAction="http://tempuri.org/IService/GetUpdateFileResponse")]
        string GetUpdateFile(string filename);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GetUpdateFileZip", ReplyAction="http://tempuri.org/IService/GetUpdateFileZipResponse")]
        string GetUpdateFileZip(string json);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/UpdataInfo", ReplyAction="http://tempuri.org/IService/UpdataInfoResponse")]
        string UpdataInfo(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/NewVipInfo", ReplyAction="http://tempuri.org/IService/NewVipInfoResponse")]
        string NewVipInfo(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/UpdateVipInfo", ReplyAction="http://tempuri.org/IService/UpdateVipInfoResponse")]
        string UpdateVipInfo(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/SelectVipInfo", ReplyAction="http://tempuri.org/IService/SelectVipInfoResponse")]
        string SelectVipInfo(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/VipExistCardNo", ReplyAction="http://tempuri.org/IService/VipExistCardNoResponse")]
        string VipExistCardNo(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GetFreeNO", ReplyAction="http://tempuri.org/IService/GetFreeNOResponse")]
        string GetFreeNO(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GetJhNo", ReplyAction="http://tempuri.org/IService/GetJhNoResponse")]
        string GetJhNo(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/SelectStock", ReplyAction="http://tempuri.org/IService/SelectStockResponse")]
        string SelectStock(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/SelectStockNum", ReplyAction="http://tempuri.org/IService/SelectStockNumResponse")]
        string SelectStockNum(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/SelectStockNumS", ReplyAction="http://tempuri.org/IService/SelectStockNumSResponse")]
        string SelectStockNumS(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GetBigPic", ReplyAction="http://tempuri.org/IService/GetBigPicResponse")]
        string GetBigPic(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GetMaxSheetNO", ReplyAction="http://tempuri.org/IService/GetMaxSheetNOResponse")]
        string GetMaxSheetNO(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/Viprecharge", ReplyAction="http://tempuri.org/IService/ViprechargeResponse")]
        string Viprecharge(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/VipSoreExChange", ReplyAction="http://tempuri.org/IService/VipSoreExChangeResponse")]
        string VipSoreExChange(string json, string md5, string key);
    }
}
