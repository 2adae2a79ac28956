/*
 * Lets an operator pick a menu item and write it to an RFID card, then read cards back and show
 * what each one holds. Loading the form fills the serial-port list, builds the category tree on a
 * background thread, and caches every item in m_listAllitem so card reads can be matched to items.
 * Choosing a category or searching fills listBiitem, and ShowItemInfo shows it 15 rows per page
 * behind a FrmWait dialog that CloseWait dismisses. Clicking a row fills the edit panel through
 * SetReaderItem, and btnWrite_Click encodes that item and quantity onto the card. btnReader_Click
 * decodes the card and binds the matching items to dgvReadDetail, either once or on every tick of
 * Readertimer1.
 */
using MILELOR.Food.POS.Base;
using MILELOR.Food.ControlEx;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MILELOR.Food.POS.BLL;
using System.Threading;
using MILELOR.Food.Model;
using MILELOR.Utility;
using System.Linq;


using MILELOR.Food.Model.Static;


namespace MILELOR.Food.POS
{
    public partial class FrmReaderSmartCard : FormBase
    {
        public event Action<string, decimal> SelectItem;

        /// <summary>
        /// Shared by the category, search, load and card-read paths to fetch item lists.
        /// </summary>
        MILELOR.Food.POS.BLL.BizItem bizIteminfo = new MILELOR.Food.POS.BLL.BizItem();
        /// <summary>
        /// Name of the selected tree node; the "全部" root has an empty Name, so it queries with an
        /// empty cls_no.
        /// </summary>
        private string clsNo = string.Empty;
        /// <summary>
        /// Reused for each background job (category binding and each page load); the field always
        /// holds the most recently created thread.
        /// </summary>
        private System.Threading.Thread thread = null;
        /// <summary>
        /// Current result of a category pick or search with status "00" items removed; ShowItemInfo
        /// and the page buttons slice this list.
        /// </summary>
        List<bi_itemParam> listBiitem = new List<bi_itemParam>();

        /// <summary>
        /// Item lookup used to resolve ids read from a card; unlike listBiitem it keeps "00" items,
        /// so the reader can report them as stopped.
        /// </summary>
        List<bi_itemParam> m_listAllitem = new List<bi_itemParam>();

        /// <summary>
        /// One-based; reset to 1 whenever a new category or search replaces listBiitem.
        /// </summary>
        public int PageIndex = 1;//当前页码
        /// <summary>
        /// Recomputed by ShowItemInfo as ceil(count / PageSize), and set to 0 when the list is
        /// empty.
        /// </summary>
        private int PageCount = 1;//总共页码
        private int PageSize = 15;//每页的数目

        /// <summary>
        /// Created fresh for each category or search load, and closed by CloseWait when
        /// ShowItemInfo finishes.
        /// </summary>
        private FrmWait frmWait = null;

        public FrmReaderSmartCard()
        {
            InitializeComponent();
        }

        private void FrmReaderSmartCard_Load(object sender, EventArgs e)
        {
            // Keeps dgvReadDetail to the designer columns, which bind by DataPropertyName
            // (item_id, item_subno, item_barcode, item_name, item_qty) when a list is assigned as
            // DataSource.
            dgvReadDetail.AutoGenerateColumns = false;

            Readertimer1.Enabled = false;
            Readertimer1.Interval = 1500;
            // The timer stays off until btnTimerRead is pressed, so cards are only read on demand.
            Readertimer1.Stop();

            string[] myPorts = System.IO.Ports.SerialPort.GetPortNames();//获取当前电脑所有串口名称。
            for (var i = 0; i < myPorts.Length; i++)
            {
                cmbComPort.Items.Add(myPorts[i]);//将串口名称添加到下拉列表中
            }

            //异步绑定菜品
            thread = new System.Threading.Thread(() =>
            {
                BindItemCls();
            });
            thread.IsBackground = true;
            thread.Start();

            // The delegate may be unset, hence the null check; btnInitMachine passes true, while
            // the load passes false.
            if (StaticDelegate._InitPortMachine != null)
            {
                StaticDelegate._InitPortMachine(false);
            }

            bi_itemParam param1 = new bi_itemParam();
            param1.softid = SysParam.softId;
            // item_id -1 together with softid is used here to fetch every item into the cache
            // before any card is read.
            param1.item_id = -1;
            m_listAllitem = bizIteminfo.GetItemInfoList(param1);

        }

