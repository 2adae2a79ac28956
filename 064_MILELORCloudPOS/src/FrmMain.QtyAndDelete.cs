/*
 * Handles the sale-detail panel's quantity and delete actions, plus the clock tick, keypad digit
 * entry and the reset between sales. The quantity and delete handlers all follow the same path.
 * They read the checked row, check authorization and row-level restrictions, and then either
 * change the row's quantity or rebuild the row through AddSpecSaleItem. Next they adjust the
 * shared poisonQty counter, write a pos_log entry and a video message, and finally call
 * StatisTotal and Spec. ResetSale starts a new sheet number and then calls ClearSaleDetail before
 * it clears the rest of the form's per-sale fields.
 */
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.ResourcesEx;
using MILELOR.Cloud.POS.Transfer;
using MILELOR.Pay;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using System.Linq;
using MILELOR.Cloud.POS.Model.DalneNiaApiModel;
using MILELOR.Cloud.POS.Model.BrileNor;
using WindowsInput;



namespace MILELOR.Cloud.POS
{
    public partial class FrmMain : FrmBase
    {

        #region 加载事件
        #region bntQty_Click(修改数量)
        /// <summary>
        ///修改数量
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bntQty_Click(object sender, EventArgs e)
        {
            bool isBatSale = false;

            // Reads the checked row, and isBatSale reports whether more than one row is checked.
            UserItem uItem = GetSaleDetailCheckedItem(out isBatSale);
            // Batch editing is refused before the null check, but only in the distribution trade
            // with batch price change enabled. In every other case the single returned row is
            // used.
            if (isBatSale && SysPara.Trade == PosTrade.AppleDistribution && SysPara.Instance.setupOpSet.IsBatChangePri)
            {
                MessageBoxEx.Show(this, "不支持批量修改数量");
                return;
            }
            if (uItem == null) return;

            // Authorization is asked only after a row is found, so pressing the button with
            // nothing selected never prompts.
            bool IsLoogin = AuthOper.Authorized("A0");
            if (!IsLoogin) return;
            // Rows that carry a discount barcode keep their quantity. ToStringEx(true) turns a
            // null barcode into the empty string here, so only a non-empty code blocks the change.
            if (uItem.zk_barcode.ToStringEx(true) != "")
            {
                MessageBoxEx.Show(this, "已使用折扣码【" + uItem.zk_barcode + "】的商品不能改数量");
                return;
            }
            decimal num = 0;
            // The modal editor is disposed by the using block. Only a Yes result is read back
            // through Result, and any other result leaves the row untouched.
            using (FrmItemEdit frmItemEdit = new FrmItemEdit(OperType.修改数量))
            {
                //隐藏键盘监听标识
                isListen = false;
                frmItemEdit.TopMost = true;
                frmItemEdit.StartPosition = FormStartPosition.CenterScreen;

                if (frmItemEdit.ShowDialog() != DialogResult.Yes)
                    return;

                num = frmItemEdit.Result;
            }

            // A zero result is treated as no change, so nothing is logged or recalculated.
            if (num == 0) return;
            // A row whose itemcs_flag is "1" cannot have its quantity changed. The one exception
            // is a row that shows only the main item of a package.
            if (uItem.itemInfo.itemcs_flag == "1" && !uItem.IsTJDBOnlyShowMain)
            {
                MessageBoxEx.Show(this, "零售特价打包不允许修改数量！");
                return;
            }

            if (FrmShowMsg(uItem)) return;//特价，积点，会员价等不允许修改数量

            // Quantities above 10000 need confirmation, and the dialog's default button is No. For
            // example, entering 12000 and pressing Enter cancels the change.
            if (num > 10000)
            {
                if (MessageBoxEx.Show(this, "修改销售数量大于1万是否继续？", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                {
                    return;
                }
            }

            // When returning against an original sheet, the magnitude may not exceed the
            // originally sold quantity. For example, an original of 3 rejects -5 but accepts -2.
            if (sellWay == SellWay.SaleReturn && isNoPayRet && Math.Abs(num) > Math.Abs(uItem.itemInfo.item_qty))
            {
                MessageBoxEx.Show(this, "按单退货数量不能大于原销售数量！");
                return;
            }
            // Prices are looked up on a deep copy, so changes made while building a replacement
            // row do not touch the itemInfo of the existing row.
            var itemEntity = CopyEntity<bi_item>(uItem.itemInfo);
            var sPriInfo = BizPrice.GetSalePrice(itemEntity, sheetNo, uItem.unit_type, vipType, isIntegral, 0, vipInfo);
            // This branch runs when the magnitude grows, the price info has Limit_Type 1 with a
            // positive Limit_Qty, and the item has a spec. In that case the row is removed and
            // added again through AddSpecSaleItem with the new quantity.
            if (Math.Abs(num) > Math.Abs(uItem.item_qty) && sPriInfo.Limit_Type == 1 && sPriInfo.Limit_Qty > 0 && uItem.itemInfo.haveSpec)
            {
                #region 条码秤特殊处理 2022/11/24
                // The weight flag, the old price, the edited price, the note and the salesman are
                // captured before the row is removed, so the rebuilt row keeps them.
                var isWeight = uItem.scanWeight;
                itemEntity.sale_oldPrc = uItem.sale_prc;
                itemEntity.haveSpec = false;
                var tmpEditPrice = 0m;
                if (uItem.EditPrice != null)
                    tmpEditPrice = uItem.EditPrice;
                var item_demo = uItem.item_demo;
                var salemanCode = uItem.SaleMan;
                UIHelper.RemovePanel(pnlSaleDetail, uItem);
                listUserItem.Remove(uItem);
                // The copy carries the new total quantity, and that quantity is passed to
                // AddSpecSaleItem as well.
                itemEntity.item_qty = num;
                AddSpecSaleItem(itemEntity, uItem.unit_type, sellWay,
                    false, itemEntity.item_qty, uItem.itemcolorcm, isWeight, false, false, tmpEditPrice, item_demo, salemanCode);
                #endregion
            }
            else
            {
                // IsMSPromote returning false stops the change before poisonQty or the row is
                // touched.
                if (!IsMSPromote(uItem)) return;
                var isPoison = GetPoisonFlag(uItem.itemInfo.poison_flag);
                // Flagged items adjust poisonQty by the difference. For example, changing a row
                // from 2 to 5 adds 3, and changing it from 5 to 2 subtracts 3.
                if (sellWay == SellWay.Normal && SysPara.Trade == PosTrade.AppleRetail && isPoison != "0")
                    poisonQty += num - uItem.item_qty;
                if (SysPara.Trade == PosTrade.AppleRetail && uItem.IsTJDBOnlyShowMain)
                {
                    // For a package row, each pack-detail item whose flag is not "0" also adds the
                    // new quantity minus that detail's own item_qty.
                    List<bi_item> pdList = bizPackDetail.GetPackDetailModels(uItem.itemInfo.item_id.ToIntEx());
                    if (pdList?.Count > 0)
                    {
                        foreach (var dr in pdList)
                        {
                            isPoison = GetPoisonFlag(dr.poison_flag);
                            if (isPoison != "0")
                                poisonQty += num - dr.item_qty;//购物袋数量
                        }
                    }
                }

                // FrmCommon.ChangQty applies the new quantity to the row, and ChangeQty then
                // propagates it. This happens only in the non-rebuild branch, because the rebuilt
                // row already has its quantity.
                FrmCommon.ChangQty(uItem, num, sellWay);
                ChangeQty(uItem);
            }
            #region 写日志
            // The log entry records the entered quantity num and not the row's final quantity. It
            // is written whichever branch ran.
            BizLog.AddLog(new pos_log()
            {
                softid = SysPara.softid,
                oper_id = SysPara.operId,
                jh_no = SysPara.Jh,
                oper_type = ((int)MILELOR.Cloud.POS.Model.LogType.修改数量).ToStringEx(),
                sheet_no = sheetNo,
                item_id = uItem.itemInfo.item_id,
                oper_txt = String.Format("修改数量为：{0}", num)
            });

            #endregion

            #region 同步播放
            string tmpMsg = string.Format("将商品,货号({0})数量改为:{1}", uItem.itemInfo.item_subno, num);
            SendMsgToVideo(LogType.修改数量, tmpMsg);
            #endregion

            // Totals are recomputed before Spec runs, so Spec sees the updated sheet.
            this.StatisTotal(true);
            Spec();
        }

        /// <summary>
        /// Makes a deep copy by serializing obj into memory and reading it back, so T must be
        /// binary-serializable. If any exception occurs it returns default(T), which is null for
        /// reference types, so callers receive null instead of an exception.
        /// </summary>
        private T CopyEntity<T>(T obj)
        {
            BinaryFormatter bf = null;
            try
            {
                using (MemoryStream ms = new MemoryStream())
                {
                    //实例化BinaryFormatter，相当于实例化序列化和反序列的工具类  
                    bf = new BinaryFormatter();
                    bf.Serialize(ms, obj);//把对象序列化到流中  
                    // The stream must be rewound to position 0 after writing, otherwise
                    // Deserialize would start reading at the end.
                    ms.Seek(0, SeekOrigin.Begin);//把当前位置设为文件开始处  
                    return (T)bf.Deserialize(ms);
                }
            }
            catch (Exception)
            {

            }
            return default(T);
        }

        #endregion
        #region  DelSameItem(删除相同商品)
        /// <summary>
        /// 删除相同商品
        /// </summary>
        private void DelSameItem(UserItem uItem, bool haveSpec = false)
        {
            try
            {
                // With haveSpec the removal set is every checked row. Without it, the set is every
                // row with the same item_id and unit_type, leaving out package rows (itemcs_flag
                // "1").
                var sameItem = new List<UserItem>();
                if (haveSpec)
                {
                    sameItem = GetSaleDetailCheckedItems();

                }
                else
                {
                    sameItem = listUserItem.Where(t => t.itemInfo.item_id == uItem.itemInfo.item_id && t.unit_type == uItem.unit_type && t.itemInfo.itemcs_flag != "1").ToList();
                }
                if (sameItem == null) return;
                // Each matched row is removed from both the panel and listUserItem, so the two
                // stay in step. Totals are recomputed once after the loop, and any exception ends
                // the method silently.
                foreach (var item in sameItem)
                {
                    UIHelper.RemovePanel(pnlSaleDetail, item);
                    listUserItem.Remove(item);
                }
                StatisTotal(true);
            }
            catch (Exception)
            {

            }

        }
        #endregion

        #region 时间控件
        /// <summary>
        /// Runs on each timer tick. It refreshes the payment-count and clock labels, keeps focus on
        /// the pinyin keyboard or the barcode box, and stops timerShow while the pay display is
        /// hidden.
        /// </summary>
        private void tmrNow_Tick(object sender, EventArgs e)
        {
            UIHelper.SetText(lblCount, SysPara.PayCodeCount.ToStringEx());//支付做个数
            UIHelper.SetText(lblTime, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));//当前时间
            // While the pinyin panel is visible, focus is forced to its text box instead of the
            // barcode box.
            if (pnlPYM.Visible)
            {
                keyboardPYM1.textBox1.Focus();
            }
            else
            {
                if (!txtBarcode.Focused)
                {
                    txtBarcode.Focus();
                }
                else
                {
                    // When the barcode box already has focus, isListen is turned off during
                    // Chinese input and on otherwise.
                    if (!isChiness)
                        isListen = true;
                    else
                        isListen = false;
                }
            }

            // StartListener runs after the focus logic and sets isListen from the window state.
            // Its value is therefore the one left when the tick ends.
            StartListener();
            if (!panlPayDisplay.Visible)
            {
                // The timer is stopped and disabled only if it is still enabled, so repeated ticks
                // do nothing extra.
                if (timerShow.Enabled)
                {
                    timerShow.Stop();
                    UIHelper.SetEnabled(timerShow, this, false);
                }
            }
        }

        #endregion
        #region StartListener

        private void StartListener()
        {
            try
            {
                // isListen is true only while the form is maximized. Minimized and normal windows
                // both turn it off.
                isListen = this.WindowState == FormWindowState.Maximized;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMain), ex);
            }
        }
        #endregion
        #region ResetSale(清空当前销售单状态)
        /// <summary>
        ///清空当前销售单状态
        /// </summary>
        /// <param name="state"></param>
        private void ResetSale(int state = 0)//0-自动销售重置，1-手工销售重置
        {
            try
            {
                // The new sheet number is fetched first, so the log entry and the video message
                // below already carry the new sheetNo.
                GetSaleSheetNo();
                // Passing true lets the customer display be cleared only when IsPayGusetClear is
                // set.
                ClearSaleDetail(true);
                listUserItem.Clear();
                // Both listUserItem and tmpUserItemList are emptied in addition to the panel
                // controls.
                tmpUserItemList.Clear();
                strReMark = string.Empty;
                Alldisrebate = 100M;
                AlldisType = DisType.None;

                ShowDisplay.ShowDisplayItem(null);

                ShowDisplay.ShowDisVipInfo(null);

                //设置练习
                SysPara.IsExercisePay = BizSysExeplan.IsExercisePay();
                pnlSaleDetail.Refresh();
                string tmpMsg = state == 0 ? "重新开单(自动)" : "重新开单(手动)";

                BizLog.AddLog(new pos_log()
                {
                    softid = SysPara.softid,
                    oper_id = SysPara.operId,
                    jh_no = SysPara.Jh,
                    item_id = -1,
                    oper_type = ((int)LogType.重新开单).ToStringEx(),
                    sheet_no = sheetNo,
                    oper_txt = tmpMsg
                });

                #region 视频播放

                // When video output is enabled, the header lines are built with fixed widths. The
                // widths are 40 for the banner and sheet number, and 18, 6, 8 and 8 for the
                // columns, so the total width of 40 lines up with the banner.
                if (SysPara.Instance.setupVideoSet.IsVideo)
                {
                    DJVideo video = new DJVideo();
                    List<string> lstTxt = new List<string>();
                    string linepad = video.PaddingCenter("========================================", 40);
                    string resetSale = video.PaddingCenter("重新开单,单号:" + sheetNo, 40);
                    string goodname = video.PaddingRight("商品", 18);
                    string goodCount = video.PaddingRight("数量".ToStringEx(), 6);
                    string goodPri = video.PaddingRight("单价", 8);
                    string goodAmt = video.PaddingRight("金额", 8);
                    lstTxt.Add(linepad);
                    lstTxt.Add(resetSale);
                    lstTxt.Add(goodname + goodCount + goodPri + goodAmt);
                    video.SendVideoMsg(((int)LogType.重新开单).ToStringEx(), lstTxt);
                }

                #endregion
                // Per-sale state that ClearSaleDetail leaves alone is reset here, including return
                // and pickup flags, the pay list, totals and the auto-confirm flag. isListen is
                // turned back on.
                poisonQty = 0;
                poison = null;
                orgsheetNo = string.Empty;
                isNoPayRet = false;
                payList = null;
                isPickUpOrder = false;
                isChiness = false;
                isListen = true;
                ydSheetNo = string.Empty;
                isCancelVip = false;
                totalAmt = 0;
                cPosDetail = null;
                IsAutoSure = false;
                FrmPayNew.disAmtNew = 0;
                vipinfo_DalneNia = null;
                userId = string.Empty;
            }
            catch (Exception ex)
            {
                // Any exception is logged by message only, and the fields after the failing step
                // keep their old values.
                Log.WriteLog(typeof(FrmMain), ex.Message);
            }
        }
        #endregion
        #region 关闭扫描枪

