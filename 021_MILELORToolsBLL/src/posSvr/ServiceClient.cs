namespace MILELOR.Tools.BLL.posSvr
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class ServiceClient : System.ServiceModel.ClientBase<IService>, IService
    {
        public ServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) :
            base(binding, remoteAddress)
        {
        }

        public string AddPr(string json, string md5, string key)
        {
            return base.Channel.AddPr(json, md5, key);
        }

        public string ChkVer()
        {
            return base.Channel.ChkVer();
        }

        public string DownCheckData(string json, string md5, string key)
        {
            return base.Channel.DownCheckData(json, md5, key);
        }

        public string DownCheckDataFZ(string json, string md5, string key)
        {
            return base.Channel.DownCheckDataFZ(json, md5, key);
        }

        public string DownCheckDataFZQty(string json, string md5, string key)
        {
            return base.Channel.DownCheckDataFZQty(json, md5, key);
        }

        public string DownCheckDataQty(string json, string md5, string key)
        {
            return base.Channel.DownCheckDataQty(json, md5, key);
        }

        public string DownLoadDataPage(string json, string md5, string key)
        {
            return base.Channel.DownLoadDataPage(json, md5, key);
        }

        public string DownloadPrintModeToServer(string json, string md5, string key)
        {
            return base.Channel.DownloadPrintModeToServer(json, md5, key);
        }

        public string GetBigPic(string json, string md5, string key)
        {
            return base.Channel.GetBigPic(json, md5, key);
        }

        public string GetDInStoreDetail(string json, string md5, string key)
        {
            return base.Channel.GetDInStoreDetail(json, md5, key);
        }

        public string GetDInStoreMaster(string json, string md5, string key)
        {
            return base.Channel.GetDInStoreMaster(json, md5, key);
        }

        public string GetDInStoreQty(string json, string md5, string key)
        {
            return base.Channel.GetDInStoreQty(json, md5, key);
        }

        public string GetDOutStoreDetail(string json, string md5, string key)
        {
            return base.Channel.GetDOutStoreDetail(json, md5, key);
        }

        public string GetDOutStoreMaster(string json, string md5, string key)
        {
            return base.Channel.GetDOutStoreMaster(json, md5, key);
        }

        public string GetDOutstoreQty(string json, string md5, string key)
        {
            return base.Channel.GetDOutstoreQty(json, md5, key);
        }

        public string GetFreeNO(string json, string md5, string key)
        {
            return base.Channel.GetFreeNO(json, md5, key);
        }

        public string GetGiftLst(string json, string md5, string key)
        {
            return base.Channel.GetGiftLst(json, md5, key);
        }

        public string GetInStoreDetail(string json, string md5, string key)
        {
            return base.Channel.GetInStoreDetail(json, md5, key);
        }

        public string GetInStoreMaster(string json, string md5, string key)
        {
            return base.Channel.GetInStoreMaster(json, md5, key);
        }

        public string GetInStoreQty(string json, string md5, string key)
        {
            return base.Channel.GetInStoreQty(json, md5, key);
        }

        public string GetJhNo(string json, string md5, string key)
        {
            return base.Channel.GetJhNo(json, md5, key);
        }

        public string GetMaxSheetNO(string json, string md5, string key)
        {
            return base.Channel.GetMaxSheetNO(json, md5, key);
        }

        public string GetNzSourNo(string json, string md5, string key)
        {
            return base.Channel.GetNzSourNo(json, md5, key);
        }

        public string GetPmDetail(string json, string md5, string key)
        {
            return base.Channel.GetPmDetail(json, md5, key);
        }

        public string GetPmMaster(string json, string md5, string key)
        {
            return base.Channel.GetPmMaster(json, md5, key);
        }

        public string GetPrData(string json, string md5, string key)
        {
            return base.Channel.GetPrData(json, md5, key);
        }

        public string GetPrSheet(string json, string md5, string key)
        {
            return base.Channel.GetPrSheet(json, md5, key);
        }

        public string GetPublicInfo(string json, string md5, string key)
        {
            return base.Channel.GetPublicInfo(json, md5, key);
        }

        public string GetSOSaleDetail(string json, string md5, string key)
        {
            return base.Channel.GetSOSaleDetail(json, md5, key);
        }

        public string GetSOSaleMaster(string json, string md5, string key)
        {
            return base.Channel.GetSOSaleMaster(json, md5, key);
        }

        public string GetSOSaleQty(string json, string md5, string key)
        {
            return base.Channel.GetSOSaleQty(json, md5, key);
        }

        public string GetSelItemInfo(string json, string md5, string key)
        {
            return base.Channel.GetSelItemInfo(json, md5, key);
        }

        public string GetSelItemInfoQty(string json, string md5, string key)
        {
            return base.Channel.GetSelItemInfoQty(json, md5, key);
        }

        public string GetStoreGive(string json, string md5, string key)
        {
            return base.Channel.GetStoreGive(json, md5, key);
        }

        public string GetStoreRequstDetail(string json, string md5, string key)
        {
            return base.Channel.GetStoreRequstDetail(json, md5, key);
        }

        public string GetStoreRequstMaster(string json, string md5, string key)
        {
            return base.Channel.GetStoreRequstMaster(json, md5, key);
        }

        public string GetStoreRequstQty(string json, string md5, string key)
        {
            return base.Channel.GetStoreRequstQty(json, md5, key);
        }

        public string GetUpdateFileZip(string json)
        {
            return base.Channel.GetUpdateFileZip(json);
        }

        public string GetUpdateFiles(string ver)
        {
            return base.Channel.GetUpdateFiles(ver);
        }

        public string GetViprecharge(string json, string md5, string key)
        {
            return base.Channel.GetViprecharge(json, md5, key);
        }

        public string GetZPOrderDetail(string json, string md5, string key)
        {
            return base.Channel.GetZPOrderDetail(json, md5, key);
        }

        public string GetZPOrderMaster(string json, string md5, string key)
        {
            return base.Channel.GetZPOrderMaster(json, md5, key);
        }

        public string GetZPOrderQty(string json, string md5, string key)
        {
            return base.Channel.GetZPOrderQty(json, md5, key);
        }

        public string IsDownData(string json, string md5, string key)
        {
            return base.Channel.IsDownData(json, md5, key);
        }

        public string LabNewPrintDel(string json, string md5, string key)
        {
            return base.Channel.LabNewPrintDel(json, md5, key);
        }

        public string LabNewPrintQuery(string json, string md5, string key)
        {
            return base.Channel.LabNewPrintQuery(json, md5, key);
        }

        public string LabNewPrintUp(string json, string md5, string key)
        {
            return base.Channel.LabNewPrintUp(json, md5, key);
        }

        public string Login(string json, string md5, string Key)
        {
            return base.Channel.Login(json, md5, Key);
        }

        public string NewItemInfo(string json, string md5, string key)
        {
            return base.Channel.NewItemInfo(json, md5, key);
        }

        public string NewVipInfo(string json, string md5, string key)
        {
            return base.Channel.NewVipInfo(json, md5, key);
        }

        public string SaveScoreExchange(string json, string md5, string key)
        {
            return base.Channel.SaveScoreExchange(json, md5, key);
        }

        public string SelectStock(string json, string md5, string key)
        {
            return base.Channel.SelectStock(json, md5, key);
        }

        public string SelectStockNumFZ(string json, string md5, string key)
        {
            return base.Channel.SelectStockNumFZ(json, md5, key);
        }

        public string SelectStockNowNumFZ(string json, string md5, string key)
        {
            return base.Channel.SelectStockNowNumFZ(json, md5, key);
        }

        public string SelectStockNum(string json, string md5, string key)
        {
            return base.Channel.SelectStockNum(json, md5, key);
        }

        public string SelectStockNumS(string json, string md5, string key)
        {
            return base.Channel.SelectStockNumS(json, md5, key);
        }

        public string SelectVipInfo(string json, string md5, string key)
        {
            return base.Channel.SelectVipInfo(json, md5, key);
        }

        public string Test()
        {
            return base.Channel.Test();
        }

        public string UpCheckData(string json, string md5, string key)
        {
            return base.Channel.UpCheckData(json, md5, key);
        }

        public string UpdataInfo(string json, string md5, string key)
        {
            return base.Channel.UpdataInfo(json, md5, key);
        }

        public string UpdateVipInfo(string json, string md5, string key)
        {
            return base.Channel.UpdateVipInfo(json, md5, key);
        }

        public string UploadPrintModeToServer(string json, string md5, string key)
        {
            return base.Channel.UploadPrintModeToServer(json, md5, key);
        }

        public string VipExistCardNo(string json, string md5, string key)
        {
            return base.Channel.VipExistCardNo(json, md5, key);
        }

        public string VipSoreExChange(string json, string md5, string key)
        {
            return base.Channel.VipSoreExChange(json, md5, key);
        }

        public string Viprecharge(string json, string md5, string key)
        {
            return base.Channel.Viprecharge(json, md5, key);
        }
    }
}
