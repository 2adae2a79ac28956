/*
 * Handles the main sales form's scale readings, its image recognition of weighed goods, its
 * start-up wiring and its panel layout. FrmMain_Load subscribes ChangeWeight and Weight_State to
 * the weight panel. ChangeWeight shows the AI panel and calls AI() once the weight passes a
 * configured minimum. Weight_State adds the single recognised item to the sale when the reading is
 * stable. The fields isZore, ainum, isclear and isnext are shared between these handlers to limit
 * repeated recognition and repeated adds per load. Left-panel width comes from the Main_LeftWidth
 * percentage or from the designer width, and it is recomputed when the display changes.
 */
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.Pub;
using System;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Media;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS
{
    public partial class FrmMain : FrmBase
    {

        /// <summary>
        /// 重量改变时自动更新数量
        /// </summary>
        /// <param name="weight"></param>
        public void ChangeWeight(decimal weight)
        {
            Log.Debug("AppExit:" + Model.SysPara.AppExit);

            // Once the application is exiting, readings are ignored so nothing touches the UI.
            if (Model.SysPara.AppExit)
                return;
            Log.Debug("键盘状态："+ keyBoardCommonNew1.Visible);
            //设置计重商品重量为0时不识别为第一件商重量为0
            var scaleShow = base.setupSet.SelScaleShow;
            // MinAIWeight is held as grams with a "g" suffix. Removing the suffix and dividing by
            // 1000 gives kilograms, so "4g" becomes 0.004. A value that does not parse as a number
            // once "g" is removed makes decimal.Parse throw.
            var minWeightStr = scaleShow.MinAIWeight;
            if (string.IsNullOrEmpty(minWeightStr))
                minWeightStr = "4g";
            decimal minWeight = decimal.Parse(minWeightStr.Replace("g", ""));
            decimal minWeighKg = minWeight / 1000;
            // A reading at or below the minimum counts as an empty scale.
            if (weight <= minWeighKg)
            {
                // The first low reading only increments isZore. From the second one on, the
                // recognition state is reset. For example, 0.002 then 0.001 with isZore at 0
                // leaves isZore at 1 and then clears.
                if (isZore > 0)
                {
                    // Resetting ainum lets recognition run again for the next item put on the
                    // scale.
                    ainum = 0;
                    Log.Debug("重量为0,重新识别" + weight.ToString());
                    // isclear makes the clear run once per empty period. It is set back to false
                    // when the weight rises again.
                    if (!isclear)
                    {
                        AIItem.Clear();
                        ClearAI();
                        isclear = true;
                    }
                }
                isZore++;
                return;
            }
            isclear = false;
            // Invoke runs this on the form's thread. It hides the pinyin keyboard and disables its
            // button while a weight is present.
            Invoke(new ThreadStart(() =>
            {
                pnlPYM.Visible = keyboardPYM1.Visible = false;
                this.keyboardPYM1.textBox1.Text = "";
                this.btnPYM.Enabled = false;
            }));
            // If candidates from an earlier recognition remain, no new recognition starts, and
            // isZore is not reset on this path.
            if (this.AIItem.Count > 0) return;
            isZore = 0;
            // Starting from 0, ainum allows AI() to run for values 0 through 3. That is four
            // attempts per load while AIItem stays empty, until an empty-scale reading resets it.
            if (ainum > 3) return;
            Invoke(new ThreadStart(() =>
            {
                this.pnlItemDetail.Visible = false;
                this.panelLine4.Visible = false;
                this.panelAI.Visible = true;
                // The AI keyboard takes half the height of panelAI, and its width is matched to
                // the panel below.
                this.pnlKeyBorad.Height = this.keyBoardCommonNew1.Height = this.panelAI.Height /2;
                Log.Debug("设置虚拟键盘宽度");
                this.keyBoardCommonNew1.Width = this.panelAI.Width;
                this.keyBoardCommonNew1.Visible = true;
                this.pnlKeyBorad.Visible = true;
                this.pnlAIItemDetail.Visible = true;
                this.panelAI.Update();

            }));
            // AI() runs on the calling thread after the panel has been made visible through
            // Invoke.
            AI();
            ainum++;
        }

        #region AI识图
        /// <summary>
        /// 自动添加重量商品
        /// </summary>
        private void Weight_State(decimal deckg, bool bStable)
        {
            // The threshold is derived the same way as in ChangeWeight, e.g. "4g" gives 0.004 kg.
            var scaleShow = base.setupSet.SelScaleShow;
            var minWeightStr = scaleShow.MinAIWeight;
            if (string.IsNullOrEmpty(minWeightStr))
                minWeightStr = "4g";
            decimal minWeight = decimal.Parse(minWeightStr.Replace("g", ""));
            decimal minWeighKg = minWeight / 1000;
            Log.Debug(string.Format("自动添加商品重量：{0} 最小识别重量:{1}", deckg, minWeighKg));
            //重量为0不添加商品
            if (deckg <= minWeighKg)
            {
                // Setting isnext to 0 on an empty scale re-arms the auto-add for the next load.
                isnext = 0;
                Log.Debug("是否换商品:" + isnext);
                return;
            }
            if (bStable)
            {
                // The add happens only for a stable reading with exactly one candidate, not yet
                // added for this load, and with IsAIAddSale turned on.
                if (AIItem.Count == 1 && isnext == 0 && scaleShow.IsAIAddSale)
                {
                    var firstItem = AIItem.FirstOrDefault();
                    Log.Debug("自动添加商品");
                    // The add goes through the form's thread when this handler is called from
                    // another thread.
                    if (InvokeRequired)
                    {
                        this.Invoke(new ThreadStart(() =>
                        {
                            this.AiAddSaleItem(firstItem);
                        }));
                    }
                    else
                    {
                        this.AiAddSaleItem(firstItem);
                    }
                    // After this, isnext is no longer 0, so later stable readings of the same load
                    // add nothing more.
                    isnext = isnext + 1;
                }
            }

        }
        /// <summary>
        /// 重新识左事件
        /// </summary>
        private void ReAI_Click(object sender, EventArgs e)
        {
            // Re-recognition needs existing candidates and IsAIInit equal to 1. Otherwise the
            // click does nothing.
            if (this.AIItem.Count <= 0 || Model.SysPara.IsAIInit != 1)
            {
                return;
            }
            try
            {
                // Both builders are reused across iterations. Each is cleared before each delete
                // call, which takes the item_id in sb_item_id and uses sb_error_info, created with
                // 1024 characters of capacity, for error output. Its content is not read here.
                StringBuilder sb_item_id = new StringBuilder();
                StringBuilder sb_error_info = new StringBuilder(1024);

                //清除原来数据
                foreach (var item in this.AIItem)
                {
                    sb_error_info.Clear();
                    sb_item_id.Clear();
                    sb_item_id.Append(item.itemInfo.item_id);
                    BWGoodsAICore.gai_item_delete(sb_item_id, sb_error_info);
                }
                // After every current candidate has been passed to gai_item_delete, AI() is called
                // again. Any exception in the loop or in AI() is logged.
                AI();

            }
            catch (Exception ex)
            {
                Log.Error(ex);

            }
        }
        private void TextPYM_TextChanged(object sender, EventArgs e)
        {
            //搜索标准拼音
            try
            {
                //搜索标准拼音
                if (keyBoardCommonNew1.textBox1.Text == "")
                {
                    // Empty text is ignored, so clearing the box does not start a search.
                    return;
                }
                Log.Debug("AI键盘搜索" + keyBoardCommonNew1.textBox1.Text);
                // A search runs on every change of the text, so each keystroke triggers
                // SechItemAI.
                this.SechItemAI(keyBoardCommonNew1.textBox1.Text);

            }
            catch (System.Exception ex)
            {
                Log.Error(ex);
            }

        }
        /// <summary>
        /// 主界面加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmMain_Load(object sender, EventArgs e)
        {
            try
            {
                try
                {
                    // The whole load body sits in an inner try. If any step throws, it is logged,
                    // the remaining steps are skipped, and the finally block still runs.
                    TopMost = base.setupSet.setupOpSet.IsMainTopMost;
                    Log.Debug("加载触摸界面");
                    this.Cursor = Cursors.WaitCursor;
                    //初始化
                    screenWidth = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width;
                    picChangeWin.BackgroundImage = MILELOR.Cloud.POS.ResourcesEx.Properties.Resources.还原;
                    // Events of both on-screen keyboards are hooked here. The AI keyboard's mode
                    // change clears recognition, and its AI button re-runs it through ReAI_Click.
                    keyBoardCommonNew1.ChangeMode += ClearAI;
                    keyBoardCommonNew1.textBox1.TextChanged += TextPYM_TextChanged;
                    keyBoardCommonNew1.textBox1.KeyDown += TextPYM_KeyDown;

                    keyBoardCommonNew1.BtnAI.Click += ReAI_Click;
                    keyBoardCommonNew1.btnClose.Click += KeyBroadAIClose_Click;

                    keyboardPYM1.textBox1.TextChanged += TextPY_TextChanged;
                    keyboardPYM1.btnClose.Click += KeyBroadPYMClose_Click;
                    keyboardPYM1.textBox1.KeyDown += TextPY_KeyDown;

                    lblSoftId.Text = Model.SysPara.softid.ToStringEx();
                    Stopwatch sw = Stopwatch.StartNew();
                    itemCls = new BizItemCls();
                    itemInfo = new BizItemInfo();
                    bizSale = new BizSale();
                    sheet = new BizSheetNo();
                    bizPosUser = new MILELOR.Cloud.POS.BLL.BizPosUser();
                    sw.Stop();
                    this.tmrChkLock.Interval = 4000;
                    this.tmrChkLock.Enabled = true;
                    this.lblSaleMan.Text = "";
                    Control.CheckForIllegalCrossThreadCalls = false;
                    // iniAi runs as a task, so loading continues without waiting. ReAI_Click
                    // checks IsAIInit before using recognition.
                    Task.Factory.StartNew(iniAi);
                    iLeftCtrlWidth = pnlLeftCtrl.Width;
                    int mainWidth = 0;
                    // Without a configured percentage, one is taken from the designer width
                    // against the screen, plus one. For example, 480 on a 1920 screen gives 25,
                    // then 26. It is then applied to the form width, whereas ResizePanel applies
                    // it to the screen width.
                    if (base.setupSet.setupOpSet.Main_LeftWidth <= 0)
                    {
                        mainWidth = (UtilityHandler.ToIntEx((UtilityHandler.ToDecimal(iLeftCtrlWidth) / UtilityHandler.ToDecimal(System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width)) * 100)) + 1;
                    }
                    else
                        mainWidth = base.setupSet.setupOpSet.Main_LeftWidth;
                    int width = UtilityHandler.ToIntEx(((decimal)mainWidth / 100) * base.Width);
                    this.pnlSaleDetail.Width = width;
                    pnlLeftCtrl.Width = width;
                    // The two info panels each take half of the left panel, and panel6 fills what
                    // its three neighbours leave of panel7.
                    this.pnlinfo2.Width = this.pnlinfo1.Width = UtilityHandler.ToIntEx(pnlLeftCtrl.Width / 2m);
                    panel6.Width = panel7.Width - this.panel5.Width - this.panel8.Width - this.panel9.Width;
                    sw.Reset();
                    sw.Start();
                    InitializeData();
                    sw.Stop();
                    BizSysOper.AddLoginTime();//日志记录
                    lockTime = BizCommon.GetLockTime();
                    lblVer.Left = this.picLog.Right + 1;
                    lblVer.Text = Model.SysPara.LocalVer;
                    lblSoftName.Left = lblVer.Left + lblVer.Width;
                    string endSuport = preSysPara.expire_date;
                    lblDueDate.Text = "到期日期:" + endSuport;
                    // The three polling loops run as background threads, so they do not keep the
                    // process alive when the form closes.
                    Thread cycleCheckNet = new Thread(TestNet);
                    cycleCheckNet.IsBackground = true;
                    cycleCheckNet.Start();

                    Thread autoGetOrder = new Thread(TestGetOrder);
                    autoGetOrder.IsBackground = true;
                    autoGetOrder.Start();

                    Thread checkVipNet = new Thread(TestVipNet);
                    checkVipNet.IsBackground = true;
                    checkVipNet.Start();

                    MILELOR.Cloud.POS.Pub.ShowDisplay.Show(this.Location);

                    this.lblvipIntegral.Text = "0";
                    this.lblvipMoeny.Text = "0";
                    this.lblVipName.Text = "";
                    this.lblVipNo.Text = "";
                    ShowMsg(endSuport); //登陆界面后显示
                    ShowUpInfo(); //显示升级信息
                    int scrrenHeight = Screen.PrimaryScreen.Bounds.Height;
                    int scrrenWidth = Screen.PrimaryScreen.Bounds.Width;
                    // The tool buttons are repositioned only at exactly 800x600.
                    if (scrrenHeight == 600 && scrrenWidth == 800)
                    {
                        SetButtonLocation();
                    }
                    isprint = base.setupSet.setupPrintSet.IsPrint;

                    if (isprint)
                        picIsPrint.BackgroundImage = MILELOR.Cloud.POS.ResourcesEx.Properties.Resources.printNew;
                    else
                        picIsPrint.BackgroundImage = MILELOR.Cloud.POS.ResourcesEx.Properties.Resources.noprintNew;
                    // With IsAutoEnter on, the confirm-weight button stays disabled. The same
                    // assignment is repeated below.
                    ucpnlWegiht.btnSureWeight.Enabled = !setupSet.SelScaleShow.IsAutoEnter;
                    setQueryType();
                    bizPosUser.UserLogin();
                    string wmsell = BizSystem.GetValue(Model.SysIds.CanSellNoCodeItem, false);
                    if (wmsell == "1")
                        txtBarcode.HintText = "0~100进行无码销售";
                    else
                        txtBarcode.HintText = "";
                    // Scale start-up depends on the configured model name. Unknown names get no
                    // start-up call.
                    if (setupSet.SelScaleShow.scalgeName == "PS1XD" || setupSet.SelScaleShow.scalgeName == "PS1X6" || setupSet.SelScaleShow.scalgeName == "PS1X-New")
                    {
                        EBDingJianNew.CreateComm();    //定检
                    }
                    else if (setupSet.SelScaleShow.scalgeName == "LONGFLY ACS-C6")
                    {
                        EBLongFly.ClearTocZero();//龙浩电子秤
                    }
                    else if (setupSet.SelScaleShow.scalgeName == "中崎MSART-A182")
                    {
                        // The zero command is sent only if the serial port opened.
                        if (MILELOR.Cloud.POS.Device.EBZhongQi.OpenConnect(setupSet.SelScaleShow.SerialPort, UtilityHandler.ToIntEx(setupSet.SelScaleShow.BaudRate)))
                            MILELOR.Cloud.POS.Device.EBZhongQi.ClearTocZero();  //中崎打开端口
                    }
                    else if (setupSet.SelScaleShow.scalgeName == "寺冈5800II")
                    {
                        EBSiGangII.ClearTocZero(); //寺冈电子秤
                    }

                    if (setupSet.setupMoneyBox.SeledShowDevice == "VC110")
                    {
                        HSDisplay.OpenHSCom();
                    }
                    //委托格式化价格和数量
                    StaticDelegateOld._FormatPrice += new StaticDelegateOld.FormatPrice(BizCommon.FormatPrice);
                    StaticDelegateOld._FormatQty += new StaticDelegateOld.FormatQty(BizCommon.FormatQty);
                    //委托改变重量
                    ucpnlWegiht.ChangeWeight += new Action<decimal>(ChangeWeight);
                    ucpnlWegiht.State += new Action<decimal, bool>(Weight_State);
                    ucpnlWegiht.btnSureWeight.Enabled = !setupSet.SelScaleShow.IsAutoEnter;
                    ucpnlWegiht.Visible = setupSet.SelScaleShow.IsShowMain;
                    ucpnlWegiht.lblPrice.DoubleClick += lblPrice_DoubleClick;

                    // 初始化NFC金额
                    SetNfcAmt(1, true);
                }
                catch (Exception ex)
                {
                    Log.Error(ex);
                }
            }
            finally
            {
                // The finally block always restores the cursor, hooks the download timer and lays
                // out the weight panel, even after a failed load.
                this.Cursor = Cursors.Default;
                Log.Debug("加载自动下载计时器");
                this.tmrAutoDownload.Tick += new EventHandler(tmrAutoDownload_Tick);
                LoadAutoLoadTimer();
                Log.Debug("初始化称重界面");
                ReShowPnlWeight();
                Log.Debug("触摸界面加载完毕");
            }
        }
        #endregion
        #region AI键盘收索

        /// <summary>
        /// 关闭AI键盘
        /// </summary>
        private void KeyBroadAIClose_Click(object sender, EventArgs e)
        {
            if (pnlKeyBorad.InvokeRequired)
            {
                // Only the keyboard's container panel is hidden. The keyboard control itself keeps
                // its visibility.
                pnlKeyBorad.Invoke(new ThreadStart(() =>
                {
                    this.pnlKeyBorad.Visible = false;
                }));
            }
            else
            {
                this.pnlKeyBorad.Visible = false;
            }
        }
        #endregion

        #region 调整布局
        /// <summary>
        /// 当分辨率发生改变后，触发事件
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            //拦截当分辨率发生改变后的消息
            if (m.Msg == WM_DISPLAYCHANGE)
            {
                //设置标志位
                bDisplayChanged = true;
                // bDisplayChanged forces ResizePanel to recompute even when the saved options are
                // unchanged.
                ReLayout();
            }
            // Every message, including the display change, still reaches the base handler.
            base.WndProc(ref m);
        }
        /// <summary>
        /// 重新布局
        /// </summary>
        private void ReLayout()
        {
            try
            {
                TopMost = base.setupSet.setupOpSet.IsMainTopMost;
                setQueryType();
                ResizePanel();
                ResetLeftUpNextPage();
            }
            catch (Exception ex)
            {
                // Layout errors are logged and not rethrown, so a bad setting does not break
                // message handling.
                Log.Error("重新加载布局时发生错。", ex);
            }
        }
        /// <summary>
        /// 调整横向面板宽度
        /// </summary>
        private void ResizePanel()
        {
            int screenWidth = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width;
            // The options are compared as JSON against the snapshot in oldSetupOp, so any changed
            // option triggers a resize.
            string nowSetupOp = JsonHelp.ToString(setupSet.setupOpSet);
            int config_Main_LeftWidth = setupSet.setupOpSet.Main_LeftWidth;
            if (oldSetupOp == nowSetupOp && !bDisplayChanged)
            {
                return;
            }
            int mainWidth = 0;
            if (config_Main_LeftWidth <= 0)
            {
                mainWidth = (UtilityHandler.ToIntEx(iLeftCtrlWidth / (decimal)screenWidth * 100)) + 1;//+1是为了补齐计算0.2的导致的精度误差
            }
            else
                mainWidth = config_Main_LeftWidth;

            // The percentage is applied to the screen width. For example, a setting of 25 on a
            // 1920 screen gives 480.
            int width = UtilityHandler.ToIntEx(((decimal)mainWidth / 100) * screenWidth);

            this.pnlSaleDetail.Width = width;
            pnlLeftCtrl.Width = width;
            this.pnlinfo2.Width = this.pnlinfo1.Width = UtilityHandler.ToIntEx(pnlLeftCtrl.Width / 2m);
            panel6.Width = panel7.Width - this.panel5.Width - this.panel8.Width - this.panel9.Width;
            if (btnItemCls != null)
            {
                // The category-change handler is re-invoked with the current category button after
                // the widths change.
                itemCls_ItemClsChange(btnItemCls, new EventArgs());
            }
            // Storing the snapshot and clearing the flag makes the next call return early until
            // something changes.
            oldSetupOp = nowSetupOp;
            bDisplayChanged = false; ;
        }
        private void SetButtonLocation()
        {
            int pnlHeight = this.pnlTool.Height;
            int margin = 1;//边距
            // The panel height, minus twelve one-pixel margins and the 58-pixel pay button, is
            // shared by eleven buttons. For example, 500 gives (500 - 12 - 58) / 11 = 39 by
            // integer division.
            int btnHeight = (pnlHeight - margin * 12 - 58) / 11;
            int btnWidth = btnAdd.Width;
            // Button n, counted from 0, sits at y = margin * (n + 1) + btnHeight * n, so with 39
            // the second button is at y = 41.
            btnAdd.Location = new Point(2, margin);
            btnSub.Location = new Point(2, margin * 2 + btnHeight);
            bntQty.Location = new Point(2, margin * 3 + btnHeight * 2);
            btnDel.Location = new Point(2, margin * 4 + btnHeight * 3);
            btnDiscount.Location = new Point(2, margin * 5 + btnHeight * 4);
            btnChange.Location = new Point(2, margin * 6 + btnHeight * 5);
            btnSaveSale.Location = new Point(2, margin * 7 + btnHeight * 6);
            btnVip.Location = new Point(2, margin * 8 + btnHeight * 7);
            btnGive.Location = new Point(2, margin * 9 + btnHeight * 8);
            btnReSale.Location = new Point(2, margin * 10 + btnHeight * 9);
            btnMore.Location = new Point(2, margin * 11 + btnHeight * 10);

            btnMore.Height = btnReSale.Height = btnGive.Height = btnVip.Height = btnSaveSale.Height = btnChange.Height = btnDiscount.Height = btnDel.Height = bntQty.Height = btnSub.Height = btnAdd.Height = btnHeight;
            bntPay.Height = 58;
            // The pay button sits at the bottom with a one-pixel gap below it.
            bntPay.Location = new Point(2, pnlHeight - 58 - 1);
        }
    }
    #endregion
}
