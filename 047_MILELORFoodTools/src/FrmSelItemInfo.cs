/*
 * Lets the user pick items for a caller. A tree on the left lists either categories (with one
 * level of subcategories) or suppliers, and selecting a node, searching, toggling the match mode
 * or paging loads matching items into the grid. Tree filling and item loading run on worker
 * threads, and each control change goes back to the UI thread through Invoke. Each item load shows
 * a modal wait dialog whose Shown event starts the worker, and the worker closes that dialog when
 * it finishes. The fields clsNo, selectType and isQuery carry the current node, tree mode and
 * match mode between handlers, and OK hands the checked rows to SelItem.
 */
using MILELOR.Food.ControlEx;
using MILELOR.Food.Model;
using MILELOR.Food.Tools.BLL;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace MILELOR.Food.Tools
{
    public partial class FrmSelItemInfo : Form
    {
        /// <summary>
        /// 商品序号、ID、条码、货号、单位、规格、零售价、配送价、大件条码、进价、大件进价、分类编码、大单位、大单位配送价
        /// 、件内数
        /// </summary>
        public event Action<List<bi_itemParam>, bool> SelItem = null;
        public event Action GetParam = null;
        /// <summary>
        /// Name of the last selected tree node: a category number, a supplier number or "*" for the
        /// all node; the paging handler substitutes "*" when it is blank.
        /// </summary>
        string clsNo = string.Empty;
        bool isCloth = false;
        /// <summary>
        /// Sent inverted as isLike, so true means exact matching; it starts true to agree with the
        /// check box's designer state.
        /// </summary>
        bool isQuery = true;//是否是精确查询

        /// <summary>
        /// Wait dialog of the current item load; replaced on every load and closed from the worker
        /// by CloseWait.
        /// </summary>
        FrmWait frmWait = null;

        //分类0  供应商1
        int selectType = 0;
        /// <summary>
        /// Holds only the most recently started worker; earlier threads are not tracked or joined.
        /// </summary>
        Thread thread = null;

        public FrmSelItemInfo()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Setting SelectedIndex from -1 to 0 raises cbxChoice_SelectedIndexChanged, which is what
        /// fills the tree with categories on first load.
        /// </summary>
        private void FrmSelItemInfo_Load(object sender, EventArgs e)
        {
            try
            {
                cbxChoice.SelectedIndex = 0;
                dgvItemlist.Columns["ColSeleded"].Width = 50;
                rdQueryType.Checked = isQuery;
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }

        }

        /// <summary>
        /// Builds the tree on a new thread. Type 0 adds an all node, then each top category from
        /// BindBigItemCls with its children from BindItemCls; any other type adds an all node, then
        /// one node per supplier. The Tag of each node records which mode built it.
        /// </summary>
        private void BindTreeView(int type = 0)
        {

            try
            {
                // The catch covers only creating and starting the thread; exceptions inside the
                // lambda are not caught here.
                thread = new Thread(() =>
                {
                    BizCls bc = new BizCls();
                    TreeNode node;
                    TreeNode node1;
                    if (type == 0)
                    {
                        List<bi_clsParam> lbcp;
                        List<bi_clsParam> clsParam = bc.BindBigItemCls(1, 1000);
                        node = new TreeNode();
                        node.Text = "全部";
                        node.Name = "*";
                        node.Tag = "cls";
                        node.Checked = true;
                        // The all node is added and selected first. Selecting it raises
                        // AfterSelect on the UI thread, which loads items for "*"; because Invoke
                        // waits for its delegate, this worker goes on only after that load's wait
                        // dialog closes.
                        AddRoot(treeView, node);
                        treeView.Invoke(new ThreadStart(() => { treeView.SelectedNode = node; }));
                        foreach (var item in clsParam)
                        {
                            node = new TreeNode();
                            node.Text = item.cls_name;
                            node.Name = item.cls_no;
                            node.Tag = "cls";

                            // One extra BindItemCls query runs per top category, and only this
                            // single child level is built.
                            lbcp = bc.BindItemCls(1, 1000, item.cls_no);
                            if (lbcp != null && lbcp.Count > 0)
                            {
                                foreach (var itemlbcp in lbcp)
                                {
                                    node1 = new TreeNode();
                                    node1.Text = itemlbcp.cls_name;
                                    node1.Name = itemlbcp.cls_no;
                                    node1.Tag = "cls";
                                    node.Nodes.Add(node1);
                                }
                            }
                            AddRoot(treeView, node);
                        }
                    }
                    else
                    {
                        //供应商
                        BizSup bs = new BizSup();
                        TreeNode root = new TreeNode();
                        root.Text = "全部";
                        root.Name = "*";
                        root.Tag = "sup";
                        AddRoot(treeView, root);
                        treeView.Invoke(new ThreadStart(() => { treeView.SelectedNode = root; }));
                        bi_supParam supParam = new bi_supParam();
                        // An empty bi_supParam is passed, so the list is not narrowed here; a null
                        // result or an empty list leaves only the all node.
                        PageQueryResult<bi_supParam> supListParam = bs.GetListbi_sup(supParam);
                        if (supListParam != null && supListParam.LstResult != null && supListParam.LstResult.Count > 0)
                        {
                            foreach (var sup in supListParam.LstResult)
                            {
                                root = new TreeNode();
                                root.Text = sup.sup_name;
                                root.Name = sup.sup_no;
                                root.Tag = "sup";
                                AddRoot(treeView, root);
                            }
                        }
                    }
                });
                thread.Start();
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }

        /// <summary>
        /// Adds a node on the UI thread, marshalling through Invoke when called from the worker, so
        /// the worker waits for each add.
        /// </summary>
        private void AddRoot(TreeView treeView, TreeNode root)
        {
            if (treeView.InvokeRequired)
            {
                treeView.Invoke(new ThreadStart(() =>
                {
                    treeView.Nodes.Add(root);
                }));
            }
            else
            {
                treeView.Nodes.Add(root);
            }
        }

        /// <summary>
        /// Clears the tree and grid, then rebuilds the tree for the chosen mode.
        /// </summary>
        private void cbxChoice_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (treeView.InvokeRequired)
                {
                    treeView.Invoke(new ThreadStart(() =>
                    {
                        treeView.Nodes.Clear();
                        treeView.Scrollable = false;
                        treeView.Scrollable = true;
                    }));
                }
                else
                {
                    treeView.Nodes.Clear();
                    treeView.Scrollable = false;
                    treeView.Scrollable = true;
                }
                // selectType must be set before BindTreeView, because the load triggered by
                // selecting the new all node reads this field.
                selectType = cbxChoice.SelectedIndex;
                dgvItemlist.Rows.Clear();
                BindTreeView(selectType);
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }

        }

        /// <summary>
        /// AfterSelect is unhooked first so that tree selection changes while the form closes no
        /// longer start item loads.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            treeView.AfterSelect -= new System.Windows.Forms.TreeViewEventHandler(this.treeView_AfterSelect);
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Click runs after the box toggles, so Checked already holds the new state; the reload
        /// goes through treeView_AfterSelect, which restarts at page 1 for the selected node.
        /// </summary>
        private void rdQueryType_Click(object sender, EventArgs e)
        {
            isQuery = rdQueryType.Checked;
            if (isQuery)
            {
                rdQueryType.Text = "精确查询";
            }
            else
            {
                rdQueryType.Text = "模糊查询";
            }
            treeView_AfterSelect(sender, null);
        }

        /// <summary>
        /// Sets Enabled to true, marshalling to the UI thread when needed; the search path and the
        /// worker's finally both call it so the search button works again after every load or early
        /// exit.
        /// </summary>
        private void SetdisEnable(System.Windows.Forms.Button button)
        {
            if (button.InvokeRequired)
            {
                this.Invoke(new ThreadStart(() => { button.Enabled = true; }));
            }
            else
            {
                button.Enabled = true;
            }
        }

        /// <summary>
        /// Shared entry for tree selection, the search button and the match-mode toggle; e is never
        /// read, so callers pass null. A page size below 1 stops the load with a message.
        /// </summary>
        private void treeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                if (btnPageQuery.pageSize < 1)
                {
                    MessageBoxEx.Show(this, "页数不正确");
                    SetdisEnable(btnSech);
                    return;
                }
                //每次查询都把页码重置到第一页
                btnPageQuery.indexPage = 1;
                // Throws when no node is selected; the catch logs it and finally re-enables
                // search.
                clsNo = treeView.SelectedNode.Name;

                // Only the select-all box is checked here; the rows themselves are checked one by
                // one as ShowItemInfo adds them.
                chkSelAll.Checked = true;

                ShowData(clsNo);
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
            finally
            {
                SetdisEnable(btnSech);
            }
        }
        /// <summary>
        /// Builds the query from the search box, tree mode, node, pager and match mode. The worker
        /// is started from the wait dialog's Shown event, so the dialog is visible before work
        /// begins, and ShowDialog blocks here until the worker closes it.
        /// </summary>
        private void ShowData(string clsNo)
        {
            bi_itemParam param = new bi_itemParam();

            // Trim is used only for the blank test; the untrimmed text is what gets sent.
            if (!string.IsNullOrWhiteSpace(txtSechKey.Text.Trim()))
            {
                param.SelectValue = txtSechKey.Text;
            }
            param.SelectType = selectType;
            param.cls_no = clsNo;

            ((IParam)param).iPageIndex = btnPageQuery.indexPage;
            ((IParam)param).iPageSize = btnPageQuery.pageSize;
            param.isLike = !isQuery;

            thread = new Thread(() =>
            {
                ShowItemInfo(param);
            }
            );
            thread.IsBackground = true;
            frmWait = new FrmWait("正在加载中，请稍等...");
            frmWait.Shown += (s, ev) => { thread.Start(); };
            frmWait.ShowDialog();
            frmWait.Dispose();

        }

        /// <summary>
        /// Fetches items through GetItem on the worker, then fills the grid on the UI thread. The
        /// list is paged locally: for 120 items, page size 50 and page 3, Skip(100).Take(50) leaves
        /// 20 rows.
        /// </summary>
        private void ShowItemInfo(bi_itemParam param)
        {
            try
            {
                int totalCount = 0;
                BizBiItem clsBll = new BizBiItem();
                List<bi_itemParam> clsParamList = new List<bi_itemParam>();

                clsParamList = clsBll.GetItem(param);

                dgvItemlist.Invoke(new ThreadStart(() =>
                {
                    dgvItemlist.Rows.Clear();
                    if (clsParamList != null && clsParamList.Count > 0)
                    {
                        totalCount = clsParamList.Count;
                        clsParamList = clsParamList.Skip((((IParam)param).iPageIndex - 1) * ((IParam)param).iPageSize).Take(((IParam)param).iPageSize).ToList();
                        for (int i = 0; i < clsParamList.Count; i++)
                        {
                            // Items with item_id 0 get no row and do not use up a sequence number.
                            if (clsParamList[i].item_id == 0)
                                continue;
                            dgvItemlist.Rows.Add();
                            dgvItemlist["ColSeleded", dgvItemlist.Rows.Count - 1].Value = true;
                            // Sequence number is (page - 1) * page size + row count after the add,
                            // so the first row of page 2 with size 50 is 51.
                            dgvItemlist["cls_no", dgvItemlist.Rows.Count - 1].Value = (btnPageQuery.indexPage - 1) * btnPageQuery.pageSize + dgvItemlist.Rows.Count;
                            dgvItemlist["item_id", dgvItemlist.Rows.Count - 1].Value = clsParamList[i].item_id;
                            dgvItemlist["item_subno", dgvItemlist.Rows.Count - 1].Value = clsParamList[i].item_subno;
                            dgvItemlist["item_name", dgvItemlist.Rows.Count - 1].Value = clsParamList[i].item_name;
                            dgvItemlist["item_barcode", dgvItemlist.Rows.Count - 1].Value = clsParamList[i].item_barcode;
                            // Only the sale price is formatted to two decimals; the other prices
                            // are stored as their raw values.
                            dgvItemlist["sale_prc", dgvItemlist.Rows.Count - 1].Value = clsParamList[i].sale_prc.HasValue ? clsParamList[i].sale_prc.Value.ToString("0.00") : null;
                            dgvItemlist["unit_no", dgvItemlist.Rows.Count - 1].Value = clsParamList[i].unit_no;
                            // The item's cls_no goes into the hidden cls_code column, since the
                            // cls_no column holds the sequence number; btnOk_Click reads it back
                            // from cls_code.
                            dgvItemlist["cls_code", dgvItemlist.Rows.Count - 1].Value = clsParamList[i].cls_no;
                            dgvItemlist["in_prc", dgvItemlist.Rows.Count - 1].Value = clsParamList[i].in_prc;
                            dgvItemlist["vipdesk_prc", dgvItemlist.Rows.Count - 1].Value = clsParamList[i].vipdesk_prc;
                            dgvItemlist["house_prc", dgvItemlist.Rows.Count - 1].Value = clsParamList[i].house_prc;
                            dgvItemlist["viphouse_prc", dgvItemlist.Rows.Count - 1].Value = clsParamList[i].viphouse_prc;
                            dgvItemlist["dist_prc", dgvItemlist.Rows.Count - 1].Value = clsParamList[i].dist_prc;
                            dgvItemlist["togo_prc", dgvItemlist.Rows.Count - 1].Value = clsParamList[i].togo_prc;
                            dgvItemlist["item_size", dgvItemlist.Rows.Count - 1].Value = clsParamList[i].item_size;
                            dgvItemlist["sup_no", dgvItemlist.Rows.Count - 1].Value = clsParamList[i].sup_no;
                            dgvItemlist["sup_name", dgvItemlist.Rows.Count - 1].Value = clsParamList[i].sup_name;
                            // unit_factor is stored in the column named unit_sactor and read back
                            // from it in btnOk_Click.
                            dgvItemlist["unit_sactor", dgvItemlist.Rows.Count - 1].Value = clsParamList[i].unit_factor;
                            dgvItemlist["maxunit_no", dgvItemlist.Rows.Count - 1].Value = clsParamList[i].maxunit_no;
                            dgvItemlist["big_distprc", dgvItemlist.Rows.Count - 1].Value = clsParamList[i].big_distprc;
                            dgvItemlist["big_barcode", dgvItemlist.Rows.Count - 1].Value = clsParamList[i].big_barcode;
                            dgvItemlist["big_inprc", dgvItemlist.Rows.Count - 1].Value = clsParamList[i].big_inprc;
                        }
                    }
                }));


                // totalCount is set inside the Invoke delegate, which finishes before Invoke
                // returns. The page count is a ceiling: 120 items with size 50 gives 2 remainder
                // 20, so 3 pages; 50 or fewer items, including none, resets both counters to 1.
                if (totalCount > btnPageQuery.pageSize)
                {
                    btnPageQuery.pageCount = totalCount % btnPageQuery.pageSize == 0 ? totalCount / btnPageQuery.pageSize : (totalCount / btnPageQuery.pageSize) + 1;
                }
                else
                {
                    btnPageQuery.pageCount = btnPageQuery.indexPage = 1;
                }

            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
            finally
            {
                // The wait dialog is closed even when the query fails, which ends ShowDialog in
                // the caller.
                CloseWait();
                SetdisEnable(btnSech);
            }
        }
        /// <summary>
        /// Closes the wait dialog, marshalling through the form when called from a worker; any
        /// exception here is swallowed.
        /// </summary>
        public void CloseWait()
        {
            try
            {
                if (frmWait.InvokeRequired)
                {
                    this.Invoke(new ThreadStart(() => { if (frmWait != null) { frmWait.Close(); } }));
                }
                else
                {
                    if (frmWait != null)
                        frmWait.Close();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// The X label closes the form the same way as the cancel button.
        /// </summary>
        private void label2_Click(object sender, EventArgs e)
        {
            treeView.AfterSelect -= new System.Windows.Forms.TreeViewEventHandler(this.treeView_AfterSelect);
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// The button stays disabled until the load's finally re-enables it.
        /// </summary>
        private void btnSech_Click(object sender, EventArgs e)
        {
            btnSech.Enabled = false;
            treeView_AfterSelect(sender, null);
        }

        /// <summary>
        /// Pager requests are handled only once this subscription is made, and the pager is reset
        /// to page 1 of 1.
        /// </summary>
        private void FrmSelItemInfo_Shown(object sender, EventArgs e)
        {
            btnPageQuery.Query += btnPageQuery_Query;
            btnPageQuery.indexPage = 1;
            btnPageQuery.pageCount = 1;
        }

        /// <summary>
        /// The argument is only checked for being positive; the page sent comes from
        /// btnPageQuery.indexPage. Unlike ShowData, the page is not reset and the select-all box is
        /// left as it is.
        /// </summary>
        private void btnPageQuery_Query(int indexPage)
        {
            try
            {
                if (indexPage > 0)
                {
                    bi_itemParam param = new bi_itemParam();
                    if (string.IsNullOrWhiteSpace(clsNo))
                    {
                        clsNo = "*";
                    }
                    param.cls_no = clsNo;
                    // Any non-empty text is sent here, including text that is only whitespace.
                    if (txtSechKey.Text.Length > 0)
                    {
                        param.SelectValue = txtSechKey.Text;
                    }
                    param.SelectType = selectType;
                    param.cls_no = clsNo;

                    ((IParam)param).iPageIndex = btnPageQuery.indexPage;
                    ((IParam)param).iPageSize = btnPageQuery.pageSize;
                    param.isLike = !isQuery;
                    param.isLike = !isQuery;
                    // Same load sequence as ShowData: the dialog's Shown starts the worker, and
                    // ShowDialog waits until ShowItemInfo closes it.
                    thread = new Thread(() =>
                    {
                        ShowItemInfo(param);
                    }
                    );
                    thread.IsBackground = true;
                    frmWait = new FrmWait("正在加载中，请稍等...");
                    frmWait.Shown += (s, ev) => { thread.Start(); };
                    frmWait.ShowDialog();
                    frmWait.Dispose();
                }
                else
                {
                    MessageBoxEx.Show(this, "页数不正确");
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }

        /// <summary>
        /// Collects every checked row into a new bi_itemParam, converting cells back through the
        /// Utils helpers; the form closes only when at least one row is checked and SelItem has a
        /// handler, otherwise it shows a message and stays open.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            List<bi_itemParam> listParam = new List<bi_itemParam>();
            try
            {
                // EndEdit commits a pending check box edit so Value reflects the user's last
                // click.
                dgvItemlist.EndEdit();
                bi_itemParam param;
                for (int i = 0; i < dgvItemlist.Rows.Count; i++)
                {
                    // Every row added by ShowItemInfo starts with a bool true in this cell, which
                    // is what lets the cast succeed.
                    if ((bool)dgvItemlist["ColSeleded", i].Value)
                    {
                        param = new bi_itemParam();
                        param.item_id = Utils.ToIntEx(dgvItemlist["item_id", i].Value);
                        param.sup_no = Utils.ToStringEx(dgvItemlist["sup_no", i].Value);
                        param.sup_name = Utils.ToStringEx(dgvItemlist["sup_name", i].Value);
                        param.item_name = Utils.ToStringEx(dgvItemlist["item_name", i].Value);
                        param.item_barcode = Utils.ToStringEx(dgvItemlist["item_barcode", i].Value);
                        param.item_subno = Utils.ToStringEx(dgvItemlist["item_subno", i].Value);
                        param.sale_prc = Utils.ToDecimal(dgvItemlist["sale_prc", i].Value);
                        param.unit_no = Utils.ToStringEx(dgvItemlist["unit_no", i].Value);
                        param.cls_no = Utils.ToStringEx(dgvItemlist["cls_code", i].Value);
                        param.in_prc = Utils.ToDecimal(dgvItemlist["in_prc", i].Value);
                        param.vipdesk_prc = Utils.ToDecimal(dgvItemlist["vipdesk_prc", i].Value);
                        param.house_prc = Utils.ToDecimal(dgvItemlist["house_prc", i].Value);
                        param.viphouse_prc = Utils.ToDecimal(dgvItemlist["viphouse_prc", i].Value);
                        param.dist_prc = Utils.ToDecimal(dgvItemlist["dist_prc", i].Value);
                        param.togo_prc = Utils.ToDecimal(dgvItemlist["togo_prc", i].Value);
                        param.item_size = Utils.ToStringEx(dgvItemlist["item_size", i].Value);
                        param.maxunit_no = Utils.ToStringEx(dgvItemlist["maxunit_no", i].Value);
                        param.big_distprc = Utils.ToDecimal(dgvItemlist["big_distprc", i].Value);
                        param.big_barcode = Utils.ToStringEx(dgvItemlist["big_barcode", i].Value);
                        param.big_inprc = Utils.ToDecimal(dgvItemlist["big_inprc", i].Value);
                        param.unit_factor = Utils.ToDecimal(dgvItemlist["unit_sactor", i].Value);
                        listParam.Add(param);
                    }
                }
                if (listParam.Count > 0 && SelItem != null)
                {
                    SelItem(listParam, false);
                    this.Close();
                }
                else
                {
                    MessageBoxEx.Show(this, "没有选择任何商品！");
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }

        /// <summary>
        /// Applies the box's state to every grid row; each load through treeView_AfterSelect
        /// re-checks the box, matching the rows, which start checked.
        /// </summary>
        private void chkSelAll_Click(object sender, EventArgs e)
        {
            try
            {
                bool isSel = chkSelAll.Checked;
                for (int i = 0; i < dgvItemlist.Rows.Count; i++)
                {
                    dgvItemlist["ColSeleded", i].Value = isSel;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }
    }
}
