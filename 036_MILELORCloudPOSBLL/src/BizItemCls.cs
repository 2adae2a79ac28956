/*
 * Builds and refreshes touch-screen rows of product category and subcategory buttons, and reports
 * clicks and page counts back through events. Each bind method writes the page size and softid
 * into the caller's query parameter and reads one page of categories through DalItemCls. It raises
 * a page-count event computed by GetPage. It then either creates new buttons or fills blank
 * BtnState slots prepared by LoadItemClsStyle. The width field and the bundle list in items are
 * shared across calls, so each bind overwrites what the previous one left. Clicks reach
 * subscribers with the clicked button as sender, whose Tag identifies the entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.DAL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Utility;
using System.Data;

namespace MILELOR.Cloud.POS.BLL
{
    //商品类别管理
    public class BizItemCls
    {
        /// <summary>
        /// E6展现手持大类的事件
        /// </summary>
        public event Action<Object, EventArgs> ItemClsChange;
        /// <summary>
        /// E6展现手持大类方法
        /// </summary>
        private void DoItemClsChange(object sender, EventArgs e)
        {
            // Every top-level button wired by the bind methods ends up here through
            // btnItemCls_Click. The sender passed on is the clicked button, whose Tag holds either
            // a cls_no or the bundle marker text. Nothing is raised when no handler is attached.
            if (ItemClsChange != null)
                ItemClsChange(sender, e);
        }

        /// <summary>
        /// E6展现手持子类事件
        /// </summary>
        public event Action<Object, EventArgs> ItemSubClsChange;
        /// <summary>
        /// E6展现手持子类方法
        /// </summary>
        private void DoItemClsSubChange(object sender, EventArgs e)
        {
            // Mirrors DoItemClsChange for the subcategory event and does nothing when no handler
            // is attached.
            if (ItemSubClsChange != null)
                ItemSubClsChange(sender, e);
        }

        /// <summary>
        /// E6展现大类每页数量事件
        /// </summary>
        public event Action<int> ItemClsPageSize;

        /// <summary>
        /// E6展现子类每页数量事件
        /// </summary>
        public event Action<int> ItemSubClsPageSize;


        /// <summary>
        /// Supplies the bundle-offer list. The bind methods query it with pageIndex 1 and pageSize
        /// 1, and afterwards test only items.Count &gt; 0 to decide whether a bundle button appears
        /// at all.
        /// </summary>
        private BizSpecPackMaster bizSpecPack = new BizSpecPackMaster();
       
        /// <summary>
        /// 商品类别
        /// </summary>
        DalItemCls itemCls = null;
        /// <summary>
        /// Button width in pixels, shared by every bind method. Each method first sets a target
        /// width (100, 150 or 90), then recomputes it as container width divided by the number of
        /// buttons that fit, so the row spans the container. Example: a 1000-pixel container with
        /// target 150 fits 6 buttons, each 166 pixels wide.
        /// </summary>
        int width = 100;
        /// <summary>
        /// Row height used only by BindSubItemCls for its vertical list outside the Book trade.
        /// Nothing in this class assigns it, so every vertically stacked subcategory button is 80
        /// pixels tall.
        /// </summary>
        int height = 80;
        /// <summary>
        /// 打包商品
        /// </summary>
        List<bi_item> items = new List<bi_item>();
        public BizItemCls()
        {
            // Only the category data object is created here. The items list starts empty and is
            // replaced only by trades that query bundles. Other trades keep whatever an earlier
            // call left, or the empty list if no query ran.
            itemCls = new DalItemCls();
        }
        /// <summary>
        /// E6展示大类手持显示
        /// </summary>
        /// <param name="ctrl"></param>
        /// <param name="param"></param>
        /// <param name="SW"></param>
        public void BindItemClsNew(Control ctrl, bi_clsparam param, int SW)
        {
            // Builds a fresh horizontal row of BtnStateCls category buttons in ctrl for one page.
            // SW above 800 gives 150-pixel targets and a 14-point default font; anything else
            // gives 90-pixel targets and 9 points. Any exception is logged, and ctrl is left
            // holding whatever buttons were added before it.
            try
            {
                DataTable dt = null;
                if (SW > 800)
                    width = 150;
                else
                    width = 90;
                // Buttons per page. For a 600-pixel control with SW 700 the target is 90, so
                // 600/90 gives 6 buttons, and the next step widens each one to 600/6 = 100 pixels.
                int clsSize = ctrl.Width / width;

                // Integer division drops the remainder. A 1000-pixel control with 6 buttons gets
                // 166-pixel buttons, and the row ends 4 pixels short of the right edge.
                width = ctrl.Width / clsSize;

                // The caller's bi_clsparam is changed in place, so it still carries this page size
                // and the current softid after the call returns.
                param.pageSize = clsSize;
                param.sortid = SysPara.softid;
                // Only the Gift and Pet trades reload the bundle list in this overload, whereas
                // the Panel overload and BindItemCls also include Trendy.
                if (SysPara.Trade == PosTrade.Gift || SysPara.Trade == PosTrade.Pet)
                {
                    bi_itemparam params1 = new bi_itemparam();
                    params1.softid = SysPara.softid;
                    params1.sechkey = "";
                    params1.pageIndex = 1;
                    params1.pageSize = 1;
                    // Only the Count of this result is used by this class; the bi_item contents
                    // are never read.
                    items = bizSpecPack.GetSpecPackMasterModel(params1);
                }

                bool isSpecPackClsTop = false;
                // A setting value of exactly "1" places the bundle entry first on page 1; any
                // other value appends it after the categories. The resulting flag is passed to
                // GetListNewBySort together with the page parameters.
                string value = BizSystem.GetValue(SysIds.SpecPackClsTop);

                if (value == "1" && items.Count > 0)
                {
                    isSpecPackClsTop = true;
                }

                bi_clsparam param1 = new bi_clsparam();
                param1.parentNo = "00";
                // Rows are drawn left to right in the order the query returns them for
                // param.pageIndex.
                dt = itemCls.GetListNewBySort(param, isSpecPackClsTop);
                // The bundle counts as one extra entry when pages are worked out. For example, 12
                // categories at 6 per page give 2 pages, but with a bundle 13 entries give 3.
                var clsCount = itemCls.GetCountCls(param);
                if (items.Count > 0)
                    clsCount++;
                // The subscriber receives a number of pages, not a page size.
                ItemClsPageSize(GetPage(clsCount, clsSize));

                // Old buttons and their fonts are disposed before the new row is drawn, so paging
                // back and forth does not pile up stale buttons. Refresh and Update repaint the
                // emptied control at once.
                DisposeChildren(ctrl);
                ctrl.Refresh();
                ctrl.Update();
                BtnStateCls btn = null;
                // x is the running left edge in pixels. It also serves as the first-button test,
                // so whichever button lands at x 0 starts checked.
                int x = 0;

                string strNo = string.Empty;
                // The leading bundle button appears only on page 1 and only when the setting is
                // "1"; later pages start directly with categories.
                if (value == "1" && items.Count > 0 && param.pageIndex == 1)
                {

                    strNo = "0" + Utils.ToStringEx(Utils.ToIntEx(strNo) + 1);
                    btn = new BtnStateCls();
                    // Tag holds the same marker text as the label. That is how a click subscriber
                    // can tell this button from a category button, whose Tag is a cls_no.
                    btn.Tag = "特价打包";
                    // Every button is as tall as the container, so the row is a single line.
                    btn.Size = new System.Drawing.Size(width, ctrl.Height);
                    btn.ButtonText = string.Format("{0}", UtilityHandler.TryStr("特价打包"));
                    btn.BorderType = BtnStateCls.BtnDockStyle.Normal;
                    btn.BorderSides = BtnStateCls.BtnBorderSides.BottomThin;
                    btn.BorderSidesColor = System.Drawing.Color.Gray;
                    btn.BorderColor = System.Drawing.Color.Gray;
                    btn.CheckedForeColor = System.Drawing.Color.FromArgb(9, 149, 255);
                    btn.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
                    btn.ButtonLostColor = System.Drawing.Color.FromArgb(237, 244, 250);
                    btn.ButtonGotColor = System.Drawing.Color.FromArgb(237, 244, 250);
                    float fontSize = 14;
                    if (SW <= 800)
                    {
                        fontSize = 9;
                    }
                    // A configured NewTouchClsFont size overrides the SW-based default. If
                    // converting it throws, the empty catch keeps 14 or 9.
                    try
                    {
                        fontSize = Convert.ToSingle(SysPara.Instance.setupOpSet.NewTouchClsFont);
                    }
                    catch { }
                    // Each button gets its own pair of Font objects, which DisposeChildren frees
                    // when the row is rebuilt.
                    btn.FontItem = new System.Drawing.Font("黑体", fontSize, FontStyle.Regular);
                    btn.CheckedFontItem = new System.Drawing.Font("黑体", fontSize, FontStyle.Bold);
                    btn.Click += new EventHandler(btnItemCls_Click);
                    btn.Location = new System.Drawing.Point(x, 0);
                    if (x == 0)
                    {
                        btn.Checked = true;
                    }
                    // x advances by exactly one button width, so buttons sit side by side with no
                    // gap.
                    x += btn.Width;
                    ctrl.Controls.Add(btn);
                }

                // Each row supplies cls_no for the Tag and cls_name for the label. This overload
                // shows the name alone, unlike the BtnState paths, which prefix it with the code
                // in brackets.
                if (dt.Rows.Count > 0)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        strNo = UtilityHandler.TryStr(dr["cls_no"]);
                        btn = new BtnStateCls();
                        btn.Tag = strNo;
                        btn.Size = new System.Drawing.Size(width, ctrl.Height);

                        btn.ButtonText = UtilityHandler.TryStr(dr["cls_name"]);
                        btn.BorderType = BtnStateCls.BtnDockStyle.Normal;

                        // Styling is chosen by SysPara.Trade. Book, Trendy and Pet get fixed
                        // colour sets, and all other trades get the grey bottom-bordered look.
                        // Only that last branch assigns FontItem and CheckedFontItem here.
                        if (SysPara.Trade == PosTrade.Book)
                        {
                            btn.ForeColor = System.Drawing.Color.Black;
                            btn.BackColor = System.Drawing.Color.FromArgb(255, 225, 204);
                            btn.ButtonLostColor = System.Drawing.Color.FromArgb(255, 225, 204);
                            btn.ButtonGotColor = System.Drawing.Color.FromArgb(204, 187, 184);
                            btn.BorderColor = System.Drawing.Color.FromArgb(247, 120, 37);
                            btn.BorderType = BtnStateCls.BtnDockStyle.Bottom | BtnStateCls.BtnDockStyle.Top;
                        }
                        else if (SysPara.Trade == PosTrade.Trendy)
                        {
                            btn.BorderColor = System.Drawing.Color.White;
                            btn.ForeColor = System.Drawing.Color.FromArgb(240, 240, 240);
                            btn.ButtonLostColor = System.Drawing.Color.FromArgb(50, 50, 50);
                            btn.ButtonGotColor = System.Drawing.Color.FromArgb(214, 107, 212);
                        }
                        else if (SysPara.Trade == PosTrade.Pet)
                        {
                            btn.BorderColor = System.Drawing.Color.White;
                            btn.ForeColor = System.Drawing.Color.FromArgb(240, 240, 240);
                            btn.ButtonLostColor = System.Drawing.Color.FromArgb(50, 50, 50);
                            btn.ButtonGotColor = System.Drawing.Color.FromArgb(54, 178, 111);
                        }
                        else
                        {
                            // Besides the drawn border sides, the control's own BorderStyle is
                            // turned off for this look.
                            btn.BorderStyle = BorderStyle.None;
                            btn.BorderColor = System.Drawing.Color.Gray;
                            btn.BorderSides = BtnStateCls.BtnBorderSides.BottomThin;
                            btn.BorderSidesColor = System.Drawing.Color.Gray;
                            btn.CheckedForeColor = System.Drawing.Color.FromArgb(9, 149, 255);
                            btn.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
                            btn.ButtonLostColor = System.Drawing.Color.FromArgb(237, 244, 250);
                            btn.ButtonGotColor = System.Drawing.Color.FromArgb(237, 244, 250);
                            float fontSize = 14;
                            if (SW <= 800)
                            {
                                fontSize = 9;
                            }
                            try
                            {
                                fontSize = Convert.ToSingle(SysPara.Instance.setupOpSet.NewTouchClsFont);
                            }
                            catch { }
                            btn.FontItem = new System.Drawing.Font("黑体", fontSize, FontStyle.Regular);
                            btn.CheckedFontItem = new System.Drawing.Font("黑体", fontSize, FontStyle.Bold);
                        }
                        // The handler is attached to a newly created button, so each button
                        // carries exactly one subscription.
                        btn.Click += new EventHandler(btnItemCls_Click);
                        btn.Location = new System.Drawing.Point(x, 0);
                        if (x == 0)
                        {
                            btn.Checked = true;
                        }
                        x += btn.Width;
                        ctrl.Controls.Add(btn);
                    }

                }

                // The trailing bundle button is added when a bundle exists and the setting is not
                // "1". This overload does not test pageIndex here, so the button follows the
                // categories of whichever page is bound. If the page has no categories, it lands
                // at x 0 and starts checked.
                if (items.Count > 0 && value != "1")
                {
                    strNo = "0" + Utils.ToStringEx(Utils.ToIntEx(strNo) + 1);
                    btn = new BtnStateCls();
                    btn.Tag = "特价打包";
                    btn.Size = new System.Drawing.Size(width, ctrl.Height);
                    btn.ButtonText = string.Format("{0}", UtilityHandler.TryStr("特价打包"));
                    btn.BorderType = BtnStateCls.BtnDockStyle.Normal;
                    btn.BorderSides = BtnStateCls.BtnBorderSides.BottomThin;
                    btn.BorderSidesColor = System.Drawing.Color.Gray;
                    btn.BorderColor = System.Drawing.Color.Gray;
                    btn.CheckedForeColor = System.Drawing.Color.FromArgb(9, 149, 255);
                    btn.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
                    btn.ButtonLostColor = System.Drawing.Color.FromArgb(237, 244, 250);
                    btn.ButtonGotColor = System.Drawing.Color.FromArgb(237, 244, 250);
                    float fontSize = 14;
                    if (SW <= 800)
                    {
                        fontSize = 9;
                    }
                    try
                    {
                        fontSize = Convert.ToSingle(SysPara.Instance.setupOpSet.NewTouchClsFont);
                    }
                    catch { }
                    btn.FontItem = new System.Drawing.Font("黑体", fontSize, FontStyle.Regular);
                    btn.CheckedFontItem = new System.Drawing.Font("黑体", fontSize, FontStyle.Bold);
                    btn.Click += new EventHandler(btnItemCls_Click);
                    btn.Location = new System.Drawing.Point(x, 0);
                    if (x == 0)
                    {
                        btn.Checked = true;
                    }
                    x += btn.Width;
                    ctrl.Controls.Add(btn);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizItemCls), ex);
            }
        }
        /// <summary>
        /// 初始化大类默认样式
        /// </summary>
        /// <param name="ctrl"></param>
        public void LoadItemClsStyle(Panel ctrl,Panel twoctrl)
        {
            // Prepares fixed slots for the Panel-based bind methods. It places one empty,
            // transparent BtnState per 100-pixel target across ctrl, plus a matching slot at the
            // same x in twoctrl. Both rows are sized from ctrl's width and height, so twoctrl
            // always gets as many slots as ctrl. BindItemClsNew(Panel) and BindTwoSubItemCls later
            // fill these slots by index instead of creating buttons.
            BtnState btn = null;
            BtnState btn2 = null;
            int x = 0;
            int clsSize =0;
            try
            {
                width = 100;
                // Example: an 850-pixel panel gives 850/100 = 8 slots, each 850/8 = 106 pixels
                // wide.
                clsSize = ctrl.Width / width;

                width = ctrl.Width / clsSize;
                int i = clsSize;

                // Unlike DisposeChildren, Controls.Clear only detaches the old slots from the
                // panels.
                ctrl.Controls.Clear();
                ctrl.Refresh();
                ctrl.Update();

                twoctrl.Controls.Clear();
                twoctrl.Refresh();
                twoctrl.Update();


                // Slots are added left to right, so a slot's index among the BtnState children
                // matches its position on screen, which GetitemCtrl relies on.
                for (int j = 1; j <= i; j++)
                {
                    btn = new BtnState();
                    btn.Size = new System.Drawing.Size(width, ctrl.Height);
                    btn.ButtonText = string.Empty;
                    btn.BorderType = DockStyle.Right;
                    btn.BorderColor = System.Drawing.Color.Transparent;
                    btn.ForeColor = System.Drawing.Color.Transparent;
                    btn.ButtonLostColor = System.Drawing.Color.Transparent;
                    btn.ButtonGotColor = System.Drawing.Color.Transparent;
                    btn.Location = new System.Drawing.Point(x, 0);

                    btn2 = new BtnState();
                    btn2.Size = new System.Drawing.Size(width, ctrl.Height);
                    btn2.ButtonText = string.Empty;
                    btn2.BorderType = DockStyle.Right;
                    btn2.BorderColor = System.Drawing.Color.Transparent;
                    btn2.ForeColor = System.Drawing.Color.Transparent;
                    btn2.ButtonLostColor = System.Drawing.Color.Transparent;
                    btn2.ButtonGotColor = System.Drawing.Color.Transparent;
                    btn2.Location = new System.Drawing.Point(x, 0);

                    twoctrl.Controls.Add(btn2);
                    // x advances once per pair, so each twoctrl slot sits at the same horizontal
                    // offset as its ctrl counterpart.
                    x += btn.Width;
                    ctrl.Controls.Add(btn);
                }
                // Both panels are repainted after all slots are in place, rather than once per
                // slot.
                ctrl.Refresh();
                ctrl.Update();
                twoctrl.Refresh();
                twoctrl.Update();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizItemCls), ex);
            }
        }

        /// <summary>
        /// 清空商品大类
        /// </summary>
        /// <param name="ctrl"></param>
        public void ClearItemCls(Panel ctrl)
        {
            // Returns every slot to the blank look LoadItemClsStyle gives it and unhooks
            // btnItemCls_Click, so a rebind does not add a second handler. Removing a newly
            // created delegate works because delegates to the same method on the same instance
            // compare equal. Checked is not touched here, unlike in ClearTwoItemCls.
            try
            {
                foreach (BtnState btn in ctrl.Controls.OfType<BtnState>())
                {
                    btn.Tag = string.Empty;
                    btn.ButtonText = string.Empty;
                    btn.BorderType = DockStyle.Right;
                    btn.BorderColor = System.Drawing.Color.Transparent;
                    btn.ForeColor = System.Drawing.Color.Transparent;
                    btn.ButtonLostColor = System.Drawing.Color.Transparent;
                    btn.ButtonGotColor = System.Drawing.Color.Transparent;
                    btn.Click -= new EventHandler(btnItemCls_Click);
                }
                ctrl.Refresh();
                ctrl.Update();
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(typeof(BizItemCls), ex);
            }
        }

        /// <summary>
        /// 清空商品子类
        /// </summary>
        /// <param name="ctrl"></param>
        public void ClearTwoItemCls(Panel ctrl)
        {
            // Blanks the subcategory slots the same way, but also clears Checked and unhooks
            // btnSubItemCls_Click, the handler BindTwoSubItemCls attaches.
            try
            {
                foreach (BtnState btn in ctrl.Controls.OfType<BtnState>())
                {
                    btn.Tag = string.Empty;
                    btn.ButtonText = string.Empty;
                    btn.Checked = false;
                    btn.BorderType = DockStyle.Right;
                    btn.BorderColor = System.Drawing.Color.Transparent;
                    btn.ForeColor = System.Drawing.Color.Transparent;
                    btn.ButtonLostColor = System.Drawing.Color.Transparent;
                    btn.ButtonGotColor = System.Drawing.Color.Transparent;
                    btn.Click -= new EventHandler(btnSubItemCls_Click);
                }
                ctrl.Refresh();
                ctrl.Update();
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(typeof(BizItemCls), ex);
            }
        }

        /// <summary>
        /// 获取分类容器可容纳数量
        /// </summary>
        /// <param name="ctrl"></param>
        /// <returns></returns>
        public int GetItemClsPageSize(Panel ctrl)
        {
            try
            {
                // The page size of a slot panel is simply the number of BtnState slots it holds.
                // If counting throws, the error is logged and 0 is returned.
                int pageSize = ctrl.Controls.OfType<BtnState>().Count();
                return pageSize;
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(typeof(BizItemCls), ex);
            }
            return 0;
        }

        /// <summary>
        /// 根据下标获取容器
        /// </summary>
        /// <param name="ctrl"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public BtnState GetitemCtrl(Control ctrl, int index = 0)
        {
            // Walks the BtnState children in Controls order, counting only BtnState controls, and
            // returns the one at the given index. An index past the last slot, or an exception,
            // gives null. Example: with 8 slots, index 7 is the rightmost and index 8 returns
            // null.
            BtnState ctrlItem = null;
            int i = 0;
            try
            {
                foreach (BtnState c in ctrl.Controls.OfType<BtnState>())
                {
                    if (i == index)
                    {
                        ctrlItem = c;
                        break;
                    }
                    i++;
                }
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(typeof(BizItemCls), ex);
            }
            return ctrlItem;
        }

        /// <summary>
        /// E6绑定大类
        /// </summary>
        /// <param name="ctrl"></param>
        /// <param name="param"></param>
        public void BindItemClsNew(Panel ctrl, bi_clsparam param)
        {
            // Fills the existing slots of a panel prepared by LoadItemClsStyle with one page of
            // top-level categories. The page size equals the slot count, so the query asks for
            // exactly as many rows as there are slots. Slots are blanked first, then filled from
            // index 0, and any slot past the last row stays blank.
            try
            {
                DataTable dt = null;

                string strNo = string.Empty;
                int x = 0;

                // Blanking first also detaches the previous click handlers, so each filled slot
                // ends up with a single btnItemCls_Click subscription.
                ClearItemCls(ctrl);

                int clsSize = GetItemClsPageSize(ctrl);
                param.pageSize = clsSize;
                param.sortid = SysPara.softid;

                bi_clsparam param1 = new bi_clsparam();
                param1.parentNo = "00";

                // Gift, Trendy and Pet reload the bundle list; other trades reuse items as an
                // earlier call left it.
                if (SysPara.Trade == PosTrade.Gift || SysPara.Trade == PosTrade.Trendy || SysPara.Trade == PosTrade.Pet)
                {
                    bi_itemparam params1 = new bi_itemparam();
                    params1.softid = SysPara.softid;
                    params1.sechkey = "";
                    params1.pageIndex = 1;
                    params1.pageSize = 1;
                    items = bizSpecPack.GetSpecPackMasterModel(params1);
                }
                bool isSpecPackClsTop = false;
                string value = BizSystem.GetValue(SysIds.SpecPackClsTop);
                if (value == "1" && items.Count > 0)
                {
                    isSpecPackClsTop = true;
                }
                // The query is limited to clsSize rows, the slot count.
                dt = itemCls.GetListNewBySort(param, isSpecPackClsTop);
                var clsCount = itemCls.GetCountCls(param);
                if (items.Count > 0) clsCount++;
                // page is kept because the trailing bundle check compares it with pageIndex. For
                // example, 13 entries with 6 slots give page 3, so the trailing bundle can only
                // appear on page 3.
                var page = GetPage(clsCount, clsSize);
                ItemClsPageSize(page);
                if (value == "1" && items.Count > 0 && param.pageIndex == 1)
                {
                    strNo = "0" + Utils.ToStringEx(Utils.ToIntEx(strNo) + 1);
                    // Here x is a slot index rather than a pixel offset, so the leading bundle
                    // always takes slot 0 and starts checked.
                    BtnState ctrlItem = GetitemCtrl(ctrl, x);
                    ctrlItem.Tag = "特价打包";
                    ctrlItem.ButtonText = string.Format("{0}", UtilityHandler.TryStr("特价打包"));
                    // Dark defaults are set first, and the trade branches below override them. The
                    // last branch repeats the defaults and sets only the pressed colour.
                    ctrlItem.BorderColor = System.Drawing.Color.White;
                    ctrlItem.ForeColor = System.Drawing.Color.FromArgb(240, 240, 240);
                    ctrlItem.ButtonLostColor = System.Drawing.Color.FromArgb(50, 50, 50);
                    if (SysPara.Trade == PosTrade.Book)
                    {
                        ctrlItem.ForeColor = System.Drawing.Color.Black;
                        ctrlItem.BackColor = System.Drawing.Color.FromArgb(255, 225, 204);
                        ctrlItem.ButtonLostColor = System.Drawing.Color.FromArgb(255, 225, 204);
                        ctrlItem.ButtonGotColor = System.Drawing.Color.FromArgb(204, 187, 184);
                        ctrlItem.BorderColor = System.Drawing.Color.FromArgb(247, 120, 37);
                    }
                    else if (SysPara.Trade == PosTrade.Trendy)
                    {
                        ctrlItem.BorderColor = System.Drawing.Color.White;
                        ctrlItem.ForeColor = System.Drawing.Color.FromArgb(240, 240, 240);
                        ctrlItem.ButtonLostColor = System.Drawing.Color.FromArgb(50, 50, 50);
                        ctrlItem.ButtonGotColor = System.Drawing.Color.FromArgb(214, 107, 212);
                    }
                    else if (SysPara.Trade == PosTrade.Pet)
                    {
                        ctrlItem.BorderColor = System.Drawing.Color.White;
                        ctrlItem.ForeColor = System.Drawing.Color.FromArgb(240, 240, 240);
                        ctrlItem.ButtonLostColor = System.Drawing.Color.FromArgb(50, 50, 50);
                        ctrlItem.ButtonGotColor = System.Drawing.Color.FromArgb(54, 178, 111);
                    }
                    else
                    {
                        ctrlItem.BorderColor = System.Drawing.Color.White;
                        ctrlItem.ForeColor = System.Drawing.Color.FromArgb(240, 240, 240);
                        ctrlItem.ButtonLostColor = System.Drawing.Color.FromArgb(50, 50, 50);
                        ctrlItem.ButtonGotColor = System.Drawing.Color.FromArgb(13, 202, 220);
                    }
                    ctrlItem.Click += new EventHandler(btnItemCls_Click);

                    if (x == 0)
                    {
                        ctrlItem.Checked = true;
                    }

                    x++;
                }

                // An empty table skips straight to the trailing bundle check, with x still
                // pointing at the next free slot.
                if (dt.Rows.Count > 0)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        strNo = UtilityHandler.TryStr(dr["cls_no"]);
                        BtnState ctrlItem = GetitemCtrl(ctrl, x);

                        // If the query returns more rows than there are slots, the extra rows find
                        // no slot and are skipped without advancing x.
                        if (ctrlItem == null) continue;
                        ctrlItem.Tag = strNo;
                        // The label puts the code in brackets before the name, for example
                        // [01]Drinks for cls_no 01.
                        ctrlItem.ButtonText = string.Format("[{0}]{1}", UtilityHandler.TryStr(dr["cls_no"]), UtilityHandler.TryStr(dr["cls_name"]));
                        if (SysPara.Trade == PosTrade.Book)
                        {
                            ctrlItem.ForeColor = System.Drawing.Color.Black;
                            ctrlItem.BackColor = System.Drawing.Color.FromArgb(255, 225, 204);
                            ctrlItem.ButtonLostColor = System.Drawing.Color.FromArgb(255, 225, 204);
                            ctrlItem.ButtonGotColor = System.Drawing.Color.FromArgb(204, 187, 184);
                            ctrlItem.BorderColor = System.Drawing.Color.FromArgb(247, 120, 37);
                            // Only Book changes BorderType; other trades keep the DockStyle.Right
                            // set by LoadItemClsStyle and ClearItemCls.
                            ctrlItem.BorderType = DockStyle.Fill;
                        }
                        else if (SysPara.Trade == PosTrade.Trendy)
                        {
                            ctrlItem.BorderColor = System.Drawing.Color.White;
                            ctrlItem.ForeColor = System.Drawing.Color.FromArgb(240, 240, 240);
                            ctrlItem.ButtonLostColor = System.Drawing.Color.FromArgb(50, 50, 50);
                            ctrlItem.ButtonGotColor = System.Drawing.Color.FromArgb(214, 107, 212);
                        }
                        else if (SysPara.Trade == PosTrade.Pet)
                        {
                            ctrlItem.BorderColor = System.Drawing.Color.White;
                            ctrlItem.ForeColor = System.Drawing.Color.FromArgb(240, 240, 240);
                            ctrlItem.ButtonLostColor = System.Drawing.Color.FromArgb(50, 50, 50);
                            ctrlItem.ButtonGotColor = System.Drawing.Color.FromArgb(54, 178, 111);
                        }
                        else
                        {
                            ctrlItem.BorderColor = System.Drawing.Color.White;
                            ctrlItem.ForeColor = System.Drawing.Color.FromArgb(240, 240, 240);
                            ctrlItem.ButtonLostColor = System.Drawing.Color.FromArgb(50, 50, 50);
                            ctrlItem.ButtonGotColor = System.Drawing.Color.FromArgb(13, 202, 220);
                        }
                        // ClearItemCls removed the old handler just before, so a slot reused
                        // across pages carries exactly one subscription.
                        ctrlItem.Click += new EventHandler(btnItemCls_Click);

                        // Only slot 0 is set checked. ClearItemCls does not reset Checked, so the
                        // other slots keep whatever Checked state they already had.
                        if (x == 0)
                        {
                            ctrlItem.Checked = true;
                        }

                        x++;
                    }
                }

                // The trailing bundle-offer entry is added only on the last page. If the last
                // slot is already taken, it is silently dropped because
                // GetitemCtrl returns null.
                if (items.Count > 0 && value != "1" && param.pageIndex == page)
                {
                    strNo = "0" + Utils.ToStringEx(Utils.ToIntEx(strNo) + 1);
                    BtnState ctrlItem = GetitemCtrl(ctrl, x);

                    if (ctrlItem != null)
                    {
                        // Tag gets the same marker text as the leading bundle slot, so subscribers
                        // see one value for the bundle wherever it sits.
                        ctrlItem.Tag = "特价打包";
                        ctrlItem.ButtonText = string.Format("{0}", UtilityHandler.TryStr("特价打包"));
                        ctrlItem.BorderColor = System.Drawing.Color.White;
                        ctrlItem.ForeColor = System.Drawing.Color.FromArgb(240, 240, 240);
                        ctrlItem.ButtonLostColor = System.Drawing.Color.FromArgb(50, 50, 50);

                        if (SysPara.Trade == PosTrade.Book)
                        {
                            ctrlItem.ForeColor = System.Drawing.Color.Black;
                            ctrlItem.BackColor = System.Drawing.Color.FromArgb(255, 225, 204);
                            ctrlItem.ButtonLostColor = System.Drawing.Color.FromArgb(255, 225, 204);
                            ctrlItem.ButtonGotColor = System.Drawing.Color.FromArgb(204, 187, 184);
                            ctrlItem.BorderColor = System.Drawing.Color.FromArgb(247, 120, 37);
                            ctrlItem.BorderType = DockStyle.Fill;
                        }
                        else if (SysPara.Trade == PosTrade.Trendy)
                        {
                            ctrlItem.BorderColor = System.Drawing.Color.White;
                            ctrlItem.ForeColor = System.Drawing.Color.FromArgb(240, 240, 240);
                            ctrlItem.ButtonLostColor = System.Drawing.Color.FromArgb(50, 50, 50);
                            ctrlItem.ButtonGotColor = System.Drawing.Color.FromArgb(214, 107, 212);
                        }
                        else if (SysPara.Trade == PosTrade.Pet)
                        {
                            ctrlItem.BorderColor = System.Drawing.Color.White;
                            ctrlItem.ForeColor = System.Drawing.Color.FromArgb(240, 240, 240);
                            ctrlItem.ButtonLostColor = System.Drawing.Color.FromArgb(50, 50, 50);
                            ctrlItem.ButtonGotColor = System.Drawing.Color.FromArgb(54, 178, 111);
                        }
                        else
                        {
                            ctrlItem.BorderColor = System.Drawing.Color.White;
                            ctrlItem.ForeColor = System.Drawing.Color.FromArgb(240, 240, 240);
                            ctrlItem.ButtonLostColor = System.Drawing.Color.FromArgb(50, 50, 50);
                            ctrlItem.ButtonGotColor = System.Drawing.Color.FromArgb(13, 202, 220);
                        }
                        ctrlItem.Click += new EventHandler(btnItemCls_Click);

                    }
                }
            }
            catch(Exception ex)
            {
                Log.WriteLog(typeof(BizItemCls), ex);
            }
        }

        /// <summary>
        /// E6绑定大类
        /// </summary>
        /// <param name="ctrl"></param>
        /// <param name="param"></param>
        public void BindItemCls(Control ctrl, bi_clsparam param)
        {
            // Variant of the top-level bind that always uses a 100-pixel target width. It disposes
            // and recreates BtnState buttons instead of reusing slots and labels each category as
            // [cls_no]cls_name. Like the Control overload of BindItemClsNew, it adds the leading
            // bundle only on page 1 and the trailing one whenever the setting is not "1".
            try
            {
                DataTable dt = null;
                BtnState btn = null;
                int y = 0;
                int clsSize = 0; ;
                string strNo = string.Empty;

                width = 100;
                // Example: a 720-pixel control fits 7 buttons, each widened to 720/7 = 102 pixels.
                clsSize = ctrl.Width / width;

                width = ctrl.Width / clsSize;

                param.pageSize = clsSize;
                param.sortid = SysPara.softid;

                bi_clsparam param1 = new bi_clsparam();
                param1.parentNo = "00";

                // The Trendy trade also reloads bundles here, unlike the SW overload.
                if (SysPara.Trade == PosTrade.Gift || SysPara.Trade == PosTrade.Trendy || SysPara.Trade == PosTrade.Pet)
                {
                    bi_itemparam params1 = new bi_itemparam();
                    params1.softid = SysPara.softid;
                    params1.sechkey = "";
                    params1.pageIndex = 1;
                    params1.pageSize = 1;
                    items = bizSpecPack.GetSpecPackMasterModel(params1);
                }
                bool isSpecPackClsTop = false;
                string value = BizSystem.GetValue(SysIds.SpecPackClsTop);
                if (value == "1" && items.Count > 0)
                {
                    isSpecPackClsTop = true;
                }
                dt = itemCls.GetListNewBySort(param, isSpecPackClsTop);
                var clsCount = itemCls.GetCountCls(param);
                if (items.Count > 0) clsCount++;
                ItemClsPageSize(GetPage(clsCount, clsSize));


                // The previous buttons are disposed before the new ones are created. BtnState
                // children have no fonts freed by DisposeChildren.
                DisposeChildren(ctrl);
                ctrl.Refresh();
                ctrl.Update();

                if (value == "1" && items.Count > 0 && param.pageIndex == 1)
                {
                    strNo = "0" + Utils.ToStringEx(Utils.ToIntEx(strNo) + 1);
                    btn = new BtnState();
                    btn.Tag = "特价打包";
                    btn.Size = new System.Drawing.Size(width, ctrl.Height);
                    btn.ButtonText = string.Format("{0}", UtilityHandler.TryStr("特价打包"));
                    btn.BorderType = DockStyle.Right;
                    btn.BorderColor = System.Drawing.Color.White;
                    btn.ForeColor = System.Drawing.Color.FromArgb(240, 240, 240);
                    btn.ButtonLostColor = System.Drawing.Color.FromArgb(50, 50, 50);
                    // The leading bundle's pressed colour differs only for Pet; every other trade,
                    // Book and Trendy included, shares one colour.
                    if (SysPara.Trade == PosTrade.Pet)
                    {
                        btn.ButtonGotColor = System.Drawing.Color.FromArgb(54, 178, 111);
                    }
                    else
                    {
                        btn.ButtonGotColor = System.Drawing.Color.FromArgb(13, 202, 220);
                    }
                    btn.Click += new EventHandler(btnItemCls_Click);
                    btn.Location = new System.Drawing.Point(y, 0);
                    if (y == 0)
                    {
                        btn.Checked = true;
                    }
                    y += btn.Width;
                    ctrl.Controls.Add(btn);
                }

                if (dt.Rows.Count > 0)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        strNo = UtilityHandler.TryStr(dr["cls_no"]);
                        btn = new BtnState();
                        btn.Tag = strNo;
                        btn.Size = new System.Drawing.Size(width, ctrl.Height);
                        // The label puts the code in brackets before the name, as the slot-based
                        // overload does.
                        btn.ButtonText = string.Format("[{0}]{1}", UtilityHandler.TryStr(dr["cls_no"]), UtilityHandler.TryStr(dr["cls_name"]));
                        btn.BorderType = DockStyle.Right;

                        if (SysPara.Trade == PosTrade.Book)
                        {
                            btn.ForeColor = System.Drawing.Color.Black;
                            btn.BackColor = System.Drawing.Color.FromArgb(255, 225, 204);
                            btn.ButtonLostColor = System.Drawing.Color.FromArgb(255, 225, 204);
                            btn.ButtonGotColor = System.Drawing.Color.FromArgb(204, 187, 184);
                            btn.BorderColor = System.Drawing.Color.FromArgb(247, 120, 37);
                            btn.BorderType = DockStyle.Fill;
                        }
                        else if (SysPara.Trade == PosTrade.Trendy)
                        {
                            btn.BorderColor = System.Drawing.Color.White;
                            btn.ForeColor = System.Drawing.Color.FromArgb(240, 240, 240);
                            btn.ButtonLostColor = System.Drawing.Color.FromArgb(50, 50, 50);
                            btn.ButtonGotColor = System.Drawing.Color.FromArgb(214, 107, 212);
                        }
                        else if (SysPara.Trade == PosTrade.Pet)
                        {
                            btn.BorderColor = System.Drawing.Color.White;
                            btn.ForeColor = System.Drawing.Color.FromArgb(240, 240, 240);
                            btn.ButtonLostColor = System.Drawing.Color.FromArgb(50, 50, 50);
                            btn.ButtonGotColor = System.Drawing.Color.FromArgb(54, 178, 111);
                        }
                        else
                        {
                            btn.BorderColor = System.Drawing.Color.White;
                            btn.ForeColor = System.Drawing.Color.FromArgb(240, 240, 240);
                            btn.ButtonLostColor = System.Drawing.Color.FromArgb(50, 50, 50);
                            btn.ButtonGotColor = System.Drawing.Color.FromArgb(13, 202, 220);
                        }
                        btn.Click += new EventHandler(btnItemCls_Click);
                        // y is a horizontal pixel offset despite its name; buttons are placed left
                        // to right and the one at 0 starts checked.
                        btn.Location = new System.Drawing.Point(y, 0);
                        if (y == 0)
                        {
                            btn.Checked = true;
                        }
                        y += btn.Width;
                        ctrl.Controls.Add(btn);
                    }
                }

                // The trailing bundle is appended after the categories of whichever page is bound,
                // with one pressed colour for every trade.
                if (items.Count > 0 && value != "1")
                {
                    strNo = "0" + Utils.ToStringEx(Utils.ToIntEx(strNo) + 1);
                    btn = new BtnState();
                    btn.Tag = "特价打包";
                    btn.Size = new System.Drawing.Size(width, ctrl.Height);
                    btn.ButtonText = string.Format("{0}", UtilityHandler.TryStr("特价打包"));
                    btn.BorderType = DockStyle.Right;
                    btn.BorderColor = System.Drawing.Color.White;
                    btn.ForeColor = System.Drawing.Color.FromArgb(240, 240, 240);
                    btn.ButtonLostColor = System.Drawing.Color.FromArgb(50, 50, 50);
                    btn.ButtonGotColor = System.Drawing.Color.FromArgb(13, 202, 220);
                    btn.Click += new EventHandler(btnItemCls_Click);
                    btn.Location = new System.Drawing.Point(y, 0);
                    if (y == 0)
                    {
                        btn.Checked = true;
                    }
                    y += btn.Width;
                    ctrl.Controls.Add(btn);

                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizItemCls), ex);
            }
        }

        /// <summary>
        /// Ceiling division of entries by page size. For example, 12 entries at 6 per page give 2
        /// pages, 13 give 3, and 0 entries give 0 pages. clsSize must be nonzero, since both
        /// branches divide by it.
        /// </summary>
        public int GetPage(int clsCount, int clsSize)
        {
            int page = 0;
            if (clsCount % clsSize == 0)
                page = clsCount / clsSize;
            else
            {
                page = clsCount / clsSize + 1;
            }
            return page;
        }

        /// <summary>
        /// E6手持绑定子类
        /// </summary>
        /// <param name="ctrl"></param>
        /// <param name="param"></param>
        public void BindSubItemClsNew(Control ctrl, bi_clsparam param, int SW)
        {
            // Builds a horizontal row of BtnStateCls subcategory buttons for one page. Sizing
            // follows SW exactly as in the Control overload of BindItemClsNew, and each button is
            // hooked to btnSubItemCls_Click. No bundle entry is involved, so the page count comes
            // straight from the category count.
            try
            {
                DataTable dt = null;
                BtnStateCls btn = null;
                int x = 0;
                int clsSize = 0;
                // The row is emptied before the new sizes are worked out.
                ctrl.Controls.Clear();
                ctrl.Update();

                if (SW > 800)
                    width = 150;
                else
                    width = 90;
                clsSize = ctrl.Width / width;
                // Integer division again: with SW 1024 and an 800-pixel control, 800/150 gives 5
                // buttons of 160 pixels.
                width = ctrl.Width / clsSize;

                param.pageSize = clsSize;
                param.sortid = SysPara.softid;
                // false means subcategory queries never reserve a position for the bundle.
                dt = itemCls.GetListNewBySort(param, false);

                ItemSubClsPageSize(GetPage(itemCls.GetCountCls(param), clsSize));

                if (dt.Rows.Count > 0)
                {
                    // The control is made visible only when there are rows. With none, it is left
                    // empty and keeps whatever visibility it had.
                    ctrl.Visible = true;
                    foreach (DataRow dr in dt.Rows)
                    {
                        btn = new BtnStateCls();
                        btn.Tag = UtilityHandler.TryStr(dr["cls_no"]);
                        btn.Size = new System.Drawing.Size(width, ctrl.Height);
                        btn.ButtonText = UtilityHandler.TryStr(dr["cls_name"]);
                        btn.BorderType = BtnStateCls.BtnDockStyle.Normal;
                        // The handler is attached before styling, to each newly created button
                        // once.
                        btn.Click += new EventHandler(btnSubItemCls_Click);


                        // Book buttons are positioned inside their own branch and get orange
                        // borders top and bottom. All other trades share one layout in which only
                        // the pressed colour varies.
                        if (SysPara.Trade == PosTrade.Book)
                        {
                            btn.Height = ctrl.Height;
                            btn.Width = width;
                            btn.Location = new System.Drawing.Point(x, 0);
                            if (x == 0)
                            {
                                btn.Checked = true;
                            }
                            x += btn.Width;
                            btn.ForeColor = System.Drawing.Color.Black;
                            btn.BackColor = System.Drawing.Color.FromArgb(255, 225, 204);
                            btn.ButtonLostColor = System.Drawing.Color.FromArgb(255, 225, 204);
                            btn.ButtonGotColor = System.Drawing.Color.FromArgb(204, 187, 184);
                            btn.BorderColor = System.Drawing.Color.FromArgb(247, 120, 37);
                            btn.BorderType = BtnStateCls.BtnDockStyle.Bottom | BtnStateCls.BtnDockStyle.Top;
                        }
                        else
                        {
                            if (SysPara.Trade == PosTrade.Trendy)
                            {
                                btn.ButtonGotColor = System.Drawing.Color.FromArgb(214, 107, 212);
                            }
                            else if(SysPara.Trade == PosTrade.Pet)
                            {
                                 btn.ButtonGotColor = System.Drawing.Color.FromArgb(54, 178, 111);
                            }
                            else
                            {
                                btn.ButtonGotColor = System.Drawing.Color.FromArgb(9, 149, 255);
                            }
                            btn.BorderSides = BtnStateCls.BtnBorderSides.BottomThin;
                            btn.BorderSidesColor = System.Drawing.Color.Gray;
                            btn.ButtonLostColor = System.Drawing.Color.FromArgb(237, 244, 250);
                            btn.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
                            btn.BorderColor = System.Drawing.Color.FromArgb(9, 149, 255);
                            float fontSize = 14;
                            if (SW <= 800)
                            {
                                fontSize = 9;
                            }
                            // A configured NewTouchClsFont size overrides the 14 or 9 default; a
                            // failed conversion keeps the default.
                            try
                            {
                                fontSize = Convert.ToSingle(SysPara.Instance.setupOpSet.NewTouchClsFont);
                            }
                            catch { }
                            btn.FontItem = new System.Drawing.Font("黑体", fontSize, FontStyle.Regular);
                            btn.CheckedFontItem = new System.Drawing.Font("黑体", fontSize, FontStyle.Bold);


                            // Both branches place buttons left to right with x advancing by the
                            // width, and the first one starts checked.
                            btn.Location = new System.Drawing.Point(x, 0);
                            if (x == 0)
                            {
                                btn.Checked = true;
                            }
                            x += btn.Width;
                        }

                        ctrl.Controls.Add(btn);
                    }
                    ctrl.Refresh();
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizItemCls), ex);
            }
        }

        /// <summary>
        /// E6二级分类
        /// </summary>
        /// <param name="ctrl"></param>
        /// <param name="param"></param>
        public void BindTwoSubItemCls(Panel ctrl, bi_clsparam param)
        {
            // Slot-based subcategory bind for the second panel filled by LoadItemClsStyle. Slots
            // are blanked first, then filled from index 0 with [cls_no]cls_name labels and hooked
            // to btnSubItemCls_Click.
            try
            {
                DataTable dt = null;
                BtnState ctrlItem;

                int x = 0;
                ClearTwoItemCls(ctrl);

                // Controls.Count counts every child, while GetitemCtrl indexes only BtnState
                // children; for a panel built by LoadItemClsStyle the two numbers agree.
                param.pageSize = ctrl.Controls.Count;
                param.sortid = SysPara.softid;
                dt = itemCls.GetListNewBySort(param, false);
                // The subcategory page count uses the same slot count as the query's page size.
                ItemSubClsPageSize(GetPage(itemCls.GetCountCls(param), param.pageSize));

                if (dt.Rows.Count > 0)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        // Rows beyond the last slot get null here and are skipped.
                        ctrlItem = GetitemCtrl(ctrl, x);
                        if (ctrlItem == null) continue;
                        ctrlItem.Tag = UtilityHandler.TryStr(dr["cls_no"]);
                        ctrlItem.ButtonText = string.Format("[{0}]{1}", UtilityHandler.TryStr(dr["cls_no"]), UtilityHandler.TryStr(dr["cls_name"]));

                        if (SysPara.Trade == PosTrade.Book)
                        {
                            ctrlItem.ForeColor = System.Drawing.Color.Black;
                            ctrlItem.BackColor = System.Drawing.Color.FromArgb(255, 225, 204);
                            ctrlItem.ButtonLostColor = System.Drawing.Color.FromArgb(255, 225, 204);
                            ctrlItem.ButtonGotColor = System.Drawing.Color.FromArgb(204, 187, 184);
                            ctrlItem.BorderColor = System.Drawing.Color.FromArgb(247, 120, 37);
                            ctrlItem.BorderType = DockStyle.Fill;
                        }
                        else if (SysPara.Trade == PosTrade.Trendy)
                        {
                            ctrlItem.BorderColor = System.Drawing.Color.White;
                            ctrlItem.ForeColor = System.Drawing.Color.FromArgb(240, 240, 240);
                            ctrlItem.ButtonLostColor = System.Drawing.Color.FromArgb(50, 50, 50);
                            ctrlItem.ButtonGotColor = System.Drawing.Color.FromArgb(214, 107, 212);
                        }
                        else if (SysPara.Trade == PosTrade.Pet)
                        {
                            ctrlItem.BorderColor = System.Drawing.Color.White;
                            ctrlItem.ForeColor = System.Drawing.Color.FromArgb(240, 240, 240);
                            ctrlItem.ButtonLostColor = System.Drawing.Color.FromArgb(50, 50, 50);
                            ctrlItem.ButtonGotColor = System.Drawing.Color.FromArgb(54, 178, 111);
                        }
                        else
                        {
                            ctrlItem.BorderColor = System.Drawing.Color.White;
                            ctrlItem.ForeColor = System.Drawing.Color.FromArgb(240, 240, 240);
                            ctrlItem.ButtonLostColor = System.Drawing.Color.FromArgb(50, 50, 50);
                            ctrlItem.ButtonGotColor = System.Drawing.Color.FromArgb(13, 202, 220);
                        }
                        // ClearTwoItemCls removed the previous btnSubItemCls_Click, so each slot
                        // holds one subscription after binding.
                        ctrlItem.Click += new EventHandler(btnSubItemCls_Click);

                        // Checked is set on every filled slot: true for slot 0 and false for the
                        // rest. Unfilled slots were already cleared by ClearTwoItemCls.
                        if (x == 0)
                        {
                            ctrlItem.Checked = true;
                        }
                        else
                        {
                            ctrlItem.Checked = false;
                        }
                        x++;
                    }
                }
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(typeof(BizItemCls), ex);
            }
        }
        /// <summary>
        /// 绑定子类
        /// </summary>
        /// <param name="ctrl"></param>
        /// <param name="param"></param>
        public void BindSubItemCls(Control ctrl, bi_clsparam param)
        {
            // Creates BtnState subcategory buttons from scratch. Book lays them out in one row
            // with 100-pixel targets, like BindItemCls. Every other trade stacks them vertically,
            // each 80 pixels high and as wide as ctrl.
            try
            {
                DataTable dt = null;
                BtnState btn = null;
                int y = 0;
                int clsSize = 0;
                DisposeChildren(ctrl);
                ctrl.Update();
                // DoEvents lets pending messages run, so the emptied control is redrawn before the
                // data query. It is called again after each button is added, which also lets other
                // queued input run mid-loop.
                Application.DoEvents();

                if (SysPara.Trade == PosTrade.Book)
                {
                    // Book pages horizontally: a 500-pixel control gives 5 buttons of 100 pixels.
                    width = 100;
                    clsSize = ctrl.Width / width;
                    width = ctrl.Width / clsSize;
                    param.pageSize = clsSize;
                }
                else
                {
                    // Rows that fit vertically, at least one: a 400-pixel-high control gives 5
                    // rows of 80, and a 50-pixel one still gets 1.
                    clsSize = (ctrl.Height / height);
                    if (clsSize == 0)
                        clsSize = 1;
                    width = ctrl.Height / clsSize;
                    param.pageSize = clsSize;
                }
                param.sortid = SysPara.softid;
                dt = itemCls.GetListNewBySort(param, false);
                // The page count uses the same clsSize as the query, whether it came from width or
                // height.
                ItemSubClsPageSize(GetPage(itemCls.GetCountCls(param), clsSize));

                if (dt.Rows.Count > 0)
                {
                    ctrl.Visible = true;
                    foreach (DataRow dr in dt.Rows)
                    {
                        btn = new BtnState();
                        btn.Tag = UtilityHandler.TryStr(dr["cls_no"]);
                        btn.ButtonText = string.Format("{0}", UtilityHandler.TryStr(dr["cls_name"]));
                        btn.BorderType = DockStyle.Bottom;
                        // Hooked once per newly created button; the container was emptied by
                        // DisposeChildren beforehand.
                        btn.Click += new EventHandler(btnSubItemCls_Click);

                        if (SysPara.Trade == PosTrade.Book)
                        {
                            // Book buttons take the full container height and move right by width,
                            // so here y is a horizontal offset.
                            btn.Height = ctrl.Height;
                            btn.Width = width;
                            btn.Location = new System.Drawing.Point(y, 0);
                            if (y == 0)
                            {
                                btn.Checked = true;
                            }
                            y += btn.Width;
                            btn.ForeColor = System.Drawing.Color.Black;
                            btn.BackColor = System.Drawing.Color.FromArgb(255, 225, 204);
                            btn.ButtonLostColor = System.Drawing.Color.FromArgb(255, 225, 204);
                            btn.ButtonGotColor = System.Drawing.Color.FromArgb(204, 187, 184);
                            btn.BorderColor = System.Drawing.Color.FromArgb(247, 120, 37);
                            btn.BorderType = DockStyle.Fill;
                        }
                        else
                        {
                            if (SysPara.Trade == PosTrade.Trendy)
                            {
                                btn.ButtonGotColor = System.Drawing.Color.FromArgb(214, 107, 212);
                            }
                            else if (SysPara.Trade == PosTrade.Pet)
                            {
                                btn.ButtonGotColor = System.Drawing.Color.FromArgb(54, 178, 111);
                            }
                            else
                            {
                                btn.ButtonGotColor = System.Drawing.Color.FromArgb(13, 202, 220);
                            }
                            btn.ButtonLostColor = System.Drawing.Color.FromArgb(231, 241, 238);
                            btn.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
                            btn.BorderColor = System.Drawing.Color.FromArgb(186, 186, 186);
                            btn.Height = height;
                            btn.Width = ctrl.Width;
                            // Non-Book buttons stack downward, with y advancing by the 80-pixel
                            // height; the first one at y 0 starts checked.
                            btn.Location = new System.Drawing.Point(0, y);
                            if (y == 0)
                            {
                                btn.Checked = true;
                            }
                            y += btn.Height;
                        }

                        ctrl.Controls.Add(btn);
                        // Pumping messages after each add lets the list appear button by button.
                        Application.DoEvents();
                    }
                    ctrl.Refresh();
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizItemCls), ex);
            }
        }

        /// <summary>
        /// 商品大类点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnItemCls_Click(object sender, EventArgs e)
        {
            // Shared click target for every top-level button, bundle entries included, from all
            // three top-level bind methods.
            DoItemClsChange(sender, e);
        }

        /// <summary>
        /// Copies the child list first, because disposing a child removes it from ctrl.Controls and
        /// would break a loop over the live collection. Fonts are read before Dispose and freed
        /// afterwards, and only for BtnStateCls, whose bind code creates two Font objects per
        /// button. BtnState children are disposed without touching fonts. The final Clear empties
        /// anything still attached.
        /// </summary>
        private static void DisposeChildren(Control ctrl)
        {
            foreach (Control c in ctrl.Controls.Cast<Control>().ToList())
            {
                BtnStateCls b = c as BtnStateCls;
                Font f1 = b != null ? b.FontItem : null;
                Font f2 = b != null ? b.CheckedFontItem : null;
                c.Dispose();
                if (f1 != null) f1.Dispose();
                if (f2 != null) f2.Dispose();
            }
            ctrl.Controls.Clear();
        }

        /// <summary>
        /// 商品子类点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSubItemCls_Click(object sender, EventArgs e)
        {
            // Raised for subcategory buttons from BindSubItemClsNew, BindTwoSubItemCls and
            // BindSubItemCls; the sender is the clicked button, with cls_no in its Tag.
            ItemSubClsChange(sender, e);
        }
        /// <summary>
        /// 商品子类数量
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public int GetSubItemClsNum(bi_clsparam param)
        {
            // Stamps the current softid into the caller's parameter before counting, as the bind
            // methods do.
            param.sortid = SysPara.softid;
            return itemCls.GetCountCls(param);
        }

        /// <summary>
        /// 商品子类数量
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public int GetItemClsNum(bi_clsparam param)
        {
            // Counts through GetCountClsItems rather than GetCountCls, so it uses a different data
            // query than GetSubItemClsNum.
            param.sortid = SysPara.softid;
            return itemCls.GetCountClsItems(param);
        }
        /// <summary>
        /// 商品类别列表
        /// </summary>
        public List<bi_cls> GetBiClsList(bi_clsparam param)
        {
            // Maps each row from DalItemCls.GetList to a bi_cls holding name, code and parent
            // code. A failure part way through is logged, and the rows mapped so far are returned.
            List<bi_cls> lstBiCls = new List<bi_cls>();
            try
            {
                bi_cls biclsinfo;
                DalItemCls dalClss = new DalItemCls();
                // A fresh DalItemCls is used here rather than the itemCls field; no control is
                // touched.
                DataTable dt = dalClss.GetList(param);
                for (int i = 0; i < dt.Rows.Count;i++)
                {
                    biclsinfo = new bi_cls();
                    biclsinfo.cls_name = Utils.ToStringEx(dt.Rows[i]["cls_name"]);
                    biclsinfo.cls_no = Utils.ToStringEx(dt.Rows[i]["cls_no"]);
                    biclsinfo.parent_no = Utils.ToStringEx(dt.Rows[i]["parent_no"]);
                    lstBiCls.Add(biclsinfo);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizItemCls), ex);
            }
            return lstBiCls;
        }




        /// <summary>
        /// 根据类别编码获取类别名称
        /// </summary>
        /// <param name="clsNo"></param>
        /// <returns></returns>
        public bi_cls GetClsInfo(string clsNo)
        {
            // A blank or whitespace clsNo returns a bi_cls whose only value is the placeholder
            // name. Otherwise the first row of the lookup is used. A null or empty table, or an
            // exception, returns the empty bi_cls created here.
            bi_cls bicls = new bi_cls();
            try
            {
                if (String.IsNullOrWhiteSpace(clsNo))
                {
                    bicls.cls_name = "未知分类";
                    return bicls;
                }
                DalItemCls dalClss = new DalItemCls();
                DataTable dt = dalClss.GetClsInfo(clsNo);
                // The loop breaks after the first row, so later rows for the same code are
                // ignored.
                if (dt != null)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        bicls = new bi_cls();
                        bicls.cls_name = Utils.ToStringEx(dt.Rows[i]["cls_name"]);
                        bicls.cls_no = Utils.ToStringEx(dt.Rows[i]["cls_no"]);
                        break;
                    }
                }
                
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizItemCls), ex);
            }
            return bicls;
        }

        /// <summary>
        /// 商品类别字符串列表[供小票打印]
        /// </summary>
        public List<string> GetBiClsList(int softid, out List<string> clsOther)
        {
            // Produces fixed-layout lines for receipt printing: a six-character code followed by
            // the name. clsOther is created before the try, so callers always receive a list, even
            // when the query fails.
            string sLine = string.Empty;
            string clsno = string.Empty;
            List<string> lines = new List<string>();
            clsOther = new List<string>();
            try
            {
                DalItemCls c = new DalItemCls();
                // This overload takes softid as an argument rather than reading SysPara.softid.
                DataTable dt = c.GetClsList(softid);
                for (var i = 0; i < dt.Rows.Count; i++)
                {
                    clsno = Utils.ToStringEx(dt.Rows[i]["cls_no"]);
                    // Codes longer than six characters are not printed; a message naming the code
                    // and name is collected in clsOther instead. Shorter codes are padded with
                    // zeros, so 01 becomes 010000 and 0102 becomes 010200.
                    if (clsno.Length > 6)
                    {
                        clsOther.Add("商品类别" + clsno + " " + Utils.ToStringEx(dt.Rows[i]["cls_name"]) + "分级过多,只支持3级分类");
                        continue;
                    }
                    else
                    {
                        clsno = clsno.PadRight(6, '0');
                    }
                    sLine = clsno.PadRight(6, '0');
                    // The name is formatted by Print.GetOrderDishesText with 10 and appended
                    // directly after the code, with no separator.
                    sLine += Print.GetOrderDishesText(Utils.ToStringEx(dt.Rows[i]["cls_name"]), 10);
                    lines.Add(sLine);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizItemCls), ex);
            }
            return lines;
        }
    }
}
