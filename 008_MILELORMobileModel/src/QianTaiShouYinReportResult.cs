/*
 * Holds one row of a front-desk cashier report as a bag of settable properties with no logic of
 * its own. It carries identifying strings for the date, branch, item and counter, then decimal
 * amounts per payment or income kind with a few int counts, and finally three string codes. Other
 * code fills and reads it.
 */
namespace MILELOR.Mobile.Model
{
    public class QianTaiShouYinReportResult
    {

        /// <summary>
        /// This is nullable, so a row can leave it unset, while the non-nullable numbers default to
        /// 0.
        /// </summary>
        public int? softid { get; set; }      //流水号
        /// <summary>
        /// This is stored as a string, so no date format or parsing is enforced here.
        /// </summary>
        public string oper_date { get; set; }      //营业日期
        public string branch_no { get; set; }   //分店编号
        public string branch_name { get; set; }      //分店名称
        /// <summary>
        /// An unassigned value reads as 0, not null, so it cannot be told apart from a real zero
        /// rate.
        /// </summary>
        public decimal coin_rate { get; set; }   //换币率
        public string item_name { get; set; }      //营收项目
        public string item_subno { get; set; }
        public string counter_no { get; set; }   //柜台编码

        public decimal xj_amt { get; set; } //现金收款
        /// <summary>
        /// This count sits beside xj_amt and defaults to 0.
        /// </summary>
        public int xj_qty { get; set; }
        /// <summary>
        /// This is the only nullable amount, so readers must handle null here but not for the other
        /// amounts.
        /// </summary>
        public decimal? visa_amt { get; set; }    //信用卡收款
        public int visa_qty { get; set; }
        public decimal visa1_amt { get; set; }    //储值卡收款
        public int visa1_qty { get; set; }
        public decimal udefine_amt { get; set; } //使用优免
        public decimal zp_amt { get; set; }   //直接赠品
        public decimal vip_amt { get; set; }    //会员积分

        public decimal paper_amt { get; set; } //优免读取面额
        public decimal lq_amt { get; set; }    //营收金额
        public decimal ml_amt { get; set; } //折扣毛利率
        public decimal vip_owe_amt { get; set; } //会员新增欠账

        public decimal vip_ret_amt { get; set; }    //会员还款
        public decimal order_amt { get; set; }    //会员还赊销 其他订单收款


        public decimal other_amt { get; set; } //其他收款
        public decimal ua_amt { get; set; }    //赊销收款
        public decimal ub_amt { get; set; }    //代金券销售
        public decimal ue_amt { get; set; } //会员充值
        public decimal uf_amt { get; set; }    //礼券收款
        public decimal ug_amt { get; set; }    //其他收款   501
        public decimal uh_amt { get; set; } //外卡1
        public decimal ui_amt { get; set; }    //外卡2
        public decimal uj_amt { get; set; }    //外卡3
        public decimal uk_amt { get; set; }    //外卡4
        public decimal ul_amt { get; set; } //外卡5
        public decimal um_amt { get; set; }    //内卡单品使用
        public decimal uc_amt { get; set; }    //银联商务刷卡
        public decimal tp_amt { get; set; } //转账支付
        public decimal vd_amt { get; set; }    //延期收款
        public decimal vc_amt { get; set; }    //冲账收款

        public decimal wx_amt { get; set; } //微信充值

        /// <summary>
        /// These strings stay null until set.
        /// </summary>
        public string colorcm_barcode { get; set; }
        public string color_no { get; set; }
        public string cm_no { get; set; }

        /// <summary>
        /// This defaults to 0 when never assigned.
        /// </summary>
        public int page_count { get; set; }//用于判断纯服务订单

    }
}
