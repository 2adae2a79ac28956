namespace MILELOR.Cloud.POS.ControlEx
{
    partial class PanelVideoSet
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Plain layout: every control the settings screen drives, stacked from the top.
        /// Its check boxes are plain CheckBoxes that show their captions (a CheckBoxEx stretched
        /// over a row draws no text).
        /// </summary>
        private void InitializeComponent()
        {
            this.btnTestVideo = new System.Windows.Forms.Button();
            this.cbxIsClear = new System.Windows.Forms.CheckBox();
            this.cbxIsVideo = new System.Windows.Forms.CheckBox();
            this.cmbVideoModel = new System.Windows.Forms.ComboBox();
            this.pnlClear = new PanelLine();
            this.pnlVideoModel = new PanelLine();
            this.pnlVideoSrv = new PanelLine();
            this.txtVideoIp = new System.Windows.Forms.TextBox();
            this.txtVideoLineNum = new System.Windows.Forms.TextBox();
            this.txtVideoPort = new System.Windows.Forms.TextBox();
            this.txtVideoX = new System.Windows.Forms.TextBox();
            this.txtVideoY = new System.Windows.Forms.TextBox();
            // 
            // btnTestVideo
            // 
            this.btnTestVideo.Name = "btnTestVideo";
            this.btnTestVideo.Text = "测试叠加器";
            this.btnTestVideo.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnTestVideo.TabIndex = 0;
            // 
            // cbxIsClear
            // 
            this.cbxIsClear.Name = "cbxIsClear";
            this.cbxIsClear.Text = "关机清屏幕";
            this.cbxIsClear.Dock = System.Windows.Forms.DockStyle.Top;
            this.cbxIsClear.TabIndex = 1;
            // 
            // cbxIsVideo
            // 
            this.cbxIsVideo.Name = "cbxIsVideo";
            this.cbxIsVideo.Text = "启用视频叠加";
            this.cbxIsVideo.Dock = System.Windows.Forms.DockStyle.Top;
            this.cbxIsVideo.TabIndex = 2;
            // 
            // cmbVideoModel
            // 
            this.cmbVideoModel.Name = "cmbVideoModel";
            this.cmbVideoModel.Dock = System.Windows.Forms.DockStyle.Top;
            this.cmbVideoModel.TabIndex = 3;
            // 
            // pnlClear
            // 
            this.pnlClear.Name = "pnlClear";
            this.pnlClear.Size = new System.Drawing.Size(620, 46);
            this.pnlClear.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlClear.TabIndex = 4;
            // 
            // pnlVideoModel
            // 
            this.pnlVideoModel.Name = "pnlVideoModel";
            this.pnlVideoModel.Size = new System.Drawing.Size(620, 46);
            this.pnlVideoModel.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlVideoModel.TabIndex = 5;
            // 
            // pnlVideoSrv
            // 
            this.pnlVideoSrv.Name = "pnlVideoSrv";
            this.pnlVideoSrv.Size = new System.Drawing.Size(620, 46);
            this.pnlVideoSrv.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlVideoSrv.TabIndex = 6;
            // 
            // txtVideoIp
            // 
            this.txtVideoIp.Name = "txtVideoIp";
            this.txtVideoIp.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtVideoIp.TabIndex = 7;
            // 
            // txtVideoLineNum
            // 
            this.txtVideoLineNum.Name = "txtVideoLineNum";
            this.txtVideoLineNum.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtVideoLineNum.TabIndex = 8;
            // 
            // txtVideoPort
            // 
            this.txtVideoPort.Name = "txtVideoPort";
            this.txtVideoPort.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtVideoPort.TabIndex = 9;
            // 
            // txtVideoX
            // 
            this.txtVideoX.Name = "txtVideoX";
            this.txtVideoX.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtVideoX.TabIndex = 10;
            // 
            // txtVideoY
            // 
            this.txtVideoY.Name = "txtVideoY";
            this.txtVideoY.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtVideoY.TabIndex = 11;
            // 
            // PanelVideoSet
            // 
            this.AutoScroll = true;
            this.Controls.Add(this.txtVideoY);
            this.Controls.Add(this.txtVideoX);
            this.Controls.Add(this.txtVideoPort);
            this.Controls.Add(this.txtVideoLineNum);
            this.Controls.Add(this.txtVideoIp);
            this.Controls.Add(this.pnlVideoSrv);
            this.Controls.Add(this.pnlVideoModel);
            this.Controls.Add(this.pnlClear);
            this.Controls.Add(this.cmbVideoModel);
            this.Controls.Add(this.cbxIsVideo);
            this.Controls.Add(this.cbxIsClear);
            this.Controls.Add(this.btnTestVideo);
            this.Name = "PanelVideoSet";
            this.Size = new System.Drawing.Size(640, 600);
        }

        public System.Windows.Forms.Button btnTestVideo;
        public System.Windows.Forms.CheckBox cbxIsClear;
        public System.Windows.Forms.CheckBox cbxIsVideo;
        public System.Windows.Forms.ComboBox cmbVideoModel;
        public PanelLine pnlClear;
        public PanelLine pnlVideoModel;
        public PanelLine pnlVideoSrv;
        public System.Windows.Forms.TextBox txtVideoIp;
        public System.Windows.Forms.TextBox txtVideoLineNum;
        public System.Windows.Forms.TextBox txtVideoPort;
        public System.Windows.Forms.TextBox txtVideoX;
        public System.Windows.Forms.TextBox txtVideoY;
    }
}
