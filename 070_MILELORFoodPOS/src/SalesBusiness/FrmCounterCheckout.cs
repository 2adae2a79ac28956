/*
 * Lists, for one chosen day, the sheets whose number contains "T", a page at a time, and paints
 * the detail of the selected sheet as a receipt-style text block beside the grid. GetSaleList
 * starts a background thread that loads the whole day through BizSale and hands the result to Band
 * on the UI thread. Band filters that cached result by date, trade mode and the search box, pages
 * it into the grid and appends totals rows. Selecting a grid row loads that sheet's full detail
 * into possale, and refreshing panPrints makes its Paint handler draw it. Paging buttons, the date
 * picker, the search box and the refresh label all end in Band or GetSaleList, and closing the
 * form aborts any running load.
 */
using MILELOR.Food.ControlEx;
using MILELOR.Food.Model;
using MILELOR.Food.Model.Static;
using MILELOR.Food.POS.BLL;
using MILELOR.Food.POS.ResourcesEx.Properties;
using MILELOR.Food.POS.SalesBusiness;
using MILELOR.Food.POS.ServiceModel;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;


namespace MILELOR.Food.POS.SalesBusiness
{
    public partial class FrmCounterCheckout : Form
    {
        /// <summary>
        /// Current 1-based page. The paging buttons, the page label and GetSaleList all read it,
        /// and every new query or search resets it to 1 before loading.
        /// </summary>
        public int PageIndex = 1;
        /// <summary>
        /// Number of pages for the current filter, set by Band as ceiling(rows / PageSize). It is 0
        /// when nothing matches, which drives the "0/0" label.
        /// </summary>
        private int PageCount = 1;
        /// <summary>
        /// Rows per grid page. This starting value is replaced in the Load handler by a figure
        /// computed from the grid's real height.
        /// </summary>
        private int PageSize = 7;
        private BizSale bizsale = new BizSale();
        /// <summary>
        /// Set by OnClosing so that the exception raised in the loading thread when it is aborted
        /// is neither logged nor shown to the user.
        /// </summary>
        private bool FindClose = false;
        /// <summary>
        /// The whole day's query result, replaced on each finished load. Band filters this cached
        /// copy, so the search box and paging never query again.
        /// </summary>
        private PosSaleAll sale = new PosSaleAll();
        /// <summary>
        /// Detail of the sheet selected in the grid. Paint draws nothing and collapses the drawing
        /// panel while it is null, and a new list load resets it to null.
        /// </summary>
        private PosSaleParam possale = null;
        /// <summary>
        /// Caption word reused in the date label, the search placeholder, the time column header
        /// and the receipt title. The constructor switches it for the QTD trade mode.
        /// </summary>
        private String strName = "反结账";
        /// <summary>
        /// The most recently started loading thread. RefreshData compares itself against it so that
        /// only the newest load fills the grid, and OnClosing aborts it.
        /// </summary>
        private Thread th = null;
        /// <summary>
        /// One shared font for every receipt line, so the Paint handler does not build a new Font
        /// on each repaint.
        /// </summary>
        private static readonly Font ReceiptFont = new Font("微软雅黑", 12, FontStyle.Regular);

        /// <summary>
        /// Takes the size from the caller instead of the designer. The anchored panels stretch with
        /// it, so the grid height, and with it PageSize, depends on these arguments.
        /// </summary>
        public FrmCounterCheckout(int width, int height)
        {
            InitializeComponent();

            this.Width = width;
            this.Height = height;
            // In the QTD trade mode the captions use 退单 instead of 反结账, and Band also limits rows
            // to order_type "1".
            if (SysParam.Trade == PosTrade.QTD)
            {
                strName = "退单";
            }
        }

        private void FrmCounterCheckout_Load(object sender, EventArgs e)
        {
            // Fits as many 52-pixel rows as the grid has room for below its 36-pixel header, less
            // one row. For example, a grid 507 pixels tall gives (507 - 36) / 52 = 9 by integer
            // division, so PageSize becomes 8 and one row of room is left for the totals row that
            // Band appends.
            PageSize = Convert.ToInt32((this.dataGridViewEx.Height - 36) / 52) - 1;
            // Setting the value may raise ValueChanged and start a load of its own. The load
            // started right after it then replaces that thread in th, so the earlier result is
            // discarded.
            dateOperTime.Value = DateTime.Now;
            // Lets other code call GetSaleList through this shared delegate to reload the list.
            StaticDelegate._StaRefreshData = this.GetSaleList;
            // Loads page 1 of today's list when the form opens.
            lblRefresh_Click(null, null);
            label1.Text = strName + "日期：";
            txtSheet_no.Text = strName + "单号";
            // Column 4 is settle_time; its header follows the same trade-mode wording as the other
            // captions.
            dataGridViewEx.Columns[4].HeaderText = strName+"时间";
        }

        /// <summary>
        /// 绘画区域
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void panPrints_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                // With no sheet selected, the drawing panel shrinks to 1 pixel so the scrolling
                // parent panel shows no scroll range.
                if (possale == null)
                {
                    panPrints.Height = 1;
                    return;
                }
                Graphics g = e.Graphics;
                // Running y position of the next line. Each line first adds its own measured
                // height and is then drawn at the new value, so the text moves down one line at a
                // time.
                int height = 10;
                StringFormat drawFormat = new StringFormat();
                drawFormat.LineAlignment = StringAlignment.Near;//垂直对齐
                drawFormat.Alignment = StringAlignment.Near;//水平对齐

                string DrawString = strName + "明细";
                Font drawFont = ReceiptFont;
                SizeF DrawSize = new System.Drawing.SizeF(g.MeasureString(DrawString, drawFont));
                // Centres the title in the 270-pixel drawing width. For example, a title measuring
                // 90 pixels starts at (270 - 90) / 2 = 90.
                Rectangle drawRect = new Rectangle((270 - Convert.ToInt32(DrawSize.Width)) / 2, height, Convert.ToInt32(DrawSize.Width) + 10, Convert.ToInt32(DrawSize.Height));
                g.DrawString(DrawString, drawFont, Brushes.Black, drawRect, drawFormat);

                height = height + 10;
                // x is the left edge for names and labels, while y, z and q become the quantity,
                // price and amount column edges once the header labels are measured.
                int x = 5;
                int y = 5;
                int z = 5;
                int q = 5;

                DrawString = "工号：" + possale.master.oper_id;
                DrawSize = new System.Drawing.SizeF(g.MeasureString(DrawString, drawFont));
                height = height + MILELOR.Utility.Utils.ToIntEx(DrawSize.Height);
                drawRect = new Rectangle(x, height, Convert.ToInt32(DrawSize.Width) + 10, Convert.ToInt32(DrawSize.Height));
                g.DrawString(DrawString, drawFont, Brushes.Black, drawRect, drawFormat);

