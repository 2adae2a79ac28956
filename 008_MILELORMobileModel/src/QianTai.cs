using MILELOR.Mobile.Model.DBModel;
using System.Collections.Generic;

namespace MILELOR.Mobile.Model
{
    //前台收银: 交接
    public class QianTaiShouYinReport_JH_Result
    {
        /// <summary>
        /// 来源 1pc,2wap
        /// </summary>
        public int? softid { get; set; }
        /// <summary>
        /// 交班日期
        /// </summary>
        public string oper_date { get; set; }
        /// <summary>
        /// 门店编码
        /// </summary>
        public string branch_no { get; set; }
        /// <summary>
        /// 门店名称
        /// </summary>
        public string branch_name { get; set; }
        /// <summary>
        /// 汇率
        /// </summary>
        public decimal coin_rate { get; set; }
        /// <summary>
        /// 本币编码
        /// </summary>
        public string coin_no { get; set; }
        /// <summary>
        /// 收营员编码
        /// </summary>
        public string oper_id { get; set; }
        /// <summary>
        /// 收营员名称
        /// </summary>
        public string oper_name { get; set; }
        /// <summary>
        /// 交接金额
        /// </summary>
        public decimal order_yiamt { get; set; }
        /// <summary>
        /// 上次交款的会员应还额
        /// </summary>
        public decimal vip_owe_amt { get; set; }
        /// <summary>
        /// 交接班标识:sale_flag=1
        /// </summary>
        public string jh { get; set; }
        /// <summary>
        /// 小票数
        /// </summary>
        public int sheet_qty { get; set; }
        /// <summary>
        /// 现金金额(支付本币的<amt>)
        /// </summary>
        public decimal xj_amt { get; set; }
        /// <summary>
        /// 销售金额(含会员价)
        /// </summary>
        public decimal sale_amt { get; set; }
        /// <summary>
        /// 退货金额(含会员价)
        /// </summary>
        public decimal sale_ret_amt { get; set; }
        /// <summary>
        /// 不沽清金额
        /// </summary>
        public decimal rsale_amt { get; set; }
        /// <summary>
        /// 银行卡金额
        /// </summary>
        public decimal? visa_amt { get; set; }
        /// <summary>
        /// 自有礼券实际充值金额
        /// </summary>
        public decimal zp_amt { get; set; }
        /// <summary>
        /// 会员收款金额（老会员）
        /// </summary>
        public decimal vip_amt { get; set; }
        /// <summary>
        /// 钱包支付额
        /// </summary>
        public decimal paper_amt { get; set; }
        /// <summary>
        /// 礼券金额
        /// </summary>
        public decimal lq_amt { get; set; }
        /// <summary>
        /// 毛利金额=销售毛利-退货毛利
        /// </summary>
        public decimal ml_amt { get; set; }
        /// <summary>
        /// 退货金额(会员价退货)
        /// </summary>
        public decimal vip_ret_amt { get; set; }
        /// <summary>
        /// 预定金额
        /// </summary>
        public decimal order_amt { get; set; }
        /// <summary>
        /// 积分额+充值额+退优惠券金额
        /// </summary>
        public decimal other_amt { get; set; }
        /// <summary>
        /// 挪用客户预存款
        /// </summary>
        public decimal ua_amt { get; set; }
        /// <summary>
        /// 银联金额
        /// </summary>
        public decimal ub_amt { get; set; }
        /// <summary>
        /// 优惠券金额
        /// </summary>
        public decimal uc_amt { get; set; }
        /// <summary>
        /// 团购额
        /// </summary>
        public decimal tp_amt { get; set; }
        /// <summary>
        /// 充值金额
        /// </summary>
        public decimal vd_amt { get; set; }
        /// <summary>
        /// 现金券金额
        /// </summary>
        public decimal vc_amt { get; set; }
        /// <summary>
        /// 微信支付
        /// </summary>
        public decimal wx_amt { get; set; }
        /// <summary>
        /// 自定义支付方式
        /// </summary>
        public decimal udefine_amt { get; set; }
        /// <summary>
        /// 页数
        /// </summary>
        public int page_count { get; set; }
        /// <summary>
        /// 交款单号
        /// </summary>
        public string zg_no { get; set; }
    }

    /// <summary>
    /// Base for the upload and suspended-order parameter objects, so each of them carries softid
    /// and is_approve alongside its own fields.
    /// </summary>
    public abstract class upPosData
    {
        /// <summary>
        /// Unlike the nullable softid on the handover report, this is a plain int, so a value that
        /// is never set reads as 0.
        /// </summary>
        public int softid { get; set; }
        /// <summary>
        /// Kept as a string, so it holds whatever flag text the sender supplies and nothing parses
        /// it here.
        /// </summary>
        public string is_approve { get; set; }
    }
    //前台收银  参数
    public class QianTaiSaleParam : upPosData
    {
        //pos_t_100001 辅助参数： 会员的注册方式 
        public string is_nopay { get; set; }
        //pos_t_100002 辅助参数： 付款是否直接写会员  
        public string is_vippay { get; set; }
        //pos_t_100003 辅助参数： 会员是否开单自动积分
        public string is_vip { get; set; }
        /// <summary>
        /// A single member sale record, next to the two lists of the same type below.
        /// </summary>
        public VipSaleParam vipSale { get; set; }
        public List<VipSaleParam> vipIntegrList { get; set; }
        public List<VipSaleParam> vipSaleList { get; set; }
        /// <summary>
        /// Every list here is null until assigned, so code that reads an upload has to handle a
        /// missing list as well as an empty one.
        /// </summary>
        public List<pos_t_saleflowParam> detail { get; set; }
        public List<pos_t_saleflow_orgParam> detail_org { get; set; }
        public List<pos_t_payflowParam> pay { get; set; }
        public List<pos_t_bwpayflowParam> bwpay { get; set; }
        public List<pos_t_retflowParam> retflow { get; set; }
        /// <summary>
        /// Only one master record per upload in this class, whereas QianTaiSaleUpParam carries a
        /// list of them.
        /// </summary>
        public pos_t_saleflow_masterParam saleflowMaster { get; set; }
        public string company { get; set; }
    }
    
    //前台 guadanrecord
    public class QianTaiGuaDanSaleParam : upPosData
    {
        /// <summary>
        /// Suspended-order lines use their own type, pos_t_saleflow_gj, not the regular sale-flow
        /// line type.
        /// </summary>
        public List<pos_t_saleflow_gj> detail { get; set; }
    }
    //前台 GuaDanSelParam
    public class QianTaiGuaDanSelParam : upPosData
    {
        public string flow_no { get; set; }
        public string branch_no { get; set; }
        public string oper_id { get; set; }
        /// <summary>
        /// Both bounds are plain strings, so their format and order are not checked when this
        /// object is filled.
        /// </summary>
        public string beginDate { get; set; }
        public string endDate { get; set; }
    }


    /// <summary>
    /// Holds the same record groups as QianTaiSaleParam, but typed with the pos_t_* classes instead
    /// of their Param counterparts, and without the member, company and auxiliary flag fields.
    /// </summary>
    public class QianTaiSaleUpParam : upPosData
    {
        public List<pos_t_saleflow> detail { get; set; }
        public List<pos_t_saleflow_org> detail_org { get; set; }
        public List<pos_t_payflow> pay { get; set; }
        public List<pos_t_bwpayflow> bwpay { get; set; }
        public List<pos_t_retflow> retflow { get; set; }
        /// <summary>
        /// A list, so one upload may carry several master records.
        /// </summary>
        public List<pos_t_saleflow_master> saleflowMaster { get; set; }
    }
}
