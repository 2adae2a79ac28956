namespace MILELOR.Food.Printer
{
    partial class FrmPrintShow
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle16 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle17 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle18 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle19 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle20 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle21 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle22 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle23 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle24 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle25 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle26 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle27 = new System.Windows.Forms.DataGridViewCellStyle();
            this.contextMenuStripEx1 = new MILELOR.Food.ControlEx.ContextMenuStripEx(this.components);
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlTitle = new System.Windows.Forms.Panel();
            this.pnlClose = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.btnClose = new MILELOR.Food.ControlEx.ButtonForImage();
            this.lblTitle = new System.Windows.Forms.Label();
            this.pnlMain = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.pnlButtonLst = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.pnlTab1 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.btnClearLog = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.pnlTab2 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.btnDelete = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.pnlTab3 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.btnPrintAgain = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnMore = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnPrintNew = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnPrintFinish = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnPrinting = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnPrintLog = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.pnlTab = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.txtLog = new System.Windows.Forms.RichTextBox();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.dgvPrintIngInfo = new System.Windows.Forms.DataGridView();
            this.ColIngInfoSoftId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColIngInfoPrintId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColIngInfoSheetNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColIngInfoCb = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColIngInfoCbName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColIngInfoSheetSort = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColIngInfoDesk = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColIngInfoItemName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColIngInfoPrintState = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColIngInfoPrintMemo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColIngInfoPrintDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColIngInfoPrintNum = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColIngInfoItemId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColIngInfoSubQty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColIngInfoUnitNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColIngInfoRealPrc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColIngInfoSaleMan = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColIngInfoIsItemcs = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColIngInfoIsPrint = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColIngInfoIsPrimary = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColIngInfoSectNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColIngInfoServiceMan = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColIngInfoRetMemo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvPrintIng = new System.Windows.Forms.DataGridView();
            this.ColIngSoftId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColIngPrintId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColIngSheetNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColIngDesk = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColIngPrintType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColIngSectNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColIngSectName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColIngServiceMan = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColIngPrintState = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColIngPrintTypeNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.chkNewSelAll = new System.Windows.Forms.CheckBox();
            this.dgvPrintNewInfo = new System.Windows.Forms.DataGridView();
            this.ColNewInfoSoftId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColNewInfoPrintId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColNewInfoSheetNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColNewInfoCb = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColNewInfoCbName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColNewInfoSheetSort = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColNewInfoDesk = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColNewInfoItemName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColNewInfoPrintState = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColNewInfoPrintMemo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColNewInfoPrintDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColNewInfoPrintNum = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColNewInfoItemId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColNewInfoSubQty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColNewInfoUnitNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColNewInfoRealPrc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColNewInfoSaleMan = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColNewInfoIsItemcs = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColNewInfoIsPrint = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColNewInfoIsPrimary = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColNewInfoSectNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColNewInfoServiceMan = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColNewInfoRetMemo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvPrintNew = new System.Windows.Forms.DataGridView();
            this.ColNewSeleded = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ColNewSoftId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColNewPrintId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColNewSheetNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColNewDesk = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColNewPrintType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColNewSectNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColNewSectName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColNewServiceMan = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColNewPrintState = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColNewPrintTypeNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.order_type = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tablet_no = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.panelEx1 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.btnQueryFinish = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.DateTimeEnd = new System.Windows.Forms.DateTimePicker();
            this.label14 = new System.Windows.Forms.Label();
            this.DateTimeStart = new System.Windows.Forms.DateTimePicker();
            this.label3 = new System.Windows.Forms.Label();
            this.chkFinishSelAll = new System.Windows.Forms.CheckBox();
            this.dgvPrintFinishInfo = new System.Windows.Forms.DataGridView();
            this.ColFinishInfoSoftId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColFinishInfoPrintId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColFinishInfoSheetNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColFinishInfoCb = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColFinishInfoCbName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColFinishInfoSheetSort = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColFinishInfoDesk = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColFinishInfoItemName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColFinishInfoPrintState = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColFinishInfoPrintMemo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColFinishInfoPrintDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColFinishInfoPrintNum = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColFinishInfoItemId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColFinishInfoSubQty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColFinishInfoUnitNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColFinishInfoRealPrc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColFinishInfoSaleMan = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColFinishInfoIsItemcs = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColFinishInfoIsPrint = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColFinishInfoIsPrimary = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColFinishInfoSectNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColFinishInfoServiceMan = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColFinishInfoRetMemo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvPrintFinish = new System.Windows.Forms.DataGridView();
            this.ColFinishSeleded = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ColFinishSoftId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColFinishPrintId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColFinishSheetNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColFinishDesk = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColFinishPrintType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColFinishSectNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColFinishSectName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColFinishServiceMan = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColFinishPrintState = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColFinishPrintTypeNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.contextMenuStripEx1.SuspendLayout();
            this.pnlTitle.SuspendLayout();
            this.pnlClose.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.pnlButtonLst.SuspendLayout();
            this.pnlTab1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnClearLog)).BeginInit();
            this.pnlTab2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnDelete)).BeginInit();
            this.pnlTab3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnPrintAgain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnMore)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPrintNew)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPrintFinish)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPrinting)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPrintLog)).BeginInit();
            this.pnlTab.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPrintIngInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPrintIng)).BeginInit();
            this.tabPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPrintNewInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPrintNew)).BeginInit();
            this.tabPage4.SuspendLayout();
            this.panelEx1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnQueryFinish)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPrintFinishInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPrintFinish)).BeginInit();
            this.SuspendLayout();
            // 
            // contextMenuStripEx1
            // 
            this.contextMenuStripEx1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1});
            this.contextMenuStripEx1.Name = "contextMenuStripEx1";
            this.contextMenuStripEx1.Size = new System.Drawing.Size(125, 26);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(124, 22);
            this.toolStripMenuItem1.Text = "清空日志";
            this.toolStripMenuItem1.Click += new System.EventHandler(this.toolStripMenuItem1_Click);
            // 
            // pnlTitle
            // 
            this.pnlTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(73)))), ((int)(((byte)(86)))));
            this.pnlTitle.Controls.Add(this.pnlClose);
            this.pnlTitle.Controls.Add(this.lblTitle);
            this.pnlTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTitle.Location = new System.Drawing.Point(0, 0);
            this.pnlTitle.Name = "pnlTitle";
            this.pnlTitle.Size = new System.Drawing.Size(1024, 50);
            this.pnlTitle.TabIndex = 7;
            this.pnlTitle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnlTitle_MouseDown);
            // 
            // pnlClose
            // 
            this.pnlClose.BackColor = System.Drawing.Color.Transparent;
            this.pnlClose.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlClose.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlClose.Controls.Add(this.btnClose);
            this.pnlClose.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlClose.Location = new System.Drawing.Point(980, 0);
            this.pnlClose.Name = "pnlClose";
            this.pnlClose.Size = new System.Drawing.Size(44, 50);
            this.pnlClose.TabIndex = 18;
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.Color.Transparent;
            this.btnClose.BackgroundImage = global::MILELOR.Food.Printer.Properties.Resources.关闭;
            this.btnClose.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnClose.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(196)))), ((int)(((byte)(194)))));
            this.btnClose.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnClose.ButtonText = "";
            this.btnClose.CornerRadius = 8;
            this.btnClose.FontColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnClose.GotColor = System.Drawing.Color.Transparent;
            this.btnClose.Grp = 1;
            this.btnClose.ImageDock = System.Windows.Forms.DockStyle.None;
            this.btnClose.Location = new System.Drawing.Point(6, 9);
            this.btnClose.LostColor = System.Drawing.Color.Transparent;
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(34, 31);
            this.btnClose.TabIndex = 15;
            this.btnClose.TextFont = new System.Drawing.Font("黑体", 11F);
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblTitle.Font = new System.Drawing.Font("微软雅黑", 15.75F);
            this.lblTitle.ForeColor = System.Drawing.Color.White;
            this.lblTitle.Location = new System.Drawing.Point(12, 9);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(132, 30);
            this.lblTitle.TabIndex = 17;
            this.lblTitle.Text = "厨打记录";
            // 
            // pnlMain
            // 
            this.pnlMain.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pnlMain.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlMain.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlMain.Controls.Add(this.pnlButtonLst);
            this.pnlMain.Controls.Add(this.pnlTab);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlMain.Location = new System.Drawing.Point(0, 50);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(1024, 718);
            this.pnlMain.TabIndex = 26;
            // 
            // pnlButtonLst
            // 
            this.pnlButtonLst.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pnlButtonLst.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlButtonLst.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlButtonLst.Controls.Add(this.pnlTab1);
            this.pnlButtonLst.Controls.Add(this.pnlTab2);
            this.pnlButtonLst.Controls.Add(this.pnlTab3);
            this.pnlButtonLst.Controls.Add(this.btnPrintNew);
            this.pnlButtonLst.Controls.Add(this.btnPrintFinish);
            this.pnlButtonLst.Controls.Add(this.btnPrinting);
            this.pnlButtonLst.Controls.Add(this.btnPrintLog);
            this.pnlButtonLst.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlButtonLst.Location = new System.Drawing.Point(0, 0);
            this.pnlButtonLst.Name = "pnlButtonLst";
            this.pnlButtonLst.Size = new System.Drawing.Size(1024, 86);
            this.pnlButtonLst.TabIndex = 1;
            // 
            // pnlTab1
            // 
            this.pnlTab1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlTab1.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlTab1.Controls.Add(this.btnClearLog);
            this.pnlTab1.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlTab1.Location = new System.Drawing.Point(544, 0);
            this.pnlTab1.Name = "pnlTab1";
            this.pnlTab1.Size = new System.Drawing.Size(123, 86);
            this.pnlTab1.TabIndex = 33;
            // 
            // btnClearLog
            // 
            this.btnClearLog.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.btnClearLog.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnClearLog.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Orange;
            this.btnClearLog.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(155)))), ((int)(((byte)(101)))));
            this.btnClearLog.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(123)))), ((int)(((byte)(54)))));
            this.btnClearLog.ButtonText = "清空日志";
            this.btnClearLog.buttonValue = null;
            this.btnClearLog.CornerRadius = 8;
            this.btnClearLog.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnClearLog.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnClearLog.Grp = 2;
            this.btnClearLog.Location = new System.Drawing.Point(3, 13);
            this.btnClearLog.Name = "btnClearLog";
            this.btnClearLog.Size = new System.Drawing.Size(94, 50);
            this.btnClearLog.TabIndex = 26;
            this.btnClearLog.TabStop = false;
            this.btnClearLog.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnClearLog.UseVisualStyleBackColor = false;
            this.btnClearLog.Click += new System.EventHandler(this.btnClearLog_Click);
            // 
            // pnlTab2
            // 
            this.pnlTab2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlTab2.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlTab2.Controls.Add(this.btnDelete);
            this.pnlTab2.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlTab2.Location = new System.Drawing.Point(667, 0);
            this.pnlTab2.Name = "pnlTab2";
            this.pnlTab2.Size = new System.Drawing.Size(123, 86);
            this.pnlTab2.TabIndex = 32;
            this.pnlTab2.Visible = false;
            // 
            // btnDelete
            // 
            this.btnDelete.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.btnDelete.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnDelete.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Orange;
            this.btnDelete.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(155)))), ((int)(((byte)(101)))));
            this.btnDelete.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(123)))), ((int)(((byte)(54)))));
            this.btnDelete.ButtonText = "删 除";
            this.btnDelete.buttonValue = null;
            this.btnDelete.CornerRadius = 8;
            this.btnDelete.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnDelete.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDelete.Grp = 2;
            this.btnDelete.Location = new System.Drawing.Point(3, 13);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(94, 50);
            this.btnDelete.TabIndex = 25;
            this.btnDelete.TabStop = false;
            this.btnDelete.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDelete.UseVisualStyleBackColor = false;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // pnlTab3
            // 
            this.pnlTab3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlTab3.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlTab3.Controls.Add(this.btnPrintAgain);
            this.pnlTab3.Controls.Add(this.btnMore);
            this.pnlTab3.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlTab3.Location = new System.Drawing.Point(790, 0);
            this.pnlTab3.Name = "pnlTab3";
            this.pnlTab3.Size = new System.Drawing.Size(234, 86);
            this.pnlTab3.TabIndex = 31;
            this.pnlTab3.Visible = false;
            // 
            // btnPrintAgain
            // 
            this.btnPrintAgain.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.btnPrintAgain.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnPrintAgain.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Orange;
            this.btnPrintAgain.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(155)))), ((int)(((byte)(101)))));
            this.btnPrintAgain.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(123)))), ((int)(((byte)(54)))));
            this.btnPrintAgain.ButtonText = "重 打";
            this.btnPrintAgain.buttonValue = null;
            this.btnPrintAgain.CornerRadius = 8;
            this.btnPrintAgain.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnPrintAgain.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPrintAgain.Grp = 2;
            this.btnPrintAgain.Location = new System.Drawing.Point(3, 13);
            this.btnPrintAgain.Name = "btnPrintAgain";
            this.btnPrintAgain.Size = new System.Drawing.Size(94, 50);
            this.btnPrintAgain.TabIndex = 23;
            this.btnPrintAgain.TabStop = false;
            this.btnPrintAgain.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnPrintAgain.UseVisualStyleBackColor = false;
            this.btnPrintAgain.Click += new System.EventHandler(this.btnPrintAgain_Click);
            // 
            // btnMore
            // 
            this.btnMore.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.btnMore.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnMore.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Orange;
            this.btnMore.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(155)))), ((int)(((byte)(101)))));
            this.btnMore.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(123)))), ((int)(((byte)(54)))));
            this.btnMore.ButtonText = "更多记录";
            this.btnMore.buttonValue = null;
            this.btnMore.CornerRadius = 8;
            this.btnMore.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnMore.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnMore.Grp = 2;
            this.btnMore.Location = new System.Drawing.Point(114, 13);
            this.btnMore.Name = "btnMore";
            this.btnMore.Size = new System.Drawing.Size(94, 50);
            this.btnMore.TabIndex = 24;
            this.btnMore.TabStop = false;
            this.btnMore.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnMore.UseVisualStyleBackColor = false;
            this.btnMore.Click += new System.EventHandler(this.btnMore_Click);
            // 
            // btnPrintNew
            // 
            this.btnPrintNew.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.btnPrintNew.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnPrintNew.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Orange;
            this.btnPrintNew.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(155)))), ((int)(((byte)(101)))));
            this.btnPrintNew.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(123)))), ((int)(((byte)(54)))));
            this.btnPrintNew.ButtonText = "待打印";
            this.btnPrintNew.buttonValue = null;
            this.btnPrintNew.CornerRadius = 8;
            this.btnPrintNew.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnPrintNew.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPrintNew.Grp = 2;
            this.btnPrintNew.Location = new System.Drawing.Point(253, 13);
            this.btnPrintNew.Name = "btnPrintNew";
            this.btnPrintNew.Size = new System.Drawing.Size(94, 50);
            this.btnPrintNew.TabIndex = 30;
            this.btnPrintNew.TabStop = false;
            this.btnPrintNew.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnPrintNew.UseVisualStyleBackColor = false;
            this.btnPrintNew.Click += new System.EventHandler(this.btnPrintNew_Click);
            // 
            // btnPrintFinish
            // 
            this.btnPrintFinish.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.btnPrintFinish.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnPrintFinish.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Orange;
            this.btnPrintFinish.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(155)))), ((int)(((byte)(101)))));
            this.btnPrintFinish.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(123)))), ((int)(((byte)(54)))));
            this.btnPrintFinish.ButtonText = "已完成";
            this.btnPrintFinish.buttonValue = null;
            this.btnPrintFinish.CornerRadius = 8;
            this.btnPrintFinish.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnPrintFinish.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPrintFinish.Grp = 2;
            this.btnPrintFinish.Location = new System.Drawing.Point(367, 13);
            this.btnPrintFinish.Name = "btnPrintFinish";
            this.btnPrintFinish.Size = new System.Drawing.Size(94, 50);
            this.btnPrintFinish.TabIndex = 29;
            this.btnPrintFinish.TabStop = false;
            this.btnPrintFinish.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnPrintFinish.UseVisualStyleBackColor = false;
            this.btnPrintFinish.Click += new System.EventHandler(this.btnPrintFinish_Click);
            // 
            // btnPrinting
            // 
            this.btnPrinting.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.btnPrinting.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnPrinting.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Orange;
            this.btnPrinting.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(155)))), ((int)(((byte)(101)))));
            this.btnPrinting.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(123)))), ((int)(((byte)(54)))));
            this.btnPrinting.ButtonText = "正在打印";
            this.btnPrinting.buttonValue = null;
            this.btnPrinting.CornerRadius = 8;
            this.btnPrinting.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnPrinting.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPrinting.Grp = 2;
            this.btnPrinting.Location = new System.Drawing.Point(139, 13);
            this.btnPrinting.Name = "btnPrinting";
            this.btnPrinting.Size = new System.Drawing.Size(94, 50);
            this.btnPrinting.TabIndex = 28;
            this.btnPrinting.TabStop = false;
            this.btnPrinting.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnPrinting.UseVisualStyleBackColor = false;
            this.btnPrinting.Click += new System.EventHandler(this.btnPrinting_Click);
            // 
            // btnPrintLog
            // 
            this.btnPrintLog.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.btnPrintLog.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnPrintLog.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Orange;
            this.btnPrintLog.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(155)))), ((int)(((byte)(101)))));
            this.btnPrintLog.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(123)))), ((int)(((byte)(54)))));
            this.btnPrintLog.ButtonText = "厨打日志";
            this.btnPrintLog.buttonValue = null;
            this.btnPrintLog.CornerRadius = 8;
            this.btnPrintLog.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnPrintLog.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPrintLog.Grp = 2;
            this.btnPrintLog.Location = new System.Drawing.Point(25, 13);
            this.btnPrintLog.Name = "btnPrintLog";
            this.btnPrintLog.Size = new System.Drawing.Size(94, 50);
            this.btnPrintLog.TabIndex = 27;
            this.btnPrintLog.TabStop = false;
            this.btnPrintLog.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnPrintLog.UseVisualStyleBackColor = false;
            this.btnPrintLog.Click += new System.EventHandler(this.btnPrintLog_Click);
            // 
            // pnlTab
            // 
            this.pnlTab.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlTab.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlTab.Controls.Add(this.tabControl1);
            this.pnlTab.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTab.Location = new System.Drawing.Point(0, 0);
            this.pnlTab.Name = "pnlTab";
            this.pnlTab.Size = new System.Drawing.Size(1024, 718);
            this.pnlTab.TabIndex = 0;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Location = new System.Drawing.Point(3, 65);
            this.tabControl1.Margin = new System.Windows.Forms.Padding(3, 30, 3, 3);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(1017, 650);
            this.tabControl1.TabIndex = 14;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.txtLog);
            this.tabPage1.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(1009, 624);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "厨打日志";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // txtLog
            // 
            this.txtLog.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtLog.ContextMenuStrip = this.contextMenuStripEx1;
            this.txtLog.Location = new System.Drawing.Point(3, 3);
            this.txtLog.Name = "txtLog";
            this.txtLog.Size = new System.Drawing.Size(1003, 632);
            this.txtLog.TabIndex = 0;
            this.txtLog.Text = "";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.dgvPrintIngInfo);
            this.tabPage2.Controls.Add(this.dgvPrintIng);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Size = new System.Drawing.Size(1009, 624);
            this.tabPage2.TabIndex = 3;
            this.tabPage2.Text = "正在打印";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // dgvPrintIngInfo
            // 
            this.dgvPrintIngInfo.AllowUserToAddRows = false;
            this.dgvPrintIngInfo.AllowUserToDeleteRows = false;
            this.dgvPrintIngInfo.AllowUserToOrderColumns = true;
            this.dgvPrintIngInfo.AllowUserToResizeColumns = false;
            this.dgvPrintIngInfo.AllowUserToResizeRows = false;
            this.dgvPrintIngInfo.BackgroundColor = System.Drawing.Color.White;
            this.dgvPrintIngInfo.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvPrintIngInfo.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgvPrintIngInfo.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(73)))), ((int)(((byte)(86)))));
            dataGridViewCellStyle1.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(235)))), ((int)(((byte)(226)))));
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvPrintIngInfo.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvPrintIngInfo.ColumnHeadersHeight = 40;
            this.dgvPrintIngInfo.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColIngInfoSoftId,
            this.ColIngInfoPrintId,
            this.ColIngInfoSheetNo,
            this.ColIngInfoCb,
            this.ColIngInfoCbName,
            this.ColIngInfoSheetSort,
            this.ColIngInfoDesk,
            this.ColIngInfoItemName,
            this.ColIngInfoPrintState,
            this.ColIngInfoPrintMemo,
            this.ColIngInfoPrintDate,
            this.ColIngInfoPrintNum,
            this.ColIngInfoItemId,
            this.ColIngInfoSubQty,
            this.ColIngInfoUnitNo,
            this.ColIngInfoRealPrc,
            this.ColIngInfoSaleMan,
            this.ColIngInfoIsItemcs,
            this.ColIngInfoIsPrint,
            this.ColIngInfoIsPrimary,
            this.ColIngInfoSectNo,
            this.ColIngInfoServiceMan,
            this.ColIngInfoRetMemo});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(63)))), ((int)(((byte)(63)))), ((int)(((byte)(63)))));
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Info;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvPrintIngInfo.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvPrintIngInfo.EnableHeadersVisualStyles = false;
            this.dgvPrintIngInfo.Location = new System.Drawing.Point(0, 317);
            this.dgvPrintIngInfo.MultiSelect = false;
            this.dgvPrintIngInfo.Name = "dgvPrintIngInfo";
            this.dgvPrintIngInfo.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Info;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvPrintIngInfo.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvPrintIngInfo.RowHeadersWidth = 40;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            this.dgvPrintIngInfo.RowsDefaultCellStyle = dataGridViewCellStyle4;
            this.dgvPrintIngInfo.RowTemplate.Height = 30;
            this.dgvPrintIngInfo.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvPrintIngInfo.Size = new System.Drawing.Size(1009, 320);
            this.dgvPrintIngInfo.TabIndex = 5;
            // 
            // ColIngInfoSoftId
            // 
            this.ColIngInfoSoftId.HeaderText = "企业ID";
            this.ColIngInfoSoftId.Name = "ColIngInfoSoftId";
            this.ColIngInfoSoftId.Visible = false;
            this.ColIngInfoSoftId.Width = 80;
            // 
            // ColIngInfoPrintId
            // 
            this.ColIngInfoPrintId.HeaderText = "批次号";
            this.ColIngInfoPrintId.Name = "ColIngInfoPrintId";
            this.ColIngInfoPrintId.Visible = false;
            // 
            // ColIngInfoSheetNo
            // 
            this.ColIngInfoSheetNo.HeaderText = "单号";
            this.ColIngInfoSheetNo.Name = "ColIngInfoSheetNo";
            this.ColIngInfoSheetNo.Visible = false;
            this.ColIngInfoSheetNo.Width = 120;
            // 
            // ColIngInfoCb
            // 
            this.ColIngInfoCb.HeaderText = "厨部编号";
            this.ColIngInfoCb.Name = "ColIngInfoCb";
            // 
            // ColIngInfoCbName
            // 
            this.ColIngInfoCbName.HeaderText = "厨部名称";
            this.ColIngInfoCbName.Name = "ColIngInfoCbName";
            // 
            // ColIngInfoSheetSort
            // 
            this.ColIngInfoSheetSort.HeaderText = "出品序号";
            this.ColIngInfoSheetSort.Name = "ColIngInfoSheetSort";
            this.ColIngInfoSheetSort.Visible = false;
            this.ColIngInfoSheetSort.Width = 80;
            // 
            // ColIngInfoDesk
            // 
            this.ColIngInfoDesk.HeaderText = "台位";
            this.ColIngInfoDesk.Name = "ColIngInfoDesk";
            this.ColIngInfoDesk.Visible = false;
            // 
            // ColIngInfoItemName
            // 
            this.ColIngInfoItemName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColIngInfoItemName.HeaderText = "出品名称";
            this.ColIngInfoItemName.Name = "ColIngInfoItemName";
            this.ColIngInfoItemName.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ColIngInfoItemName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColIngInfoPrintState
            // 
            this.ColIngInfoPrintState.HeaderText = "状态";
            this.ColIngInfoPrintState.Name = "ColIngInfoPrintState";
            this.ColIngInfoPrintState.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ColIngInfoPrintState.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColIngInfoPrintState.Width = 80;
            // 
            // ColIngInfoPrintMemo
            // 
            this.ColIngInfoPrintMemo.HeaderText = "打印结果";
            this.ColIngInfoPrintMemo.Name = "ColIngInfoPrintMemo";
            this.ColIngInfoPrintMemo.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ColIngInfoPrintMemo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColIngInfoPrintMemo.Width = 150;
            // 
            // ColIngInfoPrintDate
            // 
            this.ColIngInfoPrintDate.HeaderText = "打印时间";
            this.ColIngInfoPrintDate.Name = "ColIngInfoPrintDate";
            this.ColIngInfoPrintDate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ColIngInfoPrintDate.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColIngInfoPrintDate.Width = 150;
            // 
            // ColIngInfoPrintNum
            // 
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColIngInfoPrintNum.DefaultCellStyle = dataGridViewCellStyle5;
            this.ColIngInfoPrintNum.HeaderText = "打印次数";
            this.ColIngInfoPrintNum.Name = "ColIngInfoPrintNum";
            this.ColIngInfoPrintNum.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ColIngInfoPrintNum.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColIngInfoPrintNum.Width = 97;
            // 
            // ColIngInfoItemId
            // 
            this.ColIngInfoItemId.HeaderText = "ItemId";
            this.ColIngInfoItemId.Name = "ColIngInfoItemId";
            this.ColIngInfoItemId.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ColIngInfoItemId.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColIngInfoItemId.Visible = false;
            this.ColIngInfoItemId.Width = 90;
            // 
            // ColIngInfoSubQty
            // 
            this.ColIngInfoSubQty.HeaderText = "SubQty";
            this.ColIngInfoSubQty.Name = "ColIngInfoSubQty";
            this.ColIngInfoSubQty.Visible = false;
            // 
            // ColIngInfoUnitNo
            // 
            this.ColIngInfoUnitNo.HeaderText = "UnitNo";
            this.ColIngInfoUnitNo.Name = "ColIngInfoUnitNo";
            this.ColIngInfoUnitNo.Visible = false;
            // 
            // ColIngInfoRealPrc
            // 
            this.ColIngInfoRealPrc.HeaderText = "RealPrc";
            this.ColIngInfoRealPrc.Name = "ColIngInfoRealPrc";
            this.ColIngInfoRealPrc.Visible = false;
            // 
            // ColIngInfoSaleMan
            // 
            this.ColIngInfoSaleMan.HeaderText = "SaleMan";
            this.ColIngInfoSaleMan.Name = "ColIngInfoSaleMan";
            this.ColIngInfoSaleMan.Visible = false;
            // 
            // ColIngInfoIsItemcs
            // 
            this.ColIngInfoIsItemcs.HeaderText = "IsItemcs";
            this.ColIngInfoIsItemcs.Name = "ColIngInfoIsItemcs";
            this.ColIngInfoIsItemcs.Visible = false;
            // 
            // ColIngInfoIsPrint
            // 
            this.ColIngInfoIsPrint.HeaderText = "IsPrint";
            this.ColIngInfoIsPrint.Name = "ColIngInfoIsPrint";
            this.ColIngInfoIsPrint.Visible = false;
            // 
            // ColIngInfoIsPrimary
            // 
            this.ColIngInfoIsPrimary.HeaderText = "IsPrimary";
            this.ColIngInfoIsPrimary.Name = "ColIngInfoIsPrimary";
            this.ColIngInfoIsPrimary.Visible = false;
            // 
            // ColIngInfoSectNo
            // 
            this.ColIngInfoSectNo.HeaderText = "市别";
            this.ColIngInfoSectNo.Name = "ColIngInfoSectNo";
            this.ColIngInfoSectNo.Visible = false;
            // 
            // ColIngInfoServiceMan
            // 
            this.ColIngInfoServiceMan.HeaderText = "服务员";
            this.ColIngInfoServiceMan.Name = "ColIngInfoServiceMan";
            this.ColIngInfoServiceMan.Visible = false;
            // 
            // ColIngInfoRetMemo
            // 
            this.ColIngInfoRetMemo.HeaderText = "退品原因";
            this.ColIngInfoRetMemo.Name = "ColIngInfoRetMemo";
            this.ColIngInfoRetMemo.Visible = false;
            // 
            // dgvPrintIng
            // 
            this.dgvPrintIng.AllowUserToAddRows = false;
            this.dgvPrintIng.AllowUserToDeleteRows = false;
            this.dgvPrintIng.AllowUserToOrderColumns = true;
            this.dgvPrintIng.AllowUserToResizeColumns = false;
            this.dgvPrintIng.AllowUserToResizeRows = false;
            this.dgvPrintIng.BackgroundColor = System.Drawing.Color.White;
            this.dgvPrintIng.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvPrintIng.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgvPrintIng.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(73)))), ((int)(((byte)(86)))));
            dataGridViewCellStyle6.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(235)))), ((int)(((byte)(226)))));
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvPrintIng.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.dgvPrintIng.ColumnHeadersHeight = 40;
            this.dgvPrintIng.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColIngSoftId,
            this.ColIngPrintId,
            this.ColIngSheetNo,
            this.ColIngDesk,
            this.ColIngPrintType,
            this.ColIngSectNo,
            this.ColIngSectName,
            this.ColIngServiceMan,
            this.ColIngPrintState,
            this.ColIngPrintTypeNo});
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle7.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle7.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle7.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(63)))), ((int)(((byte)(63)))), ((int)(((byte)(63)))));
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.SystemColors.Info;
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvPrintIng.DefaultCellStyle = dataGridViewCellStyle7;
            this.dgvPrintIng.EnableHeadersVisualStyles = false;
            this.dgvPrintIng.Location = new System.Drawing.Point(0, 2);
            this.dgvPrintIng.MultiSelect = false;
            this.dgvPrintIng.Name = "dgvPrintIng";
            this.dgvPrintIng.ReadOnly = true;
            this.dgvPrintIng.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle8.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle8.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle8.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle8.SelectionBackColor = System.Drawing.SystemColors.Info;
            dataGridViewCellStyle8.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvPrintIng.RowHeadersDefaultCellStyle = dataGridViewCellStyle8;
            this.dgvPrintIng.RowHeadersWidth = 40;
            dataGridViewCellStyle9.BackColor = System.Drawing.SystemColors.Control;
            this.dgvPrintIng.RowsDefaultCellStyle = dataGridViewCellStyle9;
            this.dgvPrintIng.RowTemplate.Height = 30;
            this.dgvPrintIng.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvPrintIng.Size = new System.Drawing.Size(1009, 300);
            this.dgvPrintIng.TabIndex = 4;
            this.dgvPrintIng.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvPrintIng_CellFormatting);
            this.dgvPrintIng.SelectionChanged += new System.EventHandler(this.dgvPrintIng_SelectionChanged);
            // 
            // ColIngSoftId
            // 
            this.ColIngSoftId.HeaderText = "企业ID";
            this.ColIngSoftId.Name = "ColIngSoftId";
            this.ColIngSoftId.ReadOnly = true;
            this.ColIngSoftId.Visible = false;
            this.ColIngSoftId.Width = 80;
            // 
            // ColIngPrintId
            // 
            this.ColIngPrintId.HeaderText = "批次号";
            this.ColIngPrintId.Name = "ColIngPrintId";
            this.ColIngPrintId.ReadOnly = true;
            // 
            // ColIngSheetNo
            // 
            this.ColIngSheetNo.HeaderText = "单号";
            this.ColIngSheetNo.Name = "ColIngSheetNo";
            this.ColIngSheetNo.ReadOnly = true;
            this.ColIngSheetNo.Width = 200;
            // 
            // ColIngDesk
            // 
            this.ColIngDesk.HeaderText = "台位";
            this.ColIngDesk.Name = "ColIngDesk";
            this.ColIngDesk.ReadOnly = true;
            // 
            // ColIngPrintType
            // 
            this.ColIngPrintType.HeaderText = "单据类型";
            this.ColIngPrintType.Name = "ColIngPrintType";
            this.ColIngPrintType.ReadOnly = true;
            this.ColIngPrintType.Width = 150;
            // 
            // ColIngSectNo
            // 
            this.ColIngSectNo.HeaderText = "市别编号";
            this.ColIngSectNo.Name = "ColIngSectNo";
            this.ColIngSectNo.ReadOnly = true;
            this.ColIngSectNo.Visible = false;
            // 
            // ColIngSectName
            // 
            this.ColIngSectName.HeaderText = "市别";
            this.ColIngSectName.Name = "ColIngSectName";
            this.ColIngSectName.ReadOnly = true;
            this.ColIngSectName.Width = 150;
            // 
            // ColIngServiceMan
            // 
            this.ColIngServiceMan.HeaderText = "服务员";
            this.ColIngServiceMan.Name = "ColIngServiceMan";
            this.ColIngServiceMan.ReadOnly = true;
            this.ColIngServiceMan.Visible = false;
            // 
            // ColIngPrintState
            // 
            this.ColIngPrintState.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColIngPrintState.HeaderText = "状态";
            this.ColIngPrintState.Name = "ColIngPrintState";
            this.ColIngPrintState.ReadOnly = true;
            this.ColIngPrintState.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ColIngPrintState.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColIngPrintTypeNo
            // 
            this.ColIngPrintTypeNo.HeaderText = "单据类型编号";
            this.ColIngPrintTypeNo.Name = "ColIngPrintTypeNo";
            this.ColIngPrintTypeNo.ReadOnly = true;
            this.ColIngPrintTypeNo.Visible = false;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.chkNewSelAll);
            this.tabPage3.Controls.Add(this.dgvPrintNewInfo);
            this.tabPage3.Controls.Add(this.dgvPrintNew);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(1009, 624);
            this.tabPage3.TabIndex = 1;
            this.tabPage3.Text = "待打印";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // chkNewSelAll
            // 
            this.chkNewSelAll.AutoSize = true;
            this.chkNewSelAll.Location = new System.Drawing.Point(68, 16);
            this.chkNewSelAll.Name = "chkNewSelAll";
            this.chkNewSelAll.Size = new System.Drawing.Size(15, 14);
            this.chkNewSelAll.TabIndex = 23;
            this.chkNewSelAll.UseVisualStyleBackColor = true;
            this.chkNewSelAll.CheckedChanged += new System.EventHandler(this.chkNewSelAll_CheckedChanged);
            // 
            // dgvPrintNewInfo
            // 
            this.dgvPrintNewInfo.AllowUserToAddRows = false;
            this.dgvPrintNewInfo.AllowUserToDeleteRows = false;
            this.dgvPrintNewInfo.AllowUserToOrderColumns = true;
            this.dgvPrintNewInfo.AllowUserToResizeColumns = false;
            this.dgvPrintNewInfo.AllowUserToResizeRows = false;
            this.dgvPrintNewInfo.BackgroundColor = System.Drawing.Color.White;
            this.dgvPrintNewInfo.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvPrintNewInfo.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgvPrintNewInfo.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle10.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(73)))), ((int)(((byte)(86)))));
            dataGridViewCellStyle10.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle10.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle10.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(235)))), ((int)(((byte)(226)))));
            dataGridViewCellStyle10.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle10.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvPrintNewInfo.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle10;
            this.dgvPrintNewInfo.ColumnHeadersHeight = 40;
            this.dgvPrintNewInfo.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColNewInfoSoftId,
            this.ColNewInfoPrintId,
            this.ColNewInfoSheetNo,
            this.ColNewInfoCb,
            this.ColNewInfoCbName,
            this.ColNewInfoSheetSort,
            this.ColNewInfoDesk,
            this.ColNewInfoItemName,
            this.ColNewInfoPrintState,
            this.ColNewInfoPrintMemo,
            this.ColNewInfoPrintDate,
            this.ColNewInfoPrintNum,
            this.ColNewInfoItemId,
            this.ColNewInfoSubQty,
            this.ColNewInfoUnitNo,
            this.ColNewInfoRealPrc,
            this.ColNewInfoSaleMan,
            this.ColNewInfoIsItemcs,
            this.ColNewInfoIsPrint,
            this.ColNewInfoIsPrimary,
            this.ColNewInfoSectNo,
            this.ColNewInfoServiceMan,
            this.ColNewInfoRetMemo});
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle11.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle11.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle11.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(63)))), ((int)(((byte)(63)))), ((int)(((byte)(63)))));
            dataGridViewCellStyle11.SelectionBackColor = System.Drawing.SystemColors.Info;
            dataGridViewCellStyle11.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle11.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvPrintNewInfo.DefaultCellStyle = dataGridViewCellStyle11;
            this.dgvPrintNewInfo.EnableHeadersVisualStyles = false;
            this.dgvPrintNewInfo.Location = new System.Drawing.Point(0, 317);
            this.dgvPrintNewInfo.MultiSelect = false;
            this.dgvPrintNewInfo.Name = "dgvPrintNewInfo";
            this.dgvPrintNewInfo.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle12.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle12.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle12.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle12.SelectionBackColor = System.Drawing.SystemColors.Info;
            dataGridViewCellStyle12.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle12.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvPrintNewInfo.RowHeadersDefaultCellStyle = dataGridViewCellStyle12;
            this.dgvPrintNewInfo.RowHeadersWidth = 40;
            dataGridViewCellStyle13.BackColor = System.Drawing.SystemColors.Control;
            this.dgvPrintNewInfo.RowsDefaultCellStyle = dataGridViewCellStyle13;
            this.dgvPrintNewInfo.RowTemplate.Height = 30;
            this.dgvPrintNewInfo.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvPrintNewInfo.Size = new System.Drawing.Size(1009, 320);
            this.dgvPrintNewInfo.TabIndex = 19;
            this.dgvPrintNewInfo.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvPrintNewInfo_CellFormatting);
            // 
            // ColNewInfoSoftId
            // 
            this.ColNewInfoSoftId.HeaderText = "企业ID";
            this.ColNewInfoSoftId.Name = "ColNewInfoSoftId";
            this.ColNewInfoSoftId.Visible = false;
            this.ColNewInfoSoftId.Width = 80;
            // 
            // ColNewInfoPrintId
            // 
            this.ColNewInfoPrintId.HeaderText = "批次号";
            this.ColNewInfoPrintId.Name = "ColNewInfoPrintId";
            this.ColNewInfoPrintId.Visible = false;
            // 
            // ColNewInfoSheetNo
            // 
            this.ColNewInfoSheetNo.HeaderText = "单号";
            this.ColNewInfoSheetNo.Name = "ColNewInfoSheetNo";
            this.ColNewInfoSheetNo.Visible = false;
            this.ColNewInfoSheetNo.Width = 110;
            // 
            // ColNewInfoCb
            // 
            this.ColNewInfoCb.HeaderText = "厨部编号";
            this.ColNewInfoCb.Name = "ColNewInfoCb";
            // 
            // ColNewInfoCbName
            // 
            this.ColNewInfoCbName.HeaderText = "厨部名称";
            this.ColNewInfoCbName.Name = "ColNewInfoCbName";
            // 
            // ColNewInfoSheetSort
            // 
            this.ColNewInfoSheetSort.HeaderText = "出品序号";
            this.ColNewInfoSheetSort.Name = "ColNewInfoSheetSort";
            this.ColNewInfoSheetSort.Visible = false;
            this.ColNewInfoSheetSort.Width = 80;
            // 
            // ColNewInfoDesk
            // 
            this.ColNewInfoDesk.HeaderText = "台位";
            this.ColNewInfoDesk.Name = "ColNewInfoDesk";
            this.ColNewInfoDesk.Visible = false;
            this.ColNewInfoDesk.Width = 80;
            // 
            // ColNewInfoItemName
            // 
            this.ColNewInfoItemName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColNewInfoItemName.HeaderText = "出品名称";
            this.ColNewInfoItemName.Name = "ColNewInfoItemName";
            this.ColNewInfoItemName.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ColNewInfoItemName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColNewInfoPrintState
            // 
            this.ColNewInfoPrintState.HeaderText = "状态";
            this.ColNewInfoPrintState.Name = "ColNewInfoPrintState";
            this.ColNewInfoPrintState.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ColNewInfoPrintState.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColNewInfoPrintState.Width = 80;
            // 
            // ColNewInfoPrintMemo
            // 
            this.ColNewInfoPrintMemo.HeaderText = "打印结果";
            this.ColNewInfoPrintMemo.Name = "ColNewInfoPrintMemo";
            this.ColNewInfoPrintMemo.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ColNewInfoPrintMemo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColNewInfoPrintMemo.Width = 150;
            // 
            // ColNewInfoPrintDate
            // 
            this.ColNewInfoPrintDate.HeaderText = "打印时间";
            this.ColNewInfoPrintDate.Name = "ColNewInfoPrintDate";
            this.ColNewInfoPrintDate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ColNewInfoPrintDate.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColNewInfoPrintDate.Width = 150;
            // 
            // ColNewInfoPrintNum
            // 
            dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColNewInfoPrintNum.DefaultCellStyle = dataGridViewCellStyle14;
            this.ColNewInfoPrintNum.HeaderText = "打印次数";
            this.ColNewInfoPrintNum.Name = "ColNewInfoPrintNum";
            this.ColNewInfoPrintNum.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ColNewInfoPrintNum.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColNewInfoPrintNum.Width = 97;
            // 
            // ColNewInfoItemId
            // 
            this.ColNewInfoItemId.HeaderText = "ItemId";
            this.ColNewInfoItemId.Name = "ColNewInfoItemId";
            this.ColNewInfoItemId.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ColNewInfoItemId.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColNewInfoItemId.Visible = false;
            this.ColNewInfoItemId.Width = 90;
            // 
            // ColNewInfoSubQty
            // 
            this.ColNewInfoSubQty.HeaderText = "SubQty";
            this.ColNewInfoSubQty.Name = "ColNewInfoSubQty";
            this.ColNewInfoSubQty.Visible = false;
            // 
            // ColNewInfoUnitNo
            // 
            this.ColNewInfoUnitNo.HeaderText = "UnitNo";
            this.ColNewInfoUnitNo.Name = "ColNewInfoUnitNo";
            this.ColNewInfoUnitNo.Visible = false;
            // 
            // ColNewInfoRealPrc
            // 
            this.ColNewInfoRealPrc.HeaderText = "RealPrc";
            this.ColNewInfoRealPrc.Name = "ColNewInfoRealPrc";
            this.ColNewInfoRealPrc.Visible = false;
            // 
            // ColNewInfoSaleMan
            // 
            this.ColNewInfoSaleMan.HeaderText = "SaleMan";
            this.ColNewInfoSaleMan.Name = "ColNewInfoSaleMan";
            this.ColNewInfoSaleMan.Visible = false;
            // 
            // ColNewInfoIsItemcs
            // 
            this.ColNewInfoIsItemcs.HeaderText = "IsItemcs";
            this.ColNewInfoIsItemcs.Name = "ColNewInfoIsItemcs";
            this.ColNewInfoIsItemcs.Visible = false;
            // 
            // ColNewInfoIsPrint
            // 
            this.ColNewInfoIsPrint.HeaderText = "IsPrint";
            this.ColNewInfoIsPrint.Name = "ColNewInfoIsPrint";
            this.ColNewInfoIsPrint.Visible = false;
            // 
            // ColNewInfoIsPrimary
            // 
            this.ColNewInfoIsPrimary.HeaderText = "IsPrimary";
            this.ColNewInfoIsPrimary.Name = "ColNewInfoIsPrimary";
            this.ColNewInfoIsPrimary.Visible = false;
            // 
            // ColNewInfoSectNo
            // 
            this.ColNewInfoSectNo.HeaderText = "市别";
            this.ColNewInfoSectNo.Name = "ColNewInfoSectNo";
            this.ColNewInfoSectNo.Visible = false;
            // 
            // ColNewInfoServiceMan
            // 
            this.ColNewInfoServiceMan.HeaderText = "服务员";
            this.ColNewInfoServiceMan.Name = "ColNewInfoServiceMan";
            this.ColNewInfoServiceMan.Visible = false;
            // 
            // ColNewInfoRetMemo
            // 
            this.ColNewInfoRetMemo.HeaderText = "退品原因";
            this.ColNewInfoRetMemo.Name = "ColNewInfoRetMemo";
            this.ColNewInfoRetMemo.Visible = false;
            // 
            // dgvPrintNew
            // 
            this.dgvPrintNew.AllowUserToAddRows = false;
            this.dgvPrintNew.AllowUserToDeleteRows = false;
            this.dgvPrintNew.AllowUserToOrderColumns = true;
            this.dgvPrintNew.AllowUserToResizeColumns = false;
            this.dgvPrintNew.AllowUserToResizeRows = false;
            this.dgvPrintNew.BackgroundColor = System.Drawing.Color.White;
            this.dgvPrintNew.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvPrintNew.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgvPrintNew.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle15.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(73)))), ((int)(((byte)(86)))));
            dataGridViewCellStyle15.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle15.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle15.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(235)))), ((int)(((byte)(226)))));
            dataGridViewCellStyle15.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle15.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvPrintNew.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle15;
            this.dgvPrintNew.ColumnHeadersHeight = 40;
            this.dgvPrintNew.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColNewSeleded,
            this.ColNewSoftId,
            this.ColNewPrintId,
            this.ColNewSheetNo,
            this.ColNewDesk,
            this.ColNewPrintType,
            this.ColNewSectNo,
            this.ColNewSectName,
            this.ColNewServiceMan,
            this.ColNewPrintState,
            this.ColNewPrintTypeNo,
            this.order_type,
            this.tablet_no});
            dataGridViewCellStyle16.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle16.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle16.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle16.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(63)))), ((int)(((byte)(63)))), ((int)(((byte)(63)))));
            dataGridViewCellStyle16.SelectionBackColor = System.Drawing.SystemColors.Info;
            dataGridViewCellStyle16.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle16.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvPrintNew.DefaultCellStyle = dataGridViewCellStyle16;
            this.dgvPrintNew.EnableHeadersVisualStyles = false;
            this.dgvPrintNew.Location = new System.Drawing.Point(0, 2);
            this.dgvPrintNew.MultiSelect = false;
            this.dgvPrintNew.Name = "dgvPrintNew";
            this.dgvPrintNew.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle17.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle17.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle17.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle17.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle17.SelectionBackColor = System.Drawing.SystemColors.Info;
            dataGridViewCellStyle17.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle17.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvPrintNew.RowHeadersDefaultCellStyle = dataGridViewCellStyle17;
            this.dgvPrintNew.RowHeadersWidth = 50;
            dataGridViewCellStyle18.BackColor = System.Drawing.SystemColors.Control;
            this.dgvPrintNew.RowsDefaultCellStyle = dataGridViewCellStyle18;
            this.dgvPrintNew.RowTemplate.Height = 30;
            this.dgvPrintNew.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvPrintNew.Size = new System.Drawing.Size(1009, 300);
            this.dgvPrintNew.TabIndex = 18;
            this.dgvPrintNew.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvPrintNew_CellFormatting);
            this.dgvPrintNew.SelectionChanged += new System.EventHandler(this.dgvPrintNew_SelectionChanged);
            // 
            // ColNewSeleded
            // 
            this.ColNewSeleded.HeaderText = "";
            this.ColNewSeleded.Name = "ColNewSeleded";
            this.ColNewSeleded.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ColNewSeleded.Width = 50;
            // 
            // ColNewSoftId
            // 
            this.ColNewSoftId.HeaderText = "企业ID";
            this.ColNewSoftId.Name = "ColNewSoftId";
            this.ColNewSoftId.Visible = false;
            this.ColNewSoftId.Width = 80;
            // 
            // ColNewPrintId
            // 
            this.ColNewPrintId.HeaderText = "批次号";
            this.ColNewPrintId.Name = "ColNewPrintId";
            // 
            // ColNewSheetNo
            // 
            this.ColNewSheetNo.HeaderText = "单号";
            this.ColNewSheetNo.Name = "ColNewSheetNo";
            this.ColNewSheetNo.Width = 200;
            // 
            // ColNewDesk
            // 
            this.ColNewDesk.HeaderText = "台位";
            this.ColNewDesk.Name = "ColNewDesk";
            // 
            // ColNewPrintType
            // 
            this.ColNewPrintType.HeaderText = "单据类型";
            this.ColNewPrintType.Name = "ColNewPrintType";
            this.ColNewPrintType.Width = 150;
            // 
            // ColNewSectNo
            // 
            this.ColNewSectNo.HeaderText = "市别编号";
            this.ColNewSectNo.Name = "ColNewSectNo";
            this.ColNewSectNo.Visible = false;
            // 
            // ColNewSectName
            // 
            this.ColNewSectName.HeaderText = "市别";
            this.ColNewSectName.Name = "ColNewSectName";
            this.ColNewSectName.Width = 150;
            // 
            // ColNewServiceMan
            // 
            this.ColNewServiceMan.HeaderText = "服务员";
            this.ColNewServiceMan.Name = "ColNewServiceMan";
            this.ColNewServiceMan.Visible = false;
            // 
            // ColNewPrintState
            // 
            this.ColNewPrintState.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColNewPrintState.HeaderText = "状态";
            this.ColNewPrintState.Name = "ColNewPrintState";
            this.ColNewPrintState.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ColNewPrintState.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColNewPrintTypeNo
            // 
            this.ColNewPrintTypeNo.HeaderText = "单据类型编号";
            this.ColNewPrintTypeNo.Name = "ColNewPrintTypeNo";
            this.ColNewPrintTypeNo.Visible = false;
            // 
            // order_type
            // 
            this.order_type.HeaderText = "订单类型";
            this.order_type.Name = "order_type";
            this.order_type.Visible = false;
            // 
            // tablet_no
            // 
            this.tablet_no.HeaderText = "牌号";
            this.tablet_no.Name = "tablet_no";
            this.tablet_no.Visible = false;
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.panelEx1);
            this.tabPage4.Controls.Add(this.chkFinishSelAll);
            this.tabPage4.Controls.Add(this.dgvPrintFinishInfo);
            this.tabPage4.Controls.Add(this.dgvPrintFinish);
            this.tabPage4.Location = new System.Drawing.Point(4, 22);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Size = new System.Drawing.Size(1009, 624);
            this.tabPage4.TabIndex = 2;
            this.tabPage4.Text = "已完成";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // panelEx1
            // 
            this.panelEx1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx1.Controls.Add(this.btnQueryFinish);
            this.panelEx1.Controls.Add(this.DateTimeEnd);
            this.panelEx1.Controls.Add(this.label14);
            this.panelEx1.Controls.Add(this.DateTimeStart);
            this.panelEx1.Controls.Add(this.label3);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEx1.Location = new System.Drawing.Point(0, 0);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(1009, 38);
            this.panelEx1.TabIndex = 23;
            // 
            // btnQueryFinish
            // 
            this.btnQueryFinish.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.btnQueryFinish.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnQueryFinish.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Blue;
            this.btnQueryFinish.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(104)))), ((int)(((byte)(164)))), ((int)(((byte)(245)))));
            this.btnQueryFinish.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(125)))), ((int)(((byte)(214)))));
            this.btnQueryFinish.ButtonText = "查 询";
            this.btnQueryFinish.buttonValue = null;
            this.btnQueryFinish.CornerRadius = 8;
            this.btnQueryFinish.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnQueryFinish.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnQueryFinish.ForeFont = new System.Drawing.Font("微软雅黑", 10.5F);
            this.btnQueryFinish.Grp = 2;
            this.btnQueryFinish.Location = new System.Drawing.Point(512, 1);
            this.btnQueryFinish.Name = "btnQueryFinish";
            this.btnQueryFinish.Size = new System.Drawing.Size(73, 35);
            this.btnQueryFinish.TabIndex = 209;
            this.btnQueryFinish.TabStop = false;
            this.btnQueryFinish.Text = "落单";
            this.btnQueryFinish.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnQueryFinish.UseVisualStyleBackColor = false;
            this.btnQueryFinish.Click += new System.EventHandler(this.btnQueryFinish_Click);
            // 
            // DateTimeEnd
            // 
            this.DateTimeEnd.CalendarFont = new System.Drawing.Font("微软雅黑", 16F);
            this.DateTimeEnd.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.DateTimeEnd.Location = new System.Drawing.Point(334, 4);
            this.DateTimeEnd.Name = "DateTimeEnd";
            this.DateTimeEnd.Size = new System.Drawing.Size(159, 29);
            this.DateTimeEnd.TabIndex = 208;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label14.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.label14.Location = new System.Drawing.Point(286, 8);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(42, 21);
            this.label14.TabIndex = 207;
            this.label14.Text = "至：";
            // 
            // DateTimeStart
            // 
            this.DateTimeStart.CalendarFont = new System.Drawing.Font("微软雅黑", 16F);
            this.DateTimeStart.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.DateTimeStart.Location = new System.Drawing.Point(117, 4);
            this.DateTimeStart.Name = "DateTimeStart";
            this.DateTimeStart.Size = new System.Drawing.Size(162, 29);
            this.DateTimeStart.TabIndex = 206;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.label3.Location = new System.Drawing.Point(21, 8);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(90, 21);
            this.label3.TabIndex = 205;
            this.label3.Text = "开始日期：";
            // 
            // chkFinishSelAll
            // 
            this.chkFinishSelAll.AutoSize = true;
            this.chkFinishSelAll.Location = new System.Drawing.Point(67, 57);
            this.chkFinishSelAll.Name = "chkFinishSelAll";
            this.chkFinishSelAll.Size = new System.Drawing.Size(15, 14);
            this.chkFinishSelAll.TabIndex = 22;
            this.chkFinishSelAll.UseVisualStyleBackColor = true;
            this.chkFinishSelAll.CheckedChanged += new System.EventHandler(this.chkFinishSelAll_CheckedChanged);
            // 
            // dgvPrintFinishInfo
            // 
            this.dgvPrintFinishInfo.AllowUserToAddRows = false;
            this.dgvPrintFinishInfo.AllowUserToDeleteRows = false;
            this.dgvPrintFinishInfo.AllowUserToOrderColumns = true;
            this.dgvPrintFinishInfo.AllowUserToResizeColumns = false;
            this.dgvPrintFinishInfo.AllowUserToResizeRows = false;
            this.dgvPrintFinishInfo.BackgroundColor = System.Drawing.Color.White;
            this.dgvPrintFinishInfo.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvPrintFinishInfo.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgvPrintFinishInfo.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle19.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle19.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(73)))), ((int)(((byte)(86)))));
            dataGridViewCellStyle19.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle19.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle19.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(235)))), ((int)(((byte)(226)))));
            dataGridViewCellStyle19.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle19.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvPrintFinishInfo.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle19;
            this.dgvPrintFinishInfo.ColumnHeadersHeight = 40;
            this.dgvPrintFinishInfo.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColFinishInfoSoftId,
            this.ColFinishInfoPrintId,
            this.ColFinishInfoSheetNo,
            this.ColFinishInfoCb,
            this.ColFinishInfoCbName,
            this.ColFinishInfoSheetSort,
            this.ColFinishInfoDesk,
            this.ColFinishInfoItemName,
            this.ColFinishInfoPrintState,
            this.ColFinishInfoPrintMemo,
            this.ColFinishInfoPrintDate,
            this.ColFinishInfoPrintNum,
            this.ColFinishInfoItemId,
            this.ColFinishInfoSubQty,
            this.ColFinishInfoUnitNo,
            this.ColFinishInfoRealPrc,
            this.ColFinishInfoSaleMan,
            this.ColFinishInfoIsItemcs,
            this.ColFinishInfoIsPrint,
            this.ColFinishInfoIsPrimary,
            this.ColFinishInfoSectNo,
            this.ColFinishInfoServiceMan,
            this.ColFinishInfoRetMemo});
            dataGridViewCellStyle20.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle20.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle20.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle20.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(63)))), ((int)(((byte)(63)))), ((int)(((byte)(63)))));
            dataGridViewCellStyle20.SelectionBackColor = System.Drawing.SystemColors.Info;
            dataGridViewCellStyle20.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle20.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvPrintFinishInfo.DefaultCellStyle = dataGridViewCellStyle20;
            this.dgvPrintFinishInfo.EnableHeadersVisualStyles = false;
            this.dgvPrintFinishInfo.Location = new System.Drawing.Point(0, 317);
            this.dgvPrintFinishInfo.MultiSelect = false;
            this.dgvPrintFinishInfo.Name = "dgvPrintFinishInfo";
            this.dgvPrintFinishInfo.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle21.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle21.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle21.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle21.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle21.SelectionBackColor = System.Drawing.SystemColors.Info;
            dataGridViewCellStyle21.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle21.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvPrintFinishInfo.RowHeadersDefaultCellStyle = dataGridViewCellStyle21;
            this.dgvPrintFinishInfo.RowHeadersWidth = 40;
            dataGridViewCellStyle22.BackColor = System.Drawing.SystemColors.Control;
            this.dgvPrintFinishInfo.RowsDefaultCellStyle = dataGridViewCellStyle22;
            this.dgvPrintFinishInfo.RowTemplate.Height = 30;
            this.dgvPrintFinishInfo.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvPrintFinishInfo.Size = new System.Drawing.Size(1009, 304);
            this.dgvPrintFinishInfo.TabIndex = 19;
            this.dgvPrintFinishInfo.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvPrintFinishInfo_CellFormatting);
            // 
            // ColFinishInfoSoftId
            // 
            this.ColFinishInfoSoftId.HeaderText = "企业ID";
            this.ColFinishInfoSoftId.Name = "ColFinishInfoSoftId";
            this.ColFinishInfoSoftId.Visible = false;
            this.ColFinishInfoSoftId.Width = 80;
            // 
            // ColFinishInfoPrintId
            // 
            this.ColFinishInfoPrintId.HeaderText = "批次号";
            this.ColFinishInfoPrintId.Name = "ColFinishInfoPrintId";
            this.ColFinishInfoPrintId.Visible = false;
            // 
            // ColFinishInfoSheetNo
            // 
            this.ColFinishInfoSheetNo.HeaderText = "单号";
            this.ColFinishInfoSheetNo.Name = "ColFinishInfoSheetNo";
            this.ColFinishInfoSheetNo.Visible = false;
            this.ColFinishInfoSheetNo.Width = 110;
            // 
            // ColFinishInfoCb
            // 
            this.ColFinishInfoCb.HeaderText = "厨部编号";
            this.ColFinishInfoCb.Name = "ColFinishInfoCb";
            // 
            // ColFinishInfoCbName
            // 
            this.ColFinishInfoCbName.HeaderText = "厨部名称";
            this.ColFinishInfoCbName.Name = "ColFinishInfoCbName";
            // 
            // ColFinishInfoSheetSort
            // 
            this.ColFinishInfoSheetSort.HeaderText = "出品序号";
            this.ColFinishInfoSheetSort.Name = "ColFinishInfoSheetSort";
            this.ColFinishInfoSheetSort.Visible = false;
            this.ColFinishInfoSheetSort.Width = 80;
            // 
            // ColFinishInfoDesk
            // 
            this.ColFinishInfoDesk.HeaderText = "台位";
            this.ColFinishInfoDesk.Name = "ColFinishInfoDesk";
            this.ColFinishInfoDesk.Visible = false;
            this.ColFinishInfoDesk.Width = 80;
            // 
            // ColFinishInfoItemName
            // 
            this.ColFinishInfoItemName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColFinishInfoItemName.HeaderText = "出品名称";
            this.ColFinishInfoItemName.Name = "ColFinishInfoItemName";
            this.ColFinishInfoItemName.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ColFinishInfoItemName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColFinishInfoPrintState
            // 
            this.ColFinishInfoPrintState.HeaderText = "状态";
            this.ColFinishInfoPrintState.Name = "ColFinishInfoPrintState";
            this.ColFinishInfoPrintState.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ColFinishInfoPrintState.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColFinishInfoPrintState.Width = 80;
            // 
            // ColFinishInfoPrintMemo
            // 
            this.ColFinishInfoPrintMemo.HeaderText = "打印结果";
            this.ColFinishInfoPrintMemo.Name = "ColFinishInfoPrintMemo";
            this.ColFinishInfoPrintMemo.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ColFinishInfoPrintMemo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColFinishInfoPrintMemo.Width = 150;
            // 
            // ColFinishInfoPrintDate
            // 
            this.ColFinishInfoPrintDate.HeaderText = "打印时间";
            this.ColFinishInfoPrintDate.Name = "ColFinishInfoPrintDate";
            this.ColFinishInfoPrintDate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ColFinishInfoPrintDate.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColFinishInfoPrintDate.Width = 150;
            // 
            // ColFinishInfoPrintNum
            // 
            dataGridViewCellStyle23.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColFinishInfoPrintNum.DefaultCellStyle = dataGridViewCellStyle23;
            this.ColFinishInfoPrintNum.HeaderText = "打印次数";
            this.ColFinishInfoPrintNum.Name = "ColFinishInfoPrintNum";
            this.ColFinishInfoPrintNum.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ColFinishInfoPrintNum.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColFinishInfoPrintNum.Width = 97;
            // 
            // ColFinishInfoItemId
            // 
            this.ColFinishInfoItemId.HeaderText = "ItemId";
            this.ColFinishInfoItemId.Name = "ColFinishInfoItemId";
            this.ColFinishInfoItemId.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ColFinishInfoItemId.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColFinishInfoItemId.Visible = false;
            this.ColFinishInfoItemId.Width = 90;
            // 
            // ColFinishInfoSubQty
            // 
            this.ColFinishInfoSubQty.HeaderText = "SubQty";
            this.ColFinishInfoSubQty.Name = "ColFinishInfoSubQty";
            this.ColFinishInfoSubQty.Visible = false;
            // 
            // ColFinishInfoUnitNo
            // 
            this.ColFinishInfoUnitNo.HeaderText = "UnitNo";
            this.ColFinishInfoUnitNo.Name = "ColFinishInfoUnitNo";
            this.ColFinishInfoUnitNo.Visible = false;
            // 
            // ColFinishInfoRealPrc
            // 
            this.ColFinishInfoRealPrc.HeaderText = "RealPrc";
            this.ColFinishInfoRealPrc.Name = "ColFinishInfoRealPrc";
            this.ColFinishInfoRealPrc.Visible = false;
            // 
            // ColFinishInfoSaleMan
            // 
            this.ColFinishInfoSaleMan.HeaderText = "SaleMan";
            this.ColFinishInfoSaleMan.Name = "ColFinishInfoSaleMan";
            this.ColFinishInfoSaleMan.Visible = false;
            // 
            // ColFinishInfoIsItemcs
            // 
            this.ColFinishInfoIsItemcs.HeaderText = "IsItemcs";
            this.ColFinishInfoIsItemcs.Name = "ColFinishInfoIsItemcs";
            this.ColFinishInfoIsItemcs.Visible = false;
            // 
            // ColFinishInfoIsPrint
            // 
            this.ColFinishInfoIsPrint.HeaderText = "IsPrint";
            this.ColFinishInfoIsPrint.Name = "ColFinishInfoIsPrint";
            this.ColFinishInfoIsPrint.Visible = false;
            // 
            // ColFinishInfoIsPrimary
            // 
            this.ColFinishInfoIsPrimary.HeaderText = "IsPrimary";
            this.ColFinishInfoIsPrimary.Name = "ColFinishInfoIsPrimary";
            this.ColFinishInfoIsPrimary.Visible = false;
            // 
            // ColFinishInfoSectNo
            // 
            this.ColFinishInfoSectNo.HeaderText = "市别";
            this.ColFinishInfoSectNo.Name = "ColFinishInfoSectNo";
            this.ColFinishInfoSectNo.Visible = false;
            // 
            // ColFinishInfoServiceMan
            // 
            this.ColFinishInfoServiceMan.HeaderText = "服务员";
            this.ColFinishInfoServiceMan.Name = "ColFinishInfoServiceMan";
            this.ColFinishInfoServiceMan.Visible = false;
            // 
            // ColFinishInfoRetMemo
            // 
            this.ColFinishInfoRetMemo.HeaderText = "退品原因";
            this.ColFinishInfoRetMemo.Name = "ColFinishInfoRetMemo";
            this.ColFinishInfoRetMemo.Visible = false;
            // 
            // dgvPrintFinish
            // 
            this.dgvPrintFinish.AllowUserToAddRows = false;
            this.dgvPrintFinish.AllowUserToDeleteRows = false;
            this.dgvPrintFinish.AllowUserToOrderColumns = true;
            this.dgvPrintFinish.AllowUserToResizeColumns = false;
            this.dgvPrintFinish.AllowUserToResizeRows = false;
            this.dgvPrintFinish.BackgroundColor = System.Drawing.Color.White;
            this.dgvPrintFinish.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvPrintFinish.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgvPrintFinish.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle24.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle24.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(73)))), ((int)(((byte)(86)))));
            dataGridViewCellStyle24.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle24.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle24.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(235)))), ((int)(((byte)(226)))));
            dataGridViewCellStyle24.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle24.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvPrintFinish.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle24;
            this.dgvPrintFinish.ColumnHeadersHeight = 40;
            this.dgvPrintFinish.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColFinishSeleded,
            this.ColFinishSoftId,
            this.ColFinishPrintId,
            this.ColFinishSheetNo,
            this.ColFinishDesk,
            this.ColFinishPrintType,
            this.ColFinishSectNo,
            this.ColFinishSectName,
            this.ColFinishServiceMan,
            this.ColFinishPrintState,
            this.ColFinishPrintTypeNo});
            dataGridViewCellStyle25.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle25.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle25.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle25.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(63)))), ((int)(((byte)(63)))), ((int)(((byte)(63)))));
            dataGridViewCellStyle25.SelectionBackColor = System.Drawing.SystemColors.Info;
            dataGridViewCellStyle25.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle25.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvPrintFinish.DefaultCellStyle = dataGridViewCellStyle25;
            this.dgvPrintFinish.EnableHeadersVisualStyles = false;
            this.dgvPrintFinish.Location = new System.Drawing.Point(1, 42);
            this.dgvPrintFinish.MultiSelect = false;
            this.dgvPrintFinish.Name = "dgvPrintFinish";
            this.dgvPrintFinish.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle26.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle26.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle26.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle26.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle26.SelectionBackColor = System.Drawing.SystemColors.Info;
            dataGridViewCellStyle26.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle26.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvPrintFinish.RowHeadersDefaultCellStyle = dataGridViewCellStyle26;
            this.dgvPrintFinish.RowHeadersWidth = 50;
            dataGridViewCellStyle27.BackColor = System.Drawing.SystemColors.Control;
            this.dgvPrintFinish.RowsDefaultCellStyle = dataGridViewCellStyle27;
            this.dgvPrintFinish.RowTemplate.Height = 30;
            this.dgvPrintFinish.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvPrintFinish.Size = new System.Drawing.Size(1009, 264);
            this.dgvPrintFinish.TabIndex = 18;
            this.dgvPrintFinish.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvPrintFinish_CellFormatting);
            this.dgvPrintFinish.SelectionChanged += new System.EventHandler(this.dgvPrintFinish_SelectionChanged);
            // 
            // ColFinishSeleded
            // 
            this.ColFinishSeleded.HeaderText = "";
            this.ColFinishSeleded.Name = "ColFinishSeleded";
            this.ColFinishSeleded.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ColFinishSeleded.Width = 50;
            // 
            // ColFinishSoftId
            // 
            this.ColFinishSoftId.HeaderText = "企业ID";
            this.ColFinishSoftId.Name = "ColFinishSoftId";
            this.ColFinishSoftId.Visible = false;
            this.ColFinishSoftId.Width = 80;
            // 
            // ColFinishPrintId
            // 
            this.ColFinishPrintId.HeaderText = "批次号";
            this.ColFinishPrintId.Name = "ColFinishPrintId";
            // 
            // ColFinishSheetNo
            // 
            this.ColFinishSheetNo.HeaderText = "单号";
            this.ColFinishSheetNo.Name = "ColFinishSheetNo";
            this.ColFinishSheetNo.Width = 200;
            // 
            // ColFinishDesk
            // 
            this.ColFinishDesk.HeaderText = "台位";
            this.ColFinishDesk.Name = "ColFinishDesk";
            // 
            // ColFinishPrintType
            // 
            this.ColFinishPrintType.HeaderText = "单据类型";
            this.ColFinishPrintType.Name = "ColFinishPrintType";
            this.ColFinishPrintType.Width = 150;
            // 
            // ColFinishSectNo
            // 
            this.ColFinishSectNo.HeaderText = "市别编号";
            this.ColFinishSectNo.Name = "ColFinishSectNo";
            this.ColFinishSectNo.Visible = false;
            // 
            // ColFinishSectName
            // 
            this.ColFinishSectName.HeaderText = "市别";
            this.ColFinishSectName.Name = "ColFinishSectName";
            this.ColFinishSectName.Width = 150;
            // 
            // ColFinishServiceMan
            // 
            this.ColFinishServiceMan.HeaderText = "服务员";
            this.ColFinishServiceMan.Name = "ColFinishServiceMan";
            this.ColFinishServiceMan.Visible = false;
            // 
            // ColFinishPrintState
            // 
            this.ColFinishPrintState.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColFinishPrintState.HeaderText = "状态";
            this.ColFinishPrintState.Name = "ColFinishPrintState";
            this.ColFinishPrintState.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ColFinishPrintState.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColFinishPrintTypeNo
            // 
            this.ColFinishPrintTypeNo.HeaderText = "单据类型编号";
            this.ColFinishPrintTypeNo.Name = "ColFinishPrintTypeNo";
            this.ColFinishPrintTypeNo.Visible = false;
            // 
            // FrmPrintShow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(1024, 768);
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.pnlTitle);
            this.Name = "FrmPrintShow";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "厨打服务-日志";
            this.Load += new System.EventHandler(this.FrmPrintShow_Load);
            this.contextMenuStripEx1.ResumeLayout(false);
            this.pnlTitle.ResumeLayout(false);
            this.pnlClose.ResumeLayout(false);
            this.pnlMain.ResumeLayout(false);
            this.pnlButtonLst.ResumeLayout(false);
            this.pnlTab1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnClearLog)).EndInit();
            this.pnlTab2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnDelete)).EndInit();
            this.pnlTab3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnPrintAgain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnMore)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPrintNew)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPrintFinish)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPrinting)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPrintLog)).EndInit();
            this.pnlTab.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvPrintIngInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPrintIng)).EndInit();
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPrintNewInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPrintNew)).EndInit();
            this.tabPage4.ResumeLayout(false);
            this.tabPage4.PerformLayout();
            this.panelEx1.ResumeLayout(false);
            this.panelEx1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnQueryFinish)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPrintFinishInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPrintFinish)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlTitle;
        private System.Windows.Forms.Label lblTitle;
        private MILELOR.Food.ControlEx.PanelEx pnlClose;
        private MILELOR.Food.ControlEx.ButtonForImage btnClose;
        private MILELOR.Food.ControlEx.ContextMenuStripEx contextMenuStripEx1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private MILELOR.Food.ControlEx.PanelEx pnlMain;
        private MILELOR.Food.ControlEx.PanelEx pnlButtonLst;
        private MILELOR.Food.ControlEx.PanelEx pnlTab1;
        private MILELOR.Food.ControlEx.ButtonEx btnClearLog;
        private MILELOR.Food.ControlEx.PanelEx pnlTab2;
        private MILELOR.Food.ControlEx.ButtonEx btnDelete;
        private MILELOR.Food.ControlEx.PanelEx pnlTab3;
        private MILELOR.Food.ControlEx.ButtonEx btnPrintAgain;
        private MILELOR.Food.ControlEx.ButtonEx btnMore;
        private MILELOR.Food.ControlEx.ButtonEx btnPrintNew;
        private MILELOR.Food.ControlEx.ButtonEx btnPrintFinish;
        private MILELOR.Food.ControlEx.ButtonEx btnPrinting;
        private MILELOR.Food.ControlEx.ButtonEx btnPrintLog;
        private MILELOR.Food.ControlEx.PanelEx pnlTab;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.RichTextBox txtLog;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.DataGridView dgvPrintIngInfo;
        private System.Windows.Forms.DataGridView dgvPrintIng;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.DataGridView dgvPrintNewInfo;
        private System.Windows.Forms.DataGridView dgvPrintNew;
        private System.Windows.Forms.DataGridView dgvPrintFinishInfo;
        private System.Windows.Forms.DataGridView dgvPrintFinish;
        private System.Windows.Forms.CheckBox chkFinishSelAll;
        private System.Windows.Forms.CheckBox chkNewSelAll;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColIngSoftId;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColIngPrintId;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColIngSheetNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColIngDesk;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColIngPrintType;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColIngSectNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColIngSectName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColIngServiceMan;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColIngPrintState;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColIngPrintTypeNo;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColFinishSeleded;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColFinishSoftId;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColFinishPrintId;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColFinishSheetNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColFinishDesk;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColFinishPrintType;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColFinishSectNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColFinishSectName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColFinishServiceMan;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColFinishPrintState;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColFinishPrintTypeNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColIngInfoSoftId;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColIngInfoPrintId;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColIngInfoSheetNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColIngInfoCb;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColIngInfoCbName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColIngInfoSheetSort;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColIngInfoDesk;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColIngInfoItemName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColIngInfoPrintState;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColIngInfoPrintMemo;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColIngInfoPrintDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColIngInfoPrintNum;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColIngInfoItemId;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColIngInfoSubQty;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColIngInfoUnitNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColIngInfoRealPrc;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColIngInfoSaleMan;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColIngInfoIsItemcs;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColIngInfoIsPrint;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColIngInfoIsPrimary;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColIngInfoSectNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColIngInfoServiceMan;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColIngInfoRetMemo;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColNewInfoSoftId;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColNewInfoPrintId;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColNewInfoSheetNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColNewInfoCb;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColNewInfoCbName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColNewInfoSheetSort;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColNewInfoDesk;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColNewInfoItemName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColNewInfoPrintState;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColNewInfoPrintMemo;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColNewInfoPrintDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColNewInfoPrintNum;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColNewInfoItemId;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColNewInfoSubQty;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColNewInfoUnitNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColNewInfoRealPrc;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColNewInfoSaleMan;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColNewInfoIsItemcs;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColNewInfoIsPrint;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColNewInfoIsPrimary;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColNewInfoSectNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColNewInfoServiceMan;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColNewInfoRetMemo;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColFinishInfoSoftId;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColFinishInfoPrintId;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColFinishInfoSheetNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColFinishInfoCb;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColFinishInfoCbName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColFinishInfoSheetSort;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColFinishInfoDesk;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColFinishInfoItemName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColFinishInfoPrintState;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColFinishInfoPrintMemo;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColFinishInfoPrintDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColFinishInfoPrintNum;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColFinishInfoItemId;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColFinishInfoSubQty;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColFinishInfoUnitNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColFinishInfoRealPrc;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColFinishInfoSaleMan;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColFinishInfoIsItemcs;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColFinishInfoIsPrint;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColFinishInfoIsPrimary;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColFinishInfoSectNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColFinishInfoServiceMan;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColFinishInfoRetMemo;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColNewSeleded;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColNewSoftId;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColNewPrintId;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColNewSheetNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColNewDesk;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColNewPrintType;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColNewSectNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColNewSectName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColNewServiceMan;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColNewPrintState;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColNewPrintTypeNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn order_type;
        private System.Windows.Forms.DataGridViewTextBoxColumn tablet_no;
        private MILELOR.Food.ControlEx.PanelEx panelEx1;
        private System.Windows.Forms.DateTimePicker DateTimeStart;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.DateTimePicker DateTimeEnd;
        private System.Windows.Forms.Label label14;
        private MILELOR.Food.ControlEx.ButtonEx btnQueryFinish;
    }
}
