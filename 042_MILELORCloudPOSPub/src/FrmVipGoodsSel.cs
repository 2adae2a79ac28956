/*
 * Shows a caller-supplied list of items in a read-only grid and returns the one the user picks.
 * The constructor keeps the list, and the Load handler fills the grid from it. F3 or the OK button
 * runs DoSelect, which finds the chosen row's item in that same list by item id and sub-number. It
 * then exposes that item through Selected_Item and closes with DialogResult OK. F4 or the Cancel
 * button closes without setting Selected_Item.
 */
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Transfer;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using MILELOR.Cloud.POS.ResourcesEx.Properties;

namespace MILELOR.Cloud.POS.Pub {
  public class FrmVipGoodsSel : FrmBaseNew {
    private System.Threading.Thread thdPrint;
    /// <summary>
    /// Both ShowData and DoSelect read this list, so a grid row can only be matched back while the
    /// list is unchanged.
    /// </summary>
    private List<MILELOR.Cloud.POS.Model.bi_item> listAllItems;
    private IContainer components =(IContainer) null;
    private List<MILELOR.Cloud.POS.Model.vip_storlistResult> viplist = new List<MILELOR.Cloud.POS.Model.vip_storlistResult>();
    private System.Windows.Forms.Panel panelLine3;
    private MILELOR.Cloud.POS.ControlEx.Bntex btnCancel;
    private MILELOR.Cloud.POS.ControlEx.Bntex btnOk;
    private System.Windows.Forms.Panel panelLine1;
    private System.Windows.Forms.DataGridView dgvSaved;
    private System.Windows.Forms.DataGridViewTextBoxColumn rowId;
    private System.Windows.Forms.DataGridViewTextBoxColumn item_id;
    private System.Windows.Forms.DataGridViewTextBoxColumn itemsubno;
    private System.Windows.Forms.DataGridViewTextBoxColumn itemName;
    private System.Windows.Forms.DataGridViewTextBoxColumn barCode;
    private MILELOR.Cloud.POS.Model.vip_infoResult vipInfo = (MILELOR.Cloud.POS.Model.vip_infoResult) null;
    private MILELOR.Cloud.POS.ControlEx.FrmWait frmwait;
    private List<MILELOR.Cloud.POS.Model.bi_item> listUnSaved;
    private MILELOR.Cloud.POS.BLL.BizVipInfo bizVipInfo = new MILELOR.Cloud.POS.BLL.BizVipInfo();
    private MILELOR.Cloud.POS.BLL.BizSale bizSale = new MILELOR.Cloud.POS.BLL.BizSale();
    private List<MILELOR.Cloud.POS.Model.pos_detail> detailList = new List<MILELOR.Cloud.POS.Model.pos_detail>();

    /// <summary>
    /// Creates the list on first read so a caller of this getter never gets null.
    /// </summary>
    private List<MILELOR.Cloud.POS.Model.bi_item> ListUnSaved {
      get {
        if (this.listUnSaved == null)
         this.listUnSaved = new List<MILELOR.Cloud.POS.Model.bi_item>();
        return this.listUnSaved;
      }
    }

    /// <summary>
    /// The caller's list reference is stored as is, and the grid is filled later in the Load
    /// handler.
    /// </summary>
    public FrmVipGoodsSel(List<MILELOR.Cloud.POS.Model.bi_item> listItems) {
      this.InitializeComponent();
      this.listAllItems = listItems;
    }

    private void panelLine7_Click(object sender, System.EventArgs e) {
      this.Close();
    }

    private void FrmVipGoodsIn_Load(object sender, System.EventArgs e) {
      try {
       this.ShowData(false);
      }
      catch (System.Exception ex) {
       MILELOR.Utility.Log.Error(ex);
      }
    }

    private bool IsValid() {
      return true;
    }

    private void btnIns_Click(object sender, System.EventArgs e) {
      try {
      }
      catch (System.Exception ex) {
       MILELOR.Utility.Log.Error(ex);
      }
    }

    private void ShowData(bool isShowMsg = false) {
      // Clearing first makes a repeat call rebuild the grid rather than append; a null or empty
      // list leaves the grid empty.
      this.dgvSaved.Rows.Clear();
      try {
        if (this.listAllItems == null || !Enumerable.Any<MILELOR.Cloud.POS.Model.bi_item>((IEnumerable<MILELOR.Cloud.POS.Model.bi_item>) this.listAllItems))
          return;
       foreach (MILELOR.Cloud.POS.Model.bi_item listAllItem in this.listAllItems) {
          int index = this.dgvSaved.Rows.Add();
          DataGridViewRow row = this.dgvSaved.Rows[index];
         // Rows.Count is read after Add, so numbering is 1-based: the first item gets 1 and the
         // third gets 3.
         row.Cells["rowId"].Value = (object) this.dgvSaved.Rows.Count;
         row.Cells["item_id"].Value = (object) listAllItem.item_id;
         row.Cells["itemsubno"].Value = (object) listAllItem.item_subno;
         row.Cells["itemName"].Value = (object) listAllItem.item_name;
         row.Cells["barCode"].Value = (object) listAllItem.item_barcode;
        }
      }
      catch (System.Exception ex) {
       MILELOR.Utility.Log.Error(ex);
      }
    }

