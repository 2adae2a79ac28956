/*
 * Passes item queries to DalItemInfo. GetitemInfo returns the rows for a filter the caller
 * supplies. GetItemCount builds its own filter holding only the current softid and returns the
 * total reported by GetItemTotal.
 */
using System.Collections.Generic;

namespace MILELOR.Cloud.POS.BLL
{
    /// <summary>
    /// 批量上传
    /// </summary>
    public class BizBatchUp
    {
        public List<MILELOR.Cloud.POS.Model.bi_item> GetitemInfo(MILELOR.Cloud.POS.Model.bi_itemparam param)
        {
            MILELOR.Cloud.POS.DAL.DalItemInfo dalitem = new MILELOR.Cloud.POS.DAL.DalItemInfo();
            List<MILELOR.Cloud.POS.Model.bi_item> list = dalitem.GetItemInfo(param);

            return list;
        }

        /// <summary>
        /// 未上传商品总数量
        /// </summary>
        /// <returns></returns>
        public static int GetItemCount()
        {
            MILELOR.Cloud.POS.DAL.DalItemInfo dalitem = new MILELOR.Cloud.POS.DAL.DalItemInfo();
            MILELOR.Cloud.POS.Model.bi_itemparam param = new MILELOR.Cloud.POS.Model.bi_itemparam();
            // Only softid is assigned, so every other filter field keeps whatever default
            // bi_itemparam gives it.
            param.softid = Model.SysPara.softid;
            int itemcount = dalitem.GetItemTotal(param);
            return itemcount;
        }
    }
}
