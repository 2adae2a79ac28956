/*
 * Handles the main POS sales form's toolbar and window events. It covers paging and selection in
 * the sale-line panels by mouse wheel, held buttons or keys, and moving or resizing the window by
 * its title bar. It also covers remarks, gifting and ungifting checked sale lines, the query-mode
 * and printing toggles saved to Config.xml, a timer that polls online-shop orders, and the
 * practice-mode watermark. The handlers share form fields such as paneLineType, isListen, isLeft,
 * offset, setupSet, queryType and isprint. A paging button's MouseDown must set paneLineType
 * before it enables the timer, and its MouseUp stops the timer again.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Colund.POS.BLL;
using MILELOR.Utility;
using System.Threading.Tasks;

namespace MILELOR.Cloud.POS
{
    public partial class FrmMain : FrmBase
    {
        #region 工具栏按键
        #region 鼠标事件滚轮
        /// <summary>
        /// Sends wheel scrolling to whichever of three panels is under the pointer. The event point
        /// is relative to the form, so adding the form's Location turns it into a screen point.
        /// That point is then compared with each panel's display rectangle mapped to the screen.
        /// </summary>
        private void FrmMain_MouseWheel(object sender, MouseEventArgs e)
        {
            try
            {
                Point p = new Point(e.X, e.Y);
                PanelLine lineType = null;
                p.Offset(Location.X, Location.Y);

                // The panels are tested in order and the first one containing the point wins.
                // paneStyleTyle is 0 for the sale-line panels and 1 for penItemCls, while the
                // paging calls below always pass 0.
                if (pnlSubItemType.RectangleToScreen(pnlSubItemType.DisplayRectangle).Contains(p))
                {
                    lineType = pnlSubItemType;
                    paneStyleTyle = 0;
                }
                else if (pnlSaleDetail.RectangleToScreen(pnlSaleDetail.DisplayRectangle).Contains(p))
                {
                    lineType = pnlSaleDetail;
                    paneStyleTyle = 0;
                }
                else if (penItemCls.RectangleToScreen(penItemCls.DisplayRectangle).Contains(p))
                {
                    lineType = penItemCls;
                    paneStyleTyle = 1;
                }
                //横向销售商品，纵向商品分类，3个
                if (lineType != null)
                {
                    // A positive Delta (wheel rolled away from the user) shows the previous page.
                    // A negative or zero Delta shows the next page.
                    if (e.Delta > 0)
                    {
                        itemInfo.ShowUpPageLine(lineType, 0);
                    }
                    else
                    {
                        itemInfo.ShowNextPageLine(lineType, 0);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMain), ex);
            }
        }
        #endregion
        #region 上翻 下翻
        /// <summary>
        /// 上翻  下翻
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tmrPageNextUp_Tick(object sender, EventArgs e)
        {
            // Fires repeatedly while a paging button is held down, and pages pnlSaleDetail in the
            // direction stored in paneLineType. Any value other than "up" or "next" does nothing.
            if (paneLineType== "up")
            {
                itemInfo.ShowUpPageLine(pnlSaleDetail, 0);
            }
            else if (paneLineType== "next")
            {
                itemInfo.ShowNextPageLine(pnlSaleDetail, 0);
            }
        }

        private void btnPageUp_MouseDown(object sender, MouseEventArgs e)
        {
            // The direction is stored before the timer is enabled, so the first tick already pages
            // the right way. The first page change happens one timer interval after the press, not
            // at once.
            paneLineType= "up";
            tmrPageNextUp.Enabled = true;
        }

        private void btnPageUp_MouseUp(object sender, MouseEventArgs e)
        {
            // Releasing the button stops the repeat. The direction stays in paneLineType until the
            // next press.
            tmrPageNextUp.Enabled = false;
        }

        private void btnPageNext_MouseDown(object sender, MouseEventArgs e)
        {
            paneLineType = "next";
            tmrPageNextUp.Enabled = true;
        }

        private void btnPageNext_MouseUp(object sender, MouseEventArgs e)
        {
            tmrPageNextUp.Enabled = false;
        }
        #endregion

        /// <summary>
        /// 键盘上下翻选中商品
        /// </summary>
        /// <param name="type"></param>
        private void SelectItemUp(string type)
        {
            // Any type other than "up" moves the selection to the next line.
            if (type == "up")
            {
                bizItemInfo.SelectItemUp(pnlSaleDetail);
            }
            else
            {
                bizItemInfo.SelectItemNext(pnlSaleDetail);
            }
        }
        #region 界面状态
        /// <summary>
        /// 切换大小屏
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void picChangeWin_Click(object sender, EventArgs e)
        {
            // Switches between maximised and a strip as tall as the title bar. isListen is true
            // only while maximised, and the pay display panel is brought to the front or sent to
            // the back to match.
            if (WindowState == FormWindowState.Normal)
            {
                WindowState = FormWindowState.Maximized;
                picChangeWin.BackgroundImage = MILELOR.Cloud.POS.ResourcesEx.Properties.Resources.maximize;
                picChangeWin.Update();
                isListen = true;
                panlPayDisplay.BringToFront();
            }
            else
            {
                WindowState = FormWindowState.Normal;
                picChangeWin.BackgroundImage = MILELOR.Cloud.POS.ResourcesEx.Properties.Resources.revert;
                picChangeWin.Update();
                // On restore the form is sized to the full width of the monitor that contains it
                // and to pnlTitle's height, so only the title strip stays visible.
                this.Size = new Size(Screen.GetBounds(this).Width, pnlTitle.Height);
                isListen = false;
                panlPayDisplay.SendToBack();
            }
        }

        /// <summary>
        /// 移动窗体
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pnlTitle_MouseDown(object sender, MouseEventArgs e)
        {
            // Records the cursor's offset from the form's top-left corner at the moment of the
            // press. MouseMove subtracts it so the grabbed point stays under the cursor. Example:
            // form at (100,50) and press at screen (130,60) give offset (30,10); moving the cursor
            // to (200,90) puts the form at (170,80).
            if (MouseButtons.Left != e.Button) return;
            isLeft = true;
            Point cursorPos = this.PointToScreen(e.Location);
            offset = new Point(cursorPos.X - this.Left, cursorPos.Y - this.Top);
        }

        private void pnlTitle_MouseMove(object sender, MouseEventArgs e)
        {
            if (MouseButtons.Left != e.Button) return;
            if (isLeft)
            {
                Point cursorPos = Control.MousePosition;
                int x = cursorPos.X - offset.X;
                int y = cursorPos.Y - offset.Y;
                // The new position is clamped to zero or more on each axis, so the form cannot be
                // dragged past the screen origin. The right and bottom edges are not limited.
                x = x < 0 ? 0 : x;
                y = y < 0 ? 0 : y;
                this.Location = new Point(x, y);
            }
        }
        private void pnlTitle_MouseUp(object sender, MouseEventArgs e)
        {
            isLeft = false;
        }
        #endregion
        #region 打开管理后台
        private void lblDueDateUrl_Click(object sender, EventArgs e)
        {
            // Runs the window-state toggle before opening the web management page.
            // toolStripStatusLabel1 opens the same page without changing the window.
            picChangeWin_Click(sender, e);
            UtilityHandler.OpenWebMgr(SysPara.webSvrUrl);
        }

        private void toolStripStatusLabel1_Click(object sender, EventArgs e)
        {
            UtilityHandler.OpenWebMgr(SysPara.webSvrUrl);
        }
        #endregion
        #region 工具栏菜单事件

        /// <summary>
        /// 查看选中商品明细
        /// </summary>
        private void ShowItemDetail()
        {
            // Opens the detail view for every checked UserItem whose item_id is not 0 and whose
            // itemcs_flag is not "1". If several lines are checked, each one is opened in turn,
            // and the handler gets a null EventArgs.
            foreach (Control cur in pnlSaleDetail.Controls)
            {
                if (cur is UserItem)
                {
                    if (((UserItem)cur).Checked)
                    {
                        if (((UserItem)cur).itemInfo.item_id != 0 && ((UserItem)cur).itemInfo.itemcs_flag != "1") saleItem_DoubleClick((UserItem)cur, null);
                    }
                }
            }
        }

        /// <summary>
        /// 联网
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bntConNet_Click(object sender, EventArgs e)
        {
            // After a successful re-login, refreshes the title, operator name and network label
            // and hides the connect button. It then sets oldNet to offline and opens the data
            // download dialog.
            FrmReLogin frmRelogin = new FrmReLogin();
            DialogResult result = frmRelogin.ShowDialog();
            if (result == DialogResult.OK)
            {
                lblSoftName.Text = BLL.BizSysParam.GetValue(1009.ToStringEx()) + " ["
                    + BizBranchInfo.GetBranch_name(SysPara.BranchNo) + "]";
                this.lblOperId.Text = BizSysOper.GetSaleManName(SysPara.operId);
                this.lblNet.Text = "联网";
                this.bntConNet.Visible = false;
                oldNet = NetState.离线;
                dialogFrom(new FrmDownData(), true);
            }
        }
        /// <summary>
        /// 添加备注
        /// </summary>

        private void AddReMark()
        {
            // The dialog is pre-filled with the current remark. After OK, a null or empty result
            // is stored as string.Empty, so strReMark is never null here. The log and the video
            // text use the dialog's raw value.
            FrmRemark fr = new FrmRemark(this.strReMark);
            if (fr.ShowDialog() == DialogResult.OK)
            {
                //过滤备注信息
                if (string.IsNullOrEmpty(fr.strReMark))
                {
                    this.strReMark = string.Empty;
                }
                else
                {
                    this.strReMark = fr.strReMark;
                }
                BizLog.AddLog(new pos_log
                {
                    oper_type = ((int)OperType.备注).ToStringEx(),
                    sheet_no = this.sheetNo,
                    oper_txt = "输入备注：" + fr.strReMark
                });
                // The remark is sent to the video overlay only when video is enabled. It is
                // centred within 40 characters by PaddingCenter.
                if (SysPara.Instance.setupVideoSet.IsVideo)
                {
                    DJVideo dj = new DJVideo();
                    string pMsg = string.Format("添加备注:{0}", fr.strReMark);
                    pMsg = dj.PaddingCenter(pMsg, 40);
                    List<string> MsgList = new List<string>();
                    MsgList.Add(pMsg);
                    dj.SendVideoMsg(((int)OperType.备注).ToStringEx(), MsgList);
                }
            }
        }
        /// <summary>
        /// 备注
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void picReMark_Click(object sender, EventArgs e)
        {
            // Clears isListen before the remark dialog opens.
            isListen = false;
            AddReMark();

        }
        /// <summary>
        /// 弹出升级
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lblUpdata_Click(object sender, EventArgs e)
        {
            FrmUnUpData frm = new FrmUnUpData();
            frm.ShowDialog();
        }

        private void lblTotal_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Each change to the total starts a new background task that updates the customer
                // display. This try only covers creating and starting the task; errors inside
                // ShowItemInfo are caught there.
                new Task (() => {
                    ShowItemInfo();
                }).Start();


            }
            catch(Exception ex)
            {
                Log.WriteLog(typeof(FrmMain), ex);
            }
        }
        /// <summary>
        /// 显示客显
        /// </summary>
        private void ShowItemInfo()
        {
          
            try
            {
                // The lock on obShowAd serialises overlapping display updates from several tasks.
                // Exit is in finally, so the lock is released even when building the list or
                // sending it throws.
                System.Threading.Monitor.Enter(obShowAd);
                List<DisplayItemInfo> lst = GetItemLst();
                // Sends the current display lines together with uTotalAmt.sale_amt, both read on
                // the worker thread.
                ShowDisplay.ShowDisplayItem(lst, uTotalAmt.sale_amt);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMain), ex);
            }
            finally
            {
                System.Threading.Monitor.Exit(obShowAd);
            }
        }

        /// <summary>
        /// 执行更新提示
        /// </summary>
        /// <param name="vaildDate"></param>
        private void ShowMsg(string vaildDate)
        {
            // Warns when the converted expiry date is fewer than 5 whole days away. TimeSpan.Days
            // drops the fractional part and the message adds 1, so an expiry 3.5 days ahead gives
            // Days 3 and says 4 days. A date already past gives a negative Days, which also
            // triggers the warning. An empty string, or a conversion that returns null, shows
            // nothing.
            if (!string.IsNullOrEmpty(vaildDate))
            {
                string listDate = vaildDate;
                DateTime? endTime = null;
                endTime = listDate.ToDateTime(endTime);
                if (endTime != null)
                {
                    TimeSpan? ts = endTime - DateTime.Now;
                    if (ts.Value.Days < 5)
                    {
                        string MsStr = string.Format("您的企业账户[{0}]机构编号[{1}]离过期还有{2}天，请及时联系供应商续费！", SysPara.softid, SysPara.BranchNo, ts.Value.Days + 1);
                        MessageBoxEx.Show(MsStr, MessageBoxButtons.OK);
                    }
                }
            }
        }
        #endregion
        #region 窗体加载
        /// <summary>
        /// 处理更新后的提示信息
        /// </summary>
        private void ShowUpInfo()
        {
            try
            {
                // Looks for upInfo plus the local version plus .html as a relative path, which
                // resolves against the current working directory. For example, version 2.1 means
                // upInfo2.1.html. The dialog is shown only if the form is not already disposed
                // after construction.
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

        #region 收银端打开帮助共享
        /// <summary>
        /// 商管系统远程协助
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void picHelp_Click(object sender, EventArgs e)
        {
            try
            {
                // Starts the remote-assistance client. Any exception is logged and not rethrown.
                Bw8Helper.StartBW8Client();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMain), ex);
            }
        }


        private void tmrGetShopOrder_Tick(object sender, EventArgs e)
        {
            // Polls only when online, when no notification form is showing and when orderDetail is
            // null. On the first run shopLastTime is set to now, so orders before program start
            // are not requested. The query runs to the end of today, filtered by the first four
            // characters of BranchNo.
            if (SysPara.Net && !FrmNotification.ShowForm && orderDetail == null)
            {
                try
                {
                    //第一次载入
                    if (string.IsNullOrWhiteSpace(shopLastTime)) shopLastTime = DateTimeEx.GetNowLongDate;
                    var order = bizOrder.GetOrder(new WshopPosMasterParam
                    {
                        beginDate = shopLastTime,
                        endDate = DateTime.Now.ToString("yyyy-MM-dd 23:59:59"),
                        branchNo =SysPara .BranchNo .Substring (0,4),
                        softid = SysPara.softid,
                        indexPage = 1,
                        pageSize = 50,
                        orderStatus = "0",
                        isRefund = false,
                        orderNo = ""
                    });

                    // The window start moves to now only after GetOrder returns. If the call
                    // throws, shopLastTime is unchanged and the same window is asked for again on
                    // the next tick.
                    shopLastTime = DateTimeEx.GetNowLongDate;
                    // A positive pageSize counts as orders found. The sound always plays then, but
                    // the popup appears only when IsAutoShopNotify is on; a popup error is written
                    // as a debug message without stopping the poll.
                    if (order.pageSize > 0)
                    {
                        //播放音乐
                        BizTimeLoadInstance.Instance.PlayMediaSound();
                        if(BizTimeLoadInstance.Instance.setupSet.setupOpSet.IsAutoShopNotify)
                        {
                            try
                            {
                                //显示信息
                                Frm_RefreshShopOrder(order.appMasterLst);
                            }
                            catch(Exception ex)
                            {
                                Log.WriteDebug("微信商城弹窗提示异常：" + ex);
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

        private void Frm_RefreshShopOrder(List<wshop_t_order> orders)
        {
            if (orders != null && orders.Any())
            {
                // Shows only the first order in a modal, top-most notification. The form is
                // disposed by the using block once the dialog closes.
                using (FrmNotification frm = new FrmNotification(orders[0]))
                {
                    frm.RefreshTmr += Frm_RefreshTmr;
                    frm.StartPosition = FormStartPosition.Manual;
                    frm.TopLevel = true;
                    frm.TopMost = true;
                    frm.ShowDialog();
                }
            }
        }
        private void Frm_RefreshTmr(bool flag)
        {
            // A true flag turns off automatic popups in memory; this handler does not save it. It
            // stops the polling timer only when no SoundPath is set, so with a sound configured,
            // polling and the sound continue.
            if (flag)
            {
                BizTimeLoadInstance.Instance.setupSet.setupOpSet.IsAutoShopNotify = false;
                if (string.IsNullOrWhiteSpace(BizTimeLoadInstance.Instance.setupSet.setupOpSet.SoundPath))
                {
                    tmrGetShopOrder.Stop();
                }
            }
        }
        #endregion

        #endregion

        private void setQueryType()
        {
            // Reloads Config.xml and fills a missing root or operation section with defaults. Only
            // the exact string "Like" selects fuzzy matching ("模"). Anything else, including a
            // missing value, selects exact matching ("精").
            setupSet = Xml.LoadCoinfig<SetupSet>("Config.xml");
            if (this.setupSet == null) setupSet = new SetupSet();
            if (this.setupSet.setupOpSet == null) setupSet.setupOpSet = new SetupOpSet();
            string quertyType = setupSet.setupOpSet.queryType;
            if (quertyType== "Like")
            {
                queryType = Model.QueryType.Like_;
                btnQueryType.ButtonText = "模";
            }
            else
            {
                queryType = Model.QueryType.Equal;
                btnQueryType.ButtonText = "精";
            }
        }
        private void btnQueryType_Click(object sender, EventArgs e)
        {
            // Flips between exact and fuzzy matching and updates the button text. The whole
            // settings object is then written back to Config.xml. setupOpSet is assumed non-null,
            // as setQueryType ensures.
            switch (queryType)
            {
                case Model.QueryType.Equal:
                    btnQueryType.ButtonText = "模";
                    queryType = Model.QueryType.Like_;
                    break;
                case Model.QueryType.Like_:
                    btnQueryType.ButtonText = "精";
                    queryType = Model.QueryType.Equal;
                    break;
            }
            if (this.setupSet != null)
            {
                this.setupSet.setupOpSet.queryType = queryType.ToStringEx();
                Xml.SaveConfig(setupSet, "", "Config.xml");
            }
        }

        private void btnGive_Click(object sender, EventArgs e)
        {

            // Requires authorization code "AE" before any line is changed.
            bool AuthorizedFalag = AuthOper.Authorized("AE");
            if (AuthorizedFalag == false)
            {
                return;
            }
            try
            {
                // Works on each checked line. Promotion markers are cleared first. A line with
                // both price and amount nonzero becomes a gift at zero price. A line where either
                // is already zero is offered for cancelling the gift.
                foreach (Control cur in pnlSaleDetail.Controls)
                {
                    if (cur is UserItem)
                    {
                        if (((UserItem)cur).Checked)
                        {
                            ((UserItem)cur).SpecType = "";
                            ((UserItem)cur).SpecSheet = "";
                            if (((UserItem)cur).sale_prc != 0 && ((UserItem)cur).sale_amt != 0)
                            {
                                // A package line (itemcs_flag "1") stops the whole loop. Checked
                                // lines after it are left as they were.
                                if (((UserItem)cur).itemInfo.itemcs_flag == "1")
                                {
                                    // Lines changed earlier in this loop are added into the total
                                    // before returning.
                                    MessageBoxEx.Show(this, "零售特价打包不允许赠送！", "");
                                    StatisTotal();
                                    return;
                                }
                                else
                                {
                                    ((UserItem)cur).sale_prc = 0;
                                    ((UserItem)cur).sale_amt = 0;
                                }
                                BizLog.AddLog(new pos_log
                                {
                                    oper_type = ((int)OperType.赠送).ToStringEx(),
                                    sheet_no = this.sheetNo,
                                    item_id = ((UserItem)cur).itemInfo.item_id,
                                    oper_txt = "赠送商品，条码为：" + ((UserItem)cur).itemInfo.item_barcode
                                });
                                if (SysPara.Instance.setupVideoSet.IsVideo)
                                {
                                    DJVideo dj = new DJVideo();
                                    string pMsg = string.Format("赠送商品,货号:{0}", ((UserItem)cur).itemInfo.item_subno);
                                    pMsg = dj.PaddingCenter(pMsg, 40);
                                    List<string> MsgList = new List<string>();
                                    MsgList.Add(pMsg);
                                    dj.SendVideoMsg(((int)OperType.赠送).ToStringEx(), MsgList);
                                }
                            }
                            else
                            {
                                DialogResult result = MessageBoxEx.Show(this, "是否取消赠送?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                                if (result == DialogResult.Yes)
                                {
                                    MILELOR.Cloud.POS.Model.bi_item pItem = ((UserItem)cur).itemInfo;
                                    // Lines whose item_flag is not "03" are repriced through
                                    // BizPrice.GetSalePrice with the current VIP settings. A
                                    // package line takes the returned price as its total; other
                                    // lines multiply it by quantity. Example: qty 3 at 2.50 gives
                                    // 7.50.
                                    if (pItem.item_flag != "03")
                                    {
                                        SalePriceRet sPrice = null;
                                        decimal priceAmt = 0;
                                        decimal reautAmt = 0;
                                        string priceType = BizSystem.GetValue("IsMoneyRudPriceAmt", false);
                                        sPrice = BizPrice.GetSalePrice(pItem, ((UserItem)cur).unit_type, vipType, isIntegral, 0, vipInfo, 0);
                                        priceAmt = ((UserItem)cur).item_qty;
                                        if (pItem.itemcs_flag == "1")
                                            reautAmt = sPrice.Price.Value;
                                        else
                                            reautAmt = sPrice.Price.Value * priceAmt;
                                        //是否金额交易整除计算 2为直接相减
                                        if (priceType == "2")
                                        {
                                            // With IsMoneyRudPriceAmt set to "2", the amount is
                                            // replaced by GetPosdecimal's result and the
                                            // difference goes into round_amt. For example, if 7.35
                                            // became 7.30, round_amt would be 0.05. round_amt is
                                            // written only when the two amounts differ.
                                            decimal fPrice = BizPrice.GetPosdecimal(reautAmt);
                                            if (fPrice != reautAmt)
                                            {
                                                ((UserItem)cur).round_amt = reautAmt - fPrice;
                                            }
                                            reautAmt = fPrice;
                                        }
                                        ((UserItem)cur).sale_prc = sPrice.Price.Value.ToString("0.00").ToDecimal();
                                        ((UserItem)cur).sale_amt = BizCommon.FormatPrice(reautAmt).ToDecimal();
                                        //设置促销标识的信息.
                                        if (!string.IsNullOrWhiteSpace(sPrice.SaleType))
                                        {
                                            ((UserItem)cur).SpecType = sPrice.SaleType;
                                        }
                                        // Promotion type and sheet number are restored only when
                                        // the price lookup returns non-blank values, since both
                                        // were cleared above.
                                        if (!string.IsNullOrWhiteSpace(sPrice.SaleSheet_no))
                                        {
                                            ((UserItem)cur).SpecSheet = sPrice.SaleSheet_no;
                                        }

                                    }
                                    else
                                    {
                                        // Lines with item_flag "03" skip the price lookup. They
                                        // get back org_prc as their price and org_prc times
                                        // quantity as their amount.
                                        decimal price = ((UserItem)cur).org_prc;
                                        ((UserItem)cur).sale_prc = price;
                                        ((UserItem)cur).sale_amt = ((UserItem)cur).item_qty * price;
                                    }
                                    // Each cancelled gift is logged under the gift operation type,
                                    // with a text that marks it as a cancellation.
                                    BizLog.AddLog(new pos_log
                                    {
                                        oper_type = ((int)OperType.赠送).ToStringEx(),
                                        sheet_no = this.sheetNo,
                                        item_id = pItem.item_id,
                                        oper_txt = "取消赠送，条码为：" + pItem.item_barcode
                                    });
                                    if (SysPara.Instance.setupVideoSet.IsVideo)
                                    {
                                        DJVideo dj = new DJVideo();
                                        string pMsg = string.Format("取消赠送,货号:{0}", ((UserItem)cur).itemInfo.item_subno);
                                        pMsg = dj.PaddingCenter(pMsg, 40);
                                        List<string> MsgList = new List<string>();
                                        MsgList.Add(pMsg);
                                        dj.SendVideoMsg(((int)OperType.赠送).ToStringEx(), MsgList);
                                    }
                                }
                            }
                        }

                    }
                }
                // Totals are recalculated once, after every checked line has been handled.
                StatisTotal();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMain), ex);
            }
        }

        #region 开钱箱
        /// <summary>
        /// 开钱箱
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lblOpenMgr_Click(object sender, EventArgs e)
        {
            // Opens the cash-drawer child form through ShowMoreFrm.
            ShowMoreFrm(ChildrenFrm.OpenMgr);
        }

        #endregion

        /// <summary>
        /// 销售区域加练习status
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pnlSaleDetail_Paint(object sender, PaintEventArgs e)
        {
            // Draws the practice-cashier watermark only in practice mode. The text is centred
            // horizontally, with its top at Height minus the text height. The outline is drawn 2
            // pixels higher and has the text's measured size. The pen, brush and font are disposed
            // after drawing.
            if (SysPara .IsExercisePay )
            {
                string text = "练习收银";
                Font font = new Font("宋体", 23);
                Graphics g = e.Graphics;
                float fontWidth = g.MeasureString(text, font).Width;//文字占用的宽
                float fontHeight = g.MeasureString(text, font).Height;//文字占用的高
                SolidBrush brush = new SolidBrush(Color.FromArgb(50, 50, 50));
                Pen p = new Pen(brush, 1);//设置画笔
                g.DrawRectangle(p, new Rectangle(((pnlSaleDetail.Width - fontWidth) / 2).ToIntEx(),
                   (pnlSaleDetail.Height - fontHeight - 2).ToIntEx(), fontWidth.ToIntEx(), fontHeight.ToIntEx()));
                g.DrawString(text, font, brush,
                    new PointF((pnlSaleDetail.Width - fontWidth) / 2, pnlSaleDetail.Height - fontHeight));//设置文字在控件的坐标                 
                p.Dispose();
                brush.Dispose();
                font.Dispose();
            }
        }

        #region 打印机

        /// <summary>
        /// 点击打印小灯切换
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void picIsPrint_Click(object sender, EventArgs e)
        {
            // Asks for confirmation before switching printing off or on. Answering No leaves the
            // flag, the icon and the config file unchanged.
            if (isprint)
            {
                DialogResult result = MessageBoxEx.Show(this,"是否确定关闭打印！", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                if (result == DialogResult.No)
                {
                    return;
                }
                this.isprint = false;
                picIsPrint.BackgroundImage = MILELOR.Cloud.POS.ResourcesEx.Properties.Resources.noprint1;
                
            }
            else
            {
                DialogResult result = MessageBoxEx.Show(this,"是否确定开启打印！", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                if (result == DialogResult.No)
                {
                    return;
                }
                this.isprint = true;
                picIsPrint.BackgroundImage = MILELOR.Cloud.POS.ResourcesEx.Properties.Resources.print;
            }
            try
            {
                // Config.xml is reloaded before saving, so the file keeps its stored values for
                // other settings while IsPrint is updated. The in-memory setupSet is replaced by
                // the reloaded copy.
                setupSet = Xml.LoadCoinfig<SetupSet>("Config.xml");
                if (this.setupSet == null) setupSet = new SetupSet();
                if (this.setupSet.setupPrintSet == null) setupSet.setupPrintSet = new SetupPrintSet();
                if (this.setupSet != null)
                {
                    this.setupSet.setupPrintSet.IsPrint = isprint;
                    Xml.SaveConfig(setupSet, "", "Config.xml");
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMain), ex);
            }


        }
        #endregion

        #region 会员积分兑换券快捷按钮
        /// <summary>
        /// 积分兑换券快捷按钮
        /// </summary>
        private void btnToken_Click(object sender, EventArgs e)
        {
            // The exchange form is created and isListen is cleared before authorization "AY" is
            // checked. On a failed check, the using block still disposes the unused form.
            using (FrmGiftToken frmGiftToken = new FrmGiftToken())
            {
                this.isListen = false;
                bool Authorized = AuthOper.Authorized("AY");
                if (Authorized == false)
                {
                    return;
                }
                frmGiftToken.ShowDialog();
            }
        }
    }
    #endregion
}
