using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS
{
    public partial class FrmNewSaleQuery
    {
        #region 控件

        private MILELOR.Cloud.POS.ControlEx.Bntex btnClose;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnQuery;
        private System.Windows.Forms.DataGridView dgvPaylist;
        private System.Windows.Forms.DataGridView dgvGoodsList;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnPrint;
        private System.Windows.Forms.CheckBox cbkIsOnlineQuery;
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine6;
        private MILELOR.Cloud.POS.ControlEx.Bntex bntex3;
        private System.Windows.Forms.DateTimePicker dtEndTime;
        private System.Windows.Forms.DateTimePicker dtStartTime;
        private MILELOR.Cloud.POS.ControlEx.TextBoxEx txtQuery;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnkeybroadQuery;
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine1;
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine8;
        private System.Windows.Forms.DataGridView dgvSaleMaster;
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine2;
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine3;
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine5;
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine4;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label1;
        private MILELOR.Cloud.POS.ControlEx.BtnPageNew2 btnPageQuery;
        private DataGridViewTextBoxColumn rwno;
        private DataGridViewTextBoxColumn pay_way;
        private DataGridViewTextBoxColumn pay_type;
        private DataGridViewTextBoxColumn card_no;
        private DataGridViewTextBoxColumn pay_amt;
        private DataGridViewTextBoxColumn oper_date;
        private MILELOR.Cloud.POS.ControlEx.PanelLine pnlSheetSum;
        private System.Windows.Forms.Label lblSheetSumAmtTitle;
        private System.Windows.Forms.Label lblSheetSumAmt;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnRetGoods;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnCopy;
        private DataGridViewTextBoxColumn row_No;
        private DataGridViewTextBoxColumn state;
        private DataGridViewTextBoxColumn OrderNo;
        private System.Windows.Forms.Label label3;
        private DataGridViewTextBoxColumn rowNo;
        private DataGridViewTextBoxColumn chk;
        private DataGridViewTextBoxColumn sheet_type;
        private DataGridViewTextBoxColumn input_bar;
        private DataGridViewTextBoxColumn item_SubNo;
        private DataGridViewTextBoxColumn item_name;
        private DataGridViewTextBoxColumn saleman;
        private DataGridViewTextBoxColumn color_name;
        private DataGridViewTextBoxColumn cm_name;
        private DataGridViewTextBoxColumn org_prc;
        private DataGridViewTextBoxColumn item_price;
        private DataGridViewTextBoxColumn item_qty;
        private DataGridViewTextBoxColumn sale_Amt;
        private DataGridViewTextBoxColumn color_id;
        private DataGridViewTextBoxColumn cm_id;
        private DataGridViewTextBoxColumn pos_detail;
        private DataGridViewTextBoxColumn colVipNo;
        private DataGridViewTextBoxColumn saleTime;
        private Label lblPosMemo;
        #endregion

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region InitializeComponent
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle7 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle8 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle9 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle10 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle11 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle12 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle13 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle14 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle15 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle16 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle17 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle18 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle19 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle20 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle21 = new DataGridViewCellStyle();
            this.panelLine2 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.panelLine3 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.panelLine4 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.dgvGoodsList = new System.Windows.Forms.DataGridView();
            this.label4 = new System.Windows.Forms.Label();
            this.panelLine5 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.dgvPaylist = new System.Windows.Forms.DataGridView();
            this.rwno = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pay_way = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pay_type = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.card_no = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pay_amt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.oper_date = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label1 = new System.Windows.Forms.Label();
            this.panelLine1 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.lblPosMemo = new System.Windows.Forms.Label();
            this.dgvSaleMaster = new System.Windows.Forms.DataGridView();
            this.row_No = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.state = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.OrderNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colVipNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.saleTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pnlSheetSum = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.lblSheetSumAmt = new System.Windows.Forms.Label();
            this.lblSheetSumAmtTitle = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.panelLine8 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.btnPageQuery = new MILELOR.Cloud.POS.ControlEx.BtnPageNew2();
            this.panelLine6 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.label3 = new System.Windows.Forms.Label();
            this.btnCopy = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnRetGoods = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.txtQuery = new MILELOR.Cloud.POS.ControlEx.TextBoxEx(this.components);
            this.cbkIsOnlineQuery = new System.Windows.Forms.CheckBox();
            this.btnkeybroadQuery = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.bntex3 = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.dtEndTime = new System.Windows.Forms.DateTimePicker();
            this.dtStartTime = new System.Windows.Forms.DateTimePicker();
            this.btnPrint = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnQuery = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnClose = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.rowNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.chk = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sheet_type = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.input_bar = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.item_SubNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.item_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.saleman = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.color_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cm_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.org_prc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.item_price = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.item_qty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sale_Amt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.color_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cm_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pos_detail = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panelLine2.SuspendLayout();
            this.panelLine3.SuspendLayout();
            this.panelLine4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvGoodsList)).BeginInit();
            this.panelLine5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPaylist)).BeginInit();
            this.panelLine1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSaleMaster)).BeginInit();
            this.pnlSheetSum.SuspendLayout();
            this.panelLine8.SuspendLayout();
            this.panelLine6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnCopy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRetGoods)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnkeybroadQuery)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntex3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPrint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnQuery)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).BeginInit();
            this.SuspendLayout();
            //lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(0, 25);
            this.lblTitle.Text = "";
            // 
            // panelLine2
            // 
            this.panelLine2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelLine2.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelLine2.Controls.Add(this.panelLine3);
            this.panelLine2.Controls.Add(this.panelLine1);
            this.panelLine2.CornerRadius = 8;
            this.panelLine2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelLine2.GotColor = System.Drawing.Color.Transparent;
            this.panelLine2.Grp = 1;
            this.panelLine2.Location = new System.Drawing.Point(2, 128);
            this.panelLine2.LostColor = System.Drawing.Color.Transparent;
            this.panelLine2.Name = "panelLine2";
            this.panelLine2.Size = new System.Drawing.Size(1020, 620);
            this.panelLine2.TabIndex = 42;
            // 
            // panelLine3
            // 
            this.panelLine3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelLine3.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelLine3.Controls.Add(this.panelLine4);
            this.panelLine3.Controls.Add(this.panelLine5);
            this.panelLine3.CornerRadius = 8;
            this.panelLine3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelLine3.GotColor = System.Drawing.Color.Transparent;
            this.panelLine3.Grp = 1;
            this.panelLine3.Location = new System.Drawing.Point(355, 0);
            this.panelLine3.LostColor = System.Drawing.Color.Transparent;
            this.panelLine3.Name = "panelLine3";
            this.panelLine3.Size = new System.Drawing.Size(665, 620);
            this.panelLine3.TabIndex = 42;
            // 
            // panelLine4
            // 
            this.panelLine4.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelLine4.BorderType = System.Windows.Forms.DockStyle.Bottom;
            this.panelLine4.Controls.Add(this.dgvGoodsList);
            this.panelLine4.Controls.Add(this.label4);
            this.panelLine4.CornerRadius = 8;
            this.panelLine4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelLine4.GotColor = System.Drawing.Color.Transparent;
            this.panelLine4.Grp = 1;
            this.panelLine4.Location = new System.Drawing.Point(0, 0);
            this.panelLine4.LostColor = System.Drawing.Color.Transparent;
            this.panelLine4.Name = "panelLine4";
            this.panelLine4.Size = new System.Drawing.Size(665, 403);
            this.panelLine4.TabIndex = 27;
            // 
            // dgvGoodsList
            // 
            this.dgvGoodsList.AllowUserToAddRows = false;
            this.dgvGoodsList.AllowUserToDeleteRows = false;
            this.dgvGoodsList.AllowUserToResizeRows = false;
            this.dgvGoodsList.BackgroundColor = System.Drawing.Color.White;
            this.dgvGoodsList.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvGoodsList.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgvGoodsList.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            dataGridViewCellStyle1.Font = new System.Drawing.Font("微软雅黑", 9F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvGoodsList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvGoodsList.ColumnHeadersHeight = 35;
            this.dgvGoodsList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.rowNo,
            this.chk,
            this.sheet_type,
            this.input_bar,
            this.item_SubNo,
            this.item_name,
            this.saleman,
            this.color_name,
            this.cm_name,
            this.org_prc,
            this.item_price,
            this.item_qty,
            this.sale_Amt,
            this.color_id,
            this.cm_id,
            this.pos_detail});
            this.dgvGoodsList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvGoodsList.EnableHeadersVisualStyles = false;
            this.dgvGoodsList.Location = new System.Drawing.Point(0, 30);
            this.dgvGoodsList.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
            this.dgvGoodsList.MultiSelect = false;
            this.dgvGoodsList.Name = "dgvGoodsList";
            this.dgvGoodsList.ReadOnly = true;
            this.dgvGoodsList.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dgvGoodsList.RowHeadersVisible = false;
            this.dgvGoodsList.RowHeadersWidth = 50;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            this.dgvGoodsList.RowsDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvGoodsList.RowTemplate.Height = 30;
            this.dgvGoodsList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvGoodsList.Size = new System.Drawing.Size(665, 373);
            this.dgvGoodsList.TabIndex = 22;
            this.dgvGoodsList.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvGoodsList_CellContentClick);
            this.dgvGoodsList.ColumnDisplayIndexChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.dgvGoodsList_ColumnDisplayIndexChanged);
            this.dgvGoodsList.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.dgvGoodsList_ColumnWidthChanged);
            this.dgvGoodsList.RowHeightChanged += new System.Windows.Forms.DataGridViewRowEventHandler(this.dgvGoodsList_RowHeightChanged);
            // 
            // label4
            // 
            this.label4.Dock = System.Windows.Forms.DockStyle.Top;
            this.label4.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label4.Location = new System.Drawing.Point(0, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(665, 30);
            this.label4.TabIndex = 28;
            this.label4.Text = "销售明细";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelLine5
            // 
            this.panelLine5.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelLine5.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelLine5.Controls.Add(this.dgvPaylist);
            this.panelLine5.Controls.Add(this.label1);
            this.panelLine5.CornerRadius = 8;
            this.panelLine5.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelLine5.GotColor = System.Drawing.Color.Transparent;
            this.panelLine5.Grp = 1;
            this.panelLine5.Location = new System.Drawing.Point(0, 403);
            this.panelLine5.LostColor = System.Drawing.Color.Transparent;
            this.panelLine5.Name = "panelLine5";
            this.panelLine5.Size = new System.Drawing.Size(665, 217);
            this.panelLine5.TabIndex = 28;
            // 
            // dgvPaylist
            // 
            this.dgvPaylist.AllowUserToAddRows = false;
            this.dgvPaylist.AllowUserToDeleteRows = false;
            this.dgvPaylist.AllowUserToResizeColumns = false;
            this.dgvPaylist.AllowUserToResizeRows = false;
            this.dgvPaylist.BackgroundColor = System.Drawing.Color.White;
            this.dgvPaylist.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvPaylist.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgvPaylist.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            dataGridViewCellStyle3.Font = new System.Drawing.Font("微软雅黑", 9F);
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvPaylist.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvPaylist.ColumnHeadersHeight = 35;
            this.dgvPaylist.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.rwno,
            this.pay_way,
            this.pay_type,
            this.card_no,
            this.pay_amt,
            this.oper_date});
            this.dgvPaylist.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvPaylist.EnableHeadersVisualStyles = false;
            this.dgvPaylist.Location = new System.Drawing.Point(0, 30);
            this.dgvPaylist.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
            this.dgvPaylist.MultiSelect = false;
            this.dgvPaylist.Name = "dgvPaylist";
            this.dgvPaylist.ReadOnly = true;
            this.dgvPaylist.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dgvPaylist.RowHeadersVisible = false;
            this.dgvPaylist.RowHeadersWidth = 50;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.White;
            this.dgvPaylist.RowsDefaultCellStyle = dataGridViewCellStyle4;
            this.dgvPaylist.RowTemplate.Height = 30;
            this.dgvPaylist.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvPaylist.Size = new System.Drawing.Size(665, 187);
            this.dgvPaylist.TabIndex = 24;
            // 
            // rwno
            // 
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.rwno.DefaultCellStyle = dataGridViewCellStyle5;
            this.rwno.HeaderText = "行号";
            this.rwno.Name = "rwno";
            this.rwno.ReadOnly = true;
            this.rwno.Width = 50;
            // 
            // pay_way
            // 
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.pay_way.DefaultCellStyle = dataGridViewCellStyle6;
            this.pay_way.HeaderText = "支付方式";
            this.pay_way.Name = "pay_way";
            this.pay_way.ReadOnly = true;
            // 
            // pay_type
            // 
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.pay_type.DefaultCellStyle = dataGridViewCellStyle7;
            this.pay_type.HeaderText = "支付类型";
            this.pay_type.Name = "pay_type";
            this.pay_type.ReadOnly = true;
            this.pay_type.Width = 70;
            // 
            // card_no
            // 
            this.card_no.HeaderText = "卡号";
            this.card_no.Name = "card_no";
            this.card_no.ReadOnly = true;
            // 
            // pay_amt
            // 
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.pay_amt.DefaultCellStyle = dataGridViewCellStyle8;
            this.pay_amt.HeaderText = "金额";
            this.pay_amt.Name = "pay_amt";
            this.pay_amt.ReadOnly = true;
            // 
            // oper_date
            // 
            this.oper_date.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.oper_date.DefaultCellStyle = dataGridViewCellStyle9;
            this.oper_date.HeaderText = "支付时间";
            this.oper_date.Name = "oper_date";
            this.oper_date.ReadOnly = true;
            // 
            // label1
            // 
            this.label1.Dock = System.Windows.Forms.DockStyle.Top;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(665, 30);
            this.label1.TabIndex = 29;
            this.label1.Text = "付款明细";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelLine1
            // 
            this.panelLine1.BorderColor = System.Drawing.Color.Silver;
            this.panelLine1.BorderType = System.Windows.Forms.DockStyle.Right;
            this.panelLine1.Controls.Add(this.lblPosMemo);
            this.panelLine1.Controls.Add(this.dgvSaleMaster);
            this.panelLine1.Controls.Add(this.pnlSheetSum);
            this.panelLine1.Controls.Add(this.label2);
            this.panelLine1.Controls.Add(this.panelLine8);
            this.panelLine1.CornerRadius = 8;
            this.panelLine1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelLine1.GotColor = System.Drawing.Color.Transparent;
            this.panelLine1.Grp = 1;
            this.panelLine1.Location = new System.Drawing.Point(0, 0);
            this.panelLine1.LostColor = System.Drawing.Color.Transparent;
            this.panelLine1.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.panelLine1.Name = "panelLine1";
            this.panelLine1.Padding = new System.Windows.Forms.Padding(0, 30, 2, 0);
            this.panelLine1.Size = new System.Drawing.Size(355, 620);
            this.panelLine1.TabIndex = 41;
            // 
            // lblPosMemo
            // 
            this.lblPosMemo.AutoSize = true;
            this.lblPosMemo.Location = new System.Drawing.Point(68, 7);
            this.lblPosMemo.Name = "lblPosMemo";
            this.lblPosMemo.Size = new System.Drawing.Size(0, 17);
            this.lblPosMemo.TabIndex = 43;
            // 
            // dgvSaleMaster
            // 
            this.dgvSaleMaster.AllowUserToAddRows = false;
            this.dgvSaleMaster.AllowUserToDeleteRows = false;
            this.dgvSaleMaster.AllowUserToResizeRows = false;
            this.dgvSaleMaster.BackgroundColor = System.Drawing.Color.White;
            this.dgvSaleMaster.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvSaleMaster.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgvSaleMaster.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle10.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            dataGridViewCellStyle10.Font = new System.Drawing.Font("微软雅黑", 9F);
            dataGridViewCellStyle10.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle10.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle10.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle10.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvSaleMaster.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle10;
            this.dgvSaleMaster.ColumnHeadersHeight = 35;
            this.dgvSaleMaster.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.row_No,
            this.state,
            this.OrderNo,
            this.colVipNo,
            this.saleTime});
            this.dgvSaleMaster.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvSaleMaster.EnableHeadersVisualStyles = false;
            this.dgvSaleMaster.Location = new System.Drawing.Point(0, 30);
            this.dgvSaleMaster.Margin = new System.Windows.Forms.Padding(0);
            this.dgvSaleMaster.MultiSelect = false;
            this.dgvSaleMaster.Name = "dgvSaleMaster";
            this.dgvSaleMaster.ReadOnly = true;
            this.dgvSaleMaster.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dgvSaleMaster.RowHeadersVisible = false;
            this.dgvSaleMaster.RowHeadersWidth = 50;
            dataGridViewCellStyle11.BackColor = System.Drawing.Color.White;
            this.dgvSaleMaster.RowsDefaultCellStyle = dataGridViewCellStyle11;
            this.dgvSaleMaster.RowTemplate.Height = 30;
            this.dgvSaleMaster.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvSaleMaster.Size = new System.Drawing.Size(353, 477);
            this.dgvSaleMaster.TabIndex = 39;
            this.dgvSaleMaster.Click += new System.EventHandler(this.dgvSaleMaster_Click);
            this.dgvSaleMaster.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvSaleMaster_KeyDown);
            this.dgvSaleMaster.KeyUp += new System.Windows.Forms.KeyEventHandler(this.dgvSaleMaster_KeyUp);
            // 
            // row_No
            // 
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.row_No.DefaultCellStyle = dataGridViewCellStyle12;
            this.row_No.Frozen = true;
            this.row_No.HeaderText = "行";
            this.row_No.Name = "row_No";
            this.row_No.ReadOnly = true;
            this.row_No.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.row_No.Width = 40;
            // 
            // state
            // 
            this.state.Frozen = true;
            this.state.HeaderText = "";
            this.state.Name = "state";
            this.state.ReadOnly = true;
            this.state.Width = 40;
            // 
            // OrderNo
            // 
            this.OrderNo.Frozen = true;
            this.OrderNo.HeaderText = "单号";
            this.OrderNo.Name = "OrderNo";
            this.OrderNo.ReadOnly = true;
            this.OrderNo.Width = 135;
            // 
            // colVipNo
            // 
            this.colVipNo.HeaderText = "会员号";
            this.colVipNo.Name = "colVipNo";
            this.colVipNo.ReadOnly = true;
            this.colVipNo.Width = 80;
            // 
            // saleTime
            // 
            this.saleTime.HeaderText = "时间";
            this.saleTime.Name = "saleTime";
            this.saleTime.ReadOnly = true;
            this.saleTime.Width = 130;
            // 
            // pnlSheetSum
            // 
            this.pnlSheetSum.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlSheetSum.BorderType = System.Windows.Forms.DockStyle.Top;
            this.pnlSheetSum.Controls.Add(this.lblSheetSumAmt);
            this.pnlSheetSum.Controls.Add(this.lblSheetSumAmtTitle);
            this.pnlSheetSum.CornerRadius = 8;
            this.pnlSheetSum.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlSheetSum.GotColor = System.Drawing.Color.Transparent;
            this.pnlSheetSum.Grp = 1;
            this.pnlSheetSum.Location = new System.Drawing.Point(0, 507);
            this.pnlSheetSum.LostColor = System.Drawing.Color.Transparent;
            this.pnlSheetSum.Name = "pnlSheetSum";
            this.pnlSheetSum.Size = new System.Drawing.Size(353, 47);
            this.pnlSheetSum.TabIndex = 42;
            // 
            // lblSheetSumAmt
            // 
            this.lblSheetSumAmt.AutoSize = true;
            this.lblSheetSumAmt.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblSheetSumAmt.Location = new System.Drawing.Point(284, 15);
            this.lblSheetSumAmt.Name = "lblSheetSumAmt";
            this.lblSheetSumAmt.Size = new System.Drawing.Size(32, 17);
            this.lblSheetSumAmt.TabIndex = 1;
            this.lblSheetSumAmt.Text = "0.00";
            // 
            // lblSheetSumAmtTitle
            // 
            this.lblSheetSumAmtTitle.AutoSize = true;
            this.lblSheetSumAmtTitle.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblSheetSumAmtTitle.Location = new System.Drawing.Point(210, 15);
            this.lblSheetSumAmtTitle.Name = "lblSheetSumAmtTitle";
            this.lblSheetSumAmtTitle.Size = new System.Drawing.Size(68, 17);
            this.lblSheetSumAmtTitle.TabIndex = 0;
            this.lblSheetSumAmtTitle.Text = "合计金额：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(5, 7);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(56, 17);
            this.label2.TabIndex = 41;
            this.label2.Text = "销售列表";
            // 
            // panelLine8
            // 
            this.panelLine8.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelLine8.BorderType = System.Windows.Forms.DockStyle.Top;
            this.panelLine8.Controls.Add(this.btnPageQuery);
            this.panelLine8.CornerRadius = 8;
            this.panelLine8.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelLine8.GotColor = System.Drawing.Color.Transparent;
            this.panelLine8.Grp = 1;
            this.panelLine8.Location = new System.Drawing.Point(0, 554);
            this.panelLine8.LostColor = System.Drawing.Color.Transparent;
            this.panelLine8.Name = "panelLine8";
            this.panelLine8.Size = new System.Drawing.Size(353, 66);
            this.panelLine8.TabIndex = 40;
            // 
            // btnPageQuery
            // 
            this.btnPageQuery.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.btnPageQuery.indexPage = 1;
            this.btnPageQuery.Location = new System.Drawing.Point(3, 8);
            this.btnPageQuery.Margin = new System.Windows.Forms.Padding(4);
            this.btnPageQuery.Name = "btnPageQuery";
            this.btnPageQuery.pageCount = 1;
            this.btnPageQuery.pageSize = 1000;
            this.btnPageQuery.Size = new System.Drawing.Size(307, 50);
            this.btnPageQuery.TabIndex = 0;
            // 
            // panelLine6
            // 
            this.panelLine6.BackColor = System.Drawing.Color.Transparent;
            this.panelLine6.BorderColor = System.Drawing.Color.Silver;
            this.panelLine6.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.panelLine6.Controls.Add(this.label3);
            this.panelLine6.Controls.Add(this.btnCopy);
            this.panelLine6.Controls.Add(this.btnRetGoods);
            this.panelLine6.Controls.Add(this.txtQuery);
            this.panelLine6.Controls.Add(this.cbkIsOnlineQuery);
            this.panelLine6.Controls.Add(this.btnkeybroadQuery);
            this.panelLine6.Controls.Add(this.bntex3);
            this.panelLine6.Controls.Add(this.dtEndTime);
            this.panelLine6.Controls.Add(this.dtStartTime);
            this.panelLine6.Controls.Add(this.btnPrint);
            this.panelLine6.Controls.Add(this.btnQuery);
            this.panelLine6.CornerRadius = 8;
            this.panelLine6.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine6.GotColor = System.Drawing.Color.Transparent;
            this.panelLine6.Grp = 1;
            this.panelLine6.Location = new System.Drawing.Point(2, 52);
            this.panelLine6.LostColor = System.Drawing.Color.Transparent;
            this.panelLine6.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.panelLine6.Name = "panelLine6";
            this.panelLine6.Size = new System.Drawing.Size(1020, 76);
            this.panelLine6.TabIndex = 40;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.Firebrick;
            this.label3.Location = new System.Drawing.Point(236, 7);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(167, 17);
            this.label3.TabIndex = 40;
            this.label3.Text = "谨慎:跨机退货不要重复退其单";
            // 
            // btnCopy
            // 
            this.btnCopy.BorderColor = System.Drawing.Color.Transparent;
            this.btnCopy.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnCopy.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.ImageBlue;
            this.btnCopy.ButtonGotColor = System.Drawing.Color.LimeGreen;
            this.btnCopy.ButtonLostColor = System.Drawing.Color.DarkGreen;
            this.btnCopy.ButtonText = "复制这单(F3)";
            this.btnCopy.CardNo = null;
            this.btnCopy.CornerRadius = 8;
            this.btnCopy.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCopy.EnterColor = System.Drawing.Color.Green;
            this.btnCopy.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCopy.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnCopy.ForeFont = new System.Drawing.Font("微软雅黑", 9F);
            this.btnCopy.Grp = 2;
            this.btnCopy.HotKey = "";
            this.btnCopy.IsPay = "0";
            this.btnCopy.Location = new System.Drawing.Point(902, 19);
            this.btnCopy.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.Size = new System.Drawing.Size(104, 50);
            this.btnCopy.TabIndex = 39;
            this.btnCopy.TabStop = false;
            this.btnCopy.Text = "查询(F5)";
            this.btnCopy.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCopy.Click += new System.EventHandler(this.btnCopy_Click);
            // 
            // btnRetGoods
            // 
            this.btnRetGoods.BorderColor = System.Drawing.Color.Transparent;
            this.btnRetGoods.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnRetGoods.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.ImageBlue;
            this.btnRetGoods.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(202)))), ((int)(((byte)(220)))));
            this.btnRetGoods.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(184)))), ((int)(((byte)(199)))));
            this.btnRetGoods.ButtonText = "按单退货(F4)";
            this.btnRetGoods.CardNo = null;
            this.btnRetGoods.CornerRadius = 8;
            this.btnRetGoods.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRetGoods.EnterColor = System.Drawing.Color.Green;
            this.btnRetGoods.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnRetGoods.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnRetGoods.ForeFont = new System.Drawing.Font("微软雅黑", 9F);
            this.btnRetGoods.Grp = 2;
            this.btnRetGoods.HotKey = "";
            this.btnRetGoods.IsPay = "0";
            this.btnRetGoods.Location = new System.Drawing.Point(774, 20);
            this.btnRetGoods.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnRetGoods.Name = "btnRetGoods";
            this.btnRetGoods.Size = new System.Drawing.Size(104, 50);
            this.btnRetGoods.TabIndex = 38;
            this.btnRetGoods.TabStop = false;
            this.btnRetGoods.Text = "查询(F5)";
            this.btnRetGoods.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnRetGoods.Click += new System.EventHandler(this.btnRetGoods_Click);
            // 
            // txtQuery
            // 
            this.txtQuery.EnterToTab = false;
            this.txtQuery.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtQuery.HintText = "请输入单号";
            this.txtQuery.Location = new System.Drawing.Point(3, 36);
            this.txtQuery.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtQuery.Name = "txtQuery";
            this.txtQuery.Size = new System.Drawing.Size(191, 29);
            this.txtQuery.TabIndex = 36;
            this.txtQuery.TextHeight = 0;
            this.txtQuery.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtQuery_KeyDown);
            // 
            // cbkIsOnlineQuery
            // 
            this.cbkIsOnlineQuery.AutoSize = true;
            this.cbkIsOnlineQuery.BackColor = System.Drawing.Color.Transparent;
            this.cbkIsOnlineQuery.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cbkIsOnlineQuery.ForeColor = System.Drawing.Color.Black;
            this.cbkIsOnlineQuery.Location = new System.Drawing.Point(8, 6);
            this.cbkIsOnlineQuery.Name = "cbkIsOnlineQuery";
            this.cbkIsOnlineQuery.Size = new System.Drawing.Size(157, 25);
            this.cbkIsOnlineQuery.TabIndex = 29;
            this.cbkIsOnlineQuery.Text = "在线获取商品信息";
            this.cbkIsOnlineQuery.UseVisualStyleBackColor = false;
            this.cbkIsOnlineQuery.CheckedChanged += new System.EventHandler(this.cbkIsOnlineQuery_CheckedChanged);
            // 
            // btnkeybroadQuery
            // 
            this.btnkeybroadQuery.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnkeybroadQuery.BorderColor = System.Drawing.Color.Transparent;
            this.btnkeybroadQuery.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnkeybroadQuery.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.ImageBlue;
            this.btnkeybroadQuery.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(147)))), ((int)(((byte)(145)))));
            this.btnkeybroadQuery.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.btnkeybroadQuery.ButtonText = null;
            this.btnkeybroadQuery.CardNo = null;
            this.btnkeybroadQuery.CornerRadius = 8;
            this.btnkeybroadQuery.EnterColor = System.Drawing.Color.Green;
            this.btnkeybroadQuery.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnkeybroadQuery.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnkeybroadQuery.ForeFont = new System.Drawing.Font("微软雅黑", 9F);
            this.btnkeybroadQuery.Grp = 2;
            this.btnkeybroadQuery.HotKey = "";
            this.btnkeybroadQuery.IsPay = "0";
            this.btnkeybroadQuery.Location = new System.Drawing.Point(198, 36);
            this.btnkeybroadQuery.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnkeybroadQuery.Name = "btnkeybroadQuery";
            this.btnkeybroadQuery.Size = new System.Drawing.Size(41, 29);
            this.btnkeybroadQuery.TabIndex = 37;
            this.btnkeybroadQuery.TabStop = false;
            this.btnkeybroadQuery.Text = "键盘";
            this.btnkeybroadQuery.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnkeybroadQuery.Click += new System.EventHandler(this.btnkeybroadQuery_Click);
            // 
            // bntex3
            // 
            this.bntex3.BorderColor = System.Drawing.Color.Transparent;
            this.bntex3.BorderType = System.Windows.Forms.DockStyle.None;
            this.bntex3.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Label;
            this.bntex3.ButtonGotColor = System.Drawing.Color.Empty;
            this.bntex3.ButtonLostColor = System.Drawing.Color.Empty;
            this.bntex3.ButtonText = "——";
            this.bntex3.CardNo = null;
            this.bntex3.CornerRadius = 8;
            this.bntex3.EnterColor = System.Drawing.Color.Green;
            this.bntex3.ForeColor = System.Drawing.Color.Black;
            this.bntex3.ForeFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntex3.Grp = 2;
            this.bntex3.HotKey = "";
            this.bntex3.IsPay = "0";
            this.bntex3.Location = new System.Drawing.Point(361, 38);
            this.bntex3.Name = "bntex3";
            this.bntex3.Size = new System.Drawing.Size(28, 23);
            this.bntex3.TabIndex = 35;
            this.bntex3.TabStop = false;
            this.bntex3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // dtEndTime
            // 
            this.dtEndTime.CustomFormat = "yyyy-MM-dd";
            this.dtEndTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtEndTime.Location = new System.Drawing.Point(395, 38);
            this.dtEndTime.Name = "dtEndTime";
            this.dtEndTime.Size = new System.Drawing.Size(101, 23);
            this.dtEndTime.TabIndex = 34;
            this.dtEndTime.Value = new System.DateTime(2018, 9, 10, 0, 0, 0, 0);
            // 
            // dtStartTime
            // 
            this.dtStartTime.CustomFormat = "yyyy-MM-dd";
            this.dtStartTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtStartTime.Location = new System.Drawing.Point(254, 38);
            this.dtStartTime.Name = "dtStartTime";
            this.dtStartTime.Size = new System.Drawing.Size(101, 23);
            this.dtStartTime.TabIndex = 33;
            this.dtStartTime.Value = new System.DateTime(2018, 9, 10, 0, 0, 0, 0);
            // 
            // btnPrint
            // 
            this.btnPrint.BorderColor = System.Drawing.Color.Transparent;
            this.btnPrint.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnPrint.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.ImageBlue;
            this.btnPrint.ButtonGotColor = System.Drawing.Color.FromArgb(250, 93, 62);
            this.btnPrint.ButtonLostColor = System.Drawing.Color.FromArgb(250, 93, 62);
            this.btnPrint.ButtonText = "补打小票(F2)";
            this.btnPrint.CardNo = null;
            this.btnPrint.CornerRadius = 8;
            this.btnPrint.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnPrint.EnterColor = System.Drawing.Color.Green;
            this.btnPrint.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPrint.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnPrint.ForeFont = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPrint.Grp = 2;
            this.btnPrint.HotKey = "";
            this.btnPrint.IsPay = "0";
            this.btnPrint.Location = new System.Drawing.Point(640, 20);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(110, 50);
            this.btnPrint.TabIndex = 28;
            this.btnPrint.TabStop = false;
            this.btnPrint.Text = "保存(F10)";
            this.btnPrint.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // btnQuery
            // 
            this.btnQuery.BorderColor = System.Drawing.Color.Transparent;
            this.btnQuery.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnQuery.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.ImageBlue;
            this.btnQuery.ButtonGotColor = System.Drawing.Color.FromArgb(10, 148, 254);
            this.btnQuery.ButtonLostColor = System.Drawing.Color.FromArgb(10, 148, 254);
            this.btnQuery.ButtonText = "查询(F5)";
            this.btnQuery.CardNo = null;
            this.btnQuery.CornerRadius = 8;
            this.btnQuery.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnQuery.EnterColor = System.Drawing.Color.Green;
            this.btnQuery.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnQuery.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnQuery.ForeFont = new System.Drawing.Font("微软雅黑", 9F);
            this.btnQuery.Grp = 2;
            this.btnQuery.HotKey = "";
            this.btnQuery.IsPay = "0";
            this.btnQuery.Location = new System.Drawing.Point(512, 20);
            this.btnQuery.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new System.Drawing.Size(104, 50);
            this.btnQuery.TabIndex = 16;
            this.btnQuery.TabStop = false;
            this.btnQuery.Text = "查询(F5)";
            this.btnQuery.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnQuery.Click += new System.EventHandler(this.btnQuery_Click);
            // 
            // btnClose
            // 
            this.btnClose.BorderColor = System.Drawing.Color.Transparent;
            this.btnClose.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnClose.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Label;
            this.btnClose.ButtonGotColor = System.Drawing.Color.Empty;
            this.btnClose.ButtonLostColor = System.Drawing.Color.Empty;
            this.btnClose.ButtonText = "关闭(Esc)";
            this.btnClose.CardNo = null;
            this.btnClose.CornerRadius = 8;
            this.btnClose.EnterColor = System.Drawing.Color.Green;
            this.btnClose.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnClose.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnClose.ForeFont = new System.Drawing.Font("微软雅黑", 9F);
            this.btnClose.Grp = 2;
            this.btnClose.HotKey = "";
            this.btnClose.IsPay = "0";
            this.btnClose.Location = new System.Drawing.Point(690, 32);
            this.btnClose.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(78, 35);
            this.btnClose.TabIndex = 23;
            this.btnClose.TabStop = false;
            this.btnClose.Text = "新增(F4)";
            this.btnClose.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // rowNo
            // 
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.rowNo.DefaultCellStyle = dataGridViewCellStyle13;
            this.rowNo.Frozen = true;
            this.rowNo.HeaderText = "行号";
            this.rowNo.Name = "rowNo";
            this.rowNo.ReadOnly = true;
            this.rowNo.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.rowNo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.rowNo.Width = 50;
            // 
            // chk
            // 
            this.chk.Frozen = true;
            this.chk.HeaderText = "";
            this.chk.Name = "chk";
            this.chk.ReadOnly = true;
            this.chk.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.chk.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.chk.Width = 50;
            // 
            // sheet_type
            // 
            dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.sheet_type.DefaultCellStyle = dataGridViewCellStyle14;
            this.sheet_type.HeaderText = "类型";
            this.sheet_type.Name = "sheet_type";
            this.sheet_type.ReadOnly = true;
            this.sheet_type.Width = 50;
            // 
            // input_bar
            // 
            dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.input_bar.DefaultCellStyle = dataGridViewCellStyle15;
            this.input_bar.HeaderText = "条码";
            this.input_bar.Name = "input_bar";
            this.input_bar.ReadOnly = true;
            this.input_bar.Width = 110;
            // 
            // item_SubNo
            // 
            dataGridViewCellStyle16.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.item_SubNo.DefaultCellStyle = dataGridViewCellStyle16;
            this.item_SubNo.HeaderText = "货号";
            this.item_SubNo.Name = "item_SubNo";
            this.item_SubNo.ReadOnly = true;
            // 
            // item_name
            // 
            dataGridViewCellStyle17.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.item_name.DefaultCellStyle = dataGridViewCellStyle17;
            this.item_name.HeaderText = "品名";
            this.item_name.Name = "item_name";
            this.item_name.ReadOnly = true;
            this.item_name.Width = 120;
            // 
            // saleman
            // 
            this.saleman.HeaderText = "营业员";
            this.saleman.Name = "saleman";
            this.saleman.ReadOnly = true;
            this.saleman.Width = 50;
            // 
            // color_name
            // 
            this.color_name.HeaderText = "颜色";
            this.color_name.Name = "color_name";
            this.color_name.ReadOnly = true;
            this.color_name.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.color_name.Visible = false;
            this.color_name.Width = 60;
            // 
            // cm_name
            // 
            this.cm_name.HeaderText = "尺码";
            this.cm_name.Name = "cm_name";
            this.cm_name.ReadOnly = true;
            this.cm_name.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.cm_name.Visible = false;
            this.cm_name.Width = 60;
            // 
            // org_prc
            // 
            this.org_prc.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle18.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.org_prc.DefaultCellStyle = dataGridViewCellStyle18;
            this.org_prc.HeaderText = "原价";
            this.org_prc.MinimumWidth = 60;
            this.org_prc.Name = "org_prc";
            this.org_prc.ReadOnly = true;
            this.org_prc.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.org_prc.Width = 60;
            // 
            // item_price
            // 
            this.item_price.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle19.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.item_price.DefaultCellStyle = dataGridViewCellStyle19;
            this.item_price.HeaderText = "售价";
            this.item_price.MinimumWidth = 60;
            this.item_price.Name = "item_price";
            this.item_price.ReadOnly = true;
            this.item_price.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.item_price.Width = 60;
            // 
            // item_qty
            // 
            this.item_qty.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle20.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.item_qty.DefaultCellStyle = dataGridViewCellStyle20;
            this.item_qty.HeaderText = "数量";
            this.item_qty.MinimumWidth = 60;
            this.item_qty.Name = "item_qty";
            this.item_qty.ReadOnly = true;
            this.item_qty.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.item_qty.Width = 60;
            // 
            // sale_Amt
            // 
            this.sale_Amt.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle21.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.sale_Amt.DefaultCellStyle = dataGridViewCellStyle21;
            this.sale_Amt.HeaderText = "金额";
            this.sale_Amt.MinimumWidth = 70;
            this.sale_Amt.Name = "sale_Amt";
            this.sale_Amt.ReadOnly = true;
            this.sale_Amt.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.sale_Amt.Width = 70;
            // 
            // color_id
            // 
            this.color_id.HeaderText = "color_id";
            this.color_id.Name = "color_id";
            this.color_id.ReadOnly = true;
            this.color_id.Visible = false;
            // 
            // cm_id
            // 
            this.cm_id.HeaderText = "cm_id";
            this.cm_id.Name = "cm_id";
            this.cm_id.ReadOnly = true;
            this.cm_id.Visible = false;
            // 
            // pos_detail
            // 
            this.pos_detail.HeaderText = "";
            this.pos_detail.Name = "pos_detail";
            this.pos_detail.ReadOnly = true;
            this.pos_detail.Visible = false;
            // 
            // FrmNewSaleQuery
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1024, 750);
            this.Controls.Add(this.panelLine2);
            this.Controls.Add(this.panelLine6);
            this.Name = "FrmNewSaleQuery";
            this.Tag = "A5";
            this.Text = "销售查询";
            this.Load += new System.EventHandler(this.FrmSaleQuery_Load);
            this.Shown += new System.EventHandler(this.FrmNewSaleQuery_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmSaleQuery_KeyDown);
            this.Controls.SetChildIndex(this.panelLine6, 0);
            this.Controls.SetChildIndex(this.panelLine2, 0);
            this.panelLine2.ResumeLayout(false);
            this.panelLine3.ResumeLayout(false);
            this.panelLine4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvGoodsList)).EndInit();
            this.panelLine5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvPaylist)).EndInit();
            this.panelLine1.ResumeLayout(false);
            this.panelLine1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSaleMaster)).EndInit();
            this.pnlSheetSum.ResumeLayout(false);
            this.pnlSheetSum.PerformLayout();
            this.panelLine8.ResumeLayout(false);
            this.panelLine6.ResumeLayout(false);
            this.panelLine6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnCopy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRetGoods)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnkeybroadQuery)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntex3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPrint)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnQuery)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
