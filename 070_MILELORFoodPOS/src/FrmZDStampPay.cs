/*
 * Runs a cashier dialog that checks gift coupons against an order amount and collects the accepted
 * ones. Each lookup reads the entered number, queries ZDUnitiy.GetStampInfo on a background
 * thread, and applies its checks there; a coupon that passes is added both as a grid row and as an
 * entry in yydic, keyed by coupon number with its face value. Grid access is marshalled to the UI
 * thread through dataGridViewEx.Invoke. OptPrc recomputes the displayed total from the grid rows.
 * Confirm passes yydic to StaticDelegate._ZDStampPay, and the cancel-coupons button passes an
 * empty dictionary.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;

using MILELOR.Food.POS.Base;
using MILELOR.Food.Model;
using MILELOR.Food.POS.BLL;
using MILELOR.Food.ControlEx;
using MILELOR.Utility;
using System.Threading;
using MILELOR.Food.Model.Static;
using MILELOR.Food.Model.ShopMall;
using MILELOR.Food.POS.Service;

namespace MILELOR.Food.POS
{
    public class FrmZDStampPay : FormBase
    {
        /// <summary>
        /// Amount due for the order. Load shows it in txt_Amt, and the threshold check compares
        /// against it directly, while OptPrc reads the amount back from txt_Amt's text.
        /// </summary>
        private decimal Order_prc = 0;
        private PanelEx panelEx10;
        private TextBoxEx txtInput;
        private TextBoxEx txt_Amt;
        private TextBoxEx txtPic;
        private Label lblVip_no;
        private Label label3;
        private ButtonEx butQuery;
        private Label label1;
        private PanelEx panelEx12;
        private ButtonEx btnCloseGitFrm;
        private ButtonEx butCancel;
        private ButtonEx butSure;
        private DataGridView dataGridViewEx;
        private DataGridViewTextBoxColumn card_id;
        private DataGridViewTextBoxColumn barcode;
        private DataGridViewTextBoxColumn cp_value;
        private DataGridViewTextBoxColumn end_date;
        /// <summary>
        /// The constructor replaces this with the caller's dictionary, so coupons added here go
        /// into that same instance, even if the form is closed without confirming.
        /// </summary>
        public Dictionary<string, decimal> yydic = new Dictionary<string, decimal>();
        /// <summary>
        /// Each query runs on its own thread, so this keeps the duplicate check, threshold check
        /// and add as one step when two lookups overlap.
        /// </summary>
        private readonly object stampLock = new object();
        private System.ComponentModel.IContainer components = null;

        public FrmZDStampPay(decimal Order_prc,Dictionary<string, decimal> Diction)
        {
            InitializeComponent();
            this.Order_prc = Order_prc;
            this.yydic = Diction;
        }

        /// <summary>
        /// Blank or whitespace-only input is rejected before any thread starts, and exceptions are
        /// logged and shown.
        /// </summary>
        private void butQuery_Click(object sender, EventArgs e)
        {
            try
            {
                string key = txtInput.Text;
                key = string.IsNullOrEmpty(key) ? "" : key.Trim(); 
                if (key == "")
                {
                    MessageBoxEx.Show("请输入券号，再查询！");
                    return;
                }
                GetTradingList();
            }
            catch (Exception rx)
            {
                Log.WriteLog(GetType(), rx);
                MessageBoxEx.Show(rx.Message);
            }
        }

        /// <summary>
        /// A new background thread is started for every query, so several lookups can be in flight
        /// at once; IsBackground keeps an unfinished lookup from holding the process open at exit.
        /// </summary>
        public void GetTradingList()
        {
            Thread thr = new Thread(GetDate);
            thr.IsBackground = true;
            thr.Start();
        }

        private void GetDate()
        {
            try
            {
                var teMsg =string.Empty;
                // Invoke blocks until the UI thread has read the text, so teMsg is filled in
                // before the lookup uses it.
                dataGridViewEx.Invoke(new ThreadStart(() =>
                {
                    teMsg = this.txtInput.Text.Trim();
                }));

                //获取礼券信息
                BizResultPlus<ZDStampInfo> resultModel = ZDUnitiy.GetStampInfo(teMsg, "");
                if (resultModel.bResult)
                {
                    var list = resultModel.Lst;
                    if (list != null)
                    {
                        if (list.Count > 0)
                        {
                            // Only the first returned record is considered.
                            ZDStampInfo stampInfo = list.FirstOrDefault();
                            if (stampInfo != null)
                            {
                                // Any attribute other than "0" is refused, so only that kind of
                                // coupon is accepted.
                                if (stampInfo.lq_attr != "0")
                                {
                                    MessageBoxEx.Show("仅支持现金券");
                                    dataGridViewEx.Invoke(new ThreadStart(() =>
                                    {
                                        this.txtInput.Text = "";
                                        this.txtInput.Focus();
                                    }));
                                    return;
                                }

                                // Status "4" is the only path that adds a coupon. Statuses 0 to 3
                                // each show their own message. Any other value shows nothing and
                                // falls through to clearing the input.
                                if (stampInfo.lq_status == "4")
                                {
                                    OptPrc();
                                    lock (stampLock)
                                    {
                                    // Duplicates are detected by lq_no, which is also the
                                    // dictionary key, so Add below cannot throw for a repeat.
                                    if (yydic.ContainsKey(stampInfo.lq_no) == true)
                                    {
                                        MessageBoxEx.Show("不能重复录入此券");
                                        dataGridViewEx.Invoke(new ThreadStart(() =>
                                        {
                                            this.txtInput.Text = "";
                                            this.txtInput.Focus();
                                        }));
                                        return;
                                    }
                                    decimal prc = yydic.Sum(p => p.Value);
                                    // The coupon's low_amt is added to the value already accepted.
                                    // For example, with an order of 100, coupons of 30 already
                                    // held and low_amt 80, the sum is 110 > 100, so the coupon is
                                    // refused.
                                    if (prc + stampInfo.low_amt > Order_prc)
                                    {
                                        MessageBoxEx.Show("此礼券未达到使用礼券的门槛金额：" + stampInfo.low_amt);
                                        dataGridViewEx.Invoke(new ThreadStart(() =>
                                        {
                                            this.txtInput.Text = "";
                                            this.txtInput.Focus();
                                        }));
                                        return;
                                    }
                                    // Values go in column order card_id, barcode, cp_value,
                                    // end_date. The row is added before the dictionary entry, and
                                    // OptPrc later sums the cp_value cells.
                                    dataGridViewEx.Invoke(new ThreadStart(() =>
                                    {
                                        dataGridViewEx.Rows.Add( stampInfo.lq_no,stampInfo.barcode,stampInfo.lq_value,stampInfo.end_date);
                                    }));
                                    yydic.Add(stampInfo.lq_no, stampInfo.lq_value);
                                    }
                                    // Recomputes the total from the grid, including the new row,
                                    // and warns if it now exceeds the amount due.
                                    OptPrc();
                                    dataGridViewEx.Invoke(new ThreadStart(() =>
                                    {
                                        // Overwrites the total OptPrc just wrote with the
                                        // dictionary sum, formatted with ToStringAmtEx instead of
                                        // ToStringEx.
                                        this.txtPic.Text = yydic.Sum(p => p.Value).ToStringAmtEx();
                                    }));
                                }
                                else if (stampInfo.lq_status == "3")
                                {
                                    OptPrc();
                                    MessageBoxEx.Show("礼券不可用，无法消费！");
                                }
                                else if (stampInfo.lq_status == "2")
                                {
                                    OptPrc();
                                    MessageBoxEx.Show("礼券已作废，无法消费！");
                                }
                                else if (stampInfo.lq_status == "1")
                                {
                                    OptPrc();
                                    MessageBoxEx.Show("礼券已用，无法消费！");
                                }
                                else if (stampInfo.lq_status == "0")
                                {
                                    OptPrc();
                                    MessageBoxEx.Show("礼券未发行，无法消费！");
                                }
                            }

                        }
                        else
                        {
                            // An empty result list reaches this message. A null list shows nothing
                            // and only clears the input below.
                            OptPrc();
                            MessageBoxEx.Show("未查询到任何数据！");
                        }
                    }
                }
                else
                {
                     OptPrc();
                     MessageBoxEx.Show("获取礼券数据失败，错误原因：" + resultModel.errMsg);
                }
                // Reached after a failed call, an empty result or an unusable status. The early
                // returns above clear the input themselves, and the catch block does not clear it.
                dataGridViewEx.Invoke(new ThreadStart(() =>
                {
                    this.txtInput.Text = "";
                    this.txtInput.Focus();
                }));
            }
            catch (Exception rx)
            {
                OptPrc();
                Log.WriteLog(GetType(), rx);
                MessageBoxEx.Show("获取礼券数据失败,错误原因：" + rx.Message);
            }
        }

        /// <summary>
        /// Commits any pending cell edit, then sums the cp_value cell of every row. If txt_Amt is
        /// 50 and two coupons of 30 are listed, the total is 60, so it is shown in red with a
        /// warning. The warning does not remove any coupon.
        /// </summary>
        private void OptPrc()
        {
            dataGridViewEx.Invoke(new ThreadStart(() =>
            {
                dataGridViewEx.EndEdit();
                decimal sum_prc = 0;
                for (int i = 0; i < dataGridViewEx.Rows.Count; i++)
                {
                    sum_prc += dataGridViewEx.Rows[i].Cells["cp_value"].Value.ToDecimal();
                }
                this.txtPic.Text = sum_prc.ToStringEx();
                if (this.txt_Amt.Text.ToDecimal() < sum_prc)
                {
                    this.txtPic.ForeColor = Color.Red;
                    MessageBoxEx.Show("注意：当前礼券金额大于应收金额！");
                }
                else
                {
                    this.txtPic.ForeColor = Color.Black;
                }
            }));
        }

        /// <summary>
        /// Rebuilds rows from a non-empty incoming dictionary. Barcode and end date are left blank
        /// because the dictionary holds only number and value.
        /// </summary>
        private void FrmZDStampPay_Load(object sender, EventArgs e)
        {
            this.txt_Amt.Text = this.Order_prc.ToStringEx();

            if (yydic.Count>0)
            {
                this.dataGridViewEx.Rows.Clear();
                foreach (var kyp in yydic)
                {
                    this.dataGridViewEx.Rows.Add(kyp.Key,"",kyp.Value,"");
                }
            }

        }

        /// <summary>
        /// Confirms only when at least one coupon is held, handing the shared dictionary to the
        /// static delegate before closing.
        /// </summary>
        private void butSure_Click(object sender, EventArgs e)
        {
            if (yydic.Count > 0)
            {
                StaticDelegate._ZDStampPay.Invoke(yydic);
                this.Close();
            }
            else
            {
                MessageBoxEx.Show("请先输入礼券");
            }
        }

        /// <summary>
        /// Closes without invoking the delegate. The constructor's dictionary still holds any
        /// coupons added in this session.
        /// </summary>
        private void btnCloseGitFrm_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Enter runs the same validation and lookup as the query button.
        /// </summary>
        private void txtInput_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                butQuery_Click(sender, null);
            }
        }

        //取消支付
        private void butCancel_Click(object sender, EventArgs e)
        {
            // Passes a new empty dictionary rather than yydic, so the receiver gets no coupons.
            StaticDelegate._ZDStampPay.Invoke(new Dictionary<string, decimal>());
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. The grid column named "cp_value" is looked up by that name in OptPrc,
        /// so renaming it breaks the total.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DataGridViewCellStyle headerStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle cellStyle = new DataGridViewCellStyle();
            this.panelEx10 = new PanelEx(this.components);
            this.txtInput = new TextBoxEx(this.components);
            this.txt_Amt = new TextBoxEx(this.components);
            this.txtPic = new TextBoxEx(this.components);
            this.lblVip_no = new Label();
            this.label3 = new Label();
            this.butQuery = new ButtonEx(this.components);
            this.label1 = new Label();
            this.panelEx12 = new PanelEx(this.components);
            this.btnCloseGitFrm = new ButtonEx(this.components);
            this.butCancel = new ButtonEx(this.components);
            this.butSure = new ButtonEx(this.components);
            this.dataGridViewEx = new DataGridView();
            this.card_id = new DataGridViewTextBoxColumn();
            this.barcode = new DataGridViewTextBoxColumn();
            this.cp_value = new DataGridViewTextBoxColumn();
            this.end_date = new DataGridViewTextBoxColumn();
            this.pnlTitle.SuspendLayout();
            this.panelEx10.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.butQuery)).BeginInit();
            this.panelEx12.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnCloseGitFrm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.butCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.butSure)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewEx)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlTitle
            // 
            this.pnlTitle.Size = new Size(704, 47);
            // 
            // btnClose
            // 
            this.btnClose.Location = new Point(668, 0);
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new Size(126, 25);
            this.lblTitle.Text = "智鼎礼券支付";
            // 
            // panelEx10
            // 
            this.panelEx10.BackColor = Color.White;
            this.panelEx10.BorderColor = Color.FromArgb(165, 172, 181);
            this.panelEx10.BorderType = DockStyle.None;
            this.panelEx10.Controls.Add(this.txtInput);
            this.panelEx10.Controls.Add(this.txt_Amt);
            this.panelEx10.Controls.Add(this.txtPic);
            this.panelEx10.Controls.Add(this.lblVip_no);
            this.panelEx10.Controls.Add(this.label3);
            this.panelEx10.Controls.Add(this.butQuery);
            this.panelEx10.Controls.Add(this.label1);
            this.panelEx10.Dock = DockStyle.Top;
            this.panelEx10.Location = new Point(2, 49);
            this.panelEx10.Name = "panelEx10";
            this.panelEx10.Size = new Size(704, 87);
            this.panelEx10.TabIndex = 110;
            // 
            // txtInput
            // 
            this.txtInput.EnterToTab = false;
            this.txtInput.Font = new Font("微软雅黑", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.txtInput.Location = new Point(120, 9);
            this.txtInput.Name = "txtInput";
            this.txtInput.Size = new Size(331, 33);
            this.txtInput.TabIndex = 5;
            this.txtInput.KeyDown += new KeyEventHandler(this.txtInput_KeyDown);
            // 
            // txt_Amt
            // 
            this.txt_Amt.BackColor = Color.White;
            this.txt_Amt.EnterToTab = false;
            this.txt_Amt.Font = new Font("微软雅黑", 12F);
            this.txt_Amt.Location = new Point(120, 47);
            this.txt_Amt.Name = "txt_Amt";
            this.txt_Amt.ReadOnly = true;
            this.txt_Amt.Size = new Size(104, 29);
            this.txt_Amt.TabIndex = 107;
            this.txt_Amt.Text = "0";
            // 
            // txtPic
            // 
            this.txtPic.BackColor = Color.White;
            this.txtPic.EnterToTab = false;
            this.txtPic.Font = new Font("微软雅黑", 12F);
            this.txtPic.Location = new Point(342, 46);
            this.txtPic.Name = "txtPic";
            this.txtPic.ReadOnly = true;
            this.txtPic.Size = new Size(109, 29);
            this.txtPic.TabIndex = 106;
            this.txtPic.Text = "0";
            // 
            // lblVip_no
            // 
            this.lblVip_no.AutoSize = true;
            this.lblVip_no.Font = new Font("微软雅黑", 12F);
            this.lblVip_no.Location = new Point(16, 15);
            this.lblVip_no.Name = "lblVip_no";
            this.lblVip_no.Size = new Size(90, 21);
            this.lblVip_no.TabIndex = 95;
            this.lblVip_no.Text = "礼券券号：";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new Font("微软雅黑", 12F);
            this.label3.Location = new Point(230, 50);
            this.label3.Name = "label3";
            this.label3.Size = new Size(106, 21);
            this.label3.TabIndex = 98;
            this.label3.Text = "礼券总面值：";
            // 
            // butQuery
            // 
            this.butQuery.BorderColor = Color.FromArgb(254, 178, 69);
            this.butQuery.BorderType = DockStyle.None;
            this.butQuery.BtnStyle = ButtonEx.ButtonStyle.Blue;
            this.butQuery.ButtonGotColor = Color.FromArgb(104, 164, 245);
            this.butQuery.ButtonLostColor = Color.FromArgb(60, 125, 214);
            this.butQuery.ButtonText = "查询";
            this.butQuery.buttonValue = null;
            this.butQuery.CornerRadius = 8;
            this.butQuery.ForeColor = Color.FromArgb(255, 255, 255);
            this.butQuery.ForeFont = new Font("微软雅黑", 12F);
            this.butQuery.Grp = 2;
            this.butQuery.Location = new Point(469, 6);
            this.butQuery.Name = "butQuery";
            this.butQuery.Size = new Size(85, 45);
            this.butQuery.TabIndex = 104;
            this.butQuery.TabStop = false;
            this.butQuery.Tag = "";
            this.butQuery.Text = "00";
            this.butQuery.TextAlign = ContentAlignment.MiddleCenter;
            this.butQuery.UseVisualStyleBackColor = true;
            this.butQuery.Click += new EventHandler(this.butQuery_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("微软雅黑", 12F);
            this.label1.Location = new Point(17, 50);
            this.label1.Name = "label1";
            this.label1.Size = new Size(90, 21);
            this.label1.TabIndex = 96;
            this.label1.Text = "应收金额：";
            // 
            // panelEx12
            // 
            this.panelEx12.BackColor = Color.White;
            this.panelEx12.BorderColor = Color.FromArgb(165, 172, 181);
            this.panelEx12.BorderType = DockStyle.None;
            this.panelEx12.Controls.Add(this.btnCloseGitFrm);
            this.panelEx12.Controls.Add(this.butCancel);
            this.panelEx12.Controls.Add(this.butSure);
            this.panelEx12.Dock = DockStyle.Bottom;
            this.panelEx12.Location = new Point(2, 529);
            this.panelEx12.Name = "panelEx12";
            this.panelEx12.Size = new Size(704, 69);
            this.panelEx12.TabIndex = 112;
            // 
            // btnCloseGitFrm
            // 
            this.btnCloseGitFrm.BorderColor = Color.FromArgb(254, 178, 69);
            this.btnCloseGitFrm.BorderType = DockStyle.None;
            this.btnCloseGitFrm.BtnStyle = ButtonEx.ButtonStyle.Orange;
            this.btnCloseGitFrm.ButtonGotColor = Color.FromArgb(252, 155, 101);
            this.btnCloseGitFrm.ButtonLostColor = Color.FromArgb(248, 123, 54);
            this.btnCloseGitFrm.ButtonText = "取消";
            this.btnCloseGitFrm.buttonValue = null;
            this.btnCloseGitFrm.CornerRadius = 8;
            this.btnCloseGitFrm.ForeColor = Color.FromArgb(255, 255, 255);
            this.btnCloseGitFrm.ForeFont = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btnCloseGitFrm.Grp = 2;
            this.btnCloseGitFrm.Location = new Point(414, 12);
            this.btnCloseGitFrm.Name = "btnCloseGitFrm";
            this.btnCloseGitFrm.Size = new Size(94, 50);
            this.btnCloseGitFrm.TabIndex = 109;
            this.btnCloseGitFrm.TabStop = false;
            this.btnCloseGitFrm.TextAlign = ContentAlignment.MiddleCenter;
            this.btnCloseGitFrm.UseVisualStyleBackColor = false;
            this.btnCloseGitFrm.Click += new EventHandler(this.btnCloseGitFrm_Click);
            // 
            // butCancel
            // 
            this.butCancel.BorderColor = Color.FromArgb(254, 178, 69);
            this.butCancel.BorderType = DockStyle.None;
            this.butCancel.BtnStyle = ButtonEx.ButtonStyle.Yellow;
            this.butCancel.ButtonGotColor = Color.FromArgb(246, 188, 121);
            this.butCancel.ButtonLostColor = Color.FromArgb(236, 162, 81);
            this.butCancel.ButtonText = "取消礼券";
            this.butCancel.buttonValue = null;
            this.butCancel.CornerRadius = 8;
            this.butCancel.ForeColor = Color.FromArgb(255, 255, 255);
            this.butCancel.ForeFont = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.butCancel.Grp = 2;
            this.butCancel.Location = new Point(591, 12);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new Size(94, 50);
            this.butCancel.TabIndex = 108;
            this.butCancel.TabStop = false;
            this.butCancel.TextAlign = ContentAlignment.MiddleCenter;
            this.butCancel.UseVisualStyleBackColor = false;
            this.butCancel.Click += new EventHandler(this.butCancel_Click);
            // 
            // butSure
            // 
            this.butSure.BorderColor = Color.FromArgb(254, 178, 69);
            this.butSure.BorderType = DockStyle.None;
            this.butSure.BtnStyle = ButtonEx.ButtonStyle.Blue;
            this.butSure.ButtonGotColor = Color.FromArgb(104, 164, 245);
            this.butSure.ButtonLostColor = Color.FromArgb(60, 125, 214);
            this.butSure.ButtonText = "确定";
            this.butSure.buttonValue = null;
            this.butSure.CornerRadius = 8;
            this.butSure.ForeColor = Color.FromArgb(255, 255, 255);
            this.butSure.ForeFont = new Font("微软雅黑", 12F);
            this.butSure.Grp = 2;
            this.butSure.Location = new Point(267, 12);
            this.butSure.Name = "butSure";
            this.butSure.Size = new Size(94, 50);
            this.butSure.TabIndex = 106;
            this.butSure.TabStop = false;
            this.butSure.Tag = "";
            this.butSure.Text = "00";
            this.butSure.TextAlign = ContentAlignment.MiddleCenter;
            this.butSure.UseVisualStyleBackColor = true;
            this.butSure.Click += new EventHandler(this.butSure_Click);
            // 
            // dataGridViewEx
            // 
            this.dataGridViewEx.AllowUserToAddRows = false;
            this.dataGridViewEx.AllowUserToDeleteRows = false;
            this.dataGridViewEx.AllowUserToResizeColumns = false;
            this.dataGridViewEx.AllowUserToResizeRows = false;
            this.dataGridViewEx.BackgroundColor = Color.White;
            this.dataGridViewEx.BorderStyle = BorderStyle.None;
            this.dataGridViewEx.CellBorderStyle = DataGridViewCellBorderStyle.None;
            this.dataGridViewEx.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            headerStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            headerStyle.BackColor = Color.FromArgb(252, 228, 216);
            headerStyle.Font = new Font("微软雅黑", 12F);
            headerStyle.ForeColor = SystemColors.WindowText;
            headerStyle.SelectionBackColor = SystemColors.Highlight;
            headerStyle.SelectionForeColor = SystemColors.HighlightText;
            headerStyle.WrapMode = DataGridViewTriState.True;
            this.dataGridViewEx.ColumnHeadersDefaultCellStyle = headerStyle;
            this.dataGridViewEx.ColumnHeadersHeight = 36;
            this.dataGridViewEx.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridViewEx.Columns.AddRange(new DataGridViewColumn[] {
            this.card_id,
            this.barcode,
            this.cp_value,
            this.end_date});
            cellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            cellStyle.BackColor = SystemColors.HighlightText;
            cellStyle.Font = new Font("微软雅黑", 12F);
            cellStyle.ForeColor = SystemColors.ControlText;
            cellStyle.SelectionBackColor = SystemColors.Highlight;
            cellStyle.SelectionForeColor = SystemColors.HighlightText;
            cellStyle.WrapMode = DataGridViewTriState.False;
            this.dataGridViewEx.DefaultCellStyle = cellStyle;
            this.dataGridViewEx.Dock = DockStyle.Fill;
            this.dataGridViewEx.EnableHeadersVisualStyles = false;
            this.dataGridViewEx.GridColor = Color.FromArgb(249, 249, 249);
            this.dataGridViewEx.Location = new Point(2, 136);
            this.dataGridViewEx.MultiSelect = false;
            this.dataGridViewEx.Name = "dataGridViewEx";
            this.dataGridViewEx.ReadOnly = true;
            this.dataGridViewEx.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            this.dataGridViewEx.RowHeadersVisible = false;
            this.dataGridViewEx.RowTemplate.Height = 52;
            this.dataGridViewEx.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewEx.ShowCellToolTips = false;
            this.dataGridViewEx.Size = new Size(704, 393);
            this.dataGridViewEx.TabIndex = 113;
            // 
            // card_id
            // 
            this.card_id.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.card_id.HeaderText = "礼券券号";
            this.card_id.Name = "card_id";
            this.card_id.ReadOnly = true;
            this.card_id.Resizable = DataGridViewTriState.False;
            this.card_id.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // barcode
            // 
            this.barcode.HeaderText = "条码";
            this.barcode.Name = "barcode";
            this.barcode.ReadOnly = true;
            this.barcode.Width = 262;
            // 
            // cp_value
            // 
            this.cp_value.HeaderText = "面值";
            this.cp_value.Name = "cp_value";
            this.cp_value.ReadOnly = true;
            this.cp_value.Resizable = DataGridViewTriState.False;
            this.cp_value.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.cp_value.Width = 80;
            // 
            // end_date
            // 
            this.end_date.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.end_date.HeaderText = "结束有效期";
            this.end_date.Name = "end_date";
            this.end_date.ReadOnly = true;
            this.end_date.Resizable = DataGridViewTriState.False;
            // 
            // FrmZDStampPay
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(708, 600);
            this.Controls.Add(this.dataGridViewEx);
            this.Controls.Add(this.panelEx12);
            this.Controls.Add(this.panelEx10);
            this.Name = "FrmZDStampPay";
            this.Text = "智鼎礼券支付";
            this.Load += new EventHandler(this.FrmZDStampPay_Load);
            this.Controls.SetChildIndex(this.pnlTitle, 0);
            this.Controls.SetChildIndex(this.panelEx10, 0);
            this.Controls.SetChildIndex(this.panelEx12, 0);
            this.Controls.SetChildIndex(this.dataGridViewEx, 0);
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            this.panelEx10.ResumeLayout(false);
            this.panelEx10.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.butQuery)).EndInit();
            this.panelEx12.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnCloseGitFrm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.butCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.butSure)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewEx)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
