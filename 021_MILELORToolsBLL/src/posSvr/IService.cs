namespace MILELOR.Tools.BLL.posSvr {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="posSvr.IService")]
    public interface IService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/AddPr", ReplyAction="http://tempuri.org/IService/AddPrResponse")]
        string AddPr(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/ChkVer", ReplyAction="http://tempuri.org/IService/ChkVerResponse")]
        string ChkVer();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/DownCheckData", ReplyAction="http://tempuri.org/IService/DownCheckDataResponse")]
        string DownCheckData(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/DownCheckDataFZ", ReplyAction="http://tempuri.org/IService/DownCheckDataFZResponse")]
        string DownCheckDataFZ(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/DownCheckDataFZQty", ReplyAction="http://tempuri.org/IService/DownCheckDataFZQtyResponse")]
        string DownCheckDataFZQty(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/DownCheckDataQty", ReplyAction="http://tempuri.org/IService/DownCheckDataQtyResponse")]
        string DownCheckDataQty(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/DownLoadDataPage", ReplyAction="http://tempuri.org/IService/DownLoadDataPageResponse")]
        string DownLoadDataPage(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/DownloadPrintModeToServer", ReplyAction="http://tempuri.org/IService/DownloadPrintModeToServerResponse")]
        string DownloadPrintModeToServer(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GetBigPic", ReplyAction="http://tempuri.org/IService/GetBigPicResponse")]
        string GetBigPic(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GetDInStoreDetail", ReplyAction="http://tempuri.org/IService/GetDInStoreDetailResponse")]
        string GetDInStoreDetail(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GetDInStoreMaster", ReplyAction="http://tempuri.org/IService/GetDInStoreMasterResponse")]
        string GetDInStoreMaster(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GetDInStoreQty", ReplyAction="http://tempuri.org/IService/GetDInStoreQtyResponse")]
        string GetDInStoreQty(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GetDOutStoreDetail", ReplyAction="http://tempuri.org/IService/GetDOutStoreDetailResponse")]
        string GetDOutStoreDetail(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GetDOutStoreMaster", ReplyAction="http://tempuri.org/IService/GetDOutStoreMasterResponse")]
        string GetDOutStoreMaster(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GetDOutstoreQty", ReplyAction="http://tempuri.org/IService/GetDOutstoreQtyResponse")]
        string GetDOutstoreQty(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GetFreeNO", ReplyAction="http://tempuri.org/IService/GetFreeNOResponse")]
        string GetFreeNO(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GetGiftLst", ReplyAction="http://tempuri.org/IService/GetGiftLstResponse")]
        string GetGiftLst(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GetInStoreDetail", ReplyAction="http://tempuri.org/IService/GetInStoreDetailResponse")]
        string GetInStoreDetail(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GetInStoreMaster", ReplyAction="http://tempuri.org/IService/GetInStoreMasterResponse")]
        string GetInStoreMaster(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GetInStoreQty", ReplyAction="http://tempuri.org/IService/GetInStoreQtyResponse")]
        string GetInStoreQty(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GetJhNo", ReplyAction="http://tempuri.org/IService/GetJhNoResponse")]
        string GetJhNo(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GetMaxSheetNO", ReplyAction="http://tempuri.org/IService/GetMaxSheetNOResponse")]
        string GetMaxSheetNO(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GetNzSourNo", ReplyAction="http://tempuri.org/IService/GetNzSourNoResponse")]
        string GetNzSourNo(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GetPmDetail", ReplyAction="http://tempuri.org/IService/GetPmDetailResponse")]
        string GetPmDetail(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GetPmMaster", ReplyAction="http://tempuri.org/IService/GetPmMasterResponse")]
        string GetPmMaster(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GetPrData", ReplyAction="http://tempuri.org/IService/GetPrDataResponse")]
        string GetPrData(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GetPrSheet", ReplyAction="http://tempuri.org/IService/GetPrSheetResponse")]
        string GetPrSheet(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GetPublicInfo", ReplyAction="http://tempuri.org/IService/GetPublicInfoResponse")]
        string GetPublicInfo(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GetSOSaleDetail", ReplyAction="http://tempuri.org/IService/GetSOSaleDetailResponse")]
        string GetSOSaleDetail(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GetSOSaleMaster", ReplyAction="http://tempuri.org/IService/GetSOSaleMasterResponse")]
        string GetSOSaleMaster(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GetSOSaleQty", ReplyAction="http://tempuri.org/IService/GetSOSaleQtyResponse")]
        string GetSOSaleQty(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GetSelItemInfo", ReplyAction="http://tempuri.org/IService/GetSelItemInfoResponse")]
        string GetSelItemInfo(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GetSelItemInfoQty", ReplyAction="http://tempuri.org/IService/GetSelItemInfoQtyResponse")]
        string GetSelItemInfoQty(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GetStoreGive", ReplyAction="http://tempuri.org/IService/GetStoreGiveResponse")]
        string GetStoreGive(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GetStoreRequstDetail", ReplyAction="http://tempuri.org/IService/GetStoreRequstDetailResponse")]
        string GetStoreRequstDetail(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GetStoreRequstMaster", ReplyAction="http://tempuri.org/IService/GetStoreRequstMasterResponse")]
        string GetStoreRequstMaster(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GetStoreRequstQty", ReplyAction="http://tempuri.org/IService/GetStoreRequstQtyResponse")]
        string GetStoreRequstQty(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GetUpdateFileZip", ReplyAction="http://tempuri.org/IService/GetUpdateFileZipResponse")]
        string GetUpdateFileZip(string json);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GetUpdateFiles", ReplyAction="http://tempuri.org/IService/GetUpdateFilesResponse")]
        string GetUpdateFiles(string ver);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GetViprecharge", ReplyAction="http://tempuri.org/IService/GetViprechargeResponse")]
        string GetViprecharge(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GetZPOrderDetail", ReplyAction="http://tempuri.org/IService/GetZPOrderDetailResponse")]
        string GetZPOrderDetail(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GetZPOrderMaster", ReplyAction="http://tempuri.org/IService/GetZPOrderMasterResponse")]
        string GetZPOrderMaster(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GetZPOrderQty", ReplyAction="http://tempuri.org/IService/GetZPOrderQtyResponse")]
        string GetZPOrderQty(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/IsDownData", ReplyAction="http://tempuri.org/IService/IsDownDataResponse")]
        string IsDownData(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/LabNewPrintDel", ReplyAction="http://tempuri.org/IService/LabNewPrintDelResponse")]
        string LabNewPrintDel(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/LabNewPrintQuery", ReplyAction="http://tempuri.org/IService/LabNewPrintQueryResponse")]
        string LabNewPrintQuery(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/LabNewPrintUp", ReplyAction="http://tempuri.org/IService/LabNewPrintUpResponse")]
        string LabNewPrintUp(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/Login", ReplyAction="http://tempuri.org/IService/LoginResponse")]
        string Login(string json, string md5, string Key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/NewItemInfo", ReplyAction="http://tempuri.org/IService/NewItemInfoResponse")]
        string NewItemInfo(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/NewVipInfo", ReplyAction="http://tempuri.org/IService/NewVipInfoResponse")]
        string NewVipInfo(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/SaveScoreExchange", ReplyAction="http://tempuri.org/IService/SaveScoreExchangeResponse")]
        string SaveScoreExchange(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/SelectStock", ReplyAction="http://tempuri.org/IService/SelectStockResponse")]
        string SelectStock(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/SelectStockNumFZ", ReplyAction="http://tempuri.org/IService/SelectStockNumFZResponse")]
        string SelectStockNumFZ(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/SelectStockNowNumFZ", ReplyAction="http://tempuri.org/IService/SelectStockNowNumFZResponse")]
        string SelectStockNowNumFZ(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/SelectStockNum", ReplyAction="http://tempuri.org/IService/SelectStockNumResponse")]
        string SelectStockNum(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/SelectStockNumS", ReplyAction="http://tempuri.org/IService/SelectStockNumSResponse")]
        string SelectStockNumS(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/SelectVipInfo", ReplyAction="http://tempuri.org/IService/SelectVipInfoResponse")]
        string SelectVipInfo(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/Test", ReplyAction="http://tempuri.org/IService/TestResponse")]
        string Test();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/UpCheckData", ReplyAction="http://tempuri.org/IService/UpCheckDataResponse")]
        string UpCheckData(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/UpdataInfo", ReplyAction="http://tempuri.org/IService/UpdataInfoResponse")]
        string UpdataInfo(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/UpdateVipInfo", ReplyAction="http://tempuri.org/IService/UpdateVipInfoResponse")]
        string UpdateVipInfo(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/UploadPrintModeToServer", ReplyAction="http://tempuri.org/IService/UploadPrintModeToServerResponse")]
        string UploadPrintModeToServer(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/VipExistCardNo", ReplyAction="http://tempuri.org/IService/VipExistCardNoResponse")]
        string VipExistCardNo(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/VipSoreExChange", ReplyAction="http://tempuri.org/IService/VipSoreExChangeResponse")]
        string VipSoreExChange(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/Viprecharge", ReplyAction="http://tempuri.org/IService/ViprechargeResponse")]
        string Viprecharge(string json, string md5, string key);
    }
}
