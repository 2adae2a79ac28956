/*
 * Shows a modal item picker: a tree of classes, brands or suppliers on the left and a paged grid
 * of items on the right, with every listed item ticked by default. Choosing the combo entry builds
 * the tree on a background thread; selecting a node, searching or paging starts a worker thread
 * that queries items (from a stock query when the stock filter is on), applies branch prices and
 * marshals the rows into the grid while a modal wait form blocks the UI. The worker closes that
 * wait form through CloseWait when it finishes. On confirm, ticked rows are read back into bi_item
 * objects, given special-price dates, and handed to SelItem subscribers before the form closes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Tools.BLL;
using MILELOR.Tools.Model;
using MILELOR.Cloud.POS;
using MILELOR.Utility;
using System.Threading;

namespace MILELOR.Tools
{
    /// <summary>
    /// 批量选择商品
    /// </summary>
    public partial class FrmSelItemInfo : Form
    {
        /// <summary>
        /// Created only inside the tree-building thread, so the non-stock item query and the
        /// special-pack lookup in ShowItemInfo rely on a tree build having already reached that
        /// point.
        /// </summary>
        private BizItemInfo bizIteminfo;

        /// <summary>
        /// Raised on confirm with the ticked items, a string that this form always passes as empty,
        /// and false.
        /// </summary>
        public event Action<List<bi_item>,string,bool> SelItem;
        /// <summary>
        /// Raised after each stock or print toggle is saved, so a subscriber can reload the
        /// settings.
        /// </summary>
        public event Action GetParam;
        /// <summary>
        /// Name of the last selected tree node: "*" for the all-items root, the pack node's name,
        /// or a class, brand or supplier number; empty until a node is chosen.
        /// </summary>
        private string clsNo = string.Empty;
        /// <summary>
        /// Set on Load when SysPara.posTrade equals "clothing" ignoring case; it switches the stock
        /// query to a different table and enables per-colour/size stock on confirm.
        /// </summary>
        private bool isCloth = false;
        /// <summary>
        /// Mirrors rdQueryType; the stock-filtered query reads this field directly, while only
        /// btnSech_Click copies it into bi_itemparam.
        /// </summary>
        private bool isQuery = true;
        FrmWait frmWait = null;
        private int selectType = 0; //选择类型 0-分类, 1-品牌, 2-供应商
        /// <summary>
        /// Holds the most recently started worker, whether it builds the tree or loads items.
        /// </summary>
        Thread thread = null;
        /// <summary>
        /// The tree-building thread whose node additions AddRoot still accepts; a newer
        /// BindTreeView replaces it, so nodes from an older build are dropped.
        /// </summary>
        Thread treeThread = null;
        private BizSpec bizSpec = new BizSpec();
        private BizCheckData bizCheck = new BizCheckData();
        public FrmSelItemInfo()
        {            
            InitializeComponent();
        }

        /// <summary>
        /// Setting SelectedIndex from its initial -1 to 0 raises cbxChoice_SelectedIndexChanged,
        /// which clears the tree and starts the first class-tree build.
        /// </summary>
        private void FrmSelItemInfo_Load(object sender, EventArgs e)
        {
            try
            {
                cbxChoice.SelectedIndex = 0;

                // ToLower makes the match case-insensitive, so "Clothing" also sets isCloth; a
                // null or blank posTrade leaves it false.
                if (!string.IsNullOrWhiteSpace(SysPara.posTrade) && SysPara.posTrade.ToLower() == "clothing")
                    isCloth = true;

                dgvItemlist.Columns["ColSeleded"].Width = 50;
                rdQueryType.Checked = isQuery;

            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmSelItemInfo), ex);
            }
        }

        /// <summary>
        /// 绑定树
        /// </summary>
        private void BindTreeView(int type = 0)
        {
            try
            {
                // Builds the tree off the UI thread and adds each node through AddRoot. Type 0
                // fetches top-level classes (parentNo "0") and then each one's children, giving
                // two levels; other types fetch one flat list. Both start with a "*" root labelled
                // 全部 and ask for only the first page of 1000 rows per query. Any exception in the
                // thread is logged and leaves the tree partly filled.
                thread = new Thread(new ThreadStart(() =>
               {
                  try
                  {

                   BizItemCls bll = new BizItemCls();

                   if (type == 0)
                   {
                       //基础商品信息                
                       bizIteminfo = new BizItemInfo();

                       bi_clsparam clsparam = new bi_clsparam();
                       clsparam.sortid = SysPara.softid;
                       clsparam.parentNo = "0";
                       clsparam.pageIndex = 1;
                       clsparam.pageSize = 1000;

                       List<bi_cls> list = bll.GetInfoList(clsparam, true,type);

                       TreeNode root = new TreeNode();
                       root.Text = "全部";
                       root.Name = "*";
                       // Root nodes are added one at a time as they are built, so the tree fills
                       // gradually instead of appearing all at once.
                       AddRoot(treeView, root);

                       foreach (bi_cls item in list)
                       {
                           root = new TreeNode();
                           root.Text = item.cls_name;
                           root.Name = item.cls_no;

                           bi_clsparam clsChileparam = new bi_clsparam();
                           clsChileparam.sortid = SysPara.softid;
                           clsChileparam.parentNo = item.cls_no;
                           clsChileparam.pageIndex = 1;
                           clsChileparam.pageSize = 1000;

                           // One extra query per top-level class; a null or empty child list
                           // leaves that node as a leaf.
                           List<bi_cls> listChild = bll.GetInfoList(clsChileparam, true,type);
                           if (listChild != null && listChild.Count > 0)
                           {
                               foreach (bi_cls childitem in listChild)
                               {
                                   TreeNode childroot = new TreeNode();
                                   childroot.Text = childitem.cls_name;
                                   childroot.Name = childitem.cls_no;
                                   root.Nodes.Add(childroot);
                               }
                           }
                           AddRoot(treeView, root);
                       }
                   }
                   else
                   {
                       //基础商品信息                
                       bizIteminfo = new BizItemInfo();

                       bi_clsparam clsparam = new bi_clsparam();
                       clsparam.sortid = SysPara.softid;
                       clsparam.pageIndex = 1;
                       clsparam.pageSize = 1000;

                       List<bi_cls> list = bll.GetInfoList(clsparam, true,type);

                       TreeNode root = new TreeNode();
                       root.Text = "全部";
                       root.Name = "*";
                       AddRoot(treeView, root);

                       foreach (bi_cls item in list)
                       {
                           root = new TreeNode();
                           root.Text = item.cls_name;
                           root.Name = item.cls_no;                          

                           AddRoot(treeView, root);
                       }
                   }

                   bi_itemparam param = new bi_itemparam();
                   param.sortid = SysPara.softid;
                   param.pageIndex = 1;
                   param.pageSize = 1000;

                   // The pack node's Name equals its text, and ShowItemInfo tests clsNo against
                   // that same string to pull special-pack items.
                   bool hasPack = bll.GetSpcePack(param);
                   if (hasPack)
                   {
                       TreeNode root = new TreeNode();
                       root.Text = "特价打包";
                       root.Name = "特价打包";
                       AddRoot(treeView, root);
                   }
                  }
                  catch (Exception ex)
                  {
                      Log.WriteLog(typeof(FrmSelItemInfo), ex);
                  }
               }));
                // treeThread is set before Start, so the new thread already matches it when its
                // first AddRoot call compares identities.
                treeThread = thread;
                thread.Start();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmSelItemInfo), ex);
            }
        }

        /// <summary>
        /// From a worker thread, the add is marshalled with Invoke and done only if the calling
        /// thread is still treeThread. If the combo changed mid-build, the stale thread's nodes
        /// never reach the cleared tree. On the UI thread the node is added directly.
        /// </summary>
        private void AddRoot(TreeView treeView, TreeNode root)
        {
            if (treeView.InvokeRequired)
            {
                Thread caller = Thread.CurrentThread;
                treeView.Invoke(new ThreadStart(() =>
                {
                    if (caller == treeThread)
                        treeView.Nodes.Add(root);
                }));
            }
            else
                treeView.Nodes.Add(root);
        }

        /// <summary>
        /// Lets the borderless form be dragged by its title label.
        /// </summary>
        private void toolMain_MouseDown(object sender, MouseEventArgs e)
        {
            WindowsAPI.MoveForm(this.Handle);
        }

        /// <summary>
        /// Wired to the checkbox's Click, so it runs after the check state has flipped and copies
        /// that state to every row's tick cell; an empty grid does nothing.
        /// </summary>
        private void chkSelAll_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                bool sel = chkSelAll.Checked;

                for (int i = 0; i < dgvItemlist.Rows.Count; i++)
                {
                    dgvItemlist["ColSeleded", i].Value = sel;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmSelItemInfo), ex);
            }
        }

        /// <summary>
        /// 根据店号获取价格
        /// </summary>
        /// <param name="listitem"></param>
        /// <returns></returns>
        private List<bi_item> GetbranchPrice(List<bi_item> listitem)
        {
            // For each item, five price lookups with different codes each overwrite one price
            // field only when that lookup succeeds; otherwise the item keeps its queried value.
            // The returned list holds the same item objects, now updated, in the same order.
            List<bi_item> item = new List<bi_item>();
            foreach (bi_item items in listitem)
            {
                SalePriceRet re = BizPrice.GetbranchPrice(items, "AS");
                if (re.bResult)
                { items.sale_prc = re.Price.Value; }
                SalePriceRet re1 = BizPrice.GetbranchPrice(items, "AV");
                if (re1.bResult)
                {
                    items.vip_prc = re1.Price.Value;
                }
                SalePriceRet re2 = BizPrice.GetbranchPrice(items, "BS");
                if (re2.bResult)
                { items.big_saleprc = re2.Price.Value; }
                SalePriceRet re3 = BizPrice.GetbranchPrice(items, "BV");
                if (re3.bResult)
                { items.big_vipprc = re3.Price.Value; }
                SalePriceRet re4 = BizPrice.GetbranchPrice(items, "AI");
                if (re4.bResult)
                { items.in_prc = re4.Price.Value; }

                item.Add(items);
            }
            return item;
        }
        /// <summary>
        /// Builds one bi_item per ticked row from the grid cells, including hidden columns. The
        /// sale price is the displayed, possibly discounted price; the branch price kept in
        /// orgSalePrc becomes org_prc. With no ticked row a message is shown and the form stays
        /// open. With a SelItem subscriber the list is raised and the form closes; without one,
        /// nothing happens.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                List<bi_item> list = new List<bi_item>();
                bi_item entity;
                // Commits a tick that is still being edited, so a checkbox the user just clicked
                // counts in the loop below.
                dgvItemlist.EndEdit();

                for (int r = 0; r < dgvItemlist.Rows.Count; r++)
                {
                    if ((bool)dgvItemlist["ColSeleded", r].Value)
                    {
                        entity = new bi_item();
                        entity.item_id = Utils.ToIntEx(dgvItemlist["item_id", r].Value);
                        entity.sup_no = Utils.ToStringEx(dgvItemlist["sup_no", r].Value);
                        entity.sup_name = Utils.ToStringEx(dgvItemlist["sup_name", r].Value);
                        entity.item_name = Utils.ToStringEx(dgvItemlist["item_name", r].Value);
                        entity.item_barcode = Utils.ToStringEx(dgvItemlist["item_barcode", r].Value);
                        entity.sale_prc = Utils.ToDecimal(dgvItemlist["sale_prc", r].Value);
                        entity.unit_no = Utils.ToStringEx(dgvItemlist["unit_no", r].Value);
                        entity.in_prc = Utils.ToDecimal(dgvItemlist["in_prc",r].Value);
                        entity.vip_prc = Utils.ToDecimal(dgvItemlist["vip_prc", r].Value);
                        entity.item_size = Utils.ToStringEx(dgvItemlist["item_size", r].Value);
                        entity.brand_no = Utils.ToStringEx(dgvItemlist["brand_no", r].Value);
                        entity.brand_name = Utils.ToStringEx(dgvItemlist["brand_name", r].Value);
                        entity.item_subno = Utils.ToStringEx(dgvItemlist["item_subno", r].Value);
                        entity.maxunit_no = Utils.ToStringEx(dgvItemlist["maxunit_no", r].Value);
                        entity.big_saleprc = Utils.ToDecimal(dgvItemlist["big_saleprc", r].Value);
                        entity.big_vipprc = Utils.ToDecimal(dgvItemlist["big_vipprc", r].Value);
                        entity.big_barcode = Utils.ToStringEx(dgvItemlist["big_barcode", r].Value);
                        entity.item_stock = Utils.ToDecimal(dgvItemlist["stock", r].Value);                        
                        entity.item_area = Utils.ToStringEx(dgvItemlist["item_area", r].Value);
                        entity.org_prc = Utils.ToDecimal(dgvItemlist["orgSalePrc", r].Value);
                        entity.str_memo1 = Utils.ToStringEx(dgvItemlist["str_memo1", r].Value);
                        entity.str_memo2 = Utils.ToStringEx(dgvItemlist["str_memo2", r].Value);
                        entity.str_memo3 = Utils.ToStringEx(dgvItemlist["str_memo3", r].Value);
                        entity.num_memo1 = Utils.ToDecimal(dgvItemlist["num_memo1", r].Value);
                        entity.num_memo2 = Utils.ToDecimal(dgvItemlist["num_memo2", r].Value);
                        entity.num_memo3 = Utils.ToDecimal(dgvItemlist["num_memo3", r].Value);
                        entity.item_memo = Utils.ToStringEx(dgvItemlist["item_memo", r].Value);
                        entity.item_season = Utils.ToStringEx(dgvItemlist["col_itemseason", r].Value);
                        entity.item_sex = Utils.ToStringEx(dgvItemlist["col_itemsex", r].Value);
                        entity.item_year = Utils.ToStringEx(dgvItemlist["col_itemyear", r].Value);
                        entity.vip_prc2 = Utils.ToDecimal(dgvItemlist["vip_prc2", r].Value);
                        entity.big_vipprc2 = Utils.ToDecimal(dgvItemlist["big_vipprc2", r].Value);
                        entity.vip_prc3 = Utils.ToDecimal(dgvItemlist["vip_prc3", r].Value);
                        entity.big_vipprc3 = Utils.ToDecimal(dgvItemlist["big_vipprc3", r].Value);
                        entity.bar_qty = Utils.ToIntEx(dgvItemlist["bar_qty", r].Value);
                        entity.big_barqty = Utils.ToIntEx(dgvItemlist["big_barqty", r].Value);
                        entity.fabric = Utils.ToStringEx(dgvItemlist["fabric", r].Value);
                        entity.base_fabric = Utils.ToStringEx(dgvItemlist["base_fabric", r].Value);
                        // The item's class number comes from the hidden cls_no_type column,
                        // because the visible cls_no column holds the row sequence number.
                        entity.cls_no = Utils.ToStringEx(dgvItemlist["cls_no_type", r].Value);
                        // Per-colour/size stock is attached only when the stock filter, the
                        // print-stock toggle and the clothing trade are all on, and the item has
                        // more than one colour/size row.
                        if (rdbYes.Checked && rdYesPrint.Checked && isCloth)
                        {
                            DataTable dt = new BizStock().SelectColorCm(SysPara.softid, entity.item_id);
                            if (dt != null && dt.Rows.Count > 1)
                            {
                                entity.colorcm_qty = GetStock(entity.item_id);
                            }
                        }
                        entity.valid_flag = Utils.ToStringEx(dgvItemlist["valid_flag", r].Value);
                        entity.item_alias = Utils.ToStringEx(dgvItemlist["item_alias", r].Value);
                        entity.valid_days = Utils.ToStringEx(dgvItemlist["valid_days", r].Value);
                        // The special-price lookup uses the row's displayed sale price with code
                        // "A"; when a special exists, its dates come from casting the result to
                        // RangeDate.
                        decimal spec_prc = entity.sale_prc;
                        //设置特价项目                   
                        SpecBase specData = bizSpec.GetLastSpec(entity.item_id, spec_prc, "A");
                        if (specData != null)
                        { entity.start_date = ((RangeDate)specData).StartDate; entity.end_date = ((RangeDate)specData).EndDate;
                        entity.spec_vipprc = specData.vipPri;
                        }
                        list.Add(entity);
                    }
                }

                if (list.Count > 0)
                {
                    string projNo = string.Empty;

                    if (SelItem != null)
                    {
                        SelItem.Invoke(list, projNo, false);
                        Close();
                    }
                }
                else
                {
                    MessageBoxEx.Show(this, "没有选择任何商品！", "", false);
                }

            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmSelItemInfo), ex);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // The tree handler is detached before DialogResult is set; a non-None DialogResult
            // closes a modal form.
            treeView.AfterSelect -= treeView_AfterSelect;
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Rejects a page size below 1, then restarts at page 1 for the chosen node. chkSelAll is
        /// re-ticked because ShowItemInfo adds every row ticked.
        /// </summary>
        private void treeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                if (btnPageQuery.pageSize < 1)
                {
                    MessageBoxEx.Show(this, "页数不正确", "", false);
                    return;
                }

                btnPageQuery.indexPage = 1;

                // The node's Name, not its text, is the filter key, so selecting 全部 passes "*".
                clsNo = treeView.SelectedNode.Name;

                chkSelAll.Checked = true;
                ShowData(clsNo);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmSelItemInfo), ex);
            }
        }

        /// <summary>
        /// Copies the search text only when it is not blank, builds the query for the current page,
        /// size and selectType, and starts the worker. ShowDialog then blocks this handler until
        /// the worker's CloseWait closes the wait form. The marshalled close can only run once this
        /// thread pumps messages, which the modal loop does.
        /// </summary>
        private void ShowData(string clsNo)
        {
            bi_itemparam param = new bi_itemparam();



            if (!string.IsNullOrWhiteSpace(txtSechKey.Text.Trim()))
            {
                param.sechkey = txtSechKey.Text;
            }
            param.parent_no = "0";
            param.itemCls = clsNo;
            param.sortid = SysPara.softid;
            param.pageIndex = btnPageQuery.indexPage;
            param.pageSize = btnPageQuery.pageSize;
            param.typeChoice = selectType;

            thread = new Thread(new ThreadStart(() =>
               {
                   ShowItemInfo(param);
               }));
            thread.IsBackground = true;
            thread.Start();

            frmWait = new FrmWait("正在加载中，请稍等...");
            frmWait.ShowDialog();
        }

        /// <summary>
        /// 绑定数据
        /// </summary>
        private void ShowItemInfo(bi_itemparam param)
        {
            // Runs on a worker thread. With the stock filter on, items come from a stock query
            // whose table name depends on isCloth; otherwise they come from bizIteminfo. Pack
            // items may be appended, branch prices applied, and the grid and pager then updated
            // through Invoke. The finally block always closes the wait form, even when a query
            // throws.
            try
            {
                int itemCount = 0;
                List<bi_item> itemlist = new List<bi_item>();

                if (isCloth)
                {
                    if (rdbYes.Checked)
                    {
                        PosDownCheckParam checkParam = new PosDownCheckParam();
                        checkParam.softId = SysPara.softid;
                        checkParam.branchNo = SysPara.BranchNo;
                        checkParam.sechkey = txtSechKey.Text;
                        checkParam.iIndex = btnPageQuery.indexPage;
                        checkParam.iPage = btnPageQuery.pageSize;
                        checkParam.IsStock = true;
                        checkParam.clsNo = clsNo;
                        checkParam.TableName = "jxc_stockmore";
                        checkParam.queryType = isQuery;
                        checkParam.typeChoice = selectType;

                        BizCheckData check = new BizCheckData();
                        itemlist = check.GetSelItemInfo(checkParam);
                        itemCount = check.GetSelItemInfoQty(checkParam);
                    }
                    else
                    {
                        itemlist = bizIteminfo.GetItemInfoList(param);
                        itemCount = bizIteminfo.GetItemInfoQty(param);
                    }
                }
                else
                {             
                    if (rdbYes.Checked)
                    {
                        PosDownCheckParam checkParam = new PosDownCheckParam();
                        checkParam.softId = SysPara.softid;
                        checkParam.branchNo = SysPara.BranchNo;
                        checkParam.sechkey = txtSechKey.Text;
                        checkParam.iIndex = btnPageQuery.indexPage;
                        checkParam.iPage = btnPageQuery.pageSize;
                        checkParam.IsStock = true;
                        checkParam.clsNo = clsNo;
                        checkParam.TableName = "jxc_stock";
                        checkParam.queryType = isQuery;
                        checkParam.typeChoice = selectType;
                        checkParam.item_id = 0;

                        itemlist = bizCheck.GetSelItemInfo(checkParam);
                        int tempitemCount = bizCheck.GetSelItemInfoQty(checkParam);

                        // Outside the clothing trade, a total of zero or less falls back to the
                        // rows returned. Example: the count query gives 0 but 12 items came back,
                        // so itemCount is 12 and the pager shows one page.
                        itemCount = tempitemCount > 0 ? tempitemCount : itemlist.Count;
                    }
                    else
                    {
                        itemlist = bizIteminfo.GetItemInfoList(param);

                        int tempitemCount = bizIteminfo.GetItemInfoQty(param);

                        itemCount = tempitemCount > 0 ? tempitemCount : itemlist.Count;
                    }
                }

                if (itemlist == null)
                    itemlist = new List<bi_item>();

                // Pack items are appended for the pack node or any non-blank search key, and
                // itemCount becomes the merged list's length. A search then counts only the loaded
                // rows, not the server total.
                if (clsNo == "特价打包" || !string.IsNullOrEmpty(param.sechkey))
                {
                    itemlist.AddRange(bizIteminfo.GetSpcePackItem(param));
                    itemCount = itemlist.Count;
                }

                // Price lookups run here on the worker, before marshalling, so only grid updates
                // occur on the UI thread.
                List<bi_item> listbrachPrice = GetbranchPrice(itemlist);
                dgvItemlist.Invoke(new ThreadStart(() =>
               {
                   // Rows from the previous page or filter are removed first, so an empty result
                   // leaves an empty grid.
                   dgvItemlist.Rows.Clear();

                   if (listbrachPrice.Count > 0)
                   {
                       for (int i = 0; i < listbrachPrice.Count; i++)
                       {
                           bi_item item = listbrachPrice[i];

                           // Rows with item_id 0 are skipped, and they do not use up a sequence
                           // number, because the number comes from the grid's row count.
                           if (item.item_id == 0) continue;

                           int index = dgvItemlist.Rows.Add();
                           DataGridViewRow row = dgvItemlist.Rows[index];
                           row.Cells["ColSeleded"].Value = true;
                           // Rows.Count already includes the row just added, so the number
                           // continues across pages. Example: page 3 with page size 50 gives
                           // (3-1)*50+1 = 101 for the first row.
                           row.Cells["cls_no"].Value = (btnPageQuery.indexPage - 1)
                               * btnPageQuery.pageSize + dgvItemlist.Rows.Count;
                           row.Cells["item_id"].Value = item.item_id;
                           row.Cells["item_subno"].Value = item.item_subno;
                           row.Cells["item_name"].Value = item.item_name;
                           row.Cells["item_barcode"].Value = item.item_barcode;
                           row.Cells["orgSalePrc"].Value = item.sale_prc;
                           // The visible price may be discounted by GetSalePrice, while orgSalePrc
                           // above keeps the branch sale price.
                           row.Cells["sale_prc"].Value = GetSalePrice(listbrachPrice[i]).Value.ToString("0.00");
                           row.Cells["unit_no"].Value = item.unit_no;
                            row.Cells["in_prc"].Value = item.in_prc;
                           row.Cells["brand_no"].Value = item.brand_no;
                           row.Cells["brand_name"].Value = item.brand_name;
                           row.Cells["item_size"].Value = item.item_size;
                           row.Cells["sup_no"].Value = item.sup_no;
                           row.Cells["sup_name"].Value = item.sup_name;
                           row.Cells["vip_prc"].Value = item.vip_prc.ToString("0.00");
                           row.Cells["maxunit_no"].Value = item.maxunit_no;
                           row.Cells["big_saleprc"].Value = item.big_saleprc;
                           row.Cells["big_vipprc"].Value = item.big_vipprc;
                           row.Cells["big_barcode"].Value = item.big_barcode;
                           row.Cells["item_area"].Value = item.item_area;
                           row.Cells["str_memo1"].Value = item.str_memo1;
                           row.Cells["str_memo2"].Value = item.str_memo2;
                           row.Cells["str_memo3"].Value = item.str_memo3;
                           row.Cells["num_memo1"].Value = item.num_memo1;
                           row.Cells["num_memo2"].Value = item.num_memo2;
                           row.Cells["num_memo3"].Value = item.num_memo3;
                           row.Cells["item_memo"].Value = item.item_memo;
                           row.Cells["col_itemseason"].Value = item.item_season;
                           row.Cells["col_itemyear"].Value = item.item_year;
                           row.Cells["col_itemsex"].Value = item.item_sex;
                           row.Cells["vip_prc2"].Value = item.vip_prc2;
                           row.Cells["big_vipprc2"].Value = item.big_vipprc2;
                           row.Cells["vip_prc3"].Value = item.vip_prc3;
                           row.Cells["big_vipprc3"].Value = item.big_vipprc3;
                           row.Cells["bar_qty"].Value = item.bar_qty;
                           row.Cells["big_barqty"].Value = item.big_barqty;
                           row.Cells["fabric"].Value = item.fabric;
                           row.Cells["base_fabric"].Value = item.base_fabric;
                           row.Cells["cls_no_type"].Value = item.cls_no;
                           row.Cells["item_alias"].Value = item.item_alias;
                           // Any valid_flag other than "0", including null, is shown as 是.
                           row.Cells["valid_flag"].Value = item.valid_flag == "0" ? "否" : "是";
                           row.Cells["valid_days"].Value = item.valid_days;
                           if (rdbYes.Checked)
                           {
                               row.Cells["stock"].Value = item.item_stock;
                           }
                       }
                   }
               }));

                dgvItemlist.Invoke(new ThreadStart(() =>
                {
                // Page count is the ceiling of itemCount / pageSize. Example: 120 items at 50 per
                // page gives 120 % 50 = 20, so 2 + 1 = 3 pages; 100 items gives exactly 2. A total
                // that fits in one page resets both the page count and the current page to 1.
                if (itemCount > btnPageQuery.pageSize)
                {
                    btnPageQuery.pageCount = itemCount % btnPageQuery.pageSize == 0 ? itemCount / btnPageQuery.pageSize
                      : (itemCount / btnPageQuery.pageSize) + 1;
                }
                else
                {
                    btnPageQuery.pageCount = btnPageQuery.indexPage = 1;
                }
                }));
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmSelItemInfo), ex);
            }
            finally
            {
                CloseWait();
            }
        }

        /// <summary>
        /// 获取售价，折扣价低于原价时取折扣价
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        private decimal? GetSalePrice(bi_item item)
        {
            // When zk_flag is "0", the item's sale price is returned as is. Otherwise the
            // looked-up price is used only if the lookup succeeded and the price is strictly
            // lower. Example: sale 20 with a looked-up 18 gives 18; a looked-up 22 gives 20. A
            // null looked-up price fails the lifted < comparison and falls back to sale_prc.
            decimal? salePrc = 0;

            if (item.zk_flag == "0")
            {
                salePrc = item.sale_prc;
            }
            else
            {
                SalePriceRet priceRet = BizPrice.GetSalePrice(item, "A", "", false);
                if (priceRet.bResult && priceRet.Price < item.sale_prc)
                {
                    salePrc = priceRet.Price;
                }
                else
                {
                    salePrc = item.sale_prc;
                }
            }
            return salePrc;
        }

        /// <summary>
        /// The designer sets KeyPreview, so Escape closes the form even when a child control has
        /// focus.
        /// </summary>
        private void FrmSelItemInfo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
        }

        /// <summary>
        /// Searches by keyword from page 1 across all items. The query sets only the key, softid,
        /// paging and queryType, so no class filter or selectType reaches bizIteminfo. A blank key
        /// shows a prompt and starts nothing.
        /// </summary>
        private void btnSech_Click(object sender, EventArgs e)
        {
            int pageSize = btnPageQuery.pageSize;

            if (pageSize < 1)
            {
                MessageBoxEx.Show(this, "页数不正确", "", false);
                return;
            }

            bi_itemparam param = new bi_itemparam();

            if (string.IsNullOrWhiteSpace(txtSechKey.Text.Trim()))
            {
                    MessageBoxEx.Show(this, "请输入搜索关键字", "", false);
            }
            else
            {
                param.sechkey = txtSechKey.Text;
                param.sortid = SysPara.softid;
                btnPageQuery.indexPage = 1;
                param.pageIndex = btnPageQuery.indexPage;
                param.pageSize = pageSize;
                param.queryType = isQuery;

                thread = new Thread(new ThreadStart(() =>
                {
                    ShowItemInfo(param);
                }));
                thread.IsBackground = true;
                thread.Start();

                frmWait = new FrmWait("正在加载中，请稍等...");
                frmWait.ShowDialog();
            }
        }

        /// <summary>
        /// Return in the search box runs the same path as the search button.
        /// </summary>
        private void txtSechKey_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                btnSech_Click(sender, e);
            }
        }

        /// <summary>
        /// Together with rdbNo this acts as a radio pair. Turning the stock filter on shows the
        /// stock column and the print-stock panel, stores "1" under parameter 3001, notifies
        /// GetParam subscribers and reloads page 1 of the current node.
        /// </summary>
        private void rdbYes_CheckedChanged(object sender, EventArgs e)
        {
            rdbYes.Checked = true;
            rdbNo.Checked = false;
            dgvItemlist.Columns["stock"].Visible = true;
            SaveStockParam("1");
            GetParam?.Invoke();
            btnPageQuery.indexPage = 1;
            ShowData(clsNo);
            panelLine2.Visible = true;
        }

        /// <summary>
        /// Turning the stock filter off hides the stock column and the print-stock panel, stores
        /// "0" under 3001 and reloads page 1, so later loads use the item query rather than the
        /// stock query.
        /// </summary>
        private void rdbNo_CheckedChanged(object sender, EventArgs e)
        {
            rdbYes.Checked = false;
            rdbNo.Checked = true;
            dgvItemlist.Columns["stock"].Visible = false;
            SaveStockParam("0");
            GetParam?.Invoke();
            btnPageQuery.indexPage = 1;
            ShowData(clsNo);
            panelLine2.Visible = false;
        }

        /// <summary>
        /// 获取打印标签当前库存参数设置
        /// </summary>
        private void GetStockParam()
        {
            try
            {
                // Only the exact value "1" turns a toggle on; any other value, including a missing
                // one, selects the "no" side. Parameter 3001 drives the stock-filter pair and 6001
                // the print-stock pair.
                string value = BizSysParam.GetValue("3001");
                if (value == "1")
                {
                    rdbYes.Checked = true;
                    rdbNo.Checked = false;
                }
                else
                {
                    rdbNo.Checked = true;
                    rdbYes.Checked = false;
                }

                value = BizSysParam.GetValue("6001");
                if (value == "1")
                {
                    rdYesPrint.Checked = true;
                    rdNoPrint.Checked = false;
                }
                else
                {
                    rdNoPrint.Checked = true;
                    rdYesPrint.Checked = false;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPrintLabNew), ex);
            }
        }

        /// <summary>
        /// 保存系统参数设置,选中则打印时直接查询当前库存
        /// </summary>
        /// <param name="sysValue">保存的值</param>
        /// <param name="sys_id">参数Id</param>
        private void SaveStockParam(string sysValue,string sys_id = "3001")
        {
            try
            {
                // Saves one system parameter for the current softid. sys_id defaults to 3001, and
                // the print toggles pass 6001. Failures are only logged, so the on-screen toggle
                // can differ from the stored value.
                Sys_systemParam sys_Sys = new Sys_systemParam();
                sys_Sys.softid = SysPara.softid;
                sys_Sys.is_disp = "1";
                sys_Sys.sys_value = sysValue;
                sys_Sys.sys_id = Utils.ToStringEx(sys_id);

                BizSysParam.SaveValue(sys_Sys);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPrintbarCode), ex);
            }
        }

        /// <summary>
        /// Handler for the pager's Query event, subscribed in Shown. A page below 1 is rejected
        /// with a message. An unset clsNo becomes "*" so paging before any node is chosen lists all
        /// items; the query is otherwise built like ShowData's but for the requested page.
        /// </summary>
        private void btnPageQuery_Query(int indexPage)
        {
            try
            {
                if (indexPage > 0)
                {
                    bi_itemparam param = new bi_itemparam();
                    param.parent_no = "0";
                    if (string.IsNullOrWhiteSpace(clsNo))
                    {
                        clsNo = "*";
                    }
                    param.itemCls = clsNo;

                    if (txtSechKey.Text.Length > 0)
                    {
                        param.sechkey = txtSechKey.Text;
                    }
                    param.sortid = SysPara.softid;
                    param.pageIndex = indexPage;
                    param.pageSize = btnPageQuery.pageSize;
                    param.typeChoice = selectType;

                    thread = new Thread(new ThreadStart(() =>
                    {
                        ShowItemInfo(param);
                    }));

                    thread.IsBackground = true;
                    thread.Start();

                    frmWait = new FrmWait("正在加载中，请稍等...");
                    frmWait.ShowDialog();
                }
                else
                {
                    MessageBoxEx.Show(this, "页数不正确", "", false);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmSelItemInfo), ex);
            }
        }

        /// <summary>
        /// Closes the wait form from any thread by marshalling onto the UI thread when needed. A
        /// null or already disposed wait form is ignored, and any exception is swallowed so the
        /// worker's finally block cannot fail.
        /// </summary>
        public void CloseWait()
        {
            try
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new ThreadStart(() =>
                     {
                         if (frmWait != null
                         && !frmWait.IsDisposed)
                             frmWait.Close();
                     }));
                }
                else
                {
                    if (frmWait != null
                    && !frmWait.IsDisposed)
                        frmWait.Close();
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// The pager's Query handler is attached only here, after the form is shown, and the pager
        /// is reset to page 1 of 1. The saved toggles are then applied, and the print-stock panel
        /// is shown only while the stock filter is on.
        /// </summary>
        private void FrmSelItemInfo_Shown(object sender, EventArgs e)
        {
            btnPageQuery.Query += btnPageQuery_Query;
            btnPageQuery.indexPage = 1;
            btnPageQuery.pageCount = 1;
            GetStockParam();
            if (rdbNo.Checked)
            {
                panelLine2.Visible = false;
            }
            else
            {
                panelLine2.Visible = true;
            }
        }

        /// <summary>
        /// Saves "1" under parameter 6001 and notifies GetParam subscribers; it does not reload the
        /// grid and only affects what btnOk_Click collects.
        /// </summary>
        private void rdYesPrint_CheckedChanged(object sender, EventArgs e)
        {
            rdYesPrint.Checked = true;
            rdNoPrint.Checked = false;
            SaveStockParam("1",sys_id: "6001");
            GetParam?.Invoke();
        }

        /// <summary>
        /// Saves "0" under 6001 and notifies GetParam subscribers, so confirmed items carry no
        /// per-colour/size stock string.
        /// </summary>
        private void rdNoPrint_CheckedChanged(object sender, EventArgs e)
        {
            rdYesPrint.Checked = false;
            rdNoPrint.Checked = true;
            SaveStockParam("0", sys_id: "6001");
            GetParam?.Invoke();
        }


        /// <summary>
        /// Builds one entry per colour/size row in the form
        /// itemid_colorid_cmid_bar:qty|colorname|cmname and joins the entries with ';'. Example:
        /// item 5, colour 2, size 3, barcode "B", quantity 4 gives "5_2_3_B:4|…|…". A null or empty
        /// result gives an empty string.
        /// </summary>
        private string GetStock(int item_id)
        {
            string stock = string.Empty;
            List<jxc_stockmoreResult> list = new BizStock().GetSerStockFZ(item_id);
            if (list == null)
                list = new List<jxc_stockmoreResult>();
            else if (list.Count > 0)
            {
                foreach (jxc_stockmoreResult item in list)
                    stock += item_id.ToString() + "_" + item.color_id.ToString() + "_" + item.cm_id.ToString() + "_" + item.colorcm_bar + ":" + Utils.ToDecimal(item.stock_qty).ToString() + "|" + item.color_name + "|" + item.cm_name+";";

                if (!string.IsNullOrWhiteSpace(stock))
                {
                    stock = stock.TrimEnd(';');
                }
            }
            return stock;
        }

        /// <summary>
        /// Runs on Click after the toggle has flipped, so the new Checked state becomes isQuery and
        /// the label switches between exact and fuzzy query text.
        /// </summary>
        private void rdQueryType_Click(object sender, EventArgs e)
        {
            isQuery = rdQueryType.Checked;

            if (isQuery)
                labelEx5.Text = "精确查询";
            else
                labelEx5.Text = "模糊查询";
        }

        /// <summary>
        /// The tree is cleared, and selectType is set from the combo index (0 class, 1 brand, 2
        /// supplier) before the rebuild. Grid rows are dropped so no items from the previous
        /// grouping stay visible. A build still running from an earlier choice stops adding nodes
        /// once BindTreeView replaces treeThread.
        /// </summary>
        private void cbxChoice_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (treeView.InvokeRequired)
                    treeView.Invoke(new ThreadStart(() =>
                      {
                          treeView.Nodes.Clear();
                          treeView.Scrollable = false;
                          treeView.Scrollable = true;
                      }));
                else
                {
                    treeView.Nodes.Clear();
                    treeView.Scrollable = false;
                    treeView.Scrollable = true;
                }

                selectType = cbxChoice.SelectedIndex;
                dgvItemlist.Rows.Clear();
                BindTreeView(selectType);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmSelItemInfo), ex);
            }
        }
    }
}
