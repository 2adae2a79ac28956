namespace MILELOR.Cloud.POS.Transfer.posSvr {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="posSvr.IService")]
    public interface IService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/BigDataDownLoad", ReplyAction="http://tempuri.org/IService/BigDataDownLoadResponse")]
        string BigDataDownLoad(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/CheckBigDataDownLoad", ReplyAction="http://tempuri.org/IService/CheckBigDataDownLoadResponse")]
        string CheckBigDataDownLoad(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/DeleteImages", ReplyAction="http://tempuri.org/IService/DeleteImagesResponse")]
        string DeleteImages(string path);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/DeleteItemFile", ReplyAction="http://tempuri.org/IService/DeleteItemFileResponse")]
        string DeleteItemFile(string path);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/DownLoadDataPage", ReplyAction="http://tempuri.org/IService/DownLoadDataPageResponse")]
        string DownLoadDataPage(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/DownLoadImages", ReplyAction="http://tempuri.org/IService/DownLoadImagesResponse")]
        string DownLoadImages(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/DownLoadItem", ReplyAction="http://tempuri.org/IService/DownLoadItemResponse")]
        string DownLoadItem(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GetBigPic", ReplyAction="http://tempuri.org/IService/GetBigPicResponse")]
        string GetBigPic(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GetFreeNO", ReplyAction="http://tempuri.org/IService/GetFreeNOResponse")]
        string GetFreeNO(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GetGiftLst", ReplyAction="http://tempuri.org/IService/GetGiftLstResponse")]
        string GetGiftLst(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GetJhNo", ReplyAction="http://tempuri.org/IService/GetJhNoResponse")]
        string GetJhNo(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GetMaxSheetNO", ReplyAction="http://tempuri.org/IService/GetMaxSheetNOResponse")]
        string GetMaxSheetNO(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GetPublicInfo", ReplyAction="http://tempuri.org/IService/GetPublicInfoResponse")]
        string GetPublicInfo(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/IsDownData", ReplyAction="http://tempuri.org/IService/IsDownDataResponse")]
        string IsDownData(string json, string md5, string key);
        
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
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/SelectStockNum", ReplyAction="http://tempuri.org/IService/SelectStockNumResponse")]
        string SelectStockNum(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/SelectStockNumS", ReplyAction="http://tempuri.org/IService/SelectStockNumSResponse")]
        string SelectStockNumS(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/SelectVipInfo", ReplyAction="http://tempuri.org/IService/SelectVipInfoResponse")]
        string SelectVipInfo(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/UpdateVipInfo", ReplyAction="http://tempuri.org/IService/UpdateVipInfoResponse")]
        string UpdateVipInfo(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/VipExistCardNo", ReplyAction="http://tempuri.org/IService/VipExistCardNoResponse")]
        string VipExistCardNo(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/VipSoreExChange", ReplyAction="http://tempuri.org/IService/VipSoreExChangeResponse")]
        string VipSoreExChange(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/Viprecharge", ReplyAction="http://tempuri.org/IService/ViprechargeResponse")]
        string Viprecharge(string json, string md5, string key);
    }
}
