namespace MILELOR.Food.Printer
{
    partial class FrmOrderList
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

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法
        /// </summary>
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
            this.pnlTitle = new System.Windows.Forms.Panel();
            this.label11 = new System.Windows.Forms.Label();
            this.pnlMain = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.pnlDetail = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.dgvPrintMoreInfo = new System.Windows.Forms.DataGridView();
            this.ColMoreInfoSoftId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColMoreInfoPrintId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColMoreInfoSheetNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColMoreInfoCb = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColMoreInfoCbName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColMoreInfoSheetSort = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColMoreInfoItemName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColMoreInfoPrintState = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColMoreInfoPrintMemo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColMoreInfoPrintDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColMoreInfoPrintNum = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColMoreInfoItemId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColMoreInfoSubQty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColMoreInfoUnitNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColMoreInfoRealPrc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColMoreInfoSaleMan = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColMoreInfoIsItemcs = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColMoreInfoIsPrint = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColMoreInfoIsPrimary = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColMoreInfoRetMemo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.chkAll = new System.Windows.Forms.CheckBox();
            this.dgvPrintMore = new System.Windows.Forms.DataGridView();
            this.ColMoreSeleded = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ColMoreSoftId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColMorePrintId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColMoreSheetNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColMoreDesk = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColMorePrintType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColMoreSectNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColMoreSectName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColMoreServiceMan = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColMorePrintState = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColMorePrintTypeNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pnlBottom = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.btnNextPage = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnPrePage = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.lblPageIndex = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtPageSize = new System.Windows.Forms.TextBox();
            this.pnlMenu = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.labelEx1 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.panelEx2 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.txtSheetNo = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.btnSearch = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnPrint = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.panelEx1 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.btnClose = new MILELOR.Food.ControlEx.ButtonForImage();
            this.pnlTitle.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.pnlDetail.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPrintMoreInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPrintMore)).BeginInit();
            this.pnlBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnNextPage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPrePage)).BeginInit();
            this.pnlMenu.SuspendLayout();
            this.panelEx2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnSearch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPrint)).BeginInit();
            this.panelEx1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTitle
            // 
            this.pnlTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(73)))), ((int)(((byte)(86)))));
            this.pnlTitle.Controls.Add(this.panelEx1);
            this.pnlTitle.Controls.Add(this.label11);
            this.pnlTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTitle.Location = new System.Drawing.Point(0, 0);
            this.pnlTitle.Name = "pnlTitle";
            this.pnlTitle.Size = new System.Drawing.Size(1024, 50);
            this.pnlTitle.TabIndex = 8;
            this.pnlTitle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnlTitle_MouseDown);
            // 
            // label11
            // 
            this.label11.BackColor = System.Drawing.Color.Transparent;
            this.label11.Font = new System.Drawing.Font("微软雅黑", 15.75F);
            this.label11.ForeColor = System.Drawing.Color.White;
            this.label11.Location = new System.Drawing.Point(12, 9);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(150, 30);
            this.label11.TabIndex = 17;
            this.label11.Text = "厨打记录查询";
            // 
            // pnlMain
            // 
            this.pnlMain.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlMain.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlMain.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Controls.Add(this.pnlDetail);
            this.pnlMain.Controls.Add(this.pnlBottom);
            this.pnlMain.Controls.Add(this.pnlMenu);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 50);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(1024, 718);
            this.pnlMain.TabIndex = 21;
            // 
            // pnlDetail
            // 
            this.pnlDetail.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pnlDetail.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlDetail.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlDetail.Controls.Add(this.dgvPrintMoreInfo);
            this.pnlDetail.Controls.Add(this.chkAll);
            this.pnlDetail.Controls.Add(this.dgvPrintMore);
            this.pnlDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDetail.Location = new System.Drawing.Point(0, 65);
            this.pnlDetail.Name = "pnlDetail";
            this.pnlDetail.Size = new System.Drawing.Size(1022, 586);
            this.pnlDetail.TabIndex = 20;
            // 
            // dgvPrintMoreInfo
            // 
            this.dgvPrintMoreInfo.AllowUserToAddRows = false;
            this.dgvPrintMoreInfo.AllowUserToDeleteRows = false;
            this.dgvPrintMoreInfo.AllowUserToOrderColumns = true;
            this.dgvPrintMoreInfo.AllowUserToResizeColumns = false;
            this.dgvPrintMoreInfo.AllowUserToResizeRows = false;
            this.dgvPrintMoreInfo.BackgroundColor = System.Drawing.Color.White;
            this.dgvPrintMoreInfo.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvPrintMoreInfo.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgvPrintMoreInfo.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(73)))), ((int)(((byte)(86)))));
            dataGridViewCellStyle1.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(235)))), ((int)(((byte)(226)))));
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvPrintMoreInfo.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvPrintMoreInfo.ColumnHeadersHeight = 40;
            this.dgvPrintMoreInfo.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColMoreInfoSoftId,
            this.ColMoreInfoPrintId,
            this.ColMoreInfoSheetNo,
            this.ColMoreInfoCb,
            this.ColMoreInfoCbName,
            this.ColMoreInfoSheetSort,
            this.ColMoreInfoItemName,
            this.ColMoreInfoPrintState,
            this.ColMoreInfoPrintMemo,
            this.ColMoreInfoPrintDate,
            this.ColMoreInfoPrintNum,
            this.ColMoreInfoItemId,
            this.ColMoreInfoSubQty,
            this.ColMoreInfoUnitNo,
            this.ColMoreInfoRealPrc,
            this.ColMoreInfoSaleMan,
            this.ColMoreInfoIsItemcs,
            this.ColMoreInfoIsPrint,
            this.ColMoreInfoIsPrimary,
            this.ColMoreInfoRetMemo});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(63)))), ((int)(((byte)(63)))), ((int)(((byte)(63)))));
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Info;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvPrintMoreInfo.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvPrintMoreInfo.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dgvPrintMoreInfo.EnableHeadersVisualStyles = false;
            this.dgvPrintMoreInfo.Location = new System.Drawing.Point(0, 296);
            this.dgvPrintMoreInfo.MultiSelect = false;
            this.dgvPrintMoreInfo.Name = "dgvPrintMoreInfo";
            this.dgvPrintMoreInfo.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Info;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvPrintMoreInfo.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvPrintMoreInfo.RowHeadersWidth = 40;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            this.dgvPrintMoreInfo.RowsDefaultCellStyle = dataGridViewCellStyle4;
            this.dgvPrintMoreInfo.RowTemplate.Height = 30;
            this.dgvPrintMoreInfo.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvPrintMoreInfo.Size = new System.Drawing.Size(1022, 290);
            this.dgvPrintMoreInfo.TabIndex = 22;
            this.dgvPrintMoreInfo.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvPrintMoreInfo_CellFormatting);
            // 
            // ColMoreInfoSoftId
            // 
            this.ColMoreInfoSoftId.HeaderText = "企业ID";
            this.ColMoreInfoSoftId.Name = "ColMoreInfoSoftId";
            this.ColMoreInfoSoftId.Visible = false;
            this.ColMoreInfoSoftId.Width = 80;
            // 
            // ColMoreInfoPrintId
            // 
            this.ColMoreInfoPrintId.HeaderText = "批次号";
            this.ColMoreInfoPrintId.Name = "ColMoreInfoPrintId";
            this.ColMoreInfoPrintId.Visible = false;
            // 
            // ColMoreInfoSheetNo
            // 
            this.ColMoreInfoSheetNo.HeaderText = "单号";
            this.ColMoreInfoSheetNo.Name = "ColMoreInfoSheetNo";
            this.ColMoreInfoSheetNo.Visible = false;
            this.ColMoreInfoSheetNo.Width = 110;
            // 
            // ColMoreInfoCb
            // 
            this.ColMoreInfoCb.HeaderText = "厨部编号";
            this.ColMoreInfoCb.Name = "ColMoreInfoCb";
            // 
            // ColMoreInfoCbName
            // 
            this.ColMoreInfoCbName.HeaderText = "厨部名称";
            this.ColMoreInfoCbName.Name = "ColMoreInfoCbName";
            // 
            // ColMoreInfoSheetSort
            // 
            this.ColMoreInfoSheetSort.HeaderText = "出品序号";
            this.ColMoreInfoSheetSort.Name = "ColMoreInfoSheetSort";
            this.ColMoreInfoSheetSort.Visible = false;
            this.ColMoreInfoSheetSort.Width = 80;
            // 
            // ColMoreInfoItemName
            // 
            this.ColMoreInfoItemName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColMoreInfoItemName.HeaderText = "出品名称";
            this.ColMoreInfoItemName.Name = "ColMoreInfoItemName";
            this.ColMoreInfoItemName.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ColMoreInfoItemName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColMoreInfoPrintState
            // 
            this.ColMoreInfoPrintState.HeaderText = "状态";
            this.ColMoreInfoPrintState.Name = "ColMoreInfoPrintState";
            this.ColMoreInfoPrintState.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ColMoreInfoPrintState.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColMoreInfoPrintState.Width = 80;
            // 
            // ColMoreInfoPrintMemo
            // 
            this.ColMoreInfoPrintMemo.HeaderText = "打印结果";
            this.ColMoreInfoPrintMemo.Name = "ColMoreInfoPrintMemo";
            this.ColMoreInfoPrintMemo.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ColMoreInfoPrintMemo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColMoreInfoPrintMemo.Width = 150;
            // 
            // ColMoreInfoPrintDate
            // 
            this.ColMoreInfoPrintDate.HeaderText = "打印时间";
            this.ColMoreInfoPrintDate.Name = "ColMoreInfoPrintDate";
            this.ColMoreInfoPrintDate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ColMoreInfoPrintDate.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColMoreInfoPrintDate.Width = 150;
            // 
            // ColMoreInfoPrintNum
            // 
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColMoreInfoPrintNum.DefaultCellStyle = dataGridViewCellStyle5;
            this.ColMoreInfoPrintNum.HeaderText = "打印次数";
            this.ColMoreInfoPrintNum.Name = "ColMoreInfoPrintNum";
            this.ColMoreInfoPrintNum.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ColMoreInfoPrintNum.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColMoreInfoPrintNum.Width = 97;
            // 
            // ColMoreInfoItemId
            // 
            this.ColMoreInfoItemId.HeaderText = "ItemId";
            this.ColMoreInfoItemId.Name = "ColMoreInfoItemId";
            this.ColMoreInfoItemId.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ColMoreInfoItemId.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColMoreInfoItemId.Visible = false;
            this.ColMoreInfoItemId.Width = 90;
            // 
            // ColMoreInfoSubQty
            // 
            this.ColMoreInfoSubQty.HeaderText = "SubQty";
            this.ColMoreInfoSubQty.Name = "ColMoreInfoSubQty";
            this.ColMoreInfoSubQty.Visible = false;
            // 
            // ColMoreInfoUnitNo
            // 
            this.ColMoreInfoUnitNo.HeaderText = "UnitNo";
            this.ColMoreInfoUnitNo.Name = "ColMoreInfoUnitNo";
            this.ColMoreInfoUnitNo.Visible = false;
            // 
            // ColMoreInfoRealPrc
            // 
            this.ColMoreInfoRealPrc.HeaderText = "RealPrc";
            this.ColMoreInfoRealPrc.Name = "ColMoreInfoRealPrc";
            this.ColMoreInfoRealPrc.Visible = false;
            // 
            // ColMoreInfoSaleMan
            // 
            this.ColMoreInfoSaleMan.HeaderText = "SaleMan";
            this.ColMoreInfoSaleMan.Name = "ColMoreInfoSaleMan";
            this.ColMoreInfoSaleMan.Visible = false;
            // 
            // ColMoreInfoIsItemcs
            // 
            this.ColMoreInfoIsItemcs.HeaderText = "IsItemcs";
            this.ColMoreInfoIsItemcs.Name = "ColMoreInfoIsItemcs";
            this.ColMoreInfoIsItemcs.Visible = false;
            // 
            // ColMoreInfoIsPrint
            // 
            this.ColMoreInfoIsPrint.HeaderText = "IsPrint";
            this.ColMoreInfoIsPrint.Name = "ColMoreInfoIsPrint";
            this.ColMoreInfoIsPrint.Visible = false;
            // 
            // ColMoreInfoIsPrimary
            // 
            this.ColMoreInfoIsPrimary.HeaderText = "IsPrimary";
            this.ColMoreInfoIsPrimary.Name = "ColMoreInfoIsPrimary";
            this.ColMoreInfoIsPrimary.Visible = false;
            // 
            // ColMoreInfoRetMemo
            // 
            this.ColMoreInfoRetMemo.HeaderText = "退品原因";
            this.ColMoreInfoRetMemo.Name = "ColMoreInfoRetMemo";
            this.ColMoreInfoRetMemo.Visible = false;
            // 
            // chkAll
            // 
            this.chkAll.AutoSize = true;
            this.chkAll.Location = new System.Drawing.Point(69, 15);
            this.chkAll.Name = "chkAll";
            this.chkAll.Size = new System.Drawing.Size(15, 14);
            this.chkAll.TabIndex = 21;
            this.chkAll.UseVisualStyleBackColor = true;
            this.chkAll.CheckedChanged += new System.EventHandler(this.chkAll_CheckedChanged);
            // 
            // dgvPrintMore
            // 
            this.dgvPrintMore.AllowUserToAddRows = false;
            this.dgvPrintMore.AllowUserToDeleteRows = false;
            this.dgvPrintMore.AllowUserToOrderColumns = true;
            this.dgvPrintMore.AllowUserToResizeColumns = false;
            this.dgvPrintMore.AllowUserToResizeRows = false;
            this.dgvPrintMore.BackgroundColor = System.Drawing.Color.White;
            this.dgvPrintMore.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvPrintMore.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgvPrintMore.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(73)))), ((int)(((byte)(86)))));
            dataGridViewCellStyle6.Font = new System.Drawing.Font("微软雅黑", 12F);
            dataGridViewCellStyle6.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(235)))), ((int)(((byte)(226)))));
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvPrintMore.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.dgvPrintMore.ColumnHeadersHeight = 40;
            this.dgvPrintMore.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColMoreSeleded,
            this.ColMoreSoftId,
            this.ColMorePrintId,
            this.ColMoreSheetNo,
            this.ColMoreDesk,
            this.ColMorePrintType,
            this.ColMoreSectNo,
            this.ColMoreSectName,
            this.ColMoreServiceMan,
            this.ColMorePrintState,
            this.ColMorePrintTypeNo});
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle7.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle7.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle7.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(63)))), ((int)(((byte)(63)))), ((int)(((byte)(63)))));
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.SystemColors.Info;
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvPrintMore.DefaultCellStyle = dataGridViewCellStyle7;
            this.dgvPrintMore.Dock = System.Windows.Forms.DockStyle.Top;
            this.dgvPrintMore.EnableHeadersVisualStyles = false;
            this.dgvPrintMore.Location = new System.Drawing.Point(0, 0);
            this.dgvPrintMore.MultiSelect = false;
            this.dgvPrintMore.Name = "dgvPrintMore";
            this.dgvPrintMore.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle8.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle8.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle8.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle8.SelectionBackColor = System.Drawing.SystemColors.Info;
            dataGridViewCellStyle8.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvPrintMore.RowHeadersDefaultCellStyle = dataGridViewCellStyle8;
            this.dgvPrintMore.RowHeadersWidth = 50;
            dataGridViewCellStyle9.BackColor = System.Drawing.SystemColors.Control;
            this.dgvPrintMore.RowsDefaultCellStyle = dataGridViewCellStyle9;
            this.dgvPrintMore.RowTemplate.Height = 30;
            this.dgvPrintMore.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvPrintMore.Size = new System.Drawing.Size(1022, 286);
            this.dgvPrintMore.TabIndex = 20;
            this.dgvPrintMore.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvPrintMore_CellFormatting);
            this.dgvPrintMore.SelectionChanged += new System.EventHandler(this.dgvPrintMore_SelectionChanged);
            // 
            // ColMoreSeleded
            // 
            this.ColMoreSeleded.HeaderText = "";
            this.ColMoreSeleded.Name = "ColMoreSeleded";
            this.ColMoreSeleded.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ColMoreSeleded.Width = 50;
            // 
            // ColMoreSoftId
            // 
            this.ColMoreSoftId.HeaderText = "企业ID";
            this.ColMoreSoftId.Name = "ColMoreSoftId";
            this.ColMoreSoftId.Visible = false;
            this.ColMoreSoftId.Width = 80;
            // 
            // ColMorePrintId
            // 
            this.ColMorePrintId.HeaderText = "批次号";
            this.ColMorePrintId.Name = "ColMorePrintId";
            // 
            // ColMoreSheetNo
            // 
            this.ColMoreSheetNo.HeaderText = "单号";
            this.ColMoreSheetNo.Name = "ColMoreSheetNo";
            this.ColMoreSheetNo.Width = 150;
            // 
            // ColMoreDesk
            // 
            this.ColMoreDesk.HeaderText = "台位";
            this.ColMoreDesk.Name = "ColMoreDesk";
            // 
            // ColMorePrintType
            // 
            this.ColMorePrintType.HeaderText = "单据类型";
            this.ColMorePrintType.Name = "ColMorePrintType";
            this.ColMorePrintType.Width = 150;
            // 
            // ColMoreSectNo
            // 
            this.ColMoreSectNo.HeaderText = "市别编号";
            this.ColMoreSectNo.Name = "ColMoreSectNo";
            this.ColMoreSectNo.Visible = false;
            // 
            // ColMoreSectName
            // 
            this.ColMoreSectName.HeaderText = "市别";
            this.ColMoreSectName.Name = "ColMoreSectName";
            this.ColMoreSectName.Width = 150;
            // 
            // ColMoreServiceMan
            // 
            this.ColMoreServiceMan.HeaderText = "服务员";
            this.ColMoreServiceMan.Name = "ColMoreServiceMan";
            this.ColMoreServiceMan.Visible = false;
            // 
            // ColMorePrintState
            // 
            this.ColMorePrintState.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColMorePrintState.HeaderText = "状态";
            this.ColMorePrintState.Name = "ColMorePrintState";
            this.ColMorePrintState.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ColMorePrintState.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColMorePrintTypeNo
            // 
            this.ColMorePrintTypeNo.HeaderText = "单据类型编号";
            this.ColMorePrintTypeNo.Name = "ColMorePrintTypeNo";
            this.ColMorePrintTypeNo.Visible = false;
            // 
            // pnlBottom
            // 
            this.pnlBottom.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlBottom.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlBottom.Controls.Add(this.btnNextPage);
            this.pnlBottom.Controls.Add(this.btnPrePage);
            this.pnlBottom.Controls.Add(this.lblPageIndex);
            this.pnlBottom.Controls.Add(this.label1);
            this.pnlBottom.Controls.Add(this.txtPageSize);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 651);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(1022, 65);
            this.pnlBottom.TabIndex = 19;
            // 
            // btnNextPage
            // 
            this.btnNextPage.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.btnNextPage.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnNextPage.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Orange;
            this.btnNextPage.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(155)))), ((int)(((byte)(101)))));
            this.btnNextPage.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(123)))), ((int)(((byte)(54)))));
            this.btnNextPage.ButtonText = "下一页";
            this.btnNextPage.buttonValue = null;
            this.btnNextPage.CornerRadius = 8;
            this.btnNextPage.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnNextPage.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnNextPage.Grp = 2;
            this.btnNextPage.Location = new System.Drawing.Point(877, 8);
            this.btnNextPage.Name = "btnNextPage";
            this.btnNextPage.Size = new System.Drawing.Size(94, 50);
            this.btnNextPage.TabIndex = 50;
            this.btnNextPage.TabStop = false;
            this.btnNextPage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnNextPage.UseVisualStyleBackColor = false;
            this.btnNextPage.Click += new System.EventHandler(this.btnNextPage_Click);
            // 
            // btnPrePage
            // 
            this.btnPrePage.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.btnPrePage.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnPrePage.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Orange;
            this.btnPrePage.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(155)))), ((int)(((byte)(101)))));
            this.btnPrePage.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(123)))), ((int)(((byte)(54)))));
            this.btnPrePage.ButtonText = "上一页";
            this.btnPrePage.buttonValue = null;
            this.btnPrePage.CornerRadius = 8;
            this.btnPrePage.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnPrePage.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPrePage.Grp = 2;
            this.btnPrePage.Location = new System.Drawing.Point(484, 8);
            this.btnPrePage.Name = "btnPrePage";
            this.btnPrePage.Size = new System.Drawing.Size(94, 50);
            this.btnPrePage.TabIndex = 49;
            this.btnPrePage.TabStop = false;
            this.btnPrePage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnPrePage.UseVisualStyleBackColor = false;
            this.btnPrePage.Click += new System.EventHandler(this.btnPrePage_Click);
            // 
            // lblPageIndex
            // 
            this.lblPageIndex.AutoSize = true;
            this.lblPageIndex.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblPageIndex.ForeColor = System.Drawing.Color.Black;
            this.lblPageIndex.Location = new System.Drawing.Point(737, 25);
            this.lblPageIndex.Name = "lblPageIndex";
            this.lblPageIndex.Size = new System.Drawing.Size(115, 19);
            this.lblPageIndex.TabIndex = 48;
            this.lblPageIndex.Text = "第1页,共1页";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(674, 25);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(57, 19);
            this.label1.TabIndex = 47;
            this.label1.Text = "条/页";
            // 
            // txtPageSize
            // 
            this.txtPageSize.BackColor = System.Drawing.Color.White;
            this.txtPageSize.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtPageSize.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtPageSize.ForeColor = System.Drawing.SystemColors.ControlText;
            this.txtPageSize.Location = new System.Drawing.Point(608, 20);
            this.txtPageSize.MaxLength = 4;
            this.txtPageSize.Name = "txtPageSize";
            this.txtPageSize.Size = new System.Drawing.Size(53, 29);
            this.txtPageSize.TabIndex = 46;
            this.txtPageSize.Text = "20";
            this.txtPageSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // pnlMenu
            // 
            this.pnlMenu.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(171)))), ((int)(((byte)(173)))), ((int)(((byte)(179)))));
            this.pnlMenu.BorderType = System.Windows.Forms.DockStyle.Bottom;
            this.pnlMenu.Controls.Add(this.labelEx1);
            this.pnlMenu.Controls.Add(this.panelEx2);
            this.pnlMenu.Controls.Add(this.btnSearch);
            this.pnlMenu.Controls.Add(this.btnPrint);
            this.pnlMenu.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlMenu.Location = new System.Drawing.Point(0, 0);
            this.pnlMenu.Name = "pnlMenu";
            this.pnlMenu.Size = new System.Drawing.Size(1022, 65);
            this.pnlMenu.TabIndex = 9;
            // 
            // labelEx1
            // 
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx1.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelEx1.Location = new System.Drawing.Point(5, 19);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(54, 25);
            this.labelEx1.TabIndex = 28;
            this.labelEx1.Text = "单号：";
            // 
            // panelEx2
            // 
            this.panelEx2.BackColor = System.Drawing.Color.White;
            this.panelEx2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(73)))), ((int)(((byte)(86)))));
            this.panelEx2.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.panelEx2.Controls.Add(this.txtSheetNo);
            this.panelEx2.Location = new System.Drawing.Point(63, 13);
            this.panelEx2.Name = "panelEx2";
            this.panelEx2.Size = new System.Drawing.Size(163, 34);
            this.panelEx2.TabIndex = 25;
            // 
            // txtSheetNo
            // 
            this.txtSheetNo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtSheetNo.EnterToTab = false;
            this.txtSheetNo.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtSheetNo.Location = new System.Drawing.Point(3, 6);
            this.txtSheetNo.Name = "txtSheetNo";
            this.txtSheetNo.Size = new System.Drawing.Size(157, 22);
            this.txtSheetNo.TabIndex = 0;
            // 
            // btnSearch
            // 
            this.btnSearch.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.btnSearch.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnSearch.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Blue;
            this.btnSearch.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(104)))), ((int)(((byte)(164)))), ((int)(((byte)(245)))));
            this.btnSearch.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(125)))), ((int)(((byte)(214)))));
            this.btnSearch.ButtonText = "查 询";
            this.btnSearch.buttonValue = null;
            this.btnSearch.CornerRadius = 8;
            this.btnSearch.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnSearch.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSearch.Grp = 2;
            this.btnSearch.Location = new System.Drawing.Point(269, 6);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(94, 50);
            this.btnSearch.TabIndex = 18;
            this.btnSearch.TabStop = false;
            this.btnSearch.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSearch.UseVisualStyleBackColor = false;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.btnPrint.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnPrint.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Orange;
            this.btnPrint.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(155)))), ((int)(((byte)(101)))));
            this.btnPrint.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(123)))), ((int)(((byte)(54)))));
            this.btnPrint.ButtonText = "重 打";
            this.btnPrint.buttonValue = null;
            this.btnPrint.CornerRadius = 8;
            this.btnPrint.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnPrint.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPrint.Grp = 2;
            this.btnPrint.Location = new System.Drawing.Point(410, 6);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(94, 50);
            this.btnPrint.TabIndex = 19;
            this.btnPrint.TabStop = false;
            this.btnPrint.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnPrint.UseVisualStyleBackColor = false;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // panelEx1
            // 
            this.panelEx1.BackColor = System.Drawing.Color.Transparent;
            this.panelEx1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx1.Controls.Add(this.btnClose);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelEx1.Location = new System.Drawing.Point(980, 0);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(44, 50);
            this.panelEx1.TabIndex = 18;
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
            // FrmOrderList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(1024, 768);
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.pnlTitle);
            this.Name = "FrmOrderList";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FrmOrderList";
            this.Load += new System.EventHandler(this.FrmOrderList_Load);
            this.pnlTitle.ResumeLayout(false);
            this.pnlMain.ResumeLayout(false);
            this.pnlDetail.ResumeLayout(false);
            this.pnlDetail.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPrintMoreInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPrintMore)).EndInit();
            this.pnlBottom.ResumeLayout(false);
            this.pnlBottom.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnNextPage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPrePage)).EndInit();
            this.pnlMenu.ResumeLayout(false);
            this.panelEx2.ResumeLayout(false);
            this.panelEx2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnSearch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPrint)).EndInit();
            this.panelEx1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlTitle;
        private System.Windows.Forms.Label label11;
        private MILELOR.Food.ControlEx.PanelEx pnlMenu;
        private MILELOR.Food.ControlEx.ButtonEx btnSearch;
        private MILELOR.Food.ControlEx.PanelEx panelEx2;
        private MILELOR.Food.ControlEx.TextBoxEx txtSheetNo;
        private MILELOR.Food.ControlEx.LabelEx labelEx1;
        private MILELOR.Food.ControlEx.PanelEx panelEx1;
        private MILELOR.Food.ControlEx.ButtonForImage btnClose;
        private MILELOR.Food.ControlEx.ButtonEx btnPrint;
        private MILELOR.Food.ControlEx.PanelEx pnlDetail;
        private System.Windows.Forms.CheckBox chkAll;
        private System.Windows.Forms.DataGridView dgvPrintMore;
        private System.Windows.Forms.DataGridView dgvPrintMoreInfo;
        private MILELOR.Food.ControlEx.PanelEx pnlMain;
        private MILELOR.Food.ControlEx.PanelEx pnlBottom;
        private MILELOR.Food.ControlEx.ButtonEx btnNextPage;
        private MILELOR.Food.ControlEx.ButtonEx btnPrePage;
        private System.Windows.Forms.Label lblPageIndex;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtPageSize;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColMoreSeleded;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColMoreSoftId;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColMorePrintId;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColMoreSheetNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColMoreDesk;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColMorePrintType;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColMoreSectNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColMoreSectName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColMoreServiceMan;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColMorePrintState;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColMorePrintTypeNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColMoreInfoSoftId;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColMoreInfoPrintId;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColMoreInfoSheetNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColMoreInfoCb;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColMoreInfoCbName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColMoreInfoSheetSort;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColMoreInfoItemName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColMoreInfoPrintState;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColMoreInfoPrintMemo;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColMoreInfoPrintDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColMoreInfoPrintNum;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColMoreInfoItemId;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColMoreInfoSubQty;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColMoreInfoUnitNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColMoreInfoRealPrc;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColMoreInfoSaleMan;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColMoreInfoIsItemcs;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColMoreInfoIsPrint;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColMoreInfoIsPrimary;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColMoreInfoRetMemo;
    }
}
