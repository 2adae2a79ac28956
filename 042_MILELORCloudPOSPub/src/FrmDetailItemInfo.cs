/*
 * Shows a modal list of items for the query parameter passed to the constructor and lets the user
 * check one of them. On load it subscribes to the BizItemInfo events and has that object fill
 * pnlItemDetail. Every selection event unchecks all UserItem tiles in the panel, then checks the
 * sender and keeps it in uItem. The paging events move the page index and rebind the panel. Enter
 * or the confirm button returns DialogResult.Yes, and the cancel button returns No.
 */
using System;
using System.Windows.Forms;
using MILELOR.Cloud.POS.ControlEx;

namespace MILELOR.Cloud.POS.Pub
{
    public class FrmDetailItemInfo : FrmBaseNew 
    {
        /// <summary>
        /// Fills pnlItemDetail and raises the click, enter and paging events that are handled
        /// below; the handlers are attached in Load.
        /// </summary>
        private MILELOR.Cloud.POS.BLL.BizItemInfo itemInfo = new BLL.BizItemInfo();
        /// <summary>
        /// Tile checked last; stays null until a selection event has run, so callers should read it
        /// only after a Yes result.
        /// </summary>
        public UserItem uItem;
        /// <summary>
        /// The constructor replaces this default instance with the caller's parameter; paging
        /// writes pageIndex into it.
        /// </summary>
        private MILELOR.Cloud.POS.Model.bi_itemparam itemParam = new MILELOR.Cloud.POS.Model.bi_itemparam();
        /// <summary>
        /// Starts at 1; PrePage clamps it at 1, while NextPage has no upper bound here.
        /// </summary>
        private int indexPage = 1;//记录没有获取的项目分页标志
        /// <summary>
        /// Static, so one lock is shared by every instance of this form.
        /// </summary>
        private static object objAddItem = new object();

        private System.Windows.Forms.Panel panel2;
        private Bntex btnSure;
        private Bntex bntex1;
        private Bntex btnEsc;
        private PanelLine pnlItemDetail;
        private System.ComponentModel.IContainer components = null;

        public FrmDetailItemInfo(MILELOR.Cloud.POS.Model.bi_itemparam _itemParam)
        {
            this.itemParam = _itemParam;
            InitializeComponent();
        }

        #region "窗体加载"

        /// <summary>
        /// 单品项目窗体加载
        /// </summary>
        private void LoadLevelItemLst()
        {
            // A failure while binding is only logged, and the dialog stays open with whatever the
            // panel holds.
            try
            {
                itemInfo.BindLevelItemData(this.pnlItemDetail, this.itemParam);
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.Error(ex);
            }

        }
        #endregion

        #region "窗体事件"

        private void FrmDetailItemInfo_Load(object sender, EventArgs e)
        {
            // Handlers are attached before the first bind, so tiles created by that bind can raise
            // events into this form.
            itemInfo.ItemInfoChange += new Action<object, EventArgs>(ItemInfo_ClickItemChange);
            itemInfo.EnterChange += new Action<object, EventArgs>(itemInfo_EnterChange);
            itemInfo.NextPage += new Action<object, EventArgs>(itemInfo_NextPage);
            itemInfo.PrePage += new Action<object, EventArgs>(itemInfo_PrePage);
            
            LoadLevelItemLst();
        }

        private void btnSure_Click(object sender, EventArgs e)
        {
            // On a form shown modally, setting DialogResult closes it without an explicit Close.
            this.DialogResult = DialogResult.Yes;
        }

        private void bntex1_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.No;
            this.Close();
        }

        private void itemInfo_EnterChange(object sender, EventArgs e)
        {
            // Enter on a tile is treated the same as a click.
            this.ItemInfo_ClickItemChange(sender, e);
        }

        /// <summary>
        /// 点击单品项目发生变化
        /// </summary>
        private void ItemInfo_ClickItemChange(object sender, EventArgs e)
        {
            this.itemInfo_ItemInfoChange(sender, e);
        }

