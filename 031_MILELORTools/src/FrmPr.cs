using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using MILELOR.Tools.BLL;
using MILELOR.Tools.Model;
using MILELOR.Utility;

namespace MILELOR.Tools
{
    /// <summary>
    /// 价签申请单 (sheet picker of the print screens)
    /// </summary>
    public class FrmPr : FrmSheetSel
    {
        private BizPr bizPr = new BizPr();

        public FrmPr() : base(false)
        {
            Text = "价签申请单";
        }

        protected override IList QueryMasters(DateTime begin, DateTime end, string sheetNo)
        {
            var ret = bizPr.GetData(Param(sheetNo, begin, end));
            return ret == null ? new List<pr_master>() : ret.Masters;
        }

        protected override List<bi_item> QueryItems(object master)
        {
            var ret = bizPr.GetData(Param(SheetNoOf(master), null, null), true);
            if (ret == null) return new List<bi_item>();
            return ToItems(ret.Details.Where(d => d.sheet_no == SheetNoOf(master)).Select(d => Tuple.Create(d.item_id, (decimal)d.in_qty)));
        }

        protected override string SheetNoOf(object master)
        {
            return ((pr_master)master).sheet_no;
        }

        private pr_param Param(string sheetNo, DateTime? begin, DateTime? end)
        {
            return new pr_param
            {
                softid = SysPara.softid,
                branch_no = SysPara.BranchNo,
                sheet_no = sheetNo,
                startDate = begin.HasValue ? begin.Value.ToString("yyyy-MM-dd HH:mm:ss") : "",
                endDate = end.HasValue ? end.Value.ToString("yyyy-MM-dd HH:mm:ss") : ""
            };
        }
    }
}