                DrawString = "机号：" + possale.master.jh_no;
                DrawSize = new System.Drawing.SizeF(g.MeasureString(DrawString, drawFont));
                height = height + MILELOR.Utility.Utils.ToIntEx(DrawSize.Height);
                drawRect = new Rectangle(x, height, Convert.ToInt32(DrawSize.Width) + 10, Convert.ToInt32(DrawSize.Height));
                g.DrawString(DrawString, drawFont, Brushes.Black, drawRect, drawFormat);

                DrawString = "市别：" + possale.master.sect_name;
                DrawSize = new System.Drawing.SizeF(g.MeasureString(DrawString, drawFont));
                height = height + MILELOR.Utility.Utils.ToIntEx(DrawSize.Height);
                drawRect = new Rectangle(x, height, Convert.ToInt32(DrawSize.Width) + 10, Convert.ToInt32(DrawSize.Height));
                g.DrawString(DrawString, drawFont, Brushes.Black, drawRect, drawFormat);

                DrawString = "桌台：" + possale.master.dr_name;
                DrawSize = new System.Drawing.SizeF(g.MeasureString(DrawString, drawFont));
                height = height + MILELOR.Utility.Utils.ToIntEx(DrawSize.Height);
                drawRect = new Rectangle(x, height, Convert.ToInt32(DrawSize.Width) + 10, Convert.ToInt32(DrawSize.Height));
                g.DrawString(DrawString, drawFont, Brushes.Black, drawRect, drawFormat);


                DrawString = "单号：" + possale.master.sheet_no;
                DrawSize = new System.Drawing.SizeF(g.MeasureString(DrawString, drawFont));
                height = height + MILELOR.Utility.Utils.ToIntEx(DrawSize.Height);
                drawRect = new Rectangle(x, height, Convert.ToInt32(DrawSize.Width) + 10, Convert.ToInt32(DrawSize.Height));
                g.DrawString(DrawString, drawFont, Brushes.Black, drawRect, drawFormat);


                DrawString = "开台时间：" + Convert.ToDateTime(possale.saleDesk.desk_date).ToString("MM-dd HH:mm:ss");
                DrawSize = new System.Drawing.SizeF(g.MeasureString(DrawString, drawFont));
                height = height + MILELOR.Utility.Utils.ToIntEx(DrawSize.Height);
                drawRect = new Rectangle(x, height, Convert.ToInt32(DrawSize.Width) + 10, Convert.ToInt32(DrawSize.Height));
                g.DrawString(DrawString, drawFont, Brushes.Black, drawRect, drawFormat);


                DrawString = "结账时间：" + Convert.ToDateTime(possale.master.settle_date).ToString("MM-dd HH:mm:ss");
                DrawSize = new System.Drawing.SizeF(g.MeasureString(DrawString, drawFont));
                height = height + MILELOR.Utility.Utils.ToIntEx(DrawSize.Height);
                drawRect = new Rectangle(x, height, Convert.ToInt32(DrawSize.Width) + 10, Convert.ToInt32(DrawSize.Height));
                g.DrawString(DrawString, drawFont, Brushes.Black, drawRect, drawFormat);

                DrawString = "品名";
                DrawSize = new System.Drawing.SizeF(g.MeasureString(DrawString, drawFont));
                height = height + MILELOR.Utility.Utils.ToIntEx(DrawSize.Height);
                drawRect = new Rectangle(x, height, Convert.ToInt32(DrawSize.Width) + 10, Convert.ToInt32(DrawSize.Height));
                g.DrawString(DrawString, drawFont, Brushes.Black, drawRect, drawFormat);

                DrawString = "数量";
                DrawSize = new System.Drawing.SizeF(g.MeasureString(DrawString, drawFont));
                // The column edges are multiples of a two-character header width plus fixed gaps.
                // If each header measured 40 pixels, y would be 15 + 40 = 55, z would be 30 + 80 =
                // 110 and q would be 55 + 120 = 175.
                y = 15 + MILELOR.Utility.Utils.ToIntEx(DrawSize.Width);
                drawRect = new Rectangle(y, height, Convert.ToInt32(DrawSize.Width) + 10, Convert.ToInt32(DrawSize.Height));
                g.DrawString(DrawString, drawFont, Brushes.Black, drawRect, drawFormat);

                DrawString = "实价";
                DrawSize = new System.Drawing.SizeF(g.MeasureString(DrawString, drawFont));
                z = 30 + MILELOR.Utility.Utils.ToIntEx(DrawSize.Width) * 2;
                drawRect = new Rectangle(z, height, Convert.ToInt32(DrawSize.Width) + 10, Convert.ToInt32(DrawSize.Height));
                g.DrawString(DrawString, drawFont, Brushes.Black, drawRect, drawFormat);

                DrawString = "小计";
                DrawSize = new System.Drawing.SizeF(g.MeasureString(DrawString, drawFont));
                q = 55 + MILELOR.Utility.Utils.ToIntEx(DrawSize.Width) * 3;
                drawRect = new Rectangle(q, height, Convert.ToInt32(DrawSize.Width) + 10, Convert.ToInt32(DrawSize.Height));
                g.DrawString(DrawString, drawFont, Brushes.Black, drawRect, drawFormat);


                DrawString = "--------------------------------------------------------------------------------------";
                DrawSize = new System.Drawing.SizeF(g.MeasureString(DrawString, drawFont));
                height = height + MILELOR.Utility.Utils.ToIntEx(DrawSize.Height);
                drawRect = new Rectangle(0, height, Convert.ToInt32(DrawSize.Width) + 10, Convert.ToInt32(DrawSize.Height));
                g.DrawString(DrawString, drawFont, Brushes.Black, drawRect, drawFormat);

