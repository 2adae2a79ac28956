/*
 * Copies the print and page-layout controls of the settings form into setupSet.setupPrintSet and
 * setupSet.setupPrintPageSet, most handlers storing one value each. PrintList fills the printer
 * combo from the installed printers and restores the saved position. The print-mode handlers call
 * PrintSetOption and SelPrintPost, then record PrintType and PrinterMold. The serial and parallel
 * handlers first open FrmSelOption, whose BackSelValue callback passes in the chosen port. Many
 * page checkboxes store a flag and then call DrawTextPage to refresh the preview, while
 * DrawTextPage_bak draws a sample receipt line by line onto the picPageStyle image through
 * DrawImg, moving a y position down the page.
 */
using System;
using System.Drawing;
using MILELOR.Utility;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.BLL;
using System.Windows.Forms;
using System.Drawing.Printing;
using MILELOR.Cloud.POS.ResourcesEx;
using System.Data;
using MILELOR.Pay;
using MILELOR.Cloud.POS.ControlEx;

namespace MILELOR.Cloud.POS.Pub
{
    public partial class FrmSetupNew : FrmBase
    {

        #region 方法

        #region 打印
        /// <summary>
        /// 获取打印机列表
        /// </summary>
        private void PrintList()
        {
            // Any exception, including one from enumerating the installed printers, is logged, and
            // the combo keeps whatever items were added before the failure.
            try
            {
                // The saved index is read before the list is cleared, so a selection reset during
                // the clear cannot replace the value to restore.
                int index = setupSet.setupPrintSet.SelIndex;
                System.Drawing.Printing.PrintDocument pd = new PrintDocument();
                string aaaaa = pd.PrinterSettings.PrinterName;
                PnlPrintSet.cmbPrintList.Items.Clear();
                // The stored selection is a position in this list rather than a name, so if the
                // set of installed printers changes, the same index can point to a different
                // printer.
                foreach (string sPrint in PrinterSettings.InstalledPrinters)
                {
                    PnlPrintSet.cmbPrintList.Items.Add(sPrint);
                }
                // The index is restored only when it falls inside the list; for example, a saved
                // index of 3 with two printers installed leaves the combo with no selection.
                if (PnlPrintSet.cmbPrintList.Items.Count > 0 && PnlPrintSet.cmbPrintList.Items.Count > index)
                {
                    PnlPrintSet.cmbPrintList.SelectedIndex = index;
                }

            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(typeof(FrmSetupNew), ex);
            }
        }
        private void ndExprintset_pagenumLines_NumerClick()
        {
            try
            {
                // The line count is stored exactly as entered, zero included.
                setupSet.setupPrintSet.PrintLine = PnlPrintSet.ndExprintset_pagenumLines.Value;
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(typeof(FrmSetupNew), ex);
            }
        }

        private void ndExprintset_pagenum_NumerClick()
        {

            try
            {
                // A print count of zero is stored as one, so 0 saves 1 and 3 saves 3, and at least
                // one copy is always kept.
                setupSet.setupPrintSet.PrintNum = PnlPrintSet.ndExprintset_pagenum.Value == 0 ? 1 : PnlPrintSet.ndExprintset_pagenum.Value;
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(typeof(FrmSetupNew), ex);
            }
        }
        private void ndExprintset_TDpagenum_NumerClick()
        {
            try
            {
                // Unlike PrintNum, this count is stored unchanged, so zero stays zero.
                setupSet.setupPrintSet.TDPrintNum = PnlPrintSet.ndExprintset_TDpagenum.Value;
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(typeof(FrmSetupNew), ex);
            }
        }

        /// <summary>
        /// Both the position and the visible text are saved; PrintList later uses SelIndex to
        /// reselect the same entry.
        /// </summary>
        private void cmbPrintList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (PnlPrintSet.cmbPrintList != null)
            {
                setupSet.setupPrintSet.SelIndex = PnlPrintSet.cmbPrintList.SelectedIndex;
                setupSet.setupPrintSet.PrinterName = PnlPrintSet.cmbPrintList.Text;
            }
        }

