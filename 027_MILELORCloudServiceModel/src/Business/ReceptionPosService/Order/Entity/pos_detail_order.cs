using System;

namespace MILELOR.Cloud.ServiceModel.Business.ReceptionPosService.Order.Entity
{
    /// <summary>
    /// 销售商品明细资料
    /// </summary>
    public class pos_detail_order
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
        /// 单据明细序号
        /// </summary>
        public int sheet_sort { get; set; }
        /// <summary>
        /// 操作日期
        /// </summary>
        public DateTime? oper_date { get; set; }
        /// <summary>
        /// 商品编码
        /// </summary>
        public int item_id { get; set; }
        /// <summary>
        /// 输入条码
        /// </summary>
        public string input_bar { get; set; }
        /// <summary>
        /// 销售方式
        /// <see cref="MILELOR.Cloud.ServiceModel.SysEnum.SysEnumPub.SellWayEnum"/>
        /// </summary>
        public string sell_way { get; set; }
        /// <summary>
        /// 单位类型 
        /// <see cref="MILELOR.Cloud.ServiceModel.SysEnum.SysEnumPub.UnitTypeEnum"/>
        /// </summary>
        public string unit_type { get; set; }
        /// <summary>
        /// 单位编码
        /// </summary>
        public string unit_no { get; set; }
        /// <summary>
        /// 单位包装含量
        /// </summary>
        public decimal unit_pack { get; set; }
        /// <summary>
        /// 基本销售数量
        /// </summary>
        public decimal sub_qty { get; set; }
        /// <summary>
        /// 原单价
        /// </summary>
        public decimal org_prc { get; set; }
        /// <summary>
        /// 实际单价
        /// </summary>
        public decimal real_prc { get; set; }
        /// <summary>
        /// 原金额
        /// </summary>
        public decimal org_amt { get; set; }
        /// <summary>
        /// 实际金额
        /// </summary>
        public decimal real_amt { get; set; }
        /// <summary>
        /// 特殊标志
        /// </summary>
        public string spec_type { get; set; }
        /// <summary>
        /// 特殊价格折让单号、调价单、促销单
        /// </summary>
        public string spec_sheet { get; set; }
        /// <summary>
        /// 赠送的VIP积分
        /// </summary>
        public decimal vip_integral { get; set; }
        /// <summary>
        /// 导购员
        /// </summary>
        public string sale_man { get; set; }
        /// <summary>
        /// 毛利额
        /// </summary>
        public decimal ml_amt { get; set; }
        /// <summary>
        /// 权限
        /// </summary>
        public string power_id { get; set; }        
        /// <summary>
        /// 销售备注
        /// </summary>
        public string sale_memo { get; set; }
        /// <summary>
        /// 是否柜组商品
        /// </summary>
        public string is_itemcs { get; set; }
        /// <summary>
        /// 是否打印
        /// </summary>
        public string is_print { get; set; }
        /// <summary>
        /// 包号
        /// </summary>
        public int pack_no { get; set; }
        /// <summary>
        /// 尺码
        /// </summary>
        public string item_size { get; set; }
        /// <summary>
        /// 颜色Id
        /// </summary>
        public int color_id { get; set; }
        /// <summary>
        /// 模型Id
        /// </summary>
        public int cm_id { get; set; }
        /// <summary>
        /// 手动调整金额
        /// </summary>
        public decimal add_amt { get; set; }
        /// <summary>
        /// 分摊优惠金额
        /// </summary>
        public decimal round_amt { get; set; }
    }
}
