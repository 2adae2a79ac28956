/*
 * Bundles delivery phone, address, name and the address and surname pinyin into one parameter
 * object; softid and branch_jg start from SysParam.
 */
using System;

namespace MILELOR.Food.Model.DeliveryModel
{
    public class pos_wsparam:IParam
    {
        /// <summary>
        /// Type has no initialiser, so it starts at 0 unless the caller sets it.
        /// </summary>
        public int Type { get; set; }
        public string DeliveryPhone { set; get; } //订餐手机
        public string DeliveryAddr { set; get; }  //订餐地址
        public string DeliveryName { set; get; }  //订餐姓名
        public Decimal flow_id { set; get; } // 流水号
        public string Addr_name { set; get; } //收货地址描述
        public string Addr_Py_Code { set; get; } //收货地址拼音
        public string Last_Name { set; get; } //姓氏
        public string Last_Py_Code { set; get; } //姓氏拼音
        public int softid { set; get; } = SysParam.softId;  // productId
        public string branch_jg { set; get; } = SysParam.BranchNo;  // 挂靠机构
    }
}
