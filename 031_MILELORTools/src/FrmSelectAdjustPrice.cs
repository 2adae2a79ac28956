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
    /// 调价单 (sheet picker of the print screens)
    /// </summary>
    public class FrmSelectAdjustPrice : FrmSheetSel
    {
        private BizPmPrice bizPmPrice = new BizPmPrice();

        public FrmSelectAdjustPrice(bool isStock) : base(isStock)
        {
            Text = "调价单";
        }

        protected override IList QueryMasters(DateTime begin, DateTime end, string sheetNo)
        {
            return bizPmPrice.GetPmMaster(new PmMasterParam { softid = SysPara.softid, branch = SysPara.BranchNo, trade = SysPara.posTrade, beginDate = begin, endDate = end, sheetNo = sheetNo, indexPage = 1, pageSize = 1000 }) ?? new List<pmMaster>();
        }

        protected override List<bi_item> QueryItems(object master)
        {
            var pm = (pmMaster)master;
            var ret = bizPmPrice.GetPmDetail(new PmDetailParam { softid = SysPara.softid, branch = SysPara.BranchNo, trade = SysPara.posTrade, sheet_no = pm.sheet_no, branchNo = pm.branch_no, guid = pm.guid, indexPage = 1, pageSize = 1000 });
            if (ret == null || ret.Item1 == null) return new List<bi_item>();
            return ToItems(ret.Item1.Select(d => Tuple.Create(d.item_id, decimal.One)));
        }

        protected override string SheetNoOf(object master)
        {
            return ((pmMaster)master).sheet_no;
        }
    }
}
