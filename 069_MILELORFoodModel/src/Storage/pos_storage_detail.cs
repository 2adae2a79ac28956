using System;
using System.Collections.Generic;

namespace MILELOR.Food.Model.Storage
{
    /// <summary>
    /// One line of the prepaid dish ledger; it can also carry lists of further entries in
    /// ListStorage and listInfo, which stay null until set.
    /// </summary>
    public class pos_storage_detail : IParam
    {
        /// <summary>
        /// 挂靠机构
        /// </summary>
        public string branch_no { set; get; }
        /// <summary>
        /// 卡号
        /// </summary>
        public string vip_no { set; get; }
        /// <summary>
        /// 卡密码
        /// </summary>
        public string vip_pwd { set; get; }
        /// <summary>
        /// 联系方式
        /// </summary>
        public string phone { set; get; }
        /// <summary>
        /// 失效时间
        /// </summary>
        public DateTime? expire_date { set; get; }
        /// <summary>
        /// 菜品编号
        /// </summary>
        public int item_id { set; get; }
        /// <summary>
        /// 菜品名称
        /// </summary>
        public string item_name { set; get; }
        /// <summary>
        /// 操作日期
        /// </summary>
        public DateTime oper_date { set; get; }
        /// <summary>
        /// 单据编号
        /// </summary>
        public string sheet_no { set; get; }
        /// <summary>
        /// 单据数量
        /// </summary>
        public decimal sheet_qty { set; get; }
        /// <summary>
        /// 操作类型 买入buy or 消费sale
        /// </summary>
        public string oper_type { set; get; }
        /// <summary>
        /// 储值数量
        /// </summary>
        public decimal qty { set; get; }
        /// <summary>
        /// 操作备注
        /// </summary>
        public string memo { set; get; }
        /// <summary>
        /// 操作人
        /// </summary>
        public string operid { set; get; }
        /// <summary>
        /// 会员端操作人; when set, BizStorage puts it on the message instead of operid
        /// </summary>
        public string oper_vipcode { set; get; }
        /// <summary>
        /// 储值List
        /// </summary>
        public List<pos_storage_detail> ListStorage { set; get; }
        /// <summary>
        /// 储值台账
        /// </summary>
        public List<StorageModel> listInfo { set; get; }
        /// <summary>
        /// 来源
        /// </summary>
        public int softid { set; get; } = SysParam.softId;
        /// <summary>
        /// 挂接分支机构
        /// </summary>
        public string branch_jg { set; get; } = SysParam.BranchNo;
    }
}
