/*
 * Sets up rows of a settings panel: each row is a rounded, top-docked panel holding a label and a
 * yes/no toggle, dropdown or text box.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MILELOR.Utility;
using WindowsInput;

namespace MILELOR.Cloud.POS.ControlEx
{
    public partial class PanelSetupOPNew : UserControl
    {
        /// <summary>
        /// Row Y positions step by 46 pixels (2009, 2055, 2101), but docking to the top decides the
        /// final placement at run time.
        /// </summary>
        private void InitializeComponentPart5()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PanelSetupOPNew));
            // 
            // label177
            // 
            this.label177.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label177.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.label177.Location = new System.Drawing.Point(16, 12);
            this.label177.Name = "label177";
            this.label177.Size = new System.Drawing.Size(170, 21);
            this.label177.TabIndex = 8;
            this.label177.Text = "开启新整单退货流程：";
            // 
            // pnlLikeSeachPack
            // 
            this.pnlLikeSeachPack.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.pnlLikeSeachPack.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.pnlLikeSeachPack.Controls.Add(this.chkLikeSeachPack);
            this.pnlLikeSeachPack.Controls.Add(this.label167);
            this.pnlLikeSeachPack.CornerRadius = 8;
            this.pnlLikeSeachPack.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlLikeSeachPack.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.pnlLikeSeachPack.Grp = 5;
            this.pnlLikeSeachPack.Location = new System.Drawing.Point(0, 2469);
            this.pnlLikeSeachPack.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.pnlLikeSeachPack.Name = "pnlLikeSeachPack";
            this.pnlLikeSeachPack.Size = new System.Drawing.Size(620, 46);
            this.pnlLikeSeachPack.TabIndex = 57;
            // 
            // chkLikeSeachPack
            // 
            this.chkLikeSeachPack.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkLikeSeachPack.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkLikeSeachPack.BackgroundImage")));
            this.chkLikeSeachPack.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.chkLikeSeachPack.Checked = false;
            this.chkLikeSeachPack.Location = new System.Drawing.Point(537, 8);
            this.chkLikeSeachPack.Name = "chkLikeSeachPack";
            this.chkLikeSeachPack.sGotText = "是";
            this.chkLikeSeachPack.Size = new System.Drawing.Size(72, 31);
            this.chkLikeSeachPack.sLostText = "     否";
            this.chkLikeSeachPack.TabIndex = 8;
            this.chkLikeSeachPack.TabStop = false;
            // 
            // label167
            // 
            this.label167.AutoSize = true;
            this.label167.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label167.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.label167.Location = new System.Drawing.Point(16, 13);
            this.label167.Name = "label167";
            this.label167.Size = new System.Drawing.Size(218, 21);
            this.label167.TabIndex = 7;
            this.label167.Text = "模糊检索优先特价打包商品：";
            // 
            // pnlIdentification
            // 
            this.pnlIdentification.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.pnlIdentification.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.pnlIdentification.Controls.Add(this.cboIdentification);
            this.pnlIdentification.Controls.Add(this.label165);
            this.pnlIdentification.CornerRadius = 8;
            this.pnlIdentification.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlIdentification.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.pnlIdentification.Grp = 5;
            this.pnlIdentification.Location = new System.Drawing.Point(0, 2285);
            this.pnlIdentification.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.pnlIdentification.Name = "pnlIdentification";
            this.pnlIdentification.Size = new System.Drawing.Size(620, 46);
            this.pnlIdentification.TabIndex = 57;
            this.pnlIdentification.Visible = false;
            // 
            // cboIdentification
            // 
            this.cboIdentification.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboIdentification.FormattingEnabled = true;
            this.cboIdentification.Items.AddRange(new object[] {
            "身份证认证",
            "电话认证"});
            this.cboIdentification.Location = new System.Drawing.Point(142, 14);
            this.cboIdentification.Name = "cboIdentification";
            this.cboIdentification.Size = new System.Drawing.Size(130, 20);
            this.cboIdentification.TabIndex = 8;
            // 
            // label165
            // 
            this.label165.AutoSize = true;
            this.label165.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label165.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.label165.Location = new System.Drawing.Point(16, 14);
            this.label165.Name = "label165";
            this.label165.Size = new System.Drawing.Size(122, 21);
            this.label165.TabIndex = 6;
            this.label165.Text = "实名认证方式：";
            // 
            // pnlHot
            // 
            this.pnlHot.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.pnlHot.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.pnlHot.Controls.Add(this.cboCKDay);
            this.pnlHot.Controls.Add(this.chkHot);
            this.pnlHot.Controls.Add(this.label133);
            this.pnlHot.CornerRadius = 8;
            this.pnlHot.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlHot.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.pnlHot.Grp = 5;
            this.pnlHot.Location = new System.Drawing.Point(0, 2193);
            this.pnlHot.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.pnlHot.Name = "pnlHot";
            this.pnlHot.Size = new System.Drawing.Size(620, 46);
            this.pnlHot.TabIndex = 57;
            // 
            // cboCKDay
            // 
            this.cboCKDay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboCKDay.FormattingEnabled = true;
            this.cboCKDay.Location = new System.Drawing.Point(249, 13);
            this.cboCKDay.Name = "cboCKDay";
            this.cboCKDay.Size = new System.Drawing.Size(130, 20);
            this.cboCKDay.TabIndex = 4;
            // 
            // chkHot
            // 
            this.chkHot.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkHot.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkHot.BackgroundImage")));
            this.chkHot.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.chkHot.Checked = false;
            this.chkHot.Location = new System.Drawing.Point(535, 8);
            this.chkHot.Name = "chkHot";
            this.chkHot.sGotText = "是";
            this.chkHot.Size = new System.Drawing.Size(72, 31);
            this.chkHot.sLostText = "     否";
            this.chkHot.TabIndex = 3;
            this.chkHot.TabStop = false;
            // 
            // label133
            // 
            this.label133.AutoSize = true;
            this.label133.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label133.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.label133.Location = new System.Drawing.Point(16, 13);
            this.label133.Name = "label133";
            this.label133.Size = new System.Drawing.Size(238, 21);
            this.label133.TabIndex = 2;
            this.label133.Text = "拼音码启用热度排序,参考天数：";
            // 
            // pnlTipFreeSpace
            // 
            this.pnlTipFreeSpace.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.pnlTipFreeSpace.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.pnlTipFreeSpace.Controls.Add(this.label152);
            this.pnlTipFreeSpace.Controls.Add(this.cmbTipFreeSpace);
            this.pnlTipFreeSpace.Controls.Add(this.chkTipFreeSpace);
            this.pnlTipFreeSpace.Controls.Add(this.label151);
            this.pnlTipFreeSpace.CornerRadius = 8;
            this.pnlTipFreeSpace.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTipFreeSpace.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.pnlTipFreeSpace.Grp = 5;
            this.pnlTipFreeSpace.Location = new System.Drawing.Point(0, 2239);
            this.pnlTipFreeSpace.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.pnlTipFreeSpace.Name = "pnlTipFreeSpace";
            this.pnlTipFreeSpace.Size = new System.Drawing.Size(620, 46);
            this.pnlTipFreeSpace.TabIndex = 57;
            // 
            // label152
            // 
            this.label152.AutoSize = true;
            this.label152.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label152.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.label152.Location = new System.Drawing.Point(394, 12);
            this.label152.Name = "label152";
            this.label152.Size = new System.Drawing.Size(42, 21);
            this.label152.TabIndex = 8;
            this.label152.Text = "提醒";
            // 
            // cmbTipFreeSpace
            // 
            this.cmbTipFreeSpace.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTipFreeSpace.FormattingEnabled = true;
            this.cmbTipFreeSpace.Items.AddRange(new object[] {
            "100M",
            "200M",
            "500M",
            "700M",
            "900M"});
            this.cmbTipFreeSpace.Location = new System.Drawing.Point(249, 13);
            this.cmbTipFreeSpace.Name = "cmbTipFreeSpace";
            this.cmbTipFreeSpace.Size = new System.Drawing.Size(130, 20);
            this.cmbTipFreeSpace.TabIndex = 7;
            // 
            // chkTipFreeSpace
            // 
            this.chkTipFreeSpace.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkTipFreeSpace.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkTipFreeSpace.BackgroundImage")));
            this.chkTipFreeSpace.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.chkTipFreeSpace.Checked = false;
            this.chkTipFreeSpace.Location = new System.Drawing.Point(535, 8);
            this.chkTipFreeSpace.Name = "chkTipFreeSpace";
            this.chkTipFreeSpace.sGotText = "是";
            this.chkTipFreeSpace.Size = new System.Drawing.Size(72, 31);
            this.chkTipFreeSpace.sLostText = "     否";
            this.chkTipFreeSpace.TabIndex = 6;
            this.chkTipFreeSpace.TabStop = false;
            // 
            // label151
            // 
            this.label151.AutoSize = true;
            this.label151.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label151.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.label151.Location = new System.Drawing.Point(16, 13);
            this.label151.Name = "label151";
            this.label151.Size = new System.Drawing.Size(234, 21);
            this.label151.TabIndex = 5;
            this.label151.Text = "硬盘驱动器剩余空闲空间小于：";
            // 
            // panelLine36
            // 
            this.panelLine36.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.panelLine36.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.panelLine36.Controls.Add(this.chkIsPYMFirstShowCZ);
            this.panelLine36.Controls.Add(this.label85);
            this.panelLine36.CornerRadius = 8;
            this.panelLine36.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine36.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.panelLine36.Grp = 5;
            this.panelLine36.Location = new System.Drawing.Point(0, 2147);
            this.panelLine36.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.panelLine36.Name = "panelLine36";
            this.panelLine36.Size = new System.Drawing.Size(620, 46);
            this.panelLine36.TabIndex = 57;
            // 
            // chkIsPYMFirstShowCZ
            // 
            this.chkIsPYMFirstShowCZ.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkIsPYMFirstShowCZ.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkIsPYMFirstShowCZ.BackgroundImage")));
            this.chkIsPYMFirstShowCZ.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.chkIsPYMFirstShowCZ.Checked = true;
            this.chkIsPYMFirstShowCZ.Location = new System.Drawing.Point(537, 10);
            this.chkIsPYMFirstShowCZ.Name = "chkIsPYMFirstShowCZ";
            this.chkIsPYMFirstShowCZ.sGotText = "是";
            this.chkIsPYMFirstShowCZ.Size = new System.Drawing.Size(72, 31);
            this.chkIsPYMFirstShowCZ.sLostText = "     否";
            this.chkIsPYMFirstShowCZ.TabIndex = 1;
            this.chkIsPYMFirstShowCZ.TabStop = false;
            // 
            // label85
            // 
            this.label85.AutoSize = true;
            this.label85.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label85.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.label85.Location = new System.Drawing.Point(16, 15);
            this.label85.Name = "label85";
            this.label85.Size = new System.Drawing.Size(282, 21);
            this.label85.TabIndex = 0;
            this.label85.Text = "拼音码纯数字检索优先展示称重商品：";
            // 
            // pnlweightJF
            // 
            this.pnlweightJF.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.pnlweightJF.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.pnlweightJF.Controls.Add(this.chkPYMczjfFrond);
            this.pnlweightJF.Controls.Add(this.label132);
            this.pnlweightJF.CornerRadius = 8;
            this.pnlweightJF.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlweightJF.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.pnlweightJF.Grp = 5;
            this.pnlweightJF.Location = new System.Drawing.Point(0, 2101);
            this.pnlweightJF.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.pnlweightJF.Name = "pnlweightJF";
            this.pnlweightJF.Size = new System.Drawing.Size(620, 46);
            this.pnlweightJF.TabIndex = 57;
            // 
            // chkPYMczjfFrond
            // 
            this.chkPYMczjfFrond.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkPYMczjfFrond.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkPYMczjfFrond.BackgroundImage")));
            this.chkPYMczjfFrond.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.chkPYMczjfFrond.Checked = false;
            this.chkPYMczjfFrond.Location = new System.Drawing.Point(537, 9);
            this.chkPYMczjfFrond.Name = "chkPYMczjfFrond";
            this.chkPYMczjfFrond.sGotText = "是";
            this.chkPYMczjfFrond.Size = new System.Drawing.Size(72, 31);
            this.chkPYMczjfFrond.sLostText = "     否";
            this.chkPYMczjfFrond.TabIndex = 2;
            this.chkPYMczjfFrond.TabStop = false;
            // 
            // label132
            // 
            this.label132.AutoSize = true;
            this.label132.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label132.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.label132.Location = new System.Drawing.Point(16, 13);
            this.label132.Name = "label132";
            this.label132.Size = new System.Drawing.Size(266, 21);
            this.label132.TabIndex = 1;
            this.label132.Text = "拼音码检索优先展示称重计份商品：";
            // 
            // pnlPYMOnlyCls
            // 
            this.pnlPYMOnlyCls.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.pnlPYMOnlyCls.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.pnlPYMOnlyCls.Controls.Add(this.btnPYMOnlyCls);
            this.pnlPYMOnlyCls.Controls.Add(this.label178);
            this.pnlPYMOnlyCls.CornerRadius = 8;
            this.pnlPYMOnlyCls.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlPYMOnlyCls.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.pnlPYMOnlyCls.Grp = 5;
            this.pnlPYMOnlyCls.Location = new System.Drawing.Point(0, 2055);
            this.pnlPYMOnlyCls.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.pnlPYMOnlyCls.Name = "pnlPYMOnlyCls";
            this.pnlPYMOnlyCls.Size = new System.Drawing.Size(620, 46);
            this.pnlPYMOnlyCls.TabIndex = 57;
            // 
            // btnPYMOnlyCls
            // 
            this.btnPYMOnlyCls.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPYMOnlyCls.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnPYMOnlyCls.BackgroundImage")));
            this.btnPYMOnlyCls.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnPYMOnlyCls.Checked = false;
            this.btnPYMOnlyCls.Location = new System.Drawing.Point(537, 8);
            this.btnPYMOnlyCls.Name = "btnPYMOnlyCls";
            this.btnPYMOnlyCls.sGotText = "是";
            this.btnPYMOnlyCls.Size = new System.Drawing.Size(72, 31);
            this.btnPYMOnlyCls.sLostText = "     否";
            this.btnPYMOnlyCls.TabIndex = 3;
            this.btnPYMOnlyCls.TabStop = false;
            // 
            // label178
            // 
            this.label178.AutoSize = true;
            this.label178.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label178.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.label178.Location = new System.Drawing.Point(16, 13);
            this.label178.Name = "label178";
            this.label178.Size = new System.Drawing.Size(266, 21);
            this.label178.TabIndex = 2;
            this.label178.Text = "拼音码仅搜索当前商品分类的商品：";
            // 
            // panelLine35
            // 
            this.panelLine35.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.panelLine35.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.panelLine35.Controls.Add(this.chkIsPYMOnlySelectCZ);
            this.panelLine35.Controls.Add(this.label82);
            this.panelLine35.CornerRadius = 8;
            this.panelLine35.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine35.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.panelLine35.Grp = 5;
            this.panelLine35.Location = new System.Drawing.Point(0, 2009);
            this.panelLine35.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.panelLine35.Name = "panelLine35";
            this.panelLine35.Size = new System.Drawing.Size(620, 46);
            this.panelLine35.TabIndex = 56;
            // 
            // chkIsPYMOnlySelectCZ
            // 
            this.chkIsPYMOnlySelectCZ.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkIsPYMOnlySelectCZ.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkIsPYMOnlySelectCZ.BackgroundImage")));
            this.chkIsPYMOnlySelectCZ.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.chkIsPYMOnlySelectCZ.Checked = false;
            this.chkIsPYMOnlySelectCZ.Location = new System.Drawing.Point(537, 10);
            this.chkIsPYMOnlySelectCZ.Name = "chkIsPYMOnlySelectCZ";
            this.chkIsPYMOnlySelectCZ.sGotText = "是";
            this.chkIsPYMOnlySelectCZ.Size = new System.Drawing.Size(72, 31);
            this.chkIsPYMOnlySelectCZ.sLostText = "     否";
            this.chkIsPYMOnlySelectCZ.TabIndex = 1;
            this.chkIsPYMOnlySelectCZ.TabStop = false;
            // 
            // label82
            // 
            this.label82.AutoSize = true;
            this.label82.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label82.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.label82.Location = new System.Drawing.Point(16, 15);
            this.label82.Name = "label82";
            this.label82.Size = new System.Drawing.Size(362, 21);
            this.label82.TabIndex = 0;
            this.label82.Text = "拼音码非纯数字检索是否只查询称重、计份商品：";
            // 
            // panelLine26
            // 
            this.panelLine26.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.panelLine26.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.panelLine26.Controls.Add(this.chkIsSechItemMoreShowWin);
            this.panelLine26.Controls.Add(this.label73);
            this.panelLine26.CornerRadius = 8;
            this.panelLine26.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine26.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.panelLine26.Grp = 5;
            this.panelLine26.Location = new System.Drawing.Point(0, 1963);
            this.panelLine26.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.panelLine26.Name = "panelLine26";
            this.panelLine26.Size = new System.Drawing.Size(620, 46);
            this.panelLine26.TabIndex = 56;
            // 
            // chkIsSechItemMoreShowWin
            // 
            this.chkIsSechItemMoreShowWin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkIsSechItemMoreShowWin.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkIsSechItemMoreShowWin.BackgroundImage")));
            this.chkIsSechItemMoreShowWin.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.chkIsSechItemMoreShowWin.Checked = false;
            this.chkIsSechItemMoreShowWin.Location = new System.Drawing.Point(537, 10);
            this.chkIsSechItemMoreShowWin.Name = "chkIsSechItemMoreShowWin";
            this.chkIsSechItemMoreShowWin.sGotText = "是";
            this.chkIsSechItemMoreShowWin.Size = new System.Drawing.Size(72, 31);
            this.chkIsSechItemMoreShowWin.sLostText = "     否";
            this.chkIsSechItemMoreShowWin.TabIndex = 1;
            this.chkIsSechItemMoreShowWin.TabStop = false;
            // 
            // label73
            // 
            this.label73.AutoSize = true;
            this.label73.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label73.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.label73.Location = new System.Drawing.Point(16, 15);
            this.label73.Name = "label73";
            this.label73.Size = new System.Drawing.Size(234, 21);
            this.label73.TabIndex = 0;
            this.label73.Text = "模糊检索到多个商品是否弹窗：";
            // 
            // panelLine25
            // 
            this.panelLine25.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.panelLine25.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.panelLine25.Controls.Add(this.chkIsOnlySelectCZ);
            this.panelLine25.Controls.Add(this.label72);
            this.panelLine25.CornerRadius = 8;
            this.panelLine25.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine25.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.panelLine25.Grp = 5;
            this.panelLine25.Location = new System.Drawing.Point(0, 1917);
            this.panelLine25.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.panelLine25.Name = "panelLine25";
            this.panelLine25.Size = new System.Drawing.Size(620, 46);
            this.panelLine25.TabIndex = 55;
            // 
            // chkIsOnlySelectCZ
            // 
            this.chkIsOnlySelectCZ.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkIsOnlySelectCZ.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkIsOnlySelectCZ.BackgroundImage")));
            this.chkIsOnlySelectCZ.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.chkIsOnlySelectCZ.Checked = false;
            this.chkIsOnlySelectCZ.Location = new System.Drawing.Point(537, 10);
            this.chkIsOnlySelectCZ.Name = "chkIsOnlySelectCZ";
            this.chkIsOnlySelectCZ.sGotText = "是";
            this.chkIsOnlySelectCZ.Size = new System.Drawing.Size(72, 31);
            this.chkIsOnlySelectCZ.sLostText = "     否";
            this.chkIsOnlySelectCZ.TabIndex = 1;
            this.chkIsOnlySelectCZ.TabStop = false;
            // 
            // label72
            // 
            this.label72.AutoSize = true;
            this.label72.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label72.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.label72.Location = new System.Drawing.Point(16, 15);
            this.label72.Name = "label72";
            this.label72.Size = new System.Drawing.Size(282, 21);
            this.label72.TabIndex = 0;
            this.label72.Text = "模糊检索是否只查询称重、计份商品：";
            // 
            // panelLine24
            // 
            this.panelLine24.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.panelLine24.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.panelLine24.Controls.Add(this.chkIsSendLQAdvance);
            this.panelLine24.Controls.Add(this.label69);
            this.panelLine24.CornerRadius = 8;
            this.panelLine24.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine24.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.panelLine24.Grp = 5;
            this.panelLine24.Location = new System.Drawing.Point(0, 1871);
            this.panelLine24.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.panelLine24.Name = "panelLine24";
            this.panelLine24.Size = new System.Drawing.Size(620, 46);
            this.panelLine24.TabIndex = 54;
            // 
            // chkIsSendLQAdvance
            // 
            this.chkIsSendLQAdvance.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkIsSendLQAdvance.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkIsSendLQAdvance.BackgroundImage")));
            this.chkIsSendLQAdvance.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.chkIsSendLQAdvance.Checked = false;
            this.chkIsSendLQAdvance.Location = new System.Drawing.Point(537, 10);
            this.chkIsSendLQAdvance.Name = "chkIsSendLQAdvance";
            this.chkIsSendLQAdvance.sGotText = "是";
            this.chkIsSendLQAdvance.Size = new System.Drawing.Size(72, 31);
            this.chkIsSendLQAdvance.sLostText = "     否";
            this.chkIsSendLQAdvance.TabIndex = 1;
            this.chkIsSendLQAdvance.TabStop = false;
            // 
            // label69
            // 
            this.label69.AutoSize = true;
            this.label69.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label69.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.label69.Location = new System.Drawing.Point(16, 15);
            this.label69.Name = "label69";
            this.label69.Size = new System.Drawing.Size(282, 21);
            this.label69.TabIndex = 0;
            this.label69.Text = "是否可发行还未到开始有效期的礼券：";
            // 
            // panelLine2
            // 
            this.panelLine2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.panelLine2.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.panelLine2.Controls.Add(this.label52);
            this.panelLine2.Controls.Add(this.chkIsRealTimeQuery);
            this.panelLine2.Controls.Add(this.label50);
            this.panelLine2.CornerRadius = 8;
            this.panelLine2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine2.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.panelLine2.Grp = 5;
            this.panelLine2.Location = new System.Drawing.Point(0, 1821);
            this.panelLine2.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.panelLine2.Name = "panelLine2";
            this.panelLine2.Size = new System.Drawing.Size(620, 50);
            this.panelLine2.TabIndex = 51;
            // 
            // label52
            // 
            this.label52.AutoSize = true;
            this.label52.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label52.ForeColor = System.Drawing.Color.Gray;
            this.label52.Location = new System.Drawing.Point(263, 22);
            this.label52.Name = "label52";
            this.label52.Size = new System.Drawing.Size(137, 12);
            this.label52.TabIndex = 11;
            this.label52.Text = "(从输入第二位开始查询)";
            // 
            // chkIsRealTimeQuery
            // 
            this.chkIsRealTimeQuery.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkIsRealTimeQuery.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkIsRealTimeQuery.BackgroundImage")));
            this.chkIsRealTimeQuery.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.chkIsRealTimeQuery.Checked = false;
            this.chkIsRealTimeQuery.Location = new System.Drawing.Point(537, 13);
            this.chkIsRealTimeQuery.Name = "chkIsRealTimeQuery";
            this.chkIsRealTimeQuery.sGotText = "是";
            this.chkIsRealTimeQuery.Size = new System.Drawing.Size(72, 31);
            this.chkIsRealTimeQuery.sLostText = "     否";
            this.chkIsRealTimeQuery.TabIndex = 2;
            this.chkIsRealTimeQuery.TabStop = false;
            // 
            // label50
            // 
            this.label50.AutoSize = true;
            this.label50.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label50.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.label50.Location = new System.Drawing.Point(16, 15);
            this.label50.Name = "label50";
            this.label50.Size = new System.Drawing.Size(250, 21);
            this.label50.TabIndex = 2;
            this.label50.Text = "销售界面键盘输入是否实时查询：";
            // 
            // panelLine3
            // 
            this.panelLine3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.panelLine3.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.panelLine3.Controls.Add(this.chkIsShowKB_always);
            this.panelLine3.Controls.Add(this.label51);
            this.panelLine3.CornerRadius = 8;
            this.panelLine3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine3.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.panelLine3.Grp = 5;
            this.panelLine3.Location = new System.Drawing.Point(0, 1775);
            this.panelLine3.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.panelLine3.Name = "panelLine3";
            this.panelLine3.Size = new System.Drawing.Size(620, 46);
            this.panelLine3.TabIndex = 52;
            // 
            // chkIsShowKB_always
            // 
            this.chkIsShowKB_always.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkIsShowKB_always.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkIsShowKB_always.BackgroundImage")));
            this.chkIsShowKB_always.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.chkIsShowKB_always.Checked = false;
            this.chkIsShowKB_always.Location = new System.Drawing.Point(537, 10);
            this.chkIsShowKB_always.Name = "chkIsShowKB_always";
            this.chkIsShowKB_always.sGotText = "是";
            this.chkIsShowKB_always.Size = new System.Drawing.Size(72, 31);
            this.chkIsShowKB_always.sLostText = "     否";
            this.chkIsShowKB_always.TabIndex = 1;
            this.chkIsShowKB_always.TabStop = false;
            // 
            // label51
            // 
            this.label51.AutoSize = true;
            this.label51.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label51.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.label51.Location = new System.Drawing.Point(16, 15);
            this.label51.Name = "label51";
            this.label51.Size = new System.Drawing.Size(250, 21);
            this.label51.TabIndex = 0;
            this.label51.Text = "销售界面键盘是否一直前置显示：";
            // 
            // panelLine13
            // 
            this.panelLine13.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.panelLine13.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.panelLine13.Controls.Add(this.label170);
            this.panelLine13.Controls.Add(this.chkIsShowItem_size);
            this.panelLine13.Controls.Add(this.label42);
            this.panelLine13.CornerRadius = 8;
            this.panelLine13.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine13.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.panelLine13.Grp = 5;
            this.panelLine13.Location = new System.Drawing.Point(0, 1637);
            this.panelLine13.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.panelLine13.Name = "panelLine13";
            this.panelLine13.Size = new System.Drawing.Size(620, 46);
            this.panelLine13.TabIndex = 41;
            // 
            // label170
            // 
            this.label170.AutoSize = true;
            this.label170.Font = new System.Drawing.Font("宋体", 9F);
            this.label170.ForeColor = System.Drawing.Color.Gray;
            this.label170.Location = new System.Drawing.Point(171, 24);
            this.label170.Name = "label170";
            this.label170.Size = new System.Drawing.Size(293, 12);
            this.label170.TabIndex = 11;
            this.label170.Text = "购物栏如显示规格与数量重叠，请调大购物栏宽度占比";
            // 
            // chkIsShowItem_size
            // 
            this.chkIsShowItem_size.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkIsShowItem_size.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkIsShowItem_size.BackgroundImage")));
            this.chkIsShowItem_size.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.chkIsShowItem_size.Checked = false;
            this.chkIsShowItem_size.Location = new System.Drawing.Point(537, 10);
            this.chkIsShowItem_size.Name = "chkIsShowItem_size";
            this.chkIsShowItem_size.sGotText = "是";
            this.chkIsShowItem_size.Size = new System.Drawing.Size(72, 31);
            this.chkIsShowItem_size.sLostText = "     否";
            this.chkIsShowItem_size.TabIndex = 1;
            this.chkIsShowItem_size.TabStop = false;
            // 
            // label42
            // 
            this.label42.AutoSize = true;
            this.label42.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label42.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.label42.Location = new System.Drawing.Point(16, 15);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(154, 21);
            this.label42.TabIndex = 0;
            this.label42.Text = "是否显示商品规格：";
            // 
            // pnlTJDBOnlyShowMain
            // 
            this.pnlTJDBOnlyShowMain.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.pnlTJDBOnlyShowMain.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.pnlTJDBOnlyShowMain.Controls.Add(this.label189);
            this.pnlTJDBOnlyShowMain.Controls.Add(this.chkTJDBOnlyShowMain);
            this.pnlTJDBOnlyShowMain.Controls.Add(this.label187);
            this.pnlTJDBOnlyShowMain.CornerRadius = 8;
            this.pnlTJDBOnlyShowMain.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTJDBOnlyShowMain.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.pnlTJDBOnlyShowMain.Grp = 5;
            this.pnlTJDBOnlyShowMain.Location = new System.Drawing.Point(0, 1683);
            this.pnlTJDBOnlyShowMain.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.pnlTJDBOnlyShowMain.Name = "pnlTJDBOnlyShowMain";
            this.pnlTJDBOnlyShowMain.Size = new System.Drawing.Size(620, 46);
            this.pnlTJDBOnlyShowMain.TabIndex = 41;
            // 
            // label189
            // 
            this.label189.AutoSize = true;
            this.label189.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label189.ForeColor = System.Drawing.Color.Gray;
            this.label189.Location = new System.Drawing.Point(257, 19);
            this.label189.Name = "label189";
            this.label189.Size = new System.Drawing.Size(101, 12);
            this.label189.TabIndex = 12;
            this.label189.Text = "(仅触控模式生效)";
            // 
            // chkTJDBOnlyShowMain
            // 
            this.chkTJDBOnlyShowMain.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkTJDBOnlyShowMain.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkTJDBOnlyShowMain.BackgroundImage")));
            this.chkTJDBOnlyShowMain.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.chkTJDBOnlyShowMain.Checked = false;
            this.chkTJDBOnlyShowMain.Location = new System.Drawing.Point(537, 8);
            this.chkTJDBOnlyShowMain.Name = "chkTJDBOnlyShowMain";
            this.chkTJDBOnlyShowMain.sGotText = "是";
            this.chkTJDBOnlyShowMain.Size = new System.Drawing.Size(72, 31);
            this.chkTJDBOnlyShowMain.sLostText = "     否";
            this.chkTJDBOnlyShowMain.TabIndex = 2;
            this.chkTJDBOnlyShowMain.TabStop = false;
            // 
            // label187
            // 
            this.label187.AutoSize = true;
            this.label187.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label187.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.label187.Location = new System.Drawing.Point(16, 12);
            this.label187.Name = "label187";
            this.label187.Size = new System.Drawing.Size(250, 21);
            this.label187.TabIndex = 1;
            this.label187.Text = "特价打包商品是否仅显示打包码：";
            // 
            // pnlTJDBPrintDetail
            // 
            this.pnlTJDBPrintDetail.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.pnlTJDBPrintDetail.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.pnlTJDBPrintDetail.Controls.Add(this.chkTJDBPrintDetail);
            this.pnlTJDBPrintDetail.Controls.Add(this.label188);
            this.pnlTJDBPrintDetail.CornerRadius = 8;
            this.pnlTJDBPrintDetail.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTJDBPrintDetail.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.pnlTJDBPrintDetail.Grp = 5;
            this.pnlTJDBPrintDetail.Location = new System.Drawing.Point(0, 1729);
            this.pnlTJDBPrintDetail.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.pnlTJDBPrintDetail.Name = "pnlTJDBPrintDetail";
            this.pnlTJDBPrintDetail.Size = new System.Drawing.Size(620, 46);
            this.pnlTJDBPrintDetail.TabIndex = 41;
            // 
            // chkTJDBPrintDetail
            // 
            this.chkTJDBPrintDetail.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkTJDBPrintDetail.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkTJDBPrintDetail.BackgroundImage")));
            this.chkTJDBPrintDetail.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.chkTJDBPrintDetail.Checked = false;
            this.chkTJDBPrintDetail.Location = new System.Drawing.Point(537, 8);
            this.chkTJDBPrintDetail.Name = "chkTJDBPrintDetail";
            this.chkTJDBPrintDetail.sGotText = "是";
            this.chkTJDBPrintDetail.Size = new System.Drawing.Size(72, 31);
            this.chkTJDBPrintDetail.sLostText = "     否";
            this.chkTJDBPrintDetail.TabIndex = 3;
            this.chkTJDBPrintDetail.TabStop = false;
            // 
            // label188
            // 
            this.label188.AutoSize = true;
            this.label188.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label188.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.label188.Location = new System.Drawing.Point(16, 12);
            this.label188.Name = "label188";
            this.label188.Size = new System.Drawing.Size(202, 21);
            this.label188.TabIndex = 2;
            this.label188.Text = "特价打包是否打印子商品：";
            // 
            // panelLine16
            // 
            this.panelLine16.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.panelLine16.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.panelLine16.Controls.Add(this.chkIsGetXCXOrder);
            this.panelLine16.Controls.Add(this.label55);
            this.panelLine16.CornerRadius = 8;
            this.panelLine16.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine16.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.panelLine16.Grp = 5;
            this.panelLine16.Location = new System.Drawing.Point(0, 1591);
            this.panelLine16.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.panelLine16.Name = "panelLine16";
            this.panelLine16.Size = new System.Drawing.Size(620, 46);
            this.panelLine16.TabIndex = 47;
            // 
            // chkIsGetXCXOrder
            // 
            this.chkIsGetXCXOrder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkIsGetXCXOrder.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkIsGetXCXOrder.BackgroundImage")));
            this.chkIsGetXCXOrder.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.chkIsGetXCXOrder.Checked = false;
            this.chkIsGetXCXOrder.Location = new System.Drawing.Point(537, 9);
            this.chkIsGetXCXOrder.Name = "chkIsGetXCXOrder";
            this.chkIsGetXCXOrder.sGotText = "是";
            this.chkIsGetXCXOrder.Size = new System.Drawing.Size(72, 31);
            this.chkIsGetXCXOrder.sLostText = "     否";
            this.chkIsGetXCXOrder.TabIndex = 11;
            this.chkIsGetXCXOrder.TabStop = false;
            // 
            // label55
            // 
            this.label55.AutoSize = true;
            this.label55.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label55.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.label55.Location = new System.Drawing.Point(16, 14);
            this.label55.Name = "label55";
            this.label55.Size = new System.Drawing.Size(222, 21);
            this.label55.TabIndex = 10;
            this.label55.Text = "前台是否自动提醒小程序订单:";
            // 
            // panelLine44
            // 
            this.panelLine44.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.panelLine44.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.panelLine44.Controls.Add(this.chkIsAIChoiceCodeType);
            this.panelLine44.Controls.Add(this.label99);
            this.panelLine44.CornerRadius = 8;
            this.panelLine44.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine44.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.panelLine44.Grp = 5;
            this.panelLine44.Location = new System.Drawing.Point(0, 1499);
            this.panelLine44.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.panelLine44.Name = "panelLine44";
            this.panelLine44.Size = new System.Drawing.Size(620, 46);
            this.panelLine44.TabIndex = 48;
            // 
            // chkIsAIChoiceCodeType
            // 
            this.chkIsAIChoiceCodeType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkIsAIChoiceCodeType.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkIsAIChoiceCodeType.BackgroundImage")));
            this.chkIsAIChoiceCodeType.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.chkIsAIChoiceCodeType.Checked = false;
            this.chkIsAIChoiceCodeType.Location = new System.Drawing.Point(537, 9);
            this.chkIsAIChoiceCodeType.Name = "chkIsAIChoiceCodeType";
            this.chkIsAIChoiceCodeType.sGotText = "是";
            this.chkIsAIChoiceCodeType.Size = new System.Drawing.Size(72, 31);
            this.chkIsAIChoiceCodeType.sLostText = "     否";
            this.chkIsAIChoiceCodeType.TabIndex = 11;
            this.chkIsAIChoiceCodeType.TabStop = false;
            // 
            // label99
            // 
            this.label99.AutoSize = true;
            this.label99.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label99.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.label99.Location = new System.Drawing.Point(16, 14);
            this.label99.Name = "label99";
            this.label99.Size = new System.Drawing.Size(302, 21);
            this.label99.TabIndex = 10;
            this.label99.Text = "AI秤商品查询时是否可选择大小单位销售:";
            // 
            // pnlClickChooseUnit
            // 
            this.pnlClickChooseUnit.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.pnlClickChooseUnit.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.pnlClickChooseUnit.Controls.Add(this.chkChooseUnit);
            this.pnlClickChooseUnit.Controls.Add(this.label145);
            this.pnlClickChooseUnit.CornerRadius = 8;
            this.pnlClickChooseUnit.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlClickChooseUnit.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.pnlClickChooseUnit.Grp = 5;
            this.pnlClickChooseUnit.Location = new System.Drawing.Point(0, 1453);
            this.pnlClickChooseUnit.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.pnlClickChooseUnit.Name = "pnlClickChooseUnit";
            this.pnlClickChooseUnit.Size = new System.Drawing.Size(620, 46);
            this.pnlClickChooseUnit.TabIndex = 48;
            // 
            // chkChooseUnit
            // 
            this.chkChooseUnit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkChooseUnit.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkChooseUnit.BackgroundImage")));
            this.chkChooseUnit.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.chkChooseUnit.Checked = false;
            this.chkChooseUnit.Location = new System.Drawing.Point(537, 8);
            this.chkChooseUnit.Name = "chkChooseUnit";
            this.chkChooseUnit.sGotText = "是";
            this.chkChooseUnit.Size = new System.Drawing.Size(72, 31);
            this.chkChooseUnit.sLostText = "     否";
            this.chkChooseUnit.TabIndex = 12;
            this.chkChooseUnit.TabStop = false;
            // 
            // label145
            // 
            this.label145.AutoSize = true;
            this.label145.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label145.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.label145.Location = new System.Drawing.Point(16, 13);
            this.label145.Name = "label145";
            this.label145.Size = new System.Drawing.Size(302, 21);
            this.label145.TabIndex = 11;
            this.label145.Text = "是否点击商品时弹出窗口可选择大小单位:";
            // 
            // pnlBatChangePri
            // 
            this.pnlBatChangePri.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.pnlBatChangePri.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.pnlBatChangePri.Controls.Add(this.label173);
            this.pnlBatChangePri.Controls.Add(this.chkBatChangePri);
            this.pnlBatChangePri.Controls.Add(this.label172);
            this.pnlBatChangePri.CornerRadius = 8;
            this.pnlBatChangePri.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlBatChangePri.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.pnlBatChangePri.Grp = 5;
            this.pnlBatChangePri.Location = new System.Drawing.Point(0, 1545);
            this.pnlBatChangePri.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.pnlBatChangePri.Name = "pnlBatChangePri";
            this.pnlBatChangePri.Size = new System.Drawing.Size(620, 46);
            this.pnlBatChangePri.TabIndex = 48;
            this.pnlBatChangePri.Visible = false;
            // 
            // label173
            // 
            this.label173.AutoSize = true;
            this.label173.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label173.ForeColor = System.Drawing.Color.Gray;
            this.label173.Location = new System.Drawing.Point(161, 20);
            this.label173.Name = "label173";
            this.label173.Size = new System.Drawing.Size(0, 12);
            this.label173.TabIndex = 14;
            // 
            // chkBatChangePri
            // 
            this.chkBatChangePri.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkBatChangePri.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkBatChangePri.BackgroundImage")));
            this.chkBatChangePri.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.chkBatChangePri.Checked = false;
            this.chkBatChangePri.Location = new System.Drawing.Point(535, 8);
            this.chkBatChangePri.Name = "chkBatChangePri";
            this.chkBatChangePri.sGotText = "是";
            this.chkBatChangePri.Size = new System.Drawing.Size(72, 31);
            this.chkBatChangePri.sLostText = "     否";
            this.chkBatChangePri.TabIndex = 13;
            this.chkBatChangePri.TabStop = false;
            // 
            // label172
            // 
            this.label172.AutoSize = true;
            this.label172.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label172.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.label172.Location = new System.Drawing.Point(16, 13);
            this.label172.Name = "label172";
            this.label172.Size = new System.Drawing.Size(138, 21);
            this.label172.TabIndex = 12;
            this.label172.Text = "是否开启批量改价";
            // 
            // panelLine19
            // 
            this.panelLine19.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.panelLine19.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.panelLine19.Controls.Add(this.chkChoiceCodeType);
            this.panelLine19.Controls.Add(this.lblCodeType);
            this.panelLine19.CornerRadius = 8;
            this.panelLine19.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine19.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.panelLine19.Grp = 5;
            this.panelLine19.Location = new System.Drawing.Point(0, 1407);
            this.panelLine19.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.panelLine19.Name = "panelLine19";
            this.panelLine19.Size = new System.Drawing.Size(620, 46);
            this.panelLine19.TabIndex = 46;
            // 
            // chkChoiceCodeType
            // 
            this.chkChoiceCodeType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkChoiceCodeType.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkChoiceCodeType.BackgroundImage")));
            this.chkChoiceCodeType.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.chkChoiceCodeType.Checked = false;
            this.chkChoiceCodeType.Location = new System.Drawing.Point(537, 9);
            this.chkChoiceCodeType.Name = "chkChoiceCodeType";
            this.chkChoiceCodeType.sGotText = "是";
            this.chkChoiceCodeType.Size = new System.Drawing.Size(72, 31);
            this.chkChoiceCodeType.sLostText = "     否";
            this.chkChoiceCodeType.TabIndex = 11;
            this.chkChoiceCodeType.TabStop = false;
            // 
            // lblCodeType
            // 
            this.lblCodeType.AutoSize = true;
            this.lblCodeType.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.lblCodeType.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.lblCodeType.Location = new System.Drawing.Point(16, 14);
            this.lblCodeType.Name = "lblCodeType";
            this.lblCodeType.Size = new System.Drawing.Size(222, 21);
            this.lblCodeType.TabIndex = 10;
            this.lblCodeType.Text = "商品查询可选择大小单位销售:";
            // 
            // panelLine1
            // 
            this.panelLine1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.panelLine1.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.panelLine1.Controls.Add(this.ChkExIsFullName);
            this.panelLine1.Controls.Add(this.label3);
            this.panelLine1.CornerRadius = 8;
            this.panelLine1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine1.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.panelLine1.Grp = 5;
            this.panelLine1.Location = new System.Drawing.Point(0, 1361);
            this.panelLine1.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.panelLine1.Name = "panelLine1";
            this.panelLine1.Size = new System.Drawing.Size(620, 46);
            this.panelLine1.TabIndex = 13;
            this.panelLine1.Visible = false;
            // 
            // ChkExIsFullName
            // 
            this.ChkExIsFullName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ChkExIsFullName.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ChkExIsFullName.BackgroundImage")));
            this.ChkExIsFullName.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ChkExIsFullName.Checked = true;
            this.ChkExIsFullName.Location = new System.Drawing.Point(537, 6);
            this.ChkExIsFullName.Name = "ChkExIsFullName";
            this.ChkExIsFullName.sGotText = "是";
            this.ChkExIsFullName.Size = new System.Drawing.Size(72, 31);
            this.ChkExIsFullName.sLostText = "     否";
            this.ChkExIsFullName.TabIndex = 1;
            this.ChkExIsFullName.TabStop = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.label3.Location = new System.Drawing.Point(16, 14);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(280, 21);
            this.label3.TabIndex = 0;
            this.label3.Text = "是否显示商品全名(否则显示商品简称):";
            // 
            // panelLine30
            // 
            this.panelLine30.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.panelLine30.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.panelLine30.Controls.Add(this.label35);
            this.panelLine30.Controls.Add(this.txtLockTime);
            this.panelLine30.Controls.Add(this.label34);
            this.panelLine30.CornerRadius = 8;
            this.panelLine30.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine30.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.panelLine30.Grp = 5;
            this.panelLine30.Location = new System.Drawing.Point(0, 1315);
            this.panelLine30.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.panelLine30.Name = "panelLine30";
            this.panelLine30.Size = new System.Drawing.Size(620, 46);
            this.panelLine30.TabIndex = 16;
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Font = new System.Drawing.Font("宋体", 9F);
            this.label35.ForeColor = System.Drawing.Color.Gray;
            this.label35.Location = new System.Drawing.Point(209, 20);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(161, 12);
            this.label35.TabIndex = 9;
            this.label35.Text = "(单位：分)    等于0:不锁屏";
            // 
            // txtLockTime
            // 
            this.txtLockTime.EnterToTab = false;
            this.txtLockTime.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtLockTime.HintText = null;
            this.txtLockTime.Location = new System.Drawing.Point(138, 14);
            this.txtLockTime.MaxLength = 3;
            this.txtLockTime.Name = "txtLockTime";
            this.txtLockTime.Size = new System.Drawing.Size(65, 26);
            this.txtLockTime.TabIndex = 1;
            this.txtLockTime.Text = "1";
            this.txtLockTime.TextHeight = 0;
            this.txtLockTime.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtLockTime_KeyPress);
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label34.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.label34.Location = new System.Drawing.Point(16, 17);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(122, 21);
            this.label34.TabIndex = 0;
            this.label34.Text = "锁屏时间设置：";
            // 
            // panelLine9
            // 
            this.panelLine9.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.panelLine9.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.panelLine9.Controls.Add(this.chkCloseWindows);
            this.panelLine9.Controls.Add(this.label21);
            this.panelLine9.CornerRadius = 8;
            this.panelLine9.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine9.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.panelLine9.Grp = 5;
            this.panelLine9.Location = new System.Drawing.Point(0, 1269);
            this.panelLine9.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.panelLine9.Name = "panelLine9";
            this.panelLine9.Size = new System.Drawing.Size(620, 46);
            this.panelLine9.TabIndex = 36;
            // 
            // chkCloseWindows
            // 
            this.chkCloseWindows.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkCloseWindows.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkCloseWindows.BackgroundImage")));
            this.chkCloseWindows.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.chkCloseWindows.Checked = false;
            this.chkCloseWindows.Location = new System.Drawing.Point(537, 9);
            this.chkCloseWindows.Name = "chkCloseWindows";
            this.chkCloseWindows.sGotText = "是";
            this.chkCloseWindows.Size = new System.Drawing.Size(72, 31);
            this.chkCloseWindows.sLostText = "     否";
            this.chkCloseWindows.TabIndex = 1;
            this.chkCloseWindows.TabStop = false;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label21.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.label21.Location = new System.Drawing.Point(16, 15);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(228, 21);
            this.label21.TabIndex = 0;
            this.label21.Text = "退出软件时自动关闭Windows:";
            // 
            // panelLine23
            // 
            this.panelLine23.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.panelLine23.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.panelLine23.Controls.Add(this.chkIsSetNumFor1);
            this.panelLine23.Controls.Add(this.label68);
            this.panelLine23.CornerRadius = 8;
            this.panelLine23.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine23.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.panelLine23.Grp = 5;
            this.panelLine23.Location = new System.Drawing.Point(0, 1223);
            this.panelLine23.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.panelLine23.Name = "panelLine23";
            this.panelLine23.Size = new System.Drawing.Size(620, 46);
            this.panelLine23.TabIndex = 40;
            // 
            // chkIsSetNumFor1
            // 
            this.chkIsSetNumFor1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkIsSetNumFor1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkIsSetNumFor1.BackgroundImage")));
            this.chkIsSetNumFor1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.chkIsSetNumFor1.Checked = false;
            this.chkIsSetNumFor1.Location = new System.Drawing.Point(537, 10);
            this.chkIsSetNumFor1.Name = "chkIsSetNumFor1";
            this.chkIsSetNumFor1.sGotText = "是";
            this.chkIsSetNumFor1.Size = new System.Drawing.Size(72, 31);
            this.chkIsSetNumFor1.sLostText = "     否";
            this.chkIsSetNumFor1.TabIndex = 1;
            this.chkIsSetNumFor1.TabStop = false;
            // 
            // label68
            // 
            this.label68.AutoSize = true;
            this.label68.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label68.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.label68.Location = new System.Drawing.Point(16, 15);
            this.label68.Name = "label68";
            this.label68.Size = new System.Drawing.Size(215, 21);
            this.label68.TabIndex = 0;
            this.label68.Text = "一行称重商品是否按1件统计:";
            // 
            // panelLine10
            // 
            this.panelLine10.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.panelLine10.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.panelLine10.Controls.Add(this.chkCalPrice);
            this.panelLine10.Controls.Add(this.label31);
            this.panelLine10.CornerRadius = 8;
            this.panelLine10.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine10.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.panelLine10.Grp = 5;
            this.panelLine10.Location = new System.Drawing.Point(0, 1177);
            this.panelLine10.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.panelLine10.Name = "panelLine10";
            this.panelLine10.Size = new System.Drawing.Size(620, 46);
            this.panelLine10.TabIndex = 39;
            // 
            // chkCalPrice
            // 
            this.chkCalPrice.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkCalPrice.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkCalPrice.BackgroundImage")));
            this.chkCalPrice.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.chkCalPrice.Checked = false;
            this.chkCalPrice.Location = new System.Drawing.Point(537, 10);
            this.chkCalPrice.Name = "chkCalPrice";
            this.chkCalPrice.sGotText = "是";
            this.chkCalPrice.Size = new System.Drawing.Size(72, 31);
            this.chkCalPrice.sLostText = "     否";
            this.chkCalPrice.TabIndex = 1;
            this.chkCalPrice.TabStop = false;
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label31.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.label31.Location = new System.Drawing.Point(16, 15);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(254, 21);
            this.label31.TabIndex = 0;
            this.label31.Text = "商品详情修改金额时是否反算单价:";
            // 
            // pnlOnlyVipInfoAutoEnter
            // 
            this.pnlOnlyVipInfoAutoEnter.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.pnlOnlyVipInfoAutoEnter.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.pnlOnlyVipInfoAutoEnter.Controls.Add(this.label150);
            this.pnlOnlyVipInfoAutoEnter.Controls.Add(this.chkOnlyVipInfoAutoEnter);
            this.pnlOnlyVipInfoAutoEnter.Controls.Add(this.label149);
            this.pnlOnlyVipInfoAutoEnter.CornerRadius = 8;
            this.pnlOnlyVipInfoAutoEnter.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlOnlyVipInfoAutoEnter.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.pnlOnlyVipInfoAutoEnter.Grp = 5;
            this.pnlOnlyVipInfoAutoEnter.Location = new System.Drawing.Point(0, 1131);
            this.pnlOnlyVipInfoAutoEnter.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.pnlOnlyVipInfoAutoEnter.Name = "pnlOnlyVipInfoAutoEnter";
            this.pnlOnlyVipInfoAutoEnter.Size = new System.Drawing.Size(620, 46);
            this.pnlOnlyVipInfoAutoEnter.TabIndex = 46;
            // 
            // label150
            // 
            this.label150.AutoSize = true;
            this.label150.Font = new System.Drawing.Font("宋体", 9F);
            this.label150.ForeColor = System.Drawing.Color.Gray;
            this.label150.Location = new System.Drawing.Point(221, 20);
            this.label150.Name = "label150";
            this.label150.Size = new System.Drawing.Size(101, 12);
            this.label150.TabIndex = 10;
            this.label150.Text = "仅查到一个会员时";
            // 
            // chkOnlyVipInfoAutoEnter
            // 
            this.chkOnlyVipInfoAutoEnter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkOnlyVipInfoAutoEnter.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkOnlyVipInfoAutoEnter.BackgroundImage")));
            this.chkOnlyVipInfoAutoEnter.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.chkOnlyVipInfoAutoEnter.Checked = false;
            this.chkOnlyVipInfoAutoEnter.Location = new System.Drawing.Point(535, 8);
            this.chkOnlyVipInfoAutoEnter.Name = "chkOnlyVipInfoAutoEnter";
            this.chkOnlyVipInfoAutoEnter.sGotText = "是";
            this.chkOnlyVipInfoAutoEnter.Size = new System.Drawing.Size(72, 31);
            this.chkOnlyVipInfoAutoEnter.sLostText = "     否";
            this.chkOnlyVipInfoAutoEnter.TabIndex = 9;
            this.chkOnlyVipInfoAutoEnter.TabStop = false;
            // 
            // label149
            // 
            this.label149.AutoSize = true;
            this.label149.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label149.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.label149.Location = new System.Drawing.Point(16, 13);
            this.label149.Name = "label149";
            this.label149.Size = new System.Drawing.Size(200, 21);
            this.label149.TabIndex = 8;
            this.label149.Text = "(刷脸)查会员是否自动确认:";
            // 
            // panelLine22
            // 
            this.panelLine22.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.panelLine22.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.panelLine22.Controls.Add(this.chkIsUseDZPayType);
            this.panelLine22.Controls.Add(this.label58);
            this.panelLine22.CornerRadius = 8;
            this.panelLine22.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine22.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.panelLine22.Grp = 5;
            this.panelLine22.Location = new System.Drawing.Point(0, 1085);
            this.panelLine22.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.panelLine22.Name = "panelLine22";
            this.panelLine22.Size = new System.Drawing.Size(620, 46);
            this.panelLine22.TabIndex = 46;
            // 
            // chkIsUseDZPayType
            // 
            this.chkIsUseDZPayType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkIsUseDZPayType.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkIsUseDZPayType.BackgroundImage")));
            this.chkIsUseDZPayType.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.chkIsUseDZPayType.Checked = false;
            this.chkIsUseDZPayType.Location = new System.Drawing.Point(537, 10);
            this.chkIsUseDZPayType.Name = "chkIsUseDZPayType";
            this.chkIsUseDZPayType.sGotText = "是";
            this.chkIsUseDZPayType.Size = new System.Drawing.Size(72, 31);
            this.chkIsUseDZPayType.sLostText = "     否";
            this.chkIsUseDZPayType.TabIndex = 7;
            this.chkIsUseDZPayType.TabStop = false;
            // 
            // label58
            // 
            this.label58.AutoSize = true;
            this.label58.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label58.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.label58.Location = new System.Drawing.Point(16, 15);
            this.label58.Name = "label58";
            this.label58.Size = new System.Drawing.Size(238, 21);
        }
    }
}
