/*
 * Lists the items already marked 沽清 (sold out) in a grid, and lets the user add more by picking a
 * category button and then an item tile. Each data load runs on a background thread that calls
 * DeskManager. BandType fills TypeList, BandItem fills ItemList and ItemNothing fills the grid.
 * Results are drawn on the UI thread through Invoke. Clicks and paging then rebuild the buttons
 * and tiles from the cached lists, using the shared clsNo, TypePageIndex and PageIndex. A refresh
 * or an Enter in the search box fetches the lists again.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using MILELOR.Food.ControlEx;
using MILELOR.Food.DesignatedDishes.BLL;
using MILELOR.Food.Model;
using MILELOR.Utility;

namespace MILELOR.Food.DesignatedDishes
{
    public partial class FrmItemNothing : Form
    {
        /// <summary>
        /// 厅面管理对象
        /// </summary>
        private DeskManager deskmanager = new DeskManager();

        /// <summary>
        /// 1-based page of category buttons shown in panelEx6; TypePageCount is set only by
        /// BandType and is used as the upper clamp by btnBigClsNext_Click.
        /// </summary>
        private int TypePageIndex = 1;
        private int TypePageCount;

        /// <summary>
        /// Replaced as a whole by BandType on a worker thread and read by TypeInitialization on the
        /// UI thread; it keeps its previous contents when a query returns a null list.
        /// </summary>
        private List<bi_clsParam> TypeList = new List<bi_clsParam>();
        /// <summary>
        /// Items from the last BandItem query, with every itemcs_flag "1" entry removed; all tile
        /// pages and category filters are built from this cache.
        /// </summary>
        private List<bi_itemParam> ItemList = new List<bi_itemParam>();

        /// <summary>
        /// 1-based page of item tiles; PageCount is recomputed on every ItemInitialization from the
        /// current filtered list.
        /// </summary>
        private int PageIndex = 1;
        private int PageCount;
        /// <summary>
        /// Category chosen by a category button; when empty, the tiles show the whole ItemList
        /// rather than a filtered subset.
        /// </summary>
        string clsNo = string.Empty;
        /// <summary>
        /// Latch so CellMouseMove swaps the cancel image only once per hover; CellMouseLeave
        /// restores the image and re-arms it.
        /// </summary>
        bool Find = true;

        #region 构造函数
        public FrmItemNothing(int width,int height)
        {
            // The size is applied after InitializeComponent so the anchored child panels stretch
            // from their designer layout to the size the caller requests.
            InitializeComponent();
            this.Width = width;
            this.Height = height;
           
        }
        #endregion

        /// <summary>
        /// Draws the light divider at y=50 under the "已沽清品种" count header; the grid starts at y=57,
        /// just below it.
        /// </summary>
        private void panelEx2_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            using (Pen dashPen = new Pen(Color.FromArgb(234,234,234)))
                g.DrawLine(dashPen, new Point(0,50), new Point(268, 50));
        }
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams handleParam = base.CreateParams;
                // WS_EX_COMPOSITED makes Windows paint the form and its children together, which
                // limits flicker when panelEx6 and panelEx7 are cleared and refilled.
                handleParam.ExStyle |= 0x02000000;   // WS_EX_COMPOSITED    
                return handleParam;
            }
        }
        /// <summary>
        /// Restores the normal clear-all image when the pointer leaves; the name check limits the
        /// swap to labelEx5.
        /// </summary>
        private void labelEx5_MouseLeave(object sender, EventArgs e)
        {
            LabelEx lbl = (LabelEx)sender;
            if (lbl != null)
            {
                if (lbl.Name == "labelEx5")
                {
                    labelEx5.Image = Properties.Resources.清除;
                }
               
            }
        }

        private void labelEx5_MouseMove(object sender, MouseEventArgs e)
        {
            LabelEx lbl = (LabelEx)sender;
            if (lbl != null)
            {
                if (lbl.Name == "labelEx5")
                {
                    labelEx5.Image = Properties.Resources.清除选中;
                }
            }
        }

        /// <summary>
        /// Removes the grey placeholder text on focus so the user types into an empty, black-text
        /// box; the Visible check skips focus events while the form is hidden.
        /// </summary>
        private void txtItem_Enter(object sender, EventArgs e)
        {
            if (!Visible) return;

            if (txtItem.Text == "菜品名称/菜品编号")
            {
                txtItem.Text = string.Empty;
            }
            txtItem.ForeColor = Color.Black;
        }

        /// <summary>
        /// Puts the placeholder and its grey colour back when the box is left empty or holds only
        /// spaces, so BandItem treats it as "no filter".
        /// </summary>
        private void txtItem_Leave(object sender, EventArgs e)
        {
            if (!Visible) return;

            if (string.IsNullOrEmpty(txtItem.Text.Trim()))
            {
                txtItem.ForeColor = Color.FromArgb(183, 181, 180);
                txtItem.Text = "菜品名称/菜品编号";
            }
        }

        /// <summary>
        /// Enter starts a new search: the category is cleared and both page indexes are reset, then
        /// categories and items are fetched again; BandItem reads txtItem itself for the name
        /// filter.
        /// </summary>
        private void txtItem_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                clsNo = string.Empty;
                TypePageIndex = 1;
                GetDataType();

                PageIndex = 1;
                GetDataItem(clsNo);
            }
        }

        private void lblRefresh_Click(object sender, EventArgs e)
        {
            // Only labelEx1 (the search icon) and lblRefresh are wired here, so clsNo is cleared
            // on every call. Both lists and the sold-out grid are then fetched again.
            LabelEx lbl = (LabelEx)sender;
            if (lbl.Name == "labelEx1" || lbl.Name == "lblRefresh")
            {
                clsNo = string.Empty;
            }

            TypePageIndex = 1;
            GetDataType();

            PageIndex = 1;
            GetDataItem(clsNo);

            GetItemNothing();
        }

        private void lblRefresh_MouseLeave(object sender, EventArgs e)
        {
            LabelEx lbl = (LabelEx)sender;
            if (lbl != null)
            {
                lbl.Image = Properties.Resources.刷新;
            }
        }

        private void lblRefresh_MouseMove(object sender, MouseEventArgs e)
        {
            LabelEx lbl = (LabelEx)sender;
            if (lbl != null)
            {
                lbl.Image = Properties.Resources.刷新选中;
            }
        }

        /// <summary>
        /// Runs on the UI thread, marshalling itself there when called from BandType's worker. pl
        /// is the number of 79-pixel slots across panelEx6; at its designer width of 416 that is 5.
        /// Page 2 then holds TypeList[5] to TypeList[9].
        /// </summary>
        private void TypeInitialization(int TypePageIndex)
        {
            if (panelEx6.InvokeRequired)
            {
                panelEx6.Invoke(new ThreadStart(() => TypeInitialization(TypePageIndex)));
            }
            else
            {
                int pl = Utils.ToIntEx(Math.Floor(Convert.ToDecimal(panelEx6.Width) / 79));
                panelEx6.Controls.Clear();
                Point point = new Point(5, 0);

                for (int p = (TypePageIndex - 1) * pl, i = 0; p < TypeList.Count; p++, i++)
                {
                    if (p >= TypePageIndex * pl) break;
                    // X grows by 74 pixels of button plus 5 of gap, for example p=7 on page 2
                    // gives 5 + 79 * 2 = 163; the row is one line, so Y stays 0.
                    point.X = 5 + (5 + 74) * (p % pl);
                    GenControl(point, "lbl" + p.ToString(), TypeList[p]);
                }
            }
        }

        /// <summary>
        /// 创建一个按钮
        /// </summary>
        /// <param name="point"></param>
        /// <param name="Name"></param>
        private void GenControl(Point point, string Name, bi_clsParam bi_cls)
        {
            // Builds one category button styled like the designer's arrow buttons; its Tag holds
            // the bi_clsParam so but_Click can read cls_no.
            ButtonEx btn = new ButtonEx();
            btn.BorderColor = Color.FromArgb(254, 178, 69);
            btn.BorderType = DockStyle.None;
            btn.BtnStyle = ButtonEx.ButtonStyle.标签式;
            btn.ButtonGotColor = Color.FromArgb(252, 155, 101);
            btn.ButtonLostColor = Color.FromArgb(248, 123, 54);
            btn.ButtonText = bi_cls.cls_name;
            btn.buttonValue = null;
            btn.CornerRadius = 8;

            btn.Font = new Font("微软雅黑", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            btn.ForeColor = Color.FromArgb(255, 255, 255);
            btn.ForeFont = new Font("微软雅黑", 10.5F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            btn.Grp = 2;//设置焦点切换组
            btn.Location = point;
            btn.Name = "but" + Name;
            btn.Size = new Size(74, 80);
            btn.TabIndex = 14;//设置焦点切换次序
            btn.TabStop = false;
            btn.Text = bi_cls.cls_name;
            btn.TextAlign = ContentAlignment.MiddleCenter;
            btn.UseVisualStyleBackColor = false;
            btn.Tag = bi_cls;//将实体参数赋值到控件属性中
            btn.Click += new EventHandler(but_Click);
            panelEx6.Controls.Add(btn);



        }

        /// <summary>
        /// Selecting a category only sets clsNo and goes back to tile page 1; the tiles are rebuilt
        /// from the cached ItemList without a new query.
        /// </summary>
        private void but_Click(object sender, EventArgs e)
        {
            Control Ctrl = (Control)sender;
            if (Ctrl != null)
            {
                if (Ctrl.Tag != null)
                {
                    clsNo = ((bi_clsParam)Ctrl.Tag).cls_no;
                    PageIndex = 1;
                    ItemInitialization(PageIndex);

                }
            }
        }

        /// <summary>
        /// Clears and rebuilds the tiles on the UI thread. lage columns of 110 pixels and hagh rows
        /// of 108 pixels give mes tiles per page. At panelEx7's designer size of 564 x 440 this is
        /// 5 x 4 = 20 tiles.
        /// </summary>
        private void ItemInitialization(int pageIndex)
        {
            if (panelEx7.InvokeRequired)
            {
                panelEx7.Invoke(new ThreadStart(() => ItemInitialization(pageIndex)));
            }
            else
            {
                panelEx7.Controls.Clear();
                int lage = Utils.ToIntEx(Math.Floor(Convert.ToDecimal(panelEx7.Width) / 110)); //lage为每行放的按键个数
                int hagh = Utils.ToIntEx(Math.Floor(Convert.ToDecimal(panelEx7.Height) / 108)); //hagh为每列放的按键个数
                int mes = lage * hagh; //每页的条数

                //每行起始坐标点
                Point point = new Point();
                int d = 10;
                point.X = d;
                int spacemark = 8;
                int upperspacemark = spacemark;
                // Horizontal gap = 10 + floor((W - lage * 110) / (lage + 1)); at W=564 it is 10 +
                // floor(14 / 6) = 12. So the columns start at x = 12, 124, 236 and so on.
                spacemark = d + Utils.ToIntEx(Math.Floor((Convert.ToDecimal(panelEx7.Width) - (lage * (100 + d))) / (lage + 1)));
                int upperspacemark1 = spacemark;
                // Vertical gap = 8 + floor((H - hagh * 108) / (hagh + 1)); at H=440 it is 8 +
                // floor(8 / 5) = 9, which gives rows at y = 9, 118, 227 and so on.
                upperspacemark = upperspacemark + Utils.ToIntEx(Math.Floor((Convert.ToDecimal(panelEx7.Height) - (hagh * (100 + upperspacemark))) / (hagh + 1)));
                point.Y = upperspacemark;
                int zero = 1;


                List<bi_itemParam> objects = null; //取值对象数组
                // A chosen category narrows the tiles to a prefix match on cls_no; with no
                // category, every cached item is paged.
                if (!string.IsNullOrEmpty(clsNo))
                {
                    objects = GetItemParamInfo(clsNo);
                }
                else
                {
                    objects = ItemList;

                }
                if (objects == null) return;
                // PageCount = ceil(count / mes); for example 45 items at 20 per page gives 3, and
                // no items gives 0, which PageNumberShow displays as 0/0.
                PageCount = Convert.ToInt32(Math.Ceiling(Utils.ToDecimal(objects.Count) / (lage * hagh)));
                for (int p = (pageIndex - 1) * mes, i = 0; p < objects.Count; p++, i++) //p为数据总数，i为成员个数
                {
                    if (p >= pageIndex * mes) break;

                    // zero is the 1-based column of the next tile; after lage tiles it returns to
                    // 1 and Y moves down by one tile height plus the vertical gap.
                    if (zero == 1) { point.X = upperspacemark1; }
                    else { point.X = point.X + upperspacemark1 + 100; }

                    GenControl(point, "pan" + p.ToString(), objects[p]);//生成按钮
                    zero++;
                    if (zero > lage) { point.Y = upperspacemark + point.Y + 100; zero = 1; } //分行处理
                }

                PageNumberShow();
            }
        }

        /// <summary>
        /// Uses StartsWith, so clsNo "01" also matches items whose cls_no is "0105"; an empty cache
        /// yields an empty list, never null.
        /// </summary>
        private List<bi_itemParam> GetItemParamInfo(string clsNo)
        {
            List<bi_itemParam> result = new List<bi_itemParam>();
            if (ItemList.Count > 0)
            {
                result = ItemList.FindAll(x => x.cls_no.StartsWith(clsNo));
            }
            return result;
        }

        /// <summary>
        /// 创建一个菜品面板
        /// </summary>
        /// <param name="point"></param>
        /// <param name="Name"></param>
        private void GenControl(Point point, string Name, bi_itemParam item)
        {
            // Builds one 100 x 100 tile. Its Tag holds the item, which pan_Paint draws and
            // pan_Click submits, and its Name carries the list index.
            Color color = Color.FromArgb(34, 134, 228);
            PanelEx txt1 = new PanelEx();
            panelEx7.Controls.Add(txt1);
            txt1.BackColor = color;

            txt1.BorderColor = color;
            txt1.BorderType = DockStyle.None;

            txt1.Location = point;
            txt1.Name = Name;
            txt1.Size = new Size(100, 100);
            txt1.Tag = item;

            txt1.Click += new EventHandler(pan_Click);
            txt1.Paint += new PaintEventHandler(pan_Paint);


        }

        /// <summary>
        /// Draws the item name, sub-number and price in white on the tile. The fonts and the
        /// StringFormat are created on every paint and disposed at the end.
        /// </summary>
        private void pan_Paint(object sender, PaintEventArgs e)
        {
            Font f = new Font("微软雅黑", 12, FontStyle.Regular);
            Font f1 = new Font("微软雅黑", 10, FontStyle.Regular);
            Graphics g = e.Graphics;
            bi_itemParam objitem = (bi_itemParam)((Control)sender).Tag;

            string itemname = string.Empty;
            // Items with itemcs_flag "1" that are also primary get the "[套]" prefix; the same rule
            // is repeated in pan_Click for the dialog title.
            if (objitem.itemcs_flag == "1" && objitem.isPrimary) itemname = "[套]" + objitem.item_name;
            else itemname = objitem.item_name;
            SizeF sizeName = new SizeF(g.MeasureString(itemname, f));
            SizeF sizeName1 = new SizeF(g.MeasureString("", f));

            // A name wider than 90 pixels and longer than 5 characters is split: the first 5
            // characters go at y=10 and the rest at y=40. Only then is sizeName1 measured from the
            // tail, and the drawing branch at 895 checks sizeName1.
            if (sizeName.Width > 90 && itemname.Length > 5)
            {
                sizeName = new SizeF(g.MeasureString(itemname.Substring(0, 5), f));
                sizeName1 = new SizeF(g.MeasureString(itemname.Substring(5, itemname.Length - 5), f));
            }

            string itemsubno = Utils.ToStringEx(objitem.item_subno);
            string itemprice = "￥" + Utils.ToStringEx(objitem.sale_prc);
            // When sub-number plus "￥price" exceeds 9 characters, the sub-number is cut to 10 -
            // priceLength - 3 characters plus "...". For example, price "12.50" with sub-number
            // "A10023" keeps 2 characters and shows "A1...".
            if (itemsubno.Length + itemprice.Length > 9)
            {
                itemsubno = itemsubno.Substring(0, Math.Max(0, 10 - Utils.ToStringEx(objitem.sale_prc).Length - 3)) + "...";
            }
            SizeF sizeNo = new SizeF(g.MeasureString(itemsubno, f));
            SizeF sizePrice = new SizeF(g.MeasureString(itemprice, f));

            StringFormat format = new StringFormat();
            format.LineAlignment = StringAlignment.Near;
            format.Alignment = StringAlignment.Near;

            Rectangle dim;
            Rectangle rectNo;

            if (sizeName1.Width > 0)
            {
                Rectangle rectName1 = new Rectangle(5, 10, Utils.ToIntEx(sizeName.Width) + 5, Utils.ToIntEx(sizeName.Height));
                g.DrawString(itemname.Substring(0, 5), f, Brushes.White, rectName1, format);

                Rectangle rectName2 = new Rectangle(5, 40, Utils.ToIntEx(sizeName1.Width) + 5, Utils.ToIntEx(sizeName1.Height));
                g.DrawString(itemname.Substring(5, itemname.Length - 5), f, Brushes.White, rectName2, format);


            }
            else
            {
                Rectangle rectName = new Rectangle(5, 10, Utils.ToIntEx(sizeName.Width) + 5, Utils.ToIntEx(sizeName.Height));
                g.DrawString(itemname, f, Brushes.White, rectName, format);
            }
            dim = new Rectangle(5, 70, Utils.ToIntEx(sizeNo.Width) + 5, Utils.ToIntEx(sizeNo.Height));
            g.DrawString(itemsubno, f1, Brushes.White, dim, format);
            // The price is right-aligned: its box starts at the tile width minus the measured
            // price width minus 5, on the same y=70 line as the sub-number.
            rectNo = new Rectangle(((Control)sender).Width - Utils.ToIntEx(sizePrice.Width) - 5, 70, Utils.ToIntEx(sizePrice.Width) + 5, Utils.ToIntEx(sizePrice.Height));
            g.DrawString(itemprice, f1, Brushes.White, rectNo, format);
            format.Dispose();
            f.Dispose();
            f1.Dispose();

        }
        /// <summary>
        /// Refuses an item that DeskManager.Exists already reports for this soft id, item id and
        /// branch. Otherwise it asks for a quantity in FrmItemNothingAdd.
        /// </summary>
        private void pan_Click(object sender, EventArgs e)
        {
            Control Ctrl = (Control)sender;            

            bi_itemnothingParam param = new bi_itemnothingParam();
            param.softid = SysParam.softId;
            param.item_id = ((bi_itemParam)Ctrl.Tag).item_id;
            param.branch_jg = SysParam.BranchNo;
            param.item_name = ((bi_itemParam)Ctrl.Tag).item_name;
            if (deskmanager.Exists(param).bResult)
            {
                MessageBoxEx.ShowConfirm("品项(" + param.item_name + ")已经存在！");
                return;
            }

            string itemname = string.Empty;
            bi_itemParam objitem = (bi_itemParam)Ctrl.Tag;
            if (objitem.itemcs_flag == "1" && objitem.isPrimary) itemname = "[套]" + objitem.item_name;
            else itemname = objitem.item_name;
            FrmItemNothingAdd frmItemNothingAdd = new FrmItemNothingAdd(itemname);
            frmItemNothingAdd.ShowDialog();
            // Only a Yes result saves: the entered amount becomes both kq_qty and odd_qty, with
            // use_qty 0, and then the sold-out grid is fetched again.
            if (frmItemNothingAdd.DialogResult == DialogResult.Yes)
            {
                param.kq_qty = frmItemNothingAdd.Result;
                param.use_qty = 0;
                param.odd_qty = frmItemNothingAdd.Result;
                param.create_date = System.DateTime.Now;
                deskmanager.Add(param);
                GetItemNothing();
            }
            frmItemNothingAdd.Dispose();
            
            
           
        }

        #region 数据管理

        /// <summary>
        /// 取沽清信息
        /// </summary>
        public void ItemNothing()
        {
            // Runs on a worker thread started by GetItemNothing. The query runs there, and the
            // grid is cleared and refilled inside Invoke on the UI thread. Any exception is only
            // logged.
            try
            {

                PageQueryResult<bi_itemnothingParam> que = new PageQueryResult<bi_itemnothingParam>();
                que = deskmanager.GetList(0);
                if (que.bResult)
                {
                    dataGridViewEx1.Invoke(new ThreadStart(() =>
                    {
                        dataGridViewEx1.Rows.Clear();
                        if (que.LstResult != null)
                        {
                            labelEx4.Text = que.LstResult.Count.ToString();
                            for (int i = 0; i < que.LstResult.Count; i++)
                            {
                                // The values follow the designer column order: name, remaining
                                // odd_qty, the cancel image, then the hidden item_id and
                                // branch_jg, which the delete handlers read back.
                                dataGridViewEx1.Rows.Add(new object[] {que.LstResult[i].item_name,que.LstResult[i].odd_qty,Properties.Resources.取消, que.LstResult[i].item_id, que.LstResult[i].branch_jg});

                            }
                        }
                        else
                        {
                            labelEx4.Text = "0";
                        }
                    }));

                }
                else
                {
                    MessageBoxEx.Show("沽清数据查询失败! 错误原因：" + que.errMsg);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }
        }

        /// <summary>
        /// Fetches the top-level categories (parent_no "0") on a worker thread, with the page size
        /// set to the number of buttons that fit across panelEx6. It then sets TypePageCount =
        /// ceil(count / size) and lays out the buttons.
        /// </summary>
        private void BandType()
        {
            bi_clsParam param = new bi_clsParam();
            param.bizType = BizType.DESK_CAST;
            int lage = 5;
            lage = Utils.ToIntEx(Math.Floor(Convert.ToDecimal(panelEx6.Width) / 79)); //lage为每行放的按键个数
            param.parent_no = "0";
            param.iPageIndex = TypePageIndex;
            param.iPageSize = lage;
            param.softid = SysParam.softId;
            param.pos_menu = SysParam.PosMenu;
            param.output_flag = "1";
            try
            {
                //取大类
                PageQueryResult<bi_clsParam> result = deskmanager.GetType(param);
                if (result.bResult)
                {
                    if (result.LstResult != null)
                    {
                        if (result.LstResult.Count > 0)
                        {
                            TypeList = result.LstResult;
                        }
                        else
                        {
                            TypeList = new List<bi_clsParam>();
                        }
                    }

                    TypePageCount = Convert.ToInt32(Math.Ceiling(Utils.ToDecimal(TypeList.Count) / lage));
                    TypeInitialization(TypePageIndex);
                }
                else
                {
                    MessageBoxEx.Show("数据查询失败! 错误原因：" + result.errMsg);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmItemNothing), ex);
                MessageBoxEx.Show("系统出错了，错误原因：" + ex.Message);
            }
        }

        /// <summary>
        /// Receives cls_no as an object through Thread.Start. The page size is computed from
        /// panelEx4's size using the same 110 x 108 tile cell that ItemInitialization uses. The
        /// placeholder text is never sent as a name filter.
        /// </summary>
        private void BandItem(object obj)
        {
            bi_itemParam param = new bi_itemParam();
            int mes = 20;
            int lage = Utils.ToIntEx(Math.Floor(Convert.ToDecimal(panelEx4.Width) / 110)); //lage为每行放的按键个数
            int hagh = Utils.ToIntEx(Math.Floor(Convert.ToDecimal(panelEx4.Height) / 108)); //hagh为每列放的按键个数
            int lagehagh = lage * hagh;
            mes = lagehagh;
            param.cls_no = obj.ToString();
            param.iPageIndex = PageIndex;
            param.iPageSize = mes;
            if (!string.IsNullOrEmpty(txtItem.Text.Trim()))
            {
                if (txtItem.Text.Trim() != "菜品名称/菜品编号")
                    {
                    param.item_name = txtItem.Text.Trim();

                }
            }
            try
            {
                //取菜品
                PageQueryResult<bi_itemParam> result = deskmanager.GetItem(param);
                if (result.bResult)
                {
                    if (result.LstResult != null)
                    {
                        if(result.LstResult.Count > 0)
                        {
                            // Entries with itemcs_flag "1" are dropped here, before they reach
                            // ItemList, so neither the tiles nor a category filter can show them.
                            ItemList = result.LstResult.FindAll(x => x.itemcs_flag != "1");
                        }
                        else ItemList = new List<bi_itemParam>();
                    }
                    ItemInitialization(PageIndex);
                }
                else
                {
                    MessageBoxEx.Show("数据查询失败! 错误原因：" + result.errMsg);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmItemNothing), ex);
                MessageBoxEx.Show("系统出错了，错误原因：" + ex.Message);
            }

        }
        #endregion

        private void PageNumberShow()
        {
            // Always goes through Invoke, so it works both from ItemInitialization on the UI
            // thread and from any caller on another thread.
            labelEx3.Invoke(new ThreadStart(() =>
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

        private void FrmItemNothing_Load(object sender, EventArgs e)
        {
            // Starts three independent background loads; they may finish in any order, since each
            // writes its own state (TypeList, the grid, ItemList).
            GetDataType();
            GetItemNothing();
            GetDataItem(clsNo);
        }

        /// <summary>
        /// 取沽清信息
        /// </summary>
        private void GetItemNothing()
        {
            // A background thread does not keep the process alive if the form closes while a query
            // is still running.
            Thread bndelegate = new Thread(ItemNothing);
            bndelegate.IsBackground = true;
            bndelegate.Start();
        }

        /// <summary>
        /// 取大类
        /// </summary>
        private void GetDataType()
        {
            Thread bndelegate = new Thread(BandType);
            bndelegate.IsBackground = true;
            bndelegate.Start();
        }

        /// <summary>
        /// Uses the parameterised Thread constructor so cls_no reaches BandItem as its object
        /// argument.
        /// </summary>
        private void GetDataItem(string cls_no)
        {
            Thread bndelegate = new Thread(BandItem);
            bndelegate.IsBackground = true;
            bndelegate.Start(cls_no);
        }
        private void btnBigClsPre_Click(object sender, EventArgs e)
        {
            // Steps back one category page; below page 1 it warns and returns to 1 without
            // rebuilding, otherwise it lays out from the cached TypeList.
            TypePageIndex = TypePageIndex - 1;
            if (TypePageIndex < 1)
            {
                MessageBoxEx.Show("当前已经是最小页！");
                TypePageIndex = 1;
            }
            else TypeInitialization(TypePageIndex);
        }

        private void btnBigClsNext_Click(object sender, EventArgs e)
        {
            // Steps forward, clamping to TypePageCount with a warning; when TypePageCount is 0 the
            // index is set to 0.
            TypePageIndex = TypePageIndex + 1;
            if (TypePageIndex > TypePageCount)
            {
                MessageBoxEx.Show("当前已经是最大页！");
                TypePageIndex = TypePageCount;
            }
            else TypeInitialization(TypePageIndex);
        }

        private void butPreviousPage_Click(object sender, EventArgs e)
        {

            // Same clamp for item pages; a valid page is rebuilt from the cached list using the
            // current clsNo.
            PageIndex = PageIndex - 1;
            if (PageIndex < 1)
            {
                PageIndex = 1;
                MessageBoxEx.Show("当前已经是最小页！");
            }
            else ItemInitialization(PageIndex);

        }

        private void ButNextPage_Click(object sender, EventArgs e)
        {
            // Clamps to PageCount with a warning; with no tiles PageCount is 0, so PageIndex
            // becomes 0.
            PageIndex = PageIndex + 1;
            if (PageIndex > PageCount)
            {
                PageIndex = PageCount;
                MessageBoxEx.Show("当前已经是最大页！");
            }
            else ItemInitialization(PageIndex);
        }

        /// <summary>
        /// Only a click on column 2, the image "操作" column, acts. It deletes the sold-out entry by
        /// the row's hidden item_id and branch_jg, and fetches the grid again only when the delete
        /// succeeds.
        /// </summary>
        private void dataGridViewEx1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            dataGridViewEx1.EndEdit();
            if (e.RowIndex < 0) return;
            if (e.ColumnIndex == 2)
            {
                try
                {
                    BizResult objresult = new BizResult();
                    bi_itemnothingParam param = new bi_itemnothingParam();
                    param.softid = SysParam.softId;
                    param.item_id = Utils.ToIntEx(dataGridViewEx1.Rows[e.RowIndex].Cells["item_id"].Value);
                    param.branch_jg = Utils.ToStringEx(dataGridViewEx1.Rows[e.RowIndex].Cells["branch_jg"].Value);
                    objresult = deskmanager.Delete(param);
                    if (objresult.bResult)
                        GetItemNothing();
                }
                catch (Exception ex)
                {
                    Log.WriteLog(GetType(), ex);
                }
                return;
            }
        }

        /// <summary>
        /// Leaving the image cell puts back the normal cancel image and re-arms Find for the next
        /// hover.
        /// </summary>
        private void dataGridViewEx1_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
        {
            dataGridViewEx1.EndEdit();
            if (e.RowIndex < 0) return;

            if (e.ColumnIndex == 2)
            {
                Find = true;
                dataGridViewEx1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = Properties.Resources.取消;
            }
        }

        /// <summary>
        /// The first move over an image cell after a leave shows the highlighted image; Find stops
        /// it being reassigned on every mouse move.
        /// </summary>
        private void dataGridViewEx1_CellMouseMove(object sender, DataGridViewCellMouseEventArgs e)
        {
            dataGridViewEx1.EndEdit();
            if (e.RowIndex < 0) return;

            if (e.ColumnIndex == 2 && Find)
            {
                Find = false;
                dataGridViewEx1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = Properties.Resources.取消选中;
            }
        }

        /// <summary>
        /// Does nothing when the grid is empty. After the clear-all confirmation it sends Delete
        /// item_id 0 with the first row's branch_jg, then fetches the grid again on success.
        /// </summary>
        private void labelEx5_Click(object sender, EventArgs e)
        {
            if (dataGridViewEx1 == null || dataGridViewEx1.Rows.Count == 0) return;

            if (MessageBoxEx.ShowQuestion("确定要清空所有数据？") == DialogResult.OK)
            {
                try
                {
                    BizResult objresult = new BizResult();
                    bi_itemnothingParam param = new bi_itemnothingParam();
                    param.softid = SysParam.softId ;
                    param.item_id = 0;
                    param.branch_jg = Utils.ToStringEx(dataGridViewEx1.Rows[0].Cells["branch_jg"].Value);
                    objresult = deskmanager.Delete(param);
                    if (objresult.bResult)
                        GetItemNothing();
                }
                catch (Exception ex)
                {
                    Log.WriteLog(GetType(), ex);
                }
            }
        }

        private void buttonForImage2_Click(object sender, EventArgs e)
        {
            // Waits 300 ms, then opens the on-screen keyboard for txtItem only when
            // Common.FrmKeyBorad() returns false.
            Thread.Sleep(300);
            if (Common.FrmKeyBorad())
            {
                return;
            }
            else
                ShowKeyBorard.ShowKeyborad(this, txtItem, 0, 8);
        }
    }
}
