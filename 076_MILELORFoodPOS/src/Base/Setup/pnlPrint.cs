/*
 * Settings panel that shows the stored printer configuration. InitializeComponent builds four
 * group boxes stacked from the top: printer type, printer setup, table-list settings and bill
 * settings. RefreshData then copies values from PosConfig.PosInstance.PrintSetup into those
 * controls. The controls are public fields, so other code can read what the user picked.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MILELOR.Food.Model;
using MILELOR.Utility;
namespace MILELOR.Food.POS.Base.Setup
{
    public class pnlPrint : UserControl
    {
        public Label label35;
        public ComboBox cmbBillOfAccountsName;
        public Label label34;
        public ComboBox cmbTableListName;
        public MILELOR.Food.ControlEx.BtnOnOff btnTableList;
        public Label label33;
        public Label label36;
        public MILELOR.Food.ControlEx.BtnOnOff btnIsRemItem;
        public ComboBox cmbPreplayTheBillName;
        public MILELOR.Food.ControlEx.NumerDownEx TDnumPrintNum;
        public MILELOR.Food.ControlEx.NumerDownEx numPrintNum;
        public MILELOR.Food.ControlEx.NumerDownEx numPrintLine;
        public TextBox txtPostName;
        public TextBox txtCutPaper;
        public ComboBox cmbPrintModel1;
        public ComboBox cmbPrintList;
        public MILELOR.Food.ControlEx.BtnState bntIpPrint;
        public MILELOR.Food.ControlEx.BtnState btnComPrint;
        public MILELOR.Food.ControlEx.BtnState btnDrivePrint;
        public MILELOR.Food.ControlEx.BtnState btnLptPrint;
        public MILELOR.Food.ControlEx.BtnState btnNonePrint;
        public Label lblPrintTicket;
        public Label lblPrintTail;
        public Label lblPrintModel;
        public Label label7;

        public pnlPrint()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Several controls receive more than one setting, and the last non-empty one wins.
        /// cmbPrintList takes PrinterName over PrintIP, txtPostName takes ComPrintName over
        /// LptPostName, and cmbPrintModel1 takes ComPrint over LptPost over PrinterMold. An
        /// exception is logged and skips every assignment after the failing one, so those controls
        /// keep their designer defaults or earlier values.
        /// </summary>
        public void RefreshData()
        {
            try
            {
                string printIp = PosConfig.PosInstance.PrintSetup.PrintIP;
                // Null becomes empty here, so the guarded assignment after it runs only for a
                // non-empty value and otherwise leaves the control as it was; the same pattern
                // repeats below.
                if (string.IsNullOrEmpty(printIp)) printIp = "";
                if (printIp != "") cmbPrintList.Text = printIp;
                // A null CutCmd falls back to the same default text the designer puts in
                // txtCutPaper, while an empty string is shown as empty.
                txtCutPaper.Text = PosConfig.PosInstance.PrintSetup.CutCmd == null ? "0x1d, 0x56, 0x42, 0x00" : PosConfig.PosInstance.PrintSetup.CutCmd;
                cmbPrintModel1.Text = PosConfig.PosInstance.PrintSetup.PrinterMold;
                string lptPostName = PosConfig.PosInstance.PrintSetup.LptPostName;
                if (string.IsNullOrEmpty(lptPostName)) lptPostName = "";
                if (lptPostName != "") txtPostName.Text = lptPostName;
                string lptPost = PosConfig.PosInstance.PrintSetup.LptPost;
                if (string.IsNullOrEmpty(lptPost)) lptPost = "";
                if (lptPost != "") cmbPrintModel1.Text = lptPost;
                string comPrintName = PosConfig.PosInstance.PrintSetup.ComPrintName;
                if (string.IsNullOrEmpty(comPrintName)) comPrintName = "";
                if (comPrintName != "") txtPostName.Text = comPrintName;
                string comPrint = PosConfig.PosInstance.PrintSetup.ComPrint;
                if (string.IsNullOrEmpty(comPrint)) comPrint = "";
                if (comPrint != "") cmbPrintModel1.Text = comPrint;
                string printerName = PosConfig.PosInstance.PrintSetup.PrinterName;
                if (string.IsNullOrEmpty(printerName)) printerName = "";
                if (printerName != "") cmbPrintList.Text = printerName;

                // Only this selection is null-guarded; the two bill template selections below are
                // assigned even when their setting is null.
                if ((PosConfig.PosInstance.PrintSetup.TableList_Print_no) != null)
                {
                    this.cmbTableListName.SelectedValue = PosConfig.PosInstance.PrintSetup.TableList_Print_no;
                }

                numPrintLine.Value = PosConfig.PosInstance.PrintSetup.PrintLine;
                numPrintNum.Value = PosConfig.PosInstance.PrintSetup.PrintNum;
                btnTableList.Checked = PosConfig.PosInstance.PrintSetup.ISFindTableList;
                btnIsRemItem.Checked = PosConfig.PosInstance.PrintSetup.IsRemItem;
                TDnumPrintNum.Value = PosConfig.PosInstance.PrintSetup.TDPrintNum;
                cmbBillOfAccountsName.SelectedValue = PosConfig.PosInstance.PrintSetup.BillOfAccountsName;
                cmbPreplayTheBillName.SelectedValue = PosConfig.PosInstance.PrintSetup.PreplayTheBillName;
            }
            catch (Exception error)
            {
                Log.WriteLog(this.GetType(), error);
            }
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
        /// The groups are docked Top and added to Controls last-to-first, so grpPrintType sits at
        /// the top and groupBoxEx3 at the bottom. pnlLine, cmbPrintModel1, lblPrintModel and
        /// btnComPrint start hidden, although RefreshData still fills txtCutPaper and
        /// cmbPrintModel1. All five print-type buttons share Grp 2, and btnNonePrint starts
        /// checked.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(pnlPrint));
            this.groupBoxEx3 = new MILELOR.Food.ControlEx.GroupBoxEx(this.components);
            this.btnIsRemItem = new MILELOR.Food.ControlEx.BtnOnOff();
            this.cmbPreplayTheBillName = new System.Windows.Forms.ComboBox();
            this.labelEx31 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.label35 = new System.Windows.Forms.Label();
            this.cmbBillOfAccountsName = new System.Windows.Forms.ComboBox();
            this.label34 = new System.Windows.Forms.Label();
            this.groupBoxEx2 = new MILELOR.Food.ControlEx.GroupBoxEx(this.components);
            this.TDnumPrintNum = new MILELOR.Food.ControlEx.NumerDownEx();
            this.label36 = new System.Windows.Forms.Label();
            this.labelEx26 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.cmbTableListName = new System.Windows.Forms.ComboBox();
            this.btnTableList = new MILELOR.Food.ControlEx.BtnOnOff();
            this.label33 = new System.Windows.Forms.Label();
            this.grpPrintSetup = new MILELOR.Food.ControlEx.GroupBoxEx(this.components);
            this.numPrintLine = new MILELOR.Food.ControlEx.NumerDownEx();
            this.numPrintNum = new MILELOR.Food.ControlEx.NumerDownEx();
            this.txtPostName = new System.Windows.Forms.TextBox();
            this.pnlLine = new System.Windows.Forms.Panel();
            this.btnCutPaper = new MILELOR.Food.ControlEx.ButtonForImage();
            this.lblCut = new System.Windows.Forms.Label();

            this.txtCutPaper = new System.Windows.Forms.TextBox();

            this.cmbPrintModel1 = new System.Windows.Forms.ComboBox();
            this.lblPrintModel = new System.Windows.Forms.Label();
            this.lblPrintTicket = new System.Windows.Forms.Label();
            this.lblPrintTail = new System.Windows.Forms.Label();
            this.cmbPrintList = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.grpPrintType = new MILELOR.Food.ControlEx.GroupBoxEx(this.components);
            this.bntIpPrint = new MILELOR.Food.ControlEx.BtnState();
            this.btnLptPrint = new MILELOR.Food.ControlEx.BtnState();
            this.btnComPrint = new MILELOR.Food.ControlEx.BtnState();
            this.btnDrivePrint = new MILELOR.Food.ControlEx.BtnState();
            this.btnNonePrint = new MILELOR.Food.ControlEx.BtnState();
            this.groupBoxEx3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnIsRemItem)).BeginInit();
            this.groupBoxEx2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnTableList)).BeginInit();
            this.grpPrintSetup.SuspendLayout();
            this.pnlLine.SuspendLayout();
            this.grpPrintType.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bntIpPrint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnLptPrint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnComPrint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDrivePrint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNonePrint)).BeginInit();
            this.SuspendLayout();
            this.groupBoxEx3.Controls.Add(this.btnIsRemItem);
            this.groupBoxEx3.Controls.Add(this.cmbPreplayTheBillName);
            this.groupBoxEx3.Controls.Add(this.labelEx31);
            this.groupBoxEx3.Controls.Add(this.label35);
            this.groupBoxEx3.Controls.Add(this.cmbBillOfAccountsName);
            this.groupBoxEx3.Controls.Add(this.label34);
            this.groupBoxEx3.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxEx3.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
            ((byte)(134)));
            this.groupBoxEx3.Location = new System.Drawing.Point(0, 430);
            this.groupBoxEx3.Name = "groupBoxEx3";
            this.groupBoxEx3.Size = new System.Drawing.Size(515, 129);
            this.groupBoxEx3.TabIndex = 49;
            this.groupBoxEx3.TabStop = false;
            this.groupBoxEx3.Text = "账单设置";
            this.btnIsRemItem.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnIsRemItem.BackgroundImage")));
            this.btnIsRemItem.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnIsRemItem.Checked = false;
            this.btnIsRemItem.Location = new System.Drawing.Point(178, 91);
            this.btnIsRemItem.Name = "btnIsRemItem";
            this.btnIsRemItem.sGotText = "是";
            this.btnIsRemItem.Size = new System.Drawing.Size(87, 35);
            this.btnIsRemItem.sLostText = "否";
            this.btnIsRemItem.TabIndex = 46;
            this.btnIsRemItem.TabStop = false;
            this.cmbPreplayTheBillName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPreplayTheBillName.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.cmbPreplayTheBillName.FormattingEnabled = true;
            this.cmbPreplayTheBillName.Location = new System.Drawing.Point(178, 58);
            this.cmbPreplayTheBillName.Name = "cmbPreplayTheBillName";
            this.cmbPreplayTheBillName.Size = new System.Drawing.Size(301, 27);
            this.cmbPreplayTheBillName.TabIndex = 45;
            this.labelEx31.AutoSize = true;
            this.labelEx31.BackColor = System.Drawing.Color.Transparent;
            this.labelEx31.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))),
            ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx31.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx31.Location = new System.Drawing.Point(6, 98);
            this.labelEx31.Name = "labelEx31";
            this.labelEx31.Size = new System.Drawing.Size(154, 21);
            this.labelEx31.TabIndex = 46;
            this.labelEx31.Text = "是否打印已退菜品：";
            this.label35.AutoSize = true;
            this.label35.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label35.ForeColor = System.Drawing.Color.Black;
            this.label35.Location = new System.Drawing.Point(8, 59);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(154, 21);
            this.label35.TabIndex = 44;
            this.label35.Text = "预打账单打印模板：";
            this.cmbBillOfAccountsName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBillOfAccountsName.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.cmbBillOfAccountsName.FormattingEnabled = true;
            this.cmbBillOfAccountsName.Location = new System.Drawing.Point(178, 24);
            this.cmbBillOfAccountsName.Name = "cmbBillOfAccountsName";
            this.cmbBillOfAccountsName.Size = new System.Drawing.Size(301, 27);
            this.cmbBillOfAccountsName.TabIndex = 43;
            this.label34.AutoSize = true;
            this.label34.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label34.ForeColor = System.Drawing.Color.Black;
            this.label34.Location = new System.Drawing.Point(24, 25);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(138, 21);
            this.label34.TabIndex = 42;
            this.label34.Text = "结账单打印模板：";
            this.groupBoxEx2.Controls.Add(this.TDnumPrintNum);
            this.groupBoxEx2.Controls.Add(this.label36);
            this.groupBoxEx2.Controls.Add(this.labelEx26);
            this.groupBoxEx2.Controls.Add(this.cmbTableListName);
            this.groupBoxEx2.Controls.Add(this.btnTableList);
            this.groupBoxEx2.Controls.Add(this.label33);
            this.groupBoxEx2.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxEx2.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
            ((byte)(134)));
            this.groupBoxEx2.Location = new System.Drawing.Point(0, 290);
            this.groupBoxEx2.Name = "groupBoxEx2";
            this.groupBoxEx2.Size = new System.Drawing.Size(515, 140);
            this.groupBoxEx2.TabIndex = 48;
            this.groupBoxEx2.TabStop = false;
            this.groupBoxEx2.Text = "台单设置";
            this.TDnumPrintNum.BackColor = System.Drawing.Color.Transparent;
            this.TDnumPrintNum.Location = new System.Drawing.Point(165, 95);
            this.TDnumPrintNum.Margin = new System.Windows.Forms.Padding(5);
            this.TDnumPrintNum.Name = "TDnumPrintNum";
            this.TDnumPrintNum.Size = new System.Drawing.Size(134, 41);
            this.TDnumPrintNum.TabIndex = 48;
            this.TDnumPrintNum.Value = 1;
            this.label36.AutoSize = true;
            this.label36.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label36.ForeColor = System.Drawing.Color.Black;
            this.label36.Location = new System.Drawing.Point(8, 100);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(154, 21);
            this.label36.TabIndex = 38;
            this.label36.Text = "台单需打印的份数：";
            this.labelEx26.AutoSize = true;
            this.labelEx26.BackColor = System.Drawing.Color.Transparent;
            this.labelEx26.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))),
            ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx26.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx26.Location = new System.Drawing.Point(10, 62);
            this.labelEx26.Name = "labelEx26";
            this.labelEx26.Size = new System.Drawing.Size(154, 21);
            this.labelEx26.TabIndex = 41;
            this.labelEx26.Text = "是否开启台单打印：";
            this.cmbTableListName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTableListName.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.cmbTableListName.FormattingEnabled = true;
            this.cmbTableListName.Location = new System.Drawing.Point(178, 19);
            this.cmbTableListName.Name = "cmbTableListName";
            this.cmbTableListName.Size = new System.Drawing.Size(301, 27);
            this.cmbTableListName.TabIndex = 43;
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
            this.label33.AutoSize = true;
            this.label33.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label33.ForeColor = System.Drawing.Color.Black;
            this.label33.Location = new System.Drawing.Point(40, 25);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(122, 21);
            this.label33.TabIndex = 42;
            this.label33.Text = "台单打印模板：";
            this.grpPrintSetup.Controls.Add(this.numPrintLine);
            this.grpPrintSetup.Controls.Add(this.numPrintNum);
            this.grpPrintSetup.Controls.Add(this.txtPostName);
            this.grpPrintSetup.Controls.Add(this.pnlLine);
            this.grpPrintSetup.Controls.Add(this.cmbPrintModel1);
            this.grpPrintSetup.Controls.Add(this.lblPrintModel);
            this.grpPrintSetup.Controls.Add(this.lblPrintTicket);
            this.grpPrintSetup.Controls.Add(this.lblPrintTail);
            this.grpPrintSetup.Controls.Add(this.cmbPrintList);
            this.grpPrintSetup.Controls.Add(this.label7);
            this.grpPrintSetup.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpPrintSetup.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
            ((byte)(134)));
            this.grpPrintSetup.Location = new System.Drawing.Point(0, 80);
            this.grpPrintSetup.Name = "grpPrintSetup";
            this.grpPrintSetup.Size = new System.Drawing.Size(515, 210);
            this.grpPrintSetup.TabIndex = 47;
            this.grpPrintSetup.TabStop = false;
            this.grpPrintSetup.Text = "打印机设置";
            this.numPrintLine.BackColor = System.Drawing.Color.Transparent;
            this.numPrintLine.Location = new System.Drawing.Point(172, 138);
            this.numPrintLine.Margin = new System.Windows.Forms.Padding(5);
            this.numPrintLine.Name = "numPrintLine";
            this.numPrintLine.Size = new System.Drawing.Size(157, 33);
            this.numPrintLine.TabIndex = 47;
            this.numPrintLine.Value = 1;
            this.numPrintNum.BackColor = System.Drawing.Color.Transparent;
            this.numPrintNum.Location = new System.Drawing.Point(172, 174);
            this.numPrintNum.Margin = new System.Windows.Forms.Padding(5);
            this.numPrintNum.Name = "numPrintNum";
            this.numPrintNum.Size = new System.Drawing.Size(157, 33);
            this.numPrintNum.TabIndex = 46;
            this.numPrintNum.Value = 1;
            this.txtPostName.Location = new System.Drawing.Point(172, 26);
            this.txtPostName.Name = "txtPostName";
            this.txtPostName.ReadOnly = true;
            this.txtPostName.Size = new System.Drawing.Size(221, 29);
            this.txtPostName.TabIndex = 45;
            this.pnlLine.Controls.Add(this.btnCutPaper);
            this.pnlLine.Controls.Add(this.lblCut);
            this.pnlLine.Controls.Add(this.txtCutPaper);
            this.pnlLine.Location = new System.Drawing.Point(6, 96);
            this.pnlLine.Name = "pnlLine";
            this.pnlLine.Size = new System.Drawing.Size(456, 37);
            this.pnlLine.TabIndex = 40;
            this.pnlLine.Visible = false;
            this.btnCutPaper.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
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
            this.lblCut.AutoSize = true;
            this.lblCut.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblCut.Location = new System.Drawing.Point(68, 5);
            this.lblCut.Name = "lblCut";
            this.lblCut.Size = new System.Drawing.Size(90, 21);
            this.lblCut.TabIndex = 13;
            this.lblCut.Text = "切纸命令：";

            this.txtCutPaper.Location = new System.Drawing.Point(166, 5);
            this.txtCutPaper.Name = "txtCutPaper";
            this.txtCutPaper.Size = new System.Drawing.Size(221, 29);
            this.txtCutPaper.TabIndex = 3;
            this.txtCutPaper.Text = "0x1d, 0x56, 0x42, 0x00";
            this.cmbPrintModel1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPrintModel1.FormattingEnabled = true;
            this.cmbPrintModel1.Items.AddRange(new object[] {
            "样例 XP325-L"});
            this.cmbPrintModel1.Location = new System.Drawing.Point(172, 61);
            this.cmbPrintModel1.Name = "cmbPrintModel1";
            this.cmbPrintModel1.Size = new System.Drawing.Size(141, 29);
            this.cmbPrintModel1.TabIndex = 39;
            this.cmbPrintModel1.Visible = false;
            this.lblPrintModel.AutoSize = true;
            this.lblPrintModel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblPrintModel.Location = new System.Drawing.Point(104, 61);
            this.lblPrintModel.Name = "lblPrintModel";
            this.lblPrintModel.Size = new System.Drawing.Size(58, 21);
            this.lblPrintModel.TabIndex = 38;
            this.lblPrintModel.Text = "型号：";
            this.lblPrintModel.Visible = false;
            this.lblPrintTicket.AutoSize = true;
            this.lblPrintTicket.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.lblPrintTicket.ForeColor = System.Drawing.Color.Black;
            this.lblPrintTicket.Location = new System.Drawing.Point(10, 174);
            this.lblPrintTicket.Name = "lblPrintTicket";
            this.lblPrintTicket.Size = new System.Drawing.Size(154, 21);
            this.lblPrintTicket.TabIndex = 35;
            this.lblPrintTicket.Text = "小票需打印的份数：";
            this.lblPrintTail.AutoSize = true;
            this.lblPrintTail.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.lblPrintTail.ForeColor = System.Drawing.Color.Black;
            this.lblPrintTail.Location = new System.Drawing.Point(8, 144);
            this.lblPrintTail.Margin = new System.Windows.Forms.Padding(3);
            this.lblPrintTail.Name = "lblPrintTail";
            this.lblPrintTail.Size = new System.Drawing.Size(154, 21);
            this.lblPrintTail.TabIndex = 34;
            this.lblPrintTail.Text = "票尾需打印的行数：";
            this.cmbPrintList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPrintList.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.cmbPrintList.FormattingEnabled = true;
            this.cmbPrintList.Location = new System.Drawing.Point(172, 28);
            this.cmbPrintList.Name = "cmbPrintList";
            this.cmbPrintList.Size = new System.Drawing.Size(301, 27);
            this.cmbPrintList.TabIndex = 33;
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label7.ForeColor = System.Drawing.Color.Black;
            this.label7.Location = new System.Drawing.Point(58, 31);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(106, 21);
            this.label7.TabIndex = 32;
            this.label7.Text = "打印机名称：";
            this.grpPrintType.Controls.Add(this.bntIpPrint);
            this.grpPrintType.Controls.Add(this.btnLptPrint);
            this.grpPrintType.Controls.Add(this.btnComPrint);
            this.grpPrintType.Controls.Add(this.btnDrivePrint);
            this.grpPrintType.Controls.Add(this.btnNonePrint);
            this.grpPrintType.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpPrintType.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
            ((byte)(134)));
            this.grpPrintType.Location = new System.Drawing.Point(0, 0);
            this.grpPrintType.Name = "grpPrintType";
            this.grpPrintType.Size = new System.Drawing.Size(515, 80);
            this.grpPrintType.TabIndex = 46;
            this.grpPrintType.TabStop = false;
            this.grpPrintType.Text = "打印机类型";
            this.bntIpPrint.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))),
            ((int)(((byte)(231)))), ((int)(((byte)(231)))));
            this.bntIpPrint.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))),
            ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.bntIpPrint.BorderType = System.Windows.Forms.DockStyle.None;
            this.bntIpPrint.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(129)))),
            ((int)(((byte)(164)))), ((int)(((byte)(32)))));
            this.bntIpPrint.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))),
            ((int)(((byte)(231)))), ((int)(((byte)(231)))));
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
            this.btnLptPrint.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))),
            ((int)(((byte)(231)))), ((int)(((byte)(231)))));
            this.btnLptPrint.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))),
            ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.btnLptPrint.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnLptPrint.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(129)))),
            ((int)(((byte)(164)))), ((int)(((byte)(32)))));
            this.btnLptPrint.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))),
            ((int)(((byte)(231)))), ((int)(((byte)(231)))));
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
            this.btnComPrint.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))),
            ((int)(((byte)(231)))), ((int)(((byte)(231)))));
            this.btnComPrint.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))),
            ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.btnComPrint.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnComPrint.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(129)))),
            ((int)(((byte)(164)))), ((int)(((byte)(32)))));
            this.btnComPrint.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))),
            ((int)(((byte)(231)))), ((int)(((byte)(231)))));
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
            this.btnDrivePrint.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))),
            ((int)(((byte)(231)))), ((int)(((byte)(231)))));
            this.btnDrivePrint.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))),
            ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.btnDrivePrint.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnDrivePrint.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(129)))),
            ((int)(((byte)(164)))), ((int)(((byte)(32)))));
            this.btnDrivePrint.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))),
            ((int)(((byte)(231)))), ((int)(((byte)(231)))));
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
            this.btnNonePrint.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(129)))),
            ((int)(((byte)(164)))), ((int)(((byte)(32)))));
            this.btnNonePrint.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))),
            ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.btnNonePrint.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnNonePrint.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(129)))),
            ((int)(((byte)(164)))), ((int)(((byte)(32)))));
            this.btnNonePrint.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))),
            ((int)(((byte)(231)))), ((int)(((byte)(231)))));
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
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.groupBoxEx3);
            this.Controls.Add(this.groupBoxEx2);
            this.Controls.Add(this.grpPrintSetup);
            this.Controls.Add(this.grpPrintType);
            this.Name = "pnlPrint";
            this.Size = new System.Drawing.Size(515, 553);
            this.groupBoxEx3.ResumeLayout(false);
            this.groupBoxEx3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnIsRemItem)).EndInit();
            this.groupBoxEx2.ResumeLayout(false);
            this.groupBoxEx2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnTableList)).EndInit();
            this.grpPrintSetup.ResumeLayout(false);
            this.grpPrintSetup.PerformLayout();
            this.pnlLine.ResumeLayout(false);
            this.pnlLine.PerformLayout();
            this.grpPrintType.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bntIpPrint)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnLptPrint)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnComPrint)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDrivePrint)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNonePrint)).EndInit();
            this.ResumeLayout(false);
        }

        public MILELOR.Food.ControlEx.GroupBoxEx groupBoxEx3;
        public MILELOR.Food.ControlEx.LabelEx labelEx31;
        public MILELOR.Food.ControlEx.GroupBoxEx groupBoxEx2;
        public MILELOR.Food.ControlEx.LabelEx labelEx26;
        public MILELOR.Food.ControlEx.GroupBoxEx grpPrintSetup;
        public System.Windows.Forms.Panel pnlLine;
        public MILELOR.Food.ControlEx.ButtonForImage btnCutPaper;
        public System.Windows.Forms.Label lblCut;
        public MILELOR.Food.ControlEx.GroupBoxEx grpPrintType;
        /// <summary>
        /// Holds the components created with this.components, such as the GroupBoxEx and LabelEx
        /// instances, so that Dispose can release them together.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
    }
}
