using System.Collections.Generic;
using MILELOR.Cloud.POS.Model;

namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// 小票参数
    /// </summary>
    public class PrintDealOff
    {
        /// <summary>
        /// 预打印
        /// </summary>
        public bool isPrePrint { get; set; }

        /// <summary>
        /// 预打印单号 
        /// </summary>
        /// 
        public string printName { get; set; }
        /// <summary>
        /// DealZKRange is an integer setting for the discount sales section; its meaning is set by
        /// the code that reads it.
        /// </summary>
        public int DealZKRange { get; set; }

        public bool IsTraditional { get; set; }

        public bool IsPrintVipDealOff { get; set; }
        public bool IsItemSort { get; set; }
        /// <summary>
        /// 商家名称
        /// </summary>
        public string SoftName { get; set; }

        /// <summary>
        /// 小票头部
        /// </summary>
        public string Title { get; set; }


        /// <summary>
        /// 销售总额
        /// </summary>
        public string SaleSumTotal { get; set; }


        /// <summary>
        /// 是否打印导购员
        /// </summary>        
        public bool PrintSaleMan { get; set; }

        /// <summary>
        /// 打印小类统计
        /// </summary>
        public bool PrintCls { get; set; }

        /// <summary>
        /// IsZkSalesPrint controls whether zkSalesPrint is printed.
        /// </summary>
        public bool IsZkSalesPrint { get; set; }
        /// <summary>
        /// 打印销量统计
        /// </summary>
        public bool PrintItem { get; set; }
        #region 打印填充参数

        /// <summary>
        /// 乐刷交易单号 
        /// </summary>
        /// 云上通的交易单号，用来查询交易状态
        public string dealno { get; set; } = "";


        /// <summary>
        /// 营业
        /// </summary>
        public List<bi_item_other> ItemOther { get; set; } = new List<bi_item_other>();

        /// <summary>
        /// 开始时间
        /// </summary>
        public string beginDate { get; set; }

        /// <summary>
        /// 结束时间
        /// </summary>
        public string endDate { get; set; }

        /// <summary>
        /// 实收
        /// </summary>
        public decimal paysum { get; set; }

        /// <summary>
        /// 优惠
        /// </summary>
        public decimal yjamt { get; set; }

        /// <summary>
        /// 优惠
        /// </summary>
        public decimal yhamt { get; set; }

        /// <summary>
        /// 毛利
        /// </summary>
        public decimal mlamt { get; set; }

        /// <summary>
        /// 退款
        /// </summary>
        public decimal returnAmt { get; set; }

        /// <summary>
        /// 会员消费
        /// </summary>
        public decimal vipFullAmt { get; set; }

        /// <summary>
        /// 会员换赠
        /// </summary>
        public decimal vipGiveAmt { get; set; }
        /// <summary>
        /// 会员充值
        /// </summary>
        public decimal vipAddAmt { get; set; }
        /// <summary>
        /// 单数
        /// </summary>
        public int orderSum { get; set; }

        /// <summary>
        /// 会员次数
        /// </summary>
        public int vipSum { get; set; }

        /// <summary>
        /// 会员付款方式
        /// </summary>
        public List<pos_v_dealpay_sum> dealsums { get; set; } = new List<pos_v_dealpay_sum>();

        /// <summary>
        /// 会员流水
        /// </summary>
        public List<vip_infoResult> flowlist { get; set; } = new List<vip_infoResult>();

        /// <summary>
        /// 会员扣款
        /// </summary>
        public List<vip_infoResult> vippay { get; set; } = new List<vip_infoResult>();

        /// <summary>
        /// 会员退款
        /// </summary>
        public List<vip_infoResult> vipnopay { get; set; } = new List<vip_infoResult>();

        /// <summary>
        /// 交班原因
        /// </summary>
        public int yfSum { get; set; }

        /// <summary>
        /// 销售额(小类)
        /// </summary>
        public List<PrintDetail> totalPrintClsItem { get; set; } = new List<PrintDetail>();

        /// <summary>
        /// 销售额(大类)
        /// </summary>
        public List<PrintDetail> totalPrintCls { get; set; } = new List<PrintDetail>();

        /// <summary>
        /// 销量统计
        /// </summary>
        public List<PrintDetail> totalPrintItem { get; set; } = new List<PrintDetail>();

        /// <summary>
        /// 代客下单
        /// </summary>
        public List<pos_payorderResult> tList { get; set; } = new List<pos_payorderResult>();

        /// <summary>
        /// 充值手工
        /// </summary>
        public List<vip_infoResult> addlist { get; set; } = new List<vip_infoResult>();

        /// <summary>
        /// 打印折扣
        /// </summary>
        public List<PrintDetail> zkSalesPrint { get; set; } = new List<PrintDetail>();

        /// <summary>
        /// 热销
        /// </summary>
        public List<PrintDetail> SalePrint { get; set; } = new List<PrintDetail>();


        /// <summary>
        /// 零元控制是否显示金额
        /// </summary>
        public bool DZisNotPrintAmt { get; set; } = true;

        /// <summary>
        /// isPrintAmt is kept apart from DZisNotPrintAmt, which defaults to true, so amounts stay
        /// hidden on zero-value shifts unless switched off.
        /// </summary>
        public bool isPrintAmt { get; set; }

        /// <summary>
        /// 现金
        /// </summary>
        public bool printNorCash { get; set; }


        /// <summary>
        /// 应付金额
        /// </summary>
        public decimal workAmt { get; set; }

        /// <summary>
        /// 实付金额
        /// </summary>
        public decimal factAmt { get; set; }

        /// <summary>
        /// vipAddAmtSum counts recharge entries; vipAddAmt holds the amount.
        /// </summary>
        public int vipAddAmtSum { get; set; }


        /// <summary>
        /// 代客下单
        /// </summary>
        public pos_payorderAmt payorderAmt { get; set; }

        public bool isShowOrderGoods { get; set; }
        #endregion


    }
}
