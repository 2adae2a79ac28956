/*
 * Builds a two-level tree of goods categories and shows the goods of the selected category one
 * page at a time in a grid. It also moves goods data to and from a handheld stocktaking device
 * over that device's own calls. Selecting a node, the query button, the stock yes/no pair, the
 * stopped-goods box and the pager all end in ShowData. ShowData runs on a worker thread under a
 * wait dialog and picks one of two ShowItemInfo overloads, depending on whether stock figures are
 * wanted. Downloading walks the same query from page 1 until a page comes back empty, appends
 * every page to one CSV file and hands that file's path to the device import. Uploading asks the
 * device to send, reads 1024-byte chunks until the device returns -1, parses and merges each
 * record into listup, then sends the list under one batch stamp; clsNo, branchNo, path, frmWait,
 * listup and batch are the state these steps share.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Tools.BLL;
using MILELOR.Tools.Model;
using MILELOR.Cloud.POS;
using MILELOR.Tools.Device;
using System.Threading.Tasks;
using System.Data;
using System.Threading;
using MILELOR.Utility;

namespace MILELOR.Tools
{
    public partial class FrmCheckNew : FrmBase
    {
        /// <summary>
        /// Created in the Load handler. It is used for plain item lists, item counts and the
        /// per-branch price lookups in the stock-bearing view.
        /// </summary>
        BizItemInfo bizIteminfo;
        /// <summary>
        /// Created in the Load handler. It serves the stock-bearing item queries and their counts,
        /// and sends the collected stocktake records in doUpCheck.
        /// </summary>
        BizCheckData bizCheck;
        /// <summary>
        /// 矩形
        /// </summary>
        Rectangle rect = new Rectangle();
        /// <summary>
        /// Category code of the last selected tree node. The "全部" root node carries "%", and the
        /// pager substitutes "*" when this is blank. GetOutData reads it, so a download covers the
        /// category last shown rather than the one currently highlighted.
        /// </summary>
        string clsNo = string.Empty;
        /// <summary>
        /// Size of every buffer handed to the device read call in doUpCheck.
        /// </summary>
        const int ReadLength = 1024;
        /// <summary>
        /// 批次
        /// </summary>
        string batch = System.DateTime.Now.ToString("yyyyMMddHHmmss");
        /// <summary>
        /// 上传盘点数据
        /// </summary>
        List<CheckUpParam> listup = new List<CheckUpParam>();
        /// <summary>
        /// Full path of the CSV file last written by ExportDataGridToCSV. doDownCheck passes this
        /// value to the device import, so it only points at the current download's file if
        /// GetOutData actually wrote at least one page.
        /// </summary>
        string path = string.Empty;
        /// <summary>
        /// Wait dialog currently on screen. ClosWaitFrom closes whatever instance this field holds,
        /// so each new operation replaces it before showing its own dialog.
        /// </summary>
        FrmWait frmWait = null;
        /// <summary>
        /// Last worker thread created. It is reassigned by LoadData and by each grid reload.
        /// </summary>
        Thread thread = null;
        BizBranchInfo branchInfo = new BizBranchInfo();
        /// <summary>
        /// Warehouse code taken from cmbBranch in ShowData. GetOutData reuses it, so a download
        /// uses the warehouse chosen at the last display.
        /// </summary>
        string branchNo = string.Empty;
        /// <summary>
        /// This constructor leaves SysPara and isCloth untouched, so the form runs with whatever
        /// session values are already stored and with the non-clothing queries.
        /// </summary>
        public FrmCheckNew()
        {
            InitializeComponent();
            //允许跨线程访问
            Control.CheckForIllegalCrossThreadCalls = false;
            // The pager raises Query with a page index, and btnPageQuery_Query reloads the grid
            // for it. The pager starts on page 1 of 1 until ShowItemInfo computes the real page
            // count.
            btnPageQuery.Query += new Action<int>(btnPageQuery_Query);
            btnPageQuery.indexPage = 1;
            btnPageQuery.pageCount = 1;
        }
        /// <summary>
        /// 服装
        /// </summary>
        bool isCloth = false;
        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="_softid"></param>
        /// <param name="_operid"></param>
        /// <param name="_branchno"></param>
        /// <param name="_postrade"></param>
        /// <param name="key"></param>
        public FrmCheckNew(int _softid, string _operid, string _branchno, string _postrade, string key)
        {
            // The session values go into the static SysPara before InitializeComponent runs. Load
            // and every query read them from there.
            SysPara.softid = _softid;
            SysPara.operId = _operid;
            SysPara.BranchNo = _branchno;
            SysPara.posTrade = _postrade;
            SysPara.Key = key;
            // isCloth becomes true only when posTrade equals "clothing" in any letter case. A
            // blank posTrade keeps the default false. The flag switches every query to its FZ
            // variant and appends colour and size to item names.
            if (!string.IsNullOrWhiteSpace(SysPara.posTrade))
            {
                if (SysPara.posTrade.ToLower() == "clothing")
                {
                    isCloth = true;
                }
                else
                {
                    isCloth = false;
                }
            }
            InitializeComponent();
            // Same pager wiring as the parameterless constructor.
            btnPageQuery.Query += new Action<int>(btnPageQuery_Query);
            btnPageQuery.indexPage = 1;
            btnPageQuery.pageCount = 1;
        }
        /// <summary>
        /// 加载页面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmCheckNew_Load(object sender, EventArgs e)
        {
            // Forces a maximized window each time the form loads.
            WindowState = FormWindowState.Maximized;

            // Both business objects are created here rather than in the constructors, so nothing
            // may use them before Load has run.
            bizIteminfo = new BizItemInfo();
            bizCheck = new BizCheckData();
            treeView.ShowLines = false;
            // isa is true only for the branch code "0000" and is passed as the second argument to
            // BranchData when it fills the warehouse list.
            bool isa = false;
            if (SysPara.BranchNo == "0000")
            {
                isa = true;
            }
            branchInfo.BranchData(this.cmbBranch, isa, false, false);

            // Category loading starts after the warehouse list is filled, and it runs on its own
            // thread.
            LoadData();
        }
        /// <summary>
        /// 加载菜单数据
        /// </summary>
        private void LoadData()
        {
            // Only the creation and start of the thread are inside this try. Exceptions thrown
            // inside the thread body do not reach this catch.
            try
            {
                thread = new Thread(() =>
                {
                    TreeNode root, node;
                    BizItemCls bll = new BizItemCls();
                    bi_clsparam param = new bi_clsparam();
                    // Top-level categories are requested with parentNo "0", as page 1 of up to
                    // 1000 entries. Children are fetched with the same page limits further down.
                    param.sortid = SysPara.softid;
                    param.parentNo = "0";
                    param.pageIndex = 1;
                    param.pageSize = 1000;
                    bi_clsparam paramsystemvalue;
                    List<bi_cls> systemvalue = null;
                    //获取类别
                    List<bi_cls> listbimeau = bll.GetBiClsList(param, true);

                    #region 菜单绑定数据

                    // The "全部" node is added before any category, so it stays the first root. Its
                    // Name "%" becomes clsNo when the node is selected.
                    root = new TreeNode();

                    root.Text = "全部";

                    root.Name = "%";

                    AddRoot(treeView, root);

                    // Each top-level category becomes a root node, and its children come from a
                    // separate query keyed by its cls_no. The tree is therefore two levels deep
                    // and costs one extra query per top-level category.
                    if (listbimeau != null && listbimeau.Count > 0)
                    {
                        foreach (bi_cls row in listbimeau)
                        {
                            root = new TreeNode();

                            root.Text = row.cls_name;

                            root.Name = row.cls_no;
                            paramsystemvalue = new bi_clsparam();
                            paramsystemvalue.sortid = SysPara.softid;
                            paramsystemvalue.parentNo = row.cls_no;
                            paramsystemvalue.pageIndex = 1;
                            paramsystemvalue.pageSize = 1000;
                            // The second argument differs from the top-level call (false here,
                            // true above). Both calls otherwise use the same paging.
                            systemvalue = bll.GetBiClsList(paramsystemvalue, false);
                            if (systemvalue != null && systemvalue.Count > 0)
                            {
                                foreach (bi_cls rowsystem in systemvalue)
                                {
                                    node = new TreeNode();
                                    node.Text = rowsystem.cls_name;
                                    node.Name = rowsystem.cls_no;
                                    root.Nodes.Add(node);
                                }
                            }
                            // Each root is added through AddRoot only after its children are
                            // attached, so the node reaches the UI thread complete.
                            AddRoot(treeView, root);
                        }
                    }

                    #endregion
                });
                thread.Start();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmCheckNew), ex);
            }
        }
        /// <summary>
        /// 添加菜单名称
        /// </summary>
        /// <param name="treeView"></param>
        /// <param name="root"></param>
        private void AddRoot(TreeView treeView, TreeNode root)
        {
            try
            {
                // LoadData calls this from its worker thread, so the add is marshalled with
                // Invoke. Invoke blocks until the UI thread has added the node, which keeps roots
                // in the order the loop produced them.
                if (treeView.InvokeRequired)
                    treeView.Invoke(new ThreadStart(() =>
                    {
                        treeView.Nodes.Add(root);
                    }));
                else
                    treeView.Nodes.Add(root);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmCheckNew), ex);
            }
        }
        /// <summary>
        /// 菜单添加数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Several other handlers call this method with null arguments. That works because the
            // method reads treeView.SelectedNode and never uses e.
            try
            {
                if (btnPageQuery.pageSize < 1)
                {
                    MessageBoxEx.Show(this, "页数不正确");
                    return;
                }
                // Any new selection or filter change restarts at page 1.
                btnPageQuery.indexPage = 1;
                if (treeView.SelectedNode != null)
                {
                    // The code is kept in a field so that paging and downloading reuse it later.
                    clsNo = treeView.SelectedNode.Name.Trim();
                    thread = new Thread(() =>
                    {
                        ShowData(clsNo);
                    });
                    // Marked as a background thread so an unfinished load does not keep the
                    // process alive.
                    thread.IsBackground = true;
                    Thread worker = thread;
                    frmWait = new FrmWait("加载数据，请稍等...");
                    // The worker starts only once the dialog is visible, so ShowData's final
                    // ClosWaitFrom finds a dialog that is already open. ShowDialog runs a modal
                    // message loop, so the worker's Invoke calls are still processed while the
                    // dialog blocks this handler.
                    frmWait.Shown += (s, ev) => worker.Start();
                    frmWait.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmCheckNew), ex);
            }
        }
        /// <summary>
        /// 展示数据
        /// </summary>
        /// <param name="clsNo">类别编码</param>
        private void ShowData(string clsNo)
        {
            try
            {
                // Runs on the worker thread. The warehouse is read from the combo's selected
                // bi_branch, and a blank code stops the load with a prompt.
                branchNo = (cmbBranch.SelectedItem as bi_branch).branch_no;
                if (string.IsNullOrWhiteSpace(branchNo))
                {
                    MessageBoxEx.Show("请选择仓库信息");
                    return;
                }
                // The two custom checkboxes act as a yes/no pair: "yes" loads rows that carry
                // stock, "no" loads the plain item list. If neither is checked, the grid is left
                // as it was.
                if (chkDownYes.Checked)
                {
                    PosDownCheckParam param = new PosDownCheckParam();
                    param.softId = SysPara.softid;
                    param.branchNo = branchNo;
                    param.clsNo = clsNo;
                    param.iIndex = btnPageQuery.indexPage;
                    param.iPage = btnPageQuery.pageSize;
                    // Whether stopped goods are included follows chkstopgoods in both branches.
                    param.isSechStopGoods = chkstopgoods.Checked;
                    ShowItemInfo(param);
                }
                else if (chkDownNo.Checked)
                {
                    bi_itemparam param = new bi_itemparam();
                    param.sortid = SysPara.softid;
                    param.itemCls = clsNo;
                    param.pageIndex = btnPageQuery.indexPage;
                    param.pageSize = btnPageQuery.pageSize;
                    param.parent_no = "0";
                    param.isSechStopGoods = chkstopgoods.Checked;
                    ShowItemInfo(param);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmCheckNew), ex);
            }
            finally
            {
                // The wait dialog is closed on every path, including the early return for a
                // missing warehouse. Otherwise the ShowDialog in treeView_AfterSelect would not
                // return.
                ClosWaitFrom();
            }
        }

        /// <summary>
        /// 关闭弹出框
        /// </summary>
        private void ClosWaitFrom()
        {
            // Called from worker threads at the end of loads, downloads and uploads. The close is
            // marshalled when needed, and the field is checked again inside the delegate because
            // it may change in the meantime.
            try
            {
                if (frmWait != null)
                {
                    if (frmWait.InvokeRequired)
                        frmWait.Invoke(new ThreadStart(() =>
                        {
                            if (frmWait != null)
                            {
                                frmWait.Close();
                            }
                        }));
                    else
                        if (frmWait != null)
                            frmWait.Close();
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmCheckNew), ex);
            }
        }
        /// <summary>
        /// 添加商品
        /// </summary>
        /// <param name="param"></param>
        private void ShowItemInfo(PosDownCheckParam param)
        {
            // Fetches one page of stock-bearing rows plus the total row count, then fills the grid
            // on the UI thread and updates the pager.
            try
            {
                List<CheckDown> listBiitem = new List<CheckDown>();
                int count = 0;
                // Clothing uses the FZ query pair for both the page and the count.
                if (isCloth)
                {
                    listBiitem = bizCheck.GetCheckDataFZ(param);
                    count = bizCheck.GetCheckDataFZQty(param);//调用辅助SP
                }
                else
                {
                    listBiitem = bizCheck.GetCheckData(param);
                    // In the non-clothing path, the count query is sent with iIndex set to 0 after
                    // the page has been fetched. The clothing path sends the param unchanged.
                    param.iIndex = 0;
                    count = bizCheck.GetCheckDataQty(param);//商品总条数
                }
                // The grid belongs to the UI thread, so all row work is marshalled through Invoke.
                // This method itself runs on ShowData's worker thread.
                dgvItemlist.Invoke(new ThreadStart(() =>
                {
                    dgvItemlist.Rows.Clear();
                    // The stock column is shown in this mode. The in-price column is visible only
                    // when the system value CanPDJDownInPrc is "1".
                    dgvItemlist.Columns["ColStock"].Visible = true;
                    string canshowinprc = BizSysParam.GetSystemValue("CanPDJDownInPrc");
                    if (canshowinprc == "1")
                        dgvItemlist.Columns["ColInPrice"].Visible = true;
                    else
                        dgvItemlist.Columns["ColInPrice"].Visible = false;

                    if (listBiitem.Count > 0)
                    {
                        for (int i = 0; i < listBiitem.Count; i++)
                        {
                            var row = listBiitem[i];
                            // Rows with item id 0 are skipped and use no sequence number, because
                            // col_no is computed from the row count after each add.
                            if (row.itemId == 0)
                                continue;
                            int index = dgvItemlist.Rows.Add();
                            DataGridViewRow selectRow = dgvItemlist.Rows[index];
                            selectRow.Cells["ColSeleded"].Value = true;
                            // The number runs on across pages. For example, with pageSize 25 on
                            // page 3, the second added row gets (3-1)*25+2 = 52.
                            selectRow.Cells["col_no"].Value = (btnPageQuery.indexPage - 1) * btnPageQuery.pageSize + dgvItemlist.Rows.Count;
                            selectRow.Cells["ColSoft_id"].Value = row.softId;
                            selectRow.Cells["ColItem_id"].Value = row.itemId;
                            selectRow.Cells["ColSub_no"].Value = row.subNo;
                            if (isCloth)
                            {
                                // Clothing names get colour and size appended. For example, name
                                // "Tee", colour "Red" and size "L" give "Tee(Red,L)".
                                selectRow.Cells["ColItem_Name"].Value = Utils.ToStringEx(row.itemName) + "(" + Utils.ToStringEx(row.color_name) + "," + Utils.ToStringEx(row.cm_name) + ")";
                            }
                            else
                            {
                                selectRow.Cells["ColItem_Name"].Value = row.itemName;
                            }
                            selectRow.Cells["ColBar_code"].Value = row.barcode;
                            selectRow.Cells["ColSize"].Value = row.size;
                            selectRow.Cells["ColUnit"].Value = row.unit;
                            selectRow.Cells["ColStock"].Value = row.stock;

                            // A positive unitFactor selects the "BS"/"BI" price flags, otherwise
                            // "AS"/"AI". The flag and the row's price go to GetbranchPrice, and
                            // the result is shown with two decimals.
                            decimal fen = row.unitFactor;//0大或小的单位1:jian  0:dan
                            string saleflg = "AS";
                            string inflg = "AI";
                            if (fen > 0)
                            {
                                saleflg = "BS";
                                inflg = "BI";
                            }
                            string saleprc = bizIteminfo.GetbranchPrice(new bi_item() { item_id = row.itemId, sale_prc = row.salePice }, saleflg).ToString("0.00");
                            // The in-price also travels in the sale_prc property of the temporary
                            // bi_item. Only the flag tells the lookup which price it is.
                            string inprc = bizIteminfo.GetbranchPrice(new bi_item() { item_id = row.itemId, sale_prc = row.inPrice }, inflg).ToString("0.00");
                            selectRow.Cells["ColInPrice"].Value = inprc;
                            selectRow.Cells["ColSalePrice"].Value = saleprc;
                            selectRow.Cells["ColDisPrice"].Value = row.disPrice.ToString("0.00");
                            selectRow.Cells["ColClsNo"].Value = row.clsNo;
                        }
                    }
                }));
                //页码
                if (count > btnPageQuery.pageSize)
                {
                    // This is a ceiling division. For example, count 51 with pageSize 25 gives
                    // 51%25=1, so 51/25+1 = 3 pages, while count 50 gives exactly 2.
                    btnPageQuery.pageCount = count % btnPageQuery.pageSize == 0 ? count / btnPageQuery.pageSize : (count / btnPageQuery.pageSize) + 1;
                }
                else
                {
                    // When everything fits on one page, both the page count and the current page
                    // are reset to 1.
                    btnPageQuery.pageCount = btnPageQuery.indexPage = 1;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmCheckNew), ex);
            }
        }
        /// <summary>
        /// 添加商品
        /// </summary>
        /// <param name="param"></param>
        private void ShowItemInfo(bi_itemparam param)
        {
            // Same flow as the stock-bearing overload, but for plain item records. Stock is hidden
            // and shown as "0", the discount is "0.00", and prices come straight from the item
            // with no branch price lookup.
            try
            {
                List<bi_item> listBiitem = new List<bi_item>();
                int count = 0;
                if (isCloth)
                {
                    listBiitem = bizIteminfo.GetItemInfoListFZ(param);
                    count = bizIteminfo.GetItemInfoFZQty(param);//调用辅助SP
                }
                else
                {
                    listBiitem = bizIteminfo.GetItemInfoListLS(param);
                    // The count query uses the same param as the page query, including its
                    // pageIndex.
                    count = bizIteminfo.GetItemInfoLSQty(param);//商品总条数
                }
                dgvItemlist.Invoke(new ThreadStart(() =>
                {
                    dgvItemlist.Rows.Clear();
                    // Stock is hidden here because this mode has no stock figures to show.
                    dgvItemlist.Columns["ColStock"].Visible = false;
                    string canshowinprc = BizSysParam.GetSystemValue("CanPDJDownInPrc");
                    if (canshowinprc == "1")
                        dgvItemlist.Columns["ColInPrice"].Visible = true;
                    else
                        dgvItemlist.Columns["ColInPrice"].Visible = false;

                    if (listBiitem.Count > 0)
                    {
                        for (int i = 0; i < listBiitem.Count; i++)
                        {
                            var row = listBiitem[i];
                            if (row.item_id == 0)
                                continue;
                            int index = dgvItemlist.Rows.Add();
                            DataGridViewRow selectRow = dgvItemlist.Rows[index];
                            selectRow.Cells["ColSeleded"].Value = true;
                            // The sequence number works the same way as in the stock-bearing
                            // overload, e.g. page 2 of 25 starts at 26.
                            selectRow.Cells["col_no"].Value = (btnPageQuery.indexPage - 1) * btnPageQuery.pageSize + dgvItemlist.Rows.Count;
                            selectRow.Cells["ColSoft_id"].Value = row.softid;
                            selectRow.Cells["ColItem_id"].Value = row.item_id;
                            selectRow.Cells["ColSub_no"].Value = row.item_subno;
                            if (isCloth)
                            {
                                selectRow.Cells["ColItem_Name"].Value = Utils.ToStringEx(row.item_name) + "(" + Utils.ToStringEx(row.color_name) + "," + Utils.ToStringEx(row.cm_name) + ")";
                            }
                            else
                            {
                                selectRow.Cells["ColItem_Name"].Value = row.item_name;
                            }
                            selectRow.Cells["ColBar_code"].Value = row.item_barcode;
                            selectRow.Cells["ColSize"].Value = row.item_size;
                            selectRow.Cells["ColUnit"].Value = row.unit_no;
                            selectRow.Cells["ColStock"].Value = "0";
                            selectRow.Cells["ColInPrice"].Value = row.in_prc.ToString("0.00");
                            selectRow.Cells["ColSalePrice"].Value = row.sale_prc.ToString("0.00");
                            selectRow.Cells["ColDisPrice"].Value = "0.00";
                            selectRow.Cells["ColClsNo"].Value = row.cls_no;
                        }
                    }
                }));
                //页码
                if (count > btnPageQuery.pageSize)
                {
                    btnPageQuery.pageCount = count % btnPageQuery.pageSize == 0 ? count / btnPageQuery.pageSize : (count / btnPageQuery.pageSize) + 1;
                }
                else
                {
                    btnPageQuery.pageCount = btnPageQuery.indexPage = 1;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmCheckNew), ex);
            }
        }
        /// <summary>
        /// 下载到pos机
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // The three action buttons stay disabled until the modal wait dialog closes. They are
            // re-enabled here in finally and also in doDownCheck's finally.
            btnUpload.Enabled = false;
            btnOk.Enabled = false;
            btnCancel.Enabled = false;
            try
            {
                // A category must be selected, and the confirmation names the selected node. The
                // data actually sent still comes from clsNo, which was set at the last grid load.
                if(treeView.SelectedNode != null)
                {
                    if(MessageBoxEx.Show(this,"确认下发("+treeView.SelectedNode.Text.Trim()+")类别数据到盘点机？",MessageBoxButtons.YesNo,MessageBoxIcon.Question,MessageBoxDefaultButton.Button1)== DialogResult.Yes)
                    {
                        // The device is probed before any file is built. A non-zero probe result
                        // ends with a prompt to connect the device.
                        if (AttemptConnection())
                        {
                            frmWait = new FrmWait("正在下发数据，请稍等...");
                            // doDownCheck runs on a task while ShowDialog blocks this handler.
                            // doDownCheck closes the dialog in its finally and returns its message
                            // afterwards, so any message appears after the dialog has gone.
                            new Task(() =>
                            {
                                string msg = doDownCheck();
                                if (msg != "")
                                {
                                    MessageBoxEx.Show(this, msg);
                                }
                            }).Start();
                            // Returns only once ClosWaitFrom closes this dialog.
                            frmWait.ShowDialog();
                        }
                        else
                        {
                            MessageBoxEx.Show(this,"请确认设备连接，并处于待下发状态！");
                        }
                    }
                }
                else
                {
                    MessageBoxEx.Show(this,"请选择类别");
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmCheckNew), ex);
            }
            finally
            {
                btnUpload.Enabled = true;
                btnOk.Enabled = true;
                btnCancel.Enabled = true;
            }
        }
        /// <summary>
        /// 下载到pos机
        /// </summary>
        private string doDownCheck()
        {
            // An empty return means there is nothing to report. Otherwise the text is shown to the
            // user, whether it reports success or failure.
            string msg = "";
            string retPath = string.Empty;
            try
            {
                //获取下发数据
                string result = GetOutData();
                // Any error text from building the file is returned as-is, and the device is not
                // contacted.
                if (result != "")
                {
                    return result;
                }
                retPath = path;
                //下发到盘点机
                int res = DownCheckData.ImportText2(retPath, 1, ",");
                if (res > 0)
                {
                    msg = "数据下发成功\r\n" + res.ToString() + "条";
                }
                else
                {
                    // The code is kept in the text. For example, -5 gives "数据下发失败-5\r\n盘点机无应答",
                    // and any unlisted code, zero included, gets the generic device message.
                    msg += "数据下发失败" + res.ToString() + "\r\n";
                    if (res == -6)
                    {
                        msg += "请重试";
                    }
                    else if (res == -5)
                    {
                        msg += "盘点机无应答";
                    }
                    else if (res == -4)
                    {
                        msg += "打开USB连接失败";
                    }
                    else if (res == -3)
                    {
                        msg += "创建新文件失败";
                    }
                    else if (res == -2)
                    {
                        msg += "删除旧文件失败";
                    }
                    else if (res == -1)
                    {
                        msg += "打开文件失败";
                    }
                    else
                    {
                        msg += "盘点机未能识别的错误,请检查盘点机是否连接正常。";
                    }

                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmCheckNew), ex);
            }
            finally
            {
                // Runs before the message is returned, so the dialog is already closed when the
                // caller shows the message.
                ClosWaitFrom();
                btnUpload.Enabled = true;
                btnOk.Enabled = true;
                btnCancel.Enabled = true;
            }
            return msg;
        }
        /// <summary>
        /// 获取输出数据
        /// </summary>
        /// <returns></returns>
        private string GetOutData()
        {
            // Rebuilds the whole category page by page from the query rather than from the grid,
            // appending each page to one CSV file. It returns an empty string on success, or an
            // error text.
            string errorMsg = "";
            bool isFirst = true;//是否是第一行数据 用来写表头
            try
            {
                // The grid only has to be non-empty. Its rows are not what gets written.
                if (dgvItemlist.Rows.Count == 0)
                {
                    errorMsg = "没有下发数据，请重新选择类别";
                    return errorMsg;
                }
                int index = 1;
                if (btnPageQuery.pageSize < 1)
                {
                    errorMsg = "页数不正确";
                    return errorMsg;
                }
                //获取数据
                string fileName = "盘点单" + System.DateTime.Now.ToString("yyyyMMddHHmmss") + ".csv";
                // The column order here is the order written to the CSV, header included.
                DataTable dt1 = new DataTable();
                dt1.Columns.Add("自编码");
                dt1.Columns.Add("条码");
                dt1.Columns.Add("品名");
                dt1.Columns.Add("规格");
                dt1.Columns.Add("单位");
                dt1.Columns.Add("数量");
                dt1.Columns.Add("进价");
                dt1.Columns.Add("售价");
                dt1.Columns.Add("批号");
                dt1.Columns.Add("生产日期");
                dt1.Columns.Add("有效日期");
                dt1.Columns.Add("优惠价");
                // Pages are fetched from 1 upwards until a query returns an empty list. A page
                // whose rows all have item id 0 writes nothing, but the loop still moves on to the
                // next page.
                while (true)
                {
                    dt1.Rows.Clear();

                    // Read again for each page, so all rows of a page use the same setting.
                    string canshowinprc = BizSysParam.GetSystemValue("CanPDJDownInPrc");
                    // The mode follows the checkboxes as they stand now, while the category and
                    // warehouse come from the last grid load.
                    if (chkDownYes.Checked)
                    {
                        PosDownCheckParam param = new PosDownCheckParam();
                        param.softId = SysPara.softid;
                        param.branchNo = branchNo;
                        param.clsNo = clsNo;
                        param.iIndex = index;
                        param.iPage = btnPageQuery.pageSize;
                        param.isSechStopGoods = chkstopgoods.Checked;
                        List<CheckDown> listBiitem = new List<CheckDown>();
                        //获取数据
                        if (isCloth)
                        {
                            listBiitem = bizCheck.GetCheckDataFZ(param);
                        }
                        else
                        {
                            listBiitem = bizCheck.GetCheckData(param);
                        }
                        if (listBiitem.Count <= 0)
                        {
                            break;
                        }
                        //生成数据 写到*.csv文件中
                        string nowDate = DateTimeEx.GetNowLongDate;
                        for (int i = 0; i < listBiitem.Count; i++)
                        {
                            var row = listBiitem[i];
                            if (row.itemId == 0)
                                continue;
                            DataRow nrow = dt1.Rows.Add();
                            nrow["自编码"] = Utils.ToStringEx(row.subNo);
                            nrow["条码"] = Utils.ToStringEx(row.barcode).Trim();
                            if (isCloth)
                            {
                                nrow["品名"] = Utils.ToStringEx(row.itemName) + "(" + Utils.ToStringEx(row.color_name) + " " + Utils.ToStringEx(row.cm_name) + ")";
                            }
                            else
                            {
                                nrow["品名"] = Utils.ToStringEx(row.itemName);
                            }
                            nrow["规格"] = Utils.ToStringEx(row.size);
                            nrow["单位"] = Utils.ToStringEx(row.unit);
                            // The in-price column carries the real in-price only when
                            // CanPDJDownInPrc is "1"; otherwise the sale price is written there.
                            if(canshowinprc=="1")
                            nrow["进价"] = row.inPrice.ToString("0.00");
                            else
                            nrow["进价"] = row.salePice.ToString("0.00");
                            nrow["售价"] = row.salePice.ToString("0.00");
                            nrow["批号"] = "";
                            nrow["生产日期"] = nowDate;
                            nrow["有效日期"] = nowDate;
                            nrow["优惠价"] = row.disPrice.ToString("0.00");
                            // Stock is converted by the unit factor when it is positive. For
                            // example, stock 24 with factor 12 becomes "2.00", and factor 0 writes
                            // the stock unchanged.
                            decimal fen = MILELOR.Utility.Utils.ToDecimal(row.unitFactor);
                            if (fen > 0)
                            {
                                nrow["数量"] = (row.stock / fen).ToString("0.00");
                            }
                            else
                            {
                                nrow["数量"] = row.stock.ToString("0.00");
                            }
                        }
                        if (dt1.Rows.Count > 0)
                        {
                            // The header goes out only with the first page that has rows. Every
                            // later page is appended without one.
                            ExportDataGridToCSV(dt1, fileName, isFirst);
                            isFirst = false;
                        }
                        // The page counter moves on only after a non-empty page, so an empty page
                        // is the sole exit besides an exception.
                        index++;
                    }
                    else if (chkDownNo.Checked)
                    {
                        bi_itemparam param = new bi_itemparam();
                        param.sortid = SysPara.softid;
                        param.itemCls = clsNo;
                        param.pageIndex = index;
                        param.pageSize = btnPageQuery.pageSize;
                        param.parent_no = "0";
                        param.isSechStopGoods = chkstopgoods.Checked;
                        List<bi_item> listBiitem = new List<bi_item>();
                        //获取数据
                        if (isCloth)
                        {
                            listBiitem = bizIteminfo.GetItemInfoListFZ(param);
                        }
                        else
                        {
                            listBiitem = bizIteminfo.GetItemInfoListLS(param);
                        }
                        if (listBiitem.Count <= 0)
                        {
                            break;
                        }
                        //生成数据 写到*.csv文件中
                        string nowDate = DateTimeEx.GetNowLongDate;
                        for (int i = 0; i < listBiitem.Count; i++)
                        {
                            var row = listBiitem[i];
                            if (row.item_id == 0)
                                continue;
                            DataRow nrow = dt1.Rows.Add();
                            nrow["自编码"] = Utils.ToStringEx(row.item_subno);
                            nrow["条码"] = Utils.ToStringEx(row.item_barcode).Trim();
                            if (isCloth)
                            {
                                nrow["品名"] = Utils.ToStringEx(row.item_name) + "(" + Utils.ToStringEx(row.color_name) + " " + Utils.ToStringEx(row.cm_name) + ")";
                            }
                            else
                            {
                                nrow["品名"] = Utils.ToStringEx(row.item_name);
                            }
                            nrow["规格"] = Utils.ToStringEx(row.item_size);
                            nrow["单位"] = Utils.ToStringEx(row.unit_no);
                            // This mode has no stock figures, so the quantity is "0" and the
                            // discount is left empty.
                            nrow["数量"] = "0";
                            if (canshowinprc == "1")
                                nrow["进价"] = row.in_prc.ToString("0.00");
                            else
                                nrow["进价"] = row.sale_prc.ToString("0.00");
                            nrow["售价"] = row.sale_prc.ToString("0.00");
                            nrow["批号"] = "";
                            nrow["生产日期"] = nowDate;
                            nrow["有效日期"] = nowDate;
                            nrow["优惠价"] = "";
                        }
                        if (dt1.Rows.Count > 0)
                        {
                            ExportDataGridToCSV(dt1, fileName, isFirst);
                            isFirst = false;
                        }
                        index++;
                    }
                }
            }
            catch (Exception ex)
            {
                // Pages written before the failure stay in the file. The caller only sees this
                // message.
                errorMsg = "生成下发数据失败";
                Log.WriteLog(typeof(FrmCheckNew), ex);
            }
            return errorMsg;
        }
        /// <summary>
        /// 按条码排序
        /// </summary>
        /// <param name="dts"></param>
        /// <returns></returns>
        private DataTable OrderByBarcode(DataTable dts)
        {
            // Returns a copy of the table with its rows re-imported in ascending 条码 order. If an
            // exception occurs, whatever dtr holds at that point is returned.
            DataTable dtr = new DataTable();
            try
            {
                dtr = dts.Copy();
                // An empty filter selects every row, sorted by the 条码 column.
                DataRow[] rows = dts.Select("", "条码");
                if (rows != null)
                {
                    dtr.Rows.Clear();
                    foreach (DataRow row in rows)
                    {
                        dtr.ImportRow(row);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmCheckNew), ex);
            }
            return dtr;
        }
        /// <summary>
        /// Appends one page of rows to strFile inside a "pandian" folder next to the executable. It
        /// also stores the full file path in the path field, which doDownCheck later sends to the
        /// device.
        /// </summary>
        public void ExportDataGridToCSV(DataTable dt, String strFile, bool flag)
        {
            FileStream fs = null;
            StreamWriter sw = null;
            try
            {
                path = CurProc.ExeName;
                // The folder is derived by cutting the executable path at its last backslash. For
                // example, "D:\app\tool.exe" gives "D:\app\pandian".
                path = path.Substring(0, path.LastIndexOf("\\")) + "\\pandian";
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);//不存在则创建文件夹
                }
                path = Path.Combine(path, strFile);// 字符串相加，防止出错
                // An existing file is opened for append, so later pages add to the first.
                // Otherwise CreateNew makes the file.
                if (File.Exists(path))
                {
                    fs = new FileStream(path, FileMode.Append, System.IO.FileAccess.Write);
                }
                else
                {
                    fs = new FileStream(path, FileMode.CreateNew, System.IO.FileAccess.Write);
                }

                // Encoding.Default is the system's ANSI code page, so the Chinese header and names
                // are written in that encoding rather than in UTF-8.
                sw = new StreamWriter(fs, System.Text.Encoding.Default);//以追加方式写入，不覆盖原来文件的内容
                ////以“，”为分隔符 写入列名
                //只有第一次才将表头写入，否则都是追加数据
                if (flag)
                {
                    // flag is true only for the first page, so the header line appears once per
                    // file.
                    for (int c = 0; c < dt.Columns.Count; c++)
                    {
                        sw.Write(dt.Columns[c].ColumnName);
                        if (c != dt.Columns.Count - 1)
                        {
                            sw.Write(",");
                        }
                    }
                    sw.Write("\r\n");
                }
                //写入DataTable的数据
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    for (int j = 0; j < dt.Columns.Count; j++)
                    {
                        // Each value is trimmed and written between commas as-is.
                        sw.Write(Utils.ToStringEx(dt.Rows[i][j]).Trim());
                        if (j != dt.Columns.Count - 1)
                        {
                            sw.Write(",");
                        }
                    }
                    // Rows inside one call are separated by line breaks, with no break after the
                    // last row. The write that follows ends the block.
                    if (i != dt.Rows.Count - 1)
                    {
                        sw.Write("\r\n");
                    }
                }
                sw.Write(Encoding.UTF8.GetString(new byte[] { 13, 10 }));
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmCheckNew), ex);
            }
            finally
            {
                // Closing the writer also closes its stream. The stream is closed directly only
                // when the writer was never created.
                if (sw != null)
                {
                    sw.Flush();
                    sw.Close();
                }
                else if (fs != null)
                {
                    fs.Close();
                }
            }
        }
        bool hasConnected = false;//是否已经连接成功
        /// <summary>
        /// 下发前尝试连接设备
        /// </summary>
        private bool AttemptConnection()
        {
            // Whenever hasConnected is false, the device is probed. A result of 0 counts as
            // connected, and any other value returns false.
            if (!hasConnected)
            {
                int res = DownCheckData.AttemptConnection();
                if (res != 0)
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// 上传盘点数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnUpload_Click(object sender, EventArgs e)
        {
            // Each upload gets a fresh batch stamp and an empty record list, so records from
            // earlier uploads are never resent.
            batch = System.DateTime.Now.ToString("yyyyMMddHHmmss");
            btnUpload.Enabled = false;
            btnOk.Enabled = false;
            btnCancel.Enabled = false;
            listup = new List<CheckUpParam>();
            try
            {
                if (AttemptConnection())
                {
                    frmWait = new FrmWait("正在上传数据，请稍等...");
                    // doUpCheck runs on a task and closes the wait dialog in its finally. Any
                    // returned text is then shown, including the default "请重试" when no records
                    // were collected.
                    new Task(() =>
                    {
                        string result = doUpCheck();
                        if (result != "")
                        {
                            MessageBoxEx.Show(this, result);
                        }
                    }).Start();
                    frmWait.ShowDialog();
                }
                else
                {
                    MessageBoxEx.Show(this, "请确认设备连接，并处于待上传状态！");
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmCheckNew), ex);
            }
            finally
            {
                btnUpload.Enabled = true;
                btnOk.Enabled = true;
                btnCancel.Enabled = true;
            }
        }
        /// <summary>
        /// 上传盘点数据
        /// </summary>
        private string doUpCheck()
        {
            // This default is returned when no record was collected, or when an exception escapes
            // the outer try.
            string msg = "请重试";
            Result res = new Result();
            int nRed = 0;
            try
            {
                //获取盘点机数据 保存到文件里面
                if (DownCheckData.ItemUploadCMD() != 0)
                {
                    msg = "上传数据失败！";
                    return msg;
                }
                int nBytesCount = 0;
                byte[] outData = new byte[ReadLength];
                bool isRed = false;//是否成功读取一次
                // Chunks are read until the device returns -1. A -1 on the very first read means
                // nothing arrived, and that is reported as an error.
                while (true)
                {
                    // Every 201 loop passes, pending window messages are processed.
                    if (nRed > 200)
                    {
                        nRed = 0;
                        Application.DoEvents();
                    }
                    try
                    {
                        outData = new byte[ReadLength];
                        nBytesCount = DownCheckData.listener2(outData);
                        if (nBytesCount == -1)
                        {
                            if (!isRed)
                            {
                                msg = "-1,未接收到正确的数据";
                                return msg;
                            }
                            break;
                        }
                        // Any return other than -1 counts as a read, zero bytes included.
                        isRed = true;
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog(typeof(FrmCheckNew), ex);
                    }
                    // Only chunks with bytes are parsed. A non-empty result from receivedata
                    // aborts the whole upload, so nothing collected so far is sent.
                    if (nBytesCount > 0)
                    {
                        string result = receivedata(outData, nBytesCount);
                        if (result != "")
                        {
                            return result;
                        }
                    }
                    nRed++;
                }
                //获取数据之后通过存储过程上传到数据库
                if (listup.Count > 0)
                {
                    res = bizCheck.UploadCheckData(listup);
                    if (res.bResult)
                    {
                        msg = "上传数据成功\r\n" + listup.Count.ToString() + "条";
                    }
                    else
                    {
                        msg = "上传数据失败\r\n失败原因：" + res.errMsg;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmCheckNew), ex);
            }
            finally
            {
                ClosWaitFrom();
                btnUpload.Enabled = true;
                btnOk.Enabled = true;
                btnCancel.Enabled = true;
            }
            return msg;
        }
        /// <summary>
        /// 接收数据
        /// </summary>
        /// <param name="data"></param>
        private string receivedata(byte[] data, int nBytesCount)
        {
            // Parses one chunk into a ReceiveInfo record and merges it through InsertData. It
            // returns an empty string to continue, or a message that stops the upload.
            string msg = "";
            try
            {
                byte[] ver = new byte[4];
                ReceiveInfo receiveinfo = new ReceiveInfo();
                receiveinfo.nPort = "USB";
                var ret = false;
                // The parser fills the record fields through ref parameters. ver is a 4-byte
                // buffer handed to it, and a false result is reported as a parse failure.
                ret = DownCheckData.AnalyseData2(data, nBytesCount, true, ver, ref receiveinfo.cBarcode, ref receiveinfo.cBatch, ref receiveinfo.cProductDate, ref receiveinfo.cExpireDate,
                            ref receiveinfo.cSelfID, ref receiveinfo.cBill, ref receiveinfo.nAmount, ref receiveinfo.nPrice, ref receiveinfo.nOrginType, ref receiveinfo.nChannel,
                            ref receiveinfo.nSerial, ref receiveinfo.cOPTime, ref receiveinfo.cMachineNo);
                if (ret)
                {
                    //先判断是否盘点机,是否是企业的,不是企业的盘点机不能使用.
                    string machineNo = receiveinfo.cMachineNo.Trim();
                    // The trimmed machine number must contain this fixed marker. Otherwise a
                    // refusal message is returned, which ends the whole upload.
                    if (machineNo.IndexOf("evtebex2503258ZBWevtebex757") >= 0)
                    {
                        // InsertData's result is ignored, so a record it rejects is dropped
                        // quietly and the upload continues.
                        InsertData(receiveinfo);
                    }
                    else
                    {
                        msg = "此盘点机非星辰销售，不能使用,请购买星辰公司盘点机！";
                    }
                }
                else
                {
                    msg = "分析上传数据失败";
                }
            }
            catch (Exception ex)
            {
                msg = "分析上传数据异常";
                Log.WriteLog(typeof(FrmCheckNew), ex);
            }
            return msg;
        }
        /// <summary>
        /// 向到表写数据
        /// </summary>
        /// <param name="Aobj"></param>
        /// <returns></returns>
        private bool InsertData(ReceiveInfo Aobj)
        {
            //写数据
            try
            {
                // Turns one device record into a CheckUpParam and merges it into listup. It
                // returns false when the record is rejected.
                decimal val;
                val = 0;
                bool IsExists = false;
                CheckUpParam param = new CheckUpParam();
                BizItemInfo ItemInfo = new BizItemInfo();
                //softId
                param.softId = SysPara.softid;
                // The branch comes from the session value, not from the warehouse combo.
                param.branchNo = SysPara.BranchNo;
                param.batch = batch;
                string str_object = JsonHelp.ToString(Aobj);
                // Records with an origin type outside 0 to 10 are dropped without logging.
                if (Aobj.nOrginType < 0 || Aobj.nOrginType > 10)
                {
                    return false;
                }
                // A record needs at least a self id or a barcode. Records with neither are logged
                // and dropped.
                if (string.IsNullOrEmpty(Aobj.cSelfID) && string.IsNullOrEmpty(Aobj.cBarcode))
                {
                    Log.WriteLog(typeof(FrmCheckNew), "条码和货号为空不上传");
                    Log.WriteLog(typeof(FrmCheckNew), "上传数据:" + str_object);
                    return false;
                }
                if (string.IsNullOrEmpty(Aobj.cSelfID))
                {
                    // A missing self id is looked up from the barcode.
                    Aobj.cSelfID = ItemInfo.GetSubno(SysPara.softid, Aobj.cBarcode);
                }
                // NUL characters left in the self id are stripped.
                if (!string.IsNullOrEmpty(Aobj.cSelfID))
                    Aobj.cSelfID = Aobj.cSelfID.Replace("\0", "");
                else
                {
                    // If the lookup finds nothing, clothing falls back to the barcode as the item
                    // number. Other trades log the record and drop it.
                    if (SysPara.posTrade.ToLower() == "clothing")
                    {
                        Aobj.cSelfID = Aobj.cBarcode;
                    }
                    else
                    {
                        Log.WriteLog(typeof(FrmCheckNew), "条码:" + Aobj.cBarcode + "货号为空不上传");
                        return false;
                    }
                }

                param.qnty = Utils.ToDecimal(Aobj.nAmount);
                param.subNo = Aobj.cSelfID;
                param.inputDate = Aobj.cOPTime;
                param.barcode = Aobj.cBarcode;
                //获取条码是大码还是小码
                string bigbarcode = ItemInfo.GetBigBarcode(SysPara.softid, param.subNo);
                string UnitType = ItemInfo.GetUnitType(SysPara.softid, param.barcode);//获取条码的单位，B:大
                // A barcode counts as a big unit when it equals the item's big barcode or its unit
                // type is "B". The quantity is then multiplied by the unit factor; for example, 3
                // scanned with factor 12 is stored as 36.
                if (!string.IsNullOrEmpty(param.barcode) && (bigbarcode == param.barcode || UnitType == "B"))
                {
                    //大码，盘点按小码录如果盘点机上传过来的是大码的话，获取这个商品的大小单位关系，然后”上传数量“乘于”大小单位”
                    decimal factor = ItemInfo.GetUnitFactor(SysPara.softid, param.subNo);
                    if (factor > 0)
                    {
                        param.qnty = param.qnty * factor;
                    }
                }
                // Records are merged by subNo and barcode. A record with the same subNo and
                // barcode takes that entry's flowId but is still added as a new entry. The first
                // entry with the same subNo and a different barcode absorbs the quantity instead:
                // with [A/111 qty 2], an A/222 qty 5 leaves one entry, A/111 qty 7.
                param.flowId = listup.Count + 1;
                for (int i = 0; i < listup.Count; i++)
                {
                    if (listup[i].subNo == param.subNo && listup[i].barcode == param.barcode) param.flowId = listup[i].flowId;
                    if (listup[i].subNo == param.subNo && listup[i].barcode != param.barcode)
                    {
                        val = listup[i].qnty + param.qnty;
                        listup[i].qnty = val;
                        IsExists = true;
                        break;
                    }
                }
                if (!IsExists)
                    listup.Add(param);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmCheckNew), ex);
                return false;
            }
            return true;
        }
        /// <summary>
        /// 取消
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes the form when it is shown modally. Cancel and close both
            // return OK.
            btnCancel.Focus();
            DialogResult = DialogResult.OK;

        }
        /// <summary>
        /// 关闭窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClose_Click(object sender, EventArgs e)
        {
            // Same result as cancel: the form closes with DialogResult.OK.
            btnClose.Focus();
            DialogResult = DialogResult.OK;

        }
        /// <summary>
        /// 最小化窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnMin_Click(object sender, EventArgs e)
        {
            WindowState = FormWindowState.Minimized;
        }
        /// <summary>
        /// 最大化窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnMax_Click(object sender, EventArgs e)
        {
            // From the Normal state the form is first sized to the screen's working area and then
            // maximized. From any other state it returns to Normal.
            if (WindowState == FormWindowState.Normal)
            {
                //获取工作区矩形
                rect = Screen.GetWorkingArea(this);
                this.Width = rect.Width;
                this.Height = rect.Height;
                //将窗口最大化
                WindowState = FormWindowState.Maximized;
            }
            else
            {
                WindowState = FormWindowState.Normal;
            }
        }
        /// <summary>
        /// 拖动窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolMain_MouseDown(object sender, MouseEventArgs e)
        {
            // Wired to MouseDown on the title panel and on the filter panel. It passes the form's
            // window handle to WindowsAPI.MoveForm.
            WindowsAPI.MoveForm(this.Handle);
        }
        /// <summary>
        /// 是否下载库位数 是
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkDownYes_Click(object sender, EventArgs e)
        {
            // Keeps exactly one box of the pair checked, then reloads the grid for the selected
            // node in the new mode.
            chkDownNo.Checked = false;
            chkDownYes.Checked = true;
            treeView_AfterSelect(null, null);
        }
        /// <summary>
        /// 是否下载库位数 否
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkDownNo_Click(object sender, EventArgs e)
        {
            // Mirror of the "yes" handler: only "no" stays checked, and the grid reloads.
            chkDownNo.Checked = true;
            chkDownYes.Checked = false;
            treeView_AfterSelect(null, null);
        }
        /// <summary>
        /// 分页事件
        /// </summary>
        /// <param name="indexPage"></param>
        void btnPageQuery_Query(int indexPage)
        {
            // The index argument is only checked for being positive. ShowData reads the page from
            // btnPageQuery.indexPage, and runs here on the calling thread without a wait dialog.
            try
            {
                if (indexPage > 0)
                {
                    // A blank category becomes "*" before loading.
                    if (string.IsNullOrWhiteSpace(clsNo))
                    {
                        clsNo = "*";
                    }
                    ShowData(clsNo);
                }
                else
                {
                    MessageBoxEx.Show(this, "页数不正确");
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmCheckNew), ex);
            }
        }
        /// <summary>
        /// 停用商品选择
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkstopgoods_CheckedChanged(object sender, EventArgs e)
        {
            // Changing the stopped-goods filter reloads page 1 of the selected node.
            treeView_AfterSelect(null, null);
        }
        /// <summary>
        /// 查询按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnQuery_Click(object sender, EventArgs e)
        {
            // Re-runs the selected node's load, so a changed warehouse in cmbBranch takes effect.
            treeView_AfterSelect(null, null);
        }
    }
}
