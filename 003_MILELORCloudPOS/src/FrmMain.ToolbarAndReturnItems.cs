/*
 * Handles the cashier main form's toolbar and title bar actions. Dragging the title panel moves
 * the window, and holding a page button lets a timer scroll the sale lines. Buttons toggle the
 * window size, the query mode and printing, and add remarks that are logged and sent to the
 * customer display. Another timer polls the online shop for new orders. The form also marks
 * selected lines as given free or restores their price, and turns the lines of an online sheet
 * into negative return lines in the static listUserItem, from which pnlSaleDetail is rebuilt.
 * isLeft and offset are shared between the drag handlers, paneLineType between the page buttons
 * and the scroll timer, and setupSet is saved after each toggle.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.BLL.Vip;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Spec;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Colund.POS.BLL;
using MILELOR.Pay;
using MILELOR.Utility;
using MILELOR.Cloud.POS.BLL.SpecPack;

using MILELOR.Cloud.POS.ResourcesEx.Properties;


namespace MILELOR.Cloud.POS
{
    /// <summary>
    ///收银主界面
    /// </summary>
    public partial class FrmMain : FrmBase
    {


        #region 窗体移动
        /// <summary>
        /// 窗体移动按下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pnlTitle_MouseDown(object sender, MouseEventArgs e)
        {
            // Only the left button starts a drag. isLeft tells MouseMove that a drag is under way,
            // and offset keeps the cursor's distance from the form's top-left corner so the window
            // does not jump to the cursor. Example: cursor at screen point (500,20) with Left=300
            // and Top=0 gives offset (200,20).
            if (!(MouseButtons.Left == e.Button)) return;
            isLeft = true;
            Point mouseStartPoint = PointToScreen(e.Location);
            offset = new Point(mouseStartPoint.X - Left, mouseStartPoint.Y - Top);
        }

        /// <summary>
        /// 鼠标拖动
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pnlTitle_MouseMove(object sender, MouseEventArgs e)
        {
            if (!(MouseButtons.Left == e.Button)) return;
            if (!isLeft) return;
            // MousePosition is in screen coordinates, the same space as the offset taken from
            // PointToScreen in MouseDown.
            var mouseEndPoint = Control.MousePosition;

            // Example: cursor at (650,40) with offset (200,20) gives the location (450,20). A
            // negative result is clamped to 0, so the window cannot be dragged past the left or
            // top edge of the screen.
            var destinationX = mouseEndPoint.X - offset.X;
            var destinationY = mouseEndPoint.Y - offset.Y;
            destinationX = (destinationX < 0 ? 0 : destinationX);
            destinationY = (destinationY < 0 ? 0 : destinationY);

            // Set the Destination for the window 设置窗体的坐标
            Location = new Point(destinationX, destinationY);
        }

        /// <summary>
        /// 鼠标松开
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pnlTitle_MouseUp(object sender, MouseEventArgs e)
        {
            // Releasing any button clears the flag, so later moves no longer reposition the form
            // until the next left press.
            isLeft = false;
        }

        #endregion

        #region Field

        /// <summary>
        /// 客显窗口
        /// </summary>
        public static object obShowAd = new object();

        /// <summary>
        /// Static list of the sale line controls. It is shared by every FrmMain instance.
        /// AddRetItem appends to it and then rebuilds pnlSaleDetail from its whole contents, which
        /// include lines added before.
        /// </summary>
        public static List<UserItem> listUserItem;


        /// <summary>
        /// 定时翻页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tmrPageNextUp_Tick(object sender, EventArgs e)
        {
            // paneLineType is set by the page buttons' MouseDown handlers. Each tick moves one
            // line, so scrolling goes on for as long as the timer stays enabled. Any other value
            // makes the tick do nothing.
            if (paneLineType == "up")
            {
                itemInfo.ShowUpPageLine(pnlSaleDetail, 0);
            }
            else if (paneLineType == "next")
            {
                itemInfo.ShowNextPageLine(pnlSaleDetail, 0);
            }

        }

        /// <summary>
        /// 平滑上移
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPageUp_MouseDown(object sender, MouseEventArgs e)
        {
            // Holding the button enables the timer, and MouseUp disables it, so the list scrolls
            // only while the button is held down.
            paneLineType = "up";
            tmrPageNextUp.Enabled = true;
        }

        /// <summary>
        /// 平滑上移停止
        /// </summary>
        private void btnPageUp_MouseUp(object sender, MouseEventArgs e)
        {
            tmrPageNextUp.Enabled = false;
        }
        /// <summary>
        /// 平滑下移
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPageNext_MouseDown(object sender, MouseEventArgs e)
        {
            // Shares the single timer with the up button and only swaps the direction it reads.
            paneLineType = "next";
            tmrPageNextUp.Enabled = true;
        }

        /// <summary>
        /// 平滑下移停止
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPageNext_MouseUp(object sender, MouseEventArgs e)
        {
            tmrPageNextUp.Enabled = false;
        }


        /// <summary>
        /// 选中Item行上移下移操作
        /// </summary>
        /// <param name="type"></param>
        private void SelectItemUp(string type)
        {
            // Any value other than "up" moves the selection down. type must not be null, since
            // Equals is called on it.
            if (type.Equals("up"))
            {
                bizItemInfo.SelectItemUp(pnlSaleDetail);
            }
            else
            {
                bizItemInfo.SelectItemNext(pnlSaleDetail);
            }
        }

        /// <summary>
        /// 窗体放大缩小
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void picChangeWin_Click(object sender, EventArgs e)
        {
            // When maximizing, the icon switches to "revert", isListen is set and the payment
            // display panel is brought forward. When restoring, the form keeps the full screen
            // width but shrinks to the title panel's height, so only the title strip stays
            // visible; isListen is cleared and the panel is sent back.
            if (WindowState == FormWindowState.Normal)
            {
                WindowState = FormWindowState.Maximized;
                picChangeWin.BackgroundImage = MILELOR.Cloud.POS.ResourcesEx.Properties.Resources.revert;
                picChangeWin.Update();
                isListen = true;
                panlPayDisplay.BringToFront();
                
            }
            else
            {
                WindowState = FormWindowState.Normal;
                picChangeWin.BackgroundImage = MILELOR.Cloud.POS.ResourcesEx.Properties.Resources.maximize;
                picChangeWin.Update();
                Size = new Size(Screen.GetBounds(this).Width, pnlTitle.Height);
                isListen = false;
                panlPayDisplay.SendToBack();
            }
        }


        private void lblDueDateUrl_Click(object sender, EventArgs e)
        {
            // Toggles the window state first, then opens the web back office at the configured
            // server address.
            picChangeWin_Click(sender, e);
            UtilityHandler.OpenWebMgr(SysPara.webSvrUrl);
        }

        /// <summary>
        /// 打开网页后台
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripStatusLabel1_Click(object sender, EventArgs e)
        {
            UtilityHandler.OpenWebMgr(SysPara.webSvrUrl);
        }

        /// <summary>
        /// 显示商品输入详细
        /// </summary>
        private void ShowItemDetail()
        {
            // Only checked lines open the editor, and lines with item_id 0 or itemcs_flag "1" are
            // skipped. Every checked line that qualifies opens its own editor, one after another.
            var p = pnlSaleDetail.Controls.OfType<UserItem>();
            foreach (var pii in p)
            {
                if (!pii.Checked) continue;
                if (pii.itemInfo.item_id != 0 && pii.itemInfo.itemcs_flag != "1")
                    saleItem_DoubleClick(pii, null);
            }
        }

        private void bntConNet_Click(object sender, EventArgs e)
        {
            using (var frmlogin = new FrmReLogin())
            {
                var result = frmlogin.ShowDialog();
                // If the re-login dialog is cancelled, the labels and the reconnect button stay in
                // their offline state.
                if (result != DialogResult.OK) return;
            }

            lblSoftName.Text = BizSysParam.GetValue(1009.ToStringEx()) + " [" + BizBranchInfo.GetBranchName(SysPara.BranchNo) + "]";
            lblOperId.Text = BizSysOper.GetSaleManName(SysPara.operId);
            lblNet.Text = "联网";
            bntConNet.Visible = false;
            // Resets the remembered network state to Connection and then opens the data download
            // dialog, so local data is refreshed after reconnecting.
            oldNet = NetState.Connection;//设置成初始状态
            dialogFrom(new FrmDownData(), true);
        }

        /// <summary>
        /// 显示商品相关信息到客显
        /// </summary>
        /// <param name="msg">商品信息</param>
        private void SendMsgToVideo(LogType logType, string msg)
        {
            // Nothing is sent when the customer display setting is off. The text is centred to 40
            // characters and sent as one line, with the log type's integer value, formatted as a
            // string, as the message type.
            if (!setupSet.setupVideoSet.IsVideo) return;
            var device = new DJVideo();
            msg = device.PaddingCenter(msg, 40);
            var lines = new List<string>();
            lines.Add(msg);
            device.SendVideoMsg(string.Format("{0}", (int)logType), lines);
        }

        /// <summary>
        /// 输入备注
        /// </summary>
        private void AddItemReMark()
        {
            var item = GetCheckedSaleItem();
            // Without a checked line the remark dialog is not shown.
            if (item == null) return;

            string str;
            using (var frmRemark = new FrmRemark(item.item_memo))
            {
                if (frmRemark.ShowDialog() != DialogResult.OK) return;

                str = frmRemark.strReMark;
            }
            // Both a null and an empty result become String.Empty, so after OK item_memo is never
            // null. The log and display message are still written when the remark is cleared.
            if (string.IsNullOrEmpty(str))
            {
                item.item_memo = String.Empty;
            }
            else
            {
                item.item_memo = str;
            }

            //添加Log
            BizLog.AddLog(new pos_log()
            {
                oper_type = LogType.ItemMemo.ToStringEx(),
                sheet_no = sheetNo,
                oper_txt = "输入备注：" + str

            });
            SendMsgToVideo(LogType.ItemMemo, "添加备注:" + str);
        }


        /// <summary>
        /// POS机备注
        /// </summary>
        private void AddReMark()
        {
            // _posMemo is the remark for the whole sale, not for a line. The dialog opens with the
            // current value filled in.
            var frmRemark = new FrmRemark(_posMemo);

            if (frmRemark.ShowDialog() != DialogResult.OK) return;

            var str = frmRemark.strReMark;
            // Same normalisation as for line remarks: null or empty becomes String.Empty.
            if (string.IsNullOrEmpty(str))
            {
                _posMemo = String.Empty;
            }
            else
            {
                _posMemo = str;
            }

            //添加Log
            BizLog.AddLog(new pos_log()
            {
                oper_type = LogType.ItemMemo.ToStringEx(),
                sheet_no = sheetNo,
                oper_txt = "输入备注：" + _posMemo

            });
            DJVideo.SendVideoMsg(LogType.ItemMemo, "添加备注:" + _posMemo);
        }


        /// <summary>
        /// POS机备注
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void picReMark_Click(object sender, EventArgs e)
        {
            // Clears isListen before the modal remark dialog opens.
            isListen = false;
            AddReMark();
        }

        /// <summary>
        /// 显示未更新文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lblUpdata_Click(object sender, EventArgs e)
        {
            using (var frmUpdata = new FrmUnUpData())
            {
                frmUpdata.ShowDialog();
            }

        }

        /// <summary>
        /// 显示合计函数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lblTotal_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // The customer display refresh runs on a thread-pool task each time the total
                // label changes, so the UI thread does not wait. Errors inside the task are caught
                // in ShowItemInfo. This catch only covers creating and starting the task.
                Task showImgTask = new Task(() =>
                {
                    ShowItemInfo();
                });
                showImgTask.Start();
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }

        /// <summary>
        /// 显示广告
        /// </summary>
        private void ShowItemInfo()
        {
            try
            {
                // Refreshes started by quick changes to the total can overlap, and locking
                // obShowAd makes them run one at a time. Exit in finally releases the lock even
                // when GetItemLst or the display call throws.
                Monitor.Enter(obShowAd);
                var itemLst = GetItemLst();
                //客显
                ShowDisplay.ShowDisplayItem(itemLst, uTotalAmt.sale_amt);


            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
            finally
            {
                Monitor.Exit(obShowAd);
            }
        }

        /// <summary>
        /// 显示过期提示
        /// </summary>
        /// <param name="vaildDate">过期日期</param>
        private void ShowMsg(string vaildDate)
        {
            // Returns without a message for an empty date string or one that ToDateTime returns
            // null for.
            if (string.IsNullOrEmpty(vaildDate)) return;

            var dt = vaildDate;
            var dateTime = dt.ToDateTime();
            if (dateTime == null) return;

            DateTime? endTime = dateTime;
            var nowTime = DateTime.Now;
            // TimeSpan.Days truncates to whole days, and the message adds one. Example: 3 days and
            // 10 hours left gives Days=3 and the text "4天". A date already in the past also gives
            // a value below 5, so the warning still shows.
            var timeSpan = endTime - nowTime;
            var days = timeSpan.Value.Days;
            if (days < 5)
            {
                string msg = $"您的企业账户[{SysPara.softid}]机构编号[{SysPara.BranchNo}]离过期还有{days + 1}天，请及时联系供应商续费！";
                MessageBoxEx.Show(msg, MessageBoxButtons.OK);
            }
        }


        /// <summary>
        /// 显示升级说明文件
        /// </summary>
        private void ShowUpInfo()
        {
            try
            {
                var localVersion = SysPara.LocalVer;
                // Looks for the notes file in the working directory, named "upInfo" plus the local
                // version plus ".html". If the file is missing, nothing is shown.
                var fileName = "upInfo" + localVersion + ".html";
                bool isExits = File.Exists(fileName);
                if (!isExits) return;
                var frm = new FrmUpMsg(localVersion);
                // Skips the dialog if the form has already disposed itself while it was being
                // built.
                if (frm.IsDisposed) return;
                frm.ShowDialog();
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }




        #region 辅助功能
        /// <summary>
        /// 辅助功能
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void picHelp_Click(object sender, EventArgs e)
        {
            try
            {
                // Any failure to start the helper client is only logged, and the cashier form goes
                // on.
                Bw8Helper.StartBW8Client();
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }

        }


        #endregion

        /// <summary>
        /// 定时获取微信商城新订单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tmrGetShopOrder_Tick(object sender, EventArgs e)
        {
            // Polling is skipped when offline, while a notification form is open, or while
            // orderDetail is set. On the first poll shopLastTime starts at the current time, so
            // orders placed before that are not fetched.
            if (!SysPara.Net || FrmNotification.ShowForm || orderDetail != null) return;
            try
            {
                if (string.IsNullOrWhiteSpace(shopLastTime)) shopLastTime = DateTimeEx.GetNowLongDate;
                // Asks for the first page of up to 50 orders from shopLastTime to the end of
                // today. The branch number is cut to its first four characters.
                var model = bizOrder.GetOrder(new WshopPosMasterParam()
                {
                    beginDate = shopLastTime,
                    endDate = DateTime.Now.ToString("yyyy-MM-dd 23:59:59"),
                    branchNo = SysPara.BranchNo.Substring(0, 4),
                    softid = SysPara.softid,
                    indexPage = 1,
                    pageSize = 50,
                    orderStatus = "0",
                    isRefund = false,
                    orderNo = ""
                });
                // Moves the window start to now only after GetOrder returns. If the query throws,
                // the same window is asked for again on the next tick.
                shopLastTime = DateTimeEx.GetNowLongDate;
                // The result's pageSize, not the list count, is tested. A value above zero plays
                // the sound, and if auto notify is on, it shows a popup. Popup errors are logged
                // at debug level and do not stop the tick.
                if (model.pageSize > 0)
                {
                    BizTimeLoadInstance.Instance.PlayMediaSound();
                    if (BizTimeLoadInstance.Instance.setupSet.setupOpSet.IsAutoShopNotify)
                    {
                        try
                        {
                            Frm_RefreshShopOrder(model.appMasterLst);
                        }
                        catch (Exception ex)
                        {
                            Log.Debug("微信商城弹窗提示异常：" + ex);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }

        /// <summary>
        /// 刷新商城订单微信订单
        /// </summary>
        /// <param name="orders"></param>
        private void Frm_RefreshShopOrder(List<wshop_t_order> orders)
        {
            // Only the first order in the list is shown, in a modal top-most form. Its RefreshTmr
            // event reports back to Frm_RefreshTmr.
            if (orders == null || !orders.Any()) return;
            using (var frm = new FrmNotification(orders[0]))
            {
                frm.RefreshTmr += Frm_RefreshTmr;
                frm.StartPosition = FormStartPosition.Manual;
                frm.TopLevel = true;
                frm.TopMost = true;
                frm.ShowDialog();
            }
        }

        /// <summary>
        /// 刷新时间
        /// </summary>
        /// <param name="flag"></param>
        private void Frm_RefreshTmr(bool flag)
        {
            // A true flag turns off auto notify in the in-memory settings, which are not saved
            // here. If no sound path is set, the polling timer stops completely. With a sound
            // path, polling and the sound go on without popups.
            if (!flag) return;
            BizTimeLoadInstance.Instance.setupSet.setupOpSet.IsAutoShopNotify = false;
            if (string.IsNullOrWhiteSpace(BizTimeLoadInstance.Instance.setupSet.setupOpSet.SoundPath))
            {
                tmrGetShopOrder.Stop();
            }
        }

        /// <summary>
        /// 设置查询类型
        /// </summary>
        private void setQueryType()
        {
            // Any saved value other than "Like", empty included, falls back to accurate search.
            // The button shows "模" or "精" for the current mode.
            if (setupSet.setupOpSet.queryType == "Like") //模糊查询
            {
                queryType = QueryType.Like;
                btnQueryType.ButtonText = "模";
            }
            else
            {
                queryType = QueryType.Accurate;
                btnQueryType.ButtonText = "精";
            }
        }

        /// <summary>
        /// 设置查询类型
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnQueryType_Click(object sender, EventArgs e)
        {
            // Flips between the two modes and saves the new mode's string form, which setQueryType
            // compares with "Like" when the settings are next loaded.
            switch (queryType)
            {
                case QueryType.Accurate:
                    btnQueryType.ButtonText = "模";
                    queryType = QueryType.Like;
                    break;
                case QueryType.Like:
                    btnQueryType.ButtonText = "精";
                    queryType = QueryType.Accurate;
                    break;
            }
            setupSet.setupOpSet.queryType = queryType.ToStringEx();
            setupSet.Save();
        }


        /// <summary>
        /// 赠送
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnGive_Click(object sender, EventArgs e)
        {
            // Without authorization for this action, the handler returns without a message.
            var result = AuthOper.Authorized("AE");
            if (!result) return;
            try
            {
                List<UserItem> lstGiveItem = GetSaleDetailChecked();
                foreach (var p in lstGiveItem)
                {
                    // Clears the special-price type and sheet on each checked line it reaches.
                    // Restoring a price below may set them again from the price lookup.
                    p.SpecType = "";
                    p.SpecSheet = "";
                    // A line with a nonzero price and amount is given away, with both set to zero.
                    // Any other line counts as already given, and the user is asked whether to
                    // cancel the gift.
                    if (p.sale_prc != 0 && p.sale_amt != 0)
                    {
                        if (p.itemInfo.itemcs_flag == "1")
                        {
                            MessageBoxEx.Show(this, "零售特价打包不允许赠送！", "");
                            // A special-price pack stops the loop at once. Lines handled earlier
                            // in this loop keep their zero price, and the totals are recalculated.
                            break;
                        }
                        p.sale_prc = 0;
                        p.sale_amt = 0;
                        //添加Log
                        BizLog.AddLog(new pos_log()
                        {
                            oper_type = LogType.ItemGive.ToStringEx(),
                            sheet_no = sheetNo,
                            item_id = p.itemInfo.item_id,
                            oper_txt = "赠送商品，条码为：" + p.itemInfo.item_barcode
                        });
                        DJVideo.SendVideoMsg(LogType.ItemGive, "赠送商品,货号:" + p.itemInfo.item_subno);
                    }
                    else
                    {
                        DialogResult dialogResult = MessageBoxEx.Show(this, "是否取消赠送?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                        if (dialogResult == DialogResult.Yes)
                        {
                            bi_item item = p.itemInfo;
                            // Lines whose item_flag is not "03" get their price looked up again
                            // for the line's unit type and the current VIP. Other lines get back
                            // their original price, org_prc.
                            if (item.item_flag != "03")
                            {
                                string moneyRud = BizSystem.GetValue(SysIds.IsMoneyRudPriceAmt);
                                var priceRet = BizPrice.GetSalePrice(item, p.unit_type, vipData);
                                decimal saleProdQty = p.item_qty;//商品数量
                                decimal money;//判断是否是零售特价
                                // For a special-price pack (itemcs_flag "1"), the looked-up price
                                // is the line amount itself. Otherwise it is multiplied by
                                // quantity, for example 12.50 × 2 = 25.00.
                                if (item.itemcs_flag == "1")
                                {
                                    money = priceRet.Price.Value;
                                }
                                else
                                {
                                    money = priceRet.Price.Value * saleProdQty;
                                }
                                // When the system setting is "2", the amount is replaced by
                                // GetPosdecimal's result, and any difference goes to round_amt.
                                // Example: if 25.37 becomes 25.30, round_amt is 0.07.
                                if (moneyRud == "2")
                                {
                                    var ret = BizPrice.GetPosdecimal(money);
                                    if (ret != money)
                                    {
                                        p.round_amt = money - ret;
                                    }
                                    money = ret;
                                }
                                // Formats the price to two decimals and parses it back, so the
                                // stored unit price is kept to cents.
                                p.sale_prc = (priceRet.Price ?? decimal.Zero).ToString("0.00").ToDecimal();
                                p.sale_amt = BizCommon.FormatPrice(money).ToDecimal();
                                if (!string.IsNullOrWhiteSpace(priceRet.SaleType))
                                {
                                    p.SpecType = priceRet.SaleType;
                                }
                                if (!string.IsNullOrWhiteSpace(priceRet.SaleSheet_no))
                                {
                                    p.SpecSheet = priceRet.SaleSheet_no;
                                }
                            }
                            else
                            {
                                // The amount here uses bi_item.item_qty, not the line's item_qty.
                                // Example: qty 3 at org_prc 10.00 gives 30.00.
                                decimal packPrice = p.org_prc;
                                p.sale_prc = packPrice;
                                p.sale_amt = item.item_qty * packPrice;
                            }

                            //添加Log
                            BizLog.AddLog(new pos_log()
                            {
                                oper_type = LogType.ItemGive.ToStringEx(),
                                sheet_no = sheetNo,
                                item_id = item.item_id,
                                oper_txt = "取消赠送，条码为：" + item.item_barcode
                            });
                            // A log entry and a display message are written only when the user
                            // confirms the cancel. Answering No leaves the line at zero.
                            DJVideo.SendVideoMsg(LogType.ItemGive, "取消赠送,货号:" + p.itemInfo.item_subno);
                        }
                    }
                }
                // Totals are recalculated once after the loop, including when the loop stopped
                // early at a pack line.
                StatisTotal();
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }



        /// <summary>
        /// 挂单管理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lblOpenMgr_Click(object sender, EventArgs e)
        {
            ShowMoreFrm(ChildrenFrm.OpenMgr);
        }

        /// <summary>
        /// 练习收银
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pnlSaleDetail_Paint(object sender, PaintEventArgs e)
        {
            // The watermark is drawn only in practice-checkout mode. The text is centred across
            // the bottom of the panel, with an outline rectangle placed 2 pixels higher.
            if (!SysPara.IsExercisePay) return;
            string str = "练习收银";
            using (Font font = new Font("宋体", 23f))
            using (Pen pen = new Pen(Color.FromArgb(50, 50, 50), 1.0f))
            using (SolidBrush brush = new SolidBrush(Color.FromArgb(50, 50, 50)))
            {
                float width = (float)(e.Graphics.MeasureString(str, font).Width);
                float height = (float)(e.Graphics.MeasureString(str, font).Height);
                e.Graphics.DrawRectangle(pen, new Rectangle(((pnlSaleDetail.Width - width) / 2).ToIntEx(), (pnlSaleDetail.Height - height - 2).ToIntEx(), width.ToIntEx(), height.ToIntEx()));
                e.Graphics.DrawString(str, font, brush, new PointF((pnlSaleDetail.Width - width) / 2, pnlSaleDetail.Height - height));
            }

        }


        private void picIsPrint_Click(object sender, EventArgs e)
        {
            // Each direction asks for confirmation first, and No leaves the flag and icon
            // unchanged. The new state is then saved. If saving fails it is only logged, and the
            // toggle stays in effect in memory.
            if (isprint)
            {
                DialogResult iResult = MessageBoxEx.Show(this, "是否确定关闭打印！", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                if (iResult == DialogResult.No)
                {
                    return;
                }
                isprint = false;
                picIsPrint.BackgroundImage = MILELOR.Cloud.POS.ResourcesEx.Properties.Resources.noprint1;
            }
            else
            {
                DialogResult iResult = MessageBoxEx.Show(this, "是否确定开启打印！", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                if (iResult == DialogResult.No)
                {
                    return;
                }
                isprint = true;
                picIsPrint.BackgroundImage = MILELOR.Cloud.POS.ResourcesEx.Properties.Resources.print;
            }

            try
            {
                setupSet.setupPrintSet.IsPrint = isprint;
                setupSet.Save();
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }

        /// <summary>
        /// 发放礼券
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnToken_Click(object sender, EventArgs e)
        {
            // The gift voucher form is created before the authorization check, and the using block
            // disposes of it even when access is refused. isListen is cleared in both cases.
            using (var frm = new FrmGiftToken())
            {
                isListen = false;
                var result = AuthOper.Authorized("AY");//权限设置
                if (!result)
                {
                    return;
                }
                frm.ShowDialog();
            }

        }

        /// <summary>
        /// 读取网上单据明细输入
        /// </summary>
        /// <param name="lstDetails"></param>
        private void AddRetItem(List<pos_detail> lstDetails, vip_infoResult vip_info, List<pos_detail_pc> pcList)
        {
            try
            {
                // Hides the payment panel and applies the sheet's VIP before adding any lines.
                // Pack masters are fetched once, as the first page of 100, and only packs on that
                // page are recognised below.
                if (panlPayDisplay.Visible) panlPayDisplay.Visible = false;
                SetVipInfo(vip_info);
                bi_itemparam param = new bi_itemparam();
                param.softid = SysPara.softid;
                param.sechkey = "";
                param.pageIndex = 1;
                param.pageSize = 100;
                BizSpecPackMaster bllMaster = new BizSpecPackMaster();
                var lstMasterData = bllMaster.GetSpecPackMasterModel(param);
                var bllItem = new BizItemInfo();
                foreach (var detail in lstDetails)
                {
                    // An item missing from local data gets a blank bi_item. Every field below is
                    // then taken from the sheet's detail line.
                    var item = bllItem.GetItemInfo(SysPara.softid, detail.item_id.ToIntEx());
                    if (item == null)
                    {
                        item = new bi_item();
                    }
                    item.item_id = detail.item_id.ToIntEx();
                    item.item_name = detail.item_name;
                    item.item_barcode = detail.input_bar;
                    item.unit_no = detail.unit_no;
                    item.vip_prc = detail.vip_prc;
                    item.item_size = detail.item_size;
                    item.brand_no = detail.brand_no;
                    item.item_subno = detail.item_subno;
                    item.org_prc = detail.org_prc.ToDecimal();
                    // Quantity and amount are made negative whatever their sign on the sheet, so
                    // each line becomes a return. Example: sub_qty of 2 or -2 both give -2, and
                    // real_amt 35 gives -35.
                    item.item_qty = -Math.Abs(detail.sub_qty.ToDecimal());
                    item.is_integral = detail.vip_integral.ToDecimal() > 0;
                    if (!string.IsNullOrEmpty(detail.spec_sheet))
                    {
                        // Convert.ToInt32 throws on a non-numeric spec_sheet. The outer catch then
                        // logs it and stops the remaining lines; lines already appended stay in
                        // listUserItem, but the panel is not rebuilt.
                        item.master_id = Convert.ToInt32(detail.spec_sheet);
                    }

                    // A master_id that matches a pack master's item_id marks the line as a pack
                    // (itemcs_flag "1"). The line editor and the gift action both treat such lines
                    // specially.
                    if (lstMasterData != null && lstMasterData.Any(x => x.item_id == item.master_id))
                    {
                        item.itemcs_flag = "1";
                    }
                    paenEx = new UserItem(UserItem.Style.Detail, item);
                    paenEx.sale_prc = detail.real_prc.ToDecimal();
                    paenEx.is_integral = item.is_integral;
                    paenEx.item_qty = item.item_qty;

                    if (pcList != null && pcList.Count > 0)
                    {
                        // Looks up the batch number by the detail's sheet number and sort order.
                        // With no match, pcNo becomes null.
                        var pcTemp = pcList.FirstOrDefault(t => t.sheet_no == detail.sheet_no && t.sheet_sort == detail.sheet_sort);
                        paenEx.pcNo = pcTemp?.pc_no;
                    }

                    // Colour and size fields are copied only in the garment trade.
                    if (SysPara.Trade == PosTrade.garment)
                    {
                        paenEx.colorId = detail.color_id;
                        paenEx.cmId = detail.cm_id;
                        paenEx.colorName = detail.color_name;
                        paenEx.cmName = detail.cm_name;
                    }
                    paenEx.unit = item.unit_no;
                    paenEx.org_prc = item.org_prc;

                    paenEx.sale_amt = -Math.Abs(detail.real_amt.ToDecimal());
                    paenEx.unit_type = detail.unit_type;

                    paenEx.ButtonLostColor = Color.FromArgb(242, 233, 230);
                    paenEx.ButtonGotColor = Color.FromArgb(250, 234, 200);

                    //line graphBox
                    paenEx.Width = pnlSaleDetail.Width;
                    paenEx.Dock = DockStyle.Top;
                    paenEx.BorderType = DockStyle.Bottom;

                    //商品选中事件
                    paenEx.Click += saleItem_Click;
                    //商品双击进入编辑事件
                    paenEx.DoubleClick += saleItem_DoubleClick;
                    // paenEx is a form-level field left holding the last created line. The rebuild
                    // below uses its Height as the line height.
                    listUserItem.Add(paenEx);
                }
                if (listUserItem.Any())
                {
                    //刷新线控件
                    pnlSaleDetail.Controls.Clear();
                    // item1 is the first element of the shared list, which may be a line added
                    // before this sheet.
                    var item1 = listUserItem[0];
                    for (int i = 0; i < listUserItem.Count; i++)
                    {
                        // Orders are numbered so that listUserItem[0] gets 1 and the last element
                        // gets Count. Only the last element is checked. Example with 3 lines: i=0
                        // sets [2].Order=3, i=1 sets [1].Order=2, and i=2 sets [0].Order=1 and
                        // checks [2].
                        listUserItem[listUserItem.Count - i - 1].Order = listUserItem.Count - i;
                        if (listUserItem.Count - 1 == i)
                        {
                            listUserItem[i].Checked = true;
                        }
                        else
                        {
                            listUserItem[i].Checked = false;
                        }
                        // Hides the list element i when (Count - i) × line height is greater than
                        // the panel height. Example: 10 lines of 40 px in a 300 px panel hide i=0,
                        // 1 and 2 (400, 360 and 320 > 300); i=3 gives 280 and stays visible.
                        if ((listUserItem.Count - i) * paenEx.Height > pnlSaleDetail.Height)
                        {
                            listUserItem[i].Visible = false;
                        }
                        pnlSaleDetail.Controls.Add(listUserItem[listUserItem.Count - i - 1]);
                    }
                    var model = item1.itemInfo;
                    // The message uses the bi_item's sale_prc, not the line's negative return
                    // price.
                    lblMsg.Text = "名称:【" + model.item_name + "】条码:【" + model.item_barcode + "】价格:￥:" + model.sale_prc.ToString("F2");
                    ShowLeftPagePanel(listUserItem.Count);
                    StatisTotal();
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }

        #endregion
    }
}
