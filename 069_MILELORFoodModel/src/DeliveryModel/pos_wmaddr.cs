/*
 * Holds one delivery address record; softid and branch_jg are read from SysParam when the object
 * is created, so each record carries the current product and branch unless a caller overwrites
 * them.
 */
using System;

namespace MILELOR.Food.Model.DeliveryModel
{
    public class pos_wmaddr:IParam
    {
        public Decimal key_id { set; get; }  // 主键
        public int softid { set; get; } = SysParam.softId;  // productId
        public string branch_jg { set; get; } = SysParam.BranchNo;  // 挂靠机构
        public string py_code { set; get; }  // 拼音
        public string addr_name { set; get; }  // 收货地址名称
        public Nullable<int> sort_id { set; get; }  // 排序号
        public Nullable<System.DateTime> last_date { set; get; }  // 更新时间
        public int last_change { set; get; }  // 最后一次更新的类型
    }
}