        private void pnlPrintSet_nport_Click(object sender, EventArgs e)
        {
            // Driver printing needs no port, so an empty option is passed and PrinterMold is
            // cleared to match.
            PrintSetOption(PrintMode.DefaultPrint, "");
            SelPrintPost(PrintMode.DefaultPrint, 0);
            setupSet.setupPrintSet.PrintType = PrintMode.DefaultPrint;
            setupSet.setupPrintSet.PrinterMold = "";
        }
        private void pnlPrintSet_dport_Click(object sender, EventArgs e)
        {
            // TSC mode is handled like driver mode, with no port value and PrinterMold cleared.
            PrintSetOption(PrintMode.TSCPrint, "");
            SelPrintPost(PrintMode.TSCPrint, 0);
            setupSet.setupPrintSet.PrintType = PrintMode.TSCPrint;
            setupSet.setupPrintSet.PrinterMold = "";

        }
        private void pnlPrintSet_sport_Click(object sender, EventArgs e)
        {
            // The dialog is modal, so SelPrintSerPort runs only if the dialog raises BackSelValue
            // before ShowDialog returns; if it closes without raising it, the print settings stay
            // as they were.
            FrmSelOption frm = new FrmSelOption(seloption.Printer_serialPort);
            frm.BackSelValue += new Action<string>(SelPrintSerPort);
            frm.ShowDialog();
            // The dialog is disposed as soon as it closes, after any callback has already run.
            frm.Dispose();
        }
        /// <summary>
        /// The chosen serial port is stored as PrinterMold, and SelIndex is taken from the printer
        /// combo; the parallel-port path stores PrinterName instead.
        /// </summary>
        private void SelPrintSerPort(string value)
        {
            PrintSetOption(PrintMode.SerialPortPrint, value);
            SelPrintPost(PrintMode.SerialPortPrint, 0);
            setupSet.setupPrintSet.PrintType = PrintMode.SerialPortPrint;
            setupSet.setupPrintSet.PrinterMold = value;
            setupSet.setupPrintSet.SelIndex = PnlPrintSet.cmbPrintList.SelectedIndex;
        }
        private void pnlPrintSet_pport_Click(object sender, EventArgs e)
        {
            FrmSelOption frm = new FrmSelOption(seloption.Printer_parallelport);
            frm.BackSelValue += new Action<string>(SelPrintpPort);
            frm.ShowDialog();
            frm.Dispose();
        }
        /// <summary>
        /// The chosen parallel port is stored as PrinterMold together with the printer name
        /// currently shown in the combo.
        /// </summary>
        private void SelPrintpPort(string value)
        {
            PrintSetOption(PrintMode.ParallelPort, value);
            SelPrintPost(PrintMode.ParallelPort, 0);
            setupSet.setupPrintSet.PrintType = PrintMode.ParallelPort;
            setupSet.setupPrintSet.PrinterMold = value;
            setupSet.setupPrintSet.PrinterName = PnlPrintSet.cmbPrintList.Text;
        }
        #endregion

        #region 页面






        /// <summary>
        /// The 58 and 80 options are kept mutually exclusive by hand; a click only takes effect
        /// when it leaves its own button checked, and one flag, IsSelect58Style, records which one
        /// is chosen.
        /// </summary>
        private void rbt58Select_Click(object sender, EventArgs e)
        {
            if (pnlPageSet.rbt58.Checked)
            {
                pnlPageSet.rbt80.Checked = false;
                setupSet.setupPrintPageSet.IsSelect58Style = true;
            }
        }

        private void rbt80Select_Click(object sender, EventArgs e)
        {
            if (pnlPageSet.rbt80.Checked)
            {
                pnlPageSet.rbt58.Checked = false;
                setupSet.setupPrintPageSet.IsSelect58Style = false;
            }
        }

