/*
 * Looks up item-supplier relation records for a list of item ids, always scoped to SysPara.softid,
 * through one shared Dalitemsup instance.
 */
using MILELOR.Tools.DAL;
using MILELOR.Tools.Model;
using System.Collections.Generic;

namespace MILELOR.Tools.BLL
{
    /// <summary>
    /// 商品供货商关系
    /// </summary>
    public class Bizitemsup
    {
        private Dalitemsup dalitemsup = new Dalitemsup();

        /// <summary>
        /// 获得商品供货商资料
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        public List<bi_item_sup> GetItemSup(List<int> ids)
        {
            return dalitemsup.GetItemSup(SysPara.softid, ids);
        }
    }
}
