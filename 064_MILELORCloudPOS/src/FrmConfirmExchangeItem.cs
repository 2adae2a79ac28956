/*
 * Lists the points-exchange gift sheets for a date range, shows the item lines of the chosen
 * sheet, and on confirmation sends a check-out request for that sheet to the server and can print
 * a receipt. A load fetches the sheet list (ShowDgvDataList → QueryMasterList), makes the first
 * sheet the current master, then fetches and shows its lines (ShowDgvData → QueryDetail →
 * ShowData); selecting another row repeats the detail step. Member lookup (QueryVipInfo) fills
 * objVipInfo and vipPwd, which btnConfirm_Click needs to match master.vip_no before it asks for
 * the password. Network calls run either on the UI thread or on a worker while a modal FrmWait
 * blocks, and CloseWait dismisses that wait form.
 */
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;
using MILELOR.Pay.Model;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using MILELOR.Cloud.POS.Pub;
namespace MILELOR.Cloud.POS
{
    public partial class FrmConfirmExchangeItem : MILELOR.Cloud.POS.Pub.FrmBaseNew
    {
        /// <summary>
        /// Member found by the last QueryVipInfo call; null after a failed or cancelled lookup,
        /// because each lookup clears it first.
        /// </summary>
        MILELOR.Cloud.POS.Model.vip_infoResult objVipInfo;
        /// <summary>
        /// Worker thread used by the paging path to run QueryMasterList while the wait dialog is
        /// modal.
        /// </summary>
        Thread thread = null;
        /// <summary>
        /// Current wait dialog. It is replaced on each confirm or page request and closed through
        /// CloseWait.
        /// </summary>
        FrmWait frmWait = null;
        MILELOR.Cloud.POS.BLL.BizVipInfo bizvipInfo = new MILELOR.Cloud.POS.BLL.BizVipInfo();

        /// <summary>
        /// 销售主表
        /// </summary>
        pos_exchangemasterResult master = null;
        /// <summary>
        /// 销售明细
        /// </summary>
        List<pos_exchangedetailResult> listdetail = null;
        /// <summary>
        /// Sheets of the last list query. It is null while a query runs or after it fails, and
        /// master is taken from it.
        /// </summary>
        List<pos_exchangemasterResult> listmaster = null;

        /// <summary>
        /// Password of objVipInfo. FrmVipPwd checks what the user types against it, and it is empty
        /// when no member is loaded.
        /// </summary>
        string vipPwd = string.Empty;
        #region 初始化

        /// <summary>
        /// The designer sets the controls; this constructor then hooks the pager and starts it at
        /// page 1 of 1.
        /// </summary>
        public FrmConfirmExchangeItem()
        {
            InitializeComponent();

            // The pager raises Query with the requested page number, which btnPageQuery_Query
            // handles.
            btnPageQuery.Query += btnPageQuery_Query;

            btnPageQuery.indexPage = 1;
            btnPageQuery.pageCount = 1;
        }


        /// <summary>
        /// Keyboard shortcuts for the form: Esc closes it, F5 runs the member query, F2 runs the
        /// confirm, matching the button captions.
        /// </summary>
        private void FrmConfirmExchangeItem_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Escape:
                    this.Close();
                    break;

