#pragma warning disable 1591

namespace winFromDoem.ServiceReference2 {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="ServiceReference2.ISerHost", CallbackContract=typeof(winFromDoem.ServiceReference2.ISerHostCallback), SessionMode=System.ServiceModel.SessionMode.Required)]
    public interface ISerHost {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISerHost/Login", ReplyAction="http://tempuri.org/ISerHost/LoginResponse")]
        string Login(string json, string md5, string Key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISerHost/UpWebInfo", ReplyAction="http://tempuri.org/ISerHost/UpWebInfoResponse")]
        void UpWebInfo(string json, string md5, string Key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISerHost/GetTabInfo", ReplyAction="http://tempuri.org/ISerHost/GetTabInfoResponse")]
        string GetTabInfo(string json, string md5, string Key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISerHost/IsDownData", ReplyAction="http://tempuri.org/ISerHost/IsDownDataResponse")]
        string IsDownData(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISerHost/UpPosLog", ReplyAction="http://tempuri.org/ISerHost/UpPosLogResponse")]
        string UpPosLog(string json, string md5, string Key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISerHost/DownLoadData", ReplyAction="http://tempuri.org/ISerHost/DownLoadDataResponse")]
        string DownLoadData(string json, string md5, string Key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISerHost/ChkVer", ReplyAction="http://tempuri.org/ISerHost/ChkVerResponse")]
        string ChkVer();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISerHost/GetUpdateFiles", ReplyAction="http://tempuri.org/ISerHost/GetUpdateFilesResponse")]
        string GetUpdateFiles(string ver);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISerHost/GetUpdateFile", ReplyAction="http://tempuri.org/ISerHost/GetUpdateFileResponse")]
        string GetUpdateFile(string filename);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISerHost/UpPosSaleInfo", ReplyAction="http://tempuri.org/ISerHost/UpPosSaleInfoResponse")]
        string UpPosSaleInfo(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISerHost/NewVipInfo", ReplyAction="http://tempuri.org/ISerHost/NewVipInfoResponse")]
        string NewVipInfo(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISerHost/UpdateVipInfo", ReplyAction="http://tempuri.org/ISerHost/UpdateVipInfoResponse")]
        string UpdateVipInfo(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISerHost/SelectVipInfo", ReplyAction="http://tempuri.org/ISerHost/SelectVipInfoResponse")]
        string SelectVipInfo(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISerHost/GetFreeNO", ReplyAction="http://tempuri.org/ISerHost/GetFreeNOResponse")]
        string GetFreeNO(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISerHost/GetJhNo", ReplyAction="http://tempuri.org/ISerHost/GetJhNoResponse")]
        string GetJhNo(string json, string md5, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISerHost/SelectStock", ReplyAction="http://tempuri.org/ISerHost/SelectStockResponse")]
        string SelectStock(string json, string md5, string key);
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface ISerHostCallback {
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ISerHost/SendMessage")]
        void SendMessage(string Message);
    }
}

#pragma warning restore 1591
