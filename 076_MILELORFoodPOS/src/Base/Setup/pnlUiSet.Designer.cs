namespace MILELOR.Food.POS.Base.Setup
{
    public class pnlUiSet : System.Windows.Forms.UserControl
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public pnlUiSet()
        {
            InitializeComponent();
        }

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(pnlUiSet));
            this.groupBoxEx1 = new MILELOR.Food.ControlEx.GroupBoxEx(this.components);
            this.buttonForImage1 = new MILELOR.Food.ControlEx.ButtonForImage();
            this.labelEx27 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.labelEx28 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.txtRefresh = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.grpDeskColor = new MILELOR.Food.ControlEx.GroupBoxEx(this.components);
            this.btnPrepPay = new MILELOR.Food.ControlEx.BtnOnOff();
            this.labelEx39 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.labelEx9 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.labelEx10 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.labelEx11 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.labelEx12 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.grpItemColor = new MILELOR.Food.ControlEx.GroupBoxEx(this.components);
            this.labelEx13 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.labelEx14 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.labelEx16 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.labelEx18 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.grpItem = new MILELOR.Food.ControlEx.GroupBoxEx(this.components);
            this.lbxItemName = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.buttonEx1 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.labelEx59 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.btnDefultCls = new MILELOR.Food.ControlEx.BtnOnOff();
            this.labelEx56 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.btnNewUI = new MILELOR.Food.ControlEx.BtnOnOff();
            this.labelEx36 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.buttonForImage5 = new MILELOR.Food.ControlEx.ButtonForImage();
            this.buttonForImage3 = new MILELOR.Food.ControlEx.ButtonForImage();
            this.labelEx6 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.labelEx7 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.labelEx8 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.txtItemCol = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.txtItemRow = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.grpDesk = new MILELOR.Food.ControlEx.GroupBoxEx(this.components);
            this.btnSetDeskFont = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.lbxDeskPrice = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.labelEx46 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.buttonForImage4 = new MILELOR.Food.ControlEx.ButtonForImage();
            this.buttonForImage2 = new MILELOR.Food.ControlEx.ButtonForImage();
            this.labelEx3 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.labelEx2 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.labelEx1 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.txtDeskCol = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.txtDeskRow = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.groupBoxEx1.SuspendLayout();
            this.grpDeskColor.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnPrepPay)).BeginInit();
            this.grpItemColor.SuspendLayout();
            this.grpItem.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDefultCls)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNewUI)).BeginInit();
            this.grpDesk.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnSetDeskFont)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBoxEx1
            // 
            this.groupBoxEx1.Controls.Add(this.buttonForImage1);
            this.groupBoxEx1.Controls.Add(this.labelEx27);
            this.groupBoxEx1.Controls.Add(this.labelEx28);
            this.groupBoxEx1.Controls.Add(this.txtRefresh);
            this.groupBoxEx1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxEx1.Location = new System.Drawing.Point(0, 551);
            this.groupBoxEx1.Name = "groupBoxEx1";
            this.groupBoxEx1.Size = new System.Drawing.Size(651, 47);
            this.groupBoxEx1.TabIndex = 12;
            this.groupBoxEx1.TabStop = false;
            this.groupBoxEx1.Text = "自动刷新";
            // 
            // buttonForImage1
            // 
            this.buttonForImage1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonForImage1.BackImage = ((System.Drawing.Image)(resources.GetObject("buttonForImage1.BackImage")));
            this.buttonForImage1.BorderColor = System.Drawing.Color.Transparent;
            this.buttonForImage1.BorderType = System.Windows.Forms.DockStyle.None;
            this.buttonForImage1.ButtonText = "";
            this.buttonForImage1.CornerRadius = 8;
            this.buttonForImage1.FontColor = System.Drawing.Color.Transparent;
            this.buttonForImage1.ForeColor = System.Drawing.Color.Transparent;
            this.buttonForImage1.GotColor = System.Drawing.Color.Transparent;
            this.buttonForImage1.Grp = 1;
            this.buttonForImage1.ImageDock = System.Windows.Forms.DockStyle.None;
            this.buttonForImage1.Location = new System.Drawing.Point(317, 11);
            this.buttonForImage1.LostColor = System.Drawing.Color.Transparent;
            this.buttonForImage1.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.buttonForImage1.Name = "buttonForImage1";
            this.buttonForImage1.Size = new System.Drawing.Size(41, 30);
            this.buttonForImage1.TabIndex = 177;
            this.buttonForImage1.Tag = "txtRefresh";
            this.buttonForImage1.TextFont = new System.Drawing.Font("黑体", 11F);
            // 
            // labelEx27
            // 
            this.labelEx27.AutoSize = true;
            this.labelEx27.BackColor = System.Drawing.Color.Transparent;
            this.labelEx27.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx27.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx27.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelEx27.Location = new System.Drawing.Point(358, 18);
            this.labelEx27.Name = "labelEx27";
            this.labelEx27.Size = new System.Drawing.Size(26, 21);
            this.labelEx27.TabIndex = 2;
            this.labelEx27.Text = "秒";
            // 
            // labelEx28
            // 
            this.labelEx28.AutoSize = true;
            this.labelEx28.BackColor = System.Drawing.Color.Transparent;
            this.labelEx28.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx28.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx28.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelEx28.Location = new System.Drawing.Point(179, 13);
            this.labelEx28.Name = "labelEx28";
            this.labelEx28.Size = new System.Drawing.Size(74, 21);
            this.labelEx28.TabIndex = 2;
            this.labelEx28.Text = "时间间隔";
            // 
            // txtRefresh
            // 
            this.txtRefresh.EnterToTab = false;
            this.txtRefresh.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtRefresh.Location = new System.Drawing.Point(256, 10);
            this.txtRefresh.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.txtRefresh.Name = "txtRefresh";
            this.txtRefresh.Size = new System.Drawing.Size(55, 29);
            this.txtRefresh.TabIndex = 1;
            this.txtRefresh.Text = "5";
            this.txtRefresh.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtRefresh.TextType = MILELOR.Food.ControlEx.TextBoxEx.TextJudgeType.Int;
            // 
            // grpDeskColor
            // 
            this.grpDeskColor.Controls.Add(this.btnPrepPay);
            this.grpDeskColor.Controls.Add(this.labelEx39);
            this.grpDeskColor.Controls.Add(this.labelEx9);
            this.grpDeskColor.Controls.Add(this.labelEx10);
            this.grpDeskColor.Controls.Add(this.labelEx11);
            this.grpDeskColor.Controls.Add(this.labelEx12);
            this.grpDeskColor.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpDeskColor.Location = new System.Drawing.Point(0, 404);
            this.grpDeskColor.Name = "grpDeskColor";
            this.grpDeskColor.Size = new System.Drawing.Size(651, 147);
            this.grpDeskColor.TabIndex = 10;
            this.grpDeskColor.TabStop = false;
            this.grpDeskColor.Text = "桌台状态背景颜色";
            // 
            // btnPrepPay
            // 
            this.btnPrepPay.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnPrepPay.BackgroundImage")));
            this.btnPrepPay.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnPrepPay.Checked = false;
            this.btnPrepPay.Location = new System.Drawing.Point(306, 96);
            this.btnPrepPay.Name = "btnPrepPay";
            this.btnPrepPay.sGotText = "是";
            this.btnPrepPay.Size = new System.Drawing.Size(87, 35);
            this.btnPrepPay.sLostText = "否";
            this.btnPrepPay.TabIndex = 183;
            this.btnPrepPay.TabStop = false;
            // 
            // labelEx39
            // 
            this.labelEx39.AutoSize = true;
            this.labelEx39.BackColor = System.Drawing.Color.Transparent;
            this.labelEx39.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx39.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx39.Font = new System.Drawing.Font("微软雅黑", 12.00F);
            this.labelEx39.Location = new System.Drawing.Point(155, 106);
            this.labelEx39.Name = "labelEx39";
            this.labelEx39.Size = new System.Drawing.Size(138, 21);
            this.labelEx39.TabIndex = 182;
            this.labelEx39.Text = "是否启用预结颜色";
            // 
            // labelEx9
            // 
            this.labelEx9.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(44)))), ((int)(((byte)(193)))), ((int)(((byte)(110)))));
            this.labelEx9.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx9.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx9.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.labelEx9.Location = new System.Drawing.Point(322, 27);
            this.labelEx9.Name = "labelEx9";
            this.labelEx9.Size = new System.Drawing.Size(74, 50);
            this.labelEx9.TabIndex = 6;
            this.labelEx9.Text = "预结";
            this.labelEx9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelEx10
            // 
            this.labelEx10.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(233)))), ((int)(((byte)(233)))));
            this.labelEx10.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(233)))), ((int)(((byte)(233)))));
            this.labelEx10.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx10.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.labelEx10.Location = new System.Drawing.Point(31, 27);
            this.labelEx10.Name = "labelEx10";
            this.labelEx10.Size = new System.Drawing.Size(74, 50);
            this.labelEx10.TabIndex = 1;
            this.labelEx10.Text = "空台";
            this.labelEx10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelEx11
            // 
            this.labelEx11.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(104)))), ((int)(((byte)(164)))), ((int)(((byte)(245)))));
            this.labelEx11.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx11.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx11.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.labelEx11.Location = new System.Drawing.Point(229, 27);
            this.labelEx11.Name = "labelEx11";
            this.labelEx11.Size = new System.Drawing.Size(74, 50);
            this.labelEx11.TabIndex = 2;
            this.labelEx11.Text = "点菜";
            this.labelEx11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelEx12
            // 
            this.labelEx12.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(140)))), ((int)(((byte)(80)))));
            this.labelEx12.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx12.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx12.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.labelEx12.Location = new System.Drawing.Point(129, 27);
            this.labelEx12.Name = "labelEx12";
            this.labelEx12.Size = new System.Drawing.Size(74, 50);
            this.labelEx12.TabIndex = 3;
            this.labelEx12.Text = "开台";
            this.labelEx12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // grpItemColor
            // 
            this.grpItemColor.Controls.Add(this.labelEx13);
            this.grpItemColor.Controls.Add(this.labelEx14);
            this.grpItemColor.Controls.Add(this.labelEx16);
            this.grpItemColor.Controls.Add(this.labelEx18);
            this.grpItemColor.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpItemColor.Location = new System.Drawing.Point(0, 310);
            this.grpItemColor.Name = "grpItemColor";
            this.grpItemColor.Size = new System.Drawing.Size(651, 94);
            this.grpItemColor.TabIndex = 11;
            this.grpItemColor.TabStop = false;
            this.grpItemColor.Text = "品项背景颜色";
            this.grpItemColor.Visible = false;
            // 
            // labelEx13
            // 
            this.labelEx13.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(44)))), ((int)(((byte)(193)))), ((int)(((byte)(110)))));
            this.labelEx13.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx13.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx13.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.labelEx13.Location = new System.Drawing.Point(319, 27);
            this.labelEx13.Name = "labelEx13";
            this.labelEx13.Size = new System.Drawing.Size(74, 50);
            this.labelEx13.TabIndex = 5;
            this.labelEx13.Text = "新品";
            this.labelEx13.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelEx14
            // 
            this.labelEx14.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(28)))), ((int)(((byte)(74)))));
            this.labelEx14.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx14.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx14.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.labelEx14.Location = new System.Drawing.Point(229, 27);
            this.labelEx14.Name = "labelEx14";
            this.labelEx14.Size = new System.Drawing.Size(74, 50);
            this.labelEx14.TabIndex = 5;
            this.labelEx14.Text = "热卖";
            this.labelEx14.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelEx16
            // 
            this.labelEx16.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(231)))), ((int)(((byte)(231)))));
            this.labelEx16.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(231)))), ((int)(((byte)(231)))));
            this.labelEx16.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx16.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.labelEx16.Location = new System.Drawing.Point(31, 27);
            this.labelEx16.Name = "labelEx16";
            this.labelEx16.Size = new System.Drawing.Size(74, 50);
            this.labelEx16.TabIndex = 1;
            this.labelEx16.Text = "普通品项";
            this.labelEx16.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelEx18
            // 
            this.labelEx18.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(140)))), ((int)(((byte)(80)))));
            this.labelEx18.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx18.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx18.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.labelEx18.Location = new System.Drawing.Point(129, 27);
            this.labelEx18.Name = "labelEx18";
            this.labelEx18.Size = new System.Drawing.Size(74, 50);
            this.labelEx18.TabIndex = 3;
            this.labelEx18.Text = "推荐";
            this.labelEx18.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // grpItem
            // 
            this.grpItem.Controls.Add(this.lbxItemName);
            this.grpItem.Controls.Add(this.buttonEx1);
            this.grpItem.Controls.Add(this.labelEx59);
            this.grpItem.Controls.Add(this.btnDefultCls);
            this.grpItem.Controls.Add(this.labelEx56);
            this.grpItem.Controls.Add(this.btnNewUI);
            this.grpItem.Controls.Add(this.labelEx36);
            this.grpItem.Controls.Add(this.buttonForImage5);
            this.grpItem.Controls.Add(this.buttonForImage3);
            this.grpItem.Controls.Add(this.labelEx6);
            this.grpItem.Controls.Add(this.labelEx7);
            this.grpItem.Controls.Add(this.labelEx8);
            this.grpItem.Controls.Add(this.txtItemCol);
            this.grpItem.Controls.Add(this.txtItemRow);
            this.grpItem.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpItem.Location = new System.Drawing.Point(0, 93);
            this.grpItem.Name = "grpItem";
            this.grpItem.Size = new System.Drawing.Size(651, 217);
            this.grpItem.TabIndex = 9;
            this.grpItem.TabStop = false;
            this.grpItem.Text = "菜品显示";
            // 
            // lbxItemName
            // 
            this.lbxItemName.AutoSize = true;
            this.lbxItemName.BackColor = System.Drawing.Color.Transparent;
            this.lbxItemName.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lbxItemName.BorderType = System.Windows.Forms.DockStyle.None;
            this.lbxItemName.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbxItemName.Location = new System.Drawing.Point(349, 120);
            this.lbxItemName.Name = "lbxItemName";
            this.lbxItemName.Size = new System.Drawing.Size(51, 20);
            this.lbxItemName.TabIndex = 187;
            this.lbxItemName.Text = "白切鸡";
            // 
            // buttonEx1
            // 
            this.buttonEx1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.buttonEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.buttonEx1.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.LabelButton;
            this.buttonEx1.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(213)))), ((int)(((byte)(213)))));
            this.buttonEx1.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(213)))), ((int)(((byte)(213)))));
            this.buttonEx1.ButtonText = "设置字体";
            this.buttonEx1.buttonValue = null;
            this.buttonEx1.CornerRadius = 8;
            this.buttonEx1.ForeColor = System.Drawing.Color.Black;
            this.buttonEx1.ForeFont = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonEx1.Grp = 2;
            this.buttonEx1.Location = new System.Drawing.Point(231, 106);
            this.buttonEx1.Name = "buttonEx1";
            this.buttonEx1.Size = new System.Drawing.Size(91, 34);
            this.buttonEx1.TabIndex = 186;
            this.buttonEx1.TabStop = false;
            this.buttonEx1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonEx1.UseVisualStyleBackColor = false;
            // 
            // labelEx59
            // 
            this.labelEx59.AutoSize = true;
            this.labelEx59.BackColor = System.Drawing.Color.Transparent;
            this.labelEx59.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx59.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx59.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelEx59.Location = new System.Drawing.Point(133, 113);
            this.labelEx59.Name = "labelEx59";
            this.labelEx59.Size = new System.Drawing.Size(90, 21);
            this.labelEx59.TabIndex = 184;
            this.labelEx59.Text = "菜品字体：";
            // 
            // btnDefultCls
            // 
            this.btnDefultCls.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnDefultCls.BackgroundImage")));
            this.btnDefultCls.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnDefultCls.Checked = true;
            this.btnDefultCls.Location = new System.Drawing.Point(262, 160);
            this.btnDefultCls.Name = "btnDefultCls";
            this.btnDefultCls.sGotText = "是";
            this.btnDefultCls.Size = new System.Drawing.Size(87, 35);
            this.btnDefultCls.sLostText = "否";
            this.btnDefultCls.TabIndex = 183;
            this.btnDefultCls.TabStop = false;
            // 
            // labelEx56
            // 
            this.labelEx56.AutoSize = true;
            this.labelEx56.BackColor = System.Drawing.Color.Transparent;
            this.labelEx56.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx56.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx56.Font = new System.Drawing.Font("微软雅黑", 12.00F);
            this.labelEx56.Location = new System.Drawing.Point(123, 168);
            this.labelEx56.Name = "labelEx56";
            this.labelEx56.Size = new System.Drawing.Size(122, 21);
            this.labelEx56.TabIndex = 182;
            this.labelEx56.Text = "是否显示预置类";
            // 
            // btnNewUI
            // 
            this.btnNewUI.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnNewUI.BackgroundImage")));
            this.btnNewUI.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnNewUI.Checked = true;
            this.btnNewUI.Location = new System.Drawing.Point(262, 11);
            this.btnNewUI.Name = "btnNewUI";
            this.btnNewUI.sGotText = "是";
            this.btnNewUI.Size = new System.Drawing.Size(87, 35);
            this.btnNewUI.sLostText = "否";
            this.btnNewUI.TabIndex = 181;
            this.btnNewUI.TabStop = false;
            // 
            // labelEx36
            // 
            this.labelEx36.AutoSize = true;
            this.labelEx36.BackColor = System.Drawing.Color.Transparent;
            this.labelEx36.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx36.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx36.Font = new System.Drawing.Font("微软雅黑", 12.00F);
            this.labelEx36.Location = new System.Drawing.Point(118, 18);
            this.labelEx36.Name = "labelEx36";
            this.labelEx36.Size = new System.Drawing.Size(138, 21);
            this.labelEx36.TabIndex = 180;
            this.labelEx36.Text = "是否启用新版界面";
            // 
            // buttonForImage5
            // 
            this.buttonForImage5.BackImage = ((System.Drawing.Image)(resources.GetObject("buttonForImage5.BackImage")));
            this.buttonForImage5.BorderColor = System.Drawing.Color.Transparent;
            this.buttonForImage5.BorderType = System.Windows.Forms.DockStyle.None;
            this.buttonForImage5.ButtonText = "";
            this.buttonForImage5.CornerRadius = 8;
            this.buttonForImage5.FontColor = System.Drawing.Color.Transparent;
            this.buttonForImage5.ForeColor = System.Drawing.Color.Transparent;
            this.buttonForImage5.GotColor = System.Drawing.Color.Transparent;
            this.buttonForImage5.Grp = 1;
            this.buttonForImage5.ImageDock = System.Windows.Forms.DockStyle.None;
            this.buttonForImage5.Location = new System.Drawing.Point(380, 55);
            this.buttonForImage5.LostColor = System.Drawing.Color.Transparent;
            this.buttonForImage5.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.buttonForImage5.Name = "buttonForImage5";
            this.buttonForImage5.Size = new System.Drawing.Size(41, 30);
            this.buttonForImage5.TabIndex = 179;
            this.buttonForImage5.TextFont = new System.Drawing.Font("黑体", 11F);
            // 
            // buttonForImage3
            // 
            this.buttonForImage3.BackImage = ((System.Drawing.Image)(resources.GetObject("buttonForImage3.BackImage")));
            this.buttonForImage3.BorderColor = System.Drawing.Color.Transparent;
            this.buttonForImage3.BorderType = System.Windows.Forms.DockStyle.None;
            this.buttonForImage3.ButtonText = "";
            this.buttonForImage3.CornerRadius = 8;
            this.buttonForImage3.FontColor = System.Drawing.Color.Transparent;
            this.buttonForImage3.ForeColor = System.Drawing.Color.Transparent;
            this.buttonForImage3.GotColor = System.Drawing.Color.Transparent;
            this.buttonForImage3.Grp = 1;
            this.buttonForImage3.ImageDock = System.Windows.Forms.DockStyle.None;
            this.buttonForImage3.Location = new System.Drawing.Point(222, 55);
            this.buttonForImage3.LostColor = System.Drawing.Color.Transparent;
            this.buttonForImage3.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.buttonForImage3.Name = "buttonForImage3";
            this.buttonForImage3.Size = new System.Drawing.Size(41, 30);
            this.buttonForImage3.TabIndex = 178;
            this.buttonForImage3.TextFont = new System.Drawing.Font("黑体", 11F);
            // 
            // labelEx6
            // 
            this.labelEx6.AutoSize = true;
            this.labelEx6.BackColor = System.Drawing.Color.Transparent;
            this.labelEx6.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx6.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx6.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelEx6.Location = new System.Drawing.Point(427, 62);
            this.labelEx6.Name = "labelEx6";
            this.labelEx6.Size = new System.Drawing.Size(26, 21);
            this.labelEx6.TabIndex = 2;
            this.labelEx6.Text = "列";
            // 
            // labelEx7
            // 
            this.labelEx7.AutoSize = true;
            this.labelEx7.BackColor = System.Drawing.Color.Transparent;
            this.labelEx7.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx7.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx7.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelEx7.Location = new System.Drawing.Point(271, 62);
            this.labelEx7.Name = "labelEx7";
            this.labelEx7.Size = new System.Drawing.Size(26, 21);
            this.labelEx7.TabIndex = 2;
            this.labelEx7.Text = "行";
            // 
            // labelEx8
            // 
            this.labelEx8.AutoSize = true;
            this.labelEx8.BackColor = System.Drawing.Color.Transparent;
            this.labelEx8.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx8.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx8.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelEx8.Location = new System.Drawing.Point(116, 62);
            this.labelEx8.Name = "labelEx8";
            this.labelEx8.Size = new System.Drawing.Size(42, 21);
            this.labelEx8.TabIndex = 2;
            this.labelEx8.Text = "显示";
            // 
            // txtItemCol
            // 
            this.txtItemCol.EnterToTab = false;
            this.txtItemCol.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtItemCol.Location = new System.Drawing.Point(325, 55);
            this.txtItemCol.Name = "txtItemCol";
            this.txtItemCol.Size = new System.Drawing.Size(55, 29);
            this.txtItemCol.TabIndex = 1;
            this.txtItemCol.Text = "5";
            this.txtItemCol.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtItemCol.TextType = MILELOR.Food.ControlEx.TextBoxEx.TextJudgeType.Int;
            // 
            // txtItemRow
            // 
            this.txtItemRow.EnterToTab = false;
            this.txtItemRow.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtItemRow.Location = new System.Drawing.Point(164, 56);
            this.txtItemRow.Name = "txtItemRow";
            this.txtItemRow.Size = new System.Drawing.Size(55, 29);
            this.txtItemRow.TabIndex = 1;
            this.txtItemRow.Text = "5";
            this.txtItemRow.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtItemRow.TextType = MILELOR.Food.ControlEx.TextBoxEx.TextJudgeType.Int;
            // 
            // grpDesk
            // 
            this.grpDesk.Controls.Add(this.btnSetDeskFont);
            this.grpDesk.Controls.Add(this.lbxDeskPrice);
            this.grpDesk.Controls.Add(this.labelEx46);
            this.grpDesk.Controls.Add(this.buttonForImage4);
            this.grpDesk.Controls.Add(this.buttonForImage2);
            this.grpDesk.Controls.Add(this.labelEx3);
            this.grpDesk.Controls.Add(this.labelEx2);
            this.grpDesk.Controls.Add(this.labelEx1);
            this.grpDesk.Controls.Add(this.txtDeskCol);
            this.grpDesk.Controls.Add(this.txtDeskRow);
            this.grpDesk.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpDesk.Location = new System.Drawing.Point(0, 0);
            this.grpDesk.Name = "grpDesk";
            this.grpDesk.Size = new System.Drawing.Size(651, 93);
            this.grpDesk.TabIndex = 8;
            this.grpDesk.TabStop = false;
            this.grpDesk.Text = "桌台显示";
            // 
            // btnSetDeskFont
            // 
            this.btnSetDeskFont.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.btnSetDeskFont.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnSetDeskFont.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.LabelButton;
            this.btnSetDeskFont.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(213)))), ((int)(((byte)(213)))));
            this.btnSetDeskFont.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(213)))), ((int)(((byte)(213)))));
            this.btnSetDeskFont.ButtonText = "设置字体";
            this.btnSetDeskFont.buttonValue = null;
            this.btnSetDeskFont.CornerRadius = 8;
            this.btnSetDeskFont.ForeColor = System.Drawing.Color.Black;
            this.btnSetDeskFont.ForeFont = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSetDeskFont.Grp = 2;
            this.btnSetDeskFont.Location = new System.Drawing.Point(239, 51);
            this.btnSetDeskFont.Name = "btnSetDeskFont";
            this.btnSetDeskFont.Size = new System.Drawing.Size(91, 34);
            this.btnSetDeskFont.TabIndex = 185;
            this.btnSetDeskFont.TabStop = false;
            this.btnSetDeskFont.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSetDeskFont.UseVisualStyleBackColor = false;
            // 
            // lbxDeskPrice
            // 
            this.lbxDeskPrice.AutoSize = true;
            this.lbxDeskPrice.BackColor = System.Drawing.Color.Transparent;
            this.lbxDeskPrice.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lbxDeskPrice.BorderType = System.Windows.Forms.DockStyle.None;
            this.lbxDeskPrice.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbxDeskPrice.Location = new System.Drawing.Point(345, 58);
            this.lbxDeskPrice.Name = "lbxDeskPrice";
            this.lbxDeskPrice.Size = new System.Drawing.Size(74, 20);
            this.lbxDeskPrice.TabIndex = 184;
            this.lbxDeskPrice.Text = "￥2000.00";
            // 
            // labelEx46
            // 
            this.labelEx46.AutoSize = true;
            this.labelEx46.BackColor = System.Drawing.Color.Transparent;
            this.labelEx46.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx46.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx46.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelEx46.Location = new System.Drawing.Point(120, 58);
            this.labelEx46.Name = "labelEx46";
            this.labelEx46.Size = new System.Drawing.Size(122, 21);
            this.labelEx46.TabIndex = 181;
            this.labelEx46.Text = "桌台金额字体：";
            // 
            // buttonForImage4
            // 
            this.buttonForImage4.BackImage = ((System.Drawing.Image)(resources.GetObject("buttonForImage4.BackImage")));
            this.buttonForImage4.BorderColor = System.Drawing.Color.Transparent;
            this.buttonForImage4.BorderType = System.Windows.Forms.DockStyle.None;
            this.buttonForImage4.ButtonText = "";
            this.buttonForImage4.CornerRadius = 8;
            this.buttonForImage4.FontColor = System.Drawing.Color.Transparent;
            this.buttonForImage4.ForeColor = System.Drawing.Color.Transparent;
            this.buttonForImage4.GotColor = System.Drawing.Color.Transparent;
            this.buttonForImage4.Grp = 1;
            this.buttonForImage4.ImageDock = System.Windows.Forms.DockStyle.None;
            this.buttonForImage4.Location = new System.Drawing.Point(382, 11);
            this.buttonForImage4.LostColor = System.Drawing.Color.Transparent;
            this.buttonForImage4.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.buttonForImage4.Name = "buttonForImage4";
            this.buttonForImage4.Size = new System.Drawing.Size(41, 30);
            this.buttonForImage4.TabIndex = 179;
            this.buttonForImage4.TextFont = new System.Drawing.Font("黑体", 11F);
            // 
            // buttonForImage2
            // 
            this.buttonForImage2.BackImage = ((System.Drawing.Image)(resources.GetObject("buttonForImage2.BackImage")));
            this.buttonForImage2.BorderColor = System.Drawing.Color.Transparent;
            this.buttonForImage2.BorderType = System.Windows.Forms.DockStyle.None;
            this.buttonForImage2.ButtonText = "";
            this.buttonForImage2.CornerRadius = 8;
            this.buttonForImage2.FontColor = System.Drawing.Color.Transparent;
            this.buttonForImage2.ForeColor = System.Drawing.Color.Transparent;
            this.buttonForImage2.GotColor = System.Drawing.Color.Transparent;
            this.buttonForImage2.Grp = 1;
            this.buttonForImage2.ImageDock = System.Windows.Forms.DockStyle.None;
            this.buttonForImage2.Location = new System.Drawing.Point(226, 12);
            this.buttonForImage2.LostColor = System.Drawing.Color.Transparent;
            this.buttonForImage2.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.buttonForImage2.Name = "buttonForImage2";
            this.buttonForImage2.Size = new System.Drawing.Size(41, 30);
            this.buttonForImage2.TabIndex = 178;
            this.buttonForImage2.TextFont = new System.Drawing.Font("黑体", 11F);
            // 
            // labelEx3
            // 
            this.labelEx3.AutoSize = true;
            this.labelEx3.BackColor = System.Drawing.Color.Transparent;
            this.labelEx3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx3.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx3.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelEx3.Location = new System.Drawing.Point(429, 20);
            this.labelEx3.Name = "labelEx3";
            this.labelEx3.Size = new System.Drawing.Size(26, 21);
            this.labelEx3.TabIndex = 2;
            this.labelEx3.Text = "列";
            // 
            // labelEx2
            // 
            this.labelEx2.AutoSize = true;
            this.labelEx2.BackColor = System.Drawing.Color.Transparent;
            this.labelEx2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx2.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx2.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelEx2.Location = new System.Drawing.Point(273, 20);
            this.labelEx2.Name = "labelEx2";
            this.labelEx2.Size = new System.Drawing.Size(26, 21);
            this.labelEx2.TabIndex = 2;
            this.labelEx2.Text = "行";
            // 
            // labelEx1
            // 
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx1.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelEx1.Location = new System.Drawing.Point(118, 20);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(42, 21);
            this.labelEx1.TabIndex = 2;
            this.labelEx1.Text = "显示";
            // 
            // txtDeskCol
            // 
            this.txtDeskCol.EnterToTab = false;
            this.txtDeskCol.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtDeskCol.Location = new System.Drawing.Point(327, 12);
            this.txtDeskCol.Name = "txtDeskCol";
            this.txtDeskCol.Size = new System.Drawing.Size(55, 29);
            this.txtDeskCol.TabIndex = 1;
            this.txtDeskCol.Text = "5";
            this.txtDeskCol.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtDeskCol.TextType = MILELOR.Food.ControlEx.TextBoxEx.TextJudgeType.Int;
            // 
            // txtDeskRow
            // 
            this.txtDeskRow.EnterToTab = false;
            this.txtDeskRow.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtDeskRow.Location = new System.Drawing.Point(168, 13);
            this.txtDeskRow.Name = "txtDeskRow";
            this.txtDeskRow.Size = new System.Drawing.Size(55, 29);
            this.txtDeskRow.TabIndex = 1;
            this.txtDeskRow.Text = "5";
            this.txtDeskRow.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtDeskRow.TextType = MILELOR.Food.ControlEx.TextBoxEx.TextJudgeType.Int;
            // 
            // pnlUiSet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.groupBoxEx1);
            this.Controls.Add(this.grpDeskColor);
            this.Controls.Add(this.grpItemColor);
            this.Controls.Add(this.grpItem);
            this.Controls.Add(this.grpDesk);
            this.Name = "pnlUiSet";
            this.Size = new System.Drawing.Size(651, 613);
            this.groupBoxEx1.ResumeLayout(false);
            this.groupBoxEx1.PerformLayout();
            this.grpDeskColor.ResumeLayout(false);
            this.grpDeskColor.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnPrepPay)).EndInit();
            this.grpItemColor.ResumeLayout(false);
            this.grpItem.ResumeLayout(false);
            this.grpItem.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDefultCls)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNewUI)).EndInit();
            this.grpDesk.ResumeLayout(false);
            this.grpDesk.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnSetDeskFont)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        public ControlEx.TextBoxEx txtRefresh;
        public ControlEx.BtnOnOff btnPrepPay;
        public ControlEx.LabelEx labelEx9;
        public ControlEx.LabelEx labelEx10;
        public ControlEx.LabelEx labelEx11;
        public ControlEx.LabelEx labelEx12;
        public ControlEx.LabelEx labelEx13;
        public ControlEx.LabelEx labelEx14;
        public ControlEx.LabelEx labelEx16;
        public ControlEx.LabelEx labelEx18;
        public ControlEx.LabelEx lbxItemName;
        public ControlEx.BtnOnOff btnDefultCls;
        public ControlEx.BtnOnOff btnNewUI;
        public ControlEx.TextBoxEx txtItemCol;
        public ControlEx.TextBoxEx txtItemRow;
        public ControlEx.LabelEx lbxDeskPrice;
        public ControlEx.TextBoxEx txtDeskCol;
        public ControlEx.TextBoxEx txtDeskRow;
        public ControlEx.GroupBoxEx groupBoxEx1;
        public ControlEx.ButtonForImage buttonForImage1;
        public ControlEx.LabelEx labelEx27;
        public ControlEx.LabelEx labelEx28;
        public ControlEx.GroupBoxEx grpDeskColor;
        public ControlEx.LabelEx labelEx39;
        public ControlEx.GroupBoxEx grpItemColor;
        public ControlEx.GroupBoxEx grpItem;
        public ControlEx.ButtonEx buttonEx1;
        public ControlEx.LabelEx labelEx59;
        public ControlEx.LabelEx labelEx56;
        public ControlEx.LabelEx labelEx36;
        public ControlEx.ButtonForImage buttonForImage5;
        public ControlEx.ButtonForImage buttonForImage3;
        public ControlEx.LabelEx labelEx6;
        public ControlEx.LabelEx labelEx7;
        public ControlEx.LabelEx labelEx8;
        public ControlEx.GroupBoxEx grpDesk;
        public ControlEx.ButtonEx btnSetDeskFont;
        public ControlEx.LabelEx labelEx46;
        public ControlEx.ButtonForImage buttonForImage4;
        public ControlEx.ButtonForImage buttonForImage2;
        public ControlEx.LabelEx labelEx3;
        public ControlEx.LabelEx labelEx2;
        public ControlEx.LabelEx labelEx1;
    }
}
