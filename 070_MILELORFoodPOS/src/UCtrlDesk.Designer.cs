using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MILELOR.Food.ControlEx;
using MILELOR.Food.Model;

namespace MILELOR.Food.POS
{
    public partial class UCtrlDesk
    {
        #region 变量
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #endregion

        #region 释放资源
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // 轮询开台的线程(StartTask)随控件结束
            isTrue = false;
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region 代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlNavBody = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.pnlNav = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.pnlPageLeft = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.btnDeskTypePre = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.pnlPageRight = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.btnDeskTypeNext = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.pnlAllDesk = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.btnNav = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.panelEx3 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.ctrDeskStatus = new MILELOR.Food.POS.UCtrlDeskStatus();
            this.pnlDesk = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.pnlNavBody.SuspendLayout();
            this.pnlPageLeft.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnDeskTypePre)).BeginInit();
            this.pnlPageRight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnDeskTypeNext)).BeginInit();
            this.pnlAllDesk.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnNav)).BeginInit();
            this.panelEx3.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlNavBody
            // 
            this.pnlNavBody.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pnlNavBody.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(195)))), ((int)(((byte)(195)))));
            this.pnlNavBody.BorderType = System.Windows.Forms.DockStyle.Bottom;
            this.pnlNavBody.Controls.Add(this.pnlNav);
            this.pnlNavBody.Controls.Add(this.pnlPageLeft);
            this.pnlNavBody.Controls.Add(this.pnlPageRight);
            this.pnlNavBody.Controls.Add(this.pnlAllDesk);
            this.pnlNavBody.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlNavBody.Location = new System.Drawing.Point(0, 0);
            this.pnlNavBody.Name = "pnlNavBody";
            this.pnlNavBody.Size = new System.Drawing.Size(800, 70);
            this.pnlNavBody.TabIndex = 1;
            // 
            // pnlNav
            // 
            this.pnlNav.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pnlNav.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(195)))), ((int)(((byte)(195)))));
            this.pnlNav.BorderType = System.Windows.Forms.DockStyle.Bottom;
            this.pnlNav.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlNav.Location = new System.Drawing.Point(85, 0);
            this.pnlNav.Name = "pnlNav";
            this.pnlNav.Size = new System.Drawing.Size(550, 70);
            this.pnlNav.TabIndex = 1;
            // 
            // pnlPageLeft
            // 
            this.pnlPageLeft.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pnlPageLeft.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(195)))), ((int)(((byte)(195)))));
            this.pnlPageLeft.BorderType = System.Windows.Forms.DockStyle.Bottom;
            this.pnlPageLeft.Controls.Add(this.btnDeskTypePre);
            this.pnlPageLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlPageLeft.Location = new System.Drawing.Point(0, 0);
            this.pnlPageLeft.Name = "pnlPageLeft";
            this.pnlPageLeft.Size = new System.Drawing.Size(85, 70);
            this.pnlPageLeft.TabIndex = 4;
            // 
            // btnDeskTypePre
            // 
            this.btnDeskTypePre.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.btnDeskTypePre.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnDeskTypePre.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.General;
            this.btnDeskTypePre.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(155)))), ((int)(((byte)(101)))));
            this.btnDeskTypePre.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(123)))), ((int)(((byte)(54)))));
            this.btnDeskTypePre.ButtonText = "<";
            this.btnDeskTypePre.buttonValue = null;
            this.btnDeskTypePre.CornerRadius = 8;
            this.btnDeskTypePre.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDeskTypePre.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnDeskTypePre.ForeFont = new System.Drawing.Font("宋体", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDeskTypePre.Grp = 2;
            this.btnDeskTypePre.Location = new System.Drawing.Point(5, 5);
            this.btnDeskTypePre.Name = "btnDeskTypePre";
            this.btnDeskTypePre.Size = new System.Drawing.Size(75, 60);
            this.btnDeskTypePre.TabIndex = 14;
            this.btnDeskTypePre.TabStop = false;
            this.btnDeskTypePre.Text = "<";
            this.btnDeskTypePre.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDeskTypePre.UseVisualStyleBackColor = false;
            this.btnDeskTypePre.Click += new System.EventHandler(this.btnDeskTypePre_Click);
            // 
            // pnlPageRight
            // 
            this.pnlPageRight.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pnlPageRight.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(195)))), ((int)(((byte)(195)))));
            this.pnlPageRight.BorderType = System.Windows.Forms.DockStyle.Bottom;
            this.pnlPageRight.Controls.Add(this.btnDeskTypeNext);
            this.pnlPageRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlPageRight.Location = new System.Drawing.Point(635, 0);
            this.pnlPageRight.Name = "pnlPageRight";
            this.pnlPageRight.Size = new System.Drawing.Size(80, 70);
            this.pnlPageRight.TabIndex = 2;
            // 
            // btnDeskTypeNext
            // 
            this.btnDeskTypeNext.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDeskTypeNext.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.btnDeskTypeNext.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnDeskTypeNext.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.General;
            this.btnDeskTypeNext.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(155)))), ((int)(((byte)(101)))));
            this.btnDeskTypeNext.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(123)))), ((int)(((byte)(54)))));
            this.btnDeskTypeNext.ButtonText = ">";
            this.btnDeskTypeNext.buttonValue = null;
            this.btnDeskTypeNext.CornerRadius = 8;
            this.btnDeskTypeNext.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDeskTypeNext.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnDeskTypeNext.ForeFont = new System.Drawing.Font("宋体", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDeskTypeNext.Grp = 2;
            this.btnDeskTypeNext.Location = new System.Drawing.Point(0, 5);
            this.btnDeskTypeNext.Name = "btnDeskTypeNext";
            this.btnDeskTypeNext.Size = new System.Drawing.Size(75, 60);
            this.btnDeskTypeNext.TabIndex = 12;
            this.btnDeskTypeNext.TabStop = false;
            this.btnDeskTypeNext.Text = ">";
            this.btnDeskTypeNext.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDeskTypeNext.UseVisualStyleBackColor = false;
            this.btnDeskTypeNext.Click += new System.EventHandler(this.btnDeskTypeNext_Click);
            // 
            // pnlAllDesk
            // 
            this.pnlAllDesk.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pnlAllDesk.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(195)))), ((int)(((byte)(195)))));
            this.pnlAllDesk.BorderType = System.Windows.Forms.DockStyle.Bottom;
            this.pnlAllDesk.Controls.Add(this.btnNav);
            this.pnlAllDesk.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlAllDesk.Location = new System.Drawing.Point(715, 0);
            this.pnlAllDesk.Name = "pnlAllDesk";
            this.pnlAllDesk.Size = new System.Drawing.Size(85, 70);
            this.pnlAllDesk.TabIndex = 2;
            // 
            // btnNav
            // 
            this.btnNav.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.btnNav.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnNav.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Minus;
            this.btnNav.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(104)))), ((int)(((byte)(164)))), ((int)(((byte)(245)))));
            this.btnNav.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(125)))), ((int)(((byte)(214)))));
            this.btnNav.ButtonText = "已开台";
            this.btnNav.buttonValue = null;
            this.btnNav.CornerRadius = 8;
            this.btnNav.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnNav.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnNav.Grp = 2;
            this.btnNav.Location = new System.Drawing.Point(0, 5);
            this.btnNav.Name = "btnNav";
            this.btnNav.Size = new System.Drawing.Size(75, 60);
            this.btnNav.TabIndex = 1;
            this.btnNav.TabStop = false;
            this.btnNav.Text = "桌台查询";
            this.btnNav.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnNav.UseVisualStyleBackColor = true;
            this.btnNav.Click += new System.EventHandler(this.btnNav_Click);
            // 
            // panelEx3
            // 
            this.panelEx3.BackColor = System.Drawing.Color.White;
            this.panelEx3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx3.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx3.Controls.Add(this.ctrDeskStatus);
            this.panelEx3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelEx3.Location = new System.Drawing.Point(0, 548);
            this.panelEx3.Name = "panelEx3";
            this.panelEx3.Size = new System.Drawing.Size(800, 52);
            this.panelEx3.TabIndex = 4;
            // 
            // ctrDeskStatus
            // 
            this.ctrDeskStatus.BackColor = System.Drawing.Color.White;
            this.ctrDeskStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctrDeskStatus.Location = new System.Drawing.Point(0, 0);
            this.ctrDeskStatus.Name = "ctrDeskStatus";
            this.ctrDeskStatus.Size = new System.Drawing.Size(800, 52);
            this.ctrDeskStatus.TabIndex = 0;
            // 
            // pnlDesk
            // 
            this.pnlDesk.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pnlDesk.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlDesk.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlDesk.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDesk.Location = new System.Drawing.Point(0, 70);
            this.pnlDesk.Name = "pnlDesk";
            this.pnlDesk.Size = new System.Drawing.Size(800, 478);
            this.pnlDesk.TabIndex = 7;
            // 
            // UCtrlDesk
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlDesk);
            this.Controls.Add(this.panelEx3);
            this.Controls.Add(this.pnlNavBody);
            this.Name = "UCtrlDesk";
            this.Size = new System.Drawing.Size(800, 600);
            this.Load += new System.EventHandler(this.UCtrlDesk_Load);
            this.pnlNavBody.ResumeLayout(false);
            this.pnlPageLeft.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnDeskTypePre)).EndInit();
            this.pnlPageRight.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnDeskTypeNext)).EndInit();
            this.pnlAllDesk.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnNav)).EndInit();
            this.panelEx3.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private PanelEx pnlNavBody;
        private PanelEx pnlNav;
        private PanelEx pnlAllDesk;
        private ButtonEx btnNav;
        private PanelEx panelEx3;
        private PanelEx pnlDesk;
        MILELOR.Food.POS.UCtrlDeskStatus ctrDeskStatus;
        private PanelEx pnlPageRight;
        private PanelEx pnlPageLeft;
        private ButtonEx btnDeskTypeNext;
        private ButtonEx btnDeskTypePre;

        #endregion
    }
}
