// FrmMainNewAI's constructor and the members its code calls that no part held: the member
// repricing that GetVipNo runs on a task (DoGetVipNo) and the member's address that the held-sale
// receipt prints (mvipAddr_info). The constructor makes the lists and helpers the code uses and
// never makes (the weighed and AI lines, the lines kept before payment, the scale barcode, item and
// mini-program order lookups) and does what FrmMain's does for the same fields: the wheel paging,
// the pinyin keypad, the Ctrl+Home hook and the window lock the settings ask for.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS
{
    public partial class FrmMainNewAI
    {
        public FrmMainNewAI()
        {
            InitializeComponent();
            itemList = new List<UserItemNew>();
            tmpUserItemList = new List<UserItemNew>();
            AIItem = new List<UserItemNew>();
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
            _winlock = new CraneofficeWinLock();
            _winlock.form = this;
            if (SysPara.Instance.setupOpSet.IsMainTopMost)
            {
                this.TopMost = true;
                _winlock.Start(new CraneofficeWinLock.ProcessKeyHandle(_winlock.OnKeyPress));
            }
        }

        /// <summary>
        /// 会员收货地址 (printed on a held sale's receipt); the screen reads none.
        /// </summary>
        private app_vipaddr mvipAddr_info;

        /// <summary>
        /// The member read (or, with none, the third-party member) goes on the sale and its card and
        /// the lines are priced again for it, on the screen's thread; the quick member pay is
        /// dropped; the wait box closes.
        /// </summary>
        private void DoGetVipNo(vip_infoResult vip, SFVipInfo sfVip, FrmWait frmwait)
        {
            try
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
                isFastVipPay = false;
                fastVipInfo = null;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainNewAI), ex);
            }
            finally
            {
                frmwait.CloseFrm();
            }
        }
    }
}
