/*
 * Shows a dialog where the user picks a percentage discount, either by clicking a preset button or
 * by typing a value from 1 to 99 and confirming it with Enter or the confirm button. The chosen
 * value is left in the public Discount field and the dialog closes with DialogResult.OK.
 * Cancelling also closes with OK but sets isdisCancel, so the caller must check that flag. The
 * preset buttons are rebuilt on load from DiscountSet.cfg, which SaveGridStyle creates with six
 * defaults when the file is missing. They are rebuilt again when the preset editor, opened by F2
 * or its button, returns OK. A timer keeps pulling focus back to the text box.
 */
namespace MILELOR.Cloud.POS
{
    using MILELOR.Cloud.POS.ControlEx;
    using MILELOR.Cloud.POS.Model;
    using MILELOR.Cloud.POS.Pub;
    using MILELOR.Utility;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    public class FrmDiscount : FrmBase
    {
        /// <summary>
        /// Only the cancel button sets this. Cancel still closes with DialogResult.OK, so this flag
        /// is the only way to tell a cancel from a chosen discount.
        /// </summary>
        public bool isdisCancel;
        private Bntex btn6;
        private Bntex btn65;
        private Bntex btn8;
        private Bntex btn85;
        private Bntex btn90;
        private Bntex btn95;
        private Bntex btnkeybroadQuery;
        private Bntex btnSetDisCount;
        private IContainer components;
        private Label lblTitle;
        private System.Windows.Forms.Timer tmrNow;
        private Bntex btnCancle;
        private Bntex btnSure;
        private PanelLine panelLine1;
        private PanelLine panelLine2;
        private PanelLine panelLine3;
        private TextBoxEx txtDis;
        /// <summary>
        /// Percentage to charge. 100 is the starting value and is put back after a rejected entry.
        /// </summary>
        public decimal Discount = 100M;
        public FrmDiscount()
        {
            this.components = null;
            this.InitializeComponent();
            this.lblTitle.MouseDown += new MouseEventHandler(this.MoveForm);
        }

        private void btnkeybroadQuery_Click(object sender, EventArgs e)
        {
            // Opens the numeric on-screen keyboard and points it at txtDis.
            ShowKeyBorard.ShowNum(this, this.txtDis);
        }


        /// <summary>
        /// 按钮折扣
        /// </summary>
        private void btnDiscount(object sender, EventArgs e)
        {
            // Tag holds the rate, for example "90" for the 9折 preset. A click sets Discount from
            // it and closes at once, without the 1–99 range check the typed paths use.
            this.Discount = ((Bntex)sender).Tag.TryDecimal();
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void txtDis_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter on an empty or whitespace-only box does nothing. Otherwise the same check as
            // btnSure_Click runs.
            if (!string.IsNullOrWhiteSpace(this.txtDis.Text))
            {
                if (e.KeyCode == Keys.Return)
                {
                    this.Discount = this.txtDis.Text.TryDecimal();
                    // The bounds are inclusive, so 1 and 99 pass. A value such as 100 or 0.5 is
                    // rejected: Discount goes back to 100, a message is shown and the dialog stays
                    // open.
                    if ((Discount < 1) || (Discount > 99))
                    {
                        this.Discount = 100M;
                        MessageBoxEx.Show(this, "折扣必须1~99");
                    }
                    else
                    {
                        this.DialogResult = DialogResult.OK;
                        this.Close();
                    }
                }
            }

        }

        private void FrmDiscount_Load(object sender, EventArgs e)
        {
            this.btn95.Focus();
            // This runs after InitializeComponent, so the configured buttons replace the ones the
            // designer put in panelLine1.
            this.LoadDiscountList();
        }


        private void tmrNow_Tick(object sender, EventArgs e)
        {
            // Fires every 500 ms, as set in InitializeComponent. Whenever a button or another
            // control takes focus, this pulls it back to txtDis.
            if (!this.txtDis.Focused)
            {
                this.txtDis.Focus();
            }
        }
        private void btnCancle_Click(object sender, EventArgs e)
        {
            // The dialog still reports OK, so this flag alone marks the cancel.
            this.isdisCancel = true;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

 

        private void txtDis_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Allows digits (0x30–0x39), one '.', and backspace (8), and swallows any other key.
            // Example: with "8." already typed, the first test marks a second '.' as handled.
            int num = (int)e.KeyChar;
            if ((num == 0x2e) && this.txtDis.Text.Contains("."))
            {
                e.Handled = true;
            }
            if (((num != 0x2e) && ((num < 0x30) || (num > 0x39))) && (num != 8))
            {
                e.Handled = true;
            }
        }

   

        private void btnSure_Click(object sender, EventArgs e)
        {
            // Unlike the Enter path, an empty box is not skipped here. It still goes through
            // TryDecimal and the range check.
            this.Discount = this.txtDis.Text.TryDecimal();
            if ((Discount < 1) || (Discount > 99))
            {
                this.Discount = 100M;
                MessageBoxEx.Show(this, "折扣必须1~99");
            }
            else
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }
        private void btnSetDisCount_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The preset list is reloaded only when the editor returns OK. If anything throws,
                // the exception is logged and the current buttons stay as they are.
                FrmDiscountSet frm = new FrmDiscountSet();
                frm.StartPosition = FormStartPosition.CenterScreen;
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    LoadDiscountList();
                }
                frm.Dispose();

            }
            catch (System.Exception ex)
            {
                Log.Error(ex);          
            }
        }

        private void LoadDiscountList()
        {
            try
            {
                // Creates the file with the six defaults on first use, so the load below has
                // something to read.
                if (!System.IO.File.Exists("DiscountSet.cfg")) SaveGridStyle();
                int LeftX = 14;
                int TopY = 10;
                int SpaceX = 100;//横向间距
                int iRow = 0;

                // Each old button is disposed before Clear, because Clear only removes controls
                // from the panel. This also gets rid of the six buttons made in
                // InitializeComponent.
                foreach (Control c in panelLine1.Controls.Cast<Control>().ToList()) c.Dispose();
                panelLine1.Controls.Clear();
                DiscountSetInfo model = Xml.LoadConfig<DiscountSetInfo>("DiscountSet.cfg");

                // If the config is null or has no entries, the method returns with the panel
                // already emptied.
                if (model == null)
                    return;
                if (model.DiscountSetExList.Count <= 0)
                    return;
                var DiscountSetExList = model.DiscountSetExList.OrderBy(k => k.Sort);
                foreach (DiscountSetEx item in DiscountSetExList)
                {
                    // Places three buttons per row. Items 0–2 sit at x 14, 114 and 214 with y 10.
                    // Item 3 starts a new row at x 12, y 90, and every third item after that
                    // starts another row 80 lower.
                    if (iRow != 0 && iRow % 3 == 0)
                    {
                        LeftX = 12;
                        TopY += (75 + 5);
                    }
                    // The first three buttons get the red colours and every later one gets teal.
                    // Tag carries RebateRate for btnDiscount, and the label shows name and rate,
                    // for example "9折/90".
                    Bntex btnTB1 = new Bntex
                    {
                        BorderColor = Color.Transparent,
                        BorderType = DockStyle.None,
                        BtnStyle = Bntex.ButtonStyle.ImageOnlyCollapseMouseKeepPress,
                        CornerRadius = 8,
                        Tag = item.RebateRate,
                        Name = item.DiscountName,
                        EnterColor = Color.Green,
                        Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134))),
                        ForeColor = System.Drawing.Color.FromArgb(0xff, 0xff, 0xff),
                        ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134))),
                        ButtonText = item.DiscountName + "/" + item.RebateRate,
                        Size = new System.Drawing.Size(89, 61),
                        TextAlign = ContentAlignment.MiddleCenter,
                        ButtonLostColor = (iRow>=3 )? Color.FromArgb(21, 184, 199):Color.FromArgb(249, 79, 79),
                        ButtonGotColor = (iRow >= 3) ? Color.FromArgb(13, 202, 200) : Color.FromArgb(255, 122, 122),
                        Location = new System.Drawing.Point(LeftX, TopY),
                    };
                    btnTB1.Click += btnDiscount;
                    LeftX += SpaceX;
                    iRow++;
                    panelLine1.Controls.Add(btnTB1);
                    panelLine1.Update();
                }
            }
            catch (System.Exception ex)
            {
                Log.Error(ex);
            }
        }

        private void SaveGridStyle()
        {
            try
            {
                // Builds six presets with Sort 1 to 6 and rates 90, 88, 80, 70, 60 and 50.
                // LoadDiscountList orders the buttons by Sort, so this is also the order they
                // appear in.
                DiscountSetInfo cfg = new DiscountSetInfo();
                int sort = 0;
                cfg.DiscountSetExList = new System.Collections.Generic.List<DiscountSetEx>();
                for (int i = 0; i < 6; i++)
                {
                    sort += 1;             
                    if (sort == 1)
                    {
                        cfg.DiscountSetExList.Add(new DiscountSetEx() { DiscountName = "9折", Sort = sort, RebateRate = "90" });
                    }
                    else if (sort == 2)
                    {
                        cfg.DiscountSetExList.Add(new DiscountSetEx() { DiscountName = "8.8折", Sort = sort, RebateRate = "88" });
                    }
                    else if (sort == 3)
                    {
                        cfg.DiscountSetExList.Add(new DiscountSetEx() { DiscountName = "8折", Sort = sort, RebateRate = "80" });
                    }
                    else if (sort == 4)
                    {
                        cfg.DiscountSetExList.Add(new DiscountSetEx() { DiscountName = "7折", Sort = sort, RebateRate = "70" });
                    }
                    else if (sort == 5)
                    {
                        cfg.DiscountSetExList.Add(new DiscountSetEx() { DiscountName = "6折", Sort = sort, RebateRate = "60" });
                    }
                    else if (sort == 6)
                    {
                        cfg.DiscountSetExList.Add(new DiscountSetEx() { DiscountName = "5折", Sort = sort, RebateRate = "50" });
                    }
                }
                // If writing fails, the error is only logged.
                Xml.SaveConfig(cfg, string.Empty, "DiscountSet.cfg");
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }

        private void FrmDiscount_KeyDown(object sender, KeyEventArgs e)
        {
            // Follows the same steps as btnSetDisCount_Click, but without its try/catch.
            if (e.KeyCode == Keys.F2)
            {
                FrmDiscountSet frm = new FrmDiscountSet();
                frm.StartPosition = FormStartPosition.CenterScreen;
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    LoadDiscountList();
                }
                frm.Dispose();
            }
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the title at the top, txtDis and the keyboard button in panelLine2, the presets
        /// in panelLine1, and the preset, cancel and confirm buttons in panelLine3 at the bottom.
        /// MaxLength 2 limits typed input to two characters. tmrNow is switched on here with its
        /// 500 ms interval.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmDiscount));
            this.tmrNow = new System.Windows.Forms.Timer(this.components);
            this.btnCancle = new Bntex();
            this.btnkeybroadQuery = new Bntex();
            this.btnSetDisCount = new Bntex();

            this.btn6 = new Bntex();
            this.btn65 = new Bntex();
            this.btn8 = new Bntex();
            this.btn85 = new Bntex();
            this.txtDis = new MILELOR.Cloud.POS.ControlEx.TextBoxEx(this.components);
            this.btn90 = new Bntex();
            this.btn95 = new Bntex();
            this.lblTitle = new Label();
            this.btnSure = new Bntex();
            this.panelLine1 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.panelLine2 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.panelLine3 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            ((ISupportInitialize)(this.btnCancle)).BeginInit();
            ((ISupportInitialize)(this.btnkeybroadQuery)).BeginInit();
            ((ISupportInitialize)(this.btnSetDisCount)).BeginInit();
            ((ISupportInitialize)(this.btn6)).BeginInit();
            ((ISupportInitialize)(this.btn65)).BeginInit();
            ((ISupportInitialize)(this.btn8)).BeginInit();
            ((ISupportInitialize)(this.btn85)).BeginInit();
            ((ISupportInitialize)(this.btn90)).BeginInit();
            ((ISupportInitialize)(this.btn95)).BeginInit();
            ((ISupportInitialize)(this.btnSure)).BeginInit();
            this.panelLine1.SuspendLayout();
            this.panelLine2.SuspendLayout();
            this.panelLine3.SuspendLayout();
            this.SuspendLayout();
            // 
            // tmrNow
            // 
            this.tmrNow.Enabled = true;
            this.tmrNow.Interval = 500;
            this.tmrNow.Tick += new EventHandler(this.tmrNow_Tick);
            // 
            // btnCancle
            // 
            this.btnCancle.BorderColor = Color.Transparent;
            this.btnCancle.BorderType = DockStyle.None;
            this.btnCancle.Cursor = Cursors.Hand;
            this.btnCancle.BtnStyle = Bntex.ButtonStyle.ImageOnlyCollapseMouseKeepPress;
            this.btnCancle.ButtonGotColor = Color.FromArgb(204, 245, 2);
            this.btnCancle.ButtonLostColor = Color.FromArgb(168, 202, 2);
            this.btnCancle.ButtonText = "取 消 折 扣";
            this.btnCancle.CornerRadius = 8;
            this.btnCancle.EnterColor = Color.Green;
            this.btnCancle.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.btnCancle.ForeColor = Color.FromArgb(0xff, 0xff, 0xff);
            this.btnCancle.ForeFont = new Font("微软雅黑", 14.25F, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.btnCancle.Grp = 2;
            this.btnCancle.HotKey = "";
            this.btnCancle.IsPay = "0";
            this.btnCancle.Location = new Point(212, 15);
            this.btnCancle.Name = "btnCancle";
            this.btnCancle.Size = new Size(89, 61);
            this.btnCancle.TabIndex = 21;
            this.btnCancle.TabStop = false;
            this.btnCancle.Text = "保存(F10)";
            this.btnCancle.TextAlign = ContentAlignment.MiddleCenter;
            this.btnCancle.Click += new EventHandler(this.btnCancle_Click);
            // 
            // btnkeybroadQuery
            // 
            this.btnkeybroadQuery.BackgroundImage = ((Image)(resources.GetObject("btnkeybroadQuery.BackgroundImage")));
            this.btnkeybroadQuery.BackgroundImageLayout = ImageLayout.Zoom;
            this.btnkeybroadQuery.BorderColor = Color.White;
            this.btnkeybroadQuery.BorderType = DockStyle.None;
            this.btnkeybroadQuery.BtnStyle = Bntex.ButtonStyle.ImageOnlyCollapseMouseKeepPress;
            this.btnkeybroadQuery.ButtonGotColor = Color.White;
            this.btnkeybroadQuery.ButtonLostColor = Color.White;
            this.btnkeybroadQuery.ButtonText = null;
            this.btnkeybroadQuery.CornerRadius = 8;
            this.btnkeybroadQuery.EnterColor = Color.Green;
            this.btnkeybroadQuery.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.btnkeybroadQuery.ForeColor = Color.FromArgb(0xff, 0xff, 0xff);
            this.btnkeybroadQuery.ForeFont = new Font("微软雅黑", 9F);
            this.btnkeybroadQuery.Grp = 2;
            this.btnkeybroadQuery.HotKey = "";
            this.btnkeybroadQuery.IsPay = "0";
            this.btnkeybroadQuery.Location = new Point(242, 13);
            this.btnkeybroadQuery.Margin = new Padding(3, 6, 3, 6);
            this.btnkeybroadQuery.Name = "btnkeybroadQuery";
            this.btnkeybroadQuery.Size = new Size(59, 33);
            this.btnkeybroadQuery.TabIndex = 20;
            this.btnkeybroadQuery.TabStop = false;
            this.btnkeybroadQuery.Text = "键盘";
            this.btnkeybroadQuery.TextAlign = ContentAlignment.MiddleCenter;
            this.btnkeybroadQuery.Click += new EventHandler(this.btnkeybroadQuery_Click);
            // 
            // btnSetDisCount
            // 
            this.btnSetDisCount.BorderColor = Color.Transparent;
            this.btnSetDisCount.BorderType = DockStyle.None;
            this.btnSetDisCount.Cursor = Cursors.Hand;
            this.btnSetDisCount.BtnStyle = Bntex.ButtonStyle.ImageOnlyCollapseMouseKeepPress;
            this.btnSetDisCount.ButtonGotColor = Color.FromArgb(255, 122, 122);
            this.btnSetDisCount.ButtonLostColor = Color.FromArgb(249, 79, 79);
            this.btnSetDisCount.ButtonText = "预设折扣(F2)";
            this.btnSetDisCount.CornerRadius = 8;
            this.btnSetDisCount.EnterColor = Color.Green;
            this.btnSetDisCount.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.btnSetDisCount.ForeColor = Color.FromArgb(0xff, 0xff, 0xff);
            this.btnSetDisCount.ForeFont = new Font("微软雅黑", 14.25F, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.btnSetDisCount.Grp = 2;
            this.btnSetDisCount.HotKey = "";
            this.btnSetDisCount.IsPay = "0";
            this.btnSetDisCount.Location = new Point(14, 15);
            this.btnSetDisCount.Margin = new Padding(3, 4, 3, 4);
            this.btnSetDisCount.Name = "btnSetDisCount";
            this.btnSetDisCount.Size = new Size(89, 61);
            this.btnSetDisCount.TabIndex = 18;
            this.btnSetDisCount.TabStop = false;
            this.btnSetDisCount.Tag = "50";
            this.btnSetDisCount.Text = "查询(F5)";
            this.btnSetDisCount.TextAlign = ContentAlignment.MiddleCenter;
            this.btnSetDisCount.Click += new EventHandler(this.btnSetDisCount_Click);
            // 
            // btn6
            // 
            this.btn6.BorderColor = Color.Transparent;
            this.btn6.BorderType = DockStyle.None;
            this.btn6.Cursor = Cursors.Hand;
            this.btn6.BtnStyle = Bntex.ButtonStyle.ImageOnlyCollapseMouseKeepPress;
            this.btn6.ButtonGotColor = Color.FromArgb(13, 202, 200);
            this.btn6.ButtonLostColor = Color.FromArgb(21, 184, 199);
            this.btn6.ButtonText = "6折";
            this.btn6.CornerRadius = 8;
            this.btn6.EnterColor = Color.Green;
            this.btn6.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.btn6.ForeColor = Color.FromArgb(0xff, 0xff, 0xff);
            this.btn6.ForeFont = new Font("微软雅黑", 14.25F, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.btn6.Grp = 2;
            this.btn6.HotKey = "";
            this.btn6.IsPay = "0";
            this.btn6.Location = new Point(212, 89);
            this.btn6.Name = "btn6";
            this.btn6.Size = new Size(89, 61);
            this.btn6.TabIndex = 17;
            this.btn6.TabStop = false;
            this.btn6.Tag = "60";
            this.btn6.Text = "保存(F10)";
            this.btn6.TextAlign = ContentAlignment.MiddleCenter;
            this.btn6.Click += new EventHandler(this.btnDiscount);
            // 
            // btn65
            // 
            this.btn65.BorderColor = Color.Transparent;
            this.btn65.BorderType = DockStyle.None;
            this.btn65.Cursor = Cursors.Hand;
            this.btn65.BtnStyle = Bntex.ButtonStyle.ImageOnlyCollapseMouseKeepPress;
            this.btn65.ButtonGotColor = Color.FromArgb(255, 122, 122);
            this.btn65.ButtonLostColor = Color.FromArgb(249, 79, 79);
            this.btn65.ButtonText = "6.5折";
            this.btn65.CornerRadius = 8;
            this.btn65.EnterColor = Color.Green;
            this.btn65.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.btn65.ForeColor = Color.FromArgb(0xff, 0xff, 0xff);
            this.btn65.ForeFont = new Font("微软雅黑", 14.25F, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.btn65.Grp = 2;
            this.btn65.HotKey = "";
            this.btn65.IsPay = "0";
            this.btn65.Location = new Point(212, 10);
            this.btn65.Margin = new Padding(3, 4, 3, 4);
            this.btn65.Name = "btn65";
            this.btn65.Size = new Size(89, 61);
            this.btn65.TabIndex = 16;
            this.btn65.TabStop = false;
            this.btn65.Tag = "65";
            this.btn65.Text = "查询(F5)";
            this.btn65.TextAlign = ContentAlignment.MiddleCenter;
            this.btn65.Click += new EventHandler(this.btnDiscount);
            // 
            // btn8
            // 
            this.btn8.BorderColor = Color.Transparent;
            this.btn8.BorderType = DockStyle.None;
            this.btn8.Cursor = Cursors.Hand;
            this.btn8.BtnStyle = Bntex.ButtonStyle.ImageOnlyCollapseMouseKeepPress;
            this.btn8.ButtonGotColor = Color.FromArgb(13, 202, 200);
            this.btn8.ButtonLostColor = Color.FromArgb(21, 184, 199);
            this.btn8.ButtonText = "8折/80";
            this.btn8.CornerRadius = 8;
            this.btn8.EnterColor = Color.Green;
            this.btn8.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.btn8.ForeColor = Color.FromArgb(0xff, 0xff, 0xff);
            this.btn8.ForeFont = new Font("微软雅黑", 14.25F, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.btn8.Grp = 2;
            this.btn8.HotKey = "";
            this.btn8.IsPay = "0";
            this.btn8.Location = new Point(114, 90);
            this.btn8.Name = "btn8";
            this.btn8.Size = new Size(89, 61);
            this.btn8.TabIndex = 15;
            this.btn8.TabStop = false;
            this.btn8.Tag = "80";
            this.btn8.Text = "保存(F10)";
            this.btn8.TextAlign = ContentAlignment.MiddleCenter;
            this.btn8.Click += new EventHandler(this.btnDiscount);
            // 
            // btn85
            // 
            this.btn85.BorderColor = Color.Transparent;
            this.btn85.BorderType = DockStyle.None;
            this.btn85.Cursor = Cursors.Hand;
            this.btn85.BtnStyle = Bntex.ButtonStyle.ImageOnlyCollapseMouseKeepPress;
            this.btn85.ButtonGotColor = Color.FromArgb(255, 122, 122);
            this.btn85.ButtonLostColor = Color.FromArgb(249, 79, 79);
            this.btn85.ButtonText = "8.5折/85";
            this.btn85.CornerRadius = 8;
            this.btn85.EnterColor = Color.Green;
            this.btn85.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.btn85.ForeColor = Color.FromArgb(0xff, 0xff, 0xff);
            this.btn85.ForeFont = new Font("微软雅黑", 14.25F, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.btn85.Grp = 2;
            this.btn85.HotKey = "";
            this.btn85.IsPay = "0";
            this.btn85.Location = new Point(114, 10);
            this.btn85.Margin = new Padding(3, 4, 3, 4);
            this.btn85.Name = "btn85";
            this.btn85.Size = new Size(89, 61);
            this.btn85.TabIndex = 14;
            this.btn85.TabStop = false;
            this.btn85.Tag = "85";
            this.btn85.Text = "查询(F5)";
            this.btn85.TextAlign = ContentAlignment.MiddleCenter;
            this.btn85.Click += new EventHandler(this.btnDiscount);
            // 
            // txtDis
            // 
            this.txtDis.EnterToTab = false;
            this.txtDis.Font = new Font("微软雅黑", 14.25F, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.txtDis.HintText = "请输入折扣(1~99)";
            this.txtDis.Location = new Point(14, 13);
            this.txtDis.Margin = new Padding(3, 6, 3, 6);
            this.txtDis.MaxLength = 2;
            this.txtDis.Name = "txtDis";
            this.txtDis.Size = new Size(222, 33);
            this.txtDis.TabIndex = 13;
            this.txtDis.TabStop = false;
            this.txtDis.TextHeight = 0;
            this.txtDis.KeyDown += new KeyEventHandler(this.txtDis_KeyDown);
            this.txtDis.KeyPress += new KeyPressEventHandler(this.txtDis_KeyPress);
            // 
            // btn90
            // 
            this.btn90.BorderColor = Color.Transparent;
            this.btn90.BorderType = DockStyle.None;
            this.btn90.Cursor = Cursors.Hand;
            this.btn90.BtnStyle = Bntex.ButtonStyle.ImageOnlyCollapseMouseKeepPress;
            this.btn90.ButtonGotColor = Color.FromArgb(13, 202, 200);
            this.btn90.ButtonLostColor = Color.FromArgb(21, 184, 199);
            this.btn90.ButtonText = "9折";
            this.btn90.CornerRadius = 8;
            this.btn90.EnterColor = Color.Green;
            this.btn90.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.btn90.ForeColor = Color.FromArgb(0xff, 0xff, 0xff);
            this.btn90.ForeFont = new Font("微软雅黑", 14.25F, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.btn90.Grp = 2;
            this.btn90.HotKey = "";
            this.btn90.IsPay = "0";
            this.btn90.Location = new Point(14, 90);
            this.btn90.Name = "btn90";
            this.btn90.Size = new Size(89, 61);
            this.btn90.TabIndex = 12;
            this.btn90.TabStop = false;
            this.btn90.Tag = "90";
            this.btn90.Text = "保存(F10)";
            this.btn90.TextAlign = ContentAlignment.MiddleCenter;
            this.btn90.Click += new EventHandler(this.btnDiscount);
            // 
            // btn95
            // 
            this.btn95.BorderColor = Color.Transparent;
            this.btn95.BorderType = DockStyle.None;
            this.btn95.Cursor = Cursors.Hand;
            this.btn95.BtnStyle = Bntex.ButtonStyle.ImageOnlyCollapseMouseKeepPress;
            this.btn95.ButtonGotColor = Color.FromArgb(255, 122, 122);
            this.btn95.ButtonLostColor = Color.FromArgb(249, 79, 79);
            this.btn95.ButtonText = "9.5折/95";
            this.btn95.CornerRadius = 8;
            this.btn95.EnterColor = Color.Green;
            this.btn95.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.btn95.ForeColor = Color.FromArgb(0xff, 0xff, 0xff);
            this.btn95.ForeFont = new Font("微软雅黑", 14.25F, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.btn95.Grp = 2;
            this.btn95.HotKey = "";
            this.btn95.IsPay = "0";
            this.btn95.Location = new Point(14, 10);
            this.btn95.Margin = new Padding(3, 4, 3, 4);
            this.btn95.Name = "btn95";
            this.btn95.Size = new Size(89, 61);
            this.btn95.TabIndex = 9;
            this.btn95.TabStop = false;
            this.btn95.Tag = "95";
            this.btn95.Text = "查询(F5)";
            this.btn95.TextAlign = ContentAlignment.MiddleCenter;
            this.btn95.Click += new EventHandler(this.btnDiscount);
            // 
            // lblTitle
            // 
            this.lblTitle.AutoEllipsis = true;
            this.lblTitle.Dock = DockStyle.Top;
            this.lblTitle.Font = new Font("微软雅黑", 15F, FontStyle.Bold, GraphicsUnit.Point, 134);
            this.lblTitle.ForeColor = Color.FromArgb(170, 236, 242);
            this.lblTitle.Location = new Point(0, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new Size(315, 37);
            this.lblTitle.TabIndex = 8;
            this.lblTitle.Text = "单品折扣";
            this.lblTitle.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // btnSure
            // 
            this.btnSure.BorderColor = Color.Transparent;
            this.btnSure.BorderType = DockStyle.None;
            this.btnSure.Cursor = Cursors.Hand;
            this.btnSure.BtnStyle = Bntex.ButtonStyle.ImageOnlyCollapseMouseKeepPress;
            this.btnSure.ButtonGotColor = Color.FromArgb(204, 245, 2);
            this.btnSure.ButtonLostColor = Color.FromArgb(168, 202, 2);
            this.btnSure.ButtonText = "确 定";
            this.btnSure.CornerRadius = 8;
            this.btnSure.EnterColor = Color.Green;
            this.btnSure.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.btnSure.ForeColor = Color.FromArgb(0xff, 0xff, 0xff);
            this.btnSure.ForeFont = new Font("微软雅黑", 14.25F, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.btnSure.Grp = 2;
            this.btnSure.HotKey = "";
            this.btnSure.IsPay = "0";
            this.btnSure.Location = new Point(114, 15);
            this.btnSure.Name = "btnSure";
            this.btnSure.Size = new Size(89, 61);
            this.btnSure.TabIndex = 22;
            this.btnSure.TabStop = false;
            this.btnSure.Text = "保存(F10)";
            this.btnSure.TextAlign = ContentAlignment.MiddleCenter;
            this.btnSure.Click += new EventHandler(this.btnSure_Click);
            // 
            // panelLine1
            // 
            this.panelLine1.BorderColor = Color.FromArgb(0xa5, 0xac, 0xb5);
            this.panelLine1.BorderType = DockStyle.None;
            this.panelLine1.Controls.Add(this.btn95);
            this.panelLine1.Controls.Add(this.btn90);
            this.panelLine1.Controls.Add(this.btn85);
            this.panelLine1.Controls.Add(this.btn8);
            this.panelLine1.Controls.Add(this.btn65);
            this.panelLine1.Controls.Add(this.btn6);
            this.panelLine1.CornerRadius = 8;
            this.panelLine1.Dock = DockStyle.Fill;
            this.panelLine1.GotColor = Color.Transparent;
            this.panelLine1.Grp = 1;
            this.panelLine1.Location = new Point(0, 95);
            this.panelLine1.LostColor = Color.Transparent;
            this.panelLine1.Name = "panelLine1";
            this.panelLine1.Size = new Size(315, 158);
            this.panelLine1.TabIndex = 23;
            // 
            // panelLine2
            // 
            this.panelLine2.BorderColor = Color.FromArgb(0xa5, 0xac, 0xb5);
            this.panelLine2.BorderType = DockStyle.None;
            this.panelLine2.Controls.Add(this.txtDis);
            this.panelLine2.Controls.Add(this.btnkeybroadQuery);
            this.panelLine2.CornerRadius = 8;
            this.panelLine2.Dock = DockStyle.Top;
            this.panelLine2.GotColor = Color.Transparent;
            this.panelLine2.Grp = 1;
            this.panelLine2.Location = new Point(0, 37);
            this.panelLine2.LostColor = Color.Transparent;
            this.panelLine2.Name = "panelLine2";
            this.panelLine2.Size = new Size(315, 58);
            this.panelLine2.TabIndex = 24;
            // 
            // panelLine3
            // 
            this.panelLine3.BorderColor = Color.FromArgb(0xa5, 0xac, 0xb5);
            this.panelLine3.BorderType = DockStyle.None;
            this.panelLine3.Controls.Add(this.btnSetDisCount);
            this.panelLine3.Controls.Add(this.btnCancle);
            this.panelLine3.Controls.Add(this.btnSure);
            this.panelLine3.CornerRadius = 8;
            this.panelLine3.Dock = DockStyle.Bottom;
            this.panelLine3.GotColor = Color.Transparent;
            this.panelLine3.Grp = 1;
            this.panelLine3.Location = new Point(0, 253);
            this.panelLine3.LostColor = Color.Transparent;
            this.panelLine3.Name = "panelLine3";
            this.panelLine3.Size = new Size(315, 89);
            this.panelLine3.TabIndex = 25;
            // 
            // FrmDiscount
            // 
            this.AutoScaleDimensions = new SizeF(7F, 17F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(315, 342);
            this.Controls.Add(this.panelLine1);
            this.Controls.Add(this.panelLine3);
            this.Controls.Add(this.panelLine2);
            this.Controls.Add(this.lblTitle);
            this.Name = "FrmDiscount";
            this.Tag = "AA";
            this.Text = "单品折扣";
            this.Load += new EventHandler(this.FrmDiscount_Load);
            this.KeyDown += new KeyEventHandler(this.FrmDiscount_KeyDown);
            ((ISupportInitialize)(this.btnCancle)).EndInit();
            ((ISupportInitialize)(this.btnkeybroadQuery)).EndInit();
            ((ISupportInitialize)(this.btnSetDisCount)).EndInit();
            ((ISupportInitialize)(this.btn6)).EndInit();
            ((ISupportInitialize)(this.btn65)).EndInit();
            ((ISupportInitialize)(this.btn8)).EndInit();
            ((ISupportInitialize)(this.btn85)).EndInit();
            ((ISupportInitialize)(this.btn90)).EndInit();
            ((ISupportInitialize)(this.btn95)).EndInit();
            ((ISupportInitialize)(this.btnSure)).EndInit();
            this.panelLine1.ResumeLayout(false);
            this.panelLine2.ResumeLayout(false);
            this.panelLine2.PerformLayout();
            this.panelLine3.ResumeLayout(false);
            this.ResumeLayout(false);

        }
     


    }
}
