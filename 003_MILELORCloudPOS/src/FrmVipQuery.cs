/*
 * A modal point-of-sale dialog for searching members by card or phone number, or by name, and
 * choosing one for a sale. A search runs on a background thread while a second thread watches the
 * shared query flag and enforces a 15-second timeout, and the UI thread shows a modal wait form
 * until one of them closes it. Results are stored in listobj and shown in the grid, and entering a
 * row fills the detail labels from the matching record. The sale button checks the shift, the
 * optional password, expiry and status, then raises GetVipNo with the chosen record and closes the
 * form.
 */
using System;
using System.Threading;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;
using System.Linq;
using System.Collections.Generic;
using MILELOR.Cloud.POS.Pub;
using System.Windows.Forms;

namespace MILELOR.Cloud.POS
{
    public class FrmVipQuery : FrmBaseNew
    {
        /// <summary>
        /// Wait form created for each search; the query thread, the watcher thread and CloseWait
        /// all close it through Invoke.
        /// </summary>
        private FrmWait frmwait;

        /// <summary>
        /// Records from the last search; the grid, SelecVipItem and btnSale_Click all look members
        /// up by vip_no in this list, taking the first match.
        /// </summary>
        List<vip_infoResult> listobj = null;

        /// <summary>
        /// Keyboard form opened by bntex1_Click, kept so the keyboard can be closed again there and
        /// when a search starts.
        /// </summary>
        private Form keyFrom;
        /// <summary>
        /// Completion flag shared by the query and watcher threads: btnQuery_Click and QueryVip
        /// reset it to false, and it is set true when QueryVip ends or the timeout fires.
        /// </summary>
        private bool query = false;
        /// <summary>
        /// Raised by DoSetVipNo with the record accepted by btnSale_Click, just before the form
        /// closes.
        /// </summary>
        public event Action<vip_infoResult> GetVipNo;
        /// <summary>
        /// 会员
        /// </summary> 
        private vip_infoResult objvipinfo = null;
        public FrmVipQuery()
        {
            InitializeComponent();
        }
       

