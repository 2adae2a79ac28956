using MILELOR.DMSFrame.Entity;
using MILELOR.Utility;
using System;
using System.Collections.Generic;

namespace MILELOR.Mobile.Model
{
    /// <summary>
    /// Plain data holder for one coupon record and its limit lists. There is no constructor and no
    /// initializer, so limitItemList, limitClsList and limitBrandList stay null until a caller
    /// assigns them, and readers must check for null before iterating rather than assume an empty
    /// list. The flag-like members such as elec_flag, valid_flag, is_rand and is_buy are strings,
    /// not bools, so any test on them compares stored text and must match the exact values the data
    /// uses. The dates are nullable, so a missing date reads as null rather than DateTime.MinValue.
    /// By contrast, lq_value, low_amt and limit_nums are non-nullable and default to 0, so an unset
    /// value cannot be told apart from a real zero. min_amt, max_amt, limit_qty, buy_amt and
    /// kl_rate are nullable decimals, so null there means no value was supplied, which differs from
    /// 0.
    /// </summary>
    public class lq_infoResult
    {
        /// <summary>
        /// 单据编号
        /// </summary>
        public string lq_no { get; set; }

        /// <summary>
        /// 流水标识
        /// </summary>
        public string lqat_no { get; set; }

        /// <summary>
        /// 类型
        /// </summary>
        public string lq_type { get; set; }

        /// <summary>
        /// 经营方式
        ///</summary>
        public string lq_name { get; set; }

        /// <summary>
        /// 不允许电子券
        /// </summary>
        public string elec_flag { get; set; }

        /// <summary>
        /// 不允许活动
        /// </summary>
        public string special_flag { get; set; }

        /// <summary>
        /// 状态
        /// </summary>
        public string lq_status { get; set; }

        /// <summary>
        /// 作废标志
        /// </summary>
        public string valid_flag { get; set; }

        /// <summary>
        /// 有效期始
        ///</summary>
        public DateTime? start_date { get; set; }

        /// <summary>
        /// 有效期止
        ///</summary>
        public DateTime? end_date { get; set; }

        /// <summary>
        /// 限制条件类型
        /// </summary>
        public string limit_type { get; set; }

        /// <summary>
        /// 属性类型
        /// </summary>
        public string lq_attr { get; set; }

        /// <summary>
        /// 单券价值
        /// </summary>
        public decimal lq_value { get; set; }

        /// <summary>
        /// 使用金额
        /// </summary>
        public decimal low_amt { get; set; }

        /// <summary>
        /// 使用数量
        /// </summary>
        public int limit_nums { get; set; }
        /// <summary>
        /// 单张使用标志
        /// </summary>
        public string alone_flag { get; set; }

        /// <summary>
        /// 销售单号
        /// </summary>
        public string sale_flowno { get; set; }

        /// <summary>
        /// 销售日期
        /// </summary>
        public DateTime? sale_date { get; set; }

        /// <summary>
        /// 制单门店
        /// </summary>
        public string create_branch { get; set; }

        /// <summary>
        /// 制单日期
        /// </summary>
        public DateTime? create_date { get; set; }

        /// <summary>
        /// 制单人
        /// </summary>
        public string create_man { get; set; }

        /// <summary>
        /// 发放门店
        /// </summary>
        public string pub_branch { get; set; }

        /// <summary>
        /// 发放日期
        /// </summary>
        public DateTime? pub_date { get; set; }

        /// <summary>
        /// 发放人员
        /// </summary>
        public string pub_man { get; set; }

        /// <summary>
        /// 发放来源
        /// </summary>
        public string pub_type { get; set; }

        /// <summary>
        /// 发放摘要
        /// </summary>
        public string pub_memo { get; set; }

        /// <summary>
        /// 作废日期
        /// </summary>
        public DateTime? cancel_date { get; set; }

        /// <summary>
        /// 作废门店
        /// </summary>
        public string cancel_branch { get; set; }

        /// <summary>
        /// 作废员工
        /// </summary>
        public string cancel_man { get; set; }

        /// <summary>
        /// 伪码
        /// </summary>
        public string pseudocode { get; set; }

        /// <summary>
        /// 条码
        /// </summary>
        public string barcode { get; set; }

        /// <summary>
        /// 会员等级
        /// </summary>
        public string viparea_no { get; set; }

        /// <summary>
        /// 起用日期
        /// </summary>
        public DateTime? lock_date { get; set; }

        /// <summary>
        /// 锁定验证串
        /// </summary>
        public string lock_str { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string wx_memo { get; set; }

        /// <summary>
        /// 是否随机优惠券
        /// </summary>
        public string is_rand { get; set; }

        /// <summary>
        /// 随机优惠券 最小值
        /// </summary>
        public decimal? min_amt { get; set; }

        /// <summary>
        /// 随机优惠券 最大值
        /// </summary>
        public decimal? max_amt { get; set; }

        /// <summary>
        /// 使用单数 限制类型
        /// </summary>
        public string limit_qty_type { get; set; }

        /// <summary>
        /// 使用单数 限制数量
        /// </summary>
        public decimal? limit_qty { get; set; }

        /// <summary>
        /// 优惠券类型
        ///</summary>
        public string lqat_name { get; set; }

        /// <summary>
        /// 是否可兑换
        ///</summary>
        public string is_buy { get; set; }

        /// <summary>
        /// 兑换价格
        ///</summary>
        public decimal? buy_amt { get; set; }

        /// <summary>
        /// 卡劵合并折扣率
        ///</summary>
        public decimal? kl_rate { get; set; }

        //获取单券商品数据
        public List<lq_limititem> limitItemList { get; set; }
        //获取单券商品类别数据
        public List<lq_limitcls> limitClsList { get; set; }
        //获取单券商品品牌数据
        public List<lq_limitbrand> limitBrandList { get; set; }
    }
}
