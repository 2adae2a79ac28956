/*
 * Plain data classes with no behaviour: a query filter (pr_param) and a result bundle (pr_result)
 * holding flat lists of header rows (pr_master) and line rows (pr_detail), a pair of old and new
 * sheet numbers, date-range and price holders, operator and print-template records, and a
 * three-level print setup tree. Nothing here validates or converts values. Date ranges therefore
 * travel as strings while pr_master carries nullable DateTime values, and any parsing happens in
 * the code that fills or reads them. Each collection property in this file starts as an empty
 * list, so a freshly constructed object can be iterated without null checks.
 */
using System.Collections.Generic;

namespace MILELOR.Tools.Model
{
    /// <summary>
    /// Filter for a sheet query; every member is optional text except softid, which stays 0 when it
    /// is not set.
    /// </summary>
    public class pr_param
    {
        public int softid { get; set; }
        public string branch_no { get; set; }
        public string sheet_no { get; set; }
        public string oper_id { get; set; }
        /// <summary>
        /// Start and end are plain strings with no format checked or parsed here, so whoever fills
        /// this filter and whoever reads it must agree on one format.
        /// </summary>
        public string startDate { get; set; }
        public string endDate { get; set; }
    }

    /// <summary>
    /// Masters and Details are separate flat lists, so matching each detail row to its master is
    /// left to the reader, for example by comparing sheet_no values.
    /// </summary>
    public class pr_result
    {
        public int softid { get; set; }
        public string branch_no { get; set; }
        /// <summary>
        /// Starts as an empty list so a result with no rows iterates cleanly, though a setter can
        /// still replace it with null.
        /// </summary>
        public System.Collections.Generic.List<pr_master> Masters { get; set; } = new System.Collections.Generic.List<pr_master>();
        public System.Collections.Generic.List<pr_detail> Details { get; set; } = new System.Collections.Generic.List<pr_detail>();
    }

    public class sheetCheck
    {
        public string oldsheet { get; set; }
        /// <summary>
        /// No rule here ties the new sheet number to the old one; either may be null.
        /// </summary>
        public string newsheet { get; set; }
    }

    public class pr_master
    {
        public int softid { get; set; }
        public string branch_no { get; set; }
        public string sheet_no { get; set; }
        public string oper_id { get; set; }
        /// <summary>
        /// Nullable, so a sheet with no operation or approval time holds null rather than a default
        /// DateTime.
        /// </summary>
        public System.Nullable<System.DateTime> oper_date { get; set; }
        public System.Nullable<System.DateTime> approve_date { get; set; }
        public string approve_flag { get; set; }
        public string m_memo { get; set; }
        public string use_sheet { get; set; }
        public string use_status { get; set; }
    }

    public class pr_detail
    {
        public int softid { get; set; }
        public string sheet_no { get; set; }
        public int sheet_sort { get; set; }
        public int item_id { get; set; }
        public string input_bar { get; set; }
        /// <summary>
        /// in_qty is an int, so fractional quantities cannot be stored here, unlike the decimal
        /// quantities used by zp_detail.
        /// </summary>
        public int in_qty { get; set; }
    }

    /// <summary>
    /// Base of SpecBase; both dates are strings, unlike the DateTime? range in ZPOrderParam.
    /// </summary>
    public class RangeDate
    {
        /// <summary>
        /// 开始时间
        /// </summary>
        public string StartDate { get; set; }

        /// <summary>
        /// 结束时间
        /// </summary>
        public string EndDate { get; set; }
    }

    /// <summary>
    /// 单品规格对象
    /// </summary>
    public class SpecBase : RangeDate
    {
        /// <summary>
        /// vip价
        /// </summary>
        public decimal vipPri { get; set; }
    }


    /// <summary>
    /// 返回的特价单参数
    /// </summary>
    public class SpecSheetRet
    {
        /// <summary>
        /// 打折机构
        /// </summary>
        public string branchNo { get; set; }
        /// <summary>
        /// 特价单草号
        /// </summary>
        public string saleSheet_no { get; set; }
        /// <summary>
        /// 开始日期
        /// </summary>
        public string start_date { get; set; }
        /// <summary>
        /// 结束日期
        /// </summary>
        public string end_date { get; set; }
        /// <summary>
        /// /商品id
        /// </summary>
        public string itemId { get; set; }
        /// <summary>
        /// /折扣类型
        /// </summary>
        public string prc_zk { get; set; }
        /// <summary>
        /// /折扣额
        /// </summary>
        public decimal prc_zkrate { get; set; }
        /// <summary>
        /// /最后品牌日期
        /// </summary>
        public string last_date { get; set; }
        /// <summary>
        /// /折扣单位类型
        /// </summary>
        public string unit_type { get; set; }
    }

    /// <summary>
    /// 操作员信息
    /// </summary>
    [System.Serializable]
    public class sys_operResult
    {

        /// <summary>
        /// 操作员代码
        /// </summary>
        public string oper_id { get; set; }

        /// <summary>
        /// 操作员名称
        /// </summary>
        public string oper_name { get; set; }

        /// <summary>
        /// 禁止零售单价大于批发单价
        /// </summary>
        public string notrptsup { get; set; }

    }

    /// <summary>
    /// 票据样式信息
    /// </summary>
    public class sys_posprint_file
    {

        /// <summary>
        /// 表示自动生成的流水号
        /// </summary>
        public int softid { get; set; }

        /// <summary>
        /// 模版编码
        /// </summary>
        public string mode_id { get; set; }

        /// <summary>
        /// 模版名称
        /// </summary>
        public string mode_name { get; set; }

        /// <summary>
        /// 模版类型
        /// </summary>
        public string mode_type { get; set; }

        /// <summary>
        /// 模版文件路径
        /// </summary>
        public string mode_file { get; set; }

        /// <summary>
        /// 操作工号
        /// </summary>
        public string oper_id { get; set; }

        /// <summary>
        /// 设置
        /// </summary>
        public string mode_set { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string print_remark { get; set; }

    }

    /// <summary>
    /// Root of the print setup tree: it holds one PrintInputConfig, which holds a list of
    /// PrintInput entries, each naming a template and its target columns. Every level is created on
    /// construction, so a new instance can be walked down to DestColumn without null checks.
    /// </summary>
    public class ToolSetupSet
    {
        /// <summary>
        /// 打印控件设置
        /// </summary>
        public PrintInputConfig PrintInputConfig { get; set; } = new PrintInputConfig();
    }


    public class PrintInputConfig
    {
        /// <summary>
        /// 配置
        /// </summary>
        public List<PrintInput> ConfigLst { get; set; } = new List<PrintInput>();
    }

    /// <summary>
    /// Nothing here stops two entries from sharing a ModelName, so a lookup by name must decide
    /// which entry wins.
    /// </summary>
    public class PrintInput
    {
        /// <summary>
        /// 模板名称
        /// </summary>
        public string ModelName { get; set; }

        /// <summary>
        /// 目标控件
        /// </summary>
        public List<string> DestColumn { get; set; }= new List<string>();
    }
}
