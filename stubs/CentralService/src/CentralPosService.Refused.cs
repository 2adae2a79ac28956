// The operations of 036's posSvr.IService that no job of the programs calls on this replacement (and the licence,
// grant and registration requests, which it never serves): each answers a Result with bResult false naming the
// operation, as a refused request does, so that the caller reports it instead of taking it as done.
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;

namespace CentralService
{
    public partial class CentralPosService
    {
        private static string Refuse(string operation)
        {
            return JsonHelp.ToJson(new Result { bResult = false, errMsg = "中心服务不提供此功能：" + operation });
        }

        /// <summary>A one-way upload of web data that no job sends; nothing is kept.</summary>
        public void UpWebInfo(string json, string md5, string Key) { }
        public string VipExistMobile(string json, string md5, string key) { return Refuse("VipExistMobile"); }
        public string GetSOSaleQty(string json, string md5, string key) { return Refuse("GetSOSaleQty"); }
        public string GetSOSaleMaster(string json, string md5, string key) { return Refuse("GetSOSaleMaster"); }
        public string GetSOSaleDetail(string json, string md5, string key) { return Refuse("GetSOSaleDetail"); }
        public string GetVipGiftList(string json, string md5, string key) { return Refuse("GetVipGiftList"); }
        public string GetVipGiftUseBranchList(string json, string md5, string key) { return Refuse("GetVipGiftUseBranchList"); }
        public string GetNzSourNo(string json, string md5, string key) { return Refuse("GetNzSourNo"); }
        public string AddNzSourNo(string json, string md5, string key) { return Refuse("AddNzSourNo"); }
        public string ExistsItemFromNZNO(string json, string md5, string key) { return Refuse("ExistsItemFromNZNO"); }
        public string GetItemInfoFromNZ(string json, string md5, string key) { return Refuse("GetItemInfoFromNZ"); }
        public string CashierPayout(string json, string md5, string key) { return Refuse("CashierPayout"); }
        public string GetOSSAddress(string softid) { return Refuse("GetOSSAddress"); }
        public string DealPosMasterQuery(string json, string md5, string key) { return Refuse("DealPosMasterQuery"); }
        public string GetInvoiceLoginInfo(string json, string md5, string key) { return Refuse("GetInvoiceLoginInfo"); }
        public string GetLastSaleMaster(string json, string md5, string key) { return Refuse("GetLastSaleMaster"); }
        public string CkeckOutExchangeItem(string json, string md5, string key) { return Refuse("CkeckOutExchangeItem"); }
        public string GetExchangeMaster(string json, string md5, string key) { return Refuse("GetExchangeMaster"); }
        public string GetExchangeDetail(string json, string md5, string key) { return Refuse("GetExchangeDetail"); }
        public string SendHttpGet(string httpUrl, string verifyDTO) { return Refuse("SendHttpGet"); }
        public string SendHttpPost(string httpUrl, string verifyDTO, string body) { return Refuse("SendHttpPost"); }
        public string SendMsg(string json, string md5, string key) { return Refuse("SendMsg"); }
        public string SelectVpayVip(string json, string md5, string key) { return Refuse("SelectVpayVip"); }
        public string VpayNewVip(string json, string md5, string key) { return Refuse("VpayNewVip"); }
        public string GetUnsettledVipDebt(string json, string md5, string key) { return Refuse("GetUnsettledVipDebt"); }
        public string GetPrSheet(string json, string md5, string key) { return Refuse("GetPrSheet"); }
        public string GetPrData(string json, string md5, string key) { return Refuse("GetPrData"); }
        public string GetPosInfo(string json, string md5, string key) { return Refuse("GetPosInfo"); }
        public string GetDayPay(string json, string md5, string key) { return Refuse("GetDayPay"); }
        public string AddPr(string json, string md5, string key) { return Refuse("AddPr"); }
        public string GetDataClearFlow(string json, string md5, string key) { return Refuse("GetDataClearFlow"); }
        public string SelectPoMaster(string json, string md5, string key) { return Refuse("SelectPoMaster"); }
        public string SelectPoDetail(string json, string md5, string key) { return Refuse("SelectPoDetail"); }
        public string SelectPoDetailmore(string json, string md5, string key) { return Refuse("SelectPoDetailmore"); }
        public string SelectRoMaster(string json, string md5, string key) { return Refuse("SelectRoMaster"); }
        public string SelectRoDetail(string json, string md5, string key) { return Refuse("SelectRoDetail"); }
        public string SelectRoDetailmore(string json, string md5, string key) { return Refuse("SelectRoDetailmore"); }
        public string AddPI(string json, string md5, string key) { return Refuse("AddPI"); }
        public string GetPIPri(string json, string md5, string key) { return Refuse("GetPIPri"); }
        public string AddRO(string json, string md5, string key) { return Refuse("AddRO"); }
        public string GetRODetail(string json, string md5, string key) { return Refuse("GetRODetail"); }
        public string GetSupBranch(string json, string md5, string key) { return Refuse("GetSupBranch"); }
        public string GetZKMInfo(string json, string md5, string key) { return Refuse("GetZKMInfo"); }
        public string GetZKMLst(string json, string md5, string key) { return Refuse("GetZKMLst"); }
        public string UpdatePrintNum(string json, string md5, string key) { return Refuse("UpdatePrintNum"); }
        public string WshopScoreExchange(string json, string md5, string key) { return Refuse("WshopScoreExchange"); }
        public string StopVipCardNo(string json, string md5, string key) { return Refuse("StopVipCardNo"); }
        public string SupplementVipCardNo(string json, string md5, string key) { return Refuse("SupplementVipCardNo"); }
        public string WriteVipFlow(string json, string md5, string key) { return Refuse("WriteVipFlow"); }
        public string GetVipFlowCount(string json, string md5, string key) { return Refuse("GetVipFlowCount"); }
        public string GetStoreRequstMaster(string json, string md5, string key) { return Refuse("GetStoreRequstMaster"); }
        public string GetStoreRequstDetail(string json, string md5, string key) { return Refuse("GetStoreRequstDetail"); }
        public string DownLoadImages(string json, string md5, string key) { return Refuse("DownLoadImages"); }
        public string DeleteImages(string path) { return Refuse("DeleteImages"); }
        public string DownCheckDataFZ(string json, string md5, string key) { return Refuse("DownCheckDataFZ"); }
        public string DownCheckDataFZQty(string json, string md5, string key) { return Refuse("DownCheckDataFZQty"); }
        public string GetItemColorCm(string json, string md5, string key) { return Refuse("GetItemColorCm"); }
        public string GetVipStoragelist(string json, string md5, string key) { return Refuse("GetVipStoragelist"); }
        public string VipStoreageIns(string json, string md5, string key) { return Refuse("VipStoreageIns"); }
        public string VipStoreageInsAddSaleMan(string json, string md5, string key) { return Refuse("VipStoreageInsAddSaleMan"); }
        public string VipStoreageOut(string json, string md5, string key) { return Refuse("VipStoreageOut"); }
        public string VipStoreageOutAddSaleMan(string json, string md5, string key) { return Refuse("VipStoreageOutAddSaleMan"); }
        public string SelectVipInsNum(string json, string md5, string key) { return Refuse("SelectVipInsNum"); }
        public string SelectVipInsNums(string json, string md5, string key) { return Refuse("SelectVipInsNums"); }
        public string GetGiftTokenList(string json, string md5, string key) { return Refuse("GetGiftTokenList"); }
        public string GetVipcpTypeItemCls(string json, string md5, string key) { return Refuse("GetVipcpTypeItemCls"); }
        public string UpdateTokenInfo(string json, string md5, string key) { return Refuse("UpdateTokenInfo"); }
        public string SelectVipDebt(string json, string md5, string key) { return Refuse("SelectVipDebt"); }
        public string VipRePayment(string json, string md5, string key) { return Refuse("VipRePayment"); }
        public string GetVipDebt(string json, string md5, string key) { return Refuse("GetVipDebt"); }
        public string vipRePay(string json, string md5, string key) { return Refuse("vipRePay"); }
        public string DownloadSetup(string json, string md5, string key) { return Refuse("DownloadSetup"); }
        public string DownloadShut(string json, string md5, string key) { return Refuse("DownloadShut"); }
        public string UploadSetup(string json, string md5, string key) { return Refuse("UploadSetup"); }
        public string GetDInStoreMaster(string json, string md5, string key) { return Refuse("GetDInStoreMaster"); }
        public string GetDInStoreDetail(string json, string md5, string key) { return Refuse("GetDInStoreDetail"); }
        public string GetDOutStoreMaster(string json, string md5, string key) { return Refuse("GetDOutStoreMaster"); }
        public string GetDOutStoreDetail(string json, string md5, string key) { return Refuse("GetDOutStoreDetail"); }
        public string GetDOutstoreQty(string json, string md5, string key) { return Refuse("GetDOutstoreQty"); }
        public string SelectPosOrderInfo(string json, string md5, string key) { return Refuse("SelectPosOrderInfo"); }
        public string UpPosOrderInfo(string json, string md5, string key) { return Refuse("UpPosOrderInfo"); }
        public string GetDInStoreQty(string json, string md5, string key) { return Refuse("GetDInStoreQty"); }
        public string GetInStoreQty(string json, string md5, string key) { return Refuse("GetInStoreQty"); }
        public string GetZPOrderMaster(string json, string md5, string key) { return Refuse("GetZPOrderMaster"); }
        public string GetZPOrderDetail(string json, string md5, string key) { return Refuse("GetZPOrderDetail"); }
        public string GetZPOrderQty(string json, string md5, string key) { return Refuse("GetZPOrderQty"); }
        public string GetStoreRequstQty(string json, string md5, string key) { return Refuse("GetStoreRequstQty"); }
        public string GetSelItemInfo(string json, string md5, string key) { return Refuse("GetSelItemInfo"); }
        public string GetSelItemInfoQty(string json, string md5, string key) { return Refuse("GetSelItemInfoQty"); }
        public string IntegralChangeRetu(string json, string md5, string key) { return Refuse("IntegralChangeRetu"); }
        public string UpdatePwd(string json, string md5, string key) { return Refuse("UpdatePwd"); }
        public string SelectStockNowNumFZ(string json, string md5, string key) { return Refuse("SelectStockNowNumFZ"); }
        public string DownLoadItem(string json, string md5, string key) { return Refuse("DownLoadItem"); }
        public string CheckBigDataDownLoad(string json, string md5, string key) { return Refuse("CheckBigDataDownLoad"); }
        public string BigDataDownLoad(string json, string md5, string key) { return Refuse("BigDataDownLoad"); }
        public string DeleteItemFile(string path) { return Refuse("DeleteItemFile"); }
        public string SupplementMagVipCardNo(string json, string md5, string key) { return Refuse("SupplementMagVipCardNo"); }
        public string StopMagVipCardNo(string json, string md5, string key) { return Refuse("StopMagVipCardNo"); }
        public string SelectStockNew2(string json, string md5, string key) { return Refuse("SelectStockNew2"); }
        public string SelectStockFZNew(string json, string md5, string key) { return Refuse("SelectStockFZNew"); }
        public string SelectStockValidDate(string json, string md5, string key) { return Refuse("SelectStockValidDate"); }
        public string GetPmMaster(string json, string md5, string key) { return Refuse("GetPmMaster"); }
        public string GetPmDetail(string json, string md5, string key) { return Refuse("GetPmDetail"); }
        public string SavePmPriceMaster(string json, string md5, string key) { return Refuse("SavePmPriceMaster"); }
        public string DeletePmMaster(string json, string md5, string key) { return Refuse("DeletePmMaster"); }
        public string ApprovePmMaster(string json, string md5, string key) { return Refuse("ApprovePmMaster"); }
        public string SelectNoTokenList(string json, string md5, string key) { return Refuse("SelectNoTokenList"); }
        public string SelectVipBranchLimit(string json, string md5, string key) { return Refuse("SelectVipBranchLimit"); }
        public string GetDingHuoOrderNum(string json, string md5, string key) { return Refuse("GetDingHuoOrderNum"); }
        public string DTLogin(string json, string md5, string key) { return Refuse("DTLogin"); }
        public string DTGetJH(string json, string md5, string key) { return Refuse("DTGetJH"); }
        public string DTGetHomeInfo(string json, string md5, string key) { return Refuse("DTGetHomeInfo"); }
        public string DTUpBwPay(string json, string md5, string key) { return Refuse("DTUpBwPay"); }
        public string ApproveSheet(string json, string md5, string key) { return Refuse("ApproveSheet"); }
        public string SelectPiMaster(string json, string md5, string key) { return Refuse("SelectPiMaster"); }
        public string SelectPiDetail(string json, string md5, string key) { return Refuse("SelectPiDetail"); }
        public string SelectPiDetailNew(string json, string md5, string key) { return Refuse("SelectPiDetailNew"); }
        public string SelectPdMaster(string json, string md5, string key) { return Refuse("SelectPdMaster"); }
        public string SelectPdDetail(string json, string md5, string key) { return Refuse("SelectPdDetail"); }
        public string UpdateItemInfo(string json, string md5, string key) { return Refuse("UpdateItemInfo"); }
        public string UpOperPwd(string json, string md5, string key) { return Refuse("UpOperPwd"); }
        public string Close(string sKey) { return Refuse("Close"); }
        public string GetTabInfo(string json, string md5, string Key) { return Refuse("GetTabInfo"); }
        public string GetExisitDeal(string json, string md5, string key) { return Refuse("GetExisitDeal"); }
        public string IsExistSaleSheetNo(string json, string md5, string key) { return Refuse("IsExistSaleSheetNo"); }
        public string UpPosLog(string json, string md5, string Key) { return Refuse("UpPosLog"); }
        public string DownLoadData(string json, string md5, string Key) { return Refuse("DownLoadData"); }
        public string GetUpdateFile(string filename) { return Refuse("GetUpdateFile"); }
        public string GetUpdateFileZip(string json) { return Refuse("GetUpdateFileZip"); }
        public string GetJhNo(string json, string md5, string key) { return Refuse("GetJhNo"); }
        public string SelectStock(string json, string md5, string key) { return Refuse("SelectStock"); }
        public string GetStockValidDate(string json, string md5, string key) { return Refuse("GetStockValidDate"); }
        public string SelectStockNum(string json, string md5, string key) { return Refuse("SelectStockNum"); }
        public string SelectStockNumS(string json, string md5, string key) { return Refuse("SelectStockNumS"); }
        public string GetBigPic(string json, string md5, string key) { return Refuse("GetBigPic"); }
        public string VipSoreExChange(string json, string md5, string key) { return Refuse("VipSoreExChange"); }
        public string GetPublicInfo(string json, string md5, string key) { return Refuse("GetPublicInfo"); }
        public string NewItemInfo(string json, string md5, string key) { return Refuse("NewItemInfo"); }
        public string GetViprecharge(string json, string md5, string key) { return Refuse("GetViprecharge"); }
        public string GetInStoreMaster(string json, string md5, string key) { return Refuse("GetInStoreMaster"); }
        public string GetInStoreDetail(string json, string md5, string key) { return Refuse("GetInStoreDetail"); }
        public string DelGuaDan(string json, string md5, string key) { return Refuse("DelGuaDan"); }
        public string GetSaleMasterLst(string json, string md5, string key) { return Refuse("GetSaleMasterLst"); }
        public string GetVpaySheet(string json, string md5, string key) { return Refuse("GetVpaySheet"); }
        public string AddVpaySheet(string json, string md5, string key) { return Refuse("AddVpaySheet"); }
        public string DeleteVpaySheet(string json, string md5, string key) { return Refuse("DeleteVpaySheet"); }
        public string GetSaleMasterList(string json, string md5, string key) { return Refuse("GetSaleMasterList"); }
        public string GetRetMasterList(string json, string md5, string key) { return Refuse("GetRetMasterList"); }
        public string GetGuaDanMasterList(string json, string md5, string key) { return Refuse("GetGuaDanMasterList"); }
        public string GetGuaDanDetailLst(string json, string md5, string key) { return Refuse("GetGuaDanDetailLst"); }
        public string GetSaleDetailLst(string json, string md5, string key) { return Refuse("GetSaleDetailLst"); }
        public string GetSaleDetailNew(string json, string md5, string key) { return Refuse("GetSaleDetailNew"); }
        public string GetSalePayLst(string json, string md5, string key) { return Refuse("GetSalePayLst"); }
        public string GetWshopSaleMasterLst(string json, string md5, string key) { return Refuse("GetWshopSaleMasterLst"); }
        public string GetWshopSaleDetailLst(string json, string md5, string key) { return Refuse("GetWshopSaleDetailLst"); }
        public string GetWshopSalePayLst(string json, string md5, string key) { return Refuse("GetWshopSalePayLst"); }
        public string UpdateWshopSalePayList(string json, string md5, string key) { return Refuse("UpdateWshopSalePayList"); }
        public string SetWshopOrderStatus(string json, string md5, string key) { return Refuse("SetWshopOrderStatus"); }
        public string WshopHandUpRefund(string json, string md5, string key) { return Refuse("WshopHandUpRefund"); }
        public string WshopRefundPay(string json, string md5, string key) { return Refuse("WshopRefundPay"); }
        public string GetOtherBigPic(string json, string md5, string key) { return Refuse("GetOtherBigPic"); }
        public string GetJhLst(string json, string md5, string key) { return Refuse("GetJhLst"); }
        public string SaveJh(string json, string md5, string key) { return Refuse("SaveJh"); }
        public string GetUpdateFileZipNew(string sProName) { return Refuse("GetUpdateFileZipNew"); }
        public string SysUserStatistic(string json, string md5, string key) { return Refuse("SysUserStatistic"); }
        public string GetVipRetuAmt(string json, string md5, string key) { return Refuse("GetVipRetuAmt"); }
        public string GetVipRetuJF(string json, string md5, string key) { return Refuse("GetVipRetuJF"); }
        public string IntegralChangeCash(string json, string md5, string key) { return Refuse("IntegralChangeCash"); }
        public string GetVipRetuAmtList(string json, string md5, string key) { return Refuse("GetVipRetuAmtList"); }
        public string GetPosVer(string sProName) { return Refuse("GetPosVer"); }
        public string CYAlirecharge(string json, string md5, string key) { return Refuse("CYAlirecharge"); }
        public string CYWeiXinrecharge(string json, string md5, string key) { return Refuse("CYWeiXinrecharge"); }
        public string GetVipFlow(string json, string md5, string key) { return Refuse("GetVipFlow"); }
        public string GetDeal(string json, string md5, string key) { return Refuse("GetDeal"); }
        public string GetDealFlow(string json, string md5, string key) { return Refuse("GetDealFlow"); }
        public string SelectStockNumFZ(string json, string md5, string key) { return Refuse("SelectStockNumFZ"); }
        public string SelectStockFZ(string json, string md5, string key) { return Refuse("SelectStockFZ"); }
        public string SelectStockNumNew(string json, string md5, string key) { return Refuse("SelectStockNumNew"); }
        public string SelectStockNew(string json, string md5, string key) { return Refuse("SelectStockNew"); }
        public string GetVipFlowNew(string json, string md5, string key) { return Refuse("GetVipFlowNew"); }
    }
}
