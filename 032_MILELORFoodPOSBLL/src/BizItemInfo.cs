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
        /// 菜品表 of the handheld: handheld dish code dcb_no (10), name (20), price (10), class (6).
        /// Written from its caller (005 FrmMoble, the handheld ordering bridge, which writes the lines to a
        /// .TXT file for the handheld and lists the names). No file layout came with the code: each line is
        /// fixed-width fields padded by Print.GetOrderDishesText (a Chinese character counts two).
        /// </summary>
        public List<string> GetItemInfoList(int softid, ref List<string> itemNameList)
        {
            List<string> lines = new List<string>();
            itemNameList = new List<string>();
            List<bi_itemParam> items = new BizItem().GetItemInfoList(new bi_itemParam() { softid = softid });
            if (items == null) return lines;
            foreach (bi_itemParam item in items)
            {
                lines.Add(Print.GetOrderDishesText(Utils.ToStringEx(item.dcb_no), 10) + Print.GetOrderDishesText(Utils.ToStringEx(item.item_name), 20)
                    + Print.GetOrderDishesText(string.Format("{0:0.00}", item.sale_prc), 10) + Print.GetOrderDishesText(Utils.ToStringEx(item.cls_no), 6));
                itemNameList.Add(item.item_name);
            }
            return lines;
        }
    }
}
