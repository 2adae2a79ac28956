namespace MILELOR.Cloud.POS.SelfCash
{
    /// <summary>
    /// Designer half of the self-checkout sale screen. No designer file came with the code: this
    /// is the plainest layout of the controls that FrmMainSelfCash declares and uses (title bar,
    /// sale list with totals and scan box on the left, function buttons on the right, messages
    /// and the idle count-down at the bottom); the grid's columns are built by InitDataGridStyle.
    /// </summary>
    partial class FrmMainSelfCash
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tmrFocus = new System.Windows.Forms.Timer(this.components);
            this.tmrNow = new System.Windows.Forms.Timer(this.components);
            this.tmrBack = new System.Windows.Forms.Timer(this.components);
            this.pnlTitle = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.pnlPic = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.pnlButtom = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.pnlShowMsg = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.panelLine6 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.pnlBack = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.pnlRight = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.pnlRight_top = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.pnlRight_title = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.RightPanelBody = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.panelLine8 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.panelLine9 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.panelLine10 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.pnlmid = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.pnlLeft = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.pnlTotal = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.panelLine1 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.panelLine2 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.pnlBarcode = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.pnlbarcode_search = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.pnlBarCodeKey = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.pnlkeycode_pic = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.panelLine12 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.panelLine14 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.pnlBags = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.pnlPay = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.pnlBKHelp = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.btnVip = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnToken = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnMore = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnBarcode = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnClear = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnDel = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnQuantity = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnPay = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.lblTime = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lblOperId = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.lblJh = new System.Windows.Forms.Label();
            this.lblVip = new System.Windows.Forms.Label();
            this.lblShowMsg = new System.Windows.Forms.Label();
            this.lblMsg = new System.Windows.Forms.Label();
            this.lblBack_lab1 = new System.Windows.Forms.Label();
            this.lblBack = new System.Windows.Forms.Label();
            this.lblBack_lab2 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblTotal = new System.Windows.Forms.Label();
            this.lblTotalJS = new System.Windows.Forms.Label();
            this.lblTotalQty = new System.Windows.Forms.Label();
            this.txtBarcode = new MILELOR.Cloud.POS.ControlEx.TextBoxEx(this.components);
            this.pnlSaleDetails = new System.Windows.Forms.Panel();
            this.dgvSaleDetail = new System.Windows.Forms.DataGridView();
            this.uTotalAmt = new MILELOR.Cloud.POS.ControlEx.UserAmt();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSaleDetail)).BeginInit();
            this.SuspendLayout();
            // 
            // tmrFocus
            // 
            this.tmrFocus.Enabled = true;
            this.tmrFocus.Interval = 1000;
            this.tmrFocus.Tick += new System.EventHandler(this.tmrFocus_Tick);
            // 
            // tmrNow
            // 
            this.tmrNow.Enabled = true;
            this.tmrNow.Interval = 500;
            this.tmrNow.Tick += new System.EventHandler(this.tmrNow_Tick);
            // 
            // tmrBack
            // 
            this.tmrBack.Interval = 1000;
            this.tmrBack.Tick += new System.EventHandler(this.tmrBack_Tick);
            // 
            // lblTime
            // 
            this.lblTime.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblTime.Size = new System.Drawing.Size(220, 30);
            this.lblTime.Text = "";
            this.lblTime.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.lblTime.Name = "lblTime";
            // 
            // lblVip
            // 
            this.lblVip.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblVip.Size = new System.Drawing.Size(200, 30);
            this.lblVip.Text = "";
            this.lblVip.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.lblVip.Name = "lblVip";
            // 
            // lblJh
            // 
            this.lblJh.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblJh.Size = new System.Drawing.Size(80, 30);
            this.lblJh.Text = "";
            this.lblJh.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.lblJh.Name = "lblJh";
            // 
            // label4
            // 
            this.label4.Dock = System.Windows.Forms.DockStyle.Left;
            this.label4.Size = new System.Drawing.Size(60, 30);
            this.label4.Text = "机号:";
            this.label4.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label4.Name = "label4";
            // 
            // lblOperId
            // 
            this.lblOperId.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblOperId.Size = new System.Drawing.Size(100, 30);
            this.lblOperId.Text = "";
            this.lblOperId.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.lblOperId.Name = "lblOperId";
            // 
            // label1
            // 
            this.label1.Dock = System.Windows.Forms.DockStyle.Left;
            this.label1.Size = new System.Drawing.Size(70, 30);
            this.label1.Text = "收银员:";
            this.label1.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label1.Name = "label1";
            this.lblTime.ForeColor = System.Drawing.Color.White;
            this.lblTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblVip.ForeColor = System.Drawing.Color.White;
            this.lblVip.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblJh.ForeColor = System.Drawing.Color.White;
            this.lblJh.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label4.ForeColor = System.Drawing.Color.White;
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblOperId.ForeColor = System.Drawing.Color.White;
            this.lblOperId.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlTitle
            // 
            this.pnlTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTitle.Size = new System.Drawing.Size(100, 50);
            this.pnlTitle.Name = "pnlTitle";
            this.pnlTitle.Controls.AddRange(new System.Windows.Forms.Control[] { this.lblTime, this.lblVip, this.lblJh, this.label4, this.lblOperId, this.label1 });
            // 
            // pnlPic
            // 
            this.pnlPic.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlPic.Size = new System.Drawing.Size(100, 10);
            this.pnlPic.Name = "pnlPic";
            // 
            // lblShowMsg
            // 
            this.lblShowMsg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblShowMsg.Text = "";
            this.lblShowMsg.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.lblShowMsg.Name = "lblShowMsg";
            // 
            // pnlShowMsg
            // 
            this.pnlShowMsg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlShowMsg.Name = "pnlShowMsg";
            this.pnlShowMsg.Controls.Add(this.lblShowMsg);
            // 
            // lblMsg
            // 
            this.lblMsg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblMsg.Text = "";
            this.lblMsg.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.lblMsg.Name = "lblMsg";
            // 
            // panelLine6
            // 
            this.panelLine6.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelLine6.Size = new System.Drawing.Size(400, 30);
            this.panelLine6.Name = "panelLine6";
            this.panelLine6.Controls.Add(this.lblMsg);
            // 
            // lblBack_lab2
            // 
            this.lblBack_lab2.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblBack_lab2.Size = new System.Drawing.Size(110, 30);
            this.lblBack_lab2.Text = "秒后返回";
            this.lblBack_lab2.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.lblBack_lab2.Name = "lblBack_lab2";
            // 
            // lblBack
            // 
            this.lblBack.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblBack.Size = new System.Drawing.Size(50, 30);
            this.lblBack.Text = "";
            this.lblBack.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.lblBack.Name = "lblBack";
            // 
            // lblBack_lab1
            // 
            this.lblBack_lab1.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblBack_lab1.Size = new System.Drawing.Size(40, 30);
            this.lblBack_lab1.Text = "还有";
            this.lblBack_lab1.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.lblBack_lab1.Name = "lblBack_lab1";
            // 
            // pnlBack
            // 
            this.pnlBack.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlBack.Size = new System.Drawing.Size(200, 30);
            this.pnlBack.Name = "pnlBack";
            this.pnlBack.Controls.AddRange(new System.Windows.Forms.Control[] { this.lblBack_lab2, this.lblBack, this.lblBack_lab1 });
            this.pnlBack.Click += new System.EventHandler(this.pnlBack_Click);
            // 
            // pnlButtom
            // 
            this.pnlButtom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButtom.Size = new System.Drawing.Size(100, 50);
            this.pnlButtom.Name = "pnlButtom";
            this.pnlButtom.Controls.AddRange(new System.Windows.Forms.Control[] { this.pnlShowMsg, this.panelLine6, this.pnlBack });
            // 
            // label2
            // 
            this.label2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label2.Text = "功能";
            this.label2.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.label2.Name = "label2";
            // 
            // pnlRight_title
            // 
            this.pnlRight_title.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlRight_title.Name = "pnlRight_title";
            this.pnlRight_title.Controls.Add(this.label2);
            // 
            // pnlRight_top
            // 
            this.pnlRight_top.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlRight_top.Size = new System.Drawing.Size(100, 50);
            this.pnlRight_top.Name = "pnlRight_top";
            this.pnlRight_top.Controls.Add(this.pnlRight_title);
            // 
            // btnVip
            // 
            this.btnVip.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnVip.Size = new System.Drawing.Size(100, 70);
            this.btnVip.Text = "会员";
            this.btnVip.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.btnVip.Name = "btnVip";
            this.btnVip.Click += new System.EventHandler(this.btnVip_Click);
            // 
            // btnToken
            // 
            this.btnToken.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnToken.Size = new System.Drawing.Size(100, 70);
            this.btnToken.Text = "代金券";
            this.btnToken.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.btnToken.Name = "btnToken";
            this.btnToken.Click += new System.EventHandler(this.btnToken_Click);
            // 
            // btnBarcode
            // 
            this.btnBarcode.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnBarcode.Size = new System.Drawing.Size(100, 70);
            this.btnBarcode.Text = "输入条码";
            this.btnBarcode.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.btnBarcode.Name = "btnBarcode";
            this.btnBarcode.Click += new System.EventHandler(this.btnBarcode_Click);
            // 
            // btnQuantity
            // 
            this.btnQuantity.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnQuantity.Size = new System.Drawing.Size(100, 70);
            this.btnQuantity.Text = "数量";
            this.btnQuantity.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.btnQuantity.Name = "btnQuantity";
            this.btnQuantity.Click += new System.EventHandler(this.bntQty_Click);
            // 
            // btnDel
            // 
            this.btnDel.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnDel.Size = new System.Drawing.Size(100, 70);
            this.btnDel.Text = "删除";
            this.btnDel.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.btnDel.Name = "btnDel";
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // btnClear
            // 
            this.btnClear.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnClear.Size = new System.Drawing.Size(100, 70);
            this.btnClear.Text = "清空";
            this.btnClear.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.btnClear.Name = "btnClear";
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // btnMore
            // 
            this.btnMore.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnMore.Size = new System.Drawing.Size(100, 70);
            this.btnMore.Text = "更多";
            this.btnMore.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.btnMore.Name = "btnMore";
            this.btnMore.Click += new System.EventHandler(this.btnMore_Click);
            // 
            // panelLine8
            // 
            this.panelLine8.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine8.Size = new System.Drawing.Size(100, 10);
            this.panelLine8.Name = "panelLine8";
            // 
            // panelLine9
            // 
            this.panelLine9.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine9.Size = new System.Drawing.Size(100, 10);
            this.panelLine9.Name = "panelLine9";
            // 
            // panelLine10
            // 
            this.panelLine10.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine10.Size = new System.Drawing.Size(100, 10);
            this.panelLine10.Name = "panelLine10";
            // 
            // RightPanelBody
            // 
            this.RightPanelBody.Dock = System.Windows.Forms.DockStyle.Fill;
            this.RightPanelBody.Name = "RightPanelBody";
            this.RightPanelBody.Controls.AddRange(new System.Windows.Forms.Control[] { this.btnMore, this.panelLine10, this.btnClear, this.btnDel, this.panelLine9, this.btnQuantity, this.btnBarcode, this.panelLine8, this.btnToken, this.btnVip });
            // 
            // pnlmid
            // 
            this.pnlmid.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlmid.Size = new System.Drawing.Size(10, 30);
            this.pnlmid.Name = "pnlmid";
            // 
            // pnlRight
            // 
            this.pnlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlRight.Size = new System.Drawing.Size(220, 30);
            this.pnlRight.Name = "pnlRight";
            this.pnlRight.Controls.AddRange(new System.Windows.Forms.Control[] { this.RightPanelBody, this.pnlRight_top, this.pnlmid });
            // 
            // dgvSaleDetail
            // 
            this.dgvSaleDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvSaleDetail.Name = "dgvSaleDetail";
            this.dgvSaleDetail.AllowUserToAddRows = false;
            this.dgvSaleDetail.AllowUserToDeleteRows = false;
            this.dgvSaleDetail.AllowUserToResizeRows = false;
            this.dgvSaleDetail.AutoGenerateColumns = false;
            this.dgvSaleDetail.BackgroundColor = System.Drawing.Color.White;
            this.dgvSaleDetail.MultiSelect = false;
            this.dgvSaleDetail.ReadOnly = true;
            this.dgvSaleDetail.RowHeadersVisible = false;
            this.dgvSaleDetail.RowTemplate.Height = 40;
            this.dgvSaleDetail.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // pnlSaleDetails
            // 
            this.pnlSaleDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSaleDetails.Name = "pnlSaleDetails";
            this.pnlSaleDetails.Controls.Add(this.dgvSaleDetail);
            // 
            // lblTotalQty
            // 
            this.lblTotalQty.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblTotalQty.Size = new System.Drawing.Size(160, 30);
            this.lblTotalQty.Text = "";
            this.lblTotalQty.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.lblTotalQty.Name = "lblTotalQty";
            // 
            // lblTotalJS
            // 
            this.lblTotalJS.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblTotalJS.Size = new System.Drawing.Size(160, 30);
            this.lblTotalJS.Text = "";
            this.lblTotalJS.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.lblTotalJS.Name = "lblTotalJS";
            // 
            // lblTotal
            // 
            this.lblTotal.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblTotal.Size = new System.Drawing.Size(90, 30);
            this.lblTotal.Text = "合计:";
            this.lblTotal.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.lblTotal.Name = "lblTotal";
            // 
            // uTotalAmt
            // 
            this.uTotalAmt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uTotalAmt.Name = "uTotalAmt";
            // 
            // panelLine1
            // 
            this.panelLine1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine1.Size = new System.Drawing.Size(100, 5);
            this.panelLine1.Name = "panelLine1";
            // 
            // panelLine2
            // 
            this.panelLine2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelLine2.Size = new System.Drawing.Size(100, 5);
            this.panelLine2.Name = "panelLine2";
            // 
            // pnlTotal
            // 
            this.pnlTotal.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlTotal.Size = new System.Drawing.Size(100, 60);
            this.pnlTotal.Name = "pnlTotal";
            this.pnlTotal.Controls.AddRange(new System.Windows.Forms.Control[] { this.uTotalAmt, this.lblTotalQty, this.lblTotalJS, this.lblTotal, this.panelLine1, this.panelLine2 });
            // 
            // txtBarcode
            // 
            this.txtBarcode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtBarcode.Font = new System.Drawing.Font("微软雅黑", 18F);
            this.txtBarcode.Name = "txtBarcode";
            this.txtBarcode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtBarcode_KeyDown);
            // 
            // pnlbarcode_search
            // 
            this.pnlbarcode_search.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlbarcode_search.Name = "pnlbarcode_search";
            this.pnlbarcode_search.Controls.Add(this.txtBarcode);
            // 
            // pnlkeycode_pic
            // 
            this.pnlkeycode_pic.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlkeycode_pic.Size = new System.Drawing.Size(60, 30);
            this.pnlkeycode_pic.Name = "pnlkeycode_pic";
            // 
            // pnlBarCodeKey
            // 
            this.pnlBarCodeKey.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlBarCodeKey.Size = new System.Drawing.Size(60, 30);
            this.pnlBarCodeKey.Name = "pnlBarCodeKey";
            this.pnlBarCodeKey.Click += new System.EventHandler(this.pnlBarCodeKey_Click);
            // 
            // panelLine12
            // 
            this.panelLine12.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine12.Size = new System.Drawing.Size(100, 5);
            this.panelLine12.Name = "panelLine12";
            // 
            // panelLine14
            // 
            this.panelLine14.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelLine14.Size = new System.Drawing.Size(100, 5);
            this.panelLine14.Name = "panelLine14";
            // 
            // pnlBarcode
            // 
            this.pnlBarcode.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBarcode.Size = new System.Drawing.Size(100, 60);
            this.pnlBarcode.Name = "pnlBarcode";
            this.pnlBarcode.Controls.AddRange(new System.Windows.Forms.Control[] { this.pnlbarcode_search, this.pnlkeycode_pic, this.pnlBarCodeKey, this.panelLine12, this.panelLine14 });
            // 
            // btnPay
            // 
            this.btnPay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnPay.Text = "结算";
            this.btnPay.Font = new System.Drawing.Font("微软雅黑", 20F);
            this.btnPay.Name = "btnPay";
            this.btnPay.Click += new System.EventHandler(this.btnPay_Click);
            // 
            // pnlPay
            // 
            this.pnlPay.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlPay.Size = new System.Drawing.Size(220, 30);
            this.pnlPay.Name = "pnlPay";
            this.pnlPay.Controls.Add(this.btnPay);
            // 
            // pnlBags
            // 
            this.pnlBags.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlBags.Size = new System.Drawing.Size(100, 30);
            this.pnlBags.Name = "pnlBags";
            // 
            // pnlLeft
            // 
            this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlLeft.Name = "pnlLeft";
            this.pnlLeft.Controls.AddRange(new System.Windows.Forms.Control[] { this.pnlSaleDetails, this.pnlTotal, this.pnlBarcode });
            this.pnlBarcode.Controls.Add(this.pnlPay);
            this.pnlTotal.Controls.Add(this.pnlBags);
            // 
            // pnlBKHelp
            // 
            this.pnlBKHelp.Name = "pnlBKHelp";
            this.pnlBKHelp.Visible = false;
            this.pnlBKHelp.Location = new System.Drawing.Point(0, 0);
            this.pnlBKHelp.Size = new System.Drawing.Size(1024, 768);
            this.pnlBKHelp.Click += new System.EventHandler(this.pnlBKHelp_Click);
            // 
            // FrmMainSelfCash
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(50, 50, 50);
            this.ClientSize = new System.Drawing.Size(1024, 768);
            this.Controls.Add(this.pnlBKHelp);
            this.Controls.Add(this.pnlLeft);
            this.Controls.Add(this.pnlRight);
            this.Controls.Add(this.pnlButtom);
            this.Controls.Add(this.pnlPic);
            this.Controls.Add(this.pnlTitle);
            this.KeyPreview = true;
            this.Name = "FrmMainSelfCash";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "自助收银";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.FrmMainSelfCash_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmMainSelfCash_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.dgvSaleDetail)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
