namespace MILELOR.Mobile.Model
{
    /// <summary>
    /// 财务汇总表结果实体
    /// </summary>
    public class CaiWuSumReportResult
    {
        /// <summary>
        /// 当前EJ标识号
        /// </summary>
        public int? softid { get; set; }
        /// <summary>
        /// 营业员编号
        /// </summary>
        public string oper_id { get; set; }
        /// <summary>
        /// 营业员名称
        /// </summary>
        public string oper_name { get; set; }
        /// <summary>
        /// 统采进货数量
        /// </summary>
        public decimal cg_qty { get; set; }
        /// <summary>
        /// 统采进货金额
        /// </summary>
        public decimal cg_amt { get; set; }
        /// <summary>
        /// 统采退货数量
        /// </summary>
        public decimal cg2_qty { get; set; }
        /// <summary>
        /// 统采退货金额
        /// </summary>
        public decimal cg2_amt { get; set; }
        /// <summary>
        /// 掏成本额
        /// </summary>
        public decimal cg_tc_amt { get; set; }
        /// <summary>
        /// 批发出货数量
        /// </summary>
        public decimal pf_qty { get; set; }
        /// <summary>
        /// 批发出货金额
        /// </summary>
        public decimal pf_amt { get; set; }
        /// <summary>
        /// 批发毛进销价额
        /// </summary>
        public decimal pf_gross_amt { get; set; }
        /// <summary>
        /// 批发毛进销率
        /// </summary>
        public decimal pf_gross_rate { get; set; }
        /// <summary>
        /// 批发销退数量
        /// </summary>
        public decimal pf2_qty { get; set; }
        /// <summary>
        /// 批发销退金额
        /// </summary>
        public decimal pf2_amt { get; set; }
        /// <summary>
        /// 批发销退毛进销价额
        /// </summary>
        public decimal pf2_gross_amt { get; set; }
        /// <summary>
        /// 批发销退毛进销率
        /// </summary>
        public decimal pf2_gross_rate { get; set; }
        /// <summary>
        /// 批发毛进销成本额
        /// </summary>
        public decimal pf_tc_amt { get; set; }
        /// <summary>
        /// 零售出货数量
        /// </summary>
        public decimal pos_qty { get; set; }
        /// <summary>
        /// 零售出货金额
        /// </summary>
        public decimal pos_amt { get; set; }
        /// <summary>
        /// 零售毛利金额
        /// </summary>
        public decimal pos_gross_amt { get; set; }
        /// <summary>
        /// 零售毛利率
        /// </summary>
        public decimal pos_gross_rate { get; set; }
        /// <summary>
        /// 零售退货数量
        /// </summary>
        public decimal pos2_qty { get; set; }
        /// <summary>
        /// 零售退货金额
        /// </summary>
        public decimal pos2_amt { get; set; }
        /// <summary>
        /// 零售退货毛利金额
        /// </summary>
        public decimal pos2_gross_amt { get; set; }
        /// <summary>
        /// 零售退货毛利率
        /// </summary>
        public decimal pos2_gross_rate { get; set; }
        /// <summary>
        /// 零售掏成本额
        /// </summary>
        public decimal pos_tc_amt { get; set; }
        /// <summary>
        /// 销售出货数量（零售+批发退货）
        /// </summary>
        public decimal sale_qty { get; set; }
        /// <summary>
        /// 销售出货金额（零售+批发退货）
        /// </summary>
        public decimal sale_amt { get; set; }
        /// <summary>
        /// 销售毛利金额（零售+批发退货）
        /// </summary>
        public decimal sale_gross_amt { get; set; }
        /// <summary>
        /// 销售毛利率（零售+批发退货）
        /// </summary>
        public decimal sale_gross_rate { get; set; }
        /// <summary>
        /// 付款汇总-欠款
        /// </summary>
        public decimal pay_n_amt { get; set; }
        /// <summary>
        /// 付款汇总-现款
        /// </summary>
        public decimal pay_r_amt { get; set; }
        /// <summary>
        /// 付款汇总-统皮
        /// </summary>
        public decimal pay_tp_amt { get; set; }
        /// <summary>
        /// 付款汇总-信用卡
        /// </summary>
        public decimal pay_xy_amt { get; set; }
        /// <summary>
        /// 实际掏成本额
        /// </summary>
        public decimal fact_tc_amt { get; set; }

        
        #region 营业员属性
        
        /// <summary>
        /// 性别
        /// </summary>
        public string sex { get; set; }
        /// <summary>
        /// 部门
        /// </summary>
        public string dept_no { get; set; }
        /// <summary>
        /// 班组
        /// </summary>
        public string class_no { get; set; }
        /// <summary>
        /// 住址
        /// </summary>
        public string address_no { get; set; }
        /// <summary>
        /// 邮编
        /// </summary>
        public string post_no { get; set; }
        /// <summary>
        /// 身份证号
        /// </summary>
        public string id_no { get; set; }
        /// <summary>
        /// 入店时间
        /// </summary>
        public string in_date { get; set; }
        /// <summary>
        /// 学历
        /// </summary>
        public string study { get; set; }
        /// <summary>
        /// 出生日期
        /// </summary>
        public string birthday { get; set; }
        /// <summary>
        /// 手机
        /// </summary>
        public string tel { get; set; }
        /// <summary>
        /// 邮箱
        /// </summary>
        public string e_mail { get; set; }
        /// <summary>
        /// 家庭电话
        /// </summary>
        public string tel_home { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string memo { get; set; }
        
        #endregion
        /// <summary>
        /// 汇总页数
        /// </summary>
        public int page_count { get; set; }

    }
}
