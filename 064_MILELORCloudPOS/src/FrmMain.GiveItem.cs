/*
 * Handles the main sales window's own events: holding page buttons to move the sale-line
 * selection, switching the window between maximized and a title-bar strip or the tray, dragging
 * the form by its title panel, taking order and line remarks, and polling two online order sources
 * on timers. It also keeps the search mode in Config.xml and switches checked sale lines between
 * gift and priced. Paging shares paneLineType with tmrPageNextUp, and dragging shares isLeft and
 * offset across the mouse handlers. Each poll keeps its own time mark (XCXLastTime, shopLastTime)
 * between ticks and shows a topmost dialog for the first returned order. The gift toggle checks
 * everything first, then changes each checked line, and ends by recomputing totals with
 * StatisTotal(true).
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.DAL;
using MILELOR.Cloud.POS.ResourcesEx.Properties;
using MILELOR.Cloud.POS.Transfer;
using MILELOR.Utility;
using MILELOR.Cloud.POS.Device;


namespace MILELOR.Cloud.POS
{
    public partial class FrmMain : MILELOR.Cloud.POS.Pub.FrmBase
    {
        #region 鼠标事件

        #region 商品向上向下

        /// <summary>
        /// Stores the direction for tmrPageNextUp and starts it, so the timer runs only while the
        /// button is held; the mouse-up handler stops it.
        /// </summary>
        private void btnPageUp_MouseDown(object sender, MouseEventArgs e)
        {
            paneLineType = "up";
            tmrPageNextUp.SetEnabled(this, true);
        }

        private void btnPageUp_MouseUp(object sender, MouseEventArgs e)
        {
            tmrPageNextUp.SetEnabled(this, false);
        }

       

        /// <summary>
        /// Same as the up handler but stores "next"; both buttons share one timer, so the last
        /// button pressed sets the direction.
        /// </summary>
        private void btnPageNext_MouseDown(object sender, MouseEventArgs e)
        {
            paneLineType = "next";
            tmrPageNextUp.SetEnabled(this, true);
        }

        private void btnPageNext_MouseUp(object sender, MouseEventArgs e)
        {
            tmrPageNextUp.SetEnabled(this, false);
        }

        /// <summary>
        /// Only the exact string "up" moves up; any other value, including "next", null or an empty
        /// string, moves the selection down in pnlSaleDetail.
        /// </summary>
        private void SelectItemUp(string type)
        {
            if (type == "up")
            {
                bizItemInfo.SelectItemUpNew(this.pnlSaleDetail);
            }
            else
            {
                bizItemInfo.SelectItemNextNew(this.pnlSaleDetail);
            }
        }

        #endregion

        #region 放大与缩小按钮事件

        private void picChangeWin_Click(object sender, EventArgs e)
        {
            //非vip的权限提示
            if (SysPara.Trade == PosTrade.Supermarket && SysPara.operId != "1001")
            {
                // In supermarket mode, any operator other than "1001" must pass the "BP"
                // authorization; a refusal returns before the window state changes.
                bool flag = false;
                flag = AuthOper.Authorized("BP", "", "");
                if (!flag)
                {
                    return;
                }
            }

            // Minimized is treated like Normal, so either one goes to maximized; the tray icon is
            // hidden, the button shows the restore image, isListen is set and panlPayDisplay is
            // raised above the other controls.
            if (this.WindowState == FormWindowState.Normal || this.WindowState == FormWindowState.Minimized)
            {
                UIHelper.SetControlVisible(ntfMenu, this, false);
                this.WindowState = FormWindowState.Maximized;
                picChangeWin.BackgroundImage = Resources.还原;
                picChangeWin.Update();

                isListen = true;

                panlPayDisplay.BringToFront();
            }
            else
            {
                #region 是否取消首页最小化的功能
                // With IsCtrlHomeTray on, shrinking goes to the tray icon instead of the strip,
                // and picChangeWin's image, isListen and panlPayDisplay are left as they were.
                if (SysPara.Instance.setupOpSet.IsCtrlHomeTray)
                {
                    UIHelper.SetControlVisible(ntfMenu, this, true);
                    WindowState = FormWindowState.Minimized;
                }
                else
                {
                    this.WindowState = FormWindowState.Normal;
                    picChangeWin.BackgroundImage = Resources.最大化;
                    picChangeWin.Update();
                    // The normal state is a strip as wide as the current screen and as tall as
                    // pnlTitle, e.g. a 1920-pixel-wide screen and a 40-pixel title give a 1920 x
                    // 40 form.
                    Size size = new Size(Screen.GetBounds(this).Width, pnlTitle.Height);
                    this.Size = size;
                    isListen = false;
                    panlPayDisplay.SendToBack();
                }
                #endregion
            }
        }

        #endregion

        #region 标题栏移动事件

        /// <summary>
        /// Only the left button starts a drag; the stored offset is the pointer's distance from the
        /// form's top-left corner, so the move handler can keep that point under the pointer.
        /// </summary>
        private void pnlTitle_MouseDown(object sender, MouseEventArgs e)
        {
            if (MouseButtons.Left != e.Button) return;
            isLeft = true;
            Point p = this.PointToScreen(e.Location);
            // Example: form at (100, 50) and a click at screen point (130, 60) give offset (30,
            // 10).
            offset = new Point(p.X - this.Left, p.Y - this.Top);
        }

        /// <summary>
        /// New location is the pointer position minus offset, clamped at zero so the form can't
        /// pass the left or top screen edge; right and bottom are not clamped. Example: pointer
        /// (20, 5) with offset (30, 10) gives (-10, -5), clamped to (0, 0).
        /// </summary>
        private void pnlTitle_MouseMove(object sender, MouseEventArgs e)
        {
            if (MouseButtons.Left != e.Button) return;
            if (isLeft)
            {
                Point ap = MousePosition;
                int left = ap.X - this.offset.X;
                int top = ap.Y - this.offset.Y;
                left = left < 0 ? 0 : left;
                top = top < 0 ? 0 : top;
                this.Location = new Point(left, top);
            }
        }

        private void pnlTitle_MouseUp(object sender, MouseEventArgs e)
        {
            // Clearing isLeft ends the drag, so moves made without a fresh mouse-down on the title
            // panel don't reposition the form.
            isLeft = false;
        }

        #endregion

        #region 到期提醒事件
        private void lblDueDateUrl_Click(object sender, EventArgs e)
        {
            // Runs the same window toggle as the size button, authorization included; the web
            // manager opens even when that authorization is refused, since the toggle returns
            // without signalling it.
            picChangeWin_Click(sender, e);
            UtilityHandler.OpenWebMgr(SysPara.webSvrUrl);
        }
        #endregion

        #region 支付方式鼠标按下事件

        private void toolStripStatusLabel1_Click(object sender, EventArgs e)
        {
            UtilityHandler.OpenWebMgr(SysPara.webSvrUrl);
        }

        #endregion

        #endregion

        #region 批量修改商品详细

        //批量修改商品详细
        private void ShowItemDetail()
        {
            // Lines with a null itemInfo or item_id 0 are skipped; checked lines whose itemcs_flag
            // is not "1" open the ordinary edit dialog one after another.
            List<UserItem> itemNoClothLsit = this.GetSaleDetailCheckedItems().Where(x => x.itemInfo != null && x.itemInfo.item_id != 0 && x.itemInfo.itemcs_flag != "1").ToList();
            foreach (var item in itemNoClothLsit)
            {
                saleItem_DoubleClick(item, null);
            }
            if (SysPara.Trade == PosTrade.Clothing)
            {
                // Only in clothing mode are lines with itemcs_flag "1" edited, through the
                // clothing dialog; in other trades they are left out. The checked list is read
                // again after the first loop.
                List<UserItem> itemLsit = this.GetSaleDetailCheckedItems().Where(x => x.itemInfo != null && x.itemInfo.item_id != 0 && x.itemInfo.itemcs_flag == "1").ToList();
                foreach (var item in itemLsit)
                {
                    saleItem_Cloth_DoubleClick(item, null);
                }
            }

        }

        #endregion


        private void bntConNet_Click(object sender, EventArgs e)
        {
            FrmReLogin frmReLogin = new FrmReLogin();
            // The result is read first so the dialog can be disposed before the labels are
            // refreshed.
            DialogResult result = frmReLogin.ShowDialog();
            frmReLogin.Dispose();
            if (result == DialogResult.OK)
            {
                // On success the title shows the software name with the branch name in brackets,
                // the operator label gets the sale-man name and the reconnect button is hidden.
                this.lblSoftName.SetText(BizSysParam.GetValue(Utils.ToStringEx(SysIds.SoftName)) + " [" + BizBranchInfo.GetBranch_name(MILELOR.Cloud.POS.Model.SysPara.BranchNo) + "]");
                this.lblOperId.SetText(BizSysOper.GetSaleManName(SysPara.operId));
                this.lblNet.SetText("联网");
                this.bntConNet.SetControlVisible(false);
                // Records the connected state in oldNet, then opens the data download form through
                // dialogFrom.
                oldNet = NetState.Net;

                dialogFrom(new FrmDownData(), true);
            }
        }

        /// <summary>
        /// Edits the order-level remark in strReMark. Cancelling leaves it unchanged; a null or
        /// empty result is stored as string.Empty. The log entry and the video message are written
        /// even when the remark is cleared.
        /// </summary>
        void AddReMark()
        {
            FrmRemark form = new FrmRemark(strReMark);
            if (form.ShowDialog() == DialogResult.OK)
            {
                if (string.IsNullOrEmpty(form.strReMark))
                {
                    strReMark = string.Empty;
                }
                else
                {
                    strReMark = form.strReMark;
                }

                #region 记录日志
                var log = new pos_log
                {
                    oper_type = LogType.InputRemark.ToStringEx(),
                    sheet_no = this.sheetNo,
                    oper_txt = "输入备注：" + form.strReMark,
                };
                BizLog.AddLog(log);

                #endregion
                SendMsgToVideo(LogType.InputRemark, string.Format("添加备注:{0}", form.strReMark));
            }
        }

        void AddItemReMark()
        {
            // Edits the remark of the first checked sale line only; with nothing checked it
            // returns before any dialog opens.
            UserItem ui = GetSaleDetailCheckedItem();
            if (ui == null) return;


            // The dialog starts from the line's current item_demo, and the result is stored back
            // the same way as the order remark, with the same log and video message.
            FrmRemark form = new FrmRemark(ui.item_demo);

            if (form.ShowDialog() == DialogResult.OK)
            {
                if (string.IsNullOrEmpty(form.strReMark))
                {
                    ui.item_demo = string.Empty;
                }
                else
                {
                    ui.item_demo = form.strReMark;
                }

                #region 记录日志
                var log = new pos_log
                {
                    oper_type = LogType.InputRemark.ToStringEx(),
                    sheet_no = this.sheetNo,
                    oper_txt = "输入备注：" + form.strReMark,
                };
                BizLog.AddLog(log);

                #endregion
                SendMsgToVideo(LogType.InputRemark, string.Format("添加备注:{0}", form.strReMark));
            }
        }

        private void picReMark_Click(object sender, EventArgs e)
        {
            // isListen is cleared before the remark dialog opens.
            isListen = false;
            AddReMark();
        }

        private void lblUpdata_Click(object sender, EventArgs e)
        {
            // using disposes the dialog once it closes.
            using (FrmUnUpData frmUpData = new FrmUnUpData())
            {
                frmUpData.ShowDialog();
            }
        }

        /// <summary>
        /// 显示商品名称和录入金额展示
        /// </summary>
        private void lblTotal_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // ShowItemInfo runs on a thread-pool task so the UI thread doesn't wait for the
                // customer display; this catch only covers starting the task, and errors inside
                // are caught in ShowItemInfo.
                Task task = new Task(delegate
                    {
                        ShowItemInfo();
                    });
                task.Start();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMain), ex);
            }

        }
        private void ShowItemInfo()
        {
            try
            {
                // Holding obShowAd makes tasks from quick total changes update the display one at
                // a time; the finally block releases it even when building the list or showing it
                // throws.
                Monitor.Enter(obShowAd);
                // 广告或者实时更新展示；
                List<DisplayItemInfo> itemInfoList = GetItemLst();
                ShowDisplay.ShowDisplayItem(itemInfoList, uTotalAmt.sale_amt);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMain), ex);
            }
            finally
            {
                Monitor.Exit(obShowAd);
            }
        }

        #region 商户到期
        /// <summary>
        /// Warns when fewer than five whole days remain before the end date. TimeSpan.Days cuts
        /// toward zero and the message shows numDays + 1: 2 days 3 hours left gives 2 and shows 3,
        /// and 1.5 days past the end gives -1 and shows 0. An empty or unparseable date shows
        /// nothing.
        /// </summary>
        private void ShowMsg(string vaildDate)
        {
            if (!string.IsNullOrEmpty(vaildDate))
            {
                DateTime? dtEnd = vaildDate.ToString().ToDateTime();
                if (dtEnd != null)
                {
                    TimeSpan? days = dtEnd - DateTime.Now;
                    int numDays = days.Value.Days;
                    if (numDays < 5)
                    {
                        string msg = string.Format("您的企业账户[{0}]机构编号[{1}]离过期还有{2}天，请及时联系供应商续费！", SysPara.softid, SysPara.BranchNo, numDays + 1);
                        MessageBoxEx.Show(msg);
                    }
                }
            }
        }

        #endregion

        #region 更新检测
        /// <summary>
        /// 显示软件更新信息
        /// </summary>
        private void ShowUpInfo()
        {
            try
            {
                // The notes form opens only when a file named "upInfo" plus the local version plus
                // ".html" exists in the working folder, and only if the form is not already
                // disposed after construction.
                string ver = BizUpdateApp.BizGetLocalVer();
                if (File.Exists("upInfo" + ver + ".html"))
                {
                    FrmUpMsg frm = new FrmUpMsg(ver);
                    if (!frm.IsDisposed)
                    {
                        frm.ShowDialog();
                    }
                }
            }
            catch (Exception ex)
            {

                Log.WriteLog(typeof(FrmMain), ex);
            }
        }
        #endregion

        private void picHelp_Click(object sender, EventArgs e)
        {
            try
            {
                // A failure to start the help client is only logged; the user sees no message.
                Bw8Helper.StartBW8Client();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMain), ex);
            }

        }

        #region 小程序线上订单定时查询

        private void tmrGetXCXOrder_Tick(object sender, EventArgs e)
        {


            // Skipped while offline or while FrmNotificationXCX.ShowForm is set; the WinForms
            // timer raises ticks on the UI thread, so this handler and the dialog it opens share
            // that thread.
            if (SysPara.Net && !FrmNotificationXCX.ShowForm) //弹窗时不查询
            {
                try
                {
                    #region 线上小程序modify

                    if (string.IsNullOrWhiteSpace(XCXLastTime))
                    {
                        XCXLastTime = DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd HH:mm:ss");//第一次取时取前一天的数据
                    }

                    string sNowTime = DateTimeEx.GetNowLongDate;
                    // The query covers orders from XCXLastTime on for this branch, with
                    // getAll_flag "1".
                    Result result = bizSaleOrder.Select(new PosOrderParam() { branchNo = SysPara.BranchNo, beginDate = XCXLastTime, getAll_flag = "1" });
                    // The time mark moves forward only after a successful query, to the time the
                    // query started, so an order made while it ran is asked for again.
                    if (result.bResult)
                        XCXLastTime = sNowTime;
                    if (result.bResult && result.oResult != null)
                    {
                       // The raw result is turned back into its string form and parsed as JSON; an
                       // empty order list ends the tick with no sound and no dialog.
                       selectPosMasterOrderResult ORDERDESTAILS = JsonHelp.ToObject<selectPosMasterOrderResult>(result.oResult.ToStringEx());
                        if (ORDERDESTAILS != null && ORDERDESTAILS.pos_orderDetailList.Count > 0)
                        {
                            // With IsGetXCXOrder off, orders are still fetched and the time mark
                            // still advances, but nothing is shown.
                            if (SysPara.Instance.setupOpSet.IsGetXCXOrder)
                            {
                                try
                                {
                                    //小程序订单的语音提示为“您有未处理的小程序订单请及时处理”
                                    string voice = "您有未处理的小程序订单请及时处理";
                                    // The spoken text is fixed; SysVoice only has to be non-blank
                                    // for it to be spoken, together with IsOpenVoice.
                                    if (SysPara.Instance.setupOpSet.IsOpenVoice && !string.IsNullOrWhiteSpace(SysPara.Instance.setupOpSet.SysVoice))
                                        DoTTSSpeak(voice);
                                    Frm_RefreshXCXOrder(ORDERDESTAILS.pos_orderDetailList);//弹出提示
                                }
                                catch (Exception dex)
                                {
                                    // Errors in speech or the dialog are logged as debug here and
                                    // don't reach the outer catch.
                                    Log.WriteDebug("小程序订单弹窗提示异常：" + dex);
                                }
                            }
                        }
                    }

                    #endregion
                }
                catch (Exception ex)
                {
                    Log.WriteLog(typeof(FrmMain), ex);
                }
            }
        }

        /// <summary>
        /// 小程序线上订单弹窗提示
        /// </summary>
        /// <param name="orders"></param>
        void Frm_RefreshXCXOrder(List<pos_masterorderResult> orders)
        {
            // Only the first order of the list is shown; the dialog is modal and topmost, so the
            // tick handler waits until it closes.
            if (orders != null && orders.Any())
            {
                using (FrmNotificationXCX frmShopNotify = new FrmNotificationXCX(orders[0]))
                {
                    frmShopNotify.RefreshTmrXCX += Frm_RefreshTmrXCX;
                    frmShopNotify.StartPosition = FormStartPosition.Manual;
                    frmShopNotify.TopLevel = true;
                    frmShopNotify.TopMost = true;
                    frmShopNotify.ShowDialog();
                }

            }
        }


        /// <summary>
        /// A true flag stops the mini-program polling timer; false changes nothing.
        /// </summary>
        void Frm_RefreshTmrXCX(bool flag)
        {
            if (flag)
            {
                tmrGetXCXOrder.Stop();
            }
        }
        #endregion


        #region 微信商城模块订单定时查询

        private void tmrGetShopOrder_Tick(object sender, EventArgs e)
        {
            

            // Also skipped while orderDetail is set, besides the offline and open-dialog checks.
            if (SysPara.Net && !FrmNotification.ShowForm && orderDetail == null) //弹窗时不查询
            {
                try
                {
                    // The first tick starts at the current time, so unlike the mini-program poll
                    // it doesn't look back a day.
                    if (string.IsNullOrWhiteSpace(shopLastTime))
                        shopLastTime = DateTimeEx.GetNowLongDate;

                    // Asks for page 1 of at most 50 orders with status "0", no refunds and no
                    // order number, from shopLastTime to the end of today, using the first four
                    // characters of the branch number.
                    WshopMasterResult result = bizOrder.GetOrder(new WshopPosMasterParam() { beginDate = shopLastTime, endDate = DateTime.Now.ToString("yyyy-MM-dd 23:59:59"), branchNo = MILELOR.Cloud.POS.Model.SysPara.BranchNo.Substring(0, 4), softid = MILELOR.Cloud.POS.Model.SysPara.softid, indexPage = 1, pageSize = 50, orderStatus = "0", isRefund = false, orderNo = "" });
                    // The mark is taken after the call returns and moves whenever GetOrder
                    // returns; a throw skips it, so the same start time is asked for again on the
                    // next tick.
                    shopLastTime = DateTimeEx.GetNowLongDate;

                    // A positive pageSize is the sign that orders came back; the sound plays each
                    // such tick, while the dialog needs IsAutoShopNotify.
                    if (result.pageSize > 0)
                    {
                        BizTimeLoadInstance.Instance.PlayMediaSound();
                        if (BizTimeLoadInstance.Instance.setupSet.setupOpSet.IsAutoShopNotify)
                        {
                            try
                            {
                                Frm_RefreshShopOrder(result.appMasterLst);
                            }
                            catch (Exception dex)
                            {
                                Log.WriteDebug("微信商城弹窗提示异常：" + dex);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Log.WriteLog(typeof(FrmMain), ex);
                }
            }
        }

        /// <summary>
        /// 弹窗提示
        /// </summary>
        /// <param name="orders"></param>
        void Frm_RefreshShopOrder(List<wshop_t_order> orders)
        {
            if (orders != null && orders.Any())
            {
                // As with the mini-program orders, only the first order is shown, in a modal
                // topmost dialog.
                using (FrmNotification frmShopNotify = new FrmNotification(orders[0]))
                {
                    frmShopNotify.RefreshTmr += Frm_RefreshTmr;
                    frmShopNotify.StartPosition = FormStartPosition.Manual;
                    frmShopNotify.TopLevel = true;
                    frmShopNotify.TopMost = true;
                    frmShopNotify.ShowDialog();
                }

            }
        }


        /// <summary>
        /// A true flag turns off automatic dialogs in memory and stops the timer only when no sound
        /// path is set, so with a sound configured new orders still play the sound but open no
        /// dialog.
        /// </summary>
        void Frm_RefreshTmr(bool flag)
        {
            if (!flag)
            { return; }

            BizTimeLoadInstance.Instance.setupSet.setupOpSet.IsAutoShopNotify = false;
            if (string.IsNullOrWhiteSpace(BizTimeLoadInstance.Instance.setupSet.setupOpSet.SoundPath))
            {
                tmrGetShopOrder.Stop();
            }

        }
        #endregion



        private void setQueryType()
        {
            // A missing or unreadable Config.xml and a missing setupOpSet both fall back to new
            // defaults, so setupSet and setupOpSet are non-null afterwards.
            setupSet = Xml.LoadCoinfig<SetupSet>("Config.xml");
            if (setupSet == null)
                setupSet = new SetupSet();
            if (setupSet.setupOpSet == null)
                setupSet.setupOpSet = new SetupOpSet();
            // Only the exact Like string selects fuzzy search; any other stored value, including
            // an empty one, gives accurate search.
            if (setupSet.setupOpSet.queryType == QueryType.Like.ToStringEx())
            {
                queryType = QueryType.Like;
                this.btnQueryType.SetButtonText("模");
            }
            else
            {
                queryType = QueryType.Accurate;
                this.btnQueryType.SetButtonText("精");
            }
        }
        private void btnQueryType_Click(object sender, EventArgs e)
        {
            // When IsAllowChgSearchType is off the button does nothing and the config file is not
            // touched.
            if (!SysPara.Instance.setupOpSet.IsAllowChgSearchType)
            {
                return;
            }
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
            // setupSet is the object loaded by setQueryType, so its setupOpSet is non-null here;
            // the new mode is written back to Config.xml right away.
            if (setupSet != null)
            {
                setupSet.setupOpSet.queryType = queryType.ToStringEx();
                Xml.SaveConfig<SetupSet>(setupSet, "", "Config.xml");
            }
        }

        #region Grid函数

        //获取checkbox的控件
        private List<UserItem> GetSaleDetailCheckedItems()
        {
            // Only direct UserItem children of pnlSaleDetail are read, in the panel's control
            // order; the result is never null and may be empty.
            return pnlSaleDetail.Controls.OfType<UserItem>().Where(x => x.Checked).ToList();
        }

        /// <summary>
        /// Returns the first checked line and reports whether more than one is checked; with none
        /// it returns null and false.
        /// </summary>
        private UserItem GetSaleDetailCheckedItem(out bool isMoreThanOne)
        {
            isMoreThanOne = false;
            UserItem u = null;
            var userItems = GetSaleDetailCheckedItems();
            if (userItems?.Count > 1)
            {
                isMoreThanOne = true;
                u = userItems.FirstOrDefault(x => x.Checked);
            }
            else if (userItems?.Count == 1)
            {
                u = userItems.FirstOrDefault(x => x.Checked);
                isMoreThanOne = false;
            }
            return u;
        }

        /// <summary>
        /// Returns the first checked line in panel order, or null when nothing is checked.
        /// </summary>
        private UserItem GetSaleDetailCheckedItem()
        {
            UserItem u = null;
            var userItems = GetSaleDetailCheckedItems();
            u = userItems.FirstOrDefault(x => x.Checked);
            return u;
        }
        #endregion


        /// <summary>
        /// Switches checked sale lines between gift (price and amount zero) and priced, asking for
        /// each already zero-priced line whether to cancel its gift. The guards run before any line
        /// is changed: clothing batch limit, discount codes, the "AE" authorization and userId.
        /// </summary>
        private void btnGive_Click(object sender, EventArgs e)
        {
            //权限验证（防止误操作）
            string itemid = "";
            bool IsMoreThanOne = false;
            UserItem si = GetSaleDetailCheckedItem(out IsMoreThanOne);
            // Batch edits are refused only in clothing mode with IsBatChangePri on. The discount
            // code check looks at every checked line; the authorization uses the first one.
            if (IsMoreThanOne && SysPara.Trade == PosTrade.Clothing && SysPara.Instance.setupOpSet.IsBatChangePri)
            {
                MessageBoxEx.Show(this, "不支持批量修改数量");
                return;
            }
            // One checked line carrying a discount code blocks the whole action, before any
            // authorization is asked.
            UserItem zkItem = GetSaleDetailCheckedItems().FirstOrDefault(x => x.zk_barcode.ToStringEx(true) != "");
            if (zkItem != null)
            {
                MessageBoxEx.Show(this, "已使用折扣码【" + zkItem.zk_barcode + "】的商品不能赠送");
                return;
            }
            // With nothing checked, itemid stays empty and the authorization is still asked; the
            // loop then changes nothing.
            if (si != null)
            {
                itemid = si.itemInfo.item_id.ToStringEx();
            }

            bool flag = AuthOper.Authorized("AE", sheetNo, itemid);
            if (!flag)
            {
                return;
            }

            // A non-blank userId blocks gifting for the whole order, after authorization has
            // already passed.
            if (!string.IsNullOrWhiteSpace(userId))
            {
                MessageBoxEx.Show(this, "此单为【我店】订单，不允许赠送！");
                return;
            }
            #region 购物车与单价之前判断

            try
            {
                #region 此块控制页面显示

                foreach (var userItem in pnlSaleDetail.Controls.OfType<UserItem>())
                {
                    if (userItem.Checked)
                    {
                        // SpecType is cleared for every checked line before its branch is chosen,
                        // and SpecSheet too unless the item has specs; the cancel branch may set
                        // them again from the price lookup.
                        userItem.SpecType = "";
                        if (!userItem.itemInfo.haveSpec)
                        {
                            userItem.SpecSheet = "";
                        }

                        // A line counts as priced only when both price and amount are non-zero;
                        // otherwise it goes to the cancel prompt, so a line sold at price 0 is
                        // also offered a cancel.
                        if (userItem.sale_prc != decimal.Zero && userItem.sale_amt != decimal.Zero)
                        {
                            // A packaged line (itemcs_flag "1") ends the whole action here.
                            if (userItem.itemInfo.itemcs_flag == "1")
                            {
                                // Lines already changed earlier in this loop stay gifts, and are
                                // added into the total before returning.
                                MessageBoxEx.Show(this, "零售特价打包不允许赠送！");
                                StatisTotal();
                                return;
                            }
                            userItem.sale_prc = decimal.Zero;
                            userItem.sale_amt = decimal.Zero;
                            userItem.IsItemGive = true;
                            //手动赠送每一个的时候重置AuthOperId
                            if (!string.IsNullOrWhiteSpace(MILELOR.Cloud.POS.Pub.AuthOper.AuthOperId))
                            {
                                userItem.power_id = MILELOR.Cloud.POS.Pub.AuthOper.AuthOperId;
                                //已经赋值给ItemInfo了,然后赋值
                                MILELOR.Cloud.POS.Pub.AuthOper.AuthOperId = string.Empty;
                            }
                            #region 记录日志
                            var log = new pos_log
                            {
                                oper_type = LogType.GifItem.ToStringEx(),
                                sheet_no = this.sheetNo,
                                item_id = userItem.itemInfo.item_id,
                                oper_txt = "赠送商品，条码为：" + userItem.itemInfo.item_barcode,
                            };
                            BizLog.AddLog(log);

                            #endregion
                            SendMsgToVideo(LogType.GifItem, "赠送商品,货号:" + userItem.itemInfo.item_subno);
                        }
                        else
                        {
                            // Asked once per zero-priced checked line; answering No leaves that
                            // line as it is.
                            DialogResult dr = MessageBoxEx.Show(this, "是否取消赠送?", MessageBoxButtons.YesNo,
                                MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                            if (dr == DialogResult.Yes)
                            {
                                bi_item itemInfo = userItem.itemInfo;
                                userItem.IsItemGive = false;
                                // Item flag "03", and flag "01" with a zero master price, go back
                                // to org_prc times quantity; all other items are priced again
                                // through BizPrice.GetSalePrice.
                                if (itemInfo.item_flag != "03")
                                {
                                    if (itemInfo.item_flag == "01" && itemInfo.sale_prc == 0)
                                    {
                                        var prc = userItem.org_prc;
                                        userItem.sale_prc = prc;
                                        userItem.sale_amt = userItem.item_qty * prc; //有会员价的手输不取会员价，而是取原价[赠送导致的]
                                    }
                                    else
                                    {
                                        SalePriceRet priceRet = null;
                                        decimal wc = userItem.item_qty;
                                        decimal allPrice = 0;
                                        string roundType = BizSystem.GetValue(SysIds.IsMoneyRudPriceAmt);
                                        // saleqty from GetMSQty is used for the price lookup and
                                        // for the fallback amounts below, while wc, the line
                                        // quantity, is used for the normal amount.
                                        decimal saleqty = GetMSQty(userItem);
                                        priceRet = BizPrice.GetSalePrice(itemInfo, sheetNo, userItem.unit_type, vipType, isIntegral, saleqty, vipInfo);
                                        if (priceRet.Limit_Type == 1 && priceRet.Limit_Qty > 0 && itemInfo.haveSpec == false) //数量超规格数量后后的所有数量均为单规格的限量价
                                        {
                                            // Base price is used, multiplied by unit_factor for
                                            // unit type "B", and the sale type and sheet are
                                            // cleared; e.g. sale_prc 2.50 with unit_factor 12
                                            // gives 30.00.
                                            priceRet.Price = itemInfo.sale_prc;
                                            if (userItem.unit_type == "B")
                                            {
                                                priceRet.Price = itemInfo.sale_prc * itemInfo.unit_factor;
                                            }
                                            priceRet.SaleType = "";
                                            priceRet.SaleSheet_no = "";
                                        }

                                        // For packaged items IsTJDBOnlyShowMain decides whether
                                        // the price is per unit (times quantity) or is already the
                                        // whole amount.
                                        if (itemInfo.itemcs_flag == "1")
                                        {
                                            if (itemInfo.IsTJDBOnlyShowMain)
                                            {
                                                allPrice = priceRet.Price.Value * wc;
                                            }
                                            else
                                            {
                                                allPrice = priceRet.Price.Value;
                                            }

                                        }
                                        else
                                            allPrice = priceRet.Price.Value * wc;

                                        // The amount is first cut to two decimals; for round types
                                        // "2" and "12", GetPosdecimal adjusts it and the
                                        // difference goes to round_amt, e.g. 10.37 adjusted to
                                        // 10.30 stores 0.07. When nothing changes, round_amt keeps
                                        // its old value.
                                        allPrice = allPrice.ToStringAmtEx(2).ToDecimal();
                                        if (roundType == "2" || roundType == "12")
                                        {
                                            decimal decimalValue = BizPrice.GetPosdecimal(allPrice);
                                            decimalValue = decimalValue.ToStringAmtEx(2).ToDecimal();
                                            if (decimalValue != allPrice)
                                            {
                                                userItem.round_amt = allPrice - decimalValue;
                                            }
                                            allPrice = decimalValue;
                                        }

                                        //限制低于进价销售
                                        if (itemInfo.in_prc * wc > allPrice)
                                        {
                                            var IsAllowSellLessIn = BizSystem.GetValue(SysIds.lessinPrice);
                                            if (string.IsNullOrEmpty(IsAllowSellLessIn) || IsAllowSellLessIn == "0")
                                            {
                                                MessageBoxEx.Show("不能低于进价");
                                                priceRet.Price = itemInfo.sale_prc;
                                                allPrice = itemInfo.sale_prc * saleqty;
                                            }
                                            else
                                            {
                                                if (roundType == "2")
                                                {
                                                    DialogResult result = MessageBoxEx.Show(this, "低于进价销售,是否继续?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                                                    if (result == DialogResult.No)
                                                    {
                                                        priceRet.Price = itemInfo.sale_prc;
                                                        allPrice = itemInfo.sale_prc * saleqty;
                                                    }
                                                }
                                            }

                                        }
                                        // The price is formatted to two decimals, and the amount
                                        // goes through FormatPrice so that it matches the rounded
                                        // figure.
                                        userItem.sale_prc = priceRet.Price.Value.ToString("0.00").ToDecimal();
                                        userItem.sale_amt = BizCommon.FormatPrice(allPrice).ToDecimal(); //取四舍五入之后的【因为手动输入四舍五入之后需要同步金额】
                                        userItem.IsItemGive = false;
                                        // Sale type and sheet from the lookup are kept only when
                                        // non-blank; otherwise the values cleared at the top of
                                        // the loop stay.
                                        if (!string.IsNullOrWhiteSpace(priceRet.SaleType))
                                        {
                                            userItem.SpecType = priceRet.SaleType; //多规格时，取商品的规格方案（如果存在的话）
                                        }
                                        if (!string.IsNullOrWhiteSpace(priceRet.SaleSheet_no))
                                        {
                                            userItem.SpecSheet = priceRet.SaleSheet_no;
                                        }
                                    }
                                }
                                else
                                {
                                    var prc = userItem.org_prc;
                                    userItem.sale_prc = prc;
                                    userItem.sale_amt = userItem.item_qty * prc;
                                    userItem.IsItemGive = false;
                                }
                                // Cancelling a gift also clears the authorizing operator stored on
                                // the line.
                                userItem.power_id = string.Empty;

                                #region 记录日志
                                var log = new pos_log
                                {
                                    oper_type = LogType.GifItem.ToStringEx(),
                                    sheet_no = this.sheetNo,
                                    item_id = itemInfo.item_id,
                                    oper_txt = "取消赠送，条码为：" + itemInfo.item_barcode,
                                };
                                BizLog.AddLog(log);

                                #endregion
                                SendMsgToVideo(LogType.GifItem, "取消赠送,货号:" + userItem.itemInfo.item_subno);

                            }


                        }

                    }
                }

                // Totals are recomputed once after all checked lines are handled; an exception
                // jumps to the catch, which logs it and skips this call.
                StatisTotal(true);

                #endregion
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMain), ex);
            }

            #endregion
        }
    }
}
