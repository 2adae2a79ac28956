/*
 * Member handling, deposits, remarks, search and pre-bill printing for the main POS form, all
 * working on the form's shared state: sheetNo, deskInfo, posSale, vipInfo, zdvipInfo and the
 * shopping cart control. The two member handlers follow the same order: check the lock and desk,
 * save a new cart, show or clear the member, apply member pricing or create the sale master,
 * reload the cart and then pay if the form was in PrintOrPay mode. vipInfo and zdvipInfo are kept
 * exclusive, so setting one clears the other. Print copies the payment panel's amounts into
 * posSale, recomputes the overtime fee and hands the sale to BizPrint, either on a background
 * thread or synchronously.
 */
using MILELOR.Food.ControlEx;
using MILELOR.Food.Model;
using MILELOR.Food.Model.Static;
using MILELOR.Food.POS.BLL;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using MILELOR.Food.Model.ShopMall;

namespace MILELOR.Food.POS
{
    public partial class FrmMain : Form
    {
        /// <summary>
        /// 开台和开餐默认扣押金方法
        /// </summary>
        private void SetDefaultDeposit(bool isOpen=false)
        {
            // Nothing happens unless the local config turns default deposit deduction on; the
            // query below is keyed only by the current desk's sheet_no.
            if (!LocalConfig.IsDefaultTakeOutPosit) return;

            pos_deposit p = new pos_deposit();
            p.bizType = BizType.POS;
            p.softid = SysParam.softId;
            p.oper_id = SysParam.operId;
            p.sheet_no = deskInfo.sheet_no;

            

            try
            {

                var ret = new BizPosDeposit().GetListPos_Deposit(p);

                // An empty or null result list means no deposit was taken, so nothing is deducted.
                if (ret?.LstResult?.Count > 0)
                {
                    // Any existing record with deposit_type "30" stops the method, so running it
                    // again on the same sheet never writes a second deduction.
                    var isTakeOutDeposit = ret.LstResult.FindAll(x => x.deposit_type == "30");

                    if (isTakeOutDeposit?.Count > 0)
                    {
                        return; //如果已经扣押金则不在扣
                    }

                   
                    //获取支付扣押金
                    var payDeposit = ret.LstResult.Find(x => x.deposit_type == "10");

                    if (payDeposit != null)
                    {
                    
                    
                        // The new "30" record mirrors the found one with the amount negated. For
                        // example, a "10" record of 50 gives a "30" record of -50 with the same
                        // pay_way.
                        pos_deposit save = new pos_deposit()
                        {
                            deposit_type = "30",
                            deposit_amt = -(payDeposit.deposit_amt),
                            pay_way=payDeposit.pay_way,
                            pay_sheet_no=deskInfo.sheet_no,
                            print_time =0,
                            dr_no=deskInfo.dr_no
                        };

                        // SaveDeposit fills in softid and sheet_no from deskInfo before inserting.
                        var sretime=SaveDeposit(save);

                        if (sretime.bResult)
                        {
                            // When called during opening (isOpen true) the deduction is only
                            // saved; otherwise payment is re-entered so the new amount is
                            // included.
                            if (!isOpen)
                                this.btnPay_Click_1(null,null);//重新结账
                        }
                    }
                }
            }
            catch (Exception ex)
            {

                // Any failure in the query or insert is only logged; the caller gets no signal.
                Log.WriteLog(this.GetType(),ex);
            }



        }

        /// <summary>
        /// Inserts a deposit record after forcing its softid and sheet_no to the current desk's
        /// values, overwriting whatever the caller set. It logs the outcome and errMsg in both
        /// cases and returns the BizResult unchanged.
        /// </summary>
        private BizResult SaveDeposit(pos_deposit SaveModel)
        {
            BizResult ret = new BizResult();
            SaveModel.softid = deskInfo.softid;
            SaveModel.sheet_no = deskInfo.sheet_no;
            ret = new BizPosDeposit().Insert(SaveModel);
            if (!ret.bResult)
            {
                Log.WriteLog(this.GetType(), "扣押金失败");
                Log.WriteLog(this.GetType(), ret.errMsg);
            }
            else
            {
                Log.WriteLog(this.GetType(), "扣押金成功");
                Log.WriteLog(this.GetType(), ret.errMsg);
            }


            return ret;
        }

