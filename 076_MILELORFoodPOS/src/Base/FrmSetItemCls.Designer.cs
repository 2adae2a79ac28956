namespace MILELOR.Food.POS.Base
{
    partial class FrmSetItemCls
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.CheckedListBox lstCls;
        private MILELOR.Food.ControlEx.ButtonEx btnSave;
        private MILELOR.Food.ControlEx.ButtonEx btnCancel;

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
            this.lstCls = new System.Windows.Forms.CheckedListBox();
            this.btnSave = new MILELOR.Food.ControlEx.ButtonEx();
            this.btnCancel = new MILELOR.Food.ControlEx.ButtonEx();
            this.SuspendLayout();
            this.lstCls.CheckOnClick = true;
            this.lstCls.Location = new System.Drawing.Point(12, 12);
            this.lstCls.Name = "lstCls";
            this.lstCls.Size = new System.Drawing.Size(360, 380);
            this.btnSave.Location = new System.Drawing.Point(172, 404);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(96, 36);
            this.btnSave.Text = "保存";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            this.btnCancel.Location = new System.Drawing.Point(276, 404);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(96, 36);
            this.btnCancel.Text = "关闭";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.ClientSize = new System.Drawing.Size(384, 452);
            this.Controls.Add(this.lstCls);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);
            this.Name = "FrmSetItemCls";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "隐藏分类设置";
            this.Load += new System.EventHandler(this.FrmSetItemCls_Load);
            this.ResumeLayout(false);
        }
    }
}
