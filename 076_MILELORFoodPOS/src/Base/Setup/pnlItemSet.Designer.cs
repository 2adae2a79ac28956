using System.Windows.Forms;
using MILELOR.Food.ControlEx;

namespace MILELOR.Food.POS.Base.Setup
{
    partial class pnlItemSet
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

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(pnlItemSet));
            this.groupBoxEx39 = new MILELOR.Food.ControlEx.GroupBoxEx(this.components);
            this.btnItemTaste = new MILELOR.Food.ControlEx.BtnOnOff();
            this.labelEx69 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.groupBoxEx38 = new MILELOR.Food.ControlEx.GroupBoxEx(this.components);
            this.btnVIPNOAutoFinsh = new MILELOR.Food.ControlEx.BtnOnOff();
            this.labelEx67 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.btnSSCS = new MILELOR.Food.ControlEx.BtnOnOff();
            this.labelEx66 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.groupBoxEx34 = new MILELOR.Food.ControlEx.GroupBoxEx(this.components);
            this.labelEx53 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.btnIsEntertablet_no = new MILELOR.Food.ControlEx.BtnOnOff();
            this.groupBoxEx28 = new MILELOR.Food.ControlEx.GroupBoxEx(this.components);
            this.labelEx48 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.btnUpdateSaleMan = new MILELOR.Food.ControlEx.BtnOnOff();
            this.labelEx40 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.btnSetDetailSaleMemo = new MILELOR.Food.ControlEx.BtnOnOff();
            this.groupBoxEx12 = new MILELOR.Food.ControlEx.GroupBoxEx(this.components);
            this.labelEx37 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.btnIsAutoSaveOrder = new MILELOR.Food.ControlEx.BtnOnOff();
            this.groupBoxEx11 = new MILELOR.Food.ControlEx.GroupBoxEx(this.components);
            this.label50 = new System.Windows.Forms.Label();
            this.labelEx61 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.btnOtherExpenses = new MILELOR.Food.ControlEx.BtnOnOff();
            this.labelEx35 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.btnIsChangeNum = new MILELOR.Food.ControlEx.BtnOnOff();
            this.groupBoxEx19 = new MILELOR.Food.ControlEx.GroupBoxEx(this.components);
            this.cmbItemNothing = new MILELOR.Food.ControlEx.ComboBoxEx(this.components);
            this.label29 = new System.Windows.Forms.Label();
            this.groupItemLst = new MILELOR.Food.ControlEx.GroupBoxEx(this.components);
            this.btnShowSubNo = new MILELOR.Food.ControlEx.BtnOnOff();
            this.labelEx82 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.groupBoxEx40 = new MILELOR.Food.ControlEx.GroupBoxEx(this.components);
            this.btnShowYYY = new MILELOR.Food.ControlEx.BtnOnOff();
            this.labelEx72 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.btnShowDCY = new MILELOR.Food.ControlEx.BtnOnOff();
            this.labelEx71 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.btnShowItemPic = new MILELOR.Food.ControlEx.BtnOnOff();
            this.labelEx87 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.groupBoxEx39.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnItemTaste)).BeginInit();
            this.groupBoxEx38.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnVIPNOAutoFinsh)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSSCS)).BeginInit();
            this.groupBoxEx34.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnIsEntertablet_no)).BeginInit();
            this.groupBoxEx28.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnUpdateSaleMan)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSetDetailSaleMemo)).BeginInit();
            this.groupBoxEx12.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnIsAutoSaveOrder)).BeginInit();
            this.groupBoxEx11.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnOtherExpenses)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnIsChangeNum)).BeginInit();
            this.groupBoxEx19.SuspendLayout();
            this.groupItemLst.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnShowSubNo)).BeginInit();
            this.groupBoxEx40.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnShowYYY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnShowDCY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnShowItemPic)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBoxEx39
            // 
            this.groupBoxEx39.Controls.Add(this.btnItemTaste);
            this.groupBoxEx39.Controls.Add(this.labelEx69);
            this.groupBoxEx39.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxEx39.Location = new System.Drawing.Point(0, 530);
            this.groupBoxEx39.Name = "groupBoxEx39";
            this.groupBoxEx39.Size = new System.Drawing.Size(634, 67);
            this.groupBoxEx39.TabIndex = 26;
            this.groupBoxEx39.TabStop = false;
            this.groupBoxEx39.Text = "口味做法控制";
            // 
            // btnItemTaste
            // 
            this.btnItemTaste.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnItemTaste.BackgroundImage")));
            this.btnItemTaste.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnItemTaste.Checked = true;
            this.btnItemTaste.Location = new System.Drawing.Point(241, 20);
            this.btnItemTaste.Name = "btnItemTaste";
            this.btnItemTaste.sGotText = "是";
            this.btnItemTaste.Size = new System.Drawing.Size(87, 35);
            this.btnItemTaste.sLostText = "否";
            this.btnItemTaste.TabIndex = 9;
            this.btnItemTaste.TabStop = false;
            // 
            // labelEx69
            // 
            this.labelEx69.AutoSize = true;
            this.labelEx69.BackColor = System.Drawing.Color.Transparent;
            this.labelEx69.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx69.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx69.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.labelEx69.Location = new System.Drawing.Point(52, 27);
            this.labelEx69.Name = "labelEx69";
            this.labelEx69.Size = new System.Drawing.Size(186, 21);
            this.labelEx69.TabIndex = 8;
            this.labelEx69.Text = "菜品是否关联口味做法：";
            // 
            // groupBoxEx38
            // 
            this.groupBoxEx38.Controls.Add(this.btnVIPNOAutoFinsh);
            this.groupBoxEx38.Controls.Add(this.labelEx67);
            this.groupBoxEx38.Controls.Add(this.btnSSCS);
            this.groupBoxEx38.Controls.Add(this.labelEx66);
            this.groupBoxEx38.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxEx38.Location = new System.Drawing.Point(0, 430);
            this.groupBoxEx38.Name = "groupBoxEx38";
            this.groupBoxEx38.Size = new System.Drawing.Size(634, 100);
            this.groupBoxEx38.TabIndex = 25;
            this.groupBoxEx38.TabStop = false;
            this.groupBoxEx38.Text = "查询控制";
            // 
            // btnVIPNOAutoFinsh
            // 
            this.btnVIPNOAutoFinsh.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnVIPNOAutoFinsh.BackgroundImage")));
            this.btnVIPNOAutoFinsh.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnVIPNOAutoFinsh.Checked = true;
            this.btnVIPNOAutoFinsh.Location = new System.Drawing.Point(241, 58);
            this.btnVIPNOAutoFinsh.Name = "btnVIPNOAutoFinsh";
            this.btnVIPNOAutoFinsh.sGotText = "是";
            this.btnVIPNOAutoFinsh.Size = new System.Drawing.Size(87, 35);
            this.btnVIPNOAutoFinsh.sLostText = "否";
            this.btnVIPNOAutoFinsh.TabIndex = 11;
            this.btnVIPNOAutoFinsh.TabStop = false;
            // 
            // labelEx67
            // 
            this.labelEx67.AutoSize = true;
            this.labelEx67.BackColor = System.Drawing.Color.Transparent;
            this.labelEx67.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx67.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx67.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.labelEx67.Location = new System.Drawing.Point(17, 65);
            this.labelEx67.Name = "labelEx67";
            this.labelEx67.Size = new System.Drawing.Size(218, 21);
            this.labelEx67.TabIndex = 10;
            this.labelEx67.Text = "会员支付中的会员编号提示：";
            // 
            // btnSSCS
            // 
            this.btnSSCS.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnSSCS.BackgroundImage")));
            this.btnSSCS.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnSSCS.Checked = true;
            this.btnSSCS.Location = new System.Drawing.Point(241, 17);
            this.btnSSCS.Name = "btnSSCS";
            this.btnSSCS.sGotText = "是";
            this.btnSSCS.Size = new System.Drawing.Size(87, 35);
            this.btnSSCS.sLostText = "否";
            this.btnSSCS.TabIndex = 9;
            this.btnSSCS.TabStop = false;
            // 
            // labelEx66
            // 
            this.labelEx66.AutoSize = true;
            this.labelEx66.BackColor = System.Drawing.Color.Transparent;
            this.labelEx66.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx66.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx66.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.labelEx66.Location = new System.Drawing.Point(113, 24);
            this.labelEx66.Name = "labelEx66";
            this.labelEx66.Size = new System.Drawing.Size(122, 21);
            this.labelEx66.TabIndex = 8;
            this.labelEx66.Text = "开启实时查询：";
            // 
            // groupBoxEx34
            // 
            this.groupBoxEx34.Controls.Add(this.labelEx53);
            this.groupBoxEx34.Controls.Add(this.btnIsEntertablet_no);
            this.groupBoxEx34.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxEx34.Location = new System.Drawing.Point(0, 355);
            this.groupBoxEx34.Name = "groupBoxEx34";
            this.groupBoxEx34.Size = new System.Drawing.Size(634, 75);
            this.groupBoxEx34.TabIndex = 24;
            this.groupBoxEx34.TabStop = false;
            this.groupBoxEx34.Text = "牌号控制";
            // 
            // labelEx53
            // 
            this.labelEx53.AutoSize = true;
            this.labelEx53.BackColor = System.Drawing.Color.Transparent;
            this.labelEx53.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx53.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx53.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.labelEx53.Location = new System.Drawing.Point(33, 30);
            this.labelEx53.Name = "labelEx53";
            this.labelEx53.Size = new System.Drawing.Size(202, 21);
            this.labelEx53.TabIndex = 5;
            this.labelEx53.Text = "快餐版结算强制输入牌号：";
            // 
            // btnIsEntertablet_no
            // 
            this.btnIsEntertablet_no.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnIsEntertablet_no.BackgroundImage")));
            this.btnIsEntertablet_no.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnIsEntertablet_no.Checked = false;
            this.btnIsEntertablet_no.Location = new System.Drawing.Point(241, 20);
            this.btnIsEntertablet_no.Name = "btnIsEntertablet_no";
            this.btnIsEntertablet_no.sGotText = "是";
            this.btnIsEntertablet_no.Size = new System.Drawing.Size(87, 35);
            this.btnIsEntertablet_no.sLostText = "否";
            this.btnIsEntertablet_no.TabIndex = 4;
            this.btnIsEntertablet_no.TabStop = false;
            // 
            // groupBoxEx28
            // 
            this.groupBoxEx28.Controls.Add(this.labelEx48);
            this.groupBoxEx28.Controls.Add(this.btnUpdateSaleMan);
            this.groupBoxEx28.Controls.Add(this.labelEx40);
            this.groupBoxEx28.Controls.Add(this.btnSetDetailSaleMemo);
            this.groupBoxEx28.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxEx28.Location = new System.Drawing.Point(0, 255);
            this.groupBoxEx28.Name = "groupBoxEx28";
            this.groupBoxEx28.Size = new System.Drawing.Size(634, 100);
            this.groupBoxEx28.TabIndex = 23;
            this.groupBoxEx28.TabStop = false;
            this.groupBoxEx28.Text = "菜品明细控制";
            // 
            // labelEx48
            // 
            this.labelEx48.AutoSize = true;
            this.labelEx48.BackColor = System.Drawing.Color.Transparent;
            this.labelEx48.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx48.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx48.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.labelEx48.Location = new System.Drawing.Point(65, 65);
            this.labelEx48.Name = "labelEx48";
            this.labelEx48.Size = new System.Drawing.Size(170, 21);
            this.labelEx48.TabIndex = 7;
            this.labelEx48.Text = "落单菜品修改营业员：";
            // 
            // btnUpdateSaleMan
            // 
            this.btnUpdateSaleMan.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnUpdateSaleMan.BackgroundImage")));
            this.btnUpdateSaleMan.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnUpdateSaleMan.Checked = false;
            this.btnUpdateSaleMan.Location = new System.Drawing.Point(241, 57);
            this.btnUpdateSaleMan.Name = "btnUpdateSaleMan";
            this.btnUpdateSaleMan.sGotText = "是";
            this.btnUpdateSaleMan.Size = new System.Drawing.Size(87, 35);
            this.btnUpdateSaleMan.sLostText = "否";
            this.btnUpdateSaleMan.TabIndex = 6;
            this.btnUpdateSaleMan.TabStop = false;
            // 
            // labelEx40
            // 
            this.labelEx40.AutoSize = true;
            this.labelEx40.BackColor = System.Drawing.Color.Transparent;
            this.labelEx40.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx40.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx40.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.labelEx40.Location = new System.Drawing.Point(81, 24);
            this.labelEx40.Name = "labelEx40";
            this.labelEx40.Size = new System.Drawing.Size(154, 21);
            this.labelEx40.TabIndex = 5;
            this.labelEx40.Text = "落单菜品厨打单注：";
            // 
            // btnSetDetailSaleMemo
            // 
            this.btnSetDetailSaleMemo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnSetDetailSaleMemo.BackgroundImage")));
            this.btnSetDetailSaleMemo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnSetDetailSaleMemo.Checked = false;
            this.btnSetDetailSaleMemo.Location = new System.Drawing.Point(241, 16);
            this.btnSetDetailSaleMemo.Name = "btnSetDetailSaleMemo";
            this.btnSetDetailSaleMemo.sGotText = "是";
            this.btnSetDetailSaleMemo.Size = new System.Drawing.Size(87, 35);
            this.btnSetDetailSaleMemo.sLostText = "否";
            this.btnSetDetailSaleMemo.TabIndex = 4;
            this.btnSetDetailSaleMemo.TabStop = false;
            // 
            // groupBoxEx12
            // 
            this.groupBoxEx12.Controls.Add(this.labelEx37);
            this.groupBoxEx12.Controls.Add(this.btnIsAutoSaveOrder);
            this.groupBoxEx12.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxEx12.Location = new System.Drawing.Point(0, 197);
            this.groupBoxEx12.Name = "groupBoxEx12";
            this.groupBoxEx12.Size = new System.Drawing.Size(634, 58);
            this.groupBoxEx12.TabIndex = 22;
            this.groupBoxEx12.TabStop = false;
            this.groupBoxEx12.Text = "积分兑换控制";
            // 
            // labelEx37
            // 
            this.labelEx37.AutoSize = true;
            this.labelEx37.BackColor = System.Drawing.Color.Transparent;
            this.labelEx37.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx37.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx37.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.labelEx37.Location = new System.Drawing.Point(49, 25);
            this.labelEx37.Name = "labelEx37";
            this.labelEx37.Size = new System.Drawing.Size(186, 21);
            this.labelEx37.TabIndex = 5;
            this.labelEx37.Text = "积分兑换是否自动落单：";
            // 
            // btnIsAutoSaveOrder
            // 
            this.btnIsAutoSaveOrder.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnIsAutoSaveOrder.BackgroundImage")));
            this.btnIsAutoSaveOrder.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnIsAutoSaveOrder.Checked = false;
            this.btnIsAutoSaveOrder.Location = new System.Drawing.Point(241, 17);
            this.btnIsAutoSaveOrder.Name = "btnIsAutoSaveOrder";
            this.btnIsAutoSaveOrder.sGotText = "是";
            this.btnIsAutoSaveOrder.Size = new System.Drawing.Size(87, 35);
            this.btnIsAutoSaveOrder.sLostText = "否";
            this.btnIsAutoSaveOrder.TabIndex = 4;
            this.btnIsAutoSaveOrder.TabStop = false;
            // 
            // groupBoxEx11
            // 
            this.groupBoxEx11.Controls.Add(this.label50);
            this.groupBoxEx11.Controls.Add(this.labelEx61);
            this.groupBoxEx11.Controls.Add(this.btnOtherExpenses);
            this.groupBoxEx11.Controls.Add(this.labelEx35);
            this.groupBoxEx11.Controls.Add(this.btnIsChangeNum);
            this.groupBoxEx11.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxEx11.Location = new System.Drawing.Point(0, 71);
            this.groupBoxEx11.Name = "groupBoxEx11";
            this.groupBoxEx11.Size = new System.Drawing.Size(634, 126);
            this.groupBoxEx11.TabIndex = 21;
            this.groupBoxEx11.TabStop = false;
            this.groupBoxEx11.Text = "模糊查询控制";
            // 
            // label50
            // 
            this.label50.AutoSize = true;
            this.label50.ForeColor = System.Drawing.Color.Red;
            this.label50.Location = new System.Drawing.Point(52, 105);
            this.label50.Name = "label50";
            this.label50.Size = new System.Drawing.Size(293, 12);
            this.label50.TabIndex = 6;
            this.label50.Text = "(其他费用包括：超时费、最低消费、茶位费、服务费)";
            // 
            // labelEx61
            // 
            this.labelEx61.AutoSize = true;
            this.labelEx61.BackColor = System.Drawing.Color.Transparent;
            this.labelEx61.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx61.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx61.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.labelEx61.Location = new System.Drawing.Point(49, 68);
            this.labelEx61.Name = "labelEx61";
            this.labelEx61.Size = new System.Drawing.Size(154, 21);
            this.labelEx61.TabIndex = 5;
            this.labelEx61.Text = "是否搜索其他费用：";
            // 
            // btnOtherExpenses
            // 
            this.btnOtherExpenses.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnOtherExpenses.BackgroundImage")));
            this.btnOtherExpenses.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnOtherExpenses.Checked = false;
            this.btnOtherExpenses.Location = new System.Drawing.Point(241, 60);
            this.btnOtherExpenses.Name = "btnOtherExpenses";
            this.btnOtherExpenses.sGotText = "是";
            this.btnOtherExpenses.Size = new System.Drawing.Size(87, 35);
            this.btnOtherExpenses.sLostText = "否";
            this.btnOtherExpenses.TabIndex = 4;
            this.btnOtherExpenses.TabStop = false;
            // 
            // labelEx35
            // 
            this.labelEx35.AutoSize = true;
            this.labelEx35.BackColor = System.Drawing.Color.Transparent;
            this.labelEx35.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx35.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx35.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.labelEx35.Location = new System.Drawing.Point(49, 28);
            this.labelEx35.Name = "labelEx35";
            this.labelEx35.Size = new System.Drawing.Size(186, 21);
            this.labelEx35.TabIndex = 3;
            this.labelEx35.Text = "搜索菜品点菜数量修改：";
            // 
            // btnIsChangeNum
            // 
            this.btnIsChangeNum.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnIsChangeNum.BackgroundImage")));
            this.btnIsChangeNum.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnIsChangeNum.Checked = false;
            this.btnIsChangeNum.Location = new System.Drawing.Point(241, 20);
            this.btnIsChangeNum.Name = "btnIsChangeNum";
            this.btnIsChangeNum.sGotText = "是";
            this.btnIsChangeNum.Size = new System.Drawing.Size(87, 35);
            this.btnIsChangeNum.sLostText = "否";
            this.btnIsChangeNum.TabIndex = 2;
            this.btnIsChangeNum.TabStop = false;
            // 
            // groupBoxEx19
            // 
            this.groupBoxEx19.Controls.Add(this.cmbItemNothing);
            this.groupBoxEx19.Controls.Add(this.label29);
            this.groupBoxEx19.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxEx19.Location = new System.Drawing.Point(0, 0);
            this.groupBoxEx19.Name = "groupBoxEx19";
            this.groupBoxEx19.Size = new System.Drawing.Size(634, 71);
            this.groupBoxEx19.TabIndex = 20;
            this.groupBoxEx19.TabStop = false;
            this.groupBoxEx19.Text = "沽清控制";
            // 
            // cmbItemNothing
            // 
            this.cmbItemNothing.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbItemNothing.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cmbItemNothing.FormattingEnabled = true;
            this.cmbItemNothing.Items.AddRange(new object[] {
            "不允许销售",
            "允许销售但提醒",
            "允许销售不提醒"});
            this.cmbItemNothing.Location = new System.Drawing.Point(193, 25);
            this.cmbItemNothing.Name = "cmbItemNothing";
            this.cmbItemNothing.Size = new System.Drawing.Size(211, 28);
            this.cmbItemNothing.TabIndex = 35;
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label29.ForeColor = System.Drawing.Color.Black;
            this.label29.Location = new System.Drawing.Point(49, 27);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(138, 21);
            this.label29.TabIndex = 34;
            this.label29.Text = "沽清是否允许销售";
            // 
            // groupItemLst
            // 
            this.groupItemLst.Controls.Add(this.btnShowItemPic);
            this.groupItemLst.Controls.Add(this.labelEx87);
            this.groupItemLst.Controls.Add(this.btnShowSubNo);
            this.groupItemLst.Controls.Add(this.labelEx82);
            this.groupItemLst.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupItemLst.Location = new System.Drawing.Point(0, 670);
            this.groupItemLst.Name = "groupItemLst";
            this.groupItemLst.Size = new System.Drawing.Size(634, 61);
            this.groupItemLst.TabIndex = 28;
            this.groupItemLst.TabStop = false;
            this.groupItemLst.Text = "商品区控制";
            // 
            // btnShowSubNo
            // 
            this.btnShowSubNo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnShowSubNo.BackgroundImage")));
            this.btnShowSubNo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnShowSubNo.Checked = true;
            this.btnShowSubNo.Location = new System.Drawing.Point(241, 19);
            this.btnShowSubNo.Name = "btnShowSubNo";
            this.btnShowSubNo.sGotText = "是";
            this.btnShowSubNo.Size = new System.Drawing.Size(87, 35);
            this.btnShowSubNo.sLostText = "否";
            this.btnShowSubNo.TabIndex = 11;
            this.btnShowSubNo.TabStop = false;
            // 
            // labelEx82
            // 
            this.labelEx82.AutoSize = true;
            this.labelEx82.BackColor = System.Drawing.Color.Transparent;
            this.labelEx82.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx82.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx82.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.labelEx82.Location = new System.Drawing.Point(145, 26);
            this.labelEx82.Name = "labelEx82";
            this.labelEx82.Size = new System.Drawing.Size(90, 21);
            this.labelEx82.TabIndex = 10;
            this.labelEx82.Text = "显示货号：";
            // 
            // groupBoxEx40
            // 
            this.groupBoxEx40.Controls.Add(this.btnShowYYY);
            this.groupBoxEx40.Controls.Add(this.labelEx72);
            this.groupBoxEx40.Controls.Add(this.btnShowDCY);
            this.groupBoxEx40.Controls.Add(this.labelEx71);
            this.groupBoxEx40.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxEx40.Location = new System.Drawing.Point(0, 597);
            this.groupBoxEx40.Name = "groupBoxEx40";
            this.groupBoxEx40.Size = new System.Drawing.Size(634, 73);
            this.groupBoxEx40.TabIndex = 27;
            this.groupBoxEx40.TabStop = false;
            this.groupBoxEx40.Text = "购物车控制";
            // 
            // btnShowYYY
            // 
            this.btnShowYYY.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnShowYYY.BackgroundImage")));
            this.btnShowYYY.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnShowYYY.Checked = false;
            this.btnShowYYY.Location = new System.Drawing.Point(497, 20);
            this.btnShowYYY.Name = "btnShowYYY";
            this.btnShowYYY.sGotText = "是";
            this.btnShowYYY.Size = new System.Drawing.Size(87, 35);
            this.btnShowYYY.sLostText = "否";
            this.btnShowYYY.TabIndex = 11;
            this.btnShowYYY.TabStop = false;
            // 
            // labelEx72
            // 
            this.labelEx72.AutoSize = true;
            this.labelEx72.BackColor = System.Drawing.Color.Transparent;
            this.labelEx72.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx72.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx72.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.labelEx72.Location = new System.Drawing.Point(388, 27);
            this.labelEx72.Name = "labelEx72";
            this.labelEx72.Size = new System.Drawing.Size(106, 21);
            this.labelEx72.TabIndex = 10;
            this.labelEx72.Text = "显示营业员：";
            // 
            // btnShowDCY
            // 
            this.btnShowDCY.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnShowDCY.BackgroundImage")));
            this.btnShowDCY.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnShowDCY.Checked = false;
            this.btnShowDCY.Location = new System.Drawing.Point(241, 20);
            this.btnShowDCY.Name = "btnShowDCY";
            this.btnShowDCY.sGotText = "是";
            this.btnShowDCY.Size = new System.Drawing.Size(87, 35);
            this.btnShowDCY.sLostText = "否";
            this.btnShowDCY.TabIndex = 9;
            this.btnShowDCY.TabStop = false;
            // 
            // labelEx71
            // 
            this.labelEx71.AutoSize = true;
            this.labelEx71.BackColor = System.Drawing.Color.Transparent;
            this.labelEx71.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx71.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx71.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.labelEx71.Location = new System.Drawing.Point(132, 27);
            this.labelEx71.Name = "labelEx71";
            this.labelEx71.Size = new System.Drawing.Size(106, 21);
            this.labelEx71.TabIndex = 8;
            this.labelEx71.Text = "显示点餐员：";
            // 
            // btnShowItemPic
            // 
            this.btnShowItemPic.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnShowItemPic.BackgroundImage")));
            this.btnShowItemPic.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnShowItemPic.Checked = false;
            this.btnShowItemPic.Location = new System.Drawing.Point(497, 19);
            this.btnShowItemPic.Name = "btnShowItemPic";
            this.btnShowItemPic.sGotText = "是";
            this.btnShowItemPic.Size = new System.Drawing.Size(87, 35);
            this.btnShowItemPic.sLostText = "否";
            this.btnShowItemPic.TabIndex = 15;
            this.btnShowItemPic.TabStop = false;
            // 
            // labelEx87
            // 
            this.labelEx87.AutoSize = true;
            this.labelEx87.BackColor = System.Drawing.Color.Transparent;
            this.labelEx87.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx87.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx87.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.labelEx87.Location = new System.Drawing.Point(401, 26);
            this.labelEx87.Name = "labelEx87";
            this.labelEx87.Size = new System.Drawing.Size(90, 21);
            this.labelEx87.TabIndex = 14;
            this.labelEx87.Text = "显示图片：";
            // 
            // pnlItemSet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.groupItemLst);
            this.Controls.Add(this.groupBoxEx40);
            this.Controls.Add(this.groupBoxEx39);
            this.Controls.Add(this.groupBoxEx38);
            this.Controls.Add(this.groupBoxEx34);
            this.Controls.Add(this.groupBoxEx28);
            this.Controls.Add(this.groupBoxEx12);
            this.Controls.Add(this.groupBoxEx11);
            this.Controls.Add(this.groupBoxEx19);
            this.Name = "pnlItemSet";
            this.Size = new System.Drawing.Size(634, 613);
            this.groupBoxEx39.ResumeLayout(false);
            this.groupBoxEx39.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnItemTaste)).EndInit();
            this.groupBoxEx38.ResumeLayout(false);
            this.groupBoxEx38.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnVIPNOAutoFinsh)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSSCS)).EndInit();
            this.groupBoxEx34.ResumeLayout(false);
            this.groupBoxEx34.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnIsEntertablet_no)).EndInit();
            this.groupBoxEx28.ResumeLayout(false);
            this.groupBoxEx28.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnUpdateSaleMan)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSetDetailSaleMemo)).EndInit();
            this.groupBoxEx12.ResumeLayout(false);
            this.groupBoxEx12.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnIsAutoSaveOrder)).EndInit();
            this.groupBoxEx11.ResumeLayout(false);
            this.groupBoxEx11.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnOtherExpenses)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnIsChangeNum)).EndInit();
            this.groupBoxEx19.ResumeLayout(false);
            this.groupBoxEx19.PerformLayout();
            this.groupItemLst.ResumeLayout(false);
            this.groupItemLst.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnShowSubNo)).EndInit();
            this.groupBoxEx40.ResumeLayout(false);
            this.groupBoxEx40.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnShowYYY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnShowDCY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnShowItemPic)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private GroupBoxEx groupBoxEx39;
        private LabelEx labelEx69;
        private GroupBoxEx groupBoxEx38;
        private LabelEx labelEx67;
        private LabelEx labelEx66;
        private GroupBoxEx groupBoxEx34;
        private LabelEx labelEx53;
        private GroupBoxEx groupBoxEx28;
        private LabelEx labelEx48;
        private LabelEx labelEx40;
        private GroupBoxEx groupBoxEx12;
        private LabelEx labelEx37;
        private GroupBoxEx groupBoxEx11;
        private System.Windows.Forms.Label label50;
        private LabelEx labelEx61;
        private LabelEx labelEx35;
        private GroupBoxEx groupBoxEx19;
        private System.Windows.Forms.Label label29;
        private GroupBoxEx groupItemLst;
        private LabelEx labelEx82;
        private GroupBoxEx groupBoxEx40;
        private LabelEx labelEx72;
        private LabelEx labelEx71;
        public BtnOnOff btnItemTaste;
        public BtnOnOff btnVIPNOAutoFinsh;
        public BtnOnOff btnSSCS;
        public BtnOnOff btnIsEntertablet_no;
        public BtnOnOff btnUpdateSaleMan;
        public BtnOnOff btnSetDetailSaleMemo;
        public BtnOnOff btnIsAutoSaveOrder;
        public BtnOnOff btnOtherExpenses;
        public BtnOnOff btnIsChangeNum;
        public ComboBoxEx cmbItemNothing;
        public BtnOnOff btnShowSubNo;
        public BtnOnOff btnShowYYY;
        public BtnOnOff btnShowDCY;
        private LabelEx labelEx87;
        public BtnOnOff btnShowItemPic;
    }
}