        private void ResetScanerHook()
        {
        }
        private void StartScanerHook()
        {
        }
        #endregion
        #region 连续扫描监听枪和支付枪

        /// <summary>
        /// 连续扫描监听枪和支付枪
        /// </summary>
        /// <param name="isPayCode">扫描的是付款吗？否则为物料条码</param>
        /// <param name="payCode"></param>
        private void Listener_ScanerPayCodeEvent(bool isPayCode, string payCode)
        {
        }
        #endregion
        #region 扫描小键盘事件
        /// <summary>
        /// 扫描小键盘 
        /// </summary>
        /// <param name="code"></param>
        private void Listener_ScanerCodeEvent(int code)
        {
            try
            {
                // Splits the barcode text at the caret, so a digit is inserted at the cursor and
                // not appended.
                string t = txtBarcode.Text;
                int index = txtBarcode.SelectionStart;
                string left = t.Substring(0, index);
                string right = t.Substring(index, t.Length - index);
                // The codes 48 to 57 are the ASCII codes of the characters '0' to '9'. Other codes
                // leave the text unchanged.
                switch (code)
                {
                    case 48:
                        txtBarcode.SetText(left + "0" + right);
                        break;
                    case 49:
                        txtBarcode.SetText(left + "1" + right);
                        break;
                    case 50:
                        txtBarcode.SetText(left + "2" + right);
                        break;
                    case 51:
                        txtBarcode.SetText(left + "3" + right);
                        break;
                    case 52:
                        txtBarcode.SetText(left + "4" + right);
                        break;
                    case 53:
                        txtBarcode.SetText(left + "5" + right);
                        break;
                    case 54:
                        txtBarcode.SetText(left + "6" + right);
                        break;
                    case 55:
                        txtBarcode.SetText(left + "7" + right);
                        break;
                    case 56:
                        txtBarcode.SetText(left + "8" + right);
                        break;
                    case 57:
                        txtBarcode.SetText(left + "9" + right);
                        break;

                }

                // Moves the caret past the inserted digit. For example, text "123" with the caret
                // at 1 and code 53 becomes "1523" with the caret at 2.
                txtBarcode.SelectionStart = left.Length + 1;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMain), ex);
            }
        }
        #endregion

        #region 获取销售单号
        /// <summary>
        /// 获取销售单号
        /// </summary>
        private void GetSaleSheetNo()
        {
            // Fetches the short sheet number into sheetNo and the long form into sLongSheetNo, and
            // only the long form is shown on the label.
            sheetNo = BizCommon.GetSheetNo(out sLongSheetNo);
            UIHelper.SetText(lblSheetNo, sLongSheetNo);
        }
        #endregion

        #region 清除销售明细中项目
        /// <summary>
        /// 清除销售明细中项目
        /// </summary>
        private void ClearSaleDetail(bool isRetSale = false)
        {
            // Resets the panel, the totals labels, the member, salesman and sale-mode fields, and
            // the per-sale counters to their starting values.
            UIHelper.ClearPanel(pnlSaleDetail);
            uTotalAmt.sale_amt = "0.00";
            tmpAmt = 0;

            UIHelper.SetText(lblTotalQty, "0.00");
            UIHelper.SetText(lblTotalJS, "0.00");
            UIHelper.SetText(lblvipIntegral, "0");
            UIHelper.SetText(lblvipMoeny, "0");
            UIHelper.SetText(lblVipName, "");//vip名称
            UIHelper.SetText(lblVipNo, "");
            UIHelper.SetText(lblMsg, this,  "欢迎使用星辰云pos互联网收银系统，查看帮助可按F1");

            sellWay = SellWay.Normal;
            UIHelper.SetText(lblMianSheetno, "销售单:");
            UIHelper.SetForeColor(lblMianSheetno, Color.Black);
            vipType = string.Empty;
            vipNo = string.Empty;//存储会员消费的会员号
            isIntegral = false;
            saleMan = string.Empty;
            UIHelper.SetText(lblSaleMan, string.Empty);
            vipInfo = null;
            AuthOperId = string.Empty;

            scanBarcode = string.Empty;
            UIHelper.SetText(lblOperId, BizSysOper.GetSaleManName(SysPara.operId));
            isFastVipPay = false;
            fastVipInfo = new vip_infoResult();

            // With isRetSale true, the customer display is cleared only if IsPayGusetClear is set.
            // With false it is always cleared.
            if (isRetSale && SysPara.Instance.setupMoneyBox.IsPayGusetClear)
            {
                Display.SendDis(new display_info() { disCmd = DisCmd.ClearData });
            } 
            else if(false == isRetSale)
            {
                Display.SendDis(new display_info() { disCmd = DisCmd.ClearData });
            }
            txtBarcode.SetText(string.Empty);
            // itemList is cleared only when it exists and has entries, so a null list is left as
            // it is.
            if (itemList != null && itemList.Count > 0) itemList.Clear();
            poisonQty = 0;
            pos_Ycdatas = new List<pos_ycdata>();
            addSaleNum = 0;
            delNumSheet = 0;
            isPrintInvoinceQrCode = false;

            vipinfo_DalneNia = null;
        }
        #endregion

        #region btnDel_Click（确定删除当前的商品）
        /// <summary>
    /// 确定删除当前的商品
    /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDel_Click(object sender, EventArgs e)
        {
            // Unlike the quantity handlers, deletion asks for "AN" authorization, with the sheet
            // number, before it looks at the selection.
            bool isLoogin = AuthOper.Authorized("AN", sheetNo);
            if (!isLoogin) return;
            bool isBatSale = false;

            // The same batch restriction as the quantity handlers applies, so multiple checked
            // rows are refused in the distribution trade with batch price change enabled.
            UserItem uItem = GetSaleDetailCheckedItem(out isBatSale);
            if (isBatSale && SysPara.Trade == PosTrade.AppleDistribution && SysPara.Instance.setupOpSet.IsBatChangePri)
            {
                MessageBoxEx.Show(this, "不支持批量删除");
                return;
            }
            if (uItem != null)
            {
                // DelItem removes the row, ChangeQty is then run on the removed row, and the log
                // records its barcode.
                DelItem(uItem);// 删除当前的商品
                ChangeQty(uItem);
                BizLog.AddLog(new pos_log()
                {
                    softid = SysPara.softid,
                    oper_id = SysPara.operId,
                    jh_no = SysPara.Jh,
                    oper_type = ((int)LogType.删除商品).ToStringEx(),
                    sheet_no = sheetNo,
                    item_id = uItem.itemInfo.item_id,
                    oper_txt = "删除商品，条码为：" + uItem.itemInfo.item_barcode
                });
                string tmpMsg = "删除商品,货号(" + uItem.itemInfo.item_subno + ")";
                SendMsgToVideo(LogType.删除商品, tmpMsg);
                Spec();
            }

            // When the panel is empty the welcome message is shown again and the salesman is
            // cleared. Otherwise each remaining checked row gets its click handler again, and
            // totals are recomputed.
            if (pnlSaleDetail.Controls.Count == 0)
            {
                lblMsg.Text = "欢迎使用星辰云pos互联网收银系统，查看帮助可按F1";
                lblSaleMan.Text = saleMan = string.Empty;
            }
            else
            {
                var ctrlItem = GetSaleDetailCheckedItems();
                foreach (var item in ctrlItem)
                {
                    saleItem_Click(item, e);
                }
                this.StatisTotal(true);
            }
        }

        /// <summary>
        /// Removes a row, or a whole package group, from itemList, the panel and listUserItem, and
        /// reverses its poisonQty contribution. It then renumbers the rows and recomputes totals.
        /// </summary>
        private void DelItem(UserItem uContrl)
        {
            // 删除当前的商品
            var isParent = false;
            var parentNum = this.pnlSaleDetail.Controls.Count;
            // 组合商品
            if (uContrl.itemInfo.itemcs_flag == "1")
            {
                // The controls are copied with ToList because rows are removed from the panel
                // inside the loop.
                foreach (UserItem ctrl in pnlSaleDetail.Controls.OfType<UserItem>().ToList())
                {
                    // Every row that shares the package's master_id is removed, including the
                    // selected row itself.
                    if (ctrl.itemInfo.master_id == uContrl.itemInfo.master_id)
                    {
                        isParent = true;

                        // The matching itemList entry is found by display Order and item_id, so
                        // two entries with the same item_id in different rows stay distinct.
                        UserItem uitemOld = itemList.FirstOrDefault(t => t.Order == ctrl.Order && t.itemInfo.item_id == ctrl.itemInfo.item_id);
                        if (uitemOld != null)
                        {
                            itemList.Remove(uitemOld);
                        }
                        pnlSaleDetail.Controls.Remove(ctrl);
                        listUserItem.Remove(ctrl);

                        // In normal retail sales, removing a flagged row subtracts its full
                        // quantity from poisonQty.
                        var isPoison = GetPoisonFlag(ctrl.itemInfo.poison_flag);
                        if (sellWay == SellWay.Normal && SysPara.Trade == PosTrade.AppleRetail && isPoison != "0")
                        {
                            poisonQty -= ctrl.item_qty;
                        }
                        //购物袋减少
                        if (sellWay == SellWay.Normal && SysPara.Trade == PosTrade.AppleRetail && uContrl.IsTJDBOnlyShowMain)
                        {
                            // For a package row that shows only its main item, each flagged
                            // pack-detail item subtracts its own item_qty from poisonQty.
                            List<bi_item> pdList = bizPackDetail.GetPackDetailModels(uContrl.itemInfo.item_id.ToIntEx());
                            if (pdList?.Count > 0)
                            {
                                foreach (var dr in pdList)
                                {
                                    isPoison = GetPoisonFlag(dr.poison_flag);
                                    if (isPoison != "0")
                                        poisonQty -= dr.item_qty;//购物袋数量
                                }
                            }
                        }
                    }
                }
            }
            else //否则为单个商品
            {
                // A single item is removed the same way as one member of a package: from itemList
                // by Order and item_id, then from the panel and from listUserItem.
                UserItem uitemOld = itemList.FirstOrDefault(t => t.Order == uContrl.Order && t.itemInfo.item_id == uContrl.itemInfo.item_id);
                if (uitemOld != null)
                {
                    itemList.Remove(uitemOld);
                }
                pnlSaleDetail.Controls.Remove(uContrl);
                listUserItem.Remove(uContrl);
                var isPoison = GetPoisonFlag(uContrl.itemInfo.poison_flag);
                if (sellWay == SellWay.Normal && SysPara.Trade == PosTrade.AppleRetail && isPoison != "0")
                {
                    poisonQty -= uContrl.item_qty;
                }
                //购物袋减少
                if (sellWay == SellWay.Normal && SysPara.Trade == PosTrade.AppleRetail && uContrl.itemInfo.IsTJDBOnlyShowMain)
                {
                    // In normal retail sales, when the item is a package shown as main only, its
                    // flagged pack-detail items are subtracted from poisonQty.
                    List<bi_item> pdList = bizPackDetail.GetPackDetailModels(uContrl.itemInfo.item_id.ToIntEx());
                    if (pdList?.Count > 0)
                    {
                        foreach (var dr in pdList)
                        {
                            isPoison = GetPoisonFlag(dr.poison_flag);
                            if (isPoison != "0")
                                poisonQty -= dr.item_qty;//购物袋数量
                        }
                    }
                }
            }
            // After a package is removed, DelItem runs once more on the same row. No rows with
            // that master_id are left, so the second pass takes the SetOrderby path, and
            // StatisTotal therefore runs twice.
            if (isParent)
                DelItem(uContrl);//删除组合商品，已删除组合下的
            else
                SetOrderby();

            // 统计数据

            this.StatisTotal(true);
        }

        #endregion

        #region btnAdd_Click（确定增加当前的商品）
        /// <summary>
        /// 确定增加当前的商品
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            bool isBatSale = false;

            UserItem uItem = GetSaleDetailCheckedItem(out isBatSale);

            // The same batch restriction applies before the single-row checks.
            if (isBatSale && SysPara.Trade == PosTrade.AppleDistribution && SysPara.Instance.setupOpSet.IsBatChangePri)
            {
                MessageBoxEx.Show(this, "不支持批量修改数量");
                return;
            }
            if (uItem != null)
            {
                // Authorization, the discount-code check and the package check run in the same
                // order as in bntQty_Click.
                bool isLoogin = AuthOper.Authorized("A0");
                if (!isLoogin)
                {
                    return;
                }
                if (uItem.zk_barcode.ToStringEx(true) != "")
                {
                    MessageBoxEx.Show(this, "已使用折扣码【" + uItem.zk_barcode + "】的商品不能改数量");
                    return;
                }
                if (uItem.itemInfo.itemcs_flag == "1" && !uItem.IsTJDBOnlyShowMain)
                {
                    MessageBoxEx.Show(this, "零售特价打包不允许修改数量！");
                    return;
                }


                if (FrmShowMsg(uItem)) return;//特价，积点，会员价等不允许修改数量
                // old holds the target quantity. In a return it moves one step lower, for example
                // from -2 to -3. Otherwise it moves one step higher, for example from 2 to 3.
                decimal old = uItem.item_qty;

                if (sellWay == SellWay.SaleReturn)
                {
                    old = uItem.item_qty - 1;
                    // In a return against an original sheet, the check runs on the target
                    // quantity. With an original of 3, a row at -3 cannot go to -4.
                    if (isNoPayRet && Math.Abs(old) > Math.Abs(uItem.itemInfo.item_qty))
                    {
                        MessageBoxEx.Show(this, "按单退货数量不能大于原销售数量！");
                        return;
                    }
                }
                else
                {
                    old = uItem.item_qty + 1;
                }

                // The price lookup works on a copy, so the row's itemInfo stays unchanged if the
                // row is rebuilt.
                var itemEntity = CopyEntity<bi_item>(uItem.itemInfo);
                var sPriInfo = BizPrice.GetSalePrice(itemEntity, sheetNo, uItem.unit_type, vipType, isIntegral, 1, vipInfo);
                // Unlike bntQty_Click, this branch has no check that the quantity grows. Any step
                // on a spec item with Limit_Type 1 and a positive Limit_Qty rebuilds the row.
                if (sPriInfo.Limit_Type == 1 && sPriInfo.Limit_Qty > 0 && uItem.itemInfo.haveSpec)
                {
                    #region 条码秤特殊处理 2022/11/24
                    var isWeight = uItem.scanWeight;
                    itemEntity.sale_oldPrc = uItem.sale_prc;
                    itemEntity.haveSpec = false;
                    // The current quantity is captured before removal, so the rebuilt row gets it
                    // plus or minus one.
                    var tmpQty = uItem.item_qty;
                    var tmpEditPrice = 0m;
                    if (uItem.EditPrice != null)
                        tmpEditPrice = uItem.EditPrice;
                    var item_demo = uItem.item_demo;
                    var salemanCode = uItem.SaleMan;
                    UIHelper.RemovePanel(pnlSaleDetail, uItem);
                    listUserItem.Remove(uItem);
                    if (sellWay == SellWay.SaleReturn)
                    {
                        itemEntity.item_qty = tmpQty - 1;
                    }
                    else
                    {
                        itemEntity.item_qty = tmpQty + 1;
                    }
                    AddSpecSaleItem(itemEntity, uItem.unit_type, sellWay,
                        false, itemEntity.item_qty, uItem.itemcolorcm, isWeight, false, false, tmpEditPrice, item_demo, salemanCode);
                    #endregion
                }
                else
                {
                    if (!IsMSPromote(uItem)) return;
                    // The counters and the row quantity are updated only when ChangQty reports
                    // success.
                    if (FrmCommon.ChangQty(uItem, old, sellWay))
                    {
                        var isPoison = GetPoisonFlag(uItem.itemInfo.poison_flag);
                        if (sellWay == SellWay.Normal && SysPara.Trade == PosTrade.AppleRetail && isPoison != "0")
                        {
                            // Each step adds exactly one to poisonQty, and so does each flagged
                            // pack-detail item below. This branch is entered in normal sales only.
                            poisonQty++;
                        }
                        //购物袋增加
                        if (sellWay == SellWay.Normal && SysPara.Trade == PosTrade.AppleRetail && uItem.itemInfo.IsTJDBOnlyShowMain)
                        {
                            List<bi_item> pdList = bizPackDetail.GetPackDetailModels(uItem.itemInfo.item_id.ToIntEx());
                            if (pdList?.Count > 0)
                            {
                                foreach (var dr in pdList)
                                {
                                    isPoison = GetPoisonFlag(dr.poison_flag);
                                    if (isPoison != "0")
                                        poisonQty++;//购物袋数量
                                }
                            }
                        }
                        // The row's quantity is set to old explicitly before ChangeQty propagates
                        // it.
                        uItem.item_qty = old;
                        ChangeQty(uItem);
                    }
                }
                #region 写日志
                // The log and video text read uItem.item_qty after the change. If the row was
                // rebuilt, they read the removed row's quantity as it was.
                BizLog.AddLog(new pos_log()
                {
                    softid = SysPara.softid,
                    oper_id = SysPara.operId,
                    jh_no = SysPara.Jh,
                    oper_type = ((int)MILELOR.Cloud.POS.Model.LogType.修改数量).ToStringEx(),
                    item_id = uItem.itemInfo.item_id,
                    sheet_no = sheetNo,
                    oper_txt = "数量增加为：" + uItem.item_qty.ToString()
                });
                string tmpMsg = "商品,货号(" + uItem.itemInfo.item_subno + ")数量增加为:" + uItem.item_qty.ToString();
                SendMsgToVideo(LogType.修改数量, tmpMsg);
                #endregion
            }

            // Totals and Spec run even when no row was selected.
            this.StatisTotal(true);
            Spec();
        }

        /// <summary>
        /// Normalizes a flag value: a null or empty flag becomes "0", and other values are trimmed.
        /// For example, "  1 " becomes "1", and an all-whitespace flag trims to "" and becomes "0".
        /// </summary>
        private string GetPoisonFlag(string poison_flag)
        {
            var str = poison_flag;
            str = string.IsNullOrEmpty(str) ? "0" : str.Trim();
            if (str == "") str = "0";

            return str;
        }
        #endregion
        #endregion




    }
}