                // Line number shown before each item. It continues across both item loops, so the
                // spec_type "40" items listed later are numbered after the others.
                int p = 1;
                foreach (var item in possale.details)
                {
                    // spec_type "40" items are skipped here and drawn in their own section after
                    // the regular items, with the integral figure instead of a price.
                    if (item.spec_type == "40")
                    {
                        continue;
                    }
                    // A non-blank tmpitem_name, trimmed, replaces item_name as the displayed name.
                    string simpname = string.IsNullOrEmpty(item.tmpitem_name) ? "" : item.tmpitem_name.Trim();
                    DrawString = p.ToString() + " " + item.item_name;
                    if (simpname != "")
                    {
                        DrawString = p.ToString() + " " + simpname;
                    }
                    DrawSize = new System.Drawing.SizeF(g.MeasureString(DrawString, drawFont));
                    height = height + MILELOR.Utility.Utils.ToIntEx(DrawSize.Height);
                    drawRect = new Rectangle(x, height, Convert.ToInt32(DrawSize.Width) + 10, Convert.ToInt32(DrawSize.Height));
                    g.DrawString(DrawString, drawFont, Brushes.Black, drawRect, drawFormat);

                    // The quantity, price and amount go on the line below the name, so the cursor
                    // moves down again without drawing anything at the name's x position.
                    height = height + MILELOR.Utility.Utils.ToIntEx(DrawSize.Height);

                    DrawString = MILELOR.Utility.Utils.ToStringEx(item.sub_qty);
                    DrawSize = new System.Drawing.SizeF(g.MeasureString(DrawString, drawFont));
                    drawRect = new Rectangle(y, height, Convert.ToInt32(DrawSize.Width) + 10, Convert.ToInt32(DrawSize.Height));
                    g.DrawString(DrawString, drawFont, Brushes.Black, drawRect, drawFormat);

                    DrawString = MILELOR.Utility.Utils.ToStringEx(item.real_prc);
                    DrawSize = new System.Drawing.SizeF(g.MeasureString(DrawString, drawFont));
                    drawRect = new Rectangle(z, height, Convert.ToInt32(DrawSize.Width) + 10, Convert.ToInt32(DrawSize.Height));
                    g.DrawString(DrawString, drawFont, Brushes.Black, drawRect, drawFormat);

                    DrawString = MILELOR.Utility.Utils.ToStringEx(item.real_amt);
                    DrawSize = new System.Drawing.SizeF(g.MeasureString(DrawString, drawFont));
                    drawRect = new Rectangle(q, height, Convert.ToInt32(DrawSize.Width) + 10, Convert.ToInt32(DrawSize.Height));
                    g.DrawString(DrawString, drawFont, Brushes.Black, drawRect, drawFormat);

                    // An item's taste lines are the ones matching its item_id, sheet_no and
                    // sheet_sort. Taste type "01" is labelled 做法 and every other type 口味.
                    List<pos_detailtaste> taste = possale.posTastes.FindAll(p1 => p1.item_id == item.item_id && p1.sheet_no == item.sheet_no && p1.sheet_sort == item.sheet_sort);
                    foreach (var taste1 in taste)
                    {
                        //所有口味
                        string tt = "口味";
                        if (taste1.taste_type == "01")
                            tt = "做法";

                        DrawString = tt + "     " + taste1.teste_txt + "：" + taste1.add_range;
                        DrawSize = new System.Drawing.SizeF(g.MeasureString(DrawString, drawFont));
                        height = height + MILELOR.Utility.Utils.ToIntEx(DrawSize.Height);
                        drawRect = new Rectangle(x, height, Convert.ToInt32(DrawSize.Width) + 10, Convert.ToInt32(DrawSize.Height));
                        g.DrawString(DrawString, drawFont, Brushes.Black, drawRect, drawFormat);
                    }

                    p++;
                    // Child lines of a combined item are indented, and each child's quantity is
                    // scaled by the parent's quantity.
                    foreach (var itemcs in item.posDetails)
                    {
                        DrawString = "      " + itemcs.child_name;
                        DrawSize = new System.Drawing.SizeF(g.MeasureString(DrawString, drawFont));
                        height = height + MILELOR.Utility.Utils.ToIntEx(DrawSize.Height);
                        drawRect = new Rectangle(x, height, Convert.ToInt32(DrawSize.Width) + 10, Convert.ToInt32(DrawSize.Height));
                        g.DrawString(DrawString, drawFont, Brushes.Black, drawRect, drawFormat);

                        height = height + MILELOR.Utility.Utils.ToIntEx(DrawSize.Height);

                        // For example, a parent sub_qty of 2 and a child cs_qty of 3 shows 6.
                        DrawString = MILELOR.Utility.Utils.ToStringEx(item.sub_qty * itemcs.cs_qty);
                        DrawSize = new System.Drawing.SizeF(g.MeasureString(DrawString, drawFont));
                        drawRect = new Rectangle(y, height, Convert.ToInt32(DrawSize.Width) + 10, Convert.ToInt32(DrawSize.Height));
                        g.DrawString(DrawString, drawFont, Brushes.Black, drawRect, drawFormat);

                        var add_range = MILELOR.Utility.Utils.ToDecimal(itemcs.add_range); //增减口味上加价
                        // When LocalConfig.ShowcsPri is on, the parent is marked is_itemcs "1" and
                        // the child carries no surcharge, the price column shows the child's
                        // sale_prc from LastingData.AllFood, matched by child_id. If no food is
                        // found, the 0 stays.
                        if (LocalConfig.ShowcsPri && item.is_itemcs == "1" && add_range == 0)
                        {
                            var curCS = LastingData.AllFood.Find(p6 => p6.item_id == itemcs.child_id);
                            if (curCS != null)
                            {
                                add_range = curCS.sale_prc.Value;
                            }
                        }
                        DrawString = MILELOR.Utility.Utils.ToStringEx(add_range);   //实价
                        DrawSize = new System.Drawing.SizeF(g.MeasureString(DrawString, drawFont));
                        drawRect = new Rectangle(z, height, Convert.ToInt32(DrawSize.Width) + 10, Convert.ToInt32(DrawSize.Height));
                        g.DrawString(DrawString, drawFont, Brushes.Black, drawRect, drawFormat);

                        // The multiplication binds before ??, so this is (add_range * sub_qty) ??
                        // 0, and it is 0 whenever either value is null. It uses the child's stored
                        // add_range, not the price looked up above.
                        decimal amt = itemcs.add_range * item.sub_qty ?? 0;
                        DrawString = MILELOR.Utility.Utils.ToStringEx(amt);
                        DrawSize = new System.Drawing.SizeF(g.MeasureString(DrawString, drawFont));
                        drawRect = new Rectangle(q, height, Convert.ToInt32(DrawSize.Width) + 10, Convert.ToInt32(DrawSize.Height));
                        g.DrawString(DrawString, drawFont, Brushes.Black, drawRect, drawFormat);

                        // Child tastes are matched by the child's id and child_sort, under the
                        // parent's sheet_no.
                        taste = possale.posTastes.FindAll(p7 => p7.item_id == itemcs.child_id && p7.sheet_no == item.sheet_no && p7.sheet_sort == itemcs.child_sort);
                        foreach (var taste1 in taste)
                        {
                            //所有口味
                            string tt = "口味";
                            if (taste1.taste_type == "01")
                                tt = "做法";

                            DrawString = tt + "     " + taste1.taste_name + "：" + taste1.add_range;
                            DrawSize = new System.Drawing.SizeF(g.MeasureString(DrawString, drawFont));
                            height = height + MILELOR.Utility.Utils.ToIntEx(DrawSize.Height);
                            drawRect = new Rectangle(x, height, Convert.ToInt32(DrawSize.Width) + 10, Convert.ToInt32(DrawSize.Height));
                            g.DrawString(DrawString, drawFont, Brushes.Black, drawRect, drawFormat);
                        }
                    }
                }

