using System.Collections.Generic;

namespace MILELOR.Cloud.ServiceModel.Business.TransferPosService.Transfer.DTO_Transfer
{
    /// <summary>
    /// 单表查询
    /// </summary>
    public class SingleTableDto: BaseClass.BaseRequestPagingSoftidBranchNo
    {
        /// <summary>
        /// 表名
        /// </summary>
        public string TableName { get; set; }
        /// <summary>
        /// 按照什么字段查询
        /// </summary>
        public string SelectFieldNmae { get; set; }="*";
        /// <summary>
        /// 本地最大的流水
        /// </summary>
        public int LocalMaxFlow { get; set; }
        /// <summary>
        /// 服务器最大的流水
        /// </summary>
        public int MaxFlow { get; set; }
        /// <summary>
        /// 下载的数据集（使用Dictionary类型）
        /// </summary>
        public List<Dictionary<string, string>> dataPagings { get; set; }
        /// <summary>
        /// 前端传过来的主键集合
        /// </summary>
        public List<string> PrimaryKeyNames { get; set; }
        /// <summary>
        ///  是否按照机构编号下载数据
        /// </summary>
        public bool IsBranchNo { get; set; }
    }
    /// <summary>
    /// 单表查询应答
    /// </summary>
    public class SingleTableRep
    {
        /// <summary>
        /// 下载的数据集jsonString
        /// </summary>
        public string TableData { get; set; }
        /// <summary>
        /// 前端传回来用于判断前端资料
        /// </summary>
        public int PageIndex { get; set; }
        /// <summary>
        /// 数据集（只有key主键，不传所有属性）
        /// </summary>
        public List<Dictionary<string, string>> dataPagings { get; set; }
        /// <summary>
        /// 前端传过来的主键集合
        /// </summary>
        public List<string> PrimaryKeyNames { get; set; }
        /// <summary>
        /// 是否是数据下载的最后一次
        /// 说一下FALSE的应用场景，代销销售录入，需要分批传输库存
        /// 这样会有可能数据下载的时候没有问题，但是分批传输库存的时候出现问题，
        /// 需要返回客户端，提示用户，也方便定位那些数据传输库存失败了
        /// </summary>
        public bool IsDownOK { get; set; }
    }

}
