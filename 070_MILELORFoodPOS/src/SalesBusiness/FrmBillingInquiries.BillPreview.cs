/*
 * Draws a preview of a settled bill onto the panPrints panel each time the panel paints, using the
 * sale held in possale. The method works top to bottom with one running y cursor: a header block,
 * column titles, the dish lines, the lines for spec_type "40" items, the fees and totals, the
 * payment lines, and then member card details fetched through BizVipInfo. Column x positions are
 * worked out from the measured widths of the column titles, and every row later reuses them. When
 * drawing finishes, the panel height is set from the final y so that the panel fits all the lines
 * drawn.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MILELOR.Food.Model;
using MILELOR.Food.POS.BLL;
using MILELOR.Utility;
namespace MILELOR.Food.POS.SalesBusiness
{
    public partial class FrmBillingInquiries : Form
    {
        /// <summary>
        /// 预览
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void panPrints_Paint(object sender, PaintEventArgs e)
        {
            // The StringFormat and Font are declared outside the try so that the finally block can
            // dispose of whichever of them was created, even when drawing stops partway through.
            StringFormat size = null;
            Font font = null;
            try
            {
                // Vertical cursor in pixels. Each line adds its own measured height to it before
                // drawing, so rows stack one under another.
                int y = 10;
                // With no sale loaded there is nothing to draw. The panel shrinks to 1 pixel, and
                // the finally block still runs, with both disposable objects still null.
                if (this.possale == null)
                {
                    // A height of 1 rather than 0 keeps the panel present but empty until a sale
                    // is set and the panel repaints.
                    this.panPrints.Height = 1;
                    return;
                }

                Graphics ov = e.Graphics;



                // Near alignment on both axes anchors each string at the top left of its
                // rectangle, so the x and y values below are the exact text origin.
                size = new StringFormat();
                size.LineAlignment = StringAlignment.Near;
                size.Alignment = StringAlignment.Near;
                
                string str = "已结账单明细";
                // Every line on the preview is drawn with this single 12 point font, so all
                // measured heights and column widths come from it.
                font = new Font("微软雅黑", Convert.ToSingle(12), FontStyle.Regular);
                SizeF len = new SizeF(ov.MeasureString(str, font));
                // Centres the title in a fixed 270 pixel width. For example, a measured title
                // width of 100 gives x = (270 - 100) / 2 = 85. The rectangle is 10 pixels wider
                // than the text so that the last character is not clipped.
                Rectangle rect = new Rectangle((270 - Convert.ToInt32(len.Width)) / 2, y, Convert.ToInt32(len.Width) + 10, Convert.ToInt32(len.Height));
               
                ov.DrawString(str, font, Brushes.Black, rect, size);


                // Adds a 10 pixel gap under the title. The next line then adds its own height on
                // top of this gap.
                y += 10;
                // x positions of the four columns. Only zhuoh stays at 5. The other three are
                // replaced once the column titles have been measured.
                int zhuoh = 5;
                int shum = 5;
                int jiag = 5;
                int xiaoj = 5;

                // The header lines follow one pattern: build the text, measure it, move y down by
                // its height, then draw it at the left column.
                str = "工号：" + this.possale.master.oper_id;
                
                len = new SizeF(ov.MeasureString(str, font));
                // y moves down before the draw, so the height of each line decides where that line
                // itself starts. The title's height is only covered by the 10 pixel gap above.
                y += Utils.ToIntEx(len.Height);
                rect = new Rectangle(zhuoh, y, Convert.ToInt32(len.Width) + 10, Convert.ToInt32(len.Height));
                ov.DrawString(str, font, Brushes.Black, rect, size);

                str = "机号：" + this.possale.master.jh_no;
                len = new SizeF(ov.MeasureString(str, font));
                y += Utils.ToIntEx(len.Height);
                rect = new Rectangle(zhuoh, y, Convert.ToInt32(len.Width) + 10, Convert.ToInt32(len.Height));
                ov.DrawString(str, font, Brushes.Black, rect, size);

                str = "市别：" + this.possale.master.sect_name;
                len = new SizeF(ov.MeasureString(str, font));
                y += Utils.ToIntEx(len.Height);
                rect = new Rectangle(zhuoh, y, Convert.ToInt32(len.Width) + 10, Convert.ToInt32(len.Height));
                ov.DrawString(str, font, Brushes.Black, rect, size);

                str = "桌台：" + this.possale.master.dr_name;
                len = new SizeF(ov.MeasureString(str, font));
                y += Utils.ToIntEx(len.Height);
                rect = new Rectangle(zhuoh, y, Convert.ToInt32(len.Width) + 10, Convert.ToInt32(len.Height));
                ov.DrawString(str, font, Brushes.Black, rect, size);
                str = "单号：" + this.possale.master.sheet_no;
                len = new SizeF(ov.MeasureString(str, font));
                y += Utils.ToIntEx(len.Height);
                rect = new Rectangle(zhuoh, y, Convert.ToInt32(len.Width) + 10, Convert.ToInt32(len.Height));
                ov.DrawString(str, font, Brushes.Black, rect, size);

                // The tablet number line appears only in the 酒吧 trade mode, and only when
                // tablet_no is not empty. Otherwise no space is used for it.
                if (SysParam.Trade == PosTrade.酒吧)
                {
                    if (!string.IsNullOrEmpty(this.possale.master.tablet_no))
                    {
                        str = "牌号：" + this.possale.master.tablet_no;
                        len = new SizeF(ov.MeasureString(str, font));
                        y += Utils.ToIntEx(len.Height);
                        rect = new Rectangle(zhuoh, y, Convert.ToInt32(len.Width) + 10, Convert.ToInt32(len.Height));
                        ov.DrawString(str, font, Brushes.Black, rect, size);
                    }
                }
                // The open time comes from saleDesk and the settle time from master. Both go
                // through Convert.ToDateTime and are shown as month-day and time, without the
                // year.
                str = "开台时间：" + Convert.ToDateTime(this.possale.saleDesk.desk_date).ToString("MM-dd HH:mm:ss");
                len = new SizeF(ov.MeasureString(str, font));
                y += Utils.ToIntEx(len.Height);
                rect = new Rectangle(zhuoh, y, Convert.ToInt32(len.Width) + 10, Convert.ToInt32(len.Height));
                ov.DrawString(str, font, Brushes.Black, rect, size);


                str = "结账时间：" + Convert.ToDateTime(this.possale.master.settle_date).ToString("MM-dd HH:mm:ss");
                len = new SizeF(ov.MeasureString(str, font));
                y += Utils.ToIntEx(len.Height);
                rect = new Rectangle(zhuoh, y, Convert.ToInt32(len.Width) + 10, Convert.ToInt32(len.Height));
                ov.DrawString(str, font, Brushes.Black, rect, size);

                // The product name title shares one row with the three titles after it. Only this
                // one moves y; the others reuse the same y at their own x.
                str = "品名";
                len = new SizeF(ov.MeasureString(str, font));
                y += Utils.ToIntEx(len.Height);
                rect = new Rectangle(zhuoh, y, Convert.ToInt32(len.Width) + 10, Convert.ToInt32(len.Height));
                ov.DrawString(str, font, Brushes.Black, rect, size);


                str = "数量";
                len = new SizeF(ov.MeasureString(str, font));
                // Each column offset grows with the measured title width. If each two-character
                // title measures 30 pixels, shum = 15 + 30 = 45, jiag = 30 + 60 = 90 and xiaoj =
                // 55 + 90 = 145.
                shum = 15 + Utils.ToIntEx(len.Width);
                rect = new Rectangle(shum, y, Convert.ToInt32(len.Width) + 10, Convert.ToInt32(len.Height));
                ov.DrawString(str, font, Brushes.Black, rect, size);

                str = "实价";
                len = new SizeF(ov.MeasureString(str, font));
                // Uses twice the width of this column's own title, which puts the column past the
                // product and quantity columns.
                jiag = 30 + Utils.ToIntEx(len.Width) * 2;
                rect = new Rectangle(jiag, y, Convert.ToInt32(len.Width) + 10, Convert.ToInt32(len.Height));
                ov.DrawString(str, font, Brushes.Black, rect, size);

                str = "小计";
                len = new SizeF(ov.MeasureString(str, font));
                // Three title widths plus 55 pixels place the subtotal column to the right of the
                // price column. Every amount in that column uses this x.
                xiaoj = 55 + Utils.ToIntEx(len.Width) * 3;
                rect = new Rectangle(xiaoj, y, Convert.ToInt32(len.Width) + 10, Convert.ToInt32(len.Height));
                ov.DrawString(str, font, Brushes.Black, rect, size);

                // The dashed separator is drawn from x = 0, unlike the other lines. Any part wider
                // than the panel is cut off.
                str = "--------------------------------------------------------------------------------------";
                len = new SizeF(ov.MeasureString(str, font));
                y += Utils.ToIntEx(len.Height);
                rect = new Rectangle(0, y, Convert.ToInt32(len.Width) + 10, Convert.ToInt32(len.Height));
                ov.DrawString(str, font, Brushes.Black, rect, size);



                // The first pass over the details only adds up amounts. Nothing is drawn until the
                // second loop, so cjje is complete before the combined banquet row needs it.
                decimal cjz = 0;
                decimal zfje = 0;
                decimal cjje = 0;
                bool yxcp = false;
                foreach (pos_detail item in this.possale.details)
                {
                    // yxcp is set if any detail has xl_flag "1". It is later used to print one
                    // combined header row before the flagged items.
                    if (item.xl_flag == "1")//是否宴会菜品
                    {
                        yxcp = true;
                    }

                    // Actual_Qty supplies the quantity used for the original-price total, instead
                    // of sub_qty.
                    decimal tqty = item.Actual_Qty();

                    if (item.xl_flag == "1")
                    {
                        // For a flagged item the line amount is real_amt plus add_amt. For
                        // example, 88 + 12 adds 100 to each of the three totals, and cjje later
                        // becomes the subtotal of the combined row.
                        cjz += Utils.ToDecimal(item.real_amt) + Utils.ToDecimal(item.add_amt);
                        zfje += Utils.ToDecimal(item.real_amt) + Utils.ToDecimal(item.add_amt);
                        cjje += Utils.ToDecimal(item.real_amt) + Utils.ToDecimal(item.add_amt);
                    }
                    else
                    {
                        // Unflagged lines are counted only when item_id converts to a non-zero
                        // number and item_flag is not "03". Other lines add nothing to cjz or
                        // zfje.
                        if (Utils.ToIntEx(item.item_id) != 0 && item.item_flag != "03")
                        {
                            // cjz adds the original price times the actual quantity, while zfje
                            // adds the real amount. For example, org_prc 20 × 3 adds 60 to cjz.
                            cjz += item.org_prc.Value * tqty;
                            zfje += Utils.ToDecimal(item.real_amt);
                        }
                    }

                }

                // Running row number shown before each item name. The combined banquet row and the
                // flagged rows print the current value, and some paths advance it.
                int zdsmxh = 1;
                // The details list is replaced by a copy sorted on xl_flag, highest first. Items
                // flagged "1" come before those with a lower value such as "0", empty or null. The
                // sort is stable, so items keep their order within each group, and the combined
                // header row ends up directly above the flagged items.
                this.possale.details = this.possale.details.OrderByDescending(x => x.xl_flag).ToList();
                foreach (pos_detail item in this.possale.details)
                {
                    // Items with spec_type "40" are skipped here. They are drawn in their own pass
                    // after this loop, so they appear at the end of the list.
                    if (item.spec_type == "40") continue;
                    //判断是否是宴会菜品
                    if (yxcp)
                    {

                        // Printed once, before the first item this loop draws. The row shows
                        // quantity 1, price 0 and the summed cjje as its subtotal, and does not
                        // advance zdsmxh.
                        str = zdsmxh.ToString() + " " + "宴席菜品";
                        len = new SizeF(ov.MeasureString(str, font));
                        y += Utils.ToIntEx(len.Height);
                        rect = new Rectangle(zhuoh, y, Convert.ToInt32(len.Width) + 10, Convert.ToInt32(len.Height));
                        ov.DrawString(str, font, Brushes.Black, rect, size);
                        // Item rows use two lines: the name moves y down, then this second move
                        // places the quantity, price and subtotal on the line below it.
                        y += Utils.ToIntEx(len.Height);

                        str = "1";
                        len = new SizeF(ov.MeasureString(str, font));
                        rect = new Rectangle(shum, y, Convert.ToInt32(len.Width) + 10, Convert.ToInt32(len.Height));
                        ov.DrawString(str, font, Brushes.Black, rect, size);

                        str = "0";
                        len = new SizeF(ov.MeasureString(str, font));
                        rect = new Rectangle(jiag, y, Convert.ToInt32(len.Width) + 10, Convert.ToInt32(len.Height));
                        ov.DrawString(str, font, Brushes.Black, rect, size);

                        // The subtotal is formatted with two decimals. For example, a cjje of 100
                        // prints as "100.00".
                        str = cjje.ToString("0.00");
                        len = new SizeF(ov.MeasureString(str, font));
                        rect = new Rectangle(xiaoj, y, Convert.ToInt32(len.Width) + 10, Convert.ToInt32(len.Height));
                        ov.DrawString(str, font, Brushes.Black, rect, size);

                        // Clearing the flag keeps the combined row from printing again for later
                        // items.
                        yxcp = false;
                    }

                    // A flagged item shows its own quantity, but price and subtotal are drawn as
                    // "0", because its amount is already included in the combined row above.
                    if (item.xl_flag == "1")
                    {
                        str = zdsmxh.ToString() + " " + item.item_name;
                        len = new SizeF(ov.MeasureString(str, font));
                        y += Utils.ToIntEx(len.Height);
                        rect = new Rectangle(zhuoh, y, Convert.ToInt32(len.Width) + 10, Convert.ToInt32(len.Height));
                        ov.DrawString(str, font, Brushes.Black, rect, size);
                        y += Utils.ToIntEx(len.Height);

                        // sub_qty is shown here, while pqty from Actual_Qty is used only to scale
                        // child taste amounts in the other branch.
                        str = Utils.ToStringEx(item.sub_qty);
                        len = new SizeF(ov.MeasureString(str, font));
                        rect = new Rectangle(shum, y, Convert.ToInt32(len.Width) + 10, Convert.ToInt32(len.Height));
                        ov.DrawString(str, font, Brushes.Black, rect, size);

                        // The "0" text is measured like any other value, so it lines up at the
                        // same column x as real figures.
                        str = "0";
                        len = new SizeF(ov.MeasureString(str, font));
                        rect = new Rectangle(jiag, y, Convert.ToInt32(len.Width) + 10, Convert.ToInt32(len.Height));
                        ov.DrawString(str, font, Brushes.Black, rect, size);

                        str = "0";
                        len = new SizeF(ov.MeasureString(str, font));
                        rect = new Rectangle(xiaoj, y, Convert.ToInt32(len.Width) + 10, Convert.ToInt32(len.Height));
                        ov.DrawString(str, font, Brushes.Black, rect, size);

                        zdsmxh += 1;
                    }
                    else
                    {
                        // pqty drives the taste amounts of this item's child components further
                        // down.
                        decimal pqty = item.Actual_Qty();

                        // A trimmed, non-empty tmpitem_name replaces item_name in the displayed
                        // row label. A null, empty or all-space tmpitem_name leaves item_name in
                        // place.
                        string po_name = string.IsNullOrEmpty(item.tmpitem_name) ? "" : item.tmpitem_name.Trim();

                        str = zdsmxh.ToString() + " " + item.item_name;

                        if (po_name != "")
                        {
                            str = zdsmxh.ToString() + " " + po_name;
                        }
                        len = new SizeF(ov.MeasureString(str, font));
                        y += Utils.ToIntEx(len.Height);
                        rect = new Rectangle(zhuoh, y, Convert.ToInt32(len.Width) + 10, Convert.ToInt32(len.Height));
                        ov.DrawString(str, font, Brushes.Black, rect, size);
                        y += Utils.ToIntEx(len.Height);

                        str = Utils.ToStringEx(item.sub_qty);
                        len = new SizeF(ov.MeasureString(str, font));
                        rect = new Rectangle(shum, y, Convert.ToInt32(len.Width) + 10, Convert.ToInt32(len.Height));
                        ov.DrawString(str, font, Brushes.Black, rect, size);

                        // The price and subtotal columns show real_prc and real_amt through
                        // Utils.ToStringEx, without the two-decimal format used for the combined
                        // row.
                        str = Utils.ToStringEx(item.real_prc);
                        len = new SizeF(ov.MeasureString(str, font));
                        rect = new Rectangle(jiag, y, Convert.ToInt32(len.Width) + 10, Convert.ToInt32(len.Height));
                        ov.DrawString(str, font, Brushes.Black, rect, size);

                        str = Utils.ToStringEx(item.real_amt);
                        len = new SizeF(ov.MeasureString(str, font));
                        rect = new Rectangle(xiaoj, y, Convert.ToInt32(len.Width) + 10, Convert.ToInt32(len.Height));
                        ov.DrawString(str, font, Brushes.Black, rect, size);


                        //菜品口味
                        List<pos_detailtaste> taste = this.possale.posTastes.FindAll(x => x.item_id == item.item_id && x.sheet_no == item.sheet_no && x.sheet_sort == item.sheet_sort);
                        // Tastes are matched to this detail by item_id, sheet_no and sheet_sort
                        // together, so identical items on one sheet keep their own tastes. Each
                        // taste gets its own line under the item.
                        foreach (pos_detailtaste jiadx in taste)
                        {
                            string jiawei = "口味";
                            // taste_type "01" changes the label from 口味 to 做法. Any other value
                            // keeps 口味.
                            if (jiadx.taste_type == "01")
                            {
                                jiawei = "做法";
                            }
                            // addrange starts at 0, so a taste with no add_range, or one that
                            // fails the quantity check below, shows 0.
                            decimal vv = 0;
                            decimal? addrange = vv;
                            if (jiadx.add_range != null)
                            {
                                // When qty_dou is "1" the surcharge scales with quantity. For
                                // example, add_range 2 with sub_qty 3 shows 6. Otherwise the flat
                                // add_range is shown, but only when sub_qty is above 0.
                                if (jiadx.qty_dou == "1")
                                {
                                    vv = Convert.ToDecimal(item.sub_qty);
                                    addrange = jiadx.add_range * vv;
                                }
                                else
                                {
                                    // A zero or negative sub_qty leaves addrange at 0 for an
                                    // unscaled taste.
                                    if (Convert.ToDecimal(item.sub_qty) > 0)
                                    {
                                        addrange = jiadx.add_range;
                                    }
                                }
                            }

                            // The taste line is label, spaces, taste text, a full-width colon and
                            // the amount, all at the left column with no value in the other
                            // columns.
                            str = jiawei + "     " + jiadx.teste_txt + "：" + Convert.ToDecimal(addrange);

                            len = new SizeF(ov.MeasureString(str, font));
                            y += Utils.ToIntEx(len.Height);
                            rect = new Rectangle(zhuoh, y, Convert.ToInt32(len.Width) + 10, Convert.ToInt32(len.Height));
                            ov.DrawString(str, font, Brushes.Black, rect, size);
                        }

                        // The row number advances after the item and its tastes, so child
                        // components and their tastes share the parent's number.
                        zdsmxh++;

                        // Each child component gets two lines: an indented name, then quantity,
                        // price and subtotal in the item columns below it.
                        foreach (pos_detailcs itemcs in item.posDetails)
                        {
                            str = "      " + itemcs.child_name;
                            len = new SizeF(ov.MeasureString(str, font));
                            y += Utils.ToIntEx(len.Height);
                            rect = new Rectangle(zhuoh, y, Convert.ToInt32(len.Width) + 10, Convert.ToInt32(len.Height));
                            ov.DrawString(str, font, Brushes.Black, rect, size);
                            y += Utils.ToIntEx(len.Height);

                            // Child quantity is the parent sub_qty times cs_qty. For example, 2 ×
                            // 3 shows 6.
                            str = Utils.ToStringEx(item.sub_qty * itemcs.cs_qty);
                            len = new SizeF(ov.MeasureString(str, font));
                            rect = new Rectangle(shum, y, Convert.ToInt32(len.Width) + 10, Convert.ToInt32(len.Height));
                            ov.DrawString(str, font, Brushes.Black, rect, size);

                            // A null add_range is taken as 0, as in the subtotal below.
                            decimal price = Utils.ToDecimal(itemcs.add_range);
                            // When ShowcsPri is set, the parent's is_itemcs is "1" and the child's
                            // own price is 0, the price column falls back to the catalogue
                            // sale_prc found by child_id. Without a match the 0 stays.
                            if (LocalConfig.ShowcsPri && item.is_itemcs == "1" && price == 0)
                            {
                                // The catalogue price changes only what the price column shows.
                                // The subtotal below still uses add_range.
                                MILELOR.Food.Model.bi_itemParam itemModel = LastingData.AllFood.Find(p => p.item_id == itemcs.child_id);
                                if (itemModel != null)
                                    price = itemModel.sale_prc.Value;
                            }
                            str = Utils.ToStringEx(price);
                            len = new SizeF(ov.MeasureString(str, font));
                            rect = new Rectangle(jiag, y, Convert.ToInt32(len.Width) + 10, Convert.ToInt32(len.Height));
                            ov.DrawString(str, font, Brushes.Black, rect, size);

                            // Lifted nullable multiplication gives null when either add_range or
                            // sub_qty is null, and that case prints 0. For example, add_range 4
                            // with sub_qty 2 prints 8.
                            decimal add_amt = (itemcs.add_range * item.sub_qty).HasValue ? Utils.ToDecimal(itemcs.add_range * item.sub_qty) : 0;
                            str = Utils.ToStringEx(add_amt);
                            len = new SizeF(ov.MeasureString(str, font));
                            rect = new Rectangle(xiaoj, y, Convert.ToInt32(len.Width) + 10, Convert.ToInt32(len.Height));
                            ov.DrawString(str, font, Brushes.Black, rect, size);

                            // Child tastes are matched by the child's id and child_sort on the
                            // parent's sheet, not by the parent's own sort value.
                            List<pos_detailtaste> taste2 = this.possale.posTastes.FindAll(x => x.item_id == itemcs.child_id && x.sheet_no == item.sheet_no && x.sheet_sort == itemcs.child_sort);
                            foreach (pos_detailtaste jiadx in taste2)
                            {
                                string jiawei = "口味";
                                if (jiadx.taste_type == "01")
                                {
                                    jiawei = "做法";
                                }
                                decimal vv = 0;
                                decimal? addrange = vv;
                                if (jiadx.add_range != null)
                                {
                                    if (jiadx.qty_dou == "1")
                                    {
                                        // The scaled child taste uses cs_qty times the parent's
                                        // actual quantity. For example, add_range 1.5 with cs_qty
                                        // 2 and pqty 3 shows 9.
                                        vv = Convert.ToDecimal(itemcs.cs_qty) * pqty;
                                        addrange = jiadx.add_range * vv;
                                    }
                                    else
                                    {
                                        // The unscaled child taste shows add_range only when the
                                        // parent's actual quantity is positive. Otherwise it shows
                                        // 0.
                                        if (pqty > 0)
                                        {
                                            addrange = jiadx.add_range;
                                        }
                                    }
                                }
                                str = jiawei + "     " + jiadx.teste_txt + "：" + Convert.ToDecimal(addrange);
                                len = new SizeF(ov.MeasureString(str, font));
                                y += Utils.ToIntEx(len.Height);
                                rect = new Rectangle(zhuoh, y, Convert.ToInt32(len.Width) + 10, Convert.ToInt32(len.Height));
                                ov.DrawString(str, font, Brushes.Black, rect, size);
                            }
                        }

                    }


                }

                // The items skipped above are drawn here, after all other rows, and keep counting
                // from the current zdsmxh.
                List<pos_detail> poses = this.possale.details.FindAll(x => x.spec_type == "40");
                if (poses != null && poses.Count > 0)
                {
                    foreach (pos_detail item in poses)
                    {
                        str = zdsmxh.ToString() + " " + item.item_name;
                        len = new SizeF(ov.MeasureString(str, font));
                        y += Utils.ToIntEx(len.Height);
                        rect = new Rectangle(zhuoh, y, Convert.ToInt32(len.Width) + 10, Convert.ToInt32(len.Height));
                        ov.DrawString(str, font, Brushes.Black, rect, size);
                        y += Utils.ToIntEx(len.Height);

                        // These rows show the quantity, then 扣减积分 with vip_integral in the price
                        // column. No subtotal is drawn.
                        str = Utils.ToStringEx(item.sub_qty);
                        len = new SizeF(ov.MeasureString(str, font));
                        rect = new Rectangle(shum, y, Convert.ToInt32(len.Width) + 10, Convert.ToInt32(len.Height));
                        ov.DrawString(str, font, Brushes.Black, rect, size);

                        // The points text starts at the price column and may run into the subtotal
                        // column, since nothing is drawn there for this row.
                        str = "扣减积分：" + Utils.ToStringEx(item.vip_integral);
                        len = new SizeF(ov.MeasureString(str, font));
                        rect = new Rectangle(jiag, y, Convert.ToInt32(len.Width) + 10, Convert.ToInt32(len.Height));
                        ov.DrawString(str, font, Brushes.Black, rect, size);

                        List<pos_detailtaste> taste = this.possale.posTastes.FindAll(x => x.item_id == item.item_id && x.sheet_no == item.sheet_no && x.sheet_sort == item.sheet_sort);
                        foreach (pos_detailtaste jiadx in taste)
                        {
                            string jiawei = "口味";
                            if (jiadx.taste_type == "01")
                            {
                                jiawei = "做法";
                            }
                           
                            // Here the taste amount is always add_range times sub_qty, whatever
                            // qty_dou holds, and a null add_range counts as 0. For example, 2 × 3
                            // shows 6.
                            str = jiawei + "     " + jiadx.teste_txt + "：" + Convert.ToDecimal(jiadx.add_range) * Convert.ToDecimal(item.sub_qty);
                           

                            len = new SizeF(ov.MeasureString(str, font));
                            y += Utils.ToIntEx(len.Height);
                            rect = new Rectangle(zhuoh, y, Convert.ToInt32(len.Width) + 10, Convert.ToInt32(len.Height));
                            ov.DrawString(str, font, Brushes.Black, rect, size);
                        }

                        zdsmxh++;

                        // Child components of these items follow the same two-line layout as
                        // above, apart from the price column.
                        foreach (pos_detailcs itemcs in item.posDetails)
                        {
                            str = "      " + itemcs.child_name;
                            len = new SizeF(ov.MeasureString(str, font));
                            y += Utils.ToIntEx(len.Height);
                            rect = new Rectangle(zhuoh, y, Convert.ToInt32(len.Width) + 10, Convert.ToInt32(len.Height));
                            ov.DrawString(str, font, Brushes.Black, rect, size);
                            y += Utils.ToIntEx(len.Height);

                            str = Utils.ToStringEx(item.sub_qty * itemcs.cs_qty);
                            len = new SizeF(ov.MeasureString(str, font));
                            rect = new Rectangle(shum, y, Convert.ToInt32(len.Width) + 10, Convert.ToInt32(len.Height));
                            ov.DrawString(str, font, Brushes.Black, rect, size);

                            // The price column shows add_range as it is, with no catalogue
                            // fallback.
                            str = Utils.ToStringEx(itemcs.add_range);
                            len = new SizeF(ov.MeasureString(str, font));
                            rect = new Rectangle(jiag, y, Convert.ToInt32(len.Width) + 10, Convert.ToInt32(len.Height));
                            ov.DrawString(str, font, Brushes.Black, rect, size);

                            // A null in either operand gives a subtotal of 0, as in the first
                            // pass.
                            decimal add_amt = (itemcs.add_range * item.sub_qty).HasValue ? Utils.ToDecimal(itemcs.add_range * item.sub_qty) : 0;
                            str = Utils.ToStringEx(add_amt);
                            len = new SizeF(ov.MeasureString(str, font));
                            rect = new Rectangle(xiaoj, y, Convert.ToInt32(len.Width) + 10, Convert.ToInt32(len.Height));
                            ov.DrawString(str, font, Brushes.Black, rect, size);

                            List<pos_detailtaste> taste2 = this.possale.posTastes.FindAll(x => x.item_id == itemcs.child_id && x.sheet_no == item.sheet_no && x.sheet_sort == itemcs.child_sort);
                            foreach (pos_detailtaste jiadx in taste2)
                            {
                                string jiawei = "口味";
                                if (jiadx.taste_type == "01")
                                {
                                    jiawei = "做法";
                                }
                                // Child taste amounts here multiply add_range by sub_qty × cs_qty.
                                // For example, 1 × (2 × 3) shows 6.
                                str = jiawei + "     " + jiadx.teste_txt + "：" + Convert.ToDecimal(jiadx.add_range) * Convert.ToDecimal(item.sub_qty * itemcs.cs_qty);
                                len = new SizeF(ov.MeasureString(str, font));
                                y += Utils.ToIntEx(len.Height);
                                rect = new Rectangle(zhuoh, y, Convert.ToInt32(len.Width) + 10, Convert.ToInt32(len.Height));
                                ov.DrawString(str, font, Brushes.Black, rect, size);
                            }
                        }


                    }
                }

              
              
               

                // The closing separator ends the item list. The fee and total lines that follow
                // use the left column only.
                str = "--------------------------------------------------------------------------------------";
                len = new SizeF(ov.MeasureString(str, font));
                y += Utils.ToIntEx(len.Height);
                rect = new Rectangle(0, y, Convert.ToInt32(len.Width) + 10, Convert.ToInt32(len.Height));
                ov.DrawString(str, font, Brushes.Black, rect, size);

                

                // The desk-level charges come from saleDesk and are appended as they are, without
                // the two-decimal format.
                str = "客人数： " + this.possale.saleDesk.man_nums.ToString();
                len = new SizeF(ov.MeasureString(str, font));
                y += Utils.ToIntEx(len.Height);
                rect = new Rectangle(zhuoh, y, Convert.ToInt32(len.Width) + 10, Convert.ToInt32(len.Height));
                ov.DrawString(str, font, Brushes.Black, rect, size);


                // Service, cover, minimum spend and overtime amounts each get a line, even when
                // they are zero.
                str = "服务费： " + this.possale.saleDesk.service_amt;
                len = new SizeF(ov.MeasureString(str, font));
                y += Utils.ToIntEx(len.Height);
                rect = new Rectangle(zhuoh, y, Convert.ToInt32(len.Width) + 10, Convert.ToInt32(len.Height));
                ov.DrawString(str, font, Brushes.Black, rect, size);

                str = "茶位费： " + this.possale.saleDesk.cover_amt;
                len = new SizeF(ov.MeasureString(str, font));
                y += Utils.ToIntEx(len.Height);
                rect = new Rectangle(zhuoh, y, Convert.ToInt32(len.Width) + 10, Convert.ToInt32(len.Height));
                ov.DrawString(str, font, Brushes.Black, rect, size);

                str = "最低消费： " + this.possale.saleDesk.mincons_amt;
                len = new SizeF(ov.MeasureString(str, font));
                y += Utils.ToIntEx(len.Height);
                rect = new Rectangle(zhuoh, y, Convert.ToInt32(len.Width) + 10, Convert.ToInt32(len.Height));
                ov.DrawString(str, font, Brushes.Black, rect, size);


                str = "超时费： " + this.possale.saleDesk.overmoney_amt;
                len = new SizeF(ov.MeasureString(str, font));
                y += Utils.ToIntEx(len.Height);
                rect = new Rectangle(zhuoh, y, Convert.ToInt32(len.Width) + 10, Convert.ToInt32(len.Height));
                ov.DrawString(str, font, Brushes.Black, rect, size);


                // When the zs_amt field is positive, it is added back to org_amt. For example,
                // org_amt 100 with zs_amt 20 shows 120. Otherwise org_amt alone is shown.
                str = "原价总金额： " + (this.zs_amt >0 ? Convert.ToDecimal(this.possale.master.org_amt)+ this.zs_amt: Convert.ToDecimal(this.possale.master.org_amt));
                len = new SizeF(ov.MeasureString(str, font));
                y += Utils.ToIntEx(len.Height);
                rect = new Rectangle(zhuoh, y, Convert.ToInt32(len.Width) + 10, Convert.ToInt32(len.Height));
                ov.DrawString(str, font, Brushes.Black, rect, size);

               

                // With both deposit amounts non-zero, their sum is shown on one line. Otherwise
                // only the non-zero one is shown, and when both are zero no deposit line is drawn.
                if (this.possale.master.depositamt != 0 && this.possale.master.olddepositamt != 0)
                {
                    str = "押金金额： " + (this.possale.master.depositamt + this.possale.master.olddepositamt);
                    len = new SizeF(ov.MeasureString(str, font));
                    y += Utils.ToIntEx(len.Height);
                    rect = new Rectangle(zhuoh, y, Convert.ToInt32(len.Width) + 10, Convert.ToInt32(len.Height));
                    ov.DrawString(str, font, Brushes.Black, rect, size);
                }
                else if (this.possale.master.depositamt != 0)
                {
                    str = "押金金额： " + this.possale.master.depositamt;
                    len = new SizeF(ov.MeasureString(str, font));
                    y += Utils.ToIntEx(len.Height);
                    rect = new Rectangle(zhuoh, y, Convert.ToInt32(len.Width) + 10, Convert.ToInt32(len.Height));
                    ov.DrawString(str, font, Brushes.Black, rect, size);
                }
                else if(this.possale.master.olddepositamt != 0)
                {
                    str = "押金金额： " + this.possale.master.olddepositamt;
                    len = new SizeF(ov.MeasureString(str, font));
                    y += Utils.ToIntEx(len.Height);
                    rect = new Rectangle(zhuoh, y, Convert.ToInt32(len.Width) + 10, Convert.ToInt32(len.Height));
                    ov.DrawString(str, font, Brushes.Black, rect, size);
                }
                
                // Discount total is the original amount plus the deposit, plus zs_amt when it is
                // positive, minus pay_amt. For example, 100 + 0 + 20 - 90 = 30.
                str = "优惠总金额： " + (this.zs_amt >0 ? (this.possale.master.org_amt + this.possale.master.depositamt + zs_amt) - this.possale.master.pay_amt : (this.possale.master.org_amt + this.possale.master.depositamt)-(this.possale.master.pay_amt));
                len = new SizeF(ov.MeasureString(str, font));
                y += Utils.ToIntEx(len.Height);
                rect = new Rectangle(zhuoh, y, Convert.ToInt32(len.Width) + 10, Convert.ToInt32(len.Height));
                ov.DrawString(str, font, Brushes.Black, rect, size);


                // The whole-bill discount line appears only when discount is above 0.
                if (this.possale.master != null && this.possale.master.discount > 0)
                {
                    // The discount is shown on a ten-point scale with up to two decimals. For
                    // example, 0.85 becomes "8.5" and 0.9 becomes "9".
                    string ff = string.Format("{0:0.##}", (this.possale.master.discount * 10));
                    str = "整单折扣： " + ff + "折";
                    len = new SizeF(ov.MeasureString(str, font));
                    y += Utils.ToIntEx(len.Height);
                    rect = new Rectangle(zhuoh, y, Convert.ToInt32(len.Width) + 10, Convert.ToInt32(len.Height));
                    ov.DrawString(str, font, Brushes.Black, rect, size);
                }





                // Amount due is the master real_amt plus depositamt.
                decimal ysz = (decimal)(this.possale.master.real_amt + this.possale.master.depositamt);
                str = "应收总金额： " + ysz;
                len = new SizeF(ov.MeasureString(str, font));
                y += Utils.ToIntEx(len.Height);
                rect = new Rectangle(zhuoh, y, Convert.ToInt32(len.Width) + 10, Convert.ToInt32(len.Height));
                ov.DrawString(str, font, Brushes.Black, rect, size);

                str = "--------------------------------------------------------------------------------------";
                len = new SizeF(ov.MeasureString(str, font));
                y += Utils.ToIntEx(len.Height);
                rect = new Rectangle(0, y, Convert.ToInt32(len.Width) + 10, Convert.ToInt32(len.Height));
                ov.DrawString(str, font, Brushes.Black, rect, size);

                // Each payment record adds at most one line below this heading, chosen by its
                // pay_type.
                str = "支付明细： ";
                len = new SizeF(ov.MeasureString(str, font));
                y += Utils.ToIntEx(len.Height);
                rect = new Rectangle(zhuoh, y, Convert.ToInt32(len.Width) + 10, Convert.ToInt32(len.Height));
                ov.DrawString(str, font, Brushes.Black, rect, size);

                // Payments are listed in the order posPays holds them. pay_type values other than
                // "00" through "07" draw nothing.
                foreach (pos_pay item in this.possale.posPays)
                {
                    // pay_type "01" lines are labelled with the name BizCommon gives for pay_way.
                    // Types "02" to "05" use fixed labels with the raw pay_amt.
                    if (item.pay_type != "00")
                    {

                        if (item.pay_type == "01")
                        {
                            str = BizCommon.GetPos_PayWayName(item.pay_way) + "：" + Utils.ToStringEx(item.pay_amt);
                            len = new SizeF(ov.MeasureString(str, font));
                            y += Utils.ToIntEx(len.Height);
                            rect = new Rectangle(zhuoh, y, Convert.ToInt32(len.Width) + 10, Convert.ToInt32(len.Height));
                            ov.DrawString(str, font, Brushes.Black, rect, size);
                        }
                        else if (item.pay_type == "02")
                        {
                            str = "免单：" + Utils.ToStringEx(item.pay_amt);
                            len = new SizeF(ov.MeasureString(str, font));
                            y += Utils.ToIntEx(len.Height);
                            rect = new Rectangle(zhuoh, y, Convert.ToInt32(len.Width) + 10, Convert.ToInt32(len.Height));
                            ov.DrawString(str, font, Brushes.Black, rect, size);
                        }
                        else if (item.pay_type == "03")
                        {
                            str = "定金：" + Utils.ToStringEx(item.pay_amt);
                            len = new SizeF(ov.MeasureString(str, font));
                            y += Utils.ToIntEx(len.Height);
                            rect = new Rectangle(zhuoh, y, Convert.ToInt32(len.Width) + 10, Convert.ToInt32(len.Height));
                            ov.DrawString(str, font, Brushes.Black, rect, size);
                        }
                        else if (item.pay_type == "04")
                        {
                            str = "抹零：" + Utils.ToStringEx(item.pay_amt);
                            len = new SizeF(ov.MeasureString(str, font));
                            y += Utils.ToIntEx(len.Height);
                            rect = new Rectangle(zhuoh, y, Convert.ToInt32(len.Width) + 10, Convert.ToInt32(len.Height));
                            ov.DrawString(str, font, Brushes.Black, rect, size);
                        }
                        else if (item.pay_type == "05")
                        {
                            str = "买满减现：" + Utils.ToStringEx(item.pay_amt);
                            len = new SizeF(ov.MeasureString(str, font));
                            y += Utils.ToIntEx(len.Height);
                            rect = new Rectangle(zhuoh, y, Convert.ToInt32(len.Width) + 10, Convert.ToInt32(len.Height));
                            ov.DrawString(str, font, Brushes.Black, rect, size);
                        }
                        else if (item.pay_type == "06")
                        {
                            // Types "06" and "07" share the 礼券 label and are drawn only when the
                            // amount is above 0.
                            if (Utils.ToDecimal(item.pay_amt) > 0)
                            {
                                str = "礼券：" + Utils.ToStringEx(item.pay_amt);
                                len = new SizeF(ov.MeasureString(str, font));
                                y += Utils.ToIntEx(len.Height);
                                rect = new Rectangle(zhuoh, y, Convert.ToInt32(len.Width) + 10, Convert.ToInt32(len.Height));
                                ov.DrawString(str, font, Brushes.Black, rect, size);
                            }
                        }
                        else if (item.pay_type == "07")
                        {
                            if (Utils.ToDecimal(item.pay_amt) > 0)
                            {
                                str = "礼券：" + Utils.ToStringEx(item.pay_amt);
                                len = new SizeF(ov.MeasureString(str, font));
                                y += Utils.ToIntEx(len.Height);
                                rect = new Rectangle(zhuoh, y, Convert.ToInt32(len.Width) + 10, Convert.ToInt32(len.Height));
                                ov.DrawString(str, font, Brushes.Black, rect, size);
                            }
                        }
                    }
                    else if (item.pay_type == "00")
                    {
                        // pay_type "00" is shown as change, using the absolute value with two
                        // decimals. For example, -5.5 prints as "5.50".
                        str = "找零：" + Math.Abs(Convert.ToDecimal(item.pay_amt)).ToString("0.00");
                        len = new SizeF(ov.MeasureString(str, font));
                        y += Utils.ToIntEx(len.Height);
                        rect = new Rectangle(zhuoh, y, Convert.ToInt32(len.Width) + 10, Convert.ToInt32(len.Height));
                        ov.DrawString(str, font, Brushes.Black, rect, size);
                    }
                }

                //会员卡余额
                if (!string.IsNullOrEmpty(possale.master.vip_no))
                {
                    // When the bill has a member number, payments with pay_way "103" made with a
                    // card other than that member's card are collected. Each such card is looked
                    // up and printed separately.
                    List<pos_pay> pays = possale.posPays.FindAll(x => !string.IsNullOrWhiteSpace(x.card_no) && x.card_no != possale.master.vip_no && x.pay_way == "103");
                    if (pays != null && pays.Count > 0)
                    {
                        foreach (pos_pay item in pays)
                        {
                            // A lookup through BizVipInfo runs for each matching payment on every
                            // repaint. Two payments with the same card print that card's block
                            // twice.
                            BizVipInfo tmpbizvipinfo = new BizVipInfo();
                            vip_infoParam tmpvipinfoparam = new vip_infoParam();
                            tmpvipinfoparam.querType = "query";
                            tmpvipinfoparam.querValue = item.card_no;
                            List<vip_infoParam> tmpvipinfolist = tmpbizvipinfo.Select(tmpvipinfoparam).LstResult;
                            if (tmpvipinfolist != null && tmpvipinfolist.Count > 0) {
                                foreach (vip_infoParam itemvip in tmpvipinfolist)
                                {
                                    str = "会员卡号： " + itemvip.vip_no;
                                    len = new SizeF(ov.MeasureString(str, font));
                                    y += Utils.ToIntEx(len.Height);
                                    rect = new Rectangle(zhuoh, y, Convert.ToInt32(len.Width) + 10, Convert.ToInt32(len.Height));
                                    ov.DrawString(str, font, Brushes.Black, rect, size);

                                    str = "会员名字： " + itemvip.vip_name;
                                    len = new SizeF(ov.MeasureString(str, font));
                                    y += Utils.ToIntEx(len.Height);
                                    rect = new Rectangle(zhuoh, y, Convert.ToInt32(len.Width) + 10, Convert.ToInt32(len.Height));
                                    ov.DrawString(str, font, Brushes.Black, rect, size);
                                    // Balance for these cards is spare_amt plus totalgive_amt. For
                                    // example, 50 + 10 shows "60.00".
                                    decimal youyu = Convert.ToDecimal(itemvip.spare_amt) + Convert.ToDecimal(itemvip.totalgive_amt);
                                    // If ToStringEx returns an empty string, "0" is printed.
                                    // Otherwise the sum is formatted with two decimals.
                                    str = "余额： " + ((Utils.ToStringEx(youyu) == "") ? "0" : Utils.ToStrForMat(youyu, "0.00"));
                                    len = new SizeF(ov.MeasureString(str, font));
                                    y += Utils.ToIntEx(len.Height);
                                    rect = new Rectangle(zhuoh, y, Convert.ToInt32(len.Width) + 10, Convert.ToInt32(len.Height));
                                    ov.DrawString(str, font, Brushes.Black, rect, size);
                                }
                            }
                        }
                    }
                }

                //会员
                if (!string.IsNullOrEmpty(this.possale.master.vip_no))
                {
                    // The bill's own member is looked up by vip_no. The member block is drawn only
                    // when exactly one record comes back, so zero or several matches print
                    // nothing.
                    BizVipInfo tmpbizvipinfo = new BizVipInfo();
                    vip_infoParam tmpvipinfoparam = new vip_infoParam();
                    tmpvipinfoparam.querType = "query";
                    tmpvipinfoparam.querValue = this.possale.master.vip_no;
                    List<vip_infoParam> tmpvipinfolist = tmpbizvipinfo.Select(tmpvipinfoparam).LstResult;
                    if (tmpvipinfolist != null && tmpvipinfolist.Count == 1)
                    {
                        str = "会员卡号： " + tmpvipinfolist[0].vip_no;
                        len = new SizeF(ov.MeasureString(str, font));
                        y += Utils.ToIntEx(len.Height);
                        rect = new Rectangle(zhuoh, y, Convert.ToInt32(len.Width) + 10, Convert.ToInt32(len.Height));
                        ov.DrawString(str, font, Brushes.Black, rect, size);


                        //计算积分
                        decimal jsjf = 0;
                        // The earned points sum the absolute vip_integral of every detail except
                        // spec_type "40". The sum is added only when the member's is_integral is
                        // "1", and otherwise stays 0.
                        decimal yuey;
                        if (tmpvipinfolist[0].is_integral == "1")
                        {
                            foreach (pos_detail item in this.possale.details)
                            {
                                if(item.spec_type != "40")
                                    jsjf +=Math.Abs(Utils.ToDecimal(item.vip_integral));
                            }
                        }


                        // The same sum is printed first as added points, then reused for the
                        // consumed-points line.
                        str = "增加积分： " + jsjf;
                        len = new SizeF(ov.MeasureString(str, font));
                        y += Utils.ToIntEx(len.Height);
                        rect = new Rectangle(zhuoh, y, Convert.ToInt32(len.Width) + 10, Convert.ToInt32(len.Height));
                        ov.DrawString(str, font, Brushes.Black, rect, size);

                        // For sheet_type "11" consumed points show 0. Otherwise they show the
                        // negated sum, so 12 earned prints as -12.
                        if (this.possale.master.sheet_type == "11")
                        {
                            jsjf = 0;
                        }
                        else
                        {
                            jsjf = jsjf * -1;
                        }
                        str = "消费积分： " + jsjf;
                        len = new SizeF(ov.MeasureString(str, font));
                        y += Utils.ToIntEx(len.Height);
                        rect = new Rectangle(zhuoh, y, Convert.ToInt32(len.Width) + 10, Convert.ToInt32(len.Height));
                        ov.DrawString(str, font, Brushes.Black, rect, size);
                        //计算余额
                        str = "累计消费： " + tmpvipinfolist[0].vip_totamt;
                        len = new SizeF(ov.MeasureString(str, font));
                        y += Utils.ToIntEx(len.Height);
                        rect = new Rectangle(zhuoh, y, Convert.ToInt32(len.Width) + 10, Convert.ToInt32(len.Height));
                        ov.DrawString(str, font, Brushes.Black, rect, size);

                        // Cumulative points print "0" when ToStringEx gives an empty string.
                        // Otherwise they are formatted with two decimals.
                        str = "累计积分： " + ((Utils.ToStringEx(tmpvipinfolist[0].vip_integral) == "") ? "0" : Utils.ToStrForMat(tmpvipinfolist[0].vip_integral, "0.00"));
                        len = new SizeF(ov.MeasureString(str, font));
                        y += Utils.ToIntEx(len.Height);
                        rect = new Rectangle(zhuoh, y, Convert.ToInt32(len.Width) + 10, Convert.ToInt32(len.Height));
                        ov.DrawString(str, font, Brushes.Black, rect, size);

                        // This member's balance uses spare_amt plus give_amt, while the other-card
                        // block above uses totalgive_amt.
                        yuey = Convert.ToDecimal(tmpvipinfolist[0].spare_amt) + Convert.ToDecimal(tmpvipinfolist[0].give_amt);
                        str = "余额： " + ((Utils.ToStringEx(yuey) == "") ? "0" : Utils.ToStrForMat(yuey, "0.00"));
                        len = new SizeF(ov.MeasureString(str, font));
                        y += Utils.ToIntEx(len.Height);
                        rect = new Rectangle(zhuoh, y, Convert.ToInt32(len.Width) + 10, Convert.ToInt32(len.Height));
                        ov.DrawString(str, font, Brushes.Black, rect, size);
                    }

                }

                // The panel height follows the last y plus a 50 pixel margin, so a longer bill
                // gives a taller panel. An exception before this line leaves the earlier height in
                // place.
                this.panPrints.Height = y + 50;

            }
            catch (Exception)
            {
            }
            finally
            {
                // Font and StringFormat are created on every paint, so both are disposed here
                // whether drawing finished, returned early or threw.
                if (font != null) font.Dispose();
                if (size != null) size.Dispose();
            }

        }

    }
}
