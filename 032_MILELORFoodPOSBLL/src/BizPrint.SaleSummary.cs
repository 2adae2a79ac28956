/*
 * Prints a sales summary slip and merges the rows of an order. PrintSaleSummary builds a list of
 * PrintText entries, sends it to the printer route set in PosConfig, then logs any exception and
 * rethrows it. The list holds a header, column titles, one or two lines per report row, a computed
 * total line and two feed entries. MergeDetailAndTaste works on a copy of the order. It folds
 * identical dish rows and their set-meal components into single rows with summed quantities and
 * amounts, points each taste at the merged row's sort number, and places rows without a positive
 * amount last.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MILELOR.Food.Model;
using MILELOR.Food.POS.Device;
using MILELOR.Utility;

namespace MILELOR.Food.POS.BLL
{
    public partial class BizPrint
    {
        /// <summary>
        /// These helper objects are built whenever a BizPrint is constructed, including the extra
        /// instance that the shared-network route creates for each print job.
        /// </summary>
        BillOfAccountsModel bofModel = new BillOfAccountsModel();
        BizSale bizSale = new BizSale();
        MILELOR.Food.POS.Device.ThreadPrint.PrintThread printThread = new MILELOR.Food.POS.Device.ThreadPrint.PrintThread();
        MILELOR.Food.POS.Device.ThreadPrint.BizOrderManage bizOrder = new MILELOR.Food.POS.Device.ThreadPrint.BizOrderManage();
        MILELOR.Food.POS.Device.ThreadPrint.BizCommand comm = new MILELOR.Food.POS.Device.ThreadPrint.BizCommand();
        /// <summary>
        /// Width passed to Printer.Print on the Network route; it matches the 32 dashes of the
        /// separator lines.
        /// </summary>
        int temp_len = 32;

        /// <summary>
        /// MergeDetailAndTaste declares its own local ZC_qty, which hides this field inside that
        /// method.
        /// </summary>
        decimal ZC_qty = 0;
        decimal totalNum = 0;
        decimal totalPri = 0;
        decimal totalOrg = 0;

        /// <summary>
        /// 打印日结单或营业结账单
        /// </summary>
        public void PrintSaleSummary(MILELOR.Food.Model.SimpleSaleReport.ReportSaleSummary ReportSale, Boolean isDay = true)
        {
            // Any failure, including a false return from Printer.Print, is logged in the catch
            // below and rethrown with its stack trace, so callers still see it.
            try
            {
                #region 变量初始化
                string space = " ";
                string sErrorMsg = string.Empty;//错误提示
                List<PrintText> printList = new List<PrintText>();
                #endregion

                #region 标题
                printList.Add(new PrintText() { isCenter = true, isBig = true, text = SysParam.branch_name });
                if (isDay)
                {
                    printList.Add(new PrintText() { isCenter = true, isBig = true, text = "销售汇总" });
                    printList.Add(new PrintText() { isBig = false, isCenter = false, text = "销售时间：" + ReportSale.StartTime.ToString("yyyy-MM-dd") });
                    // PadLeft pads to a total width, so " ".PadLeft(6, ' ') gives six spaces, not
                    // seven. The same applies to every space.PadLeft(n) in this method.
                    printList.Add(new PrintText() { isBig = false, isCenter = false, text = space.PadLeft(6, ' ') + "至：" + ReportSale.EndTime.ToString("yyyy-MM-dd") });
                }
                else
                {
                    printList.Add(new PrintText() { isCenter = true, isBig = true, text = "营业汇总" });
                    printList.Add(new PrintText() { isBig = false, isCenter = false, text = "销售时间：" + ReportSale.StartTime.ToString("yyyy-MM-dd HH:mm:ss") });
                    printList.Add(new PrintText() { isBig = false, isCenter = false, text = space.PadLeft(6, ' ') + "至：" + ReportSale.EndTime.ToString("yyyy-MM-dd HH:mm:ss") });
                }
                #region 制单人，制单日期
                if (!isDay)
                {
                    printList.Add(new PrintText() { isBig = false, isCenter = false, text = "制单人：" + SysParam.operName });
                    printList.Add(new PrintText() { isBig = false, isCenter = false, text = "制单日期：" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") });
                }
                #endregion
                #endregion

                #region 详细
                int reportLen;
                int valueLen;
                if (isDay)
                {
                    // Each filter line appears only when its value is not null, empty or blank, so
                    // an unfiltered report prints none of them.
                    if (!string.IsNullOrWhiteSpace(ReportSale.StatisticsName))
                    {
                        printList.Add(new PrintText() { isBig = false, isCenter = false, text = "统计方式：" + ReportSale.StatisticsName });
                    }
                    if (!string.IsNullOrWhiteSpace(ReportSale.MainClass))
                    {
                        printList.Add(new PrintText() { isBig = false, isCenter = false, text = space.PadLeft(4, ' ') + "大类：" + ReportSale.MainClass });
                    }
                    if (!string.IsNullOrWhiteSpace(ReportSale.SmallClass))
                    {
                        printList.Add(new PrintText() { isBig = false, isCenter = false, text = space.PadLeft(4, ' ') + "小类：" + ReportSale.SmallClass });
                    }

                    // Header for the day layout. The detail and total lines below use fixed
                    // PadRight widths to sit under these titles.
                    string strTitle = "品名" + space.PadLeft(3, ' ') + "数量" + space.PadLeft(3, ' ') + "金额" + space.PadLeft(3, ' ') + "加价" + space.PadLeft(1, ' ') + "大类";
                    printList.Add(new PrintText() { isBig = false, isCenter = false, text = strTitle });
                }
                else
                {
                    string strTitle = "项目" + space.PadLeft(12, ' ') + "数量" + space.PadLeft(6, ' ') + "金额";
                    printList.Add(new PrintText() { isBig = false, isCenter = false, text = strTitle });
                }
                printList.Add(new PrintText() { isBig = false, isCenter = false, text = "--------------------------------" });

                // reportLen is the measured width of the item-name column: the header text up to
                // where "数量" starts. valueLen first covers the header up to "金额".
                reportLen = Print.GetSubString("项目" + space.PadLeft(12, ' '));
                valueLen = Print.GetSubString("项目" + space.PadLeft(12, ' ') + "数量" + space.PadLeft(6, ' '));
                // A null or empty detail list prints only the header, the separators and a zero
                // total line.
                if (ReportSale.LstReportSaleDetail != null && ReportSale.LstReportSaleDetail.Count > 0)
                {
                    // Len is two less than the name column, so a name fills the column only if it
                    // leaves at least that margin. Longer names get a line of their own.
                    int Len = reportLen - 2;
                    // After this, valueLen is the width of the quantity part of the header ("数量"
                    // plus its six spaces), and it is used as the amount field width.
                    valueLen = valueLen - reportLen;
                    foreach (var detail in ReportSale.LstReportSaleDetail)
                    {
                        // Rows named "合计" are skipped here and excluded from the sums below,
                        // because the total line is recomputed from the other rows.
                        if (detail.item_name == "合计")
                        {
                            continue;
                        }
                        string str = "";
                        if (isDay)
                        {
                            printList.Add(new PrintText() { isBig = false, isCenter = false, text = detail.item_name });

                            // PadRight only pads and never truncates. A quantity longer than 4
                            // characters or an amount longer than 6 therefore pushes the later
                            // columns to the right.
                            str = space.PadLeft(6, ' ') + Convert.ToString(detail.sub_qty).PadRight(4, ' ');
                            str += space.PadLeft(2, ' ') + Convert.ToString(detail.real_amt).PadRight(6, ' ');
                            str += space.PadLeft(2, ' ') + Convert.ToString(detail.add_amt).PadRight(3, ' ');
                            str += detail.cls_name;
                        }
                        else
                        {
                            // In the non-day layout a name that fits is padded to reportLen and
                            // followed by both numbers on the same line. A longer name prints
                            // alone, and its numbers go on the next line after reportLen spaces.
                            int lenName = Print.GetSubString(detail.item_name);
                            if (lenName > Len)
                            {
                                printList.Add(new PrintText() { isBig = false, isCenter = false, text = detail.item_name });

                                string real_amt = Print.GetPrintText(Utils.ToStringAmtEx(Convert.ToString(detail.real_amt)), "Right", valueLen);
                                // The quantity column is 6 bytes narrower here, as in the other
                                // branch, because both lines begin with reportLen bytes.
                                string sub_qty = Print.GetPrintText(Utils.ToStringAmtEx(Convert.ToString(detail.sub_qty)), "Right", valueLen - 6);

                                str = space.PadRight(reportLen, ' ') + sub_qty + real_amt;
                            }
                            else
                            {
                                string real_amt = Print.GetPrintText(Utils.ToStringAmtEx(Convert.ToString(detail.real_amt)), "Right", valueLen);
                                string sub_qty = Print.GetPrintText(Utils.ToStringAmtEx(Convert.ToString(detail.sub_qty)), "Right", valueLen - 6);

                                // Print.PaddingTail pads the name to the column width, so the
                                // right-aligned quantity and amount start at the same place as in
                                // the long-name branch.
                                str = Print.PaddingTail(detail.item_name, reportLen) + sub_qty + real_amt;
                            }
                        }
                        printList.Add(new PrintText() { isBig = false, isCenter = false, text = str });
                    }
                }

                printList.Add(new PrintText() { isBig = false, isCenter = false, text = "--------------------------------" });
                decimal total_qty = 0;
                decimal total_amt = 0;
                decimal total_addAmt = 0;
                if (ReportSale.LstReportSaleDetail != null && ReportSale.LstReportSaleDetail.Count > 0)
                {
                    // The quantity total counts only rows whose IsDetailcs is "0", while both
                    // amount totals add every non-total row. For example, rows with quantities 1
                    // (IsDetailcs "0") and 2 (IsDetailcs "1") give total_qty 1 but sum the amounts
                    // of both rows.
                    total_qty = Convert.ToDecimal(ReportSale.LstReportSaleDetail.Where(p => p.item_name != "合计" && p.IsDetailcs == "0").Sum(x => x.sub_qty));
                    total_amt = Convert.ToDecimal(ReportSale.LstReportSaleDetail.Where(p => p.item_name != "合计").Sum(x => x.real_amt));
                    total_addAmt = Convert.ToDecimal(ReportSale.LstReportSaleDetail.Where(p => p.item_name != "合计").Sum(x => x.add_amt));
                }

                string str2 = "";
                if (isDay)
                {
                    // In the day total line the label takes the place of the 6-space indent used
                    // by the detail lines, and the add_amt column is padded to 6 here instead of
                    // 3.
                    str2 = "合计：" + Convert.ToString(total_qty).PadRight(4, ' ');
                    str2 += space.PadLeft(2, ' ') + Convert.ToString(total_amt).PadRight(6, ' ');
                    str2 += space.PadLeft(2, ' ') + Convert.ToString(total_addAmt).PadRight(6, ' ');
                }
                else
                {
                    // Non-day totals go through Utils.ToStringAmtEx like the detail numbers, but
                    // are left-padded fields after the name column instead of right-aligned ones.
                    str2 = Print.PaddingTail("合计：", reportLen) + space.PadLeft(2, ' ') + Utils.ToStringAmtEx(Convert.ToString(total_qty)).PadRight(4, ' ');
                    str2 += space.PadLeft(2, ' ') + Utils.ToStringAmtEx(Convert.ToString(total_amt)).PadRight(6, ' ');
                }
                printList.Add(new PrintText() { isBig = false, isCenter = false, text = str2 });
                #endregion

                #region 打印
                // Two trailing "\n" entries feed paper after the last line. The Network branch
                // relies on them being the final two entries.
                for (int i = 0; i < 2; i++)
                {
                    printList.Add(new PrintText() { text = "\n" });
                }

                // The route comes from PosConfig: Network prints synchronously with the
                // 32-character width, Network_Pub hands the list to a background thread, and any
                // other mode prints synchronously without a width.
                if (PosConfig.PosInstance.PrintSetup.PrintType.Equals(PrintMode.Network))
                {
                    // On the Network route every entry except the two feed entries gets its own
                    // "\n" appended, so each entry ends its line. The entries in printList are
                    // changed in place.
                    for (int i = 0; i < printList.Count - 2; i++)
                    {
                        printList[i].text += "\n";
                    }
                    if (!Printer.Print(printList, null, ref sErrorMsg, null, null, null, temp_len)) throw new Exception(sErrorMsg);
                }
                else if (PosConfig.PosInstance.PrintSetup.PrintType.Equals(PrintMode.Network_Pub))
                {
                    // RunIpPubPrint runs on a fresh BizPrint with printList as its thread
                    // argument. This method returns at once, so an exception on that thread is not
                    // caught or logged by the catch here. IsBackground means the thread does not
                    // keep the process alive.
                    System.Threading.Thread thread = new System.Threading.Thread(new BizPrint().RunIpPubPrint);
                    thread.IsBackground = true;
                    thread.Start(printList);
                }
                else
                {
                    if (!Printer.Print(printList, null, ref sErrorMsg)) throw new Exception(sErrorMsg);
                }
                #endregion
            }
            catch (Exception ex)
            {
                // Logged under the BizSale type, then rethrown unchanged with throw, which keeps
                // the original stack trace.
                Log.WriteLog(typeof(BizSale), ex);
                throw;
            }
        }

        private int GetStrLength(string str)
        {
            // Counts bytes in Encoding.Default rather than characters. The result therefore
            // depends on the platform's default encoding: under a double-byte code page each
            // Chinese character counts as two.
            int length = Encoding.Default.GetBytes(str).Length;
            return length;
        }

        /// <summary>
        /// 将明细后面的做法打印成独立的行
        /// </summary>
        /// <param name="PosSale">订单信息</param>
        /// <returns>订单信息</returns>
        public PosSaleParam MergeDetailAndTaste(PosSaleParam PosSale)
        {

            // Without detail rows the original PosSale is returned as is. Otherwise the details
            // are grouped by sheet_no, item_id, real_prc, sell_way, xl_flag and is_itemcs, and a
            // copy made by Utils.CopyValue is rebuilt and returned. GroupBy yields keys in order
            // of first appearance, so merged rows keep the order of each dish's first row.
            if (PosSale.details != null && PosSale.details.Count > 0)
            {
                PosSaleParam tmp = Utils.CopyValue<PosSaleParam, PosSaleParam>(PosSale);

                //合并相同的菜品
                var aggv =
                    tmp.details.GroupBy(
                        G => new { G.sheet_no, G.item_id, G.real_prc, G.sell_way, G.xl_flag, G.is_itemcs })
                                .Select(b => new { b.Key });

                // Rows with a positive real_amt go to lstpos_detail. All others, returns and
                // zero-amount rows alike, go to lstpos_detailP and are appended after them.
                List<pos_detail> lstpos_detail = new List<pos_detail>();
                List<pos_detail> lstpos_detailP = new List<pos_detail>();

                // This collects the tastes of every merged dish and component, and it replaces
                // tmp.posTastes at the end.
                List<pos_detailtaste> lstpos_detailtaste = new List<pos_detailtaste>();

                //合并菜品
                foreach (var keys in aggv)
                {
                    // Each key is matched against all rows again, so lstD holds every row that
                    // shares the six key fields, and always at least the row the key came from.
                    List<pos_detail> lstD = tmp.details.FindAll(delegate(pos_detail dh)
                    {
                        return dh.sheet_no == keys.Key.sheet_no &&
                        dh.item_id == keys.Key.item_id
                        && dh.real_prc == keys.Key.real_prc &&
                        dh.sell_way == keys.Key.sell_way
                        && dh.xl_flag == keys.Key.xl_flag &&
                        dh.is_itemcs == keys.Key.is_itemcs;  //合并菜品条件
                    });
                    if (lstD != null && lstD.Count > 0)
                    {
                        //相同的就进行合并
                        decimal ZC_qty = Convert.ToDecimal(lstD.Sum(x => x.sub_qty));
                        pos_detail addItem = new pos_detail();
                        // The merged row copies the first row's fields, then takes the smallest
                        // sheet_sort and summed amounts. For example, rows with sheet_sort 3 and
                        // 5, qty 1 and 2 and real_amt 10 and 20 become one row with sheet_sort 3,
                        // qty 3 and real_amt 30.
                        addItem = Utils.CopyValue<pos_detail, pos_detail>(lstD[0]);
                        addItem.sheet_sort = lstD.Min(x => x.sheet_sort);
                        addItem.sub_qty = lstD.Sum(x => x.sub_qty);
                        addItem.org_amt = lstD.Sum(x => x.org_amt);
                        addItem.real_amt = Convert.ToDecimal(lstD.Sum(x => x.real_amt));

                        if (tmp.posTastes != null && tmp.posTastes.Count > 0) //存在做法
                        {
                            List<pos_detailtaste> lst = new List<pos_detailtaste>();
                            foreach (pos_detail pNext in lstD)  //菜品行
                            {
                                // A taste belongs to a dish row when softid, sheet_no and
                                // sheet_sort all match. Main_csqty records that row's quantity
                                // before merging. The taste objects are changed in place.
                                List<pos_detailtaste> listTaste = tmp.posTastes.FindAll(x => x.softid == pNext.softid && x.sheet_no == pNext.sheet_no
                                    && x.sheet_sort == pNext.sheet_sort);
                                if (listTaste != null && listTaste.Count > 0)
                                {
                                    foreach (pos_detailtaste Taste in listTaste)
                                    {
                                        Taste.taste_name = Taste.teste_txt;
                                        Taste.Main_csqty = Convert.ToDecimal(pNext.sub_qty);
                                    }
                                    lst.AddRange(listTaste);
                                }
                            }
                            // With IsMergeTaste, tastes of the same taste_no across the merged
                            // rows become one entry with summed Main_csqty. For example, taste T1
                            // on rows of qty 1 and 2 gives one T1 with Main_csqty 3.
                            if (tmp.IsMergeTaste && lst != null && lst.Count > 0)  //合并做法
                            {
                                var aggv1 = lst.GroupBy(T => new { T.taste_no })
                                               .Select(b => new { b.Key });
                                foreach (var iTaste in aggv1)
                                {
                                    List<pos_detailtaste> listTaste = lst.FindAll(delegate(pos_detailtaste dh)
                                                                    {
                                                                        return dh.taste_no == iTaste.Key.taste_no;
                                                                    });
                                    if (listTaste != null && listTaste.Count > 0)
                                    {
                                        //相同的就进行合并
                                        pos_detailtaste addtaste = new pos_detailtaste();
                                        addtaste = Utils.CopyValue<pos_detailtaste, pos_detailtaste>(listTaste[0]);
                                        // The merged taste points at the merged row's sheet_sort,
                                        // the group minimum, so it still links to the single row
                                        // that remains.
                                        addtaste.sheet_sort = addItem.sheet_sort;
                                        addtaste.taste_name = addtaste.teste_txt;
                                        addtaste.Main_csqty = listTaste.Sum(x => x.Main_csqty);
                                        lstpos_detailtaste.Add(addtaste);
                                    }
                                }
                            }
                            else   //做法不合并
                            {
                                // Without merging, every taste is kept but re-pointed at the
                                // merged row's sheet_sort, because the other rows' sort numbers no
                                // longer exist.
                                foreach (pos_detailtaste sum in lst)
                                {
                                    sum.taste_name = sum.teste_txt;
                                    sum.sheet_sort = addItem.sheet_sort;
                                }
                                lstpos_detailtaste.AddRange(lst);
                            }
                        }

                        List<pos_detailcs> lstposdetailcs = new List<pos_detailcs>();

                        //构建套餐对象
                        if (lstD[0].is_itemcs != "0")
                        {
                            // is_itemcs is part of the group key, so every row in lstD is a set
                            // meal when lstD[0] is one.
                            addItem.posDetails = new List<pos_detailcs>();
                            List<pos_detailcs> lstposdetailcsTemp = new List<pos_detailcs>();

                            foreach (pos_detail NEXT_D in lstD)
                            {
                                if (NEXT_D.posDetails != null && NEXT_D.posDetails.Count > 0)
                                {
                                    // Each component's sub_qty is overwritten with its parent
                                    // row's quantity before components of the merged rows are
                                    // combined.
                                    foreach (pos_detailcs DetailCs in NEXT_D.posDetails)
                                        DetailCs.sub_qty = Convert.ToDecimal(NEXT_D.sub_qty);
                                }

                                // Rows without a component list contribute no components.
                                if (NEXT_D.posDetails != null)
                                    lstposdetailcsTemp.AddRange(NEXT_D.posDetails);
                            }

                            if (lstposdetailcsTemp != null && lstposdetailcsTemp.Count > 0)
                            {

                                // Components are combined by sheet_no and child_id. Quantities are
                                // summed, and sheet_sort and child_sort take the minimum. For
                                // example, child C under parent rows of qty 1 and 2 becomes one
                                // component with sub_qty 3.
                                var aggvCS = lstposdetailcsTemp.GroupBy(G => new { G.sheet_no, G.child_id })
                                                               .Select(b => new { b.Key });

                                //合并套餐明细
                                foreach (var item in aggvCS)
                                {
                                    List<pos_detailcs> lstChilddetailCSTEMP = lstposdetailcsTemp.FindAll(Z =>
                                          Z.sheet_no == item.Key.sheet_no && Z.child_id == item.Key.child_id);

                                    if (lstChilddetailCSTEMP != null && lstChilddetailCSTEMP.Count > 0)
                                    {
                                        pos_detailcs addItemCS = new pos_detailcs();
                                        addItemCS = Utils.CopyValue<pos_detailcs, pos_detailcs>(lstChilddetailCSTEMP[0]);
                                        addItemCS.sub_qty = lstChilddetailCSTEMP.Sum(x => x.sub_qty);
                                        addItemCS.sheet_sort = lstChilddetailCSTEMP.Min(x => x.sheet_sort);
                                        addItemCS.child_sort = lstChilddetailCSTEMP.Min(x => x.child_sort);
                                        lstposdetailcs.Add(addItemCS);
                                        //套餐的做法
                                        if (tmp.posTastes != null && tmp.posTastes.Count > 0)
                                        {
                                            List<pos_detailtaste> lsdt = new List<pos_detailtaste>();
                                            foreach (pos_detailcs Detail in lstChilddetailCSTEMP)
                                            {
                                                // A component taste is matched by item_id against
                                                // child_id and by sheet_sort against the component's
                                                // child_sort, not the parent's sheet_sort.
                                                List<pos_detailtaste> listTaste = tmp.posTastes.FindAll(x => x.item_id == Detail.child_id
                                                                                && x.sheet_no == Detail.sheet_no && x.sheet_sort == Detail.child_sort);

                                                if (listTaste != null && listTaste.Count > 0)
                                                {
                                                    foreach (pos_detailtaste TasteCS in listTaste)
                                                    {
                                                        // Taste quantity is the parent quantity (now in
                                                        // sub_qty) times the component's cs_qty. For
                                                        // example, a parent qty of 2 with cs_qty 3 gives 6.
                                                        TasteCS.Main_csqty = Convert.ToDecimal(Detail.sub_qty) * Convert.ToDecimal(Detail.cs_qty);
                                                        TasteCS.sheet_sort = addItemCS.child_sort;
                                                    }
                                                    lsdt.AddRange(listTaste);
                                                }
                                            }

                                            // This uses the same taste_no merge as for dishes, but
                                            // sheet_sort takes the group minimum. All of these
                                            // tastes were already set to the merged child_sort
                                            // above.
                                            if (tmp.IsMergeTaste && lsdt != null && lsdt.Count > 0) //合并做法
                                            {
                                                var aggvCTST = lsdt.GroupBy(T => new { T.taste_no })
                                                                       .Select(b => new { b.Key });
                                                foreach (var iTaste in aggvCTST)
                                                {
                                                    List<pos_detailtaste> listTaste = lsdt.FindAll(delegate(pos_detailtaste dh)
                                                    {
                                                        return dh.taste_no == iTaste.Key.taste_no;
                                                    });
                                                    if (listTaste != null && listTaste.Count > 0)
                                                    {
                                                        //相同的就进行合并
                                                        pos_detailtaste addtaste = new pos_detailtaste();
                                                        addtaste = Utils.CopyValue<pos_detailtaste, pos_detailtaste>(listTaste[0]);
                                                        addtaste.sheet_sort = listTaste.Min(x => x.sheet_sort);
                                                        addtaste.taste_name = addtaste.teste_txt;
                                                        addtaste.Main_csqty = listTaste.Sum(x => x.Main_csqty);
                                                        lstpos_detailtaste.Add(addtaste);
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // Unmerged component tastes keep the sheet_sort
                                                // assigned above and only get taste_name filled from
                                                // teste_txt.
                                                foreach (pos_detailtaste sum in lsdt)
                                                    sum.taste_name = sum.teste_txt;
                                                lstpos_detailtaste.AddRange(lsdt);
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // Non-set rows end up with an empty component list. Set rows get the
                        // combined components built above.
                        addItem.posDetails = lstposdetailcs;
                        // The test is strictly greater than zero, so a row summing to exactly 0 is
                        // treated like a return and placed at the end.
                        if (addItem.real_amt > 0)//正常的商品
                        {
                            lstpos_detail.Add(addItem);
                        }
                        else //退菜
                        {
                            lstpos_detailP.Add(addItem);
                        }

                    }
                }

                // Returns and zero-amount rows follow the normal rows, so they print after them.
                lstpos_detail.AddRange(lstpos_detailP);
                if (lstpos_detail != null && lstpos_detail.Count > 0)
                {
                    // Details and tastes are replaced together so the tastes' sheet_sort values
                    // match the merged rows' sort numbers.
                    tmp.details = lstpos_detail;
                    tmp.posTastes = lstpos_detailtaste;
                }
                return tmp;
            }
            else
                return PosSale;
        }
    }
}
