/*
 * Shows a dialog for repricing order lines that are already placed (isNew false) as a banquet
 * price, or for resetting them to their regular prices. The constructor fills saleLists from the
 * caller's cart through StatisTotal, which stores banque_amt and org_banqueamt on each line and
 * clears its tick. On Load, InitSaleLst builds a fixed pool of hidden row controls, and
 * RefreshReminderLst with orderBySort fills them one page at a time. Ticks are copied between the
 * row controls and saleLists by matching item_id and Sort. btnEnsure gathers the ticked lines with
 * their child lines and sums their banque_amt, can ask for a new total through FrmChangePrice, and
 * then calls ChangPrice, which builds pos_detail and taste records, saves them with
 * UpdateBanqueDisPrc and reloads the cart.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MILELOR.Food.POS.BLL;
using MILELOR.Utility;
using MILELOR.Food.Model;
using MILELOR.Food.ControlEx;

namespace MILELOR.Food.POS
{
    /// <summary>
    /// 宴席价
    /// </summary>
    public partial class FrmFeastPrice : POS.Base.FormBase
    {
        private BizPrice bizPrc = new BizPrice();
        private BizItemDetail bizItem = new BizItemDetail();
        private BizItemTaste bizTaste = new BizItemTaste();
        private BizDeal bizDeal = new BizDeal();
        /// <summary>
        /// Member details passed in by the caller; ChangPrice hands them to GetVipIntegral for
        /// lines whose is_integral is set.
        /// </summary>
        private vip_infoParam vip_info = null;
        private Model.ShopMall.ZDVipInfo zdvip_info = null;
        /// <summary>
        /// Sign time passed to the constructor; ChangPrice copies it onto the saved pos_master.
        /// </summary>
        private string sign_time = string.Empty;
        /// <summary>
        /// Replaced in the constructor by the caller's cart; every price read and every reload goes
        /// through this reference.
        /// </summary>
        private UCtrlShoppingCart uShoopCart = new UCtrlShoppingCart(false);
        /// <summary>
        /// Replaced in the constructor; its sheet_no, softid and drtype_no key every record that
        /// ChangPrice builds.
        /// </summary>
        private bi_deskroom_statusParam deskInfo = new bi_deskroom_statusParam();
        /// <summary>
        /// Holds the same UserItemFood objects as the cart's saleLst, not copies, so changes to
        /// banque_amt, Checked or sale_prc made here also show up in the caller's cart.
        /// </summary>
        private List<UserItemFood> saleLists = new List<UserItemFood>();
        /// <summary>
        /// Embedded cart control that LoadSaleDetail places inside pnlSaleDetail after the row
        /// pool.
        /// </summary>
        private UCtrlShoppingCart uCtrlShoppingCart = new UCtrlShoppingCart(true);
        /// <summary>
        /// Total number of pages, set by uCtrlShoppingCart_EventResultPageSize; while it is 1,
        /// btnPage does nothing.
        /// </summary>
        private int pageSize = 1;
        /// <summary>
        /// Rows per page. It stays 1 until InitSaleLst divides the panel height by iRowHeight;
        /// every paging calculation divides by it.
        /// </summary>
        private int iRow = 1;
        /// <summary>
        /// Page count worked out by doResultPageSize, never below 1.
        /// </summary>
        private int iPage = 1;
        /// <summary>
        /// Pixel height of one row; a 280-pixel panel gives 280 / 30 = 9 rows per page.
        /// </summary>
        private readonly int iRowHeight = 30;

        public FrmFeastPrice(UCtrlShoppingCart uShoopCart, bi_deskroom_statusParam deskInfo, string signTime = "",
            vip_infoParam vipInfo = null, Model.ShopMall.ZDVipInfo zdvipInfo = null)
        {
            InitializeComponent();
            this.uShoopCart = uShoopCart;
            this.deskInfo = deskInfo;
            this.sign_time = signTime;

            // This must come after the cart is assigned at 483, because StatisTotal reads
            // uShoopCart.saleLst; the result is null if an exception is logged there.
            saleLists = StatisTotal();
            if (saleLists != null)
            {
                // Clears the tick on the cart's own objects, so every line starts unticked each
                // time the dialog opens.
                foreach (var item in saleLists)
                {
                    item.Checked = false;
                }
            }
            vip_info = vipInfo;
            zdvip_info = zdvipInfo;
        }

        /// <summary>
        /// 统计出所有查询出来的出品
        /// </summary>
        private List<UserItemFood> StatisTotal()
        {
            // Returns the non-new cart lines in cart order, with banque_amt (the current amount)
            // and org_banqueamt (the amount at org_prc) written onto each line.
            List<UserItemFood> uFoodLst = new List<UserItemFood>();

            try
            {
                // Only lines already placed take part, which is what the red hint label on the
                // form tells the user.
                foreach (UserItemFood tmp in uShoopCart.saleLst.Where(p => !p.isNew))
                {
                    // The item's taste table is fetched for each line so that a taste's original
                    // add_range can be found below.
                    List<bi_itemtasteParam> tasteDetail = this.bizTaste.GetAllTasteInfo(tmp.itemInfo.item_id);
                    UserItemFood tmpCtrl = null;

                    decimal dRate = 0;
                    decimal banque_amt = 0;
                    decimal org_banqueamt = 0;
                    List<UserItemFood> detailCtrl = null;

                    // Because && binds tighter than ||, a line's own amounts count when any one of
                    // three cases holds: itemcs_flag "0" with a blank PrimaryId, itemcs_flag "1"
                    // on the primary line, or many_flag "1" on the primary line.
                    if (tmp.itemInfo.itemcs_flag == "0" && string.IsNullOrWhiteSpace(tmp.PrimaryId) ||
                        tmp.itemInfo.itemcs_flag == "1" && tmp.itemInfo.isPrimary ||
                        tmp.itemInfo.many_flag == "1" && tmp.itemInfo.isPrimary)
                    {
                        // banque_amt takes sale_amt as it stands, while org_banqueamt is rebuilt
                        // from org_prc; for example, sjitem_qty 2 at org_prc 38 gives 76.
                        banque_amt += tmp.sale_amt;
                        org_banqueamt += tmp.sjitem_qty * tmp.org_prc;
                        dRate += tmp.sjitem_qty;
                    }
                    else if (!tmp.itemInfo.isPrimary)
                    {
                        // A child line is scaled by the primary line with the same Sort; a primary
                        // sjitem_qty of 3 and a child sale_prc of 5 give a banque_amt of 15.
                        detailCtrl = uShoopCart.saleLst.Where(p => !p.isNew && p.Sort == tmp.Sort && p.itemInfo.isPrimary).ToList();

                        if (detailCtrl != null)
                        {
                            banque_amt += detailCtrl[0].sjitem_qty * tmp.sale_prc;
                            org_banqueamt += detailCtrl[0].sjitem_qty * tmp.org_prc;
                            dRate += detailCtrl[0].sjitem_qty * (tmp.item_qty / detailCtrl[0].item_qty);
                        }
                    }
                    // Taste surcharges are added to both totals only while item_qty is above zero.
                    if (tmp.tasteInfos != null && tmp.tasteInfos.Count > 0)
                    {
                        foreach (var taste in tmp.tasteInfos)
                        {
                            bi_itemtasteParam tasteModel = tasteDetail.FirstOrDefault(p => p.taste_no == taste.taste_no);

                            if (tmp.item_qty > 0)
                            {
                                // The original surcharge is the taste table's add_range; when the
                                // line's taste_no is not in the table, the taste's own org_range
                                // is used instead.
                                var org_add = tasteModel != null ? Utils.ToDecimal(tasteModel.add_range) : Utils.ToDecimal(taste.org_range);
                                // When qty_dou is "1", the surcharge is multiplied by a quantity;
                                // for a child line that quantity is the primary's sjitem_qty times
                                // the child's itemInfo.item_qty, so 2 × 1 × 3 gives 6. Otherwise
                                // the surcharge is added once.
                                if (taste.qty_dou == "1")
                                {
                                    if (!tmp.itemInfo.isPrimary && detailCtrl != null && detailCtrl.Count > 0)
                                    {
                                        banque_amt += (detailCtrl[0].sjitem_qty * tmp.itemInfo.item_qty) * taste.add_range.Value;
                                    }
                                    else
                                    {
                                        banque_amt += tmp.sjitem_qty * taste.add_range.Value;
                                    }
                                    org_banqueamt += tmp.sjitem_qty * org_add;
                                }
                                else
                                {
                                    banque_amt += taste.add_range.Value;
                                    org_banqueamt += org_add;
                                }
                            }

                        }
                    }
                    // tmpCtrl is the cart's own object, so the two amounts are written straight
                    // onto the cart line.
                    tmpCtrl = tmp;
                    tmpCtrl.banque_amt = banque_amt;
                    tmpCtrl.org_banqueamt = org_banqueamt;

                    uFoodLst.Add(tmpCtrl);
                }

                return uFoodLst;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmSale), ex);
                // Returning null makes the constructor skip its untick loop.
                return null;
            }
        }

        private void btnPage_Click(object sender, EventArgs e)
        {
            // With a single page, clicking does nothing.
            if (pageSize == 1)
            {
                return;
            }
            // Moves to the next page and wraps around; with 3 pages, page 3 goes back to 1.
            saleIndexPage++;
            if (saleIndexPage > pageSize)
            {
                saleIndexPage = 1;
            }
            SaleLstPage(saleIndexPage);
        }
        #region 按页显示
        /// <summary>
        ///  单品已推送数据显示
        /// </summary>
        /// <param name="indexPage"></param>
        public void SaleLstPage(int indexPage)
        {
            // All rows are hidden first, so the inner loop below can treat each hidden row as a
            // free slot.
            ClearSalePanel();
            // Pages count back from the end of the list. Page p covers indexes from Count − p·iRow
            // up to Count − (p−1)·iRow. With 20 lines and 9 rows, page 1 shows 11–19, page 2 shows
            // 2–10, and page 3 shows 0–1.
            int intIndexBegin = saleLists.Count - (indexPage * iRow);
            int intIndexEnd = intIndexBegin + iRow;

            // The end index is worked out before the start is clamped to 0, so the highest page
            // holds only the leftover lines (2 in the example above).
            intIndexBegin = intIndexBegin < 0 ? 0 : intIndexBegin;
            // Each line goes into the first hidden row among the first iRow controls, which are
            // the pool InitSaleLst added before the embedded cart.
            for (int m = intIndexBegin; m < intIndexEnd; m++)
            {
                for (int n = 0; n < iRow; n++)
                {
                    if (!pnlSaleDetail.Controls[n].Visible)
                    {
                        if (pnlSaleDetail.Controls[n] is UserItemFood)
                        {
                            // Copies the list line into the row, not the other way round.
                            CopyControlValue((UserItemFood)pnlSaleDetail.Controls[n], saleLists[m]);

                            pnlSaleDetail.Controls[n].Visible = true;
                            break;
                        }
                    }
                }
            }
            // Updates the page count and the button label for this page.
            doResultPageSize(indexPage);
        }
        #endregion

        #region 初始化出品列表
        private void InitSaleLst()
        {
            try
            {
                // Integer division, so any leftover height does not add a partial row.
                iRow = Utils.ToIntEx(pnlSaleDetail.Height / iRowHeight);

                for (int i = 0; i < iRow; i++)
                {
                    // The item_id of -1 marks an empty row; btnEnsure skips such rows and they
                    // never match a real line in the tick loops.
                    UserItemFood ctrl = new UserItemFood(UserItemFood.Style.Item, new bi_itemParam() { item_id = -1, item_name = string.Empty });
                    ctrl.BackColor = ctrl.ButtonLostColor = Color.White;
                    ctrl.ButtonGotColor = Color.FromArgb(252, 225, 210);
                    ctrl.Width = this.Width;
                    ctrl.item_qty = 0;
                    ctrl.Height = iRowHeight;
                    ctrl.Dock = DockStyle.Top;
                    ctrl.Visible = false;
                    // Each row toggles its own tick independently, so several rows can be ticked
                    // at once.
                    ctrl.isMoreCheck = true;
                    ctrl.BorderType = DockStyle.Bottom;
                    // Every row click runs ItemClick, which copies the ticks back into saleLists.
                    ctrl.Click += new EventHandler(this.ItemClick);
                    // The rows are added before LoadSaleDetail adds the embedded cart, so they
                    // take indexes 0 to iRow−1, which SaleLstPage reads directly.
                    pnlSaleDetail.Controls.Add(ctrl);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }
        #endregion

        #region 初始化已点出品
        /// <summary>
        /// 加载点菜列表
        /// </summary>
        private void LoadSaleDetail()
        {
            try
            {
                // The embedded cart is sized to fill the detail panel.
                uCtrlShoppingCart.Height = pnlSaleDetail.Height;
                uCtrlShoppingCart.Width = pnlSaleDetail.Width;
                uCtrlShoppingCart.Location = new System.Drawing.Point(0, 0);
                // The handler below has an empty body, so clicks on the embedded cart change
                // nothing here.
                uCtrlShoppingCart.ItemClick += new Action<object, EventArgs>(this.uCtrlShoppingCar_ItemClick);
                pnlSaleDetail.Controls.Add(uCtrlShoppingCart);

                // Fills the row pool for the first time.
                RefreshReminderLst();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmReminder), ex);
            }
        }

        void uCtrlShoppingCar_ItemClick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Saves each visible row back into its matching saleLists entry, then redraws the
        /// highest-numbered page and relabels the button. On the first call every row is hidden, so
        /// nothing is copied back.
        /// </summary>
        public void RefreshReminderLst()
        {
            UserItemFood tmp = null;
            foreach (var ctrl in pnlSaleDetail.Controls)
            {
                if (ctrl is UserItemFood)
                {
                    tmp = (UserItemFood)ctrl;

                    if (tmp.Visible)
                    {
                        for (int i = 0; i < saleLists.Count; i++)
                        {
                            if (tmp.itemInfo.item_id == saleLists[i].itemInfo.item_id && tmp.Sort == saleLists[i].Sort)
                            {
                                // Here the row is the source and the list entry is the target, the
                                // opposite direction from SaleLstPage.
                                CopyControlValue(saleLists[i], tmp);
                                break;
                            }
                        }
                    }
                }
            }

            ClearSalePanel();

            orderBySort();
            doResultPageSize(0);
        }

        /// <summary>
        /// 刷新已点列表之前先清空所有的值
        /// </summary>
        private void ClearSalePanel()
        {
            // Hides every child of the panel, the embedded cart included, and resets each row's
            // item to the -1 placeholder so stale rows cannot match a real line.
            for (int i = 0; i < pnlSaleDetail.Controls.Count; i++)
            {
                pnlSaleDetail.Controls[i].Visible = false;
                if (pnlSaleDetail.Controls[i] is UserItemFood)
                {
                    ((UserItemFood)pnlSaleDetail.Controls[i]).itemInfo = new bi_itemParam() { item_id = -1, item_name = string.Empty };
                }
            }
        }

        private void orderBySort()
        {
            try
            {
                // Rounds the page count up; 20 lines at 9 rows gives 3 pages, and the start index
                // 20 − 27 is clamped to 0.
                int indexPage = saleLists.Count % iRow > 0 ? saleLists.Count / iRow + 1 : saleLists.Count / iRow;
                int intIndexBegin = saleLists.Count - (indexPage * iRow);
                int intIndexEnd = intIndexBegin + iRow;

                intIndexBegin = intIndexBegin < 0 ? 0 : intIndexBegin;


                //无须滚动 
                if (saleLists.Count > 0)
                {
                    for (int m = intIndexBegin; m < intIndexEnd; m++)
                    {
                        // Scans all panel children; the type check skips the embedded cart.
                        for (int n = 0; n < pnlSaleDetail.Controls.Count; n++)
                        {
                            if (!pnlSaleDetail.Controls[n].Visible)
                            {
                                if (pnlSaleDetail.Controls[n] is UserItemFood)
                                {
                                    CopyControlValue((UserItemFood)pnlSaleDetail.Controls[n], saleLists[m]);

                                    pnlSaleDetail.Controls[n].Visible = true;

                                    // A row holding a new line is renumbered to Count − m, so
                                    // index 0 of 20 lines gets Sort 20, and the list entry gets
                                    // the same value.
                                    if (((UserItemFood)pnlSaleDetail.Controls[n]).isNew)
                                        ((UserItemFood)pnlSaleDetail.Controls[n]).Sort = saleLists[m].Sort = saleLists.Count - m;

                                    break;
                                }
                            }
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

        #region 翻页
        /// <summary>
        /// Current page number, from 1 up to pageSize.
        /// </summary>
        int saleIndexPage = 1;       //点菜列表的页

        private void doResultPageSize(int indexPage = 0)
        {
            // If the list is null, iPage keeps its previous value.
            if (saleLists != null)
            {
                //设置翻页的总页数
                if (saleLists.Count % iRow == 0) iPage = saleLists.Count / iRow;
                else iPage = saleLists.Count / iRow + 1;
            }
            // An empty list still reports one page.
            if (iPage < 1) iPage = 1;
            uCtrlShoppingCart_EventResultPageSize(indexPage, iPage);
        }

        private void uCtrlShoppingCart_EventResultPageSize(int indexPage, int pageSize)
        {
            this.pageSize = pageSize;
            // A page index of 0 means the last page; RefreshReminderLst passes 0 to match what
            // orderBySort draws.
            if (indexPage == 0)
            {
                indexPage = pageSize;
            }
            saleIndexPage = indexPage;
            // The label shows the current and total page, for example "2/3" followed by the page
            // word.
            btnPage.ButtonText = string.Format("{0}/{1} 翻页", saleIndexPage, pageSize);
        }
        #endregion

        /// <summary>
        /// Copies the listed display and pricing members from the second argument to the first and
        /// returns the first. The callers use it in both directions, so the argument order decides
        /// which side is overwritten.
        /// </summary>
        private UserItemFood CopyControlValue(UserItemFood newCtrl, UserItemFood oldCtrl)
        {
            newCtrl.itemInfo = oldCtrl.itemInfo;
            newCtrl.SpecSheet = oldCtrl.SpecSheet;
            newCtrl.SpecType = oldCtrl.SpecType;
            newCtrl.PrimaryId = oldCtrl.PrimaryId;
            newCtrl.sell_way = oldCtrl.sell_way;
            newCtrl.saleStatus = oldCtrl.saleStatus;
            newCtrl.sale_prc = oldCtrl.sale_prc;
            // org_prc goes through Utils.ToDecimal instead of being assigned directly.
            newCtrl.org_prc = Utils.ToDecimal(oldCtrl.org_prc);
            newCtrl.item_qty = oldCtrl.item_qty;
            newCtrl.tasteInfo = oldCtrl.tasteInfo;
            newCtrl.tasteInfos = oldCtrl.tasteInfos;
            newCtrl.item_size = oldCtrl.item_size;
            newCtrl.unit = oldCtrl.unit;
            newCtrl.unit_type = oldCtrl.unit_type;
            newCtrl.ret_totalqty = oldCtrl.ret_totalqty;
            newCtrl.give_qty = oldCtrl.give_qty;
            newCtrl.isNew = oldCtrl.isNew;
            newCtrl.tmpitem_flag = oldCtrl.tmpitem_flag;
            newCtrl.tmpitem_name = oldCtrl.tmpitem_name;
            newCtrl.Order = oldCtrl.Order;
            newCtrl.isEdit = oldCtrl.isEdit;
            newCtrl.Checked = oldCtrl.Checked;
            newCtrl.ChildSort = oldCtrl.ChildSort;
            newCtrl.Item_Type = oldCtrl.Item_Type;
            newCtrl.post_flag = oldCtrl.post_flag;
            newCtrl.Sort = oldCtrl.Sort;
            newCtrl.banque_amt = oldCtrl.banque_amt;
            newCtrl.org_banqueamt = oldCtrl.org_banqueamt;
            newCtrl.sign_time = oldCtrl.sign_time;
            return newCtrl;
        }

        /// <summary>
        /// 点菜列表点菜事件
        /// </summary>
        public void ItemClick(object sender, EventArgs e)
        {
            // Copies the tick of every row on the page into saleLists, not just the row that was
            // clicked; placeholder rows match nothing.
            UserItemFood tmp = null;
            foreach (var ctrl in pnlSaleDetail.Controls)
            {
                if (ctrl is UserItemFood)
                {
                    tmp = (UserItemFood)ctrl;
                    for (int i = 0; i < saleLists.Count; i++)
                    {
                        if (tmp.itemInfo.item_id == saleLists[i].itemInfo.item_id && tmp.Sort == saleLists[i].Sort)
                        {
                            saleLists[i].Checked = tmp.Checked;
                            break;
                        }
                    }
                }
            }
        }

        private void btnReturn_Click(object sender, EventArgs e)
        {
            this.CloseFrm();
        }

        private void btnAll_Click(object sender, EventArgs e)
        {
            // Ticks only the rows on the current page, together with their list entries; lines on
            // other pages keep their state.
            foreach (var ctrl in pnlSaleDetail.Controls)
            {
                if (ctrl is UserItemFood && !((UserItemFood)ctrl).Checked)
                {
                    UserItemFood tmp = (UserItemFood)ctrl;

                    for (int i = 0; i < saleLists.Count; i++)
                    {
                        if (tmp.itemInfo.item_id == saleLists[i].itemInfo.item_id && tmp.Sort == saleLists[i].Sort)
                        {
                            saleLists[i].Checked = true;
                            tmp.Checked = true;
                            break;
                        }
                    }
                }
            }
        }

        private void btnNo_Click(object sender, EventArgs e)
        {
            // Flips the tick of every row on the current page, in the row and in its list entry
            // alike.
            foreach (var ctrl in pnlSaleDetail.Controls)
            {
                if (ctrl is UserItemFood && ((UserItemFood)ctrl).Checked)
                {
                    UserItemFood tmp = (UserItemFood)ctrl;

                    for (int i = 0; i < saleLists.Count; i++)
                    {
                        if (tmp.itemInfo.item_id == saleLists[i].itemInfo.item_id && tmp.Sort == saleLists[i].Sort)
                        {
                            saleLists[i].Checked = false;
                            tmp.Checked = false;
                            break;
                        }
                    }
                }
                else if (ctrl is UserItemFood && !((UserItemFood)ctrl).Checked)
                {
                    UserItemFood tmp = (UserItemFood)ctrl;

                    for (int i = 0; i < saleLists.Count; i++)
                    {
                        if (tmp.itemInfo.item_id == saleLists[i].itemInfo.item_id && tmp.Sort == saleLists[i].Sort)
                        {
                            saleLists[i].Checked = true;
                            tmp.Checked = true;
                            break;
                        }
                    }
                }
            }
        }

        private void FrmFeastPrice_Load(object sender, EventArgs e)
        {
            // This must run before LoadSaleDetail, so that iRow is known and the rows come before
            // the embedded cart in the panel's Controls.
            InitSaleLst();
            LoadSaleDetail();
        }

        //确定
        private void btnEnsure_Click(object sender, EventArgs e)
        {
            // Running total of the selected lines' banque_amt, which becomes dPayAmt in
            // ChangPrice.
            decimal dPayAmt = 0;

            List<UserItemFood> uFoodLst = new List<UserItemFood>();

            foreach (var ctrl in saleLists)
            {
                // Skips unticked lines and placeholder items.
                if (ctrl.Checked && ctrl.itemInfo.item_id != -1)
                {
                    // A child line is never taken on its own; it is only taken through its
                    // primary, whether or not it is ticked itself.
                    if (ctrl.ChildSort > 0)
                    {
                        continue;
                    }

                    if (ctrl.itemInfo.isPrimary)
                    {
                        // Collects the child lines that share the primary's PrimaryId and adds
                        // them ahead of the primary. A primary at 100 with two children at 10 each
                        // gives 120.
                        List<UserItemFood> newlist = saleLists.FindAll(x => x.PrimaryId == ctrl.PrimaryId && x.ChildSort > 0);

                        if (newlist != null)
                        {
                            uFoodLst.AddRange(newlist);

                            foreach (var item in newlist)
                            {
                                dPayAmt += Utils.ToDecimal(item.banque_amt);
                            }
                        }
                    }
                    uFoodLst.Add(ctrl);
                    dPayAmt += Utils.ToDecimal(ctrl.banque_amt);
                }
            }

            if (uFoodLst.Count <= 0)
            {
                MessageBoxEx.Show("请先选中一个宴席出品！");
                return;
            }

            // Rounds the total to two decimals by formatting it as text and parsing it back.
            dPayAmt = Utils.ToDecimal(dPayAmt.ToString("0.00"));

            if (rBtnPrice.Checked)
            {
                // A zero total is rejected, which also keeps the later dPay / dPayAmt rate from
                // dividing by zero.
                if (dPayAmt == 0)
                {
                    MessageBoxEx.Show("订单金额必须大于0！");
                    return;
                }

                // The price dialog starts from the selected total; only a Yes result applies
                // frm.Result as the new total and closes this form, while any other result leaves
                // it open.
                using (FrmChangePrice frm = new FrmChangePrice(dPayAmt))
                {
                    frm.StartPosition = FormStartPosition.CenterScreen;
                    if (frm.ShowDialog() == DialogResult.Yes)
                    {
                        this.ChangPrice(uFoodLst, dPayAmt, frm.Result);
                        this.DialogResult = DialogResult.OK;
                        this.Close();
                    }
                }
            }
            else
            {
                // When the banquet option is not chosen, ChangPrice runs with its zero defaults,
                // and its rate stays 1.
                this.ChangPrice(uFoodLst);
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        /// <summary>
        /// 改价
        /// </summary>
        /// <param name="uFoodLst"></param>
        /// <param name="dPay"></param>
        /// <param name="qtyAll"></param>
        /// <param name="dPayAmt"></param>
        /// <returns></returns>
        private bool ChangPrc(List<UserItemFood> uFoodLst, decimal dPay, int qtyAll, decimal dPayAmt)
        {
            bool bOK = true;

            try
            {
                //实付比例
                decimal rate = 1;

                // The rate is new total divided by old total; 96 over 120 gives 0.8.
                if (rBtnPrice.Checked)
                    rate = dPay / dPayAmt;

                for (int i = 0; i < uFoodLst.Count; i++)
                {
                    UserItemFood tmp = null;
                    if (uFoodLst != null && uFoodLst.Count > 0)
                    {
                        tmp = uFoodLst[i];
                    }
                    for (int j = 0; j < uShoopCart.saleLst.Where(p => p.isNew).Count(); j++)
                    {
                        if (tmp.itemInfo.item_id == uShoopCart.saleLst[j].itemInfo.item_id && tmp.Sort == uShoopCart.saleLst[j].Sort)
                        {
                            tmp = uShoopCart.saleLst[j];
                            break;
                        }
                    }

                    // Only lines not yet placed are repriced in this method.
                    if (tmp.isNew)
                    {
                        decimal dInPrice = 0;
                        int iItem_id = tmp.itemInfo.item_id;

                        // 获取进价判断
                        if (tmp.unit_type == "A")
                        {
                            // Fetches the branch in-price for unit_type "A" or "B" from the item's
                            // in_prc or big_inprc.
                            dInPrice = BizPrice.GetInPriceOfBranch("A", tmp.itemInfo.item_id, tmp.itemInfo.in_prc.Value);
                        }
                        else if (tmp.unit_type == "B")
                        {
                            dInPrice = BizPrice.GetInPriceOfBranch("B", tmp.itemInfo.item_id, tmp.itemInfo.big_inprc.Value);
                        }
                        else
                        {
                            if (dPay < dInPrice)
                            {
                                // The lessinPrice setting decides what happens below in-price:
                                // blank or "0" blocks with a message, "1" carries on, and "2"
                                // asks, with Cancel stopping the whole method.
                                var lessInPrice = BizSystem.GetValue("lessinPrice", false);
                                if (string.IsNullOrEmpty(lessInPrice) || lessInPrice == "0")
                                {
                                    MessageBoxEx.Show("不能低于进价");
                                    return false;
                                }
                                else if (lessInPrice == "1") { /*不处理*/ }
                                else if (lessInPrice == "2")
                                {
                                    DialogResult result = MessageBoxEx.ShowQuestion("低于进价销售,是否继续?");
                                    if (result == DialogResult.Cancel)
                                    {
                                        return false;
                                    }
                                }
                            }
                        }

                        //按比例改价
                        if (rBtnPrice.Checked)
                        {
                            rate = Math.Abs(dPay / dPayAmt);
                        }

                        // Applies the rate to the cart line, marks it SpecType "30" and edited,
                        // then logs the new and old price against the sheet.
                        BizPrice.ChangeBanquePrice(tmp, rate);
                        tmp.SpecType = "30";
                        tmp.isEdit = true;

                        pos_log log = new pos_log();
                        log.oper_type = Utils.ToStringEx((int)MessageEnum.Change_User.改价);
                        log.item_id = tmp.itemInfo.item_id;
                        log.sheet_no = deskInfo.sheet_no;
                        log.oper_txt = tmp.itemInfo.item_name + "改价为：" + tmp.sale_prc + " ，原价：" + tmp.itemInfo.sale_prc;
                        BizLog.AddOperLog(log);

                        // The cart is refreshed after each repriced line.
                        uShoopCart.RefreshSaleLst(false);
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are only logged, and the method still returns true.
                Log.WriteLog(typeof(FrmMainOpt), ex);
            }

            return bOK;
        }

        /// <summary>
        /// 新改价
        /// </summary>
        /// <param name="uFoodLst"></param>
        /// <param name="dPayAmt"></param>
        /// <param name="dPay"></param>
        private void ChangPrice(List<UserItemFood> uFoodLst, decimal dPayAmt = 0, decimal dPay = 0)
        {
            try
            {
                //总金额
                decimal dAmt = 0;

                //实付比例
                decimal rate = 1;

                // The absolute value keeps the rate positive; new total 96 over old 120 gives 0.8.
                // With rBtnPrice unchecked, dPay and dPayAmt are ignored and the rate is 1.
                if (rBtnPrice.Checked)
                    rate = Math.Abs(dPay / dPayAmt);

                PosSaleParam posSale = new PosSaleParam();
                pos_master master = new pos_master();
                List<pos_detail> details = new List<pos_detail>();
                List<pos_detailtaste> posTastes = new List<pos_detailtaste>();
                List<bi_itemcs_detailParam> csLst = new List<bi_itemcs_detailParam>();
                List<bi_itemtasteParam> tasteLst = new List<bi_itemtasteParam>();//出品的口味数据
                bi_deskroom_statusParam deskStatus = new bi_deskroom_statusParam();
                // deskStatus ends up as the same object as deskInfo; it is sent with the save
                // request.
                deskStatus = deskInfo;
                string drtype_no = string.Empty;
                // drtype_no is passed to GetSalePrice and stays empty when no desk was given.
                if (deskInfo != null) {
                    drtype_no = deskInfo.drtype_no;
                }
                foreach (UserItemFood uFood in uFoodLst)
                {
                    // Lines not yet placed are left out, as they were in StatisTotal.
                    if (uFood.isNew)
                    {
                        continue;
                    }

                    //不管原来是做了赠送的还是全单免单的都要重新修改，方便后期问题重新整理
                    if (uFood.sjitem_qty > 0)
                    {
                        decimal addRange = 0;
                        // This is the same three-way test as StatisTotal; child lines never get a
                        // pos_detail of their own and are written only as posDetails of their
                        // primary.
                        if (uFood.itemInfo.itemcs_flag == "1" && uFood.itemInfo.isPrimary ||
                            uFood.itemInfo.itemcs_flag == "0" && string.IsNullOrWhiteSpace(uFood.PrimaryId) ||
                            uFood.itemInfo.many_flag == "1" && uFood.itemInfo.isPrimary)
                        {

                            //获取加价信息
                            csLst = bizItem.GetItemcsAndChange(uFood.itemInfo.item_id);
                            tasteLst = bizTaste.GetAllTasteInfo(uFood.itemInfo.item_id);

                            pos_detail detail = new pos_detail();
                            detail.softid = SysParam.softId;
                            detail.sheet_no = deskInfo.sheet_no;

                            //计算出单价
                            string spec = string.Empty;     //产生的价格类型
                            decimal realPrc = 0;            //下单价
                            // The list price, kept for working out org_prc and org_amt further
                            // down.
                            decimal saleprc = Utils.ToDecimal(uFood.itemInfo.sale_prc);
                            //计算时间段价格
                            int item_id = uFood.itemInfo.item_id;

                            //以单品规格的方式计算价格
                            if (uFood.unit_type == "A")
                            {
                                //勾选了原价计算
                                if (rBtnCPrice.Checked)
                                {
                                    spec = "";

                                    //沽清或者已售厅的原先的金额计算
                                    if (uFood.itemInfo.item_flag == "01" || uFood.itemInfo.item_flag == "03")
                                    {
                                        realPrc = uFood.disorg_prc;
                                    }
                                    else
                                    {
                                        SalePriceRet priceRet = BizPrice.GetSalePrice(uFood.itemInfo, Utils.ToDecimal(uFood.itemInfo.sale_prc), uFood.item_size, "A", SysParam.vip_type, false, drtype_no);
                                        if (priceRet.bResult)
                                        {
                                            realPrc = priceRet.Price.Value;
                                        }
                                        else
                                            realPrc = uFood.disorg_prc;
                                    }
                                }
                                else //宴席价
                                {
                                    realPrc = uFood.sale_prc * rate;
                                    spec = "41";
                                }
                            }
                            else if (uFood.unit_type == "B")
                            {
                                if (rBtnCPrice.Checked)
                                {
                                    SalePriceRet priceRet = BizPrice.GetSalePrice(uFood.itemInfo, Utils.ToDecimal(uFood.itemInfo.sale_prc), uFood.item_size, "B", SysParam.vip_type, false, drtype_no);
                                    if (priceRet.bResult)
                                    {
                                        realPrc = priceRet.Price.Value;
                                    }
                                    else
                                    {
                                        realPrc = uFood.itemInfo.big_saleprc.Value;
                                    }
                                }
                                else
                                {
                                    realPrc = uFood.org_prc * rate;
                                }
                            }
                            //口味
                            if (uFood.tasteInfos != null && uFood.tasteInfos.Count > 0)
                            {
                                foreach (var tasteInfo in uFood.tasteInfos)
                                {
                                    decimal taste_add = 0;
                                    // The regular-price option reads the surcharge from the taste
                                    // table, except for taste_no "-5", which uses its org_range.
                                    // The banquet option keeps the line's current add_range.
                                    if (rBtnCPrice.Checked)
                                    {
                                        if (tasteInfo.taste_no != "-5")
                                        {
                                            taste_add = Utils.ToDecimal(tasteLst.FirstOrDefault(p=>p.softid == deskInfo.softid && p.taste_no == tasteInfo.taste_no).add_range);
                                        }
                                        else
                                        {
                                            taste_add = Utils.ToDecimal(tasteInfo.org_range);
                                        }
                                    }
                                    else
                                    {
                                        taste_add = Utils.ToDecimal(tasteInfo.add_range);
                                    }
                                    // When qty_dou is "1", the surcharge counts only for the
                                    // quantity kept: item_qty − give_qty − ret_totalqty, so 5 − 1
                                    // − 1 = 3 units at 2 gives 6. addRange stays unscaled until
                                    // 1440.
                                    if (tasteInfo.qty_dou == "1")
                                        addRange += (uFood.item_qty - uFood.give_qty - uFood.ret_totalqty) * taste_add;
                                    else
                                        addRange += taste_add;
                                    // The stored surcharge is scaled by the rate and rounded to
                                    // two decimals, so 2 × 0.8 gives 1.60; when sell_way is "B"
                                    // the sign is flipped to −1.60.
                                    if (uFood.sell_way == "B")
                                    {
                                        posTastes.Add(new pos_detailtaste()
                                        {
                                            add_range = Utils.ToDecimal((-taste_add * rate).ToString("0.00")),
                                            item_id = uFood.itemInfo.item_id,
                                            sheet_no = deskInfo.sheet_no,
                                            sheet_sort = uFood.Sort,
                                            softid = SysParam.softId,
                                            taste_no = tasteInfo.taste_no,
                                            teste_txt = tasteInfo.taste_name,
                                            taste_type = tasteInfo.taste_type
                                        });
                                    }
                                    else
                                    {
                                        posTastes.Add(new pos_detailtaste()
                                        {
                                            add_range = Utils.ToDecimal((taste_add * rate).ToString("0.00")),
                                            item_id = uFood.itemInfo.item_id,
                                            sheet_no = deskInfo.sheet_no,
                                            sheet_sort = uFood.Sort,
                                            softid = SysParam.softId,
                                            taste_no = tasteInfo.taste_no,
                                            teste_txt = tasteInfo.taste_name,
                                            taste_type = tasteInfo.taste_type
                                        });
                                    }
                                }
                            }

                            // A primary line with a PrimaryId collects its children from the
                            // selected list, not from the whole cart.
                            if (uFood.itemInfo.isPrimary)
                            {
                                //处理明细价格
                                string primaryid = uFood.PrimaryId;
                                if (!string.IsNullOrWhiteSpace(primaryid))
                                {
                                    detail.posDetails = new List<pos_detailcs>();
                                    foreach (var ctrlDetail in uFoodLst)
                                    {
                                        // Any selected line with add_pri "1" has its sale_prc
                                        // overwritten by the cs add_amt found for this primary,
                                        // matched on chg_id and, for many_flag "1", also on
                                        // child_id. With no match, the line is skipped entirely,
                                        // child record included. The change lands on the cart's
                                        // own object.
                                        if (ctrlDetail.itemInfo.add_pri == "1")
                                        {
                                            bi_itemcs_detailParam csModel = csLst.FirstOrDefault(p => p.item_id == uFood.itemInfo.item_id && p.chg_id == ctrlDetail.itemInfo.item_id);
                                            if (uFood.itemInfo.many_flag == "1" && csModel == null)
                                            {
                                                csModel = csLst.FirstOrDefault(p => p.item_id == uFood.itemInfo.item_id && p.child_id == ctrlDetail.itemInfo.item_id);
                                            }
                                            if (csModel == null)
                                            {
                                                continue;
                                            }

                                            decimal add_amt = Utils.ToDecimal(csModel.add_amt);

                                            ctrlDetail.sale_prc = add_amt;
                                        }
                                        if (!ctrlDetail.itemInfo.isPrimary)
                                        {
                                            if (ctrlDetail.PrimaryId == primaryid)
                                            {
                                                // The child record is keyed by the primary's Sort
                                                // plus the child's ChildSort.
                                                pos_detailcs posDetail = new pos_detailcs();
                                                posDetail.child_id = ctrlDetail.itemInfo.item_id;

                                                posDetail.sheet_no = deskInfo.sheet_no;
                                                posDetail.sheet_sort = uFood.Sort;
                                                posDetail.softid = SysParam.softId;
                                                posDetail.child_sort = ctrlDetail.ChildSort;
                                                if (ctrlDetail.itemInfo.add_pri == "1")
                                                {
                                                    posDetail.add_range = ctrlDetail.sale_prc;
                                                }
                                                if (rBtnCPrice.Checked)
                                                {
                                                    bi_itemcs_detailParam csModel = new bi_itemcs_detailParam();
                                                    // On the regular-price path the add_range is
                                                    // reloaded from csLst when many_flag or itemcs_flag
                                                    // is "1"; if nothing matches, the earlier value
                                                    // stays.
                                                    if (uFood.itemInfo.many_flag == "1" || uFood.itemInfo.itemcs_flag == "1")
                                                    {
                                                        csModel = csLst.FirstOrDefault(p => p.item_id == uFood.itemInfo.item_id && (p.child_id == ctrlDetail.itemInfo.item_id || p.chg_id == ctrlDetail.itemInfo.item_id));
                                                    }
                                                    if (csModel != null)
                                                        posDetail.add_range = Utils.ToDecimal(csModel.add_amt);
                                                }
                                                // The unscaled add_range times the primary's
                                                // quantity goes into addRange, while the stored
                                                // value is scaled; 6 × 2 adds 12, and 4.8 is stored
                                                // at rate 0.8.
                                                addRange += Utils.ToDecimal(posDetail.add_range) * uFood.sjitem_qty;
                                                posDetail.add_range = posDetail.add_range * rate;
                                                detail.posDetails.Add(posDetail);
                                                if (ctrlDetail.tasteInfos != null && ctrlDetail.tasteInfos.Count > 0)
                                                {
                                                    foreach (var tasteInfo in ctrlDetail.tasteInfos)
                                                    {
                                                        decimal taste_add = 0;
                                                        if (rBtnCPrice.Checked)
                                                        {
                                                            if (tasteInfo.taste_no != "-5")
                                                            {
                                                                taste_add = Utils.ToDecimal(tasteLst.FirstOrDefault(p => p.softid == deskInfo.softid && p.taste_no == tasteInfo.taste_no).add_range);
                                                            }
                                                            else
                                                            {
                                                                taste_add = Utils.ToDecimal(tasteInfo.org_range) ;
                                                            }
                                                        }
                                                        else
                                                        {
                                                            taste_add = Utils.ToDecimal(tasteInfo.add_range);
                                                        }
                                                        // Child tastes with qty_dou "1" scale by the
                                                        // primary's sjitem_qty times the child's item_qty.
                                                        // Their records use the child's item_id and
                                                        // ChildSort, and for sell_way "B" they are always
                                                        // negative.
                                                        if (tasteInfo.qty_dou == "1")
                                                            addRange += uFood.sjitem_qty * ctrlDetail.itemInfo.item_qty * taste_add;
                                                        else
                                                            addRange += taste_add;
                                                        if (uFood.sell_way == "B")
                                                        {
                                                            posTastes.Add(new pos_detailtaste()
                                                            {
                                                                add_range = Utils.ToDecimal((-Math.Abs(taste_add * rate)).ToString("0.00")),
                                                                item_id = ctrlDetail.itemInfo.item_id,
                                                                sheet_no = deskInfo.sheet_no,
                                                                sheet_sort = ctrlDetail.ChildSort,
                                                                softid = SysParam.softId,
                                                                taste_no = tasteInfo.taste_no,
                                                                teste_txt = tasteInfo.taste_name,
                                                                taste_type = tasteInfo.taste_type
                                                            });
                                                        }
                                                        else
                                                        {
                                                            posTastes.Add(new pos_detailtaste()
                                                            {
                                                                add_range = Utils.ToDecimal((taste_add * rate).ToString("0.00")),
                                                                item_id = ctrlDetail.itemInfo.item_id,
                                                                sheet_no = deskInfo.sheet_no,
                                                                sheet_sort = ctrlDetail.ChildSort,
                                                                softid = SysParam.softId,
                                                                taste_no = tasteInfo.taste_no,
                                                                teste_txt = tasteInfo.taste_name,
                                                                taste_type = tasteInfo.taste_type
                                                            });
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }

                                }

                            }

                            // The unit price is rounded to two decimals before any amount is
                            // worked out from it.
                            realPrc = Utils.ToDecimal(realPrc.ToString("0.00"));
                            detail.sheet_sort = uFood.Sort;
                            detail.item_id = uFood.itemInfo.item_id;
                            detail.real_amt = realPrc * uFood.sjitem_qty;
                            detail.real_prc = realPrc;

                            // On the banquet path, org_prc and org_amt are set only when the new
                            // price is above the list price, and then they equal the new price.
                            if (realPrc > saleprc && rBtnPrice.Checked)
                            {
                                detail.org_prc = realPrc;
                                detail.org_amt = realPrc * uFood.sjitem_qty;
                            }

                            // On the regular-price path, org_prc is the found price for unit_type
                            // "B" and the list price otherwise.
                            if (rBtnCPrice.Checked)
                            {
                                if (uFood.unit_type == "B")
                                {
                                    detail.org_prc = realPrc;
                                    detail.org_amt = realPrc * uFood.sjitem_qty;
                                }
                                else
                                {
                                    detail.org_prc = saleprc;
                                    detail.org_amt = saleprc * uFood.sjitem_qty;
                                }
                            }

                            //是否宴席价也存在原价
                            var rudPriceAmt = BizSystem.GetValue("IsMoneyRudPriceAmt", false);
                            decimal dcipos = 0;
                            if (rBtnCPrice.Checked)
                            {
                                if (rudPriceAmt == "1")
                                {
                                    dcipos = BizPrice.GetPosdecimal(realPrc);

                                    detail.ml_amt = (realPrc - dcipos) * uFood.sjitem_qty;
                                    detail.real_amt = dcipos * uFood.sjitem_qty;
                                }
                                else if (rudPriceAmt == "2")
                                {
                                    dcipos = BizPrice.GetPosdecimal(realPrc * uFood.sjitem_qty);

                                    detail.ml_amt = realPrc * uFood.sjitem_qty - dcipos;
                                    detail.real_amt = dcipos;
                                }
                                else
                                {
                                    detail.ml_amt = 0;
                                    detail.real_amt = realPrc * uFood.sjitem_qty;
                                }
                            }
                            else
                            {
                                detail.ml_amt = 0;
                                detail.real_amt = realPrc * uFood.sjitem_qty;
                            }

                            decimal vip_integral = 0;
                            // Points are worked out from the final real_amt only for lines with
                            // is_integral set, and are 0 otherwise.
                            if (uFood.is_integral)
                            {
                                FrmMainOpt frmmain = new FrmMainOpt();
                                vip_integral = frmmain.GetVipIntegral(vip_info, zdvip_info, uFood.itemInfo, Utils.ToDecimal(detail.real_amt));
                            }
                            detail.vip_integral = vip_integral;
                            // Surcharges are scaled by the rate and rounded once for each line.
                            detail.add_amt = Utils.ToDecimal((addRange * rate).ToString("0.00"));
                            detail.spec_type = spec;
                            detail.sign_time = uFood.sign_time;
                            detail.xl_flag = "1";    //线路：0：后台，1：前台。默认给1

                            details.Add(detail);

                            //累计总的金额处理
                            dAmt += realPrc * uFood.sjitem_qty + Utils.ToDecimal((addRange * rate).ToString("0.00"));
                        }
                    }
                }

                decimal jian = 0;

                if (rBtnPrice.Checked)
                {
                    // Any rounding gap is taken off the first record: three lines at 40 repriced
                    // to a total of 100 become 33.33 each, the sum is 99.99, jian is −0.01, and
                    // the first real_amt becomes 33.34.
                    jian = (dAmt - dPay);
                }

                if (details.Count > 0)
                {
                    details[0].real_amt = (details[0].real_amt - jian);
                    details[0].org_amt = (details[0].org_amt - jian);
                }

                // The master row carries only softid, sheet_no and the dialog's sign time.
                master.softid = SysParam.softId;
                master.sheet_no = deskInfo.sheet_no;
                posSale.posTastes = posTastes;
                posSale.details = details;
                master.sign_time = sign_time;
                posSale.master = master;
                posSale.deskStatus = deskStatus;

                //保存宴席价
                BizResult result = bizPrc.UpdateBanqueDisPrc(posSale);
                // A failed save shows the error, but the cart is still reloaded and totalled
                // below.
                if (!result.bResult)
                {
                    MessageBoxEx.Show(this, "宴席价修改失败: " + result.errMsg);
                }

                // Reloads the sheet so the caller's cart shows the saved prices, then recomputes
                // its totals.
                uShoopCart.LoadingSaleDetail(deskInfo.sheet_no, deskInfo);

                uShoopCart.StatisTotal();

                //增加宴席价切换台位后金额不显示
                MILELOR.Food.Model.Static.StaticDelegate._RefreshOnPayPic(deskInfo, deskInfo.drtype_no, Utils.ToIntEx(deskInfo.people_nums), null, 0, Utils.ToDecimal(posSale.master.org_amt), posSale.master.discount);
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed, so btnEnsure still closes the dialog with
                // OK.
                Log.WriteLog(typeof(FrmMainOpt), ex);
            }
        }
    }
}
