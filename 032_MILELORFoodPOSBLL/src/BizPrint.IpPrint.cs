/*
 * Builds the print data for bill (账单印单) and settlement (结算印单) receipts and sends the jobs to a
 * local or IP printer. GetPrinterData fills a pos_printdeta from the sale's details, table, master
 * record and payments. It renames categories from the system category list and computes totals by
 * print type. For settlements it also builds the payment text and member figures, and it finishes
 * with the header, footer and branch print options. RunIpPrePrint and RunIpPayPrint each build one
 * pos_printmasterParam, attach that printerData, and print it TDPrintNum times, while
 * RunIpPubPrint sends a PrintText list and reports a print or cash-drawer result.
 */
using System;
using System.Data;
using System.Linq;
using MILELOR.Food.Model;
using MILELOR.Food.POS.Device.ThreadPrint;
using MILELOR.Food.Model.PrintModel;
using System.Collections.Generic;
using MILELOR.Food.ControlEx;
using MILELOR.Utility;
using MILELOR.SrvProxy;

namespace MILELOR.Food.POS.BLL
{
    public partial class BizPrint
    {
        /// <summary>
        /// 构造打印的打印机数据
        /// </summary>
        private void GetPrinterData(List<pos_detail> details, pos_saledesk saleDesk, pos_master master, List<pos_pay> posPays, string printType, pos_printdeta printerData,PayPrintModel PayParam=null)
        {
            //获取退菜明细信息
            List<pos_detail> details_return = null;
            // Lines with sell_way C are collected as returned dishes; details_return stays null
            // when there are none, and every later use checks for that.
            if (details.Exists(x => x.sell_way == SellWayType.C.ToString()))
            {
                details_return = details.FindAll(x => x.sell_way == SellWayType.C.ToString());
            }
            // The caller's list is stored by reference, so the category renaming below changes the
            // same pos_detail objects the caller holds.
            printerData.details = details;

            //更改分类名称及序号按照系统分类名称及序号
            if (printerData.details != null)
            {
                // The system category list is queried on every call, through the cloud proxy in
                // cloud mode and the local POS proxy otherwise; if the query fails or returns no
                // rows, the details keep their own names and sort values.
                bi_clsParam clsParam = new bi_clsParam();
                clsParam.softid = SysParam.softId;
                clsParam.bizType = BizType.分类档数据编辑;
                PageQueryResult<bi_clsParam> pageR;
                if (SysParam.IsCloudModel)
                {
                    pageR = AliSrvProxy.WebRequestQuery<bi_clsParam>(pubQueryModel.分类信息查询, clsParam);
                }
                else
                {
                    pageR = PosProxy.WebRequestQuery<bi_clsParam>(pubQueryModel.分类信息查询, clsParam);
                }
                if (pageR != null && pageR.bResult)
                {
                    if (pageR.LstResult != null && pageR.LstResult.Count > 0)
                    {
                        foreach (var item in printerData.details)
                        {
                            // Only the first two characters of cls_no are matched, so a detail
                            // coded 0102 takes the name of system category 01; codes shorter than
                            // two characters are left unchanged.
                            if (string.IsNullOrEmpty(item.cls_no)) { continue; }
                            if (item.cls_no.Length < 2) { continue; }
                            string clsno = item.cls_no.Substring(0, 2);

                            // When several system categories share the same code, the first one
                            // returned wins.
                            var clsData = pageR.LstResult.Where(p => p.cls_no == clsno).FirstOrDefault();
                            if (clsData != null)
                            {
                                item.cls_name = clsData.cls_name;
                                // The sort is copied only when the matched system category has a
                                // sort value.
                                if (clsData.cls_sort.HasValue)
                                    item.Cls_Sort = clsData.cls_sort.Value;
                            }
                        }
                    }
                }
            }

            if (posPays != null && posPays.Count > 0)
            {
                // zl_amt starts as the amount of the first type 00 payment, or 0 when there is
                // none; settlement prints overwrite it again in the payment loop below.
                printerData.zl_amt = posPays.Exists(x => x.pay_type == "00") ? posPays.Find(x => x.pay_type == "00").pay_amt : 0;
            }
            
            // For a bill print, the original total adds the returned dishes' original amounts back
            // onto master.org_amt, and that same sum is reported as zsCount_amt; e.g. org_amt 100
            // with one returned dish of 20 gives orgCount_amt 120 and zsCount_amt 20.
            if (printType.Equals(PrintType.账单印单.ToString()))
            {

                printerData.orgCount_amt = master.org_amt.ToDecimal();

                //如果存在退菜明细则计算退菜原价金额
                if (details_return != null && details_return.Count > 0)
                {
                    printerData.orgCount_amt = printerData.orgCount_amt + details_return.Sum(x => x.org_amt);//计算退菜后的原价总额
                    printerData.zsCount_amt = details_return.Sum(x => x.org_amt);//赠送总额
                }

                // d sums real plus added amount over every package line (xl_flag 1) and over every
                // other line with a nonzero item_id that is not item_flag 03; it is used only in
                // the fallback below, when the sale cannot be reloaded.
                decimal pa_sum = 0;
                decimal? d = pa_sum;
                foreach (pos_detail detail in details)
                {
                    decimal actualQty = detail.Actual_Qty();

                    //套餐按套餐算
                    if (detail.xl_flag == "1")
                    {
                        d = d + (detail.real_amt.ToDecimal() + detail.add_amt.ToDecimal());
                    }
                    else
                    {
                        if (detail.item_id.ToIntEx() != 0 && detail.item_flag != "03")
                        {
                            d = d + (detail.real_amt.Value + detail.add_amt.ToDecimal());
                        }
                    }
                }
                 
                //检查优惠了多少钱

                BizSale sl = new BizSale();
                // The sale is reloaded by sheet number and the discount is taken as its stored
                // original minus real amount, with returned dishes added on top; e.g. stored 120
                // and 90 with a returned 20 gives yhCount_amt 50.
                var r = sl.GetSale(SysParam.softId, master.sheet_no);
                if (r != null && r.bResult && r.Result != null && r.Result.master != null)
                {
                    printerData.yhCount_amt = r.Result.master.org_amt.ToDecimal() - r.Result.master.real_amt.ToDecimal();

                    if (details_return != null && details_return.Count > 0)
                    {
                        printerData.yhCount_amt = printerData.yhCount_amt + details_return.Sum(x => x.org_amt);//计算退菜后的应收额
                    }
                }
                else
                {
                    // Fallback discount is master.org_amt minus d, floored at 0: org_amt 100 with
                    // d 85 gives 15, while d 110 gives 0, before returned dishes are added.
                    printerData.yhCount_amt = (master.org_amt.ToDecimal() - Convert.ToDecimal(d)) > 0 ? master.org_amt.ToDecimal() - Convert.ToDecimal(d) : 0;

                    if (details_return != null && details_return.Count > 0)
                    {
                        printerData.yhCount_amt = printerData.yhCount_amt + details_return.Sum(x => x.org_amt);//计算退菜后的应收额
                    }
                }


                // The receivable and whole-order discount come from the passed master, not from
                // the reloaded sale.
                printerData.ysCount_amt = master.real_amt.ToDecimal();
                printerData.WholeDisCount = master.discount.ToDecimal();
            }
            else if (printType.Equals(PrintType.结算印单.ToString()))
            {
                printerData.orgCount_amt = master.org_amt.ToDecimal();

                //如果存在退菜明细则计算退菜原价金额
                if (details_return != null && details_return.Count > 0)
                {
                    printerData.orgCount_amt = printerData.orgCount_amt + details_return.Sum(x => x.org_amt);//计算退菜后的原价总额
                }

                // A settlement print takes the discount from the passed master without reloading
                // the sale; returned dishes count both toward the discount and as zsCount_amt.
                printerData.yhCount_amt = master.org_amt.ToDecimal() - master.real_amt.ToDecimal();
                if (details_return != null && details_return.Count > 0)
                {
                    printerData.yhCount_amt = printerData.yhCount_amt + details_return.Sum(x => x.org_amt);//计算退菜后的应收额
                    printerData.zsCount_amt = details_return.Sum(x => x.org_amt);//赠送总额
                }
                printerData.ysCount_amt = master.real_amt.ToDecimal();
                printerData.WholeDisCount = master.discount;
                ///拼接付款方式信息
                printerData.pay_way = "";
                printerData.pay_amt = 0;
                string payWayMsg = string.Empty;
                // posPays must be non-null for a settlement print, since its Count is read here
                // without a check.
                for (int i = 0; i < posPays.Count; i++)
                {
                    if (posPays[i].pay_type == "01")
                    {
                        // Type 01 entries with a zero amount are left out of both pay_amt and the
                        // text; the amount must be set, because Value is read directly.
                        if (posPays[i].pay_amt.Value == 0)
                        {
                            continue;
                        }
                        printerData.pay_amt = printerData.pay_amt + posPays[i].pay_amt;

                        string code = "";
                        // For pay_way 102 the pay_memo follows the way name, giving text of the
                        // form name:memo,金额:amount|.
                        if (posPays[i].pay_way == "102")
                        {
                            code = string.Format(":{0},金额", posPays[i].pay_memo);
                        }
                        printerData.pay_way = printerData.pay_way + BizCommon.GetPos_PayWayName(posPays[i].pay_way) + code + ":" + BizCommon.FormatPrice(posPays[i].pay_amt.HasValue ? posPays[i].pay_amt.Value : 0) + "|";
                    }
                    else if (posPays[i].pay_type == "02")
                    {
                        // Types 02, 04 and 05 only add text; type 03 adds text and also counts
                        // toward pay_amt.
                        printerData.pay_way = printerData.pay_way + "免单:" + BizCommon.FormatPrice(posPays[i].pay_amt.HasValue ? posPays[i].pay_amt.Value : 0) + "  ";
                    }
                    else if (posPays[i].pay_type == "03")
                    {
                        printerData.pay_way = printerData.pay_way + "定金:" + BizCommon.FormatPrice(posPays[i].pay_amt.HasValue ? posPays[i].pay_amt.Value : 0) + "  ";

                        var dingAmt = posPays[i].pay_amt.HasValue ? posPays[i].pay_amt.Value : 0;

                        printerData.pay_amt = printerData.pay_amt + dingAmt;
                    }
                    else if (posPays[i].pay_type == "04")
                    {
                        printerData.pay_way = printerData.pay_way + "抹零:" + BizCommon.FormatPrice(posPays[i].pay_amt.HasValue ? posPays[i].pay_amt.Value : 0) + "  ";
                    }
                    else if (posPays[i].pay_type == "05")
                    {
                        printerData.pay_way = printerData.pay_way + "买满减现:" + BizCommon.FormatPrice(posPays[i].pay_amt.HasValue ? posPays[i].pay_amt.Value : 0) + "  ";
                    }
                    else if (posPays[i].pay_type == "06")
                    {
                        // Types 06 and 07 print the same 礼券 label and appear only when the amount
                        // is positive; neither changes pay_amt.
                        if (posPays[i].pay_amt.ToDecimal() > 0)
                        {
                            printerData.pay_way = printerData.pay_way + "礼券:" + BizCommon.FormatPrice(posPays[i].pay_amt.HasValue ? posPays[i].pay_amt.Value : 0) + "  ";
                        } 
                    }
                    else if (posPays[i].pay_type == "07")
                    {
                        if (posPays[i].pay_amt.ToDecimal() > 0)
                        {
                            printerData.pay_way = printerData.pay_way + "礼券:" + BizCommon.FormatPrice(posPays[i].pay_amt.HasValue ? posPays[i].pay_amt.Value : 0) + "  ";
                        } 
                    }
                    else
                    {
                        // Each type 00 entry is added to pay_amt and sets zl_amt, so the last one
                        // wins; any other unlisted type is ignored.
                        if (posPays[i].pay_type == "00")
                        {
                            //存储的现金金额要包含找零的部分
                            printerData.pay_amt = printerData.pay_amt + posPays[i].pay_amt;

                            //实际现金金额
                            printerData.zl_amt = posPays[i].pay_amt;
                        }
                    }
                }

                //会员信息
                if (!string.IsNullOrEmpty(master.vip_no))
                {
                    // Member details print only when the lookup by vip_no returns exactly one
                    // record; with zero or several matches these fields stay unset, although
                    // vip_no is still copied from master further down.
                    BizVipInfo vipInfo = new BizVipInfo();
                    vip_infoParam vipParam = new vip_infoParam();
                    vipParam.querType = "vip_no";
                    vipParam.querValue = master.vip_no;
                    List<vip_infoParam> vipList = vipInfo.Select(vipParam).LstResult;
                    if (vipList != null && vipList.Count == 1)
                    {
                        printerData.vip_no = vipList[0].vip_no;
                        printerData.vip_addr = vipList[0].vip_addr;
                        printerData.vip_name = vipList[0].vip_name;

                        //本单积分
                        decimal integral = 0;
                        // Earned points sum the absolute vip_integral of every detail except
                        // spec_type 40, and only for members with is_integral 1. vipReduceIntegral
                        // is the negative of that sum, or 0 when sheet_type is 11; e.g. a sum of
                        // 12 gives -12.
                        if (vipList[0].is_integral == "1")
                        {
                            foreach (pos_detail detail in details)
                            {
                                if (detail.spec_type != "40")
                                {
                                    integral += Math.Abs(detail.vip_integral.ToDecimal());
                                }
                            }
                        }
                        printerData.vipAddIntegral = integral;
                        if (master.sheet_type == "11")
                        {
                            integral = 0;
                        }
                        else
                        {
                            integral = integral * -1;
                        }
                        printerData.vipReduceIntegral = integral;
                        printerData.vip_totamt = vipList[0].vip_totamt;
                        printerData.vip_integral = vipList[0].vip_integral.HasValue ? vipList[0].vip_integral : 0;

                        //余额包含赠送金额
                        decimal spareAmt = Convert.ToDecimal(vipList[0].spare_amt) + Convert.ToDecimal(vipList[0].totalgive_amt);
                        // The printed balance is spare_amt plus totalgive_amt, floored at 0; e.g.
                        // 30 and 20 print 50, and any negative total prints 0.
                        printerData.spare_amt = spareAmt <= 0 ? 0 : spareAmt;
                    }
                }
            }

            //开台时间
            if (saleDesk != null)
            {
                // Table fields are copied only when a sale desk is given; otherwise they keep
                // whatever printerData already held.
                printerData.man_nums = saleDesk.man_nums;
                printerData.service_amt = saleDesk.service_amt;
                printerData.mincons_amt = saleDesk.mincons_amt;
                printerData.cover_amt = saleDesk.cover_amt;
                printerData.overmoney_amt = saleDesk.overmoney_amt;
                printerData.desk_date = saleDesk.desk_date;
            }
            //营业主档信息
            if (master != null)
            {
                printerData.sheet_no = master.sheet_no;
                printerData.jh_no = master.jh_no;
                printerData.oper_id = master.oper_id;
                var deskStöre = string.IsNullOrEmpty(master.kc_dr_no) ? "" : master.kc_dr_no.Trim();
                var orderCode = string.IsNullOrEmpty(master.order_no) ? "" : master.order_no.Trim();

                // The desk name comes from the order lookup only when the caller asks for it, the
                // master desk is kczt and an order number exists; otherwise master.dr_name is
                // used. Both print entry points below pass no PayParam, so they always use
                // master.dr_name.
                if (PayParam?.PrintRealDeskName == true && master.dr_no == "kczt" && orderCode != "")
                {
                    bi_deskroomParam bid_roomARM = new bi_deskroomParam();
                    bid_roomARM.bizType = BizType.扫码点餐业务;
                    var deskname = GetDeskName(orderCode);
                    printerData.dr_name = deskname;

                }
                else
                {
                    printerData.dr_name = master.dr_name;
                }
                printerData.service_man = master.service_man;
                printerData.sect_name = master.sect_name;
                printerData.settle_date = master.settle_date;
                printerData.vip_no = master.vip_no;
                printerData.tablet_no = master.tablet_no;
                printerData.Kc_dr_no = master.kc_dr_no;
                printerData.Reamrk = master.pos_memo;
            }

            printerData.Phone = SysParam.branch_tel;
            //系统参数设置
            printerData.xpbt1 = BizSystem.GetValue("1001", false);//标头设置
            printerData.xpbt2 = BizSystem.GetValue("1006", false);//标尾设置
            //小票标尾解密
            printerData.xpbt2 = string.IsNullOrEmpty(printerData.xpbt2) ? "" : printerData.xpbt2.Trim();
            // A non-empty footer that does not parse as an integer goes through IOEDString.Out
            // before printing; a footer that parses as an integer is printed unchanged.
            if (printerData.xpbt2 != "")
            {
                var im = 0;
                if (!Int32.TryParse(printerData.xpbt2, out im))
                {
                    printerData.xpbt2 = IOEDString.Out(printerData.xpbt2, "PLACEHOLDER_KEY");
                }
            }

            //打印自定义参数
            printerData.cbx1 = BizSystem.GetBranchValue("1002");//签名或备注
            printerData.cbx2 = BizSystem.GetBranchValue("1003");//共计菜肴XX份
            printerData.cbx3 = BizSystem.GetBranchValue("1004");//顾客加价金额
            printerData.cbx4 = BizSystem.GetBranchValue("1005");//发票内容头
            printerData.cbx5 = BizSystem.GetBranchValue("PrintBottom5");//单位签名
            printerData.cbx6 = BizSystem.GetBranchValue("PrintBottom6");//优惠人签名
            printerData.checkoutPerson = SysParam.operName;
        }

