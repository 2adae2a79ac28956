/*
 * Builds the controls of several POS screen areas inside WinForms panels: a grid of item tiles
 * whose last cell is a paging tile, a strip of category labels, rows for the shopping list with an
 * operation bar, and a grid of payment-method tiles above a budget display. Each Draw method
 * clears its panel through Invoke, works out how many fixed-size cells fit, spreads the leftover
 * pixels as gaps or extra size, and adds new controls. Most cells are created hidden for the
 * caller to fill and show. Click handlers are copied from the public events and delegate fields
 * while drawing, so they must be set before a Draw call.
 */
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model.Control;
using MILELOR.Cloud.POS.Model.Item;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.Pub.Controller;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace MILELOR.Cloud.POS.Pub.DrawControl
{
    public class DrawUCControl
    {

        #region 点击事件
        /// <summary>
        /// Each item tile gets a new EventHandler built from this event's current handlers, so
        /// handlers added after DrawItemControl reach tiles only after the next redraw.
        /// </summary>
        public event Action<Object, EventArgs> Item_Click;
        /// <summary>
        /// Copied onto each category label's Click when the strip is drawn; same snapshot rule as
        /// Item_Click.
        /// </summary>
        public event Action<Object, EventArgs> Catefory_Click;

        /// <summary>
        /// Attached to the Click of each ShoppingControl row made by the panel-sized
        /// DrawShoppingControl overload; the item-list overload does not wire it.
        /// </summary>
        public event Action<Object, EventArgs> Shopping_Click;
        /// <summary>
        /// Forwarded to the operation bar's own ShoppingOperation_Click event when that bar is
        /// created.
        /// </summary>
        public event Action<Object, string> ShoppingOperation_Click;
        /// <summary>
        /// Subscribed to the paging tile's NextPage event at draw time; if null, the paging tile
        /// gets no handler.
        /// </summary>
        public Action<int> NextPage=null;
        #endregion

        #region 快品台
        /// <summary>
        /// 绘制自选台
        /// </summary>
        public void DrawItemControl(Panel panel, ItemControlConfig itemControlConfig)
        {
            // Returns before clearing, so a zero-sized panel keeps whatever controls it already
            // had.
            if (panel.Width <= 0 || panel.Height <= 0) return;
            // These defaults are the same tile size GenControl and GenPageControl use when no
            // config is given.
            int intWidth=126;int intHeight=99;
            if (itemControlConfig != null)
            { 
                intWidth = itemControlConfig.DockWidth;
                intHeight = itemControlConfig.DockHeight;
            }
            // Invoke blocks until the UI thread has cleared the panel, and it needs the panel's
            // handle to exist already.
            panel.Invoke(new System.Threading.ThreadStart(delegate { panel.Controls.Clear(); }));
            int iX = 2;
            int iY = 2;

            // Example: width 800 and tile width 126 give floor(798 / 128) = 6 columns; if no tile
            // fits, the count is 0 and the loop below adds nothing.
            int iColCount = Convert.ToInt32(Math.Floor(Convert.ToDecimal(panel.Width - iX) / (intWidth + iX)));
            int iRowCount = Convert.ToInt32(Math.Floor(Convert.ToDecimal(panel.Height - iY) / (intHeight + iY)));

            // The unused width is split into cols + 1 equal gaps: (800 - 6 * 126) / 7 = 6, so
            // tiles start at x = 6, 138, 270 and so on.
            int iRateWidth = Convert.ToInt32(Math.Floor((Convert.ToDecimal(panel.Width) - (iColCount * intWidth)) / (iColCount + 1)));
            int iRateHeight = Convert.ToInt32(Math.Floor((Convert.ToDecimal(panel.Height) - (iRowCount * intHeight)) / (iRowCount + 1)));
            iY = iRateHeight;

            int temp = 1;
            // Cells are filled row by row; temp is the 1-based column of the current cell.
            for (int i = 0; i < iColCount * iRowCount; i++)
            {
                if (temp == 1) iX = iRateWidth;
                else iX = iX + iRateWidth + intWidth;

                // The final grid cell is always the paging tile, so a 6 by 4 grid holds 23 item
                // tiles.
                if (i + 1 == iColCount * iRowCount) GenPageControl(new Point(iX, iY), panel, itemControlConfig);
                else GenControl(new Point(iX, iY), panel, itemControlConfig);
                temp++;
                if (temp > iColCount)
                {
                    // After the last column, y moves down one tile height plus one vertical gap
                    // and the next cell starts at the left gap again.
                    iY = iRateHeight + iY + intHeight;
                    temp = 1;
                }
            }
        }

        /// <summary>
        /// Creates one hidden item tile; with a config it takes that config's size, colour and item
        /// list, without one it uses the 126 by 99 default and a fixed colour.
        /// </summary>
        private void GenControl(Point point, Panel panel, ItemControlConfig itemControlConfig)
        {
            try
            {
                ItemControl ImLeaf = new ItemControl();
                if (itemControlConfig != null)
                {
                    ImLeaf.Width = itemControlConfig.DockWidth;
                    ImLeaf.Height = itemControlConfig.DockHeight;
                    ImLeaf.butColor = Color.FromArgb(itemControlConfig.Dockred, itemControlConfig.Dockgreen, itemControlConfig.Dockblue);
                    ImLeaf.itemInfos = itemControlConfig.itemInfos;
                }
                else
                {
                    ImLeaf.Width = 126;
                    ImLeaf.Height = 99;
                    ImLeaf.butColor = Color.FromArgb(244, 247, 255);
                }
                ImLeaf.Location = point;
                ImLeaf.Cursor = Cursors.Hand;
                ImLeaf.Visible = false;
                if (Item_Click != null)
                {
                    // Click and DoubleClick both go to the same handler, so a double click raises
                    // Item_Click for each of its events.
                    ImLeaf.Click += new EventHandler(this.Item_Click);
                    ImLeaf.DoubleClick += new EventHandler(this.Item_Click);
                }
                // Direct add when already on the UI thread; Invoke would otherwise be required to
                // touch the panel from a worker thread.
                if (panel.InvokeRequired)
                    panel.Invoke(new System.Threading.ThreadStart(delegate { panel.Controls.Add(ImLeaf); }));
                else panel.Controls.Add(ImLeaf);
            }
            catch (System.Exception ex)
            { Log.WriteLog(GetType(), ex); }
        }

        /// <summary>
        /// 页
        /// </summary>
        /// <param name="point"></param>
        /// <param name="panel"></param>
        /// <param name="itemControlConfig"></param>
        private void GenPageControl(Point point, Panel panel, ItemControlConfig itemControlConfig)
        {
            try
            {
                UserPage ImLeaf = new UserPage();
                if (itemControlConfig != null)
                {
                    ImLeaf.Width = itemControlConfig.DockWidth;
                    ImLeaf.Height = itemControlConfig.DockHeight;
                    // The paging tile keeps one fixed colour whether or not a config is given;
                    // only size and item list come from the config.
                    ImLeaf.butColor = Color.FromArgb(229, 236, 245);
                    ImLeaf.itemInfos = itemControlConfig.itemInfos;
                }
                else
                {
                    ImLeaf.Width = 126;
                    ImLeaf.Height = 99;
                    ImLeaf.butColor = Color.FromArgb(229, 236, 245);
                }
                ImLeaf.Location = point;
                ImLeaf.Cursor = Cursors.Hand;
                ImLeaf.Visible = false;
                if (NextPage != null) ImLeaf.NextPage += this.NextPage;
                // Set after NextPage is wired, on every paging tile drawn.
                ImLeaf.sizePage= 1;
                if (panel.InvokeRequired)
                    panel.Invoke(new System.Threading.ThreadStart(delegate { panel.Controls.Add(ImLeaf); }));
                else panel.Controls.Add(ImLeaf);
            }
            catch (System.Exception ex)
            { }
        }
        #endregion

        #region 分类
        /// <summary>
        /// 绘制分类台
        /// </summary>
        public void DrawCateforyControl(Panel panel,bool IsName, bool isVertical = false)
        {
            // Draws either one row of labels across the panel or, with isVertical, one column of
            // labels down it.
            if (panel.Width <= 0 || panel.Height <= 0) return;
            int intWidth = 89; int intHeight = 57;
            panel.Invoke(new System.Threading.ThreadStart(delegate { panel.Controls.Clear(); }));
            int iX = 2;
            int iY = 2;
            if (!isVertical)
            {
                intWidth = 93;
                // Returning here when not even one 95-pixel cell fits keeps the floored count in
                // the next line at least one, so the division has a non-zero divisor.
                if (panel.Width < intWidth + iX) return;
                // The leftover width is shared among the cells: width 500 gives 500 % 95 = 25
                // spread over 5 cells, so each label grows by 5 to 98.
                int reWidth = panel.Width % (intWidth + iX) / Utils.ToIntEx(Math.Floor(Utils.ToDecimal(panel.Width) / (intWidth + iX)));//计算剩余宽度
                intWidth = intWidth + reWidth;
                // Recounted with the widened cell: floor(500 / 100) = 5, so labels start at x = 2,
                // 102, 202, 302, 402 and the last one ends at the panel edge.
                int iColCount = Convert.ToInt32(Math.Floor(Convert.ToDecimal(panel.Width)/(intWidth + iX)));
                int iRateWidth = 2;
                int temp = 1;
                for (int i = 0; i < iColCount; i++)
                {
                    if (temp == 1) iX = iRateWidth;
                    else iX = iX + iRateWidth + intWidth;
                    GenControl(new Point(iX, iY), panel, intWidth, intHeight, i, IsName);
                    temp++;
                }
            }
            else
            {
                // Vertical mode keeps width 89 and stretches the height; height 300 gives 300 % 70
                // = 20 over 4 cells, so each is 73 tall at y = 2, 77, 152, 227.
                intHeight = 68;
                if (panel.Height < intHeight + iY) return;
                int reHeihgt = panel.Height % (intHeight + iY) / Utils.ToIntEx(Math.Floor(Utils.ToDecimal(panel.Height) / (intHeight + iY)));
                intHeight = intHeight + reHeihgt;
                int iRowCount = Convert.ToInt32(Math.Floor(Convert.ToDecimal(panel.Height) / (intHeight + iY)));
                int temp = 1;
                for (int i = 0; i < iRowCount; i++)
                {
                    // iX stays 2 in this branch and serves as the vertical gap between labels.
                    if (temp == 1) iY = iX;
                    else iY = iY + iX + intHeight;
                    GenControl(new Point(iX, iY), panel, intWidth, intHeight, i, IsName);
                    temp++;
                }
            }
        }

        /// <summary>
        /// Creates one hidden, borderless, centre-aligned label that is clickable through
        /// Catefory_Click.
        /// </summary>
        private void GenControl(Point point, Panel panel,int Width,int Height, int i,bool IsName)
        {
            LabelEx label = new LabelEx();
            label.BorderType = DockStyle.None;
            label.BorderStyle =    BorderStyle.None;


            label.Cursor = Cursors.Hand;
            label.Width = Width;
            label.Height = Height;
            label.TextAlign = ContentAlignment.MiddleCenter;

            // Only the bottom edge is drawn, giving a separator line under each label.
            label.BorderSides = LabelEx.EBorderSides.Bottom;
            label.Location = point;
            if (Catefory_Click != null) label.Click += new EventHandler(this.Catefory_Click);

            label.Visible = false;//加载完再显示
            if (panel.InvokeRequired)
                panel.Invoke(new System.Threading.ThreadStart(delegate { panel.Controls.Add(label); }));
            else panel.Controls.Add(label);
        }
        #endregion

        #region 小结区
        /// <summary>
        /// 绘制小结区控制台
        /// </summary> 
        /// <param name="panel">需要绘制控件画板</param>
        /// <param name="IsFastModifyPrice">是否快捷修改价格</param>
        /// <param name="TitleX">标题行</param>
        public void DrawShoppingControl(Panel panel, bool IsFastModifyPrice, params int[] TitleX)
        {
            if (panel.Width <= 0 || panel.Height <= 0) return; 
            panel.Invoke(new System.Threading.ThreadStart(delegate { panel.Controls.Clear(); }));
            //格式化参数
            int intWidth = panel.Width; int intHeight = 55;
            // Rows are taller when the main form is wider than 1024 pixels.
            if (CommonStatic._MainForm.Width > 1024) intHeight = 65;

            //总控制台行数
            int intCount = Utils.ToIntEx(Math.Floor(Utils.ToDecimal(panel.Height / intHeight)));
            if (intCount == 0) return;
            // Tag records how many ShoppingControl rows exist, one fewer than the total because
            // the last row is the operation bar.
            panel.Tag = intCount - 1;
            //总控制台高度
            intHeight = Utils.ToIntEx(Math.Floor(Utils.ToDecimal((panel.Height - intHeight * intCount) / (intCount)))) + intHeight;

            for (int i = 0; i < intCount; i++)
            {
                // The final row holds the operation bar instead of an item row, placed at y = 6 *
                // 57 = 342 in the example above.
                if (i + 1 == intCount)
                {
                    ShoppingOperationControl operationControl = new ShoppingOperationControl();
                    panel.Controls.Add(operationControl);
                    operationControl.Width = intWidth;
                    // The operation bar is 10 pixels shorter than a full row.
                    operationControl.Height = intHeight - 10;
                    operationControl.BackColor = Color.Transparent;
                    operationControl.Location = new Point(0, (i * intHeight));
                    operationControl.Cursor = Cursors.Hand;
                    operationControl.TabIndex = i + 1;
                    operationControl.IsFastModifyPrice = IsFastModifyPrice;
                    if (ShoppingOperation_Click != null) operationControl.ShoppingOperation_Click += ShoppingOperation_Click;
                    operationControl.Visible = false;
                }
                else
                {
                    ShoppingControl shoppingControl = new ShoppingControl();
                    panel.Controls.Add(shoppingControl);
                    shoppingControl.Width = intWidth;
                    shoppingControl.Height = intHeight ;
                    shoppingControl.BackColor = Color.Transparent;
                    shoppingControl.TitleX = TitleX;
                    shoppingControl.Location = new Point(0, i * intHeight);
                    // InitialLocation starts out equal to Location.
                    shoppingControl.InitialLocation = new Point(0, i * intHeight);
                    shoppingControl.Cursor = Cursors.Hand;
                    if (Shopping_Click != null) shoppingControl.Click += new EventHandler(this.Shopping_Click);
                    // Double-click is always wired, whether or not Shopping_Click has handlers.
                    shoppingControl.DoubleClick += ShoppingControl_DoubleClick;
                    shoppingControl.Visible = false;
                }
            }
        }

        /// <summary>
        /// Opens the detail view for the order item bound to the clicked row; any sender that is
        /// not a ShoppingControl is ignored.
        /// </summary>
        private void ShoppingControl_DoubleClick(object sender, EventArgs e)
        {
            var ctrl = sender as ShoppingControl;
            if (ctrl != null) ShoppingCatController.itemController.ShowItemDetaild(ctrl.orderItemControl);
        }

        /// <summary>
        /// 绘制小结区控制台 
        /// </summary>
        /// <param name="panel">需要绘制控件画板</param>
        /// <param name="items">订单详情集合</param>
        /// <param name="TitleX">标题行</param>
        public void DrawShoppingControl(Panel panel, List<OrderItemControl> items, params int[] TitleX)
        {
            if (panel.Width <= 0 || panel.Height <= 0) return;
            panel.Invoke(new System.Threading.ThreadStart(delegate { panel.Controls.Clear(); }));
            int intWidth = panel.Width; 
            // When the items need more 50-pixel rows than the panel height holds (6 items in a
            // 260-pixel panel, which holds 5), each row is 20 pixels narrower.
            if (items.Count > (panel.Height / 50))
                intWidth = panel.Width - 20;
            int intHeight = 50;
            for (int i = 0; i < items.Count; i++)
            {
                ShoppingControl shoppingControl = new ShoppingControl();
                panel.Controls.Add(shoppingControl);
                shoppingControl.orderItemControl = items[i];
                shoppingControl.Width = intWidth; 
                shoppingControl.Height = intHeight;
                shoppingControl.BackColor = Color.Transparent; 
                shoppingControl.TitleX = TitleX;
                // Sort is the 1-based position of the item in the list.
                shoppingControl.Sort = (i + 1);
                shoppingControl.Location = new Point(0, (i * intHeight));
                // Unlike the other overload, these rows are left visible and get no click
                // handlers.
                shoppingControl.InitialLocation = new Point(0, (i * intHeight));
            }
        }
        #endregion

        #region 支付台
        /// <summary>
        /// 绘制支付台
        /// </summary>
        public void DrawPaymentMethodControl(Panel panel)
        {
            if (panel.Width <= 0 || panel.Height <= 0) return;
            int intWidth = 100; int intHeight = 70;
            panel.Invoke(new System.Threading.ThreadStart(delegate { panel.Controls.Clear(); }));
            int iX = 8;
            int iY = 8;

            // Example: width 500 gives floor(492 / 108) = 4 columns, with gaps of (500 - 400) / 5
            // = 20, so tiles start at x = 20, 140, 260, 380.
            int iColCount = Convert.ToInt32(Math.Floor(Convert.ToDecimal(panel.Width - iX) / (intWidth + iX)));
            // Rows are counted against a fixed 180-pixel band, not the panel height: floor(172 /
            // 78) = 2 rows, with vertical gap (180 - 140) / 3 = 13.
            int iRowCount = Convert.ToInt32(Math.Floor(Convert.ToDecimal(180 - iY) / (intHeight + iY)));

            int iRateWidth = Convert.ToInt32(Math.Floor((Convert.ToDecimal(panel.Width) - (iColCount * intWidth)) / (iColCount + 1)));
            int iRateHeight = Convert.ToInt32(Math.Floor((Convert.ToDecimal(180) - (iRowCount * intHeight)) / (iRowCount + 1)));
            iY = iRateHeight;

            int temp = 1;
            for (int i = 0; i < iColCount * iRowCount; i++)
            {
                if (temp == 1) iX = iRateWidth;
                else iX = iX + iRateWidth + intWidth;
                GenPaymentMethodControl(new Point(iX, iY), panel);
                temp++;
                if (temp > iColCount)
                {
                    iY = iRateHeight + iY + intHeight;
                    temp = 1;
                }
            }
            // The budget display sits just below the 180-pixel band; its width is the last tile's
            // x plus 92, so 472 in the example above.
            GenBudgetInfoControl(new Point(iRateWidth, 180), panel, iX + 92);
        }

        private void GenPaymentMethodControl(Point point, Panel panel)
        {
            PaymentMethodControl ImLeaf = new PaymentMethodControl();
            ImLeaf.Width = 100;
            ImLeaf.Height = 70;
            ImLeaf.Location = point;
            // PaymentMethod_Click is a plain delegate field, so its current value is copied onto
            // each tile when the tile is created.
            if (PaymentMethod_Click != null) ImLeaf.Click += new EventHandler(this.PaymentMethod_Click);
            ImLeaf.Visible = false;
            if (panel.InvokeRequired)
                panel.Invoke(new System.Threading.ThreadStart(delegate { panel.Controls.Add(ImLeaf); }));
            else panel.Controls.Add(ImLeaf);
        }

        /// <summary>
        /// Read only while the payment tiles are drawn; assigning it later does not affect tiles
        /// already created.
        /// </summary>
        public Action<object, EventArgs> PaymentMethod_Click;
        private void GenBudgetInfoControl(Point point, Panel panel, int Width)
        {
            BudgetInfoControl ImLeaf = new BudgetInfoControl();
            ImLeaf.Width = Width;
            ImLeaf.Height = 100;
            ImLeaf.Location = point;
            ImLeaf.RightToLeft = RightToLeft.Yes;
            ImLeaf.LineWidth = 4;
            ImLeaf.NumWidth = 18;
            ImLeaf.NumHeight = 35;
            ImLeaf.AmtImageType = AmtImageType.Blue;
            // The current delegate value is stored in the control, so replacing
            // RefreshPaymentMethod afterwards does not reach this control.
            ImLeaf.RefreshPaymentMethod = RefreshPaymentMethod;
            if (panel.InvokeRequired)
                panel.Invoke(new System.Threading.ThreadStart(delegate { panel.Controls.Add(ImLeaf); }));
            else panel.Controls.Add(ImLeaf);
        }
        /// <summary>
        /// Handed to each BudgetInfoControl when DrawPaymentMethodControl runs; it must be set
        /// before drawing to take effect.
        /// </summary>
        public Action<string> RefreshPaymentMethod;
        #endregion
    }
}
