namespace MILELOR.Cloud.POS.ControlEx
{
    partial class PanelElebalance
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
            this.bntAISet = new System.Windows.Forms.Button();
            this.bntTest = new System.Windows.Forms.Button();
            this.bntex9 = new System.Windows.Forms.Button();
            this.cbIsContinue = new System.Windows.Forms.CheckBox();
            this.cboAIList = new System.Windows.Forms.ComboBox();
            this.cboMinAIWeight = new System.Windows.Forms.ComboBox();
            this.cboScaleWC = new System.Windows.Forms.ComboBox();
            this.chkIsAIAddSale = new System.Windows.Forms.CheckBox();
            this.chkIsVoiceAIItem = new System.Windows.Forms.CheckBox();
            this.chkOnlyWeight = new System.Windows.Forms.CheckBox();
            this.chkOpenNewAI = new System.Windows.Forms.CheckBox();
            this.chkSomeWeightTip = new System.Windows.Forms.CheckBox();
            this.cmProt = new System.Windows.Forms.ComboBox();
            this.cmbBaudRate = new System.Windows.Forms.ComboBox();
            this.cmbFlag = new System.Windows.Forms.ComboBox();
            this.cmbWeightNum = new System.Windows.Forms.ComboBox();
            this.lblContinue = new System.Windows.Forms.Label();
            this.lblFlag = new System.Windows.Forms.Label();
            this.lblSelDveScale = new System.Windows.Forms.Label();
            this.pnlSelScale = new PanelLine();
            this.txtAIIdentifySussModel = new System.Windows.Forms.TextBox();
            this.txtAIIdentifySussRealAmtModel = new System.Windows.Forms.TextBox();
            this.txtScanItemSpeak = new System.Windows.Forms.TextBox();
            // 
            // bntAISet
            // 
            this.bntAISet.Name = "bntAISet";
            this.bntAISet.Text = "设置AI识别";
            this.bntAISet.Dock = System.Windows.Forms.DockStyle.Top;
            this.bntAISet.TabIndex = 0;
            // 
            // bntTest
            // 
            this.bntTest.Name = "bntTest";
            this.bntTest.Text = "运行AI识别";
            this.bntTest.Dock = System.Windows.Forms.DockStyle.Top;
            this.bntTest.TabIndex = 1;
            // 
            // bntex9
            // 
            this.bntex9.Name = "bntex9";
            this.bntex9.Text = "读取重量";
            this.bntex9.Dock = System.Windows.Forms.DockStyle.Top;
            this.bntex9.TabIndex = 2;
            // 
            // cbIsContinue
            // 
            this.cbIsContinue.Name = "cbIsContinue";
            this.cbIsContinue.Text = "连续读取重量";
            this.cbIsContinue.Dock = System.Windows.Forms.DockStyle.Top;
            this.cbIsContinue.TabIndex = 3;
            // 
            // cboAIList
            // 
            this.cboAIList.Name = "cboAIList";
            this.cboAIList.Dock = System.Windows.Forms.DockStyle.Top;
            this.cboAIList.TabIndex = 4;
            // 
            // cboMinAIWeight
            // 
            this.cboMinAIWeight.Name = "cboMinAIWeight";
            this.cboMinAIWeight.Dock = System.Windows.Forms.DockStyle.Top;
            this.cboMinAIWeight.TabIndex = 5;
            // 
            // cboScaleWC
            // 
            this.cboScaleWC.Name = "cboScaleWC";
            this.cboScaleWC.Dock = System.Windows.Forms.DockStyle.Top;
            this.cboScaleWC.TabIndex = 6;
            // 
            // chkIsAIAddSale
            // 
            this.chkIsAIAddSale.Name = "chkIsAIAddSale";
            this.chkIsAIAddSale.Text = "AI识别后自动加入销售";
            this.chkIsAIAddSale.Dock = System.Windows.Forms.DockStyle.Top;
            this.chkIsAIAddSale.TabIndex = 7;
            // 
            // chkIsVoiceAIItem
            // 
            this.chkIsVoiceAIItem.Name = "chkIsVoiceAIItem";
            this.chkIsVoiceAIItem.Text = "天平AI模式切换";
            this.chkIsVoiceAIItem.Dock = System.Windows.Forms.DockStyle.Top;
            this.chkIsVoiceAIItem.TabIndex = 8;
            // 
            // chkOnlyWeight
            // 
            this.chkOnlyWeight.Name = "chkOnlyWeight";
            this.chkOnlyWeight.Text = "只读取重量不识别商品";
            this.chkOnlyWeight.Dock = System.Windows.Forms.DockStyle.Top;
            this.chkOnlyWeight.TabIndex = 9;
            // 
            // chkOpenNewAI
            // 
            this.chkOpenNewAI.Name = "chkOpenNewAI";
            this.chkOpenNewAI.Text = "打开新AI接口";
            this.chkOpenNewAI.Dock = System.Windows.Forms.DockStyle.Top;
            this.chkOpenNewAI.TabIndex = 10;
            // 
            // chkSomeWeightTip
            // 
            this.chkSomeWeightTip.Name = "chkSomeWeightTip";
            this.chkSomeWeightTip.Text = "重量与上次相同时提示";
            this.chkSomeWeightTip.Dock = System.Windows.Forms.DockStyle.Top;
            this.chkSomeWeightTip.TabIndex = 11;
            // 
            // cmProt
            // 
            this.cmProt.Name = "cmProt";
            this.cmProt.Dock = System.Windows.Forms.DockStyle.Top;
            this.cmProt.TabIndex = 12;
            // 
            // cmbBaudRate
            // 
            this.cmbBaudRate.Name = "cmbBaudRate";
            this.cmbBaudRate.Dock = System.Windows.Forms.DockStyle.Top;
            this.cmbBaudRate.TabIndex = 13;
            // 
            // cmbFlag
            // 
            this.cmbFlag.Name = "cmbFlag";
            this.cmbFlag.Dock = System.Windows.Forms.DockStyle.Top;
            this.cmbFlag.TabIndex = 14;
            // 
            // cmbWeightNum
            // 
            this.cmbWeightNum.Name = "cmbWeightNum";
            this.cmbWeightNum.Dock = System.Windows.Forms.DockStyle.Top;
            this.cmbWeightNum.TabIndex = 15;
            // 
            // lblContinue
            // 
            this.lblContinue.Name = "lblContinue";
            this.lblContinue.Text = "连续称重：";
            this.lblContinue.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblContinue.TabIndex = 16;
            // 
            // lblFlag
            // 
            this.lblFlag.Name = "lblFlag";
            this.lblFlag.Text = "稳定标识：";
            this.lblFlag.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblFlag.TabIndex = 17;
            // 
            // lblSelDveScale
            // 
            this.lblSelDveScale.Name = "lblSelDveScale";
            this.lblSelDveScale.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblSelDveScale.TabIndex = 18;
            // 
            // pnlSelScale
            // 
            this.pnlSelScale.Name = "pnlSelScale";
            this.pnlSelScale.Size = new System.Drawing.Size(620, 46);
            this.pnlSelScale.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlSelScale.TabIndex = 19;
            // 
            // txtAIIdentifySussModel
            // 
            this.txtAIIdentifySussModel.Name = "txtAIIdentifySussModel";
            this.txtAIIdentifySussModel.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtAIIdentifySussModel.TabIndex = 20;
            // 
            // txtAIIdentifySussRealAmtModel
            // 
            this.txtAIIdentifySussRealAmtModel.Name = "txtAIIdentifySussRealAmtModel";
            this.txtAIIdentifySussRealAmtModel.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtAIIdentifySussRealAmtModel.TabIndex = 21;
            // 
            // txtScanItemSpeak
            // 
            this.txtScanItemSpeak.Name = "txtScanItemSpeak";
            this.txtScanItemSpeak.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtScanItemSpeak.TabIndex = 22;
            // 
            // PanelElebalance
            // 
            this.AutoScroll = true;
            this.Controls.Add(this.txtScanItemSpeak);
            this.Controls.Add(this.txtAIIdentifySussRealAmtModel);
            this.Controls.Add(this.txtAIIdentifySussModel);
            this.Controls.Add(this.pnlSelScale);
            this.Controls.Add(this.lblSelDveScale);
            this.Controls.Add(this.lblFlag);
            this.Controls.Add(this.lblContinue);
            this.Controls.Add(this.cmbWeightNum);
            this.Controls.Add(this.cmbFlag);
            this.Controls.Add(this.cmbBaudRate);
            this.Controls.Add(this.cmProt);
            this.Controls.Add(this.chkSomeWeightTip);
            this.Controls.Add(this.chkOpenNewAI);
            this.Controls.Add(this.chkOnlyWeight);
            this.Controls.Add(this.chkIsVoiceAIItem);
            this.Controls.Add(this.chkIsAIAddSale);
            this.Controls.Add(this.cboScaleWC);
            this.Controls.Add(this.cboMinAIWeight);
            this.Controls.Add(this.cboAIList);
            this.Controls.Add(this.cbIsContinue);
            this.Controls.Add(this.bntex9);
            this.Controls.Add(this.bntTest);
            this.Controls.Add(this.bntAISet);
            this.Name = "PanelElebalance";
            this.Size = new System.Drawing.Size(640, 600);
        }

        public System.Windows.Forms.Button bntAISet;
        public System.Windows.Forms.Button bntTest;
        public System.Windows.Forms.Button bntex9;
        public System.Windows.Forms.CheckBox cbIsContinue;
        public System.Windows.Forms.ComboBox cboAIList;
        public System.Windows.Forms.ComboBox cboMinAIWeight;
        public System.Windows.Forms.ComboBox cboScaleWC;
        public System.Windows.Forms.CheckBox chkIsAIAddSale;
        public System.Windows.Forms.CheckBox chkIsVoiceAIItem;
        public System.Windows.Forms.CheckBox chkOnlyWeight;
        public System.Windows.Forms.CheckBox chkOpenNewAI;
        public System.Windows.Forms.CheckBox chkSomeWeightTip;
        public System.Windows.Forms.ComboBox cmProt;
        public System.Windows.Forms.ComboBox cmbBaudRate;
        public System.Windows.Forms.ComboBox cmbFlag;
        public System.Windows.Forms.ComboBox cmbWeightNum;
        public System.Windows.Forms.Label lblContinue;
        public System.Windows.Forms.Label lblFlag;
        public System.Windows.Forms.Label lblSelDveScale;
        public PanelLine pnlSelScale;
        public System.Windows.Forms.TextBox txtAIIdentifySussModel;
        public System.Windows.Forms.TextBox txtAIIdentifySussRealAmtModel;
        public System.Windows.Forms.TextBox txtScanItemSpeak;
    }
}
