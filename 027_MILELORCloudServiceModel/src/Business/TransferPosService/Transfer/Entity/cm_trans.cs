using System;

namespace MILELOR.Cloud.ServiceModel.Business.TransferPosService.Transfer.Entity
{
    /// <summary>
    /// 标准数据传输表，说明行业基础参数传输哪些
    /// </summary>
    public class cm_trans
    {
        /// <summary>
        /// 软件编号
        /// </summary>
        public int softid { get; set; }
        /// <summary>
        /// 机构编号
        /// </summary>
        public string branch_no { get; set; }
        /// <summary>
        /// 表名
        /// </summary>
        public string table_id { get; set; }
        /// <summary>
        /// 是否分店传输，Y总店  
        /// </summary>
        public string IsBranch { get; set; }
        /// <summary>
        /// 上传下水位
        /// </summary>
        public Decimal up_flag { get; set; }
        /// <summary>
        /// 下载上水位
        /// </summary>
        public Decimal down_flag { get; set; }
        /// <summary>
        /// 是否能上传
        /// </summary>
        public string can_up { get; set; }
        /// <summary>
        /// 是否能下载
        /// </summary>
        public string can_down { get; set; }

    }
}
