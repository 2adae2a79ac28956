/*
 * Item-picking dialog that filters a grid of items by a category or supplier tree, or by a
 * keyword. The cmbCls choice decides how the tree is built: BindCls for the two category kinds,
 * BindSup for suppliers. Picking a tree node or pressing search sends a filter to QueryData, which
 * loads the whole matching list into m_listitem. ShowItemInfo then shows one page of that list at
 * a time, PageSize rows per page. Tree rebuilds and grid fills run on background threads and reach
 * the controls through Invoke. Choosing a row copies the matching record into m_Item and closes
 * the dialog with DialogResult.OK.
 */
using MILELOR.Food.ControlEx;
using MILELOR.Food.Model;
using MILELOR.Food.POS.BLL;
using MILELOR.Food.POS.ResourcesEx.Properties;
using MILELOR.Utility;
using MILELOR.Utility.Tools;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace MILELOR.Food.POS.StockManager
{
    public partial class FrmItemQuery : MILELOR.Food.POS.Base.FormBase
    {
        /// <summary>
        /// Business object for item queries; created in the Load handler and used by QueryData and
        /// by the fallback lookup in SelectItem.
        /// </summary>
        private BizItem bizIteminfo;
        /// <summary>
        /// Full result of the last query, with no paging applied; ShowItemInfo pages through it and
        /// SelectItem searches it by item_subno.
        /// </summary>
        private List<bi_itemParam> m_listitem = null;
        /// <summary>
        /// Record chosen by the user; holds a copy of the selected item once the dialog closes with
        /// OK, otherwise keeps its previous value.
        /// </summary>
        public bi_itemParam m_Item = new bi_itemParam();
        /// <summary>
        /// On-screen keyboard form returned by ShowKeyBorard, kept so FormClosing can close it.
        /// </summary>
        private Form keyFrom;
        #region
        /// <summary>
        /// One-based current page; reset to 1 by each new query and moved by the page buttons.
        /// </summary>
        public int PageIndex = 1;
        /// <summary>
        /// Number of pages in m_listitem, computed in ShowItemInfo; it is only recomputed when a
        /// query returns rows.
        /// </summary>
        private int PageCount = 1;
        /// <summary>
        /// Rows per page; treeView_AfterSelect replaces the starting value of 15 with the grid's
        /// row count, and a keyword search uses whatever value is current.
        /// </summary>
        private int PageSize = 15;
        private FrmWait frmWait = null;
        #endregion
        public FrmItemQuery()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Fills the combo first so that BindItemCls has a selected key to read. It also creates
        /// bizIteminfo before any tree node can be picked and trigger a query.
        /// </summary>
        private void FrmItemInfo_Load(object sender, EventArgs e)
        {
            Initiacmb();
            try
            {
                // Colin_prc is shown only when SysParam.sGrant contains "AJ", ignoring case.
                if (SysParam.sGrant.ToUpper().IndexOf("AJ") >= 0)
                {
                    dgvItemlist.Columns["Colin_prc"].Visible = true;
                }
                else
                {
                    dgvItemlist.Columns["Colin_prc"].Visible = false;
                }

                bizIteminfo = new BizItem();
                // The tree is built on a background thread; BindItemCls itself moves the control
                // work back to the UI thread.
                Thread th = new Thread(() =>
                {
                    BindItemCls();
                });
                th.IsBackground = true;
                th.Start();

                // Show is called before Focus so that the search box is visible and can take the
                // focus and select its text.
                this.Show();
                this.txtSechKey.Focus();
                this.txtSechKey.SelectAll();
            }
            catch (Exception ex)
            {

                Log.WriteLog(typeof(FrmItemInfo), ex);
            }

        }
        /// <summary>
        /// Fills cmbCls with three fixed entries, keyed "0", "1" and "2". The handler is removed
        /// while DataSource is set, because binding selects an item and would otherwise start an
        /// extra tree rebuild. The handler is then added back.
        /// </summary>
        private void Initiacmb()
        {
            this.cmbCls.SelectedValueChanged -= new System.EventHandler(this.cmbCls_SelectedValueChanged);
            this.cmbCls.Items.Clear();
            Dictionary<string, string> dicCls = new Dictionary<string, string>();
            dicCls.Add("0", "物料分类");
            dicCls.Add("1", "供应商分类");
            dicCls.Add("2", "出品分类");
            BindingSource bsCls = new BindingSource();
            bsCls.DataSource = dicCls;
            cmbCls.DataSource = bsCls;
            // A Dictionary bound through a BindingSource exposes KeyValuePair items, so Value is
            // shown as the text and Key becomes SelectedValue.
            cmbCls.DisplayMember = "Value";
            cmbCls.ValueMember = "Key";
            this.cmbCls.SelectedValueChanged += new System.EventHandler(this.cmbCls_SelectedValueChanged);
        }

        /// <summary>
        /// Maps the combo key to a tree builder: "0" calls BindCls("0"), "1" calls BindSup, and "2"
        /// calls BindCls("1"); any other key leaves the tree unchanged. The key is read through
        /// Invoke when called from a worker thread. The whole bind, including the BizCls and BizSup
        /// calls, then runs inside treeView.Invoke.
        /// </summary>
        private void BindItemCls()
        {
            string Key = cmbCls.InvokeRequired
                ? Convert.ToString(cmbCls.Invoke(new Func<object>(() => cmbCls.SelectedValue)))
                : Convert.ToString(cmbCls.SelectedValue);
            if (treeView.InvokeRequired)
            {
                treeView.Invoke(new ThreadStart(() =>
                {
                    if (Key == "0")
                    {
                        BindCls("0");
                    }
                    else if (Key == "1")
                    {
                        BindSup();
                    }
                    else if (Key == "2")
                    {
                        BindCls("1");
                    }
                }));
            }
            else
            {
                if (Key == "0")
                    BindCls("0");
                else if (Key == "1")
                    BindSup();
                else if (Key == "2")
                    BindCls("1");
            }
        }
        /// <summary>
        /// Builds a two-level category tree for the given output_flag under a root node whose Name
        /// is empty. First it requests up to 1000 top-level classes (parent_no "0"). Then, for each
        /// of them, it requests up to 100 child classes with one more GetBiClsList call. Node Name
        /// holds cls_no, which treeView_AfterSelect later sends as the filter.
        /// </summary>
        private void BindCls(string output_flag)
        {
            treeView.Nodes.Clear();
            TreeNode tnode, cnode;
            BizCls bizcls = new BizCls();
            bi_clsParam cls1 = new bi_clsParam();
            cls1.softid = SysParam.softId;
            cls1.parent_no = "0";
            cls1.iPageIndex = 1;
            cls1.iPageSize = 1000;
            cls1.output_flag = output_flag;
            try
            {
                List<bi_clsParam> lstcls = bizcls.GetBiClsList(cls1);
                tnode = new TreeNode();
                tnode.Text = "全部";
                // The empty Name makes QueryData skip the cls_no filter, so picking this root node
                // queries all items of the current kind.
                tnode.Name = "";
                treeView.Nodes.Add(tnode);
                foreach (bi_clsParam iret in lstcls)
                {
                    tnode = new TreeNode();
                    tnode.Text = iret.cls_name;
                    tnode.Name = iret.cls_no;
                    bi_clsParam cls = new bi_clsParam();
                    cls.softid = SysParam.softId;
                    cls.parent_no = iret.cls_no;
                    cls.iPageIndex = 1;
                    cls.iPageSize = 100;
                    cls.output_flag = output_flag;
                    List<bi_clsParam> lstinfocls = bizcls.GetBiClsList(cls);
                    // A top-level class with no children is still added, as a leaf node.
                    if (lstinfocls != null && lstinfocls.Count > 0)
                    {
                        foreach (bi_clsParam ifro in lstinfocls)
                        {
                            cnode = new TreeNode();
                            cnode.Text = ifro.cls_name;
                            cnode.Name = ifro.cls_no;
                            tnode.Nodes.Add(cnode);
                        }
                    }
                    treeView.Nodes.Add(tnode);
                    treeView.Update();
                }

            }
            catch (Exception ex)
            {

                // Any failure, including a null top-level list, is logged; nodes already added
                // stay in the tree.
                Log.WriteLog(typeof(FrmItemInfo), ex);
            }
        }

        /// <summary>
        /// Builds a flat supplier list under the same empty-named root node; each node's Name is
        /// sup_no.
        /// </summary>
        private void BindSup()
        {
            treeView.Nodes.Clear();
            try
            {
                TreeNode supnode;
                List<bi_supParam> lstSup = GetAllLstSup();

                supnode = new TreeNode();
                supnode.Text = "全部";
                supnode.Name = "";
                treeView.Nodes.Add(supnode);
                foreach (bi_supParam iret in lstSup)
                {
                    supnode = new TreeNode();
                    supnode.Text = iret.sup_name;
                    supnode.Name = iret.sup_no;

                    treeView.Nodes.Add(supnode);
                    treeView.Update();
                }

            }
            catch (Exception ex)
            {

                Log.WriteLog(typeof(FrmItemInfo), ex);
            }

        }
        /// <summary>
        /// Returns the suppliers for SysParam.softId from a single GetListbi_sup call, or an empty
        /// list when the result or its list is null or empty, so BindSup can loop without checking
        /// for null.
        /// </summary>
        private List<bi_supParam> GetAllLstSup()
        {
            PageQueryResult<bi_supParam> res;
            BizSup sup = new BizSup();
            bi_supParam param = new bi_supParam();
            param.softid = SysParam.softId;
            res = sup.GetListbi_sup(param);

            if (res != null && res.LstResult != null && res.LstResult.Count > 0)
                return res.LstResult;
            else
                return new List<bi_supParam>();


        }

        /// <summary>
        /// Turns the selected node into a filter that depends on the combo key. For "0" the node is
        /// a cls_no with output_flag "0" and item_flag "21". For "1" it is a sup_no with the same
        /// flags. For "2" it is a cls_no with output_flag "1" and item_flag "00".
        /// </summary>
        private void treeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                // PageSize follows the number of rows the grid can show, so one page fills the
                // grid; a value below 1 stops the query with a message.
                PageSize = ToolsDgv.GetGridRowsNum(dgvItemlist);
                if (PageSize < 1)
                {
                    MessageBoxEx.Show(this, "页数不正确");
                    return;
                }
                PageIndex = 1;
                string output_flag = Convert.ToString(cmbCls.SelectedValue);
                if (output_flag == "0")
                {
                    string key = treeView.SelectedNode.Name;

                    bi_itemParam bitemParam = new bi_itemParam { cls_no = key, output_flag = "0", item_flag = "21" };
                    QueryData(bitemParam);
                }
                else if (output_flag == "1")
                {
                    string key = treeView.SelectedNode.Name;
                    bi_itemParam bitemParam = new bi_itemParam { sup_no = key, output_flag = "0", item_flag = "21" };
                    QueryData(bitemParam);
                }
                else if (output_flag == "2")
                {
                    string key = treeView.SelectedNode.Name;
                    bi_itemParam bitemParam = new bi_itemParam { cls_no = key, output_flag = "1", item_flag = "00" };
                    QueryData(bitemParam);
                }

            }
            catch (Exception ex)
            {

                Log.WriteLog(typeof(FrmItemInfo), ex);
            }
        }
        /// <summary>
        /// Copies only the filter fields from Item into a fresh parameter: cls_no and sup_no only
        /// when not blank, plus output_flag, item_flag and item_name. It then fetches the result
        /// synchronously into m_listitem and fills the grid on a worker thread.
        /// </summary>
        private void QueryData(bi_itemParam Item)
        {
            try
            {
                try
                {
                    PageIndex = 1;
                    bi_itemParam bitemParam = new bi_itemParam();
                    if (!string.IsNullOrWhiteSpace(Item.cls_no))
                        bitemParam.cls_no = Item.cls_no;
                    if (!string.IsNullOrWhiteSpace(Item.sup_no))
                        bitemParam.sup_no = Item.sup_no;
                    bitemParam.softid = SysParam.softId;
                    bitemParam.iPageIndex = PageIndex;
                    // iPageSize -1 and item_id -1 are passed to GetItemMaterial; paging is then
                    // done on the client from m_listitem.
                    bitemParam.iPageSize = -1;
                    bitemParam.item_id = -1;
                    bitemParam.output_flag = Item.output_flag;
                    bitemParam.sale_flag = "0";
                    bitemParam.item_flag = Item.item_flag;
                    bitemParam.item_name = Item.item_name;
                    m_listitem = bizIteminfo.GetItemMaterial(bitemParam);
                    // The worker reads PageIndex when it runs, so it shows page 1 unless a page
                    // button changes PageIndex first.
                    Thread th = new Thread(() =>
                    {
                        ShowItemInfo(PageIndex);
                    });
                    th.IsBackground = true;
                    th.Start();
                }
                catch (Exception ex)
                {
                    Log.WriteLog(typeof(FrmItemInfo), ex);
                    MessageBoxEx.Show(this, "数据查询失败,错误原因：" + ex.Message);
                }
            }
            finally
            {
                CloseWait();
            }
        }
        #region
        /// <summary>
        /// Closes frmWait, using this.Invoke when called off the UI thread; any exception is
        /// ignored by the empty catch.
        /// </summary>
        public void CloseWait()
        {
            try
            {
                if (frmWait.InvokeRequired)
                {
                    this.Invoke(new ThreadStart(() =>
                    {
                        if (frmWait != null)
                        {
                            frmWait.Close();
                        }
                    }));
                    return;
                }
                if (frmWait != null)
                    frmWait.Close();
            }
            catch
            { }
        }
        #endregion
        /// <summary>
        /// Shows page iPageIndex of m_listitem. For example, 37 items with PageSize 15 give
        /// PageCount = ceil(37 / 15.0) = 3, and page 3 is Skip(30).Take(15), which is 7 rows. When
        /// m_listitem is null or empty, the grid is cleared and PageCount is left as it was.
        /// </summary>
        private void ShowItemInfo(int iPageIndex)
        {
            try
            {
                try
                {
                    if (m_listitem != null && m_listitem.Count > 0)
                    {
                        PageCount = Convert.ToInt32(Math.Ceiling(m_listitem.Count / Convert.ToDouble(PageSize)));
                        PageNumberShow();
                        dgvItemlist.Invoke(new ThreadStart(() =>
                        {
                            dgvItemlist.Rows.Clear();
                            List<bi_itemParam> itemList = m_listitem.Skip((iPageIndex - 1) * PageSize).Take(PageSize).ToList();
                            string vip_prc = string.Empty;

                            for (int i = 0; i < itemList.Count; i++)
                            {
                                // Items with item_id 0 get no row, so a page can show fewer than
                                // PageSize rows even though PageCount counts them.
                                if (itemList[i].item_id != 0)
                                {
                                    dgvItemlist.Rows.Add();
                                    // The sequence column is the row count right after the add, so
                                    // numbering restarts at 1 on each page.
                                    dgvItemlist["col_no", dgvItemlist.Rows.Count - 1].Value = dgvItemlist.Rows.Count;
                                    dgvItemlist["ColItem_id", dgvItemlist.Rows.Count - 1].Value = itemList[i].item_id;
                                    dgvItemlist["ColSub_no", dgvItemlist.Rows.Count - 1].Value = itemList[i].item_subno;
                                    dgvItemlist["ColItem_Name", dgvItemlist.Rows.Count - 1].Value = itemList[i].item_name;
                                    dgvItemlist["Col_barcode", dgvItemlist.Rows.Count - 1].Value = itemList[i].item_barcode;
                                    // Prices go through Utils.ToDecimal and are formatted with two
                                    // decimals.
                                    dgvItemlist["ColSalePrice", dgvItemlist.Rows.Count - 1].Value = Utils.ToDecimal(itemList[i].sale_prc).ToString("0.00");
                                    dgvItemlist["Colin_prc", dgvItemlist.Rows.Count - 1].Value = Utils.ToDecimal(itemList[i].in_prc).ToString("0.00");
                                    dgvItemlist["ColVip_Prc", dgvItemlist.Rows.Count - 1].Value = Utils.ToDecimal(itemList[i].vipdesk_prc).ToString("0.00");
                                    dgvItemlist["Colitem_size", dgvItemlist.Rows.Count - 1].Value = itemList[i].item_size;
                                    dgvItemlist["ColUnit", dgvItemlist.Rows.Count - 1].Value = itemList[i].unit_no;
                                }
                            }

                        }));

                    }
                    else
                    {
                        dgvItemlist.Invoke(new ThreadStart(() =>
                        {
                            dgvItemlist.Rows.Clear();
                        }));
                    }
                }
                catch (Exception ex)
                {
                    MILELOR.Utility.Log.WriteLog(typeof(FrmReaderSmartCard), ex);

                }
            }
            finally
            {
                // After the 300 ms pause, CloseWait runs on the thread that called this method;
                // that is the worker thread after a query and the UI thread after paging.
                Thread.Sleep(300);
                CloseWait();
            }

        }
        /// <summary>
        /// Keyword search: a blank box shows a message; otherwise only item_name is set. This
        /// leaves output_flag and item_flag unset and the tree filter unused.
        /// </summary>
        private void btnSech_Click(object sender, EventArgs e)
        {
            try
            {
                if (string.IsNullOrEmpty(this.txtSechKey.Text.Trim()))
                {
                    MessageBoxEx.Show(this, "请输入搜索关键字！");
                    return;
                }
                bi_itemParam itemParam = new bi_itemParam();
                string sechKey = this.txtSechKey.Text.Trim();
                itemParam.item_name = sechKey;
                QueryData(itemParam);

            }
            catch (Exception ex)
            {

                Log.WriteLog(typeof(FrmItemInfo), ex);
            }

        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            SelectItem();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// F2 confirms, F5 searches and Escape cancels by calling the same handlers as the buttons.
        /// </summary>
        private void FrmItemInfo_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                switch (e.KeyCode)
                {
                    case Keys.F2:
                        btnOK_Click(sender, e);
                        break;
                    case Keys.F5:
                        btnSech_Click(sender, e);
                        break;
                    case Keys.Escape:
                        btnCancel_Click(sender, e);
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {

                Log.WriteLog(typeof(FrmItemInfo), ex);
            }

        }

        /// <summary>
        /// Enter in the search box runs the search.
        /// </summary>
        private void txtSechKey_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                btnSech_Click(sender, e);
        }

        private void btnKey_Click(object sender, EventArgs e)
        {
            this.keyFrom = ShowKeyBorard.ShowKeyborad(this, this.txtSechKey, 0, 0);
        }

        private void FrmItemInfo_FormClosing(object sender, FormClosingEventArgs e)
        {
            ShowKeyBorard.CloseKeyBorad(this.keyFrom);
        }
        /// <summary>
        /// Writes "PageIndex/PageCount" to labelEx3 through Invoke, or "0/PageCount" when PageCount
        /// is 0.
        /// </summary>
        private void PageNumberShow()
        {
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

        /// <summary>
        /// Moves back one page. If that goes below 1, PageIndex returns to 1, a message is shown,
        /// and the grid is not redrawn.
        /// </summary>
        private void btnUpPage_Click(object sender, EventArgs e)
        {
            PageIndex = PageIndex - 1;
            if (PageIndex < 1)
            {
                PageIndex = 1;
                MessageBoxEx.Show("当前已经是最小页！");
            }
            else
                ShowItemInfo(PageIndex);
        }

        /// <summary>
        /// Moves forward one page. For example, on page 3 of 3 the index becomes 4, which is above
        /// PageCount, so it is set back to 3 and a message is shown.
        /// </summary>
        private void bntNextPage_Click(object sender, EventArgs e)
        {
            PageIndex = PageIndex + 1;
            if (PageIndex > PageCount)
            {
                PageIndex = PageCount;
                MessageBoxEx.Show("当前已经是最大页！");
            }
            else
                ShowItemInfo(PageIndex);
        }

        /// <summary>
        /// Each change of combo value rebuilds the tree on a new background thread; exceptions
        /// while starting the thread are ignored.
        /// </summary>
        private void cmbCls_SelectedValueChanged(object sender, EventArgs e)
        {
            try
            {
                Thread th = new Thread(() =>
                {
                    BindItemCls();
                });
                th.IsBackground = true;
                th.Start();
            }
            catch (Exception)
            {
            }
        }

        private void dgvItemlist_DoubleClick(object sender, EventArgs e)
        {
            SelectItem();
        }
        /// <summary>
        /// Needs both a current row and a selected row. It first looks up the record in m_listitem
        /// by the first item_subno match. If none is found, it queries again by item_id and takes
        /// the first result. The dialog closes with OK even if neither lookup finds a record, and
        /// m_Item then keeps its previous value.
        /// </summary>
        private void SelectItem()
        {
            try
            {
                // EndEdit commits any pending cell edit before the selected row's cells are read.
                this.dgvItemlist.EndEdit();
                if (this.dgvItemlist.CurrentRow == null)
                {
                    MessageBoxEx.Show(this, "请选中商品物料！");
                    return;
                }
                if (this.dgvItemlist.SelectedRows == null || this.dgvItemlist.SelectedRows.Count == 0)
                {
                    MessageBoxEx.Show(this, "请选中商品物料！");
                    return;
                }

                string subno = Convert.ToString(this.dgvItemlist.SelectedRows[0].Cells["ColSub_no"].Value);
                int itemid = Convert.ToInt32(this.dgvItemlist.SelectedRows[0].Cells["ColItem_id"].Value);
                bi_itemParam bitem = m_listitem.Find(x => x.item_subno == subno);
                if (bitem != null)
                    m_Item = Utils.CopyValue<bi_itemParam, bi_itemParam>(bitem);
                else
                {
                    List<bi_itemParam> itemlist = bizIteminfo.GetItemMaterial(new bi_itemParam { item_id = itemid });
                    if (itemlist != null && itemlist.Count > 0)
                        m_Item = Utils.CopyValue<bi_itemParam, bi_itemParam>(itemlist[0]);
                }
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception ex)
            {

                Log.WriteLog(typeof(FrmItemInfo), ex);
            }
        }


        #region 界面设计器生成的代码
        /// <summary>
        /// Holds components created with this.components, such as the ControlEx controls, so
        /// Dispose can release them.
        /// </summary>
        private IContainer components = null;
        private System.Windows.Forms.DataGridView dgvItemlist;
        private System.Windows.Forms.TreeView treeView;
        private System.Windows.Forms.Label label2;
        private TextBoxEx txtSechKey;
        private ButtonEx btnSech;
        private ButtonEx btnCancel;
        private ButtonEx btnOK;
        /// <summary>
        /// Disposes the container of components when disposing, then lets the base form release the
        /// rest.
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
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dgvItemlist = new System.Windows.Forms.DataGridView();
            this.treeView = new System.Windows.Forms.TreeView();
            this.label2 = new System.Windows.Forms.Label();
            this.txtSechKey = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.btnSech = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnCancel = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnOK = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.panelEx1 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.cmbCls = new MILELOR.Food.ControlEx.ComboBoxEx(this.components);
            this.panelEx2 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.btnKey = new MILELOR.Food.ControlEx.ButtonForImage();
            this.panelEx3 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.panelEx4 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.labelEx3 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.btnUpPage = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.bntNextPage = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.ColItem_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColSeleded = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.col_no = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColSub_no = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Col_barcode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColItem_Name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColUnit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Colitem_size = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColVip_Prc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColSalePrice = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Colin_prc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColBar_code = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pnlTitle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvItemlist)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSech)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOK)).BeginInit();
            this.panelEx1.SuspendLayout();
            this.panelEx2.SuspendLayout();
            this.panelEx3.SuspendLayout();
            this.panelEx4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnUpPage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntNextPage)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlTitle
            // 
            this.pnlTitle.Size = new System.Drawing.Size(806, 47);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(770, 0);
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(126, 25);
            this.lblTitle.Text = "查看商品信息";
            // 
            // dgvItemlist
            // 
            this.dgvItemlist.AllowUserToAddRows = false;
            this.dgvItemlist.AllowUserToDeleteRows = false;
            this.dgvItemlist.AllowUserToResizeColumns = false;
            this.dgvItemlist.AllowUserToResizeRows = false;
            this.dgvItemlist.BackgroundColor = System.Drawing.Color.White;
            this.dgvItemlist.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvItemlist.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgvItemlist.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(73)))), ((int)(((byte)(86)))));
            dataGridViewCellStyle1.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvItemlist.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvItemlist.ColumnHeadersHeight = 35;
            this.dgvItemlist.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColItem_id,
            this.ColSeleded,
            this.col_no,
            this.ColSub_no,
            this.Col_barcode,
            this.ColItem_Name,
            this.ColUnit,
            this.Colitem_size,
            this.ColVip_Prc,
            this.ColSalePrice,
            this.Colin_prc,
            this.ColBar_code});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.WhiteSmoke;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(225)))), ((int)(((byte)(210)))));
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvItemlist.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvItemlist.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvItemlist.EnableHeadersVisualStyles = false;
            this.dgvItemlist.Location = new System.Drawing.Point(0, 0);
            this.dgvItemlist.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.dgvItemlist.MultiSelect = false;
            this.dgvItemlist.Name = "dgvItemlist";
            this.dgvItemlist.ReadOnly = true;
            this.dgvItemlist.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dgvItemlist.RowHeadersVisible = false;
            this.dgvItemlist.RowHeadersWidth = 50;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            this.dgvItemlist.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvItemlist.RowTemplate.Height = 30;
            this.dgvItemlist.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvItemlist.Size = new System.Drawing.Size(606, 492);
            this.dgvItemlist.TabIndex = 16;
            this.dgvItemlist.DoubleClick += new System.EventHandler(this.dgvItemlist_DoubleClick);
            // 
            // treeView
            // 
            this.treeView.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.treeView.BackColor = System.Drawing.Color.White;
            this.treeView.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.treeView.Location = new System.Drawing.Point(0, 56);
            this.treeView.Name = "treeView";
            this.treeView.Size = new System.Drawing.Size(200, 554);
            this.treeView.TabIndex = 15;
            this.treeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView_AfterSelect);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(42, 15);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(74, 21);
            this.label2.TabIndex = 47;
            this.label2.Text = "关键字：";
            // 
            // txtSechKey
            // 
            this.txtSechKey.EnterToTab = false;
            this.txtSechKey.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtSechKey.Location = new System.Drawing.Point(125, 13);
            this.txtSechKey.Name = "txtSechKey";
            this.txtSechKey.Size = new System.Drawing.Size(219, 29);
            this.txtSechKey.StrDescription = "请输入品名/货号/条码";
            this.txtSechKey.TabIndex = 50;
            this.txtSechKey.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtSechKey_KeyDown);
            // 
            // btnSech
            // 
            this.btnSech.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.btnSech.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnSech.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Single;
            this.btnSech.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(104)))), ((int)(((byte)(164)))), ((int)(((byte)(245)))));
            this.btnSech.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(125)))), ((int)(((byte)(214)))));
            this.btnSech.ButtonText = "检 索";
            this.btnSech.buttonValue = null;
            this.btnSech.CornerRadius = 8;
            this.btnSech.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnSech.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSech.Grp = (short)(2);
            this.btnSech.Location = new System.Drawing.Point(404, 2);
            this.btnSech.Name = "btnSech";
            this.btnSech.Size = new System.Drawing.Size(100, 50);
            this.btnSech.TabIndex = 52;
            this.btnSech.TabStop = false;
            this.btnSech.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSech.UseVisualStyleBackColor = false;
            this.btnSech.Click += new System.EventHandler(this.btnSech_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.btnCancel.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnCancel.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Union;
            this.btnCancel.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(188)))), ((int)(((byte)(121)))));
            this.btnCancel.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(162)))), ((int)(((byte)(81)))));
            this.btnCancel.ButtonText = "取 消";
            this.btnCancel.buttonValue = null;
            this.btnCancel.CornerRadius = 8;
            this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnCancel.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCancel.Grp = (short)(2);
            this.btnCancel.Location = new System.Drawing.Point(478, 6);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(100, 50);
            this.btnCancel.TabIndex = 59;
            this.btnCancel.TabStop = false;
            this.btnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.btnOK.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnOK.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Single;
            this.btnOK.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(104)))), ((int)(((byte)(164)))), ((int)(((byte)(245)))));
            this.btnOK.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(125)))), ((int)(((byte)(214)))));
            this.btnOK.ButtonText = "确 定";
            this.btnOK.buttonValue = null;
            this.btnOK.CornerRadius = 8;
            this.btnOK.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnOK.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOK.Grp = (short)(2);
            this.btnOK.Location = new System.Drawing.Point(362, 6);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(100, 50);
            this.btnOK.TabIndex = 58;
            this.btnOK.TabStop = false;
            this.btnOK.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // panelEx1
            // 
            this.panelEx1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx1.BorderType = System.Windows.Forms.DockStyle.Right;
            this.panelEx1.Controls.Add(this.label1);
            this.panelEx1.Controls.Add(this.cmbCls);
            this.panelEx1.Controls.Add(this.treeView);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelEx1.Location = new System.Drawing.Point(2, 49);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(200, 610);
            this.panelEx1.TabIndex = 60;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(3, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(58, 21);
            this.label1.TabIndex = 48;
            this.label1.Text = "分类：";
            // 
            // cmbCls
            // 
            this.cmbCls.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cmbCls.FormattingEnabled = true;
            this.cmbCls.Location = new System.Drawing.Point(65, 12);
            this.cmbCls.Name = "cmbCls";
            this.cmbCls.Size = new System.Drawing.Size(112, 29);
            this.cmbCls.TabIndex = 16;
            this.cmbCls.SelectedValueChanged += new System.EventHandler(this.cmbCls_SelectedValueChanged);
            // 
            // panelEx2
            // 
            this.panelEx2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx2.BorderType = System.Windows.Forms.DockStyle.Bottom;
            this.panelEx2.Controls.Add(this.btnKey);
            this.panelEx2.Controls.Add(this.label2);
            this.panelEx2.Controls.Add(this.txtSechKey);
            this.panelEx2.Controls.Add(this.btnSech);
            this.panelEx2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEx2.Location = new System.Drawing.Point(202, 49);
            this.panelEx2.Name = "panelEx2";
            this.panelEx2.Size = new System.Drawing.Size(606, 56);
            this.panelEx2.TabIndex = 61;
            // 
            // btnKey
            // 
            this.btnKey.BackImage = global::MILELOR.Food.POS.ResourcesEx.Properties.Resources.keyword;
            this.btnKey.BorderColor = System.Drawing.Color.Transparent;
            this.btnKey.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnKey.ButtonText = "";
            this.btnKey.CornerRadius = 8;
            this.btnKey.FontColor = System.Drawing.Color.Transparent;
            this.btnKey.ForeColor = System.Drawing.Color.Transparent;
            this.btnKey.GotColor = System.Drawing.Color.Transparent;
            this.btnKey.Grp = (short)(1);
            this.btnKey.ImageDock = System.Windows.Forms.DockStyle.None;
            this.btnKey.Location = new System.Drawing.Point(348, 8);
            this.btnKey.LostColor = System.Drawing.Color.Transparent;
            this.btnKey.Name = "btnKey";
            this.btnKey.Size = new System.Drawing.Size(48, 38);
            this.btnKey.TabIndex = 135;
            this.btnKey.TextFont = new System.Drawing.Font("黑体", 11F);
            this.btnKey.Click += new System.EventHandler(this.btnKey_Click);
            // 
            // panelEx3
            // 
            this.panelEx3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx3.BorderType = System.Windows.Forms.DockStyle.Bottom;
            this.panelEx3.Controls.Add(this.dgvItemlist);
            this.panelEx3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx3.Location = new System.Drawing.Point(202, 105);
            this.panelEx3.Name = "panelEx3";
            this.panelEx3.Size = new System.Drawing.Size(606, 492);
            this.panelEx3.TabIndex = 16;
            // 
            // panelEx4
            // 
            this.panelEx4.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx4.BorderType = System.Windows.Forms.DockStyle.Top;
            this.panelEx4.Controls.Add(this.labelEx3);
            this.panelEx4.Controls.Add(this.btnUpPage);
            this.panelEx4.Controls.Add(this.bntNextPage);
            this.panelEx4.Controls.Add(this.btnCancel);
            this.panelEx4.Controls.Add(this.btnOK);
            this.panelEx4.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelEx4.Location = new System.Drawing.Point(202, 597);
            this.panelEx4.Name = "panelEx4";
            this.panelEx4.Size = new System.Drawing.Size(606, 62);
            this.panelEx4.TabIndex = 62;
            // 
            // labelEx3
            // 
            this.labelEx3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelEx3.BackColor = System.Drawing.Color.Transparent;
            this.labelEx3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx3.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx3.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.labelEx3.Location = new System.Drawing.Point(109, 21);
            this.labelEx3.Name = "labelEx3";
            this.labelEx3.Size = new System.Drawing.Size(78, 21);
            this.labelEx3.TabIndex = 182;
            this.labelEx3.Text = "0/0";
            this.labelEx3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnUpPage
            // 
            this.btnUpPage.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.btnUpPage.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnUpPage.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Rightleft;
            this.btnUpPage.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(155)))), ((int)(((byte)(101)))));
            this.btnUpPage.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(123)))), ((int)(((byte)(54)))));
            this.btnUpPage.ButtonText = "上一页";
            this.btnUpPage.buttonValue = null;
            this.btnUpPage.CornerRadius = 8;
            this.btnUpPage.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnUpPage.ForeFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnUpPage.Grp = (short)(2);
            this.btnUpPage.Location = new System.Drawing.Point(9, 6);
            this.btnUpPage.Name = "btnUpPage";
            this.btnUpPage.Size = new System.Drawing.Size(94, 50);
            this.btnUpPage.TabIndex = 180;
            this.btnUpPage.TabStop = false;
            this.btnUpPage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnUpPage.UseVisualStyleBackColor = false;
            this.btnUpPage.Click += new System.EventHandler(this.btnUpPage_Click);
            // 
            // bntNextPage
            // 
            this.bntNextPage.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.bntNextPage.BorderType = System.Windows.Forms.DockStyle.None;
            this.bntNextPage.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Rightleft;
            this.bntNextPage.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(155)))), ((int)(((byte)(101)))));
            this.bntNextPage.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(123)))), ((int)(((byte)(54)))));
            this.bntNextPage.ButtonText = "下一页";
            this.bntNextPage.buttonValue = null;
            this.bntNextPage.CornerRadius = 8;
            this.bntNextPage.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.bntNextPage.ForeFont = new System.Drawing.Font("微软雅黑", 12F);
            this.bntNextPage.Grp = (short)(2);
            this.bntNextPage.Location = new System.Drawing.Point(193, 6);
            this.bntNextPage.Name = "bntNextPage";
            this.bntNextPage.Size = new System.Drawing.Size(94, 50);
            this.bntNextPage.TabIndex = 181;
            this.bntNextPage.TabStop = false;
            this.bntNextPage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bntNextPage.UseVisualStyleBackColor = false;
            this.bntNextPage.Click += new System.EventHandler(this.bntNextPage_Click);
            // 
            // ColItem_id
            // 
            this.ColItem_id.HeaderText = "id";
            this.ColItem_id.Name = "ColItem_id";
            this.ColItem_id.ReadOnly = true;
            this.ColItem_id.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColItem_id.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColItem_id.Visible = false;
            // 
            // ColSeleded
            // 
            this.ColSeleded.HeaderText = "";
            this.ColSeleded.Name = "ColSeleded";
            this.ColSeleded.ReadOnly = true;
            this.ColSeleded.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColSeleded.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.ColSeleded.Visible = false;
            this.ColSeleded.Width = 40;
            // 
            // col_no
            // 
            this.col_no.HeaderText = "序";
            this.col_no.Name = "col_no";
            this.col_no.ReadOnly = true;
            this.col_no.Width = 30;
            // 
            // ColSub_no
            // 
            this.ColSub_no.HeaderText = "货号";
            this.ColSub_no.Name = "ColSub_no";
            this.ColSub_no.ReadOnly = true;
            this.ColSub_no.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColSub_no.Width = 60;
            // 
            // Col_barcode
            // 
            this.Col_barcode.HeaderText = "条码";
            this.Col_barcode.Name = "Col_barcode";
            this.Col_barcode.ReadOnly = true;
            // 
            // ColItem_Name
            // 
            this.ColItem_Name.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColItem_Name.HeaderText = "商品名称";
            this.ColItem_Name.Name = "ColItem_Name";
            this.ColItem_Name.ReadOnly = true;
            // 
            // ColUnit
            // 
            this.ColUnit.HeaderText = "单位";
            this.ColUnit.Name = "ColUnit";
            this.ColUnit.ReadOnly = true;
            this.ColUnit.Width = 60;
            // 
            // Colitem_size
            // 
            this.Colitem_size.HeaderText = "规格";
            this.Colitem_size.Name = "Colitem_size";
            this.Colitem_size.ReadOnly = true;
            this.Colitem_size.Width = 60;
            // 
            // ColVip_Prc
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColVip_Prc.DefaultCellStyle = dataGridViewCellStyle4;
            this.ColVip_Prc.HeaderText = "会员价";
            this.ColVip_Prc.Name = "ColVip_Prc";
            this.ColVip_Prc.ReadOnly = true;
            this.ColVip_Prc.Visible = false;
            this.ColVip_Prc.Width = 60;
            // 
            // ColSalePrice
            // 
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColSalePrice.DefaultCellStyle = dataGridViewCellStyle5;
            this.ColSalePrice.HeaderText = "售价";
            this.ColSalePrice.Name = "ColSalePrice";
            this.ColSalePrice.ReadOnly = true;
            this.ColSalePrice.Visible = false;
            this.ColSalePrice.Width = 60;
            // 
            // Colin_prc
            // 
            this.Colin_prc.HeaderText = "进价";
            this.Colin_prc.Name = "Colin_prc";
            this.Colin_prc.ReadOnly = true;
            this.Colin_prc.Visible = false;
            // 
            // ColBar_code
            // 
            this.ColBar_code.HeaderText = "条码";
            this.ColBar_code.Name = "ColBar_code";
            this.ColBar_code.ReadOnly = true;
            this.ColBar_code.Visible = false;
            // 
            // FrmItemQuery
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(810, 661);
            this.Controls.Add(this.panelEx3);
            this.Controls.Add(this.panelEx4);
            this.Controls.Add(this.panelEx2);
            this.Controls.Add(this.panelEx1);
            this.Name = "FrmItemQuery";
            this.Tag = "D2";
            this.Text = "查看商品信息";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmItemInfo_FormClosing);
            this.Load += new System.EventHandler(this.FrmItemInfo_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmItemInfo_KeyDown);
            this.Controls.SetChildIndex(this.pnlTitle, 0);
            this.Controls.SetChildIndex(this.panelEx1, 0);
            this.Controls.SetChildIndex(this.panelEx2, 0);
            this.Controls.SetChildIndex(this.panelEx4, 0);
            this.Controls.SetChildIndex(this.panelEx3, 0);
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvItemlist)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSech)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOK)).EndInit();
            this.panelEx1.ResumeLayout(false);
            this.panelEx1.PerformLayout();
            this.panelEx2.ResumeLayout(false);
            this.panelEx2.PerformLayout();
            this.panelEx3.ResumeLayout(false);
            this.panelEx4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnUpPage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntNextPage)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// cmbCls and labelEx3 are read and written by the query and paging code above, so they
        /// must stay on these names.
        /// </summary>
        private PanelEx panelEx1;
        private PanelEx panelEx2;
        private PanelEx panelEx3;
        private PanelEx panelEx4;
        private ButtonForImage btnKey;
        private Label label1;
        private ComboBoxEx cmbCls;
        private LabelEx labelEx3;
        private ButtonEx btnUpPage;
        private ButtonEx bntNextPage;
        /// <summary>
        /// These column names are the string keys that ShowItemInfo, SelectItem and the Load
        /// handler use, so renaming a column means changing those strings too.
        /// </summary>
        private DataGridViewTextBoxColumn ColItem_id;
        /// <summary>
        /// This check-box column is not filled by ShowItemInfo and starts hidden.
        /// </summary>
        private DataGridViewCheckBoxColumn ColSeleded;
        private DataGridViewTextBoxColumn col_no;
        private DataGridViewTextBoxColumn ColSub_no;
        private DataGridViewTextBoxColumn Col_barcode;
        private DataGridViewTextBoxColumn ColItem_Name;
        private DataGridViewTextBoxColumn ColUnit;
        private DataGridViewTextBoxColumn Colitem_size;
        /// <summary>
        /// ColVip_Prc and ColSalePrice are filled with formatted prices but start hidden, and no
        /// shown code makes them visible.
        /// </summary>
        private DataGridViewTextBoxColumn ColVip_Prc;
        private DataGridViewTextBoxColumn ColSalePrice;
        private DataGridViewTextBoxColumn Colin_prc;
        /// <summary>
        /// This second barcode column is hidden and not filled; the visible barcode comes from
        /// Col_barcode.
        /// </summary>
        private DataGridViewTextBoxColumn ColBar_code;
    }
}
