/*
 * Drives the member-debt settlement form's lookups: finding a member, loading that member's unpaid
 * consumption records for settlement, and browsing existing settlement sheets with their details.
 * A member number comes either from the text box or from the FrmVipQuery dialog's callback.
 * frm_EventResultVipInfo then decides whether to reset the settlement state, and
 * btnDebtQuery_Click loads records either for a new settlement or for the sheet held in
 * m_vip_settle_master. Loaded lists are kept in form fields (m_LstDebt, m_Lstvipsettlemaster,
 * m_LstSettleDetail), and the debt and detail binders sort and slice them in memory by page index
 * and page size. The four list query helpers show a message box on failure and return null, which
 * the binders treat like an empty list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using MILELOR.Food.ControlEx;
using MILELOR.Food.Model;
using MILELOR.Food.Model.VipDebt;
using MILELOR.Food.POS.Base;
using MILELOR.Food.POS.BLL;
using MILELOR.Food.POS.BLL.BizVip_Dept;
using MILELOR.Utility;

namespace MILELOR.Food.POS
{
    /// <summary>
    /// 会员欠款查询及结算
    /// </summary>
    public partial class FrmVipDebtSettle : FormBase
    {
        #region 会员欠款消费记录查询
        /// <summary>
        /// 会员查询
        /// </summary>
        private void btnVipQuery_Click(object sender, System.EventArgs e)
        {
            // An empty box opens the member search dialog modally and subscribes
            // frm_EventResultVipInfo to receive the chosen number; a typed number goes straight to
            // that same handler.
            string strVipNo = this.txtVipNo.Text.Trim();
            if (string.IsNullOrEmpty(strVipNo))
            {
                FrmVipQuery frm = new FrmVipQuery(true);
                frm.EventResultVipInfo += frm_EventResultVipInfo;
                frm.ShowDialog();
            }
            else
            {
                frm_EventResultVipInfo(strVipNo);
            }
            // The debt query runs after either path; if the text box is still blank it stops at
            // its own "select a member" prompt.
            btnDebtQuery_Click(null, null);
        }

        /// <summary>
        /// 获取会员查询的返回的会员编码
        /// </summary>
        /// <param name="vip_no">会员编码</param>
        private void frm_EventResultVipInfo(string vip_no)
        {
            // The text box value is captured before it can be overwritten, so the comparison below
            // can tell a new member from a re-query of the same one.
            string strVipNoOld = this.txtVipNo.Text; //会员查询的返回的会员编码
            // GetVip_InfoParam shows its own message and returns null when no member matches or
            // the lookup throws.
            SettleVipinfoParam = GetVip_InfoParam(vip_no); //根据会员编码查询会员信息
            // Settlement state is reset when the returned number differs from the text box or from
            // the member of the loaded settlement sheet.
            // Re-querying the same member keeps the loaded settlement sheet and its edit or
            // approve context.
            if (strVipNoOld != vip_no || (m_vip_settle_master != null && m_vip_settle_master.vip_no != vip_no)) //当会员查询的返回的会员编码和文本框中的会员编码不相同的时候
            {
                this.txtVipNo.Text = vip_no; //设置会员编码
                // A failed lookup still stores the number and shows "空" as the name, so the debt
                // query that follows runs against that number.
                this.lbxVipName.Text = SettleVipinfoParam == null ? "空" : SettleVipinfoParam.vip_name; //设置会员名称
                m_vip_settle_master = null; //当会员编码发生变化的时候会员结算单主档清空
                m_LstDebt = null; //会员欠消费记录实体类
                this.dgvVipDebtDetail.DataSource = null; //会员欠消费记录清空
                txtMemo.Text = string.Empty; //结算备注
                txtSettleSheetNo.Text = string.Empty; //会员结算单号
                lbxOper_name.Text = string.Empty; //结算人
                txtfreePaySum.Text = "0.00"; //优惠金额
                txtActualPaySum.Text = "0.00"; //实际支付金额
                // The reconciliation end date returns to now; the start date keeps its current
                // value.
                DateTimeDebtEnd.Value = DateTime.Now; //对账结束时间
                Operchar = 'A'; //设置当前会员欠款为结算状态
            }
            else //当会员查询的返回的会员编码和文本框中的会员编码相同的时候
            {
                // Same member re-queried: only the displayed name is refreshed, and a failed
                // lookup returns focus to the number box.
                if (SettleVipinfoParam == null) //查询无结果
                {
                    MessageBoxEx.Show(this, "查询不到会员！");
                    this.txtVipNo.Focus();
                    this.lbxVipName.Text = "空";
                }
                else //查询有结果
                {
                    this.txtVipNo.Text = vip_no;
                    this.lbxVipName.Text = SettleVipinfoParam.vip_name;
                }
            }
        }

        /// <summary>
        /// 查询会员消费情况
        /// </summary>
        private void btnDebtQuery_Click(object sender, EventArgs e)
        {
            string strVipNo = this.txtVipNo.Text.Trim();
            // A blank or whitespace-only number stops the query with a prompt before any service
            // call.
            if (string.IsNullOrWhiteSpace(this.txtVipNo.Text.Trim()))
            {
                MessageBoxEx.Show(this, "请选择会员！");
                this.txtVipNo.Focus();
                return;
            }
            // The date pickers give the reconciliation window; in edit mode only the end date is
            // passed on.
            DateTime dtime_start = DateTimeDebtStart.Value;
            DateTime dtime_end = DateTimeDebtEnd.Value;
            if (m_vip_settle_master == null) //结算新会员
            {
                // A member with an unapproved settlement cannot start another.
                // GetUnCheckedSettle_master returns null when none exists and rethrows service
                // errors, which then propagate out of this handler.
                rp_vip_settle_masterParam _vip_settle_master = GetUnCheckedSettle_master(strVipNo);
                if (_vip_settle_master != null)
                {
                    MessageBoxEx.Show(this, "该会员存在未审核结算记录！");
                    return;
                }

                m_LstDebt = GetListVipDebt(strVipNo, dtime_start, dtime_end); //查询一个会员在查询时间段的消费记录
            }
            else //在会员结算列表修改结算单进入到结算界面   这种情况分为修改结算单和审核结算单两种情况
            { //这时候的结算单已经存在 结算明细也有了  这里只需要通过结算单查询一周期内的信息与结算单信息的并集  加上这次的信息即为这次需要结算的总额 
                //结算单  m_vip_settle_master
                //查询结束时间截至到上次记录
                rp_vipdebtParam Param = new rp_vipdebtParam();
                Param.settlesheet_no = m_vip_settle_master.sheet_no;
                Param.vip_no = m_vip_settle_master.vip_no;
                Param.Query_dateEnd = dtime_end;
                m_LstDebt = GetEditListVipDebt(Param);
            }
            // pay_amt sums into the actual-pay box and settlefree_amt into the discount box, so an
            // empty list gives zero sums; a null list from a failed query resets both to "0.00".
            if (m_LstDebt != null)
            {
                txtActualPaySum.Text = Convert.ToString(m_LstDebt.Sum(x => x.pay_amt));
                txtfreePaySum.Text = Convert.ToString(m_LstDebt.Sum(x => x.settlefree_amt));
            }
            else
            {
                txtActualPaySum.Text = "0.00";
                txtfreePaySum.Text = "0.00";
            }

            //查询病绑定数据视图
            PageIndex = 1;
            // Paging restarts at the first page on every query, because PageIndex is reset just
            // before binding.
            BindVipDebtData(PageIndex);
        }



        /// <summary>
        /// 输入会员编码后按下回车键查询
        /// </summary>
        private void txtVipNo_KeyDown(object sender, KeyEventArgs e)
        {
            // Same flow as btnVipQuery_Click, but any exception, including one rethrown by
            // GetUnCheckedSettle_master, is logged here instead of leaving the handler.
            try
            {
                // Keys.Return is the same value as Keys.Enter.
                if (e.KeyCode == Keys.Return)
                {
                    string strVipNo = this.txtVipNo.Text.Trim();
                    if (string.IsNullOrEmpty(strVipNo))
                    {
                        FrmVipQuery frm = new FrmVipQuery(true);
                        frm.EventResultVipInfo += frm_EventResultVipInfo;
                        frm.ShowDialog();
                    }
                    else
                    {
                        frm_EventResultVipInfo(strVipNo);
                    }
                    btnDebtQuery_Click(null, null);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmVipDebtSettle), ex);
            }
        }


        /// <summary>
        /// 查询会员消费记录 
        /// </summary>
        /// <param name="strVipNo">会员卡号</param>
        /// <param name="dateStart">查询开始日期段</param>
        /// <param name="dateEnd">查询结束日期段</param>
        /// <returns>会员消费记录实体类集合</returns>
        private List<rp_vipdebtParam> GetListVipDebt(string strVipNo, DateTime dateStart, DateTime dateEnd)
        {
            rp_vipdebtParam param = new rp_vipdebtParam();
            // The "Query" type, member number, soft id and date window form the whole filter sent
            // to the debt service.
            param.querType = "Query";
            param.vip_no = strVipNo;
            param.softid = SysParam.softId;
            param.Query_dateStart = dateStart;
            param.Query_dateEnd = dateEnd;
            PageQueryResult<rp_vipdebtParam> _rp_vipdebtParam = bizVipDebt.GetListVipDebt(param);
            // A result counts as success only when bResult is true and a list is present; an empty
            // list is returned as it is, and the binder treats it like no records.
            if (_rp_vipdebtParam.LstResult != null && _rp_vipdebtParam.bResult)
            {
                return _rp_vipdebtParam.LstResult;
            }
            else
            {
                // On failure the service's errMsg is shown and null is returned, which the caller
                // turns into zero amounts and an empty grid.
                MessageBoxEx.Show(this, "查询会员消费记录失败！\n\t " + _rp_vipdebtParam.errMsg);
                return null;
            }
        }

        /// <summary>
        /// 获取修改会员结算记录
        /// </summary>
        /// <param name="Param"></param>
        /// <returns></returns>
        private List<rp_vipdebtParam> GetEditListVipDebt(rp_vipdebtParam Param)
        {
            // softid is written into the caller's Param object itself before the service call.
            Param.softid = SysParam.softId;
            PageQueryResult<rp_vipdebtParam> _rp_vipdebtParam = bizVipDebt.GetEditListVipDebt(Param);
            if (_rp_vipdebtParam.LstResult != null && _rp_vipdebtParam.bResult)
            {
                return _rp_vipdebtParam.LstResult;
            }
            else
            {
                MessageBoxEx.Show(this, "查询会员消费记录失败！\n\t " + _rp_vipdebtParam.errMsg);
                return null;
            }
        }

        /// <summary>
        /// 绑定会员消费记录
        /// </summary>
        /// <param name="PageIndex">欠款当前页码</param>
        private void BindVipDebtData(int PageIndex)
        {
            // Null and empty lists are handled alike: the grid is cleared and the receivable shows
            // "0.00".
            if (this.m_LstDebt != null && this.m_LstDebt.Count > 0)
            {
                // Page count is the record count divided by PageSize, rounded up: 23 records with
                // PageSize 10 give 3 pages. PageSize is expected to be positive.
                this.PageCount = Convert.ToInt32(Math.Ceiling(this.m_LstDebt.Count / Convert.ToDouble(this.PageSize)));
                PageNumberShow();
                // The full list is re-sorted by oper_date on every bind, then page n skips (n − 1)
                // × PageSize rows; page 3 of 23 rows with size 10 shows rows 21 to 23.
                List<rp_vipdebtParam> LstDebtDetail =
                    m_LstDebt.OrderBy(x => x.oper_date).Skip((PageIndex - 1) * this.PageSize).Take(this.PageSize).ToList();

                // Clearing DataSource first drops the previous binding before the new page list is
                // attached.
                dgvVipDebtDetail.DataSource = null;
                dgvVipDebtDetail.DataSource = LstDebtDetail;
                lbxNeedPaySum.Text = Convert.ToString(m_LstDebt.Sum(x => x.needpay_amt) ); //应收金额

                // The receivable covers all loaded records, not just the shown page. It uses
                // settleneedpay_amt only when the loaded sheet's approve_flag is "1", and
                // needpay_amt otherwise, including when no sheet is loaded.
                if (m_vip_settle_master != null && m_vip_settle_master.approve_flag == "1")
                    lbxNeedPaySum.Text = Convert.ToString(m_LstDebt.Sum(x => x.settleneedpay_amt));
                else if (m_vip_settle_master != null && m_vip_settle_master.approve_flag == "0")
                    lbxNeedPaySum.Text = Convert.ToString(m_LstDebt.Sum(x => x.needpay_amt));
                else lbxNeedPaySum.Text = Convert.ToString(m_LstDebt.Sum(x => x.needpay_amt));
            }
            else
            {
                dgvVipDebtDetail.DataSource = null;
                lbxNeedPaySum.Text = "0.00";
            }
        }
        #endregion


        /// <summary>
        ///显示页码
        /// </summary>
        private void PageNumberShow()
        {
            // Invoke runs each update on the thread that owns the label and blocks until it
            // finishes.
            labelEx3.Invoke(new ThreadStart(delegate
            {
                // A zero page count shows "0/0" rather than the current index; otherwise the text
                // is PageIndex/PageCount, for example "2/3".
                if (PageCount == 0)
                {
                    this.labelEx3.Text = 0.ToString() + "/" + this.PageCount.ToString();
                }
                else
                {
                    this.labelEx3.Text = this.PageIndex.ToString() + "/" + this.PageCount.ToString();
                }

            }));
            //详细结算记录分页显示
            lbxDetailPageCont.Invoke(new ThreadStart(delegate
            {
                // The detail label follows the same rule with DetailPageIndex and DetailPageCount;
                // both labels are refreshed whichever list was rebound.
                if (DetailPageCount == 0)
                {
                    this.lbxDetailPageCont.Text = 0.ToString() + "/" + this.DetailPageCount.ToString();
                }
                else
                {
                    this.lbxDetailPageCont.Text = this.DetailPageIndex.ToString() + "/" + this.DetailPageCount.ToString();
                }

            }));
        }


        /// <summary>
        /// 会员欠消费记录上一页
        /// </summary>
        private void butPreviousPage_Click(object sender, System.EventArgs e)
        {
            //分页处理
            this.PageIndex--;
            // The index is decremented first and then clamped, so on page 1 it ends at 1 again,
            // the message shows and the grid is not rebound.
            if (this.PageIndex < 1)
            {
                this.PageIndex = 1;
                MessageBoxEx.Show( "当前已经是最小页！");
                return;
            }
            BindVipDebtData(this.PageIndex);
        }

        /// <summary>
        ///  会员欠消费记录下一页
        /// </summary>

        private void ButNextPage_Click(object sender, EventArgs e)
        {
            //分页处理
            this.PageIndex++;
            // With PageCount 3 on page 3, the index becomes 4, is clamped back to 3, and the grid
            // keeps its current page.
            if (this.PageIndex > this.PageCount)
            {
                this.PageIndex = this.PageCount;
                MessageBoxEx.Show("当前已经是最大页！");
                return;
            }
            BindVipDebtData(this.PageIndex);
        }
        #region 会员结算查询
        /// <summary>
        /// 会员结算查询
        /// </summary>
        private void btnQuerySettle_Click(object sender, EventArgs e)
        {
            string sheet_no = this.txtQuerySheetNo.Text.Trim(); ;//结算单号
            DateTime StartTime = DateTimeStart.Value; //开始时间
            DateTime EndTime = DateTimeEnd.Value;//结束时间
            // Convert.ToString turns a null SelectedValue into an empty string, and that empty
            // string is then sent as the approve filter.
            string Status = Convert.ToString(cmbStatus.SelectedValue); //状态

            rp_vip_settle_masterParam param = new rp_vip_settle_masterParam();
            param.sheet_no = sheet_no;
            param.Query_dateStart = StartTime;
            param.Query_dateEnd = EndTime;
            // The status value "99" is sent as a null approve_flag; any other value is passed
            // through unchanged.
            if (Status == "99")
            {
                param.approve_flag = null;
            }
            else param.approve_flag = Status;
            // Only a non-empty result replaces m_Lstvipsettlemaster; a null or empty result clears
            // the list and both grids.
            List<rp_vip_settle_masterParam> LstSettleMaster = GetListVipSettleMaster(param);
            if (LstSettleMaster != null && LstSettleMaster.Count > 0)
                m_Lstvipsettlemaster = LstSettleMaster;
            else
            {
                m_Lstvipsettlemaster = null;
                dgvSettleMaster.DataSource = null;
                dgvSettleDetail.DataSource = null;
            }
            // MasterPageIndex is forwarded as it stands; the binder shows the whole list ordered
            // by oper_date.
            BindVipSettleMasterData(MasterPageIndex);
            // The selection handler is called directly because the binder detaches it while the
            // data source changes, so the detail grid is loaded once for whatever row ends up
            // selected.
            dgvSettleMaster_SelectionChanged(null, null);
        }

        /// <summary>
        /// 绑定会员结算数据
        /// </summary>
        /// <param name="MasterPageIndex">会员结算单当前页码</param>
        private void BindVipSettleMasterData(int MasterPageIndex)
        {
            if (this.m_Lstvipsettlemaster != null && this.m_Lstvipsettlemaster.Count > 0)
            {
                // MasterPageCount uses the same rounding-up rule as the debt list, with
                // MasterPageSize.
                this.MasterPageCount = Convert.ToInt32(Math.Ceiling(this.m_Lstvipsettlemaster.Count / Convert.ToDouble(this.MasterPageSize)));
                PageNumberShow();

                List<rp_vip_settle_masterParam> LstSettle = m_Lstvipsettlemaster.OrderBy(x => x.oper_date).ToList();
                // Detaching SelectionChanged during the DataSource assignment keeps the grid's
                // intermediate selection changes from each starting a detail query; re-attaching
                // restores normal row clicks.
                this.dgvSettleMaster.SelectionChanged -= new System.EventHandler(this.dgvSettleMaster_SelectionChanged);
                this.dgvSettleMaster.DataSource = LstSettle;
                this.dgvSettleMaster.SelectionChanged += new EventHandler(this.dgvSettleMaster_SelectionChanged);


            }
            else
                this.dgvSettleMaster.DataSource = null;

        }
        #endregion

        #region  根据查询条件会员结算信息
        /// <summary>
        /// 根据查询条件会员结算信息
        /// </summary>
        /// <param name="param">查询条件</param>
        /// <returns>会员结算单主档实体类集合</returns>
        private List<rp_vip_settle_masterParam> GetListVipSettleMaster(rp_vip_settle_masterParam param)
        {
            // querType "Query" is set on the caller's param object before it is sent.
            param.querType = "Query";
            PageQueryResult<rp_vip_settle_masterParam> Result = bizVipSettle.GetListvip_settle_masterParam(param);
            if (Result.LstResult != null && Result.bResult)
            {
                return Result.LstResult;
            }
            else
            {
                MessageBoxEx.Show(this, "查询会员结算记录失败！\n\t " + Result.errMsg);
                return null;
            }
        }

        /// <summary>
        /// 根据结算单查询会员结算详情
        /// </summary>
        /// <param name="param">结算单</param>
        /// <returns>会员结算详情实体类集合</returns>
        private List<rp_vip_settle_detailParam> GetListSettleDetailDate(rp_vip_settle_masterParam param)
        {

            // Success needs both bResult and a list; otherwise errMsg is shown and null is
            // returned.
            PageQueryResult<rp_vip_settle_detailParam> Result = bizVipSettle.GetListvip_settle_Detail(param);
            if (Result.LstResult != null && Result.bResult)
            {
                return Result.LstResult;
            }
            else
            {
                MessageBoxEx.Show(this, "查询会员结算记录失败！\n\t " + Result.errMsg);
                return null;
            }

        }
        #endregion


        /// <summary>
        /// 会员结算详情分页 绑定详细信息SelectionChanged 绑定详细记录
        /// </summary>
        private void dgvSettleMaster_SelectionChanged(object sender, EventArgs e)
        {
            // With no selected row both grids are cleared, which is also what an empty search
            // leads to.
            if (dgvSettleMaster.SelectedRows.Count <= 0)
            {
                dgvSettleMaster.DataSource = null;
                dgvSettleDetail.DataSource = null;
                return;
            }
            // Cells are read by column name, so the master grid must define columns named
            // "approve_flag" and "sheet_noSettle".
            string approve_flag = Convert.ToString(dgvSettleMaster.SelectedRows[0].Cells["approve_flag"].Value);
            string SheetNoSettle = Convert.ToString(dgvSettleMaster.SelectedRows[0].Cells["sheet_noSettle"].Value);
            // A blank sheet number leaves the detail grid as it was.
            if (!string.IsNullOrWhiteSpace(SheetNoSettle))
            {
                // Only sheet_no is set, so the detail query is keyed by the selected sheet alone.
                rp_vip_settle_masterParam param = new rp_vip_settle_masterParam();
                param.sheet_no = SheetNoSettle;
                List<rp_vip_settle_detailParam> LstSettleDetail = GetListSettleDetailDate(param);
                // Both branches rebind at page 1; a null or empty result clears the detail grid
                // through the binder.
                if (LstSettleDetail != null && LstSettleDetail.Count > 0)
                {
                    m_LstSettleDetail = LstSettleDetail;
                    BindVipSettleDetailData(1);
                }
                else
                {
                    m_LstSettleDetail = null;
                    BindVipSettleDetailData(1);
                }
            }
        }
        /// <summary>
        /// 绑定结算详情分页之后的详细信息
        /// </summary>
        /// <param name="detailPageIndex">结算详情当前页码</param>
        private void BindVipSettleDetailData(int detailPageIndex)
        {
            if (this.m_LstSettleDetail != null && this.m_LstSettleDetail.Count > 0)
            {
                // Same rounding-up page count as the debt list, using DetailPageSize: 11 detail
                // rows with size 5 give 3 pages.
                this.DetailPageCount = Convert.ToInt32(Math.Ceiling(this.m_LstSettleDetail.Count / Convert.ToDouble(this.DetailPageSize)));
                PageNumberShow();
                // Rows are ordered by debt_date, then page n skips (n − 1) × DetailPageSize rows.
                List<rp_vip_settle_detailParam> LstDetail = this.m_LstSettleDetail.OrderBy(x => x.debt_date)
                        .Skip((detailPageIndex - 1) * this.DetailPageSize).Take(this.DetailPageSize).ToList();
                dgvSettleDetail.DataSource = LstDetail;
            }
            else
                dgvSettleDetail.DataSource = null;
        }
        #region 会员查询与校验
        /// <summary>
        /// 查询会员信息
        /// </summary>
        /// <param name="vip_no">会员卡号</param>
        /// <returns></returns>
        private vip_infoParam GetVip_InfoParam(string vip_no)
        {
            // The lookup sends querType "query" with the member number as querValue and takes the
            // first returned row, so when several rows match, only the first is used.
            vip_infoParam viR = new vip_infoParam();
            try
            {
                BizVipInfo bzVip = new BizVipInfo();
                viR.querType = "query";
                viR.querValue = vip_no;
                viR.softid = SysParam.softId;
                List<vip_infoParam> vilR = bzVip.Select(viR).LstResult;
                // A null or empty result shows a message and returns null.
                if (vilR == null || vilR.Count <= 0)
                {
                    MILELOR.Food.ControlEx.MessageBoxEx.Show(this, "查询无数据");
                    return null;
                }
                else
                    return vilR[0];
            }
            catch (Exception ex)
            {
                // Exceptions are logged, shown to the user and reported as null.
                Log.WriteDebug(typeof(FrmVipDebtSettle), ex);
                MessageBoxEx.Show(this, "查询会员信息失败！\n\t " + ex.Message);
                return null;
            }

        }
        #endregion

        #region 查询未审核的结算记录

        /// <summary>
        /// 查询会员结算记录未审核的结算信息
        /// </summary>
        /// <param name="vip_no">会员卡号</param>
        /// <param name="SettleSheetno">会员结算单号</param>
        /// <returns></returns>
        private rp_vip_settle_masterParam GetUnCheckedSettle_master(string vip_no, string SettleSheetno = null)
        {
            rp_vip_settle_masterParam rp_vip_settle_masterParam = new rp_vip_settle_masterParam();
            try
            {
                // This BizVipSettle is a new local instance, separate from the form's bizVipSettle
                // member used by GetListVipSettleMaster.
                BizVipSettle bizVipSettle = new BizVipSettle();
                // The filter is "QueryUnCheckSettle" for this member, soft id and the VipDebt
                // business type; the first returned row is used when several exist.
                rp_vip_settle_masterParam.querType = "QueryUnCheckSettle";
                rp_vip_settle_masterParam.vip_no = vip_no;
                rp_vip_settle_masterParam.softid = SysParam.softId;
                rp_vip_settle_masterParam.bizType = BizType.VipDebt;

                List<rp_vip_settle_masterParam> rp_vip_settle_masterl = bizVipSettle.Getvip_settle_masterParam(rp_vip_settle_masterParam).LstResult;
                if (rp_vip_settle_masterl == null || rp_vip_settle_masterl.Count <= 0)
                {
                    // An empty result means no pending settlement, so the caller lets the new
                    // settlement proceed.
                    return null;
                }
                else
                    return rp_vip_settle_masterl[0];
            }
            catch (Exception ex)
            {
                Log.WriteDebug(typeof(FrmVipDebtSettle), ex);
                MessageBoxEx.Show(this, "查询未审核结算记录失败！\n\t " + ex.Message);
                // Unlike the other helpers, a service exception is logged, shown and then
                // rethrown, so the caller's new settlement does not proceed.
                throw;
            }


        }
        #endregion

        #region 会员欠款结算界面与结算单查询界面的切换以及是否显示和引用表示
        /// <summary>
        ///会员欠款结算界面与结算单查询界面的是否显示和引用表示
        /// </summary>
        private void TabMain_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Exactly one of the two panels is visible at a time, docked left; any tab other than
            // TabAddSettle shows the check panel.
            if (TabMain.SelectedTab == TabAddSettle)
            {
                pnlAddSettle.Visible = true;
                pnlAddSettle.Dock = DockStyle.Left;
                pnlCheckSettle.Visible = false;
            }
            else
            {
                pnlCheckSettle.Visible = true;
                pnlCheckSettle.Dock = DockStyle.Left;
                pnlAddSettle.Visible = false;

            }
        }
        #endregion

        /// <summary>
        /// 文本框的虚拟键盘  输入会员编码
        /// </summary>
        private void buttonForImage1_Click(object sender, EventArgs e)
        {
            // The button toggles the numeric keyboard: if a form named FrmNumKeyBoard is open it
            // is closed, otherwise the keyboard opens for the member number box.
            if (Application.OpenForms["FrmNumKeyBoard"] != null)
            {
                Application.OpenForms["FrmNumKeyBoard"].Close();
            }
            else
                ShowKeyBorard.ShowNum(this, txtVipNo);

        }
        /// <summary>
        /// 文本框的虚拟键盘  输入结算备注
        /// </summary>
        private void buttonForImage2_Click(object sender, EventArgs e)
        {
            // The UI thread is blocked for 300 ms before the keyboard check.
            System.Threading.Thread.Sleep(300);
            // If the full keyboard is already open, this click only closes it; otherwise it opens
            // for the memo box.
            if (FrmKeyBorad())
            {
                return;
            }
            ShowKeyBorard.ShowKeyborad(this, this.txtMemo, 0, 8);
        }
        /// <summary>
        /// 文本框的虚拟键盘  输入实际优惠金额
        /// </summary>
        private void buttonForImage3_Click(object sender, EventArgs e)
        {
            // Same toggle as the member number button, for the discount amount box.
            if (Application.OpenForms["FrmNumKeyBoard"] != null)
            {
                Application.OpenForms["FrmNumKeyBoard"].Close();
            }
            else
                ShowKeyBorard.ShowNum(this, txtfreePaySum);
        }
        /// <summary>
        /// 文本框的虚拟键盘  输入实际支年金额
        /// </summary>
        private void buttonForImage4_Click(object sender, EventArgs e)
        {
            // Same toggle, for the actual payment box.
            if (Application.OpenForms["FrmNumKeyBoard"] != null)
            {
                Application.OpenForms["FrmNumKeyBoard"].Close();
            }
            else
                ShowKeyBorard.ShowNum(this, txtActualPaySum);
        }

        #region 文本框的数值计算
        /// <summary>
        /// 应付金额  获取焦点
        /// </summary>
        private void txtNeedPaySum_Enter(object sender, EventArgs e)
        {
            // The sender is cast to TextBoxEx, so this handler suits only TextBoxEx controls; only
            // the exact text "0.00" is cleared, giving the user an empty box to type into.
            TextBoxEx txt = (TextBoxEx)sender;
            if (txt.Text == "0.00")
            {
                txt.Text = string.Empty;
            }
        }
        /// <summary>
        /// 应付金额  失去焦点
        /// </summary>
        private void txtNeedPaySum_Leave(object sender, EventArgs e)
        {
            TextBoxEx txt = (TextBoxEx)sender;
            // A blank or whitespace-only box is restored to "0.00" when focus leaves it, so the
            // later amount reads see a number.
            if (string.IsNullOrEmpty(txt.Text.Trim()))
            {
                txt.Text = "0.00";
            }
        }
        /// <summary>
        /// 优惠金额  获取焦点
        /// </summary>
        private void txtActualPaySum_Enter(object sender, EventArgs e)
        {
            // Same placeholder clearing as the receivable box: only the exact text "0.00" is
            // removed.
            TextBoxEx txt = (TextBoxEx)sender;
            if (txt.Text == "0.00")
            {
                txt.Text = string.Empty;
            }
        }
        /// <summary>
        /// 优惠金额  失去焦点
        /// </summary>
        private void txtActualPaySum_Leave(object sender, EventArgs e)
        {
            TextBoxEx txt = (TextBoxEx)sender;
            // Same restore rule: blank text becomes "0.00" on leaving.
            if (string.IsNullOrEmpty(txt.Text.Trim()))
            {
                txt.Text = "0.00";
            }
        }
        #endregion
        #region 检查键盘是否打开
        /// <summary>
        /// 检查键盘是否打开
        /// </summary>
        /// <returns></returns>
        public bool FrmKeyBorad()
        {
            // Application.OpenForms is searched by form name. The method returns true when it
            // found and closed the keyboard in this call, and false when none was open.
            if (Application.OpenForms["FrmKeyBorad"] != null)//判断窗体是否打开
            {
                Application.OpenForms["FrmKeyBorad"].Close();//打开 则关闭 并返回True
                return true;
            }
            return false;
        }
        #endregion
    }
}
