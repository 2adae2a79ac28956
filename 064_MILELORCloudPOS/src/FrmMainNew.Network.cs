/*
 * Keeps the point-of-sale main form's connection state current and handles its window chrome,
 * member details and keyboard shortcuts. TestNet and TestVipNet are endless once-per-second
 * polling loops that write SysPara.Net and SysPara.VipNet, and TestNet also keeps the not-uploaded
 * sales counter on screen. TestNet and NetControl share the oldNet field and SysPara.Key, so a
 * manual switch made through NetControl changes what the next poll does. A return to the online
 * state starts UpdateData, which refreshes data on a background thread. The remaining handlers
 * drag, maximize or minimize the form, load member data into the sale header and send key presses
 * to Run.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.Pub.DrawControl;
using MILELOR.Utility;
using MILELOR.Utility.BWSimpleCache;
using MILELOR.Cloud.POS.ResourcesEx.Properties;

namespace MILELOR.Cloud.POS
{
    public partial class FrmMainNew : FrmBase
    {
        #region 测试网络
        /// <summary>
        /// Tries the main service through PosProxy first. Only when that fails are the three
        /// alternate addresses read from the Service2, Service3 and Service4 app settings,
        /// decrypted, and tested together, so a healthy main service costs no config reads.
        /// </summary>
        bool TestBussNet()
        {
            bool ret = PosProxy.TestNetMain();
            if (!ret)
            {
                string svr2 = EncryptUtil.Decrypt(System.Configuration.ConfigurationManager.AppSettings["Service2"]);
                string svr3 = EncryptUtil.Decrypt(System.Configuration.ConfigurationManager.AppSettings["Service3"]);
                string svr4 = EncryptUtil.Decrypt(System.Configuration.ConfigurationManager.AppSettings["Service4"]);
                ret = BizCommon.TestNetMain(svr2, svr3, svr4);
            }
            return ret;
        }

        /// <summary>
        /// Never returns, so the caller must give it its own thread; UI updates go through Invoke
        /// for that reason. When the IsPingNet setting is "1", most passes only ping
        /// SysPara.svrAddr and every 101st pass runs the full TestBussNet. NetIndex climbs to 101,
        /// that pass runs the full test, then the counter resets to 0 and is bumped to 1. Each
        /// later cycle is 100 pings followed by one full test. With any other setting every pass
        /// runs the full test.
        /// </summary>
        void TestNet()
        {
            BizSysOper bizOper = new BizSysOper();
            UserInfo user = new UserInfo();
            string NetPrj = BizSystem.GetValue(SysIds.IsPingNet, false);
            int NetIndex = 0;
            while (true)
            {
                try
                {
                    bool b = false;
                    if (NetPrj == "1")//判断网络切换、连接方式
                    {
                        if (NetIndex > 100)
                        {
                            b = TestBussNet();
                        }
                        else
                        {
                            b = BizCommon.NetPing(SysPara.svrAddr);
                        }
                    }
                    else
                    {
                        b = TestBussNet();
                    }


                    // While SysPara.LostNet is set by a manual offline switch, a good result
                    // changes nothing here. A failed result is still recorded below as 断网.
                    if (b)
                    {
                        if (!SysPara.LostNet)
                        {
                            //判断是否登陆
                            if (string.IsNullOrEmpty(SysPara.Key))
                            {
                                // With no session key, login is tried only when the last state was
                                // not 脱机. After a failed login the loop stops retrying until a
                                // failed connection test moves oldNet to 断网.
                                if (oldNet != NetState.脱机)
                                {
                                    user.iSoftid = SysPara.softid;
                                    user.sIsfast = "0";
                                    user.sUserId = SysPara.operId;
                                    user.sUserPwd = SysPara.Pwd;
                                    LoginUserResult result = bizOper.LoginSvr(user);
                                    if (result.bResult)
                                    {
                                        SysPara.Net = true;
                                        SysPara.Key = result.sKey;
                                        ShowNetState(SysPara.Net);
                                        // Data is refreshed only when coming back from 断网. A first
                                        // login from the initial state does not trigger it.
                                        if (oldNet == NetState.断网)
                                            UpdateData();
                                        oldNet = NetState.联网;
                                    }
                                    else
                                    {
                                        SysPara.Net = false;
                                        ShowNetState(SysPara.Net);
                                        ShowHideBntConNet();
                                        oldNet = NetState.脱机;
                                    }
                                }
                            }
                            else
                            {
                                SysPara.Net = true;
                                ShowNetState(SysPara.Net);
                                // With a key already held, every change into 联网 from either other
                                // state starts a data refresh. Staying online starts none.
                                if (oldNet != NetState.联网)
                                    UpdateData();
                                oldNet = NetState.联网;
                            }
                        }
                    }
                    else
                    {
                        SysPara.Net = false;
                        ShowNetState(SysPara.Net);
                        // The reconnect button is toggled here only when leaving 脱机, pairing with
                        // the toggle made when 脱机 was entered.
                        if (oldNet == NetState.脱机)
                            ShowHideBntConNet();
                        oldNet = NetState.断网;
                    }
                    // A negative count is never shown. The label is rewritten only when the count
                    // differs from the number currently displayed, so an unchanged count causes no
                    // cross-thread call.
                    int notUpTotal = bizSale.GetNotUpload();
                    if (notUpTotal >= 0 &&
                        notUpTotal != Utils.ToIntEx(lblUpdata.Text))
                    {
                        if (lblUpdata.InvokeRequired)
                            lblUpdata.Invoke(
                                new System.Threading.ThreadStart(delegate ()
                                {
                                    try
                                    {
                                        lblUpdata.Text = Utils.ToStringEx(notUpTotal);
                                    }
                                    catch
                                    {
                                        return;
                                    }
                                }));
                        else
                            lblUpdata.Text = Utils.ToStringEx(notUpTotal);
                    }
                }
                catch (Exception ex)
                {
                    // Errors are logged and the loop carries on. One failed pass does not end
                    // polling.
                    Log.WriteLog(typeof(FrmMain), ex);
                }

                System.Threading.Thread.Sleep(1000);
                if (NetIndex > 100)
                {
                    NetIndex = 0;
                }
                NetIndex++;
            }
        }
        #endregion
        #region 会员测试网络
        ///<summary>
        ///会员测试网 
        ///</summary> 
        void TestVipNet()
        {
            
            string NetPrj = BizSystem.GetValue(SysIds.IsPingNet, false);
            int NetIndex = 0;
            while (true)
            {
                try
                {
                    bool b = false;
                    if (NetPrj == "1")//判断网络切换、连接方式
                    {
                        if (NetIndex > 50)
                        {
                            b = PosProxy.TestVipNetMain();
                        }
                        else
                        {
                            b = BizCommon.NetPing(SysPara.vipAddr);
                        }
                    }
                    else
                    {
                        b = PosProxy.TestVipNetMain();
                    }

                    if (b)
                        SysPara.VipNet = true;
                    else
                        SysPara.VipNet = false;
                }
                catch (Exception ex)
                {
                    Log.WriteLog(typeof(FrmMain), ex);
                }

                System.Threading.Thread.Sleep(1000);
                if (NetIndex > 50)
                {
                    NetIndex = 0;
                }
                NetIndex++;
            }
        }

        #endregion

        /// <summary>
        /// Flips the reconnect button between shown and hidden rather than setting a given state.
        /// Callers must pair their calls to keep it in step. Invoke runs the change on the form's
        /// UI thread and blocks the polling thread until it is done.
        /// </summary>
        void ShowHideBntConNet()
        {
            Invoke(new System.Threading.ThreadStart(delegate ()
            {
                if (!bntConNet.Visible)
                    bntConNet.Visible = true;
                else bntConNet.Visible = false;
            }));

        }

        #region 联网控制
        /// <summary>
        /// Acts as a toggle driven by picNet.Tag. When the tag reads 联网, the call switches to
        /// manual offline, and TestNet then ignores good results until LostNet is cleared.
        /// Otherwise it tests the service with a SysPara.LostNetTimeout limit and tries to go
        /// online. It returns true whenever the test passes, even if no login was attempted, and
        /// false on a failed test or an exception.
        /// </summary>
        public bool NetControl()
        {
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
                    // The timeout keeps a slow or hanging service test from freezing the caller
                    // for as long as TestBussNet would take.
                    bool b = RunTimeout.RunTaskWithTimeout(TestBussNet, SysPara.LostNetTimeout);
                    if (b)
                    {

                        BizSysOper bizOper = new BizSysOper();
                        UserInfo user = new UserInfo();
                        if (string.IsNullOrEmpty(SysPara.Key))
                        {
                            // As in TestNet, no login is tried while oldNet is 脱机. In that case
                            // nothing changes, yet the method still returns true.
                            if (oldNet != NetState.脱机)
                            {
                                user.iSoftid = SysPara.softid;
                                user.sIsfast = "0";
                                user.sUserId = SysPara.operId;
                                user.sUserPwd = SysPara.Pwd;
                                SysPara.LostNet = false;
                                LoginUserResult result = bizOper.LoginSvr(user);
                                if (result.bResult)
                                {
                                    SysPara.Net = true;
                                    SysPara.LostNet = false;
                                    SysPara.Key = result.sKey;
                                    ShowNetState(SysPara.Net);
                                    UpdateData();
                                    oldNet = NetState.联网;
                                }
                                else
                                {
                                    // When login fails, the form is still marked online and the
                                    // reconnect button's click handler is run directly.
                                    SysPara.Net = true;
                                    SysPara.LostNet = false;
                                    ShowNetState(SysPara.Net);
                                    this.bntConNet_Click(null, null);
                                }
                            }
                        }
                        else
                        {
                            SysPara.Net = true;
                            SysPara.LostNet = false;
                            ShowNetState(SysPara.Net);
                            UpdateData();
                            oldNet = NetState.联网;
                        }
                        return true;
                    }
                    else
                    {
                        MessageBoxEx.Show("网络不佳或无法连接网络，无法进入联网模式！");
                    }
                    return false;
                }
                catch (Exception ex)
                {
                    Log.WriteLog(typeof(FrmMain), ex);
                    return false;
                }

            }


        }
        #endregion
        #region 自动下载更新
        /// <summary>
        /// Starts BizUpdata.Instance.UpdatePage on a new thread only when the UpInfo enum has at
        /// least one name. IsBackground lets the process exit without waiting for the refresh. Each
        /// call starts its own thread.
        /// </summary>
        void UpdateData()
        {
            try
            {
                int count = Enum.GetNames(typeof(UpInfo)).Length;
                if (count > 0)
                {
                    System.Threading.Thread t = new System.Threading.Thread(new System.Threading.ThreadStart(BizUpdata.Instance.UpdatePage));
                    t.IsBackground = true;
                    t.Start();
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMain), ex);
            }
        }

        #endregion
        #region 自动下传
        /// <summary>
        /// Does nothing while any sale line is on screen, so caches are never swapped mid-sale. It
        /// goes on only when OpenDownloadTimer reports true and pnlItemDetail has a non-negative
        /// height. It then clears the cookie and data caches and, when IsAllCookies is set, reloads
        /// all menus. Finally it reloads pay info and rebinds the item classes in that order.
        /// </summary>
        private void tmrAutoDownload_Tick(object sender, EventArgs e)
        {
            if (!isSale())
            {
                bool b = BizTimeLoadInstance.Instance.OpenDownloadTimer();
                if (b)
                {
                    if (pnlItemDetail.Height < 0)
                    {
                        return;
                    }
                    BizCookies.Clear();

                    DataCache.DelCache("");
                    if (SysPara.Instance.setupOpSet.IsAllCookies)
                        BizCookiesData.LoadCookies();//载入所有菜单
                     SysPara.VPayInfo = BizPay.GetPayInfo();
                    userItemCls1.BindMainClsInfo();
                   
                }
            }

        }

        /// <summary>
        /// A sale is taken to be in progress when pnlSaleDetail holds at least one UserItemNew
        /// control. Closing the form and the timed download both check this.
        /// </summary>
        bool isSale()
        {

            bool b = this.SaleCard.pnlSaleDetail.Controls.OfType<UserItemNew>().Any();
            return b;

        }
        #endregion
        #region 窗体事件
        private void FrmMainNew_Resize(object sender, EventArgs e)
        {
        }
        #endregion

        /// <summary>
        /// Scales the image to fit inside size while keeping its aspect ratio, using the smaller of
        /// the two ratios. For example, 400x200 into 100x100 gives ratios 0.25 and 0.5, so 0.25 is
        /// used and the result is 100x50. The bitmap is exactly that size with no padding. A size
        /// that truncates to 0 makes the Bitmap constructor throw. The caller owns the returned
        /// bitmap, and the source image is not disposed.
        /// </summary>
        private System.Drawing.Image ResizeImage(Image image, Size size)
        {
            int originalW = image.Width;
            int originalH = image.Height;
            float percent = 0.0f;
            float percentW = 0.0f;
            float percentH = 0.0f;
            percentW = ((float)size.Width / (float)originalW);
            percentH = ((float)size.Height / (float)originalH);
            if (percentH < percentW)
                percent = percentH;
            else
                percent = percentW;
            int resizedW = (int)(originalW * percent);
            int resizedH = (int)(originalH * percent);
            //对缩小后的图像进行处理，去掉白边
            Bitmap bitmap = new Bitmap(resizedW, resizedH);
            Graphics graphic = Graphics.FromImage((System.Drawing.Image)bitmap);
            graphic.InterpolationMode = InterpolationMode.HighQualityBicubic;
            graphic.DrawImage(image, 0, 0, resizedW, resizedH);
            graphic.Dispose();
            graphic = null;
            return (System.Drawing.Image)bitmap;
        }

        #region 标题栏
        /// <summary>
        /// Closing is refused while a sale line exists. The operator must settle the sale first.
        /// </summary>
        private void picClose_Click(object sender, EventArgs e)
        {
            if (isSale() == false)
            {

                this.Close();
            }
            else MessageBoxEx.Show(this, "请结算完之后再退出软件！");
        }
        /// <summary>
        /// Stores the cursor's offset from the form's top-left corner, in screen coordinates, so
        /// the drag keeps the grip point under the cursor.
        /// </summary>
        private void pnlTitle_MouseDown(object sender, MouseEventArgs e)
        {
            if (MouseButtons.Left != e.Button) return;
            isLeft = true;
            Point position = this.PointToScreen(e.Location);
            offset = new Point(position.X - this.Left, position.Y - this.Top);
        }
        /// <summary>
        /// New location is the cursor minus the stored offset, clamped at 0. For example, with
        /// offset (30,10) and the cursor at (20,5), the raw (-10,-5) becomes (0,0), so the form
        /// cannot be dragged past the top-left of the screen.
        /// </summary>
        private void pnlTitle_MouseMove(object sender, MouseEventArgs e)
        {
            if (MouseButtons.Left != e.Button) return;
            if (isLeft)
            {
                var point = Control.MousePosition;
                int locX = point.X - this.offset.X;
                int locY = point.Y - offset.Y;

                locX = locX < 0 ? 0 : locX;
                locY = locY < 0 ? 0 : locY;

                this.Location = new Point(locX, locY);
            }
        }
        private void pnlTitle_MouseUp(object sender, MouseEventArgs e)
        {
            isLeft = false;
        }
        #endregion

        #region 会员信息

        /// <summary>
        /// A null argument clears every member field and zeroes the header balances. A non-null
        /// argument copies the member's data into both the form fields and uSaleCardHead1. Null
        /// points and balance values become 0. A non-null sFVipInfo forces points accrual on
        /// whatever is_integral says. Each successful load writes a 会员搜索信息 log entry against the
        /// current sheet with item_id -1, then shows the member on the customer display.
        /// </summary>
        void SetVipInfo(vip_infoResult vip_info)
        {
            vipInfo = vip_info;
            if (vipInfo != null)
            {
                isIntegral = vipInfo.is_integral == "1" ? true : false;
                if (sFVipInfo != null)
                {

                    isIntegral = true;
                }
                vipType = vipInfo.viptype_no;
                this.txtVipNo = this.vipNo = vipInfo.vip_no;

                this.uSaleCardHead1.vipIntegral = vipInfo.vip_integral ?? 0;
                this.vipIntegral = vipInfo.vip_integral ?? 0;

                this.uSaleCardHead1.vipMoeny = vipInfo.spare_amt ?? 0;
                this.vipMoeny = vipInfo.spare_amt ?? 0;

                this.VipName = vipInfo.vip_name;
                pos_log log = new pos_log();
                log.oper_type = Utils.ToStringEx((int)OperType.会员搜索信息);
                log.sheet_no = sheetNo;
                log.item_id = -1;
                log.oper_txt = "会员号：" + vipInfo.vip_no + ",消费前金额：" + vipInfo.spare_amt.ToString() + "是否积分:" + vipInfo.is_integral;
                BizLog.AddLog(log);

                ShowDisplay.ShowDisVipInfo(vipInfo);

            }
            else
            {
                this.txtVipNo = "";
                this.vipNo = "";
                this.vipType = "";
                this.isIntegral = false;
                this.VipName = "";
                this.uSaleCardHead1.vipIntegral = 0;
                this.vipIntegral = 0;
                this.uSaleCardHead1.vipMoeny = 0;
                this.vipMoeny = 0;
            }
        }
        #endregion
        private void pnlTitle_DoubleClick(object sender, EventArgs e)
        {
            picChangeWin_Click(sender, e);
        }

        /// <summary>
        /// When SysPara.Trade is 1 and the operator id is not "1001", the change needs AuthOper
        /// approval for "BP"; a refusal leaves the window as it is. A normal or minimized window is
        /// maximized and the tray icon is hidden. A maximized window either drops to the tray, when
        /// IsCtrlHomeTray is set, or is restored as a strip as wide as the screen and as tall as
        /// the title panel, with TopMost cleared.
        /// </summary>
        private void picChangeWin_Click(object sender, EventArgs e)
        {
            if ((int)SysPara.Trade == 1 && SysPara.operId != "1001")
            {
                bool b = false;
                b = AuthOper.Authorized("BP", "", "");
                if (!b)
                {
                    return;
                }
            }
            if (this.WindowState == FormWindowState.Normal ||
               this.WindowState == FormWindowState.Minimized)
            {
                this.ntfMenu.Visible = false;
                this.WindowState = FormWindowState.Maximized;
                this.picChangeWin.BackgroundImage = Resources.最大化;
                this.picChangeWin.Update();
            }
            else
            {
                if (SysPara.Instance.setupOpSet.IsCtrlHomeTray)
                {
                    this.ntfMenu.Visible = true;
                    this.WindowState = FormWindowState.Minimized;
                }
                else
                {
                    this.WindowState = FormWindowState.Normal;
                    this.picChangeWin.BackgroundImage = Resources.还原;
                    this.picChangeWin.Update();
                    this.Size = new Size(Screen.GetBounds(this).Width, this.pnlTitle.Height);
                    this.TopMost = false;
                }
            }
        }

        /// <summary>
        /// Empty override, so the FrmBase KeyEsc behaviour does not run for this form when KeyEsc
        /// is invoked.
        /// </summary>
        protected override void KeyEsc()
        {

        }

        #region 快捷键
        /// <summary>
        /// Exact comparison with Keys.Control means Ctrl+Home works only with Ctrl alone held.
        /// Ctrl+Shift+Home does not trigger it.
        /// </summary>
        private void actHook_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (Control.ModifierKeys == Keys.Control)
                {
                    switch (e.KeyCode)
                    {
                        case Keys.Home:
                            this.picChangeWin_Click(null, null);
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMain), ex);
            }
        }
        /// <summary>
        /// Alt+F1 opens About and stops there. For other keys the modifier flags are built and the
        /// listed keys are passed to Run with those flags and the key code.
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
                // Ctrl+Alt+Shift and Ctrl+Alt come from e.Modifiers. The single-key checks in the
                // else branch read the live Control.ModifierKeys, which match none of those cases
                // when two or three modifiers are held, so flags set above are kept.
                bool iAlt = false, iCtrl = false, iShift = false;
                if (e.Modifiers == (Keys.Shift | Keys.Control | Keys.Alt))
                {
                    iCtrl = true;
                    iAlt = true;
                    iShift = true;
                }
                else if (e.Modifiers == (Keys.Control | Keys.Alt))
                {
                    iCtrl = true;
                    iAlt = true;
                }
                if (e.Modifiers == (Keys.Shift | Keys.Alt))
                {
                    iAlt = true;
                    iShift = true;
                }
                else
                {
                    if (Control.ModifierKeys == Keys.Control)
                    {
                        iCtrl = true; //1=Control
                    }
                    else if (Control.ModifierKeys == Keys.Alt)
                    {
                        iAlt = true; //2 = Alt
                    }
                    if (Control.ModifierKeys == Keys.Shift)
                    {
                        iShift = true; //4=Shift
                    }
                }



                switch (e.KeyCode)
                {
                    case Keys.Tab:
                    case Keys.Return:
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
                    case Keys.A:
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
                        Run(iAlt, iCtrl, iShift, (int)e.KeyCode, sender, e);
                        break;
                    // End fills the NFC amount with the sale total only when the IsPYPByKey
                    // setting is "1". Otherwise End does nothing.
                    case Keys.End:
                        string payconfigStr = BizSystem.GetValue(SysIds.IsPYPByKey, false);//支持现金客显跳动的条件 必须 付数与应收款一致
                        if (payconfigStr == "1")
                        {
                            this.SetNfcAmt(SaleCard.TotalAmt);
                        }
                        break;
                    default:
                        if (e.KeyCode == Keys.Oemplus)
                        {
                            if (Control.ModifierKeys == Keys.Shift)
                            {
                                AddSaleItemQty();
                            }
                        }

                        break;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }

        }
        #endregion



    }
}
