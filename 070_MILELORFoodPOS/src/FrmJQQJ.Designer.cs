using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MILELOR.Food.ControlEx;
using MILELOR.Food.POS.Base;
using MILELOR.Food.POS.ResourcesEx.Properties;

namespace MILELOR.Food.POS
{
    partial class FrmJQQJ
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmJQQJ));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dgvSaleDetail = new MILELOR.Food.ControlEx.DataGridViewEx();
            this.check = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.sheet_sort = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.status = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.item_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.kwzf = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.num = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.price = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.item_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnQD = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.radioButtonEx1 = new MILELOR.Food.ControlEx.RadioButtonEx(this.components);
            this.radioButtonEx2 = new MILELOR.Food.ControlEx.RadioButtonEx(this.components);
            this.labelEx1 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.textBoxEx1 = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.panelEx1 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.panelEx2 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.buttonForImage2 = new MILELOR.Food.ControlEx.ButtonForImage();
            this.panelEx3 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.buttonEx2 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.buttonEx1 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnClose2 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.pnlTitle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSaleDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnQD)).BeginInit();
            this.panelEx1.SuspendLayout();
            this.panelEx2.SuspendLayout();
            this.panelEx3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose2)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlTitle
            // 
            this.pnlTitle.Size = new System.Drawing.Size(756, 47);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(720, 0);
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(96, 25);
            this.lblTitle.Text = "叫起/起叫";
            // 
            // dgvSaleDetail
            // 
            this.dgvSaleDetail.AddToolMenuStript = false;
            this.dgvSaleDetail.AllowUserToAddRows = false;
            this.dgvSaleDetail.AllowUserToDeleteRows = false;
            this.dgvSaleDetail.AllowUserToResizeColumns = false;
            this.dgvSaleDetail.AllowUserToResizeRows = false;
            this.dgvSaleDetail.BackgroundColor = System.Drawing.Color.White;
            this.dgvSaleDetail.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvSaleDetail.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgvSaleDetail.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(65, 73, 86);
            dataGridViewCellStyle1.Font = new System.Drawing.Font("微软雅黑", 12F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvSaleDetail.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvSaleDetail.ColumnHeadersHeight = 40;
            this.dgvSaleDetail.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.check,
            this.sheet_sort,
            this.status,
            this.item_name,
            this.kwzf,
            this.num,
            this.price,
            this.item_id});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("微软雅黑", 12F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(252, 225, 210);
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvSaleDetail.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvSaleDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvSaleDetail.DoubleRowBackColor = System.Drawing.Color.White;
            this.dgvSaleDetail.EnableHeadersVisualStyles = false;
            this.dgvSaleDetail.EnterNextRowColumn = null;
            this.dgvSaleDetail.JumpColumns = null;
            this.dgvSaleDetail.Location = new System.Drawing.Point(0, 0);
            this.dgvSaleDetail.MergeRowNames = ((System.Collections.Generic.List<string>)(resources.GetObject("dgvSaleDetail.MergeRowNames")));
            this.dgvSaleDetail.MultiSelect = false;
            this.dgvSaleDetail.Name = "dgvSaleDetail";
            this.dgvSaleDetail.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("微软雅黑", 12F);
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvSaleDetail.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvSaleDetail.RowHeadersVisible = false;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.White;
            this.dgvSaleDetail.RowsDefaultCellStyle = dataGridViewCellStyle4;
            this.dgvSaleDetail.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dgvSaleDetail.RowTemplate.Height = 50;
            this.dgvSaleDetail.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvSaleDetail.ShowButtonColumns = null;
            this.dgvSaleDetail.SingleRowBackColor = System.Drawing.Color.White;
            this.dgvSaleDetail.Size = new System.Drawing.Size(756, 435);
            this.dgvSaleDetail.SummaryColumns = null;
            this.dgvSaleDetail.SummaryHeaderBackColor = System.Drawing.SystemColors.Control;
            this.dgvSaleDetail.SummaryHeaderBold = false;
            this.dgvSaleDetail.SummaryHeaderForeColor = System.Drawing.SystemColors.WindowText;
            this.dgvSaleDetail.SummaryHeaderText = null;
            this.dgvSaleDetail.SummaryRowBackColor = System.Drawing.SystemColors.Control;
            this.dgvSaleDetail.SummaryRowForeColor = System.Drawing.SystemColors.WindowText;
            this.dgvSaleDetail.SummaryRowVisible = true;
            this.dgvSaleDetail.TabIndex = 5;
            this.dgvSaleDetail.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvSaleDetail_CellClick);
            // 
            // check
            // 
            this.check.HeaderText = "";
            this.check.Name = "check";
            this.check.Width = 30;
            // 
            // sheet_sort
            // 
            this.sheet_sort.HeaderText = "序号";
            this.sheet_sort.Name = "sheet_sort";
            this.sheet_sort.ReadOnly = true;
            this.sheet_sort.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.sheet_sort.Width = 60;
            // 
            // status
            // 
            this.status.HeaderText = "状态";
            this.status.Name = "status";
            this.status.ReadOnly = true;
            this.status.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.status.Width = 156;
            // 
            // item_name
            // 
            this.item_name.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.item_name.HeaderText = "菜品";
            this.item_name.Name = "item_name";
            this.item_name.ReadOnly = true;
            this.item_name.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // kwzf
            // 
            this.kwzf.HeaderText = "口味做法";
            this.kwzf.Name = "kwzf";
            this.kwzf.ReadOnly = true;
            this.kwzf.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.kwzf.Width = 150;
            // 
            // num
            // 
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.num.DefaultCellStyle = dataGridViewCellStyle5;
            this.num.HeaderText = "数量";
            this.num.Name = "num";
            this.num.ReadOnly = true;
            this.num.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.num.Width = 80;
            // 
            // price
            // 
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.price.DefaultCellStyle = dataGridViewCellStyle6;
            this.price.HeaderText = "价格";
            this.price.Name = "price";
            this.price.ReadOnly = true;
            this.price.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.price.Width = 80;
            // 
            // item_id
            // 
            this.item_id.HeaderText = "item_id";
            this.item_id.Name = "item_id";
            this.item_id.Visible = false;
            // 
            // btnQD
            // 
            this.btnQD.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.btnQD.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnQD.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.extOpacity;
            this.btnQD.ButtonGotColor = System.Drawing.Color.FromArgb(104, 164, 245);
            this.btnQD.ButtonLostColor = System.Drawing.Color.FromArgb(60, 125, 214);
            this.btnQD.ButtonText = "确  定";
            this.btnQD.buttonValue = null;
            this.btnQD.CornerRadius = 8;
            this.btnQD.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnQD.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnQD.Grp = 2;
            this.btnQD.Location = new System.Drawing.Point(521, 5);
            this.btnQD.Name = "btnQD";
            this.btnQD.Size = new System.Drawing.Size(94, 50);
            this.btnQD.TabIndex = 6;
            this.btnQD.TabStop = false;
            this.btnQD.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnQD.UseVisualStyleBackColor = false;
            this.btnQD.Click += new System.EventHandler(this.btnQD_Click);
            // 
            // radioButtonEx1
            // 
            this.radioButtonEx1.AutoSize = true;
            this.radioButtonEx1.Checked = true;
            this.radioButtonEx1.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.radioButtonEx1.Location = new System.Drawing.Point(27, 13);
            this.radioButtonEx1.Name = "radioButtonEx1";
            this.radioButtonEx1.Size = new System.Drawing.Size(68, 29);
            this.radioButtonEx1.TabIndex = 9;
            this.radioButtonEx1.TabStop = true;
            this.radioButtonEx1.Text = "叫起";
            this.radioButtonEx1.UseVisualStyleBackColor = true;
            this.radioButtonEx1.Click += new System.EventHandler(this.radioButtonEx1_Click);
            // 
            // radioButtonEx2
            // 
            this.radioButtonEx2.AutoSize = true;
            this.radioButtonEx2.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.radioButtonEx2.Location = new System.Drawing.Point(112, 13);
            this.radioButtonEx2.Name = "radioButtonEx2";
            this.radioButtonEx2.Size = new System.Drawing.Size(68, 29);
            this.radioButtonEx2.TabIndex = 10;
            this.radioButtonEx2.TabStop = true;
            this.radioButtonEx2.Text = "起叫";
            this.radioButtonEx2.UseVisualStyleBackColor = true;
            this.radioButtonEx2.CheckedChanged += new System.EventHandler(this.radioButtonEx2_CheckedChanged);
            this.radioButtonEx2.Click += new System.EventHandler(this.radioButtonEx1_Click);
            // 
            // labelEx1
            // 
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.labelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx1.Location = new System.Drawing.Point(383, 18);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(74, 21);
            this.labelEx1.TabIndex = 11;
            this.labelEx1.Text = "预计分钟";
            // 
            // textBoxEx1
            // 
            this.textBoxEx1.EnterToTab = false;
            this.textBoxEx1.Location = new System.Drawing.Point(464, 14);
            this.textBoxEx1.Name = "textBoxEx1";
            this.textBoxEx1.Size = new System.Drawing.Size(151, 29);
            this.textBoxEx1.TabIndex = 12;
            this.textBoxEx1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxEx1_KeyPress);
            // 
            // panelEx1
            // 
            this.panelEx1.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx1.Controls.Add(this.dgvSaleDetail);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx1.Location = new System.Drawing.Point(2, 102);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(756, 435);
            this.panelEx1.TabIndex = 13;
            // 
            // panelEx2
            // 
            this.panelEx2.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelEx2.BorderType = System.Windows.Forms.DockStyle.Bottom;
            this.panelEx2.Controls.Add(this.buttonForImage2);
            this.panelEx2.Controls.Add(this.radioButtonEx1);
            this.panelEx2.Controls.Add(this.radioButtonEx2);
            this.panelEx2.Controls.Add(this.textBoxEx1);
            this.panelEx2.Controls.Add(this.labelEx1);
            this.panelEx2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEx2.Location = new System.Drawing.Point(2, 49);
            this.panelEx2.Name = "panelEx2";
            this.panelEx2.Size = new System.Drawing.Size(756, 53);
            this.panelEx2.TabIndex = 13;
            // 
            // buttonForImage2
            // 
            this.buttonForImage2.BackImage = global::MILELOR.Food.POS.ResourcesEx.Properties.Resources.keyword;
            this.buttonForImage2.BorderColor = System.Drawing.Color.Transparent;
            this.buttonForImage2.BorderType = System.Windows.Forms.DockStyle.None;
            this.buttonForImage2.ButtonText = "";
            this.buttonForImage2.CornerRadius = 8;
            this.buttonForImage2.FontColor = System.Drawing.Color.Transparent;
            this.buttonForImage2.ForeColor = System.Drawing.Color.Transparent;
            this.buttonForImage2.GotColor = System.Drawing.Color.Transparent;
            this.buttonForImage2.Grp = 1;
            this.buttonForImage2.ImageDock = System.Windows.Forms.DockStyle.None;
            this.buttonForImage2.Location = new System.Drawing.Point(624, 7);
            this.buttonForImage2.LostColor = System.Drawing.Color.Transparent;
            this.buttonForImage2.Name = "buttonForImage2";
            this.buttonForImage2.Size = new System.Drawing.Size(48, 38);
            this.buttonForImage2.TabIndex = 180;
            this.buttonForImage2.TextFont = new System.Drawing.Font("黑体", 11F);
            this.buttonForImage2.Click += new System.EventHandler(this.buttonForImage2_Click);
            // 
            // panelEx3
            // 
            this.panelEx3.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelEx3.BorderType = System.Windows.Forms.DockStyle.Top;
            this.panelEx3.Controls.Add(this.buttonEx2);
            this.panelEx3.Controls.Add(this.buttonEx1);
            this.panelEx3.Controls.Add(this.btnQD);
            this.panelEx3.Controls.Add(this.btnClose2);
            this.panelEx3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelEx3.Location = new System.Drawing.Point(2, 537);
            this.panelEx3.Name = "panelEx3";
            this.panelEx3.Size = new System.Drawing.Size(756, 61);
            this.panelEx3.TabIndex = 14;
            // 
            // buttonEx2
            // 
            this.buttonEx2.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.buttonEx2.BorderType = System.Windows.Forms.DockStyle.None;
            this.buttonEx2.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.extOpacity;
            this.buttonEx2.ButtonGotColor = System.Drawing.Color.FromArgb(246, 188, 121);
            this.buttonEx2.ButtonLostColor = System.Drawing.Color.FromArgb(236, 162, 81);
            this.buttonEx2.ButtonText = "反  选";
            this.buttonEx2.buttonValue = null;
            this.buttonEx2.CornerRadius = 8;
            this.buttonEx2.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.buttonEx2.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonEx2.Grp = 2;
            this.buttonEx2.Location = new System.Drawing.Point(146, 6);
            this.buttonEx2.Name = "buttonEx2";
            this.buttonEx2.Size = new System.Drawing.Size(94, 50);
            this.buttonEx2.TabIndex = 9;
            this.buttonEx2.TabStop = false;
            this.buttonEx2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonEx2.UseVisualStyleBackColor = false;
            this.buttonEx2.Click += new System.EventHandler(this.buttonEx2_Click);
            // 
            // buttonEx1
            // 
            this.buttonEx1.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.buttonEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.buttonEx1.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.extOpacity;
            this.buttonEx1.ButtonGotColor = System.Drawing.Color.FromArgb(246, 188, 121);
            this.buttonEx1.ButtonLostColor = System.Drawing.Color.FromArgb(236, 162, 81);
            this.buttonEx1.ButtonText = "全  选";
            this.buttonEx1.buttonValue = null;
            this.buttonEx1.CornerRadius = 8;
            this.buttonEx1.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.buttonEx1.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonEx1.Grp = 2;
            this.buttonEx1.Location = new System.Drawing.Point(8, 6);
            this.buttonEx1.Name = "buttonEx1";
            this.buttonEx1.Size = new System.Drawing.Size(94, 50);
            this.buttonEx1.TabIndex = 8;
            this.buttonEx1.TabStop = false;
            this.buttonEx1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonEx1.UseVisualStyleBackColor = false;
            this.buttonEx1.Click += new System.EventHandler(this.buttonEx1_Click);
            // 
            // btnClose2
            // 
            this.btnClose2.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btnClose2.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnClose2.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.extOpacity;
            this.btnClose2.ButtonGotColor = System.Drawing.Color.FromArgb(246, 188, 121);
            this.btnClose2.ButtonLostColor = System.Drawing.Color.FromArgb(236, 162, 81);
            this.btnClose2.ButtonText = "取  消";
            this.btnClose2.buttonValue = null;
            this.btnClose2.CornerRadius = 8;
            this.btnClose2.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnClose2.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnClose2.Grp = 2;
            this.btnClose2.Location = new System.Drawing.Point(635, 5);
            this.btnClose2.Name = "btnClose2";
            this.btnClose2.Size = new System.Drawing.Size(94, 50);
            this.btnClose2.TabIndex = 7;
            this.btnClose2.TabStop = false;
            this.btnClose2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnClose2.UseVisualStyleBackColor = false;
            this.btnClose2.Click += new System.EventHandler(this.btnClose2_Click);
            // 
            // FrmJQQJ
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 21F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(760, 600);
            this.Controls.Add(this.panelEx1);
            this.Controls.Add(this.panelEx3);
            this.Controls.Add(this.panelEx2);
            this.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "FrmJQQJ";
            this.Text = "叫起起叫";
            this.Load += new System.EventHandler(this.FrmJQQJ_Load);
            this.Controls.SetChildIndex(this.pnlTitle, 0);
            this.Controls.SetChildIndex(this.panelEx2, 0);
            this.Controls.SetChildIndex(this.panelEx3, 0);
            this.Controls.SetChildIndex(this.panelEx1, 0);
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSaleDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnQD)).EndInit();
            this.panelEx1.ResumeLayout(false);
            this.panelEx2.ResumeLayout(false);
            this.panelEx2.PerformLayout();
            this.panelEx3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose2)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private MILELOR.Food.ControlEx.DataGridViewEx dgvSaleDetail;
        private MILELOR.Food.ControlEx.ButtonEx btnQD;
        private MILELOR.Food.ControlEx.RadioButtonEx radioButtonEx1;
        private MILELOR.Food.ControlEx.RadioButtonEx radioButtonEx2;
        private MILELOR.Food.ControlEx.LabelEx labelEx1;
        private MILELOR.Food.ControlEx.TextBoxEx textBoxEx1;
        private MILELOR.Food.ControlEx.PanelEx panelEx1;
        private MILELOR.Food.ControlEx.PanelEx panelEx2;
        private MILELOR.Food.ControlEx.PanelEx panelEx3;
        private ButtonForImage buttonForImage2;
        private ButtonEx buttonEx1;
        private ButtonEx btnClose2;
        private ButtonEx buttonEx2;
        private DataGridViewCheckBoxColumn check;
        private DataGridViewTextBoxColumn sheet_sort;
        private DataGridViewTextBoxColumn status;
        private DataGridViewTextBoxColumn item_name;
        private DataGridViewTextBoxColumn kwzf;
        private DataGridViewTextBoxColumn num;
        private DataGridViewTextBoxColumn price;
        private DataGridViewTextBoxColumn item_id;
    }
}