        /// <summary>
        /// 改变单品项目信息（用户控件改变业务逻辑事件）
        /// </summary>
        private void itemInfo_ItemInfoChange(object sender, EventArgs e)
        {
            lock (objAddItem)
            {
                try
                {
                    // Clearing every tile first keeps at most one UserItem checked.
                    foreach (System.Windows.Forms.Control ctrl in pnlItemDetail.Controls)
                    {
                        if (ctrl is UserItem)
                        {
                            UserItem ucItem = (UserItem)ctrl;
                            ucItem.Checked = false;
                        }
                    }
                    // If sender is not a UserItem, the cast throws and is logged, leaving every
                    // tile unchecked.
                    uItem = (UserItem)sender;
                    uItem.levelItemId = this.itemParam.itemId;
                    uItem.Checked = true;
                }
                catch (Exception ex)
                {
                    MILELOR.Utility.Log.Error(ex);
                }
            }
        }

        /// <summary>
        /// 单品项目上一页事件
        /// </summary>
        private void itemInfo_PrePage(object sender, EventArgs e)
        {
            indexPage--;
            // For example, on page 1 the decrement gives 0, it resets to 1, and page 1 is bound
            // again.
            if (indexPage <= 0) indexPage = 1;
            this.itemParam.pageIndex = indexPage;
            // Unlike the load path, exceptions from this bind are not caught.
            itemInfo.BindLevelItemData(this.pnlItemDetail, this.itemParam);
        }

        /// <summary>
        /// 单品项目下一页事件
        /// </summary>
        private void itemInfo_NextPage(object sender, EventArgs e)
        {
            indexPage++;
            this.itemParam.pageIndex = indexPage;
            itemInfo.BindLevelItemData(this.pnlItemDetail, this.itemParam);
        }

