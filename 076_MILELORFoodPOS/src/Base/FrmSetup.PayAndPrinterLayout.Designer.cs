namespace MILELOR.Food.POS.Base
{
    public partial class FrmSetup
    {
        private void InitializeComponentPart7()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSetup));
            this.panelEx25.Controls.Add(this.LstView);
            this.panelEx25.Controls.Add(this.labelEx78);
            this.panelEx25.Controls.Add(this.LstAll);
            this.panelEx25.Controls.Add(this.labelEx77);
            this.panelEx25.Controls.Add(this.labelEx76);
            this.panelEx25.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEx25.Location = new System.Drawing.Point(0, 0);
            this.panelEx25.Name = "panelEx25";
            this.panelEx25.Size = new System.Drawing.Size(651, 530);
            this.panelEx25.TabIndex = 42;
            // 
            // btnDown
            // 
            this.btnDown.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.btnDown.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnDown.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Transparent;
            this.btnDown.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(104)))), ((int)(((byte)(164)))), ((int)(((byte)(245)))));
            this.btnDown.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(125)))), ((int)(((byte)(214)))));
            this.btnDown.ButtonText = "↓";
            this.btnDown.buttonValue = null;
            this.btnDown.CornerRadius = 8;
            this.btnDown.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnDown.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDown.Grp = 2;
            this.btnDown.Location = new System.Drawing.Point(544, 36);
            this.btnDown.Name = "btnDown";
            this.btnDown.Size = new System.Drawing.Size(45, 50);
            this.btnDown.TabIndex = 54;
            this.btnDown.TabStop = false;
            this.btnDown.Text = "桌台查询";
            this.btnDown.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDown.UseVisualStyleBackColor = true;
            this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
            // 
            // btnUp
            // 
            this.btnUp.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.btnUp.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnUp.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Transparent;
            this.btnUp.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(104)))), ((int)(((byte)(164)))), ((int)(((byte)(245)))));
            this.btnUp.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(125)))), ((int)(((byte)(214)))));
            this.btnUp.ButtonText = "↑";
            this.btnUp.buttonValue = null;
            this.btnUp.CornerRadius = 8;
            this.btnUp.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnUp.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnUp.Grp = 2;
            this.btnUp.Location = new System.Drawing.Point(484, 36);
            this.btnUp.Name = "btnUp";
            this.btnUp.Size = new System.Drawing.Size(45, 50);
            this.btnUp.TabIndex = 53;
            this.btnUp.TabStop = false;
            this.btnUp.Text = "桌台查询";
            this.btnUp.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnUp.UseVisualStyleBackColor = true;
            this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
            // 
            // btnAddAllLstView
            // 
            this.btnAddAllLstView.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.btnAddAllLstView.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnAddAllLstView.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Transparent;
            this.btnAddAllLstView.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(104)))), ((int)(((byte)(164)))), ((int)(((byte)(245)))));
            this.btnAddAllLstView.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(125)))), ((int)(((byte)(214)))));
            this.btnAddAllLstView.ButtonText = ">>";
            this.btnAddAllLstView.buttonValue = null;
            this.btnAddAllLstView.CornerRadius = 8;
            this.btnAddAllLstView.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnAddAllLstView.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnAddAllLstView.Grp = 2;
            this.btnAddAllLstView.Location = new System.Drawing.Point(287, 189);
            this.btnAddAllLstView.Name = "btnAddAllLstView";
            this.btnAddAllLstView.Size = new System.Drawing.Size(73, 50);
            this.btnAddAllLstView.TabIndex = 52;
            this.btnAddAllLstView.TabStop = false;
            this.btnAddAllLstView.Text = "桌台查询";
            this.btnAddAllLstView.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnAddAllLstView.UseVisualStyleBackColor = true;
            this.btnAddAllLstView.Visible = false;
            this.btnAddAllLstView.Click += new System.EventHandler(this.btnAddAllLstView_Click);
            // 
            // btnAddLstView
            // 
            this.btnAddLstView.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.btnAddLstView.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnAddLstView.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Transparent;
            this.btnAddLstView.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(104)))), ((int)(((byte)(164)))), ((int)(((byte)(245)))));
            this.btnAddLstView.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(125)))), ((int)(((byte)(214)))));
            this.btnAddLstView.ButtonText = ">";
            this.btnAddLstView.buttonValue = null;
            this.btnAddLstView.CornerRadius = 8;
            this.btnAddLstView.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnAddLstView.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnAddLstView.Grp = 2;
            this.btnAddLstView.Location = new System.Drawing.Point(287, 123);
            this.btnAddLstView.Name = "btnAddLstView";
            this.btnAddLstView.Size = new System.Drawing.Size(73, 50);
            this.btnAddLstView.TabIndex = 51;
            this.btnAddLstView.TabStop = false;
            this.btnAddLstView.Text = "桌台查询";
            this.btnAddLstView.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnAddLstView.UseVisualStyleBackColor = true;
            this.btnAddLstView.Click += new System.EventHandler(this.btnAddLstView_Click);
            // 
            // btnDelAllLstView
            // 
            this.btnDelAllLstView.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDelAllLstView.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.btnDelAllLstView.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnDelAllLstView.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Orange;
            this.btnDelAllLstView.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(117)))), ((int)(((byte)(31)))));
            this.btnDelAllLstView.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(136)))), ((int)(((byte)(61)))));
            this.btnDelAllLstView.ButtonText = "<<";
            this.btnDelAllLstView.buttonValue = null;
            this.btnDelAllLstView.CornerRadius = 8;
            this.btnDelAllLstView.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnDelAllLstView.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDelAllLstView.Grp = 2;
            this.btnDelAllLstView.Location = new System.Drawing.Point(287, 373);
            this.btnDelAllLstView.Name = "btnDelAllLstView";
            this.btnDelAllLstView.Size = new System.Drawing.Size(73, 50);
            this.btnDelAllLstView.TabIndex = 50;
            this.btnDelAllLstView.TabStop = false;
            this.btnDelAllLstView.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDelAllLstView.UseVisualStyleBackColor = false;
            this.btnDelAllLstView.Visible = false;
            this.btnDelAllLstView.Click += new System.EventHandler(this.btnDelAllLstView_Click);
            // 
            // btnDelLstView
            // 
            this.btnDelLstView.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDelLstView.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.btnDelLstView.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnDelLstView.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Orange;
            this.btnDelLstView.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(117)))), ((int)(((byte)(31)))));
            this.btnDelLstView.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(136)))), ((int)(((byte)(61)))));
            this.btnDelLstView.ButtonText = "<";
            this.btnDelLstView.buttonValue = null;
            this.btnDelLstView.CornerRadius = 8;
            this.btnDelLstView.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnDelLstView.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDelLstView.Grp = 2;
            this.btnDelLstView.Location = new System.Drawing.Point(287, 300);
            this.btnDelLstView.Name = "btnDelLstView";
            this.btnDelLstView.Size = new System.Drawing.Size(73, 50);
            this.btnDelLstView.TabIndex = 49;
            this.btnDelLstView.TabStop = false;
            this.btnDelLstView.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDelLstView.UseVisualStyleBackColor = false;
            this.btnDelLstView.Click += new System.EventHandler(this.btnDelLstView_Click);
            // 
            // btnChangeOld
            // 
            this.btnChangeOld.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnChangeOld.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.btnChangeOld.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnChangeOld.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Orange;
            this.btnChangeOld.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(117)))), ((int)(((byte)(31)))));
            this.btnChangeOld.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(136)))), ((int)(((byte)(61)))));
            this.btnChangeOld.ButtonText = "还原默认设置";
            this.btnChangeOld.buttonValue = null;
            this.btnChangeOld.CornerRadius = 8;
            this.btnChangeOld.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnChangeOld.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnChangeOld.Grp = 2;
            this.btnChangeOld.Location = new System.Drawing.Point(375, 478);
            this.btnChangeOld.Name = "btnChangeOld";
            this.btnChangeOld.Size = new System.Drawing.Size(145, 50);
            this.btnChangeOld.TabIndex = 48;
            this.btnChangeOld.TabStop = false;
            this.btnChangeOld.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnChangeOld.UseVisualStyleBackColor = false;
            this.btnChangeOld.Click += new System.EventHandler(this.btnChangeOld_Click);
            // 
            // btnSetHotKey
            // 
            this.btnSetHotKey.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSetHotKey.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.btnSetHotKey.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnSetHotKey.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Orange;
            this.btnSetHotKey.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(117)))), ((int)(((byte)(31)))));
            this.btnSetHotKey.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(136)))), ((int)(((byte)(61)))));
            this.btnSetHotKey.ButtonText = "设置快捷键";
            this.btnSetHotKey.buttonValue = null;
            this.btnSetHotKey.CornerRadius = 8;
            this.btnSetHotKey.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnSetHotKey.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSetHotKey.Grp = 2;
            this.btnSetHotKey.Location = new System.Drawing.Point(100, 478);
            this.btnSetHotKey.Name = "btnSetHotKey";
            this.btnSetHotKey.Size = new System.Drawing.Size(145, 50);
            this.btnSetHotKey.TabIndex = 47;
            this.btnSetHotKey.TabStop = false;
            this.btnSetHotKey.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSetHotKey.UseVisualStyleBackColor = false;
            this.btnSetHotKey.Visible = false;
            this.btnSetHotKey.Click += new System.EventHandler(this.btnSetHotKey_Click);
            // 
            // LstView
            // 
            this.LstView.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.LstView.HideSelection = false;
            this.LstView.Location = new System.Drawing.Point(371, 92);
            this.LstView.Name = "LstView";
            this.LstView.Size = new System.Drawing.Size(186, 380);
            this.LstView.TabIndex = 46;
            this.LstView.UseCompatibleStateImageBehavior = false;
            this.LstView.View = System.Windows.Forms.View.List;
            this.LstView.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.LstView_MouseDoubleClick);
            // 
            // labelEx78
            // 
            this.labelEx78.AutoSize = true;
            this.labelEx78.BackColor = System.Drawing.Color.Transparent;
            this.labelEx78.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx78.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx78.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.labelEx78.Location = new System.Drawing.Point(371, 52);
            this.labelEx78.Name = "labelEx78";
            this.labelEx78.Size = new System.Drawing.Size(106, 21);
            this.labelEx78.TabIndex = 45;
            this.labelEx78.Text = "可见支付方式";
            // 
            // LstAll
            // 
            this.LstAll.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.LstAll.HideSelection = false;
            this.LstAll.Location = new System.Drawing.Point(88, 92);
            this.LstAll.Name = "LstAll";
            this.LstAll.Size = new System.Drawing.Size(186, 380);
            this.LstAll.TabIndex = 44;
            this.LstAll.UseCompatibleStateImageBehavior = false;
            this.LstAll.View = System.Windows.Forms.View.List;
            this.LstAll.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.LstAll_MouseDoubleClick);
            // 
            // labelEx77
            // 
            this.labelEx77.AutoSize = true;
            this.labelEx77.BackColor = System.Drawing.Color.Transparent;
            this.labelEx77.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx77.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx77.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.labelEx77.Location = new System.Drawing.Point(88, 52);
            this.labelEx77.Name = "labelEx77";
            this.labelEx77.Size = new System.Drawing.Size(106, 21);
            this.labelEx77.TabIndex = 43;
            this.labelEx77.Text = "可用支付方式";
            // 
            // labelEx76
            // 
            this.labelEx76.AutoSize = true;
            this.labelEx76.BackColor = System.Drawing.Color.Transparent;
            this.labelEx76.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx76.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx76.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.labelEx76.Location = new System.Drawing.Point(9, 2);
            this.labelEx76.Name = "labelEx76";
            this.labelEx76.Size = new System.Drawing.Size(126, 25);
            this.labelEx76.TabIndex = 42;
            this.labelEx76.Text = "定制支付设置";
            // 
            // uCtrlPrint1
            // 
            this.uCtrlPrint1.BackColor = System.Drawing.Color.White;
            this.uCtrlPrint1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uCtrlPrint1.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.uCtrlPrint1.Location = new System.Drawing.Point(0, 0);
            this.uCtrlPrint1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.uCtrlPrint1.Name = "uCtrlPrint1";
            this.uCtrlPrint1.Size = new System.Drawing.Size(651, 621);
            this.uCtrlPrint1.TabIndex = 17;
            // 
            // groupBoxEx9
            // 
            this.groupBoxEx9.Controls.Add(this.panelEx15);
            this.groupBoxEx9.Controls.Add(this.panelEx12);
            this.groupBoxEx9.Controls.Add(this.panelEx11);
            this.groupBoxEx9.Controls.Add(this.panelEx10);
            this.groupBoxEx9.Controls.Add(this.panelEx16);
            this.groupBoxEx9.Controls.Add(this.panelEx9);
            this.groupBoxEx9.Controls.Add(this.panelEx7);
            this.groupBoxEx9.Controls.Add(this.panelEx6);
            this.groupBoxEx9.Controls.Add(this.panelEx8);
            this.groupBoxEx9.Controls.Add(this.panelEx13);
            this.groupBoxEx9.Controls.Add(this.panelEx17);
            this.groupBoxEx9.Controls.Add(this.panelEx5);
            this.groupBoxEx9.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.groupBoxEx9.Location = new System.Drawing.Point(-500, -500);
            this.groupBoxEx9.Name = "groupBoxEx9";
            this.groupBoxEx9.Size = new System.Drawing.Size(384, 637);
            this.groupBoxEx9.TabIndex = 15;
            this.groupBoxEx9.TabStop = false;
            this.groupBoxEx9.Text = "打印机设置";
            // 
            // panelEx15
            // 
            this.panelEx15.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx15.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.panelEx15.Controls.Add(this.label21);
            this.panelEx15.Controls.Add(this.ChkFeedLine);
            this.panelEx15.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEx15.Location = new System.Drawing.Point(3, 569);
            this.panelEx15.Name = "panelEx15";
            this.panelEx15.Size = new System.Drawing.Size(378, 47);
            this.panelEx15.TabIndex = 28;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label21.ForeColor = System.Drawing.Color.Black;
            this.label21.Location = new System.Drawing.Point(26, 13);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(138, 21);
            this.label21.TabIndex = 3;
            this.label21.Text = "品名后是否换行：";
            // 
            // ChkFeedLine
            // 
            this.ChkFeedLine.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ChkFeedLine.BackgroundImage")));
            this.ChkFeedLine.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ChkFeedLine.Checked = true;
            this.ChkFeedLine.Location = new System.Drawing.Point(251, 6);
            this.ChkFeedLine.Name = "ChkFeedLine";
            this.ChkFeedLine.sGotText = "是";
            this.ChkFeedLine.Size = new System.Drawing.Size(87, 35);
            this.ChkFeedLine.sLostText = "否";
            this.ChkFeedLine.TabIndex = 2;
            this.ChkFeedLine.TabStop = false;
            this.ChkFeedLine.Click += new System.EventHandler(this.ChkFeedLine_Click);
            // 
            // panelEx12
            // 
            this.panelEx12.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx12.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.panelEx12.Controls.Add(this.ndSumMoneyWd);
            this.panelEx12.Controls.Add(this.ChkSumMoney);
            this.panelEx12.Controls.Add(this.label10);
            this.panelEx12.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEx12.Location = new System.Drawing.Point(3, 522);
            this.panelEx12.Name = "panelEx12";
            this.panelEx12.Size = new System.Drawing.Size(378, 47);
            this.panelEx12.TabIndex = 21;
            // 
            // ndSumMoneyWd
            // 
            this.ndSumMoneyWd.BackColor = System.Drawing.Color.Transparent;
            this.ndSumMoneyWd.Location = new System.Drawing.Point(209, 8);
            this.ndSumMoneyWd.Margin = new System.Windows.Forms.Padding(5);
            this.ndSumMoneyWd.Name = "ndSumMoneyWd";
            this.ndSumMoneyWd.Size = new System.Drawing.Size(132, 31);
            this.ndSumMoneyWd.TabIndex = 3;
            this.ndSumMoneyWd.Value = 1;
            // 
            // ChkSumMoney
            // 
            this.ChkSumMoney.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ChkSumMoney.BackgroundImage")));
            this.ChkSumMoney.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ChkSumMoney.Checked = true;
            this.ChkSumMoney.Location = new System.Drawing.Point(114, 6);
            this.ChkSumMoney.Name = "ChkSumMoney";
            this.ChkSumMoney.sGotText = "是";
            this.ChkSumMoney.Size = new System.Drawing.Size(87, 35);
            this.ChkSumMoney.sLostText = "否";
            this.ChkSumMoney.TabIndex = 2;
            this.ChkSumMoney.TabStop = false;
            this.ChkSumMoney.Click += new System.EventHandler(this.ChkFeedLine_Click);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label10.ForeColor = System.Drawing.Color.Black;
            this.label10.Location = new System.Drawing.Point(26, 13);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(58, 21);
            this.label10.TabIndex = 1;
            this.label10.Text = "小计：";
            // 
            // panelEx11
            // 
            this.panelEx11.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx11.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.panelEx11.Controls.Add(this.ndPrcWd);
            this.panelEx11.Controls.Add(this.ChkPrc);
            this.panelEx11.Controls.Add(this.label9);
            this.panelEx11.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEx11.Location = new System.Drawing.Point(3, 475);
            this.panelEx11.Name = "panelEx11";
            this.panelEx11.Size = new System.Drawing.Size(378, 47);
            this.panelEx11.TabIndex = 20;
            // 
            // ndPrcWd
            // 
            this.ndPrcWd.BackColor = System.Drawing.Color.Transparent;
            this.ndPrcWd.Location = new System.Drawing.Point(209, 8);
            this.ndPrcWd.Margin = new System.Windows.Forms.Padding(5);
            this.ndPrcWd.Name = "ndPrcWd";
            this.ndPrcWd.Size = new System.Drawing.Size(132, 31);
            this.ndPrcWd.TabIndex = 3;
            this.ndPrcWd.Value = 1;
            // 
            // ChkPrc
            // 
            this.ChkPrc.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ChkPrc.BackgroundImage")));
            this.ChkPrc.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ChkPrc.Checked = true;
            this.ChkPrc.Location = new System.Drawing.Point(114, 6);
            this.ChkPrc.Name = "ChkPrc";
            this.ChkPrc.sGotText = "是";
            this.ChkPrc.Size = new System.Drawing.Size(87, 35);
            this.ChkPrc.sLostText = "否";
            this.ChkPrc.TabIndex = 2;
            this.ChkPrc.TabStop = false;
            this.ChkPrc.Click += new System.EventHandler(this.ChkFeedLine_Click);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label9.ForeColor = System.Drawing.Color.Black;
            this.label9.Location = new System.Drawing.Point(26, 13);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(58, 21);
            this.label9.TabIndex = 1;
            this.label9.Text = "单价：";
            // 
            // panelEx10
            // 
            this.panelEx10.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx10.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.panelEx10.Controls.Add(this.ndUnitWd);
            this.panelEx10.Controls.Add(this.ChkUnit);
            this.panelEx10.Controls.Add(this.label8);
            this.panelEx10.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEx10.Location = new System.Drawing.Point(3, 428);
            this.panelEx10.Name = "panelEx10";
            this.panelEx10.Size = new System.Drawing.Size(378, 47);
            this.panelEx10.TabIndex = 19;
            // 
            // ndUnitWd
            // 
            this.ndUnitWd.BackColor = System.Drawing.Color.Transparent;
            this.ndUnitWd.Location = new System.Drawing.Point(209, 8);
            this.ndUnitWd.Margin = new System.Windows.Forms.Padding(5);
            this.ndUnitWd.Name = "ndUnitWd";
            this.ndUnitWd.Size = new System.Drawing.Size(132, 31);
            this.ndUnitWd.TabIndex = 3;
            this.ndUnitWd.Value = 1;
            // 
            // ChkUnit
            // 
            this.ChkUnit.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ChkUnit.BackgroundImage")));
            this.ChkUnit.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ChkUnit.Checked = false;
            this.ChkUnit.Location = new System.Drawing.Point(114, 6);
            this.ChkUnit.Name = "ChkUnit";
            this.ChkUnit.sGotText = "是";
            this.ChkUnit.Size = new System.Drawing.Size(87, 35);
            this.ChkUnit.sLostText = "否";
            this.ChkUnit.TabIndex = 2;
            this.ChkUnit.TabStop = false;
            this.ChkUnit.Click += new System.EventHandler(this.ChkFeedLine_Click);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label8.ForeColor = System.Drawing.Color.Black;
            this.label8.Location = new System.Drawing.Point(26, 13);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(58, 21);
            this.label8.TabIndex = 1;
            this.label8.Text = "单位：";
            // 
            // panelEx16
            // 
            this.panelEx16.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx16.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.panelEx16.Controls.Add(this.ndOrgPrceWd);
            this.panelEx16.Controls.Add(this.ChkOrgPrc);
            this.panelEx16.Controls.Add(this.label22);
            this.panelEx16.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEx16.Location = new System.Drawing.Point(3, 381);
            this.panelEx16.Name = "panelEx16";
            this.panelEx16.Size = new System.Drawing.Size(378, 47);
            this.panelEx16.TabIndex = 29;
            // 
            // ndOrgPrceWd
            // 
            this.ndOrgPrceWd.BackColor = System.Drawing.Color.Transparent;
            this.ndOrgPrceWd.Location = new System.Drawing.Point(209, 8);
            this.ndOrgPrceWd.Margin = new System.Windows.Forms.Padding(5);
            this.ndOrgPrceWd.Name = "ndOrgPrceWd";
            this.ndOrgPrceWd.Size = new System.Drawing.Size(132, 31);
            this.ndOrgPrceWd.TabIndex = 3;
            this.ndOrgPrceWd.Value = 1;
            // 
            // ChkOrgPrc
            // 
            this.ChkOrgPrc.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ChkOrgPrc.BackgroundImage")));
            this.ChkOrgPrc.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ChkOrgPrc.Checked = true;
            this.ChkOrgPrc.Location = new System.Drawing.Point(114, 6);
            this.ChkOrgPrc.Name = "ChkOrgPrc";
            this.ChkOrgPrc.sGotText = "是";
            this.ChkOrgPrc.Size = new System.Drawing.Size(87, 35);
            this.ChkOrgPrc.sLostText = "否";
            this.ChkOrgPrc.TabIndex = 2;
            this.ChkOrgPrc.TabStop = false;
            this.ChkOrgPrc.Click += new System.EventHandler(this.ChkFeedLine_Click);
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label22.ForeColor = System.Drawing.Color.Black;
            this.label22.Location = new System.Drawing.Point(26, 13);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(58, 21);
            this.label22.TabIndex = 1;
            this.label22.Text = "原价：";
            // 
            // panelEx9
            // 
            this.panelEx9.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx9.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.panelEx9.Controls.Add(this.ndQtyWd);
            this.panelEx9.Controls.Add(this.ChkQty);
            this.panelEx9.Controls.Add(this.label6);
            this.panelEx9.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEx9.Location = new System.Drawing.Point(3, 334);
            this.panelEx9.Name = "panelEx9";
            this.panelEx9.Size = new System.Drawing.Size(378, 47);
            this.panelEx9.TabIndex = 18;
            // 
            // ndQtyWd
            // 
            this.ndQtyWd.BackColor = System.Drawing.Color.Transparent;
            this.ndQtyWd.Location = new System.Drawing.Point(209, 8);
            this.ndQtyWd.Margin = new System.Windows.Forms.Padding(5);
            this.ndQtyWd.Name = "ndQtyWd";
            this.ndQtyWd.Size = new System.Drawing.Size(132, 31);
            this.ndQtyWd.TabIndex = 3;
            this.ndQtyWd.Value = 1;
            // 
            // ChkQty
            // 
            this.ChkQty.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ChkQty.BackgroundImage")));
            this.ChkQty.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ChkQty.Checked = true;
            this.ChkQty.Location = new System.Drawing.Point(114, 6);
            this.ChkQty.Name = "ChkQty";
            this.ChkQty.sGotText = "是";
            this.ChkQty.Size = new System.Drawing.Size(87, 35);
            this.ChkQty.sLostText = "否";
            this.ChkQty.TabIndex = 2;
            this.ChkQty.TabStop = false;
            this.ChkQty.Click += new System.EventHandler(this.ChkFeedLine_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label6.ForeColor = System.Drawing.Color.Black;
            this.label6.Location = new System.Drawing.Point(26, 13);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(58, 21);
            this.label6.TabIndex = 1;
            this.label6.Text = "数量：";
            // 
            // panelEx7
            // 
            this.panelEx7.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx7.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.panelEx7.Controls.Add(this.ndBarcodewd);
            this.panelEx7.Controls.Add(this.ChkBarcode);
            this.panelEx7.Controls.Add(this.label4);
            this.panelEx7.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEx7.Location = new System.Drawing.Point(3, 287);
            this.panelEx7.Name = "panelEx7";
            this.panelEx7.Size = new System.Drawing.Size(378, 47);
            this.panelEx7.TabIndex = 16;
            // 
            // ndBarcodewd
            // 
            this.ndBarcodewd.BackColor = System.Drawing.Color.Transparent;
            this.ndBarcodewd.Controls.Add(this.txtValue);
            this.ndBarcodewd.Location = new System.Drawing.Point(209, 8);
            this.ndBarcodewd.Margin = new System.Windows.Forms.Padding(5);
            this.ndBarcodewd.Name = "ndBarcodewd";
            this.ndBarcodewd.Size = new System.Drawing.Size(132, 31);
            this.ndBarcodewd.TabIndex = 3;
            this.ndBarcodewd.Value = 1;
            // 
            // txtValue
            // 
            this.txtValue.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtValue.EnterToTab = false;
            this.txtValue.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtValue.Location = new System.Drawing.Point(0, 0);
            this.txtValue.Margin = new System.Windows.Forms.Padding(0);
            this.txtValue.Name = "txtValue";
            this.txtValue.Size = new System.Drawing.Size(132, 26);
            this.txtValue.TabIndex = 0;
            this.txtValue.Text = "1";
            this.txtValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtValue.TextType = 1;
            // 
            // ChkBarcode
            // 
            this.ChkBarcode.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ChkBarcode.BackgroundImage")));
            this.ChkBarcode.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ChkBarcode.Checked = false;
            this.ChkBarcode.Location = new System.Drawing.Point(114, 6);
            this.ChkBarcode.Name = "ChkBarcode";
            this.ChkBarcode.sGotText = "是";
            this.ChkBarcode.Size = new System.Drawing.Size(87, 35);
            this.ChkBarcode.sLostText = "否";
            this.ChkBarcode.TabIndex = 2;
            this.ChkBarcode.TabStop = false;
            this.ChkBarcode.Click += new System.EventHandler(this.ChkFeedLine_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.Location = new System.Drawing.Point(26, 13);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(58, 21);
            this.label4.TabIndex = 1;
            this.label4.Text = "条码：";
            // 
            // panelEx6
            // 
            this.panelEx6.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx6.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.panelEx6.Controls.Add(this.ndSubnowd);
            this.panelEx6.Controls.Add(this.ChkSubno);
            this.panelEx6.Controls.Add(this.label20);
            this.panelEx6.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEx6.Location = new System.Drawing.Point(3, 240);
            this.panelEx6.Name = "panelEx6";
            this.panelEx6.Size = new System.Drawing.Size(378, 47);
            this.panelEx6.TabIndex = 15;
            // 
            // ndSubnowd
            // 
            this.ndSubnowd.BackColor = System.Drawing.Color.Transparent;
            this.ndSubnowd.Location = new System.Drawing.Point(209, 8);
            this.ndSubnowd.Margin = new System.Windows.Forms.Padding(5);
            this.ndSubnowd.Name = "ndSubnowd";
            this.ndSubnowd.Size = new System.Drawing.Size(132, 31);
            this.ndSubnowd.TabIndex = 3;
            this.ndSubnowd.Value = 1;
            // 
            // ChkSubno
            // 
            this.ChkSubno.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ChkSubno.BackgroundImage")));
            this.ChkSubno.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ChkSubno.Checked = true;
            this.ChkSubno.Location = new System.Drawing.Point(114, 6);
            this.ChkSubno.Name = "ChkSubno";
            this.ChkSubno.sGotText = "是";
            this.ChkSubno.Size = new System.Drawing.Size(87, 35);
            this.ChkSubno.sLostText = "否";
            this.ChkSubno.TabIndex = 2;
            this.ChkSubno.TabStop = false;
            this.ChkSubno.Click += new System.EventHandler(this.ChkFeedLine_Click);
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label20.ForeColor = System.Drawing.Color.Black;
            this.label20.Location = new System.Drawing.Point(26, 13);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(58, 21);
            this.label20.TabIndex = 1;
            this.label20.Text = "货号：";
            // 
            // panelEx8
            // 
            this.panelEx8.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx8.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.panelEx8.Controls.Add(this.ndNameWd);
            this.panelEx8.Controls.Add(this.ChkItemName);
            this.panelEx8.Controls.Add(this.label5);
            this.panelEx8.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEx8.Location = new System.Drawing.Point(3, 193);
            this.panelEx8.Name = "panelEx8";
            this.panelEx8.Size = new System.Drawing.Size(378, 47);
            this.panelEx8.TabIndex = 17;
            // 
            // ndNameWd
            // 
            this.ndNameWd.BackColor = System.Drawing.Color.Transparent;
            this.ndNameWd.Controls.Add(this.textBoxEx1);
            this.ndNameWd.Location = new System.Drawing.Point(209, 8);
            this.ndNameWd.Margin = new System.Windows.Forms.Padding(5);
            this.ndNameWd.Name = "ndNameWd";
            this.ndNameWd.Size = new System.Drawing.Size(132, 31);
            this.ndNameWd.TabIndex = 3;
            this.ndNameWd.Value = 1;
            // 
            // textBoxEx1
            // 
            this.textBoxEx1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxEx1.EnterToTab = false;
            this.textBoxEx1.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.textBoxEx1.Location = new System.Drawing.Point(0, 0);
            this.textBoxEx1.Margin = new System.Windows.Forms.Padding(0);
            this.textBoxEx1.Name = "textBoxEx1";
            this.textBoxEx1.Size = new System.Drawing.Size(132, 26);
            this.textBoxEx1.TabIndex = 0;
            this.textBoxEx1.Text = "1";
            this.textBoxEx1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxEx1.TextType = 1;
            // 
            // ChkItemName
            // 
            this.ChkItemName.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ChkItemName.BackgroundImage")));
            this.ChkItemName.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ChkItemName.Checked = true;
            this.ChkItemName.Enabled = false;
            this.ChkItemName.Location = new System.Drawing.Point(114, 6);
            this.ChkItemName.Name = "ChkItemName";
            this.ChkItemName.sGotText = "是";
            this.ChkItemName.Size = new System.Drawing.Size(87, 35);
            this.ChkItemName.sLostText = "否";
            this.ChkItemName.TabIndex = 2;
            this.ChkItemName.TabStop = false;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label5.ForeColor = System.Drawing.Color.Black;
            this.label5.Location = new System.Drawing.Point(26, 13);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(58, 21);
            this.label5.TabIndex = 1;
            this.label5.Text = "品名：";
            // 
            // panelEx13
            // 
            this.panelEx13.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx13.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.panelEx13.Controls.Add(this.ndPageWd);
            this.panelEx13.Controls.Add(this.label11);
            this.panelEx13.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEx13.Location = new System.Drawing.Point(3, 146);
            this.panelEx13.Name = "panelEx13";
            this.panelEx13.Size = new System.Drawing.Size(378, 47);
            this.panelEx13.TabIndex = 22;
            // 
            // ndPageWd
            // 
            this.ndPageWd.BackColor = System.Drawing.Color.Transparent;
            this.ndPageWd.Location = new System.Drawing.Point(209, 8);
            this.ndPageWd.Margin = new System.Windows.Forms.Padding(5);
            this.ndPageWd.Name = "ndPageWd";
            this.ndPageWd.Size = new System.Drawing.Size(132, 31);
            this.ndPageWd.TabIndex = 3;
            this.ndPageWd.Value = 1;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label11.ForeColor = System.Drawing.Color.Black;
            this.label11.Location = new System.Drawing.Point(110, 13);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(90, 21);
            this.label11.TabIndex = 2;
            this.label11.Text = "小票总宽：";
            // 
            // panelEx17
            // 
            this.panelEx17.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx17.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.panelEx17.Controls.Add(this.cmbPrintType);
            this.panelEx17.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEx17.Location = new System.Drawing.Point(3, 103);
            this.panelEx17.Name = "panelEx17";
            this.panelEx17.Size = new System.Drawing.Size(378, 43);
            this.panelEx17.TabIndex = 30;
            // 
            // cmbPrintType
            // 
            this.cmbPrintType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPrintType.FormattingEnabled = true;
            this.cmbPrintType.Items.AddRange(new object[] {
            "按出品明细汇总",
            "按出品大类分组",
            "按出品小类分组"});
            this.cmbPrintType.Location = new System.Drawing.Point(137, 7);
            this.cmbPrintType.Name = "cmbPrintType";
            this.cmbPrintType.Size = new System.Drawing.Size(198, 29);
            this.cmbPrintType.TabIndex = 4;
            // 
            // panelEx5
            // 
            this.panelEx5.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx5.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.panelEx5.Controls.Add(this.cmbPrintModel);
            this.panelEx5.Controls.Add(this.label3);
            this.panelEx5.Controls.Add(this.rbt80);
            this.panelEx5.Controls.Add(this.rbt58);
            this.panelEx5.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEx5.Location = new System.Drawing.Point(3, 25);
            this.panelEx5.Name = "panelEx5";
            this.panelEx5.Size = new System.Drawing.Size(378, 78);
            this.panelEx5.TabIndex = 14;
            // 
            // cmbPrintModel
            // 
            this.cmbPrintModel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPrintModel.ForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbPrintModel.FormattingEnabled = true;
            this.cmbPrintModel.Items.AddRange(new object[] {
            "       品名+单价+数量+小计",
            "货号/品名+单价+数量+小计",
            "条码/品名+单价+数量+小计",
            "       品名+单价+数量+单位+小计"});
            this.cmbPrintModel.Location = new System.Drawing.Point(8, 42);
            this.cmbPrintModel.Name = "cmbPrintModel";
            this.cmbPrintModel.Size = new System.Drawing.Size(281, 29);
            this.cmbPrintModel.TabIndex = 13;
            this.cmbPrintModel.SelectedIndexChanged += new System.EventHandler(this.cmbPrintModel_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(168)))), ((int)(((byte)(202)))), ((int)(((byte)(2)))));
            this.label3.Location = new System.Drawing.Point(3, 9);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(126, 26);
            this.label3.TabIndex = 10;
            this.label3.Text = "默认打印模板";
            // 
            // rbt80
            // 
            this.rbt80.AutoSize = true;
            this.rbt80.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.rbt80.ForeColor = System.Drawing.Color.Black;
            this.rbt80.Location = new System.Drawing.Point(225, 10);
            this.rbt80.Name = "rbt80";
            this.rbt80.Size = new System.Drawing.Size(80, 26);
            this.rbt80.TabIndex = 12;
            this.rbt80.Text = "80mm";
            this.rbt80.UseVisualStyleBackColor = true;
            // 
            // rbt58
            // 
            this.rbt58.AutoSize = true;
            this.rbt58.Checked = true;
            this.rbt58.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.rbt58.ForeColor = System.Drawing.Color.Black;
            this.rbt58.Location = new System.Drawing.Point(137, 10);
            this.rbt58.Name = "rbt58";
            this.rbt58.Size = new System.Drawing.Size(80, 26);
            this.rbt58.TabIndex = 11;
            this.rbt58.TabStop = true;
            this.rbt58.Text = "58mm";
            this.rbt58.UseVisualStyleBackColor = true;
            // 
            // panelEx4
            // 
            this.panelEx4.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panelEx4.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx4.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx4.Controls.Add(this.picPrint);
            this.panelEx4.Location = new System.Drawing.Point(-500, -500);
            this.panelEx4.Name = "panelEx4";
            this.panelEx4.Size = new System.Drawing.Size(267, 637);
            this.panelEx4.TabIndex = 16;
            // 
            // picPrint
            // 
            this.picPrint.BackColor = System.Drawing.Color.White;
            this.picPrint.Location = new System.Drawing.Point(2, 103);
            this.picPrint.Name = "picPrint";
            this.picPrint.Size = new System.Drawing.Size(263, 440);
            this.picPrint.TabIndex = 0;
            this.picPrint.TabStop = false;
            this.picPrint.Paint += new System.Windows.Forms.PaintEventHandler(this.picPrint_Paint);
            // 
            // pnlMenu
            // 
            this.pnlMenu.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlMenu.BorderType = System.Windows.Forms.DockStyle.Bottom;
            this.pnlMenu.Controls.Add(this.btnPayTypeSet);
            this.pnlMenu.Controls.Add(this.btnSetItemCls);
            this.pnlMenu.Controls.Add(this.btnMoneyBox);
            this.pnlMenu.Controls.Add(this.label31);
            this.pnlMenu.Controls.Add(this.btnElebalance);
            this.pnlMenu.Controls.Add(this.btnDesignBarcodePrint);
            this.pnlMenu.Controls.Add(this.btnBarcodePrint);
            this.pnlMenu.Controls.Add(this.label2);
            this.pnlMenu.Controls.Add(this.btnPrintStyle);
            this.pnlMenu.Controls.Add(this.btnPrintSetup);
            this.pnlMenu.Controls.Add(this.label1);
            this.pnlMenu.Controls.Add(this.btnItemSet);
            this.pnlMenu.Controls.Add(this.btnGG);
            this.pnlMenu.Controls.Add(this.btnUI);
            this.pnlMenu.Controls.Add(this.btnSetup);
            this.pnlMenu.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlMenu.Location = new System.Drawing.Point(2, 49);
            this.pnlMenu.Name = "pnlMenu";
            this.pnlMenu.Padding = new System.Windows.Forms.Padding(2);
            this.pnlMenu.Size = new System.Drawing.Size(138, 639);
            this.pnlMenu.TabIndex = 2;
            // 
            // btnPayTypeSet
            // 
            this.btnPayTypeSet.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(231)))), ((int)(((byte)(231)))));
            this.btnPayTypeSet.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.btnPayTypeSet.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnPayTypeSet.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(129)))), ((int)(((byte)(164)))), ((int)(((byte)(32)))));
            this.btnPayTypeSet.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(231)))), ((int)(((byte)(231)))));
            this.btnPayTypeSet.ButtonText = "定制支付设置";
            this.btnPayTypeSet.cls_flag = null;
            this.btnPayTypeSet.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnPayTypeSet.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnPayTypeSet.Grp = 2;
            this.btnPayTypeSet.Location = new System.Drawing.Point(2, 552);
            this.btnPayTypeSet.Name = "btnPayTypeSet";
            this.btnPayTypeSet.Size = new System.Drawing.Size(134, 50);
            this.btnPayTypeSet.TabIndex = 25;
            this.btnPayTypeSet.TabStop = false;
            this.btnPayTypeSet.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnPayTypeSet.Click += new System.EventHandler(this.btnPayTypeSet_Click);
            // 
            // btnSetItemCls
            // 
            this.btnSetItemCls.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(231)))), ((int)(((byte)(231)))));
            this.btnSetItemCls.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.btnSetItemCls.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnSetItemCls.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(129)))), ((int)(((byte)(164)))), ((int)(((byte)(32)))));
            this.btnSetItemCls.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(231)))), ((int)(((byte)(231)))));
            this.btnSetItemCls.ButtonText = "分类显示设置";
            this.btnSetItemCls.cls_flag = null;
            this.btnSetItemCls.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnSetItemCls.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnSetItemCls.Grp = 2;
            this.btnSetItemCls.Location = new System.Drawing.Point(2, 502);
            this.btnSetItemCls.Name = "btnSetItemCls";
            this.btnSetItemCls.Size = new System.Drawing.Size(134, 50);
            this.btnSetItemCls.TabIndex = 24;
            this.btnSetItemCls.TabStop = false;
            this.btnSetItemCls.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSetItemCls.Click += new System.EventHandler(this.btnSetItemCls_Click);
            // 
            // btnMoneyBox
            // 
            this.btnMoneyBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(231)))), ((int)(((byte)(231)))));
            this.btnMoneyBox.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.btnMoneyBox.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnMoneyBox.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(129)))), ((int)(((byte)(164)))), ((int)(((byte)(32)))));
            this.btnMoneyBox.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(231)))), ((int)(((byte)(231)))));
            this.btnMoneyBox.ButtonText = "顾显/钱箱";
            this.btnMoneyBox.cls_flag = null;
            this.btnMoneyBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnMoneyBox.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnMoneyBox.Grp = 2;
            this.btnMoneyBox.Location = new System.Drawing.Point(2, 452);
            this.btnMoneyBox.Name = "btnMoneyBox";
            this.btnMoneyBox.Size = new System.Drawing.Size(134, 50);
            this.btnMoneyBox.TabIndex = 22;
            this.btnMoneyBox.TabStop = false;
        }
    }
}
