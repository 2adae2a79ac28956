/*
 * Handles attaching a member to the current sale and re-pricing its lines, collecting pos_ycdata
 * rows, the idle auto-lock, holding or fetching sheets, and restarting the program. btnVip_Click
 * leads to frm_GetVipNo, which fills the member labels and then runs a background task. That task
 * marshals back to the UI thread to re-price every line through NewSetPricePrc or SetPricePrc,
 * chosen by BizPrice.GetIsExistLimitPrc, and then writes a log row. A FrmWait dialog stays modal
 * until the task closes it. GetUpdateYCData adds rows through SetYCData to the shared pos_Ycdatas
 * list, saves them under sheetNo and clears the list. btnSaveSale_Click either saves the current
 * sheet through SaveFatchSheet when isSale() is true, or resets the sale and opens FrmFetchSale.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.BrileNor;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.Transfer;
using MILELOR.Utility;
using MILELOR.Cloud.POS.Model.DalneNiaApiModel;
using MILELOR.Cloud.POS.ResourcesEx;
using TaskEx = System.Threading.Tasks.Task;
using System.Threading;
using MILELOR.Tools;
using MILELOR.DBUtility;

namespace MILELOR.Cloud.POS
{
    /// <summary>
    /// 销售主窗口
    /// </summary>
    public partial class FrmMain : FrmBase
    {
        /// <summary>
        /// 重启程序
        /// </summary>
        private void RestartApplication()
        {
            // The order matters: the start info is built first, then the message loops are told to
            // exit, then the new instance is launched, and only after that is the current process
            // killed. Kill ends the running process, so a later loop pass runs only if a Kill has
            // not yet taken effect. Any failure is only logged, and the caller gets no result.
            try
            {
                string fileName = CurProc.ExeName; // the program's .exe (under Mono the process's main module is the runtime)
                // The working directory is the application folder, so relative paths in the new
                // instance resolve from there; UseShellExecute starts the exe through the shell.
                ProcessStartInfo info2 = new ProcessStartInfo { WorkingDirectory = CurProc.AppDir, FileName = fileName, UseShellExecute = true };
                Application.ExitThread();
                Application.Exit();
                Process.Start(info2);
                for (int i = 0; i < 3; i++)
                {
                    Process currentProcess = Process.GetCurrentProcess();
                    if (currentProcess == null)
                    {
                        break;
                    }
                    currentProcess.Kill();
                }
            }
            catch (Exception exception)
            {
                Log.WriteLog(base.GetType(), exception);
            }
        }

        /// <summary>
        /// 添加会员预付单据
        /// </summary>
        private void DoAddVPayInfo(decimal vpayAmt, MILELOR.Pay.Model.PayResultNew payResult)
        {
            // Records one member prepaid payment against the current sheetNo. The amount comes
            // from vpayAmt, not from payResult, so the caller decides it; payment status and type
            // are stored as strings through ToStringEx.
            pos_t_vpay_sheet vpayEntity = new pos_t_vpay_sheet();
            vpayEntity.softid = SysPara.softid;
            vpayEntity.flow_no = sheetNo;
            vpayEntity.order_no = payResult.order_no;
            vpayEntity.platorderno = payResult.pay_no;
            vpayEntity.status_flag = payResult.pay_status.ToStringEx();
            vpayEntity.pay_amt = vpayAmt;
            vpayEntity.oper_date = DateTimeEx.GetNowLongDate;
            vpayEntity.pay_way = payResult.pay_type.ToStringEx();
            vpayEntity.tpc_no = payResult.tpc_no;
            vpayEntity.transaction_id = payResult.transaction_id;

            // A new BizSale is created here rather than using the bizSale field that
            // GetUpdateYCData uses.
            BizSale bizSale = new BizSale();
            bizSale.AddVPayInfo(vpayEntity);
        }
        /// <summary>
        /// Assigns a member without re-pricing any line, unlike frm_GetVipNo. A null argument
        /// clears the vipInfo field but leaves isIntegral, vipType, vipNo and the labels as they
        /// were.
        /// </summary>
        private void SetVipInfo(vip_infoResult vip_info)
        {

            vipInfo = vip_info;
            if (vipInfo != null)
            {
                // Only the exact string "1" turns integral on; null or any other value gives
                // false.
                isIntegral = vipInfo.is_integral == "1" ? true : false;
                vipType = vipInfo.viptype_no;
                vipNo = vipInfo.vip_no;

                UIHelper.SetText(lblVipNo, vipNo);
                // A null integral shows as "0.00"; otherwise it is shown with two decimals, so
                // 12.5 becomes "12.50".
                string vipIntegral = vipInfo.vip_integral == null ? "0.00" : vipInfo.vip_integral.Value.ToString("0.00");
                UIHelper.SetText(lblvipIntegral, vipIntegral);
                string vipAmt = vipInfo.spare_amt == null ? "0.00" : vipInfo.spare_amt.Value.ToString("0.00");
                UIHelper.SetText(lblvipMoeny, vipAmt);
                UIHelper.SetText(lblVipName, vipInfo.vip_name);
                pos_log log = new pos_log();
                log.softid = SysPara.softid;
                log.oper_id = SysPara.operId;
                log.jh_no = SysPara.Jh;
                log.oper_type = ((int)LogType.销售操作).ToStringEx();
                log.sheet_no = sheetNo;
                log.item_id = -1;
                // spare_amt is nullable, and a null Nullable prints as an empty string, so the log
                // then shows nothing after the balance label.
                log.oper_txt = "会员号：" + vipInfo.vip_no + ",消费前金额：" + vipInfo.spare_amt.ToString() + "是否积分:" + vipInfo.is_integral;
                BizLog.AddLog(log);
                ShowDisplay.ShowDisVipInfo(vipInfo);
            }
        }


        /// <summary>
        /// frm.Tag serves as the permission code; when permission is refused, the method returns
        /// without showing the form.
        /// </summary>
        private void dialogFrom(Form frm, bool IsCenter = false)
        {
            //检测授权权限
            bool result = AuthOper.Authorized(Utils.ToStringEx(frm.Tag, false), "", "");
            if (!result) { return; }

            // Centred mode uses the primary screen's bounds. Otherwise the form goes 434 px right
            // of btnMore's converted position and is centred vertically on it; for example, a
            // point of (100, 600) with a form height of 300 gives (534, 450).
            Point p1; p1 = new Point();
            if (IsCenter)
            {
                Rectangle r = System.Windows.Forms.Screen.PrimaryScreen.Bounds;
                p1.X = (r.Width - frm.Width) / 2;
                p1.Y = (r.Height - frm.Height) / 2;
            }
            else
            {
                p1 = PointToScreen(btnMore.Location);
                p1.X = p1.X + 434;
                p1.Y = p1.Y - frm.Height / 2;
            }
            frm.Location = p1;
            frm.StartPosition = FormStartPosition.Manual;
            frm.TopMost = true;
            frm.ShowDialog();
            // The form is disposed as soon as its dialog closes, so callers must not reuse it.
            frm.Dispose();

        }

        /// <summary>
        /// type 1 or 2 on a retail sale logs every line as 调拨出 or 整单删除. type 0 logs selected retail
        /// lines, or every line of a return. type 4 logs only userItem as 误单删除, whatever the
        /// sellWay. Any other combination adds nothing.
        /// </summary>
        private void GetUpdateYCData(int type, UserItem userItem = null)
        {
            try
            {
                if (sellWay == SellWay.零售 && isSale() && (type == 1 || type == 2))
                {
                    // Inside this branch type is 1 or 2, so this initial value is always replaced
                    // or confirmed below.
                    YCType stkType = YCType.调拨出;
                    if (type == 1)
                    {
                        stkType = YCType.调拨出;
                    }
                    else if (type == 2)
                    {
                        stkType = YCType.整单删除;
                    }
                    // nNum numbers the rows 1..n in listUserItem order and becomes sheet_sort.
                    int nNum = 0;
                    foreach (var obj in listUserItem)
                    {
                        nNum += 1;
                        SetYCData(obj, stkType, sheetNo, nNum);
                    }
                }
                else if (sellWay == SellWay.零售 && isSale() && type == 0)
                {
                    int nNum = 0;
                    foreach (var obj in listUserItem)
                    {
                        // Zero-amount lines are tested first, so a free line with a special type
                        // is logged only as 赠品. Type "30"/"31" lines count only when priced below
                        // the item's own sale_prc. nNum counts only the lines written.
                        if (obj.sale_amt == 0)
                        {
                            nNum += 1;
                            //零售情况下存在赠品，需要生成赠品是日志单
                            SetYCData(obj, YCType.赠品, sheetNo, nNum);
                        }
                        else if ((obj.SpecType == "30" || obj.SpecType == "31") && obj.sale_prc < obj.itemInfo.sale_prc)
                        {
                            nNum += 1;
                            SetYCData(obj, YCType.特价更新, sheetNo, nNum);
                        }
                        else if (obj.SpecType == "20")
                        {
                            nNum += 1;
                            SetYCData(obj, YCType.会员价更新, sheetNo, nNum);
                        }
                    }
                }
                else if (sellWay == SellWay.退货 && isSale() && type == 0)
                {
                    int nNum = 0;
                    foreach (var obj in listUserItem)
                    {
                        nNum += 1;
                        SetYCData(obj, YCType.退货, sheetNo, nNum);
                    }
                }
                else if (type == 4)
                {
                    // delNumSheet is a field and keeps its value between calls, so each deleted
                    // line gets the next number, e.g. the third deleted line gets 3.
                    delNumSheet += 1;
                    SetYCData(userItem, YCType.误单删除, sheetNo, delNumSheet);
                }

                if (pos_Ycdatas != null && pos_Ycdatas.Count > 0)
                {
                    bizSale.AddYCData(pos_Ycdatas, sheetNo);
                }
                // Clearing after the save keeps the rows of one call from being saved again by the
                // next call.
                pos_Ycdatas.Clear();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMain), ex);
            }
        }

        /// <summary>
        /// Appends one row to the shared pos_Ycdatas list without saving it. For example, a list
        /// price of 10, qty 3 and sale_amt 24 give org_amt 30 and zk_amt 6. If building the row
        /// throws, that line simply gets no row.
        /// </summary>
        private void SetYCData(UserItem item, YCType ycType, string sheet, int sort = 0)
        {
            try
            {

                decimal unin_factor = 1;
                // Unit type "A" counts as factor 1; any other unit takes the item's unit_factor.
                if (item.unit_type == "A")
                {
                    unin_factor = 1;
                }
                else
                {
                    unin_factor = item.itemInfo.unit_factor;
                }
                pos_Ycdatas.Add(new pos_ycdata
                {
                    softid = SysPara.softid,
                    oper_date = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                    yc_type = Convert.ToInt32(ycType),
                    sheet_no = sheet,
                    sheet_sort = sort,
                    jh_id = SysPara.Jh.ToIntEx(),
                    branch_jg = SysPara.BranchNo,
                    branch_no = SysPara.StockNo,
                    oper_id = SysPara.operId,
                    deal_no = SysPara.DealNo,
                    work_id = SysPara.DealNo,
                    vip_id = vipNo,
                    item_id = item.itemInfo.item_id,
                    unit_id = item.unit_type,
                    unit_name = item.unit,
                    unit_factor = unin_factor,
                    sale_qty = item.item_qty,
                    org_prc = item.itemInfo.sale_prc,
                    org_amt = item.itemInfo.sale_prc * item.item_qty,
                    real_prc = item.sale_prc,
                    real_amt = item.sale_amt,
                    zk_amt = item.itemInfo.sale_prc * item.item_qty - item.sale_amt,
                    power_man = item.power_id,
                    chg_stamp = Utils.getDefauleTimestamp().ToString()
                });
            }
            catch (Exception ex)
            {

            }
        }


        private void btnVip_Click(object sender, EventArgs e)
        {
            try
            {
                // The checks run in order: permission "A6", then a set userId, then a 预订 sheet
                // that already has a member, then a 退换货 sheet whose detail already carries a
                // member name.
                bool result = AuthOper.Authorized("A6", "", "");
                if (!result)
                {
                    return;
                }
                if (!string.IsNullOrWhiteSpace(userId))
                {
                    MessageBoxEx.Show(this, "此单为【我店】订单，不允许进行会员操作！", "", false);
                    return;
                }
                if (sellWay == SellWay.预订)
                {
                    if (vipInfo != null)
                    {
                        MessageBoxEx.Show(this, "预订单已存在会员预付,不允许进行会员操作!", "", false);
                        return;
                    }
                }

                if (sellWay == SellWay.退换货)
                {
                    if (cPosDetail != null && cPosDetail.Any(x => !string.IsNullOrWhiteSpace(x.vip_name)))
                    {
                        MessageBoxEx.Show(this, "换购单已存在会员,不允许进行会员操作!", "", false);
                        return;
                    }
                }

                using (FrmVipInfo frmvip = new FrmVipInfo(vipInfo, null))
                {
                    isListen = false;
                    Point p1 = PointToScreen(btnVip.Location);
                    // Both coordinates are overwritten, so the dialog is centred using the main
                    // form's width and height.
                    p1.X = this.Width / 2 - frmvip.Width / 2;
                    p1.Y = this.Height / 2 - frmvip.Height / 2;
                    frmvip.Location = p1;
                    frmvip.StartPosition = FormStartPosition.Manual;
                    // Reset before showing, so a cancel from an earlier dialog does not carry over
                    // when this one is closed without OK.
                    isCancelVip = false;
                    // On OK the dialog either removes the member through CancelVipInfo or applies
                    // objVipInfo through frm_GetVipNo.
                    if (frmvip.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        isCancelVip = frmvip.isCancelVip;
                        if (isCancelVip)
                            CancelVipInfo();
                        else
                            frm_GetVipNo(frmvip.objVipInfo);
                    }

                }
            }
            catch (Exception ex)
            {
                lblMsg.SetText(this, ex.Message);
                Log.WriteLog(typeof(FrmMain), ex);
            }
        }
        /// <summary>
        /// Re-prices the panel's UserItem controls in place. Free lines are skipped. Discount-code
        /// lines whose zkm.clsbrand_flag is "1" keep their price. Other discount-code lines take a
        /// GetZKPrice result only when its SaleType is "40". Every remaining line goes through
        /// ChangePrice with the vipType field.
        /// </summary>
        private void SetPricePrc()
        {
            try
            {
                #region 老商品调价

                foreach (UserItem item in pnlSaleDetail.Controls.OfType<UserItem>())
                {
                    if (item.sale_amt == 0) { continue; }
                    if (item.zk_barcode.ToStringEx() != "" && item.zkm.clsbrand_flag == "1") { continue; }
                    if (item.zk_barcode.ToStringEx() != "" && item.zkm.clsbrand_flag != "1")
                    {
                        // This branch reads the member type from vipInfo directly, while the
                        // ChangePrice branch below uses the vipType field.
                        string vipType = string.Empty; if (vipInfo != null) { vipType = vipInfo.viptype_no; }
                        var salePriceRet = BizPrice.GetZKPrice(SysPara.softid, sheetNo, item.itemInfo, vipType, item.unit_type, item.is_integral == "1", item.sale_prc);
                        if (salePriceRet.bResult && salePriceRet.SaleType == "40")
                        {
                            item.sale_prc = salePriceRet.Price.ToDecimal();
                            item.sale_amt = salePriceRet.Price.ToStringAmt(2).ToDecimal();
                            item.is_integral = salePriceRet.Is_integral ? "1" : "0";
                            item.zkm = null;
                            // Accepting the "40" price drops the discount code: zkm and zk_barcode
                            // are cleared and both type fields are set to "40".
                            item.zk_barcode = string.Empty;
                            item.SpecType = "40";
                            item.SpecialType = "40";
                            string sale_memo = item.sale_memo.ToStringEx();
                            if (sale_memo != "" && sale_memo.Contains("使用折扣码"))
                            {
                                // Removes up to 24 characters that start at the discount-code
                                // marker.
                                string value = sale_memo.Substring(sale_memo.IndexOf("使用折扣码"), Math.Min(24, sale_memo.Length - sale_memo.IndexOf("使用折扣码")));
                                // If the marker starts at index 5 of a 20-character memo, Math.Min
                                // gives 15, so the memo keeps only its first 5 characters. Replace
                                // removes every occurrence of that text.
                                sale_memo = sale_memo.Replace(value, "");
                            }
                            item.sale_memo = sale_memo;
                        }
                    }
                    else
                    {
                        ChangePrice(item, vipType);
                        // DoEvents lets pending window messages, such as repaints, run between
                        // lines during a long re-pricing pass.
                        Application.DoEvents();
                    }
                }
                string msg2 = string.Empty;
                // A second pass gathers into one message the names of all lines whose memo
                // contains both 低于最低价 and 转原价, so one box is shown instead of one per line.
                foreach (UserItem item in pnlSaleDetail.Controls.OfType<UserItem>())
                {
                    if (item.sale_amt == 0) { continue; }
                    if (item.sale_memo.ToStringEx() != "" && item.sale_memo.ToStringEx().Contains("低于最低价") && item.sale_memo.ToStringEx().Contains("转原价"))
                    {
                        msg2 += "[" + item.itemInfo?.item_name + "]" + "不能低于最低售价，系统自动转原价销售" + Environment.NewLine;
                    }
                }
                if (msg2.ToStringEx() != "")
                {
                    MessageBoxEx.Show(this, msg2, "", false);
                }
                #endregion

                // Totals are recomputed once after all lines change, then the FrmWait opened by
                // frm_GetVipNo is closed.
                StatisTotal(true);
                CloseWait(frmwait);
            }
            catch (Exception ex)
            {
                // Only the exception message is logged, not the stack trace.
                Log.WriteLog(typeof(FrmMain), ex.Message);
            }
        }

        /// <summary>
        /// Rebuilds the sale lines instead of editing them. Each line is copied, the panel and list
        /// are cleared, and each copy is added back. Free lines return unchanged. Discount-code
        /// lines whose flag is not "1" are re-priced as in SetPricePrc. All other lines are
        /// re-entered through AddSpecSaleItem.
        /// </summary>
        private void NewSetPricePrc()
        {
            try
            {
                #region  商品调价  
                // The copies are needed because ClearPanel and listUserItem.Clear remove the
                // original controls the loop reads from.
                tmpUserItemList = new List<UserItem>();
                listUserItem.ForEach(x =>
                {
                    var tempUser = new UserItem(UserItem.Style.普通, x.itemInfo);
                    CopyControlValue(tempUser, x);
                    tmpUserItemList.Add(tempUser);
                });
                UIHelper.ClearPanel(pnlSaleDetail);
                listUserItem.Clear();
                foreach (var item in tmpUserItemList)
                {
                    // ReflashDataGridView runs after each add, so the grid follows the list as it
                    // is rebuilt.
                    if (item.sale_amt == 0) { listUserItem.Add(item); ReflashDataGridView(); }
                    else if (item.zk_barcode.ToStringEx() != "" && item.zkm.clsbrand_flag != "1")
                    {
                        string vipType = string.Empty; if (vipInfo != null) { vipType = vipInfo.viptype_no; }
                        var salePriceRet = BizPrice.GetZKPrice(SysPara.softid, sheetNo, item.itemInfo, vipType, item.unit_type, item.is_integral == "1", item.sale_prc); ;
                        if (salePriceRet.bResult && salePriceRet.SaleType == "40")
                        {
                            item.sale_prc = salePriceRet.Price.ToDecimal();
                            item.sale_amt = salePriceRet.Price.ToStringAmt(2).ToDecimal();
                            item.is_integral = salePriceRet.Is_integral ? "1" : "0";
                            item.zkm = null;
                            item.zk_barcode = string.Empty;
                            item.SpecialType = "40";
                            item.SpecType = "40";
                            string sale_memo = item.sale_memo.ToStringEx();
                            if (sale_memo != "" && sale_memo.Contains("使用折扣码"))
                            {
                                string value = sale_memo.Substring(sale_memo.IndexOf("使用折扣码"), 24);
                                sale_memo = sale_memo.Replace(value, "");
                            }
                            item.sale_memo = sale_memo;
                        }
                        listUserItem.Add(item); ReflashDataGridView();
                    }
                    else
                    {
                        #region 老商品调价
                        // posDetail carries the line's isEighteen flag and quantity, with haveSpec
                        // false. AddSpecSaleItem then re-adds the line with its unit, itemcolorcm,
                        // scanned weight, edited price, remark and salesman, so current pricing
                        // rules apply.
                        bi_item posDetail = CopyEntity<bi_item>(item.itemInfo);
                        posDetail.isEighteen = item.isEighteen;

                        posDetail.item_qty = item.item_qty;
                        posDetail.haveSpec = false;

                        AddSpecSaleItem(posDetail, item.unit_type, sellWay,
                            false, posDetail.item_qty,
                            item.itemcolorcm, item.scanWeight, true, false, item.EditPrice, item.item_demo, item.SaleMan);
                        #endregion
                    }
                    Application.DoEvents();
                }
                #endregion
                StatisTotal(true);
                CloseWait(frmwait);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMain), ex.Message);
            }
        }

        /// <summary>
        /// 获取会员信息  
        /// </summary> 
        private void frm_GetVipNo(vip_infoResult vipInfo)
        {
            // The parameter hides the vipInfo field. The labels are set at once, but the field is
            // assigned inside the task. A null argument throws at vipInfo.vip_no before the task
            // starts; it is caught and logged.
            try
            {
                // The wait form is created before the task so the task can close it.
                frmwait = new FrmWait("正在统计价格,请稍候。。。");
                vipNo = vipInfo.vip_no;

                UIHelper.SetText(lblVipNo, vipNo);
                string vipIntegral = vipInfo.vip_integral == null ? "0.00" : vipInfo.vip_integral.Value.ToString("0.00");
                UIHelper.SetText(lblvipIntegral, vipIntegral);
                string vipAmt = vipInfo.spare_amt == null ? "0.00" : vipInfo.spare_amt.Value.ToString("0.00");
                UIHelper.SetText(lblvipMoeny, vipAmt);
                UIHelper.SetText(lblVipName, vipInfo.vip_name);

                //商品调价一个线程
                TaskEx task = new TaskEx(() =>
                {
                    if (vipInfo != null)
                    {
                        this.vipInfo = vipInfo;
                        isIntegral = vipInfo.is_integral == "1" ? true : false;
                        vipType = vipInfo.viptype_no;
                        //更新前台显示会员信息
                        ShowDisplay.ShowDisVipInfo(vipInfo);
                        // 记录会员操作
                        string vipOper = "刷会员";
                        string memo = (isIntegral) ? "1" : "0";

                        //调价   
                        if (!string.IsNullOrWhiteSpace(vipNo))
                        {
                            // Invoke runs the re-pricing on the UI thread, which owns the
                            // controls, and blocks the task until it finishes; the log row is then
                            // written. Re-pricing runs only when vipNo is not blank.
                            pnlSaleDetail.Invoke(new ThreadStart(() =>
                            {
                                //会员调价
                                if (BizPrice.GetIsExistLimitPrc())
                                {
                                    NewSetPricePrc();
                                }
                                else
                                {
                                    SetPricePrc();
                                }
                            }));
                        }
                        // 记录会员操作
                        pos_log log = new pos_log();
                        log.softid = SysPara.softid;
                        log.oper_id = SysPara.operId;
                        log.jh_no = SysPara.Jh;
                        log.oper_type = ((int)LogType.销售操作).ToStringEx();
                        log.sheet_no = sheetNo;
                        log.item_id = -1;
                        log.oper_txt = "会员号：" + vipInfo.vip_no + ",消费前金额：" + vipInfo.spare_amt.ToString() + "是否积分:" + vipInfo.is_integral;
                        BizLog.AddLog(log);
                    }
                    // Closing the wait form ends the ShowDialog call below and returns control to
                    // the caller.
                    frmwait.FormClose();
                });
                // The task is started before the modal ShowDialog, whose message loop keeps the UI
                // thread pumping so the Invoke above can run.
                task.Start();
                frmwait.ShowDialog();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMain), ex.Message);
            }
        }

        /// <summary>
        /// 获取会员信息
        /// </summary>
        private void frm_SetVipNo(vip_infoResult vipInfo)
        {
            try
            {
                // Only stores the member in fastVipInfo; no label, price or log is changed here.
                fastVipInfo = vipInfo;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMain), ex.Message);
            }


        }
        /// <summary>
        /// 关闭Wait窗口
        /// </summary>
        public void CloseWait(FrmWait frmwait)
        {
            try
            {
                // Waits 100 ms on the calling thread before closing; a null wait form is ignored
                // after the pause.
                Thread.Sleep(100);
                if (frmwait == null) return;
                frmwait.FormClose();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMain), ex);
            }
        }

        #region 自动锁屏

        private void tmrChkLock_Tick(object sender, EventArgs e)
        {
            // The lock time is read on every tick, so a changed setting applies without a restart.
            // A value of 0 or less turns locking off.
            lockTime = BizCommon.GetLockTime();//设置自动锁屏时间
            if (lockTime > 0)
            {
                long idleTime = WindowsAPI.GetIdleTime();
                // Integer division truncates to whole minutes: an idle time of 299999 ms gives 4,
                // so a lockTime of 5 is reached only at 300000 ms.
                int iKeepSeconds = (int)(idleTime / 1000 / 60);
                if (iKeepSeconds >= lockTime)
                {
                    LockWin();
                }
            }
        }
        private void LockWin()
        {
            BizLog.AddLog(new pos_log
            {
                softid = SysPara.softid,
                oper_id = SysPara.operId,
                jh_no = SysPara.Jh,
                oper_type = ((int)LogType.锁定操作).ToStringEx(),
                oper_txt = "锁屏"
            });
            SendMsgToVideo(LogType.锁定操作, "锁屏");
            // The timer is stopped before the modal lock form opens, so ticks cannot lock again
            // while it is shown. frmLockBack turns the timer back on through the FrmLockClose
            // callback.
            tmrChkLock.SetEnabled(this, false);
            var frmlock = new FrmLock();
            frmlock.FrmLockClose = frmLockBack;
            frmlock.ShowDialog();
            frmlock.Dispose();
        }
        void frmLockBack()
        {
            tmrChkLock.Enabled = true;
        }
        #endregion

        /// <summary>
        /// 挂单
        /// </summary>
        private void btnSaveSale_Click(object sender, EventArgs e)
        {
            try
            {
                // The guards run in order: an open shift (DealNo), then no return, booking, pickup
                // or exchange mode, then no remote hold while offline, then permission "AC", then
                // an enabled button.
                if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                {
                    MessageBoxEx.Show(this, "还未当班，不能挂单！", "", false);
                    return;
                }
                if (sellWay == SellWay.退货)
                {
                    MessageBoxEx.Show(this, "退货时不能挂单！", "", false);
                    return;
                }
                if (sellWay == SellWay.预订)
                {
                    MessageBoxEx.Show(this, "订货时不能挂单！", "", false);
                    return;
                }
                if (sellWay == SellWay.提货)
                {
                    MessageBoxEx.Show(this, "提货时不能挂单！", "", false);
                    return;
                }
                if (sellWay == SellWay.退换货)
                {
                    MessageBoxEx.Show(this, "换购时不能挂单！", "", false);
                    return;
                }
                if (SysPara.LostNet && SysPara.Instance.setupOpSet.IsRemoteSaveSale)
                {
                    MessageBoxEx.Show(this, "断网不允许操作远程挂单！", "", false);
                    return;
                }
                bool result = AuthOper.Authorized("AC", "", "");
                if (!result)
                {
                    return;
                }
                #region
                if (!btnSaveSale.Enabled) return;
                if (isSale())
                {
                    string posInFetchInputNo = BizSystem.GetValue(SysIds.posInFetchInputNo, false);
                    // When the posInFetchInputNo setting is "1", a sheet number is asked for and
                    // the sheet is saved only if one is entered and confirmed; otherwise it is
                    // saved with an empty number.
                    if (posInFetchInputNo == "1")
                    {
                        FrmFatchSheetNo frm = new FrmFatchSheetNo();
                        if (frm.ShowDialog() == DialogResult.OK)
                        {
                            if (!string.IsNullOrEmpty(frm.sheet_no))
                            {
                                SaveFatchSheet(frm.sheet_no);
                            }
                        }
                        // The number form is disposed whether or not it was confirmed.
                        frm.Dispose();
                    }
                    else
                    {
                        SaveFatchSheet("");
                    }
                }
                else
                {
                    // With no sale in progress, the sale is reset before FrmFetchSale is shown.
                    ResetSale(0);
                    using (FrmFetchSale frm = new FrmFetchSale())
                    {
                        isListen = false;
                        // 042's FrmFetchSale hands back the food editions' six values (its last the desk);
                        // whether the sheet is local, its [我店] member and remark are its fields.
                        frm.SetFetchSale += (listItem, fetchSaleno, vipObj, saleMan, orgSheet, deskNo) => frm_SetFetchSale(listItem, fetchSaleno, vipObj, saleMan, orgSheet, frm.isLocal, frm.vipInfoDalneNia, frm.posMemo);
                        Point p1;
                        p1 = new Point();
                        System.Drawing.Rectangle r = System.Windows.Forms.Screen.PrimaryScreen.Bounds;
                        p1.X = r.Width / 2 - frm.Width / 2;
                        p1.Y = r.Height / 2 - frm.Height / 2;
                        frm.Location = p1;
                        frm.TopMost = true;
                        frm.StartPosition = FormStartPosition.Manual;
                        // The fetched sheet is handled by the SetFetchSale handler, so the dialog
                        // result itself is not acted on.
                        if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        { }
                    }
                }
                #endregion  
                // SaveSaleCount runs after both branches, even when the sheet-number dialog was
                // cancelled.
                SaveSaleCount();
            }
            catch (Exception ex)
            {
                // Failures here go to the debug log rather than to WriteLog.
                Log.WriteDebug(typeof(FrmMain), ex);
            }
        }
    }
}
