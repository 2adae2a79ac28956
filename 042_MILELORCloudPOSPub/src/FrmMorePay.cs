/*
 * Presents a dialog for picking a payment method and reports the pick through the public payWay
 * code, where "100" stands for no choice. On load it builds a strip of cards from
 * BizPay.GetPayCard, shown three per page with F1–F3 numbers, and relabels up to three fixed
 * buttons from payTypeList ordered by Sort, so payTypeList must be set before the form loads. Card
 * clicks, button clicks, letter hot keys and F1–F3 each set payWay (card clicks also fill
 * CheckPay) and close the form with DialogResult.OK. Paging state in iPageIndex and iPageSize is
 * shared by the page buttons, SetButtonView and SetPayKey. The code that GetPayType writes into
 * each fixed button's Name is what the click and hot-key paths read back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.ResourcesEx.Properties;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS.Pub
{
    public partial class FrmMorePay : FrmBaseNew
    {
        /// <summary>
        /// Selected payment code; "100" means nothing chosen, and the key and button handlers close
        /// the form only once it holds another value.
        /// </summary>
        public string payWay = "100";
        /// <summary>
        /// Receives the chosen card's code in Name and its display name in Text when a card from
        /// the strip is selected; unselecting a card resets Name to "100".
        /// </summary>
        public LabelExNew CheckPay = new LabelExNew();
        /// <summary>
        /// Payment setups for the three fixed buttons, read once during Load; entries are used in
        /// ascending Sort order, and only the first three are used.
        /// </summary>
        public List<PayTypeSetUpEx> payTypeList = new List<PayTypeSetUpEx>();
        /// <summary>
        /// These flags gate the fixed letter shortcuts in FrmMorePay_KeyDown; each starts true, and
        /// GetPayType sets the matching one to true again when its code is configured.
        /// </summary>
        public bool zhifubKey = true;
        public bool weiXinKey = true;
        public bool bwPayKwy = true;
        public bool vipPayKey = true;
        public bool vipQianKey = true;
        public bool giftTokeKey = true;
        public bool bankPayKey = true;
        public bool sfPayKey = true;
        public bool xzb = true;
        /// <summary>
        /// Name of the clicked fixed button, set by btnPayType_Click just before PayTypeALLPay
        /// switches on it.
        /// </summary>
        private string payName = string.Empty;

        public FrmMorePay()
        {
            InitializeComponent();
        }

        //隐藏旧方式支付按钮
        private void HidenOldPayType()
        {
            // All three start hidden so that GetPayType shows only those it fills from
            // payTypeList.
            btnZhifb.Visible = false;
            btnvipDebt.Visible = false;
            btnToken.Visible = false;
        }

        /// <summary>
        /// 获取支付方式
        /// </summary>
        private void GetPayType()
        {
            try
            {
                int indexCard = 1;
                HidenOldPayType();
                //显示支付方式按钮
                List<PayTypeSetUpEx> newPayList = payTypeList.OrderBy(k => k.Sort).ToList();
                // With an empty list the whole button row is hidden instead.
                if (payTypeList != null && payTypeList.Count > 0)
                {
                    // Controls are visited in the order the designer added them, whose Tags run 1,
                    // 2, 3, and indexCard advances only on a match, so the first sorted setup goes
                    // to the Tag 1 button, the second to Tag 2 and the third to Tag 3.
                    foreach (var control in panelLine1.Controls.OfType<LabelExNew>())
                    {
                        if (indexCard == control.Tag.ToIntEx())
                        {
                            // With a list shorter than three, reading past its end throws and the
                            // catch below logs it, so the remaining buttons stay hidden.
                            PayTypeSetUpEx payTypeData = newPayList[indexCard - 1];
                            if (control.Visible == false)
                            {
                                control.Visible = true;
                                control.Text = payTypeData.CardName;
                                // Name carries the payment code from here on; btnPayType_Click and
                                // SetHotKey read it back as the code to pay with.
                                control.Name = payTypeData.CardNo;
                                control.IsPay = payTypeData.IsPay;
                                control.HotKey = payTypeData.HotKey;
                                // Each known code gets its own icon; code "609" keeps the image
                                // the designer gave this button, and any other code falls through
                                // to the generic image below.
                                if (payTypeData.CardNo == "400")
                                {
                                    zhifubKey = true;
                                    control.Image = Resources.支付宝1;
                                }
                                else if (payTypeData.CardNo == "500")
                                {
                                    weiXinKey = true;
                                    control.Image = Resources.微信;
                                }
                                else if (payTypeData.CardNo == "502")
                                {
                                    bwPayKwy = true;
                                    control.Image = Resources.威支付1;
                                }
                                else if (payTypeData.CardNo == "200")
                                {
                                    vipPayKey = true;
                                    control.Image = Resources.储值卡1;
                                }
                                else if (payTypeData.CardNo == "300")
                                {
                                    bankPayKey = true;
                                    control.Image = Resources.银行卡1;
                                }
                                else if (payTypeData.CardNo == "101")
                                {
                                    giftTokeKey = true;
                                    control.Image = Resources.礼券1;
                                }
                                else if (payTypeData.CardNo == "102")
                                {
                                    vipQianKey = true;
                                    control.Image = Resources.会员欠款;
                                }
                                else if (payTypeData.CardNo == "503")
                                {
                                    sfPayKey = true;
                                    control.Image = Resources.第三方支付;
                                }
                                else if (payTypeData.CardNo == "609")
                                {
                                    xzb = true;
                                }
                                else//没有找到符合的
                                {
                                    control.Image = Resources.无劵号礼券;
                                }
                            }
                            indexCard++;
                        }
                    }
                }
                else//如果没有传入支付方式
                {
                    // Reached when the list is empty.
                    panelLine1.Visible = false;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMorePay), ex.Message);
            }
        }

        /// <summary>
        /// 显示第三方支付按钮
        /// </summary>
        private void LoadSFPay()
        {
            // Cards come from BizPay; a null result leaves the strip empty and iPageSize at its
            // default of 1.
            var data = BizPay.GetPayCard();
            UBankCardNew pbc;

            if (data != null)
            {
                // Page count is the card count divided by three, rounded up: 7 cards give 7 / 3 +
                // 1 = 3 pages, 6 cards give 2, and an empty list gives 0, which keeps the
                // next-page button from moving.
                if (data.Count % 3 == 0)
                    iPageSize = data.Count / 3;
                else
                    iPageSize = data.Count / 3 + 1;
                foreach (PayCard item in data)
                {
                    if (item != null)
                    {
                        pbc = new UBankCardNew();
                        pbc.Height = 55;
                        pbc.CardName = item.CardName;
                        pbc.CardNo = item.CardNo;
                        // Left docking places later-added cards nearer the left edge, which is why
                        // the F-key numbers assigned in SetButtonView count down through the
                        // collection so that F1 lands on the leftmost visible card.
                        pbc.Dock = DockStyle.Left;
                        pnlBankCard.Controls.Add(pbc);
                        pbc.Click += uCard_Click;
                    }
                }
                // Applies page 1 (iPageIndex starts at 1) so only the first three cards show.
                SetButtonView();
            }
        }

        //页面切换
        private void SetButtonView()
        {
            try
            {
                int indexCard = 1;
                // intKey is the F-number for the next visible card; it starts at the number of
                // cards on the page, which is three unless fewer than three cards exist.
                int intKey = 3;
                //显示支付方式按钮
                if (pnlBankCard.Controls.Count < 3)
                {
                    intKey = pnlBankCard.Controls.Count;
                }

                foreach (var control in pnlBankCard.Controls.OfType<UBankCardNew>())
                {
                    // Card positions (p - 1) * 3 + 1 through p * 3 belong to page p; for p = 2
                    // that is cards 4 to 6.
                    if (indexCard >= (iPageIndex - 1) * 3 + 1 && indexCard <= iPageIndex * 3)
                    {
                        control.Visible = true;

                        // Visible cards are numbered downward, e.g. F3, F2, F1 on a full page.
                        control.KeyCode = "F" + intKey.ToString();

                        intKey--;
                    }
                    else
                    {
                        control.Visible = false;

                        // Each off-page card resets intKey to the size of the current page: on a
                        // partly filled last page, 3 - (3 * p - count) equals its card count, e.g.
                        // 7 cards on page 3 give 3 - (9 - 7) = 1, so card 7 shows F1.
                        if (pnlBankCard.Controls.Count < 3 * this.iPageIndex)
                        {
                            intKey = 3 - (3 * iPageIndex - pnlBankCard.Controls.Count);
                        }
                        else
                            intKey = 3;

                    }
                    indexCard++;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMorePay), ex);
            }
        }
        private void uCard_Click(object sender, EventArgs e)
        {
            #region 校验是否是非大会员的三方支付方式

            if (sender is UBankCardNew)
            {
                // When IsNewCustomPayOnlySel is set, only card codes below 800 ask for
                // confirmation; otherwise every card asks, in both cases only if NewCusPayIsOK is
                // set. Any answer other than Yes leaves the selection untouched and the form open.
                if (SysPara.Instance.setupOpSet.IsNewCustomPayOnlySel)
                {
                    if (((UBankCardNew)sender).CardNo.ToIntEx() < 800)
                    {
                        if (SysPara.Instance.setupOpSet.NewCusPayIsOK)
                        {
                            if (MessageBoxEx.ShowQuestion(this, "是否确认选择：" + ((UBankCardNew)sender).CardName, MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                            {
                                return;
                            }
                        }
                    }
                }
                else
                {
                    if (SysPara.Instance.setupOpSet.NewCusPayIsOK)
                    {
                        if (MessageBoxEx.ShowQuestion(this, "是否确认选择：" + ((UBankCardNew)sender).CardName, MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                        {
                            return;
                        }
                    }
                }

            }

            #endregion

            if (sender is UBankCardNew)
            {
                var item = sender as UBankCardNew;
                // Clicking the selected card again clears the choice back to "100".
                if (item.Checked)
                {
                    item.Checked = false;
                    this.payWay = "100";
                    this.CheckPay.Name = this.payWay;
                }
                else
                {
                    // Selection is exclusive: every card is unchecked before this one is checked.
                    foreach (var control in this.pnlBankCard.Controls.OfType<UBankCardNew>())
                    {
                        control.Checked = false;
                    }

                    item.Checked = true;
                    this.payWay = item.CardNo;
                    this.CheckPay.Name = payWay;
                    this.CheckPay.Text = item.CardName;
                }
            }
            // The form closes with OK on every path past the confirmation, including after a card
            // is unselected, so whoever showed the form may get payWay "100" with an OK result.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void FrmMorePay_KeyDown(object sender, KeyEventArgs e)//键盘支付
        {
            try
            {
                switch (e.KeyCode)
                {
                    // F1 to F3 pick a card on the current page by its displayed number.
                    case Keys.F1:
                    case Keys.F2:
                    case Keys.F3:
                        SetPayKey(sender, e);
                        break;
                    // Fixed letters map to fixed codes when their flag allows; C and E both give
                    // "609".
                    case Keys.A:
                        if (zhifubKey)
                            payWay = "400";
                        break;
                    case Keys.W:
                        if (weiXinKey)
                            payWay = "500";
                        break;
                    case Keys.V:
                        if (vipPayKey)
                            payWay = "200";
                        break;
                    case Keys.B:
                        if (bankPayKey)
                            payWay = "300";
                        break;
                    case Keys.Y:
                        if (bwPayKwy)
                            payWay = "502";
                        break;
                    case Keys.G:
                        if (giftTokeKey)
                            payWay = "101";
                        break;
                    case Keys.Q:
                        if (vipQianKey)
                            payWay = "102";
                        break;
                    case Keys.C:
                    case Keys.E:
                        if (xzb)
                        {
                            payWay = "609";
                        }
                        break;
                    // The remaining letters are matched against the HotKey of the fixed buttons;
                    // letters with fixed codes above never reach that lookup, so a button given
                    // one of them as HotKey is reached only through the fixed code.
                    case Keys.F:
                    case Keys.H:
                    case Keys.I:
                    case Keys.J:
                    case Keys.K:
                    case Keys.L:
                    case Keys.M:
                    case Keys.N:
                    case Keys.O:
                    case Keys.P:
                    case Keys.R:
                    case Keys.S:
                    case Keys.T:
                    case Keys.U:
                    case Keys.X:
                    case Keys.Z:
                        SetHotKey(e.KeyCode.ToStringEx(false));
                        break;
                }
                // Any key that produced a code closes the form; other keys leave it open with
                // payWay unchanged.
                if (payWay != "100")
                {
                    DialogResult = DialogResult.OK;
                    Close();
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMorePay), ex);
            }
        }

        /// <summary>
        /// 设置快捷键
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SetPayKey(object sender, KeyEventArgs e)
        {
            try
            {
                // Recomputes the same numbering as SetButtonView so the F-key pressed matches the
                // number shown on a card.
                int indexCard = 1;
                int intKey = 3;
                // chg is the number pressed: F1 is 1, F2 is 2, F3 is 3.
                int chg = 1;
                //显示支付方式按钮
                if (pnlBankCard.Controls.Count < 3)
                {
                    intKey = pnlBankCard.Controls.Count;
                }

                switch (e.KeyCode)
                {
                    case Keys.F1:
                        chg = 1;
                        break;
                    case Keys.F2:
                        chg = 2;
                        break;
                    case Keys.F3:
                        chg = 3;
                        break;
                }

                foreach (var control in pnlBankCard.Controls.OfType<UBankCardNew>())
                {
                    if (indexCard >= (iPageIndex - 1) * 3 + 1 && indexCard <= iPageIndex * 3)
                    {
                        // Only the card whose shown number equals chg is clicked; if the page has
                        // fewer cards, e.g. one card on the last page, F2 and F3 match nothing.
                        if (chg == intKey)
                        {
                            uCard_Click(control, e);
                        }
                        intKey--;
                    }
                    else
                    {
                        if (pnlBankCard.Controls.Count < 3 * this.iPageIndex)
                        {
                            intKey = 3 - (3 * iPageIndex - pnlBankCard.Controls.Count);
                        }
                        else
                            intKey = 3;

                    }
                    indexCard++;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMorePay), ex);
            }
        }

        /// <summary>
        /// 设置快捷键选择
        /// </summary>
        /// <param name="hotKey"></param>
        private void SetHotKey(string hotKey)
        {
            // Starts from "100" so an unmatched key yields no selection; the comparison ignores
            // case, and if several buttons share a HotKey, the last one in control order wins.
            payWay = "100";
            foreach (var control in panelLine1.Controls.OfType<LabelExNew>())
            {
                string hkey = control.HotKey;
                if (hkey.ToUpper() == hotKey.ToUpper())
                    payWay = control.Name;
            }
        }

        #region 翻页

        private void btnSubItemNextPage_Click(object sender, EventArgs e)
        {
            // Stops at the last page; with iPageSize 0 (no cards) no paging happens.
            if (iPageIndex >= iPageSize)
                return;

            iPageIndex++;

            SetButtonView();

        }

        /// <summary>
        /// iPageIndex is 1-based; the page buttons never move it below 1 or past iPageSize.
        /// </summary>
        private int iPageSize = 1;
        private int iPageIndex = 1;
        private void btnSubItemUpPage_Click(object sender, EventArgs e)
        {
            if (iPageIndex == 1)
                return;

            iPageIndex--;

            SetButtonView();
        }
        #endregion

        /// <summary>
        /// Both panels are filled before the form is shown, so payTypeList must already be assigned
        /// when the form loads.
        /// </summary>
        private void FrmMorePay_Load(object sender, EventArgs e)
        {
            LoadSFPay();
            GetPayType();
        }
        /// <summary>
        /// 统一支付方式点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PayTypeALLPay(object sender, EventArgs e)
        {
            try
            {
                // In exercise mode no payment may be chosen, and the form stays open.
                if (SysPara.IsExercisePay)
                {
                    MessageBoxEx.Show(this, "练习模式，不允许操作！", "", false);
                    return;
                }
                
                // payName is either a payment code that GetPayType wrote into the button's Name
                // or, for a button GetPayType did not fill, its designer name, so each code is
                // matched in both forms.
                switch (payName)
                {
                    case "400"://支付宝
                    case "btnZhifb"://支付宝
                        payWay = "400";
                        break;
                    case "500"://微信
                    case "btnWeiXin"://微信
                        payWay = "500";
                        break;
                    case "502"://威支付
                    case "btnBWPay":
                        payWay = "502";
                        break;
                    case "503":
                    case "btnSFPay":
                        payWay = "503";
                        break;
                    case "200":
                    case "bntVipPay":
                        payWay = "200";
                        break;
                    case "300"://银联卡
                    case "btnBank":
                        payWay = "300";
                        break;
                    case "101":
                    case "btnToken"://礼券消费
                        payWay = "101";
                        break;
                    case "102":
                    case "btnvipDebt":
                        payWay = "102";
                        break;
                    case "103":
                        payWay = "103";
                        break;
                    case "104":
                        payWay = "104";
                        break;
                    // Buttons whose code ToIntEx reads as 800 or more arrive here; the payment
                    // code is taken straight from the button's Name, and then the same
                    // confirmation rules as uCard_Click apply.
                    case "SelfPayType"://自定义的第三方支付
                        payWay = ((LabelExNew)sender).Name;
                        if (SysPara.Instance.setupOpSet.IsNewCustomPayOnlySel)//是否非大会员指定消费
                        {
                            if (((LabelExNew)sender).Name.ToIntEx() < 800)
                            {
                                if (SysPara.Instance.setupOpSet.NewCusPayIsOK)
                                {
                                    if (MessageBoxEx.ShowQuestion(this, "是否确认选择：" + ((LabelExNew)sender).Text, MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                                    {
                                        return;
                                    }
                                }
                            }
                        }
                        else
                        {
                            if (SysPara.Instance.setupOpSet.NewCusPayIsOK)
                            {
                                if (MessageBoxEx.ShowQuestion(this, "是否确认选择：" + ((LabelExNew)sender).Text, MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                                {
                                    return;
                                }
                            }
                        }
                        break;
                    case "105":
                        payWay = "105";
                        break;
                    case "610":
                        payWay = "610";
                        break;
                    case "611":
                        payWay = "611";
                        break;
                    case "612":
                        payWay = "612";
                        break;
                    case "609":
                        payWay = "609";
                        break;
                    case "617":
                        payWay = "617";
                        break;
                    case "ZDH":
                        payWay = "ZDH";
                        break;
                    // An unlisted name only shows a message and leaves payWay as it was, so from
                    // the initial "100" the form stays open.
                    default:
                        MessageBoxEx.Show("暂不支持此支付方式", "", false);
                        break;
                }
                if (payWay != "100")
                {
                    DialogResult = DialogResult.OK;
                    Close();
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMorePay), ex.Message);
            }
        }

        private void btnPayType_Click(object sender, EventArgs e)
        {
            payName = ((LabelExNew) sender).Name;
            // Codes that ToIntEx reads as 800 or more are routed to the SelfPayType branch, e.g. a
            // button named "805" pays with code "805".
            if (payName.ToIntEx()>=800)
                payName = "SelfPayType";
            PayTypeALLPay(sender, e);
        }
    }
}