        /// <summary>
        /// With IsStart true, order saving is started. Otherwise the sale is reloaded first, and
        /// saving is stopped only when the cart already holds an existing order.
        /// </summary>
        void frmExChange_EventClosed(bool IsStart)
        {
            if (IsStart)
                StartSaveOrder();
            else
            {
                Refreshs();
                if (!uCtrlShoppingCart.IsNew())
                {
                    StopSaveOrder();
                }
            }

        }

        /// <summary>
        /// Marks cart lines found in listitem by setting Item_Type to "01". A line whose ChildSort
        /// is above 99999 is matched by ChildSort; any other line is matched by Sort against each
        /// item's sheetSort. The cart is redrawn once at the end.
        /// </summary>
        private void RefreshReminder(List<ItemInfo> listitem)
        {
            foreach (UserItemFood item in uCtrlShoppingCart.GetSaleLst)
            {
                if (item.ChildSort > 99999)
                {
                    if (listitem.Find(x => x.sheetSort == item.ChildSort) != null)
                    {
                        item.Item_Type = "01";
                    }
                }
                else
                {
                    if (listitem.Find(x => x.sheetSort == item.Sort) != null)
                    {
                        item.Item_Type = "01";
                    }
                }
            }

            uCtrlShoppingCart.RefreshSaleLst(false);
        }

        /// <summary>
        /// 智鼎会员
        /// </summary>
        /// <param name="param"></param>
        private void frm_RetZDVipInfo(ZDVipInfo param)
        {
            // A locked order or an empty deskNo ends the handler before any state changes; a
            // member can only be attached to a chosen desk.
            if (IsOrderLock()) return;
            if (string.IsNullOrEmpty(deskNo))
            {
                MessageBoxEx.Show("请先选择桌台，在刷会员！");
                return;
            }

            // A new, unsaved cart is saved first so there is a sheet for the member to attach to.
            if (uCtrlShoppingCart.IsNew())
            {
                Tmp_SaveOrder();
            }


            // This resolves to the ZDVipInfo overload, which stores zdvipInfo, clears vipInfo, or
            // clears everything when param is null.
            ShowVipInfo(param);

            uFoodLst = uCtrlShoppingCart.GetAllSale();
            // A master with a sign_time goes through frmItemOpt.btnVip_Click; if that returns
            // false the member is dropped again. deskInfo is then reloaded from the server.
            if ((posSale.master != null) && !string.IsNullOrEmpty(posSale.master.sign_time))
            {
                if (!frmItemOpt.btnVip_Click(uFoodLst, sheetNo, posSale.master.sign_time, vipInfo, zdvipInfo, deskInfo))
                {
                    DisVipInfo();
                }

                deskInfo = bizDesk.GetDeskInfo(deskInfo.dr_no);

            }

            else if ((posSale.master == null) || string.IsNullOrEmpty(posSale.master.sign_time))
            {
                // The else-if test is the exact opposite of the first test, so this branch runs
                // whenever the first does not. It inserts a master built from the current form
                // state.
                PosSaleParam posParam = new PosSaleParam();
                posParam.master = GetSaleMaster();
                bizSale.InsertMaster(posParam);
            }

            //如果是直接结账则跳到支付页面
            bool isNextPay = mainShowStatus == MainShowStatus.PrintOrPay;

            // With a master and at least one line, the sale is reloaded from the server (Refreshs)
            // before the temporary order is rebuilt. Otherwise the sale detail is loaded into the
            // cart directly. Both paths notify the static cart-refresh delegate when one is set.
            if (posSale.master != null && uFoodLst.Count > 0)
            {
                Refreshs();
                uCtrlShoppingCart.TmpOrderAdd(sheetNo, deskInfo, vipInfo, zdvipInfo);
                if (StaticDelegate._StaRefreshShoppingCart != null)
                    StaticDelegate._StaRefreshShoppingCart(uCtrlShoppingCart.GetSaleLst, saleIndexPage);
            }
            else
            {
                uCtrlShoppingCart.LoadingSaleDetail(sheetNo, deskInfo, vipInfo, zdvipInfo);
                uCtrlShoppingCart.TmpOrderAdd(sheetNo, deskInfo, vipInfo, zdvipInfo);
                if (StaticDelegate._StaRefreshShoppingCart != null)
                    StaticDelegate._StaRefreshShoppingCart(uCtrlShoppingCart.GetSaleLst, saleIndexPage);
            }

            // A cart that is still new after the reload starts order saving, as in
            // frmExChange_EventClosed.
            if (uCtrlShoppingCart.IsNew())
            {
                StartSaveOrder();
            }

            if (isNextPay)
                this.btnPay_Click_1(null, null);

        }

