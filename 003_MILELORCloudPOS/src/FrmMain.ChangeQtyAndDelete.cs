/*
 * Handles editing, repricing and removal of the lines in the sale-detail panel, and resets the
 * form for a new sheet. Each user action (double-click, quantity dialog, add, subtract, delete)
 * changes a UserItem, calls ChangeQty to reprice the lines of that item by tiered or
 * multi-quantity rules, then calls StatisTotal. StatisTotal sums the panel, updates the labels and
 * the customer display, and stores the total in tmpAmt, whose setter pushes the amount to the NFC
 * device. The panel controls, listUserItem, itemList and the static sellWay are shared state that
 * DelItem, ResetSale and ClearSaleDetail must keep in step. A timer keeps the barcode box focused,
 * and a key-code handler inserts digits at the caret.
 */
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pay;
using System;
using System.Windows.Forms;
using System.Data;
using System.Collections.Generic;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Colund.POS.BLL;
using System.Threading.Tasks;
using MILELOR.Cloud.POS.Device;
using System.Linq;
using System.Drawing;
using System.Media;
using MILELOR.Cloud.POS.DAL;
using MILELOR.Utility;
using MILELOR.Cloud.POS.Pay.WPayNew;
using MILELOR.Cloud.POS.Pay.WADAPAY;
using MILELOR.Cloud.POS.DAL.Access;
using MILELOR.Cloud.POS.DAL.Xml;
using System.Collections.Concurrent;
using System.Xml.Linq;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.Device.Querier;
using MILELOR.Tools;
using MILELOR.PMS;
using System.Net.NetworkInformation;
using MILELOR.BaseInfo;
using zxing.common;
using System.Xml.Xsl;
using MILELOR.Cloud.POS.Enum;
using MILELOR.Merchant.Model.Request;
using MILELOR.Cloud.POS.PlatForm;
using MILELOR.Cloud.POS.Pay.Base;
using MILELOR.Cloud.POS.Pay.Model;
using DzhyunService;
using DzhyunService.config;
using System.Xml.Serialization;
using MILELOR.Cloud.POS.Model.Request;
using MILELOR.Cloud.POS.Pay.WaDaPay;



namespace MILELOR.Cloud.POS
{
    public partial class FrmMain : FrmBase
    {
        /// <summary>
        /// Current selling mode, shared as a static. ClearSaleDetail sets it back to SellWay.销售.
        /// The pricing, total and quantity-limit code all branch on it, and SellWay.销售退货 makes
        /// amounts negative.
        /// </summary>
        public static SellWay sellWay;
        /// <summary>
        /// Parallel list of sale lines kept beside the panel controls. DelItem removes from both,
        /// ResetSale clears it, and SetOrderby passes its Count to ShowLeftPagePanel.
        /// </summary>
        public static List<UserItem> listUserItem;
        /// <summary>
        /// Cleared by ClearSaleDetail at the start of each sheet; nothing else in this code reads
        /// it.
        /// </summary>
        public static string AuthOperId;

