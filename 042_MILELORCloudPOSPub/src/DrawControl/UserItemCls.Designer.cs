using System.ComponentModel;

namespace MILELOR.Cloud.POS.Pub.DrawControl
{
    partial class UserItemCls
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserItemCls));
            this.pnlSplit = new System.Windows.Forms.Panel();
            this.pnlSubMeun = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.pnlSubItemType = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.btnSubItemNextPage = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnSubItemUpPage = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.penCls = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.penItemCls = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.btnClsNext = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnClsPre = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.pnlSubMeun.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnSubItemNextPage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSubItemUpPage)).BeginInit();
            this.penCls.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnClsNext)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnClsPre)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlSplit
            // 
            this.pnlSplit.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlSplit.Location = new System.Drawing.Point(0, 75);
            this.pnlSplit.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.pnlSplit.Name = "pnlSplit";
            this.pnlSplit.Size = new System.Drawing.Size(1060, 7);
            this.pnlSplit.TabIndex = 3;
            // 
            // pnlSubMeun
            // 
            this.pnlSubMeun.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(244)))), ((int)(((byte)(250)))));
            this.pnlSubMeun.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlSubMeun.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlSubMeun.Controls.Add(this.pnlSubItemType);
            this.pnlSubMeun.Controls.Add(this.btnSubItemNextPage);
            this.pnlSubMeun.Controls.Add(this.btnSubItemUpPage);
            this.pnlSubMeun.CornerRadius = 8;
            this.pnlSubMeun.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSubMeun.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.pnlSubMeun.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(244)))), ((int)(((byte)(250)))));
            this.pnlSubMeun.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(244)))), ((int)(((byte)(250)))));
            this.pnlSubMeun.Grp = 1;
            this.pnlSubMeun.Location = new System.Drawing.Point(0, 82);
            this.pnlSubMeun.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(244)))), ((int)(((byte)(250)))));
            this.pnlSubMeun.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.pnlSubMeun.Name = "pnlSubMeun";
            this.pnlSubMeun.Size = new System.Drawing.Size(1060, 75);
            this.pnlSubMeun.TabIndex = 4;
            this.pnlSubMeun.Visible = false;
            this.pnlSubMeun.VisibleChanged += new System.EventHandler(this.pnlSubMeun_VisibleChanged);
            // 
            // pnlSubItemType
            // 
            this.pnlSubItemType.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlSubItemType.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlSubItemType.CornerRadius = 8;
            this.pnlSubItemType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSubItemType.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.pnlSubItemType.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(244)))), ((int)(((byte)(250)))));
            this.pnlSubItemType.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(244)))), ((int)(((byte)(250)))));
            this.pnlSubItemType.Grp = 1;
            this.pnlSubItemType.Location = new System.Drawing.Point(89, 0);
            this.pnlSubItemType.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(244)))), ((int)(((byte)(250)))));
            this.pnlSubItemType.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.pnlSubItemType.Name = "pnlSubItemType";
            this.pnlSubItemType.Size = new System.Drawing.Size(882, 75);
            this.pnlSubItemType.TabIndex = 3;
            // 
            // btnSubItemNextPage
            // 
            this.btnSubItemNextPage.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnSubItemNextPage.BackgroundImage")));
            this.btnSubItemNextPage.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnSubItemNextPage.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.btnSubItemNextPage.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnSubItemNextPage.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.ScaleBgTextNew;
            this.btnSubItemNextPage.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(147)))), ((int)(((byte)(145)))));
            this.btnSubItemNextPage.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(244)))), ((int)(((byte)(250)))));
            this.btnSubItemNextPage.ButtonText = "";
            this.btnSubItemNextPage.CornerRadius = 8;
            this.btnSubItemNextPage.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSubItemNextPage.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnSubItemNextPage.EnterColor = System.Drawing.Color.Green;
            this.btnSubItemNextPage.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnSubItemNextPage.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSubItemNextPage.Grp = 2;
            this.btnSubItemNextPage.HotKey = "";
            this.btnSubItemNextPage.IsPay = "0";
            this.btnSubItemNextPage.Location = new System.Drawing.Point(971, 0);
            this.btnSubItemNextPage.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnSubItemNextPage.Name = "btnSubItemNextPage";
            this.btnSubItemNextPage.Size = new System.Drawing.Size(89, 75);
            this.btnSubItemNextPage.TabIndex = 2;
            this.btnSubItemNextPage.TabStop = false;
            this.btnSubItemNextPage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSubItemNextPage.Click += new System.EventHandler(this.btnSubItemUpPage_Click);
            // 
            // btnSubItemUpPage
            // 
            this.btnSubItemUpPage.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnSubItemUpPage.BackgroundImage")));
            this.btnSubItemUpPage.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnSubItemUpPage.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.btnSubItemUpPage.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnSubItemUpPage.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.ScaleBgTextNew;
            this.btnSubItemUpPage.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(147)))), ((int)(((byte)(145)))));
            this.btnSubItemUpPage.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(244)))), ((int)(((byte)(250)))));
            this.btnSubItemUpPage.ButtonText = "";
            this.btnSubItemUpPage.CornerRadius = 8;
            this.btnSubItemUpPage.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSubItemUpPage.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnSubItemUpPage.EnterColor = System.Drawing.Color.Green;
            this.btnSubItemUpPage.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnSubItemUpPage.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSubItemUpPage.Grp = 2;
            this.btnSubItemUpPage.HotKey = "";
            this.btnSubItemUpPage.IsPay = "0";
            this.btnSubItemUpPage.Location = new System.Drawing.Point(0, 0);
            this.btnSubItemUpPage.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnSubItemUpPage.Name = "btnSubItemUpPage";
            this.btnSubItemUpPage.Size = new System.Drawing.Size(89, 75);
            this.btnSubItemUpPage.TabIndex = 1;
            this.btnSubItemUpPage.TabStop = false;
            this.btnSubItemUpPage.Tag = "pre";
            this.btnSubItemUpPage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSubItemUpPage.Click += new System.EventHandler(this.btnSubItemUpPage_Click);
            // 
            // penCls
            // 
            this.penCls.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(244)))), ((int)(((byte)(250)))));
            this.penCls.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(244)))), ((int)(((byte)(250)))));
            this.penCls.BorderType = System.Windows.Forms.DockStyle.None;
            this.penCls.Controls.Add(this.penItemCls);
            this.penCls.Controls.Add(this.btnClsNext);
            this.penCls.Controls.Add(this.btnClsPre);
            this.penCls.CornerRadius = 8;
            this.penCls.Dock = System.Windows.Forms.DockStyle.Top;
            this.penCls.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.penCls.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(244)))), ((int)(((byte)(250)))));
            this.penCls.Grp = 1;
            this.penCls.Location = new System.Drawing.Point(0, 0);
            this.penCls.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(244)))), ((int)(((byte)(250)))));
            this.penCls.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.penCls.Name = "penCls";
            this.penCls.Size = new System.Drawing.Size(1060, 75);
            this.penCls.TabIndex = 2;
            // 
            // penItemCls
            // 
            this.penItemCls.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(244)))), ((int)(((byte)(250)))));
            this.penItemCls.BorderType = System.Windows.Forms.DockStyle.None;
            this.penItemCls.CornerRadius = 8;
            this.penItemCls.Dock = System.Windows.Forms.DockStyle.Fill;
            this.penItemCls.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.penItemCls.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(244)))), ((int)(((byte)(250)))));
            this.penItemCls.Grp = 1;
            this.penItemCls.Location = new System.Drawing.Point(89, 0);
            this.penItemCls.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(244)))), ((int)(((byte)(250)))));
            this.penItemCls.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.penItemCls.Name = "penItemCls";
            this.penItemCls.Size = new System.Drawing.Size(882, 75);
            this.penItemCls.TabIndex = 2;
            this.penItemCls.Resize += new System.EventHandler(this.penItemCls_Resize);
            // 
            // btnClsNext
            // 
            this.btnClsNext.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnClsNext.BackgroundImage")));
            this.btnClsNext.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnClsNext.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.btnClsNext.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnClsNext.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.ScaleBgTextNew;
            this.btnClsNext.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(147)))), ((int)(((byte)(145)))));
            this.btnClsNext.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.btnClsNext.ButtonText = "";
            this.btnClsNext.CornerRadius = 8;
            this.btnClsNext.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnClsNext.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnClsNext.EnterColor = System.Drawing.Color.Green;
            this.btnClsNext.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnClsNext.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnClsNext.Grp = 2;
            this.btnClsNext.HotKey = "";
            this.btnClsNext.IsPay = "0";
            this.btnClsNext.Location = new System.Drawing.Point(971, 0);
            this.btnClsNext.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnClsNext.Name = "btnClsNext";
            this.btnClsNext.Size = new System.Drawing.Size(89, 75);
            this.btnClsNext.TabIndex = 1;
            this.btnClsNext.TabStop = false;
            this.btnClsNext.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnClsNext.Click += new System.EventHandler(this.btnClsNext_Click);
            // 
            // btnClsPre
            // 
            this.btnClsPre.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnClsPre.BackgroundImage")));
            this.btnClsPre.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnClsPre.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.btnClsPre.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnClsPre.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.ScaleBgTextNew;
            this.btnClsPre.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(147)))), ((int)(((byte)(145)))));
            this.btnClsPre.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.btnClsPre.ButtonText = "";
            this.btnClsPre.CornerRadius = 8;
            this.btnClsPre.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnClsPre.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnClsPre.EnterColor = System.Drawing.Color.Green;
            this.btnClsPre.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnClsPre.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnClsPre.Grp = 2;
            this.btnClsPre.HotKey = "";
            this.btnClsPre.IsPay = "0";
            this.btnClsPre.Location = new System.Drawing.Point(0, 0);
            this.btnClsPre.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnClsPre.Name = "btnClsPre";
            this.btnClsPre.Size = new System.Drawing.Size(89, 75);
            this.btnClsPre.TabIndex = 0;
            this.btnClsPre.TabStop = false;
            this.btnClsPre.Tag = "pre";
            this.btnClsPre.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnClsPre.Click += new System.EventHandler(this.btnClsPre_Click);
            // 
            // UserItemCls
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(222)))), ((int)(((byte)(233)))));
            this.Controls.Add(this.pnlSubMeun);
            this.Controls.Add(this.pnlSplit);
            this.Controls.Add(this.penCls);
            this.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "UserItemCls";
            this.Size = new System.Drawing.Size(1060, 157);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.UserItemCls_KeyDown);
            this.Resize += new System.EventHandler(this.UserItemCls_Resize);
            this.pnlSubMeun.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnSubItemNextPage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSubItemUpPage)).EndInit();
            this.penCls.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnClsNext)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnClsPre)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private MILELOR.Cloud.POS.ControlEx.PanelLine penCls;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnClsNext;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnClsPre;
        private System.Windows.Forms.Panel pnlSplit;
        private MILELOR.Cloud.POS.ControlEx.PanelLine pnlSubMeun;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnSubItemUpPage;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnSubItemNextPage;
        public MILELOR.Cloud.POS.ControlEx.PanelLine penItemCls;
        public MILELOR.Cloud.POS.ControlEx.PanelLine pnlSubItemType;
    }
}
