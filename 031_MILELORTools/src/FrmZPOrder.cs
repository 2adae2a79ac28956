using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using MILELOR.Tools.BLL;
using MILELOR.Tools.Model;

namespace MILELOR.Tools
{
    /// <summary>
    /// 中拍订单 (sheet picker of the print screens)
    /// </summary>
    public class FrmZPOrder : FrmSheetSel
    {
        private BizInStore bizInStore = new BizInStore();

        public FrmZPOrder(bool isStock) : base(isStock)
        {
            Text = "中拍订单";
        }

        protected override IList QueryMasters(DateTime begin, DateTime end, string sheetNo)
        {
            return bizInStore.GetZPOrderMaster(new ZPOrderParam { sheetNo = sheetNo, branchNo = SysPara.BranchNo, begin = begin, end = end, indexPage = 1, pageSize = 1000, IsStock = isStock }) ?? new List<zp_masterResult>();
        }

        protected override List<bi_item> QueryItems(object master)
        {
            var details = bizInStore.GetZPOrderDetail(new ZPOrderParam { sheetNo = SheetNoOf(master), branchNo = SysPara.BranchNo, IsStock = isStock });
            if (details == null) return new List<bi_item>();
            return ToItems(details.Select(d => Tuple.Create(d.item_id, d.sub_qty)));
        }

        protected override string SheetNoOf(object master)
        {
            return (((zp_masterResult)master).sheet_no);
        }
    }
}
