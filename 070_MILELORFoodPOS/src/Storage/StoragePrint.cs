/*
 * Builds the line list for receipts when stored items are deposited or withdrawn, and sends it to
 * one of three print paths chosen by the configured print type. Each receipt has a header with
 * operator, terminal, branch, time and member, then item rows grouped by branch_jg in the order
 * the branches first appear, then a signature line. Rows are numbered continuously across groups.
 * Quantities under 10 get a leading space so that one- and two-digit values line up. Any exception
 * is logged and not rethrown.
 */
using MILELOR.Food.Model;
using MILELOR.Food.Model.Storage;
using MILELOR.Food.POS.BLL;
using MILELOR.Food.POS.Device;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MILELOR.Food.POS.Storage
{
    public static class StoragePrint
    {
        /// <summary>
        /// Passed as the last argument to Device.Printer.Print only on the Printer_Mode path; the
        /// other paths do not use it.
        /// </summary>
        private static int temp_len = 32;

        /// <summary>
        /// 存货
        /// </summary>
        public static void StorePrinter(pos_storage_detail storageDetail, List<StorageModel> LstModel, PosSaleParam PosSale, vip_infoParam vipParam,bool IsIpPort = false)
        {
            try
            {
                //是否大写
                bool IsBig = false;
                //返回的信息
                string remsg = string.Empty;

                List<PrintText> printLst = new List<PrintText>();
                //标题
                printLst.Add(new PrintText() { text = "存货凭证", isCenter = true, isBig = true });

                // KOT_TwoMode adds a blank line after the title; other modes go straight to the
                // operator line.
                if (PosConfig.PosInstance.PrintSetup.PrintType.Equals(PrintMode.KOT_TwoMode))
                {
                    printLst.Add(new PrintText() { text = "", isCenter = true, isBig = IsBig });
                }

                //工号
                printLst.Add(new PrintText() { text = "操作工号：" +
                                                            SysParam.operId +
                                                        "  " + "机号：" + SysParam.Jh, isCenter = false, isBig = IsBig });
                //门店
                printLst.Add(new PrintText() { text = "存货门店：" + SysParam.branch_name, isCenter = false, isBig = IsBig });
                //时间

                string saleTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

                printLst.Add(new PrintText() { text = "存货时间：" + saleTime, isCenter = false, isBig = IsBig });

                // The member number comes from the sale parameter's master record, whereas the
                // withdrawal receipt takes it from storageDetail.
                printLst.Add(new PrintText() { text = "会员编号：" + PosSale.master.vip_no, isCenter = false, isBig = IsBig });

                string name = (vipParam != null && vipParam.vip_name != null) ? vipParam?.vip_name : " ";
                printLst.Add(new PrintText() { text = "会员名称：" + name, isCenter = false, isBig = IsBig });

                printLst.Add(new PrintText() { text = "-------------------------------", isCenter = false, isBig = IsBig });
                printLst.Add(new PrintText() { text = " 品名", isCenter = false, isBig = IsBig });
                printLst.Add(new PrintText() { text = "     可取量  本次存量  总存量", isCenter = false, isBig = IsBig });
                printLst.Add(new PrintText() { text = "-------------------------------", isCenter = false, isBig = IsBig });

                // Item rows print only when both the deposited detail list and the model list are
                // non-empty. Otherwise the header dividers are followed directly by the closing
                // divider.
                if (storageDetail.ListStorage != null && storageDetail.ListStorage.Count > 0)
                {
                    if (LstModel != null && LstModel.Count > 0)
                    {
                        // index is not reset per branch, so items numbered 1–2 under the first
                        // branch continue at 3 under the next.
                        int index = 1;

                        // Yields the distinct branch_jg keys in first-appearance order. FindAll
                        // then pulls each branch's items in their original list order, and the
                        // branch header shows the first item's branch_name.
                        var LstModels = LstModel
                            .GroupBy(G => new { G.branch_jg })
                            .Select(b => new { b.Key });

                        foreach (var dr in LstModels)
                        {
                            List<StorageModel> tempLstModels = LstModel.FindAll(x => x.branch_jg == Convert.ToString(dr.Key.branch_jg));

                            if (tempLstModels != null && tempLstModels.Count > 0)
                            {
                                printLst.Add(new PrintText() { text = " 【" + tempLstModels[0].branch_name + "】", isCenter = false, isBig = IsBig });

                                foreach (var pModel in tempLstModels)
                                {
                                    // Matches the deposited line on both item_id and branch_jg. A
                                    // hit with item_id > 0 prints its qty as this deposit;
                                    // otherwise the else branch prints 0 for this deposit.
                                    pos_storage_detail storageTempDetail = storageDetail.ListStorage.Find(x => x.item_id == pModel.item_id
                                                                                                                                     && x.branch_jg == pModel.branch_jg);
                                    if (storageTempDetail != null && storageTempDetail.item_id > 0)
                                    {
                                        printLst.Add(new PrintText() { text = " " + index.ToString() + "." + pModel.item_name, isCenter = false, isBig = IsBig });

                                        // A value of 7 gets a leading space while 12 does not,
                                        // which keeps columns aligned for values up to two digits.
                                        // Wider values push the rest of the row right.
                                        string strsurplus_qty = pModel.surplus_qty > 9 ? pModel.surplus_qty.ToStringEx() : " " + pModel.surplus_qty.ToStringEx();
                                        string strqty = storageTempDetail.qty > 9 ? storageTempDetail.qty.ToStringEx() : " " + storageTempDetail.qty.ToStringEx();
                                        string strallsurplus_qty = pModel.surplus_qty > 9 ? pModel.surplus_qty.ToStringEx() : " " + pModel.surplus_qty.ToStringEx();

                                        // Fixed runs of spaces place the three values under the
                                        // 可取量, 本次存量 and 总存量 headings. The first and third values
                                        // both come from pModel.surplus_qty.
                                        printLst.Add(new PrintText() { text = "        " + strsurplus_qty + "         " + strqty + "      " + strallsurplus_qty, isCenter = false, isBig = IsBig });
                                    }
                                    else
                                    {
                                        printLst.Add(new PrintText() { text = " " + index.ToString() + "." + pModel.item_name, isCenter = false, isBig = IsBig });

                                        string strsurplus_qty = pModel.surplus_qty > 9 ? pModel.surplus_qty.ToStringEx() : " " + pModel.surplus_qty.ToStringEx();
                                        string strqty = " " + 0.ToString();
                                        string strallsurplus_qty = pModel.surplus_qty > 9 ? pModel.surplus_qty.ToStringEx() : " " + pModel.surplus_qty.ToStringEx();

                                        printLst.Add(new PrintText() { text = "        " + strsurplus_qty + "         " + strqty + "      " + strallsurplus_qty, isCenter = false, isBig = IsBig });
                                     }

                                    index++;
                                }
                            }
                        }
                    }
                }

                printLst.Add(new PrintText() { text = "-------------------------------", isCenter = false, isBig = IsBig });
                printLst.Add(new PrintText() { text = "会员签名：", isCenter = false, isBig = IsBig });

                // Printer_Mode appends "\n" to every entry except the last two (the closing
                // divider and the signature line), then prints with temp_len. KOT_TwoMode hands
                // the list to BizPrint.RunIpPubPrint, and any other mode uses the short Print
                // overload. Each special path returns, so only one print happens.
                if (PosConfig.PosInstance.PrintSetup.PrintType.Equals(PrintMode.Printer_Mode))
                {
                    for (int i = 0; i < printLst.Count - 2; i++)
                    {
                        printLst[i].text += "\n";
                    }

                    Device.Printer.Print(printLst, null, ref remsg, null,null, null,StoragePrint.temp_len);

                    return;
                }

                if (PosConfig.PosInstance.PrintSetup.PrintType.Equals(PrintMode.KOT_TwoMode))
                {
                    BizPrint kotPrintBiz = new BizPrint();
                    kotPrintBiz.RunIpPubPrint(printLst);
                    return;
                }

                Device.Printer.Print(printLst, null, ref remsg);

            }
            catch (Exception ex)
            {
                // This catches failures such as a null storageDetail, PosSale or PosSale.master,
                // or a null print setup. Nothing is printed if the failure comes before a print
                // call.
                Log.WriteLog(typeof(StoragePrint), ex);
            }
        }


        /// <summary>
        /// 取货
        /// </summary>
        public static void TakePrinter(pos_storage_detail storageDetail, List<StorageModel> LstModel, vip_infoParam vipParam,bool IsIpPort = false)
        {
            try
            {
                //是否大写
                bool IsBig = false;
                //返回的信息
                string remsg = string.Empty;

                List<PrintText> printLst = new List<PrintText>();

                // Unlike the deposit receipt, the list starts with an empty, non-centered line
                // before the title.
                printLst.Add(new PrintText() { text = "", isCenter = false, isBig = false });
                //标题
                printLst.Add(new PrintText() { text = "取货凭证", isCenter = true, isBig = true });

                if (PosConfig.PosInstance.PrintSetup.PrintType.Equals(PrintMode.KOT_TwoMode))
                {
                    printLst.Add(new PrintText() { text = "", isCenter = true, isBig = IsBig });
                }

                //工号
                printLst.Add(new PrintText() { text = "操作工号：" + SysParam.operId + "  " + "机号：" + SysParam.Jh, isCenter = false, isBig = IsBig });
                //门店
                printLst.Add(new PrintText() { text = "取货门店：" + SysParam.branch_name, isCenter = false, isBig = IsBig });
                //时间

                string saleTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

                printLst.Add(new PrintText() { text = "取货时间：" + saleTime, isCenter = false, isBig = IsBig });

                // Here storageDetail is read as a single line: its vip_no, item_id, branch_jg and
                // qty are used directly, and ListStorage is not consulted.
                printLst.Add(new PrintText() { text = "会员编号：" + storageDetail.vip_no, isCenter = false, isBig = IsBig });

                // A null vipParam or vip_name prints a single space, as on the deposit receipt.
                string name = (vipParam == null || vipParam.vip_name == null) ? " " : vipParam.vip_name;
                printLst.Add(new PrintText() { text = "会员名称：" + name, isCenter = false, isBig = IsBig });

                printLst.Add(new PrintText() { text = "-------------------------------", isCenter = false, isBig = IsBig });
                printLst.Add(new PrintText() { text = " 品名", isCenter = false, isBig = IsBig });
                printLst.Add(new PrintText() { text = "      可取量  本次取量  总存量", isCenter = false, isBig = IsBig });
                printLst.Add(new PrintText() { text = "-------------------------------", isCenter = false, isBig = IsBig });

                // Rows print whenever the model list is non-empty, without the detail-list check
                // that the deposit receipt makes.
                if (LstModel != null && LstModel.Count > 0)
                {
                    int index = 1;

                    var LstModels = LstModel
                             .GroupBy(G => new { G.branch_jg })
                             .Select(b => new { b.Key });

                    foreach (var dr in LstModels)
                    {
                        List<StorageModel> tempLstModels = LstModel.FindAll(x => x.branch_jg == Convert.ToString(dr.Key.branch_jg));

                        if (tempLstModels != null && tempLstModels.Count > 0)
                        {
                            printLst.Add(new PrintText() { text = " 【" + tempLstModels[0].branch_name + "】", isCenter = false, isBig = IsBig });

                            foreach (var pModel in tempLstModels)
                            {
                                printLst.Add(new PrintText() { text = " " + index.ToString() + "." + pModel.item_name, isCenter = false, isBig = IsBig });

                                // Only the model row that matches storageDetail's item_id and
                                // branch_jg shows a taken quantity; every other row shows 0.
                                decimal getqty = (storageDetail.item_id == pModel.item_id && storageDetail.branch_jg == pModel.branch_jg) ? storageDetail.qty : 0;

                                // The available column adds the taken quantity back onto
                                // surplus_qty. Example: surplus_qty 3 with getqty 2 prints 5, 2
                                // and 3, while a non-matching row with surplus_qty 4 prints 4, 0
                                // and 4.
                                decimal surplus_qty = pModel.surplus_qty + getqty;

                                string strsurplus_qty = surplus_qty > 9 ? surplus_qty.ToStringEx() : " " + surplus_qty.ToStringEx();
                                string strqty = getqty > 9 ? getqty.ToStringEx() : " " + getqty.ToStringEx();
                                string strallsurplus_qty = pModel.surplus_qty > 9 ? pModel.surplus_qty.ToStringEx() : " " + pModel.surplus_qty.ToStringEx();

                                printLst.Add(new PrintText() { text = "        " + strsurplus_qty + "         " + strqty + "      " + strallsurplus_qty, isCenter = false, isBig = IsBig });

                                index++;
                            }
                        }
                    }
                }

                printLst.Add(new PrintText() { text = "-------------------------------", isCenter = false, isBig = IsBig });
                printLst.Add(new PrintText() { text = "会员签名：", isCenter = false, isBig = IsBig });

                // Same three-way dispatch as the deposit receipt: in Printer_Mode, newlines go on
                // all entries but the last two; KOT_TwoMode goes to BizPrint; any other mode uses
                // the short Print overload.
                if (PosConfig.PosInstance.PrintSetup.PrintType.Equals(PrintMode.Printer_Mode))
                {
                    for (int i = 0; i < printLst.Count - 2; i++)
                    {
                        printLst[i].text += "\n";
                    }

                    Device.Printer.Print(printLst, null, ref remsg, null, null, null, StoragePrint.temp_len);
                    return;
                }

                if (PosConfig.PosInstance.PrintSetup.PrintType.Equals(PrintMode.KOT_TwoMode))
                {
                    BizPrint kotPrintBiz = new BizPrint();
                    kotPrintBiz.RunIpPubPrint(printLst);
                    return;
                }

                Device.Printer.Print(printLst, null, ref remsg);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(StoragePrint), ex);
            }
        }

        /// <summary>
        /// Splits str into consecutive chunks of num characters, adding one non-centered,
        /// normal-size PrintText per chunk.
        /// </summary>
        private static void LiteralCalculation(List<PrintText> printLst, string str, int num) 
        {
            if (printLst != null && !string.IsNullOrEmpty(str))
            {
                // The chunk count is ceil(length / num), and the last chunk takes whatever
                // remains. Example: length 10 with num 4 gives 2.5, rounded up to 3 chunks of 4, 4
                // and 2 characters. A null list or empty string adds nothing, and a num of 0
                // throws DivideByZeroException from the decimal division.
                for (int i = 0; (decimal)i < Math.Ceiling((decimal)str.Length / Convert.ToDecimal(num)); i++)
                {
                    if ((decimal)(i + 1) == Math.Ceiling((decimal)str.Length / Convert.ToDecimal(num)))
                    {
                        printLst.Add(new PrintText() { text = str.Substring(i * num, str.Length - i * num), isCenter = false, isBig = false });
                    }
                    else
                    {
                        printLst.Add(new PrintText() { text = str.Substring(i * num, num), isCenter = false, isBig = false });
                    }
                }
            }
        }
    }
}
