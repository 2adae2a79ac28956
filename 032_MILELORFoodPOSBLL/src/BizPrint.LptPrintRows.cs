/*
 * Turns a list of ordered dishes into the PrintText pieces of a printed slip and adds each dish's
 * money into running totals. GetLptPrint is the entry point. It reads the slip title that is
 * already the first entry of printTexts. For a "总单" slip it writes a header row and calls the
 * six-argument GetRowInfo. For any other title it calls the seven-argument GetRowInfo, which lays
 * each row out in fixed-width columns. Both row builders call GetPRowMethod to print an item's
 * cooking options. Along the way the code only adds to the fields totalNum, totalPri and totalOrg
 * and never resets them; temp_len sets the line width and ZC_qty carries a set meal's quantity
 * down to its sub-items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MILELOR.Utility;
using MILELOR.Food.Model;
using MILELOR.Food.Model.PrintModel;
using MILELOR.Food.POS.Device.ThreadPrint;

namespace MILELOR.Food.POS.BLL
{
    /// <summary>
    /// 打印的业务逻辑类
    /// </summary>
    public partial class BizPrint
    {
        #region LPT打印通道的小票
        /// <summary>
        /// 获取LPT打印单的要打印的IPosPrint实体类集合
        /// </summary>
        /// <param name="details"></param>
        /// <param name="contentDetail"></param>
        private void GetLptPrint(List<pos_printdetailParam> details,
            List<PosPrintDetail> contentDetail, ref List<PrintText> printTexts)
        {
            // Any exception is logged by its message and the method returns, keeping the rows it
            // has already appended. Causes include an empty printTexts list at the next lines or a
            // config entry that the row builders look up but cannot find.
            try
            {
                //菜品打印的类型 0 没有 1：无价格 2：有价格
                string typeItem = "0";
                // Starts false on every call and is passed by ref, so the banquet header row in
                // the seven-argument GetRowInfo is printed at most once per slip.
                bool XLFlagTitle = false;
                // Newlines and spaces are stripped so that a padded title still matches "总单". This
                // one test picks the header and the GetRowInfo overload used for every row.
                string firstText = printTexts[0].text.Replace("\n", "").Replace(" ", "");
                if (firstText.Equals("总单"))
                {
                    // titleName is used only to measure the header's width; the header text itself
                    // is appended piece by piece.
                    string titleName = "菜品";
                    int lenTitle = 0;//菜品名称截取的长度

                    printTexts.Add(new PrintText("菜品"));

                    // typeItem records the row layout: "2" when the "pri" entry is printed, "1"
                    // when only "unit" is printed, and "0" otherwise. GetRowInfo switches on it.
                    if (contentDetail.Exists(x => x.PrintTag == "pri" && x.isPrint))
                    {
                        titleName += "    价格";
                        lenTitle = Print.GetSubString(titleName);
                        if (contentDetail.Exists(x => x.PrintTag == "unit" && x.isPrint))
                        {
                            titleName += "  数量";
                            lenTitle = Print.GetSubString(titleName);
                            // The padding is temp_len minus the width of the whole titleName,
                            // which already holds the price and quantity labels. For example,
                            // temp_len 32 and a measured width of 16 gives 16 spaces. A negative
                            // width makes PadLeft throw, and the catch below logs it.
                            printTexts.Add(new PrintText("".PadLeft(temp_len - lenTitle) + "  数量"));
                        }
                        else
                        {
                            titleName += "数量";
                            lenTitle = Print.GetSubString(titleName);
                            printTexts.Add(new PrintText("".PadLeft(temp_len - lenTitle) + "数量"));
                        }
                        // The price label comes after the quantity label, so the header reads
                        // name, quantity, price, the same order as rows of typeItem "2".
                        printTexts.Add(new PrintText("    价格"));
                        typeItem = "2";
                    }
                    else
                    {
                        if (contentDetail.Exists(x => x.PrintTag == "unit" && x.isPrint))
                        {
                            titleName += "  数量";
                            lenTitle = Print.GetSubString(titleName);
                            printTexts.Add(new PrintText("".PadLeft(temp_len - lenTitle) + "  数量"));
                            typeItem = "1";

                        }
                        else
                        {
                            titleName += "数量";
                            lenTitle = Print.GetSubString(titleName);
                            printTexts.Add(new PrintText("".PadLeft(temp_len - lenTitle)  + "数量"));
                        }
                    }

                    // A line of temp_len dashes, with a newline on each side, separates the header
                    // from the rows.
                    printTexts.Add(new PrintText("\n" + "".PadLeft(temp_len, '-') + "\n"));
                }

                //循环打印的数据
                for (int i = 0; i < details.Count; i++)
                {
                    // Reset for each top-level item. Only sub-items, which run after the inner
                    // loop sets it, price themselves by a parent quantity.
                    ZC_qty = 0;
                    // Any is_itemcs other than "0" is treated as a set meal, whose components are
                    // in detailcs.
                    if (Utils.ToStringEx(details[i].is_itemcs) != "0")
                    {
                        // totalNum counts the parent's quantity and each child's quantity. A set
                        // of 1 with three children of quantity 1 adds 4.
                        totalNum = totalNum + Utils.ToDecimal(details[i].sub_qty);
                        //主套餐的菜品信息  
                        if (firstText.Equals("总单"))
                        {   
                            // flag true marks a top-level row: it is numbered and its totals come
                            // from real_amt.
                            GetRowInfo(ref printTexts, details[i], contentDetail, true, typeItem,i);
                        }
                        else {
                            GetRowInfo(ref printTexts, details[i], contentDetail, true, typeItem, i, ref XLFlagTitle);
                        }
                        //主套餐的菜品信息  
                        foreach (pos_printdetailParam subDetail in details[i].detailcs)
                        {
                            totalNum = totalNum + Utils.ToDecimal(subDetail.sub_qty);
                            // The parent's quantity is set before each child row, so the child
                            // adds parent quantity × child real_prc. For example, parent 2 and
                            // child price 5 add 10.
                            ZC_qty =  Utils.ToDecimal(details[i].sub_qty);
                            // Children take sect_no and service_man from the parent by assignment
                            // on the detailcs objects themselves, before their rows are built.
                            subDetail.sect_no = details[i].sect_no;
                            subDetail.service_man = details[i].service_man;
                            if (firstText.Equals("总单"))
                            {
                                // The parent's index i is passed, but with flag false a child is
                                // numbered only if it is itself a set-meal head.
                                GetRowInfo(ref printTexts, subDetail, contentDetail, false, typeItem, i);
                            }
                            else {
                                GetRowInfo(ref printTexts, subDetail, contentDetail, false, typeItem,i, ref XLFlagTitle);
                            }
                        }
                    }
                    else
                    {
                        totalNum = totalNum+Utils.ToDecimal(details[i].sub_qty);
                        //根据配置文件，打印单折扣后的价格
                        if (firstText.Equals("总单"))
                        {
                            GetRowInfo(ref printTexts, details[i], contentDetail, true, typeItem,i);
                        }
                        else {
                            GetRowInfo(ref printTexts, details[i], contentDetail, true, typeItem,i,ref XLFlagTitle);
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                Log.WriteLog(typeof(IpBWPrinter), exp.Message);
            }
        }
        
        /// <summary>
        /// 拼装菜品行信息
        /// </summary>
        /// <param name="printTexts"></param>
        /// <param name="ItemDetail">菜品明细</param>
        /// <param name="contentDetail">菜品配置</param>
        /// <param name="flag">判断是否是套餐主菜品</param>
        private void GetRowInfo(ref List<PrintText> printTexts, pos_printdetailParam ItemDetail
            , List<PosPrintDetail> contentDetail, bool flag,string typeItem,int i)
        {
            // Builds one row of a "总单" slip. It appends the name as its own PrintText, then the
            // quantity padded to line up, then for typeItem "2" the price, then any option lines.
            string rowStr = "";
            PrintCommon pCommon = new PrintCommon();
            decimal original_price = Utils.ToDecimal(ItemDetail);// 原价
            decimal real_price = Utils.ToDecimal(ItemDetail.real_prc);//折后价
            decimal sub_qty = Utils.ToDecimal(ItemDetail.sub_qty);//菜品数量 
            string item_name = ItemDetail.item_name;
            string ret_note = ItemDetail.ret_memo;
            // The number comes from the top-level index, so "1." for the first item.
            string num = (i + 1).ToString() + ".";
            int lenNum = Print.GetSubString(num);
            int subLen = Print.GetSubString(ItemDetail.item_name);

            if (flag)
            {
                // Top-level rows add real_amt to totalPri and org_prc × quantity to totalOrg.
                totalPri = totalPri + ItemDetail.real_amt;
                totalOrg = totalOrg + ItemDetail.org_prc * Utils.ToDecimal(ItemDetail.sub_qty);
            }
            else {
                // Sub-rows add the same amount to both totals: ZC_qty, or their own quantity when
                // ZC_qty is 0, times real_prc. For example, quantity 3 at 4 adds 12.
                totalPri = totalPri + ((ZC_qty == 0) ? sub_qty : ZC_qty) * real_price;
                totalOrg = totalOrg + ((ZC_qty == 0) ? Utils.ToDecimal(ItemDetail.sub_qty) : ZC_qty) * real_price;
            }
            //菜品做法是否显示
            bool linefeed = false;
            if (contentDetail != null)
            {                
                // Find returns null when no entry is tagged "taste", which throws here and is
                // logged by GetLptPrint. The "pri" entry read below must exist in the same way.
                linefeed = contentDetail.Find(x => x.PrintTag == "taste").lineFeed;
            }

            // A row with isprimary "0" gets "  ☆" in front. Since it fails the next test, it is
            // numbered only when flag is true.
            if (Utils.ToStringEx(ItemDetail.isprimary) == "0")
            {
                item_name = "  ☆" + item_name;
                subLen = Print.GetSubString(item_name);
            }

            // A set-meal head gets "★" and is numbered even when flag is false.
            if (Utils.ToStringEx(ItemDetail.is_itemcs) == "1" && Utils.ToStringEx(ItemDetail.isprimary) == "1")//套菜
            {
                item_name = "★" + item_name;
                subLen = Print.GetSubString(item_name);
                item_name = num + item_name;
            }
            else
            {                
                if (flag)
                {
                    item_name = num + item_name;
                }
            }

            // The "pri" entry's round value is the number of decimal places CutQty uses for the
            // price.
            int Decimal_Digit = contentDetail.Find(x => x.PrintTag == "pri").round;

            //开始拼装菜品信息，根据原来配置列拼装
            //菜品名称
            rowStr += item_name;

            // The unit comes from item_size, falling back to unit_no, and gets a "/" only when it
            // is non-empty, so a quantity prints as "2/份" or just "2".
            string unit = Utils.ToStringEx(ItemDetail.item_size);
 
            if (string.IsNullOrWhiteSpace(unit))
            {
                unit = Utils.ToStringEx(ItemDetail.unit_no);
            }

            unit = string.IsNullOrWhiteSpace(unit) ? unit : "/" + unit;
            
            // The name goes out as its own piece. rowStr keeps growing only to measure how much
            // padding the quantity needs.
            printTexts.Add(new PrintText(rowStr));
            
            if (typeItem.Equals("2"))
            {
                // The price is added to rowStr with the same CutQty arguments as the printed price
                // below, so the measured width matches what is printed.
                rowStr += pCommon.CutQty(real_price, Decimal_Digit, 8);
                if (contentDetail.Exists(x => x.PrintTag == "unit" && x.isPrint))
                {
                    rowStr = rowStr + sub_qty.ToString() + unit;
                    // The quantity is padded so that it ends at column temp_len. If rowStr is
                    // already wider than temp_len, no padding is added.
                    printTexts.Add(new PrintText("".PadLeft(Math.Max(0, temp_len - Print.GetSubString(rowStr))) + sub_qty.ToString() + unit));
                }
                else
                {
                    rowStr = rowStr + sub_qty.ToString();
                    printTexts.Add(new PrintText("".PadLeft(Math.Max(0, temp_len - Print.GetSubString(rowStr))) + sub_qty.ToString()));
                }
                // The price is printed after the quantity, and its newline ends the row.
                printTexts.Add(new PrintText(pCommon.CutQty(real_price, Decimal_Digit, 8) +"\n"));
            }
            else if (typeItem.Equals("1"))
            {
                // Layout "1" prints the quantity with its unit; layout "0" below prints it without
                // one.
                rowStr = rowStr + sub_qty.ToString() + unit;
                printTexts.Add(new PrintText("".PadLeft(Math.Max(0, temp_len - Print.GetSubString(rowStr))) + sub_qty.ToString()  + unit));
                printTexts.Add(new PrintText("\n"));
            }
            else
            {
                rowStr = rowStr + sub_qty.ToString() ;
                // Name plus padding plus quantity fills temp_len. For example, temp_len 32 and a
                // measured name-and-quantity width of 12 gives 20 spaces.
                printTexts.Add(new PrintText("".PadLeft(Math.Max(0, temp_len - Print.GetSubString(rowStr))) + sub_qty.ToString()));
                printTexts.Add(new PrintText("\n"));
            }

            // Options of type "01" are printed first, then "02", one per line or inline depending
            // on the "taste" entry's lineFeed.
            List<pos_detailtaste> lstTaste = ItemDetail.lstTaste;

            //菜品做法
            if (lstTaste != null && lstTaste.Count > 0)
            {
                //口味做法
                GetPRowMethod(ref printTexts,
                contentDetail, lstTaste, linefeed, "01", sub_qty);
 
                //特色做法
                GetPRowMethod(ref printTexts,
                contentDetail, lstTaste, linefeed, "02", sub_qty);
            }
        }

        /// <summary>
        /// Builds one row for slips other than "总单" as fixed-width cells: name, quantity, and three
        /// price cells, each temp_len / len wide. Hidden cells are filled with spaces. Banquet rows
        /// (xl_flag "1") get a one-time header and zero price cells; XlFlagTitle says whether that
        /// header is already on the slip.
        /// </summary>
        private void GetRowInfo(ref List<PrintText> printTexts, pos_printdetailParam ItemDetail
            , List<PosPrintDetail> contentDetail, bool flag, string typeItem, int i,ref bool XlFlagTitle)
        {
            string rowStr = "";

            // One less than the number of config entries is the column count. For example,
            // temp_len 48 with 7 entries gives 6 columns of 8. contentDetail needs at least two
            // entries, or the divisions by len throw.
            int len = contentDetail.Count - 1;
            
            PrintCommon pCommon = new PrintCommon();
            decimal original_price = Utils.ToDecimal(ItemDetail.org_prc);// 原价
            decimal real_price = Utils.ToDecimal(ItemDetail.real_prc);//折后价
            decimal sub_qty = Utils.ToDecimal(ItemDetail.sub_qty);//菜品数量 
            string item_name = ItemDetail.item_name;
            string ret_note = ItemDetail.ret_memo;
            String unit = Utils.ToStringEx(ItemDetail.item_size);
            String SpecType = ItemDetail.SpecType;
            // Cells built with an object initializer print large when the first config entry's
            // font is large or medium.
            bool xianshi;
            if (contentDetail[0].fontSize == "大号字体" || contentDetail[0].fontSize == "中号字体")
                xianshi = true;
            else xianshi = false;

            if (string.IsNullOrWhiteSpace(unit))
            {
                unit = Utils.ToStringEx(ItemDetail.unit_no);

            }

            unit = string.IsNullOrWhiteSpace(unit) ? unit : "/" + unit;

            // The quantity cell text, for example "2/份".
            string unitNum = sub_qty.ToString() + unit;

            // The three price cells hold org_prc as is, real_prc to two decimals and real_amt to
            // two decimals. They go into the MXOriginalPrice, RealPrice and SmallPlan columns
            // respectively.
            string unitPrice = original_price.ToString(); // 单价格
            string unitOriginalPrice = real_price.ToString("0.00"); // 折后价格
            string unitRealPrice = (ItemDetail.real_amt.ToString("0.00"));
            int ProcessControl = 0;//处理控制，使总单适当对齐

            //赠菜数量 如果大于零就打印打印  配置为打印数量为零的赠菜的话
            if (sub_qty <= 0 && !PosConfig.PosInstance.PrintSetup.IsRemItem)
            {
                // Leaving here prints nothing and adds nothing to totalPri or totalOrg, though the
                // caller has already added the quantity to totalNum.
                return;
            }
            
            // Banquet rows require entries tagged FoodName, FoodNumber, MXOriginalPrice, RealPrice
            // and SmallPlan, because Find on a missing tag yields null.
            if (ItemDetail.xl_flag == "1")
            {
                if (XlFlagTitle == false)
                {
                    // The banquet amount enters both totals only through this header. Individual
                    // banquet rows add nothing to the totals.
                    totalOrg += ItemDetail.yxj_amt;
                    totalPri += ItemDetail.yxj_amt;
                    //菜品名称是否打印
                    if (contentDetail.Find(x => x.PrintTag == "FoodName").isPrint)
                    {
                        // When the header name is wider than a column, it takes its own line and a
                        // blank column follows, so the next cell still lines up under the second
                        // column.
                        if (temp_len / len < Print.GetSubString("1 宴席菜品"))
                        {
                            printTexts.Add(new PrintText()
                            {
                                isCenter = false,

                                isBig = xianshi,
                                text = "1 宴席菜品" + " \n"
                            });
                            printTexts.Add(new PrintText("".PadLeft(temp_len / len)));
                        }
                        else
                        {
                            printTexts.Add(new PrintText()
                            {
                                isCenter = false,
                                isBig = xianshi,
                                text = "1 宴席菜品" + "".PadLeft(temp_len / len - Print.GetSubString("1 宴席菜品"))
                            });
                        }
                    }
                    else
                        printTexts.Add(new PrintText("".PadLeft(temp_len / len)));

                    // The header's quantity is always "1", right-aligned in its cell.
                    if (contentDetail.Find(x => x.PrintTag == "FoodNumber").isPrint)
                    {
                        printTexts.Add(new PrintText()
                        {
                            isCenter = false,
                            isBig = xianshi,
                            text = "".PadLeft(temp_len / len - Print.GetSubString("1")) + "1"
                        });
                    }
                    else
                        printTexts.Add(new PrintText("".PadLeft(temp_len / len)));

                    if (contentDetail.Find(x => x.PrintTag == "MXOriginalPrice").isPrint)
                    {
                        printTexts.Add(new PrintText()
                        {
                            isCenter = false,
                            isBig = xianshi,
                            text = "".PadLeft(temp_len / len - Print.GetSubString("0")) + "0"
                        });
                    }
                    else
                        printTexts.Add(new PrintText("".PadLeft(temp_len / len)));

                    
                    //可能会有溢出
                    if (contentDetail.Find(x => x.PrintTag == "RealPrice").isPrint)
                    {
                        // Clamped at zero so an amount wider than its column runs over rather than
                        // throwing. The padding follows the amount, and the "\n" ends the header
                        // row.
                        ProcessControl = temp_len / len - Print.GetSubString(ItemDetail.yxj_amt.ToString()) < 0 ? 0 : temp_len / len - Print.GetSubString(ItemDetail.yxj_amt.ToString());

                        printTexts.Add(new PrintText()
                        {
                            isCenter = false,
                            isBig = xianshi,
                            text = ItemDetail.yxj_amt.ToString("0.00") + "".PadLeft(ProcessControl) + "\n"
                        });
                    }
                    // Later banquet rows on the same slip skip the header.
                    XlFlagTitle = true;
                }
                if (contentDetail.Find(x => x.PrintTag == "FoodName").isPrint)
                {
                    // Banquet rows are numbered i+1 with no dot and get no star marks.
                    item_name = (i + 1).ToString()  + item_name;
                    ProcessControl = temp_len / len - Print.GetSubString(item_name) < 0 ? 0 : temp_len / len - Print.GetSubString(item_name);

                    // This wrap test and the hidden-cell fillers of banquet rows use temp_len / 5,
                    // which equals the column width only when len is 5.
                    if ((temp_len / 5) < Print.GetSubString(item_name))
                    {
                        printTexts.Add(new PrintText()
                        {
                            isCenter = false,
                            isBig = xianshi,
                            text = item_name + "\n"
                        });
                        printTexts.Add(new PrintText("".PadLeft(temp_len / len)));
                    }
                    else
                    {
                        printTexts.Add(new PrintText()
                        {
                            isCenter = false,
                            isBig = xianshi,
                            text = item_name + "".PadLeft(ProcessControl)
                        });
                    }
                }
                else
                    printTexts.Add(new PrintText("".PadLeft(temp_len / 5)));

                if (contentDetail.Find(x => x.PrintTag == "FoodNumber").isPrint)
                {

                    ProcessControl = temp_len / len - Print.GetSubString(unitNum) < 0 ? 0 : temp_len / len - Print.GetSubString(unitNum);
                    printTexts.Add(new PrintText()
                    {
                        isCenter = false,
                        isBig = xianshi,
                        text = "".PadLeft(ProcessControl) + unitNum
                    });
                }
                else
                    printTexts.Add(new PrintText("".PadLeft(temp_len / 5)));

                // Banquet price cells always show 0, because the banquet amount appears only in
                // the header.
                if (contentDetail.Find(x => x.PrintTag == "MXOriginalPrice").isPrint)
                {
                    printTexts.Add(new PrintText()
                    {
                        isCenter = false,
                        isBig = xianshi,
                        text = "".PadLeft(temp_len / len - Print.GetSubString("0")) + "0"
                    });
                }
                else
                    printTexts.Add(new PrintText("".PadLeft(temp_len / 5)));
                
                if (contentDetail.Find(x => x.PrintTag == "RealPrice").isPrint)
                {
                    printTexts.Add(new PrintText()
                    {
                        isCenter = false,
                        isBig = xianshi,
                        text = "".PadLeft(temp_len / len - Print.GetSubString("0")) + "0"
                    });
                }
               else
                    printTexts.Add(new PrintText("".PadLeft(temp_len / 5)));
                
                if (contentDetail.Find(x => x.PrintTag == "SmallPlan").isPrint)
                {
                    printTexts.Add(new PrintText()
                    {
                        isCenter = false,
                        isBig = xianshi,
                        text = "".PadLeft(temp_len / len - Print.GetSubString("0 ")) + "0 "
                    });
                }
                else
                    printTexts.Add(new PrintText("".PadLeft(temp_len / 5)));

                // Banquet rows end here with no option lines, since the option block sits in the
                // other branch.
                printTexts.Add(new PrintText("\n"));
            }else{

            #region 显示菜品标记编号

            string num = (i + 1).ToString() + ".";

                int lenNum = Print.GetSubString(num);
            int subLen = Print.GetSubString(ItemDetail.item_name);

            if (flag)
            {
                // Totals follow the same rule as the six-argument overload: real_amt for top-level
                // rows, and parent or own quantity × real_prc for sub-rows.
                totalPri = totalPri + ItemDetail.real_amt;
                totalOrg = totalOrg + ItemDetail.org_prc * Utils.ToDecimal(ItemDetail.sub_qty);
            }
            else
            {
                totalPri = totalPri + ((ZC_qty == 0) ? sub_qty : ZC_qty) * real_price;
                totalOrg = totalOrg + ((ZC_qty == 0) ? Utils.ToDecimal(ItemDetail.sub_qty) : ZC_qty) * real_price;
            }
            //菜品做法是否显示
            bool linefeed = false;
            if (contentDetail != null)
            {
                // This reads the entry tagged "Taste", which must exist. Its lineFeed is read, but
                // the calls below always pass true.
                linefeed = contentDetail.Find(x => x.PrintTag == "Taste").lineFeed;
            }

            if (Utils.ToStringEx(ItemDetail.isprimary) == "0")
            { 
                item_name = "  ☆" + item_name;
                subLen = Print.GetSubString(item_name);
            }

            if (Utils.ToStringEx(ItemDetail.is_itemcs) == "1" && Utils.ToStringEx(ItemDetail.isprimary) == "1")//套菜
            {
                item_name = "★" + item_name;
                subLen = Print.GetSubString(item_name);
                item_name = num +item_name;
            }
            else
            {
                if (flag)
                {
                    item_name = num+item_name;
                }
            }
            #endregion

            //开始拼装菜品信息，根据原来配置列拼装
            //菜品名称是否打印
            if (contentDetail.Find(x => x.PrintTag == "FoodName").isPrint)
            {
                // The name is left-aligned and padded to the column. For example, an 8-wide column
                // and a name of width 6 gives 2 trailing spaces.
                ProcessControl = temp_len / len - Print.GetSubString(item_name) < 0 ? 0 : temp_len / len - Print.GetSubString(item_name);

                // A name wider than its column takes its own line, followed by a blank column.
                if ((temp_len / len) < Print.GetSubString(item_name))
                {
                    printTexts.Add(new PrintText()
                    {
                        isCenter = false,
                        isBig = xianshi,
                        text = item_name + "\n"
                    });
                    printTexts.Add(new PrintText("".PadLeft(temp_len / len)));
                }
                else
                {
                    printTexts.Add(new PrintText()
                    {
                        isCenter = false,
                        isBig = xianshi,
                        text = item_name + "".PadLeft(ProcessControl)
                    });
                }
            }
            else
            {
                printTexts.Add(new PrintText("".PadLeft(temp_len / len)));
            }


            if (contentDetail.Find(x => x.PrintTag == "FoodNumber").isPrint)
            {
                // The quantity is right-aligned. For example, "2/份" measuring 4 in an 8-wide
                // column gets 4 leading spaces.
                ProcessControl = temp_len / len - Print.GetSubString(unitNum) < 0 ? 0 : temp_len / len - Print.GetSubString(unitNum);
                printTexts.Add(new PrintText()
                        {
                            isCenter = false,
                            isBig = xianshi,
                            text = "".PadLeft(ProcessControl) + unitNum
                });

            }
            else
            {
                printTexts.Add(new PrintText("".PadLeft(temp_len / len)));
            }



            // For SpecType "40", the three price cells are replaced by "扣减积分：" and Integral, and
            // the row ends. The padding counts only the Integral text.
            if (ItemDetail.SpecType == "40")
            {
                ProcessControl = temp_len / len - Print.GetSubString(Convert.ToString(ItemDetail.Integral)) < 0 ? 0 : temp_len / len - Print.GetSubString(Convert.ToString(ItemDetail.Integral));
                printTexts.Add(new PrintText()
                {
                    isCenter = false,
                    isBig = xianshi,
                    text = "".PadLeft(ProcessControl) + "扣减积分：" + Convert.ToString(ItemDetail.Integral)
                });
                printTexts.Add(new PrintText("\n"));
            }
            else
            {
                if (contentDetail.Find(x => x.PrintTag == "MXOriginalPrice").isPrint)
                {
                    // Price cells are right-aligned. For example, "12.50" in an 8-wide column gets
                    // 3 leading spaces.
                    ProcessControl = temp_len / len - Print.GetSubString(unitPrice) < 0 ? 0 : temp_len / len - Print.GetSubString(unitPrice);
                    printTexts.Add(new PrintText()
                   {
                       isCenter = false,
                       isBig = xianshi,
                       text = "".PadLeft(ProcessControl) + unitPrice
                   });
                }
                else
                {
                    printTexts.Add(new PrintText("".PadLeft(temp_len / len)));
                }

                if (contentDetail.Find(x => x.PrintTag == "RealPrice").isPrint)
                {
                    ProcessControl = temp_len / len - Print.GetSubString(unitOriginalPrice) < 0 ? 0 : temp_len / len - Print.GetSubString(unitOriginalPrice);
                    printTexts.Add(new PrintText()
                   {
                       isCenter = false,
                       isBig = xianshi,
                       text = "".PadLeft(ProcessControl) + unitOriginalPrice
                   });
                }
                else
                {
                    printTexts.Add(new PrintText("".PadLeft(temp_len / len)));
                }

                if (contentDetail.Find(x => x.PrintTag == "SmallPlan").isPrint)
                {
                    ProcessControl = temp_len / len - Print.GetSubString(unitRealPrice) < 0 ? 0 : temp_len / len - Print.GetSubString(unitRealPrice);
                    printTexts.Add(new PrintText()
                   {
                       isCenter = false,
                       isBig = xianshi,
                       text = "".PadLeft(ProcessControl) + unitRealPrice
                   });
                }
                else
                {
                    printTexts.Add(new PrintText("".PadLeft(temp_len / len)));
                }
                // Ends the row before any option lines.
                printTexts.Add(new PrintText("\n"));
            }

            // Option lines in this overload always print one per line.
            List<pos_detailtaste> lstTaste = ItemDetail.lstTaste;

            //菜品做法
            if (lstTaste != null && lstTaste.Count > 0)
            {
                //口味做法
                GetPRowMethod(ref printTexts,
                    contentDetail, lstTaste, true, "01", sub_qty);

                //特色做法
                GetPRowMethod(ref printTexts,
                    contentDetail, lstTaste, true, "02", sub_qty);
            }
            }
        }

        /// <summary>
        /// 组装菜品做法信息
        /// </summary>
        /// <param name="printTexts"></param>
        /// <param name="listPrintDetail"></param>
        /// <param name="lstTaste"> </param>
        /// <param name="linefeed"></param>
        /// <param name="tasteType">做法分类 01 口味 02 特色做法</param>
        protected void GetPRowMethod(ref List<PrintText> printTexts,
            List<PosPrintDetail> listPrintDetail, List<pos_detailtaste> lstTaste, bool linefeed, string tasteType, decimal foodNum)
        {
            // Any exception, such as a null taste_type in the filter, is logged, and the rows
            // already added stay in the list.
            try
            {
                // Contains matches a substring, so an option whose taste_type contains both codes
                // is printed by both calls.
                List<pos_detailtaste> lsttese = lstTaste.Where(p => p.taste_type.Contains(tasteType)).ToList();
                string str = "";
                //做法标题
                string title = "  做法:";
                // "02" uses the title "  口味:"; every other value keeps "  做法:".
                if (tasteType == "02")
                {
                    title = "  口味:";
                }
                if (lsttese != null && lsttese.Count > 0)
                {
                    // The title goes on its own line. Each option then follows on its own line as
                    // "text:amount", indented by the title's width.
                    if (linefeed)
                    {
                        decimal dTaste;
                        // dTaste is declared outside the loop and is reset for each option.
                        dTaste = 0;
                        printTexts.Add(new PrintText(title + "\n"));
                        foreach (pos_detailtaste detailtaste in lsttese)
                        {
                            dTaste = 0;
                            // A result of "1" means the option's charge scales with a quantity;
                            // any other result makes it a flat charge.
                            string sQty = bizOrder.GetQtyDou(detailtaste.softid, Utils.ToStringEx(detailtaste.taste_no));
                            if (sQty == "1")
                            {
                                // A positive Main_csqty replaces the dish quantity. For example,
                                // Main_csqty 2 and add_range 3 add 6 to both totals.
                                if (detailtaste.Main_csqty > 0)
                                {
                                    totalPri = totalPri + detailtaste.Main_csqty * Utils.ToDecimal(detailtaste.add_range);
                                    totalOrg = totalOrg + detailtaste.Main_csqty * Utils.ToDecimal(detailtaste.add_range);

                                    dTaste = detailtaste.Main_csqty * Utils.ToDecimal(detailtaste.add_range);
                                }
                                else
                                {
                                    // For example, foodNum 3 and add_range 2 add 6 to both totals.
                                    totalPri = totalPri + foodNum * Utils.ToDecimal(detailtaste.add_range);
                                    totalOrg = totalOrg + foodNum * Utils.ToDecimal(detailtaste.add_range);

                                    dTaste = foodNum * Utils.ToDecimal(detailtaste.add_range);
                                }

                            }
                            else
                            {
                                // A flat charge adds add_range once, and only when the dish
                                // quantity is positive. Otherwise the option prints with amount 0.
                                if (foodNum > 0)
                                {
                                    totalPri = totalPri + Utils.ToDecimal(detailtaste.add_range);
                                    totalOrg = totalOrg + Utils.ToDecimal(detailtaste.add_range);

                                    dTaste = Utils.ToDecimal(detailtaste.add_range);
                                }
                            }
                            // The amount shown is exactly what was added to each total, or 0 when
                            // nothing was added.
                            str = string.Format("{0}:{1} \n", detailtaste.teste_txt, dTaste);

                            //用\n隔开做法
                            printTexts.Add(new PrintText("".PadLeft(Print.GetSubString(title)) + str));
                        }

                    }
                    else
                    {
                        // Inline mode joins the option texts with commas. It applies the same
                        // charging rules but shows no per-option amounts.
                        foreach (pos_detailtaste v in lsttese)
                        {
                            str += Utils.ToStringEx(v.teste_txt) + ",";
                            string sQty = bizOrder.GetQtyDou(v.softid, Utils.ToStringEx(v.taste_no));
                            if (sQty == "1")
                            {
                                if (v.Main_csqty > 0)
                                {
                                    totalPri = totalPri + v.Main_csqty * Utils.ToDecimal(v.add_range);
                                    totalOrg = totalOrg + v.Main_csqty * Utils.ToDecimal(v.add_range);
                                }
                                else
                                {
                                    totalPri = totalPri + foodNum * Utils.ToDecimal(v.add_range);
                                    totalOrg = totalOrg + foodNum * Utils.ToDecimal(v.add_range);
                                }
                            }
                            else
                            {
                                if (foodNum > 0)
                                {
                                    totalPri = totalPri + Utils.ToDecimal(v.add_range);
                                    totalOrg = totalOrg + Utils.ToDecimal(v.add_range);
                                }
                            }

                        }

                        str = str.TrimEnd(',');

                        // When the title and options together are wider than temp_len, the title
                        // goes on its own line and the options on the next.
                        if (temp_len < Print.GetSubString(title + str))
                        {
                            printTexts.Add(new PrintText(title + "\n"));
                            printTexts.Add(new PrintText(str.PadLeft(2) + "\n"));
                        }
                        else
                        {
                            printTexts.Add(new PrintText(title + str + "\n"));
                        }
                    }
                }

            }
            catch (Exception exp)
            {
                // Logged under the IpBWPrinter type, as in GetLptPrint.
                Log.WriteLog(typeof(IpBWPrinter), exp.Message);
            }
        }

        #endregion

        
    }
}