        /// <summary>
        /// Asks the POS proxy for the desk name of a scan-to-order order number; any exception is
        /// logged and the empty starting value is returned, so the receipt then shows an empty desk
        /// name.
        /// </summary>
        public string GetDeskName(string orderNo)
        {

            var strtable = string.Empty;
            try
            {
                Model.WeCharOrderModel.WeCharOrderParam weCharOrderParam = new Model.WeCharOrderModel.WeCharOrderParam();
                weCharOrderParam.softid = SysParam.softId;
                weCharOrderParam.order_no = orderNo;
                weCharOrderParam.bizType = BizType.扫码点餐业务;
                strtable = PosProxy.WebRequestObj<string>(pubQueryModel.WxDeskNoQuery, weCharOrderParam);
                
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(MILELOR.Food.POS.Device.ThreadPrint.BizDeskManage), ex);
            }

            return strtable;

        }




        #region 打印线程-走IP打印机|本地打印机
        /// <summary>
        /// 账单打印
        /// </summary>
        /// <param name="obj"></param>
        public void RunIpPrePrint(object obj)
        {
            //打印机数据准备
            PosSaleParam posSaleParam = (PosSaleParam)obj;

            // obj must be a PosSaleParam, since it is cast without a type check.
            List<pos_printmasterParam> printMasterData = new List<pos_printmasterParam>();

            pos_printmasterParam pm1 = new pos_printmasterParam();
            pm1.print_type = PrintType.账单印单.ToStringEx();

            // GetIpPrintInfo fills pm1's details; each one is then given the bill printer name and
            // the single shared printerData object.
            GetIpPrintInfo(pm1, posSaleParam);

            //基本信息
            pos_printdeta printerData = new pos_printdeta();

            //准备打印的数据
            this.GetPrinterData(posSaleParam.details, posSaleParam.saleDesk, posSaleParam.master, posSaleParam.posPays, PrintType.账单印单.ToString(), printerData);

            if (pm1.details != null && pm1.details.Count > 0)
            {
                foreach (var item in pm1.details)
                {
                    item.print_no = PosConfig.PosInstance.PrintSetup.PreplayTheBillName;
                    item.printData = printerData;
                }

                pm1.PosSaleParam = posSaleParam;  //厨打ip打印使用POS端版本锚点 
            }

            printMasterData.Add(pm1);

            string message = string.Empty;

            // A copy count of zero or less is corrected to 1 in the shared print settings, so
            // later prints also see 1.
            if (PosConfig.PosInstance.PrintSetup.TDPrintNum <= 0)
                PosConfig.PosInstance.PrintSetup.TDPrintNum = 1;
            for (int i = 0; i < PosConfig.PosInstance.PrintSetup.TDPrintNum; i++)
            {
                // No details means nothing has been ordered, so the loop stops before printing and
                // the message is shown as a failure.
                if (printMasterData[0].details == null || printMasterData[0].details.Count <= 0)
                {
                    message = "请点餐后再打账单!";
                    break;
                }

                // Each copy goes to RunLptPrint for local printing or to printThread otherwise,
                // and message carries any failure text back.
                if (PosConfig.PosInstance.PrintSetup.PrintType.Equals(PrintMode.本机打印))
                {
                    this.RunLptPrint(printMasterData, 0, ref message);
                }
                else
                {
                    printThread.RunInThread(printMasterData, ref message);
                }
            }

            // One message box reports the whole run, based only on message as it stands after the
            // last copy.
            if (!string.IsNullOrEmpty(message))
            {
                MessageBoxEx.Show("打印失败:" + message);
            }
            else
            {
                MessageBoxEx.Show("打印成功!");
            }
        }


