using System.Collections.Generic;
namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// 小票参数
    /// </summary>
    public class PrintDealOffNew
    {
        /// <summary>
        /// 预打印
        /// </summary>
        public bool isPrePrint { get; set; }
        /// <summary>
        /// IsTraditional selects traditional characters for the printed text.
        /// </summary>
        public bool IsTraditional { get; set; }

        /// <summary>
        /// true-隐藏金额，false-显示金额
        /// </summary>
        public bool isNotPrintAmt { get; set; }


        /// <summary>
        /// 零元控制是否显示金额
        /// </summary>
        public bool DZisNotPrintAmt { get; set; }

        /// <summary>
        /// Same flag set as in DealLeftParam; it is copied across when the receipt is built.
        /// </summary>
        public bool IsHideXJ { get; set; }

        public bool IsPrintSSPrice { get; set; }

        public bool IsDealOffShowVpay { get; set; }

        public bool IsPrintZRPrice { get; set; }

        public bool printNorCash { get; set; }

        public bool isShowOrderGoods { get; set; }
        public bool IsPrintVip { get; set; }

        public bool IsPrintVipDealOff { get; set; }
        public bool IsPrintSort { get; set; }
        /// <summary>
        /// 打印小类统计
        /// </summary>
        public bool PrintCls { get; set; }

        /// <summary>
        /// 打印销量统计
        /// </summary>
        public bool PrintItem { get; set; }

        /// <summary>
        /// 是否打印导购员
        /// </summary>        
        public bool PrintSaleMan { get; set; }

        #region 打印填充参数

        /// <summary>
        /// 云上通的交易单号，用来查询交易状态
        /// </summary>
        public string dealNo { get; set; }

        /// <summary>
        /// 班结单
        /// </summary>
        public pos_deal dealInfo { get; set; }

        /// <summary>
        /// 开始时间
        /// </summary>
        public string beginDate { get; set; }

        /// <summary>
        /// 结束时间
        /// </summary>
        public string endDate { get; set; }

        /// <summary>
        /// 应付金额
        /// </summary>
        public decimal? work_amt { get; set; }

        /// <summary>
        /// 单数
        /// </summary>
        public int orderSum { get; set; }

        /// <summary>
        /// 实收
        /// </summary>
        public decimal paysum { get; set; }

        /// <summary>
        /// 退款
        /// </summary>
        public decimal returnAmt { get; set; }


        /// <summary>
        /// 毛利
        /// </summary>
        public decimal mlAmt { get; set; }

        /// <summary>
        /// 优惠
        /// </summary>
        public decimal ssAmt { get; set; }

        /// <summary>
        /// 会员付款方式
        /// </summary>
        public List<pos_v_dealpay_sum> dealpaysums { get; set; }


        /// <summary>
        /// 优惠
        /// </summary>
        public decimal yhAmt { get; set; }

        /// <summary>
        /// 优惠
        /// </summary>
        public decimal yjAmt { get; set; }
        /// <summary>
        /// Unlike PrintDealOff, no list here is initialised, so every list may be null and must be
        /// checked before use.
        /// </summary>
        public decimal Fact_amt { get; set; }

        /// <summary>
        /// 会员次数
        /// </summary>
        public int vipSum { get; set; }

        /// <summary>
        /// 会员消费
        /// </summary>
        public decimal vipFullAmt { get; set; }

        /// <summary>
        /// 会员换赠
        /// </summary>
        public decimal giveAmt { get; set; }

        /// <summary>
        /// 会员流水
        /// </summary>
        public List<vip_infoResult> flowlist { get; set; }

        /// <summary>
        /// 充值手工
        /// </summary>
        public List<vip_infoResult> addlist { get; set; }

        /// <summary>
        /// 会员扣款
        /// </summary>
        public List<vip_infoResult> vippay { get; set; }

        /// <summary>
        /// 会员退款
        /// </summary>
        public List<vip_infoResult> vipnopay { get; set; }

        /// <summary>
        /// 代客下单
        /// </summary>
        public List<pos_payorderResult> tList { get; set; }

        /// <summary>
        /// 充值手工笔数
        /// </summary>
        public int addAmtSum { get; set; }

        /// <summary>
        /// 会员充值额
        /// </summary>
        public decimal vipAddAmt { get; set; }

        /// <summary>
        /// 销售额(小类)
        /// </summary>
        public List<PrintDetail> totalPrintClsItem { get; set; }

        /// <summary>
        /// 销售额(大类)
        /// </summary>
        public List<PrintDetail> totalPrintCls { get; set; }

        /// <summary>
        /// 销量统计
        /// </summary>
        public List<PrintDetail> totalPrintItem { get; set; }

        /// <summary>
        /// 是否打印导购员销售
        /// </summary>        
        public bool IsSaleManPrint { get; set; }

        /// <summary>
        /// 导购员数据
        /// </summary>
        public List<DealSaleManModel> totalPrintSaleMan { get; set; }

        /// <summary>
        /// 代客下单
        /// </summary>
        public pos_payorderAmt payorderAmt { get; set; }

        #endregion


    }
}
