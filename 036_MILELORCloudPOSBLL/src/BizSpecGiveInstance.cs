using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MILELOR.Cloud.POS.BLL
{
    /// <summary>
    /// 买赠促销的单例, written from its callers (064's sale screens FrmMain and FrmMainAI, 055's
    /// FrmMain): it holds the buy-and-get rules (loaded again after a download) and works out, for
    /// one rule, which sale lines give how many of their units away (the gift lines are then added
    /// by the screen).
    /// </summary>
    public class BizSpecGiveInstance
    {
        private static readonly BizSpecGiveInstance instance = new BizSpecGiveInstance();

        public static BizSpecGiveInstance Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// 买赠规则 as last loaded
        /// </summary>
        public SpecGiveResult SpecGiveList { get; private set; }

        private BizSpecGiveInstance()
        {
        }

        /// <summary>
        /// 重新读取买赠规则（下载数据后）
        /// </summary>
        public void LoadSpecGiveList()
        {
            SpecGiveList = BizPrice.GetPosSpecGive("");
        }

        /// <summary>
        /// 复制同名属性的值到新对象
        /// </summary>
        public TR CopyValue<T, TR>(T source) where TR : new()
        {
            TR target = new TR();
            foreach (var prop in typeof(TR).GetProperties().Where(p => p.CanWrite))
            {
                var from = typeof(T).GetProperty(prop.Name);
                if (from != null && from.CanRead && prop.PropertyType.IsAssignableFrom(from.PropertyType))
                    prop.SetValue(target, from.GetValue(source, null), null);
            }
            return target;
        }

        /// <summary>
        /// 卖送买赠：买满 moreValue 个 item_id（未赠送的行）送 give_amtqty 个 give_Itemid；赠品数量从
        /// give_Itemid 的行里框出，gifts 记 行号(Order) → 该行送出的数量
        /// </summary>
        public void EvenGive_Spec(EvenGive give, List<UserItem> items, Dictionary<int, decimal> gifts)
        {
            try
            {
                if (give.moreValue <= 0) return;
                decimal buyQty = items.Where(t => !t.is_Give && !t.is_MasterGive && t.itemInfo.item_id == give.item_id).Sum(t => t.item_qty);
                decimal giveQty = Math.Floor(buyQty / give.moreValue) * give.give_amtqty;
                foreach (UserItem line in items.Where(t => !t.is_Give && !t.is_MasterGive && t.itemInfo.item_id == give.give_Itemid && t.unit_type == "A"))
                {
                    if (giveQty <= 0) break;
                    decimal qty = Math.Min(line.item_qty, giveQty);
                    if (qty <= 0) continue;
                    gifts[line.Order] = qty;
                    giveQty -= qty;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizSpecGiveInstance), ex);
            }
        }

        /// <summary>
        /// 买赠之后，规则涉及的行按剩下的数量重算金额
        /// </summary>
        public void EvenGive_Spec_AddAmt(EvenGive give, List<UserItem> items)
        {
            foreach (UserItem line in items.Where(t => !t.is_Give && (t.itemInfo.item_id == give.item_id || t.itemInfo.item_id == give.give_Itemid)))
            {
                line.sale_amt = line.sale_prc * line.item_qty;
            }
        }
    }
}
