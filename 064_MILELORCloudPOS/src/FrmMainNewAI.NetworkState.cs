/*
 * Runs the main POS form's startup wiring, its network monitoring and its window and keyboard
 * behaviour. InitializeData connects the item panels, the sale card and the static delegates to
 * handlers that either show item details or add a line to the sale through
 * itemInfo_ItemInfoChange. TestNet and TestVipNet are endless polling loops that set SysPara.Net
 * and SysPara.VipNet. TestNet also logs in when no key is held, keeps the previous state in oldNet
 * to decide when UpdateData starts an upload, and refreshes the pending-upload count. NetControl
 * switches between manual offline and online modes, reading the current mode from the picNet.Tag
 * that ShowNetState writes.
 */
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.Pub.DrawControl;
using MILELOR.Utility;
using MILELOR.Utility.BWSimpleCache;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace MILELOR.Cloud.POS
{
    public partial class FrmMainNewAI : FrmBase
    {
        /// <summary>
        /// Must run once per form instance: each call adds another subscription to the panel events
        /// and to the static StaticDelegateOld and StaticDelegate delegates, so a second call would
        /// make every item click and reset fire twice.
        /// </summary>
        private void InitializeData()
        {

            this.pnlItemDetail.ItemInfoChange += new Action<object, EventArgs>(ItemInfo_ClickItemChange);
            this.pnlItemDetail.EnterChange += new Action<object, EventArgs>(itemInfo_EnterChange);

            // The old static delegates and the pnlItemDetail events route to the same two
            // handlers, so an item selected either way ends up in SetItemMsg or
            // itemInfo_ItemInfoChange.
            StaticDelegateOld._onClickItem += new StaticDelegateOld.OnClickItem(itemInfo_EnterChange);
            StaticDelegateOld._itemInfo_ClickItem += new StaticDelegateOld.ItemInfo_ClickItem(ItemInfo_ClickItemChange);

            StaticDelegate.ResetSale += new Action<int>(ResetSale);
            lbljh.Text = string.Format("机号：{0}", SysPara.Jh);
            lblSoftName.Text = BizSysParam.GetValue(1009.ToStringEx()) + " [" + BizBranchInfo.GetBranch_name(SysPara.BranchNo) + "]";
            this.uSaleCardHead1.SaleMan = this.saleManId = BizSysOper.GetSaleManName(SysPara.operId);
            userItemCls1.uItemList = pnlItemDetail;
            userItemCls1.pnlItemLst = pnlItemLst;
            userItemCls1.pnlAIItemDetail = pnlAIItemDetail;

            // Loads the category list from the root level, parentNo "0", starting at page 1;
            // userItemCls1 needs the three panel references assigned above before this call.
            userItemCls1.LoadCls(new bi_clsparam() { parentNo = "0", pageIndex = 1 });
            this.SaleCard.Frm = this;
            this.SaleCard.ucpnlWegiht = ucpnlWegiht;
            this.SaleCard.SaleMan += new Action<string>(SetSaleMan);
            this.SaleCard.StateMsg += new Action<string>(StateMsg);
            this.SaleCard.ShowMsg += new Action<string>(ShowMsgEx);
            this.SaleCard.ResetSale += new Action<int>(ResetSale);

            // Key presses on the sale card and the item panel are forwarded to the form-wide
            // shortcut handler, so shortcuts keep working while those controls have focus.
            this.SaleCard.KD += new Action<object, KeyEventArgs>(FrmMainNew_KeyDown);
            this.SaleCard.OnTotalAmtQtyChange += new Action(SaleCard_OnTotalAmtQtyChange);
            this.pnlItemDetail.KD += new Action<object, KeyEventArgs>(FrmMainNew_KeyDown);
            if (SysPara.Instance.setupOpSet.IsSetNumFor1)
            {
                this.SaleCard.pnlJS.Visible = true;
            }
            uSaleCardHead1.ReMark_Click += new Action<object, EventArgs>(this.picReMark_Click);
            // Timer.Start sets Enabled back to true, so the net effect of these two lines is that
            // tmrNow is running.
            tmrNow.Enabled = false;
            tmrNow.Start();
            // Clears the sale before the shut-down controls are set, so the form opens with an
            // empty sale card.
            this.ResetSale(0);
            SetShutControl();
        }

        private void SetSaleMan(string _SaleMan)
        {
            this.SaleMan = _SaleMan;
        }

        /// <summary>
        /// Each timer is stopped first so that reloading settings either restarts it with the new
        /// interval or leaves it stopped when its option is off.
        /// </summary>
        private void LoadAutoLoadTimer()
        {
            this.tmrAutoDownload.Stop();
            if (SysPara.Instance.setupOpSet.IsAutoDownload)
            {
                // AutoDownloadNum is in minutes and Interval in milliseconds, e.g. 5 becomes 5 *
                // 60 * 1000 = 300000 ms.
                this.tmrAutoDownload.Interval = SysPara.Instance.setupOpSet.AutoDownloadNum * 60 * 1000;

                this.tmrAutoDownload.Start();
            }
            this.tmrGetShopOrder.Stop();
            // The shop-order poll starts when shop notifications are on or when a sound path is
            // set, even if notifications are off.
            if (SysPara.Instance.setupOpSet.IsAutoShopNotify || !string.IsNullOrWhiteSpace(SysPara.Instance.setupOpSet.SoundPath))
            {
                // ShopTime is in seconds, e.g. 30 gives an interval of 30000 ms.
                this.tmrGetShopOrder.Interval = 1000 * SysPara.Instance.setupOpSet.ShopTime;
                this.tmrGetShopOrder.Start();
            }
            this.tmrGetXCXOrder.Stop();
            if (SysPara.Instance.setupOpSet.IsGetXCXOrder)
            {
                // No interval is set here, so tmrGetXCXOrder keeps whatever interval it already
                // has.
                this.tmrGetXCXOrder.Start();
            }
        }

        private void OperGrant()
        {
            var msg = "";
        }


        /// <summary>
        /// Both overloads cast sender to UserItemNew, so a sender of any other type throws
        /// InvalidCastException.
        /// </summary>
        private void itemInfo_EnterChange(object sender)
        {
            this.SetItemMsg(((UserItemNew)sender).itemInfo, ((UserItemNew)sender).unit_type, ((UserItemNew)sender).sale_prc);
        }
        private void itemInfo_EnterChange(object sender, EventArgs e)
        {
            this.SetItemMsg(((UserItemNew)sender).itemInfo, ((UserItemNew)sender).unit_type, ((UserItemNew)sender).sale_prc);
        }
        private void SetItemMsg(bi_item item, string unitType, decimal salePrc)
        {
            var name = item.item_name;
            var barcode = item.item_barcode;
            // For unit type "B" the big-pack barcode is shown instead of the item barcode.
            if (unitType == "B") barcode = item.big_barcode;

            // The price is shown with two decimals, e.g. 3.5 shows as 3.50.
            this.lblMsg.Text = string.Format("名称:【{0}】条码:【{1}】价格:￥:{2}", name, barcode, salePrc.ToString("F2"));
        }
        private void ShowMsgEx(string msg)
        {
            MessageBoxEx.Show(this, msg, "");
        }
        private void StateMsg(string msg)
        {
            this.lblMsg.Text = msg;
        }

        private void MianSaleMan(string name)
        {
            this.saleManId = name;
        }
        private void ItemInfo_ClickItemChange(object sender)
        {
            // With real-time query on, the barcode box is cleared before the item is added, so the
            // search text does not stay behind after a click.
            if (SysPara.Instance.setupOpSet.IsRealTimeQuery)
            {
                this.txtBarcode.Text = "";
            }
            this.itemInfo_ItemInfoChange(sender, null);
        }
        private void ItemInfo_ClickItemChange(object sender, EventArgs e)
        {
            if (SysPara.Instance.setupOpSet.IsRealTimeQuery)
            {
                this.txtBarcode.Text = "";
            }
            this.itemInfo_ItemInfoChange(sender, e);
        }

        private void itemInfo_ItemInfoChange(object sender, EventArgs e, bool isClick = true, string searchKey = "", string tmpKey = "", int scanSource = 0, string barCodeMsg = "")
        {
            // A sale line needs a DealNo. When none is set, the DealNow form is opened, and the
            // item is dropped if the value is still empty when that form returns.
            if (string.IsNullOrWhiteSpace(SysPara.DealNo))
            {
                ShowMoreFrm(ChildrenFrm.DealNow);
                if (string.IsNullOrWhiteSpace(SysPara.DealNo))

                    return;
            }
            var msg = string.Empty;
            // The sale card reads the form's current return mode, sell way and VIP state, so these
            // are copied just before AddSale and each line uses the latest values.
            this.SaleCard.isNoPayRet = this.isNoPayRet;
            this.SaleCard.sellWay = sellWay;
            this.SaleCard.vipType = this.vipType;
            this.SaleCard.isIntegral = isIntegral;
            this.SaleCard.vipInfo = this.vipInfo;
            // AddSale returns its status text through msg, which ShowAiState then displays.
            this.SaleCard.AddSale(sender, out  msg, e, isClick, searchKey, tmpKey, 0, "");


            ShowAiState(msg);
            // The auto-close check runs first. When it hides pnlPYM, the clear-and-focus check
            // below no longer matches, so only one of the two ever acts on a call.
            if (this.pnlPYM.Visible && this.keyboardPYM1.chkIsAutoClose.Checked)
            {
                pnlPYM.Visible = false;
                this.keyboardPYM1.Visible = false;
                this.keyboardPYM1.textBox1.Text = "";
            }
            if (this.pnlPYM.Visible && this.keyboardPYM1.chkIsClear.Checked)
            {
                this.keyboardPYM1.textBox1.Focus();
                this.keyboardPYM1.textBox1.Text = "";
            }
        }

        private void ShowNetState(bool isLink = true)
        {
            // Called from the polling threads, so it re-invokes itself on the UI thread before
            // touching picNet.
            if (this.InvokeRequired)
            {
                this.Invoke((Action)(() => ShowNetState(isLink)));
                return;
            }
            if (isLink)
            {
                this.picNet.BackgroundImage = MILELOR.Cloud.POS.ResourcesEx.Properties.Resources.信号;
                // NetControl compares this Tag text to choose which way to switch, so the two Tag
                // strings must stay in step with that check.
                this.picNet.Tag = "联网";
            }
            else
            {
                this.picNet.BackgroundImage = MILELOR.Cloud.POS.ResourcesEx.Properties.Resources.断开信号;
                this.picNet.Tag = "断网";
            }
            this.picNet.Update();
        }

        /// <summary>
        /// Tries the main POS proxy first and falls back to BizCommon.TestNetMain with the
        /// decrypted Service2, Service3 and Service4 settings only when that first test fails.
        /// </summary>
        private bool TestBussNet()
        {
            var isLink = PosProxy.TestNetMain();
            if (!isLink)
            {
                var posServiceUrl = EncryptUtil.Decrypt(System.Configuration.ConfigurationManager.AppSettings["Service2"]);
                var service3 = EncryptUtil.Decrypt(System.Configuration.ConfigurationManager.AppSettings["Service3"]);
                var service4 = EncryptUtil.Decrypt(System.Configuration.ConfigurationManager.AppSettings["Service4"]);
                isLink = BizCommon.TestNetMain(posServiceUrl, service3, service4);
            }
            return isLink;
        }

        /// <summary>
        /// Never returns, so it has to run on a worker thread. Each pass of about one second checks
        /// the link, updates SysPara.Net and the icon, moves oldNet between Normal, Notlink and
        /// Notup, and refreshes the pending-upload label.
        /// </summary>
        private void TestNet()
        {
            var bizOper = new BizSysOper();
            UserInfo user = new UserInfo();
            //逻辑：先用Ping 再用心跳
            var bit_ping = BizSystem.GetValue(SysIds.IsPingNet);
            var index = 0;
            while (true)
            {
                try
                {
                    var isLink = false;
                    if (bit_ping == "1")
                    {
                        // With pinging on, index runs from 1 upward and the full business test
                        // replaces the ping only when index reaches 101. After that pass index is
                        // reset and incremented back to 1, so the business test runs about once
                        // every 101 seconds whether the pings succeed or not.
                        if (index > 100)//100次ping失败测试一次
                        {
                            isLink = TestBussNet();
                        }
                        else
                        {
                            isLink = BizCommon.NetPing(SysPara.svrAddr);
                        }
                    }
                    else
                    {
                        isLink = TestBussNet();
                    }
                    if (isLink)
                    {
                        // When the user has chosen offline mode (LostNet true), a working link
                        // changes nothing here, so the form stays offline until NetControl
                        // switches it back.
                        if (SysPara.LostNet == false)//在线状态
                        {
                            if (string.IsNullOrEmpty(SysPara.Key))
                            {
                                // After a failed login oldNet is Notlink, and no new login is
                                // tried until a lost link sets oldNet to Notup.
                                if (oldNet != NetState.Notlink)
                                {
                                    user.iSoftid = SysPara.softid;
                                    user.sIsfast = "0";
                                    user.sUserId = SysPara.operId;
                                    user.sUserPwd = SysPara.Pwd;
                                    var loginBo = bizOper.LoginSvr(user);
                                    if (loginBo.bResult == true)
                                    {
                                        SysPara.Net = true;
                                        SysPara.Key = loginBo.sKey;
                                        ShowNetState(SysPara.Net);
                                        // Data is uploaded only when the login follows a lost link
                                        // (Notup), not on the first login from Normal.
                                        if (oldNet == NetState.Notup)
                                            UpdateData();
                                        oldNet = NetState.Normal;
                                    }
                                    else
                                    {
                                        SysPara.Net = false;
                                        ShowNetState(SysPara.Net);
                                        // Shows or hides the reconnect button depending on its
                                        // current visibility. A failed login shows it, and the
                                        // later link-lost branch calls it again when oldNet is
                                        // Notlink, which hides it.
                                        ShowHideBntConNet();
                                        oldNet = NetState.Notlink;
                                    }
                                }
                            }
                            else
                            {
                                SysPara.Net = true;
                                ShowNetState(SysPara.Net);
                                // With a key already held, an upload starts whenever the previous
                                // state was not Normal, e.g. the first good pass after a link
                                // drop.
                                if (oldNet != NetState.Normal)
                                    UpdateData();
                                oldNet = NetState.Normal;
                            }
                        }
                    }
                    else
                    {
                        SysPara.Net = false;
                        ShowNetState(SysPara.Net);
                        if (oldNet == NetState.Notlink)
                            ShowHideBntConNet();
                        oldNet = NetState.Notup;
                    }

                    var notUpTotal = bizSale.GetNotUpload();//改20190125
                    // The label is rewritten only when the count is non-negative and differs from
                    // the number currently shown, which avoids an Invoke on every pass.
                    if (notUpTotal >= 0 && notUpTotal != Utils.ToIntEx(lblUpdata.Text))
                    {
                        if (lblUpdata.InvokeRequired)
                            lblUpdata.Invoke(((Action)(() =>
                            {
                                try
                                {
                                    lblUpdata.Text = Utils.ToStringEx(notUpTotal);
                                }
                                catch { }
                            })));
                        else
                            lblUpdata.Text = Utils.ToStringEx(notUpTotal);
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions are logged and the loop continues, so one failed check does not
                    // end the monitoring.
                    Log.WriteLog(GetType(), ex);

                }

                Thread.Sleep(1000);//1秒中检查一次网络和 离线数据未上传次数
                if (index > 100)//ping失败基本约为100秒之后
                {
                    index = 0;
                }
                index++;
            }
        }

        /// <summary>
        /// Same polling pattern as TestNet but only sets SysPara.VipNet. With pinging on, the VIP
        /// proxy test replaces the ping when index reaches 51, about once every 51 seconds.
        /// </summary>
        private void TestVipNet()
        {
            var bit_ping = BizSystem.GetValue(SysIds.IsPingNet);
            var index = 0;
            while (true)
            {
                try
                {
                    var isLink = false;
                    if (bit_ping == "1")
                    {
                        if (index > 50)
                        {
                            isLink = PosProxy.TestVipNetMain();
                        }
                        else
                        {
                            isLink = BizCommon.NetPing(SysPara.vipAddr);
                        }
                    }
                    else
                    {
                        isLink = PosProxy.TestVipNetMain();
                    }
                    if (isLink)
                    {
                        SysPara.VipNet = true;
                    }
                    else
                    {
                        SysPara.VipNet = false;
                    }
                }
                catch (Exception ex)
                {
                    Log.WriteLog(GetType(), ex);
                }
                Thread.Sleep(1000);

                if (index > 50)//ping失败基本约为50秒之后
                {
                    index = 0;
                }
                index++;
            }
        }
        private void ShowHideBntConNet()
        {
            // Uses Invoke without checking InvokeRequired. That works from a worker thread and
            // also from the UI thread, where Invoke runs the delegate directly.
            this.Invoke(((Action)(() =>
            {
                if (bntConNet.Visible == false)
                    bntConNet.Visible = true;
                else
                    bntConNet.Visible = false;
            })));
        }
        /// <summary>
        /// 断网联网切换
        /// </summary>
        /// <returns></returns>
        public bool NetControl()
        {
            // When the icon shows online, the switch to offline is immediate: LostNet blocks
            // TestNet from going back online, and true is returned without any network test.
            if (Utils.ToStringEx(picNet.Tag) == "联网")
            {
                SysPara.LostNet = true;
                SysPara.Net = false;
                ShowNetState(SysPara.Net);
                return true;
            }
            else
            {
                try
                {
                    // Going online first runs the business link test under SysPara.LostNetTimeout.
                    // Exceptions from it or from the login are logged and give false.
                    bool isLink = RunTimeout.RunTaskWithTimeout(this.TestBussNet, SysPara.LostNetTimeout);
                    if (isLink)
                    {
                        BizSysOper bizOper = new BizSysOper();
                        UserInfo user = new UserInfo();
                        if (string.IsNullOrEmpty(SysPara.Key))
                        {
                            // When no key is held and the last login failed (oldNet is Notlink),
                            // this block is skipped and the method still returns true without
                            // changing the state.
                            if (oldNet != NetState.Notlink)
                            {
                                user.iSoftid = SysPara.softid;
                                user.sIsfast = "0";
                                user.sUserId = SysPara.operId;
                                user.sUserPwd = SysPara.Pwd;
                                SysPara.LostNet = false;
                                var loginBo = bizOper.LoginSvr(user);
                                if (loginBo.bResult == true)
                                {
                                    SysPara.Net = true;
                                    SysPara.LostNet = false;
                                    SysPara.Key = loginBo.sKey;
                                    ShowNetState(SysPara.Net);
                                    UpdateData();
                                    oldNet = NetState.Normal;
                                }
                                else
                                {
                                    // On a failed login the form is still marked online and the
                                    // reconnect button's click handler is run at once.
                                    SysPara.Net = true;
                                    SysPara.LostNet = false;
                                    ShowNetState(SysPara.Net);
                                    bntConNet_Click(null, null);//接着就直接联网
                                }
                            }
                        }
                        else
                        {
                            SysPara.Net = true;
                            SysPara.LostNet = false;
                            ShowNetState(SysPara.Net);
                            UpdateData();
                            oldNet = NetState.Normal;
                        }
                        return true;
                    }
                    else
                    {
                        MessageBoxEx.Show("网络不佳或无法连接网络，无法进入联网模式！");
                        return false;
                    }
                }
                catch (Exception ex)
                {
                    Log.WriteLog(GetType(), ex);
                    return false;
                }
            }
        }
        #region 上传
        private void UpdateData()
        {
            try
            {
                // The upload runs on a background thread, so the UI is not blocked and the thread
                // does not keep the process alive on exit; it starts only when the UpInfo enum
                // defines at least one name.
                if (Enum.GetNames(typeof(UpInfo)).Length > 0)
                {
                    Thread ipoint = new Thread(BizUpdata.Instance.UpdatePage);
                    ipoint.IsBackground = true;
                    ipoint.Start();
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }
        }
        #endregion


        private void tmrAutoDownload_Tick(object sender, EventArgs e)
        {
            // Auto-download runs only when the sale card holds no item lines and
            // BizTimeLoadInstance says the download window is open.
            if (!isSale()) //查看有未结算 商品 有则不开自动 下载
            {
                var isOpen = BizTimeLoadInstance.Instance.OpenDownloadTimer();
                if (isOpen)
                {
                    if (pnlItemDetail.Height < 0)
                    {
                        return;
                    }
                    //销毁存储的Cookies
                    BizCookies.Clear();
                    DataCache.DelCache("");
                    if (SysPara.Instance.setupOpSet.IsAllCookies) BizCookiesData.LoadCookies();
                    SysPara.VPayInfo = BizPay.GetPayInfo();
                    userItemCls1.BindMainClsInfo();

                }
            }
        }

        private bool isSale()  //判断 商品修改使用，是否为零
        {
            // True as soon as the sale detail panel holds at least one UserItemNew row.
            // Auto-download and closing the form are both blocked while it is true.
            var result = SaleCard.pnlSaleDetail.Controls.OfType<UserItemNew>().Any();
            return result;
        }

        private void FrmMainNew_Resize(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Scales the image to fit inside size while keeping its aspect ratio by taking the smaller
        /// of the two ratios. For example, a 400x200 image into 100x100 gives ratios 0.25 and 0.5,
        /// uses 0.25, and returns 100x50. Sizes are truncated to int, and a result of 0 makes the
        /// Bitmap constructor throw. The caller owns the returned Bitmap.
        /// </summary>
        private Image ResizeImage(Image image, Size size)
        {
            //获取图片宽度
            int width = image.Width;
            //获取图片高度
            int height = image.Height;

            float nPercent = 0;
            float nPercentW = 0;
            float nPercentH = 0;
            nPercentW = (float)size.Width / (float)width;
            nPercentH = (float)size.Height / (float)height;
            if (nPercentH < nPercentW)
                nPercent = nPercentH;
            else
                nPercent = nPercentW;

            int newWidth = (int)(width * nPercent);

            int newHeight = (int)(height * nPercent);

            Bitmap newImage = new Bitmap(newWidth, newHeight);

            Graphics g = Graphics.FromImage(newImage);
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            g.DrawImage(image, 0, 0, newWidth, newHeight);
            g.Dispose();
            g = null;

            return newImage;
        }

        #region 日志
        private void picClose_Click(object sender, EventArgs e)
        {
            // Closing is refused while item lines are still on the sale card.
            if (!isSale())
            {
                Close();
            }
            else
                MessageBoxEx.Show(this, "请结算完之后再退出软件！");
        }
        #endregion
        private void pnlTitle_MouseDown(object sender, MouseEventArgs e)
        {
            if (MouseButtons.Left != e.Button) return;

            isLeft = true;
            Point cursorlocation = PointToScreen(e.Location);
            // Stores the cursor's offset from the form's top-left corner in screen coordinates so
            // MouseMove can keep that offset while dragging.
            offset = new Point(cursorlocation.X - this.Left, cursorlocation.Y - this.Top);
        }

        private void pnlTitle_MouseMove(object sender, MouseEventArgs e)
        {
            if (MouseButtons.Left != e.Button) return;
            if (isLeft)
            {
                Point cursorlocation = Control.MousePosition;
                int x = cursorlocation.X - offset.X;
                int y = cursorlocation.Y - offset.Y;
                // The new location is the cursor minus the stored offset, clamped at 0, e.g.
                // cursor (500,300) with offset (20,10) moves the form to (480,290); negative
                // results stop at the screen's left or top edge.
                x = x < 0 ? 0 : x;
                y = y < 0 ? 0 : y;
                this.Location = new Point(x, y);
            }
        }
        private void pnlTitle_MouseUp(object sender, MouseEventArgs e)
        {
            isLeft = false;
        }

        /// <summary>
        /// Copies the VIP record into the form's fields and the card header. Null clears the
        /// number, name, points and balance fields.
        /// </summary>
        private void SetVipInfo(vip_infoResult vip_info)
        {
            this.vipInfo = vip_info;
            if (vip_info != null)
            {
                // Points are earned when is_integral is "1", and sFVipInfo being set forces points
                // on regardless.
                this.isIntegral = vipInfo.is_integral == "1" ? true : false;
                if (sFVipInfo != null)
                {
                    isIntegral = true;
                }
                vipType = vipInfo.viptype_no;
                this.txtVipNo = this.vipNo = vipInfo.vip_no;
                // GetValueOrDefault turns missing points or balance into 0.
                this.uSaleCardHead1.vipIntegral = vipInfo.vip_integral.GetValueOrDefault();//会员积分
                this.vipIntegral = vipInfo.vip_integral.GetValueOrDefault();//会员积分
                this.uSaleCardHead1.vipMoeny = vipInfo.spare_amt.GetValueOrDefault();//储值
                this.vipMoeny = vipInfo.spare_amt.GetValueOrDefault();//储值
                this.VipName = vipInfo.vip_name;
                // Each VIP lookup writes a log entry with item_id -1, recording the card number,
                // the balance before the purchase and the points flag.
                var log = new pos_log();
                log.oper_type = ((int)MILELOR.Cloud.POS.Model.LogType.VipInfo).ToStringEx();
                log.sheet_no = sheetNo;
                log.item_id = -1;
                log.oper_txt = "会员号：" + vipInfo.vip_no + ",消费前金额：" + vipInfo.spare_amt.ToString() + "是否积分:" + vipInfo.is_integral;
                BizLog.AddLog(log);
                ShowDisplay.ShowDisVipInfo(vipInfo);
            }
            else
            {
                this.txtVipNo = "";
                this.VipName = "";
                this.vipIntegral = 0;//会员积分
                this.vipMoeny = 0;//储值
            }
        }

        #region 窗体宁静
        private void pnlTitle_DoubleClick(object sender, EventArgs e)
        {
            this.picChangeWin_Click(sender, e);
        }
        private void picChangeWin_Click(object sender, EventArgs e)
        {

            // While a held sheet is in progress, any operator other than 1001 must pass the BP
            // authorization before the window state can change.
            if (SysPara.Trade == PosTrade.HangSheet)
            {
                if (SysPara.operId != "1001")
                {
                    bool isrun = false;
                    isrun = AuthOper.Authorized("BP", "", "");
                    if (!isrun)
                    {
                        return;
                    }
                }
            }

            // Normal or minimized goes to maximized and hides the tray icon. From maximized it
            // goes to the tray when IsCtrlHomeTray is on; otherwise it shrinks to a strip as wide
            // as the screen and as tall as the title bar, and stops being topmost.
            if (this.WindowState == System.Windows.Forms.FormWindowState.Normal || (this.WindowState == System.Windows.Forms.FormWindowState.Minimized))
            {
                ntfMenu.Visible = false;
                this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
                this.picChangeWin.BackgroundImage = MILELOR.Cloud.POS.ResourcesEx.Properties.Resources.最大化;
                this.picChangeWin.Update();

            }
            else
            {
                //如果需要显示托盘
                if (SysPara.Instance.setupOpSet.IsCtrlHomeTray)
                {
                    ntfMenu.Visible = true;
                    this.WindowState = FormWindowState.Minimized;
                }
                else
                {
                    this.WindowState = System.Windows.Forms.FormWindowState.Normal;
                    this.picChangeWin.BackgroundImage = MILELOR.Cloud.POS.ResourcesEx.Properties.Resources.还原;
                    this.picChangeWin.Update();
                    this.Size = new Size(Screen.GetBounds(this).Width, this.pnlTitle.Height);
                    this.TopMost = false;

                }
            }
        }
        #endregion

        #region 快捷键
        /// <summary>
        /// esc 键退出健功能屏蔽
        /// </summary>
        protected override void KeyEsc()
        {

        }


        private void actHook_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Reads Control.ModifierKeys, the live keyboard state, and requires Ctrl alone, so
                // Ctrl+Home toggles the window and Ctrl+Shift+Home does not.
                if (Control.ModifierKeys == (Keys.Control))
                {
                    switch (e.KeyCode)
                    {
                        case Keys.Home:
                            picChangeWin_Click(null, null);
                            break;
                        default:
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMain), ex);
            }
        }
        #endregion

        /// <summary>
        /// 全文快捷键
        /// </summary>
        private void FrmMainNew_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.Modifiers == Keys.Alt && e.KeyCode == Keys.F1)
                {
                    this.btnAbout_Click(null, null);
                    return;
                }
                //只有抓取的键 拼音 1-9 atl+ctrl ctrl alt shift + 特 定键1-9，+-/
                bool isAlt = false;
                bool isCtrl = false;
                bool isShift = false;
                // Modifier flags come from exact combinations. Ctrl+Alt+Shift and Ctrl+Alt are
                // matched first; otherwise Shift+Alt, or a single Ctrl, Alt or Shift read from
                // Control.ModifierKeys, sets its own flags.
                if (e.Modifiers == (Keys.Shift | Keys.Control | Keys.Alt))//包含三个
                {
                    isCtrl = true;
                    isAlt = true;
                    isShift = true;
                }
                else if (e.Modifiers == (Keys.Control | Keys.Alt))
                {
                    isCtrl = true;
                    isAlt = true;
                }
                if (e.Modifiers == (Keys.Shift | Keys.Alt))
                {
                    isAlt = true;
                    isShift = true;
                }
                else
                {
                    if (Control.ModifierKeys == (Keys.Control))
                    {
                        isCtrl = true;
                    }
                    else if (Control.ModifierKeys == (Keys.Alt))
                    {
                        isAlt = true;
                    }
                    if (Control.ModifierKeys == (Keys.Shift))
                    {
                        isShift = true;
                    }
                }
                // Only the listed keys reach Run, which receives the three flags and the key code
                // as an int; every other key is ignored here.
                switch (e.KeyCode)
                {
                    case Keys.Tab:
                    case Keys.Enter:
                    case Keys.Escape:
                    case Keys.PageUp:
                    case Keys.PageDown:
                    case Keys.Home:
                    case Keys.Up:
                    case Keys.Down:
                    case Keys.Insert:
                    case Keys.Delete:
                    case Keys.D0:
                    case Keys.D1:
                    case Keys.D2:
                    case Keys.D3:
                    case Keys.D4:
                    case Keys.D5:
                    case Keys.D6:
                    case Keys.D7:
                    case Keys.D8:
                    case Keys.D9:
                    case Keys.A://a拼音选中状态下使用
                    case Keys.B:
                    case Keys.C:
                    case Keys.D:
                    case Keys.E:
                    case Keys.F:
                    case Keys.G:
                    case Keys.H:
                    case Keys.I:
                    case Keys.J:
                    case Keys.K:
                    case Keys.L:
                    case Keys.M:
                    case Keys.N:
                    case Keys.O:
                    case Keys.P:
                    case Keys.Q:
                    case Keys.R:
                    case Keys.S:
                    case Keys.T:
                    case Keys.U:
                    case Keys.V:
                    case Keys.W:
                    case Keys.X:
                    case Keys.Y:
                    case Keys.Z:
                    case Keys.NumPad0:
                    case Keys.NumPad1:
                    case Keys.NumPad2:
                    case Keys.NumPad3:
                    case Keys.NumPad4:
                    case Keys.NumPad5:
                    case Keys.NumPad6:
                    case Keys.NumPad7:
                    case Keys.NumPad8:
                    case Keys.NumPad9:
                    case Keys.Add:
                    case Keys.Subtract:
                    case Keys.Divide:
                    case Keys.F1:
                    case Keys.F2:
                    case Keys.F3:
                    case Keys.F4:
                    case Keys.F5:
                    case Keys.F6:
                    case Keys.F7:
                    case Keys.F8:
                    case Keys.F9:
                    case Keys.F10:
                    case Keys.F11:
                    case Keys.F12:
                    case Keys.Oemplus:
                    case Keys.OemMinus:
                    case Keys.OemQuestion:
                        Run(isAlt, isCtrl, isShift, (int)e.KeyCode, sender, e);
                        break;
                    //商品数量加1
                    default:
                        if (e.KeyCode == Keys.Oemplus && (Control.ModifierKeys == Keys.Shift))
                        {
                            this.AddSaleItemQty();
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }


    }
}
