/*
 * Lays out the setup form's print settings: yes/no toggles, copy counts, printer-type buttons
 * sharing Grp 2, and font multipliers capped at 6; several option panels start hidden off-screen.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Management;
using System.Windows.Forms;
using System.Data.SqlClient;
using Microsoft.Win32;

using MILELOR.Food.BLL;
using MILELOR.Food.Model;

using MILELOR.Food.ControlEx;
using MILELOR.Utility;
using MILELOR.Food.POS.BLL;
using MILELOR.Food.POS.Pay;
using MILELOR.Food.POS.Device;
using Microsoft.VisualBasic;

namespace MILELOR.Food.POS.Base
{
    public partial class FrmSetup : FormBase
    {
        #region SetStyle

        /// <summary>
        /// Images load from FrmSetup's resources by the key "controlName.Property", so renaming a
        /// control breaks its lookup.
        /// </summary>
        private void InitializeComponentPart4()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSetup));
            this.btnCookTotalPrintAll.TabIndex = 46;
            this.btnCookTotalPrintAll.TabStop = false;
            this.labelEx83.AutoSize = true;
            this.labelEx83.BackColor = System.Drawing.Color.Transparent;
            this.labelEx83.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.labelEx83.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx83.Location = new System.Drawing.Point(281, 59);
            this.labelEx83.Name = "labelEx83";
            this.labelEx83.Size = new System.Drawing.Size(186, 21);
            this.labelEx83.TabIndex = 45;
            this.labelEx83.Text = "厨房总单打印所有菜品：";
            this.TDnumPrintNum.BackColor = System.Drawing.Color.Transparent;
            this.TDnumPrintNum.Location = new System.Drawing.Point(165, 95);
            this.TDnumPrintNum.Margin = new System.Windows.Forms.Padding(5);
            this.TDnumPrintNum.Name = "TDnumPrintNum";
            this.TDnumPrintNum.Size = new System.Drawing.Size(134, 41);
            this.TDnumPrintNum.TabIndex = 44;
            this.TDnumPrintNum.Value = 1;
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label36.ForeColor = System.Drawing.Color.Black;
            this.label36.Location = new System.Drawing.Point(8, 100);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(154, 21);
            this.label36.TabIndex = 38;
            this.label36.Text = "台单需打印的份数：";
            // 
            // labelEx26
            // 
            this.labelEx26.AutoSize = true;
            this.labelEx26.BackColor = System.Drawing.Color.Transparent;
            this.labelEx26.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.labelEx26.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx26.Location = new System.Drawing.Point(10, 62);
            this.labelEx26.Name = "labelEx26";
            this.labelEx26.Size = new System.Drawing.Size(154, 21);
            this.labelEx26.TabIndex = 41;
            this.labelEx26.Text = "是否开启台单打印：";
            // 
            // cmbTableListName
            // 
            this.cmbTableListName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTableListName.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.cmbTableListName.FormattingEnabled = true;
            this.cmbTableListName.Location = new System.Drawing.Point(178, 19);
            this.cmbTableListName.Name = "cmbTableListName";
            this.cmbTableListName.Size = new System.Drawing.Size(301, 27);
            this.cmbTableListName.TabIndex = 43;
            // 
            // btnTableList
            // 
            this.btnTableList.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnTableList.BackgroundImage")));
            this.btnTableList.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnTableList.Checked = false;
            this.btnTableList.Location = new System.Drawing.Point(178, 52);
            this.btnTableList.Name = "btnTableList";
            this.btnTableList.sGotText = "是";
            this.btnTableList.Size = new System.Drawing.Size(87, 35);
            this.btnTableList.sLostText = "否";
            this.btnTableList.TabIndex = 40;
            this.btnTableList.TabStop = false;
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label33.ForeColor = System.Drawing.Color.Black;
            this.label33.Location = new System.Drawing.Point(40, 25);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(122, 21);
            this.label33.TabIndex = 42;
            this.label33.Text = "台单打印模板：";
            // 
            // panelEx19
            // 
            this.panelEx19.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelEx19.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.panelEx19.Controls.Add(this.label19);
            this.panelEx19.Controls.Add(this.btnOnOff14);
            this.panelEx19.Location = new System.Drawing.Point(-200, -200);
            this.panelEx19.Name = "panelEx19";
            this.panelEx19.Size = new System.Drawing.Size(651, 47);
            this.panelEx19.TabIndex = 27;
            this.panelEx19.Visible = false;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label19.ForeColor = System.Drawing.Color.Black;
            this.label19.Location = new System.Drawing.Point(107, 5);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(122, 21);
            this.label19.TabIndex = 3;
            this.label19.Text = "是否打印繁体：";
            // 
            // btnOnOff14
            // 
            this.btnOnOff14.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnOnOff14.BackgroundImage")));
            this.btnOnOff14.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnOnOff14.Checked = false;
            this.btnOnOff14.Location = new System.Drawing.Point(251, 5);
            this.btnOnOff14.Name = "btnOnOff14";
            this.btnOnOff14.sGotText = "是";
            this.btnOnOff14.Size = new System.Drawing.Size(87, 35);
            this.btnOnOff14.sLostText = "否";
            this.btnOnOff14.TabIndex = 2;
            this.btnOnOff14.TabStop = false;
            // 
            // panelEx18
            // 
            this.panelEx18.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelEx18.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.panelEx18.Controls.Add(this.btnDeskNo);
            this.panelEx18.Controls.Add(this.label18);
            this.panelEx18.Location = new System.Drawing.Point(-200, -200);
            this.panelEx18.Name = "panelEx18";
            this.panelEx18.Size = new System.Drawing.Size(651, 47);
            this.panelEx18.TabIndex = 26;
            this.panelEx18.Visible = false;
            // 
            // btnDeskNo
            // 
            this.btnDeskNo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnDeskNo.BackgroundImage")));
            this.btnDeskNo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnDeskNo.Checked = false;
            this.btnDeskNo.Location = new System.Drawing.Point(251, 5);
            this.btnDeskNo.Name = "btnDeskNo";
            this.btnDeskNo.sGotText = "是";
            this.btnDeskNo.Size = new System.Drawing.Size(87, 35);
            this.btnDeskNo.sLostText = "否";
            this.btnDeskNo.TabIndex = 2;
            this.btnDeskNo.TabStop = false;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label18.ForeColor = System.Drawing.Color.Black;
            this.label18.Location = new System.Drawing.Point(91, 10);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(138, 21);
            this.label18.TabIndex = 1;
            this.label18.Text = "是否打印餐牌号：";
            // 
            // pnlLocalIntegral
            // 
            this.pnlLocalIntegral.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.pnlLocalIntegral.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.pnlLocalIntegral.Controls.Add(this.btnLocalIntegral);
            this.pnlLocalIntegral.Controls.Add(this.label17);
            this.pnlLocalIntegral.Location = new System.Drawing.Point(-200, -200);
            this.pnlLocalIntegral.Name = "pnlLocalIntegral";
            this.pnlLocalIntegral.Size = new System.Drawing.Size(651, 47);
            this.pnlLocalIntegral.TabIndex = 25;
            this.pnlLocalIntegral.Visible = false;
            // 
            // btnLocalIntegral
            // 
            this.btnLocalIntegral.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnLocalIntegral.BackgroundImage")));
            this.btnLocalIntegral.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnLocalIntegral.Checked = false;
            this.btnLocalIntegral.Location = new System.Drawing.Point(251, 5);
            this.btnLocalIntegral.Name = "btnLocalIntegral";
            this.btnLocalIntegral.sGotText = "是";
            this.btnLocalIntegral.Size = new System.Drawing.Size(87, 35);
            this.btnLocalIntegral.sLostText = "否";
            this.btnLocalIntegral.TabIndex = 2;
            this.btnLocalIntegral.TabStop = false;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label17.ForeColor = System.Drawing.Color.Black;
            this.label17.Location = new System.Drawing.Point(43, 10);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(186, 21);
            this.label17.TabIndex = 1;
            this.label17.Text = "是否打印本次会员积分：";
            // 
            // pnlIntegral
            // 
            this.pnlIntegral.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.pnlIntegral.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.pnlIntegral.Controls.Add(this.btnIntegral);
            this.pnlIntegral.Controls.Add(this.label16);
            this.pnlIntegral.Location = new System.Drawing.Point(-200, -200);
            this.pnlIntegral.Name = "pnlIntegral";
            this.pnlIntegral.Size = new System.Drawing.Size(651, 47);
            this.pnlIntegral.TabIndex = 24;
            this.pnlIntegral.Visible = false;
            // 
            // btnIntegral
            // 
            this.btnIntegral.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnIntegral.BackgroundImage")));
            this.btnIntegral.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnIntegral.Checked = false;
            this.btnIntegral.Location = new System.Drawing.Point(251, 5);
            this.btnIntegral.Name = "btnIntegral";
            this.btnIntegral.sGotText = "是";
            this.btnIntegral.Size = new System.Drawing.Size(87, 35);
            this.btnIntegral.sLostText = "否";
            this.btnIntegral.TabIndex = 2;
            this.btnIntegral.TabStop = false;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label16.ForeColor = System.Drawing.Color.Black;
            this.label16.Location = new System.Drawing.Point(75, 10);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(154, 21);
            this.label16.TabIndex = 1;
            this.label16.Text = "是否打印会员积分：";
            // 
            // pnlVipStore
            // 
            this.pnlVipStore.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.pnlVipStore.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.pnlVipStore.Controls.Add(this.btnVipStore);
            this.pnlVipStore.Controls.Add(this.label15);
            this.pnlVipStore.Location = new System.Drawing.Point(-200, -200);
            this.pnlVipStore.Name = "pnlVipStore";
            this.pnlVipStore.Size = new System.Drawing.Size(651, 47);
            this.pnlVipStore.TabIndex = 23;
            this.pnlVipStore.Visible = false;
            // 
            // btnVipStore
            // 
            this.btnVipStore.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnVipStore.BackgroundImage")));
            this.btnVipStore.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnVipStore.Checked = false;
            this.btnVipStore.Location = new System.Drawing.Point(251, 5);
            this.btnVipStore.Name = "btnVipStore";
            this.btnVipStore.sGotText = "是";
            this.btnVipStore.Size = new System.Drawing.Size(87, 35);
            this.btnVipStore.sLostText = "否";
            this.btnVipStore.TabIndex = 2;
            this.btnVipStore.TabStop = false;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label15.ForeColor = System.Drawing.Color.Black;
            this.label15.Location = new System.Drawing.Point(75, 10);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(154, 21);
            this.label15.TabIndex = 1;
            this.label15.Text = "是否打印会员储值：";
            // 
            // panelEx14
            // 
            this.panelEx14.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelEx14.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.panelEx14.Controls.Add(this.btnVipInfo);
            this.panelEx14.Controls.Add(this.label14);
            this.panelEx14.Location = new System.Drawing.Point(-200, -200);
            this.panelEx14.Name = "panelEx14";
            this.panelEx14.Size = new System.Drawing.Size(651, 47);
            this.panelEx14.TabIndex = 22;
            this.panelEx14.Visible = false;
            // 
            // btnVipInfo
            // 
            this.btnVipInfo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnVipInfo.BackgroundImage")));
            this.btnVipInfo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnVipInfo.Checked = false;
            this.btnVipInfo.Location = new System.Drawing.Point(251, 6);
            this.btnVipInfo.Name = "btnVipInfo";
            this.btnVipInfo.sGotText = "是";
            this.btnVipInfo.Size = new System.Drawing.Size(87, 35);
            this.btnVipInfo.sLostText = "否";
            this.btnVipInfo.TabIndex = 4;
            this.btnVipInfo.TabStop = false;
            this.btnVipInfo.Click += new System.EventHandler(this.btnVipInfo_Click);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label14.ForeColor = System.Drawing.Color.Black;
            this.label14.Location = new System.Drawing.Point(75, 10);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(154, 21);
            this.label14.TabIndex = 1;
            this.label14.Text = "是否打印会员信息：";
            // 
            // grpPrintSetup
            // 
            this.grpPrintSetup.Controls.Add(this.txtPostName);
            this.grpPrintSetup.Controls.Add(this.pnlLine);
            this.grpPrintSetup.Controls.Add(this.cmbPrintModel1);
            this.grpPrintSetup.Controls.Add(this.lblPrintModel);
            this.grpPrintSetup.Controls.Add(this.numPrintNum);
            this.grpPrintSetup.Controls.Add(this.numPrintLine);
            this.grpPrintSetup.Controls.Add(this.lblPrintTicket);
            this.grpPrintSetup.Controls.Add(this.lblPrintTail);
            this.grpPrintSetup.Controls.Add(this.cmbPrintList);
            this.grpPrintSetup.Controls.Add(this.label7);
            this.grpPrintSetup.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpPrintSetup.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.grpPrintSetup.Location = new System.Drawing.Point(0, 140);
            this.grpPrintSetup.Name = "grpPrintSetup";
            this.grpPrintSetup.Size = new System.Drawing.Size(634, 210);
            this.grpPrintSetup.TabIndex = 14;
            this.grpPrintSetup.TabStop = false;
            this.grpPrintSetup.Text = "打印机设置";
            // 
            // txtPostName
            // 
            this.txtPostName.Location = new System.Drawing.Point(172, 26);
            this.txtPostName.Name = "txtPostName";
            this.txtPostName.ReadOnly = true;
            this.txtPostName.Size = new System.Drawing.Size(221, 29);
            this.txtPostName.TabIndex = 45;
            this.txtPostName.Click += new System.EventHandler(this.txtPostName_Click);
            // 
            // pnlLine
            // 
            this.pnlLine.Controls.Add(this.btnCutPaper);
            this.pnlLine.Controls.Add(this.lblCut);
            this.pnlLine.Controls.Add(this.txtCutPaper);
            this.pnlLine.Location = new System.Drawing.Point(6, 96);
            this.pnlLine.Name = "pnlLine";
            this.pnlLine.Size = new System.Drawing.Size(456, 37);
            this.pnlLine.TabIndex = 40;
            this.pnlLine.Visible = false;
            // 
            // btnCutPaper
            // 
            this.btnCutPaper.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right))));
            this.btnCutPaper.BackImage = ((System.Drawing.Image)(resources.GetObject("btnCutPaper.BackImage")));
            this.btnCutPaper.BorderColor = System.Drawing.Color.Transparent;
            this.btnCutPaper.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnCutPaper.ButtonText = "";
            this.btnCutPaper.CornerRadius = 8;
            this.btnCutPaper.FontColor = System.Drawing.Color.Transparent;
            this.btnCutPaper.ForeColor = System.Drawing.Color.Transparent;
            this.btnCutPaper.GotColor = System.Drawing.Color.Transparent;
            this.btnCutPaper.Grp = 1;
            this.btnCutPaper.ImageDock = System.Windows.Forms.DockStyle.None;
            this.btnCutPaper.Location = new System.Drawing.Point(393, 10);
            this.btnCutPaper.LostColor = System.Drawing.Color.Transparent;
            this.btnCutPaper.Name = "btnCutPaper";
            this.btnCutPaper.Size = new System.Drawing.Size(36, 24);
            this.btnCutPaper.TabIndex = 227;
            this.btnCutPaper.TextFont = new System.Drawing.Font("黑体", 11F);
            this.btnCutPaper.Click += new System.EventHandler(this.btnCutPaper_Click);
            // 
            // lblCut
            // 
            this.lblCut.AutoSize = true;
            this.lblCut.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblCut.Location = new System.Drawing.Point(68, 5);
            this.lblCut.Name = "lblCut";
            this.lblCut.Size = new System.Drawing.Size(90, 21);
            this.lblCut.TabIndex = 13;
            this.lblCut.Text = "切纸命令：";
            // 
            // txtCutPaper
            // 
            this.txtCutPaper.Location = new System.Drawing.Point(166, 5);
            this.txtCutPaper.Name = "txtCutPaper";
            this.txtCutPaper.Size = new System.Drawing.Size(221, 29);
            this.txtCutPaper.TabIndex = 3;
            this.txtCutPaper.Text = "0x1d, 0x56, 0x42, 0x00";
            // 
            // cmbPrintModel1
            // 
            this.cmbPrintModel1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPrintModel1.FormattingEnabled = true;
            this.cmbPrintModel1.Items.AddRange(new object[] {
            "Contoso CT325-L"});
            this.cmbPrintModel1.Location = new System.Drawing.Point(172, 61);
            this.cmbPrintModel1.Name = "cmbPrintModel1";
            this.cmbPrintModel1.Size = new System.Drawing.Size(141, 29);
            this.cmbPrintModel1.TabIndex = 39;
            this.cmbPrintModel1.Visible = false;
            // 
            // lblPrintModel
            // 
            this.lblPrintModel.AutoSize = true;
            this.lblPrintModel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblPrintModel.Location = new System.Drawing.Point(104, 61);
            this.lblPrintModel.Name = "lblPrintModel";
            this.lblPrintModel.Size = new System.Drawing.Size(58, 21);
            this.lblPrintModel.TabIndex = 38;
            this.lblPrintModel.Text = "型号：";
            this.lblPrintModel.Visible = false;
            // 
            // numPrintNum
            // 
            this.numPrintNum.BackColor = System.Drawing.Color.Transparent;
            this.numPrintNum.Location = new System.Drawing.Point(172, 174);
            this.numPrintNum.Margin = new System.Windows.Forms.Padding(8, 9, 8, 9);
            this.numPrintNum.Name = "numPrintNum";
            this.numPrintNum.Size = new System.Drawing.Size(157, 33);
            this.numPrintNum.TabIndex = 37;
            this.numPrintNum.Value = 1;
            // 
            // numPrintLine
            // 
            this.numPrintLine.BackColor = System.Drawing.Color.Transparent;
            this.numPrintLine.Location = new System.Drawing.Point(172, 138);
            this.numPrintLine.Margin = new System.Windows.Forms.Padding(5);
            this.numPrintLine.Name = "numPrintLine";
            this.numPrintLine.Size = new System.Drawing.Size(157, 33);
            this.numPrintLine.TabIndex = 36;
            this.numPrintLine.Value = 1;
            // 
            // lblPrintTicket
            // 
            this.lblPrintTicket.AutoSize = true;
            this.lblPrintTicket.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.lblPrintTicket.ForeColor = System.Drawing.Color.Black;
            this.lblPrintTicket.Location = new System.Drawing.Point(10, 174);
            this.lblPrintTicket.Name = "lblPrintTicket";
            this.lblPrintTicket.Size = new System.Drawing.Size(154, 21);
            this.lblPrintTicket.TabIndex = 35;
            this.lblPrintTicket.Text = "小票需打印的份数：";
            // 
            // lblPrintTail
            // 
            this.lblPrintTail.AutoSize = true;
            this.lblPrintTail.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.lblPrintTail.ForeColor = System.Drawing.Color.Black;
            this.lblPrintTail.Location = new System.Drawing.Point(8, 144);
            this.lblPrintTail.Margin = new System.Windows.Forms.Padding(3);
            this.lblPrintTail.Name = "lblPrintTail";
            this.lblPrintTail.Size = new System.Drawing.Size(154, 21);
            this.lblPrintTail.TabIndex = 34;
            this.lblPrintTail.Text = "票尾需打印的行数：";
            // 
            // cmbPrintList
            // 
            this.cmbPrintList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPrintList.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.cmbPrintList.FormattingEnabled = true;
            this.cmbPrintList.Location = new System.Drawing.Point(172, 28);
            this.cmbPrintList.Name = "cmbPrintList";
            this.cmbPrintList.Size = new System.Drawing.Size(301, 27);
            this.cmbPrintList.TabIndex = 33;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label7.ForeColor = System.Drawing.Color.Black;
            this.label7.Location = new System.Drawing.Point(58, 31);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(106, 21);
            this.label7.TabIndex = 32;
            this.label7.Text = "打印机名称：";
            // 
            // grpPrintType
            // 
            this.grpPrintType.Controls.Add(this.bntIpPrint);
            this.grpPrintType.Controls.Add(this.btnLptPrint);
            this.grpPrintType.Controls.Add(this.btnComPrint);
            this.grpPrintType.Controls.Add(this.btnDrivePrint);
            this.grpPrintType.Controls.Add(this.btnNonePrint);
            this.grpPrintType.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpPrintType.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.grpPrintType.Location = new System.Drawing.Point(0, 60);
            this.grpPrintType.Name = "grpPrintType";
            this.grpPrintType.Size = new System.Drawing.Size(634, 80);
            this.grpPrintType.TabIndex = 13;
            this.grpPrintType.TabStop = false;
            this.grpPrintType.Text = "打印机类型";
            // 
            // bntIpPrint
            // 
            this.bntIpPrint.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(231)))), ((int)(((byte)(231)))));
            this.bntIpPrint.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.bntIpPrint.BorderType = System.Windows.Forms.DockStyle.None;
            this.bntIpPrint.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(129)))), ((int)(((byte)(164)))), ((int)(((byte)(32)))));
            this.bntIpPrint.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(231)))), ((int)(((byte)(231)))));
            this.bntIpPrint.ButtonText = "网口打印机";
            this.bntIpPrint.cls_flag = null;
            this.bntIpPrint.ForeColor = System.Drawing.Color.Black;
            this.bntIpPrint.Grp = 2;
            this.bntIpPrint.Location = new System.Drawing.Point(328, 20);
            this.bntIpPrint.Name = "bntIpPrint";
            this.bntIpPrint.Size = new System.Drawing.Size(134, 50);
            this.bntIpPrint.TabIndex = 5;
            this.bntIpPrint.TabStop = false;
            this.bntIpPrint.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bntIpPrint.Click += new System.EventHandler(this.bntIpPrint_Click);
            // 
            // btnLptPrint
            // 
            this.btnLptPrint.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(231)))), ((int)(((byte)(231)))));
            this.btnLptPrint.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.btnLptPrint.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnLptPrint.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(129)))), ((int)(((byte)(164)))), ((int)(((byte)(32)))));
            this.btnLptPrint.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(231)))), ((int)(((byte)(231)))));
            this.btnLptPrint.ButtonText = "并口打印";
            this.btnLptPrint.cls_flag = null;
            this.btnLptPrint.ForeColor = System.Drawing.Color.Black;
            this.btnLptPrint.Grp = 2;
            this.btnLptPrint.Location = new System.Drawing.Point(170, 86);
            this.btnLptPrint.Name = "btnLptPrint";
            this.btnLptPrint.Size = new System.Drawing.Size(134, 50);
            this.btnLptPrint.TabIndex = 4;
            this.btnLptPrint.TabStop = false;
            this.btnLptPrint.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnLptPrint.Click += new System.EventHandler(this.btnLptPrint_Click);
            // 
            // btnComPrint
            // 
            this.btnComPrint.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(231)))), ((int)(((byte)(231)))));
            this.btnComPrint.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.btnComPrint.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnComPrint.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(129)))), ((int)(((byte)(164)))), ((int)(((byte)(32)))));
            this.btnComPrint.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(231)))), ((int)(((byte)(231)))));
            this.btnComPrint.ButtonText = "串口打印";
            this.btnComPrint.cls_flag = null;
            this.btnComPrint.ForeColor = System.Drawing.Color.Black;
            this.btnComPrint.Grp = 2;
            this.btnComPrint.Location = new System.Drawing.Point(108, 20);
            this.btnComPrint.Name = "btnComPrint";
            this.btnComPrint.Size = new System.Drawing.Size(134, 50);
            this.btnComPrint.TabIndex = 4;
            this.btnComPrint.TabStop = false;
            this.btnComPrint.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnComPrint.Visible = false;
            this.btnComPrint.Click += new System.EventHandler(this.btnComPrint_Click);
            // 
            // btnDrivePrint
            // 
            this.btnDrivePrint.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(231)))), ((int)(((byte)(231)))));
            this.btnDrivePrint.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.btnDrivePrint.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnDrivePrint.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(129)))), ((int)(((byte)(164)))), ((int)(((byte)(32)))));
            this.btnDrivePrint.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(231)))), ((int)(((byte)(231)))));
            this.btnDrivePrint.ButtonText = "驱动打印";
            this.btnDrivePrint.cls_flag = null;
            this.btnDrivePrint.ForeColor = System.Drawing.Color.Black;
            this.btnDrivePrint.Grp = 2;
            this.btnDrivePrint.Location = new System.Drawing.Point(170, 20);
            this.btnDrivePrint.Name = "btnDrivePrint";
            this.btnDrivePrint.Size = new System.Drawing.Size(134, 50);
            this.btnDrivePrint.TabIndex = 4;
            this.btnDrivePrint.TabStop = false;
            this.btnDrivePrint.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDrivePrint.Click += new System.EventHandler(this.btnDrivePrint_Click);
            // 
            // btnNonePrint
            // 
            this.btnNonePrint.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(129)))), ((int)(((byte)(164)))), ((int)(((byte)(32)))));
            this.btnNonePrint.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.btnNonePrint.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnNonePrint.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(129)))), ((int)(((byte)(164)))), ((int)(((byte)(32)))));
            this.btnNonePrint.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(231)))), ((int)(((byte)(231)))));
            this.btnNonePrint.ButtonText = "无打印机";
            this.btnNonePrint.Checked = true;
            this.btnNonePrint.cls_flag = null;
            this.btnNonePrint.ForeColor = System.Drawing.Color.Black;
            this.btnNonePrint.Grp = 2;
            this.btnNonePrint.Location = new System.Drawing.Point(328, 86);
            this.btnNonePrint.Name = "btnNonePrint";
            this.btnNonePrint.Size = new System.Drawing.Size(134, 50);
            this.btnNonePrint.TabIndex = 4;
            this.btnNonePrint.TabStop = false;
            this.btnNonePrint.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnNonePrint.Click += new System.EventHandler(this.btnNonePrint_Click);
            // 
            // groupBoxEx5
            // 
            this.groupBoxEx5.Controls.Add(this.btnTDPrint);
            this.groupBoxEx5.Controls.Add(this.labelEx86);
            this.groupBoxEx5.Controls.Add(this.labelEx5);
            this.groupBoxEx5.Controls.Add(this.btnIsPrint);
            this.groupBoxEx5.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxEx5.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.groupBoxEx5.Location = new System.Drawing.Point(0, 0);
            this.groupBoxEx5.Name = "groupBoxEx5";
            this.groupBoxEx5.Size = new System.Drawing.Size(634, 60);
            this.groupBoxEx5.TabIndex = 12;
            this.groupBoxEx5.TabStop = false;
            this.groupBoxEx5.Text = "开启打印";
            this.groupBoxEx5.Visible = false;
            // 
            // btnTDPrint
            // 
            this.btnTDPrint.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnTDPrint.BackgroundImage")));
            this.btnTDPrint.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnTDPrint.Checked = false;
            this.btnTDPrint.Location = new System.Drawing.Point(437, 17);
            this.btnTDPrint.Name = "btnTDPrint";
            this.btnTDPrint.sGotText = "是";
            this.btnTDPrint.Size = new System.Drawing.Size(87, 35);
            this.btnTDPrint.sLostText = "否";
            this.btnTDPrint.TabIndex = 3;
            this.btnTDPrint.TabStop = false;
            this.btnTDPrint.Visible = false;
            // 
            // labelEx86
            // 
            this.labelEx86.AutoSize = true;
            this.labelEx86.BackColor = System.Drawing.Color.Transparent;
            this.labelEx86.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.labelEx86.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx86.Location = new System.Drawing.Point(373, 24);
            this.labelEx86.Name = "labelEx86";
            this.labelEx86.Size = new System.Drawing.Size(58, 21);
            this.labelEx86.TabIndex = 2;
            this.labelEx86.Text = "套打：";
            this.labelEx86.Visible = false;
            // 
            // labelEx5
            // 
            this.labelEx5.AutoSize = true;
            this.labelEx5.BackColor = System.Drawing.Color.Transparent;
            this.labelEx5.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.labelEx5.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx5.Location = new System.Drawing.Point(107, 24);
            this.labelEx5.Name = "labelEx5";
            this.labelEx5.Size = new System.Drawing.Size(122, 21);
            this.labelEx5.TabIndex = 1;
            this.labelEx5.Text = "是否开启打印：";
            // 
            // btnIsPrint
            // 
            this.btnIsPrint.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnIsPrint.BackgroundImage")));
            this.btnIsPrint.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnIsPrint.Checked = false;
            this.btnIsPrint.Location = new System.Drawing.Point(251, 17);
            this.btnIsPrint.Name = "btnIsPrint";
            this.btnIsPrint.sGotText = "是";
            this.btnIsPrint.Size = new System.Drawing.Size(87, 35);
            this.btnIsPrint.sLostText = "否";
            this.btnIsPrint.TabIndex = 0;
            this.btnIsPrint.TabStop = false;
            this.btnIsPrint.Click += new System.EventHandler(this.btnIsPrint_Click);
            // 
            // tabPrintStyle
            // 
            this.tabPrintStyle.Controls.Add(this.pnlPrintStyle);
            this.tabPrintStyle.Location = new System.Drawing.Point(4, 22);
            this.tabPrintStyle.Name = "tabPrintStyle";
            this.tabPrintStyle.Size = new System.Drawing.Size(651, 613);
            this.tabPrintStyle.TabIndex = 4;
            this.tabPrintStyle.Text = "打印格式";
            this.tabPrintStyle.UseVisualStyleBackColor = true;
            // 
            // pnlPrintStyle
            // 
            this.pnlPrintStyle.AutoScroll = true;
            this.pnlPrintStyle.BackColor = System.Drawing.Color.White;
            this.pnlPrintStyle.Controls.Add(this.groupBoxEx33);
            this.pnlPrintStyle.Controls.Add(this.groupBoxEx41);
            this.pnlPrintStyle.Controls.Add(this.groupBoxEx31);
            this.pnlPrintStyle.Controls.Add(this.groupBoxEx30);
            this.pnlPrintStyle.Controls.Add(this.groupBoxEx29);
            this.pnlPrintStyle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPrintStyle.Location = new System.Drawing.Point(0, 0);
            this.pnlPrintStyle.Name = "pnlPrintStyle";
            this.pnlPrintStyle.Size = new System.Drawing.Size(651, 613);
            this.pnlPrintStyle.TabIndex = 21;
            // 
            // groupBoxEx33
            // 
            this.groupBoxEx33.Controls.Add(this.tabControl1);
            this.groupBoxEx33.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxEx33.Location = new System.Drawing.Point(0, 531);
            this.groupBoxEx33.Name = "groupBoxEx33";
            this.groupBoxEx33.Size = new System.Drawing.Size(634, 216);
            this.groupBoxEx33.TabIndex = 22;
            this.groupBoxEx33.TabStop = false;
            this.groupBoxEx33.Text = "总单字体打印控制";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tabControl1.ItemSize = new System.Drawing.Size(60, 25);
            this.tabControl1.Location = new System.Drawing.Point(3, 17);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(628, 196);
            this.tabControl1.TabIndex = 1;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.panelEx1);
            this.tabPage1.Controls.Add(this.panelEx20);
            this.tabPage1.Controls.Add(this.panelEx21);
            this.tabPage1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tabPage1.Location = new System.Drawing.Point(4, 29);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(620, 163);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "驱动打印";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // panelEx1
            // 
            this.panelEx1.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelEx1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx1.Controls.Add(this.btnSmall);
            this.panelEx1.Controls.Add(this.lblSmall);
            this.panelEx1.Location = new System.Drawing.Point(429, 5);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(206, 126);
            this.panelEx1.TabIndex = 10;
            // 
            // btnSmall
            // 
            this.btnSmall.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnSmall.Location = new System.Drawing.Point(55, 22);
            this.btnSmall.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnSmall.Name = "btnSmall";
            this.btnSmall.Size = new System.Drawing.Size(89, 33);
            this.btnSmall.TabIndex = 9;
            this.btnSmall.Text = "设置小号字体";
            this.btnSmall.UseVisualStyleBackColor = true;
            // 
            // lblSmall
            // 
            this.lblSmall.AutoSize = true;
            this.lblSmall.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblSmall.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblSmall.Location = new System.Drawing.Point(72, 99);
            this.lblSmall.Name = "lblSmall";
            this.lblSmall.Size = new System.Drawing.Size(53, 12);
            this.lblSmall.TabIndex = 8;
            this.lblSmall.Text = "小号字体";
            // 
            // panelEx20
            // 
            this.panelEx20.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelEx20.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelEx20.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx20.Controls.Add(this.lblBig);
            this.panelEx20.Controls.Add(this.btnBig);
            this.panelEx20.Location = new System.Drawing.Point(3, 6);
            this.panelEx20.Name = "panelEx20";
            this.panelEx20.Size = new System.Drawing.Size(212, 125);
            this.panelEx20.TabIndex = 10;
            // 
            // lblBig
            // 
            this.lblBig.AutoSize = true;
            this.lblBig.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblBig.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblBig.Location = new System.Drawing.Point(50, 92);
            this.lblBig.Name = "lblBig";
            this.lblBig.Size = new System.Drawing.Size(89, 20);
            this.lblBig.TabIndex = 6;
            this.lblBig.Text = "大号字体";
            // 
            // btnBig
            // 
            this.btnBig.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnBig.Location = new System.Drawing.Point(50, 22);
            this.btnBig.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnBig.Name = "btnBig";
            this.btnBig.Size = new System.Drawing.Size(89, 33);
            this.btnBig.TabIndex = 7;
            this.btnBig.Text = "设置大号字体";
            this.btnBig.UseVisualStyleBackColor = true;
            // 
            // panelEx21
            // 
            this.panelEx21.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelEx21.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelEx21.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx21.Controls.Add(this.btnMid);
            this.panelEx21.Controls.Add(this.lblMid);
            this.panelEx21.Location = new System.Drawing.Point(216, 6);
            this.panelEx21.Name = "panelEx21";
            this.panelEx21.Size = new System.Drawing.Size(212, 125);
            this.panelEx21.TabIndex = 10;
            // 
            // btnMid
            // 
            this.btnMid.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnMid.Location = new System.Drawing.Point(57, 22);
            this.btnMid.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnMid.Name = "btnMid";
            this.btnMid.Size = new System.Drawing.Size(89, 33);
            this.btnMid.TabIndex = 8;
            this.btnMid.Text = "设置中号字体";
            this.btnMid.UseVisualStyleBackColor = true;
            // 
            // lblMid
            // 
            this.lblMid.AutoSize = true;
            this.lblMid.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblMid.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblMid.Location = new System.Drawing.Point(74, 95);
            this.lblMid.Name = "lblMid";
            this.lblMid.Size = new System.Drawing.Size(72, 16);
            this.lblMid.TabIndex = 7;
            this.lblMid.Text = "中号字体";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.panelEx22);
            this.tabPage2.Controls.Add(this.panelEx23);
            this.tabPage2.Controls.Add(this.panelEx24);
            this.tabPage2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tabPage2.Location = new System.Drawing.Point(4, 29);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(620, 163);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "网口打印";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // panelEx22
            // 
            this.panelEx22.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelEx22.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelEx22.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx22.Controls.Add(this.label27);
            this.panelEx22.Controls.Add(this.label42);
            this.panelEx22.Controls.Add(this.udSmallHeight);
            this.panelEx22.Controls.Add(this.label43);
            this.panelEx22.Controls.Add(this.udSmallWidth);
            this.panelEx22.Location = new System.Drawing.Point(429, 3);
            this.panelEx22.Name = "panelEx22";
            this.panelEx22.Size = new System.Drawing.Size(212, 133);
            this.panelEx22.TabIndex = 13;
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label27.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label27.Location = new System.Drawing.Point(41, 90);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(51, 20);
            this.label27.TabIndex = 16;
            this.label27.Text = "倍高：";
            // 
            // label42
            // 
            this.label42.AutoSize = true;
            this.label42.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label42.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label42.Location = new System.Drawing.Point(42, 22);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(63, 14);
            this.label42.TabIndex = 17;
            this.label42.Text = "小号字体";
            // 
            // udSmallHeight
            // 
            this.udSmallHeight.Location = new System.Drawing.Point(98, 90);
            this.udSmallHeight.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.udSmallHeight.Maximum = new decimal(new int[] {
            6,
            0,
            0,
            0});
            this.udSmallHeight.Name = "udSmallHeight";
            this.udSmallHeight.Size = new System.Drawing.Size(63, 21);
            this.udSmallHeight.TabIndex = 18;
            // 
            // label43
            // 
            this.label43.AutoSize = true;
            this.label43.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label43.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label43.Location = new System.Drawing.Point(41, 54);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(51, 20);
            this.label43.TabIndex = 14;
            this.label43.Text = "倍宽：";
            // 
            // udSmallWidth
            // 
            this.udSmallWidth.Location = new System.Drawing.Point(98, 54);
            this.udSmallWidth.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.udSmallWidth.Maximum = new decimal(new int[] {
            6,
            0,
            0,
            0});
            this.udSmallWidth.Name = "udSmallWidth";
            this.udSmallWidth.Size = new System.Drawing.Size(63, 21);
            this.udSmallWidth.TabIndex = 15;
            // 
            // panelEx23
            // 
            this.panelEx23.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelEx23.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelEx23.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx23.Controls.Add(this.label44);
            this.panelEx23.Controls.Add(this.label45);
            this.panelEx23.Controls.Add(this.udBigHeight);
            this.panelEx23.Controls.Add(this.label46);
            this.panelEx23.Controls.Add(this.udBigWidth);
            this.panelEx23.Location = new System.Drawing.Point(3, 3);
            this.panelEx23.Name = "panelEx23";
            this.panelEx23.Size = new System.Drawing.Size(212, 133);
            this.panelEx23.TabIndex = 12;
            // 
            // label44
            // 
            this.label44.AutoSize = true;
            this.label44.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label44.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label44.Location = new System.Drawing.Point(49, 13);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(94, 21);
            this.label44.TabIndex = 15;
            this.label44.Text = "大号字体";
            // 
            // label45
            // 
            this.label45.AutoSize = true;
            this.label45.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label45.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label45.Location = new System.Drawing.Point(49, 88);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(51, 20);
            this.label45.TabIndex = 13;
            this.label45.Text = "倍高：";
            // 
            // udBigHeight
            // 
            this.udBigHeight.Location = new System.Drawing.Point(106, 88);
            this.udBigHeight.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.udBigHeight.Maximum = new decimal(new int[] {
            6,
            0,
            0,
            0});
            this.udBigHeight.Name = "udBigHeight";
            this.udBigHeight.Size = new System.Drawing.Size(63, 21);
            this.udBigHeight.TabIndex = 14;
            this.udBigHeight.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            // 
            // label46
            // 
            this.label46.AutoSize = true;
            this.label46.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label46.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label46.Location = new System.Drawing.Point(49, 52);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(51, 20);
            this.label46.TabIndex = 11;
            this.label46.Text = "倍宽：";
            // 
            // udBigWidth
            // 
            this.udBigWidth.Location = new System.Drawing.Point(106, 52);
            this.udBigWidth.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.udBigWidth.Maximum = new decimal(new int[] {
            6,
            0,
            0,
            0});
            this.udBigWidth.Name = "udBigWidth";
            this.udBigWidth.Size = new System.Drawing.Size(63, 21);
            this.udBigWidth.TabIndex = 12;
            this.udBigWidth.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            // 
            // panelEx24
            // 
            this.panelEx24.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelEx24.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelEx24.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx24.Controls.Add(this.label47);
            this.panelEx24.Controls.Add(this.label48);
            this.panelEx24.Controls.Add(this.udMidHeight);
            this.panelEx24.Controls.Add(this.label49);
            this.panelEx24.Controls.Add(this.udMidWidth);
            this.panelEx24.Location = new System.Drawing.Point(216, 3);
            this.panelEx24.Name = "panelEx24";
            this.panelEx24.Size = new System.Drawing.Size(212, 133);
            this.panelEx24.TabIndex = 11;
            // 
            // label47
            // 
            this.label47.AutoSize = true;
            this.label47.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label47.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label47.Location = new System.Drawing.Point(50, 89);
            this.label47.Name = "label47";
            this.label47.Size = new System.Drawing.Size(51, 20);
            this.label47.TabIndex = 17;
            this.label47.Text = "倍高：";
            // 
            // label48
            // 
            this.label48.AutoSize = true;
            this.label48.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label48.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label48.Location = new System.Drawing.Point(50, 15);
            this.label48.Name = "label48";
            this.label48.Size = new System.Drawing.Size(85, 19);
            this.label48.TabIndex = 16;
            this.label48.Text = "中号字体";
            // 
            // udMidHeight
            // 
            this.udMidHeight.Location = new System.Drawing.Point(107, 89);
            this.udMidHeight.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.udMidHeight.Maximum = new decimal(new int[] {
            6,
            0,
            0,
            0});
            this.udMidHeight.Name = "udMidHeight";
            this.udMidHeight.Size = new System.Drawing.Size(63, 21);
            this.udMidHeight.TabIndex = 18;
            this.udMidHeight.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label49
            // 
            this.label49.AutoSize = true;
            this.label49.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label49.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label49.Location = new System.Drawing.Point(50, 53);
            this.label49.Name = "label49";
            this.label49.Size = new System.Drawing.Size(51, 20);
            this.label49.TabIndex = 14;
            this.label49.Text = "倍宽：";
            // 
            // udMidWidth
            // 
            this.udMidWidth.Location = new System.Drawing.Point(107, 53);
            this.udMidWidth.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.udMidWidth.Maximum = new decimal(new int[] {
            6,
            0,
            0,
            0});
            this.udMidWidth.Name = "udMidWidth";
            this.udMidWidth.Size = new System.Drawing.Size(63, 21);
            this.udMidWidth.TabIndex = 15;
            this.udMidWidth.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // groupBoxEx41
            // 
            this.groupBoxEx41.Controls.Add(this.labelEx81);
            this.groupBoxEx41.Controls.Add(this.btnPurBottomCenter);
            this.groupBoxEx41.Controls.Add(this.labelEx80);
            this.groupBoxEx41.Controls.Add(this.btnPurHeaderCenter);
            this.groupBoxEx41.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxEx41.Location = new System.Drawing.Point(0, 461);
            this.groupBoxEx41.Name = "groupBoxEx41";
            this.groupBoxEx41.Size = new System.Drawing.Size(634, 70);
            this.groupBoxEx41.TabIndex = 21;
            this.groupBoxEx41.TabStop = false;
            this.groupBoxEx41.Text = "结账单格式控制";
            // 
            // labelEx81
            // 
            this.labelEx81.AutoSize = true;
            this.labelEx81.BackColor = System.Drawing.Color.Transparent;
            this.labelEx81.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.labelEx81.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx81.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.labelEx81.Location = new System.Drawing.Point(350, 29);
            this.labelEx81.Name = "labelEx81";
            this.labelEx81.Size = new System.Drawing.Size(90, 21);
            this.labelEx81.TabIndex = 7;
            this.labelEx81.Text = "票尾居中：";
            // 
            // btnPurBottomCenter
            // 
            this.btnPurBottomCenter.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnPurBottomCenter.BackgroundImage")));
            this.btnPurBottomCenter.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnPurBottomCenter.Checked = false;
            this.btnPurBottomCenter.Location = new System.Drawing.Point(443, 22);
            this.btnPurBottomCenter.Name = "btnPurBottomCenter";
            this.btnPurBottomCenter.sGotText = "是";
            this.btnPurBottomCenter.Size = new System.Drawing.Size(87, 35);
            this.btnPurBottomCenter.sLostText = "否";
            this.btnPurBottomCenter.TabIndex = 6;
            this.btnPurBottomCenter.TabStop = false;
            // 
            // labelEx80
            // 
            this.labelEx80.AutoSize = true;
            this.labelEx80.BackColor = System.Drawing.Color.Transparent;
            this.labelEx80.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.labelEx80.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx80.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.labelEx80.Location = new System.Drawing.Point(64, 29);
            this.labelEx80.Name = "labelEx80";
            this.labelEx80.Size = new System.Drawing.Size(90, 21);
            this.labelEx80.TabIndex = 5;
        }

        #endregion
    }
}
