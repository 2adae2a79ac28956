/*
 * Continues the designer setup of the settings rows, setting layout, fonts, default text and
 * KeyPress handlers, and loading the toggle images from the control's resources.
 */
using System.Collections.Generic;
using System.ComponentModel;
using MILELOR.Cloud.POS.Model;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using MILELOR.Utility;
namespace MILELOR.Cloud.POS.ControlEx
{
    public partial class PanelSetupOPNew : UserControl
    {
        /// <summary>
        /// Each row is docked to the top, so its Location is replaced by the docked position.
        /// </summary>
        private void InitializeComponentPart2()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PanelSetupOPNew));
            // 
            // label25
            // 
            this.label25.TabIndex = 18;
            this.label25.Text = "提示时间间隔：";
            // 
            // txtShopTime
            // 
            this.txtShopTime.EnterToTab = false;
            this.txtShopTime.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtShopTime.HintText = null;
            this.txtShopTime.Location = new System.Drawing.Point(149, 63);
            this.txtShopTime.MaxLength = 10;
            this.txtShopTime.Name = "txtShopTime";
            this.txtShopTime.Size = new System.Drawing.Size(51, 26);
            this.txtShopTime.TabIndex = 17;
            this.txtShopTime.Text = "300";
            this.txtShopTime.TextHeight = 0;
            this.txtShopTime.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtShopTime_KeyPress);
            // 
            // txtSoundMedia
            // 
            this.txtSoundMedia.EnterToTab = false;
            this.txtSoundMedia.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtSoundMedia.HintText = null;
            this.txtSoundMedia.Location = new System.Drawing.Point(109, 104);
            this.txtSoundMedia.MaxLength = 500;
            this.txtSoundMedia.Name = "txtSoundMedia";
            this.txtSoundMedia.ReadOnly = true;
            this.txtSoundMedia.Size = new System.Drawing.Size(293, 26);
            this.txtSoundMedia.TabIndex = 14;
            this.txtSoundMedia.TextHeight = 0;
            // 
            // lblSound
            // 
            this.lblSound.AutoSize = true;
            this.lblSound.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.lblSound.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.lblSound.Location = new System.Drawing.Point(18, 106);
            this.lblSound.Name = "lblSound";
            this.lblSound.Size = new System.Drawing.Size(90, 21);
            this.lblSound.TabIndex = 13;
            this.lblSound.Text = "音频路径：";
            // 
            // cbxAutoShopNotify
            // 
            this.cbxAutoShopNotify.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbxAutoShopNotify.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cbxAutoShopNotify.BackgroundImage")));
            this.cbxAutoShopNotify.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.cbxAutoShopNotify.Checked = true;
            this.cbxAutoShopNotify.Location = new System.Drawing.Point(526, 12);
            this.cbxAutoShopNotify.Name = "cbxAutoShopNotify";
            this.cbxAutoShopNotify.sGotText = "是";
            this.cbxAutoShopNotify.Size = new System.Drawing.Size(72, 31);
            this.cbxAutoShopNotify.sLostText = "     否";
            this.cbxAutoShopNotify.TabIndex = 3;
            this.cbxAutoShopNotify.TabStop = false;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.label6.Location = new System.Drawing.Point(16, 18);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(154, 21);
            this.label6.TabIndex = 2;
            this.label6.Text = "商城订单弹窗提示：";
            // 
            // panelLine7
            // 
            this.panelLine7.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.panelLine7.BorderType = System.Windows.Forms.DockStyle.Bottom;
            this.panelLine7.Controls.Add(this.label7);
            this.panelLine7.CornerRadius = 8;
            this.panelLine7.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine7.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.panelLine7.Grp = 5;
            this.panelLine7.Location = new System.Drawing.Point(0, 6047);
            this.panelLine7.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.panelLine7.Name = "panelLine7";
            this.panelLine7.Size = new System.Drawing.Size(620, 50);
            this.panelLine7.TabIndex = 26;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label7.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(168)))), ((int)(((byte)(202)))), ((int)(((byte)(2)))));
            this.label7.Location = new System.Drawing.Point(10, 12);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(88, 26);
            this.label7.TabIndex = 1;
            this.label7.Text = "商城订单";
            // 
            // panelLine5
            // 
            this.panelLine5.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.panelLine5.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.panelLine5.Controls.Add(this.label24);
            this.panelLine5.Controls.Add(this.txtFormCloseTime);
            this.panelLine5.Controls.Add(this.cbxAutoClose);
            this.panelLine5.Controls.Add(this.label5);
            this.panelLine5.CornerRadius = 8;
            this.panelLine5.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine5.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.panelLine5.Grp = 5;
            this.panelLine5.Location = new System.Drawing.Point(0, 6001);
            this.panelLine5.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.panelLine5.Name = "panelLine5";
            this.panelLine5.Size = new System.Drawing.Size(620, 46);
            this.panelLine5.TabIndex = 25;
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label24.ForeColor = System.Drawing.Color.Gray;
            this.label24.Location = new System.Drawing.Point(236, 19);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(140, 14);
            this.label24.TabIndex = 11;
            this.label24.Text = "(单位：秒) 默认5秒 ";
            // 
            // txtFormCloseTime
            // 
            this.txtFormCloseTime.EnterToTab = false;
            this.txtFormCloseTime.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtFormCloseTime.HintText = null;
            this.txtFormCloseTime.Location = new System.Drawing.Point(165, 12);
            this.txtFormCloseTime.MaxLength = 2;
            this.txtFormCloseTime.Name = "txtFormCloseTime";
            this.txtFormCloseTime.Size = new System.Drawing.Size(65, 26);
            this.txtFormCloseTime.TabIndex = 10;
            this.txtFormCloseTime.Text = "5";
            this.txtFormCloseTime.TextHeight = 0;
            this.txtFormCloseTime.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtFormCloseTime_KeyPress);
            // 
            // cbxAutoClose
            // 
            this.cbxAutoClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbxAutoClose.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cbxAutoClose.BackgroundImage")));
            this.cbxAutoClose.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.cbxAutoClose.Checked = true;
            this.cbxAutoClose.Location = new System.Drawing.Point(526, 9);
            this.cbxAutoClose.Name = "cbxAutoClose";
            this.cbxAutoClose.sGotText = "是";
            this.cbxAutoClose.Size = new System.Drawing.Size(72, 31);
            this.cbxAutoClose.sLostText = "     否";
            this.cbxAutoClose.TabIndex = 3;
            this.cbxAutoClose.TabStop = false;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.label5.Location = new System.Drawing.Point(16, 14);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(142, 21);
            this.label5.TabIndex = 2;
            this.label5.Text = "是否显示找零信息:";
            // 
            // panelLine4
            // 
            this.panelLine4.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.panelLine4.BorderType = System.Windows.Forms.DockStyle.Bottom;
            this.panelLine4.Controls.Add(this.label4);
            this.panelLine4.CornerRadius = 8;
            this.panelLine4.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine4.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.panelLine4.Grp = 5;
            this.panelLine4.Location = new System.Drawing.Point(0, 5951);
            this.panelLine4.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.panelLine4.Name = "panelLine4";
            this.panelLine4.Size = new System.Drawing.Size(620, 50);
            this.panelLine4.TabIndex = 24;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(168)))), ((int)(((byte)(202)))), ((int)(((byte)(2)))));
            this.label4.Location = new System.Drawing.Point(10, 12);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(126, 26);
            this.label4.TabIndex = 1;
            this.label4.Text = "找零信息设置";
            // 
            // panelLine21
            // 
            this.panelLine21.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.panelLine21.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.panelLine21.Controls.Add(this.cbxReadCard);
            this.panelLine21.Controls.Add(this.lblReadCard);
            this.panelLine21.CornerRadius = 8;
            this.panelLine21.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine21.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.panelLine21.Grp = 5;
            this.panelLine21.Location = new System.Drawing.Point(0, 5905);
            this.panelLine21.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.panelLine21.Name = "panelLine21";
            this.panelLine21.Size = new System.Drawing.Size(620, 46);
            this.panelLine21.TabIndex = 49;
            // 
            // cbxReadCard
            // 
            this.cbxReadCard.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbxReadCard.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cbxReadCard.BackgroundImage")));
            this.cbxReadCard.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.cbxReadCard.Checked = false;
            this.cbxReadCard.Location = new System.Drawing.Point(526, 9);
            this.cbxReadCard.Name = "cbxReadCard";
            this.cbxReadCard.sGotText = "是";
            this.cbxReadCard.Size = new System.Drawing.Size(72, 31);
            this.cbxReadCard.sLostText = "     否";
            this.cbxReadCard.TabIndex = 11;
            this.cbxReadCard.TabStop = false;
            // 
            // lblReadCard
            // 
            this.lblReadCard.AutoSize = true;
            this.lblReadCard.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.lblReadCard.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.lblReadCard.Location = new System.Drawing.Point(16, 16);
            this.lblReadCard.Name = "lblReadCard";
            this.lblReadCard.Size = new System.Drawing.Size(170, 21);
            this.lblReadCard.TabIndex = 10;
            this.lblReadCard.Text = "结账界面是否可读卡：";
            // 
            // panelLine60
            // 
            this.panelLine60.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.panelLine60.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.panelLine60.Controls.Add(this.cmbCardMold);
            this.panelLine60.Controls.Add(this.label71);
            this.panelLine60.CornerRadius = 8;
            this.panelLine60.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine60.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.panelLine60.Grp = 5;
            this.panelLine60.Location = new System.Drawing.Point(0, 5859);
            this.panelLine60.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.panelLine60.Name = "panelLine60";
            this.panelLine60.Size = new System.Drawing.Size(620, 46);
            this.panelLine60.TabIndex = 22;
            // 
            // cmbCardMold
            // 
            this.cmbCardMold.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCardMold.FormattingEnabled = true;
            this.cmbCardMold.Items.AddRange(new object[] {
            "无",
            "明华澳汉 M1-U010",
            "明华澳汉 SRD-U100",
            "汇卡 GH-230NZ",
            "MILELOR-230Y",
            "MILELOR-230Y(新)",
            "明华URF-R330"});
            this.cmbCardMold.Location = new System.Drawing.Point(122, 16);
            this.cmbCardMold.Name = "cmbCardMold";
            this.cmbCardMold.Size = new System.Drawing.Size(136, 20);
            this.cmbCardMold.TabIndex = 3;
            // 
            // label71
            // 
            this.label71.AutoSize = true;
            this.label71.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label71.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.label71.Location = new System.Drawing.Point(16, 14);
            this.label71.Name = "label71";
            this.label71.Size = new System.Drawing.Size(106, 21);
            this.label71.TabIndex = 2;
            this.label71.Text = "读卡器型号：";
            // 
            // panelLine47
            // 
            this.panelLine47.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.panelLine47.BorderType = System.Windows.Forms.DockStyle.Bottom;
            this.panelLine47.Controls.Add(this.label70);
            this.panelLine47.CornerRadius = 8;
            this.panelLine47.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine47.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.panelLine47.Grp = 5;
            this.panelLine47.Location = new System.Drawing.Point(0, 5809);
            this.panelLine47.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.panelLine47.Name = "panelLine47";
            this.panelLine47.Size = new System.Drawing.Size(620, 50);
            this.panelLine47.TabIndex = 21;
            // 
            // label70
            // 
            this.label70.AutoSize = true;
            this.label70.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label70.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(168)))), ((int)(((byte)(202)))), ((int)(((byte)(2)))));
            this.label70.Location = new System.Drawing.Point(10, 12);
            this.label70.Name = "label70";
            this.label70.Size = new System.Drawing.Size(145, 26);
            this.label70.TabIndex = 1;
            this.label70.Text = "IC卡读卡器设置";
            // 
            // pnlSerial
            // 
            this.pnlSerial.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.pnlSerial.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.pnlSerial.Controls.Add(this.btnBindDevid);
            this.pnlSerial.Controls.Add(this.label20);
            this.pnlSerial.Controls.Add(this.txtSerialNum);
            this.pnlSerial.Controls.Add(this.label15);
            this.pnlSerial.CornerRadius = 8;
            this.pnlSerial.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlSerial.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.pnlSerial.Grp = 5;
            this.pnlSerial.Location = new System.Drawing.Point(0, 5759);
            this.pnlSerial.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.pnlSerial.Name = "pnlSerial";
            this.pnlSerial.Size = new System.Drawing.Size(620, 50);
            this.pnlSerial.TabIndex = 31;
            // 
            // btnBindDevid
            // 
            this.btnBindDevid.BorderColor = System.Drawing.Color.Transparent;
            this.btnBindDevid.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnBindDevid.BtnStyle = Bntex.ButtonStyle.Default;
            this.btnBindDevid.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(147)))), ((int)(((byte)(145)))));
            this.btnBindDevid.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(168)))), ((int)(((byte)(202)))), ((int)(((byte)(2)))));
            this.btnBindDevid.ButtonText = "绑定设备";
            this.btnBindDevid.CardNo = null;
            this.btnBindDevid.CornerRadius = 8;
            this.btnBindDevid.EnterColor = System.Drawing.Color.Green;
            this.btnBindDevid.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnBindDevid.ForeFont = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnBindDevid.Grp = 2;
            this.btnBindDevid.HotKey = "";
            this.btnBindDevid.IsPay = "0";
            this.btnBindDevid.Location = new System.Drawing.Point(665, 10);
            this.btnBindDevid.Name = "btnBindDevid";
            this.btnBindDevid.Size = new System.Drawing.Size(88, 30);
            this.btnBindDevid.TabIndex = 6;
            this.btnBindDevid.TabStop = false;
            this.btnBindDevid.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnBindDevid.Visible = false;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label20.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.label20.Location = new System.Drawing.Point(444, 16);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(218, 21);
            this.label20.TabIndex = 5;
            this.label20.Text = "云帆第三方广告设备绑定：";
            this.label20.Visible = false;
            // 
            // txtSerialNum
            // 
            this.txtSerialNum.EnterToTab = false;
            this.txtSerialNum.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtSerialNum.HintText = null;
            this.txtSerialNum.Location = new System.Drawing.Point(172, 13);
            this.txtSerialNum.MaxLength = 100;
            this.txtSerialNum.Name = "txtSerialNum";
            this.txtSerialNum.Size = new System.Drawing.Size(266, 26);
            this.txtSerialNum.TabIndex = 3;
            this.txtSerialNum.TextHeight = 0;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label15.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.label15.Location = new System.Drawing.Point(56, 15);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(122, 21);
            this.label15.TabIndex = 2;
            this.label15.Text = "终端设备编号：";
            // 
            // pnlMedia
            // 
            this.pnlMedia.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.pnlMedia.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.pnlMedia.Controls.Add(this.lblMediaTips);
            this.pnlMedia.Controls.Add(this.btnMedia);
            this.pnlMedia.Controls.Add(this.txbMedia);
            this.pnlMedia.Controls.Add(this.lblMediaTxt);
            this.pnlMedia.Controls.Add(this.chkMedia);
            this.pnlMedia.Controls.Add(this.lblMediaChk);
            this.pnlMedia.CornerRadius = 8;
            this.pnlMedia.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlMedia.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.pnlMedia.Grp = 5;
            this.pnlMedia.Location = new System.Drawing.Point(0, 5640);
            this.pnlMedia.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.pnlMedia.Name = "pnlMedia";
            this.pnlMedia.Size = new System.Drawing.Size(620, 119);
            this.pnlMedia.TabIndex = 34;
            this.pnlMedia.Visible = false;
            // 
            // lblMediaTips
            // 
            this.lblMediaTips.AutoSize = true;
            this.lblMediaTips.Font = new System.Drawing.Font("宋体", 9F);
            this.lblMediaTips.ForeColor = System.Drawing.Color.Gray;
            this.lblMediaTips.Location = new System.Drawing.Point(140, 92);
            this.lblMediaTips.Name = "lblMediaTips";
            this.lblMediaTips.Size = new System.Drawing.Size(335, 12);
            this.lblMediaTips.TabIndex = 13;
            this.lblMediaTips.Text = "支持视频格式：avi|wmv|mp4|mov  注意：视频大小不超过100M";
            // 
            // btnMedia
            // 
            this.btnMedia.BorderColor = System.Drawing.Color.Transparent;
            this.btnMedia.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnMedia.BtnStyle = Bntex.ButtonStyle.Default;
            this.btnMedia.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(147)))), ((int)(((byte)(145)))));
            this.btnMedia.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(168)))), ((int)(((byte)(202)))), ((int)(((byte)(2)))));
            this.btnMedia.ButtonText = "浏览";
            this.btnMedia.CardNo = null;
            this.btnMedia.CornerRadius = 8;
            this.btnMedia.EnterColor = System.Drawing.Color.Green;
            this.btnMedia.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnMedia.ForeFont = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnMedia.Grp = 2;
            this.btnMedia.HotKey = "";
            this.btnMedia.IsPay = "0";
            this.btnMedia.Location = new System.Drawing.Point(448, 54);
            this.btnMedia.Name = "btnMedia";
            this.btnMedia.Size = new System.Drawing.Size(51, 30);
            this.btnMedia.TabIndex = 12;
            this.btnMedia.TabStop = false;
            this.btnMedia.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txbMedia
            // 
            this.txbMedia.EnterToTab = false;
            this.txbMedia.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txbMedia.HintText = null;
            this.txbMedia.Location = new System.Drawing.Point(147, 56);
            this.txbMedia.MaxLength = 500;
            this.txbMedia.Name = "txbMedia";
            this.txbMedia.ReadOnly = true;
            this.txbMedia.Size = new System.Drawing.Size(293, 26);
            this.txbMedia.TabIndex = 10;
            this.txbMedia.TextHeight = 0;
            // 
            // lblMediaTxt
            // 
            this.lblMediaTxt.AutoSize = true;
            this.lblMediaTxt.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.lblMediaTxt.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.lblMediaTxt.Location = new System.Drawing.Point(56, 59);
            this.lblMediaTxt.Name = "lblMediaTxt";
            this.lblMediaTxt.Size = new System.Drawing.Size(90, 21);
            this.lblMediaTxt.TabIndex = 7;
            this.lblMediaTxt.Text = "视频路径：";
            // 
            // chkMedia
            // 
            this.chkMedia.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkMedia.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkMedia.BackgroundImage")));
            this.chkMedia.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.chkMedia.Checked = false;
            this.chkMedia.Location = new System.Drawing.Point(537, 8);
            this.chkMedia.Name = "chkMedia";
            this.chkMedia.sGotText = "是";
            this.chkMedia.Size = new System.Drawing.Size(72, 31);
            this.chkMedia.sLostText = "     否";
            this.chkMedia.TabIndex = 5;
            this.chkMedia.TabStop = false;
            // 
            // lblMediaChk
            // 
            this.lblMediaChk.AutoSize = true;
            this.lblMediaChk.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.lblMediaChk.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.lblMediaChk.Location = new System.Drawing.Point(56, 18);
            this.lblMediaChk.Name = "lblMediaChk";
            this.lblMediaChk.Size = new System.Drawing.Size(154, 21);
            this.lblMediaChk.TabIndex = 4;
            this.lblMediaChk.Text = "是否播放本地视频：";
            // 
            // pnlSelfImg
            // 
            this.pnlSelfImg.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.pnlSelfImg.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.pnlSelfImg.Controls.Add(this.label13);
            this.pnlSelfImg.Controls.Add(this.btnSelfImg);
            this.pnlSelfImg.Controls.Add(this.txtSelfImg);
            this.pnlSelfImg.Controls.Add(this.label11);
            this.pnlSelfImg.Controls.Add(this.chkIsSelfImg);
            this.pnlSelfImg.Controls.Add(this.label8);
            this.pnlSelfImg.CornerRadius = 8;
            this.pnlSelfImg.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlSelfImg.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.pnlSelfImg.Grp = 5;
            this.pnlSelfImg.Location = new System.Drawing.Point(0, 5521);
            this.pnlSelfImg.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.pnlSelfImg.Name = "pnlSelfImg";
            this.pnlSelfImg.Size = new System.Drawing.Size(620, 119);
            this.pnlSelfImg.TabIndex = 30;
            this.pnlSelfImg.Visible = false;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("宋体", 9F);
            this.label13.ForeColor = System.Drawing.Color.Gray;
            this.label13.Location = new System.Drawing.Point(140, 88);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(335, 12);
            this.label13.TabIndex = 14;
            this.label13.Text = "自定义图片显示在副屏左下角，建议放置二维码(150*169)图片";
            // 
            // btnSelfImg
            // 
            this.btnSelfImg.BorderColor = System.Drawing.Color.Transparent;
            this.btnSelfImg.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnSelfImg.BtnStyle = Bntex.ButtonStyle.Default;
            this.btnSelfImg.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(147)))), ((int)(((byte)(145)))));
            this.btnSelfImg.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(168)))), ((int)(((byte)(202)))), ((int)(((byte)(2)))));
            this.btnSelfImg.ButtonText = "浏览";
            this.btnSelfImg.CardNo = null;
            this.btnSelfImg.CornerRadius = 8;
            this.btnSelfImg.EnterColor = System.Drawing.Color.Green;
            this.btnSelfImg.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnSelfImg.ForeFont = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSelfImg.Grp = 2;
            this.btnSelfImg.HotKey = "";
            this.btnSelfImg.IsPay = "0";
            this.btnSelfImg.Location = new System.Drawing.Point(443, 50);
            this.btnSelfImg.Name = "btnSelfImg";
            this.btnSelfImg.Size = new System.Drawing.Size(51, 30);
            this.btnSelfImg.TabIndex = 12;
            this.btnSelfImg.TabStop = false;
            this.btnSelfImg.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtSelfImg
            // 
            this.txtSelfImg.EnterToTab = false;
            this.txtSelfImg.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtSelfImg.HintText = null;
            this.txtSelfImg.Location = new System.Drawing.Point(142, 52);
            this.txtSelfImg.MaxLength = 500;
            this.txtSelfImg.Name = "txtSelfImg";
            this.txtSelfImg.ReadOnly = true;
            this.txtSelfImg.Size = new System.Drawing.Size(293, 26);
            this.txtSelfImg.TabIndex = 10;
            this.txtSelfImg.TextHeight = 0;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label11.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.label11.Location = new System.Drawing.Point(56, 54);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(90, 21);
            this.label11.TabIndex = 7;
            this.label11.Text = "图片路径：";
            // 
            // chkIsSelfImg
            // 
            this.chkIsSelfImg.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkIsSelfImg.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkIsSelfImg.BackgroundImage")));
            this.chkIsSelfImg.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.chkIsSelfImg.Checked = false;
            this.chkIsSelfImg.Location = new System.Drawing.Point(537, 8);
            this.chkIsSelfImg.Name = "chkIsSelfImg";
            this.chkIsSelfImg.sGotText = "是";
            this.chkIsSelfImg.Size = new System.Drawing.Size(72, 31);
            this.chkIsSelfImg.sLostText = "     否";
            this.chkIsSelfImg.TabIndex = 5;
            this.chkIsSelfImg.TabStop = false;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label8.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.label8.Location = new System.Drawing.Point(56, 18);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(170, 21);
            this.label8.TabIndex = 4;
            this.label8.Text = "是否显示自定义图片：";
            // 
            // pnlShowItemPic
            // 
            this.pnlShowItemPic.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.pnlShowItemPic.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.pnlShowItemPic.Controls.Add(this.chkIsShowItemPic);
            this.pnlShowItemPic.Controls.Add(this.lblShowItemPic);
            this.pnlShowItemPic.CornerRadius = 8;
            this.pnlShowItemPic.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlShowItemPic.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.pnlShowItemPic.Grp = 5;
            this.pnlShowItemPic.Location = new System.Drawing.Point(0, 5471);
            this.pnlShowItemPic.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.pnlShowItemPic.Name = "pnlShowItemPic";
            this.pnlShowItemPic.Size = new System.Drawing.Size(620, 50);
            this.pnlShowItemPic.TabIndex = 48;
            // 
            // chkIsShowItemPic
            // 
            this.chkIsShowItemPic.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkIsShowItemPic.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkIsShowItemPic.BackgroundImage")));
            this.chkIsShowItemPic.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.chkIsShowItemPic.Checked = false;
            this.chkIsShowItemPic.Location = new System.Drawing.Point(537, 9);
            this.chkIsShowItemPic.Name = "chkIsShowItemPic";
            this.chkIsShowItemPic.sGotText = "是";
            this.chkIsShowItemPic.Size = new System.Drawing.Size(72, 31);
            this.chkIsShowItemPic.sLostText = "     否";
            this.chkIsShowItemPic.TabIndex = 7;
            this.chkIsShowItemPic.TabStop = false;
            // 
            // lblShowItemPic
            // 
            this.lblShowItemPic.AutoSize = true;
            this.lblShowItemPic.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.lblShowItemPic.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.lblShowItemPic.Location = new System.Drawing.Point(56, 15);
            this.lblShowItemPic.Name = "lblShowItemPic";
            this.lblShowItemPic.Size = new System.Drawing.Size(202, 21);
            this.lblShowItemPic.TabIndex = 6;
            this.lblShowItemPic.Text = "是否扫描时显示商品图片：";
            // 
            // panelLine55
            // 
            this.panelLine55.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.panelLine55.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.panelLine55.Controls.Add(this.chkIsDisHideVipNo);
            this.panelLine55.Controls.Add(this.label116);
            this.panelLine55.CornerRadius = 8;
            this.panelLine55.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine55.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.panelLine55.Grp = 5;
            this.panelLine55.Location = new System.Drawing.Point(0, 5421);
            this.panelLine55.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.panelLine55.Name = "panelLine55";
            this.panelLine55.Size = new System.Drawing.Size(620, 50);
            this.panelLine55.TabIndex = 48;
            // 
            // chkIsDisHideVipNo
            // 
            this.chkIsDisHideVipNo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkIsDisHideVipNo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkIsDisHideVipNo.BackgroundImage")));
            this.chkIsDisHideVipNo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.chkIsDisHideVipNo.Checked = false;
            this.chkIsDisHideVipNo.Location = new System.Drawing.Point(537, 9);
            this.chkIsDisHideVipNo.Name = "chkIsDisHideVipNo";
            this.chkIsDisHideVipNo.sGotText = "是";
            this.chkIsDisHideVipNo.Size = new System.Drawing.Size(72, 31);
            this.chkIsDisHideVipNo.sLostText = "     否";
            this.chkIsDisHideVipNo.TabIndex = 9;
            this.chkIsDisHideVipNo.TabStop = false;
            // 
            // label116
            // 
            this.label116.AutoSize = true;
            this.label116.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label116.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.label116.Location = new System.Drawing.Point(56, 15);
            this.label116.Name = "label116";
            this.label116.Size = new System.Drawing.Size(138, 21);
            this.label116.TabIndex = 8;
            this.label116.Text = "是否隐藏会员号：";
            // 
            // panelLine54
            // 
            this.panelLine54.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.panelLine54.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.panelLine54.Controls.Add(this.chkIsDisHideVipName);
            this.panelLine54.Controls.Add(this.label115);
            this.panelLine54.CornerRadius = 8;
            this.panelLine54.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine54.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.panelLine54.Grp = 5;
            this.panelLine54.Location = new System.Drawing.Point(0, 5371);
            this.panelLine54.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.panelLine54.Name = "panelLine54";
            this.panelLine54.Size = new System.Drawing.Size(620, 50);
            this.panelLine54.TabIndex = 48;
            // 
            // chkIsDisHideVipName
            // 
            this.chkIsDisHideVipName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkIsDisHideVipName.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkIsDisHideVipName.BackgroundImage")));
            this.chkIsDisHideVipName.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.chkIsDisHideVipName.Checked = false;
            this.chkIsDisHideVipName.Location = new System.Drawing.Point(537, 9);
            this.chkIsDisHideVipName.Name = "chkIsDisHideVipName";
            this.chkIsDisHideVipName.sGotText = "是";
            this.chkIsDisHideVipName.Size = new System.Drawing.Size(72, 31);
            this.chkIsDisHideVipName.sLostText = "     否";
            this.chkIsDisHideVipName.TabIndex = 9;
            this.chkIsDisHideVipName.TabStop = false;
            // 
            // label115
            // 
            this.label115.AutoSize = true;
            this.label115.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label115.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.label115.Location = new System.Drawing.Point(56, 15);
            this.label115.Name = "label115";
            this.label115.Size = new System.Drawing.Size(154, 21);
            this.label115.TabIndex = 8;
            this.label115.Text = "是否隐藏会员名称：";
            // 
            // pnlShowItemOrg
            // 
            this.pnlShowItemOrg.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.pnlShowItemOrg.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.pnlShowItemOrg.Controls.Add(this.chkIsShowItemOrg);
            this.pnlShowItemOrg.Controls.Add(this.lblShowItemOrg);
            this.pnlShowItemOrg.CornerRadius = 8;
            this.pnlShowItemOrg.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlShowItemOrg.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.pnlShowItemOrg.Grp = 5;
            this.pnlShowItemOrg.Location = new System.Drawing.Point(0, 5321);
            this.pnlShowItemOrg.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.pnlShowItemOrg.Name = "pnlShowItemOrg";
            this.pnlShowItemOrg.Size = new System.Drawing.Size(620, 50);
            this.pnlShowItemOrg.TabIndex = 47;
            // 
            // chkIsShowItemOrg
            // 
            this.chkIsShowItemOrg.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkIsShowItemOrg.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkIsShowItemOrg.BackgroundImage")));
            this.chkIsShowItemOrg.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.chkIsShowItemOrg.Checked = false;
            this.chkIsShowItemOrg.Location = new System.Drawing.Point(537, 9);
            this.chkIsShowItemOrg.Name = "chkIsShowItemOrg";
            this.chkIsShowItemOrg.sGotText = "是";
            this.chkIsShowItemOrg.Size = new System.Drawing.Size(72, 31);
            this.chkIsShowItemOrg.sLostText = "     否";
            this.chkIsShowItemOrg.TabIndex = 9;
            this.chkIsShowItemOrg.TabStop = false;
            // 
            // lblShowItemOrg
            // 
            this.lblShowItemOrg.AutoSize = true;
            this.lblShowItemOrg.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.lblShowItemOrg.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.lblShowItemOrg.Location = new System.Drawing.Point(56, 15);
            this.lblShowItemOrg.Name = "lblShowItemOrg";
            this.lblShowItemOrg.Size = new System.Drawing.Size(122, 21);
            this.lblShowItemOrg.TabIndex = 8;
            this.lblShowItemOrg.Text = "是否显示原价：";
            // 
            // panelLine57
            // 
            this.panelLine57.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.panelLine57.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.panelLine57.Controls.Add(this.chkIsUseDis);
            this.panelLine57.Controls.Add(this.label65);
            this.panelLine57.CornerRadius = 8;
            this.panelLine57.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine57.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.panelLine57.Grp = 5;
            this.panelLine57.Location = new System.Drawing.Point(0, 5271);
            this.panelLine57.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.panelLine57.Name = "panelLine57";
            this.panelLine57.Size = new System.Drawing.Size(620, 50);
            this.panelLine57.TabIndex = 19;
            // 
            // chkIsUseDis
            // 
            this.chkIsUseDis.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkIsUseDis.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkIsUseDis.BackgroundImage")));
            this.chkIsUseDis.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.chkIsUseDis.Checked = true;
            this.chkIsUseDis.Location = new System.Drawing.Point(537, 9);
            this.chkIsUseDis.Name = "chkIsUseDis";
            this.chkIsUseDis.sGotText = "是";
            this.chkIsUseDis.Size = new System.Drawing.Size(72, 31);
            this.chkIsUseDis.sLostText = "     否";
            this.chkIsUseDis.TabIndex = 3;
            this.chkIsUseDis.TabStop = false;
            // 
            // label65
            // 
            this.label65.AutoSize = true;
            this.label65.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label65.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.label65.Location = new System.Drawing.Point(16, 15);
            this.label65.Name = "label65";
            this.label65.Size = new System.Drawing.Size(138, 21);
            this.label65.TabIndex = 2;
            this.label65.Text = "是否启用广告屏：";
            // 
            // panelLine58
            // 
            this.panelLine58.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.panelLine58.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.panelLine58.Controls.Add(this.chkDisVertical);
            this.panelLine58.Controls.Add(this.label162);
            this.panelLine58.Controls.Add(this.txtVipinfoFontSize);
            this.panelLine58.Controls.Add(this.label112);
            this.panelLine58.Controls.Add(this.label79);
            this.panelLine58.Controls.Add(this.txtLeftWidth);
            this.panelLine58.Controls.Add(this.label80);
            this.panelLine58.Controls.Add(this.txtDisSum_FontSize);
            this.panelLine58.Controls.Add(this.label54);
            this.panelLine58.Controls.Add(this.chkDisNameWrap);
            this.panelLine58.Controls.Add(this.label41);
            this.panelLine58.Controls.Add(this.txtDis_FontSize);
            this.panelLine58.Controls.Add(this.label40);
            this.panelLine58.Controls.Add(this.labelEx1);
            this.panelLine58.Controls.Add(this.label60);
            this.panelLine58.Controls.Add(this.TxtDis_X);
            this.panelLine58.Controls.Add(this.label61);
            this.panelLine58.Controls.Add(this.TxtDis_Y);
            this.panelLine58.CornerRadius = 8;
            this.panelLine58.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine58.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.panelLine58.Grp = 5;
            this.panelLine58.Location = new System.Drawing.Point(0, 5111);
            this.panelLine58.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.panelLine58.Name = "panelLine58";
            this.panelLine58.Size = new System.Drawing.Size(620, 160);
            this.panelLine58.TabIndex = 20;
            // 
            // chkDisVertical
            // 
            this.chkDisVertical.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkDisVertical.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkDisVertical.BackgroundImage")));
            this.chkDisVertical.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.chkDisVertical.Checked = false;
            this.chkDisVertical.Location = new System.Drawing.Point(537, 80);
            this.chkDisVertical.Name = "chkDisVertical";
            this.chkDisVertical.sGotText = "是";
            this.chkDisVertical.Size = new System.Drawing.Size(72, 31);
            this.chkDisVertical.sLostText = "     否";
            this.chkDisVertical.TabIndex = 35;
            this.chkDisVertical.TabStop = false;
            // 
            // label162
            // 
            this.label162.AutoSize = true;
            this.label162.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label162.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.label162.Location = new System.Drawing.Point(57, 88);
            this.label162.Name = "label162";
            this.label162.Size = new System.Drawing.Size(170, 21);
            this.label162.TabIndex = 34;
            this.label162.Text = "是否开启纵向广告屏：";
            // 
            // txtVipinfoFontSize
            // 
            this.txtVipinfoFontSize.EnterToTab = false;
            this.txtVipinfoFontSize.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtVipinfoFontSize.HintText = null;
            this.txtVipinfoFontSize.Location = new System.Drawing.Point(401, 44);
            this.txtVipinfoFontSize.MaxLength = 5;
            this.txtVipinfoFontSize.Name = "txtVipinfoFontSize";
            this.txtVipinfoFontSize.Size = new System.Drawing.Size(50, 26);
            this.txtVipinfoFontSize.TabIndex = 33;
            this.txtVipinfoFontSize.Text = "9";
            this.txtVipinfoFontSize.TextHeight = 0;
            // 
            // label112
            // 
            this.label112.AutoSize = true;
            this.label112.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label112.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.label112.Location = new System.Drawing.Point(317, 47);
            this.label112.Name = "label112";
            this.label112.Size = new System.Drawing.Size(90, 21);
            this.label112.TabIndex = 32;
            this.label112.Text = "会员字号：";
            // 
            // label79
            // 
            this.label79.AutoSize = true;
            this.label79.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label79.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.label79.Location = new System.Drawing.Point(234, 46);
            this.label79.Name = "label79";
            this.label79.Size = new System.Drawing.Size(24, 21);
            this.label79.TabIndex = 31;
            this.label79.Text = "%";
            // 
            // txtLeftWidth
            // 
            this.txtLeftWidth.EnterToTab = false;
            this.txtLeftWidth.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtLeftWidth.HintText = null;
            this.txtLeftWidth.Location = new System.Drawing.Point(181, 43);
            this.txtLeftWidth.MaxLength = 5;
            this.txtLeftWidth.Name = "txtLeftWidth";
            this.txtLeftWidth.Size = new System.Drawing.Size(50, 26);
            this.txtLeftWidth.TabIndex = 30;
            this.txtLeftWidth.Text = "45";
            this.txtLeftWidth.TextHeight = 0;
            // 
            // label80
            // 
            this.label80.AutoSize = true;
            this.label80.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label80.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.label80.Location = new System.Drawing.Point(57, 46);
            this.label80.Name = "label80";
            this.label80.Size = new System.Drawing.Size(122, 21);
            this.label80.TabIndex = 29;
            this.label80.Text = "明细显示占比：";
            // 
            // txtDisSum_FontSize
            // 
            this.txtDisSum_FontSize.EnterToTab = false;
            this.txtDisSum_FontSize.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtDisSum_FontSize.HintText = null;
            this.txtDisSum_FontSize.Location = new System.Drawing.Point(552, 14);
            this.txtDisSum_FontSize.MaxLength = 5;
            this.txtDisSum_FontSize.Name = "txtDisSum_FontSize";
            this.txtDisSum_FontSize.Size = new System.Drawing.Size(50, 26);
            this.txtDisSum_FontSize.TabIndex = 17;
            this.txtDisSum_FontSize.Text = "9";
            this.txtDisSum_FontSize.TextHeight = 0;
            // 
            // label54
            // 
            this.label54.AutoSize = true;
            this.label54.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label54.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.label54.Location = new System.Drawing.Point(467, 17);
            this.label54.Name = "label54";
            this.label54.Size = new System.Drawing.Size(90, 21);
            this.label54.TabIndex = 16;
            this.label54.Text = "合计字号：";
            // 
            // chkDisNameWrap
            // 
            this.chkDisNameWrap.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkDisNameWrap.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkDisNameWrap.BackgroundImage")));
            this.chkDisNameWrap.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.chkDisNameWrap.Checked = false;
            this.chkDisNameWrap.Location = new System.Drawing.Point(537, 117);
            this.chkDisNameWrap.Name = "chkDisNameWrap";
            this.chkDisNameWrap.sGotText = "是";
            this.chkDisNameWrap.Size = new System.Drawing.Size(72, 31);
            this.chkDisNameWrap.sLostText = "     否";
            this.chkDisNameWrap.TabIndex = 15;
            this.chkDisNameWrap.TabStop = false;
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label41.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.label41.Location = new System.Drawing.Point(56, 122);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(122, 21);
            this.label41.TabIndex = 14;
            this.label41.Text = "品名是否换行：";
            // 
            // txtDis_FontSize
            // 
            this.txtDis_FontSize.EnterToTab = false;
            this.txtDis_FontSize.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtDis_FontSize.HintText = null;
            this.txtDis_FontSize.Location = new System.Drawing.Point(401, 14);
            this.txtDis_FontSize.MaxLength = 5;
            this.txtDis_FontSize.Name = "txtDis_FontSize";
            this.txtDis_FontSize.Size = new System.Drawing.Size(50, 26);
            this.txtDis_FontSize.TabIndex = 13;
            this.txtDis_FontSize.Text = "9";
            this.txtDis_FontSize.TextHeight = 0;
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label40.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.label40.Location = new System.Drawing.Point(317, 17);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(90, 21);
            this.label40.TabIndex = 12;
            this.label40.Text = "品名字号：";
            // 
            // labelEx1
            // 
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx1.BorderSides = LabelEx.EBorderSides.None;
            this.labelEx1.BorderSidesColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx1.BorderWidth = 1;
            this.labelEx1.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelEx1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.labelEx1.FunckeyHeight = 15;
            this.labelEx1.FuncKeyText = "";
            this.labelEx1.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelEx1.Location = new System.Drawing.Point(16, 17);
            this.labelEx1.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(42, 21);
            this.labelEx1.TabIndex = 11;
            this.labelEx1.Text = "副屏";
            // 
            // label60
            // 
            this.label60.AutoSize = true;
            this.label60.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label60.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.label60.Location = new System.Drawing.Point(56, 17);
            this.label60.Name = "label60";
            this.label60.Size = new System.Drawing.Size(122, 21);
            this.label60.TabIndex = 2;
            this.label60.Text = "显示屏分辩率：";
            // 
            // TxtDis_X
            // 
            this.TxtDis_X.EnterToTab = false;
            this.TxtDis_X.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.TxtDis_X.HintText = null;
            this.TxtDis_X.Location = new System.Drawing.Point(180, 14);
            this.TxtDis_X.MaxLength = 5;
            this.TxtDis_X.Name = "TxtDis_X";
            this.TxtDis_X.Size = new System.Drawing.Size(50, 26);
            this.TxtDis_X.TabIndex = 3;
            this.TxtDis_X.Text = "1024";
            this.TxtDis_X.TextHeight = 0;
            // 
            // label61
            // 
            this.label61.AutoSize = true;
            this.label61.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label61.ForeColor = System.Drawing.Color.Gray;
            this.label61.Location = new System.Drawing.Point(238, 20);
            this.label61.Name = "label61";
            this.label61.Size = new System.Drawing.Size(14, 14);
            this.label61.TabIndex = 10;
            this.label61.Text = "x";
            // 
            // TxtDis_Y
            // 
            this.TxtDis_Y.EnterToTab = false;
            this.TxtDis_Y.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.TxtDis_Y.HintText = null;
            this.TxtDis_Y.Location = new System.Drawing.Point(259, 14);
            this.TxtDis_Y.MaxLength = 5;
            this.TxtDis_Y.Name = "TxtDis_Y";
            this.TxtDis_Y.Size = new System.Drawing.Size(50, 26);
            this.TxtDis_Y.TabIndex = 4;
            this.TxtDis_Y.Text = "768";
            this.TxtDis_Y.TextHeight = 0;
            // 
            // panelLine48
            // 
            this.panelLine48.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.panelLine48.BorderType = System.Windows.Forms.DockStyle.Bottom;
            this.panelLine48.Controls.Add(this.label59);
            this.panelLine48.CornerRadius = 8;
            this.panelLine48.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine48.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.panelLine48.Grp = 5;
            this.panelLine48.Location = new System.Drawing.Point(0, 5061);
            this.panelLine48.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.panelLine48.Name = "panelLine48";
            this.panelLine48.Size = new System.Drawing.Size(620, 50);
            this.panelLine48.TabIndex = 18;
            // 
            // label59
            // 
            this.label59.AutoSize = true;
            this.label59.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label59.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(168)))), ((int)(((byte)(202)))), ((int)(((byte)(2)))));
            this.label59.Location = new System.Drawing.Point(10, 12);
            this.label59.Name = "label59";
            this.label59.Size = new System.Drawing.Size(107, 26);
            this.label59.TabIndex = 1;
            this.label59.Text = "广告屏设置";
            // 
            // pnlVoice
            // 
            this.pnlVoice.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.pnlVoice.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.pnlVoice.Controls.Add(this.txtVolume);
            this.pnlVoice.Controls.Add(this.label48);
            this.pnlVoice.Controls.Add(this.label44);
            this.pnlVoice.Controls.Add(this.txtaRate);
            this.pnlVoice.Controls.Add(this.cmbSysVoices);
            this.pnlVoice.Controls.Add(this.label45);
            this.pnlVoice.CornerRadius = 8;
            this.pnlVoice.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlVoice.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.pnlVoice.Grp = 5;
            this.pnlVoice.Location = new System.Drawing.Point(0, 5011);
            this.pnlVoice.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.pnlVoice.Name = "pnlVoice";
            this.pnlVoice.Size = new System.Drawing.Size(620, 50);
            this.pnlVoice.TabIndex = 50;
            // 
            // txtVolume
            // 
            this.txtVolume.EnterToTab = false;
            this.txtVolume.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtVolume.HintText = null;
            this.txtVolume.Location = new System.Drawing.Point(520, 12);
            this.txtVolume.MaxLength = 3;
            this.txtVolume.Name = "txtVolume";
            this.txtVolume.Size = new System.Drawing.Size(65, 26);
            this.txtVolume.TabIndex = 43;
            this.txtVolume.Text = "80";
            this.txtVolume.TextHeight = 0;
            // 
            // label48
            // 
            this.label48.AutoSize = true;
            this.label48.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label48.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.label48.Location = new System.Drawing.Point(456, 14);
            this.label48.Name = "label48";
            this.label48.Size = new System.Drawing.Size(58, 21);
            this.label48.TabIndex = 42;
            this.label48.Text = "音量：";
            // 
            // label44
            // 
            this.label44.AutoSize = true;
            this.label44.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label44.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.label44.Location = new System.Drawing.Point(55, 14);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(62, 21);
            this.label44.TabIndex = 38;
            this.label44.Text = "语音库:";
            // 
            // txtaRate
            // 
            this.txtaRate.EnterToTab = false;
            this.txtaRate.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtaRate.HintText = null;
            this.txtaRate.Location = new System.Drawing.Point(376, 12);
            this.txtaRate.MaxLength = 3;
            this.txtaRate.Name = "txtaRate";
            this.txtaRate.Size = new System.Drawing.Size(65, 26);
            this.txtaRate.TabIndex = 41;
            this.txtaRate.Text = "0";
            this.txtaRate.TextHeight = 0;
            // 
            // cmbSysVoices
            // 
            this.cmbSysVoices.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSysVoices.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.cmbSysVoices.FormattingEnabled = true;
            this.cmbSysVoices.Location = new System.Drawing.Point(123, 13);
            this.cmbSysVoices.Name = "cmbSysVoices";
            this.cmbSysVoices.Size = new System.Drawing.Size(180, 27);
            this.cmbSysVoices.TabIndex = 39;
            // 
            // label45
            // 
            this.label45.AutoSize = true;
            this.label45.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label45.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.label45.Location = new System.Drawing.Point(313, 14);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(58, 21);
            this.label45.TabIndex = 40;
            this.label45.Text = "语速：";
            // 
            // panelLine14
            // 
            this.panelLine14.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.panelLine14.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.panelLine14.Controls.Add(this.label46);
            this.panelLine14.Controls.Add(this.cbxIsOpenVoice);
            this.panelLine14.CornerRadius = 8;
            this.panelLine14.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine14.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.panelLine14.Grp = 5;
            this.panelLine14.Location = new System.Drawing.Point(0, 4965);
            this.panelLine14.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.panelLine14.Name = "panelLine14";
            this.panelLine14.Size = new System.Drawing.Size(620, 46);
            this.panelLine14.TabIndex = 43;
            // 
            // label46
            // 
            this.label46.AutoSize = true;
            this.label46.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label46.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.label46.Location = new System.Drawing.Point(16, 14);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(122, 21);
            this.label46.TabIndex = 2;
            this.label46.Text = "是否开启语音：";
            // 
            // cbxIsOpenVoice
            // 
            this.cbxIsOpenVoice.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbxIsOpenVoice.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cbxIsOpenVoice.BackgroundImage")));
            this.cbxIsOpenVoice.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.cbxIsOpenVoice.Checked = false;
            this.cbxIsOpenVoice.Location = new System.Drawing.Point(537, 6);
            this.cbxIsOpenVoice.Name = "cbxIsOpenVoice";
            this.cbxIsOpenVoice.sGotText = "是";
            this.cbxIsOpenVoice.Size = new System.Drawing.Size(72, 31);
            this.cbxIsOpenVoice.sLostText = "     否";
            this.cbxIsOpenVoice.TabIndex = 3;
            this.cbxIsOpenVoice.TabStop = false;
            // 
            // panelLine15
            // 
            this.panelLine15.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.panelLine15.BorderType = System.Windows.Forms.DockStyle.Bottom;
            this.panelLine15.Controls.Add(this.label47);
            this.panelLine15.CornerRadius = 8;
            this.panelLine15.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine15.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.panelLine15.Grp = 5;
            this.panelLine15.Location = new System.Drawing.Point(0, 4915);
            this.panelLine15.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.panelLine15.Name = "panelLine15";
            this.panelLine15.Size = new System.Drawing.Size(620, 50);
            this.panelLine15.TabIndex = 42;
            // 
            // label47
            // 
            this.label47.AutoSize = true;
            this.label47.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label47.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(168)))), ((int)(((byte)(202)))), ((int)(((byte)(2)))));
            this.label47.Location = new System.Drawing.Point(10, 11);
            this.label47.Name = "label47";
            this.label47.Size = new System.Drawing.Size(88, 26);
            this.label47.TabIndex = 1;
            this.label47.Text = "语音设置";
            // 
            // pnlClearData
            // 
            this.pnlClearData.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.pnlClearData.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.pnlClearData.Controls.Add(this.label43);
            this.pnlClearData.Controls.Add(this.label14);
            this.pnlClearData.Controls.Add(this.btnClearData);
            this.pnlClearData.CornerRadius = 8;
            this.pnlClearData.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlClearData.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.pnlClearData.Grp = 5;
            this.pnlClearData.Location = new System.Drawing.Point(0, 4869);
            this.pnlClearData.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.pnlClearData.Name = "pnlClearData";
            this.pnlClearData.Size = new System.Drawing.Size(620, 46);
            this.pnlClearData.TabIndex = 17;
            // 
            // label43
            // 
            this.label43.AutoSize = true;
            this.label43.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label43.ForeColor = System.Drawing.Color.Gray;
            this.label43.Location = new System.Drawing.Point(247, 22);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(377, 12);
            this.label43.TabIndex = 10;
            this.label43.Text = "(之前下载的数据会重新下载，销售数据不会清除，重新升级数据脚本)";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label14.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.label14.Location = new System.Drawing.Point(16, 15);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(110, 21);
            this.label14.TabIndex = 4;
            this.label14.Text = "清除所有数据:";
            // 
            // btnClearData
            // 
            this.btnClearData.BorderColor = System.Drawing.Color.Transparent;
            this.btnClearData.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnClearData.BtnStyle = Bntex.ButtonStyle.Default;
            this.btnClearData.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(147)))), ((int)(((byte)(145)))));
            this.btnClearData.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(168)))), ((int)(((byte)(202)))), ((int)(((byte)(2)))));
            this.btnClearData.ButtonText = "清除数据";
            this.btnClearData.CardNo = null;
            this.btnClearData.CornerRadius = 8;
            this.btnClearData.EnterColor = System.Drawing.Color.Green;
            this.btnClearData.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnClearData.ForeFont = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnClearData.Grp = 2;
            this.btnClearData.HotKey = "";
            this.btnClearData.IsPay = "0";
            this.btnClearData.Location = new System.Drawing.Point(142, 9);
            this.btnClearData.Name = "btnClearData";
            this.btnClearData.Size = new System.Drawing.Size(88, 30);
            this.btnClearData.TabIndex = 3;
            this.btnClearData.TabStop = false;
            this.btnClearData.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelLine66
            // 
            this.panelLine66.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.panelLine66.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.panelLine66.Controls.Add(this.label124);
            this.panelLine66.Controls.Add(this.chkIsSelfStart);
            this.panelLine66.Controls.Add(this.label126);
            this.panelLine66.Controls.Add(this.txtStartUpTimeOut);
            this.panelLine66.Controls.Add(this.label127);
            this.panelLine66.CornerRadius = 8;
            this.panelLine66.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine66.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.panelLine66.Grp = 5;
            this.panelLine66.Location = new System.Drawing.Point(0, 4823);
            this.panelLine66.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.panelLine66.Name = "panelLine66";
            this.panelLine66.Size = new System.Drawing.Size(620, 46);
            this.panelLine66.TabIndex = 37;
            // 
            // label124
            // 
            this.label124.AutoSize = true;
            this.label124.Font = new System.Drawing.Font("微软雅黑", 12F);
        }
    }
}
