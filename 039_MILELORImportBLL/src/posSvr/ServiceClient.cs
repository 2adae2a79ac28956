namespace MILELOR.Import.BLL.posSvr
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class ServiceClient : System.ServiceModel.ClientBase<IService>, IService
    {
        public ServiceClient()
        {
        }

        public ServiceClient(string endpointConfigurationName) :
            base(endpointConfigurationName)
        {
        }

        public ServiceClient(string endpointConfigurationName, string remoteAddress) :
            base(endpointConfigurationName, remoteAddress)
        {
        }

        public ServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) :
            base(endpointConfigurationName, remoteAddress)
        {
        }

        public ServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) :
            base(binding, remoteAddress)
        {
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

        public string SaveScoreExchangeNew(string json, string md5, string key)
        {
            return base.Channel.SaveScoreExchangeNew(json, md5, key);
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

        public string GetAppSaleMasterLst(string json, string md5, string key)
        {
            return base.Channel.GetAppSaleMasterLst(json, md5, key);
        }

        public string GetAppSaleDetailLst(string json, string md5, string key)
        {
            return base.Channel.GetAppSaleDetailLst(json, md5, key);
        }

        public string GetAppSalePayLst(string json, string md5, string key)
        {
            return base.Channel.GetAppSalePayLst(json, md5, key);
        }

        public string SetAppOrderStatus(string json, string md5, string key)
        {
            return base.Channel.SetAppOrderStatus(json, md5, key);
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

        public string GetPosVer(string sProName)
        {
            return base.Channel.GetPosVer(sProName);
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
    }
}
