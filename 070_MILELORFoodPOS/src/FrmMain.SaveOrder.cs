/*
 * Saves the current dine-in order and handles the nearby main-form buttons: search, query, manage,
 * exit, quantity and paging. The save button runs its confirmation, lock, paid and input checks,
 * then calls SaveOrder. SaveOrder rebuilds posSale from the form, the cart and the desk, and sends
 * it through BizSale.Save. After a successful save it notifies tablets over the socket, writes an
 * operation log and rebinds the desk panel, then starts background print threads with
 * saleSecondParam. StartSaveOrder and StopSaveOrder show or hide the save button and its tmrState
 * blinking, which marks items that are not yet saved; SechItem adds a looked-up item and calls
 * StartSaveOrder. posSale, sheetNo, deskInfo and the IsSave, IsUpdateSave and IsPrint flags are
 * shared form state read and changed across these methods.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.Threading;
using MILELOR.Food.Model;
using MILELOR.Food.Model.Static;
using MILELOR.Food.Model.ShopMall;
using MILELOR.Utility;
using MILELOR.Food.POS.BLL;
using MILELOR.Food.ControlEx;
using MILELOR.Food.POS.SalesBusiness;
using MILELOR.Pay;
using MILELOR.Food.POS.Pay;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using MILELOR.Food.POS.Service.WMVIP;
using MILELOR.SrvProxy;
using MILELOR.Food.POS.Service;


namespace MILELOR.Food.POS
{
    /// <summary>
    ///菜品主窗体
    /// </summary>
    public partial class FrmMain : Form
    {
        #region 按钮点击事件
        /// <summary>
        /// 落单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOrderSave_Click(object sender, EventArgs e)
        {
           
            // The question is asked only when the local setting is on. Cancelling returns before
            // any lock, paid or input check runs.
            if (LocalConfig.SaveOrderAlterTip)
            {
                if (MessageBoxEx.ShowQuestion("确认落单吗？") == DialogResult.Cancel)
                {
                    return;
                }
            }

            // Early returns inside the try still run the finally block. When the stopwatch was
            // never started, the logged time is zero.
            Stopwatch stWatch = new Stopwatch();
            try
            {
              
                //订单被锁则不允许操作
                if (IsOrderLock(false))
                {
                    return;
                }

                //点击保存按钮为自动落单,启用判断或差异化后并与免厨打功能时,会导致无法触发 touchSaleEvent 方法
                //因此 这里需要将 IsUpdateSave 和  IsSave 的 值改为 true;
                IsUpdateSave = IsSave = true;
                // When the sheet is already paid, CheckIsPay resets the screen and returns true,
                // so nothing is saved. The two flags set above stay true in that case.
                if (CheckIsPay()) return;
                // A false result from InputItemOper stops the save before the timing starts.
                if (!InputItemOper())
                    return;
                stWatch.Reset();
                stWatch.Start();
                // With bFind false, SaveOrder always reaches its refresh step. With bRestart true,
                // it may offer the return-to-login prompt.
                SaveOrder(false,true);
                stWatch.Stop();

                // In this trade mode, the pay info and the current cart page are pushed to each
                // display delegate, but only if that delegate has a subscriber.
                if (SysParam.Trade == PosTrade.BestPOS)
                {
                    if (StaticDelegate._StaRefreshDisplay != null)
                    {
                        PosSaleParam saleParam = this.uCtrlPay_GetPayInfosEvent();
                        StaticDelegate._StaRefreshDisplay.Invoke(saleParam, "");
                    }
                    if (StaticDelegate._StaRefreshShoppingCart != null)
                    {
                        StaticDelegate._StaRefreshShoppingCart.Invoke(this.uCtrlShoppingCart.GetSaleLst, saleIndexPage);
                    }
                }
            }
            catch (Exception ex)
            {
                // Only logged here, because SaveOrder catches and shows its own errors. Exceptions
                // that land here come from the checks or the display refresh.
                Log.WriteLog(typeof(FrmMain), ex);
                stWatch.Stop();
            }
            finally
            {
                Log.WriteDebug(this.GetType(), string.Format("方法：btnOrderSave_Click(落单)耗时{0}豪秒", stWatch.Elapsed.TotalMilliseconds));
            }
        }

        /// <summary>
        /// 保存落单
        /// </summary>
        private void SaveOrder(bool bFind = false,bool bRestart=false)
        {
            // posSale is replaced on every call, so the sign time and discount that must carry
            // over are read from the old master first and reapplied after GetSaleMaster.
            try
            {
                BizSale bll = new BizSale();
                Cursor.Current = Cursors.WaitCursor;
                string strSign_time = string.Empty;
                decimal discount = 0;
                bool isFirstSaveDetail = false;

                // When no master is held, the sign time stays empty and the discount stays 0. The
                // sale is then fetched by sheetNo only to decide IsFirstSaveDetail.
                if (posSale.master != null)
                {
                    strSign_time = posSale.master.sign_time;
                    discount = posSale.master.discount;
                }
                else
                {
                    PageQueryResult<PosSaleParam> queryResult = bll.GetSale(SysParam.softId, sheetNo);
                    PosSaleParam saleResult = queryResult.Result;

                    // IsFirstSaveDetail becomes true only when the server already holds a master
                    // for this sheet but the form does not.
                    if (saleResult != null && saleResult.master != null && posSale.master == null)
                    {
                        isFirstSaveDetail = true;
                    }
                }
                // After this replacement, GetSaleMaster cannot rely on its own copy of the sign
                // time and discount from posSale.master. That is why the saved values are assigned
                // again right after it.
                posSale = new PosSaleParam();
                
                // IsPrint is a one-shot flag that is consumed here and cleared. The value posSale
                // keeps decides which operation-log text is written after the save.
                if (IsPrint == true) { posSale.IsPrint = true; IsPrint = false; }

              
                posSale.master = GetSaleMaster();
                posSale.master.sign_time = strSign_time;
                posSale.master.discount = discount;
                posSale.IsFirstSaveDetail = isFirstSaveDetail;
                //账单明细
                List<pos_detailtaste> listDetailTaste = null;
                // The cart returns the detail lines and fills listDetailTaste through the ref
                // argument. Both lists are stored on posSale.
                List<pos_detail> listDetail = uCtrlShoppingCart.GetSaleDetail(sheetNo, deskNo, vipInfo, zdvipInfo, ref listDetailTaste, true);
                // When the memo setting is on, every line's sale_memo is overwritten with the
                // form's remark text.
                bool bDetailMemo = LocalConfig.IsSetDetailMemo;
                if (bDetailMemo && listDetail != null && listDetail.Count > 0)
                {
                    foreach (var item in listDetail)
                    {
                        item.sale_memo = this.lblRemarts.Text;
                    }


                }


                // Every detail line is stamped with the current operator id. The null-conditional
                // call skips a null list.
                listDetail?.ForEach(p => p.alone_man = MILELOR.Food.Model.SysParam.operId);


                posSale.details = listDetail;
                //桌台信息
                deskInfo = bizDesk.GetDeskInfo(deskInfo.dr_no);
                //做法信息
                posSale.posTastes = listDetailTaste;
                //是否新增
                posSale.isNew = isNewOrder;
                //账单所属模块
                posSale.softid = SysParam.softId;

                posSale.sheetNo = sheetNo;
                // Guest count and sign time come from the desk info that was just reloaded, not
                // from the previous sale.
                posSale.saleDesk = new pos_saledesk();
                posSale.saleDesk.man_nums = deskInfo.people_nums;
                posSale.saleDesk.sign_time = deskInfo.sign_time;
                posSale.BranchNo = SysParam.BranchNo;
                posSale.IsSave = IsSave;//是否启用自动落单
                // The total-order printing flag is copied from the print setup so the save call
                // receives it with the sale.
                posSale.QJPrintTotalOrder = PosConfig.PosInstance.PrintSetup.IsQJPrintTotalOrder;


                BizResult result = new BizResult();

            
                // saleSecondParam is taken from posSale before Save, and it is what both print
                // threads receive. Its master's service_man and sect_name are changed below for
                // printing only.
                PosSaleParam saleSecondParam = Utils.CopyValue<PosSaleParam, PosSaleParam>(posSale);

                //落单SaaS
                result = bll.Save(posSale);
                // Every step up to the else branch runs only on a successful save. On failure the
                // error is logged and shown, but the refresh after the else still runs.
                if (result.bResult)
                {
                    //通知平板刷新
                    BizSocketServer.Instance.Send("SaveOrder:" + sheetNo);


                    //本次新增的账单明细
                    List<pos_detail> addDetail = posSale.details?.FindAll(x => x.isNew == true);
                    // Only lines flagged isNew are counted. Resaving with no new lines writes no
                    // operation log.
                    if (addDetail != null && addDetail.Count() > 0)
                    {
                        if (posSale.IsPrint)
                            BizLog.AddOperLog(new pos_log()
                            {
                                oper_type = Utils.ToStringEx(OperType.OrderSave),
                                sheet_no = sheetNo,
                                oper_txt = "免厨打落单成功,菜品明细" + addDetail.Count().ToString() + "条,桌号：" + this.deskNo

                            });
                        else
                            BizLog.AddOperLog(new pos_log()
                            {
                                oper_type = Utils.ToStringEx(OperType.OrderSave),
                                sheet_no = sheetNo,
                                oper_txt = "落单成功,菜品明细" + addDetail.Count().ToString() + "条,桌号：" + this.deskNo

                            });
                    }
                    // IsUpdateSave is cleared after every successful save. A caller must set it
                    // again before the next save for the cart to be marked as saved and the button
                    // hidden.
                    if (IsUpdateSave)
                    {
                        uCtrlShoppingCart.UpdateSaveOrder();
                        StopSaveOrder();
                       
                    }
                    IsUpdateSave = false;

                    // The desk panel is rebound after the save. In the main_flag "2" case it is
                    // rebound again after the unlock request, so the unlocked state is shown.
                    uCtrlDesk.BindDeskRoom(posSale.master.dr_no);
                    //需求1157，只要间台，才需要将下一个桌台解锁。   
                    if (deskInfo.main_flag == "2")
                    {
                        // The unlock request sends dr_lock "0" for the desk number taken from the
                        // reloaded deskInfo.
                        bizDesk.DeskLock(new bi_deskroom_statusParam()
                        {
                            softid = SysParam.softId,
                            branch_jg = SysParam.BranchNo,
                            dr_no = deskInfo.dr_no,
                            dr_lock = "0"
                        });
                        //还原交台之间的状态
                        uCtrlDesk.BindDeskRoom(posSale.master.dr_no);
                    }
                    

                    // th and thread stay null when their printer setting is off. The restart offer
                    // uses this to decide whether it must wait for printing.
                    Thread th = null;

                    //开启厨打并且没有开启分单打印 才启用总单打印
                    if (PosConfig.PosInstance.PrintSetup.PrintType != PrintMode.NoPrint && PosConfig.PosInstance.PrintSetup.ISFindTableList == true && !string.IsNullOrEmpty(PosConfig.PosInstance.PrintSetup.TableList_Print_no))
                    {
                        // Only the copy meant for printing gets the operator name and the area
                        // name, so posSale itself is not changed.
                        saleSecondParam.master.service_man = MILELOR.Food.Model.SysParam.operName;  //显示名称而不是帐号
                        saleSecondParam.master.sect_name = deskInfo.sect_name;

                        // The total-order print runs on a background thread so the UI is not
                        // blocked. As a background thread it does not keep the process alive on
                        // exit.
                        th = new Thread(new ParameterizedThreadStart(new BizPrint().RunInThread));
                        th.IsBackground = true;
                        th.Start(saleSecondParam);

                    }
                    Thread thread = null;
                    //打印标签
                    if (PosConfig.PosInstance.LabelSet.PrintType == PrintMode.LabelPrinter && PosConfig.PosInstance.LabelSet.IsLabelPrint)
                    {
                        // Label printing starts its own background thread on the same
                        // saleSecondParam object, but only when the label printer type and the
                        // label flag are both set.
                        thread = new Thread(new ParameterizedThreadStart(new BizPrintBarcode().RunIpLabelPrint));
                        thread.IsBackground = true;
                        thread.Start(saleSecondParam);
                    }


                        // Both the setup option and bRestart must be true. In this file, only the
                        // save button passes bRestart as true.
                        if (PosConfig.PosInstance.setupOpSet.IsRestartAfterSave & bRestart)
                        {
                            // While prints run, a watcher polls every 500 ms until both threads
                            // have finished, waits 2 more seconds, and then asks once. With no
                            // print thread, the question is asked at once on the UI thread.
                            if (th != null || thread != null)
                            {
                                Thread newThread = new Thread(() =>
                                {
                                    while (true)
                                    {
                                        Thread.Sleep(500);
                                        if (th != null && th.IsAlive)
                                            continue;
                                        if (thread != null && thread.IsAlive)
                                            continue;

                                        Thread.Sleep(2000);

                                        try
                                        {
                                            // Invoke moves the dialog onto the form's thread. If
                                            // the form has been closed, Invoke throws and the
                                            // catch only logs the error.
                                            this.Invoke((MethodInvoker)(() =>
                                            {
                                                string msg = string.Format("落单并厨打完成，是否返回登录界面？");
                                                DialogResult dia = MessageBoxEx.ShowQuestion(msg);
                                                if (dia == DialogResult.OK)
                                                {
                                                    // Exits the message loop and the application, starts
                                                    // a new instance, and then kills the current process
                                                    // so the old one does not linger.
                                                    Application.ExitThread();
                                                    Application.Exit();
                                                    Application.Restart();
                                                    Process.GetCurrentProcess().Kill();
                                                }
                                            }));
                                        }
                                        catch (Exception ex)
                                        {
                                            // The main form may have closed while the slips printed.
                                            Log.WriteLog(typeof(FrmMain), ex);
                                        }

                                        return;
                                    }

                                });

                                newThread.IsBackground = true;
                                newThread.Start();

                            }
                            else
                            {
                                string msg = string.Format("落单完成，是否返回登录界面");
                                DialogResult dia = MessageBoxEx.ShowQuestion(msg);
                                if (dia == DialogResult.OK)
                                {
                                    Application.ExitThread();
                                    Application.Exit();
                                    Application.Restart();
                                    Process.GetCurrentProcess().Kill();
                                }
                            }

                           
                        }

                }
                else
                {
                    Log.WriteLog(typeof(FrmMain), "落单失败，失败原因：" + result.errMsg);
                    MessageBoxEx.Show("落单失败，失败原因：" + result.errMsg);
                }



                // The method returns before the refresh only when bFind is true outside bar mode.
                // For example, bFind false with isBar false still refreshes.
                if (!PosConfig.PosInstance.itemSetup.isBar & bFind)
                {
                    return;
                }


                //保存后重新打开当前桌台
                Refreshs();



                // The save button is stopped and hidden unless the cart's IsNew reports true. This
                // runs after failed saves as well.
                if (!uCtrlShoppingCart.IsNew())
                    StopSaveOrder();


            }
            catch (Exception ex)
            {
                // An exception in building, saving or the post-save steps is shown with its
                // message. The cursor is restored in finally on every path.
                Log.WriteLog(typeof(FrmMain), ex);
                MessageBoxEx.Show("落单失败，失败原因：" + ex.Message);
            }
            finally
            {

                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// 免厨打订单
        /// </summary>
        /// <returns></returns>
        private bool IsTotalPrint()
        {
            // Uses the same three conditions that SaveOrder checks before starting the total-order
            // print thread: printing is enabled, the table-list flag is true, and a table-list
            // printer number is set.
            bool ret = false;
            if (PosConfig.PosInstance.PrintSetup.PrintType != PrintMode.NoPrint && PosConfig.PosInstance.PrintSetup.ISFindTableList == true && !string.IsNullOrEmpty(PosConfig.PosInstance.PrintSetup.TableList_Print_no))
            {
                ret = true;
            }
            return ret;
        }

        /// <summary>
        /// 临时落单
        /// </summary>
        /// <returns></returns>
        private bool Tmp_SaveOrder()
        {
            // Sends only the cart details and tastes to Tmp_Save, with no master, desk or sheet
            // fields set on saleParam. Success hides the save button and returns true. A failed
            // result or an exception shows a message and returns false.
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                PosSaleParam saleParam = new PosSaleParam();

                //账单明细
                List<pos_detailtaste> detailTaste = null;
                saleParam.details = uCtrlShoppingCart.GetSaleDetail(sheetNo, deskNo, vipInfo, zdvipInfo, ref detailTaste, true);
                //账单做法
                saleParam.posTastes = detailTaste;

                BizSale bll = new BizSale();
                BizResult result = new BizResult();
                result = bll.Tmp_Save(saleParam);
                if (result.bResult)
                {
                    StopSaveOrder();
                    return true;
                }
                else
                {
                    Log.WriteLog(typeof(FrmMain), "临时落单失败，失败原因：" + result.errMsg);
                    MessageBoxEx.Show("临时落单失败，失败原因：" + result.errMsg);
                    return false;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMain), ex);
                MessageBoxEx.Show("临时落单失败，失败原因：" + ex.Message);
                return false;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// With no sheet number this returns false at once. If the sheet is paid, it resets the
        /// sale, returns the main screen to Init, rebinds the desk and hides the save button before
        /// returning true.
        /// </summary>
        private bool CheckIsPay()
        {
            bool isPay = false;
            if (string.IsNullOrEmpty(sheetNo))
                return isPay;

            if (frmItemOpt.IsPay(sheetNo))
            {
                isPay = true;
                ResetSale();
                mainShowStatus = MainShowStatus.Init;
                MainShow();
                SetMainButton();
                uCtrlDesk.BindDeskRoom(deskInfo.dr_no);
                StopSaveOrder();
            }
            return isPay;
        }
        /// <summary>
        /// Builds a new master and also stores it in the master field. Most amounts start at zero;
        /// free_amt is kept only in bar mode when positive. For example, FreeAmt 5 with isBar false
        /// gives free_amt 0.
        /// </summary>
        private pos_master GetSaleMaster()
        {
            master = new pos_master();
            //审核标志
            master.appr_flag = "0";
            //所属机构
            master.branch_jg = SysParam.BranchNo;
            //顾客地址
            master.cust_addr = string.Empty;
            //顾客姓名
            master.cust_name = string.Empty;
            //顾客电话
            master.cust_tel = string.Empty;
            //订单编号
            master.deal_no = string.Empty;
            //桌台编号
            master.dr_no = deskNo;
            //免项金额

            if (PosConfig.PosInstance.itemSetup.isBar && this.FreeAmt > 0) master.free_amt = this.FreeAmt; else master.free_amt = 0;
            //加盟号
            master.jh_no = SysParam.Jh;
            //抹零金额

            if (MLAmt > 0) { master.ml_amt = this.MLAmt; } else { master.ml_amt = 0; }
            //操作人
            master.oper_id = SysParam.operId;
            //预结金额
            master.order_amt = 0;
            master.order_no = string.Empty;
            //原始金额
            master.org_amt = 0;
            //已付金额
            master.pay_amt = 0;
            //结账状态
            master.pay_status = "00";
            //实际金额
            master.real_amt = 0;
            //部分退菜标记
            master.ret_flag = string.Empty;
            //最终状态
            master.sale_type = "00";
            //区域编号
            master.sect_no = deskInfo.sect_no;
            //服务费用
            master.service_amt = 0;
            //服侍员
            master.service_man = deskInfo != null ? deskInfo.oper_id : string.Empty;
            //账单号
            master.sheet_no = sheetNo;
            //账单类型
            master.sheet_type = "11";
            //应用程序
            master.softid = SysParam.softId;
            //VIP卡编号
            master.vip_no = string.Empty;
            // zdvipInfo is assigned last, so when both members are present its prefixed card id
            // replaces vipInfo's number.
            if (vipInfo != null)
            {
                master.vip_no = vipInfo.vip_no;
            }
            if (zdvipInfo != null)
            {
                master.vip_no = "智鼎:" + zdvipInfo.card_id;
            }

            //折扣员
            master.zk_man = string.Empty;
            master.pos_memo = lblRemarts.Text;

            master.pos_frm = "PC";

            master.pos_ver = 1;
            master.ret_memo = this.retItemMeno;
            // This overrides the 0 set earlier, so order_amt always ends up as the desk's earnest
            // amount.
            master.order_amt = deskInfo.earnest_amt;
            // Copies the sign time and discount only when posSale already has a master. Inside
            // SaveOrder, posSale has already been replaced before this runs.
            if (posSale.master!=null)
            {
                master.sign_time = posSale.master.sign_time;
                master.discount = posSale.master.discount;
            }

            //订单类型( 0 堂食，1 外卖宝 ，2外卖，3 快照)，堂食模式默认堂食
            master.order_type = "0";
            return master;
        }
        #endregion 按钮点击事件


        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnQueryOrder_Click(object sender, EventArgs e)
        {
            


            // The check is made against the button's Tag. When permission is denied, the method
            // returns without showing msg.
            string msg = string.Empty;
            bool bResultEmpl = AuthOper.Authorized(Utils.ToStringEx(this.btnQueryOrder.Tag), ref msg);
            if (!bResultEmpl)
            {
                return;
            }
            // A partial online payment blocks this action except in bar mode.
            if (uCtrlPay.IsOnLinePay())
            {
                if (!PosConfig.PosInstance.itemSetup.isBar)
                {
                    MessageBoxEx.Show("已有在线支付完成部分付款，请先结算完成再进行其他操作！");
                    return;
                }
            }
            FrmSalesBusiness frmSalesBusiness = new FrmSalesBusiness();

            // The dialog is modal and is disposed as soon as it closes.
            frmSalesBusiness.ShowDialog();
            frmSalesBusiness.Dispose();


        }

        private void btnManager_Click(object sender, EventArgs e)
        {
            string signTime = string.Empty;
            if (uCtrlPay.IsOnLinePay())
            {
                if (!PosConfig.PosInstance.itemSetup.isBar)
                {
                    MessageBoxEx.Show("已有在线支付完成部分付款，请先结算完成再进行其他操作！");
                    return;
                }
            }
            // The sign time is passed to the manage dialog only when a master is held; otherwise
            // it is an empty string.
            if (posSale.master != null)
            {
                signTime = posSale.master.sign_time;
            }
            FrmManageMore frm = new FrmManageMore(deskInfo, this.uCtrlShoppingCart, this.uCtrlDesk, signTime, vipInfo, zdvipInfo);
            // Items chosen in the dialog go through SechItem, the normal add path. The two VIP
            // events hand back the selected member.
            frm.SelItem += new Action<string, decimal>(this.SechItem);
            frm.RetVipInfo += new Action<vip_infoParam>(frm_RetVipInfo);
            frm.RetZDVipInfo += new Action<ZDVipInfo>(frm_RetZDVipInfo);
            // Convert.ToInt32 throws a FormatException if the print-count label does not hold an
            // integer.
            frm.iPrintNum = Convert.ToInt32(this.lbxCookPrint.Text);
            frm.ShowDialog();

            if (frm.DialogResult == DialogResult.OK)
            {
                // On OK, the sale is reloaded from the server so the desk shown matches any change
                // made in the dialog.
                PageQueryResult<PosSaleParam> result = bizSale.GetSale(SysParam.softId, sheetNo);

                if (result.Result != null && result.Result.deskStatus != null)
                {

                    bi_deskroom_statusParam deskStatusParam = null;

                    string dr_no = result.Result.deskStatus.dr_no;
                    // For main_flag "3" the main desk number is used instead. For "2" and "3" the
                    // count is raised by one and the name gets a suffix; for example, a GetDeskQty
                    // of 2 gives desk_qty 3.
                    if (result.Result.deskStatus.main_flag == "3")
                    {
                        dr_no = result.Result.deskStatus.maindr_no;
                    }
                    if (result.Result.deskStatus.main_flag != "2" && result.Result.deskStatus.main_flag != "3")
                    {
                        deskStatusParam = bizDesk.GetDeskInfo(dr_no);
                    }
                    else
                    {
                        deskStatusParam = bizDesk.GetDeskInfo(dr_no);
                        deskStatusParam.desk_qty = bizDesk.GetDeskQty(deskStatusParam.dr_no) + 1;
                        deskStatusParam.dr_name = deskStatusParam.dr_name + "[宴]";
                    }
                    SetDeskInfo(deskStatusParam);
                }

                // On the detail screen with no desk data on posSale, the pay button handler is
                // called directly with null arguments.
                if (mainShowStatus == MainShowStatus.Detail  && posSale.saleDesk == null)
                {
                    btnPay_Click_1(null, null);
                }


            }

            // The dialog is disposed, and the local config and LoadSSCS are reloaded, whatever the
            // dialog result was.
            frm.Dispose();

            LocalConfig.Refresh();

            LoadSSCS();
        }

        /// <summary>
        /// 安全退出软件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnExit_Click(object sender, EventArgs e)
        {
            Log.WriteDebug("开始退出系统");
            // Unlike query and manage, exit is blocked during a partial online payment in every
            // mode, including bar mode.
            if (uCtrlPay.IsOnLinePay())
            {
                Log.WriteDebug("已有在线支付完成部分付款，请先结算完成再进行其他操作！");
                MessageBoxEx.Show("已有在线支付完成部分付款，请先结算完成再进行其他操作！");
                return;
            }
            // The program may close only when the cart's IsNew reports true; otherwise the message
            // in the else branch is shown.
            if (!uCtrlShoppingCart.IsNew())
            {
                Log.WriteDebug("退出系统:判断是否有挂单");
                //挂单状态下不允许退出
                string value = BizSystem.GetValue("posInFetchNoExit", false);
                // The held-order check applies only when the system value is "1" and the trade is
                // FastPOS. It queries today's masters of sheet type "31", first page of 50, and
                // any row blocks the exit.
                if (value == "1" && SysParam.Trade == PosTrade.FastPOS)
                {
                    //挂单状态
                    PosSaleParam saleParam = new PosSaleParam();
                    saleParam.sheetNo = string.Empty;
                    saleParam.operDate = DateTime.Now.ToString("yyyyMMdd");
                    saleParam.sheet_type = "31";
                    saleParam.iPageIndex = 1;
                    saleParam.iPageSize = 50;
                    PageQueryResult<pos_master> result = bizSale.GetMasterLst(saleParam);
                    if (result.LstResult != null && result.LstResult.Count > 0)
                    {
                        Log.WriteDebug("退出系统:挂单状态下不允许关闭程序");
                        MessageBoxEx.Show(this, "挂单状态下不允许关闭程序！");
                        return;
                    }
                }

                if (MessageBoxEx.ShowQuestion("是否确认退出软件") == DialogResult.OK)
                {
                    Log.WriteDebug("退出系统:是否确认退出软件");
                    // The socket server is stopped only in cloud mode.
                    if (SysParam.IsCloudModel)
                    {
                        Log.WriteDebug("退出系统:正在关闭Socket");
                        BizSocketServer.Instance.Stop();
                        Log.WriteDebug("退出系统:关闭Socket成功");
                    }



                    Log.WriteDebug("退出系统:释放非托管资源");
                    
                    //释放非托管资源
                    vPayController.CloseInitialize(this.Handle);
                    Log.WriteDebug("退出系统:释放非托管资源成功");
                    BWReaderEditor.BWDis_pose();

                    if (StaticModel.IsWMVip) WMVipClient.Release();

                    Log.WriteDebug("退出系统:退出线程");
                    Application.ExitThread();
                    Log.WriteDebug("退出系统:退出线程成功");
                    Application.Exit();
                    Log.WriteDebug("退出系统:结束线程");
                    Process.GetCurrentProcess().Kill();
                    Log.WriteDebug("退出系统:结束线程成功");
                }
            }
            else
            {
                Log.WriteDebug("退出系统:销售状态下不允许关闭程序");
                MessageBoxEx.Show(this, "销售状态下不允许关闭程序！");
            }

        }

        /// <summary>
        /// Scans only the direct children of pnlSaleDetail for a UserItemFood. Controls nested
        /// deeper are not found.
        /// </summary>
        public bool isSale()
        {
            foreach (Control control in pnlSaleDetail.Controls)
            {
                if (control is UserItemFood) return true;
            }
            return false;
        }
        /// <summary>
        /// 当前销售队列是否有销售记录
        /// </summary>
        public bool IsSale()
        {
            // Counts the cart's sale list instead of scanning panel controls as isSale does.
            if (uCtrlShoppingCart.GetSaleLst.Count == 0)
            {
                return false;
            }
            else
            {
                return true;
            }

        }
        /// <summary>
        /// 搜索主菜品
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtSearch_KeyDown(object sender, KeyEventArgs e)
        {
            // Only the Enter key acts. In the isLike branch, blank text does nothing only while
            // pnlMenu is enabled, and DoSearch gets true while the text is left in place.
            if (isLike)
            {
                if (e.KeyCode == Keys.Enter)
                {
                    if (string.IsNullOrWhiteSpace(txtSearch.Text) && pnlMenu.Enabled)
                    {

                    }
                    else
                    {
                        if (mainShowStatus == MainShowStatus.SearchDesk)
                        {

                            // On the desk search screen, Enter picks the current desk row instead
                            // of searching for items.
                            uCtrlDeskSearch.dgvDeskInfo_Click(sender, e);

                        }else
                        DoSearch(txtSearch.Text, true);
                    }
                }



            }
            else
            {
                // In the other branch, blank text is ignored. After DoSearch with false, Key_Enter
                // runs and the search box is cleared.
                if (e.KeyCode == Keys.Enter)
                {
                    if (!string.IsNullOrWhiteSpace(txtSearch.Text))
                    {
                        if (mainShowStatus == MainShowStatus.SearchDesk)
                        {

                            uCtrlDeskSearch.dgvDeskInfo_Click(sender, e);

                        }
                        else
                        {
                            DoSearch(txtSearch.Text, false);
                            //满足回车以后查询到菜品,全选菜品名称
                            uCtrlItemSearch.Key_Enter();
                            txtSearch.Text = "";
                        }
                    }


                }
            }




        }




        /// <summary>
        /// 搜索主菜品
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtSearch_KeyUp(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// 销售菜品
        /// </summary>
        /// <param name="sechkey"></param>
        private void SechItem(string sechkey, decimal price = 0)
        {
            try
            {
                // Without a sheet number nothing is looked up; the user is asked to pick a desk
                // first.
                if (string.IsNullOrWhiteSpace(sheetNo))
                {
                    MessageBoxEx.Show("请先选择桌台！");
                    return;
                }

                bi_itemParam itemParam = new bi_itemParam();
                itemParam.softid = SysParam.softId;
                itemParam.item_subno = sechkey;
                itemParam.getType = "3";
                // The item list is queried with getType "3", and only the first result is used.
                List<bi_itemParam> result = bizItem.GetItemList(itemParam, false);

                if (result != null && result.Count > 0)
                {
                    PosSaleItemParam saleParam = new PosSaleItemParam();
                    int barcode_length = result[0].big_barcode.Length;
                    string strBarcodeLast = BizSystem.GetValue("CheckBarCodeLast", false);
                    //判断输入的销售Code是大码还是小码
                    int lastCode = Utils.ToIntEx(strBarcodeLast);

                    // && binds tighter than ||, so the big unit is chosen on an exact match or on
                    // a match with the last N characters. For example, barcode "69012345" with N=4
                    // and key "2345" gives Substring(4,4)="2345", so "B". An empty setting allows
                    // only exact matches.
                    if (result[0].big_barcode == sechkey || !string.IsNullOrEmpty(strBarcodeLast) && barcode_length > lastCode && (result[0].big_barcode.Substring(barcode_length - lastCode, lastCode) == sechkey))
                    {
                        result[0].unit_type = "B";//大码

                    }
                    else
                    {
                        result[0].unit_type = "A";//小码
                    }

                    saleParam.item = result[0];
                    // The sale price comes from the item's sale_prc. The argument price is not
                    // used anywhere in this method.
                    saleParam.salePrc = Utils.ToDecimal(result[0].sale_prc);
                    saleParam.sheetNo = sheetNo;
                    saleParam.vipType = vipType;
                    saleParam.unitType = result[0].unit_type;
                    saleParam.sellType = SellWay.Normal;//正常销售
                    saleParam.retQty = 0;
                    saleParam.giveQty = 0;
                    saleParam.isClick = false;
                    saleParam.sPrimaryId = string.Empty;
                    saleParam.isNew = true;
                    saleParam.sheetSort = -1;
                    saleParam.retMemo = "";
                    saleParam.disMemo = "";
                    saleParam.giveMemo = "";
                    saleParam.tmpItemFlag = "";
                    saleParam.tmpItemName = "";
                    // The item is added to posSaleList before the cart tries to add it. If the
                    // cart refuses, the method returns before totals, the save button and the
                    // screen switch.
                    posSaleList.Add(saleParam);
                    bool iSuccess = uCtrlShoppingCart.AddSaleItem(saleParam, false, 0);
                    if (!iSuccess)
                        return;
                    uCtrlShoppingCart.StatisTotal();
                    uCtrlShoppingCart.SelectItem();

                    // Marks the order as unsaved by starting the blinking save button, then
                    // switches to the menu screen and clears the search box.
                    StartSaveOrder();
                    mainShowStatus = MainShowStatus.MenuItem;
                    MainShow();
                    txtSearch.Text = "";

                }
            }
            catch (Exception ex)
            {
                // Exceptions are only logged; the user sees no message.
                Log.WriteLog(GetType(), ex);
            }
        }

        #region 点菜界面按钮调用方法
        /// <summary>
        /// Each tick swaps the save button between Green and Normal, which makes it blink. In bar
        /// mode the tick returns before changing anything.
        /// </summary>
        private void tmrState_Tick(object sender, EventArgs e)
        {
            if (PosConfig.PosInstance.itemSetup.isBar) return;

            tmrState.Start();
            if (this.btnOrderSave.BtnStyle == ButtonEx.ButtonStyle.Green)
            {
                btnOrderSave.BtnStyle = ButtonEx.ButtonStyle.Normal;
            }
            else
            {
                btnOrderSave.BtnStyle = ButtonEx.ButtonStyle.Green;
            }
            btnOrderSave.Refresh();
        }
        private void StartSaveOrder()
        {
            if (PosConfig.PosInstance.itemSetup.isBar) return;

            // Skipped in bar mode and in the FastPOS and NoBillNoRecord modes from deskSetup. Note
            // that btnOrderSave_Click checks SysParam.Trade instead.
            if (PosConfig.PosInstance.deskSetup.posTrade == PosTrade.FastPOS || PosConfig.PosInstance.deskSetup.posTrade == PosTrade.NoBillNoRecord)
            {
                return;
            }
            this.btnOrderSave.Visible = true;

            tmrState.Start();
        }

        /// <summary>
        /// Stops the blinking timer before hiding the button. In this file it runs after successful
        /// saves, for paid sheets and after temporary saves.
        /// </summary>
        private void StopSaveOrder()
        {
            tmrState.Stop();

            this.btnOrderSave.Visible = false;
        }

        /// <summary>
        /// Quantity changes are refused on the detail screen. Otherwise the input window opens with
        /// the button's Tag, and the elapsed time goes to the debug log.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            if (mainShowStatus == MainShowStatus.Detail)
            {
                MessageBoxEx.Show("请回到点菜界面进行操作！");
                return;
            }

            Stopwatch stWatch = new Stopwatch();
            try
            {
                stWatch.Reset();
                stWatch.Start();
                ShowMainFrom(ShowWindow.InputNum, Utils.ToStringEx(btnAdd.Tag));
                stWatch.Stop();

            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
                stWatch.Stop();
            }
            finally
            {
                Log.WriteDebug(this.GetType(), string.Format("方法：btnAdd_Click(增加数量)耗时{0}豪秒", stWatch.Elapsed.TotalMilliseconds));
            }
        }

        /// <summary>
        /// Works the same way as the add button, but opens the subtract window and logs its own
        /// time.
        /// </summary>
        private void btnSub_Click(object sender, EventArgs e)
        {
            if (mainShowStatus == MainShowStatus.Detail)
            {
                MessageBoxEx.Show("请回到点菜界面进行操作！");
                return;
            }

            Stopwatch stWatch = new Stopwatch();
            try
            {
                stWatch.Reset();
                stWatch.Start();
                ShowMainFrom(ShowWindow.SubNum, Utils.ToStringEx(btnSub.Tag));
                stWatch.Stop();
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
                stWatch.Stop();
            }
            finally
            {
                Log.WriteDebug(this.GetType(), string.Format("方法：btnSub_Click(减少数量)耗时{0}豪秒", stWatch.Elapsed.TotalMilliseconds));
            }

        }

        /// <summary>
        /// Refused on the detail screen like the other cart buttons, but with no timing.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (mainShowStatus == MainShowStatus.Detail)
            {
                MessageBoxEx.Show("请回到点菜界面进行操作！");
                return;
            }
            ShowMainFrom(ShowWindow.Delete, Utils.ToStringEx(btnDelete.Tag));
        }

        private void btnSalePage_Click(object sender, EventArgs e)
        {
            // With a single page nothing happens. Otherwise the page wraps around; for example,
            // with pageSize 3, page 3 goes to 4, which resets to 1.
            if (pageSize == 1)
                return;

            saleIndexPage++;
            if (saleIndexPage > pageSize)
                saleIndexPage = 1;


            // The cart shows the new page, and the cart display delegate, if subscribed, gets the
            // same list and page number.
            uCtrlShoppingCart.SaleLstPage(saleIndexPage);
            if (StaticDelegate._StaRefreshShoppingCart != null)
            {

                StaticDelegate._StaRefreshShoppingCart.Invoke(this.uCtrlShoppingCart.GetSaleLst, saleIndexPage);

            }

        }
        #endregion
    }
}
