using MILELOR.Food.DAL.ItemInfo;
using System;
using System.Collections.Generic;
using MILELOR.Food.Model;
using MILELOR.SrvProxy;
using MILELOR.Utility;
using MILELOR.Food.ControlEx;
using System.Windows.Forms;

namespace MILELOR.Food.POS.BLL
{
    public class BizItemInfo
    {
        public static MILELOR.Food.Model.PageQueryResult<bi_itemParam> GetPageLst(bi_itemParam condition)
        {
            MILELOR.Food.Model.PageQueryResult<bi_itemParam> dtResult = new MILELOR.Food.Model.PageQueryResult<bi_itemParam>();
            dtResult.bResult = false;
            try
            {
                int totalPageSize = -1;

                // totalPageSize is set by the DAL. It is copied into iPageSize only when the list
                // is not null.
                List<bi_itemParam> lstResult = new DalItemInfo().GetPageLst(condition, out totalPageSize);
                // A null list leaves bResult false with no errMsg, and exceptions are logged with
                // their message returned. Callers must check bResult, not LstResult.
                if (lstResult != null)
                {
                    dtResult.LstResult = lstResult;
                    dtResult.iPageSize = totalPageSize;
                    dtResult.bResult = true;
                }
            }
            catch (Exception ex)
            {
                dtResult.bResult = false;
                dtResult.errMsg = ex.Message;
                MILELOR.Utility.Log.WriteLog(typeof(BizItemInfo), ex);
            }
            return dtResult;
        }

        /// <summary>
        /// 菜品表 of the handheld (005 FrmMoble writes the lines to a .TXT file and lists the names). 036 holds no
        /// such export; its fields take the widths of 036's other handheld tables, which name a dish by its item_id
        /// (6, '0') and a class by its code right-padded with '0' to 6: item_id, name (20) padded by
        /// Print.GetOrderDishesText (a Chinese character counts two), price right-aligned in 9, class code.
        /// </summary>
        public List<string> GetItemInfoList(int softid, ref List<string> itemNameList)
        {
            List<string> lines = new List<string>();
            itemNameList = new List<string>();
            List<bi_itemParam> items = new BizItem().GetItemInfoList(new bi_itemParam() { softid = softid });
            if (items == null) return lines;
            foreach (bi_itemParam item in items)
            {
                lines.Add(item.item_id.ToString().PadLeft(6, '0') + Print.GetOrderDishesText(Utils.ToStringEx(item.item_name), 20)
                    + item.sale_prc.ToString().PadLeft(9, ' ') + Utils.ToStringEx(item.cls_no).PadRight(6, '0'));
                itemNameList.Add(item.item_name);
            }
            return lines;
        }
    }
}
