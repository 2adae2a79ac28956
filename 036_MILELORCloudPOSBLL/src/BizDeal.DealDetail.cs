/*
 * Builds the ordered list of print items for a receipt's sales-detail table: a three-column header
 * (name, quantity, amount) followed by one row per detail record. The param flags choose the
 * branch: with both class and item printing it reads totalPrintClsItem, with item printing alone
 * totalPrintItem, with class printing alone totalPrintCls, and with neither it returns an empty
 * list. The column widths come from param.widthPx. Every DrawItem call receives the shared cursor
 * x and y by ref, so each placement depends on the calls before it; x is set before each column,
 * and y is never reset here.
 */
using MILELOR.Cloud.POS.DAL;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.ResourcesEx;
using MILELOR.Utility;
using System.Collections.Generic;
using System.Drawing;
using System.Net.NetworkInformation;
using System.Timers;
using System.Windows.Forms;

namespace MILELOR.Cloud.POS.BLL {
    public partial class BizDeal {

        /// <summary>
        /// Returns the items in drawing order, with the header cells first and then each record's
        /// name piece or pieces, its quantity and its amount. The caller gets positioned items
        /// only; the method itself draws nothing, it only measures text through param.g.
        /// </summary>
        public List<PrintItemBase> GetDealDetail(DealItemParam param) {
            // The horizontal cursor; it is set before each cell and passed by ref so DrawItem can
            // update it.
            float x = 0;
            // The vertical cursor shared across the whole table. Nothing here assigns it after
            // this line, so any move to a new row comes from DrawItem through the ref parameter.
            float y = 0;

            List<PrintItemBase> list = new List<PrintItemBase>();
            NewPrintTmplate tmp = null;
            string strLine = PrinterHelper.SplitString(param.g, param.font, "=", param.widthPx);

            // The combined branch must be tested first; otherwise the two single-flag branches
            // below would catch it. All three branches use the same header and column geometry and
            // differ only in the labels, the source list and the numbering.
            if (param.IsClsPrint && param.IsItemPrint) {
                string clsText = "商品/分类";
                string qtyText = "数量";
                string amtText = "金额";
                // The name column takes 40% of the width and the rest splits 45/55 between
                // quantity and amount. For widthPx 300 this gives 120, 81 and 99, and the amount
                // column ends at 300.
                float itemWidth = param.widthPx * 0.4f;
                float qtyWidth = (param.widthPx - itemWidth) * 0.45f;
                float amtWidth = (param.widthPx - itemWidth) * 0.55f;

                tmp = new NewPrintTmplate();
                tmp.Alignment = Alignment.Left;
                tmp.IsWrap = false;
                tmp.Color = param.color;
                tmp.font = param.font;
                x = 0;
                // The header label reads "product/category". The header cells pass false as the
                // flag argument, except the amount cell, which is the rightmost column.
                list.Add(DrawItem(param.g, tmp, false, clsText, itemWidth, itemWidth, ref x, ref y));

                tmp = new NewPrintTmplate();
                tmp.Alignment = Alignment.Center;
                tmp.IsWrap = false;
                tmp.Color = param.color;
                tmp.font = param.font;
                x = itemWidth;
                // The limit param.widthPx - amtWidth equals itemWidth + qtyWidth, so the quantity
                // header ends where the amount column begins (201 in the 300 example).
                list.Add(DrawItem(param.g, tmp, false, qtyText, param.widthPx - amtWidth, qtyWidth, ref x, ref y));

                tmp = new NewPrintTmplate();
                tmp.Alignment = Alignment.Center;
                tmp.IsWrap = true;
                tmp.Color = param.color;
                tmp.font = param.font;
                x = itemWidth + qtyWidth;
                // This is the only header cell that passes true and sets IsWrap, the same pairing
                // used for the amount cell of every data row.
                list.Add(DrawItem(param.g, tmp, true, amtText, param.widthPx, amtWidth, ref x, ref y));

                // A null list makes the null-conditional comparison false, so the loop is skipped
                // and only the header is returned.
                if (param.totalPrintClsItem?.Count > 0) {
                    // Counts the numbered entries inside the current group. In this branch it
                    // restarts whenever a record with ItemId 0 appears.
                    int Sort = 1;
                    foreach (PrintDetail dr in param.totalPrintClsItem) {
                        tmp = new NewPrintTmplate();
                        tmp.Alignment = Alignment.Left;
                        // The reset happens before the prefix is built. For ItemId values 0, 5, 7,
                        // 0, 9 the records 5 and 7 print as 1. and 2., record 9 prints as 1.
                        // again, and the zero-id rows carry no number.
                        if (dr.ItemId == 0) Sort = 1;
                        tmp.IsWrap = false;
                        tmp.Color = param.color;
                        tmp.font = param.font;
                        tmp.Width = itemWidth;
                        x = 0;

                        string tmpstr = dr.Name;

                        // The number prefix starts with a space, which also shifts numbered names
                        // one character right of unnumbered group rows.
                        if (param.IsPrintSort && dr.ItemId > 0) {
                            tmpstr = " " + Sort + "." + dr.Name;
                        }

                        // The width check uses the full text, including any number prefix. Only
                        // text narrower than the name column takes the single-cell path.
                        float itemPx = PrinterHelper.GetPx(param.g, tmpstr, param.font);
                        if (itemPx < itemWidth) {
                            // This overload takes no flag argument and returns several items, so
                            // its result is added as a range.
                            list.AddRange(DrawItem(param.g, tmp, tmpstr, param.widthPx, itemWidth, ref x, ref y));
                        } else {
                            // A name as wide as the column or wider is split at the full receipt
                            // width rather than the column width. Its pieces may therefore run
                            // across the quantity and amount columns.
                            List<string> items = PrinterHelper.SplitRow(param.g, param.font, tmpstr, param.widthPx, param.widthPx);
                            string clsitem = string.Empty;
                            // If SplitRow yields nothing, no name item is emitted, but the
                            // quantity and amount cells below are still added for this record.
                            if (items?.Count > 0) {

                                // A new template replaces the one built for this record. The same
                                // instance is then reused and mutated for every piece of the name.
                                tmp = new NewPrintTmplate();
                                tmp.Alignment = Alignment.Left;
                                tmp.IsWrap = false;
                                tmp.Color = param.color;
                                tmp.font = param.font;
                                tmp.Width = itemWidth;
                                x = 0;
                                clsitem = items[0];
                                itemPx = PrinterHelper.GetPx(param.g, clsitem, param.font);
                                // IsWrap is turned on only when even the first piece is at least
                                // as wide as the name column.
                                tmp.IsWrap = itemPx >= itemWidth;

                                // The flag is true only when more pieces follow, and the piece may
                                // use the full width. With x reset to 0, the first piece starts at
                                // the left edge.
                                PrintItemBase itembase = DrawItem(param.g, tmp, items.Count > 1, clsitem, param.widthPx, param.widthPx, ref x, ref y);
                                list.Add(itembase);

                                if (items.Count > 1) {
                                    // Later pieces are laid out again one by one. A piece that now
                                    // fits goes in the name column with the flag false, so the
                                    // row's quantity and amount can sit beside it, while a wider
                                    // piece keeps the full-width, wrapping layout.
                                    for (int i = 1; i < items.Count; i++) {
                                        clsitem = items[i];
                                        itemPx = PrinterHelper.GetPx(param.g, clsitem, param.font);
                                        if (itemPx < itemWidth) {
                                            tmp.IsWrap = false;
                                            itembase = DrawItem(param.g, tmp, false, clsitem, param.widthPx, itemWidth, ref x, ref y);
                                            list.Add(itembase);
                                        } else {
                                            tmp.IsWrap = true;
                                            itembase = DrawItem(param.g, tmp, items.Count > 1, clsitem, param.widthPx, param.widthPx, ref x, ref y);
                                            list.Add(itembase);
                                        }
                                    }
                                }
                            }
                        }

                        // The quantity cell is always placed at x = itemWidth, whatever x the name
                        // pieces left behind, so it lines up with the header.
                        tmp = new NewPrintTmplate();
                        tmp.Alignment = Alignment.Center;
                        tmp.Color = param.color;
                        tmp.font = param.font;
                        tmp.IsWrap = false;
                        x = itemWidth;
                        // The quantity is passed as dr.Qty directly, and this overload returns a
                        // range of items.
                        list.AddRange(DrawItem(param.g, tmp, dr.Qty, param.widthPx - amtWidth, qtyWidth, ref x, ref y));

                        tmp = new NewPrintTmplate();
                        tmp.Alignment = Alignment.Center;
                        tmp.Color = param.color;
                        tmp.font = param.font;
                        tmp.IsWrap = true;
                        x = itemWidth + qtyWidth;
                        // The limit itemWidth + qtyWidth + amtWidth adds up to param.widthPx, so
                        // the amount runs to the right edge.
                        list.AddRange(DrawItem(param.g, tmp, dr.PayAmt, itemWidth + qtyWidth + amtWidth, amtWidth, ref x, ref y));
                        // The counter advances only for numbered records, so zero-id group rows do
                        // not use up a number.
                        if (param.IsPrintSort && dr.ItemId > 0) {
                            Sort++;
                        }
                    }
                }

            } else if (param.IsItemPrint) {
                // The item-only header says "product" and reads totalPrintItem. Everything else
                // matches the combined branch except the numbering.
                string itemText = "商品";
                string qtyText = "数量";
                string amtText = "金额";
                float itemWidth = param.widthPx * 0.4f;
                float qtyWidth = (param.widthPx - itemWidth) * 0.45f;
                float amtWidth = (param.widthPx - itemWidth) * 0.55f;

                tmp = new NewPrintTmplate();
                tmp.Alignment = Alignment.Left;
                tmp.IsWrap = false;
                tmp.Color = param.color;
                tmp.font = param.font;
                x = 0;
                list.Add(DrawItem(param.g, tmp, false, itemText, itemWidth, itemWidth, ref x, ref y));

                tmp = new NewPrintTmplate();
                tmp.Alignment = Alignment.Center;
                tmp.IsWrap = false;
                tmp.Color = param.color;
                tmp.font = param.font;
                x = itemWidth;
                list.Add(DrawItem(param.g, tmp, false, qtyText, param.widthPx - amtWidth, qtyWidth, ref x, ref y));

                tmp = new NewPrintTmplate();
                tmp.Alignment = Alignment.Center;
                tmp.IsWrap = true;
                tmp.Color = param.color;
                tmp.font = param.font;
                x = itemWidth + qtyWidth;
                list.Add(DrawItem(param.g, tmp, true, amtText, param.widthPx, amtWidth, ref x, ref y));

                if (param.totalPrintItem?.Count > 0) {
                    int Sort = 1;
                    foreach (PrintDetail dr in param.totalPrintItem) {
                        tmp = new NewPrintTmplate();
                        tmp.Alignment = Alignment.Left;
                        tmp.IsWrap = false;
                        tmp.Color = param.color;
                        tmp.font = param.font;
                        tmp.Width = itemWidth;
                        x = 0;

                        string tmpstr = dr.Name;
                        // Here every record is numbered and the counter never resets, so the
                        // numbers run straight from 1 through the whole list.
                        if (param.IsPrintSort) {
                            tmpstr = " " + Sort + "." + dr.Name;
                        }
                        float itemPx = PrinterHelper.GetPx(param.g, tmpstr, param.font);
                        if (itemPx < itemWidth) {
                            list.AddRange(DrawItem(param.g, tmp, tmpstr, param.widthPx, itemWidth, ref x, ref y));
                        } else {
                            // This is the same full-width splitting as in the combined branch, so
                            // a long name may span all three columns on its own lines.
                            List<string> items = PrinterHelper.SplitRow(param.g, param.font, tmpstr, param.widthPx, param.widthPx);
                            string clsitem = string.Empty;
                            if (items?.Count > 0) {

                                tmp = new NewPrintTmplate();
                                tmp.Alignment = Alignment.Left;
                                tmp.IsWrap = false;
                                tmp.Color = param.color;
                                tmp.font = param.font;
                                tmp.Width = itemWidth;
                                x = 0;
                                clsitem = items[0];
                                itemPx = PrinterHelper.GetPx(param.g, clsitem, param.font);
                                tmp.IsWrap = itemPx >= itemWidth;

                                PrintItemBase itembase = DrawItem(param.g, tmp, items.Count > 1, clsitem, param.widthPx, param.widthPx, ref x, ref y);
                                list.Add(itembase);

                                if (items.Count > 1) {
                                    for (int i = 1; i < items.Count; i++) {
                                        clsitem = items[i];
                                        itemPx = PrinterHelper.GetPx(param.g, clsitem, param.font);
                                        if (itemPx < itemWidth) {
                                            tmp.IsWrap = false;
                                            itembase = DrawItem(param.g, tmp, false, clsitem, param.widthPx, itemWidth, ref x, ref y);
                                            list.Add(itembase);
                                        } else {
                                            tmp.IsWrap = true;
                                            itembase = DrawItem(param.g, tmp, items.Count > 1, clsitem, param.widthPx, param.widthPx, ref x, ref y);
                                            list.Add(itembase);
                                        }
                                    }
                                }
                            }
                        }

                        tmp = new NewPrintTmplate();
                        tmp.Alignment = Alignment.Center;
                        tmp.Color = param.color;
                        tmp.font = param.font;
                        tmp.IsWrap = false;
                        x = itemWidth;
                        list.AddRange(DrawItem(param.g, tmp, dr.Qty, param.widthPx - amtWidth, qtyWidth, ref x, ref y));

                        tmp = new NewPrintTmplate();
                        tmp.Alignment = Alignment.Center;
                        tmp.Color = param.color;
                        tmp.font = param.font;
                        tmp.IsWrap = true;
                        x = itemWidth + qtyWidth;
                        list.AddRange(DrawItem(param.g, tmp, dr.PayAmt, itemWidth + qtyWidth + amtWidth, amtWidth, ref x, ref y));
                        // The counter increments after each record is fully emitted, so the next
                        // record's prefix is one higher.
                        if (param.IsPrintSort) {
                            Sort++;
                        }
                    }
                }
            } else if (param.IsClsPrint) {
                // The class-only branch says "category" and reads totalPrintCls. It never adds
                // number prefixes, even when IsPrintSort is set.
                string clsText = "分类";
                string qtyText = "数量";
                string amtText = "金额";
                float itemWidth = param.widthPx * 0.4f;
                float qtyWidth = (param.widthPx - itemWidth) * 0.45f;
                float amtWidth = (param.widthPx - itemWidth) * 0.55f;

                tmp = new NewPrintTmplate();
                tmp.Alignment = Alignment.Left;
                tmp.IsWrap = false;
                tmp.Color = param.color;
                tmp.font = param.font;
                x = 0;
                list.Add(DrawItem(param.g, tmp, false, clsText, itemWidth, itemWidth, ref x, ref y));

                tmp = new NewPrintTmplate();
                tmp.Alignment = Alignment.Center;
                tmp.IsWrap = false;
                tmp.Color = param.color;
                tmp.font = param.font;
                x = itemWidth;
                list.Add(DrawItem(param.g, tmp, false, qtyText, param.widthPx - amtWidth, qtyWidth, ref x, ref y));

                tmp = new NewPrintTmplate();
                tmp.Alignment = Alignment.Center;
                tmp.IsWrap = true;
                tmp.Color = param.color;
                tmp.font = param.font;
                x = itemWidth + qtyWidth;
                list.Add(DrawItem(param.g, tmp, true, amtText, param.widthPx, amtWidth, ref x, ref y));

                // As in the other branches, a null or empty totalPrintCls still leaves the header
                // items in the result.
                if (param.totalPrintCls?.Count > 0) {
                    foreach (PrintDetail dr in param.totalPrintCls) {
                        tmp = new NewPrintTmplate();
                        tmp.Alignment = Alignment.Left;
                        tmp.IsWrap = false;
                        tmp.Color = param.color;
                        tmp.font = param.font;
                        tmp.Width = itemWidth;
                        x = 0;

                        string tmpstr = dr.Name;

                        // Without a prefix, the width test is made on the raw name alone.
                        float itemPx = PrinterHelper.GetPx(param.g, tmpstr, param.font);
                        if (itemPx < itemWidth) {
                            list.AddRange(DrawItem(param.g, tmp, tmpstr, param.widthPx, itemWidth, ref x, ref y));
                        } else {
                            List<string> items = PrinterHelper.SplitRow(param.g, param.font, tmpstr, param.widthPx, param.widthPx);
                            string clsitem = string.Empty;
                            if (items?.Count > 0) {

                                tmp = new NewPrintTmplate();
                                tmp.Alignment = Alignment.Left;
                                tmp.IsWrap = false;
                                tmp.Color = param.color;
                                tmp.font = param.font;
                                tmp.Width = itemWidth;
                                x = 0;
                                clsitem = items[0];
                                itemPx = PrinterHelper.GetPx(param.g, clsitem, param.font);
                                tmp.IsWrap = itemPx >= itemWidth;

                                PrintItemBase itembase = DrawItem(param.g, tmp, items.Count > 1, clsitem, param.widthPx, param.widthPx, ref x, ref y);
                                list.Add(itembase);

                                if (items.Count > 1) {
                                    for (int i = 1; i < items.Count; i++) {
                                        clsitem = items[i];
                                        itemPx = PrinterHelper.GetPx(param.g, clsitem, param.font);
                                        if (itemPx < itemWidth) {
                                            tmp.IsWrap = false;
                                            itembase = DrawItem(param.g, tmp, false, clsitem, param.widthPx, itemWidth, ref x, ref y);
                                            list.Add(itembase);
                                        } else {
                                            tmp.IsWrap = true;
                                            itembase = DrawItem(param.g, tmp, items.Count > 1, clsitem, param.widthPx, param.widthPx, ref x, ref y);
                                            list.Add(itembase);
                                        }
                                    }
                                }
                            }
                        }

                        tmp = new NewPrintTmplate();
                        tmp.Alignment = Alignment.Center;
                        tmp.Color = param.color;
                        tmp.font = param.font;
                        tmp.IsWrap = false;
                        x = itemWidth;
                        // This follows the same column placement as the other branches, so a
                        // report using any of the three modes lines up against the same header
                        // geometry.
                        list.AddRange(DrawItem(param.g, tmp, dr.Qty, param.widthPx - amtWidth, qtyWidth, ref x, ref y));

                        tmp = new NewPrintTmplate();
                        tmp.Alignment = Alignment.Center;
                        tmp.Color = param.color;
                        tmp.font = param.font;
                        tmp.IsWrap = true;
                        x = itemWidth + qtyWidth;
                        list.AddRange(DrawItem(param.g, tmp, dr.PayAmt, itemWidth + qtyWidth + amtWidth, amtWidth, ref x, ref y));
                    }
                }
            }

            // With neither IsClsPrint nor IsItemPrint set, this returns the empty list created at
            // the start.
            return list;
        }
    }
}