        /// <summary>
        /// 刷卡会员
        /// </summary>
        /// <param name="param"></param>
        private void frm_RetVipInfo(vip_infoParam param)
        {
            // Same order of steps as the ZD member handler; only the member-setting part differs.
            if (IsOrderLock()) return;
            if (string.IsNullOrEmpty(deskNo))
            {
                MessageBoxEx.Show("请先选择桌台，在刷会员！");
                return;
            }


            if (uCtrlShoppingCart.IsNew())
            {
                Tmp_SaveOrder();
            }


            // A non-null param becomes the active card member and is copied into SysParam and
            // vipType; null clears all member state.
            if (param != null)
            {
                this.pnlVipInfo.Visible = true;
                SysParam.vip_no = param.vip_no;
                SysParam.vip_type = this.vipType = param.viptype_no;

                vipInfo = param;
                // This overload clears zdvipInfo, so the card member and the ZD member are never
                // both active.
                ShowVipInfo(param);


            }
            else
            {
                DisVipInfo();
            }

            uFoodLst = uCtrlShoppingCart.GetAllSale();


            if ((posSale.master != null) && !string.IsNullOrEmpty(posSale.master.sign_time))
            {
                // If btnVip_Click rejects the member, DisVipInfo clears vipInfo and SysParam
                // again, undoing the assignment above.
                if (!frmItemOpt.btnVip_Click(uFoodLst, sheetNo, posSale.master.sign_time, vipInfo, zdvipInfo, deskInfo))
                {
                    DisVipInfo();
                }

                deskInfo = bizDesk.GetDeskInfo(deskInfo.dr_no);

            }

            else if ((posSale.master == null) || string.IsNullOrEmpty(posSale.master.sign_time))
            {
                PosSaleParam posParam = new PosSaleParam();
                posParam.master = GetSaleMaster();
                bizSale.InsertMaster(posParam);
            }


            //如果是直接结账则跳到支付页面
            bool isNextPay = mainShowStatus == MainShowStatus.PrintOrPay;


            // The cart is rebuilt with whichever member survived the steps above; after a
            // rejection vipInfo and zdvipInfo are both null.
            if ((posSale.master != null) && uFoodLst.Count > 0)
            {
                Refreshs();
                uCtrlShoppingCart.TmpOrderAdd(sheetNo, deskInfo, vipInfo, zdvipInfo);
                if (StaticDelegate._StaRefreshShoppingCart != null)
                    StaticDelegate._StaRefreshShoppingCart(uCtrlShoppingCart.GetSaleLst, saleIndexPage);
            }
            else
            {
                uCtrlShoppingCart.LoadingSaleDetail(sheetNo, deskInfo, vipInfo, zdvipInfo);
                uCtrlShoppingCart.TmpOrderAdd(sheetNo, deskInfo, vipInfo, zdvipInfo);
                if (StaticDelegate._StaRefreshShoppingCart != null)
                    StaticDelegate._StaRefreshShoppingCart(uCtrlShoppingCart.GetSaleLst, saleIndexPage);
            }

            if (uCtrlShoppingCart.IsNew())
            {
                StartSaveOrder();
            }

            if (isNextPay)
                this.btnPay_Click_1(null, null);
        }

        void Refreshs()
        {
            // The Trim check also skips sheet numbers made only of spaces.
            if (string.IsNullOrEmpty(sheetNo) || sheetNo.Trim() == "") return;

            var ret = bizSale.GetSale(SysParam.softId, sheetNo);

            // Nothing changes unless the sale comes back with desk status; posSale, deskInfo and
            // the cart keep their old values.
            if (ret.Result != null && ret.Result.deskStatus != null)
            {

                bi_deskroom_statusParam desk = null;
                string drno = ret.Result.deskStatus.dr_no;
                // For main_flag "3" the desk info comes from maindr_no instead of dr_no.
                if (ret.Result.deskStatus.main_flag == "3")
                {
                    drno = ret.Result.deskStatus.maindr_no;
                }


                // Both branches fetch the same desk. For main_flag "2" or "3" the desk count is
                // raised by one over GetDeskQty and "[宴]" is appended to the name; for example,
                // GetDeskQty returning 2 gives desk_qty 3.
                if (ret.Result.deskStatus.main_flag != "2" && ret.Result.deskStatus.main_flag != "3")
                {
                    desk = bizDesk.GetDeskInfo(drno);
                }
                else
                {
                    desk = bizDesk.GetDeskInfo(drno);
                    desk.desk_qty = bizDesk.GetDeskQty(desk.dr_no) + 1;
                    desk.dr_name = desk.dr_name + "[宴]";
                }



                // master and deskInfo are replaced before the cart reload so the cart uses the
                // fresh desk.
                posSale.master = ret.Result.master;
                deskInfo = desk;
                uCtrlShoppingCart.LoadingSaleDetail(sheetNo, deskInfo, vipInfo, zdvipInfo);
                uCtrlShoppingCart.SelectItem();
            }


        }