        /// <summary>
        /// 结账打印
        /// </summary>
        /// <param name="obj"></param>
        public void RunIpPayPrint(object obj)
        {
            // Any exception during preparation or printing is shown and logged here; the bill
            // print above has no such handler.
            try
            {
                PosSaleParam posSaleParam = (PosSaleParam)obj;
                decimal depositAmt = posSaleParam.DepositAmt;

                //打印机数据准备
                List<pos_printmasterParam> printMasterData = new List<pos_printmasterParam>();

                List<vip_infoParam> vipData = new List<vip_infoParam>();
                pos_printmasterParam pm1 = new pos_printmasterParam();
                pm1.print_type = PrintType.结算印单.ToStringEx();

                GetIpPrintInfo(pm1, posSaleParam);

                //基本信息
                pos_printdeta printerData = new pos_printdeta();

                //准备打印的数据
                this.GetPrinterData(posSaleParam.details, posSaleParam.saleDesk, posSaleParam.master, posSaleParam.posPays, PrintType.结算印单.ToString(), printerData);
                if (pm1.details != null && pm1.details.Count > 0)
                {
                    foreach (var item in pm1.details)
                    {
                        // Settlement details use BillOfAccountsName as the printer name, where the
                        // bill print uses PreplayTheBillName.
                        item.print_no = PosConfig.PosInstance.PrintSetup.BillOfAccountsName;
                        item.printData = printerData;
                    }

                    pm1.PosSaleParam = posSaleParam;  //厨打ip打印使用POS端版本锚点 
                }

                string strVip_no = posSaleParam.master.vip_no;
                //找出是用实体卡付款的会员付款方式
                var vipPays = posSaleParam.posPays.FindAll(x => x.card_no != strVip_no && x.pay_way == "103");
                if (vipPays != null && vipPays.Count > 0)
                {
                    foreach (var vipPay in vipPays)
                    {
                        BizVipInfo vipInfo = new BizVipInfo();
                        vip_infoParam vipParam = new vip_infoParam();
                        vipParam.querType = "query";
                        vipParam.querValue = vipPay.card_no;
                        List<vip_infoParam> vipTmp = vipInfo.Select(vipParam).LstResult;

                        vipData.AddRange(vipTmp);
                    }
                }

                printMasterData.Add(pm1);

                string message = string.Empty;
                // The copy count is corrected and checked the same way as in the bill print.
                if (PosConfig.PosInstance.PrintSetup.TDPrintNum <= 0)
                    PosConfig.PosInstance.PrintSetup.TDPrintNum = 1;
                for (int i = 0; i < PosConfig.PosInstance.PrintSetup.TDPrintNum; i++)
                {
                    if (printMasterData[0].details == null || printMasterData[0].details.Count <= 0)
                    {
                        message = "请点餐后再打账单!";
                        break;
                    }

                    if (PosConfig.PosInstance.PrintSetup.PrintType.Equals(PrintMode.本机打印))
                    {
                        this.RunLptPrint(printMasterData, 0, ref message);
                    }
                    else
                    {
                        printThread.RunInThread(printMasterData, ref message, null, vipData);
                    }
                }

                if (!string.IsNullOrEmpty(message))
                {
                    MessageBoxEx.Show("打印失败:" + message);
                }
                else
                {
                    MessageBoxEx.Show("打印成功!");
                }
            }
            catch (Exception ex)
            {
                MessageBoxEx.Show("打印失败:" + ex.Message);

                Log.WriteLog(typeof(BizPrint), ex);
            }
        }

