using System;

namespace MILELOR.Cloud.ServiceModel.Business.ReceptionPosService.Order.Entity
{
    /// <summary>
    /// 销售单主档
    /// </summary>
    public class pos_master_order
    {
        /// <summary>
        /// 软件编号
        /// </summary>
        public int softid { get; set; }
        /// <summary>
        /// 单据编号
        /// </summary>
        public string sheet_no { get; set; }
        /// <summary>
        /// 订单来源<see cref="MILELOR.Cloud.ServiceModel.SysEnum.SysEnumPub.OrderJgEnum"/>
        /// </summary>
        public string order_jg { get; set; }
        /// <summary>
        /// 订单日期
        /// </summary>
        public DateTime? order_date { get; set; }
        /// <summary>
        /// 操作说明
        /// </summary>
        public string oper_txt { get; set; }
        /// <summary>
        /// 结账单号
        /// </summary>
        public string deal_no { get; set; }
        /// <summary>
        /// 操作人
        /// </summary>
        public string oper_id { get; set; }
        /// <summary>
        /// 机号
        /// </summary>
        public string jh_no { get; set; }
        /// <summary>
        /// VIP卡号
        /// </summary>
        public string vip_no { get; set; }
        /// <summary>
        /// 原金额
        /// </summary>
        public decimal org_amt { get; set; }
        /// <summary>
        /// 实收金额
        /// </summary>
        public decimal real_amt { get; set; }
        /// <summary>
        /// 付款金额
        /// </summary>
        public decimal pay_amt { get; set; }
        /// <summary>
        /// 毛利额
        /// </summary>
        public decimal ml_amt { get; set; }
        /// <summary>
        /// 订单状态 <see cref="MILELOR.Cloud.ServiceModel.SysEnum.SysEnumPub.OrderFlagEnum"/>
        /// </summary>
        public string order_flag { get; set; }
        /// <summary>
        /// 销售备注
        /// </summary>
        public string pos_memo { get; set; }

        /// <summary>
        /// 前台类型 <see cref="MILELOR.Cloud.ServiceModel.SysEnum.SysEnumPub.PosFrmEnum"/>
        /// </summary>
        public string pos_frm { get; set; }
        /// <summary>
        /// 对应原销售单
        /// </summary>
        public string org_sheet { get; set; }
        /// <summary>
        /// 区位编号<see cref="MILELOR.Cloud.ServiceModel.Business.Administrative.Sect.Entity.sys_sect"/>
        /// </summary>
        public string sect_no { get; set; }
        /// <summary>
        /// 桌台
        /// </summary>
        public string desk_no { get; set; }
        /// <summary>
        /// POS 客户端版本
        /// </summary>
        public int pos_ver { get; set; }
        /// <summary>
        /// 客户名称
        /// </summary>
        public string cust_name { get; set; }
        /// <summary>
        /// 联系电话
        /// </summary>
        public string cust_tel { get; set; }
        /// <summary>
        /// 送货地址
        /// </summary>
        public string cust_addr { get; set; }
        /// <summary>
        /// 定金额
        /// </summary>
        public decimal order_amt { get; set; }
        /// <summary>
        /// 预计提货的日期
        /// </summary>
        public DateTime? ys_date { get; set; }
        /// <summary>
        /// 条码编号nvarchar
        /// </summary>
        public string th_barcode { get; set; }
        /// <summary>
        /// 取货密码nvarchar
        /// </summary>
        public string th_pass { get; set; }
        /// <summary>
        /// 操作日期datetime
        /// </summary>
        public DateTime? oper_date { get; set; }
        /// <summary>
        /// 订单机构编号nvarchar
        /// </summary>
        public string branch_no { get; set; }
        /// <summary>
        /// 销售单号nvarchar
        /// </summary>
        public string sale_sheet { get; set; }
        /// <summary>
        /// 0自提，1快递送货，2门店送货
        /// </summary>
        public int deliver_type { get; set; }
    }
}
