/*
 * Keeps the list of ordered food rows for a point-of-sale sheet and shows it page by page. saleLst
 * holds the UserItemFood row objects, newest first; a fixed pool of hidden row controls, built on
 * Load, is refilled from it for whichever page is shown. Rows come in through AddSaleItem:
 * directly, through AddSaleDetailItem for combo children, or through SetSaleDetails when a saved
 * or temporary sheet is loaded. The RefreshSaleLst family then clears the pool, recomputes the
 * page count through EventResultPageSize and copies one page into the pool via GetSort and
 * CopyControlValue. NewStatisTotal totals quantity and amount for EventResultStaticTotal and the
 * customer display, and GetSaleDetail turns saleLst back into pos_detail and taste records. Rows
 * of one combo share a PrimaryId with one isPrimary row; Order, Sort and ChildSort tie rows to
 * display position and sheet position.
 */
using MILELOR.Food.ControlEx;
using MILELOR.Food.Model;
using MILELOR.Food.POS.BLL;
using MILELOR.Food.POS.Device;
using MILELOR.Food.POS.Pay;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MILELOR.Food.Model.Static;
using MILELOR.Food.POS.Base;
using MILELOR.Food.Model.HCModel;
using MILELOR.Food.Model.ShopMall;
using System.Drawing.Drawing2D;

namespace MILELOR.Food.POS
{
    /// <summary>
    /// 菜品点菜操作
    /// </summary>
    public class UCtrlShoppingCart : UserControl
    {
        /// <summary>
        /// Raised at the end of NewStatisTotal with the counted quantity first and the paid total
        /// second; the total has already been clamped, so it is never negative.
        /// </summary>
        public event Action<decimal, decimal> EventResultStaticTotal;

        /// <summary>
        /// Raised by LoadingSaleDetail with the sheet just read and the vip objects passed in,
        /// before the old rows are cleared and the new ones built.
        /// </summary>
        public event Action<PosSaleParam, vip_infoParam, ZDVipInfo> EventResultSaleInfos;

        /// <summary>
        /// Raised by doResultPageSize with the page index it was given and the freshly computed
        /// page count; an index of 0 comes from callers that let orderBySort pick the last page.
        /// </summary>
        public event Action<int, int> EventResultPageSize;

        /// <summary>
        /// Wired to the Click of every pooled row in InitSaleLst and also fired directly by
        /// SelectItem with null event args; the sender is the pool row control, not the matching
        /// saleLst row.
        /// </summary>
        public event Action<object, EventArgs> ItemClick;

        /// <summary>
        /// 当前操作行数
        /// </summary>
        int iRow = 1;

        /// <summary>
        /// Page count of saleLst at iRow rows per page, recomputed by doResultPageSize and never
        /// below 1; orderBySort caps a requested page at this value.
        /// </summary>
        int iPage = 1;

        /// <summary>
        /// 行高
        /// </summary>
        int iRowHeight = 80;

        /// <summary>
        /// Supplies the combo child lists read by isStopSale and isItemcs.
        /// </summary>
        BizItemDetail bizDetail = new BizItemDetail();

        /// <summary>
        /// Used to read saved and temporary sheets, desk room types and the kitchen status checked
        /// by GetIsSaveList.
        /// </summary>
        BizSale bizSale = new BizSale();

        /// <summary>
        /// Used by SetSaleDetails to reread every combo child by its child_id when a sheet is
        /// loaded.
        /// </summary>
        BizItem bizItem = new BizItem();

        /// <summary>
        /// Only released in Dispose; InitializeComponent adds nothing to it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region --属性可见性--

        /// <summary>
        /// 是否显示店长
        /// </summary>
        public bool ShowDcy { get; set; } = false;

        /// <summary>
        /// 是否显示营业员
        /// </summary>
        public bool ShowYYY { get; set; } = false;

        #endregion

        #region --自定义参数--
        /// <summary>
        /// 当前会员类型
        /// </summary>
        string vipType = SysParam.vip_type;

        /// <summary>
        /// 点菜菜品清单
        /// </summary>
        public List<UserItemFood> saleLst = new List<UserItemFood>();

        /// <summary>
        /// Rebuilt from zero by every NewStatisTotal call and left holding the last total, so
        /// callers can read it after StatisTotal without handling the event.
        /// </summary>
        public decimal dPaidTotal =0m;  //实付金额

        //判断是否为多菜品多人点菜
        bool IsCheckMore = false;

        //营业员/店长
        List<sys_operParam> OperList = null;

        #endregion


