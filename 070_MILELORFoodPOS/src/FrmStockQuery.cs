/*
 * Shows item stock for one branch/warehouse. Load fills the branch combo from BizBranch. A query
 * takes the search text and the selected branch, runs BizStock.GetSerStockNum on a background
 * thread, and keeps a modal FrmWait open meanwhile. The worker writes the rows back into the grid
 * on the UI thread, then closes the wait dialog, which lets the click handler resume. Enter or F5
 * queries, Escape closes, and the on-screen keyboard opened from the form is closed when the form
 * closes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MILELOR.Food.POS.BLL;
using MILELOR.Food.Model;
using MILELOR.Food.POS.Base;
using MILELOR.Food.ControlEx;
using MILELOR.Utility;
using System.Threading;


namespace MILELOR.Food.POS
{
    public partial class FrmStockQuery : FormBase
    {
        /// <summary>
        /// Shared between threads: btnQuery_Click assigns it on the UI thread, and the worker's
        /// finally block reads it to close the dialog.
        /// </summary>
        private FrmWait frmwait;
        /// <summary>
        /// On-screen keyboard form returned by ShowKeyborad, kept so FrmStockQuery_FormClosing can
        /// pass it to CloseKeyBorad.
        /// </summary>
        private Form keyFrom;
        #region 变量
        BizBranch bizBranch = new BizBranch();
        BizStock bizStock = new BizStock();
        string barcode = string.Empty; 
        /// <summary>
        /// Keeps its last value across queries, so if no item is selected the previous branch
        /// number is reused.
        /// </summary>
        string branchNo = string.Empty;
        bool isQuery = false;
        #endregion

        public FrmStockQuery()
        {
            InitializeComponent();
        }

        private void FrmStockQuery_Load(object sender, EventArgs e)
        {
            this.Show();
            bool isZjlx = false;
            // isZjlx is set for operator "1001", or when sGrant contains "ar" in any letter case
            // as a substring (for example "XARY" matches). It is then passed to GetBranchInfo.
            if (SysParam.operId == "1001")
            {
                isZjlx = true;
            }
            if(SysParam.sGrant.ToLower().IndexOf("AR".ToLower())>=0)
            {
               isZjlx = true;
            }

            List<bi_branchParam> lst = bizBranch.GetBranchInfo(isZjlx).LstResult;
            List<bi_branchParam> lstnew = new List<bi_branchParam>();
            if (lst != null)
            {
                foreach (bi_branchParam model in lst)
                {
                    // Six-character branch numbers get four leading spaces. For example, branch_no
                    // "000101" named "A" displays as "    [000101]A", while "01" displays as
                    // "[01]A". The models are changed in place, so the bound list shows the new
                    // names.
                    if (model.branch_no.Length == 6)
                        model.branch_name = string.Format("    [{0}]{1}", model.branch_no.ToStringEx(), model.branch_name.ToStringEx());
                    else
                        model.branch_name = string.Format("[{0}]{1}", model.branch_no.ToStringEx(), model.branch_name.ToStringEx());

                    lstnew.Add(model);
                }

                this.cmbBranch.ValueMember = "branch_no";
                this.cmbBranch.DisplayMember = "branch_name";
                this.cmbBranch.DataSource = lst;
                this.cmbBranch.DropDownStyle = ComboBoxStyle.DropDownList;
                // Preselects the branch whose branch_no equals the configured stock value.
                this.cmbBranch.SelectedValue = PosConfig.PosInstance.itemSetup.stock;
            }

            this.txtBarcode.Focus();
            this.txtBarcode.SelectAll();
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            try
            {
                if (isQuery) return;

                BizStock bll = new BizStock();  
                barcode = this.txtBarcode.Text.Trim();
                // With no branches loaded, the query returns without any message.
                if (cmbBranch.Items == null) return;
                if (cmbBranch.Items.Count <= 0) return;
                if (cmbBranch.SelectedItem != null)
                {
                    // Items are bi_branchParam objects because the combo is bound to the list
                    // loaded in Load.
                    branchNo = ((bi_branchParam)cmbBranch.SelectedItem).branch_no;

                }
                if (string.IsNullOrWhiteSpace(branchNo))
                {
                    MessageBoxEx.Show("请选择仓库信息");
                    return;

                }

                // A background thread does not keep the process alive if the form exits while a
                // query is running.
                Thread aThread = new Thread(new ParameterizedThreadStart(GetSerStock));
                jxc_stockParam obji = new jxc_stockParam();
                obji.branch_no = branchNo;
                obji.softid = SysParam.softId;
                obji.item_name = barcode;
                aThread.IsBackground = true;

                // ShowDialog blocks until CloseWait runs from the worker; the worker starts only
                // once the dialog is shown, so frmwait is already assigned when its finally block
                // runs.
                frmwait = new FrmWait("");
                frmwait.Shown += (s, ev) => aThread.Start(obji);
                frmwait.ShowDialog();
                // Closing a form shown with ShowDialog does not dispose it, so it is disposed here
                // after the dialog returns.
                frmwait.Dispose();


            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmStockQuery), ex);
            }
        }

        private void GetSerStock(object obj)
        {
            try
            {
                jxc_stockParam objI = (jxc_stockParam)obj;
                BizStock bll = new BizStock();
                // A null result is replaced by an empty list, so the grid is still cleared when
                // nothing is found.
                List<jxc_stockParam> listStock = bizStock.GetSerStockNum(objI).LstResult;
                if(listStock==null)
                {
                    listStock = new List<jxc_stockParam>();
                }


                // Grid access is marshalled to the UI thread. Cells are addressed by the
                // designer's column names, and colFlowId is a 1-based row number (the third row
                // gets 3).
                this.dgvItemStock.Invoke(new ThreadStart(() =>
                {
                    this.dgvItemStock.Rows.Clear();
                    for (int i = 0; i < listStock.Count; i++)
                    {
                        this.dgvItemStock.Rows.Add();
                        this.dgvItemStock["branch_no", i].Value = listStock[i].branch_no;
                        this.dgvItemStock["item_id", i].Value = listStock[i].item_id;
                        this.dgvItemStock["item_name", i].Value = listStock[i].item_name;
                        this.dgvItemStock["item_subno", i].Value = listStock[i].item_subno;
                        this.dgvItemStock["unit_no", i].Value = listStock[i].unit_no;
                        this.dgvItemStock["stock_qty", i].Value = listStock[i].stock_qty;
                        this.dgvItemStock["colFlowId", i].Value = i + 1;
                    }
                }));

            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmStockQuery), ex);
            }
            finally
            {
                // Running this in finally closes the dialog even when the query throws; otherwise
                // ShowDialog in btnQuery_Click would never return.
                CloseWait(frmwait);
            }
        }

        /// <summary>
        /// The parameter shadows the field. When called off the UI thread, Close is marshalled
        /// through this form's Invoke.
        /// </summary>
        public void CloseWait(FrmWait frmwait)
        {
            if (frmwait != null)
            {
                if (frmwait.InvokeRequired)
                {
                    this.Invoke(new ThreadStart(() => { frmwait.Close(); }));
                }
                else
                {
                    frmwait.Close();
                }
            }
        }


        private void btnEsc_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The result panel's visibility follows the checkbox.
        /// </summary>
        private void chkIsStock_CheckedChanged(object sender, EventArgs e)
        {
            if (this.chkIsStock.Checked)
            {
                this.pnlStockQty.Visible = true;
            }
            else
            {
                this.pnlStockQty.Visible = false;

            }
            
        }

        /// <summary>
        /// Enter and Escape in the search box go to the same handlers as the query and cancel
        /// buttons.
        /// </summary>
        private void txtBarcode_KeyDown(object sender, KeyEventArgs e)
        {
            if(e.KeyCode== System.Windows.Forms.Keys.Return)
                btnQuery_Click(sender, e);
            if (e.KeyCode == System.Windows.Forms.Keys.Escape)
                btnEsc_Click(sender, e);
        }

        /// <summary>
        /// F5 queries and Escape closes, matching the button captions.
        /// </summary>
        private void FrmStockQuery_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.F5:
                    btnQuery_Click(sender, e);
                    break;
                case Keys.Escape:
                    btnEsc_Click(sender, e);
                    break;
            }
        }

        private void btnKeyBarcode_Click(object sender, EventArgs e)
        {
                keyFrom = ShowKeyBorard.ShowKeyborad(this, this.txtBarcode, 0, 0);
        }
        private void FrmStockQuery_FormClosing(object sender, FormClosingEventArgs e)
        {
                ShowKeyBorard.CloseKeyBorad(keyFrom);
        }

    }
}
