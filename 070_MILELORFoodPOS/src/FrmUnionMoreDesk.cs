/*
 * Dialog that merges several tables into the current main table passed to the constructor. On load
 * it shows the main table and lets bizDesk fill a category bar and a table panel for that table's
 * dr_no. Category clicks and paging rebind these panels, keeping the chosen category in nav_tag
 * and the page in iDeskPageIndex. The user checks target tables in pnlDesk, and the OK button
 * validates the selection, asks for confirmation and calls BizDesk.UnionMoreDesk. On success the
 * form stores the targets in targetdr, sets DialogResult.OK and closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using MILELOR.Food.Model;
using MILELOR.Pay;
using MILELOR.Food.POS.Base;
using MILELOR.Food.POS.BLL;
using MILELOR.Food.POS.Pay;
using System.Drawing.Imaging;
using System.Drawing;
using MILELOR.Utility;
using System.Windows.Forms;
using MILELOR.Food.ControlEx;

namespace MILELOR.Food.POS
{
    public class FrmUnionMoreDesk : FormBase
    {
        public FrmUnionMoreDesk(bi_deskroom_statusParam _deskInfo)
        {
            this.InitializeComponent();
            this.MaindeskInfo = _deskInfo;
        }

        /// <summary>
        /// Subscribes to bizDesk's navigation, paging and table events, then builds and fills the
        /// category bar and the table panel, each Init call before its Bind call. The table panel
        /// starts with no category filter.
        /// </summary>
        private void FrmUnionMoreDesk_Load(object sender, EventArgs e)
        {
            this.lbldesk.Text = "当前桌台:" + this.MaindeskInfo.dr_no + "(" + this.MaindeskInfo.dr_name + ")";
            this.bizDesk.NavClick += new Action<object, EventArgs>(this.bizDesk_NavClick);
            this.bizDesk.NextNavPage += new Action<int>(this.bizNavDesk_PageChg);
            this.bizDesk.DeskClick += new Action<object, EventArgs>(this.bizDesk_DeskClick);
            this.bizDesk.NextPage += new Action<int>(this.bizDesk_DeskPageChg);
            this.bizDesk.InitNav(this.pnlNav);
            this.bizDesk.BindNav(this.pnlNav, PosQueryType.agg, this.iDeskPageIndex);
            this.bizDesk.InitDeskRoom(this.pnlDesk, true);
            this.bizDesk.BindDeskRoom1(this.pnlDesk, PosQueryType.ByDrNo, this.MaindeskInfo.dr_no, false, string.Empty, this.iDeskPageIndex);
        }

        private void bizDesk_NavClick(object sender, EventArgs e)
        {
            // A category click records the category in nav_tag for later paging. It then rebinds
            // the table panel with iDeskType as the last argument, and iDeskType is set to 1 just
            // before.
            this.iDeskType = 1;
            this.nav_tag = ((BtnState)sender).Tag.ToString();
            this.bizDesk.BindDeskRoom1(this.pnlDesk, PosQueryType.ByDrNo, this.MaindeskInfo.dr_no, false, ((BtnState)sender).Tag.ToString(), this.iDeskType);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        private void bntOK_Click(object sender, EventArgs e)
        {
            BizResult value = new BizResult();
            DeskParam value2 = new DeskParam();
            try
            {
                string text = string.Empty;
                List<string> list = new List<string>();

                // The selection is checked in order: nothing selected, then the main table among
                // the targets, then banquet tables. Only when all of these pass is the merge
                // confirmed and run.
                List<bi_deskroom_statusParam> listTargetdrInfo = this.GetSelDeskInfo();
                if (listTargetdrInfo != null && listTargetdrInfo.Count > 0)
                {
                    foreach (bi_deskroom_statusParam item in listTargetdrInfo)
                    {
                        // The message shown for these calls a main_flag of 2 or 3 a banquet table,
                        // which may not be merged. All of them are collected so that one message
                        // can name them.
                        if (item.main_flag == "2" || item.main_flag == "3")
                        {

                            list.Add(item.dr_no + "【" + item.dr_name + "】");
                        }
                        // Selecting the main table itself stops the scan, and its message is shown
                        // before the banquet message.
                        if (item.dr_no == this.MaindeskInfo.dr_no)
                        {
                            text = "源桌台" + item.dr_no + "【" + item.dr_name + "】不能与并入桌台相同,请选择其他桌台";
                            break;
                        }
                    }
                }else
                {
                    MessageBoxEx.Show("请先选择并入桌台");
                    return;
                }
                if (!string.IsNullOrEmpty(text))
                {
                    MessageBoxEx.Show(text);
                }
                else if (list.Count > 0)
                {
                    string value3 = string.Join("、", list);
                    MessageBoxEx.Show("不能选择宴席桌" + value3 + "!");
                }
                else
                {
                    // The confirmation lists the target numbers. For example, merging targets 05
                    // and 07 into 01 asks about [05、07] into [01].
                    string text2 = string.Join("、", from p in listTargetdrInfo select p.dr_no);
                    if (MessageBoxEx.ShowQuestion("确定要把桌台 [" + text2 + "] 合并到桌台 [" + this.MaindeskInfo.dr_no + "] 吗？") == DialogResult.OK)
                    {
                        value2.maindr = this.MaindeskInfo;
                        value2.targetdr = listTargetdrInfo;
                        // The merge itself is done by BizDesk.UnionMoreDesk with the main table
                        // and the checked targets. Its bResult and errMsg decide which message is
                        // shown.
                        value = this.bizDesk.UnionMoreDesk(value2);
                        if (value.bResult)
                        {
                            // targetdr is public and filled only on success, so the caller reads
                            // the merged tables after DialogResult.OK.
                            this.targetdr = listTargetdrInfo;
                            MessageBoxEx.Show("合并到目标桌成功！");
                            base.DialogResult = DialogResult.OK;
                            base.Close();
                        }
                        else
                        {
                            MessageBoxEx.Show("合并桌台出错:" + value.errMsg);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged and shown, and the form stays open for another try.
                value.bResult = false;
                value.errMsg = ex.Message;
                Log.WriteLog(typeof(FrmUnionDesk), ex);
                MessageBoxEx.Show("合并桌台出错:" + ex.Message);
            }
        }

        private void bizDesk_DeskClick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Collects DeskInfo from each checked UserItem currently in pnlDesk, in control order, and
        /// skips items with no DeskInfo. An empty list means nothing was picked.
        /// </summary>
        private List<bi_deskroom_statusParam> GetSelDeskInfo()
        {
            List<bi_deskroom_statusParam> list = new List<bi_deskroom_statusParam>();
            bi_deskroom_statusParam bi_deskroom_statusParam = null;
            foreach (Control control in this.pnlDesk.Controls)
            {
                if (control is UserItem && ((UserItem)control).Checked)
                {
                    bi_deskroom_statusParam = ((UserItem)control).DeskInfo;
                    if (bi_deskroom_statusParam != null)
                    {
                        list.Add(bi_deskroom_statusParam);
                    }
                }
            }
            return list;
        }

        private void bizNavDesk_PageChg(int obj)
        {
            // Only the category bar is rebound here; the table panel keeps what it shows.
            this.iDeskPageIndex = obj;
            this.bizDesk.BindNav(this.pnlNav, PosQueryType.agg, this.iDeskPageIndex);
        }

        /// <summary>
        /// Paging the table panel rebinds it with the category picked last (nav_tag).
        /// </summary>
        private void bizDesk_DeskPageChg(int obj)
        {
            this.iDeskPageIndex = obj;
            this.bizDesk.BindDeskRoom1(this.pnlDesk, PosQueryType.ByDrNo, this.MaindeskInfo.dr_no, false, this.nav_tag, this.iDeskPageIndex);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private bi_deskroom_statusParam MaindeskInfo;
        private readonly BizDesk bizDesk = new BizDesk();
        public List<bi_deskroom_statusParam> targetdr = new List<bi_deskroom_statusParam>();
        public string AuthUserId = string.Empty;
        private LabelEx lbldesk;
        /// <summary>
        /// Page index written by both paging handlers. It starts at 1, which is the page both
        /// panels bind at load.
        /// </summary>
        private int iDeskPageIndex = 1;
        private int iDeskType = 1;
        /// <summary>
        /// Empty until a category is clicked, so paging before any click binds with no category.
        /// </summary>
        public string nav_tag = string.Empty;
        private PanelEx panelEx2;
        private ButtonEx bntOK;
        private ButtonEx btnCancel;
        private ButtonEx btnUnionDesk;
        private PanelEx pnlNav;
        private PanelEx pnlDesk;
        private IContainer components = null;
        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lbldesk = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.panelEx2 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.bntOK = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnCancel = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnUnionDesk = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.pnlNav = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.pnlDesk = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.pnlTitle.SuspendLayout();
            this.panelEx2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bntOK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnUnionDesk)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlTitle
            // 
            this.pnlTitle.Size = new System.Drawing.Size(827, 47);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(791, 0);
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(90, 25);
            this.lblTitle.Text = "FrmBase";
            // 
            // lbldesk
            // 
            this.lbldesk.BackColor = System.Drawing.Color.Transparent;
            this.lbldesk.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lbldesk.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.lbldesk.Dock = System.Windows.Forms.DockStyle.Top;
            this.lbldesk.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbldesk.Location = new System.Drawing.Point(2, 49);
            this.lbldesk.Name = "lbldesk";
            this.lbldesk.Size = new System.Drawing.Size(827, 40);
            this.lbldesk.TabIndex = 14;
            this.lbldesk.Text = "当前桌台:01(桌台信息)";
            this.lbldesk.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelEx2
            // 
            this.panelEx2.BackColor = System.Drawing.Color.White;
            this.panelEx2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx2.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx2.Controls.Add(this.bntOK);
            this.panelEx2.Controls.Add(this.btnCancel);
            this.panelEx2.Controls.Add(this.btnUnionDesk);
            this.panelEx2.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelEx2.Location = new System.Drawing.Point(731, 89);
            this.panelEx2.Name = "panelEx2";
            this.panelEx2.Size = new System.Drawing.Size(98, 574);
            this.panelEx2.TabIndex = 15;
            // 
            // bntOK
            // 
            this.bntOK.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.bntOK.BorderType = System.Windows.Forms.DockStyle.None;
            this.bntOK.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.GreenStyle;
            this.bntOK.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(155)))), ((int)(((byte)(101)))));
            this.bntOK.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(123)))), ((int)(((byte)(54)))));
            this.bntOK.ButtonText = "合并到目标桌";
            this.bntOK.buttonValue = null;
            this.bntOK.CornerRadius = 8;
            this.bntOK.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.bntOK.ForeFont = new System.Drawing.Font("微软雅黑", 12F);
            this.bntOK.Grp = ((byte)(2));
            this.bntOK.Location = new System.Drawing.Point(9, 372);
            this.bntOK.Name = "bntOK";
            this.bntOK.Size = new System.Drawing.Size(79, 84);
            this.bntOK.TabIndex = 4;
            this.bntOK.TabStop = false;
            this.bntOK.Text = "并到目标桌";
            this.bntOK.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bntOK.UseVisualStyleBackColor = true;
            this.bntOK.Click += new System.EventHandler(this.bntOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.btnCancel.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnCancel.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.RedStyle;
            this.btnCancel.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(188)))), ((int)(((byte)(121)))));
            this.btnCancel.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(162)))), ((int)(((byte)(81)))));
            this.btnCancel.ButtonText = "取消";
            this.btnCancel.buttonValue = null;
            this.btnCancel.CornerRadius = 8;
            this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnCancel.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCancel.Grp = ((byte)(2));
            this.btnCancel.Location = new System.Drawing.Point(9, 477);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(79, 84);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.TabStop = false;
            this.btnCancel.Text = "取消";
            this.btnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnUnionDesk
            // 
            this.btnUnionDesk.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.btnUnionDesk.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnUnionDesk.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.BlueStyle;
            this.btnUnionDesk.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(104)))), ((int)(((byte)(164)))), ((int)(((byte)(245)))));
            this.btnUnionDesk.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(125)))), ((int)(((byte)(214)))));
            this.btnUnionDesk.ButtonText = "账单合并";
            this.btnUnionDesk.buttonValue = null;
            this.btnUnionDesk.CornerRadius = 8;
            this.btnUnionDesk.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnUnionDesk.ForeFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnUnionDesk.Grp = ((byte)(2));
            this.btnUnionDesk.Location = new System.Drawing.Point(9, 270);
            this.btnUnionDesk.Name = "btnUnionDesk";
            this.btnUnionDesk.Size = new System.Drawing.Size(79, 84);
            this.btnUnionDesk.TabIndex = 3;
            this.btnUnionDesk.TabStop = false;
            this.btnUnionDesk.Text = "确定";
            this.btnUnionDesk.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnUnionDesk.UseVisualStyleBackColor = true;
            this.btnUnionDesk.Visible = false;
            // 
            // pnlNav
            // 
            this.pnlNav.BackColor = System.Drawing.Color.White;
            this.pnlNav.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlNav.BorderType = System.Windows.Forms.DockStyle.Right;
            this.pnlNav.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlNav.Location = new System.Drawing.Point(2, 89);
            this.pnlNav.Name = "pnlNav";
            this.pnlNav.Size = new System.Drawing.Size(729, 99);
            this.pnlNav.TabIndex = 16;
            // 
            // pnlDesk
            // 
            this.pnlDesk.AutoSize = true;
            this.pnlDesk.BackColor = System.Drawing.Color.White;
            this.pnlDesk.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlDesk.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.pnlDesk.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDesk.Location = new System.Drawing.Point(2, 188);
            this.pnlDesk.Name = "pnlDesk";
            this.pnlDesk.Size = new System.Drawing.Size(729, 475);
            this.pnlDesk.TabIndex = 17;
            // 
            // FrmUnionMoreDesk
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(831, 665);
            this.Controls.Add(this.pnlDesk);
            this.Controls.Add(this.pnlNav);
            this.Controls.Add(this.panelEx2);
            this.Controls.Add(this.lbldesk);
            this.Name = "FrmUnionMoreDesk";
            this.Text = "并桌";
            this.Load += new System.EventHandler(this.FrmUnionMoreDesk_Load);
            this.Controls.SetChildIndex(this.pnlTitle, 0);
            this.Controls.SetChildIndex(this.lbldesk, 0);
            this.Controls.SetChildIndex(this.panelEx2, 0);
            this.Controls.SetChildIndex(this.pnlNav, 0);
            this.Controls.SetChildIndex(this.pnlDesk, 0);
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            this.panelEx2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bntOK)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnUnionDesk)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
