/*
 * Builds the text of a clothing-style sales receipt from an order's master row, detail rows,
 * payment rows and member data, then sends it to the receipt printer. Two buffers are filled in a
 * fixed order: pstrtop takes the title and shop lines, and pstr takes everything else. The body
 * runs through operator data, item rows (grouped by class or not), exchange items, totals and
 * payments, pending-order totals, times, member data, shop delivery data, the memo and the
 * footers. Nearly every line is switched on or captioned by settings in SysPara.Instance. An
 * invoice QR image is then added and the requested number of copies is printed. Any exception is
 * logged and returns false.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlTypes;
using System.Drawing;
using System.Linq;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Windows.Forms;
using MILELOR.Cloud.POS.DAL;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.Service;
using MILELOR.Utility;
using Newtonsoft.Json;

namespace MILELOR.Cloud.POS.BLL
{
    /// <summary>
    /// 业务-销售类
    /// </summary>
    public partial class BizSale
    {
        /// <summary>
        /// 赋值主子表和支付类，打印收银小票（服装固定样式）
        /// </summary>
        /// <param name="master">当前订单主表信息</param>
        /// <param name="details">当前订单子表信息列表</param>
        /// <param name="pays">当前订单支付信息</param>
        /// <param name="vipInfo">当前订单会员信息</param>
        /// <param name="img">需要打印的图片</param>
        /// <param name="detailTastes">当前子品口味列表</param>
        /// <param name="errMsg">打印失败的错误信息</param>
        /// <param name="isPendingOrder">是否挂单</param>
        /// <param name="invoinceQrCode">租户发票二维码，使用非该二维码长度部分，填""即可</param>
        /// <returns>返回值</returns>
        public bool PrintDataClothingFixStyle(pos_master master, List<pos_detail> details, List<pos_pay> pays, vip_infoResult vipInfo,
            Image img, List<pos_detailtaste> detailTastes, ref string errMsg, PrintType printType = PrintType.None, app_vipaddr vipAddr = null, List<pos_detail> cDetails = null, decimal cTotalAmt = 0, bool isPendingOrder = false, string invoinceQrCode = "")
        {
            // The body buffer. The header goes into pstrtop, and the two are passed to
            // Printer.Print as separate arguments. A line therefore lands in the header or the
            // body only by which buffer it is appended to.
            StringBuilder pstr = new StringBuilder();     //打印正文
            // Starts at 1 and numbers each printed detail row. It keeps counting across class
            // groups, and it also advances for exchange items, although those rows do not show it.
            int n = 1;//商品计数

            //打印纸宽度
            int pageWidth = SysPara.Instance.setupPrintPageSet.PageWidth;
            // Stays false unless Printer.Print is reached. With several copies it holds only the
            // result of the last call.
            bool isPrintOk = false;
            string temString = string.Empty;
            // Reused: it first builds the caption for the item header, and later holds each
            // wrapped piece of an item name or the memo.
            string temp = string.Empty;
            // Reused for the salesman id, item names, and the address and memo texts before
            // wrapping.
            string tempString = string.Empty;//item_name
            StringBuilder pstrtop = new StringBuilder();     //打印抬头

            // Any exception raised while building or printing ends in the catch below, which makes
            // the method return false with the exception message in errMsg. Examples are an empty
            // details list, a cls_no shorter than two characters, or a detail whose price, amount
            // or quantity has no value.
            try
            {
                //小票顶部机构名称
                if (SysPara.Instance.setupPrintPageSet.IsPrintSoftName)
                {
                    // The branch is looked up by SysPara.BranchNo. A blank name adds no line, so
                    // the header then starts with the title.
                    string pbanch_name = BizBranchInfo.GetBranch_name(SysPara.BranchNo);
                    if (!string.IsNullOrWhiteSpace(pbanch_name))
                    {
                        pstrtop.AppendFormat("{0}\n", pbanch_name);
                    }
                }

                //小票标题部分
                switch (printType)
                {
                    case PrintType.PrintAgain:
                        string printtagain = "重打小票";
                        // The configured reprint title replaces the built-in one only when it is
                        // not blank or whitespace.
                        if (!string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintTitleSet.PrintAgain))
                        {
                            printtagain = SysPara.Instance.setupPrintTitleSet.PrintAgain;
                        }
                        pstrtop.Append(printtagain + "  ");
                        pstrtop.Append("\n");
                        break;
                    case PrintType.Shop:
                        pstrtop.Append("商城发货单  ");
                        pstrtop.Append("\n");
                        break;
                    case PrintType.PostSheet:
                        pstrtop.Append("商城拣货单  ");
                        pstrtop.Append("\n");
                        break;
                    case PrintType.PendingOrder:
                        pstrtop.Append("挂单凭证  ");
                        pstrtop.Append("\n");
                        break;
                    // Any print type outside the four listed cases adds a title line only for
                    // sheet_type "31". An ordinary sale printed this way gets no title line.
                    default:
                        if (master.sheet_type == "31") //退货时，打印退货单
                        {
                            string returnTitle = StringOp.TryUse("销售退货单", SysPara.Instance.setupPrintTitleSet.PrintReturn);
                            pstrtop.Append(returnTitle + "  ");
                            pstrtop.Append("\n");
                        }
                        break;
                }
                //基础设置中-企业名称
                string jxset_hm = BizSystem.GetValue("1001", false);
                if (!string.IsNullOrWhiteSpace(jxset_hm)) pstrtop.AppendFormat("{0}\n", jxset_hm);
                //基础设置中-企业信息
                string jxset_xx = BizSystem.GetValue("1006", false);
                if (!string.IsNullOrWhiteSpace(jxset_xx)) pstrtop.AppendFormat("{0}\n", jxset_xx);

                //流水号
                if (SysPara.Instance.setupPrintPageSet.IsSaleOnlyPrintFlowNo)
                {
                    string postellername = "流水号";
                    string postellerno = master.sheet_no;
                    // Keeps the last PrintSheetNoSubNum characters. With 4 and sheet_no "AB123456"
                    // it prints "3456". A number exactly that long prints whole, and a shorter or
                    // empty one prints as it is.
                    if ((!string.IsNullOrEmpty(master.sheet_no)) && master.sheet_no.Length >= SysPara.Instance.setupPrintPageSet.PrintSheetNoSubNum)
                    {
                        postellerno = master.sheet_no.Substring(master.sheet_no.Length - SysPara.Instance.setupPrintPageSet.PrintSheetNoSubNum, SysPara.Instance.setupPrintPageSet.PrintSheetNoSubNum);
                    }
                    pstrtop.AppendFormat("{0}:{1}\n", postellername, postellerno);
                }

                //单牌号or取餐号&&流水号
                if (SysPara.Trade == PosTrade.restaurant)
                {
                    if (!string.IsNullOrWhiteSpace(master.desk_no) && SysPara.Instance.setupPrintPageSet.IsPrintDeskNo) pstrtop.AppendFormat("餐牌号：{0}\n", master.desk_no);
                    if (!string.IsNullOrWhiteSpace(master.sheet_no) && SysPara.Instance.setupPrintPageSet.IsPrintFlowNo)
                    {
                        int pnum = SysPara.Instance.setupPrintPageSet.PrintFlowIdLen;
                        // With PrintFlowIdLen 3, "AB123456" becomes "456". Because the test is
                        // strictly greater, a number of three characters or fewer prints whole.
                        string pckckflow = (master.sheet_no.Length > pnum) ? master.sheet_no.Substring(master.sheet_no.Length - pnum, pnum) : master.sheet_no;
                        if (SysPara.Trade == PosTrade.restaurant) pstrtop.AppendFormat("取餐号：{0}\n", pckckflow);
                        else pstrtop.AppendFormat("流水号：{0}\n", pckckflow);
                    }
                }

                //工号
                string strId = StringOp.TryUse("工号", SysPara.Instance.setupPrintTitleSet.PrintOperId);
                //机号
                string strJh = StringOp.TryUse("机号", SysPara.Instance.setupPrintTitleSet.PrintJH);
                // The operator and terminal line is the first line of the body and is printed
                // unconditionally. The captions come from StringOp.TryUse with the built-in text
                // and the configured title.
                pstr.AppendFormat("{0}:{1} {2}:{3}\n", strId, master.oper_id, strJh, master.jh_no);
                bool fldMustInputItemNo = false;
                //智能导购
                string mustInputItemNo = BizSystem.GetValue(SysIds.PosMustInputItemNo, false);
                string mustInputToItem = BizSystem.GetValue(SysIds.PosMustInputToItem, false);
                // Either setting equal to "1" turns fldMustInputItemNo on, and that suppresses the
                // salesperson line below.
                if (mustInputItemNo == "1" || mustInputToItem == "1")
                {
                    fldMustInputItemNo = true;
                }
                //营业员
                if (!fldMustInputItemNo)
                {
                    // Only the first detail row's sale_man is used, even when rows carry different
                    // salespeople. Reading details[0] requires a non-empty list; otherwise the
                    // exception ends the method with false.
                    tempString = details[0].sale_man;
                    if (!string.IsNullOrWhiteSpace(tempString) && SysPara.Instance.setupPrintPageSet.IsPrintSaleman)
                    {
                        string sale = StringOp.TryUse("营业员", SysPara.Instance.setupPrintTitleSet.PrintSaleMan);
                        // The stored salesman id is printed as the name that
                        // BizSysOper.GetSaleManName returns for it, after the configured or
                        // default caption.
                        pstr.AppendFormat("{0}:{1} \n", sale, BizSysOper.GetSaleManName(tempString));
                    }
                }
                //单号
                if (!SysPara.Instance.setupPrintPageSet.IsPrintSheetNo)
                {
                    // A shop order prints two lines, the mall order number from org_sheet and the
                    // sales sheet number. All other types print one line.
                    if (PrintType.Shop == printType)
                    {
                        pstr.AppendFormat("商城单号:{0}\n", master.org_sheet);
                        pstr.AppendFormat("销售单号:{0}\n", master.sheet_no);
                    }
                    else
                    {
                        string printOrder = StringOp.TryUse("单号", SysPara.Instance.setupPrintTitleSet.PrintSheetNo);
                        // For a pending order the fixed pending caption overrides any configured
                        // sheet-number title.
                        printOrder = isPendingOrder ? "挂单单号" : printOrder;
                        pstr.AppendFormat("{0}:{1}\n", printOrder, master.sheet_no);
                    }
                }
                else
                {
                    if (isPendingOrder) pstr.AppendFormat("挂单单号:{0}\n", master.sheet_no);
                }
                // Composes the item header as name caption plus "/" plus item-number caption, for
                // example "品名/货号" with no titles configured. GetPrintText then fits it to a width
                // of 30.
                if (!string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintTitleSet.PrintItemName))
                    temp += SysPara.Instance.setupPrintTitleSet.PrintItemName + "/";
                else
                    temp += "品名/";
                if (!string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintTitleSet.PrintItemSubno))
                    temp += SysPara.Instance.setupPrintTitleSet.PrintItemSubno;
                else
                    temp += "货号";
                pstr.Append(Print.GetPrintText(temp, 30));
                pstr.Append("\n");

                // The column header has four captions: colour/size, quantity, unit price and
                // subtotal. The 58 mm style uses widths 10, 5, 6 and 6 and right-aligned number
                // cells. The wide style uses 16, 10, 12 and 9, all as text cells. The item rows
                // below use their own widths.
                if (SysPara.Instance.setupPrintPageSet.IsSelect58Style)
                {
                    string colorAttr = "颜色/尺码";
                    pstr.Append(Print.GetPrintText(colorAttr, 10));
                    string qty = "数量";
                    pstr.Append(Print.GetPrintNum(qty, 5));
                    string prc = "单价";
                    pstr.Append(Print.GetPrintNum(prc, 6));
                    string amt = "小计";
                    pstr.Append(Print.GetPrintNum(amt, 6));
                }
                else
                {
                    string colorAttr = "颜色/尺码";
                    pstr.Append(Print.GetPrintText(colorAttr, 16));
                    string qty = "数量";
                    pstr.Append(Print.GetPrintText(qty, 10));
                    string prc = "单价";
                    pstr.Append(Print.GetPrintText(prc, 12));
                    string amt = "小计";
                    pstr.Append(Print.GetPrintText(amt, 9));
                }
                pstr.Append("\n");
                // PadLeft fills "\n" on the left with '=' up to PageWidth - 10 characters. A width
                // of 42 gives 31 '=' and a newline. A width of 10 or 11 gives only the newline,
                // and a smaller one makes PadLeft throw.
                pstr.Append("\n".PadLeft(SysPara.Instance.setupPrintPageSet.PageWidth - 10, '='));  //商品分割线
                int total = 0;//品种数量
                decimal numtotal = 0;//商品总数量
                // Counts varieties for the totals. Take A at 50, A at 40 and C at 30. With gifts
                // hidden, the distinct (item_id, real_amt) pairs with a non-zero amount give 3.
                // With gifts shown, the distinct item_ids give 2, and zero-amount rows count too.
                if (!SysPara.Instance.setupPrintPageSet.IsPrintGiveGoods)
                {
                    total = details.GroupBy(x => new { x.item_id, x.real_amt }).Where(x => x.Key.real_amt != 0).Count();
                }
                else
                {
                    total = details.GroupBy(x => x.item_id).Count();
                }

                // Class grouping uses the first two characters of cls_no as the group key. Each
                // group prints a class-name line followed by its items. This layout has no option
                // for a discount rate versus an allowance; it always prints a rate.
                if (SysPara.Instance.setupPrintPageSet.IsPrintGoodGroup)
                {
                    //商品分类显示
                    var clsdetails = details.GroupBy(p => p.cls_no.Substring(0, 2));
                    if (clsdetails != null && clsdetails.Count() > 0)
                    {
                        foreach (var item in clsdetails)
                        {
                            string clsName = "";
                            // One class lookup runs per group. The key is already two characters
                            // long, so the second Substring returns it unchanged. The name comes
                            // from the cls_name column of the first row returned.
                            DataTable clstable = new POS.DAL.DalItemCls().GetClsInfo(item.Key.Substring(0, 2));
                            if (clstable != null && clstable.Rows != null && clstable.Rows.Count > 0)
                            {
                                clsName = Utils.ToStringEx(clstable.Rows[0]["cls_name"], false);
                            }

                            // When the lookup returns no row, clsName stays empty and a line
                            // holding only "：" is printed.
                            pstr.Append(clsName + "：\n");

                            foreach (pos_detail p in item)
                            {
                                // With gifts hidden, zero-amount rows are skipped entirely. They
                                // are neither numbered nor added to numtotal.
                                if (!SysPara.Instance.setupPrintPageSet.IsPrintGiveGoods && p.real_amt == 0)
                                    continue;

                                tempString = p.item_name;
                                // A non-empty tmpitem_name replaces the catalogue name on the
                                // receipt.
                                if (!string.IsNullOrEmpty(p.tmpitem_name)) tempString = p.tmpitem_name;
                                // numtotal sums sub_qty over printed rows only; exchange items are
                                // never added to it.
                                numtotal += Utils.ToDecimal(p.sub_qty);//统计总数量
                                //新增赠送标识
                                var tempItemName = tempString;
                                // A zero real amount marks the row as a gift. The gift caption
                                // goes in brackets before the name, for example "[赠送]Shirt".
                                if (p.real_amt == decimal.Zero)
                                {
                                    string pgive = StringOp.TryUse("赠送", SysPara.Instance.setupPrintTitleSet.PrintGive);
                                    tempItemName = "[" + pgive + "]" + tempString;
                                }

                                int lineno = 1;
                                // The numbered line looks like "3、Shirt/A100". Its length as
                                // counted by Print.GetSubString decides whether it is wrapped.
                                string pstrline = n + "、" + tempItemName + "/" + p.item_subno;
                                int count = Print.GetSubString(pstrline);
                                int i = pageWidth - 5;

                                // The number of lines is based on pageWidth, but each piece is
                                // pageWidth - 5 wide. With pageWidth 32 and a count of 70, lineno
                                // is 70 / 32 = 2 plus 1 for the remainder, so 3, and the piece
                                // widths are 27, 27 and 16.
                                if (count > pageWidth)
                                {
                                    if (count % pageWidth == 0)
                                    {
                                        lineno = count / pageWidth;
                                    }
                                    else
                                    {
                                        lineno = (count / pageWidth) + 1;
                                    }
                                    for (int k = 0; k < lineno; k++)
                                    {
                                        // i changes only when a full-width piece would run past
                                        // the end. It then becomes the remainder: for count 70 at
                                        // k = 2, 27 × 3 = 81 > 70, so i = 70 - 54 = 16.
                                        if (i * (1 + k) > count)
                                            i = count - i * k;
                                        else
                                            i = pageWidth - 5;
                                        if ((k + 1) == lineno)
                                        {
                                            // The last piece is appended without a newline; the
                                            // newline that follows the loop ends it.
                                            temp = Print.GetSubString(pstrline, k * (pageWidth - 5) - 2, i);
                                            if (!string.IsNullOrEmpty(temp) && temp.Trim().Length > 0)
                                            {
                                                pstr.AppendFormat("{0}", temp);
                                            }
                                        }
                                        else
                                        {
                                            if (i - count > 0)
                                                temp = Print.GetSubString(pstrline, k * (pageWidth - 5) + count, i - count);
                                            else
                                                temp = Print.GetSubString(pstrline, k * (pageWidth - 5), i);
                                            if (!string.IsNullOrEmpty(temp) && temp.Trim().Length > 0)
                                            {
                                                pstr.AppendFormat("{0}\n", temp);
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // When no split is needed, this branch prints the full
                                    // pstrline, as the ungrouped branch does.
                                    pstr.AppendFormat("{0}", pstrline);
                                }
                                // Closes the name line, whether it was wrapped or printed whole.
                                pstr.Append("\n");

                                //小票颜色尺码显示
                                p.color_name = string.IsNullOrWhiteSpace(p.color_name) ? "-" : p.color_name;
                                p.cm_name = string.IsNullOrWhiteSpace(p.cm_name) ? "-" : p.cm_name;

                                // Each item prints two lines after its name. The first holds
                                // colour/size, original price and original amount. The second
                                // holds the discount cell, quantity, real price and real amount.
                                if (SysPara.Instance.setupPrintPageSet.IsSelect58Style) //选择58mm小票样式
                                {
                                    pstr.Append(Print.GetPrintText(Utils.ToStringEx(p.color_name + "/" + p.cm_name, false), 12));
                                    // org_prc, org_amt, real_prc, real_amt and sub_qty are read
                                    // with .Value. A detail missing any of them throws, and the
                                    // print fails.
                                    pstr.Append(Print.GetPrintNum(BizCommon.TrimZero(BizCommon.FormatPrice(p.org_prc.Value)), 9));//单价显示原价
                                    pstr.Append(Print.GetPrintNum(BizCommon.TrimZero(UtilityHandler.TryMath(p.org_amt.Value)), 8));
                                    pstr.Append("\n");

                                    //货品规格折扣
                                    var specrow = string.IsNullOrEmpty(p.spec_sheet) ? "" : p.spec_sheet.Trim();
                                    // When a spec sheet applies and is a discount, its rate prints
                                    // as a percentage, so 0.85 prints "85%". Otherwise the rate is
                                    // real price / original price × 100, which divides by org_prc.
                                    // A zero original price leaves the rate blank.
                                    if (SysPara.Instance.setupPrintPageSet.SpecresultDiscountRate && specrow != "")
                                    {
                                        var spec = BizPrice.GetposSpec(specrow);
                                        if (spec.iszk)
                                        {
                                            pstr.Append(Print.GetPrintNum("折扣:" + BizCommon.TrimZero(BizCommon.FormatPrice(spec.zkrate * 100)) + "%", 17));
                                        }
                                        else
                                        {
                                            // The rate is real price ÷ original price × 100, then
                                            // trailing zeros and the dot are trimmed. With
                                            // original 200 and real 150 it is 75; if FormatPrice
                                            // gives "75.00", the trims leave "75" and the cell
                                            // reads "折扣:75%".
                                            pstr.Append(Print.GetPrintText(p.org_prc.Value == 0 ? " " : "折扣:" + BizCommon.FormatPrice(p.real_prc.Value / p.org_prc.Value * 100).TrimEnd('0').TrimEnd('.') + "%", 11));
                                        }
                                    }
                                    else
                                    {
                                        pstr.Append(Print.GetPrintText(p.org_prc.Value == 0 ? " " : "折扣:" + BizCommon.FormatPrice(p.real_prc.Value / p.org_prc.Value * 100).TrimEnd('0').TrimEnd('.') + "%", 11));
                                    }

                                    // The quantity is trimmed the same way: a value formatted as
                                    // "2.00" prints as "2", and "1.50" as "1.5". It sits in a
                                    // 3-wide cell.
                                    pstr.Append(Print.GetPrintText(BizCommon.FormatQty(p.sub_qty.Value).TrimEnd('0').TrimEnd('.'), 3));
                                    pstr.Append(Print.GetPrintNum(BizCommon.TrimZero(BizCommon.FormatPrice(p.real_prc.Value)), 7));

                                    pstr.Append(Print.GetPrintNum(BizCommon.TrimZero(UtilityHandler.TryMath(p.real_amt.Value)), 8));

                                }
                                else
                                {
                                    // The wide layout keeps the same two-line structure with wider
                                    // cells: 15, 16 and 10 on the first line, and 16, 3, 12 and 10
                                    // on the second.
                                    pstr.Append(Print.GetPrintText(Utils.ToStringEx(p.color_name + "/" + p.cm_name, false), 15));
                                    pstr.Append(Print.GetPrintNum(BizCommon.TrimZero(BizCommon.FormatPrice(p.org_prc.Value)), 16));//单价显示原价
                                    pstr.Append(Print.GetPrintNum(BizCommon.TrimZero(UtilityHandler.TryMath(p.org_amt.Value)), 10));
                                    pstr.Append("\n");

                                    //货品规格折扣
                                    var specrow = string.IsNullOrEmpty(p.spec_sheet) ? "" : p.spec_sheet.Trim();
                                    if (SysPara.Instance.setupPrintPageSet.SpecresultDiscountRate && specrow != "")
                                    {
                                        var spec = BizPrice.GetposSpec(specrow);
                                        // A spec rule flagged iszk prints its own rate from zkrate
                                        // in a 17-wide number cell. Otherwise the rate computed
                                        // from the prices is used.
                                        if (spec.iszk)
                                        {
                                            pstr.Append(Print.GetPrintNum("折扣:" + BizCommon.TrimZero(BizCommon.FormatPrice(spec.zkrate * 100)) + "%", 17));
                                        }
                                        else
                                        {
                                            pstr.Append(Print.GetPrintText(p.org_prc.Value == 0 ? " " : "折扣:" + BizCommon.FormatPrice(p.real_prc.Value / p.org_prc.Value * 100).TrimEnd('0').TrimEnd('.') + "%", 16));
                                        }
                                    }
                                    else
                                    {
                                        pstr.Append(Print.GetPrintText(p.org_prc.Value == 0 ? " " : "折扣:" + BizCommon.FormatPrice(p.real_prc.Value / p.org_prc.Value * 100).TrimEnd('0').TrimEnd('.') + "%", 16));
                                    }

                                    pstr.Append(Print.GetPrintText(BizCommon.FormatQty(p.sub_qty.Value).TrimEnd('0').TrimEnd('.'), 3));
                                    pstr.Append(Print.GetPrintNum(BizCommon.TrimZero(BizCommon.FormatPrice(p.real_prc.Value)), 12));

                                    pstr.Append(Print.GetPrintNum(BizCommon.TrimZero(UtilityHandler.TryMath(p.real_amt.Value)), 10));
                                }
                                // Ends the second line and adds a blank line between items.
                                pstr.Append("\n");
                                pstr.Append("\n");

                                n++;
                            }
                        }
                    }
                }
                else
                {
                    // The ungrouped layout matches the grouped one, except that when no spec rate
                    // applies, the discount cell depends on IsPrintDiscountRate and, failing that,
                    // on the allowance settings.
                    foreach (pos_detail p in details)
                    {
                        if (!SysPara.Instance.setupPrintPageSet.IsPrintGiveGoods && p.real_amt == 0)
                            continue;
                        tempString = p.item_name;
                        if (!string.IsNullOrEmpty(p.tmpitem_name)) tempString = p.tmpitem_name;
                        numtotal += Utils.ToDecimal(p.sub_qty);//统计总数量

                        //新增赠送标识
                        var tempItemName = tempString;
                        if (p.real_amt == decimal.Zero)
                        {
                            string pgive = StringOp.TryUse("赠送", SysPara.Instance.setupPrintTitleSet.PrintGive);
                            tempItemName = "[" + pgive + "]" + tempString;
                        }

                        int lineno = 1;
                        string pstrline = n + "、" + tempItemName + "/" + p.item_subno;
                        int count = Print.GetSubString(pstrline);
                        int i = pageWidth - 5;

                        if (count > pageWidth)
                        {
                            if (count % pageWidth == 0)
                            {
                                lineno = count / pageWidth;
                            }
                            else
                            {
                                lineno = (count / pageWidth) + 1;
                            }
                            for (int k = 0; k < lineno; k++)
                            {
                                if (i * (1 + k) > count)
                                    i = count - i * k;
                                else
                                    i = pageWidth - 5;
                                if ((k + 1) == lineno)
                                {
                                    // The last piece starts two characters before a multiple of
                                    // pageWidth - 5 and covers the remaining width i. It is
                                    // appended without a newline.
                                    temp = Print.GetSubString(pstrline, k * (pageWidth - 5) - 2, i);
                                    if (!string.IsNullOrEmpty(temp) && temp.Trim().Length > 0)
                                    {
                                        pstr.AppendFormat("{0}", temp);
                                    }
                                }
                                else
                                {
                                    // Pieces before the last start at k × (pageWidth - 5); with
                                    // pageWidth 32 these are offsets 0 and 27, each 27 wide.
                                    temp = Print.GetSubString(pstrline, k * (pageWidth - 5), i);
                                    if (!string.IsNullOrEmpty(temp) && temp.Trim().Length > 0)
                                    {
                                        pstr.AppendFormat("{0}\n", temp);
                                    }
                                }
                            }
                        }
                        else
                        {
                            pstr.AppendFormat("{0}", pstrline);
                        }
                        pstr.Append("\n");

                        //小票颜色尺码显示
                        p.color_name = string.IsNullOrWhiteSpace(p.color_name) ? "-" : p.color_name;
                        p.cm_name = string.IsNullOrWhiteSpace(p.cm_name) ? "-" : p.cm_name;

                        if (SysPara.Instance.setupPrintPageSet.IsSelect58Style) //选择58mm小票样式
                        {
                            pstr.Append(Print.GetPrintText(Utils.ToStringEx(p.color_name + "/" + p.cm_name, false), 12));
                            pstr.Append(Print.GetPrintNum(BizCommon.TrimZero(BizCommon.FormatPrice(p.org_prc.Value)), 9));//单价显示原价
                            pstr.Append(Print.GetPrintNum(BizCommon.TrimZero(UtilityHandler.TryMath(p.org_amt.Value)), 8));
                            pstr.Append("\n");

                            //货品规格折扣
                            var specrow = string.IsNullOrEmpty(p.spec_sheet) ? "" : p.spec_sheet.Trim();
                            if (SysPara.Instance.setupPrintPageSet.SpecresultDiscountRate && specrow != "")
                            {
                                var spec = BizPrice.GetposSpec(specrow);
                                if (spec.iszk)
                                {
                                    pstr.Append(Print.GetPrintNum("折扣:" + BizCommon.TrimZero(BizCommon.FormatPrice(spec.zkrate * 100)) + "%", 17));
                                }
                                else
                                {
                                    pstr.Append(Print.GetPrintText(p.org_prc.Value == 0 ? " " : "折扣:" + BizCommon.FormatPrice(p.real_prc.Value / p.org_prc.Value * 100).TrimEnd('0').TrimEnd('.') + "%", 11));
                                }
                            }
                            else if (SysPara.Instance.setupPrintPageSet.IsPrintDiscountRate)
                            {
                                pstr.Append(Print.GetPrintText(p.org_prc.Value == 0 ? " " : "折扣:" + BizCommon.FormatPrice(p.real_prc.Value / p.org_prc.Value * 100).TrimEnd('0').TrimEnd('.') + "%", 11));
                            }
                            else
                            {
                                // The allowance is (original price - real price) × quantity. With
                                // 120, 100 and a quantity of 2 it is 40. With the setting off, the
                                // cell is left blank.
                                if (SysPara.Instance.setupPrintPageSet.IsPrintItemZRAmt)
                                {
                                    string discount = StringOp.TryUse("折让", SysPara.Instance.setupPrintTitleSet.PrintItemDisPrc);
                                    pstr.Append(Print.GetPrintText(discount + ":" + BizCommon.TrimZero(BizCommon.FormatPrice((p.org_prc.Value - p.real_prc.Value) * p.sub_qty.Value)), 11));
                                }
                                else
                                {
                                    pstr.Append(Print.GetPrintText(" ", 11));
                                }
                            }

                            pstr.Append(Print.GetPrintText(BizCommon.FormatQty(p.sub_qty.Value).TrimEnd('0').TrimEnd('.'), 3));
                            pstr.Append(Print.GetPrintNum(BizCommon.TrimZero(BizCommon.FormatPrice(p.real_prc.Value)), 7));

                            pstr.Append(Print.GetPrintNum(BizCommon.TrimZero(UtilityHandler.TryMath(p.real_amt.Value)), 8));

                        }
                        else
                        {
                            pstr.Append(Print.GetPrintText(Utils.ToStringEx(p.color_name + "/" + p.cm_name, false), 15));
                            pstr.Append(Print.GetPrintNum(BizCommon.TrimZero(BizCommon.FormatPrice(p.org_prc.Value)), 16));//单价显示原价
                            pstr.Append(Print.GetPrintNum(BizCommon.TrimZero(UtilityHandler.TryMath(p.org_amt.Value)), 10));
                            pstr.Append("\n");

                            //货品规格折扣
                            var specrow = string.IsNullOrEmpty(p.spec_sheet) ? "" : p.spec_sheet.Trim();
                            if (SysPara.Instance.setupPrintPageSet.SpecresultDiscountRate && specrow != "")
                            {
                                var spec = BizPrice.GetposSpec(specrow);
                                if (spec.iszk)
                                {
                                    pstr.Append(Print.GetPrintNum("折扣:" + BizCommon.TrimZero(BizCommon.FormatPrice(spec.zkrate * 100)) + "%", 17));
                                }
                                else
                                {
                                    pstr.Append(Print.GetPrintText(p.org_prc.Value == 0 ? " " : "折扣:" + BizCommon.FormatPrice(p.real_prc.Value / p.org_prc.Value * 100).TrimEnd('0').TrimEnd('.') + "%", 16));
                                }
                            }
                            else if (SysPara.Instance.setupPrintPageSet.IsPrintDiscountRate)
                            {
                                pstr.Append(Print.GetPrintText(p.org_prc.Value == 0 ? " " : "折扣:" + BizCommon.FormatPrice(p.real_prc.Value / p.org_prc.Value * 100).TrimEnd('0').TrimEnd('.') + "%", 16));
                            }
                            else
                            {
                                // In the wide layout, only the jewelry trade makes the allowance
                                // depend on IsPrintItemZRAmt. In the 58 mm layout above, that
                                // setting applies to every trade.
                                if (SysPara.Trade == PosTrade.jewelry)//珠宝门店按配置打印折让
                                {
                                    if (SysPara.Instance.setupPrintPageSet.IsPrintItemZRAmt)
                                    {
                                        string discount = StringOp.TryUse("折让", SysPara.Instance.setupPrintTitleSet.PrintItemDisPrc);
                                        pstr.Append(Print.GetPrintText(discount + ":" + BizCommon.TrimZero(BizCommon.FormatPrice((p.org_prc.Value - p.real_prc.Value) * p.sub_qty.Value)), 16));
                                    }
                                    else
                                    {
                                        pstr.Append(Print.GetPrintText(" ", 16));
                                    }
                                }
                                else
                                {
                                    // Every trade other than jewelry always prints the allowance
                                    // in this cell, even when it is zero.
                                    string discount = StringOp.TryUse("折让", SysPara.Instance.setupPrintTitleSet.PrintItemDisPrc);
                                    pstr.Append(Print.GetPrintText(discount + ":" + BizCommon.TrimZero(BizCommon.FormatPrice((p.org_prc.Value - p.real_prc.Value) * p.sub_qty.Value)), 16));
                                }
                            }

                            pstr.Append(Print.GetPrintText(BizCommon.FormatQty(p.sub_qty.Value).TrimEnd('0').TrimEnd('.'), 3));
                            pstr.Append(Print.GetPrintNum(BizCommon.TrimZero(BizCommon.FormatPrice(p.real_prc.Value)), 12));

                            pstr.Append(Print.GetPrintNum(BizCommon.TrimZero(UtilityHandler.TryMath(p.real_amt.Value)), 10));
                        }
                        pstr.Append("\n");
                        pstr.Append("\n");

                        n++;
                    }
                }
                #region 换购商品打印
                // Exchange items print only when a list is given and cTotalAmt is positive. They
                // are not filtered for gifts, and they add nothing to the totals.
                if (cDetails != null && cTotalAmt > 0)
                {
                    foreach (var p in cDetails)
                    {
                        tempString = p.item_name;
                        if (!string.IsNullOrEmpty(p.tmpitem_name)) tempString = p.tmpitem_name;
                        // The name gets the exchange tag and the item number and is fitted to 30
                        // characters by GetPrintText, instead of being wrapped like sale items.
                        tempString = "[换购]" + tempString + "/" + p.item_subno;
                        pstr.Append(Print.GetPrintText(tempString, 30));
                        pstr.Append("\n");

                        //小票颜色尺码显示
                        p.color_name = string.IsNullOrWhiteSpace(p.color_name) ? "-" : p.color_name;
                        p.cm_name = string.IsNullOrWhiteSpace(p.cm_name) ? "-" : p.cm_name;

                        if (SysPara.Instance.setupPrintPageSet.IsSelect58Style) //选择58mm小票样式
                        {
                            pstr.Append(Print.GetPrintText(Utils.ToStringEx(p.color_name + "/" + p.cm_name, false), 12));
                            pstr.Append(Print.GetPrintNum(BizCommon.TrimZero(BizCommon.FormatPrice(p.org_prc.Value)), 9));//单价显示原价
                            pstr.Append(Print.GetPrintNum(BizCommon.TrimZero(UtilityHandler.TryMath(p.org_amt.Value)), 8));
                            pstr.Append("\n");

                            //货品规格折扣
                            var specrow = string.IsNullOrEmpty(p.spec_sheet) ? "" : p.spec_sheet.Trim();
                            if (SysPara.Instance.setupPrintPageSet.SpecresultDiscountRate && specrow != "")
                            {
                                var spec = BizPrice.GetposSpec(specrow);
                                if (spec.iszk)
                                {
                                    pstr.Append(Print.GetPrintNum("折扣:" + BizCommon.TrimZero(BizCommon.FormatPrice(spec.zkrate * 100)) + "%", 17));
                                }
                                else
                                {
                                    pstr.Append(Print.GetPrintText(p.org_prc.Value == 0 ? " " : "折扣:" + BizCommon.FormatPrice(p.real_prc.Value / p.org_prc.Value * 100).TrimEnd('0').TrimEnd('.') + "%", 11));
                                }
                            }
                            else
                            {
                                pstr.Append(Print.GetPrintText(p.org_prc.Value == 0 ? " " : "折扣:" + BizCommon.FormatPrice(p.real_prc.Value / p.org_prc.Value * 100).TrimEnd('0').TrimEnd('.') + "%", 11));
                            }

                            pstr.Append(Print.GetPrintText(BizCommon.FormatQty(p.sub_qty.Value).TrimEnd('0').TrimEnd('.'), 3));
                            pstr.Append(Print.GetPrintNum(BizCommon.TrimZero(BizCommon.FormatPrice(p.real_prc.Value)), 7));

                            pstr.Append(Print.GetPrintNum(BizCommon.TrimZero(UtilityHandler.TryMath(p.real_amt.Value)), 8));

                        }
                        else
                        {
                            pstr.Append(Print.GetPrintText(Utils.ToStringEx(p.color_name + "/" + p.cm_name, false), 15));
                            pstr.Append(Print.GetPrintNum(BizCommon.TrimZero(BizCommon.FormatPrice(p.org_prc.Value)), 16));//单价显示原价
                            pstr.Append(Print.GetPrintNum(BizCommon.TrimZero(UtilityHandler.TryMath(p.org_amt.Value)), 10));
                            pstr.Append("\n");

                            //货品规格折扣
                            var specrow = string.IsNullOrEmpty(p.spec_sheet) ? "" : p.spec_sheet.Trim();
                            if (SysPara.Instance.setupPrintPageSet.SpecresultDiscountRate && specrow != "")
                            {
                                var spec = BizPrice.GetposSpec(specrow);
                                if (spec.iszk)
                                {
                                    pstr.Append(Print.GetPrintNum("折扣:" + BizCommon.TrimZero(BizCommon.FormatPrice(spec.zkrate * 100)) + "%", 17));
                                }
                                else
                                {
                                    pstr.Append(Print.GetPrintText(p.org_prc.Value == 0 ? " " : "折扣:" + BizCommon.FormatPrice(p.real_prc.Value / p.org_prc.Value * 100).TrimEnd('0').TrimEnd('.') + "%", 16));
                                }
                            }
                            else
                            {
                                pstr.Append(Print.GetPrintText(p.org_prc.Value == 0 ? " " : "折扣:" + BizCommon.FormatPrice(p.real_prc.Value / p.org_prc.Value * 100).TrimEnd('0').TrimEnd('.') + "%", 16));
                            }

                            pstr.Append(Print.GetPrintText(BizCommon.FormatQty(p.sub_qty.Value).TrimEnd('0').TrimEnd('.'), 3));
                            pstr.Append(Print.GetPrintNum(BizCommon.TrimZero(BizCommon.FormatPrice(p.real_prc.Value)), 12));

                            pstr.Append(Print.GetPrintNum(BizCommon.TrimZero(UtilityHandler.TryMath(p.real_amt.Value)), 10));
                        }
                        pstr.Append("\n");
                        pstr.Append("\n");
                        n++;
                    }
                }
                #endregion
                // The totals and payment block appears only when pays has rows. Without them the
                // receipt has no receivable or received amount, apart from the pending-order
                // totals further down.
                if (pays != null && pays.Count > 0)
                {
                    // Payments are grouped by way, type and virtual type. A group's total is the
                    // sum of its pay_amt values, so two cash rows of 50 and 30 print as one 80
                    // line.
                    var groupedBills = from c in pays
                                       group c by new { c.pay_way, c.pay_type, c.vpay_type } into b
                                       select new { total = b.Sum(p => p.pay_amt), b.Key };
                    pstr.Append("\n".PadLeft(SysPara.Instance.setupPrintPageSet.PageWidth - 10, '='));
                    // The exchange amount is printed on its own line before the totals.
                    if (cTotalAmt > 0) pstr.AppendFormat("{0}：{1}\n", "退换货人民币", cTotalAmt);
                    string totalName = StringOp.TryUse("品种数量", SysPara.Instance.setupPrintTitleSet.PrintTotalQty);
                    string paysName = StringOp.TryUse("实收金额", SysPara.Instance.setupPrintTitleSet.PrintRealAmt);
                    string paysYsName = "应收金额";
                    // Rows whose item_id converts to 0 count at their real amount, and all others
                    // at their original amount. Two items at original 100, real 80, plus an
                    // item_id 0 row of real 5, give sumOrgAmt 105 and sumRealAmt 85.
                    decimal sumOrgAmt = details.Sum(x => (Utils.ToIntEx(x.item_id) == 0 ? x.real_amt.Value : x.org_amt.Value));
                    decimal sumRealAmt = details.Sum(x => x.real_amt.Value);

                    // With IsPrintSumQty, the varieties and total quantity share one line and the
                    // receivable amount gets its own. Otherwise the varieties and receivable share
                    // one line and the quantity is not printed.
                    if (SysPara.Instance.setupPrintPageSet.IsPrintSumQty)
                    {
                        string sumqty = StringOp.TryUse("总数量", SysPara.Instance.setupPrintTitleSet.PrintSumQty);
                        pstr.AppendFormat("{0}：{1}  {2}：{3}\n", totalName, total, sumqty, BizCommon.TrimZero(BizCommon.FormatQty(numtotal)));
                        pstr.AppendFormat(paysYsName + "：{0}  \n", BizCommon.TrimZero(UtilityHandler.TryMath(sumRealAmt)));
                    }
                    else
                    {
                        pstr.AppendFormat("{0}：{1}  {2}：{3}\n", totalName, total, paysYsName, BizCommon.TrimZero(UtilityHandler.TryMath(sumRealAmt)));
                    }
                    // The received amount is the master's pay_amt minus the exchange amount. A
                    // pay_amt of 300 with cTotalAmt 100 prints 200.
                    pstr.AppendFormat("{0}：{1}\n", paysName, master.pay_amt - cTotalAmt);

                    // The original amount and the discount lines appear only when there is a
                    // discount and the sheet is not type "31". With 105 and 85 the discount line
                    // shows 20.
                    if (sumOrgAmt - sumRealAmt > 0 && master.sheet_type != "31")
                    {
                        if (SysPara.Instance.setupPrintPageSet.IsPrintOrgAmount)
                        {
                            string paysOrgName = StringOp.TryUse("原价金额", SysPara.Instance.setupPrintTitleSet.PrintItemOrgAmt);
                            pstr.AppendFormat(paysOrgName + "：{0} \n", BizCommon.TrimZero(UtilityHandler.TryMath(sumOrgAmt)));
                        }
                        if (SysPara.Instance.setupPrintPageSet.IsPrintYouHuiPrice)
                        {
                            string paysYouHuiName = StringOp.TryUse("优惠金额", SysPara.Instance.setupPrintTitleSet.PrintItemYHAmt);
                            pstr.AppendFormat(paysYouHuiName + "：{0} \n", BizCommon.TrimZero(UtilityHandler.TryMath(sumOrgAmt - sumRealAmt)));
                        }
                    }
                    //差额打印设置
                    if (SysPara.Instance.setupPrintPageSet.IsPrintRoundAmt)
                    {
                        // Adds up every payment row of pay_type "04" or "05" and prints the sum
                        // under the rounding caption when it is not zero. Each of these rows must
                        // have a pay_amt value.
                        decimal total2Sale = pays.Where(p => p.pay_type == "04" || p.pay_type == "05").Sum(p => p.pay_amt.Value);
                        if (total2Sale != 0)
                        {
                            string paysRoundName = StringOp.TryUse("抹零金额", SysPara.Instance.setupPrintTitleSet.PrintItemMLAmt);
                            pstr.AppendFormat(paysRoundName + "：{0}  \n", BizCommon.TrimZero(UtilityHandler.TryMath(total2Sale)));
                        }
                    }

                    // Groups with a zero total are skipped. Only pay_type "00", "01", "02" and
                    // "06" print lines; any other type prints nothing.
                    foreach (var bill in groupedBills)
                    {
                        if (bill.total != null && bill.total != 0)
                        {

                            switch (bill.Key.pay_type)
                            {
                                case "00":

                                    string changetitle = StringOp.TryUse("找零", SysPara.Instance.setupPrintTitleSet.PrintChange);
                                    // pay_type "00" prints the pay-way name returned by
                                    // GetPos_PayWayName followed by the change caption.
                                    pstr.AppendFormat("{0}{1}：{2}\n", BizCommon.GetPos_PayWayName(bill.Key.pay_way, bill.Key.vpay_type), changetitle, BizCommon.TrimZero(UtilityHandler.TryMath(bill.total.Value)));
                                    break;
                                case "01":
                                    string payStr = StringOp.TryUse("付款", SysPara.Instance.setupPrintTitleSet.PrintPay);
                                    // For pay_way "100", the exchange amount is taken off the
                                    // printed payment. A group total of 300 with cTotalAmt 100
                                    // prints 200.
                                    if (bill.Key.pay_way == "100" && cTotalAmt > 0)
                                    {
                                        pstr.AppendFormat("{0}{1}：{2}\n", BizCommon.GetPos_PayWayName(bill.Key.pay_way, bill.Key.vpay_type), payStr, BizCommon.TrimZero(UtilityHandler.TryMath(bill.total.Value - cTotalAmt)));
                                    }
                                    else
                                    {
                                        pstr.AppendFormat("{0}{1}：{2}\n", BizCommon.GetPos_PayWayName(bill.Key.pay_way, bill.Key.vpay_type), payStr, BizCommon.TrimZero(UtilityHandler.TryMath(bill.total.Value)));
                                    }
                                    if (bill.Key.pay_way == "300")
                                    {
                                        string paysOrgName = StringOp.TryUse("银行卡号", SysPara.Instance.setupPrintTitleSet.PrintBankCard);
                                        // GetBankCard receives the whole payment list, not just
                                        // this group.
                                        pstr.AppendFormat("{0}：{1}\n", paysOrgName, GetBankCard(pays));
                                    }
                                    else if (bill.Key.pay_way == "502")
                                    {
                                        //银联第三方支付，交易单号
                                        if (SysPara.Instance.setupPrintPageSet.IsPrintPayNo)
                                        {
                                            string paysNoName = StringOp.TryUse("支付单号", SysPara.Instance.setupPrintTitleSet.PrintPayNo);
                                            string paysNo = GetVPayOrderNo(pays);
                                            // A break is inserted right after the last occurrence
                                            // of the four-character label "交易单号", so the number
                                            // that follows it starts on a new line.
                                            if (!string.IsNullOrEmpty(paysNo) && paysNo.Contains("交易单号"))
                                            {
                                                int paysNolen = paysNo.LastIndexOf("交易单号");
                                                paysNo = paysNo.Insert(paysNolen + 4, "\n");
                                            }
                                            pstr.AppendFormat("{0}：{1}\n", paysNoName, paysNo);
                                        }
                                    }
                                    else if (bill.Key.pay_way == "200")
                                    {
                                        // Each card number used in pay_way "200", pay_type "01"
                                        // rows gets its own indented line with that card's sum.
                                        // Two cards in one payment therefore print two lines.
                                        var groupedVips = from c in pays
                                                          where c.pay_way == "200" && c.pay_type == "01"
                                                          group c by new { cardno = c.card_no } into b
                                                          select new { total = b.Sum(p => p.pay_amt), b.Key };

                                        foreach (var vip in groupedVips)
                                        {
                                            if (vip.total != null && vip.total != 0)
                                            {
                                                //卡号屏蔽打印，如果pays中出现多个卡号，显示每条卡号的数据
                                                if (!SysPara.Instance.setupPrintPageSet.IsPrintPartVipNo)
                                                {
                                                    pstr.AppendFormat("    会员号({0}):{1}\n", vip.Key.cardno, BizCommon.TrimZero(UtilityHandler.TryMath(vip.total.Value)));
                                                }
                                                else
                                                {
                                                    //卡号屏蔽显示处理
                                                    int l = vip.Key.cardno.Length;
                                                    string starMid = string.Empty;
                                                    if (l > 3 && l <= 7)
                                                    {
                                                        starMid = vip.Key.cardno.Substring(0, 3);
                                                        for (int i = 3; i < l; i++)
                                                            starMid += "*";
                                                    }
                                                    else if (l > 7)
                                                    {
                                                        starMid = vip.Key.cardno.Substring(0, 3) + "****" + vip.Key.cardno.Substring(7, l - 7);
                                                    }
                                                    else if (l >= 1 && l <= 3)
                                                    {
                                                        starMid = vip.Key.cardno.Substring(0, 1) + "**";
                                                    }
                                                    pstr.AppendFormat("    会员号({0}):{1}\n", starMid, BizCommon.TrimZero(UtilityHandler.TryMath(vip.total.Value)));
                                                }
                                            }
                                        }
                                    }

                                    //积分支付打印会员积分抵现
                                    if (bill.Key.pay_way == "617")
                                    {
                                        //积分支付
                                        if (pays?.Count > 0)
                                        {
                                            // The first pay_way "617" row supplies the memo. A
                                            // memo of "a|b|c" is cut to its last part, "c".
                                            pos_pay payInfo = pays.Find(p => p.pay_way == "617");
                                            if (payInfo != null)
                                            {
                                                var pay_memo = Utils.ToStringEx(payInfo.pay_memo, true);
                                                if (pay_memo != "")
                                                {
                                                    if (pay_memo.Contains("|"))
                                                    {
                                                        pay_memo = pay_memo.Split('|').LastOrDefault();
                                                    }
                                                }
                                                // sheet_type "11" prints the points as deducted.
                                                // Every other sheet type prints them as refunded.
                                                if (master.sheet_type == "11")
                                                {
                                                    pstr.AppendFormat("抵现扣积分:{0}\n", pay_memo);
                                                }
                                                else
                                                {
                                                    pstr.AppendFormat("抵现退积分:{0}\n", pay_memo);
                                                }
                                            }
                                        }
                                    }
                                    break;
                                case "02":
                                    // pay_type "02" prints the pay-way name with the
                                    // free-of-charge caption, separated by a half-width colon.
                                    string lessStr = StringOp.TryUse("免单", SysPara.Instance.setupPrintTitleSet.PrintFree);
                                    pstr.AppendFormat("{0}{1}:{2}\n", BizCommon.GetPos_PayWayName(bill.Key.pay_way, bill.Key.vpay_type), lessStr, BizCommon.TrimZero(UtilityHandler.TryMath(bill.total.Value)));
                                    break;
                                case "06":
                                    // pay_type "06" prints as a prepayment and then repeats the
                                    // same bank-card, payment-number and member-card details as
                                    // type "01". It does not print the points memo.
                                    string memberPay = "预付款";
                                    pstr.AppendFormat("{0}{1}:{2}\n", BizCommon.GetPos_PayWayName(bill.Key.pay_way, bill.Key.vpay_type), memberPay, BizCommon.TrimZero(UtilityHandler.TryMath(bill.total.Value)));
                                    if (bill.Key.pay_way == "300")
                                    {
                                        string paysOrgName = StringOp.TryUse("银行卡号", SysPara.Instance.setupPrintTitleSet.PrintBankCard);
                                        pstr.AppendFormat("{0}:{1}\n", paysOrgName, GetBankCard(pays));
                                    }
                                    else if (bill.Key.pay_way == "502")
                                    {
                                        //银联第三方支付，交易单号
                                        if (SysPara.Instance.setupPrintPageSet.IsPrintPayNo)
                                        {
                                            string paysNoName = StringOp.TryUse("支付单号", SysPara.Instance.setupPrintTitleSet.PrintPayNo);
                                            string paysNo = GetVPayOrderNo(pays);
                                            if (paysNo.Contains("交易单号"))
                                            {
                                                int paysNolen = paysNo.LastIndexOf("交易单号");
                                                paysNo = paysNo.Insert(paysNolen + 4, "\n");
                                            }
                                            pstr.AppendFormat("{0}:{1}\n", paysNoName, paysNo);
                                        }
                                    }
                                    else if (bill.Key.pay_way == "200")
                                    {
                                        var groupedVips = from c in pays
                                                          where c.pay_way == "200" && c.pay_type == "01"
                                                          group c by new { cardno = c.card_no } into b
                                                          select new { total = b.Sum(p => p.pay_amt), b.Key };

                                        foreach (var vip in groupedVips)
                                        {
                                            if (vip.total != null && vip.total != 0)
                                            {
                                                //卡号屏蔽打印，如果pays中出现多个卡号，显示每条卡号的数据
                                                if (!SysPara.Instance.setupPrintPageSet.IsPrintPartVipNo)
                                                {
                                                    pstr.AppendFormat("    会员号({0}):{1}\n", vip.Key.cardno, BizCommon.TrimZero(UtilityHandler.TryMath(vip.total.Value)));
                                                }
                                                else
                                                {
                                                    //卡号屏蔽显示处理
                                                    int l = vip.Key.cardno.Length;
                                                    string starMid = string.Empty;
                                                    if (l > 3 && l <= 7)
                                                    {
                                                        starMid = vip.Key.cardno.Substring(0, 3);
                                                        for (int i = 3; i < l; i++)
                                                            starMid += "*";
                                                    }
                                                    else if (l > 7)
                                                    {
                                                        starMid = vip.Key.cardno.Substring(0, 3) + "****" + vip.Key.cardno.Substring(7, l - 7);
                                                    }
                                                    else if (l >= 1 && l <= 3)
                                                    {
                                                        starMid = vip.Key.cardno.Substring(0, 1) + "**";
                                                    }
                                                    pstr.AppendFormat("    会员号({0}):{1}\n", starMid, BizCommon.TrimZero(UtilityHandler.TryMath(vip.total.Value)));
                                                }
                                            }
                                        }
                                    }
                                    break;
                                default: break;
                            }
                        }
                    }
                }

                //挂单打印商品数量、金额
                if (isPendingOrder)
                {
                    string totalName = StringOp.TryUse("品种数量", SysPara.Instance.setupPrintTitleSet.PrintTotalQty);
                    string paysOrgName = "挂单金额";
                    string sumqty = "总数量";
                    pstr.AppendFormat("{0}：{1}  {2}：{3}\n", totalName, total, sumqty, BizCommon.TrimZero(BizCommon.FormatQty(numtotal)));
                    pstr.AppendFormat("{0}：{1}\n", paysOrgName, master.pay_amt);
                }
                // The sale time from the master is printed only on reprints, and only when
                // IsPrintSaleTime is on.
                if (SysPara.Instance.setupPrintPageSet.IsPrintSaleTime && printType == PrintType.PrintAgain) pstr.AppendFormat("销售时间：{0}\n", master.oper_date);
                string dateString = StringOp.TryUse("打印时间", SysPara.Instance.setupPrintTitleSet.PrintTime);
                //挂单时打印挂单时间
                dateString = isPendingOrder ? "挂单时间" : dateString;
                // The printed time is the moment of printing from DateTimeEx.GetNowLongDate, not
                // the sale time. A pending order labels it as the pending time.
                pstr.AppendFormat(dateString + "：{0}\n", DateTimeEx.GetNowLongDate);

                List<string> vips = new List<string>();
                if (pays != null && pays.Count > 0)
                {
                    // Collects the distinct card numbers that paid with pay_way "200" and pay_type
                    // "01". The order's own member number is added after them unless it is already
                    // in the list.
                    vips = pays.Where(c => c.pay_way == "200" && c.pay_type == "01").Select(x => x.card_no).Distinct().ToList();
                }
                if (vipInfo != null && !string.IsNullOrWhiteSpace(vipInfo.vip_no) && !vips.Contains(vipInfo.vip_no))
                {
                    vips.Add(vipInfo.vip_no);
                }
                // The member block prints only when SysPara.VipNet is set. Each card costs one
                // GetVipInfos lookup, and only the first result is used; a card with no result
                // prints nothing.
                if (SysPara.VipNet && vips != null && vips.Count > 0)
                {
                    foreach (string card in vips)
                    {
                        BizVipInfo t_BizVipInfo = new BizVipInfo();
                        List<vip_infoResult> t_vipinfos = t_BizVipInfo.GetVipInfos(card);
                        if (t_vipinfos != null && t_vipinfos.Count > 0)
                        {
                            vip_infoResult temppp = t_vipinfos[0];
                            if (SysPara.Instance.setupPrintPageSet.IsPrintVipCard)
                            {
                                // The card number either prints in full or is masked with the same
                                // length rules as the payment lines.
                                if (!SysPara.Instance.setupPrintPageSet.IsPrintPartVipNo)
                                    pstr.AppendFormat("会员号：{0}\n", temppp.vip_no);
                                else
                                {
                                    int l = temppp.vip_no.Length;
                                    string starMid = string.Empty;
                                    if (l > 3 && l <= 7)
                                    {
                                        starMid = temppp.vip_no.Substring(0, 3);
                                        for (int i = 3; i < l; i++)
                                            starMid += "*";
                                    }
                                    else if (l > 7)
                                    {
                                        starMid = temppp.vip_no.Substring(0, 3) + "****" + temppp.vip_no.Substring(7, l - 7);
                                    }
                                    else if (l >= 1 && l <= 3)
                                    {
                                        starMid = temppp.vip_no.Substring(0, 1) + "**";
                                    }
                                    pstr.AppendFormat("会员号：{0}\n", starMid);
                                }
                            }
                            if (SysPara.Instance.setupPrintPageSet.IsPrintVipName)
                            {
                                //判断小票是否加*显示
                                if (temppp?.vip_name != null && temppp?.vip_name.Length > 1 && SysPara.Instance.setupPrintPageSet.IsPrintPartVipName)
                                {
                                    pstr.AppendFormat("会员名称：{0}\n", temppp?.vip_name.Substring(0, 1).PadRight(temppp.vip_name.Length, '*'));
                                }
                                else
                                {
                                    pstr.AppendFormat("会员名称：{0}\n", temppp?.vip_name);
                                }
                            }

                            // This-sale points print only for the card that matches the order's
                            // member, and only if that member earns points. The value is the sum
                            // of vip_integral over all detail rows.
                            if (SysPara.Instance.setupPrintPageSet.IsPrintThisVipIntegral && vipInfo != null && !string.IsNullOrWhiteSpace(vipInfo.vip_no) && vipInfo.vip_no == card && temppp.is_integral == "1")
                            {
                                decimal vipSal = 0;
                                if (details != null && details.Count > 0)
                                {
                                    vipSal = details.Sum(x => Utils.ToDecimal(x.vip_integral));
                                }
                                pstr.AppendFormat("会员本次积分：{0}\n", UtilityHandler.ToStrForMat(vipSal, "0.00"));
                            }

                            //会员积分
                            if (SysPara.Instance.setupPrintPageSet.IsPrintVipIntegral && temppp.is_integral == "1")
                            {
                                pstr.AppendFormat("会员积分：{0}\n", UtilityHandler.ToStrForMat(Utils.ToDecimal(temppp.vip_integral), "0.00"));
                            }

                            if (SysPara.Instance.setupPrintPageSet.IsPrintVipStore && temppp.is_spare == "1")
                            {
                                // Printing the stored-value balance also writes a log row with
                                // that balance, except on reprints.
                                pstr.AppendFormat("会员储值余额：{0}\n", UtilityHandler.ToStrForMat(temppp.spare_amt ?? 0, "0.00"));
                                //记录会员消费后余额
                                if (printType != PrintType.PrintAgain)
                                BizLog.AddLog(new pos_log
                                {
                                    oper_type = Utils.ToStringEx((int)MILELOR.Cloud.POS.Model.AppEnums.PosLogType.MemberSpareAmt, false),
                                    oper_id = SysPara.operId,
                                    sheet_no = master.sheet_no,
                                    oper_txt = "会员号：" + temppp.vip_no + ",消费后金额：" + UtilityHandler.ToStrForMat(temppp.spare_amt, "0.00")
                                });
                            }
                            // A positive chg_amt is printed for every listed card, with no setting
                            // to switch it off.
                            if (temppp.chg_amt > 0)
                            {
                                pstr.AppendFormat("会员暂存余额：{0}\n", UtilityHandler.ToStrForMat(temppp.chg_amt, "0.00"));
                            }

                            //会员送货地址，如果有
                            if (SysPara.Instance.setupPrintPageSet.IsPrintVipAddress && vipInfo != null && !string.IsNullOrWhiteSpace(vipInfo.vip_no) && vipInfo.vip_no == card && !string.IsNullOrWhiteSpace(vipInfo.vip_addr))
                            {
                                tempString = "会员地址：" + vipInfo.vip_addr;
                                int count = Print.GetSubString(tempString);
                                int i = pageWidth;

                                // Each piece is the prefix that Print.GetSubString returns for one
                                // page width, and the rest is sliced off by that prefix's length.
                                // The loop repeats until the remainder's count fits pageWidth, and
                                // the remainder prints last.
                                if (count > i)
                                {
                                    // Long addresses are cut into pieces of one page width each.
                                    string subStr = Print.GetSubString(tempString, i);
                                    pstr.AppendFormat("{0}\n", subStr);

                                    string lastStr = tempString.Substring(subStr.Length);
                                    while (Print.GetSubString(lastStr) > i)
                                    {
                                        subStr = Print.GetSubString(lastStr, i);
                                        pstr.AppendFormat("{0}\n", subStr);
                                        lastStr = lastStr.Substring(subStr.Length);
                                    }
                                    pstr.AppendFormat("{0}\n", lastStr);
                                }
                                else
                                {
                                    pstr.AppendFormat("{0}\n", tempString);
                                }
                            }
                        }
                    }
                }


                // Shop orders add recipient, phone, pay method, address and memo lines, but only
                // when vipAddr is supplied.
                if (PrintType.Shop == printType)
                {
                    if (vipAddr != null)
                    {
                        pstr.AppendFormat("收货人：{0}\n", vipAddr.real_name);
                        pstr.AppendFormat("电话号码：{0}\n", vipAddr.mobile);
                        pstr.AppendFormat("支付方式：{0}\n", vipAddr.pay_way);
                        if (!string.IsNullOrWhiteSpace(vipAddr.vip_addr))
                        {
                            tempString = "收货地址：" + vipAddr.vip_addr;
                            int count = Print.GetSubString(tempString);
                            int i = pageWidth;

                            if (count > i)
                            {
                                string subStr = Print.GetSubString(tempString, i);
                                pstr.AppendFormat("{0}\n", subStr);

                                string lastStr = tempString.Substring(subStr.Length);
                                while (Print.GetSubString(lastStr) > i)
                                {
                                    subStr = Print.GetSubString(lastStr, i);
                                    pstr.AppendFormat("{0}\n", subStr);
                                    lastStr = lastStr.Substring(subStr.Length);
                                }
                                pstr.AppendFormat("{0}\n", lastStr);
                            }
                            else
                            {
                                pstr.AppendFormat("{0}\n", tempString);
                            }
                        }
                        else
                        {
                            // A blank shop address still prints its caption, so the slot stays
                            // visible on the delivery slip.
                            pstr.AppendFormat("收货地址：\n");
                        }
                        if (!string.IsNullOrWhiteSpace(vipAddr.posMemo))
                        {
                            tempString = "订单备注：" + vipAddr.posMemo;
                            int count = Print.GetSubString(tempString);
                            int i = pageWidth;

                            if (count > i)
                            {
                                string subStr = Print.GetSubString(tempString, i);
                                pstr.AppendFormat("{0}\n", subStr);

                                // The shop memo prints as at most two lines: the width-limited
                                // prefix, then the text with that prefix removed by
                                // String.Replace. The second line is not wrapped further.
                                string lastStr = tempString.Replace(subStr, "");
                                pstr.AppendFormat("{0}\n", lastStr);
                            }
                            else
                            {
                                pstr.AppendFormat("{0}\n", tempString);
                            }
                        }
                        else
                        {
                            pstr.AppendFormat("订单备注：无\n");
                        }
                    }
                }

                //收货人
                string cashierType = "收货人";
                // receiver_no prints as it is under the receiver caption when it is not null or
                // empty.
                if (!string.IsNullOrEmpty(master.receiver_no))
                {
                    pstr.AppendFormat("{0}：{1}\n", cashierType, master.receiver_no);
                }

                //单注
                if (!string.IsNullOrWhiteSpace(master.pos_memo) && SysPara.Instance.setupPrintPageSet.IsPrintRemark)
                {
                    if (!string.IsNullOrWhiteSpace(master.pos_memo))
                    {

                        // Six trailing spaces are added before measuring, so they count toward the
                        // wrap length.
                        String str = "单注：" + master.pos_memo + "      ";

                        int lineno = 1;
                        int strheight = pageWidth;
                        int instrl = Print.GetSubString(str);

                        // The memo is cut into pieces of pageWidth. With pageWidth 32 and a count
                        // of 70, lineno is 3 and the pieces cover 0–31, 32–63 and 64–69.
                        if (instrl > pageWidth)
                        {
                            if (instrl % pageWidth == 0)
                            {
                                lineno = instrl / pageWidth;
                            }
                            else
                            {
                                lineno = (instrl / pageWidth) + 1;
                            }
                            for (int k = 0; k < lineno; k++)
                            {
                                // With pageWidth 32 and a count of 70, strheight stays 32 for k =
                                // 0 and 1, then becomes 70 - 64 = 6 at k = 2, because 96 exceeds
                                // 70.
                                if (strheight * (1 + k) > instrl)
                                    strheight = instrl - strheight * k;
                                else
                                    strheight = pageWidth;
                                temp = Print.GetSubString(str, k * pageWidth, strheight);
                                // A piece made only of whitespace, such as a last piece holding
                                // just the padding spaces, is skipped.
                                if (!string.IsNullOrEmpty(temp) && temp.Trim().Length > 0)
                                {
                                    pstr.AppendFormat("{0}\n", temp);
                                }
                            }
                        }
                        else
                        {
                            pstr.AppendFormat("{0}\n", str);
                        }
                    }
                }

                //底部信息
                if (isPendingOrder)
                {
                    temString = "请保管好挂单凭证，取单时出示挂单凭证";
                    pstr.Append(GetFootStr(temString));
                }
                else
                {
                    //打印小票底部用分支机构配置的项目
                    temString = BizSystem.GetBranchValue("1002");
                    pstr.Append(GetFootStr(temString));
                    temString = BizSystem.GetBranchValue("1003");
                    pstr.Append(GetFootStr(temString));
                    temString = BizSystem.GetBranchValue("1004");
                    pstr.Append(GetFootStr(temString));
                    temString = BizSystem.GetBranchValue("1005");
                    pstr.Append(GetFootStr(temString));
                    temString = BizSystem.GetBranchValue("PrintBottom5");
                    pstr.Append(GetFootStr(temString));
                    temString = BizSystem.GetBranchValue("PrintBottom6");
                    pstr.Append(GetFootStr(temString));
                }

                //销售小票发票二维码
                if (printType == PrintType.PrintAgain)
                {
                    var res = GetInvoiceLoginInfo(master.sheet_no, false);
                    MILELOR.Utility.Log.WriteDebug(string.Format("发票数据上传,错误信息：{0},二维码地址：{1}", res.errMsg, res.oResult));
                    if (res.bResult)
                    {
                        invoinceQrCode = Utils.ToStringEx(res.oResult, false);
                    }
                }
                // The image is built from whatever code string remains, including the empty
                // default.
                var invoiceImage = GetInvoiceQrCodeImage(invoinceQrCode);

                // A copy count of zero or less is written back into the shared settings as 1, so
                // the change lasts beyond this call.
                if (SysPara.Instance.setupPrintSet.PrintNum <= 0) SysPara.Instance.setupPrintSet.PrintNum = 1;
                // Each copy sends the same header, body, image and invoice image. Every call
                // overwrites isPrintOk and may set errMsg, so the final values come from the last
                // copy.
                for (int i = 0; i < SysPara.Instance.setupPrintSet.PrintNum; i++)
                    isPrintOk = Printer.Print(Utils.ToStringEx(pstrtop, false), Utils.ToStringEx(pstr, false), img, ref errMsg, false, null, invoiceImage);
            }
            catch (Exception ex)
            {
                // The exception is logged against BizSale, and its message replaces anything
                // already in errMsg.
                MILELOR.Utility.Log.WriteLog(typeof(BizSale), ex);
                errMsg = ex.Message;
                isPrintOk = false;
            }
            // Returns true only when the last Printer.Print call reported success.
            return isPrintOk;
        }
    }
}
