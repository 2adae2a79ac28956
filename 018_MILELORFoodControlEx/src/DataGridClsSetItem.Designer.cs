using System;
using System.Drawing;
using System.Windows.Forms;
using MILELOR.Utility;

namespace MILELOR.Food.ControlEx
{
    public partial class DataGridClsSetItem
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
            this.btnLast = new ButtonEx(this.components);
            this.btnFirst = new ButtonEx(this.components);
            this.btnBackward = new ButtonEx(this.components);
            this.btnForward = new ButtonEx(this.components);
            this.cmbCurrentPosition = new ComboBoxEx(this.components);
            this.ckEnterFlag = new CheckBoxEx(this.components);
            this.ckEditFlag = new CheckBoxEx(this.components);
            this.ckPrintFlag = new CheckBoxEx(this.components);
            this.ckVisibleFlag = new CheckBoxEx(this.components);
            this.txtColumnHeader = new TextBoxEx(this.components);
            this.lblColumnSort = new LabelEx(this.components);
            this.lblColumnName = new LabelEx(this.components);
            this.lblRowCode = new LabelEx(this.components);
            this.SuspendLayout();
            // 
            // btnLast
            // 
            this.btnLast.ForeColor = Color.Transparent;
            this.btnLast.Location = new System.Drawing.Point(791, 3);
            this.btnLast.Name = "btnLast";
            this.btnLast.Size = new System.Drawing.Size(41, 23);
            this.btnLast.TabIndex = 13;
            this.btnLast.Text = "最后";
            // 
            // btnFirst
            // 
            this.btnFirst.ForeColor = Color.Transparent;
            this.btnFirst.Location = new System.Drawing.Point(743, 3);
            this.btnFirst.Name = "btnFirst";
            this.btnFirst.Size = new System.Drawing.Size(41, 23);
            this.btnFirst.TabIndex = 12;
            this.btnFirst.Text = "最前";
            // 
            // btnBackward
            // 
            this.btnBackward.ForeColor = Color.Transparent;
            this.btnBackward.Location = new System.Drawing.Point(695, 3);
            this.btnBackward.Name = "btnBackward";
            this.btnBackward.Size = new System.Drawing.Size(41, 23);
            this.btnBackward.TabIndex = 15;
            this.btnBackward.Text = "下移";
            // 
            // btnForward
            // 
            this.btnForward.ForeColor = Color.Transparent;
            this.btnForward.Location = new System.Drawing.Point(647, 3);
            this.btnForward.Name = "btnForward";
            this.btnForward.Size = new System.Drawing.Size(41, 23);
            this.btnForward.TabIndex = 14;
            this.btnForward.Text = "上移";
            // 
            // cmbCurrentPosition
            // 
            this.cmbCurrentPosition.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbCurrentPosition.FormattingEnabled = true;
            this.cmbCurrentPosition.Location = new System.Drawing.Point(597, 4);
            this.cmbCurrentPosition.Name = "cmbCurrentPosition";
            this.cmbCurrentPosition.Size = new System.Drawing.Size(43, 20);
            this.cmbCurrentPosition.TabIndex = 11;
            // 
            // ckEnterFlag
            // 
            this.ckEnterFlag.AutoSize = true;
            this.ckEnterFlag.BackColor = Color.Transparent;
            this.ckEnterFlag.Location = new System.Drawing.Point(524, 8);
            this.ckEnterFlag.Name = "ckEnterFlag";
            this.ckEnterFlag.Size = new System.Drawing.Size(60, 16);
            this.ckEnterFlag.TabIndex = 10;
            this.ckEnterFlag.Text = "可换行";
            this.ckEnterFlag.UseVisualStyleBackColor = false;
            // 
            // ckEditFlag
            // 
            this.ckEditFlag.AutoSize = true;
            this.ckEditFlag.BackColor = Color.Transparent;
            this.ckEditFlag.Location = new System.Drawing.Point(458, 8);
            this.ckEditFlag.Name = "ckEditFlag";
            this.ckEditFlag.Size = new System.Drawing.Size(60, 16);
            this.ckEditFlag.TabIndex = 10;
            this.ckEditFlag.Text = "可编辑";
            this.ckEditFlag.UseVisualStyleBackColor = false;
            // 
            // ckPrintFlag
            // 
            this.ckPrintFlag.AutoSize = true;
            this.ckPrintFlag.BackColor = Color.Transparent;
            this.ckPrintFlag.Location = new System.Drawing.Point(392, 8);
            this.ckPrintFlag.Name = "ckPrintFlag";
            this.ckPrintFlag.Size = new System.Drawing.Size(60, 16);
            this.ckPrintFlag.TabIndex = 10;
            this.ckPrintFlag.Text = "可打印";
            this.ckPrintFlag.UseVisualStyleBackColor = false;
            // 
            // ckVisibleFlag
            // 
            this.ckVisibleFlag.AutoSize = true;
            this.ckVisibleFlag.BackColor = Color.Transparent;
            this.ckVisibleFlag.Location = new System.Drawing.Point(326, 8);
            this.ckVisibleFlag.Name = "ckVisibleFlag";
            this.ckVisibleFlag.Size = new System.Drawing.Size(60, 16);
            this.ckVisibleFlag.TabIndex = 9;
            this.ckVisibleFlag.Text = "可显示";
            this.ckVisibleFlag.UseVisualStyleBackColor = false;
            // 
            // txtColumnHeader
            // 
            this.txtColumnHeader.Location = new System.Drawing.Point(162, 8);
            this.txtColumnHeader.Name = "txtColumnHeader";
            this.txtColumnHeader.Size = new System.Drawing.Size(156, 21);
            this.txtColumnHeader.TabIndex = 8;
            this.txtColumnHeader.Text = "列标题(可修改)";
            // 
            // lblColumnSort
            // 
            this.lblColumnSort.AutoSize = true;
            this.lblColumnSort.BackColor = Color.Transparent;
            this.lblColumnSort.BorderColor = Color.FromArgb(165, 172, 181);
            this.lblColumnSort.BorderType = DockStyle.None;
            this.lblColumnSort.Location = new System.Drawing.Point(596, 8);
            this.lblColumnSort.Name = "lblColumnSort";
            this.lblColumnSort.Size = new System.Drawing.Size(29, 12);
            this.lblColumnSort.TabIndex = 5;
            this.lblColumnSort.Text = "位置";
            // 
            // lblColumnName
            // 
            this.lblColumnName.AutoSize = true;
            this.lblColumnName.BackColor = Color.Transparent;
            this.lblColumnName.BorderColor = Color.FromArgb(165, 172, 181);
            this.lblColumnName.BorderType = DockStyle.None;
            this.lblColumnName.Location = new System.Drawing.Point(55, 8);
            this.lblColumnName.Name = "lblColumnName";
            this.lblColumnName.Size = new System.Drawing.Size(41, 12);
            this.lblColumnName.TabIndex = 6;
            this.lblColumnName.Text = "列名称";
            // 
            // lblRowCode
            // 
            this.lblRowCode.AutoSize = true;
            this.lblRowCode.BackColor = Color.Transparent;
            this.lblRowCode.BorderColor = Color.FromArgb(165, 172, 181);
            this.lblRowCode.BorderType = DockStyle.None;
            this.lblRowCode.Location = new System.Drawing.Point(8, 8);
            this.lblRowCode.Name = "lblRowCode";
            this.lblRowCode.Size = new System.Drawing.Size(29, 12);
            this.lblRowCode.TabIndex = 7;
            this.lblRowCode.Text = "行号";
            // 
            // DataGridClsSetItem
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.btnLast);
            this.Controls.Add(this.btnFirst);
            this.Controls.Add(this.btnBackward);
            this.Controls.Add(this.btnForward);
            this.Controls.Add(this.cmbCurrentPosition);
            this.Controls.Add(this.ckEnterFlag);
            this.Controls.Add(this.ckEditFlag);
            this.Controls.Add(this.ckPrintFlag);
            this.Controls.Add(this.ckVisibleFlag);
            this.Controls.Add(this.txtColumnHeader);
            this.Controls.Add(this.lblColumnSort);
            this.Controls.Add(this.lblColumnName);
            this.Controls.Add(this.lblRowCode);
            this.Margin = new System.Windows.Forms.Padding(0, 0, 0, 1);
            this.Name = "DataGridClsSetItem";
            this.Size = new System.Drawing.Size(863, 32);
            this.Load += new System.EventHandler(this.DataGridClsSetItem_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private ButtonEx btnLast;
        private ButtonEx btnFirst;
        private ButtonEx btnBackward;
        private ButtonEx btnForward;
        private ComboBoxEx cmbCurrentPosition;
        private CheckBoxEx ckPrintFlag;
        private CheckBoxEx ckVisibleFlag;
        private TextBoxEx txtColumnHeader;
        private LabelEx lblColumnSort;
        private LabelEx lblColumnName;
        private LabelEx lblRowCode;
        private CheckBoxEx ckEditFlag;
        private CheckBoxEx ckEnterFlag;
    }
}