                case Keys.F5:
                    btnQuery_Click(sender, e);
                    break;
                case Keys.F2:
                    btnConfirm_Click(sender, e);
                    break;
            }
        }


        /// <summary>
        /// Sets both date pickers to today and adapts the detail grid columns to the trade type.
        /// </summary>
        private void FrmConfirmExchangeItem_Load(object sender, EventArgs e)
        {
            // Formatting to "yyyy-MM-dd" and parsing back drops the time of day, so both pickers
            // start at today's midnight.
            dtStartTime.Value = Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd"));
            dtEndTime.Value = Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd"));
            btnkeybroadQuery.BackgroundImage = MILELOR.Cloud.POS.ResourcesEx.Properties.Resources.KeyBrod;


            // FashionA shows the colour and size columns. Other trades keep them hidden and widen
            // the barcode and item-number columns by 50 each, e.g. 40 → 90.
            if (SysPara.Trade == PosTrade.FashionA)
            {
                dgvGoodsList.Columns["color_name"].Visible = true;
                dgvGoodsList.Columns["cm_name"].Visible = true;
            }
            else
            {
                dgvGoodsList.Columns["input_bar"].Width = dgvGoodsList.Columns["input_bar"].Width + 50;
                dgvGoodsList.Columns["item_SubNo"].Width = dgvGoodsList.Columns["item_SubNo"].Width + 50;

            }

        }

        /// <summary>
        /// 查询会员编号/手机号
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtQuery_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter in the member box runs the same query as the Query button.
            if (e.KeyCode == Keys.Enter)
            {
                btnQuery_Click(sender, e);
            }
        }
        #endregion


        #region 查询领用单

        /// <summary>
        /// Looks up the member typed in txtQuery, then reloads the sheet list from page 1, filtered
        /// to that member when the lookup found one.
        /// </summary>
        private void btnQuery_Click(object sender, EventArgs e)
        {
            // Offline mode blocks the query before any lookup.
            if (SysPara.LostNet)
            {
                MessageBoxEx.Show(this, "离线模式无法查询会员！");
                return;
            }

            // An empty or blank box stops here with a prompt, so QueryVipInfo never runs with an
            // empty value.
            if (string.IsNullOrWhiteSpace(txtQuery.Text))
            {
                MessageBoxEx.Show(this, "请输入会员编号!");
                return;
            }

            SechParam sechparains = new SechParam();
            sechparains.querType = "vip_no";
            // The lookup searches by member number using the trimmed text.
            sechparains.querValue = txtQuery.Text.Trim();
            QueryVipInfo(sechparains);
            // Page 1 is set before listing, so a new query never continues on an old page.
            btnPageQuery.indexPage = 1;
            // When no member is found or the picker is cancelled, vip_no is null and the list
            // below loads every sheet in the date range without a filter.
            string vip_no = objVipInfo?.vip_no;
            if (!string.IsNullOrEmpty(vip_no))
                ShowDgvDataList(vip_no);

            else
                ShowDgvDataList();
        }
        #endregion

        #region 关闭
        /// <summary>
        /// Closes the form. The button is also wired in the designer although its caption differs.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {

            this.Close();
        }


        /// <summary>
        /// Makes the sheet in the current row the master used by the confirm, and reloads the
        /// detail grid with that sheet's lines.
        /// </summary>
        private void dgvSaleMaster_Click(object sender, EventArgs e)
        {
            if (dgvSaleMaster.Rows.Count > 0)
            {
                // The sheet number comes from the hidden-text OrderNo cell, and the matching
                // object is then found in listmaster by sheet_no.
                string sheetNo = Utils.ToStringEx(dgvSaleMaster.Rows[dgvSaleMaster.CurrentCell.RowIndex].Cells["OrderNo"].Value, false);
                //主表
                master = listmaster.FirstOrDefault(t => t.sheet_no == sheetNo);
                ShowDgvData(sheetNo);
            }
        }

        #endregion

        /// <summary>
        /// Enter reloads the sheet list for the date range without a member filter.
        /// </summary>
        private void txtPageSize_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                ShowDgvDataList();
            }
        }

        /// <summary>
        /// When the form first appears it lists today's sheets for all members, because both
        /// pickers were set to today in Load.
        /// </summary>
        private void FrmConfirmExchangeItem_Shown(object sender, EventArgs e)
        {
            ShowDgvDataList();
        }

        /// <summary>
        /// Opens the on-screen numeric keyboard, which types into txtQuery.
        /// </summary>
        private void btnkeybroadQuery_Click(object sender, EventArgs e)
        {
            ControlEx.ShowKeyBorard.ShowNum(this, txtQuery);
        }



        /// <summary>
        /// Closes the wait dialog if one exists. It is called from worker threads and finally
        /// blocks, sometimes twice for one dialog, so any exception is swallowed.
        /// </summary>
        public void CloseWait()
        {
            try
            {
                if (frmWait != null)
                    frmWait.FormClose();
            }
            catch { }
        }


        /// <summary>
        /// Selection changes reuse the click handler, so moving with the keyboard also reloads the
        /// details.
        /// </summary>
        private void dgvSaleMaster_SelectionChanged(object sender, EventArgs e)
        {
            dgvSaleMaster_Click(sender, e);
        }


        /// <summary>
        /// Checks out the current sheet. It confirms with the user, makes sure the sheet's member
        /// is loaded, checks the member password, builds a posGiftParam from the detail grid and
        /// sends it on a worker task while the wait dialog is modal.
        /// </summary>
        private void btnConfirm_Click(object sender, EventArgs e)
        {
            // isPrint is read from the checkbox on the UI thread and errMsg is declared here, so
            // the worker task can use both.
            bool isPrint = false;
            string errMsg = string.Empty;
            if (SysPara.LostNet)
            {
                MessageBoxEx.Show(this, "离线模式无法兑换！");
                return;
            }

            try
            {
                // Nothing happens, and no message is shown, when no sheet is selected or the sheet
                // has no softid.
                if (master == null || string.IsNullOrWhiteSpace(Utils.ToStringEx(master.softid, false)))
                {
                    return;
                }

                isPrint = chkPrint.Checked;
                if (MessageBoxEx.Show(this, "是否确定出库此礼品单？", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, false) == System.Windows.Forms.DialogResult.No)
                {
                    return;
                }

                // The password must belong to the sheet's member, so the member is looked up again
                // when the loaded member differs. If that lookup fails, objVipInfo stays null and
                // the confirm stops.
                if (objVipInfo == null || objVipInfo.vip_no != master.vip_no)
                {
                    SechParam vipParam = new SechParam();
                    vipParam.querType = "vip_no";
                    vipParam.querValue = master.vip_no;
                    QueryVipInfo(vipParam);
                    if (objVipInfo == null || objVipInfo.vip_no != master.vip_no)
                    {
                        return;
                    }
                }

                // FrmVipPwd receives the expected password, and check-out goes on only when it
                // returns OK.
                FrmVipPwd frm = new FrmVipPwd(vipPwd);

                if (!DialogResult.OK.Equals(frm.ShowDialog()))
                {
                    return;
                }

                MILELOR.Cloud.POS.BLL.BizItemInfo bizItemInfo = new MILELOR.Cloud.POS.BLL.BizItemInfo();
                posGiftParam param = new posGiftParam();
                param.sheet_no = master.sheet_no;
                param.branch_no = SysPara.BranchNo;
                param.deal_man = SysPara.operId;
                param.jh_no = SysPara.Jh;
                param.m_memo = "积分兑换商品出库";
                param.oper_id = SysPara.operId;
                // The sheet's total_score is sent as a whole number of points.
                param.score = Utils.ToIntEx(master.total_score);
                param.softid = SysPara.softid;
                param.vip_no = master.vip_no;
                param.add_amt = 0;
                param.pay_code = "";//无
                param.pay_way_name = "";//无
                param.lgCompanyId = SysPara.LGCompanyId;

                param.details = new List<oo_detailResult>();
                // Lines come from the detail grid rather than listdetail, so the grid must show
                // the master sheet; the selection handlers and QueryMasterList keep the two in
                // step.
                foreach (DataGridViewRow item in dgvGoodsList.Rows)
                {
                    // in_qty and sub_qty both take the grid quantity. org_amt is the cost price
                    // times that quantity, e.g. 12.5 × 3 = 37.5, and every line gets the sheet's
                    // add_amt as sub_amt.
                    param.details.Add(new oo_detailResult
                    {
                        give_qty = 0,
                        input_bar = string.Empty,
                        in_qty = Utils.ToIntEx(item.Cells["sub_qty"].Value),
                        item_id = Utils.ToIntEx(item.Cells["item_id"].Value),
                        item_name = Utils.ToStringEx(item.Cells["item_name"].Value, false),
                        item_size = Utils.ToStringEx(item.Cells["item_size"].Value, false),
                        item_subno = Utils.ToStringEx(item.Cells["item_subno"].Value, false),
                        max_pack = 0,
                        max_qty = 0,
                        softid = SysPara.softid,
                        sub_qty = Utils.ToIntEx(item.Cells["sub_qty"].Value),
                        unit_no = Utils.ToStringEx(item.Cells["unit_no"].Value, false),
                        valid_date = null,
                        zk_rate = 0,
                        org_prc = Utils.ToDecimal(item.Cells["in_prc"].Value),
                        org_amt = Utils.ToDecimal(item.Cells["in_prc"].Value) * Utils.ToIntEx(item.Cells["sub_qty"].Value),
                        sub_amt = master.add_amt,
                        real_prc = 0,
                        qtys = "",
                        m_memo = "",

                    });
                }
                // The memo set earlier is replaced by an empty string before the request is sent.
                param.m_memo = "";
                param.sheet_amt = master.sale_amt;

                frmWait = new FrmWait("加载中，请稍等...");
                // The request runs on a task so that frmWait.ShowDialog below can block the UI.
                // The task closes the dialog once a reply arrives and again in finally.
                Task task = new Task(new Action(() =>
                    {
                      try
                      {
                        string json = JsonHelp.ToString(param);
                        // The JSON is encrypted with the first 8 characters of SysPara.Key, and
                        // its MD5 goes with it as a checksum, the same scheme the list and detail
                        // queries use.
                        string requestJson = IOEDString.Request(json, SysPara.Key.Substring(0, 8));
                        string md5 = HashEncode.GetMD5(requestJson);
                        Result resultReq = PosProxy.NetRequest(MILELOR.Cloud.POS.Model.Condition.CkeckOutExchangeItem, requestJson, md5, SysPara.Key);
                        // A failed transport shows no message; only the wait dialog closes.
                        if (resultReq.bResult)
                        {
                            // oResult holds a second, serialized Result, and its bResult and
                            // errMsg carry the server's answer.
                            Result reslut = JsonHelp.ToObject<Result>(Utils.ToStringEx(resultReq.oResult, false));
                            CloseWait();
                            if (reslut.bResult)
                            {
                                // Printing runs only after the server accepts the check-out, and a
                                // print failure is reported without undoing it.
                                if (isPrint)
                                {
                                    if (!Print(param, ref errMsg))
                                    {
                                        MessageBoxEx.Show(this, "打印失败，失败原因:" + errMsg);
                                    }
                                }
                                MessageBoxEx.Show(this, "礼品兑换成功！");
                                // Setting DialogResult closes a form shown with ShowDialog and
                                // passes OK to its caller.
                                this.DialogResult = System.Windows.Forms.DialogResult.OK;
                            }
                            else
                            {
                                MessageBoxEx.Show(this, "礼品兑换失败，失败原因:" + reslut.errMsg);
                            }
                        }
                      }
                      catch (Exception ex)
                      {
                          MILELOR.Utility.Log.WriteLog(typeof(FrmSoreExchange), ex);
                      }
                      finally
                      {
                          CloseWait();
                      }
                    }));
                task.Start();
                frmWait.ShowDialog();
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(typeof(FrmSoreExchange), ex);
            }
        }

        /// <summary>
        /// 查找会员
        /// </summary>
        /// <param name="param"></param>
        private void QueryVipInfo(SechParam sechparam)
        {
            objVipInfo = null;
            vipPwd = string.Empty;
            try
            {
                // Both offline flags stop the lookup: LostNet set, or Net not set.
                if (SysPara.LostNet)
                {
                    MessageBoxEx.Show(this, "离线模式,无法查找会员");
                    return;
                }
                if (!SysPara.Net)
                {
                    MessageBoxEx.Show(this, "离线模式,无法查找会员");
                    return;
                }
                // bResult reports the call itself, and oResult holds the JSON list of matching
                // members.
                Result result = bizvipInfo.Select(sechparam);

                if (result.bResult && result.oResult != null)
                {
                    List<MILELOR.Cloud.POS.Model.vip_infoResult> vipinfolist = JsonHelp.ToObject<List<MILELOR.Cloud.POS.Model.vip_infoResult>>(Utils.ToStringEx(result.oResult, false));

                    if (vipinfolist != null && vipinfolist.Count > 0)
                    {

                        #region cl

                        // One match is taken directly. Several matches open FrmSelVipNo so the
                        // user can choose one.
                        if (vipinfolist.Count == 1)
                        {
                            objVipInfo = vipinfolist[0];
                        }
                        else if (vipinfolist.Count > 1)
                        {
                            // The picker opens through Invoke so that it runs on the UI thread,
                            // centred over this form by the location arithmetic below.
                            this.Invoke(new ThreadStart(() =>
                            {
                                FrmSelVipNo selvip = new FrmSelVipNo(vipinfolist);

                                Point p = this.Location;
                                p.X += this.Width / 2 - selvip.Width / 2;
                                p.Y += this.Height / 2 - selvip.Height / 2;
                                selvip.Location = p;
                                selvip.StartPosition = FormStartPosition.Manual;

                                DialogResult selObj = selvip.ShowDialog();

                                if (selObj == System.Windows.Forms.DialogResult.OK)
                                {
                                    // selListIndex picks the chosen member. A cancelled picker
                                    // leaves objVipInfo null.
                                    objVipInfo = vipinfolist[selvip.selListIndex];
                                }

                            }));
                        }

                        // The password is taken only from a chosen member and is empty otherwise.
                        vipPwd = objVipInfo?.vip_pass ?? string.Empty;
                        #endregion
                    }
                    else
                    {
                        MessageBoxEx.Show(this, "没有此会员信息");
                        return;
                    }
                }
                else
                {
                    // A successful call with no data counts as "member not found". A failed call
                    // shows the server's error code.
                    if (result.bResult)
                    {
                        MessageBoxEx.Show(this, "没有此会员信息");
                        return;
                    }
                    else
                    {
                        MessageBoxEx.Show(this, "查询会员失败,可能服务器查询失败！", "错误代码:" + result.errMsg);
                        return;
                    }
                }

            }
            catch (Exception ex)
            {
                Utility.Log.WriteLog(typeof(FrmSoreExchange), ex);
            }
        }





        /// <summary>
        /// 显示单据列表
        /// </summary>
        private void ShowDgvDataList(string key = "")
        {
            // The range covers whole days: start 00:00:00 to end 23:59:59, so one picked date
            // gives a full single-day range.
            string begin_time = dtStartTime.Value.ToString("yyyy-MM-dd") + " 00:00:00";
            string end_time = dtEndTime.Value.ToString("yyyy-MM-dd") + " 23:59:59";
            pos_exchangemasterParam param = new pos_exchangemasterParam
            {
                softId = SysPara.softid,
                branchNo = SysPara.BranchNo,
                vipNo = key,
                iIndexPage = btnPageQuery.indexPage,
                iPageSize = btnPageQuery.pageSize,
                startTime = begin_time,
                endTime = end_time,
            };
            // On the UI thread the Invoke calls inside QueryMasterList run right away, and from
            // the paging worker they marshal to the UI.
            QueryMasterList(param);
        }



        /// <summary>
        /// 绑定主表
        /// </summary>
        private void QueryMasterList(pos_exchangemasterParam param)
        {
            List<pos_exchangemasterResult> vipMaster = new List<pos_exchangemasterResult>();
            try
            {
                // Clearing master and listmaster first means a failed request leaves no stale
                // sheet for the confirm to act on.
                master = null;
                listmaster = null;
                int iResult = 0;

                //查询网络
                string request = JsonHelp.ToString(param);
                string requestJson = IOEDString.Request(request, SysPara.Key.Substring(0, 8));
                string md5 = HashEncode.GetMD5(requestJson);
                Result result = PosProxy.NetRequest(MILELOR.Cloud.POS.Model.Condition.GetExchangeMaster, requestJson, md5, SysPara.Key);

                if (result.bResult)
                {
                    // The reply is unwrapped twice: the transport Result carries a serialized
                    // Result whose oResult is the sheet list.
                    result = JsonHelp.ToObject<Result>(Utils.ToStringEx(result.oResult, false));
                    List<pos_exchangemasterResult> object1 = JsonHelp.ToObject<List<pos_exchangemasterResult>>(Utils.ToStringEx(result.oResult, false));

                    // A null list still counts as success and leaves an empty listmaster.
                    if (object1 != null)
                        vipMaster.AddRange(object1);
                    listmaster = vipMaster;
                    // iResult is 1 after a successful request and 0 otherwise, and the page count
                    // below is derived from it.
                    iResult = 1;

                }
                else
                {
                    result.errMsg = "网络连接失败！";
                }

                //当总调数大于当前页*总页数，添加一页，临界点加1页
                if (iResult > btnPageQuery.pageSize)
                {
                    // Ceiling division: e.g. 2500 with a size of 1000 gives 2 remainder 500, so 3
                    // pages.
                    btnPageQuery.pageCount = (iResult % btnPageQuery.pageSize == 0 ? iResult / btnPageQuery.pageSize : iResult / btnPageQuery.pageSize + 1);
                }
                else
                {
                    // With the designer's page size of 1000 and iResult at most 1, this branch
                    // runs and resets the pager to page 1 of 1.
                    btnPageQuery.pageCount = btnPageQuery.indexPage = 1;
                }

                // Both grids are cleared together, so no lines from an earlier sheet remain beside
                // the new list.
                dgvSaleMaster.Invoke(new ThreadStart(() =>
                {
                    dgvSaleMaster.Rows.Clear();
                    dgvGoodsList.Rows.Clear();

                    if (listmaster != null && listmaster.Count > 0)
                    {
                        int index = 1;
                        foreach (var item in listmaster)
                        {
                            int rowindex = dgvSaleMaster.Rows.Add();
                            DataGridViewRow dgvRow = dgvSaleMaster.Rows[rowindex];
                            // Row numbers continue across pages: page 2, size 1000, third row →
                            // 1003.
                            dgvRow.Cells["row_No"].Value = (btnPageQuery.indexPage - 1) * btnPageQuery.pageSize + index;
                            dgvRow.Cells["OrderNo"].Value = item.sheet_no;
                            dgvRow.Cells["colvip_no"].Value = item.vip_no;
                            dgvRow.Cells["coltotal_score"].Value = (item.total_score);
                            dgvRow.Cells["colcheckout_flag_name"].Value = item.checkout_flag_name;
                            dgvRow.Cells["saleTime"].Value = Convert.ToDateTime(item.oper_date).ToString("yyyy-MM-dd");
                            // The full sheet object is kept in the row's Tag.
                            dgvRow.Tag = item;
                            index++;
                        }
                    }


                }));
                if (listmaster.Count > 0)
                {
                    // The first sheet becomes the current master, so its lines show without a
                    // click.
                    master = listmaster.FirstOrDefault();
                }
                //显示第一条明细
                this.Invoke(new ThreadStart(() =>
                {
                // With no sheet, the detail grid is emptied and the member box cleared.
                if (master != null && !string.IsNullOrEmpty(master.sheet_no))
                {
                    ShowDgvData(master.sheet_no);
                }
                else
                {
                    if (dgvGoodsList.Rows != null || dgvGoodsList.Rows.Count > 0)
                        dgvGoodsList.Rows.Clear();
                    txtQuery.Text = "";
                }
                }));

            }
            catch (Exception ex)
            {
                Log.WriteDebug(typeof(FrmConfirmExchangeItem), ex);
            }
            finally
            {
                // Closes the wait dialog opened by the paging path. On other paths frmWait may be
                // null or an older dialog.
                this.CloseWait();
            }
        }




        /// <summary>
        /// 前台-查询销售单明细
        /// </summary>
        private void ShowDgvData(string key = "")
        {
            if (dgvGoodsList.Rows != null || dgvGoodsList.Rows.Count > 0)
                dgvGoodsList.Rows.Clear();
            listdetail = null;
            // An empty key leaves the grid empty and listdetail null.
            if (!string.IsNullOrEmpty(key))
            {
                listdetail = QueryDetail(key);
                ShowData(listdetail);


            }
        }



        /// <summary>
        /// 兑换明细
        /// </summary>
        /// <param name="sheet_no"></param>
        /// <returns></returns>
        private List<pos_exchangedetailResult> QueryDetail(string sheet_no)
        {
            List<pos_exchangedetailResult> listdetail = null;
            MILELOR.Cloud.POS.BLL.BizItemInfo bizItemInfo = new MILELOR.Cloud.POS.BLL.BizItemInfo();

            try
            {
                SaleMasterParam saleParam = new SaleMasterParam();
                saleParam.softId = SysPara.softid;
                saleParam.sheetNo = sheet_no;
                saleParam.branchNo = SysPara.BranchNo;

                string request = JsonHelp.ToString(saleParam);
                string requestJson = IOEDString.Request(request, SysPara.Key.Substring(0, 8));
                string md5 = HashEncode.GetMD5(requestJson);
                Result result = PosProxy.NetRequest(MILELOR.Cloud.POS.Model.Condition.GetExchangeDetail, requestJson, md5, SysPara.Key);

                if (result.bResult)
                {
                    // Same double unwrap as the list query: the inner Result's oResult is the line
                    // list.
                    result = JsonHelp.ToObject<Result>(Utils.ToStringEx(result.oResult, false));
                    listdetail = JsonHelp.ToObject<List<pos_exchangedetailResult>>(Utils.ToStringEx(result.oResult, false));
                }
                else
                {

                    result.errMsg = "网络连接失败！";
                }
            }
            catch (Exception ex)
            {
                Log.WriteDebug(typeof(FrmConfirmExchangeItem), ex);
            }
            return listdetail;
        }

        /// <summary>
        /// 显示明细
        /// </summary>
        /// <param name="listdetail"></param>
        private void ShowData(List<pos_exchangedetailResult> listdetail)
        {
            try
            {
                if (listdetail != null && listdetail.Count > 0)
                {
                    foreach (var item in listdetail)
                    {
                        int rowindex = dgvGoodsList.Rows.Add();
                        DataGridViewRow dgvRow = dgvGoodsList.Rows[rowindex];
                        // Row numbers start at 1 from the grid index, so this assumes the grid was
                        // cleared before the call.
                        dgvRow.Cells["rowNo"].Value = (rowindex + 1);
                        dgvRow.Cells["item_subNo"].Value = (item.item_subno);
                        dgvRow.Cells["item_name"].Value = (item.item_name);
                        // The displayed price is real_prc formatted by BizCommon.FormatPrice, and
                        // the request later uses in_prc instead.
                        dgvRow.Cells["item_price"].Value = (MILELOR.Cloud.POS.BLL.BizCommon.FormatPrice(Utils.ToDecimal(item.real_prc)));
                        dgvRow.Cells["colscore"].Value = (item.score);
                        dgvRow.Cells["sub_qty"].Value = (item.sub_qty);
                        dgvRow.Cells["item_id"].Value = (item.item_id);
                        dgvRow.Cells["item_size"].Value = (item.item_size);
                        dgvRow.Cells["unit_no"].Value = (item.unit_no);
                        dgvRow.Cells["in_prc"].Value = (item.in_prc);
                    }

                }

            }
            catch (Exception ex)
            {
                Log.WriteDebug(typeof(FrmConfirmExchangeItem), ex);
            }

        }

        /// <summary>
        /// 查询兑换单列表
        /// </summary>
        private void btnPageQuery_Query(int indexPage)
        {


            try
            {
                string begin_time = dtStartTime.Value.ToString("yyyy-MM-dd") + " 00:00:00";
                string end_time = dtEndTime.Value.ToString("yyyy-MM-dd") + " 23:59:59";
                // indexPage only gates the call; the request reads the page from
                // btnPageQuery.indexPage.
                if (indexPage > 0)
                {
                    pos_exchangemasterParam param = new pos_exchangemasterParam
                    {
                        softId = SysPara.softid,
                        branchNo = SysPara.BranchNo,
                        iIndexPage = btnPageQuery.indexPage,
                        iPageSize = btnPageQuery.pageSize,
                        startTime = begin_time,
                        vipNo = txtQuery.Text.Trim(),
                        endTime = end_time,
                    };

                    frmWait = new FrmWait("加载中，请稍等...");
                    // The thread is a background thread, so it does not keep the process alive.
                    // QueryMasterList's finally closes the dialog shown below.
                    thread = new Thread(new ThreadStart(() =>
                    {

                        QueryMasterList(param);
                    }));
                    thread.IsBackground = true;
                    thread.Start();
                    frmWait.ShowDialog();
                }
                else
                {
                    MessageBoxEx.Show(this, "页数不正确");
                }
            }
            catch (Exception ex)
            {
                Utility.Log.WriteLog(typeof(FrmSelItemInfo), ex);
            }
        }

        /// <summary>
        /// 小票打印
        /// </summary>
        /// <param name="param"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool Print(posGiftParam param, ref string errMsg)
        {

            StringBuilder newline = new StringBuilder();

            try
            {

                int i = 1;
                newline.Append("  商品名称          数量\n");
                // PadLeft fills to PageWidth - 10 characters counting the newline, e.g. width 42
                // gives 31 "=" then "\n".
                newline.Append("\n".PadLeft(SysPara.Instance.setupPrintPageSet.PageWidth - 10, '='));
                foreach (oo_detailResult item in param.details)
                {
                    // Each line shows a running number, the item name and the quantity.
                    newline.AppendFormat("{0} {1}          {2}\n", i, item.item_name, item.sub_qty);
                    i++;
                }
                newline.Append("==============================\n");
                newline.AppendFormat("操作员:{0}      \n", param.oper_id);

                // The member number prints only when IsPrintVipCard is set, and IsPrintPartVipNo
                // masks it.
                if (SysPara.Instance.setupPrintPageSet.IsPrintVipCard)
                {
                    if (SysPara.Instance.setupPrintPageSet.IsPrintPartVipNo)
                    {
                        if (param?.vip_no != null)
                        {
                            if (param?.vip_no.Length > 3)
                            {
                                // Longer than 3 characters: keep the first 3 and star the rest,
                                // e.g. "13812345678" → "138********". Lengths 1–3 keep only the
                                // first character.
                                newline.AppendFormat("会员号：{0}\n", param.vip_no.Substring(0, 3).PadRight(param.vip_no.Length, '*'));
                            }
                            else if (param?.vip_no.Length >= 1)
                            {
                                newline.AppendFormat("会员号：{0}\n", param.vip_no.Substring(0, 1).PadRight(param.vip_no.Length, '*'));
                            }
                            else
                                newline.AppendFormat("{0}:{1}\n", "会员号", param.vip_no);
                        }
                        else
                        {
                            newline.AppendFormat("{0}:{1}\n", "会员号", param.vip_no);
                        }
                    }
                    else
                        newline.AppendFormat("{0}:{1}\n", "会员号", param.vip_no);
                }


                newline.AppendFormat("使用积分:{0}\n", param.score);
                newline.AppendFormat("兑换时间:{0}\n", DateTimeEx.GetNowLongDate);



                // PrintLine extra "." lines are added at the end.
                for (int j = 0; j < SysPara.Instance.setupPrintSet.PrintLine; j++)
                {
                    newline.Append(".\n");
                }

            }
            catch (Exception ex)
            {

                Utility.Log.WriteLog(typeof(FrmSoreExchange), ex);
            }

            // Print runs even after an exception, sending whatever text was built until then.
            return Printer.Print("积分兑换礼品", newline.ToString(), null, ref errMsg);
        }





    }
}
