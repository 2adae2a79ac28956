using MILELOR.Food.ControlEx;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MILELOR.Food.POS
{
    partial class FrmDeskQuery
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

        #region Windows 窗体设计器生成的代码


        /// <summary>
        /// 设计器支持所需的 - 初始化窗体设置
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnSaleArea = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnEmptyDesk = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnDeskType = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.groupBoxEx1 = new MILELOR.Food.ControlEx.GroupBoxEx(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.btnSaleArea)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEmptyDesk)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDeskType)).BeginInit();
            this.groupBoxEx1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnSaleArea
            // 
            this.btnSaleArea.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.btnSaleArea.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btnSaleArea.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.BTN_N3;
            this.btnSaleArea.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(187)))), ((int)(((byte)(146)))));
            this.btnSaleArea.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnSaleArea.ButtonText = "营业分区";
            this.btnSaleArea.CornerRadius = 8;
            this.btnSaleArea.ForeColor = System.Drawing.Color.Black;
            this.btnSaleArea.ForeFont = new System.Drawing.Font("宋体", 12F);
            this.btnSaleArea.Grp = 2;
            this.btnSaleArea.Location = new System.Drawing.Point(9, 12);
            this.btnSaleArea.Name = "btnSaleArea";
            this.btnSaleArea.Size = new System.Drawing.Size(92, 84);
            this.btnSaleArea.TabIndex = 3;
            this.btnSaleArea.TabStop = false;
            this.btnSaleArea.Text = "营业分区";
            this.btnSaleArea.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSaleArea.UseVisualStyleBackColor = true;
            this.btnSaleArea.Click += new System.EventHandler(this.btnSaleArea_Click);
            // 
            // btnEmptyDesk
            // 
            this.btnEmptyDesk.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.btnEmptyDesk.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btnEmptyDesk.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.BTN_N3;
            this.btnEmptyDesk.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(187)))), ((int)(((byte)(146)))));
            this.btnEmptyDesk.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnEmptyDesk.ButtonText = "空桌";
            this.btnEmptyDesk.CornerRadius = 8;
            this.btnEmptyDesk.ForeColor = System.Drawing.Color.Black;
            this.btnEmptyDesk.ForeFont = new System.Drawing.Font("宋体", 12F);
            this.btnEmptyDesk.Grp = 2;
            this.btnEmptyDesk.Location = new System.Drawing.Point(119, 12);
            this.btnEmptyDesk.Name = "btnEmptyDesk";
            this.btnEmptyDesk.Size = new System.Drawing.Size(92, 84);
            this.btnEmptyDesk.TabIndex = 1;
            this.btnEmptyDesk.TabStop = false;
            this.btnEmptyDesk.Text = "空闲桌次";
            this.btnEmptyDesk.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnEmptyDesk.UseVisualStyleBackColor = true;
            this.btnEmptyDesk.Click += new System.EventHandler(this.btnEmptyDesk_Click);
            // 
            // btnDeskType
            // 
            this.btnDeskType.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.btnDeskType.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btnDeskType.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.BTN_N3;
            this.btnDeskType.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(187)))), ((int)(((byte)(146)))));
            this.btnDeskType.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnDeskType.ButtonText = "桌台类型";
            this.btnDeskType.CornerRadius = 8;
            this.btnDeskType.ForeColor = System.Drawing.Color.Black;
            this.btnDeskType.ForeFont = new System.Drawing.Font("宋体", 12F);
            this.btnDeskType.Grp = 2;
            this.btnDeskType.Location = new System.Drawing.Point(229, 12);
            this.btnDeskType.Name = "btnDeskType";
            this.btnDeskType.Size = new System.Drawing.Size(92, 84);
            this.btnDeskType.TabIndex = 2;
            this.btnDeskType.TabStop = false;
            this.btnDeskType.Text = "桌台查询";
            this.btnDeskType.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDeskType.UseVisualStyleBackColor = true;
            this.btnDeskType.Click += new System.EventHandler(this.btnDeskType_Click);
            // 
            // groupBoxEx1
            // 
            this.groupBoxEx1.Controls.Add(this.btnDeskType);
            this.groupBoxEx1.Controls.Add(this.btnSaleArea);
            this.groupBoxEx1.Controls.Add(this.btnEmptyDesk);
            this.groupBoxEx1.Location = new System.Drawing.Point(9, 24);
            this.groupBoxEx1.Name = "groupBoxEx1";
            this.groupBoxEx1.Size = new System.Drawing.Size(330, 108);
            this.groupBoxEx1.TabIndex = 4;
            this.groupBoxEx1.TabStop = false;
            // 
            // FrmDeskQuery
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(351, 164);
            this.Controls.Add(this.groupBoxEx1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmDeskQuery";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "桌台类型";
            this.Load += new System.EventHandler(this.FrmDeskQuery_Load);
            ((System.ComponentModel.ISupportInitialize)(this.btnSaleArea)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEmptyDesk)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDeskType)).EndInit();
            this.groupBoxEx1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private ButtonEx btnSaleArea;
        private ButtonEx btnEmptyDesk;
        private ButtonEx btnDeskType;
        private GroupBoxEx groupBoxEx1;



    }
}
