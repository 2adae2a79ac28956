/*
 * A dialog that lets the user pick one or more branches from a grid of toggle buttons and returns
 * the picks in SelectJG when closed with OK. When the form is shown, it loads the branch list,
 * keeps only four-character branch numbers, and draws the first page of 36 buttons. Clicking a
 * button adds or removes its branch in SelectJG. Pressing Enter in the text box rebuilds the list
 * from comma-separated codes. The pager buttons redraw other pages from jgLst, and the buttons are
 * re-checked from SelectJG so selections survive paging.
 */
namespace MILELOR.Cloud.POS.Pub
{
    using MILELOR.Cloud.POS.BLL;
    using MILELOR.Cloud.POS.ControlEx;
    using MILELOR.Cloud.POS.Model;
    using MILELOR.Cloud.POS.Pub.Common;
    using MILELOR.Cloud.POS.ResourcesEx.Properties;
    using MILELOR.Utility;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Threading;
    using System.Windows.Forms;

    public class FrmSelectBranch : FrmBaseNew
    {
        private Bntex btnEsc;
        private Bntex btnOK;
        private IContainer components = null;
        /// <summary>
        /// Selected branches, keyed by branch number with the branch name as value; the caller
        /// reads this after an OK result.
        /// </summary>
        public Dictionary<string, string> SelectJG = new Dictionary<string, string>();
        /// <summary>
        /// Branches loaded when the form is shown, already filtered, and used as the source for
        /// every search.
        /// </summary>
        private List<bi_branch> Branches = new List<bi_branch>();
        private BizBranchInfo bizBranchInfo = new BizBranchInfo();
        private GroupBox grpLst;
        private LabelEx lbltips;
        /// <summary>
        /// The list currently being paged, either all of Branches or the search matches, in that
        /// order.
        /// </summary>
        private List<bi_branch> jgLst = new List<bi_branch>();
        /// <summary>
        /// Total rows used only to decide whether the pager shows; it stays 0 when the list fits on
        /// one page or the user is not at branch 0000.
        /// </summary>
        private int rowCount = 0;
        /// <summary>
        /// Holds the number of pages, not the rows per page, which is fixed at 36.
        /// </summary>
        private int pageSize = 1;
        private int _pageIndex = 1;

        private Panel panel1;
        private PanelEx panelEx1;
        private TextBoxEx txtSaleMan;
        private PictureBox pictureBox1;
        private Panel panel2;
        private Panel panel3;
        private UImgItemsNew uImgItemPage;

        public FrmSelectBranch()
        {
            this.InitializeComponent();
        }

        private void btnEsc_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        /// <summary>
        /// Only this path sets DialogResult.OK; closing through Escape leaves the default result,
        /// so callers can ignore SelectJG in that case.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            base.DialogResult = DialogResult.OK;
            base.Close();
        }