                // The spec_type "40" items are drawn after the rest; FindAll returns an empty
                // list, not null, when there are none.
                var gzIt = possale.details.FindAll(p2 => p2.spec_type == "40");
                if (gzIt != null && gzIt.Count > 0)
                {
                    foreach (var item in gzIt)
                    {
                        DrawString = p.ToString() + " " + item.item_name;
                        DrawSize = new System.Drawing.SizeF(g.MeasureString(DrawString, drawFont));
                        height = height + MILELOR.Utility.Utils.ToIntEx(DrawSize.Height);
                        drawRect = new Rectangle(x, height, Convert.ToInt32(DrawSize.Width) + 10, Convert.ToInt32(DrawSize.Height));
                        g.DrawString(DrawString, drawFont, Brushes.Black, drawRect, drawFormat);

                        height = height + MILELOR.Utility.Utils.ToIntEx(DrawSize.Height);

                        DrawString = MILELOR.Utility.Utils.ToStringEx(item.sub_qty);
                        DrawSize = new System.Drawing.SizeF(g.MeasureString(DrawString, drawFont));
                        drawRect = new Rectangle(y, height, Convert.ToInt32(DrawSize.Width) + 10, Convert.ToInt32(DrawSize.Height));
                        g.DrawString(DrawString, drawFont, Brushes.Black, drawRect, drawFormat);

                        // For these items the price column shows the integral deducted, taken from
                        // vip_integral, and the amount column is left empty.
                        DrawString = "扣减积分：" + MILELOR.Utility.Utils.ToStringEx(item.vip_integral);
                        DrawSize = new System.Drawing.SizeF(g.MeasureString(DrawString, drawFont));
                        drawRect = new Rectangle(z, height, Convert.ToInt32(DrawSize.Width) + 10, Convert.ToInt32(DrawSize.Height));
                        g.DrawString(DrawString, drawFont, Brushes.Black, drawRect, drawFormat);

                        List<pos_detailtaste> taste = possale.posTastes.FindAll(p1 => p1.item_id == item.item_id && p1.sheet_no == item.sheet_no && p1.sheet_sort == item.sheet_sort);
                        foreach (var taste1 in taste)
                        {
                            //所有口味
                            string tt = "口味";
                            if (taste1.taste_type == "01")
                                tt = "做法";

                            // Here the taste surcharge is multiplied by the item quantity;
                            // Convert.ToDecimal turns a null value into 0. For example, 1.5 times
                            // a quantity of 2 shows 3.0.
                            DrawString = tt + "     " + taste1.teste_txt + "：" + Convert.ToDecimal(taste1.add_range) * Convert.ToDecimal(item.sub_qty);
                            DrawSize = new System.Drawing.SizeF(g.MeasureString(DrawString, drawFont));
                            height = height + MILELOR.Utility.Utils.ToIntEx(DrawSize.Height);
                            drawRect = new Rectangle(x, height, Convert.ToInt32(DrawSize.Width) + 10, Convert.ToInt32(DrawSize.Height));
                            g.DrawString(DrawString, drawFont, Brushes.Black, drawRect, drawFormat);
                        }

                        p++;
                        foreach (var itemcs in item.posDetails)
                        {
                            DrawString = "      " + itemcs.child_name;
                            DrawSize = new System.Drawing.SizeF(g.MeasureString(DrawString, drawFont));
                            height = height + MILELOR.Utility.Utils.ToIntEx(DrawSize.Height);
                            drawRect = new Rectangle(x, height, Convert.ToInt32(DrawSize.Width) + 10, Convert.ToInt32(DrawSize.Height));
                            g.DrawString(DrawString, drawFont, Brushes.Black, drawRect, drawFormat);

                            height = height + MILELOR.Utility.Utils.ToIntEx(DrawSize.Height);

                            DrawString = MILELOR.Utility.Utils.ToStringEx(item.sub_qty * itemcs.cs_qty);
                            DrawSize = new System.Drawing.SizeF(g.MeasureString(DrawString, drawFont));
                            drawRect = new Rectangle(y, height, Convert.ToInt32(DrawSize.Width) + 10, Convert.ToInt32(DrawSize.Height));
                            g.DrawString(DrawString, drawFont, Brushes.Black, drawRect, drawFormat);

                            DrawString = MILELOR.Utility.Utils.ToStringEx(itemcs.add_range);   //实价
                            DrawSize = new System.Drawing.SizeF(g.MeasureString(DrawString, drawFont));
                            drawRect = new Rectangle(z, height, Convert.ToInt32(DrawSize.Width) + 10, Convert.ToInt32(DrawSize.Height));
                            g.DrawString(DrawString, drawFont, Brushes.Black, drawRect, drawFormat);

                            // Each null factor counts as 0 before multiplying, so a missing
                            // surcharge or quantity shows 0.
                            decimal amt = (itemcs.add_range ?? 0) * (item.sub_qty ?? 0);
                            DrawString = MILELOR.Utility.Utils.ToStringEx(amt);
                            DrawSize = new System.Drawing.SizeF(g.MeasureString(DrawString, drawFont));
                            drawRect = new Rectangle(q, height, Convert.ToInt32(DrawSize.Width) + 10, Convert.ToInt32(DrawSize.Height));
                            g.DrawString(DrawString, drawFont, Brushes.Black, drawRect, drawFormat);

                            taste = possale.posTastes.FindAll(p7 => p7.item_id == itemcs.child_id && p7.sheet_no == item.sheet_no && p7.sheet_sort == itemcs.child_sort);
                            foreach (var taste1 in taste)
                            {
                                //所有口味
                                string tt = "口味";
                                if (taste1.taste_type == "01")
                                    tt = "做法";

                                // A child's taste surcharge is scaled by both quantities. For
                                // example, 2 × parent qty 2 × cs_qty 3 gives 12.
                                DrawString = tt + "     " + taste1.teste_txt + "：" + (Convert.ToDecimal(taste1.add_range) * Convert.ToDecimal(item.sub_qty * itemcs.cs_qty)).ToString();
                                DrawSize = new System.Drawing.SizeF(g.MeasureString(DrawString, drawFont));
                                height = height + MILELOR.Utility.Utils.ToIntEx(DrawSize.Height);
                                drawRect = new Rectangle(x, height, Convert.ToInt32(DrawSize.Width) + 10, Convert.ToInt32(DrawSize.Height));
                                g.DrawString(DrawString, drawFont, Brushes.Black, drawRect, drawFormat);
                            }
                        }
                    }
                }



