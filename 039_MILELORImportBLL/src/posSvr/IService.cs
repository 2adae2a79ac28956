namespace MILELOR.Import.BLL.posSvr {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="posSvr.IService")]
    public interface IService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/CYAlirecharge", ReplyAction="http://tempuri.org/IService/CYAlirechargeResponse")]
        string CYAlirecharge(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/CYWeiXinrecharge", ReplyAction="http://tempuri.org/IService/CYWeiXinrechargeResponse")]
        string CYWeiXinrecharge(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GetVipFlow", ReplyAction="http://tempuri.org/IService/GetVipFlowResponse")]
        string GetVipFlow(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GetDeal", ReplyAction="http://tempuri.org/IService/GetDealResponse")]
        string GetDeal(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GetDealFlow", ReplyAction="http://tempuri.org/IService/GetDealFlowResponse")]
        string GetDealFlow(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/SelectStockNumFZ", ReplyAction="http://tempuri.org/IService/SelectStockNumFZResponse")]
        string SelectStockNumFZ(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/SelectStockFZ", ReplyAction="http://tempuri.org/IService/SelectStockFZResponse")]
        string SelectStockFZ(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/SelectStockNumNew", ReplyAction="http://tempuri.org/IService/SelectStockNumNewResponse")]
        string SelectStockNumNew(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/SelectStockNew", ReplyAction="http://tempuri.org/IService/SelectStockNewResponse")]
        string SelectStockNew(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GetVipFlowNew", ReplyAction="http://tempuri.org/IService/GetVipFlowNewResponse")]
        string GetVipFlowNew(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/SaveScoreExchangeNew", ReplyAction="http://tempuri.org/IService/SaveScoreExchangeNewResponse")]
        string SaveScoreExchangeNew(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/StopVipCardNo", ReplyAction="http://tempuri.org/IService/StopVipCardNoResponse")]
        string StopVipCardNo(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/SupplementVipCardNo", ReplyAction="http://tempuri.org/IService/SupplementVipCardNoResponse")]
        string SupplementVipCardNo(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/WriteVipFlow", ReplyAction="http://tempuri.org/IService/WriteVipFlowResponse")]
        string WriteVipFlow(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GetVipFlowCount", ReplyAction="http://tempuri.org/IService/GetVipFlowCountResponse")]
        string GetVipFlowCount(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GetStoreRequstMaster", ReplyAction="http://tempuri.org/IService/GetStoreRequstMasterResponse")]
        string GetStoreRequstMaster(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GetStoreRequstDetail", ReplyAction="http://tempuri.org/IService/GetStoreRequstDetailResponse")]
        string GetStoreRequstDetail(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/DownLoadImages", ReplyAction="http://tempuri.org/IService/DownLoadImagesResponse")]
        string DownLoadImages(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/DeleteImages", ReplyAction="http://tempuri.org/IService/DeleteImagesResponse")]
        string DeleteImages(string path);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/DownCheckDataFZ", ReplyAction="http://tempuri.org/IService/DownCheckDataFZResponse")]
        string DownCheckDataFZ(string json, string md5, string key);
        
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
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/SysUserStatistic", ReplyAction="http://tempuri.org/IService/SysUserStatisticResponse")]
        string SysUserStatistic(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GetVipRetuAmt", ReplyAction="http://tempuri.org/IService/GetVipRetuAmtResponse")]
        string GetVipRetuAmt(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GetVipRetuJF", ReplyAction="http://tempuri.org/IService/GetVipRetuJFResponse")]
        string GetVipRetuJF(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/IntegralChangeCash", ReplyAction="http://tempuri.org/IService/IntegralChangeCashResponse")]
        string IntegralChangeCash(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GetPosVer", ReplyAction="http://tempuri.org/IService/GetPosVerResponse")]
        string GetPosVer(string sProName);
        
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
