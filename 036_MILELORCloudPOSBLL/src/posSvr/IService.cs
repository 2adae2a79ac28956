namespace MILELOR.Cloud.POS.BLL.posSvr {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="posSvr.IService")]
    public interface IService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/VipExistMobile", ReplyAction="http://tempuri.org/IService/VipExistMobileResponse")]
        string VipExistMobile(string json, string md5, string key);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GetSOSaleQty", ReplyAction="http://tempuri.org/IService/GetSOSaleQtyResponse")]
        string GetSOSaleQty(string json, string md5, string key);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GetSOSaleMaster", ReplyAction="http://tempuri.org/IService/GetSOSaleMasterResponse")]
        string GetSOSaleMaster(string json, string md5, string key);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GetSOSaleDetail", ReplyAction="http://tempuri.org/IService/GetSOSaleDetailResponse")]
        string GetSOSaleDetail(string json, string md5, string key);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GetVipGiftList", ReplyAction="http://tempuri.org/IService/GetVipGiftListResponse")]
        string GetVipGiftList(string json, string md5, string key);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GetVipGiftUseBranchList", ReplyAction="http://tempuri.org/IService/GetVipGiftUseBranchListResponse")]
        string GetVipGiftUseBranchList(string json, string md5, string key);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GetNzSourNo", ReplyAction="http://tempuri.org/IService/GetNzSourNoResponse")]
        string GetNzSourNo(string json, string md5, string key);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/AddNzSourNo", ReplyAction="http://tempuri.org/IService/AddNzSourNoResponse")]
        string AddNzSourNo(string json, string md5, string key);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/ExistsItemFromNZNO", ReplyAction="http://tempuri.org/IService/ExistsItemFromNZNOResponse")]
        string ExistsItemFromNZNO(string json, string md5, string key);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GetItemInfoFromNZ", ReplyAction="http://tempuri.org/IService/GetItemInfoFromNZResponse")]
        string GetItemInfoFromNZ(string json, string md5, string key);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/CashierPayout", ReplyAction="http://tempuri.org/IService/CashierPayoutResponse")]
        string CashierPayout(string json, string md5, string key);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GetOSSAddress", ReplyAction="http://tempuri.org/IService/GetOSSAddressResponse")]
        string GetOSSAddress(string softid);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/DealPosMasterQuery", ReplyAction="http://tempuri.org/IService/DealPosMasterQueryResponse")]
        string DealPosMasterQuery(string json, string md5, string key);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GetInvoiceLoginInfo", ReplyAction="http://tempuri.org/IService/GetInvoiceLoginInfoResponse")]
        string GetInvoiceLoginInfo(string json, string md5, string key);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GetLastSaleMaster", ReplyAction="http://tempuri.org/IService/GetLastSaleMasterResponse")]
        string GetLastSaleMaster(string json, string md5, string key);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/CkeckOutExchangeItem", ReplyAction="http://tempuri.org/IService/CkeckOutExchangeItemResponse")]
        string CkeckOutExchangeItem(string json, string md5, string key);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GetExchangeMaster", ReplyAction="http://tempuri.org/IService/GetExchangeMasterResponse")]
        string GetExchangeMaster(string json, string md5, string key);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GetExchangeDetail", ReplyAction="http://tempuri.org/IService/GetExchangeDetailResponse")]
        string GetExchangeDetail(string json, string md5, string key);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/LabNewPrintUp", ReplyAction="http://tempuri.org/IService/LabNewPrintUpResponse")]
        string LabNewPrintUp(string json, string md5, string key);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/LabNewPrintQuery", ReplyAction="http://tempuri.org/IService/LabNewPrintQueryResponse")]
        string LabNewPrintQuery(string json, string md5, string key);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/LabNewPrintDel", ReplyAction="http://tempuri.org/IService/LabNewPrintDelResponse")]
        string LabNewPrintDel(string json, string md5, string key);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/SendHttpGet", ReplyAction="http://tempuri.org/IService/SendHttpGetResponse")]
        string SendHttpGet(string httpUrl, string verifyDTO);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/SendHttpPost", ReplyAction="http://tempuri.org/IService/SendHttpPostResponse")]
        string SendHttpPost(string httpUrl, string verifyDTO, string body);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/UploadPrintModeToServer", ReplyAction="http://tempuri.org/IService/UploadPrintModeToServerResponse")]
        string UploadPrintModeToServer(string json, string md5, string key);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/DownloadPrintModeToServer", ReplyAction="http://tempuri.org/IService/DownloadPrintModeToServerResponse")]
        string DownloadPrintModeToServer(string json, string md5, string key);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/SendMsg", ReplyAction="http://tempuri.org/IService/SendMsgResponse")]
        string SendMsg(string json, string md5, string key);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/SelectVpayVip", ReplyAction="http://tempuri.org/IService/SelectVpayVipResponse")]
        string SelectVpayVip(string json, string md5, string key);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/VpayNewVip", ReplyAction="http://tempuri.org/IService/VpayNewVipResponse")]
        string VpayNewVip(string json, string md5, string key);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GetUnsettledVipDebt", ReplyAction="http://tempuri.org/IService/GetUnsettledVipDebtResponse")]
        string GetUnsettledVipDebt(string json, string md5, string key);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GetPrSheet", ReplyAction="http://tempuri.org/IService/GetPrSheetResponse")]
        string GetPrSheet(string json, string md5, string key);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GetPrData", ReplyAction="http://tempuri.org/IService/GetPrDataResponse")]
        string GetPrData(string json, string md5, string key);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GetPosInfo", ReplyAction="http://tempuri.org/IService/GetPosInfoResponse")]
        string GetPosInfo(string json, string md5, string key);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GetDayPay", ReplyAction="http://tempuri.org/IService/GetDayPayResponse")]
        string GetDayPay(string json, string md5, string key);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/AddPr", ReplyAction="http://tempuri.org/IService/AddPrResponse")]
        string AddPr(string json, string md5, string key);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GetDataClearFlow", ReplyAction="http://tempuri.org/IService/GetDataClearFlowResponse")]
        string GetDataClearFlow(string json, string md5, string key);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/SelectPoMaster", ReplyAction="http://tempuri.org/IService/SelectPoMasterResponse")]
        string SelectPoMaster(string json, string md5, string key);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/SelectPoDetail", ReplyAction="http://tempuri.org/IService/SelectPoDetailResponse")]
        string SelectPoDetail(string json, string md5, string key);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/SelectPoDetailmore", ReplyAction="http://tempuri.org/IService/SelectPoDetailmoreResponse")]
        string SelectPoDetailmore(string json, string md5, string key);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/SelectRoMaster", ReplyAction="http://tempuri.org/IService/SelectRoMasterResponse")]
        string SelectRoMaster(string json, string md5, string key);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/SelectRoDetail", ReplyAction="http://tempuri.org/IService/SelectRoDetailResponse")]
        string SelectRoDetail(string json, string md5, string key);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/SelectRoDetailmore", ReplyAction="http://tempuri.org/IService/SelectRoDetailmoreResponse")]
        string SelectRoDetailmore(string json, string md5, string key);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/AddPI", ReplyAction="http://tempuri.org/IService/AddPIResponse")]
        string AddPI(string json, string md5, string key);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GetPIPri", ReplyAction="http://tempuri.org/IService/GetPIPriResponse")]
        string GetPIPri(string json, string md5, string key);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/AddRO", ReplyAction="http://tempuri.org/IService/AddROResponse")]
        string AddRO(string json, string md5, string key);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GetRODetail", ReplyAction="http://tempuri.org/IService/GetRODetailResponse")]
        string GetRODetail(string json, string md5, string key);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GetSupBranch", ReplyAction="http://tempuri.org/IService/GetSupBranchResponse")]
        string GetSupBranch(string json, string md5, string key);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GetZKMInfo", ReplyAction="http://tempuri.org/IService/GetZKMInfoResponse")]
        string GetZKMInfo(string json, string md5, string key);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GetZKMLst", ReplyAction="http://tempuri.org/IService/GetZKMLstResponse")]
        string GetZKMLst(string json, string md5, string key);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/UpdatePrintNum", ReplyAction="http://tempuri.org/IService/UpdatePrintNumResponse")]
        string UpdatePrintNum(string json, string md5, string key);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/SaveScoreExchangeNew", ReplyAction="http://tempuri.org/IService/SaveScoreExchangeNewResponse")]
        string SaveScoreExchangeNew(string json, string md5, string key);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/WshopScoreExchange", ReplyAction="http://tempuri.org/IService/WshopScoreExchangeResponse")]
        string WshopScoreExchange(string json, string md5, string key);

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

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/DownCheckDataQty", ReplyAction="http://tempuri.org/IService/DownCheckDataQtyResponse")]
        string DownCheckDataQty(string json, string md5, string key);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/DownCheckDataFZQty", ReplyAction="http://tempuri.org/IService/DownCheckDataFZQtyResponse")]
        string DownCheckDataFZQty(string json, string md5, string key);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GetItemColorCm", ReplyAction="http://tempuri.org/IService/GetItemColorCmResponse")]
        string GetItemColorCm(string json, string md5, string key);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GetVipStoragelist", ReplyAction="http://tempuri.org/IService/GetVipStoragelistResponse")]
        string GetVipStoragelist(string json, string md5, string key);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/VipStoreageIns", ReplyAction="http://tempuri.org/IService/VipStoreageInsResponse")]
        string VipStoreageIns(string json, string md5, string key);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/VipStoreageInsAddSaleMan", ReplyAction="http://tempuri.org/IService/VipStoreageInsAddSaleManResponse")]
        string VipStoreageInsAddSaleMan(string json, string md5, string key);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/VipStoreageOut", ReplyAction="http://tempuri.org/IService/VipStoreageOutResponse")]
        string VipStoreageOut(string json, string md5, string key);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/VipStoreageOutAddSaleMan", ReplyAction="http://tempuri.org/IService/VipStoreageOutAddSaleManResponse")]
        string VipStoreageOutAddSaleMan(string json, string md5, string key);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/SelectVipInsNum", ReplyAction="http://tempuri.org/IService/SelectVipInsNumResponse")]
        string SelectVipInsNum(string json, string md5, string key);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/SelectVipInsNums", ReplyAction="http://tempuri.org/IService/SelectVipInsNumsResponse")]
        string SelectVipInsNums(string json, string md5, string key);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GetGiftTokenList", ReplyAction="http://tempuri.org/IService/GetGiftTokenListResponse")]
        string GetGiftTokenList(string json, string md5, string key);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GetVipcpTypeItemCls", ReplyAction="http://tempuri.org/IService/GetVipcpTypeItemClsResponse")]
        string GetVipcpTypeItemCls(string json, string md5, string key);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/UpdateTokenInfo", ReplyAction="http://tempuri.org/IService/UpdateTokenInfoResponse")]
        string UpdateTokenInfo(string json, string md5, string key);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/SelectVipDebt", ReplyAction="http://tempuri.org/IService/SelectVipDebtResponse")]
        string SelectVipDebt(string json, string md5, string key);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/VipRePayment", ReplyAction="http://tempuri.org/IService/VipRePaymentResponse")]
        string VipRePayment(string json, string md5, string key);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GetVipDebt", ReplyAction="http://tempuri.org/IService/GetVipDebtResponse")]
        string GetVipDebt(string json, string md5, string key);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/vipRePay", ReplyAction="http://tempuri.org/IService/vipRePayResponse")]
        string vipRePay(string json, string md5, string key);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/DownloadSetup", ReplyAction="http://tempuri.org/IService/DownloadSetupResponse")]
        string DownloadSetup(string json, string md5, string key);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/DownloadShut", ReplyAction="http://tempuri.org/IService/DownloadShutResponse")]
        string DownloadShut(string json, string md5, string key);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/UploadSetup", ReplyAction="http://tempuri.org/IService/UploadSetupResponse")]
        string UploadSetup(string json, string md5, string key);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GetDInStoreMaster", ReplyAction="http://tempuri.org/IService/GetDInStoreMasterResponse")]
        string GetDInStoreMaster(string json, string md5, string key);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GetDInStoreDetail", ReplyAction="http://tempuri.org/IService/GetDInStoreDetailResponse")]
        string GetDInStoreDetail(string json, string md5, string key);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GetDOutStoreMaster", ReplyAction="http://tempuri.org/IService/GetDOutStoreMasterResponse")]
        string GetDOutStoreMaster(string json, string md5, string key);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GetDOutStoreDetail", ReplyAction="http://tempuri.org/IService/GetDOutStoreDetailResponse")]
        string GetDOutStoreDetail(string json, string md5, string key);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GetDOutstoreQty", ReplyAction="http://tempuri.org/IService/GetDOutstoreQtyResponse")]
        string GetDOutstoreQty(string json, string md5, string key);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/UpdataFarmPic", ReplyAction="http://tempuri.org/IService/UpdataFarmPicResponse")]
        string UpdataFarmPic(string json, string md5, string key);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/UpdataOrderInfo", ReplyAction="http://tempuri.org/IService/UpdataOrderInfoResponse")]
        string UpdataOrderInfo(string json, string md5, string key);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/SelectPosOrderInfo", ReplyAction="http://tempuri.org/IService/SelectPosOrderInfoResponse")]
        string SelectPosOrderInfo(string json, string md5, string key);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/SelectOrderAmt", ReplyAction="http://tempuri.org/IService/SelectOrderAmtResponse")]
        string SelectOrderAmt(string json, string md5, string key);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/SelectPosOrderAmt", ReplyAction="http://tempuri.org/IService/SelectPosOrderAmtResponse")]
        string SelectPosOrderAmt(string json, string md5, string key);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/UpPosOrderInfo", ReplyAction="http://tempuri.org/IService/UpPosOrderInfoResponse")]
        string UpPosOrderInfo(string json, string md5, string key);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GetDInStoreQty", ReplyAction="http://tempuri.org/IService/GetDInStoreQtyResponse")]
        string GetDInStoreQty(string json, string md5, string key);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GetInStoreQty", ReplyAction="http://tempuri.org/IService/GetInStoreQtyResponse")]
        string GetInStoreQty(string json, string md5, string key);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GetZPOrderMaster", ReplyAction="http://tempuri.org/IService/GetZPOrderMasterResponse")]
        string GetZPOrderMaster(string json, string md5, string key);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GetZPOrderDetail", ReplyAction="http://tempuri.org/IService/GetZPOrderDetailResponse")]
        string GetZPOrderDetail(string json, string md5, string key);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GetZPOrderQty", ReplyAction="http://tempuri.org/IService/GetZPOrderQtyResponse")]
        string GetZPOrderQty(string json, string md5, string key);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GetStoreRequstQty", ReplyAction="http://tempuri.org/IService/GetStoreRequstQtyResponse")]
        string GetStoreRequstQty(string json, string md5, string key);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GetSelItemInfo", ReplyAction="http://tempuri.org/IService/GetSelItemInfoResponse")]
        string GetSelItemInfo(string json, string md5, string key);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GetSelItemInfoQty", ReplyAction="http://tempuri.org/IService/GetSelItemInfoQtyResponse")]
        string GetSelItemInfoQty(string json, string md5, string key);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/VipUpdataInfo", ReplyAction="http://tempuri.org/IService/VipUpdataInfoResponse")]
        string VipUpdataInfo(string json, string md5, string key);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/VipUpdataInfoNew", ReplyAction="http://tempuri.org/IService/VipUpdataInfoNewResponse")]
        string VipUpdataInfoNew(string json, string md5, string key);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/IntegralChangeRetu", ReplyAction="http://tempuri.org/IService/IntegralChangeRetuResponse")]
        string IntegralChangeRetu(string json, string md5, string key);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/UpdatePwd", ReplyAction="http://tempuri.org/IService/UpdatePwdResponse")]
        string UpdatePwd(string json, string md5, string key);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/SelectStockNowNumFZ", ReplyAction="http://tempuri.org/IService/SelectStockNowNumFZResponse")]
        string SelectStockNowNumFZ(string json, string md5, string key);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/DownLoadItem", ReplyAction="http://tempuri.org/IService/DownLoadItemResponse")]
        string DownLoadItem(string json, string md5, string key);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/CheckBigDataDownLoad", ReplyAction="http://tempuri.org/IService/CheckBigDataDownLoadResponse")]
        string CheckBigDataDownLoad(string json, string md5, string key);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/BigDataDownLoad", ReplyAction="http://tempuri.org/IService/BigDataDownLoadResponse")]
        string BigDataDownLoad(string json, string md5, string key);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/DeleteItemFile", ReplyAction="http://tempuri.org/IService/DeleteItemFileResponse")]
        string DeleteItemFile(string path);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/UploadLogPosver", ReplyAction="http://tempuri.org/IService/UploadLogPosverResponse")]
        string UploadLogPosver(string json, string md5, string key);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/SupplementMagVipCardNo", ReplyAction="http://tempuri.org/IService/SupplementMagVipCardNoResponse")]
        string SupplementMagVipCardNo(string json, string md5, string key);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/StopMagVipCardNo", ReplyAction="http://tempuri.org/IService/StopMagVipCardNoResponse")]
        string StopMagVipCardNo(string json, string md5, string key);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/SelectStockNew2", ReplyAction="http://tempuri.org/IService/SelectStockNew2Response")]
        string SelectStockNew2(string json, string md5, string key);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/SelectStockFZNew", ReplyAction="http://tempuri.org/IService/SelectStockFZNewResponse")]
        string SelectStockFZNew(string json, string md5, string key);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/SelectStockValidDate", ReplyAction="http://tempuri.org/IService/SelectStockValidDateResponse")]
        string SelectStockValidDate(string json, string md5, string key);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GetPmMaster", ReplyAction="http://tempuri.org/IService/GetPmMasterResponse")]
        string GetPmMaster(string json, string md5, string key);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GetPmDetail", ReplyAction="http://tempuri.org/IService/GetPmDetailResponse")]
        string GetPmDetail(string json, string md5, string key);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/SavePmPriceMaster", ReplyAction="http://tempuri.org/IService/SavePmPriceMasterResponse")]
        string SavePmPriceMaster(string json, string md5, string key);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/DeletePmMaster", ReplyAction="http://tempuri.org/IService/DeletePmMasterResponse")]
        string DeletePmMaster(string json, string md5, string key);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/ApprovePmMaster", ReplyAction="http://tempuri.org/IService/ApprovePmMasterResponse")]
        string ApprovePmMaster(string json, string md5, string key);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/SelectNoTokenList", ReplyAction="http://tempuri.org/IService/SelectNoTokenListResponse")]
        string SelectNoTokenList(string json, string md5, string key);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/SelectVipBranchLimit", ReplyAction="http://tempuri.org/IService/SelectVipBranchLimitResponse")]
        string SelectVipBranchLimit(string json, string md5, string key);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GetDingHuoOrderNum", ReplyAction="http://tempuri.org/IService/GetDingHuoOrderNumResponse")]
        string GetDingHuoOrderNum(string json, string md5, string key);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/DTLogin", ReplyAction="http://tempuri.org/IService/DTLoginResponse")]
        string DTLogin(string json, string md5, string key);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/DTGetJH", ReplyAction="http://tempuri.org/IService/DTGetJHResponse")]
        string DTGetJH(string json, string md5, string key);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/DTGetHomeInfo", ReplyAction="http://tempuri.org/IService/DTGetHomeInfoResponse")]
        string DTGetHomeInfo(string json, string md5, string key);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/DTUpBwPay", ReplyAction="http://tempuri.org/IService/DTUpBwPayResponse")]
        string DTUpBwPay(string json, string md5, string key);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/ApproveSheet", ReplyAction="http://tempuri.org/IService/ApproveSheetResponse")]
        string ApproveSheet(string json, string md5, string key);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/SelectPiMaster", ReplyAction="http://tempuri.org/IService/SelectPiMasterResponse")]
        string SelectPiMaster(string json, string md5, string key);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/SelectPiDetail", ReplyAction="http://tempuri.org/IService/SelectPiDetailResponse")]
        string SelectPiDetail(string json, string md5, string key);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/SelectPiDetailNew", ReplyAction="http://tempuri.org/IService/SelectPiDetailNewResponse")]
        string SelectPiDetailNew(string json, string md5, string key);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/SelectPdMaster", ReplyAction="http://tempuri.org/IService/SelectPdMasterResponse")]
        string SelectPdMaster(string json, string md5, string key);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/SelectPdDetail", ReplyAction="http://tempuri.org/IService/SelectPdDetailResponse")]
        string SelectPdDetail(string json, string md5, string key);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/UpdateItemInfo", ReplyAction="http://tempuri.org/IService/UpdateItemInfoResponse")]
        string UpdateItemInfo(string json, string md5, string key);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/UpOperPwd", ReplyAction="http://tempuri.org/IService/UpOperPwdResponse")]
        string UpOperPwd(string json, string md5, string key);
        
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
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GetExisitDeal", ReplyAction="http://tempuri.org/IService/GetExisitDealResponse")]
        string GetExisitDeal(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/IsExistSaleSheetNo", ReplyAction="http://tempuri.org/IService/IsExistSaleSheetNoResponse")]
        string IsExistSaleSheetNo(string json, string md5, string key);
        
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

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/UpdataInfoNew", ReplyAction="http://tempuri.org/IService/UpdataInfoNewResponse")]
        string UpdataInfoNew(string json, string md5, string key);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/IsDataClear", ReplyAction="http://tempuri.org/IService/IsDataClearResponse")]
        string IsDataClear(string json, string md5, string key);
        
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
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GetStockValidDate", ReplyAction="http://tempuri.org/IService/GetStockValidDateResponse")]
        string GetStockValidDate(string json, string md5, string key);
        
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
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GetVipGiveList", ReplyAction="http://tempuri.org/IService/GetVipGiveListResponse")]
        string GetVipGiveList(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GetViprecharge", ReplyAction="http://tempuri.org/IService/GetViprechargeResponse")]
        string GetViprecharge(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GetInStoreMaster", ReplyAction="http://tempuri.org/IService/GetInStoreMasterResponse")]
        string GetInStoreMaster(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GetInStoreDetail", ReplyAction="http://tempuri.org/IService/GetInStoreDetailResponse")]
        string GetInStoreDetail(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/DelGuaDan", ReplyAction="http://tempuri.org/IService/DelGuaDanResponse")]
        string DelGuaDan(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GetSaleMasterLst", ReplyAction="http://tempuri.org/IService/GetSaleMasterLstResponse")]
        string GetSaleMasterLst(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GetVpaySheet", ReplyAction="http://tempuri.org/IService/GetVpaySheetResponse")]
        string GetVpaySheet(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/AddVpaySheet", ReplyAction="http://tempuri.org/IService/AddVpaySheetResponse")]
        string AddVpaySheet(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/DeleteVpaySheet", ReplyAction="http://tempuri.org/IService/DeleteVpaySheetResponse")]
        string DeleteVpaySheet(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GetSaleMasterList", ReplyAction="http://tempuri.org/IService/GetSaleMasterListResponse")]
        string GetSaleMasterList(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GetRetMasterList", ReplyAction="http://tempuri.org/IService/GetRetMasterListResponse")]
        string GetRetMasterList(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GetGuaDanMasterList", ReplyAction="http://tempuri.org/IService/GetGuaDanMasterListResponse")]
        string GetGuaDanMasterList(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GetGuaDanDetailLst", ReplyAction="http://tempuri.org/IService/GetGuaDanDetailLstResponse")]
        string GetGuaDanDetailLst(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GetSaleDetailLst", ReplyAction="http://tempuri.org/IService/GetSaleDetailLstResponse")]
        string GetSaleDetailLst(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GetSaleDetailNew", ReplyAction="http://tempuri.org/IService/GetSaleDetailNewResponse")]
        string GetSaleDetailNew(string json, string md5, string key);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GetSalePayLst", ReplyAction="http://tempuri.org/IService/GetSalePayLstResponse")]
        string GetSalePayLst(string json, string md5, string key);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GetWshopSaleMasterLst", ReplyAction="http://tempuri.org/IService/GetWshopSaleMasterLstResponse")]
        string GetWshopSaleMasterLst(string json, string md5, string key);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GetWshopSaleDetailLst", ReplyAction="http://tempuri.org/IService/GetWshopSaleDetailLstResponse")]
        string GetWshopSaleDetailLst(string json, string md5, string key);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GetWshopSalePayLst", ReplyAction="http://tempuri.org/IService/GetWshopSalePayLstResponse")]
        string GetWshopSalePayLst(string json, string md5, string key);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/UpdateWshopSalePayList", ReplyAction="http://tempuri.org/IService/UpdateWshopSalePayListResponse")]
        string UpdateWshopSalePayList(string json, string md5, string key);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/SetWshopOrderStatus", ReplyAction="http://tempuri.org/IService/SetWshopOrderStatusResponse")]
        string SetWshopOrderStatus(string json, string md5, string key);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/WshopHandUpRefund", ReplyAction="http://tempuri.org/IService/WshopHandUpRefundResponse")]
        string WshopHandUpRefund(string json, string md5, string key);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/WshopRefundPay", ReplyAction="http://tempuri.org/IService/WshopRefundPayResponse")]
        string WshopRefundPay(string json, string md5, string key);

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
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GetVipRetuAmtList", ReplyAction="http://tempuri.org/IService/GetVipRetuAmtListResponse")]
        string GetVipRetuAmtList(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GetPosVer", ReplyAction="http://tempuri.org/IService/GetPosVerResponse")]
        string GetPosVer(string sProName);
        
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

    }
}