                DrawString = "--------------------------------------------------------------------------------------";
                DrawSize = new System.Drawing.SizeF(g.MeasureString(DrawString, drawFont));
                height = height + MILELOR.Utility.Utils.ToIntEx(DrawSize.Height);
                drawRect = new Rectangle(0, height, Convert.ToInt32(DrawSize.Width) + 10, Convert.ToInt32(DrawSize.Height));
                g.DrawString(DrawString, drawFont, Brushes.Black, drawRect, drawFormat);

                DrawString = "客人数： " + possale.saleDesk.man_nums.ToString();
                DrawSize = new System.Drawing.SizeF(g.MeasureString(DrawString, drawFont));
                height = height + MILELOR.Utility.Utils.ToIntEx(DrawSize.Height);
                drawRect = new Rectangle(x, height, Convert.ToInt32(DrawSize.Width) + 10, Convert.ToInt32(DrawSize.Height));
                g.DrawString(DrawString, drawFont, Brushes.Black, drawRect, drawFormat);

                DrawString = "服务费： " + possale.saleDesk.service_amt;
                DrawSize = new System.Drawing.SizeF(g.MeasureString(DrawString, drawFont));
                height = height + MILELOR.Utility.Utils.ToIntEx(DrawSize.Height);
                drawRect = new Rectangle(x, height, Convert.ToInt32(DrawSize.Width) + 10, Convert.ToInt32(DrawSize.Height));
                g.DrawString(DrawString, drawFont, Brushes.Black, drawRect, drawFormat);

                // The overtime line appears only when the fee is set and not zero, unlike the
                // other fee lines, which are always drawn.
                if (possale.saleDesk.overmoney_amt != null && possale.saleDesk.overmoney_amt != 0)
                {
                    DrawString = "超时费： " + possale.saleDesk.overmoney_amt;
                    DrawSize = new System.Drawing.SizeF(g.MeasureString(DrawString, drawFont));
                    height = height + MILELOR.Utility.Utils.ToIntEx(DrawSize.Height);
                    drawRect = new Rectangle(x, height, Convert.ToInt32(DrawSize.Width) + 10, Convert.ToInt32(DrawSize.Height));
                    g.DrawString(DrawString, drawFont, Brushes.Black, drawRect, drawFormat);
                }

                DrawString = "茶位费： " + possale.saleDesk.cover_amt;
                DrawSize = new System.Drawing.SizeF(g.MeasureString(DrawString, drawFont));
                height = height + MILELOR.Utility.Utils.ToIntEx(DrawSize.Height);
                drawRect = new Rectangle(x, height, Convert.ToInt32(DrawSize.Width) + 10, Convert.ToInt32(DrawSize.Height));
                g.DrawString(DrawString, drawFont, Brushes.Black, drawRect, drawFormat);

                DrawString = "最低消费： " + possale.saleDesk.mincons_amt;
                DrawSize = new System.Drawing.SizeF(g.MeasureString(DrawString, drawFont));
                height = height + MILELOR.Utility.Utils.ToIntEx(DrawSize.Height);
                drawRect = new Rectangle(x, height, Convert.ToInt32(DrawSize.Width) + 10, Convert.ToInt32(DrawSize.Height));
                g.DrawString(DrawString, drawFont, Brushes.Black, drawRect, drawFormat);

                DrawString = "原价总金额： " + possale.master.org_amt;
                DrawSize = new System.Drawing.SizeF(g.MeasureString(DrawString, drawFont));
                height = height + MILELOR.Utility.Utils.ToIntEx(DrawSize.Height);
                drawRect = new Rectangle(x, height, Convert.ToInt32(DrawSize.Width) + 10, Convert.ToInt32(DrawSize.Height));
                g.DrawString(DrawString, drawFont, Brushes.Black, drawRect, drawFormat);

                // The discount total is the original total minus the receivable total. For
                // example, 120 - 102 shows 18.
                DrawString = "优惠总金额： " + (possale.master.org_amt - possale.master.real_amt);
                DrawSize = new System.Drawing.SizeF(g.MeasureString(DrawString, drawFont));
                height = height + MILELOR.Utility.Utils.ToIntEx(DrawSize.Height);
                drawRect = new Rectangle(x, height, Convert.ToInt32(DrawSize.Width) + 10, Convert.ToInt32(DrawSize.Height));
                g.DrawString(DrawString, drawFont, Brushes.Black, drawRect, drawFormat);

                // The whole-order discount is stored as a fraction and shown as a count of tenths.
                // For example, 0.85 × 10 formatted "0.##" shows 8.5折.
                if (possale.master != null && possale.master.discount > 0)
                {
                    string str = string.Format("{0:0.##}", possale.master.discount * 10);
                    DrawString = "整单折扣： " + str + "折";
                    DrawSize = new System.Drawing.SizeF(g.MeasureString(DrawString, drawFont));
                    height = height + MILELOR.Utility.Utils.ToIntEx(DrawSize.Height);
                    drawRect = new Rectangle(x, height, Convert.ToInt32(DrawSize.Width) + 10, Convert.ToInt32(DrawSize.Height));
                    g.DrawString(DrawString, drawFont, Brushes.Black, drawRect, drawFormat);
                }


                DrawString = "应收总金额： " + possale.master.real_amt;
                DrawSize = new System.Drawing.SizeF(g.MeasureString(DrawString, drawFont));
                height = height + MILELOR.Utility.Utils.ToIntEx(DrawSize.Height);
                drawRect = new Rectangle(x, height, Convert.ToInt32(DrawSize.Width) + 10, Convert.ToInt32(DrawSize.Height));
                g.DrawString(DrawString, drawFont, Brushes.Black, drawRect, drawFormat);

                DrawString = "--------------------------------------------------------------------------------------";
                DrawSize = new System.Drawing.SizeF(g.MeasureString(DrawString, drawFont));
                height = height + MILELOR.Utility.Utils.ToIntEx(DrawSize.Height);
                drawRect = new Rectangle(0, height, Convert.ToInt32(DrawSize.Width) + 10, Convert.ToInt32(DrawSize.Height));
                g.DrawString(DrawString, drawFont, Brushes.Black, drawRect, drawFormat);

                DrawString = "支付明细： ";
                DrawSize = new System.Drawing.SizeF(g.MeasureString(DrawString, drawFont));
                height = height + MILELOR.Utility.Utils.ToIntEx(DrawSize.Height);
                drawRect = new Rectangle(x, height, Convert.ToInt32(DrawSize.Width) + 10, Convert.ToInt32(DrawSize.Height));
                g.DrawString(DrawString, drawFont, Brushes.Black, drawRect, drawFormat);


