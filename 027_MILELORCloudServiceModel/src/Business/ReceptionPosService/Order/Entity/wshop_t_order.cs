using System;

namespace MILELOR.Cloud.ServiceModel.Business.ReceptionPosService.Order.Entity
{
    /// <summary>
    /// 微信订单表
    /// </summary>
    public class wshop_t_order
    {
        /// <summary>
        /// 软件编号
        /// </summary>
        public int softid { get; set; }
        /// <summary>
        /// 订单编号
        /// </summary>
        public string order_no { get; set; }
        /// <summary>
        /// openid
        /// </summary>
        public string openid { get; set; }
        /// <summary>
        /// 昵称
        /// </summary>
        public string nickname { get; set; }
        /// <summary>
        /// 微信头像
        /// </summary>
        public string headimgurl { get; set; }
        /// <summary>
        /// 订单添加时间
        /// </summary>
        public DateTime? add_time { get; set; }
        /// <summary>
        /// 订单确认时间
        /// </summary>
        public DateTime? confirm_time { get; set; }
        /// <summary>
        /// 完成时间
        /// </summary>
        public DateTime? complete_time { get; set; }
        /// <summary>
        /// 订单应支付总额
        /// </summary>
        public decimal payable_amount { get; set; }
        /// <summary>
        /// 订单实际支付总额
        /// </summary>
        public decimal real_amount { get; set; }
        /// <summary>
        /// 订单总额
        /// </summary>
        public decimal order_amount { get; set; }
        /// <summary>
        /// 订单状态<see cref="MILELOR.Cloud.ServiceModel.SysEnum.SysEnumPub.WXOrderStatusEnum"/> 
        /// 订单状态：0：未确认，1已确认，2已取消，3无效，4售后，5取消退款，6完成        
        /// </summary>
        public string order_status { get; set; }
        /// <summary>
        /// 支付状态
        /// <see cref="MILELOR.Cloud.ServiceModel.SysEnum.SysEnumPub.WXPaymentStatusEnum"/>
        /// 支付状态：0:未付款;1：已付款，2已退款，3已对单退款
        /// </summary>
        public string payment_status { get; set; }
        /// <summary>
        /// 发货状态
        /// <see cref="MILELOR.Cloud.ServiceModel.SysEnum.SysEnumPub.WXExpressStatusEnum"/>
        /// 发货状态：未发货，已发货，已收货，已退货  
        /// 公众买家中心，是国内所有物流公司的查询接口服务平台。如果需要进一步了解物流情况， 请联系对应的物流公司进行核实
        /// </summary>
        public string express_status { get; set; }
        /// <summary>
        /// 发货人
        /// </summary>
        public string delivery_man { get; set; }
        /// <summary>
        /// 发货时间
        /// </summary>
        public DateTime? express_time { get; set; }
        /// <summary>
        /// 发货单号
        /// </summary>
        public string express_no { get; set; }
        /// <summary>
        /// 物流公司
        /// </summary>
        public string express_id { get; set; }
        /// <summary>
        /// 物流费用
        /// </summary>
        public decimal express_fee { get; set; }
        /// <summary>
        /// 可用积分
        /// </summary>
        public decimal point { get; set; }
        /// <summary>
        /// 过程留言和备注
        /// </summary>
        public string message { get; set; }
        /// <summary>
        /// 订单备注
        /// </summary>
        public string remark { get; set; }
        /// <summary>
        /// 销售方式
        /// </summary>
        public string sell_way { get; set; }
        /// <summary>
        /// 原始订单号
        /// </summary>
        public string org_order_no { get; set; }
        /// <summary>
        /// 送货301金额
        /// </summary>
        public string fare_num1 { get; set; }
        /// <summary>
        /// 其他消费
        /// </summary>
        public string fare_num2 { get; set; }
        /// <summary>
        /// 储值充值
        /// </summary>
        public string fare_num3 { get; set; }
        /// <summary>
        /// 收货地址编号
        /// </summary>
        public int addressid { get; set; }
        /// <summary>
        /// 配送类型1：快递配送 2：门店自提 
        /// </summary>
        public string deliverytype { get; set; }
        /// <summary>
        /// 配送客户
        /// </summary>
        public string delivery_cust { get; set; }
        /// <summary>
        /// 配送完成时间
        /// </summary>
        public DateTime? delivery_time { get; set; }
        /// <summary>
        /// 配送备注
        /// </summary>
        public string delivery_desc { get; set; }
        /// <summary>
        /// 收货地址
        /// </summary>
        public string receive_addr { get; set; }
        /// <summary>
        /// 收货人
        /// </summary>
        public string receive_man { get; set; }
        /// <summary>
        /// 收货人手机
        /// </summary>
        public string receive_mobile { get; set; }
        /// <summary>
        /// 订单版本
        /// </summary>
        public string order_ver { get; set; }
        /// <summary>
        /// 机构编号
        /// </summary>
        public string branch_no { get; set; }
        /// <summary>
        /// 仓库
        /// </summary>
        public string depot_no { get; set; }
        /// <summary>
        /// 评价状态
        /// </summary>
        public string assess_status { get; set; }
        /// <summary>
        /// 用餐方式
        /// </summary>
        public string dinnerway { get; set; }
        /// <summary>
        /// 桌台号
        /// </summary>
        public string desk_no { get; set; }
        /// <summary>
        /// 可用积分
        /// </summary>
        public string userpoint { get; set; }
        /// <summary>
        /// 推送状态
        /// </summary>
        public string pushstatus { get; set; }
        /// <summary>
        /// 推送是否接受
        /// </summary>
        public string pushorder { get; set; }
        /// <summary>
        /// 退货操作员
        /// </summary>
        public string ret_oper_id { get; set; }
        /// <summary>
        /// 退货日期
        /// </summary>
        public DateTime? ret_oper_date { get; set; }
    }
}
