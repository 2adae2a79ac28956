/*
 * Defines the request parameter shapes. RParam supplies softid, which ApproveParam and PickParam
 * inherit. The four image parameter classes declare their own softid instead of deriving from
 * RParam. All members are plain settable properties with no checks, so every string and list
 * starts null and softid starts at 0.
 */
using System.Collections.Generic;
using MILELOR.Mobile.Model.BaiDuModel;

namespace MILELOR.Mobile.Model
{
    /// <summary>
    /// post参数
    /// </summary>
    public class RParam
    {
        public int softid { get; set; }
    }
    /// <summary>
    /// 审核或取消审核参数
    /// </summary>
    public class ApproveParam : RParam
    {
        public string type { get; set; }//采购配货 cg_plan,采购盘点 cg_check,调出 ic_trans_out,仓间调整 ic_trans,报损报溢 ic_shift,收货确认: cg_shdhd,供应商退货:sp_rqreturn
        public string branch_no { get; set; }
        public string sheet_no { get; set; }
        public string approve_man { get; set; }
        public string oper_id { get; set; }
        public string computer_name { get; set; }
        public string appr_text { get; set; }
        public string approve_style { get; set; }
        /// <summary>
        /// Uses the same sys_t_imageResult type that upImageParam batches in itemList, so a single
        /// image record rides along with the approval.
        /// </summary>
        public sys_t_imageResult signature { get; set; }//签名
    }
    /// <summary>
    /// 开始(取消开始)配货或盘点参数
    /// </summary>
    public class PickParam : RParam
    {
        public string type { get; set; }//采购配货 cg_plan,采购盘点 cg_check,调出 ic_trans_out,仓间调整 ic_trans
        public string sheet_no { get; set; }
        public string deal_man { get; set; }
        public string oper_id { get; set; }
        /// <summary>
        /// Kept as a string, so the flag values travel as text and any comparison must be against
        /// "0" or "1", not against numbers.
        /// </summary>
        public string startpick_flag { get; set; }//开始标志 0标志作业人确认 1 标志开始配货或盘点
    }
    /// <summary>
    /// 通过想加禁忌添加图片
    /// </summary>
    public class imageParam
    {
        public int softid { get; set; }
        /// <summary>
        /// A list rather than a single item number, unlike selImageParam and delImageParam, which
        /// each name one item_no.
        /// </summary>
        public List<string> itemNoList { get; set; }
        public int pageIndex { get; set; }
    }
    public class selImageParam
    {
        public int softid { get; set; }
        public string type { get; set; }
        public string item_no { get; set; }
        public string barcode { get; set; }
        public string item_subno { get; set; }
    }
    public class delImageParam
    {
        public int softid { get; set; }
        public string type { get; set; }
        public string item_no { get; set; }
        public string flow_id { get; set; }
    }
    //添加图片参数
    public class upImageParam
    {
        public int softid { get; set; }
        public string branchNo { get; set; }
        /// <summary>
        /// Groups many image records under one branchNo, while the select and delete parameters
        /// carry only one item each.
        /// </summary>
        public List<sys_t_imageResult> itemList { get; set; }
    }
    
}