        /// <summary>
        /// Displays a card member and clears zdvipInfo, but does not set vipInfo; the caller
        /// assigns it. The balance shown is spare_amt plus totalgive_amt, for example 100 + 20
        /// shows 120.
        /// </summary>
        void ShowVipInfo(vip_infoParam param)
        {
            zdvipInfo = null;
            this.lblVipNo.Text = "会员:" + param.vip_no;
            this.lblVipName.Text = "名称:" + param.vip_name;
            this.lblVipIntegral.Text = "积分:" + param.vip_integral.ToStringEx();
            this.lblVipSpare.Text = "余额:" + (Convert.ToDecimal(param.spare_amt) + Convert.ToDecimal(param.totalgive_amt)).ToStringEx();
        }

        /// <summary>
        /// Resets every piece of member state: the panel, the labels, both member objects, vipType
        /// and the SysParam member fields.
        /// </summary>
        void DisVipInfo()
        {
            this.pnlVipInfo.Visible = false;
            vipType = SysParam.vip_no = SysParam.vip_type = string.Empty;
            vipInfo = null;
            zdvipInfo = null;
            pnlVipInfo.Visible = false;
            this.lblVipNo.Text = this.lblVipName.Text = this.lblVipIntegral.Text = this.lblVipSpare.Text = string.Empty;

        }

