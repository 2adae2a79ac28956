using System;
namespace MILELOR.Mobile.Model
{
    /// <summary>
    /// 采购统计分析参数类
    /// </summary>
    public class CaiGouReportParam
    {
        /// <summary>
        /// 平台ID，等于或小于0时查询全部
        /// </summary>
        public Nullable<int> softid { get; set; }
        /// <summary>
        /// 机构类型
        /// </summary>
        public string branch_type { get; set; }
        /// <summary>
        /// 机构名称
        /// </summary>
        public string branch_no { get; set; }
        /// <summary>
        /// 查询方式，开头、包括
        /// </summary>
        public string sech_key { get; set; }

        /// <summary>
        /// 品名
        /// </summary>
        public string item_name { get; set; }
        /// <summary>
        /// 货品类别方式
        /// </summary>
        public string clsno_type { get; set; }
        /// <summary>
        /// 货品类别
        /// </summary>
        public string item_clsno { get; set; }
        /// <summary>
        /// 品牌
        /// </summary>
        public string item_brand { get; set; }

        /// <summary>
        /// 操作员
        /// </summary>
        public string oper_id { get; set; }

        /// <summary>
        /// 采购员(经验上为进价员)
        /// </summary>
        public string deal_man { get; set; }

        /// <summary>
        /// 供应商
        /// </summary>
        public string sup_no { get; set; }


        /// <summary>
        /// 开始日期
        /// </summary>
        public string beginDate { get; set; }

        /// <summary>
        /// 结束日期
        /// </summary>
        public string endDate { get; set; }

        /// <summary>
        /// 货号(精确查找用)
        /// </summary>
        public string sale_no { get; set; }

        /// <summary>
        /// 关联单据
        /// </summary>
        public string trans_no { get; set; }

        /// <summary>
        /// 品牌名称
        /// </summary>
        public string item_brandname { get; set; }

        /// <summary>
        /// 流水号
        /// </summary>
        public string flow_no { get; set; }

        /// <summary>
        /// 有效标志
        /// </summary> 
        public string del_flag { get; set; }
        /// <summary>
        /// 禁用标志
        /// </summary>
        public string item_display_flag { get; set; }

        /// <summary>
        /// 开始年月
        /// </summary>
        public string begin_date { get; set; }
        /// <summary>
        /// 结束年月
        /// </summary>
        public string valid_date { get; set; }


        /// <summary>
        /// 发票状态
        /// </summary>
        public string invoice_flag { get; set; }

        /// <summary>
        /// 当前第几页
        /// </summary>
        public int pageIndex { get; set; }
        /// <summary>
        /// 分页大小
        /// </summary>
        public int page_count { get; set; }
    }
}
