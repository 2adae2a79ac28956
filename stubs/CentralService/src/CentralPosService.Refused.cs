// The operations of 036's posSvr.IService that this replacement does not serve, the licence, grant and registration
// requests among them: each answers a Result with bResult false naming the operation, as a refused request does, so
// that the caller reports it instead of taking it as done.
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
        public string GetSOSaleQty(string json, string md5, string key) { return Refuse("GetSOSaleQty"); }
        public string GetVipGiftList(string json, string md5, string key) { return Refuse("GetVipGiftList"); }
        public string GetVipGiftUseBranchList(string json, string md5, string key) { return Refuse("GetVipGiftUseBranchList"); }
        public string GetNzSourNo(string json, string md5, string key) { return Refuse("GetNzSourNo"); }
        public string AddNzSourNo(string json, string md5, string key) { return Refuse("AddNzSourNo"); }
        public string ExistsItemFromNZNO(string json, string md5, string key) { return Refuse("ExistsItemFromNZNO"); }
        public string GetItemInfoFromNZ(string json, string md5, string key) { return Refuse("GetItemInfoFromNZ"); }
        public string GetOSSAddress(string softid) { return Refuse("GetOSSAddress"); }
        public string DealPosMasterQuery(string json, string md5, string key) { return Refuse("DealPosMasterQuery"); }
        public string GetInvoiceLoginInfo(string json, string md5, string key) { return Refuse("GetInvoiceLoginInfo"); }
        public string CkeckOutExchangeItem(string json, string md5, string key) { return Refuse("CkeckOutExchangeItem"); }
        public string GetExchangeMaster(string json, string md5, string key) { return Refuse("GetExchangeMaster"); }
        public string GetExchangeDetail(string json, string md5, string key) { return Refuse("GetExchangeDetail"); }
        public string SendMsg(string json, string md5, string key) { return Refuse("SendMsg"); }
        public string SelectVpayVip(string json, string md5, string key) { return Refuse("SelectVpayVip"); }
        public string VpayNewVip(string json, string md5, string key) { return Refuse("VpayNewVip"); }
        public string GetPrSheet(string json, string md5, string key) { return Refuse("GetPrSheet"); }
        public string GetPrData(string json, string md5, string key) { return Refuse("GetPrData"); }
        public string GetPosInfo(string json, string md5, string key) { return Refuse("GetPosInfo"); }
        public string GetDataClearFlow(string json, string md5, string key) { return Refuse("GetDataClearFlow"); }
        public string SelectPoDetailmore(string json, string md5, string key) { return Refuse("SelectPoDetailmore"); }
        public string SelectRoMaster(string json, string md5, string key) { return Refuse("SelectRoMaster"); }
        public string SelectRoDetail(string json, string md5, string key) { return Refuse("SelectRoDetail"); }
        public string SelectRoDetailmore(string json, string md5, string key) { return Refuse("SelectRoDetailmore"); }
        public string GetSupBranch(string json, string md5, string key) { return Refuse("GetSupBranch"); }
        public string GetZKMInfo(string json, string md5, string key) { return Refuse("GetZKMInfo"); }
        public string WshopScoreExchange(string json, string md5, string key) { return Refuse("WshopScoreExchange"); }
        public string GetVipFlowCount(string json, string md5, string key) { return Refuse("GetVipFlowCount"); }
        public string DownLoadImages(string json, string md5, string key) { return Refuse("DownLoadImages"); }
        public string DeleteImages(string path) { return Refuse("DeleteImages"); }
        public string GetItemColorCm(string json, string md5, string key) { return Refuse("GetItemColorCm"); }
        public string VipStoreageIns(string json, string md5, string key) { return Refuse("VipStoreageIns"); }
        public string VipStoreageOut(string json, string md5, string key) { return Refuse("VipStoreageOut"); }
        public string SelectVipInsNum(string json, string md5, string key) { return Refuse("SelectVipInsNum"); }
        public string GetVipcpTypeItemCls(string json, string md5, string key) { return Refuse("GetVipcpTypeItemCls"); }
        public string DownloadShut(string json, string md5, string key) { return Refuse("DownloadShut"); }
        public string GetDOutstoreQty(string json, string md5, string key) { return Refuse("GetDOutstoreQty"); }
        public string GetDInStoreQty(string json, string md5, string key) { return Refuse("GetDInStoreQty"); }
        public string GetInStoreQty(string json, string md5, string key) { return Refuse("GetInStoreQty"); }
        public string GetZPOrderQty(string json, string md5, string key) { return Refuse("GetZPOrderQty"); }
        public string GetStoreRequstQty(string json, string md5, string key) { return Refuse("GetStoreRequstQty"); }
        public string IntegralChangeRetu(string json, string md5, string key) { return Refuse("IntegralChangeRetu"); }
        public string DownLoadItem(string json, string md5, string key) { return Refuse("DownLoadItem"); }
        public string CheckBigDataDownLoad(string json, string md5, string key) { return Refuse("CheckBigDataDownLoad"); }
        public string BigDataDownLoad(string json, string md5, string key) { return Refuse("BigDataDownLoad"); }
        public string DeleteItemFile(string path) { return Refuse("DeleteItemFile"); }
        public string StopMagVipCardNo(string json, string md5, string key) { return Refuse("StopMagVipCardNo"); }
        public string SelectStockValidDate(string json, string md5, string key) { return Refuse("SelectStockValidDate"); }
        public string DeletePmMaster(string json, string md5, string key) { return Refuse("DeletePmMaster"); }
        public string SelectNoTokenList(string json, string md5, string key) { return Refuse("SelectNoTokenList"); }
        public string SelectVipBranchLimit(string json, string md5, string key) { return Refuse("SelectVipBranchLimit"); }
        public string GetDingHuoOrderNum(string json, string md5, string key) { return Refuse("GetDingHuoOrderNum"); }
        public string DTLogin(string json, string md5, string key) { return Refuse("DTLogin"); }
        public string DTGetJH(string json, string md5, string key) { return Refuse("DTGetJH"); }
        public string DTGetHomeInfo(string json, string md5, string key) { return Refuse("DTGetHomeInfo"); }
        public string DTUpBwPay(string json, string md5, string key) { return Refuse("DTUpBwPay"); }
        public string ApproveSheet(string json, string md5, string key) { return Refuse("ApproveSheet"); }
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
        public string SelectStockNumS(string json, string md5, string key) { return Refuse("SelectStockNumS"); }
        public string GetBigPic(string json, string md5, string key) { return Refuse("GetBigPic"); }
        public string VipSoreExChange(string json, string md5, string key) { return Refuse("VipSoreExChange"); }
        public string GetPublicInfo(string json, string md5, string key) { return Refuse("GetPublicInfo"); }
        public string GetViprecharge(string json, string md5, string key) { return Refuse("GetViprecharge"); }
        public string GetVpaySheet(string json, string md5, string key) { return Refuse("GetVpaySheet"); }
        public string AddVpaySheet(string json, string md5, string key) { return Refuse("AddVpaySheet"); }
        public string DeleteVpaySheet(string json, string md5, string key) { return Refuse("DeleteVpaySheet"); }
        public string GetSaleMasterList(string json, string md5, string key) { return Refuse("GetSaleMasterList"); }
        public string GetSaleDetailNew(string json, string md5, string key) { return Refuse("GetSaleDetailNew"); }
        public string GetJhLst(string json, string md5, string key) { return Refuse("GetJhLst"); }
        public string SaveJh(string json, string md5, string key) { return Refuse("SaveJh"); }
        public string GetUpdateFileZipNew(string sProName) { return Refuse("GetUpdateFileZipNew"); }
        public string SysUserStatistic(string json, string md5, string key) { return Refuse("SysUserStatistic"); }
        public string GetVipRetuAmt(string json, string md5, string key) { return Refuse("GetVipRetuAmt"); }
        public string GetVipRetuJF(string json, string md5, string key) { return Refuse("GetVipRetuJF"); }
        public string GetPosVer(string sProName) { return Refuse("GetPosVer"); }
        public string CYAlirecharge(string json, string md5, string key) { return Refuse("CYAlirecharge"); }
        public string CYWeiXinrecharge(string json, string md5, string key) { return Refuse("CYWeiXinrecharge"); }
        public string GetVipFlow(string json, string md5, string key) { return Refuse("GetVipFlow"); }
        public string GetDealFlow(string json, string md5, string key) { return Refuse("GetDealFlow"); }
        public string SelectStockFZ(string json, string md5, string key) { return Refuse("SelectStockFZ"); }
        public string SelectStockNumNew(string json, string md5, string key) { return Refuse("SelectStockNumNew"); }
        public string SelectStockNew(string json, string md5, string key) { return Refuse("SelectStockNew"); }
        public string GetVipFlowNew(string json, string md5, string key) { return Refuse("GetVipFlowNew"); }
    }
}
