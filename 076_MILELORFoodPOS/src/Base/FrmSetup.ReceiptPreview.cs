/*
 * Backs the receipt, device and mode pages of the setup form. It paints a sample receipt onto a
 * Graphics, centring lines by picPrint's width and laying out columns from the column check boxes.
 * The print model list and the paper radio buttons preset those check boxes and width values.
 * Other handlers switch tabs, copy scale, menu, cash drawer and label printer choices into the
 * shared posConfig object, toggle on-screen keyboards for text boxes, and preview a label template
 * as an image. Choosing a print model must set the check boxes before the widths, because the
 * width presets read them.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MILELOR.Food.Model;
using MILELOR.Utility;
using MILELOR.Food.POS.Device;
using MILELOR.Food.ControlEx;
using System.Drawing;
using System.Threading;
using MILELOR.Food.POS.Pay;
using MILELOR.Food.POS.BLL;
using ICSharpCode.SharpZipLib.Zip;
using System.Drawing.Printing;
using System.Management;
using System.Net.Sockets;
using System.Media;
using System.IO;

namespace MILELOR.Food.POS.Base
{
    public partial class FrmSetup : FormBase
    {
        #region 小票打印例子
        /// <summary>
        /// Draws a sample receipt with fixed sample values. It draws a centred title and branch
        /// name, a header row with one caption per checked column, and one item line. Totals and
        /// two footer lines follow. y only grows, by measured text heights plus gaps; x is a
        /// running left offset that restarts at 10 for each left-aligned block.
        /// </summary>
        private void DrawPrint(Graphics g)
        {
            // x is the left position of the next text and y its top; both are in the Graphics'
            // units, and y is carried through every block below.
            float x = 10;
            float y = 0;
            SizeF size;
            string text = string.Empty;

            //小字体
            Font smallFont = new Font("宋体", 11);
            // titleFont is only used to measure the title; the title is drawn in serifFont, so its
            // centring uses the title font's width rather than the drawn width.
            Font titleFont = new Font("宋体", 14);
            Font serifFont = new Font(FontFamily.GenericSerif, 14);

            text = "示例餐厅";
            size = g.MeasureString(text, titleFont);
            //居中
            x = (picPrint.Width - size.Width) / 2;
            // y is advanced before the first draw, so the title starts one title height below the
            // top instead of at 0.
            y += size.Height;
            g.DrawString(text, serifFont,
                    Brushes.Black, new PointF(x, y));


            // The branch name comes from the global system parameters and is measured in the same
            // font it is drawn in, so its centring is exact.
            text = SysParam.branch_name;
            size = g.MeasureString(text, serifFont);
            //居中
            x = (picPrint.Width - size.Width) / 2;
            y += size.Height + 5;
            g.DrawString(text, serifFont,
                    Brushes.Black, new PointF(x, y));


            // Header captions start back at the left margin after the two centred lines.
            x = 10;
            //左靠齐
            size = g.MeasureString("高高", smallFont);
            // size now holds the width of a two-character string; the 条码 block below does not
            // re-measure, so this width is what the 货号 caption is shifted by.
            y += size.Height + 5;

            if (ChkBarcode.Checked)
            {
                text = "条码";
                g.DrawString(text, smallFont,
                  Brushes.Black, new PointF(x, y));
            }
            if (ChkSubno.Checked)
            {
                text = "货号";
                // x moves by the width still held in size, which is the two-character measurement,
                // so 货号 sits that far right of the margin whether or not 条码 was drawn.
                x = x + size.Width;
                size = g.MeasureString(text, smallFont);
                g.DrawString(text, smallFont,
                  Brushes.Black, new PointF(x, y));
            }
            if (ChkItemName.Checked)
            {
                text = "品名";
                // From here each caption is measured first and x then moves by that caption's own
                // width. Example: x at 10 and 品名 measuring w gives a draw at 10 + w.
                size = g.MeasureString(text, smallFont);
                x += size.Width;
                g.DrawString(text, smallFont,
                  Brushes.Black, new PointF(x, y));
            }
            if (ChkPrc.Checked)
            {
                text = "单价";
                size = g.MeasureString(text, smallFont);
                x += size.Width;
                g.DrawString(text, smallFont,
                  Brushes.Black, new PointF(x, y));
            }
            if (ChkOrgPrc.Checked)
            {
                text = "原价";
                size = g.MeasureString(text, smallFont);
                x += size.Width;
                g.DrawString(text, smallFont,
                  Brushes.Black, new PointF(x, y));
            }
            if (ChkQty.Checked)
            {
                text = "数量";
                size = g.MeasureString(text, smallFont);
                x += size.Width;
                g.DrawString(text, smallFont,
                 Brushes.Black, new PointF(x, y));
            }
            if (ChkUnit.Checked)
            {
                text = "/单位";
                size = g.MeasureString(text, smallFont);
                x += size.Width;
                g.DrawString(text, smallFont,
                 Brushes.Black, new PointF(x, y));
            }
            if (ChkSumMoney.Checked)
            {
                text = "小计";
                size = g.MeasureString(text, smallFont);
                x += size.Width;
                g.DrawString(text, smallFont,
                    Brushes.Black, new PointF(x, y));
            }

            // Item line layout: dx is the width of the last field drawn and shifts the next one
            // right. dy is a pending vertical step applied once before the value fields.
            // spacingHeight is the gap added between lines.
            x = 10;
            float dx = 0;
            float dy = 0;
            float spacingHeight = 5;

            //取出所有打印文本
            if (ChkBarcode.Checked)
            {
                // GetPrintText receives the sample value and the column width from the current
                // print style, and what it returns is what gets measured and drawn.
                text = Print.GetPrintText("6922266454295", PosConfig.PosInstance.PrintStyle.BarcodeWidth);
                size = g.MeasureString(text, smallFont);
                // A shown barcode starts a new line at the left margin, one text height plus the
                // gap below the header.
                y = y + size.Height + spacingHeight;
                dx = size.Width;
                dy = size.Height;
                g.DrawString(text, smallFont,
                 Brushes.Black, new PointF(x, y));
            }

            if (ChkSubno.Checked)
            {
                text = Print.GetPrintText("100001", PosConfig.PosInstance.PrintStyle.SubnoWidth);
                size = g.MeasureString(text, smallFont);
                // Subno also moves y down a full line at the margin, so barcode and subno each get
                // a line of their own; dx and dy end up holding the last one drawn.
                y = y + size.Height + spacingHeight;
                dx = size.Width;
                dy = size.Height;
                g.DrawString(text, smallFont,
                 Brushes.Black, new PointF(x, y));
            }

            if (ChkItemName.Checked)
            {
                text = Print.GetPrintText("清风原木纯品", PosConfig.PosInstance.PrintStyle.NameWidth);
                size = g.MeasureString(text, smallFont);
                // The name is shifted right by dx, the width of the barcode or subno field just
                // drawn, or by 0 when neither was drawn.
                x += dx;

                // dy is still 0 only when neither barcode nor subno was drawn, so the name then
                // opens the item line itself; otherwise it shares the line of the last of those
                // fields.
                if (dy == 0)
                {
                    y = y + size.Height + spacingHeight;
                }

                g.DrawString(text, smallFont,
                  Brushes.Black, new PointF(x, y));

                // With feed line on, the value fields go on a new line at the margin: dx is
                // cleared and dy becomes one line step. With it off they continue right after the
                // name on the same line.
                if (ChkFeedLine.Checked)
                {
                    x = 10; dx = 0; dy = size.Height + spacingHeight;
                }
                else
                {
                    dx = size.Width; dy = 0;
                }
            }
            // Applies the pending step. When the name was not shown, dy is what the barcode or
            // subno block left, its text height without the gap, or 0 if neither ran.
            y += dy;

            if (ChkPrc.Checked)
            {
                // Each value field moves x right by the previous field's width and records its
                // own. dy is reset to one line step, but y does not change until the totals block.
                text = Print.GetPrintText("20", PosConfig.PosInstance.PrintStyle.BarcodeWidth);
                size = g.MeasureString(text, smallFont);
                x += dx;
                dx = size.Width; dy = size.Height + spacingHeight;
                g.DrawString(text, smallFont,
                 Brushes.Black, new PointF(x, y));
            }
            if (ChkOrgPrc.Checked)
            {
                text = Print.GetPrintText("30", PosConfig.PosInstance.PrintStyle.BarcodeWidth);
                size = g.MeasureString(text, smallFont);
                x += dx;
                dx = size.Width; dy = size.Height + spacingHeight;
                g.DrawString(text, smallFont,
                 Brushes.Black, new PointF(x, y));
            }
            if (ChkQty.Checked)
            {
                text = Print.GetPrintText("10", PosConfig.PosInstance.PrintStyle.BarcodeWidth);
                size = g.MeasureString(text, smallFont);
                x += dx;
                dx = size.Width; dy = size.Height + spacingHeight;
                g.DrawString(text, smallFont,
                 Brushes.Black, new PointF(x, y));
            }

            if (ChkUnit.Checked)
            {
                text = Print.GetPrintText("卷", PosConfig.PosInstance.PrintStyle.BarcodeWidth);
                size = g.MeasureString(text, smallFont);
                x += dx;
                dx = size.Width; dy = size.Height + spacingHeight;
                g.DrawString(text, smallFont,
                 Brushes.Black, new PointF(x, y));
            }
            if (ChkSumMoney.Checked)
            {
                text = Print.GetPrintText("200.00", PosConfig.PosInstance.PrintStyle.BarcodeWidth);
                size = g.MeasureString(text, smallFont);
                x += dx;
                dx = size.Width; dy = size.Height + spacingHeight;
                g.DrawString(text, smallFont, Brushes.Black,
                    new PointF(x, y));
            }


            // Totals and footer: x goes back to the margin and dx is 0, so every x += dx below
            // leaves each line at the margin.
            x = 10;
            dx = 0;
            text = Print.GetPrintText("实收人民币：200.00", PosConfig.PosInstance.PrintStyle.PayMoneyWidth);
            size = g.MeasureString(text, smallFont);
            x += dx;
            // The first total drops below the item line by the pending dy plus 20 extra units of
            // gap.
            y = y + dy+20;
            // From here each line sets dy for the next, so lines stack at text height plus
            // spacingHeight.
            dy = size.Height + spacingHeight;
            g.DrawString(text, smallFont,
              Brushes.Black, new PointF(x, y));

            text = Print.GetPrintText("应收人民币：200.00", PosConfig.PosInstance.PrintStyle.PayMoneyWidth);
            size = g.MeasureString(text, smallFont);
            x += dx;
            y = y + dy;
            dy = size.Height + spacingHeight;
            g.DrawString(text, smallFont, Brushes.Black, new PointF(x, y));

            text = Print.GetPrintText("找零：00.00", PosConfig.PosInstance.PrintStyle.PayMoneyWidth);
            size = g.MeasureString(text, smallFont);
            x += dx;
            y = y + dy;
            dy = size.Height + spacingHeight;
            g.DrawString(text, smallFont, Brushes.Black, new PointF(x, y));

            // The two footer lines use the full page width from the print style instead of the
            // payment width.
            text = Print.GetPrintText("请保留小票以保障您的权益！", PosConfig.PosInstance.PrintStyle.PageWidth);
            size = g.MeasureString(text, smallFont);
            x += dx;
            y = y + dy;
            dy = size.Height + spacingHeight;
            g.DrawString(text, smallFont, Brushes.Black, new PointF(x, y));

            text = Print.GetPrintText("谢谢惠顾，欢迎下次光临！", PosConfig.PosInstance.PrintStyle.PageWidth);
            size = g.MeasureString(text, smallFont);
            x += dx;
            y = y + dy;
            dy = size.Height + spacingHeight;
            g.DrawString(text, smallFont, Brushes.Black, new PointF(x, y));

            // The three fonts are created on every call and released here; the brushes are shared
            // system brushes and are not disposed.
            smallFont.Dispose();
            titleFont.Dispose();
            serifFont.Dispose();
        }
        #endregion


        /// <summary>
        /// Applies a chosen print model. The check boxes are preset first, then the widths, which
        /// depend on them. picPrint is then refreshed so it repaints. Any exception is logged and
        /// not shown.
        /// </summary>
        private void cmbPrintModel_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                ChangePrintStyle();
                PrintWight();

                picPrint.Refresh();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmSetup), ex);
            }
        }
        /// <summary>
        /// Presets column widths for the chosen paper. With rbt58 checked, the page width is 40 and
        /// feed line is forced on; otherwise the page width is 54 and depends on the model.
        /// </summary>
        private void PrintWight()
        {
            if (rbt58.Checked)
            {
                ChkFeedLine.Checked = true;
                ndPageWd.Value = 40;
                // On the 40-wide page the name width depends on barcode and subno. With neither
                // checked it is 30. With barcode only it is 16, with barcode 14 and subno 8. With
                // subno only it is 22, with the same barcode and subno widths. Other combinations
                // leave those three widths as they are.
                if (ChkBarcode.Checked == false && ChkSubno.Checked == false)
                {
                    ndNameWd.Value = 30;
                }
                else if (ChkBarcode.Checked == true && ChkSubno.Checked == false)
                {
                    ndNameWd.Value = 16;
                    ndBarcodewd.Value = 14;
                    ndSubnowd.Value = 8;
                }
                else if (ChkBarcode.Checked == false && ChkSubno.Checked == true)
                {
                    ndNameWd.Value = 22;
                    ndBarcodewd.Value = 14;
                    ndSubnowd.Value = 8;
                }

                // Model 4 sets the name width to 15 after the branches above, replacing whatever
                // they chose.
                if (cmbPrintModel.SelectedIndex == 4)
                {
                    ndNameWd.Value = 15;
                }

                // On the 40-wide page the original price, quantity, unit and subtotal columns are
                // each 6 wide.
                ndOrgPrceWd.Value = 6;
                ndQtyWd.Value = 6;
                ndUnitWd.Value = 6;
                ndSumMoneyWd.Value = 6;
            }
            else
            {
                ndPageWd.Value = 54;

                // Models 0 and 3 keep the whole item on one line; the other models wrap after the
                // name.
                if (cmbPrintModel.SelectedIndex == 0 || cmbPrintModel.SelectedIndex == 3)
                    ChkFeedLine.Checked = false;
                else
                    ChkFeedLine.Checked = true;

                // Models 0, 3 and 4 use name width 24 with the other columns at 8; all other
                // models use name 50 with columns at 10.
                if (cmbPrintModel.SelectedIndex == 0 || cmbPrintModel.SelectedIndex == 3 || cmbPrintModel.SelectedIndex == 4)
                {
                    ndNameWd.Value = 24;
                    ndOrgPrceWd.Value = 8;
                    ndQtyWd.Value = 8;
                    ndUnitWd.Value = 8;
                    ndSumMoneyWd.Value = 8;
                }
                else
                {
                    ndNameWd.Value = 50;
                    ndOrgPrceWd.Value = 10;
                    ndQtyWd.Value = 10;
                    ndUnitWd.Value = 10;
                    ndSumMoneyWd.Value = 10;
                }
            }

            // When a unit is printed, a quantity width under 8 is raised to 9. Example: the
            // 40-wide page value 6 becomes 9, while the 8 used by the 54-wide narrow layout stays
            // 8.
            if (ChkUnit.Checked)
            {
                if (ndQtyWd.Value < 8)
                    ndQtyWd.Value = 9;
            }
        }
        /// <summary>
        /// Sets the column check boxes for models 0 to 3. All four show name, quantity, price and
        /// subtotal but not original price. Model 1 adds subno, model 2 adds barcode and model 3
        /// adds unit. Any other index, such as 4, leaves the check boxes unchanged.
        /// </summary>
        private void ChangePrintStyle()
        {
            switch (cmbPrintModel.SelectedIndex)
            {
                case 0:
                    ChkItemName.Checked = true;
                    ChkQty.Checked = true;
                    ChkUnit.Checked = false;
                    ChkPrc.Checked = true;
                    ChkSumMoney.Checked = true;

                    ChkBarcode.Checked = false;
                    ChkSubno.Checked = false;

                    ChkOrgPrc.Checked = false;
                    break;
                case 1:
                    ChkItemName.Checked = true;
                    ChkQty.Checked = true;
                    ChkUnit.Checked = false;
                    ChkPrc.Checked = true;
                    ChkSumMoney.Checked = true;

                    ChkBarcode.Checked = false;
                    ChkSubno.Checked = true;

                    ChkOrgPrc.Checked = false;
                    break;
                case 2:
                    ChkItemName.Checked = true;
                    ChkQty.Checked = true;
                    ChkUnit.Checked = false;
                    ChkPrc.Checked = true;
                    ChkSumMoney.Checked = true;

                    ChkBarcode.Checked = true;
                    ChkSubno.Checked = false;

                    ChkOrgPrc.Checked = false;
                    break;
                case 3:
                    ChkItemName.Checked = true;
                    ChkQty.Checked = true;
                    ChkUnit.Checked = true;
                    ChkPrc.Checked = true;
                    ChkSumMoney.Checked = true;

                    ChkBarcode.Checked = false;
                    ChkSubno.Checked = false;

                    ChkOrgPrc.Checked = false;
                    break;
            }
        }

        /// <summary>
        /// 条码打印
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnBarcodePrint_Click(object sender, EventArgs e)
        {
            // Shows the barcode print page of the setup tabs.
            tabCtrlSetup.SelectedTab = tabBarcodePrint;
        }

        private void cmbSelMenu_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The chosen menu number goes both to the global SysParam.PosMenu, which the running
            // program reads, and into posConfig, which is the object written to Config.xml.
            SysParam.PosMenu = Utils.ToStringEx(cmbSelMenu.SelectedValue);
            posConfig.itemSetup.menu_no = Utils.ToStringEx(cmbSelMenu.SelectedValue);
        }

        private void btnIsPosMenu_Click(object sender, EventArgs e)
        {
            // The menu list can only be changed while the POS menu toggle is checked.
            cmbSelMenu.Enabled = btnIsPosMenu.Checked;
        }
        /// <summary>
        /// 选择电子秤设备
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lblSelDveScale_Click(object sender, EventArgs e)
        {
            // seloption holds the loaded option lists. When it is null, the option file was not
            // loaded, and the user gets a message instead of the picker.
            if (seloption != null)
            {
                FrmSelOption frm = new FrmSelOption(seloption.DveScale);
                // The picker returns the chosen device through BackSelValue, which SelScaleBack
                // handles before ShowDialog returns control here.
                frm.BackSelValue += new Action<string>(SelScaleBack);
                frm.ShowDialog();
            }
            else
            {
                MessageBoxEx.Show("电子称配置文件不存在！");
            }
        }
        /// <summary>
        /// 绑定串口，读法，编码方式
        /// </summary>
        /// <param name="selDev"></param>
        private void SelScaleBack(string selDev)
        {
            //电子称为等234带串口模式设备，要启用串口等模式...
            if (!selDev.Equals("无电子秤_none") && !string.IsNullOrEmpty(selDev))
            {
                // A real scale choice enables the port, baud rate, check mode, auto-enter and
                // double weight controls. The "无电子秤_none" entry or an empty value disables them.
                cmbFlag.Enabled = true;
                cmProt.Enabled = true;
                cmbBaudRate.Enabled = true;
                chkIsAutoEnter.Enabled = true;
                chkIsDoubleWeight.Enabled = true;
            }
            else
            {
                cmbFlag.Enabled = false;
                cmProt.Enabled = false;
                cmbBaudRate.Enabled = false;
                chkIsAutoEnter.Enabled = false;
                chkIsDoubleWeight.Enabled = false;
            }

            // Both the label and posConfig get the raw choice, including the none entry, so the
            // saved name matches what is shown.
            lblSelDveScale.Text = selDev;
            posConfig.SelScaleShow.scalgeName = selDev;
        }
        /// <summary>
        /// 串口号选择
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmProt_TextChanged(object sender, EventArgs e)
        {
            // Runs on every text change, so posConfig always holds the port text the box shows.
            posConfig.SelScaleShow.SerialPort = cmProt.Text;
        }
        /// <summary>
        /// 接收数据验证方式
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbBaudRate_TextChanged(object sender, EventArgs e)
        {
            posConfig.SelScaleShow.StateFlag = cmbFlag.Text;
        }

        private void btnElebalance_Click(object sender, EventArgs e)
        {
            // Shows the scale settings page.
            tabCtrlSetup.SelectedTab = tabElebalance;
        }
        #region 试卖例子
        /// <summary>
        /// Opens the scale item window for a trial sale, using a sample item priced 1 and the
        /// decimal 2 as its second argument.
        /// </summary>
        private void btnText_Click(object sender, EventArgs e)
        {
            int pack = 1;

            bi_itemParam param = new bi_itemParam();
            param.item_name = "测试商品";
            param.sale_prc = (decimal)pack;
            FrmScaleItem frm = new FrmScaleItem(param, 2m);
            frm.ShowDialog();
        }
        #endregion

        /// <summary>
        /// 品项设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnItemSet_Click(object sender, EventArgs e)
        {
            // Shows the item settings page.
            tabCtrlSetup.SelectedTab = tabItemSet;
        }

        private void cmbItemNothing_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 钱箱
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnMoneyBox_Click(object sender, EventArgs e)
        {
            // Shows the cash drawer settings page.
            tabCtrlSetup.SelectedTab = tabMoneyBox;
        }
        /// <summary>
        /// dinner选择
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rdoDinner_Click(object sender, EventArgs e)
        {
            // Dinner mode shows the table, table colour and buffet groups and the bar check box.
            // It also shows three option buttons with their labels.
            grpDesk.Visible = grpDeskColor.Visible = grpBuffet.Visible = cbxBar.Visible = true;
            labelEx74.Visible = btnOpenDeskBuffet.Visible = true;
            labelEx75.Visible = btnDKALLDEPOSIT.Visible = true;
            labelEx85.Visible = btnmoredeskpay.Visible = true;
        }
        /// <summary>
        /// Snack选择
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rdoSnack_Click(object sender, EventArgs e)
        {
            // Snack mode hides the same set as dinner mode shows, except the buffet group, which
            // stays visible.
            grpDesk.Visible = grpDeskColor.Visible = cbxBar.Visible = false;
            grpBuffet.Visible = true;
            labelEx74.Visible = btnOpenDeskBuffet.Visible = false;
            labelEx75.Visible = btnDKALLDEPOSIT.Visible =false;
            labelEx85.Visible = btnmoredeskpay.Visible = false;
        }

        private void rdoMilkTea_Click(object sender, EventArgs e)
        {
            // Milk tea mode hides only the three groups; the bar check box and the option buttons
            // keep whatever visibility they had.
            grpDesk.Visible = grpDeskColor.Visible = grpBuffet.Visible = false;
        }

        private void ChkFeedLine_Click(object sender, EventArgs e)
        {
            // Repaints the preview so a change of the feed-line option shows at once.
            picPrint.Refresh();
        }

        private void txtDeskRow_TextChanged(object sender, EventArgs e)
        {
            // Shared by the row and column boxes through sender. A value below 1, or text that
            // does not convert, such as an empty box, shows a message and resets the box to "5".
            // Setting the text raises this event again, but "5" passes the check.
            TextBoxEx txt = (TextBoxEx)(sender);
            try
            {
                if (Convert.ToInt32(txt.Text.Trim()) < 1)
                {
                    MessageBoxEx.Show("行列 最小值为1！");
                    txt.Text = "5";
                }
            }
            catch (Exception ex)
            {
                MessageBoxEx.Show("行列 最小值为1！");
                txt.Text = "5";
            }
        }

        private void textBoxEx4_TextChanged(object sender, EventArgs e)
        {
            // Same check as the row boxes: a value below 1 or non-numeric text resets the box to
            // "5".
            TextBoxEx txt = (TextBoxEx)(sender);
            try
            {
                if (Convert.ToInt32(txt.Text.Trim()) < 1)
                {
                    MessageBoxEx.Show("时间间隔 最小值为5秒！");
                    txt.Text = "5";
                }
            }
            catch (Exception ex)
            {
                MessageBoxEx.Show("时间间隔 最小值为5秒！");
                txt.Text = "5";
            }
        }

        private void btnTableList_Click(object sender, EventArgs e)
        {
            // Turning the table list option on needs a template name first; without one the toggle
            // is switched back off and nothing else changes.
            if (btnTableList.Checked)
            {
                if (string.IsNullOrEmpty(Utils.ToStringEx(cmbTableListName.Text)))
                {
                    MessageBoxEx.Show("请先设定台单打印模板！");
                    btnTableList.Checked = false;
                    return;
                }
            }
        }
       

        /// <summary>
        /// 钱箱测试
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnMoneyBoxTest_Click(object sender, EventArgs e)
        {
            try
            {
                // The drawer settings are stored and written to Config.xml before the test reads
                // PosConfig.PosInstance.
                SaveMoenyBox();
                Xml.SaveConfig<PosConfig>(posConfig, "", "Config.xml");

                string err = string.Empty;
                // With a USB printer, only the printer-attached drawer is tested. A one-line print
                // job is started on a background thread and no result is shown. With USB and no
                // printer-attached drawer, nothing happens. Other print types open the drawer
                // directly and report success or the error text.
                if (PosConfig.PosInstance.PrintSetup.PrintType == MILELOR.Food.Model.PrintMode.Usb)
                {
                    if (PosConfig.PosInstance.MoneyBox.IsConPrinter)
                    {
                        string moneyBoxCmd = string.Empty;
                        moneyBoxCmd = MILELOR.Food.Model.PosConfig.PosInstance.MoneyBox.MoneyBoxCmd;
                        Log.WriteDebug("开钱箱指令：" + moneyBoxCmd);

                        List<MILELOR.Food.Model.PrintText> list = new List<MILELOR.Food.Model.PrintText>();
                        list.Add(new MILELOR.Food.Model.PrintText { isBig = false, isCenter = false, text = "打开钱箱" });
                        Thread t = new Thread(new BizPrint().RunIpPubPrint);
                        // A background thread does not keep the process alive if the form closes
                        // before the job finishes.
                        t.IsBackground = true;
                        t.Start(list);
                    }
                }
                else
                {
                    if (MILELOR.Food.POS.Device.Cashbox.Open(ref err) == false)
                    {
                        MessageBoxEx.Show(this, "打开钱箱失败，失败原因：" + err);
                    }
                    else
                    {
                        MessageBoxEx.Show(this, "打开钱箱成功");
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmSetup), ex);
            }
        }

        //是否在线打印
        private void btnIsOnlinePrint_Click(object sender, EventArgs e)
        {
            // When the drawer is driven through the printer, the separate drawer port is not
            // needed, so its list is disabled.
            posConfig.MoneyBox.IsConPrinter = btnIsOnlinePrint.Checked;
            if (btnIsOnlinePrint.Checked)
            {
                cmbMoneyCom.Enabled = false;
            }
            else
            {
                cmbMoneyCom.Enabled = true;
            }
        }

        #region 软键盘控制
        /// <summary>
        /// Closes an open numeric keyboard and returns true, or returns false when none is open;
        /// the button handlers use this as a toggle.
        /// </summary>
        public bool FrmNumKeyBoardClose()
        {
            if (Application.OpenForms["FrmNumKeyBoard"] != null)//防止重复打开
            {
                Application.OpenForms["FrmNumKeyBoard"].Close();
                return true;
            }
            return false;
        }
        /// <summary>
        /// Same toggle test for the full keyboard window.
        /// </summary>
        public bool FrmKeyBorad()
        {
            if (Application.OpenForms["FrmKeyBorad"] != null)//防止重复打开
            {
                Application.OpenForms["FrmKeyBorad"].Close();
                return true;
            }
            return false;
        }
      
        /// <summary>
        /// Toggle: a press closes an open numeric keyboard, and otherwise opens one for
        /// txtLockTime. The 300 ms pause blocks the UI thread before either happens.
        /// </summary>
        private void butNUM_Click(object sender, EventArgs e)//触发窗口输入小键盘
        {
            Thread.Sleep(300);
            if (this.FrmNumKeyBoardClose())
            {
            }
            else
                ShowKeyBorard.ShowNum(this, txtLockTime);
        }

        /// <summary>
        /// Same numeric keyboard toggle, for txtRefresh.
        /// </summary>
        private void buttonForImage1_Click(object sender, EventArgs e)
        {
            Thread.Sleep(300);
            if (this.FrmNumKeyBoardClose())
            {
            }
            else
                ShowKeyBorard.ShowNum(this, txtRefresh);
        }

        /// <summary>
        /// Same numeric keyboard toggle, for txtItemRow.
        /// </summary>
        private void buttonForImage3_Click(object sender, EventArgs e)
        {
            Thread.Sleep(300);
            if (this.FrmNumKeyBoardClose())
            {
            }
            else
                ShowKeyBorard.ShowNum(this, txtItemRow);
        }

        /// <summary>
        /// Same numeric keyboard toggle, for txtDeskRow, whose input is then checked by the row
        /// handler above.
        /// </summary>
        private void buttonForImage2_Click(object sender, EventArgs e)
        {
            Thread.Sleep(300);
            if (this.FrmNumKeyBoardClose())
            {
            }
            else
                ShowKeyBorard.ShowNum(this, txtDeskRow);
        }

        /// <summary>
        /// Same numeric keyboard toggle, for txtDeskCol.
        /// </summary>
        private void buttonForImage4_Click(object sender, EventArgs e)
        {
            Thread.Sleep(300);
            if (this.FrmNumKeyBoardClose())
            {
            }
            else
                ShowKeyBorard.ShowNum(this, txtDeskCol);
        }

        /// <summary>
        /// Same numeric keyboard toggle, for txtItemCol.
        /// </summary>
        private void buttonForImage5_Click(object sender, EventArgs e)
        {
            Thread.Sleep(300);
            if (this.FrmNumKeyBoardClose())
            {
            }
            else
                ShowKeyBorard.ShowNum(this, txtItemCol);
        }

        /// <summary>
        /// Full keyboard toggle for typing the drawer command text.
        /// </summary>
        private void buttonForImage6_Click(object sender, EventArgs e)
        {
            Thread.Sleep(300);
            if (this.FrmKeyBorad())
            {
            }
            else
                ShowKeyBorard.ShowKeyborad(this, txtMoneyBoxCmd, 0, 0);
        }

        /// <summary>
        /// Full keyboard toggle for txtCutPaper.
        /// </summary>
        private void btnCutPaper_Click(object sender, EventArgs e)
        {
            Thread.Sleep(300);
            if (this.FrmKeyBorad())
            {
            }
            else
                ShowKeyBorard.ShowKeyborad(this, txtCutPaper, 0, 0);
        }

        private void btnCmpy_memo_Click(object sender, EventArgs e)
        {
            Thread.Sleep(300);
            if (this.FrmKeyBorad())
            {
            }
            else
                ShowKeyBorard.ShowKeyborad(this, txtCutPaper, 0, 0);
        }

        /// <summary>
        /// Numeric keyboard toggle for txtImgDate; it passes the offsets -150 and 0 to ShowNum,
        /// unlike the other numeric buttons.
        /// </summary>
        private void btnImgDate_Click(object sender, EventArgs e)
        {
            Thread.Sleep(300);
            if (this.FrmNumKeyBoardClose())
            {
            }
            else
                ShowKeyBorard.ShowNum(this, txtImgDate, -150, 0);
        }

        /// <summary>
        /// 自械添加
        /// </summary>
        private void SelPrintpPort(string value)
        {
            // Callback of the parallel port picker; it writes the chosen value into the port box.
            txtPostName.Text = value;
        }

        /// <summary>
        /// 自械
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtPostName_Click(object sender, EventArgs e)
        {
            // The picker needs the loaded option file; without it the user gets a message and the
            // box is left unchanged.
            if (seloption == null)
            {
                MessageBoxEx.Show("配置文件不存在！");
                return;
            }
            FrmSelOption frm = new FrmSelOption(seloption.Printer_parallelport);
            frm.BackSelValue += new Action<string>(SelPrintpPort);
            frm.ShowDialog();
        }

        private void butPicUrl_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog fd = new FolderBrowserDialog();
            fd.Description = "请选择图片所在文件夹";
            if (fd.ShowDialog() == DialogResult.OK)
            {
                // Only an OK result with a non-empty path changes the box; cancelling leaves the
                // old path.
                if (string.IsNullOrEmpty(fd.SelectedPath))
                {
                    MessageBoxEx.Show("文件夹路径不能为空");
                    return;
                }
                this.txtPicUrl.Text = fd.SelectedPath;
            }
        }
        #region 特殊授权文件下载
        private void btnDownValidate_Click(object sender, EventArgs e)
        {
            // Downloads the grant file named after SysParam.softId and saves it locally as
            // "{softId}_grant.xml". Any false result from DownFile is reported as no file being
            // available.
            BizDownData bizDown = new BizDownData();
            string downLoadUrl = string.Format("{0}{1}_grant.xml",
                      "http://files.example:8848/file/ValidateXML/", SysParam.softId);
            string saveFileName = string.Format("{0}_grant.xml", SysParam.softId); ;
            bool isSuccess = bizDown.DownFile(downLoadUrl, saveFileName);
            if (isSuccess)
            {
                MessageBoxEx.Show(this, "特殊授权文件下载成功!");
            }
            else
            {
                MessageBoxEx.Show(this, "没有特殊授权文件可以下载!");
            }
        }
        #endregion
        #endregion


        #region 标签打印机
        /// <summary>
        /// 设置标签打印机
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnLabelDrivePrint_Click(object sender, EventArgs e)
        {
            // Spring mode fills the printer list from the printers installed on this machine.
            SetLabelPrintPost(MILELOR.Food.Model.PrintMode.Spring, 0);//调用下拉框 赋值Now.config PrintName
        }
        /// <summary>
        /// 关闭标签打印机
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnLabelNonePrint_Click(object sender, EventArgs e)
        {
            SetLabelPrintPost(MILELOR.Food.Model.PrintMode.None, 0);
        }
        /// <summary>
        /// 打印机调用
        /// </summary>
        /// <param name="option">什么模式进入</param>
        /// <param name="selIndex">选择的索引</param>
        private void SetLabelPrintPost(PrintMode option, int selIndex = 0)
        {
            // None only empties the printer list; Spring empties it and then refills it.
            switch (option)
            {
                case MILELOR.Food.Model.PrintMode.None:
                    cmbPrintName.Items.Clear(); //初始化清空
                    break;
                case MILELOR.Food.Model.PrintMode.Spring:
                    // The list is cleared first, so each press of the driver button shows the
                    // installed printers once.
                    cmbPrintName.Items.Clear();
                    List<string> printNameList = GetPrintNameList();//当前系统的打印机
                    if (printNameList != null && printNameList.Count > 0)
                    {
                        foreach (string printName in printNameList)//赋值给下拉框
                            cmbPrintName.Items.Add(printName);
                        // The saved label printer name is put into the box only after the list is
                        // filled, and only when at least one printer was found.
                        cmbPrintName.Text = posConfig.LabelSet.LabelPrinterName;
                    }
                    break;
            }
        }
        /// <summary>
        /// 获取打印机
        /// </summary>
        /// <returns></returns>
        private List<string> GetPrintNameList()
        {
            // Returns the names of the installed printers. If enumeration fails, it logs the error
            // and returns the names gathered so far, which may be none; it never returns null.
            List<string> printNameList = new List<string>();
            try
            {
                foreach (string printName in PrinterSettings.InstalledPrinters)
                {
                    printNameList.Add(printName);
                }

                return printNameList;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmSetup), ex);
                return printNameList;
            }
        }
        #endregion

        #region 预览打印标签

        /// <summary>
        /// Previews the chosen label template as an image. The engine is initialised, then readied
        /// with the template file for one page. The run call's message carries a Base64 image,
        /// which is shown at its own size. BWPrintFree runs in finally in every case, even on the
        /// early return for an empty template.
        /// </summary>
        private void cmbBarcodeModel_SelectedValueChanged(object sender, EventArgs e)
        {
            try
            {

                string fileName = Utils.ToStringEx(cmbBarcodeModel.SelectedValue);
                string message = cmbBarcodeModel.Text.ToString();

                // An empty template value stops here with a message, before the engine is
                // initialised.
                if (fileName == null
                        || fileName.Length <= 0)
                {
                    MessageBoxEx.Show("模版文件为空！请选择模版");
                    return;
                }

                PrintEditorResult result = new PrintEditorResult();
                result = BWPrintEditorReport.BWPrintInit();//--0初始化是否成功
                if (result.bResult == true)
                {
                    result = BWPrintEditorReport.BWPrintReady(fileName, 1);//--1告知模版打印页数,模版文件取得
                    if (result.bResult == true)
                    {
                        result = BWPrintEditorReport.BWPrintExecPrint("", 3, 1, "");//--2开始执行标签打印            
                        // The image is shown only when the run succeeds with a non-empty message;
                        // a failed run shows no message.
                        if (result.bResult == true && result.msg.Length > 0)
                        {
                            Bitmap img = Base64StringToImage(Convert.ToString(result.msg));
                            LabelpictureBox.Image = img;
                            LabelpictureBox.Height = img.Height;
                            LabelpictureBox.Width = img.Width;
                            LabelpictureBox.SizeMode = PictureBoxSizeMode.AutoSize;
                        }
                    }
                    else
                    {
                        MessageBoxEx.Show("预览模版文件出错！" + result.msg.ToString());                        
                    }
                }
                else
                {
                    MessageBoxEx.Show("预览模版文件出错！" + result.msg.ToString());                    
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmSetup), ex);
            }
            finally
            {
                BWPrintEditorReport.BWPrintFree();//--3打印结束释放打印机,报表;
            }
        }

        /// <summary>
        /// Decodes a Base64 string into a Bitmap; any error, such as text that is not valid Base64,
        /// returns null instead of throwing.
        /// </summary>
        private Bitmap Base64StringToImage(string StrBase64)
        {
            try
            {
                byte[] bytes = Convert.FromBase64String(StrBase64);
                MemoryStream memStream = new MemoryStream(bytes);
                Bitmap img = new Bitmap(memStream);
                memStream.Close();
                return img;
            }
            catch (Exception ee)
            {
                return null;
            }
        }
        #endregion
    }
}
