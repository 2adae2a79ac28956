namespace MILELOR.Cloud.POS.BLL.posSvr
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class ServiceClient : System.ServiceModel.ClientBase<IService>, IService
    {
        public ServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) :
            base(binding, remoteAddress)
        {
        }

        public string VipExistMobile(string json, string md5, string key)
        {
            return base.Channel.VipExistMobile(json, md5, key);
        }

        public string GetSOSaleQty(string json, string md5, string key)
        {
            return base.Channel.GetSOSaleQty(json, md5, key);
        }

        public string GetSOSaleMaster(string json, string md5, string key)
        {
            return base.Channel.GetSOSaleMaster(json, md5, key);
        }

        public string GetSOSaleDetail(string json, string md5, string key)
        {
            return base.Channel.GetSOSaleDetail(json, md5, key);
        }

        public string GetVipGiftList(string json, string md5, string key)
        {
            return base.Channel.GetVipGiftList(json, md5, key);
        }

        public string GetVipGiftUseBranchList(string json, string md5, string key)
        {
            return base.Channel.GetVipGiftUseBranchList(json, md5, key);
        }

        public string GetNzSourNo(string json, string md5, string key)
        {
            return base.Channel.GetNzSourNo(json, md5, key);
        }

        public string AddNzSourNo(string json, string md5, string key)
        {
            return base.Channel.AddNzSourNo(json, md5, key);
        }

        public string ExistsItemFromNZNO(string json, string md5, string key)
        {
            return base.Channel.ExistsItemFromNZNO(json, md5, key);
        }

        public string GetItemInfoFromNZ(string json, string md5, string key)
        {
            return base.Channel.GetItemInfoFromNZ(json, md5, key);
        }

        public string CashierPayout(string json, string md5, string key)
        {
            return base.Channel.CashierPayout(json, md5, key);
        }

        public string GetOSSAddress(string softid)
        {
            return base.Channel.GetOSSAddress(softid);
        }

        public string DealPosMasterQuery(string json, string md5, string key)
        {
            return base.Channel.DealPosMasterQuery(json, md5, key);
        }

        public string GetInvoiceLoginInfo(string json, string md5, string key)
        {
            return base.Channel.GetInvoiceLoginInfo(json, md5, key);
        }

        public string GetLastSaleMaster(string json, string md5, string key)
        {
            return base.Channel.GetLastSaleMaster(json, md5, key);
        }

        public string CkeckOutExchangeItem(string json, string md5, string key)
        {
            return base.Channel.CkeckOutExchangeItem(json, md5, key);
        }

        public string GetExchangeMaster(string json, string md5, string key)
        {
            return base.Channel.GetExchangeMaster(json, md5, key);
        }

        public string GetExchangeDetail(string json, string md5, string key)
        {
            return base.Channel.GetExchangeDetail(json, md5, key);
        }

        public string LabNewPrintUp(string json, string md5, string key)
        {
            return base.Channel.LabNewPrintUp(json, md5, key);
        }

        public string LabNewPrintQuery(string json, string md5, string key)
        {
            return base.Channel.LabNewPrintQuery(json, md5, key);
        }

        public string LabNewPrintDel(string json, string md5, string key)
        {
            return base.Channel.LabNewPrintDel(json, md5, key);
        }

        public string SendHttpGet(string httpUrl, string verifyDTO)
        {
            return base.Channel.SendHttpGet(httpUrl, verifyDTO);
        }

        public string SendHttpPost(string httpUrl, string verifyDTO, string body)
        {
            return base.Channel.SendHttpPost(httpUrl, verifyDTO, body);
        }

        public string UploadPrintModeToServer(string json, string md5, string key)
        {
            return base.Channel.UploadPrintModeToServer(json, md5, key);
        }

        public string DownloadPrintModeToServer(string json, string md5, string key)
        {
            return base.Channel.DownloadPrintModeToServer(json, md5, key);
        }

        public string SendMsg(string json, string md5, string key)
        {
            return base.Channel.SendMsg(json, md5, key);
        }

        public string SelectVpayVip(string json, string md5, string key)
        {
            return base.Channel.SelectVpayVip(json, md5, key);
        }

        public string VpayNewVip(string json, string md5, string key)
        {
            return base.Channel.VpayNewVip(json, md5, key);
        }

        public string GetUnsettledVipDebt(string json, string md5, string key)
        {
            return base.Channel.GetUnsettledVipDebt(json, md5, key);
        }

        public string GetPrSheet(string json, string md5, string key)
        {
            return base.Channel.GetPrSheet(json, md5, key);
        }

        public string GetPrData(string json, string md5, string key)
        {
            return base.Channel.GetPrData(json, md5, key);
        }

        public string GetPosInfo(string json, string md5, string key)
        {
            return base.Channel.GetPosInfo(json, md5, key);
        }

        public string GetDayPay(string json, string md5, string key)
        {
            return base.Channel.GetDayPay(json, md5, key);
        }

        public string AddPr(string json, string md5, string key)
        {
            return base.Channel.AddPr(json, md5, key);
        }

        public string GetDataClearFlow(string json, string md5, string key)
        {
            return base.Channel.GetDataClearFlow(json, md5, key);
        }

        public string SelectPoMaster(string json, string md5, string key)
        {
            return base.Channel.SelectPoMaster(json, md5, key);
        }

        public string SelectPoDetail(string json, string md5, string key)
        {
            return base.Channel.SelectPoDetail(json, md5, key);
        }

        public string SelectPoDetailmore(string json, string md5, string key)
        {
            return base.Channel.SelectPoDetailmore(json, md5, key);
        }

        public string SelectRoMaster(string json, string md5, string key)
        {
            return base.Channel.SelectRoMaster(json, md5, key);
        }

        public string SelectRoDetail(string json, string md5, string key)
        {
            return base.Channel.SelectRoDetail(json, md5, key);
        }

        public string SelectRoDetailmore(string json, string md5, string key)
        {
            return base.Channel.SelectRoDetailmore(json, md5, key);
        }

        public string AddPI(string json, string md5, string key)
        {
            return base.Channel.AddPI(json, md5, key);
        }

        public string GetPIPri(string json, string md5, string key)
        {
            return base.Channel.GetPIPri(json, md5, key);
        }

        public string AddRO(string json, string md5, string key)
        {
            return base.Channel.AddRO(json, md5, key);
        }

        public string GetRODetail(string json, string md5, string key)
        {
            return base.Channel.GetRODetail(json, md5, key);
        }

        public string GetSupBranch(string json, string md5, string key)
        {
            return base.Channel.GetSupBranch(json, md5, key);
        }

        public string GetZKMInfo(string json, string md5, string key)
        {
            return base.Channel.GetZKMInfo(json, md5, key);
        }

        public string GetZKMLst(string json, string md5, string key)
        {
            return base.Channel.GetZKMLst(json, md5, key);
        }

        public string UpdatePrintNum(string json, string md5, string key)
        {
            return base.Channel.UpdatePrintNum(json, md5, key);
        }

        public string SaveScoreExchangeNew(string json, string md5, string key)
        {
            return base.Channel.SaveScoreExchangeNew(json, md5, key);
        }

        public string WshopScoreExchange(string json, string md5, string key)
        {
            return base.Channel.WshopScoreExchange(json, md5, key);
        }

        public string StopVipCardNo(string json, string md5, string key)
        {
            return base.Channel.StopVipCardNo(json, md5, key);
        }

        public string SupplementVipCardNo(string json, string md5, string key)
        {
            return base.Channel.SupplementVipCardNo(json, md5, key);
        }

        public string WriteVipFlow(string json, string md5, string key)
        {
            return base.Channel.WriteVipFlow(json, md5, key);
        }

        public string GetVipFlowCount(string json, string md5, string key)
        {
            return base.Channel.GetVipFlowCount(json, md5, key);
        }

        public string GetStoreRequstMaster(string json, string md5, string key)
        {
            return base.Channel.GetStoreRequstMaster(json, md5, key);
        }

        public string GetStoreRequstDetail(string json, string md5, string key)
        {
            return base.Channel.GetStoreRequstDetail(json, md5, key);
        }

        public string DownLoadImages(string json, string md5, string key)
        {
            return base.Channel.DownLoadImages(json, md5, key);
        }

        public string DeleteImages(string path)
        {
            return base.Channel.DeleteImages(path);
        }

        public string DownCheckDataFZ(string json, string md5, string key)
        {
            return base.Channel.DownCheckDataFZ(json, md5, key);
        }

        public string DownCheckDataQty(string json, string md5, string key)
        {
            return base.Channel.DownCheckDataQty(json, md5, key);
        }

        public string DownCheckDataFZQty(string json, string md5, string key)
        {
            return base.Channel.DownCheckDataFZQty(json, md5, key);
        }

        public string GetItemColorCm(string json, string md5, string key)
        {
            return base.Channel.GetItemColorCm(json, md5, key);
        }

        public string GetVipStoragelist(string json, string md5, string key)
        {
            return base.Channel.GetVipStoragelist(json, md5, key);
        }

        public string VipStoreageIns(string json, string md5, string key)
        {
            return base.Channel.VipStoreageIns(json, md5, key);
        }

        public string VipStoreageInsAddSaleMan(string json, string md5, string key)
        {
            return base.Channel.VipStoreageInsAddSaleMan(json, md5, key);
        }

        public string VipStoreageOut(string json, string md5, string key)
        {
            return base.Channel.VipStoreageOut(json, md5, key);
        }

        public string VipStoreageOutAddSaleMan(string json, string md5, string key)
        {
            return base.Channel.VipStoreageOutAddSaleMan(json, md5, key);
        }

        public string SelectVipInsNum(string json, string md5, string key)
        {
            return base.Channel.SelectVipInsNum(json, md5, key);
        }

        public string SelectVipInsNums(string json, string md5, string key)
        {
            return base.Channel.SelectVipInsNums(json, md5, key);
        }

        public string GetGiftTokenList(string json, string md5, string key)
        {
            return base.Channel.GetGiftTokenList(json, md5, key);
        }

        public string GetVipcpTypeItemCls(string json, string md5, string key)
        {
            return base.Channel.GetVipcpTypeItemCls(json, md5, key);
        }

        public string UpdateTokenInfo(string json, string md5, string key)
        {
            return base.Channel.UpdateTokenInfo(json, md5, key);
        }

        public string SelectVipDebt(string json, string md5, string key)
        {
            return base.Channel.SelectVipDebt(json, md5, key);
        }

        public string VipRePayment(string json, string md5, string key)
        {
            return base.Channel.VipRePayment(json, md5, key);
        }

        public string GetVipDebt(string json, string md5, string key)
        {
            return base.Channel.GetVipDebt(json, md5, key);
        }

        public string vipRePay(string json, string md5, string key)
        {
            return base.Channel.vipRePay(json, md5, key);
        }

        public string DownloadSetup(string json, string md5, string key)
        {
            return base.Channel.DownloadSetup(json, md5, key);
        }

        public string DownloadShut(string json, string md5, string key)
        {
            return base.Channel.DownloadShut(json, md5, key);
        }

        public string UploadSetup(string json, string md5, string key)
        {
            return base.Channel.UploadSetup(json, md5, key);
        }

        public string GetDInStoreMaster(string json, string md5, string key)
        {
            return base.Channel.GetDInStoreMaster(json, md5, key);
        }

        public string GetDInStoreDetail(string json, string md5, string key)
        {
            return base.Channel.GetDInStoreDetail(json, md5, key);
        }

        public string GetDOutStoreMaster(string json, string md5, string key)
        {
            return base.Channel.GetDOutStoreMaster(json, md5, key);
        }

        public string GetDOutStoreDetail(string json, string md5, string key)
        {
            return base.Channel.GetDOutStoreDetail(json, md5, key);
        }

        public string GetDOutstoreQty(string json, string md5, string key)
        {
            return base.Channel.GetDOutstoreQty(json, md5, key);
        }

        public string UpdataFarmPic(string json, string md5, string key)
        {
            return base.Channel.UpdataFarmPic(json, md5, key);
        }

        public string UpdataOrderInfo(string json, string md5, string key)
        {
            return base.Channel.UpdataOrderInfo(json, md5, key);
        }

        public string SelectPosOrderInfo(string json, string md5, string key)
        {
            return base.Channel.SelectPosOrderInfo(json, md5, key);
        }

        public string SelectOrderAmt(string json, string md5, string key)
        {
            return base.Channel.SelectOrderAmt(json, md5, key);
        }

        public string SelectPosOrderAmt(string json, string md5, string key)
        {
            return base.Channel.SelectPosOrderAmt(json, md5, key);
        }

        public string UpPosOrderInfo(string json, string md5, string key)
        {
            return base.Channel.UpPosOrderInfo(json, md5, key);
        }

        public string GetDInStoreQty(string json, string md5, string key)
        {
            return base.Channel.GetDInStoreQty(json, md5, key);
        }

        public string GetInStoreQty(string json, string md5, string key)
        {
            return base.Channel.GetInStoreQty(json, md5, key);
        }

        public string GetZPOrderMaster(string json, string md5, string key)
        {
            return base.Channel.GetZPOrderMaster(json, md5, key);
        }

        public string GetZPOrderDetail(string json, string md5, string key)
        {
            return base.Channel.GetZPOrderDetail(json, md5, key);
        }

        public string GetZPOrderQty(string json, string md5, string key)
        {
            return base.Channel.GetZPOrderQty(json, md5, key);
        }

        public string GetStoreRequstQty(string json, string md5, string key)
        {
            return base.Channel.GetStoreRequstQty(json, md5, key);
        }

        public string GetSelItemInfo(string json, string md5, string key)
        {
            return base.Channel.GetSelItemInfo(json, md5, key);
        }

        public string GetSelItemInfoQty(string json, string md5, string key)
        {
            return base.Channel.GetSelItemInfoQty(json, md5, key);
        }

        public string VipUpdataInfo(string json, string md5, string key)
        {
            return base.Channel.VipUpdataInfo(json, md5, key);
        }

        public string VipUpdataInfoNew(string json, string md5, string key)
        {
            return base.Channel.VipUpdataInfoNew(json, md5, key);
        }

        public string IntegralChangeRetu(string json, string md5, string key)
        {
            return base.Channel.IntegralChangeRetu(json, md5, key);
        }

        public string UpdatePwd(string json, string md5, string key)
        {
            return base.Channel.UpdatePwd(json, md5, key);
        }

        public string SelectStockNowNumFZ(string json, string md5, string key)
        {
            return base.Channel.SelectStockNowNumFZ(json, md5, key);
        }

        public string DownLoadItem(string json, string md5, string key)
        {
            return base.Channel.DownLoadItem(json, md5, key);
        }

        public string CheckBigDataDownLoad(string json, string md5, string key)
        {
            return base.Channel.CheckBigDataDownLoad(json, md5, key);
        }

        public string BigDataDownLoad(string json, string md5, string key)
        {
            return base.Channel.BigDataDownLoad(json, md5, key);
        }

        public string DeleteItemFile(string path)
        {
            return base.Channel.DeleteItemFile(path);
        }

        public string UploadLogPosver(string json, string md5, string key)
        {
            return base.Channel.UploadLogPosver(json, md5, key);
        }

        public string SupplementMagVipCardNo(string json, string md5, string key)
        {
            return base.Channel.SupplementMagVipCardNo(json, md5, key);
        }

        public string StopMagVipCardNo(string json, string md5, string key)
        {
            return base.Channel.StopMagVipCardNo(json, md5, key);
        }

        public string SelectStockNew2(string json, string md5, string key)
        {
            return base.Channel.SelectStockNew2(json, md5, key);
        }

        public string SelectStockFZNew(string json, string md5, string key)
        {
            return base.Channel.SelectStockFZNew(json, md5, key);
        }

        public string SelectStockValidDate(string json, string md5, string key)
        {
            return base.Channel.SelectStockValidDate(json, md5, key);
        }

        public string GetPmMaster(string json, string md5, string key)
        {
            return base.Channel.GetPmMaster(json, md5, key);
        }

        public string GetPmDetail(string json, string md5, string key)
        {
            return base.Channel.GetPmDetail(json, md5, key);
        }

        public string SavePmPriceMaster(string json, string md5, string key)
        {
            return base.Channel.SavePmPriceMaster(json, md5, key);
        }

        public string DeletePmMaster(string json, string md5, string key)
        {
            return base.Channel.DeletePmMaster(json, md5, key);
        }

        public string ApprovePmMaster(string json, string md5, string key)
        {
            return base.Channel.ApprovePmMaster(json, md5, key);
        }

        public string SelectNoTokenList(string json, string md5, string key)
        {
            return base.Channel.SelectNoTokenList(json, md5, key);
        }

        public string SelectVipBranchLimit(string json, string md5, string key)
        {
            return base.Channel.SelectVipBranchLimit(json, md5, key);
        }

        public string GetDingHuoOrderNum(string json, string md5, string key)
        {
            return base.Channel.GetDingHuoOrderNum(json, md5, key);
        }

        public string DTLogin(string json, string md5, string key)
        {
            return base.Channel.DTLogin(json, md5, key);
        }

        public string DTGetJH(string json, string md5, string key)
        {
            return base.Channel.DTGetJH(json, md5, key);
        }

        public string DTGetHomeInfo(string json, string md5, string key)
        {
            return base.Channel.DTGetHomeInfo(json, md5, key);
        }

        public string DTUpBwPay(string json, string md5, string key)
        {
            return base.Channel.DTUpBwPay(json, md5, key);
        }

        public string ApproveSheet(string json, string md5, string key)
        {
            return base.Channel.ApproveSheet(json, md5, key);
        }

        public string SelectPiMaster(string json, string md5, string key)
        {
            return base.Channel.SelectPiMaster(json, md5, key);
        }

        public string SelectPiDetail(string json, string md5, string key)
        {
            return base.Channel.SelectPiDetail(json, md5, key);
        }

        public string SelectPiDetailNew(string json, string md5, string key)
        {
            return base.Channel.SelectPiDetailNew(json, md5, key);
        }

        public string SelectPdMaster(string json, string md5, string key)
        {
            return base.Channel.SelectPdMaster(json, md5, key);
        }

        public string SelectPdDetail(string json, string md5, string key)
        {
            return base.Channel.SelectPdDetail(json, md5, key);
        }

        public string UpdateItemInfo(string json, string md5, string key)
        {
            return base.Channel.UpdateItemInfo(json, md5, key);
        }

        public string UpOperPwd(string json, string md5, string key)
        {
            return base.Channel.UpOperPwd(json, md5, key);
        }

        public string Test()
        {
            return base.Channel.Test();
        }

        public string Login(string json, string md5, string Key)
        {
            return base.Channel.Login(json, md5, Key);
        }

        public string Close(string sKey)
        {
            return base.Channel.Close(sKey);
        }

        public void UpWebInfo(string json, string md5, string Key)
        {
            base.Channel.UpWebInfo(json, md5, Key);
        }

        public string GetTabInfo(string json, string md5, string Key)
        {
            return base.Channel.GetTabInfo(json, md5, Key);
        }

        public string IsDownData(string json, string md5, string key)
        {
            return base.Channel.IsDownData(json, md5, key);
        }

        public string GetExisitDeal(string json, string md5, string key)
        {
            return base.Channel.GetExisitDeal(json, md5, key);
        }

        public string IsExistSaleSheetNo(string json, string md5, string key)
        {
            return base.Channel.IsExistSaleSheetNo(json, md5, key);
        }

        public string UpPosLog(string json, string md5, string Key)
        {
            return base.Channel.UpPosLog(json, md5, Key);
        }

        public string DownLoadData(string json, string md5, string Key)
        {
            return base.Channel.DownLoadData(json, md5, Key);
        }

        public string DownLoadDataPage(string json, string md5, string key)
        {
            return base.Channel.DownLoadDataPage(json, md5, key);
        }

        public string ChkVer()
        {
            return base.Channel.ChkVer();
        }

        public string GetVer(string sProName)
        {
            return base.Channel.GetVer(sProName);
        }

        public string GetUpdateFiles(string ver)
        {
            return base.Channel.GetUpdateFiles(ver);
        }

        public string GetUpdateFile(string filename)
        {
            return base.Channel.GetUpdateFile(filename);
        }

        public string GetUpdateFileZip(string json)
        {
            return base.Channel.GetUpdateFileZip(json);
        }

        public string UpdataInfo(string json, string md5, string key)
        {
            return base.Channel.UpdataInfo(json, md5, key);
        }

        public string UpdataInfoNew(string json, string md5, string key)
        {
            return base.Channel.UpdataInfoNew(json, md5, key);
        }

        public string IsDataClear(string json, string md5, string key)
        {
            return base.Channel.IsDataClear(json, md5, key);
        }

        public string NewVipInfo(string json, string md5, string key)
        {
            return base.Channel.NewVipInfo(json, md5, key);
        }

        public string UpdateVipInfo(string json, string md5, string key)
        {
            return base.Channel.UpdateVipInfo(json, md5, key);
        }

        public string SelectVipInfo(string json, string md5, string key)
        {
            return base.Channel.SelectVipInfo(json, md5, key);
        }

        public string VipExistCardNo(string json, string md5, string key)
        {
            return base.Channel.VipExistCardNo(json, md5, key);
        }

        public string GetFreeNO(string json, string md5, string key)
        {
            return base.Channel.GetFreeNO(json, md5, key);
        }

        public string GetJhNo(string json, string md5, string key)
        {
            return base.Channel.GetJhNo(json, md5, key);
        }

        public string SelectStock(string json, string md5, string key)
        {
            return base.Channel.SelectStock(json, md5, key);
        }

        public string GetStockValidDate(string json, string md5, string key)
        {
            return base.Channel.GetStockValidDate(json, md5, key);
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

        public string GetPublicInfo(string json, string md5, string key)
        {
            return base.Channel.GetPublicInfo(json, md5, key);
        }

        public string NewItemInfo(string json, string md5, string key)
        {
            return base.Channel.NewItemInfo(json, md5, key);
        }

        public string GetGiftLst(string json, string md5, string key)
        {
            return base.Channel.GetGiftLst(json, md5, key);
        }

        public string SaveScoreExchange(string json, string md5, string key)
        {
            return base.Channel.SaveScoreExchange(json, md5, key);
        }

        public string GetStoreGive(string json, string md5, string key)
        {
            return base.Channel.GetStoreGive(json, md5, key);
        }

        public string GetVipGiveList(string json, string md5, string key)
        {
            return base.Channel.GetVipGiveList(json, md5, key);
        }

        public string GetViprecharge(string json, string md5, string key)
        {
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

        public string DelGuaDan(string json, string md5, string key)
        {
            return base.Channel.DelGuaDan(json, md5, key);
        }

        public string GetSaleMasterLst(string json, string md5, string key)
        {
            return base.Channel.GetSaleMasterLst(json, md5, key);
        }

        public string GetVpaySheet(string json, string md5, string key)
        {
            return base.Channel.GetVpaySheet(json, md5, key);
        }

        public string AddVpaySheet(string json, string md5, string key)
        {
            return base.Channel.AddVpaySheet(json, md5, key);
        }

        public string DeleteVpaySheet(string json, string md5, string key)
        {
            return base.Channel.DeleteVpaySheet(json, md5, key);
        }

        public string GetSaleMasterList(string json, string md5, string key)
        {
            return base.Channel.GetSaleMasterList(json, md5, key);
        }

        public string GetRetMasterList(string json, string md5, string key)
        {
            return base.Channel.GetRetMasterList(json, md5, key);
        }

        public string GetGuaDanMasterList(string json, string md5, string key)
        {
            return base.Channel.GetGuaDanMasterList(json, md5, key);
        }

        public string GetGuaDanDetailLst(string json, string md5, string key)
        {
            return base.Channel.GetGuaDanDetailLst(json, md5, key);
        }

        public string GetSaleDetailLst(string json, string md5, string key)
        {
            return base.Channel.GetSaleDetailLst(json, md5, key);
        }

        public string GetSaleDetailNew(string json, string md5, string key)
        {
            return base.Channel.GetSaleDetailNew(json, md5, key);
        }

        public string GetSalePayLst(string json, string md5, string key)
        {
            return base.Channel.GetSalePayLst(json, md5, key);
        }

        public string GetWshopSaleMasterLst(string json, string md5, string key)
        {
            return base.Channel.GetWshopSaleMasterLst(json, md5, key);
        }

        public string GetWshopSaleDetailLst(string json, string md5, string key)
        {
            return base.Channel.GetWshopSaleDetailLst(json, md5, key);
        }

        public string GetWshopSalePayLst(string json, string md5, string key)
        {
            return base.Channel.GetWshopSalePayLst(json, md5, key);
        }

        public string UpdateWshopSalePayList(string json, string md5, string key)
        {
            return base.Channel.UpdateWshopSalePayList(json, md5, key);
        }

        public string SetWshopOrderStatus(string json, string md5, string key)
        {
            return base.Channel.SetWshopOrderStatus(json, md5, key);
        }

        public string WshopHandUpRefund(string json, string md5, string key)
        {
            return base.Channel.WshopHandUpRefund(json, md5, key);
        }

        public string WshopRefundPay(string json, string md5, string key)
        {
            return base.Channel.WshopRefundPay(json, md5, key);
        }

        public string GetOtherBigPic(string json, string md5, string key)
        {
            return base.Channel.GetOtherBigPic(json, md5, key);
        }

        public string DownCheckData(string json, string md5, string key)
        {
            return base.Channel.DownCheckData(json, md5, key);
        }

        public string UpCheckData(string json, string md5, string key)
        {
            return base.Channel.UpCheckData(json, md5, key);
        }

        public string SaveKitchenStyle(string json, string md5, string key)
        {
            return base.Channel.SaveKitchenStyle(json, md5, key);
        }

        public string SavePrintFormat(string json, string md5, string key)
        {
            return base.Channel.SavePrintFormat(json, md5, key);
        }

        public string GetJhLst(string json, string md5, string key)
        {
            return base.Channel.GetJhLst(json, md5, key);
        }

        public string SaveJh(string json, string md5, string key)
        {
            return base.Channel.SaveJh(json, md5, key);
        }

        public string GetUpdateFileZipNew(string sProName)
        {
            return base.Channel.GetUpdateFileZipNew(sProName);
        }

        public string SysUserStatistic(string json, string md5, string key)
        {
            return base.Channel.SysUserStatistic(json, md5, key);
        }

        public string GetVipRetuAmt(string json, string md5, string key)
        {
            return base.Channel.GetVipRetuAmt(json, md5, key);
        }

        public string GetVipRetuJF(string json, string md5, string key)
        {
            return base.Channel.GetVipRetuJF(json, md5, key);
        }

        public string IntegralChangeCash(string json, string md5, string key)
        {
            return base.Channel.IntegralChangeCash(json, md5, key);
        }

        public string GetVipRetuAmtList(string json, string md5, string key)
        {
            return base.Channel.GetVipRetuAmtList(json, md5, key);
        }

        public string GetPosVer(string sProName)
        {
            return base.Channel.GetPosVer(sProName);
        }

        public string CYAlirecharge(string json, string md5, string key)
        {
            return base.Channel.CYAlirecharge(json, md5, key);
        }

        public string CYWeiXinrecharge(string json, string md5, string key)
        {
            return base.Channel.CYWeiXinrecharge(json, md5, key);
        }

        public string GetVipFlow(string json, string md5, string key)
        {
            return base.Channel.GetVipFlow(json, md5, key);
        }

        public string GetDeal(string json, string md5, string key)
        {
            return base.Channel.GetDeal(json, md5, key);
        }

        public string GetDealFlow(string json, string md5, string key)
        {
            return base.Channel.GetDealFlow(json, md5, key);
        }

        public string SelectStockNumFZ(string json, string md5, string key)
        {
            return base.Channel.SelectStockNumFZ(json, md5, key);
        }

        public string SelectStockFZ(string json, string md5, string key)
        {
            return base.Channel.SelectStockFZ(json, md5, key);
        }

        public string SelectStockNumNew(string json, string md5, string key)
        {
            return base.Channel.SelectStockNumNew(json, md5, key);
        }

        public string SelectStockNew(string json, string md5, string key)
        {
            return base.Channel.SelectStockNew(json, md5, key);
        }

        public string GetVipFlowNew(string json, string md5, string key)
        {
            return base.Channel.GetVipFlowNew(json, md5, key);
        }
    }
}
