namespace MILELOR.Food.POS
{
    partial class UCtrlSale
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
            this.panelEx5 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.pnlItem = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.pnlItemLst = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.uCtrlSize = new MILELOR.Food.POS.UCtrlSize();
            this.uCtrlTaste = new MILELOR.Food.POS.UCtrlTaste();
            this.uCtrlQuickPay1 = new MILELOR.Food.POS.UCtrlQuickPay();
            this.panelEx3 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.ctrDeskStatus = new MILELOR.Food.POS.UCtrlDeskStatus();
            this.lblDeskOpen = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.lblDeskPrint = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.lblDeskSale = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.lblDeskVoid = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.pnlClsDetail = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.pnlCls = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.pnlPageRight2 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.btnClsNext = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.pnlPageLeft2 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.btnClsPre = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.pnlBigClsDetail = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.pnlBigCls = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.pnlPageRight1 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.btnBigClsNext = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.pnlPageLeft1 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.btnBigClsPre = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.panelEx5.SuspendLayout();
            this.pnlItem.SuspendLayout();
            this.panelEx3.SuspendLayout();
            this.ctrDeskStatus.SuspendLayout();
            this.pnlClsDetail.SuspendLayout();
            this.pnlPageRight2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnClsNext)).BeginInit();
            this.pnlPageLeft2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnClsPre)).BeginInit();
            this.pnlBigClsDetail.SuspendLayout();
            this.pnlPageRight1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnBigClsNext)).BeginInit();
            this.pnlPageLeft1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnBigClsPre)).BeginInit();
            this.SuspendLayout();
            // 
            // panelEx5
            // 
            this.panelEx5.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelEx5.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx5.Controls.Add(this.pnlItem);
            this.panelEx5.Controls.Add(this.panelEx3);
            this.panelEx5.Controls.Add(this.pnlClsDetail);
            this.panelEx5.Controls.Add(this.pnlBigClsDetail);
            this.panelEx5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx5.Location = new System.Drawing.Point(0, 0);
            this.panelEx5.Name = "panelEx5";
            this.panelEx5.Size = new System.Drawing.Size(800, 600);
            this.panelEx5.TabIndex = 5;
            // 
            // pnlItem
            // 
            this.pnlItem.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.pnlItem.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlItem.Controls.Add(this.pnlItemLst);
            this.pnlItem.Controls.Add(this.uCtrlSize);
            this.pnlItem.Controls.Add(this.uCtrlTaste);
            this.pnlItem.Controls.Add(this.uCtrlQuickPay1);
            this.pnlItem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlItem.Location = new System.Drawing.Point(0, 140);
            this.pnlItem.Name = "pnlItem";
            this.pnlItem.Size = new System.Drawing.Size(800, 408);
            this.pnlItem.TabIndex = 8;
            // 
            // pnlItemLst
            // 
            this.pnlItemLst.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pnlItemLst.BorderColor = System.Drawing.Color.FromArgb(193, 195, 195);
            this.pnlItemLst.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlItemLst.Location = new System.Drawing.Point(0, 0);
            this.pnlItemLst.Name = "pnlItemLst";
            this.pnlItemLst.Size = new System.Drawing.Size(800, 92);
            this.pnlItemLst.TabIndex = 2;
            // 
            // uCtrlSize
            // 
            this.uCtrlSize.BackColor = System.Drawing.Color.WhiteSmoke;
            this.uCtrlSize.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.uCtrlSize.Location = new System.Drawing.Point(0, 153);
            this.uCtrlSize.Name = "uCtrlSize";
            this.uCtrlSize.Size = new System.Drawing.Size(800, 76);
            this.uCtrlSize.TabIndex = 7;
            this.uCtrlSize.Load += new System.EventHandler(this.uCtrlSize_Load);
            // 
            // uCtrlTaste
            // 
            this.uCtrlTaste.BackColor = System.Drawing.Color.WhiteSmoke;
            this.uCtrlTaste.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.uCtrlTaste.Location = new System.Drawing.Point(0, 229);
            this.uCtrlTaste.Name = "uCtrlTaste";
            this.uCtrlTaste.Size = new System.Drawing.Size(800, 99);
            this.uCtrlTaste.TabIndex = 6;
            this.uCtrlTaste.Load += new System.EventHandler(this.uCtrlTaste_Load);
            // 
            // uCtrlQuickPay1
            // 
            this.uCtrlQuickPay1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.uCtrlQuickPay1.Location = new System.Drawing.Point(0, 328);
            this.uCtrlQuickPay1.Name = "uCtrlQuickPay1";
            this.uCtrlQuickPay1.Size = new System.Drawing.Size(800, 80);
            this.uCtrlQuickPay1.TabIndex = 8;
            this.uCtrlQuickPay1.Visible = false;
            // 
            // panelEx3
            // 
            this.panelEx3.BackColor = System.Drawing.Color.White;
            this.panelEx3.BorderColor = System.Drawing.Color.FromArgb(151, 151, 151);
            this.panelEx3.BorderType = System.Windows.Forms.DockStyle.Top;
            this.panelEx3.Controls.Add(this.ctrDeskStatus);
            this.panelEx3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelEx3.Location = new System.Drawing.Point(0, 548);
            this.panelEx3.Name = "panelEx3";
            this.panelEx3.Size = new System.Drawing.Size(800, 52);
            this.panelEx3.TabIndex = 5;
            // 
            // ctrDeskStatus
            // 
            this.ctrDeskStatus.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ctrDeskStatus.Controls.Add(this.lblDeskOpen);
            this.ctrDeskStatus.Controls.Add(this.lblDeskPrint);
            this.ctrDeskStatus.Controls.Add(this.lblDeskSale);
            this.ctrDeskStatus.Controls.Add(this.lblDeskVoid);
            this.ctrDeskStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctrDeskStatus.Location = new System.Drawing.Point(0, 0);
            this.ctrDeskStatus.Name = "ctrDeskStatus";
            this.ctrDeskStatus.Size = new System.Drawing.Size(800, 52);
            this.ctrDeskStatus.TabIndex = 0;
            // 
            // lblDeskOpen
            // 
            this.lblDeskOpen.BackColor = System.Drawing.Color.FromArgb(185, 140, 80);
            this.lblDeskOpen.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblDeskOpen.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblDeskOpen.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblDeskOpen.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.lblDeskOpen.Location = new System.Drawing.Point(169, 7);
            this.lblDeskOpen.Name = "lblDeskOpen";
            this.lblDeskOpen.Size = new System.Drawing.Size(60, 35);
            this.lblDeskOpen.TabIndex = 9;
            this.lblDeskOpen.Text = "开台";
            this.lblDeskOpen.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblDeskPrint
            // 
            this.lblDeskPrint.BackColor = System.Drawing.Color.FromArgb(44, 193, 110);
            this.lblDeskPrint.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblDeskPrint.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblDeskPrint.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblDeskPrint.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.lblDeskPrint.Location = new System.Drawing.Point(301, 7);
            this.lblDeskPrint.Name = "lblDeskPrint";
            this.lblDeskPrint.Size = new System.Drawing.Size(60, 35);
            this.lblDeskPrint.TabIndex = 12;
            this.lblDeskPrint.Text = "埋单";
            this.lblDeskPrint.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblDeskSale
            // 
            this.lblDeskSale.BackColor = System.Drawing.Color.FromArgb(104, 164, 245);
            this.lblDeskSale.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblDeskSale.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblDeskSale.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblDeskSale.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.lblDeskSale.Location = new System.Drawing.Point(235, 7);
            this.lblDeskSale.Name = "lblDeskSale";
            this.lblDeskSale.Size = new System.Drawing.Size(60, 35);
            this.lblDeskSale.TabIndex = 11;
            this.lblDeskSale.Text = "点菜";
            this.lblDeskSale.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblDeskVoid
            // 
            this.lblDeskVoid.BackColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.lblDeskVoid.BorderColor = System.Drawing.Color.FromArgb(214, 222, 231);
            this.lblDeskVoid.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblDeskVoid.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblDeskVoid.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.lblDeskVoid.Location = new System.Drawing.Point(103, 6);
            this.lblDeskVoid.Name = "lblDeskVoid";
            this.lblDeskVoid.Size = new System.Drawing.Size(60, 35);
            this.lblDeskVoid.TabIndex = 10;
            this.lblDeskVoid.Text = "空台";
            this.lblDeskVoid.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pnlClsDetail
            // 
            this.pnlClsDetail.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pnlClsDetail.BorderColor = System.Drawing.Color.FromArgb(151, 151, 151);
            this.pnlClsDetail.BorderType = System.Windows.Forms.DockStyle.Bottom;
            this.pnlClsDetail.Controls.Add(this.pnlCls);
            this.pnlClsDetail.Controls.Add(this.pnlPageRight2);
            this.pnlClsDetail.Controls.Add(this.pnlPageLeft2);
            this.pnlClsDetail.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlClsDetail.Location = new System.Drawing.Point(0, 70);
            this.pnlClsDetail.Name = "pnlClsDetail";
            this.pnlClsDetail.Size = new System.Drawing.Size(800, 70);
            this.pnlClsDetail.TabIndex = 1;
            // 
            // pnlCls
            // 
            this.pnlCls.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pnlCls.BorderColor = System.Drawing.Color.FromArgb(151, 151, 151);
            this.pnlCls.BorderType = System.Windows.Forms.DockStyle.Bottom;
            this.pnlCls.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlCls.Location = new System.Drawing.Point(85, 0);
            this.pnlCls.Name = "pnlCls";
            this.pnlCls.Size = new System.Drawing.Size(630, 70);
            this.pnlCls.TabIndex = 9;
            // 
            // pnlPageRight2
            // 
            this.pnlPageRight2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pnlPageRight2.BorderColor = System.Drawing.Color.FromArgb(151, 151, 151);
            this.pnlPageRight2.BorderType = System.Windows.Forms.DockStyle.Bottom;
            this.pnlPageRight2.Controls.Add(this.btnClsNext);
            this.pnlPageRight2.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlPageRight2.Location = new System.Drawing.Point(715, 0);
            this.pnlPageRight2.Name = "pnlPageRight2";
            this.pnlPageRight2.Size = new System.Drawing.Size(85, 70);
            this.pnlPageRight2.TabIndex = 16;
            // 
            // btnClsNext
            // 
            this.btnClsNext.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClsNext.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.btnClsNext.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnClsNext.BtnStyle = ((MILELOR.Food.ControlEx.ButtonEx.ButtonStyle)(0));
            this.btnClsNext.ButtonGotColor = System.Drawing.Color.FromArgb(246, 188, 121);
            this.btnClsNext.ButtonLostColor = System.Drawing.Color.FromArgb(236, 162, 81);
            this.btnClsNext.ButtonText = ">";
            this.btnClsNext.buttonValue = null;
            this.btnClsNext.CornerRadius = 8;
            this.btnClsNext.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnClsNext.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnClsNext.ForeFont = new System.Drawing.Font("宋体", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnClsNext.Grp = 2;
            this.btnClsNext.Location = new System.Drawing.Point(0, 5);
            this.btnClsNext.Name = "btnClsNext";
            this.btnClsNext.Size = new System.Drawing.Size(75, 60);
            this.btnClsNext.TabIndex = 8;
            this.btnClsNext.TabStop = false;
            this.btnClsNext.Text = ">";
            this.btnClsNext.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnClsNext.UseVisualStyleBackColor = false;
            this.btnClsNext.Click += new System.EventHandler(this.btnClsNext_Click);
            // 
            // pnlPageLeft2
            // 
            this.pnlPageLeft2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pnlPageLeft2.BorderColor = System.Drawing.Color.FromArgb(151, 151, 151);
            this.pnlPageLeft2.BorderType = System.Windows.Forms.DockStyle.Bottom;
            this.pnlPageLeft2.Controls.Add(this.btnClsPre);
            this.pnlPageLeft2.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlPageLeft2.Location = new System.Drawing.Point(0, 0);
            this.pnlPageLeft2.Name = "pnlPageLeft2";
            this.pnlPageLeft2.Size = new System.Drawing.Size(85, 70);
            this.pnlPageLeft2.TabIndex = 15;
            // 
            // btnClsPre
            // 
            this.btnClsPre.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btnClsPre.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnClsPre.BtnStyle = ((MILELOR.Food.ControlEx.ButtonEx.ButtonStyle)(0));
            this.btnClsPre.ButtonGotColor = System.Drawing.Color.FromArgb(246, 188, 121);
            this.btnClsPre.ButtonLostColor = System.Drawing.Color.FromArgb(236, 162, 81);
            this.btnClsPre.ButtonText = "<";
            this.btnClsPre.buttonValue = null;
            this.btnClsPre.CornerRadius = 8;
            this.btnClsPre.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnClsPre.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnClsPre.ForeFont = new System.Drawing.Font("宋体", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnClsPre.Grp = 2;
            this.btnClsPre.Location = new System.Drawing.Point(5, 5);
            this.btnClsPre.Name = "btnClsPre";
            this.btnClsPre.Size = new System.Drawing.Size(75, 60);
            this.btnClsPre.TabIndex = 10;
            this.btnClsPre.TabStop = false;
            this.btnClsPre.Text = "<";
            this.btnClsPre.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnClsPre.UseVisualStyleBackColor = false;
            this.btnClsPre.Click += new System.EventHandler(this.btnClsPre_Click);
            // 
            // pnlBigClsDetail
            // 
            this.pnlBigClsDetail.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pnlBigClsDetail.BorderColor = System.Drawing.Color.FromArgb(151, 151, 151);
            this.pnlBigClsDetail.BorderType = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBigClsDetail.Controls.Add(this.pnlBigCls);
            this.pnlBigClsDetail.Controls.Add(this.pnlPageRight1);
            this.pnlBigClsDetail.Controls.Add(this.pnlPageLeft1);
            this.pnlBigClsDetail.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlBigClsDetail.Location = new System.Drawing.Point(0, 0);
            this.pnlBigClsDetail.Name = "pnlBigClsDetail";
            this.pnlBigClsDetail.Size = new System.Drawing.Size(800, 70);
            this.pnlBigClsDetail.TabIndex = 0;
            // 
            // pnlBigCls
            // 
            this.pnlBigCls.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pnlBigCls.BorderColor = System.Drawing.Color.FromArgb(151, 151, 151);
            this.pnlBigCls.BorderType = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBigCls.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBigCls.Location = new System.Drawing.Point(85, 0);
            this.pnlBigCls.Name = "pnlBigCls";
            this.pnlBigCls.Size = new System.Drawing.Size(630, 70);
            this.pnlBigCls.TabIndex = 12;
            // 
            // pnlPageRight1
            // 
            this.pnlPageRight1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pnlPageRight1.BorderColor = System.Drawing.Color.FromArgb(151, 151, 151);
            this.pnlPageRight1.BorderType = System.Windows.Forms.DockStyle.Bottom;
            this.pnlPageRight1.Controls.Add(this.btnBigClsNext);
            this.pnlPageRight1.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlPageRight1.Location = new System.Drawing.Point(715, 0);
            this.pnlPageRight1.Name = "pnlPageRight1";
            this.pnlPageRight1.Size = new System.Drawing.Size(85, 70);
            this.pnlPageRight1.TabIndex = 15;
            // 
            // btnBigClsNext
            // 
            this.btnBigClsNext.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBigClsNext.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btnBigClsNext.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnBigClsNext.BtnStyle = ((MILELOR.Food.ControlEx.ButtonEx.ButtonStyle)(1));
            this.btnBigClsNext.ButtonGotColor = System.Drawing.Color.FromArgb(252, 155, 101);
            this.btnBigClsNext.ButtonLostColor = System.Drawing.Color.FromArgb(248, 123, 54);
            this.btnBigClsNext.ButtonText = ">";
            this.btnBigClsNext.buttonValue = null;
            this.btnBigClsNext.CornerRadius = 8;
            this.btnBigClsNext.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnBigClsNext.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnBigClsNext.ForeFont = new System.Drawing.Font("宋体", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnBigClsNext.Grp = 2;
            this.btnBigClsNext.Location = new System.Drawing.Point(0, 5);
            this.btnBigClsNext.Name = "btnBigClsNext";
            this.btnBigClsNext.Size = new System.Drawing.Size(75, 60);
            this.btnBigClsNext.TabIndex = 11;
            this.btnBigClsNext.TabStop = false;
            this.btnBigClsNext.Text = ">";
            this.btnBigClsNext.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnBigClsNext.UseVisualStyleBackColor = false;
            this.btnBigClsNext.Click += new System.EventHandler(this.btnBigClsNext_Click);
            // 
            // pnlPageLeft1
            // 
            this.pnlPageLeft1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pnlPageLeft1.BorderColor = System.Drawing.Color.FromArgb(151, 151, 151);
            this.pnlPageLeft1.BorderType = System.Windows.Forms.DockStyle.Bottom;
            this.pnlPageLeft1.Controls.Add(this.btnBigClsPre);
            this.pnlPageLeft1.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlPageLeft1.Location = new System.Drawing.Point(0, 0);
            this.pnlPageLeft1.Name = "pnlPageLeft1";
            this.pnlPageLeft1.Size = new System.Drawing.Size(85, 70);
            this.pnlPageLeft1.TabIndex = 14;
            // 
            // btnBigClsPre
            // 
            this.btnBigClsPre.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.btnBigClsPre.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnBigClsPre.BtnStyle = ((MILELOR.Food.ControlEx.ButtonEx.ButtonStyle)(1));
            this.btnBigClsPre.ButtonGotColor = System.Drawing.Color.FromArgb(252, 155, 101);
            this.btnBigClsPre.ButtonLostColor = System.Drawing.Color.FromArgb(248, 123, 54);
            this.btnBigClsPre.ButtonText = "<";
            this.btnBigClsPre.buttonValue = null;
            this.btnBigClsPre.CornerRadius = 8;
            this.btnBigClsPre.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnBigClsPre.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnBigClsPre.ForeFont = new System.Drawing.Font("宋体", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnBigClsPre.Grp = 2;
            this.btnBigClsPre.Location = new System.Drawing.Point(5, 5);
            this.btnBigClsPre.Name = "btnBigClsPre";
            this.btnBigClsPre.Size = new System.Drawing.Size(75, 60);
            this.btnBigClsPre.TabIndex = 13;
            this.btnBigClsPre.TabStop = false;
            this.btnBigClsPre.Text = "<";
            this.btnBigClsPre.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnBigClsPre.UseVisualStyleBackColor = false;
            this.btnBigClsPre.Click += new System.EventHandler(this.btnBigClsPre_Click);
            // 
            // UCtrlSale
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Controls.Add(this.panelEx5);
            this.Name = "UCtrlSale";
            this.Size = new System.Drawing.Size(800, 600);
            this.Load += new System.EventHandler(this.UCtrlSale_Load);
            this.panelEx5.ResumeLayout(false);
            this.pnlItem.ResumeLayout(false);
            this.panelEx3.ResumeLayout(false);
            this.ctrDeskStatus.ResumeLayout(false);
            this.pnlClsDetail.ResumeLayout(false);
            this.pnlPageRight2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnClsNext)).EndInit();
            this.pnlPageLeft2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnClsPre)).EndInit();
            this.pnlBigClsDetail.ResumeLayout(false);
            this.pnlPageRight1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnBigClsNext)).EndInit();
            this.pnlPageLeft1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnBigClsPre)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private MILELOR.Food.ControlEx.PanelEx panelEx5;
        private MILELOR.Food.ControlEx.PanelEx pnlItemLst;
        private MILELOR.Food.ControlEx.PanelEx pnlClsDetail;
        private MILELOR.Food.ControlEx.PanelEx pnlCls;
        private MILELOR.Food.ControlEx.ButtonEx btnClsNext;
        private MILELOR.Food.ControlEx.ButtonEx btnClsPre;
        private MILELOR.Food.ControlEx.PanelEx pnlBigClsDetail;
        private MILELOR.Food.ControlEx.PanelEx pnlBigCls;
        private MILELOR.Food.ControlEx.ButtonEx btnBigClsNext;
        private MILELOR.Food.ControlEx.ButtonEx btnBigClsPre;
        private MILELOR.Food.ControlEx.PanelEx panelEx3;
        private MILELOR.Food.ControlEx.PanelEx pnlPageRight1;
        private MILELOR.Food.ControlEx.PanelEx pnlPageLeft1;
        private MILELOR.Food.ControlEx.PanelEx pnlPageRight2;
        private MILELOR.Food.ControlEx.PanelEx pnlPageLeft2;
        private UCtrlSize uCtrlSize;
        private UCtrlTaste uCtrlTaste;
        private MILELOR.Food.ControlEx.PanelEx pnlItem;
        private UCtrlDeskStatus ctrDeskStatus;
        private MILELOR.Food.ControlEx.LabelEx lblDeskOpen;
        private MILELOR.Food.ControlEx.LabelEx lblDeskPrint;
        private MILELOR.Food.ControlEx.LabelEx lblDeskSale;
        private MILELOR.Food.ControlEx.LabelEx lblDeskVoid;
        public UCtrlQuickPay uCtrlQuickPay1;
    }
}
