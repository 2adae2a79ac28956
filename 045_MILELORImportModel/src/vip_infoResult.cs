namespace MILELOR.Import.Model
{
    /// <summary>
    /// Member card record used both as a query result and as input for top-ups and point or balance
    /// changes.
    /// </summary>
    public class vip_infoResult
    {
        /// <summary>
        /// 机号
        /// </summary>
        public int? softid { get; set; }

        #region  查询结果集
        /// <summary>
        /// vip卡号
        /// </summary>
        public string vip_no { get; set; }
        /// <summary>
        /// 多选，查询使用
        /// </summary>
        public string[] vip_nos { get; set; }
        /// <summary>
        /// 内部id
        /// </summary>
        public string vipin_id { get; set; }
        /// <summary>
        /// 密码
        /// </summary>
        public string vip_pass { get; set; }
        /// <summary>
        /// 卡类型
        /// </summary>
        public string viptype_no { get; set; }
        /// <summary>
        /// 姓名
        /// </summary>
        public string vip_name { get; set; }
        /// <summary>
        /// 性别
        /// </summary>
        public string vip_sex { get; set; }
        /// <summary>
        /// 地址
        /// </summary>
        public string vip_addr { get; set; }
        /// <summary>
        /// 邮编
        /// </summary>
        public string vip_zip { get; set; }
        /// <summary>
        /// 电话
        /// </summary>
        public string vip_tel { get; set; }

        /// <summary>
        /// 手机
        /// </summary>
        public string vip_mobile { get; set; }
        /// <summary>
        /// 传真
        /// </summary>
        public string vip_fax { get; set; }
        /// <summary>
        /// Email
        /// </summary>
        public string vip_email { get; set; }
        /// <summary>
        /// QQ
        /// </summary>
        public string vip_qq { get; set; }
        /// <summary>
        /// 微信
        /// </summary>
        public string vip_wx { get; set; }
        /// <summary>
        /// 生日
        /// </summary>
        public string birth_date { get; set; }
        /// <summary>
        /// 阳历
        /// </summary>
        public string birth_date2 { get; set; }
        /// <summary>
        /// 状态
        /// </summary>
        public string vip_status { get; set; }
        /// <summary>
        /// 加减/停用
        /// </summary>
        public string valid_flag { get; set; }
        /// <summary>
        /// 开始日期
        /// </summary>
        public string start_date { get; set; }
        /// <summary>
        /// 结束日期
        /// </summary>
        public string end_date { get; set; }
        /// <summary>
        /// 是否有效卡
        /// </summary>
        public bool Is_Datevalid { get; set; }

        /// <summary>
        /// The nullable amounts and counts stay null when the source has no value, so sums over
        /// them must treat null explicitly.
        /// </summary>
        public decimal? vip_totamt { get; set; }
        /// <summary>
        /// is_integral here is a string flag, unlike the bool of the same name on bi_item.
        /// </summary>
        public string is_integral { get; set; }
        public decimal? vip_integral { get; set; }
        public int? sale_nums { get; set; }
        public string is_spare { get; set; }
        public decimal? spare_amt { get; set; }
        public string pub_branch { get; set; }
        public string branch_no { get; set; }
        public string oper_id { get; set; }
        public string pub_date { get; set; }
        public string vip_memo { get; set; }
        public string py_code { get; set; }
        public string viparea_no { get; set; }
        public decimal? least_amt { get; set; }
        /// <summary>
        /// 卡类型名称
        /// </summary>
        public string viptype_name { get; set; }
        /// <summary>
        /// 工号名称
        /// </summary>
        public string pub_branch_name { get; set; }
        /// <summary>
        /// 卡状态名称
        /// </summary>
        public string vip_status_name { get; set; }

        /// <summary>
        /// Carries the payment-way name beside the pay_way code further down.
        /// </summary>
        public string pay_way_name { get; set; }
        /// <summary>
        /// 充值金额
        /// </summary>
        public decimal? add_cash { get; set; }

        /// <summary>
        /// 赠送金额
        /// </summary>
        public decimal? give_amt { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string add_memo { get; set; }

        /// <summary>
        /// 积分加减
        /// </summary>
        public decimal? jiajian_integral { get; set; }

        /// <summary>
        /// 储值加减金额
        /// </summary>
        public decimal? jiajian_cons_amount { get; set; }

        /// <summary>
        /// 操作类型 1 加积分 2 减积分  3加钱 4 减钱
        /// </summary>
        public int jiajian_type { get; set; }

        /// <summary>
        /// 交易编号
        /// </summary>
        public string deal_no { get; set; }

        /// <summary>
        /// 是否已启用
        /// </summary>
        public int isUse { get; set; }

        /// <summary>
        /// 显示长度
        /// </summary>
        public int? amount_length { get; set; }

        /// <summary>
        /// Carries a machine number as text, separate from the nullable softid above.
        /// </summary>
        public string jh_no { get; set; }

        /// <summary>
        /// 支付方式
        /// </summary>
        public string pay_way { get; set; }
        /// <summary>
        /// Held as one string, so several ids must be packed into a single value by the caller.
        /// </summary>
        public string ids { get; set; }
        #endregion

    }
}
