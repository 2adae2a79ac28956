/*
 * Shows an open bill as a receipt-style preview drawn on a scrolling panel, and lets the cashier
 * pre-print it. Painting panPrints looks up the desk's room type through BizDesk and BizSale. It
 * computes service, cover, minimum-spend shortfall and overtime charges into the form's fields,
 * then draws the header, the dish lines with their tastes and package components, and the totals,
 * ending with accountAmt. The print button reads those same fields and accountAmt, so their values
 * come from the last paint (zero before any). It copies them into possale.saleDesk, swaps in the
 * receivable total, prints through an IP thread or a driver printer, and then reloads or restores
 * the sale.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using MILELOR.Food.ControlEx;
using MILELOR.Food.Model;
using MILELOR.Food.POS.BLL;
using MILELOR.Food.POS.Device;
using MILELOR.Utility;
using PrintType=MILELOR.Food.Model.PrintType;

namespace MILELOR.Food.POS.SalesBusiness
{
    /// <summary>
    /// 功能：未结账账单详细
    /// 日期：2018/01/24
    /// </summary>
    public partial class FrmUnfInishedInfo : MILELOR.Food.POS.Base.FormBase
    {
        #region 构造函数

        /// <summary>
        /// The sale being shown. Paint reads its master, deskStatus, details and posTastes. When it
        /// is null, Paint draws nothing, and the print handler replaces it with a freshly loaded
        /// copy after printing.
        /// </summary>
        PosSaleParam possale = null;

        /// <summary>
        /// 打印业务类
        /// </summary>
        MILELOR.Food.POS.BLL.BizPrint bizPrint = new MILELOR.Food.POS.BLL.BizPrint();

        /// <summary>
        /// 账单业务类
        /// </summary>
        MILELOR.Food.POS.BLL.BizSale bizSale = new MILELOR.Food.POS.BLL.BizSale();

        /// <summary>
        /// The sale is only stored here. All computation and drawing happen later, when panPrints
        /// is painted.
        /// </summary>
        public FrmUnfInishedInfo(PosSaleParam pos):base()
        {
            InitializeComponent();
            possale = pos;
        }
        /// <summary>
        /// Receivable total built at the end of each paint. The print handler writes it into
        /// master.real_amt so the printed bill shows it.
        /// </summary>
        private decimal accountAmt = 0;

        /// <summary>
        /// 最低消费
        /// </summary>
        public decimal Parmincons_amt = 0;
        /// <summary>
        /// Surcharge fields are public and are overwritten on each paint that reaches the room-type
        /// branch. The print handler copies whatever they hold into saleDesk.
        /// </summary>
        public decimal cover_amt = 0;
        public decimal overmoney_amt = 0;

        /// <summary>
        /// Room-type flag copied during paint; "1" both enables the overtime calculation and adds
        /// the overtime row to the drawn totals.
        /// </summary>
        public string use_flag = string.Empty;

        public decimal service_amt = 0;
        /// <summary>
        /// After paint this holds only the shortfall still owed below the minimum spend, not the
        /// minimum itself; Parmincons_amt keeps the full figure.
        /// </summary>
        public decimal mincons_amt = 0;
        private BizDesk bizDesk = new BizDesk();
        #endregion

        #region 加载明细

        /// <summary>
        /// 画点菜单菜名
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void panPrints_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                if (possale == null)
                {
                    return;
                }
                // When main_flag is "2" or "3", the room-type lookup is skipped and the surcharge
                // fields keep the values they already hold (zero on a new form).
                if (possale.deskStatus.main_flag != "2" && possale.deskStatus.main_flag != "3")
                {
                    MILELOR.Food.Model.bi_deskroom_typeParam deskRoomTypeParam = null;
                    // The desk is fetched by dr_no to get its room type number. If the room-type
                    // query fails, deskRoomTypeParam stays null and no surcharge is recomputed.
                    var de = bizDesk.GetDeskInfo(possale.deskStatus.dr_no);
                    var res = bizSale.GetDeskRoomType(de.drtype_no); 
                    if (res.bResult)
                    {
                        deskRoomTypeParam = res.Result;
                    }
                    if (deskRoomTypeParam != null)
                    {
                        string service_type = deskRoomTypeParam.service_type;
                        string mincons_type = deskRoomTypeParam.mincons_type;
                        string cover_type = deskRoomTypeParam.cover_type;
                        // Raw room-type amounts are loaded first; the type flags below decide
                        // whether each is a flat sum, a percentage or a per-head rate.
                        service_amt = Utils.ToDecimal(deskRoomTypeParam.service_amt);
                        mincons_amt = Utils.ToDecimal(deskRoomTypeParam.mincons_amt);
                        Parmincons_amt = Utils.ToDecimal(deskRoomTypeParam.mincons_amt);
                        cover_amt = Utils.ToDecimal(deskRoomTypeParam.cover_amt);
                        use_flag = deskRoomTypeParam.use_flag;//是否有超时价格

                        if (deskRoomTypeParam.use_flag == "1")
                        {
                            if (possale != null && possale.deskStatus != null)
                            {
                                DateTime date = DateTime.Now;
                                try
                                {
                                    // The current time comes from bizSale.GetDate() rather than
                                    // the local clock. If that call or any of the conversions
                                    // throws, the catch logs it, leaves overmoney_amt unchanged and
                                    // the bill is drawn without an overtime charge.
                                    date = Convert.ToDateTime(bizSale.GetDate());
                                    // Elapsed time since the desk was opened, measured against the
                                    // date returned by bizSale.
                                    TimeSpan ts = date - Convert.ToDateTime(possale.deskStatus.open_time);
                                    double mStotal = ts.TotalMinutes;
                                    // most_hour is compared against elapsed minutes. Example: 150
                                    // minutes elapsed with most_hour 120 leaves 30 minutes over.
                                    if (mStotal > Convert.ToDouble(deskRoomTypeParam.most_hour))
                                    {
                                        mStotal = mStotal - Convert.ToDouble(deskRoomTypeParam.most_hour);
                                        // Excess minutes are charged in whole overtime blocks,
                                        // rounded up. Example: 30 minutes over with overtime 20
                                        // gives 1.5, ceiling 2, and with overmoney 10 the charge
                                        // is 20. If the limit is not passed, overmoney_amt is not
                                        // assigned here.
                                        double outTimeAmt = Math.Ceiling(mStotal / Convert.ToDouble(deskRoomTypeParam.overtime));
                                        overmoney_amt = Utils.ToDecimal(outTimeAmt) * Utils.ToDecimal(deskRoomTypeParam.overmoney);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    Log.WriteLog(this.GetType(), ex);
                                }

                            }
                        }
                        
                        // service_type "2" treats service_amt as a percent of real_amt. Example:
                        // real_amt 200 and service_amt 10 give 20.
                        if (service_type == "2")
                        {
                            service_amt = Utils.ToDecimal(possale.master.real_amt) * (service_amt / 100);
 
                        }
                        // cover_type "1" charges per guest, and a guest count of 0 counts as 1.
                        // Example: cover 5 with 4 guests gives 20.
                        if (cover_type == "1")
                        {
                            cover_amt = cover_amt * (Utils.ToIntEx(possale.deskStatus.man_nums) == 0 ? 1 : Utils.ToIntEx(possale.deskStatus.man_nums));
                        }
                        // Service and cover must already be final here, because the minimum-spend
                        // shortfall is measured against real_amt plus both of them.
                        if (mincons_type == "1")
                        {
                            // Per-head minimum, for example 100 per guest with 4 guests gives 400.
                            // Parmincons_amt keeps this full figure.
                            decimal tempmincons_amt = mincons_amt * (Utils.ToIntEx(possale.deskStatus.man_nums) == 0 ? 1 : Utils.ToIntEx(possale.deskStatus.man_nums));//人头计算
                          
                            Parmincons_amt = tempmincons_amt;

                            // Only the shortfall is charged. Example: minimum 400 against real_amt
                            // 300, cover 20 and service 20 (340 in all) leaves 60. Reaching or
                            // passing the minimum gives 0.
                            if (tempmincons_amt > Utils.ToDecimal(possale.master.real_amt) + cover_amt + service_amt)
                            {
                                mincons_amt = tempmincons_amt - Utils.ToDecimal(possale.master.real_amt) - cover_amt - service_amt;
                            }
                            else
                            {
                                mincons_amt = 0;
                            }
                        }
                        else
                        {
                            // Flat minimum. Parmincons_amt keeps the raw room-type figure set
                            // above, and mincons_amt becomes the shortfall or 0 by the same rule
                            // as the per-head case.
                            if (mincons_amt > Utils.ToDecimal(possale.master.real_amt) + cover_amt + service_amt)
                            {
                                mincons_amt = mincons_amt - Utils.ToDecimal(possale.master.real_amt) - cover_amt - service_amt;
                            }
                            else
                            {
                                mincons_amt = 0;
                            }
                        }
                    }
                }
                
                        

                // y is the running top of the next row; each row adds its measured height before
                // drawing, so rows stack downward.
                Graphics g = e.Graphics;
                int y = 10;
                StringFormat drawFormat = new StringFormat();
                // 设置对齐句柄
                drawFormat.LineAlignment = StringAlignment.Near;
                drawFormat.Alignment = StringAlignment.Near;
                string strTxt = "未结账单明细";
                Font txtfont = new Font("微软雅黑", 12, FontStyle.Regular);
                SizeF drawSize = new SizeF(g.MeasureString(strTxt, txtfont));
                // The title is centered within a 270-pixel width: x is (270 minus the text width)
                // divided by 2.
                Rectangle rec1 = new Rectangle((270 - Convert.ToInt32(drawSize.Width)) / 2, y, Convert.ToInt32(drawSize.Width) + 10,
                    Convert.ToInt32(drawSize.Height));
                g.DrawString(strTxt, txtfont, Brushes.Black, rec1, drawFormat);
                y = y + 10;
                int x = 5;
                int x1 = 5;
                int x2 = 5;
                int x3 = 5;
                // Header rows come from the sale master, one row each, all at the left margin x.
                strTxt = "工号：" + possale.master.oper_id;
                drawSize = new SizeF(g.MeasureString(strTxt, txtfont));
                y += Utils.ToIntEx(drawSize.Height);
                rec1 = new Rectangle(x, y, Convert.ToInt32(drawSize.Width) + 10, Convert.ToInt32(drawSize.Height));
                g.DrawString(strTxt, txtfont, Brushes.Black, rec1, drawFormat);

                strTxt = "机号：" + possale.master.jh_no;
                drawSize = new SizeF(g.MeasureString(strTxt, txtfont));
                y += Utils.ToIntEx(drawSize.Height);
                rec1 = new Rectangle(x, y, Convert.ToInt32(drawSize.Width) + 10, Convert.ToInt32(drawSize.Height));
                g.DrawString(strTxt, txtfont, Brushes.Black, rec1, drawFormat);

                strTxt = "市别：" + possale.master.sect_name;
                drawSize = new SizeF(g.MeasureString(strTxt, txtfont));
                y += Utils.ToIntEx(drawSize.Height);
                rec1 = new Rectangle(x, y, Convert.ToInt32(drawSize.Width) + 10, Convert.ToInt32(drawSize.Height));
                g.DrawString(strTxt, txtfont, Brushes.Black, rec1, drawFormat);

                strTxt = "桌台：" + possale.master.dr_name;
                drawSize = new SizeF(g.MeasureString(strTxt, txtfont));
                y += Utils.ToIntEx(drawSize.Height);
                rec1 = new Rectangle(x, y, Convert.ToInt32(drawSize.Width) + 10, Convert.ToInt32(drawSize.Height));
                g.DrawString(strTxt, txtfont, Brushes.Black, rec1, drawFormat);

                strTxt = "单号：" + possale.master.sheet_no;
                drawSize = new SizeF(g.MeasureString(strTxt, txtfont));
                y += Utils.ToIntEx(drawSize.Height);
                rec1 = new Rectangle(x, y, Convert.ToInt32(drawSize.Width) + 10, Convert.ToInt32(drawSize.Height));
                g.DrawString(strTxt, txtfont, Brushes.Black, rec1, drawFormat);

                // open_time must convert to a DateTime here. If it does not, the outer catch ends
                // the paint with the bill drawn only up to this row.
                strTxt = "开台时间：" + Convert.ToDateTime(possale.deskStatus.open_time).ToString("MM-dd HH:mm:ss");
                drawSize = new SizeF(g.MeasureString(strTxt, txtfont));
                y += Utils.ToIntEx(drawSize.Height);
                rec1 = new Rectangle(x, y, Convert.ToInt32(drawSize.Width) + 10, Convert.ToInt32(drawSize.Height));
                g.DrawString(strTxt, txtfont, Brushes.Black, rec1, drawFormat);

                strTxt = "品名";
                drawSize = new SizeF(g.MeasureString(strTxt, txtfont));
                y += Utils.ToIntEx(drawSize.Height);
                rec1 = new Rectangle(x, y, Convert.ToInt32(drawSize.Width) + 10, Convert.ToInt32(drawSize.Height));
                g.DrawString(strTxt, txtfont, Brushes.Black, rec1, drawFormat);

                strTxt = "数量";
                drawSize = new SizeF(g.MeasureString(strTxt, txtfont));
                // Column starts are derived from the measured header widths. If each two-character
                // header measured 40 px, quantity starts at 55, price at 110 and subtotal at 175.
                // Later rows reuse x1, x2 and x3 so values line up under these headers.
                x1 = 15 + Utils.ToIntEx(drawSize.Width);
                rec1 = new Rectangle(x1, y, Convert.ToInt32(drawSize.Width) + 10, Convert.ToInt32(drawSize.Height));
                g.DrawString(strTxt, txtfont, Brushes.Black, rec1, drawFormat);

                strTxt = "实价";
                drawSize = new SizeF(g.MeasureString(strTxt, txtfont));
                x2 = 30 + Utils.ToIntEx(drawSize.Width) * 2;
                rec1 = new Rectangle(x2, y, Convert.ToInt32(drawSize.Width) + 10, Convert.ToInt32(drawSize.Height));
                g.DrawString(strTxt, txtfont, Brushes.Black, rec1, drawFormat);

                strTxt = "小计";
                drawSize = new SizeF(g.MeasureString(strTxt, txtfont));
                x3 = 55 + Utils.ToIntEx(drawSize.Width) * 3;
                rec1 = new Rectangle(x3, y, Convert.ToInt32(drawSize.Width) + 10, Convert.ToInt32(drawSize.Height));
                g.DrawString(strTxt, txtfont, Brushes.Black, rec1, drawFormat);

                strTxt = "--------------------------------------------------------------------------------------";
                drawSize = new SizeF(g.MeasureString(strTxt, txtfont));
                y += Utils.ToIntEx(drawSize.Height);
                rec1 = new Rectangle(0, y, Convert.ToInt32(drawSize.Width) + 10, Convert.ToInt32(drawSize.Height));
                g.DrawString(strTxt, txtfont, Brushes.Black, rec1, drawFormat);

                // Running number shown before each main dish; package components are not numbered.
                int id = 1;

                // Each dish takes two rows: the numbered name on one row, then quantity, real
                // price and amount on the next in the header columns.
                foreach (MILELOR.Food.Model.pos_detail item in possale.details)
                {
                    strTxt = id.ToString() + " " + item.item_name;
                    drawSize = new SizeF(g.MeasureString(strTxt, txtfont));
                    y += Utils.ToIntEx(drawSize.Height);
                    rec1 = new Rectangle(x, y, Convert.ToInt32(drawSize.Width) + 10, Convert.ToInt32(drawSize.Height));
                    g.DrawString(strTxt, txtfont, Brushes.Black, rec1, drawFormat);

                    y += Utils.ToIntEx(drawSize.Height);
                    strTxt = Utils.ToStringEx(item.sub_qty);
                    drawSize = new SizeF(g.MeasureString(strTxt, txtfont));
                    rec1 = new Rectangle(x1, y, Convert.ToInt32(drawSize.Width) + 10, Convert.ToInt32(drawSize.Height));
                    g.DrawString(strTxt, txtfont, Brushes.Black, rec1, drawFormat);

                    strTxt = Utils.ToStringEx(item.real_prc);
                    drawSize = new SizeF(g.MeasureString(strTxt, txtfont));
                    rec1 = new Rectangle(x2, y, Convert.ToInt32(drawSize.Width) + 10, Convert.ToInt32(drawSize.Height));
                    g.DrawString(strTxt, txtfont, Brushes.Black, rec1, drawFormat);

                    strTxt = Utils.ToStringEx(item.real_amt);
                    drawSize = new SizeF(g.MeasureString(strTxt, txtfont));
                    rec1 = new Rectangle(x3, y, Convert.ToInt32(drawSize.Width) + 10, Convert.ToInt32(drawSize.Height));
                    g.DrawString(strTxt, txtfont, Brushes.Black, rec1, drawFormat);

                    // Tastes belong to a dish when item_id, sheet_no and sheet_sort all match. A
                    // taste_type of "01" is labelled 做法 and anything else 口味.
                    List<MILELOR.Food.Model.pos_detailtaste> posdetailtaste =
                        possale.posTastes.FindAll(dt => dt.item_id == item.item_id && dt.sheet_no == item.sheet_no && dt.sheet_sort == item.sheet_sort);
                    foreach (MILELOR.Food.Model.pos_detailtaste posTaste in posdetailtaste)
                    {
                        string taste = "口味";
                        if (posTaste.taste_type == "01")
                        {
                            taste = "做法";
                        }

                        strTxt = taste + "     " + posTaste.teste_txt + "：" + posTaste.add_range;
                        drawSize = new SizeF(g.MeasureString(strTxt, txtfont));
                        y += Utils.ToIntEx(drawSize.Height);
                        rec1 = new Rectangle(x, y, Convert.ToInt32(drawSize.Width) + 10, Convert.ToInt32(drawSize.Height));
                        g.DrawString(strTxt, txtfont, Brushes.Black, rec1, drawFormat);
                    }
                    // The counter advances before the components are drawn, so components are
                    // listed under their dish without a number of their own.
                    id++;

                    // Components follow the same two-row layout, indented by leading spaces rather
                    // than by a different x.
                    foreach (MILELOR.Food.Model.pos_detailcs itemcs in item.posDetails)
                    {
                        strTxt = "      " + itemcs.child_name;
                        drawSize = new SizeF(g.MeasureString(strTxt, txtfont));
                        y += Utils.ToIntEx(drawSize.Height);
                        rec1 = new Rectangle(x, y, Convert.ToInt32(drawSize.Width) + 10, Convert.ToInt32(drawSize.Height));
                        g.DrawString(strTxt, txtfont, Brushes.Black, rec1, drawFormat);

                        y += Utils.ToIntEx(drawSize.Height);
                        // Component quantity scales with the dish count. Example: 2 packages with
                        // cs_qty 3 show 6.
                        strTxt = Utils.ToStringEx(item.sub_qty * itemcs.cs_qty);
                        drawSize = new SizeF(g.MeasureString(strTxt, txtfont));
                        rec1 = new Rectangle(x1, y, Convert.ToInt32(drawSize.Width) + 10, Convert.ToInt32(drawSize.Height));
                        g.DrawString(strTxt, txtfont, Brushes.Black, rec1, drawFormat);

                        strTxt = Utils.ToStringEx(itemcs.add_range);
                        drawSize = new SizeF(g.MeasureString(strTxt, txtfont));
                        rec1 = new Rectangle(x2, y, Convert.ToInt32(drawSize.Width) + 10, Convert.ToInt32(drawSize.Height));
                        g.DrawString(strTxt, txtfont, Brushes.Black, rec1, drawFormat);

                        // The component subtotal is add_range times the dish quantity; a null
                        // product is shown as zero.
                        decimal smail =
                            Utils.ToDecimal(((itemcs.add_range*item.sub_qty)==null ? decimal.Zero : (itemcs.add_range*item.sub_qty)));

                        strTxt = Utils.ToStringEx(smail);
                        drawSize = new SizeF(g.MeasureString(strTxt, txtfont));
                        rec1 = new Rectangle(x3, y, Convert.ToInt32(drawSize.Width) + 10, Convert.ToInt32(drawSize.Height));
                        g.DrawString(strTxt, txtfont, Brushes.Black, rec1, drawFormat);

                        // Component tastes match on the component's child_id and child_sort
                        // together with the dish's sheet_no.
                        posdetailtaste =
                            possale.posTastes.FindAll(
                                dt =>
                                dt.item_id == itemcs.child_id && dt.sheet_no == item.sheet_no &&
                                dt.sheet_sort == itemcs.child_sort);
                        foreach (MILELOR.Food.Model.pos_detailtaste posTaste in posdetailtaste)
                        {
                            string taste = "口味";
                            if (posTaste.taste_type == "01")
                            {
                                taste = "做法";
                            }

                            strTxt = taste + "     " + posTaste.taste_name + "：" + posTaste.add_range;
                            drawSize = new SizeF(g.MeasureString(strTxt, txtfont));
                            y += Utils.ToIntEx(drawSize.Height);
                            rec1 = new Rectangle(x, y, Convert.ToInt32(drawSize.Width) + 10,
                                Convert.ToInt32(drawSize.Height));
                            g.DrawString(strTxt, txtfont, Brushes.Black, rec1, drawFormat);
                        }

                    }
                }
                strTxt = "--------------------------------------------------------------------------------------";
                drawSize = new SizeF(g.MeasureString(strTxt, txtfont));
                y += Utils.ToIntEx(drawSize.Height);
                rec1 = new Rectangle(0, y, Convert.ToInt32(drawSize.Width) + 10, Convert.ToInt32(drawSize.Height));
                g.DrawString(strTxt, txtfont, Brushes.Black, rec1, drawFormat);

                // The totals block follows. Each surcharge passes through Utils.TryMath before it
                // is shown.
                strTxt = "客人数： " + possale.deskStatus.man_nums.ToString();
                drawSize = new SizeF(g.MeasureString(strTxt, txtfont));
                y += Utils.ToIntEx(drawSize.Height);
                rec1 = new Rectangle(x, y, Convert.ToInt32(drawSize.Width) + 10, Convert.ToInt32(drawSize.Height));
                g.DrawString(strTxt, txtfont, Brushes.Black, rec1, drawFormat);

                strTxt = "服务费： " + Utils.TryMath(service_amt);
                drawSize = new SizeF(g.MeasureString(strTxt, txtfont));
                y += Utils.ToIntEx(drawSize.Height);
                rec1 = new Rectangle(x, y, Convert.ToInt32(drawSize.Width) + 10, Convert.ToInt32(drawSize.Height));
                g.DrawString(strTxt, txtfont, Brushes.Black, rec1, drawFormat);

                strTxt = "茶位费： " + Utils.TryMath(cover_amt);
                drawSize = new SizeF(g.MeasureString(strTxt, txtfont));
                y += Utils.ToIntEx(drawSize.Height);
                rec1 = new Rectangle(x, y, Convert.ToInt32(drawSize.Width) + 10, Convert.ToInt32(drawSize.Height));
                g.DrawString(strTxt, txtfont, Brushes.Black, rec1, drawFormat);

                strTxt = "最低消费： " + Utils.TryMath(mincons_amt);
                drawSize = new SizeF(g.MeasureString(strTxt, txtfont));
                y += Utils.ToIntEx(drawSize.Height);
                rec1 = new Rectangle(x, y, Convert.ToInt32(drawSize.Width) + 10, Convert.ToInt32(drawSize.Height));
                g.DrawString(strTxt, txtfont, Brushes.Black, rec1, drawFormat);

                // The overtime row appears only when the looked-up room type had use_flag "1";
                // otherwise the row is omitted.
                if (use_flag == "1")
                {
                    strTxt = "超时费： " + Utils.TryMath(overmoney_amt);
                    drawSize = new SizeF(g.MeasureString(strTxt, txtfont));
                    y += Utils.ToIntEx(drawSize.Height);
                    rec1 = new Rectangle(x, y, Convert.ToInt32(drawSize.Width) + 10, Convert.ToInt32(drawSize.Height));
                    g.DrawString(strTxt, txtfont, Brushes.Black, rec1, drawFormat);
                }

                strTxt = "原价总金额： " + possale.master.org_amt;
                drawSize = new SizeF(g.MeasureString(strTxt, txtfont));
                y += Utils.ToIntEx(drawSize.Height);
                rec1 = new Rectangle(x, y, Convert.ToInt32(drawSize.Width) + 10, Convert.ToInt32(drawSize.Height));
                g.DrawString(strTxt, txtfont, Brushes.Black, rec1, drawFormat);

                // The discount shown is the original total minus the real total. For example,
                // org_amt 320 and real_amt 300 show 20.
                strTxt = "优惠总金额： " + (possale.master.org_amt - possale.master.real_amt);
                drawSize = new SizeF(g.MeasureString(strTxt, txtfont));
                y += Utils.ToIntEx(drawSize.Height);
                rec1 = new Rectangle(x, y, Convert.ToInt32(drawSize.Width) + 10, Convert.ToInt32(drawSize.Height));
                g.DrawString(strTxt, txtfont, Brushes.Black, rec1, drawFormat);

                // Receivable total: real_amt plus the minimum shortfall, cover, service and
                // overtime. With the figures above that is 300 + 60 + 20 + 20 + 0 = 400.
                accountAmt = Utils.ToDecimal((possale.master.real_amt + mincons_amt + cover_amt + service_amt + overmoney_amt));

                // When the IsMoneyRudPriceAmt setting is "3", the total is first adjusted by
                // BizPrice.GetPosdecimal. The TryMath pass after it applies in every case.
                if (BizSystem.GetValue("IsMoneyRudPriceAmt", false) == "3")
                {
                    decimal temp = BizPrice.GetPosdecimal(accountAmt);
                    accountAmt = temp;
                }
                accountAmt = Utils.ToDecimal(Utils.TryMath(accountAmt)); 

                strTxt = "应收总金额： " + accountAmt;
                drawSize = new SizeF(g.MeasureString(strTxt, txtfont));
                y += Utils.ToIntEx(drawSize.Height);
                rec1 = new Rectangle(x, y, Convert.ToInt32(drawSize.Width) + 10, Convert.ToInt32(drawSize.Height));
                g.DrawString(strTxt, txtfont, Brushes.Black, rec1, drawFormat);

                strTxt = "--------------------------------------------------------------------------------------";
                drawSize = new SizeF(g.MeasureString(strTxt, txtfont));
                y += Utils.ToIntEx(drawSize.Height);
                rec1 = new Rectangle(0, y, Convert.ToInt32(drawSize.Width) + 10, Convert.ToInt32(drawSize.Height));
                g.DrawString(strTxt, txtfont, Brushes.Black, rec1, drawFormat);

                // The inner panel grows to fit everything drawn plus a 50-pixel margin, so the
                // AutoScroll outer panel can scroll to the last row.
                panPrints.Height = y + 50;
                txtfont.Dispose();
                drawFormat.Dispose();
            }
            catch (Exception)
            {

            }

        }

        #endregion

        #region 预打账单
        /// <summary>
        /// 预打账单打印事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPrintCook_Click(object sender, EventArgs e)
        {
            // Collects the printer's error text from PrintData for the failure message.
            string ErrorInfo = string.Empty;
            // The configuration checks run in order, and the first one that fails shows its
            // message and stops: a printer must be configured, a pre-bill template named, and an
            // IP address or a driver printer name set for those two modes.
            if (MILELOR.Food.Model.PosConfig.PosInstance.PrintSetup.PrintType == PrintMode.Cancel)
            {
                MILELOR.Food.ControlEx.MessageBoxEx.Show("未配置打印机信息！");
                return;
            }

            if (string.IsNullOrEmpty(MILELOR.Food.Model.PosConfig.PosInstance.PrintSetup.PreplayTheBillName))
            {
                MILELOR.Food.ControlEx.MessageBoxEx.Show("未配置预打账单打印模板！");
                return;
            }

            if (MILELOR.Food.Model.PosConfig.PosInstance.PrintSetup.PrintType == PrintMode.IPPrint)
            {
                if (string.IsNullOrEmpty(MILELOR.Food.Model.PosConfig.PosInstance.PrintSetup.PrintIP))
                {
                    MILELOR.Food.ControlEx.MessageBoxEx.Show("未配置网口打印机信息！");
                    return;
                }
            }
            else if (MILELOR.Food.Model.PosConfig.PosInstance.PrintSetup.PrintType == PrintMode.PrintZhang)
            {
                if (string.IsNullOrEmpty(MILELOR.Food.Model.PosConfig.PosInstance.PrintSetup.PrinterName))
                {
                    MILELOR.Food.ControlEx.MessageBoxEx.Show("未配置驱动打印机信息！");
                    return;
                }
            }

            // Nothing is printed unless IsNormalPrint is enabled; that case only shows a message.
            if (MILELOR.Food.Model.PosConfig.PosInstance.PrintSetup.IsNormalPrint == true)
            {
                // A new saleDesk carries the surcharges computed by the last paint, plus the open
                // time and guest count, so the template can print them.
                possale.saleDesk = new pos_saledesk();
                possale.saleDesk.service_amt = service_amt;
                possale.saleDesk.cover_amt = cover_amt;
                possale.saleDesk.mincons_amt = mincons_amt;
                possale.saleDesk.overmoney_amt = overmoney_amt;
                possale.saleDesk.desk_date = possale.deskStatus.open_time;
                possale.saleDesk.man_nums = possale.deskStatus.man_nums;
                // The dish total is saved before master.real_amt is overwritten with the
                // receivable total, so it can be put back when the sale is not reloaded.
                var orgRealAmt = possale.master.real_amt;
                possale.master.real_amt = accountAmt;

                string printType = MILELOR.Food.Model.PosConfig.PosInstance.PrintSetup.PrintType.ToString();
                

                // Both IP modes print on a background thread, so the form does not wait for the
                // printer. Background threads do not keep the process alive on exit.
                if (printType.Equals(PrintMode.IPPrint.ToString()) || printType.Equals(PrintMode.IPInternationalPrint.ToString()))
                {
                    // The thread receives the current possale object, which still carries
                    // accountAmt in real_amt.
                    System.Threading.Thread thread = new System.Threading.Thread(new System.Threading.ParameterizedThreadStart(new MILELOR.Food.POS.BLL.BizPrint().RunIpPrePrint));
                    thread.IsBackground = true;
                    thread.Start(possale);

                    MILELOR.Food.POS.BLL.BizSale tmpBizSale = new MILELOR.Food.POS.BLL.BizSale();
                    // Reloading from the database restores real_amt to the stored dish total. If
                    // the reload fails, real_amt is set back to the dish total once the print
                    // thread has finished with it.
                    var tmpResult = tmpBizSale.GetSale(MILELOR.Food.Model.SysParam.softId, possale.master.sheet_no);
                    if (tmpResult != null && tmpResult.bResult && tmpResult.Result != null)
                    {
                        // Assigning the reloaded sale to the field leaves the object passed to the
                        // print thread unchanged while it prints.
                        possale = tmpResult.Result;
                    }
                    else
                    {
                        thread.Join();
                        possale.master.real_amt = orgRealAmt;
                    }
                }
                else
                {
                        // Driver printers print synchronously. The sale is reloaded only on
                        // success, and real_amt is set back to the dish total whenever it
                        // is not reloaded.
                        if (bizPrint.PrintData(possale, null, null, ref ErrorInfo, PrintType.PreplayTheBill))
                        {
                            // Success is reported before the reload, so the message shows even if
                            // the reload then fails.
                            MILELOR.Food.ControlEx.MessageBoxEx.Show("打印成功！");
                            MILELOR.Food.POS.BLL.BizSale tmpBizSale = new MILELOR.Food.POS.BLL.BizSale();
                            var tmpResult = tmpBizSale.GetSale(MILELOR.Food.Model.SysParam.softId, possale.master.sheet_no);
                            if (tmpResult != null && tmpResult.bResult && tmpResult.Result != null)
                            {
                                possale = tmpResult.Result;
                            }
                            else
                            {
                                possale.master.real_amt = orgRealAmt;
                            }
                        }
                        else
                        {
                            // On failure, the dish total is restored before the error text is
                            // shown, leaving the sale as it was before the click.
                            possale.master.real_amt = orgRealAmt;
                            MILELOR.Food.ControlEx.MessageBoxEx.Show("打印失败，原因：" + ErrorInfo);
                        }
                }


            }
            else
            {
                MILELOR.Food.ControlEx.MessageBoxEx.Show("未开启打印！");
            }
        }

        #endregion
    }
}
