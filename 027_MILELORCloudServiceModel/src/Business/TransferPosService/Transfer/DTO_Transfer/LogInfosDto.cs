using System.Collections.Generic;
using MILELOR.Cloud.ServiceModel.Business.TransferPosService.Transfer.Entity;

namespace MILELOR.Cloud.ServiceModel.Business.TransferPosService.Transfer.DTO_Transfer
{
    /// <summary>
    /// 上传操作日志
    /// </summary>
    public class LogInfosDto: BaseClass.BaseRequest
    {
        /// <summary>
        /// pos_log客户端操作日志数据
        /// </summary>
        public List<pos_log> logs { get; set; }     
    }
}