                // Only pay_type "01" to "04" print a line. "00" is skipped, and any other value
                // prints nothing.
                foreach (var item in possale.posPays)
                {
                    if (item.pay_type != "00")       //已支付成功状态
                    {
                        if (item.pay_type == "01")      //正常支付
                        {
                            // Normal payments are labelled with the name BizCommon returns for the
                            // pay_way code.
                            DrawString = BizCommon.GetPos_PayWayName(item.pay_way) + ":" + MILELOR.Utility.Utils.ToStringEx(item.pay_amt);

                            DrawSize = new System.Drawing.SizeF(g.MeasureString(DrawString, drawFont));
                            height = height + MILELOR.Utility.Utils.ToIntEx(DrawSize.Height);
                            drawRect = new Rectangle(x, height, Convert.ToInt32(DrawSize.Width) + 10, Convert.ToInt32(DrawSize.Height));
                            g.DrawString(DrawString, drawFont, Brushes.Black, drawRect, drawFormat);

                        }
                        else if (item.pay_type == "02") //免单
                        {
                            DrawString = "免单：" + MILELOR.Utility.Utils.ToStringEx(item.pay_amt);

                            DrawSize = new System.Drawing.SizeF(g.MeasureString(DrawString, drawFont));
                            height = height + MILELOR.Utility.Utils.ToIntEx(DrawSize.Height);
                            drawRect = new Rectangle(x, height, Convert.ToInt32(DrawSize.Width) + 10, Convert.ToInt32(DrawSize.Height));
                            g.DrawString(DrawString, drawFont, Brushes.Black, drawRect, drawFormat);
                        }
                        else if (item.pay_type == "03") //定金
                        {
                            DrawString = "定金：" + MILELOR.Utility.Utils.ToStringEx(item.pay_amt);

                            DrawSize = new System.Drawing.SizeF(g.MeasureString(DrawString, drawFont));
                            height = height + MILELOR.Utility.Utils.ToIntEx(DrawSize.Height);
                            drawRect = new Rectangle(x, height, Convert.ToInt32(DrawSize.Width) + 10, Convert.ToInt32(DrawSize.Height));
                            g.DrawString(DrawString, drawFont, Brushes.Black, drawRect, drawFormat);
                        }
                        else if (item.pay_type == "04") //抹零
                        {
                            DrawString = "抹零：" + MILELOR.Utility.Utils.ToStringEx(item.pay_amt);

                            DrawSize = new System.Drawing.SizeF(g.MeasureString(DrawString, drawFont));
                            height = height + MILELOR.Utility.Utils.ToIntEx(DrawSize.Height);
                            drawRect = new Rectangle(x, height, Convert.ToInt32(DrawSize.Width) + 10, Convert.ToInt32(DrawSize.Height));
                            g.DrawString(DrawString, drawFont, Brushes.Black, drawRect, drawFormat);
                        }
                    }
                }

                // The member lookup runs inside Paint, so every repaint of a sheet with a vip_no
                // queries again. The block draws only when exactly one member matches.
                if (!string.IsNullOrEmpty(possale.master.vip_no))
                {
                    BizVipInfo bizVip = new BizVipInfo();
                    vip_infoParam param = new vip_infoParam();
                    param.querType = "query";
                    param.querValue = possale.master.vip_no;
                    List<vip_infoParam> listvip = bizVip.Select(param).LstResult;
                    if (listvip != null && listvip.Count == 1)
                    {
                        DrawString = "会员卡号： " + listvip[0].vip_no;
                        DrawSize = new System.Drawing.SizeF(g.MeasureString(DrawString, drawFont));
                        height = height + MILELOR.Utility.Utils.ToIntEx(DrawSize.Height);
                        drawRect = new Rectangle(x, height, Convert.ToInt32(DrawSize.Width) + 10, Convert.ToInt32(DrawSize.Height));
                        g.DrawString(DrawString, drawFont, Brushes.Black, drawRect, drawFormat);


                        decimal gz = 0;
                        decimal ye = 0;
                        // Earned integral is the sum of the absolute vip_integral of the regular
                        // items, and it is counted only when the member's is_integral flag is "1".
                        // For example, 5 and -3 give 8.
                        if (listvip[0].is_integral == "1") //积分标志 1 累计积分 0 不累计积分
                        {
                            foreach (var item in possale.details)
                            {
                                if (item.spec_type != "40")
                                    gz = gz + Math.Abs(MILELOR.Utility.Utils.ToDecimal(item.vip_integral));
                            }
                        }

                        DrawString = "增加积分： " + gz;
                        DrawSize = new System.Drawing.SizeF(g.MeasureString(DrawString, drawFont));
                        height = height + MILELOR.Utility.Utils.ToIntEx(DrawSize.Height);
                        drawRect = new Rectangle(x, height, Convert.ToInt32(DrawSize.Width) + 10, Convert.ToInt32(DrawSize.Height));
                        g.DrawString(DrawString, drawFont, Brushes.Black, drawRect, drawFormat);

                        // The 消费积分 line shows 0 for sheet_type "11" and the negated earned figure
                        // otherwise. For example, 8 becomes -8.
                        if (possale.master.sheet_type == "11") //反常规时
                        {
                            gz = 0;
                        }
                        else
                        {
                            gz *= -1;
                        }

                        DrawString = "消费积分： " + gz;
                        DrawSize = new System.Drawing.SizeF(g.MeasureString(DrawString, drawFont));
                        height = height + MILELOR.Utility.Utils.ToIntEx(DrawSize.Height);
                        drawRect = new Rectangle(x, height, Convert.ToInt32(DrawSize.Width) + 10, Convert.ToInt32(DrawSize.Height));
                        g.DrawString(DrawString, drawFont, Brushes.Black, drawRect, drawFormat);

                        DrawString = "累计消费： " + listvip[0].vip_totamt;
                        DrawSize = new System.Drawing.SizeF(g.MeasureString(DrawString, drawFont));
                        height = height + MILELOR.Utility.Utils.ToIntEx(DrawSize.Height);
                        drawRect = new Rectangle(x, height, Convert.ToInt32(DrawSize.Width) + 10, Convert.ToInt32(DrawSize.Height));
                        g.DrawString(DrawString, drawFont, Brushes.Black, drawRect, drawFormat);

                        DrawString = "累计积分： " + (MILELOR.Utility.Utils.ToStringEx(listvip[0].vip_integral) == "" ? "0" : MILELOR.Utility.Utils.ToStrForMat(listvip[0].vip_integral, "0.00"));
                        DrawSize = new System.Drawing.SizeF(g.MeasureString(DrawString, drawFont));
                        height = height + MILELOR.Utility.Utils.ToIntEx(DrawSize.Height);
                        drawRect = new Rectangle(x, height, Convert.ToInt32(DrawSize.Width) + 10, Convert.ToInt32(DrawSize.Height));
                        g.DrawString(DrawString, drawFont, Brushes.Black, drawRect, drawFormat);

                        // The balance shown is spare_amt plus give_amt, formatted to two decimals.
                        ye = Convert.ToDecimal(listvip[0].spare_amt) + Convert.ToDecimal(listvip[0].give_amt);
                        DrawString = "余额： " + (MILELOR.Utility.Utils.ToStringEx(ye) == "" ? "0" : MILELOR.Utility.Utils.ToStrForMat(ye, "0.00"));
                        DrawSize = new System.Drawing.SizeF(g.MeasureString(DrawString, drawFont));
                        height = height + MILELOR.Utility.Utils.ToIntEx(DrawSize.Height);
                        drawRect = new Rectangle(x, height, Convert.ToInt32(DrawSize.Width) + 10, Convert.ToInt32(DrawSize.Height));
                        g.DrawString(DrawString, drawFont, Brushes.Black, drawRect, drawFormat);
                    }
                }