        /// <summary>
        /// IsCheckMore is kept so InitSaleLst can copy it to each pooled row's isMoreCheck. The
        /// style flags turn on double buffering and user painting, so the many show and hide
        /// toggles during paging do not flicker, and ResizeRedraw repaints on every resize.
        /// </summary>
        public UCtrlShoppingCart(bool IsCheckMore = false)
        {
            // InitializeComponent hooks Load, which is where the row pool and the salesman list
            // are built; until the control is loaded it has no rows and iRow stays at 1.
            InitializeComponent();
            this.IsCheckMore = IsCheckMore;
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);  // 双缓冲
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);   // 双缓冲
            this.SetStyle(ControlStyles.ResizeRedraw, true);    // 调整大小时重绘
            this.SetStyle(ControlStyles.Selectable, true);      //能否选定
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);   //一种透明背景颜色
            this.SetStyle(ControlStyles.UserPaint, true);
            // Applies the SetStyle flags above to the existing window right away.
            this.UpdateStyles();
        }

        #region --初始化点菜列表--
        /// <summary>
        /// 初始化点菜列表
        /// </summary>
        private void InitSaleLst()
        {
            // Builds the display pool: as many blank, hidden row controls as fit in the current
            // height. GetSort reuses these rows for every page instead of creating a control per
            // item, so the pool size iRow is also the page size that all paging arithmetic divides
            // by.
            try
            {
                // With neither the salesman nor the manager line shown a row needs less height, so
                // 50 pixels are used instead of 80 and more rows fit.
                if (!LocalConfig.IsShowYYY && !LocalConfig.IsShowDCY)
                {
                    iRowHeight = 50;
                }  

                // Integer division of the height by the row height: at the designer height of 875
                // this gives 10 rows at 80 pixels or 17 rows at 50. A control shorter than one row
                // yields 0 rows.
                iRow = (this.Height / iRowHeight).ToIntEx();
                for (int i = 0; i < iRow; i++)
                {
                    // Placeholders carry item_id -1 and an empty name; SelectItem ignores rows
                    // with item_id -1, and ClearSalePanel resets hidden rows to the same
                    // placeholder.
                    UserItemFood userFood = new UserItemFood(UserItemFood.Style.other, new bi_itemParam { item_id = -1, item_name = string.Empty });
                    userFood.BackColor = userFood.ButtonLostColor = System.Drawing.Color.FromArgb(245, 245, 245);
                    userFood.ButtonGotColor = System.Drawing.Color.FromArgb(252, 225, 210);
                    userFood.Width = this.Width;
                    userFood.item_qty = 0;
                    userFood.Height = iRowHeight;
                    userFood.Dock = DockStyle.Top;
                    // Stays hidden until GetSort copies a saleLst row into it.
                    userFood.Visible = false;
                    userFood.isMoreCheck = IsCheckMore;
                    userFood.BorderType = DockStyle.Bottom;
                    // ItemClick.Invoke binds the delegate as it is at this moment, so handlers
                    // must be attached to ItemClick before Load; later subscriptions do not reach
                    // these rows. A null ItemClick throws here, which ends the loop in the catch
                    // below.
                    userFood.Click += ItemClick.Invoke;
                    this.Controls.Add(userFood);
                }
            }
            catch (Exception ex)
            {
                // Only logs; rows added before the failure stay in the pool.
                Log.WriteLog(GetType(), ex);
            }
        }
        #endregion

        #region --窗体的事件--
        /// <summary>
        /// Load sizes the pool from the final height, then loads the salesmen of this software id
        /// and branch, which SetSaleDetails uses to turn stored operator ids into names.
        /// </summary>
        private void UCtrlShoppingCart_Load(object sender, EventArgs e)
        {
            InitSaleLst();

            var sys = new BizSysOper();
            var own = new sys_operParam
            {
                softid = SysParam.softId,
                branch_no = SysParam.BranchNo
            };

            // Until this runs OperList is null; SetSaleDetails tests it with ?. and then leaves
            // the order and sale man names unset.
            OperList = sys.GetSaleManLst(own);
        }
        #endregion

        #region --增加销售明细--
        /// <summary>
        /// 增加销售明细
        /// </summary>
        /// <param name="param">菜品信息</param>
        /// <param name="diff">商品加价</param>
        /// <returns></returns>
        public bool AddSaleItem(PosSaleItemParam param, bool itemcsfirst = false, decimal diff = 0)
        {
            // Builds one row from param, prices it and inserts it at index 0 of saleLst, so the
            // list runs newest first. Returns false when the price is below cost and the
            // lessinPrice setting refuses it, when the scale dialog is cancelled, or when an
            // exception is caught (after showing and logging it). diff is a surcharge added to a
            // combo primary's price; itemcsfirst copies sale_prc_bak into sale_prc_bak1 for rows
            // that show original child prices.
            try
            {
                // ShowcsPri is read once and stored on both the item and the row, so the display
                // and GetSaleDetail see the same setting for this row.
                var showShowSalePriBak = LocalConfig.ShowcsPri;
                UserItemFood paenEx = null;

                var item = param.item;
                item.showShowSalePriBak = showShowSalePriBak;
                // When this setting is "1", rows with item_flag "01" get twice their amount
                // further down.
                var eleIsDouPrice = BizSystem.GetValue("eleIsDouPrice", false);
                string scaleName = PosConfig.PosInstance.SelScaleShow.scalgeName;
                // An empty scale name is replaced by a marker string; the scale dialog below only
                // opens when the name differs from that marker.
                if (string.IsNullOrEmpty(scaleName))
                {
                    scaleName = "无电子秤_none";
                }
                SalePriceRet salePrcRet = new SalePriceRet();
                decimal realAmt = 0;
                // Selects how amounts are cut to POS precision near the end: "1" rounds the unit
                // price, "2" rounds the line amount, any other value leaves them as computed.
                string pisRound = BizSystem.GetValue("IsMoneyRudPriceAmt", false);
                string proundType = BizSystem.GetValue("moneyround", false);

                paenEx = new UserItemFood(UserItemFood.Style.other, item);
                paenEx.ShowItemCsPri = showShowSalePriBak;
                paenEx.power_id = param.power_id;
                paenEx.discount = param.discount;
                paenEx.Sheet_discount = param.Sheet_discount;
                paenEx.PrimaryId = param.sPrimaryId;
                paenEx.sell_way = item.sell_way;
                paenEx.ret_totalqty = param.retQty;
                paenEx.RetMemo = param.retMemo;
                paenEx.post_flag = String.IsNullOrEmpty(param.post_flag) ? "0" : param.post_flag;
                paenEx.post_time = param.post_time;
                paenEx.give_qty = param.giveQty;
                paenEx.GiveMemo = param.giveMemo;
                paenEx.IsShowdcy = ShowDcy;
                paenEx.DCY = param.order_manname;
                paenEx.IsShowyyy = ShowYYY;
                paenEx.YYY = param.sale_manname;

                paenEx.sign_time = param.sign_time;
                paenEx.give_flag = param.give_flag;
                paenEx.item_size = param.item_size;
                // A zero quantity in param means the item's own quantity is used.
                var real_item_qty = param.item_qty != 0 ? param.item_qty : item.item_qty;

                // Checked in this order: a retail (return) line always becomes negative with
                // sell_way "B", even when it is also a gift; otherwise a gift becomes "C", a sale
                // "A", and any other sell type keeps the item's sell_way. Example: a quantity of 3
                // or -3 both end as -3 on a return.
                if (param.sellType == SellWay.retail)
                {
                    real_item_qty = -Math.Abs(real_item_qty);
                    paenEx.sell_way = "B";
                }
                else if (param.give_flag == 1)
                {
                    paenEx.sell_way = "C";
                }
                else if (param.sellType == SellWay.sale) paenEx.sell_way = "A";

                paenEx.item_qty = real_item_qty;
                paenEx.sjitem_qty = param.sjitem_qty;
                paenEx.isNew = param.isNew;

                // A positive sheetSort comes from a saved sheet and is kept as Sort, with Order
                // taken from GetMaxFlow. -2 marks a combo child loaded as new: its ChildSort packs
                // the flow and the child index, e.g. flow 5 and child 3 give 500003. Any other
                // value (0 or -1) gives Sort equal to Order. Through GetMaxFlow every row of one
                // PrimaryId receives the Order of the first row added for it.
                if (param.sheetSort > 0)
                {
                    paenEx.Order = GetMaxFlow(param.sPrimaryId) + 1;
                    paenEx.Sort = param.sheetSort;
                    paenEx.ChildSort = param.sheetChildSort;
                }
                else if (param.sheetSort == -2)
                {
                    paenEx.Sort = paenEx.Order = GetMaxFlow(param.sPrimaryId) + 1;
                    paenEx.ChildSort = (GetMaxFlow(param.sPrimaryId) + 1) * 100000 + param.sheetChildSort;
                }
                else
                {
                    paenEx.Sort = paenEx.Order = GetMaxFlow(param.sPrimaryId) + 1;
                }
                paenEx.sale_man = param.sale_man;
                paenEx.OrgSort = param.orgSort;
                paenEx.RetMemo = param.retMemo;
                paenEx.DisMemo = param.disMemo;
                paenEx.GiveMemo = param.giveMemo;
                paenEx.SaleMemo = param.saleMemo;
                paenEx.tmpitem_flag = param.tmpItemFlag;
                paenEx.tmpitem_name = param.tmpItemName;

                paenEx.ret_totalqty = paenEx.ret_totalqty;
                paenEx.SpecType = param.spec_type;

                var is_tmpfood = item.is_tmpfood == "1"; //临时菜

                // The pricing block runs for a combo primary of either kind and for plain rows;
                // combo children skip it and get their price in the amount branch further down.
                if ((item.isPrimary && item.itemcs_flag == "1") || (item.isPrimary && item.many_flag == "1")
                    || (item.itemcs_flag != "1" && item.many_flag != "1"))
                {
                    // A price lookup only happens for new lines that are not gifts and whose item
                    // is not "B"; saved, given or "B" lines reuse the prices passed in (else
                    // branch).
                    if (SellWay.give != param.sellType && item.sell_way != "B" && param.isNew)
                    {
                        // For SaleTmpFind lines the lookup starts from orgPrc; a combo primary
                        // then gets diff added on top.
                        if (param.SaleTmpFind)
                        {
                            salePrcRet = BizPrice.GetSalePrice(item, param.orgPrc, param.item_size,
                                param.unitType, param.vipType, item.is_integral, param.dr_type);
                            if (item.isPrimary && item.itemcs_flag == "1")
                            {
                                salePrcRet.Price = salePrcRet.Price.Value + diff;
                            }
                        }
                        else
                        {
                            // Temporary foods skip the lookup entirely; their price comes from
                            // param.salePrc just below.
                            if (!is_tmpfood)
                            {
                                // In bar mode a sheet discount means salePrc is already final and
                                // is used unchanged; a line discount means the discounted salePrc
                                // is fed to the lookup; with no discount the lookup starts from
                                // orgPrc. Outside bar mode the lookup always starts from salePrc.
                                if (PosConfig.PosInstance.itemSetup.isBar)
                                {
                                    if (param.Sheet_discount > 0)
                                        salePrcRet.Price = param.salePrc;
                                    else if (param.discount > 0)
                                        salePrcRet = BizPrice.GetSalePrice(item, param.salePrc,
                                            param.item_size, param.unitType, param.vipType, item.is_integral,
                                            param.dr_type);
                                    else
                                        salePrcRet = BizPrice.GetSalePrice(item, param.orgPrc, param.item_size,
                                            param.unitType, param.vipType, item.is_integral, param.dr_type);
                                }
                                else
                                {
                                    salePrcRet = BizPrice.GetSalePrice(item, param.salePrc, param.item_size,
                                        param.unitType, param.vipType, item.is_integral, param.dr_type);
                                }
                                // diff is added after the lookup, so GetSalePrice never sees the
                                // surcharge.
                                if (item.isPrimary && item.itemcs_flag == "1")
                                {
                                    salePrcRet.Price = salePrcRet.Price.Value + diff;
                                }
                            }
                        }

                        if (!is_tmpfood)
                        {
                            // Example: a looked-up price of 12.50 on a return quantity of -2 gives
                            // -25.00.
                            realAmt = salePrcRet.Price.Value * real_item_qty;
                        }
                        else
                        {
                            // The temporary food's passed price also replaces salePrcRet.Price, so
                            // the cost check and sale_prc below use it.
                            realAmt = param.salePrc * real_item_qty;
                            salePrcRet.Price = param.salePrc;
                        }

                        // A gift keeps its price for the cost check but contributes no amount.
                        if (param.give_flag == 1)
                        {
                            realAmt = 0;
                        }

                        // Cost price depends on unit type: "A" uses the small-unit cost, "B" the
                        // big-unit cost, each looked up per branch. Other unit types leave the
                        // cost at 0, so only a negative price can trigger the check.
                        decimal dInPrc = 0;
                        if (item.unit_type == "A")
                        {
                            dInPrc = BizPrice.GetInPriceOfBranch("A", item.item_id, item.in_prc.Value);
                        }
                        else if (item.unit_type == "B")
                        {
                            dInPrc = BizPrice.GetInPriceOfBranch("B", item.item_id, item.big_inprc.Value);
                        }
                        string lessinPrice = String.Empty;
                        // lessinPrice empty or "0" refuses the line, "1" lets it through silently,
                        // "2" asks and refuses on Cancel; any other value also lets it through. A
                        // refused line returns false before anything is added to saleLst.
                        if (salePrcRet.Price.Value < dInPrc)
                        {
                            lessinPrice = BizSystem.GetValue("lessinPrice", false);
                            if (String.IsNullOrEmpty(lessinPrice) || lessinPrice == "0")
                            {
                                MessageBoxEx.Show("销售价不能低于进价");
                                return false;
                            }
                            else if (lessinPrice == "1")
                            {
                                //讯息提示，可继续执行
                            }
                            else if (lessinPrice == "2")
                            {
                                //用户提示操作，选择继续或不继续，按不继续，退出
                                DialogResult dr = MessageBoxEx.ShowQuestion("低于进价销售,是否继续?");
                                if (dr == DialogResult.Cancel)
                                {
                                    return false;
                                }
                            }
                        }

                        // disorg_prc keeps the looked-up price before the gift, rounding and
                        // spec-type overrides further down.
                        paenEx.disorg_prc = salePrcRet.Price.Value;
                    }
                    else
                    {
                        // Lines without a lookup: a gift shows its original price as disorg_prc,
                        // any other line the passed sale price.
                        if (param.give_flag == 1)
                        {
                            paenEx.disorg_prc = param.orgPrc;
                        }
                        else
                        {
                            paenEx.disorg_prc = param.salePrc;
                            // First entry of a new combo primary: the pre-surcharge price and the
                            // catalogue price are backed up, then diff is added to param's prices
                            // and amount. param itself is changed, so a caller reusing it sees the
                            // raised values. Example: salePrc 30 with diff 5 becomes 35, while
                            // sale_prc_bak2 keeps 30.
                            if ((item.isPrimary && item.itemcs_flag == "1"))
                            {
                                if (paenEx.isNew)
                                {
                                    paenEx.sale_prc_bak2 = param.salePrc;
                                    paenEx.sale_prc_bak1 = param.item.sale_prc.Value;
                                    paenEx.sale_prc_bak = param.item.sale_prc.Value;
                                    param.orgPrc += diff;
                                    paenEx.disorg_prc += diff;
                                    param.salePrc += diff;
                                    param.real_amt += diff;
                                }
                            }
                        }

                        // From here the possibly raised salePrc drives both price and amount, e.g.
                        // 35 × 2 = 70.
                        salePrcRet.Price = param.salePrc;
                        salePrcRet.Is_integral = item.is_integral;
                        realAmt = param.salePrc * real_item_qty;
                    }

                    // Gifts end with a zero unit price even though disorg_prc may keep the
                    // original.
                    paenEx.sale_prc = salePrcRet.Price.Value;
                    if (param.give_flag == 1)
                    {
                        paenEx.sale_prc = 0;
                    }
                    paenEx.SpecSheet = salePrcRet.SaleSheet_no;
                    paenEx.is_integral = salePrcRet.Is_integral;

                    // With no positive original price passed, org_prc falls back to the catalogue:
                    // unit "A" uses sale_prc; otherwise big_saleprc when positive, else sale_prc
                    // times unit_factor, e.g. 2.50 × 12 = 30.00.
                    if (param.orgPrc.ToDecimal() <= 0)
                    {
                        if (item.unit_type == "A")
                        {
                            paenEx.org_prc = item.sale_prc.ToDecimal();
                        }
                        else
                        {
                            if (item.big_saleprc.ToDecimal() > 0)
                            {
                                paenEx.org_prc = item.big_saleprc.ToDecimal();
                            }
                            else
                            {
                                paenEx.org_prc = item.sale_prc.ToDecimal() * item.unit_factor.ToDecimal();
                            }
                        }
                    }
                    else
                    {
                        paenEx.org_prc = param.orgPrc.ToDecimal();
                    }

                }

                // Weighed items (item_flag "04") added by a click open the scale dialog when a
                // scale is configured; its amount and weight replace the computed ones. Cancelling
                // returns false and nothing is added. Lines added in code (isClick false) never
                // open it.
                if (param.isClick && item.item_flag == "04" && scaleName != "无电子秤_none")
                {
                    FrmScaleItem frm = new FrmScaleItem(item, salePrcRet.Price.Value);
                    DialogResult dr = frm.ShowDialog();
                    if (dr == DialogResult.OK)
                    {
                        paenEx.sale_amt = frm.deAmt;
                        paenEx.item_qty = frm.deckg;
                    }
                    else
                    {
                        return false;
                    }
                }
                else if (item.item_flag == "01" && eleIsDouPrice == "1")
                {
                    // The doubled amount uses item.item_qty rather than the resolved quantity,
                    // e.g. price 8 with an item quantity of 1 gives 16.
                    paenEx.sale_amt = salePrcRet.Price.Value * item.item_qty * 2;
                }
                else
                {
                    // Primary and plain rows take the amount computed above. Combo children with
                    // add_pri "1" carry their surcharge as price and as amount, not multiplied by
                    // quantity; their org_prc is the passed original when discounted, else the
                    // surcharge. Other children have no amount of their own.
                    if ((item.itemcs_flag == "1" && item.isPrimary) ||
                        (item.itemcs_flag != "1" && item.many_flag != "1") ||
                        (item.isPrimary && item.many_flag == "1"))
                        paenEx.sale_amt = realAmt;
                    else if (item.add_pri == "1")
                    {
                        paenEx.disorg_prc = paenEx.sale_prc = param.salePrc;
                        paenEx.sale_amt = param.salePrc;
                        if (param.discount > 0)
                        {
                            paenEx.org_prc = param.orgPrc;
                        }
                        else
                        {
                            paenEx.org_prc = param.salePrc;
                        }
                    }
                    else
                    {
                        paenEx.sale_amt = 0;

                        paenEx.org_prc = param.orgPrc;
                    }

                    // For rows showing original child prices, the backup fields keep the price to
                    // display: the passed original for SaleTmpFind lines, otherwise the item's own
                    // backup or, when that is null, its sale_prc.
                    if (item.showShowSalePriBak)
                    {
                        if (param.SaleTmpFind)
                        {
                            paenEx.sale_prc_bak = param.orgitemcssalePrc;
                            paenEx.sale_prc_bak1 = param.orgitemcssalePrc;
                            paenEx.diffPri = param.diffPrc;
                        }
                        else
                        {
                            if (item.sale_prc_bak == null)
                            {
                                paenEx.sale_prc_bak = item.sale_prc.ToDecimal();
                            }
                            else
                                paenEx.sale_prc_bak = item.sale_prc_bak.ToDecimal();
                            if (itemcsfirst)
                            {
                                paenEx.sale_prc_bak1 = paenEx.sale_prc_bak;
                            }
                        }
                    }

                    // A saved primary or plain row keeps the amount stored on the sheet, replacing
                    // everything computed above. New rows and children go through rounding unless
                    // SpecType is "10".
                    if (!paenEx.isNew && ((item.itemcs_flag == "1" && item.isPrimary) ||
                        (item.itemcs_flag != "1" && item.many_flag != "1") ||
                        (item.isPrimary && item.many_flag == "1")))
                    {
                        paenEx.sale_amt = param.real_amt.ToDecimal();
                    }
                    else
                    if (paenEx.SpecType != "10")//临时菜
                    {
                        decimal filamt = 0;
                        // Mode 1 example, if GetPosdecimal turned 12.35 into 12.3: with quantity
                        // 4, ml_amt = 0.05 × 4 = 0.20 and sale_amt = 12.3 × 4 = 49.20.
                        if (pisRound == "1") // 普通明细取金额时取四舍五入，一单只取一次金额准
                        {
                            filamt = BizPrice.GetPosdecimal(paenEx.sale_prc);
                            paenEx.ml_amt = (paenEx.sale_prc - filamt) * paenEx.item_qty;
                            paenEx.sale_amt = filamt * paenEx.item_qty;
                        }
                        else if (pisRound == "2") // 普通明细取金额时下取整，按单价乘以数量后取正数，一单只取一次金额准
                        {
                            // Mode 2 rounds the whole amount and keeps the cut in ml_amt, e.g. if
                            // GetPosdecimal turned 49.40 into 49, ml_amt is 0.40.
                            filamt = BizPrice.GetPosdecimal(paenEx.sale_amt);
                            paenEx.ml_amt = paenEx.sale_amt - filamt;
                            paenEx.sale_amt = filamt;
                        }
                    }
                }

                // These fields are set after pricing for every row, saved and child rows included;
                // isNew is assigned again here.
                paenEx.unit_type = param.unitType;
                // An empty sale_status is written back to the item as "1", so the row and the item
                // agree; GetSaleDetail later stores status "1" as "2".
                if (string.IsNullOrWhiteSpace(item.sale_status)) item.sale_status = "1";
                paenEx.saleStatus = item.sale_status;
                paenEx.isNew = param.isNew;
                paenEx.tasteInfos = param.tastes;
                paenEx.Item_Type = param.Item_Type;

                // Rows of spec type "40" carry no money at all; the item's Integral is kept as
                // ChangeIntegral, which GetSaleDetail sends as a negative vip_integral.
                if (param.spec_type == "40") //加价购商品
                {
                    paenEx.sale_amt = 0;
                    paenEx.banque_amt = 0;
                    paenEx.org_banqueamt = 0;
                    paenEx.org_prc = paenEx.sale_prc = paenEx.disorg_prc = 0;
                    paenEx.ChangeIntegral = param.item.Integral;
                }

                // Spec type "10" items flagged currentprc_flag "1" take the passed prices and
                // amount verbatim, replacing the computed ones, rounding included.
                if (param.spec_type == "10" && param?.item.currentprc_flag == "1")
                {
                    paenEx.disorg_prc = paenEx.org_prc = param.orgPrc;
                    paenEx.sale_prc = param.salePrc;
                    paenEx.sale_amt = param.real_amt.Value;
                }
                // With ScanItemAdd "1", combo rows are always added as new rows, while a plain row
                // matching an existing new row by item, discount, SpecType and price is not
                // inserted; the matches go to a fresh FrmMainOpt's btnAdd_Click with "AddQty"
                // instead. Without the setting every row is inserted.
                if (BizSystem.GetValue("ScanItemAdd", false) == "1" && paenEx.itemInfo != null)
                {
                    if (paenEx.itemInfo.isPrimary && paenEx.itemInfo.itemcs_flag == "1")
                        saleLst.Insert(0, paenEx);
                    else if (paenEx.itemInfo.isPrimary && paenEx.itemInfo.many_flag == "1")
                        saleLst.Insert(0, paenEx);
                    else if (paenEx.itemInfo.itemcs_flag == "1" || paenEx.itemInfo.many_flag == "1")
                        saleLst.Insert(0, paenEx);
                    else
                    {
                        List<UserItemFood> tmp = saleLst.FindAll(x => x.isNew && x.itemInfo != null && x.itemInfo.item_id == paenEx.itemInfo.item_id && x.discount == paenEx.discount && x.SpecType == paenEx.SpecType && x.sale_prc == paenEx.sale_prc);
                        if (tmp != null && tmp.Count > 0)
                        {
                            FrmMainOpt frm = new FrmMainOpt();
                            frm.btnAdd_Click(tmp, "AddQty");
                        }
                        else
                            saleLst.Insert(0, paenEx);
                    }

                }
                else
                    saleLst.Insert(0, paenEx);
                // Bulk loaders pass isAdd false and refresh once at the end; interactive adds
                // refresh the panel at once.
                if (param.isAdd)
                    RefreshSaleLstForAdd();
            }
            catch (Exception ex)
            {
                // Catch path: shows and logs the error, then returns false.
                MessageBoxEx.Show("发生错误：" + ex.ToStringEx());
                Log.WriteLog(typeof(UCtrlShoppingCart), ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Follows the same steps as AddSaleItem, but without the diff and itemcsfirst parameters:
        /// no surcharge is added to a combo primary on either pricing path, no ShowcsPri setting is
        /// stored on the item or row, and the sale_prc_bak fields are never filled.
        /// </summary>
        public bool AddSaleItem_bak20240110(PosSaleItemParam param)
        {
            try
            {
                UserItemFood paenEx = null;

                var item = param.item;
                var eleIsDouPrice = BizSystem.GetValue("eleIsDouPrice", false);
                string scaleName = PosConfig.PosInstance.SelScaleShow.scalgeName;
                if (string.IsNullOrEmpty(scaleName))
                {
                    scaleName = "无电子秤_none";
                }
                SalePriceRet salePrcRet = new SalePriceRet();
                decimal realAmt = 0;
                string pisRound = BizSystem.GetValue("IsMoneyRudPriceAmt", false);
                string proundType = BizSystem.GetValue("moneyround", false);

                paenEx = new UserItemFood(UserItemFood.Style.other, item);
                paenEx.power_id = param.power_id;
                paenEx.discount = param.discount;
                paenEx.Sheet_discount = param.Sheet_discount;
                paenEx.PrimaryId = param.sPrimaryId;
                paenEx.sell_way = item.sell_way;
                paenEx.ret_totalqty = param.retQty;
                paenEx.RetMemo = param.retMemo;
                paenEx.post_flag = String.IsNullOrEmpty(param.post_flag) ? "0" : param.post_flag;
                paenEx.post_time = param.post_time;
                paenEx.give_qty = param.giveQty;
                paenEx.GiveMemo = param.giveMemo;
                paenEx.IsShowdcy = ShowDcy;
                paenEx.DCY = param.order_manname;

                paenEx.IsShowyyy = ShowYYY;
                paenEx.YYY = param.sale_manname;

                paenEx.sign_time = param.sign_time;
                paenEx.give_flag = param.give_flag;
                paenEx.item_size = param.item_size;
                // As in AddSaleItem, a zero quantity falls back to the item's own quantity, and a
                // return line is forced negative below.
                var real_item_qty = param.item_qty != 0 ? param.item_qty : item.item_qty;

                if (param.sellType == SellWay.retail)
                {
                    real_item_qty = -Math.Abs(real_item_qty);
                    paenEx.sell_way = "B";
                }
                else if (param.give_flag == 1)
                {
                    paenEx.sell_way = "C";
                }
                else if (param.sellType == SellWay.sale) paenEx.sell_way = "A";

                paenEx.item_qty = real_item_qty;
                paenEx.sjitem_qty = param.sjitem_qty;
                paenEx.isNew = param.isNew;

                // Same ordering rules as AddSaleItem, with GetMaxFlow giving all rows of one combo
                // the same Order.
                if (param.sheetSort > 0)
                {
                    paenEx.Order = GetMaxFlow(param.sPrimaryId) + 1;
                    paenEx.Sort = param.sheetSort;
                    paenEx.ChildSort = param.sheetChildSort;
                }
                else if (param.sheetSort == -2)
                {
                    paenEx.Sort = paenEx.Order = GetMaxFlow(param.sPrimaryId) + 1;
                    paenEx.ChildSort = (GetMaxFlow(param.sPrimaryId) + 1) * 100000 + param.sheetChildSort;
                }
                else
                {
                    paenEx.Sort = paenEx.Order = GetMaxFlow(param.sPrimaryId) + 1;
                }
                paenEx.sale_man = param.sale_man;
                paenEx.OrgSort = param.orgSort;
                paenEx.RetMemo = param.retMemo;
                paenEx.DisMemo = param.disMemo;
                paenEx.GiveMemo = param.giveMemo;
                paenEx.SaleMemo = param.saleMemo;
                paenEx.tmpitem_flag = param.tmpItemFlag;
                paenEx.tmpitem_name = param.tmpItemName;

                paenEx.ret_totalqty = paenEx.ret_totalqty;
                paenEx.SpecType = param.spec_type;

                var is_tmpfood = item.is_tmpfood == "1"; //临时菜

                if ((item.isPrimary && item.itemcs_flag == "1") || (item.isPrimary && item.many_flag == "1")
                    || (item.itemcs_flag != "1" && item.many_flag != "1"))
                {
                    // Lookup path; unlike AddSaleItem, neither branch adds a surcharge after
                    // GetSalePrice.
                    if (SellWay.give != param.sellType && item.sell_way != "B" && param.isNew)
                    {
                        if (param.SaleTmpFind)
                        {
                            salePrcRet = BizPrice.GetSalePrice(item, param.orgPrc, param.item_size,
                                param.unitType, param.vipType, item.is_integral, param.dr_type);
                        }
                        else
                        {
                            if (!is_tmpfood)
                            {
                                if (PosConfig.PosInstance.itemSetup.isBar)
                                {
                                    if (param.Sheet_discount > 0)
                                        salePrcRet.Price = param.salePrc;
                                    else if (param.discount > 0)
                                        salePrcRet = BizPrice.GetSalePrice(item, param.salePrc,
                                            param.item_size, param.unitType, param.vipType, item.is_integral,
                                            param.dr_type);
                                    else
                                        salePrcRet = BizPrice.GetSalePrice(item, param.orgPrc, param.item_size,
                                            param.unitType, param.vipType, item.is_integral, param.dr_type);
                                }
                                else
                                {
                                    salePrcRet = BizPrice.GetSalePrice(item, param.salePrc, param.item_size,
                                        param.unitType, param.vipType, item.is_integral, param.dr_type);
                                }
                            }
                        }

                        if (!is_tmpfood)
                        {
                            realAmt = salePrcRet.Price.Value * real_item_qty;
                        }
                        else
                        {
                            realAmt = param.salePrc * real_item_qty;
                            salePrcRet.Price = param.salePrc;
                        }

                        if (param.give_flag == 1)
                        {
                            realAmt = 0;
                        }

                        decimal dInPrc = 0;
                        if (item.unit_type == "A")
                        {
                            dInPrc = BizPrice.GetInPriceOfBranch("A", item.item_id, item.in_prc.Value);
                        }
                        else if (item.unit_type == "B")
                        {
                            dInPrc = BizPrice.GetInPriceOfBranch("B", item.item_id, item.big_inprc.Value);
                        }

                        string lessinPrice = String.Empty;
                        if (salePrcRet.Price.Value < dInPrc)
                        {
                            lessinPrice = BizSystem.GetValue("lessinPrice", false);
                            if (String.IsNullOrEmpty(lessinPrice) || lessinPrice == "0")
                            {
                                MessageBoxEx.Show("销售价不能低于进价");
                                return false;
                            }
                            else if (lessinPrice == "1")
                            {
                                //讯息提示，可继续执行
                            }
                            else if (lessinPrice == "2")
                            {
                                //用户提示操作，选择继续或不继续，按不继续，退出
                                DialogResult dr = MessageBoxEx.ShowQuestion("低于进价销售,是否继续?");
                                if (dr == DialogResult.Cancel)
                                {
                                    return false;
                                }
                            }
                        }

                        paenEx.disorg_prc = salePrcRet.Price.Value;
                    }
                    else
                    {
                        // Without a lookup the passed prices are used as given; there is no backup
                        // or surcharge step for combo primaries here.
                        if (param.give_flag == 1)
                        {
                            paenEx.disorg_prc = param.orgPrc;
                        }
                        else
                        {
                            paenEx.disorg_prc = param.salePrc;
                        }

                        salePrcRet.Price = param.salePrc;
                        salePrcRet.Is_integral = item.is_integral;
                        realAmt = param.salePrc * real_item_qty;
                    }

                    paenEx.sale_prc = salePrcRet.Price.Value;
                    if (param.give_flag == 1)
                    {
                        paenEx.sale_prc = 0;
                    }
                    paenEx.SpecSheet = salePrcRet.SaleSheet_no;
                    paenEx.is_integral = salePrcRet.Is_integral;

                    if (param.orgPrc.ToDecimal() <= 0)
                    {
                        if (item.unit_type == "A")
                        {
                            paenEx.org_prc = item.sale_prc.ToDecimal();
                        }
                        else
                        {
                            if (item.big_saleprc.ToDecimal() > 0)
                            {
                                paenEx.org_prc = item.big_saleprc.ToDecimal();
                            }
                            else
                            {
                                paenEx.org_prc = item.sale_prc.ToDecimal() * item.unit_factor.ToDecimal();
                            }
                        }
                    }
                    else
                    {
                        paenEx.org_prc = param.orgPrc.ToDecimal();
                    }

                }

                if (param.isClick && item.item_flag == "04" && scaleName != "无电子秤_none")
                {
                    FrmScaleItem frm = new FrmScaleItem(item, salePrcRet.Price.Value);
                    DialogResult dr = frm.ShowDialog();
                    if (dr == DialogResult.OK)
                    {
                        paenEx.sale_amt = frm.deAmt;
                        paenEx.item_qty = frm.deckg;
                    }
                    else
                    {
                        return false;
                    }
                }
                else if (item.item_flag == "01" && eleIsDouPrice == "1")
                {
                    paenEx.sale_amt = salePrcRet.Price.Value * item.item_qty * 2;
                }
                else
                {
                    if ((item.itemcs_flag == "1" && item.isPrimary) ||
                        (item.itemcs_flag != "1" && item.many_flag != "1") ||
                        (item.isPrimary && item.many_flag == "1"))
                        paenEx.sale_amt = realAmt;
                    else if (item.add_pri == "1")
                    {
                        paenEx.disorg_prc = paenEx.sale_prc = param.salePrc;
                        paenEx.sale_amt = param.salePrc;
                        if (param.discount > 0)
                        {
                            paenEx.org_prc = param.orgPrc;
                        }
                        else
                        {
                            paenEx.org_prc = param.salePrc;
                        }
                    }
                    else
                    {
                        paenEx.sale_amt = 0;

                        paenEx.org_prc = param.orgPrc;
                    }

                    // Saved primary and plain rows keep the stored amount; other rows are rounded
                    // per IsMoneyRudPriceAmt unless SpecType is "10".
                    if (!paenEx.isNew && ((item.itemcs_flag == "1" && item.isPrimary) ||
                        (item.itemcs_flag != "1" && item.many_flag != "1") ||
                        (item.isPrimary && item.many_flag == "1")))
                    {
                        paenEx.sale_amt = param.real_amt.ToDecimal();
                    }
                    else
                    if (paenEx.SpecType != "10")//临时菜
                    {
                        decimal filamt = 0;
                        if (pisRound == "1") // 普通明细取金额时取四舍五入，一单只取一次金额准
                        {
                            filamt = BizPrice.GetPosdecimal(paenEx.sale_prc);
                            paenEx.ml_amt = (paenEx.sale_prc - filamt) * paenEx.item_qty;
                            paenEx.sale_amt = filamt * paenEx.item_qty;
                        }
                        else if (pisRound == "2") // 普通明细取金额时下取整，按单价乘以数量后取正数，一单只取一次金额准
                        {
                            filamt = BizPrice.GetPosdecimal(paenEx.sale_amt);
                            paenEx.ml_amt = paenEx.sale_amt - filamt;
                            paenEx.sale_amt = filamt;
                        }
                    }
                }

                paenEx.unit_type = param.unitType;
                if (string.IsNullOrWhiteSpace(item.sale_status)) item.sale_status = "1";
                paenEx.saleStatus = item.sale_status;
                paenEx.isNew = param.isNew;
                paenEx.tasteInfos = param.tastes;
                paenEx.Item_Type = param.Item_Type;

                if (param.spec_type == "40") //加价购商品
                {
                    paenEx.sale_amt = 0;
                    paenEx.banque_amt = 0;
                    paenEx.org_banqueamt = 0;
                    paenEx.org_prc = paenEx.sale_prc = paenEx.disorg_prc = 0;
                    paenEx.ChangeIntegral = param.item.Integral;
                }

                if (param.spec_type == "10" && param?.item.currentprc_flag == "1")
                {
                    paenEx.disorg_prc = paenEx.org_prc = param.orgPrc;
                    paenEx.sale_prc = param.salePrc;
                    paenEx.sale_amt = param.real_amt.Value;
                }
                // Same ScanItemAdd merge rule as in AddSaleItem.
                if (BizSystem.GetValue("ScanItemAdd", false) == "1" && paenEx.itemInfo != null)
                {
                    if (paenEx.itemInfo.isPrimary && paenEx.itemInfo.itemcs_flag == "1")
                        saleLst.Insert(0, paenEx);
                    else if (paenEx.itemInfo.isPrimary && paenEx.itemInfo.many_flag == "1")
                        saleLst.Insert(0, paenEx);
                    else if (paenEx.itemInfo.itemcs_flag == "1" || paenEx.itemInfo.many_flag == "1")
                        saleLst.Insert(0, paenEx);
                    else
                    {
                        List<UserItemFood> tmp = saleLst.FindAll(x => x.isNew && x.itemInfo != null && x.itemInfo.item_id == paenEx.itemInfo.item_id && x.discount == paenEx.discount && x.SpecType == paenEx.SpecType && x.sale_prc == paenEx.sale_prc);
                        if (tmp != null && tmp.Count > 0)
                        {
                            FrmMainOpt frm = new FrmMainOpt();
                            frm.btnAdd_Click(tmp, "AddQty");
                        }
                        else
                            saleLst.Insert(0, paenEx);
                    }

                }
                else
                    saleLst.Insert(0, paenEx);
                if (param.isAdd)
                    RefreshSaleLstForAdd();
            }
            catch (Exception ex)
            {
                MessageBoxEx.Show("发生错误：" + ex.ToStringEx());
                Log.WriteLog(typeof(UCtrlShoppingCart), ex);
            }
            return true;
        }

        #endregion

        #region --增加销售子项--
        /// <summary>
        /// 增加销售子项
        /// </summary>
        /// <param name="itemFood">菜品</param>
        /// <param name="primaryId">主键</param>
        public void AddSaleDetailItem(UserItemFood itemFood, string primaryId)
        {
            // Adds every child of the item's combo as a new row, after the parent row itself has
            // been added. When the parent has no PrimaryId a new one is generated, stored on it
            // and used instead of the argument; when it has one and the argument is blank, the
            // parent's id is used. All children thus share the parent's PrimaryId, which
            // GetMaxFlow uses to give them the parent's Order.
            try
            {
                List<bi_itemParam> paramLst = new BizItemDetail().GetcsModels(new bi_itemcsParam()
                {
                    item_id = itemFood.itemInfo.item_id,
                    softid = SysParam.softId
                });
                if (string.IsNullOrWhiteSpace(itemFood.PrimaryId))
                {
                    // A Guid with its hyphens stripped: 32 hexadecimal characters, unique per
                    // combo entry.
                    primaryId = Guid.NewGuid().ToStringEx().Replace("-", ""); //取消下单流水总表唯一键
                    itemFood.PrimaryId = primaryId;
                }
                else if (string.IsNullOrWhiteSpace(primaryId))
                {
                    primaryId = itemFood.PrimaryId;
                }

                for (int i = 0; i < paramLst.Count; i++)
                {
                    // Each child is marked as a non-primary combo member pointing at the parent,
                    // so AddSaleItem skips its lookup pricing.
                    paramLst[i].main_id = itemFood.itemInfo.item_id;
                    paramLst[i].isPrimary = false;
                    paramLst[i].itemcs_flag = "1"; //子菜品重新赋值
                    paramLst[i].child_id = paramLst[i].item_id;
                    PosSaleItemParam p = new PosSaleItemParam();
                    p.item = paramLst[i];
                    // Children start from the parent's price and special sheet; sheetSort -1 makes
                    // AddSaleItem number them through GetMaxFlow.
                    p.salePrc = itemFood.sale_prc;
                    p.sheetNo = itemFood.SpecSheet;
                    p.vipType = SysParam.vip_type;
                    p.unitType = itemFood.itemInfo.unit_type;
                    p.sellType = SellWay.sale;
                    p.retQty = 0;
                    p.giveQty = 0;
                    p.isClick = false ;
                    p.sPrimaryId = primaryId;
                    p.isNew = true;
                    p.sheetSort = -1;
                    p.retMemo = "";
                    p.disMemo = "";
                    p.giveMemo = "";
                    p.tmpItemFlag = "";
                    p.tmpItemName = "";
                    // The result of AddSaleItem is not checked, so a refused child does not stop
                    // the remaining children.
                    AddSaleItem(p, false, 0);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(UCtrlShoppingCart), ex);
            }
        }


        /// <summary>
        /// True as soon as one child of the item's combo has item_status "00"; false when none has
        /// it, when the list is empty, or when the lookup throws.
        /// </summary>
        private bool isStopSale(int item_id)
        {
            bool isStop = false;

            try
            {
                List<bi_itemParam> paramLst = bizDetail.GetcsModels(new bi_itemcsParam()
                {
                    item_id = item_id,
                    softid = SysParam.softId
                });

                for (int i = 0; i < paramLst.Count; i++)
                {
                    if (paramLst[i].item_status == "00")//停用菜品
                    {
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(UCtrlShoppingCart), ex);
            }
            return isStop;
        }

        /// <summary>
        /// True when the item has no combo children (a null or empty list); false when it has some
        /// or when the lookup throws.
        /// </summary>
        private bool isItemcs(UserItemFood itemFood)
        {
            bool isStop = false;

            try
            {
                List<bi_itemParam> paramLst = bizDetail.GetcsModels(new bi_itemcsParam()
                {
                    item_id = itemFood.itemInfo.item_id,
                    softid = SysParam.softId
                });
                if (paramLst == null || paramLst.Count == 0)
                {
                    isStop = true;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(UCtrlShoppingCart), ex);
            }
            return isStop;
        }
        #endregion

        #region --销售项设置--

        /// <summary>
        /// Replaces the tastes of rows matching index and item_id: a combo child is matched on
        /// ChildSort, every other row on Order. In bar mode with a sheet discount each taste's
        /// add_range is scaled in place by that discount, e.g. 2.00 × 0.8 = 1.60, so the caller's
        /// objects change too. A null or empty list clears the tastes.
        /// </summary>
        public void SetTaste(List<bi_tasteParam> paramList, int index, int item_id)
        {
            try
            {
                if (saleLst != null && saleLst.Count > 0)
                {
                    foreach (var item in saleLst)
                    {
                        var order = item.Order;
                        if (item.itemInfo.itemcs_flag == "1" && !item.itemInfo.isPrimary)
                        {
                            order = item.ChildSort;
                        }

                        if (order == index && item.itemInfo.item_id == item_id)
                        {
                            if (paramList == null || paramList.Count == 0) item.tasteInfos = paramList;
                            else
                            {
                                if (PosConfig.PosInstance.itemSetup.isBar && item.Sheet_discount > 0)
                                {
                                    foreach (bi_tasteParam taste in paramList)
                                    {
                                        taste.add_range = taste.add_range * item.Sheet_discount;
                                    }
                                }
                            }
                            item.tasteInfos = paramList;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(UCtrlShoppingCart), ex);
            }


        }

        #endregion

        #region --控制加菜--
        /// <summary>
        /// Redraws after rows were added: hides the pool, recomputes the page count (raising
        /// EventResultPageSize with page 0), then shows the last page, which holds the newest rows
        /// because new rows sit at the front of saleLst. Totals are not recomputed here.
        /// </summary>
        public void RefreshSaleLstForAdd()
        {
            ClearSalePanel();
            doResultPageSize();
            orderBySort();
        }

        /// <summary>
        /// Hides every child control and gives each row a placeholder item with item_id -1, so
        /// stale rows cannot match lookups by item_id; other row fields keep their old values until
        /// GetSort overwrites them.
        /// </summary>
        private void ClearSalePanel()
        {
            for (int i = 0; i < this.Controls.Count; i++)
            {
                this.Controls[i].Visible = false;
                if (this.Controls[i] is UserItemFood)
                {
                    ((UserItemFood)this.Controls[i]).itemInfo = new bi_itemParam { item_id = -1, item_name = string.Empty };
                }
            }
        }

        /// <summary>
        /// Page 0 means the last page. A requested page beyond iPage is cut down to iPage, so
        /// doResultPageSize must run first.
        /// </summary>
        private void orderBySort(int indexPage = 0)
        {
            try
            {
                if (indexPage == 0)
                {
                    // Ceiling division: 20 rows at 10 per page give page 2, 21 rows give 3, 23
                    // rows give 3.
                    indexPage = saleLst.Count % iRow > 0 ? saleLst.Count / iRow + 1 : saleLst.Count / iRow;
                }

                if (indexPage > iPage)
                {
                    indexPage = iPage;
                }
                // GetSort returns at once when saleLst is empty.
                GetSort(indexPage);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(UCtrlShoppingCart), ex);
            }
        }

        /// <summary>
        /// Returns the base for the next Order; callers add 1. Example: rows with Orders 1 to 7 and
        /// a new combo id: the primary gets 7 + 1 = 8. Its children then find the id, take the
        /// group's smallest Order minus one (7) and also get 8, so a whole combo shares one Order.
        /// A blank key or an unknown id yields the largest Order, an empty list 0.
        /// </summary>
        private int GetMaxFlow(string primaryKey)
        {
            int maxNum = 0;
            try
            {
                if (saleLst == null || saleLst.Count == 0)
                {
                    return maxNum;
                }

                if (!string.IsNullOrWhiteSpace(primaryKey))
                {
                    if (saleLst.Exists(p => p.PrimaryId == primaryKey)) maxNum = saleLst.FindAll(p => p.PrimaryId == primaryKey).Min(p => p.Order) - 1;
                    else maxNum = saleLst.Max(p => p.Order);
                }
                else
                {
                    maxNum = saleLst.Max(p => p.Order);
                }
                // Negative results are raised to 0, so the first Order handed out is at least 1.
                maxNum = maxNum < 0 ? 0 : maxNum;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(UCtrlShoppingCart), ex);
            }
            return maxNum;
        }

        /// <summary>
        /// Same as GetMaxFlow but counts only saved rows (isNew false); a known id with no saved
        /// rows, or no saved rows at all, gives 0. GetSort calls it with an empty key to get the
        /// highest saved Order.
        /// </summary>
        private int GetOldMaxFlow(string primaryKey)
        {
            int maxNum = 0;
            try
            {
                if (saleLst == null || saleLst.Count == 0)
                {
                    return maxNum;
                }

                if (!string.IsNullOrWhiteSpace(primaryKey))
                {
                    if (saleLst.Exists(p => p.PrimaryId == primaryKey))
                    {
                        var lst = saleLst.FindAll(p => p.PrimaryId == primaryKey && !p.isNew);
                        if (lst != null && lst.Count > 0)
                        {
                            maxNum = lst.Min(p => p.Order) - 1;
                        }
                    }
                    else
                    {
                        var lst = saleLst.FindAll(p => !p.isNew);
                        if (lst != null && lst.Count > 0)
                        {
                            maxNum = lst.Max(p => p.Order);
                        }
                    }
                }
                else
                {
                    var lst = saleLst.FindAll(p => !p.isNew);
                    if (lst != null && lst.Count > 0)
                    {
                        maxNum = lst.Max(p => p.Order);
                    }
                }
                maxNum = maxNum < 0 ? 0 : maxNum;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(UCtrlShoppingCart), ex);
            }
            return maxNum;
        }

        /// <summary>
        /// Checks the newest entry on the current page. The largest Order among visible plain or
        /// primary rows is found, e.g. Orders 3, 4 and 5 select 5; every plain or primary row with
        /// that Order is checked and ItemClick fires for it, while all other rows are unchecked.
        /// Placeholders with item_id -1 are never checked.
        /// </summary>
        public void SelectItem()
        {
            // Stays 1 when no plain or primary row is visible.
            int max = 1;
            List<UserItemFood> lst = new List<UserItemFood>();
            try
            {
                for (int i = 0; i < this.Controls.Count; i++)
                {
                    if (this.Controls[i].Visible)
                    {
                        if (this.Controls[i] is UserItemFood)
                        {
                            if (string.IsNullOrWhiteSpace(((UserItemFood)this.Controls[i]).PrimaryId) || ((UserItemFood)this.Controls[i]).itemInfo.isPrimary)
                            {
                                lst.Add((UserItemFood)this.Controls[i]);
                            }
                        }
                    }
                }

                if (lst != null && lst.Count > 0)
                {
                    max = lst.Max(p => p.Order);
                }

                for (int i = 0; i < this.Controls.Count; i++)
                {
                    if (this.Controls[i] is UserItemFood)
                    {
                        if (((UserItemFood)this.Controls[i]).Order == max && (string.IsNullOrWhiteSpace(((UserItemFood)this.Controls[i]).PrimaryId) || ((UserItemFood)this.Controls[i]).itemInfo.isPrimary) &&
                            ((UserItemFood)this.Controls[i]).itemInfo.item_id != -1)
                        {
                            ((UserItemFood)this.Controls[i]).Checked = true;
                            // Fired like a click, so listeners update as if the user had tapped
                            // the row.
                            ItemClick(((UserItemFood)this.Controls[i]), null);
                        }
                        else
                        {
                            ((UserItemFood)this.Controls[i]).Checked = false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(UCtrlShoppingCart), ex);
            }
        }

        /// <summary>
        /// Drops rows the caller hid, then redraws the named page and recomputes totals. For each
        /// hidden entry the first saleLst row with the same Order is removed; since a combo shares
        /// one Order, one hidden entry removes only one row. In goldroom trade Sort is then reset
        /// to Order.
        /// </summary>
        public void RefreshSaleLst(List<UserItemFood> uFoodLst, int indexPage)
        {
            if (uFoodLst != null)
            {
                bool isNotvisi = false;
                foreach (var item in uFoodLst)
                {
                    if (!item.Visible)
                    {
                        foreach (var saleitem in saleLst)
                        {
                            if (saleitem.Order == item.Order)
                            {
                                saleLst.Remove(saleitem);
                                // Leaving the inner loop right after Remove is required:
                                // continuing a foreach over a changed List throws.
                                break;
                            }
                        }
                    }
                }
            }
            // Same rebuild order as RefreshSaleLstForAdd, but for the page the caller names.
            ClearSalePanel();
            doResultPageSize(indexPage);
            orderBySort(indexPage);
            if (SysParam.Trade == PosTrade.goldroom) RefreshSort();
            StatisTotal();
        }

        /// <summary>
        /// Makes every row's Sort equal its Order, in saleLst and for plain or primary pool rows;
        /// child rows in the pool keep their Sort. This renumbers sheet positions from the current
        /// display order.
        /// </summary>
        private void RefreshSort()
        {
            saleLst.ForEach(p => p.Sort = p.Order);
            foreach (var item in this.Controls)
            {
                UserItemFood userFood = (UserItemFood)item;
                if ((userFood.itemInfo.itemcs_flag == "1" && userFood.itemInfo.isPrimary) ||
                    (userFood.itemInfo.itemcs_flag == "0" && string.IsNullOrWhiteSpace(userFood.PrimaryId))
                    || (userFood.itemInfo.many_flag == "1" && userFood.itemInfo.isPrimary))
                {
                    userFood.Sort = userFood.Order;
                }
            }

        }

        /// <summary>
        /// Syncs each visible pool row with the saleLst row of equal Order and item_id. With Find
        /// true the pool row's values are copied into the list row, with false the list row's
        /// values into the pool row. Only the first match is synced; totals are recomputed
        /// afterwards.
        /// </summary>
        public void RefreshSaleLst(bool Find = true)
        {
            UserItemFood userFood = null;
            foreach (var item in this.Controls)
            {
                if (item is UserItemFood)
                {
                    userFood = (UserItemFood)item;
                    if (userFood.Visible)
                    {
                        foreach (var saleitem in saleLst)
                        {
                            if (saleitem.Order == userFood.Order && saleitem.itemInfo.item_id == userFood.itemInfo.item_id)
                            {
                                if (Find)
                                {
                                    CopyControlValue(saleitem, userFood);
                                }
                                else
                                {
                                    CopyControlValue(userFood, saleitem);
                                }
                                break;
                            }
                        }
                    }
                }
            }
            StatisTotal();
        }

        /// <summary>
        /// Copies each visible row of the given controls into the first row of saleLsts with the
        /// same item_id and Order, then recomputes this control's own page count from its saleLst.
        /// </summary>
        public void RefreshReminderLst(Control.ControlCollection controls, List<UserItemFood> saleLsts)
        {
            UserItemFood userFood = null;
            foreach (var item in controls)
            {
                if (item is UserItemFood)
                {
                    userFood = (UserItemFood)item;
                    if (userFood.Visible)
                    {
                        for (int i = 0; i < saleLsts.Count; i++)
                        {
                            if (userFood.itemInfo.item_id == saleLsts[i].itemInfo.item_id && userFood.Order == saleLsts[i].Order)
                            {
                                CopyControlValue(saleLsts[i], userFood);
                                break;
                            }
                        }
                    }
                }
            }
            doResultPageSize();
        }

        /// <summary>
        /// Copies the listed fields from oldCtrl into newCtrl and returns newCtrl. Fields set by
        /// AddSaleItem but not listed here, such as DisMemo, sale_man, OrgSort, is_integral,
        /// diffPri, sale_prc_bak2, sjitem_qty and Sheet_discount, keep whatever newCtrl held, so a
        /// pool row or a GetNoSaveSaleDetail copy does not carry them.
        /// </summary>
        private UserItemFood CopyControlValue(UserItemFood newCtrl, UserItemFood oldCtrl)
        {
            newCtrl.ShowItemCsPri = oldCtrl.ShowItemCsPri;
            newCtrl.itemInfo = oldCtrl.itemInfo;
            newCtrl.sale_prc_bak = oldCtrl.sale_prc_bak;
            newCtrl.sale_prc_bak1 = oldCtrl.sale_prc_bak1;
            newCtrl.SpecSheet = oldCtrl.SpecSheet;
            newCtrl.SpecType = oldCtrl.SpecType;
            newCtrl.PrimaryId = oldCtrl.PrimaryId;
            newCtrl.sell_way = oldCtrl.sell_way;
            newCtrl.saleStatus = oldCtrl.saleStatus;

            newCtrl.sale_prc = oldCtrl.sale_prc;
            newCtrl.disorg_prc = oldCtrl.disorg_prc;
            newCtrl.org_prc = oldCtrl.org_prc.ToDecimal();

            newCtrl.item_qty = oldCtrl.item_qty;
            newCtrl.tasteInfo = oldCtrl.tasteInfo;
            newCtrl.tasteInfos = oldCtrl.tasteInfos;
            newCtrl.sale_amt = oldCtrl.sale_amt;
            newCtrl.unit = oldCtrl.unit;
            newCtrl.unit_type = oldCtrl.unit_type;
            newCtrl.ret_totalqty = oldCtrl.ret_totalqty;
            newCtrl.ret_qty = oldCtrl.ret_qty;
            newCtrl.give_qty = oldCtrl.give_qty;
            newCtrl.isNew = oldCtrl.isNew;
            //临时菜
            newCtrl.tmpitem_flag = oldCtrl.tmpitem_flag;
            newCtrl.tmpitem_name = oldCtrl.tmpitem_name;
            newCtrl.Order = oldCtrl.Order;

            newCtrl.IsShowdcy = oldCtrl.IsShowdcy;
            newCtrl.DCY = oldCtrl.DCY;
            newCtrl.IsShowyyy = oldCtrl.IsShowyyy;
            newCtrl.YYY = oldCtrl.YYY;

            newCtrl.ChildSort = oldCtrl.ChildSort;
            newCtrl.isEdit = oldCtrl.isEdit;

            newCtrl.item_size = oldCtrl.item_size;
            newCtrl.RetMemo = oldCtrl.RetMemo;
            newCtrl.GiveMemo = oldCtrl.GiveMemo;
            newCtrl.post_flag = oldCtrl.post_flag;
            newCtrl.post_time = oldCtrl.post_time;
            newCtrl.Item_Type = oldCtrl.Item_Type;

            newCtrl.Sort = oldCtrl.Sort;
            newCtrl.SaleMemo = oldCtrl.SaleMemo;

            newCtrl.sign_time = oldCtrl.sign_time;
            newCtrl.give_flag = oldCtrl.give_flag;

            newCtrl.ml_amt = oldCtrl.ml_amt;
            newCtrl.discount = oldCtrl.discount;
            newCtrl.power_id = oldCtrl.power_id;

            newCtrl.ChangeIntegral = oldCtrl.ChangeIntegral;
            return newCtrl;
        }
        #endregion

        #region --获取选中项--
        /// <summary>
        /// Returns the checked, visible pool rows themselves, not the saleLst rows behind them.
        /// </summary>
        public List<UserItemFood> GetSelectedSale()
        {
            List<UserItemFood> itemFoodLst = new List<UserItemFood>();
            foreach (var item in this.Controls)
            {
                if (item is UserItemFood)
                {
                    if (((UserItemFood)item).Checked && ((UserItemFood)item).Visible)
                    {
                        itemFoodLst.Add((UserItemFood)item);
                    }
                }
            }
            return itemFoodLst;
        }

        /// <summary>
        /// Maps the first checked visible pool row back to its saleLst row by Sort and ChildSort;
        /// null when nothing is checked or no list row matches.
        /// </summary>
        public UserItemFood GetSelectedSaleControls()
        {
            List<UserItemFood> itemFoodLst = new List<UserItemFood>();
            foreach (var saleItem in this.Controls)
            {
                if (saleItem is UserItemFood)
                {
                    if (((UserItemFood)saleItem).Checked && ((UserItemFood)saleItem).Visible)
                    {
                        return saleLst.Find(x => x.Sort == ((UserItemFood)saleItem).Sort && x.ChildSort == ((UserItemFood)saleItem).ChildSort);
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Returns pool rows carrying the given PrimaryId that are hidden; visible ones are left
        /// out.
        /// </summary>
        public List<UserItemFood> GetSelectedSale(string primaryId)
        {
            List<UserItemFood> itemFoodLst = new List<UserItemFood>();
            foreach (var item in this.Controls)
            {
                if (item is UserItemFood)
                {
                    if (((UserItemFood)item).PrimaryId == primaryId && !((UserItemFood)item).Visible)
                    {
                        itemFoodLst.Add((UserItemFood)item);
                    }
                }
            }
            return itemFoodLst;
        }

        #endregion

        #region --统计总金额--
        /// <summary>
        /// Public entry point that only forwards to NewStatisTotal.
        /// </summary>
        public void StatisTotal()
        {
            NewStatisTotal();
        }

        /// <summary>
        /// Computes the quantity and amount shown for the order. In canteen trade it starts from
        /// the saved sheet's amount and quantities; new rows are then added, and saved rows of spec
        /// type "31" are re-priced by swapping their stored amount for the current one. Other saved
        /// rows add nothing, so outside canteen trade only new rows count (goldroom and ShopMall
        /// loads mark every row new). The result is clamped at zero, raised through
        /// EventResultStaticTotal and sent to the customer display.
        /// </summary>
        public void NewStatisTotal()
        {
            decimal dQty = 0;
            decimal dSaleTotal = 0; //实收
            dPaidTotal = 0;  //实付
            try
            {
                PageQueryResult<PosSaleParam> pr = null;
                if (SysParam.Trade == PosTrade.Canteen)
                {
                    string sheetNo = StaticDelegate._GetSheetNo();
                    if (!string.IsNullOrEmpty(sheetNo))
                    {
                        pr = bizSale.GetSale(SysParam.softId, sheetNo);
                        // The saved sheet's real_amt and each detail's sub_qty form the base that
                        // new rows are added to.
                        if (pr.Result != null)
                        {
                            if (pr.Result.master != null)
                            {
                                dPaidTotal = pr.Result.master.real_amt.ToDecimal();
                            }

                            if (pr.Result.details != null)
                            {
                                foreach (var item in pr.Result.details)
                                {
                                    dQty += item.sub_qty.ToDecimal();
                                }
                            }
                        }
                    }
                }
                //开始统计
                foreach (var tmp in saleLst)
                {
                    // A new plain or primary row adds its amount and its net quantity, e.g. 3
                    // ordered, 1 given and 0 returned add 2.
                    if (tmp.isNew)
                    {
                        if ((tmp.itemInfo.itemcs_flag == "1" && tmp.itemInfo.isPrimary) ||
                           (tmp.itemInfo.itemcs_flag == "0" && string.IsNullOrWhiteSpace(tmp.PrimaryId))
                           || (tmp.itemInfo.many_flag == "1" && tmp.itemInfo.isPrimary))
                        {
                            dPaidTotal += tmp.sale_amt;
                            dQty += tmp.item_qty - tmp.give_qty - tmp.ret_totalqty;
                        }
                        else if (tmp.itemInfo.itemcs_flag == "1" && tmp.itemInfo.add_pri == "1")
                        {
                            // item_qty of a child holds portions times quantity per portion, so
                            // dividing by itemInfo.item_qty gets the portions back. Example: 6 / 3
                            // = 2 portions, none given or returned, at 1.50 adds 3.00. Child
                            // quantities are not added to dQty.
                            dPaidTotal += ((tmp.item_qty / tmp.itemInfo.item_qty - tmp.give_qty - tmp.ret_totalqty) * tmp.sale_prc);
                        }
                        else if (tmp.itemInfo.many_flag == "1" && !tmp.itemInfo.isPrimary)
                        {
                            dPaidTotal += ((tmp.item_qty / tmp.itemInfo.item_qty - tmp.give_qty -
                                            tmp.ret_totalqty) * tmp.sale_prc);
                        }

                        // Taste surcharges count per unit when qty_dou is "1", otherwise once, and
                        // only while the taste quantity is positive; e.g. 2 units at 1.00 per unit
                        // add 2.00. A child's taste quantity is its net portions times its
                        // quantity per portion.
                        if (tmp.tasteInfos != null && tmp.tasteInfos.Count > 0)
                        {
                            decimal dTasteQty = tmp.item_qty - tmp.ret_totalqty;
                            if ((tmp.itemInfo.itemcs_flag == "1" || tmp.itemInfo.many_flag == "1") && !tmp.itemInfo.isPrimary)
                            {
                                dTasteQty = (tmp.item_qty / tmp.itemInfo.item_qty - tmp.give_qty - tmp.ret_totalqty) * tmp.itemInfo.item_qty;
                            }

                            foreach (bi_tasteParam taste in tmp.tasteInfos)
                            {
                                if (dTasteQty > 0)
                                {
                                    if (taste.qty_dou == "1")
                                        dPaidTotal += dTasteQty * taste.add_range.Value;
                                    else
                                        dPaidTotal += taste.add_range.Value;
                                }
                            }
                        }
                    }
                    else if (tmp.SpecType == "31" && tmp.give_flag == 0)
                    {
                        // Saved spec "31" rows: when the canteen sheet was read, the stored
                        // real_amt of the same sheet_sort is taken out; otherwise net quantity
                        // times org_prc. In both cases the current sale_amt goes in.
                        if ((tmp.itemInfo.itemcs_flag == "1" && tmp.itemInfo.isPrimary) ||
                                (tmp.itemInfo.itemcs_flag == "0" && string.IsNullOrWhiteSpace(tmp.PrimaryId))
                                || (tmp.itemInfo.many_flag == "1" && tmp.itemInfo.isPrimary))
                        {
                            if (pr?.Result?.details != null)
                            {
                                var oldModel = pr.Result.details.Find(x => x.sheet_sort == tmp.Sort);
                                dPaidTotal -= oldModel.real_amt.ToDecimal();
                                dPaidTotal += tmp.sale_amt;
                            }
                            else
                            {
                                dPaidTotal -= (tmp.item_qty - tmp.give_qty - tmp.ret_totalqty) * tmp.org_prc;
                                dPaidTotal += tmp.sale_amt;
                            }
                        }
                        else if (tmp.itemInfo.itemcs_flag == "1" && tmp.itemInfo.add_pri == "1")
                        {
                            dPaidTotal -= ((tmp.item_qty / tmp.itemInfo.item_qty - tmp.give_qty - tmp.ret_totalqty) * tmp.org_prc);
                            dPaidTotal += (tmp.sale_amt);
                        }
                        else if (tmp.itemInfo.many_flag == "1" && !tmp.itemInfo.isPrimary)
                        {
                            dPaidTotal -= ((tmp.item_qty / tmp.itemInfo.item_qty - tmp.give_qty - tmp.ret_totalqty) * tmp.org_prc);
                            dPaidTotal += (tmp.sale_amt);
                        }

                        // Tastes of these rows swap the old surcharge yadd_range for the current
                        // add_range; here a child's taste quantity does not subtract given items.
                        if (tmp.tasteInfos != null && tmp.tasteInfos.Count > 0)
                        {
                            decimal dTasteQty = tmp.item_qty - tmp.ret_totalqty;
                            if ((tmp.itemInfo.itemcs_flag == "1" || tmp.itemInfo.many_flag == "1") && !tmp.itemInfo.isPrimary)
                            {
                                dTasteQty = (tmp.item_qty / tmp.itemInfo.item_qty - tmp.ret_totalqty) * tmp.itemInfo.item_qty;
                            }

                            foreach (bi_tasteParam taste in tmp.tasteInfos)
                            {
                                if (dTasteQty > 0)
                                {
                                    if (taste.qty_dou == "1")
                                    {
                                        dPaidTotal -= (dTasteQty * taste.yadd_range.ToDecimal());
                                        dPaidTotal += (dTasteQty * taste.add_range.Value);
                                    }
                                    else
                                    {
                                        dPaidTotal -= taste.yadd_range.ToDecimal();
                                        dPaidTotal += taste.add_range.Value;
                                    }
                                }
                            }
                        }
                    }
                }

                // A cart of only returns, for example, sums below zero and is reported as 0.
                if (dPaidTotal < 0) dPaidTotal = 0;

                if (EventResultStaticTotal != null) EventResultStaticTotal(dQty, dPaidTotal);

                // Goldroom trade never drives the display; otherwise the amount is sent as text
                // with two decimals (45.5 becomes "45.50") when a display device other than "none"
                // is selected.
                if (SysParam.Trade != PosTrade.goldroom)
                {
                    string disdvName = string.IsNullOrEmpty(PosConfig.PosInstance.MoneyBox.SeledShowDevice) ? "" : PosConfig.PosInstance.MoneyBox.SeledShowDevice;
                    if (disdvName.Trim() != "" && disdvName.ToLower().Trim() != "none")
                    {
                        var dis = new display_info();
                        dis.disCmd = DisCmd.goldType;
                        dis.disText = new string[] { dPaidTotal.ToString("0.00") };
                        Display.SendDis(dis);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmSale), ex);
            }
        }

        /// <summary>
        /// Puts the given rows at the front of saleLst with Orders continuing from the current
        /// maximum, then redraws. An empty saleLst makes Max throw, which is logged.
        /// </summary>
        private void AppendNoSaveSale(List<UserItemFood> lst)
        {
            if (lst?.Count <= 0) return;
            try
            {
                foreach (var item in lst)
                {
                    // The maximum includes rows inserted earlier in this loop, so a maximum of 5
                    // and three rows give 6, 7 and 8 in input order.
                    item.Order = saleLst.Max(p => p.Order) + 1;
                    saleLst.Insert(0, item);
                }
                RefreshSaleLstForAdd();
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }
        #endregion

        #region --加载订单数据--

        /// <summary>
        /// 加载订单数据
        /// </summary>
        /// <param name="sheetNo"></param>
        /// <param name="drType"></param>
        public void LoadingSaleDetail(string sheetNo, bi_deskroom_statusParam drType = null, vip_infoParam vipInfo = null, ZDVipInfo zdvipInfo = null, bool ScanCode = false)
        {
            // A blank sheet number only hides the pool; saleLst itself is not touched.
            if (string.IsNullOrWhiteSpace(sheetNo))
            {
                ClearSalePanel();
            }
            else
            {
                List<UserItemFood> lst = null;
                // For scanned orders with a desk and unsaved rows, copies of those rows are taken
                // before saleLst is replaced, so they survive the reload.
                if (ScanCode)
                {
                    try
                    {
                        if (drType != null && IsNew())
                        {
                            lst = GetNoSaveSaleDetail();  //增加待下单的数据
                        }
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog(this.GetType(), ex);
                    }
                }
                // When the read returns no result nothing changes, and the copied rows are
                // dropped.
                var pResult = bizSale.GetSale(SysParam.softId, sheetNo);
                if (pResult.Result != null)
                {
                    saleLst = new List<UserItemFood>();
                    string dr_type = string.Empty;
                    if (drType != null)
                    {
                        dr_type = drType.drtype_no.ToStringEx();
                    }
                    if (EventResultSaleInfos != null) EventResultSaleInfos(pResult.Result, vipInfo, zdvipInfo);
                    ClearSalePanel();
                    // Rows are rebuilt as saved (not new) from the sheet; goldroom and ShopMall
                    // then mark them all new, so totals and GetSaleDetail(Find) include them.
                    SetSaleDetails(pResult.Result, dr_type);
                    if (SysParam.Trade == PosTrade.goldroom || SysParam.Trade == PosTrade.ShopMall)
                    {
                        UpdateNew();    //将已下单的菜品转为  未下单
                    }

                    if (ScanCode && lst?.Count > 0)
                    {
                        // GetDesc reverses the copies and each is inserted at index 0, which
                        // restores their original order at the head: [a, b, c] reversed to [c, b,
                        // a] and inserted one by one ends as [a, b, c, saved rows].
                        var desc = GetDesc(lst);  //排序
                        foreach (var item in desc)
                        {
                            saleLst.Insert(0, item);
                        }
                        RefreshSaleLstForAdd();     //加入到菜单中
                    }
                    // Totals come last so they see both saved and re-added rows.
                    StatisTotal();
                }
            }
        }

        /// <summary>
        /// Returns a new list with the items in reverse order; the input list is not changed.
        /// </summary>
        private List<UserItemFood> GetDesc(List<UserItemFood> lst)
        {
            List<UserItemFood> lstItemFood = new List<UserItemFood>();
            try
            {
                foreach (var item in lst)
                {
                    lstItemFood.Insert(0, item);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
            return lstItemFood;
        }

        //临时存储
        public void TmpOrderAdd(string sheetNo, bi_deskroom_statusParam drType = null, vip_infoParam vipInfo = null, ZDVipInfo zdvipInfo = null)
        {
            // Adds the rows of a temporary sheet to the current cart without resetting saleLst;
            // they load as new rows with fresh numbering (flag true), and order and sale man names
            // are not resolved.
            if (string.IsNullOrWhiteSpace(sheetNo))
            {
                ClearSalePanel();
            }
            else
            {
                var pResult = bizSale.GetSale_Tmp(SysParam.softId, sheetNo);
                if (pResult.Result != null)
                {
                    string dr_type = string.Empty;
                    if (drType != null)
                    {
                        dr_type = drType.drtype_no.ToStringEx();
                    }
                    SetSaleDetails(pResult.Result, dr_type, true);
                    StatisTotal();
                }
            }
        }

        /// <summary>
        /// Replaces the cart with the given sheet, loaded as saved, then marks every row new and
        /// recomputes totals.
        /// </summary>
        public void SnackLoadingSaleDetail(PosSaleParam possale)
        {
            if (possale != null)
            {
                saleLst = new List<UserItemFood>();
                string dr_type = string.Empty;

                ClearSalePanel();
                SetSaleDetails(possale, dr_type);

                UpdateNew();    //将已下单的菜品转为  未下单
                StatisTotal();
            }
        }

        /// <summary>
        /// Replaces the cart with the given sheet; with bBar set each row's isNew comes from its
        /// detail and the sheet discount from the master, which must therefore be present.
        /// </summary>
        public void BarLoadingSaleDetail(PosSaleParam possale, bool bBar)
        {
            if (possale != null)
            {
                saleLst = new List<UserItemFood>();
                string dr_type = string.Empty;
                ClearSalePanel();
                SetSaleDetails(possale, dr_type, false, bBar);
                StatisTotal();
            }
        }

        /// <summary>
        /// Turns a sheet into rows. Each detail goes through AddSaleItem with isAdd false, and each
        /// of its combo children through another AddSaleItem call, all sharing a PrimaryId made for
        /// that detail. With flag true rows are new and renumbered (primary sheetSort -1, children
        /// -2 with a child index from 1); otherwise saved sheet_sort and child_sort are kept. Since
        /// AddSaleItem inserts at index 0, the first detail ends last in saleLst, on page 1. The
        /// panel is redrawn once at the end.
        /// </summary>
        private void SetSaleDetails(PosSaleParam posSale, string dr_type, bool flag = false, bool bBar = false)
        {
            string primaryId = string.Empty;  //用于过渡取消发送
            List<pos_detail> details = posSale.details;
            PageQueryResult<bi_deskroom_typeParam> drTypeResult = null;

            if (!string.IsNullOrEmpty(dr_type))
            {
                // Desk room type is read only when dr_type is given; it decides whether house
                // prices apply.
                drTypeResult = bizSale.GetDeskRoomType(dr_type);
            }
            foreach (pos_detail detail in details)
            {
                bi_itemParam item = detail.item;
                if (item == null) continue; //商品不存在
                // Only combo details get a PrimaryId; it is cleared after each detail, so plain
                // details stay without one.
                if (item.itemcs_flag == "1" || item.many_flag == "1")
                {
                    primaryId = Guid.NewGuid().ToStringEx().Replace("-", ""); //取消下单流水总表唯一键
                }
                PosSaleItemParam p = new PosSaleItemParam();
                p.discount = detail.discount;
                p.post_flag = detail.post_flag;
                p.post_time = detail.post_time;
                p.sign_time = detail.sign_time;
                p.give_flag = detail.give_flag;
                p.real_amt = detail.real_amt;
                p.order_man = detail.order_man;

                // Names are only resolved for saved loads; an id missing from OperList is shown as
                // the id itself.
                if (OperList?.Count > 0 && !flag)
                {
                    var own = OperList.Find(x => x.oper_id == detail.order_man);
                    if (own != null)
                    {
                        p.order_manname = own.oper_name;
                    }
                    else
                    {
                        p.order_manname = detail.order_man;
                    }
                }

                p.power_id = detail.power_id;
                //菜品时价
                if (drTypeResult != null && drTypeResult.Result != null)
                {
                    // dr_flag "0" replaces the catalogue price by the house price unless that is
                    // null or 0; the item object itself is changed.
                    if (drTypeResult.Result.dr_flag == "0")
                    {
                        item.sale_prc = item.house_prc == null || item.house_prc == 0 ? item.sale_prc : item.house_prc;
                    }
                }
                p.item = item;

                p.item.Integral = detail.vip_integral.ToDecimal();
                p.salePrc = detail.real_prc.ToDecimal();
                p.orgPrc = detail.org_prc.ToDecimal();
                if (posSale.master == null)
                {
                    p.sheetNo = detail.sheet_no;
                }
                else
                {
                    p.sheetNo = posSale.master.sheet_no;
                }
                p.vipType = SysParam.vip_type;
                p.unitType = detail.unit_type;
                p.sellType = SellWay.sale;

                p.item_qty = detail.orgsale_qty;
                p.sjitem_qty = detail.give_flag == 1 ? 0 : detail.sub_qty.ToDecimal();
                // Quantities are rounded to two decimals through text formatting, e.g. 1.234
                // becomes 1.23.
                p.retQty = detail.ret_qty.ToDecimal().ToString("0.00").ToDecimal();
                p.giveQty = detail.give_qty.ToDecimal().ToString("0.00").ToDecimal();
                p.isClick = false;
                p.sPrimaryId = primaryId;
                p.isNew = flag;
                if (flag)
                {
                    p.sheetSort = -1;
                }
                else
                {
                    p.sheetSort = detail.sheet_sort;
                }

                if (bBar)
                {
                    p.isNew = detail.isNew;
                    p.Sheet_discount = posSale.master.discount;
                }

                p.disMemo = "";
                p.giveMemo = detail.give_memo;
                p.saleMemo = detail.sale_memo;

                p.tmpItemFlag = detail.tmpitem_flag;
                p.tmpItemName = detail.tmpitem_name;

                // Tastes are matched by the detail's sheet_sort and item id.
                p.tastes = GetSaleTastes(posSale.posTastes, detail.sheet_sort, detail.item_id.ToIntEx());

                p.isAdd = false;
                p.item_size = detail.item_size;

                p.retMemo = detail.ret_memo;

                p.sale_man = detail.sale_man;
                if (OperList?.Count > 0 && !flag)
                {
                    var own = OperList.Find(x => x.oper_id == detail.sale_man);
                    if (own != null)
                    {
                        p.sale_manname = own.oper_name;
                    }
                    else
                    {
                        p.sale_manname = detail.sale_man;
                    }
                }

                p.spec_type = detail.spec_type;
                if (detail.sell_way == "A") p.sellType = SellWay.sale;
                else if (detail.sell_way == "B") p.sellType = SellWay.retail;

                string itemcsFlag = string.Empty;
                string manyFlag = string.Empty;
                // is_itemcs "1" marks a combo, "2" the other grouped kind; any other value clears
                // both flags to empty strings and leaves isPrimary as read.
                if (detail.is_itemcs == "1")
                {
                    itemcsFlag = "1";
                    p.item.isPrimary = true;
                }
                else if (detail.is_itemcs == "2")
                {
                    manyFlag = "1";
                    p.item.isPrimary = true;
                }

                p.item.itemcs_flag = itemcsFlag;
                p.item.many_flag = manyFlag;
                p.dr_type = dr_type;
                p.Item_Type = detail.Item_Type;

                if (SysParam.Trade == PosTrade.goldroom || SysParam.Trade == PosTrade.ShopMall)
                {
                    detail.SaleTmpFind = true;
                }
                else
                    p.SaleTmpFind = detail.SaleTmpFind;
                if (detail.oldPrc != null)
                {
                    p.orgitemcssalePrc = detail.oldPrc.Value;
                }

                // The children's diffprc values are summed and passed as diff, so AddSaleItem
                // raises the primary's price by the total, e.g. 2 + 3 = 5.
                decimal sumdiff = 0;
                if (detail.posDetails != null)
                {
                    sumdiff = detail.posDetails.Sum(x => x.diffprc); //商品加价
                }

                AddSaleItem(p, false, sumdiff);

                if (detail.posDetails != null)
                {
                    //增加子菜品
                    int idx = 1;
                    bool csPri = LocalConfig.ShowcsPri;
                    foreach (var itemcs in detail.posDetails)
                    {
                        // From here item refers to the child; the parent is still reached through
                        // detail.item.
                        item = bizItem.GetItemInfo(itemcs.child_id.ToIntEx(), "");
                        PosSaleItemParam p2 = new PosSaleItemParam();
                        p2.discount = detail.discount;
                        item.main_id = detail.item.item_id;
                        item.child_id = itemcs.child_id;
                        p2.item = item;
                        p2.item.item_qty = itemcs.cs_qty.ToDecimal();
                        p2.item.isPrimary = false;
                        // A child with a positive add_range is flagged add_pri "1", so AddSaleItem
                        // gives it its own price and amount.
                        p2.salePrc = itemcs.add_range.ToDecimal();
                        if (p2.salePrc > 0)
                        {
                            p2.item.add_pri = "1";
                        }

                        //是否显示子菜品的原价
                        if (itemcsFlag == "1" && csPri)
                        {
                            p2.item.showShowSalePriBak = csPri;
                        }

                        if (posSale.master == null)
                        {
                            p2.sheetNo = itemcs.sheet_no;
                        }
                        else
                        {
                            p2.sheetNo = posSale.master.sheet_no;
                        }
                        p2.vipType = SysParam.vip_type;
                        p2.unitType = detail.unit_type;
                        p2.sellType = SellWay.sale;
                        // Child quantity is parent quantity times quantity per portion, e.g. 2 × 3
                        // = 6; NewStatisTotal divides it back into portions.
                        p2.item_qty = detail.orgsale_qty.ToDecimal() * itemcs.cs_qty.ToDecimal();

                        p2.retQty = detail.ret_qty.ToDecimal().ToString("0.00").ToDecimal();
                        p2.giveQty = detail.give_qty.ToDecimal().ToString("0.00").ToDecimal();
                        p2.isClick = false;
                        p2.sPrimaryId = primaryId;
                        p2.isNew = flag;
                        // New children use sheetSort -2 and the running index, so AddSaleItem
                        // packs a ChildSort under the primary's flow.
                        if (flag)
                        {
                            p2.sheetSort = -2;
                        }
                        else
                        {
                            p2.sheetSort = detail.sheet_sort;
                        }

                        if (flag)
                        {
                            p2.sheetChildSort = idx;
                        }
                        else
                        {
                            p2.sheetChildSort = itemcs.child_sort;
                        }
                        idx++;
                        p2.retMemo = "";
                        p2.disMemo = "";
                        p2.giveMemo = "";
                        p2.tmpItemFlag = "";
                        p2.tmpItemName = "";

                        // Child tastes are stored under the child's child_sort and child id.
                        p2.tastes = GetSaleTastes(posSale.posTastes, itemcs.child_sort, itemcs.child_id.ToIntEx());

                        p2.isAdd = false;
                        // Children of the "2" kind also get itemcs_flag "1", so code handling
                        // combo children treats them the same way.
                        p2.item.many_flag = manyFlag;
                        if (p2.item.many_flag == "1")
                        {
                            p2.item.itemcs_flag = "1";
                        }
                        else
                        {
                            p2.item.itemcs_flag = itemcsFlag;
                        }

                        p2.post_flag = itemcs.post_flag;
                        p2.post_time = itemcs.post_time;

                        p2.Item_Type = itemcs.Item_Type;
                        //取原价
                        p2.orgPrc = itemcs.org_range.ToDecimal();

                        // Children follow the detail's SaleTmpFind and keep their old price and
                        // price difference for display.
                        p2.SaleTmpFind = detail.SaleTmpFind;
                        p2.orgitemcssalePrc = itemcs.oldPrc.ToDecimal();
                        p2.diffPrc = itemcs.diffprc;

                        AddSaleItem(p2);
                    }
                }
                // Reset so the next detail cannot inherit this combo's id.
                primaryId = String.Empty;   //只对当次单据有效
            }


            // One redraw for the whole sheet instead of one per row.
            RefreshSaleLstForAdd();
        }

        /// <summary>
        /// Picks the sheet's tastes for one sheet_sort and item id and converts them to
        /// bi_tasteParam; returns null when the sheet has no taste list and an empty list when
        /// nothing matches.
        /// </summary>
        public List<bi_tasteParam> GetSaleTastes(List<pos_detailtaste> tastes, int sheet_sort, int item_id)
        {
            List<bi_tasteParam> lst = new List<bi_tasteParam>();
            if (tastes == null) return null;
            var filLst = tastes.Where(p => p.sheet_sort == sheet_sort && p.item_id == item_id);
            foreach (var item in filLst)
            {
                bi_tasteParam bi = new bi_tasteParam();
                bi.add_range = item.add_range;
                bi.taste_no = item.taste_no;
                bi.taste_name = item.teste_txt;
                bi.qty_dou = item.qty_dou;

                bi.org_range = item.org_range;
                bi.taste_type = item.taste_type;
                lst.Add(bi);
            }
            return lst;
        }

        #endregion

        #region --获取销售明细--

        /// <summary>
        /// 获取销售明细
        /// </summary>
        /// <param name="sheetNo"></param>
        /// <param name="deskNo"></param>
        /// <param name="vipInfo"></param>
        /// <param name="zdvipInfo"></param>
        /// <param name="tastes"></param>
        /// <returns></returns>
        public List<pos_detail> GetSaleDetail(string sheetNo, string deskNo, vip_infoParam vipInfo, ZDVipInfo zdvipInfo, ref List<pos_detailtaste> tastes, bool Find = false)
        {
            // Converts saleLst into pos_detail records and fills tastes; branch_qty is the
            // unit_pack written for unit type "A". Only plain and primary rows become details;
            // combo children are attached to their primary's posDetails. With Find true, saved
            // rows that are not edited are skipped, and new rows get negative sheet_sort,
            // child_sort and taste positions. Details are inserted at index 0, so the result runs
            // oldest first: a saleLst of [c, b, a] yields [a, b, c].
            int branch_qty = 1;
            decimal dianamt;
            List<pos_detail> positem = new List<pos_detail>();
            // tastes is replaced, not appended to, so whatever the caller passed in is discarded.
            tastes = new List<pos_detailtaste>();
            pos_detail posDetail = new pos_detail();
            bi_itemParam item = null;
            foreach (var ctrlMain in saleLst)
            {
                item = new bi_itemParam();
                item = ctrlMain.itemInfo;
                posDetail = new pos_detail();

                decimal addAmt = 0;
                // In Find mode only new or edited rows are sent.
                if (Find && !ctrlMain.isNew && !ctrlMain.isEdit) continue;
                if ((item.itemcs_flag == "1" && item.isPrimary) ||
                    (item.itemcs_flag == "0" && string.IsNullOrWhiteSpace(ctrlMain.PrimaryId))
                    || (item.many_flag == "1" && item.isPrimary))
                {
                    if (item.itemcs_flag == "1")
                    {
                        posDetail.csprn_flag = ctrlMain.itemInfo.csprn_flag;
                    }

                    if (item.many_flag == "1")
                    {
                        posDetail.manyprn_flag = ctrlMain.itemInfo.manyprn_flag;
                    }

                    posDetail.sign_time = ctrlMain.sign_time;
                    // New rows are stamped with this terminal and operator as the orderer.
                    if (ctrlMain.isNew)
                    {
                        posDetail.order_jh = SysParam.Jh;
                        posDetail.order_man = SysParam.operId;
                        posDetail.selforder_flag = 0;
                    }
                    posDetail.power_id = ctrlMain.power_id;

                    posDetail.ret_qty = ctrlMain.ret_qty;
                    posDetail.give_qty = ctrlMain.give_qty;
                    posDetail.orgsale_qty = ctrlMain.item_qty;
                    // Net quantity after returns, e.g. 5 ordered and 2 returned give 3.
                    posDetail.sub_qty = (ctrlMain.item_qty - ctrlMain.ret_totalqty);
                    posDetail.give_flag = ctrlMain.give_flag;
                    posDetail.ml_amt = ctrlMain.ml_amt;
                    // With returns, a fully returned line has zero amount and cut; otherwise the
                    // cut is recomputed on the net quantity per rounding mode, and real_amt
                    // becomes ret_qty times sale_prc. Without returns the row's amount is used.
                    if (posDetail.ret_qty > 0)
                    {
                        if (posDetail.sub_qty == 0)
                        {
                            posDetail.real_amt = 0;
                            posDetail.ml_amt = 0;
                        }
                        else
                        {
                            string pisRound = BizSystem.GetValue("IsMoneyRudPriceAmt", false);
                            if (pisRound == "1")
                            {
                                decimal filamt = BizPrice.GetPosdecimal(ctrlMain.sale_prc);
                                posDetail.ml_amt = posDetail.sub_qty.ToDecimal() * (ctrlMain.sale_prc - filamt);
                            }
                            else if (pisRound == "2")
                            {
                                decimal filamt = BizPrice.GetPosdecimal(posDetail.sub_qty.ToDecimal() * ctrlMain.sale_prc);
                                posDetail.ml_amt = posDetail.sub_qty.ToDecimal() * ctrlMain.sale_prc - filamt;
                            }
                            posDetail.real_amt = posDetail.ret_qty * ctrlMain.sale_prc;
                        }
                    }
                    else
                    {
                        posDetail.real_amt = ctrlMain.sale_amt;
                    }
                    posDetail.ret_memo = ctrlMain.RetMemo;
                    posDetail.dis_memo = ctrlMain.DisMemo;
                    posDetail.give_memo = ctrlMain.GiveMemo;
                    posDetail.sale_memo = ctrlMain.SaleMemo;

                    posDetail.post_flag = ctrlMain.post_flag;
                    posDetail.post_time = ctrlMain.post_time;

                    posDetail.tmpitem_flag = ctrlMain.tmpitem_flag;
                    posDetail.tmpitem_name = ctrlMain.tmpitem_name;

                    posDetail.input_bar = item.item_barcode;
                    posDetail.item_id = item.item_id;
                    posDetail.is_print = item.print_flag;
                    posDetail.org_prc = ctrlMain.org_prc;
                    // org_amt follows the same rule as real_amt, using org_prc.
                    if (posDetail.ret_qty > 0)
                    {
                        if (posDetail.sub_qty == 0)
                        {
                            posDetail.org_amt = 0;
                        }
                        else
                        {
                            posDetail.org_amt = posDetail.ret_qty * posDetail.org_prc;
                        }
                    }
                    else
                    {
                        posDetail.org_amt = posDetail.sub_qty * posDetail.org_prc;
                    }
                    posDetail.real_prc = ctrlMain.sale_prc;

                    posDetail.sell_way = ctrlMain.sell_way;
                    posDetail.sheet_no = sheetNo;

                    // In Find mode new rows send a negative sheet_sort, e.g. Sort 7 becomes -7.
                    if (ctrlMain.isNew)
                    {
                        if (Find)
                        {
                            posDetail.sheet_sort = -ctrlMain.Sort.ToIntEx();
                        }
                        else
                        {
                            posDetail.sheet_sort = ctrlMain.Sort.ToIntEx();
                        }
                    }
                    else
                    {
                        posDetail.sheet_sort = ctrlMain.Sort.ToIntEx();
                    }

                    posDetail.softid = SysParam.softId;
                    posDetail.spec_type = ctrlMain.SpecType;

                    posDetail.spec_sheet = ctrlMain.SpecSheet;

                    posDetail.is_itemcs = "0";
                    posDetail.is_print = item.print_flag;
                    posDetail.item_size = ctrlMain.item_size;
                    posDetail.cook_man = String.Empty;
                    posDetail.cookprn_flag = "0";
                    posDetail.cost_amt = 0;
                    posDetail.cost_prc = 0;
                    posDetail.isNew = ctrlMain.isNew;
                    posDetail.item_id = item.item_id;
                    posDetail.item_name = item.item_name;
                    posDetail.dr_no = deskNo;
                    posDetail.oper_date = System.DateTime.Now;
                    posDetail.sale_man = ctrlMain.sale_man;
                    posDetail.hasten_nums = 0;
                    posDetail.hasten_time = null;
                    posDetail.org_sort = ctrlMain.OrgSort.ToIntEx();
                    posDetail.isEdit = ctrlMain.isEdit;
                    posDetail.isHCEdit = ctrlMain.isHCEdit;

                    posDetail.item_name = ctrlMain.itemInfo.item_name;
                    // A row status of "1" is written to the sheet as "2"; other statuses pass
                    // through.
                    if (ctrlMain.saleStatus == "1") posDetail.sale_status = "2";
                    else posDetail.sale_status = ctrlMain.saleStatus;
                    posDetail.item_flag = item.item_flag;
                    // Unit "A" uses the small unit with a pack of 1, "B" the big unit with
                    // unit_factor; an empty unit number falls back to the row's unit further down.
                    if (ctrlMain.unit_type == "A")
                    {
                        posDetail.unit_no = item.unit_no;
                        posDetail.unit_pack = branch_qty;
                    }
                    else if (ctrlMain.unit_type == "B")
                    {
                        posDetail.unit_no = item.maxunit_no;
                        posDetail.unit_pack = item.unit_factor;
                    }
                    posDetail.unit_type = ctrlMain.unit_type;

                    dianamt = 0;
                    // Member points are only computed for integral rows.
                    if (ctrlMain.is_integral)
                    {
                        // Points come from FrmMainOpt.GetVipIntegral with the member info passed
                        // in and the detail's amount; spec "40" rows then send their
                        // ChangeIntegral as a negative value instead, e.g. 200 becomes -200.
                        FrmMainOpt opt = new FrmMainOpt();
                        dianamt = opt.GetVipIntegral(vipInfo, zdvipInfo, item, posDetail.real_amt.ToDecimal());
                    }


                    posDetail.vip_integral = dianamt;
                    if (ctrlMain.SpecType == "40")
                    {
                        posDetail.vip_integral = ctrlMain.ChangeIntegral > 0 ? -ctrlMain.ChangeIntegral : ctrlMain.ChangeIntegral;
                    }

                    posDetail.unit_no = string.IsNullOrWhiteSpace(posDetail.unit_no) ? ctrlMain.unit : posDetail.unit_no;
                    posDetail.tmpitem_flag = ctrlMain.tmpitem_flag;
                    posDetail.tmpitem_name = ctrlMain.tmpitem_name;
                    // The branch number is resolved from the item's class and id.
                    posDetail.branch_no = BizBranch.GetBranchNo(item.cls_no, item.item_id);
                    posDetail.cls_no = item.cls_no;
                    posDetail.cls_name = item.cls_name;
                    if (item.itemcs_flag == "1") posDetail.is_itemcs = "1";
                    else if (item.many_flag == "1") posDetail.is_itemcs = "2";
                    else posDetail.is_itemcs = "0";

                    // Taste surcharge: per-unit tastes multiply by the net quantity after gifts
                    // and returns, e.g. (3 − 1 − 0) × 2.00 = 4.00; other tastes add once while
                    // that quantity is positive. Rows with sell_way "B" store a negated add_range.
                    if (ctrlMain.tasteInfos != null && ctrlMain.tasteInfos.Count > 0)
                    {
                        foreach (bi_tasteParam taste in ctrlMain.tasteInfos)
                        {
                            if (taste.qty_dou == "1")
                            {
                                addAmt = addAmt + (ctrlMain.item_qty - ctrlMain.give_qty - ctrlMain.ret_totalqty) *
                                          taste.add_range.Value;
                            }
                            else if (ctrlMain.item_qty - ctrlMain.give_qty - ctrlMain.ret_totalqty > 0)
                                addAmt = addAmt + taste.add_range.Value;

                            int flow = ctrlMain.Sort;
                            if (ctrlMain.isNew & Find)
                            {
                                flow = -flow;
                            }

                            if (ctrlMain.sell_way == "B")
                            {
                                tastes.Add(new pos_detailtaste()
                                {
                                    add_range = -taste.add_range,
                                    org_range = taste.org_range.ToDecimal(),
                                    item_id = item.item_id,
                                    sheet_no = sheetNo,
                                    sheet_sort = flow,
                                    softid = SysParam.softId,
                                    taste_no = taste.taste_no,
                                    teste_txt = taste.taste_name,
                                    taste_type = taste.taste_type,
                                    qty_dou = taste.qty_dou
                                });
                            }
                            else
                            {
                                tastes.Add(new pos_detailtaste()
                                {
                                    add_range = taste.add_range,
                                    org_range = taste.org_range.ToDecimal(),
                                    item_id = item.item_id,
                                    sheet_no = sheetNo,
                                    sheet_sort = flow,
                                    softid = SysParam.softId,
                                    taste_no = taste.taste_no,
                                    teste_txt = taste.taste_name,
                                    taste_type = taste.taste_type,
                                    qty_dou = taste.qty_dou
                                });
                            }
                        }
                    }

                    // Primary rows collect their children: saleLst rows with the same PrimaryId
                    // that are not primaries; list rows whose Visible is false are skipped.
                    if (ctrlMain.itemInfo.isPrimary)
                    {
                        bool csPri = LocalConfig.ShowcsPri;
                        var primaryKey = ctrlMain.PrimaryId;
                        if (!string.IsNullOrWhiteSpace(primaryKey))
                        {
                            posDetail.posDetails = new List<pos_detailcs>();
                            foreach (var item2 in saleLst)
                            {
                                if (!item2.Visible)
                                {
                                    continue;
                                }

                                if (!item2.itemInfo.isPrimary)
                                {
                                    if (item2.PrimaryId == primaryKey)
                                    {
                                        item = item2.itemInfo;
                                        pos_detailcs csDetail = new pos_detailcs();
                                        csDetail.child_id = item.item_id;
                                        csDetail.cost_prc = 0;
                                        csDetail.cs_qty = item.item_qty;
                                        csDetail.sheet_no = sheetNo;
                                        csDetail.sheet_sort = ctrlMain.Sort;
                                        csDetail.softid = SysParam.softId;
                                        csDetail.child_name = item.item_name;
                                        if (ctrlMain.isNew & Find)
                                        {
                                            csDetail.child_sort = -item2.ChildSort;
                                        }
                                        else
                                        {
                                            csDetail.child_sort = item2.ChildSort;
                                        }
                                        csDetail.post_flag = item2.post_flag;
                                        csDetail.post_time = item2.post_time;
                                        csDetail.isHCEdit = item2.isHCEdit;

                                        // The child's price is its surcharge; org_range is 0 for
                                        // combo children when original child prices are shown,
                                        // else the child's org_prc. The surcharge counts per
                                        // parent portion: 1.50 × 2 portions adds 3.00 to add_amt.
                                        csDetail.add_range = item2.sale_prc;
                                        if (item.itemcs_flag == "1" && csPri)
                                        {
                                            csDetail.org_range = 0;
                                        }
                                        else csDetail.org_range = item2.org_prc;
                                        addAmt += csDetail.add_range.ToDecimal() * (ctrlMain.item_qty - ctrlMain.give_qty - ctrlMain.ret_totalqty);
                                        csDetail.item_size = item2.item_size;
                                        csDetail.is_print = item.print_flag;
                                        csDetail.oldPrc = item2.sale_prc_bak1;
                                        csDetail.diffprc = item2.diffPri;
                                        if (item2.tasteInfos != null && item2.tasteInfos.Count > 0)
                                        {
                                            foreach (bi_tasteParam taste in item2.tasteInfos)
                                            {
                                                decimal tasteamt = taste.add_range.Value;
                                                // Per-unit child tastes scale by parent portions and
                                                // by the child's quantity per portion, e.g. 2 × 3 ×
                                                // 0.50 = 3.00.
                                                if (taste.qty_dou == "1")
                                                {
                                                    addAmt = addAmt +
                                                              (ctrlMain.item_qty - ctrlMain.give_qty - ctrlMain.ret_totalqty) * item.item_qty *
                                                              taste.add_range.Value;
                                                }
                                                else
                                                {
                                                    if (ctrlMain.item_qty - ctrlMain.give_qty - ctrlMain.ret_totalqty > 0)
                                                        addAmt = addAmt + taste.add_range.Value;
                                                }

                                                int flow = item2.ChildSort;
                                                if (ctrlMain.isNew & Find)
                                                {
                                                    flow = -flow;
                                                }

                                                // Returns store the surcharge negative and the
                                                // original range positive, whatever their signs on
                                                // the row.
                                                if (ctrlMain.sell_way == "B")
                                                {
                                                    tastes.Add(new pos_detailtaste()
                                                    {
                                                        add_range = -System.Math.Abs(tasteamt),
                                                        org_range = Math.Abs(taste.org_range.Value),
                                                        item_id = item.item_id,
                                                        sheet_no = sheetNo,
                                                        sheet_sort = flow,
                                                        softid = SysParam.softId,
                                                        taste_no = taste.taste_no,
                                                        teste_txt = taste.taste_name,
                                                        taste_type = taste.taste_type,
                                                        qty_dou = taste.qty_dou
                                                    });
                                                }
                                                else
                                                {
                                                    tastes.Add(new pos_detailtaste()
                                                    {
                                                        add_range = tasteamt,
                                                        org_range = taste.org_range.Value,
                                                        item_id = item.item_id,
                                                        sheet_no = sheetNo,
                                                        sheet_sort = flow,
                                                        softid = SysParam.softId,
                                                        taste_no = taste.taste_no,
                                                        teste_txt = taste.taste_name,
                                                        taste_type = taste.taste_type,
                                                        qty_dou = taste.qty_dou
                                                    });
                                                }
                                            }
                                        }
                                        // Inserted at index 0, so children come out oldest first
                                        // like the details.
                                        posDetail.posDetails.Insert(0, csDetail);
                                    }
                                }
                            }
                        }
                    }
                    posDetail.add_amt = addAmt;

                    posDetail.zk_flag = ctrlMain.itemInfo.zk_flag; //是否折扣
                    // oldPrc carries the primary's second backup price.
                    posDetail.oldPrc = ctrlMain.sale_prc_bak1;

                    // The line discount is only carried in goldroom trade or bar mode.
                    if (SysParam.Trade == PosTrade.goldroom || PosConfig.PosInstance.itemSetup.isBar)
                    {
                        posDetail.discount = ctrlMain.discount;
                    }

                    posDetail.item = ctrlMain.itemInfo;
                    positem.Insert(0, posDetail);

                }

            }
            return positem;
        }

        /// <summary>
        /// 获取待下单销售记录
        /// </summary>
        /// <returns></returns>
        public List<UserItemFood> GetNoSaveSaleDetail()
        {
            // Returns detached copies of visible new rows: each gets a copied item and a fresh
            // UserItemFood filled through CopyControlValue, so later changes to saleLst do not
            // reach them; fields CopyControlValue does not copy are lost.
            List<UserItemFood> tmpUser = new List<UserItemFood>();
            bi_itemParam item = null;
            for (var i = 0; i < saleLst.Count; i++)
            {
                if (!saleLst[i].Visible)
                {
                    continue;
                }
                if (saleLst[i] is UserItemFood)
                {
                    UserItemFood ctrlMain = saleLst[i] as UserItemFood;
                    if (!ctrlMain.isNew) continue;
                    item = new bi_itemParam();
                    item = Utils.CopyValue<bi_itemParam, bi_itemParam>(ctrlMain.itemInfo);
                    UserItemFood tmp = new UserItemFood(UserItemFood.Style.other, item);
                    CopyControlValue(tmp, ctrlMain);
                    tmpUser.Add(tmp);
                    continue;
                }
            }
            return tmpUser;
        }
        #endregion

        #region --更新数据保存状态--
        /// <summary>
        /// 更新数据保存状态
        /// </summary>
        public void UpdateSaveOrder()
        {
            // Run after a save: rows in saleLst and in the pool become not new and not edited, so
            // GetSaleDetail(Find) skips them and NewStatisTotal no longer adds them as new.
            foreach (var item in saleLst)
            {
                item.isNew = false;
                item.isEdit = false;
            }

            foreach (var item in this.Controls)
            {
                if (item is UserItemFood)
                {
                    ((UserItemFood)item).isNew = false;
                    ((UserItemFood)item).isEdit = false;
                }
            }
        }

        //菜品是否存在新增项
        public bool IsNew()
        {
            // True when any row in saleLst is new; LoadingSaleDetail checks it before copying
            // unsaved rows.
            foreach (var item in saleLst)
            {
                if (item.isNew) return true;
            }
            return false;
        }

        /// <summary>
        /// 判断当前菜品是否在显示中（扫码时使用）
        /// </summary>
        /// <returns></returns>
        public bool IsSale()
        {
            // True when at least one saleLst row is visible; rows hidden by DelItem do not count.
            List<UserItemFood> tmpFood = new List<UserItemFood>();
            foreach (var item in saleLst)
            {
                if (item.Visible)
                {
                    tmpFood.Add(item);
                }
            }

            if (tmpFood.Count > 0) return true;
            return false;
        }
        #endregion

        /// <summary>
        /// 返回数据库未下单的菜品，继续走下单流程（火锅临时点菜时使用）
        /// </summary>
        /// <returns></returns>
        public List<UserItemFood> GetAllDelSale()
        {
            // Returns the new rows of saleLst themselves, not copies, skipping nulls.
            List<UserItemFood> lst = new List<UserItemFood>();
            foreach (var item in saleLst)
            {
                if (item != null)
                {
                    if (item.isNew)
                    {
                        lst.Add(item);
                    }
                }
            }
            return lst;
        }

        /// <summary>
        /// A new list holding the same row objects as saleLst minus nulls, so adding to or removing
        /// from it does not affect saleLst.
        /// </summary>
        public List<UserItemFood> GetAllSale()
        {
            List<UserItemFood> lst = new List<UserItemFood>();
            foreach (var item in saleLst)
            {
                if (item != null)
                {
                    lst.Add(item);
                }
            }
            return lst;
        }

        /// <summary>
        /// 清除点菜清单
        /// </summary>
        public void ClearShoppingCart()
        {
            // Starts an empty list and hides the pool; the page count and totals are not refreshed
            // here.
            saleLst = new List<UserItemFood>();
            ClearSalePanel();
        }

        /// <summary>
        /// Exposes the live list; callers changing it change the cart.
        /// </summary>
        public List<UserItemFood> GetSaleLst
        {
            get { return saleLst; }
        }

        #region --焦点及焦点显示分组--
        /// <summary>
        /// Shows a chosen page: fill the pool, report the page, then check the newest entry on it.
        /// </summary>
        public void SaleLstPage(int indexPage)
        {
            ClearSalePanel();
            GetSort(indexPage);
            doResultPageSize(indexPage);
            SelectItem();
        }

        #endregion

        /// <summary>
        /// Page count is ceil(Count / iRow) with a minimum of 1: 20 rows at 10 per page give 2, 21
        /// give 3, none give 1. A null list keeps the previous count.
        /// </summary>
        private void doResultPageSize(int indexPage = 0)
        {
            if (saleLst !=null)
            {
                if (saleLst.Count % iRow == 0) iPage = saleLst.Count / iRow;
                else iPage = saleLst.Count / iRow + 1;
            } 
           
            if (iPage < 1) iPage = 1;
            if (EventResultPageSize != null) EventResultPageSize(indexPage, iPage);
        }

        #region --动态廣告--

        /// <summary>
        ///动态廣告
        /// </summary>
        FrmCTXDisplay frmdisplay = null;

        /// <summary>
        /// 菜品图片是否在前台客户展示界面上显示
        /// </summary>
        static bool isShowItemPic;
        /// <summary>
        /// Opens the advertising form when ads are enabled, and sets isShowItemPic when item images
        /// are enabled; that field is static, so it is shared by every instance.
        /// </summary>
        private void ShowDisplayData()
        {
            //加载廣告信息
            if (PosConfig.PosInstance.adSetup.isShowAD)
            {
                frmdisplay = new FrmCTXDisplay(PosConfig.PosInstance.adSetup.ImgDate, PosConfig.PosInstance.adSetup.isShowImg, PosConfig.PosInstance.adSetup.isImgUrl);
                frmdisplay.Show();
            }
            //加载菜品图片
            if (PosConfig.PosInstance.adSetup.isShowImg)
            {
                isShowItemPic = true;
            }
        }
        #endregion

        #region --客显信息
        /// <summary>
        /// 客显信息
        /// </summary>
        public void ShowDisplayData(string itemname, string price, string qnty, string sumAmt, string vipno = "", string vip_integral = "")
        {
            try
            {
                if (frmdisplay != null)
                {
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }

        private void ShowDisplayData(int itemid, string itemname, string price, string qnty, string sumAmt, string vipno = "", string vip_integral = "")
        {
            try
            {
                if (frmdisplay != null)
                {
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }

        private void ShowDisVipInfo(string vipno, string vip_integral = "")
        {
            try
            {
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }
        #endregion

        private void lblTotal_TextChanged(object sender, EventArgs e)
        {
        }
        #region 15物流版功能

        /// <summary>
        /// Collects saved rows of the given sheet that still need a kitchen record. Skipped: new
        /// rows, fully returned rows, combo children whose returned quantity equals their primary's
        /// quantity, and rows with post_flag "1". Each candidate is checked by sheet and position
        /// (Sort for primaries and plain rows, ChildSort for children) and kept only when no
        /// kitchen status exists yet.
        /// </summary>
        public List<UserItemFood> GetIsSaveList(string sheetNo)  //重量菜、主菜及拆分单不送厨房的菜品不增加 HC表
        {
            //出厨打印明细，必须根据发送制作数（已下单数-退菜数）打印
            List<UserItemFood> lst = new List<UserItemFood>();
            int idx = 0;
            foreach (var item in saleLst)
            {
                UserItemFood ctrlMain = item;
                if ((ctrlMain.isNew || ctrlMain.ret_totalqty == ctrlMain.item_qty) || (ctrlMain.itemInfo.itemcs_flag == "1" && !ctrlMain.itemInfo.isPrimary
                    && ctrlMain.ret_totalqty == saleLst.Find(x => x.Sort == ctrlMain.Sort && x.itemInfo.isPrimary).item_qty)) continue;
                if (ctrlMain.post_flag != "1")
                {
                    // Plain rows, and combo primaries whose csprn_flag is "1", are checked at
                    // their own position.
                    if (ctrlMain.itemInfo.itemcs_flag == "0" || (ctrlMain.itemInfo.csprn_flag == "1" && ctrlMain.itemInfo.itemcs_flag == "1" && ctrlMain.itemInfo.isPrimary))
                    {
                        if (!string.IsNullOrWhiteSpace(ctrlMain.itemInfo.item_name) && ((ctrlMain.itemInfo.itemcs_flag == "1" && ctrlMain.itemInfo.isPrimary) ||
                            (ctrlMain.itemInfo.itemcs_flag == "0" && string.IsNullOrWhiteSpace(ctrlMain.PrimaryId))
                            || (ctrlMain.itemInfo.many_flag == "1" && ctrlMain.itemInfo.isPrimary && !string.IsNullOrWhiteSpace(ctrlMain.itemInfo.item_name))))
                        {
                            idx = 0;
                            if (ctrlMain.itemInfo.itemcs_flag == "0" && string.IsNullOrWhiteSpace(ctrlMain.PrimaryId))
                                idx = ctrlMain.Sort;
                            else
                                idx = (ctrlMain.itemInfo.isPrimary ? ctrlMain.Sort : ctrlMain.ChildSort);
                            // IsHc_Status decides whether a kitchen record already exists for that
                            // sheet position.
                            if (!bizSale.IsHc_Status(new pos_hcflow() { sheet_no = sheetNo, sheet_sort = idx }))
                                lst.Add(ctrlMain);
                        }
                    }
                    else if (ctrlMain.itemInfo.itemcs_flag == "1" && !ctrlMain.itemInfo.isPrimary
                        && saleLst.Find(x => x.Sort == ctrlMain.Sort && x.itemInfo.isPrimary).itemInfo.csprn_flag == "0")
                    {
                        // When the primary's csprn_flag is "0" its combo children are checked one
                        // by one, and a kept child's item_qty is overwritten on the row itself
                        // with the primary's quantity.
                        idx = 0;
                        if (ctrlMain.itemInfo.itemcs_flag == "0" && string.IsNullOrWhiteSpace(ctrlMain.PrimaryId))
                            idx = ctrlMain.Sort;
                        else
                            idx = (ctrlMain.itemInfo.isPrimary ? ctrlMain.Sort : ctrlMain.ChildSort);
                        if (!bizSale.IsHc_Status(new pos_hcflow() { sheet_no = sheetNo, sheet_sort = idx }))
                        {
                            //以主菜品发送为标记
                            ctrlMain.item_qty = saleLst.Find(x => x.Sort == ctrlMain.Sort && x.itemInfo.isPrimary).item_qty;
                            lst.Add(ctrlMain);
                        }
                    }
                    else if (ctrlMain.itemInfo.many_flag == "1" && !ctrlMain.itemInfo.isPrimary
                        && saleLst.Find(x => x.Sort == ctrlMain.Sort && x.itemInfo.isPrimary).itemInfo.csprn_flag == "0")
                    {
                        // Same handling for children of the other grouped kind.
                        idx = 0;
                        if (ctrlMain.itemInfo.itemcs_flag == "0" && string.IsNullOrWhiteSpace(ctrlMain.PrimaryId))
                            idx = ctrlMain.Sort;
                        else
                            idx = (ctrlMain.itemInfo.isPrimary ? ctrlMain.Sort : ctrlMain.ChildSort);
                        if (!bizSale.IsHc_Status(new pos_hcflow() { sheet_no = sheetNo, sheet_sort = idx }))
                        {
                            //以主菜品发送为标记
                            ctrlMain.item_qty = saleLst.Find(x => x.Sort == ctrlMain.Sort && x.itemInfo.isPrimary).item_qty;
                            lst.Add(ctrlMain);
                        }
                    }
                }
            }
            return lst;
        }

        /// <summary>
        /// Removes every row sharing a PrimaryId, i.e. a whole combo: each is hidden and given the
        /// placeholder item, then taken out of saleLst. A blank id does nothing. The panel and
        /// totals are not refreshed here.
        /// </summary>
        public void DelItem(string primaryId, string sheet_no)
        {
            if (string.IsNullOrWhiteSpace(primaryId)) return;
            bool isFind = false;
            foreach (var item in saleLst)
            {
                if (item.PrimaryId == primaryId)
                {
                    item.Visible = false;
                    item.itemInfo = new bi_itemParam { item_id = -1, item_name = string.Empty };
                }
            }
            saleLst.RemoveAll(p => p.PrimaryId == primaryId);
        }

        /// <summary>
        /// Fills the pool with one page and renumbers the Order of new plain and primary rows. Page
        /// p covers saleLst indexes from Count − p × iRow for iRow rows, so page 1 holds the oldest
        /// rows and the last, partial page the newest: 23 rows at 10 per page give pages 13–22,
        /// 3–12 and 0–2.
        /// </summary>
        private void GetSort(int indexPage)
        {
            if (saleLst == null || saleLst.Count == 0) return;
            // For the last page okflow is negative and cnt shrinks with it, e.g. 23 − 30 = −7
            // gives cnt 3 and rows 0 to 2.
            int okflow = saleLst.Count - indexPage * iRow;
            int cnt = okflow + iRow;
            okflow = okflow < 0 ? 0 : okflow;

            // k counts plain and primary rows on this page.
            int k = 0;
            for (int i = okflow; i < cnt; i++) //计算当前页的数量
            {
                if (string.IsNullOrWhiteSpace(saleLst[i].PrimaryId) || saleLst[i].itemInfo.isPrimary) k++;
            }

            // k1 counts saved plain and primary rows in the whole list; with num, the highest
            // saved Order, num − k1 shifts new numbering past the saved rows.
            int k1 = 0;
            for (int k2 = 0; k2 < saleLst.Count; k2++)
            {
                if (saleLst[k2] == null) continue;
                if (!saleLst[k2].isNew)
                {
                    if (string.IsNullOrWhiteSpace(saleLst[k2].PrimaryId) || saleLst[k2].itemInfo.isPrimary)
                        k1++;
                }
            }  //计算排序的基准数

            int num = GetOldMaxFlow(""); //取最大值
            int num1 = 0;
            // num1 counts plain and primary rows on the older pages 1 to p − 1, which are always
            // full.
            for (int i = indexPage - 1; i > 0; i--) //计算当前页的数量
            {
                int fl = saleLst.Count - i * iRow;
                int cnt1 = fl + iRow;
                for (int j = fl; j < cnt1; j++)
                {
                    if (string.IsNullOrWhiteSpace(saleLst[j].PrimaryId) || saleLst[j].itemInfo.isPrimary) num1++;
                }
            } //计算当前页基准序

            int j1 = 0;
            // Each list row goes into the first still-hidden row control, which keeps the visible
            // controls a contiguous prefix of Controls.
            for (int j = okflow; j < cnt; j++)
            {
                for (int i = 0; i < iRow; i++)
                {
                    if (!this.Controls[i].Visible)
                    {
                        if (this.Controls[i] is UserItemFood)
                        {
                            CopyControlValue(((UserItemFood)this.Controls[i]), saleLst[j]);
                            this.Controls[i].Visible = true;
                            if (!string.IsNullOrWhiteSpace(((UserItemFood)this.Controls[i]).PrimaryId) && !((UserItemFood)this.Controls[i]).itemInfo.isPrimary)
                            {
                                j1++;
                            }

                            // The new Order is the offset plus the count of plain and primary rows
                            // from the oldest up to this one, since i − j1 is how many such rows
                            // were placed before it on this page. Example with nothing saved and
                            // rows [c, b, a] on one page: k = 3, so c in slot 0 gets 3, b gets 2,
                            // a gets 1. The pool row and the list row both receive it.
                            if (((UserItemFood)this.Controls[i]).isNew && (string.IsNullOrWhiteSpace(((UserItemFood)this.Controls[i]).PrimaryId) || ((UserItemFood)this.Controls[i]).itemInfo.isPrimary))
                                ((UserItemFood)this.Controls[i]).Order = saleLst[j].Order = num1 + k + j1 - i + (num - k1);

                            break;
                        }
                    }
                }
            }
           
        }

        #endregion
        #region 差价换差异项
        /// <summary>
        /// 计算当前大类下其他子商品差价
        /// </summary>
        /// <param name="primaryId"></param>
        /// <returns></returns>
        public decimal TotDiffItemCs(string primaryId, int child_id)
        {
            // Sums, over the other children of the group (child_id excluded), how far each backup
            // price exceeds the second backup, e.g. 18 against 15 adds 3; children without a
            // positive difference add nothing.
            decimal diffamt = 0;
            List<UserItemFood> lst = null;
            try
            {
                //小类
                lst = saleLst.FindAll(p => p.PrimaryId == primaryId && p.itemInfo.child_id != child_id && !p.itemInfo.isPrimary);
                foreach (var item in lst)
                {
                    if (item.sale_prc_bak > item.sale_prc_bak1)
                    {
                        diffamt += item.sale_prc_bak - item.sale_prc_bak1;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
            return diffamt;
        }
        /// <summary>
        /// Sums diffPri over pool controls with this PrimaryId that are not primaries, hidden ones
        /// included; saleLst is not read.
        /// </summary>
        public decimal TotDiffItemCs(string primaryId)
        {
            decimal diffamt = 0;
            List<UserItemFood> lst = null;
            try
            {
                if (this.Controls?.Count > 0)
                {
                    for (int i = 0; i < this.Controls.Count; i++)
                    {
                        if (this.Controls[i] is UserItemFood)
                        {
                            UserItemFood userFood = this.Controls[i] as UserItemFood;
                            if (userFood.PrimaryId == primaryId && !userFood.itemInfo.isPrimary)
                            {
                                diffamt += userFood.diffPri;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
            return diffamt;
        }


        /// <summary>
        /// 增、减时判断差异项（主菜是否开启 差价换单价）
        /// </summary>
        /// <param name="lstFood">勾选集合数据</param>
        /// <param name="itemInfo">主菜点的商品，备其他信息后续使用</param>
        /// <param name="vipType">会员等级</param>
        /// <param name="dr_type">台位时段</param>
        /// <param name="qty">数量</param>
        /// <param name="pri">基础金额</param>
        /// <param name="diffpri">差价</param>
        /// <param name="orgpri">差价调换金额</param>
        public void SetChangeAllFood(List<UserItemFood> lstFood,bi_itemParam itemInfo, string vipType, string dr_type, decimal qty, decimal pri, decimal diffpri, decimal orgpri) //后续根据主菜品编号查询对应明细并执行
        {
            // Replaces a checked combo child with itemInfo and re-prices the combo's primary.
            // First pass: the primary with the checked row's Order is looked up among pool rows,
            // then in saleLst; its converted price sale_prc_bak2 comes from a fresh lookup, and a
            // positive pri − orgpri raises both prices. Example: bak1 40, bak2 36, pri 12, orgpri
            // 10 and other differences 3 give org_prc 45 and sale_prc 41; 2 portions give 82.
            // Second pass: the checked row's list entry gets the new item, quantity qty × portions
            // and zero prices; then the panel is redrawn.
            try
            {
                bool bSucess = false;
                bool isPirmary = false;
                decimal sqty = 1;
                string primaryId = string.Empty;
                vipType = string.IsNullOrEmpty(vipType) ? "" : vipType.Trim();

                int order = -1;
                bool isFind = false;
                if (lstFood?.Count > 0)
                {
                    UserItemFood uFood = lstFood[0];//预存放已勾选菜品
                    order = uFood.Order;
                    if (saleLst?.Count > 0)
                    {
                        decimal diff = 0;
                        foreach (var item in this.Controls)
                        {
                            if (isFind)
                            {
                                break;
                            }
                            if (item is UserItemFood)
                            {
                                if (((UserItemFood)item).Checked)
                                {
                                    foreach (var ctrlMain in this.Controls)
                                    {
                                        var ct = ctrlMain as UserItemFood;
                                        if (ct == null) continue;
                                        isPirmary = ct.itemInfo.isPrimary;
                                        if (isPirmary && ct.Order == ((UserItemFood)item).Order)
                                        {
                                            sqty = ct.item_qty;
                                            if (vipType != null)
                                            {
                                                //重新计算变动后的单价
                                                SalePriceRet salePrcRet = BizPrice.GetSalePrice(ct.itemInfo, ct.itemInfo.sale_prc.Value, string.Empty,
                                                                "A", vipType, ct.itemInfo.is_integral, dr_type);
                                                ct.sale_prc_bak2 = salePrcRet.Price.Value;
                                            }
                                            else
                                            {
                                                ct.sale_prc_bak2 = ct.sale_prc_bak1;
                                            }

                                            // Price differences of the group's other children are
                                            // carried into the primary.
                                            decimal diffItem = TotDiffItemCs(ct.PrimaryId, uFood.itemInfo.child_id);//差异项-取小类中其他项差价
                                            if (pri > orgpri)
                                                diff = pri - orgpri; //先加入小类中选的加价因子

                                            decimal orgamt = 0; decimal newamt = 0;
                                            orgamt = ct.sale_prc_bak1 + diff;//副菜：原价换基础售价（ct.sale_prc_bak 差价对应的副菜原价）原价 + 加价=原价（sale_prc_bak1）

                                            newamt = ct.sale_prc_bak2 + diff;//副菜：转换后售价 + 加价
                                            // Without a positive difference both prices fall back
                                            // to the backups before the other children's
                                            // differences are added.
                                            if (newamt < ct.sale_prc_bak2)
                                            {
                                                newamt = ct.sale_prc_bak2;
                                                orgamt = ct.sale_prc_bak1;
                                            }
                                            else if (diff <= 0)
                                            {
                                                newamt = ct.sale_prc_bak2;
                                                orgamt = ct.sale_prc_bak1;
                                                diff = 0;
                                            }

                                            newamt = newamt + diffItem; //默认选中项 + 差异项等差价组成金额
                                            orgamt = orgamt + diffItem; //默认选中项 + 差异项等差价组成金额

                                            // The saleLst row whose itemInfo equals the pool row's
                                            // (==) gets the same prices; its quantity also sets
                                            // the pool row's amount.
                                            UserItemFood tmpctrl = saleLst.Find(p => p.itemInfo == ct.itemInfo);
                                            if (tmpctrl != null)
                                            {
                                                tmpctrl.org_prc = orgamt;
                                                tmpctrl.sale_prc = newamt;
                                                tmpctrl.sale_amt = tmpctrl.item_qty * tmpctrl.sale_prc;
                                                tmpctrl.isChanged = true;

                                            }
                                            ct.org_prc = orgamt;
                                            ct.sale_prc = newamt;
                                            ct.isChanged = true;
                                            ct.sale_amt = tmpctrl.item_qty * ct.sale_prc;
                                            isFind = true;
                                            break;
                                        }
                                    }

                                    if (!isFind)
                                    {
                                        foreach (var ctrlMain in saleLst)
                                        {
                                            var ct = ctrlMain;
                                            isPirmary = ct.itemInfo.isPrimary;
                                            if (isPirmary && ct.Order == ((UserItemFood)item).Order)
                                            {
                                                sqty = ct.item_qty;
                                                if (vipType != null)
                                                {
                                                    //重新计算变动后的单价
                                                    SalePriceRet salePrcRet = BizPrice.GetSalePrice(ct.itemInfo, ct.itemInfo.sale_prc.Value, string.Empty,
                                                                    "A", vipType, ct.itemInfo.is_integral, dr_type);
                                                    ct.sale_prc_bak2 = salePrcRet.Price.Value;
                                                }
                                                else
                                                {
                                                    ct.sale_prc_bak2 = ct.sale_prc_bak1;
                                                }

                                                decimal diffItem = TotDiffItemCs(ct.PrimaryId, uFood.itemInfo.child_id);//差异项-取小类中其他项差价
                                                if (pri > orgpri)
                                                    diff = pri - orgpri; //先加入小类中选的加价因子

                                                decimal orgamt = 0; decimal newamt = 0;
                                                orgamt = ct.sale_prc_bak1 + diff;//副菜：原价换基础售价（ct.sale_prc_bak 差价对应的副菜原价）原价 + 加价=原价（sale_prc_bak1）

                                                newamt = ct.sale_prc_bak2 + diff;//副菜：转换后售价 + 加价
                                                if (newamt < ct.sale_prc_bak2)
                                                {
                                                    newamt = ct.sale_prc_bak2;
                                                    orgamt = ct.sale_prc_bak1;
                                                }
                                                else if (diff <= 0)
                                                {
                                                    newamt = ct.sale_prc_bak2;
                                                    orgamt = ct.sale_prc_bak1;
                                                    diff = 0;
                                                }

                                                newamt = newamt + diffItem; //默认选中项 + 差异项等差价组成金额
                                                orgamt = orgamt + diffItem; //默认选中项 + 差异项等差价组成金额

                                                UserItemFood tmpctrl = saleLst.Find(p => p.itemInfo == ct.itemInfo);
                                                if (tmpctrl != null)
                                                {
                                                    tmpctrl.org_prc = orgamt;
                                                    tmpctrl.sale_prc = newamt;
                                                    tmpctrl.sale_amt = tmpctrl.item_qty * tmpctrl.sale_prc;
                                                    tmpctrl.isChanged = true;
                                                }
                                                ct.org_prc = orgamt;
                                                ct.sale_prc = newamt;
                                                ct.isChanged = true;
                                                ct.sale_amt = tmpctrl.item_qty * ct.sale_prc;
                                                isFind = true;
                                                break;
                                            }
                                        }
                                    }

                                }
                            }
                        }



                        //处理差异项
                        foreach (var item in this.Controls)
                        {
                            if (item is UserItemFood)
                            {
                                if (((UserItemFood)item).Checked)
                                {
                                    string flag = ((UserItemFood)item).itemInfo.itemcs_flag;    //子菜
                                    decimal itemqty = ((UserItemFood)item).item_qty;
                                    // A checked primary cannot be replaced by one of its own
                                    // children, so the method stops.
                                    if (flag == "1")
                                    {
                                        if (((UserItemFood)item).itemInfo.isPrimary)
                                        {
                                            //小类不能选择自己所属
                                            return;
                                        }
                                    }

                                    // Stopped items are refused with a message. These checks run
                                    // after the primary was re-priced above, so an early return
                                    // keeps that price and skips the redraw.
                                    if (itemInfo.item_status == "00")//停用菜品
                                    {
                                        MessageBoxEx.Show("商品[" + itemInfo.item_name + "]已停用,不能销售！");
                                        return;
                                    }

                                    isPirmary = ((UserItemFood)item).itemInfo.isPrimary;
                                    primaryId = ((UserItemFood)item).PrimaryId;

                                    itemInfo.isPrimary = isPirmary;
                                    itemInfo.showShowSalePriBak = LocalConfig.ShowcsPri;

                                    // Quantity check for the total swapped quantity, e.g. 1 per
                                    // portion × 2 portions = 2.
                                    if (!FrmCommon.CheckQty(itemInfo, qty * sqty, SellWay.sale)) return;

                                    // The saleLst row is found through the first selected food's
                                    // itemInfo; its tastes are cleared since they belonged to the
                                    // old child.
                                    UserItemFood tmpctrl = saleLst.Find(x => x.itemInfo == uFood.itemInfo);
                                    if (tmpctrl != null)
                                    {
                                        tmpctrl.tasteInfo = null;
                                        tmpctrl.tasteInfos?.Clear();
                                        tmpctrl.ShowItemCsPri = LocalConfig.ShowcsPri;
                                        tmpctrl.itemInfo = itemInfo;
                                        tmpctrl.item_qty = qty * sqty;
                                        tmpctrl.sale_prc = 0;
                                        tmpctrl.sale_prc_bak = pri;
                                        tmpctrl.org_prc = 0;
                                        tmpctrl.sale_amt = 0;

                                        bSucess = true;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
                if (bSucess)
                {
                    ClearSalePanel();
                    doResultPageSize();
                    orderBySort();
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(UCtrlShoppingCart), ex);
            }
        }


        public void SetChangeFood(List<UserItemFood> lstFood, 
            bi_itemParam itemInfo, decimal qty, decimal pri)                   //后续根据主菜品编号查询对应明细并执行
        {
            // Swaps a checked combo child for itemInfo at a fixed price. The first pass only reads
            // the portion count from the primary pool row with the checked row's Order; the second
            // validates and replaces the saleLst row, setting sale_prc and org_prc to pri and the
            // amount to |qty × portions × pri|, e.g. 1 × 2 × 5.00 = 10.00.
            try
            {
                bool bSucess = false;
                bool isPirmary = false;
                decimal sqty = 1;
                string primaryId = string.Empty;
                int order = -1;

                if (lstFood != null && lstFood.Count > 0)
                {
                    UserItemFood uFood = lstFood[0];//预存放已勾选菜品
                    order = uFood.Order;
                    if (saleLst != null && saleLst.Count > 0)
                    {
                        bool isFind = false;
                        foreach (var item in this.Controls)
                        {
                            if (isFind)
                            {
                                break;
                            }
                            if (item is UserItemFood)
                            {
                                if (((UserItemFood)item).Checked)
                                {
                                    foreach (var ctrlMain in this.Controls)
                                    {
                                        isPirmary = ((UserItemFood)ctrlMain).itemInfo.isPrimary;
                                        if (isPirmary && ((UserItemFood)ctrlMain).Order == ((UserItemFood)item).Order)
                                        {
                                            sqty = ((UserItemFood)ctrlMain).item_qty;
                                            isFind = true;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                        foreach (var item in this.Controls)
                        {
                            if (item is UserItemFood)
                            {
                                if (((UserItemFood)item).Checked)
                                {
                                    string flag = ((UserItemFood)item).itemInfo.itemcs_flag;
                                    decimal itemqty = ((UserItemFood)item).item_qty;
                                    if (flag == "1")
                                    {
                                        if (((UserItemFood)item).itemInfo.isPrimary)
                                        {
                                            //小类不能选择自己所属
                                            return;
                                        }
                                    }

                                    if (itemInfo.item_status == "00")//停用菜品
                                    {
                                        MessageBoxEx.Show("商品[" + itemInfo.item_name + "]已停用,不能销售！");
                                        return;
                                    }

                                    isPirmary = ((UserItemFood)item).itemInfo.isPrimary;
                                    primaryId = ((UserItemFood)item).PrimaryId;

                                    itemInfo.isPrimary = isPirmary;
                                    // The new item must be an exchange for the same child: a
                                    // positive child_id must equal the row's, and a row with a
                                    // child_id cannot take an item whose child_id is negative.
                                    if ((((UserItemFood)item).itemInfo.child_id != itemInfo.child_id && itemInfo.child_id > 0) ||
                                        ((((UserItemFood)item).itemInfo.child_id > 0 && itemInfo.child_id < 0)))
                                    {
                                        MessageBoxEx.Show("不是该菜品的可换菜，请重新选择");
                                        return;
                                    }

                                    if (!FrmCommon.CheckQty(itemInfo, qty * sqty, SellWay.sale)) return;

                                    UserItemFood tmpctrl = saleLst.Find(x => x.itemInfo == uFood.itemInfo);
                                    if (tmpctrl != null)
                                    {
                                        tmpctrl.tasteInfos?.Clear();
                                        tmpctrl.tasteInfo = null;
                                        tmpctrl.itemInfo = itemInfo;
                                        tmpctrl.item_qty = qty * sqty;
                                        tmpctrl.sale_prc = pri;
                                        tmpctrl.org_prc = pri;
                                        tmpctrl.sale_amt = Math.Abs(qty * sqty * pri);

                                        bSucess = true;
                                    }
                                    // Only the first checked row is handled, whether or not its
                                    // list row was found.
                                    break;
                                }
                            }
                        }
                    }
                }
                if (bSucess)
                {
                    ClearSalePanel();
                    doResultPageSize();
                    orderBySort();
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(UCtrlShoppingCart), ex);
            }
        }
        #endregion
        #region 赠送、退菜数据处理
        //组装退赠菜与账单的关系
        public void CombinationPosSaleParam(PosSaleParam saleParam, vip_infoParam vipInfo, ZDVipInfo zdvipInfo, string sheet_no)
        {
            //子项处理
            foreach (var uFood in saleLst)
            {
                // Writes spec type "31" rows back into the sheet, then recomputes each detail's
                // add_amt. Rows with ChildSort ≥ 10000 are handled as children and update the
                // matching pos_detailcs under the detail of the same Sort; other rows update the
                // detail's price, amount, cut and spec type, with member points reset and
                // recomputed only for integral rows when vipInfo is given. AddTaste copies their
                // taste prices.
                if (uFood.SpecType != "31") continue;
                if (uFood.ChildSort >= 10000)
                {
                    var posDetail = saleParam.details.Find(x => x.sheet_sort == uFood.Sort);
                    if (posDetail != null)
                    {
                        pos_detailcs postailcs = posDetail.posDetails.Find(x => x.child_sort == uFood.ChildSort);
                        if (postailcs != null)
                        {
                            postailcs.add_range = uFood.sale_prc;
                            postailcs.spec_type = uFood.SpecType;

                            AddTaste(uFood, saleParam.posTastes, sheet_no);

                        }
                    }
                }
                else
                {
                    var posDetail = saleParam.details.Find(x => x.sheet_sort == uFood.Sort);
                    if (posDetail != null)
                    {
                        posDetail.real_prc = uFood.sale_prc;
                        posDetail.real_amt = uFood.sale_amt;
                        posDetail.vip_integral = 0;
                        posDetail.spec_type = uFood.SpecType;
                        posDetail.ml_amt = uFood.ml_amt;
                        if (uFood.is_integral && vipInfo != null)
                        {
                            FrmMainOpt opt = new FrmMainOpt();
                            posDetail.vip_integral = opt.GetVipIntegral(vipInfo, zdvipInfo, uFood.itemInfo, posDetail.real_amt.ToDecimal());
                        }



                        AddTaste(uFood, saleParam.posTastes, sheet_no);
                    }
                }
            }

            // add_amt is rebuilt for every detail with a positive actual quantity: grouped details
            // sum each child's surcharge and tastes, plain details their tastes; details with no
            // quantity keep their old add_amt.
            foreach (var posDetail in saleParam.details)
            {
                decimal tasteAmt = 0;
                if (posDetail.Actual_Qty() <= 0) continue;
                if (posDetail.is_itemcs != "0")
                {
                    foreach (var posdetailcs in posDetail.posDetails)
                    {
                        tasteAmt += posdetailcs.Countadd_range(posDetail.Actual_Qty(), null);//小类加价
                        tasteAmt += posdetailcs.GetTasteAddRange(saleParam.posTastes, posDetail.Actual_Qty(), null);
                    }
                }
                else
                {
                    tasteAmt += posDetail.GetTasteAddRange(saleParam.posTastes, 0);
                }

                posDetail.add_amt = tasteAmt;

            }
        }

        /// <summary>
        /// Copies the row's taste surcharges onto matching sheet tastes (same position and
        /// taste_no) and flags them Discount; row tastes missing from the sheet are ignored. A
        /// child with ChildSort ≥ 10000 is matched on ChildSort, every other row on Sort.
        /// </summary>
        private void AddTaste(UserItemFood ufood, List<pos_detailtaste> tastelist, string sheet_no)
        {
            if (ufood.tasteInfos != null && ufood.tasteInfos.Count > 0)
            {
                for (int i = 0; i < ufood.tasteInfos.Count; i++)
                {
                    var sort = ufood.Sort;
                    if (ufood.ChildSort >= 10000)
                    {
                        sort = ufood.ChildSort;
                    }
                    var taste = tastelist.Find(x => x.sheet_sort == sort && x.taste_no == ufood.tasteInfos[i].taste_no);
                    if (taste != null)
                    {
                        taste.add_range = ufood.tasteInfos[i].add_range;
                        taste.Discount = true;
                    }
                }
            }
        }
        #endregion

        #region 16子母菜、区间价押金物流商城2位
        /// <summary>
        /// Marks every row, in saleLst and in the pool, as new, so NewStatisTotal adds them and
        /// GetSaleDetail(Find) sends them.
        /// </summary>
        public void UpdateNew()
        {
            foreach (var saleItem in saleLst)
            {
                saleItem.isNew = true;
            }
            foreach (var saleItem in this.Controls)
            {
                ((UserItemFood)saleItem).isNew = true;
            }
        }
        #endregion

        /// <summary>
        /// Standard disposal: components first, then the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets a 296 × 875 designer size with no automatic scaling and hooks Load; the real row
        /// count is computed from the height at Load.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // UCtrlShoppingCart
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Name = "UCtrlShoppingCart";
            this.Size = new System.Drawing.Size(296, 875);
            this.Load += new System.EventHandler(this.UCtrlShoppingCart_Load);
            this.ResumeLayout(false);
        }
    }
}
