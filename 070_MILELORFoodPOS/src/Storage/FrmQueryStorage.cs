/*
 * Lets the operator look up a member's stored goods and record a pick-up against them. On load, a
 * background thread fills listItem with the item catalogue. The query button runs GetSaleList,
 * which opens a wait dialog, starts RefreshData once the dialog is shown, and runs a watchdog
 * thread that gives up after about 15 seconds. RefreshData finds the member, fetches the stored
 * goods, and Band fills the grid. Clicking the pick-up cell asks for a quantity, calls
 * PickUpGoods, logs the outcome, prints on a background thread and runs the query again; the query
 * flag and frmwait are shared across these threads.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using MILELOR.Food.Model;
using MILELOR.Food.ControlEx;
using MILELOR.Food.POS.BLL;
using MILELOR.Utility;
using MILELOR.SrvProxy;
using MILELOR.Food.Model.Storage;
using System.Threading;
namespace MILELOR.Food.POS.Storage
{
    public partial class FrmQueryStorage : Form
    {
        /// <summary>
        /// The size is set after InitializeComponent, so it replaces the designer's ClientSize.
        /// </summary>
        public FrmQueryStorage(int width, int height)
        {
            InitializeComponent();
            this.Width = width;
            this.Height = height;
        }
        Thread threadGetItem;
        private void FrmBillingInquiries_Load(object sender, EventArgs e)
        {
            // Runs the catalogue load off the UI thread. Until GetItem finishes, listItem is empty
            // and any pick-up click ends in the "item information" failure message.
            threadGetItem = new Thread(this.GetItem );
            threadGetItem.IsBackground = true;
            threadGetItem.Start();
           
        }

        BizSale bizsale = new BizSale();
        BizStorage bizstorage = new BizStorage();

        /// <summary>
        /// Both keyboard buttons share this handler; the sender's Tag chooses the target box (1 is
        /// card/phone, 2 is password) and any other Tag value does nothing.
        /// </summary>
        private void buttonForImage2_Click(object sender, EventArgs e)
        {
            Thread.Sleep(300);
            // If a soft keyboard is already open, the click only closes it, so the buttons toggle
            // the keyboard.
            if (FrmKeyBorad())
            {
                return;
            }
            ButtonForImage b = ((ButtonForImage)sender);


            switch (b.Tag.ToIntEx())
            {
                case 1: ShowKeyBorard.ShowKeyborad(this, txtVip_no, 0, 8); break;
                case 2: ShowKeyBorard.ShowKeyborad(this, txtVip_Pwd, 0, 8); break;
            }
        }
        /// <summary>
        /// 关闭软键盘
        /// </summary>
        public bool FrmKeyBorad()
        {
            // Looks up the keyboard by its form name among open forms and returns true only when
            // it found and closed one.
            if (Application.OpenForms["FrmKeyBorad"] != null)
            {
                Application.OpenForms["FrmKeyBorad"].Close();
                return true;
            }
            else return false;
        }

        /// <summary>
        /// Set to true by RefreshData's finally or by the watchdog's timeout path; the watchdog
        /// polls it to know when to stop.
        /// </summary>
        bool query = false;
        FrmWait frmwait;
        /// <summary>
        /// Blocks the UI on a modal wait dialog while RefreshData runs on a worker thread; the
        /// dialog closes either when the query finishes or when the watchdog times out.
        /// </summary>
        public void GetSaleList()
        {
            query = false;
            Thread threadQuery = null;
            // The watchdog polls once a second. It exits quietly when query turns true, or shows a
            // timeout message once elapsed seconds exceed 15.
            Thread _thread = new Thread(new ThreadStart(() =>
            {
                DateTime dt = DateTime.Now;
                while (true)
                {
                    if (query)
                    {
                        CloseWait(frmwait);
                        return;
                    }
                    // With one check per second this fires at about 16 seconds elapsed, well
                    // before the Seconds component would wrap at 60.
                    if ((DateTime.Now - dt).Seconds > 15)
                    {
                        // All timeout handling runs on the UI thread: show the message, stop the
                        // query thread, set the flag and close the dialog. If the form is gone,
                        // Invoke throws and the exception is swallowed.
                        try
                        {
                            this.Invoke(new ThreadStart(() =>
                                {
                                    MessageBoxEx.Show(this, "查询存货物品超时,请检查网络状况。");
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
                        return;
                    }
                    Thread.Sleep(1000);
                }
            }));
            _thread.IsBackground = true;
            _thread.Start();
            frmwait = new FrmWait("");
            // Thread(RefreshData) uses the parameterized form; Start() with no argument passes
            // null as obj.
            threadQuery = new Thread(RefreshData);
            threadQuery.IsBackground = true;
            // The query starts only once the dialog is visible, so CloseWait always targets a
            // shown dialog. Closing it before ShowDialog would not stop the later ShowDialog from
            // blocking.
            frmwait.Shown += (s, ev) => threadQuery.Start();
            // Returns only after one of the two paths closes the dialog; the dialog is then
            // disposed, and the next query creates a new one.
            frmwait.ShowDialog();
            frmwait.Dispose();
        }

        private void RefreshData(object obj)
        {
            try
            {
                string vip_no = string.Empty;
                string vip_pwd = string.Empty;
                // Text boxes are read inside Invoke because they belong to the UI thread. If no
                // member is found, vip_no stays empty and the storage query is not run.
                this.Invoke(new ThreadStart(() =>
                    {
                        vip_infoParam vip_info = GetVip_InfoParam(txtVip_no.Text.Trim());
                        if (vip_info == null)
                        {
                            MessageBoxEx.Show("查找不到当前会员：" +txtVip_no.Text.Trim());
                            return;
                        }
                        vip_no = vip_info.vip_no;
                        vip_pwd = txtVip_Pwd.Text.Trim();
                    }
                    ));
                if (string.IsNullOrEmpty(vip_no)) return;
                // Runs on the worker thread; Band marshals the grid update back to the UI thread.
                PageQueryResult<pos_storage_detail> result = bizstorage.GetStorageInfo(vip_no, vip_pwd);
                Band(result);
            }
            catch (Exception _ex)
            {
                // Errors are logged and shown here. The finally block still marks the query done
                // and closes the dialog, so the watchdog exits at its next poll.
                Log.WriteLog(this.GetType(), _ex);
                MessageBoxEx.Show(this, "数据查询失败,错误原因：" + _ex.Message);
                return;
            }
            finally
            {
                query = true;
                CloseWait(frmwait);
            }
        }
        private void Band(PageQueryResult<pos_storage_detail> result)
        {
            try
            {
                // The grid is cleared before the result is checked, so old rows vanish even when
                // the query fails or returns nothing.
                this.Invoke(new ThreadStart(() =>
                {
                    this.dataGridViewEx.Rows.Clear();
                    //绑定表格
                    if (result != null && result.bResult)
                    {
                        if (result.Result == null || result.Result.listInfo == null || result.Result.listInfo.Count <= 0)
                        {
                            MessageBoxEx.Show(this, "当前会员没有暂存数据!");
                            return;
                        }
                        if (result.Result.listInfo != null && result.Result.listInfo.Count > 0)
                        {
                            for (int i = 0; i < result.Result.listInfo.Count; i++)
                            {
                                // Values are positional and must follow the designer's column
                                // order (branch_jg at 0 through vip_no at 10). The literal "取货"
                                // fills the link column at index 9.
                                this.dataGridViewEx.Rows.Add(result.Result.listInfo[i].branch_jg,
                                result.Result.listInfo[i].branch_name,
                                result.Result.listInfo[i].input_bar,
                                result.Result.listInfo[i].item_barcode,
                                result.Result.listInfo[i].item_id,
                                result.Result.listInfo[i].item_name,
                                result.Result.listInfo[i].Qty,
                                result.Result.listInfo[i].Out_qty,
                                result.Result.listInfo[i].surplus_qty,
                                "取货",
                                result.Result.listInfo[i].vip_no);
                            } 
                           
                        }
                    }
                    else
                        MessageBoxEx.Show(this, "数据查询失败! 错误原因：" + (result == null ? string.Empty : result.errMsg));
                }));
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
                MessageBoxEx.Show(this, "数据绑定失败,错误原因：" + ex.Message);
                return;
            }
        }

        private void butQuery_Click(object sender, EventArgs e)
        {
            // Only the card/phone box is required; an empty password is passed through as an empty
            // string.
            if (string.IsNullOrEmpty(this.txtVip_no.Text.Trim()))
            {
                MessageBoxEx.Show("请输入会员卡号/电话号！");
                return;
            }
            GetSaleList();
        }
        /// <summary>
        /// 关闭等待窗口
        /// </summary>
        public void CloseWait(FrmWait frmwait)
        {
            if (frmwait != null)
            {
                // The wait dialog may be closed from the watchdog or from a query thread. In that
                // case the close is marshalled through this form's Invoke onto the UI thread.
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
        private void dataGridViewEx_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            dataGridViewEx.EndEdit();
            // Header clicks have RowIndex -1 and are ignored.
            if (e.RowIndex < 0) return;
            // Index 9 is the pick-up link column by its position in the column list, so reordering
            // the columns changes which click triggers a pick-up.
            if (e.ColumnIndex == 9)
            {
                // The item must be in the catalogue loaded by GetItem, which holds at most the
                // first 1000 items returned. Stored goods outside that page cannot be picked up.
                bi_itemParam item = listItem.Find(x => x.item_id == dataGridViewEx.Rows[e.RowIndex].Cells["item_id"].Value.ToIntEx());
                if (item == null)
                {
                    MessageBoxEx.Show(this, "取货失败，商品信息获取失败，请重新打开页面！");
                    return;
                }
                string strbranch_jg = Convert.ToString(dataGridViewEx.Rows[e.RowIndex].Cells["branch_jg"].Value);
                if (string.IsNullOrWhiteSpace(strbranch_jg))
                {
                    MessageBoxEx.Show(this, "取货的机构编号为空！");
                    return;
                }
                FrmItemNum _num = new FrmItemNum(dataGridViewEx.Rows[e.RowIndex].Cells["item_name"].Value.ToStringEx(),true);
                // The quantity dialog starts at the row's remaining quantity; _num.Result is used
                // only when the dialog returns Yes.
                _num.num = dataGridViewEx.Rows[e.RowIndex].Cells["surplus_qty"].Value.ToDecimal();
                _num.ShowDialog();
                //获取选中行的会员号
                string vip_no = Convert.ToString(dataGridViewEx.Rows[e.RowIndex].Cells["vip_no"].Value);
                if (_num.DialogResult == DialogResult.Yes)
                {
                    pos_storage_detail detail = new pos_storage_detail()
                    {
                        softid = SysParam.softId,
                        branch_jg = strbranch_jg,
                        vip_no = vip_no,
                        item_id = item.item_id,
                        sheet_no = string.Empty,
                        branch_no = BizBranch.GetBranchNo(item.cls_no,item.item_id),
                        qty = _num.Result,
                        memo = string.Empty,
                        operid = SysParam.operId 
                    };
                    // If the row has no member number, the raw text of the card/phone box is used
                    // instead of a resolved member number.
                    if (string.IsNullOrWhiteSpace(detail.vip_no)) detail.vip_no = txtVip_no.Text.Trim();
                    BizResult _re = bizstorage.PickUpGoods(detail);
                    if (_re !=null)
                    {
                        if (_re.bResult == true)
                        {
                            // The rows are copied before the query at the end of this branch
                            // rebuilds the grid, so the print thread works on a stable list.
                            List<StorageModel> LstStorageModel = GetStorageModel();
                            BizLog.AddOperLog(new pos_log() { jh_no = SysParam.Jh, oper_type = ((int)LogType.PickUpGoods).ToStringEx(), oper_txt = "取货成功！商品：" + item.item_name + "，数量:" + _num.Result });
                            Thread thread = new Thread(new ThreadStart(() =>
                                {
                                    vip_infoParam vip_info = GetVip_InfoParam(detail.vip_no);
                                    // Only the matching item and branch entry in the copy is
                                    // updated. For example, surplus 10 with 3 picked becomes
                                    // Out_qty +3 and surplus 7, so the printout shows the state
                                    // after the pick-up.
                                    StorageModel storage = LstStorageModel.Find(x => x.item_id == detail.item_id && x.branch_jg == strbranch_jg);
                                    if (storage != null && storage.item_id > 0)
                                    {
                                        storage.Out_qty = storage.Out_qty + detail.qty;
                                        storage.surplus_qty = storage.surplus_qty - detail.qty;

                                    }
                                    // One PrintType value prints with true and every other mode
                                    // except diPanel prints with false; diPanel prints nothing.
                                    if(PosConfig.PosInstance.PrintSetup.PrintType==PrintMode.Dascom_Tss1000ii601dpiA4)
                                    {
                                        StoragePrint.TakePrinter(detail, LstStorageModel, vip_info, true);
                                    }
                                    else if (PosConfig.PosInstance.PrintSetup.PrintType != PrintMode.diPanel)
                                    {
                                        StoragePrint.TakePrinter(detail, LstStorageModel, vip_info, false);
                                    }
                                }));     
                                thread.IsBackground = true;
                                thread.Start();
                            MessageBoxEx.Show("取货成功");
                            // Re-runs the full query, including the empty-box check, so the grid
                            // shows the updated quantities.
                            butQuery_Click(null, null);
                        }
                        else
                        {

                            // A failure reported by the service is logged with its errMsg; a null
                            // result at the else branch below is logged without a reason.
                            BizLog.AddOperLog(new pos_log() { jh_no = SysParam.Jh, oper_type = ((int)LogType.PickUpGoods).ToStringEx(), oper_txt = "取货失败！商品：" + item.item_name + "，数量:" + _num.Result + " 失败原因："+_re.errMsg });
                            MessageBoxEx.Show("取货失败，失败原因："+_re.errMsg);

                        }

                    }
                    else
                    {
                        BizLog.AddOperLog(new pos_log() { jh_no = SysParam.Jh, oper_type = ((int)LogType.PickUpGoods).ToStringEx(), oper_txt = "取货失败！商品：" + item.item_name + "，数量:" + _num.Result });
                        MessageBoxEx.Show("取货失败！");
                    }
                }

            }

        }
        /// <summary>
        /// Written by the load thread and read by grid clicks on the UI thread. It is replaced only
        /// when a query returns a non-empty list; otherwise it stays the empty list created here.
        /// </summary>
        List<bi_itemParam> listItem = new List<bi_itemParam>();
        private void GetItem()
        {
            try
            {
                PageQueryResult<bi_itemParam> pageResult = null;
                // Asks for page 1 with 1000 rows, all classes (empty cls_no) and item_id -1,
                // scoped to the current soft id and POS menu.
                bi_itemParam where = new bi_itemParam();
                where.iPageIndex = 1;
                where.cls_no = string.Empty;
                where.item_id = -1;
                where.iPageSize = 1000;
                where.softid = SysParam.softId;
                where.pos_menu = SysParam.PosMenu;
                where.bizType = BizType.PosQuery;
                // The cloud-mode flag decides which proxy sends the same query.
                if (SysParam.IsCloudModel)
                {
                    pageResult = AliSrvProxy.WebRequestQuery<bi_itemParam>(pubQueryModel.Q400104, where);
                }
                else
                {
                    pageResult = PosProxy.WebRequestQuery<bi_itemParam>(pubQueryModel.Q400104, where);
                }
                if (pageResult != null && pageResult.bResult && pageResult.LstResult != null && pageResult.LstResult.Count > 0)
                {
                    listItem = pageResult.LstResult;
                }
            }
            catch (Exception _ex)
            {
                Log.WriteLog(this.GetType(), _ex);
                MessageBoxEx.Show(this, "商品数据查询失败,错误原因：" + _ex.Message);
                return;
            }
        }
        /// <summary>
        /// 通过会员号查找信息
        /// </summary>
        /// <param name="vip_no"></param>
        private vip_infoParam GetVip_InfoParam(string vip_no)
        {
            // Sends querValue with querType "query" and returns the first match. With no match it
            // shows "查询无数据" and returns null, so RefreshData then shows a second, member-specific
            // message; exceptions are logged and also give null.
            vip_infoParam _param = new vip_infoParam();
            try
            {
                BizVipInfo _biz = new BizVipInfo();
                _param.querType = "query";
                _param.querValue = vip_no;
                _param.softid = SysParam.softId;
                List<vip_infoParam> _listSeate = _biz.Select(_param).LstResult;
                if (_listSeate == null || _listSeate.Count <= 0)
                {
                    MessageBoxEx.Show(this, "查询无数据");
                    return null;
                }
                return _listSeate[0];
            }
            catch (Exception ex)
            {
                Log.WriteDebug(typeof(FrmVipDebtSettle), ex);
                return null;
            }
        }
        private List<StorageModel> GetStorageModel()
        {
            List<StorageModel> list = new List<StorageModel>();
            // The grid does not allow added rows, so every row is a data row. Convert turns null
            // cells into 0 or an empty string, and item_barcode is not copied.
            if (dataGridViewEx.Rows.Count <= 0) return list;
            foreach (DataGridViewRow dr in dataGridViewEx.Rows)
            {
                StorageModel storage = new StorageModel();
                storage.item_id = Convert.ToInt32(dr.Cells["item_id"].Value);
                storage.input_bar = Convert.ToString(dr.Cells["input_bar"].Value);
                storage.item_name = Convert.ToString(dr.Cells["item_name"].Value);
                storage.Qty = Convert.ToDecimal(dr.Cells["Qty"].Value);
                storage.Out_qty = Convert.ToDecimal(dr.Cells["Out_qty"].Value);
                storage.surplus_qty = Convert.ToDecimal(dr.Cells["surplus_qty"].Value);
                storage.branch_jg = Convert.ToString(dr.Cells["branch_jg"].Value);
                storage.branch_name = Convert.ToString(dr.Cells["branch_name"].Value);
                storage.vip_no  = Convert.ToString(dr.Cells["vip_no"].Value);
                list.Add(storage);
            }
            return list;
        }
    }
}
