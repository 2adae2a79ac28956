using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MILELOR.Food.ControlEx;
using MILELOR.Food.Model;
using MILELOR.Food.POS.BLL;
using MILELOR.Food.POS.Pay;


namespace MILELOR.Food.POS.Base
{
    partial class FrmSetup
    {
        private void InitializeComponentPart2()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSetup));
            this.btnShowDeskTime.Location = new System.Drawing.Point(442, 17);
            this.btnShowDeskTime.Name = "btnShowDeskTime";
            this.btnShowDeskTime.sGotText = "是";
            this.btnShowDeskTime.Size = new System.Drawing.Size(81, 35);
            this.btnShowDeskTime.sLostText = "否";
            this.btnShowDeskTime.TabIndex = 13;
            this.btnShowDeskTime.TabStop = false;
            this.labelEx79.AutoSize = true;
            this.labelEx79.BackColor = System.Drawing.Color.Transparent;
            this.labelEx79.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx79.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx79.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.labelEx79.Location = new System.Drawing.Point(322, 23);
            this.labelEx79.Name = "labelEx79";
            this.labelEx79.Size = new System.Drawing.Size(106, 21);
            this.labelEx79.TabIndex = 12;
            this.labelEx79.Text = "桌台显示计时";
            this.labelEx79.Click += new System.EventHandler(this.labelEx79_Click);
            // 
            // btnUnionRetaindesk
            // 
            this.btnUnionRetaindesk.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnUnionRetaindesk.BackgroundImage")));
            this.btnUnionRetaindesk.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnUnionRetaindesk.Checked = false;
            this.btnUnionRetaindesk.Location = new System.Drawing.Point(177, 17);
            this.btnUnionRetaindesk.Name = "btnUnionRetaindesk";
            this.btnUnionRetaindesk.sGotText = "是";
            this.btnUnionRetaindesk.Size = new System.Drawing.Size(81, 35);
            this.btnUnionRetaindesk.sLostText = "否";
            this.btnUnionRetaindesk.TabIndex = 11;
            this.btnUnionRetaindesk.TabStop = false;
            this.btnUnionRetaindesk.Click += new System.EventHandler(this.btnUnionRetaindesk_Click);
            // 
            // labelEx63
            // 
            this.labelEx63.AutoSize = true;
            this.labelEx63.BackColor = System.Drawing.Color.Transparent;
            this.labelEx63.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx63.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx63.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.labelEx63.Location = new System.Drawing.Point(16, 23);
            this.labelEx63.Name = "labelEx63";
            this.labelEx63.Size = new System.Drawing.Size(138, 21);
            this.labelEx63.TabIndex = 10;
            this.labelEx63.Text = "并桌后保留原桌台";
            this.labelEx63.Click += new System.EventHandler(this.labelEx63_Click);
            // 
            // groupBoxEx36
            // 
            this.groupBoxEx36.Controls.Add(this.labelEx62);
            this.groupBoxEx36.Controls.Add(this.btnNormalQnty);
            this.groupBoxEx36.Controls.Add(this.labelEx64);
            this.groupBoxEx36.Controls.Add(this.btnGiveAutomaticOrder);
            this.groupBoxEx36.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxEx36.Location = new System.Drawing.Point(0, 639);
            this.groupBoxEx36.Name = "groupBoxEx36";
            this.groupBoxEx36.Size = new System.Drawing.Size(634, 53);
            this.groupBoxEx36.TabIndex = 20;
            this.groupBoxEx36.TabStop = false;
            this.groupBoxEx36.Text = "点菜";
            // 
            // labelEx62
            // 
            this.labelEx62.AutoSize = true;
            this.labelEx62.BackColor = System.Drawing.Color.Transparent;
            this.labelEx62.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx62.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx62.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.labelEx62.Location = new System.Drawing.Point(16, 21);
            this.labelEx62.Name = "labelEx62";
            this.labelEx62.Size = new System.Drawing.Size(138, 21);
            this.labelEx62.TabIndex = 9;
            this.labelEx62.Text = "是否手动输入数量";
            // 
            // btnNormalQnty
            // 
            this.btnNormalQnty.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnNormalQnty.BackgroundImage")));
            this.btnNormalQnty.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnNormalQnty.Checked = false;
            this.btnNormalQnty.Location = new System.Drawing.Point(177, 12);
            this.btnNormalQnty.Name = "btnNormalQnty";
            this.btnNormalQnty.sGotText = "是";
            this.btnNormalQnty.Size = new System.Drawing.Size(81, 35);
            this.btnNormalQnty.sLostText = "否";
            this.btnNormalQnty.TabIndex = 8;
            this.btnNormalQnty.TabStop = false;
            // 
            // labelEx64
            // 
            this.labelEx64.AutoSize = true;
            this.labelEx64.BackColor = System.Drawing.Color.Transparent;
            this.labelEx64.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx64.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx64.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.labelEx64.Location = new System.Drawing.Point(290, 21);
            this.labelEx64.Name = "labelEx64";
            this.labelEx64.Size = new System.Drawing.Size(138, 21);
            this.labelEx64.TabIndex = 10;
            this.labelEx64.Text = "赠送商品自动落单";
            // 
            // btnGiveAutomaticOrder
            // 
            this.btnGiveAutomaticOrder.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnGiveAutomaticOrder.BackgroundImage")));
            this.btnGiveAutomaticOrder.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnGiveAutomaticOrder.Checked = false;
            this.btnGiveAutomaticOrder.Location = new System.Drawing.Point(442, 12);
            this.btnGiveAutomaticOrder.Name = "btnGiveAutomaticOrder";
            this.btnGiveAutomaticOrder.sGotText = "是";
            this.btnGiveAutomaticOrder.Size = new System.Drawing.Size(81, 35);
            this.btnGiveAutomaticOrder.sLostText = "否";
            this.btnGiveAutomaticOrder.TabIndex = 11;
            this.btnGiveAutomaticOrder.TabStop = false;
            // 
            // groupBoxEx35
            // 
            this.groupBoxEx35.Controls.Add(this.labelEx58);
            this.groupBoxEx35.Controls.Add(this.btncookprinttip);
            this.groupBoxEx35.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxEx35.Location = new System.Drawing.Point(0, 580);
            this.groupBoxEx35.Name = "groupBoxEx35";
            this.groupBoxEx35.Size = new System.Drawing.Size(634, 59);
            this.groupBoxEx35.TabIndex = 19;
            this.groupBoxEx35.TabStop = false;
            this.groupBoxEx35.Text = "厨打监控";
            // 
            // labelEx58
            // 
            this.labelEx58.AutoSize = true;
            this.labelEx58.BackColor = System.Drawing.Color.Transparent;
            this.labelEx58.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx58.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx58.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.labelEx58.Location = new System.Drawing.Point(16, 23);
            this.labelEx58.Name = "labelEx58";
            this.labelEx58.Size = new System.Drawing.Size(154, 21);
            this.labelEx58.TabIndex = 9;
            this.labelEx58.Text = "是否提示厨打未打印";
            // 
            // btncookprinttip
            // 
            this.btncookprinttip.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btncookprinttip.BackgroundImage")));
            this.btncookprinttip.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btncookprinttip.Checked = false;
            this.btncookprinttip.Location = new System.Drawing.Point(177, 14);
            this.btncookprinttip.Name = "btncookprinttip";
            this.btncookprinttip.sGotText = "是";
            this.btncookprinttip.Size = new System.Drawing.Size(81, 35);
            this.btncookprinttip.sLostText = "否";
            this.btncookprinttip.TabIndex = 8;
            this.btncookprinttip.TabStop = false;
            // 
            // groupBoxEx32
            // 
            this.groupBoxEx32.Controls.Add(this.btnSaveOrderAlterTip);
            this.groupBoxEx32.Controls.Add(this.labelEx84);
            this.groupBoxEx32.Controls.Add(this.btnShowLDWin);
            this.groupBoxEx32.Controls.Add(this.labelEx60);
            this.groupBoxEx32.Controls.Add(this.labelEx47);
            this.groupBoxEx32.Controls.Add(this.btnIsRestartAfterSave);
            this.groupBoxEx32.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxEx32.Location = new System.Drawing.Point(0, 480);
            this.groupBoxEx32.Name = "groupBoxEx32";
            this.groupBoxEx32.Size = new System.Drawing.Size(634, 100);
            this.groupBoxEx32.TabIndex = 18;
            this.groupBoxEx32.TabStop = false;
            this.groupBoxEx32.Text = "落单控制";
            // 
            // btnSaveOrderAlterTip
            // 
            this.btnSaveOrderAlterTip.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnSaveOrderAlterTip.BackgroundImage")));
            this.btnSaveOrderAlterTip.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnSaveOrderAlterTip.Checked = false;
            this.btnSaveOrderAlterTip.Location = new System.Drawing.Point(178, 57);
            this.btnSaveOrderAlterTip.Name = "btnSaveOrderAlterTip";
            this.btnSaveOrderAlterTip.sGotText = "是";
            this.btnSaveOrderAlterTip.Size = new System.Drawing.Size(81, 35);
            this.btnSaveOrderAlterTip.sLostText = "否";
            this.btnSaveOrderAlterTip.TabIndex = 13;
            this.btnSaveOrderAlterTip.TabStop = false;
            // 
            // labelEx84
            // 
            this.labelEx84.AutoSize = true;
            this.labelEx84.BackColor = System.Drawing.Color.Transparent;
            this.labelEx84.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx84.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx84.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.labelEx84.Location = new System.Drawing.Point(34, 66);
            this.labelEx84.Name = "labelEx84";
            this.labelEx84.Size = new System.Drawing.Size(122, 21);
            this.labelEx84.TabIndex = 12;
            this.labelEx84.Text = "开启落单前确认";
            // 
            // btnShowLDWin
            // 
            this.btnShowLDWin.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnShowLDWin.BackgroundImage")));
            this.btnShowLDWin.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnShowLDWin.Checked = false;
            this.btnShowLDWin.Location = new System.Drawing.Point(442, 16);
            this.btnShowLDWin.Name = "btnShowLDWin";
            this.btnShowLDWin.sGotText = "是";
            this.btnShowLDWin.Size = new System.Drawing.Size(81, 35);
            this.btnShowLDWin.sLostText = "否";
            this.btnShowLDWin.TabIndex = 11;
            this.btnShowLDWin.TabStop = false;
            // 
            // labelEx60
            // 
            this.labelEx60.AutoSize = true;
            this.labelEx60.BackColor = System.Drawing.Color.Transparent;
            this.labelEx60.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx60.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx60.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.labelEx60.Location = new System.Drawing.Point(298, 25);
            this.labelEx60.Name = "labelEx60";
            this.labelEx60.Size = new System.Drawing.Size(138, 21);
            this.labelEx60.TabIndex = 10;
            this.labelEx60.Text = "弹出落单成功窗口";
            // 
            // labelEx47
            // 
            this.labelEx47.AutoSize = true;
            this.labelEx47.BackColor = System.Drawing.Color.Transparent;
            this.labelEx47.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx47.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx47.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.labelEx47.Location = new System.Drawing.Point(16, 25);
            this.labelEx47.Name = "labelEx47";
            this.labelEx47.Size = new System.Drawing.Size(154, 21);
            this.labelEx47.TabIndex = 9;
            this.labelEx47.Text = "落单后返回登录界面";
            // 
            // btnIsRestartAfterSave
            // 
            this.btnIsRestartAfterSave.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnIsRestartAfterSave.BackgroundImage")));
            this.btnIsRestartAfterSave.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnIsRestartAfterSave.Checked = false;
            this.btnIsRestartAfterSave.Location = new System.Drawing.Point(177, 16);
            this.btnIsRestartAfterSave.Name = "btnIsRestartAfterSave";
            this.btnIsRestartAfterSave.sGotText = "是";
            this.btnIsRestartAfterSave.Size = new System.Drawing.Size(81, 35);
            this.btnIsRestartAfterSave.sLostText = "否";
            this.btnIsRestartAfterSave.TabIndex = 8;
            this.btnIsRestartAfterSave.TabStop = false;
            // 
            // groupBoxEx13
            // 
            this.groupBoxEx13.Controls.Add(this.btnIsRfidMac);
            this.groupBoxEx13.Controls.Add(this.labelEx38);
            this.groupBoxEx13.Controls.Add(this.btnInitMachine);
            this.groupBoxEx13.Controls.Add(this.label26);
            this.groupBoxEx13.Controls.Add(this.cmbComPort);
            this.groupBoxEx13.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxEx13.Location = new System.Drawing.Point(0, 424);
            this.groupBoxEx13.Name = "groupBoxEx13";
            this.groupBoxEx13.Size = new System.Drawing.Size(634, 56);
            this.groupBoxEx13.TabIndex = 17;
            this.groupBoxEx13.TabStop = false;
            this.groupBoxEx13.Text = "易盘连接设置";
            // 
            // btnIsRfidMac
            // 
            this.btnIsRfidMac.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnIsRfidMac.BackgroundImage")));
            this.btnIsRfidMac.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnIsRfidMac.Checked = false;
            this.btnIsRfidMac.Location = new System.Drawing.Point(436, 15);
            this.btnIsRfidMac.Name = "btnIsRfidMac";
            this.btnIsRfidMac.sGotText = "是";
            this.btnIsRfidMac.Size = new System.Drawing.Size(87, 35);
            this.btnIsRfidMac.sLostText = "否";
            this.btnIsRfidMac.TabIndex = 200;
            this.btnIsRfidMac.TabStop = false;
            // 
            // labelEx38
            // 
            this.labelEx38.AutoSize = true;
            this.labelEx38.BackColor = System.Drawing.Color.Transparent;
            this.labelEx38.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx38.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx38.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.labelEx38.Location = new System.Drawing.Point(340, 25);
            this.labelEx38.Name = "labelEx38";
            this.labelEx38.Size = new System.Drawing.Size(90, 21);
            this.labelEx38.TabIndex = 199;
            this.labelEx38.Text = "默认初始化";
            // 
            // btnInitMachine
            // 
            this.btnInitMachine.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.btnInitMachine.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnInitMachine.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.PictureButton;
            this.btnInitMachine.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(155)))), ((int)(((byte)(101)))));
            this.btnInitMachine.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(123)))), ((int)(((byte)(54)))));
            this.btnInitMachine.ButtonText = "测试";
            this.btnInitMachine.buttonValue = null;
            this.btnInitMachine.CornerRadius = 8;
            this.btnInitMachine.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnInitMachine.ForeFont = new System.Drawing.Font("宋体", 12F);
            this.btnInitMachine.Grp = 2;
            this.btnInitMachine.Location = new System.Drawing.Point(529, 15);
            this.btnInitMachine.Name = "btnInitMachine";
            this.btnInitMachine.Size = new System.Drawing.Size(87, 37);
            this.btnInitMachine.TabIndex = 198;
            this.btnInitMachine.TabStop = false;
            this.btnInitMachine.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnInitMachine.UseVisualStyleBackColor = false;
            this.btnInitMachine.Click += new System.EventHandler(this.btnInitMachine_Click);
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label26.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.label26.Location = new System.Drawing.Point(17, 24);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(74, 21);
            this.label26.TabIndex = 196;
            this.label26.Text = "串口选择";
            // 
            // cmbComPort
            // 
            this.cmbComPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbComPort.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.cmbComPort.ForeColor = System.Drawing.Color.Black;
            this.cmbComPort.FormattingEnabled = true;
            this.cmbComPort.Location = new System.Drawing.Point(131, 21);
            this.cmbComPort.Name = "cmbComPort";
            this.cmbComPort.Size = new System.Drawing.Size(127, 29);
            this.cmbComPort.TabIndex = 197;
            // 
            // groupBoxEx24
            // 
            this.groupBoxEx24.Controls.Add(this.pnlscan);
            this.groupBoxEx24.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxEx24.Location = new System.Drawing.Point(0, 358);
            this.groupBoxEx24.Name = "groupBoxEx24";
            this.groupBoxEx24.Size = new System.Drawing.Size(634, 66);
            this.groupBoxEx24.TabIndex = 16;
            this.groupBoxEx24.TabStop = false;
            this.groupBoxEx24.Text = "扫码点餐设置";
            // 
            // pnlscan
            // 
            this.pnlscan.Controls.Add(this.btnVoicePlay);
            this.pnlscan.Controls.Add(this.labelEx33);
            this.pnlscan.Controls.Add(this.btnAutomaticOrder);
            this.pnlscan.Controls.Add(this.labelEx32);
            this.pnlscan.Location = new System.Drawing.Point(0, 19);
            this.pnlscan.Name = "pnlscan";
            this.pnlscan.Size = new System.Drawing.Size(630, 41);
            this.pnlscan.TabIndex = 12;
            this.pnlscan.Paint += new System.Windows.Forms.PaintEventHandler(this.panel2_Paint);
            // 
            // btnVoicePlay
            // 
            this.btnVoicePlay.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnVoicePlay.BackgroundImage")));
            this.btnVoicePlay.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnVoicePlay.Checked = false;
            this.btnVoicePlay.Location = new System.Drawing.Point(436, 3);
            this.btnVoicePlay.Name = "btnVoicePlay";
            this.btnVoicePlay.sGotText = "是";
            this.btnVoicePlay.Size = new System.Drawing.Size(87, 35);
            this.btnVoicePlay.sLostText = "否";
            this.btnVoicePlay.TabIndex = 13;
            this.btnVoicePlay.TabStop = false;
            // 
            // labelEx33
            // 
            this.labelEx33.AutoSize = true;
            this.labelEx33.BackColor = System.Drawing.Color.Transparent;
            this.labelEx33.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx33.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx33.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.labelEx33.Location = new System.Drawing.Point(322, 10);
            this.labelEx33.Name = "labelEx33";
            this.labelEx33.Size = new System.Drawing.Size(106, 21);
            this.labelEx33.TabIndex = 12;
            this.labelEx33.Text = "是否语音播报";
            // 
            // btnAutomaticOrder
            // 
            this.btnAutomaticOrder.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnAutomaticOrder.BackgroundImage")));
            this.btnAutomaticOrder.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnAutomaticOrder.Checked = false;
            this.btnAutomaticOrder.Location = new System.Drawing.Point(171, 6);
            this.btnAutomaticOrder.Name = "btnAutomaticOrder";
            this.btnAutomaticOrder.sGotText = "是";
            this.btnAutomaticOrder.Size = new System.Drawing.Size(87, 35);
            this.btnAutomaticOrder.sLostText = "否";
            this.btnAutomaticOrder.TabIndex = 11;
            this.btnAutomaticOrder.TabStop = false;
            // 
            // labelEx32
            // 
            this.labelEx32.AutoSize = true;
            this.labelEx32.BackColor = System.Drawing.Color.Transparent;
            this.labelEx32.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx32.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx32.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.labelEx32.Location = new System.Drawing.Point(26, 10);
            this.labelEx32.Name = "labelEx32";
            this.labelEx32.Size = new System.Drawing.Size(106, 21);
            this.labelEx32.TabIndex = 10;
            this.labelEx32.Text = "是否自动落单";
            // 
            // groupBoxEx23
            // 
            this.groupBoxEx23.Controls.Add(this.butNUM);
            this.groupBoxEx23.Controls.Add(this.txtLockTime);
            this.groupBoxEx23.Controls.Add(this.labelEx29);
            this.groupBoxEx23.Controls.Add(this.label37);
            this.groupBoxEx23.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxEx23.Location = new System.Drawing.Point(0, 296);
            this.groupBoxEx23.Name = "groupBoxEx23";
            this.groupBoxEx23.Size = new System.Drawing.Size(634, 62);
            this.groupBoxEx23.TabIndex = 15;
            this.groupBoxEx23.TabStop = false;
            this.groupBoxEx23.Text = "锁屏设置";
            // 
            // butNUM
            // 
            this.butNUM.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butNUM.BackImage = ((System.Drawing.Image)(resources.GetObject("butNUM.BackImage")));
            this.butNUM.BorderColor = System.Drawing.Color.Transparent;
            this.butNUM.BorderType = System.Windows.Forms.DockStyle.None;
            this.butNUM.ButtonText = "";
            this.butNUM.CornerRadius = 8;
            this.butNUM.FontColor = System.Drawing.Color.Transparent;
            this.butNUM.ForeColor = System.Drawing.Color.Transparent;
            this.butNUM.GotColor = System.Drawing.Color.Transparent;
            this.butNUM.Grp = 1;
            this.butNUM.ImageDock = System.Windows.Forms.DockStyle.None;
            this.butNUM.Location = new System.Drawing.Point(255, 19);
            this.butNUM.LostColor = System.Drawing.Color.Transparent;
            this.butNUM.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.butNUM.Name = "butNUM";
            this.butNUM.Size = new System.Drawing.Size(41, 30);
            this.butNUM.TabIndex = 176;
            this.butNUM.TextFont = new System.Drawing.Font("黑体", 11F);
            this.butNUM.Click += new System.EventHandler(this.butNUM_Click);
            // 
            // txtLockTime
            // 
            this.txtLockTime.EnterToTab = false;
            this.txtLockTime.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtLockTime.Location = new System.Drawing.Point(145, 19);
            this.txtLockTime.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.txtLockTime.Name = "txtLockTime";
            this.txtLockTime.Size = new System.Drawing.Size(127, 29);
            this.txtLockTime.TabIndex = 7;
            this.txtLockTime.Text = "0";
            this.txtLockTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtLockTime.TextType = MILELOR.Food.Tools.InputControl.InputTextBox.TextBoxType.NumInput;
            // 
            // labelEx29
            // 
            this.labelEx29.AutoSize = true;
            this.labelEx29.BackColor = System.Drawing.Color.Transparent;
            this.labelEx29.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx29.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx29.Location = new System.Drawing.Point(319, 30);
            this.labelEx29.Name = "labelEx29";
            this.labelEx29.Size = new System.Drawing.Size(149, 12);
            this.labelEx29.TabIndex = 6;
            this.labelEx29.Text = "(单位:分)   等于0:不锁屏";
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label37.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label37.Location = new System.Drawing.Point(31, 21);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(78, 21);
            this.label37.TabIndex = 4;
            this.label37.Text = "锁屏时间:";
            // 
            // groupBoxEx22
            // 
            this.groupBoxEx22.Controls.Add(this.cmbCardMold);
            this.groupBoxEx22.Controls.Add(this.label71);
            this.groupBoxEx22.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxEx22.Location = new System.Drawing.Point(0, 234);
            this.groupBoxEx22.Name = "groupBoxEx22";
            this.groupBoxEx22.Size = new System.Drawing.Size(634, 62);
            this.groupBoxEx22.TabIndex = 14;
            this.groupBoxEx22.TabStop = false;
            this.groupBoxEx22.Text = "读卡器设置";
            // 
            // cmbCardMold
            // 
            this.cmbCardMold.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCardMold.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.cmbCardMold.FormattingEnabled = true;
            this.cmbCardMold.Items.AddRange(new object[] {
            "无",
            "明华澳汉 M1-U010",
            "明华澳汉 SRD-U100",
            "MILELOR-230Y",
            "GH-230NZ"});
            this.cmbCardMold.Location = new System.Drawing.Point(145, 17);
            this.cmbCardMold.Name = "cmbCardMold";
            this.cmbCardMold.Size = new System.Drawing.Size(211, 29);
            this.cmbCardMold.TabIndex = 5;
            // 
            // label71
            // 
            this.label71.AutoSize = true;
            this.label71.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label71.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label71.Location = new System.Drawing.Point(31, 21);
            this.label71.Name = "label71";
            this.label71.Size = new System.Drawing.Size(90, 21);
            this.label71.TabIndex = 4;
            this.label71.Text = "读卡器型号";
            // 
            // groupBoxEx14
            // 
            this.groupBoxEx14.Controls.Add(this.btnIsPosMenu);
            this.groupBoxEx14.Controls.Add(this.labelEx19);
            this.groupBoxEx14.Controls.Add(this.labelEx17);
            this.groupBoxEx14.Controls.Add(this.cmbSelMenu);
            this.groupBoxEx14.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxEx14.Location = new System.Drawing.Point(0, 178);
            this.groupBoxEx14.Name = "groupBoxEx14";
            this.groupBoxEx14.Size = new System.Drawing.Size(634, 56);
            this.groupBoxEx14.TabIndex = 13;
            this.groupBoxEx14.TabStop = false;
            this.groupBoxEx14.Text = "销售方案";
            this.groupBoxEx14.Visible = false;
            // 
            // btnIsPosMenu
            // 
            this.btnIsPosMenu.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnIsPosMenu.BackgroundImage")));
            this.btnIsPosMenu.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnIsPosMenu.Checked = false;
            this.btnIsPosMenu.Location = new System.Drawing.Point(145, 14);
            this.btnIsPosMenu.Name = "btnIsPosMenu";
            this.btnIsPosMenu.sGotText = "是";
            this.btnIsPosMenu.Size = new System.Drawing.Size(87, 35);
            this.btnIsPosMenu.sLostText = "否";
            this.btnIsPosMenu.TabIndex = 5;
            this.btnIsPosMenu.TabStop = false;
            this.btnIsPosMenu.Click += new System.EventHandler(this.btnIsPosMenu_Click);
            // 
            // labelEx19
            // 
            this.labelEx19.AutoSize = true;
            this.labelEx19.BackColor = System.Drawing.Color.Transparent;
            this.labelEx19.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx19.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx19.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.labelEx19.Location = new System.Drawing.Point(31, 21);
            this.labelEx19.Name = "labelEx19";
            this.labelEx19.Size = new System.Drawing.Size(106, 21);
            this.labelEx19.TabIndex = 4;
            this.labelEx19.Text = "绑定销售方案";
            // 
            // labelEx17
            // 
            this.labelEx17.AutoSize = true;
            this.labelEx17.BackColor = System.Drawing.Color.Transparent;
            this.labelEx17.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx17.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx17.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.labelEx17.Location = new System.Drawing.Point(299, 21);
            this.labelEx17.Name = "labelEx17";
            this.labelEx17.Size = new System.Drawing.Size(74, 21);
            this.labelEx17.TabIndex = 1;
            this.labelEx17.Text = "选择方案";
            // 
            // cmbSelMenu
            // 
            this.cmbSelMenu.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cmbSelMenu.FormattingEnabled = true;
            this.cmbSelMenu.Location = new System.Drawing.Point(396, 17);
            this.cmbSelMenu.Name = "cmbSelMenu";
            this.cmbSelMenu.Size = new System.Drawing.Size(211, 28);
            this.cmbSelMenu.TabIndex = 0;
            // 
            // groupBoxEx6
            // 
            this.groupBoxEx6.Controls.Add(this.labelEx4);
            this.groupBoxEx6.Controls.Add(this.cmbSelStock);
            this.groupBoxEx6.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxEx6.Location = new System.Drawing.Point(0, 122);
            this.groupBoxEx6.Name = "groupBoxEx6";
            this.groupBoxEx6.Size = new System.Drawing.Size(634, 56);
            this.groupBoxEx6.TabIndex = 11;
            this.groupBoxEx6.TabStop = false;
            this.groupBoxEx6.Text = "机构仓库选择";
            // 
            // labelEx4
            // 
            this.labelEx4.AutoSize = true;
            this.labelEx4.BackColor = System.Drawing.Color.Transparent;
            this.labelEx4.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx4.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx4.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.labelEx4.Location = new System.Drawing.Point(31, 21);
            this.labelEx4.Name = "labelEx4";
            this.labelEx4.Size = new System.Drawing.Size(74, 21);
            this.labelEx4.TabIndex = 1;
            this.labelEx4.Text = "选择仓库";
            // 
            // cmbSelStock
            // 
            this.cmbSelStock.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cmbSelStock.FormattingEnabled = true;
            this.cmbSelStock.Location = new System.Drawing.Point(145, 17);
            this.cmbSelStock.Name = "cmbSelStock";
            this.cmbSelStock.Size = new System.Drawing.Size(211, 28);
            this.cmbSelStock.TabIndex = 0;
            // 
            // groupBoxEx4
            // 
            this.groupBoxEx4.Controls.Add(this.cbxBar);
            this.groupBoxEx4.Controls.Add(this.cbxTaste);
            this.groupBoxEx4.Controls.Add(this.cbxSize);
            this.groupBoxEx4.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxEx4.Location = new System.Drawing.Point(0, 68);
            this.groupBoxEx4.Name = "groupBoxEx4";
            this.groupBoxEx4.Size = new System.Drawing.Size(634, 54);
            this.groupBoxEx4.TabIndex = 10;
            this.groupBoxEx4.TabStop = false;
            this.groupBoxEx4.Text = "界面布局";
            // 
            // cbxBar
            // 
            this.cbxBar.AutoSize = true;
            this.cbxBar.BackColor = System.Drawing.Color.Transparent;
            this.cbxBar.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cbxBar.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cbxBar.Location = new System.Drawing.Point(402, 20);
            this.cbxBar.Name = "cbxBar";
            this.cbxBar.Size = new System.Drawing.Size(141, 25);
            this.cbxBar.TabIndex = 1;
            this.cbxBar.Text = "酒吧即付款模式";
            this.cbxBar.UseVisualStyleBackColor = false;
            this.cbxBar.CheckedChanged += new System.EventHandler(this.cbxBar_CheckedChanged);
            // 
            // cbxTaste
            // 
            this.cbxTaste.AutoSize = true;
            this.cbxTaste.BackColor = System.Drawing.Color.Transparent;
            this.cbxTaste.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cbxTaste.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cbxTaste.Location = new System.Drawing.Point(267, 20);
            this.cbxTaste.Name = "cbxTaste";
            this.cbxTaste.Size = new System.Drawing.Size(93, 25);
            this.cbxTaste.TabIndex = 0;
            this.cbxTaste.Text = "口味做法";
            this.cbxTaste.UseVisualStyleBackColor = false;
            // 
            // cbxSize
            // 
            this.cbxSize.AutoSize = true;
            this.cbxSize.BackColor = System.Drawing.Color.Transparent;
            this.cbxSize.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cbxSize.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cbxSize.Location = new System.Drawing.Point(135, 20);
            this.cbxSize.Name = "cbxSize";
            this.cbxSize.Size = new System.Drawing.Size(61, 25);
            this.cbxSize.TabIndex = 0;
            this.cbxSize.Text = "规格";
            this.cbxSize.UseVisualStyleBackColor = false;
            // 
            // groupBoxEx8
            // 
            this.groupBoxEx8.Controls.Add(this.rdoMilkTea);
            this.groupBoxEx8.Controls.Add(this.rdoSnack);
            this.groupBoxEx8.Controls.Add(this.rdoDinner);
            this.groupBoxEx8.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxEx8.Location = new System.Drawing.Point(0, 0);
            this.groupBoxEx8.Name = "groupBoxEx8";
            this.groupBoxEx8.Size = new System.Drawing.Size(634, 68);
            this.groupBoxEx8.TabIndex = 12;
            this.groupBoxEx8.TabStop = false;
            this.groupBoxEx8.Text = "前台版本";
            // 
            // rdoMilkTea
            // 
            this.rdoMilkTea.AutoSize = true;
            this.rdoMilkTea.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.rdoMilkTea.Location = new System.Drawing.Point(456, 20);
            this.rdoMilkTea.Name = "rdoMilkTea";
            this.rdoMilkTea.Size = new System.Drawing.Size(92, 25);
            this.rdoMilkTea.TabIndex = 0;
            this.rdoMilkTea.Text = "奶茶版本";
            this.rdoMilkTea.UseVisualStyleBackColor = true;
            this.rdoMilkTea.Visible = false;
            this.rdoMilkTea.Click += new System.EventHandler(this.rdoMilkTea_Click);
            // 
            // rdoSnack
            // 
            this.rdoSnack.AutoSize = true;
            this.rdoSnack.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.rdoSnack.Location = new System.Drawing.Point(268, 20);
            this.rdoSnack.Name = "rdoSnack";
            this.rdoSnack.Size = new System.Drawing.Size(92, 25);
            this.rdoSnack.TabIndex = 0;
            this.rdoSnack.Text = "快餐版本";
            this.rdoSnack.UseVisualStyleBackColor = true;
            this.rdoSnack.CheckedChanged += new System.EventHandler(this.rdoSnack_CheckedChanged);
            this.rdoSnack.Click += new System.EventHandler(this.rdoSnack_Click);
            // 
            // rdoDinner
            // 
            this.rdoDinner.AutoSize = true;
            this.rdoDinner.Checked = true;
            this.rdoDinner.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.rdoDinner.Location = new System.Drawing.Point(80, 20);
            this.rdoDinner.Name = "rdoDinner";
            this.rdoDinner.Size = new System.Drawing.Size(92, 25);
            this.rdoDinner.TabIndex = 0;
            this.rdoDinner.TabStop = true;
            this.rdoDinner.Text = "酒楼版本";
            this.rdoDinner.UseVisualStyleBackColor = true;
            this.rdoDinner.CheckedChanged += new System.EventHandler(this.rdoDinner_CheckedChanged);
            this.rdoDinner.Click += new System.EventHandler(this.rdoDinner_Click);
            // 
            // tabUiSet
            // 
            this.tabUiSet.BackColor = System.Drawing.Color.White;
            this.tabUiSet.Controls.Add(this.groupBoxEx1);
            this.tabUiSet.Controls.Add(this.grpDeskColor);
            this.tabUiSet.Controls.Add(this.grpItemColor);
            this.tabUiSet.Controls.Add(this.grpItem);
            this.tabUiSet.Controls.Add(this.grpDesk);
            this.tabUiSet.Location = new System.Drawing.Point(4, 22);
            this.tabUiSet.Name = "tabUiSet";
            this.tabUiSet.Padding = new System.Windows.Forms.Padding(3);
            this.tabUiSet.Size = new System.Drawing.Size(651, 613);
            this.tabUiSet.TabIndex = 0;
            this.tabUiSet.Text = "界面设置";
            // 
            // groupBoxEx1
            // 
            this.groupBoxEx1.Controls.Add(this.buttonForImage1);
            this.groupBoxEx1.Controls.Add(this.labelEx27);
            this.groupBoxEx1.Controls.Add(this.labelEx28);
            this.groupBoxEx1.Controls.Add(this.txtRefresh);
            this.groupBoxEx1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxEx1.Location = new System.Drawing.Point(3, 554);
            this.groupBoxEx1.Name = "groupBoxEx1";
            this.groupBoxEx1.Size = new System.Drawing.Size(645, 47);
            this.groupBoxEx1.TabIndex = 7;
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
            this.buttonForImage1.Location = new System.Drawing.Point(311, 11);
            this.buttonForImage1.LostColor = System.Drawing.Color.Transparent;
            this.buttonForImage1.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.buttonForImage1.Name = "buttonForImage1";
            this.buttonForImage1.Size = new System.Drawing.Size(41, 30);
            this.buttonForImage1.TabIndex = 177;
            this.buttonForImage1.Tag = "txtRefresh";
            this.buttonForImage1.TextFont = new System.Drawing.Font("黑体", 11F);
            this.buttonForImage1.Click += new System.EventHandler(this.buttonForImage1_Click);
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
            this.txtRefresh.TextType = MILELOR.Food.Tools.InputControl.InputTextBox.TextBoxType.NumInput;
            this.txtRefresh.TextChanged += new System.EventHandler(this.textBoxEx4_TextChanged);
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
            this.grpDeskColor.Location = new System.Drawing.Point(3, 407);
            this.grpDeskColor.Name = "grpDeskColor";
            this.grpDeskColor.Size = new System.Drawing.Size(645, 147);
            this.grpDeskColor.TabIndex = 4;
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
            this.labelEx39.Font = new System.Drawing.Font("微软雅黑", 12F);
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
            this.grpItemColor.Location = new System.Drawing.Point(3, 313);
            this.grpItemColor.Name = "grpItemColor";
            this.grpItemColor.Size = new System.Drawing.Size(645, 94);
            this.grpItemColor.TabIndex = 6;
        }
    }
}