    /// <summary>
    /// F3 behaves like the OK button and F4 like the Cancel button.
    /// </summary>
    private void FrmVipStorIns_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
      switch (e.KeyCode) {
        case System.Windows.Forms.Keys.F3:
         this.DoSelect();
          break;
        case System.Windows.Forms.Keys.F4:
         this.Close();
          break;
      }
    }

    private void btnCancel_Click(object sender, System.EventArgs e) {
      this.Close();
    }

    private void btnOk_Click(object sender, System.EventArgs e) {
      DoSelect();
    }

    private void DoSelect()
    {
        // The grid uses full-row select with MultiSelect off, so at most one row can be selected;
        // with none, a message is shown and the form stays open.
        if (this.dgvSaved.SelectedRows.Count == 0)
        {
            MessageBoxEx.Show(this, "请至少选择一项", "", false);
        }
        else
        {
            DataGridViewRow row = this.dgvSaved.SelectedRows[0];
            // The hidden item_id column exists so the row can be matched back to its bi_item.
            int iItemId = UtilityHandler.ToIntEx(row.Cells["item_id"].Value);
            string itemSubno = row.Cells["itemsubno"].Value.ToString();
            // FirstOrDefault returns the first item matching both id and sub-number, or null if
            // none match; the dialog still closes with OK in that case.
            this.Selected_Item = Enumerable.FirstOrDefault<MILELOR.Cloud.POS.Model.bi_item>((IEnumerable<MILELOR.Cloud.POS.Model.bi_item>)this.listAllItems, (Func<MILELOR.Cloud.POS.Model.bi_item, bool>)(x => x.item_id == iItemId && x.item_subno == itemSubno));
            // DialogResult is set before Close so a ShowDialog caller sees OK and can read
            // Selected_Item.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }
    }

    /// <summary>
    /// Only DoSelect assigns this, so it stays null when the form is cancelled.
    /// </summary>
    public MILELOR.Cloud.POS.Model.bi_item Selected_Item { get; private set; }

    protected override void Dispose(bool disposing) {
      if (disposing && this.components != null)
       this.components.Dispose();
      base.Dispose(disposing);
    }

    /// <summary>
    /// The column Name values set here are the keys used by Cells[...] in ShowData and DoSelect, so
    /// renaming a column breaks both.
    /// </summary>
    private void InitializeComponent() {
      System.Windows.Forms.DataGridViewCellStyle gridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle gridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle gridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle gridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle gridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle gridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
     this.panelLine3 = new System.Windows.Forms.Panel();
     this.btnCancel = new MILELOR.Cloud.POS.ControlEx.Bntex();
     this.btnOk = new MILELOR.Cloud.POS.ControlEx.Bntex();
     this.panelLine1 = new System.Windows.Forms.Panel();
     this.dgvSaved = new System.Windows.Forms.DataGridView();
     this.rowId = new System.Windows.Forms.DataGridViewTextBoxColumn();
     this.item_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
     this.itemsubno = new System.Windows.Forms.DataGridViewTextBoxColumn();
     this.itemName = new System.Windows.Forms.DataGridViewTextBoxColumn();
     this.barCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
     this.panelLine3.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize) this.btnCancel).BeginInit();
      ((System.ComponentModel.ISupportInitialize) this.btnOk).BeginInit();
     this.panelLine1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize) this.dgvSaved).BeginInit();
     this.SuspendLayout();
     this.panelLine3.BackColor = System.Drawing.Color.White;
     this.panelLine3.Controls.Add((System.Windows.Forms.Control) this.btnCancel);
     this.panelLine3.Controls.Add((System.Windows.Forms.Control) this.btnOk);
     this.panelLine3.Dock = System.Windows.Forms.DockStyle.Bottom;
     this.panelLine3.ForeColor = System.Drawing.Color.Transparent;
     this.panelLine3.Location = new System.Drawing.Point(1, 504);
     this.panelLine3.Name = "panelLine3";
     this.panelLine3.Size = new System.Drawing.Size(748, 85);
     this.panelLine3.TabIndex = 5;
     this.btnCancel.BorderColor = System.Drawing.Color.Transparent;
     this.btnCancel.BorderType = System.Windows.Forms.DockStyle.None;
     this.btnCancel.BtnStyle = Bntex.ButtonStyle.eStyleCustom2;
     this.btnCancel.ButtonGotColor = System.Drawing.Color.FromArgb(91, 182, 149);
     this.btnCancel.ButtonLostColor = System.Drawing.Color.FromArgb(75, 162, 130);
     this.btnCancel.ButtonText = "取消(Esc)";
     this.btnCancel.CornerRadius = 8;
     this.btnCancel.EnterColor = System.Drawing.Color.Green;
     this.btnCancel.Font = new System.Drawing.Font("微软雅黑", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte) 134);
     this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(byte.MaxValue, byte.MaxValue, byte.MaxValue);
     this.btnCancel.ForeFont = new System.Drawing.Font("微软雅黑", 10f);
     this.btnCancel.Grp = 2;
     this.btnCancel.HotKey = "";
     this.btnCancel.IsPay = "0";
     this.btnCancel.Location = new System.Drawing.Point(641, 20);
     this.btnCancel.Name = "btnCancel";
     this.btnCancel.Size = new System.Drawing.Size(84, 46);
     this.btnCancel.TabIndex = 63;
     this.btnCancel.TabStop = false;
     this.btnCancel.Tag = (object) "";
     this.btnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
     this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
     this.btnOk.BorderColor = System.Drawing.Color.Transparent;
     this.btnOk.BorderType = System.Windows.Forms.DockStyle.None;
     this.btnOk.BtnStyle = Bntex.ButtonStyle.eStyleCustom2;
     this.btnOk.ButtonGotColor = System.Drawing.Color.FromArgb(91, 182, 149);
     this.btnOk.ButtonLostColor = System.Drawing.Color.FromArgb(75, 162, 130);
     this.btnOk.ButtonText = "确定(F3)";
     this.btnOk.CornerRadius = 8;
     this.btnOk.EnterColor = System.Drawing.Color.Green;
     this.btnOk.Font = new System.Drawing.Font("微软雅黑", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte) 134);
     this.btnOk.ForeColor = System.Drawing.Color.FromArgb(byte.MaxValue, byte.MaxValue, byte.MaxValue);
     this.btnOk.ForeFont = new System.Drawing.Font("微软雅黑", 10f);
     this.btnOk.Grp = 2;
     this.btnOk.HotKey = "";
     this.btnOk.IsPay = "0";
     this.btnOk.Location = new System.Drawing.Point(539, 20);
     this.btnOk.Name = "btnOk";
     this.btnOk.Size = new System.Drawing.Size(84, 46);
     this.btnOk.TabIndex = 62;
     this.btnOk.TabStop = false;
     this.btnOk.Tag = (object) "";
     this.btnOk.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
     this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
     this.panelLine1.BackColor = System.Drawing.Color.Transparent;
     this.panelLine1.Controls.Add((System.Windows.Forms.Control) this.dgvSaved);
     this.panelLine1.Dock = System.Windows.Forms.DockStyle.Fill;
     this.panelLine1.Location = new System.Drawing.Point(1, 44);
     this.panelLine1.Name = "panelLine1";
     this.panelLine1.Size = new System.Drawing.Size(748, 460);
     this.panelLine1.TabIndex = 6;
     this.dgvSaved.AllowUserToAddRows = false;
     this.dgvSaved.AllowUserToDeleteRows = false;
     this.dgvSaved.AllowUserToResizeColumns = false;
     this.dgvSaved.AllowUserToResizeRows = false;
     this.dgvSaved.BackgroundColor = System.Drawing.Color.White;
     this.dgvSaved.BorderStyle = System.Windows.Forms.BorderStyle.None;
     this.dgvSaved.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
     this.dgvSaved.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
     gridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
     gridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(242, 238, 239);
     gridViewCellStyle1.Font = new System.Drawing.Font("微软雅黑", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte) 134);
     gridViewCellStyle1.ForeColor = System.Drawing.Color.FromArgb(222, 101, 132);
     gridViewCellStyle1.SelectionBackColor = System.Drawing.Color.Black;
     gridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
     gridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
     this.dgvSaved.ColumnHeadersDefaultCellStyle = gridViewCellStyle1;
     this.dgvSaved.ColumnHeadersHeight = 35;
     this.dgvSaved.Columns.AddRange((System.Windows.Forms.DataGridViewColumn) this.rowId, (System.Windows.Forms.DataGridViewColumn) this.item_id, (System.Windows.Forms.DataGridViewColumn) this.itemsubno, (System.Windows.Forms.DataGridViewColumn) this.itemName, (System.Windows.Forms.DataGridViewColumn) this.barCode);
     this.dgvSaved.Dock = System.Windows.Forms.DockStyle.Fill;
     this.dgvSaved.EnableHeadersVisualStyles = false;
     this.dgvSaved.GridColor = System.Drawing.Color.FromArgb(126, 126, 126);
     this.dgvSaved.Location = new System.Drawing.Point(0, 0);
     this.dgvSaved.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
     this.dgvSaved.MultiSelect = false;
     this.dgvSaved.Name = "dgvSaved";
     this.dgvSaved.ReadOnly = true;
     this.dgvSaved.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
     gridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
     gridViewCellStyle2.BackColor = System.Drawing.Color.White;
     gridViewCellStyle2.Font = new System.Drawing.Font("微软雅黑", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte) 134);
     gridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
     gridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(227, 197, 205);
     gridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.WindowText;
     gridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
     this.dgvSaved.RowHeadersDefaultCellStyle = gridViewCellStyle2;
     this.dgvSaved.RowHeadersVisible = false;
     this.dgvSaved.RowHeadersWidth = 50;
     gridViewCellStyle3.BackColor = System.Drawing.Color.White;
     gridViewCellStyle3.Font = new System.Drawing.Font("微软雅黑", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte) 134);
     gridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
     gridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(227, 197, 205);
     gridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.WindowText;
     this.dgvSaved.RowsDefaultCellStyle = gridViewCellStyle3;
     this.dgvSaved.RowTemplate.DefaultCellStyle.BackColor = System.Drawing.Color.White;
     this.dgvSaved.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("微软雅黑", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte) 134);
     this.dgvSaved.RowTemplate.DefaultCellStyle.ForeColor = System.Drawing.Color.Black;
     this.dgvSaved.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.FromArgb(227, 197, 205);
     this.dgvSaved.RowTemplate.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.Black;
     this.dgvSaved.RowTemplate.Height = 30;
     this.dgvSaved.ScrollBars = System.Windows.Forms.ScrollBars.Both;
     this.dgvSaved.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
     this.dgvSaved.Size = new System.Drawing.Size(748, 460);
     this.dgvSaved.TabIndex = 1;
     gridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
     this.rowId.DefaultCellStyle = gridViewCellStyle4;
     this.rowId.FillWeight = 206.1856f;
     this.rowId.HeaderText = "行号";
     this.rowId.Name = "rowId";
     this.rowId.ReadOnly = true;
     this.rowId.Width = 85;
     this.item_id.HeaderText = "item_id";
     this.item_id.Name = "item_id";
     this.item_id.ReadOnly = true;
     this.item_id.Visible = false;
     gridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
     this.itemsubno.DefaultCellStyle = gridViewCellStyle5;
     this.itemsubno.FillWeight = 13.7457f;
     this.itemsubno.HeaderText = "货号";
     this.itemsubno.Name = "itemsubno";
     this.itemsubno.ReadOnly = true;
     this.itemsubno.Width = 120;
     this.itemName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
     gridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
     this.itemName.DefaultCellStyle = gridViewCellStyle6;
     this.itemName.FillWeight = 115.4639f;
     this.itemName.HeaderText = "品名";
     this.itemName.Name = "itemName";
     this.itemName.ReadOnly = true;
     this.barCode.HeaderText = "条码";
     this.barCode.Name = "barCode";
     this.barCode.ReadOnly = true;
     this.barCode.Width = 250;
     this.AutoScaleDimensions = new System.Drawing.SizeF(96f, 96f);
     this.BackColor = System.Drawing.Color.White;
     this.ClientSize = new System.Drawing.Size(750, 590);
     this.Controls.Add((System.Windows.Forms.Control) this.panelLine1);
     this.Controls.Add((System.Windows.Forms.Control) this.panelLine3);
     this.Margin = new System.Windows.Forms.Padding(41, 23, 41, 23);
     this.Name = "FrmVipGoodsSel";
     this.Text = "搜索结果";
     this.Load += new System.EventHandler(this.FrmVipGoodsIn_Load);
     this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmVipStorIns_KeyDown);
     this.Controls.SetChildIndex((System.Windows.Forms.Control) this.panelLine3, 0);
     this.Controls.SetChildIndex((System.Windows.Forms.Control) this.panelLine1, 0);
     this.panelLine3.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize) this.btnCancel).EndInit();
      ((System.ComponentModel.ISupportInitialize) this.btnOk).EndInit();
     this.panelLine1.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize) this.dgvSaved).EndInit();
     this.ResumeLayout(false);
    }
  }
}