        /// <summary>
        /// 回车直接提交
        /// </summary>
        private void FrmDetailItemInfo_KeyDown(object sender, KeyEventArgs e)
        {
            // Only Enter is handled; all other keys are ignored.
            switch (e.KeyCode)
            {
                case Keys.Enter:
                    this.DialogResult = DialogResult.Yes;
                    this.Close();
                    break;
            }
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Places the buttons in panel2, docked at the bottom, while pnlItemDetail fills the rest;
        /// the Load and KeyDown handlers are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmDetailItemInfo));
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnSure = new Bntex();
            this.bntex1 = new Bntex();
            this.btnEsc = new Bntex();
            this.pnlItemDetail = new PanelLine(this.components);
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnSure)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntex1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEsc)).BeginInit();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.White;
            this.panel2.Controls.Add(this.btnSure);
            this.panel2.Controls.Add(this.bntex1);
            this.panel2.Controls.Add(this.btnEsc);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(1, 351);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(469, 64);
            this.panel2.TabIndex = 11;
            // 
            // btnSure
            // 
            this.btnSure.BorderColor = System.Drawing.Color.Transparent;
            this.btnSure.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnSure.BtnStyle = Bntex.ButtonStyle.Custom;
            this.btnSure.ButtonGotColor = System.Drawing.Color.FromArgb(155, 194, 105);
            this.btnSure.ButtonLostColor = System.Drawing.Color.FromArgb(155, 194, 103);
            this.btnSure.ButtonText = "确认(Enter)";
            this.btnSure.CornerRadius = 8;
            this.btnSure.EnterColor = System.Drawing.Color.Green;
            this.btnSure.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSure.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnSure.ForeFont = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSure.Grp = 2;
            this.btnSure.HotKey = "";
            this.btnSure.IsPay = "0";
            this.btnSure.Location = new System.Drawing.Point(251, 6);
            this.btnSure.Name = "btnSure";
            this.btnSure.Size = new System.Drawing.Size(89, 50);
            this.btnSure.TabIndex = 6;
            this.btnSure.TabStop = false;
            this.btnSure.Text = "取消(Esc)";
            this.btnSure.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSure.Click += new System.EventHandler(this.btnSure_Click);
            // 
            // bntex1
            // 
            this.bntex1.BorderColor = System.Drawing.Color.Transparent;
            this.bntex1.BorderType = System.Windows.Forms.DockStyle.None;
            this.bntex1.BtnStyle = Bntex.ButtonStyle.Custom;
            this.bntex1.ButtonGotColor = System.Drawing.Color.FromArgb(228, 14, 32);
            this.bntex1.ButtonLostColor = System.Drawing.Color.FromArgb(228, 14, 24);
            this.bntex1.ButtonText = "取消(Esc)";
            this.bntex1.CornerRadius = 8;
            this.bntex1.EnterColor = System.Drawing.Color.Green;
            this.bntex1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntex1.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.bntex1.ForeFont = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntex1.Grp = 2;
            this.bntex1.HotKey = "";
            this.bntex1.IsPay = "0";
            this.bntex1.Location = new System.Drawing.Point(355, 6);
            this.bntex1.Name = "bntex1";
            this.bntex1.Size = new System.Drawing.Size(89, 50);
            this.bntex1.TabIndex = 5;
            this.bntex1.TabStop = false;
            this.bntex1.Text = "取消(Esc)";
            this.bntex1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bntex1.Click += new System.EventHandler(this.bntex1_Click);
            // 
            // btnEsc
            // 
            this.btnEsc.BorderColor = System.Drawing.Color.Transparent;
            this.btnEsc.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnEsc.BtnStyle = Bntex.ButtonStyle.Custom;
            this.btnEsc.ButtonGotColor = System.Drawing.Color.FromArgb(247, 171, 135);
            this.btnEsc.ButtonLostColor = System.Drawing.Color.FromArgb(242, 153, 111);
            this.btnEsc.ButtonText = "取消(Esc)";
            this.btnEsc.CornerRadius = 8;
            this.btnEsc.EnterColor = System.Drawing.Color.Green;
            this.btnEsc.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnEsc.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnEsc.ForeFont = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnEsc.Grp = 2;
            this.btnEsc.HotKey = "";
            this.btnEsc.IsPay = "0";
            this.btnEsc.Location = new System.Drawing.Point(628, 7);
            this.btnEsc.Name = "btnEsc";
            this.btnEsc.Size = new System.Drawing.Size(89, 50);
            this.btnEsc.TabIndex = 4;
            this.btnEsc.TabStop = false;
            this.btnEsc.Text = "取消(Esc)";
            this.btnEsc.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pnlItemDetail
            // 
            this.pnlItemDetail.BackColor = System.Drawing.Color.FromArgb(231, 241, 238);
            this.pnlItemDetail.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlItemDetail.BorderColor = System.Drawing.Color.FromArgb(231, 241, 238);
            this.pnlItemDetail.BorderType = System.Windows.Forms.DockStyle.Bottom;
            this.pnlItemDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlItemDetail.GotColor = System.Drawing.Color.FromArgb(231, 241, 238);
            this.pnlItemDetail.Grp = 1;
            this.pnlItemDetail.Location = new System.Drawing.Point(1, 44);
            this.pnlItemDetail.LostColor = System.Drawing.Color.FromArgb(231, 241, 238);
            this.pnlItemDetail.Name = "pnlItemDetail";
            this.pnlItemDetail.Size = new System.Drawing.Size(469, 307);
            this.pnlItemDetail.TabIndex = 14;
            // 
            // FrmDetailItemInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(471, 416);
            this.Controls.Add(this.pnlItemDetail);
            this.Controls.Add(this.panel2);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmDetailItemInfo";
            this.Text = "品级选择";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.FrmDetailItemInfo_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmDetailItemInfo_KeyDown);
            this.Controls.SetChildIndex(this.panel2, 0);
            this.Controls.SetChildIndex(this.pnlItemDetail, 0);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnSure)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntex1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEsc)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
