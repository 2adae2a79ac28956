/*
 * Shows a member's gift tokens in a grid and sends the ticked ones to an update call with card
 * status "3". Query clears the grid and runs LoadVipToken on a background task while a modal wait
 * form blocks the UI. LoadVipToken fetches a branch list and a token list through BizGiftToken,
 * then fills the grid on the UI thread through AddToDataGridView. m_vipNo holds the card number of
 * the last successful token fetch, and btnDeactivated_Click sends its update, then reloads that
 * number.
 */
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;
using System.Threading;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Threading.Tasks;

namespace MILELOR.Cloud.POS.Pub
{
    /// <summary>
    /// 会员礼券查询
    /// </summary>
    public partial class FrmVipGift : FrmBaseNew
    {
        #region 变量
        /// <summary>
        /// Set by the constructor and by LoadVipToken once the token call succeeds;
        /// btnDeactivated_Click copies it back into the textbox.
        /// </summary>
        private string m_vipNo = string.Empty; //会员卡号
        #endregion
        #region 方法
        public FrmVipGift()
        {
            InitializeComponent();
        }
        public FrmVipGift(string vipno)
            : this()
        {
            // Only stored here; FrmVipGift_Load shows it and runs the first query.
            m_vipNo = vipno;
        }
        /// <summary>
        /// 加载会员礼券
        /// </summary>
        private void Query(string vipno)
        {
            try
            {
                // When offline the method returns before clearing, so rows already shown stay in
                // the grid.
                if (!SysPara.Net)
                {
                    MessageBoxEx.Show(this, "离线模式，无法查询礼券");
                    return;
                }

                // Cleared before loading, so a failed or empty fetch leaves an empty grid.
                dgvDetail.Rows.Clear();
                // The task closes this form from CloseWait, which is what lets the ShowDialog call
                // below return.
                FrmWait waitForm = new FrmWait("加载中，请稍等...");
                //取Json数据
                Task.Factory.StartNew(() =>
                {
                    try
                    {
                        LoadVipToken(vipno);
                        CloseWait(waitForm);
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog(typeof(FrmVipGift), ex);

                    }
                    finally
                    {
                        CloseWait(waitForm);
                    }
                });
                // Blocks Query until the background work ends, so a reload started after stopping
                // tokens finishes before the handler returns.
                waitForm?.ShowDialog();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmVipGift), ex);

            }
        }


        /// <summary>
        /// 取Vip礼券信息
        /// </summary>
        /// <param name="vipno">会员卡号</param>
        private void LoadVipToken(string vipno)
        {
            // Stays empty if the branch call fails or returns blank text, and then every row's
            // branch column is empty.
            List<vip_tokenResult> useBranchList = new List<vip_tokenResult>();
            BizGiftToken giftBll = new BizGiftToken();
            var pargBranch = new vip_tokenParam();
            pargBranch.softid = SysPara.softid;
            Result resultBranch = giftBll.GetVipGiftUseBranchList(pargBranch);
            if (resultBranch.bResult && !string.IsNullOrWhiteSpace(resultBranch.oResult.ToStringEx()))
            {
                useBranchList = JsonHelp.ToObject<List<vip_tokenResult>>(resultBranch.oResult.ToStringEx());
            }

            // Same object as pargBranch, not a copy, so softid carries over. The status filter is
            // a quoted, comma-separated list.
            vip_tokenParam parg = pargBranch;
            parg.card_status = "'4','5','6'";
            parg.vip_no = vipno;
            Result result = giftBll.GetGiftTokenList(parg);

            // On failure m_vipNo keeps its previous value, so a later stop action targets the
            // earlier member.
            if (!result.bResult)
                return;

            m_vipNo = vipno;

            List<vip_tokenResult> tokenList = JsonHelp.ToObject<List<vip_tokenResult>>(result.oResult.ToStringEx());//优惠券list

            // A null or empty list leaves the grid empty, as Query already cleared it.
            if (tokenList == null || !tokenList.Any())
                return;

            // Called from the worker task in Query, so rows are added through Invoke on the UI
            // thread; an exception raised there comes back through Invoke and is logged by the
            // task's catch.
            if (this.dgvDetail.InvokeRequired)
            {
                this.Invoke(new ThreadStart(delegate
                {
                    AddToDataGridView(tokenList, useBranchList);
                }));
            }
            else
            {
                AddToDataGridView(tokenList, useBranchList);
            }
        }

        /// <summary>
        /// The branch column joins the branch_jg of every branch entry with the token's cp_type;
        /// two entries of that type with branches "A" and "B" give "A,B".
        /// </summary>
        private void AddToDataGridView(List<vip_tokenResult> tokenList, List<vip_tokenResult> useBranchList)
        {
            foreach (vip_tokenResult token in tokenList)
            {
                int tag = dgvDetail.Rows.Add();
                DataGridViewRow row = dgvDetail.Rows[tag];
                // Stored as a real bool, which dgvDetail_CellContentClick casts directly.
                row.Cells["colChoice"].Value = false;
                row.Cells["vipno"].Value = token.vip_no;
                row.Cells["card_id"].Value = token.card_id;
                row.Cells["cp_name"].Value = token.cp_name;
                row.Cells["cp_barcode"].Value = token.cp_barcode;
                row.Cells["cp_value"].Value = token.cp_value;
                // Dates become yyyy-MM-dd and empty ones stay blank. An unparseable date throws,
                // and rows added before it stay in the grid.
                row.Cells["create_time"].Value = string.IsNullOrEmpty(token.create_time) ? "" : Convert.ToDateTime(token.create_time).ToString("yyyy-MM-dd");
                row.Cells["end_date"].Value = string.IsNullOrEmpty(token.end_date) ? "" : Convert.ToDateTime(token.end_date).ToString("yyyy-MM-dd");
                row.Cells["start_date"].Value = string.IsNullOrEmpty(token.start_date) ? "" : Convert.ToDateTime(token.start_date).ToString("yyyy-MM-dd");
                // The hidden cell keeps the whole token object for the row.
                row.Cells["tokenInfo"].Value = token;
                row.Cells["cp_type"].Value = token.cp_type;
                List<string> useBranchLists = useBranchList.Where(t => t.cp_type == token.cp_type).Select(j => j.branch_jg).ToList();
                row.Cells["branch_jg"].Value = string.Join(",", useBranchLists);
            }
        }

        public void CloseWait(FrmWait waitForm)
        {
            if (waitForm == null)
                return;
            try
            {
                waitForm?.FormClose();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmVipGift), ex);
            }
        }
        #endregion
        #region 事件

        private void FrmVipGift_Load(object sender, EventArgs e)
        {
            // With the parameterless constructor this queries with an empty card number.
            txtVipNo.Text = m_vipNo;
            Query(m_vipNo);
        }
        private void panelLine7_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnPublish_Click(object sender, EventArgs e)
        {
            string sVipNo = txtVipNo.Text.Trim();
            if (!InputChecked(sVipNo))
                return;

            Query(sVipNo);
        }

        private bool InputChecked(string sVipNo)
        {
            if (string.IsNullOrEmpty(sVipNo))
            {
                txtVipNo.Focus();
                MessageBoxEx.Show("请输入会员卡号！");
                return false;
            }

            return true;
        }
        /// <summary>
        /// 热键注册
        /// </summary>
        private void FrmVipGift_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                switch (e.KeyCode)
                {

                    case Keys.Enter:
                        {
                            btnPublish_Click(sender, e);
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmVipGift), ex);
            }
        }
        #endregion

        /// <summary>
        /// Needs rows in the grid, a non-empty m_vipNo and at least one ticked row before the
        /// update call is made.
        /// </summary>
        private void btnDeactivated_Click(object sender, EventArgs e)
        {
            if (dgvDetail.Rows.Count == 0)
            {
                MessageBoxEx.Show("当前没有要停用的礼券！请确认！");
            }
            else
            {
                // Overwrites any number typed since the last load, so the update and the reload
                // apply to the member whose tokens are shown.
                txtVipNo.Text = m_vipNo;
                string sVipNo = txtVipNo.Text.Trim();
                if (!InputChecked(sVipNo))
                    return;
                bool isChecked = false;
                StringBuilder sb = new StringBuilder();
                foreach (DataGridViewRow drv in dgvDetail.Rows)
                {
                    // Compares the text form with "True", so a null or non-bool value counts as
                    // unticked.
                    bool checkStatus = Utils.ToStringEx(drv.Cells["colChoice"].Value).Equals("True");
                    if (!checkStatus)
                        continue;
                    isChecked = true;
                    // Builds a quoted list such as 'A1','B2', with a trailing comma.
                    sb.Append("'");
                    sb.Append(Utils.ToStringEx(drv.Cells["card_id"].Value));
                    sb.Append("',");

                }
                if (!isChecked)
                {
                    MessageBoxEx.Show("请选择你要停用的礼券!");
                }
                else
                {
                    if (sb.Length > 1)
                    {
                        // Removes that trailing comma, giving 'A1','B2'.
                        sb.Remove(sb.Length - 1, 1);

                    }
                    var giftBll = new BizGiftToken();
                    vip_tokenParam parg = new vip_tokenParam();
                    parg.updateType = 0;
                    parg.card_ids = Utils.ToStringEx(sb);
                    parg.card_status = "3";
                    parg.softid = SysPara.softid;
                    // Unchecking select-all runs chkSelAll_CheckedChanged, which clears every
                    // row's box before the call.
                    chkSelAll.Checked = false;
                    Result result = giftBll.UpdateTokenInfo(parg);
                    if (!result.bResult)
                    {
                        MessageBoxEx.Show(this, "礼券停用失败,可能服务保存失败!", "错误代码:" + result.errMsg);
                    }
                    else
                    {
                        MessageBoxEx.Show(this, "礼券停用成功");
                        // The reload happens only after success; on failure the ticks are already
                        // cleared but the rows stay.
                        Query(sVipNo);
                    }
                }
            }
        }

        /// <summary>
        /// Because the grid and the column are read-only, clicks do not toggle the box, so this
        /// handler flips it. It uses the selected row, which with FullRowSelect and MultiSelect off
        /// is the clicked one.
        /// </summary>
        private void dgvDetail_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

            if (dgvDetail.Rows.Count <= 0)
                return;
            if (e.ColumnIndex != dgvDetail.Columns["colChoice"].Index)
                return;
            bool oldSelect = (bool)dgvDetail.SelectedRows[0].Cells["colChoice"].Value;
            dgvDetail.SelectedRows[0].Cells["colChoice"].Value = !oldSelect;
        }
        /// <summary>
        /// 全选事件
        /// </summary>
        private void chkSelAll_CheckedChanged(object sender, EventArgs e)
        {
            // Applies the checkbox state to every row, so unchecking also clears rows ticked one
            // by one.
            bool isSelAll = chkSelAll.Checked;


            if (dgvDetail.Rows.Count > 0)
            {
                for (int i = 0; i < dgvDetail.Rows.Count; i++)
                {
                    this.dgvDetail["colChoice", i].Value = isSelAll;
                }
            }
        }
    }
}
