/*
 * Runs the main sales form's automatic weighing: scale readings trigger AI item recognition, and a
 * single recognised item is added to the sale once the weight is stable. The constructor and the
 * Load handler set up painting, the optional keyboard hook and top-most lock, the tray text, the
 * business objects, the panel layout, background threads and the selected scale driver, and they
 * subscribe ChangeWeight, Wegiht_State and Wegiht_CState to the weight panel. ChangeWeight starts
 * recognition while the weight is above a configured minimum and no candidates exist, and it
 * clears the candidates when the pan empties. Wegiht_State adds the item after repeated stable
 * readings. These handlers share the counters isZore, ainum, isclear, isWD, isStateZore and
 * isnext, which limit how often recognition and adding happen for one placement.
 */
using MILELOR.Cloud.POS;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using EnumSysP = MILELOR.Cloud.POS.Model.Sys_systemEnum;

namespace MILELOR.Cloud.POS
{


	public partial class FrmMainAI : FrmBase
	{

		#region 自动称重 下单

        /// <summary>
        /// 激活当前页面
        /// </summary>
        private void SetActivate()
        {
            // Calls made off the UI thread are re-run on it through Invoke. The form is then
            // forced to the foreground and focus goes to the barcode box, and the foreground
            // window is logged before and after so that failed activation shows in the operator
            // log.
            try
            {
                //hook不能跟其它代码交互, 用这样的方式处理
                if (this.InvokeRequired)
                {
                    this.Invoke(new ThreadStart(() =>
                    {
                        // This recursive call runs on the UI thread, so it takes the else branch.
                        SetActivate();
                    }));
                }
                else
                {
                    //Get当前活动窗口句柄
                    IntPtr currentWindow = WindowsAPI.GetForegroundWindow();
                    Log.OperLog(string.Format("当前活动窗口句柄:{0}，主窗口句柄:{1}", currentWindow, this.Handle));
                    //激活主窗口
                    SetForegroundWindow(this.Handle);
                    this.BringToFront();
                    this.Activate();
                    this.Focus();
                    txtBarcode.Focus();
                    // The foreground window is read again to log whether activation actually took
                    // effect.
                    currentWindow = WindowsAPI.GetForegroundWindow();
                    Log.OperLog(string.Format("当前活动窗口句柄:{0}", currentWindow));
                    int id = -1;
                    // This resolves the process that owns the current foreground window; id starts
                    // at -1 and is filled in by reference.
                    WindowsAPI.GetWindowThreadProcessId(currentWindow, ref id);
                    // The Process object is disposed by the using block after its name and window
                    // title are logged.
                    using (Process p = Process.GetProcessById(id))
                    if (p != null)
                    {
                        string title = WindowsAPI.GetWindowTitle(currentWindow);
                        Log.OperLog(string.Format("当前活动窗口句柄:{0},所在程序：{1},所在窗口:{2}", currentWindow, p.ProcessName, title));
                    }
                }
            }
            catch
            {

            }
        }


