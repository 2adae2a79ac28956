using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Utility;
namespace MILELOR.Cloud.POS.Pub
{
    partial class FrmVipCardSet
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
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label2 = new System.Windows.Forms.Label();
            this.txtVipNo = new System.Windows.Forms.TextBox();
            this.btnMakeCard = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnGuaShi = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnBuKa = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnReset = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.txtCardNo = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnClose = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.lblTitle = new System.Windows.Forms.Label();
            this.lblCardState = new System.Windows.Forms.Label();
            this.lblCardTile = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.btnHuanKa = new MILELOR.Cloud.POS.ControlEx.Bntex();
            ((System.ComponentModel.ISupportInitialize)(this.btnMakeCard)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnGuaShi)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnBuKa)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnReset)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnHuanKa)).BeginInit();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Font = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(77, 40);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(144, 35);
            this.label2.TabIndex = 10;
            this.label2.Text = "会员编号：";
            // 
            // txtVipNo
            // 
            this.txtVipNo.Enabled = false;
            this.txtVipNo.Font = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtVipNo.Location = new System.Drawing.Point(240, 40);
            this.txtVipNo.Multiline = true;
            this.txtVipNo.Name = "txtVipNo";
            this.txtVipNo.Size = new System.Drawing.Size(155, 35);
            this.txtVipNo.TabIndex = 11;
            // 
            // btnMakeCard
            // 
            this.btnMakeCard.BorderColor = System.Drawing.Color.Transparent;
            this.btnMakeCard.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnMakeCard.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.TransparentAndImageAlternate;
            this.btnMakeCard.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(202)))), ((int)(((byte)(220)))));
            this.btnMakeCard.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(184)))), ((int)(((byte)(199)))));
            this.btnMakeCard.ButtonText = "发  卡";
            this.btnMakeCard.CornerRadius = 8;
            this.btnMakeCard.EnterColor = System.Drawing.Color.Green;
            this.btnMakeCard.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnMakeCard.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnMakeCard.ForeFont = new System.Drawing.Font("微软雅黑", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnMakeCard.Grp = 2;
            this.btnMakeCard.HotKey = "";
            this.btnMakeCard.IsPay = "0";
            this.btnMakeCard.Location = new System.Drawing.Point(23, 198);
            this.btnMakeCard.Name = "btnMakeCard";
            this.btnMakeCard.Size = new System.Drawing.Size(138, 80);
            this.btnMakeCard.TabIndex = 40;
            this.btnMakeCard.TabStop = false;
            this.btnMakeCard.Text = "保存(F10)";
            this.btnMakeCard.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnMakeCard.Click += new System.EventHandler(this.btnMakeCard_Click);
            // 
            // btnGuaShi
            // 
            this.btnGuaShi.BorderColor = System.Drawing.Color.Transparent;
            this.btnGuaShi.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnGuaShi.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.TransparentAndImageAlternate;
            this.btnGuaShi.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(202)))), ((int)(((byte)(220)))));
            this.btnGuaShi.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(184)))), ((int)(((byte)(199)))));
            this.btnGuaShi.ButtonText = "挂  失";
            this.btnGuaShi.CornerRadius = 8;
            this.btnGuaShi.EnterColor = System.Drawing.Color.Green;
            this.btnGuaShi.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnGuaShi.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnGuaShi.ForeFont = new System.Drawing.Font("微软雅黑", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnGuaShi.Grp = 2;
            this.btnGuaShi.HotKey = "";
            this.btnGuaShi.IsPay = "0";
            this.btnGuaShi.Location = new System.Drawing.Point(23, 297);
            this.btnGuaShi.Name = "btnGuaShi";
            this.btnGuaShi.Size = new System.Drawing.Size(138, 80);
            this.btnGuaShi.TabIndex = 41;
            this.btnGuaShi.TabStop = false;
            this.btnGuaShi.Text = "保存(F10)";
            this.btnGuaShi.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnGuaShi.Click += new System.EventHandler(this.btnGuaShi_Click);
            // 
            // btnBuKa
            // 
            this.btnBuKa.BorderColor = System.Drawing.Color.Transparent;
            this.btnBuKa.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnBuKa.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.TransparentAndImageAlternate;
            this.btnBuKa.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(202)))), ((int)(((byte)(220)))));
            this.btnBuKa.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(184)))), ((int)(((byte)(199)))));
            this.btnBuKa.ButtonText = "补  卡";
            this.btnBuKa.CornerRadius = 8;
            this.btnBuKa.EnterColor = System.Drawing.Color.Green;
            this.btnBuKa.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnBuKa.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnBuKa.ForeFont = new System.Drawing.Font("微软雅黑", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnBuKa.Grp = 2;
            this.btnBuKa.HotKey = "";
            this.btnBuKa.IsPay = "0";
            this.btnBuKa.Location = new System.Drawing.Point(167, 198);
            this.btnBuKa.Name = "btnBuKa";
            this.btnBuKa.Size = new System.Drawing.Size(138, 80);
            this.btnBuKa.TabIndex = 42;
            this.btnBuKa.TabStop = false;
            this.btnBuKa.Text = "保存(F10)";
            this.btnBuKa.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnBuKa.Click += new System.EventHandler(this.btnBuKa_Click);
            // 
            // btnReset
            // 
            this.btnReset.BorderColor = System.Drawing.Color.Transparent;
            this.btnReset.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnReset.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.TransparentAndImageAlternate;
            this.btnReset.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(202)))), ((int)(((byte)(220)))));
            this.btnReset.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(184)))), ((int)(((byte)(199)))));
            this.btnReset.ButtonText = "初始化会员";
            this.btnReset.CornerRadius = 8;
            this.btnReset.EnterColor = System.Drawing.Color.Green;
            this.btnReset.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnReset.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnReset.ForeFont = new System.Drawing.Font("微软雅黑", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnReset.Grp = 2;
            this.btnReset.HotKey = "";
            this.btnReset.IsPay = "0";
            this.btnReset.Location = new System.Drawing.Point(167, 297);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(138, 80);
            this.btnReset.TabIndex = 43;
            this.btnReset.TabStop = false;
            this.btnReset.Text = "保存(F10)";
            this.btnReset.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // txtCardNo
            // 
            this.txtCardNo.Enabled = false;
            this.txtCardNo.Font = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtCardNo.Location = new System.Drawing.Point(240, 121);
            this.txtCardNo.Multiline = true;
            this.txtCardNo.Name = "txtCardNo";
            this.txtCardNo.Size = new System.Drawing.Size(155, 35);
            this.txtCardNo.TabIndex = 45;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(77, 121);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(144, 35);
            this.label1.TabIndex = 44;
            this.label1.Text = "卡       号：";
            // 
            // btnClose
            // 
            this.btnClose.BorderColor = System.Drawing.Color.Transparent;
            this.btnClose.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnClose.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.TransparentAndImageAlternate;
            this.btnClose.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(245)))), ((int)(((byte)(2)))));
            this.btnClose.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(168)))), ((int)(((byte)(202)))), ((int)(((byte)(2)))));
            this.btnClose.ButtonText = "取消";
            this.btnClose.CornerRadius = 8;
            this.btnClose.EnterColor = System.Drawing.Color.Green;
            this.btnClose.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnClose.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnClose.ForeFont = new System.Drawing.Font("微软雅黑", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnClose.Grp = 2;
            this.btnClose.HotKey = "";
            this.btnClose.IsPay = "0";
            this.btnClose.Location = new System.Drawing.Point(311, 297);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(138, 80);
            this.btnClose.TabIndex = 50;
            this.btnClose.TabStop = false;
            this.btnClose.Text = "取消(Esc)";
            this.btnClose.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(231)))), ((int)(((byte)(248)))));
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitle.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.ForeColor = System.Drawing.Color.Black;
            this.lblTitle.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblTitle.Location = new System.Drawing.Point(0, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(472, 28);
            this.lblTitle.TabIndex = 52;
            this.lblTitle.Text = "IC卡片操作";
            // 
            // lblCardState
            // 
            this.lblCardState.AutoSize = true;
            this.lblCardState.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(231)))), ((int)(((byte)(248)))));
            this.lblCardState.Font = new System.Drawing.Font("微软雅黑", 7.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblCardState.ForeColor = System.Drawing.Color.Black;
            this.lblCardState.Location = new System.Drawing.Point(377, 5);
            this.lblCardState.Name = "lblCardState";
            this.lblCardState.Size = new System.Drawing.Size(38, 16);
            this.lblCardState.TabIndex = 54;
            this.lblCardState.Text = "未连接";
            this.lblCardState.Visible = false;
            // 
            // lblCardTile
            // 
            this.lblCardTile.AutoSize = true;
            this.lblCardTile.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(231)))), ((int)(((byte)(248)))));
            this.lblCardTile.Font = new System.Drawing.Font("微软雅黑", 7.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblCardTile.ForeColor = System.Drawing.Color.Black;
            this.lblCardTile.Location = new System.Drawing.Point(309, 5);
            this.lblCardTile.Name = "lblCardTile";
            this.lblCardTile.Size = new System.Drawing.Size(68, 16);
            this.lblCardTile.TabIndex = 53;
            this.lblCardTile.Text = "读卡器状态：";
            this.lblCardTile.Visible = false;
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // btnHuanKa
            // 
            this.btnHuanKa.BorderColor = System.Drawing.Color.Transparent;
            this.btnHuanKa.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnHuanKa.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.TransparentAndImageAlternate;
            this.btnHuanKa.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(202)))), ((int)(((byte)(220)))));
            this.btnHuanKa.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(184)))), ((int)(((byte)(199)))));
            this.btnHuanKa.ButtonText = "换  卡";
            this.btnHuanKa.CornerRadius = 8;
            this.btnHuanKa.EnterColor = System.Drawing.Color.Green;
            this.btnHuanKa.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnHuanKa.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnHuanKa.ForeFont = new System.Drawing.Font("微软雅黑", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnHuanKa.Grp = 2;
            this.btnHuanKa.HotKey = "";
            this.btnHuanKa.IsPay = "0";
            this.btnHuanKa.Location = new System.Drawing.Point(311, 198);
            this.btnHuanKa.Name = "btnHuanKa";
            this.btnHuanKa.Size = new System.Drawing.Size(138, 80);
            this.btnHuanKa.TabIndex = 55;
            this.btnHuanKa.TabStop = false;
            this.btnHuanKa.Text = "保存(F10)";
            this.btnHuanKa.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnHuanKa.Click += new System.EventHandler(this.btnHuanKa_Click);
            // 
            // FrmVipCardSet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(241)))), ((int)(((byte)(240)))));
            this.ClientSize = new System.Drawing.Size(472, 410);
            this.Controls.Add(this.btnHuanKa);
            this.Controls.Add(this.lblCardState);
            this.Controls.Add(this.lblCardTile);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.txtCardNo);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnReset);
            this.Controls.Add(this.btnBuKa);
            this.Controls.Add(this.btnGuaShi);
            this.Controls.Add(this.btnMakeCard);
            this.Controls.Add(this.txtVipNo);
            this.Controls.Add(this.label2);
            this.Name = "FrmVipCardSet";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FrmVipCardSet";
            this.Load += new System.EventHandler(this.FrmVipCardSet_Load);
            ((System.ComponentModel.ISupportInitialize)(this.btnMakeCard)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnGuaShi)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnBuKa)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnReset)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnHuanKa)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtVipNo;
        private Bntex btnMakeCard;
        private Bntex btnGuaShi;
        private Bntex btnBuKa;
        private Bntex btnReset;
        private System.Windows.Forms.TextBox txtCardNo;
        private System.Windows.Forms.Label label1;
        private Bntex btnClose;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Label lblCardState;
        private System.Windows.Forms.Label lblCardTile;
        private System.Windows.Forms.Timer timer1;
        private Bntex btnHuanKa;
    }
}
