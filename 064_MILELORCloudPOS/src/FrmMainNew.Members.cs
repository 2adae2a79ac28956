// FrmMainNew's constructor and the members its code calls that no part held: the payment checks of
// IsValidPay (GetChildControls, frm_ShowMessage, CalTotalMoney, IsPasswordCheck) and the member
// repricing of GetVipNo (prcSetVipQty, prcCreateSheet, objdis). The constructor makes the helpers
// the code uses and never makes (member, scale barcode, item and mini-program order lookups) and
// does what FrmMain's does for the same fields: the wheel paging, the pinyin keypad, the Ctrl+Home
// hook and the window lock the settings ask for.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS
{
    public partial class FrmMainNew
    {
        public FrmMainNew()
        {
            InitializeComponent();
            bizVipinfo = new BizVipInfo();
            bizScalageCode = new BizScalageCode();
            bizItemInfo = new BizItemInfo();
            bizSaleOrder = new BizSaleOrder();
            this.MouseWheel += FrmMain_MouseWheel;
            keyboardPYM1.ShowEx();
            if (SysPara.Instance.setupOpSet.IsCtrlHomeTray)
            {
                try
                {
                    actHook = new UserActivityHook(false, true);
                    actHook.KeyDown += new KeyEventHandler(actHook_KeyDown);
                    IsKeyBoardHook = true;
                }
                catch (Exception ex)
                {
                    Log.WriteLog(GetType(), $"勾键盘失败：原因：{ex.Message}");
                }
            }
            _winlock = new MILELOR.Utility.CraneofficeWinLock();
            _winlock.form = this;
            if (SysPara.Instance.setupOpSet.IsMainTopMost)
            {
                this.TopMost = true;
                _winlock.Start(new CraneofficeWinLock.ProcessKeyHandle(_winlock.OnKeyPress));
            }
        }

        /// <summary>
        /// 会员活动重新取券时的折扣信息 (SaleMode.Instance.SaleAllCancel)
        /// </summary>
        private object objdis;

        /// <summary>
        /// The controls of type T directly inside the container, in its order.
        /// </summary>
        private List<T> GetChildControls<T>(Control parent) where T : Control
        {
            return parent.Controls.OfType<T>().ToList();
        }

        /// <summary>
        /// Shows the message in the status bar and in a message box over the screen.
        /// </summary>
        private void frm_ShowMessage(string msg)
        {
            lblMsg.Text = msg;
            MessageBoxEx.Show(this, msg);
        }

        /// <summary>
        /// 应收金额: the sale card's total.
        /// </summary>
        private decimal CalTotalMoney()
        {
            return SaleCard.TotalAmt;
        }

        /// <summary>
        /// The zero-amount lines of the container may be paid only by a cashier granted the right
        /// (asked for the sheet and those lines' items); false when refused.
        /// </summary>
        private bool IsPasswordCheck<T>(string grant, Control parent) where T : UserItem
        {
            List<string> itemIds = GetChildControls<T>(parent).Where(t => t.sale_amt == 0).Select(t => Utils.ToStringEx(t.itemInfo.item_id)).ToList();
            return AuthOper.Authorized(grant, itemIds, sheetNo);
        }

        /// <summary>
        /// The member read (or, with none, the third-party member) goes on the sale and its card,
        /// and the lines are priced again for it; called from GetVipNo's task, so it runs on the
        /// screen's thread.
        /// </summary>
        private void prcSetVipQty(vip_infoResult vip, SFVipInfo sfVip)
        {
            this.Invoke(new Action(() =>
            {
                if (vip != null)
                {
                    SetVipInfo(vip);
                }
                else if (sfVip != null)
                {
                    isIntegral = true;
                    txtVipNo = sfVip.cellphone;
                    VipName = sfVip.nickname;
                }
                SaleCard.vipInfo = vipInfo;
                SaleCard.isIntegral = isIntegral;
                SaleCard.vipType = vipType;
                SaleCard.sheetNo = sheetNo;
                if (BizPrice.GetIsExistLimitPrc())
                    SaleCard.NewSetPricePrc();
                else
                    SaleCard.SetPricePrc();
            }));
        }

        /// <summary>
        /// The sale's lines as they would be saved (GetSaleDetail), read on the screen's thread;
        /// isVip: asked for the member activities.
        /// </summary>
        private List<pos_detail> prcCreateSheet(bool isVip)
        {
            List<pos_detail> details = null;
            this.Invoke(new Action(() => { details = GetSaleDetail(""); }));
            return details;
        }
    }
}
