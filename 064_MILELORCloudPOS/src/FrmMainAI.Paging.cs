/*
 * Event handlers and helpers for the main sales form: paging through item, class, subclass and
 * sale-detail panels; two endless loops that watch server reachability; window moving and
 * resizing; remarks; polling for mini-program and shop orders. Page handlers move shared counters
 * (indexPage, AIindexPage, clsIndex, clsSubIndex), clamp them at 1, rebind a panel, and rely on
 * the *PageSize callbacks to disable buttons at the ends. TestNet keeps SysPara.Net, SysPara.Key
 * and oldNet in step, logging in again and starting uploads on reconnection. Both loops update
 * controls from outside the UI thread through Invoke.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using MILELOR.Utility;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.BLL;
using System.Threading;
using MILELOR.Cloud.POS.ControlEx;
using System.Configuration;
using MILELOR.Cloud.POS.Device;
using System.IO;
using MILELOR.Cloud.POS.Transfer;

using System.Linq;
using System.Threading.Tasks;
using MILELOR.Tools;

namespace MILELOR.Cloud.POS
{
    public partial class FrmMainAI : FrmBase
    {
        #region pagedown or pageup click
        /// <summary>
        /// A single click pages the sale-detail panel once; holding the button down pages
        /// repeatedly through tmrPageNextUp.
        /// </summary>
        private void btnPageUp_Click(object sender, EventArgs e)
        {
            itemInfo.ShowUpPageLine(pnlSaleDetail); //往上翻页
        }

        /// <summary>
        /// 更新子类菜单分类按钮
        /// </summary>
        /// <param name="pageSize"></param>
        public void itemCls_ItemSubClsPageSize(int pageSize)
        {
            // With one page both buttons are disabled. Example with pageSize 3: index 1 enables
            // only Next, index 2 enables both, index 3 enables only Up.
            if (pageSize == 1)
            {
                btnSubItemUpPage.Enabled = false;
                btnSubItemNextPage.Enabled = false;
            }
            else//最后一页
                if (clsSubIndex == pageSize)
                {
                    btnSubItemUpPage.Enabled = true;
                    btnSubItemNextPage.Enabled = false;
                }
                else
                {
                    // Up is only ever disabled on page 1, and Next is only disabled on the last
                    // page; otherwise both follow the index.
                    if (clsSubIndex == 1)
                    {
                        btnSubItemUpPage.Enabled = false;
                    }
                    //判断是不是第一页
                    if (clsSubIndex > 1)
                    {
                        btnSubItemUpPage.Enabled = true;
                    }
                    //判断是不是中间页
                    if (clsSubIndex < pageSize)
                    {
                        btnSubItemNextPage.Enabled = true;
                    }

                }
        }


        /// <summary>
        /// The Up and Next subclass buttons share this handler and are told apart by their Tag,
        /// "pre" meaning back.
        /// </summary>
        private void btnSubItemUpPage_Click(object sender, EventArgs e)
        {
            string sValue = string.Empty;
            if (Utils.ToStringEx(((Bntex)(sender)).Tag) == "pre")
            {
                clsSubIndex--;

            }
            else
            { clsSubIndex++; }

            // Only the lower end is clamped here; the Next button's Enabled state from
            // itemCls_ItemSubClsPageSize is what keeps the index from passing the last page.
            if (clsSubIndex <= 0)
            { clsSubIndex = 1; }
            // Subclasses are fetched for the class button that is currently checked; with none
            // checked the parent number stays empty.
            BtnState btnState = GetCheckedItem();
            if (btnState != null)
            {
                sValue = Utils.ToStringEx(btnState.Tag);
            }
            GetItemSubClsInfo(new bi_clsparam { pageIndex = clsSubIndex, parentNo = sValue });
        }


        #endregion

        /// <summary>
        /// 设置标签数据
        /// </summary>
        /// <param name="lbl">标签</param>
        /// <param name="msg">消息</param>
        private void SetLabelTxt(Label lbl, string msg)
        {
           
            // Invoke is synchronous, so the recursive call runs on the label's own thread, where
            // InvokeRequired is false and the text is set directly.
            if (lbl.InvokeRequired)
            {
                lbl.Invoke(new ThreadStart(() =>
                {
                    SetLabelTxt(lbl, msg);

                }));
            }
            else
            {
                lbl.Text = msg;
            }
        }
        /// <summary>
        /// 商城服务器连通性检测
        /// </summary>
        /// <returns></returns>
        private bool TestBussNet()
        {
            // The main server is tried first; the three backup addresses are decrypted from app
            // settings and tested only when that fails.
            bool bnetUrl = PosProxy.TestNetMain();
            if (!bnetUrl)
            {
                string service2 = EncryptUtil.Decrypt(ConfigurationManager.AppSettings["Service2"]);
                string service3 = EncryptUtil.Decrypt(ConfigurationManager.AppSettings["Service3"]);
                string service4 = EncryptUtil.Decrypt(ConfigurationManager.AppSettings["Service4"]);
                bnetUrl = BizCommon.TestNetMain(service2, service3,service4);


            }
            return bnetUrl;
        }
        //检查是否联网
        private void TestNet()
        {
            // The loop never returns, so this method has to run on its own thread; one UserInfo is
            // reused for every login attempt.
            BizSysOper bsysoper = new BizSysOper();
            UserInfo user = new UserInfo();
            string isPing = BizSystem.GetValue(SysIds.IsPingNet, false);  //是否进行ping操作 
            int counter = 0; //计数器
            while (true)
            {
                try
                {
                    bool isnet = false;
                    if (isPing == "1") //如果配置ping的话
                    {
                        // The counter reaches 101 once per cycle: about 100 passes use a cheap
                        // ping to svrAddr, then one pass runs the full server check before the
                        // counter drops back to 1.
                        if (counter > 100)
                        {
                            isnet = TestBussNet(); //检查主备URL 连接性
                        }
                        else
                        isnet = BizCommon.NetPing(SysPara.svrAddr);
                    }
                    else
                    {
                        isnet = TestBussNet();
                    }




                    // Reachability results are ignored while SysPara.LostNet is true, but the
                    // offline state in the else branch still applies.
                    if (isnet)
                    {
                        if (!SysPara.LostNet)
                        {
                            //1 当前断网,连接网络成功
                            //2 启动的时候无法连接网络，启动连接网络成功
                            if (string.IsNullOrEmpty(SysPara.Key))
                            {
                                // oldNet is NetLogin after a failed login, so this skips retrying
                                // until the network has dropped (NetOff) or the reconnect dialog
                                // has set it.
                                if (oldNet != NetState.NetLogin) //此处判断防止一断网，一连接就进行登录，导致机器资源占用变大的问题
                                {
                                    user.iSoftid = SysPara.softid;
                                    user.sIsfast = "0";//快速登录标志
                                    user.sUserId = SysPara.operId;
                                    user.sUserPwd = SysPara.Pwd;

                                    SetLabelTxt(lblNet, "正在登录...");
                                    var logRslt = bsysoper.LoginSvr(user);

                                    if (logRslt.bResult)
                                    {
                                        // Net and Key are set before UpdateData so the upload runs
                                        // with the new session.
                                        SysPara.Net = true;
                                        SysPara.Key = logRslt.sKey;

                                        SetLabelTxt(lblNet, "联网");
                                        // Uploads start only when coming back from NetOff, not on
                                        // the first successful login at startup, when oldNet has
                                        // another value.
                                        if (oldNet == NetState.NetOff) //当从断网恢复联网的时候去做上传操作
                                            UpdateData();
                                        oldNet = NetState.NetOk;
                                    }
                                    else
                                    {
                                        //防止上传订单时导致强制重新登录
                                        SetLabelTxt(lblNet, "联网,未登录");
                                        SysPara.Net = false;
                                        // This toggles rather than sets the reconnect button's
                                        // visibility, so it pairs with the toggle on the next
                                        // NetOff after NetLogin.
                                        ShowHideBntConNet(); //显示重连接按钮
                                        oldNet = NetState.NetLogin;
                                    }

                                }

                            }
                            else //已经登录过
                            {
                                // With a session already held, any change from a non-NetOk state,
                                // including NetLogin, starts an upload; repeated NetOk passes do
                                // nothing.
                                SysPara.Net = true;

                                SetLabelTxt(lblNet, "联网");
                                if (oldNet != NetState.NetOk) //当从断网恢复联网的时候去做上传操作
                                    UpdateData();
                                oldNet = NetState.NetOk;
                            }
                        }
                    }
                    else
                    {
                        //联网，网络开始出现问题
                        SysPara.Net = false;
                        SetLabelTxt(lblNet, "断网");
                        // Toggling here after NetLogin hides the reconnect button that the failed
                        // login showed.
                        if (oldNet == NetState.NetLogin) //连接上网络后，连接商城服务器出现异常，则重新显示登录按钮
                            ShowHideBntConNet();
                        oldNet = NetState.NetOff;
                    }
                    //弹出未上传记录数
                    int notUpTotal = bizSale.GetNotUpload();

                    // The pending-upload count is refreshed on every pass, online or not; negative
                    // counts leave the label as it is.
                    if (notUpTotal >= 0)
                    {
                        //查询本地销售数据 
                        if (notUpTotal != Utils.ToIntEx(lblUpdata.Text))
                        {
                            // The label is written only when the count differs from its current
                            // text, which saves a cross-thread Invoke on most passes.
                            if (lblUpdata.InvokeRequired)
                                lblUpdata.Invoke(new ThreadStart(() =>
                                {
                                    try
                                    {
                                        lblUpdata.Text = Utils.ToStringEx(notUpTotal);
                                    }
                                    catch { }
                                }));
                            else
                                lblUpdata.Text = Utils.ToStringEx(notUpTotal);
                        }
                    }



                }
                catch (Exception error)
                {
                    // Any exception is logged and the loop goes on, so one failed check never
                    // stops the monitoring.
                    Log.WriteLog(typeof(FrmMainAI), error);
                }
                // Each pass waits one second, so the full server check runs about every 101
                // seconds.
                Thread.Sleep(1000);
                if (counter > 100)
                {
                    counter = 0; //计数器
                }
                counter++;
            }

        }





        /// <summary>
        /// Same scheme as TestNet for the member server, with a 51-pass cycle: pings to vipAddr,
        /// then a full check via PosProxy.
        /// </summary>
        private void TestVipNet()
        {
            string isPing = BizSystem.GetValue(SysIds.IsPingNet, false);  //是否进行ping操作 
            int counter = 0; //计数器
            while (true)
            {
                try
                {
                    bool isnet = false;
                    if (isPing == "1") //如果配置ping的话
                    { 
                        if (counter > 50)
                        {
                            isnet = PosProxy.TestVipNetMain();
                        }
                        else
                            isnet = BizCommon.NetPing(SysPara.vipAddr);


                    }
                    else
                    {
                        isnet = PosProxy.TestVipNetMain();
                    }

                    // Only the flag is updated, with no labels or login; after an exception the
                    // previous value is kept.
                    SysPara.VipNet = isnet;



                }
                catch (Exception error)
                {
                    Log.WriteLog(typeof(FrmMainAI), error);
                }
                Thread.Sleep(1000);
                if (counter > 50)
                {
                    counter = 0; //计数器
                }
                counter++;
            }
        }

        //显示隐藏重新连接网络登录按钮
        private void ShowHideBntConNet()
        {
            // Invoke on the form lets the background monitoring loop change the button's
            // visibility safely.
            Invoke(new ThreadStart(() =>
            {
                bntConNet.Visible = !bntConNet.Visible;

            }));

        }
        //更新数据
        private void UpdateData()
        {
            try
            {
                // The page-update thread starts only if the UpInfo enum has at least one name.
                int t = Enum.GetNames(typeof(UpInfo)).Length;

                if (t > 0) //判断是否有需要更新的界面数据
                {
                    Thread upDataThread = new Thread(BizUpdata.Instance.UpdatePage);

                    //指定线程为后台线程，主线程退出，后台线程自动结束运行，不需要调用Thread.Abort()方法。
                    upDataThread.IsBackground = true;
                    upDataThread.Start();
                }
            }
            catch (Exception error)
            {
                Log.WriteLog(typeof(FrmMainAI), error);
            }
        }
        //-----------------翻页-------------------
        private void itemInfo_PrePage(object sender, EventArgs e)
        {
            // indexPage is form state shared with itemInfo_NextPage, so both directions move the
            // same counter.
            bool isSearch = false;

            indexPage--;
            if (indexPage <= 0)
                indexPage = 1;
            itemParam.pageIndex = indexPage;
            // A non-empty search key means the paging is over search results; pageSize_old, when
            // set, is restored so search pages keep the size they were opened with.
            if (!string.IsNullOrEmpty(itemParam.sechkey))
            {
                isSearch = true;
                if (itemParam.pageSize_old != 0)
                {
                    itemParam.pageSize = itemParam.pageSize_old;
                }

            }

            itemInfo.BindItemData(pnlItemDetail, itemParam, decimal.Zero, decimal.Zero, "", false, isSearch);
            // scanBarcode is cleared after each page change so that a partial scan is not applied
            // to the new page.
            scanBarcode = string.Empty;

        }


        private void AIitemInfo_PrePage(object sender, EventArgs e)
        {
            // The AI item panel has its own counter, clamped at 1 only; the upper end is left to
            // BindAIItemData.
            AIindexPage--;
            if (AIindexPage <= 0)
                AIindexPage = 1;
            
            bizItemInfo.BindAIItemData(pnlAIItemDetail,AIindexPage);
           
        }


        private void AIitemInfo_NextPage(object sender, EventArgs e)
        {
            AIindexPage++;
            bizItemInfo.BindAIItemData(pnlAIItemDetail, AIindexPage);
        }


        private void itemInfo_NextPage(object sender, EventArgs e)
        {
            bool isSearch = false;

            // No upper clamp is applied here; the page past the end is left to BindItemData.
            indexPage++;
            itemParam.pageIndex = indexPage;
            if (!string.IsNullOrEmpty(itemParam.sechkey))
            {
                isSearch = true; //查询时进入
                if (itemParam.pageSize_old != 0)
                {
                    itemParam.pageSize = itemParam.pageSize_old;
                }
            }

            itemInfo.BindItemData(pnlItemDetail, itemParam, decimal.Zero, decimal.Zero, "", false, isSearch);
            scanBarcode = string.Empty;

        }
        /// <summary>
        /// 检测是否为更换查询的参数
        /// </summary>
        /// <param name="param">新商品查询参数</param>
        /// <returns>真假</returns>
        private bool isChangeQuerParam(bi_itemparam param)
        {
            // Returns true only when both the class and the search key equal those in itemParam,
            // and false if either differs.
            if (itemParam.itemCls != param.itemCls)
            { return false; }
            else
                if (itemParam.sechkey != param.sechkey)
                {
                    return false;
                }
            return true;


        }
        #region 品类切换翻页 和 子类切换翻页
        /// <summary>
        /// The Up and Next class buttons both route to UpNextClsPage, with the Tag choosing the
        /// direction.
        /// </summary>
        private void btnClsNext_Click(object sender, EventArgs e)
        {
            UpNextClsPage(Utils.ToStringEx(((Bntex)(sender)).Tag));
        }

        private void btnClsPre_Click(object sender, EventArgs e)
        {
            UpNextClsPage(Utils.ToStringEx(((Bntex)(sender)).Tag));

        }

        private void UpNextClsPage(string btntext)
        {
            string sValue = string.Empty;
            // The subclass page resets to 1 because a new class page means a different parent
            // class.
            clsSubIndex = 1; //点击类方法时更新参数为1
            if (btntext == "pre")
                clsIndex--;
            else
                clsIndex++;

            if (clsIndex <= 0)
            {
                clsIndex = 1;
            }
            // Top-level classes are bound with parentNo "0"; the checked button is read only after
            // this rebind, and its Tag becomes the parent for the subclass query.
            itemCls.BindItemCls(penItemCls, new bi_clsparam { parentNo = "0", pageIndex = clsIndex });
            //点击分类菜单后会去查询子菜单
            BtnState btnState = GetCheckedItem();
            if (btnState != null)
            {
                sValue = Utils.ToStringEx(btnState.Tag);
            }
            GetItemSubClsInfo(new bi_clsparam { pageIndex = clsSubIndex, parentNo = sValue });

        }

        /// <summary>
        /// 更新分类菜单按钮
        /// </summary>
        /// <param name="pageSize"></param>
        private void itemCls_ItemClsPageSize(int pageSize)
        {
            // Mirrors itemCls_ItemSubClsPageSize for the class buttons, driven by clsIndex.
            if (pageSize == 1)
            {
                btnClsPre.Enabled = false;
                btnClsNext.Enabled = false;
            }
            else//最后一页
                if (clsIndex == pageSize)
                {
                    btnClsNext.Enabled = false;
                    btnClsPre.Enabled = true;
                }
                else
                {
                    //判断是不是第一页
                    if (clsIndex == 1)
                    {
                        btnClsPre.Enabled = false;
                    }
                    //判断是不是第一页
                    if (clsIndex > 1)
                    {
                        btnClsPre.Enabled = true;
                    }
                    //判断是不是中间页
                    if (clsIndex < pageSize)
                    {
                        btnClsNext.Enabled = true;
                    }

                }
        }
        #endregion

        #region 退出、重新登陆、更换页面格局

        #region 关闭程序功能
        private void picClose_Click(object sender, EventArgs e)
        {
            // Closing is refused while isSale() reports a sale in progress, so an open receipt is
            // never lost by quitting.
            if (!isSale())
                Close(); //关闭程序
            else
                MessageBoxEx.Show(this, "请结算完之后再退出软件！", "",false);

        }
        #endregion


        #endregion

        /// <summary>
        /// 滚动鼠标进行翻页
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">鼠标事件参数</param>
        private void FrmMain_MouseWheel(object sender, MouseEventArgs e)
        {
            try
            {
                // The event's client coordinates are shifted by the form's Location to compare
                // them with the screen rectangles of the panels.
                Point point = new Point(e.X, e.Y);
                PanelLine pl = null;
                point.Offset(Location.X, Location.Y);//矫正当前坐标

                // 子类菜单区
                if (pnlSubItemType.RectangleToScreen(pnlSubItemType.DisplayRectangle).Contains(point))
                {
                    pl = pnlSubItemType;
                    paneStyleTyle = 0;
                }
                // 明细数据区
                else if (pnlSaleDetail.RectangleToScreen(pnlSaleDetail.DisplayRectangle).Contains(point))
                {
                    pl = pnlSaleDetail;
                    paneStyleTyle = 0;
                }
                // 分类数据区
                else if (penItemCls.RectangleToScreen(penItemCls.DisplayRectangle).Contains(point))
                {
                    pl = penItemCls;
                    paneStyleTyle = 1;
                }

                if (pl != null)
                {
                    // A positive Delta (wheel rolled away from the user) pages up; zero or
                    // negative pages down.
                    if (e.Delta > 0)
                    {
                        itemInfo.ShowUpPageLine(pl);
                    }
                    else
                    {
                        itemInfo.ShowNextPageLine(pl);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainAI), ex);
            }
        }

        /// <summary>
        /// 计时器上下翻页
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">事件参数</param>
        private void tmrPageNextUp_Tick(object sender, EventArgs e)
        {
            // paneLineType is set by the MouseDown handlers; any other value makes a tick do
            // nothing.
            if (paneLineType == "up")
            {
                itemInfo.ShowUpPageLine(pnlSaleDetail); //往上翻页
            }
            else if (paneLineType == "next")
            {
                itemInfo.ShowNextPageLine(pnlSaleDetail); //往下翻页 
            }
        }

        /// <summary>
        /// Pressing starts the repeat timer and releasing stops it, so paging repeats for as long
        /// as the button is held.
        /// </summary>
        private void btnPageUp_MouseDown(object sender, MouseEventArgs e)
        {
            paneLineType = "up";
            tmrPageNextUp.Enabled = true;
        }

        private void btnPageUp_MouseUp(object sender, MouseEventArgs e)
        {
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

        /// <summary>
        /// 选择上 或者 下一行数据
        /// </summary>
        /// <param name="type">up:上一行 其他:下一行数据</param>
        private void SelectItemUp(string type)
        {
            // Any value other than "up" selects the next line.
            if (type == "up")
            {
                bizItemInfo.SelectItemUpNew(pnlSaleDetail);
            }
            else
            {
                bizItemInfo.SelectItemNextNew(pnlSaleDetail);
            }
        }

        #region 最大或恢复当前窗体
        /// <summary>
        /// 改变窗口的大小显示
        /// </summary> 
        private void picChangeWin_Click(object sender, EventArgs e)
        {
            //判断是否操作权限
            if (SysPara.Trade == PosTrade.pstInput && SysPara.operId != "1001")
            {
                // While entering a trade, operators other than "1001" need "BP" authorization
                // before the window can change size.
                bool bauth = false;
                bauth = Pub.AuthOper.Authorized("BP");
                if (!bauth)
                {
                    return;
                }
            }


            if (WindowState == FormWindowState.Normal)
            {
                // Maximizing brings the payment display to the front and turns on listening.
                WindowState = FormWindowState.Maximized;
                picChangeWin.BackgroundImage = global::MILELOR.Cloud.POS.ResourcesEx.Properties.Resources.还原;

                picChangeWin.Update();
                isListen = true; //展示收款时启动监听
                panlPayDisplay.BringToFront();

            }
            else
            {
                WindowState = FormWindowState.Normal;
                picChangeWin.BackgroundImage = global::MILELOR.Cloud.POS.ResourcesEx.Properties.Resources.最大化;

                picChangeWin.Update();

                //重置窗口排版顺序
                Size = new Size(Screen.GetBounds(this).Width, pnlTitle.Height);
                isListen = false; //停止监听
                panlPayDisplay.SendToBack(); //倒序排序 
            }
        }
        #endregion
        //设置允许窗口拖动
        #region 窗头鼠标处理
        private void pnlTitle_MouseDown(object sender, MouseEventArgs e)
        {
            // Only the left button starts a drag; offset records the cursor's position within the
            // form at the moment of the press.
            if (MouseButtons.Left != e.Button)
                return;
            isLeft = true;
            Point pp = PointToScreen(e.Location);
            offset = new Point(pp.X - Left, pp.Y - Top);
        }
        private void pnlTitle_MouseMove(object sender, MouseEventArgs e)
        {
            if (MouseButtons.Left != e.Button)
                return;
            if (isLeft)
            {
                // The new location is the cursor less the stored offset, clamped to zero so that
                // the form's top-left never goes off screen past the left or top edge.
                Point pt = Control.MousePosition;
                int x = pt.X - offset.X;
                int y = pt.Y - offset.Y;
                x = x < 0 ? 0 : x;
                y = y < 0 ? 0 : y;


                Location = new Point(x, y);
            }
        }
        private void pnlTitle_MouseUp(object sender, MouseEventArgs e)
        {
            // Releasing any button ends the drag.
            isLeft = false;
        }
        #endregion

        #region 到期提醒
        private void lblDueDateUrl_Click(object sender, EventArgs e)
        {
            // Runs the same maximize/restore toggle, with its authorization check, before opening
            // the web manager; the page opens even if authorization is refused.
            picChangeWin_Click(sender, e);
            MILELOR.Utility.UtilityHandler.OpenWebMgr(SysPara.webSvrUrl);
        }
        #endregion

        #region 赊账管理
        private void toolStripStatusLabel1_Click(object sender, EventArgs e)
        {
            MILELOR.Utility.UtilityHandler.OpenWebMgr(SysPara.webSvrUrl);
        }
        #endregion

        #region 商品信息、销售明细双击事件
        /// <summary>
        /// 展示选中商品详情
        /// </summary>
        private void ShowItemDetail()
        {
            // Only lines bound to a real item (itemInfo set, item_id not 0) whose itemcs_flag is
            // not "1" get a detail view, one per selected line.
            var saleItems = GetSaleDetailCheckedItems().Where(x => x.itemInfo != null && x.itemInfo.item_id != 0 && x.itemInfo.itemcs_flag != "1").ToList();
            foreach (var item in saleItems)
            {
                saleItem_DoubleClick(item, null);
            }
        }
        #endregion

        #region 重连接按钮事件
        private void bntConNet_Click(object sender, EventArgs e)
        {
            Pub.FrmReLogin ceShi = new Pub.FrmReLogin();//创建要弹出的窗体类实例
            DialogResult dr = ceShi.ShowDialog();//将窗体转换为模式对话框
            // After a successful relogin the status is set to NetOk directly, so TestNet does not
            // start a second login or upload on its next pass.
            if (dr == DialogResult.OK)
            {
                lblSoftName.Text = BizSysParam.GetValue(Utils.ToStringEx(1009)) + " [" + BizBranchInfo.GetBranch_name(SysPara.BranchNo) + "]";
                lblOperId.Text = BizSysOper.GetSaleManName(SysPara.operId);
                lblNet.Text = "联网";
                bntConNet.Visible = false;
                oldNet = NetState.NetOk;
                //更改到开机时启动下载
                dialogFrom(new FrmDownData(), true);
            }
        }
        #endregion

        /// <summary>
        /// 添加订单备注
        /// </summary>
        private void AddReMark()
        {
            // The dialog starts with the current remark; only OK changes it, and a null or empty
            // result becomes string.Empty.
            using (FrmRemark frmRemark = new FrmRemark(strReMark))
            if (frmRemark.ShowDialog() == DialogResult.OK)
            {
                if (string.IsNullOrEmpty(frmRemark.strReMark))
                {
                    strReMark = string.Empty;
                }
                else
                {
                    strReMark = frmRemark.strReMark;
                }
                //写操作业务日志。

                BizLog.AddLog(new pos_log
                {
                    oper_type = Utils.ToStringEx((int)LogType.Remark),
                    sheet_no = sheetNo,
                    oper_txt = "输入备注：" + frmRemark.strReMark
                });
                //通知监控客户端
                SendMsgToVideo(LogType.Remark, string.Format("添加备注:{0}", frmRemark.strReMark));
            }

        }


        /// <summary>
        /// 添加商品备注
        /// </summary>
        private void AddItemReMark()
        {
            // Works on the single checked sale line; with no line selected nothing happens.
            UserItem item = GetSaleDetailCheckedItem();
            if (item == null) return;
            FrmRemark frmRemark = new FrmRemark(item.item_demo);
            if (frmRemark.ShowDialog() == DialogResult.OK)
            {
                if (string.IsNullOrEmpty(frmRemark.strReMark))
                {
                    item.item_demo = string.Empty;
                }
                else
                {
                    // The remark is written straight onto the selected UserItem, so the line
                    // changes with no rebind.
                    item.item_demo = frmRemark.strReMark;
                }
                //写操作业务日志。

                BizLog.AddLog(new pos_log
                {
                    oper_type = Utils.ToStringEx((int)LogType.Remark),
                    sheet_no = sheetNo,
                    oper_txt = "输入备注：" + frmRemark.strReMark
                });
                //通知监控客户端
                SendMsgToVideo(LogType.Remark, string.Format("添加备注:{0}", frmRemark.strReMark));
            }
        }

        private void picReMark_Click(object sender, EventArgs e)
        {
            // Listening stops before the modal remark dialog opens.
            this.isListen = false;//打开窗口时停止监听
            AddReMark();
        }

        /// <summary>
        /// 显示更新数据页
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">事件参数</param>
        private void lblUpdata_Click(object sender, EventArgs e)
        {
            // The dialog is modal and is disposed when it closes.
            using (FrmUnUpData frmUnUpData = new FrmUnUpData())
            frmUnUpData.ShowDialog();
        }

        /// <summary>
        /// 广告机查询商品信息列表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lblTotal_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Each change of the total starts a new task, so the customer display refresh does
                // not block the UI thread.
                System.Threading.Tasks.Task task = new System.Threading.Tasks.Task(() =>
                {
                    ShowItemInfo();
                });
                task.Start();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainAI), ex);
            }
        }
        /// <summary>
        /// 广告机查询商品信息列表
        /// </summary>
        private void ShowItemInfo()
        {
            try
            {
                // The lock on obShowAd makes overlapping tasks run one at a time, and finally
                // always releases it, even after an exception.
                System.Threading.Monitor.Enter(obShowAd); //防止并发，会产生弹出窗口的情况。
                List<DisplayItemInfo> itemlist = GetItemLst();
                ShowDisplay.ShowDisplayItem(itemlist, uTotalAmt.sale_amt);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainAI), ex);
            }
            finally
            {
                System.Threading.Monitor.Exit(obShowAd);
            }

        }

        /// <summary>
        /// 显示账号到期消息
        /// </summary>
        /// <param name="vaildDate"></param>
        private void ShowMsg(string vaildDate)
        {
            // An empty or unparsable date shows nothing.
            if (string.IsNullOrEmpty(vaildDate) == false)
            {
                DateTime? dtVaildDate = vaildDate.ToDateTime();
                if (dtVaildDate != null)
                {
                    TimeSpan? dif = dtVaildDate - DateTime.Now;
                    // Days is truncated and the message adds one, so 2.5 days left gives Days = 2
                    // and displays 3; warnings appear when Days is below 5.
                    int day = dif.Value.Days;
                    if (day < 5)
                    {
                        string msg = string.Format("您的企业账户[{0}]机构编号[{1}]离过期还有{2}天，请及时联系供应商续费！", SysPara.softid, SysPara.BranchNo, day + 1);
                        MessageBoxEx.Show(msg,MessageBoxButtons.OK);
                    }
                }
            }
        }
        #region 升级消息通知
        /// <summary>
        /// 显示更新内容
        /// </summary>
        private void ShowUpInfo()
        {
            try
            {
                string curVer = BizUpdateApp.BizGetLocalVer();
                // The notes file is looked for under a relative path, so it resolves against the
                // current working directory, using the local version in its name.
                if (File.Exists("upInfo" + curVer + ".html"))
                {
                    FrmUpMsg notify = new FrmUpMsg(curVer);
                    // The form is shown only if it was not disposed while being constructed.
                    if (!notify.IsDisposed)
                    {
                        notify.ShowDialog();
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainAI), ex);
            }

        }
        #endregion

        #region 打开在线帮助
        private void picHelp_Click(object sender, EventArgs e)
        {
            try
            {
                //打开在线帮助
                Device.Bw8Helper.StartBW8Client();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainAI), ex);
            }
        }
        #endregion


        #region 小程序订单
        /// <summary>
        /// Polling is skipped while offline or while an order notification is already shown, so
        /// popups do not stack.
        /// </summary>
        private void tmrGetXCXOrder_Tick(object sender, EventArgs e)
        {
            if (SysPara.Net && !FrmNotificationXCX.ShowForm)
            {
                try
                {
                    // The first poll looks back one day. Every later poll starts at the time of
                    // the previous successful query.
                    if (string.IsNullOrWhiteSpace(this.XCXLastTime)) this.XCXLastTime = DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd HH:mm:ss");
                    // queryTime is taken before the query, so orders placed while it runs fall
                    // inside the next window.
                    var queryTime = DateTimeEx.GetNowLongDate;
                    var rt = bizSaleOrder.Select(new PosOrderParam { branchNo = SysPara.BranchNo, beginDate = this.XCXLastTime, getAll_flag = "1" });
                    // XCXLastTime is moved forward only after a successful query, to the time the
                    // query started.
                    if (rt.bResult && rt.oResult != null)
                    {
                        this.XCXLastTime = queryTime;
                        var orderMaster = MILELOR.Utility.JsonHelp.ToObject<selectPosMasterOrderResult>(rt.oResult.ToStringEx());
                        // An order list with no entries means there is nothing to announce.
                        if (orderMaster != null && orderMaster.pos_orderDetailList.Count > 0)
                        {
                            // Voice needs both IsOpenVoice and a non-blank SysVoice; the popup
                            // needs only IsGetXCXOrder.
                            if (SysPara.Instance.setupOpSet.IsGetXCXOrder)
                            {
                                try
                                {
                                    var content = "您有未处理的小程序订单请及时处理";
                                    if (SysPara.Instance.setupOpSet.IsOpenVoice && !string.IsNullOrWhiteSpace(SysPara.Instance.setupOpSet.SysVoice)) DoTTSSpeak(content);
                                    Frm_RefreshXCXOrder(orderMaster.pos_orderDetailList);
                                }
                                catch (Exception ex)
                                {
                                    // Popup errors are logged at debug level in their own catch,
                                    // so the advanced XCXLastTime is kept.
                                    Log.WriteDebug("小程序订单弹窗提示异常：" + ex);
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Log.WriteLog(typeof(FrmMainAI), ex);
                }
            }
        }
        #region 弹出提示框
        private void Frm_RefreshXCXOrder(List<pos_masterorderResult> orders)
        {
            if (orders != null && orders.Any())
            {
                // Only the first order is passed to the notification, and ShowDialog blocks until
                // the user closes it.
                using (FrmNotificationXCX frm = new FrmNotificationXCX(orders.FirstOrDefault()))
                {
                    //单号提示框 开启/关闭 主框体消息提示
                    frm.RefreshTmrXCX += Frm_RefreshTmrXCX;
                    frm.StartPosition = FormStartPosition.Manual;
                    frm.TopLevel = true;
                    frm.TopMost = true;
                    frm.ShowDialog();
                }
            }
        }
        /// <summary>
        /// 开启/关闭 是否接收订单提示
        /// </summary>
        private void Frm_RefreshTmrXCX(bool flag)
        {
            // Only true has an effect, stopping the poll timer; false leaves it running.
            if (flag)
            {
                tmrGetXCXOrder.Stop();
            }
        }
        #endregion
        #endregion

        #region 微信商城 商城预约订单

        //微信商城 商城预约订单
        private void tmrGetShopOrder_Tick(object sender, EventArgs e)
        {
            // Also skipped while orderDetail is set, so no new popup appears during order
            // handling.
            if (SysPara.Net && !FrmNotification.ShowForm && orderDetail==null)
            {
                try
                {
                  
                    // Unlike the mini-program poll, the first window starts at the current time,
                    // so older orders are not fetched.
                    if (string.IsNullOrWhiteSpace(shopLastTime)) shopLastTime = DateTimeEx.GetNowLongDate;
                    //微信订单预约单由于要隔店铺做订单处理所以只传前 4位 BranchNo
                    var result = bizOrder.GetOrder(new WshopPosMasterParam { beginDate = shopLastTime, endDate = DateTime.Now.ToString("yyyy-MM-dd 23:59:59"), branchNo = SysPara.BranchNo.Substring(0, 4), softid = SysPara.softid, indexPage = 1, pageSize = 50, orderStatus = "0", isRefund = false, orderNo = "" });
                    // The start time advances whenever GetOrder returns, whether or not orders
                    // were found; if the call throws, the old start is kept.
                    shopLastTime = DateTimeEx.GetNowLongDate;
                    // A positive pageSize in the result is taken to mean orders were returned; the
                    // sound plays whether or not the popup is enabled.
                    if (result.pageSize>0)
                    {
                        //播放音乐
                        bool isPlay = BizTimeLoadInstance.Instance.PlayMediaSound();
                        if (SysPara.Instance.setupOpSet.IsAutoShopNotify)
                        {
                            try
                            {
                                //播报语句优化。  在SoundPrintHelp类进行播报。
                                Frm_RefreshShopOrder(result.appMasterLst);
                            }
                            catch (Exception ex)
                            {
                                Log.WriteDebug("微信商城弹窗提示异常：" + ex);

                            }
                        }
                       
                    }
                }
                catch (Exception ex)
                {
                    Log.WriteLog(typeof(FrmMainAI), ex);
                }
            }
        }


        #region 弹出提示框
        /// <summary>
        /// 获取在线订单
        /// </summary>
        private void Frm_RefreshShopOrder(List<wshop_t_order> orders)
        {
            if (orders != null && orders.Any())
            {
                // Only the first order is shown, in a modal, top-most dialog.
                using (FrmNotification frm = new FrmNotification(orders.FirstOrDefault()))
                {
                    //单号提示框 开启/关闭 主框体消息提示
                    frm.RefreshTmr += Frm_RefreshTmr;
                    frm.StartPosition = FormStartPosition.Manual;
                    frm.TopLevel = true;
                    frm.TopMost = true;
                    frm.ShowDialog();
                }
            }
        }
        /// <summary>
        /// 开启/关闭 是否接收订单提示
        /// </summary>
        private void Frm_RefreshTmr(bool flag)
        {
            // A true flag turns off automatic popups; the timer itself stops only when no sound
            // path is set, since otherwise polling continues to play the sound.
            if (flag)
            {
                 //由于轮询采用的定时器，不能多个线程进行while or 休眠，只能进行判断是否停止
                SysPara.Instance.setupOpSet.IsAutoShopNotify = false;
                //如果音乐是空的，则不开启轮询数据。
                if (string.IsNullOrWhiteSpace(SysPara.Instance.setupOpSet.SoundPath))
                    this.tmrGetShopOrder.Stop();
            }
        }
        #endregion
        #endregion
    }
}