        #region 双击修改商品
        /// <summary>
        /// 双击销售行修改商品
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void saleItem_DoubleClick(object sender, EventArgs e)
        {
            // Listening is switched off while the modal dialog is open; tmrNow_Tick and
            // StartListener set it again later.
            isListen = false;
            UserItem uItem = (UserItem)sender;
            // Lines with item_id 0 or itemcs_flag "1" cannot be edited here. The method returns
            // before any repricing or total update.
            if (uItem.itemInfo.item_id == 0 || uItem.itemInfo.itemcs_flag == "1") return;

            bool isQtyChanged = false;
            using (FrmItemDetail frm = new FrmItemDetail(uItem, sellWay, isNoPayRet, vipData, sheetNo))
            {
                frm.ShowDialog();
                // A numoramt of 0 from the dialog is taken as a quantity change. The line's
                // IsChangeTotalPrice flag is then cleared and copied to the listUserItem entry
                // with the same Order, so both collections agree.
                isQtyChanged = frm.numoramt == 0;
            }
            if (isQtyChanged)
            {
                uItem.IsChangeTotalPrice = false;
            }
            UserItem listItem = listUserItem.FirstOrDefault(t => t.Order == uItem.Order);
            if (listItem != null)
            {
                listItem.IsChangeTotalPrice = uItem.IsChangeTotalPrice;
            }
            // Every panel line with the same item_id is repriced, not just the clicked one,
            // because ChangeQty's tiered pricing counts units across all lines of an item.
            foreach (UserItem saleItem in this.pnlSaleDetail.Controls.OfType<UserItem>())
            {
                if (saleItem.itemInfo.item_id != uItem.itemInfo.item_id) continue;

                ChangeQty(saleItem);
            }
            if (sellWay != SellWay.销售退货 && uItem.itemInfo.itemcs_flag != "1")
            {
                //最低售价
                decimal qty = uItem.item_qty;
                // A minimum amount is derived only for 中包 and 大包; other unit types leave 0, which
                // skips the check. Example: lowsale_prc 2.5, unit_factor 12, qty 3 大包 gives 90, so
                // a sale_amt of 80 is rejected.
                decimal lowAmt = 0;
                if (uItem.unit_type == UnitType.中包) lowAmt = uItem.itemInfo.lowsale_prc * qty;
                else if (uItem.unit_type == UnitType.大包) lowAmt = uItem.itemInfo.lowsale_prc * uItem.itemInfo.unit_factor * qty;
                // A lowAmt of 0 means no minimum is set. On rejection, the spec flag is cleared
                // and price and amount revert to itemInfo.sale_prc.
                if (uItem.sale_amt < lowAmt && lowAmt > 0)
                {
                    MessageBoxEx.Show("不能低于最低售价", "", false);
                    uItem.SpecType = string.Empty;
                    uItem.sale_prc = uItem.itemInfo.sale_prc;
                    uItem.sale_amt = qty * uItem.sale_prc;
                }

                //低于进价
                if (uItem.sale_prc < uItem.itemInfo.in_prc)
                {
                    // The system setting picks the behaviour: empty or "0" blocks and reverts, "1"
                    // allows, "2" asks. Any other value falls through and allows the price.
                    string lessInPrice = BizSystem.GetValue(SysIds.lessinPrice, false);
                    if (string.IsNullOrEmpty(lessInPrice) || lessInPrice == "0")
                    {
                        MessageBoxEx.Show("不能低于进价", "", false);
                        uItem.SpecType = string.Empty;
                        uItem.sale_prc = uItem.itemInfo.sale_prc;
                        uItem.sale_amt = qty * uItem.sale_prc;
                    }
                    else if (lessInPrice == "1")
                    {
                        // 允许低于进价销售
                    }
                    else if (lessInPrice == "2")
                    {
                        // Button1 (Yes) is the default. Answering No reverts the line to its list
                        // price, as the blocking case does.
                        var r = MessageBoxEx.Show(this, "低于进价销售,是否继续?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                        if (r == DialogResult.No)
                        {
                            uItem.SpecType = string.Empty;
                            uItem.sale_prc = uItem.itemInfo.sale_prc;
                            uItem.sale_amt = qty * uItem.sale_prc;
                        }
                    }
                }
            }
            // Totals are recomputed after any revert, so the message label shows the final price.
            StatisTotal();
            SetItemMsg(uItem.itemInfo, uItem.unit_type, uItem.sale_prc);
        }

        /// <summary>
        /// 显示商品信息
        /// </summary>
        private void SetItemMsg(bi_item item, string unitType, decimal salePrc)
        {
            string itemName = item.item_name;
            string barcode = item.item_barcode;
            // The big-pack barcode is shown for 大包 lines; all other units show item_barcode.
            if (unitType == UnitType.大包) barcode = item.big_barcode;
            lblMsg.Text = "名称:【" + itemName + "】条码:【" + barcode + "】价格:￥:" + salePrc.ToString("F2");
        }
        #endregion

        #region 统计合计
        /// <summary>
        /// The setter calls SetNfcAmt only when the value actually changes, so repeated StatisTotal
        /// calls with the same total do not resend the amount.
        /// </summary>
        private decimal tmpAmt
        {
            get
            {
                return _tmpAmt;
            }
            set
            {
                if (_tmpAmt != value)
                {
                    _tmpAmt = value;
                    SetNfcAmt(value, true);
                }
            }
        }

        /// <summary>
        /// 统计合计金额及数量
        /// </summary>
        private void StatisTotal()
        {
            decimal totalQty = 0;
            dTotal = 0;
            decimal firstAmt = 0;
            int nIndex = 0;
            // Each line amount is rounded to two decimals before it is added, so the total matches
            // the sum of the displayed amounts. Example: three lines of 0.333 give 0.99, not
            // 0.999.
            foreach (UserItem item in this.pnlSaleDetail.Controls.OfType<UserItem>())
            {
                dTotal += Convert.ToDecimal(item.sale_amt.ToString("F2"));
                totalQty += item.item_qty;
                // firstAmt is the amount of the control at index 0 of the panel. SetOrderby gives
                // that control the highest Order and checks it by default.
                if (nIndex == 0)
                {
                    firstAmt = item.sale_amt;
                }
                nIndex++;
            }
            if (sellWay == SellWay.销售退货)
            {
                // In return mode the total is forced negative whatever the signs of the lines.
                dTotal = -Math.Abs(dTotal);
            }

            //客显
            decimal disAmt = firstAmt;
            // The customer display shows the first line's amount unless the system is set to send
            // the total.
            if (BizSystem.IsSendTotalAmt())
            {
                disAmt = dTotal;
            }
            string disText = disAmt.ToString("0.00");
            Display.SendDis(new display_info() { disCmd = DisCmd.单价, disText = new string[] { disText } });

            string totalText = dTotal.ToString("0.00");
            // Longer text gets a smaller font. Example: "12345.67" has 8 characters and gets
            // 26.25.
            float fontSize = totalText.Length > 7 ? 26.25f : 30.25f;
            this.uTotalAmt.AmtFont = new Font("微软雅黑", fontSize, FontStyle.Bold);
            this.lblTotalQty.Text = totalQty.ToString("0.00");
            this.uTotalAmt.sale_amt = totalText;
            // lblTotal_TextChanged runs only when the total or quantity differs from the last
            // stored values. The following tmpAmt assignment then triggers the NFC update through
            // the setter.
            if (tmpAmt != dTotal || tmpQty != totalQty)
            {
                lblTotal_TextChanged(null, null);
                tmpAmt = dTotal;
                tmpQty = totalQty;
            }
        }

        /// <summary>
        /// 设置NFC金额
        /// </summary>
        private void SetNfcAmt(decimal aTotalAmt, bool isAsync = true)
        {
            // The task immediately marshals back through SafeInvoke, so the NFC call runs on the
            // UI thread; exceptions that reach the try are logged. When isClearNfc is set, the
            // amount becomes 0. A zero amount sends null details instead of building them with
            // GetSaleDetail.
            Task.Factory.StartNew(() =>
            {
                try
                {
                    SafeInvoke(this, new Action(() =>
                    {
                        decimal amt = isClearNfc ? 0 : aTotalAmt;
                        List<pos_detail> details = amt == 0 ? null : GetSaleDetail("");
                        nfcPay.SetAmt(amt, details, sheetNo);
                    }));
                }
                catch (Exception ex)
                {
                    Log.Error(ex);
                }
            });
        }
        #endregion

        #region NFC类实例
        private NFCPay nfcPay
        {
            get
            {
                // Created lazily on first access, bound to the barcode textbox's window handle.
                // Reading Handle forces that handle to be created.
                if (aNfcPay == null)
                {
                    aNfcPay = new NFCPay(this.txtBarcode.Handle);
                }
                return aNfcPay;
            }
        }
        #endregion
        #region 设置销售行的序号
        /// <summary>
        /// 设置销售行的序号
        /// </summary>
        private void SetOrderby()
        {
            // Walks the panel controls in order. It makes only the first hidden control visible,
            // checks the control at index 0, and numbers the controls downward. Example: with 3
            // controls, Order becomes 3, 2, 1. Every control must be a UserItem or the cast
            // throws. Other controls' Checked state is not cleared.
            int nIndex = 0;
            int nShow = 0;
            int nCount = this.pnlSaleDetail.Controls.Count;
            foreach (Control item in this.pnlSaleDetail.Controls)
            {
                if (this.pnlSaleDetail.Controls[nIndex].Visible == false && nShow == 0)
                {
                    this.pnlSaleDetail.Controls[nIndex].Visible = true;
                    nShow++;
                }
                //默认第一条是选中的
                if (nIndex == 0)
                {
                    ((UserItem)item).Checked = true;
                }
                ((UserItem)item).Order = nCount - nIndex;
                nIndex++;
            }
            ShowLeftPagePanel(listUserItem.Count);
        }
        /// <summary>
        /// 获取当前销售列表控件
        /// </summary>
        /// <returns></returns>
        private List<UserItem> GetSaleDetailUserItems()
        {
            // Only UserItem controls are returned, in panel order.
            var uItemList = this.pnlSaleDetail.Controls.OfType<UserItem>().ToList();
            return uItemList;
        }

        private List<UserItem> GetSaleDetailChecked()
        {
            var uItemList = GetSaleDetailUserItems();
            var list = uItemList.Where(x => x.Checked).ToList();
            return list;
        }

        private UserItem GetCheckedSaleItem()
        {
            var uItemList = GetSaleDetailUserItems();
            // Returns the first checked line in panel order, or null when none is checked.
            var item = uItemList.FirstOrDefault(x => x.Checked);
            return item;
        }
        #endregion

        #region 单据列表中修改项目数量
        /// <summary>
        /// 单据列表中修改项目数量
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bntQty_Click(object sender, EventArgs e)
        {
            var item = GetCheckedSaleItem();
            // Without a checked line the button does nothing, and totals are not recomputed.
            if (item == null) return;

            //特价打包只能该变总价不能该变数量
            if (item.itemInfo.itemcs_flag == "1")
            {
                MessageBoxEx.Show(this, "零售特价打包不允许修改数量！");
                return;
            }

            decimal itemQty = 0;
            using (FrmItemEdit frm = new FrmItemEdit(Pub.OperType.Default, null, ""))
            {
                this.isListen = false;
                frm.TopMost = true;
                frm.StartPosition = FormStartPosition.CenterScreen;
                frm.Text = "修改数量";
                // Any dialog result other than Yes cancels the change.
                if (frm.ShowDialog() != DialogResult.Yes) return;
                itemQty = frm.Result;
            }
            // An entered 0 is treated as no change; other values, including negatives, go on.
            if (itemQty == 0) return;

            if (itemQty > 10000)
            {
                // Button2 (No) is the default, so quantities above 10000 need an explicit Yes.
                var r = MessageBoxEx.Show(this, "修改销售数量大于1万是否继续？", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                if (r == DialogResult.No)
                {
                    return;
                }
            }
            // When returning against an original sheet (isNoPayRet), the absolute quantity may not
            // exceed the original item_qty. Example: original 3, entering 5 or -5 is rejected.
            if (sellWay == SellWay.销售退货 && isNoPayRet && Math.Abs(itemQty) > Math.Abs(item.itemInfo.item_qty))
            {
                MessageBoxEx.Show(this, "按单退货数量不能大于原销售数量！");
                return;
            }

            // The line, the entered quantity and the mode are passed to FrmCommon.ChangQty; its
            // return value is not checked here. ChangeQty then reprices the item's lines.
            FrmCommon.ChangQty(item, itemQty, sellWay);

            ChangeQty(item);
            BizLog.AddLog(new pos_log() { oper_type = LogType.改变数量.ToStringEx(), sheet_no = sheetNo, item_id = item.itemInfo.item_id, oper_txt = "修改数量为：" + itemQty.ToDecimal() });
            // The voice text reads item.item_qty after the change, not the entered value.
            var tvoice = string.Format("将商品,货号({0})数量改为:{1}", item.itemInfo.item_subno, item.item_qty);
            DJVideo.SendVideoMsg(LogType.改变数量, tvoice);
            StatisTotal();
        }
        #endregion

        #region 检查扫描枪延时后自动提交操作
        private void tmrNow_Tick(object sender, EventArgs e)
        {
            this.lblTime.Text = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            // Focus is pulled back to the barcode box on every tick. When it already has focus,
            // listening follows the input-mode flag.
            if (!txtBarcode.Focused)
            {
                txtBarcode.Focus();

            }
            else
            {
                isListen = !isChiness;

            }
            // StartListener then overwrites isListen with whether the window is maximized.
            StartListener();

            // timerShow is stopped once the payment display is hidden.
            if (!panlPayDisplay.Visible && timerShow.Enabled == true)
            {
                this.timerShow.Stop(); this.timerShow.Enabled = false;
            }
        }

        private void StartListener()
        {
            try
            {
                // Listening is on only while the form is maximized; the early return adds nothing
                // further.
                isListen = this.WindowState == FormWindowState.Maximized;
                if (!isListen)
                {
                    return;
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }
        #endregion

        #region 重置销售操作
        /// <summary>
        /// 重置销售操作
        /// </summary>
        private void ResetSale()
        {
            // A fresh VipData and a new sheet number come before ClearSaleDetail, so the log entry
            // and voice message below use the new sheetNo.
            _vipData = new VipData();
            GetSaleSheetNo();
            // ClearSaleDetail also resets sellWay and sets tmpAmt to 0, which can push a zero
            // amount to NFC.
            ClearSaleDetail();
            listUserItem.Clear();
            tmpUserItemList.Clear();

            _posMemo = string.Empty;
            ShowDisplay.ShowDisplayItem(null, "0.00");
            ShowDisplay.ShowDisVipInfo(null);
            // The exercise-pay flag is re-read for every new sheet.
            SysPara.IsExercisePay = BizSysExeplan.IsExercisePay();
            isPrintInvoinceQrCode = false;
            this.labPrintInvoiceQrCode.Visible = false;
            this.pnlSaleDetail.Refresh();
            BizLog.AddLog(new pos_log() { oper_type = LogType.重新开单.ToStringEx(), sheet_no = sheetNo, oper_txt = "重新开单" });

            //语音播放重新开单
            if (setupSet.setupVideoSet.IsVideo)
            {
                DJVideo video = new DJVideo();
                List<string> list = new List<string>();

                // The voice message has three rows: a separator, a header with the sheet number,
                // and column titles padded to widths 18, 6, 8 and 8.
                string msg1 = video.PaddingCenter("========================================");
                string msg2 = video.PaddingCenter("重新开单,单号:" + this.sheetNo);

                string msg41 = video.PaddingRight("商品", 18);
                string msg42 = video.PaddingRight("数量".ToStringEx(), 6);
                string msg43 = video.PaddingRight("单价", 8);
                string msg44 = video.PaddingRight("金额", 8);

                list.Add(msg1);
                list.Add(msg2);
                list.Add(msg41 + msg42 + msg43 + msg44);


                video.SendVideoMsg(LogType.重新开单.ToStringEx(), list);
            }

            // Per-sheet flags and references are reset last, and listening is switched back on.
            orgsheetNo = string.Empty;
            isNoPayRet = false;
            payList = null;
            isPickUpOrder = false;
            isChiness = false;
            isListen = true;
            this.ydSheetNo = string.Empty;
            this.isCancelVip = false;
            totalAmt = 0;
            cPosDetail = null;
            userId = string.Empty;
            FrmPay.disAmtNew = 0;
            this.order_master = null;
        }
        #endregion

        #region RFID获取会员信息
        private void ResetScanerHook()
        {
        }

        private void StartScanerHook()
        {
        }

        private void Listener_ScanerPayCodeEvent(bool bPayCode, string payCode)
        {
        }

        private void Listener_ScanerCodeEvent(int code)
        {
            try
            {
                // The digit is inserted at the caret, splitting the text into the part before and
                // after SelectionStart.
                string strCode = txtBarcode.Text;
                int nPos = this.txtBarcode.SelectionStart;
                string strA = strCode.Substring(0, nPos);
                string strB = strCode.Substring(nPos, strCode.Length - nPos);
                // Codes 48 to 57 insert the digits 0 to 9; any other code leaves the text
                // unchanged.
                switch (code)
                {
                    case 48:
                        this.txtBarcode.Text = strA + "0" + strB;
                        break;

                    case 49:
                        this.txtBarcode.Text = strA + "1" + strB;
                        break;

                    case 50:
                        this.txtBarcode.Text = strA + "2" + strB;
                        break;

                    case 51:
                        this.txtBarcode.Text = strA + "3" + strB;
                        break;

                    case 52:
                        this.txtBarcode.Text = strA + "4" + strB;
                        break;

                    case 53:
                        this.txtBarcode.Text = strA + "5" + strB;
                        break;

                    case 54:
                        this.txtBarcode.Text = strA + "6" + strB;
                        break;

                    case 55:
                        this.txtBarcode.Text = strA + "7" + strB;
                        break;

                    case 56:
                        this.txtBarcode.Text = strA + "8" + strB;
                        break;

                    case 57:
                        this.txtBarcode.Text = strA + "9" + strB;
                        break;
                }
                // The caret is placed one position after its old place, which is just after an
                // inserted digit.
                this.txtBarcode.SelectionStart = strA.Length + 1;
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }
        #endregion

        #region 获取单据号
        private void GetSaleSheetNo()
        {
            // The short sheet number is kept in sheetNo, and the long form returned through the
            // out argument is shown in the label.
            sheetNo = BizCommon.GetSheetNo(out this.sLongSheetNo);
            UtilityHandler.SetText(lblSheetNo, sLongSheetNo);
        }
        #endregion

        #region 清空销售列表
        /// <summary>
        /// 清空销售列表
        /// </summary>
        private void ClearSaleDetail()
        {
            this.pnlSaleDetail.Controls.Clear();
            this.uTotalAmt.sale_amt = "0.00";
            // Assigned through the property, so a change to 0 goes through SetNfcAmt.
            this.tmpAmt = 0;
            this.lblTotalQty.Text = "0.00";
            SetVipInfo(null);
            lblMsg.Text = string.Empty;

            //销售方式为销售
            sellWay = SellWay.销售;

            this.lblMianSheetno.Text = "销售单:";
            this.lblMianSheetno.ForeColor = Color.Black;

            // The chained assignment clears both the label and the saleMan field.
            this.lblSaleMan.Text = this.saleMan = string.Empty;
            AuthOperId = string.Empty;
            this.scanBarcode = string.Empty;
            //首选收银员
            lblOperId.Text = BizSysOper.GetSaleManName(SysPara.operId);

            //发送小票账打印
            Display.SendDis(new display_info() { disCmd = DisCmd.小票打印 });
            txtBarcode.Text = string.Empty;
            //清空列表
            if (itemList != null && itemList.Count > 0) itemList.Clear();
        }
        #endregion

        #region 删除项目
        private void btnDel_Click(object sender, EventArgs e)
        {
            // Deleting requires operator authorization; a refusal returns before anything changes.
            bool r = AuthOper.Authorized("AN");
            if (!r) { return; }
            var delItem = GetCheckedSaleItem();
            if (delItem != null)
            {
                // DelItem removes the line from the panel and both lists first. ChangeQty then
                // reprices the remaining lines of that item, because it walks only the panel. The
                // control is disposed after the log and voice calls have read its data.
                DelItem(delItem);
                ChangeQty(delItem);
                BizLog.AddLog(new pos_log() { oper_type = LogType.删除行.ToStringEx(), sheet_no = sheetNo, item_id = delItem.itemInfo.item_id, oper_txt = "删除商品，条码为：" + delItem.itemInfo.item_barcode });
                DJVideo.SendVideoMsg(LogType.删除行, "删除商品,货号(" + delItem.itemInfo.item_subno + ")");
                delItem.Dispose();
            }

            // An empty panel clears the message and salesman. Otherwise saleItem_Click is re-run
            // for each checked line; SetOrderby has checked index 0.
            if (this.pnlSaleDetail.Controls.Count == 0)
            {
                this.lblMsg.Text = this.lblSaleMan.Text = this.saleMan = string.Empty;
            }
            else
            {
                var uItemList = GetSaleDetailChecked();
                foreach (var dr in uItemList)
                {
                    saleItem_Click(dr, e);
                }
            }
            StatisTotal();
        }

        private void DelItem(UserItem uContrl)
        {
            bool isGroup = false;
            //套餐，删除对应的商品（其他分套餐的明细）
            if (uContrl.itemInfo.itemcs_flag == "1")
            {
                foreach (UserItem ctrl in this.pnlSaleDetail.Controls)
                {
                    if (ctrl.itemInfo.master_id != uContrl.itemInfo.master_id) continue;

                    isGroup = true;

                    UserItem fitem = itemList.Find(t => t.Order == ctrl.Order && t.itemInfo.item_id == ctrl.itemInfo.item_id);
                    if (fitem != null)
                    {
                        itemList.Remove(fitem);
                    }
                    this.pnlSaleDetail.Controls.Remove(ctrl);
                    listUserItem.Remove(ctrl);
                }
            }
            else
            {
                // Single line: the itemList entry with the same Order and item_id is removed, then
                // the control and its listUserItem entry.
                UserItem findItem = itemList.Find(t => t.Order == uContrl.Order && t.itemInfo.item_id == uContrl.itemInfo.item_id);
                if (findItem != null)
                {
                    itemList.Remove(findItem);
                }

                this.pnlSaleDetail.Controls.Remove(uContrl);
                listUserItem.Remove(uContrl);
            }

            //删除套餐，要继续删除商品明细
            if (isGroup)
                DelItem(uContrl);
            else
                //重新设置item的序号
                SetOrderby();
        }
        #endregion

        #region 增加数量
        private void btnAdd_Click(object sender, EventArgs e)
        {
            UserItem uItem = GetCheckedSaleItem();
            // With no checked line, totals are recomputed and nothing else happens.
            if (uItem == null)
            {
                StatisTotal();
                return;
            }

            //特价打包只能该变总价不能该变数量
            if (uItem.itemInfo.itemcs_flag == "1")
            {
                MessageBoxEx.Show(this, "零售特价打包不允许修改数量！");
                return;
            }

            decimal itemQty = uItem.item_qty + 1;
            // In return mode quantities are negative, so adding one more unit means subtracting.
            // Example: -2 becomes -3, checked against the original sheet quantity.
            if (sellWay == SellWay.销售退货)
            {
                itemQty = uItem.item_qty - 1;
                if (isNoPayRet && Math.Abs(itemQty) > Math.Abs(uItem.itemInfo.item_qty))
                {
                    MessageBoxEx.Show(this, "按单退货数量不能大于原销售数量！");
                    return;
                }
            }

            // The quantity is stored and repriced only when FrmCommon.ChangQty returns true. The
            // log, voice and totals below run either way.
            if (FrmCommon.ChangQty(uItem, itemQty, sellWay))
            {
                uItem.item_qty = itemQty;
                ChangeQty(uItem);
            }
            BizLog.AddLog(new pos_log() { oper_type = LogType.改变数量.ToStringEx(), item_id = uItem.itemInfo.item_id, sheet_no = sheetNo, oper_txt = "数量增加为：" + uItem.item_qty.ToString() });
            var tvoice = string.Format("商品,货号({0})数量增加为:{1}", uItem.itemInfo.item_subno, uItem.item_qty);
            DJVideo.SendVideoMsg(LogType.改变数量, tvoice);
            StatisTotal();
        }
        #endregion

        #region 减少数量
        private void btnSub_Click(object sender, EventArgs e)
        {

            var uItem = GetCheckedSaleItem();
            if (uItem == null)
            {
                StatisTotal();
                return;
            }

            //特价打包只能该变总价不能该变数量
            if (uItem.itemInfo.itemcs_flag == "1")
            {
                MessageBoxEx.Show(this, "零售特价打包不允许修改数量！");
                return;
            }

            // The lower limits depend on the mode. The sale-like modes listed stop at 1. Return
            // mode stops at -1 and also refuses fractional quantities between -1 and 0. Other
            // modes have no lower limit here.
            if (uItem.item_qty <= 1 && (sellWay == SellWay.销售 || sellWay == SellWay.挂单 || sellWay == SellWay.直接查询
                 || sellWay == SellWay.条码转预售))
            {
                MessageBoxEx.Show(this, "数量小于等于1时不允许再减少！");
                return;
            }
            else if (uItem.item_qty == -1 && sellWay == SellWay.销售退货)
            {
                MessageBoxEx.Show(this, "数量已经是-1不允许再减少！");
                return;
            }
            else if (uItem.item_qty > -1 && uItem.item_qty < 0 && sellWay == SellWay.销售退货)
            {
                MessageBoxEx.Show(this, "数量不允许再减少！");
                return;
            }

            decimal itemQty = uItem.item_qty - 1;
            // In return mode, reducing means moving toward zero. Example: -3 becomes -2.
            if (sellWay == SellWay.销售退货)
            {
                itemQty = uItem.item_qty + 1;
            }

            if (FrmCommon.ChangQty(uItem, itemQty, sellWay))
            {
                uItem.item_qty = itemQty;
                ChangeQty(uItem);
            }
            BizLog.AddLog(new pos_log() { oper_type = LogType.改变数量.ToStringEx(), item_id = uItem.itemInfo.item_id, sheet_no = sheetNo, oper_txt = "数量减少为：" + uItem.item_qty.ToString() });
            var tvoice = string.Format("商品,货号({0})数量减少为:{1}", uItem.itemInfo.item_subno, uItem.item_qty);
            DJVideo.SendVideoMsg(LogType.改变数量, tvoice);
            StatisTotal();
        }
        #endregion

        #region 改变商品售价
        /// <summary>
        /// 改变商品售价
        /// </summary>
        private void ChangeQty(UserItem uItem)
        {
            bi_item item = uItem.itemInfo;
            // Tiered pricing applies only when the item has spec levels and the line is 中包.
            // Otherwise the multi-quantity branch below is used.
            SpecLevelResult specLevel = BizPrice.GetSpecLevelPrice(item);
            //计算递增价格
            if (specLevel != null && specLevel.SpecLevels != null && uItem.unit_type == UnitType.中包)
            {
                //套餐不计算
                if (item?.itemcs_flag == "1")
                {
                    return;
                }
                //价格
                SalePriceRet ret = BizPrice.GetSalePrice(item, uItem.unit_type, vipData);
                string ops = ret.SaleType;
                List<UserItem> uitems = new List<UserItem>();
                // Collects every 中包 line of the same item with zk_flag "1" that is not a bundle.
                // Both branches of the Trade check use the same condition.
                foreach (UserItem userItem in this.pnlSaleDetail.Controls.OfType<UserItem>())
                {
                    //全部折扣只折扣零售价（中包价）
                    if (SysPara.Trade == PosTrade.全城折扣)
                    {
                        if (userItem.itemInfo.item_id == uItem.itemInfo.item_id && userItem.unit_type == UnitType.中包 && userItem.itemInfo.zk_flag == "1" && userItem.itemInfo?.itemcs_flag != "1")
                        {
                            uitems.Add(userItem);
                        }
                    }
                    else
                    {
                        //全部折扣只折扣零售价（中包价）
                        if (userItem.itemInfo.item_id == uItem.itemInfo.item_id && userItem.unit_type == UnitType.中包 && userItem.itemInfo.zk_flag == "1" && userItem.itemInfo?.itemcs_flag != "1")
                        {
                            uitems.Add(userItem);
                        }
                    }
                }

                string vType = vipData.viptype_no;
                if (uitems.Count > 0)
                {
                    int inde = 0;
                    // Lines are walked in Order, and inde carries the unit position across lines,
                    // so tiers continue from one line to the next. Example: line A with qty 2
                    // takes positions 1 and 2, and line B with qty 3 takes 3 to 5.
                    uitems = uitems.OrderBy(p => p.Order).ToList();
                    foreach (var uitem in uitems)
                    {
                        decimal total = 0;
                        decimal qty = Math.Abs(uitem.item_qty);

                        // Lines below one unit or with a fractional quantity are skipped and do
                        // not advance inde.
                        if (qty < 1)
                        {
                            continue;
                        }
                        if (UtilityHandler.ToIntEx(qty) != qty)
                        {
                            continue;
                        }

                        // SaleType restarts each line as the base sale type, or empty when the
                        // line is already marked "60".
                        ret.SaleType = uitem.SpecType == "60" ? string.Empty : ops;

                        for (int i = inde + 1; i <= qty + inde; i++)
                        {
                            decimal itemPrice = item.sale_prc;
                            // The tier base is the list price. With a member type set and no base
                            // sale type, it is the member price instead.
                            if (!string.IsNullOrWhiteSpace(vType) && string.IsNullOrWhiteSpace(ops))
                            {
                                itemPrice = ret.Price.Value;
                            }
                            decimal curPrice = BizCommon.GetSpecLevelPrice(specLevel.SpecLevels, itemPrice, i);


                            // Each unit takes the tier price when it is lower than the normal
                            // price and marks the line "60"; otherwise it takes the normal price.
                            if (curPrice < ret.Price.Value)
                            {
                                itemPrice = curPrice;
                                ret.SaleType = "60";
                            }
                            else
                            {
                                itemPrice = ret.Price.Value;
                            }
                            total += itemPrice;
                        }
                        if (sellWay == SellWay.销售退货) { uitem.sale_amt = -Math.Abs(total); } else { uitem.sale_amt = total; }

                        // The average unit price is stored. Example: tiers of 10 and 8 for 2 units
                        // give a total of 18 and sale_prc 9. In return mode the amount is negative
                        // but the price comes from the positive total.
                        uitem.sale_prc = total / qty;
                        uitem.SpecType = ret.SaleType;
                        inde += UtilityHandler.ToIntEx(qty);
                    }
                }

            }
            else
            {
                // Multi-quantity pricing runs only when all of these hold: the unit is not 大包,
                // item_flag is not "03", the item is not a bundle, item_id is nonzero, and the
                // mode is not return.
                if (!(uItem.unit_type != UnitType.大包 &&
                    item.item_flag != "03" &&
                    item?.itemcs_flag != "1"
                    && item.item_id != 0) || (sellWay == SellWay.销售退货))
                {
                    return;
                }
                //多数量价格
                decimal qty = GetMoreQty(uItem);
                // ChangeQtyMore receives the quantity from GetMoreQty when a multi-quantity price
                // applies, and 0 otherwise.
                bool b = BizPrice.GetMoreNumPrice(item, UnitType.中包, qty);
                if (b)
                {
                    ChangeQtyMore(uItem, qty);
                }
                else
                {
                    ChangeQtyMore(uItem, 0);
                }
            }
        }
        #endregion
    }
}
