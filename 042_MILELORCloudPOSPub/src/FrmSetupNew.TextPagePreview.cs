/*
 * Draws a receipt preview onto the page-style image in the setup panel's picture box, using fixed
 * sample data plus a few configured strings. DrawTextPage chooses one of two layouts. When the
 * new-ticket panel is active and the trade is FASHOIN, it places text through DrawHelper.DrawItem,
 * which collects PrintItemModel records that are painted in one pass at the end. Otherwise it
 * builds padded column strings with Print.GetPrintText and Print.GetPrintNum and draws each line
 * straight away through DrawImg. GetSumPageWidth and ChkPageWidth compare the configured column
 * widths with the configured page width, and the three handlers copy money-box settings from the
 * panel into setupSet.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using MILELOR.Utility;
using MILELOR.Cloud.POS.ResourcesEx.Properties;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.ControlEx;

namespace MILELOR.Cloud.POS.Pub
{
    public partial class FrmSetupNew : FrmBase
    {
        /// <summary>
        /// 绘制文本打印新小票页
        /// </summary>
        private void DrawTextPage() {
            // Any exception in either layout is only logged, so a failure part-way leaves the
            // picture box showing whatever had been drawn up to that point.
            try {
                // Set to true once the first layout has run, even if it painted nothing, which
                // stops the column-string layout below from also running; it stays false when any
                // of the three conditions fails.
                bool isOldPage = false;
                // All three must hold: the new-ticket panel is visible, its button is checked, and
                // the trade setting is FASHOIN; in every other case control falls through to the
                // column-string layout.
                if (pnlPageSet.pnlPrintNewTicket.Visible && pnlPageSet.btnPrintNewTicket.Checked && SysPara.Trade == PosTrade.FASHOIN) {
                    // DrawItem appends a record for each piece of text it places; nothing reaches
                    // the image until the paint loop near the end walks this list.
                    List<PrintItemModel> items = new List<PrintItemModel>();
                    bool isTraditional = pnlPageSet.cbxTraditional.Checked;
                    // The resource image is assigned first and then read back, so the Graphics
                    // created below draws onto the same Image object the picture box holds.
                    pnlPageSet.picPageStyle.Image = Resources.pageStyle;
                    Image image = pnlPageSet.picPageStyle.Image;
                    Graphics g = Graphics.FromImage(image);
                    // Leaves a 20-pixel margin on each side: an image 400 pixels wide gives
                    // pageWidth 360, with text starting at x = 20.
                    float pageWidth = Convert.ToSingle(image.Width) - 40;
                    float startPointX = 20F;
                    float startPointY = 40F;
                    Font fontTitle = new Font("宋体", 12);
                    Font fontText = new Font("宋体", 12);
                    StringFormat stringFormat = StringFormat.GenericTypographic;
                    //MeasureTrailingSpaces是为了显示后面的空字符串,不然打印出来就没有
                    stringFormat.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;
                    string text = string.Empty;
                    //标题,打印机体只打印一行
                    text = BizSystem.GetValue("1001",false);
                    // Only a non-empty value is drawn, so an unset key adds no row and does not
                    // move the cursor down.
                    if(Utils.ToStringEx(text,true) != "")
                    {
                        // The conversion runs before DrawItem, so the recorded item carries the
                        // converted text and is placed according to that text.
                        text = DrawHelper.ToTraditionalChinese(isTraditional, text);
                        // DrawItem moves startPointX and startPointY through ref. The flag is true
                        // for the last cell of each row and false for earlier cells, and this
                        // method never advances Y between rows, so the row break comes from
                        // DrawItem.
                        DrawHelper.DrawItem(g, pageWidth, text, fontTitle, true, ContentAlignment.TopCenter, ref items, ref startPointX, ref startPointY);
                        // X is reset to the left margin because DrawItem may have moved it through
                        // the ref parameter.
                        startPointX = 20F;
                    }
                

                    //副标
                    text = BizSystem.GetValue("1006",false);
                    if(Utils.ToStringEx(text,true) != "")
                    {
                        text = DrawHelper.ToTraditionalChinese(isTraditional, text);
                        DrawHelper.DrawItem(g, pageWidth, text, fontTitle, true, ContentAlignment.TopCenter, ref items, ref startPointX, ref startPointY);
                        startPointX = 20F;
                    }
                
                    // Each TryUse call gets a built-in label and the matching title from
                    // setupPrintTitleSet; StringOp decides which of the two is returned.
                    string strPrintOperId = StringOp.TryUse("工号",
                            SysPara.Instance.setupPrintTitleSet.PrintOperId);
                    string strPrintJh = StringOp.TryUse("机号",
                            SysPara.Instance.setupPrintTitleSet.PrintJH);
                    //操作员信息
                    text = DrawHelper.ToTraditionalChinese(isTraditional, strPrintOperId + ":" + SysPara.operId + " " + strPrintJh + ":" + SysPara.Jh);
                    DrawHelper.DrawItem(g, pageWidth, text, fontText, true, ContentAlignment.TopLeft, ref items, ref startPointX, ref startPointY);
                    startPointX = 20F;


                    //注，可切换繁简体
                    if (pnlPageSet.ChkExPageSet_name.Checked && pnlPageSet.ChkExPageSet_Subno.Checked 
                            && pnlPageSet.ChkExPageSet_Barcode.Checked &&
                        pnlPageSet.ChkExPageSet_Color.Checked && pnlPageSet.ChkExPageSet_Size.Checked && pnlPageSet.ChkExPageSet_price.Checked &&
                        pnlPageSet.ChkExPageSet_qty.Checked && pnlPageSet.ChkExPageSet_unit.Checked &&
                        pnlPageSet.ChkExPageSet_sumMoney.Checked) {
                        startPointX = 20F;
                        //打印品名
                        text = StringOp.TryUse("品名",
                            SysPara.Instance.setupPrintTitleSet.PrintItemName);
                        //可切换繁简体
                        text = DrawHelper.ToTraditionalChinese(text);
                        DrawHelper.DrawItem(g, pageWidth, text, fontText, true, ContentAlignment.TopLeft, ref items, ref startPointX, ref startPointY);
                        //只需要计算一次值
                        float tmpWidth = pageWidth / 3;

                        float col3Width = (pageWidth - tmpWidth) / 2;//4份
                        float col2Width = col3Width * 2 / 3;  //2:1
                        float col4Width = pageWidth - tmpWidth - col3Width - col2Width;

                        // Every row of four cells starts again from the left margin; only the
                        // first cell of a row begins at x = 20.
                        startPointX = 20F;
                        //打印某一项
                        text = StringOp.TryUse("条码",
                            SysPara.Instance.setupPrintTitleSet.PrintItemBarcode);
                        text = DrawHelper.ToTraditionalChinese(isTraditional, text);
                        DrawHelper.DrawItem(g, tmpWidth, text, fontText, false, ContentAlignment.TopLeft, ref items,
                                            ref startPointX, ref startPointY);
                        text = StringOp.TryUse("颜色", SysPara.Instance.setupPrintTitleSet.PrintItemColor);
                        // The second cell starts at x = tmpWidth (120 in the example), not at
                        // margin plus tmpWidth, so it begins 20 pixels before the first cell's
                        // full width ends.
                        startPointX = tmpWidth;
                        text = DrawHelper.ToTraditionalChinese(isTraditional, text);
                        DrawHelper.DrawItem(g, col2Width, text, fontText, false, ContentAlignment.TopLeft, ref items, ref startPointX,
                                            ref startPointY);
                        text = StringOp.TryUse("数量", SysPara.Instance.setupPrintTitleSet.PrintItemQty);
                        // The next X is whatever DrawItem left in startPointX plus the previous
                        // cell's width. If DrawItem leaves X unchanged on a non-final cell, the
                        // example places the cells at 120, 200 and 240.
                        startPointX = startPointX + col2Width;
                        text = DrawHelper.ToTraditionalChinese(isTraditional, text);
                        DrawHelper.DrawItem(g, col4Width, text, fontText, false, ContentAlignment.TopCenter, ref items, ref startPointX,
                                            ref startPointY);
                        text = StringOp.TryUse("单价", SysPara.Instance.setupPrintTitleSet.PrintItemPrc);
                        startPointX = startPointX + col4Width;
                        text = DrawHelper.ToTraditionalChinese(isTraditional, text);
                        // The price header is the last cell of the row, so it goes right-aligned
                        // with the flag set to end the row.
                        DrawHelper.DrawItem(g, col3Width, text, fontText, true, ContentAlignment.TopRight, ref items, ref startPointX,
                                            ref startPointY);

                        // The second header row repeats the same four-column geometry, so subno,
                        // size, unit and subtotal line up under barcode, color, quantity and
                        // price.
                        startPointX = 20F;
                        //打印某一项
                        text = StringOp.TryUse("货号",
                            SysPara.Instance.setupPrintTitleSet.PrintItemSubno);
                        text = DrawHelper.ToTraditionalChinese(isTraditional, text);
                        DrawHelper.DrawItem(g, tmpWidth, text, fontText, false, ContentAlignment.TopLeft, ref items,
                                            ref startPointX, ref startPointY);
                        // The label is fetched and X is reset on one line; the order matters only
                        // in that X must be tmpWidth before the DrawItem call below.
                        text = StringOp.TryUse("尺码", SysPara.Instance.setupPrintTitleSet.PrintItemCm); startPointX = tmpWidth;
                        text = DrawHelper.ToTraditionalChinese(isTraditional, text);
                        DrawHelper.DrawItem(g, col2Width, text, fontText, false, ContentAlignment.TopLeft, ref items,
                                            ref startPointX, ref startPointY);

                        text = StringOp.TryUse("单位", SysPara.Instance.setupPrintTitleSet.PrintItemUnit);
                        startPointX = startPointX + col2Width;
                        text = DrawHelper.ToTraditionalChinese(isTraditional, text);
                        DrawHelper.DrawItem(g, col4Width, text, fontText, false, ContentAlignment.TopCenter, ref items,
                                            ref startPointX, ref startPointY);
                        text = StringOp.TryUse("小计", SysPara.Instance.setupPrintTitleSet.PrintItemAmt);
                        startPointX = startPointX + col4Width;
                        text = DrawHelper.ToTraditionalChinese(isTraditional, text);
                        DrawHelper.DrawItem(g, col3Width, text, fontText, true, ContentAlignment.TopRight, ref items,
                                            ref startPointX, ref startPointY);

                        startPointX = 20F;
                        //画横线,先算出横线数量
                        text = PrinterHelper.SplitString(g, fontText, "=", pageWidth);
                        DrawHelper.DrawItem(g, pageWidth, text, fontText, true, ContentAlignment.TopLeft, ref items,
                                            ref startPointX, ref startPointY);


                        //假数据
                        startPointX = 20F;
                        // From here on the rows are fixed sample values: a product line spanning
                        // the page, then two rows that follow the two header rows cell for cell.
                        text = "1、男士休闲裤C002";
                        text = DrawHelper.ToTraditionalChinese(isTraditional, text);
                        DrawHelper.DrawItem(g, pageWidth, text, fontText, true, ContentAlignment.TopLeft, ref items,
                                            ref startPointX, ref startPointY);

                        text = "00170071";
                        text = DrawHelper.ToTraditionalChinese(isTraditional, text);
                        DrawHelper.DrawItem(g, tmpWidth, text, fontText, false, ContentAlignment.TopLeft, ref items,
                                            ref startPointX, ref startPointY);

                        text = "黑色";
                        startPointX = tmpWidth;
                        text = DrawHelper.ToTraditionalChinese(isTraditional, text);
                        DrawHelper.DrawItem(g, col2Width, text, fontText, false, ContentAlignment.TopLeft, ref items,
                                            ref startPointX, ref startPointY);

                        // The sample quantity 1 goes through FormatQty and TrimZero, and the price
                        // 69 through FormatPrice, so the preview shows whatever number formatting
                        // those helpers apply.
                        text = BizCommon.TrimZero(BizCommon.FormatQty(1));
                        startPointX = startPointX + col2Width;
                        text = DrawHelper.ToTraditionalChinese(isTraditional, text);
                        DrawHelper.DrawItem(g, col4Width, text, fontText, false, ContentAlignment.TopCenter, ref items,
                                            ref startPointX, ref startPointY);

                        text = BizCommon.FormatPrice(69);
                        startPointX = startPointX + col4Width;
                        text = DrawHelper.ToTraditionalChinese(isTraditional, text);
                        DrawHelper.DrawItem(g, col3Width, text, fontText, true, ContentAlignment.TopRight, ref items,
                                            ref startPointX, ref startPointY);

                        startPointX = 20F;
                        text = "17007";
                        text = DrawHelper.ToTraditionalChinese(isTraditional, text);
                        DrawHelper.DrawItem(g, tmpWidth, text, fontText, false, ContentAlignment.TopLeft, ref items,
                                            ref startPointX, ref startPointY);

                        text = "L";
                        startPointX = tmpWidth;
                        text = DrawHelper.ToTraditionalChinese(isTraditional, text);
                        DrawHelper.DrawItem(g, col2Width, text, fontText, false, ContentAlignment.TopLeft, ref items,
                                            ref startPointX, ref startPointY);

                        text = "件";
                        startPointX = startPointX + col2Width;
                        text = DrawHelper.ToTraditionalChinese(isTraditional, text);
                        DrawHelper.DrawItem(g, col4Width, text, fontText, false, ContentAlignment.TopCenter, ref items,
                                            ref startPointX, ref startPointY);
                        // The subtotal cell uses UtilityHandler.TryMath on the same 69, so it is
                        // formatted by a different helper than the price cell above it.
                        text = UtilityHandler.TryMath(69);
                        startPointX = startPointX + col4Width;
                        text = DrawHelper.ToTraditionalChinese(isTraditional, text);
                        DrawHelper.DrawItem(g, col3Width, text, fontText, true, ContentAlignment.TopRight, ref items,
                                            ref startPointX, ref startPointY);
                    }
                    // The totals block and the final paint run only if DrawItem recorded at least
                    // one item; otherwise the image keeps the bare page style.
                    if (items.Count > 0) {
                        //实收人民币
                        startPointX = 20F;
                        //总高度也要加上去
                        startPointY += 20F;
                        // The totals are fixed strings chosen to match the single sample item
                        // priced 69.
                        text = "实收人民币：69.00";
                        text = DrawHelper.ToTraditionalChinese(isTraditional, text);
                        DrawHelper.DrawItem(g, pageWidth, text, fontText, true, ContentAlignment.TopLeft, ref items,
                                            ref startPointX, ref startPointY);
                        //应收金额
                        startPointX = 20F;
                        text = "应收金额：69.00";
                        text = DrawHelper.ToTraditionalChinese(isTraditional, text);
                        DrawHelper.DrawItem(g, pageWidth, text, fontText, true, ContentAlignment.TopLeft, ref items,
                                            ref startPointX, ref startPointY);
                        //找零
                        startPointX = 20F;
                        text = "找零：00.00";
                        text = DrawHelper.ToTraditionalChinese(isTraditional, text);
                        DrawHelper.DrawItem(g, pageWidth, text, fontText, true, ContentAlignment.TopLeft, ref items,
                                            ref startPointX, ref startPointY);
                        startPointX = 20F;
                        // The four trailing configured strings are handled like the title: each is
                        // drawn full width only when non-empty, and X is reset before each one.
                        text = BizSystem.GetValue("1002",false);
                        if(Utils.ToStringEx(text,true) != "")
                        {
                            text = DrawHelper.ToTraditionalChinese(isTraditional, text);
                            DrawHelper.DrawItem(g, pageWidth, text, fontText, true, ContentAlignment.TopLeft, ref items,
                                                ref startPointX, ref startPointY);
                        }
                        startPointX = 20F;
                        text = BizSystem.GetValue("1003",false);
                        if(Utils.ToStringEx(text,true) != "")
                        {
                            text = DrawHelper.ToTraditionalChinese(isTraditional, text);
                            DrawHelper.DrawItem(g, pageWidth, text, fontText, true, ContentAlignment.TopLeft, ref items,
                                                ref startPointX, ref startPointY);
                        }
                        startPointX = 20F;
                        text = BizSystem.GetValue("1004",false);
                        if(Utils.ToStringEx(text,true) != "")
                        {
                            text = DrawHelper.ToTraditionalChinese(isTraditional, text);
                            DrawHelper.DrawItem(g, pageWidth, text, fontText, true, ContentAlignment.TopLeft, ref items,
                                                ref startPointX, ref startPointY);
                        }
                        startPointX = 20F;
                        text = BizSystem.GetValue("1005",false);
                        if(Utils.ToStringEx(text,true) != "")
                        {
                            text = DrawHelper.ToTraditionalChinese(isTraditional, text);
                            DrawHelper.DrawItem(g, pageWidth, text, fontText, true, ContentAlignment.TopLeft, ref items,
                                                ref startPointX, ref startPointY);
                        }
                        // Each record is painted with its own text, font, color, rectangle and
                        // format; a brush is created and disposed for every item.
                        foreach (PrintItemModel item in items) {
                            using (SolidBrush itemBrush = new SolidBrush(item.Color)) {
                                g.DrawString(item.Text, item.Font, itemBrush, item.Rectangle,
                                             item.StringFormat);
                            }
                            g.Save();
                        }
                        // Assigning the Image back makes the picture box show the painted content.
                        pnlPageSet.picPageStyle.Image = image;
                    }
                    // Set even when items was empty, so once the first condition has passed the
                    // column-string layout never runs in the same call.
                    isOldPage = true;
                    g.Dispose();
                    fontTitle.Dispose();
                    fontText.Dispose();
                }
                // Column-string layout: each line is one string padded into columns by the Print
                // helpers and drawn with DrawImg at a Y that this method steps down.
                if (!isOldPage) {
                    // Used as the padded width of the first column (name header, color/size,
                    // discount text) and added to the price width in some sample rows.
                    int colFontSize = 10;//列之间的距离（写死）
                    int wdItemName = pnlPageSet.ndExPageSet_namewd.Value;//名称宽度
                    int wdItemQty = pnlPageSet.ndExPageSet_qtyWd2.Value; //数量宽度
                    int wdItemPrc = pnlPageSet.ndExPageSet_priceWd.Value;//单价宽度
                    int wdItemAmt = pnlPageSet.ndExPageSet_sumMoneyWd.Value; //实际金额宽度
                    int wdItemBarcode = pnlPageSet.ndExPageSet_barcodewd.Value;//条码宽度
                    int wdItemSubNo = pnlPageSet.ndExPageSet_subnowd.Value;//货号宽度
                    //是否按换行
                    setupSet.setupPrintPageSet.IsPrintSubNoNewLine = pnlPageSet.ChkExPageSet_FeedLine.Checked;
                    //是否品名独立一行
                    setupSet.setupPrintPageSet.IsPrintNameOnlyRow = pnlPageSet.chkNameonlyRow.Checked;
                    float startX = 20;//起始坐标
                    float startY = 40;//起始坐标
                    //打印头标题
                    string receiptTitle = BizSystem.GetValue("1001",false); //title
                    string receiptMsg = BizSystem.GetValue("1006",false); //sign
                    // DrawImg opens its own Graphics on img for each line, so every call below
                    // draws onto this same image object.
                    pnlPageSet.picPageStyle.Image = Resources.pageStyle;
                    Image img = pnlPageSet.picPageStyle.Image;
                    DrawImg(startX, startY, receiptTitle, img);
                    // The title and message rows each take 25 pixels and the header takes 30;
                    // product rows step by 20.
                    startY += 25;
                    DrawImg(startX, startY, receiptMsg, img);
                    startY += 25;
                    string headItemName = "品名";
                    string headItemQty = "数量";
                    string headItemPrc = "价格";
                    string headItemAmt = "小计";
                    string headColor = string.Empty;
                    string headSize = string.Empty;

                    if (pnlPageSet.ChkExPageSet_unit.Checked) {
                        headItemQty = "数量单位";
                    }
                    // The barcode check comes after the subno check, so when both boxes are ticked
                    // the header reads the barcode label.
                    if (pnlPageSet.ChkExPageSet_Subno.Checked) {
                        headItemName = "货号/品名";
                    }
                    if (pnlPageSet.ChkExPageSet_Barcode.Checked) {
                        headItemName = "条码/品名";
                    }

                    //品名
                    headSize += Print.GetPrintText(headItemName, colFontSize);
                    // FASHOIN puts quantity before price in the header and non-FASHOIN puts price
                    // before quantity; the sample rows below keep the same orders.
                    if (SysPara.Trade == PosTrade.FASHOIN)
                    {
                        if (pnlPageSet.ChkExPageSet_qty.Checked)
                        {
                            headSize += Print.GetPrintNum(headItemQty, wdItemQty);
                        }
                        if (pnlPageSet.ChkExPageSet_price.Checked)
                        {
                            headSize += Print.GetPrintNum(headItemPrc, wdItemPrc);
                        }
                    }
                    else
                    {
                        if (pnlPageSet.ChkExPageSet_price.Checked)
                        {
                            headSize += Print.GetPrintNum(headItemPrc, wdItemPrc);
                        }
                        if (pnlPageSet.ChkExPageSet_qty.Checked)
                        {
                            headSize += Print.GetPrintNum(headItemQty, wdItemQty);
                        }
                    }

                    // The subtotal column is always appended last, after quantity and price in
                    // either order.
                    if (pnlPageSet.ChkExPageSet_sumMoney.Checked) {
                        headSize += Print.GetPrintNum(headItemAmt, wdItemAmt);
                    }

                    // The whole header is drawn in one DrawImg call, so columns line up only
                    // through string padding, not through pixel positions.
                    DrawImg(startX, startY, headSize, img);
                    startY += 30;

                    #region
                    //假数据来实现打印即将交易小票的格式
                    //名称独立成行的判断，是原来的，加入其他列
                    headItemName = "阿迪达斯男士滋润日霜";
                    string subTitle = "(小份)";//子标题
                    headItemQty = "10.00"; //数量
                    headItemPrc = "20.00"; //价格
                    headItemAmt = "200.00";//小计
                    string tmpSize = "";
                    //按格式打印时，第一行无品名
                    if (setupSet.setupPrintPageSet.IsPrintNameOnlyRow) {
                        //输出样式合并
                        if (pnlPageSet.ChkExPageSet_Subno.Checked) {
                            // tmpSize starts with the subno and barcode pieces here, so in the
                            // FASHOIN branch below the color/size row also begins with them.
                            tmpSize += Print.GetPrintText("000001", wdItemSubNo);
                        }
                        if (pnlPageSet.ChkExPageSet_Barcode.Checked) {
                            tmpSize += Print.GetPrintText("6914068012810", wdItemBarcode);
                        }
                        // FASHOIN draws three rows: codes plus name, then color/size with the
                        // sample price and subtotal, then discount with quantity, price and
                        // subtotal.
                        if (SysPara.Trade == PosTrade.FASHOIN)
                        {
                            if (pnlPageSet.ChkExPageSet_Subno.Checked)
                            {
                                headColor += Print.GetPrintText("000001", wdItemSubNo);
                            }
                            if (pnlPageSet.ChkExPageSet_Barcode.Checked)
                            {
                                headColor += Print.GetPrintText("6914068012810", wdItemBarcode);
                            }
                            headColor += Print.GetPrintText(headItemName, wdItemName);
                            DrawImg(startX, startY, headColor, img);
                            startY += 20;
                            startX = 20;
                            // The color/size text is padded to colFontSize, and the sample price
                            // after it is padded to colFontSize + wdItemPrc.
                            tmpSize += Print.GetPrintText("紫/L", colFontSize);
                            if (pnlPageSet.ChkExPageSet_price.Checked)
                            {
                                tmpSize += Print.GetPrintNum("40.00", colFontSize + wdItemPrc);
                            }
                            if (pnlPageSet.ChkExPageSet_sumMoney.Checked)
                            {
                                tmpSize += Print.GetPrintNum("400.00", wdItemPrc);
                            }
                            else
                            {
                                // A padded blank keeps the row the same length when the subtotal
                                // column is off.
                                tmpSize += Print.GetPrintNum(" ", wdItemPrc);
                            }
                            DrawImg(startX, startY, tmpSize, img);
                            // tmpSize is cleared after drawing so the next row starts empty
                            // instead of repeating the text just drawn.
                            tmpSize = string.Empty;
                            startY += 20;
                            startX = 20;
                            // The discount rate takes precedence over the allowance checkbox; when
                            // neither is ticked, a padded blank holds the first column's place.
                            if (pnlPageSet.ChkExPageSet_DiscountRate.Checked)
                            {
                                tmpSize += Print.GetPrintText("折扣：50%", colFontSize);
                            }
                            else if (pnlPageSet.chkbtnPrintItemZRAmt.Checked)
                            {
                                tmpSize += Print.GetPrintText("折让：200", colFontSize);
                            }
                            else
                            {
                                tmpSize += Print.GetPrintText(" ", colFontSize);
                            }
                            // The unit appears only as a suffix on the quantity; with unit ticked
                            // and quantity cleared, neither is printed.
                            if (pnlPageSet.ChkExPageSet_qty.Checked && pnlPageSet.ChkExPageSet_unit.Checked) {
                                tmpSize += Print.GetPrintNum(headItemQty + "/瓶", wdItemQty);
                            } else if (pnlPageSet.ChkExPageSet_qty.Checked) {
                                tmpSize += Print.GetPrintNum(headItemQty, wdItemQty);
                            }

                            if (pnlPageSet.ChkExPageSet_price.Checked)
                            {
                                tmpSize += Print.GetPrintNum(headItemPrc, wdItemPrc);
                            }
                            if (pnlPageSet.ChkExPageSet_sumMoney.Checked)
                            {
                                tmpSize += Print.GetPrintNum(headItemAmt, wdItemAmt);
                            }
                            DrawImg(startX, startY, tmpSize, img);
                            startY += 20;
                            startX = 20;
                        }
                        else
                        {
                            if (pnlPageSet.ChkExPageSet_price.Checked)
                            {
                                tmpSize += Print.GetPrintNum(headItemPrc, colFontSize + wdItemPrc);
                            }
                            if (pnlPageSet.ChkExPageSet_qty.Checked && pnlPageSet.ChkExPageSet_unit.Checked)
                            {
                                tmpSize += Print.GetPrintNum(headItemQty + "/瓶", wdItemQty);
                            }
                            else if (pnlPageSet.ChkExPageSet_qty.Checked)
                            {
                                tmpSize += Print.GetPrintNum(headItemQty, wdItemQty);
                            }
                            if (pnlPageSet.ChkExPageSet_sumMoney.Checked)
                            {
                                tmpSize += Print.GetPrintNum(headItemAmt, wdItemAmt);
                            }
                            DrawImg(startX, startY, tmpSize, img);
                            startY += 20;
                            startX = 20;
                            headColor += Print.GetPrintText(headItemName, wdItemName);
                            if (pnlPageSet.chkIsShowitemsize.Checked)
                                headColor += Print.GetPrintText(subTitle, wdItemBarcode);
                            DrawImg(startX, startY, headColor, img);
                            startY += 20;
                            startX = 20;
                        }//固定打印h货号/色码/数量/价格/小计
                    }
                    #endregion

                    #region 段落对齐
                    else if (setupSet.setupPrintPageSet.IsPrintSubNoNewLine)
                    {
                        if (pnlPageSet.ChkExPageSet_Subno.Checked) {
                            headColor += Print.GetPrintText("000001", wdItemSubNo);
                        }
                        if (pnlPageSet.ChkExPageSet_Barcode.Checked) {
                            headColor += Print.GetPrintText("6914068012810", wdItemBarcode);
                        }
                        // The name is padded to wdItemName, so a long sample name is shaped by
                        // that width setting.
                        headColor += Print.GetPrintText(headItemName, wdItemName);
                        //换行去掉尺码

                        DrawImg(startX, startY, headColor, img);
                        startY += 20;
                        startX = 20;
                        if (SysPara.Trade == PosTrade.FASHOIN)
                        {
                            tmpSize += Print.GetPrintText("紫/L", colFontSize);
                            if (pnlPageSet.ChkExPageSet_price.Checked)
                            {
                                tmpSize += Print.GetPrintNum("40.00", colFontSize + wdItemPrc);
                            }
                            if (pnlPageSet.ChkExPageSet_sumMoney.Checked)
                            {
                                tmpSize += Print.GetPrintNum("400.00", wdItemPrc);
                            }
                            else
                            {
                                tmpSize += Print.GetPrintNum(" ", wdItemPrc);
                            }
                            DrawImg(startX, startY, tmpSize, img);
                            tmpSize = string.Empty;
                            startY += 20;
                            startX = 20;
                            if (pnlPageSet.ChkExPageSet_DiscountRate.Checked)
                            {
                                tmpSize += Print.GetPrintText("折扣：50%", colFontSize);
                            }
                            else if (pnlPageSet.chkbtnPrintItemZRAmt.Checked)
                            {
                                tmpSize += Print.GetPrintText("折让：200", colFontSize);
                            }
                            else
                            {
                                tmpSize += Print.GetPrintText(" ", colFontSize);
                            }
                            if (pnlPageSet.ChkExPageSet_qty.Checked && pnlPageSet.ChkExPageSet_unit.Checked)
                            {
                                tmpSize += Print.GetPrintNum(headItemQty + "/瓶", wdItemQty);
                            }
                            else if (pnlPageSet.ChkExPageSet_qty.Checked)
                            {
                                tmpSize += Print.GetPrintNum(headItemQty, wdItemQty);
                            }

                            if (pnlPageSet.ChkExPageSet_price.Checked)
                            {
                                tmpSize += Print.GetPrintNum(headItemPrc, wdItemPrc);
                            }
                            if (pnlPageSet.ChkExPageSet_sumMoney.Checked)
                            {
                                tmpSize += Print.GetPrintNum(headItemAmt, wdItemAmt);
                            }
                            DrawImg(startX, startY, tmpSize, img);
                            startY += 20;
                            startX = 20;
                        }
                        else
                        {
                            // For non-FASHOIN this layout draws only the numbers row after the
                            // name row, with no discount row.
                            if (pnlPageSet.ChkExPageSet_price.Checked)
                            {
                                tmpSize += Print.GetPrintNum(headItemPrc, colFontSize + wdItemPrc);
                            }
                            if (pnlPageSet.ChkExPageSet_qty.Checked && pnlPageSet.ChkExPageSet_unit.Checked)
                            {
                                tmpSize += Print.GetPrintNum(headItemQty + "/瓶", wdItemQty);
                            }
                            else if (pnlPageSet.ChkExPageSet_qty.Checked)
                            {
                                tmpSize += Print.GetPrintNum(headItemQty, wdItemQty);
                            }
                            if (pnlPageSet.ChkExPageSet_sumMoney.Checked)
                            {
                                tmpSize += Print.GetPrintNum(headItemAmt, wdItemAmt);
                            }
                            DrawImg(startX, startY, tmpSize, img);
                            startY += 20;
                            startX = 20;
                        }
                    }
                    #endregion

                    #region 其他
                    else
                    {
                        // Default layout: for FASHOIN the rows match the other layouts, while
                        // non-FASHOIN puts codes, name and numbers together on one line.
                        if(SysPara.Trade == PosTrade.FASHOIN)
                        {
                            if (pnlPageSet.ChkExPageSet_Subno.Checked) {
                                headColor += Print.GetPrintText("000001", wdItemSubNo);
                            }
                            if (pnlPageSet.ChkExPageSet_Barcode.Checked) {
                                headColor += Print.GetPrintText("6914068012810", wdItemBarcode);
                            }
                            headColor += Print.GetPrintText(headItemName, wdItemName);
                            DrawImg(startX, startY, headColor, img);
                            startY += 20;
                            startX = 20;
                            tmpSize += Print.GetPrintText("紫/L", colFontSize);
                            if (pnlPageSet.ChkExPageSet_price.Checked)
                            {
                                tmpSize += Print.GetPrintNum("40.00", colFontSize + wdItemPrc);
                            }
                            if (pnlPageSet.ChkExPageSet_sumMoney.Checked)
                            {
                                tmpSize += Print.GetPrintNum("400.00", wdItemPrc);
                            }
                            else
                            {
                                tmpSize += Print.GetPrintNum(" ", wdItemPrc);
                            }
                            DrawImg(startX, startY, tmpSize, img);
                            tmpSize = string.Empty;
                            startY += 20;
                            startX = 20;
                            if (pnlPageSet.ChkExPageSet_DiscountRate.Checked)
                            {
                                tmpSize += Print.GetPrintText("折扣：50%", colFontSize);
                            }
                            else if (pnlPageSet.chkbtnPrintItemZRAmt.Checked)
                            {
                                tmpSize += Print.GetPrintText("折让：200", colFontSize);
                            }
                            else
                            {
                                tmpSize += Print.GetPrintText(" ", colFontSize);
                            }
                            if (pnlPageSet.ChkExPageSet_qty.Checked && pnlPageSet.ChkExPageSet_unit.Checked)
                            {
                                tmpSize += Print.GetPrintNum(headItemQty + "/瓶", wdItemQty);
                            }
                            else if (pnlPageSet.ChkExPageSet_qty.Checked)
                            {
                                tmpSize += Print.GetPrintNum(headItemQty, wdItemQty);
                            }

                            if (pnlPageSet.ChkExPageSet_price.Checked)
                            {
                                tmpSize += Print.GetPrintNum(headItemPrc, wdItemPrc);
                            }
                            if (pnlPageSet.ChkExPageSet_sumMoney.Checked)
                            {
                                tmpSize += Print.GetPrintNum(headItemAmt, wdItemAmt);
                            }
                            // No Y step follows this row or the one in the non-FASHOIN branch; the
                            // totals section below adds at least 50 before drawing again.
                            DrawImg(startX, startY, tmpSize, img);
                        }
                        else
                        {
                            if (pnlPageSet.ChkExPageSet_Subno.Checked)
                                headColor += Print.GetPrintText("000001", wdItemSubNo);
                            if (pnlPageSet.ChkExPageSet_Barcode.Checked)
                                headColor += Print.GetPrintText("6914068012810", wdItemBarcode);
                            headColor += Print.GetPrintText(headItemName, wdItemName);
                            if (pnlPageSet.chkIsShowitemsize.Checked)
                                headColor += Print.GetPrintText(subTitle, wdItemName);
                            // The assembled name part is padded once more to wdItemName, so it
                            // forms the first column of the same row as the numbers.
                            tmpSize = Print.GetPrintText(headColor, wdItemName);
                            if (pnlPageSet.ChkExPageSet_price.Checked)
                            {
                                tmpSize += Print.GetPrintNum(headItemPrc, wdItemPrc);
                            }
                            if (pnlPageSet.ChkExPageSet_qty.Checked && pnlPageSet.ChkExPageSet_unit.Checked)
                            {
                                tmpSize += Print.GetPrintNum(headItemQty + "/瓶", wdItemQty);
                            }
                            else if (pnlPageSet.ChkExPageSet_qty.Checked)
                            {
                                tmpSize += Print.GetPrintNum(headItemQty, wdItemQty);
                            }
                            if (pnlPageSet.ChkExPageSet_sumMoney.Checked)
                            {
                                tmpSize += Print.GetPrintNum(headItemAmt, wdItemAmt);
                            }
                            DrawImg(startX, startY, tmpSize, img);
                        }
                    }
                    #endregion

                    #region 共计项目编辑
                    string strItemSumAmt, strInAmt, strChangeAmt, strAddMsg1, strAddMsg2;
                    // The original-price and discount line is added only for trades other than
                    // FASHOIN, 30 pixels below the last product row.
                    if (SysPara.Trade != PosTrade.FASHOIN) {
                        if (pnlPageSet.ChkExPageSet_OrgPrice.Checked) {
                            string strOrgPrice = "原价：40.00     ";
                            // With original price ticked, the line ends with either the discount
                            // rate or the allowance text; the allowance is chosen whenever the
                            // discount box is clear, without checking its own checkbox.
                            if (pnlPageSet.ChkExPageSet_DiscountRate.Checked) {
                                startY += 30;
                                startX = 20;
                                strOrgPrice += "折扣率：50%";
                            }
                            else {
                                startY += 30;
                                startX = 20;
                                strOrgPrice += "折让：200";
                            }
                            DrawImg(startX, startY, strOrgPrice, img);
                        }
                        else if (pnlPageSet.ChkExPageSet_DiscountRate.Checked) {
                            startY += 30;
                            startX = 20;
                            DrawImg(startX, startY, "折扣率：50%", img);
                        }
                    }
                    // The seven totals and footer lines sit at fixed offsets: +50 for the first,
                    // then 25 more for each, so the last line is 200 pixels below the starting Y.
                    startY += 50;
                    string strSumMoney = "实收人民币：200.00";
                    DrawImg(startX, startY, strSumMoney, img);
                    startY += 25;
                    strItemSumAmt = "应收金额：200.00";
                    DrawImg(startX, startY, strItemSumAmt, img);
                    startY += 25;
                    strInAmt = "找零：00.00";
                    DrawImg(startX, startY, strInAmt, img);
                    // Unlike the first layout, these configured values are drawn with no emptiness
                    // check, so an empty value still takes its 25-pixel slot.
                    strChangeAmt = BizSystem.GetValue("1002",false);
                    startY += 25;
                    DrawImg(startX, startY, strChangeAmt, img);
                    startY += 25;
                    strAddMsg1 = BizSystem.GetValue("1003",false);
                    DrawImg(startX, startY, strAddMsg1, img);
                    startY += 25;
                    strAddMsg2 = BizSystem.GetValue("1004",false);
                    DrawImg(startX, startY, strAddMsg2, img);
                    startY += 25;
                    string strFootSign = BizSystem.GetValue("1005",false);
                    DrawImg(startX, startY, strFootSign, img);
                    #endregion
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and the method returns normally, leaving any partly
                // drawn image in place.
                MILELOR.Utility.Log.WriteDebug(typeof(FrmSetupNew), ex);
            }
        }
        /// <summary>
        /// 修改图片，将值写到背景图片中
        /// </summary>
        /// <param name="x">x轴，起始位置</param>
        /// <param name="y">y轴，起始位置</param>
        /// <param name="text">写入文字</param>
        /// <param name="backImage"></param>
        private void DrawImg(float x, float y, string text, Image backImage) {
            // Each call draws one string at (x, y) in 12-point 宋体 with a fixed dark grey ARGB(61,
            // 61, 61). Text is drawn at a point with no layout rectangle, so it is not wrapped to
            // the page width.
            try {
                //gdi+ 简单绘制文字
                Font font = new Font("宋体", 12);
                //设置字体颜色
                Color frConsolasColor = Color.FromArgb(61, 61, 61);

                SolidBrush brush = new SolidBrush(frConsolasColor);

                // A new Graphics is opened on backImage for every line and released by the using
                // block after the string is drawn.
                using (Graphics g = Graphics.FromImage(backImage)) {
                    g.DrawString(text, font, brush, x, y);
                    g.Save();
                }
                font.Dispose();
                brush.Dispose();
                // Reassigning the image makes the picture box show the newly drawn line.
                pnlPageSet.picPageStyle.Image = backImage;
            }
            catch (Exception ex) {
                Log.WriteDebug(typeof(FrmSetupNew), ex);
            }
        }
        /// <summary>
        /// 获取合计列设置的宽度
        /// </summary>
        /// <returns></returns>
        private int GetSumPageWidth() {
            // If reading a control throws, the exception is logged and the sum built up so far is
            // returned.
            int total = 0;
            try {
                int wdItemName = pnlPageSet.ndExPageSet_namewd.Value;//名称宽度
                int wdItemQty = pnlPageSet.ndExPageSet_qtyWd2.Value; //数量宽度
                int wdItemPrc = pnlPageSet.ndExPageSet_priceWd.Value;//单价宽度
                int wdItemAmt = pnlPageSet.ndExPageSet_sumMoneyWd.Value; //实际金额宽度
                // The name width counts only when the name shares a row with the numbers, that is,
                // when neither layout flag in setupSet is set; DrawTextPage's column-string branch
                // writes both flags from the panel checkboxes.
                if (!(setupSet.setupPrintPageSet.IsPrintSubNoNewLine)
                    && !(setupSet.setupPrintPageSet.IsPrintNameOnlyRow)) {
                    if (pnlPageSet.ChkExPageSet_name.Checked) {
                        total += wdItemName;
                    }
                }
                // Example: name 20, quantity 8, price 8 and amount 10, all ticked with neither
                // flag set, gives 46; with the name on its own row the result is 26. Barcode and
                // subno widths are never counted.
                if (pnlPageSet.ChkExPageSet_qty.Checked) {
                    total += wdItemQty;
                }
                if (pnlPageSet.ChkExPageSet_price.Checked) {
                    total += wdItemPrc;
                }
                if (pnlPageSet.ChkExPageSet_sumMoney.Checked) {
                    total += wdItemAmt;
                }
            }
            catch (Exception ex) {
                Log.WriteLog(typeof(FrmSetupNew), ex);
            }
            return total;
        }

        /// <summary>
        /// 对设置条件判断
        /// 1、这个过程的宽度是整个打印单据宽度的和
        /// 2、打印机最大宽度
        /// </summary>
        /// <returns></returns>
        private bool ChkPageWidth() {
            // Starts false, so an exception while reading the controls is logged and reported as
            // not fitting.
            bool result = false;
            try {
                int pagewidth = pnlPageSet.ndExPageSet_pageWd.Value;//打印宽度
                int iGetSumPageWidth = GetSumPageWidth();           //设置宽度总和
                // A total equal to the page width counts as fitting: 46 against 48 gives true, and
                // 50 against 48 gives false.
                if (iGetSumPageWidth > pagewidth) {
                    result = false;
                }
                else {
                    result = true;
                }
            }
            catch (Exception ex) {
                Log.WriteLog(typeof(FrmSetupNew), ex);
            }
            return result;
        }

        /// <summary>
        /// Each selection change copies the combo's current Text into setupSet.setupMoneyBox;
        /// nothing is checked here.
        /// </summary>
        private void cmbMoneyBox_Port_SelectedIndexChanged(object sender, EventArgs e)
        {
            setupSet.setupMoneyBox.MoneyBoxPort = pnlMoneyBoxSet.cmbMoneyBox_Port.Text;
        }

        /// <summary>
        /// TextChanged fires on every edit, so setupSet holds the command text exactly as typed,
        /// including partial input.
        /// </summary>
        private void txtbMoneyBox_Cmd_TextChanged(object sender, EventArgs e)
        {
            setupSet.setupMoneyBox.MoneyBoxCmd = pnlMoneyBoxSet.txtbMoneyBox_Cmd.Text;
        }

        /// <summary>
        /// Stores the selected customer-display device text in setupSet.setupMoneyBox each time the
        /// selection changes.
        /// </summary>
        private void cmbMoneyBox_GuestDev_SelectedIndexChanged(object sender, EventArgs e)
        {
            setupSet.setupMoneyBox.SeledShowDevicePort = pnlMoneyBoxSet.cmbMoneyBox_GuestDev.Text;
        }
    }
}
