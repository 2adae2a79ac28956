/*
 * Handles the editing of the cart on the point-of-sale main form: opening a line's detail dialog,
 * setting, raising or lowering a line's quantity, deleting lines, recomputing totals and starting
 * a new sale. Cart lines are ControlEx.UserItem controls held in pnlSaleDetail and mirrored in
 * listUserItem and itemList. Each editing handler finds the target line (usually the first Checked
 * one), applies the change through FrmCommon.ChangQty and ChangeQty, records a pos_log entry,
 * optionally sends a padded text message through DJVideo, and finishes with StatisTotal.
 * StatisTotal refreshes the total labels and the customer display, and raises lblTotal_TextChanged
 * only when the total or quantity changed. ResetSale gets a new sheet number first, then clears
 * the panel, the lists and the per-sale flags, so the log it writes carries the new number.
 */
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Transfer;
using MILELOR.Tools;

namespace MILELOR.Cloud.POS
{
    public partial class FrmMain : FrmBase
    {
        #region  销售相关

        /// <summary>
        /// 选中项执行时间
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void saleItem_DoubleClick(object sender, EventArgs e)
        {
            // Listening stays off while the modal detail dialog is open; tmrNow_Tick and
            // StartListener turn it back on later.
            isListen = false;
            MILELOR.Cloud.POS.ControlEx.UserItem uItem = (MILELOR.Cloud.POS.ControlEx.UserItem)sender;
            string barcode = uItem.itemInfo.item_id.ToStringEx();
            decimal Qty = uItem.item_qty; 

            FrmItemDetail frm = new FrmItemDetail(uItem, sellWay, vipType, isIntegral, vipInfo, sheetNo);

            DialogResult result = frm.ShowDialog();

            // When the dialog reports numoramt as 0, the line's total-price-changed flag is
            // cleared before it is copied to the matching listUserItem entry.
            if (frm.numoramt == 0)
            {
                uItem.IsChangeTotalPrice = false;
            }
            frm.Dispose();
            // The entry in listUserItem is matched by Order rather than by reference, so the flag
            // reaches the entry that has the same position number.
            var userItem = listUserItem.FirstOrDefault(t => t.Order == uItem.Order);

            if (userItem != null)
            {
                userItem.IsChangeTotalPrice = uItem.IsChangeTotalPrice;
            }

            // Every panel line with the same item_id as the double-clicked line is passed to
            // ChangeQty, but the price checks below always read and reset the sender line uItem.
            foreach (Control c in this.pnlSaleDetail.Controls)
            {
                if (c is ControlEx.UserItem)
                {
                    if (((ControlEx.UserItem)c).itemInfo.item_id == ((ControlEx.UserItem)sender).itemInfo.item_id)
                    {
                        ChangeQty((ControlEx.UserItem)c);

                        // Both minimum-price checks are skipped for returns and for items whose
                        // itemcs_flag is "1".
                        if (sellWay != SellWay.RetPay && uItem.itemInfo.itemcs_flag != "1") //零售特价打包不限制最低价
                        {
                            //多措施收银：如果修改过单价，则将最低价限制相应调整
                            decimal qty = uItem.item_qty < 1 ? 1 : uItem.item_qty;
                            decimal lowSaleAmt = 0;
                            // Unit "A" compares against lowsale_prc × qty. Unit "B" also
                            // multiplies by unit_factor, for example 2 × 12 × 3 = 72. Any other
                            // unit type leaves the limit at 0, which turns the check off.
                            if (uItem.unit_type == "A")
                                lowSaleAmt = uItem.itemInfo.lowsale_prc * qty;
                            else if (uItem.unit_type == "B")
                                lowSaleAmt = uItem.itemInfo.lowsale_prc * uItem.itemInfo.unit_factor * qty;
                            // If the amount falls below the limit, the line goes back to the
                            // item's list price and SpecType is cleared. The purchase-price check
                            // that follows then compares that restored price.
                            if (uItem.sale_amt < lowSaleAmt && lowSaleAmt > 0)
                            {
                                MessageBoxEx.Show("不能低于最低售价", "", false);
                                uItem.SpecType = "";
                                uItem.sale_prc = uItem.itemInfo.sale_prc;
                                uItem.sale_amt = qty * uItem.sale_prc;
                            }

                            //在设定界面,判断低于最低进价是否允许销售
                            if (uItem.sale_prc < uItem.itemInfo.in_prc)
                            {
                                // The "lessinPrice" setting picks the behaviour: empty or "0"
                                // blocks the sale and restores the list price, "1" allows it
                                // silently, and "2" asks the cashier and restores the price only
                                // on No.
                                string lessinPrice = MILELOR.Cloud.POS.BLL.BizSystem.GetValue("lessinPrice", false);
                                if (string.IsNullOrEmpty(lessinPrice) || lessinPrice == "0")
                                {
                                    MessageBoxEx.Show("不能低于进价", "", false);
                                    uItem.SpecType = "";
                                    uItem.sale_prc = uItem.itemInfo.sale_prc;
                                    uItem.sale_amt = qty * uItem.sale_prc;
                                }
                                else if (lessinPrice == "1")
                                {
                                    //允许 什么都不处理
                                    
                                }
                                else if (lessinPrice == "2")
                                {
                                    //提示
                                    if (MessageBoxEx.Show(this, "低于进价销售,是否继续?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.No)
                                    {
                                        uItem.SpecType = "";
                                        uItem.sale_prc = uItem.itemInfo.sale_prc;
                                        uItem.sale_amt = qty * uItem.sale_prc;
                                    }
                                }
                            }
                        }

                    }

                }
            }
            // Totals are recomputed after the price checks so that any restored price is counted,
            // and the message bar then shows the line's final price.
            StatisTotal();
            SetItemMsg(uItem.itemInfo, uItem.unit_type, uItem.sale_prc);



        }

        /// <summary>
        /// 设置信息条显示区
        /// </summary>
        /// <param name="item"></param>
        /// <param name="unitType"></param>
        void SetItemMsg(MILELOR.Cloud.POS.Model.bi_item item, string unitType, decimal salePrc)
        {
            // Builds the message bar text from the item name, a barcode and the price rounded to
            // two decimals.
            string itemName = item.item_name;

            string barcode = item.item_barcode;
            // Lines sold in unit "B" show the item's big_barcode; any other unit shows
            // item_barcode.
            if (unitType == "B") barcode = item.big_barcode;

            lblMsg.Text = string.Format("名称:【{0}】条码:【{1}】价格:￥:{2}", itemName, barcode, salePrc.ToString("F2"));
        }

        /// <summary>
        /// 合计金钱
        /// </summary>
        void StatisTotal()
        {
            // dTotal is a form field that other code reads, so it is reset and rebuilt here on
            // every call.
            decimal dTotalQty = 0;
            dTotal = 0;

            decimal dFirmAmt = 0;
            int index = 0;
            foreach (Control c in this.pnlSaleDetail.Controls)
            {
                if (c is ControlEx.UserItem)
                {
                    ControlEx.UserItem item = (ControlEx.UserItem)c;

                    // Each line amount is rounded to two decimals before it is summed, so the
                    // total always equals the sum of the amounts shown. Quantities are summed
                    // without rounding.
                    dTotal += Convert.ToDecimal(item.sale_amt.ToString("F2"));

                    dTotalQty += item.item_qty;

                    //购物车第1个
                    if (index == 0)
                    {
                        // The first line in the panel's control order is remembered. The customer
                        // display shows its amount instead of the total when
                        // BizSystem.IsSendTotalAmt is false.
                        dFirmAmt = item.sale_amt;
                    }
                    index++;
                }
            }


            // In return mode the total is forced negative whatever the sign of the line amounts,
            // for example 35.50 becomes -35.50.
            if (sellWay == SellWay.RetPay)
                dTotal = -Math.Abs(dTotal);

            display_info dInfo;

            //向显示屏发送合计信息
            if (BizSystem.IsSendTotalAmt())
            {
                dInfo = new display_info();
                dInfo.disCmd = DisCmd.总计;
                dInfo.disText = new string[] { dTotal.ToString("0.00") };
                MILELOR.Cloud.POS.Device.Display.SendDis(dInfo);
            }
            else
            {
                dInfo = new display_info();
                dInfo.disCmd = DisCmd.总计;
                dInfo.disText = new string[] { dFirmAmt.ToString("0.00") };
                MILELOR.Cloud.POS.Device.Display.SendDis(dInfo);
            }

            string sAmt = dTotal.ToString("0.00");

            // A string longer than 7 characters gets the smaller font. "1234.56" has 7 characters
            // and keeps the 30.25 pt font, while "12345.67" has 8 and switches to 26.25 pt.
            if (sAmt.Length > 7)
            {
                uTotalAmt.AmtFont = new Font("微软雅黑", 26.25f, FontStyle.Bold);
            }
            else
            {
                uTotalAmt.AmtFont = new Font("微软雅黑", 30.25f, FontStyle.Bold);
            }

            lblTotalQty.Text = dTotalQty.ToString("0.00");

            uTotalAmt.sale_amt = sAmt;

            // tmpAmt and tmpQty cache the last values, so lblTotal_TextChanged runs only when the
            // total or the quantity actually changes. ClearSaleDetail resets tmpAmt to 0.
            if (tmpAmt != dTotal || tmpQty != dTotalQty)
            {
                lblTotal_TextChanged(null,null);
                tmpAmt = dTotal;

                tmpQty = dTotalQty;
            }
        }      

        

        /// <summary>
        /// 从最后向前排序
        /// </summary>
        void SetOrderby()
        {
            // Numbers the lines so that the first control in the panel gets the highest Order.
            // With 3 controls the Orders are 3, 2 and 1. The method also selects that first
            // control.
            int i = 0;
            int j = 0;

            //最后一个为当前
            int newTopIndex = pnlSaleDetail.Controls.Count;

            foreach (Control c in this.pnlSaleDetail.Controls)
            {
                // Only the first hidden control found is made visible, because j stops further
                // changes. The check indexes by i, which follows the foreach position.
                if (this.pnlSaleDetail.Controls[i].Visible == false && j == 0)
                {
                    this.pnlSaleDetail.Controls[i].Visible = true;
                    j++;
                }
                if (i == 0)
                {
                    ((ControlEx.UserItem)c).Checked = true;
                }
                ((ControlEx.UserItem)c).Order = newTopIndex - i;
                i++;
            }

            if (this.pnlSaleDetail.Controls.Count > 0)
            {
                // The paging panel appears when the lines cannot fit at the first line's height.
                // For example, 10 lines × 60 px = 600 px does not fit a 500 px panel. An empty
                // panel hides it.
                if (listUserItem.Count * ((ControlEx.UserItem)this.pnlSaleDetail.Controls[0]).Height > this.pnlSaleDetail.Height)
                {
                    pnlPage.Visible = true;
                }
                else
                {
                    pnlPage.Visible = false;
                }
            }
            else
            {
                pnlPage.Visible = false;
            }
        }

        #endregion


        /// <summary>
        /// 改变数量
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bntQty_Click(object sender, EventArgs e)
        {
            // Asks for a new quantity and applies it to the first Checked line only. Nothing
            // changes unless the dialog returns DialogResult.Yes.
            using (FrmItemEdit frm = new FrmItemEdit(OperType.Qty, null, ""))
            {
                isListen = false;
                frm.TopMost = true;
                frm.StartPosition = FormStartPosition.CenterScreen;
                frm.Text = "修改数量";
                if (frm.ShowDialog() == DialogResult.Yes)
                {
                    foreach (Control c in this.pnlSaleDetail.Controls)
                    {
                        if (c is ControlEx.UserItem)
                        {
                            if (((ControlEx.UserItem)c).Checked == true)
                            {
                                // Packaged special-price items (itemcs_flag "1") cannot have their
                                // quantity changed. This early return, like the others below, also
                                // skips StatisTotal.
                                if (((ControlEx.UserItem)c).itemInfo.itemcs_flag == "1")
                                {
                                    MessageBoxEx.Show(this, "零售特价打包不允许修改数量！", "", false);
                                    return;

                                }
                                //0 时不作改变
                                if (frm.Result == 0)
                                {
                                    return;
                                }

                                if (frm.Result > 10000)
                                {
                                    // Quantities above 10000 need confirmation, and Button2 (No)
                                    // is the default button, so pressing Enter cancels.
                                    if (MessageBoxEx.Show(this, "修改销售数量大于1万是否继续？", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                                    {
                                        return;
                                    }
                                }

                                //输入负数
                                if (sellWay == SellWay.RetPay && isNoPayRet && Math.Abs(frm.Result) > Math.Abs(((ControlEx.UserItem)c).itemInfo.item_qty))
                                {
                                    MessageBoxEx.Show(this, "按单退货数量不能大于原销售数量！", "", false);
                                    return;
                                }

                                // FrmCommon.ChangQty applies the quantity, and ChangeQty then
                                // updates the line. Its bool result is not checked here, unlike in
                                // btnAdd_Click and btnSub_Click.
                                FrmCommon.ChangQty((ControlEx.UserItem)c, frm.Result.ToDecimal(), sellWay);

                                ChangeQty((ControlEx.UserItem)c);


                                BizLog.AddLog(new MILELOR.Cloud.POS.Model.pos_log() { oper_type = ((int)OperLogType.改数量).ToStringEx(), sheet_no = this.sheetNo, item_id = ((ControlEx.UserItem)c).itemInfo.item_id, oper_txt = "修改数量为：" + frm.Result.ToDecimal().ToString() });

                                if (MILELOR.Cloud.POS.Model.SysPara.Instance.setupVideoSet.IsVideo)
                                {
                                    DJVideo dJVideo = new DJVideo();
                                    string text = "将商品,货号(" + ((ControlEx.UserItem)c).itemInfo.item_subno + ")数量改为:" + frm.Result.ToDecimal().ToString();
                                    text = dJVideo.PaddingCenter(text, 40);

                                    List<string> strList = new List<string>();
                                    strList.Add(text);
                                    dJVideo.SendVideoMsg(((int)OperLogType.改数量).ToStringEx(), strList);
                                }

                               

                                // Only the first Checked line is changed.
                                break;
                            }

                        }
                    }
                    //改变合计
                    StatisTotal();
                }
            }
        }

        /// <summary>
        /// 启动系统计时器
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tmrNow_Tick(object sender, EventArgs e)
        {
            // Each tick refreshes the clock and keeps keyboard focus on the barcode box, so
            // scanner input always lands there.
            lblTime.Text = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            if (!txtBarcode.Focused)
            {
                txtBarcode.Focus();
            }
            else
            {
                // While the barcode box has focus, listening follows the Chinese-input flag.
                // StartListener then sets isListen again from the window state.
                if (isChiness == false)
                    isListen = true;
                else
                    isListen = false;
            }

            StartListener();

            // Stops timerShow once the payment display panel has been hidden.
            if (panlPayDisplay.Visible == false && timerShow.Enabled == true)
            {
                timerShow.Stop();
                timerShow.Enabled = false;
            }
        }

        /// <summary>
        /// 调用监听程序
        /// </summary>
        private void StartListener()
        {
            try
            {
                // isListen ends up true only while the main form is maximized. Any exception is
                // only logged.
                if (this.WindowState == FormWindowState.Maximized)
                { isListen = true; }
                else { isListen = false; }
                if (isListen == false)
                {
                    return;
                }                
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(typeof(FrmMain), ex);
            }
        }

        /// <summary>
        /// 重新开单
        /// </summary>
        void ResetSale()
        {
            //获取单据号
            GetSaleSheetNo();

            //清空消费明细界面
            ClearSaleDetail();

            // Both item lists are cleared after the panel, so no list keeps lines that are no
            // longer on screen.
            listUserItem.Clear();
            tmpUserItemList.Clear();

            strReMark = string.Empty;

            //清空副屏界面
            MILELOR.Cloud.POS.Pub.ShowDisplay.ShowDisplayItem(null, "0.00");

            //清空副屏会员信息
            MILELOR.Cloud.POS.Pub.ShowDisplay.ShowDisVipInfo(null);


            //判断是否打开开练习模式
            SysPara.IsExercisePay = BizSysExeplan.IsExercisePay();

            pnlSaleDetail.Refresh();

            //日志记录
            MILELOR.Cloud.POS.BLL.BizLog.AddLog(new MILELOR.Cloud.POS.Model.pos_log() { oper_type = ((int)OperLogType.开新单).ToStringEx(), sheet_no = this.sheetNo, oper_txt = "重新开单" });

            if (MILELOR.Cloud.POS.Model.SysPara.Instance.setupVideoSet.IsVideo)
            {
                DJVideo dJVideo = new DJVideo();
                List<string> strList = new List<string>();

                // The column headers are padded to widths of 18 + 6 + 8 + 8 = 40, which matches
                // the 40-character width of the centred title lines.
                string header = dJVideo.PaddingCenter("========================================", 40);
                string centerHeader = dJVideo.PaddingCenter("重新开单,单号:" + sheetNo, 40);
                string itemHeader = dJVideo.PaddingRight("商品", 18);
                string qtyHeader = dJVideo.PaddingRight("数量".ToStringEx(), 6);
                string priceHeader = dJVideo.PaddingRight("单价", 8);
                string amtHeader = dJVideo.PaddingRight("金额", 8);

                strList.Add(header);

                strList.Add(centerHeader);

                strList.Add(itemHeader+qtyHeader+priceHeader+amtHeader);

                dJVideo.SendVideoMsg(((int)OperLogType.开新单).ToStringEx(), strList);
            }


            #region 原单退货相关
            // Clears the original-sheet return state, so the next sale starts as a normal sale.
            // isListen is turned back on here.
            this.orgsheetNo = string.Empty;
            isNoPayRet = false;

            payList = null;
            isPickUpOrder = false;

            isChiness = false;

            isListen = true;
            #endregion

            ydSheetNo = string.Empty;

            isCancelVip = false;

            totalAmt = 0;

            cPosDetail = null;

            // The static discount amount on FrmPay is reset as well, because it is shared across
            // the form's sales.
            FrmPay.disAmtNew = 0;
        }

        /// <summary>
        /// 重置销售扫描枪钩子
        /// </summary>
        void ResetScanerHook()
        {
            

        }

        /// <summary>
        /// 重新开启扫描枪监听
        /// </summary>
        void StartScanerHook()
        {
           

        }


        /// <summary>
        /// 扫描支付码监听函数
        /// </summary>
        /// <param name="isPayCode">当前消费是否为支付码消费</param>
        /// <param name="payCode">支付码</param>
        void Listener_ScanerPayCodeEvent(bool isPayCode,string payCode)
        {

        }

        void Listener_ScanerCodeEvent(int code)
        {
            try
            {
                // Inserts the digit for the received key code at the caret. Codes 48 to 57 are the
                // character codes of '0' to '9'. Text "123" with the caret at 1 and code 55
                // becomes "1723".
                string str = txtBarcode.Text;
                int pos = txtBarcode.SelectionStart;

                string str1 = str.Substring(0, pos);
                string str2 = str.Substring(pos, str.Length - pos);
                switch (code)
                {
                    case 48:
                        txtBarcode.Text = str1 + "0" + str2;
                        break;
                    case 49:
                        txtBarcode.Text = str1 + "1" + str2;
                        break;
                    case 50:
                        txtBarcode.Text = str1 + "2" + str2;
                        break;
                    case 51:
                        txtBarcode.Text = str1 + "3" + str2;
                        break;
                    case 52:
                        txtBarcode.Text = str1 + "4" + str2;
                        break;
                    case 53:
                        txtBarcode.Text = str1 + "5" + str2;
                        break;
                    case 54:
                        txtBarcode.Text = str1 + "6" + str2;
                        break;
                    case 55:
                        txtBarcode.Text = str1 + "7" + str2;
                        break;
                    case 56:
                        txtBarcode.Text = str1 + "8" + str2;
                        break;
                    case 57:
                        txtBarcode.Text = str1 + "9" + str2;
                        break;
                }
                // Setting Text moves the caret in a WinForms TextBox, so the caret is put back
                // just after the inserted character. For codes outside 48 to 57 the text stays the
                // same, but the caret still moves one place past its old position.
                txtBarcode.SelectionStart = str1.Length + 1;
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(typeof(FrmMain), ex);
            }
        }

        /// <summary>
        /// 获取单据号
        /// </summary>
        void GetSaleSheetNo()
        {
            // BizCommon.GetSheetNo returns the short sheet number used in records, and the long
            // form comes back through the out parameter to be shown in lblSheetNo.
            sheetNo = BizCommon.GetSheetNo(out sLongSheetNo);
            UtilityHandler.SetText(this.lblSheetNo, sLongSheetNo);
        }

        /// <summary>
        /// 清空销售界面
        /// </summary>
        void ClearSaleDetail()
        {
            // Removing the controls empties the cart display. The callers then clear listUserItem
            // and the other lists.
            this.pnlSaleDetail.Controls.Clear();
            this.uTotalAmt.sale_amt = "0.00";

            tmpAmt = 0;

            lblTotalQty.Text = "0.00";
            lblvipIntegral.Text = "0";
            lblvipMoeny.Text = "0";
            lblVipName.Text = "";
            lblVipNo.Text = "";
            this.lblMsg.Text = string.Empty;

            // Sale mode goes back to a normal sale, and the member, salesperson and
            // authorising-operator state is cleared with it.
            sellWay = SellWay.PosPay;


            lblMianSheetno.Text = "销售单:";
            lblMianSheetno.ForeColor = Color.Black;

            vipType = string.Empty;
            this.vipNo = string.Empty;
            isIntegral = false;

            //清空销售员
            saleMan = lblSaleMan.Text = string.Empty;

            vipInfo = null;

            AuthOperId = string.Empty;

            scanBarcode = string.Empty;

            //如果取不到值,默认为收银员
            lblOperId.Text = MILELOR.Colund.POS.BLL.BizSysOper.GetSaleManName(SysPara.operId);

            // Sends the clear command to the customer display, with no text.
            MILELOR.Cloud.POS.Device.Display.SendDis(new display_info() { disCmd = DisCmd.清除, disText = null });

            txtBarcode.Text = string.Empty;

            if (itemList != null && itemList.Count > 0)
                itemList.Clear();

        }


        /// <summary>
        /// 删除商品
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void btnDel_Click(object sender, EventArgs e)
        {
            // Deleting needs operator authorisation for the "AN" right. Without it the handler
            // returns silently and the totals are not touched.
            bool IsAuth = AuthOper.Authorized("AN");
            if (!IsAuth)
            {                
                return;
            }

            foreach (Control c in this.pnlSaleDetail.Controls)
            {
                if (c is ControlEx.UserItem)
                {
                    if (((ControlEx.UserItem)c).Checked == true)
                    {
                        // DelItem removes the first Checked line and renumbers the rest. The
                        // removed control is still used afterwards for ChangeQty, the log and the
                        // video message.
                        DelItem((ControlEx.UserItem)c);
                        ChangeQty((ControlEx.UserItem)c);


                        //日志记录                       
                        BizLog.AddLog(new MILELOR.Cloud.POS.Model.pos_log() { oper_type = ((int)OperLogType.删除商品).ToStringEx(), sheet_no = sheetNo, item_id = ((ControlEx.UserItem)c).itemInfo.item_id, oper_txt = "删除商品，条码为：" + ((ControlEx.UserItem)c).itemInfo.item_barcode });

                        if (MILELOR.Cloud.POS.Model.SysPara.Instance.setupVideoSet.IsVideo)
                        {
                            DJVideo dJVideo = new DJVideo();
                            string text = "删除商品,货号(" + ((ControlEx.UserItem)c).itemInfo.item_subno + ")";
                            text = dJVideo.PaddingCenter(text, 40);

                            List<string> strList = new List<string>();
                            strList.Add(text);
                            dJVideo.SendVideoMsg(((int)OperLogType.删除商品).ToStringEx(), strList);
                        }
                        break;
                    }
                }
            }

            // An empty cart also clears the message bar and the salesperson. Otherwise
            // saleItem_Click is raised for the line that SetOrderby selected, so its details are
            // shown.
            if (this.pnlSaleDetail.Controls.Count == 0)
            {
                //清空销售员
                lblMsg.Text = lblSaleMan.Text = saleMan = string.Empty;

            }
            else
            {
                foreach (Control c in this.pnlSaleDetail.Controls)
                {
                    if (c is ControlEx.UserItem)
                    {
                        if (((ControlEx.UserItem)c).Checked == true)
                        {
                            saleItem_Click((ControlEx.UserItem)c, e);
                        }
                    }
                }
            }


            //改变合计
            StatisTotal();
        }

        /// <summary>
        /// 删除商品
        /// </summary>
        /// <param name="uContrl"></param>
        void DelItem(MILELOR.Cloud.POS.ControlEx.UserItem uContrl)
        {
            // Removes a line from the panel, listUserItem and itemList. itemList entries are
            // matched on both Order and item_id.
            bool isFind = false;

            int count = this.pnlSaleDetail.Controls.Count;

            //混合了删除的情况
            if (uContrl.itemInfo.itemcs_flag == "1")
            {
                foreach (ControlEx.UserItem ctrl in this.pnlSaleDetail.Controls.Cast<ControlEx.UserItem>().ToList())
                {
                    if (ctrl.itemInfo.master_id == uContrl.itemInfo.master_id)
                    {
                        isFind = true;

                        // The lookup assumes itemList is not null; ClearSaleDetail only clears it
                        // when it exists.
                        ControlEx.UserItem item = itemList.Find(t => t.Order == ctrl.Order && t.itemInfo.item_id == ctrl.itemInfo.item_id);
                        if (item != null)
                        {
                            itemList.Remove(item);
                        }

                        this.pnlSaleDetail.Controls.Remove(ctrl);
                        listUserItem.Remove(ctrl);

                       
                    }
                }
            }
            else
            {
                ControlEx.UserItem item = itemList.Find(t => t.Order == uContrl.Order && t.itemInfo.item_id == uContrl.itemInfo.item_id);
                if (item != null)
                {
                    itemList.Remove(item);
                }

                this.pnlSaleDetail.Controls.Remove(uContrl);
                listUserItem.Remove(uContrl);
            }

            // After a package removal the method calls itself once more. On that pass no line with
            // the master_id remains, so isFind stays false and SetOrderby renumbers the remaining
            // lines.
            if (isFind)
                DelItem(uContrl);
            else
                SetOrderby();
          
        }
        /// <summary>
        /// 订单数量＋1
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void btnAdd_Click(object sender, EventArgs e)
        {
            // Raises the first Checked line's quantity by one step. Packaged special-price items
            // are refused, as in bntQty_Click.
            foreach (Control c in this.pnlSaleDetail.Controls)
            {
                if (c is ControlEx.UserItem)
                {
                    if (((ControlEx.UserItem)c).Checked == true)
                    {
                        if (((ControlEx.UserItem)c).itemInfo.itemcs_flag == "1")
                        {
                            MessageBoxEx.Show(this, "零售特价打包不允许修改数量！", "", false);
                            return;

                        }

                        //获取当前数量
                        decimal qty = ((ControlEx.UserItem)c).item_qty;
                        // Return quantities are negative, so a step means moving away from zero,
                        // for example -2 becomes -3. For a return against an original sheet, 3 is
                        // compared with the original quantity.
                        if (sellWay == SellWay.RetPay)
                        {
                            qty = ((ControlEx.UserItem)c).item_qty - 1;

                            if (isNoPayRet &&  Math.Abs(qty) >  Math.Abs(((ControlEx.UserItem)c).itemInfo.item_qty))
                            {
                                MessageBoxEx.Show(this, "按单退货数量不能大于原销售数量！", "", false);
                                return;
                            }

                        }
                        else
                        {
                            qty = ((ControlEx.UserItem)c).item_qty + 1;

                        }

                        // The new quantity is stored, and ChangeQty runs, only when
                        // FrmCommon.ChangQty returns true.
                        if (FrmCommon.ChangQty((ControlEx.UserItem)c, qty, sellWay))
                        {
                            ((ControlEx.UserItem)c).item_qty = qty;
                            ChangeQty((ControlEx.UserItem)c);
                        }

                        // The log and the video message read item_qty after the attempt, so they
                        // show the old quantity when ChangQty returned false.
                        BizLog.AddLog(new MILELOR.Cloud.POS.Model.pos_log() { oper_type = ((int)OperLogType.改数量).ToStringEx(), item_id = ((ControlEx.UserItem)c).itemInfo.item_id, sheet_no = this.sheetNo, oper_txt = "数量增加为：" + ((ControlEx.UserItem)c).item_qty.ToString() });

                        if (MILELOR.Cloud.POS.Model.SysPara.Instance.setupVideoSet.IsVideo)
                        {
                            DJVideo dJVideo = new DJVideo();
                            string text = "商品,货号(" + ((ControlEx.UserItem)c).itemInfo.item_subno + ")数量增加为:" + ((ControlEx.UserItem)c).item_qty.ToString();
                            text = dJVideo.PaddingCenter(text, 40);

                            List<string> strList = new List<string>();
                            strList.Add(text);
                            dJVideo.SendVideoMsg(((int)OperLogType.改数量).ToStringEx(), strList);
                        }

                        break;
                    }
                }
            }

            //改变合计
            StatisTotal();
        }
        /// <summary>
        /// 订单数量－1
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void btnSub_Click(object sender, EventArgs e)
        {


            // Lowers the first Checked line's quantity by one step, under the lower limits checked
            // below.
            foreach (Control c in this.pnlSaleDetail.Controls)
            {
                if (c is ControlEx.UserItem)
                {
                    if (((ControlEx.UserItem)c).Checked == true)
                    {
                        if (((ControlEx.UserItem)c).itemInfo.itemcs_flag == "1")
                        {
                            MessageBoxEx.Show(this, "零售特价打包不允许修改数量！", "", false);
                            return;

                        }
                        //数量等于1  销售不允许减;退货时如果数量为-1,不能再减少
                        if (((ControlEx.UserItem)c).item_qty <= 1 && (sellWay == SellWay.PosPay || sellWay == SellWay.Deposit || sellWay == SellWay.ExchangeNo || sellWay == SellWay.OrderNoSel))
                        {
                            MessageBoxEx.Show(this, "数量小于等于1时不允许再减少！", "", false);
                            return;
                        }

                        // In return mode a step moves toward zero, for example -3 becomes -2. The
                        // limits stop at exactly -1, and also at any value between -1 and 0, such
                        // as -0.5.
                        if (((ControlEx.UserItem)c).item_qty == -1 && sellWay == SellWay.RetPay)
                        {
                            MessageBoxEx.Show(this, "数量已经是-1不允许再减少！", "", false);
                            return;
                        }

                        //如果数量大于-1,小于0 则不能再减少
                        if (((ControlEx.UserItem)c).item_qty > -1 && ((ControlEx.UserItem)c).item_qty < 0 && sellWay == SellWay.RetPay)
                        {
                            MessageBoxEx.Show(this, "数量不允许再减少！", "", false);
                            return;
                        }
                        //获取当前数量
                        decimal qty = ((ControlEx.UserItem)c).item_qty;
                        if (sellWay == SellWay.RetPay)
                        {
                            qty = ((ControlEx.UserItem)c).item_qty + 1;
                        }
                        else
                        {
                            qty = ((ControlEx.UserItem)c).item_qty - 1;
                        }

                        // As in btnAdd_Click, the quantity changes only when FrmCommon.ChangQty
                        // accepts it, and the log then records whatever item_qty is held.
                        if (FrmCommon.ChangQty((ControlEx.UserItem)c, qty, sellWay))
                        {
                            ((ControlEx.UserItem)c).item_qty = qty;
                            ChangeQty((ControlEx.UserItem)c);

                        }

                        BizLog.AddLog(new MILELOR.Cloud.POS.Model.pos_log() { oper_type = ((int)OperLogType.改数量).ToStringEx(), item_id = ((ControlEx.UserItem)c).itemInfo.item_id, sheet_no = this.sheetNo, oper_txt = "数量减少为：" + ((ControlEx.UserItem)c).item_qty.ToString() });

                        if (MILELOR.Cloud.POS.Model.SysPara.Instance.setupVideoSet.IsVideo)
                        {
                            DJVideo dJVideo = new DJVideo();
                            string text = "商品,货号(" + ((ControlEx.UserItem)c).itemInfo.item_subno + ")数量减少为:" + ((ControlEx.UserItem)c).item_qty.ToString();
                            text = dJVideo.PaddingCenter(text, 40);

                            List<string> strList = new List<string>();
                            strList.Add(text);
                            dJVideo.SendVideoMsg(((int)OperLogType.改数量).ToStringEx(), strList);
                        }

                        break;
                    }
                }
            }

            //改变合计
            StatisTotal();
        }

    }
}
