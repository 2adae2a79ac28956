/*
 * Holds the current sale as a pending sheet and later restores a held sheet into the sale grid; it
 * also handles keystrokes in the barcode box and opens the search keyboard. SaveFatchSheet builds
 * a master record and detail lines from the form's state, then saves them through LocalSaveSale or
 * RemoteSaveSale by configuration. On success it advances the sale number, clears the grid, logs
 * each line and can print a voucher. frm_SetFetchSale goes the other way: it restores member data,
 * adds lines directly or after a server stock check, and deletes the held sheet once its lines are
 * in the cart.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.DalneNiaApiModel;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.Service;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS
{
    public partial class FrmMain : FrmBase
    {
        /// <summary>
        /// The sheet number is stamped on every detail line before the empty check, so an empty
        /// cart returns without saving, logging or clearing anything.
        /// </summary>
        private void SaveFatchSheet(string fetch_sheetNo = "")
        {
            try
            {
                if (string.IsNullOrEmpty(fetch_sheetNo))
                {
                    // A caller that passes no number gets a freshly generated pending-sheet
                    // number; a supplied number is reused as is.
                    fetch_sheetNo = BizCommon.GetFetchSheetNo();
                }

                // The cart's sale total is used as both pay_amt and org_amt, because a held sheet
                // has no payments yet.
                decimal payamt = (Utils.ToDecimal(uTotalAmt.sale_amt));
                string vipno = lblVipNo.Text;
                //会员信息存储形式：vip_no:viptype_no:is_integral:remain_amt:vip_integral
                List<pos_detail> saledetail = this.GetSaleDetail(fetch_sheetNo);
                saledetail.ForEach(p => p.sheet_no = fetch_sheetNo);
                if (saledetail.Count == 0)
                {
                    return;
                }

                //新加一个sheet的类型
                //1，普通售
                //20，销退
                //21，挂单
                //22，挂单退单
                //23，会员卡售
                //24，预付卡售
                //31，自提卡售
                //32，电子卡售
                decimal mlAmt = 0; //部门成本额
                // vip_no packs the member fields into one colon-joined string in the order given
                // in the comment above, e.g. card V01, type 02, points on, balance 50.00 and
                // points 120.00 become "V01:02:1:50.00:120.00". When IsLockOrg_sheet is "1",
                // org_sheet keeps the current sale number so the restored sale can reuse it; any
                // other value takes a separate GD number. sheet_type 21 is the held-sale code from
                // the list above.
                pos_master posmaster = new pos_master()
                {
                    appr_flag = "0",
                    branch_no = SysPara.StockNo,
                    deal_no = SysPara.DealNo,
                    jh_no = SysPara.Jh,
                    ml_amt = mlAmt,
                    pos_memo = strReMark,
                    oper_id = SysPara.operId,
                    oper_txt = DateTimeEx.GetNowDate,
                    oper_date = DateTimeEx.GetNowLongDate,
                    pay_amt = payamt,
                    sheet_no = fetch_sheetNo,
                    //外部号
                    softid = Utils.ToStringEx(SysPara.softid),
                    vip_no = string.Format("{0}:{1}:{2}:{3}:{4}", vipno, vipType,
                          isIntegral ? "1" : "0", lblvipMoeny.Text, lblvipIntegral.Text),
                    org_amt = payamt,
                    org_sheet = BizSystem.GetValue(SysIds.IsLockOrg_sheet, false) == "1" ? sheetNo : BizCommon.GetGDSheetNo(),//20180315-75-002200023
                    sheet_type = Utils.ToStringEx(21),
                    //增加手机号
                    dalnenia_mobile = vipinfo_DalneNia?.userMobile
                };

                //根据配置走远程或本地方式保存挂单数据
                Result result = null;
                // The remote path fails with an offline message when the network test fails, so
                // the choice here decides whether a held sheet can be saved offline.
                if (setupSet.setupOpSet.IsRemoteSaveSale)
                {
                    result = RemoteSaveSale(fetch_sheetNo, posmaster, saledetail);
                }
                else
                {
                    result = LocalSaveSale(fetch_sheetNo, posmaster, saledetail);
                }

                // A null result ends the method silently: there is no message, no clearing and no
                // log.
                if (result == null) return;

                if (result.bResult)
                {
                    //挂单后生成新挂单号
                    if (BizSystem.GetValue(SysIds.IsLockOrg_sheet, false) == "1")
                    {
                        // Asking for a new number again guards against two sales in the same
                        // second getting the same number. If it equals the current one,
                        // AddDateSheetNo is called first, then GetSaleSheetNo loads the next
                        // number either way.
                        string newSheetNo = BizCommon.GetSheetNo(out this.sLongSheetNo);
                        if (newSheetNo == this.sheetNo)
                        {
                            this.sheet.AddDateSheetNo();
                        }
                        GetSaleSheetNo(); //获取下一个
                    }
                    // The cart, user items and remark are cleared and the customer display is
                    // refreshed before logging. The saledetail list built above still holds the
                    // lines for the log and the print below.
                    ClearSaleDetail(false);
                    listUserItem.Clear();
                    strReMark = string.Empty;
                    ShowDisplay.ShowDisplayItem();
                    ShowDisplay.ShowDisVipInfo();

                    //记录日志
                    //在售货清单行记录一条记录
                    if (saledetail?.Count > 0)
                    {
                        // One log row per held line records its quantity, then a summary row with
                        // item_id -1 records the line count.
                        saledetail.ForEach(p =>
                        {
                            BizLog.AddLog(new pos_log
                            {
                                oper_type = Utils.ToStringEx((int)EnumLogType.PendingOrder),
                                sheet_no = fetch_sheetNo,
                                oper_txt = "交易" + Utils.ToDecimal(p.sub_qty) + "个",
                                item_id = p.item_id,
                            });
                        });
                    }

                    BizLog.AddLog(new pos_log
                    {
                        oper_type = Utils.ToStringEx((int)EnumLogType.PendingOrder),
                        sheet_no = fetch_sheetNo,
                        oper_txt = string.Format("挂单,共[{0}]行商品", saledetail?.Count),
                        item_id = -1,
                    });
                    SendMsgToVideo(LogType.PendingOrder, "挂单,单号:" + fetch_sheetNo);

                    #region 打印挂单凭证的方法调整为与正常小票打印方式一致
                    // When voucher printing is off, the method returns here, and ResetSale(0)
                    // further down does not run.
                    if (!SysPara.Instance.setupOpSet.IsPrintPendingOrder) return;
                    // 解决多次弹出错误提示窗体问题
                    {
                        //全局由返回值控制线程关闭，让等待窗体消失
                        frmwait = new FrmWait("正在打印挂单凭证,请稍候。。。");
                        // The watchdog polls the shared finish flag once per second for up to 300
                        // seconds. It closes the wait window when printing reports finish; on
                        // timeout it posts a message to the UI thread, stops the print thread,
                        // sets finish and closes the window itself.
                        Thread threadTime = new Thread(new ThreadStart(() =>
                        {
                            DateTime printtimeout = DateTime.Now.AddSeconds(300);
                            while (true)
                            {
                                //打印结束，关闭窗口
                                if (finish)
                                {
                                    CloseWait(frmwait);
                                    break;
                                }
                                else if (DateTime.Now > printtimeout)
                                {
                                    //有超时即弹出提示窗，引导用户检查设置。同时置finish为true，关闭等待窗口
                                    try
                                    {
                                        // BeginInvoke queues the timeout handling on the form's UI
                                        // thread. The empty catch covers a form that is already
                                        // gone, and the loop breaks either way, so the watchdog
                                        // always ends after one timeout.
                                        this.BeginInvoke(new ThreadStart(() =>
                                        {
                                            MessageBoxEx.Show(this, "打印挂单凭证超时，请检查设置", "", false);
                                            //关闭此线程
                                            if (thdPrint != null)
                                            {
                                                thdPrint.Abort();
                                            }
                                            finish = true;
                                            CloseWait(frmwait);
                                        }));
                                    }
                                    catch { } //窗口已关闭
                                    break;
                                }
                                else
                                {
                                    Thread.Sleep(1000);
                                }
                            }
                        }));
                        threadTime.Start();

                        // The print thread is a background thread, so it does not keep the process
                        // alive if the application exits during printing.
                        thdPrint = new Thread(new ThreadStart(() =>
                        {
                            Print(posmaster, saledetail);
                        }));
                        thdPrint.IsBackground = true;
                        thdPrint.Start();

                        // ShowDialog blocks this method until CloseWait dismisses the wait window,
                        // after printing finishes or times out. Only then does ResetSale(0) run.
                        frmwait.ShowDialog();
                        ResetSale(0);
                    }
                    #endregion
                }
                else
                {
                    MessageBoxEx.Show(this, result.errMsg, "", false);
                }
            }
            catch (Exception ex)
            {
                // Any exception shows its message. A second, stronger warning appears only when
                // the inner exception's message ends with the serial-number-limit text checked
                // below.
                MessageBoxEx.Show(this, ex.Message, "", false);
                if (ex.InnerException != null)
                {
                    if (Utils.ToStringEx(ex.InnerException.Message, true) != "")
                    {
                        if (ex.InnerException.Message.EndsWith("超过最大流水99999"))
                        {
                            MessageBoxEx.Show(this, ex.InnerException.Message + ",已严重影响程序的稳定，请查证!", "", false);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 本地方式保存挂单数据
        /// </summary>
        /// <param name="fetch_sheetNo"></param>
        /// <param name="posmaster"></param>
        /// <param name="saledetail"></param>
        /// <returns></returns>
        private Result LocalSaveSale(string fetch_sheetNo, pos_master posmaster, List<pos_detail> saledetail)
        {
            try
            {
                // The held sheet is saved with an empty payment list, a null fourth argument and
                // true as the last flag. Any exception is rethrown to SaveFatchSheet, which shows
                // it.
                List<pos_pay> lisPayments = new List<pos_pay>();//保存支付方式信息
                BizSale BizSaleTmp = new BizSale();
                return BizSaleTmp.AddLocal(posmaster, saledetail, lisPayments, null, true);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 远程方式保存挂单数据
        /// </summary>
        /// <param name="fetch_sheetNo"></param>
        /// <param name="posmaster"></param>
        /// <param name="saledetail"></param>
        /// <returns></returns>
        private Result RemoteSaveSale(string fetch_sheetNo, pos_master posmaster, List<pos_detail> saledetail)
        {
            try
            {
                List<pos_pay> lisPayments = new List<pos_pay>();//保存支付方式信息
                BizSale BizSaleTmp = new BizSale();
                //走远程挂单前检查是否网络连接
                if (PosProxy.TestNet())
                {
                    return BizSaleTmp.AddRemote(posmaster, saledetail, lisPayments, null, true);
                }
                else
                {
                    // This Result has bResult false, so SaveFatchSheet shows errMsg and keeps the
                    // cart as it is.
                    Result resultTmp = new Result();
                    resultTmp.bResult = false;
                    resultTmp.errMsg = "离线模式不允许远程挂单";
                    return resultTmp;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 保存挂单（旧版）
        /// </summary>
        /// <param name="fetch_sheetNo"></param>
        private void SaveFatchSheet_old(string fetch_sheetNo = "")
        {
            // Older variant of SaveFatchSheet: it saves through BizSale.Add with no local/remote
            // choice, stores no remark or mobile, writes a single log row and prints no voucher.
            try
            {
                if (string.IsNullOrEmpty(fetch_sheetNo))
                {
                    fetch_sheetNo = BizCommon.GetFetchSheetNo();
                }

                decimal payamt = (Utils.ToDecimal(uTotalAmt.sale_amt));
                string vipno = lblVipNo.Text;
                //会员信息存储形式：vip_no:viptype_no:is_integral:remain_amt:vip_integral
                List<pos_detail> saledetail = this.GetSaleDetail(fetch_sheetNo);
                saledetail.ForEach(p => p.sheet_no = fetch_sheetNo);
                if (saledetail.Count == 0)
                {
                    return;
                }

                //新加一个sheet的类型
                //1，普通售
                //20，销退
                //21，挂单
                //22，挂单退单
                //23，会员卡售
                //24，预付卡售
                //31，自提卡售
                //32，电子卡售
                decimal mlAmt = 0; //部门成本额
                string isLockOrgSheet = Utils.ToStringEx(BizSystem.GetValue(SysIds.IsLockOrg_sheet, false));
                // An empty or missing IsLockOrg_sheet setting counts as locked here, while
                // SaveFatchSheet treats only "1" as locked.
                bool lockOrgSheet = isLockOrgSheet == "1" || string.IsNullOrEmpty(isLockOrgSheet);
                pos_master posmaster = new pos_master()
                {
                    appr_flag = "0",
                    branch_no = SysPara.StockNo,
                    deal_no = SysPara.DealNo,
                    jh_no = SysPara.Jh,
                    ml_amt = mlAmt,
                    oper_id = SysPara.operId,
                    oper_txt = DateTimeEx.GetNowDate,
                    oper_date = DateTimeEx.GetNowLongDate,
                    pay_amt = payamt,
                    sheet_no = fetch_sheetNo,
                    //外部号
                    softid = Utils.ToStringEx(SysPara.softid),
                    vip_no = string.Format("{0}:{1}:{2}:{3}:{4}", vipno, vipType,
                          isIntegral ? "1" : "0", lblvipMoeny.Text, lblvipIntegral.Text),
                    org_amt = payamt,
                    org_sheet = lockOrgSheet ? sheetNo : BizCommon.GetGDSheetNo(),//20180315-75-002200023
                    sheet_type = Utils.ToStringEx(21),
                };

                List<pos_pay> lisPayments = new List<pos_pay>();//保存支付方式信息

                BizSale BizSaleTmp = new BizSale();

                // The same empty payment list and flags are used as in LocalSaveSale and
                // RemoteSaveSale.
                Result result = BizSaleTmp.Add(posmaster, saledetail, lisPayments, null, true);
                if (result.bResult)
                {
                    //获取下一个
                    if (lockOrgSheet)
                    {
                        //再次获取单号是为了同一秒内两个单号避免重复
                        string newSheetNo = BizCommon.GetSheetNo(out this.sLongSheetNo);
                        // Both branches call GetSaleSheetNo; the equal-number case first calls
                        // AddDateSheetNo so the next number differs from the current one.
                        if (newSheetNo == this.sheetNo)
                        {
                            this.sheet.AddDateSheetNo();
                            GetSaleSheetNo(); //获取下一个
                        }
                        else
                            GetSaleSheetNo(); //获取下一个
                    }
                    ClearSaleDetail(false);
                    listUserItem.Clear();
                    strReMark = string.Empty;
                    ShowDisplay.ShowDisplayItem();
                    ShowDisplay.ShowDisVipInfo();

                    //记录日志
                    BizLog.AddLog(new pos_log
                    {
                        oper_type = Utils.ToStringEx((int)EnumLogType.PendingOrder),
                        sheet_no = fetch_sheetNo,
                        oper_txt = "挂单",
                    });
                    SendMsgToVideo(LogType.PendingOrder, "挂单,单号:" + fetch_sheetNo);
                }
                else
                {
                    MessageBoxEx.Show(this, result.errMsg, "", false);
                }
            }
            catch (Exception ex)
            {
                MessageBoxEx.Show(this, ex.Message, "", false);
                if (ex.InnerException != null)
                {
                    if (Utils.ToStringEx(ex.InnerException.Message, true) != "")
                    {
                        if (ex.InnerException.Message.EndsWith("超过最大流水99999"))
                        {
                            MessageBoxEx.Show(this, ex.InnerException.Message + ",已严重影响程序的稳定，请查证!", "", false);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 设置挂单
        /// </summary>
        /// <param name="listItem"></param>
        /// <param name="FetchSaleno"></param>
        /// <param name="vipObj"></param>
        /// <param name="sale_man"></param>
        /// <param name="org_sheet"></param>
        /// <param name="isLocal"></param>
        /// <param name="vipInfoDalneNia"></param>
        /// <param name="pos_memo"></param>
        private void frm_SetFetchSale(List<bi_item> listItem, string FetchSaleno,
            vip_infoResult vipObj, string sale_man, string org_sheet, bool isLocal,
            VipInfoDalneNia vipInfoDalneNia, string pos_memo)
        {
            // Any exception is logged and reported with a generic fetch-error message. Lines
            // already added to the grid stay there, and the held sheet may not have been deleted
            // yet.
            try
            {
                Log.OperLog(string.Format("时间:{0},取单开始(主窗口)", DateTime.Now));
                saleMan = sale_man;
                decimal itemQty = 0;//对比物品库存
                //判断门店库存控制
                string IsCheck = BizSystem.GetValue(SysIds.IsCheckStock, false);
                BizSale bizsale = new BizSale();
                if (!string.IsNullOrWhiteSpace(sale_man))
                    lblSaleMan.SetText(BizSysOper.GetSaleManName(sale_man));

                // Only a 17-character source number is reconciled and reformatted; any other
                // org_sheet leaves the current sale number untouched.
                if (!string.IsNullOrWhiteSpace(org_sheet) && org_sheet.Length == 17)
                {
                    //单号存入防止新增单号与挂单相同
                    //如果取单已存在，创建新的不再使用原来的
                    //根据源单号时间转化为销售时间 20150225-75-002200006
                    if (BizSystem.GetValue(SysIds.IsLockOrg_sheet, false) == "0")
                    {
                        // With IsLockOrg_sheet "0", both numbers are compared as decimals and both
                        // end up as the larger one. For example, current 100 and source 90 both
                        // become 100. With any other setting, the sale simply takes the source
                        // number.
                        decimal lsheetNo = Convert.ToDecimal(this.sheetNo);
                        decimal orgsheet_No = Convert.ToDecimal(org_sheet);
                        if (lsheetNo >= orgsheet_No)
                        {
                            org_sheet = sheetNo;
                        }
                        else
                            sheetNo = org_sheet;
                    }
                    else
                    {
                        sheetNo = org_sheet;
                    }
                    // The 17 characters are split 4+2+6+5 into the display form. For example,
                    // "12345678901234567" gives "123456-789012-34567".
                    string shead = org_sheet.Substring(0, 4);
                    string stail = org_sheet.Substring(4, 2);
                    string smidden = org_sheet.Substring(6, 6);
                    string slast = org_sheet.Substring(12, 5);
                    sLongSheetNo = string.Format("{0}{1}-{2}-{3}", shead, stail, smidden, slast);

                    //20180315-75-002200023
                    if (SysPara.POSSheetEndSubRule != "1")//单号已存在时后5位加1
                    {
                        // Unless POSSheetEndSubRule is "1", an existing sale with this number
                        // makes the loop raise the last five digits until a free number is found.
                        // For example, when 34567 is taken the sale gets "...34568", zero-padded
                        // to five digits.
                        sheetNo = this.sLongSheetNo.Replace("-", string.Empty);
                        if (this.bizSale.Exists(sheetNo))
                        {
                            int itm = Utils.ToIntEx(slast);
                            while (true)
                            {
                                itm += 1;
                                slast = Utils.ToStringEx(itm).PadLeft(5, '0');
                                string sheetHead = string.Format("{0}{1}{2}{3}", shead, stail, smidden, slast);
                                if (!this.bizSale.Exists(sheetHead))
                                {
                                    sheetNo = sheetHead;
                                    sLongSheetNo = string.Format("{0}{1}-{2}-{3}", shead, stail, smidden, slast);
                                    break;
                                }
                            }
                        }
                    }


                    this.lblSheetNo.SetText(sLongSheetNo);
                }

                //获取会员信息
                vipInfo = vipObj;
                // Member data from the held sheet replaces the form's member state. isIntegral set
                // here is passed to every restored line.
                vipType = vipObj.viptype_no;
                isIntegral = vipObj.is_integral == "1" ? true : false;
                //获取艾可会员信息
                vipinfo_DalneNia = vipInfoDalneNia;
                //备注
                strReMark = pos_memo;

                // Invoke runs the label and display updates on the thread that owns the form, so
                // this method can also be called from another thread.
                this.Invoke(new ThreadStart(() =>
                {
                    this.lblVipName.SetText(vipObj.vip_name);
                    this.lblVipNo.SetText(vipObj.vip_no);
                    this.lblvipIntegral.SetText(Utils.ToDecimal(vipObj.vip_integral).ToString("0.00"));
                    this.lblvipMoeny.SetText(Utils.ToDecimal(vipObj.spare_amt).ToString("0.00"));

                    ShowDisplay.ShowDisVipInfo(vipObj);
                }));
                List<pos_bi_item> lisStockItm = new List<pos_bi_item>();
                //判断库存取单
                int fetchGoodsCount = listItem.Count;
                // fetchToSaleCount starts at 1 and rises after each line added to the grid, so
                // toSaleCompleted is true only for the line that brings the total to
                // listItem.Count. For example, with 3 lines and none held for a stock check, the
                // count reaches 4 after the third add, which deletes the held sheet here.
                int fetchToSaleCount = 1;
                bool toSaleCompleted = false;
                foreach (pos_bi_item obj in listItem)
                {
                    // A line is held back for a server stock check only when it has a nonzero id,
                    // store stock control is "1", the item is stock-controlled, the POS is online,
                    // and neither the itemcs_flag "1" nor the cs_flag "05" exclusion applies.
                    // Every other line is added at once.
                    if (Utils.ToStringEx(obj.item_id) != "0" && IsCheck == "1" && obj.stock_flag == "1" && SysPara.Net && obj.itemcs_flag != "1" && obj.cs_flag != "05")
                    {
                        lisStockItm.Add(obj);
                        continue;
                    }

                    //为防止套餐数据在取单时打印问题，无论是否检查库存(不走判断库存)都在此处添加
                    //增加是否添加到购物车判断，是否提交小票
                    this.Invoke(new ThreadStart(() =>
                    {
                        toSaleCompleted = (fetchToSaleCount == fetchGoodsCount);
                        AddFetchSaleItem(obj, isIntegral, false, toSaleCompleted);
                        fetchToSaleCount++;
                    }));

                    //全部物品直接加入后即删除挂单数据
                    if (fetchToSaleCount == fetchGoodsCount + 1)
                    {
                        // A local held sheet is deleted along with its zk_barcode rows; a remote
                        // one is deleted through DelSale.
                        if (isLocal)
                        {
                            bizsale.Del(FetchSaleno);
                            bizsale.DeleteZkbarcodes(SysPara.softid, FetchSaleno);
                        }
                        else
                            bizsale.DelSale(FetchSaleno);
                    }
                }
                // Lines held for stock checking are queried in one batch, so the held sheet is
                // deleted only after the stock outcome is known.
                if (lisStockItm.Count > 0)
                {
                    StringBuilder sbItemIds = new StringBuilder();
                    foreach (pos_bi_item obj in lisStockItm)
                    {
                        int iItemID = obj.item_id;
                        // Except for cs_flag "04", an item with an auto-split mapping is checked
                        // under the mapped id, and a returned 0 keeps the original id.
                        if (obj.cs_flag != "04")
                        {
                            int newItemid = bizItemInfo.GetAutoSplitInfo(obj.item_id);
                            iItemID = newItemid != 0 ? newItemid : obj.item_id;
                        }
                        sbItemIds.Append(iItemID);
                        sbItemIds.Append(",");
                    }
                    // The trailing comma is removed, turning "5,7," into "5,7".
                    if (sbItemIds.Length > 1)
                    {
                        sbItemIds.Remove(sbItemIds.Length - 1, 1);
                    }

                    Result rl_GetSerStockNums = null;
                    BizStock packitmobj = new BizStock();
                    rl_GetSerStockNums = packitmobj.GetSerStockNums(Utils.ToStringEx(sbItemIds));

                    // When the stock query fails, only the error is shown: the checked lines are
                    // not added and the held sheet is kept.
                    if (rl_GetSerStockNums.bResult)
                    {
                        List<pos_bi_item> listNO = new List<pos_bi_item>();
                        Dictionary<int?, decimal> dicStock = JsonHelp.ToObject<Dictionary<int?, decimal>>(Utils.ToStringEx(rl_GetSerStockNums.oResult, false));
                        foreach (pos_bi_item itemInfo in lisStockItm)
                        {
                            //加入分码判断
                            int itemId = itemInfo.item_id;
                            if (itemInfo.cs_flag != "04")
                            {
                                int newItemid = bizItemInfo.GetAutoSplitInfo(itemInfo.item_id);
                                itemId = newItemid != 0 ? newItemid : itemInfo.item_id;
                            }

                            // Stock is compared in base units. A line in unit type "B" is
                            // multiplied by unit_factor, so 2 units with factor 12 need 24 in
                            // stock.
                            decimal itemStockQty = GetdicStock(dicStock, itemId);
                            itemQty = itemInfo.item_qty;
                            if (itemInfo.unit_type == "B")
                            {
                                itemQty = itemInfo.item_qty * itemInfo.unit_factor;
                            }
                            if (itemStockQty >= itemQty)
                            {
                                this.Invoke(new ThreadStart(() =>
                                {
                                    toSaleCompleted = (fetchToSaleCount == fetchGoodsCount);
                                    AddFetchSaleItem(itemInfo, isIntegral, false, toSaleCompleted);
                                    // The remaining stock is reduced after each add, so repeated
                                    // lines of one item share it. With 10 in stock and two lines
                                    // of 6, the first leaves 4 and the second goes to the shortage
                                    // list.
                                    dicStock[itemId] = dicStock[itemId] - itemQty;
                                    fetchToSaleCount++;
                                }));
                            }
                            else
                            {
                                // The available quantity is written onto the line so the shortage
                                // dialog can show it.
                                itemInfo.stock_qty = itemStockQty;
                                listNO.Add(itemInfo);
                            }
                        }
                        //库存不够
                        if (listNO.Count > 0)
                        {
                            // The shortage dialog can still add lines through AddItemBuy with the
                            // stock and completion flags set. Only an OK result deletes the held
                            // sheet; otherwise it stays so it can be fetched again.
                            this.Invoke(new ThreadStart(() =>
                            {
                                FrmFetchNoStock formdetial = new FrmFetchNoStock(listNO);
                                formdetial.AddItemMain += pItem => AddItemBuy(pItem, true, true);
                                DialogResult dr = formdetial.ShowDialog();
                                if (dr == DialogResult.OK)
                                {
                                    if (isLocal)
                                    {
                                        bizsale.Del(FetchSaleno);
                                        //删除zk_barcode 数据表存储的中台数据
                                        bizsale.DeleteZkbarcodes(SysPara.softid, FetchSaleno);
                                    }
                                    else
                                    {
                                        bizsale.DelSale(FetchSaleno);
                                    }
                                }
                            }));
                        }
                        else
                        {
                            // Every checked line had enough stock, so all lines are now in the
                            // cart and the held sheet is deleted.
                            if (isLocal)
                            {
                                bizsale.Del(FetchSaleno);
                                //删除zk_barcode 数据表存储的中台数据
                                bizsale.DeleteZkbarcodes(SysPara.softid, FetchSaleno);
                            }
                            else
                                bizsale.DelSale(FetchSaleno);
                        }
                    }
                    else
                    {
                        MessageBoxEx.Show(this, rl_GetSerStockNums.errMsg, "", false);
                    }
                }

                // 遍历挂单转销售添加操作日志
                if (listItem?.Count > 0)
                {
                    // Every line of the held sheet is logged here, whether it was added, left
                    // short or skipped by a failed stock query.
                    foreach (var item in listItem)
                    {
                        //在售货清单行记录一条记录
                        BizLog.AddLog(new pos_log
                        {
                            oper_type = Utils.ToStringEx((int)EnumLogType.FetchPending),
                            sheet_no = FetchSaleno,
                            item_id = item.item_id,
                            oper_txt = "交易" + item.item_qty + "个",
                        });
                    }
                }
                //在售货清单行记录一条记录
                BizLog.AddLog(new pos_log
                {
                    oper_type = Utils.ToStringEx((int)EnumLogType.FetchPending),
                    sheet_no = FetchSaleno,
                    item_id = -1,
                    oper_txt = "取单,共" + listItem?.Count + "行商品",
                });
                // The grid is refreshed and totals are recalculated once, after all lines are
                // added, and this runs on the form's thread.
                this.Invoke(new ThreadStart(() =>
                {
                    this.ReflashDataGridView();
                    StatisTotal(true);
                }));

                SendMsgToVideo(LogType.FetchPending, "取单,单号:" + FetchSaleno);
                Log.OperLog(string.Format("时间:{0},取单叠加器(主窗口)", DateTime.Now));
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(typeof(FrmMain), ex);
                MessageBoxEx.Show("取单错误！");
            }
        }
        /// <summary>
        /// Returns 0 when the dictionary is null or empty, or when the item id is missing; the
        /// missing-key exception is caught and logged. A missing item therefore counts as out of
        /// stock and goes to the shortage list.
        /// </summary>
        private decimal GetdicStock(Dictionary<int?, decimal> dicStock, int item_id)
        {
            decimal itemQty = 0;
            try
            {
                if (dicStock != null && dicStock.Count > 0)
                {
                    itemQty = dicStock[item_id];
                }
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.Error("获取服务器返回的库存数异常。", ex);
            }

            return itemQty;
        }
        /// <summary>
        /// 取单窗口的代交易物品加到主窗口上
        /// </summary>
        /// <param name="pItem"></param>
        private void AddItemBuy(pos_bi_item pItem, bool isFetchStock, bool isComplete)
        {
            // Lines added from the shortage dialog use the form's current isIntegral, which
            // frm_SetFetchSale set from the held sheet's member.
            AddFetchSaleItem(pItem, this.isIntegral, isFetchStock, isComplete);
        }

        /// <summary>
        /// 数字物品条码处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// 
        private void txtBarcode_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                FlowLog.Log(FlowLogEnum.TxtBarcodeKeyPressBegin);
                //回车事件处理
                if (e.KeyChar == Convert.ToChar(Keys.Enter) && SysPara.Instance.setupOpSet.IsOpenPayTime && shouldProcessEnter)
                {
                    FlowLog.Log(FlowLogEnum.TxtBarcodeKeyPressHandKeyEnter);
                    // The flag is cleared before txtBarcodeEnter runs, so another Enter arriving
                    // while it stays false skips this branch and falls through to the checks
                    // below.
                    shouldProcessEnter = false;
                    txtBarcodeEnter();
                    e.Handled = true;
                    FlowLog.Log(FlowLogEnum.TxtBarcodeKeyPressHandKeyEnterEnd);
                    return;
                }

                // With an empty box, '+', '-' and Enter are swallowed, so these keys cannot act on
                // an empty input.
                if (this.txtBarcode.Text.Length == 0)
                {
                    FlowLog.Log(FlowLogEnum.TxtBarcodeLengthZero);
                    if (e.KeyChar == '+' || e.KeyChar == '-' || e.KeyChar == (char)13)
                    {
                        FlowLog.Log(FlowLogEnum.TxtBarcodeLengthZeroHandKey);
                        //输入内容为空时，不允许输入+-键和enter
                        e.Handled = true;
                    }
                }

                // Lowercase p to z and '{' are explicitly left unhandled so they reach the text
                // box.
                if (e.KeyChar == 'p' || e.KeyChar == 'q' || e.KeyChar == 'r' || e.KeyChar == 's' || e.KeyChar == 't'
                   || e.KeyChar == 'u' || e.KeyChar == 'v' || e.KeyChar == 'w' || e.KeyChar == 'x' || e.KeyChar == 'y' || e.KeyChar == 'z' || e.KeyChar == '{')
                {
                    FlowLog.Log(FlowLogEnum.TxtBarcodeLengthZeroKeyLower);
                    e.Handled = false;
                }
            }
            catch (Exception ex)
            {
                FlowLog.Log(FlowLogEnum.TxtBarcodeLengthZeroException);
                MILELOR.Utility.Log.WriteLog(typeof(FrmMain), ex);
            }
        }

        /// <summary>
        /// 查询按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void picSechItem_Click(object sender, EventArgs e)
        {
            // Style 0 toggles the numeric soft keyboard. The width spans the box and both buttons
            // plus 10, e.g. 200+30+30+10 = 270. Any other style opens the number pad on each click
            // without keeping a reference.
            if (SysPara.Instance.setupOpSet.PosMainKeyboardStyle == 0)//数字软键盘
            {
                //点击搜索物品加入软键盘
                int width = this.txtBarcode.Width + this.picSechDel.Width + this.picSechItem.Width + 10;
                // A second click closes the open keyboard and clears both the reference and
                // FrmKeyboardCommon.IsShow, so the next click opens it again.
                if (keyboard != null)
                {
                    keyboard.Close();
                    FrmKeyboardCommon.IsShow = false;
                    keyboard = null;
                }
                else
                {
                    keyboard = (FrmKeyboardCommon)ShowKeyBorard.ShowKeyboradNum(this, txtBarcode, width, true);
                }
            }
            else
            {
                ShowKeyBorard.ShowNum(this, txtBarcode, this.txtBarcode.Width + this.picSechDel.Width + this.picSechItem.Width + 10, true);
            }
        }



    }
}
