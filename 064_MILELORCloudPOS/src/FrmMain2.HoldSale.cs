/*
 * Handles several cashier actions on the main sale form: putting the current sale on hold or
 * bringing a held one back, switching to return mode, locking the screen, showing
 * permission-checked dialogs, recording member wallet payments, refreshing the member panel and
 * restarting the program. A hold builds a pos_master header of sheet type 21 with no payment rows
 * from the on-screen total and sale lines. It saves them locally or remotely according to a setup
 * flag, then clears the screen, logs each line, can notify the video device and can print a
 * voucher watched by a timeout thread. The methods share form state such as sheetNo, sellWay,
 * vipNo, vipType, isIntegral, strReMark and the member label texts, so SetVipInfo must fill the
 * labels before a hold packs them into vip_no.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.DalneNiaApiModel;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Pay.Model;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS
{
    public partial class FrmMain2 : FrmBase
    {
        #region old

        #region 方法

        /// <summary>
        /// Starts a fresh instance of the program from its application directory after asking the
        /// message loops to end, then kills the current process; any exception is only logged.
        /// </summary>
        private void RestartApplication()
        {
            try
            {
                string exeName = CurProc.ExeName; // the program's .exe (under Mono the process's main module is the runtime)
                ProcessStartInfo psInfo = new ProcessStartInfo();
                psInfo.WorkingDirectory = CurProc.AppDir;
                psInfo.FileName = exeName; //所以记七cui了WorkingDirectory 找到程序的dll库等。        
                psInfo.UseShellExecute = true;

                Application.ExitThread();
                Application.Exit(); //由于调用的API都是在一个线城中，所以调用这个方法。让全部线城和主线城都退出。
                Process.Start(psInfo);  //开应用程序

                // Application.Exit does not stop other foreground threads, so the current process
                // is killed outright while the instance started above keeps running on its own.
                for (int i = 0; i < 3; i++)
                {
                    var curColess = System.Diagnostics.Process.GetCurrentProcess();
                    if (curColess == null)
                        break;
                    curColess.Kill();
                }
            }
            catch (System.Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }

        /// <summary>
        /// 记录微信支付宝会员储值的流水
        /// </summary>
        /// <param name="payResult"></param>
        private void DoAddVPayInfo(decimal vpayAmt, PayResultNew payResult)
        {
            // Copies the fields of the payment result into a vpay row keyed by the current sheetNo
            // and stores it through BizSale.AddVPayInfo. The amount comes from vpayAmt, not from
            // payResult.
            pos_t_vpay_sheet vipPaySheet = new pos_t_vpay_sheet();
            vipPaySheet.softid = SysPara.softid;
            vipPaySheet.flow_no = this.sheetNo;
            vipPaySheet.order_no = payResult.order_no;
            vipPaySheet.platorderno = payResult.pay_no;
            // Status and pay type are stored as strings through Utils.ToStringEx, as is pay_way
            // below.
            vipPaySheet.status_flag = Utils.ToStringEx(payResult.pay_status);
            vipPaySheet.pay_amt = vpayAmt;
            vipPaySheet.oper_date = DateTimeEx.GetNowLongDate;
            vipPaySheet.pay_way = Utils.ToStringEx(payResult.pay_type);
            vipPaySheet.tpc_no = payResult.tpc_no;
            vipPaySheet.transaction_id = payResult.transaction_id; //第三方流水号 
            BizSale bs = new BizSale();
            bs.AddVPayInfo(vipPaySheet);
        }

        /// <summary>
        /// 刷新会员信息
        /// </summary>
        /// <param name="vip_info"></param>
        private void SetVipInfo(vip_infoResult vip_info)
        {
            // The field is assigned even when vip_info is null, so null clears vipInfo but leaves
            // the labels, vipNo and vipType with their previous values.
            vipInfo = vip_info;
            if (vipInfo != null)
            {
                this.lblVipNo.Text = vipInfo.vip_no;
                this.lblvipName.Text = vipInfo.vip_name;
                // Balance and points go through Utils.ToDecimal and show two decimals, so 12.5 is
                // displayed as "12.50". A hold later copies these label texts into vip_no.
                this.lblVipStore.Text = Utils.ToDecimal(vipInfo.spare_amt).ToString("0.00");
                this.lblVipIntegral.Text = Utils.ToDecimal(vipInfo.vip_integral).ToString("0.00");

                // Points are earned only when is_integral is exactly "1"; any other value,
                // including null, turns them off.
                isIntegral = vipInfo.is_integral == "1" ? true : false;

                this.vipNo = vipInfo.vip_no;
                this.vipType = vipInfo.viptype_no;
                // Logs the balance before consumption against the current sheet, using item_id -1,
                // the same value the hold code uses for its whole-sheet log rather than for a
                // goods line.
                MILELOR.Cloud.POS.Model.pos_log Modelpos_log = new pos_log();
                Modelpos_log.oper_type = Utils.ToStringEx((int)LogType.BeforeVipConsumption);
                Modelpos_log.sheet_no = sheetNo;
                Modelpos_log.item_id = -1;
                Modelpos_log.oper_txt = "会员号：" + vipInfo.vip_no + ",消费前金额：" + vipInfo.spare_amt.ToString() + "是否积分:" + vipInfo.is_integral;
                BizLog.AddLog(Modelpos_log);
                ShowDisplay.ShowDisVipInfo(vipInfo);
            }
        }

        /// <summary>
        /// Shows frm modally only if AuthOper authorizes the permission code held in its Tag. When
        /// permission is refused the form is neither shown nor disposed here.
        /// </summary>
        private void dialogFrom(Form frm, bool IsCenter = false)
        {
            var hasAuth = AuthOper.Authorized(Utils.ToStringEx(frm.Tag), "", "");//jianquan
            if (hasAuth)
            {
                frm.TopMost = true;
                frm.StartPosition = FormStartPosition.CenterScreen;
                frm.ShowDialog();
                // Forms shown with ShowDialog are not disposed when they close, so the form is
                // disposed explicitly.
                frm.Dispose();
            }
        }

        /// <summary>
        /// Logs the lock and can send a 40-wide centred text to the video device. It then shows
        /// FrmLock modally with the lock-check timer stopped. Only the FrmLockClose callback starts
        /// the timer again.
        /// </summary>
        private void LockWin()
        {
            // Logging and video failures are caught and logged so the screen still locks.
            try
            {
                BizLog.AddLog(new pos_log
                {
                    oper_type = Utils.ToStringEx((int)LogType.Lock),
                    oper_txt = "锁屏"
                });
                if (SysPara.Instance.setupVideoSet.IsVideo)
                {
                    var dj = new DJVideo();
                    string txt = "锁屏";
                    txt = dj.PaddingCenter(txt, 40);
                    var lst = new List<string>();
                    lst.Add(txt);
                    dj.SendVideoMsg(Utils.ToStringEx((int)LogType.Lock), lst);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
            // Stopping tmrChkLock keeps its Tick handler from running while the lock form is open.
            tmrChkLock.Enabled = false;
            var frm = new FrmLock();
            frm.FrmLockClose = frmLockBack;
            frm.ShowDialog();
            frm.Dispose();
        }

        void frmLockBack()
        {
            tmrChkLock.Enabled = true;
        }

        /// <summary>
        /// Fetch mode is refused. Order and OrderPay switch to VipStoreReturn only when no goods
        /// are on sale, and relabel the sheet number caption in red. Every other mode goes to
        /// ResetSale(0).
        /// </summary>
        private void RetrunGs()
        {
            if (sellWay == Model.SellWay.Fetch)
            {
                MessageBoxEx.Show(this, "您正在取货，请结算商品后再退货！");
                return;
            }
            if (sellWay == Model.SellWay.OrderPay || sellWay == SellWay.Order)
            {
                if (this.isSale())
                {
                    MessageBoxEx.Show(this, "当前有商品在销售，不能变为商品退货");
                    return;
                }
                sellWay = Model.SellWay.VipStoreReturn;
                lblMianSheetno.Text = "退货单号:";
                lblMianSheetno.ForeColor = Color.FromArgb(255, 0, 0);
                return;
            }
            ResetSale(0);
        }

        /// <summary>
        /// One button both holds and retrieves. With goods on sale it holds them, otherwise it
        /// opens FrmFetchSale to pick a held sale. It first requires an open shift (DealNo), a mode
        /// other than return, order, fetch or exchange, and the "AC" permission.
        /// </summary>
        private void btnSaleDetail_Click(object sender, EventArgs e)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                {
                    MessageBoxEx.Show(this, "还未当班，不能挂单！");
                    return;
                }
                if (sellWay == Model.SellWay.VipStoreReturn)
                {
                    MessageBoxEx.Show("退货时不能挂单！");
                    return;
                }
                if (sellWay == SellWay.Order)
                {
                    MessageBoxEx.Show("订货时不能挂单！");
                    return;
                }
                if (sellWay == SellWay.Fetch)
                {
                    MessageBoxEx.Show("提货时不能挂单！");
                    return;
                }
                if (sellWay == Model.SellWay.Exchange)
                {
                    MessageBoxEx.Show("换购时不能挂单！");
                    return;
                }
                // A refused permission returns quietly, without a message of its own.
                var hasAuth = AuthOper.Authorized("AC", "", "");
                if (!hasAuth)
                {
                    return;
                }
                //2017-03-12 取单
                if (this.isSale())
                {
                    // With posInFetchInputNo set to "1" the cashier types the hold number. A
                    // cancelled dialog or an empty number saves nothing, and any other setting
                    // generates a number.
                    string posInFetchInputNo = BizSystem.GetValue(SysIds.posInFetchInputNo);
                    if (posInFetchInputNo == "1")
                    {
                        FrmFatchSheetNo frmf = new FrmFatchSheetNo();
                        if (frmf.ShowDialog() == DialogResult.OK)
                        {
                            if (!string.IsNullOrEmpty(frmf.sheet_no))
                            {
                                SaveFatchSheet(frmf.sheet_no);
                            }
                        }
                    }
                    else
                    {
                        SaveFatchSheet();
                    }
                }
                else
                {
                    using (var frm = new FrmFetchSale())
                    {
                        // isListen is turned off before the fetch dialog opens.
                        isListen = false;
                        // The shared fetch screen (042) hands back the held sale with its desk;
                        // whether it is local, its DalneNia member and memo are its fields.
                        frm.SetFetchSale += (items, fetchNo, vip, saleMan, orgSheet, deskNo) => frm_SetFetchSale(items, fetchNo, vip, saleMan, orgSheet, frm.isLocal, frm.vipInfoDalneNia, frm.posMemo);
                        frm.TopMost = true;
                        frm.StartPosition = FormStartPosition.CenterScreen;
                        if (frm.ShowDialog() == DialogResult.OK)
                        {
                        }
                    }
                }
                // Runs after either branch, including a cancelled dialog, but not after the early
                // returns above.
                SaveSaleCount();
            }
            catch (Exception dt)
            {
                // Exceptions here are only written to the debug log; the cashier sees no message.
                Log.WriteDebug(typeof(FrmMain2), dt);
            }
        }

        /// <summary>
        /// Holds the current sale under fetch_sheetNo, generating a new hold number when none is
        /// given.
        /// </summary>
        void SaveFatchSheet(string fetch_sheetNo = "")
        {
            try
            {
                //取出销售单的信息
                if (string.IsNullOrEmpty(fetch_sheetNo))
                {
                    fetch_sheetNo = BizCommon.GetFetchSheetNo();
                }
                // The on-screen sale total becomes both pay_amt and org_amt of the held header.
                var amt = Utils.ToDecimal(uTotalAmt.sale_amt);
                var vipNo = this.lblVipNo.Text;
                var saledetail = GetSaleDetail();
                // Each sale line is stamped with the hold number. With zero lines the method
                // returns quietly and saves nothing.
                saledetail.ForEach(p =>
                {
                    p.sheet_no = fetch_sheetNo;
                });
                if (saledetail.Count == 0)
                {
                    return;
                }
                pos_master model = new pos_master();
                model.appr_flag = "0";
                model.branch_no = SysPara.StockNo;
                model.deal_no = SysPara.DealNo;
                model.jh_no = SysPara.Jh;
                model.pos_memo = strReMark;
                // The held header's ml_amt is always zero.
                decimal ml_amt ;
                ml_amt = decimal.Zero;
                model.ml_amt = ml_amt;
                model.oper_id = SysPara.operId;
                model.oper_txt = DateTimeEx.GetNowDate;
                model.oper_date = DateTimeEx.GetNowLongDate;
                model.pay_amt = amt;
                model.sheet_no = fetch_sheetNo;
                model.softid = Utils.ToStringEx(SysPara.softid);
                var strisIntegral = isIntegral ? "1" : "0";
                // vip_no packs five colon-separated values: number, type, points flag, balance
                // label and points label. For example V001, 01, points on and balance 12.50 with
                // 300.00 points gives "V001:01:1:12.50:300.00". Without a member the first field
                // is whatever the label shows.
                model.vip_no = string.Format("{0}:{1}:{2}:{3}:{4}", vipNo, vipType, strisIntegral, this.lblVipStore.Text,
                    this.lblVipIntegral.Text);
                model.org_amt = amt;
                // With IsLockOrg_sheet set to "1" the current sale number becomes org_sheet;
                // otherwise a new number from GetGDSheetNo is used.
                if (BizSystem.GetValue(SysIds.IsLockOrg_sheet) == "1")
                    model.org_sheet = sheetNo;
                else
                    model.org_sheet = BizCommon.GetGDSheetNo();
                model.sheet_type = Utils.ToStringEx(21);
                // The null-conditional leaves the mobile null when no DalneNia member is attached.
                model.dalnenia_mobile = vipinfo_DalneNia?.userMobile;
                MILELOR.Cloud.POS.Model.Result reslut = null;
                // The IsRemoteSaveSale setup flag alone chooses between the remote and local
                // store. Both are given no payment rows.
                if (setupSet.setupOpSet.IsRemoteSaveSale)//网络挂单
                {
                    reslut = RemoteSaveSale(fetch_sheetNo, model, saledetail);//先保存远端数据库 【挂单交易不要付款信息】
                }
                else//就地挂单
                {
                    reslut = LocalSaveSale(fetch_sheetNo, model, saledetail);//保存到本地数据库 【挂单交易不要付款信息】
                }

                if (reslut != null && reslut.bResult)
                {
                    var snModel = new BizSheetNo();
                    // When the current sale number was used as org_sheet, the sale number must
                    // move on. If GetSheetNo still returns sheetNo, AddDateSheetNo advances the
                    // sequence before GetSaleSheetNo reloads it; otherwise GetSaleSheetNo only
                    // reloads.
                    if (BizSystem.GetValue(SysIds.IsLockOrg_sheet) == "1")
                    {
                        string curSheetNo = BizCommon.GetSheetNo(out sLongSheetNo);
                        if (curSheetNo == sheetNo)
                        {
                            snModel.AddDateSheetNo();
                            GetSaleSheetNo();
                        }
                        else
                            GetSaleSheetNo();
                    }

                    // The screen and the display are cleared only after the save succeeds, so a
                    // failed save leaves the sale in place.
                    ClearSaleDetail(false);
                    strReMark = string.Empty;
                    ShowDisplay.ShowDisplayItem();
                    ShowDisplay.ShowDisVipInfo();

                    // Writes one log per line and then one sheet-level entry with item_id -1;
                    // three lines give four entries.
                    if (saledetail?.Count > 0)
                    {
                        foreach (var item in saledetail)
                        {
                            BizLog.AddLog(new pos_log
                            {
                                oper_type = Utils.ToStringEx((int)LogType.挂单),
                                sheet_no = fetch_sheetNo,
                                oper_txt = $"交易{Utils.ToDecimal(item.sub_qty)}个",
                                item_id = item.item_id
                            });
                        }
                    }
                    BizLog.AddLog(new pos_log
                    {
                        oper_type = Utils.ToStringEx((int)LogType.挂单),
                        sheet_no = fetch_sheetNo,
                        item_id = -1,
                        oper_txt = $"挂单,共[{saledetail?.Count}]行商品"
                    });
                    if (SysPara.Instance.setupVideoSet.IsVideo)
                    {
                        var dj = new DJVideo();
                        string txt = "挂单,单号:" + fetch_sheetNo;
                        txt = dj.PaddingCenter(txt, 40);
                        var lst = new List<string>();
                        lst.Add(txt);
                        dj.SendVideoMsg(Utils.ToStringEx((int)LogType.挂单), lst);
                    }
                    if (SysPara.Instance.setupOpSet.IsPrintPendingOrder)
                    {
                        // The wait form is created before the threads start, because both threads
                        // close it through CloseWait.
                        frmwait = new FrmWait("正在打印挂单凭证,请稍候。。。");

                        // The watchdog thread checks the shared finish flag once a second for up
                        // to 300 seconds and closes the wait form once the flag is true.
                        Thread thdListen = new Thread(() =>
                        {
                            DateTime dtNow = DateTime.Now.AddSeconds(300);
                            while (true)
                            {
                                if (finish)
                                {
                                    CloseWait(frmwait);
                                    break;
                                }
                                if (DateTime.Now > dtNow)
                                {
                                    try
                                    {
                                        // On timeout the message, the abort of the print thread
                                        // and the closing of the wait form are sent to the UI
                                        // thread through BeginInvoke. Setting finish there marks
                                        // the job as ended.
                                        BeginInvoke(new ThreadStart(() =>
                                        {
                                            MessageBoxEx.Show(this, "打印挂单凭证超时，请检查设置");
                                            if (thdPrint != null)
                                                thdPrint.Abort();
                                            finish = true;
                                            CloseWait(frmwait);
                                        }));
                                    }
                                    catch
                                    { }
                                    break;
                                }
                                Thread.Sleep(1000);
                            }
                        });
                        thdListen.Start();
                        thdPrint = new Thread(() =>
                        {
                            Print(model, saledetail);
                        });
                        // As a background thread, the print job does not keep the process alive on
                        // exit.
                        thdPrint.IsBackground = true;
                        thdPrint.Start();

                        // ShowDialog blocks here until CloseWait closes the wait form, so
                        // ResetSale runs only after printing ends or times out.
                        frmwait.ShowDialog();
                    }

                    ResetSale(0);
                }
                else
                {
                    // A failed save shows the error message from the store and keeps the sale on
                    // screen.
                    MessageBoxEx.Show(this, reslut.errMsg);
                }
            }
            catch (Exception ss)
            {
                MessageBoxEx.Show(this, ss.Message);
            }
        }
        /// <summary>
        /// Saves the held sale to the local database through BizSale.AddLocal with an empty payment
        /// list, because a hold carries no payments.
        /// </summary>
        MILELOR.Cloud.POS.Model.Result LocalSaveSale(string fetch_sheetNo, pos_master model, List<pos_detail> saledetail)
        {
            try
            {
                var pay = new List<pos_pay>();
                var bllsale = new BizSale();
                return bllsale.AddLocal(model, saledetail, pay, null);
            }
            catch (Exception dd)
            {
                // The exception is rethrown, and SaveFatchSheet's catch shows its message.
                throw dd;
            }
        }
        /// <summary>
        /// Saves the held sale remotely, but only when PosProxy.TestNet reports the network as
        /// reachable.
        /// </summary>
        MILELOR.Cloud.POS.Model.Result RemoteSaveSale(string fetch_sheetNo, pos_master model, List<pos_detail> saledetail)
        {
            try
            {
                var pay = new List<pos_pay>();
                var bllsale = new BizSale();
                if (PosProxy.TestNet())
                    return bllsale.AddRemote(model, saledetail, pay, null);
                else
                {
                    // When offline, a failed result with a message is returned rather than falling
                    // back to the local store.
                    var result = new MILELOR.Cloud.POS.Model.Result();
                    result.bResult = false;
                    result.errMsg = "离线模式不允许远程挂单";
                    return result;
                }
            }
            catch (Exception dd)
            {
                throw dd;
            }
        }
        /// <summary>
        /// Same hold flow through the single BizSale.Add call, without the remark, DalneNia mobile,
        /// printing or per-line logs.
        /// </summary>
        void SaveFatchSheet_old(string fetch_sheetNo = "")
        {
            try
            {
                //取出销售单的信息
                if (string.IsNullOrEmpty(fetch_sheetNo))
                {
                    fetch_sheetNo = BizCommon.GetFetchSheetNo();
                }
                var amt = Utils.ToDecimal(uTotalAmt.sale_amt);
                var vipNo = this.lblVipNo.Text;
                var saledetail = GetSaleDetail();
                for (int i = 0; i < saledetail.Count; i++)
                {
                    saledetail[i].sheet_no = fetch_sheetNo;
                }
                if (saledetail.Count == 0)
                {
                    return;
                }
                var master = new pos_master();
                master.appr_flag = "0";
                master.branch_no = SysPara.StockNo;
                master.deal_no = SysPara.DealNo;
                master.jh_no = SysPara.Jh;
                decimal old_ml_amt = decimal.Zero;
                master.ml_amt = old_ml_amt;
                master.oper_id = SysPara.operId;
                master.oper_txt = DateTimeEx.GetNowDate;
                master.oper_date = DateTimeEx.GetNowLongDate;
                master.pay_amt = amt;
                master.sheet_no = fetch_sheetNo;
                master.softid = Utils.ToStringEx(SysPara.softid);
                var isIntegralStr = isIntegral ? "1" : "0";
                master.vip_no = string.Format("{0}:{1}:{2}:{3}:{4}", vipNo, vipType, isIntegralStr, this.lblVipStore.Text,
                    this.lblVipIntegral.Text);
                master.org_amt = amt;
                // Here an empty IsLockOrg_sheet setting counts like "1", so the current sale
                // number is kept as org_sheet; the same test decides below whether the sale number
                // is advanced.
                var org_sheet = Utils.ToStringEx(BizSystem.GetValue(SysIds.IsLockOrg_sheet));
                if (org_sheet == "1" || string.IsNullOrEmpty(org_sheet))
                    master.org_sheet = sheetNo;
                else
                    master.org_sheet = BizCommon.GetGDSheetNo();
                master.sheet_type = Utils.ToStringEx(21);
                var paydetail = new List<pos_pay>();
                var bllsale = new BizSale();
                // Payment rows are empty, as in the newer save paths.
                var reslut = bllsale.Add(master, saledetail, paydetail, null);
                if (reslut.bResult)
                {
                    var snModel = new BizSheetNo();
                    if (org_sheet == "1" || string.IsNullOrEmpty(org_sheet))
                    {
                        string curSheetNo = BizCommon.GetSheetNo(out sLongSheetNo);
                        if (curSheetNo == sheetNo)
                        {
                            snModel.AddDateSheetNo();
                            GetSaleSheetNo();
                        }
                        else
                            GetSaleSheetNo();
                    }

                    ClearSaleDetail(false);
                    strReMark = string.Empty;
                    ShowDisplay.ShowDisplayItem();
                    ShowDisplay.ShowDisVipInfo();

                    // Only one entry is logged for the whole hold, without an item_id.
                    BizLog.AddLog(new pos_log
                    {
                        oper_type = Utils.ToStringEx((int)LogType.挂单),
                        sheet_no = fetch_sheetNo,
                        oper_txt = "挂单"
                    });
                    if (SysPara.Instance.setupVideoSet.IsVideo)
                    {
                        var dj = new DJVideo();
                        string txt = "挂单,单号:" + fetch_sheetNo;
                        txt = dj.PaddingCenter(txt, 40);
                        var lst = new List<string>();
                        lst.Add(txt);
                        dj.SendVideoMsg(Utils.ToStringEx((int)LogType.挂单), lst);
                    }
                }
                else
                {
                    MessageBoxEx.Show(this, reslut.errMsg);
                }
            }
            catch (Exception ss)
            {
                MessageBoxEx.Show(this, ss.Message);
            }
        }

        #endregion
        #endregion

    }
}