        /// <summary>
        /// 绑定菜品类别
        /// </summary>
        private void BindItemCls()
        {
            // The thread started in Load lands here, but the work is marshalled back to the UI
            // thread, so BindCls and its category queries run on the UI thread.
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

        private void BindCls()
        {
            MILELOR.Food.POS.BLL.BizCls bizcls = new MILELOR.Food.POS.BLL.BizCls();
            bi_clsParam _param = new bi_clsParam();
            _param.softid = SysParam.softId;
            // Parent "0" fetches the top-level categories (up to 1000); each one's children are
            // then fetched (up to 100), giving a two-level tree.
            _param.parent_no = "0";
            _param.iPageIndex = 1;
            _param.iPageSize = 1000;
            _param.output_flag = "1";
            try
            {
                List<bi_clsParam> _biCls_list = bizcls.GetBiClsList(_param);
                //全部
                TreeNode mainnode = new TreeNode();
                // Root node whose empty Name makes treeView_AfterSelect query with an empty
                // category number.
                mainnode.Text = "全部";
                mainnode.Name = "";
                treeView.Nodes.Add(mainnode);
                // One extra GetBiClsList call is made per top-level category to fetch its
                // children; children of children are never loaded.
                foreach (bi_clsParam item in _biCls_list)
                {
                    mainnode = new TreeNode();
                    mainnode.Text = item.cls_name;
                    mainnode.Name = item.cls_no;

                    bi_clsParam _param1 = new bi_clsParam();
                    _param1.softid = SysParam.softId;
                    _param1.parent_no = item.cls_no;
                    _param1.iPageIndex = 1;
                    _param1.iPageSize = 100;
                    _param1.output_flag = "1";
                    List<bi_clsParam> _biCls_list1 = bizcls.GetBiClsList(_param1);
                    if (_biCls_list1 != null && _biCls_list1.Count > 0)
                    {
                        foreach (bi_clsParam item1 in _biCls_list1)
                        {
                            TreeNode _otherNode = new TreeNode();
                            _otherNode.Text = item1.cls_name;
                            _otherNode.Name = item1.cls_no;
                            mainnode.Nodes.Add(_otherNode);
                        }
                    }

                    treeView.Nodes.Add(mainnode);
                    treeView.Update();

                }
            }
            catch (Exception ex)
            {
                // A failed query is only logged, so the tree may be left with only the root or a
                // partial set of nodes.
                Log.WriteLog(typeof(FrmReaderSmartCard), ex);
            }

        }

        private void treeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                PageIndex = 1;
                clsNo = treeView.SelectedNode.Name;

                bi_itemParam param = new bi_itemParam();
                param.cls_no = clsNo;
                param.softid = SysParam.softId;
                param.iPageIndex = PageIndex;
                // Page size -1 with item_id -1 asks for the whole category in one call; paging is
                // done locally by ShowItemInfo.
                param.iPageSize = -1;
                param.item_id = -1;
                listBiitem = bizIteminfo.GetItemInfoList(param);

                // Items with status "00" never appear in the pick list.
                listBiitem = listBiitem.FindAll(x => x.item_status != "00");

                //异步绑定菜品
                thread = new System.Threading.Thread(() =>
                {
                    ShowItemInfo(PageIndex);

                });
                thread.IsBackground = true;
                frmWait = new FrmWait("");
                // The thread starts only once the modal wait dialog is on screen, so CloseWait in
                // ShowItemInfo's finally finds an open dialog; ShowDialog blocks here until that
                // close happens.
                frmWait.Shown += (s1, e1) => thread.Start();
                frmWait.ShowDialog();

                // Runs after the dialog closes and clears the edit panel, so a write cannot use an
                // item from the previous list.
                SetReaderItem(null);

            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmReaderSmartCard), ex);
            }
        }

        /// <summary>
        /// 显示
        /// 菜品类
        /// </summary>
        /// <param name="iPageIndex">第几页</param> 
        private void ShowItemInfo(int iPageIndex)
        {
            try
            {
                // An empty result shows "0/0" and clears the grid, and finally still closes the
                // wait dialog.
                if (listBiitem == null || listBiitem.Count <= 0)
                {
                    PageCount = 0;
                    PageNumberShow();
                    dgvItemlist.Invoke(new ThreadStart(() => dgvItemlist.Rows.Clear()));
                    return;
                }
                // Example: 31 items with PageSize 15 gives ceil(2.07) = 3 pages; page 3 is
                // Skip(30).Take(15), a single row.
                PageCount = Convert.ToInt32(Math.Ceiling(listBiitem.Count / Convert.ToDouble(PageSize))); //总页数           

                PageNumberShow();
                // Invoke runs the grid work on the UI thread whether the caller is the background
                // thread or a page button on the UI thread.
                dgvItemlist.Invoke(new ThreadStart(() =>
                    {
                        dgvItemlist.Rows.Clear();
                        List<bi_itemParam> LsbyteInfo = listBiitem.Skip((iPageIndex - 1) * PageSize).Take(PageSize).ToList();
                        string itemImg = string.Empty;
                        for (int i = 0; i < LsbyteInfo.Count; i++)
                        {
                            // Rows with item_id 0 are skipped, so a page can show fewer than 15
                            // rows, and col_no counts only the rows actually added.
                            if (LsbyteInfo[i].item_id == 0)
                            {
                                continue;
                            }

                            dgvItemlist.Rows.Add();
                            dgvItemlist["col_no", dgvItemlist.Rows.Count - 1].Value = dgvItemlist.Rows.Count; //序号
                            dgvItemlist["ColItem_id", dgvItemlist.Rows.Count - 1].Value = LsbyteInfo[i].item_id;//  菜品ID
                            dgvItemlist["ColSub_no", dgvItemlist.Rows.Count - 1].Value = LsbyteInfo[i].item_subno;//  菜品编码
                            dgvItemlist["ColItem_Name", dgvItemlist.Rows.Count - 1].Value = LsbyteInfo[i].item_name;//菜品名称
                            dgvItemlist["Col_barcode", dgvItemlist.Rows.Count - 1].Value = LsbyteInfo[i].item_barcode;//条码
                            // The price is stored as "0.00" text in a hidden column, and
                            // dgvItemlist_CellClick parses it back to decimal.
                            dgvItemlist["ColSalePrice", dgvItemlist.Rows.Count - 1].Value = Utils.ToDecimal(LsbyteInfo[i].sale_prc).ToString("0.00");//售价
                        }
                    }));
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmReaderSmartCard), ex);
            }
            finally
            {
                // Runs on every path, including the empty-list return and exceptions, so the modal
                // dialog in the caller is always released.
                CloseWait();
            }
        }

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSech_Click(object sender, EventArgs e)
        {
            try
            {
                // The blank check trims, but the untrimmed text is what goes into item_name as the
                // only search field.
                if (string.IsNullOrEmpty(txtSechKey.Text.Trim()))
                {
                    MessageBoxEx.Show(this, "请输入搜索关键字！");
                    return;
                }
                PageIndex = 1;
                bi_itemParam param = new bi_itemParam();

                //查询条件包括：菜品代码，菜品条码，菜品名称
                if (txtSechKey.Text.Length > 0)
                {
                    param.item_name = txtSechKey.Text;
                }
                param.softid = SysParam.softId;
                param.iPageIndex = PageIndex;
                param.iPageSize = -1;
                param.item_id = -1;
                listBiitem = bizIteminfo.GetItemInfoList(param);

                listBiitem = listBiitem.FindAll(x => x.item_status != "00");

                //异步绑定菜品
                thread = new System.Threading.Thread(() =>
                {
                    ShowItemInfo(PageIndex);

                });
                thread.IsBackground = true;
                frmWait = new FrmWait("");
                frmWait.Shown += (s1, e1) => thread.Start();
                frmWait.ShowDialog();

                SetReaderItem(null);


            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmReaderSmartCard), ex);
            }
        }

        private void btnUpPage_Click(object sender, EventArgs e)
        {
            // Decrements first and then clamps, so on page 1 the index returns to 1 and no reload
            // happens.
            --PageIndex;
            if (PageIndex < 1)
            {
                PageIndex = 1;
                MessageBoxEx.Show("当前已经是最小页！");
                return;
            }
            else
                ShowItemInfo(PageIndex);

        }

        private void bntNextPage_Click(object sender, EventArgs e)
        {
            // Increments and then clamps to PageCount, so pressing Next on the last page shows a
            // message and stays put.
            ++PageIndex;
            if (PageIndex > PageCount)
            {
                PageIndex = PageCount;
                MessageBoxEx.Show("当前已经是最大页！");
                return;
            }
            else
                ShowItemInfo(PageIndex);
        }

        private void PageNumberShow()
        {
            // Invoke lets this run from the background loader as well as from the UI thread.
            this.labelEx3.Invoke(new ThreadStart(() =>
                {
                    // Keeps the label at "0/0" when there are no results, whatever PageIndex
                    // holds.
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

        public void CloseWait()
        {
            try
            {
                // Close must run on the thread that owns the dialog, so a call from the loader
                // thread is marshalled through this form's Invoke; any exception is swallowed.
                if (frmWait.InvokeRequired)
                {
                    this.Invoke(new ThreadStart(() =>
                    {
                        if (frmWait != null)
                        {
                            frmWait.Close();
                        }
                    }));
                }
                else
                {
                    if (frmWait != null)
                        frmWait.Close();
                }


            }
            catch { }
        }

        /// <summary>
        /// 关闭键盘
        /// </summary>
        /// <returns></returns>
        public bool FrmKeyBorad()
        {
            // The lookup is by the open form's name "FrmKeyBorad"; true means a keyboard was found
            // and closed.
            if (Application.OpenForms["FrmKeyBorad"] != null)
            {
                Application.OpenForms["FrmKeyBorad"].Close();
                return true;
            }
            return false;
        }

        private void btnKey_Click(object sender, EventArgs e)
        {
            System.Threading.Thread.Sleep(300);
            // Acts as a toggle: closes an open on-screen keyboard, otherwise opens one bound to
            // txtSechKey.
            if (FrmKeyBorad())
            {
            }
            else
            {
                ShowKeyBorard.ShowKeyborad(this, txtSechKey, 0, 8);
            }
        }

        private void FrmReaderSmartCard_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Stopping and disposing the timer on close keeps Tick from firing card reads against
            // a closed form.
            Readertimer1.Stop();
            Readertimer1.Dispose();

        }

        /// <summary>
        /// 单击列表菜品 获取选中的菜品
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvItemlist_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex -1 is the header row; clicks there or with no current cell are ignored.
            if (e.RowIndex == -1 || dgvItemlist.CurrentCell == null)
            {
                return;
            }
            if (e.RowIndex != -1) //选中单元格的行索引不为-1	
            {

                int Itemid = Convert.ToInt32(dgvItemlist.Rows[e.RowIndex].Cells["ColItem_id"].Value);
                string itemSubno = Convert.ToString(dgvItemlist.Rows[e.RowIndex].Cells["ColSub_no"].Value);
                string ItemName = Convert.ToString(dgvItemlist.Rows[e.RowIndex].Cells["ColItem_Name"].Value);
                string barcode = Convert.ToString(dgvItemlist.Rows[e.RowIndex].Cells["Col_barcode"].Value);
                decimal itemprice = Convert.ToDecimal(dgvItemlist.Rows[e.RowIndex].Cells["ColSalePrice"].Value);

                // A new selection always starts at quantity 1; the operator changes it with
                // numerDownEx1 before writing.
                decimal item_qty = 1;

                bi_itemParam setParam = new bi_itemParam
                {
                    item_id = Itemid,
                    item_subno = itemSubno,
                    item_name = ItemName,
                    item_barcode = barcode,
                    sale_prc = itemprice,
                    item_qty = item_qty
                };

                SetReaderItem(setParam);

            }
        }

        /// <summary>
        /// Passing null clears the edit panel, which empties txtItem_ID and makes btnWrite_Click
        /// return without writing.
        /// </summary>
        private void SetReaderItem(bi_itemParam Setparam)
        {
            if (Setparam == null)
            {
                txtItemName.Text = string.Empty;
                txtitem_subno.Text = string.Empty;
                txtitem_barcode.Text = string.Empty;
                txtItem_ID.Text = string.Empty;
                lbxSalePrice.Text = "0.0";
                numerDownEx1.Value = 1;
            }
            else
            {
                txtItemName.Text = Setparam.item_name;
                txtitem_subno.Text = Setparam.item_subno;
                txtitem_barcode.Text = Setparam.item_barcode;
                txtItem_ID.Text = Convert.ToString(Setparam.item_id);
                lbxSalePrice.Text = Convert.ToString(Setparam.sale_prc);
                // Quantity is converted to an int, because numerDownEx1 holds an int and
                // btnWrite_Click encodes it as two digits.
                numerDownEx1.Value = Convert.ToInt32(Utils.ToInt(Setparam.item_qty, 1));

            }
        }

        //初始化设置
        private void btnInitMachine_Click(object sender, EventArgs e)
        {
            if (StaticDelegate._InitPortMachine != null)
            {
                StaticDelegate._InitPortMachine(true);
            }
        }

        /// <summary>
        /// Needs RfidComPort set in the POS setup and stops with a message if it is blank;
        /// configuration init must succeed before the connection init is tried.
        /// </summary>
        private void InitMachine()
        {
            //先检验COM 口
            string port = PosConfig.PosInstance.setupOpSet.RfidComPort;
            if (string.IsNullOrWhiteSpace(port))
            {
                MessageBoxEx.Show("确认电脑串口是否已连接\n\n并请系统设置选择串口 ");
                return;
            }

            ReaderEditorResult restult = new ReaderEditorResult();

            restult = BWReaderEditor.BWInitRFIDTagConfig();
            if (restult.bResult)
            {
                restult = BWReaderEditor.BWInitRFIDConn(2, "192.168.0.222", "9909", port, "38400", "8E1");
                if (restult.bResult)
                {
                    MessageBoxEx.Show("初始化参数连接成功 ");
                }
                else
                {
                    MessageBoxEx.Show("初始化采集连接参数错误： " + restult.msg);
                }

            }
            else
            {
                MessageBoxEx.Show("初始化采集配置参数错误： " + restult.msg);
            }

        }
        //读取
        private void btnReader_Click(object sender, EventArgs e)
        {
            // Refills the item cache if the load produced nothing, so card ids can still be
            // resolved.
            if (m_listAllitem == null || m_listAllitem.Count <= 0)
            {
                bi_itemParam param1 = new bi_itemParam();
                param1.softid = SysParam.softId;
                m_listAllitem = bizIteminfo.GetItemInfoList(param1);
            }

            ReaderEditorResult restult = new ReaderEditorResult();


            restult = BWReaderEditor.BWTryReadRFTag();
            if (restult.bResult)
            {
                // The previous result is cleared before parsing, so a read that matches no items
                // leaves the grid empty.
                dgvReadDetail.DataSource = null;
                dgvReadDetail.Refresh();

                // A successful read with no data also stops timed reading and resets the toggle
                // text, so btnTimerRead_Click stays in step.
                if (string.IsNullOrWhiteSpace(restult.msg))
                {
                    MessageBoxEx.Show("读取易盘菜品数据为空 \r\n  ");
                    Readertimer1.Enabled = false;
                    Readertimer1.Stop();
                    btnTimerRead.ButtonText = "开始读卡";

                }
                else
                {
                    string matchID = restult.msg;

                    // The card data is a set of '@'-separated entries; only the last eight
                    // characters of each one are used.
                    string[] arrIem = matchID.Split('@');

                    if (arrIem == null || arrIem.Length <= 0)
                    {
                        return;
                    }

                    List<bi_itemParam> Lsnodel = new List<bi_itemParam>();
                    List<bi_itemParam> Lssalel = new List<bi_itemParam>();
                    for (int i = 0; i < arrIem.Length; i++)
                    {
                        int Itemid;
                        if (arrIem[i].Length < 8)
                        {
                            continue;
                        }

                        // Example: an entry ending "00012305" gives item id "000123" → 123 and
                        // quantity "05" → 5; entries shorter than eight characters or with
                        // non-numeric parts are skipped.
                        string sdata = arrIem[i].Substring(arrIem[i].Length - 8, 8);
                        string sdataNumber = sdata.Substring(sdata.Length - 2, 2);//返回当前输出字符串中从 0 开始的指定位置开始、并具有指定长度的子字符串。
                        string item_id = sdata.Substring(0, 6);

                        int qty;
                        if (!int.TryParse(item_id, out Itemid) || !int.TryParse(sdataNumber, out qty))
                        {
                            continue;
                        }
                        if (m_listAllitem != null && m_listAllitem.Count > 0)
                        {
                            // Ids that are not in the cache, or that map to item_id ≤ 0, are
                            // dropped without notice.
                            bi_itemParam setparam = m_listAllitem.Find(x => x.item_id == Itemid);
                            if (setparam != null && setparam.item_id > 0)
                            {
                                if ("00" == setparam.item_status)
                                {
                                    Lsnodel.Add(setparam);
                                }
                                else
                                {
                                    // The quantity is written onto the cached object itself, so it
                                    // stays in m_listAllitem; an id appearing twice adds the same
                                    // object twice, and both rows show the last quantity.
                                    setparam.item_qty = qty;

                                    Lssalel.Add(setparam);
                                }

                            }
                        }
                    }

                    if (Lssalel != null && Lssalel.Count > 0)
                    {
                        // Binding needs AutoGenerateColumns false (set in Load) so the designer
                        // columns are used.
                        dgvReadDetail.DataSource = Lssalel;
                        dgvReadDetail.Refresh();
                    }

                    if (Lsnodel != null && Lsnodel.Count > 0)
                    {
                        string sstr = "";
                        foreach (bi_itemParam item in Lsnodel)
                        {
                            sstr += item.item_barcode + "：" + item.item_name + "\n";
                        }
                        // Items with status "00" are listed here by barcode and name instead of
                        // being shown in the grid.
                        MessageBoxEx.Show("以下菜品已停用： \n" + sstr);
                    }
                }

            }
            else
            {
                // A failed read stops timed reading and resets the button text before the error is
                // shown, so an error does not repeat every 1.5 seconds.
                dgvReadDetail.DataSource = null;
                Readertimer1.Enabled = false;
                Readertimer1.Stop();
                btnTimerRead.ButtonText = "开始读卡";
                MessageBoxEx.Show("读取易盘卡片错误： " + restult.msg);
            }
        }

        //写入
        private void btnWrite_Click(object sender, EventArgs e)
        {
            string iitem_id = txtItem_ID.Text;
            Int32 Count = numerDownEx1.Value;
            if (string.IsNullOrWhiteSpace(iitem_id) || Count <= 0)
            {
                return;
            }


            // Builds the eight-character layout the reader parses: six id digits plus two count
            // digits, e.g. id 123 with count 5 gives "00012305". PadLeft never truncates, so the
            // pair only round-trips when the id fits in six digits and the count in two.
            iitem_id = iitem_id.PadLeft(6, '0');
            string sCount = Convert.ToString(Count).PadLeft(2, '0');

            string content = iitem_id + sCount;

            string name = txtItemName.Text.Trim();

            DialogResult rs = MessageBoxEx.ShowQuestion("商品：" + name + "将写入易盘上的卡片\n\r 是否继续？");
            // The card is written only after the operator confirms with OK.
            if (rs == DialogResult.OK)
            {
                ReaderEditorResult restult = new ReaderEditorResult();
                restult = BWReaderEditor.BWTryWriteRFTag(content);
                if (restult.bResult)
                {
                    MessageBoxEx.Show("写入卡片成功 ");
                }
                else
                {
                    MessageBoxEx.Show("写入卡片错误： " + restult.msg);
                }
            }

        }

        //定时读卡
        private void btnTimerRead_Click(object sender, EventArgs e)
        {
            // The button text doubles as the on/off state; btnReader_Click resets it to "开始读卡"
            // whenever a read fails or comes back empty.
            if (btnTimerRead.ButtonText == "开始读卡")
            {
                Readertimer1.Enabled = true;
                Readertimer1.Start();
                btnTimerRead.ButtonText = "停止读卡";
            }
            else if (btnTimerRead.ButtonText == "停止读卡")
            {
                Readertimer1.Stop();
                Readertimer1.Enabled = false;
                btnTimerRead.ButtonText = "开始读卡";

            }

        }
        //timer
        private void Readertimer1_Tick(object sender, EventArgs e)
        {
            // Each 1500 ms tick runs a full read, with the same grid refresh and message boxes as
            // a manual read.
            btnReader_Click(null, null);

        }

    }
}
