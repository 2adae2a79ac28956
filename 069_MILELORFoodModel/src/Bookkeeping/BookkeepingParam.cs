using System;
using System.Collections.Generic;

namespace MILELOR.Food.Model.Bookkeeping
{
    /*-------------------------------------------------------------
     * 企业记账实体类
     *------------------------------------------------------------*/

    public class BookkeepingParam:IParam
    {
        /// <summary>
        /// Paired with end_date to bound the period whose records are gathered for settlement; the
        /// code does not check that begin_date is not after end_date.
        /// </summary>
        public DateTime begin_date { get; set; }

        /// <summary>
        /// A DateTime is never null, so a request that leaves this unset carries DateTime.MinValue
        /// rather than "no limit".
        /// </summary>
        public DateTime end_date { get; set; }

        /// <summary>
        /// Filled from SysParam.softId when the object is constructed, so a later change to
        /// SysParam does not reach instances that already exist; a deserializer or caller that sets
        /// this property overwrites the default.
        /// </summary>
        public int softid { get; set; } = SysParam.softId;

        /// <summary>
        /// The company whose account is being settled.
        /// </summary>
        public string cmpy_no { get; set; }

        /// <summary>
        /// The settlement sheet number.
        /// </summary>
        public string sheet_no { get; set; }

        /// <summary>
        /// 1  单独记账,2 合并审核
        /// </summary>
        public string ApproveType { get; set; }   

        /// <summary>
        /// 记账单对象
        /// </summary>
        public rp_cmpyacc_tot_master master { get; set; }

        /// <summary>
        /// 记账单详情集合
        /// </summary>
        public List<rp_cmpyacc_tot_detail> details { get; set; }
    }

    /// <summary>
    /// Batch of settlement masters with their details, sent together with the company id and this
    /// branch's number.
    /// </summary>
    public class CmpyaccOrder
    {
        /// <summary>
        /// Details are kept in a flat list beside the masters rather than nested under them;
        /// sheet_no on each detail ties it to its master.
        /// </summary>
        public List<rp_cmpyacc_tot_master> masters { get; set; }

        /// <summary>
        /// A detail whose sheet_no matches no master in the batch has nothing in this class to link
        /// it to.
        /// </summary>
        public List<rp_cmpyacc_tot_detail> details { get; set; }
        /// <summary>
        /// Read from SysParam when the object is constructed, like the other softid defaults here.
        /// </summary>
        public int softid { get; set; } = SysParam.softId;

        /// <summary>
        /// Defaults to this till's branch number, read from SysParam.BranchNo when the object is
        /// constructed.
        /// </summary>
        public string branch_jg { get; set; } = SysParam.BranchNo;
    }

    /// <summary>
    /// 记账单据流水表
    /// </summary>
    public class pos_cmpy_flow
    {
        /// <summary>
        /// Sequence number of the flow record; rp_cmpyacc_tot_detail.flow_id holds the same kind of
        /// value to point back at a flow record.
        /// </summary>
        public int flow_id { get; set; }

        /// <summary>
        /// 单据号
        /// </summary>
        public string sheet_no { get; set; }
        /// <summary>
        /// 操作人编号
        /// </summary>
        public string oper_id { get; set; }
        /// <summary>
        /// 操作日期
        /// </summary>
        public DateTime? oper_date { get; set; }
        /// <summary>
        /// 企业代号
        /// </summary>
        public string cmpy_no { get; set; }
        /// <summary>
        /// 单据金额
        /// </summary>
        public decimal sheet_amt { get; set; }
        /// <summary>
        /// 持卡人
        /// </summary>
        public string cmpy_man { get; set; }
        /// <summary>
        /// 实收金额
        /// </summary>
        public decimal pay_amt { get; set; }
        /// <summary>
        /// 结账标志
        /// </summary>
        public string pay_flag { get; set; }
        /// <summary>
        /// 交易单
        /// </summary>
        public string deal_no { get; set; }

        /// <summary>
        /// Defaults to SysParam.softId at construction, so a record built before the company id is
        /// loaded keeps whatever value SysParam held then.
        /// </summary>
        public int softid { get; set; } = SysParam.softId;

    }

    /// <summary>
    /// 企业记账详情表
    /// </summary>
    public class rp_cmpyacc_tot_detail
    {
        /// <summary>
        /// 企业记账总单据号
        /// </summary>
        public string sheet_no { get; set; }

        /// <summary>
        /// 企业交易凭证号
        /// </summary>
        public string voucher_no { get; set; }

        /// <summary>
        /// 列4（流水号）
        /// </summary>
        public int flow_id { get; set; }
        /// <summary>
        /// 单据金额
        /// </summary>
        public decimal sheet_amt { get; set; }
        /// <summary>
        /// 实收金额
        /// </summary>
        public decimal pay_amt { get; set; }
        /// <summary>
        /// 持卡人
        /// </summary>
        public string cmpy_man { get; set; }
        /// <summary>
        /// Defaults to the current company id at construction, like the other softid properties.
        /// </summary>
        public int softid { get; set; } = SysParam.softId;
    }

    /// <summary>
    /// 企业记账主表
    /// </summary>
    public class rp_cmpyacc_tot_master
    {
        /// <summary>
        /// 企业编号
        /// </summary>
        public string cmpy_no { get; set; }
        /// <summary>
        /// 企业记账总单据号
        /// </summary>
        public string sheet_no { get; set; }
        /// <summary>
        /// 操作员
        /// </summary>
        public string jh_no { get; set; }
        /// <summary>
        /// 总单据金额
        /// </summary>
        public decimal sheet_amt { get; set; }
        /// <summary>
        /// 付款方式
        /// </summary>
        public string pay_type { get; set; }
        /// <summary>
        /// 实收金额
        /// </summary>
        public decimal pay_amt { get; set; }
        /// <summary>
        /// 起始日期
        /// </summary>
        public DateTime begin_date { get; set; }
        /// <summary>
        /// 截止日期
        /// </summary>
        public DateTime end_date { get; set; }
        /// <summary>
        /// 操作员
        /// </summary>
        public string oper_id { get; set; }
        /// <summary>
        /// 经办人
        /// </summary>
        public string deal_man { get; set; }
        /// <summary>
        /// 操作日期
        /// </summary>
        public DateTime oper_date { get; set; }
        /// <summary>
        /// 审核日期
        /// </summary>
        public DateTime approve_date { get; set; }
        /// <summary>
        /// 结账日期
        /// </summary>
        public DateTime pay_date { get; set; }
        /// <summary>
        /// 审核标志
        /// </summary>
        public string approve_flag { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string m_memo { get; set; }
        /// <summary>
        /// Company id and branch number both default from SysParam at construction; a master built
        /// for another branch must have branch_no set explicitly.
        /// </summary>
        public int softid { get; set; } = SysParam.softId;
        /// <summary>
        /// Defaults to the local branch number.
        /// </summary>
        public string branch_no { get; set; } = SysParam.BranchNo;

        /// <summary>
        /// 记账主表唯一编号（年月日+企业编号+门店编号+时分秒（记账单号生成后才生成））
        /// </summary>
        public string payId { get; set; }

        /// <summary>
        /// 门店名称
        /// </summary>
        public string branch_name { get; set; }

        /// <summary>
        /// 企业名称
        /// </summary>
        public string cmpy_name { get; set; }

        /// <summary>
        /// 操作人名字
        /// </summary>
        public string oper_name { get; set; }
    }

}
