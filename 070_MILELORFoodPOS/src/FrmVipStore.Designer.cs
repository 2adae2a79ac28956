using System.Drawing;
using MILELOR.Food.ControlEx;

namespace MILELOR.Food.POS
{
    partial class FrmVipStore
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnexEse = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnGive = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnSale = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.txtRemark = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.txtGive = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.txtStore = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.cmbPayType = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.rbtSub = new System.Windows.Forms.RadioButton();
            this.rbtAdd = new System.Windows.Forms.RadioButton();
            this.lblLeastAmt = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.lblAmt = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.lblVipName = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.lblVipNo = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.labelEx4 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.labelEx3 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.labelEx2 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.labelEx1 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.btnKeyboard = new MILELOR.Food.ControlEx.ButtonForImage();
            this.btnKey = new MILELOR.Food.ControlEx.ButtonForImage();
            this.btnKeyboard2 = new MILELOR.Food.ControlEx.ButtonForImage();
            this.labelEx5 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.labelEx6 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.pnlPay = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.butSFZFPay = new MILELOR.Food.ControlEx.ButtonForImage();
            this.pnlTitle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnexEse)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnGive)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSale)).BeginInit();
            this.pnlPay.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTitle
            // 
            this.pnlTitle.Size = new System.Drawing.Size(489, 47);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(453, 0);
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(126, 25);
            this.lblTitle.Text = "会员储值加减";
            // 
            // btnexEse
            // 
            this.btnexEse.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.btnexEse.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnexEse.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.YellowButton;
            this.btnexEse.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(188)))), ((int)(((byte)(121)))));
            this.btnexEse.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(162)))), ((int)(((byte)(81)))));
            this.btnexEse.ButtonText = "取消[Esc]";
            this.btnexEse.buttonValue = null;
            this.btnexEse.CornerRadius = 8;
            this.btnexEse.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnexEse.ForeFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnexEse.Grp = 2;
            this.btnexEse.Location = new System.Drawing.Point(262, 433);
            this.btnexEse.Name = "btnexEse";
            this.btnexEse.Size = new System.Drawing.Size(120, 57);
            this.btnexEse.TabIndex = 132;
            this.btnexEse.TabStop = false;
            this.btnexEse.Tag = "cancel";
            this.btnexEse.Text = "取消";
            this.btnexEse.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnexEse.UseVisualStyleBackColor = true;
            this.btnexEse.Click += new System.EventHandler(this.btnexEse_Click);
            // 
            // btnGive
            // 
            this.btnGive.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.btnGive.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnGive.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.OrangeButton;
            this.btnGive.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(155)))), ((int)(((byte)(101)))));
            this.btnGive.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(123)))), ((int)(((byte)(54)))));
            this.btnGive.ButtonText = "赠送方案";
            this.btnGive.buttonValue = null;
            this.btnGive.CornerRadius = 8;
            this.btnGive.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnGive.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnGive.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold);
            this.btnGive.Grp = 2;
            this.btnGive.Location = new System.Drawing.Point(324, 268);
            this.btnGive.Name = "btnGive";
            this.btnGive.Size = new System.Drawing.Size(106, 44);
            this.btnGive.TabIndex = 131;
            this.btnGive.TabStop = false;
            this.btnGive.Text = "群删";
            this.btnGive.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnGive.UseVisualStyleBackColor = false;
            this.btnGive.Click += new System.EventHandler(this.btnGive_Click);
            // 
            // btnSale
            // 
            this.btnSale.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.btnSale.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnSale.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.BlueButton;
            this.btnSale.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(104)))), ((int)(((byte)(164)))), ((int)(((byte)(245)))));
            this.btnSale.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(125)))), ((int)(((byte)(214)))));
            this.btnSale.ButtonText = "储值加减[F10]";
            this.btnSale.buttonValue = null;
            this.btnSale.CornerRadius = 8;
            this.btnSale.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSale.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnSale.ForeFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnSale.Grp = 2;
            this.btnSale.Location = new System.Drawing.Point(71, 433);
            this.btnSale.Name = "btnSale";
            this.btnSale.Size = new System.Drawing.Size(158, 57);
            this.btnSale.TabIndex = 130;
            this.btnSale.TabStop = false;
            this.btnSale.Text = "落单";
            this.btnSale.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSale.UseVisualStyleBackColor = false;
            this.btnSale.Click += new System.EventHandler(this.btnSale_Click);
            // 
            // txtRemark
            // 
            this.txtRemark.EnterToTab = false;
            this.txtRemark.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.txtRemark.Location = new System.Drawing.Point(118, 323);
            this.txtRemark.Multiline = true;
            this.txtRemark.Name = "txtRemark";
            this.txtRemark.Size = new System.Drawing.Size(264, 85);
            this.txtRemark.TabIndex = 122;
            // 
            // txtGive
            // 
            this.txtGive.EnterToTab = false;
            this.txtGive.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.txtGive.Location = new System.Drawing.Point(118, 280);
            this.txtGive.Name = "txtGive";
            this.txtGive.Size = new System.Drawing.Size(152, 29);
            this.txtGive.TabIndex = 121;
            // 
            // txtStore
            // 
            this.txtStore.EnterToTab = false;
            this.txtStore.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.txtStore.Location = new System.Drawing.Point(118, 237);
            this.txtStore.Name = "txtStore";
            this.txtStore.Size = new System.Drawing.Size(152, 29);
            this.txtStore.TabIndex = 120;
            this.txtStore.TextChanged += new System.EventHandler(this.txtStore_TextChanged);
            this.txtStore.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtStore_KeyDown);
            this.txtStore.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtStore_KeyPress);
            this.txtStore.Leave += new System.EventHandler(this.txtStore_Leave);
            // 
            // cmbPayType
            // 
            this.cmbPayType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPayType.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cmbPayType.ForeColor = System.Drawing.Color.Black;
            this.cmbPayType.FormattingEnabled = true;
            this.cmbPayType.Location = new System.Drawing.Point(117, 195);
            this.cmbPayType.Name = "cmbPayType";
            this.cmbPayType.Size = new System.Drawing.Size(153, 29);
            this.cmbPayType.TabIndex = 125;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label8.ForeColor = System.Drawing.Color.Black;
            this.label8.Location = new System.Drawing.Point(23, 195);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(90, 21);
            this.label8.TabIndex = 126;
            this.label8.Text = "付款方式：";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label5.ForeColor = System.Drawing.Color.Black;
            this.label5.Location = new System.Drawing.Point(55, 326);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(58, 21);
            this.label5.TabIndex = 125;
            this.label5.Text = "备注：";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label7.ForeColor = System.Drawing.Color.Black;
            this.label7.Location = new System.Drawing.Point(23, 281);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(90, 21);
            this.label7.TabIndex = 123;
            this.label7.Text = "赠送金额：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(23, 238);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(90, 21);
            this.label2.TabIndex = 124;
            this.label2.Text = "充值金额：";
            // 
            // rbtSub
            // 
            this.rbtSub.AutoSize = true;
            this.rbtSub.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.rbtSub.ForeColor = System.Drawing.Color.Black;
            this.rbtSub.Location = new System.Drawing.Point(208, 150);
            this.rbtSub.Name = "rbtSub";
            this.rbtSub.Size = new System.Drawing.Size(92, 26);
            this.rbtSub.TabIndex = 124;
            this.rbtSub.Tag = "SubStore";
            this.rbtSub.Text = "减少储值";
            this.rbtSub.UseVisualStyleBackColor = true;
            this.rbtSub.CheckedChanged += new System.EventHandler(this.rbtSub_CheckedChanged);
            // 
            // rbtAdd
            // 
            this.rbtAdd.AutoSize = true;
            this.rbtAdd.Checked = true;
            this.rbtAdd.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.rbtAdd.ForeColor = System.Drawing.Color.Black;
            this.rbtAdd.Location = new System.Drawing.Point(84, 150);
            this.rbtAdd.Name = "rbtAdd";
            this.rbtAdd.Size = new System.Drawing.Size(92, 26);
            this.rbtAdd.TabIndex = 123;
            this.rbtAdd.TabStop = true;
            this.rbtAdd.Tag = "AddStore";
            this.rbtAdd.Text = "增加储值";
            this.rbtAdd.UseVisualStyleBackColor = true;
            this.rbtAdd.CheckedChanged += new System.EventHandler(this.rbtAdd_CheckedChanged);
            // 
            // lblLeastAmt
            // 
            this.lblLeastAmt.AutoSize = true;
            this.lblLeastAmt.BackColor = System.Drawing.Color.Transparent;
            this.lblLeastAmt.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblLeastAmt.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblLeastAmt.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.lblLeastAmt.ForeColor = System.Drawing.Color.Black;
            this.lblLeastAmt.Location = new System.Drawing.Point(352, 97);
            this.lblLeastAmt.Name = "lblLeastAmt";
            this.lblLeastAmt.Size = new System.Drawing.Size(99, 21);
            this.lblLeastAmt.TabIndex = 119;
            this.lblLeastAmt.Text = "lblLeastAmt";
            // 
            // lblAmt
            // 
            this.lblAmt.AutoSize = true;
            this.lblAmt.BackColor = System.Drawing.Color.Transparent;
            this.lblAmt.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblAmt.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblAmt.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.lblAmt.ForeColor = System.Drawing.Color.Black;
            this.lblAmt.Location = new System.Drawing.Point(118, 97);
            this.lblAmt.Name = "lblAmt";
            this.lblAmt.Size = new System.Drawing.Size(60, 21);
            this.lblAmt.TabIndex = 118;
            this.lblAmt.Text = "lblAmt";
            // 
            // lblVipName
            // 
            this.lblVipName.AutoSize = true;
            this.lblVipName.BackColor = System.Drawing.Color.Transparent;
            this.lblVipName.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblVipName.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblVipName.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.lblVipName.ForeColor = System.Drawing.Color.Black;
            this.lblVipName.Location = new System.Drawing.Point(352, 63);
            this.lblVipName.Name = "lblVipName";
            this.lblVipName.Size = new System.Drawing.Size(99, 21);
            this.lblVipName.TabIndex = 117;
            this.lblVipName.Text = "lblVipName";
            // 
            // lblVipNo
            // 
            this.lblVipNo.AutoSize = true;
            this.lblVipNo.BackColor = System.Drawing.Color.Transparent;
            this.lblVipNo.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblVipNo.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblVipNo.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.lblVipNo.ForeColor = System.Drawing.Color.Black;
            this.lblVipNo.Location = new System.Drawing.Point(118, 63);
            this.lblVipNo.Name = "lblVipNo";
            this.lblVipNo.Size = new System.Drawing.Size(76, 21);
            this.lblVipNo.TabIndex = 116;
            this.lblVipNo.Text = "lblVipNo";
            // 
            // labelEx4
            // 
            this.labelEx4.AutoSize = true;
            this.labelEx4.BackColor = System.Drawing.Color.Transparent;
            this.labelEx4.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx4.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx4.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.labelEx4.ForeColor = System.Drawing.Color.Black;
            this.labelEx4.Location = new System.Drawing.Point(259, 97);
            this.labelEx4.Name = "labelEx4";
            this.labelEx4.Size = new System.Drawing.Size(90, 21);
            this.labelEx4.TabIndex = 115;
            this.labelEx4.Text = "保底金额：";
            // 
            // labelEx3
            // 
            this.labelEx3.AutoSize = true;
            this.labelEx3.BackColor = System.Drawing.Color.Transparent;
            this.labelEx3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx3.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx3.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.labelEx3.ForeColor = System.Drawing.Color.Black;
            this.labelEx3.Location = new System.Drawing.Point(53, 97);
            this.labelEx3.Name = "labelEx3";
            this.labelEx3.Size = new System.Drawing.Size(58, 21);
            this.labelEx3.TabIndex = 114;
            this.labelEx3.Text = "余额：";
            // 
            // labelEx2
            // 
            this.labelEx2.AutoSize = true;
            this.labelEx2.BackColor = System.Drawing.Color.Transparent;
            this.labelEx2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx2.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx2.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.labelEx2.ForeColor = System.Drawing.Color.Black;
            this.labelEx2.Location = new System.Drawing.Point(287, 63);
            this.labelEx2.Name = "labelEx2";
            this.labelEx2.Size = new System.Drawing.Size(58, 21);
            this.labelEx2.TabIndex = 113;
            this.labelEx2.Text = "姓名：";
            // 
            // labelEx1
            // 
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx1.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.labelEx1.ForeColor = System.Drawing.Color.Black;
            this.labelEx1.Location = new System.Drawing.Point(39, 63);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(74, 21);
            this.labelEx1.TabIndex = 112;
            this.labelEx1.Text = "会员号：";
            // 
            // btnKeyboard
            // 
            this.btnKeyboard.BackImage = global::MILELOR.Food.POS.ResourcesEx.Properties.Resources.keyword;
            this.btnKeyboard.BorderColor = System.Drawing.Color.Transparent;
            this.btnKeyboard.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnKeyboard.ButtonText = "";
            this.btnKeyboard.CornerRadius = 8;
            this.btnKeyboard.FontColor = System.Drawing.Color.Transparent;
            this.btnKeyboard.ForeColor = System.Drawing.Color.Transparent;
            this.btnKeyboard.GotColor = System.Drawing.Color.Transparent;
            this.btnKeyboard.Grp = 1;
            this.btnKeyboard.ImageDock = System.Windows.Forms.DockStyle.None;
            this.btnKeyboard.Location = new System.Drawing.Point(271, 276);
            this.btnKeyboard.LostColor = System.Drawing.Color.Transparent;
            this.btnKeyboard.Name = "btnKeyboard";
            this.btnKeyboard.Size = new System.Drawing.Size(48, 38);
            this.btnKeyboard.TabIndex = 133;
            this.btnKeyboard.TextFont = new System.Drawing.Font("黑体", 11F);
            this.btnKeyboard.Click += new System.EventHandler(this.btnKeyboard_Click);
            // 
            // btnKey
            // 
            this.btnKey.BackImage = global::MILELOR.Food.POS.ResourcesEx.Properties.Resources.keyword;
            this.btnKey.BorderColor = System.Drawing.Color.Transparent;
            this.btnKey.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnKey.ButtonText = "";
            this.btnKey.CornerRadius = 8;
            this.btnKey.FontColor = System.Drawing.Color.Transparent;
            this.btnKey.ForeColor = System.Drawing.Color.Transparent;
            this.btnKey.GotColor = System.Drawing.Color.Transparent;
            this.btnKey.Grp = 1;
            this.btnKey.ImageDock = System.Windows.Forms.DockStyle.None;
            this.btnKey.Location = new System.Drawing.Point(272, 232);
            this.btnKey.LostColor = System.Drawing.Color.Transparent;
            this.btnKey.Name = "btnKey";
            this.btnKey.Size = new System.Drawing.Size(48, 38);
            this.btnKey.TabIndex = 134;
            this.btnKey.TextFont = new System.Drawing.Font("黑体", 11F);
            this.btnKey.Click += new System.EventHandler(this.btnKey_Click);
            // 
            // btnKeyboard2
            // 
            this.btnKeyboard2.BackImage = global::MILELOR.Food.POS.ResourcesEx.Properties.Resources.keyword;
            this.btnKeyboard2.BorderColor = System.Drawing.Color.Transparent;
            this.btnKeyboard2.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnKeyboard2.ButtonText = "";
            this.btnKeyboard2.CornerRadius = 8;
            this.btnKeyboard2.FontColor = System.Drawing.Color.Transparent;
            this.btnKeyboard2.ForeColor = System.Drawing.Color.Transparent;
            this.btnKeyboard2.GotColor = System.Drawing.Color.Transparent;
            this.btnKeyboard2.Grp = 1;
            this.btnKeyboard2.ImageDock = System.Windows.Forms.DockStyle.None;
            this.btnKeyboard2.Location = new System.Drawing.Point(393, 323);
            this.btnKeyboard2.LostColor = System.Drawing.Color.Transparent;
            this.btnKeyboard2.Name = "btnKeyboard2";
            this.btnKeyboard2.Size = new System.Drawing.Size(48, 38);
            this.btnKeyboard2.TabIndex = 135;
            this.btnKeyboard2.TextFont = new System.Drawing.Font("黑体", 11F);
            this.btnKeyboard2.Click += new System.EventHandler(this.btnKeyboard2_Click);
            // 
            // labelEx5
            // 
            this.labelEx5.AutoSize = true;
            this.labelEx5.BackColor = System.Drawing.Color.Transparent;
            this.labelEx5.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx5.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx5.Location = new System.Drawing.Point(8, 127);
            this.labelEx5.Name = "labelEx5";
            this.labelEx5.Size = new System.Drawing.Size(551, 12);
            this.labelEx5.TabIndex = 223;
            this.labelEx5.Text = "-------------------------------------------------------------------------------------------";
            // 
            // labelEx6
            // 
            this.labelEx6.AutoSize = true;
            this.labelEx6.BackColor = System.Drawing.Color.Transparent;
            this.labelEx6.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx6.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx6.Location = new System.Drawing.Point(8, 416);
            this.labelEx6.Name = "labelEx6";
            this.labelEx6.Size = new System.Drawing.Size(551, 12);
            this.labelEx6.TabIndex = 224;
            this.labelEx6.Text = "-------------------------------------------------------------------------------------------";
            // 
            // pnlPay
            // 
            this.pnlPay.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlPay.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlPay.Controls.Add(this.butSFZFPay);
            this.pnlPay.Location = new System.Drawing.Point(306, 142);
            this.pnlPay.Name = "pnlPay";
            this.pnlPay.Size = new System.Drawing.Size(182, 84);
            this.pnlPay.TabIndex = 225;
            this.pnlPay.Visible = false;
            // 
            // butSFZFPay
            // 
            this.butSFZFPay.BackImage = global::MILELOR.Food.POS.ResourcesEx.Properties.Resources.RMB;
            this.butSFZFPay.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(196)))), ((int)(((byte)(194)))));
            this.butSFZFPay.BorderType = System.Windows.Forms.DockStyle.None;
            this.butSFZFPay.ButtonText = "三方支付";
            this.butSFZFPay.CornerRadius = 8;
            this.butSFZFPay.Font = new System.Drawing.Font("微软雅黑", 10.5F);
            this.butSFZFPay.FontColor = System.Drawing.Color.Black;
            this.butSFZFPay.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(187)))), ((int)(((byte)(146)))));
            this.butSFZFPay.Grp = 1;
            this.butSFZFPay.ImageDock = System.Windows.Forms.DockStyle.None;
            this.butSFZFPay.Location = new System.Drawing.Point(3, 8);
            this.butSFZFPay.LostColor = System.Drawing.Color.White;
            this.butSFZFPay.Name = "butSFZFPay";
            this.butSFZFPay.Size = new System.Drawing.Size(83, 69);
            this.butSFZFPay.TabIndex = 8;
            this.butSFZFPay.Tag = "Account";
            this.butSFZFPay.TextFont = new System.Drawing.Font("微软雅黑", 11F);
            this.butSFZFPay.Load += new System.EventHandler(this.butSFZFPay_Load);
            this.butSFZFPay.Click += new System.EventHandler(this.butSFZFPay_Click);
            // 
            // FrmVipStore
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(493, 508);
            this.Controls.Add(this.pnlPay);
            this.Controls.Add(this.labelEx6);
            this.Controls.Add(this.labelEx5);
            this.Controls.Add(this.btnKey);
            this.Controls.Add(this.btnKeyboard2);
            this.Controls.Add(this.btnKeyboard);
            this.Controls.Add(this.btnGive);
            this.Controls.Add(this.btnexEse);
            this.Controls.Add(this.btnSale);
            this.Controls.Add(this.txtRemark);
            this.Controls.Add(this.txtGive);
            this.Controls.Add(this.txtStore);
            this.Controls.Add(this.cmbPayType);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.rbtSub);
            this.Controls.Add(this.rbtAdd);
            this.Controls.Add(this.lblLeastAmt);
            this.Controls.Add(this.lblAmt);
            this.Controls.Add(this.lblVipName);
            this.Controls.Add(this.lblVipNo);
            this.Controls.Add(this.labelEx4);
            this.Controls.Add(this.labelEx3);
            this.Controls.Add(this.labelEx2);
            this.Controls.Add(this.labelEx1);
            this.Name = "FrmVipStore";
            this.Text = "会员储值加减";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmVipStore_FormClosing);
            this.Load += new System.EventHandler(this.FrmVipStore_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmVipStore_KeyDown);
            this.Controls.SetChildIndex(this.labelEx1, 0);
            this.Controls.SetChildIndex(this.labelEx2, 0);
            this.Controls.SetChildIndex(this.labelEx3, 0);
            this.Controls.SetChildIndex(this.labelEx4, 0);
            this.Controls.SetChildIndex(this.lblVipNo, 0);
            this.Controls.SetChildIndex(this.lblVipName, 0);
            this.Controls.SetChildIndex(this.lblAmt, 0);
            this.Controls.SetChildIndex(this.lblLeastAmt, 0);
            this.Controls.SetChildIndex(this.rbtAdd, 0);
            this.Controls.SetChildIndex(this.rbtSub, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            this.Controls.SetChildIndex(this.label7, 0);
            this.Controls.SetChildIndex(this.label5, 0);
            this.Controls.SetChildIndex(this.label8, 0);
            this.Controls.SetChildIndex(this.cmbPayType, 0);
            this.Controls.SetChildIndex(this.txtStore, 0);
            this.Controls.SetChildIndex(this.txtGive, 0);
            this.Controls.SetChildIndex(this.txtRemark, 0);
            this.Controls.SetChildIndex(this.btnSale, 0);
            this.Controls.SetChildIndex(this.btnexEse, 0);
            this.Controls.SetChildIndex(this.btnGive, 0);
            this.Controls.SetChildIndex(this.btnKeyboard, 0);
            this.Controls.SetChildIndex(this.btnKeyboard2, 0);
            this.Controls.SetChildIndex(this.btnKey, 0);
            this.Controls.SetChildIndex(this.pnlTitle, 0);
            this.Controls.SetChildIndex(this.labelEx5, 0);
            this.Controls.SetChildIndex(this.labelEx6, 0);
            this.Controls.SetChildIndex(this.pnlPay, 0);
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnexEse)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnGive)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSale)).EndInit();
            this.pnlPay.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private ButtonEx btnexEse;
        private ButtonEx btnGive;
        private ButtonEx btnSale;
        private TextBoxEx txtRemark;
        private TextBoxEx txtGive;
        private TextBoxEx txtStore;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cmbPayType;
        public System.Windows.Forms.RadioButton rbtSub;
        public System.Windows.Forms.RadioButton rbtAdd;
        private LabelEx lblLeastAmt;
        private LabelEx lblAmt;
        private LabelEx lblVipName;
        private LabelEx lblVipNo;
        private LabelEx labelEx4;
        private LabelEx labelEx3;
        private LabelEx labelEx2;
        private LabelEx labelEx1;
        private LabelEx labelEx5;
        private LabelEx labelEx6;
        private ButtonForImage btnKeyboard;
        private ButtonForImage btnKey;
        private ButtonForImage btnKeyboard2;
        private PanelEx pnlPay;
        private ButtonForImage butSFZFPay;
    }
}
