/*
 * Builds one receipt for the first order in paramLst and sends it to the printer, once for each
 * configured copy. It picks a template number from the print type's description, loads that
 * template's stored text and passes it through IOEDString.Out before PrintCommon.LoadStyle turns
 * it into an ordered list of tagged print details on a PosPrinter. The method then walks those
 * details in template order and, through a switch on each tag, appends text lines built from the
 * order header, the first detail that carries printData, member lookups and class-level running
 * totals. The item rows come from GetLptPrint, which is called with the same list by reference, so
 * every line lands in template order. Blank feed lines are added at the end before the list goes
 * to Printer.Print.
 */
using System;
using System.Collections.Generic;
using MILELOR.Food.Model;
using MILELOR.Food.POS.Device.ThreadPrint;
using MILELOR.Food.POS.Device;
using MILELOR.Utility;
using System.Linq;
using System.Drawing.Printing;
using System.Security.Cryptography.X509Certificates;
using MILELOR.Food.Model.PrintModel;
using System.IO.Ports;


namespace MILELOR.Food.POS.BLL
{
    public partial class BizPrint
    {
        #region 后厨多模板通用打印
        /// <summary>
        /// 联排小票打印
        /// </summary>
        private void RunLptPrint(List<pos_printmasterParam> paramLst, decimal depositAmt, ref string errMsg)
        {
            // Multiplier for the whole-order discount, so a stored rate such as 0.85 prints as 8.5
            // in the WholeDiscount line.
            int discount = 10;
            string operDate = "";
            string memo = "";
            string flow = "";
            string brandNum = "";
            // Number of trailing sheet_no characters that the flow case shows as the serial
            // number; it is read once here, before the loop.
            int flowLength = comm.GetFlowLength();
            // 从数据库查找小票打印格式。
            bi_printinfoParam param = new bi_printinfoParam();
            // Only paramLst[0] is read from here on, so the caller must pass a non-empty list; the
            // later Count check cannot guard this first read.
            param.softid = SysParam.softId;
            // Only the three descriptions tested below choose a template number. For any other
            // print type, param.print_no keeps its default when SelectPrintStyle runs.
            if (BizPrintType.GetDesc(paramLst[0].print_type.ToIntEx()).Equals("总单"))
            {
                param.print_no = PosConfig.PosInstance.PrintSetup.TableList_Print_no;
            }
            else if (BizPrintType.GetDesc(paramLst[0].print_type.ToIntEx()).Equals("预打账单"))
            {
                param.print_no = PosConfig.PosInstance.PrintSetup.PreplayTheBillName;
            }
            else if (BizPrintType.GetDesc(paramLst[0].print_type.ToIntEx()).Equals("结账单"))
            {
                param.print_no = PosConfig.PosInstance.PrintSetup.BillOfAccountsName;
            }
            PrintCommon common = new PrintCommon();
            // The printer object gets the order identity here, and LoadStyle later fills its
            // printSize and printDetails from the template text.
            PosPrinter iCBCPrinter = new PosPrinter();
            iCBCPrinter.softId = paramLst[0].softid;
            iCBCPrinter.sheetNo = paramLst[0].sheet_no;
            // The description text is stored as the printer's printType, using the same lookup the
            // template choice above uses.
            iCBCPrinter.printType = BizPrintType.GetDesc(paramLst[0].print_type.ToIntEx());//"预打账单"

            string printSytle = "";
            string fileCodeType = "";

            // 查询出打印的模板
            List<bi_printinfoParam> printList = MILELOR.Food.POS.Device.ThreadPrint.BizCookroomManage.SelectPrintStyle(param);

            // With no template row found, printSytle stays empty, the decode step is skipped and
            // LoadStyle receives an empty string.
            if (printList != null && printList.Count > 0)
            {
                printSytle = printList[0].print_text.ToStringEx();
                fileCodeType = printList[0].print_style;
            }

            // The stored template text is passed through IOEDString.Out with the key string below
            // before it can be loaded. Rows whose text is empty skip that call.
            if (printSytle != "")
            {
                String str = "PRINT_STYLE_KEY";
                printSytle = IOEDString.Out(printSytle, str);
            }

            // LoadStyle must run before temp_len is read, because it fills printSize and the
            // printDetails list that drives the loop.
            common.LoadStyle(printSytle, ref iCBCPrinter);

            // temp_len is the line width used by every padding and separator below. A separator
            // line is temp_len copies of '-' or '=', so a width of 48 gives a 48-character rule.
            temp_len = iCBCPrinter.printSize;

            pos_master master = new pos_master();
            // The order header supplies operDate, memo and brandNum. If it comes back null, all
            // three stay as empty strings and their lines print with an empty value.
            master = bizOrder.SelectPosMaster(paramLst[0].softid, paramLst[0].sheet_no);

            if (master != null)
            {
                if (paramLst != null && paramLst.Count > 0)
                {
                    // When the details exist, this takes the latest oper_date among them, falling
                    // back to the header's date.
                    if (paramLst[0].details != null && paramLst[0].details.Count > 0)
                        operDate = paramLst[0].details.Max(x => x.oper_date).ToStringEx();
                    else
                        operDate = master.oper_date.ToStringEx();
                }
                else
                    operDate = master.oper_date.ToStringEx();

                operDate = master.oper_date.ToStringEx();
                memo = master.pos_memo;

                // The table label defaults to dr_name. When dr_no contains an underscore, the
                // piece after the first underscore is appended, so dr_name "Hall" with dr_no
                // "A_12" gives "Hall12", and "A_12_3" still gives "Hall12".
                brandNum = master.dr_name;
                if (master.dr_no.IndexOf("_") != -1)
                {
                    brandNum = master.dr_name + master.dr_no.Split('_')[1];
                }



            }
            // These four members are cleared once per receipt. This method sets them nowhere else,
            // so a non-zero total printed by the totalNum or totalPri case can only come from
            // calls made between here and that case, such as GetLptPrint.
            ZC_qty = 0;
            totalNum = 0;
            totalPri = 0;
            totalOrg = 0;

            List<PrintText> printTextList = new List<PrintText>();
            // The loop follows the template's order, so the position of each tag in the template
            // decides where its line appears on the receipt. Tags that no case matches are
            // skipped.
            foreach (PosPrintDetail detail in iCBCPrinter.printDetails)
            {
                string itemName = detail.PrintTag;//当前的name值

                // Both the large and the medium font setting map to the same isBig flag, so the
                // printer output cannot tell them apart. Every other setting prints at normal
                // size.
                bool big = false;
                if (detail.fontSize == "大号字体" || detail.fontSize == "中号字体")
                    big = true;

                // Tag matching is case-sensitive: "Sect" and "sect" read different sources, and
                // "SeparateTop" draws '=' where "separateTop" draws '-'.
                switch (itemName)
                {
                    #region 主键
                    case "title":
                        if (detail.isPrint)//店铺标题
                        {
                            // The title is centred by hand rather than through isCenter. For
                            // example, with temp_len 48 and a name width of 8 from
                            // Print.GetSubString, (48 - 8) / 4 gives 10 leading spaces. A name
                            // wider than temp_len makes the width negative, and PadLeft throws on
                            // a negative width.
                            printTextList.Add(new PrintText
                            {
                                isCenter = false,
                                isBig = big,
                                text = "".PadLeft((temp_len - Print.GetSubString(detail.PrintName)) / 4, ' ') + detail.PrintName + "\n"
                            });
                        }
                        break;
                    case "xpbt1":
                        // Most order-level fields come from the first detail whose printData is
                        // set. When no detail has printData, these lines are left out rather than
                        // printed empty.
                        if (detail.isPrint && paramLst[0].details.Exists(x => x.printData != null))//打印抬头1
                        {
                            printTextList.Add(new PrintText
                            {
                                isCenter = false,
                                isBig = big,
                                text = paramLst[0].details.Find(x => x.printData != null).printData.xpbt1 + "\n"
                            });
                        }
                        break;
                    case "xpbt2":
                        if (detail.isPrint && paramLst[0].details.Exists(x => x.printData != null))//打印抬头2
                        {
                            printTextList.Add(new PrintText
                            {
                                isCenter = false,
                                isBig = big,
                                text = paramLst[0].details.Find(x => x.printData != null).printData.xpbt2 + "\n"
                            });
                        }
                        break;
                    case "WorkNumber":
                        if (detail.isPrint && paramLst[0].details.Exists(x => x.printData != null))
                        {
                            printTextList.Add(new PrintText
                            {
                                isCenter = false,
                                isBig = big,
                                text = string.Format("{0}:{1} \n", detail.PrintName, paramLst[0].details.Find(x => x.printData != null).printData.oper_id)
                            });
                        }
                        break;
                    case "MachineNumber":
                        if (detail.isPrint && paramLst[0].details.Exists(x => x.printData != null))
                        {
                            printTextList.Add(new PrintText
                            {
                                isCenter = false,
                                isBig = big,
                                text = string.Format("{0}:{1} \n", detail.PrintName, paramLst[0].details.Find(x => x.printData != null).printData.jh_no)
                            });
                        }
                        break;
                    case "Desk":
                        if (detail.isPrint && paramLst[0].details.Exists(x => x.printData != null))//台位
                        {
                            printTextList.Add(new PrintText
                            {
                                isCenter = false,
                                isBig = big,
                                text = string.Format("{0}:{1} \n", detail.PrintName, paramLst[0].details.Find(x => x.printData != null).printData.dr_name)
                            });
                        }
                        break;
                    case "OrderTime":
                        if (detail.isPrint && paramLst[0].details.Exists(x => x.printData != null))//开台时间
                        {
                            // desk_date goes through Convert.ToDateTime and prints as month-day
                            // and time without the year, for example "03-07 18:05:09".
                            printTextList.Add(new PrintText
                            {
                                isCenter = false,
                                isBig = big,
                                text = string.Format("{0}:{1} \n", detail.PrintName, System.Convert.ToDateTime(paramLst[0].details.Find(x => x.printData != null).printData.desk_date).ToString("MM-dd HH:mm:ss"))
                            });
                        }
                        break;
                    case "EndTime":
                        if (detail.isPrint && paramLst[0].details.Exists(x => x.printData != null))//结账时间
                        {
                            printTextList.Add(new PrintText
                            {
                                isCenter = false,
                                isBig = big,
                                text = string.Format("{0}:{1} \n", detail.PrintName, System.Convert.ToDateTime(paramLst[0].details.Find(x => x.printData != null).printData.settle_date).ToString("MM-dd HH:mm:ss"))
                            });
                        }
                        break;
                    case "FoodName":
                        if (detail.isPrint && paramLst[0].details.Exists(x => x.printData != null))//餐别
                        {
                            // The food name header is left-aligned in a column of temp_len / 5.
                            // With 48 that is 9, so a label of width 4 gets 5 trailing spaces. The
                            // line has no newline, so the following header cells continue on the
                            // same line.
                            printTextList.Add(new PrintText
                            {
                                isCenter = false,
                                isBig = big,
                                text = detail.PrintName + "".PadLeft(temp_len / 5 - Print.GetSubString(detail.PrintName), ' ')
                            });
                        }
                        break;
                    // These three headers share one branch and are right-aligned in the same
                    // temp_len / 5 column, again without a newline.
                    case "FoodNumber":
                    case "MXOriginalPrice":
                    case "RealPrice":
                        if (detail.isPrint)//菜谱标头
                        {
                            printTextList.Add(new PrintText
                            {
                                isCenter = false,
                                isBig = big,
                                text = "".PadLeft(temp_len / 5 - Print.GetSubString(detail.PrintName), ' ') + detail.PrintName
                            });
                        }

                        break;
                    case "SmallPlan":

                        if (detail.isPrint)//菜谱标头
                        {
                            // SmallPlan is the only header cell that ends with a newline. It
                            // closes the header row that FoodName, FoodNumber, MXOriginalPrice and
                            // RealPrice started, so it must come after them in the template or the
                            // next line runs on.
                            printTextList.Add(new PrintText
                            {
                                isCenter = false,
                                isBig = big,
                                text = "".PadLeft(temp_len / 5 - Print.GetSubString(detail.PrintName), ' ') + detail.PrintName + "\n"
                            });
                        }

                        break;
                    case "Taste":
                        // The Taste tag is where the item table is laid out. It collects every
                        // detail with one of the six column tags, whether or not isPrint is set,
                        // and hands them to GetLptPrint.
                        List<PosPrintDetail> tasteDetails = iCBCPrinter.printDetails.FindAll(x => x.PrintTag == "FoodName" || x.PrintTag == "FoodNumber" || x.PrintTag == "MXOriginalPrice" || x.PrintTag == "RealPrice" || x.PrintTag == "SmallPlan" || x.PrintTag == "Taste");

                        // An '=' rule of full width separates the header row from the item rows.
                        // This rule is added even though the Taste detail's own isPrint flag is
                        // never checked.
                        printTextList.Add(new PrintText("".PadLeft(temp_len, '=') + "\n"));

                        // GetLptPrint appends to the same list by reference, so its rows appear
                        // exactly at this point in the template order.
                        GetLptPrint(paramLst[0].details, tasteDetails, ref printTextList);
                        break;
                    case "Number":
                        if (detail.isPrint && paramLst[0].details.Exists(x => x.printData != null))//人数
                        {
                            printTextList.Add(new PrintText
                            {
                                isCenter = false,
                                isBig = big,
                                text = string.Format("{0}:{1} \n", detail.PrintName, paramLst[0].details.Find(x => x.printData != null).printData.man_nums)
                            });
                        }
                        break;
                    case "ServiceCharge":
                        if (detail.isPrint)
                            if (paramLst[0].details.Exists(x => x.printData != null))
                                if (paramLst[0].details.Find(x => x.printData != null).service_amt > 0)//服务费
                                {
                                    printTextList.Add(new PrintText
                                    {
                                        isCenter = false,
                                        isBig = big,
                                        text = string.Format("{0}:{1} \n", detail.PrintName, paramLst[0].details.Find(x => x.printData != null).printData.service_amt)
                                    });
                                }
                        break;
                    case "TeaPositionFee":
                        if (detail.isPrint)
                            if (paramLst[0].details.Exists(x => x.printData != null))
                                if (paramLst[0].details.Find(x => x.printData != null).cover_amt > 0)//台位费
                                {
                                    printTextList.Add(new PrintText
                                    {
                                        isCenter = false,
                                        isBig = big,
                                        text = string.Format("{0}:{1} \n", detail.PrintName, paramLst[0].details.Find(x => x.printData != null).printData.cover_amt)
                                    });
                                }
                        break;
                    case "MinimumConsumption":
                        if (detail.isPrint)
                            if (paramLst[0].details.Exists(x => x.printData != null))
                                if (paramLst[0].details.Find(x => x.printData != null).mincons_amt > 0)//最低消费
                                {
                                    printTextList.Add(new PrintText
                                    {
                                        isCenter = false,
                                        isBig = big,
                                        text = string.Format("{0}:{1} \n", detail.PrintName, paramLst[0].details.Find(x => x.printData != null).printData.mincons_amt)
                                    });
                                }
                        break;
                    case "OverMoneyAmt":
                        if (detail.isPrint)
                            if (paramLst[0].details.Exists(x => x.printData != null))
                                if (paramLst[0].details.Find(x => x.printData != null).overmoney_amt > 0)
                                {
                                    printTextList.Add(new PrintText
                                    {
                                        isCenter = false,
                                        isBig = big,
                                        text = string.Format("{0}:{1} \n", detail.PrintName, paramLst[0].details.Find(x => x.printData != null).printData.overmoney_amt)
                                    });
                                }
                        break;
                    case "MemberCard":
                        if (detail.isPrint && paramLst[0].details.Exists(x => x.printData != null))//会员卡号
                        {
                            // The member number on the sale header is used to exclude the main
                            // member's card from the extra lookups below.
                            string vipCardNo = paramLst[0].PosSaleParam.master.vip_no;

                            // Only payments with pay_way "103" whose card differs from the main
                            // member's card are looked up. Each one adds a name line and a balance
                            // line for every member record returned.
                            List<pos_pay> listPos = paramLst[0].PosSaleParam.posPays.FindAll(x => x.card_no != vipCardNo && x.pay_way == "103");
                            if (listPos != null && listPos.Count > 0)
                            {
                                foreach (pos_pay pos in listPos)
                                {
                                    BizVipInfo VipInfo = new BizVipInfo();
                                    vip_infoParam Vparam = new vip_infoParam();
                                    Vparam.querType = "query";
                                    Vparam.querValue = pos.card_no;

                                    // Each card number triggers its own BizVipInfo query of type
                                    // "query", so a sale paid with several such cards makes
                                    // several lookups while the receipt is built.
                                    List<vip_infoParam> vlist = VipInfo.Select(Vparam).LstResult;

                                    if (vlist != null && vlist.Count > 0)
                                    {
                                        foreach (vip_infoParam v in vlist)
                                        {
                                            printTextList.Add(new PrintText
                                            {
                                                isCenter = false,
                                                isBig = big,
                                                text = string.Format("{0}:{1} \n", "会员名字", v.vip_name)
                                            });
                                            //用余额加上充值总赠送为当前账户余额
                                            decimal balance = (Convert.ToDecimal(v.spare_amt) + Convert.ToDecimal(v.totalgive_amt));
                                            // For example, spare_amt 100 and totalgive_amt 20
                                            // print as "120.00". If the sum's string form is
                                            // empty, "0" is printed instead.
                                            printTextList.Add(new PrintText
                                            {
                                                isCenter = false,
                                                isBig = big,
                                                text = string.Format("{0}:{1} \n", "会员余额", (balance.ToStringEx() == "" ? "0" : Utils.ToStrForMat(balance, "0.00")))
                                            });
                                        }
                                    }
                                }
                            }

                            // The main member-number line is printed only when the first printData
                            // carries a non-empty vip_no, after any extra card blocks above.
                            if (!string.IsNullOrEmpty(paramLst[0].details.Find(x => x.printData != null).printData.vip_no))
                            {
                                printTextList.Add(new PrintText
                                {
                                    isCenter = false,
                                    isBig = big,
                                    text = string.Format("{0}:{1} \n", detail.PrintName, paramLst[0].details.Find(x => x.printData != null).printData.vip_no)
                                });
                            }
                        }
                        break;
                    case "MemberAddress":
                        if (detail.isPrint && paramLst[0].details.Exists(x => x.printData != null))//会员地址
                        {
                            // This and the following member cases all print only when vip_no is
                            // set, so a non-member order shows no address, points, totals or
                            // balance lines.
                            if (!string.IsNullOrEmpty(paramLst[0].details.Find(x => x.printData != null).printData.vip_no))
                            {
                                printTextList.Add(new PrintText
                                {
                                    isCenter = false,
                                    isBig = big,
                                    text = string.Format("{0}:{1} \n", detail.PrintName, paramLst[0].details.Find(x => x.printData != null).printData.vip_addr)
                                });
                            }
                        }
                        break;
                    case "AddIntegral":
                        if (detail.isPrint && paramLst[0].details.Exists(x => x.printData != null))//本次新增积分
                        {
                            if (!string.IsNullOrEmpty(paramLst[0].details.Find(x => x.printData != null).printData.vip_no))
                            {
                                printTextList.Add(new PrintText
                                {
                                    isCenter = false,
                                    isBig = big,
                                    text = string.Format("{0}:{1} \n", detail.PrintName, paramLst[0].details.Find(x => x.printData != null).printData.vipAddIntegral)
                                });
                            }

                        }
                        break;
                    case "ReduceIntegral":
                        if (detail.isPrint && paramLst[0].details.Exists(x => x.printData != null))//本次扣减积分
                        {
                            if (!string.IsNullOrEmpty(paramLst[0].details.Find(x => x.printData != null).printData.vip_no))
                            {
                                printTextList.Add(new PrintText
                                {
                                    isCenter = false,
                                    isBig = big,
                                    text = string.Format("{0}:{1} \n", detail.PrintName, paramLst[0].details.Find(x => x.printData != null).printData.vipReduceIntegral)
                                });
                            }

                        }
                        break;
                    case "TotalConsumption":
                        if (detail.isPrint && paramLst[0].details.Exists(x => x.printData != null))//累计消费
                        {
                            if (!string.IsNullOrEmpty(paramLst[0].details.Find(x => x.printData != null).printData.vip_no))
                            {
                                printTextList.Add(new PrintText
                                {
                                    isCenter = false,
                                    isBig = big,
                                    text = string.Format("{0}:{1} \n", detail.PrintName, paramLst[0].details.Find(x => x.printData != null).printData.vip_totamt)
                                });
                            }

                        }
                        break;
                    case "TotalIntegral":
                        if (detail.isPrint && paramLst[0].details.Exists(x => x.printData != null))//累计积分
                        {
                            if (!string.IsNullOrEmpty(paramLst[0].details.Find(x => x.printData != null).printData.vip_no))
                            {
                                printTextList.Add(new PrintText
                                {
                                    isCenter = false,
                                    isBig = big,
                                    text = string.Format("{0}:{1} \n", detail.PrintName, paramLst[0].details.Find(x => x.printData != null).printData.vip_integral)
                                });
                            }
                        }
                        break;
                    case "Balance":
                        if (detail.isPrint && paramLst[0].details.Exists(x => x.printData != null))//账户余额
                        {
                            if (!string.IsNullOrEmpty(paramLst[0].details.Find(x => x.printData != null).printData.vip_no))
                            {
                                printTextList.Add(new PrintText
                                {
                                    isCenter = false,
                                    isBig = big,
                                    text = string.Format("{0}:{1} \n", detail.PrintName, paramLst[0].details.Find(x => x.printData != null).printData.spare_amt)
                                });
                            }
                        }
                        break;
                    case "OriginalPrice":
                        if (detail.isPrint && paramLst[0].details.Exists(x => x.printData != null))//原价
                        {
                            printTextList.Add(new PrintText
                            {
                                isCenter = false,
                                isBig = big,
                                text = string.Format("{0}:{1} \n", detail.PrintName, paramLst[0].details.Find(x => x.printData != null).printData.orgCount_amt)
                            });
                        }
                        break;
                    case "Discount":
                        if (detail.isPrint && paramLst[0].details.Exists(x => x.printData != null))//优惠金额
                        {
                            // The discount amount is converted to decimal and fixed at two
                            // decimals, so 5 prints as "5.00".
                            printTextList.Add(new PrintText
                            {
                                isCenter = false,
                                isBig = big,
                                text = string.Format("{0}:{1} \n", detail.PrintName, Convert.ToDecimal(paramLst[0].details.Find(x => x.printData != null).printData.yhCount_amt).ToString("0.00"))
                            });
                        }
                        break;
                    case "WholeDiscount":
                        if (detail.isPrint && paramLst[0].details.Exists(x => x.printData != null))//整单折扣
                        {
                            if (paramLst[0].details != null && paramLst[0].details.Count > 0)
                            {
                                pos_printdetailParam param1 = paramLst[0].details.Find(x => x.printData != null);
                                // The rate must be present and above zero to print. It is
                                // multiplied by 10 and formatted with "0.##", so 0.85 prints
                                // "8.5折", 0.9 prints "9折" and 1 prints "10折".
                                if (param1 != null && param1.printData != null && !string.IsNullOrWhiteSpace(Convert.ToString(param1.printData.WholeDisCount)) && param1.printData.WholeDisCount > 0)
                                {
                                    printTextList.Add(new PrintText
                                    {
                                        isCenter = false,
                                        isBig = big,
                                        text = string.Format("{0}:{1}折\n", detail.PrintName, string.Format("{0:0.##}", param1.printData.WholeDisCount * discount))
                                    });
                                }
                            }
                        }
                        break;
                    case "Receivable":
                        if (detail.isPrint && paramLst[0].details.Exists(x => x.printData != null))//应收金额
                        {
                            //如果存在押金，则增加押金金额，把总金额改为页面上面写的应收总金额
                            if (depositAmt != 0)
                            {
                                printTextList.Add(new PrintText
                                {
                                    isCenter = false,
                                    isBig = big,
                                    text = string.Format("押金金额:{0} \n", depositAmt)
                                });
                            }
                            // The label is chosen from the first template detail's name, not from
                            // the print type. Renaming detail.PrintName changes only the template
                            // object loaded for this call.
                            if (iCBCPrinter.printDetails[0].PrintName.Equals("预打账单"))
                            {
                                detail.PrintName = "总金额";
                            }

                            if (iCBCPrinter.printDetails[0].PrintName.Equals("结账单"))
                            {
                                detail.PrintName = "应收总金额";
                            }

                            // ysCount_amt is printed as stored, with no fixed decimal format,
                            // unlike the discount, change and net receipt lines.
                            printTextList.Add(new PrintText
                            {
                                isCenter = false,
                                isBig = big,
                                text = string.Format("{0}:{1} \n", detail.PrintName, paramLst[0].details.Find(x => x.printData != null).printData.ysCount_amt)
                            });
                        }
                        break;
                    case "PaymentMethod":
                        if (detail.isPrint && paramLst[0].details.Exists(x => x.printData != null))//支付方式
                        {
                            printTextList.Add(new PrintText
                            {
                                isCenter = false,
                                isBig = big,
                                text = string.Format("{0}:{1} \n", detail.PrintName, paramLst[0].details.Find(x => x.printData != null).printData.pay_way)
                            });
                        }
                        break;
                    case "GiveChange":
                        if (detail.isPrint && paramLst[0].details.Exists(x => x.printData != null))//找零
                        {
                            // Change is printed as an absolute value with two decimals, so a
                            // stored -3.5 prints as "3.50".
                            printTextList.Add(new PrintText
                            {
                                isCenter = false,
                                isBig = big,
                                text = string.Format("{0}:{1} \n", detail.PrintName, Math.Abs(Convert.ToDecimal(paramLst[0].details.Find(x => x.printData != null).printData.zl_amt)).ToString("0.00"))
                            });
                        }
                        break;
                    case "NetReceipts":
                        if (detail.isPrint && paramLst[0].details.Exists(x => x.printData != null))//实收
                        {
                            // The paid amount is converted to decimal and fixed at two decimals.
                            printTextList.Add(new PrintText
                            {
                                isCenter = false,
                                isBig = big,
                                text = string.Format("{0}:{1} \n", detail.PrintName, Convert.ToDecimal(paramLst[0].details.Find(x => x.printData != null).printData.pay_amt).ToString("0.00"))
                            });
                        }
                        break;
                    case "CheckoutPerson":
                        if (detail.isPrint && paramLst[0].details.Exists(x => x.printData != null))//结账人
                        {
                            printTextList.Add(new PrintText
                            {
                                isCenter = false,
                                isBig = big,
                                text = string.Format("{0}:{1} \n", detail.PrintName, paramLst[0].details.Find(x => x.printData != null).printData.checkoutPerson)
                            });
                        }
                        break;
                    case "cbx1":
                        if (detail.isPrint && paramLst[0].details.Exists(x => x.printData != null))//自定义1
                        {
                            // The custom lines cbx1 to cbx6 print only the stored text, with no
                            // label from the template.
                            printTextList.Add(new PrintText
                            {
                                isCenter = false,
                                isBig = big,
                                text = string.Format("{0} \n", paramLst[0].details.Find(x => x.printData != null).printData.cbx1)
                            });
                        }
                        break;
                    case "cbx2":
                        if (detail.isPrint && paramLst[0].details.Exists(x => x.printData != null))//自定义2
                        {
                            printTextList.Add(new PrintText
                            {
                                isCenter = false,
                                isBig = big,
                                text = string.Format("{0} \n", paramLst[0].details.Find(x => x.printData != null).printData.cbx2)
                            });
                        }
                        break;
                    case "cbx3":
                        if (detail.isPrint && paramLst[0].details.Exists(x => x.printData != null))//自定义3
                        {
                            printTextList.Add(new PrintText
                            {
                                isCenter = false,
                                isBig = big,
                                text = string.Format("{0} \n", paramLst[0].details.Find(x => x.printData != null).printData.cbx3)
                            });
                        }
                        break;
                    case "cbx4":
                        if (detail.isPrint && paramLst[0].details.Exists(x => x.printData != null))//自定义4
                        {
                            printTextList.Add(new PrintText
                            {
                                isCenter = false,
                                isBig = big,
                                text = string.Format("{0} \n", paramLst[0].details.Find(x => x.printData != null).printData.cbx4)
                            });
                        }
                        break;
                    case "cbx5":
                        if (detail.isPrint && paramLst[0].details.Exists(x => x.printData != null))//自定义5
                        {
                            printTextList.Add(new PrintText
                            {
                                isCenter = false,
                                isBig = big,
                                text = string.Format("{0} \n", paramLst[0].details.Find(x => x.printData != null).printData.cbx5)
                            });
                        }
                        break;
                    case "cbx6":
                        if (detail.isPrint && paramLst[0].details.Exists(x => x.printData != null))//自定义6
                        {
                            printTextList.Add(new PrintText
                            {
                                isCenter = false,
                                isBig = big,
                                text = string.Format("{0} \n", paramLst[0].details.Find(x => x.printData != null).printData.cbx6)
                            });
                        }
                        break;
                    case "Phone":
                        if (detail.isPrint && paramLst[0].details.Exists(x => x.printData != null))//手机号
                        {
                            printTextList.Add(new PrintText
                            {
                                isCenter = false,
                                isBig = big,
                                text = string.Format("{0}:{1} \n", detail.PrintName, paramLst[0].details.Find(x => x.printData != null).printData.Phone)
                            });
                        }
                        break;
                    case "brandNum":
                        if (detail.isPrint)
                        {
                            // brandNum was built from the order header before the loop, so this
                            // line prints even when no detail carries printData. It shows an empty
                            // value when the header was not found.
                            printTextList.Add(new PrintText
                            {
                                isCenter = false,
                                isBig = big,
                                text = string.Format("{0}:{1} \n", detail.PrintName, brandNum)
                            });
                        }
                        break;
                    case "Sheet_no":
                        if (detail.isPrint && paramLst[0].details.Exists(x => x.printData != null))//单号
                        {
                            printTextList.Add(new PrintText
                            {
                                isCenter = false,
                                isBig = big,
                                text = string.Format("{0}:{1} \n", detail.PrintName, paramLst[0].details.Find(x => x.printData != null).printData.sheet_no)
                            });
                        }
                        // The tablet number is read whether or not the Sheet_no line itself is
                        // printed, so the extra line can appear even when the template hides the
                        // order number.
                        string pai_no = paramLst[0].details.Exists(x => x.printData != null) ? paramLst[0].details.Find(x => x.printData != null).printData.tablet_no : null;
                        // The tablet number line is added only when the system trade is 洗浴 and
                        // tablet_no is non-empty.
                        if (SysParam.Trade== PosTrade.洗浴 && !string.IsNullOrEmpty( pai_no))
                        {
                            printTextList.Add(new PrintText
                            {
                                isCenter = false,
                                isBig = big,
                                text = string.Format("{0}:{1} \n", "牌号",pai_no)
                            });
                        }
                        break;
                    case "sheet":
                        if (detail.isPrint)//单据编号
                        {
                            printTextList.Add(new PrintText
                            {
                                isCenter = false,
                                isBig = big,
                                text = string.Format("{0}:{1} \n", detail.PrintName, paramLst[0].sheet_no)
                            });
                        }
                        break;
                    case "flow":
                        if (detail.isPrint)//流水号
                        {
                            // The serial number is the last flowLength characters of sheet_no. For
                            // example, "2024000000001234" with a length of 4 gives "1234". A sheet
                            // number of that length or shorter is printed whole.
                            flow = paramLst[0].sheet_no.Length > flowLength ? paramLst[0].sheet_no.Substring(paramLst[0].sheet_no.Length - flowLength, flowLength) : paramLst[0].sheet_no;
                            printTextList.Add(new PrintText
                            {
                                isCenter = false,
                                isBig = big,
                                text = string.Format("{0}:{1} \n", detail.PrintName, flow)
                            });
                        }
                        break;
                    case "Sect":
                        if (detail.isPrint && paramLst[0].details.Exists(x => x.printData != null))//就餐区域
                        {
                            // This tag reads the area name from the first printData. The lowercase
                            // "sect" tag below reads it from paramLst[0] instead.
                            printTextList.Add(new PrintText
                            {
                                isCenter = false,
                                isBig = big,
                                text = string.Format("{0}:{1} \n", detail.PrintName, paramLst[0].details.Find(x => x.printData != null).printData.sect_name)
                            });
                        }
                        break;
                    case "sect":
                        if (detail.isPrint)//区域
                        {
                            printTextList.Add(new PrintText
                            {
                                isCenter = false,
                                isBig = big,
                                text = string.Format("{0}:{1} \n", detail.PrintName, paramLst[0].sect_name)
                            });
                        }
                        break;
                    case "server":
                        if (detail.isPrint)//服务员
                        {
                            printTextList.Add(new PrintText
                            {
                                isCenter = false,
                                isBig = big,
                                text = string.Format("{0}:{1} \n", detail.PrintName, paramLst[0].service_man)
                            });
                        }
                        break;
                    case "operdate":
                        if (detail.isPrint)//下单时间
                        {
                            // operDate already carries a newline here, so with the format's own
                            // "\n" this line is followed by a blank line.
                            printTextList.Add(new PrintText
                            {
                                isCenter = false,
                                isBig = big,
                                text = string.Format("{0}:{1} \n", detail.PrintName, operDate + "\n")
                            });
                        }
                        break;
                    case "ordermark":
                        if (detail.isPrint)//备注
                        {
                            printTextList.Add(new PrintText
                            {
                                isCenter = false,
                                isBig = big,
                                text = string.Format("{0}:{1} \n", detail.PrintName, memo)
                            });
                        }
                        break;
                    case "separateTop":
                        if (detail.isPrint)//分割线小
                        {
                            // The small separators draw '-' across the full temp_len. The
                            // capitalised SeparateTop and SeparateEnd tags draw '=' instead.
                            printTextList.Add(new PrintText("".PadLeft(temp_len, '-') + "\n"));
                        }
                        break;
                    #endregion
                    case "num":
                        // The num tag lays out a second item table from the unit, pri, content,
                        // taste and returntxt details. The num detail itself is not in the list
                        // passed to GetLptPrint.
                        List<PosPrintDetail> allDetails = iCBCPrinter.printDetails.FindAll(x => x.PrintTag == "unit" || x.PrintTag == "pri" || x.PrintTag == "content" || x.PrintTag == "taste" || x.PrintTag == "returntxt");

                        GetLptPrint(paramLst[0].details, allDetails, ref printTextList);
                        break;
                    case "separateEnd":
                        if (detail.isPrint)//分割线小
                        {
                            printTextList.Add(new PrintText("".PadLeft(temp_len, '-') + "\n"));
                        }
                        break;
                    case "totalNum":
                        if (detail.isPrint)//总数量
                        {
                            // totalNum prints whatever value the member holds when this tag is
                            // reached, so in the template it has to come after the tag that builds
                            // the item rows.
                            printTextList.Add(new PrintText
                            {
                                isCenter = false,
                                isBig = big,
                                text = string.Format("总数量:{0} \n", totalNum)
                            });
                        }

                        break;

                    case "totalPri":
                        if (detail.isPrint)//总金额
                        {
                            // totalPri has the same ordering rule as totalNum. It is printed
                            // without a fixed decimal format.
                            printTextList.Add(new PrintText
                            {
                                isCenter = false,
                                isBig = big,
                                text = string.Format("总金额:{0} \n", totalPri)
                            });
                        }
                        break;
                    case "date":
                        if (detail.isPrint)//日期
                        {
                            // The print time is the current clock time at build time, not the
                            // order or settle time.
                            printTextList.Add(new PrintText
                            {
                                isCenter = false,
                                isBig = big,
                                text = "打印时间:" + DateTimeEx.GetNowLongDate + "\n"
                            });
                        }
                        break;

                    case "SeparateTop":
                        if (detail.isPrint)//分割线大
                        {
                            printTextList.Add(new PrintText("".PadLeft(temp_len, '=') + "\n"));
                        }
                        break;
                    case "SeparateEnd":
                        if (detail.isPrint)//分割线大
                        {
                            printTextList.Add(new PrintText("".PadLeft(temp_len, '=') + "\n"));
                        }
                        break;
                }
            }
            // PrintLine extra blank lines are appended to feed the paper past the cutter. A value
            // of zero or less adds none.
            for (int i = 0; i < PosConfig.PosInstance.PrintSetup.PrintLine; i++)
            {
                printTextList.Add(new PrintText("\n"));
            }

            // A copy count of zero or less is changed to 1 in the shared configuration itself, so
            // the new value stays for later print jobs.
            if (PosConfig.PosInstance.PrintSetup.PrintNum <= 0)
                PosConfig.PosInstance.PrintSetup.PrintNum = 1;
            // Each copy sends the same finished list and width to Printer.Print, and errMsg is
            // passed by reference to every call.
            for (int i1 = 0; i1 < PosConfig.PosInstance.PrintSetup.PrintNum; i1++)
                Printer.Print(printTextList, null, ref errMsg, null, null, null, temp_len, null, false, 4, false);
        }
        #endregion
    }



}