        /// <summary>
        /// The constructor builds the designer controls, then turns on double buffering and user
        /// painting. It installs the keyboard hook only when the tray hotkey option is set, and it
        /// starts the window lock only when the form is configured as top-most.
        /// </summary>
        public FrmMainAI()
        {
            InitializeComponent();
            //设置双缓冲，处理绘图闪烁问题
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.Selectable, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            SetStyle(ControlStyles.UserPaint, true);

            // Mouse-wheel scrolling over the form is routed to FrmMain_MouseWheel.
            MouseWheel += FrmMain_MouseWheel;
            keyboardPYM1.ShowEx();
            if (SysPara.Instance.setupOpSet.IsCtrlHomeTray) /// Cntrl + Home 热键最小化到系统托盘
            {
                try
                {
                    // If creating the hook throws, the error is logged and IsKeyBoardHook is not
                    // set to true.
                    actHook = new UserActivityHook(false, true);
                    actHook.KeyDown += new KeyEventHandler(actHook_KeyDown);
                    IsKeyBoardHook = true;
                }
                catch (Exception ex)
                {
                    Log.WriteLog(this.GetType(), "勾键盘失败：原因：" + ex.Message);
                }
            }

            // The lock object is always created and bound to this form, even when it is not
            // started.
            _winlock = new CraneofficeWinLock();
            _winlock.form = this;
            if (SysPara.Instance.setupOpSet.IsMainTopMost)
            {
                this.TopMost = true;
                _winlock.Start(_winlock.OnKeyPress);
            }
        }
        #region 系统托盘
        /// <summary>
        /// 设置系统托盘
        /// </summary>
        private void SetTray()
        {
            // The tray text is chosen by trade type, and a trade not listed here leaves the text
            // unchanged. The tray is then hidden and given the executable's own icon.
            try
            {
                if (SysPara.Trade == PosTrade.超市)
                {
                    ntfMenu.SetText(this, "威云POS商业版");
                }
                else if (SysPara.Trade == PosTrade.服装)
                {
                    ntfMenu.SetText(this, "威云POS服装版");
                }
                else if (SysPara.Trade == PosTrade.整点店铺版)
                {
                    ntfMenu.SetText(this, "店宝贝");
                }
                else if (SysPara.Trade == PosTrade.农资版)
                {
                    ntfMenu.SetText(this, "威云POS农资版");
                }
                else if (SysPara.Trade == PosTrade.新益商通版)
                {
                    ntfMenu.SetText(this, "智慧云");
                }
                // Hides the tray entry; it is shown later when the form goes to the tray.
                ntfMenu.SetControlVisible(this, false, false);
                ntfMenu.Icon = Icon.ExtractAssociatedIcon(Application.ExecutablePath);
            }
            catch
            {

            }
        }
        #endregion
        #region 页面初始化加载
        /// <summary>
        /// The Load handler runs the start-up sequence. Any exception is logged, and the finally
        /// block still restores the cursor and starts the auto-download timer.
        /// </summary>
        private void FrmMain_Load(object sender, EventArgs e)
        {
            try
            {
                SetTray();
                if (SysPara.Instance.setupOpSet.IsMainTopMost) this.TopMost = true;
                picChangeWin.BackgroundImage = ResourcesEx.Properties.Resources.还原;
                picChangeWin.Update();
                // These subscriptions connect scale readings to the weighing logic in this file:
                // ChangeWeight, Wegiht_State and the zero-state flag.
                this.ucpnlWegiht.ChangeWeight += ChangeWeight;

                this.ucpnlWegiht.State += Wegiht_State;

                //重量为0事件
                this.ucpnlWegiht.CState += Wegiht_CState;
                keyboardPYM1.textBox1.TextChanged += TextPY_TextChanged;
                keyboardPYM1.btnCloseNum.Click += KeyBroadPYMClose_Click;
                keyboardPYM1.btnClose.Click += KeyBroadPYMClose_Click;
                keyboardPYM1.textBox1.KeyDown += TextPY_KeyDwon;
                // The manual confirm button is disabled when auto-enter is on; the same setting is
                // applied again further down.
                ucpnlWegiht.btnSureWeight.Enabled = !SysPara.Instance.SelScaleShow.IsAutoEnter;
                // AI import runs on a background task and is not awaited, so loading continues at
                // once.
                Task.Factory.StartNew(() =>
                {
                    BizAI.ImportAI();
                });
                if (SysPara.Instance.SelScaleShow.IsShowMain)
                {
                    ucpnlWegiht.SetControlVisible(true, false);
                }
                Cursor = Cursors.WaitCursor;
                lblSoftId.SetText(SysPara.softid.ToStringEx());
                lblOper.SetText(SysPara.operId);
                itemCls = new BizItemCls();
                itemInfo = new BizItemInfo();
                bizSale = new BizSale();
                sheet = new BizSheetNo();
                bizPosUser = new BizPosUser();

                // A 4000 ms timer periodically checks whether the lock screen should appear.
                tmrChkLock.SetInterval(this, 4000); //定时做锁屏界面检查
                tmrChkLock.SetEnabled(this, true);
                lblSaleMan.SetText("");
                Control.CheckForIllegalCrossThreadCalls = false;
                /////////////////////////////
                // 设置布局
                /////////////////////////////
                int leftWidth = 0;
                // With no configured left width, a percentage is derived from panel3's designed
                // width against the screen width, plus 1. For example, 600 on a 1920 screen gives
                // 31.25, which is converted by ToIntEx and then increased by 1.
                if (SysPara.Instance.setupOpSet.Main_LeftWidth <= 0)
                    leftWidth = (panel3.Width.ToDecimal() / Screen.PrimaryScreen.Bounds.Width.ToDecimal() * 100).ToIntEx() + 1;
                else
                    leftWidth = SysPara.Instance.setupOpSet.Main_LeftWidth;

                // The percentage is applied to the form width. For example, 32 on a 1024-wide form
                // gives 327.68 before conversion, and both left panels get that width.
                int iWidth = (leftWidth / 100.0m * Width).ToIntEx();
                panel3.SetWidth(iWidth);
                pnlSaleDetail.SetWidth(iWidth);
                // The two info panels each take half of panel3's new width.
                iWidth = (panel3.Width.ToDecimal() / 2).ToIntEx();
                pnlinfo1.SetWidth(iWidth);
                pnlinfo2.SetWidth(iWidth);
                // panel6 takes whatever width of panel7 remains after panels 5, 8 and 9, and the
                // barcode box is 4 pixels narrower so it fits inside panel6.
                panel6.SetWidth(panel7.Width - panel5.Width - panel8.Width - panel9.Width);
                txtBarcode.SetWidth(panel6.Width - 4);
                /////////////////////////////



                InitializeData();
                BizSysOper.AddLoginTime();
                lockTime = BizCommon.GetLockTime();

                lblVer.SetText(BizUpdateApp.BizGetLocalVer());
                // The licence expiry date is read from a system parameter keyed by the enum's
                // numeric value as a string; it is shown in the label and also passed to ShowMsg.
                string time = BizSysParam.GetValue(((int)EnumSysP.系统授权到期日).ToString());
                lblDueDate.SetText(this, string.Format("到期日期:{0}", time));
                // The three polling threads are background threads, so they do not keep the
                // process alive on exit.
                Thread testNetThread = new Thread(TestNet);
                testNetThread.IsBackground = true;
                testNetThread.Start();
                Thread testVIPNetThread = new Thread(TestVipNet);
                testVIPNetThread.IsBackground = true;
                testVIPNetThread.Start();
                Thread testGetOrderThread = new Thread(TestGetOrder);
                testGetOrderThread.IsBackground = true;
                testGetOrderThread.Start();
                ShowDisplay.Show(Location);
                lblvipIntegral.SetText("0");
                lblvipMoeny.SetText("0");
                lblVipName.SetText("");
                lblVipNo.SetText("");
                btnZoreCodeItem.SetControlVisible(SysPara.Trade == PosTrade.超市, false);
                LoadCompanyInfo();
                ShowUpInfo();
                ShowBackImage();
                ShowMsg(time);
                int height = Screen.PrimaryScreen.Bounds.Height;
                int width = Screen.PrimaryScreen.Bounds.Width;
                // Buttons are repositioned only on an exact 800x600 primary screen.
                if (height == 600 && width == 800)
                {
                    this.SetButtonLocation();
                }
                isprint = SysPara.Instance.setupPrintSet.IsPrint;
                if (isprint)
                    picIsPrint.BackgroundImage = ResourcesEx.Properties.Resources.printNew;
                else
                    picIsPrint.BackgroundImage = ResourcesEx.Properties.Resources.noprintNew;
                ucpnlWegiht.btnSureWeight.Enabled = !SysPara.Instance.SelScaleShow.IsAutoEnter;
                setQueryType();
                // The barcode hint for no-code selling appears only when the CanSellNoCodeItem
                // parameter is "1".
                if (BizSysParam.GetValue(SysIds.CanSellNoCodeItem) == "1")
                    txtBarcode.SetHintText("0~100进行无码销售");
                else
                    txtBarcode.SetHintText("");
                // The configured scale name selects the device start-up: the first group opens a
                // serial connection, and three other models are cleared to zero. Any other name
                // gets no initialisation here.
                string gname = SysPara.Instance.SelScaleShow.scalgeName;
                if (gname == "PS1XD" || gname == "PS1X6" || gname == "PS1X-New")
                {
                    EBDingJianNew.CreateComm();
                }
                else if (gname == "LONGFLY ACS-C6")
                {
                    EBLongFly.ClearTocZero();
                }
                else if (gname == "中崎MSART-A182")
                {
                    EBZhongQi.ClearTocZero();
                }
                else if (gname == "寺冈5800II")
                {
                    EBSiGangII.ClearTocZero(); ;
                }
                if (SysPara.Instance.setupMoneyBox.SeledShowDevice == "VC110")
                {
                    HSDisplay.OpenHSCom();
                }
                // The BizCommon price and quantity formatters are attached to the shared static
                // delegates with +=.
                Model.Static.StaticDelegateOld._FormatPrice += new Model.Static.StaticDelegateOld.FormatPrice(BizCommon.FormatPrice);
                Model.Static.StaticDelegateOld._FormatQty += new Model.Static.StaticDelegateOld.FormatQty(BizCommon.FormatQty);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainAI), ex);
            }
            finally
            {
                // These steps run even when loading failed, so the cursor is always reset and the
                // auto-download timer is always wired.
                Cursor = Cursors.Default;
                tmrAutoDownload.Tick += tmrAutoDownload_Tick;
                LoadAutoLoadTimer(); //加载自动下载定时器
            }
        }
        #endregion
        #region 自动称重


        /// <summary>
        /// 显示识别状态
        /// </summary>
        /// <param name="msg"></param>
        private void ShowAiState(string msg)
        {
            lblAIState.SetText(msg);
        }
        private void ClearAI()
        {
            // Only the status label and the candidate panel are cleared; the AIItem list is
            // cleared separately by ClearAIItem.
            ShowAiState("");
            pnlAIItemDetail.ClearPanel();
        }

        /// <summary>
        /// 称重界面称重重量不为空时事件
        /// </summary>
        /// <param name="deckg"></param>
        /// <param name="bo"></param>
        private void Wegiht_State(decimal deckg, bool bo)
        {
            // Readings are ignored while the pinyin search panel is open.
            if (pnlPYM.Visible) return;
            // The minimum weight is a gram string. The "g" is stripped and the value divided by
            // 1000 to get kilograms, so the default "4g" becomes 0.004.
            string mweigth = SysPara.Instance.SelScaleShow.MinAIWeight;
            if (string.IsNullOrEmpty(mweigth)) mweigth = "4g";
            decimal mw = decimal.Parse(mweigth.Replace("g", ""));
            decimal weight = mw / 1000m;
            Log.WriteDebug(string.Format("自动添加商品重量：{0} 最小识别重量:{1}", deckg,weight));
            // Light readings are counted. The check runs before the increment, so the reset
            // happens on the fifth light reading since the last reset. It clears isnext and isWD,
            // which lets the next placed item be added.
            if (deckg <= weight)
            {/// 添加0清到1，解决当自动添加商品时 下一根未放时不能识别商品BUG

                if (isStateZore > 3)
                {
                    isnext = 0;
                    isWD = 0;
                    isStateZore = 0;
                    Log.WriteDebug("是否换商品:" + isnext);
                }
                isStateZore++;

            }
            else
            {
                // Only readings with bo true count toward stability.
                if (bo)
                {

                    // Because the check comes before isWD++, adding starts from the fifth counted
                    // reading since isWD was last reset.
                    if (isWD > 3)  //当为稳定之后
                    {
                        // An item is added only when there is exactly one candidate, nothing has
                        // been added since the last reset, and auto-add is enabled.
                        if (AIItem.Count == 1 && isnext == 0 && SysPara.Instance.SelScaleShow.IsAIAddSale)
                        {
                            // This early return also skips isWD++, so the count stays where it was
                            // for that reading.
                            if (AIItem.FirstOrDefault().sale_prc == 0 && AIItem.FirstOrDefault().itemInfo.item_flag == "01" && SysPara.Instance.SelScaleShow.IsShowMain)
                            {
                                //当重量识别数为1并且识别出不是计件商品并且界面显示在前台（通过无码销售到 菜品界面 不隔只放），认为只放了识别出的一根条码商品，手动添加
                                return;
                            }
                            // isnext is raised before adding, so later stable readings for the
                            // same placement fail the isnext == 0 test.
                            isnext++;// 解决当Windows下拍照会有两张图片，导致一次称重添加两个商品
                            Log.WriteDebug("自动添加商品");
                            // Scale events can arrive off the UI thread, so the add is marshalled
                            // through Invoke.
                            if (this.InvokeRequired)
                            {
                                this.Invoke(new ThreadStart(() =>
                                {
                                    ItemInfo_ClickItemChange_AI(AIItem.FirstOrDefault(), null);
                                }));
                            }
                            else
                            {
                                ItemInfo_ClickItemChange_AI(AIItem.FirstOrDefault(), null);
                            }
                        }
                    }
                    isWD++;
                }
            }

        }

        /// <summary>
        /// 重量改变时调用AI自动称重
        /// </summary>
        /// <param name="weight"></param>
        public void ChangeWeight(decimal weight)
        {
            Log.WriteDebug("重量改变");
            Log.WriteDebug("AppExit:" + SysPara.AppExit);
            // Readings are ignored during application exit or while the pinyin panel is open.
            if (SysPara.AppExit) return;
            if (pnlPYM.Visible) return;

            string mweigth = SysPara.Instance.SelScaleShow.MinAIWeight;
            if (string.IsNullOrEmpty(mweigth)) mweigth = "4g";
            decimal mw = decimal.Parse(mweigth.Replace("g", ""));
            decimal weight2 = mw / 1000m; //最小识别重量阈值
            if (weight <= weight2)
            {
                // isZore is 0 after the last recognition attempt. The first light reading
                // therefore only counts, and the second or third clears the candidates and resets
                // ainum. Once isZore reaches 3, further light readings clear nothing.
                if (isZore > 0 && isZore < 3)
                {
                    ainum = 0;
                    Log.WriteDebug("重量为0,重新识别" + weight);
                    // isclear makes the clearing happen once per empty pan; a heavy reading sets
                    // it back to false.
                    if (!isclear)
                    {
                        ClearAIItem();
                        ClearAI();
                        isclear = true;
                    }
                }
                isZore++;
            }
            else
            {
                isclear = false;
                // A heavy reading closes the pinyin panel and keyboard and empties the search
                // text.
                pnlPYM.SetControlVisible(false,false);
                keyboardPYM1.SetControlVisible(false,false);
                keyboardPYM1.textBox1.SetText("");
                // No new recognition runs while candidates exist; this return also leaves isZore
                // untouched.
                if (AIItem.Count > 0) return;
                isZore = 0;
                // The check comes before ainum++, so AI() runs at most four times until a
                // qualifying light reading resets ainum.
                if (ainum > 3) return;
                AI();
                ainum++;
            }
        }

        /// <summary>
        /// 拼音码查询关键字改变时触发
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TextPY_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Live search runs only when real-time query is checked. It also skips empty text,
                // single characters and all-digit input.
                if (!keyboardPYM1.chkRealTimeQuery.Checked)
                {
                    return;
                }
                if (keyboardPYM1.textBox1.Text == "") return;
                if (keyboardPYM1.textBox1.Text.Length < 2) return;
                if (System.Text.RegularExpressions.Regex.IsMatch(keyboardPYM1.textBox1.Text, @"^\d+$")) return;
                Log.WriteDebug("拼音码键盘搜索" + keyboardPYM1.textBox1.Text);
                string itemcls = string.Empty;
                // When the option is set, the search is limited to the currently checked category
                // button's tag, if a button is checked.
                if (SysPara.Instance.setupOpSet.IsPYMOnlyCls)
                {
                    BtnState btn = GetCheckedItem();
                    if (btn != null)
                    {
                        itemcls = btn.Tag.ToStringEx();
                    }
                }
                // The stopwatch only measures the search so its duration can be logged in
                // milliseconds.
                Stopwatch sw = new Stopwatch();
                sw.Reset();//重置计时器
                sw.Start();//起始计时器
                SechItem(new bi_itemparam()
                {
                     sechkey = keyboardPYM1.textBox1.Text,
                    PYMitemCls = itemcls,
                    IsPYMSeach = true,
                }, 0, false, false, false, true, keyboardPYM1.chkRealTimeQuery.Checked);
                sw.Stop();//停止计时器
                Log.WriteDebug("运行时间:" + sw.Elapsed.TotalMilliseconds);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainAI), ex);
            }


        }



        /// <summary>
        /// 查询商品信息
        /// </summary>
        /// <param name="sechkey">关键字</param>
        private void SechItemAI(string sechkey)
        {
            try
            {
                // The search always starts on page 1. It uses the current query type unless the
                // AI-search-like setting forces a Like match.
                indexPage = 1;
                QueryType type = queryType;
                if (SysPara.Instance.setupOpSet.IsAISearchLike) type = QueryType.Like;
                Log.WriteDebug("AI键盘开始搜索");
                // The parameters are stored in the itemParam field rather than a local variable.
                itemParam = new bi_itemparam()
                {
                    pageIndex = indexPage,
                    sechkey = sechkey,
                    queryType = type,
                    scan_source = 0
                };
                // Matching items are bound into the AI candidate panel and their names are logged;
                // scanBarcode is then emptied.
                List<bi_item> items = itemInfo.BindItemDataAI(pnlAIItemDetail, itemParam, true, 0, 0, "amt", false, true);
                Log.WriteDebug("AI键盘搜索到商品：" + string.Join(",", items.Select(p => p.item_name)));
                scanBarcode = string.Empty;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainAI), ex);
            }
        }


        private bi_item SechItemAIByChoiceCodeType(string sechkey)
        {
            // The result starts as a new empty bi_item, and that is what comes back if the search
            // returns null or an exception is caught.
            bi_item item = new bi_item();
            try
            {

                Log.WriteDebug("AI键盘开始搜索");
                bi_itemparam itemparam = new bi_itemparam()
                {
                    parent_no = "0",
                    itemCls = "",
                    softid = SysPara.softid,
                    sechkey = sechkey

                };
                List<bi_item> searchItems = bizItemInfo.GetItemByChoiceCodeType(itemparam);
                // With two or more matches, the operator picks one in a dialog, and iSelItemId
                // indexes the list. A cancel returns null.
                if (searchItems != null && searchItems.Count >= 2)
                {
                    int index = 0;
                    using (FrmSaleSelItem frm = new FrmSaleSelItem(searchItems))
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        index = frm.iSelItemId;
                        item = searchItems[index];
                    }
                    else
                        item = null;
                }
                else
                {
                    // With a non-null list of fewer than two items, the first element is returned;
                    // an empty list makes the indexing throw, and the catch logs it and returns
                    // the empty item.
                    if (searchItems != null)
                        item = searchItems[0];
                }
                return item;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainAI), ex);
                return item;
            }
           
        }

        /// <summary>
		/// 清空AI学习
		/// </summary>
		private void ReAI_Click(object sender, EventArgs e)
        {

            // Clearing AI learning is possible only when AI has been initialised (IsAIInit == 1)
            // and authorisation for "RS" succeeds.
            if (SysPara.IsAIInit == 1)
            {
                try
                {

                    bool authResult2 = AuthOper.Authorized("RS", "", "");
                    if (!authResult2)
                    {
                        return;
                    }
                    // The learned data is reset first, then the local candidates are cleared and
                    // success is reported.
                    BizAI.reidentify();
                    ClearAIItem();
                    ShowAiState("清空学习成功");
                }
                catch (Exception ex)
                {
                    Log.WriteLog(typeof(FrmMainAI), ex);
                }
            }

        }

        /// <summary>
        /// 关闭拼音框
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void KeyBroadPYMClose_Click(object sender, EventArgs e)
        {
            // Closing the pinyin panel brings the candidate panel back. It also lets ChangeWeight
            // and Wegiht_State handle readings again, because both return while pnlPYM is visible.
            pnlPYM.SetControlVisible(false,false);
            pnlAIItemDetail.SetControlVisible(true,false);
        }



        /// <summary>
        /// 重量为0事件
        /// </summary>
        /// <param name="state"></param>
        private void Wegiht_CState(bool state)
        {
            // The zero-weight state from the scale panel is stored in IsReZore.
            IsReZore = state;
        }

        private void ReShowPnlWeight()
        {
            // BeginInvoke queues the update on the panel's UI thread without waiting. The amount
            // is price times weight; for example, 12.50 × 0.368 = 4.60 is shown as "4.60".
            ucpnlWegiht.BeginInvoke(new ThreadStart(() =>
            {
                decimal jjj = ucpnlWegiht.lblPrice.Text.ToDecimal() * ucpnlWegiht.lblWeight.Text.ToDecimal();
                string moneyRound = BizSystem.GetValue(SysIds.IsMoneyRudPriceAmt);
                // Rounding through GetPosdecimal applies only when IsMoneyRudPriceAmt is "2" or
                // "12".
                if (moneyRound == "2" || moneyRound == "12")
                {
                    jjj = BizPrice.GetPosdecimal(jjj.ToDecimal());
                }

                ucpnlWegiht.lblAmt.SetText(jjj.ToString("0.00"));
            }));
        }

        #endregion
        private void ClearAIItem()
        {
            // A null list is replaced by an empty one, so later Count and FirstOrDefault calls in
            // the weight handlers have a list to work on.
            if (AIItem != null)
            {
                AIItem.Clear();
            }
            else
            {
                AIItem = new List<UserItem>();
                AIItem.Clear();
            }
            // The business layer's own AI candidate store is cleared as well, keeping it in step
            // with AIItem.
            bizItemInfo.ClearAIItem();
        }

        #endregion
    }
}
