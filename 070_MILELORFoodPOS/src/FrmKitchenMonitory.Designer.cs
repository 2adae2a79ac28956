namespace MILELOR.Food.POS
{
    partial class FrmKitchenMonitory
    {
        private System.ComponentModel.IContainer components = null;
        private MILELOR.Food.ControlEx.LabelEx lblTip;
        private MILELOR.Food.ControlEx.PanelEx pnlPrint;
        private MILELOR.Food.ControlEx.ButtonEx btnExit;
        private System.Windows.Forms.Timer tmrRefresh;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblTip = new MILELOR.Food.ControlEx.LabelEx();
            this.pnlPrint = new MILELOR.Food.ControlEx.PanelEx();
            this.btnExit = new MILELOR.Food.ControlEx.ButtonEx();
            this.tmrRefresh = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            this.lblTip.Name = "lblTip";
            this.lblTip.Location = new System.Drawing.Point(20, 52);
            this.lblTip.Size = new System.Drawing.Size(400, 24);
            this.lblTip.Text = "有超时未出品的厨打单";
            this.lblTip.ForeColor = System.Drawing.Color.Red;
            this.pnlPrint.Name = "pnlPrint";
            this.pnlPrint.Location = new System.Drawing.Point(20, 80);
            this.pnlPrint.Size = new System.Drawing.Size(680, 360);
            this.btnExit.Name = "btnExit";
            this.btnExit.Location = new System.Drawing.Point(305, 456);
            this.btnExit.Size = new System.Drawing.Size(110, 43);
            this.btnExit.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Default;
            this.btnExit.ButtonText = "关闭";
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            this.tmrRefresh.Interval = 10000;
            this.tmrRefresh.Tick += new System.EventHandler(this.tmrRefresh_Tick);
            this.ClientSize = new System.Drawing.Size(720, 520);
            this.Controls.Add(this.lblTip);
            this.Controls.Add(this.pnlPrint);
            this.Controls.Add(this.btnExit);
            this.Name = "FrmKitchenMonitory";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.FrmKitchenMonitory_Load);
            this.ResumeLayout(false);
        }
    }
}
