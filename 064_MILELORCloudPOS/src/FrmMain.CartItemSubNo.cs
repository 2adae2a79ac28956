/*
 * Copies the setup option for showing cart item sub-numbers onto sale-line controls, but only when
 * the trade mode is Cafe. One overload updates a single item and the other updates every UserItem
 * in pnlSaleDetail.
 */
using System.Linq;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.DAL;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.ResourcesEx;
using MILELOR.Cloud.POS.Transfer;
using MILELOR.DBUtility;
using MILELOR.Pay;
using MILELOR.Tools;
using MILELOR.Utility;
using Timer = System.Windows.Forms.Timer;

namespace MILELOR.Cloud.POS
{
    public partial class FrmMain : FrmBase
    {
        private void ShowCartItemSubNo(UserItem item)
        {
            if (item == null)
            {
                return;
            }

            // In any other trade mode the item keeps its current setting; it is not reset to
            // false.
            if (SysPara.Trade != PosTrade.Cafe)
            {
                return;
            }

            item.IsShowCartSubNo = MILELOR.Cloud.POS.Model.SysPara.Instance.setupOpSet.IsShowCarItemSubNo;

        }

        private void ShowCartItemSubNo()
        {
            if (SysPara.Trade != PosTrade.Cafe)
            {
                return;
            }

            // Read once, so every line gets the same value.
            var isSubNo = MILELOR.Cloud.POS.Model.SysPara.Instance.setupOpSet.IsShowCarItemSubNo;

            // OfType skips other control types and only sees direct children of the panel.
            var userItems = pnlSaleDetail.Controls.OfType<UserItem>();

            foreach (var item in userItems)
            {
                item.IsShowCartSubNo = isSubNo;
            }
        }

    }
}
