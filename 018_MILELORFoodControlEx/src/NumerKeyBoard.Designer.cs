namespace MILELOR.Food.ControlEx
{
    partial class NumerKeyBoard
    {
        public System.Windows.Forms.TextBox txtbox;
        private PanelEx pnlKeyboard;
        private ButtonEx buttonEx13;
        private ButtonEx buttonEx9;
        private ButtonEx buttonEx5;
        private ButtonEx buttonEx12;
        private ButtonEx buttonEx8;
        private ButtonEx buttonEx4;
        private ButtonEx buttonEx11;
        private ButtonEx buttonEx10;
        private ButtonEx buttonEx7;
        private ButtonEx buttonEx6;
        private ButtonEx buttonEx3;
        private ButtonEx buttonEx2;
        private ButtonEx bntCancel;
        private ButtonEx buttonEx14;
        private ButtonEx buttonEx1;

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlKeyboard = new PanelEx(this.components);
            this.bntCancel = new ButtonEx(this.components);
            this.buttonEx14 = new ButtonEx(this.components);
            this.buttonEx1 = new ButtonEx(this.components);
            this.buttonEx13 = new ButtonEx(this.components);
            this.buttonEx9 = new ButtonEx(this.components);
            this.buttonEx5 = new ButtonEx(this.components);
            this.buttonEx12 = new ButtonEx(this.components);
            this.buttonEx8 = new ButtonEx(this.components);
            this.buttonEx4 = new ButtonEx(this.components);
            this.buttonEx11 = new ButtonEx(this.components);
            this.buttonEx10 = new ButtonEx(this.components);
            this.buttonEx7 = new ButtonEx(this.components);
            this.buttonEx6 = new ButtonEx(this.components);
            this.buttonEx3 = new ButtonEx(this.components);
            this.buttonEx2 = new ButtonEx(this.components);
            this.pnlKeyboard.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bntCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx2)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlKeyboard
            // 
            this.pnlKeyboard.BackColor = System.Drawing.Color.White;
            this.pnlKeyboard.BorderColor = System.Drawing.Color.FromArgb(250, 236, 217);
            this.pnlKeyboard.BorderType = System.Windows.Forms.DockStyle.Top;
            this.pnlKeyboard.Controls.Add(this.bntCancel);
            this.pnlKeyboard.Controls.Add(this.buttonEx14);
            this.pnlKeyboard.Controls.Add(this.buttonEx1);
            this.pnlKeyboard.Controls.Add(this.buttonEx13);
            this.pnlKeyboard.Controls.Add(this.buttonEx9);
            this.pnlKeyboard.Controls.Add(this.buttonEx5);
            this.pnlKeyboard.Controls.Add(this.buttonEx12);
            this.pnlKeyboard.Controls.Add(this.buttonEx8);
            this.pnlKeyboard.Controls.Add(this.buttonEx4);
            this.pnlKeyboard.Controls.Add(this.buttonEx11);
            this.pnlKeyboard.Controls.Add(this.buttonEx10);
            this.pnlKeyboard.Controls.Add(this.buttonEx7);
            this.pnlKeyboard.Controls.Add(this.buttonEx6);
            this.pnlKeyboard.Controls.Add(this.buttonEx3);
            this.pnlKeyboard.Controls.Add(this.buttonEx2);
            this.pnlKeyboard.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlKeyboard.Location = new System.Drawing.Point(0, 0);
            this.pnlKeyboard.Name = "pnlKeyboard";
            this.pnlKeyboard.Size = new System.Drawing.Size(287, 252);
            this.pnlKeyboard.TabIndex = 12;
            // 
            // bntCancel
            // 
            this.bntCancel.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.bntCancel.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.bntCancel.BtnStyle = ButtonEx.ButtonStyle.Button4;
            this.bntCancel.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.bntCancel.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.bntCancel.ButtonText = "取消";
            this.bntCancel.buttonValue = "esc";
            this.bntCancel.CornerRadius = 8;
            this.bntCancel.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntCancel.ForeColor = System.Drawing.Color.Black;
            this.bntCancel.ForeFont = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntCancel.Grp = 2;
            this.bntCancel.Location = new System.Drawing.Point(216, 67);
            this.bntCancel.Name = "bntCancel";
            this.bntCancel.Size = new System.Drawing.Size(62, 56);
            this.bntCancel.TabIndex = 8;
            this.bntCancel.TabStop = false;
            this.bntCancel.Text = "群删";
            this.bntCancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bntCancel.UseVisualStyleBackColor = false;
            this.bntCancel.Click += new System.EventHandler(this.bntCancel_Click);
            // 
            // buttonEx14
            // 
            this.buttonEx14.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.buttonEx14.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.buttonEx14.BtnStyle = ButtonEx.ButtonStyle.Button4;
            this.buttonEx14.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.buttonEx14.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.buttonEx14.ButtonText = "00";
            this.buttonEx14.buttonValue = "00";
            this.buttonEx14.CornerRadius = 8;
            this.buttonEx14.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonEx14.ForeColor = System.Drawing.Color.Black;
            this.buttonEx14.ForeFont = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonEx14.Grp = 2;
            this.buttonEx14.Location = new System.Drawing.Point(147, 187);
            this.buttonEx14.Name = "buttonEx14";
            this.buttonEx14.Size = new System.Drawing.Size(62, 56);
            this.buttonEx14.TabIndex = 7;
            this.buttonEx14.TabStop = false;
            this.buttonEx14.Text = "群删";
            this.buttonEx14.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonEx14.UseVisualStyleBackColor = false;
            // 
            // buttonEx1
            // 
            this.buttonEx1.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.buttonEx1.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.buttonEx1.BtnStyle = ButtonEx.ButtonStyle.Button4;
            this.buttonEx1.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.buttonEx1.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.buttonEx1.ButtonText = ".";
            this.buttonEx1.buttonValue = ".";
            this.buttonEx1.CornerRadius = 8;
            this.buttonEx1.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonEx1.ForeColor = System.Drawing.Color.Black;
            this.buttonEx1.ForeFont = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonEx1.Grp = 2;
            this.buttonEx1.Location = new System.Drawing.Point(78, 187);
            this.buttonEx1.Name = "buttonEx1";
            this.buttonEx1.Size = new System.Drawing.Size(62, 56);
            this.buttonEx1.TabIndex = 6;
            this.buttonEx1.TabStop = false;
            this.buttonEx1.Text = "群删";
            this.buttonEx1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonEx1.UseVisualStyleBackColor = false;
            // 
            // buttonEx13
            // 
            this.buttonEx13.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.buttonEx13.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.buttonEx13.BtnStyle = ButtonEx.ButtonStyle.Button4;
            this.buttonEx13.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.buttonEx13.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.buttonEx13.ButtonText = "0";
            this.buttonEx13.buttonValue = "0";
            this.buttonEx13.CornerRadius = 8;
            this.buttonEx13.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonEx13.ForeColor = System.Drawing.Color.Black;
            this.buttonEx13.ForeFont = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonEx13.Grp = 2;
            this.buttonEx13.Location = new System.Drawing.Point(9, 187);
            this.buttonEx13.Name = "buttonEx13";
            this.buttonEx13.Size = new System.Drawing.Size(62, 56);
            this.buttonEx13.TabIndex = 5;
            this.buttonEx13.TabStop = false;
            this.buttonEx13.Text = "群删";
            this.buttonEx13.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonEx13.UseVisualStyleBackColor = false;
            // 
            // buttonEx9
            // 
            this.buttonEx9.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.buttonEx9.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.buttonEx9.BtnStyle = ButtonEx.ButtonStyle.Button4;
            this.buttonEx9.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.buttonEx9.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.buttonEx9.ButtonText = "确定";
            this.buttonEx9.buttonValue = "enter";
            this.buttonEx9.CornerRadius = 8;
            this.buttonEx9.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonEx9.ForeColor = System.Drawing.Color.Black;
            this.buttonEx9.ForeFont = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonEx9.Grp = 2;
            this.buttonEx9.Location = new System.Drawing.Point(216, 127);
            this.buttonEx9.Name = "buttonEx9";
            this.buttonEx9.Size = new System.Drawing.Size(62, 116);
            this.buttonEx9.TabIndex = 5;
            this.buttonEx9.TabStop = false;
            this.buttonEx9.Text = "群删";
            this.buttonEx9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonEx9.UseVisualStyleBackColor = false;
            // 
            // buttonEx5
            // 
            this.buttonEx5.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.buttonEx5.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.buttonEx5.BtnStyle = ButtonEx.ButtonStyle.Button4;
            this.buttonEx5.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.buttonEx5.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.buttonEx5.ButtonText = "<-";
            this.buttonEx5.buttonValue = "del";
            this.buttonEx5.CornerRadius = 8;
            this.buttonEx5.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonEx5.ForeColor = System.Drawing.Color.Black;
            this.buttonEx5.ForeFont = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonEx5.Grp = 2;
            this.buttonEx5.Location = new System.Drawing.Point(216, 7);
            this.buttonEx5.Name = "buttonEx5";
            this.buttonEx5.Size = new System.Drawing.Size(62, 56);
            this.buttonEx5.TabIndex = 5;
            this.buttonEx5.TabStop = false;
            this.buttonEx5.Text = "群删";
            this.buttonEx5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonEx5.UseVisualStyleBackColor = false;
            // 
            // buttonEx12
            // 
            this.buttonEx12.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.buttonEx12.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.buttonEx12.BtnStyle = ButtonEx.ButtonStyle.Button4;
            this.buttonEx12.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.buttonEx12.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.buttonEx12.ButtonText = "3";
            this.buttonEx12.buttonValue = "3";
            this.buttonEx12.CornerRadius = 8;
            this.buttonEx12.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonEx12.ForeColor = System.Drawing.Color.Black;
            this.buttonEx12.ForeFont = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonEx12.Grp = 2;
            this.buttonEx12.Location = new System.Drawing.Point(147, 127);
            this.buttonEx12.Name = "buttonEx12";
            this.buttonEx12.Size = new System.Drawing.Size(62, 56);
            this.buttonEx12.TabIndex = 4;
            this.buttonEx12.TabStop = false;
            this.buttonEx12.Text = "群删";
            this.buttonEx12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonEx12.UseVisualStyleBackColor = false;
            // 
            // buttonEx8
            // 
            this.buttonEx8.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.buttonEx8.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.buttonEx8.BtnStyle = ButtonEx.ButtonStyle.Button4;
            this.buttonEx8.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.buttonEx8.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.buttonEx8.ButtonText = "6";
            this.buttonEx8.buttonValue = "6";
            this.buttonEx8.CornerRadius = 8;
            this.buttonEx8.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonEx8.ForeColor = System.Drawing.Color.Black;
            this.buttonEx8.ForeFont = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonEx8.Grp = 2;
            this.buttonEx8.Location = new System.Drawing.Point(147, 67);
            this.buttonEx8.Name = "buttonEx8";
            this.buttonEx8.Size = new System.Drawing.Size(62, 56);
            this.buttonEx8.TabIndex = 4;
            this.buttonEx8.TabStop = false;
            this.buttonEx8.Text = "群删";
            this.buttonEx8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonEx8.UseVisualStyleBackColor = false;
            // 
            // buttonEx4
            // 
            this.buttonEx4.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.buttonEx4.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.buttonEx4.BtnStyle = ButtonEx.ButtonStyle.Button4;
            this.buttonEx4.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.buttonEx4.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.buttonEx4.ButtonText = "9";
            this.buttonEx4.buttonValue = "9";
            this.buttonEx4.CornerRadius = 8;
            this.buttonEx4.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonEx4.ForeColor = System.Drawing.Color.Black;
            this.buttonEx4.ForeFont = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonEx4.Grp = 2;
            this.buttonEx4.Location = new System.Drawing.Point(147, 7);
            this.buttonEx4.Name = "buttonEx4";
            this.buttonEx4.Size = new System.Drawing.Size(62, 56);
            this.buttonEx4.TabIndex = 4;
            this.buttonEx4.TabStop = false;
            this.buttonEx4.Text = "群删";
            this.buttonEx4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonEx4.UseVisualStyleBackColor = false;
            // 
            // buttonEx11
            // 
            this.buttonEx11.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.buttonEx11.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.buttonEx11.BtnStyle = ButtonEx.ButtonStyle.Button4;
            this.buttonEx11.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.buttonEx11.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.buttonEx11.ButtonText = "2";
            this.buttonEx11.buttonValue = "2";
            this.buttonEx11.CornerRadius = 8;
            this.buttonEx11.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonEx11.ForeColor = System.Drawing.Color.Black;
            this.buttonEx11.ForeFont = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonEx11.Grp = 2;
            this.buttonEx11.Location = new System.Drawing.Point(78, 127);
            this.buttonEx11.Name = "buttonEx11";
            this.buttonEx11.Size = new System.Drawing.Size(62, 56);
            this.buttonEx11.TabIndex = 4;
            this.buttonEx11.TabStop = false;
            this.buttonEx11.Text = "群删";
            this.buttonEx11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonEx11.UseVisualStyleBackColor = false;
            // 
            // buttonEx10
            // 
            this.buttonEx10.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.buttonEx10.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.buttonEx10.BtnStyle = ButtonEx.ButtonStyle.Button4;
            this.buttonEx10.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.buttonEx10.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.buttonEx10.ButtonText = "1";
            this.buttonEx10.buttonValue = "1";
            this.buttonEx10.CornerRadius = 8;
            this.buttonEx10.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonEx10.ForeColor = System.Drawing.Color.Black;
            this.buttonEx10.ForeFont = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonEx10.Grp = 2;
            this.buttonEx10.Location = new System.Drawing.Point(9, 127);
            this.buttonEx10.Name = "buttonEx10";
            this.buttonEx10.Size = new System.Drawing.Size(62, 56);
            this.buttonEx10.TabIndex = 4;
            this.buttonEx10.TabStop = false;
            this.buttonEx10.Text = "群删";
            this.buttonEx10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonEx10.UseVisualStyleBackColor = false;
            // 
            // buttonEx7
            // 
            this.buttonEx7.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.buttonEx7.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.buttonEx7.BtnStyle = ButtonEx.ButtonStyle.Button4;
            this.buttonEx7.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.buttonEx7.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.buttonEx7.ButtonText = "5";
            this.buttonEx7.buttonValue = "5";
            this.buttonEx7.CornerRadius = 8;
            this.buttonEx7.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonEx7.ForeColor = System.Drawing.Color.Black;
            this.buttonEx7.ForeFont = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonEx7.Grp = 2;
            this.buttonEx7.Location = new System.Drawing.Point(78, 67);
            this.buttonEx7.Name = "buttonEx7";
            this.buttonEx7.Size = new System.Drawing.Size(62, 56);
            this.buttonEx7.TabIndex = 4;
            this.buttonEx7.TabStop = false;
            this.buttonEx7.Text = "群删";
            this.buttonEx7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonEx7.UseVisualStyleBackColor = false;
            // 
            // buttonEx6
            // 
            this.buttonEx6.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.buttonEx6.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.buttonEx6.BtnStyle = ButtonEx.ButtonStyle.Button4;
            this.buttonEx6.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.buttonEx6.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.buttonEx6.ButtonText = "4";
            this.buttonEx6.buttonValue = "4";
            this.buttonEx6.CornerRadius = 8;
            this.buttonEx6.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonEx6.ForeColor = System.Drawing.Color.Black;
            this.buttonEx6.ForeFont = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonEx6.Grp = 2;
            this.buttonEx6.Location = new System.Drawing.Point(9, 67);
            this.buttonEx6.Name = "buttonEx6";
            this.buttonEx6.Size = new System.Drawing.Size(62, 56);
            this.buttonEx6.TabIndex = 4;
            this.buttonEx6.TabStop = false;
            this.buttonEx6.Text = "群删";
            this.buttonEx6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonEx6.UseVisualStyleBackColor = false;
            // 
            // buttonEx3
            // 
            this.buttonEx3.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.buttonEx3.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.buttonEx3.BtnStyle = ButtonEx.ButtonStyle.Button4;
            this.buttonEx3.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.buttonEx3.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.buttonEx3.ButtonText = "8";
            this.buttonEx3.buttonValue = "8";
            this.buttonEx3.CornerRadius = 8;
            this.buttonEx3.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonEx3.ForeColor = System.Drawing.Color.Black;
            this.buttonEx3.ForeFont = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonEx3.Grp = 2;
            this.buttonEx3.Location = new System.Drawing.Point(78, 7);
            this.buttonEx3.Name = "buttonEx3";
            this.buttonEx3.Size = new System.Drawing.Size(62, 56);
            this.buttonEx3.TabIndex = 4;
            this.buttonEx3.TabStop = false;
            this.buttonEx3.Text = "群删";
            this.buttonEx3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonEx3.UseVisualStyleBackColor = false;
            // 
            // buttonEx2
            // 
            this.buttonEx2.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.buttonEx2.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.buttonEx2.BtnStyle = ButtonEx.ButtonStyle.Button4;
            this.buttonEx2.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.buttonEx2.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.buttonEx2.ButtonText = "7";
            this.buttonEx2.buttonValue = "7";
            this.buttonEx2.CornerRadius = 8;
            this.buttonEx2.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonEx2.ForeColor = System.Drawing.Color.Black;
            this.buttonEx2.ForeFont = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonEx2.Grp = 2;
            this.buttonEx2.Location = new System.Drawing.Point(9, 7);
            this.buttonEx2.Name = "buttonEx2";
            this.buttonEx2.Size = new System.Drawing.Size(62, 56);
            this.buttonEx2.TabIndex = 4;
            this.buttonEx2.TabStop = false;
            this.buttonEx2.Text = "群删";
            this.buttonEx2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonEx2.UseVisualStyleBackColor = false;
            // 
            // NumerKeyBoard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlKeyboard);
            this.Name = "NumerKeyBoard";
            this.Size = new System.Drawing.Size(287, 252);
            this.pnlKeyboard.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bntCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx2)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
