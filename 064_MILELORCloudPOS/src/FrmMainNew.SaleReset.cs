/*
 * Partial of the main sales form that starts, clears and switches the state of a sale. ResetSale
 * is the central reset: it fetches a new sheet number, clears the sale card and header through
 * ClearSaleDetail, and zeroes discount, remark, pick-up and return flags, then logs the new sheet
 * and echoes it to the video overlay when enabled. The Add*Item methods load goods into SaleCard
 * as a pick-up, a fresh sale or a return; they copy the member's data into the form fields, the
 * header and the customer display, and AddSaleItem resets the sale first. Member pricing runs on a
 * background task behind a wait dialog, with UI work sent back through Invoke; an idle timer locks
 * the screen. Scanner digits and key presses feed txtBarcode.
 */
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.DalneNiaApiModel;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Pay.Model;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Threading.Tasks;
using System.Windows.Forms;


namespace MILELOR.Cloud.POS
{
    /// <summary>
    /// 主窗口
    /// </summary>
    public partial class FrmMainNew : Pub.FrmBase
    {
        #region 重新启动程序

        /// <summary>
        /// 重新启动程序
        /// </summary>
        private void RestartApplication()
        {
            try
            {
                // The current executable is relaunched from the application directory, after both
                // Windows Forms exit calls have been issued.
                string appPath = CurProc.ExeName; // the program's .exe (under Mono the process's main module is the runtime)
                System.Diagnostics.ProcessStartInfo info = new System.Diagnostics.ProcessStartInfo();
                info.WorkingDirectory = CurProc.AppDir;
                info.FileName = appPath;
                info.UseShellExecute = true;
                Application.ExitThread();
                Application.Exit();
                System.Diagnostics.Process.Start(info);
                // Process.Start has already launched the new instance, so killing the current
                // process here ends this one; the loop is bounded at three passes, and the null
                // check stops it early if no process object is returned.
                for (int i = 0; i < 3; i++)
                {
                    System.Diagnostics.Process p = System.Diagnostics.Process.GetCurrentProcess();
                    if (p == null)
                    {
                        break;
                    }
                    else
                    {
                        p.Kill();
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure in the restart is only logged; the application then keeps whatever
                // state the exit calls left.
                Log.WriteLog(GetType(), ex);
            }
        }

        #endregion 重新启动程序 

        /// <summary>
        /// 记录会员卡余额使用情况
        /// </summary>
        /// <param name="vpayAmt"></param>
        private void DoAddVPayInfo(decimal vpayAmt, PayResultNew payResult)
        {
            // Builds one stored-value payment record from the gateway result; sheetNo is read at
            // call time, so the record is tied to whichever sale sheet is open when this runs.
            pos_t_vpay_sheet model = new pos_t_vpay_sheet();
            model.softid = Model.SysPara.softid;
            model.flow_no = sheetNo;
            model.order_no = payResult.order_no;
            model.platorderno = payResult.pay_no;
            // The pay status and pay type values are stored as strings through ToStringEx.
            model.status_flag = MILELOR.Utility.Utils.ToStringEx(payResult.pay_status, false);
            model.pay_amt = vpayAmt;
            model.oper_date = DateTimeEx.GetNowLongDate;
            model.pay_way = MILELOR.Utility.Utils.ToStringEx(payResult.pay_type, false);
            model.tpc_no = payResult.tpc_no;
            model.transaction_id = payResult.transaction_id;
            MILELOR.Cloud.POS.BLL.BizSale bll = new MILELOR.Cloud.POS.BLL.BizSale();
            bll.AddVPayInfo(model);
        }

        #region 取预单提单号
        /// <summary>
        /// 取预单提单号
        /// </summary>
        private void GetYDSheetNo()
        {
            // Only SaleCard.sheetNo and the header show the pick-up number; the form's own sheetNo
            // field is left as the sale sheet number.
            ydSheetNo = BizCommon.GetYDSheetNo();
            SaleCard.sheetNo = uSaleCardHead1.SheetNo = ydSheetNo;
        }
        #endregion 取预单提单号

        #region //添加取货商品

        /// <summary>
        /// 添加一行商品
        /// </summary>
        /// <param name="lstDetails">商品集合</param>
        /// <param name="vip_info">会员信息</param>
        private void AddOrderItem(List<pos_detail> lstDetails, vip_infoResult vip_info, pos_masterorderResult master)
        {
            try
            {
                // Unlike AddSaleItem, this does not call ResetSale, so the current sheet number
                // and remark carry over into the pick-up order.
                SaleCard.HidePayDisplay();
                isPickUpOrder = true;
                SaleCard.vipInfo = vipInfo = vip_info;
                this._master = master;
                // The pick-up tag is added to the remark: an empty remark becomes "PC取货", and
                // "abc" becomes "abc|PC取货".
                strReMark = MILELOR.Utility.Utils.ToStringEx(strReMark, true) == "" ? "PC取货" : strReMark + "|PC取货";
                // With no member (null), the member fields and header keep their previous values
                // and only the goods are added.
                if (vipInfo != null)
                {
                    // Chained assignments keep SaleCard and the form's copies of the member flags
                    // equal; a value of "1" in is_integral means points apply.
                    SaleCard.isIntegral = this.isIntegral = vipInfo.is_integral == "1";
                    SaleCard.vipType = vipType = vipInfo.viptype_no;
                    uSaleCardHead1.txtVipNo = vipNo = vipInfo.vip_no;
                    uSaleCardHead1.VipName = vipInfo.vip_name;
                    // Missing points or balance show as 0 through GetValueOrDefault.
                    uSaleCardHead1.vipIntegral = vipInfo.vip_integral.GetValueOrDefault();
                    uSaleCardHead1.vipMoeny = vipInfo.spare_amt.GetValueOrDefault();
                    ShowDisplay.ShowDisVipInfo(vipInfo);
                }
                SaleCard.AddOrderItem(lstDetails, vip_info, master);
            }
            catch (Exception ex)
            {
                // Errors are logged under typeof(FrmMain), not FrmMainNew.
                Log.WriteLog(typeof(FrmMain), ex);
            }
        }
        #endregion

        #region 退货 用户点击菜单 临时增加商品 
        /// <summary>
        /// 退货 更改销售模式
        /// </summary>
        private void RetrunGs()
        {
            // A pick-up in progress blocks switching to return mode until it is settled.
            if (sellWay == SellWay.Giftquit)
            {
                MessageBoxEx.Show(this, "您正在取货，请结算商品后再退货！");
                return;
            }
            else if (sellWay == SellWay.Sell || sellWay == SellWay.Giftsale)
            {
                // Switching from sale to return is allowed only when no goods are on the card;
                // otherwise the mode stays unchanged and a message is shown.
                if (isSale())
                {
                    MessageBoxEx.Show(this, "当前有商品在销售，不能变为商品退货");
                }
                else
                {
                    // The form's sellWay and SaleCard.sellWay are both set, and the header label
                    // turns red to mark a return sheet.
                    sellWay = SellWay.Quit;
                    SaleCard.sellWay = Model.SellWay.Quit;
                    uSaleCardHead1.MianSheetno = "退货单:";
                    uSaleCardHead1.lblMianSheetno.ForeColor = Color.FromArgb(255, 0, 0);
                }
            }
            else
            {
                // Any other mode, such as an active return, is cleared by ResetSale;
                // ClearSaleDetail sets it back to Sell, so this menu action toggles return mode
                // off.
                ResetSale();
            }
        }

        #endregion

        #region 检测系统是否没有操作

        /// <summary>
        /// 检测系统是否没有操作
        /// </summary>
        private void tmrChkLock_Tick(object sender, EventArgs e)
        {
            // The lock delay is read again on each tick, so a changed setting takes effect without
            // a restart; zero or a negative value turns locking off.
            lockTime = BizCommon.GetLockTime();
            if (lockTime > 0)
            {
                long idleTime = WindowsAPI.GetIdleTime();
                // Idle milliseconds become whole minutes by integer division; 185000 ms gives 3,
                // which locks when lockTime is 3 or less.
                int curIdleTime = (int)idleTime / 60000;
                if (curIdleTime >= lockTime)
                {
                    LockWin();
                }
            }
        }

        /// <summary>
        /// 锁定窗口，重置销售
        /// </summary>
        private void LockWin()
        {
            // The lock is logged before the dialog opens, because ShowDialog blocks until the lock
            // form closes.
            BizLog.AddLog(new pos_log()
            {
                oper_type = MILELOR.Utility.Utils.ToStringEx((int)LogType.LockWin, false),
                oper_txt = "锁屏"
            });
            if (SysPara.Instance.setupVideoSet.IsVideo)
            {
                DJVideo video = new DJVideo();
                string text = "锁屏";
                // The text is centred in a 40-character line for the video overlay.
                text = video.PaddingCenter(text, 40);
                List<string> lstdata = new List<string>();
                lstdata.Add(text);
                video.SendVideoMsg(MILELOR.Utility.Utils.ToStringEx((int)LogType.LockWin, false), lstdata);
            }
            // The timer is stopped while the lock dialog is modal, so further ticks cannot open a
            // second lock window; frmLockBack turns it back on.
            tmrChkLock.Enabled = false;
            FrmLock frmlock = new FrmLock();
            frmlock.FrmLockClose = frmLockBack;
            frmlock.ShowDialog();
        }

        /// <summary>
        /// 锁屏后回调
        /// </summary>
        private void frmLockBack()
        {
            // Called by FrmLock on close; idle checking resumes only from this point.
            tmrChkLock.Enabled = true;
        }

        #endregion

        #region 添加一行商品 华南神器
        /// <summary>
        /// 添加一行商品
        /// </summary>
        /// <param name="lstDetails">商品集合</param>
        /// <param name="vip_info">会员信息</param>
        private void AddSaleItem(List<pos_detail> lstDetails, vip_infoResult vip_info)
        {
            try
            {
                // Each such load starts a new sheet: ResetSale clears the previous sale and
                // fetches a new sheet number before the goods are added.
                ResetSale();
                SaleCard.HidePayDisplay();
                //支付相关
                SaleCard.vipInfo = vipInfo = vip_info;
                // A null member leaves the member fields as ResetSale cleared them.
                if (vipInfo != null)
                {
                    this.isIntegral = vipInfo.is_integral == "1";
                    vipType = vipInfo.viptype_no;
                    uSaleCardHead1.txtVipNo = vipNo = vipInfo.vip_no;
                    uSaleCardHead1.vipIntegral = vipInfo.vip_integral.GetValueOrDefault();
                    uSaleCardHead1.vipMoeny = vipInfo.spare_amt.GetValueOrDefault();
                    uSaleCardHead1.VipName = vipInfo.vip_name;
                    ShowDisplay.ShowDisVipInfo(vipInfo);
                }

                SaleCard.AddSaleItem(lstDetails, vip_info);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMain), ex);
            }
        }
        #endregion

