/*
 * Runs a dialog for picking items by category, search text and page. On load, a background thread
 * builds a two-level category tree and adds each top-level node through AddRoot, which moves the
 * add onto the UI thread. Tree selection, search and the paging buttons all build a bi_itemParam
 * from the shared clsNo, pageIndex, search text and page-size box, then call ShowItemInfo.
 * ShowItemInfo loads the page through BizItem, replaces prices through GetbranchPrice and fills
 * the grid. OK gathers the checked rows into bi_item objects, raises SelItem and closes the form.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MILELOR.Food.POS.BLL;
using MILELOR.Food.Model;
using System.Threading;
using MILELOR.Food.POS.Base;
using MILELOR.Utility;
using MILELOR.Food.ControlEx;

namespace MILELOR.Food.POS
{
    public partial class FrmSelItemInfo : FormBase
    {
        /// <summary>
        /// Current page, counted from 1. Tree selection and search reset it to 1, and the paging
        /// buttons move it by one.
        /// </summary>
        int pageIndex = 1;
        /// <summary>
        /// Category filter sent as cls_no. It starts as "*", the same Name as the "全部" root node,
        /// so a search made before any node is selected uses that value.
        /// </summary>
        private string clsNo = "*";
        Thread thread = null;

        /// <summary>
        /// Created inside the load thread rather than in the constructor, so it is set only once
        /// that thread has run.
        /// </summary>
        private BizItem bizIteminfo;
        public FrmSelItemInfo()
        {
            InitializeComponent();
        }
        private void FrmSelItemInfo_Load(object sender, EventArgs e)
        {
            try
            {
                // Category queries run off the UI thread. First the top level is read (parent_no
                // "0"), then one query per parent reads its children. Each query asks for page 1
                // with size 20.
                thread = new Thread(new ThreadStart(()=>
                {
                try
                {
                bizIteminfo = new BizItem();
                TreeNode root;
                MILELOR.Food.POS.BLL.BizCls BizClsinfo = new MILELOR.Food.POS.BLL.BizCls();
                MILELOR.Food.Model.bi_clsParam clsParam1 = new MILELOR.Food.Model.bi_clsParam();
                clsParam1.softid = SysParam.softId;
                clsParam1.parent_no = "0";
                clsParam1.iPageIndex = 1;
                clsParam1.iPageSize = 20;
                List<MILELOR.Food.Model.bi_clsParam> list = BizClsinfo.GetBiClsList(clsParam1);

                // The "全部" node is added before any category, so it is the first node. Its Name
                // "*" becomes clsNo when it is selected.
                root = new TreeNode();
                root.Text = "全部";
                root.Name = "*";
                AddRoot(treeView, root);
                foreach (MILELOR.Food.Model.bi_clsParam parentCls in list)
                {
                    root = new TreeNode();
                    root.Text = parentCls.cls_name;
                    root.Name = parentCls.cls_no;

                    MILELOR.Food.Model.bi_clsParam info = new MILELOR.Food.Model.bi_clsParam();
                    info.softid = SysParam.softId;
                    info.parent_no = parentCls.cls_no;
                    info.iPageIndex = 1;
                    info.iPageSize = 20;
                    List<MILELOR.Food.Model.bi_clsParam> childrenlist = BizClsinfo.GetBiClsList(info);
                    // A parent whose child query returns null or an empty list is added as a leaf.
                    if (childrenlist != null && childrenlist.Count>0)
                    {
                        foreach (MILELOR.Food.Model.bi_clsParam childCls in childrenlist)
                        {
                            TreeNode child = new TreeNode();
                            child.Text = childCls.cls_name;
                            child.Name = childCls.cls_no;
                            root.Nodes.Add(child);
                        }
                    }
                    // Children are attached before the parent goes to the tree, so each top-level
                    // node arrives complete in a single UI-thread call.
                    AddRoot(treeView, root);
                }
                // This sets a control through Invoke, like AddRoot.
                txtPageSize.Invoke(new ThreadStart(() => txtPageSize.Text = "20"));
                }
                catch (Exception ex)
                {
                    // Errors raised on the worker thread are logged here. The outer catch only
                    // sees errors from creating or starting the thread.
                    Log.WriteLog(typeof(FrmSelItemInfo), ex);
                }
                }));
                thread.Start();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmSelItemInfo), ex);
            }

        }
        /// <summary>
        /// Called from the load thread, where InvokeRequired is true, so Invoke adds the node on
        /// the UI thread and waits until it is added. A call made on the UI thread adds the node
        /// directly.
        /// </summary>
        private void AddRoot(TreeView treeView,TreeNode root)
        {
            if (treeView.InvokeRequired)
            {
                treeView.Invoke(new ThreadStart(()=>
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
        /// Checks the page size first, so a box holding "0" shows a message and loads nothing. A
        /// valid selection then goes back to page 1 and adopts the node's Name as the category,
        /// keeping the search text as a name filter.
        /// </summary>
        private void treeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            int PageSize = Utils.ToIntEx(txtPageSize.Text);
            if (PageSize < 1)
            {
                MessageBoxEx.Show(this,"页数不正确");
                return;
            }

            pageIndex = 1;
            clsNo = treeView.SelectedNode.Name;

            bi_itemParam param = new bi_itemParam();
            // Only items with flag 01 or 02 are requested. The filter is one string holding a
            // quoted list; ShowItemInfo shows these two flags as 称重 and 计份.
            param.item_flag = "'01','02'";
            param.cls_no = clsNo;
            param.item_name = txtSechKey.Text.Trim();
            param.softid = SysParam.softId;
            param.iPageIndex = pageIndex;
            param.iPageSize = PageSize;
            ShowLabPageIndex();
            ShowItemInfo(param);
        }

        /// <summary>
        /// Fetches the page, replaces prices, then clears the grid and refills it one row per item.
        /// It also decides whether the next-page button stays enabled.
        /// </summary>
        private void ShowItemInfo(bi_itemParam param)
        {
            try
            { 
                List<bi_itemParam> iteminfolist = bizIteminfo.GetItemInfoList(param);
                List<bi_itemParam> newiteminfolist=GetbranchPrice(iteminfolist);
                dgvItemlist.Rows.Clear();
                if (newiteminfolist != null && iteminfolist.Count > 0)
                {
                    bool isSel = chkSelAll.Checked;
                    string itemflag = string.Empty;
                    for (int i = 0; i < newiteminfolist.Count; i++)
                    {
                        dgvItemlist.Rows.Add();
                        // The row count just after Add gives a serial number within the page,
                        // starting at 1: the third item gets 3. The count starts again on every
                        // page.
                        dgvItemlist["col_no", dgvItemlist.Rows.Count - 1].Value = dgvItemlist.Rows.Count;
                        // Each new row takes its checked state from the select-all box at the
                        // moment the page loads.
                        dgvItemlist["ColSeleded", dgvItemlist.Rows.Count - 1].Value = isSel;
                        dgvItemlist["ColItem_id", dgvItemlist.Rows.Count - 1].Value = newiteminfolist[i].item_id;
                        dgvItemlist["ColSub_no", dgvItemlist.Rows.Count - 1].Value = newiteminfolist[i].item_subno;
                        dgvItemlist["ColItem_Name", dgvItemlist.Rows.Count - 1].Value = newiteminfolist[i].item_name;
                        dgvItemlist["ColBar_code", dgvItemlist.Rows.Count - 1].Value = newiteminfolist[i].item_barcode;
                        // The price is shown as text with two decimals, for example 12.5 becomes
                        // "12.50". btnOK parses it back to a decimal.
                        dgvItemlist["ColSalePrice", dgvItemlist.Rows.Count - 1].Value = Utils.ToDecimal(newiteminfolist[i].sale_prc).ToString("0.00");
                        dgvItemlist["ColUnit", dgvItemlist.Rows.Count - 1].Value = newiteminfolist[i].unit_no;
                        dgvItemlist["ColItem_flag", dgvItemlist.Rows.Count - 1].Value = newiteminfolist[i].item_flag;
                        if (newiteminfolist[i].item_flag == "01")
                        {
                            itemflag = "称重";
                        }
                        else if (newiteminfolist[i].item_flag == "02")
                        {
                            itemflag = "计份";
                        }
                        dgvItemlist["ColItem_flagName", dgvItemlist.Rows.Count - 1].Value = itemflag;
                        // The whole item object is kept in the row's Tag, so fields without a
                        // column can be read back later.
                        dgvItemlist.Rows[dgvItemlist.Rows.Count - 1].Tag = newiteminfolist[i];
                    }
                }


                // Next stays enabled only when a full page came back. With a page size of 20, a
                // page of 20 rows leaves it on and a page of 13 turns it off. A last page of
                // exactly 20 rows leaves it on, and the next click loads an empty page.
                bntNextPage.Enabled = true;
                if (newiteminfolist.Count < param.iPageSize)
                {
                    bntNextPage.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmSelItemInfo), ex);
            }
        }

        private void ShowLabPageIndex()
        {
            lblPageIndex.Text = string.Format("第{0}页", pageIndex);
        }

        /// <summary>
        /// Makes one BizPrice call per item, each with price type "AS". A single param object is
        /// reused, with only item_id changing. When bResult is true, that item's sale_prc is
        /// replaced; otherwise the price from the item query stays. Items are changed in place and
        /// returned in the same order.
        /// </summary>
        public List<bi_itemParam> GetbranchPrice(List<bi_itemParam> listitem)
        {
            List<bi_itemParam> itemparam = new List<bi_itemParam>();
            bi_distprcParam param = new bi_distprcParam();
            param.prc_type = "AS";
            foreach (var item in listitem)
            {
                param.item_id = item.item_id;
                SalePriceRet ret = BizPrice.GetbranchPrice(param);
                if (ret.bResult)
                {
                    item.sale_prc = ret.Price.Value;
                }
                itemparam.Add(item);
            }
            return itemparam;
        }

        private void btnSech_Click(object sender, EventArgs e)
        {
            // The length is checked before Trim, so a box holding only spaces passes and sends an
            // empty item_name.
            if (txtSechKey.Text.Length == 0)
            {
                MessageBoxEx.Show(this,"搜索关键字没有输入！");
                return;
            }
            int PageSize = Utils.ToIntEx(txtPageSize.Text);
            if (pageIndex > 0)
            {
                pageIndex = 1;
                bi_itemParam param = new bi_itemParam();
                param.item_flag = "'01','02'";
                // Search keeps the current category, so it searches within the selected node, or
                // with "*" before any node is selected.
                param.cls_no = clsNo;
                param.item_name = txtSechKey.Text.Trim();
                param.softid = SysParam.softId;
                param.iPageIndex = pageIndex;
                param.iPageSize = PageSize;
                ShowLabPageIndex();
                ShowItemInfo(param);
            }
            else
            {
                MessageBoxEx.Show(this,"页数错误");
            }
        }

        private void btnUpPage_Click(object sender, EventArgs e)
        {
            int PageSize = Utils.ToIntEx(txtPageSize.Text);
            if (PageSize < 1)
            {
                MessageBoxEx.Show(this,"页数不正确");
                return;
            }

            // The page never goes below 1. On page 1 a click leaves it at 1 and reloads page 1.
            pageIndex--;
            if (pageIndex < 1)
            {
                pageIndex = 1;
            }
            if (string.IsNullOrEmpty(clsNo))
    
            {
                return;
            }
            bntNextPage.Enabled = true;
            // Paging keeps the current search text as the item_name filter.
            bi_itemParam param = new bi_itemParam();
            param.item_name = txtSechKey.Text.Trim();
            param.item_flag = "'01','02'";
            param.cls_no = clsNo;
            param.softid = SysParam.softId;
            param.iPageIndex = pageIndex;
            param.iPageSize = PageSize;
            bntNextPage.Enabled = true;
            ShowLabPageIndex();
            ShowItemInfo(param);
        }

        private void bntNextPage_Click(object sender, EventArgs e)
        {
            int PageSize = Utils.ToIntEx(txtPageSize.Text);
            if (PageSize < 1)
            {
                MessageBoxEx.Show(this,"页数不正确");
                return;
            }

            // There is no upper bound here. Paging past the data is limited only by ShowItemInfo
            // turning off the Next button after a short page.
            pageIndex++;
            if (pageIndex < 1)
            {
                pageIndex = 1;
            }
            if (string.IsNullOrEmpty(clsNo))

            {
                return;
            }
            bi_itemParam param = new bi_itemParam();
            param.item_name = txtSechKey.Text.Trim();
            param.item_flag = "'01','02'";
            param.cls_no = clsNo;
            param.softid = SysParam.softId;
            param.iPageIndex = pageIndex;
            param.iPageSize = PageSize;
            ShowLabPageIndex();
            ShowItemInfo(param);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                List<bi_item> biItemList = new List<bi_item>();
                bi_item biItem ;
                string item_flag = string.Empty;
                // Commits a checkbox cell that is still being edited, so its new value is read in
                // the loop below.
                dgvItemlist.EndEdit();
                for (int i = 0; i < dgvItemlist.Rows.Count; i++)
                {
                    // The cast relies on ShowItemInfo having put a bool in every ColSeleded cell.
                    if ((bool)dgvItemlist["ColSeleded", i].Value)
                    {
                        biItem = new bi_item();
                        biItem.item_id = Utils.ToIntEx(dgvItemlist["ColItem_id", i].Value);
                        biItem.sup_no = Utils.ToStringEx(dgvItemlist["ColSub_no", i].Value);
                        biItem.item_name = Utils.ToStringEx(dgvItemlist["ColItem_Name", i].Value);
                        biItem.item_barcode = Utils.ToStringEx(dgvItemlist["ColBar_code", i].Value);
                        biItem.sale_prc = Utils.ToDecimal(dgvItemlist["ColSalePrice", i].Value);
                        biItem.unit_no = Utils.ToStringEx(dgvItemlist["ColUnit", i].Value);
                        biItem.item_flag = Utils.ToStringEx(dgvItemlist["ColItem_flag", i].Value);
                        biItem.item_subno = Utils.ToStringEx(dgvItemlist["ColItem_flag", i].Value);
                        biItem.item_subno = ((bi_item)dgvItemlist.Rows[i].Tag).item_subno;
                        biItemList.Add(biItem);
                    }
                }
                // SelItem is raised and the form closes only when at least one row is checked.
                // Otherwise a message is shown and the dialog stays open.
                if (biItemList.Count > 0)
                {
                    SelItem(biItemList);
                    this.Close();
                }
                else
                {
                    MessageBoxEx.Show(this,"没有选择任何商品！");
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmSelItemInfo), ex);
            }

        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Focus returns false when the page-size box cannot take focus. In that case focus
            // goes to the search box; otherwise it is given to the page-size box again.
            if(!txtPageSize.Focus())
            txtSechKey.Focus();
            else
                txtPageSize.Focus();
        }

        /// <summary>
        /// 选择商品事件
        /// </summary>
        public event Action<List<bi_item>> SelItem=null;
    }
}