        /// <summary>
        ///显示调用印单 也包含开钱箱
        /// </summary>
        /// <param name="obj"></param>
        public void RunIpPubPrint(object obj)
        {
            if (obj == null)
            {
                Log.WriteDebug(typeof(BizPrint), "RunIpPubPrint:obj为空");
            }

            // obj must be a list of PrintText; a null obj is only logged, and the filtering loop
            // below still reads the list.
            var posSaleParam = (List<PrintText>)obj;

            if (posSaleParam == null)
            {
                Log.WriteDebug(typeof(BizPrint), "RunIpPubPrint:printTexts为空");
            }
            else
            {
                Log.WriteDebug(typeof(BizPrint), "RunIpPubPrint:printTexts的json:" + JsonHelp.ToString(posSaleParam));
            }

            string message = string.Empty;
            bool isOpenBox = false;

            //打印机数据准备
            List<pos_printmasterParam> printMasterData = new List<pos_printmasterParam>();
            // A single empty pos_printmasterParam is queued, and the PrintText list is passed to
            // printThread as a separate argument.
            pos_printmasterParam pm1 = new pos_printmasterParam();
            printMasterData.Add(pm1);

            //锚点打印数据准备
            foreach (var item in posSaleParam.Where(p => !string.IsNullOrEmpty(p.text)))
            {
                // Any non-empty text that contains the open-drawer marker makes the drawer message
                // show.
                isOpenBox = isOpenBox || item.text.Contains("打开钱箱");
            }

            //基本信息
            try
            {
                // Exceptions are logged, and their text becomes the message when none was set.
                printThread.RunInThread(printMasterData, ref message, posSaleParam);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizPrint), ex);
                if (string.IsNullOrEmpty(message))
                {
                    message = string.IsNullOrEmpty(ex.Message) ? ex.GetType().Name : ex.Message;
                }
            }



            // The cash-drawer wording is used whenever any text held the marker, even if other
            // texts were printed in the same call.
            if (isOpenBox)
            {
                if (!string.IsNullOrEmpty(message))
                {
                    MessageBoxEx.Show("打开钱箱失败，失败原因：" + message);
                }
                else
                {
                    MessageBoxEx.Show("打开钱箱成功!");
                }
            }
            else
            {
                if (!string.IsNullOrEmpty(message))
                {
                    MessageBoxEx.Show("打印失败:" + message);
                }
                else
                {
                    MessageBoxEx.Show("打印成功!");
                }
            }

        }


        #endregion
    }
}
