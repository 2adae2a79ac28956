namespace MILELOR.Food.POS
{
  partial class UCtrlQuickPay
  {
    /// <summary>
    /// 必需的设计器变量。
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// 清理所有正在使用的资源。
    /// </summary>
    /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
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
      this.panelEx1 = new MILELOR.Food.ControlEx.PanelEx(this.components);
      this.pnlBuffetAmt = new System.Windows.Forms.Panel();
      this.btnBuffetAmt = new MILELOR.Food.ControlEx.LabelEx(this.components);
      this.pnlSFZFPay = new System.Windows.Forms.Panel();
      this.butSFZFPay = new MILELOR.Food.ControlEx.LabelEx(this.components);
      this.pnlWxPay = new System.Windows.Forms.Panel();
      this.lblWxPay = new MILELOR.Food.ControlEx.LabelEx(this.components);
      this.pnlVPay = new System.Windows.Forms.Panel();
      this.lblVPay = new MILELOR.Food.ControlEx.LabelEx(this.components);
      this.pnlVipPay = new System.Windows.Forms.Panel();
      this.lblVipPay = new MILELOR.Food.ControlEx.LabelEx(this.components);
      this.pnlAccount = new System.Windows.Forms.Panel();
      this.lblAccount = new MILELOR.Food.ControlEx.LabelEx(this.components);
      this.pnlQuickPay = new System.Windows.Forms.Panel();
      this.lblQuickPay = new MILELOR.Food.ControlEx.LabelEx(this.components);
      this.panelEx1.SuspendLayout();
      this.pnlBuffetAmt.SuspendLayout();
      this.pnlSFZFPay.SuspendLayout();
      this.pnlWxPay.SuspendLayout();
      this.pnlVPay.SuspendLayout();
      this.pnlVipPay.SuspendLayout();
      this.pnlAccount.SuspendLayout();
      this.pnlQuickPay.SuspendLayout();
      this.SuspendLayout();
      // 
      // panelEx1
      // 
      this.panelEx1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(151)))), ((int)(((byte)(151)))), ((int)(((byte)(151)))));
      this.panelEx1.BorderType = System.Windows.Forms.DockStyle.Top;
      this.panelEx1.Controls.Add(this.pnlBuffetAmt);
      this.panelEx1.Controls.Add(this.pnlSFZFPay);
      this.panelEx1.Controls.Add(this.pnlWxPay);
      this.panelEx1.Controls.Add(this.pnlVPay);
      this.panelEx1.Controls.Add(this.pnlVipPay);
      this.panelEx1.Controls.Add(this.pnlAccount);
      this.panelEx1.Controls.Add(this.pnlQuickPay);
      this.panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panelEx1.Location = new System.Drawing.Point(0, 0);
      this.panelEx1.Name = "panelEx1";
      this.panelEx1.Size = new System.Drawing.Size(900, 84);
      this.panelEx1.TabIndex = 15;
      // 
      // pnlBuffetAmt
      // 
      this.pnlBuffetAmt.Controls.Add(this.btnBuffetAmt);
      this.pnlBuffetAmt.Dock = System.Windows.Forms.DockStyle.Right;
      this.pnlBuffetAmt.Location = new System.Drawing.Point(-3, 0);
      this.pnlBuffetAmt.Name = "pnlBuffetAmt";
      this.pnlBuffetAmt.Size = new System.Drawing.Size(129, 84);
      this.pnlBuffetAmt.TabIndex = 14;
      // 
      // btnBuffetAmt
      // 
      this.btnBuffetAmt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.btnBuffetAmt.BackColor = System.Drawing.Color.Transparent;
      this.btnBuffetAmt.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
      this.btnBuffetAmt.BorderType = System.Windows.Forms.DockStyle.None;
      this.btnBuffetAmt.Font = new System.Drawing.Font("微软雅黑", 15F);
      this.btnBuffetAmt.Image = global::MILELOR.Food.POS.ResourcesEx.Properties.Resources.支付按钮;
      this.btnBuffetAmt.Location = new System.Drawing.Point(4, 5);
      this.btnBuffetAmt.Name = "btnBuffetAmt";
      this.btnBuffetAmt.Size = new System.Drawing.Size(122, 74);
      this.btnBuffetAmt.TabIndex = 7;
      this.btnBuffetAmt.Tag = "";
      this.btnBuffetAmt.Text = "押金";
      this.btnBuffetAmt.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.btnBuffetAmt.Click += new System.EventHandler(this.btnBuffetAmt_Click);
      // 
      // pnlSFZFPay
      // 
      this.pnlSFZFPay.Controls.Add(this.butSFZFPay);
      this.pnlSFZFPay.Dock = System.Windows.Forms.DockStyle.Right;
      this.pnlSFZFPay.Location = new System.Drawing.Point(126, 0);
      this.pnlSFZFPay.Name = "pnlSFZFPay";
      this.pnlSFZFPay.Size = new System.Drawing.Size(129, 84);
      this.pnlSFZFPay.TabIndex = 13;
      // 
      // butSFZFPay
      // 
      this.butSFZFPay.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.butSFZFPay.BackColor = System.Drawing.Color.Transparent;
      this.butSFZFPay.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
      this.butSFZFPay.BorderType = System.Windows.Forms.DockStyle.None;
      this.butSFZFPay.Font = new System.Drawing.Font("微软雅黑", 15F);
      this.butSFZFPay.Image = global::MILELOR.Food.POS.ResourcesEx.Properties.Resources.支付按钮;
      this.butSFZFPay.Location = new System.Drawing.Point(4, 5);
      this.butSFZFPay.Name = "butSFZFPay";
      this.butSFZFPay.Size = new System.Drawing.Size(122, 74);
      this.butSFZFPay.TabIndex = 6;
      this.butSFZFPay.Tag = "Account";
      this.butSFZFPay.Text = "三方支付";
      this.butSFZFPay.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.butSFZFPay.Click += new System.EventHandler(this.butSFZFPay_Click);
      // 
      // pnlWxPay
      // 
      this.pnlWxPay.Controls.Add(this.lblWxPay);
      this.pnlWxPay.Dock = System.Windows.Forms.DockStyle.Right;
      this.pnlWxPay.Location = new System.Drawing.Point(255, 0);
      this.pnlWxPay.Name = "pnlWxPay";
      this.pnlWxPay.Size = new System.Drawing.Size(129, 84);
      this.pnlWxPay.TabIndex = 12;
      // 
      // lblWxPay
      // 
      this.lblWxPay.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.lblWxPay.BackColor = System.Drawing.Color.Transparent;
      this.lblWxPay.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
      this.lblWxPay.BorderType = System.Windows.Forms.DockStyle.None;
      this.lblWxPay.Font = new System.Drawing.Font("微软雅黑", 15F);
      this.lblWxPay.Image = global::MILELOR.Food.POS.ResourcesEx.Properties.Resources.支付按钮;
      this.lblWxPay.Location = new System.Drawing.Point(4, 5);
      this.lblWxPay.Name = "lblWxPay";
      this.lblWxPay.Size = new System.Drawing.Size(122, 74);
      this.lblWxPay.TabIndex = 1;
      this.lblWxPay.Tag = "Account";
      this.lblWxPay.Text = "腾讯云";
      this.lblWxPay.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.lblWxPay.Click += new System.EventHandler(this.lblWxPay_Click);
      // 
      // pnlVPay
      // 
      this.pnlVPay.Controls.Add(this.lblVPay);
      this.pnlVPay.Dock = System.Windows.Forms.DockStyle.Right;
      this.pnlVPay.Location = new System.Drawing.Point(384, 0);
      this.pnlVPay.Name = "pnlVPay";
      this.pnlVPay.Size = new System.Drawing.Size(129, 84);
      this.pnlVPay.TabIndex = 11;
      // 
      // lblVPay
      // 
      this.lblVPay.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.lblVPay.BackColor = System.Drawing.Color.Transparent;
      this.lblVPay.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
      this.lblVPay.BorderType = System.Windows.Forms.DockStyle.None;
      this.lblVPay.Font = new System.Drawing.Font("微软雅黑", 15F);
      this.lblVPay.Image = global::MILELOR.Food.POS.ResourcesEx.Properties.Resources.支付按钮;
      this.lblVPay.Location = new System.Drawing.Point(4, 5);
      this.lblVPay.Name = "lblVPay";
      this.lblVPay.Size = new System.Drawing.Size(122, 74);
      this.lblVPay.TabIndex = 0;
      this.lblVPay.Tag = "Account";
      this.lblVPay.Text = "威支付";
      this.lblVPay.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.lblVPay.Click += new System.EventHandler(this.lblVPay_Click);
      // 
      // pnlVipPay
      // 
      this.pnlVipPay.Controls.Add(this.lblVipPay);
      this.pnlVipPay.Dock = System.Windows.Forms.DockStyle.Right;
      this.pnlVipPay.Location = new System.Drawing.Point(513, 0);
      this.pnlVipPay.Name = "pnlVipPay";
      this.pnlVipPay.Size = new System.Drawing.Size(129, 84);
      this.pnlVipPay.TabIndex = 10;
      // 
      // lblVipPay
      // 
      this.lblVipPay.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.lblVipPay.BackColor = System.Drawing.Color.Transparent;
      this.lblVipPay.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
      this.lblVipPay.BorderType = System.Windows.Forms.DockStyle.None;
      this.lblVipPay.Font = new System.Drawing.Font("微软雅黑", 15F);
      this.lblVipPay.Image = global::MILELOR.Food.POS.ResourcesEx.Properties.Resources.支付按钮;
      this.lblVipPay.Location = new System.Drawing.Point(4, 5);
      this.lblVipPay.Name = "lblVipPay";
      this.lblVipPay.Size = new System.Drawing.Size(122, 74);
      this.lblVipPay.TabIndex = 2;
      this.lblVipPay.Text = "储值卡";
      this.lblVipPay.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.lblVipPay.Click += new System.EventHandler(this.btnVip_Click);
      // 
      // pnlAccount
      // 
      this.pnlAccount.Controls.Add(this.lblAccount);
      this.pnlAccount.Dock = System.Windows.Forms.DockStyle.Right;
      this.pnlAccount.Location = new System.Drawing.Point(642, 0);
      this.pnlAccount.Name = "pnlAccount";
      this.pnlAccount.Size = new System.Drawing.Size(129, 84);
      this.pnlAccount.TabIndex = 9;
      // 
      // lblAccount
      // 
      this.lblAccount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.lblAccount.BackColor = System.Drawing.Color.Transparent;
      this.lblAccount.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
      this.lblAccount.BorderType = System.Windows.Forms.DockStyle.None;
      this.lblAccount.Font = new System.Drawing.Font("微软雅黑", 15F);
      this.lblAccount.Image = global::MILELOR.Food.POS.ResourcesEx.Properties.Resources.支付按钮;
      this.lblAccount.Location = new System.Drawing.Point(4, 5);
      this.lblAccount.Name = "lblAccount";
      this.lblAccount.Size = new System.Drawing.Size(122, 74);
      this.lblAccount.TabIndex = 3;
      this.lblAccount.Text = "结算";
      this.lblAccount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.lblAccount.Click += new System.EventHandler(this.lblAccount_Click);
      // 
      // pnlQuickPay
      // 
      this.pnlQuickPay.Controls.Add(this.lblQuickPay);
      this.pnlQuickPay.Dock = System.Windows.Forms.DockStyle.Right;
      this.pnlQuickPay.Location = new System.Drawing.Point(771, 0);
      this.pnlQuickPay.Name = "pnlQuickPay";
      this.pnlQuickPay.Size = new System.Drawing.Size(129, 84);
      this.pnlQuickPay.TabIndex = 8;
      // 
      // lblQuickPay
      // 
      this.lblQuickPay.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.lblQuickPay.BackColor = System.Drawing.Color.Transparent;
      this.lblQuickPay.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
      this.lblQuickPay.BorderType = System.Windows.Forms.DockStyle.None;
      this.lblQuickPay.Font = new System.Drawing.Font("微软雅黑", 15F);
      this.lblQuickPay.Image = global::MILELOR.Food.POS.ResourcesEx.Properties.Resources.支付按钮;
      this.lblQuickPay.Location = new System.Drawing.Point(4, 5);
      this.lblQuickPay.Name = "lblQuickPay";
      this.lblQuickPay.Size = new System.Drawing.Size(122, 74);
      this.lblQuickPay.TabIndex = 4;
      this.lblQuickPay.Text = "速结";
      this.lblQuickPay.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.lblQuickPay.Click += new System.EventHandler(this.lblQuickPay_Click);
      // 
      // UCtrlQuickPay
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      this.Controls.Add(this.panelEx1);
      this.Name = "UCtrlQuickPay";
      this.Size = new System.Drawing.Size(900, 84);
      this.Load += new System.EventHandler(this.UCtrlQuickPay_Load);
      this.Resize += new System.EventHandler(this.UCtrlQuickPay_Resize);
      this.panelEx1.ResumeLayout(false);
      this.pnlBuffetAmt.ResumeLayout(false);
      this.pnlSFZFPay.ResumeLayout(false);
      this.pnlWxPay.ResumeLayout(false);
      this.pnlVPay.ResumeLayout(false);
      this.pnlVipPay.ResumeLayout(false);
      this.pnlAccount.ResumeLayout(false);
      this.pnlQuickPay.ResumeLayout(false);
      this.ResumeLayout(false);

    }

    #endregion

    private MILELOR.Food.ControlEx.PanelEx panelEx1;
    private MILELOR.Food.ControlEx.LabelEx lblVPay;
    private MILELOR.Food.ControlEx.LabelEx lblWxPay;
    private MILELOR.Food.ControlEx.LabelEx lblVipPay;
    private MILELOR.Food.ControlEx.LabelEx lblAccount;
    private MILELOR.Food.ControlEx.LabelEx lblQuickPay;
    private MILELOR.Food.ControlEx.LabelEx butSFZFPay;
    private MILELOR.Food.ControlEx.LabelEx btnBuffetAmt;
    private System.Windows.Forms.Panel pnlQuickPay;
    private System.Windows.Forms.Panel pnlAccount;
    private System.Windows.Forms.Panel pnlVipPay;
    private System.Windows.Forms.Panel pnlVPay;
    private System.Windows.Forms.Panel pnlWxPay;
    private System.Windows.Forms.Panel pnlSFZFPay;
    private System.Windows.Forms.Panel pnlBuffetAmt;
  }
}
