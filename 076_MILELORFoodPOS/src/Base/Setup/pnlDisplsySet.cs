using System.Windows.Forms;
using MILELOR.Food.ControlEx;

namespace MILELOR.Food.POS.Base.Setup
{
    /// <summary>
    /// Settings panel for the customer display (FrmSetupNew's page for FrmSetup's tabDisplsySet):
    /// whether the second screen is on, local pictures, their folder and interval, and the pay
    /// QR code. It reads and saves nothing itself; FrmSetupNew fills and reads the public controls.
    /// </summary>
    public class pnlDisplsySet : UserControl
    {
        private GroupBoxEx groupBoxEx7;
        public BtnOnOff btnIsQRCode;
        private Label label51;
        private Label label41;
        private Label label40;
        private Label label39;
        private Label lblOperationTxt;
        public ButtonEx butPicUrl;
        public TextBoxEx txtPicUrl;
        private Label label38;
        public ButtonForImage btnImgDate;
        public TextBoxEx txtImgDate;
        private Label label13;
        private Label label12;
        public CheckBoxEx cbxIsShowImg;
        public CheckBoxEx cbxIsDisplay;
        private System.ComponentModel.IContainer components = null;

        public pnlDisplsySet()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.groupBoxEx7 = new MILELOR.Food.ControlEx.GroupBoxEx(this.components);
            this.btnIsQRCode = new MILELOR.Food.ControlEx.BtnOnOff();
            this.label51 = new System.Windows.Forms.Label();
            this.label41 = new System.Windows.Forms.Label();
            this.label40 = new System.Windows.Forms.Label();
            this.label39 = new System.Windows.Forms.Label();
            this.lblOperationTxt = new System.Windows.Forms.Label();
            this.butPicUrl = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.txtPicUrl = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.label38 = new System.Windows.Forms.Label();
            this.btnImgDate = new MILELOR.Food.ControlEx.ButtonForImage();
            this.txtImgDate = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.label13 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.cbxIsShowImg = new MILELOR.Food.ControlEx.CheckBoxEx(this.components);
            this.cbxIsDisplay = new MILELOR.Food.ControlEx.CheckBoxEx(this.components);
            this.groupBoxEx7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnIsQRCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.butPicUrl)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBoxEx7
            // 
            this.groupBoxEx7.Controls.Add(this.btnIsQRCode);
            this.groupBoxEx7.Controls.Add(this.label51);
            this.groupBoxEx7.Controls.Add(this.label41);
            this.groupBoxEx7.Controls.Add(this.label40);
            this.groupBoxEx7.Controls.Add(this.label39);
            this.groupBoxEx7.Controls.Add(this.lblOperationTxt);
            this.groupBoxEx7.Controls.Add(this.butPicUrl);
            this.groupBoxEx7.Controls.Add(this.txtPicUrl);
            this.groupBoxEx7.Controls.Add(this.label38);
            this.groupBoxEx7.Controls.Add(this.btnImgDate);
            this.groupBoxEx7.Controls.Add(this.txtImgDate);
            this.groupBoxEx7.Controls.Add(this.label13);
            this.groupBoxEx7.Controls.Add(this.label12);
            this.groupBoxEx7.Controls.Add(this.cbxIsShowImg);
            this.groupBoxEx7.Controls.Add(this.cbxIsDisplay);
            this.groupBoxEx7.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxEx7.Location = new System.Drawing.Point(0, 0);
            this.groupBoxEx7.Margin = new System.Windows.Forms.Padding(0);
            this.groupBoxEx7.Name = "groupBoxEx7";
            this.groupBoxEx7.Size = new System.Drawing.Size(651, 452);
            this.groupBoxEx7.TabIndex = 8;
            this.groupBoxEx7.TabStop = false;
            this.groupBoxEx7.Text = "广告屏设置";
            // 
            // btnIsQRCode
            // 
            this.btnIsQRCode.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnIsQRCode.Checked = true;
            this.btnIsQRCode.Location = new System.Drawing.Point(226, 371);
            this.btnIsQRCode.Name = "btnIsQRCode";
            this.btnIsQRCode.sGotText = "是";
            this.btnIsQRCode.Size = new System.Drawing.Size(87, 35);
            this.btnIsQRCode.sLostText = "否";
            this.btnIsQRCode.TabIndex = 241;
            this.btnIsQRCode.TabStop = false;
            // 
            // label51
            // 
            this.label51.AutoSize = true;
            this.label51.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label51.Location = new System.Drawing.Point(52, 377);
            this.label51.Name = "label51";
            this.label51.Size = new System.Drawing.Size(170, 21);
            this.label51.TabIndex = 240;
            this.label51.Text = "是否显示付款二维码：";
            // 
            // label41
            // 
            this.label41.BackColor = System.Drawing.Color.Transparent;
            this.label41.Font = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label41.ForeColor = System.Drawing.Color.Red;
            this.label41.Location = new System.Drawing.Point(401, 17);
            this.label41.Margin = new System.Windows.Forms.Padding(0);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(15, 23);
            this.label41.TabIndex = 239;
            this.label41.Text = "*";
            this.label41.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label40
            // 
            this.label40.BackColor = System.Drawing.Color.Transparent;
            this.label40.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label40.ForeColor = System.Drawing.Color.Red;
            this.label40.Location = new System.Drawing.Point(273, 171);
            this.label40.Margin = new System.Windows.Forms.Padding(0);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(196, 25);
            this.label40.TabIndex = 238;
            this.label40.Text = "(图高 = 分辨率高 - 250)";
            this.label40.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label39
            // 
            this.label39.BackColor = System.Drawing.Color.Transparent;
            this.label39.Font = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label39.ForeColor = System.Drawing.Color.Red;
            this.label39.Location = new System.Drawing.Point(242, 17);
            this.label39.Margin = new System.Windows.Forms.Padding(0);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(15, 23);
            this.label39.TabIndex = 237;
            this.label39.Text = "*";
            this.label39.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblOperationTxt
            // 
            this.lblOperationTxt.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblOperationTxt.ForeColor = System.Drawing.Color.Black;
            this.lblOperationTxt.Location = new System.Drawing.Point(237, 14);
            this.lblOperationTxt.Margin = new System.Windows.Forms.Padding(0);
            this.lblOperationTxt.Name = "lblOperationTxt";
            this.lblOperationTxt.Size = new System.Drawing.Size(400, 149);
            this.lblOperationTxt.TabIndex = 236;
            this.lblOperationTxt.Text = "    副屏分辨率：           图片大小\r\n         1600*1200         1320*950 或" +
    " 1600*950\r\n\r\n         1280*960           1000*710 或 1280*710\r\n\r\n         1024*7" +
    "68             740*518 或 1024*518";
            // 
            // butPicUrl
            // 
            this.butPicUrl.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.butPicUrl.BorderType = System.Windows.Forms.DockStyle.None;
            this.butPicUrl.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.RuleButton1;
            this.butPicUrl.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(188)))), ((int)(((byte)(121)))));
            this.butPicUrl.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(162)))), ((int)(((byte)(81)))));
            this.butPicUrl.ButtonText = "浏 览";
            this.butPicUrl.buttonValue = null;
            this.butPicUrl.CornerRadius = 8;
            this.butPicUrl.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.butPicUrl.ForeFont = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.butPicUrl.Grp = 2;
            this.butPicUrl.Location = new System.Drawing.Point(349, 212);
            this.butPicUrl.Name = "butPicUrl";
            this.butPicUrl.Size = new System.Drawing.Size(90, 50);
            this.butPicUrl.TabIndex = 235;
            this.butPicUrl.TabStop = false;
            this.butPicUrl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.butPicUrl.UseVisualStyleBackColor = false;
            // 
            // txtPicUrl
            // 
            this.txtPicUrl.EnterToTab = false;
            this.txtPicUrl.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtPicUrl.Location = new System.Drawing.Point(35, 212);
            this.txtPicUrl.Multiline = true;
            this.txtPicUrl.Name = "txtPicUrl";
            this.txtPicUrl.Size = new System.Drawing.Size(293, 106);
            this.txtPicUrl.TabIndex = 234;
            this.txtPicUrl.TextType = MILELOR.Food.ControlEx.TextBoxEx.EmType.Normal;
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label38.Location = new System.Drawing.Point(43, 174);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(170, 21);
            this.label38.TabIndex = 233;
            this.label38.Text = "本地图片文件夹路径：";
            // 
            // btnImgDate
            // 
            this.btnImgDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnImgDate.BorderColor = System.Drawing.Color.Transparent;
            this.btnImgDate.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnImgDate.ButtonText = "";
            this.btnImgDate.CornerRadius = 8;
            this.btnImgDate.FontColor = System.Drawing.Color.Transparent;
            this.btnImgDate.ForeColor = System.Drawing.Color.Transparent;
            this.btnImgDate.GotColor = System.Drawing.Color.Transparent;
            this.btnImgDate.Grp = 1;
            this.btnImgDate.ImageDock = System.Windows.Forms.DockStyle.None;
            this.btnImgDate.Location = new System.Drawing.Point(-174, 348);
            this.btnImgDate.LostColor = System.Drawing.Color.Transparent;
            this.btnImgDate.Name = "btnImgDate";
            this.btnImgDate.Size = new System.Drawing.Size(36, 24);
            this.btnImgDate.TabIndex = 232;
            this.btnImgDate.TextFont = new System.Drawing.Font("黑体", 11F);
            // 
            // txtImgDate
            // 
            this.txtImgDate.EnterToTab = false;
            this.txtImgDate.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtImgDate.Location = new System.Drawing.Point(226, 329);
            this.txtImgDate.Name = "txtImgDate";
            this.txtImgDate.Size = new System.Drawing.Size(46, 29);
            this.txtImgDate.TabIndex = 8;
            this.txtImgDate.Text = "5";
            this.txtImgDate.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtImgDate.TextType = MILELOR.Food.ControlEx.TextBoxEx.EmType.Normal;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label13.Location = new System.Drawing.Point(287, 331);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(26, 21);
            this.label13.TabIndex = 4;
            this.label13.Text = "秒";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label12.Location = new System.Drawing.Point(36, 331);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(186, 21);
            this.label12.TabIndex = 3;
            this.label12.Text = "本地图片显示时间间隔：";
            // 
            // cbxIsShowImg
            // 
            this.cbxIsShowImg.AutoSize = true;
            this.cbxIsShowImg.BackColor = System.Drawing.Color.Transparent;
            this.cbxIsShowImg.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cbxIsShowImg.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cbxIsShowImg.Location = new System.Drawing.Point(47, 86);
            this.cbxIsShowImg.Name = "cbxIsShowImg";
            this.cbxIsShowImg.Size = new System.Drawing.Size(157, 25);
            this.cbxIsShowImg.TabIndex = 1;
            this.cbxIsShowImg.Text = "是否显示本地图片";
            this.cbxIsShowImg.UseVisualStyleBackColor = false;
            // 
            // cbxIsDisplay
            // 
            this.cbxIsDisplay.AutoSize = true;
            this.cbxIsDisplay.BackColor = System.Drawing.Color.Transparent;
            this.cbxIsDisplay.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cbxIsDisplay.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cbxIsDisplay.Location = new System.Drawing.Point(47, 36);
            this.cbxIsDisplay.Name = "cbxIsDisplay";
            this.cbxIsDisplay.Size = new System.Drawing.Size(125, 25);
            this.cbxIsDisplay.TabIndex = 0;
            this.cbxIsDisplay.Text = "是否启用副屏";
            this.cbxIsDisplay.UseVisualStyleBackColor = false;
            // 
            // pnlDisplsySet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.groupBoxEx7);
            this.Name = "pnlDisplsySet";
            this.Size = new System.Drawing.Size(651, 613);
            this.groupBoxEx7.ResumeLayout(false);
            this.groupBoxEx7.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnIsQRCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.butPicUrl)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
