/*
 * Displays a borderless 500×600 window with a payment QR image, amount and payment name for a
 * customer to scan. The constructor builds the controls, fills them from its arguments and picks
 * the title banner; Load then positions the window.
 */
using MILELOR.Utility;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace MILELOR.Cloud.POS.Pub
{
    public class FrmScan : Form
    {
        private Panel panel2;
        private Label lblPayAmt;
        private Panel panel3;
        private Panel panel4;
        private Panel panel5;
        private Label label4;
        private Label lblPayName;
        private Label label6;
        private Label label3;
        private Panel panel6;
        private PictureBox pictureBox1;
        private Label lblPayName2;
        private Label label7;
        private Label label2;
        private PictureBox picQccode;
        private Panel pnlTitle;
        private IContainer components = null;

        /// <summary>
        /// payAmt gets two decimals and a 元 suffix, so 12.5 shows as "12.50 元".
        /// </summary>
        public FrmScan(Image qcCode, string payName, decimal payAmt)
        {
            try
            {
                InitializeComponent();
                Control.CheckForIllegalCrossThreadCalls = false;
                if (picQccode.InvokeRequired)
                {
                    picQccode.Invoke(new ThreadStart(() =>
                    {
                        picQccode.BackgroundImage = qcCode;
                        lblPayAmt.Text = payAmt.ToString("0.00 元");
                        lblPayName.Text = lblPayName2.Text = payName;
                        // Only an exact match selects the 支付宝支付 banner; any other name, null
                        // included, gets 微信支付.
                        if (payName == "支付宝")
                        {
                            pnlTitle.BackgroundImage = MILELOR.Cloud.POS.ResourcesEx.Properties.Resources.支付宝支付;
                        }
                        else
                        {
                            pnlTitle.BackgroundImage = MILELOR.Cloud.POS.ResourcesEx.Properties.Resources.微信支付;
                        }
                    }));
                }
                else
                {
                    picQccode.BackgroundImage = qcCode;
                    lblPayAmt.Text = payAmt.ToString("0.00 元");
                    lblPayName.Text = lblPayName2.Text = payName;
                    if (payName == "支付宝") pnlTitle.BackgroundImage = MILELOR.Cloud.POS.ResourcesEx.Properties.Resources.支付宝支付;
                    else pnlTitle.BackgroundImage = MILELOR.Cloud.POS.ResourcesEx.Properties.Resources.微信支付;
                }
            }
            catch (Exception ex)
            {
                // Failures are only logged, so the caller still receives a form, possibly still
                // showing the designer's default texts.
                Log.WriteLog(typeof(FrmScan), ex);
            }
        }

        private void FrmScan_Load(object sender, EventArgs e)
        {
            var screen = Screen.PrimaryScreen.Bounds;
            var screenWidth = screen.Width;
            // Because StartPosition is Manual, this Location is used: x equals the primary
            // screen's width, so the left edge sits just past that screen's right edge.
            Location = new Point(screenWidth, 0);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Docking runs from the last-added control back: pnlTitle (100), then panel5 and panel2
        /// (45 each) stack from the top, panel4 (38) takes the bottom, and panel3 fills 600 − 190 −
        /// 38 = 372.
        /// </summary>
        private void InitializeComponent()
        {
            panel2 = new Panel();
            lblPayAmt = new Label();
            panel3 = new Panel();
            panel4 = new Panel();
            label3 = new Label();
            panel5 = new Panel();
            label4 = new Label();
            lblPayName = new Label();
            label6 = new Label();
            label2 = new Label();
            label7 = new Label();
            lblPayName2 = new Label();
            pictureBox1 = new PictureBox();
            panel6 = new Panel();
            picQccode = new PictureBox();
            pnlTitle = new Panel();
            panel2.SuspendLayout();
            panel3.SuspendLayout();
            panel4.SuspendLayout();
            panel5.SuspendLayout();
            ((ISupportInitialize)pictureBox1).BeginInit();
            panel6.SuspendLayout();
            ((ISupportInitialize)picQccode).BeginInit();
            SuspendLayout();
            // 
            // panel2
            // 
            panel2.Controls.Add(lblPayAmt);
            panel2.Dock = DockStyle.Top;
            panel2.Location = new Point(0, 145);
            panel2.Name = "panel2";
            panel2.Size = new Size(500, 45);
            panel2.TabIndex = 1;
            // 
            // lblPayAmt
            // 
            lblPayAmt.AutoSize = true;
            lblPayAmt.BackColor = Color.White;
            lblPayAmt.Font = new Font("微软雅黑", 18F, FontStyle.Regular, GraphicsUnit.Point, 134);
            lblPayAmt.ForeColor = Color.Black;
            lblPayAmt.Location = new Point(155, 3);
            lblPayAmt.Name = "lblPayAmt";
            lblPayAmt.Size = new Size(114, 31);
            lblPayAmt.TabIndex = 0;
            lblPayAmt.Text = "200.00元";
            // 
            // panel3
            // 
            panel3.Controls.Add(panel6);
            panel3.Controls.Add(picQccode);
            panel3.Dock = DockStyle.Fill;
            panel3.Location = new Point(0, 190);
            panel3.Name = "panel3";
            panel3.Size = new Size(500, 372);
            panel3.TabIndex = 2;
            // 
            // panel4
            // 
            panel4.Controls.Add(label3);
            panel4.Dock = DockStyle.Bottom;
            panel4.Location = new Point(0, 562);
            panel4.Name = "panel4";
            panel4.Size = new Size(500, 38);
            panel4.TabIndex = 3;
            // 
            // label3
            // 
            label3.BackColor = Color.White;
            label3.Dock = DockStyle.Bottom;
            label3.Font = new Font("微软雅黑", 10.5F, FontStyle.Regular, GraphicsUnit.Point, 134);
            label3.ForeColor = Color.Black;
            label3.Location = new Point(0, 10);
            label3.Name = "label3";
            label3.Size = new Size(500, 28);
            label3.TabIndex = 2;
            label3.Text = "www.shop.example";
            label3.TextAlign = ContentAlignment.BottomCenter;
            // 
            // panel5
            // 
            panel5.Controls.Add(label4);
            panel5.Controls.Add(lblPayName);
            panel5.Controls.Add(label6);
            panel5.Dock = DockStyle.Top;
            panel5.Location = new Point(0, 100);
            panel5.Name = "panel5";
            panel5.Size = new Size(500, 45);
            panel5.TabIndex = 4;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.BackColor = Color.White;
            label4.Font = new Font("微软雅黑", 18F, FontStyle.Regular, GraphicsUnit.Point, 134);
            label4.ForeColor = Color.Black;
            label4.Location = new Point(261, 3);
            label4.Name = "label4";
            label4.Size = new Size(110, 31);
            label4.TabIndex = 2;
            label4.Text = "扫码支付";
            // 
            // lblPayName
            // 
            lblPayName.AutoSize = true;
            lblPayName.BackColor = Color.White;
            lblPayName.Font = new Font("微软雅黑", 18F, FontStyle.Regular, GraphicsUnit.Point, 134);
            lblPayName.ForeColor = Color.Blue;
            lblPayName.Location = new Point(169, 3);
            lblPayName.Name = "lblPayName";
            lblPayName.Size = new Size(86, 31);
            lblPayName.TabIndex = 1;
            lblPayName.Text = "支付宝";
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.BackColor = Color.White;
            label6.Font = new Font("微软雅黑", 18F, FontStyle.Regular, GraphicsUnit.Point, 134);
            label6.ForeColor = Color.Black;
            label6.Location = new Point(53, 3);
            label6.Name = "label6";
            label6.Size = new Size(110, 31);
            label6.TabIndex = 0;
            label6.Text = "欢迎使用";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Font = new Font("宋体", 12F, FontStyle.Regular, GraphicsUnit.Point, 134);
            label2.ForeColor = Color.Black;
            label2.Location = new Point(49, 13);
            label2.Name = "label2";
            label2.Size = new Size(184, 16);
            label2.TabIndex = 0;
            label2.Text = "已经创建订单，请在手机";
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Font = new Font("宋体", 12F, FontStyle.Regular, GraphicsUnit.Point, 134);
            label7.ForeColor = Color.Black;
            label7.Location = new Point(111, 43);
            label7.Name = "label7";
            label7.Size = new Size(88, 16);
            label7.TabIndex = 1;
            label7.Text = "上完成付款";
            // 
            // lblPayName2
            // 
            lblPayName2.AutoSize = true;
            lblPayName2.Font = new Font("宋体", 12F, FontStyle.Regular, GraphicsUnit.Point, 134);
            lblPayName2.ForeColor = Color.Black;
            lblPayName2.Location = new Point(49, 43);
            lblPayName2.Name = "lblPayName2";
            lblPayName2.Size = new Size(56, 16);
            lblPayName2.TabIndex = 2;
            lblPayName2.Text = "支付宝";
            // 
            // pictureBox1
            // 
            pictureBox1.BackgroundImage = MILELOR.Cloud.POS.ResourcesEx.Properties.Resources.勾选;
            pictureBox1.BackgroundImageLayout = ImageLayout.Zoom;
            pictureBox1.Location = new Point(4, 13);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new Size(36, 47);
            pictureBox1.TabIndex = 3;
            pictureBox1.TabStop = false;
            // 
            // panel6
            // 
            panel6.BackColor = Color.FromArgb(255, 251, 178);
            panel6.Controls.Add(pictureBox1);
            panel6.Controls.Add(lblPayName2);
            panel6.Controls.Add(label7);
            panel6.Controls.Add(label2);
            panel6.Location = new Point(123, 291);
            panel6.Name = "panel6";
            panel6.Size = new Size(248, 78);
            panel6.TabIndex = 1;
            // 
            // picQccode
            // 
            picQccode.BackgroundImageLayout = ImageLayout.Zoom;
            picQccode.Location = new Point(108, 6);
            picQccode.Name = "picQccode";
            picQccode.Size = new Size(278, 278);
            picQccode.TabIndex = 0;
            picQccode.TabStop = false;
            // 
            // pnlTitle
            // 
            pnlTitle.BackgroundImage = MILELOR.Cloud.POS.ResourcesEx.Properties.Resources.支付宝支付;
            pnlTitle.BackgroundImageLayout = ImageLayout.Zoom;
            pnlTitle.Dock = DockStyle.Top;
            pnlTitle.Location = new Point(0, 0);
            pnlTitle.Name = "pnlTitle";
            pnlTitle.Size = new Size(500, 100);
            pnlTitle.TabIndex = 0;
            // 
            // FrmScan
            // 
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            ClientSize = new Size(500, 600);
            Controls.Add(panel3);
            Controls.Add(panel2);
            Controls.Add(panel4);
            Controls.Add(panel5);
            Controls.Add(pnlTitle);
            ForeColor = Color.White;
            FormBorderStyle = FormBorderStyle.None;
            Margin = new Padding(3, 2, 3, 2);
            Name = "FrmScan";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            Text = "扫码支付";
            Load += new EventHandler(FrmScan_Load);
            panel2.ResumeLayout(false);
            panel2.PerformLayout();
            panel3.ResumeLayout(false);
            panel4.ResumeLayout(false);
            panel5.ResumeLayout(false);
            panel5.PerformLayout();
            ((ISupportInitialize)pictureBox1).EndInit();
            panel6.ResumeLayout(false);
            panel6.PerformLayout();
            ((ISupportInitialize)picQccode).EndInit();
            ResumeLayout(false);
        }
    }
}
