/*
 * Builds and prints a customer receipt from a sale, as either the settled bill (Find true) or the
 * pre-settlement bill (Find false). NewPrintDate picks the matching template list and pay
 * parameters, then has GetPrinterData fill a pos_printdeta with header, total and member values.
 * From these it builds two NewPrintText lists: LstGroup for the header block, and LstContext for
 * item rows, desk fees, totals, payment, member and footer lines. Each template entry is found by
 * the name bofModel.NewGetName returns for a PrintLabel, and its PrintName, font and IsPrint shape
 * the matching line. Printer.Print then receives both lists and an optional image, once per
 * configured copy.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Linq;
using System.ServiceModel;
using System.Collections;

using NPOI.HSSF.UserModel;
using NPOI.XSSF.UserModel;

using MILELOR.Utility;
using MILELOR.Food.Model;
using MILELOR.Food.POS.Device;
using MILELOR.SrvProxy;
using MILELOR.Food.Model.PrintModel;
using MILELOR.Food.Model.ShopMall;
namespace MILELOR.Food.POS.BLL
{
    public partial class BizPrint
    {

        #region 打印模板改造
        /// <summary>
        /// Returns the result of the last Printer.Print call. It returns false when the template
        /// list is missing or empty, when pos_printdeta.details is null, or when any exception is
        /// caught. Every failure path writes a message into errMsg. Find changes more than the
        /// template: the serial number, bill date, KTV plate, payment and member block, footers and
        /// the choice of image are all tied to it.
        /// </summary>
        public bool NewPrintDate(PosSaleParam posSale, bool Find, ref string errMsg)
        {
            // Multiplier that turns WholeDisCount into the printed discount figure. For example,
            // 0.85 × 10 is formatted with "0.##" as "8.5", followed by the discount suffix.
            int IntPaterSix = 10;//百分之
            // Stays false until a print call runs, so the no-data path returns false.
            bool flag = false;
            try
            {
                // Configuration is read once up front. SheetNoCutNum is used only when
                // IsCutSheetno is on, and ItemCutNum only when IsCutItemName is on.
                int SheetNoCutNum = PosConfig.PosInstance.PrintStyle.SheetNoCutNum;
                int ItemCutNum = PosConfig.PosInstance.PrintStyle.ItemCutNum;
                // These flags choose whether the two header lines and the six footer lines get X =
                // -1.
                bool IsPurHeaderCenter = LocalConfig.IsPurHeaderCenter;
                bool IsPurBottomCenter = LocalConfig.IsPurBottomCenter;
                // Fixed font for separators and spacer lines, which have no template entry of
                // their own.
                Font font = new Font("宋体", 10);
                NewPrintTmplate item = null;
                MILELOR.Food.Model.PrintModel.PayPrintModel payParam;
                // Defaults to true, so sub-item prices print when the template has no ItemcsPrice
                // entry.
                bool payitm = true;//支付
                bool tastePrint;
                List<NewPrintTmplate> lstPnts;
                // The settled bill uses the template named by BillOfAccountsName with PayParam.
                // The pre-bill uses the one named by PreplayTheBillName with PrePayParam.
                if (Find)
                {
                    // FirstOrDefault on a dictionary yields a default KeyValuePair when no key
                    // matches. Its Value is null, which the check below turns into an error
                    // message.
                    lstPnts = NewStaPrint.DicBillOfAccounts.FirstOrDefault(x => x.Key == PosConfig.PosInstance.PrintSetup.BillOfAccountsName).Value;
                    payParam = NewStaPrint.PayParam;
                }
                else
                {
                    lstPnts = NewStaPrint.DicPreplayTheBill.FirstOrDefault(x => x.Key == PosConfig.PosInstance.PrintSetup.PreplayTheBillName).Value;
                    payParam = NewStaPrint.PrePayParam;
                }
                // A missing or empty template stops here, before any data is gathered or anything
                // is printed.
                if (lstPnts == null || lstPnts.Count <= 0)
                {
                    errMsg = "打印模板获取失败，请尝试重启程序！";
                    return false;
                }
                //口味
                tastePrint = lstPnts.Find(x => x.Name == "Taste").IsPrint;
                //项目价格收费
                if (lstPnts.Exists(x => x.Name == "ItemcsPrice"))
                {
                    // The entry is only consulted when present. When payitm is false, sub-item
                    // price cells print as empty strings, but their amounts still go into the
                    // running totals.
                    payitm = lstPnts.Find(x => x.Name == "ItemcsPrice").IsPrint;
                }
                // GetPrinterData fills this object. Header, fee, total and member lines read from
                // it, while item rows read posSale.details directly.
                MILELOR.Food.Model.PrintModel.pos_printdeta pos_printdeta = new MILELOR.Food.Model.PrintModel.pos_printdeta();
                // The enum member name is passed as text, so GetPrinterData can tell the two bill
                // kinds apart.
                string printType = Find ? PrintType.BillOfAccounts.ToString() : PrintType.PreplayTheBill.ToString();
                // This must run before anything reads pos_printdeta. The null check on its details
                // list below relies on this call having filled it.
                GetPrinterData(posSale.details, posSale.saleDesk, posSale.master, posSale.posPays, printType, pos_printdeta, payParam);
                // Default layout values passed to Printer.Print. They change only when
                // SomeColNameqty asks FormatSomeColNameQty to compute them from the template.
                Int32 WordLen = 0;
                bool IsBold = false;
                if (payParam.SomeColNameqty)
                {
                    FormatSomeColNameQty(lstPnts, out IsBold, out WordLen);
                }
                // When nonzero, the deposit prints as its own line and is added to the payable
                // total.
                decimal DepositAmt = posSale.DepositAmt;//押金金额
                bool IsPrintSerial = LocalConfig.IsPrintSerial;
                string strSerial = "";
                // The serial number is fetched only for settled bills when IsPrintSerial is on. It
                // then goes straight after the store name.
                if (IsPrintSerial && Find)
                {
                    BizResult br;
                    PosSaleParam param = new PosSaleParam();
                    param.softid = SysParam.softId;
                    param.BranchNo = SysParam.BranchNo;
                    // The null-conditional gives a null sheetNo instead of throwing when master is
                    // null.
                    param.sheetNo = posSale.master?.sheet_no;//注意之前由于全量上传报的null异常
                    param.bizType = BizType.SelectPosMasterForSerail;
                    // Cloud mode queries through AliSrvProxy and local mode through PosProxy. Both
                    // take the same query model and parameters.
                    if (SysParam.IsCloudModel)
                    {
                        br = AliSrvProxy.WebRequest(pubQueryModel.SelectPosMasterForSerailParam, param);
                    }
                    else
                    {
                        br= PosProxy.WebRequest(pubQueryModel.SelectPosMasterForSerailParam, param);
                    }
                    // On a null or failed result strSerial stays empty, so the store name prints
                    // with no suffix.
                    if (br != null && br.bResult)
                    {
                        strSerial =br.oResult.ToStringEx();
                        // Pads to at least four characters. For example "7" becomes "0007", while
                        // "12345" is left unchanged.
                        strSerial=strSerial.PadLeft(4, '0');
                    }
                }

                // Count >= 0 holds for any list, so only a null detail list reaches the no-data
                // branch. An empty list still prints header and totals.
                if (pos_printdeta.details != null && pos_printdeta.details != null && pos_printdeta.details.Count >= 0)
                {
                    // LstGroup holds the header block and LstContext everything after the first
                    // separator. Printer.Print receives them as separate arguments.
                    var LstGroup = new List<NewPrintText>();
                    var LstContext = new List<NewPrintText>();
                    // Each GetposTaste call reports its taste surcharge through this value. It is
                    // added to both totals and reset to 0 before the next call.
                    decimal? mPayAmt = 0;
                    //门店名称
                    item = null;                    
                    // Find returns null when the template lacks this entry. The next line
                    // dereferences item, so the exception would end in the catch. Most entries
                    // below are used the same way without a null check.
                    item = lstPnts.Find(x => x.Name == bofModel.NewGetName(PrintLabel.Store_Names.ToInt()));
                    // The store name always gets X = -1f. Elsewhere X = -1 is set exactly where
                    // the header or footer center flags are on.
                    LstGroup.Add(new NewPrintText { text = item.PrintName + strSerial, Typeface = item.font, TypeName = bofModel.NewGetName(PrintLabel.Store_Names.ToInt()), Wrap = true, X = -1f, IsPrint = item.IsPrint });
                    //餐口号1
                    item = lstPnts.Find(x => x.Name == bofModel.NewGetName(PrintLabel.Can_Continue1.ToInt()));
                    // The first header text prints alone with no label, and only when it is not
                    // blank.
                    string strnumbers = pos_printdeta.xpbt1;
                    if (!string.IsNullOrWhiteSpace(strnumbers))
                    {
                        // Both branches add the same line. The only difference is X = -1f when
                        // IsPurHeaderCenter is on.
                        if (IsPurHeaderCenter)
                        {
                            LstGroup.Add(new NewPrintText { text = strnumbers, Typeface = item.font, TypeName = bofModel.NewGetName(PrintLabel.Can_Continue1.ToInt()), Wrap = true, X = -1f, IsPrint = item.IsPrint });

                        }
                        else
                        {
                            LstGroup.Add(new NewPrintText { text = strnumbers, Typeface = item.font, TypeName = bofModel.NewGetName(PrintLabel.Can_Continue1.ToInt()), Wrap = true, IsPrint = item.IsPrint });

                        }
                    }
                    //餐口号2
                    item = lstPnts.Find(x => x.Name == bofModel.NewGetName(PrintLabel.Can_Continue2.ToInt()));
                    // Same pattern as the first header text, using xpbt2 and its own template
                    // entry.
                    strnumbers = pos_printdeta.xpbt2;
                    if (!string.IsNullOrWhiteSpace(strnumbers))
                    {
                        if (IsPurHeaderCenter)
                        {
                            LstGroup.Add(new NewPrintText { text = strnumbers, Typeface = item.font, TypeName = bofModel.NewGetName(PrintLabel.Can_Continue2.ToInt()), Wrap = true, X = -1f, IsPrint = item.IsPrint });
                        }
                        else
                        {
                            LstGroup.Add(new NewPrintText { text = strnumbers, Typeface = item.font, TypeName = bofModel.NewGetName(PrintLabel.Can_Continue2.ToInt()), Wrap = true, IsPrint = item.IsPrint });
                        }
                    }
                    //操作员
                    item = lstPnts.Find(x => x.Name == bofModel.NewGetName(PrintLabel.Op_Erator.ToInt()));
                    // Operator, pricing user, area and table lines all print as "PrintName:value".
                    // Their visibility comes from each entry's IsPrint.
                    LstGroup.Add(new NewPrintText { text = item.PrintName + ":" + pos_printdeta.oper_id, Typeface = item.font, TypeName = bofModel.NewGetName(PrintLabel.Op_Erator.ToInt()), Wrap = true, IsPrint = item.IsPrint });
                    //计价员
                    item = lstPnts.Find(x => x.Name == bofModel.NewGetName(PrintLabel.Quantity_Price_User.ToInt()));
                    LstGroup.Add(new NewPrintText { text = item.PrintName + ":" + pos_printdeta.jh_no, Typeface = item.font, TypeName = bofModel.NewGetName(PrintLabel.Quantity_Price_User.ToInt()), Wrap = true, IsPrint = item.IsPrint });
                    //区域
                    item = lstPnts.Find(x => x.Name == bofModel.NewGetName(PrintLabel.Sect_Name.ToInt()));
                    LstGroup.Add(new NewPrintText { text = item.PrintName + ":" + pos_printdeta.sect_name, Typeface = item.font, TypeName = bofModel.NewGetName(PrintLabel.Sect_Name.ToInt()), Wrap = true, IsPrint = item.IsPrint });
                    //桌台
                    item = lstPnts.Find(x => x.Name == bofModel.NewGetName(PrintLabel.Dr_Name.ToInt()));
                    LstGroup.Add(new NewPrintText { text = item.PrintName + ":" + pos_printdeta.dr_name, Typeface = item.font, TypeName = bofModel.NewGetName(PrintLabel.Dr_Name.ToInt()), Wrap = true, IsPrint = item.IsPrint });

                    // When cutting is on, only the last SheetNoCutNum characters of the sheet
                    // number print. For example, "ABC123456789" cut to 4 becomes "6789".
                    if (LocalConfig.IsCutSheetno)
                    {
                        item = lstPnts.Find(x => x.Name == bofModel.NewGetName(PrintLabel.Sheetno.ToInt()));
                        //打印的单据号截取后几位
                        string sheetno = pos_printdeta.sheet_no;
                        // Blank numbers, and numbers no longer than SheetNoCutNum, pass through
                        // unchanged. This avoids a negative Substring start.
                        if (!string.IsNullOrWhiteSpace(sheetno) && sheetno.Length > SheetNoCutNum)
                            sheetno = sheetno.Substring(sheetno.Length - SheetNoCutNum);
                        LstGroup.Add(new NewPrintText { text = item.PrintName + ":" + sheetno, Typeface = item.font, TypeName = bofModel.NewGetName(PrintLabel.Sheetno.ToInt()), Wrap = true, IsPrint = item.IsPrint });
                    }
                    else
                    {
                        // Without cutting, the full sheet number from pos_printdeta prints.
                        item = lstPnts.Find(x => x.Name == bofModel.NewGetName(PrintLabel.Sheetno.ToInt()));
                        LstGroup.Add(new NewPrintText { text = item.PrintName + ":" + pos_printdeta.sheet_no, Typeface = item.font, TypeName = bofModel.NewGetName(PrintLabel.Sheetno.ToInt()), Wrap = true, IsPrint = item.IsPrint });
                    }
                    // The KTV plate number prints only on settled bills, and only when tablet_no
                    // is set. It reuses the Sheetno entry's font, TypeName and IsPrint, so it
                    // shows or hides with the sheet number.
                    if (Find && SysParam.Trade == PosTrade.KTV && !string.IsNullOrEmpty(posSale.master.tablet_no))
                    {

                        LstGroup.Add(new NewPrintText { text = "牌号:" + posSale.master.tablet_no, Typeface = item.font, TypeName = bofModel.NewGetName(PrintLabel.Sheetno.ToInt()), Wrap = true, IsPrint = item.IsPrint });

                    }
                    //单据时间
                    item = lstPnts.Find(x => x.Name == bofModel.NewGetName(PrintLabel.Document_Time.ToInt()));
                    // Convert.ToDateTime gives DateTime.MinValue for a null value, which would
                    // print as "01-01 00:00:00". The format drops the year.
                    LstGroup.Add(new NewPrintText { text = item.PrintName + ":" + Convert.ToDateTime(pos_printdeta.desk_date).ToString("MM-dd HH:mm:ss"), Typeface = item.font, TypeName = bofModel.NewGetName(PrintLabel.Document_Time.ToInt()), Wrap = true, IsPrint = item.IsPrint });
                    if (Find)
                    {
                        // The bill date line exists only for settled bills and is optional in the
                        // template, hence the null check.
                        item = lstPnts.Find(x => x.Name == bofModel.NewGetName(PrintLabel.Bill_Date.ToInt()));
                        if (item!=null) LstGroup.Add(new NewPrintText { text = item.PrintName + ":" + Convert.ToDateTime(pos_printdeta.settle_date).ToString("MM-dd HH:mm:ss"), Typeface = item.font, TypeName = bofModel.NewGetName(PrintLabel.Bill_Date.ToInt()), Wrap = true, IsPrint = item.IsPrint });
                    }

                    //备注
                    item = lstPnts.Find(x => x.Name == bofModel.NewGetName(PrintLabel.Remark.ToInt()));
                    // The remark entry is optional in the template. When it is absent, no remark
                    // line is added.
                    if (item != null) LstGroup.Add(new NewPrintText { text = item.PrintName + ":" + pos_printdeta.Reamrk, Typeface = item.font, TypeName = bofModel.NewGetName(PrintLabel.Remark.ToInt()), Wrap = true, IsPrint = item.IsPrint });
                    //分割线
                    LstGroup.Add(new NewPrintText { text = "==============================================", Typeface = font, Wrap = true, X = (float)0.00 });

                    //合计
                    decimal originaltotal = 0;
                    decimal realtotal = 0;
                    decimal banquetTotal = 0;
                    bool hasBanquet = false;
                    foreach (var detail in posSale.details)
                    {
                        // hasBanquet records that at least one banquet line exists. Both
                        // row-building branches use it to emit a single combined banquet row.
                        if (detail.xl_flag == "1")
                        {
                            hasBanquet = true;
                        }
                        decimal qty = detail.Actual_Qty();
                        if (detail.xl_flag == "1")
                        {
                            originaltotal += Utils.ToDecimal(detail.real_amt) + Utils.ToDecimal(detail.add_amt);
                            realtotal += Utils.ToDecimal(detail.real_amt) + Utils.ToDecimal(detail.add_amt);
                            banquetTotal += Utils.ToDecimal(detail.real_amt) + Utils.ToDecimal(detail.add_amt);
                        }
                        else if (Utils.ToIntEx(detail.item_id) != 0 && detail.item_flag != "03")
                        {
                            // org_prc.Value throws when org_prc is null. The exception reaches the
                            // outer catch and fails the whole print.
                            originaltotal += detail.org_prc.Value * qty;
                            realtotal += Utils.ToDecimal(detail.real_amt);
                        }
                    }
                    // Opening separator of the body list. It is separate from the one that closes
                    // the header group.
                    LstContext.Add(new NewPrintText { text = "==============================================", Typeface = font, TypeName = string.Empty, Wrap = true });

                    //根据软件参数设置打印时是否分组还是不分组打印
                    if (payParam.ItemGroup)
                    {
                        // Groups are ordered by Cls_Sort. GroupBy keeps the order in which each
                        // cls_name first appears, so groups come out in the sort order of their
                        // first line.
                        var LstgDetail = posSale.details.OrderBy(p => p.Cls_Sort).GroupBy(p => p.cls_name);
                        foreach (var fd in LstgDetail)
                        {
                            // The group heading uses the Project entry's font but has an empty
                            // TypeName.
                            item = lstPnts.Find(x => x.Name == bofModel.NewGetName(PrintLabel.Project.ToInt()));
                            LstContext.Add(new NewPrintText { text = fd.Key, Typeface = item.font, TypeName = string.Empty, Wrap = true });
                            // count is the group subtotal. It sums real_amt + add_amt for every
                            // line in the group, including spec_type "40" lines, because the sum
                            // comes before their skip. The row number i restarts at 0 for each
                            // group.
                            decimal count = 0;
                            int i = 0;
                            List<NewPrintText> lstTaste;
                            // Sorting xl_flag descending puts "1" ahead of other values, so
                            // banquet lines lead each group.
                            foreach (var itemg in fd.OrderByDescending(x => x.xl_flag))
                            {
                                count += Utils.ToDecimal(itemg.real_amt) + Utils.ToDecimal(itemg.add_amt);
                                decimal itemcs_qty = itemg.Actual_Qty();
                                // Spec type "40" lines are left out of the normal rows. They are
                                // printed in the later section that lists every such line.
                                if (itemg.spec_type == "40")
                                {
                                    continue;
                                }
                                // The unit comes from item_size, or from unit_no when item_size is
                                // blank. It is then prefixed with "/", so "kg" becomes "/kg" and a
                                // blank unit stays blank.
                                string unit = Utils.ToStringEx(itemg.item_size);
                                if (string.IsNullOrWhiteSpace(unit))
                                {
                                    unit = Utils.ToStringEx(itemg.unit_no);
                                }
                                unit = string.IsNullOrWhiteSpace(unit) ? unit : "/" + unit;
                                // The combined banquet row prints once, on the first non-"40" line
                                // reached in any group, with quantity 1 and banquetTotal. Clearing
                                // the flag keeps it from repeating in later rows or groups.
                                if (hasBanquet)
                                {
                                    LstContext.Add(new NewPrintText { text = (i + 1) + " 宴席菜品", Typeface = item.font, TypeName = bofModel.NewGetName(PrintLabel.Project.ToInt()), Wrap = true });
                                    LstContext.Add(new NewPrintText { text = "1", Typeface = item.font, TypeName = bofModel.NewGetName(PrintLabel.Number.ToInt()), Wrap = true });
                                    LstContext.Add(new NewPrintText { text = "0", Typeface = item.font, TypeName = bofModel.NewGetName(PrintLabel.Unit_Price2.ToInt()), Wrap = false });
                                    LstContext.Add(new NewPrintText { text = BizCommon.FormatPrice(banquetTotal), Typeface = item.font, TypeName = bofModel.NewGetName(PrintLabel.Original_Price.ToInt()), Wrap = false });
                                    hasBanquet = false;
                                }
                                // Banquet member lines print with zero price cells, because their
                                // amount is carried by the combined row. A positive give_qty adds
                                // a gift sub-row. The row number i is not advanced for banquet
                                // lines.
                                if (itemg.xl_flag == "1")
                                {
                                    item = lstPnts.Find(x => x.Name == bofModel.NewGetName(PrintLabel.Project.ToInt()));
                                    string cjitemnames = itemg.item_name;
                                    if (!String.IsNullOrEmpty(itemg.tmpitem_name))
                                    {
                                        cjitemnames = itemg.tmpitem_name;
                                    }
                                    LstContext.Add(new NewPrintText { text = (i + 1) + " " + cjitemnames, Typeface = item.font, TypeName = bofModel.NewGetName(PrintLabel.Project.ToInt()), Wrap = true });
                                    LstContext.Add(new NewPrintText { text = itemg.Actual_Qty().ToStringEx() + unit, Typeface = item.font, TypeName = bofModel.NewGetName(PrintLabel.Number.ToInt()), Wrap = true });
                                    LstContext.Add(new NewPrintText { text = "0", Typeface = item.font, TypeName = bofModel.NewGetName(PrintLabel.Unit_Price2.ToInt()), Wrap = false });
                                    LstContext.Add(new NewPrintText { text = "0", Typeface = item.font, TypeName = bofModel.NewGetName(PrintLabel.Original_Price.ToInt()), Wrap = false });
                                    LstContext.Add(new NewPrintText { text = "0", Typeface = item.font, TypeName = bofModel.NewGetName(PrintLabel.Discount.ToInt()), Wrap = false });
                                    if (itemg.give_qty > 0)
                                    {
                                        LstContext.Add(new NewPrintText { text = "   赠送:", Typeface = item.font, TypeName = bofModel.NewGetName(PrintLabel.Project.ToInt()), Wrap = true });
                                        LstContext.Add(new NewPrintText { text = itemg.give_qty.ToStringEx(), Typeface = item.font, TypeName = bofModel.NewGetName(PrintLabel.Number.ToInt()), Wrap = true });
                                        LstContext.Add(new NewPrintText { text = "0", Typeface = item.font, TypeName = bofModel.NewGetName(PrintLabel.Unit_Price2.ToInt()), Wrap = false });
                                        LstContext.Add(new NewPrintText { text = "0", Typeface = item.font, TypeName = bofModel.NewGetName(PrintLabel.Original_Price.ToInt()), Wrap = false });
                                        LstContext.Add(new NewPrintText { text = "0", Typeface = item.font, TypeName = bofModel.NewGetName(PrintLabel.Discount.ToInt()), Wrap = false });
                                    }
                                }
                                else
                                {
                                    // GetPrice returns the price text and sets ptit_org_range by
                                    // ref. Both totals grow by ptit_org_range × qty. For example,
                                    // 3 × 2 adds 6, and the line total column prints real_amt + 6.
                                    decimal ptit_org_range = 0;
                                    string Price = GetPrice(posSale,
                                        tastePrint,
                                        itemg,
                                        ref ptit_org_range);
                                    realtotal += ptit_org_range * itemcs_qty;
                                    originaltotal += ptit_org_range * itemcs_qty;
                                    item = lstPnts.Find(x => x.Name == bofModel.NewGetName(PrintLabel.Project.ToInt()));
                                    // The gift prefix and the length cut apply to item_name only.
                                    // A non-empty tmpitem_name then replaces the name without the
                                    // prefix or the cut. This branch cuts by character count with
                                    // Substring.
                                    var names = itemg.give_flag == 1 ? "[赠]" + itemg.item_name : itemg.item_name;
                                    #region 配料太长，截取指定字段数
                                    if (LocalConfig.IsCutItemName && !String.IsNullOrWhiteSpace(names) && names.Length > ItemCutNum)
                                    {
                                        names = names.Substring(0, ItemCutNum);
                                    }
                                    #endregion
                                    if (!String.IsNullOrEmpty(itemg.tmpitem_name))
                                    {
                                        names = itemg.tmpitem_name;
                                    }
                                    //备注：如果实退项目数量为0则不打印
                                    if (itemcs_qty != 0 || !(itemg.ret_qty > 0 && PosConfig.PosInstance.PrintSetup.IsRemItem))
                                    {
                                        LstContext.Add(new NewPrintText { text = (i + 1) + " " + names, Typeface = item.font, TypeName = bofModel.NewGetName(PrintLabel.Project.ToInt()), Wrap = true });
                                        LstContext.Add(new NewPrintText { text = itemcs_qty.ToStringEx() + unit, Typeface = item.font, TypeName = bofModel.NewGetName(PrintLabel.Number.ToInt()), Wrap = true }); //数量
                                        // Each cell's TypeName ties it to a template entry:
                                        // org_prc, the GetPrice text, then real_amt plus the
                                        // surcharge. Only the name and quantity cells set Wrap
                                        // true.
                                        LstContext.Add(new NewPrintText { text = BizCommon.FormatPrice(itemg.org_prc ?? 0), Typeface = item.font, TypeName = bofModel.NewGetName(PrintLabel.Unit_Price2.ToInt()), Wrap = false });
                                        LstContext.Add(new NewPrintText { text = BizCommon.FormatPrice(Utils.ToDecimal(Price)), Typeface = item.font, TypeName = bofModel.NewGetName(PrintLabel.Original_Price.ToInt()), Wrap = false }); //折扣
                                        LstContext.Add(new NewPrintText { text = BizCommon.FormatPrice(Utils.ToDecimal(itemg.real_amt) + ptit_org_range * itemcs_qty), Typeface = item.font, TypeName = bofModel.NewGetName(PrintLabel.Discount.ToInt()), Wrap = false });
                                    }
                                    // With IsRemItem on, returned quantity gets its own row with
                                    // zero amounts. It is numbered when nothing remains, and
                                    // indented and unnumbered when some quantity is still ordered.
                                    if (itemg.ret_qty > 0 && PosConfig.PosInstance.PrintSetup.IsRemItem) //是否打印退菜
                                    {
                                        if (itemcs_qty == 0)
                                        {
                                            LstContext.Add(new NewPrintText { text = (i + 1) + " [退]" + names, Typeface = item.font, TypeName = bofModel.NewGetName(PrintLabel.Project.ToInt()), Wrap = true });
                                        }
                                        else
                                        {
                                            LstContext.Add(new NewPrintText { text = "  [退]" + names, Typeface = item.font, TypeName = bofModel.NewGetName(PrintLabel.Project.ToInt()), Wrap = true });
                                        }
                                        LstContext.Add(new NewPrintText { text = itemg.ret_qty.ToStringEx() + unit, Typeface = item.font, TypeName = bofModel.NewGetName(PrintLabel.Number.ToInt()), Wrap = true }); //数量
                                        LstContext.Add(new NewPrintText { text = BizCommon.FormatPrice(itemg.org_prc ?? 0), Typeface = item.font, TypeName = bofModel.NewGetName(PrintLabel.Unit_Price2.ToInt()), Wrap = false });
                                        LstContext.Add(new NewPrintText { text = BizCommon.FormatPrice(0), Typeface = item.font, TypeName = bofModel.NewGetName(PrintLabel.Original_Price.ToInt()), Wrap = false }); //折扣
                                        LstContext.Add(new NewPrintText { text = BizCommon.FormatPrice(0), Typeface = item.font, TypeName = bofModel.NewGetName(PrintLabel.Discount.ToInt()), Wrap = false });
                                    }
                                    // The single & evaluates both boolean sides without
                                    // short-circuiting. Sub-items in posDetails print only when
                                    // is_itemcs is not "0" and the Taste entry is printable.
                                    if (itemg.is_itemcs != "0" & tastePrint)
                                    {

                                        // Each sub-item adds its name and quantity cells, its
                                        // price cells, its share of the totals, and its own taste
                                        // rows.
                                        for (int j = 0; j < itemg.posDetails.Count; j++)
                                        {
                                            // A sub-item quantity is its per-unit cs_qty times
                                            // sub_qty when that is positive, otherwise times the
                                            // parent quantity. For example, cs_qty 2, sub_qty 0
                                            // and parent qty 3 give 6.
                                            var cs_qty = itemg.posDetails[j].cs_qty == null ? 0 : Utils.ToDecimal(itemg.posDetails[j].cs_qty);
                                            if (itemg.posDetails[j].sub_qty > 0)
                                                cs_qty = cs_qty * itemg.posDetails[j].sub_qty;
                                            else
                                                cs_qty = cs_qty * itemcs_qty;

                                            LstContext.Add(new NewPrintText { text = "   " + itemg.posDetails[j].child_name, Typeface = item.font, TypeName = bofModel.NewGetName(PrintLabel.Project.ToInt()), Wrap = true });
                                            LstContext.Add(new NewPrintText { text = Utils.ToStringEx(cs_qty), Typeface = item.font, TypeName = bofModel.NewGetName(PrintLabel.Number.ToInt()), Wrap = true });
                                            decimal org_range = itemg.posDetails[j].org_range == null ? 0 : itemg.posDetails[j].org_range.GetValueOrDefault();
                                            // With ShowcsPri and payitm on, the printed unit price
                                            // is replaced by sale_prc from LastingData.AllFood
                                            // when the child item is found. sale_prc.Value throws
                                            // when null. This grouped branch does not also require
                                            // is_itemcs to be "1".
                                            if (LocalConfig.ShowcsPri & payitm)
                                            {
                                                //项目售价打印实收价格
                                                MILELOR.Food.Model.bi_itemParam tempItemParam = MILELOR.Food.Model.LastingData.AllFood.Find(p => p.item_id == itemg.posDetails[j].child_id);
                                                if (tempItemParam != null)
                                                {
                                                    org_range = tempItemParam.sale_prc.Value;
                                                }
                                            }
                                            LstContext.Add(new NewPrintText { text = payitm ? BizCommon.FormatPrice(org_range) : "", Typeface = item.font, TypeName = bofModel.NewGetName(PrintLabel.Unit_Price2.ToInt()), Wrap = false });
                                            decimal add_range = itemg.posDetails[j].add_range == null ? 0 : itemg.posDetails[j].add_range.GetValueOrDefault();
                                            // The same catalog price also replaces add_range for
                                            // printing, whatever the recorded add_range was.
                                            if (LocalConfig.ShowcsPri & payitm)
                                            {
                                                //项目售价打印实收价格
                                                MILELOR.Food.Model.bi_itemParam tempItemParam = MILELOR.Food.Model.LastingData.AllFood.Find(p => p.item_id == itemg.posDetails[j].child_id);
                                                if (tempItemParam != null)
                                                {
                                                    add_range = tempItemParam.sale_prc.Value;
                                                }
                                            }
                                            LstContext.Add(new NewPrintText { text = payitm ? BizCommon.FormatPrice(add_range) : "", Typeface = item.font, TypeName = bofModel.NewGetName(PrintLabel.Original_Price.ToInt()), Wrap = false });
                                            decimal orgTotal = 0;
                                            // orgTotal uses the recorded add_range, not the
                                            // catalog override, times sub_qty or the parent
                                            // quantity. A null add_range makes the product null,
                                            // and so 0. For example, 1.5 × parent qty 2 gives 3.
                                            if (itemg.posDetails[j].sub_qty > 0)
                                            {
                                                orgTotal = (itemg.posDetails[j].add_range * itemg.posDetails[j].sub_qty) == null ? 0 : Utils.ToDecimal(itemg.posDetails[j].add_range * itemg.posDetails[j].sub_qty);
                                            }
                                            else
                                            {
                                                orgTotal = (itemg.posDetails[j].add_range * itemcs_qty) == null ? 0 : Utils.ToDecimal(itemg.posDetails[j].add_range * itemcs_qty);
                                            }
                                            LstContext.Add(new NewPrintText { text = payitm ? BizCommon.FormatPrice(orgTotal) : "", Typeface = item.font, TypeName = bofModel.NewGetName(PrintLabel.Discount.ToInt()), Wrap = false });
                                            // originaltotal uses the recorded org_range with the
                                            // same multiplier rule, while realtotal takes
                                            // orgTotal.
                                            if (itemg.posDetails[j].sub_qty > 0)
                                            {
                                                originaltotal += (itemg.posDetails[j].org_range * itemg.posDetails[j].sub_qty) == null ? 0 : Utils.ToDecimal(itemg.posDetails[j].org_range * itemg.posDetails[j].sub_qty);
                                            }
                                            else
                                            {
                                                originaltotal += (itemg.posDetails[j].org_range * itemcs_qty) == null ? 0 : Utils.ToDecimal(itemg.posDetails[j].org_range * itemcs_qty);
                                            }
                                            realtotal += orgTotal;

                                            // Sub-item tastes are matched by child_id, sheet_no
                                            // and child_sort, and scaled by the sub-item quantity.
                                            // Their surcharge comes back in mPayAmt.
                                            lstTaste = GetposTaste(posSale.posTastes,
                                            itemg.posDetails[j].child_id,
                                            itemg.posDetails[j].sheet_no,
                                            itemg.posDetails[j].child_sort,
                                            cs_qty,
                                             lstPnts,
                                            out mPayAmt);
                                            originaltotal += Utils.ToDecimal(mPayAmt);
                                            realtotal += Utils.ToDecimal(mPayAmt);
                                            mPayAmt = 0;
                                            for (int z = 0; z < lstTaste.Count; z++)
                                            {
                                                LstContext.Add(lstTaste[z]);
                                            }
                                        }
                                    }
                                    // Tastes on the main item are matched by item_id, sheet_no and
                                    // sheet_sort, and passed sub_qty rather than Actual_Qty.
                                    if (tastePrint)
                                    {
                                        //加菜口味
                                        lstTaste = GetposTaste(posSale.posTastes,
                                           itemg.item_id,
                                           itemg.sheet_no,
                                           itemg.sheet_sort,
                                           itemg.sub_qty,
                                            lstPnts,
                                           out mPayAmt);
                                        originaltotal += Utils.ToDecimal(mPayAmt);
                                        realtotal += Utils.ToDecimal(mPayAmt);
                                        mPayAmt = 0;
                                        for (int z = 0; z < lstTaste.Count; z++)
                                        {
                                            LstContext.Add(lstTaste[z]);
                                        }

                                    }
                                    // Only non-banquet rows advance the row number within the
                                    // group.
                                    i++;
                                }
                            }
                            // Group footer: a dashed rule, the subtotal count in the font of item
                            // (still the Project entry), and a spacer line.
                            LstContext.Add(new NewPrintText { text = "----------------------------------------------", Typeface = font, TypeName = string.Empty, Wrap = true });
                            LstContext.Add(new NewPrintText { text = BizCommon.FormatPrice(count), Typeface = item.font, TypeName = bofModel.NewGetName(PrintLabel.Discount.ToInt()), Wrap = true });
                            LstContext.Add(new NewPrintText { text = ".\n", Typeface = font, Wrap = true });
                        }
                    }
                    else
                    {
                        //order by xl_flag desc是为了将“宴席菜品”放至最上面
                        posSale.details = posSale.details.OrderByDescending(x => x.xl_flag).ToList();
                        // Row numbers print as i + 1 from the list position. Skipped lines still
                        // use up an index, so printed numbers can jump.
                        for (int i = 0; i < posSale.details.Count; i++)
                        {
                            var itemcs_qty = posSale.details[i].Actual_Qty();
                            // Lines with no remaining quantity are skipped unless IsRemItem is on,
                            // in which case their return rows print.
                            if (itemcs_qty <= 0 && !PosConfig.PosInstance.PrintSetup.IsRemItem)
                            {
                                continue;
                            }
                            if (posSale.details[i].spec_type == "40")
                            {
                                continue;
                            }
                            string unit = Utils.ToStringEx(posSale.details[i].item_size);
                            if (string.IsNullOrWhiteSpace(unit))
                            {
                                unit = Utils.ToStringEx(posSale.details[i].unit_no);
                            }
                            unit = string.IsNullOrWhiteSpace(unit) ? unit : "/" + unit;
                            item = lstPnts.Find(x => x.Name == bofModel.NewGetName(PrintLabel.Project.ToInt()));
                            // Same one-time combined banquet row as in the grouped branch. Here it
                            // goes before the first line that passes the skips.
                            if (hasBanquet)
                            {
                                LstContext.Add(new NewPrintText { text = (i + 1) + " 宴席菜品", Typeface = item.font, TypeName = bofModel.NewGetName(PrintLabel.Project.ToInt()), Wrap = true });
                                LstContext.Add(new NewPrintText { text = "1", Typeface = item.font, TypeName = bofModel.NewGetName(PrintLabel.Number.ToInt()), Wrap = true });
                                LstContext.Add(new NewPrintText { text = "0", Typeface = item.font, TypeName = bofModel.NewGetName(PrintLabel.Unit_Price2.ToInt()), Wrap = false });
                                LstContext.Add(new NewPrintText { text = BizCommon.FormatPrice(banquetTotal), Typeface = item.font, TypeName = bofModel.NewGetName(PrintLabel.Original_Price.ToInt()), Wrap = false });
                                hasBanquet = false;
                            }
                            if (posSale.details[i].xl_flag == "1")
                            {
                                item = lstPnts.Find(x => x.Name == bofModel.NewGetName(PrintLabel.Project.ToInt()));
                                var cjitemnames = posSale.details[i].item_name;
                                if (!String.IsNullOrEmpty(posSale.details[i].tmpitem_name))
                                {
                                    cjitemnames = posSale.details[i].tmpitem_name;
                                }
                                #region 配料太长，截取指定字段数
                                // Unlike the grouped branch, names here are measured with
                                // Print.GetSubString1 and cut with Print.GetSubString.
                                if (LocalConfig.IsCutItemName && !String.IsNullOrWhiteSpace(cjitemnames) && Print.GetSubString1(cjitemnames) > ItemCutNum)
                                {
                                    cjitemnames = Print.GetSubString(cjitemnames, ItemCutNum);
                                }
                                #endregion
                                LstContext.Add(new NewPrintText { text = (i + 1) + " " + cjitemnames, Typeface = item.font, TypeName = bofModel.NewGetName(PrintLabel.Project.ToInt()), Wrap = true });
                                LstContext.Add(new NewPrintText { text = posSale.details[i].Actual_Qty().ToStringEx() + unit, Typeface = item.font, TypeName = bofModel.NewGetName(PrintLabel.Number.ToInt()), Wrap = true });
                                LstContext.Add(new NewPrintText { text = "0", Typeface = item.font, TypeName = bofModel.NewGetName(PrintLabel.Unit_Price2.ToInt()), Wrap = false });
                                LstContext.Add(new NewPrintText { text = "0", Typeface = item.font, TypeName = bofModel.NewGetName(PrintLabel.Original_Price.ToInt()), Wrap = false });
                                LstContext.Add(new NewPrintText { text = "0", Typeface = item.font, TypeName = bofModel.NewGetName(PrintLabel.Discount.ToInt()), Wrap = false });
                                if (posSale.details[i].give_qty > 0)
                                {
                                    LstContext.Add(new NewPrintText { text = "   赠送:", Typeface = item.font, TypeName = bofModel.NewGetName(PrintLabel.Project.ToInt()), Wrap = true });
                                    LstContext.Add(new NewPrintText { text = posSale.details[i].give_qty.ToStringEx(), Typeface = item.font, TypeName = bofModel.NewGetName(PrintLabel.Number.ToInt()), Wrap = true });
                                    LstContext.Add(new NewPrintText { text = "0", Typeface = item.font, TypeName = bofModel.NewGetName(PrintLabel.Unit_Price2.ToInt()), Wrap = false });
                                    LstContext.Add(new NewPrintText { text = "0", Typeface = item.font, TypeName = bofModel.NewGetName(PrintLabel.Original_Price.ToInt()), Wrap = false });
                                    LstContext.Add(new NewPrintText { text = "0", Typeface = item.font, TypeName = bofModel.NewGetName(PrintLabel.Discount.ToInt()), Wrap = false });
                                }
                            }
                            else
                            {
                                decimal ptit_org_range = 0;
                                string Price = GetPrice(posSale,
                                    tastePrint,
                                    posSale.details[i],
                                    ref ptit_org_range);
                                realtotal += ptit_org_range * itemcs_qty;
                                originaltotal += ptit_org_range * itemcs_qty;
                                item = lstPnts.Find(x => x.Name == bofModel.NewGetName(PrintLabel.Project.ToInt()));
                                string names = posSale.details[i].give_flag == 1 ? "[赠]" + posSale.details[i].item_name : posSale.details[i].item_name;

                                #region 配料太长，截取指定字段数
                                // tmpitem_name is applied before the length check, so a
                                // replacement name is cut too. The grouped branch does it the
                                // other way round.
                                if (!String.IsNullOrEmpty(posSale.details[i].tmpitem_name))
                                {
                                    names = posSale.details[i].tmpitem_name;
                                }
                                if (LocalConfig.IsCutItemName && !String.IsNullOrWhiteSpace(names) && Print.GetSubString1(names) > ItemCutNum)
                                {
                                    names = Print.GetSubString(names, ItemCutNum);
                                }
                                #endregion
                                //备注：如果实退项目数量为0则不打印
                                if (itemcs_qty != 0 || !(posSale.details[i].ret_qty > 0 && PosConfig.PosInstance.PrintSetup.IsRemItem))
                                {
                                    LstContext.Add(new NewPrintText { text = (i + 1) + " " + names, Typeface = item.font, TypeName = bofModel.NewGetName(PrintLabel.Project.ToInt()), Wrap = true });
                                    LstContext.Add(new NewPrintText { text = itemcs_qty.ToStringEx() + unit, Typeface = item.font, TypeName = bofModel.NewGetName(PrintLabel.Number.ToInt()), Wrap = true }); //数量
                                    LstContext.Add(new NewPrintText { text = BizCommon.FormatPrice(posSale.details[i].org_prc ?? 0), Typeface = item.font, TypeName = bofModel.NewGetName(PrintLabel.Unit_Price2.ToInt()), Wrap = false });
                                    LstContext.Add(new NewPrintText { text = BizCommon.FormatPrice(Utils.ToDecimal(Price)), Typeface = item.font, TypeName = bofModel.NewGetName(PrintLabel.Original_Price.ToInt()), Wrap = false }); //折扣
                                    LstContext.Add(new NewPrintText { text = BizCommon.FormatPrice(Utils.ToDecimal(posSale.details[i].real_amt) + ptit_org_range * itemcs_qty), Typeface = item.font, TypeName = bofModel.NewGetName(PrintLabel.Discount.ToInt()), Wrap = false });
                                }
                                if (posSale.details[i].ret_qty > 0 && PosConfig.PosInstance.PrintSetup.IsRemItem) //是否打印退菜
                                {
                                    if (itemcs_qty == 0)
                                    {
                                        LstContext.Add(new NewPrintText { text = (i + 1) + " [退]" + names, Typeface = item.font, TypeName = bofModel.NewGetName(PrintLabel.Project.ToInt()), Wrap = true });
                                    }
                                    else
                                    {
                                        LstContext.Add(new NewPrintText { text = "  [退]" + names, Typeface = item.font, TypeName = bofModel.NewGetName(PrintLabel.Project.ToInt()), Wrap = true });
                                    }
                                    LstContext.Add(new NewPrintText { text = posSale.details[i].ret_qty.ToStringEx() + unit, Typeface = item.font, TypeName = bofModel.NewGetName(PrintLabel.Number.ToInt()), Wrap = true }); //数量
                                    LstContext.Add(new NewPrintText { text = BizCommon.FormatPrice(posSale.details[i].org_prc ?? 0), Typeface = item.font, TypeName = bofModel.NewGetName(PrintLabel.Unit_Price2.ToInt()), Wrap = false });
                                    LstContext.Add(new NewPrintText { text = BizCommon.FormatPrice(0), Typeface = item.font, TypeName = bofModel.NewGetName(PrintLabel.Original_Price.ToInt()), Wrap = false }); //折扣
                                    LstContext.Add(new NewPrintText { text = BizCommon.FormatPrice(0), Typeface = item.font, TypeName = bofModel.NewGetName(PrintLabel.Discount.ToInt()), Wrap = false });
                                }
                                // Sub-item rows follow the same quantity, price and total rules as
                                // in the grouped branch. The price override conditions differ
                                // below.
                                if (posSale.details[i].is_itemcs != "0" & tastePrint)
                                {
                                    for (int j = 0; j < posSale.details[i].posDetails.Count; j++)
                                    {
                                        var cs_qty = posSale.details[i].posDetails[j].cs_qty == null ? 0 : Utils.ToDecimal(posSale.details[i].posDetails[j].cs_qty);
                                        if (posSale.details[i].posDetails[j].sub_qty > 0)
                                            cs_qty = cs_qty * posSale.details[i].posDetails[j].sub_qty;
                                        else
                                            cs_qty = cs_qty * itemcs_qty;

                                        LstContext.Add(new NewPrintText { text = "   " + posSale.details[i].posDetails[j].child_name, Typeface = item.font, TypeName = bofModel.NewGetName(PrintLabel.Project.ToInt()), Wrap = true });
                                        LstContext.Add(new NewPrintText { text = Utils.ToStringEx(cs_qty), Typeface = item.font, TypeName = bofModel.NewGetName(PrintLabel.Number.ToInt()), Wrap = true });
                                        decimal org_range = posSale.details[i].posDetails[j].org_range == null ? 0 : posSale.details[i].posDetails[j].org_range.GetValueOrDefault();
                                        // Here the catalog price override also requires is_itemcs
                                        // to be "1".
                                        if ((LocalConfig.ShowcsPri && posSale.details[i].is_itemcs == "1") & payitm)
                                        {
                                            //项目售价打印实收价格
                                            MILELOR.Food.Model.bi_itemParam tempItemParam = MILELOR.Food.Model.LastingData.AllFood.Find(p => p.item_id == posSale.details[i].posDetails[j].child_id);
                                            if (tempItemParam != null)
                                            {
                                                org_range = tempItemParam.sale_prc.Value;
                                            }
                                        }

                                        LstContext.Add(new NewPrintText { text = payitm ? BizCommon.FormatPrice(org_range) : "", Typeface = item.font, TypeName = bofModel.NewGetName(PrintLabel.Unit_Price2.ToInt()), Wrap = false });

                                        decimal add_range = posSale.details[i].posDetails[j].add_range == null ? 0 : posSale.details[i].posDetails[j].add_range.GetValueOrDefault();
                                        // add_range is replaced by the catalog price only when its
                                        // recorded value is 0, so a nonzero recorded add_range is
                                        // kept.
                                        if ((LocalConfig.ShowcsPri && posSale.details[i].is_itemcs == "1") & payitm && add_range == 0)
                                        {
                                            //项目售价打印实收价格
                                            MILELOR.Food.Model.bi_itemParam tempItemParam = MILELOR.Food.Model.LastingData.AllFood.Find(p => p.item_id == posSale.details[i].posDetails[j].child_id);
                                            if (tempItemParam != null)
                                            {
                                                add_range = tempItemParam.sale_prc.Value;
                                            }
                                        }

                                        LstContext.Add(new NewPrintText { text = payitm ? BizCommon.FormatPrice(add_range) : "", Typeface = item.font, TypeName = bofModel.NewGetName(PrintLabel.Original_Price.ToInt()), Wrap = false });

                                        // orgTotal still comes from the record's add_range, so a
                                        // printed override does not change realtotal.
                                        decimal orgTotal = 0;
                                        if (posSale.details[i].posDetails[j].sub_qty > 0)
                                        {
                                            orgTotal = (posSale.details[i].posDetails[j].add_range * posSale.details[i].posDetails[j].sub_qty) == null ? 0 : Utils.ToDecimal(posSale.details[i].posDetails[j].add_range * posSale.details[i].posDetails[j].sub_qty);
                                        }
                                        else
                                        {
                                            orgTotal = (posSale.details[i].posDetails[j].add_range * itemcs_qty) == null ? 0 : Utils.ToDecimal(posSale.details[i].posDetails[j].add_range * itemcs_qty);
                                        }
                                        LstContext.Add(new NewPrintText { text = payitm ? BizCommon.FormatPrice(orgTotal) : "", Typeface = item.font, TypeName = bofModel.NewGetName(PrintLabel.Discount.ToInt()), Wrap = false });
                                        if (posSale.details[i].posDetails[j].sub_qty > 0)
                                        {
                                            originaltotal += (posSale.details[i].posDetails[j].org_range * posSale.details[i].posDetails[j].sub_qty) == null ? 0 : Utils.ToDecimal(posSale.details[i].posDetails[j].org_range * posSale.details[i].posDetails[j].sub_qty);
                                        }
                                        else
                                        {
                                            originaltotal += (posSale.details[i].posDetails[j].org_range * itemcs_qty) == null ? 0 : Utils.ToDecimal(posSale.details[i].posDetails[j].org_range * itemcs_qty);
                                        }
                                        realtotal += orgTotal;

                                        // Sub-item taste rows are appended right after that
                                        // sub-item's cells.
                                        List<NewPrintText> lstTaste1 =
                                      GetposTaste(posSale.posTastes,
                                     posSale.details[i].posDetails[j].child_id,
                                     posSale.details[i].posDetails[j].sheet_no,
                                     posSale.details[i].posDetails[j].child_sort,
                                     cs_qty,
                                      lstPnts,
                                     out mPayAmt);
                                        originaltotal += Utils.ToDecimal(mPayAmt);
                                        realtotal += Utils.ToDecimal(mPayAmt);
                                        mPayAmt = 0;
                                        for (int z = 0; z < lstTaste1.Count; z++)
                                        {
                                            LstContext.Add(lstTaste1[z]);
                                        }
                                    }
                                }
                                // Main-item taste rows come after all of its sub-items.
                                if (tastePrint)
                                {
                                    //加菜口味
                                    List<NewPrintText> lstTaste =
                                   GetposTaste(posSale.posTastes,
                                   posSale.details[i].item_id,
                                   posSale.details[i].sheet_no,
                                   posSale.details[i].sheet_sort,
                                   posSale.details[i].sub_qty,
                                   lstPnts,
                                   out mPayAmt);
                                    originaltotal += Utils.ToDecimal(mPayAmt);
                                    realtotal += Utils.ToDecimal(mPayAmt);
                                    mPayAmt = 0;
                                    for (int z = 0; z < lstTaste.Count; z++)
                                    {
                                        LstContext.Add(lstTaste[z]);
                                    }
                                }
                            }
                        }
                    }
                    #region 影视模式
                    // Spec type "40" lines print after the main list in both modes, numbered by
                    // their own index. In place of prices they show the vip_integral deducted.
                    List<pos_detail> VideoDetails = posSale.details.FindAll(p => p.spec_type == "40");
                    for (int i = 0; i < VideoDetails.Count; i++)
                    {
                        decimal itemcs_qty = VideoDetails[i].Actual_Qty();
                        // Same skip rule as the flat list: nothing remaining and IsRemItem off.
                        if (itemcs_qty <= 0 && !PosConfig.PosInstance.PrintSetup.IsRemItem)
                        {
                            continue;
                        }
                        string unit = Utils.ToStringEx(VideoDetails[i].item_size);
                        if (string.IsNullOrWhiteSpace(unit))
                        {
                            unit = Utils.ToStringEx(VideoDetails[i].unit_no);
                        }
                        unit = string.IsNullOrWhiteSpace(unit) ? unit : "/" + unit;
                        item = lstPnts.Find(x => x.Name == bofModel.NewGetName(PrintLabel.Project.ToInt()));
                        
                        string names = VideoDetails[i].item_name;
                        if (!String.IsNullOrEmpty(VideoDetails[i].tmpitem_name))
                        {
                            names = VideoDetails[i].tmpitem_name;
                        }
                        LstContext.Add(new NewPrintText { text = (i + 1) + " " + names, Typeface = item.font, TypeName = bofModel.NewGetName(PrintLabel.Project.ToInt()), Wrap = true });
                        LstContext.Add(new NewPrintText { text = itemcs_qty.ToStringEx() + unit, Typeface = item.font, TypeName = bofModel.NewGetName(PrintLabel.Number.ToInt()), Wrap = true }); //数量
                        LstContext.Add(new NewPrintText { text = "扣减积分：" + VideoDetails[i].vip_integral, Typeface = item.font, TypeName = bofModel.NewGetName(PrintLabel.Unit_Price2.ToInt()), Wrap = false });
                        if (VideoDetails[i].is_itemcs != "0" & tastePrint)
                        {
                            for (int j = 0; j < VideoDetails[i].posDetails.Count; j++)
                            {
                                var cs_qty = VideoDetails[i].posDetails[j].cs_qty == null ? 0 : Utils.ToDecimal(VideoDetails[i].posDetails[j].cs_qty);

                                // Here the sub-item quantity is always cs_qty times the parent
                                // quantity. sub_qty is not consulted.
                                cs_qty = cs_qty * itemcs_qty;
                                LstContext.Add(new NewPrintText { text = "   " + VideoDetails[i].posDetails[j].child_name, Typeface = item.font, TypeName = bofModel.NewGetName(PrintLabel.Project.ToInt()), Wrap = true });
                                LstContext.Add(new NewPrintText { text = Utils.ToStringEx(cs_qty), Typeface = item.font, TypeName = bofModel.NewGetName(PrintLabel.Number.ToInt()), Wrap = true });

                                // These amounts only feed the totals. No price cells print for
                                // these sub-items.
                                decimal orgTotal = (VideoDetails[i].posDetails[j].add_range * itemcs_qty) == null ? 0 : Utils.ToDecimal(VideoDetails[i].posDetails[j].add_range * itemcs_qty);
                                decimal orgTotalprice = (VideoDetails[i].posDetails[j].org_range * itemcs_qty) == null ? 0 : Utils.ToDecimal(VideoDetails[i].posDetails[j].org_range * itemcs_qty);
                                originaltotal += orgTotalprice;
                                realtotal += orgTotal;

                                List<NewPrintText> lstTaste =
                                    GetposTaste(posSale.posTastes,
                                    VideoDetails[i].posDetails[j].child_id,
                                    VideoDetails[i].posDetails[j].sheet_no,
                                    VideoDetails[i].posDetails[j].child_sort,
                                    cs_qty,
                                    lstPnts,
                                    out mPayAmt);
                                originaltotal += Utils.ToDecimal(mPayAmt);
                                realtotal += Utils.ToDecimal(mPayAmt);
                                mPayAmt = 0;
                                for (int z = 0; z < lstTaste.Count; z++)
                                {
                                    LstContext.Add(lstTaste[z]);
                                }
                            }
                        }
                        if (tastePrint)
                        {
                            List<NewPrintText> lstTaste =
                                GetposTaste(posSale.posTastes,
                                VideoDetails[i].item_id,
                                VideoDetails[i].sheet_no,
                                VideoDetails[i].sheet_sort,
                                VideoDetails[i].sub_qty,
                                lstPnts,
                                out mPayAmt);
                            originaltotal += Utils.ToDecimal(mPayAmt);
                            realtotal += Utils.ToDecimal(mPayAmt);
                            mPayAmt = 0;
                            for (int z = 0; z < lstTaste.Count; z++)
                            {
                                LstContext.Add(lstTaste[z]);
                            }
                        }
                    }
                    #endregion 影视模式
                    // Closing separator before the desk fee and summary lines.
                    LstContext.Add(new NewPrintText { text = "==============================================", Typeface = font, TypeName = string.Empty, Wrap = true });



                    // Each desk fee line appears only when saleDesk exists and its own amount is
                    // above 0. The test reads saleDesk, while the printed value comes from
                    // pos_printdeta.
                    if (posSale.saleDesk != null)
                    {
                        if (Utils.ToIntEx(posSale.saleDesk.man_nums) > 0)
                        {
                            item = lstPnts.Find(x => x.Name == bofModel.NewGetName(PrintLabel.Man_Nums.ToInt()));
                            // string.Format puts the value after "PrintName:" and ends the text
                            // with a newline.
                            LstContext.Add(new NewPrintText { text = string.Format(item.PrintName + ":{0}\n", Utils.ToIntEx(pos_printdeta.man_nums)), Typeface = item.font, TypeName = bofModel.NewGetName(PrintLabel.Man_Nums.ToInt()), Wrap = true });
                        }
                        if (Utils.ToDecimal(posSale.saleDesk.service_amt) > 0)
                        {
                            item = lstPnts.Find(x => x.Name == bofModel.NewGetName(PrintLabel.Service_Fee.ToInt()));
                            LstContext.Add(new NewPrintText { text = string.Format(item.PrintName + ":{0}\n", BizCommon.FormatPrice(Utils.ToDecimal(pos_printdeta.service_amt))), Typeface = item.font, TypeName = bofModel.NewGetName(PrintLabel.Service_Fee.ToInt()), Wrap = true });
                        }
                        if (Utils.ToDecimal(posSale.saleDesk.cover_amt) > 0)
                        {
                            item = lstPnts.Find(x => x.Name == bofModel.NewGetName(PrintLabel.Seat_Fee.ToInt()));
                            LstContext.Add(new NewPrintText { text = string.Format(item.PrintName + ":{0}\n", BizCommon.FormatPrice(Utils.ToDecimal(pos_printdeta.cover_amt))), Typeface = item.font, TypeName = bofModel.NewGetName(PrintLabel.Seat_Fee.ToInt()), Wrap = true });
                        }
                        if (Utils.ToDecimal(posSale.saleDesk.mincons_amt) > 0)
                        {
                            item = lstPnts.Find(x => x.Name == bofModel.NewGetName(PrintLabel.Lowest_Consume.ToInt()));
                            LstContext.Add(new NewPrintText { text = string.Format(item.PrintName + ":{0}\n", BizCommon.FormatPrice(Utils.ToDecimal(pos_printdeta.mincons_amt))), Typeface = item.font, TypeName = bofModel.NewGetName(PrintLabel.Lowest_Consume.ToInt()), Wrap = true });
                        }
                        if (Utils.ToDecimal(posSale.saleDesk.overmoney_amt) > 0)
                        {
                            // The overtime entry is optional in the template. It is added under
                            // the Seat_Fee TypeName.
                            item = lstPnts.Find(x => x.Name == bofModel.NewGetName(PrintLabel.Overtime.ToInt()));
                            if (item != null)
                            {
                                LstContext.Add(new NewPrintText { text = string.Format(item.PrintName + ":{0}\n", BizCommon.FormatPrice(Utils.ToDecimal(pos_printdeta.overmoney_amt))), Typeface = item.font, TypeName = bofModel.NewGetName(PrintLabel.Seat_Fee.ToInt()), Wrap = true });
                            }
                        }
                    }

                    // Original amount and discount lines come from pos_printdeta aggregates. A
                    // null value prints as 0 through ?? 0.
                    item = lstPnts.Find(x => x.Name == bofModel.NewGetName(PrintLabel.Original.ToInt()));
                    LstContext.Add(new NewPrintText { text = item.PrintName + ":" + BizCommon.FormatPrice(pos_printdeta.orgCount_amt ?? 0), Typeface = item.font, TypeName = bofModel.NewGetName(PrintLabel.Original.ToInt()), Wrap = true });
                    item = lstPnts.Find(x => x.Name == bofModel.NewGetName(PrintLabel.Discount1.ToInt()));
                    LstContext.Add(new NewPrintText { text = item.PrintName + ":" + BizCommon.FormatPrice(pos_printdeta.yhCount_amt ?? 0), Typeface = item.font, TypeName = bofModel.NewGetName(PrintLabel.Discount1.ToInt()), Wrap = true });
                    // Convert.ToDecimal treats null as 0, so the gift line appears only for a
                    // positive amount. It reuses the Discount1 entry's font and TypeName.
                    if (Convert.ToDecimal(pos_printdeta.zsCount_amt) > 0)
                    {
                        LstContext.Add(new NewPrintText { text = "赠送金额:" + BizCommon.FormatPrice(pos_printdeta.zsCount_amt ?? 0), Typeface = item.font, TypeName = bofModel.NewGetName(PrintLabel.Discount1.ToInt()), Wrap = true });
                    }
                    // The whole-order discount line needs a positive WholeDisCount and an optional
                    // Total_Discount entry.
                    if (!string.IsNullOrWhiteSpace(Convert.ToString(pos_printdeta.WholeDisCount)) && pos_printdeta.WholeDisCount > 0)
                    {
                        item = lstPnts.Find(x => x.Name == bofModel.NewGetName(PrintLabel.Total_Discount.ToInt()));
                        if (item != null)
                        {
                            string netamt = string.Format("{0:0.##}", (pos_printdeta.WholeDisCount * IntPaterSix));//百分之
                            LstContext.Add(new NewPrintText { text = item.PrintName + ":" + netamt + "折", Typeface = item.font, TypeName = bofModel.NewGetName(PrintLabel.Total_Discount.ToInt()), Wrap = true });
                        }
                    }
                    // Settled bills take master.pay_amt. Pre-bills with a desk first sum the fees
                    // and realtotal, adding the minimum charge only when it is positive. For every
                    // pre-bill the value is then replaced by DecimalDigits(master.real_amt).
                    string netamt1 = "0";
                    if (Find)
                    {
                        netamt1 = Utils.ToDecimal(posSale.master.pay_amt).ToString("0.00");
                    }
                    else if (posSale.saleDesk != null)
                    {
                        if (Utils.ToDecimal(posSale.saleDesk.mincons_amt) > 0)
                        {
                            decimal amt2 = Utils.ToDecimal(posSale.saleDesk.service_amt) +
                                Utils.ToDecimal(posSale.saleDesk.cover_amt) +
                                Utils.ToDecimal(posSale.saleDesk.mincons_amt) + realtotal;
                            netamt1 = amt2.ToString("0.00");
                        }
                        else
                        {
                            decimal amt2 = Utils.ToDecimal(posSale.saleDesk.service_amt) +
                                Utils.ToDecimal(posSale.saleDesk.cover_amt) +
                                realtotal;
                            netamt1 = amt2.ToString("0.00");
                        }
                    }
                    if (!Find)
                    {
                        netamt1 = DecimalDigits(posSale.master.real_amt);
                    }
                    // The Cost entry supplies the font for both the deposit line and the payable
                    // line.
                    item = lstPnts.Find(x => x.Name == bofModel.NewGetName(PrintLabel.Cost.ToInt()));
                    if (DepositAmt != 0)
                    {
                        //押金
                        LstContext.Add(new NewPrintText { text = "押金金额:" + BizCommon.FormatPrice(DepositAmt), Typeface = item.font, TypeName = bofModel.NewGetName(PrintLabel.Cost.ToInt()), Wrap = true });
                    }
                    // Payable prints as ysCount_amt plus the deposit. For example, 100 and 50 give
                    // 150.00.
                    LstContext.Add(new NewPrintText { text = item.PrintName + ":" + BizCommon.FormatPrice((pos_printdeta.ysCount_amt ?? 0) + DepositAmt), Typeface = item.font, TypeName = bofModel.NewGetName(PrintLabel.Cost.ToInt()), Wrap = true });

                    // Payment, member, billing user, footer and phone lines appear only on settled
                    // bills.
                    if (Find)
                    {
                        LstContext.Add(new NewPrintText { text = "==============================================", Typeface = font, TypeName = string.Empty, Wrap = true });
                        item = lstPnts.Find(x => x.Name == bofModel.NewGetName(PrintLabel.Pay_Method.ToInt()));
                        LstContext.Add(new NewPrintText { text = item.PrintName + ":" + pos_printdeta.pay_way, Typeface = item.font, TypeName = bofModel.NewGetName(PrintLabel.Pay_Method.ToInt()), Wrap = true });
                        item = lstPnts.Find(x => x.Name == bofModel.NewGetName(PrintLabel.Change.ToInt()));
                        // Math.Abs means a negative change amount prints as positive. For example,
                        // -5 prints as 5.00.
                        LstContext.Add(new NewPrintText { text = item.PrintName + ":" + BizCommon.FormatPrice(Math.Abs(Convert.ToDecimal(pos_printdeta.zl_amt))), Typeface = item.font, TypeName = bofModel.NewGetName(PrintLabel.Change.ToInt()), Wrap = true });
                        item = lstPnts.Find(x => x.Name == bofModel.NewGetName(PrintLabel.Paid_Amount.ToInt()));
                        LstContext.Add(new NewPrintText { text = item.PrintName + ":" + BizCommon.FormatPrice(pos_printdeta.pay_amt ?? 0), Typeface = item.font, TypeName = bofModel.NewGetName(PrintLabel.Paid_Amount.ToInt()), Wrap = true });

                        // These are payments with pay_way "103" whose card differs from the sale's
                        // member number. Each distinct card is looked up through BizVipInfo, and
                        // every match prints its name and a balance of spare_amt plus
                        // totalgive_amt.
                        List<pos_pay> posJFPays = posSale.posPays.FindAll(x => x.card_no != posSale.master.vip_no && x.pay_way == "103");
                        if (posJFPays != null && posJFPays.Count > 0)
                        {
                            IEnumerable<string> dist = posJFPays.Select(p => p.card_no).Distinct();
                            foreach (var distnext in dist)
                            {
                                BizVipInfo bizVipJF = new BizVipInfo();
                                vip_infoParam paramJF = new vip_infoParam();
                                paramJF.querType = "query";
                                paramJF.querValue = distnext;
                                List<vip_infoParam> lstVipJF = bizVipJF.Select(paramJF).LstResult;
                                if (lstVipJF != null && lstVipJF.Count > 0)
                                {
                                    foreach (vip_infoParam itemVip in lstVipJF)
                                    {
                                        item = lstPnts.Find(x => x.Name == bofModel.NewGetName(PrintLabel.Member_Name.ToInt()));
                                        // These lines use the Member_Name entry's font but an
                                        // empty TypeName, so they are not tied to any entry.
                                        LstContext.Add(new NewPrintText { text = "会员名字:" + itemVip.vip_name, Typeface = item.font, TypeName = "", Wrap = true });
                                        decimal totalamount = Convert.ToDecimal(itemVip.spare_amt) + Convert.ToDecimal(itemVip.totalgive_amt);
                                        // An empty string from ToStringEx prints "0". Otherwise
                                        // the balance is formatted to two decimals.
                                        LstContext.Add(new NewPrintText { text = "会员余额:" + (Utils.ToStringEx(totalamount) == "" ? "0" : (Utils.ToStrForMat(totalamount, "0.00"))), Typeface = item.font, TypeName = "", Wrap = true });
                                    }
                                }
                            }
                        }
                        // A member number without ':' is looked up locally. One that contains ':'
                        // and starts with the specific prefix is handled by the external lookup.
                        // Any other value prints no member lines.
                        if (!string.IsNullOrEmpty(posSale.master.vip_no))
                        {
                            if (posSale.master.vip_no.IndexOf(':') == -1)
                            {
                                BizVipInfo bizVip = new BizVipInfo();
                                vip_infoParam param = new vip_infoParam();
                                param.querType = "query";
                                param.querValue = posSale.master.vip_no;
                                List<vip_infoParam> lstVip = bizVip.Select(param).LstResult;
                                // The lookup must return exactly one member, but the printed
                                // values come from pos_printdeta, not from lstVip.
                                if (lstVip != null && lstVip.Count == 1)
                                {
                                    item = lstPnts.Find(x => x.Name == bofModel.NewGetName(PrintLabel.Member_Name.ToInt()));
                                    LstContext.Add(new NewPrintText { text = item.PrintName + ":" + pos_printdeta.vip_no, Typeface = item.font, TypeName = bofModel.NewGetName(PrintLabel.Member_Name.ToInt()), Wrap = true });
                                    item = lstPnts.Find(x => x.Name == bofModel.NewGetName(PrintLabel.Member_Name1.ToInt()));
                                    if (item != null)
                                    {
                                        LstContext.Add(new NewPrintText { text = item.PrintName + ":" + pos_printdeta.vip_name, Typeface = item.font, TypeName = bofModel.NewGetName(PrintLabel.Member_Name1.ToInt()), Wrap = true });
                                    }
                                    item = lstPnts.Find(x => x.Name == bofModel.NewGetName(PrintLabel.Member_Address.ToInt()));
                                    LstContext.Add(new NewPrintText { text = item.PrintName + ":" + pos_printdeta.vip_addr, Typeface = item.font, TypeName = bofModel.NewGetName(PrintLabel.Member_Address.ToInt()), Wrap = true });

                                    #region 积分相关
                                    item = lstPnts.Find(x => x.Name == bofModel.NewGetName(PrintLabel.Accrued_Integral.ToInt()));
                                    LstContext.Add(new NewPrintText { text = item.PrintName + ":" + pos_printdeta.vipAddIntegral, Typeface = item.font, TypeName = bofModel.NewGetName(PrintLabel.Accrued_Integral.ToInt()), Wrap = true });
                                    item = lstPnts.Find(x => x.Name == bofModel.NewGetName(PrintLabel.Deduction_Integral.ToInt()));
                                    LstContext.Add(new NewPrintText { text = item.PrintName + ":" + pos_printdeta.vipReduceIntegral, Typeface = item.font, TypeName = bofModel.NewGetName(PrintLabel.Deduction_Integral.ToInt()), Wrap = true });
                                    item = lstPnts.Find(x => x.Name == bofModel.NewGetName(PrintLabel.Balance_Integral.ToInt()));
                                    LstContext.Add(new NewPrintText { text = item.PrintName + ":" + pos_printdeta.vip_totamt, Typeface = item.font, TypeName = bofModel.NewGetName(PrintLabel.Balance_Integral.ToInt()), Wrap = true });
                                    item = lstPnts.Find(x => x.Name == bofModel.NewGetName(PrintLabel.Usable_Integral.ToInt()));
                                    LstContext.Add(new NewPrintText { text = item.PrintName + ":" + pos_printdeta.vip_integral, Typeface = item.font, TypeName = bofModel.NewGetName(PrintLabel.Usable_Integral.ToInt()), Wrap = true });
                                    //余额
                                    item = lstPnts.Find(x => x.Name == bofModel.NewGetName(PrintLabel.Balance.ToInt()));
                                    LstContext.Add(new NewPrintText { text = item.PrintName + ":" + Convert.ToDecimal(pos_printdeta.spare_amt).ToString("0.00"), Typeface = item.font, TypeName = bofModel.NewGetName(PrintLabel.Balance.ToInt()), Wrap = true });
                                    #endregion
                                }
                            }
                            else if (posSale.master.vip_no.StartsWith("智鼎"))
                            {
                                // Failures in the external member lookup are logged and skipped,
                                // so the rest of the receipt still prints.
                                try
                                {
                                    //智鼎会员查询
                                    string VipNo = posSale.master.vip_no.Split(':').LastOrDefault();
                                    ZDVipInfo vipguestbookinfo = ZDUnitiy.GetVipInfoForVipNo(VipNo);
                                    if (vipguestbookinfo != null)
                                    {
                                        item = lstPnts.Find(x => x.Name == bofModel.NewGetName(PrintLabel.Member_Name.ToInt()));
                                        LstContext.Add(new NewPrintText { text = item.PrintName + ":" + VipNo, Typeface = item.font, TypeName = bofModel.NewGetName(PrintLabel.Member_Name.ToInt()), Wrap = true });
                                        item = lstPnts.Find(x => x.Name == bofModel.NewGetName(PrintLabel.Member_Name1.ToInt()));
                                        if (item != null)
                                        {
                                            LstContext.Add(new NewPrintText { text = item.PrintName + ":" + vipguestbookinfo.vip_name, Typeface = item.font, TypeName = bofModel.NewGetName(PrintLabel.Member_Name1.ToInt()), Wrap = true });
                                        }
                                        decimal pointamount = 0;
                                        #region 积分相关
                                        // With points enabled, accrued points are the sum of
                                        // absolute vip_integral over non-"40" lines. For example,
                                        // -10 and 5 give 15.
                                        if (vipguestbookinfo.is_integral == "1")//开启积分
                                        {
                                            foreach (var DetialsVipInfo in posSale.details)
                                            {
                                                if (DetialsVipInfo.spec_type != "40")
                                                    pointamount += Math.Abs(Utils.ToDecimal(DetialsVipInfo.vip_integral));
                                            }
                                            item = lstPnts.Find(x => x.Name == bofModel.NewGetName(PrintLabel.Accrued_Integral.ToInt()));
                                            LstContext.Add(new NewPrintText { text = item.PrintName + ":" + pointamount, Typeface = item.font, TypeName = bofModel.NewGetName(PrintLabel.Accrued_Integral.ToInt()), Wrap = true });
                                        }
                                        #endregion
                                        try
                                        {
                                            // Point balance is read from Column1 of the first
                                            // BaseData. It has its own try, so a failure here
                                            // still lets the cash balance line print.
                                            BizResult br = ZDUnitiy.GetVipConstAmt(VipNo, "");
                                            if (br.bResult)
                                            {
                                                List<BaseData> lstModel = br.oResult as List<BaseData>;
                                                if (lstModel?.Count > 0)
                                                {
                                                    item = lstPnts.Find(x => x.Name == bofModel.NewGetName(PrintLabel.Balance_Integral.ToInt()));
                                                    LstContext.Add(new NewPrintText { text = item.PrintName + ":" + Utils.ToStringAmtEx(lstModel.FirstOrDefault().Column1), Typeface = item.font, TypeName = bofModel.NewGetName(PrintLabel.Balance_Integral.ToInt()), Wrap = true });
                                                }
                                            }
                                        }
                                        catch (Exception er)
                                        {
                                            Log.WriteLog(GetType(), er);
                                        }
                                        //余额
                                        item = lstPnts.Find(x => x.Name == bofModel.NewGetName(PrintLabel.Balance.ToInt()));
                                        LstContext.Add(new NewPrintText { text = item.PrintName + ":" + Utils.ToDecimal(vipguestbookinfo.spare_cash).ToString("0.00"), Typeface = item.font, TypeName = bofModel.NewGetName(PrintLabel.Balance.ToInt()), Wrap = true });
                                    }
                                }
                                catch (Exception er)
                                {
                                    Log.WriteLog(GetType(), er);
                                }
                            }
                        }
                        // The billing user line closes the member section, before the footers.
                        item = lstPnts.Find(x => x.Name == bofModel.NewGetName(PrintLabel.Billing_Users.ToInt()));
                        LstContext.Add(new NewPrintText { text = item.PrintName + ":" + pos_printdeta.checkoutPerson, Typeface = item.font, TypeName = bofModel.NewGetName(PrintLabel.Billing_Users.ToInt()), Wrap = true });

                        // The six footer texts each print only when non-empty, with X = -1 when
                        // IsPurBottomCenter is on. They use IsNullOrEmpty where the header uses
                        // IsNullOrWhiteSpace, so whitespace-only footers still print.
                        item = lstPnts.Find(x => x.Name == bofModel.NewGetName(PrintLabel.Foot_Can_Continue1.ToInt()));
                        string ffootKou1 = pos_printdeta.cbx1;
                        if (!string.IsNullOrEmpty(ffootKou1))
                        {
                            if (IsPurBottomCenter)
                            {
                                LstContext.Add(new NewPrintText { text = ffootKou1, Typeface = item.font, TypeName = bofModel.NewGetName(PrintLabel.Foot_Can_Continue1.ToInt()), X = -1, Wrap = true });
                            }
                            else
                            {
                                LstContext.Add(new NewPrintText { text = ffootKou1, Typeface = item.font, TypeName = bofModel.NewGetName(PrintLabel.Foot_Can_Continue1.ToInt()), Wrap = true });
                            }
                        }

                        item = lstPnts.Find(x => x.Name == bofModel.NewGetName(PrintLabel.Foot_Can_Continue2.ToInt()));
                        string ffootKou2 = pos_printdeta.cbx2;
                        if (!string.IsNullOrEmpty(ffootKou2))
                        {
                            if (IsPurBottomCenter)
                            {
                                LstContext.Add(new NewPrintText { text = ffootKou2, Typeface = item.font, TypeName = bofModel.NewGetName(PrintLabel.Foot_Can_Continue2.ToInt()), X = -1, Wrap = true });
                            }
                            else
                            {
                                LstContext.Add(new NewPrintText { text = ffootKou2, Typeface = item.font, TypeName = bofModel.NewGetName(PrintLabel.Foot_Can_Continue2.ToInt()), Wrap = true });
                            }
                        }

                        item = lstPnts.Find(x => x.Name == bofModel.NewGetName(PrintLabel.Foot_Can_Continue3.ToInt()));
                        string ffootKou3 = pos_printdeta.cbx3;
                        if (!string.IsNullOrEmpty(ffootKou3))
                        {
                            if (IsPurBottomCenter)
                            {
                                LstContext.Add(new NewPrintText { text = ffootKou3, Typeface = item.font, X = -1, TypeName = bofModel.NewGetName(PrintLabel.Foot_Can_Continue3.ToInt()), Wrap = true });
                            }
                            else
                            {
                                LstContext.Add(new NewPrintText { text = ffootKou3, Typeface = item.font, TypeName = bofModel.NewGetName(PrintLabel.Foot_Can_Continue3.ToInt()), Wrap = true });
                            }
                        }

                        item = lstPnts.Find(x => x.Name == bofModel.NewGetName(PrintLabel.Foot_Can_Continue4.ToInt()));
                        string ffootKou4 = pos_printdeta.cbx4;
                        if (!string.IsNullOrEmpty(ffootKou4))
                        {
                            if (IsPurBottomCenter)
                            {
                                LstContext.Add(new NewPrintText { text = ffootKou4, Typeface = item.font, X = -1, TypeName = bofModel.NewGetName(PrintLabel.Foot_Can_Continue4.ToInt()), Wrap = true });
                            }
                            else
                            {
                                LstContext.Add(new NewPrintText { text = ffootKou4, Typeface = item.font, TypeName = bofModel.NewGetName(PrintLabel.Foot_Can_Continue4.ToInt()), Wrap = true });
                            }
                        }

                        item = lstPnts.Find(x => x.Name == bofModel.NewGetName(PrintLabel.Foot_Can_Continue5.ToInt()));
                        string ffootKou5 = pos_printdeta.cbx5;
                        if (!string.IsNullOrEmpty(ffootKou5))
                        {
                            if (IsPurBottomCenter)
                            {
                                LstContext.Add(new NewPrintText { text = ffootKou5, Typeface = item.font, X = -1, TypeName = bofModel.NewGetName(PrintLabel.Foot_Can_Continue5.ToInt()), Wrap = true });
                            }
                            else
                            {
                                LstContext.Add(new NewPrintText { text = ffootKou5, Typeface = item.font, TypeName = bofModel.NewGetName(PrintLabel.Foot_Can_Continue5.ToInt()), Wrap = true });
                            }
                        }

                        item = lstPnts.Find(x => x.Name == bofModel.NewGetName(PrintLabel.Foot_Can_Continue6.ToInt()));
                        string ffootKou6 = pos_printdeta.cbx6;
                        if (!string.IsNullOrEmpty(ffootKou6))
                        {
                            if (IsPurBottomCenter)
                            {
                                LstContext.Add(new NewPrintText { text = ffootKou6, Typeface = item.font, X = -1, TypeName = bofModel.NewGetName(PrintLabel.Foot_Can_Continue6.ToInt()), Wrap = true });
                            }
                            else
                            {
                                LstContext.Add(new NewPrintText { text = ffootKou6, Typeface = item.font, TypeName = bofModel.NewGetName(PrintLabel.Foot_Can_Continue6.ToInt()), Wrap = true });
                            }
                        }
                        // The phone line is the last text line of a settled bill.
                        item = lstPnts.Find(x => x.Name == bofModel.NewGetName(PrintLabel.Service_Phone.ToInt()));
                        LstContext.Add(new NewPrintText { text = item.PrintName + ":" + pos_printdeta.Phone, Typeface = item.font, TypeName = bofModel.NewGetName(PrintLabel.Service_Phone.ToInt()), Wrap = true });
                    }
                    // Pre-bills may carry the table code image for dr_no, and settled bills the
                    // code image from CodePath, each behind its own LocalConfig flag.
                    Image logo = null;

                    if (!Find)
                    {
                        if (LocalConfig.IsPrintDeskCode) logo = GetImageByPath(PosConfig.PosInstance.PrintStyle.DeskCodePath, posSale.master.dr_no);
                    }
                    else
                    {
                        if (LocalConfig.IsbPrintCode) logo = GetImageByPath(PosConfig.PosInstance.PrintStyle.CodePath, string.Empty);
                    }
                    // With an image and PrintLine at 0 or less, one spacer is added. Otherwise
                    // PrintLine spacer lines are appended.
                    if (logo != null && PosConfig.PosInstance.PrintSetup.PrintLine <= 0)
                    {
                        LstContext.Add(new NewPrintText { text = ".\n", Typeface = font, Wrap = true });
                    }
                    for (int i = 0; i < PosConfig.PosInstance.PrintSetup.PrintLine; i++)
                    {
                        LstContext.Add(new NewPrintText { text = ".\n", Typeface = font, Wrap = true });
                    }
                    // A copy count of 0 or less is written back into the shared config as 1, so at
                    // least one copy prints.
                    if (PosConfig.PosInstance.PrintSetup.PrintNum <= 0) PosConfig.PosInstance.PrintSetup.PrintNum = 1;
                    for (int i = 0; i < PosConfig.PosInstance.PrintSetup.PrintNum; i++)
                    {
                        // Each copy reuses the same lists and image, and each call overwrites
                        // flag. The returned value reflects only the last copy.
                        flag = Printer.Print((List<PrintText>)null, logo, ref errMsg, LstContext, lstPnts, LstGroup, 0, payParam, true, WordLen, IsBold);
                    }
                }
                else
                {
                    errMsg = "没有数据！";
                }
            }
            catch (Exception err)
            {
                // Errors are logged under the BizSale type, and the exception message becomes
                // errMsg.
                Log.WriteLog(typeof(BizSale), err);
                errMsg = err.Message;
                return false;
            }
            // Reached after printing, or on the no-data path with flag still false.
            return flag;
        }
      #endregion
    }
}
