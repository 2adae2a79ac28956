/*
 * Lets a cashier write off a gift voucher by number, either typed in or picked from a member's
 * voucher list. butSure_Click runs the write-off on a background task and uses lblMsg's visibility
 * as a busy flag: while it shows, another submit is ignored and FrmWMGift_FormClosing refuses to
 * close. The worker sends every UI change back through Invoke. butVipGifts_Click finds a member
 * number from VipNo or a query dialog, fetches that member's vouchers, lets one be chosen, then
 * feeds its code into the same write-off path.
 */
using MILELOR.Food.ControlEx;
using MILELOR.Food.POS.Base;
using MILELOR.Food.POS.ServiceModel;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using MILELOR.Food.POS.ServiceModel.WMVIP;
using MILELOR.Food.POS.Service.WMVIP;

namespace MILELOR.Food.POS.WMVIP
{
    public partial class FrmWMGift : FormBase
    {
        public string VipNo { get; set; }
        public FrmWMGift()
        {
            InitializeComponent();
        }

        #region 事件
        private void butSure_Click(object sender, EventArgs e)
        {
            // A write-off is already in progress, so another click or Enter does nothing.
            if (lblMsg.Visible)
                return;
            if (string.IsNullOrEmpty(txtGiftNo.Text.Trim()))
            {
                MessageBoxEx.Show("请输入礼券号！");
                return;
            }
            lblMsg.Visible = true;
            var giftNo = txtGiftNo.Text.Trim();
            Task task = new Task(() =>
           {
               try
               {
               var ret = WMVipClient.GiftWriteOff(giftNo, Model.SysParam.operId);
               // The flag must be cleared before the close on success, otherwise FormClosing would
               // see it and cancel the close.
               lblMsg.Invoke(new System.Threading.ThreadStart(() => { lblMsg.Visible = false; }));
               if (!ret.bResult)
               {
                   Invoke(new System.Threading.ThreadStart(() => { MessageBoxEx.Show(this, "礼券核销失败：" + ret.sErrMsg + "！"); }));
                   return;
               }
               Invoke(new System.Threading.ThreadStart(() => { MessageBoxEx.Show(this, "礼券核销成功！"); }));
               // This runs on the worker thread, and the handler's own Invoke performs Close on
               // the UI thread.
               btnCloseGitFrm_Click(null, null);
               }
               catch (Exception ex)
               {
                   lblMsg.Invoke(new System.Threading.ThreadStart(() => { lblMsg.Visible = false; }));
                   Invoke(new System.Threading.ThreadStart(() => { MessageBoxEx.Show(this, "礼券核销失败：" + ex.Message + "！"); }));
               }
           });
            task.Start();

        }

        private void btnCloseGitFrm_Click(object sender, EventArgs e)
        {
            // Invoke is needed because this also runs from the background task in butSure_Click.
            Invoke(new System.Threading.ThreadStart(() => { Close(); }));
        }

        private void txtGiftNo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                butSure_Click(null, null);
        }

        private void FrmWMGift_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (lblMsg.Visible)
                e.Cancel = true;
        }

        private void butVipGifts_Click(object sender, EventArgs e)
        {
            var vipno = VipNo;//核销礼券可以无会员号

            if (string.IsNullOrEmpty(vipno))// 获取会员信息
            {
                FrmVipQuery frm = new FrmVipQuery(true);//带手机号tab
                frm.IsMobile = true;
                // The query dialog reports the chosen member number through this event. If it
                // closes without raising it, vipno stays empty and the check below stops.
                frm.EventResultVipInfo += new Action<string>((s) =>
                {
                    vipno = s;
                });
                frm.ShowDialog();
            }

            if (string.IsNullOrEmpty(vipno))
            {

                MessageBoxEx.Show("当前无会员！");
                return;
            }
            var ret = WMVipClient.GetVipGifts(vipno);

            if (!ret.bResult)
            {
                MessageBoxEx.Show("获取会员礼券失败：" + ret.sErrMsg);
                return;
            }

            if (ret.Data == null || ret.Data.Count <= 0)
            {
                MessageBoxEx.Show("当前会员无礼券！");
                return;
            }

            // Only vouchers with status 0 count as usable, but the list passed to FrmVipGifts
            // still holds all of them.
            if (ret.Data.FindAll(x => x.status == 0).Count <= 0)
            {
                MessageBoxEx.Show("当前会员无可使用礼券！");
                return;
            }

            var frmVipGifts = new FrmVipGifts();
            frmVipGifts.wMVipGifts = ret.Data;
            if (frmVipGifts.ShowDialog() == DialogResult.OK)
            {
                txtGiftNo.Text = frmVipGifts.code;
                butSure_Click(null, null);
            }

        }

        #endregion
    }

}