        /// <summary>
        /// Uses the button's Checked state after the click: a checked button not yet in SelectJG is
        /// added with its Tag (branch name), and an unchecked button already present is removed.
        /// Other combinations are left as they are, so duplicate keys cannot arise.
        /// </summary>
        private void btn_Click(object sender, EventArgs e)
        {
            try
            {
                BtnStateNew ofb = sender as BtnStateNew;
                if (ofb != null)
                {
                    string bn = ofb.Name;
                    if (SelectJG.ContainsKey(bn))
                    {
                        if (!ofb.Checked)
                        {
                            this.SelectJG.Remove(bn);
                            return;
                        }
                    }
                    else if (ofb.Checked)
                    {
                        this.SelectJG.Add(bn, Utils.ToStringEx(ofb.Tag, true));
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(base.GetType(), ex);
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

        private void FrmSelectBranch_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                // Enter is consumed here without action, so it does not confirm the dialog.
                case Keys.Return:
                    return;

                case Keys.Escape:
                    this.btnEsc_Click(null, null);
                    return;

                case Keys.F2:
                    this.btnOK_Click(null, null);
                    break;
            }
        }

        private void FrmSelectBranch_Shown(object sender, EventArgs e)
        {
            try
            {
                // Branch number "0000" sees every branch with paging; any other branch sees only
                // its own entry and no pager. For example, 80 branches gives 80 % 36 = 8, so 80 /
                // 36 + 1 = 3 pages.
                this.Branches = this.bizBranchInfo.GetLst(SysPara.softid);
                this.Branches = this.Branches.FindAll(p => p.branch_no.Length == 4);
                if (this.Branches.Count > 0)
                {
                    if (SysPara.BranchNo == "0000")
                    {
                        this.rowCount = this.Branches.Count;
                        this.pageSize = ((this.rowCount % 0x24) == 0) ? (this.rowCount / 0x24) : ((this.rowCount / 0x24) + 1);
                    }
                    else
                    {
                        this.Branches = this.Branches.FindAll(p => p.branch_no == SysPara.BranchNo);
                    }
                }
                this.jgLst.AddRange(this.Branches);
                // Page n covers items (n-1)*36 up to n*36; with PageIndex 1 this is the first 36.
                List<bi_branch> branchList = this.jgLst.Skip<bi_branch>((this.PageIndex - 1) * 0x24).Take<bi_branch>(0x24).ToList<bi_branch>();
                this.LoadBranch(branchList, false);
                this.txtSaleMan.Focus();
            }
            catch (Exception exception)
            {
                Log.WriteLog(base.GetType(), exception);
            }
        }

        /// <summary>
        /// Lays out the search row at the top, the button group in the middle and the OK, Esc and
        /// pager row at the bottom. The pager starts hidden, and the form's Shown and KeyDown
        /// handlers are attached here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.panel1 = new Panel();
            this.panelEx1 = new PanelEx(this.components);
            this.lbltips = new LabelEx(this.components);
            this.txtSaleMan = new TextBoxEx(this.components);
            this.pictureBox1 = new PictureBox();
            this.panel2 = new Panel();
            this.btnOK = new Bntex();
            this.panel3 = new Panel();
            this.uImgItemPage = new UImgItemsNew();
            this.btnEsc = new Bntex();
            this.grpLst = new GroupBox();
            this.panel1.SuspendLayout();
            this.panelEx1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnOK)).BeginInit();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnEsc)).BeginInit();
            base.SuspendLayout();
            this.lblTitle.Size = new System.Drawing.Size(88, 25);
            this.lblTitle.Text = "选择门店";
            this.panel1.Controls.Add(this.panelEx1);
            this.panel1.Controls.Add(this.txtSaleMan);
            this.panel1.Controls.Add(this.pictureBox1);
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(2, 0x34);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(0x31c, 0x36);
            this.panel1.TabIndex = 10;
            this.panelEx1.BorderColor = System.Drawing.Color.FromArgb(0xa5, 0xac, 0xb5);
            this.panelEx1.BorderType = DockStyle.None;
            this.panelEx1.Controls.Add(this.lbltips);
            this.panelEx1.Dock = DockStyle.Right;
            this.panelEx1.Location = new System.Drawing.Point(360, 0);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(436, 0x36);
            this.panelEx1.TabIndex = 8;
            this.lbltips.AutoSize = true;
            this.lbltips.BackColor = System.Drawing.Color.Transparent;
            this.lbltips.BorderColor = System.Drawing.Color.FromArgb(0xa5, 0xac, 0xb5);
            this.lbltips.BorderSides = 0;
            this.lbltips.BorderSidesColor = System.Drawing.Color.FromArgb(0xa5, 0xac, 0xb5);
            this.lbltips.BorderType = DockStyle.None;
            this.lbltips.BorderWidth = 1;
            this.lbltips.ForeColor = System.Drawing.Color.Red;
            this.lbltips.FunckeyHeight = 15;
            this.lbltips.FuncKeyText = "";
            this.lbltips.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbltips.Location = new System.Drawing.Point(0x4e, 0x17);
            this.lbltips.mkeyFont = new System.Drawing.Font("微软雅黑", 10f);
            this.lbltips.Name = "lbltips";
            this.lbltips.Size = new System.Drawing.Size(300, 0x11);
            this.lbltips.TabIndex = 8;
            this.lbltips.Text = "(注意：当前按ESC 默认为当前门店,多个门店用,号隔开)";
            this.txtSaleMan.BackColor = System.Drawing.SystemColors.Window;
            this.txtSaleMan.EnterToTab = false;
            this.txtSaleMan.Font = new System.Drawing.Font("微软雅黑", 12f);
            this.txtSaleMan.HintText = "请输入门店编号";
            this.txtSaleMan.Location = new System.Drawing.Point(13, 10);
            this.txtSaleMan.Name = "txtSaleMan";
            this.txtSaleMan.Size = new System.Drawing.Size(250, 30);
            this.txtSaleMan.TabIndex = 1;
            this.txtSaleMan.TextHeight = 30;
            this.txtSaleMan.KeyDown += new KeyEventHandler(this.txtSaleMan_KeyDown);
            this.pictureBox1.BackColor = System.Drawing.Color.White;
            this.pictureBox1.BackgroundImage = Resources.KeyBrod;
            this.pictureBox1.BackgroundImageLayout = ImageLayout.Stretch;
            this.pictureBox1.Location = new System.Drawing.Point(0x111, 10);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(0x2d, 30);
            this.pictureBox1.TabIndex = 6;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Click += new EventHandler(this.pictureBox1_Click);
            this.panel2.Controls.Add(this.btnOK);
            this.panel2.Controls.Add(this.panel3);
            this.panel2.Controls.Add(this.btnEsc);
            this.panel2.Dock = DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(2, 0x21f);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(0x31c, 0x41);
            this.panel2.TabIndex = 12;
            this.btnOK.BorderColor = System.Drawing.Color.Transparent;
            this.btnOK.BorderType = DockStyle.None;
            this.btnOK.BtnStyle = Bntex.ButtonStyle.Three;
            this.btnOK.ButtonGotColor = System.Drawing.Color.FromArgb(10, 0x94, 0xff);
            this.btnOK.ButtonLostColor = System.Drawing.Color.FromArgb(10, 0x94, 0xff);
            this.btnOK.ButtonText = "确定(F2)";
            this.btnOK.CardNo = null;
            this.btnOK.CornerRadius = 8;
            this.btnOK.EnterColor = System.Drawing.Color.Green;
            this.btnOK.Font = new System.Drawing.Font("微软雅黑", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.btnOK.ForeColor = System.Drawing.Color.FromArgb(0xff, 0xff, 0xff);
            this.btnOK.ForeFont = new System.Drawing.Font("微软雅黑", 9f);
            this.btnOK.Grp = 2;
            this.btnOK.HotKey = "";
            this.btnOK.IsPay = "0";
            this.btnOK.Location = new System.Drawing.Point(0x209, 10);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(120, 50);
            this.btnOK.TabIndex = 40;
            this.btnOK.TabStop = false;
            this.btnOK.Text = "取消(Esc)";
            this.btnOK.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.panel3.Controls.Add(this.uImgItemPage);
            this.panel3.Location = new System.Drawing.Point(0x121, 10);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(200, 0x2d);
            this.panel3.TabIndex = 0x27;
            this.uImgItemPage.BackColor = System.Drawing.Color.Transparent;
            this.uImgItemPage.ImgCount = 0;
            this.uImgItemPage.ImgIndex = 0;
            this.uImgItemPage.Location = new System.Drawing.Point(15, 3);
            this.uImgItemPage.Margin = new Padding(3, 4, 3, 4);
            this.uImgItemPage.Name = "uImgItemPage";
            this.uImgItemPage.Size = new System.Drawing.Size(170, 0x26);
            this.uImgItemPage.TabIndex = 0x24;
            this.uImgItemPage.Visible = false;
            this.uImgItemPage.ImgPagePre += new Action(this.uImgItemPage_ImgPagePre);
            this.uImgItemPage.ImgPgeNext += new Action(this.uImgItemPage_ImgPgeNext);
            this.btnEsc.BorderColor = System.Drawing.Color.Transparent;
            this.btnEsc.BorderType = DockStyle.None;
            this.btnEsc.BtnStyle = Bntex.ButtonStyle.Three;
            this.btnEsc.ButtonGotColor = System.Drawing.Color.FromArgb(10, 0x94, 0xff);
            this.btnEsc.ButtonLostColor = System.Drawing.Color.FromArgb(10, 0x94, 0xff);
            this.btnEsc.ButtonText = "取消(Esc)";
            this.btnEsc.CardNo = null;
            this.btnEsc.CornerRadius = 8;
            this.btnEsc.EnterColor = System.Drawing.Color.Green;
            this.btnEsc.Font = new System.Drawing.Font("微软雅黑", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.btnEsc.ForeColor = System.Drawing.Color.FromArgb(0xff, 0xff, 0xff);
            this.btnEsc.ForeFont = new System.Drawing.Font("微软雅黑", 9f);
            this.btnEsc.Grp = 2;
            this.btnEsc.HotKey = "";
            this.btnEsc.IsPay = "0";
            this.btnEsc.Location = new System.Drawing.Point(0x291, 8);
            this.btnEsc.Name = "btnEsc";
            this.btnEsc.Size = new System.Drawing.Size(120, 50);
            this.btnEsc.TabIndex = 4;
            this.btnEsc.TabStop = false;
            this.btnEsc.Text = "取消(Esc)";
            this.btnEsc.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnEsc.Click += new EventHandler(this.btnEsc_Click);
            this.grpLst.Location = new System.Drawing.Point(8, 0x70);
            this.grpLst.Name = "grpLst";
            this.grpLst.Size = new System.Drawing.Size(0x310, 0x1a9);
            this.grpLst.TabIndex = 11;
            this.grpLst.TabStop = false;
            base.AutoScaleDimensions = new System.Drawing.SizeF(7f, 17f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new System.Drawing.Size(800, 610);
            base.Controls.Add(this.panel1);
            base.Controls.Add(this.panel2);
            base.Controls.Add(this.grpLst);
            base.Name = "FrmSelectBranch";
            this.Text = "选择门店";
            base.Shown += new EventHandler(this.FrmSelectBranch_Shown);
            base.KeyDown += new KeyEventHandler(this.FrmSelectBranch_KeyDown);
            base.Controls.SetChildIndex(this.grpLst, 0);
            base.Controls.SetChildIndex(this.panel2, 0);
            base.Controls.SetChildIndex(this.panel1, 0);
            this.panel1.ResumeLayout(false);
            this.panelEx1.ResumeLayout(false);
            this.panelEx1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnOK)).EndInit();
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnEsc)).EndInit();
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Rebuilds the button grid for one page. When isSeach is true, every drawn branch is
        /// checked and written into SelectJG. Otherwise a button is checked only if its branch is
        /// already selected.
        /// </summary>
        private void LoadBranch(List<bi_branch> data, bool isSeach = false)
        {
            try
            {
                // Calls from another thread are re-run on the UI thread through Invoke, because
                // controls may only be changed there.
                if (this.grpLst.InvokeRequired)
                {
                    this.grpLst.Invoke(new ThreadStart(delegate
                    {
                        LoadBranch(data, false);
                    }));
                    return;
                }
                // The old buttons are copied out before Clear and then disposed, so their handles
                // are released rather than only detached.
                List<Control> oldButtons = this.grpLst.Controls.Cast<Control>().ToList();
                this.grpLst.Controls.Clear();
                oldButtons.ForEach(c => c.Dispose());
                BtnStateNew btn = null;
                if (data?.Count > 0)
                {
                    // Buttons start at (12, 31) and step 128 px to the right. After every 6
                    // buttons the x position resets to 12 and y moves down 68, so 36 buttons fill
                    // 6 rows of 6.
                    int i = 12;
                    int j = 0x1f;
                    int k = 0;
                    foreach (bi_branch jg in ((IEnumerable<bi_branch>)data))
                    {
                        if ((k != 0) && ((k % 6) == 0))
                        {
                            i = 12;
                            j += 0x44;
                        }
                        btn = new BtnStateNew
                        {
                            MultiChecked = true,
                            Name = jg.branch_no,
                            ButtonText = $"[{jg.branch_no}]{jg.branch_name}",
                            ButtonLostColor = Color.FromArgb(10, 0x94, 0xff),
                            BorderColor = Color.Transparent,
                            Location = new Point(i, j),
                            ButtonGotColor = Color.FromArgb(0x7d, 0xab, 0xe0),
                            BackColor = Color.FromArgb(10, 0x94, 0xff),
                            Tag = jg.branch_name
                        };
                        // Removing the handler before adding it makes sure each button has exactly
                        // one Click subscription.
                        btn.Click -= new EventHandler(this.btn_Click);
                        btn.Click += new EventHandler(this.btn_Click);
                        btn.Visible = true;
                        if (isSeach)
                        {
                            btn.Checked = true;
                            // The indexer is used instead of Add, so a branch that is already
                            // selected is overwritten rather than throwing.
                            this.SelectJG[jg.branch_no] = jg.branch_name;
                        }
                        else if (((this.SelectJG?.Count > 0) && this.SelectJG.ContainsKey(jg.branch_no)))
                        {
                            btn.Checked = true;
                        }
                        this.grpLst.Controls.Add(btn);
                        i += 0x80;
                        k++;
                    }
                }
                // The pager appears only when more than 36 rows exist, and it shows the page count
                // and the current page.
                if (this.rowCount > 0x24)
                {
                    this.uImgItemPage.Visible = true;
                    this.uImgItemPage.ImgCount = this.pageSize;
                    this.uImgItemPage.ImgIndex = this.PageIndex;
                }
                else
                {
                    this.uImgItemPage.Visible = false;
                }
            }
            catch (Exception exception)
            {
                Log.WriteLog(base.GetType(), exception);
            }
        }

        private void pictureBox1_Click(object sender, EventArgs e)
        {
            try
            {
                ShowKeyBorard.ShowNum(this, this.txtSaleMan);
            }
            catch (Exception ee)
            {
                Log.WriteLog(base.GetType(), ee);
            }
        }

        /// <summary>
        /// Clamps to a minimum of 1 so the Skip offset (PageIndex-1)*36 is never negative.
        /// </summary>
        private int PageIndex
        {
            get
            {
                return this._pageIndex;
            }
            set
            {
                this._pageIndex = (value < 1) ? 1 : value;
            }
        }

        private void txtSaleMan_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                try
                {
                    // A new search resets paging to page 1 with no pager, and rowCount and
                    // pageSize are set again below only if the result needs more than one page.
                    rowCount = 0;
                    pageSize = 1;
                    this.PageIndex = 1;
                    jgLst.Clear();
                    List<bi_branch> branchList = null;

                    // Empty text restores the full list. Only the first page is then passed with
                    // isSeach true, so the branches on that page become selected.
                    if (Utils.ToStringEx(txtSaleMan.Text, true) == "")
                    {
                        jgLst.AddRange(Branches);
                        if (Branches.Count > 0x24)
                        {
                            rowCount = Branches.Count;
                            pageSize = ((rowCount % 0x24) == 0) ? (rowCount / 0x24) : ((rowCount / 0x24) + 1);
                        }
                    }
                    else
                    {
                        // Codes are split on ',' only and are not trimmed, so a token like " 0002"
                        // matches nothing and is skipped silently. A repeated valid code adds
                        // the branch to jgLst only once.
                        string[] t = txtSaleMan.Text.Split(',');
                        if ((t != null && t.Length > 0) && Branches?.Count > 0)
                        {
                            foreach (var str in t)
                            {
                                var obj1 = Branches.Find(p => p.branch_no == str);
                                if (obj1 != null && !jgLst.Contains(obj1))
                                {
                                    jgLst.Add(obj1);
                                }
                            }
                        }
                    }
                    branchList = jgLst.Skip<bi_branch>((this.PageIndex - 1) * 0x24).Take<bi_branch>(0x24).ToList<bi_branch>();
                    this.LoadBranch(branchList, true);
                }
                catch (Exception exception)
                {
                    Log.WriteLog(base.GetType(), exception);
                }
            }
        }

        /// <summary>
        /// Does nothing on page 1; otherwise it steps back one page and redraws without changing
        /// selections.
        /// </summary>
        private void uImgItemPage_ImgPagePre()
        {
            if (this.PageIndex > 1)
            {
                this.PageIndex--;
                List<bi_branch> branchList = this.jgLst.Skip<bi_branch>((this.PageIndex - 1) * 0x24).Take<bi_branch>(0x24).ToList<bi_branch>();
                this.LoadBranch(branchList, false);
            }
        }

        /// <summary>
        /// Stops when the current page equals the page count; otherwise it advances one page,
        /// redraws, and re-checks buttons whose branches are already in SelectJG.
        /// </summary>
        private void uImgItemPage_ImgPgeNext()
        {
            if (this.PageIndex != this.pageSize)
            {
                this.PageIndex++;
                List<bi_branch> branchList = this.jgLst.Skip<bi_branch>((this.PageIndex - 1) * 0x24).Take<bi_branch>(0x24).ToList<bi_branch>();
                this.LoadBranch(branchList, false);
            }
        }
    }
}
