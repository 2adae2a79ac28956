/*
 * Shows a product lookup window: a category tree on the left, a product grid on the right and a
 * keyword search box above the grid, with the grid paged by the size typed in txtPageSize.
 * Selecting a tree node, searching, and the previous and next buttons all build a bi_itemParam and
 * update the page label. Each then runs ShowItemInfo on a background thread while a modal FrmWait
 * blocks the UI thread. The worker fills the grid through Invoke and then closes the wait dialog
 * through CloseWait. The shared fields pageIndex, clsNo and sechKey decide what the paging buttons
 * query again. Confirming a row raises SelectItem.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MILELOR.Utility;
using MILELOR.Food.ControlEx;
using MILELOR.Food.Model;
using System.Threading;
using MILELOR.Food.POS.BLL;

namespace MILELOR.Food.POS
{
    public partial class FrmItemInfo : Base.FormBase
    {
        /// <summary>
        /// Created in FrmItemInfo_Load and then used by ShowItemInfo on worker threads, so it must
        /// exist before the first query starts.
        /// </summary>
        private BizItem bizIteminfo;
        /// <summary>
        /// Keyboard window returned by ShowKeyBorard, kept so FrmItemInfo_FormClosing can close it
        /// along with this form.
        /// </summary>
        private Form keyFrom;
        /// <summary>
        /// One-based page number, shared by every query path. ShowItemInfo reads it at run time to
        /// slice the fetched list.
        /// </summary>
        int pageIndex = 1;
        /// <summary>
        /// Class filter reused by paging. It holds the selected tree node's Name and is cleared by
        /// a keyword search.
        /// </summary>
        string clsNo = string.Empty;
        /// <summary>
        /// Keyword reused by paging. It is set by btnSech_Click and cleared by a tree selection, so
        /// only one of clsNo or sechKey is normally non-empty.
        /// </summary>
        string sechKey = string.Empty;
        /// <summary>
        /// Each query overwrites this with a new worker, which is started from the wait dialog's
        /// Shown event.
        /// </summary>
        Thread thread = null;
        /// <summary>
        /// Wait dialog of the latest query; CloseWait closes whichever dialog this field holds when
        /// the worker finishes.
        /// </summary>
        FrmWait frmWait = null;

        /// <summary>
        /// Raised by btnOK_Click with the selected row's ColSub_no text and a decimal of 0.
        /// </summary>
        public event Action<string, decimal> SelectItem;

        public FrmItemInfo()
        {
            InitializeComponent();
        }

        private void FrmItemInfo_Load(object sender, EventArgs e)
        {
            try
            {
                // The purchase-price column is shown only when the grant string contains "AJ". The
                // string is upper-cased first, so a lower-case grant matches too.
                if (SysParam.sGrant.ToUpper().IndexOf("AJ") >= 0)
                {
                    dgvItemlist.Columns["Colin_prc"].Visible = true;
                }
                else
                {
                    dgvItemlist.Columns["Colin_prc"].Visible = false;
                }
                bizIteminfo = new BizItem();
                // The category tree loads on a background thread so Load can return. BindItemCls
                // marshals the actual node building back to the UI thread.
                thread = new Thread(() =>
                 {
                     BindItemCls();
                 });
                thread.IsBackground = true;
                thread.Start();
                // Showing the form inside Load makes it visible early, so the Focus and SelectAll
                // calls that follow can act on the search box.
                this.Show();
                txtSechKey.Focus();
                txtSechKey.SelectAll();

            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }
        /// <summary>
        /// Called on the worker thread. InvokeRequired is then true, so BindCls runs through a
        /// synchronous Invoke on the UI thread, and its data queries run there too.
        /// </summary>
        private void BindItemCls()
        {
            if (treeView.InvokeRequired)
            {
                treeView.Invoke(new ThreadStart(() =>
                {
                    BindCls();
                }));
            }
            else
            {
                BindCls();
            }
        }
        /// <summary>
        /// Builds the tree: a top-level "全部" node with an empty Name, then one node for each class
        /// whose parent_no is "0" (up to 1000), each holding its child classes (up to 100 per
        /// parent). Every node's Name carries cls_no, which treeView_AfterSelect reads as the
        /// filter. If a query throws, the nodes already added stay and the rest are skipped.
        /// </summary>
        private void BindCls()
        {
            //树视图实现
            TreeNode parentNode;
            TreeNode ChirldNode;
            BizCls bizcls = new BizCls();
            bi_clsParam param = new bi_clsParam();
            param.softid = SysParam.softId;
            param.parent_no = "0";
            param.iPageIndex = 1;
            param.iPageSize = 1000;
            param.output_flag = "1";
            try
            {
                List<bi_clsParam> listBicls = bizcls.GetBiClsList(param);
                //树视图实现
                parentNode = new TreeNode();
                parentNode.Text = "全部";
                parentNode.Name = "";
                treeView.Nodes.Add(parentNode);
                foreach (bi_clsParam cls in listBicls)
                {
                    parentNode = new TreeNode();
                    parentNode.Text = cls.cls_name;
                    parentNode.Name = cls.cls_no;
                    bi_clsParam child = new bi_clsParam();
                    child.softid = SysParam.softId;
                    child.parent_no = cls.cls_no;
                    child.iPageIndex = 1;
                    child.iPageSize = 100;
                    child.output_flag = "1";
                    List<bi_clsParam> listBicls1 = bizcls.GetBiClsList(child);
                    //树视图实现
                    if (listBicls1 != null && listBicls1.Count > 0)
                    {

                        foreach (bi_clsParam bicls in listBicls1)
                        {
                            ChirldNode = new TreeNode();
                            ChirldNode.Text = bicls.cls_name;
                            ChirldNode.Name = bicls.cls_no;
                            parentNode.Nodes.Add(ChirldNode);
                        }
                    }
                    // A parent is added only after its children are attached, and the tree
                    // repaints after each parent.
                    treeView.Nodes.Add(parentNode);
                    treeView.Update();
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }
        /// <summary>
        /// Starts a class-filtered query from page 1 and clears sechKey so that paging follows the
        /// class. Selecting "全部" sends an empty cls_no.
        /// </summary>
        private void treeView_AfterSelect(object sender, TreeViewEventArgs e)
        {

            try
            {
                int pageSize = Utils.ToIntEx(txtPageSize.Text);
                // The page-size check comes before any state change, so a bad size leaves the
                // previous class, keyword and page in place.
                if (pageSize < 1) { MessageBoxEx.Show(this, "页数不正确"); return; }
                pageIndex = 1;
                clsNo = treeView.SelectedNode.Name;
                sechKey = string.Empty;
                bi_itemParam param = new bi_itemParam();
                param.cls_no = clsNo;
                param.softid = SysParam.softId;
                param.iPageIndex = pageIndex;
                param.iPageSize = pageSize;

                this.ShowLabPageIndex();
                thread = new Thread(() =>
                {
                    this.ShowItemInfo(param);
                });
                thread.IsBackground = true;
                // The wait dialog is modal, so it blocks here until the worker calls CloseWait.
                // The worker starts once the dialog is shown, so CloseWait finds this dialog.
                frmWait = new FrmWait("");
                frmWait.Shown += (s, ev) => thread.Start();
                frmWait.ShowDialog();
                frmWait.Dispose();
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }
        /// <summary>
        /// 关闭查询等待窗体
        /// </summary>
        public void CloseWait()
        {
            try
            {
                if (frmWait.InvokeRequired)
                {
                    this.Invoke(new ThreadStart(() =>
                   {
                       if (frmWait != null) { frmWait.Close(); }
                   }));
                }
                else
                { if (frmWait != null) frmWait.Close(); }
            }
            catch { }

        }
        /// <summary>
        /// Example: pageIndex 3 gives "第3页" and enables the previous button. On page 1 the button
        /// is disabled, which keeps the user from paging below 1.
        /// </summary>
        private void ShowLabPageIndex()
        {
            lblPageIndex.Text = string.Format("第{0}页", pageIndex);
            if (pageIndex == 1)
                btnUpPage.Enabled = false;
            else
                btnUpPage.Enabled = true;
        }

        /// <summary>
        /// Runs on a worker thread. The business query runs off the UI thread, and all grid changes
        /// happen in one Invoke call.
        /// </summary>
        private void ShowItemInfo(bi_itemParam param)
        {
            try
            {
                //获得商品列表
                List<bi_itemParam> listBiitem = bizIteminfo.GetItemInfoList(param);
                dgvItemlist.Invoke(new ThreadStart(() =>
                {
                    dgvItemlist.Rows.Clear();
                    if (listBiitem != null && listBiitem != null && listBiitem.Count > 0)
                    {

                        // Slices the returned list using the current pageIndex and page size.
                        // Example: page 2 with size 100 skips the first 100 entries and keeps up
                        // to the next 100.
                        listBiitem = listBiitem.Skip((pageIndex - 1) * Utils.ToIntEx(txtPageSize.Text)).Take(Utils.ToIntEx(txtPageSize.Text)).ToList();
                        string itemPriceNo = string.Empty;//价额单号
                        for (int j = 0; j < listBiitem.Count; j++)
                        {
                            // Entries whose item_id is 0 get no row. The numbering below uses the
                            // grid's row count, so the row numbers stay continuous.
                            if (listBiitem[j].item_id != 0)
                            {
                                dgvItemlist.Rows.Add();
                                // Because the row was just added, Rows.Count is both the one-based
                                // serial number and the last row's index plus one.
                                dgvItemlist["col_no", dgvItemlist.Rows.Count - 1].Value = dgvItemlist.Rows.Count;
                                dgvItemlist["ColItem_id", dgvItemlist.Rows.Count - 1].Value = listBiitem[j].item_id;
                                dgvItemlist["ColSub_no", dgvItemlist.Rows.Count - 1].Value = listBiitem[j].item_subno;
                                dgvItemlist["ColItem_Name", dgvItemlist.Rows.Count - 1].Value = listBiitem[j].item_name;
                                dgvItemlist["Col_barcode", dgvItemlist.Rows.Count - 1].Value = listBiitem[j].item_barcode;
                                // The three prices are converted with Utils.ToDecimal and shown
                                // with two decimals, for example 5 becomes "5.00".
                                dgvItemlist["ColSalePrice", dgvItemlist.Rows.Count - 1].Value = Utils.ToDecimal(listBiitem[j].sale_prc).ToString("0.00");
                                dgvItemlist["Colin_prc", dgvItemlist.Rows.Count - 1].Value = Utils.ToDecimal(listBiitem[j].in_prc).ToString("0.00");
                                dgvItemlist["ColVip_Prc", dgvItemlist.Rows.Count - 1].Value = Utils.ToDecimal(listBiitem[j].vipdesk_prc).ToString("0.00");
                                dgvItemlist["Colitem_size", dgvItemlist.Rows.Count - 1].Value = listBiitem[j].item_size;
                                dgvItemlist["ColUnit", dgvItemlist.Rows.Count - 1].Value = listBiitem[j].unit_no;
                            }
                        }
                    }
                }));
                bntNextPage.Invoke(new ThreadStart(() => { bntNextPage.Enabled = true; }));
                // Invoke is synchronous, so listBiitem here is already the list reassigned inside
                // the lambda. Example: size 100 and 37 items left give 37 < 100, which disables
                // the next-page button.
                if (listBiitem.Count < param.iPageSize)
                {
                    bntNextPage.Invoke(new ThreadStart(() =>
                   {
                       bntNextPage.Enabled = false;
                   }));
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
            finally
            {
                // The dialog closes on success and on failure, which releases the ShowDialog call
                // that is waiting in the calling handler.
                CloseWait();
            }
        }

        /// <summary>
        /// For each item, asks BizPrice for three price types with one reused parameter object. A
        /// successful "AS" result replaces sale_prc and a successful "AI" result replaces in_prc.
        /// The items are changed in place and collected into the returned list, which holds only
        /// the items finished before any exception.
        /// </summary>
        public List<bi_itemParam> GetbranchPrice(List<bi_itemParam> listitem)
        {
            List<bi_itemParam> itemlist = new List<bi_itemParam>();
            try
            {
                bi_distprcParam paramprc = new bi_distprcParam();
                if (listitem != null && listitem.Count > 0)
                {
                    foreach (var item in listitem)
                    {
                        paramprc.item_id = item.item_id;
                        paramprc.prc_type = "AS";
                        SalePriceRet saleRe = BizPrice.GetbranchPrice(paramprc);
                        if (saleRe.bResult)
                        {
                            item.sale_prc = saleRe.Price.Value;
                        }
                        paramprc.prc_type = "AV";
                        SalePriceRet saleRe1 = BizPrice.GetbranchPrice(paramprc);
                        if (saleRe1.bResult)
                        {
                        }
                        paramprc.prc_type = "AI";
                        SalePriceRet saleRe2 = BizPrice.GetbranchPrice(paramprc);
                        if (saleRe2.bResult)
                        {
                            item.in_prc = saleRe2.Price.Value;
                        }
                        itemlist.Add(item);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
            return itemlist;
        }
        /// <summary>
        /// 搜索事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSech_Click(object sender, EventArgs e)
        {
            try
            {
                if (string.IsNullOrEmpty(txtSechKey.Text.Trim()))
                {
                    // An empty or whitespace-only keyword stops the search before pageIndex or the
                    // filters change.
                    MessageBoxEx.Show(this, "请输入搜索关键字！");
                    return;
                }
                int pageSize = Utils.ToIntEx(txtPageSize.Text);
                if (pageSize > 0)
                {
                    pageIndex = 1;
                    bi_itemParam param = new bi_itemParam();
                    // The search key is sent as item_name only. It is kept in sechKey and clsNo is
                    // cleared, so the paging buttons afterwards repeat this keyword search.
                    clsNo = string.Empty;
                    sechKey = txtSechKey.Text;
                    if (txtSechKey.Text.Length > 0)
                    {
                        param.item_name = txtSechKey.Text;
                    }
                    param.softid = SysParam.softId;
                    param.iPageIndex = pageIndex;
                    param.iPageSize = pageSize;
                    this.ShowLabPageIndex();
                    thread = new Thread(() =>
                    {
                        this.ShowItemInfo(param);
                    });
                    thread.IsBackground = true;
                    frmWait = new FrmWait("");
                    frmWait.Shown += (s, ev) => thread.Start();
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
        /// Repeats the current filter, either clsNo or sechKey, one page back. pageIndex is
        /// decremented and clamped, so from page 1 it stays at 1.
        /// </summary>
        private void btnUpPage_Click(object sender, EventArgs e)
        {
            try
            {
                int pageSize = Utils.ToIntEx(txtPageSize.Text);

                if (pageSize < 1) { MessageBoxEx.Show(this, "页数不正确"); return; }
                pageIndex--;
                if (pageIndex < 1)
                {
                    pageIndex = 1;
                }
                // Moving back means at least one later page exists, so the next-page button is
                // re-enabled before the query runs.
                bntNextPage.Enabled = true;
                bi_itemParam param = new bi_itemParam();
                param.cls_no = clsNo;
                if (sechKey.Length > 0) param.item_name = sechKey;
                param.softid = SysParam.softId;
                param.iPageIndex = pageIndex;
                param.iPageSize = pageSize;

                bntNextPage.Enabled = true;
                this.ShowLabPageIndex();
                thread = new Thread(() =>
                {
                    this.ShowItemInfo(param);
                });
                thread.IsBackground = true;
                frmWait = new FrmWait("");
                frmWait.Shown += (s, ev) => thread.Start();
                frmWait.ShowDialog();
                frmWait.Dispose();
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }

        /// <summary>
        /// Repeats the current filter one page forward. ShowItemInfo disables this button again if
        /// the new page comes back short.
        /// </summary>
        private void bntNextPage_Click(object sender, EventArgs e)
        {
            try
            {
                int pageSize = Utils.ToIntEx(txtPageSize.Text);
                if (pageSize < 1) { MessageBoxEx.Show(this, "页数不正确"); return; }
                pageIndex++;
                if (pageIndex < 1)
                {
                    pageIndex = 1;
                }
                bi_itemParam param = new bi_itemParam();
                param.cls_no = clsNo;
                if (sechKey.Length > 0) param.item_name = sechKey;
                param.softid = SysParam.softId;
                param.iPageIndex = pageIndex;
                param.iPageSize = pageSize;

                this.ShowLabPageIndex();
                thread = new Thread(() =>
                {
                    this.ShowItemInfo(param);
                });
                thread.IsBackground = true;
                frmWait = new FrmWait("");
                frmWait.Shown += (s, ev) => thread.Start();
                frmWait.ShowDialog();
                frmWait.Dispose();
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                string itemId = "";
                string itemPriceNo = string.Empty;//价额单号
                dgvItemlist.EndEdit();
                if (dgvItemlist != null && dgvItemlist.Rows != null)
                {
                    for (int i = 0; i < dgvItemlist.Rows.Count; i++)
                    {
                        // The first pass of the loop decides the result: if any row is selected,
                        // the row of the current cell supplies the value.
                        if (dgvItemlist.SelectedRows.Count > 0)
                        {
                            // The value handed out is the visible ColSub_no text, not the hidden
                            // item id.
                            itemId = Utils.ToStringEx(dgvItemlist["ColSub_no", dgvItemlist.CurrentCell.RowIndex].Value);
                            break;
                        }
                    }
                }
                if (!string.IsNullOrWhiteSpace(itemId))
                {
                    SelectItem(itemId, 0);
                    // DialogResult is set before Close, so a caller that used ShowDialog receives
                    // OK.
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }
                else
                {
                    MessageBoxEx.Show(this, "没有选择任何商品！");
                }
            }
            catch (Exception ex) { Log.WriteLog(this.GetType(), ex); }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// F2 and Escape run the handlers of btnOK and btnCancel, which are hidden in the layout,
        /// so these keys are their only trigger. F5 runs the search.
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
                }
            }
            catch (Exception ex) { Log.WriteLog(this.GetType(), ex); }
        }

        private void txtSechKey_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter in the search box runs the same search as the button. The box has EnterToTab
            // turned off, so Enter does not move focus.
            if (e.KeyCode == Keys.Enter)
                btnSech_Click(sender, e);
        }
        private void trmFocus_Tick(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// 虚拟键盘
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnKey_Click(object sender, EventArgs e)
        {
            // Opens the on-screen keyboard bound to the search box.
            keyFrom = ShowKeyBorard.ShowKeyborad(this, txtSechKey, 0, 0);
        }
        private void FrmItemInfo_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closes the keyboard opened by btnKey_Click so it does not outlive this form.
            ShowKeyBorard.CloseKeyBorad(keyFrom);
        }
    }
}