        #region 添加一行商品（扫描）

        /// <summary>
        /// 添加一行商品(退货专用）
        /// </summary>
        /// <param name="lstDetails">商品集合</param>
        /// <param name="vip_info">会员信息</param>
        private void AddRetItem(List<pos_detail> lstDetails, vip_infoResult vip_info, string _userId)
        {
            try
            {
                // The mode is forced to Quit whatever it was before, and isNoPayRet marks the
                // return as one handled without the payment flow.
                SaleCard.sellWay = sellWay = Model.SellWay.Quit;
                SaleCard.isNoPayRet = true;
                SaleCard.HidePayDisplay();
                SaleCard.vipInfo = vipInfo = vip_info;
                // The user id passed in is kept on the form so the return can be attributed to it;
                // ResetSale clears it again.
                this.userId = _userId;
                if (vipInfo != null)
                {
                    this.isIntegral = vipInfo.is_integral == "1";
                    vipType = vipInfo.viptype_no;
                    uSaleCardHead1.txtVipNo = vipNo = vipInfo.vip_no;
                    uSaleCardHead1.vipIntegral = vipInfo.vip_integral.GetValueOrDefault();
                    uSaleCardHead1.vipMoeny = vipInfo.spare_amt.GetValueOrDefault();
                    uSaleCardHead1.VipName = vipInfo.vip_name;
                    ShowDisplay.ShowDisVipInfo(vipInfo);
                }
                // The same member data and user id go to SaleCard, which builds the return lines.
                SaleCard.AddRetItem(lstDetails, vip_info, _userId);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMain), ex);
            }
        }
        #endregion

        #region 设置商品添加后的价格

        /// <summary>
        /// 设置商品添加后的价格
        /// </summary>
        private void SetPricePrc()
        {
        }
        #endregion

        #region 读取会员信息
        /// <summary>
        /// 读取会员信息
        /// </summary>
        /// <param name="vipInfo"></param>
        private void frm_GetVipNo(vip_infoResult vipInfo)
        {
            // The callback used when a member number is read; it reprices with member data only,
            // with no SFVipInfo.
            GetVipNo(vipInfo);
        }

        private void GetVipNo(vip_infoResult vipInfo = null, SFVipInfo obj = null)
        {
            try
            {
                // Repricing for the member runs off the UI thread behind a modal wait dialog, so
                // the form stays painted while prices are calculated.
                FrmWait frmwait = new FrmWait("正在统计价格,请稍候。。。");
                Task task = new Task(() =>
                {
                    prcSetVipQty(vipInfo, obj);
                    // MainSaleControl.strMes carries a message left by the pricing step; it is
                    // shown on the UI thread and then cleared so it is not shown twice.
                    if (!string.IsNullOrEmpty(MainSaleControl.strMes))
                    {
                        this.Invoke(new Action(() =>
                        {
                            MsgHelper.ShowInfo(MainSaleControl.strMes);
                            MainSaleControl.strMes = "";
                        }));
                    }
                    // A quick member payment is used for one repricing only; the flag and its
                    // member data are dropped here.
                    isFastVipPay = false;
                    fastVipInfo = null;
                    // Only members with points and a type other than empty or "0" get their
                    // promotion coupons recalculated from a freshly built detail list.
                    if (SaleCard.isIntegral && SaleCard.vipType != "" && SaleCard.vipType != "0")
                    {
                        //===================会员活动重新获取发券信息
                        List<pos_detail> detaillist = prcCreateSheet(true);
                        // The coupon callback needs both goods and a member, so an empty sheet or
                        // a null vipInfo skips it.
                        if (detaillist != null && detaillist.Count > 0 && vipInfo != null)
                        {
                            this.Invoke(new Action(() =>
                            {
                                if (SaleMode.Instance.SaleAllCancel != null)
                                    SaleMode.Instance.SaleAllCancel(detaillist, vipInfo, objdis);
                            }));
                        }
                    }
                });

                // The task is started once the dialog is shown, because ShowDialog blocks; when the
                // task ends, whether or not it throws, the dialog is closed on the UI thread.
                frmwait.Shown += (s, e) =>
                {
                    task.ContinueWith(t =>
                    {
                        // Only the base exception's message is logged; the dialog is closed either
                        // way, so a failing task never leaves the wait form open.
                        if (t.Exception != null) Log.WriteLog(typeof(FrmMain), t.Exception.GetBaseException().Message);
                        this.Invoke(new Action(() => frmwait.Close()));
                    });
                    task.Start();
                };
                // Blocks until the continuation closes the dialog.
                frmwait.ShowDialog();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMain), ex.Message);
            }
        }

        private void frm_SetVipNo(vip_infoResult vipInfo)
        {
            try
            {
                // Only stores the member; GetVipNo later resets fastVipInfo to null after one
                // repricing.
                fastVipInfo = vipInfo;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMain), ex.Message);
            }
        }

        #endregion


        #region 清除销售记录，重新生成销售单

        /// <summary>
        /// 重置销售
        /// </summary>
        /// <param name="state">
        /// 0:自动执行
        /// 1:手动执行
        /// </param>
        private void ResetSale(int state = 0)
        {
            try
            {
                //获取新的单号
                GetSaleSheetNo();

                //保存销售明细
                ClearSaleDetail(true);
                //清空输入框
                listUserItem.Clear();

                //清空键盘输入缓存
                tmpUserItemList.Clear();
                // Whole-order discount returns to 100 with type None.
                Alldisrebate = 100m;
                AlldisType = DisType.None;

                strReMark = string.Empty;

                ShowDisplay.ShowDisplayItem(null);
                ShowDisplay.ShowDisVipInfo(null);

                // Whether the training-payment plan applies is read again for each new sheet.
                Model.SysPara.IsExercisePay = BizSysExeplan.IsExercisePay();

                // state 0 marks an automatic reset and any other value a manual one in the log
                // text.
                string note = state == 0 ? "重新开单(自动)" : "重新开单(手动)";
                //添加日志
                BizLog.AddLog(new pos_log()
                {
                    item_id = -1,
                    oper_type = MILELOR.Utility.Utils.ToStringEx((int)LogType.EditMode, false),
                    sheet_no = sheetNo,
                    oper_txt = note
                });

                //发送视频数据
                if (SysPara.Instance.setupVideoSet.IsVideo)
                {
                    DJVideo video = new DJVideo();
                    List<string> lstdata = new List<string>();
                    //设置视频数据
                    string title = video.PaddingCenter("========================================", 40);
                    string head = video.PaddingCenter("重新开单,单号:" + sheetNo, 40);
                    string item = video.PaddingRight("商品", 18);
                    string amt = video.PaddingRight(MILELOR.Utility.Utils.ToStringEx("数量", false), 6);
                    string price = video.PaddingRight("单价", 8);
                    string jj = video.PaddingRight("金额", 8);
                    lstdata.Add(title);
                    lstdata.Add(head);
                    lstdata.Add(item + amt + price + jj);
                    //发送视频数据
                    video.SendVideoMsg(MILELOR.Utility.Utils.ToStringEx((int)LogType.EditMode, false), lstdata);
                }
                // Counters and per-sale flags are cleared here rather than in ClearSaleDetail, so
                // calling ClearSaleDetail alone keeps them.
                poisonQty = 0;
                poison = null;


                orgsheetNo = string.Empty;
                isNoPayRet = false;
                //预约取货
                payList = null;

                isPickUpOrder = false;
                isChiness = false;
                // isListen is set back to true at the start of each sheet.
                isListen = true;
                ydSheetNo = string.Empty;
                isCancelVip = false;
                totalAmt = 0;
                cPosDetail = null;
                // The static discount held by FrmPayNew is shared across windows and must be
                // zeroed here too, or it would carry into the next sale.
                FrmPayNew.disAmtNew = 0;
                vipinfo_DalneNia = null;
                userId = string.Empty;

            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMain), ex.Message);
                if (ex.InnerException != null)
                {
                    // A failure whose inner message ends with "超过最大流水99999" is shown to the
                    // cashier as a warning; all other failures are only logged.
                    if (MILELOR.Utility.Utils.ToStringEx(ex.InnerException.Message, true) != "" && ex.InnerException.Message.EndsWith("超过最大流水99999"))
                    {
                        MessageBoxEx.Show(this, ex.InnerException.Message + ",已严重影响程序的稳定，请查证!");
                    }
                }
            }
        }

        #endregion

        #region  扫描枪特殊处理

        /// <summary>
        /// 重置扫描枪的监听
        /// </summary>
        private void ResetScanerHook()
        {
        }

        /// <summary>
        /// 启动扫描枪的监听
        /// </summary>
        private void StartScanerHook()
        {
        }

        /// <summary>
        /// 支付码回调
        /// </summary>
        /// <param name="isPayCode"></param>
        /// <param name="payCode"></param>
        private void Listener_ScanerPayCodeEvent(bool isPayCode, string payCode)
        {
        }


        /// <summary>
        /// 扫描枪输入的数值0~9的回调
        /// </summary>
        /// <param name="code"></param>
        private void Listener_ScanerCodeEvent(int code)
        {
            try
            {
                // The digit is inserted at the caret, not appended: with "1234", the caret at 2
                // and code 53, the text becomes "12534" and the caret moves to 3.
                string strOri = this.txtBarcode.Text;
                int index = this.txtBarcode.SelectionStart;

                string str1 = strOri.Substring(0, index);
                string str2 = strOri.Substring(index, strOri.Length - index);
                // Codes 48 to 57 are the ASCII codes for the digits 0 to 9; any other code leaves
                // the text unchanged.
                switch (code)
                {
                    case 48: //0
                        this.txtBarcode.Text = str1 + "0" + str2;
                        break;
                    case 49: //1
                        this.txtBarcode.Text = str1 + "1" + str2;
                        break;
                    case 50: //2
                        this.txtBarcode.Text = str1 + "2" + str2;
                        break;
                    case 51: //3
                        this.txtBarcode.Text = str1 + "3" + str2;
                        break;
                    case 52: //4
                        this.txtBarcode.Text = str1 + "4" + str2;
                        break;
                    case 53: //5
                        this.txtBarcode.Text = str1 + "5" + str2;
                        break;
                    case 54: //6
                        this.txtBarcode.Text = str1 + "6" + str2;
                        break;
                    case 55: //7
                        this.txtBarcode.Text = str1 + "7" + str2;
                        break;
                    case 56: //8
                        this.txtBarcode.Text = str1 + "8" + str2;
                        break;
                    case 57: //9
                        this.txtBarcode.Text = str1 + "9" + str2;
                        break;
                }
                //光标定位到新输入的数字后面
                this.txtBarcode.SelectionStart = str1.Length + 1;
            }
            catch (Exception ex)
            {
                // Errors are logged under typeof(FrmMain).
                Log.WriteLog(typeof(FrmMain), ex);
            }
        }

        #endregion

        /// <summary>
        /// 获取新的流水单
        /// </summary>
        private void GetSaleSheetNo()
        {
            // GetSheetNo returns the short number used by the sale and gives the long form through
            // the out parameter; only the long form is shown in the header.
            SaleCard.sheetNo = sheetNo = BizCommon.GetSheetNo(out sLongSheetNo);
            uSaleCardHead1.SheetNo = sLongSheetNo;
        }

        /// <summary>
        /// 清空销售信息
        /// </summary>
        private void ClearSaleDetail(bool isRetSale = false)
        {
            // The NFC amount is zeroed before the card is cleared.
            SetNfcAmt(0);
            //销售数量归0、金额列表清空
            SaleCard.ClearSaleCard();

            uSaleCardHead1.vipIntegral = 0m;
            uSaleCardHead1.vipMoeny = 0m;
            uSaleCardHead1.VipName = "";
            uSaleCardHead1.txtVipNo = "";
            lblMsg.Text = "欢迎使用示例pos互联网收银系统，查看帮助可按F1";
            // The mode always returns to Sell, with the header label in orange, so return mode
            // ends with each clear.
            SaleCard.sellWay = sellWay = Model.SellWay.Sell;
            uSaleCardHead1.MianSheetno = "销售单:";
            uSaleCardHead1.lblMianSheetno.ForeColor = Color.FromArgb(249, 143, 18);
            vipType = string.Empty;
            vipNo = string.Empty;

            saleManId = uSaleCardHead1.SaleMan = string.Empty;

            vipInfo = null;
            sFVipInfo = null;
            AuthOperId = string.Empty;
            scanBarcode = string.Empty;

            isFastVipPay = false;
            // fastVipInfo becomes an empty object here rather than null, unlike after GetVipNo.
            fastVipInfo = new vip_infoResult();
            // The header shows the logged-in operator's sale-man name again.
            uSaleCardHead1.OperId = BizSysOper.GetSaleManName(SysPara.operId);

            // When isRetSale is false the customer display is always cleared; when true it is
            // cleared only if IsPayGusetClear is on.
            if (isRetSale && SysPara.Instance.setupMoneyBox.IsPayGusetClear)
            {
                Display.SendDis(new display_info() { disCmd = DisCmd.Clear });
            }
            else if (!isRetSale)
            {
                Display.SendDis(new display_info() { disCmd = DisCmd.Clear });
            }

            this.isIntegral = false;
            this.txtBarcode.Text = string.Empty;

            if (itemList != null && itemList.Count > 0) itemList.Clear();
            poisonQty = 0;//还原毒品数量

            // The header is redrawn only when the invoice QR flag was set, which hides the QR
            // mark.
            if (isPrintInvoinceQrCode)
            {
                isPrintInvoinceQrCode = uSaleCardHead1.isPrintInvoinceQrCode = false;
                uSaleCardHead1.Invalidate();
            }

            // Member data from DalneNia is dropped along with the other member fields.
            vipinfo_DalneNia = null;
        }

        #region 会员快速挂号

        /// <summary>
        /// 手机号专用
        /// </summary>
        /// <returns></returns>
        private bool Manualnet()
        {
            // Returns whatever NetControl reports.
            return this.NetControl();
        }

        #endregion
        private void picSechDel_Click(object sender, EventArgs e)
        {
            // Sends a backspace to the focused control, so the on-screen delete button edits
            // whichever box has focus.
            SendKeys.Send("{BACKSPACE}");
        }
        private void txtBarcode_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // With an empty barcode box, '+', '-' and Enter (char 13) are swallowed, so they
                // cannot act on an empty entry.
                if (this.txtBarcode.Text.Length == 0)
                {
                    if ((e.KeyChar == '+') || (e.KeyChar == '-') || (e.KeyChar == Convert.ToChar(13)))
                    {
                        e.Handled = true;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainNew), ex);
            }
        }

        /// <summary>
        /// 校验是否是中文或者商品编码
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        private bool isVerityCode(string code)
        {
            bool flag = false;
            // Empty input and anything starting with "http" always return false.
            if ((MILELOR.Utility.Utils.ToStringEx(code, true) != "") && (!code.StartsWith("http")))
            {
                // Only inputs longer than five characters are scanned.
                if (MILELOR.Utility.Utils.ToStringEx(code, true).Length > 5)//保障中心码
                {
                    string content = code;
                    for (int i = 0; i < content.Length; i++)
                    {
                        char chineseChar = content[i];
                        // true on the first character between U+00C0 and U+33FF or one of '°',
                        // 'µ', '©': "abcdé1" returns true, while "abc123" returns false.
                        if ((chineseChar >= 0x00c0 && chineseChar <= 0x33FF) || chineseChar == '°' || chineseChar == 'µ' || chineseChar == '©')
                        {
                            flag = true;
                            break;
                        }
                    }
                }

            }
            return flag;
        }
    }
}
