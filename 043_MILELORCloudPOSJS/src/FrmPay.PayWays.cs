/*
 * Builds the grid of extra payment cards and dispatches every payment button of the panel. On
 * Load, the card list from BizPay is laid out in a grid whose cell size and cell count come from
 * GetItemAddNum and GetCtrlPoint. A card click either runs a scan payment or hands the card to the
 * host through ResultOtherPay. GetGridStyle shows and renames the fixed top-row buttons from
 * configuration, and btnPayType_Click routes their clicks by that name through PayTypeALLPay to
 * the per-method handlers, which share payAmt, payWay, tmpPayable, payId and vipinfo with the rest
 * of the class.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Utility;
using MILELOR.Cloud.POS.ControlEx;
using System.Data;
using MILELOR.Cloud.POS.ShopMall;
using System.Collections.Concurrent;
using MILELOR.Cloud.POS.ShopMall.Model.ResultModel;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.ResourcesEx;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Cloud.POS.Pay.WPay;
using MILELOR.Cloud.POS.Pay.WPayNew;
using MILELOR.Pay.Model;
using MILELOR.Pay;

namespace MILELOR.Cloud.POS.JS
{
    public partial class FrmPay
    {
        private void FrmPay_Load(object sender, EventArgs e)
        {
            try
            {
                // A null list leaves the grid empty, but the sizing below still runs.
                List<PayCard> lstPayCard = BizPay.GetPayCard();
                int rows = 0;//行数
                int cols = 0;//列数，每行的按钮总数
                int i = 0;
                // With the designer size of 774 by 289 and a gap of 5, this gives 6 columns and 3
                // rows of 124 by 91 buttons, which is 18 cells.
                GetItemAddNum(pnlPayDetail, out rows, out cols);
                if (lstPayCard != null && lstPayCard.Count > rows * cols)
                {
                    // Rounded-up division: 20 cards in 6 columns need (20 + 5) / 6 = 4 rows.
                    // GetCtrlPoint then yields at least one point per card, so points[i] stays in
                    // range, and the panel scrolls to show the extra row.
                    rows = (lstPayCard.Count + cols - 1) / cols;
                    pnlPayDetail.AutoScroll = true;
                }
                List<PointEx> points = GetCtrlPoint(rows, cols);

                if (lstPayCard != null && lstPayCard.Count > 0)
                {
                    foreach (var payCard in lstPayCard)
                    {
                        Bntex button = new Bntex();
                        button.ButtonText = payCard.CardName;
                        // The card number stored in Tag becomes selfPayWay when the card is
                        // clicked.
                        button.Tag = payCard.CardNo;
                        button.Location = new Point(points[i].x, points[i].y);
                        button.ButtonLostColor = Color.FromArgb(255, 240, 229);
                        button.ForeColor = System.Drawing.Color.Black;
                        button.BorderColor = Color.Transparent;
                        button.Click += new System.EventHandler(this.button_Click);
                        // iItemWeight and iItemHeight hold the values GetItemAddNum just computed,
                        // so every card shares one cell size.
                        button.Size = new Size(iItemWeight, iItemHeight);
                        pnlPayDetail.Controls.Add(button);

                        i++;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception is only logged, which can leave the grid partly filled.
                Log.WriteLog(typeof(FrmPay), ex);
            }
        }

        public void button_Click(object sender, EventArgs e)
        {
            try
            {
                // The clicked card's name and number are kept in selfPayWayName and selfPayWay,
                // which btnOk_Click and btnMSPay reuse later.
                this.selfPayWayName = Utils.ToStringEx((sender as Bntex).ButtonText);
                this.selfPayWay = Utils.ToStringEx((sender as Bntex).Tag);
                // Only one fixed card name, and only for softid 108203, goes through a scan dialog
                // like the fixed methods. Every other card is handed to the host without a dialog.
                if (this.selfPayWayName == "民生银行" && SysPara.softid == 108203)
                {
                    if (payAmt <= 0)
                    {
                        MessageBoxEx.Show("付款金额必须大于零！");
                        return;
                    }
                    else
                    {
                        payWay = this.selfPayWay;
                        try
                        {
                            object payLock = new object();
                            lock (payLock)
                            {
                                FrmPayScan f = new FrmPayScan("", "");

                                // The card number itself is the payment code reported, unlike the
                                // constant codes used by the fixed methods.
                                f.payWay = payWay = this.selfPayWay;
                                f.payWayName = this.selfPayWayName;
                                f.sheetNo = sheetNo;
                                f.Payable = payAmt;
                                f.payAmt = payAmt;

                                if (f.ShowDialog() == DialogResult.OK)
                                {
                                    Log.WriteDebug(typeof(FrmPay), "民生银行支付成功1");
                                    tmpPayable = f.payAmt;
                                    payId = f.payId;
                                    DoResultPay(null, payWay, tmpPayable, payId);
                                    if (Button_Click != null)
                                        Button_Click(ShowWindow.Hide, -1, string.Empty);
                                }
                                else
                                {
                                    payWay = "100";//取消支付
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            Log.WriteLog(typeof(FrmPay), ex);
                        }
                    } return;

                }
                else
                {
                    // The host receives the card through ResultOtherPay and is told with
                    // ShowWindow.OtherPay to run its own flow.
                    DoResultOtherPay(this.selfPayWay, this.selfPayWayName);
                    if (Button_Click != null)
                        Button_Click(ShowWindow.OtherPay, -1, string.Empty);
                }

            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPay), ex);
            }
        }

        /// <summary>
        /// 获取控件自动位置
        /// </summary>
        /// <param name="row">行数</param>
        /// <param name="cols">列数</param>
        /// <returns></returns>
        private List<PointEx> GetCtrlPoint(int row, int cols)
        {
            // Points are produced row by row, left to right, so the list holds exactly row times
            // cols entries in the order cards are placed.
            List<PointEx> lstPoint = new List<PointEx>();
            int iX = 0;
            int iY = 0;
            PointEx p;
            for (int i = 1; i <= row; i++)
            {
                for (int j = 1; j <= cols; j++)
                {
                    // Each point is offset by itemGap from the panel edge. With 124 by 91 cells
                    // the x values are 5, 134, 263 and so on, and the y values are 5, 101 and 197.
                    p = new PointEx(itemGap + iX, itemGap + iY, false);
                    iX += iItemWeight + itemGap;
                    lstPoint.Add(p);
                }
                // Each new row restarts at the left edge.
                iX = 0;
                iY += iItemHeight + itemGap;
            }
            return lstPoint;
        }

        private void GetItemAddNum(Panel pnlItemDetail, out int iRow, out int iCols)
        {
            iRow = iCols = 0;
            int remainder = 0;
            // The cell size and its limits (110 to 150 wide, 80 to 120 high) are reset on every
            // call and overwrite the field defaults, so the result depends only on the panel size.
            iItemWeight = 110; iItemHeight = 80;//按钮大小
            iItemWeightMax = 150; iItemHeightMax = 120; iItemWeightMin = 110; iItemHeightMin = 80;
            //宽度
            remainder = pnlItemDetail.Width % (iItemWeight);
            // When the width divides exactly, the column count is kept without the minimum and
            // maximum checks, even though the gaps make each cell narrower.
            if (remainder == 0)
            {
                //每行的列数等于列的宽度除以控件的宽度加上边线
                iCols = pnlItemDetail.Width / (iItemWeight);
                //按钮的宽度等于列的宽度除以列数
                iItemWeight = (pnlItemDetail.Width - iCols * itemGap) / iCols;

            }
            else
            {
                // Integer division: 774 / 110 = 7 columns, then (774 - 35) / 7 = 105 wide. That is
                // below the minimum of 110, so one column is dropped and (774 - 30) / 6 = 124 is
                // used.
                iCols = pnlItemDetail.Width / (iItemWeight);
                iItemWeight = (pnlItemDetail.Width - iCols * itemGap) / iCols;
                if (iItemWeight < iItemWeightMin)
                {
                    iCols = iCols - 1;
                    iItemWeight = (pnlItemDetail.Width - iCols * itemGap) / iCols;
                }
                else if (iItemWeight > iItemWeightMax)
                {
                    // A cell wider than the maximum adds a column. Only one adjustment is made, so
                    // the result can still fall outside the limits.
                    iCols = iCols + 1;
                    iItemWeight = (pnlItemDetail.Width - iCols * itemGap) / iCols;
                }
                else
                {
                    iItemWeight = (pnlItemDetail.Width - iCols * itemGap) / iCols;
                }
            }

            // Rows follow the same rule on height: 289 / 80 = 3 rows and (289 - 15) / 3 = 91 high.
            // That is within 80 to 120, so it is kept.
            remainder = pnlItemDetail.Height % (iItemHeight);//行数
            if (remainder == 0)
            {
                iRow = pnlItemDetail.Height / (iItemHeight);
                iItemHeight = (pnlItemDetail.Height - iRow * itemGap) / iRow;

            }
            else
            {
                iRow = pnlItemDetail.Height / (iItemHeight);
                iItemHeight = (pnlItemDetail.Height - iRow * itemGap) / (iRow);
                if (iItemHeight < iItemHeightMin)
                {
                    iRow = iRow - 1;
                    iItemHeight = (pnlItemDetail.Height - iRow * itemGap) / iRow;
                }
                else if (iItemHeight > iItemHeightMax)
                {
                    iRow = iRow + 1;
                    iItemHeight = (pnlItemDetail.Height - iRow * itemGap) / iRow;
                }
                else
                {
                    iItemHeight = (pnlItemDetail.Height - iRow * itemGap) / iRow;
                }
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                // Uses the card last picked in the grid, and asks the cashier to choose one if
                // none was picked. This button starts hidden in the designer.
                if (!string.IsNullOrWhiteSpace(this.selfPayWay) && !string.IsNullOrWhiteSpace(this.selfPayWayName))
                {
                    DoResultOtherPay(this.selfPayWay, this.selfPayWayName);
                    if (Button_Click != null)
                        Button_Click(ShowWindow.OtherPay, -1, string.Empty);
                }
                else
                {
                    MessageBoxEx.Show("请选择付款方式！");
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPay), ex);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Closing reports ShowWindow.Hide without raising any payment result.
            if (Button_Click != null)
                Button_Click(ShowWindow.Hide, -1, string.Empty);
        }

        private void btnVPay_Click(object sender, EventArgs e)
        {
            if (payAmt <= 0)
            {
                MessageBoxEx.Show("威支付，付款金额必须大于零！");
                return;
            }
            // When the setting vpaynotyfamt is "0", the cashier may type the amount first. The
            // typed price replaces payAmt even when it is unchanged.
            if (BizSystem.GetValue("vpaynotyfamt", false) == "0")//威支付输入金额
            {
                // Cleared before the prompt so the previous run's confirmation does not carry
                // over. It is set only when option "2" is accepted, and cleared again on failure
                // or cancel.
                isCheckPosReceiptTimes = false;
                using (Pub.FrmVPayPrice frm = new Pub.FrmVPayPrice())
                {
                    frm.Price = payAmt;
                    frm.TopMost = true;
                    frm.StartPosition = FormStartPosition.CenterScreen;
                    if (Utils.DialogResultIsOK(frm.ShowDialog()))
                    {
                        if (payAmt != frm.Price)
                        {
                            // posReceiptTimes decides what a changed amount means: "0" refuses it,
                            // "1" accepts it silently, "2" asks whether to collect again, and any
                            // other value accepts it.
                            string posReceiptTimes = BizSystem.GetValue("posReceiptTimes", false);
                            switch (posReceiptTimes)
                            {
                                case "0":
                                    MessageBoxEx.Show("付款金额不能小于应付金额");
                                    return;
                                case "1":
                                    break;
                                case "2":
                                    if (Utils.DialogResultIsCancel(MessageBoxEx.ShowQuestion(this.FindForm(), "多次收款,是否继续？", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2)))
                                    {
                                        return;
                                    }
                                    else
                                    {
                                        isCheckPosReceiptTimes = true;
                                    }
                                    break;
                                default:
                                    break;
                            }
                        }
                        payAmt = frm.Price;
                    }
                    else
                        return;
                }
            }
            payWay = "502";

            // A vpay_lib value of "1" sends the payment through the FrmPayScan dialog. Any other
            // value calls Vpay directly with ScanBarcode.
            if (SysPara.vpay_lib == "1")
            {
                //云支付或一代

                FrmPayScan f = new FrmPayScan("", "");
                f.payWay = payWay = "502";
                f.sheetNo = sheetNo;
                f.Payable = payAmt;
                f.payAmt = payAmt;

                if (f.ShowDialog() == DialogResult.OK)
                {
                    tmpPayable = f.payAmt;
                    payId = f.payId;
                    DoResultPay(null, payWay, tmpPayable, payId);
                    if (Button_Click != null)
                        Button_Click(ShowWindow.Hide, -1, string.Empty);
                }
                else
                {
                    isCheckPosReceiptTimes = false;
                    payWay = "100";//取消支付类型
                }
            }
            else
            {
                //威支付
                string operDate = DateTimeEx.GetNowLongDate;
                // A long date with three space-separated parts keeps only the first and the third.
                // If the result does not parse as a DateTime, null is sent as the operation date.
                string[] arrDateTime = operDate.Split(' ');
                if (arrDateTime.Length == 3)
                {
                    operDate = arrDateTime[0] + " " + arrDateTime[2];
                }
                try
                {
                    DateTime t = Convert.ToDateTime(operDate);
                }
                catch (Exception)
                {
                    operDate = null;
                }
                // Vpay writes tmpPayable and payId only on success, so both keep their earlier
                // values when it fails.
                Result vpayResult = Vpay(operDate, payAmt, ref tmpPayable, ref payId);

                if (vpayResult.bResult)
                {
                    DoResultPay(null, payWay, tmpPayable, payId);
                    if (Button_Click != null)
                        Button_Click(ShowWindow.Hide, -1, string.Empty);
                }
                else
                {
                    isCheckPosReceiptTimes = false;
                    payWay = "100";//取消支付类型
                }
            }
        }


        private void btnToken_Click(object sender, EventArgs e)
        {
            try
            {
                if (payAmt <= 0)
                {
                    MessageBoxEx.Show("礼券支付，付款金额必须大于零！");
                    return;
                }
                // Fetches the valid tokens into retlist. GetVipTokenList has already dropped the
                // ones whose card id is in tokenList.
                bool result = GetVipTokenList(ref retlist);
                // This second pass also drops tokens whose barcode matches an entry of tokenList.
                // A token already used in this sale therefore cannot be offered again under either
                // number.
                if (tokenList != null && tokenList.Count > 0 && retlist != null && retlist.Count > 0)
                {
                    foreach (string cardid in tokenList)
                    {
                        vip_tokenResult token = retlist.Where(t => t.card_id == cardid || t.cp_barcode == cardid).FirstOrDefault();
                        if (token != null)
                        {
                            retlist.Remove(token);
                        }
                    }
                }
                payWay = "101";
                // The dialog gets the member, the remaining tokens and the list of used tokens. On
                // OK, its token number becomes payId and its chgAmt becomes the reported amount.
                FrmShoppingToken f = new FrmShoppingToken(vipinfo, retlist, tokenList);
                f.orderAmt = payAmt;
                if (f.ShowDialog() == DialogResult.OK)
                {
                    payId = f.tokenNo;
                    tmpPayable = f.chgAmt;
                    DoResultPay(vipinfo, payWay, tmpPayable, payId);
                    if (Button_Click != null)
                        Button_Click(ShowWindow.Hide, -1, string.Empty);
                }
                else
                {
                    payWay = "100";
                }

            }
            catch (Exception ex)
            {
                // Any exception falls back to code "100", which the message presents as cash
                // payment.
                MessageBoxEx.Show("礼券支付出现异常，转为现金付款！");
                payWay = "100";
                Log.WriteLog(typeof(FrmPay), ex);
            }
        }

        /// <summary>
        /// 查询当前有效会员提货券列表
        /// </summary>
        /// <param name="tList">返回查询到的礼券列表</param>
        /// <returns>true成功 false失败</returns>
        private bool GetVipTokenList(ref List<vip_tokenResult> tList)
        {
            bool bResult = false;
            try
            {
                // tList is replaced at once, so the caller's list is empty rather than stale if
                // the query fails or throws.
                tList = new List<vip_tokenResult>();
                BizGiftToken bl = new BizGiftToken();
                vip_tokenParam param = new vip_tokenParam();
                param.softid = SysPara.softid;
                // The status values 4, 5 and 6 are passed as one string of quoted, comma-separated
                // values.
                param.card_status = "'4','5','6'";//按说文件的规范查4：赠送 5：挂失 6：修改
                param.branch_jg = Utils.ToStringEx(SysPara.BranchNo);
                // The member filter is added only when a member with a number is known. Otherwise
                // the query is not narrowed to a member.
                if (vipinfo != null && !string.IsNullOrEmpty(vipinfo.vip_no)) param.vip_no = vipinfo.vip_no;
                Result cResult = bl.GetGiftTokenList(param);
                //返回查询提货券成功
                if (cResult.bResult == true)
                {
                    tList = JsonHelp.ToObject<List<vip_tokenResult>>(Utils.ToStringEx(cResult.oResult));
                }
                else
                {
                    MessageBoxEx.Show("查询礼券失败:可能服务查询失败", "错误代码" + cResult.errMsg);
                    bResult = false;
                }
            }
            catch (Exception ex)
            {
                bResult = false;
                Log.WriteLog(typeof(FrmPay), ex.Message);
            }
            finally
            {
                // Runs even after an exception and removes tokens whose card id is in tokenList.
                // The method reports true only when at least one token remains.
                if (tokenList != null && tokenList.Count > 0 && tList != null && tList.Count > 0)
                {
                    foreach (string cardid in tokenList)
                    {
                        vip_tokenResult token = tList.Where(t => t.card_id == cardid).FirstOrDefault();
                        if (token != null)
                        {
                            tList.Remove(token);
                        }
                    }
                }
                if (tList != null && tList.Count > 0)
                {
                    bResult = true;
                }
            }

            return bResult;
        }

        /// <summary>
        /// 会员欠款规则
        /// </summary>
        /// <returns>返回欠款后信誉额度</returns>
        private bool VipDebtCertain(out decimal alDebt)
        {
            bool bResult = false;
            // alDebt stays 0 after any failed check or failed query.
            alDebt = 0;
            // The checks run in order: a member exists, can_credit is not "0", credit_amt is
            // positive, and DebtCount is still 0. The first check that fails shows its message and
            // returns false. Only after all pass is the service asked for the member's current
            // debt.
            if (vipinfo == null)
            {
                MessageBoxEx.Show("会员信息为空,不允许会员欠款支付!");
                return bResult;
            }
            else if (vipinfo.can_credit == "0")
            {
                MessageBoxEx.Show("当前会员不允许欠款支付!");
                return bResult;
            }
            else if (vipinfo.credit_amt <= 0)
            {
                MessageBoxEx.Show("当前会员信誉额度不足，不允许会员欠款支付!");
                return bResult;
            }
            else if (DebtCount > 0)
            {
                MessageBoxEx.Show("一个订单不允许多次会员欠款");
                return bResult;
            }
            else
            {
                BizVipInfo b = new BizVipInfo();
                rp_vipdebtParam param = new rp_vipdebtParam();
                param.softid = Utils.ToIntEx(SysPara.softid);
                param.vip_no = vipinfo.vip_no;
                Result rusult = b.SelectVipDebt(param);
                if (rusult.bResult)
                {
                    alDebt = Utils.ToDecimal(rusult.oResult);
                    return bResult = true;
                }
                else
                {
                    MessageBoxEx.Show("会员欠款失败:可能服务查询失败", "错误代码" + rusult.errMsg);
                    return bResult;
                }
            }
        }

        private void btnvipDebt_Click(object sender, EventArgs e)
        {
            try
            {
                if (payAmt <= 0)
                {
                    MessageBoxEx.Show("会员欠款，金额必须大于零！");
                    return;
                }
                decimal alDebt = 0;
                // VipDebtCertain already shows every refusal, so a false result simply returns.
                bool result = VipDebtCertain(out alDebt);
                if (result == false)
                {
                    return;
                }
                payWay = "102";
                FrmVipDebt f = new FrmVipDebt(vipinfo);
                f.orderAmt = payAmt;
                // The debt returned by the service goes to FrmVipDebt alongside the order amount.
                f.alDebt = alDebt;
                if (f.ShowDialog() == DialogResult.OK)
                {
                    tmpPayable = f.chgAmt;
                    // The member card number, not a transaction number, is reported as the
                    // reference.
                    payId = vipNo;
                    DoResultPay(vipinfo, payWay, tmpPayable, payId);
                    if (Button_Click != null)
                        Button_Click(ShowWindow.Hide, -1, string.Empty);
                }
                else
                {
                    payWay = "100";
                }

            }
            catch (Exception ex)
            {
                MessageBoxEx.Show("会员欠款支付出现异常，转为现金付款！");
                payWay = "100";
                Log.WriteLog(typeof(FrmPay), ex);
            }
        }


        private void btnZhiDingVipPay_Click(object sender, EventArgs e)
        {
            // The member result object is replaced before each attempt.
            zDVipInfo = new ZDVipInfo();
            payWay = "111";
            // Same flow as the code-200 member payment, but with code "111" and no member number
            // given to the dialog.
            FrmPayScan f = new FrmPayScan("", "");
            f.payWay = payWay = "111";
            f.sheetNo = sheetNo;
            f.payDetail = payDetails;
            f.Payable = payAmt;
            f.payAmt = payAmt;
            f.sellWay = this.sellWay;
            f.HadPayVipInfo = this.pays;
            if (f.ShowDialog() == DialogResult.OK)
            {
                tmpPayable = f.payAmt;
                payId = f.payId;
                vipinfo = f.vipinfo;
                DoResultPay(vipinfo, payWay, tmpPayable, payId);
                if (Button_Click != null)
                    Button_Click(ShowWindow.Hide, -1, string.Empty);
            }
            else
            {
                payWay = "100";
            }
        }

        private void btnMSPay(object sender, EventArgs e)
        {
            // Same scan flow as the special card branch of button_Click, using the card recorded
            // in selfPayWay and selfPayWayName.
            if (payAmt <= 0)
            {
                MessageBoxEx.Show("付款金额必须大于零！");
                return;
            }
            else
            {
                payWay = this.selfPayWay;
                try
                {
                    object payLock = new object();
                    lock (payLock)
                    {
                        FrmPayScan f = new FrmPayScan("", "");

                        f.payWay = payWay = this.selfPayWay;
                        f.payWayName = this.selfPayWayName;
                        f.sheetNo = sheetNo;
                        f.Payable = payAmt;
                        f.payAmt = payAmt;

                        if (f.ShowDialog() == DialogResult.OK)
                        {
                            Log.WriteDebug(typeof(FrmPay), "民生银行支付成功1");
                            tmpPayable = f.payAmt;
                            payId = f.payId;
                            DoResultPay(null, payWay, tmpPayable, payId);
                            if (Button_Click != null)
                                Button_Click(ShowWindow.Hide, -1, string.Empty);
                        }
                        else
                        {
                            payWay = "100";//取消支付
                        }
                    }
                }
                catch (Exception ex)
                {
                    Log.WriteLog(typeof(FrmPay), ex);
                }
            }
        }

        /// <summary>
        /// 按后台配置显示支付方式按钮
        /// </summary>
        private void GetGridStyle()
        {
            // Called from the constructor. The eight built-in payment buttons are hidden only when
            // configuration rows come back. With no rows, the designer state stays: btnCancel and
            // btnvipDebt are hidden and the rest are visible under their designer names.
            List<PayTypeSetUpEx> lstPayType = BizPay.GetPayCardFood(false);
            if (lstPayType != null && lstPayType.Count > 0)
            {
                HidenOldPayType();
                foreach (Control ctrl in panel1.Controls)
                {
                    if (ctrl is Bntex)
                    {
                        Bntex button = (Bntex)ctrl;
                        foreach (PayTypeSetUpEx payType in lstPayType.OrderBy(k => k.Sort))
                        {
                            // The designer Tags 1 to 8 decide which configured Sort each button
                            // takes. Configured rows with no matching Tag produce no button, and
                            // the first match wins.
                            if (Utils.ToIntEx(button.Tag) == payType.Sort)
                            {
                                button.Visible = true;
                                button.ButtonText = payType.CardName;
                                // The card number is written into Name because PayTypeALLPay picks
                                // the handler by Name.
                                button.Name = payType.CardNo;
                                button.IsPay = payType.IsPay;
                                // The configured Weight becomes the button width, and left docking
                                // lays the visible buttons out in sequence.
                                button.Width = payType.Weight;
                                button.HotKey = payType.HotKey;
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 隐藏原有支付方式按钮
        /// </summary>
        private void HidenOldPayType()
        {
            btnZhifb.Visible = false;
            btnWeiXin.Visible = false;
            bntVipPay.Visible = false;
            btnBank.Visible = false;
            btnVPay.Visible = false;
            btnvipDebt.Visible = false;
            btnToken.Visible = false;
            btnZhiDingVipPay.Visible = false;
        }

        private void btnPayType_Click(object sender, EventArgs e)
        {
            // Name holds the payment code that GetGridStyle set. ButtonText is kept for the
            // not-supported message.
            payName = ((Bntex)sender).Name;
            payTypeText = ((Bntex)sender).ButtonText;
            PayTypeALLPay(sender, e);
        }

        /// <summary>
        /// 按付款编码调用对应的支付
        /// </summary>
        private void PayTypeALLPay(object sender, EventArgs e)
        {
            // Any code outside these eight, including a button that kept its designer name, gets
            // the not-supported message.
            switch (payName)
            {
                case "400":
                    btnZhifb_Click(sender, e);
                    break;
                case "500":
                    btnWeiXin_Click(sender, e);
                    break;
                case "502":
                    btnVPay_Click(sender, e);
                    break;
                case "200":
                    bntVipPay_Click(sender, e);
                    break;
                case "300":
                    btnBank_Click(sender, e);
                    break;
                case "101":
                    btnToken_Click(sender, e);
                    break;
                case "102":
                    btnvipDebt_Click(sender, e);
                    break;
                case "111":
                    btnZhiDingVipPay_Click(sender, e);
                    break;
                default:
                    MessageBoxEx.Show(payTypeText + "方式暂不支持");
                    break;
            }
        }

        private void FrmPay_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Escape:
                    // Escape hides the panel with 0 as the number, where the buttons pass -1.
                    Button_Click(ShowWindow.Hide, 0, string.Empty);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 威支付
        /// </summary>
        /// <param name="operDate">操作时间</param>
        /// <param name="vpayAmt">支付金额</param>
        /// <param name="tmpPayable">实付金额</param>
        /// <param name="payId">交易单号</param>
        /// <returns></returns>
        private Result Vpay(string operDate, decimal vpayAmt, ref decimal tmpPayable, ref string payId)
        {
            // The result starts as a failure with a generic message. Only the success branches
            // below set bResult, so a null reply or an exception returns failure.
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "第三方支付支付失败";
            try
            {
                SetupPayInfo payInfo = BizPay.GetPayInfo();
                VpayBLL vpayBll = new VpayBLL();
                VPayController controller = new VPayController();
                Random random = new Random();
                VPayParam param = new VPayParam();
                param.aSoftId = Utils.ToStringEx(SysPara.softid);
                param.aVPayId = payInfo.bwPayNo;
                Log.WriteDebug("payInfo.bwPayNo" + payInfo.bwPayNo);
                // The key sent is the MD5 hash of the configured password placed between two fixed
                // strings.
                string keySource = string.Format("{0}{1}{2}", "MILELOR", payInfo.bwPayPwd, "YOUR_VPAY_KEY_SALT");
                param.aVPayKey = DEncrypt.GetMD5(keySource);
                param.branchNo = SysPara.BranchNo;
                param.branchName = BizBranchInfo.GetBranch_name(SysPara.BranchNo);
                param.posNo = SysPara.Jh;
                param.aUISkinName = "";
                param.aUILayoutStyle = "";
                int platId = vpayBll.VpayGetPlatID();
                // The order number joins the platform id, version, account number, branch, a
                // yyMMddHHmmss timestamp and a random number from 10000 to 99998. Two calls in the
                // same second differ only in the random part.
                param.orderNo = platId.ToString() + GetVer() + payInfo.bwPayNo + SysPara.BranchNo + DateTime.Now.ToString("yyMMddHHmmss") + random.Next(10000, 99999).ToString();
                // Amounts are sent in cents: 12.34 becomes 1234.
                param.amount = Utils.ToIntEx(vpayAmt * 100);
                param.qRCode = ScanBarcode;
                param.operId = SysPara.operId;
                param.operName = SysPara.operName;
                param.item_id = GetVer();
                param.Type = 0;
                param.operDate = operDate;
                // Type 1 marks a return sale, and 0 any other sale.
                if (sellWay == SellWay.Return) param.Type = 1;
                // intf_type is 1 only for code "503". btnVPay_Click sets "502" before calling, so
                // that path sends 0 and uses the second title.
                param.intf_type = payWay == "503" ? 1 : 0;
                PayResultNew payResult = controller.VPayFormRefund(param);
                if (payResult != null)
                {
                    string payTypeName = payResult.pay_type_name;
                    string payTitle = param.intf_type == 1 ? "第三方支付(" + payTypeName + ")" : "威支付(" + payTypeName + ")";
                    pos_log log;
                    // A ret_code of "1" succeeds only with pay_status 11, which also stores a vpay
                    // sheet row. "2" is a manual cashier confirmation, reported as success without
                    // storing a sheet. "3" and any other code are failures. Every reply is logged
                    // with oper_type 66.
                    if (payResult.ret_code == "1")
                    {
                        if (payResult.pay_status == 11)
                        {
                            pos_t_vpay_sheet vpaySheet = new pos_t_vpay_sheet();
                            vpaySheet.softid = SysPara.softid;
                            vpaySheet.flow_no = sheetNo;
                            vpaySheet.order_no = payResult.order_no;
                            vpaySheet.platorderno = payResult.pay_no;
                            vpaySheet.status_flag = Utils.ToStringEx(payResult.pay_status);
                            vpaySheet.pay_amt = vpayAmt;
                            vpaySheet.oper_date = DateTimeEx.GetNowLongDate;
                            vpaySheet.pay_way = Utils.ToStringEx(payResult.pay_type);
                            vpaySheet.tpc_no = payResult.tpc_no;
                            BizSale bizSale = new BizSale();
                            bizSale.AddVPayInfo(vpaySheet);
                            tmpPayable = vpayAmt;
                            result.bResult = true;
                            log = new pos_log();
                            log.oper_type = Utils.ToStringEx(66);
                            log.sheet_no = sheetNo;
                            log.jh_no = SysPara.Jh;
                            log.oper_id = SysPara.operId;
                            log.oper_date = DateTime.Now;
                            log.oper_txt = payTitle + " 付款码:" + payResult.pay_code + "交易单号" + payResult.order_no + ",支付金额：" + vpayAmt.ToString();
                            BizLog.AddLog(log);
                            // payId carries the title and the order number as one text, not the
                            // bare order number.
                            payId = payTitle + "交易单号" + payResult.order_no;
                        }
                        else
                        {
                            result.bResult = false;
                            result.errMsg = payResult.ret_info;
                            log = new pos_log();
                            log.oper_type = Utils.ToStringEx(66);
                            log.sheet_no = sheetNo;
                            log.jh_no = SysPara.Jh;
                            log.oper_id = SysPara.operId;
                            log.oper_date = DateTime.Now;
                            log.oper_txt = payTitle + "付款失败:" + payResult.ret_info + " 付款码:" + payResult.pay_code + "交易单号" + payResult.order_no + ",支付金额：" + vpayAmt.ToString();
                            BizLog.AddLog(log);
                        }
                    }
                    else if (payResult.ret_code == "2")
                    {
                        tmpPayable = vpayAmt;
                        payId = payTitle + "交易单号" + payResult.order_no;
                        result.bResult = true;
                        result.errMsg = "收银员人工确认成功";
                        log = new pos_log();
                        log.oper_type = Utils.ToStringEx(66);
                        log.sheet_no = sheetNo;
                        log.jh_no = SysPara.Jh;
                        log.oper_id = SysPara.operId;
                        log.oper_date = DateTime.Now;
                        log.oper_txt = "收银员人工确认成功：交易单号：" + payResult.order_no + ",付款码：" + payResult.pay_code + ",支付金额：" + vpayAmt.ToString();
                        BizLog.AddLog(log);
                    }
                    else if (payResult.ret_code == "3")
                    {
                        result.bResult = false;
                        result.errMsg = "收银员人工确认失败";
                        log = new pos_log();
                        log.oper_type = Utils.ToStringEx(66);
                        log.sheet_no = sheetNo;
                        log.jh_no = SysPara.Jh;
                        log.oper_id = SysPara.operId;
                        log.oper_date = DateTime.Now;
                        log.oper_txt = "收银员人工确认失败：交易单号：" + payResult.order_no + ",付款码：" + payResult.pay_code + ",支付金额：" + vpayAmt.ToString();
                        BizLog.AddLog(log);
                    }
                    else
                    {
                        result.bResult = false;
                        result.errMsg = payResult.ret_info;
                        log = new pos_log();
                        log.oper_type = Utils.ToStringEx(66);
                        log.sheet_no = sheetNo;
                        log.jh_no = SysPara.Jh;
                        log.oper_id = SysPara.operId;
                        log.oper_date = DateTime.Now;
                        log.oper_txt = payTitle + "付款失败:" + payResult.ret_info + " 付款码:" + payResult.pay_code + "交易单号" + payResult.order_no + ",支付金额：" + vpayAmt.ToString();
                        BizLog.AddLog(log);
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is logged under FrmPayScan's type, and the failure result is
                // returned.
                Log.WriteLog(typeof(FrmPayScan), ex.Message);
            }
            return result;
        }

        /// <summary>
        /// 按行业取版本号
        /// </summary>
        private static string GetVer()
        {
            // Returns "74" only for the food and beverage trade and an empty string otherwise. The
            // value goes into both the order number and item_id.
            string ver = string.Empty;
            switch (SysPara.Trade)
            {
                case PosTrade.FOODANDBEVERAGE:
                    ver = "74";
                    break;
                default:
                    break;
            }
            return ver;
        }

    }
}