        /// <summary>
        /// Rebuilds both remark strings from scratch. For {"a":"x","b":"y"}, strReMark becomes
        /// "x;y;", shown as "x;y" after trimming, and memo becomes "a,x;b,y;". The dictionary is
        /// kept so frmRemark_SetRemarkEvent can hand it back.
        /// </summary>
        void frmRemark_ResultRemark(Dictionary<string, string> remarks)
        {
            try
            {
                this.remarks = remarks;
                strReMark = string.Empty;
                memo = string.Empty;
                foreach (var item in remarks)
                {
                    strReMark += item.Value + ";";
                    memo += item.Key + "," + item.Value + ";";
                }

                this.lblRemart.Visible = true;
                this.lblOpenTime.Visible = true;
                this.lblRemarts.Text = strReMark.TrimEnd(';');
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMain), ex);
            }
        }

        /// <summary>
        /// Returns the same dictionary instance stored by frmRemark_ResultRemark, so changes made
        /// by the receiver are seen here too.
        /// </summary>
        Dictionary<string, string> frmRemark_SetRemarkEvent()
        {
            return this.remarks;
        }

        /// <summary>
        /// Stores the free amount, then re-enters payment so it is applied.
        /// </summary>
        public void freeOrder_ResultFreeAmt(decimal freeAmt)
        {
            this.FreeAmt = freeAmt;
            btnPay_Click_1(null, null);
        }

        /// <summary>
        /// IsTDPrint chooses between two paths that prepare the sale the same way. The first always
        /// prints on a background thread through PrintPrePay. The second first checks the printer
        /// config and then prints by IP/Net thread or synchronously.
        /// </summary>
        void Print()
        {
            string errMsg = string.Empty;

            if (PosConfig.PosInstance.SetupTDPrintSet.IsTDPrint)
            {
                // Printing is skipped with a message unless normal ticket printing is on.
                if (PosConfig.PosInstance.PrintSetup.IsNormalPrint)
                {
                    try
                    {
                        // The payment panel's figures overwrite the sale before printing, so the
                        // bill matches what the panel shows.
                        this.posSale.saleDesk.service_amt = this.uCtrlPay.service_amt;
                        this.posSale.saleDesk.cover_amt = this.uCtrlPay.cover_amt;
                        this.posSale.saleDesk.mincons_amt = this.uCtrlPay.mincons_amt;
                        this.posSale.master.real_amt = this.uCtrlPay.accountAmt;
                        this.posSale.deskStatus.drtype_no = this.uCtrlPay.drtype_no;
                        this.posSale.DepositAmt = uCtrlPay.buffetAmt;

                        //计算超时费用
                        var result = this.bizSale.GetDeskRoomType(this.posSale.deskStatus.drtype_no);

                        // If the desk type lookup fails, overmoney_amt keeps whatever value it
                        // already had.
                        if (result.bResult && result.Result != null)
                        {
                            if (result.Result.use_flag == "1") //当餐位费不累计当超时计算
                            {
                                if (this.posSale != null && this.posSale.deskStatus != null)
                                {
                                    DateTime nowTime = DateTime.Now;
                                    try
                                    {
                                        nowTime = Convert.ToDateTime(bizSale.GetDate());
                                        // Overtime is measured from the desk open time to the
                                        // server time from bizSale.GetDate(), not the local clock.
                                        // A parse failure in either is logged by the catch below
                                        // and leaves overmoney_amt as it was.
                                        TimeSpan interval = nowTime - Convert.ToDateTime(this.posSale.deskStatus.open_time);
                                        double minutes = interval.TotalMinutes;
                                        // Example with most_hour 120, no_most_hour 30, overtime
                                        // 30, overmoney 10, both compared directly with elapsed
                                        // minutes: 200 minutes exceeds 150, 200 - 120 = 80,
                                        // Ceiling(80 / 30) = 3, so the fee is 3 × 10 = 30. At 150
                                        // minutes or less the fee is not recomputed.
                                        if (minutes > Convert.ToDouble(result.Result.most_hour) + Convert.ToDouble(result.Result.no_most_hour)) //超过封顶时间设置的时间则按封顶时间计算，如果未超过则按没有封顶时间计算
                                        {
                                            minutes = minutes - Convert.ToDouble(result.Result.most_hour); //超过的时间需要把封顶时间减去才是超时的费用

                                            var time = Math.Ceiling(minutes / Convert.ToDouble(result.Result.overtime));
                                            this.posSale.saleDesk.overmoney_amt = time.ToDecimal() * result.Result.overmoney.ToDecimal();
                                        }
                                        // This reads overmoney_amt.Value even when the branch
                                        // above did not run. A null overmoney_amt or cover_amt
                                        // throws here and is logged by the catch below, so the
                                        // fee stays unchanged.
                                        decimal overAmt = this.posSale.saleDesk.overmoney_amt.Value + result.Result.cover_amt.Value;
                                        // With use_setMeal_flag "1", the fee plus cover_amt is
                                        // capped at set_meal. Continuing the example with
                                        // cover_amt 20 and set_meal 40: 30 + 20 = 50 is capped to
                                        // 40, giving a fee of 40 - 20 = 20.
                                        if (result.Result.use_setMeal_flag == "1")
                                        {
                                            if (overAmt > result.Result.set_meal.Value)
                                            {
                                                overAmt = result.Result.set_meal.Value;
                                            }
                                        }
                                        decimal ovrPay = overAmt - result.Result.cover_amt.Value;
                                        // A cap below cover_amt would make the fee negative, so it
                                        // is floored at 0.
                                        if (ovrPay < 0)
                                            ovrPay = 0;
                                        this.posSale.saleDesk.overmoney_amt = ovrPay;



                                    }
                                    catch (Exception ex)
                                    {
                                        Log.WriteLog(this.GetType(), ex);

                                    }


                                }
                            }
                            else
                            {
                                // Any use_flag other than "1" sets the overtime fee to zero.
                                this.posSale.saleDesk.overmoney_amt = 0;
                            }
                        }

                        // The combined sale, members and sheet go to the static delegate before
                        // the merge and print steps.
                        StaticDelegate._CombinationPosSaleParam(this.posSale, this.vipInfo,this.zdvipInfo,this.sheetNo);

                        // With prepay on, the desk status is set to "BB" before printing.
                        if (PosConfig.PosInstance.itemSetup.PrepPay)
                        {
                            var _deskUpty = this.bizDesk.UpEditDesk(new bi_deskroom_statusParam() { softid = SysParam.softId, branch_jg = SysParam.BranchNo, dr_no = this.deskInfo.dr_no, sheet_no = this.posSale.sheetNo, desk_status = "BB" });
                        }

#region 合并明细和口味
                        bool IsDetail = LocalConfig.IsMergeDetail;
                        bool IsMerge = LocalConfig.IsMergeTaste;
                        PosSaleParam merge = new PosSaleParam();

                        // Merging is done only when merge-detail is on; taste merging also needs
                        // the merge-taste setting. When merge-detail is off, the unmerged posSale
                        // is printed.
                        if (IsDetail == true)
                        {
                            this.posSale.IsMergeDetail = true;
                            this.posSale.IsMergeTaste = IsMerge == true ? true : false;
                            merge = new BizPrint().MergeDetailAndTaste(this.posSale);
                        }
#endregion
                        merge.DepositAmt = uCtrlPay.buffetAmt;

                        // 放在线程中打印
                        Thread printPre = new Thread(new BizPrint().PrintPrePay);
                        printPre.IsBackground = true;
                        if (IsDetail == true)
                            printPre.Start(merge);
                        else
                            printPre.Start(this.posSale);
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog(this.GetType(), ex);
                    }
                }
                else
                {
                    MessageBoxEx.Show("未开启打印！");
                }

            }
            else
            {

                // The checks run in order and each stops with a message: no print mode, no
                // pre-bill template, an IP printer without an IP, a driver printer without a
                // printer name.
                if (PosConfig.PosInstance.PrintSetup.PrintType == PrintMode.NoPrint)
                {
                    MessageBoxEx.Show("未配置打印机信息！");
                    return;
                }
                else
                    if (string.IsNullOrEmpty(PosConfig.PosInstance.PrintSetup.PreplayTheBillName))
                    {
                        MessageBoxEx.Show("未配置预打账单打印模板！");
                        return;
                    }
                    else
                    {
                        if (PosConfig.PosInstance.PrintSetup.PrintType == PrintMode.Ip
                            && string.IsNullOrEmpty(PosConfig.PosInstance.PrintSetup.PrintIP))
                        {
                            MessageBoxEx.Show("未配置网口打印机信息！");
                            return;
                        }
                        else
                            if (PosConfig.PosInstance.PrintSetup.PrintType == PrintMode.Driver
                            && string.IsNullOrEmpty(PosConfig.PosInstance.PrintSetup.PrinterName))
                            {
                                MessageBoxEx.Show("未配置驱动打印机信息！");
                                return;
                            }
                    }

                if (PosConfig.PosInstance.PrintSetup.IsNormalPrint)//否开启经营小票打印
                {
                    try
                    {
                        this.posSale.saleDesk.service_amt = this.uCtrlPay.service_amt;
                        this.posSale.saleDesk.cover_amt = this.uCtrlPay.cover_amt;
                        this.posSale.saleDesk.mincons_amt = this.uCtrlPay.mincons_amt;
                        this.posSale.master.real_amt = this.uCtrlPay.accountAmt;
                        this.posSale.deskStatus.drtype_no = this.uCtrlPay.drtype_no;
                        this.posSale.DepositAmt = uCtrlPay.buffetAmt;
                        //计算超时费用
                        var result = this.bizSale.GetDeskRoomType(this.posSale.deskStatus.drtype_no);

                        if (result.bResult && result.Result != null)
                        {
                            if (result.Result.use_flag == "1")//当餐位费不累计当超时计算
                            {
                                if (this.posSale != null && this.posSale.deskStatus != null)
                                {
                                    DateTime nowTime = DateTime.Now;
                                    try
                                    {
                                        nowTime = Convert.ToDateTime(bizSale.GetDate());
                                        TimeSpan interval = nowTime - Convert.ToDateTime(this.posSale.deskStatus.open_time);
                                        double minutes = interval.TotalMinutes;
                                        if (minutes > Convert.ToDouble(result.Result.most_hour) + Convert.ToDouble(result.Result.no_most_hour))//超过封顶时间设置的时间则按封顶时间计算，如果未超过则按没有封顶时间计算
                                        {
                                            minutes = minutes - Convert.ToDouble(result.Result.most_hour);//超过的时间需要把封顶时间减去才是超时的费用

                                            var time = Math.Ceiling(minutes / Convert.ToDouble(result.Result.overtime));
                                            this.posSale.saleDesk.overmoney_amt = time.ToDecimal() * result.Result.overmoney.ToDecimal();
                                        }
                                        decimal overAmt = this.posSale.saleDesk.overmoney_amt.Value + result.Result.cover_amt.Value;
                                        if (result.Result.use_setMeal_flag == "1")
                                        {
                                            if (overAmt > result.Result.set_meal.Value)
                                            {
                                                overAmt = result.Result.set_meal.Value;
                                            }
                                        }
                                        decimal ovrPay = overAmt - result.Result.cover_amt.Value;
                                        if (ovrPay < 0)
                                            ovrPay = 0;
                                        this.posSale.saleDesk.overmoney_amt = ovrPay;
                                    }
                                    catch (Exception ex)
                                    {
                                        Log.WriteLog(this.GetType(), ex);

                                    }


                                }
                            }
                            else
                            {
                                this.posSale.saleDesk.overmoney_amt = 0;
                            }
                        }


                        StaticDelegate._CombinationPosSaleParam(this.posSale, this.vipInfo, this.zdvipInfo, this.sheetNo);


                        if (PosConfig.PosInstance.itemSetup.PrepPay)
                        {
                            var _deskUpty = this.bizDesk.UpEditDesk(new bi_deskroom_statusParam() { softid = SysParam.softId, branch_jg = SysParam.BranchNo, dr_no = this.deskInfo.dr_no, sheet_no = this.posSale.sheetNo, desk_status = "BB" });
                        }

#region 合并明细和口味
                        bool IsDetail = LocalConfig.IsMergeDetail;
                        bool IsMerge = LocalConfig.IsMergeTaste;
                        PosSaleParam merge = new PosSaleParam();

                        if (IsDetail == true)
                        {
                            this.posSale.IsMergeDetail = true;
                            this.posSale.IsMergeTaste = IsMerge == true ? true : false;
                            merge = new BizPrint().MergeDetailAndTaste(this.posSale);
                        }
#endregion
                        merge.DepositAmt = uCtrlPay.buffetAmt;
                        string type = PosConfig.PosInstance.PrintSetup.PrintType.ToString();
                        // IP and Net printers print on a background thread and the method returns
                        // without a success or failure message.
                        if (type.Equals(PrintMode.Ip.ToString()) || type.Equals(PrintMode.Net.ToString()))
                        {
                            Thread threadIP = new Thread(new BizPrint().RunIpPrePrint);
                            threadIP.IsBackground = true;
                            if (IsDetail == true)
                                threadIP.Start(merge);
                            else
                                threadIP.Start(this.posSale);
                            return;
                        }
                        // Other print modes print synchronously and report the result, including
                        // errMsg on failure.
                        bool IsSuccess = false;
                        if (IsDetail == true)
                            IsSuccess = new BizPrint().PrintData(merge, null, null, ref errMsg, Model.PrintType.PrePay);
                        else
                            IsSuccess = new BizPrint().PrintData(this.posSale, null, null, ref errMsg, Model.PrintType.PrePay);
                        if (IsSuccess)
                            MessageBoxEx.Show("打印成功！");
                        else
                            MessageBoxEx.Show("打印失败，原因：" + errMsg);
                    }
                    catch (Exception ex)
                    {

                        Log.WriteLog(this.GetType(), ex);
                    }
                }
                else
                {
                    MessageBoxEx.Show("未开启打印！");
                }

            }
        }

        void frm_RefreshMenu()
        {
            this.uCtrlMenu.RefreshMenu(this.pnlMenu, this.mainShowStatus);
        }

        void frm_EventResultMenu(sys_menuCodeParam param)
        {
            // code_key must match a ShowWindow member name exactly; Enum.Parse throws on any other
            // string.
            ShowMainFrom((ShowWindow)Enum.Parse(typeof(ShowWindow), param.code_key), param.code_key);
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            // The search box text is always searched as a fuzzy (like) query.
            DoSearch(txtSearch.Text, true);
        }


        void DoSearch(string strKey, bool islike = true)
        {
            try
            {
                // An empty or whitespace key leaves search mode and returns to desk choice or item
                // choice, depending on which button is checked.
                if (string.IsNullOrWhiteSpace(strKey))
                {
                    if (btnDesk.Checked)
                        mainShowStatus = MainShowStatus.DeskChoose;
                    else if (this.btnSale.Checked)
                        mainShowStatus = MainShowStatus.ItemChoose;
                    MainShow();
                    return;
                }
                // Desk choice or desk search switches to desk search. The query uses
                // txtSearch.Text; strKey only decides whether a search happens.
                if (MainShowStatus.DeskChoose == mainShowStatus || mainShowStatus == MainShowStatus.Search)
                {
                    mainShowStatus = MainShowStatus.Search;
                    MainShow();
                    uCtrlDeskSearch.doQuery(txtSearch.Text, islike);
                }
                else if (MainShowStatus.ItemSearch == mainShowStatus || MainShowStatus.ItemChoose == mainShowStatus)//商品搜索
                {
                    // The item search is limited to the current desk's drtype_no, or null when no
                    // desk is loaded. In any other mode a non-empty key does nothing.
                    mainShowStatus = MainShowStatus.ItemSearch;
                    MainShow();
                    uCtrlItemSearch.dr_type = deskInfo?.drtype_no;
                    uCtrlItemSearch.doQuery(txtSearch, this.txtSearch.Text, islike);

                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }

        public string GetSheetNo()
        {
            return sheetNo;
        }

        void uCtrlShoppingCart_EventResultStaticTotal(decimal dQnty, decimal dPayAmt)
        {
            // The quantity is shown as a whole number, and the amount is shown with two decimals,
            // for example 12.5 becomes "12.50"; the raw amount is kept in dPayAmt.
            this.lblQty.Text = dQnty.ToIntEx().ToStringEx();
            this.dPayAmt = dPayAmt;
            this.lblPayAmt.Text = this.lbldTotal.Text = dPayAmt.ToString("0.00");
        }

        #region 智鼎方法
        /// <summary>
        /// 智鼎会员类型转换成本系统会员类型 写死为普通会员
        /// </summary>
        /// <param name="vipType"></param>
        /// <returns></returns>
        string ZDVipTypeToCTX(string vipType)
        {
            // The input is ignored; every ZD card type maps to "000".
            return "000";
        }
        /// <summary>
        ///  显示智鼎会员
        /// </summary>
        /// <param name="vipInfo"></param>
        void ShowVipInfo(ZDVipInfo vipInfo)
        {
            try
            {
                // A non-null member becomes the only active member: zdvipInfo is set and vipInfo
                // is cleared. SysParam.vip_no gets a prefix before a colon and the card_id; null
                // clears all member state.
                if (vipInfo != null)
                {
                    this.pnlVipInfo.Visible = true;
                    this.lblVipNo.Text = "会员:" + vipInfo.card_id;
                    this.lblVipName.Text = "名称:" + vipInfo.vip_name;
                    this.lblVipIntegral.Text = "积分:" + vipInfo.vip_integral.ToStringAmtEx();
                    this.lblVipSpare.Text = "余额:" + vipInfo.spare_cash.ToStringAmtEx();
                    this.zdvipInfo = vipInfo;
                    this.vipInfo = null;    

                    //全局会员类型和会员编号
                    SysParam.vip_type = this.vipType = ZDVipTypeToCTX(vipInfo.card_type);
                    SysParam.vip_no = "智鼎:"+vipInfo.card_id;
                }
                else
                {
                    DisVipInfo();
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }

        }
        /// <summary>
        /// 查询智鼎会员信息
        /// </summary>
        /// <param name="zdvipNo">卡号</param>
        void GetZDVip(string zdvipNo)
        {
            try
            {
                // When ZD membership is turned off, member state is cleared.
                if (StaticModel.IsZDVisible)
                {
                    try
                    {

                        // Only a value containing a colon is looked up; the text after the last
                        // colon is used as the card number. A value in the form ShowVipInfo writes
                        // to SysParam.vip_no would give back the card_id. A value without a colon
                        // clears the member.
                        if (zdvipNo.IndexOf(":") != -1)
                        {
                            string vipNo = zdvipNo.Split(':').LastOrDefault();

                            ZDVipInfo vipInfo = ZDUnitiy.GetVipInfoForVipNo(vipNo);
                            ShowVipInfo(vipInfo);
                        }
                        else
                        {
                            DisVipInfo();
                        }

                    }
                    catch (Exception ex)
                    {
                        // A lookup failure is logged and leaves the current member state
                        // unchanged.
                        Log.WriteLog(this.GetType(), ex);
                  
                    }
                }
                else
                {
                    DisVipInfo();
                }

            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            
            }

        }


        #endregion
    }
}
