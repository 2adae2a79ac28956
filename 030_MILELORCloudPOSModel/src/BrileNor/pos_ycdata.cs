using System;

namespace MILELOR.Cloud.POS.Model.BrileNor
{
    /// <summary>
    /// 预测数据CS结构
    /// </summary>
    [Serializable]
    public class pos_ycdata
    {
        /// <summary>
        /// 流水ID 后台识别
        /// </summary>
        public string flow_id { get; set; }

        /// <summary>
        /// 软件
        /// </summary>
        public int softid { get; set; }

        /// <summary>
        /// 交易日期
        /// </summary>
        public string oper_date { get; set; }

        /// <summary>
        /// 预测类型
        /// </summary>
        public int yc_type { get; set; }

        /// <summary>
        /// 单据号
        /// </summary>
        public string sheet_no { get; set; }

        /// <summary>
        /// 单据项次
        /// </summary>
        public int sheet_sort { get; set; }

        /// <summary>
        /// 交易机号
        /// </summary>
        public int jh_id { get; set; }

        /// <summary>
        /// 交易门店管理方
        /// </summary>
        public string branch_jg { get; set; }

        /// <summary>
        /// 交易门店
        /// </summary>
        public string branch_no { get; set; }

        /// <summary>
        /// 操作员
        /// </summary>
        public string oper_id { get; set; }

        /// <summary>
        /// 交易柜组
        /// </summary>
        public string deal_no { get; set; }

        /// <summary>
        /// 班次
        /// </summary>
        public string work_id { get; set; }

        /// <summary>
        /// 顾客会员号
        /// </summary>
        public string vip_id { get; set; }

        /// <summary>
        /// 商品主键
        /// </summary>
        public Nullable<int> item_id { get; set; }

        /// <summary>
        /// 单位
        /// </summary>
        public string unit_id { get; set; }

        /// <summary>
        /// 单位名称
        /// </summary>
        public string unit_name { get; set; }

        /// <summary>
        /// 商品转换系数
        /// </summary>
        public Nullable<decimal> unit_factor { get; set; }

        /// <summary>
        /// 销售数量
        /// </summary>
        public Nullable<decimal> sale_qty { get; set; }

        /// <summary>
        /// 商品原价
        /// </summary>
        public Nullable<decimal> org_prc { get; set; }

        /// <summary>
        /// 商品原价总额
        /// </summary>
        public Nullable<decimal> org_amt { get; set; }

        /// <summary>
        /// 实际销售价
        /// </summary>
        public Nullable<decimal> real_prc { get; set; }

        /// <summary>
        /// 总销售额
        /// </summary>
        public Nullable<decimal> real_amt { get; set; }

        /// <summary>
        /// 折扣总额
        /// </summary>
        public Nullable<decimal> zk_amt { get; set; }

        /// <summary>
        /// 开单人
        /// </summary>
        public string power_man { get; set; }

        /// <summary>
        /// 本条记录产生的时间戳，对应sql2005的timecol
        /// </summary>
        public string chg_stamp { get; set; }
    }
}