        /// <summary>
        /// 样式选择
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbPrintModel_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The style index is saved on setupPrintSet, not on setupPrintPageSet like the other
            // page options.
            setupSet.setupPrintSet.SelModelIndex = pnlPageSet.cmbPrintModel.SelectedIndex;

        }
        private void ChkExPageSet_name_Click(object sender, EventArgs e)
        {
            // Any click sets the name checkbox back to checked, so the product name cannot be
            // turned off.
            pnlPageSet.ChkExPageSet_name.Checked = true;

        }
        private void chkIsDealOffShowSmallCls_Click(object sender, EventArgs e)
        {

            // This flag and the next one are saved without calling DrawTextPage, because they do
            // not appear in the preview.
            setupSet.setupPrintPageSet.IsDealOffShowSmallCls = pnlPageSet.chkIsDealOffShowSmallCls.Checked;


        }
        private void chkIsVpayPrintActualPayType_Click(object sender, EventArgs e)
        {
            setupSet.setupPrintPageSet.IsVpayPrintActualPayType = pnlPageSet.chkIsVpayPrintActualPayType.Checked;

        }
        private void ChkExPageSet_qty_Click(object sender, EventArgs e)
        {
            setupSet.setupPrintPageSet.IsPrintQty = pnlPageSet.ChkExPageSet_qty.Checked;
            DrawTextPage();

        }
        private void ChkExPageSet_unit_Click(object sender, EventArgs e)
        {
            setupSet.setupPrintPageSet.IsPrintUnit = pnlPageSet.ChkExPageSet_unit.Checked;
            DrawTextPage();

        }
        private void ChkExPageSet_price_Click(object sender, EventArgs e)
        {
            setupSet.setupPrintPageSet.IsPrintPrice = pnlPageSet.ChkExPageSet_price.Checked;
            DrawTextPage();

        }
        private void ChkExPageSet_sumMoney_Click(object sender, EventArgs e)
        {
            setupSet.setupPrintPageSet.IsPrintSumMoney = pnlPageSet.ChkExPageSet_sumMoney.Checked;
            DrawTextPage();

        }
        private void chkIsShowitemsize_Click(object sender, EventArgs e)
        {
            setupSet.setupPrintPageSet.IsPrintItemSize = pnlPageSet.chkIsShowitemsize.Checked;
            DrawTextPage();

        }
        private void ChkExPageSet_Barcode_Click(object sender, EventArgs e)
        {

            setupSet.setupPrintPageSet.IsPrintBarcode = pnlPageSet.ChkExPageSet_Barcode.Checked;

            // The barcode length label and input are shown only while barcode printing is on.
            if (pnlPageSet.ChkExPageSet_Barcode.Checked)
            {
                pnlPageSet.lblBarcodeLen.Visible = true;
                pnlPageSet.ndExPageSet_barcodelen.Visible = true;
            }
            else
            {
                pnlPageSet.lblBarcodeLen.Visible = false;
                pnlPageSet.ndExPageSet_barcodelen.Visible = false;
            }
            DrawTextPage();


        }
        private void ChkExPageSet_Subno_Click(object sender, EventArgs e)
        {
            setupSet.setupPrintPageSet.isPrintSubno = pnlPageSet.ChkExPageSet_Subno.Checked;
            DrawTextPage();


        }
        private void ChkExPageSet_OrgPrice_Click(object sender, EventArgs e)
        {
            // The exclusion works in one direction only: checking original price clears discount
            // rate, so both flags are stored here to match the controls. Checking discount rate on
            // its own leaves original price as it is.
            if (pnlPageSet.ChkExPageSet_OrgPrice.Checked)
            {
                pnlPageSet.ChkExPageSet_DiscountRate.Checked = false;
            }
            setupSet.setupPrintPageSet.IsPrintOrgPrice = pnlPageSet.ChkExPageSet_OrgPrice.Checked;
            setupSet.setupPrintPageSet.IsPrintDiscountRate = pnlPageSet.ChkExPageSet_DiscountRate.Checked;
            DrawTextPage();

        }
        private void ChkExPageSet_DiscountRate_Click(object sender, EventArgs e)
        {
            setupSet.setupPrintPageSet.IsPrintDiscountRate = pnlPageSet.ChkExPageSet_DiscountRate.Checked;
            DrawTextPage();

        }
        /// <summary>
        /// 打印繁体字
        /// </summary>
        /// <param name="sneder"></param>
        /// <param name="e"></param>
        private void cbxTraditional_Click(object sneder, EventArgs e)
        {
            // The traditional-characters flag is saved without redrawing the preview.
            setupSet.setupPrintPageSet.IsTraditional = pnlPageSet.cbxTraditional.Checked;
        }
        private void ChkExPageSet_subno_Click(object sender, EventArgs e)
        {
            // The line-break flag is read from ChkExPageSet_FeedLine, not from ChkExPageSet_Subno.
            setupSet.setupPrintPageSet.IsPrintSubNoNewLine = pnlPageSet.ChkExPageSet_FeedLine.Checked;
            DrawTextPage();


        }
        private void ChkNameOnlyRow_Click(object sender, EventArgs e)
        {
            setupSet.setupPrintPageSet.IsPrintNameOnlyRow = pnlPageSet.chkNameonlyRow.Checked;
            DrawTextPage();

        }

        private void ChkNameIsFeedLine_Click(object sender, EventArgs e)
        {
            setupSet.setupPrintPageSet.IsPrintNameFeedLine = pnlPageSet.chkNameIsFeedLine.Checked;
            DrawTextPage();
        }
        /// <summary>
        /// 开 画页面
        /// </summary>
        private void DrawTextPage_bak()
        {
            // Failures while drawing go to WriteDebug rather than WriteLog, and the preview is
            // left partly drawn.
            try
            {

                // Column widths are read from the numeric inputs on every redraw and passed to the
                // Print padding helpers.
                int namewidth = pnlPageSet.ndExPageSet_namewd.Value;
                int qtywidth = pnlPageSet.ndExPageSet_qtyWd2.Value;
                int pricewidth = pnlPageSet.ndExPageSet_priceWd.Value;
                int sumMoneyWidth = pnlPageSet.ndExPageSet_sumMoneyWd.Value;
                int barWidth = pnlPageSet.ndExPageSet_barcodewd.Value;
                int subnowd = pnlPageSet.ndExPageSet_subnowd.Value;
                // The line-break flag is copied again here, so the preview and the stored setting
                // always agree.
                setupSet.setupPrintPageSet.IsPrintSubNoNewLine = pnlPageSet.ChkExPageSet_FeedLine.Checked;


                // Drawing starts at (20, 40); text lines then step down by 25 or 30 and item lines
                // reset x to 20.
                float startx = 20;
                float starty = 40;

                string title = BizSystem.GetValue("1001", false);
                string address = BizSystem.GetValue("1006", false);
                // The background image is assigned again before drawing, and every DrawImg call
                // draws onto this same Image.
                pnlPageSet.picPageStyle.Image = global::MILELOR.Cloud.POS.ResourcesEx.Properties.Resources.pageStyle;
                Image Img = pnlPageSet.picPageStyle.Image;
                //店名
                DrawImg(startx, starty, title, Img);
                starty += 25;
                //地址
                DrawImg(startx, starty, address, Img);
                starty += 25;
                string name = "品名";
                string qty = "数量";
                string price = "价格";
                string totalPrice = "小计";
                string textPage = string.Empty;
                string str = string.Empty;
                if (pnlPageSet.ChkExPageSet_unit.Checked)
                {
                    // The header says quantity and unit whenever the unit box is checked, but the
                    // column is only added when quantity is also checked.
                    qty = "数量单位";
                }
                // The header name column uses a fixed width of 8 instead of namewidth. The columns
                // run in the order name, price, quantity, subtotal, and the sample item row uses
                // the same order.
                textPage += Print.GetPrintNum(name, 8);
                if (pnlPageSet.ChkExPageSet_price.Checked)
                {
                    textPage += Print.GetPrintNum(price, pricewidth);
                }
                if (pnlPageSet.ChkExPageSet_qty.Checked)
                {
                    textPage += Print.GetPrintNum(qty, qtywidth);
                }

                if (pnlPageSet.ChkExPageSet_sumMoney.Checked)
                {
                    textPage += Print.GetPrintNum(totalPrice, sumMoneyWidth);
                }
                DrawImg(startx, starty, textPage, Img);
                starty += 30;

                name = "阿迪达斯男士滋润日霜";
                string itemsize = "(小份)";
                qty = "10.00";
                price = "20.00";
                totalPrice = "200.00";
                textPage = "";
                // With the line break on, code, barcode, name and size are drawn on their own
                // line, y moves down 30, and textPage starts empty, so the price columns go on the
                // next line. Otherwise the combined string is padded to namewidth and the columns
                // are appended on the same line.
                if (setupSet.setupPrintPageSet.IsPrintSubNoNewLine)
                {
                    if (pnlPageSet.ChkExPageSet_Subno.Checked) str += Print.GetPrintText("000001", subnowd);
                    if (pnlPageSet.ChkExPageSet_Barcode.Checked) str += Print.GetPrintText("6914068012810", barWidth);
                    str += Print.GetPrintText(name, namewidth);
                    // In this branch the item size is padded to barWidth; the other branch uses
                    // namewidth.
                    if (pnlPageSet.chkIsShowitemsize.Checked) str += Print.GetPrintText(itemsize, barWidth);
                    DrawImg(startx, starty, str, Img);
                    starty += 30;
                    startx = 20;


                }
                else
                {
                    if (pnlPageSet.ChkExPageSet_Subno.Checked) str += Print.GetPrintText("000001", subnowd);
                    if (pnlPageSet.ChkExPageSet_Barcode.Checked) str += Print.GetPrintText("6914068012810", barWidth);
                    str += Print.GetPrintText(name, namewidth);
                    if (pnlPageSet.chkIsShowitemsize.Checked) str += Print.GetPrintText(itemsize, namewidth);
                    textPage = Print.GetPrintText(str, namewidth);
                }

                if (pnlPageSet.ChkExPageSet_price.Checked)
                {
                    textPage += Print.GetPrintNum(price, pricewidth);
                }
                // The unit suffix is added only when quantity is also checked; with unit alone,
                // the row shows no quantity column.
                if (pnlPageSet.ChkExPageSet_qty.Checked && pnlPageSet.ChkExPageSet_unit.Checked)
                {
                    textPage += Print.GetPrintNum(qty + "/瓶", qtywidth);
                }
                else if (pnlPageSet.ChkExPageSet_qty.Checked)
                {
                    textPage += Print.GetPrintNum(qty, qtywidth);
                }

                if (pnlPageSet.ChkExPageSet_sumMoney.Checked)
                {
                    textPage += Print.GetPrintNum(totalPrice, sumMoneyWidth);
                }
                DrawImg(startx, starty, textPage, Img);


                // With original price on, one line shows the original price followed by either the
                // discount rate or the allowance amount; discount rate alone shows only the rate.
                // All of these amounts are fixed sample text.
                if (pnlPageSet.ChkExPageSet_OrgPrice.Checked)
                {
                    string amt = "原价：40.00     ";
                    if (pnlPageSet.ChkExPageSet_DiscountRate.Checked)
                    {
                        starty += 30;
                        startx = 20;
                        amt += "折扣率：50%";
                    }
                    else
                    {
                        starty += 30;
                        startx = 20;
                        amt += "折让：200";
                    }
                    DrawImg(startx, starty, amt, Img);

                }
                else if (pnlPageSet.ChkExPageSet_DiscountRate.Checked)
                {
                    starty += 30;
                    startx = 20;
                    DrawImg(startx, starty, "折扣率：50%", Img);
                }


                // A 50-unit gap separates the items from the totals block, then each total and
                // footer line steps down by 25.
                starty = starty + 50;
                DrawImg(startx, starty, "实收人民币：200.00", Img);
                starty = starty + 25;
                DrawImg(startx, starty, "应收金额：200.00", Img);
                starty = starty + 25;
                DrawImg(startx, starty, "找零：00.00", Img);
                // The footer lines come from BizSystem.GetValue with fixed codes and false as the
                // second argument, and are drawn in code order.
                string foot1 = BizSystem.GetValue("1002", false);
                starty = starty + 25;
                DrawImg(startx, starty, foot1, Img);
                starty = starty + 25;
                string foot2 = BizSystem.GetValue("1003", false);
                DrawImg(startx, starty, foot2, Img);
                starty = starty + 25;
                string foot3 = BizSystem.GetValue("1004", false);
                DrawImg(startx, starty, foot3, Img);
                starty = starty + 25;
                string foot4 = BizSystem.GetValue("1005", false);
                DrawImg(startx, starty, foot4, Img);
            }
            catch (Exception Ex)
            {
                Log.WriteDebug(typeof(FrmSetupNew), Ex);
            }
        }
    }
        #endregion
        #endregion
}
