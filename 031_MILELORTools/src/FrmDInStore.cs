using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using MILELOR.Tools.BLL;
using MILELOR.Tools.Model;

namespace MILELOR.Tools
{
    /// <summary>
    /// 配送入库单 (sheet picker of the print screens)
    /// </summary>
    public class FrmDInStore : FrmSheetSel
    {
        private BizInStore bizInStore = new BizInStore();

        public FrmDInStore(bool isStock) : base(isStock)
        {
            Text = "配送入库单";
        }

        protected override IList QueryMasters(DateTime begin, DateTime end, string sheetNo)
        {
            return bizInStore.GetDInstoreMaster(new InStoreParam { sheetNo = sheetNo, branchNo = SysPara.BranchNo, begin = begin, end = end, indexPage = 1, pageSize = 1000, IsStock = isStock }) ?? new List<mi_masterResult>();
        }

        protected override List<bi_item> QueryItems(object master)
        {
            var details = bizInStore.GetDInstoreDetail(new InStoreParam { sheetNo = SheetNoOf(master), branchNo = SysPara.BranchNo, IsStock = isStock });
            if (details == null) return new List<bi_item>();
            return ToItems(details.Select(d => Tuple.Create(d.item_id, d.sub_qty)));
        }

        protected override string SheetNoOf(object master)
        {
            return (((mi_masterResult)master).sheet_no);
        }
    }
}
