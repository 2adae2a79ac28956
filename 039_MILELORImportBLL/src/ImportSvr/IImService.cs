namespace MILELOR.Import.BLL.ImportSvr {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="ImportSvr.IImService")]
    public interface IImService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IImService/ImportData", ReplyAction="http://tempuri.org/IImService/ImportDataResponse")]
        string ImportData(string json, string md5, string Key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IImService/CreatePosData", ReplyAction="http://tempuri.org/IImService/CreatePosDataResponse")]
        string CreatePosData(string json, string md5, string Key);
    }
}
