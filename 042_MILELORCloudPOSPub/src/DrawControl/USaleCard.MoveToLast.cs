/*
 * Moves a sale line to the end of the card's list when the setup option allows it, renumbers every
 * line's Order from 1, then clears and refills the detail panel from the list so panel and list
 * stay in the same order.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;

using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;

namespace MILELOR.Cloud.POS.Pub.DrawControl
{
    public partial class USaleCard : UserControl
    {
        /// <summary>
        /// 置底
        /// </summary>
        /// <param name="dupItem"></param>
        private void MoveUserItemToLast(UserItemNew dupItem)
        {
            if (dupItem == null)
                return;
            bool isMoveUserItemToLast = SysPara.Instance.setupOpSet.IsMoveUserItemToLast;//商品行置底配置参数
            if (!isMoveUserItemToLast)
                return;
            if (!(this.listUserItem.Count > 1))//只有一条销售商品行不需要调整行号
                return;
            this.listUserItem.Remove(dupItem);//从List列表中移除项
            // Renumbers the rest, then appends dupItem last; for A, B, C with B moved, A=1, C=2,
            // B=3.
            for (int i = 0; i <= this.listUserItem.Count - 1; i++)//行号重排
                this.listUserItem[i].Order = i + 1;
            this.listUserItem.Add(dupItem);//将该项添加到list集合末尾行
            dupItem.Order = this.listUserItem.Count;//项行号设置为List集合中行号总数，最后一行
            this.pnlSaleDetail.Controls.Clear();//清除控件中的商品行
            // Highest Order is added to the panel first.
            foreach (UserItemNew m in listUserItem.OrderByDescending(x => x.Order))//按行号从后往前排列
            {
                m.Visible = true;//项可见
                this.pnlSaleDetail.Controls.Add(m);//依次添加到pnlSaleDetail控件中
            }
            // Runs only after the panel has been refilled.
            this.itemInfo.ShowNextPageLine(this.pnlSaleDetail, 0);
        }
    }
}