        /// <summary>
        /// Esc removes handwriting input and closes the form; Left moves focus to the grid; F10
        /// runs a search; F2 runs the sale checks.
        /// </summary>
        private void FrmVipQuery_KeyDown(object sender, KeyEventArgs e)
        {
          
            if (e.KeyCode == Keys.Escape)
            {
                ShowKeyBorard.KillHandInput();
                this.Close();
            }
            else if (e.KeyCode == Keys.Left)
            {
                dgvViplist.Focus();
            }
            else if (e.KeyCode == Keys.F10)
            {
                btnQuery_Click(sender, e);
            }
            else if (e.KeyCode == Keys.F2)
            {
                btnSale_Click(sender, e);
            }
        }
        private void listBox1_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
        private void FrmVipQuery_Load(object sender, EventArgs e)
        {
            ClerVipInfo();
        }
        #region//  会员信息查询
        /// <summary>
        /// Runs on the thread started in btnQuery_Click, so every UI access goes through Invoke or
        /// ShowMsg.
        /// </summary>
        private void QueryVip()
        {
            try
            {
                query = false;
                MILELOR.Cloud.POS.BLL.BizVipInfo bizvip = new MILELOR.Cloud.POS.BLL.BizVipInfo();
                SechParam sche = new SechParam();
                // The number box takes priority; the name box is used only when the number box is
                // blank, even if the name is blank too.
                if (!string.IsNullOrWhiteSpace(txtQuery.Text.Trim()))
                {
                    sche.querType = "vip";
                    sche.querValue = txtQuery.Text.Trim();
                }
                else
                {
                    sche.querType = "name";
                    sche.querValue = txtname.Text.Trim();
                }
                Result reslt = bizvip.Select(sche);
                // The list is parsed before bResult is checked; the branches below decide what to
                // show.
                listobj = MILELOR.Utility.JsonHelp.ToObject<List<vip_infoResult>>(MILELOR.Utility.UtilityHandler.ToStringEx(reslt.oResult));
                // The button is re-enabled and old details are cleared before any rows are added,
                // whatever the outcome.
                this.Invoke(new ThreadStart(() =>
                {
                    btnQuery.Enabled = true;
                    ClerVipInfo();
                }));
                if (reslt.bResult && listobj != null && listobj.Count > 0)
                {
                    dgvViplist.Invoke(new ThreadStart(() =>
                    {
                        dgvViplist.Rows.Clear();
                        foreach (vip_infoResult obj in listobj)
                        {

                            dgvViplist.Rows.Add();
                            dgvViplist["colVipNo", dgvViplist.Rows.Count - 1].Value = obj.vip_no;
                            dgvViplist["colVipType", dgvViplist.Rows.Count - 1].Value = BizVipInfo.GetVipTypeName(obj.viptype_no);
                            dgvViplist["colVipName", dgvViplist.Rows.Count - 1].Value = obj.vip_name;
                            dgvViplist["colVipTel", dgvViplist.Rows.Count - 1].Value = obj.vip_tel;
                        }

                        // After the refill, the details panel shows the record for whichever row
                        // the grid has selected.
                        string strvipno = MILELOR.Utility.UtilityHandler.ToStringEx(dgvViplist["colVipNo", dgvViplist.SelectedRows[0].Index].Value);
                        SelecVipItem(strvipno);
                    }));
                }
                else if (reslt.bResult && (listobj == null || !(listobj.Count > 0)))
                {
                    ShowMsg("查询无数据", "");
                }

                else
                {
                    ShowMsg("查询会员失败:可能服务查询失败", "错误代码" + reslt.errMsg);
                }
            }
            catch (Exception ex)
            {
                Log.WriteDebug(this.GetType(), ex);
            }
            finally
            {
                // This sits in finally so the watcher sees completion after success, empty
                // results, failure or an exception alike.
                query = true;
                try
                {
                    CloseWait(frmwait);
                }
                catch (Exception ex)
                {
                    Log.WriteDebug(this.GetType(), ex);
                }
            }
        }
        private void btnQuery_Click(object sender, EventArgs e)
        {
            try
            {
                // The button stays disabled until QueryVip re-enables it, or until the offline
                // branch below does, which prevents overlapping searches.
                btnQuery.Enabled = false;
                ShowKeyBorard.CloseKeyBorad(keyFrom);
                // In offline mode no threads start and the grid keeps its previous rows.
                if (!SysPara.VipNet)
                {
                    MessageBoxEx.Show(this, "VIP服务处于离线模式，无法查询", "");
                    btnQuery.Enabled = true;
                    return;
                }
                dgvViplist.Rows.Clear();
                // Declared before the watcher so its lambda captures the variable; it is assigned
                // only after the watcher starts, hence the null check before Abort.
                Thread threadQuery = null;
                // Reset so the watcher does not stop at once because of the flag left true by a
                // previous search.
                query = false;
                frmwait = new FrmWait("加载中，请稍等...");//处理状态的控制
                // Watcher thread polls once a second. It stops as soon as query is true, which
                // QueryVip sets when it finishes. Otherwise, after 15000 ms (about 15 checks at 1000 ms
                // each) it shows the timeout message, aborts the query thread and closes the wait
                // form.
                Thread threadchkinvWait = new Thread(() =>
                {
                    DateTime wait = DateTime.Now;
                    while (true)
                    {
                        if (query)
                        {
                            CloseWait(frmwait);
                            break;
                        }
                        TimeSpan ts2 = DateTime.Now - wait;
                        if (ts2.TotalMilliseconds > 15000)
                        {
                            try
                            {
                                this.Invoke(new ThreadStart(() =>
                                {
                                    MessageBoxEx.Show(this, "查询会员信息超时,请检查网络状况。", "");
                                    if (threadQuery != null)
                                    {
                                        try
                                        {
                                            // Any exception from Abort is ignored, so the timeout
                                            // path always goes on to set the flag and close the
                                            // wait form.
                                            threadQuery.Abort();
                                        }
                                        catch
                                        {
                                        }
                                    }
                                    query = true;
                                    CloseWait(frmwait);
                                }));
                            }
                            catch
                            {
                            }
                            break;
                        }
                        Thread.Sleep(1000);
                    }
                });
                // Both threads are background threads, so a search that is still running does not
                // keep the process alive after exit.
                threadchkinvWait.IsBackground = true;
                threadchkinvWait.Start();

                threadQuery = new Thread(() =>
                {
                    QueryVip();
                });
                threadQuery.IsBackground = true;
                threadQuery.Start();
                // ShowDialog blocks this handler until CloseWait closes the form, either after
                // QueryVip finishes or after the timeout.
                this.Invoke(new ThreadStart(() =>
                {
                    frmwait.ShowDialog();
                }));
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }
        /// <summary>
        /// 关闭页面
        /// </summary>
        /// <param name="frmwait"></param>
        public void CloseWait(FrmWait frmwait)
        {
            if (frmwait != null)
            {
                this.Invoke(new ThreadStart(() =>
                {
                    frmwait.Close();
                }));
            }
        }
        #endregion

        #region//清除会员选中数据
        /// <summary>
        /// Blanks all twelve detail labels; it runs on load, after each search and on each row
        /// change so stale details never stay on screen.
        /// </summary>
        private void ClerVipInfo()
        {
            lblVipno.Text = "";
            lblVipName.Text = "";
            lblVipType.Text = "";
            lblVipMail.Text = "";
            lblVipWx.Text = "";
            lblVipDate.Text = "";
            lblVipintegral.Text = "";
            lblVipMobile.Text = "";
            lbIs_Datevalid.Text = "";
            lblIsIntegral.Text = "";
            lblmoeny.Text = "";
            lblVipAddress.Text = "";
        }
        #endregion
        /// <summary>
        /// 加载选中会员信息
        /// </summary>
        /// <param name="strvipno"></param>
        private void SelecVipItem(string strvipno)
        {
            objvipinfo = new vip_infoResult();
            if (listobj != null && listobj.Count > 0)
            {
                foreach (var item in listobj)
                {
                    if (item.vip_no == strvipno)     // 根据会员卡号查询会员信息
                    {
                        objvipinfo = item;
                        break;
                    }

                }
                if (!string.IsNullOrEmpty(objvipinfo?.vip_no))    // 1、objvipinfo 不为空  2、objvipinfo.vip_no 不为空
                {
                    lblVipno.Text = strvipno;
                    lblVipName.Text = objvipinfo.vip_name;
                    lblVipType.Text = BizVipInfo.GetVipTypeName(objvipinfo.viptype_no);
                    lblVipMail.Text = objvipinfo.vip_email;
                    lblVipWx.Text = objvipinfo.vip_wx;
                    lblVipDate.Text = objvipinfo.pub_date;
                    lblVipintegral.Text = objvipinfo.vip_integral.ToString();
                    lblVipMobile.Text = objvipinfo.vip_mobile;
                    // Only the string "1" shows 是; any other value, including null, shows 否.
                    lblIsIntegral.Text = objvipinfo.is_integral == "1" ? "是" : "否";
                    lblmoeny.Text = MILELOR.Utility.UtilityHandler.ToStringEx(objvipinfo.spare_amt);
                    lblVipAddress.Text = MILELOR.Utility.UtilityHandler.ToStringEx(objvipinfo.vip_addr); 
                    // A valid date shows 正常 in white; an expired one shows 过期 in a red tone.
                    if (objvipinfo.Is_Datevalid)
                    {
                        lbIs_Datevalid.ForeColor = System.Drawing.Color.White;
                        lbIs_Datevalid.Text = "正常";
                    }
                    else
                    {
                        lbIs_Datevalid.ForeColor = System.Drawing.Color.FromArgb(249, 79, 79);
                        lbIs_Datevalid.Text = "过期";
                    }
                }
            }



        }


        /// <summary>
        /// 键盘处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bntex1_Click(object sender, EventArgs e)
        {
            if (!FrmKeyboard.IsShow)
            {
                keyFrom = ShowKeyBorard.ShowKeyborad(this, txtname);
            }
            else
            {
                if (keyFrom != null)
                {
                    ShowKeyBorard.CloseKeyBorad(keyFrom);
                }
            }
        }
        private void btnkeybroadQuery_Click(object sender, EventArgs e)
        {
            // Opens the numeric pad for the number box.
            ShowKeyBorard.ShowNum(this, txtQuery);
        }
        #region//  会员信息返回
        /// <summary>
        /// 会员信息返回
        /// </summary>
        /// <param name="vipInfo"></param>
        private void DoSetVipNo(vip_infoResult vipInfo)
        {
            if (GetVipNo != null)
                GetVipNo(vipInfo);
        }
        #endregion
        /// <summary>
        /// Enter in either search box runs the same search as the button.
        /// </summary>
        private void txtQuery_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Enter)
                {
                    btnQuery_Click(sender, e);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }

        private void txtname_KeyDown(object sender,KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                btnQuery_Click(sender,e);
            }
        }


        /// <summary>
        /// Lets QueryVip show messages from its worker thread by invoking MessageBoxEx on the UI
        /// thread.
        /// </summary>
        private void ShowMsg(string msg, string msg2 = "")
        {
            this.Invoke(new ThreadStart(() =>
            {
                MessageBoxEx.Show(msg, msg2);
            }));

        }
        /// <summary>
        /// 会员选择
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvViplist_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
             try
            {
                ClerVipInfo();

                if (dgvViplist != null && dgvViplist.Rows.Count > 0)
                {
                  var strvipno = MILELOR.Utility.UtilityHandler.ToStringEx(dgvViplist["colVipNo", e.RowIndex].Value);
                    SelecVipItem(strvipno);
                }

            }

            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteDebug(this.GetType(),ex);
            }

        }

        private void btnCancel_Click(object sender, EventArgs e)
        {

            this.Close();
        }

        /// <summary>
        /// A sale needs an open shift (a non-blank DealNo) and a member found in listobj for the
        /// selected grid row; each failed check shows a message and returns without raising
        /// GetVipNo.
        /// </summary>
        private void btnSale_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(SysPara.DealNo))
            {
                MessageBoxEx.Show(this, "还未当班，不允许会员消费！");
                return;
            }
            vip_infoResult objitem = null;
            if (listobj != null && listobj.Count > 0)
            {
                var strvipno = MILELOR.Utility.UtilityHandler.ToStringEx(dgvViplist["colVipNo", dgvViplist.SelectedRows[0].Index].Value);


                foreach (var item in listobj)
                {
                    if (item.vip_no == strvipno)     // 根据会员卡号查询会员信息
                    {
                        #region//判断会员金额是否小于最低消费金额
                        // When IsPosChgSpareAmt is "1", a stored-value member whose balance is
                        // strictly below PosChgSpareAmtMin gets IsLmtSpareVipPrc set on the record
                        // in listobj itself. A blank minimum counts as 0. For example, with a
                        // minimum of 50, a balance of 30 is flagged and a balance of 50 is not.
                        var lthText = BizSystem.GetValue("IsPosChgSpareAmt");
                        if (lthText == "1")
                        {
                            var lthValue = BizSystem.GetValue("PosChgSpareAmtMin");
                            var lth = string.IsNullOrWhiteSpace(lthValue) ? 0 : MILELOR.Utility.UtilityHandler.ToDecimal(lthValue);
                            if (item.is_spare == "1"&&item.spare_amt<lth)
                            {
                                item.IsLmtSpareVipPrc = true;
                            }
                        }
                        #endregion
                        objitem = item;
                        break;
                    }

                }
            }
            if (objitem == null)
            {
                MessageBoxEx.Show(this, "会员信息为空，不允许消费!");
                return;
            }
            var vip = objitem.vip_pass;
            // The password dialog appears only when IsInputVIPPwd is "1" and the member's password
            // is not an empty string.
            var vipcheck = BizSystem.GetValue("IsInputVIPPwd");

            if (vipcheck == "1"&&vip!="")
            {
                // The form is hidden while the dialog is open; it is shown again when the dialog
                // does not return OK, or later by a failed expiry or status check.
                this.Hide();
                using (FrmVipPwd checkmode = new FrmVipPwd(vip))
                if (System.Windows.Forms.DialogResult.OK != checkmode.ShowDialog())
                {
                    this.Show();
                    return;
                }
            }

            if (!objitem.Is_Datevalid)
            {
                this.Show();
                MessageBoxEx.Show(this, "会员已经过期不允许使用");
                return;
            }

            // Any status other than "01" blocks the sale.
            if (objitem.vip_status!="01")
            {
                this.Show();
                MessageBoxEx.Show(this, "会员已经被停用，无法使用");
                return;
            }

            //余额提醒
            var value = BizSystem.GetValue("IsVipIntDateMsg");
            // With IsVipIntDateMsg set to "1", a stored-value card with a balance of exactly 0
            // only gets a reminder, and the sale still goes ahead.
            if (value == "1" && objitem.is_spare == "1" && objitem.spare_amt == 0)
            {
                MessageBoxEx.Show("此卡余额不足，请及时充值!");
            }

            DoSetVipNo(objitem);
            this.Close();

        }

    
        /// <summary>
        /// Shows the full address as a tooltip, since the label may not fit it; nothing happens
        /// until a member has been loaded.
        /// </summary>
        private void lblVipAddress_MouseHover(object sender, EventArgs e)
        {
            if(!string.IsNullOrEmpty(objvipinfo?.vip_no)) {
                toolTip1.SetToolTip(lblVipAddress, MILELOR.Utility.UtilityHandler.ToStringEx(objvipinfo.vip_addr));
            }
          

        }

        /// <summary>
        /// Disposes the designer container, which owns the tooltip and panel components, before
        /// disposing the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Builds the three docked panels (search bar at the top, grid in the middle, details at
        /// the bottom) and connects the key, click, row-enter, hover and load handlers used above.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmVipQuery));
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.dgvViplist = new System.Windows.Forms.DataGridView();
            this.colVipNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colVipName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colVipType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colVipTel = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblVipno = new System.Windows.Forms.Label();
            this.btnQuery = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.txtname = new MILELOR.Cloud.POS.ControlEx.TextBoxEx();
            this.bntex1 = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.txtQuery = new MILELOR.Cloud.POS.ControlEx.TextBoxEx();
            this.btnkeybroadQuery = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.lblVipName = new System.Windows.Forms.Label();
            this.lblVipType = new System.Windows.Forms.Label();
            this.lblVipMobile = new System.Windows.Forms.Label();
            this.lblVipMail = new System.Windows.Forms.Label();
            this.lblVipWx = new System.Windows.Forms.Label();
            this.lblVipintegral = new System.Windows.Forms.Label();
            this.lblVipDate = new System.Windows.Forms.Label();
            this.btnCancel = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.lbIs_Datevalid = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.lblIsIntegral = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.lblmoeny = new System.Windows.Forms.Label();
            this.btnSale = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.panelLine1 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.panelLine2 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.panelLine3 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.label13 = new System.Windows.Forms.Label();
            this.lblVipAddress = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.dgvViplist)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnQuery)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntex1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnkeybroadQuery)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSale)).BeginInit();
            this.panelLine1.SuspendLayout();
            this.panelLine2.SuspendLayout();
            this.panelLine3.SuspendLayout();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.White;
            this.label2.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.ForeColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.label2.Location = new System.Drawing.Point(3, 18);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(77, 14);
            this.label2.TabIndex = 10;
            this.label2.Text = "会员卡号：";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.White;
            this.label1.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.label1.Location = new System.Drawing.Point(260, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 14);
            this.label1.TabIndex = 11;
            this.label1.Text = "会员姓名：";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.White;
            this.label3.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.ForeColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.label3.Location = new System.Drawing.Point(497, 18);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(77, 14);
            this.label3.TabIndex = 12;
            this.label3.Text = "会员类别：";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.White;
            this.label4.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label4.ForeColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.label4.Location = new System.Drawing.Point(4, 97);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(77, 14);
            this.label4.TabIndex = 10;
            this.label4.Text = "会员手机：";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = System.Drawing.Color.White;
            this.label5.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label5.ForeColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.label5.Location = new System.Drawing.Point(261, 97);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(77, 14);
            this.label5.TabIndex = 11;
            this.label5.Text = "会员邮件：";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.BackColor = System.Drawing.Color.White;
            this.label6.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label6.ForeColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.label6.Location = new System.Drawing.Point(511, 97);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(63, 14);
            this.label6.TabIndex = 12;
            this.label6.Text = "微信号：";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label8.ForeColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.label8.Location = new System.Drawing.Point(260, 56);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(77, 14);
            this.label8.TabIndex = 11;
            this.label8.Text = "消费积分：";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.BackColor = System.Drawing.Color.White;
            this.label9.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label9.ForeColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.label9.Location = new System.Drawing.Point(5, 137);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(77, 14);
            this.label9.TabIndex = 12;
            this.label9.Text = "入会时间：";
            // 
            // dgvViplist
            // 
            this.dgvViplist.AllowUserToAddRows = false;
            this.dgvViplist.AllowUserToDeleteRows = false;
            this.dgvViplist.AllowUserToResizeColumns = false;
            this.dgvViplist.AllowUserToResizeRows = false;
            this.dgvViplist.BackgroundColor = System.Drawing.Color.White;
            this.dgvViplist.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvViplist.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgvViplist.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(242, 238, 239);
            dataGridViewCellStyle1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.FromArgb(222, 101, 132);
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvViplist.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvViplist.ColumnHeadersHeight = 35;
            this.dgvViplist.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colVipNo,
            this.colVipName,
            this.colVipType,
            this.colVipTel});
            this.dgvViplist.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvViplist.EnableHeadersVisualStyles = false;
            this.dgvViplist.Location = new System.Drawing.Point(0, 0);
            this.dgvViplist.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.dgvViplist.MultiSelect = false;
            this.dgvViplist.Name = "dgvViplist";
            this.dgvViplist.ReadOnly = true;
            this.dgvViplist.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(227, 197, 205);
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvViplist.RowHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvViplist.RowHeadersVisible = false;
            this.dgvViplist.RowHeadersWidth = 50;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(227, 197, 205);
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            this.dgvViplist.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvViplist.RowTemplate.DefaultCellStyle.BackColor = System.Drawing.Color.White;
            this.dgvViplist.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dgvViplist.RowTemplate.DefaultCellStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            this.dgvViplist.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.FromArgb(227, 197, 205);
            this.dgvViplist.RowTemplate.DefaultCellStyle.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            this.dgvViplist.RowTemplate.Height = 30;
            this.dgvViplist.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvViplist.Size = new System.Drawing.Size(719, 357);
            this.dgvViplist.TabIndex = 13;
            this.dgvViplist.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvViplist_RowEnter);
            // 
            // colVipNo
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.colVipNo.DefaultCellStyle = dataGridViewCellStyle4;
            this.colVipNo.HeaderText = "会员编号";
            this.colVipNo.Name = "colVipNo";
            this.colVipNo.ReadOnly = true;
            // 
            // colVipName
            // 
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.colVipName.DefaultCellStyle = dataGridViewCellStyle5;
            this.colVipName.HeaderText = "姓名";
            this.colVipName.Name = "colVipName";
            this.colVipName.ReadOnly = true;
            this.colVipName.Width = 150;
            // 
            // colVipType
            // 
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.colVipType.DefaultCellStyle = dataGridViewCellStyle6;
            this.colVipType.HeaderText = "会员类别";
            this.colVipType.Name = "colVipType";
            this.colVipType.ReadOnly = true;
            this.colVipType.Width = 200;
            // 
            // colVipTel
            // 
            this.colVipTel.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.colVipTel.DefaultCellStyle = dataGridViewCellStyle7;
            this.colVipTel.HeaderText = "电话";
            this.colVipTel.Name = "colVipTel";
            this.colVipTel.ReadOnly = true;
            // 
            // lblVipno
            // 
            this.lblVipno.AutoSize = true;
            this.lblVipno.BackColor = System.Drawing.Color.White;
            this.lblVipno.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblVipno.ForeColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.lblVipno.Location = new System.Drawing.Point(78, 18);
            this.lblVipno.Name = "lblVipno";
            this.lblVipno.Size = new System.Drawing.Size(63, 14);
            this.lblVipno.TabIndex = 14;
            this.lblVipno.Text = "lblVipno";
            // 
            // btnQuery
            // 
            this.btnQuery.BorderColor = System.Drawing.Color.Transparent;
            this.btnQuery.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnQuery.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Custom;
            this.btnQuery.ButtonGotColor = System.Drawing.Color.FromArgb(91, 182, 149);
            this.btnQuery.ButtonLostColor = System.Drawing.Color.FromArgb(75, 162, 130);
            this.btnQuery.ButtonText = "查询(F10)";
            this.btnQuery.CornerRadius = 8;
            this.btnQuery.EnterColor = System.Drawing.Color.Green;
            this.btnQuery.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnQuery.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnQuery.ForeFont = new System.Drawing.Font("微软雅黑", 9F);
            this.btnQuery.Grp = 2;
            this.btnQuery.HotKey = "";
            this.btnQuery.IsPay = "0";
            this.btnQuery.Location = new System.Drawing.Point(464, 5);
            this.btnQuery.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new System.Drawing.Size(81, 42);
            this.btnQuery.TabIndex = 8;
            this.btnQuery.TabStop = false;
            this.btnQuery.Text = "查询(F5)";
            this.btnQuery.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnQuery.Click += new System.EventHandler(this.btnQuery_Click);
            // 
            // txtname
            // 
            this.txtname.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtname.HintText = "请输入姓名";
            this.txtname.Location = new System.Drawing.Point(238, 12);
            this.txtname.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtname.Name = "txtname";
            this.txtname.Size = new System.Drawing.Size(175, 29);
            this.txtname.TabIndex = 6;
            this.txtname.TextHeight = 0;
            this.txtname.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtname_KeyDown);
            // 
            // bntex1
            // 
            this.bntex1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("bntex1.BackgroundImage")));
            this.bntex1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.bntex1.BorderColor = System.Drawing.Color.Transparent;
            this.bntex1.BorderType = System.Windows.Forms.DockStyle.None;
            this.bntex1.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Custom;
            this.bntex1.ButtonGotColor = System.Drawing.Color.FromArgb(153, 147, 145);
            this.bntex1.ButtonLostColor = System.Drawing.Color.FromArgb(128, 128, 128);
            this.bntex1.ButtonText = null;
            this.bntex1.CornerRadius = 8;
            this.bntex1.EnterColor = System.Drawing.Color.Green;
            this.bntex1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntex1.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.bntex1.ForeFont = new System.Drawing.Font("微软雅黑", 9F);
            this.bntex1.Grp = 2;
            this.bntex1.HotKey = "";
            this.bntex1.IsPay = "0";
            this.bntex1.Location = new System.Drawing.Point(419, 12);
            this.bntex1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.bntex1.Name = "bntex1";
            this.bntex1.Size = new System.Drawing.Size(36, 29);
            this.bntex1.TabIndex = 7;
            this.bntex1.TabStop = false;
            this.bntex1.Text = "键盘";
            this.bntex1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bntex1.Click += new System.EventHandler(this.bntex1_Click);
            // 
            // txtQuery
            // 
            this.txtQuery.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtQuery.HintText = "请输入会员号或手机号";
            this.txtQuery.Location = new System.Drawing.Point(7, 12);
            this.txtQuery.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtQuery.Name = "txtQuery";
            this.txtQuery.Size = new System.Drawing.Size(177, 29);
            this.txtQuery.TabIndex = 4;
            this.txtQuery.TextHeight = 0;
            this.txtQuery.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtQuery_KeyDown);
            // 
            // btnkeybroadQuery
            // 
            this.btnkeybroadQuery.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnkeybroadQuery.BackgroundImage")));
            this.btnkeybroadQuery.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnkeybroadQuery.BorderColor = System.Drawing.Color.Transparent;
            this.btnkeybroadQuery.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnkeybroadQuery.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Custom;
            this.btnkeybroadQuery.ButtonGotColor = System.Drawing.Color.FromArgb(153, 147, 145);
            this.btnkeybroadQuery.ButtonLostColor = System.Drawing.Color.FromArgb(128, 128, 128);
            this.btnkeybroadQuery.ButtonText = null;
            this.btnkeybroadQuery.CornerRadius = 8;
            this.btnkeybroadQuery.EnterColor = System.Drawing.Color.Green;
            this.btnkeybroadQuery.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnkeybroadQuery.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnkeybroadQuery.ForeFont = new System.Drawing.Font("微软雅黑", 9F);
            this.btnkeybroadQuery.Grp = 2;
            this.btnkeybroadQuery.HotKey = "";
            this.btnkeybroadQuery.IsPay = "0";
            this.btnkeybroadQuery.Location = new System.Drawing.Point(190, 12);
            this.btnkeybroadQuery.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnkeybroadQuery.Name = "btnkeybroadQuery";
            this.btnkeybroadQuery.Size = new System.Drawing.Size(36, 29);
            this.btnkeybroadQuery.TabIndex = 5;
            this.btnkeybroadQuery.TabStop = false;
            this.btnkeybroadQuery.Text = "键盘";
            this.btnkeybroadQuery.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnkeybroadQuery.Click += new System.EventHandler(this.btnkeybroadQuery_Click);
            // 
            // lblVipName
            // 
            this.lblVipName.AutoSize = true;
            this.lblVipName.BackColor = System.Drawing.Color.White;
            this.lblVipName.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblVipName.ForeColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.lblVipName.Location = new System.Drawing.Point(334, 18);
            this.lblVipName.Name = "lblVipName";
            this.lblVipName.Size = new System.Drawing.Size(77, 14);
            this.lblVipName.TabIndex = 15;
            this.lblVipName.Text = "lblVipName";
            // 
            // lblVipType
            // 
            this.lblVipType.AutoSize = true;
            this.lblVipType.BackColor = System.Drawing.Color.White;
            this.lblVipType.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblVipType.ForeColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.lblVipType.Location = new System.Drawing.Point(573, 18);
            this.lblVipType.Name = "lblVipType";
            this.lblVipType.Size = new System.Drawing.Size(77, 14);
            this.lblVipType.TabIndex = 16;
            this.lblVipType.Text = "lblVipType";
            // 
            // lblVipMobile
            // 
            this.lblVipMobile.AutoSize = true;
            this.lblVipMobile.BackColor = System.Drawing.Color.White;
            this.lblVipMobile.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblVipMobile.ForeColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.lblVipMobile.Location = new System.Drawing.Point(78, 97);
            this.lblVipMobile.Name = "lblVipMobile";
            this.lblVipMobile.Size = new System.Drawing.Size(91, 14);
            this.lblVipMobile.TabIndex = 17;
            this.lblVipMobile.Text = "lblVipMobile";
            // 
            // lblVipMail
            // 
            this.lblVipMail.AutoSize = true;
            this.lblVipMail.BackColor = System.Drawing.Color.White;
            this.lblVipMail.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblVipMail.ForeColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.lblVipMail.Location = new System.Drawing.Point(334, 97);
            this.lblVipMail.Name = "lblVipMail";
            this.lblVipMail.Size = new System.Drawing.Size(77, 14);
            this.lblVipMail.TabIndex = 18;
            this.lblVipMail.Text = "lblVipMail";
            // 
            // lblVipWx
            // 
            this.lblVipWx.AutoSize = true;
            this.lblVipWx.BackColor = System.Drawing.Color.White;
            this.lblVipWx.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblVipWx.ForeColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.lblVipWx.Location = new System.Drawing.Point(573, 97);
            this.lblVipWx.Name = "lblVipWx";
            this.lblVipWx.Size = new System.Drawing.Size(63, 14);
            this.lblVipWx.TabIndex = 19;
            this.lblVipWx.Text = "lblVipWx";
            // 
            // lblVipintegral
            // 
            this.lblVipintegral.AutoSize = true;
            this.lblVipintegral.BackColor = System.Drawing.Color.White;
            this.lblVipintegral.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblVipintegral.ForeColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.lblVipintegral.Location = new System.Drawing.Point(334, 56);
            this.lblVipintegral.Name = "lblVipintegral";
            this.lblVipintegral.Size = new System.Drawing.Size(105, 14);
            this.lblVipintegral.TabIndex = 21;
            this.lblVipintegral.Text = "lblVipintegral";
            // 
            // lblVipDate
            // 
            this.lblVipDate.AutoSize = true;
            this.lblVipDate.BackColor = System.Drawing.Color.White;
            this.lblVipDate.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblVipDate.ForeColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.lblVipDate.Location = new System.Drawing.Point(78, 137);
            this.lblVipDate.Name = "lblVipDate";
            this.lblVipDate.Size = new System.Drawing.Size(77, 14);
            this.lblVipDate.TabIndex = 22;
            this.lblVipDate.Text = "lblVipDate";
            // 
            // btnCancel
            // 
            this.btnCancel.BorderColor = System.Drawing.Color.Transparent;
            this.btnCancel.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnCancel.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Custom;
            this.btnCancel.ButtonGotColor = System.Drawing.Color.FromArgb(247, 171, 135);
            this.btnCancel.ButtonLostColor = System.Drawing.Color.FromArgb(242, 153, 111);
            this.btnCancel.ButtonText = "取消(ESC)";
            this.btnCancel.CornerRadius = 8;
            this.btnCancel.EnterColor = System.Drawing.Color.Green;
            this.btnCancel.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnCancel.ForeFont = new System.Drawing.Font("微软雅黑", 9F);
            this.btnCancel.Grp = 2;
            this.btnCancel.HotKey = "";
            this.btnCancel.IsPay = "0";
            this.btnCancel.Location = new System.Drawing.Point(632, 5);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(82, 42);
            this.btnCancel.TabIndex = 23;
            this.btnCancel.TabStop = false;
            this.btnCancel.Text = "取消(Esc)";
            this.btnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lbIs_Datevalid
            // 
            this.lbIs_Datevalid.AutoSize = true;
            this.lbIs_Datevalid.BackColor = System.Drawing.Color.White;
            this.lbIs_Datevalid.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbIs_Datevalid.ForeColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.lbIs_Datevalid.Location = new System.Drawing.Point(334, 137);
            this.lbIs_Datevalid.Name = "lbIs_Datevalid";
            this.lbIs_Datevalid.Size = new System.Drawing.Size(105, 14);
            this.lbIs_Datevalid.TabIndex = 30;
            this.lbIs_Datevalid.Text = "lbIs_Datevalid";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.BackColor = System.Drawing.Color.White;
            this.label10.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label10.ForeColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.label10.Location = new System.Drawing.Point(275, 137);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(63, 14);
            this.label10.TabIndex = 29;
            this.label10.Text = "有效期：";
            // 
            // lblIsIntegral
            // 
            this.lblIsIntegral.AutoSize = true;
            this.lblIsIntegral.BackColor = System.Drawing.Color.White;
            this.lblIsIntegral.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblIsIntegral.ForeColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.lblIsIntegral.Location = new System.Drawing.Point(78, 56);
            this.lblIsIntegral.Name = "lblIsIntegral";
            this.lblIsIntegral.Size = new System.Drawing.Size(98, 14);
            this.lblIsIntegral.TabIndex = 32;
            this.lblIsIntegral.Text = "lblIsIntegral";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.BackColor = System.Drawing.Color.White;
            this.label11.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label11.ForeColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.label11.Location = new System.Drawing.Point(5, 56);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(77, 14);
            this.label11.TabIndex = 31;
            this.label11.Text = "是否积分：";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label12.ForeColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.label12.Location = new System.Drawing.Point(497, 56);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(77, 14);
            this.label12.TabIndex = 31;
            this.label12.Text = "会员余额：";
            // 
            // lblmoeny
            // 
            this.lblmoeny.AutoSize = true;
            this.lblmoeny.BackColor = System.Drawing.Color.White;
            this.lblmoeny.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblmoeny.ForeColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.lblmoeny.Location = new System.Drawing.Point(573, 56);
            this.lblmoeny.Name = "lblmoeny";
            this.lblmoeny.Size = new System.Drawing.Size(63, 14);
            this.lblmoeny.TabIndex = 32;
            this.lblmoeny.Text = "lblmoeny";
            // 
            // btnSale
            // 
            this.btnSale.BorderColor = System.Drawing.Color.Transparent;
            this.btnSale.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnSale.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Custom;
            this.btnSale.ButtonGotColor = System.Drawing.Color.FromArgb(91, 182, 149);
            this.btnSale.ButtonLostColor = System.Drawing.Color.FromArgb(75, 162, 130);
            this.btnSale.ButtonText = "消费(F2)";
            this.btnSale.CornerRadius = 8;
            this.btnSale.EnterColor = System.Drawing.Color.Green;
            this.btnSale.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSale.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnSale.ForeFont = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSale.Grp = 2;
            this.btnSale.HotKey = "";
            this.btnSale.IsPay = "0";
            this.btnSale.Location = new System.Drawing.Point(551, 5);
            this.btnSale.Name = "btnSale";
            this.btnSale.Size = new System.Drawing.Size(75, 42);
            this.btnSale.TabIndex = 33;
            this.btnSale.TabStop = false;
            this.btnSale.Text = "保存(F10)";
            this.btnSale.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSale.Click += new System.EventHandler(this.btnSale_Click);
            // 
            // panelLine1
            // 
            this.panelLine1.BorderColor = System.Drawing.Color.FromArgb(126, 126, 126);
            this.panelLine1.BorderType = System.Windows.Forms.DockStyle.Bottom;
            this.panelLine1.Controls.Add(this.txtname);
            this.panelLine1.Controls.Add(this.btnkeybroadQuery);
            this.panelLine1.Controls.Add(this.btnSale);
            this.panelLine1.Controls.Add(this.bntex1);
            this.panelLine1.Controls.Add(this.btnQuery);
            this.panelLine1.Controls.Add(this.txtQuery);
            this.panelLine1.Controls.Add(this.btnCancel);
            this.panelLine1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine1.GotColor = System.Drawing.Color.Transparent;
            this.panelLine1.Grp = 1;
            this.panelLine1.Location = new System.Drawing.Point(1, 44);
            this.panelLine1.LostColor = System.Drawing.Color.Transparent;
            this.panelLine1.Name = "panelLine1";
            this.panelLine1.Size = new System.Drawing.Size(719, 53);
            this.panelLine1.TabIndex = 34;
            // 
            // panelLine2
            // 
            this.panelLine2.BorderColor = System.Drawing.Color.FromArgb(126, 126, 126);
            this.panelLine2.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelLine2.Controls.Add(this.dgvViplist);
            this.panelLine2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelLine2.GotColor = System.Drawing.Color.Transparent;
            this.panelLine2.Grp = 1;
            this.panelLine2.Location = new System.Drawing.Point(1, 97);
            this.panelLine2.LostColor = System.Drawing.Color.Transparent;
            this.panelLine2.Name = "panelLine2";
            this.panelLine2.Size = new System.Drawing.Size(719, 357);
            this.panelLine2.TabIndex = 35;
            // 
            // panelLine3
            // 
            this.panelLine3.BorderColor = System.Drawing.Color.FromArgb(126, 126, 126);
            this.panelLine3.BorderType = System.Windows.Forms.DockStyle.Top;
            this.panelLine3.Controls.Add(this.label2);
            this.panelLine3.Controls.Add(this.label1);
            this.panelLine3.Controls.Add(this.label4);
            this.panelLine3.Controls.Add(this.label5);
            this.panelLine3.Controls.Add(this.lblmoeny);
            this.panelLine3.Controls.Add(this.label8);
            this.panelLine3.Controls.Add(this.label12);
            this.panelLine3.Controls.Add(this.label3);
            this.panelLine3.Controls.Add(this.lblIsIntegral);
            this.panelLine3.Controls.Add(this.label13);
            this.panelLine3.Controls.Add(this.label6);
            this.panelLine3.Controls.Add(this.label11);
            this.panelLine3.Controls.Add(this.label9);
            this.panelLine3.Controls.Add(this.lbIs_Datevalid);
            this.panelLine3.Controls.Add(this.lblVipno);
            this.panelLine3.Controls.Add(this.label10);
            this.panelLine3.Controls.Add(this.lblVipName);
            this.panelLine3.Controls.Add(this.lblVipDate);
            this.panelLine3.Controls.Add(this.lblVipType);
            this.panelLine3.Controls.Add(this.lblVipintegral);
            this.panelLine3.Controls.Add(this.lblVipAddress);
            this.panelLine3.Controls.Add(this.lblVipMobile);
            this.panelLine3.Controls.Add(this.lblVipWx);
            this.panelLine3.Controls.Add(this.lblVipMail);
            this.panelLine3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelLine3.GotColor = System.Drawing.Color.Transparent;
            this.panelLine3.Grp = 1;
            this.panelLine3.Location = new System.Drawing.Point(1, 454);
            this.panelLine3.LostColor = System.Drawing.Color.Transparent;
            this.panelLine3.Name = "panelLine3";
            this.panelLine3.Size = new System.Drawing.Size(719, 163);
            this.panelLine3.TabIndex = 36;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.BackColor = System.Drawing.Color.White;
            this.label13.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label13.ForeColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.label13.Location = new System.Drawing.Point(497, 137);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(77, 14);
            this.label13.TabIndex = 12;
            this.label13.Text = "会员地址：";
            // 
            // lblVipAddress
            // 
            this.lblVipAddress.AutoSize = true;
            this.lblVipAddress.BackColor = System.Drawing.Color.White;
            this.lblVipAddress.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblVipAddress.ForeColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.lblVipAddress.Location = new System.Drawing.Point(573, 137);
            this.lblVipAddress.Name = "lblVipAddress";
            this.lblVipAddress.Size = new System.Drawing.Size(98, 14);
            this.lblVipAddress.TabIndex = 19;
            this.lblVipAddress.Text = "lblVipAddress";
            this.lblVipAddress.MouseHover += new System.EventHandler(this.lblVipAddress_MouseHover);
            // 
            // FrmVipQuery
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(721, 618);
            this.Controls.Add(this.panelLine2);
            this.Controls.Add(this.panelLine1);
            this.Controls.Add(this.panelLine3);
            this.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
            this.Name = "FrmVipQuery";
            this.Text = "会员模糊查询";
            this.Load += new System.EventHandler(this.FrmVipQuery_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmVipQuery_KeyDown);
            this.Controls.SetChildIndex(this.panelLine3, 0);
            this.Controls.SetChildIndex(this.panelLine1, 0);
            this.Controls.SetChildIndex(this.panelLine2, 0);
            ((System.ComponentModel.ISupportInitialize)(this.dgvViplist)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnQuery)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntex1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnkeybroadQuery)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSale)).EndInit();
            this.panelLine1.ResumeLayout(false);
            this.panelLine1.PerformLayout();
            this.panelLine2.ResumeLayout(false);
            this.panelLine3.ResumeLayout(false);
            this.panelLine3.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private MILELOR.Cloud.POS.ControlEx.TextBoxEx txtQuery;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnkeybroadQuery;
        private MILELOR.Cloud.POS.ControlEx.TextBoxEx txtname;
        private MILELOR.Cloud.POS.ControlEx.Bntex bntex1;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnQuery;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.DataGridView dgvViplist;
        private System.Windows.Forms.Label lblVipno;
        private System.Windows.Forms.Label lblVipName;
        private System.Windows.Forms.Label lblVipType;
        private System.Windows.Forms.Label lblVipMobile;
        private System.Windows.Forms.Label lblVipMail;
        private System.Windows.Forms.Label lblVipWx;
        private System.Windows.Forms.Label lblVipintegral;
        private System.Windows.Forms.Label lblVipDate;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnCancel;
        private System.Windows.Forms.Label lbIs_Datevalid;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label lblIsIntegral;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label lblmoeny;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnSale;
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine1;
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine2;
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine3;
        /// <summary>
        /// Each column's Name string, such as "colVipNo", is the key the code above uses to index
        /// grid cells, so renaming a column breaks those lookups.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn colVipNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn colVipName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colVipType;
        private System.Windows.Forms.DataGridViewTextBoxColumn colVipTel;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label lblVipAddress;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
