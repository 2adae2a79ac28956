/*
 * Handles editing of cart lines on the main sale form: typing a new quantity, stepping a quantity
 * by one, deleting lines and starting a fresh sale. Each quantity edit runs the same gates in
 * turn: operator authorization, a discount-code check, a bundle-line check and FrmShowMsg. It then
 * either rebuilds the line through AddSpecSaleItem when a spec-limited price applies, or calls
 * FrmCommon.ChangQty and then ChangeQty. pnlSaleDetail and listUserItem are kept in step, so each
 * line removal takes the control out of both. poisonQty tracks line quantities, but only in retail
 * sale mode, with retail trade and a poison flag other than "0". A timer keeps focus and listener
 * state current, and a key handler inserts scanned digits at the caret.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Utility;
using MILELOR.Cloud.POS.ControlEx;
using System.IO;
using System.Xml.Serialization;
using MILELOR.Cloud.POS.Model;
using MILELOR.Tools;
using MILELOR.Cloud.Service;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Model.DalneNiaApiModel;
namespace MILELOR.Cloud.POS
{
    /*
         参照文档上的规则，对零售特价打包商品做以下限制（零售、快销）：
· 不允许手动搜索。
· 不允许手动改价。
· 不允许打包商品自动拆散（增减数量等）。
· 不允许批发。
         */
    public partial class FrmMainAI : FrmBase
    {
        /// <summary>
        /// Opens FrmItemEdit to read a new quantity for the selected line and applies it. The
        /// method returns with no change when no line is selected, authorization fails, the dialog
        /// does not end with Yes, or the entered value is 0. The bundle check runs only after the
        /// dialog, so the user types a value before learning that a bundle line cannot change.
        /// </summary>
        private void bntQty_Click(object sender, EventArgs e)
        {
            var uCtrl = GetSaleDetailCheckedItem();
            if (uCtrl == null)
                return;
            bool isB = AuthOper.Authorized("A0", "", "");
            if (!isB)
            {
                return;
            }
            if (uCtrl.zk_barcode.ToStringEx(true) != "")
            {
                MessageBoxEx.Show(this, "已使用折扣码【" + uCtrl.zk_barcode + "】的商品不能改数量");
                return;
            }

            decimal qty = 0;

            using (var frmItemEdit = new FrmItemEdit(OperType.ChangeValue))
            {
                // Listening is switched off while the modal dialog is open. The next tmrNow_Tick
                // sets it again through StartListener.
                isListen = false;
                frmItemEdit.TopMost = true;
                frmItemEdit.StartPosition = FormStartPosition.CenterScreen;
                if (frmItemEdit.ShowDialog() != DialogResult.Yes)
                {
                    return;
                }
                qty = frmItemEdit.Result;
            }
            if (qty == 0)
                return;

            if (uCtrl.itemInfo.itemcs_flag == "1")
            {
                MessageBoxEx.Show(this, "零售特价打包不允许修改数量！");
                return;
            }

            if (FrmShowMsg(uCtrl))
            {
                return;
            }
            // Quantities above 10000 need confirmation, and Button2 (No) is the default, so
            // pressing Enter cancels. For example, 12000 asks and 10000 does not.
            if (qty > 10000)
            {
                var msgval = MessageBoxEx.Show(this, "修改销售数量大于1万是否继续？", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                if (msgval == DialogResult.No)
                {
                    return;
                }
            }
            if (sellWay == SellWay.RetSaleSheet)
            {
                // Compares magnitudes against the quantity held on itemInfo. If that is 3,
                // entering -5 is rejected and -3 is accepted.
                if (isNoPayRet && Math.Abs(qty) > Math.Abs(uCtrl.itemInfo.item_qty))
                {
                    MessageBoxEx.Show(this, "按单退货数量不能大于原销售数量！");
                    return;
                }
            }
            // The price lookup and any spec rebuild work on a serialized copy of the line's item,
            // so uCtrl.itemInfo is not the object that gets modified. CopyEntity gives default(T)
            // if serialization throws.
            var itemClone = CopyEntity<bi_item>(uCtrl.itemInfo);
            // btnAdd_Click passes 1 in this argument position where this call passes 0.
            var salePrice = BizPrice.GetSalePrice(itemClone, sheetNo, uCtrl.unit_type, vipType, isIntegral, 0, vipInfo);
            //有规格限购
            if (Math.Abs(qty) > Math.Abs(uCtrl.item_qty) && salePrice.Limit_Type == 1 && salePrice.Limit_Qty > 0 && uCtrl.itemInfo.haveSpec)
            {
                // The scanned weight, edited price, note and salesman are read before the control
                // is removed, because the rebuilt line is created from these values and not from
                // uCtrl.
                var scanWeight = uCtrl.scanWeight;
                itemClone.sale_oldPrc = uCtrl.sale_prc;
                // The clone is re-added with haveSpec false and with its old price set to the
                // line's current price.
                itemClone.haveSpec = false;
                decimal dEditPrice = 0;
                if (uCtrl.EditPrice != null) { dEditPrice = uCtrl.EditPrice; }
                string itemDemo = uCtrl.item_demo;
                string saleMan2 = uCtrl.SaleMan;
                UIHelper.RemovePanel(pnlSaleDetail, uCtrl);
                listUserItem.Remove(uCtrl);
                // The full new quantity is stored on the clone and is also passed as the quantity
                // argument to AddSpecSaleItem.
                itemClone.item_qty = qty;
                AddSpecSaleItem(itemClone, uCtrl.unit_type, sellWay, false, itemClone.item_qty, uCtrl.itemcolorcm, scanWeight, false, false, dEditPrice, itemDemo, saleMan2);
            }
            else
            {

                //检查是否符合促销需求
                UserItem userItem = uCtrl;
                // If the promotion check fails, the method returns before any change, log entry or
                // total refresh.
                if (!IsMSPromote(userItem))
                    return;

                var poisonFlag = GetPoisonFlag(uCtrl.itemInfo.poison_flag);
                // The difference is taken from the line quantity before ChangQty is called. For
                // example, 2 to 5 adds 3 to poisonQty and 5 to 2 subtracts 3.
                decimal diffQty = qty - uCtrl.item_qty;
                if (FrmCommon.ChangQty(uCtrl, qty, sellWay))
                {
                    if (sellWay == SellWay.RetailSale && SysPara.Trade == PosTrade.Retail && poisonFlag != "0")
                        poisonQty = poisonQty + diffQty;
                    ChangeQty(uCtrl);
                }
            }

            // The log entry, video message and total refresh run after either branch, including
            // when ChangQty returns false.
            BizLog.AddLog(new pos_log() { oper_type = ((int)LogType.ChangeQty).ToStringEx(), sheet_no = sheetNo, item_id = uCtrl.itemInfo.item_id, oper_txt = string.Format("修改数量为：{0}", qty) });
            string content = string.Format("将商品,货号({0})数量改为:{1}", uCtrl.itemInfo.item_subno, qty);
            SendMsgToVideo(LogType.ChangeQty, content);
            StatisTotal();
        }
        /// <summary>
        /// Makes a deep copy by serializing obj with BinaryFormatter into a memory stream,
        /// rewinding it and deserializing. T and everything it references must be serializable. Any
        /// exception yields default(T), which is null for reference types.
        /// </summary>
        private T CopyEntity<T>(T obj)
        {
            try
            {
                using (MemoryStream ms = new MemoryStream())
                {
                    System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                    formatter.Serialize(ms, obj);
                    ms.Seek(0, SeekOrigin.Begin);
                    return (T)formatter.Deserialize(ms);
                }
            }
            catch (Exception ex)
            {
            }
            return default(T);
        }

        /// <summary>
        /// 删除相同的商品
        /// </summary>
        private void DelSameItem(UserItem uItem, bool haveSpec = false)
        {
            try
            {
                List<UserItem> delListItem = null;
                if (haveSpec)
                {
                    delListItem = GetSaleDetailCheckedItems();
                }
                else
                {
                    delListItem = listUserItem.Where(t => t.itemInfo.item_id == uItem.itemInfo.item_id &&
                           t.unit_type == uItem.unit_type && t.itemInfo.itemcs_flag != "1").ToList();
                }
                // An empty match list still reaches StatisTotal, so totals are recomputed even
                // when nothing was removed.
                if (delListItem == null)
                    return;
                foreach (var delItem in delListItem)
                {
                    UIHelper.RemovePanel(pnlSaleDetail, delItem);
                    listUserItem.Remove(delItem);
                }
                StatisTotal();
            }
            catch (Exception ex)
            {
            }
        }
        /// <summary>
        /// Runs on the form's clock timer. It shows the pay-code count and the current time, then
        /// moves focus to keyboardPYM1's text box while pnlPYM is visible, or otherwise back to
        /// txtBarcode when that box has lost focus.
        /// </summary>
        private void tmrNow_Tick(object sender, EventArgs e)
        {
            UIHelper.SetText(lblCount, SysPara.PayCodeCount.ToStringEx());
            UIHelper.SetText(lblTime, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            if (pnlPYM.Visible)
            {
                keyboardPYM1.textBox1.Focus();
            }
            else if (!txtBarcode.Focused)
            {
                txtBarcode.Focus();
            }
            else
            {
                if (!isChiness)
                    isListen = true;
                else
                    isListen = false;
            }
            // Called on every tick, so isListen ends each tick equal to whether the window is
            // maximized.
            StartListener();

            // When the payment display is hidden, a running timerShow is stopped and disabled.
            if (!panlPayDisplay.Visible)
            {
                //timerShow停止
                if (timerShow.Enabled)
                {                  
                    timerShow.Stop();
                    UIHelper.SetEnabled(timerShow, this, false);
                }
            }

        }

        /// <summary>
        /// Sets listening on only while the form is maximized. Any exception is logged and leaves
        /// isListen unchanged.
        /// </summary>
        private void StartListener()
        {
            try
            {
                isListen = WindowState == FormWindowState.Maximized;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainAI), ex);
            }
        }

        //刷新销售窗口
        private void ResetSale(int state = 0)
        {
            try
            {
                GetSaleSheetNo();
                // Passing true means the customer display is cleared only when IsPayGusetClear is
                // set.
                ClearSaleDetail(true);
                listUserItem.Clear();
                tmpUserItemList.Clear();
                //折扣
                Alldisrebate = 100;
                AlldisType = DisType.None;
                strReMark = "";
                ShowDisplay.ShowDisplayItem(null, "0.00");
                ShowDisplay.ShowDisVipInfo(null);

                // The exercise-pay flag is reloaded for each new sheet.
                SysPara.IsExercisePay = BizSysExeplan.IsExercisePay();

                pnlSaleDetail.Refresh();
                string reStr = state == 0 ? "重新开单(自动)" : "重新开单(手动)";

                // The sheet number was renewed above, so this log entry carries the new number.
                BizLog.AddLog(new pos_log()
                {
                    item_id = -1,
                    oper_type = ((int)LogType.CancelSheet).ToStringEx(),
                    sheet_no = sheetNo,
                    oper_txt = reStr
                });

                //触发视频显示
                if (SysPara.Instance.setupVideoSet.IsVideo)
                {
                    DJVideo djVideo = new DJVideo();
                    List<string> listMsg = new List<string>();
                    // The header lines are all 40 characters wide: the separator and the centred
                    // title, plus the column heads padded to 18 + 6 + 8 + 8 = 40.
                    string str = djVideo.PaddingCenter("========================================", 40);
                    string centerStr = djVideo.PaddingCenter("重新开单,单号:" + sheetNo, 40);
                    string mc = djVideo.PaddingRight("商品", 18);
                    string sl = djVideo.PaddingRight("数量".ToStringEx(), 6);
                    string dj = djVideo.PaddingRight("单价", 8);
                    string je = djVideo.PaddingRight("金额", 8);
                    listMsg.Add(str);
                    listMsg.Add(centerStr);
                    listMsg.Add(mc + sl + dj + je);
                    djVideo.SendVideoMsg(((int)LogType.CancelSheet).ToStringEx(), listMsg);
                }

                //农药相关
                poisonQty = 0;
                poison = null;
                orgsheetNo = "";
                isNoPayRet = false;
                payList = null;

                isPickUpOrder = false;
                isChiness = false;
                // This is set true here, but the next timer tick recomputes it from the window
                // state.
                isListen = true;
                ydSheetNo = "";
                isCancelVip = false;
                totalAmt = 0;
                cPosDetail = null;
                IsAutoSure = false;
                // A static field on the payment form, reset here so the next sale starts without
                // the previous value.
                FrmPayNew.disAmtNew = 0;
                //DalneNia
                vipinfo_DalneNia = null;
                userId = string.Empty;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainAI), ex.Message);
            }
        }

        /// <summary>
        /// 开启钩子时资源竞争
        /// </summary>
        private void ResetScanerHook()
        {

        }

        /// <summary>
        /// 启动钩子程序
        /// </summary>
        private void StartScanerHook()
        {

        }

        /// <summary>
        /// 扫码枪的扫码事件响应(支付宝、微信)
        /// </summary>
        /// <param name="payCode"></param>
        void Listener_ScanerPayCodeEvent(bool isPayCode, string payCode)
        {
        }

        /// <summary>
        /// 处理扫码事件
        /// </summary>
        /// <param name="code">条码枪输入的按键</param>
        void Listener_ScanerCodeEvent(int code)
        {

            // Inserts the digit for a top-row key D0 to D9 at the caret of txtBarcode. The text is
            // split at SelectionStart and the digit is placed between the two halves. For example,
            // text "123" with the caret at 1 and key D9 becomes "1923" with the caret at 2. Other
            // codes, numpad keys included, leave the text unchanged.
            try
            {

                string str = txtBarcode.Text;
                int curPos = txtBarcode.SelectionStart;
                string str1 = str.Substring(0, curPos);
                string str2 = str.Substring(curPos, str.Length - curPos);
                switch (code)
                {
                    case (int)Keys.D0:
                        {
                            txtBarcode.SetText(str1 + "0" + str2);

                            break;
                        }
                    case (int)Keys.D1:
                        {
                            txtBarcode.SetText(str1 + "1" + str2);
                            break;
                        }
                    case (int)Keys.D2:
                        {
                            txtBarcode.SetText(str1 + "2" + str2);
                            break;
                        }

                    case (int)Keys.D3:
                        {
                            txtBarcode.SetText(str1 + "3" + str2);
                            break;
                        }
                    case (int)Keys.D4:
                        {
                            txtBarcode.SetText(str1 + "4" + str2);
                            break;
                        }
                    case (int)Keys.D5:
                        {
                            txtBarcode.SetText(str1 + "5" + str2);
                            break;
                        }
                    case (int)Keys.D6:
                        {
                            txtBarcode.SetText(str1 + "6" + str2);
                            break;
                        }

                    case (int)Keys.D7:
                        {
                            txtBarcode.SetText(str1 + "7" + str2);
                            break;
                        }
                    case (int)Keys.D8:
                        {
                            txtBarcode.SetText(str1 + "8" + str2);
                            break;
                        }

                    case (int)Keys.D9:
                        {
                            txtBarcode.SetText(str1 + "9" + str2);
                            break;
                        }
                    default:
                        break;
                }
                // Runs for every code, so the caret moves one past the split point even when no
                // digit was inserted.
                txtBarcode.SelectionStart = str1.Length + 1;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainAI), ex);
            }

        }

        #region 抽取共公方法

        /// <summary>
        /// 获得销售单号
        /// </summary>
        private void GetSaleSheetNo()
        {
            // GetSheetNo returns the short number used for logging and sale records, and gives the
            // long form through sLongSheetNo, which is the one shown on screen.
            sheetNo = BizCommon.GetSheetNo(out sLongSheetNo);
            lblSheetNo.SetText(sLongSheetNo);
        }

        /// <summary>
        /// 清理销售界面
        /// </summary>
        private void ClearSaleDetail(bool isRetSale = false)
        {
            // Resets the visible totals, the sell mode to RetailSale, the VIP and salesman state
            // and the scan state. It clears only the panel, so ResetSale clears listUserItem
            // separately.
            UIHelper.ClearPanel(pnlSaleDetail);
            UIHelper.SetSale_amt(uTotalAmt, "0.00");
            tmpAmt = 0;
            UIHelper.SetText(lblTotalQty, "0.00");
            UIHelper.SetText(lblTotalJS, "0.00");
            UIHelper.SetText(lblvipIntegral, "0");
            UIHelper.SetText(lblvipMoeny, "0");
            UIHelper.SetText(lblVipName, "");
            UIHelper.SetText(lblVipNo, "");
            UIHelper.SetText(lblMsg, this, "欢迎使用星云pos互联网收银系统，查看帮助可按F1");
            sellWay = SellWay.RetailSale;

            UIHelper.SetText(lblMianSheetno, "销售单:");
            lblMianSheetno.ForeColor = Color.Black;
            vipType = "";
            vipNo = "";
            isIntegral = false;
            saleMan = "";
            UIHelper.SetText(lblSaleMan, string.Empty);
            vipInfo = null;

            AuthOperId = "";

            scanBarcode = "";

            lblOperId.Text = BizSysOper.GetSaleManName(SysPara.operId);

            isFastVipPay = false;
            fastVipInfo = new vip_infoResult();

            // With isRetSale false the customer display is always cleared. With true it is cleared
            // only when IsPayGusetClear is set.
            if (isRetSale && SysPara.Instance.setupMoneyBox.IsPayGusetClear)
            {
                Display.SendDis(new Model.display_info() { disCmd = DisCmd.desk_dis_clear });
            }
            else if (!isRetSale)
            {
                Display.SendDis(new Model.display_info() { disCmd = DisCmd.desk_dis_clear });
            }

            txtBarcode.SetText("");
            if (itemList != null && itemList.Count > 0)
                itemList.Clear();

            //农药相关
            poisonQty = 0;
            // A fresh list is created instead of clearing the old one.
            pos_Ycdatas = new List<Model.BrileNor.pos_ycdata>();

            addSaleNum = 0;
            delNumSheet = 0;
            isPrintInvoinceQrCode = false;
            vipinfo_DalneNia = null;
        }

        /// <summary>
        /// 删除商品
        /// </summary>
        private void btnDel_Click(object sender, EventArgs e)
        {
            ///此处本应加修改单品数量的验证，但销售量数按+-一个的方式，验证不能实现，用删除的验证吧
            bool isB = AuthOper.Authorized("AN", sheetNo, "");
            // Unlike the quantity buttons, this authorization call passes the current sheet
            // number.
            if (!isB)
            {
                return;
            }
            var userItem1 = GetSaleDetailCheckedItem();
            if (userItem1 != null)
            {
                // DelItem removes the control from the panel and lists, then ChangeQty is still
                // called with the removed control. Logging also reads it afterwards.
                DelItem(userItem1);
                ChangeQty(userItem1);
                BizLog.AddLog(new pos_log() { oper_type = ((int)LogType.DelItem).ToStringEx(), sheet_no = sheetNo, item_id = userItem1.itemInfo.item_id, oper_txt = "删除商品，条码为：" + userItem1.itemInfo.item_barcode });
                string content = "删除商品,货号(" + userItem1.itemInfo.item_subno + ")";
                SendMsgToVideo(LogType.DelItem, content);
            }
            // When the panel is empty the welcome message is restored and the salesman is cleared.
            // Otherwise saleItem_Click is raised again for each line still checked, and the totals
            // are refreshed.
            if (pnlSaleDetail.Controls.Count == 0)
            {
                UIHelper.SetText(lblMsg, this, "欢迎使用星云pos互联网收银系统，查看帮助可按F1");
                saleMan = "";
                UIHelper.SetText(lblSaleMan, string.Empty);
            }
            else
            {
                List<UserItem> listUItem = GetSaleDetailCheckedItems();
                foreach (var item in listUItem)
                {
                    saleItem_Click(item, e);
                }
                StatisTotal();
            }
        }
        /// <summary>
        /// Removes one line, or every line of a bundle. For each removed line it also drops the
        /// itemList entry that matches on Order and item_id, and lowers poisonQty by the line
        /// quantity under the retail poison conditions.
        /// </summary>
        private void DelItem(UserItem uContrl)
        {
            bool isDelListItem = false;
            int sourceCount = pnlSaleDetail.Controls.Count;
            if (uContrl.itemInfo.itemcs_flag == "1")//删除零售特价打包商品，需循环删除
            {
                // The controls are copied with ToList because removing them from
                // pnlSaleDetail.Controls while enumerating it would change the collection
                // mid-loop.
                foreach (UserItem ctrl in pnlSaleDetail.Controls.OfType<UserItem>().ToList())
                {
                    // Every line that shares the master_id of the chosen bundle line is removed,
                    // not only the chosen one.
                    if (ctrl.itemInfo.master_id == uContrl.itemInfo.master_id)
                    {
                        isDelListItem = true;
                        UserItem userItem = itemList.FirstOrDefault(t => t.Order == ctrl.Order && t.itemInfo.item_id == ctrl.itemInfo.item_id);
                        if (userItem != null)
                        {
                            itemList.Remove(userItem);
                        }
                        UIHelper.RemovePanel(pnlSaleDetail, ctrl);
                        listUserItem.Remove(ctrl);
                        var poisonFlag = GetPoisonFlag(ctrl.itemInfo.poison_flag);
                        if (sellWay == SellWay.RetailSale && SysPara.Trade == PosTrade.Retail && poisonFlag != "0")
                        {
                            poisonQty = poisonQty - ctrl.item_qty;
                        }
                    }
                }
            }
            else
            {
                UserItem userItem = itemList.FirstOrDefault(t => t.Order == uContrl.Order && t.itemInfo.item_id == uContrl.itemInfo.item_id);
                if (userItem != null)
                {
                    itemList.Remove(userItem);
                }
                UIHelper.RemovePanel(pnlSaleDetail, uContrl);
                listUserItem.Remove(uContrl);
                var poisonFlag = GetPoisonFlag(uContrl.itemInfo.poison_flag);
                if (sellWay == SellWay.RetailSale && SysPara.Trade == PosTrade.Retail && poisonFlag != "0")
                {
                    poisonQty = poisonQty - uContrl.item_qty;
                }
            }
            // After a bundle pass that removed something, the method calls itself once more. That
            // second pass finds no lines left with the master_id, so it runs SetOrderby and ends.
            // As a result, StatisTotal runs twice for a bundle deletion.
            if (isDelListItem)
                DelItem(uContrl);
            else
                SetOrderby();
            StatisTotal();

        }


        /// <summary>
        /// 增加数量
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            // Steps the selected line by one unit. Normal modes add 1. In RetSaleSheet the step is
            // -1, because return lines hold negative quantities: for example, -2 becomes -3.
            UserItem uCtrl = GetSaleDetailCheckedItem();
            if (uCtrl != null)
            {
                bool isB = AuthOper.Authorized("A0", "", "");
                if (!isB)
                {
                    return;
                }
                if (uCtrl.zk_barcode.ToStringEx(true) != "")
                {
                    MessageBoxEx.Show(this, "已使用折扣码【" + uCtrl.zk_barcode + "】的商品不能改数量");
                    return;
                }
                if (uCtrl.itemInfo.itemcs_flag == "1")
                {
                    MessageBoxEx.Show(this, "零售特价打包不允许修改数量！");
                    return;
                }

                if (FrmShowMsg(uCtrl))
                {
                    return;
                }

                decimal qty = uCtrl.item_qty;
                if (sellWay == SellWay.RetSaleSheet)
                {
                    qty = uCtrl.item_qty - 1;
                    // With an original quantity of 3, a return line at -3 cannot go to -4.
                    if (isNoPayRet && Math.Abs(qty) > Math.Abs(uCtrl.itemInfo.item_qty))
                    {
                        MessageBoxEx.Show(this, "按单退货数量不能大于原销售数量！");
                        return;
                    }
                }
                else
                {
                    qty = uCtrl.item_qty + 1;
                }
                var itemClone = CopyEntity<bi_item>(uCtrl.itemInfo);
                var salePrice = BizPrice.GetSalePrice(itemClone, sheetNo, uCtrl.unit_type, vipType, isIntegral, 1, vipInfo);
                //有规格限购
                if (salePrice.Limit_Type == 1 && salePrice.Limit_Qty > 0 && uCtrl.itemInfo.haveSpec)
                {
                    var scanWeight = uCtrl.scanWeight;
                    itemClone.sale_oldPrc = uCtrl.sale_prc;
                    itemClone.haveSpec = false;
                    var oldQty = uCtrl.item_qty;
                    decimal dEditPrice = 0;
                    if (uCtrl.EditPrice != null) { dEditPrice = uCtrl.EditPrice; }
                    string itemDemo = uCtrl.item_demo;
                    string saleMan2 = uCtrl.SaleMan;
                    UIHelper.RemovePanel(pnlSaleDetail, uCtrl);
                    listUserItem.Remove(uCtrl);
                    if (sellWay == SellWay.RetSaleSheet)
                    {
                        // Recomputed from the saved quantity with the same sign rule used for qty
                        // above.
                        itemClone.item_qty = oldQty - 1;
                    }
                    else
                    {
                        itemClone.item_qty = oldQty + 1;
                    }
                    AddSpecSaleItem(itemClone, uCtrl.unit_type, sellWay, false, itemClone.item_qty, uCtrl.itemcolorcm, scanWeight, false, false, dEditPrice, itemDemo, saleMan2);
                }
                else
                {
                    //检查是否符合促销需求
                    UserItem userItem = uCtrl;
                    if (!IsMSPromote(userItem))
                        return;
                    if (FrmCommon.ChangQty(uCtrl, qty, sellWay))
                    {

                        var poisonFlag = GetPoisonFlag(uCtrl.itemInfo.poison_flag);
                        // Counts only in RetailSale, where the step is always +1.
                        if (sellWay == SellWay.RetailSale && SysPara.Trade == PosTrade.Retail && poisonFlag != "0")
                            poisonQty = poisonQty + 1;

                        // The line quantity is written only after ChangQty accepts the new value.
                        uCtrl.item_qty = qty;
                        ChangeQty(uCtrl);
                    }
                }

                BizLog.AddLog(new pos_log() { oper_type = ((int)LogType.ChangeQty).ToStringEx(), item_id = uCtrl.itemInfo.item_id, sheet_no = sheetNo, oper_txt = "数量增加为：" + uCtrl.item_qty.ToString() });

                string content = "商品,货号(" + uCtrl.itemInfo.item_subno + ")数量增加为:" + uCtrl.item_qty.ToString();
                SendMsgToVideo(LogType.ChangeQty, content);
            }
            StatisTotal();
        }

        /// <summary>
        /// Normalizes a poison flag. Null, empty or whitespace-only input gives "0", and any other
        /// value is returned trimmed: " 1 " gives "1" and "   " gives "0".
        /// </summary>
        private string GetPoisonFlag(string poison_flag)
        {
            string strPoisonFlag = poison_flag;
            strPoisonFlag = string.IsNullOrEmpty(strPoisonFlag) ? "0" : strPoisonFlag.Trim();
            if (strPoisonFlag == "") strPoisonFlag = "0";
            return strPoisonFlag;
        }

        /// <summary>
        /// 减少数量
        /// </summary>
        private void btnSub_Click(object sender, EventArgs e)
        {
            UserItem uCtrl = GetSaleDetailCheckedItem();
            if (uCtrl != null)
            {
                bool isB = AuthOper.Authorized("A0", "", "");
                if (!isB)
                {
                    return;
                }
                if (uCtrl.zk_barcode.ToStringEx(true) != "")
                {
                    MessageBoxEx.Show(this, "已使用折扣码【" + uCtrl.zk_barcode + "】的商品不能改数量");
                    return;
                }
                if (uCtrl.itemInfo.itemcs_flag == "1")
                {
                    MessageBoxEx.Show(this, "零售特价打包不允许修改数量！");
                    return;
                }
                if (FrmShowMsg(uCtrl))
                {
                    return;
                }

                // In these four modes a line cannot drop below 1, so 1 and 0.5 are both refused,
                // while 2 goes to 1.
                if (uCtrl.item_qty <= 1 && (sellWay == SellWay.RetailSale || sellWay == SellWay.RetOrderSale || sellWay == SellWay.RetailSaleMulti || sellWay == SellWay.ScrapSale))
                {
                    MessageBoxEx.Show(this, "数量小于等于1时不允许再减少！");
                    return;
                }
                // In RetSaleSheet, -1 and any fraction between -1 and 0 (for example -0.5) cannot
                // be stepped further. A line at -3 becomes -2.
                if (uCtrl.item_qty == -1 && sellWay == SellWay.RetSaleSheet)
                {
                    MessageBoxEx.Show(this, "数量已经是-1不允许再减少！");
                    return;
                }
                if (uCtrl.item_qty > -1 && uCtrl.item_qty < 0 && sellWay == SellWay.RetSaleSheet)
                {
                    MessageBoxEx.Show(this, "数量不允许再减少！");
                    return;
                }
                decimal qty = uCtrl.item_qty;
                if (sellWay == SellWay.RetSaleSheet)
                {
                    qty = uCtrl.item_qty + 1;
                }
                else
                {
                    qty = uCtrl.item_qty - 1;
                }
                if (FrmCommon.ChangQty(uCtrl, qty, sellWay))
                {

                    var poisonFlag = GetPoisonFlag(uCtrl.itemInfo.poison_flag);
                    // Counts only in RetailSale, where the step is always -1.
                    if (sellWay == SellWay.RetailSale && SysPara.Trade == PosTrade.Retail && poisonFlag != "0")
                        poisonQty = poisonQty - 1;

                    uCtrl.item_qty = qty;
                    ChangeQty(uCtrl);
                }

                BizLog.AddLog(new pos_log() { oper_type = ((int)LogType.ChangeQty).ToStringEx(), item_id = uCtrl.itemInfo.item_id, sheet_no = sheetNo, oper_txt = "数量减少为：" + uCtrl.item_qty.ToString() });

                string content = "商品,货号(" + uCtrl.itemInfo.item_subno + ")数量减少为:" + uCtrl.item_qty.ToString();
                SendMsgToVideo(LogType.ChangeQty, content);
            }
            // Totals are recomputed even when no line was selected.
            StatisTotal();
        }
        #endregion
    }
}
