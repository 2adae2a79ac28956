/*
 * Runs a storage form: the operator looks up a sale by sheet number, picks items from it and
 * stores them under a member card. On load, a background thread fills listItem with the item
 * catalogue, which GetOrderInfo, CalculationQty and InsertStorage all consult. Until the catalogue
 * arrives, an order query lists no rows. butQuery_Click starts GetOrderInfo on a worker thread,
 * which switches back to the UI thread to fill dataGridViewEx with the order lines, merged per
 * item id. Clicking a row's link copies it into dataGridView1, which holds what is actually
 * stored. butStorage_Click checks that the sheet, the card and the loaded PosSale agree, then
 * calls InsertStorage, which sends the request on one thread while a second thread watches for a
 * timeout behind a modal wait form.
 */
using MILELOR.Food.ControlEx;
using MILELOR.Food.Model;
using MILELOR.Food.Model.Storage;
using MILELOR.Food.POS.BLL;
using MILELOR.SrvProxy;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace MILELOR.Food.POS.Storage
{
    public partial class FrmInsertStorage : Form
    {
        #region 私有变量
        /// <summary>
        /// 等待页面
        /// </summary>
        private FrmWait frmwait;
        /// <summary>
        /// 当前点单的详情
        /// </summary>
        private PosSaleParam PosSale = new PosSaleParam();
        /// <summary>
        /// 订单业务类
        /// </summary>
        private BizSale bizsale = new BizSale();
        /// <summary>
        /// 存货业务类
        /// </summary>
        private BizStorage bizstorage = new BizStorage();

        #endregion

        #region 窗体变量

        /// <summary>
        /// Set true when the save request finishes or the watchdog gives up; the watchdog thread in
        /// InsertStorage polls it every second to know when to stop and close the wait form.
        /// </summary>
        private bool query = false;
        /// <summary>
        /// Holds the most recent order-query thread; each query replaces it and does not wait for
        /// an earlier one.
        /// </summary>
        private Thread th = null;
        /// <summary>
        /// Catalogue filled once by GetItem; it starts empty, so lookups made before loading
        /// finishes return null instead of throwing.
        /// </summary>
        private List<bi_itemParam> listItem = new List<bi_itemParam>();

        #endregion

        #region 窗体加载构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="width">当前页面宽度</param>
        /// <param name="height">当前页面高度</param>
        public FrmInsertStorage(int width, int height)
        {
            // Width and height are applied after InitializeComponent, so they override the 845x679
            // client size set in the designer.
            this.InitializeComponent();
            this.Width = width;
            this.Height = height;
        }
        /// <summary>
        /// 窗体界面加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmInsertStorage_Load(object sender, EventArgs e)
        {
            // The expiry date defaults to 60 days from now; the operator can change it before
            // storing.
            this.dateOperTime.Value = DateTime.Now.AddDays(60);
            // The catalogue is fetched off the UI thread; IsBackground lets the process exit even
            // if the fetch is still running.
            Thread thread = new Thread(new ThreadStart(GetItem));
            thread.IsBackground = true;
            thread.Start();
        }

        #endregion

        #region 输入

        /// <summary>
        /// 软键盘弹出按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonForImage2_Click(object sender, EventArgs e)
        {
            // This handler is shared by all four image buttons. If a soft keyboard is already
            // open, the click only closes it and returns, so a second click is needed to open one
            // for another box.
            Thread.Sleep(300);
            if (FrmKeyBorad())
            {
                return;
            }

            ButtonForImage btn = (ButtonForImage)sender;
            // Designer tags map buttons to boxes: "1" sheet number, "2" card number, "3" phone,
            // "4" memo; any other tag does nothing.
            switch (btn.Tag.ToIntEx())
            {
                case 1:
                    ShowKeyBorard.ShowKeyborad(this, this.txtSheet_No, 0, 8);
                    break;
                case 2:
                    ShowKeyBorard.ShowKeyborad(this, this.txtVip_no, 0, 8);
                    break;
                case 3:
                    ShowKeyBorard.ShowKeyborad(this, this.txtPhone, 0, 8);
                    break;
                case 4:
                    ShowKeyBorard.ShowKeyborad(this, this.txtmemo, 0, 8);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 键盘关闭操作
        /// </summary>
        public bool FrmKeyBorad()
        {
            // Finds an open form by the name "FrmKeyBorad" and returns true only when one was
            // found and closed.
            if (Application.OpenForms["FrmKeyBorad"] != null)
            {
                Application.OpenForms["FrmKeyBorad"].Close();
                return true;
            }
            return false;
        }
        /// <summary>
        /// 查询单号点击方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void butQuery_Click(object sender, EventArgs e)
        {
            // Only the sheet number is required; an empty card box is filled from the order by
            // GetOrderInfo.
            if (string.IsNullOrEmpty(this.txtSheet_No.Text.Trim()))
            {
                MessageBoxEx.Show("请先输入单号，在进行查询！");
                return;
            }
            this.ThreadGetOrderInfo();
        }

        /// <summary>
        /// 获取最新单号按钮点击查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void butGetSheet_no_Click(object sender, EventArgs e)
        {
            // On success the returned number goes into the sheet box and the Query handler runs
            // directly; it ignores its null sender and args.
            BizResult result = bizstorage.GetSheetNo();
            if (result != null)
            {
                if (result.bResult)
                {
                    this.txtSheet_No.Text = result.oResult.ToStringEx();
                    this.butQuery_Click(null, null);
                }
                else
                {
                    MessageBoxEx.Show("获取最新订单号失败，失败原因：" + result.errMsg);
                }
            }
            else
            {
                MessageBoxEx.Show("获取最新订单号失败！");
            }
        }


        /// <summary>
        /// 存货按钮点击查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void butStorage_Click(object sender, EventArgs e)
        {
            // Checks run in this order: sheet number, card number, at least one chosen row, member
            // lookup, then agreement with the loaded order.
            if (string.IsNullOrEmpty(this.txtSheet_No.Text.Trim()))
            {
                MessageBoxEx.Show("请输入单号!");
                return;
            }
            if (string.IsNullOrEmpty(this.txtVip_no.Text.Trim()))
            {
                MessageBoxEx.Show("请输入会员卡号!");
                return;
            }
            if (dataGridView1.Rows.Count <= 0)
            {
                MessageBoxEx.Show("请选择需要存储的物品数据!");
                return;
            }

            vip_infoParam vip_infoParam = GetVip_InfoParam(this.txtVip_no.Text.Trim());
            if (vip_infoParam == null)
            {
                MessageBoxEx.Show("查找不到当前会员：" + this.txtVip_no.Text.Trim());
                return;
            }
            // PosSale is set to null at the start of every query and assigned only when a query
            // succeeds, so this branch rejects a failed or unfinished query.
            if (PosSale != null && PosSale.master != null)
            {
                // The sheet box may have been edited after the query, so it must still equal the
                // loaded order's number.
                if (this.txtSheet_No.Text.Trim() != PosSale.master.sheet_no)
                {
                    MessageBoxEx.Show("当前订单单号：" + PosSale.master.sheet_no + "，与填入单号不符合");
                    return;
                }
                // The typed card must match only when the order carries a card; an order without
                // one accepts any member that was found.
                if (!string.IsNullOrWhiteSpace(PosSale?.master?.vip_no))
                {
                    if (this.txtVip_no.Text.Trim() != PosSale.master.vip_no)
                    {
                        MessageBoxEx.Show("当前订单会员卡号：" + PosSale.master.vip_no + "，与填入会员卡号不符合");
                        return;
                    }
                }

                // Asks the server for the card already used to store items from this sheet and
                // refuses a different one. A null or failed lookup, or an empty stored card, is
                // not treated as a conflict, and storage goes ahead.
                MILELOR.Food.Model.BizResult vipresult = bizstorage.GetVIPNOFromStorage(new pos_storage_detail() { softid = SysParam.softId, sheet_no = PosSale.master.sheet_no });
                if (vipresult != null && vipresult.bResult)
                {
                    string vipno = Convert.ToString(vipresult.oResult);
                    vipno = string.IsNullOrEmpty(vipno) ? "" : vipno.Trim();
                    if (vipno != "" && vip_infoParam.vip_no != vipno)
                    {
                        MessageBoxEx.Show("当前订单之前暂存的会员卡号：" + vipno + "，与填入会员卡号不符合");
                        return;
                    }
                }

                // Passes the card number returned by the member lookup, not the raw typed text.
                InsertStorage(vip_infoParam.vip_no);

            }
            else
            {
                MessageBoxEx.Show("当前订单数据出现异常，请重新查询数据重试！");
                return;
            }
        }

        #endregion

        #region 开启线程获取订单数据
        /// <summary>
        /// 开启线程准备查询订单数据
        /// </summary>
        private void ThreadGetOrderInfo()
        {
            // Sheet and card are joined with '|' into one string for the thread and split apart
            // again in GetOrderInfo, so neither value may contain '|'.
            th = new Thread(new ParameterizedThreadStart(GetOrderInfo));
            th.IsBackground = true;
            th.Start(this.txtSheet_No.Text.Trim() + "|" + this.txtVip_no.Text.Trim());

        }
        /// <summary>
        /// 获取销售单数据
        /// </summary>
        /// <param name="obj">传递的参数，主要是订单号码和会员卡号</param>
        private void GetOrderInfo(object obj)
        {
            try
            {
                // The string always holds the '|' added by ThreadGetOrderInfo, so vs[1] exists
                // even when the card box was empty.
                string[] vs = obj.ToStringEx().Split('|');
                string _sheetNo = vs[0];
                string vip_no = vs[1];
                // The service call runs on the worker thread; only the UI updates below are
                // marshalled through Invoke.
                PageQueryResult<PosSaleParam> data = bizsale.GetSale(SysParam.softId, _sheetNo.ToStringEx());
                this.Invoke(new ThreadStart(() =>
                {
                    // Both grids and PosSale are reset before the result is judged, so a failed
                    // query leaves nothing from the previous order selectable.
                    PosSale = null;
                    dataGridViewEx.Rows.Clear();
                    dataGridView1.Rows.Clear();
                    if (data != null && data.bResult && data.Result != null && data.Result.master != null)
                    {
                        // An empty typed card takes the order's card, a typed card that differs
                        // from the order's is cleared, and a matching card is kept. For example,
                        // typed "A" with order card "B" leaves the box empty.
                        if (string.IsNullOrEmpty(vip_no))
                        {
                            this.txtVip_no.Text = data.Result.master.vip_no;
                        }
                        else
                        {
                            if (vip_no != data.Result.master.vip_no)
                            {
                                this.txtVip_no.Text = string.Empty;
                            }
                        }

                        // Focus returns to the sheet box when there is no card and moves to the
                        // phone box otherwise.
                        if (string.IsNullOrEmpty(this.txtVip_no.Text.Trim()))
                        {
                            this.txtSheet_No.Focus();
                        }
                        else
                        {
                            this.txtPhone.Focus();
                        }

                        PosSale = data.Result;

                        // Lines are merged into one grid row per item id. listIDs runs parallel to
                        // the grid rows (the id at position k belongs to row k), so IndexOf finds
                        // the row to add to. For example, two lines of item 12 with quantities 2
                        // and 3 give one row showing 5.
                        if (data.Result.details != null && data.Result.details.Count > 0 && listItem != null && listItem.Count > 0)
                        {
                            List<int> listIDs = new List<int>();
                            int irowno = 1;
                            foreach (var item in data.Result.details)
                            {
                                // A line whose catalogue entry has flag "00" is listed directly.
                                // Otherwise it counts only when is_itemcs is "1" or "2", and then
                                // its child lines in posDetails are listed instead of the line
                                // itself.
                                if (listItem.Find(x => x.item_id == item.item_id && x.item_flag == "00") != null)
                                {
                                    string unitno = item.unit_no;
                                    decimal ret_qty = item.sub_qty.ToDecimal();
                                    // Lines with unit_type "B" are converted by CalculationQty
                                    // before merging. The unit shown is always the one from the
                                    // first line of each id; later lines only add quantity.
                                    if (item.unit_type == "B")
                                    {
                                        ret_qty = CalculationQty(item.item_id.ToIntEx(), item.unit_no, item.sub_qty.ToDecimal(), out unitno);
                                    }
                                    if (!listIDs.Contains(item.item_id.ToIntEx()))
                                    {
                                        listIDs.Add(item.item_id.ToIntEx());
                                        dataGridViewEx.Rows.Add(irowno, item.input_bar, data.Result.master.branch_jg, item.item_id.ToStringEx(), item.item_name, unitno, ret_qty, "添加存储");
                                        irowno++;
                                    }
                                    else
                                    {
                                        int index = listIDs.IndexOf(item.item_id.ToIntEx());
                                        dataGridViewEx.Rows[index].Cells["ret_qty"].Value = dataGridViewEx.Rows[index].Cells["ret_qty"].Value.ToDecimal() + ret_qty;

                                    }
                                }
                                else
                                {
                                    if (item.is_itemcs == "1" || item.is_itemcs == "2")
                                    {
                                        if (item.posDetails != null && item.is_itemcs.Count() > 0)
                                        {
                                            foreach (var itemcs in item.posDetails)
                                            {
                                                // Children whose catalogue entry has flag "04" are
                                                // skipped; child quantities are taken as they are,
                                                // with no unit conversion.
                                                if (listItem.Find(p => p.item_id == itemcs.child_id && p.item_flag == "04") != null)
                                                {
                                                    continue;
                                                }

                                                string unitno = itemcs.unit_no;
                                                decimal ret_qty = itemcs.cs_qty.ToDecimal();

                                                // Child ids share listIDs with top-level ids, so a
                                                // child and a directly listed item with the same id
                                                // merge into one row.
                                                if (!listIDs.Contains(itemcs.child_id))
                                                {
                                                    listIDs.Add(itemcs.child_id);
                                                    dataGridViewEx.Rows.Add(irowno, itemcs.input_bar, data.Result.master.branch_jg, itemcs.child_id.ToStringEx(), itemcs.child_name, unitno, ret_qty, "添加存储");
                                                    irowno++;
                                                }
                                                else
                                                {
                                                    int index = listIDs.IndexOf(itemcs.child_id);
                                                    dataGridViewEx.Rows[index].Cells["ret_qty"].Value = dataGridViewEx.Rows[index].Cells["ret_qty"].Value.ToDecimal() + ret_qty;

                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // data may be null here; the ?. operator then yields no error text rather
                        // than throwing.
                        MILELOR.Food.ControlEx.MessageBoxEx.Show(this, "订单数据查询失败,错误原因：" + data?.errMsg);
                    }
                }));
            }
            catch (Exception ex)
            {
                // Exceptions from the service call or from building the rows on the worker thread
                // are logged, and a message is shown with this form as owner.
                MILELOR.Utility.Log.WriteLog(this.GetType(), ex);
                MILELOR.Food.ControlEx.MessageBoxEx.Show(this, "订单数据查询失败,错误原因：" + ex.Message);
            }
        }

        /// <summary>
        /// 获取商品的数据，主要是会根据最大单位进行换算
        /// </summary>
        private void GetItem()
        {
            try
            {
                // Requests page 1 with a page size of 1000 and no further pages, so at most that
                // many catalogue entries are loaded.
                PageQueryResult<bi_itemParam> data = null;
                bi_itemParam bi_ItemParam = new bi_itemParam();
                bi_ItemParam.iPageIndex = 1;
                bi_ItemParam.cls_no = string.Empty;
                bi_ItemParam.item_id = -1;
                bi_ItemParam.iPageSize = 1000;
                bi_ItemParam.softid = SysParam.softId;
                bi_ItemParam.pos_menu = SysParam.PosMenu;
                bi_ItemParam.bizType = BizType.Storage;
                // SysParam.IsCloudModel chooses between the two proxies; both send the same query
                // model and parameters.
                if (SysParam.IsCloudModel)
                {
                    data = AliSrvProxy.WebRequestQuery<bi_itemParam>(pubQueryModel.QueryItemsList, bi_ItemParam);
                }
                else
                {
                    data = PosProxy.WebRequestQuery<bi_itemParam>(pubQueryModel.QueryItemsList, bi_ItemParam);
                }

                // listItem is replaced only by a successful, non-empty result; otherwise it keeps
                // its previous (initially empty) list.
                if (data != null && data.bResult && data.LstResult != null && data.LstResult.Count > 0)
                {
                    listItem = data.LstResult;
                }
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(this.GetType(), ex);
                MILELOR.Food.ControlEx.MessageBoxEx.Show(this, "商品数据查询失败,错误原因：" + ex.Message);
            }
        }
        #endregion

        #region 表格点击计算数量方法
        /// <summary>
        /// 点击表格方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridViewEx_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Clicks on the header row arrive with RowIndex -1 and are ignored.
            dataGridViewEx.EndEdit();
            if (e.RowIndex < 0)
            {
                return;
            }
            //添加存货
            if (e.ColumnIndex == 7)
            {
                // Column index 7 is the "添加存储" link column; the hidden item_id cell is read by
                // name to identify the item.
                string item_id = dataGridViewEx.Rows[e.RowIndex].Cells["item_id"].Value.ToStringEx();
                string unitno = dataGridViewEx.Rows[e.RowIndex].Cells["uniton"].Value.ToStringEx();
                string input_bar = dataGridViewEx.Rows[e.RowIndex].Cells["input_bar"].Value.ToStringEx();
                if (!string.IsNullOrEmpty(item_id))
                {
                    // Duplicates are refused; a new row is numbered as the current count plus one
                    // and takes the order quantity as its starting stored quantity.
                    if (BanddataGridView(item_id))
                    {
                        int index = dataGridView1.Rows.Count;
                        index += 1;
                        dataGridView1.Rows.Add(index, input_bar, item_id, dataGridViewEx.Rows[e.RowIndex].Cells["item_name"].Value.ToStringEx(), unitno, dataGridViewEx.Rows[e.RowIndex].Cells["ret_qty"].Value.ToDecimal(), "修改数量", "移除商品");

                    }
                }
                else
                {
                    MessageBoxEx.Show("当前数据有误，请重新刷新数据！");
                }
            }
        }
        /// <summary>
        /// 判断数据是否重复添加
        /// </summary>
        /// <param name="item_id"></param>
        /// <returns></returns>
        private bool BanddataGridView(string item_id)
        {
            // Scans every chosen row by its itemId cell; the first match shows the warning itself
            // and returns false.
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                if (dataGridView1.Rows[i].Cells["itemId"].Value.ToStringEx() == item_id)
                {
                    MessageBoxEx.Show("当前商品已经被添加，请不要重复添加！");
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 计算数量
        /// </summary>
        /// <param name="item_id">商品ID</param>
        /// <param name="unit_no">单位</param>
        /// <param name="num">数量</param>
        /// <param name="unitno">返回计算后的单位</param>
        /// <returns>计算数量</returns>
        private decimal CalculationQty(int item_id, string unit_no, decimal num, out string unitno)
        {
            // Looks for a catalogue entry with this item id whose maxunit_no equals the given
            // unit, multiplies by its unit_factor and reports the entry's unit_no. For example, 2
            // with factor 12 gives 24. With no entry, or a product of 0 or less, it returns num
            // unchanged. In the second case unitno has already switched to the entry's unit.
            decimal ret_qty = 0.0M;
            unitno = unit_no;
            bi_itemParam bi_ItemParam = listItem.Find(x => x.item_id == item_id && x.maxunit_no == unit_no);
            if (bi_ItemParam != null)
            {
                ret_qty = num * bi_ItemParam.unit_factor.ToDecimal();
                unitno = bi_ItemParam.unit_no;
            }
            if (ret_qty <= 0.0m)
            {
                ret_qty = num;
            }
            return ret_qty;
        }
        #endregion

        #region 移除商品数量变化按钮
        /// <summary>
        /// 点击表格方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // In this grid column 6 is the "修改数量" link and column 7 is the "移除商品" link; header
            // clicks are ignored.
            dataGridView1.EndEdit();
            if (e.RowIndex < 0)
            {
                return;
            }
            //修改数量
            if (e.ColumnIndex == 6)
            {
                // The dialog starts from the order quantity of the same item in dataGridViewEx,
                // not the current stored value; it starts from 0 when no order row matches.
                decimal oldnum = 0M;
                for (int i = 0; i < dataGridViewEx.Rows.Count; i++)
                {
                    if (dataGridViewEx.Rows[i].Cells["item_id"].Value.ToStringEx() == dataGridView1.Rows[e.RowIndex].Cells["itemId"].Value.ToStringEx())
                    {
                        oldnum = dataGridViewEx.Rows[i].Cells["ret_qty"].Value.ToDecimal();
                        break;
                    }
                }

                FrmItemNum itemNum = new FrmItemNum(dataGridView1.Rows[e.RowIndex].Cells["itemname"].Value.ToStringEx(), false);
                itemNum.num = oldnum;
                itemNum.ShowDialog();
                // Only a Yes result is applied: a result of 0 removes the row, and any other value
                // becomes the new stored quantity with no check against the ordered quantity.
                if (itemNum.DialogResult == DialogResult.Yes)
                {
                    if (itemNum.Result == 0)
                    {
                        dataGridView1.Rows.Remove(dataGridView1.Rows[e.RowIndex]);
                    }
                    else
                    {
                        dataGridView1.Rows[e.RowIndex].Cells["num"].Value = itemNum.Result;
                    }
                }
            }
            //移除商品
            else if (e.ColumnIndex == 7)
            {
                dataGridView1.Rows.Remove(dataGridView1.Rows[e.RowIndex]);
            }
        }
        #endregion

        #region 提交存货按钮
        /// <summary>
        /// 存货方法
        /// </summary>
        private void InsertStorage(string vipno)
        {
            try
            {
                // One detail is built per chosen row. A row whose item is missing from listItem
                // stops the whole save before anything is sent.
                pos_storage_detail param = new pos_storage_detail();
                param.ListStorage = new List<pos_storage_detail>();
                string stritem = string.Empty;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    bi_itemParam bi_ItemParam = listItem.Find(x => x.item_id == dataGridView1.Rows[i].Cells["itemId"].Value.ToIntEx());
                    if (bi_ItemParam == null)
                    {
                        MessageBoxEx.Show(this, "存货失败，商品信息获取失败，请重新打开页面！");
                        return;
                    }
                    // sheet_qty is the ordered quantity of the same item from dataGridViewEx, or 0
                    // if no row matches.
                    decimal sheet_qty = 0.0M;
                    for (int j = 0; j < dataGridViewEx.Rows.Count; j++)
                    {
                        if (dataGridViewEx.Rows[j].Cells["item_id"].Value.ToIntEx() == bi_ItemParam.item_id)
                        {
                            sheet_qty = dataGridViewEx.Rows[j].Cells["ret_qty"].Value.ToDecimal();
                            break;
                        }
                    }

                    // The order's card takes precedence over the passed card. Formatting the
                    // expiry to seconds and parsing it back drops any fractional seconds.
                    param.ListStorage.Add(new pos_storage_detail()
                    {
                        softid = SysParam.softId,
                        branch_jg = SysParam.BranchNo,
                        branch_no = BizBranch.GetBranchNo(bi_ItemParam.cls_no, bi_ItemParam.item_id),
                        vip_no = string.IsNullOrWhiteSpace(PosSale.master.vip_no) ? vipno : PosSale.master.vip_no,
                        phone = this.txtPhone.Text.Trim(),
                        expire_date = Convert.ToDateTime(this.dateOperTime.Value.ToString("yyyy-MM-dd HH:mm:ss")),
                        item_id = bi_ItemParam.item_id,
                        sheet_no = PosSale.master.sheet_no,
                        oper_type = "0",
                        qty = dataGridView1.Rows[i].Cells["num"].Value.ToDecimal(),
                        memo = this.txtmemo.Text.Trim(),
                        operid = SysParam.operId,
                        item_name = bi_ItemParam.item_name,
                        sheet_qty = sheet_qty,
                    });
                    // Builds a text summary of every stored item for the operation log entries
                    // written below.
                    stritem += "ID：" + bi_ItemParam.item_id + " 名称:" + bi_ItemParam.item_name + " 数量:" + dataGridView1.Rows[i].Cells["num"].Value.ToDecimal() + " ";
                }



                // query is reset before the watchdog starts. threadQuery is declared first so the
                // watchdog lambda can capture it and abort it once it is assigned.
                query = false;
                Thread threadQuery = null;
                Thread threadWait = new Thread(new ThreadStart(() =>
                {
                    DateTime dtime = DateTime.Now;
                    while (true)
                    {

                        if (query)
                        {
                            CloseWait(frmwait);
                            break;
                        }
                        // When the elapsed-time check passes, the watchdog shows a timeout message
                        // on the UI thread, tries to abort the request thread, sets query and
                        // closes the wait form, then stops polling.
                        if ((DateTime.Now - dtime).Seconds > 15)
                        {
                            try
                            {
                                // Any exception from Invoke or from the abort is swallowed, and
                                // the watchdog ends either way.
                                this.Invoke(new ThreadStart(() =>
                                {
                                    MessageBoxEx.Show(this, "保存存货物品超时,请检查网络状况。");
                                    if (threadQuery != null)
                                    {
                                        try
                                        {
                                            threadQuery.Abort();
                                        }
                                        catch { }
                                    }
                                    query = true;
                                    CloseWait(frmwait);
                                }));
                            }
                            catch { }
                            break;
                        }
                        System.Threading.Thread.Sleep(1000);
                    }
                }));
                threadWait.IsBackground = true;
                threadWait.Start();
                frmwait = new FrmWait("");
                // Success with an empty oResult means the items were stored; a non-empty oResult
                // is shown as the message instead. Both success branches log operation type 47, as
                // do both failure branches.
                threadQuery = new Thread(new ThreadStart(delegate ()
                {

                    try
                    {
                        MILELOR.Food.Model.BizResult bizResult = bizstorage.InsertStorage(param);
                        if (bizResult != null)
                        {
                            if (bizResult != null && bizResult.bResult)
                            {
                                if (bizResult.oResult.ToStringEx() == string.Empty)
                                {
                                    MessageBoxEx.Show(this, "物品存货成功！");
                                    // Clear resets the text boxes and grids through Invoke but
                                    // leaves PosSale, so the print thread can still read the order
                                    // and its card.
                                    this.Clear();
                                    Thread th = new Thread(new ThreadStart(() =>
                                    {
                                        string vipno1 = string.IsNullOrWhiteSpace(this.PosSale.master.vip_no) ? vipno : this.PosSale.master.vip_no;
                                        vip_infoParam vip_infoParam = GetVip_InfoParam(vipno1);
                                        PageQueryResult<pos_storage_detail> pagequery = bizstorage.GetStorage_detailLst(vipno1);
                                        // Prints with the member's current storage list when one
                                        // is returned, and with a null list otherwise.
                                        if (pagequery != null && pagequery.Result != null && pagequery.Result.listInfo != null && pagequery.Result.listInfo.Count > 0)
                                        {
                                            StoragePrint.StorePrinter(param, pagequery.Result.listInfo, this.PosSale, vip_infoParam, false);
                                        }
                                        else
                                            StoragePrint.StorePrinter(param, null, this.PosSale, vip_infoParam, false);
                                    }));
                                    th.IsBackground = true;
                                    th.Start();

                                }
                                else
                                {
                                    MessageBoxEx.Show(this, bizResult.oResult.ToStringEx());
                                }
                                MILELOR.Food.POS.BLL.BizLog.AddOperLog(new pos_log()
                                {
                                    jh_no = SysParam.Jh,
                                    oper_type = (47).ToStringEx(),
                                    oper_txt = "存货成功！商品：" + stritem
                                });
                            }
                            else
                            {
                                MILELOR.Food.POS.BLL.BizLog.AddOperLog(new pos_log()
                                {
                                    jh_no = SysParam.Jh,
                                    oper_type = (47).ToStringEx(),
                                    oper_txt = "存货失败！商品：" + stritem + " 失败原因：" + bizResult.errMsg
                                });
                                MessageBoxEx.Show(this, "物品存货失败！失败原因：" + bizResult.errMsg);
                            }
                        }
                        else
                        {
                            MILELOR.Food.POS.BLL.BizLog.AddOperLog(new pos_log()
                            {
                                jh_no = SysParam.Jh,
                                oper_type = (47).ToStringEx(),
                                oper_txt = "存货失败！商品：" + stritem
                            });
                            MessageBoxEx.Show(this, "物品存货失败！");
                        }
                    }
                    catch (Exception ex)
                    {
                        MILELOR.Utility.Log.WriteLog(this.GetType(), ex);
                        MessageBoxEx.Show(this, "物品存货失败！失败原因：" + ex.Message);
                    }
                    finally
                    {
                        // The finally block always sets query and closes the wait form, so the
                        // watchdog exits at its next one-second poll.
                        query = true;
                        CloseWait(frmwait);
                    }
                }));
                threadQuery.IsBackground = true;
                // The request thread starts from Shown, so it cannot close the wait form before
                // ShowDialog has displayed it; ShowDialog blocks until CloseWait runs, and the
                // form is then disposed.
                frmwait.Shown += (s, ev) => threadQuery.Start();
                frmwait.ShowDialog();
                frmwait.Dispose();

            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(this.GetType(), ex);
                MessageBoxEx.Show("物品存货失败！失败原因：" + ex.Message);
            }
        }
        /// <summary>
        /// 关闭等待页面
        /// </summary>
        /// <param name="frmwait"></param>
        public void CloseWait(FrmWait frmwait)
        {
            // A null form is ignored. When called from another thread, Close is marshalled through
            // this form's Invoke; otherwise it runs directly.
            if (frmwait != null)
            {
                if (frmwait.InvokeRequired)
                {
                    this.Invoke(new ThreadStart(() =>
                    {
                        frmwait.Close();
                    }));
                }
                else
                {
                    frmwait.Close();
                }
            }
        }

        /// <summary>
        /// 存货成功初始化界面数据
        /// </summary>
        private void Clear()
        {
            // Performs the same reset directly or through Invoke, depending on the calling thread;
            // PosSale and the expiry date are left as they are.
            if (this.InvokeRequired)
            {
                this.Invoke(new ThreadStart(() =>
                {
                    this.txtSheet_No.Text = string.Empty;
                    this.txtmemo.Text = string.Empty;
                    this.txtPhone.Text = string.Empty;
                    this.txtVip_no.Text = string.Empty;
                    dataGridViewEx.Rows.Clear();
                    dataGridView1.Rows.Clear();
                }
                ));
            }
            else
            {
                this.txtSheet_No.Text = string.Empty;
                this.txtmemo.Text = string.Empty;
                this.txtPhone.Text = string.Empty;
                this.txtVip_no.Text = string.Empty;
                dataGridViewEx.Rows.Clear();
                dataGridView1.Rows.Clear();
            }
        }
        /// <summary>
        /// 获取会员数据
        /// </summary>
        /// <param name="vip_no">会员卡号</param>
        /// <returns></returns>
        private vip_infoParam GetVip_InfoParam(string vip_no)
        {
            // Searches members with querType "query" and returns the first match. It returns null
            // when there is no match or when an exception occurs (for example, a null result from
            // Select), and the exception is logged.
            vip_infoParam infoParam = new vip_infoParam();
            try
            {
                BizVipInfo bizVipInfo = new BizVipInfo();
                infoParam.querType = "query";
                infoParam.querValue = vip_no;
                infoParam.softid = SysParam.softId;
                List<vip_infoParam> lstvip_infoParam = bizVipInfo.Select(infoParam).LstResult;
                if (lstvip_infoParam == null || lstvip_infoParam.Count <= 0)
                {
                    return null;
                }
                return lstvip_infoParam[0];
            }
            catch (Exception ex)
            {
                Log.WriteDebug(typeof(FrmVipDebtSettle), ex);
                return null;
            }
        }

        /// <summary>
        /// Leaving the card box looks up the member and fills the phone box, preferring vip_tel and
        /// falling back to vip_mobile; with no match the phone box is left unchanged.
        /// </summary>
        private void txtVip_no_Leave(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(this.txtVip_no.Text.Trim()))
            {
                vip_infoParam vip_infoParam = GetVip_InfoParam(this.txtVip_no.Text.Trim());
                if (vip_infoParam != null) this.txtPhone.Text = string.IsNullOrWhiteSpace(vip_infoParam.vip_tel) ? vip_infoParam.vip_mobile : vip_infoParam.vip_tel;
            }
        }

        private void txtVip_no_KeyDown(object sender, KeyEventArgs e)
        {
            // Pressing Enter runs the same member lookup as leaving the box.
            if (e.KeyCode == Keys.Return)
            {
                txtVip_no_Leave(null, null);
            }
        }
        #endregion
    }
}