                // Sets the panel's height to the drawn text plus a 50-pixel margin, so the
                // AutoScroll parent panel can scroll to the last line. Any exception thrown above
                // skips this step and ends the drawing with no message.
                panPrints.Height = height + 50;
                drawFormat.Dispose();
            }
            catch (Exception)
            {
            }
        }

        private void lblRefresh_MouseLeave(object sender, EventArgs e)
        {
            // The refresh label swaps to the highlighted image while the mouse is over it and back
            // to the normal image when it leaves.
            LabelEx bf = (LabelEx)sender;
            if (bf != null)
            {
                bf.Image = Resources.刷新;
            }
        }

        private void lblRefresh_MouseMove(object sender, MouseEventArgs e)
        {
            LabelEx bf = (LabelEx)sender;
            if (bf != null)
            {
                bf.Image = Resources.刷新选中;
            }
        }

        private void buttonForImage2_Click(object sender, EventArgs e)
        {
            // Waits 300 ms, then toggles the on-screen keyboard. If it is already open it is
            // closed; otherwise it is opened for typing into the sheet-number search box.
            Thread.Sleep(300);
            if (FrmKeyBorad())
            { }
            else
            {
                ShowKeyBorard.ShowKeyborad(this, txtSheet_no, 0, 8);
            }
        }


        /// <summary>
        /// Closes the open form named FrmNumKeyBoard, if there is one, and returns whether it was
        /// found.
        /// </summary>
        public bool FrmNumKeyBoardClose()
        {
            if (Application.OpenForms["FrmNumKeyBoard"] != null)
            {
                Application.OpenForms["FrmNumKeyBoard"].Close();
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Closes the open form named FrmKeyBorad, if there is one, and returns whether it was
        /// found, so the caller can treat the click as a toggle.
        /// </summary>
        public bool FrmKeyBorad()
        {
            if (Application.OpenForms["FrmKeyBorad"] != null)
            {
                Application.OpenForms["FrmKeyBorad"].Close();
                return true;
            }
            else
            {
                return false;
            }
        }

        private void dateOperTime_ValueChanged(object sender, EventArgs e)
        {
            // A new date always loads from page 1, because the old page number may not exist for
            // the new day.
            PageIndex = 1;
            GetSaleList();
        }

        private void txtSheet_no_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Pressing Enter in the search box runs the same search as clicking the magnifier
                // label.
                labelEx1_Click(null, null);
            }
        }

        private void labelEx1_Click(object sender, EventArgs e)
        {
            // Searching only re-filters the already loaded day from page 1 through Band. It does
            // not query again, so new sheets need a refresh first.
            if (sale != null)
            {
                PageIndex = 1;
                //按照条件进行过滤
                Band(PageIndex);
            }
        }

        private void txtSheet_no_Enter(object sender, EventArgs e)
        {
            // Focus events can fire while the form is hidden; they are ignored so the placeholder
            // text is not changed then.
            if (!this.Visible)
            {
                return;
            }

            TextBoxEx txtBox = (TextBoxEx)sender;
            // Clears the grey placeholder when the box gains focus and switches to black text for
            // typing.
            if (txtBox.Text == strName+"单号")
            {
                txtBox.Text = string.Empty;
            }
            txtBox.ForeColor = Color.Black;
        }

        private void txtSheet_no_Leave(object sender, EventArgs e)
        {
            if (!this.Visible)
            {
                return;
            }

            TextBoxEx txtBox = (TextBoxEx)sender;
            // A blank box gets the grey placeholder back. Band treats the placeholder as an empty
            // search.
            if (string.IsNullOrEmpty(txtBox.Text.Trim()))
            {
                txtBox.ForeColor = Color.FromArgb(183, 181, 180);
                txtBox.Text = strName + "单号";
            }
        }

        private void lblRefresh_Click(object sender, EventArgs e)
        {
            // Reloads the day from the server, starting again at page 1.
            PageIndex = 1;
            GetSaleList();
        }

        /// <summary>
        /// 初始化加载订单
        /// </summary>
        public void GetSaleList()
        {
            // Each call starts a new background thread and stores it in th, which makes any
            // earlier, still running load stale. The current PageIndex is passed as the thread
            // argument.
            th = new Thread(new ParameterizedThreadStart(RefreshData));
            th.IsBackground = true;
            th.Start(PageIndex);
        }

        /// <summary>
        /// 刷新数据
        /// </summary>
        /// <param name="PageIndex"></param>
        private void RefreshData(object PageIndex)
        {
            try
            {
                // The picker value is cut to midnight by formatting it as a date and parsing it
                // back, so the whole day is requested.
                PageQueryResult<PosSaleAll> res = bizsale.GetSale(Convert.ToDateTime(dateOperTime.Value.ToString("yyyy-MM-dd")));
                if (res.bResult && res.Result != null)
                {
                    // Captured on the worker thread so the UI-thread delegate can compare it with
                    // th, which may have been replaced by a newer load in the meantime.
                    Thread current = Thread.CurrentThread;
                    this.Invoke(new ThreadStart(delegate ()
                    {
                        // A query replaced by a newer one leaves the list to the newer query.
                        if (current != th) return;
                        sale = res.Result;
                        // Clears the old selection's detail because the list it came from has been
                        // replaced.
                        possale = null;
                        Band(MILELOR.Utility.Utils.ToIntEx(PageIndex));
                    }));
                
                }
                else
                {
                    // A failed query shows the server's error text; the grid keeps whatever it
                    // showed before.
                    MessageBoxEx.Show("数据查询失败! 错误原因：" + res.errMsg);
                }         
            }
            catch (Exception exx)
            {
                // When the form is closing, the exception caused by aborting this thread is
                // suppressed, so no log entry or message box appears.
                if (!FindClose)
                {
                    Log.WriteLog(this.GetType(), exx);
                    MessageBoxEx.Show("数据查询失败,错误原因：" + exx.Message);
                }
            }
        }

        private void Band(int pageIndex)
        {
            try
            {
                // Invoke runs the delegate on the UI thread. It waits when called from another
                // thread and runs at once when already on the UI thread, as it is from every
                // caller here.
                this.Invoke(new ThreadStart(delegate ()
                {
                    // When the day returns no masters, the grid is emptied and the page label shows
                    // 0/0.
                    if (sale != null && sale.Listmaster != null)
                    {
                        List<pos_master> master;

                        if (SysParam.Trade == PosTrade.QTD)
                        {
                            // Rows must have "T" in the sheet number and an oper_date on the
                            // picked day. The QTD trade mode also requires order_type "1".
                            master = sale.Listmaster.FindAll(x => x.sheet_no.Contains("T") && x.order_type == "1" && (Convert.ToDateTime(x.oper_date).ToString("yyyyMMdd") == dateOperTime.Value.ToString("yyyyMMdd"))); 
                        }
                        else
                        {
                            master = sale.Listmaster.FindAll(x => x.sheet_no.Contains("T")  && (Convert.ToDateTime(x.oper_date).ToString("yyyyMMdd") == dateOperTime.Value.ToString("yyyyMMdd")));

                        }

                        // The search text filters by substring of the sheet number, unless the box
                        // still shows the placeholder.
                        if (!string.IsNullOrEmpty(txtSheet_no.Text) && txtSheet_no.Text != (strName + "单号"))
                        {
                            master = master.FindAll(x => x.sheet_no.Contains(txtSheet_no.Text));
                        }

                        // Totals are built from the full filtered list, before paging, with one
                        // row per softid holding that group's summed pay_amt. The foreach below
                        // still reads this earlier list after master is reassigned, so the totals
                        // cover every page.
                        var bb = master.GroupBy(m => m.softid).Select(g => new pos_master { pay_amt = g.Sum(m => m.pay_amt) });


                        // For example, 17 matching rows with PageSize 8 give ceiling(2.125) = 3
                        // pages, and 0 rows give 0.
                        PageCount = Convert.ToInt32(Math.Ceiling(master.Count / Convert.ToDouble(PageSize)));

                        PageNumberShow();

                        // Newest first, then one page. For example, page 3 with PageSize 8 skips
                        // 16 rows and takes up to 8.
                        master = master.OrderByDescending(x => x.oper_date).Skip((pageIndex - 1) * PageSize).Take(PageSize).ToList();

                        dataGridViewEx.Rows.Clear();
                        foreach (var item in master)
                        {
                            // The time column shows only the time of day, with a leading space,
                            // because every row is from the picked date.
                            dataGridViewEx.Rows.Add(item.sheet_no, item.dr_name, item.pay_amt, item.oper_id, Convert.ToDateTime(item.oper_date).ToString(" HH:mm:ss"));
                        }

                        foreach (var item in bb)
                        {
                            // Totals rows put "合计" in the sheet-number cell; the selection handler
                            // checks for that text and skips the detail lookup.
                            dataGridViewEx.Rows.Add("合计", "", Utils.ToDecimal(item.pay_amt), "", null);
                        }

                        // Repaints the detail panel; after a reload possale is null, so it
                        // collapses.
                        panPrints.Refresh();
                    }
                }));
            }
            catch (Exception)
            {

            }
        }

        //显示页面数量
        private void PageNumberShow()
        {
            // Shows "current/total" from the PageIndex field, not from Band's parameter, and shows
            // "0/0" when there are no pages.
            labelEx3.Invoke(new ThreadStart(delegate ()
            {
                if (PageCount == 0)
                {
                    labelEx3.Text = 0.ToString() + "/" + PageCount.ToString();
                }
                else
                {
                    labelEx3.Text = PageIndex.ToString() + "/" + PageCount.ToString();
                }
            }));
        }

        private void dataGridViewEx_SelectionChanged(object sender, EventArgs e)
        {
            // Nothing to load when no row is selected, for example while the rows are being
            // cleared.
            dataGridViewEx.EndEdit();
            if (dataGridViewEx.SelectedRows.Count <= 0)
            {
                return;
            }
            // Reads the sheet number from the current row. A totals row yields "合计", which clears
            // the detail instead of loading it.
            string orderId = dataGridViewEx.Rows[dataGridViewEx.CurrentRow.Index].Cells["sheet_no"].Value.ToString();
            if (!string.IsNullOrEmpty(orderId) && orderId != "合计")
            {
                // Loads the selected sheet's detail synchronously on the UI thread; on failure the
                // message is shown and the detail is cleared.
                PageQueryResult<PosSaleParam> res = bizsale.GetSale(SysParam.softId, orderId);
                if (res != null && res.bResult && res.Result != null)
                {
                    possale = res.Result;
                }
                else
                {
                    MessageBoxEx.Show("获取数据失败!");
                    possale = null;
                }
            }
            else
            {
                possale = null;
            }
            // Forces the Paint handler to redraw the detail for the new selection, or to collapse
            // the panel.
            panPrints.Refresh();
        }

        private void butPreviousPage_Click(object sender, EventArgs e)
        {
            // Stepping below page 1 is undone with a message instead of a reload.
            PageIndex--;
            if (PageIndex < 1)
            {
                PageIndex = 1;
                MessageBoxEx.Show("当前已经是最小页！");
            }
            else
                Band(PageIndex);
        }

        private void ButNextPage_Click(object sender, EventArgs e)
        {
            // Stepping past the last page is clamped with a message. With PageCount 0 the clamp
            // sets PageIndex to 0, which the previous-page button then raises back to 1.
            PageIndex++;
            if (PageIndex > PageCount)
            {
                PageIndex = PageCount;
                MessageBoxEx.Show("当前已经是最大页！");
            }
            else
                Band(PageIndex);
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            // Set before the abort so the aborted thread's catch block skips the error log and
            // message box.
            FindClose = true;
            if (th != null)
            {
                if (th.IsAlive)
                {
                    // Stops a load still in progress so it cannot Invoke onto a form that is being
                    // closed.
                    th.Abort();
                }
            }
            base.OnClosing(e);
        }

    }
}
