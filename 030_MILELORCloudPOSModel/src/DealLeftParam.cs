using System.Drawing;
using System.Collections.Generic;

namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// 小票参数
    /// </summary>
    public class DealLeftParam
    {
        /// <summary>
        /// 流程参数
        /// </summary>
        public Graphics g { get; set; }

        /// <summary>
        /// Font, colour and width in pixels are shared by every block drawn for the shift summary;
        /// widthPx bounds each line.
        /// </summary>
        public Font font { get; set; }

        public Color color { get; set; }

        public float widthPx { get; set; }

        /// <summary>
        /// 是否隐藏付款信息
        /// </summary>
        public bool isNotPrintAmt { get; set; }

        /// <summary>
        /// Each flag below switches one section of the shift receipt on or off.
        /// </summary>
        public bool IsHideXJ { get; set; }

        public bool IsPrintSSPrice { get; set; }

        public bool IsDealOffShowVpay { get; set; }

        public bool printNorCash { get; set; }
        public bool IsPrintZRPrice { get; set; }
        public bool IsPrintVip { get; set; }

        public bool isShowOrderGoods { get; set; }


        #region 打印填充参数

        /// <summary>
        /// 止总件数
        /// </summary>
        public string sumQty { get; set; }

        /// <summary>
        /// 应付金额
        /// </summary>
        public decimal? work_amt { get; set; }

        /// <summary>
        /// 实付金额
        /// </summary>
        public decimal paysum { get; set; }

        /// <summary>
        /// 退款额
        /// </summary>
        public decimal returnAmt { get; set; }

        /// <summary>
        /// 毛利额
        /// </summary>
        public decimal mlAmt { get; set; }

        /// <summary>
        /// 商品优惠
        /// </summary>
        public decimal ssAmt { get; set; }

        /// <summary>
        /// 付款方式
        /// </summary>
        public List<pos_v_dealpay_sum> dealpaysums { get; set; }

        /// <summary>
        /// 优惠金额
        /// </summary>
        public decimal yhAmt { get; set; }

        /// <summary>
        /// 应付金额
        /// </summary>
        public decimal yjAmt { get; set; }
        /// <summary>
        /// Fact_amt sits beside yjAmt, so the amount due and the amount actually paid can both be
        /// printed.
        /// </summary>
        public decimal Fact_amt { get; set; }
        /// <summary>
        /// 会员数量
        /// </summary>
        public int vipSum { get; set; }

        /// <summary>
        /// 会员消费金额
        /// </summary>
        public decimal vipFullAmt { get; set; }

        /// <summary>
        /// 积分换赠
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
        /// 代客下单
        /// </summary>
        public pos_payorderAmt payorderAmt { get; set; }
        #endregion


    }
}
