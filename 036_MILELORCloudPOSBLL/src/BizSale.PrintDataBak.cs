/*
 * Builds a sales receipt from a sale's master record, its item rows, its payment rows and its
 * member data, then sends it to the receipt printer. Almost every line and label is switched or
 * renamed by the SysPara print settings. Heading lines go into sbTableSplitBar and the body into
 * strContent. The body is filled in a fixed order: operator and sheet lines, column header, item
 * rows, exchange rows, payment summary, pending-order totals, times, member data, order notes and
 * footer. Both buffers reach Printer.Print once per configured copy, together with the logo image
 * and an invoice QR image. Any exception is logged and returned as false with errMsg set.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using MILELOR.Cloud.POS.DAL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.Transfer;
using MILELOR.Utility;
using System.Drawing;
using MILELOR.Cloud.POS.Pay;
using Newtonsoft.Json;
using MILELOR.Cloud.POS.Device;
using MILELOR.Pay;
using System.Drawing.Imaging;
using MILELOR.Cloud.POS.ControlEx;
using static MILELOR.Utility.PrinterHelper;
using MILELOR.Cloud.POS.ResourcesEx;

namespace MILELOR.Cloud.POS.BLL
{
    // MARK: - 销售BLL

    /// <summary>
    /// 销售BLL
    /// </summary>
    public partial class BizSale
    {
        /// <summary>打印销售小票</summary>
        /// <param name="master">主档</param>
        /// <param name="details">明细档</param>
        /// <param name="pays">支付明细档</param>
        /// <param name="img">图片</param>
        public bool PrintDataBak(pos_master master, List<pos_detail> details, List<pos_pay> pays, vip_infoResult vipInfo, Image img,
            List<pos_detailtaste> detailTastes, ref string errMsg, PrintType printType = PrintType.Normal,
            List<pos_detail> posDeailDest = null, app_vipaddr vipAddr = null,
            List<pos_detail> cDetails = null, decimal cTotalAmt = 0, bool isPendingOrder = false,
            string invoinceQrCode = "", decimal chaodou_integral = 0,
            List<vip_infoResult> payVipInfos = null)
        {
            // Clothing-trade stores whose print model index is 5 hand the whole job to
            // PrintDataClothingFixStyle and return its result at once. posDeailDest,
            // chaodou_integral and payVipInfos are not passed to that call, so none of the
            // sections below run for that layout.
            if (SysPara.Trade == PosTrade.WaMart && SysPara.Instance.setupPrintSet.SelModelIndex == 5)
            {
                // The call receives errMsg by ref, so a failure message from the fixed-style
                // printer reaches the caller unchanged.
                return PrintDataClothingFixStyle(master, details, pays, vipInfo, img, detailTastes, ref errMsg, printType, vipAddr, cDetails, cTotalAmt, isPendingOrder, invoinceQrCode);
            }

            // strContent collects the receipt body, from the operator line to the footer.
            // sbTableSplitBar, declared below, collects the heading. The two are passed to
            // Printer.Print as separate arguments, so a line must be appended to the buffer for
            // the part of the receipt where it should appear.
            var strContent = new StringBuilder();
            // sRowCount is the printed row number, starting at 1. It is shared by every item loop
            // and by the exchange loop, so numbering carries on across sections. Several width
            // tweaks test sRowCount == 1 so that they act only while the first numbered row is
            // being written.
            var sRowCount = 1;
            // isPrint is set only by the print loop at the end and is the return value. It stays
            // false when an exception cuts the method short.
            bool isPrint = false;
            // rowFlag is extra width, starting at 10, added to the price column when the price is
            // pushed onto its own line. It also sets the width of the name heading when item codes
            // print on a separate line. Price branches lower it by 2 while row 1 is written and
            // units are enabled, so later rows use 8.
            int rowFlag = 10;

            // memo, subNoRemark, itemTitle and subName are scratch strings shared by many
            // sections. Each section assigns them before reading them, so a value left by an
            // earlier section carries no meaning later on.
            var memo = string.Empty;
            var subNoRemark = string.Empty;
            var itemTitle = string.Empty;
            var subName = string.Empty;

            // sbTableSplitBar holds the heading block: branch name, receipt title, store lines and
            // the flow or pickup number. It is printed apart from strContent.
            StringBuilder sbTableSplitBar = new StringBuilder();

            // g is a Graphics over the bmp member. It is used to measure text for SplitRow and
            // GetDefFootStr, and it is disposed in the finally block, so nothing created from it
            // may be used after this method ends.
            var g = Graphics.FromImage(bmp);

            // Every lookup, format and print step sits inside this try. A failure anywhere,
            // including an out-of-range Substring or a null .Value, leads to the catch, which
            // returns false with the message in errMsg instead of throwing to the caller.
            try
            {
                //start 前导信息
                if (SysPara.Instance.setupPrintPageSet.IsPrintSoftName)
                {
                    #region 商城名称
                    // The branch name is looked up by SysPara.BranchNo and becomes the first
                    // heading line, but only when IsPrintSoftName is on and the name has visible
                    // text.
                    var mname = BizBranchInfo.GetBranch_name(SysPara.BranchNo);
                    if (!string.IsNullOrWhiteSpace(mname))
                    {
                        // Each heading line ends in "\n" so that the printer keeps heading lines
                        // apart.
                        sbTableSplitBar.AppendFormat("{0}\n", mname);
                    }
                    #endregion
                }

                #region 小票标题
                // Chooses the receipt title from printType. Reprint, shipping order, picking order
                // and pending-order prints each get their own title. The default case adds a title
                // only for sheet_type "31", where the built-in return label is used unless
                // PrintReturn is configured. Other normal prints get no title line.
                switch (printType)
                {
                    case PrintType.Reprint:
                        // The built-in reprint label is used unless the PrintAgain title setting
                        // has visible text; a blank or whitespace setting keeps the default.
                        var reprintTxt = "重打小票";
                        if (!string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintTitleSet.PrintAgain))
                        {
                            reprintTxt = SysPara.Instance.setupPrintTitleSet.PrintAgain;
                        }
                        sbTableSplitBar.Append(reprintTxt + "  \n");
                        break;
                    case PrintType.StartTjdb:
                        sbTableSplitBar.Append("商城发货单  \n");
                        break;
                    case PrintType.PickTjdb:
                        sbTableSplitBar.Append("商城拣货单  \n");
                        break;
                    case PrintType.PendingOrder:
                        sbTableSplitBar.Append("挂单凭证  \n");
                        break;
                    default:
                        // Only sheet_type "31" gets a title in the default case. A normal sale of
                        // any other type goes straight to the store lines.
                        if (master.sheet_type == "31")
                        {
                            var returnTxt = "销售退货单";
                            if (!string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintTitleSet.PrintReturn))
                            {
                                returnTxt = SysPara.Instance.setupPrintTitleSet.PrintReturn;
                            }
                            sbTableSplitBar.Append(returnTxt + "  \n");
                        }
                        break;
                }
                #endregion

                #region 门店名称
                // The CloudBcshopSale trade takes a single heading line from system parameter
                // 1009. Every other trade takes up to two lines, from keys 1001 and 1006, and may
                // add a flow number after them.
                if (SysPara.Trade == PosTrade.CloudBcshopSale)
                {
                    // The numeric key is turned into a string with ToStringEx before the lookup.
                    // An empty result adds no line.
                    memo = BizSysParam.GetValue(MILELOR.Utility.Utils.ToStringEx(1009));
                    if (!string.IsNullOrWhiteSpace(memo)) sbTableSplitBar.AppendFormat("{0}\n", memo);
                }
                else
                {
                    //公司名称
                    memo = BizSystem.GetValue("1001");
                    // Values under these keys are trimmed before printing, so leading or trailing
                    // spaces in the setting do not shift the heading.
                    if (!string.IsNullOrWhiteSpace(memo)) sbTableSplitBar.AppendFormat("{0}\n", memo.Trim());
                    //门店名称
                    memo = BizSystem.GetValue("1006");
                    if (!string.IsNullOrWhiteSpace(memo)) sbTableSplitBar.AppendFormat("{0}\n", memo.Trim());

                    // With IsSaleOnlyPrintFlowNo on, only the tail of sheet_no is shown as the
                    // flow number. For sheet_no "20130925111212345" and PrintSheetNoSubNum 4, the
                    // line reads "流水号:2345". A sheet number shorter than the setting, or an empty
                    // one, prints as it is.
                    if (SysPara.Instance.setupPrintPageSet.IsSaleOnlyPrintFlowNo)
                    {
                        var telTxt = "流水号";
                        var item_no = master.sheet_no;
                        // The length test keeps Substring in range. A setting larger than the
                        // sheet number leaves item_no as the full sheet_no.
                        if (!string.IsNullOrEmpty(master.sheet_no) && master.sheet_no.Length >= SysPara.Instance.setupPrintPageSet.PrintSheetNoSubNum)
                        {
                            item_no = master.sheet_no.Substring(master.sheet_no.Length - SysPara.Instance.setupPrintPageSet.PrintSheetNoSubNum, SysPara.Instance.setupPrintPageSet.PrintSheetNoSubNum);
                        }

                        // The flow number is written into the heading buffer, not the body, so it
                        // prints with the title and store lines.
                        sbTableSplitBar.AppendFormat("{0}:{1}\n", telTxt, item_no);
                    }
                }
                #endregion

                #region 商品餐牌、取餐号

                //餐牌号、取餐号
                if (SysPara.Trade == PosTrade.Restaurant)
                {
                    // Restaurant trade only: the desk number joins the heading when it has text
                    // and IsPrintDeskNo is on.
                    if (!string.IsNullOrWhiteSpace(master.desk_no) && SysPara.Instance.setupPrintPageSet.IsPrintDeskNo) sbTableSplitBar.AppendFormat("餐牌号：{0}\n", master.desk_no);
                    // The pickup number is the last PrintFlowIdLen characters of sheet_no, or the
                    // whole number when it is not longer. With a length of 3, "ABC12345" becomes
                    // "345".
                    if (!string.IsNullOrWhiteSpace(master.sheet_no) && SysPara.Instance.setupPrintPageSet.IsPrintFlowNo)
                    {
                        int itemlen = SysPara.Instance.setupPrintPageSet.PrintFlowIdLen;
                        // The ternary covers sheet numbers at or below the length, where Substring
                        // would otherwise get a negative start.
                        string no = master.sheet_no.Length > itemlen ? master.sheet_no.Substring(master.sheet_no.Length - itemlen, itemlen) : master.sheet_no;
                        if (SysPara.Trade == PosTrade.Restaurant)
                            sbTableSplitBar.AppendFormat("取餐号：{0}\n", no);
                        else
                            sbTableSplitBar.AppendFormat("流水号：{0}\n", no);
                    }
                }

                #endregion

                #region 店员1：C391 POS机号：1 单号：20130925111212345

                #region 工号
                // The operator and terminal labels fall back to built-in text when their title
                // settings are blank. The same check-then-override pattern is used for every label
                // in this method.
                string oper_id_title = "工号";
                if (!string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintTitleSet.PrintOperId))
                {
                    oper_id_title = SysPara.Instance.setupPrintTitleSet.PrintOperId;
                }
                #endregion

                #region 机号
                // The terminal label works like the operator label: the PrintJH title wins when it
                // has visible text.
                string jh_no_title = "机号";
                if (!string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintTitleSet.PrintJH))
                {
                    jh_no_title = SysPara.Instance.setupPrintTitleSet.PrintJH;
                }
                #endregion

                // Operator id and terminal number share the first body line, e.g. "工号:1001 机号:1".
                // Both values come straight from master.
                strContent.AppendFormat("{0}:{1} {2}:{3}\n", oper_id_title, master.oper_id, jh_no_title, master.jh_no);

                var priceShowSales = false;
                // These two settings decide where salespeople are printed. If either one equals
                // "1", priceShowSales becomes true and each item row gets its own salesperson
                // line. Otherwise a single salesperson line is printed here.
                var item_mustinput = BizSystem.GetValue(SysIds.PosMustInputItemNo);
                var item_mustinput_to = BizSystem.GetValue(SysIds.PosMustInputToItem);

                // Any value other than "1" in both settings, including an empty string, keeps the
                // single salesperson line.
                if (item_mustinput == "1" || item_mustinput_to == "1")
                {
                    priceShowSales = true;
                }

                //营业员
                if (!priceShowSales)
                {
                    #region 营业员
                    // The salesperson label defaults to the built-in text unless PrintSaleMan is
                    // configured.
                    subName = "营业员";
                    if (!string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintTitleSet.PrintSaleMan))
                    {
                        subName = SysPara.Instance.setupPrintTitleSet.PrintSaleMan;
                    }
                    // Only the first detail row's sale_man is read for the single line. An empty
                    // details list makes this index throw, which the catch turns into a false
                    // return with no printout.
                    subNoRemark = details[0].sale_man;
                    // The code is shown as a name through BizSysOper.GetSaleManName, and only when
                    // the code has text and IsPrintSaleman is on.
                    if (!string.IsNullOrWhiteSpace(subNoRemark) && SysPara.Instance.setupPrintPageSet.IsPrintSaleman)
                    {
                        strContent.AppendFormat("{0}:{1} \n", subName, BizSysOper.GetSaleManName(subNoRemark));
                    }
                    #endregion
                }

                //单号
                if (!SysPara.Instance.setupPrintPageSet.IsPrintSheetNo)
                {
                    // StartTjdb prints use fixed labels; the title settings are not consulted for
                    // them.
                    if (PrintType.StartTjdb == printType)
                    {
                        strContent.AppendFormat("商城单号:{0}\n", master.org_sheet);
                        strContent.AppendFormat("销售单号:{0}\n", master.sheet_no);
                    }
                    else
                    {
                        subName = "单号";
                        if (!string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintTitleSet.PrintSheetNo))
                        {
                            subName = SysPara.Instance.setupPrintTitleSet.PrintSheetNo;
                        }
                        // For a pending order the pending label replaces even a configured
                        // PrintSheetNo title.
                        subName = isPendingOrder ? "挂单单号" : subName;

                        strContent.AppendFormat("{0}:{1}\n", subName, master.sheet_no);
                    }
                }
                else
                {
                    // With IsPrintSheetNo true, a pending order still gets its number line so that
                    // the slip can be matched when the order is picked up.
                    if (isPendingOrder)
                        strContent.AppendFormat("挂单单号:{0}\n", master.sheet_no);
                }
                #endregion

                #region  物料项目  数量  单价   金额
                //物料项目  数量  单价   金额
                if (SysPara.Instance.setupPrintPageSet.isPrintSubno)
                {
                    // The name column heading is built left to right as item code, barcode and
                    // name, each part followed by "/". The order matches the order in which item
                    // rows print those fields. With both codes on and no custom titles the heading
                    // reads "货号/条码/品名".
                    if (!string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintTitleSet.PrintItemSubno))
                        itemTitle += SysPara.Instance.setupPrintTitleSet.PrintItemSubno + "/";
                    else
                        itemTitle += "货号/";
                }
                // The barcode part is added only when IsPrintBarcode is on, using PrintItemBarcode
                // when configured.
                if (SysPara.Instance.setupPrintPageSet.IsPrintBarcode)
                {
                    if (!string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintTitleSet.PrintItemBarcode))
                        itemTitle += SysPara.Instance.setupPrintTitleSet.PrintItemBarcode + "/";
                    else
                        itemTitle += "条码/";
                }
                // The name part is always last and carries no trailing "/".
                if (!string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintTitleSet.PrintItemName))
                    itemTitle += SysPara.Instance.setupPrintTitleSet.PrintItemName;
                else
                    itemTitle += "品名";

                // Heading width: rowFlag, still 10 here, when codes go on their own line.
                // Otherwise NameWidth on pages wider than 50 columns, and rowFlag on narrower
                // pages.
                if (SysPara.Instance.setupPrintPageSet.IsPrintSubNoNewLine)
                {
                    strContent.Append(Utility.Print.GetPrintText(itemTitle, rowFlag));
                }
                else
                {
                    // PageWidth of exactly 50 counts as narrow and takes the rowFlag width.
                    if (SysPara.Instance.setupPrintPageSet.PageWidth > 50)
                        strContent.Append(MILELOR.Utility.Print.GetPrintText(itemTitle, SysPara.Instance.setupPrintPageSet.NameWidth));
                    else
                        strContent.Append(MILELOR.Utility.Print.GetPrintText(itemTitle, rowFlag));
                }

                // For the WaMart trade the colour and size headings come before the price heading.
                // How the price heading is placed depends on whether colour or size is shown.
                if (SysPara.Trade == PosTrade.WaMart)
                {
                    // The colour heading takes PriceWidth in either style setting.
                    if (SysPara.Instance.setupPrintPageSet.IsPrintColor)
                    {
                        subName = "颜色";
                        if (!string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintTitleSet.PrintItemColor))
                        {
                            subName = SysPara.Instance.setupPrintTitleSet.PrintItemColor;
                        }
                        if (SysPara.Instance.setupPrintPageSet.IsSelect58Style)
                            strContent.Append(Utility.Print.GetPrintNum(subName, (SysPara.Instance.setupPrintPageSet.PriceWidth)));
                        else
                            strContent.Append(Utility.Print.GetPrintNum(subName, (SysPara.Instance.setupPrintPageSet.PriceWidth)));
                    }

                    // The size heading takes QtyWidth when colour is also shown and PriceWidth
                    // when it stands alone.
                    if (SysPara.Instance.setupPrintPageSet.IsPrintSize)
                    {
                        subName = "尺码";
                        if (!string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintTitleSet.PrintItemCm))
                        {
                            subName = SysPara.Instance.setupPrintTitleSet.PrintItemCm;
                        }

                        // Pairing colour with size changes the size width, so turning the colour
                        // flag on or off shifts this heading.
                        if (SysPara.Instance.setupPrintPageSet.IsPrintColor)
                            strContent.Append(Utility.Print.GetPrintNum(subName, SysPara.Instance.setupPrintPageSet.QtyWidth));
                        else
                            strContent.Append(MILELOR.Utility.Print.GetPrintNum(subName, (SysPara.Instance.setupPrintPageSet.PriceWidth)));
                    }

                    // With colour or size shown and codes on their own line, a newline comes first
                    // and the price heading is widened by rowFlag. PriceWidth 8 plus 10 gives 18,
                    // the same width the item rows use for the price value. If price printing is
                    // off, an empty heading of that width is written instead.
                    if (SysPara.Instance.setupPrintPageSet.IsPrintSize || SysPara.Instance.setupPrintPageSet.IsPrintColor)
                    {
                        if (SysPara.Instance.setupPrintPageSet.IsPrintPrice)
                        {
                            subName = "单价";
                            if (!string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintTitleSet.PrintItemPrc))
                            {
                                subName = SysPara.Instance.setupPrintTitleSet.PrintItemPrc;
                            }

                            // pageNum starts at PriceWidth and grows by rowFlag only in the
                            // separate-line layout.
                            int pageNum = (SysPara.Instance.setupPrintPageSet.PriceWidth);
                            if (SysPara.Instance.setupPrintPageSet.IsPrintSubNoNewLine)
                            {
                                strContent.Append("\n");
                                pageNum = (SysPara.Instance.setupPrintPageSet.PriceWidth) + (rowFlag);
                            }
                            strContent.Append(MILELOR.Utility.Print.GetPrintNum(subName, pageNum));
                        }
                        else
                        {
                            // The blank heading follows the same width rule as the price heading,
                            // so the columns after it land in the same place whether or not price
                            // is printed.
                            var page_num = SysPara.Instance.setupPrintPageSet.PriceWidth;
                            if (SysPara.Instance.setupPrintPageSet.IsPrintSubNoNewLine)
                            {
                                strContent.Append("\n");
                                page_num = (SysPara.Instance.setupPrintPageSet.PriceWidth) + (rowFlag);
                            }
                            strContent.Append(MILELOR.Utility.Print.GetPrintNum("", page_num));
                        }
                    }
                    else
                    {
                        // No colour and no size: a plain price heading at PriceWidth, and nothing
                        // at all when price printing is off.
                        if (SysPara.Instance.setupPrintPageSet.IsPrintPrice)
                        {
                            subName = "单价";
                            if (!string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintTitleSet.PrintItemPrc))
                            {
                                subName = SysPara.Instance.setupPrintTitleSet.PrintItemPrc;
                            }
                            strContent.Append(MILELOR.Utility.Print.GetPrintNum(subName, (SysPara.Instance.setupPrintPageSet.PriceWidth)));
                        }
                    }
                }
                else
                {
                    // Trades other than WaMart print only the price heading in this part of the
                    // header row.
                    if (SysPara.Instance.setupPrintPageSet.IsPrintPrice)
                    {
                        subName = "单价";
                        if (!string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintTitleSet.PrintItemPrc))
                        {
                            subName = SysPara.Instance.setupPrintTitleSet.PrintItemPrc;
                        }
                        strContent.Append(MILELOR.Utility.Print.GetPrintNum(subName, (SysPara.Instance.setupPrintPageSet.PriceWidth)));
                    }
                }

                // Quantity and unit share one heading when both flags are on. The custom text is
                // used only when both PrintItemQty and PrintItemUnit are set; if only one is set,
                // the built-in "数量/单位" stays.
                if (SysPara.Instance.setupPrintPageSet.IsPrintQty
                        && SysPara.Instance.setupPrintPageSet.IsPrintUnit)
                {
                    subName = "数量/单位";
                    if (!string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintTitleSet.PrintItemQty)
                        && !string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintTitleSet.PrintItemUnit))
                    {
                        subName = SysPara.Instance.setupPrintTitleSet.PrintItemQty + "/" + SysPara.Instance.setupPrintTitleSet.PrintItemUnit;
                    }
                    strContent.Append(Utility.Print.GetPrintNum(subName, (SysPara.Instance.setupPrintPageSet.QtyWidth)));
                }
                else if (SysPara.Instance.setupPrintPageSet.IsPrintQty)
                {
                    subName = "数量";
                    if (!string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintTitleSet.PrintItemQty))
                    {
                        subName = SysPara.Instance.setupPrintTitleSet.PrintItemQty;
                    }
                    strContent.Append(Utility.Print.GetPrintNum(subName, (SysPara.Instance.setupPrintPageSet.QtyWidth)));
                }

                // The amount heading ends the header row at SumMoneyWidth, and the newline below
                // closes the row.
                if (SysPara.Instance.setupPrintPageSet.IsPrintSumMoney)
                {
                    subName = "小计";
                    if (!string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintTitleSet.PrintItemAmt))
                    {
                        subName = SysPara.Instance.setupPrintTitleSet.PrintItemAmt;
                    }
                    strContent.Append(Utility.Print.GetPrintNum(subName, (SysPara.Instance.setupPrintPageSet.SumMoneyWidth)));
                }
                // This newline closes the header row before the separator.
                strContent.Append("\n");

                // Separator line: "\n".PadLeft(PageWidth - 10, '=') gives PageWidth - 11 '=' signs
                // and a newline, so PageWidth 42 gives 31 signs. A PageWidth below 10 makes the
                // width negative and PadLeft throws.
                strContent.Append("\n".PadLeft(SysPara.Instance.setupPrintPageSet.PageWidth - 10, '='));

                // itemCount becomes the variety count shown in the payment summary and the
                // pending-order block. itemQty adds up sub_qty over every row the loops below
                // actually print.
                int itemCount = 0;
                decimal itemQty = default(decimal);

                // With give-away printing off, a variety is a distinct (item_id, real_amt) pair
                // whose real_amt is not zero. One item sold at 10 and again at 8 counts 2, and a
                // free row counts nothing. With give-aways printed, only distinct item_id values
                // count, so the same rows count 1.
                if (!SysPara.Instance.setupPrintPageSet.IsPrintGiveGoods)
                {
                    // Grouping on the pair keeps one entry per item and price, so several rows of
                    // the same item at one price count once.
                    var itemqtylist = from c in details
                                      group c by new { c.item_id, c.real_amt } into b
                                      select new { b.Key.item_id, b.Key.real_amt };

                    foreach (var itemq in itemqtylist)
                    {
                        if (!SysPara.Instance.setupPrintPageSet.IsPrintGiveGoods && itemq.real_amt == 0) { continue; }
                        itemCount++;
                    }
                }
                else
                {
                    // Here every distinct item_id counts once, whatever its prices or amounts.
                    var itemqtylist = from c in details
                                      group c by new { c.item_id } into b
                                      select new { b.Key };
                    foreach (var itemq in itemqtylist)
                    {
                        itemCount++;
                    }
                }


                /*判断是否有物料明细单*/
                if (SysPara.Trade == PosTrade.TJDB && SysPara.Instance.setupOpSet.IsTJDBPrintDetail
                    && posDeailDest?.Count > 0)
                {
                    // Item rows come from posDeailDest when the trade is TJDB, IsTJDBPrintDetail
                    // is on and that list has rows; otherwise the details branch much further down
                    // is used. Inside each source, IsPrintGoodGroup picks category-grouped or flat
                    // output, so four row loops exist, and a layout change has to be made in each
                    // of them.
                    if (SysPara.Instance.setupPrintPageSet.IsPrintGoodGroup)
                    {
                        // Rows are grouped by the first two characters of cls_no, and groups
                        // follow the order in which their first row appears. A cls_no that is null
                        // or shorter than two characters makes Substring throw, which ends the
                        // whole print with false.
                        IEnumerable<IGrouping<string, pos_detail>> ppp = posDeailDest.GroupBy(p => p.cls_no.Substring(0, 2));

                        // The group list is never null here; the Count check only skips the
                        // section when posDeailDest yields no groups.
                        if (ppp != null && ppp.Count() > 0)
                        {
                            foreach (var i in ppp)
                            {
                                string i_cls_info = "";
                                //获取父物料
                                var clsInfo = new DalItemCls().GetClsInfo(i.Key.Substring(0, 2));

                                // The group heading is cls_name from the first row returned for
                                // the two-character key. It is empty when the lookup returns no
                                // table or no rows, so the heading is then just "：".
                                if (clsInfo != null && clsInfo.Rows != null && clsInfo.Rows.Count > 0)
                                {
                                    i_cls_info = MILELOR.Utility.Utils.ToStringEx(clsInfo.Rows[0]["cls_name"]);
                                }

                                // The category heading takes a line of its own, ending in a
                                // full-width colon.
                                strContent.Append(i_cls_info + "：" + "\n");
                                foreach (var d in i)
                                {
                                    // Zero-amount rows are skipped unless give-aways are printed.
                                    // A skipped row takes no number and adds nothing to itemQty,
                                    // so the totals match what is printed.
                                    if (!SysPara.Instance.setupPrintPageSet.IsPrintGiveGoods && d.real_amt == 0)
                                    {
                                        continue;
                                    }

                                    // tmpitem_name, when present, replaces the catalogue name for
                                    // this row only.
                                    var itemname = d.item_name;
                                    if (!string.IsNullOrEmpty(d.tmpitem_name))
                                        itemname = d.tmpitem_name;

                                    // Quantity is added before any column is written, so a row
                                    // that throws later in the loop has already been counted,
                                    // although the print itself then fails.
                                    itemQty += MILELOR.Utility.Utils.ToDecimal(d.sub_qty);
                                    // The row number is written at its own length and followed by
                                    // "、", e.g. "12、". No padding is used, so rows 9 and 10 start
                                    // their next field one column apart.
                                    strContent.Append(MILELOR.Utility.Print.GetPrintText(MILELOR.Utility.Utils.ToStringEx(sRowCount), (MILELOR.Utility.Utils.ToStringEx(sRowCount).Length)) + "、");

                                    // An item code with text is written at its own length plus
                                    // "/". An empty code is padded to SubnoWidth instead, with no
                                    // slash.
                                    if (SysPara.Instance.setupPrintPageSet.isPrintSubno)
                                    {
                                        if (!string.IsNullOrWhiteSpace(d.item_subno))
                                            strContent.Append(MILELOR.Utility.Print.GetPrintText(d.item_subno, d.item_subno.Length) + "/");
                                        else
                                            strContent.Append(Utility.Print.GetPrintText(d.item_subno, SysPara.Instance.setupPrintPageSet.SubnoWidth));
                                    }


                                    // The barcode part trims input_bar first, then picks which
                                    // barcode to show.
                                    if (SysPara.Instance.setupPrintPageSet.IsPrintBarcode)
                                    {
                                        // input_bar is cut to its last PrintBarcodeLen characters
                                        // and written back into the row object, so the caller's
                                        // detail row is changed. With a length of 6,
                                        // "6901234567890" becomes "567890". A null input_bar
                                        // throws at .Length.
                                        int itemlen = SysPara.Instance.setupPrintPageSet.PrintBarcodeLen;
                                        if (d.input_bar.Length > itemlen)
                                            d.input_bar = d.input_bar.Substring(d.input_bar.Length - itemlen, itemlen);


                                        // The shown barcode is item_barcode, unless
                                        // IsPrintInputBarCode is on and input_bar has text, in
                                        // which case input_bar is shown.
                                        var itembar = d.item_barcode;
                                        // 取商品条形码
                                        if (SysPara.Instance.setupPrintPageSet.IsPrintInputBarCode)
                                            itembar = !string.IsNullOrWhiteSpace(d.input_bar) ? d.input_bar : d.item_barcode;


                                        // The chosen barcode is cut to the same tail length. The
                                        // null-conditional keeps the comparison false for a null
                                        // barcode.
                                        if (!string.IsNullOrWhiteSpace(itembar) && itembar?.Length > itemlen)
                                            itembar = itembar.Substring(itembar.Length - itemlen, itemlen);
                                        // A barcode with text is written in full plus "/".
                                        // Otherwise the trimmed input_bar is used, or a
                                        // BarcodeWidth pad when it is blank as well.
                                        if (!string.IsNullOrWhiteSpace(itembar))
                                            strContent.Append(MILELOR.Utility.Print.GetPrintText(itembar, itembar.Length) + "/");
                                        else
                                        {
                                            if (!string.IsNullOrWhiteSpace(d.input_bar))
                                                strContent.Append(MILELOR.Utility.Print.GetPrintText(d.input_bar, d.input_bar.Length) + "/");
                                            else
                                                strContent.Append(Utility.Print.GetPrintText(d.input_bar, SysPara.Instance.setupPrintPageSet.BarcodeWidth));
                                        }
                                    }

                                    #region TJDB价格打印部分
                                    // itemnames is the text shown for the row. It starts as the
                                    // chosen name and may gain a give-away prefix and a size
                                    // suffix.
                                    var itemnames = itemname;
                                    #endregion

                                    // Rows with real_amt exactly 0 get the configured give label,
                                    // or "赠送", in brackets, e.g. "[赠送]Tea". A null real_amt does
                                    // not equal 0 and gets no prefix.
                                    if (d.real_amt == 0m)
                                    {
                                        var strZs = "赠送";
                                        if (!string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintTitleSet.PrintGive))
                                        {
                                            strZs = SysPara.Instance.setupPrintTitleSet.PrintGive;
                                        }

                                        itemnames = "[" + strZs + "]" + itemname;
                                    }

                                    // Wrapped-name layout, used only when IsPrintNameFeedLine and
                                    // IsPrintSubNoNewLine are both on. Item code, barcode and name
                                    // (with size) are joined into one string and split across
                                    // lines by display width. The price columns then start on a
                                    // fresh line.
                                    if (SysPara.Instance.setupPrintPageSet.IsPrintNameFeedLine && SysPara.Instance.setupPrintPageSet.IsPrintSubNoNewLine)
                                    {
                                        int itemSize = 1;
                                        string itemPrint = string.Empty;

                                        #region 货号
                                        // In the grouped loops the item code and its "/" are
                                        // padded to SubnoWidth. The flat loops use the code's own
                                        // length instead.
                                        if (SysPara.Instance.setupPrintPageSet.isPrintSubno)
                                            itemPrint += MILELOR.Utility.Print.GetPrintText(d.item_subno + "/", SysPara.Instance.setupPrintPageSet.SubnoWidth);
                                        #endregion

                                        #region 条码
                                        // The barcode in the wrapped string is item_barcode first,
                                        // with input_bar as the fallback; IsPrintInputBarCode is
                                        // not consulted here. input_bar is trimmed and written
                                        // back again.
                                        if (SysPara.Instance.setupPrintPageSet.IsPrintBarcode)
                                        {
                                            int itemlen = SysPara.Instance.setupPrintPageSet.PrintBarcodeLen;
                                            if (d.input_bar.Length > itemlen)
                                                d.input_bar = d.input_bar.Substring(d.input_bar.Length - itemlen, itemlen);

                                            var itembar = d.item_barcode;
                                            // The barcode is cut to the last PrintBarcodeLen
                                            // characters, as in the single-line layout.
                                            if (!string.IsNullOrWhiteSpace(itembar) && itembar?.Length > itemlen)
                                                itembar = itembar.Substring(itembar.Length - itemlen, itemlen);

                                            if (!string.IsNullOrWhiteSpace(itembar))
                                                itemPrint += MILELOR.Utility.Print.GetPrintText(itembar, itembar.Length) + "/";
                                            else
                                            {
                                                if (!string.IsNullOrWhiteSpace(d.input_bar))
                                                    itemPrint += MILELOR.Utility.Print.GetPrintText(d.input_bar, d.input_bar.Length) + "/";
                                                else
                                                    itemPrint += Utility.Print.GetPrintText(d.input_bar, SysPara.Instance.setupPrintPageSet.BarcodeWidth);
                                            }
                                        }
                                        #endregion

                                        // nameSize is the display width of the code-and-barcode
                                        // prefix plus 2, as returned by GetSubString. It is the
                                        // offset at which each non-final wrapped line starts
                                        // inside its window. It is taken before the name is
                                        // appended, so it measures only the prefix.
                                        int nameSize = MILELOR.Utility.Print.GetSubString(itemPrint) + 2;
                                        // Six spaces follow the name, and the size in parentheses
                                        // is added after them when enabled. The spaces count
                                        // toward the width used to decide whether to wrap.
                                        itemPrint += (itemnames + "      ");
                                        MILELOR.Utility.Log.WriteDebug("规格:" + d.item_size);
                                        #region 规格
                                        if (SysPara.Instance.setupPrintPageSet.IsPrintItemSize && !string.IsNullOrEmpty(d.item_size) && d.item_size.Trim() != "")
                                        {
                                            itemPrint += string.Format("({0})", d.item_size);
                                        }
                                        #endregion

                                        // Each wrapped line is at most PageWidth - 5 columns wide;
                                        // the last line is cut to whatever width remains.
                                        int page_total_item_size = SysPara.Instance.setupPrintPageSet.PageWidth - 5;

                                        #region 名称

                                        // Wrapping starts only when the joined width is above
                                        // PageWidth. The line count is the ceiling of the width
                                        // over PageWidth: 70 columns on a 32-column page give 70 /
                                        // 32 = 2 with 6 left over, so 3 lines. The count divides
                                        // by PageWidth, while each line below is PageWidth - 5
                                        // wide.
                                        if (Utility.Print.GetSubString(itemPrint) > SysPara.Instance.setupPrintPageSet.PageWidth)
                                        {
                                            if (Utility.Print.GetSubString(itemPrint) % SysPara.Instance.setupPrintPageSet.PageWidth == 0)
                                            {
                                                itemSize = Utility.Print.GetSubString(itemPrint) / SysPara.Instance.setupPrintPageSet.PageWidth;
                                            }
                                            else
                                            {
                                                itemSize = Utility.Print.GetSubString(itemPrint) / SysPara.Instance.setupPrintPageSet.PageWidth + 1;
                                            }
                                            // Trace with PageWidth 32 (windows of 27), width 70
                                            // and nameSize 8. At j = 0 and j = 1, 27 and 54 do not
                                            // exceed 70, so the slices start at 8 and 35, are 19
                                            // wide and end in newlines. At j = 2, 81 exceeds 70,
                                            // so the width becomes 70 - 54 = 16 and the slice
                                            // starts at 52.
                                            for (int j = 0; j < itemSize; j++)
                                            {
                                                // The test uses the width left from the previous
                                                // pass, so the last line gets total minus the full
                                                // windows before it.
                                                if (page_total_item_size * (1 + j) > Utility.Print.GetSubString(itemPrint))
                                                {
                                                    page_total_item_size = Utility.Print.GetSubString(itemPrint) - page_total_item_size * j;
                                                }
                                                else
                                                {
                                                    page_total_item_size = SysPara.Instance.setupPrintPageSet.PageWidth - 5;
                                                }

                                                // The last line starts two columns before its window
                                                // (j × (PageWidth - 5) - 2) and gets no newline. The
                                                // numeric columns written next decide where the
                                                // following text goes.
                                                if (j + 1 == itemSize)
                                                {
                                                    memo = Utility.Print.GetSubString(itemPrint, j * (SysPara.Instance.setupPrintPageSet.PageWidth - 5) - 2, page_total_item_size);
                                                    if (!string.IsNullOrEmpty(memo) && memo.Trim().Length > 0) { strContent.AppendFormat("{0}", memo); }
                                                }
                                                else
                                                {
                                                    // If the prefix is as wide as the window or wider,
                                                    // the whole joined string is written as one line
                                                    // instead of a slice.
                                                    if (page_total_item_size - nameSize > 0)
                                                    {
                                                        memo = Utility.Print.GetSubString(itemPrint, j * (SysPara.Instance.setupPrintPageSet.PageWidth - 5) + nameSize, page_total_item_size - nameSize);
                                                    }
                                                    else
                                                    {
                                                        // This fallback prints the full string, so a very
                                                        // long prefix can repeat the whole text on each
                                                        // non-final pass.
                                                        memo = itemPrint;
                                                    }
                                                    if (!string.IsNullOrEmpty(memo) && memo.Trim().Length > 0) { strContent.AppendFormat("{0}\n", memo); }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // Names that fit are written without padding, with the
                                            // size in parentheses when IsPrintItemSize is on and
                                            // item_size has text.
                                            MILELOR.Utility.Log.WriteDebug("规格:" + d.item_size);
                                            if (SysPara.Instance.setupPrintPageSet.IsPrintItemSize && !string.IsNullOrEmpty(d.item_size) && d.item_size.Trim() != "")
                                            {
                                                MILELOR.Utility.Log.WriteDebug("打印规格:" + d.item_size);
                                                itemnames += string.Format("({0})", d.item_size);
                                            }
                                            strContent.AppendFormat("{0}", itemnames);
                                        }
                                        #endregion
                                    }
                                    else
                                    {
                                        // Standard layout: the name, with any size in parentheses,
                                        // goes through GetPrintText at NameWidth, and the numeric
                                        // columns follow on the same line.
                                        MILELOR.Utility.Log.WriteDebug("规格:" + d.item_size);
                                        if (SysPara.Instance.setupPrintPageSet.IsPrintItemSize && !string.IsNullOrEmpty(d.item_size) && d.item_size.Trim() != "")
                                        {
                                            MILELOR.Utility.Log.WriteDebug("打印规格");
                                            strContent.Append(MILELOR.Utility.Print.GetPrintText(itemnames + string.Format("({0})", d.item_size), SysPara.Instance.setupPrintPageSet.NameWidth));
                                        }
                                        else
                                        {
                                            strContent.Append(MILELOR.Utility.Print.GetPrintText(itemnames, SysPara.Instance.setupPrintPageSet.NameWidth));
                                        }

                                    }

                                    // WaMart rows put colour and size on a new line. Colour takes
                                    // ColorWidth + 14 in the 58 style or + 9 otherwise. Size after
                                    // colour takes CMWidth or CMWidth + 4, and size alone takes
                                    // CMWidth + 10. Both sides of the PageWidth < 50 test write
                                    // the same columns.
                                    if (SysPara.Trade == PosTrade.WaMart)
                                    {
                                        #region 万码
                                        // The page-width test chooses between two identical column
                                        // blocks, so on either side the output depends only on the
                                        // colour, size and style flags.
                                        if (SysPara.Instance.setupPrintPageSet.PageWidth < 50 && (SysPara.Instance.setupPrintPageSet.IsPrintSize || SysPara.Instance.setupPrintPageSet.IsPrintColor))
                                        {
                                            strContent.Append("\n");
                                            if (SysPara.Instance.setupPrintPageSet.IsPrintColor)
                                            {
                                                if (SysPara.Instance.setupPrintPageSet.IsSelect58Style)
                                                {
                                                    // Colour and size names pass through ToStringEx
                                                    // before they are written.
                                                    strContent.Append(Utility.Print.GetPrintNum(d.color_name.ToStringEx(), SysPara.Instance.setupPrintPageSet.ColorWidth + 14));
                                                    if (SysPara.Instance.setupPrintPageSet.IsPrintSize)
                                                        strContent.Append(Utility.Print.GetPrintNum(d.cm_name.ToStringEx(), SysPara.Instance.setupPrintPageSet.CMWidth));
                                                }
                                                else
                                                {
                                                    strContent.Append(Utility.Print.GetPrintNum(d.color_name.ToStringEx(), SysPara.Instance.setupPrintPageSet.ColorWidth + 9));
                                                    if (SysPara.Instance.setupPrintPageSet.IsPrintSize)
                                                        strContent.Append(Utility.Print.GetPrintNum(d.cm_name.ToStringEx(), SysPara.Instance.setupPrintPageSet.CMWidth + 4));
                                                }
                                            }
                                            else
                                            {
                                                // Without colour, size alone takes CMWidth + 10 so
                                                // that it starts where the colour field would have
                                                // started.
                                                if (SysPara.Instance.setupPrintPageSet.IsPrintSize)
                                                    strContent.Append(Utility.Print.GetPrintNum(d.cm_name.ToStringEx(), SysPara.Instance.setupPrintPageSet.CMWidth + 10));
                                            }
                                        }
                                        else
                                        {
                                            strContent.Append("\n");
                                            if (SysPara.Instance.setupPrintPageSet.IsPrintColor)
                                            {
                                                if (SysPara.Instance.setupPrintPageSet.IsSelect58Style)
                                                {
                                                    strContent.Append(Utility.Print.GetPrintNum(d.color_name.ToStringEx(), SysPara.Instance.setupPrintPageSet.ColorWidth + 14));
                                                    if (SysPara.Instance.setupPrintPageSet.IsPrintSize)
                                                        strContent.Append(Utility.Print.GetPrintNum(d.cm_name.ToStringEx(), SysPara.Instance.setupPrintPageSet.CMWidth));

                                                }
                                                else
                                                {
                                                    strContent.Append(Utility.Print.GetPrintNum(d.color_name.ToStringEx(), SysPara.Instance.setupPrintPageSet.ColorWidth + 9));
                                                    if (SysPara.Instance.setupPrintPageSet.IsPrintSize)
                                                        strContent.Append(Utility.Print.GetPrintNum(d.cm_name.ToStringEx(), SysPara.Instance.setupPrintPageSet.CMWidth + 4));
                                                }
                                            }
                                            else
                                            {
                                                if (SysPara.Instance.setupPrintPageSet.IsPrintSize)
                                                    strContent.Append(Utility.Print.GetPrintNum(d.cm_name.ToStringEx(), SysPara.Instance.setupPrintPageSet.CMWidth + 10));

                                            }
                                        }
                                        // WaMart price column. With colour or size, the price may
                                        // move to yet another line and widen by rowFlag. With
                                        // neither, it moves only when codes print on their own
                                        // line and otherwise sits at PriceWidth.
                                        if (SysPara.Instance.setupPrintPageSet.IsPrintSize || SysPara.Instance.setupPrintPageSet.IsPrintColor)
                                        {
                                            // When price printing is off, a blank field of the
                                            // same width is written, so quantity and amount land
                                            // where they would with a price.
                                            if (SysPara.Instance.setupPrintPageSet.IsPrintPrice)
                                            {
                                                int page_num = SysPara.Instance.setupPrintPageSet.PriceWidth;
                                                // While row 1 is written with units enabled, rowFlag
                                                // drops from 10 to 8, and every later price in this
                                                // print uses the narrower value. Each price branch
                                                // repeats this check, so the drop happens once per
                                                // print as long as only one branch runs for row 1.
                                                if (SysPara.Instance.setupPrintPageSet.IsPrintUnit && sRowCount == 1)
                                                    rowFlag -= 2;
                                                if (SysPara.Instance.setupPrintPageSet.IsPrintSubNoNewLine)
                                                {
                                                    strContent.Append("\n");
                                                    page_num = (SysPara.Instance.setupPrintPageSet.PriceWidth) + (rowFlag);
                                                }
                                                strContent.Append(Utility.Print.GetPrintNum(BizCommon.TrimZero(BizCommon.FormatPrice(d.real_prc.Value)), page_num));//单价
                                            }
                                            else
                                            {
                                                int page_num = SysPara.Instance.setupPrintPageSet.PriceWidth;
                                                if (SysPara.Instance.setupPrintPageSet.IsPrintUnit && sRowCount == 1)
                                                    rowFlag -= 2;
                                                if (SysPara.Instance.setupPrintPageSet.IsPrintSubNoNewLine)
                                                {
                                                    strContent.Append("\n");
                                                    page_num = (SysPara.Instance.setupPrintPageSet.PriceWidth) + (rowFlag);
                                                }
                                                strContent.Append(Utility.Print.GetPrintNum("", page_num));//单价
                                            }
                                        }
                                        else
                                        {
                                            // Neither colour nor size: in the separate-line layout
                                            // the price goes on a new line at PriceWidth +
                                            // rowFlag, and nothing is written when price printing
                                            // is off.
                                            if (SysPara.Instance.setupPrintPageSet.IsPrintSubNoNewLine)
                                            {
                                                strContent.Append("\n");
                                                if (SysPara.Instance.setupPrintPageSet.IsPrintPrice)
                                                {
                                                    if (SysPara.Instance.setupPrintPageSet.IsPrintUnit && sRowCount == 1)
                                                        rowFlag -= 2;
                                                    strContent.Append(Utility.Print.GetPrintNum(BizCommon.TrimZero(BizCommon.FormatPrice(d.real_prc.Value)), SysPara.Instance.setupPrintPageSet.PriceWidth + rowFlag));
                                                }
                                            }
                                            else
                                            {
                                                // Inline layout: the price follows the name at
                                                // PriceWidth. It is written even when IsPrintPrice
                                                // is off.
                                                strContent.Append(Utility.Print.GetPrintNum(BizCommon.TrimZero(BizCommon.FormatPrice(d.real_prc.Value)), (SysPara.Instance.setupPrintPageSet.PriceWidth)));
                                            }
                                        }

                                        // Quantity is passed through FormatQty and TrimZero and
                                        // written at QtyWidth - 2 in the grouped WaMart rows. The
                                        // flat loops use the full QtyWidth.
                                        if (SysPara.Instance.setupPrintPageSet.IsPrintQty)
                                            strContent.Append(MILELOR.Utility.Print.GetPrintNum(BizCommon.TrimZero(BizCommon.FormatQty(d.sub_qty.Value)), (SysPara.Instance.setupPrintPageSet.QtyWidth) - 2));//数量

                                        // The unit takes a fixed 4-column field, and only when
                                        // units are enabled and unit_no has text.
                                        if (SysPara.Instance.setupPrintPageSet.IsPrintUnit && !string.IsNullOrWhiteSpace(d.unit_no))
                                        {
                                            strContent.Append(Utility.Print.GetPrintNum(d.unit_no, 4));//量
                                        }

                                        // The line amount is real_amt passed through
                                        // UtilityHandler.TryMath and TrimZero. A null real_amt
                                        // throws at .Value.
                                        if (SysPara.Instance.setupPrintPageSet.IsPrintSumMoney)
                                            strContent.Append(Utility.Print.GetPrintNum(BizCommon.TrimZero(UtilityHandler.TryMath(d.real_amt.Value)), (SysPara.Instance.setupPrintPageSet.SumMoneyWidth)));//金额
                                        #endregion
                                    }
                                    else
                                    {
                                        #region Be新打印格式
                                        // Other trades: rows whose item_flag is "01" get a blank
                                        // price field unless IsPrintWPrice is on, and every other
                                        // row prints real_prc. In the separate-line layout the
                                        // field goes on a new line and is widened by rowFlag.
                                        if (d.item_flag == "01" && !SysPara.Instance.setupPrintPageSet.IsPrintWPrice)
                                        {
                                            if (SysPara.Instance.setupPrintPageSet.IsPrintSubNoNewLine)
                                            {
                                                strContent.Append("\n");
                                                if (SysPara.Instance.setupPrintPageSet.IsPrintPrice)
                                                {
                                                    if (SysPara.Instance.setupPrintPageSet.IsPrintUnit && sRowCount == 1)
                                                        rowFlag -= 2;
                                                    strContent.Append(Utility.Print.GetPrintNum("", SysPara.Instance.setupPrintPageSet.PriceWidth + rowFlag));
                                                }
                                            }
                                            else
                                            {
                                                strContent.Append(Utility.Print.GetPrintNum("", SysPara.Instance.setupPrintPageSet.PriceWidth));
                                            }
                                        }
                                        else
                                        {
                                            // Regular rows write real_prc. In the separate-line
                                            // layout it is printed only when IsPrintPrice is on;
                                            // inline it is written unconditionally.
                                            if (SysPara.Instance.setupPrintPageSet.IsPrintSubNoNewLine)
                                            {
                                                strContent.Append("\n");
                                                if (SysPara.Instance.setupPrintPageSet.IsPrintPrice)
                                                {
                                                    if (SysPara.Instance.setupPrintPageSet.IsPrintUnit && sRowCount == 1)
                                                        rowFlag -= 2;
                                                    strContent.Append(Utility.Print.GetPrintNum(BizCommon.TrimZero(BizCommon.FormatPrice(d.real_prc.Value)), SysPara.Instance.setupPrintPageSet.PriceWidth + rowFlag));
                                                }
                                            }
                                            else
                                            {
                                                strContent.Append(Utility.Print.GetPrintNum(BizCommon.TrimZero(BizCommon.FormatPrice(d.real_prc.Value)), (SysPara.Instance.setupPrintPageSet.PriceWidth)));
                                            }
                                        }
                                        // When price printing is off, a blank field of PriceWidth
                                        // + rowFlag is added on top of what the branches above
                                        // wrote.
                                        if (!SysPara.Instance.setupPrintPageSet.IsPrintPrice)
                                            strContent.Append(Utility.Print.GetPrintNum("", (SysPara.Instance.setupPrintPageSet.PriceWidth) + rowFlag));


                                        // Rows flagged "01" get a blank quantity field unless
                                        // IsPrintWAmount is on. The nested test repeats the outer
                                        // condition.
                                        if (d.item_flag == "01" && !SysPara.Instance.setupPrintPageSet.IsPrintWAmount)
                                        {
                                            if (!SysPara.Instance.setupPrintPageSet.IsPrintWAmount)
                                            {
                                                if (SysPara.Instance.setupPrintPageSet.IsPrintQty)
                                                    strContent.Append(MILELOR.Utility.Print.GetPrintNum("", (SysPara.Instance.setupPrintPageSet.QtyWidth) - 2));//数量
                                            }

                                        }
                                        else
                                        {
                                            // In the Restaurant trade quantity and unit share one
                                            // field. Non-restaurant rows print the quantity alone
                                            // and the unit in its own field further on.
                                            if (SysPara.Trade != PosTrade.Restaurant)
                                            {
                                                if (SysPara.Instance.setupPrintPageSet.IsPrintQty)
                                                    strContent.Append(MILELOR.Utility.Print.GetPrintNum(BizCommon.TrimZero(BizCommon.FormatQty(d.sub_qty.Value)), SysPara.Instance.setupPrintPageSet.QtyWidth - 2));//数量
                                            }
                                            else
                                            {
                                                // unitAndQty is "qty/unit" when both are enabled and
                                                // unit_no has text, e.g. "2/份". Otherwise it is the
                                                // quantity alone, or the unit alone, or an empty
                                                // field of QtyWidth - 2.
                                                string unitAndQty = "";
                                                if (SysPara.Instance.setupPrintPageSet.IsPrintQty && SysPara.Instance.setupPrintPageSet.IsPrintUnit && !string.IsNullOrWhiteSpace(d.unit_no))
                                                {
                                                    unitAndQty = BizCommon.TrimZero(BizCommon.FormatQty(d.sub_qty.Value)) + "/" + d.unit_no;
                                                }
                                                else if (SysPara.Instance.setupPrintPageSet.IsPrintQty)
                                                {
                                                    unitAndQty = BizCommon.TrimZero(BizCommon.FormatQty(d.sub_qty.Value));
                                                }
                                                else if (SysPara.Instance.setupPrintPageSet.IsPrintUnit && !string.IsNullOrWhiteSpace(d.unit_no))
                                                {
                                                    unitAndQty = d.unit_no;
                                                }
                                                strContent.Append(Utility.Print.GetPrintNum(unitAndQty, (SysPara.Instance.setupPrintPageSet.QtyWidth) - 2));
                                            }
                                        }

                                        // The separate 4-column unit field is skipped for
                                        // restaurants, because their unit already sits in the
                                        // combined field.
                                        if (!(SysPara.Trade == PosTrade.Restaurant))
                                        {
                                            if (SysPara.Instance.setupPrintPageSet.IsPrintUnit && !string.IsNullOrWhiteSpace(d.unit_no))
                                            {
                                                strContent.Append(Utility.Print.GetPrintNum(d.unit_no, 4));//量
                                            }
                                        }

                                        // The amount field closes the row at SumMoneyWidth when
                                        // IsPrintSumMoney is on.
                                        if (SysPara.Instance.setupPrintPageSet.IsPrintSumMoney)
                                            strContent.Append(Utility.Print.GetPrintNum(BizCommon.TrimZero(UtilityHandler.TryMath(d.real_amt.Value)), (SysPara.Instance.setupPrintPageSet.SumMoneyWidth)));//金额
                                        #endregion
                                    }

                                    // A per-line remark prints only when remarks are enabled, the
                                    // row has isDPRemard set and sale_memo has text. It is
                                    // prefixed with "备注：" and padded with six spaces. The grouped
                                    // loops print sale_memo as it is.
                                    if (SysPara.Instance.setupPrintPageSet.IsPrintDPRemark && d.isDPRemard && !string.IsNullOrEmpty(d.sale_memo))
                                    {
                                        string itemRemark = "备注：" + d.sale_memo + "      ";
                                        int itemRemarkRow = 1;
                                        // Remark lines are PageWidth - 12 columns wide, 20 on a
                                        // 32-column page.
                                        int itmeRemarkSubLen = SysPara.Instance.setupPrintPageSet.PageWidth - 12;

                                        // Trace with a 20-column width and a 45-column remark: 45
                                        // / 20 leaves 5, so 3 rows. The slices start at 0, 20 and
                                        // 40 with widths 20, 20 and 5. A remark of 20 columns or
                                        // fewer is written whole.
                                        if (Utility.Print.GetSubString(itemRemark) > itmeRemarkSubLen)
                                        {
                                            if (Utility.Print.GetSubString(itemRemark) % itmeRemarkSubLen == 0)
                                            {
                                                itemRemarkRow = Utility.Print.GetSubString(itemRemark) / itmeRemarkSubLen;
                                            }
                                            else
                                            {
                                                itemRemarkRow = Utility.Print.GetSubString(itemRemark) / itmeRemarkSubLen + 1;
                                            }
                                            // The loop reuses itmeRemarkSubLen as both the window
                                            // width and the width of the final slice, so the width
                                            // is reset to PageWidth - 12 on each full pass.
                                            for (int j = 0; j < itemRemarkRow; j++)
                                            {
                                                if (itmeRemarkSubLen * (1 + j) > Utility.Print.GetSubString(itemRemark))
                                                {
                                                    itmeRemarkSubLen = Utility.Print.GetSubString(itemRemark) - itmeRemarkSubLen * j;
                                                }
                                                else
                                                {
                                                    itmeRemarkSubLen = SysPara.Instance.setupPrintPageSet.PageWidth - 12;
                                                }
                                                memo = Utility.Print.GetSubString(itemRemark, j * (SysPara.Instance.setupPrintPageSet.PageWidth - 12), itmeRemarkSubLen);
                                                // Each remark slice is written after a newline, so
                                                // the remark starts below the row's numeric columns.
                                                // Blank slices are dropped.
                                                if (!string.IsNullOrEmpty(memo) && memo.Trim().Length > 0) { strContent.AppendFormat("\n{0}", memo); }
                                            }
                                        }
                                        else
                                        {
                                            strContent.AppendFormat("\n{0}", itemRemark);
                                        }
                                    }

                                    // This newline ends the row, or its last remark line, in the
                                    // grouped loops; it is written unconditionally.
                                    strContent.Append("\n");

                                    #region  期初期初特殊显示
                                    // Discount details need the original price to be above the
                                    // selling price. Inside, one of three flags must be on, the
                                    // original price must not be zero, which keeps the rate
                                    // division valid, and sheet_type must be "11". The closing
                                    // newline follows whenever the outer test passes.
                                    if (d.org_prc.ToDecimal() > d.real_prc.ToDecimal())
                                    {
                                        #region 原价
                                        // ToDecimal reads the nullable prices for the comparisons,
                                        // while the formatting below reads .Value directly.
                                        if ((SysPara.Instance.setupPrintPageSet.IsPrintOrgPrice || SysPara.Instance.setupPrintPageSet.IsPrintDiscountRate || SysPara.Instance.setupPrintPageSet.SpecresultDiscountRate)
                                            && d.org_prc.ToDecimal() != 0M
                                            && master.sheet_type == "11")
                                        {
                                            if (SysPara.Instance.setupPrintPageSet.IsPrintOrgPrice)
                                            {

                                                string text = MILELOR.Utility.StringOp.TryUse("原价", SysPara.Instance.setupPrintTitleSet.PrintItemOrgPrc);
                                                // The original price goes into a 12-column field,
                                                // e.g. "原价:10", under the built-in label or the
                                                // configured PrintItemOrgPrc title chosen by
                                                // StringOp.TryUse.
                                                strContent.Append(Utility.Print.GetPrintNum(text + ":" + BizCommon.TrimZero(BizCommon.FormatPrice(d.org_prc.Value)), 12));
                                            }

                                            // spec_sheet is trimmed and a null becomes "", so the
                                            // promotion lookup is attempted only for rows that
                                            // carry a spec sheet.
                                            var rst = d.spec_sheet == null ? "" : d.spec_sheet.Trim();

                                            // With SpecresultDiscountRate on, BizPrice.GetposSpec
                                            // is asked about the sheet. A discount-type result
                                            // prints zkrate × 100, so 0.85 prints "85%". Any other
                                            // result falls back to the plain rate or the
                                            // allowance.
                                            if (SysPara.Instance.setupPrintPageSet.SpecresultDiscountRate && rst != "")
                                            {
                                                pos_speczk wm = BizPrice.GetposSpec(rst);
                                                if (wm.iszk)
                                                {
                                                    string text = MILELOR.Utility.StringOp.TryUse("促销折扣率", SysPara.Instance.setupPrintTitleSet.PrintDiscountRate);
                                                    // Promotion and plain rates use a 17-column field,
                                                    // and the allowance uses 15.
                                                    strContent.Append(Utility.Print.GetPrintNum(text + ":" + BizCommon.TrimZero(BizCommon.FormatPrice(wm.zkrate * 100)) + "%", 17));
                                                }
                                                else
                                                {
                                                    if (SysPara.Instance.setupPrintPageSet.IsPrintDiscountRate)
                                                    {
                                                        string text = MILELOR.Utility.StringOp.TryUse("折扣率", SysPara.Instance.setupPrintTitleSet.PrintDiscountRate);
                                                        // The plain rate is real over original times 100, so
                                                        // 8 / 10 × 100 prints "80%". The allowance is the
                                                        // price gap times the quantity, so (10 - 8) × 3
                                                        // prints 6.
                                                        strContent.Append(Utility.Print.GetPrintNum(text + ":" + BizCommon.TrimZero(BizCommon.FormatPrice(d.real_prc.Value / d.org_prc.Value * 100)) + "%", 17));
                                                    }
                                                    else
                                                    {
                                                        string text = MILELOR.Utility.StringOp.TryUse("折让", SysPara.Instance.setupPrintTitleSet.PrintItemDisPrc);
                                                        // The allowance is used when the promotion is not a
                                                        // discount type and IsPrintDiscountRate is off.
                                                        strContent.Append(Utility.Print.GetPrintNum(text + ":" + BizCommon.TrimZero(BizCommon.FormatPrice((d.org_prc.Value - d.real_prc.Value) * d.sub_qty.Value)), 15));
                                                    }
                                                }
                                            }
                                            else if (SysPara.Instance.setupPrintPageSet.IsPrintDiscountRate)
                                            {
                                                string text = MILELOR.Utility.StringOp.TryUse("折扣率", SysPara.Instance.setupPrintTitleSet.PrintDiscountRate);
                                                strContent.Append(Utility.Print.GetPrintNum(text + ":" + BizCommon.TrimZero(BizCommon.FormatPrice(d.real_prc.Value / d.org_prc.Value * 100)) + "%", 17));
                                            }
                                            else
                                            {
                                                string text = MILELOR.Utility.StringOp.TryUse("折让", SysPara.Instance.setupPrintTitleSet.PrintItemDisPrc);
                                                strContent.Append(Utility.Print.GetPrintNum(text + ":" + BizCommon.TrimZero(BizCommon.FormatPrice((d.org_prc.Value - d.real_prc.Value) * d.sub_qty.Value)), 15));
                                            }
                                        }
                                        #endregion

                                        // This newline ends the discount line. It is also written
                                        // when none of the inner fields were printed.
                                        strContent.Append("\n");
                                    }
                                    #endregion

                                    // With per-item salespeople, the row's sale_man appears under
                                    // the row as a name from GetSaleManName, followed by an extra
                                    // blank line.
                                    if (priceShowSales)
                                    {
                                        subNoRemark = d.sale_man;
                                        if (!string.IsNullOrWhiteSpace(subNoRemark) && SysPara.Instance.setupPrintPageSet.IsPrintSaleman)
                                        {
                                            subName = "营业员";
                                            if (!string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintTitleSet.PrintSaleMan))
                                            {
                                                subName = SysPara.Instance.setupPrintTitleSet.PrintSaleMan;
                                            }
                                            // The extra newline leaves a blank gap between this
                                            // row's salesperson and the next item.
                                            strContent.AppendFormat("{0}:{1} \n", subName, BizSysOper.GetSaleManName(subNoRemark));
                                            strContent.Append("\n");
                                        }
                                    }

                                    #region  打印口味
                                    // Restaurant taste text for the row is found by item_id and
                                    // sheet_sort through GetTastePrintText. It is appended only
                                    // when it has text and IsPrintTastes is on.
                                    if (SysPara.Trade == PosTrade.Restaurant)
                                    {
                                        string posTaste = GetTastePrintText(detailTastes, MILELOR.Utility.Utils.ToIntEx(d.item_id), d.sheet_sort);
                                        if (!string.IsNullOrWhiteSpace(posTaste) && SysPara.Instance.setupPrintPageSet.IsPrintTastes)
                                            strContent.Append(posTaste);
                                    }

                                    #region  打印套餐里面的物料
                                    // Combo children print when IsPrintDetailcs is on. Each child
                                    // is looked up by child_id and printed indented by two spaces,
                                    // with add_range as its price, cs_qty as its quantity and
                                    // add_range × the parent's sub_qty as its amount: 2 × 3 prints
                                    // 6.
                                    if (SysPara.Instance.setupFoodSet.IsPrintDetailcs)
                                    {
                                        if (d.detailcss != null && d.detailcss.Count > 0)
                                        {
                                            #region 装载物料的属性
                                            // One BizItemInfo serves all the children of this
                                            // parent row; d1 is overwritten on each pass.
                                            BizItemInfo bizItemInfo = new BizItemInfo();
                                            bi_item d1 = null;
                                            foreach (pos_detailcs p in d.detailcss)
                                            {

                                                // child_id is turned into a string before the
                                                // catalogue lookup. The fetched bi_item supplies
                                                // code, barcode and name.
                                                d1 = bizItemInfo.GetItemInfo(MILELOR.Utility.Utils.ToStringEx(p.child_id));
                                                // The two-space lead sets children apart from
                                                // numbered parent rows; children get no row number.
                                                strContent.Append(MILELOR.Utility.Print.GetPrintText("  ", 2));
                                                if (SysPara.Instance.setupPrintPageSet.isPrintSubno)
                                                    strContent.Append(MILELOR.Utility.Print.GetPrintText(d1.item_subno, SysPara.Instance.setupPrintPageSet.SubnoWidth));

                                                if (SysPara.Instance.setupPrintPageSet.IsPrintBarcode)
                                                {
                                                    int itemlen = SysPara.Instance.setupPrintPageSet.PrintBarcodeLen;
                                                    // Child barcodes are cut to the last PrintBarcodeLen
                                                    // characters on the fetched bi_item, then written at
                                                    // BarcodeWidth with no slash.
                                                    if (d1.item_barcode.Length > itemlen)
                                                    {
                                                        d1.item_barcode = d1.item_barcode.Substring(d1.item_barcode.Length - itemlen, itemlen);
                                                    }
                                                    strContent.Append(Utility.Print.GetPrintText(d1.item_barcode, SysPara.Instance.setupPrintPageSet.BarcodeWidth));
                                                }

                                                // Child names are written at NameWidth. In the
                                                // grouped loops no size is added.
                                                strContent.Append(MILELOR.Utility.Print.GetPrintText(d1.item_name, SysPara.Instance.setupPrintPageSet.NameWidth));

                                                // The child price follows the parent's rule: on a
                                                // new line widened by rowFlag in the separate-line
                                                // layout, else inline at PriceWidth.
                                                if (SysPara.Instance.setupPrintPageSet.IsPrintSubNoNewLine)
                                                {
                                                    strContent.Append("\n");
                                                    if (SysPara.Instance.setupPrintPageSet.IsPrintPrice)
                                                    {
                                                        strContent.Append(Utility.Print.GetPrintNum(BizCommon.TrimZero(BizCommon.FormatPrice(p.add_range)), (SysPara.Instance.setupPrintPageSet.PriceWidth) + rowFlag));//单价
                                                    }
                                                }
                                                else
                                                    strContent.Append(MILELOR.Utility.Print.GetPrintNum(BizCommon.TrimZero(BizCommon.FormatPrice(p.add_range)), (SysPara.Instance.setupPrintPageSet.PriceWidth)));//单价


                                                // The child quantity uses the full QtyWidth, not
                                                // QtyWidth - 2 as on parent rows.
                                                if (SysPara.Instance.setupPrintPageSet.IsPrintQty)
                                                    strContent.Append(MILELOR.Utility.Print.GetPrintNum(BizCommon.TrimZero(BizCommon.FormatQty(p.cs_qty.Value)), (SysPara.Instance.setupPrintPageSet.QtyWidth)));//数量

                                                // The child amount multiplies the child's add_range
                                                // by the parent's sub_qty, not by the child's own
                                                // cs_qty.
                                                if (SysPara.Instance.setupPrintPageSet.IsPrintSumMoney)
                                                    strContent.Append(Utility.Print.GetPrintNum(BizCommon.TrimZero(UtilityHandler.TryMath(p.add_range * d.sub_qty.Value)), (SysPara.Instance.setupPrintPageSet.SumMoneyWidth)));//金额

                                                strContent.Append("\n");

                                                #region 打印物料的套餐里面的口味

                                                // A child's tastes are matched by child_id and the
                                                // child's own sheet_sort, in the Restaurant trade
                                                // only.
                                                if (SysPara.Trade == PosTrade.Restaurant)
                                                {
                                                    string posTaste2 = GetTastePrintText(detailTastes, MILELOR.Utility.Utils.ToIntEx(p.child_id), p.sheet_sort);
                                                    if (!string.IsNullOrWhiteSpace(posTaste2) && SysPara.Instance.setupPrintPageSet.IsPrintTastes)
                                                        strContent.Append(posTaste2);
                                                }

                                                #endregion
                                            }
                                            #endregion
                                        }
                                    }

                                    #endregion

                                    #endregion

                                    // The row number advances only for printed parent rows.
                                    // Children, tastes and salesperson lines take no number.
                                    sRowCount++;
                                }
                            }
                        }

                    }
                    else
                    {
                        // Flat posDeailDest list: the same fields as the grouped version, without
                        // category headings. The differences are noted where they occur.
                        foreach (pos_detail detail in posDeailDest)
                        {

                            // As in the grouped loops, zero-amount rows are dropped unless
                            // give-aways are printed.
                            if (!SysPara.Instance.setupPrintPageSet.IsPrintGiveGoods && detail.real_amt == 0)
                            {
                                continue;
                            }

                            var itemname = detail.item_name;
                            if (!string.IsNullOrEmpty(detail.tmpitem_name))
                                itemname = detail.tmpitem_name;

                            // itemQty counts only rows that got past the zero-amount filter.
                            itemQty += MILELOR.Utility.Utils.ToDecimal(detail.sub_qty);
                            // Both branches of IsPrintNameOnlyRow write the same number and "、".
                            if (SysPara.Instance.setupPrintPageSet.IsPrintNameOnlyRow)
                                strContent.Append(MILELOR.Utility.Print.GetPrintText(MILELOR.Utility.Utils.ToStringEx(sRowCount), (MILELOR.Utility.Utils.ToStringEx(sRowCount).Length)) + "、");
                            else
                                strContent.Append(MILELOR.Utility.Print.GetPrintText(MILELOR.Utility.Utils.ToStringEx(sRowCount), (MILELOR.Utility.Utils.ToStringEx(sRowCount).Length)) + "、");

                            if (SysPara.Instance.setupPrintPageSet.isPrintSubno)
                            {
                                if (!string.IsNullOrWhiteSpace(detail.item_subno))
                                    strContent.Append(MILELOR.Utility.Print.GetPrintText(detail.item_subno, detail.item_subno.Length) + "/");
                                else
                                    strContent.Append(Utility.Print.GetPrintText(detail.item_subno, SysPara.Instance.setupPrintPageSet.SubnoWidth));
                            }


                            // The barcode section works as in the grouped loop, except for its
                            // fallback when the chosen barcode is empty.
                            if (SysPara.Instance.setupPrintPageSet.IsPrintBarcode)
                            {
                                int itemlen = SysPara.Instance.setupPrintPageSet.PrintBarcodeLen;
                                // input_bar is trimmed to its tail and written back to the row, as
                                // in the grouped loop.
                                if (detail.input_bar.Length > itemlen)
                                    detail.input_bar = detail.input_bar.Substring(detail.input_bar.Length - itemlen, itemlen);

                                var itembar = detail.item_barcode;
                                if (SysPara.Instance.setupPrintPageSet.IsPrintInputBarCode)
                                    itembar = !string.IsNullOrWhiteSpace(detail.input_bar) ? detail.input_bar : detail.item_barcode;
                                if (!string.IsNullOrWhiteSpace(itembar) && itembar?.Length > itemlen)
                                    itembar = itembar.Substring(itembar.Length - itemlen, itemlen);

                                if (!string.IsNullOrWhiteSpace(itembar))
                                    strContent.Append(MILELOR.Utility.Print.GetPrintText(itembar, itembar.Length) + "/");
                                else
                                {
                                    // When the chosen barcode is empty, the test on item_subno
                                    // decides between writing input_bar at its own length with "/"
                                    // and padding input_bar to BarcodeWidth.
                                    if (!string.IsNullOrWhiteSpace(detail.item_subno))
                                        strContent.Append(MILELOR.Utility.Print.GetPrintText(detail.input_bar, detail.input_bar.Length) + "/");
                                    else
                                        strContent.Append(Utility.Print.GetPrintText(detail.input_bar, SysPara.Instance.setupPrintPageSet.BarcodeWidth));
                                }
                            }

                            #region TJDB价格打印部分
                            var itemnames = itemname;
                            #endregion

                            // Give-away rows get the bracketed give label before the name, as in
                            // the grouped loops.
                            if (detail.real_amt == 0m)
                            {
                                var strZs = "赠送";
                                if (!string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintTitleSet.PrintGive))
                                {
                                    strZs = SysPara.Instance.setupPrintTitleSet.PrintGive;
                                }
                                itemnames = "[" + strZs + "]" + itemname;
                            }

                            // The wrapped-name layout in the flat loops differs in three places:
                            // the code width, the form of the size suffix and the offset of the
                            // wrapped lines.
                            if (SysPara.Instance.setupPrintPageSet.IsPrintNameFeedLine && SysPara.Instance.setupPrintPageSet.IsPrintSubNoNewLine)
                            {
                                int itemSize = 1;
                                string itemPrint = string.Empty;

                                #region 货号
                                // The item code is written at its own length with "/" appended,
                                // not at SubnoWidth. A null item_subno throws at .Length when
                                // IsPrintSubno is on.
                                if (SysPara.Instance.setupPrintPageSet.isPrintSubno)
                                    itemPrint += MILELOR.Utility.Print.GetPrintText(detail.item_subno + "/", detail.item_subno.Length);
                                #endregion

                                #region 条码
                                // The barcode part of the wrapped string uses item_barcode with
                                // input_bar as the fallback.
                                if (SysPara.Instance.setupPrintPageSet.IsPrintBarcode)
                                {
                                    int itemlen = SysPara.Instance.setupPrintPageSet.PrintBarcodeLen;
                                    if (detail.input_bar.Length > itemlen)
                                        detail.input_bar = detail.input_bar.Substring(detail.input_bar.Length - itemlen, itemlen);

                                    var itembar = detail.item_barcode;
                                    if (!string.IsNullOrWhiteSpace(itembar) && itembar?.Length > itemlen)
                                        itembar = itembar.Substring(itembar.Length - itemlen, itemlen);

                                    if (!string.IsNullOrWhiteSpace(itembar))
                                        itemPrint += MILELOR.Utility.Print.GetPrintText(itembar, itembar.Length) + "/";
                                    else
                                    {
                                        if (!string.IsNullOrWhiteSpace(detail.input_bar))
                                            itemPrint += MILELOR.Utility.Print.GetPrintText(detail.input_bar, detail.input_bar.Length) + "/";
                                        else
                                            itemPrint += Utility.Print.GetPrintText(detail.input_bar, SysPara.Instance.setupPrintPageSet.BarcodeWidth);
                                    }
                                }
                                #endregion

                                // nameSize is measured as in the grouped loop but is overwritten
                                // inside the wrap loop below.
                                int nameSize = MILELOR.Utility.Print.GetSubString(itemPrint) + 2;
                                itemPrint += (itemnames + "      ");
                                MILELOR.Utility.Log.WriteDebug("规格:" + detail.item_size);
                                #region 规格
                                if (SysPara.Instance.setupPrintPageSet.IsPrintItemSize && !string.IsNullOrEmpty(detail.item_size) && detail.item_size.Trim() != "")
                                {
                                    MILELOR.Utility.Log.WriteDebug("打印规格:" + detail.item_size);
                                    // Here the size is added to the wrapped string without
                                    // parentheses.
                                    itemPrint += detail.item_size;
                                }
                                #endregion

                                int page_total_item_size = SysPara.Instance.setupPrintPageSet.PageWidth - 5;

                                #region 名称

                                // The line count is worked out the same way: the ceiling of the
                                // width over PageWidth.
                                if (Utility.Print.GetSubString(itemPrint) > SysPara.Instance.setupPrintPageSet.PageWidth)
                                {
                                    if (Utility.Print.GetSubString(itemPrint) % SysPara.Instance.setupPrintPageSet.PageWidth == 0)
                                    {
                                        itemSize = Utility.Print.GetSubString(itemPrint) / SysPara.Instance.setupPrintPageSet.PageWidth;
                                    }
                                    else
                                    {
                                        itemSize = Utility.Print.GetSubString(itemPrint) / SysPara.Instance.setupPrintPageSet.PageWidth + 1;
                                    }
                                    // The window is PageWidth - 5 and the last slice starts two
                                    // columns before its window.
                                    for (int j = 0; j < itemSize; j++)
                                    {
                                        if (page_total_item_size * (1 + j) > Utility.Print.GetSubString(itemPrint))
                                        {
                                            page_total_item_size = Utility.Print.GetSubString(itemPrint) - page_total_item_size * j;
                                        }
                                        else
                                        {
                                            page_total_item_size = SysPara.Instance.setupPrintPageSet.PageWidth - 5;
                                        }
                                        if (j + 1 == itemSize)
                                        {

                                            memo = Utility.Print.GetSubString(itemPrint, j * (SysPara.Instance.setupPrintPageSet.PageWidth - 5) - 2, page_total_item_size);
                                            if (!string.IsNullOrEmpty(memo) && memo.Trim().Length > 0) { strContent.AppendFormat("{0}", memo); }
                                        }
                                        else
                                        {
                                            // Non-final lines here start one column into their
                                            // window because nameSize is set to 1. With windows of
                                            // 27 the slices begin at 1, 28 and 55 and are 26 wide.
                                            nameSize = 1;

                                            if (page_total_item_size - nameSize > 0)
                                            {
                                                memo = Utility.Print.GetSubString(itemPrint, j * (SysPara.Instance.setupPrintPageSet.PageWidth - 5) + nameSize, page_total_item_size - nameSize);
                                            }
                                            else
                                            {
                                                memo = itemPrint;
                                            }


                                            if (!string.IsNullOrEmpty(memo) && memo.Trim().Length > 0) { strContent.AppendFormat("{0}\n", memo); }
                                        }
                                    }
                                }
                                else
                                {
                                    // Unwrapped names carry the size in parentheses, unlike the
                                    // wrapped string above.
                                    MILELOR.Utility.Log.WriteDebug("规格:" + detail.item_size);
                                    if (SysPara.Instance.setupPrintPageSet.IsPrintItemSize && !string.IsNullOrEmpty(detail.item_size) && detail.item_size.Trim() != "")
                                    {
                                        MILELOR.Utility.Log.WriteDebug("打印规格:" + detail.item_size);
                                        itemnames += string.Format("({0})", detail.item_size);
                                    }
                                    strContent.AppendFormat("{0}", itemnames);
                                }
                                #endregion
                            }
                            else
                            {
                                // The standard layout writes the name, with any size in
                                // parentheses, at NameWidth.
                                MILELOR.Utility.Log.WriteDebug("规格:" + detail.item_size);
                                if (SysPara.Instance.setupPrintPageSet.IsPrintItemSize && !string.IsNullOrEmpty(detail.item_size) && detail.item_size.Trim() != "")
                                {
                                    MILELOR.Utility.Log.WriteDebug("打印规格:" + detail.item_size);
                                    strContent.Append(MILELOR.Utility.Print.GetPrintText(itemnames + string.Format("({0})", detail.item_size), SysPara.Instance.setupPrintPageSet.NameWidth));
                                }
                                else
                                    strContent.Append(MILELOR.Utility.Print.GetPrintText(itemnames, SysPara.Instance.setupPrintPageSet.NameWidth));
                            }

                            // The WaMart colour and size columns use the same widths as in the
                            // grouped loops: colour +14 or +9, size after colour +0 or +4, size
                            // alone +10.
                            if (SysPara.Trade == PosTrade.WaMart)
                            {
                                #region 万码
                                if (SysPara.Instance.setupPrintPageSet.PageWidth < 50 && (SysPara.Instance.setupPrintPageSet.IsPrintSize || SysPara.Instance.setupPrintPageSet.IsPrintColor))
                                {
                                    strContent.Append("\n");
                                    if (SysPara.Instance.setupPrintPageSet.IsPrintColor)
                                    {
                                        if (SysPara.Instance.setupPrintPageSet.IsSelect58Style)
                                        {
                                            strContent.Append(Utility.Print.GetPrintNum(detail.color_name.ToStringEx(), SysPara.Instance.setupPrintPageSet.ColorWidth + 14));
                                            if (SysPara.Instance.setupPrintPageSet.IsPrintSize)
                                                strContent.Append(Utility.Print.GetPrintNum(detail.cm_name.ToStringEx(), SysPara.Instance.setupPrintPageSet.CMWidth));

                                        }
                                        else
                                        {
                                            strContent.Append(Utility.Print.GetPrintNum(detail.color_name.ToStringEx(), SysPara.Instance.setupPrintPageSet.ColorWidth + 9));
                                            if (SysPara.Instance.setupPrintPageSet.IsPrintSize)
                                                strContent.Append(MILELOR.Utility.Print.GetPrintNum(detail.cm_name.ToStringEx(), SysPara.Instance.setupPrintPageSet.CMWidth + 4));
                                        }
                                    }
                                    else
                                    {
                                        if (SysPara.Instance.setupPrintPageSet.IsPrintSize)
                                            strContent.Append(MILELOR.Utility.Print.GetPrintNum(detail.cm_name.ToStringEx(), SysPara.Instance.setupPrintPageSet.CMWidth + 10));
                                    }
                                }
                                else
                                {
                                    strContent.Append("\n");
                                    if (SysPara.Instance.setupPrintPageSet.IsPrintColor)
                                    {
                                        if (SysPara.Instance.setupPrintPageSet.IsSelect58Style)
                                        {
                                            strContent.Append(Utility.Print.GetPrintNum(detail.color_name.ToStringEx(), SysPara.Instance.setupPrintPageSet.ColorWidth + 14));
                                            if (SysPara.Instance.setupPrintPageSet.IsPrintSize)
                                                strContent.Append(Utility.Print.GetPrintNum(detail.cm_name.ToStringEx(), SysPara.Instance.setupPrintPageSet.CMWidth));

                                        }
                                        else
                                        {
                                            strContent.Append(Utility.Print.GetPrintNum(detail.color_name.ToStringEx(), SysPara.Instance.setupPrintPageSet.ColorWidth + 9));
                                            if (SysPara.Instance.setupPrintPageSet.IsPrintSize)
                                                strContent.Append(MILELOR.Utility.Print.GetPrintNum(detail.cm_name.ToStringEx(), SysPara.Instance.setupPrintPageSet.CMWidth + 4));
                                        }
                                    }
                                    else
                                    {
                                        if (SysPara.Instance.setupPrintPageSet.IsPrintSize)
                                            strContent.Append(MILELOR.Utility.Print.GetPrintNum(detail.cm_name.ToStringEx(), SysPara.Instance.setupPrintPageSet.CMWidth + 10));

                                    }
                                }
                                // WaMart price handling matches the grouped loop, including the
                                // rowFlag drop while row 1 is written.
                                if (SysPara.Instance.setupPrintPageSet.IsPrintSize || SysPara.Instance.setupPrintPageSet.IsPrintColor)
                                {
                                    if (SysPara.Instance.setupPrintPageSet.IsPrintPrice)
                                    {
                                        int page_num = SysPara.Instance.setupPrintPageSet.PriceWidth;
                                        if (SysPara.Instance.setupPrintPageSet.IsPrintUnit && sRowCount == 1)
                                            rowFlag -= 2;
                                        if (SysPara.Instance.setupPrintPageSet.IsPrintSubNoNewLine)
                                        {
                                            strContent.Append("\n");
                                            page_num = (SysPara.Instance.setupPrintPageSet.PriceWidth) + (rowFlag);
                                        }

                                        strContent.Append(Utility.Print.GetPrintNum(BizCommon.TrimZero(BizCommon.FormatPrice(detail.real_prc.Value)), page_num));//单价
                                    }
                                    else
                                    {
                                        int page_num = SysPara.Instance.setupPrintPageSet.PriceWidth;
                                        if (SysPara.Instance.setupPrintPageSet.IsPrintUnit && sRowCount == 1)
                                            rowFlag -= 2;
                                        if (SysPara.Instance.setupPrintPageSet.IsPrintSubNoNewLine)
                                        {
                                            strContent.Append("\n");
                                            page_num = (SysPara.Instance.setupPrintPageSet.PriceWidth) + (rowFlag);
                                        }
                                        strContent.Append(Utility.Print.GetPrintNum("", page_num));//单价
                                    }
                                }
                                else
                                {
                                    // Neither colour nor size: the price goes on a new line only
                                    // in the separate-line layout.
                                    if (SysPara.Instance.setupPrintPageSet.IsPrintSubNoNewLine)
                                    {
                                        strContent.Append("\n");
                                        if (SysPara.Instance.setupPrintPageSet.IsPrintPrice)
                                        {
                                            if (SysPara.Instance.setupPrintPageSet.IsPrintUnit && sRowCount == 1)
                                                rowFlag -= 2;
                                            strContent.Append(Utility.Print.GetPrintNum(BizCommon.TrimZero(BizCommon.FormatPrice(detail.real_prc.Value)), SysPara.Instance.setupPrintPageSet.PriceWidth + rowFlag));
                                        }
                                    }
                                    else
                                    {
                                        strContent.Append(Utility.Print.GetPrintNum(BizCommon.TrimZero(BizCommon.FormatPrice(detail.real_prc.Value)), (SysPara.Instance.setupPrintPageSet.PriceWidth)));
                                    }
                                }

                                // The flat WaMart rows write the quantity at the full QtyWidth,
                                // two columns wider than the grouped WaMart rows.
                                if (SysPara.Instance.setupPrintPageSet.IsPrintQty)
                                    strContent.Append(MILELOR.Utility.Print.GetPrintNum(BizCommon.TrimZero(BizCommon.FormatQty(detail.sub_qty.Value)), (SysPara.Instance.setupPrintPageSet.QtyWidth)));//数量

                                // The unit field is 4 columns and needs unit_no to have text.
                                if (SysPara.Instance.setupPrintPageSet.IsPrintUnit && !string.IsNullOrWhiteSpace(detail.unit_no))
                                {
                                    strContent.Append(Utility.Print.GetPrintNum(detail.unit_no, 4));//量
                                }

                                // The amount is real_amt through TryMath and TrimZero at
                                // SumMoneyWidth.
                                if (SysPara.Instance.setupPrintPageSet.IsPrintSumMoney)
                                    strContent.Append(Utility.Print.GetPrintNum(BizCommon.TrimZero(UtilityHandler.TryMath(detail.real_amt.Value)), (SysPara.Instance.setupPrintPageSet.SumMoneyWidth)));//金额
                                #endregion
                            }
                            else
                            {
                                #region Be新打印格式
                                // Non-WaMart price logic matches the grouped loop: rows flagged
                                // "01" get a blank price unless IsPrintWPrice is on.
                                if (detail.item_flag == "01" && !SysPara.Instance.setupPrintPageSet.IsPrintWPrice)
                                {
                                    if (SysPara.Instance.setupPrintPageSet.IsPrintSubNoNewLine)
                                    {
                                        strContent.Append("\n");
                                        if (SysPara.Instance.setupPrintPageSet.IsPrintPrice)
                                        {
                                            if (SysPara.Instance.setupPrintPageSet.IsPrintUnit && sRowCount == 1)
                                                rowFlag -= 2;
                                            strContent.Append(Utility.Print.GetPrintNum("", SysPara.Instance.setupPrintPageSet.PriceWidth + rowFlag));
                                        }
                                    }
                                    else
                                    {
                                        strContent.Append(Utility.Print.GetPrintNum("", SysPara.Instance.setupPrintPageSet.PriceWidth));
                                    }
                                }
                                else
                                {
                                    if (SysPara.Instance.setupPrintPageSet.IsPrintSubNoNewLine)
                                    {
                                        strContent.Append("\n");
                                        if (SysPara.Instance.setupPrintPageSet.IsPrintPrice)
                                        {
                                            if (SysPara.Instance.setupPrintPageSet.IsPrintUnit && sRowCount == 1)
                                                rowFlag -= 2;
                                            strContent.Append(Utility.Print.GetPrintNum(BizCommon.TrimZero(BizCommon.FormatPrice(detail.real_prc.Value)), SysPara.Instance.setupPrintPageSet.PriceWidth + rowFlag));
                                        }
                                    }
                                    else
                                    {
                                        strContent.Append(Utility.Print.GetPrintNum(BizCommon.TrimZero(BizCommon.FormatPrice(detail.real_prc.Value)), (SysPara.Instance.setupPrintPageSet.PriceWidth)));
                                    }
                                }
                                // With price printing off, a blank PriceWidth + rowFlag field
                                // keeps the space the price would take.
                                if (!SysPara.Instance.setupPrintPageSet.IsPrintPrice)
                                    strContent.Append(Utility.Print.GetPrintNum("", (SysPara.Instance.setupPrintPageSet.PriceWidth) + rowFlag));

                                // Rows flagged "01" leave the quantity blank unless IsPrintWAmount
                                // is on.
                                if (detail.item_flag == "01" && !SysPara.Instance.setupPrintPageSet.IsPrintWAmount)
                                {
                                    if (!SysPara.Instance.setupPrintPageSet.IsPrintWAmount)
                                    {
                                        if (SysPara.Instance.setupPrintPageSet.IsPrintQty)
                                            strContent.Append(MILELOR.Utility.Print.GetPrintNum("", (SysPara.Instance.setupPrintPageSet.QtyWidth) - 2));//数量
                                    }

                                }
                                else
                                {
                                    // This loop has no restaurant merge: the quantity is printed
                                    // alone for every trade.
                                    if (SysPara.Instance.setupPrintPageSet.IsPrintQty)
                                        strContent.Append(MILELOR.Utility.Print.GetPrintNum(BizCommon.TrimZero(BizCommon.FormatQty(detail.sub_qty.Value)), (SysPara.Instance.setupPrintPageSet.QtyWidth) - 2));
                                }

                                // The unit field follows for every trade here, including
                                // Restaurant.
                                if (SysPara.Instance.setupPrintPageSet.IsPrintUnit && !string.IsNullOrWhiteSpace(detail.unit_no))
                                {
                                    strContent.Append(Utility.Print.GetPrintNum(detail.unit_no, 4));
                                }

                                // The amount closes the row at SumMoneyWidth.
                                if (SysPara.Instance.setupPrintPageSet.IsPrintSumMoney)
                                    strContent.Append(Utility.Print.GetPrintNum(BizCommon.TrimZero(UtilityHandler.TryMath(detail.real_amt.Value)), (SysPara.Instance.setupPrintPageSet.SumMoneyWidth)));
                                #endregion
                            }

                            // In the flat loops the order-level pos_memo is removed from sale_memo
                            // first, and the result is written back to the row. With sale_memo "no
                            // ice; rush" and pos_memo "rush", "no ice; " remains. If nothing
                            // visible is left, no remark prints.
                            if (SysPara.Instance.setupPrintPageSet.IsPrintDPRemark && detail.isDPRemard && !string.IsNullOrEmpty(detail.sale_memo))
                            {
                                // Replace removes every occurrence of the order memo, not just the
                                // first.
                                if (!string.IsNullOrEmpty(master.pos_memo) && master.pos_memo.Trim() != "") { detail.sale_memo = detail.sale_memo.Replace(master.pos_memo, ""); }

                                // The remark is built only from the reduced sale_memo, so a line
                                // memo that equals the order memo prints nothing.
                                if (!string.IsNullOrEmpty(detail.sale_memo) && detail.sale_memo.Trim() != "")
                                {

                                    string itemRemark = "备注：" + detail.sale_memo + "      ";
                                    int itemRemarkRow = 1;
                                    int itmeRemarkSubLen = SysPara.Instance.setupPrintPageSet.PageWidth - 12;

                                    // Wrapping uses PageWidth - 12 columns, with the same trace as
                                    // in the grouped loop.
                                    if (Utility.Print.GetSubString(itemRemark) > itmeRemarkSubLen)
                                    {
                                        if (Utility.Print.GetSubString(itemRemark) % itmeRemarkSubLen == 0)
                                        {
                                            itemRemarkRow = Utility.Print.GetSubString(itemRemark) / itmeRemarkSubLen;
                                        }
                                        else
                                        {
                                            itemRemarkRow = Utility.Print.GetSubString(itemRemark) / itmeRemarkSubLen + 1;
                                        }

                                        // Each slice is written after a newline, and blank slices
                                        // are dropped.
                                        for (int j = 0; j < itemRemarkRow; j++)
                                        {
                                            if (itmeRemarkSubLen * (1 + j) > Utility.Print.GetSubString(itemRemark))
                                            {
                                                itmeRemarkSubLen = Utility.Print.GetSubString(itemRemark) - itmeRemarkSubLen * j;
                                            }
                                            else
                                            {
                                                itmeRemarkSubLen = SysPara.Instance.setupPrintPageSet.PageWidth - 12;
                                            }
                                            memo = Utility.Print.GetSubString(itemRemark, j * (SysPara.Instance.setupPrintPageSet.PageWidth - 12), itmeRemarkSubLen);
                                            if (!string.IsNullOrEmpty(memo) && memo.Trim().Length > 0) { strContent.AppendFormat("\n{0}", memo); }
                                        }
                                    }
                                    else
                                    {
                                        strContent.AppendFormat("\n{0}", itemRemark);
                                    }
                                }
                            }

                            // The row is closed with a newline only when the buffer does not
                            // already end with one, for example after a remark slice. The whole
                            // builder is turned into a string on each check.
                            if (!strContent.ToStringEx().EndsWith("\n"))
                                strContent.Append("\n");

                            #region  期初期初特殊显示
                            // The discount line appears when the original price exceeds the
                            // selling price, as in the grouped loops.
                            if (detail.org_prc.ToDecimal() > detail.real_prc.ToDecimal())
                            {
                                #region 原价
                                if ((SysPara.Instance.setupPrintPageSet.IsPrintOrgPrice || SysPara.Instance.setupPrintPageSet.IsPrintDiscountRate || SysPara.Instance.setupPrintPageSet.SpecresultDiscountRate)
                                    && detail.org_prc.ToDecimal() != 0M
                                    && master.sheet_type == "11")
                                {
                                    if (SysPara.Instance.setupPrintPageSet.IsPrintOrgPrice)
                                    {
                                        string text = MILELOR.Utility.StringOp.TryUse("原价", SysPara.Instance.setupPrintTitleSet.PrintItemOrgPrc);
                                        strContent.Append(Utility.Print.GetPrintNum(text + ":" + BizCommon.TrimZero(BizCommon.FormatPrice(detail.org_prc.Value)), 12));
                                    }

                                    // A blank or null spec_sheet skips the promotion lookup.
                                    var rst = detail.spec_sheet == null ? "" : detail.spec_sheet.Trim();
                                    if (SysPara.Instance.setupPrintPageSet.SpecresultDiscountRate && rst != "")
                                    {
                                        pos_speczk wm = BizPrice.GetposSpec(rst);
                                        if (wm.iszk)
                                        {
                                            string text = MILELOR.Utility.StringOp.TryUse("促销折扣率", SysPara.Instance.setupPrintTitleSet.PrintDiscountRate);
                                            strContent.Append(Utility.Print.GetPrintNum(text + ":" + BizCommon.TrimZero(BizCommon.FormatPrice(wm.zkrate * 100)) + "%", 17));
                                        }
                                        else
                                        {
                                            if (SysPara.Instance.setupPrintPageSet.IsPrintDiscountRate)
                                            {
                                                string text = MILELOR.Utility.StringOp.TryUse("折扣率", SysPara.Instance.setupPrintTitleSet.PrintDiscountRate);
                                                strContent.Append(Utility.Print.GetPrintNum(text + ":" + BizCommon.TrimZero(BizCommon.FormatPrice(detail.real_prc.Value / detail.org_prc.Value * 100)) + "%", 17));
                                            }
                                            else
                                            {
                                                string text = MILELOR.Utility.StringOp.TryUse("折让", SysPara.Instance.setupPrintTitleSet.PrintItemDisPrc);
                                                strContent.Append(Utility.Print.GetPrintNum(text + ":" + BizCommon.TrimZero(BizCommon.FormatPrice((detail.org_prc.Value - detail.real_prc.Value) * detail.sub_qty.Value)), 15));
                                            }
                                        }
                                    }
                                    else if (SysPara.Instance.setupPrintPageSet.IsPrintDiscountRate)
                                    {
                                        string text = MILELOR.Utility.StringOp.TryUse("折扣率", SysPara.Instance.setupPrintTitleSet.PrintDiscountRate);
                                        strContent.Append(Utility.Print.GetPrintNum(text + ":" + BizCommon.TrimZero(BizCommon.FormatPrice(detail.real_prc.Value / detail.org_prc.Value * 100)) + "%", 17));
                                    }
                                    else
                                    {
                                        // WaMart prints the allowance only with IsPrintItemZRAmt.
                                        // Otherwise a 15-column blank field takes its place. Other
                                        // trades always print the allowance in this branch.
                                        if (SysPara.Trade == PosTrade.WaMart)
                                        {
                                            if (SysPara.Instance.setupPrintPageSet.IsPrintItemZRAmt)
                                            {
                                                string text = MILELOR.Utility.StringOp.TryUse("折让", SysPara.Instance.setupPrintTitleSet.PrintItemDisPrc);
                                                strContent.Append(Utility.Print.GetPrintNum(text + ":" + BizCommon.TrimZero(BizCommon.FormatPrice((detail.org_prc.Value - detail.real_prc.Value) * detail.sub_qty.Value)), 15));
                                            }
                                            else
                                            {
                                                string text = MILELOR.Utility.StringOp.TryUse("折让", SysPara.Instance.setupPrintTitleSet.PrintItemDisPrc);
                                                // A single space at width 15 fills the allowance
                                                // slot. The label computed just above is not
                                                // printed.
                                                strContent.Append(Utility.Print.GetPrintNum(" ", 15));
                                            }
                                        }
                                        else
                                        {
                                            string text = MILELOR.Utility.StringOp.TryUse("折让", SysPara.Instance.setupPrintTitleSet.PrintItemDisPrc);
                                            strContent.Append(Utility.Print.GetPrintNum(text + ":" + BizCommon.TrimZero(BizCommon.FormatPrice((detail.org_prc.Value - detail.real_prc.Value) * detail.sub_qty.Value)), 15));
                                        }
                                    }
                                }
                                #endregion

                                // The discount line is closed only when the buffer does not
                                // already end with a newline.
                                if (!strContent.ToStringEx().EndsWith("\n"))
                                    strContent.Append("\n");
                            }
                            #endregion

                            // Per-item salesperson lines work as in the grouped loops: a name line
                            // and a blank line.
                            if (priceShowSales)
                            {
                                subNoRemark = detail.sale_man;
                                if (!string.IsNullOrWhiteSpace(subNoRemark) && SysPara.Instance.setupPrintPageSet.IsPrintSaleman)
                                {
                                    subName = "营业员";
                                    if (!string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintTitleSet.PrintSaleMan))
                                    {
                                        subName = SysPara.Instance.setupPrintTitleSet.PrintSaleMan;
                                    }
                                    strContent.AppendFormat("{0}:{1} \n", subName, BizSysOper.GetSaleManName(subNoRemark));
                                    strContent.Append("\n");
                                }
                            }

                            #region  打印口味
                            // Restaurant tastes for the parent row are matched by item_id and
                            // sheet_sort.
                            if (SysPara.Trade == PosTrade.Restaurant)
                            {
                                string posTaste = GetTastePrintText(detailTastes, MILELOR.Utility.Utils.ToIntEx(detail.item_id), detail.sheet_sort);
                                if (!string.IsNullOrWhiteSpace(posTaste) && SysPara.Instance.setupPrintPageSet.IsPrintTastes)
                                    strContent.Append(posTaste);
                            }

                            #region  打印套餐里面的物料
                            // Combo children print as in the grouped loop, except for the name,
                            // which carries its size.
                            if (SysPara.Instance.setupFoodSet.IsPrintDetailcs)
                            {
                                if (detail.detailcss != null && detail.detailcss.Count > 0)
                                {
                                    #region 装载物料的属性
                                    // A new BizItemInfo is created for each parent row that has
                                    // children.
                                    BizItemInfo bizItemInfo = new BizItemInfo();
                                    bi_item d1 = null;
                                    foreach (pos_detailcs p in detail.detailcss)
                                    {
                                        // Each child's catalogue record is looked up by its
                                        // child_id as a string.
                                        d1 = bizItemInfo.GetItemInfo(MILELOR.Utility.Utils.ToStringEx(p.child_id));
                                        strContent.Append(MILELOR.Utility.Print.GetPrintText("  ", 2));
                                        if (SysPara.Instance.setupPrintPageSet.isPrintSubno)
                                            strContent.Append(MILELOR.Utility.Print.GetPrintText(d1.item_subno, SysPara.Instance.setupPrintPageSet.SubnoWidth));

                                        if (SysPara.Instance.setupPrintPageSet.IsPrintBarcode)
                                        {
                                            int itemlen = SysPara.Instance.setupPrintPageSet.PrintBarcodeLen;
                                            if (d1.item_barcode.Length > itemlen)
                                            {
                                                d1.item_barcode = d1.item_barcode.Substring(d1.item_barcode.Length - itemlen, itemlen);
                                            }
                                            strContent.Append(Utility.Print.GetPrintText(d1.item_barcode, SysPara.Instance.setupPrintPageSet.BarcodeWidth));
                                        }

                                        #region 规格
                                        // Child names here get the size in square brackets, e.g.
                                        // "Set[L]", unlike the parentheses used on parent rows.
                                        MILELOR.Utility.Log.WriteDebug("规格:" + d1.item_size);
                                        if (SysPara.Instance.setupPrintPageSet.IsPrintItemSize && !string.IsNullOrEmpty(d1.item_size) && d1.item_size.Trim() != "")
                                        {
                                            MILELOR.Utility.Log.WriteDebug("打印规格:" + d1.item_size);
                                            strContent.Append(MILELOR.Utility.Print.GetPrintText(d1.item_name + string.Format("[{0}]", d1.item_size), SysPara.Instance.setupPrintPageSet.NameWidth));
                                        }
                                        else
                                            strContent.Append(MILELOR.Utility.Print.GetPrintText(d1.item_name, SysPara.Instance.setupPrintPageSet.NameWidth));
                                        #endregion

                                        // The child price goes on a new line widened by rowFlag in
                                        // the separate-line layout, or inline at PriceWidth.
                                        if (SysPara.Instance.setupPrintPageSet.IsPrintSubNoNewLine)
                                        {
                                            strContent.Append("\n");
                                            if (SysPara.Instance.setupPrintPageSet.IsPrintPrice)
                                            {
                                                strContent.Append(Utility.Print.GetPrintNum(BizCommon.TrimZero(BizCommon.FormatPrice(p.add_range)), (SysPara.Instance.setupPrintPageSet.PriceWidth) + rowFlag));//单价
                                            }
                                        }
                                        else
                                            strContent.Append(MILELOR.Utility.Print.GetPrintNum(BizCommon.TrimZero(BizCommon.FormatPrice(p.add_range)), (SysPara.Instance.setupPrintPageSet.PriceWidth)));//单价


                                        // The child quantity is cs_qty at the full QtyWidth.
                                        if (SysPara.Instance.setupPrintPageSet.IsPrintQty)
                                            strContent.Append(MILELOR.Utility.Print.GetPrintNum(BizCommon.TrimZero(BizCommon.FormatQty(p.cs_qty.Value)), (SysPara.Instance.setupPrintPageSet.QtyWidth)));//数量

                                        // The child amount is add_range × the parent's sub_qty.
                                        if (SysPara.Instance.setupPrintPageSet.IsPrintSumMoney)
                                            strContent.Append(MILELOR.Utility.Print.GetPrintNum(BizCommon.TrimZero(MILELOR.Utility.UtilityHandler.TryMath(p.add_range * detail.sub_qty.Value)), (SysPara.Instance.setupPrintPageSet.SumMoneyWidth)));//金额

                                        strContent.Append("\n");

                                        #region 打印物料的套餐里面的口味

                                        // Child tastes are matched by child_id and the child's
                                        // sheet_sort.
                                        if (SysPara.Trade == PosTrade.Restaurant)
                                        {
                                            string posTaste2 = GetTastePrintText(detailTastes, MILELOR.Utility.Utils.ToIntEx(p.child_id), p.sheet_sort);
                                            if (!string.IsNullOrWhiteSpace(posTaste2) && SysPara.Instance.setupPrintPageSet.IsPrintTastes)
                                                strContent.Append(posTaste2);
                                        }

                                        #endregion
                                    }
                                    #endregion
                                }
                            }

                            #endregion

                            #endregion
                            // Only printed parent rows advance the number.
                            sRowCount++;
                        }
                    }
                }
                else
                {
                    #region 物料类型打印小票
                    // details source, used when posDeailDest was not chosen. IsPrintGoodGroup
                    // again picks grouped or flat output. The grouped loop below mirrors the
                    // posDeailDest grouped loop line for line.
                    if (SysPara.Instance.setupPrintPageSet.IsPrintGoodGroup)
                    {
                        // Grouping by the first two characters of cls_no throws for a cls_no that
                        // is null or too short, which fails the print.
                        IEnumerable<IGrouping<string, pos_detail>> ppp = details.GroupBy(p => p.cls_no.Substring(0, 2));

                        if (ppp != null && ppp.Count() > 0)
                        {
                            foreach (var i in ppp)
                            {
                                string i_cls_info = "";
                                //获取父物料
                                var clsInfo = new DalItemCls().GetClsInfo(i.Key.Substring(0, 2));

                                // The heading is the cls_name of the first row found, or empty
                                // when the category is missing.
                                if (clsInfo != null && clsInfo.Rows != null && clsInfo.Rows.Count > 0)
                                {
                                    i_cls_info = MILELOR.Utility.Utils.ToStringEx(clsInfo.Rows[0]["cls_name"]);
                                }

                                // The category heading sits on its own line ending in "：".
                                strContent.Append(i_cls_info + "：" + "\n");
                                foreach (var d in i)
                                {
                                    // Zero-amount rows are skipped unless give-aways are printed.
                                    if (!SysPara.Instance.setupPrintPageSet.IsPrintGiveGoods && d.real_amt == 0)
                                    {
                                        continue;
                                    }

                                    var itemname = d.item_name;
                                    if (!string.IsNullOrEmpty(d.tmpitem_name))
                                        itemname = d.tmpitem_name;

                                    // itemQty grows only for rows that get printed.
                                    itemQty += MILELOR.Utility.Utils.ToDecimal(d.sub_qty);
                                    strContent.Append(MILELOR.Utility.Print.GetPrintText(MILELOR.Utility.Utils.ToStringEx(sRowCount), (MILELOR.Utility.Utils.ToStringEx(sRowCount).Length)) + "、");

                                    // An item code with text is written at its own length plus
                                    // "/"; an empty one is padded to SubnoWidth.
                                    if (SysPara.Instance.setupPrintPageSet.isPrintSubno)
                                    {
                                        if (!string.IsNullOrWhiteSpace(d.item_subno))
                                            strContent.Append(MILELOR.Utility.Print.GetPrintText(d.item_subno, d.item_subno.Length) + "/");
                                        else
                                            strContent.Append(Utility.Print.GetPrintText(d.item_subno, SysPara.Instance.setupPrintPageSet.SubnoWidth));
                                    }


                                    // input_bar is cut to the last PrintBarcodeLen characters and
                                    // saved back to the row; a null input_bar throws.
                                    if (SysPara.Instance.setupPrintPageSet.IsPrintBarcode)
                                    {
                                        int itemlen = SysPara.Instance.setupPrintPageSet.PrintBarcodeLen;
                                        if (d.input_bar.Length > itemlen)
                                            d.input_bar = d.input_bar.Substring(d.input_bar.Length - itemlen, itemlen);

                                        // IsPrintInputBarCode prefers input_bar over item_barcode
                                        // when input_bar has text.
                                        var itembar = d.item_barcode;
                                        // 取商品条形码
                                        if (SysPara.Instance.setupPrintPageSet.IsPrintInputBarCode)
                                            itembar = !string.IsNullOrWhiteSpace(d.input_bar) ? d.input_bar : d.item_barcode;

                                        if (!string.IsNullOrWhiteSpace(itembar) && itembar?.Length > itemlen)
                                            itembar = itembar.Substring(itembar.Length - itemlen, itemlen);
                                        if (!string.IsNullOrWhiteSpace(itembar))
                                            strContent.Append(MILELOR.Utility.Print.GetPrintText(itembar, itembar.Length) + "/");
                                        else
                                        {
                                            if (!string.IsNullOrWhiteSpace(d.input_bar))
                                                strContent.Append(MILELOR.Utility.Print.GetPrintText(d.input_bar, d.input_bar.Length) + "/");
                                            else
                                                strContent.Append(Utility.Print.GetPrintText(d.input_bar, SysPara.Instance.setupPrintPageSet.BarcodeWidth));
                                        }
                                    }

                                    #region TJDB价格打印部分
                                    // The shown name, with a give-away prefix added when real_amt
                                    // is 0.
                                    var itemnames = itemname;
                                    #endregion

                                    if (d.real_amt == 0m)
                                    {
                                        var strZs = "赠送";
                                        if (!string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintTitleSet.PrintGive))
                                        {
                                            strZs = SysPara.Instance.setupPrintTitleSet.PrintGive;
                                        }
                                        itemnames = "[" + strZs + "]" + itemname;
                                    }

                                    // Wrapped-name layout, used only when both feed-line flags are
                                    // on.
                                    if (SysPara.Instance.setupPrintPageSet.IsPrintNameFeedLine && SysPara.Instance.setupPrintPageSet.IsPrintSubNoNewLine)
                                    {
                                        int itemSize = 1;
                                        string itemPrint = string.Empty;

                                        #region 货号
                                        // The grouped loops pad the code prefix, including its
                                        // "/", to SubnoWidth.
                                        if (SysPara.Instance.setupPrintPageSet.isPrintSubno)
                                            itemPrint += MILELOR.Utility.Print.GetPrintText(d.item_subno + "/", SysPara.Instance.setupPrintPageSet.SubnoWidth);
                                        #endregion

                                        #region 条码
                                        // The barcode in the wrapped string ignores
                                        // IsPrintInputBarCode and falls back to input_bar only
                                        // when item_barcode is blank.
                                        if (SysPara.Instance.setupPrintPageSet.IsPrintBarcode)
                                        {
                                            int itemlen = SysPara.Instance.setupPrintPageSet.PrintBarcodeLen;
                                            if (d.input_bar.Length > itemlen)
                                                d.input_bar = d.input_bar.Substring(d.input_bar.Length - itemlen, itemlen);

                                            var itembar = d.item_barcode;
                                            if (!string.IsNullOrWhiteSpace(itembar) && itembar?.Length > itemlen)
                                                itembar = itembar.Substring(itembar.Length - itemlen, itemlen);


                                            if (!string.IsNullOrWhiteSpace(itembar))
                                                itemPrint += MILELOR.Utility.Print.GetPrintText(itembar, itembar.Length) + "/";
                                            else
                                            {
                                                if (!string.IsNullOrWhiteSpace(d.input_bar))
                                                    itemPrint += MILELOR.Utility.Print.GetPrintText(d.input_bar, d.input_bar.Length) + "/";
                                                else
                                                    itemPrint += Utility.Print.GetPrintText(d.input_bar, SysPara.Instance.setupPrintPageSet.BarcodeWidth);
                                            }
                                        }
                                        #endregion

                                        // The prefix width plus 2 becomes the offset of the
                                        // non-final slices.
                                        int nameSize = MILELOR.Utility.Print.GetSubString(itemPrint) + 2;
                                        itemPrint += (itemnames + "      ");
                                        MILELOR.Utility.Log.WriteDebug("规格:" + d.item_size);
                                        #region 规格
                                        if (SysPara.Instance.setupPrintPageSet.IsPrintItemSize && !string.IsNullOrEmpty(d.item_size) && d.item_size.Trim() != "")
                                        {
                                            itemPrint += string.Format("({0})", d.item_size);
                                        }
                                        #endregion

                                        // The wrap window is PageWidth - 5 columns.
                                        int page_total_item_size = SysPara.Instance.setupPrintPageSet.PageWidth - 5;

                                        #region 名称

                                        // Wrapping starts above PageWidth columns; 70 columns on a
                                        // 32-column page give 3 lines.
                                        if (Utility.Print.GetSubString(itemPrint) > SysPara.Instance.setupPrintPageSet.PageWidth)
                                        {
                                            if (Utility.Print.GetSubString(itemPrint) % SysPara.Instance.setupPrintPageSet.PageWidth == 0)
                                            {
                                                itemSize = Utility.Print.GetSubString(itemPrint) / SysPara.Instance.setupPrintPageSet.PageWidth;
                                            }
                                            else
                                            {
                                                itemSize = Utility.Print.GetSubString(itemPrint) / SysPara.Instance.setupPrintPageSet.PageWidth + 1;
                                            }

                                            // The slices are worked out as in the trace above:
                                            // full windows start at nameSize inside each window,
                                            // and the last slice starts two columns early.
                                            for (int j = 0; j < itemSize; j++)
                                            {
                                                if (page_total_item_size * (1 + j) > Utility.Print.GetSubString(itemPrint))
                                                {
                                                    page_total_item_size = Utility.Print.GetSubString(itemPrint) - page_total_item_size * j;
                                                }
                                                else
                                                {
                                                    page_total_item_size = SysPara.Instance.setupPrintPageSet.PageWidth - 5;
                                                }

                                                if (j + 1 == itemSize)
                                                {
                                                    memo = Utility.Print.GetSubString(itemPrint, j * (SysPara.Instance.setupPrintPageSet.PageWidth - 5) - 2, page_total_item_size);
                                                    if (!string.IsNullOrEmpty(memo) && memo.Trim().Length > 0) { strContent.AppendFormat("{0}", memo); }

                                                }
                                                else
                                                {
                                                    // A prefix as wide as the window prints the whole
                                                    // string on that pass.
                                                    if (page_total_item_size - nameSize > 0)
                                                    {
                                                        memo = Utility.Print.GetSubString(itemPrint, j * (SysPara.Instance.setupPrintPageSet.PageWidth - 5) + nameSize, page_total_item_size - nameSize);
                                                    }
                                                    else
                                                    {
                                                        memo = itemPrint;
                                                    }
                                                    if (!string.IsNullOrEmpty(memo) && memo.Trim().Length > 0) { strContent.AppendFormat("{0}\n", memo); }
                                                }
                                            }

                                        }
                                        else
                                        {
                                            // Names that fit are written whole, with the size in
                                            // parentheses when enabled.
                                            MILELOR.Utility.Log.WriteDebug("规格:" + d.item_size);
                                            if (SysPara.Instance.setupPrintPageSet.IsPrintItemSize && !string.IsNullOrEmpty(d.item_size) && d.item_size.Trim() != "")
                                            {
                                                MILELOR.Utility.Log.WriteDebug("打印规格:" + d.item_size);
                                                itemnames += string.Format("({0})", d.item_size);
                                            }
                                            strContent.AppendFormat("{0}", itemnames);
                                        }
                                        #endregion
                                    }
                                    else
                                    {
                                        // The standard layout writes the name at NameWidth and the
                                        // columns follow on the same line.
                                        MILELOR.Utility.Log.WriteDebug("规格:" + d.item_size);
                                        if (SysPara.Instance.setupPrintPageSet.IsPrintItemSize && !string.IsNullOrEmpty(d.item_size) && d.item_size.Trim() != "")
                                        {
                                            MILELOR.Utility.Log.WriteDebug("打印规格");
                                            strContent.Append(MILELOR.Utility.Print.GetPrintText(itemnames + string.Format("({0})", d.item_size), SysPara.Instance.setupPrintPageSet.NameWidth));
                                        }
                                        else
                                        {
                                            strContent.Append(MILELOR.Utility.Print.GetPrintText(itemnames, SysPara.Instance.setupPrintPageSet.NameWidth));
                                        }
                                    }

                                    // WaMart columns: colour, size, price, quantity at QtyWidth -
                                    // 2, the 4-column unit, then the amount.
                                    if (SysPara.Trade == PosTrade.WaMart)
                                    {
                                        #region 万码
                                        if (SysPara.Instance.setupPrintPageSet.PageWidth < 50 && (SysPara.Instance.setupPrintPageSet.IsPrintSize || SysPara.Instance.setupPrintPageSet.IsPrintColor))
                                        {
                                            strContent.Append("\n");
                                            if (SysPara.Instance.setupPrintPageSet.IsPrintColor)
                                            {
                                                if (SysPara.Instance.setupPrintPageSet.IsSelect58Style)
                                                {
                                                    strContent.Append(Utility.Print.GetPrintNum(d.color_name.ToStringEx(), SysPara.Instance.setupPrintPageSet.ColorWidth + 14));
                                                    if (SysPara.Instance.setupPrintPageSet.IsPrintSize)
                                                        strContent.Append(Utility.Print.GetPrintNum(d.cm_name.ToStringEx(), SysPara.Instance.setupPrintPageSet.CMWidth));

                                                }
                                                else
                                                {
                                                    strContent.Append(Utility.Print.GetPrintNum(d.color_name.ToStringEx(), SysPara.Instance.setupPrintPageSet.ColorWidth + 9));
                                                    if (SysPara.Instance.setupPrintPageSet.IsPrintSize)
                                                        strContent.Append(Utility.Print.GetPrintNum(d.cm_name.ToStringEx(), SysPara.Instance.setupPrintPageSet.CMWidth + 4));
                                                }
                                            }
                                            else
                                            {
                                                if (SysPara.Instance.setupPrintPageSet.IsPrintSize)
                                                    strContent.Append(Utility.Print.GetPrintNum(d.cm_name.ToStringEx(), SysPara.Instance.setupPrintPageSet.CMWidth + 10));

                                            }
                                        }
                                        else
                                        {
                                            strContent.Append("\n");
                                            if (SysPara.Instance.setupPrintPageSet.IsPrintColor)
                                            {
                                                if (SysPara.Instance.setupPrintPageSet.IsSelect58Style)
                                                {
                                                    strContent.Append(Utility.Print.GetPrintNum(d.color_name.ToStringEx(), SysPara.Instance.setupPrintPageSet.ColorWidth + 14));
                                                    if (SysPara.Instance.setupPrintPageSet.IsPrintSize)
                                                        strContent.Append(Utility.Print.GetPrintNum(d.cm_name.ToStringEx(), SysPara.Instance.setupPrintPageSet.CMWidth));

                                                }
                                                else
                                                {
                                                    strContent.Append(Utility.Print.GetPrintNum(d.color_name.ToStringEx(), SysPara.Instance.setupPrintPageSet.ColorWidth + 9));
                                                    if (SysPara.Instance.setupPrintPageSet.IsPrintSize)
                                                        strContent.Append(Utility.Print.GetPrintNum(d.cm_name.ToStringEx(), SysPara.Instance.setupPrintPageSet.CMWidth + 4));
                                                }
                                            }
                                            else
                                            {
                                                if (SysPara.Instance.setupPrintPageSet.IsPrintSize)
                                                    strContent.Append(Utility.Print.GetPrintNum(d.cm_name.ToStringEx(), SysPara.Instance.setupPrintPageSet.CMWidth + 10));

                                            }
                                        }
                                        // With colour or size, the price may take a fresh line
                                        // widened by rowFlag; with price off a blank field of that
                                        // width is written.
                                        if (SysPara.Instance.setupPrintPageSet.IsPrintSize || SysPara.Instance.setupPrintPageSet.IsPrintColor)
                                        {
                                            if (SysPara.Instance.setupPrintPageSet.IsPrintPrice)
                                            {
                                                int page_num = SysPara.Instance.setupPrintPageSet.PriceWidth;
                                                if (SysPara.Instance.setupPrintPageSet.IsPrintUnit && sRowCount == 1)
                                                    rowFlag -= 2;
                                                if (SysPara.Instance.setupPrintPageSet.IsPrintSubNoNewLine)
                                                {
                                                    strContent.Append("\n");
                                                    page_num = (SysPara.Instance.setupPrintPageSet.PriceWidth) + (rowFlag);
                                                }
                                                strContent.Append(Utility.Print.GetPrintNum(BizCommon.TrimZero(BizCommon.FormatPrice(d.real_prc.Value)), page_num));//单价
                                            }
                                            else
                                            {
                                                int page_num = SysPara.Instance.setupPrintPageSet.PriceWidth;
                                                if (SysPara.Instance.setupPrintPageSet.IsPrintUnit && sRowCount == 1)
                                                    rowFlag -= 2;
                                                if (SysPara.Instance.setupPrintPageSet.IsPrintSubNoNewLine)
                                                {
                                                    strContent.Append("\n");
                                                    page_num = (SysPara.Instance.setupPrintPageSet.PriceWidth) + (rowFlag);
                                                }
                                                strContent.Append(Utility.Print.GetPrintNum("", page_num));//单价
                                            }
                                        }
                                        else
                                        {
                                            // Neither colour nor size: the price goes on a new
                                            // line only in the separate-line layout.
                                            if (SysPara.Instance.setupPrintPageSet.IsPrintSubNoNewLine)
                                            {
                                                strContent.Append("\n");
                                                if (SysPara.Instance.setupPrintPageSet.IsPrintPrice)
                                                {
                                                    if (SysPara.Instance.setupPrintPageSet.IsPrintUnit && sRowCount == 1)
                                                        rowFlag -= 2;
                                                    strContent.Append(Utility.Print.GetPrintNum(BizCommon.TrimZero(BizCommon.FormatPrice(d.real_prc.Value)), SysPara.Instance.setupPrintPageSet.PriceWidth + rowFlag));
                                                }
                                            }
                                            else
                                            {
                                                strContent.Append(Utility.Print.GetPrintNum(BizCommon.TrimZero(BizCommon.FormatPrice(d.real_prc.Value)), (SysPara.Instance.setupPrintPageSet.PriceWidth)));
                                            }
                                        }

                                        // The grouped WaMart quantity is written at QtyWidth - 2.
                                        if (SysPara.Instance.setupPrintPageSet.IsPrintQty)
                                            strContent.Append(MILELOR.Utility.Print.GetPrintNum(BizCommon.TrimZero(BizCommon.FormatQty(d.sub_qty.Value)), (SysPara.Instance.setupPrintPageSet.QtyWidth) - 2));//数量

                                        if (SysPara.Instance.setupPrintPageSet.IsPrintUnit && !string.IsNullOrWhiteSpace(d.unit_no))
                                        {
                                            strContent.Append(Utility.Print.GetPrintNum(d.unit_no, 4));//量
                                        }

                                        // The amount is real_amt at SumMoneyWidth.
                                        if (SysPara.Instance.setupPrintPageSet.IsPrintSumMoney)
                                            strContent.Append(Utility.Print.GetPrintNum(BizCommon.TrimZero(UtilityHandler.TryMath(d.real_amt.Value)), (SysPara.Instance.setupPrintPageSet.SumMoneyWidth)));//金额
                                        #endregion
                                    }
                                    else
                                    {
                                        #region Be新打印格式
                                        // Rows flagged "01" get a blank price unless IsPrintWPrice
                                        // is on.
                                        if (d.item_flag == "01" && !SysPara.Instance.setupPrintPageSet.IsPrintWPrice)
                                        {
                                            if (SysPara.Instance.setupPrintPageSet.IsPrintSubNoNewLine)
                                            {
                                                strContent.Append("\n");
                                                if (SysPara.Instance.setupPrintPageSet.IsPrintPrice)
                                                {
                                                    if (SysPara.Instance.setupPrintPageSet.IsPrintUnit && sRowCount == 1)
                                                        rowFlag -= 2;
                                                    strContent.Append(Utility.Print.GetPrintNum("", SysPara.Instance.setupPrintPageSet.PriceWidth + rowFlag));
                                                }
                                            }
                                            else
                                            {
                                                strContent.Append(Utility.Print.GetPrintNum("", SysPara.Instance.setupPrintPageSet.PriceWidth));
                                            }
                                        }
                                        else
                                        {
                                            if (SysPara.Instance.setupPrintPageSet.IsPrintSubNoNewLine)
                                            {
                                                strContent.Append("\n");
                                                if (SysPara.Instance.setupPrintPageSet.IsPrintPrice)
                                                {
                                                    if (SysPara.Instance.setupPrintPageSet.IsPrintUnit && sRowCount == 1)
                                                        rowFlag -= 2;
                                                    strContent.Append(Utility.Print.GetPrintNum(BizCommon.TrimZero(BizCommon.FormatPrice(d.real_prc.Value)), SysPara.Instance.setupPrintPageSet.PriceWidth + rowFlag));
                                                }
                                            }
                                            else
                                            {
                                                strContent.Append(Utility.Print.GetPrintNum(BizCommon.TrimZero(BizCommon.FormatPrice(d.real_prc.Value)), (SysPara.Instance.setupPrintPageSet.PriceWidth)));
                                            }

                                        }
                                        // With price printing off, a blank field of PriceWidth +
                                        // rowFlag is added.
                                        if (!SysPara.Instance.setupPrintPageSet.IsPrintPrice)
                                            strContent.Append(Utility.Print.GetPrintNum("", (SysPara.Instance.setupPrintPageSet.PriceWidth) + rowFlag));


                                        // Rows flagged "01" get a blank quantity unless
                                        // IsPrintWAmount is on.
                                        if (d.item_flag == "01" && !SysPara.Instance.setupPrintPageSet.IsPrintWAmount)
                                        {
                                            if (!SysPara.Instance.setupPrintPageSet.IsPrintWAmount)
                                            {
                                                if (SysPara.Instance.setupPrintPageSet.IsPrintQty)
                                                    strContent.Append(MILELOR.Utility.Print.GetPrintNum("", (SysPara.Instance.setupPrintPageSet.QtyWidth) - 2));//数量
                                            }

                                        }
                                        else
                                        {
                                            // Non-restaurant trades write the quantity alone;
                                            // Restaurant combines quantity and unit into one
                                            // field.
                                            if (SysPara.Trade != PosTrade.Restaurant)
                                            {
                                                if (SysPara.Instance.setupPrintPageSet.IsPrintQty)
                                                    strContent.Append(MILELOR.Utility.Print.GetPrintNum(BizCommon.TrimZero(BizCommon.FormatQty(d.sub_qty.Value)), SysPara.Instance.setupPrintPageSet.QtyWidth - 2));
                                            }
                                            else
                                            {
                                                // Combined field: "qty/unit" when both are shown and
                                                // unit_no has text, otherwise the quantity or the
                                                // unit alone, or empty.
                                                string unitAndQty = "";
                                                if (SysPara.Instance.setupPrintPageSet.IsPrintQty && SysPara.Instance.setupPrintPageSet.IsPrintUnit && !string.IsNullOrWhiteSpace(d.unit_no))
                                                {
                                                    unitAndQty = BizCommon.TrimZero(BizCommon.FormatQty(d.sub_qty.Value)) + "/" + d.unit_no;
                                                }
                                                else if (SysPara.Instance.setupPrintPageSet.IsPrintQty)
                                                {
                                                    unitAndQty = BizCommon.TrimZero(BizCommon.FormatQty(d.sub_qty.Value));
                                                }
                                                else if (SysPara.Instance.setupPrintPageSet.IsPrintUnit && !string.IsNullOrWhiteSpace(d.unit_no))
                                                {
                                                    unitAndQty = d.unit_no;
                                                }
                                                strContent.Append(Utility.Print.GetPrintNum(unitAndQty, (SysPara.Instance.setupPrintPageSet.QtyWidth) - 2));

                                            }

                                        }

                                        // The separate unit field is written only for
                                        // non-restaurant trades.
                                        if (!(SysPara.Trade == PosTrade.Restaurant))
                                        {
                                            if (SysPara.Instance.setupPrintPageSet.IsPrintUnit && !string.IsNullOrWhiteSpace(d.unit_no))
                                            {
                                                strContent.Append(Utility.Print.GetPrintNum(d.unit_no, 4));
                                            }
                                        }

                                        // The amount ends the numeric columns.
                                        if (SysPara.Instance.setupPrintPageSet.IsPrintSumMoney)
                                            strContent.Append(Utility.Print.GetPrintNum(BizCommon.TrimZero(UtilityHandler.TryMath(d.real_amt.Value)), (SysPara.Instance.setupPrintPageSet.SumMoneyWidth)));
                                        #endregion
                                    }

                                    // The remark prints sale_memo as it is here; the order memo is
                                    // not removed in the grouped loops.
                                    if (SysPara.Instance.setupPrintPageSet.IsPrintDPRemark && d.isDPRemard && !string.IsNullOrEmpty(d.sale_memo))
                                    {
                                        string itemRemark = "备注：" + d.sale_memo + "      ";
                                        int itemRemarkRow = 1;
                                        int itmeRemarkSubLen = SysPara.Instance.setupPrintPageSet.PageWidth - 12;

                                        // Wrapping uses PageWidth - 12 columns; each slice starts
                                        // on a new line.
                                        if (Utility.Print.GetSubString(itemRemark) > itmeRemarkSubLen)
                                        {
                                            if (Utility.Print.GetSubString(itemRemark) % itmeRemarkSubLen == 0)
                                            {
                                                itemRemarkRow = Utility.Print.GetSubString(itemRemark) / itmeRemarkSubLen;
                                            }
                                            else
                                            {
                                                itemRemarkRow = Utility.Print.GetSubString(itemRemark) / itmeRemarkSubLen + 1;
                                            }
                                            for (int j = 0; j < itemRemarkRow; j++)
                                            {
                                                if (itmeRemarkSubLen * (1 + j) > Utility.Print.GetSubString(itemRemark))
                                                {
                                                    itmeRemarkSubLen = Utility.Print.GetSubString(itemRemark) - itmeRemarkSubLen * j;
                                                }
                                                else
                                                {
                                                    itmeRemarkSubLen = SysPara.Instance.setupPrintPageSet.PageWidth - 12;
                                                }
                                                memo = Utility.Print.GetSubString(itemRemark, j * (SysPara.Instance.setupPrintPageSet.PageWidth - 12), itmeRemarkSubLen);
                                                if (!string.IsNullOrEmpty(memo) && memo.Trim().Length > 0) { strContent.AppendFormat("\n{0}", memo); }
                                            }
                                        }
                                        else
                                        {
                                            strContent.AppendFormat("\n{0}", itemRemark);
                                        }
                                    }

                                    // This newline is written unconditionally after the row and
                                    // any remark in the grouped loop.
                                    strContent.Append("\n");

                                    #region  期初期初特殊显示
                                    // The discount line needs the original price above the selling
                                    // price, one of the three flags, a non-zero original price and
                                    // sheet_type "11".
                                    if (d.org_prc.ToDecimal() > d.real_prc.ToDecimal())
                                    {
                                        #region 原价
                                        if ((SysPara.Instance.setupPrintPageSet.IsPrintOrgPrice || SysPara.Instance.setupPrintPageSet.IsPrintDiscountRate || SysPara.Instance.setupPrintPageSet.SpecresultDiscountRate)
                                            && d.org_prc.ToDecimal() != 0M
                                            && master.sheet_type == "11")
                                        {
                                            if (SysPara.Instance.setupPrintPageSet.IsPrintOrgPrice)
                                            {

                                                string text = MILELOR.Utility.StringOp.TryUse("原价", SysPara.Instance.setupPrintTitleSet.PrintItemOrgPrc);
                                                strContent.Append(Utility.Print.GetPrintNum(text + ":" + BizCommon.TrimZero(BizCommon.FormatPrice(d.org_prc.Value)), 12));
                                            }

                                            // A trimmed spec_sheet decides whether the promotion
                                            // lookup is tried.
                                            var rst = d.spec_sheet == null ? "" : d.spec_sheet.Trim();

                                            if (SysPara.Instance.setupPrintPageSet.SpecresultDiscountRate && rst != "")
                                            {
                                                pos_speczk wm = BizPrice.GetposSpec(rst);
                                                if (wm.iszk)
                                                {
                                                    string text = MILELOR.Utility.StringOp.TryUse("促销折扣率", SysPara.Instance.setupPrintTitleSet.PrintDiscountRate);
                                                    strContent.Append(Utility.Print.GetPrintNum(text + ":" + BizCommon.TrimZero(BizCommon.FormatPrice(wm.zkrate * 100)) + "%", 17));
                                                }
                                                else
                                                {
                                                    if (SysPara.Instance.setupPrintPageSet.IsPrintDiscountRate)
                                                    {
                                                        string text = MILELOR.Utility.StringOp.TryUse("折扣率", SysPara.Instance.setupPrintTitleSet.PrintDiscountRate);
                                                        strContent.Append(Utility.Print.GetPrintNum(text + ":" + BizCommon.TrimZero(BizCommon.FormatPrice(d.real_prc.Value / d.org_prc.Value * 100)) + "%", 17));
                                                    }
                                                    else
                                                    {
                                                        string text = MILELOR.Utility.StringOp.TryUse("折让", SysPara.Instance.setupPrintTitleSet.PrintItemDisPrc);
                                                        strContent.Append(Utility.Print.GetPrintNum(text + ":" + BizCommon.TrimZero(BizCommon.FormatPrice((d.org_prc.Value - d.real_prc.Value) * d.sub_qty.Value)), 15));
                                                    }
                                                }
                                            }
                                            else if (SysPara.Instance.setupPrintPageSet.IsPrintDiscountRate)
                                            {
                                                // The plain rate is real / original × 100 at 17
                                                // columns; 8 / 10 gives "80%".
                                                string text = MILELOR.Utility.StringOp.TryUse("折扣率", SysPara.Instance.setupPrintTitleSet.PrintDiscountRate);
                                                strContent.Append(Utility.Print.GetPrintNum(text + ":" + BizCommon.TrimZero(BizCommon.FormatPrice(d.real_prc.Value / d.org_prc.Value * 100)) + "%", 17));
                                            }
                                            else
                                            {
                                                string text = MILELOR.Utility.StringOp.TryUse("折让", SysPara.Instance.setupPrintTitleSet.PrintItemDisPrc);
                                                strContent.Append(Utility.Print.GetPrintNum(text + ":" + BizCommon.TrimZero(BizCommon.FormatPrice((d.org_prc.Value - d.real_prc.Value) * d.sub_qty.Value)), 15));
                                            }
                                        }
                                        #endregion

                                        strContent.Append("\n");
                                    }
                                    #endregion

                                    // Per-item salesperson line followed by a blank line.
                                    if (priceShowSales)
                                    {
                                        subNoRemark = d.sale_man;
                                        if (!string.IsNullOrWhiteSpace(subNoRemark) && SysPara.Instance.setupPrintPageSet.IsPrintSaleman)
                                        {
                                            subName = "营业员";
                                            if (!string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintTitleSet.PrintSaleMan))
                                            {
                                                subName = SysPara.Instance.setupPrintTitleSet.PrintSaleMan;
                                            }
                                            strContent.AppendFormat("{0}:{1} \n", subName, BizSysOper.GetSaleManName(subNoRemark));
                                            strContent.Append("\n");
                                        }
                                    }

                                    #region  打印口味
                                    // Restaurant tastes are matched by item_id and sheet_sort.
                                    if (SysPara.Trade == PosTrade.Restaurant)
                                    {
                                        string posTaste = GetTastePrintText(detailTastes, MILELOR.Utility.Utils.ToIntEx(d.item_id), d.sheet_sort);
                                        if (!string.IsNullOrWhiteSpace(posTaste) && SysPara.Instance.setupPrintPageSet.IsPrintTastes)
                                            strContent.Append(posTaste);
                                    }

                                    #region  打印套餐里面的物料
                                    // Combo children are printed when IsPrintDetailcs is on and
                                    // the row has any.
                                    if (SysPara.Instance.setupFoodSet.IsPrintDetailcs)
                                    {
                                        if (d.detailcss != null && d.detailcss.Count > 0)
                                        {
                                            #region 装载物料的属性
                                            BizItemInfo bizItemInfo = new BizItemInfo();
                                            bi_item d1 = null;
                                            foreach (pos_detailcs p in d.detailcss)
                                            {

                                                // Each child is fetched by child_id from
                                                // BizItemInfo.
                                                d1 = bizItemInfo.GetItemInfo(MILELOR.Utility.Utils.ToStringEx(p.child_id));
                                                strContent.Append(MILELOR.Utility.Print.GetPrintText("  ", 2));
                                                if (SysPara.Instance.setupPrintPageSet.isPrintSubno)
                                                    strContent.Append(MILELOR.Utility.Print.GetPrintText(d1.item_subno, SysPara.Instance.setupPrintPageSet.SubnoWidth));

                                                if (SysPara.Instance.setupPrintPageSet.IsPrintBarcode)
                                                {
                                                    int itemlen = SysPara.Instance.setupPrintPageSet.PrintBarcodeLen;
                                                    // The child barcode is cut to the last
                                                    // PrintBarcodeLen characters on the fetched record.
                                                    if (d1.item_barcode.Length > itemlen)
                                                    {
                                                        d1.item_barcode = d1.item_barcode.Substring(d1.item_barcode.Length - itemlen, itemlen);
                                                    }
                                                    strContent.Append(Utility.Print.GetPrintText(d1.item_barcode, SysPara.Instance.setupPrintPageSet.BarcodeWidth));
                                                }

                                                strContent.Append(MILELOR.Utility.Print.GetPrintText(d1.item_name, SysPara.Instance.setupPrintPageSet.NameWidth));

                                                // The child price is on a new line widened by
                                                // rowFlag, or inline at PriceWidth.
                                                if (SysPara.Instance.setupPrintPageSet.IsPrintSubNoNewLine)
                                                {
                                                    strContent.Append("\n");
                                                    if (SysPara.Instance.setupPrintPageSet.IsPrintPrice)
                                                    {
                                                        strContent.Append(Utility.Print.GetPrintNum(BizCommon.TrimZero(BizCommon.FormatPrice(p.add_range)), (SysPara.Instance.setupPrintPageSet.PriceWidth) + rowFlag));//单价
                                                    }
                                                }
                                                else
                                                    strContent.Append(MILELOR.Utility.Print.GetPrintNum(BizCommon.TrimZero(BizCommon.FormatPrice(p.add_range)), (SysPara.Instance.setupPrintPageSet.PriceWidth)));//单价


                                                // The child quantity is cs_qty at QtyWidth.
                                                if (SysPara.Instance.setupPrintPageSet.IsPrintQty)
                                                    strContent.Append(MILELOR.Utility.Print.GetPrintNum(BizCommon.TrimZero(BizCommon.FormatQty(p.cs_qty.Value)), (SysPara.Instance.setupPrintPageSet.QtyWidth)));//数量

                                                // The child amount is add_range × the parent's
                                                // sub_qty.
                                                if (SysPara.Instance.setupPrintPageSet.IsPrintSumMoney)
                                                    strContent.Append(Utility.Print.GetPrintNum(BizCommon.TrimZero(UtilityHandler.TryMath(p.add_range * d.sub_qty.Value)), (SysPara.Instance.setupPrintPageSet.SumMoneyWidth)));//金额

                                                strContent.Append("\n");

                                                #region 打印物料的套餐里面的口味

                                                // Child tastes are matched by child_id and the
                                                // child's sheet_sort.
                                                if (SysPara.Trade == PosTrade.Restaurant)
                                                {
                                                    string posTaste2 = GetTastePrintText(detailTastes, MILELOR.Utility.Utils.ToIntEx(p.child_id), p.sheet_sort);
                                                    if (!string.IsNullOrWhiteSpace(posTaste2) && SysPara.Instance.setupPrintPageSet.IsPrintTastes)
                                                        strContent.Append(posTaste2);
                                                }

                                                #endregion
                                            }
                                            #endregion
                                        }
                                    }

                                    #endregion

                                    #endregion
                                    // The number advances once per printed parent row.
                                    sRowCount++;
                                }
                            }
                        }

                    }
                    else
                    {
                        // Flat details list, the layout most receipts use when category grouping
                        // is off. It mirrors the flat posDeailDest loop.
                        foreach (pos_detail d in details)
                        {

                            // Rows with real_amt 0 are dropped unless give-aways are printed; a
                            // null real_amt is kept.
                            if (!SysPara.Instance.setupPrintPageSet.IsPrintGiveGoods && d.real_amt == 0)
                            {
                                continue;
                            }

                            var itemname = d.item_name;
                            if (!string.IsNullOrEmpty(d.tmpitem_name))
                                itemname = d.tmpitem_name;

                            // itemQty gains this row's sub_qty, with a null counted through
                            // ToDecimal.
                            itemQty += MILELOR.Utility.Utils.ToDecimal(d.sub_qty);
                            if (SysPara.Instance.setupPrintPageSet.IsPrintNameOnlyRow)
                                strContent.Append(MILELOR.Utility.Print.GetPrintText(MILELOR.Utility.Utils.ToStringEx(sRowCount), (MILELOR.Utility.Utils.ToStringEx(sRowCount).Length)) + "、");
                            else
                                strContent.Append(MILELOR.Utility.Print.GetPrintText(MILELOR.Utility.Utils.ToStringEx(sRowCount), (MILELOR.Utility.Utils.ToStringEx(sRowCount).Length)) + "、");

                            // The item code is written at its own length plus "/", or padded to
                            // SubnoWidth when blank.
                            if (SysPara.Instance.setupPrintPageSet.isPrintSubno)
                            {
                                if (!string.IsNullOrWhiteSpace(d.item_subno))
                                    strContent.Append(MILELOR.Utility.Print.GetPrintText(d.item_subno, d.item_subno.Length) + "/");
                                else
                                    strContent.Append(Utility.Print.GetPrintText(d.item_subno, SysPara.Instance.setupPrintPageSet.SubnoWidth));
                            }


                            // The barcode tail is cut to PrintBarcodeLen and input_bar is written
                            // back to the row.
                            if (SysPara.Instance.setupPrintPageSet.IsPrintBarcode)
                            {
                                int itemlen = SysPara.Instance.setupPrintPageSet.PrintBarcodeLen;
                                if (d.input_bar.Length > itemlen)
                                    d.input_bar = d.input_bar.Substring(d.input_bar.Length - itemlen, itemlen);

                                // IsPrintInputBarCode makes input_bar the first choice when it has
                                // text.
                                var itembar = d.item_barcode;
                                // 取商品条形码
                                if (SysPara.Instance.setupPrintPageSet.IsPrintInputBarCode)
                                    itembar = !string.IsNullOrWhiteSpace(d.input_bar) ? d.input_bar : d.item_barcode;

                                if (!string.IsNullOrWhiteSpace(itembar) && itembar?.Length > itemlen)
                                    itembar = itembar.Substring(itembar.Length - itemlen, itemlen);
                                if (!string.IsNullOrWhiteSpace(itembar))
                                    strContent.Append(MILELOR.Utility.Print.GetPrintText(itembar, itembar.Length) + "/");
                                else
                                {
                                    // When no barcode is chosen, a non-blank item_subno leads to
                                    // input_bar at its own length with "/", and otherwise
                                    // input_bar is padded to BarcodeWidth.
                                    if (!string.IsNullOrWhiteSpace(d.item_subno))
                                        strContent.Append(MILELOR.Utility.Print.GetPrintText(d.input_bar, d.input_bar.Length) + "/");
                                    else
                                        strContent.Append(Utility.Print.GetPrintText(d.input_bar, SysPara.Instance.setupPrintPageSet.BarcodeWidth));
                                }
                            }

                            #region TJDB价格打印部分
                            var itemnames = itemname;
                            #endregion

                            // A zero real_amt adds the bracketed give label to the name.
                            if (d.real_amt == 0m)
                            {
                                var strZs = "赠送";
                                if (!string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintTitleSet.PrintGive))
                                {
                                    strZs = SysPara.Instance.setupPrintTitleSet.PrintGive;
                                }
                                itemnames = "[" + strZs + "]" + itemname;
                            }

                            // Wrapped layout, used when both IsPrintNameFeedLine and
                            // IsPrintSubNoNewLine are on.
                            if (SysPara.Instance.setupPrintPageSet.IsPrintNameFeedLine && SysPara.Instance.setupPrintPageSet.IsPrintSubNoNewLine)
                            {
                                int itemSize = 1;
                                string itemPrint = string.Empty;

                                #region 货号
                                // The code prefix uses the code's own length, so a null item_subno
                                // throws here.
                                if (SysPara.Instance.setupPrintPageSet.isPrintSubno)
                                    itemPrint += MILELOR.Utility.Print.GetPrintText(d.item_subno + "/", d.item_subno.Length);
                                #endregion

                                #region 条码
                                // The barcode part falls back from item_barcode to input_bar to a
                                // BarcodeWidth pad.
                                if (SysPara.Instance.setupPrintPageSet.IsPrintBarcode)
                                {
                                    int itemlen = SysPara.Instance.setupPrintPageSet.PrintBarcodeLen;
                                    if (d.input_bar.Length > itemlen)
                                        d.input_bar = d.input_bar.Substring(d.input_bar.Length - itemlen, itemlen);

                                    var itembar = d.item_barcode;
                                    if (!string.IsNullOrWhiteSpace(itembar) && itembar?.Length > itemlen)
                                        itembar = itembar.Substring(itembar.Length - itemlen, itemlen);

                                    if (!string.IsNullOrWhiteSpace(itembar))
                                        itemPrint += MILELOR.Utility.Print.GetPrintText(itembar, itembar.Length) + "/";
                                    else
                                    {
                                        if (!string.IsNullOrWhiteSpace(d.input_bar))
                                            itemPrint += MILELOR.Utility.Print.GetPrintText(d.input_bar, d.input_bar.Length) + "/";
                                        else
                                            itemPrint += Utility.Print.GetPrintText(d.input_bar, SysPara.Instance.setupPrintPageSet.BarcodeWidth);
                                    }
                                }
                                #endregion

                                // nameSize is measured here but replaced by 1 inside the wrap
                                // loop.
                                int nameSize = MILELOR.Utility.Print.GetSubString(itemPrint) + 2;
                                itemPrint += (itemnames + "      ");
                                MILELOR.Utility.Log.WriteDebug("规格:" + d.item_size);
                                #region 规格
                                if (SysPara.Instance.setupPrintPageSet.IsPrintItemSize && !string.IsNullOrEmpty(d.item_size) && d.item_size.Trim() != "")
                                {
                                    MILELOR.Utility.Log.WriteDebug("打印规格:" + d.item_size);
                                    // The size is appended without parentheses to the wrapped
                                    // string.
                                    itemPrint += d.item_size;
                                }
                                #endregion

                                int page_total_item_size = SysPara.Instance.setupPrintPageSet.PageWidth - 5;

                                #region 名称

                                // The line count is the ceiling of the width over PageWidth.
                                if (Utility.Print.GetSubString(itemPrint) > SysPara.Instance.setupPrintPageSet.PageWidth)
                                {
                                    if (Utility.Print.GetSubString(itemPrint) % SysPara.Instance.setupPrintPageSet.PageWidth == 0)
                                    {
                                        itemSize = Utility.Print.GetSubString(itemPrint) / SysPara.Instance.setupPrintPageSet.PageWidth;
                                    }
                                    else
                                    {
                                        itemSize = Utility.Print.GetSubString(itemPrint) / SysPara.Instance.setupPrintPageSet.PageWidth + 1;
                                    }

                                    // Windows of PageWidth - 5 columns; the last slice starts two
                                    // columns before its window.
                                    for (int j = 0; j < itemSize; j++)
                                    {
                                        if (page_total_item_size * (1 + j) > Utility.Print.GetSubString(itemPrint))
                                        {
                                            page_total_item_size = Utility.Print.GetSubString(itemPrint) - page_total_item_size * j;
                                        }
                                        else
                                        {
                                            page_total_item_size = SysPara.Instance.setupPrintPageSet.PageWidth - 5;
                                        }
                                        if (j + 1 == itemSize)
                                        {
                                            memo = Utility.Print.GetSubString(itemPrint, j * (SysPara.Instance.setupPrintPageSet.PageWidth - 5) - 2, page_total_item_size);
                                            if (!string.IsNullOrEmpty(memo) && memo.Trim().Length > 0) { strContent.AppendFormat("{0}", memo); }

                                        }
                                        else
                                        {
                                            // Non-final slices start one column into their window
                                            // and are one column narrower, with no check for a
                                            // non-positive width.
                                            nameSize = 1;
                                            memo = Utility.Print.GetSubString(itemPrint, j * (SysPara.Instance.setupPrintPageSet.PageWidth - 5) + nameSize, page_total_item_size - nameSize);

                                            if (!string.IsNullOrEmpty(memo) && memo.Trim().Length > 0) { strContent.AppendFormat("{0}\n", memo); }
                                        }
                                    }
                                }
                                else
                                {
                                    // Short names print whole, with the size in parentheses when
                                    // enabled.
                                    MILELOR.Utility.Log.WriteDebug("规格:" + d.item_size);
                                    if (SysPara.Instance.setupPrintPageSet.IsPrintItemSize && !string.IsNullOrEmpty(d.item_size) && d.item_size.Trim() != "")
                                    {
                                        MILELOR.Utility.Log.WriteDebug("打印规格:" + d.item_size);
                                        itemnames += string.Format("({0})", d.item_size);
                                    }
                                    strContent.AppendFormat("{0}", itemnames);
                                }
                                #endregion
                            }
                            else
                            {
                                // The standard layout writes the name at NameWidth with the size
                                // in parentheses when enabled.
                                MILELOR.Utility.Log.WriteDebug("规格:" + d.item_size);
                                if (SysPara.Instance.setupPrintPageSet.IsPrintItemSize && !string.IsNullOrEmpty(d.item_size) && d.item_size.Trim() != "")
                                {
                                    MILELOR.Utility.Log.WriteDebug("打印规格:" + d.item_size);
                                    strContent.Append(MILELOR.Utility.Print.GetPrintText(itemnames + string.Format("({0})", d.item_size), SysPara.Instance.setupPrintPageSet.NameWidth));
                                }
                                else
                                    strContent.Append(MILELOR.Utility.Print.GetPrintText(itemnames, SysPara.Instance.setupPrintPageSet.NameWidth));
                            }

                            // WaMart colour and size go on a new line with the same widths as in
                            // the other loops.
                            if (SysPara.Trade == PosTrade.WaMart)
                            {
                                #region 万码
                                // Both sides of the PageWidth < 50 test produce the same columns.
                                if (SysPara.Instance.setupPrintPageSet.PageWidth < 50 && (SysPara.Instance.setupPrintPageSet.IsPrintSize || SysPara.Instance.setupPrintPageSet.IsPrintColor))
                                {
                                    strContent.Append("\n");
                                    if (SysPara.Instance.setupPrintPageSet.IsPrintColor)
                                    {
                                        if (SysPara.Instance.setupPrintPageSet.IsSelect58Style)
                                        {
                                            strContent.Append(Utility.Print.GetPrintNum(d.color_name.ToStringEx(), SysPara.Instance.setupPrintPageSet.ColorWidth + 14));
                                            if (SysPara.Instance.setupPrintPageSet.IsPrintSize)
                                                strContent.Append(Utility.Print.GetPrintNum(d.cm_name.ToStringEx(), SysPara.Instance.setupPrintPageSet.CMWidth));

                                        }
                                        else
                                        {
                                            strContent.Append(Utility.Print.GetPrintNum(d.color_name.ToStringEx(), SysPara.Instance.setupPrintPageSet.ColorWidth + 9));

                                            if (SysPara.Instance.setupPrintPageSet.IsPrintSize)
                                                strContent.Append(MILELOR.Utility.Print.GetPrintNum(d.cm_name.ToStringEx(), SysPara.Instance.setupPrintPageSet.CMWidth + 4));
                                        }
                                    }
                                    else
                                    {
                                        if (SysPara.Instance.setupPrintPageSet.IsPrintSize)
                                            strContent.Append(MILELOR.Utility.Print.GetPrintNum(d.cm_name.ToStringEx(), SysPara.Instance.setupPrintPageSet.CMWidth + 10));
                                    }
                                }
                                else
                                {
                                    strContent.Append("\n");
                                    if (SysPara.Instance.setupPrintPageSet.IsPrintColor)
                                    {
                                        if (SysPara.Instance.setupPrintPageSet.IsSelect58Style)
                                        {
                                            strContent.Append(Utility.Print.GetPrintNum(d.color_name.ToStringEx(), SysPara.Instance.setupPrintPageSet.ColorWidth + 14));

                                            if (SysPara.Instance.setupPrintPageSet.IsPrintSize)
                                                strContent.Append(Utility.Print.GetPrintNum(d.cm_name.ToStringEx(), SysPara.Instance.setupPrintPageSet.CMWidth));

                                        }
                                        else
                                        {
                                            strContent.Append(Utility.Print.GetPrintNum(d.color_name.ToStringEx(), SysPara.Instance.setupPrintPageSet.ColorWidth + 9));

                                            if (SysPara.Instance.setupPrintPageSet.IsPrintSize)
                                                strContent.Append(MILELOR.Utility.Print.GetPrintNum(d.cm_name.ToStringEx(), SysPara.Instance.setupPrintPageSet.CMWidth + 4));
                                        }
                                    }
                                    else
                                    {
                                        if (SysPara.Instance.setupPrintPageSet.IsPrintSize)
                                            strContent.Append(MILELOR.Utility.Print.GetPrintNum(d.cm_name.ToStringEx(), SysPara.Instance.setupPrintPageSet.CMWidth + 10));

                                    }
                                }
                                // The WaMart price may take its own line widened by rowFlag; row 1
                                // with units enabled lowers rowFlag to 8.
                                if (SysPara.Instance.setupPrintPageSet.IsPrintSize || SysPara.Instance.setupPrintPageSet.IsPrintColor)
                                {
                                    if (SysPara.Instance.setupPrintPageSet.IsPrintPrice)
                                    {
                                        int page_num = SysPara.Instance.setupPrintPageSet.PriceWidth;
                                        if (SysPara.Instance.setupPrintPageSet.IsPrintUnit && sRowCount == 1)
                                            rowFlag -= 2;
                                        if (SysPara.Instance.setupPrintPageSet.IsPrintSubNoNewLine)
                                        {
                                            strContent.Append("\n");
                                            page_num = (SysPara.Instance.setupPrintPageSet.PriceWidth) + (rowFlag);
                                        }

                                        strContent.Append(Utility.Print.GetPrintNum(BizCommon.TrimZero(BizCommon.FormatPrice(d.real_prc.Value)), page_num));//单价
                                    }
                                    else
                                    {
                                        int page_num = SysPara.Instance.setupPrintPageSet.PriceWidth;
                                        if (SysPara.Instance.setupPrintPageSet.IsPrintUnit && sRowCount == 1)
                                            rowFlag -= 2;
                                        if (SysPara.Instance.setupPrintPageSet.IsPrintSubNoNewLine)
                                        {
                                            strContent.Append("\n");
                                            page_num = (SysPara.Instance.setupPrintPageSet.PriceWidth) + (rowFlag);
                                        }
                                        strContent.Append(Utility.Print.GetPrintNum("", page_num));//单价
                                    }
                                }
                                else
                                {
                                    // Neither colour nor size: the price goes on its own line in
                                    // the separate-line layout, inline otherwise.
                                    if (SysPara.Instance.setupPrintPageSet.IsPrintSubNoNewLine)
                                    {
                                        strContent.Append("\n");
                                        if (SysPara.Instance.setupPrintPageSet.IsPrintPrice)
                                        {
                                            if (SysPara.Instance.setupPrintPageSet.IsPrintUnit && sRowCount == 1)
                                                rowFlag -= 2;
                                            strContent.Append(Utility.Print.GetPrintNum(BizCommon.TrimZero(BizCommon.FormatPrice(d.real_prc.Value)), SysPara.Instance.setupPrintPageSet.PriceWidth + rowFlag));
                                        }
                                    }
                                    else
                                    {
                                        strContent.Append(Utility.Print.GetPrintNum(BizCommon.TrimZero(BizCommon.FormatPrice(d.real_prc.Value)), (SysPara.Instance.setupPrintPageSet.PriceWidth)));
                                    }
                                }

                                // The flat WaMart quantity uses the full QtyWidth.
                                if (SysPara.Instance.setupPrintPageSet.IsPrintQty)
                                    strContent.Append(MILELOR.Utility.Print.GetPrintNum(BizCommon.TrimZero(BizCommon.FormatQty(d.sub_qty.Value)), (SysPara.Instance.setupPrintPageSet.QtyWidth)));//数量

                                // A 4-column unit field when units are enabled and unit_no has
                                // text.
                                if (SysPara.Instance.setupPrintPageSet.IsPrintUnit && !string.IsNullOrWhiteSpace(d.unit_no))
                                {
                                    strContent.Append(Utility.Print.GetPrintNum(d.unit_no, 4));//量
                                }

                                // The amount is real_amt at SumMoneyWidth.
                                if (SysPara.Instance.setupPrintPageSet.IsPrintSumMoney)
                                    strContent.Append(Utility.Print.GetPrintNum(BizCommon.TrimZero(UtilityHandler.TryMath(d.real_amt.Value)), (SysPara.Instance.setupPrintPageSet.SumMoneyWidth)));//金额
                                #endregion
                            }
                            else
                            {
                                #region Be新打印格式
                                // Other trades: rows flagged "01" hide the price unless
                                // IsPrintWPrice is on.
                                if (d.item_flag == "01" && !SysPara.Instance.setupPrintPageSet.IsPrintWPrice)
                                {
                                    if (SysPara.Instance.setupPrintPageSet.IsPrintSubNoNewLine)
                                    {
                                        strContent.Append("\n");
                                        if (SysPara.Instance.setupPrintPageSet.IsPrintPrice)
                                        {
                                            if (SysPara.Instance.setupPrintPageSet.IsPrintUnit && sRowCount == 1)
                                                rowFlag -= 2;
                                            strContent.Append(Utility.Print.GetPrintNum("", SysPara.Instance.setupPrintPageSet.PriceWidth + rowFlag));
                                        }
                                    }
                                    else
                                    {
                                        strContent.Append(Utility.Print.GetPrintNum("", SysPara.Instance.setupPrintPageSet.PriceWidth));
                                    }
                                }
                                else
                                {
                                    if (SysPara.Instance.setupPrintPageSet.IsPrintSubNoNewLine)
                                    {
                                        strContent.Append("\n");
                                        if (SysPara.Instance.setupPrintPageSet.IsPrintPrice)
                                        {
                                            if (SysPara.Instance.setupPrintPageSet.IsPrintUnit && sRowCount == 1)
                                                rowFlag -= 2;
                                            strContent.Append(Utility.Print.GetPrintNum(BizCommon.TrimZero(BizCommon.FormatPrice(d.real_prc.Value)), SysPara.Instance.setupPrintPageSet.PriceWidth + rowFlag));
                                        }
                                    }
                                    else
                                    {
                                        strContent.Append(Utility.Print.GetPrintNum(BizCommon.TrimZero(BizCommon.FormatPrice(d.real_prc.Value)), (SysPara.Instance.setupPrintPageSet.PriceWidth)));
                                    }
                                }
                                // With price printing off, a blank field of PriceWidth + rowFlag
                                // is added.
                                if (!SysPara.Instance.setupPrintPageSet.IsPrintPrice)
                                    strContent.Append(Utility.Print.GetPrintNum("", (SysPara.Instance.setupPrintPageSet.PriceWidth) + rowFlag));

                                // Rows flagged "01" hide the quantity unless IsPrintWAmount is on.
                                if (d.item_flag == "01" && !SysPara.Instance.setupPrintPageSet.IsPrintWAmount)
                                {
                                    if (!SysPara.Instance.setupPrintPageSet.IsPrintWAmount)
                                    {
                                        if (SysPara.Instance.setupPrintPageSet.IsPrintQty)
                                            strContent.Append(MILELOR.Utility.Print.GetPrintNum("", (SysPara.Instance.setupPrintPageSet.QtyWidth) - 2));//数量
                                    }

                                }
                                else
                                {
                                    // The quantity is written alone for every trade in this loop.
                                    if (SysPara.Instance.setupPrintPageSet.IsPrintQty)
                                        strContent.Append(MILELOR.Utility.Print.GetPrintNum(BizCommon.TrimZero(BizCommon.FormatQty(d.sub_qty.Value)), (SysPara.Instance.setupPrintPageSet.QtyWidth) - 2));
                                }


                                // The unit field follows for every trade, Restaurant included.
                                if (SysPara.Instance.setupPrintPageSet.IsPrintUnit && !string.IsNullOrWhiteSpace(d.unit_no))
                                {
                                    strContent.Append(Utility.Print.GetPrintNum(d.unit_no, 4));//量
                                }

                                if (SysPara.Instance.setupPrintPageSet.IsPrintSumMoney)
                                    strContent.Append(Utility.Print.GetPrintNum(BizCommon.TrimZero(UtilityHandler.TryMath(d.real_amt.Value)), (SysPara.Instance.setupPrintPageSet.SumMoneyWidth)));//金额
                                #endregion
                            }

                            // Line remark: the order memo is removed from sale_memo first and the
                            // change is saved back to the row.
                            if (SysPara.Instance.setupPrintPageSet.IsPrintDPRemark && d.isDPRemard && !string.IsNullOrEmpty(d.sale_memo))
                            {
                                // pos_memo is removed only when it has visible text, so an empty
                                // order memo leaves sale_memo unchanged.
                                if (!string.IsNullOrEmpty(master.pos_memo) && master.pos_memo.Trim() != "") { d.sale_memo = d.sale_memo.Replace(master.pos_memo, ""); }

                                if (!string.IsNullOrEmpty(d.sale_memo) && d.sale_memo.Trim() != "")
                                {

                                    string itemRemark = "备注：" + d.sale_memo + "      ";
                                    int itemRemarkRow = 1;
                                    int itmeRemarkSubLen = SysPara.Instance.setupPrintPageSet.PageWidth - 12;

                                    // Remark wrapping at PageWidth - 12 columns: a 45-column
                                    // remark on a 32-column page prints slices of 20, 20 and 5.
                                    if (Utility.Print.GetSubString(itemRemark) > itmeRemarkSubLen)
                                    {
                                        if (Utility.Print.GetSubString(itemRemark) % itmeRemarkSubLen == 0)
                                        {
                                            itemRemarkRow = Utility.Print.GetSubString(itemRemark) / itmeRemarkSubLen;
                                        }
                                        else
                                        {
                                            itemRemarkRow = Utility.Print.GetSubString(itemRemark) / itmeRemarkSubLen + 1;
                                        }

                                        for (int j = 0; j < itemRemarkRow; j++)
                                        {
                                            if (itmeRemarkSubLen * (1 + j) > Utility.Print.GetSubString(itemRemark))
                                            {
                                                itmeRemarkSubLen = Utility.Print.GetSubString(itemRemark) - itmeRemarkSubLen * j;
                                            }
                                            else
                                            {
                                                itmeRemarkSubLen = SysPara.Instance.setupPrintPageSet.PageWidth - 12;
                                            }
                                            memo = Utility.Print.GetSubString(itemRemark, j * (SysPara.Instance.setupPrintPageSet.PageWidth - 12), itmeRemarkSubLen);
                                            if (!string.IsNullOrEmpty(memo) && memo.Trim().Length > 0) { strContent.AppendFormat("\n{0}", memo); }
                                        }
                                    }
                                    else
                                    {
                                        strContent.AppendFormat("\n{0}", itemRemark);
                                    }
                                }
                            }

                            // A newline is added only when the buffer does not already end with
                            // one.
                            if (!strContent.ToStringEx().EndsWith("\n"))
                                strContent.Append("\n");

                            #region  期初期初特殊显示
                            // Discount details follow when the original price exceeds the selling
                            // price.
                            if (d.org_prc.ToDecimal() > d.real_prc.ToDecimal())
                            {
                                #region 原价
                                if ((SysPara.Instance.setupPrintPageSet.IsPrintOrgPrice || SysPara.Instance.setupPrintPageSet.IsPrintDiscountRate || SysPara.Instance.setupPrintPageSet.SpecresultDiscountRate)
                                    && d.org_prc.ToDecimal() != 0M
                                    && master.sheet_type == "11")
                                {
                                    if (SysPara.Instance.setupPrintPageSet.IsPrintOrgPrice)
                                    {
                                        string text = MILELOR.Utility.StringOp.TryUse("原价", SysPara.Instance.setupPrintTitleSet.PrintItemOrgPrc);
                                        strContent.Append(Utility.Print.GetPrintNum(text + ":" + BizCommon.TrimZero(BizCommon.FormatPrice(d.org_prc.Value)), 12));
                                    }

                                    // A null spec_sheet becomes "", which skips the promotion
                                    // lookup.
                                    var rst = d.spec_sheet == null ? "" : d.spec_sheet.Trim();
                                    if (SysPara.Instance.setupPrintPageSet.SpecresultDiscountRate && rst != "")
                                    {
                                        pos_speczk wm = BizPrice.GetposSpec(rst);
                                        if (wm.iszk)
                                        {
                                            string text = MILELOR.Utility.StringOp.TryUse("促销折扣率", SysPara.Instance.setupPrintTitleSet.PrintDiscountRate);
                                            strContent.Append(Utility.Print.GetPrintNum(text + ":" + BizCommon.TrimZero(BizCommon.FormatPrice(wm.zkrate * 100)) + "%", 17));
                                        }
                                        else
                                        {
                                            if (SysPara.Instance.setupPrintPageSet.IsPrintDiscountRate)
                                            {
                                                string text = MILELOR.Utility.StringOp.TryUse("折扣率", SysPara.Instance.setupPrintTitleSet.PrintDiscountRate);
                                                strContent.Append(Utility.Print.GetPrintNum(text + ":" + BizCommon.TrimZero(BizCommon.FormatPrice(d.real_prc.Value / d.org_prc.Value * 100)) + "%", 17));
                                            }
                                            else
                                            {
                                                string text = MILELOR.Utility.StringOp.TryUse("折让", SysPara.Instance.setupPrintTitleSet.PrintItemDisPrc);
                                                strContent.Append(Utility.Print.GetPrintNum(text + ":" + BizCommon.TrimZero(BizCommon.FormatPrice((d.org_prc.Value - d.real_prc.Value) * d.sub_qty.Value)), 15));
                                            }
                                        }
                                    }
                                    else if (SysPara.Instance.setupPrintPageSet.IsPrintDiscountRate)
                                    {
                                        string text = MILELOR.Utility.StringOp.TryUse("折扣率", SysPara.Instance.setupPrintTitleSet.PrintDiscountRate);
                                        strContent.Append(Utility.Print.GetPrintNum(text + ":" + BizCommon.TrimZero(BizCommon.FormatPrice(d.real_prc.Value / d.org_prc.Value * 100)) + "%", 17));
                                    }
                                    else
                                    {
                                        // WaMart needs IsPrintItemZRAmt to show the allowance;
                                        // otherwise a blank 15-column field is written.
                                        if (SysPara.Trade == PosTrade.WaMart)
                                        {
                                            if (SysPara.Instance.setupPrintPageSet.IsPrintItemZRAmt)
                                            {
                                                string text = MILELOR.Utility.StringOp.TryUse("折让", SysPara.Instance.setupPrintTitleSet.PrintItemDisPrc);
                                                strContent.Append(Utility.Print.GetPrintNum(text + ":" + BizCommon.TrimZero(BizCommon.FormatPrice((d.org_prc.Value - d.real_prc.Value) * d.sub_qty.Value)), 15));
                                            }
                                            else
                                            {
                                                string text = MILELOR.Utility.StringOp.TryUse("折让", SysPara.Instance.setupPrintTitleSet.PrintItemDisPrc);
                                                strContent.Append(Utility.Print.GetPrintNum(" ", 15));
                                            }
                                        }
                                        else
                                        {
                                            string text = MILELOR.Utility.StringOp.TryUse("折让", SysPara.Instance.setupPrintTitleSet.PrintItemDisPrc);
                                            strContent.Append(Utility.Print.GetPrintNum(text + ":" + BizCommon.TrimZero(BizCommon.FormatPrice((d.org_prc.Value - d.real_prc.Value) * d.sub_qty.Value)), 15));
                                        }
                                    }
                                }
                                #endregion

                                // The discount line is closed only when it does not already end in
                                // a newline.
                                if (!strContent.ToStringEx().EndsWith("\n"))
                                    strContent.Append("\n");
                            }
                            #endregion

                            // Per-item salesperson line when priceShowSales is on.
                            if (priceShowSales)
                            {
                                subNoRemark = d.sale_man;
                                if (!string.IsNullOrWhiteSpace(subNoRemark) && SysPara.Instance.setupPrintPageSet.IsPrintSaleman)
                                {
                                    subName = "营业员";
                                    if (!string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintTitleSet.PrintSaleMan))
                                    {
                                        subName = SysPara.Instance.setupPrintTitleSet.PrintSaleMan;
                                    }
                                    strContent.AppendFormat("{0}:{1} \n", subName, BizSysOper.GetSaleManName(subNoRemark));
                                    strContent.Append("\n");
                                }
                            }

                            #region  打印口味
                            // Restaurant tastes for the parent row.
                            if (SysPara.Trade == PosTrade.Restaurant)
                            {
                                string posTaste = GetTastePrintText(detailTastes, MILELOR.Utility.Utils.ToIntEx(d.item_id), d.sheet_sort);
                                if (!string.IsNullOrWhiteSpace(posTaste) && SysPara.Instance.setupPrintPageSet.IsPrintTastes)
                                    strContent.Append(posTaste);
                            }

                            #region  打印套餐里面的物料
                            // Combo children of the row, when IsPrintDetailcs is on.
                            if (SysPara.Instance.setupFoodSet.IsPrintDetailcs)
                            {
                                if (d.detailcss != null && d.detailcss.Count > 0)
                                {
                                    #region 装载物料的属性
                                    // One BizItemInfo per parent row; children are fetched one by
                                    // one.
                                    BizItemInfo bizItemInfo = new BizItemInfo();
                                    bi_item d1 = null;
                                    foreach (pos_detailcs p in d.detailcss)
                                    {
                                        // The child record is found by child_id.
                                        d1 = bizItemInfo.GetItemInfo(MILELOR.Utility.Utils.ToStringEx(p.child_id));
                                        strContent.Append(MILELOR.Utility.Print.GetPrintText("  ", 2));
                                        if (SysPara.Instance.setupPrintPageSet.isPrintSubno)
                                            strContent.Append(MILELOR.Utility.Print.GetPrintText(d1.item_subno, SysPara.Instance.setupPrintPageSet.SubnoWidth));

                                        if (SysPara.Instance.setupPrintPageSet.IsPrintBarcode)
                                        {
                                            int itemlen = SysPara.Instance.setupPrintPageSet.PrintBarcodeLen;
                                            if (d1.item_barcode.Length > itemlen)
                                            {
                                                d1.item_barcode = d1.item_barcode.Substring(d1.item_barcode.Length - itemlen, itemlen);
                                            }
                                            strContent.Append(Utility.Print.GetPrintText(d1.item_barcode, SysPara.Instance.setupPrintPageSet.BarcodeWidth));
                                        }

                                        #region 规格
                                        MILELOR.Utility.Log.WriteDebug("规格:" + d1.item_size);
                                        // Child names carry the size in square brackets when
                                        // IsPrintItemSize is on and the size has text.
                                        if (SysPara.Instance.setupPrintPageSet.IsPrintItemSize && !string.IsNullOrEmpty(d1.item_size) && d1.item_size.Trim() != "")
                                        {
                                            MILELOR.Utility.Log.WriteDebug("打印规格:" + d1.item_size);
                                            strContent.Append(MILELOR.Utility.Print.GetPrintText(d1.item_name + string.Format("[{0}]", d1.item_size), SysPara.Instance.setupPrintPageSet.NameWidth));
                                        }
                                        else
                                            strContent.Append(MILELOR.Utility.Print.GetPrintText(d1.item_name, SysPara.Instance.setupPrintPageSet.NameWidth));
                                        #endregion

                                        // The child price goes on a new line widened by rowFlag,
                                        // or inline at PriceWidth.
                                        if (SysPara.Instance.setupPrintPageSet.IsPrintSubNoNewLine)
                                        {
                                            strContent.Append("\n");
                                            if (SysPara.Instance.setupPrintPageSet.IsPrintPrice)
                                            {
                                                strContent.Append(Utility.Print.GetPrintNum(BizCommon.TrimZero(BizCommon.FormatPrice(p.add_range)), (SysPara.Instance.setupPrintPageSet.PriceWidth) + rowFlag));//单价
                                            }
                                        }
                                        else
                                            strContent.Append(MILELOR.Utility.Print.GetPrintNum(BizCommon.TrimZero(BizCommon.FormatPrice(p.add_range)), (SysPara.Instance.setupPrintPageSet.PriceWidth)));//单价


                                        // The child quantity is cs_qty at the full QtyWidth.
                                        if (SysPara.Instance.setupPrintPageSet.IsPrintQty)
                                            strContent.Append(MILELOR.Utility.Print.GetPrintNum(BizCommon.TrimZero(BizCommon.FormatQty(p.cs_qty.Value)), (SysPara.Instance.setupPrintPageSet.QtyWidth)));//数量

                                        // The child amount is add_range × the parent's sub_qty.
                                        if (SysPara.Instance.setupPrintPageSet.IsPrintSumMoney)
                                            strContent.Append(Utility.Print.GetPrintNum(BizCommon.TrimZero(UtilityHandler.TryMath(p.add_range * d.sub_qty.Value)), (SysPara.Instance.setupPrintPageSet.SumMoneyWidth)));//金额

                                        strContent.Append("\n");

                                        #region 打印物料的套餐里面的口味

                                        // Child tastes use child_id and the child's sheet_sort.
                                        if (SysPara.Trade == PosTrade.Restaurant)
                                        {
                                            string posTaste2 = GetTastePrintText(detailTastes, MILELOR.Utility.Utils.ToIntEx(p.child_id), p.sheet_sort);
                                            if (!string.IsNullOrWhiteSpace(posTaste2) && SysPara.Instance.setupPrintPageSet.IsPrintTastes)
                                                strContent.Append(posTaste2);
                                        }

                                        #endregion
                                    }
                                    #endregion
                                }
                            }

                            #endregion

                            #endregion
                            // The row number advances after each printed parent row.
                            sRowCount++;
                        }
                    }
                    #endregion
                }
                #endregion

                #region 换购的小票

                // Exchange (换购) rows print only when cDetails is given and cTotalAmt is positive.
                // They carry on the row numbering after the item rows.
                if (cDetails != null && cTotalAmt > 0)
                {
                    // Each exchange row uses tmpitem_name over item_name when present.
                    foreach (var c in cDetails)
                    {
                        var itemName = c.item_name;
                        if (!string.IsNullOrEmpty(c.tmpitem_name))
                            itemName = c.tmpitem_name;

                        // The number is written at a fixed width of 2, with no "、", unlike the
                        // item rows.
                        strContent.Append(MILELOR.Utility.Print.GetPrintText(MILELOR.Utility.Utils.ToStringEx(sRowCount), 2));

                        var showName = itemName;
                        // The name always carries the "[换购]" prefix and is written at NameWidth.
                        showName = "[换购]" + itemName;

                        strContent.Append(Utility.Print.GetPrintText(showName, SysPara.Instance.setupPrintPageSet.NameWidth));

                        // WaMart exchange rows put colour at ColorWidth and size at CMWidth
                        // inline, without the offsets used on item rows.
                        if (SysPara.Trade == PosTrade.WaMart)
                        {
                            if (SysPara.Instance.setupPrintPageSet.IsPrintColor)
                                strContent.Append(MILELOR.Utility.Print.GetPrintNum(c.color_name.ToStringEx(), SysPara.Instance.setupPrintPageSet.ColorWidth));

                            if (SysPara.Instance.setupPrintPageSet.IsPrintSize)
                                strContent.Append(Utility.Print.GetPrintNum(c.cm_name.ToStringEx(), SysPara.Instance.setupPrintPageSet.CMWidth));

                            // Both sides of this test start a new line and then write the price
                            // widened by rowFlag.
                            if (SysPara.Instance.setupPrintPageSet.IsPrintSize || SysPara.Instance.setupPrintPageSet.IsPrintColor)
                            {
                                strContent.Append("\n");
                                if (SysPara.Instance.setupPrintPageSet.IsPrintPrice)
                                {
                                    if (SysPara.Instance.setupPrintPageSet.IsPrintUnit && sRowCount == 1)
                                        rowFlag -= 2;
                                    strContent.Append(Utility.Print.GetPrintNum(BizCommon.TrimZero(BizCommon.FormatPrice(c.real_prc.Value)), SysPara.Instance.setupPrintPageSet.PriceWidth + rowFlag));//单价
                                }
                            }
                            else
                            {
                                strContent.Append("\n");
                                if (SysPara.Instance.setupPrintPageSet.IsPrintPrice)
                                {
                                    if (SysPara.Instance.setupPrintPageSet.IsPrintUnit && sRowCount == 1)
                                        rowFlag -= 2;
                                    strContent.Append(Utility.Print.GetPrintNum(BizCommon.TrimZero(BizCommon.FormatPrice(c.real_prc.Value)), SysPara.Instance.setupPrintPageSet.PriceWidth + rowFlag));//单价
                                }
                            }

                            // The quantity prints as the negated absolute value, so 2 and -2 both
                            // show as -2. It uses QtyWidth - 2.
                            if (SysPara.Instance.setupPrintPageSet.IsPrintQty)
                                strContent.Append(Utility.Print.GetPrintNum(BizCommon.TrimZero(BizCommon.FormatQty(-System.Math.Abs(c.sub_qty.Value))), SysPara.Instance.setupPrintPageSet.QtyWidth - 2));//数量

                            if (SysPara.Instance.setupPrintPageSet.IsPrintSumMoney)
                                strContent.Append(Utility.Print.GetPrintNum(BizCommon.TrimZero(UtilityHandler.TryMath(c.real_amt.Value)), (SysPara.Instance.setupPrintPageSet.SumMoneyWidth)));
                        }
                        else
                        {
                            // Other trades: a new line, then the price, quantity and amount, the
                            // same as the WaMart branch without colour and size.
                            strContent.Append("\n");
                            if (SysPara.Instance.setupPrintPageSet.IsPrintPrice)
                            {
                                if (SysPara.Instance.setupPrintPageSet.IsPrintUnit && sRowCount == 1)
                                    rowFlag -= 2;
                                strContent.Append(Utility.Print.GetPrintNum(BizCommon.TrimZero(BizCommon.FormatPrice(c.real_prc.Value)), SysPara.Instance.setupPrintPageSet.PriceWidth + rowFlag));//单价
                            }

                            if (SysPara.Instance.setupPrintPageSet.IsPrintQty)
                                strContent.Append(Utility.Print.GetPrintNum(BizCommon.TrimZero(BizCommon.FormatQty(-System.Math.Abs(c.sub_qty.Value))), SysPara.Instance.setupPrintPageSet.QtyWidth - 2));//数量

                            if (SysPara.Instance.setupPrintPageSet.IsPrintSumMoney)
                                strContent.Append(Utility.Print.GetPrintNum(BizCommon.TrimZero(UtilityHandler.TryMath(c.real_amt.Value)), (SysPara.Instance.setupPrintPageSet.SumMoneyWidth)));
                        }

                        // Each exchange row ends with a newline and advances the shared row
                        // number.
                        strContent.Append("\n");
                        sRowCount++;
                    }
                }

                #endregion


                #region 付款方式
                // The payment summary prints only when pays has rows. It opens with a separator,
                // the exchange total, the counts, the discount totals, receivable and received,
                // then one line per payment group.
                if (pays != null && pays.Count > 0)
                {
                    // Payments are summed per (pay_way, pay_type, vpay_type), so two payments of
                    // 30 and 20 with the same key print as one line of 50.
                    var pos_paysZero =
                        from c in pays
                        group c by new { c.pay_way, c.pay_type, c.vpay_type } into b
                        select new { b.Key, total = b.Sum(p => p.pay_amt) };
                    // The same PageWidth - 11 '=' separator as below the header row.
                    strContent.Append("\n".PadLeft(SysPara.Instance.setupPrintPageSet.PageWidth - 10, '='));
                    // The exchange total prints first, as the raw decimal, when it is positive.
                    if (cTotalAmt > 0) strContent.AppendFormat("{0}：{1}\n", "退换货人民币", cTotalAmt);
                    // The variety label falls back to "品种数量" unless PrintTotalQty is configured.
                    var itemTxt = "品种数量";
                    if (!string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintTitleSet.PrintTotalQty))
                    {
                        itemTxt = SysPara.Instance.setupPrintTitleSet.PrintTotalQty;
                    }
                    // With IsPrintSumQty on, the variety count and the total quantity share a
                    // line; otherwise only the count prints.
                    if (SysPara.Instance.setupPrintPageSet.IsPrintSumQty)
                    {
                        var sumQty = "总数量";
                        if (!string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintTitleSet.PrintSumQty))
                        {
                            sumQty = SysPara.Instance.setupPrintTitleSet.PrintSumQty;
                        }
                        strContent.AppendFormat("{0}：{1}  {2}：{3}\n", itemTxt, itemCount, sumQty, BizCommon.TrimZero(BizCommon.FormatQty(itemQty)));//总数量

                    }
                    else
                    {
                        strContent.AppendFormat("{0}：{1}\n", itemTxt, itemCount);//总数量
                    }


                    //Be新打印输出
                    var be_clsOld = details.Sum(x => MILELOR.Utility.Utils.ToIntEx(x.item_id) == 0 ? x.real_amt.Value : x.org_amt.Value);
                    // be_clsOld sums org_amt over details, but real_amt for rows whose item_id
                    // converts to 0; be_realAmt sums real_amt. Both read .Value, so a null amount
                    // throws.
                    var be_realAmt = details.Sum(x => x.real_amt.Value);

                    // Original and discount totals print only when the gap is positive and
                    // sheet_type is not "31": an original of 100 with a real total of 85 prints
                    // 100 and 15.
                    if ((be_clsOld - be_realAmt) > 0 && master.sheet_type != "31")
                    {

                        // The original-amount label comes from StringOp.TryUse with the built-in
                        // text and the PrintItemOrgAmt title.
                        if (SysPara.Instance.setupPrintPageSet.IsPrintOrgAmount)
                            strContent.AppendFormat(MILELOR.Utility.StringOp.TryUse("原价金额", SysPara.Instance.setupPrintTitleSet.PrintItemOrgAmt) + "：{0} \n", BizCommon.TrimZero(UtilityHandler.TryMath(be_clsOld)));

                        // The discount amount is be_clsOld minus be_realAmt, passed through
                        // TryMath and TrimZero.
                        if (SysPara.Instance.setupPrintPageSet.IsPrintYouHuiPrice)
                            strContent.AppendFormat(MILELOR.Utility.StringOp.TryUse("优惠金额", SysPara.Instance.setupPrintTitleSet.PrintItemYHAmt) + "：{0} \n", BizCommon.TrimZero(UtilityHandler.TryMath((be_clsOld - be_realAmt))));
                    }



                    //抹零金额
                    if (SysPara.Instance.setupPrintPageSet.IsPrintRoundAmt)
                    {
                        // The rounding amount sums payments whose pay_type is "04" or "05" and
                        // prints only when the sum is not zero.
                        var l_moLing = pays.Where(p => p.pay_type == "04" || p.pay_type == "05").Sum(p => p.pay_amt.Value);
                        if (l_moLing != 0)
                            strContent.AppendFormat(MILELOR.Utility.StringOp.TryUse("抹零金额", SysPara.Instance.setupPrintTitleSet.PrintItemMLAmt) + "：{0}  \n", BizCommon.TrimZero(UtilityHandler.TryMath(l_moLing)));
                    }

                    // Receivable is the detail total minus the exchange total: 85 - 10 prints 75.
                    // It has no configurable label.
                    var ssAmt = "应收金额";
                    strContent.AppendFormat(ssAmt + "：{0}  \n", BizCommon.TrimZero(UtilityHandler.TryMath(be_realAmt - cTotalAmt)));

                    // The received label can be replaced through PrintRealAmt.
                    var signTxt = "实收金额";
                    if (!string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintTitleSet.PrintRealAmt))
                    {
                        signTxt = SysPara.Instance.setupPrintTitleSet.PrintRealAmt;
                    }

                    // Received is master.pay_amt, less cTotalAmt when an exchange total exists,
                    // formatted to two decimals: 100 - 10 prints 90.00.
                    if (cTotalAmt > 0)
                    {
                        strContent.AppendFormat("{0}：{1}\n", signTxt, (master.pay_amt.ToDecimal() - cTotalAmt).ToStringAmtEx(2));
                    }
                    else
                    {
                        strContent.AppendFormat("{0}：{1}\n", signTxt, master.pay_amt.ToStringAmtEx(2));
                    }


                    // One line per payment group, chosen by pay_type: "00" change, "01" payment,
                    // "02" free, "06" prepayment. Other types print nothing.
                    foreach (var payZero in pos_paysZero)
                    {
                        // Groups whose sum is null or zero are skipped.
                        if (payZero.total != null && payZero.total != 0)
                        {
                            // The switch uses pay_type only; pay_way then adds extra lines inside
                            // the "01" and "06" cases.
                            switch (payZero.Key.pay_type)
                            {
                                // The change label can be replaced through PrintChange.
                                case "00":
                                    var zl_txt = "找零";
                                    if (!string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintTitleSet.PrintChange))
                                    {
                                        zl_txt = SysPara.Instance.setupPrintTitleSet.PrintChange;
                                    }
                                    // Change prints the negated group sum, so a group summing to
                                    // -5 prints 5. The pay-way name comes from GetPos_PayWayName
                                    // with pay_way and vpay_type.
                                    strContent.AppendFormat("{0}{1}：{2}\n", BizCommon.GetPos_PayWayName(payZero.Key.pay_way, payZero.Key.vpay_type), zl_txt, BizCommon.TrimZero(UtilityHandler.TryMath(-payZero.total.Value)));
                                    break;
                                // The payment label can be replaced through PrintPay.
                                case "01":
                                    var fk_txt = "付款";
                                    if (!string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintTitleSet.PrintPay))
                                    {
                                        fk_txt = SysPara.Instance.setupPrintTitleSet.PrintPay;
                                    }
                                    //退换货部分 “已退” == “应退“

                                    if (payZero.Key.pay_way == "100" && cTotalAmt > 0)
                                    {
                                        // For pay_way "100" with an exchange total, that total is
                                        // taken off the amount shown: 100 - 10 prints 90.
                                        var pvalue = payZero.total.Value - cTotalAmt;
                                        strContent.AppendFormat("{0}{1}：{2}\n", BizCommon.GetPos_PayWayName(payZero.Key.pay_way, payZero.Key.vpay_type), fk_txt, BizCommon.TrimZero(UtilityHandler.TryMath(pvalue)));
                                    }
                                    else
                                    {
                                        strContent.AppendFormat("{0}{1}：{2}\n", BizCommon.GetPos_PayWayName(payZero.Key.pay_way, payZero.Key.vpay_type), fk_txt, BizCommon.TrimZero(UtilityHandler.TryMath(payZero.total.Value)));
                                    }
                                    // pay_way "300" adds a card-number line from GetBankCard over
                                    // the full pays list, "502" may add a payment order number,
                                    // and "200" lists the amount of each card.
                                    if (payZero.Key.pay_way == "300")
                                    {
                                        // The bank-card label can be replaced through
                                        // PrintBankCard.
                                        var txt = "银行卡号";
                                        if (!string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintTitleSet.PrintBankCard))
                                        {
                                            txt = SysPara.Instance.setupPrintTitleSet.PrintBankCard;
                                        }
                                        strContent.AppendFormat("{0}：{1}\n", txt, GetBankCard(pays));
                                    }
                                    else if (payZero.Key.pay_way == "502")
                                    {
                                        // The payment order number prints only when IsPrintPayNo
                                        // is on.
                                        if (SysPara.Instance.setupPrintPageSet.IsPrintPayNo)
                                        {
                                            var data = string.Empty;
                                            var txt = "支付单号";

                                            if (!string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintTitleSet.PrintPayNo))
                                            {
                                                txt = SysPara.Instance.setupPrintTitleSet.PrintPayNo;
                                            }

                                            // GetVPayOrderNo reads the order text from the full
                                            // pays list. Text without "交易单号" prints nothing here.
                                            var str = GetVPayOrderNo(pays);

                                            // With no PrinterName set, a newline is put right
                                            // after the last "交易单号" label, which is four
                                            // characters long; the width test leads to the same
                                            // output on both sides. With a named printer the line
                                            // is split by SplitRow instead.
                                            if (!string.IsNullOrEmpty(str) && str.Contains("交易单号"))
                                            {
                                                //50标题后面直接 换行 
                                                if (SysPara.Instance.setupPrintPageSet.PriceWidth > 40 && SysPara.Instance.setupPrintSet.PrinterName.ToStringEx(true) == "")
                                                {
                                                    // LastIndexOf finds the final occurrence, so only
                                                    // that label is followed by a newline.
                                                    var strHand = str.LastIndexOf("交易单号");
                                                    str = str.Insert(strHand + 4, "\n");

                                                    data = string.Format("{0}：{1}\n", txt, str);
                                                    strContent.AppendFormat("{0}\n", data);
                                                }
                                                else if (SysPara.Instance.setupPrintSet.PrinterName.ToStringEx(true) == "")
                                                {
                                                    var strHand = str.LastIndexOf("交易单号");
                                                    str = str.Insert(strHand + 4, "\n");

                                                    data = string.Format("{0}：{1}\n", txt, str);
                                                    strContent.AppendFormat("{0}\n", data);
                                                }
                                                else
                                                {
                                                    // The body font name defaults to "小号字体" when
                                                    // TicketContentFont is empty.
                                                    var ticketContentFont = string.IsNullOrEmpty(SysPara.Instance.setupPrintPageSet.TicketContentFont) ? "小号字体" : SysPara.Instance.setupPrintPageSet.TicketContentFont.Trim();
                                                    var payNoFont = MILELOR.Utility.Print.GetPrintFont(false, ticketContentFont);

                                                    data = string.Format("{0}：{1}", txt, str);

                                                    // SplitRow measures the line with g and the body
                                                    // font, using a width argument of 189f and 0f, and
                                                    // returns the pieces to print.
                                                    var showList = PrinterHelper.SplitRow(g, payNoFont, data, 189f, 0f);

                                                    // Each piece is written on its own line; a null or
                                                    // empty result prints nothing.
                                                    if (showList?.Count > 0)
                                                    {
                                                        foreach (var item in showList)
                                                        {
                                                            strContent.AppendFormat("{0}\n", item);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    else if (payZero.Key.pay_way == "200")
                                    {
                                        // Card payments (pay_way "200", pay_type "01") are summed
                                        // again per card_no from the full pays list, so each
                                        // member card shows its own total.
                                        var result = from c in pays.Where(c => c.pay_way == "200" && c.pay_type == "01")
                                                     group c by new { card_no = c.card_no } into b
                                                     select new { b.Key, total = b.Sum(p => p.pay_amt) };
                                        foreach (var p in result)
                                        {
                                            // Cards whose sum is null or zero are skipped.
                                            if (p.total != null && p.total != 0)
                                            {
                                                // Without partial masking the full card number
                                                // prints with its amount.
                                                if (!SysPara.Instance.setupPrintPageSet.IsPrintPartVipNo)
                                                    strContent.AppendFormat("会员号({0}):{1}\n", p.Key.card_no,
                                                        BizCommon.TrimZero(UtilityHandler.TryMath(p.total.Value)));
                                                else
                                                {
                                                    // Masking keeps the first three characters. Lengths
                                                    // 4 to 7 put '*' in place of the rest, so "12345"
                                                    // prints "123**". Longer numbers keep the part from
                                                    // index 7, so "ABCDEFGHIJ" prints "ABC****HIJ".
                                                    // Lengths 1 to 3 become the first character plus
                                                    // "**". An empty number prints empty.
                                                    var j = p.Key.card_no.Length;
                                                    var str = string.Empty;

                                                    if (j > 3 && j <= 7)
                                                    {
                                                        str = p.Key.card_no.Substring(0, 3);
                                                        for (var i = 3; i < j; i++)
                                                        {
                                                            str += "*";
                                                        }
                                                    }
                                                    else if (j > 7)
                                                        str = p.Key.card_no.Substring(0, 3) + "****" +
                                                              p.Key.card_no.Substring(7, j - 7);
                                                    else if (j >= 1 && j <= 3) str = p.Key.card_no.Substring(0, 1) + "**";
                                                    // The masked number and the card's sum share one
                                                    // line.
                                                    strContent.AppendFormat("会员号({0}):{1}\n", str, BizCommon.TrimZero(UtilityHandler.TryMath(p.total.Value)));
                                                }
                                            }
                                        }
                                    }

                                    // pay_way "617" prints a points line taken from the first
                                    // matching payment's pay_memo.
                                    if (payZero.Key.pay_way == "617")
                                    {
                                        if (pays?.Count > 0)
                                        {

                                            // List.Find returns the first payment with pay_way
                                            // "617", or null, in which case nothing prints.
                                            var item = pays.Find(p => p.pay_way == "617");
                                            if (item != null)
                                            {
                                                // Only the part after the last '|' is kept:
                                                // "x|y|120" prints "120". A memo without '|' prints
                                                // whole.
                                                var remm = MILELOR.Utility.Utils.ToStringEx(item.pay_memo, true);
                                                if (remm != "")
                                                {
                                                    if (remm.Contains("|"))
                                                    {
                                                        remm = remm.Split('|').LastOrDefault();
                                                    }
                                                }
                                                // sheet_type "11" uses the deduct label; any other
                                                // type uses the refund label.
                                                if (master.sheet_type == "11")
                                                {
                                                    strContent.AppendFormat("抵现扣积分:{0}\n", remm);
                                                }
                                                else
                                                {
                                                    strContent.AppendFormat("抵现退积分:{0}\n", remm);
                                                }
                                            }
                                        }
                                    }
                                    break;
                                // The free-order label can be replaced through PrintFree.
                                case "02":
                                    var mdTxt = "免单";
                                    if (!string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintTitleSet.PrintFree))
                                    {
                                        mdTxt = SysPara.Instance.setupPrintTitleSet.PrintFree;
                                    }
                                    // The amount is the group sum as it is, not negated like
                                    // change.
                                    strContent.AppendFormat("{0}{1}:{2}\n", BizCommon.GetPos_PayWayName(payZero.Key.pay_way, payZero.Key.vpay_type), mdTxt, BizCommon.TrimZero(UtilityHandler.TryMath(payZero.total.Value)));
                                    break;
                                // Prepayment groups use a fixed label with no configurable title.
                                case "06":
                                    var yfTxt = "预付款";
                                    strContent.AppendFormat("{0}{1}:{2}\n", BizCommon.GetPos_PayWayName(payZero.Key.pay_way, payZero.Key.vpay_type), yfTxt, BizCommon.TrimZero(UtilityHandler.TryMath(payZero.total.Value)));
                                    // pay_way "300" adds the bank card number under the prepayment
                                    // line.
                                    if (payZero.Key.pay_way == "300")
                                    {
                                        var txt = "银行卡号";
                                        if (!string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintTitleSet.PrintBankCard))
                                        {
                                            txt = SysPara.Instance.setupPrintTitleSet.PrintBankCard;
                                        }
                                        strContent.AppendFormat("{0}:{1}\n", txt, GetBankCard(pays));
                                    }
                                    else if (payZero.Key.pay_way == "502")
                                    {
                                        // The prepayment order number prints whenever IsPrintPayNo
                                        // is on, with no printer-based splitting. If
                                        // GetVPayOrderNo returns null, Contains throws.
                                        if (SysPara.Instance.setupPrintPageSet.IsPrintPayNo)
                                        {
                                            var txt = "支付单号";
                                            if (!string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintTitleSet.PrintPayNo))
                                            {
                                                txt = SysPara.Instance.setupPrintTitleSet.PrintPayNo;
                                            }
                                            var str = GetVPayOrderNo(pays);
                                            // A newline is put after the last "交易单号" label when it
                                            // is present; otherwise the text prints on one line.
                                            if (str.Contains("交易单号"))
                                            {
                                                var strHand = str.LastIndexOf("交易单号");
                                                str = str.Insert(strHand + 4, "\n");
                                            }
                                            strContent.AppendFormat("{0}:{1}\n", txt, str);
                                        }
                                    }
                                    else if (payZero.Key.pay_way == "200")
                                    {
                                        // Per-card amounts for pay_way "200" and pay_type "01",
                                        // summed from the full pays list.
                                        var result = from c in pays.Where(c => c.pay_way == "200" && c.pay_type == "01")
                                                     group c by new { card_no = c.card_no } into b
                                                     select new { b.Key, total = b.Sum(p => p.pay_amt) };
                                        foreach (var p in result)
                                        {
                                            if (p.total != null && p.total != 0)
                                            {
                                                if (!SysPara.Instance.setupPrintPageSet.IsPrintPartVipNo)
                                                    strContent.AppendFormat("会员号({0}):{1}\n", p.Key.card_no,
                                                        BizCommon.TrimZero(UtilityHandler.TryMath(p.total.Value)));
                                                else
                                                {
                                                    // Masking works as in the payment case: first three
                                                    // characters kept and the middle starred.
                                                    var j = p.Key.card_no.Length;
                                                    var str = string.Empty;

                                                    if (j > 3 && j <= 7)
                                                    {
                                                        str = p.Key.card_no.Substring(0, 3);
                                                        for (var i = 3; i < j; i++)
                                                        {
                                                            str += "*";
                                                        }
                                                    }
                                                    else if (j > 7)
                                                        str = p.Key.card_no.Substring(0, 3) + "****" +
                                                              p.Key.card_no.Substring(7, j - 7);
                                                    else if (j >= 1 && j <= 3) str = p.Key.card_no.Substring(0, 1) + "**";
                                                    strContent.AppendFormat("会员号({0}):{1}\n", str, BizCommon.TrimZero(UtilityHandler.TryMath(p.total.Value)));
                                                }
                                            }
                                        }
                                    }
                                    break;

                                // Other pay types print nothing.
                                default:
                                    break;
                            }
                        }

                    }
                }
                #endregion


                #region 挂单的格式
                // Pending orders add the variety count, the total quantity and the pending amount,
                // which is master.pay_amt as the raw decimal.
                if (isPendingOrder)
                {
                    var ssl = "品种数量";
                    if (!string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintTitleSet.PrintTotalQty))
                    {
                        ssl = SysPara.Instance.setupPrintTitleSet.PrintTotalQty;
                    }
                    var ssgdAmt = "挂单金额";
                    var sumQty = "总数量";
                    // itemCount and itemQty come from the counting and the item loops above.
                    strContent.AppendFormat("{0}：{1}  {2}：{3}\n", ssl, itemCount, sumQty, BizCommon.TrimZero(BizCommon.FormatQty(itemQty)));//总数量
                    // The amount is not passed through TrimZero or a two-decimal format.
                    strContent.AppendFormat("{0}：{1}\n", ssgdAmt, master.pay_amt);
                }
                #endregion



                #region 打印时间
                // Sale time prints only on reprints with IsPrintSaleTime on, using
                // master.oper_date as stored.
                if (SysPara.Instance.setupPrintPageSet.IsPrintSaleTime && printType == PrintType.Reprint)
                    strContent.AppendFormat("销售时间：{0}\n", master.oper_date);

                //打印时间

                var jfdltimeTxt = "打印时间";
                // The print-time label can be replaced through PrintTime.
                if (!string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintTitleSet.PrintTime))
                {
                    jfdltimeTxt = SysPara.Instance.setupPrintTitleSet.PrintTime;
                }

                // A pending order uses its own label; otherwise the title read above is kept.
                jfdltimeTxt = isPendingOrder ? "挂单时间" : jfdltimeTxt;
                // The current time comes from DateTimeEx.GetNowLongDate.
                strContent.AppendFormat(jfdltimeTxt + "：{0}\n", DateTimeEx.GetNowLongDate);
                #endregion

                #region 会员信息部分
                // Member numbers come from card payments (pay_way "200", pay_type "01") first,
                // then from the sale's own member when not already listed, so each number appears
                // once.
                var vipCodes = new List<string>();//会员号列表

                //判断门店会员
                if (pays != null && pays.Count > 0)
                {
                    // Grouping by card_no removes repeat cards among the payments.
                    var vcodes =
                        from c in pays.Where(c => c.pay_way == "200" && c.pay_type == "01")
                        group c by new { card_no = c.card_no } into b
                        select new { b.Key };

                    foreach (var r in vcodes)
                    {
                        var vipNo = r.Key.card_no;
                        vipCodes.Add(vipNo);
                    }
                }

                // The sale's member is added only when vip_no has text and is not already on the
                // list.
                if (vipInfo != null && !string.IsNullOrWhiteSpace(vipInfo.vip_no) && !vipCodes.Contains(vipInfo.vip_no))
                {
                    vipCodes.Add(vipInfo.vip_no);
                }

                // Member details print only when SysPara.VipNet is set.
                if (SysPara.VipNet)
                {
                    if (vipCodes != null && vipCodes.Count > 0)
                    {
                        #region 装载会员信息

                        // Each member number gets its own block of number, name, phone, points and
                        // balances.
                        foreach (string vipno in vipCodes)
                        {

                            // hasFind marks that the record came from payVipInfos rather than a
                            // fresh lookup. The balance lines below subtract this sale's payments
                            // or add its points only when it is set.
                            var hasFind = false;
                            var bvip_infoNew = new BizVipInfo();
                            List<vip_infoResult> lvipinfo = new List<vip_infoResult>();
                            // payVipInfos, when given, is searched by vip_no. Finding at least one
                            // record sets hasFind.
                            lvipinfo = payVipInfos?.FindAll(t => t.vip_no == vipno);
                            if (lvipinfo?.Count > 0)
                            {
                                hasFind = true;
                            }
                            else
                            {
                                // Without a supplied record, BizVipInfo.GetVipInfos fetches the
                                // member by number.
                                lvipinfo = bvip_infoNew.GetVipInfos(vipno);
                            }

                            // Only the first record found is used; no record means no member lines
                            // for that number.
                            if (lvipinfo != null && lvipinfo.Count > 0)
                            {
                                vip_infoResult bvip_info = null;
                                bvip_info = lvipinfo[0];
                                // The member number prints only when IsPrintVipCard is on, either
                                // whole or masked.
                                if (SysPara.Instance.setupPrintPageSet.IsPrintVipCard)
                                {
                                    if (!SysPara.Instance.setupPrintPageSet.IsPrintPartVipNo)
                                        strContent.AppendFormat("会员号：{0}\n", bvip_info.vip_no);
                                    else
                                    {
                                        // Masking follows the card rules: "12345" prints "123**",
                                        // and ten characters print as three, "****", then the part
                                        // from index 7.
                                        var j = bvip_info.vip_no.Length;
                                        var str = string.Empty;

                                        if (j > 3 && j <= 7)
                                        {
                                            str = bvip_info.vip_no.Substring(0, 3);
                                            for (var i = 3; i < j; i++)
                                            {
                                                str += "*";
                                            }
                                        }
                                        else if (j > 7)
                                            str = bvip_info.vip_no.Substring(0, 3) + "****" +
                                                  bvip_info.vip_no.Substring(7, j - 7);
                                        else if (j >= 1 && j <= 3) str = bvip_info.vip_no.Substring(0, 1) + "**";
                                        strContent.AppendFormat("会员号：{0}\n", str);
                                    }
                                }
                                // The name prints only when IsPrintVipName is on.
                                if (SysPara.Instance.setupPrintPageSet.IsPrintVipName)
                                {
                                    // A null, one-character or unmasked name prints as it is; a
                                    // null prints an empty value.
                                    if (bvip_info?.vip_name == null || bvip_info.vip_name.Length <= 1 ||
                                        !SysPara.Instance.setupPrintPageSet.IsPrintPartVipName)
                                        strContent.AppendFormat("会员名称：{0}\n", bvip_info?.vip_name);
                                    else
                                    {
                                        // Masking keeps the first character and stars the rest to
                                        // the same length: a three-character name prints one
                                        // character and "**".
                                        strContent.AppendFormat("会员名称：{0}\n",
                                            bvip_info.vip_name.Substring(0, 1)
                                                .PadRight(bvip_info.vip_name.Length, '*'));
                                    }
                                }

                                // The phone comes from vip_mobile, or vip_tel when the mobile is
                                // blank, both trimmed.
                                if (SysPara.Instance.setupPrintPageSet.IsPrintVipTel && bvip_info != null)
                                {
                                    // Blank values become "" so that the fallback and the empty
                                    // check work without nulls.
                                    var tel = string.IsNullOrEmpty(bvip_info.vip_mobile)
                                        ? ""
                                        : bvip_info.vip_mobile.Trim();
                                    if (tel == "")
                                    {
                                        tel = string.IsNullOrEmpty(bvip_info.vip_tel)
                                            ? ""
                                            : bvip_info.vip_tel.Trim();
                                    }

                                    if (tel != "")
                                    {
                                        // Hiding applies only to numbers longer than one character
                                        // with IsPrintHideVipTel on.
                                        if (tel.Length > 1 && SysPara.Instance.setupPrintPageSet.IsPrintHideVipTel)
                                        {
                                            if (tel.Length > 7)
                                            {
                                                // More than 7 characters: the first 3 and the last 4
                                                // are kept with length - 7 stars between, so 11
                                                // digits print 3 digits, "****" and 4 digits.
                                                var s = tel.Substring(0, 3) +
                                                        "*".PadLeft(tel.Length - 7, '*') +
                                                        tel.Substring(tel.Length - 4);
                                                strContent.AppendFormat("会员手机号：{0}\n", s);
                                            }
                                            else
                                            {
                                                // Up to 7 characters: the first character is kept
                                                // and the rest starred, so "1234567" prints
                                                // "1******".
                                                strContent.AppendFormat("会员手机号：{0}\n",
                                                    tel.Substring(0, 1).PadRight(tel.Length, '*'));
                                            }
                                        }
                                        else
                                            strContent.AppendFormat("会员手机号：{0}\n", tel);
                                    }
                                }


                                // This-sale points print only for the sale's own member with
                                // is_integral "1". vip_integral is summed over all details, then
                                // converted by GetVipIntegral using the rate type from
                                // GetRateType(SysPara.softid) when one exists.
                                decimal totalIntegral = 0;
                                if (SysPara.Instance.setupPrintPageSet.IsPrintThisVipIntegral && vipInfo != null && !string.IsNullOrWhiteSpace(vipInfo.vip_no) && vipInfo.vip_no == vipno
                                     && bvip_info.is_integral == "1")
                                {
                                    //累计积分
                                    if (details != null && details.Count > 0)
                                    {

                                        // Every detail row counts here, including rows the item
                                        // loops skipped as zero-amount.
                                        foreach (var item in details)
                                        {

                                            totalIntegral += item.vip_integral.ToDecimal();
                                        }
                                        // Without a rate type the raw sum is printed.
                                        var tempIntegral = bvip_infoNew.GetRateType(SysPara.softid);

                                        if (tempIntegral != null)
                                        {
                                            // The conversion rule lives in
                                            // BizVipInfo.GetVipIntegral.
                                            totalIntegral = BizVipInfo.GetVipIntegral(tempIntegral.rate_type, totalIntegral);
                                        }

                                    }

                                    // Points print with two decimals through ToStrForMat("0.00").
                                    strContent.AppendFormat("会员本次积分：{0}\n", totalIntegral.ToStrForMat("0.00"));
                                }
                                //判断是否打印累计积分
                                if (SysPara.Instance.setupPrintPageSet.IsPrintVipIntegral && bvip_info.is_integral == "1")
                                {
                                    // The accumulated points add this sale's points only when the
                                    // record came from payVipInfos and belongs to the sale's
                                    // member. For other members totalIntegral is 0, so their
                                    // stored value is shown.
                                    if (hasFind && vipInfo?.vip_no == bvip_info.vip_no)
                                    {
                                        strContent.AppendFormat("会员积分：{0}\n", (bvip_info.vip_integral.ToDecimal() + totalIntegral).ToStrForMat("0.00"));//会员累计积分
                                    }
                                    else
                                    {
                                        strContent.AppendFormat("会员积分：{0}\n", (bvip_info.vip_integral.ToDecimal()).ToStrForMat("0.00"));//会员累计积分
                                    }
                                }

                                // The stored-value balance prints for is_spare "1" members. With
                                // hasFind, this member's pay_way "200" payments are taken off: 500
                                // - 120 prints 380.
                                if (SysPara.Instance.setupPrintPageSet.IsPrintVipStore && bvip_info.is_spare == "1")
                                {
                                    if (hasFind)
                                    {
                                        // The payments are matched by card_no equal to the member
                                        // number; a null sum becomes 0 through ToDecimal.
                                        var tempTotal = pays.Where(t => t.pay_way == "200" && t.card_no == bvip_info.vip_no).Sum(j => j.pay_amt).ToDecimal();
                                        strContent.AppendFormat("会员储值余额：{0}\n", ((bvip_info.spare_amt.ToDecimal()) - tempTotal).ToStrForMat("0.00"));
                                        //增加消费后储值余额
                                        var llog = new pos_log();
                                        // Each balance print also writes a pos_log with oper_type
                                        // "26", the operator and the sheet number, recording the
                                        // balance shown.
                                        llog.oper_type = MILELOR.Utility.Utils.ToStringEx(26);
                                        llog.oper_id = SysPara.operId;
                                        llog.sheet_no = master.sheet_no;
                                        llog.oper_txt = "会员号：" + bvip_info.vip_no + ",消费后金额：" + ((bvip_info.spare_amt.ToDecimal()) - tempTotal).ToStrForMat("0.00");
                                        BizLog.AddLog(llog);
                                    }
                                    else
                                    {
                                        // Without hasFind the stored balance prints as it is, with
                                        // a null treated as 0.00.
                                        strContent.AppendFormat("会员储值余额：{0}\n", (bvip_info.spare_amt ?? 0.00M).ToStrForMat("0.00"));
                                        //增加消费后储值余额
                                        var llog = new pos_log();
                                        llog.oper_type = MILELOR.Utility.Utils.ToStringEx(26);
                                        llog.oper_id = SysPara.operId;
                                        llog.sheet_no = master.sheet_no;
                                        llog.oper_txt = "会员号：" + bvip_info.vip_no + ",消费后金额：" + (bvip_info.spare_amt).ToStrForMat("0.00");
                                        BizLog.AddLog(llog);
                                    }
                                }

                                // A positive held balance (chg_amt) prints only for the sale's own
                                // member, less this member's pay_way "202" payments when hasFind.
                                if (bvip_info.chg_amt > 0)
                                {
                                    if (bvip_info.vip_no == vipInfo?.vip_no)
                                    {
                                        if (hasFind)
                                        {
                                            // The "202" payments are matched by card_no, so other
                                            // members' payments are not subtracted.
                                            var tempTotal = pays.Where(j => j.pay_way == "202" && j.card_no == bvip_info.vip_no).Sum(t => t.pay_amt).ToDecimal();
                                            strContent.AppendFormat("会员暂存余额：{0}\n", ((bvip_info.chg_amt) - tempTotal).ToStrForMat("0.00"));
                                        }
                                        else
                                        {
                                            strContent.AppendFormat("会员暂存余额：{0}\n", (bvip_info.chg_amt).ToStrForMat("0.00"));
                                        }

                                    }
                                }
                                else
                                {
                                    // With no held balance, 0.00 prints if any pay_way "202"
                                    // payment exists in the sale.
                                    var tempList = pays.FindAll(p => p.pay_way == "202");

                                    if (tempList?.Count > 0)
                                    {
                                        strContent.AppendFormat("会员暂存余额：{0}\n", "0.00");
                                    }
                                }



                                // The address prints only for the sale's own member, when
                                // IsPrintVipAddress is on and vip_addr has text; it comes from
                                // vipInfo, not the fetched record.
                                if (SysPara.Instance.setupPrintPageSet.IsPrintVipAddress && vipInfo != null && !string.IsNullOrWhiteSpace(vipInfo.vip_no) && vipInfo.vip_no == vipno
                                    && !string.IsNullOrWhiteSpace(vipInfo.vip_addr))
                                {
                                    // Text wider than the page is split once: the first PageWidth
                                    // columns on one line, and the rest, found by removing that
                                    // part, on the next. Longer text is not split further.
                                    var se = "会员地址：" + vipInfo.vip_addr;
                                    var paon = MILELOR.Utility.Print.GetSubString(se);
                                    var poga = SysPara.Instance.setupPrintPageSet.PageWidth;
                                    if (paon > poga)
                                    {
                                        // The two-argument GetSubString returns the leading part
                                        // up to the given width.
                                        var ss = MILELOR.Utility.Print.GetSubString(se, poga);
                                        strContent.AppendFormat("{0}\n", ss);
                                        // Replace removes every occurrence of the first part, so a
                                        // repeated fragment is removed from the second line as
                                        // well.
                                        var s = se.Replace(ss, "");
                                        strContent.AppendFormat("{0}\n", s);
                                    }
                                    else
                                    {
                                        strContent.AppendFormat("{0}\n", se);
                                    }
                                }
                            }
                        }
                        #endregion
                    }
                }

                #region 获取超兜的
                // chaodou_integral prints as earned points when positive and as deducted points,
                // as an absolute value, when negative. Zero prints nothing.
                if (chaodou_integral != 0)
                {
                    if (chaodou_integral > 0)
                        strContent.AppendFormat("【我店】会员本次积分：{0}\n", chaodou_integral.ToStrForMat("0.00"));
                    else
                        strContent.AppendFormat("【我店】会员扣减积分：{0}\n", Math.Abs(chaodou_integral).ToStrForMat("0.00"));
                }
                #endregion

                #endregion


                #region  订单信息
                // Shipping-order prints add receiver, phone, pay way, address and order note from
                // vipAddr. A null vipAddr adds nothing.
                if (PrintType.StartTjdb == printType)
                {
                    if (vipAddr != null)
                    {
                        // These three fields print as they are, even when empty.
                        strContent.AppendFormat("收货人：{0}\n", vipAddr.real_name);
                        strContent.AppendFormat("电话号码：{0}\n", vipAddr.mobile);
                        strContent.AppendFormat("支付方式：{0}\n", vipAddr.pay_way);
                        // A blank address still prints its label with no text.
                        if (!string.IsNullOrWhiteSpace(vipAddr.vip_addr))
                        {
                            var addr = "收货地址：" + vipAddr.vip_addr;
                            var subLen = Utility.Print.GetSubString(addr);
                            var pageWidth = SysPara.Instance.setupPrintPageSet.PageWidth;
                            // An address wider than the page is split once, like the member
                            // address.
                            if (subLen > pageWidth)
                            {
                                var s2 = Utility.Print.GetSubString(addr, pageWidth);
                                strContent.AppendFormat("{0}\n", s2);
                                var s = addr.Replace(s2, "");
                                strContent.AppendFormat("{0}\n", s);
                            }
                            else
                            {
                                strContent.AppendFormat("{0}\n", addr);
                            }
                        }
                        else
                        {
                            strContent.AppendFormat("收货地址：\n");
                        }

                        // The order note is split the same way; a blank note prints "无".
                        if (!string.IsNullOrWhiteSpace(vipAddr.posMemo))
                        {
                            var addr = "订单备注：" + vipAddr.posMemo;
                            var subLen = Utility.Print.GetSubString(addr);
                            var pageWidth = SysPara.Instance.setupPrintPageSet.PageWidth;
                            if (subLen > pageWidth)
                            {
                                var s2 = Utility.Print.GetSubString(addr, pageWidth);
                                strContent.AppendFormat("{0}\n", s2);
                                var s = addr.Replace(s2, "");
                                strContent.AppendFormat("{0}\n", s);
                            }
                            else
                            {
                                strContent.AppendFormat("{0}\n", addr);
                            }
                        }
                        else
                        {
                            // The placeholder line keeps the note slot visible on every shipping
                            // order.
                            strContent.AppendFormat("订单备注：无\n");
                        }
                    }
                }

                // receiver_no prints for any receipt type when it has text.
                if (!string.IsNullOrEmpty(master.receiver_no))
                { strContent.AppendFormat("收货人：{0}\n", master.receiver_no); }


                // The order remark "单注：" wraps at the full PageWidth: 70 columns on a 32-column
                // page give lines of 32, 32 and 6.
                if (!string.IsNullOrWhiteSpace(master.pos_memo) && SysPara.Instance.setupPrintPageSet.IsPrintRemark)
                {
                    if (!string.IsNullOrWhiteSpace(master.pos_memo))
                    {
                        string sdRemark = "单注：" + master.pos_memo + "      ";
                        int sdRemarkRow = 1;
                        // The remark window is PageWidth, not PageWidth - 12 as for line remarks.
                        int sdRemarkSubLen = SysPara.Instance.setupPrintPageSet.PageWidth;

                        // A remark that fits the page prints on one line, six trailing spaces
                        // included.
                        if (Utility.Print.GetSubString(sdRemark) > SysPara.Instance.setupPrintPageSet.PageWidth)
                        {
                            if (Utility.Print.GetSubString(sdRemark) % SysPara.Instance.setupPrintPageSet.PageWidth == 0)
                            {
                                sdRemarkRow = Utility.Print.GetSubString(sdRemark) / SysPara.Instance.setupPrintPageSet.PageWidth;
                            }
                            else
                            {
                                sdRemarkRow = Utility.Print.GetSubString(sdRemark) / SysPara.Instance.setupPrintPageSet.PageWidth + 1;
                            }
                            // The last pass shrinks the width to what remains: 70 - 64 = 6.
                            for (int j = 0; j < sdRemarkRow; j++)
                            {
                                if (sdRemarkSubLen * (1 + j) > Utility.Print.GetSubString(sdRemark))
                                {
                                    sdRemarkSubLen = Utility.Print.GetSubString(sdRemark) - sdRemarkSubLen * j;
                                }
                                else
                                {
                                    sdRemarkSubLen = SysPara.Instance.setupPrintPageSet.PageWidth;
                                }
                                // Slices start at j × PageWidth; blank slices are dropped.
                                memo = Utility.Print.GetSubString(sdRemark, j * SysPara.Instance.setupPrintPageSet.PageWidth, sdRemarkSubLen);
                                if (!string.IsNullOrEmpty(memo) && memo.Trim().Length > 0) { strContent.AppendFormat("{0}\n", memo); }
                            }
                        }
                        else
                        {
                            strContent.AppendFormat("{0}\n", sdRemark);
                        }
                    }
                }
                #endregion

                // The body font name defaults to "小号字体" when TicketContentFont is empty.
                var bodyFont = string.IsNullOrEmpty(SysPara.Instance.setupPrintPageSet.TicketContentFont) ? "小号字体" : SysPara.Instance.setupPrintPageSet.TicketContentFont.Trim();
                // GetPrintFont(false, name) builds the font that GetDefFootStr uses to fit footer
                // lines.
                var _font = MILELOR.Utility.Print.GetPrintFont(false, bodyFont);

                #region 页脚
                // Pending orders get a fixed notice asking the customer to keep the slip and show
                // it at pickup. Other receipts print branch values 1002 to 1005, PrintBottom5 and
                // PrintBottom6 in that order.
                if (isPendingOrder)
                {
                    // The notice replaces all configured footer lines on pending-order slips.
                    subNoRemark = "请保管好挂单凭证，取单时出示挂单凭证";
                    strContent.Append(GetDefFootStr(g, subNoRemark, _font));
                }
                else
                {
                    // Each footer value goes through GetDefFootStr with g and the body font before
                    // it is appended.
                    subNoRemark = BizSystem.GetBranchValue("1002");
                    strContent.Append(GetDefFootStr(g, subNoRemark, _font));

                    subNoRemark = BizSystem.GetBranchValue("1003");
                    strContent.Append(GetDefFootStr(g, subNoRemark, _font));

                    subNoRemark = BizSystem.GetBranchValue("1004");
                    strContent.Append(GetDefFootStr(g, subNoRemark, _font));

                    subNoRemark = BizSystem.GetBranchValue("1005");
                    strContent.Append(GetDefFootStr(g, subNoRemark, _font));

                    subNoRemark = BizSystem.GetBranchValue("PrintBottom5");
                    strContent.Append(GetDefFootStr(g, subNoRemark, _font));

                    subNoRemark = BizSystem.GetBranchValue("PrintBottom6");
                    strContent.Append(GetDefFootStr(g, subNoRemark, _font));
                }
                #endregion

                #region 打印发票二维码信息

                // On reprint the invoice QR content is fetched again by sheet_no; the incoming
                // invoinceQrCode is kept unless this succeeds.
                if (printType == PrintType.Reprint)
                {
                    var rvResult = GetInvoiceLoginInfo(master.sheet_no);

                    // The lookup's message and result are logged whether or not it succeeded.
                    Log.WriteDebug($"发票数据上传,错误信息：{rvResult.errMsg},二维码地址：{rvResult.oResult}");

                    // Only a successful result replaces the code, converted with ToStringEx.
                    if (rvResult.bResult)
                    {
                        invoinceQrCode = MILELOR.Utility.Utils.ToStringEx(rvResult.oResult);
                    }
                }

                // The QR image is built from whatever invoinceQrCode holds at this point.
                var qrImg = GetInvoiceQrCodeImage(invoinceQrCode);

                #endregion

                // A copy count of zero or less is set to 1 in SysPara.Instance.setupPrintSet, so
                // the change stays in the shared settings for later prints.
                if (SysPara.Instance.setupPrintSet.PrintNum <= 0)
                    SysPara.Instance.setupPrintSet.PrintNum = 1;

                // Each copy sends the heading buffer, the body buffer, the logo and the QR image.
                // isPrint keeps only the result of the last copy.
                for (int j = 0; j < SysPara.Instance.setupPrintSet.PrintNum; j++)
                {
                    // errMsg is passed by ref, so a failing copy can leave its message for the
                    // caller.
                    isPrint = MILELOR.Cloud.POS.Device.Printer.Print(MILELOR.Utility.Utils.ToStringEx(sbTableSplitBar), MILELOR.Utility.Utils.ToStringEx(strContent), img, ref errMsg, false, null, qrImg);
                }
            }
            catch (Exception ex)
            {
                // Any failure is logged under BizSale, its message goes to errMsg and false is
                // returned.
                MILELOR.Utility.Log.WriteLog(typeof(BizSale), ex);
                errMsg = ex.Message;
                isPrint = false;
            }
            finally
            {
                // g is disposed whether printing succeeded or threw.
                g.Dispose();
            }

            // True only when the last Printer.Print call reported success.
            return isPrint;
        }
    }

}
