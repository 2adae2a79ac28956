/*
 * Builds the pieces that BizPrint receipts are made from: plain-text booking slips, item lines
 * with unit prices, and taste lines with their surcharges. The print-template list
 * (NewPrintTmplate entries matched by name through bofModel.NewGetName) decides which detail
 * columns appear and which fonts taste lines use. Sale data flows in as PosSaleParam, pos_detail
 * and pos_detailtaste records, which are matched by item_id, sheet_no and sheet_sort. Layout
 * settings come from PosConfig.PosInstance.PrintStyle: PrintTypeIndex sets the order of dishes and
 * PageWidth sets how footer text wraps. Only YDPrintData sends anything to the printer; the other
 * helpers return strings, lists or out values for callers to lay out.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using MILELOR.Utility;
using MILELOR.SrvProxy;
using System.ServiceModel;
using System.ServiceModel.Channels;
using MILELOR.Food.Model;
using MILELOR.Food.POS.Device;
using System.Text;
using MILELOR.Food.Model.DeskBooking;

namespace MILELOR.Food.POS.BLL
{
    public partial class BizPrint
    {
        /// <summary>
        /// 格式化升级版打印把数量和品名放一行情况
        /// </summary>
        /// <param name="listprint"></param>
        private void FormatSomeColNameQty(List<NewPrintTmplate> listprint, out bool isNewLine, out int showDetailColNum)
        {
            // Both out values are set first so the early return and the catch block still leave
            // defined results: no new line and zero columns.
            isNewLine = false;
            showDetailColNum = 0;
            try
            {
                NewPrintTmplate detailName = null;
                NewPrintTmplate detailQty = null;
                NewPrintTmplate detailPrc = null;
                NewPrintTmplate detailSubTotalAmt = null;
                NewPrintTmplate detailAmt = null;
                // The template entries are found by the names NewGetName returns for 10 to 14. If
                // the list has duplicate names, Find takes the first match.
                detailName = listprint.Find(p => p.Name == this.bofModel.NewGetName(10));
                detailQty = listprint.Find(p => p.Name == this.bofModel.NewGetName(11));
                detailPrc = listprint.Find(p => p.Name == this.bofModel.NewGetName(12));
                detailSubTotalAmt = listprint.Find(p => p.Name == this.bofModel.NewGetName(13));
                detailAmt = listprint.Find(p => p.Name == this.bofModel.NewGetName(14));

                // If any of the five column entries is missing, the method returns with the
                // defaults (false, 0), so callers fall back to their standard layout.
                if (detailName == null || detailQty == null || detailPrc == null || detailSubTotalAmt == null || detailAmt == null)
                {
                    return;
                }

                // When quantity is printed it counts as a column and sets isNewLine. The name then
                // shares that line and is not counted again. Example: qty, name and price printed,
                // the two amounts hidden, gives showDetailColNum 2 and isNewLine true. With qty
                // hidden and name printed, the name alone counts as 1.
                if (detailQty.IsPrint)
                {
                    showDetailColNum++;
                    isNewLine = true;
                }
                else
                {
                    isNewLine = false;
                }

                if (detailName.IsPrint)
                {
                    if (isNewLine == false)
                    {
                        showDetailColNum++;
                    }
                }
                if (detailPrc.IsPrint)
                {
                    showDetailColNum++;
                }

                if (detailSubTotalAmt.IsPrint)
                {
                    showDetailColNum++;
                }

                if (detailAmt.IsPrint)
                {
                    showDetailColNum++;
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged. The out values keep whatever they reached before the
                // exception.
                Log.WriteLog(GetType(), ex);
            }
        }

        public bool YDPrintData(PosSaleParam posSale, bi_bookingdesk_masterParam m_Desk_Master, ref string errMsg)
        {
            try
            {
                List<PrintText> MsgPrint = new List<PrintText>();


                // Each header line is built from the booking master in a fixed order. arrive_date
                // and sheet_date are read through .Value, so both must be set before this is
                // called.
                MsgPrint.Add(AddPrintText("订单号：" + m_Desk_Master.sheet_no, false));
                MsgPrint.Add(AddPrintText("预到时间：" + m_Desk_Master.arrive_date.Value.ToString("yyyy-MM-dd HH:mm:ss"), false));
                MsgPrint.Add(AddPrintText("预订人：" + m_Desk_Master.book_name, false));
                MsgPrint.Add(AddPrintText("联系电话：" + m_Desk_Master.book_mobile, false));
                MsgPrint.Add(AddPrintText("桌台备注：" + m_Desk_Master.book_memo, false));
                string cmpyNames = string.Empty;
                // Each table name is followed by a space, so the joined text ends with one
                // trailing space. An empty Lstbookdetail prints an empty table list and a count of
                // 0.
                foreach (bi_cmpy_masterParam cmpy in m_Desk_Master.Lstbookdetail)
                {
                    cmpyNames += cmpy.dr_name + " ";
                }
                MsgPrint.Add(AddPrintText("预订桌台：" + cmpyNames, false));
                MsgPrint.Add(AddPrintText("预付定金：" + m_Desk_Master.earnest_amt.ToString(), false));
                MsgPrint.Add(AddPrintText("席数：" + m_Desk_Master.Lstbookdetail.Count.ToString(), false));
                MsgPrint.Add(AddPrintText("操作人：" + m_Desk_Master.oper_id, false));
                MsgPrint.Add(AddPrintText("操作时间：" + m_Desk_Master.sheet_date.Value.ToString("yyyy-MM-dd HH:mm:ss"), false));

                MsgPrint.Add(new PrintText("\n"));

                // allLen is the column where the quantity starts. The header pads to allLen + 1
                // past the width that Print.GetSubString measures, while item rows pad to allLen.
                int allLen = 14;

                MsgPrint.Add(AddPrintText("序号/菜品" + "".PadRight(allLen + 1 - Print.GetSubString("序号/菜品")) + "数量", true));


                int m_index = 0;
                string m_str = string.Empty;
                foreach (pos_detail item in posSale.details)
                {
                    m_index += 1;
                    // Item names longer than 5 characters are cut to their first 5, after the
                    // running index and a space. The row is then padded to allLen and the quantity
                    // follows, formatted through Utils.ToDecimal.
                    m_str = m_index.ToString() + " " + item.item.item_name;
                    if (item.item.item_name.Length > 5)
                        m_str = m_index.ToString() + " " + item.item.item_name.Substring(0, 5);
                    m_str += "".PadRight(allLen - Print.GetSubString(m_str));
                    MsgPrint.Add(AddPrintText(string.Format("{0}{1}", m_str, Utils.ToDecimal(item.sub_qty)), false, true));
                    // If posTastes is null, showdetails is null, and AddTaste then leaves both
                    // strings empty so no taste lines print. Tastes are matched to the item only
                    // by sheet_sort.
                    List<pos_detailtaste> showdetails = posSale.posTastes?.FindAll(x => x.sheet_sort == item.sheet_sort);

                    string ZouFa = string.Empty;
                    string KouWei = string.Empty;
                    AddTaste(showdetails, ref ZouFa, ref KouWei);
                    if (!string.IsNullOrEmpty(ZouFa))
                        MsgPrint.Add(AddPrintText("   做法：" + ZouFa, false, true));
                    if (!string.IsNullOrEmpty(KouWei))
                        MsgPrint.Add(AddPrintText("   口味：" + KouWei, false, true));
                    // For a set meal, each child line shows the child name (cut to 5 characters),
                    // indented by three spaces. Its quantity is the parent sub_qty times cs_qty:
                    // for example, 2 sets with cs_qty 3 print 6. The child's tastes are matched by
                    // child_sort.
                    if (item.posDetails?.Count > 0)
                    {
                        //套餐
                        foreach (pos_detailcs detailcs in item.posDetails)
                        {
                            m_str = "   " + detailcs.child_name;
                            if (detailcs.child_name.Length > 5)
                                m_str = "   " + detailcs.child_name.Substring(0, 5);
                            m_str += "".PadRight(allLen - Print.GetSubString(m_str));
                            MsgPrint.Add(AddPrintText(string.Format("{0}{1}", m_str, Utils.ToDecimal(item.sub_qty * detailcs.cs_qty)), false, true));
                            showdetails = posSale.posTastes?.FindAll(x => x.sheet_sort == detailcs.child_sort);
                            ZouFa = string.Empty;
                            KouWei = string.Empty;
                            AddTaste(showdetails, ref ZouFa, ref KouWei);
                            if (!string.IsNullOrEmpty(ZouFa))
                                MsgPrint.Add(AddPrintText("   做法：" + ZouFa, false, true));
                            if (!string.IsNullOrEmpty(KouWei))
                                MsgPrint.Add(AddPrintText("   口味：" + KouWei, false, true));

                        }
                    }
                }

                // m_index counts only top-level items, so set-meal children do not raise the dish
                // count.
                MsgPrint.Add(AddPrintText(string.Format("菜品数：{0}", m_index), false));
                MsgPrint.Add(AddPrintText("定价：", false));
                MsgPrint.Add(AddPrintText("打印时间：" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), false));
                // Three blank lines end the slip before the whole list goes to Printer.Print.
                for (int i = 0; i < 3; i++)
                {
                    MsgPrint.Add(new PrintText("\n"));
                }
                // The result of Printer.Print is returned as is; errMsg carries any message it
                // sets.
                return MILELOR.Food.POS.Device.Printer.Print(MsgPrint, null, ref errMsg);
            }
            catch (Exception ex)
            {
                // Any exception is logged, its message is copied to errMsg, and the method returns
                // false.
                Log.WriteLog(typeof(BizSale), ex);
                errMsg = ex.Message;
                return false;
            }
        }

        private void AddTaste(List<pos_detailtaste> detailtastes, ref string zf, ref string kw)
        {
            // Entries with taste_type "01" are appended to zf, and every other type to kw, each
            // followed by a space. The ref strings gain text and are never reset, so callers clear
            // them between items. A null or empty list leaves them unchanged.
            if (detailtastes?.Count > 0)
            {
                foreach (pos_detailtaste item in detailtastes)
                {
                    if (item.taste_type == "01")
                        zf = zf + item.teste_txt + " ";
                    else
                        kw = kw + item.teste_txt + " ";
                }
            }
        }

        private PrintText AddPrintText(string text, bool isBig, bool MaxisBig = false, bool isCenter = false)
        {
            // MaxisBig and isCenter default to false, so most calls give only the text and the
            // isBig flag.
            return new PrintText() { text = text, isBig = isBig, MaxisBig = MaxisBig, isCenter = isCenter };
        }
        
        #region 获取图片
        /// <summary>
        /// 根据图片路径获取对应图片
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public Bitmap GetImageByPath(string path, string FileName)
        {
            Bitmap img = null;
            try
            {
                // When FileName is empty, path is taken as the full file path. Otherwise
                // FileHandler.GetFileInfosByPath turns path and FileName into it.
                string filePath = path;
                if (!string.IsNullOrEmpty(FileName))
                    filePath = FileHandler.GetFileInfosByPath(path, FileName);
                if (!string.IsNullOrWhiteSpace(filePath))
                {
                    // A missing file is logged and returns null. Any exception is also caught with
                    // nothing logged, so callers must handle a null Bitmap.
                    if (System.IO.File.Exists(filePath))
                        img = FileHandler.ReadImageFile(filePath);
                    else
                        Log.WriteLog(GetType(), filePath + "文件不存在！");
                }
            }
            catch (Exception)
            {
            }
            return img;
        }
        #endregion

        /// <summary>
        /// 获取合计
        /// </summary>
        /// <param name="posSale"></param>
        /// <param name="price"></param>
        /// <returns></returns>
        private string GetPrice(PosSaleParam posSale, bool IsChinese, pos_detail detail, ref decimal price)
        {
            // The default result is real_prc as a string, or "0" when it is null. When IsChinese
            // is true that value is returned unchanged and price stays 0.
            string strPrice = detail.real_prc == null ? "0" : Utils.ToStringEx(detail.real_prc);
            price = 0;
            if (IsChinese==false) 
            {
                // Any is_itemcs value other than "0" takes the set-meal branch. There price sums
                // each child's add_range and the surcharges of that child's own tastes.
                if (detail.is_itemcs != "0")
                {
                    #region 处理套餐
                    List<pos_detailcs> listdetail = detail.posDetails;
                    if (listdetail != null && listdetail.Count > 0)
                    {
                        for (int i = 0; i < listdetail.Count; i++)
                        {
                            if (listdetail[i].add_range != null)
                            {
                                price = price + Utils.ToDecimal(listdetail[i].add_range);
                            }

                            // Child tastes must match the child's item_id and child_sort and the
                            // parent's sheet_no. posTastes is used without a null check, so it
                            // must be set.
                            List<pos_detailtaste> listpostaste = posSale.posTastes.FindAll(x => x.item_id == listdetail[i].child_id && x.sheet_no == detail.sheet_no && x.sheet_sort == listdetail[i].child_sort);
                            if (listpostaste != null && listpostaste.Count > 0)
                            {
                                for (int y = 0; y < listpostaste.Count; y++)
                                {
                                    if (listpostaste[y].add_range != null)
                                    {
                                        // When qty_dou is "1", the taste surcharge is scaled by
                                        // quantity: by Main_csqty for merged details, otherwise by
                                        // the child's cs_qty. Example: add_range 2 and cs_qty 3
                                        // adds 6.
                                        if (listpostaste[y].qty_dou == "1")
                                        {

                                            if (posSale.IsMergeDetail)
                                            {
                                                price = price + Utils.ToDecimal(listpostaste[y].add_range * listpostaste[y].Main_csqty);
                                            }
                                            else
                                            {
                                                price = price + Utils.ToDecimal(listpostaste[y].add_range * listdetail[i].cs_qty);
                                            }
                                        }
                                        else
                                        {
                                            // For any other qty_dou, the surcharge is spread over
                                            // the item's actual quantity, and 1 is used when that
                                            // is 0 to avoid dividing by zero. Example: add_range 3
                                            // over a quantity of 2 adds 1.5.
                                            var newSubQty = detail.Actual_Qty() == 0 ? 1 : detail.Actual_Qty();
                                            price = price + Utils.ToDecimal(listpostaste[y].add_range / newSubQty);
                                        }
                                    }
                                }
                            }

                        }
                    }

                    // The summed surcharge is rounded to 2 places and added to real_prc. Example:
                    // real_prc 20 with 1.5 added prints "21.5" through Utils.ToStringEx. The out
                    // price keeps the unrounded sum.
                    strPrice = detail.real_prc == null ? "0" : Utils.ToStringEx(detail.real_prc + Math.Round(price, 2));
                    #endregion
                }
                else
                {

                    // For a single item, tastes must match item_id, sheet_no and sheet_sort
                    // exactly. Per-quantity surcharges are added once per unit; others are divided
                    // by Actual_Qty, with 1 used when it is 0.
                    List<pos_detailtaste> listpostaste = posSale.posTastes.FindAll((x => x.item_id == detail.item_id && x.sheet_no == detail.sheet_no && x.sheet_sort == detail.sheet_sort));
                    if (listpostaste != null && listpostaste.Count > 0)
                    {
                        for (int i = 0; i < listpostaste.Count; i++)
                        {
                            if (listpostaste[i].add_range != null)
                            {
                                if (listpostaste[i].qty_dou == "1")
                                {
                                    price = price + Utils.ToDecimal(listpostaste[i].add_range);

                                }
                                else
                                {
                                    var newSubQty = detail.Actual_Qty() == 0 ? 1 : detail.Actual_Qty();
                                    price = price + Utils.ToDecimal(listpostaste[i].add_range / newSubQty);

                                }
                            }
                        }
                    }

                    strPrice = detail.real_prc == null ? "0" : Utils.ToStringEx(detail.real_prc + Math.Round(price, 2));
                }
            }
           
            return strPrice;
        }

        /// <summary>
        /// 获取口味打印行（加价以负数显示）
        /// </summary>
        /// <param name="posTastes"></param>
        /// <param name="item_id"></param>
        /// <param name="sheet_no"></param>
        /// <param name="sheet_sort"></param>
        /// <param name="sub_qty"></param>
        /// <param name="add_range"></param>
        /// <returns></returns>
        private List<NewPrintText> GetposBackTaste(List<pos_detailtaste> posTastes, int? item_id, string sheet_no, int? sheet_sort, decimal? sub_qty, out decimal? add_range)
        {
            List<NewPrintText> postasteText = new List<NewPrintText>();
            // Every line from this method uses a fixed 10-point font rather than a template font.
            System.Drawing.Font font = new System.Drawing.Font("宋体", 10);
            decimal mainAddRange = 0;

            mainAddRange = 0;
            add_range = mainAddRange;
            // add_range starts at 0 and gains each taste's surcharge in turn, so its out value is
            // the total for all matching tastes. With no matches it stays 0 and the list is empty.
            if (posTastes.Count > 0)
            {
                //主品做法
                List<pos_detailtaste> DetailTastes = posTastes.FindAll(x => x.item_id == item_id && x.sheet_no == sheet_no && x.sheet_sort == sheet_sort);
                if (DetailTastes != null && DetailTastes.Count > 0)
                {
                    string tastname = string.Empty;
                    for (int k = 0; k < DetailTastes.Count; k++)
                    {
                        // tastname is set only for types "01" and "02". Any other type keeps the
                        // label from the previous taste, or an empty string if it is the first.
                        if (DetailTastes[k].taste_type == "01")
                        {
                            tastname = "做法";
                        }
                        else if (DetailTastes[k].taste_type == "02")
                        {
                            tastname = "口味";
                        }
                        // A null sub_qty is replaced by 0. Per-quantity surcharges then come to 0,
                        // and flat ones are skipped by the sub_qty > 0 test.
                        if (!sub_qty.HasValue)
                        {
                            mainAddRange = 0;
                            sub_qty = mainAddRange;
                        }
                        mainAddRange = 0;
                        decimal? _add_range = mainAddRange;

                        if (DetailTastes[k].add_range != null)
                        {
                            // When qty_dou is "1", the surcharge is multiplied by Main_csqty if
                            // that is positive, otherwise by sub_qty. Example: add_range 2 with
                            // Main_csqty 0 and sub_qty 3 gives 6. For any other qty_dou the flat
                            // add_range is used, but only when sub_qty is positive.
                            if (DetailTastes[k].qty_dou == "1")
                            {
                                if (DetailTastes[k].Main_csqty > 0)
                                {
                                    mainAddRange = DetailTastes[k].Main_csqty;
                                    _add_range = DetailTastes[k].add_range * mainAddRange;
                                }
                                else
                                {
                                    _add_range = DetailTastes[k].add_range * sub_qty;
                                }
                            }
                            else
                            {
                                if (sub_qty > 0)
                                {
                                    _add_range = DetailTastes[k].add_range;
                                }
                            }
                        }


                        // Nullable addition makes the running total null if either side is null. A
                        // null _add_range still prints as 0 below.
                        var addrange2 = add_range + _add_range;
                        add_range = addrange2;
                        // Each taste gives four cells in column order (itemName, itemPrc, itemQty,
                        // itemAmt). The price and quantity cells are empty, and the amount carries
                        // a leading minus sign.
                        postasteText.Add(new NewPrintText { text = tastname + "    " + DetailTastes[k].teste_txt + ":", Typeface = font, IsPrint = true, TypeName = "itemName", Wrap = true });
                        postasteText.Add(new NewPrintText { text = "", Typeface = font, TypeName = "itemPrc", Wrap = false, IsPrint = true });
                        postasteText.Add(new NewPrintText { text = "", Typeface = font, TypeName = "itemQty", Wrap = false, IsPrint = true });
                        postasteText.Add(new NewPrintText { text = "-" + BizCommon.FormatPrice(_add_range == null ? 0 : _add_range.Value), Typeface = font, IsPrint = true, TypeName = "itemAmt", Wrap = false });
                    }
                }
            }
            return postasteText;
        }
        /// <summary>
        /// 获取口味
        /// </summary>
        /// <param name="posTastes"></param>
        /// <param name="item_id"></param>
        /// <param name="sheet_no"></param>
        /// <param name="sheet_sort"></param>
        /// <returns></returns>
        private List<NewPrintText> GetposTaste(List<pos_detailtaste> posTastes, int? item_id, string sheet_no, int? sheet_sort, decimal? sub_qty, List<NewPrintTmplate> listprint, out decimal? add_range)
        {
            List<NewPrintText> postasteText = new List<NewPrintText>();

            decimal mainAddRange = 0;
            mainAddRange = 0;
            add_range = mainAddRange;
            // The surcharge rules match GetposBackTaste: quantity-scaled when qty_dou is "1", flat
            // only for a positive sub_qty, and a null sub_qty counted as 0. add_range returns the
            // running total.
            if (posTastes.Count > 0)
            {

                //主品做法
                List<pos_detailtaste> DetailTastes = posTastes.FindAll(x => x.item_id == item_id && x.sheet_no == sheet_no && x.sheet_sort == sheet_sort);
                if (DetailTastes != null && DetailTastes.Count > 0)
                {
                    string tastname = string.Empty;
                    for (int k = 0; k < DetailTastes.Count; k++)
                    {
                        if (DetailTastes[k].taste_type == "01")
                        {
                            tastname = "做法";
                        }
                        else if (DetailTastes[k].taste_type == "02")
                        {
                            tastname = "口味";
                        }
                        if (!sub_qty.HasValue)
                        {
                            mainAddRange = 0;
                            sub_qty = mainAddRange;
                        }
                        mainAddRange = 0;
                        decimal? _add_range = mainAddRange;

                        if (DetailTastes[k].add_range != null)
                        {
                            if (DetailTastes[k].qty_dou == "1")
                            {
                                if (DetailTastes[k].Main_csqty > 0)
                                {
                                    mainAddRange = DetailTastes[k].Main_csqty;
                                    _add_range = DetailTastes[k].add_range * mainAddRange;
                                }
                                else
                                {
                                    _add_range = DetailTastes[k].add_range * sub_qty;
                                }
                            }
                            else
                            {
                                if (sub_qty > 0)
                                {
                                    _add_range = DetailTastes[k].add_range;
                                }
                            }
                        }

                        var addrange2 = add_range + _add_range;
                        add_range = addrange2;
                    

                     
                        // listprint must contain an entry named NewGetName(15), because its font
                        // is read directly for both cells.
                        NewPrintTmplate printPrc = listprint.Find(x => x.Name == bofModel.NewGetName(15));
                        // Each taste gives two cells: the label and taste text under the
                        // NewGetName(15) column, and the unsigned surcharge under the
                        // NewGetName(14) column.
                        postasteText.Add(new NewPrintText { text = tastname + "    " + DetailTastes[k].teste_txt + ":", Typeface = printPrc.font, TypeName = bofModel.NewGetName(15), Wrap = true });
                        postasteText.Add(new NewPrintText { text = BizCommon.FormatPrice(_add_range == null ? 0 : _add_range.Value), Typeface = printPrc.font, TypeName = bofModel.NewGetName(14), Wrap = false });
                    }
                }
            }
            return postasteText;
        }

        /// <summary>
        /// 根据打印逻辑获取打印菜品
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        private List<pos_detail> GetPrintDetail(List<pos_detail> details)
        {
            var listResult = new List<pos_detail>();

            // PrintTypeIndex 0 returns the same list instance in its original order. Any index
            // other than 0, 1 or 2 returns an empty list.
            switch (PosConfig.PosInstance.PrintStyle.PrintTypeIndex)
            {
                case 0://按上菜单位+菜品分类
                    listResult = details;
                    break;
                case 1://按大类+菜品分类
                    // Groups follow the order in which their first two cls_no characters first
                    // appear, and items keep their original order inside each group. Example:
                    // 0101, 0201, 0102 prints as 0101, 0102, 0201. Each cls_no must have at least
                    // two characters.
                    var printDetail = details
                        .GroupBy(frmDetail => frmDetail.cls_no.Substring(0, 2), (selDetail) => selDetail);
                    foreach (var clsNo in printDetail)
                    {
                        listResult.AddRange(details.Where(p => p.cls_no.Substring(0, 2) == clsNo.Key).ToList());
                    }
                    break;
                case 2://菜品分类
                    // The same reordering is done on the full cls_no, so items with identical
                    // classes print together. Their groups appear in order of first occurrence.
                    var clsNoDetail = details
                        .GroupBy(frmDetail => frmDetail.cls_no, (selDetail) => selDetail);
                    foreach (var clsNo in clsNoDetail)
                    {
                        listResult.AddRange(
                            details.Where(p => p.cls_no == clsNo.Key).ToList());
                    }
                    break;
            }
            return listResult;
        }

        /// <summary>
        /// 获取打印脚本
        /// </summary>
        /// <param name="sFoot"></param>
        /// <returns></returns>
        private List<string> GetPrintFoots(string sFoot)
        {
            List<string> listFoots = new List<string>();

            if (!String.IsNullOrWhiteSpace(sFoot))
            {
                // Six spaces are added before measuring, so they count toward the wrapped width
                // and end the last line.
                sFoot += "      ";
                int nLineNo = 1;
                int nLineLength = PosConfig.PosInstance.PrintStyle.PageWidth;
                if (Print.GetSubString(sFoot) > PosConfig.PosInstance.PrintStyle.PageWidth)//判断脚本是否超过一行
                {
                    // The line count rounds the measured width up to whole pages. Example: width
                    // 70 with PageWidth 32 gives 3 lines.
                    if (Print.GetSubString(sFoot) % PosConfig.PosInstance.PrintStyle.PageWidth == 0)
                    {
                        nLineNo = Print.GetSubString(sFoot) / PosConfig.PosInstance.PrintStyle.PageWidth;
                    }
                    else
                    {
                        nLineNo = Print.GetSubString(sFoot) / PosConfig.PosInstance.PrintStyle.PageWidth + 1;
                    }

                    for (int i = 0; i < nLineNo; i++)
                    {
                        // nLineLength stays at PageWidth until the final slice, which takes the
                        // remainder. For width 70 and PageWidth 32, the slices start at 0, 32 and
                        // 64 with lengths 32, 32 and 6. An exact multiple, such as 64, keeps both
                        // slices at 32.
                        if (nLineLength * (1 + i) > Print.GetSubString(sFoot))
                        {
                            //最后一行
                            nLineLength = Print.GetSubString(sFoot) - nLineLength * i;
                        }
                        else
                        {
                            //不是最后一行
                            nLineLength = PosConfig.PosInstance.PrintStyle.PageWidth;
                        }
                        listFoots.Add(string.Format("{0}\n", Print.GetSubString(sFoot, i * PosConfig.PosInstance.PrintStyle.PageWidth, nLineLength)));
                    }
                }
                else
                {
                    // Text no wider than PageWidth becomes one line. A null or blank footer
                    // returns an empty list.
                    listFoots.Add(string.Format("{0}\n", sFoot));
                }
            }

            return listFoots;
        }




        /// <summary>
        /// 获取银行卡
        /// </summary>
        /// <param name="pays"></param>
        /// <returns></returns>
        private string GetBankCard(List<pos_pay> pays)
        {
            string bankCard = string.Empty;

            foreach (var pay in pays)
            {
                // Only the trade_no of the first payment whose pay_way is "101" is used. Later
                // matches are ignored, and no match returns an empty string.
                if (pay.pay_way == "101")
                {
                    bankCard = pay.trade_no;
                    break;
                }
            }
            //隐藏银行卡中间数字串
            if (!string.IsNullOrWhiteSpace(bankCard) && bankCard.Length > 6)
            {
                // Values longer than 6 characters keep their first 2 and last 4 characters around
                // eight asterisks; for example, 1234567890123456 becomes 12********3456. Shorter
                // values are returned unmasked.
                bankCard = bankCard.Substring(0, 2) + "********" + bankCard.Substring(bankCard.Length - 4, 4);
            }
            return bankCard;
        }


        /// <summary>
        /// 获取菜品口味打印文本
        /// </summary>
        /// <param name="detailTastes"></param>
        /// <param name="itemId"></param>
        /// <returns></returns>
        private string GetTastePrintText(List<pos_detailtaste> detailTastes, int itemId)
        {
            var printTexts = new StringBuilder();
            decimal addRance = 0;
            try
            {
                if (detailTastes != null)
                {
                    // Tastes are filtered only by item_id, so the same item on different sheets or
                    // lines is merged here.
                    var currentTastes = detailTastes.Where(p => p.item_id == itemId);
                    if (currentTastes != null && currentTastes.Count() > 0)
                    {
                        // The text is the taste-method label, then each taste_name preceded by a
                        // space and followed by a comma, then the summed surcharge with two
                        // decimals. Example: " Less salt, Spicy,加价:3.00" after the label.
                        printTexts.Append("口味做法:");
                        foreach (var taste in currentTastes)
                        {
                            printTexts.AppendFormat(" {0},", taste.taste_name);
                            // A null add_range counts as no surcharge.
                            addRance += taste.add_range.GetValueOrDefault();
                        }

                        printTexts.AppendFormat("加价:{0}", addRance.ToString("0.00"));
                    }

                    //调用均分处理
                    var textArray = GetStrLine(Utils.ToStringEx(printTexts));
                    printTexts = new StringBuilder();
                    foreach (var str in textArray)
                    {
                        printTexts.Append(str + "\n");
                    }
                }
            }
            catch (Exception ex)
            {
                // On an exception the error is logged, and whatever printTexts held at that point
                // is returned. A null detailTastes returns an empty string.
                Log.WriteLog(typeof(BizSale), ex);
            }
            var result = Utils.ToStringEx(printTexts);
            return result;
        }
    }
}
