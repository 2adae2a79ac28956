/*
 * Copies the IsShowCarItemSubNo setting onto IsShowCartSubNo for one cart item or for every
 * UserItem in pnlSaleDetail. Either call does nothing unless the trade is 餐饮.
 */
using MILELOR.Cloud.POS.ControlEx;
using System.Linq;

namespace MILELOR.Cloud.POS
{
    public partial class FrmMainAI : MILELOR.Cloud.POS.Pub.FrmBase
    {
        private void ShowCartItemSubNo(UserItem item)
        {
            if (item == null) return;
            if (Model.SysPara.Trade != Model.PosTrade.餐饮) return;
            item.IsShowCartSubNo = Model.SysPara.Instance.setupOpSet.IsShowCarItemSubNo;
        }

        private void ShowCartItemSubNo()
        {
            if (Model.SysPara.Trade != Model.PosTrade.餐饮) return;
            var isVisible = Model.SysPara.Instance.setupOpSet.IsShowCarItemSubNo;
            // OfType checks only the direct children of pnlSaleDetail, so UserItem controls nested
            // deeper are not updated.
            foreach (var item in pnlSaleDetail.Controls.OfType<UserItem>())
            {
                item.IsShowCartSubNo = isVisible;
            }
        }
    }
}
