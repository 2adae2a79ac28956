namespace MILELOR.Cloud.POS.ControlEx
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

        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnShift = new Bntex();
            this.bntesc = new Bntex();
            this.bntenter = new Bntex();
            this.bntpoint = new Bntex();
            this.bntspace = new Bntex();
            this.bntnum = new Bntex();
            this.bntdel = new Bntex();
            this.bntm = new Bntex();
            this.bntn = new Bntex();
            this.bntb = new Bntex();
            this.bntv = new Bntex();
            this.bntc = new Bntex();
            this.bntx = new Bntex();
            this.bntz = new Bntex();
            this.bntcaps = new Bntex();
            this.bntex1 = new Bntex();
            this.bntl = new Bntex();
            this.bntk = new Bntex();
            this.bntj = new Bntex();
            this.bnth = new Bntex();
            this.bntg = new Bntex();
            this.bntf = new Bntex();
            this.bntd = new Bntex();
            this.bnts = new Bntex();
            this.bnta = new Bntex();
            this.bntp = new Bntex();
            this.bnto = new Bntex();
            this.bnti = new Bntex();
            this.bntu = new Bntex();
            this.bnty = new Bntex();
            this.bntt = new Bntex();
            this.bntr = new Bntex();
            this.bnte = new Bntex();
            this.bntw = new Bntex();
            this.bntq = new Bntex();
            this.bnt32 = new Bntex();
            this.bnt31 = new Bntex();
            this.bnt15 = new Bntex();
            this.bnt30 = new Bntex();
            this.bnt29 = new Bntex();
            this.bnt28 = new Bntex();
            this.bnt27 = new Bntex();
            this.bnt25 = new Bntex();
            this.bnt24 = new Bntex();
            this.bnt23 = new Bntex();
            this.bnt22 = new Bntex();
            this.bnt10 = new Bntex();
            this.bnt20 = new Bntex();
            this.bnt21 = new Bntex();
            this.bnt19 = new Bntex();
            this.bnt18 = new Bntex();
            this.bnt17 = new Bntex();
            this.bnt16 = new Bntex();
            this.bnt26 = new Bntex();
            this.bnt14 = new Bntex();
            this.bnt13 = new Bntex();
            this.bnt12 = new Bntex();
            this.bnt11 = new Bntex();
            this.bnt0 = new Bntex();
            this.bnt9 = new Bntex();
            this.bnt8 = new Bntex();
            this.bnt7 = new Bntex();
            this.bnt6 = new Bntex();
            this.bnt5 = new Bntex();
            this.bnt4 = new Bntex();
            this.bnt3 = new Bntex();
            this.bnt2 = new Bntex();
            this.bnt1 = new Bntex();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnShift)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntesc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntenter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntpoint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntspace)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntnum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntdel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntb)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntv)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntx)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntz)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntcaps)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntex1)).BeginInit();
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
            ((System.ComponentModel.ISupportInitialize)(this.bnt32)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnt31)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnt15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnt30)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnt29)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnt28)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnt27)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnt25)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnt24)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnt23)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnt22)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnt10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnt20)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnt21)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnt19)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnt18)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnt17)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnt16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnt26)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnt14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnt13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnt12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnt11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnt0)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnt9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnt8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnt7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnt6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnt5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnt4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnt3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnt2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnt1)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.panel1.Controls.Add(this.btnShift);
            this.panel1.Controls.Add(this.bntesc);
            this.panel1.Controls.Add(this.bntenter);
            this.panel1.Controls.Add(this.bntpoint);
            this.panel1.Controls.Add(this.bntspace);
            this.panel1.Controls.Add(this.bntnum);
            this.panel1.Controls.Add(this.bntdel);
            this.panel1.Controls.Add(this.bntm);
            this.panel1.Controls.Add(this.bntn);
            this.panel1.Controls.Add(this.bntb);
            this.panel1.Controls.Add(this.bntv);
            this.panel1.Controls.Add(this.bntc);
            this.panel1.Controls.Add(this.bntx);
            this.panel1.Controls.Add(this.bntz);
            this.panel1.Controls.Add(this.bntcaps);
            this.panel1.Controls.Add(this.bntex1);
            this.panel1.Controls.Add(this.bntl);
            this.panel1.Controls.Add(this.bntk);
            this.panel1.Controls.Add(this.bntj);
            this.panel1.Controls.Add(this.bnth);
            this.panel1.Controls.Add(this.bntg);
            this.panel1.Controls.Add(this.bntf);
            this.panel1.Controls.Add(this.bntd);
            this.panel1.Controls.Add(this.bnts);
            this.panel1.Controls.Add(this.bnta);
            this.panel1.Controls.Add(this.bntp);
            this.panel1.Controls.Add(this.bnto);
            this.panel1.Controls.Add(this.bnti);
            this.panel1.Controls.Add(this.bntu);
            this.panel1.Controls.Add(this.bnty);
            this.panel1.Controls.Add(this.bntt);
            this.panel1.Controls.Add(this.bntr);
            this.panel1.Controls.Add(this.bnte);
            this.panel1.Controls.Add(this.bntw);
            this.panel1.Controls.Add(this.bntq);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(627, 241);
            this.panel1.TabIndex = 10;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.bnt32);
            this.panel2.Controls.Add(this.bnt31);
            this.panel2.Controls.Add(this.bnt15);
            this.panel2.Controls.Add(this.bnt30);
            this.panel2.Controls.Add(this.bnt29);
            this.panel2.Controls.Add(this.bnt28);
            this.panel2.Controls.Add(this.bnt27);
            this.panel2.Controls.Add(this.bnt25);
            this.panel2.Controls.Add(this.bnt24);
            this.panel2.Controls.Add(this.bnt23);
            this.panel2.Controls.Add(this.bnt22);
            this.panel2.Controls.Add(this.bnt10);
            this.panel2.Controls.Add(this.bnt20);
            this.panel2.Controls.Add(this.bnt21);
            this.panel2.Controls.Add(this.bnt19);
            this.panel2.Controls.Add(this.bnt18);
            this.panel2.Controls.Add(this.bnt17);
            this.panel2.Controls.Add(this.bnt16);
            this.panel2.Controls.Add(this.bnt26);
            this.panel2.Controls.Add(this.bnt14);
            this.panel2.Controls.Add(this.bnt13);
            this.panel2.Controls.Add(this.bnt12);
            this.panel2.Controls.Add(this.bnt11);
            this.panel2.Controls.Add(this.bnt0);
            this.panel2.Controls.Add(this.bnt9);
            this.panel2.Controls.Add(this.bnt8);
            this.panel2.Controls.Add(this.bnt7);
            this.panel2.Controls.Add(this.bnt6);
            this.panel2.Controls.Add(this.bnt5);
            this.panel2.Controls.Add(this.bnt4);
            this.panel2.Controls.Add(this.bnt3);
            this.panel2.Controls.Add(this.bnt2);
            this.panel2.Controls.Add(this.bnt1);
            this.panel2.Location = new System.Drawing.Point(3, 255);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(632, 245);
            this.panel2.TabIndex = 11;
            // 
            // btnShift
            // 
            this.btnShift.BorderColor = System.Drawing.Color.Transparent;
            this.btnShift.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnShift.BtnStyle = Bntex.ButtonStyle.Default;
            this.btnShift.ButtonGotColor = System.Drawing.Color.FromArgb(153, 147, 145);
            this.btnShift.ButtonLostColor = System.Drawing.Color.FromArgb(100, 100, 100);
            this.btnShift.ButtonText = "中英切换";
            this.btnShift.CornerRadius = 8;
            this.btnShift.EnterColor = System.Drawing.Color.Green;
            this.btnShift.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnShift.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnShift.ForeFont = new System.Drawing.Font("微软雅黑", 9F);
            this.btnShift.Grp = 2;
            this.btnShift.HotKey = "";
            this.btnShift.IsPay = "0";
            this.btnShift.Location = new System.Drawing.Point(5, 126);
            this.btnShift.Name = "btnShift";
            this.btnShift.Size = new System.Drawing.Size(48, 52);
            this.btnShift.TabIndex = 35;
            this.btnShift.TabStop = false;
            this.btnShift.Tag = "Shift";
            this.btnShift.Text = "大写";
            this.btnShift.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnShift.Click += new System.EventHandler(this.btnShift_Click);
            // 
            // bntesc
            // 
            this.bntesc.BorderColor = System.Drawing.Color.Transparent;
            this.bntesc.BorderType = System.Windows.Forms.DockStyle.None;
            this.bntesc.BtnStyle = Bntex.ButtonStyle.Default;
            this.bntesc.ButtonGotColor = System.Drawing.Color.FromArgb(153, 147, 145);
            this.bntesc.ButtonLostColor = System.Drawing.Color.FromArgb(100, 100, 100);
            this.bntesc.ButtonText = "Esc";
            this.bntesc.CornerRadius = 8;
            this.bntesc.EnterColor = System.Drawing.Color.Green;
            this.bntesc.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntesc.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.bntesc.ForeFont = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Bold);
            this.bntesc.Grp = 2;
            this.bntesc.HotKey = "";
            this.bntesc.IsPay = "0";
            this.bntesc.Location = new System.Drawing.Point(572, 184);
            this.bntesc.Name = "bntesc";
            this.bntesc.Size = new System.Drawing.Size(48, 52);
            this.bntesc.TabIndex = 34;
            this.bntesc.TabStop = false;
            this.bntesc.Tag = "Esc";
            this.bntesc.Text = ".";
            this.bntesc.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bntesc.Click += new System.EventHandler(this.bntesc_Click);
            // 
            // bntenter
            // 
            this.bntenter.BorderColor = System.Drawing.Color.Transparent;
            this.bntenter.BorderType = System.Windows.Forms.DockStyle.None;
            this.bntenter.BtnStyle = Bntex.ButtonStyle.Default;
            this.bntenter.ButtonGotColor = System.Drawing.Color.FromArgb(153, 147, 145);
            this.bntenter.ButtonLostColor = System.Drawing.Color.FromArgb(100, 100, 100);
            this.bntenter.ButtonText = "Enter";
            this.bntenter.CornerRadius = 8;
            this.bntenter.EnterColor = System.Drawing.Color.Green;
            this.bntenter.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntenter.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.bntenter.ForeFont = new System.Drawing.Font("微软雅黑", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntenter.Grp = 2;
            this.bntenter.HotKey = "";
            this.bntenter.IsPay = "0";
            this.bntenter.Location = new System.Drawing.Point(446, 184);
            this.bntenter.Name = "bntenter";
            this.bntenter.Size = new System.Drawing.Size(111, 52);
            this.bntenter.TabIndex = 33;
            this.bntenter.TabStop = false;
            this.bntenter.Tag = "Enter";
            this.bntenter.Text = "Enter";
            this.bntenter.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // bntpoint
            // 
            this.bntpoint.BorderColor = System.Drawing.Color.Transparent;
            this.bntpoint.BorderType = System.Windows.Forms.DockStyle.None;
            this.bntpoint.BtnStyle = Bntex.ButtonStyle.Default;
            this.bntpoint.ButtonGotColor = System.Drawing.Color.FromArgb(153, 147, 145);
            this.bntpoint.ButtonLostColor = System.Drawing.Color.FromArgb(100, 100, 100);
            this.bntpoint.ButtonText = ".";
            this.bntpoint.CornerRadius = 8;
            this.bntpoint.EnterColor = System.Drawing.Color.Green;
            this.bntpoint.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntpoint.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.bntpoint.ForeFont = new System.Drawing.Font("微软雅黑", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntpoint.Grp = 2;
            this.bntpoint.HotKey = "";
            this.bntpoint.IsPay = "0";
            this.bntpoint.Location = new System.Drawing.Point(131, 184);
            this.bntpoint.Name = "bntpoint";
            this.bntpoint.Size = new System.Drawing.Size(48, 52);
            this.bntpoint.TabIndex = 32;
            this.bntpoint.TabStop = false;
            this.bntpoint.Tag = ".";
            this.bntpoint.Text = ".";
            this.bntpoint.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // bntspace
            // 
            this.bntspace.BorderColor = System.Drawing.Color.Transparent;
            this.bntspace.BorderType = System.Windows.Forms.DockStyle.None;
            this.bntspace.BtnStyle = Bntex.ButtonStyle.Default;
            this.bntspace.ButtonGotColor = System.Drawing.Color.FromArgb(153, 147, 145);
            this.bntspace.ButtonLostColor = System.Drawing.Color.FromArgb(100, 100, 100);
            this.bntspace.ButtonText = " ";
            this.bntspace.CornerRadius = 8;
            this.bntspace.EnterColor = System.Drawing.Color.Green;
            this.bntspace.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntspace.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.bntspace.ForeFont = new System.Drawing.Font("微软雅黑", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntspace.Grp = 2;
            this.bntspace.HotKey = "";
            this.bntspace.IsPay = "0";
            this.bntspace.Location = new System.Drawing.Point(194, 184);
            this.bntspace.Name = "bntspace";
            this.bntspace.Size = new System.Drawing.Size(237, 52);
            this.bntspace.TabIndex = 31;
            this.bntspace.TabStop = false;
            this.bntspace.Tag = " ";
            this.bntspace.Text = " ";
            this.bntspace.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // bntnum
            // 
            this.bntnum.BorderColor = System.Drawing.Color.Transparent;
            this.bntnum.BorderType = System.Windows.Forms.DockStyle.None;
            this.bntnum.BtnStyle = Bntex.ButtonStyle.Default;
            this.bntnum.ButtonGotColor = System.Drawing.Color.FromArgb(153, 147, 145);
            this.bntnum.ButtonLostColor = System.Drawing.Color.FromArgb(100, 100, 100);
            this.bntnum.ButtonText = "123";
            this.bntnum.CornerRadius = 8;
            this.bntnum.EnterColor = System.Drawing.Color.Green;
            this.bntnum.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntnum.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.bntnum.ForeFont = new System.Drawing.Font("微软雅黑", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntnum.Grp = 2;
            this.bntnum.HotKey = "";
            this.bntnum.IsPay = "0";
            this.bntnum.Location = new System.Drawing.Point(5, 184);
            this.bntnum.Name = "bntnum";
            this.bntnum.Size = new System.Drawing.Size(111, 52);
            this.bntnum.TabIndex = 30;
            this.bntnum.TabStop = false;
            this.bntnum.Tag = "ABC";
            this.bntnum.Text = "?123";
            this.bntnum.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bntnum.Click += new System.EventHandler(this.bntnum_Click);
            // 
            // bntdel
            // 
            this.bntdel.BorderColor = System.Drawing.Color.Transparent;
            this.bntdel.BorderType = System.Windows.Forms.DockStyle.None;
            this.bntdel.BtnStyle = Bntex.ButtonStyle.Default;
            this.bntdel.ButtonGotColor = System.Drawing.Color.FromArgb(153, 147, 145);
            this.bntdel.ButtonLostColor = System.Drawing.Color.FromArgb(100, 100, 100);
            this.bntdel.ButtonText = "Del";
            this.bntdel.CornerRadius = 8;
            this.bntdel.EnterColor = System.Drawing.Color.Green;
            this.bntdel.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntdel.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.bntdel.ForeFont = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntdel.Grp = 2;
            this.bntdel.HotKey = "";
            this.bntdel.IsPay = "0";
            this.bntdel.Location = new System.Drawing.Point(572, 126);
            this.bntdel.Name = "bntdel";
            this.bntdel.Size = new System.Drawing.Size(48, 52);
            this.bntdel.TabIndex = 29;
            this.bntdel.TabStop = false;
            this.bntdel.Tag = "Del";
            this.bntdel.Text = "Del";
            this.bntdel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // bntm
            // 
            this.bntm.BorderColor = System.Drawing.Color.Transparent;
            this.bntm.BorderType = System.Windows.Forms.DockStyle.None;
            this.bntm.BtnStyle = Bntex.ButtonStyle.Default;
            this.bntm.ButtonGotColor = System.Drawing.Color.FromArgb(153, 147, 145);
            this.bntm.ButtonLostColor = System.Drawing.Color.FromArgb(100, 100, 100);
            this.bntm.ButtonText = "m";
            this.bntm.CornerRadius = 8;
            this.bntm.EnterColor = System.Drawing.Color.Green;
            this.bntm.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntm.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.bntm.ForeFont = new System.Drawing.Font("微软雅黑", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntm.Grp = 2;
            this.bntm.HotKey = "";
            this.bntm.IsPay = "0";
            this.bntm.Location = new System.Drawing.Point(509, 126);
            this.bntm.Name = "bntm";
            this.bntm.Size = new System.Drawing.Size(48, 52);
            this.bntm.TabIndex = 27;
            this.bntm.TabStop = false;
            this.bntm.Tag = "?";
            this.bntm.Text = "m";
            this.bntm.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // bntn
            // 
            this.bntn.BorderColor = System.Drawing.Color.Transparent;
            this.bntn.BorderType = System.Windows.Forms.DockStyle.None;
            this.bntn.BtnStyle = Bntex.ButtonStyle.Default;
            this.bntn.ButtonGotColor = System.Drawing.Color.FromArgb(153, 147, 145);
            this.bntn.ButtonLostColor = System.Drawing.Color.FromArgb(100, 100, 100);
            this.bntn.ButtonText = "n";
            this.bntn.CornerRadius = 8;
            this.bntn.EnterColor = System.Drawing.Color.Green;
            this.bntn.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntn.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.bntn.ForeFont = new System.Drawing.Font("微软雅黑", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntn.Grp = 2;
            this.bntn.HotKey = "";
            this.bntn.IsPay = "0";
            this.bntn.Location = new System.Drawing.Point(446, 126);
            this.bntn.Name = "bntn";
            this.bntn.Size = new System.Drawing.Size(48, 52);
            this.bntn.TabIndex = 26;
            this.bntn.TabStop = false;
            this.bntn.Tag = ",";
            this.bntn.Text = "n";
            this.bntn.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // bntb
            // 
            this.bntb.BorderColor = System.Drawing.Color.Transparent;
            this.bntb.BorderType = System.Windows.Forms.DockStyle.None;
            this.bntb.BtnStyle = Bntex.ButtonStyle.Default;
            this.bntb.ButtonGotColor = System.Drawing.Color.FromArgb(153, 147, 145);
            this.bntb.ButtonLostColor = System.Drawing.Color.FromArgb(100, 100, 100);
            this.bntb.ButtonText = "b";
            this.bntb.CornerRadius = 8;
            this.bntb.EnterColor = System.Drawing.Color.Green;
            this.bntb.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntb.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.bntb.ForeFont = new System.Drawing.Font("微软雅黑", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntb.Grp = 2;
            this.bntb.HotKey = "";
            this.bntb.IsPay = "0";
            this.bntb.Location = new System.Drawing.Point(383, 125);
            this.bntb.Name = "bntb";
            this.bntb.Size = new System.Drawing.Size(48, 52);
            this.bntb.TabIndex = 25;
            this.bntb.TabStop = false;
            this.bntb.Tag = ";";
            this.bntb.Text = "b";
            this.bntb.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // bntv
            // 
            this.bntv.BorderColor = System.Drawing.Color.Transparent;
            this.bntv.BorderType = System.Windows.Forms.DockStyle.None;
            this.bntv.BtnStyle = Bntex.ButtonStyle.Default;
            this.bntv.ButtonGotColor = System.Drawing.Color.FromArgb(153, 147, 145);
            this.bntv.ButtonLostColor = System.Drawing.Color.FromArgb(100, 100, 100);
            this.bntv.ButtonText = "v";
            this.bntv.CornerRadius = 8;
            this.bntv.EnterColor = System.Drawing.Color.Green;
            this.bntv.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntv.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.bntv.ForeFont = new System.Drawing.Font("微软雅黑", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntv.Grp = 2;
            this.bntv.HotKey = "";
            this.bntv.IsPay = "0";
            this.bntv.Location = new System.Drawing.Point(320, 126);
            this.bntv.Name = "bntv";
            this.bntv.Size = new System.Drawing.Size(48, 52);
            this.bntv.TabIndex = 24;
            this.bntv.TabStop = false;
            this.bntv.Tag = ":";
            this.bntv.Text = "v";
            this.bntv.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // bntc
            // 
            this.bntc.BorderColor = System.Drawing.Color.Transparent;
            this.bntc.BorderType = System.Windows.Forms.DockStyle.None;
            this.bntc.BtnStyle = Bntex.ButtonStyle.Default;
            this.bntc.ButtonGotColor = System.Drawing.Color.FromArgb(153, 147, 145);
            this.bntc.ButtonLostColor = System.Drawing.Color.FromArgb(100, 100, 100);
            this.bntc.ButtonText = "c";
            this.bntc.CornerRadius = 8;
            this.bntc.EnterColor = System.Drawing.Color.Green;
            this.bntc.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntc.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.bntc.ForeFont = new System.Drawing.Font("微软雅黑", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntc.Grp = 2;
            this.bntc.HotKey = "";
            this.bntc.IsPay = "0";
            this.bntc.Location = new System.Drawing.Point(257, 126);
            this.bntc.Name = "bntc";
            this.bntc.Size = new System.Drawing.Size(48, 52);
            this.bntc.TabIndex = 23;
            this.bntc.TabStop = false;
            this.bntc.Tag = "`";
            this.bntc.Text = "c";
            this.bntc.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // bntx
            // 
            this.bntx.BorderColor = System.Drawing.Color.Transparent;
            this.bntx.BorderType = System.Windows.Forms.DockStyle.None;
            this.bntx.BtnStyle = Bntex.ButtonStyle.Default;
            this.bntx.ButtonGotColor = System.Drawing.Color.FromArgb(153, 147, 145);
            this.bntx.ButtonLostColor = System.Drawing.Color.FromArgb(100, 100, 100);
            this.bntx.ButtonText = "x";
            this.bntx.CornerRadius = 8;
            this.bntx.EnterColor = System.Drawing.Color.Green;
            this.bntx.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntx.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.bntx.ForeFont = new System.Drawing.Font("微软雅黑", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntx.Grp = 2;
            this.bntx.HotKey = "";
            this.bntx.IsPay = "0";
            this.bntx.Location = new System.Drawing.Point(194, 126);
            this.bntx.Name = "bntx";
            this.bntx.Size = new System.Drawing.Size(48, 52);
            this.bntx.TabIndex = 22;
            this.bntx.TabStop = false;
            this.bntx.Tag = "'";
            this.bntx.Text = "x";
            this.bntx.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // bntz
            // 
            this.bntz.BorderColor = System.Drawing.Color.Transparent;
            this.bntz.BorderType = System.Windows.Forms.DockStyle.None;
            this.bntz.BtnStyle = Bntex.ButtonStyle.Default;
            this.bntz.ButtonGotColor = System.Drawing.Color.FromArgb(153, 147, 145);
            this.bntz.ButtonLostColor = System.Drawing.Color.FromArgb(100, 100, 100);
            this.bntz.ButtonText = "z";
            this.bntz.CornerRadius = 8;
            this.bntz.EnterColor = System.Drawing.Color.Green;
            this.bntz.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntz.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.bntz.ForeFont = new System.Drawing.Font("微软雅黑", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntz.Grp = 2;
            this.bntz.HotKey = "";
            this.bntz.IsPay = "0";
            this.bntz.Location = new System.Drawing.Point(131, 126);
            this.bntz.Name = "bntz";
            this.bntz.Size = new System.Drawing.Size(48, 52);
            this.bntz.TabIndex = 21;
            this.bntz.TabStop = false;
            this.bntz.Tag = "!";
            this.bntz.Text = "z";
            this.bntz.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // bntcaps
            // 
            this.bntcaps.BorderColor = System.Drawing.Color.Transparent;
            this.bntcaps.BorderType = System.Windows.Forms.DockStyle.None;
            this.bntcaps.BtnStyle = Bntex.ButtonStyle.Default;
            this.bntcaps.ButtonGotColor = System.Drawing.Color.FromArgb(153, 147, 145);
            this.bntcaps.ButtonLostColor = System.Drawing.Color.FromArgb(100, 100, 100);
            this.bntcaps.ButtonText = "小写";
            this.bntcaps.CornerRadius = 8;
            this.bntcaps.EnterColor = System.Drawing.Color.Green;
            this.bntcaps.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntcaps.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.bntcaps.ForeFont = new System.Drawing.Font("微软雅黑", 9F);
            this.bntcaps.Grp = 2;
            this.bntcaps.HotKey = "";
            this.bntcaps.IsPay = "0";
            this.bntcaps.Location = new System.Drawing.Point(68, 126);
            this.bntcaps.Name = "bntcaps";
            this.bntcaps.Size = new System.Drawing.Size(48, 52);
            this.bntcaps.TabIndex = 20;
            this.bntcaps.TabStop = false;
            this.bntcaps.Tag = "  ";
            this.bntcaps.Text = "大写";
            this.bntcaps.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bntcaps.Click += new System.EventHandler(this.bntcaps_Click);
            // 
            // bntex1
            // 
            this.bntex1.BorderColor = System.Drawing.Color.Transparent;
            this.bntex1.BorderType = System.Windows.Forms.DockStyle.None;
            this.bntex1.BtnStyle = Bntex.ButtonStyle.Default;
            this.bntex1.ButtonGotColor = System.Drawing.Color.FromArgb(153, 147, 145);
            this.bntex1.ButtonLostColor = System.Drawing.Color.FromArgb(100, 100, 100);
            this.bntex1.ButtonText = "切换输入";
            this.bntex1.CornerRadius = 8;
            this.bntex1.EnterColor = System.Drawing.Color.Green;
            this.bntex1.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntex1.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.bntex1.ForeFont = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntex1.Grp = 2;
            this.bntex1.HotKey = "";
            this.bntex1.IsPay = "0";
            this.bntex1.Location = new System.Drawing.Point(572, 68);
            this.bntex1.Name = "bntex1";
            this.bntex1.Size = new System.Drawing.Size(48, 52);
            this.bntex1.TabIndex = 19;
            this.bntex1.TabStop = false;
            this.bntex1.Tag = "_";
            this.bntex1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bntex1.Click += new System.EventHandler(this.bntex1_Click);
            // 
            // bntl
            // 
            this.bntl.BorderColor = System.Drawing.Color.Transparent;
            this.bntl.BorderType = System.Windows.Forms.DockStyle.None;
            this.bntl.BtnStyle = Bntex.ButtonStyle.Default;
            this.bntl.ButtonGotColor = System.Drawing.Color.FromArgb(153, 147, 145);
            this.bntl.ButtonLostColor = System.Drawing.Color.FromArgb(100, 100, 100);
            this.bntl.ButtonText = "l";
            this.bntl.CornerRadius = 8;
            this.bntl.EnterColor = System.Drawing.Color.Green;
            this.bntl.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntl.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.bntl.ForeFont = new System.Drawing.Font("微软雅黑", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntl.Grp = 2;
            this.bntl.HotKey = "";
            this.bntl.IsPay = "0";
            this.bntl.Location = new System.Drawing.Point(509, 68);
            this.bntl.Name = "bntl";
            this.bntl.Size = new System.Drawing.Size(48, 52);
            this.bntl.TabIndex = 18;
            this.bntl.TabStop = false;
            this.bntl.Tag = ")";
            this.bntl.Text = "l";
            this.bntl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // bntk
            // 
            this.bntk.BorderColor = System.Drawing.Color.Transparent;
            this.bntk.BorderType = System.Windows.Forms.DockStyle.None;
            this.bntk.BtnStyle = Bntex.ButtonStyle.Default;
            this.bntk.ButtonGotColor = System.Drawing.Color.FromArgb(153, 147, 145);
            this.bntk.ButtonLostColor = System.Drawing.Color.FromArgb(100, 100, 100);
            this.bntk.ButtonText = "k";
            this.bntk.CornerRadius = 8;
            this.bntk.EnterColor = System.Drawing.Color.Green;
            this.bntk.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntk.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.bntk.ForeFont = new System.Drawing.Font("微软雅黑", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntk.Grp = 2;
            this.bntk.HotKey = "";
            this.bntk.IsPay = "0";
            this.bntk.Location = new System.Drawing.Point(446, 68);
            this.bntk.Name = "bntk";
            this.bntk.Size = new System.Drawing.Size(48, 52);
            this.bntk.TabIndex = 17;
            this.bntk.TabStop = false;
            this.bntk.Tag = "(";
            this.bntk.Text = "k";
            this.bntk.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // bntj
            // 
            this.bntj.BorderColor = System.Drawing.Color.Transparent;
            this.bntj.BorderType = System.Windows.Forms.DockStyle.None;
            this.bntj.BtnStyle = Bntex.ButtonStyle.Default;
            this.bntj.ButtonGotColor = System.Drawing.Color.FromArgb(153, 147, 145);
            this.bntj.ButtonLostColor = System.Drawing.Color.FromArgb(100, 100, 100);
            this.bntj.ButtonText = "j";
            this.bntj.CornerRadius = 8;
            this.bntj.EnterColor = System.Drawing.Color.Green;
            this.bntj.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntj.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.bntj.ForeFont = new System.Drawing.Font("微软雅黑", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntj.Grp = 2;
            this.bntj.HotKey = "";
            this.bntj.IsPay = "0";
            this.bntj.Location = new System.Drawing.Point(383, 68);
            this.bntj.Name = "bntj";
            this.bntj.Size = new System.Drawing.Size(48, 52);
            this.bntj.TabIndex = 16;
            this.bntj.TabStop = false;
            this.bntj.Tag = "*";
            this.bntj.Text = "j";
            this.bntj.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // bnth
            // 
            this.bnth.BorderColor = System.Drawing.Color.Transparent;
            this.bnth.BorderType = System.Windows.Forms.DockStyle.None;
            this.bnth.BtnStyle = Bntex.ButtonStyle.Default;
            this.bnth.ButtonGotColor = System.Drawing.Color.FromArgb(153, 147, 145);
            this.bnth.ButtonLostColor = System.Drawing.Color.FromArgb(100, 100, 100);
            this.bnth.ButtonText = "h";
            this.bnth.CornerRadius = 8;
            this.bnth.EnterColor = System.Drawing.Color.Green;
            this.bnth.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bnth.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.bnth.ForeFont = new System.Drawing.Font("微软雅黑", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bnth.Grp = 2;
            this.bnth.HotKey = "";
            this.bnth.IsPay = "0";
            this.bnth.Location = new System.Drawing.Point(320, 68);
            this.bnth.Name = "bnth";
            this.bnth.Size = new System.Drawing.Size(48, 52);
            this.bnth.TabIndex = 15;
            this.bnth.TabStop = false;
            this.bnth.Tag = "&";
            this.bnth.Text = "h";
            this.bnth.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // bntg
            // 
            this.bntg.BorderColor = System.Drawing.Color.Transparent;
            this.bntg.BorderType = System.Windows.Forms.DockStyle.None;
            this.bntg.BtnStyle = Bntex.ButtonStyle.Default;
            this.bntg.ButtonGotColor = System.Drawing.Color.FromArgb(153, 147, 145);
            this.bntg.ButtonLostColor = System.Drawing.Color.FromArgb(100, 100, 100);
            this.bntg.ButtonText = "g";
            this.bntg.CornerRadius = 8;
            this.bntg.EnterColor = System.Drawing.Color.Green;
            this.bntg.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntg.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.bntg.ForeFont = new System.Drawing.Font("微软雅黑", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntg.Grp = 2;
            this.bntg.HotKey = "";
            this.bntg.IsPay = "0";
            this.bntg.Location = new System.Drawing.Point(257, 68);
            this.bntg.Name = "bntg";
            this.bntg.Size = new System.Drawing.Size(48, 52);
            this.bntg.TabIndex = 14;
            this.bntg.TabStop = false;
            this.bntg.Tag = "^";
            this.bntg.Text = "g";
            this.bntg.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // bntf
            // 
            this.bntf.BorderColor = System.Drawing.Color.Transparent;
            this.bntf.BorderType = System.Windows.Forms.DockStyle.None;
            this.bntf.BtnStyle = Bntex.ButtonStyle.Default;
            this.bntf.ButtonGotColor = System.Drawing.Color.FromArgb(153, 147, 145);
            this.bntf.ButtonLostColor = System.Drawing.Color.FromArgb(100, 100, 100);
            this.bntf.ButtonText = "f";
            this.bntf.CornerRadius = 8;
            this.bntf.EnterColor = System.Drawing.Color.Green;
            this.bntf.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntf.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.bntf.ForeFont = new System.Drawing.Font("微软雅黑", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntf.Grp = 2;
            this.bntf.HotKey = "";
            this.bntf.IsPay = "0";
            this.bntf.Location = new System.Drawing.Point(194, 68);
            this.bntf.Name = "bntf";
            this.bntf.Size = new System.Drawing.Size(48, 52);
            this.bntf.TabIndex = 13;
            this.bntf.TabStop = false;
            this.bntf.Tag = "%";
            this.bntf.Text = "f";
            this.bntf.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // bntd
            // 
            this.bntd.BorderColor = System.Drawing.Color.Transparent;
            this.bntd.BorderType = System.Windows.Forms.DockStyle.None;
            this.bntd.BtnStyle = Bntex.ButtonStyle.Default;
            this.bntd.ButtonGotColor = System.Drawing.Color.FromArgb(153, 147, 145);
            this.bntd.ButtonLostColor = System.Drawing.Color.FromArgb(100, 100, 100);
            this.bntd.ButtonText = "d";
            this.bntd.CornerRadius = 8;
            this.bntd.EnterColor = System.Drawing.Color.Green;
            this.bntd.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntd.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.bntd.ForeFont = new System.Drawing.Font("微软雅黑", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntd.Grp = 2;
            this.bntd.HotKey = "";
            this.bntd.IsPay = "0";
            this.bntd.Location = new System.Drawing.Point(131, 68);
            this.bntd.Name = "bntd";
            this.bntd.Size = new System.Drawing.Size(48, 52);
            this.bntd.TabIndex = 12;
            this.bntd.TabStop = false;
            this.bntd.Tag = "$";
            this.bntd.Text = "d";
            this.bntd.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // bnts
            // 
            this.bnts.BorderColor = System.Drawing.Color.Transparent;
            this.bnts.BorderType = System.Windows.Forms.DockStyle.None;
            this.bnts.BtnStyle = Bntex.ButtonStyle.Default;
            this.bnts.ButtonGotColor = System.Drawing.Color.FromArgb(153, 147, 145);
            this.bnts.ButtonLostColor = System.Drawing.Color.FromArgb(100, 100, 100);
            this.bnts.ButtonText = "s";
            this.bnts.CornerRadius = 8;
            this.bnts.EnterColor = System.Drawing.Color.Green;
            this.bnts.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bnts.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.bnts.ForeFont = new System.Drawing.Font("微软雅黑", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bnts.Grp = 2;
            this.bnts.HotKey = "";
            this.bnts.IsPay = "0";
            this.bnts.Location = new System.Drawing.Point(68, 68);
            this.bnts.Name = "bnts";
            this.bnts.Size = new System.Drawing.Size(48, 52);
            this.bnts.TabIndex = 11;
            this.bnts.TabStop = false;
            this.bnts.Tag = "#";
            this.bnts.Text = "s";
            this.bnts.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // bnta
            // 
            this.bnta.BorderColor = System.Drawing.Color.Transparent;
            this.bnta.BorderType = System.Windows.Forms.DockStyle.None;
            this.bnta.BtnStyle = Bntex.ButtonStyle.Default;
            this.bnta.ButtonGotColor = System.Drawing.Color.FromArgb(153, 147, 145);
            this.bnta.ButtonLostColor = System.Drawing.Color.FromArgb(100, 100, 100);
            this.bnta.ButtonText = "a";
            this.bnta.CornerRadius = 8;
            this.bnta.EnterColor = System.Drawing.Color.Green;
            this.bnta.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bnta.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.bnta.ForeFont = new System.Drawing.Font("微软雅黑", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bnta.Grp = 2;
            this.bnta.HotKey = "";
            this.bnta.IsPay = "0";
            this.bnta.Location = new System.Drawing.Point(5, 68);
            this.bnta.Name = "bnta";
            this.bnta.Size = new System.Drawing.Size(48, 52);
            this.bnta.TabIndex = 10;
            this.bnta.TabStop = false;
            this.bnta.Tag = "@";
            this.bnta.Text = "a";
            this.bnta.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // bntp
            // 
            this.bntp.BorderColor = System.Drawing.Color.Transparent;
            this.bntp.BorderType = System.Windows.Forms.DockStyle.None;
            this.bntp.BtnStyle = Bntex.ButtonStyle.Default;
            this.bntp.ButtonGotColor = System.Drawing.Color.FromArgb(153, 147, 145);
            this.bntp.ButtonLostColor = System.Drawing.Color.FromArgb(100, 100, 100);
            this.bntp.ButtonText = "p";
            this.bntp.CornerRadius = 8;
            this.bntp.EnterColor = System.Drawing.Color.Green;
            this.bntp.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntp.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.bntp.ForeFont = new System.Drawing.Font("微软雅黑", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntp.Grp = 2;
            this.bntp.HotKey = "";
            this.bntp.IsPay = "0";
            this.bntp.Location = new System.Drawing.Point(572, 10);
            this.bntp.Name = "bntp";
            this.bntp.Size = new System.Drawing.Size(48, 52);
            this.bntp.TabIndex = 9;
            this.bntp.TabStop = false;
            this.bntp.Tag = "0";
            this.bntp.Text = "p";
            this.bntp.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // bnto
            // 
            this.bnto.BorderColor = System.Drawing.Color.Transparent;
            this.bnto.BorderType = System.Windows.Forms.DockStyle.None;
            this.bnto.BtnStyle = Bntex.ButtonStyle.Default;
            this.bnto.ButtonGotColor = System.Drawing.Color.FromArgb(153, 147, 145);
            this.bnto.ButtonLostColor = System.Drawing.Color.FromArgb(100, 100, 100);
            this.bnto.ButtonText = "o";
            this.bnto.CornerRadius = 8;
            this.bnto.EnterColor = System.Drawing.Color.Green;
            this.bnto.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bnto.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.bnto.ForeFont = new System.Drawing.Font("微软雅黑", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bnto.Grp = 2;
            this.bnto.HotKey = "";
            this.bnto.IsPay = "0";
            this.bnto.Location = new System.Drawing.Point(509, 10);
            this.bnto.Name = "bnto";
            this.bnto.Size = new System.Drawing.Size(48, 52);
            this.bnto.TabIndex = 8;
            this.bnto.TabStop = false;
            this.bnto.Tag = "9";
            this.bnto.Text = "o";
            this.bnto.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // bnti
            // 
            this.bnti.BorderColor = System.Drawing.Color.Transparent;
            this.bnti.BorderType = System.Windows.Forms.DockStyle.None;
            this.bnti.BtnStyle = Bntex.ButtonStyle.Default;
            this.bnti.ButtonGotColor = System.Drawing.Color.FromArgb(153, 147, 145);
            this.bnti.ButtonLostColor = System.Drawing.Color.FromArgb(100, 100, 100);
            this.bnti.ButtonText = "i";
            this.bnti.CornerRadius = 8;
            this.bnti.EnterColor = System.Drawing.Color.Green;
            this.bnti.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bnti.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.bnti.ForeFont = new System.Drawing.Font("微软雅黑", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bnti.Grp = 2;
            this.bnti.HotKey = "";
            this.bnti.IsPay = "0";
            this.bnti.Location = new System.Drawing.Point(446, 10);
            this.bnti.Name = "bnti";
            this.bnti.Size = new System.Drawing.Size(48, 52);
            this.bnti.TabIndex = 7;
            this.bnti.TabStop = false;
            this.bnti.Tag = "8";
            this.bnti.Text = "i";
            this.bnti.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // bntu
            // 
            this.bntu.BorderColor = System.Drawing.Color.Transparent;
            this.bntu.BorderType = System.Windows.Forms.DockStyle.None;
            this.bntu.BtnStyle = Bntex.ButtonStyle.Default;
            this.bntu.ButtonGotColor = System.Drawing.Color.FromArgb(153, 147, 145);
            this.bntu.ButtonLostColor = System.Drawing.Color.FromArgb(100, 100, 100);
            this.bntu.ButtonText = "u";
            this.bntu.CornerRadius = 8;
            this.bntu.EnterColor = System.Drawing.Color.Green;
            this.bntu.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntu.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.bntu.ForeFont = new System.Drawing.Font("微软雅黑", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntu.Grp = 2;
            this.bntu.HotKey = "";
            this.bntu.IsPay = "0";
            this.bntu.Location = new System.Drawing.Point(383, 10);
            this.bntu.Name = "bntu";
            this.bntu.Size = new System.Drawing.Size(48, 52);
            this.bntu.TabIndex = 6;
            this.bntu.TabStop = false;
            this.bntu.Tag = "7";
            this.bntu.Text = "u";
            this.bntu.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // bnty
            // 
            this.bnty.BorderColor = System.Drawing.Color.Transparent;
            this.bnty.BorderType = System.Windows.Forms.DockStyle.None;
            this.bnty.BtnStyle = Bntex.ButtonStyle.Default;
            this.bnty.ButtonGotColor = System.Drawing.Color.FromArgb(153, 147, 145);
            this.bnty.ButtonLostColor = System.Drawing.Color.FromArgb(100, 100, 100);
            this.bnty.ButtonText = "y";
            this.bnty.CornerRadius = 8;
            this.bnty.EnterColor = System.Drawing.Color.Green;
            this.bnty.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bnty.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.bnty.ForeFont = new System.Drawing.Font("微软雅黑", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bnty.Grp = 2;
            this.bnty.HotKey = "";
            this.bnty.IsPay = "0";
            this.bnty.Location = new System.Drawing.Point(320, 10);
            this.bnty.Name = "bnty";
            this.bnty.Size = new System.Drawing.Size(48, 52);
            this.bnty.TabIndex = 5;
            this.bnty.TabStop = false;
            this.bnty.Tag = "6";
            this.bnty.Text = "y";
            this.bnty.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // bntt
            // 
            this.bntt.BorderColor = System.Drawing.Color.Transparent;
            this.bntt.BorderType = System.Windows.Forms.DockStyle.None;
            this.bntt.BtnStyle = Bntex.ButtonStyle.Default;
            this.bntt.ButtonGotColor = System.Drawing.Color.FromArgb(153, 147, 145);
            this.bntt.ButtonLostColor = System.Drawing.Color.FromArgb(100, 100, 100);
            this.bntt.ButtonText = "t";
            this.bntt.CornerRadius = 8;
            this.bntt.EnterColor = System.Drawing.Color.Green;
            this.bntt.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntt.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.bntt.ForeFont = new System.Drawing.Font("微软雅黑", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntt.Grp = 2;
            this.bntt.HotKey = "";
            this.bntt.IsPay = "0";
            this.bntt.Location = new System.Drawing.Point(257, 10);
            this.bntt.Name = "bntt";
            this.bntt.Size = new System.Drawing.Size(48, 52);
            this.bntt.TabIndex = 4;
            this.bntt.TabStop = false;
            this.bntt.Tag = "5";
            this.bntt.Text = "t";
            this.bntt.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // bntr
            // 
            this.bntr.BorderColor = System.Drawing.Color.Transparent;
            this.bntr.BorderType = System.Windows.Forms.DockStyle.None;
            this.bntr.BtnStyle = Bntex.ButtonStyle.Default;
            this.bntr.ButtonGotColor = System.Drawing.Color.FromArgb(153, 147, 145);
            this.bntr.ButtonLostColor = System.Drawing.Color.FromArgb(100, 100, 100);
            this.bntr.ButtonText = "r";
            this.bntr.CornerRadius = 8;
            this.bntr.EnterColor = System.Drawing.Color.Green;
            this.bntr.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntr.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.bntr.ForeFont = new System.Drawing.Font("微软雅黑", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntr.Grp = 2;
            this.bntr.HotKey = "";
            this.bntr.IsPay = "0";
            this.bntr.Location = new System.Drawing.Point(194, 10);
            this.bntr.Name = "bntr";
            this.bntr.Size = new System.Drawing.Size(48, 52);
            this.bntr.TabIndex = 3;
            this.bntr.TabStop = false;
            this.bntr.Tag = "4";
            this.bntr.Text = "r";
            this.bntr.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // bnte
            // 
            this.bnte.BorderColor = System.Drawing.Color.Transparent;
            this.bnte.BorderType = System.Windows.Forms.DockStyle.None;
            this.bnte.BtnStyle = Bntex.ButtonStyle.Default;
            this.bnte.ButtonGotColor = System.Drawing.Color.FromArgb(153, 147, 145);
            this.bnte.ButtonLostColor = System.Drawing.Color.FromArgb(100, 100, 100);
            this.bnte.ButtonText = "e";
            this.bnte.CornerRadius = 8;
            this.bnte.EnterColor = System.Drawing.Color.Green;
            this.bnte.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bnte.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.bnte.ForeFont = new System.Drawing.Font("微软雅黑", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bnte.Grp = 2;
            this.bnte.HotKey = "";
            this.bnte.IsPay = "0";
            this.bnte.Location = new System.Drawing.Point(131, 10);
            this.bnte.Name = "bnte";
            this.bnte.Size = new System.Drawing.Size(48, 52);
            this.bnte.TabIndex = 2;
            this.bnte.TabStop = false;
            this.bnte.Tag = "3";
            this.bnte.Text = "e";
            this.bnte.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // bntw
            // 
            this.bntw.BorderColor = System.Drawing.Color.Transparent;
            this.bntw.BorderType = System.Windows.Forms.DockStyle.None;
            this.bntw.BtnStyle = Bntex.ButtonStyle.Default;
            this.bntw.ButtonGotColor = System.Drawing.Color.FromArgb(153, 147, 145);
            this.bntw.ButtonLostColor = System.Drawing.Color.FromArgb(100, 100, 100);
            this.bntw.ButtonText = "w";
            this.bntw.CornerRadius = 8;
            this.bntw.EnterColor = System.Drawing.Color.Green;
            this.bntw.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntw.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.bntw.ForeFont = new System.Drawing.Font("微软雅黑", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntw.Grp = 2;
            this.bntw.HotKey = "";
            this.bntw.IsPay = "0";
            this.bntw.Location = new System.Drawing.Point(68, 10);
            this.bntw.Name = "bntw";
            this.bntw.Size = new System.Drawing.Size(48, 52);
            this.bntw.TabIndex = 1;
            this.bntw.TabStop = false;
            this.bntw.Tag = "2";
            this.bntw.Text = "w";
            this.bntw.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // bntq
            // 
            this.bntq.BorderColor = System.Drawing.Color.Transparent;
            this.bntq.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.bntq.BtnStyle = Bntex.ButtonStyle.Default;
            this.bntq.ButtonGotColor = System.Drawing.Color.FromArgb(153, 147, 145);
            this.bntq.ButtonLostColor = System.Drawing.Color.FromArgb(100, 100, 100);
            this.bntq.ButtonText = "q";
            this.bntq.CornerRadius = 8;
            this.bntq.EnterColor = System.Drawing.Color.Green;
            this.bntq.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntq.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.bntq.ForeFont = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntq.Grp = 0;
            this.bntq.HotKey = "";
            this.bntq.IsPay = "0";
            this.bntq.Location = new System.Drawing.Point(5, 10);
            this.bntq.Name = "bntq";
            this.bntq.Size = new System.Drawing.Size(48, 52);
            this.bntq.TabIndex = 0;
            this.bntq.TabStop = false;
            this.bntq.Tag = "1";
            this.bntq.Text = "q";
            this.bntq.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // bnt32
            // 
            this.bnt32.BorderColor = System.Drawing.Color.FromArgb(78, 78, 78);
            this.bnt32.BorderType = System.Windows.Forms.DockStyle.None;
            this.bnt32.BtnStyle = Bntex.ButtonStyle.Default;
            this.bnt32.ButtonGotColor = System.Drawing.Color.FromArgb(153, 147, 145);
            this.bnt32.ButtonLostColor = System.Drawing.Color.FromArgb(128, 128, 128);
            this.bnt32.ButtonText = null;
            this.bnt32.CornerRadius = 8;
            this.bnt32.EnterColor = System.Drawing.Color.Green;
            this.bnt32.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bnt32.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.bnt32.ForeFont = new System.Drawing.Font("微软雅黑", 9F);
            this.bnt32.Grp = 2;
            this.bnt32.HotKey = "";
            this.bnt32.IsPay = "0";
            this.bnt32.Location = new System.Drawing.Point(515, 184);
            this.bnt32.Name = "bnt32";
            this.bnt32.Size = new System.Drawing.Size(110, 52);
            this.bnt32.TabIndex = 33;
            this.bnt32.TabStop = false;
            this.bnt32.Text = "Enter";
            this.bnt32.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // bnt31
            // 
            this.bnt31.BorderColor = System.Drawing.Color.FromArgb(78, 78, 78);
            this.bnt31.BorderType = System.Windows.Forms.DockStyle.None;
            this.bnt31.BtnStyle = Bntex.ButtonStyle.Default;
            this.bnt31.ButtonGotColor = System.Drawing.Color.FromArgb(153, 147, 145);
            this.bnt31.ButtonLostColor = System.Drawing.Color.FromArgb(128, 128, 128);
            this.bnt31.ButtonText = null;
            this.bnt31.CornerRadius = 8;
            this.bnt31.EnterColor = System.Drawing.Color.Green;
            this.bnt31.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bnt31.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.bnt31.ForeFont = new System.Drawing.Font("微软雅黑", 9F);
            this.bnt31.Grp = 2;
            this.bnt31.HotKey = "";
            this.bnt31.IsPay = "0";
            this.bnt31.Location = new System.Drawing.Point(447, 184);
            this.bnt31.Name = "bnt31";
            this.bnt31.Size = new System.Drawing.Size(48, 52);
            this.bnt31.TabIndex = 32;
            this.bnt31.TabStop = false;
            this.bnt31.Text = ".";
            this.bnt31.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // bnt15
            // 
            this.bnt15.BorderColor = System.Drawing.Color.FromArgb(78, 78, 78);
            this.bnt15.BorderType = System.Windows.Forms.DockStyle.None;
            this.bnt15.BtnStyle = Bntex.ButtonStyle.Default;
            this.bnt15.ButtonGotColor = System.Drawing.Color.FromArgb(153, 147, 145);
            this.bnt15.ButtonLostColor = System.Drawing.Color.FromArgb(128, 128, 128);
            this.bnt15.ButtonText = null;
            this.bnt15.CornerRadius = 8;
            this.bnt15.EnterColor = System.Drawing.Color.Green;
            this.bnt15.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bnt15.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.bnt15.ForeFont = new System.Drawing.Font("微软雅黑", 9F);
            this.bnt15.Grp = 2;
            this.bnt15.HotKey = "";
            this.bnt15.IsPay = "0";
            this.bnt15.Location = new System.Drawing.Point(324, 68);
            this.bnt15.Name = "bnt15";
            this.bnt15.Size = new System.Drawing.Size(48, 52);
            this.bnt15.TabIndex = 26;
            this.bnt15.TabStop = false;
            this.bnt15.Text = "`";
            this.bnt15.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // bnt30
            // 
            this.bnt30.BorderColor = System.Drawing.Color.FromArgb(78, 78, 78);
            this.bnt30.BorderType = System.Windows.Forms.DockStyle.None;
            this.bnt30.BtnStyle = Bntex.ButtonStyle.Default;
            this.bnt30.ButtonGotColor = System.Drawing.Color.FromArgb(153, 147, 145);
            this.bnt30.ButtonLostColor = System.Drawing.Color.FromArgb(128, 128, 128);
            this.bnt30.ButtonText = null;
            this.bnt30.CornerRadius = 8;
            this.bnt30.EnterColor = System.Drawing.Color.Green;
            this.bnt30.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bnt30.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.bnt30.ForeFont = new System.Drawing.Font("微软雅黑", 9F);
            this.bnt30.Grp = 2;
            this.bnt30.HotKey = "";
            this.bnt30.IsPay = "0";
            this.bnt30.Location = new System.Drawing.Point(128, 184);
            this.bnt30.Name = "bnt30";
            this.bnt30.Size = new System.Drawing.Size(303, 52);
            this.bnt30.TabIndex = 31;
            this.bnt30.TabStop = false;
            this.bnt30.Text = " ";
            this.bnt30.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // bnt29
            // 
            this.bnt29.BorderColor = System.Drawing.Color.FromArgb(78, 78, 78);
            this.bnt29.BorderType = System.Windows.Forms.DockStyle.None;
            this.bnt29.BtnStyle = Bntex.ButtonStyle.Default;
            this.bnt29.ButtonGotColor = System.Drawing.Color.FromArgb(153, 147, 145);
            this.bnt29.ButtonLostColor = System.Drawing.Color.FromArgb(128, 128, 128);
            this.bnt29.ButtonText = null;
            this.bnt29.CornerRadius = 8;
            this.bnt29.EnterColor = System.Drawing.Color.Green;
            this.bnt29.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bnt29.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.bnt29.ForeFont = new System.Drawing.Font("微软雅黑", 9F);
            this.bnt29.Grp = 2;
            this.bnt29.HotKey = "";
            this.bnt29.IsPay = "0";
            this.bnt29.Location = new System.Drawing.Point(5, 184);
            this.bnt29.Name = "bnt29";
            this.bnt29.Size = new System.Drawing.Size(105, 52);
            this.bnt29.TabIndex = 30;
            this.bnt29.TabStop = false;
            this.bnt29.Text = "abc.";
            this.bnt29.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bnt29.Click += new System.EventHandler(this.bnt29_Click);
            // 
            // bnt28
            // 
            this.bnt28.BorderColor = System.Drawing.Color.FromArgb(78, 78, 78);
            this.bnt28.BorderType = System.Windows.Forms.DockStyle.None;
            this.bnt28.BtnStyle = Bntex.ButtonStyle.Default;
            this.bnt28.ButtonGotColor = System.Drawing.Color.FromArgb(153, 147, 145);
            this.bnt28.ButtonLostColor = System.Drawing.Color.FromArgb(128, 128, 128);
            this.bnt28.ButtonText = null;
            this.bnt28.CornerRadius = 8;
            this.bnt28.EnterColor = System.Drawing.Color.Green;
            this.bnt28.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bnt28.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.bnt28.ForeFont = new System.Drawing.Font("微软雅黑", 9F);
            this.bnt28.Grp = 2;
            this.bnt28.HotKey = "";
            this.bnt28.IsPay = "0";
            this.bnt28.Location = new System.Drawing.Point(577, 126);
            this.bnt28.Name = "bnt28";
            this.bnt28.Size = new System.Drawing.Size(48, 52);
            this.bnt28.TabIndex = 29;
            this.bnt28.TabStop = false;
            this.bnt28.Text = "Del";
            this.bnt28.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // bnt27
            // 
            this.bnt27.BorderColor = System.Drawing.Color.FromArgb(78, 78, 78);
            this.bnt27.BorderType = System.Windows.Forms.DockStyle.None;
            this.bnt27.BtnStyle = Bntex.ButtonStyle.Default;
            this.bnt27.ButtonGotColor = System.Drawing.Color.FromArgb(153, 147, 145);
            this.bnt27.ButtonLostColor = System.Drawing.Color.FromArgb(128, 128, 128);
            this.bnt27.ButtonText = null;
            this.bnt27.CornerRadius = 8;
            this.bnt27.EnterColor = System.Drawing.Color.Green;
            this.bnt27.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bnt27.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.bnt27.ForeFont = new System.Drawing.Font("微软雅黑", 9F);
            this.bnt27.Grp = 2;
            this.bnt27.HotKey = "";
            this.bnt27.IsPay = "0";
            this.bnt27.Location = new System.Drawing.Point(515, 126);
            this.bnt27.Name = "bnt27";
            this.bnt27.Size = new System.Drawing.Size(48, 52);
            this.bnt27.TabIndex = 27;
            this.bnt27.TabStop = false;
            this.bnt27.Text = "?";
            this.bnt27.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // bnt25
            // 
            this.bnt25.BorderColor = System.Drawing.Color.FromArgb(78, 78, 78);
            this.bnt25.BorderType = System.Windows.Forms.DockStyle.None;
            this.bnt25.BtnStyle = Bntex.ButtonStyle.Default;
            this.bnt25.ButtonGotColor = System.Drawing.Color.FromArgb(153, 147, 145);
            this.bnt25.ButtonLostColor = System.Drawing.Color.FromArgb(128, 128, 128);
            this.bnt25.ButtonText = null;
            this.bnt25.CornerRadius = 8;
            this.bnt25.EnterColor = System.Drawing.Color.Green;
            this.bnt25.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bnt25.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.bnt25.ForeFont = new System.Drawing.Font("微软雅黑", 9F);
            this.bnt25.Grp = 2;
            this.bnt25.HotKey = "";
            this.bnt25.IsPay = "0";
            this.bnt25.Location = new System.Drawing.Point(382, 126);
            this.bnt25.Name = "bnt25";
            this.bnt25.Size = new System.Drawing.Size(48, 52);
            this.bnt25.TabIndex = 25;
            this.bnt25.TabStop = false;
            this.bnt25.Text = ",";
            this.bnt25.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // bnt24
            // 
            this.bnt24.BorderColor = System.Drawing.Color.FromArgb(78, 78, 78);
            this.bnt24.BorderType = System.Windows.Forms.DockStyle.None;
            this.bnt24.BtnStyle = Bntex.ButtonStyle.Default;
            this.bnt24.ButtonGotColor = System.Drawing.Color.FromArgb(153, 147, 145);
            this.bnt24.ButtonLostColor = System.Drawing.Color.FromArgb(128, 128, 128);
            this.bnt24.ButtonText = null;
            this.bnt24.CornerRadius = 8;
            this.bnt24.EnterColor = System.Drawing.Color.Green;
            this.bnt24.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bnt24.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.bnt24.ForeFont = new System.Drawing.Font("微软雅黑", 9F);
            this.bnt24.Grp = 2;
            this.bnt24.HotKey = "";
            this.bnt24.IsPay = "0";
            this.bnt24.Location = new System.Drawing.Point(324, 126);
            this.bnt24.Name = "bnt24";
            this.bnt24.Size = new System.Drawing.Size(48, 52);
            this.bnt24.TabIndex = 24;
            this.bnt24.TabStop = false;
            this.bnt24.Text = ";";
            this.bnt24.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // bnt23
            // 
            this.bnt23.BorderColor = System.Drawing.Color.FromArgb(78, 78, 78);
            this.bnt23.BorderType = System.Windows.Forms.DockStyle.None;
            this.bnt23.BtnStyle = Bntex.ButtonStyle.Default;
            this.bnt23.ButtonGotColor = System.Drawing.Color.FromArgb(153, 147, 145);
            this.bnt23.ButtonLostColor = System.Drawing.Color.FromArgb(128, 128, 128);
            this.bnt23.ButtonText = null;
            this.bnt23.CornerRadius = 8;
            this.bnt23.EnterColor = System.Drawing.Color.Green;
            this.bnt23.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bnt23.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.bnt23.ForeFont = new System.Drawing.Font("微软雅黑", 9F);
            this.bnt23.Grp = 2;
            this.bnt23.HotKey = "";
            this.bnt23.IsPay = "0";
            this.bnt23.Location = new System.Drawing.Point(258, 126);
            this.bnt23.Name = "bnt23";
            this.bnt23.Size = new System.Drawing.Size(48, 52);
            this.bnt23.TabIndex = 23;
            this.bnt23.TabStop = false;
            this.bnt23.Text = ":";
            this.bnt23.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // bnt22
            // 
            this.bnt22.BorderColor = System.Drawing.Color.FromArgb(78, 78, 78);
            this.bnt22.BorderType = System.Windows.Forms.DockStyle.None;
            this.bnt22.BtnStyle = Bntex.ButtonStyle.Default;
            this.bnt22.ButtonGotColor = System.Drawing.Color.FromArgb(153, 147, 145);
            this.bnt22.ButtonLostColor = System.Drawing.Color.FromArgb(128, 128, 128);
            this.bnt22.ButtonText = null;
            this.bnt22.CornerRadius = 8;
            this.bnt22.EnterColor = System.Drawing.Color.Green;
            this.bnt22.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bnt22.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.bnt22.ForeFont = new System.Drawing.Font("微软雅黑", 9F);
            this.bnt22.Grp = 2;
            this.bnt22.HotKey = "";
            this.bnt22.IsPay = "0";
            this.bnt22.Location = new System.Drawing.Point(193, 126);
            this.bnt22.Name = "bnt22";
            this.bnt22.Size = new System.Drawing.Size(48, 52);
            this.bnt22.TabIndex = 22;
            this.bnt22.TabStop = false;
            this.bnt22.Text = "'";
            this.bnt22.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // bnt10
            // 
            this.bnt10.BorderColor = System.Drawing.Color.FromArgb(78, 78, 78);
            this.bnt10.BorderType = System.Windows.Forms.DockStyle.None;
            this.bnt10.BtnStyle = Bntex.ButtonStyle.Default;
            this.bnt10.ButtonGotColor = System.Drawing.Color.FromArgb(153, 147, 145);
            this.bnt10.ButtonLostColor = System.Drawing.Color.FromArgb(128, 128, 128);
            this.bnt10.ButtonText = null;
            this.bnt10.CornerRadius = 8;
            this.bnt10.EnterColor = System.Drawing.Color.Green;
            this.bnt10.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bnt10.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.bnt10.ForeFont = new System.Drawing.Font("微软雅黑", 9F);
            this.bnt10.Grp = 2;
            this.bnt10.HotKey = "";
            this.bnt10.IsPay = "0";
            this.bnt10.Location = new System.Drawing.Point(5, 68);
            this.bnt10.Name = "bnt10";
            this.bnt10.Size = new System.Drawing.Size(48, 52);
            this.bnt10.TabIndex = 21;
            this.bnt10.TabStop = false;
            this.bnt10.Text = "!";
            this.bnt10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // bnt20
            // 
            this.bnt20.BorderColor = System.Drawing.Color.FromArgb(78, 78, 78);
            this.bnt20.BorderType = System.Windows.Forms.DockStyle.None;
            this.bnt20.BtnStyle = Bntex.ButtonStyle.Default;
            this.bnt20.ButtonGotColor = System.Drawing.Color.FromArgb(153, 147, 145);
            this.bnt20.ButtonLostColor = System.Drawing.Color.FromArgb(128, 128, 128);
            this.bnt20.ButtonText = null;
            this.bnt20.CornerRadius = 8;
            this.bnt20.EnterColor = System.Drawing.Color.Green;
            this.bnt20.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bnt20.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.bnt20.ForeFont = new System.Drawing.Font("微软雅黑", 9F);
            this.bnt20.Grp = 2;
            this.bnt20.HotKey = "";
            this.bnt20.IsPay = "0";
            this.bnt20.Location = new System.Drawing.Point(5, 126);
            this.bnt20.Name = "bnt20";
            this.bnt20.Size = new System.Drawing.Size(105, 52);
            this.bnt20.TabIndex = 20;
            this.bnt20.TabStop = false;
            this.bnt20.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // bnt21
            // 
            this.bnt21.BorderColor = System.Drawing.Color.FromArgb(78, 78, 78);
            this.bnt21.BorderType = System.Windows.Forms.DockStyle.None;
            this.bnt21.BtnStyle = Bntex.ButtonStyle.Default;
            this.bnt21.ButtonGotColor = System.Drawing.Color.FromArgb(153, 147, 145);
            this.bnt21.ButtonLostColor = System.Drawing.Color.FromArgb(128, 128, 128);
            this.bnt21.ButtonText = null;
            this.bnt21.CornerRadius = 8;
            this.bnt21.EnterColor = System.Drawing.Color.Green;
            this.bnt21.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bnt21.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.bnt21.ForeFont = new System.Drawing.Font("微软雅黑", 9F);
            this.bnt21.Grp = 2;
            this.bnt21.HotKey = "";
            this.bnt21.IsPay = "0";
            this.bnt21.Location = new System.Drawing.Point(128, 126);
            this.bnt21.Name = "bnt21";
            this.bnt21.Size = new System.Drawing.Size(48, 52);
            this.bnt21.TabIndex = 19;
            this.bnt21.TabStop = false;
            this.bnt21.Text = ")";
            this.bnt21.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // bnt19
            // 
            this.bnt19.BorderColor = System.Drawing.Color.FromArgb(78, 78, 78);
            this.bnt19.BorderType = System.Windows.Forms.DockStyle.None;
            this.bnt19.BtnStyle = Bntex.ButtonStyle.Default;
            this.bnt19.ButtonGotColor = System.Drawing.Color.FromArgb(153, 147, 145);
            this.bnt19.ButtonLostColor = System.Drawing.Color.FromArgb(128, 128, 128);
            this.bnt19.ButtonText = null;
            this.bnt19.CornerRadius = 8;
            this.bnt19.EnterColor = System.Drawing.Color.Green;
            this.bnt19.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bnt19.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.bnt19.ForeFont = new System.Drawing.Font("微软雅黑", 9F);
            this.bnt19.Grp = 2;
            this.bnt19.HotKey = "";
            this.bnt19.IsPay = "0";
            this.bnt19.Location = new System.Drawing.Point(577, 68);
            this.bnt19.Name = "bnt19";
            this.bnt19.Size = new System.Drawing.Size(48, 52);
            this.bnt19.TabIndex = 18;
            this.bnt19.TabStop = false;
            this.bnt19.Text = "(";
            this.bnt19.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // bnt18
            // 
            this.bnt18.BorderColor = System.Drawing.Color.FromArgb(78, 78, 78);
            this.bnt18.BorderType = System.Windows.Forms.DockStyle.None;
            this.bnt18.BtnStyle = Bntex.ButtonStyle.Default;
            this.bnt18.ButtonGotColor = System.Drawing.Color.FromArgb(153, 147, 145);
            this.bnt18.ButtonLostColor = System.Drawing.Color.FromArgb(128, 128, 128);
            this.bnt18.ButtonText = null;
            this.bnt18.CornerRadius = 8;
            this.bnt18.EnterColor = System.Drawing.Color.Green;
            this.bnt18.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bnt18.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.bnt18.ForeFont = new System.Drawing.Font("微软雅黑", 9F);
            this.bnt18.Grp = 2;
            this.bnt18.HotKey = "";
            this.bnt18.IsPay = "0";
            this.bnt18.Location = new System.Drawing.Point(515, 68);
            this.bnt18.Name = "bnt18";
            this.bnt18.Size = new System.Drawing.Size(48, 52);
            this.bnt18.TabIndex = 17;
            this.bnt18.TabStop = false;
            this.bnt18.Text = "/";
            this.bnt18.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // bnt17
            // 
            this.bnt17.BorderColor = System.Drawing.Color.FromArgb(78, 78, 78);
            this.bnt17.BorderType = System.Windows.Forms.DockStyle.None;
            this.bnt17.BtnStyle = Bntex.ButtonStyle.Default;
            this.bnt17.ButtonGotColor = System.Drawing.Color.FromArgb(153, 147, 145);
            this.bnt17.ButtonLostColor = System.Drawing.Color.FromArgb(128, 128, 128);
            this.bnt17.ButtonText = null;
            this.bnt17.CornerRadius = 8;
            this.bnt17.EnterColor = System.Drawing.Color.Green;
            this.bnt17.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bnt17.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.bnt17.ForeFont = new System.Drawing.Font("微软雅黑", 9F);
            this.bnt17.Grp = 2;
            this.bnt17.HotKey = "";
            this.bnt17.IsPay = "0";
            this.bnt17.Location = new System.Drawing.Point(447, 68);
            this.bnt17.Name = "bnt17";
            this.bnt17.Size = new System.Drawing.Size(48, 52);
            this.bnt17.TabIndex = 16;
            this.bnt17.TabStop = false;
            this.bnt17.Text = "-";
            this.bnt17.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // bnt16
            // 
            this.bnt16.BorderColor = System.Drawing.Color.FromArgb(78, 78, 78);
            this.bnt16.BorderType = System.Windows.Forms.DockStyle.None;
            this.bnt16.BtnStyle = Bntex.ButtonStyle.Default;
            this.bnt16.ButtonGotColor = System.Drawing.Color.FromArgb(153, 147, 145);
            this.bnt16.ButtonLostColor = System.Drawing.Color.FromArgb(128, 128, 128);
            this.bnt16.ButtonText = null;
            this.bnt16.CornerRadius = 8;
            this.bnt16.EnterColor = System.Drawing.Color.Green;
            this.bnt16.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bnt16.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.bnt16.ForeFont = new System.Drawing.Font("微软雅黑", 9F);
            this.bnt16.Grp = 2;
            this.bnt16.HotKey = "";
            this.bnt16.IsPay = "0";
            this.bnt16.Location = new System.Drawing.Point(382, 68);
            this.bnt16.Name = "bnt16";
            this.bnt16.Size = new System.Drawing.Size(48, 52);
            this.bnt16.TabIndex = 15;
            this.bnt16.TabStop = false;
            this.bnt16.Text = "*";
            this.bnt16.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // bnt26
            // 
            this.bnt26.BorderColor = System.Drawing.Color.FromArgb(78, 78, 78);
            this.bnt26.BorderType = System.Windows.Forms.DockStyle.None;
            this.bnt26.BtnStyle = Bntex.ButtonStyle.Default;
            this.bnt26.ButtonGotColor = System.Drawing.Color.FromArgb(153, 147, 145);
            this.bnt26.ButtonLostColor = System.Drawing.Color.FromArgb(128, 128, 128);
            this.bnt26.ButtonText = null;
            this.bnt26.CornerRadius = 8;
            this.bnt26.EnterColor = System.Drawing.Color.Green;
            this.bnt26.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bnt26.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.bnt26.ForeFont = new System.Drawing.Font("微软雅黑", 9F);
            this.bnt26.Grp = 2;
            this.bnt26.HotKey = "";
            this.bnt26.IsPay = "0";
            this.bnt26.Location = new System.Drawing.Point(447, 126);
            this.bnt26.Name = "bnt26";
            this.bnt26.Size = new System.Drawing.Size(48, 52);
            this.bnt26.TabIndex = 14;
            this.bnt26.TabStop = false;
            this.bnt26.Text = "_";
            this.bnt26.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // bnt14
            // 
            this.bnt14.BorderColor = System.Drawing.Color.FromArgb(78, 78, 78);
            this.bnt14.BorderType = System.Windows.Forms.DockStyle.None;
            this.bnt14.BtnStyle = Bntex.ButtonStyle.Default;
            this.bnt14.ButtonGotColor = System.Drawing.Color.FromArgb(153, 147, 145);
            this.bnt14.ButtonLostColor = System.Drawing.Color.FromArgb(128, 128, 128);
            this.bnt14.ButtonText = null;
            this.bnt14.CornerRadius = 8;
            this.bnt14.EnterColor = System.Drawing.Color.Green;
            this.bnt14.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bnt14.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.bnt14.ForeFont = new System.Drawing.Font("微软雅黑", 9F);
            this.bnt14.Grp = 2;
            this.bnt14.HotKey = "";
            this.bnt14.IsPay = "0";
            this.bnt14.Location = new System.Drawing.Point(258, 68);
            this.bnt14.Name = "bnt14";
            this.bnt14.Size = new System.Drawing.Size(48, 52);
            this.bnt14.TabIndex = 13;
            this.bnt14.TabStop = false;
            this.bnt14.Text = "%";
            this.bnt14.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // bnt13
            // 
            this.bnt13.BorderColor = System.Drawing.Color.FromArgb(78, 78, 78);
            this.bnt13.BorderType = System.Windows.Forms.DockStyle.None;
            this.bnt13.BtnStyle = Bntex.ButtonStyle.Default;
            this.bnt13.ButtonGotColor = System.Drawing.Color.FromArgb(153, 147, 145);
            this.bnt13.ButtonLostColor = System.Drawing.Color.FromArgb(128, 128, 128);
            this.bnt13.ButtonText = null;
            this.bnt13.CornerRadius = 8;
            this.bnt13.EnterColor = System.Drawing.Color.Green;
            this.bnt13.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bnt13.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.bnt13.ForeFont = new System.Drawing.Font("微软雅黑", 9F);
            this.bnt13.Grp = 2;
            this.bnt13.HotKey = "";
            this.bnt13.IsPay = "0";
            this.bnt13.Location = new System.Drawing.Point(193, 68);
            this.bnt13.Name = "bnt13";
            this.bnt13.Size = new System.Drawing.Size(48, 52);
            this.bnt13.TabIndex = 12;
            this.bnt13.TabStop = false;
            this.bnt13.Text = "$";
            this.bnt13.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // bnt12
            // 
            this.bnt12.BorderColor = System.Drawing.Color.FromArgb(78, 78, 78);
            this.bnt12.BorderType = System.Windows.Forms.DockStyle.None;
            this.bnt12.BtnStyle = Bntex.ButtonStyle.Default;
            this.bnt12.ButtonGotColor = System.Drawing.Color.FromArgb(153, 147, 145);
            this.bnt12.ButtonLostColor = System.Drawing.Color.FromArgb(128, 128, 128);
            this.bnt12.ButtonText = null;
            this.bnt12.CornerRadius = 8;
            this.bnt12.EnterColor = System.Drawing.Color.Green;
            this.bnt12.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bnt12.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.bnt12.ForeFont = new System.Drawing.Font("微软雅黑", 9F);
            this.bnt12.Grp = 2;
            this.bnt12.HotKey = "";
            this.bnt12.IsPay = "0";
            this.bnt12.Location = new System.Drawing.Point(128, 68);
            this.bnt12.Name = "bnt12";
            this.bnt12.Size = new System.Drawing.Size(48, 52);
            this.bnt12.TabIndex = 11;
            this.bnt12.TabStop = false;
            this.bnt12.Text = "#";
            this.bnt12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // bnt11
            // 
            this.bnt11.BorderColor = System.Drawing.Color.FromArgb(78, 78, 78);
            this.bnt11.BorderType = System.Windows.Forms.DockStyle.None;
            this.bnt11.BtnStyle = Bntex.ButtonStyle.Default;
            this.bnt11.ButtonGotColor = System.Drawing.Color.FromArgb(153, 147, 145);
            this.bnt11.ButtonLostColor = System.Drawing.Color.FromArgb(128, 128, 128);
            this.bnt11.ButtonText = null;
            this.bnt11.CornerRadius = 8;
            this.bnt11.EnterColor = System.Drawing.Color.Green;
            this.bnt11.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bnt11.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.bnt11.ForeFont = new System.Drawing.Font("微软雅黑", 9F);
            this.bnt11.Grp = 2;
            this.bnt11.HotKey = "";
            this.bnt11.IsPay = "0";
            this.bnt11.Location = new System.Drawing.Point(63, 68);
            this.bnt11.Name = "bnt11";
            this.bnt11.Size = new System.Drawing.Size(48, 52);
            this.bnt11.TabIndex = 10;
            this.bnt11.TabStop = false;
            this.bnt11.Text = "@";
            this.bnt11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // bnt0
            // 
            this.bnt0.BorderColor = System.Drawing.Color.FromArgb(78, 78, 78);
            this.bnt0.BorderType = System.Windows.Forms.DockStyle.None;
            this.bnt0.BtnStyle = Bntex.ButtonStyle.Default;
            this.bnt0.ButtonGotColor = System.Drawing.Color.FromArgb(153, 147, 145);
            this.bnt0.ButtonLostColor = System.Drawing.Color.FromArgb(128, 128, 128);
            this.bnt0.ButtonText = null;
            this.bnt0.CornerRadius = 8;
            this.bnt0.EnterColor = System.Drawing.Color.Green;
            this.bnt0.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bnt0.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.bnt0.ForeFont = new System.Drawing.Font("微软雅黑", 9F);
            this.bnt0.Grp = 2;
            this.bnt0.HotKey = "";
            this.bnt0.IsPay = "0";
            this.bnt0.Location = new System.Drawing.Point(577, 10);
            this.bnt0.Name = "bnt0";
            this.bnt0.Size = new System.Drawing.Size(48, 52);
            this.bnt0.TabIndex = 9;
            this.bnt0.TabStop = false;
            this.bnt0.Text = "0";
            this.bnt0.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // bnt9
            // 
            this.bnt9.BorderColor = System.Drawing.Color.FromArgb(78, 78, 78);
            this.bnt9.BorderType = System.Windows.Forms.DockStyle.None;
            this.bnt9.BtnStyle = Bntex.ButtonStyle.Default;
            this.bnt9.ButtonGotColor = System.Drawing.Color.FromArgb(153, 147, 145);
            this.bnt9.ButtonLostColor = System.Drawing.Color.FromArgb(128, 128, 128);
            this.bnt9.ButtonText = null;
            this.bnt9.CornerRadius = 8;
            this.bnt9.EnterColor = System.Drawing.Color.Green;
            this.bnt9.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bnt9.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.bnt9.ForeFont = new System.Drawing.Font("微软雅黑", 9F);
            this.bnt9.Grp = 2;
            this.bnt9.HotKey = "";
            this.bnt9.IsPay = "0";
            this.bnt9.Location = new System.Drawing.Point(515, 10);
            this.bnt9.Name = "bnt9";
            this.bnt9.Size = new System.Drawing.Size(48, 52);
            this.bnt9.TabIndex = 8;
            this.bnt9.TabStop = false;
            this.bnt9.Text = "9";
            this.bnt9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // bnt8
            // 
            this.bnt8.BorderColor = System.Drawing.Color.FromArgb(78, 78, 78);
            this.bnt8.BorderType = System.Windows.Forms.DockStyle.None;
            this.bnt8.BtnStyle = Bntex.ButtonStyle.Default;
            this.bnt8.ButtonGotColor = System.Drawing.Color.FromArgb(153, 147, 145);
            this.bnt8.ButtonLostColor = System.Drawing.Color.FromArgb(128, 128, 128);
            this.bnt8.ButtonText = null;
            this.bnt8.CornerRadius = 8;
            this.bnt8.EnterColor = System.Drawing.Color.Green;
            this.bnt8.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bnt8.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.bnt8.ForeFont = new System.Drawing.Font("微软雅黑", 9F);
            this.bnt8.Grp = 2;
            this.bnt8.HotKey = "";
            this.bnt8.IsPay = "0";
            this.bnt8.Location = new System.Drawing.Point(447, 10);
            this.bnt8.Name = "bnt8";
            this.bnt8.Size = new System.Drawing.Size(48, 52);
            this.bnt8.TabIndex = 7;
            this.bnt8.TabStop = false;
            this.bnt8.Text = "8";
            this.bnt8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // bnt7
            // 
            this.bnt7.BorderColor = System.Drawing.Color.FromArgb(78, 78, 78);
            this.bnt7.BorderType = System.Windows.Forms.DockStyle.None;
            this.bnt7.BtnStyle = Bntex.ButtonStyle.Default;
            this.bnt7.ButtonGotColor = System.Drawing.Color.FromArgb(153, 147, 145);
            this.bnt7.ButtonLostColor = System.Drawing.Color.FromArgb(128, 128, 128);
            this.bnt7.ButtonText = null;
            this.bnt7.CornerRadius = 8;
            this.bnt7.EnterColor = System.Drawing.Color.Green;
            this.bnt7.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bnt7.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.bnt7.ForeFont = new System.Drawing.Font("微软雅黑", 9F);
            this.bnt7.Grp = 2;
            this.bnt7.HotKey = "";
            this.bnt7.IsPay = "0";
            this.bnt7.Location = new System.Drawing.Point(382, 10);
            this.bnt7.Name = "bnt7";
            this.bnt7.Size = new System.Drawing.Size(48, 52);
            this.bnt7.TabIndex = 6;
            this.bnt7.TabStop = false;
            this.bnt7.Text = "7";
            this.bnt7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // bnt6
            // 
            this.bnt6.BorderColor = System.Drawing.Color.FromArgb(78, 78, 78);
            this.bnt6.BorderType = System.Windows.Forms.DockStyle.None;
            this.bnt6.BtnStyle = Bntex.ButtonStyle.Default;
            this.bnt6.ButtonGotColor = System.Drawing.Color.FromArgb(153, 147, 145);
            this.bnt6.ButtonLostColor = System.Drawing.Color.FromArgb(128, 128, 128);
            this.bnt6.ButtonText = null;
            this.bnt6.CornerRadius = 8;
            this.bnt6.EnterColor = System.Drawing.Color.Green;
            this.bnt6.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bnt6.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.bnt6.ForeFont = new System.Drawing.Font("微软雅黑", 9F);
            this.bnt6.Grp = 2;
            this.bnt6.HotKey = "";
            this.bnt6.IsPay = "0";
            this.bnt6.Location = new System.Drawing.Point(324, 10);
            this.bnt6.Name = "bnt6";
            this.bnt6.Size = new System.Drawing.Size(48, 52);
            this.bnt6.TabIndex = 5;
            this.bnt6.TabStop = false;
            this.bnt6.Text = "6";
            this.bnt6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // bnt5
            // 
            this.bnt5.BorderColor = System.Drawing.Color.FromArgb(78, 78, 78);
            this.bnt5.BorderType = System.Windows.Forms.DockStyle.None;
            this.bnt5.BtnStyle = Bntex.ButtonStyle.Default;
            this.bnt5.ButtonGotColor = System.Drawing.Color.FromArgb(153, 147, 145);
            this.bnt5.ButtonLostColor = System.Drawing.Color.FromArgb(128, 128, 128);
            this.bnt5.ButtonText = null;
            this.bnt5.CornerRadius = 8;
            this.bnt5.EnterColor = System.Drawing.Color.Green;
            this.bnt5.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bnt5.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.bnt5.ForeFont = new System.Drawing.Font("微软雅黑", 9F);
            this.bnt5.Grp = 2;
            this.bnt5.HotKey = "";
            this.bnt5.IsPay = "0";
            this.bnt5.Location = new System.Drawing.Point(258, 10);
            this.bnt5.Name = "bnt5";
            this.bnt5.Size = new System.Drawing.Size(48, 52);
            this.bnt5.TabIndex = 4;
            this.bnt5.TabStop = false;
            this.bnt5.Text = "5";
            this.bnt5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // bnt4
            // 
            this.bnt4.BorderColor = System.Drawing.Color.FromArgb(78, 78, 78);
            this.bnt4.BorderType = System.Windows.Forms.DockStyle.None;
            this.bnt4.BtnStyle = Bntex.ButtonStyle.Default;
            this.bnt4.ButtonGotColor = System.Drawing.Color.FromArgb(153, 147, 145);
            this.bnt4.ButtonLostColor = System.Drawing.Color.FromArgb(128, 128, 128);
            this.bnt4.ButtonText = null;
            this.bnt4.CornerRadius = 8;
            this.bnt4.EnterColor = System.Drawing.Color.Green;
            this.bnt4.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bnt4.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.bnt4.ForeFont = new System.Drawing.Font("微软雅黑", 9F);
            this.bnt4.Grp = 2;
            this.bnt4.HotKey = "";
            this.bnt4.IsPay = "0";
            this.bnt4.Location = new System.Drawing.Point(193, 10);
            this.bnt4.Name = "bnt4";
            this.bnt4.Size = new System.Drawing.Size(48, 52);
            this.bnt4.TabIndex = 3;
            this.bnt4.TabStop = false;
            this.bnt4.Text = "4";
            this.bnt4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // bnt3
            // 
            this.bnt3.BorderColor = System.Drawing.Color.FromArgb(78, 78, 78);
            this.bnt3.BorderType = System.Windows.Forms.DockStyle.None;
            this.bnt3.BtnStyle = Bntex.ButtonStyle.Default;
            this.bnt3.ButtonGotColor = System.Drawing.Color.FromArgb(153, 147, 145);
            this.bnt3.ButtonLostColor = System.Drawing.Color.FromArgb(128, 128, 128);
            this.bnt3.ButtonText = null;
            this.bnt3.CornerRadius = 8;
            this.bnt3.EnterColor = System.Drawing.Color.Green;
            this.bnt3.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bnt3.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.bnt3.ForeFont = new System.Drawing.Font("微软雅黑", 9F);
            this.bnt3.Grp = 2;
            this.bnt3.HotKey = "";
            this.bnt3.IsPay = "0";
            this.bnt3.Location = new System.Drawing.Point(128, 10);
            this.bnt3.Name = "bnt3";
            this.bnt3.Size = new System.Drawing.Size(48, 52);
            this.bnt3.TabIndex = 2;
            this.bnt3.TabStop = false;
            this.bnt3.Text = "3";
            this.bnt3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // bnt2
            // 
            this.bnt2.BorderColor = System.Drawing.Color.FromArgb(78, 78, 78);
            this.bnt2.BorderType = System.Windows.Forms.DockStyle.None;
            this.bnt2.BtnStyle = Bntex.ButtonStyle.Default;
            this.bnt2.ButtonGotColor = System.Drawing.Color.FromArgb(153, 147, 145);
            this.bnt2.ButtonLostColor = System.Drawing.Color.FromArgb(128, 128, 128);
            this.bnt2.ButtonText = null;
            this.bnt2.CornerRadius = 8;
            this.bnt2.EnterColor = System.Drawing.Color.Green;
            this.bnt2.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bnt2.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.bnt2.ForeFont = new System.Drawing.Font("微软雅黑", 9F);
            this.bnt2.Grp = 2;
            this.bnt2.HotKey = "";
            this.bnt2.IsPay = "0";
            this.bnt2.Location = new System.Drawing.Point(63, 10);
            this.bnt2.Name = "bnt2";
            this.bnt2.Size = new System.Drawing.Size(48, 52);
            this.bnt2.TabIndex = 1;
            this.bnt2.TabStop = false;
            this.bnt2.Text = "2";
            this.bnt2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // bnt1
            // 
            this.bnt1.BorderColor = System.Drawing.Color.FromArgb(78, 78, 78);
            this.bnt1.BorderType = System.Windows.Forms.DockStyle.None;
            this.bnt1.BtnStyle = Bntex.ButtonStyle.Default;
            this.bnt1.ButtonGotColor = System.Drawing.Color.FromArgb(153, 147, 145);
            this.bnt1.ButtonLostColor = System.Drawing.Color.FromArgb(128, 128, 128);
            this.bnt1.ButtonText = null;
            this.bnt1.CornerRadius = 8;
            this.bnt1.EnterColor = System.Drawing.Color.Green;
            this.bnt1.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bnt1.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.bnt1.ForeFont = new System.Drawing.Font("微软雅黑", 9F);
            this.bnt1.Grp = 2;
            this.bnt1.HotKey = "";
            this.bnt1.IsPay = "0";
            this.bnt1.Location = new System.Drawing.Point(5, 10);
            this.bnt1.Name = "bnt1";
            this.bnt1.Size = new System.Drawing.Size(48, 52);
            this.bnt1.TabIndex = 0;
            this.bnt1.TabStop = false;
            this.bnt1.Text = "1";
            this.bnt1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // KeyBorad
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.Name = "KeyBorad";
            this.Size = new System.Drawing.Size(627, 241);
            this.Load += new System.EventHandler(this.KeyBorad_Load);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnShift)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntesc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntenter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntpoint)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntspace)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntnum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntdel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntb)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntv)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntx)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntz)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntcaps)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntex1)).EndInit();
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
            ((System.ComponentModel.ISupportInitialize)(this.bnt32)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnt31)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnt15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnt30)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnt29)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnt28)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnt27)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnt25)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnt24)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnt23)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnt22)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnt10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnt20)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnt21)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnt19)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnt18)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnt17)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnt16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnt26)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnt14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnt13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnt12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnt11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnt0)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnt9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnt8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnt7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnt6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnt5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnt4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnt3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnt2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnt1)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel panel1;
        private Bntex bntenter;
        private Bntex bntpoint;
        private Bntex bntspace;
        private Bntex bntnum;
        private Bntex bntdel;
        private Bntex bntm;
        private Bntex bntn;
        private Bntex bntb;
        private Bntex bntv;
        private Bntex bntc;
        private Bntex bntx;
        private Bntex bntz;
        private Bntex bntcaps;
        private Bntex bntex1;
        private Bntex bntl;
        private Bntex bntk;
        private Bntex bntj;
        private Bntex bnth;
        private Bntex bntg;
        private Bntex bntf;
        private Bntex bntd;
        private Bntex bnts;
        private Bntex bnta;
        private Bntex bntp;
        private Bntex bnto;
        private Bntex bnti;
        private Bntex bntu;
        private Bntex bnty;
        private Bntex bntt;
        private Bntex bntr;
        private Bntex bnte;
        private Bntex bntw;
        private Bntex bntq;
        private System.Windows.Forms.Panel panel2;
        private Bntex bnt32;
        private Bntex bnt31;
        private Bntex bnt15;
        private Bntex bnt30;
        private Bntex bnt29;
        private Bntex bnt28;
        private Bntex bnt27;
        private Bntex bnt25;
        private Bntex bnt24;
        private Bntex bnt23;
        private Bntex bnt22;
        private Bntex bnt10;
        private Bntex bnt20;
        private Bntex bnt21;
        private Bntex bnt19;
        private Bntex bnt18;
        private Bntex bnt17;
        private Bntex bnt16;
        private Bntex bnt26;
        private Bntex bnt14;
        private Bntex bnt13;
        private Bntex bnt12;
        private Bntex bnt11;
        private Bntex bnt0;
        private Bntex bnt9;
        private Bntex bnt8;
        private Bntex bnt7;
        private Bntex bnt6;
        private Bntex bnt5;
        private Bntex bnt4;
        private Bntex bnt3;
        private Bntex bnt2;
        private Bntex bnt1;
        private Bntex bntesc;
        private Bntex btnShift;
    }
}
