// The rest of the weighing edition's pay screen FrmPay: the members after VPayRetrun..timer1_Tick
// (which 055 FrmPay.PayWays.cs holds) in 003 FrmPay.VipDebtAndShown.cs, the other half of that file; 003's FrmPay
// files are pieces of this edition's FrmPay (003 FrmPay.ScanAndTokenPay.cs and FrmPay.CouponAndRounding.cs build here, linked).
// 003's btnBank_Click (WeChat, 500) and btnBank_Click_1 (bank card, 300) are this edition's
// btnWePay_Click and btnBank_Click.
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO.Ports;
using System.Drawing;
using System.Windows.Forms;

using System.Threading;
using MILELOR.Utility;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.DAL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.ResourcesEx.Properties;
using WPay = MILELOR.Cloud.POS.Pay.WPay;

namespace MILELOR.Cloud.POS
{
    public partial class FrmPay : FrmBase
    {
        #region 自定义事件

        /// <summary>
        /// The order of these steps matters. Buttons and their key flags are laid out first, then
        /// the barter refund and the replayed payments are posted, and only after that are methods
        /// preselected from the scan or from member data.
        /// </summary>
        private void FrmPay_Shown(object sender, EventArgs e)
        {
            try
            {
                if (vipInfo != null && !string.IsNullOrEmpty(vipInfo.vip_no))
                {
                    isSync = false;
                }
                //初始化按钮操作
                GetGridStyle();

                //换购单弹出时 如果换购金额小于zhyg_sale原订单金额 则提示给客户退款
                if (sellWay == SellWay.Barter && totalAmt > 0)
                {
                    // Barter totals above payable need confirmation. Answering No cancels the
                    // whole screen.
                    if (totalAmt > payable)
                    {
                        var result = MessageBoxEx.Show(this, "换购金额小于原购货金额，确认给客户退款吗?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                        if (result == DialogResult.No)
                        {
                            this.DialogResult = DialogResult.Cancel;
                            return;
                        }
                    }
                    this.payWay = "100";
                    this.tmpPayable = totalAmt;
                    this.Pay();
                    this.payWay = "100";
                }
                // Each stored payment row is posted again through Pay(). Afterwards the pay way,
                // card and paytype are cleared so later payments do not inherit the last row's
                // values.
                if (PosPay != null && PosPay.Count > 0)
                {
                    foreach (var item in PosPay)
                    {
                        payWay = item.pay_way;
                        tmpPayable = UtilityHandler.ToDecimal(item.pay_amt);
                        payId = item.pay_memo;
                        cardNo = item.card_no;
                        paytype = item.pay_type;
                        Pay();
                    }
                    ResetPayWayCardNo();
                    paytype = string.Empty;
                }
                if (!string.IsNullOrWhiteSpace(ScanBarcode))
                {
                    bool isRight = SysPara.isPayHq;
                    //如果是子系统弹框，代表配置文件中使用了子系统直连扫码模式，防止重复直连，直接修改为使用混合支付
                    string ScanSys;
                    // The scan-pay switch is read from a branch-level key in local mode and from
                    // the system value otherwise.
                    if (setupSet.setupOpSet.IsUseBwPayLocal)
                        ScanSys = BizSystem.GetBranchValueNew("IsScanPay_Local");
                    else
                        ScanSys = BizSystem.GetValue(SysIds.IsScanPay, isRight);

                    // A scanned barcode goes to a scan-pay button when that switch is "1" and
                    // "502" is enabled. Otherwise it goes to btnBank; only the tx_pay path clears
                    // ScanBarcode.
                    if (ScanSys == "1" && BizCommon.GetPosPayWayIsUse(BizPay.PayType502_VPay))
                    {
                        if(SysPara.IsFastPay)
                        {
                            btnSFPay_Click(sender, e);
                        }
                        else
                        {
                            btnBWPay_Click(sender, e);
                        }                       
                    }
                    else if (UtilityHandler.ToStringEx(BizSystem.GetValue(SysIds.tx_pay, false), false) == "1" && BizCommon.GetPosPayWayIsUse(BizPay.PayType500_WeiXin))
                    {
                        btnWePay_Click(sender, e);
                        ScanBarcode = null;
                    }
                    else
                    {
                        btnWePay_Click(sender, e);
                    }
                }
                //只有是会员销售的时候,才可以做礼券与储值支付
                if (vipInfo != null && !string.IsNullOrEmpty(vipInfo.vip_no)
                    && BizCommon.GetPosPayWayIsUse(BizPay.PayType101_GiftTokePay) && sellWay != SellWay.PaySaleGoodes && payable != 0)
                {
                    // Token payment is offered first. After that at most one of refund balance,
                    // change balance or stored value is opened, in that priority.
                    this.TokenPay();
                }
                //退款支付 只有会员销售的时候才能做
                if (vipInfo != null && vipInfo.retu_amt > 0 && sellWay != SellWay.PaySaleGoodes
                    && BizCommon.GetPosPayWayIsUse(BizPay.PayType203_VipRetuAmt) && payable != 0)
                {
                    this.btnRetuPay();
                }
                else if (vipInfo != null && vipInfo.chg_amt > 0 && sellWay != SellWay.PaySaleGoodes
                    && BizCommon.GetPosPayWayIsUse(BizPay.PayType202_VipChangeAmt) && payable != 0)
                {
                    this.btnChangePay();
                }
                else if (vipInfo != null && vipInfo.is_spare == "1" && ((vipInfo.spare_amt - vipInfo.least_amt) > 0 || sellWay == SellWay.PaySaleGoodes) && BizCommon.GetPosPayWayIsUse(BizPay.PayType200_VipSpare) && payable != 0)
                {
                    bntVipPay_Click(sender, e);
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }
        /// <summary>
        /// 付款方式全部支付
        /// </summary>
        private void PayTypeALLPay(object sender, EventArgs e)
        {
            // Practice mode blocks every payment button.
            if (SysPara.IsExercisePay)
            {
                MessageBoxEx.Show(this, "练习模式，不允许操作！");
                return;
            }
            // Either the card number or the button name selects the handler. A payName that
            // matches no case does nothing.
            switch (payName)
            {
                case BizPay.PayType400_ZhiFB:
                case "btnZhifb":
                    this.btnZhifb_Click(sender, e);
                    break;
                case BizPay.PayType500_WeiXin:
                case "btnWeiXin":
                    this.btnWePay_Click(sender, e);
                    break;
                case BizPay.PayType502_VPay:
                case "btnBWPay":
                    this.btnBWPay_Click(sender, e);
                    break;
                case BizPay.PayType503_SVPay:
                case "btnSFPay":
                    this.btnSFPay_Click(sender, e);
                    break;
                case BizPay.PayType200_VipSpare:
                case "bntVipPay":
                    this.bntVipPay_Click(sender, e);
                    break;
                case BizPay.PayType300_UnionpPay:
                case "btnBank":
                    this.btnBank_Click(sender, e);
                    break;
                case BizPay.PayType101_GiftTokePay:
                case "btnToken":
                    this.btnToken_Click(sender, e);
                    break;
                case BizPay.PayType102_VipDebtPay:
                case "btnvipDebt":
                    this.btnvipDebt_Click(sender, e);
                    break;
                case "103":
                    this.btnNoNumToken_Click(sender, e);
                    break;
                case "SelfPayType":
                    this.btnSelfPayType_Click(sender, e);
                    break;
                case BizPay.PayType105_Coupon:
                    this.bntCouponVerify_Click(sender, e);
                    break;
            }
        }

        /// <summary>
        /// 根据收款方式参数显示 按钮
        /// </summary>
        private void GetGridStyle()
        {
            List<PayTypeSetUpEx> pList = BizPay.GetPayCardNew(false, false);//收款方式列表

            // When no payment methods are returned, the existing buttons are left as they are.
            if (pList == null || pList.Count <= 0) return;

            HidenOldPayType();//初始化
            //根据支付方式参数  设置按钮显示
            foreach (Bntex btn in pnlPayType.Controls.OfType<Bntex>())
            {
                foreach (var pts in pList.OrderBy(k => k.Sort))
                {
                    // A button is bound to the setting whose Sort equals its Tag. The first match
                    // wins.
                    if (UtilityHandler.ToIntEx(btn.Tag) != pts.Sort) continue;
                    btn.Visible = true;
                    btn.ButtonText = pts.CardName;//按钮显示
                    btn.Name = pts.CardNo;//按钮名字对应卡号
                    btn.IsPay = pts.IsPay;//是否允许收款
                    btn.Width = pts.Weight;//按钮显示
                    btn.HotKey = pts.HotKey;//按钮热键
                    //在通过卡号为每一个记录一个是否显示 以便操作（说明：因为这个是动态的）
                    if (pts.CardNo == BizPay.PayType400_ZhiFB) zhifubKey = true;
                    else if (pts.CardNo == BizPay.PayType500_WeiXin) weiXinKey = true;
                    else if (pts.CardNo == BizPay.PayType502_VPay) bwPayKwy = true;
                    else if (pts.CardNo == BizPay.PayType503_SVPay) sfPayKey = true;
                    else if (pts.CardNo == BizPay.PayType200_VipSpare) vipPayKey = true;
                    else if (pts.CardNo == BizPay.PayType300_UnionpPay) bankPayKey = true;
                    else if (pts.CardNo == BizPay.PayType101_GiftTokePay) giftTokeKey = true;
                    else if (pts.CardNo == BizPay.PayType102_VipDebtPay) vipQianKey = true;
                    else if (pts.CardNo == BizPay.PayType105_Coupon) couponVerify = true;
                    allWidth += pts.Weight;//支付方式宽度             
                    break;
                }
            }
            //计算控制宽度调整布局
            int tw = 757 - allWidth;
            int pl = tw / 2;
            pnlLeft.Size = new Size(pl - 6, 77);
            pnlRight.Size = new Size(pl + 5, 77);
            pnlPayType.Size = new Size(tw + 2, 77);
        }
        private void btnPayType_Click(object sender, EventArgs e)
        {
            payName = ((Bntex)sender).Name;//按钮名字对应卡号
            // Card numbers 800 and above are custom payment methods.
            if (UtilityHandler.ToIntEx(payName) >= 800)
                payName = "SelfPayType";
            PayTypeALLPay(sender, e);//通过名字（卡号）选择程序走向
        }
        /// <summary>
        /// 自定义收款方式
        /// </summary>      
        private void btnSelfPayType_Click(object sender, EventArgs e)
        {
            SetBankCardsCheckState(false);
            // The button image marks the selection. Clicking again deselects it and returns payWay
            // to "100".
            if (((Bntex)sender).BackgroundImage == null)
            {
                ((Bntex)sender).BackgroundImage = Resources.choice;
                payWay = ((Bntex)sender).Name;
            }
            else
            {
                ((Bntex)sender).BackgroundImage = null;
                payWay = "100";
            }
        }
        private void SetHotKey(string hotKey)
        {
            foreach (Bntex btn in pnlPayType.Controls.OfType<Bntex>())
            {
                string key = ((Bntex)btn).HotKey;
                string payName = ((Bntex)btn).Name;
                // Hotkeys match case-insensitively. "103" and the stored-value scan button run at
                // once; other buttons toggle. Every non-matching button and all bank cards are
                // cleared, so at most one method stays selected.
                if (key.ToUpper() == hotKey.ToUpper())
                {
                    if (payName == "103")
                    {
                        btnNoNumToken_Click(null, null);
                    }
                    else if (payName == BizPay.PayType503_SVPay)
                    {
                        btnSFPay_Click(null, null);
                    }
                    else
                    {
                        if (btn.BackgroundImage == null)
                        {
                            btn.BackgroundImage = Resources.choice;
                            payWay = btn.Name;
                        }
                        else
                        {
                            btn.BackgroundImage = null;
                            payWay = "100";
                        }
                    }
                }
                else
                {
                    btn.BackgroundImage = null;
                }
            }
            foreach (UBankCard uc in pnlBankCard.Controls.OfType<UBankCard>())
            {
                uc.Checked = false;
            }
        }
        private void HidenOldPayType()
        {
            btnBank.Visible = false;
            btnBWPay.Visible = false;
            btnZhifb.Visible = false;
            btnvipDebt.Visible = false;
            btnWeiXin.Visible = false;
            btnToken.Visible = false;
            bntVipPay.Visible = false;
            zhifubKey = false;
            weiXinKey = false;           
            bwPayKwy = false;
            vipPayKey = false;
            vipQianKey = false;
            giftTokeKey = false;
            bankPayKey = false;
            sfPayKey = false;
        }

        /// <summary>
        /// 重置收款方式
        /// </summary>
        /// <param name="bResetCard">是否重置卡方式</param>
        private void ResetPayWayId(bool bResetCard = false)
        {
            payWay = "100";
            payId = string.Empty;
            // cardNo is kept unless bResetCard is true.
            if (bResetCard)
            {
                cardNo = string.Empty;
            }
        }
        /// <summary>
        /// 当在付款界面出现异常输入时，将收款方式还原回现金，并清空显示框的异常信息
        /// </summary>
        private void ResetPayWayCardNo()
        {
            // payId is left unchanged.
            payWay = "100";
            cardNo = string.Empty;
        }
        /// <summary>
        /// 清空收款方式的选中图片效果
        /// </summary>
        private void ClearPayTypesImage()
        {
            foreach (Bntex btn in pnlPayType.Controls.OfType<Bntex>())
            {
                btn.BackgroundImage = null;
            }
        }

        /// <summary>
        /// 设置银行清单选中状态
        /// </summary>
        /// <param name="bChecked">是否选中状态</param>
        /// <param name="bClearImg">清空支付方式按钮显示状态</param>
        private void SetBankCardsCheckState(bool bChecked, bool bClearImg = true)
        {
            //防止银行卡收款后右侧清单没有重置回未选中状态
            if (bClearImg)
            {
                // Clearing the button images first stops a bank card and a payment button from
                // both appearing selected.
                ClearPayTypesImage();
            }
            //处理银行支付方式的清单显示
            foreach (UBankCard uc in pnlBankCard.Controls.OfType<UBankCard>())
            {
                uc.Checked = bChecked;
            }
        }
        #endregion
    }
}
