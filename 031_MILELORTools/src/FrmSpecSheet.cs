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
    /// 特价单 (sheet picker of the print screens)
    /// </summary>
    public class FrmSpecSheet : FrmSheetSel
    {
        /// <summary>The sheets' member type: "" ordinary special sheets, "*" member ones (FrmVipSpecSheet).</summary>
        protected string vipType = "";

        public FrmSpecSheet(bool isStock) : base(isStock)
        {
            Text = "特价单";
        }

        protected override IList QueryMasters(DateTime begin, DateTime end, string sheetNo)
        {
            return BizPrice.GetSpecSheet(begin.ToString("yyyy-MM-dd"), end.ToString("yyyy-MM-dd"), SysPara.BranchNo, sheetNo, vipType)
                .GroupBy(s => s.saleSheet_no).Select(g => g.First()).ToList();
        }

        protected override List<bi_item> QueryItems(object master)
        {
            var sheet = (SpecSheetRet)master;
            var rows = BizPrice.GetSpecSheet(Convert.ToDateTime(sheet.start_date).ToString("yyyy-MM-dd"), Convert.ToDateTime(sheet.end_date).ToString("yyyy-MM-dd"), SysPara.BranchNo, sheet.saleSheet_no, vipType);
            return ToItems(rows.Select(r => r.itemId.ToIntEx()).Distinct().Select(id => Tuple.Create(id, decimal.One)));
        }

        protected override string SheetNoOf(object master)
        {
            return ((SpecSheetRet)master).saleSheet_no;
        }
    }
}
