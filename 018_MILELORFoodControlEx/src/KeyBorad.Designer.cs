namespace MILELOR.Food.ControlEx
{
    partial class KeyBorad
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlNumKey = new System.Windows.Forms.Panel();
            this.pnlChar = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.bntdel = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.bntenter = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.bntspace = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.bntEsc = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.bntm = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.bntn = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.bntb = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.bntv = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.bntc = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.bntx = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.bntz = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.bntcap = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.bntcaps = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.bntl = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.bntk = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.bntj = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.bnth = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.bntg = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.bntf = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.bntd = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.bnts = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.bnta = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.bntp = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.bnto = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.bnti = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.bntu = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.bnty = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.bntt = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.bntr = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.bnte = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.bntw = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.bntq = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.pnlNum = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.bntexdel = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btn0 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btn3 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btn2 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btn1 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btn6 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btn5 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btn4 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btn9 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btn8 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btn7 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.bntpoint = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.pnlNumKey.SuspendLayout();
            this.pnlChar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bntdel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntenter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntspace)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntEsc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntb)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntv)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntx)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntz)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntcap)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntcaps)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntk)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntj)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntg)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntf)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnta)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnto)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnti)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnty)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnte)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntw)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntq)).BeginInit();
            this.pnlNum.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bntexdel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn0)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntpoint)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlNumKey
            // 
            this.pnlNumKey.BackColor = System.Drawing.Color.White;
            this.pnlNumKey.Controls.Add(this.pnlChar);
            this.pnlNumKey.Controls.Add(this.pnlNum);
            this.pnlNumKey.Location = new System.Drawing.Point(0, 0);
            this.pnlNumKey.Name = "pnlNumKey";
            this.pnlNumKey.Size = new System.Drawing.Size(731, 264);
            this.pnlNumKey.TabIndex = 10;
            // 
            // pnlChar
            // 
            this.pnlChar.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.pnlChar.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlChar.Controls.Add(this.bntdel);
            this.pnlChar.Controls.Add(this.bntenter);
            this.pnlChar.Controls.Add(this.bntspace);
            this.pnlChar.Controls.Add(this.bntEsc);
            this.pnlChar.Controls.Add(this.bntm);
            this.pnlChar.Controls.Add(this.bntn);
            this.pnlChar.Controls.Add(this.bntb);
            this.pnlChar.Controls.Add(this.bntv);
            this.pnlChar.Controls.Add(this.bntc);
            this.pnlChar.Controls.Add(this.bntx);
            this.pnlChar.Controls.Add(this.bntz);
            this.pnlChar.Controls.Add(this.bntcap);
            this.pnlChar.Controls.Add(this.bntcaps);
            this.pnlChar.Controls.Add(this.bntl);
            this.pnlChar.Controls.Add(this.bntk);
            this.pnlChar.Controls.Add(this.bntj);
            this.pnlChar.Controls.Add(this.bnth);
            this.pnlChar.Controls.Add(this.bntg);
            this.pnlChar.Controls.Add(this.bntf);
            this.pnlChar.Controls.Add(this.bntd);
            this.pnlChar.Controls.Add(this.bnts);
            this.pnlChar.Controls.Add(this.bnta);
            this.pnlChar.Controls.Add(this.bntp);
            this.pnlChar.Controls.Add(this.bnto);
            this.pnlChar.Controls.Add(this.bnti);
            this.pnlChar.Controls.Add(this.bntu);
            this.pnlChar.Controls.Add(this.bnty);
            this.pnlChar.Controls.Add(this.bntt);
            this.pnlChar.Controls.Add(this.bntr);
            this.pnlChar.Controls.Add(this.bnte);
            this.pnlChar.Controls.Add(this.bntw);
            this.pnlChar.Controls.Add(this.bntq);
            this.pnlChar.Location = new System.Drawing.Point(175, 0);
            this.pnlChar.Name = "pnlChar";
            this.pnlChar.Size = new System.Drawing.Size(556, 254);
            this.pnlChar.TabIndex = 36;
            // 
            // bntdel
            // 
            this.bntdel.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.bntdel.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.bntdel.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Button4;
            this.bntdel.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.bntdel.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.bntdel.ButtonText = "Del";
            this.bntdel.buttonValue = null;
            this.bntdel.CornerRadius = 8;
            this.bntdel.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntdel.ForeColor = System.Drawing.Color.Black;
            this.bntdel.ForeFont = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntdel.Grp = 2;
            this.bntdel.Location = new System.Drawing.Point(502, 188);
            this.bntdel.Name = "bntdel";
            this.bntdel.Size = new System.Drawing.Size(48, 52);
            this.bntdel.TabIndex = 66;
            this.bntdel.TabStop = false;
            this.bntdel.Tag = "Del";
            this.bntdel.Text = "Del";
            this.bntdel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bntdel.UseVisualStyleBackColor = false;
            // 
            // bntenter
            // 
            this.bntenter.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.bntenter.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.bntenter.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Button4;
            this.bntenter.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.bntenter.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.bntenter.ButtonText = "Enter";
            this.bntenter.buttonValue = null;
            this.bntenter.CornerRadius = 8;
            this.bntenter.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntenter.ForeColor = System.Drawing.Color.Black;
            this.bntenter.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntenter.Grp = 2;
            this.bntenter.Location = new System.Drawing.Point(392, 130);
            this.bntenter.Name = "bntenter";
            this.bntenter.Size = new System.Drawing.Size(103, 52);
            this.bntenter.TabIndex = 65;
            this.bntenter.TabStop = false;
            this.bntenter.Tag = "Enter";
            this.bntenter.Text = "Enter";
            this.bntenter.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bntenter.UseVisualStyleBackColor = false;
            // 
            // bntspace
            // 
            this.bntspace.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.bntspace.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.bntspace.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Button4;
            this.bntspace.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.bntspace.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.bntspace.ButtonText = "";
            this.bntspace.buttonValue = null;
            this.bntspace.CornerRadius = 8;
            this.bntspace.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntspace.ForeColor = System.Drawing.Color.Black;
            this.bntspace.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntspace.Grp = 2;
            this.bntspace.Location = new System.Drawing.Point(7, 188);
            this.bntspace.Name = "bntspace";
            this.bntspace.Size = new System.Drawing.Size(378, 52);
            this.bntspace.TabIndex = 64;
            this.bntspace.TabStop = false;
            this.bntspace.Tag = " ";
            this.bntspace.Text = " ";
            this.bntspace.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bntspace.UseVisualStyleBackColor = false;
            // 
            // bntEsc
            // 
            this.bntEsc.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.bntEsc.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.bntEsc.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Button4;
            this.bntEsc.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.bntEsc.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.bntEsc.ButtonText = "Esc";
            this.bntEsc.buttonValue = null;
            this.bntEsc.CornerRadius = 8;
            this.bntEsc.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntEsc.ForeColor = System.Drawing.Color.Black;
            this.bntEsc.ForeFont = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntEsc.Grp = 2;
            this.bntEsc.Location = new System.Drawing.Point(502, 130);
            this.bntEsc.Name = "bntEsc";
            this.bntEsc.Size = new System.Drawing.Size(48, 52);
            this.bntEsc.TabIndex = 63;
            this.bntEsc.TabStop = false;
            this.bntEsc.Tag = "Esc";
            this.bntEsc.Text = "Esc";
            this.bntEsc.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bntEsc.UseVisualStyleBackColor = false;
            // 
            // bntm
            // 
            this.bntm.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.bntm.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.bntm.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Button4;
            this.bntm.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.bntm.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.bntm.ButtonText = "M";
            this.bntm.buttonValue = null;
            this.bntm.CornerRadius = 8;
            this.bntm.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntm.ForeColor = System.Drawing.Color.Black;
            this.bntm.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntm.Grp = 2;
            this.bntm.Location = new System.Drawing.Point(337, 130);
            this.bntm.Name = "bntm";
            this.bntm.Size = new System.Drawing.Size(48, 52);
            this.bntm.TabIndex = 62;
            this.bntm.TabStop = false;
            this.bntm.Tag = "?";
            this.bntm.Text = "m";
            this.bntm.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bntm.UseVisualStyleBackColor = false;
            // 
            // bntn
            // 
            this.bntn.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.bntn.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.bntn.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Button4;
            this.bntn.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.bntn.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.bntn.ButtonText = "N";
            this.bntn.buttonValue = null;
            this.bntn.CornerRadius = 8;
            this.bntn.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntn.ForeColor = System.Drawing.Color.Black;
            this.bntn.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntn.Grp = 2;
            this.bntn.Location = new System.Drawing.Point(282, 130);
            this.bntn.Name = "bntn";
            this.bntn.Size = new System.Drawing.Size(48, 52);
            this.bntn.TabIndex = 61;
            this.bntn.TabStop = false;
            this.bntn.Tag = ",";
            this.bntn.Text = "n";
            this.bntn.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bntn.UseVisualStyleBackColor = false;
            // 
            // bntb
            // 
            this.bntb.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.bntb.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.bntb.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Button4;
            this.bntb.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.bntb.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.bntb.ButtonText = "B";
            this.bntb.buttonValue = null;
            this.bntb.CornerRadius = 8;
            this.bntb.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntb.ForeColor = System.Drawing.Color.Black;
            this.bntb.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntb.Grp = 2;
            this.bntb.Location = new System.Drawing.Point(227, 130);
            this.bntb.Name = "bntb";
            this.bntb.Size = new System.Drawing.Size(48, 52);
            this.bntb.TabIndex = 60;
            this.bntb.TabStop = false;
            this.bntb.Tag = ";";
            this.bntb.Text = "b";
            this.bntb.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bntb.UseVisualStyleBackColor = false;
            // 
            // bntv
            // 
            this.bntv.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.bntv.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.bntv.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Button4;
            this.bntv.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.bntv.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.bntv.ButtonText = "V";
            this.bntv.buttonValue = null;
            this.bntv.CornerRadius = 8;
            this.bntv.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntv.ForeColor = System.Drawing.Color.Black;
            this.bntv.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntv.Grp = 2;
            this.bntv.Location = new System.Drawing.Point(172, 130);
            this.bntv.Name = "bntv";
            this.bntv.Size = new System.Drawing.Size(48, 52);
            this.bntv.TabIndex = 59;
            this.bntv.TabStop = false;
            this.bntv.Tag = ":";
            this.bntv.Text = "v";
            this.bntv.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bntv.UseVisualStyleBackColor = false;
            // 
            // bntc
            // 
            this.bntc.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.bntc.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.bntc.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Button4;
            this.bntc.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.bntc.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.bntc.ButtonText = "C";
            this.bntc.buttonValue = null;
            this.bntc.CornerRadius = 8;
            this.bntc.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntc.ForeColor = System.Drawing.Color.Black;
            this.bntc.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntc.Grp = 2;
            this.bntc.Location = new System.Drawing.Point(117, 130);
            this.bntc.Name = "bntc";
            this.bntc.Size = new System.Drawing.Size(48, 52);
            this.bntc.TabIndex = 58;
            this.bntc.TabStop = false;
            this.bntc.Tag = "`";
            this.bntc.Text = "c";
            this.bntc.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bntc.UseVisualStyleBackColor = false;
            // 
            // bntx
            // 
            this.bntx.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.bntx.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.bntx.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Button4;
            this.bntx.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.bntx.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.bntx.ButtonText = "X";
            this.bntx.buttonValue = null;
            this.bntx.CornerRadius = 8;
            this.bntx.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntx.ForeColor = System.Drawing.Color.Black;
            this.bntx.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntx.Grp = 2;
            this.bntx.Location = new System.Drawing.Point(62, 130);
            this.bntx.Name = "bntx";
            this.bntx.Size = new System.Drawing.Size(48, 52);
            this.bntx.TabIndex = 57;
            this.bntx.TabStop = false;
            this.bntx.Tag = "'";
            this.bntx.Text = "x";
            this.bntx.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bntx.UseVisualStyleBackColor = false;
            // 
            // bntz
            // 
            this.bntz.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.bntz.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.bntz.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Button4;
            this.bntz.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.bntz.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.bntz.ButtonText = "Z";
            this.bntz.buttonValue = null;
            this.bntz.CornerRadius = 8;
            this.bntz.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntz.ForeColor = System.Drawing.Color.Black;
            this.bntz.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntz.Grp = 2;
            this.bntz.Location = new System.Drawing.Point(7, 130);
            this.bntz.Name = "bntz";
            this.bntz.Size = new System.Drawing.Size(48, 52);
            this.bntz.TabIndex = 56;
            this.bntz.TabStop = false;
            this.bntz.Tag = "!";
            this.bntz.Text = "z";
            this.bntz.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bntz.UseVisualStyleBackColor = false;
            // 
            // bntcap
            // 
            this.bntcap.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.bntcap.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.bntcap.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Button4;
            this.bntcap.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.bntcap.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.bntcap.ButtonText = "切换输入";
            this.bntcap.buttonValue = null;
            this.bntcap.CornerRadius = 8;
            this.bntcap.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntcap.ForeColor = System.Drawing.Color.Black;
            this.bntcap.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntcap.Grp = 2;
            this.bntcap.Location = new System.Drawing.Point(392, 188);
            this.bntcap.Name = "bntcap";
            this.bntcap.Size = new System.Drawing.Size(103, 52);
            this.bntcap.TabIndex = 55;
            this.bntcap.TabStop = false;
            this.bntcap.Tag = "  ";
            this.bntcap.Text = "大写";
            this.bntcap.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bntcap.UseVisualStyleBackColor = false;
            this.bntcap.Click += new System.EventHandler(this.bntcap_Click);
            // 
            // bntcaps
            // 
            this.bntcaps.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.bntcaps.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.bntcaps.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Button4;
            this.bntcaps.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.bntcaps.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.bntcaps.ButtonText = "小写";
            this.bntcaps.buttonValue = null;
            this.bntcaps.CornerRadius = 8;
            this.bntcaps.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntcaps.ForeColor = System.Drawing.Color.Black;
            this.bntcaps.ForeFont = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntcaps.Grp = 2;
            this.bntcaps.Location = new System.Drawing.Point(502, 73);
            this.bntcaps.Name = "bntcaps";
            this.bntcaps.Size = new System.Drawing.Size(48, 52);
            this.bntcaps.TabIndex = 54;
            this.bntcaps.TabStop = false;
            this.bntcaps.Tag = "_";
            this.bntcaps.Text = "切换输入";
            this.bntcaps.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bntcaps.UseVisualStyleBackColor = false;
            this.bntcaps.Click += new System.EventHandler(this.bntcaps_Click);
            // 
            // bntl
            // 
            this.bntl.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.bntl.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.bntl.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Button4;
            this.bntl.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.bntl.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.bntl.ButtonText = "L";
            this.bntl.buttonValue = null;
            this.bntl.CornerRadius = 8;
            this.bntl.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntl.ForeColor = System.Drawing.Color.Black;
            this.bntl.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntl.Grp = 2;
            this.bntl.Location = new System.Drawing.Point(447, 73);
            this.bntl.Name = "bntl";
            this.bntl.Size = new System.Drawing.Size(48, 52);
            this.bntl.TabIndex = 53;
            this.bntl.TabStop = false;
            this.bntl.Tag = ")";
            this.bntl.Text = "l";
            this.bntl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bntl.UseVisualStyleBackColor = false;
            // 
            // bntk
            // 
            this.bntk.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.bntk.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.bntk.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Button4;
            this.bntk.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.bntk.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.bntk.ButtonText = "K";
            this.bntk.buttonValue = null;
            this.bntk.CornerRadius = 8;
            this.bntk.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntk.ForeColor = System.Drawing.Color.Black;
            this.bntk.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntk.Grp = 2;
            this.bntk.Location = new System.Drawing.Point(392, 73);
            this.bntk.Name = "bntk";
            this.bntk.Size = new System.Drawing.Size(48, 52);
            this.bntk.TabIndex = 52;
            this.bntk.TabStop = false;
            this.bntk.Tag = "(";
            this.bntk.Text = "k";
            this.bntk.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bntk.UseVisualStyleBackColor = false;
            // 
            // bntj
            // 
            this.bntj.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.bntj.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.bntj.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Button4;
            this.bntj.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.bntj.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.bntj.ButtonText = "J";
            this.bntj.buttonValue = null;
            this.bntj.CornerRadius = 8;
            this.bntj.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntj.ForeColor = System.Drawing.Color.Black;
            this.bntj.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntj.Grp = 2;
            this.bntj.Location = new System.Drawing.Point(337, 73);
            this.bntj.Name = "bntj";
            this.bntj.Size = new System.Drawing.Size(48, 52);
            this.bntj.TabIndex = 51;
            this.bntj.TabStop = false;
            this.bntj.Tag = "*";
            this.bntj.Text = "j";
            this.bntj.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bntj.UseVisualStyleBackColor = false;
            // 
            // bnth
            // 
            this.bnth.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.bnth.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.bnth.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Button4;
            this.bnth.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.bnth.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.bnth.ButtonText = "H";
            this.bnth.buttonValue = null;
            this.bnth.CornerRadius = 8;
            this.bnth.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bnth.ForeColor = System.Drawing.Color.Black;
            this.bnth.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bnth.Grp = 2;
            this.bnth.Location = new System.Drawing.Point(282, 73);
            this.bnth.Name = "bnth";
            this.bnth.Size = new System.Drawing.Size(48, 52);
            this.bnth.TabIndex = 50;
            this.bnth.TabStop = false;
            this.bnth.Tag = "&";
            this.bnth.Text = "h";
            this.bnth.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bnth.UseVisualStyleBackColor = false;
            // 
            // bntg
            // 
            this.bntg.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.bntg.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.bntg.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Button4;
            this.bntg.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.bntg.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.bntg.ButtonText = "G";
            this.bntg.buttonValue = null;
            this.bntg.CornerRadius = 8;
            this.bntg.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntg.ForeColor = System.Drawing.Color.Black;
            this.bntg.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntg.Grp = 2;
            this.bntg.Location = new System.Drawing.Point(227, 73);
            this.bntg.Name = "bntg";
            this.bntg.Size = new System.Drawing.Size(48, 52);
            this.bntg.TabIndex = 49;
            this.bntg.TabStop = false;
            this.bntg.Tag = "^";
            this.bntg.Text = "g";
            this.bntg.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bntg.UseVisualStyleBackColor = false;
            // 
            // bntf
            // 
            this.bntf.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.bntf.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.bntf.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Button4;
            this.bntf.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.bntf.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.bntf.ButtonText = "F";
            this.bntf.buttonValue = null;
            this.bntf.CornerRadius = 8;
            this.bntf.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntf.ForeColor = System.Drawing.Color.Black;
            this.bntf.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntf.Grp = 2;
            this.bntf.Location = new System.Drawing.Point(172, 73);
            this.bntf.Name = "bntf";
            this.bntf.Size = new System.Drawing.Size(48, 52);
            this.bntf.TabIndex = 48;
            this.bntf.TabStop = false;
            this.bntf.Tag = "%";
            this.bntf.Text = "f";
            this.bntf.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bntf.UseVisualStyleBackColor = false;
            // 
            // bntd
            // 
            this.bntd.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.bntd.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.bntd.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Button4;
            this.bntd.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.bntd.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.bntd.ButtonText = "D";
            this.bntd.buttonValue = null;
            this.bntd.CornerRadius = 8;
            this.bntd.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntd.ForeColor = System.Drawing.Color.Black;
            this.bntd.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntd.Grp = 2;
            this.bntd.Location = new System.Drawing.Point(117, 73);
            this.bntd.Name = "bntd";
            this.bntd.Size = new System.Drawing.Size(48, 52);
            this.bntd.TabIndex = 47;
            this.bntd.TabStop = false;
            this.bntd.Tag = "$";
            this.bntd.Text = "d";
            this.bntd.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bntd.UseVisualStyleBackColor = false;
            // 
            // bnts
            // 
            this.bnts.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.bnts.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.bnts.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Button4;
            this.bnts.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.bnts.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.bnts.ButtonText = "S";
            this.bnts.buttonValue = null;
            this.bnts.CornerRadius = 8;
            this.bnts.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bnts.ForeColor = System.Drawing.Color.Black;
            this.bnts.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bnts.Grp = 2;
            this.bnts.Location = new System.Drawing.Point(62, 73);
            this.bnts.Name = "bnts";
            this.bnts.Size = new System.Drawing.Size(48, 52);
            this.bnts.TabIndex = 46;
            this.bnts.TabStop = false;
            this.bnts.Tag = "#";
            this.bnts.Text = "s";
            this.bnts.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bnts.UseVisualStyleBackColor = false;
            // 
            // bnta
            // 
            this.bnta.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.bnta.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.bnta.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Button4;
            this.bnta.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.bnta.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.bnta.ButtonText = "A";
            this.bnta.buttonValue = null;
            this.bnta.CornerRadius = 8;
            this.bnta.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bnta.ForeColor = System.Drawing.Color.Black;
            this.bnta.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bnta.Grp = 2;
            this.bnta.Location = new System.Drawing.Point(7, 73);
            this.bnta.Name = "bnta";
            this.bnta.Size = new System.Drawing.Size(48, 52);
            this.bnta.TabIndex = 45;
            this.bnta.TabStop = false;
            this.bnta.Tag = "@";
            this.bnta.Text = "a";
            this.bnta.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bnta.UseVisualStyleBackColor = false;
            // 
            // bntp
            // 
            this.bntp.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.bntp.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.bntp.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Button4;
            this.bntp.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.bntp.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.bntp.ButtonText = "P";
            this.bntp.buttonValue = null;
            this.bntp.CornerRadius = 8;
            this.bntp.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntp.ForeColor = System.Drawing.Color.Black;
            this.bntp.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntp.Grp = 2;
            this.bntp.Location = new System.Drawing.Point(502, 15);
            this.bntp.Name = "bntp";
            this.bntp.Size = new System.Drawing.Size(48, 52);
            this.bntp.TabIndex = 44;
            this.bntp.TabStop = false;
            this.bntp.Tag = "0";
            this.bntp.Text = "p";
            this.bntp.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bntp.UseVisualStyleBackColor = false;
            // 
            // bnto
            // 
            this.bnto.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.bnto.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.bnto.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Button4;
            this.bnto.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.bnto.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.bnto.ButtonText = "O";
            this.bnto.buttonValue = null;
            this.bnto.CornerRadius = 8;
            this.bnto.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bnto.ForeColor = System.Drawing.Color.Black;
            this.bnto.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bnto.Grp = 2;
            this.bnto.Location = new System.Drawing.Point(447, 15);
            this.bnto.Name = "bnto";
            this.bnto.Size = new System.Drawing.Size(48, 52);
            this.bnto.TabIndex = 43;
            this.bnto.TabStop = false;
            this.bnto.Tag = "9";
            this.bnto.Text = "o";
            this.bnto.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bnto.UseVisualStyleBackColor = false;
            // 
            // bnti
            // 
            this.bnti.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.bnti.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.bnti.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Button4;
            this.bnti.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.bnti.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.bnti.ButtonText = "I";
            this.bnti.buttonValue = null;
            this.bnti.CornerRadius = 8;
            this.bnti.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bnti.ForeColor = System.Drawing.Color.Black;
            this.bnti.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bnti.Grp = 2;
            this.bnti.Location = new System.Drawing.Point(392, 15);
            this.bnti.Name = "bnti";
            this.bnti.Size = new System.Drawing.Size(48, 52);
            this.bnti.TabIndex = 42;
            this.bnti.TabStop = false;
            this.bnti.Tag = "8";
            this.bnti.Text = "i";
            this.bnti.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bnti.UseVisualStyleBackColor = false;
            // 
            // bntu
            // 
            this.bntu.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.bntu.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.bntu.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Button4;
            this.bntu.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.bntu.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.bntu.ButtonText = "U";
            this.bntu.buttonValue = null;
            this.bntu.CornerRadius = 8;
            this.bntu.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntu.ForeColor = System.Drawing.Color.Black;
            this.bntu.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntu.Grp = 2;
            this.bntu.Location = new System.Drawing.Point(337, 15);
            this.bntu.Name = "bntu";
            this.bntu.Size = new System.Drawing.Size(48, 52);
            this.bntu.TabIndex = 41;
            this.bntu.TabStop = false;
            this.bntu.Tag = "7";
            this.bntu.Text = "u";
            this.bntu.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bntu.UseVisualStyleBackColor = false;
            // 
            // bnty
            // 
            this.bnty.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.bnty.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.bnty.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Button4;
            this.bnty.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.bnty.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.bnty.ButtonText = "Y";
            this.bnty.buttonValue = null;
            this.bnty.CornerRadius = 8;
            this.bnty.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bnty.ForeColor = System.Drawing.Color.Black;
            this.bnty.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bnty.Grp = 2;
            this.bnty.Location = new System.Drawing.Point(282, 15);
            this.bnty.Name = "bnty";
            this.bnty.Size = new System.Drawing.Size(48, 52);
            this.bnty.TabIndex = 40;
            this.bnty.TabStop = false;
            this.bnty.Tag = "6";
            this.bnty.Text = "y";
            this.bnty.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bnty.UseVisualStyleBackColor = false;
            // 
            // bntt
            // 
            this.bntt.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.bntt.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.bntt.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Button4;
            this.bntt.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.bntt.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.bntt.ButtonText = "T";
            this.bntt.buttonValue = null;
            this.bntt.CornerRadius = 8;
            this.bntt.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntt.ForeColor = System.Drawing.Color.Black;
            this.bntt.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntt.Grp = 2;
            this.bntt.Location = new System.Drawing.Point(227, 15);
            this.bntt.Name = "bntt";
            this.bntt.Size = new System.Drawing.Size(48, 52);
            this.bntt.TabIndex = 39;
            this.bntt.TabStop = false;
            this.bntt.Tag = "5";
            this.bntt.Text = "t";
            this.bntt.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bntt.UseVisualStyleBackColor = false;
            // 
            // bntr
            // 
            this.bntr.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.bntr.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.bntr.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Button4;
            this.bntr.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.bntr.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.bntr.ButtonText = "R";
            this.bntr.buttonValue = null;
            this.bntr.CornerRadius = 8;
            this.bntr.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntr.ForeColor = System.Drawing.Color.Black;
            this.bntr.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntr.Grp = 2;
            this.bntr.Location = new System.Drawing.Point(172, 15);
            this.bntr.Name = "bntr";
            this.bntr.Size = new System.Drawing.Size(48, 52);
            this.bntr.TabIndex = 38;
            this.bntr.TabStop = false;
            this.bntr.Tag = "4";
            this.bntr.Text = "r";
            this.bntr.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bntr.UseVisualStyleBackColor = false;
            // 
            // bnte
            // 
            this.bnte.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.bnte.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.bnte.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Button4;
            this.bnte.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.bnte.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.bnte.ButtonText = "E";
            this.bnte.buttonValue = null;
            this.bnte.CornerRadius = 8;
            this.bnte.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bnte.ForeColor = System.Drawing.Color.Black;
            this.bnte.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bnte.Grp = 2;
            this.bnte.Location = new System.Drawing.Point(117, 15);
            this.bnte.Name = "bnte";
            this.bnte.Size = new System.Drawing.Size(48, 52);
            this.bnte.TabIndex = 37;
            this.bnte.TabStop = false;
            this.bnte.Tag = "3";
            this.bnte.Text = "e";
            this.bnte.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bnte.UseVisualStyleBackColor = false;
            // 
            // bntw
            // 
            this.bntw.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.bntw.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.bntw.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Button4;
            this.bntw.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.bntw.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.bntw.ButtonText = "W";
            this.bntw.buttonValue = null;
            this.bntw.CornerRadius = 8;
            this.bntw.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntw.ForeColor = System.Drawing.Color.Black;
            this.bntw.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntw.Grp = 2;
            this.bntw.Location = new System.Drawing.Point(62, 15);
            this.bntw.Name = "bntw";
            this.bntw.Size = new System.Drawing.Size(48, 52);
            this.bntw.TabIndex = 36;
            this.bntw.TabStop = false;
            this.bntw.Tag = "2";
            this.bntw.Text = "w";
            this.bntw.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bntw.UseVisualStyleBackColor = false;
            // 
            // bntq
            // 
            this.bntq.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.bntq.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.bntq.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Button4;
            this.bntq.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.bntq.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.bntq.ButtonText = "Q";
            this.bntq.buttonValue = null;
            this.bntq.CornerRadius = 8;
            this.bntq.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntq.ForeColor = System.Drawing.Color.Black;
            this.bntq.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntq.Grp = 2;
            this.bntq.Location = new System.Drawing.Point(7, 15);
            this.bntq.Name = "bntq";
            this.bntq.Size = new System.Drawing.Size(48, 52);
            this.bntq.TabIndex = 35;
            this.bntq.TabStop = false;
            this.bntq.Tag = "1";
            this.bntq.Text = "q";
            this.bntq.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bntq.UseVisualStyleBackColor = false;
            // 
            // pnlNum
            // 
            this.pnlNum.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.pnlNum.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlNum.Controls.Add(this.bntexdel);
            this.pnlNum.Controls.Add(this.btn0);
            this.pnlNum.Controls.Add(this.btn3);
            this.pnlNum.Controls.Add(this.btn2);
            this.pnlNum.Controls.Add(this.btn1);
            this.pnlNum.Controls.Add(this.btn6);
            this.pnlNum.Controls.Add(this.btn5);
            this.pnlNum.Controls.Add(this.btn4);
            this.pnlNum.Controls.Add(this.btn9);
            this.pnlNum.Controls.Add(this.btn8);
            this.pnlNum.Controls.Add(this.btn7);
            this.pnlNum.Controls.Add(this.bntpoint);
            this.pnlNum.Location = new System.Drawing.Point(0, 0);
            this.pnlNum.Name = "pnlNum";
            this.pnlNum.Size = new System.Drawing.Size(176, 254);
            this.pnlNum.TabIndex = 35;
            // 
            // bntexdel
            // 
            this.bntexdel.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.bntexdel.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.bntexdel.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Button4;
            this.bntexdel.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.bntexdel.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.bntexdel.ButtonText = ",";
            this.bntexdel.buttonValue = null;
            this.bntexdel.CornerRadius = 8;
            this.bntexdel.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntexdel.ForeColor = System.Drawing.Color.Black;
            this.bntexdel.ForeFont = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntexdel.Grp = 2;
            this.bntexdel.Location = new System.Drawing.Point(119, 188);
            this.bntexdel.Name = "bntexdel";
            this.bntexdel.Size = new System.Drawing.Size(48, 52);
            this.bntexdel.TabIndex = 58;
            this.bntexdel.TabStop = false;
            this.bntexdel.Tag = ",";
            this.bntexdel.Text = ",";
            this.bntexdel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bntexdel.UseVisualStyleBackColor = false;
            // 
            // btn0
            // 
            this.btn0.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btn0.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btn0.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Button4;
            this.btn0.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.btn0.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.btn0.ButtonText = "0";
            this.btn0.buttonValue = null;
            this.btn0.CornerRadius = 8;
            this.btn0.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn0.ForeColor = System.Drawing.Color.Black;
            this.btn0.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn0.Grp = 2;
            this.btn0.Location = new System.Drawing.Point(9, 188);
            this.btn0.Name = "btn0";
            this.btn0.Size = new System.Drawing.Size(48, 52);
            this.btn0.TabIndex = 57;
            this.btn0.TabStop = false;
            this.btn0.Tag = "0";
            this.btn0.Text = "0";
            this.btn0.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn0.UseVisualStyleBackColor = false;
            // 
            // btn3
            // 
            this.btn3.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btn3.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btn3.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Button4;
            this.btn3.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.btn3.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.btn3.ButtonText = "3";
            this.btn3.buttonValue = null;
            this.btn3.CornerRadius = 8;
            this.btn3.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn3.ForeColor = System.Drawing.Color.Black;
            this.btn3.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn3.Grp = 2;
            this.btn3.Location = new System.Drawing.Point(119, 130);
            this.btn3.Name = "btn3";
            this.btn3.Size = new System.Drawing.Size(48, 52);
            this.btn3.TabIndex = 56;
            this.btn3.TabStop = false;
            this.btn3.Tag = "3";
            this.btn3.Text = "3";
            this.btn3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn3.UseVisualStyleBackColor = false;
            // 
            // btn2
            // 
            this.btn2.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btn2.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btn2.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Button4;
            this.btn2.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.btn2.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.btn2.ButtonText = "2";
            this.btn2.buttonValue = null;
            this.btn2.CornerRadius = 8;
            this.btn2.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn2.ForeColor = System.Drawing.Color.Black;
            this.btn2.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn2.Grp = 2;
            this.btn2.Location = new System.Drawing.Point(64, 130);
            this.btn2.Name = "btn2";
            this.btn2.Size = new System.Drawing.Size(48, 52);
            this.btn2.TabIndex = 55;
            this.btn2.TabStop = false;
            this.btn2.Tag = "2";
            this.btn2.Text = "2";
            this.btn2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn2.UseVisualStyleBackColor = false;
            // 
            // btn1
            // 
            this.btn1.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btn1.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btn1.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Button4;
            this.btn1.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.btn1.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.btn1.ButtonText = "1";
            this.btn1.buttonValue = null;
            this.btn1.CornerRadius = 8;
            this.btn1.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn1.ForeColor = System.Drawing.Color.Black;
            this.btn1.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn1.Grp = 2;
            this.btn1.Location = new System.Drawing.Point(9, 130);
            this.btn1.Name = "btn1";
            this.btn1.Size = new System.Drawing.Size(48, 52);
            this.btn1.TabIndex = 54;
            this.btn1.TabStop = false;
            this.btn1.Tag = "1";
            this.btn1.Text = "1";
            this.btn1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn1.UseVisualStyleBackColor = false;
            // 
            // btn6
            // 
            this.btn6.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btn6.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btn6.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Button4;
            this.btn6.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.btn6.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.btn6.ButtonText = "6";
            this.btn6.buttonValue = null;
            this.btn6.CornerRadius = 8;
            this.btn6.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn6.ForeColor = System.Drawing.Color.Black;
            this.btn6.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn6.Grp = 2;
            this.btn6.Location = new System.Drawing.Point(119, 73);
            this.btn6.Name = "btn6";
            this.btn6.Size = new System.Drawing.Size(48, 52);
            this.btn6.TabIndex = 53;
            this.btn6.TabStop = false;
            this.btn6.Tag = "6";
            this.btn6.Text = "6";
            this.btn6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn6.UseVisualStyleBackColor = false;
            // 
            // btn5
            // 
            this.btn5.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btn5.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btn5.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Button4;
            this.btn5.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.btn5.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.btn5.ButtonText = "5";
            this.btn5.buttonValue = null;
            this.btn5.CornerRadius = 8;
            this.btn5.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn5.ForeColor = System.Drawing.Color.Black;
            this.btn5.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn5.Grp = 2;
            this.btn5.Location = new System.Drawing.Point(64, 73);
            this.btn5.Name = "btn5";
            this.btn5.Size = new System.Drawing.Size(48, 52);
            this.btn5.TabIndex = 52;
            this.btn5.TabStop = false;
            this.btn5.Tag = "5";
            this.btn5.Text = "5";
            this.btn5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn5.UseVisualStyleBackColor = false;
            // 
            // btn4
            // 
            this.btn4.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btn4.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btn4.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Button4;
            this.btn4.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.btn4.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.btn4.ButtonText = "4";
            this.btn4.buttonValue = null;
            this.btn4.CornerRadius = 8;
            this.btn4.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn4.ForeColor = System.Drawing.Color.Black;
            this.btn4.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn4.Grp = 2;
            this.btn4.Location = new System.Drawing.Point(9, 73);
            this.btn4.Name = "btn4";
            this.btn4.Size = new System.Drawing.Size(48, 52);
            this.btn4.TabIndex = 51;
            this.btn4.TabStop = false;
            this.btn4.Tag = "4";
            this.btn4.Text = "4";
            this.btn4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn4.UseVisualStyleBackColor = false;
            // 
            // btn9
            // 
            this.btn9.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btn9.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btn9.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Button4;
            this.btn9.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.btn9.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.btn9.ButtonText = "9";
            this.btn9.buttonValue = null;
            this.btn9.CornerRadius = 8;
            this.btn9.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn9.ForeColor = System.Drawing.Color.Black;
            this.btn9.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn9.Grp = 2;
            this.btn9.Location = new System.Drawing.Point(119, 15);
            this.btn9.Name = "btn9";
            this.btn9.Size = new System.Drawing.Size(48, 52);
            this.btn9.TabIndex = 50;
            this.btn9.TabStop = false;
            this.btn9.Tag = "9";
            this.btn9.Text = "9";
            this.btn9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn9.UseVisualStyleBackColor = false;
            // 
            // btn8
            // 
            this.btn8.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btn8.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btn8.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Button4;
            this.btn8.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.btn8.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.btn8.ButtonText = "8";
            this.btn8.buttonValue = null;
            this.btn8.CornerRadius = 8;
            this.btn8.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn8.ForeColor = System.Drawing.Color.Black;
            this.btn8.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn8.Grp = 2;
            this.btn8.Location = new System.Drawing.Point(64, 15);
            this.btn8.Name = "btn8";
            this.btn8.Size = new System.Drawing.Size(48, 52);
            this.btn8.TabIndex = 49;
            this.btn8.TabStop = false;
            this.btn8.Tag = "8";
            this.btn8.Text = "8";
            this.btn8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn8.UseVisualStyleBackColor = false;
            // 
            // btn7
            // 
            this.btn7.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btn7.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btn7.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Button4;
            this.btn7.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.btn7.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.btn7.ButtonText = "7";
            this.btn7.buttonValue = null;
            this.btn7.CornerRadius = 8;
            this.btn7.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn7.ForeColor = System.Drawing.Color.Black;
            this.btn7.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn7.Grp = 2;
            this.btn7.Location = new System.Drawing.Point(9, 15);
            this.btn7.Name = "btn7";
            this.btn7.Size = new System.Drawing.Size(48, 52);
            this.btn7.TabIndex = 48;
            this.btn7.TabStop = false;
            this.btn7.Tag = "7";
            this.btn7.Text = "7";
            this.btn7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn7.UseVisualStyleBackColor = false;
            // 
            // bntpoint
            // 
            this.bntpoint.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.bntpoint.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.bntpoint.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Button4;
            this.bntpoint.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.bntpoint.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.bntpoint.ButtonText = ".";
            this.bntpoint.buttonValue = null;
            this.bntpoint.CornerRadius = 8;
            this.bntpoint.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntpoint.ForeColor = System.Drawing.Color.Black;
            this.bntpoint.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntpoint.Grp = 2;
            this.bntpoint.Location = new System.Drawing.Point(64, 188);
            this.bntpoint.Name = "bntpoint";
            this.bntpoint.Size = new System.Drawing.Size(48, 52);
            this.bntpoint.TabIndex = 47;
            this.bntpoint.TabStop = false;
            this.bntpoint.Tag = ".";
            this.bntpoint.Text = ".";
            this.bntpoint.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bntpoint.UseVisualStyleBackColor = false;
            // 
            // KeyBorad
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.pnlNumKey);
            this.Name = "KeyBorad";
            this.Size = new System.Drawing.Size(731, 264);
            this.Load += new System.EventHandler(this.KeyBorad_Load);
            this.pnlNumKey.ResumeLayout(false);
            this.pnlChar.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bntdel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntenter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntspace)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntEsc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntb)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntv)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntx)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntz)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntcap)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntcaps)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntk)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntj)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntg)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntf)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnta)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnto)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnti)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnty)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnte)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntw)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntq)).EndInit();
            this.pnlNum.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bntexdel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn0)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntpoint)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlNumKey;
        private PanelEx pnlChar;
        private ButtonEx bntdel;
        private ButtonEx bntenter;
        private ButtonEx bntspace;
        private ButtonEx bntEsc;
        private ButtonEx bntm;
        private ButtonEx bntn;
        private ButtonEx bntb;
        private ButtonEx bntv;
        private ButtonEx bntc;
        private ButtonEx bntx;
        private ButtonEx bntz;
        private ButtonEx bntcap;
        private ButtonEx bntcaps;
        private ButtonEx bntl;
        private ButtonEx bntk;
        private ButtonEx bntj;
        private ButtonEx bnth;
        private ButtonEx bntg;
        private ButtonEx bntf;
        private ButtonEx bntd;
        private ButtonEx bnts;
        private ButtonEx bnta;
        private ButtonEx bntp;
        private ButtonEx bnto;
        private ButtonEx bnti;
        private ButtonEx bntu;
        private ButtonEx bnty;
        private ButtonEx bntt;
        private ButtonEx bntr;
        private ButtonEx bnte;
        private ButtonEx bntw;
        private ButtonEx bntq;
        private PanelEx pnlNum;
        private ButtonEx bntexdel;
        private ButtonEx btn0;
        private ButtonEx btn3;
        private ButtonEx btn2;
        private ButtonEx btn1;
        private ButtonEx btn6;
        private ButtonEx btn5;
        private ButtonEx btn4;
        private ButtonEx btn9;
        private ButtonEx btn8;
        private ButtonEx btn7;
        private ButtonEx bntpoint;
    }
}
