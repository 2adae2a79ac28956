namespace MILELOR.Cloud.POS.Transfer.posSvr
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class ServiceClient : System.ServiceModel.ClientBase<IService>, IService
    {
        public ServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) :
            base(binding, remoteAddress)
        {
        }

        public string BigDataDownLoad(string json, string md5, string key)
        {
            return base.Channel.BigDataDownLoad(json, md5, key);
        }

        public string CheckBigDataDownLoad(string json, string md5, string key)
        {
            return base.Channel.CheckBigDataDownLoad(json, md5, key);
        }

        public string DeleteImages(string path)
        {
            return base.Channel.DeleteImages(path);
        }

        public string DeleteItemFile(string path)
        {
            return base.Channel.DeleteItemFile(path);
        }

        public string DownLoadDataPage(string json, string md5, string key)
        {
            return base.Channel.DownLoadDataPage(json, md5, key);
        }

        public string DownLoadImages(string json, string md5, string key)
        {
            return base.Channel.DownLoadImages(json, md5, key);
        }

        public string DownLoadItem(string json, string md5, string key)
        {
            return base.Channel.DownLoadItem(json, md5, key);
        }

        public string GetBigPic(string json, string md5, string key)
        {
            return base.Channel.GetBigPic(json, md5, key);
        }

        public string GetFreeNO(string json, string md5, string key)
        {
            return base.Channel.GetFreeNO(json, md5, key);
        }

        public string GetGiftLst(string json, string md5, string key)
        {
            return base.Channel.GetGiftLst(json, md5, key);
        }

        public string GetJhNo(string json, string md5, string key)
        {
            return base.Channel.GetJhNo(json, md5, key);
        }

        public string GetMaxSheetNO(string json, string md5, string key)
        {
            return base.Channel.GetMaxSheetNO(json, md5, key);
        }

        public string GetPublicInfo(string json, string md5, string key)
        {
            return base.Channel.GetPublicInfo(json, md5, key);
        }

        public string IsDownData(string json, string md5, string key)
        {
            return base.Channel.IsDownData(json, md5, key);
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

        public string UpdateVipInfo(string json, string md5, string key)
        {
            return base.Channel.UpdateVipInfo(json, md5, key);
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
