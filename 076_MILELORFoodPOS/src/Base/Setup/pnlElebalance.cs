/*
 * Builds a settings panel for an electronic scale with four top-docked group boxes. From top to
 * bottom they hold the scale choice, the serial port, the baud rate, and two yes/no toggles. The
 * constructor runs InitializeComponent once to fix the layout and the item lists. The combo boxes,
 * toggles and most labels are public so other code can read and set them.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using MILELOR.Food.ControlEx;

namespace MILELOR.Food.POS.Base.Setup
{
    public class pnlElebalance : UserControl
    {
        private GroupBoxEx groupBoxEx16;
        public Label label28;
        public Label label58;
        private GroupBoxEx groupBoxEx17;
        public ComboBox cmbBaudRate;
        public Label label30;
        private GroupBoxEx groupBoxEx18;
        public ComboBox cmProt;
        private Label label32;
        private GroupBoxEx groupBoxEx15;
        public Label lblSelDveScale;
        /// <summary>
        /// cmbFlag and lblFlag start hidden, so the stable-flag choice shows only if other code
        /// sets Visible.
        /// </summary>
        public ComboBox cmbFlag;
        public Label lblFlag;
        private LabelEx labelEx20;
        public BtnOnOff chkIsDoubleWeight;
        public BtnOnOff chkIsAutoEnter;
        private System.ComponentModel.IContainer components = null;

        public pnlElebalance()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit Dispose, not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(pnlElebalance));
            this.groupBoxEx16 = new GroupBoxEx(this.components);
            this.label28 = new System.Windows.Forms.Label();
            this.label58 = new System.Windows.Forms.Label();
            this.groupBoxEx17 = new GroupBoxEx(this.components);
            this.cmbBaudRate = new System.Windows.Forms.ComboBox();
            this.label30 = new System.Windows.Forms.Label();
            this.groupBoxEx18 = new GroupBoxEx(this.components);
            this.cmProt = new System.Windows.Forms.ComboBox();
            this.label32 = new System.Windows.Forms.Label();
            this.groupBoxEx15 = new GroupBoxEx(this.components);
            this.lblSelDveScale = new System.Windows.Forms.Label();
            this.cmbFlag = new System.Windows.Forms.ComboBox();
            this.lblFlag = new System.Windows.Forms.Label();
            this.labelEx20 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.chkIsDoubleWeight = new MILELOR.Food.ControlEx.BtnOnOff();
            this.chkIsAutoEnter = new MILELOR.Food.ControlEx.BtnOnOff();
            this.groupBoxEx16.SuspendLayout();
            this.groupBoxEx17.SuspendLayout();
            this.groupBoxEx18.SuspendLayout();
            this.groupBoxEx15.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsDoubleWeight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsAutoEnter)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBoxEx16
            // 
            this.groupBoxEx16.Controls.Add(this.label28);
            this.groupBoxEx16.Controls.Add(this.chkIsDoubleWeight);
            this.groupBoxEx16.Controls.Add(this.chkIsAutoEnter);
            this.groupBoxEx16.Controls.Add(this.label58);
            this.groupBoxEx16.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxEx16.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.groupBoxEx16.Location = new System.Drawing.Point(0, 198);
            this.groupBoxEx16.Name = "groupBoxEx16";
            this.groupBoxEx16.Size = new System.Drawing.Size(651, 90);
            this.groupBoxEx16.TabIndex = 24;
            this.groupBoxEx16.TabStop = false;
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label28.ForeColor = System.Drawing.SystemColors.Desktop;
            this.label28.Location = new System.Drawing.Point(305, 40);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(110, 21);
            this.label28.TabIndex = 45;
            this.label28.Text = "是否重量翻倍:";
            // 
            // label58
            // 
            this.label58.AutoSize = true;
            this.label58.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label58.ForeColor = System.Drawing.SystemColors.Desktop;
            this.label58.Location = new System.Drawing.Point(50, 40);
            this.label58.Name = "label58";
            this.label58.Size = new System.Drawing.Size(126, 21);
            this.label58.TabIndex = 41;
            this.label58.Text = "稳定后自动确认:";
            // 
            // groupBoxEx17
            // 
            this.groupBoxEx17.Controls.Add(this.cmbBaudRate);
            this.groupBoxEx17.Controls.Add(this.label30);
            this.groupBoxEx17.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxEx17.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.groupBoxEx17.Location = new System.Drawing.Point(0, 132);
            this.groupBoxEx17.Name = "groupBoxEx17";
            this.groupBoxEx17.Size = new System.Drawing.Size(651, 66);
            this.groupBoxEx17.TabIndex = 23;
            this.groupBoxEx17.TabStop = false;
            // 
            // cmbBaudRate
            // 
            this.cmbBaudRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBaudRate.FormattingEnabled = true;
            this.cmbBaudRate.Items.AddRange(new object[] {
            "600",
            "1200",
            "2400",
            "4800",
            "9600",
            "19200",
            "38400",
            "43000"});
            this.cmbBaudRate.Location = new System.Drawing.Point(136, 25);
            this.cmbBaudRate.Name = "cmbBaudRate";
            this.cmbBaudRate.Size = new System.Drawing.Size(136, 29);
            this.cmbBaudRate.TabIndex = 38;
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label30.ForeColor = System.Drawing.Color.Black;
            this.label30.Location = new System.Drawing.Point(50, 28);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(74, 21);
            this.label30.TabIndex = 37;
            this.label30.Text = "波特率：";
            // 
            // groupBoxEx18
            // 
            this.groupBoxEx18.Controls.Add(this.cmProt);
            this.groupBoxEx18.Controls.Add(this.label32);
            this.groupBoxEx18.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxEx18.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.groupBoxEx18.Location = new System.Drawing.Point(0, 66);
            this.groupBoxEx18.Name = "groupBoxEx18";
            this.groupBoxEx18.Size = new System.Drawing.Size(651, 66);
            this.groupBoxEx18.TabIndex = 22;
            this.groupBoxEx18.TabStop = false;
            // 
            // cmProt
            // 
            this.cmProt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmProt.FormattingEnabled = true;
            this.cmProt.Items.AddRange(new object[] {
            "COM1",
            "COM2",
            "COM3",
            "COM4",
            "COM5",
            "COM6"});
            this.cmProt.Location = new System.Drawing.Point(136, 24);
            this.cmProt.Name = "cmProt";
            this.cmProt.Size = new System.Drawing.Size(136, 29);
            this.cmProt.TabIndex = 33;
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label32.ForeColor = System.Drawing.Color.Black;
            this.label32.Location = new System.Drawing.Point(50, 27);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(74, 21);
            this.label32.TabIndex = 32;
            this.label32.Text = "端口号：";
            // 
            // groupBoxEx15
            // 
            this.groupBoxEx15.Controls.Add(this.lblSelDveScale);
            this.groupBoxEx15.Controls.Add(this.cmbFlag);
            this.groupBoxEx15.Controls.Add(this.lblFlag);
            this.groupBoxEx15.Controls.Add(this.labelEx20);
            this.groupBoxEx15.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxEx15.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.groupBoxEx15.Location = new System.Drawing.Point(0, 0);
            this.groupBoxEx15.Name = "groupBoxEx15";
            this.groupBoxEx15.Size = new System.Drawing.Size(651, 66);
            this.groupBoxEx15.TabIndex = 21;
            this.groupBoxEx15.TabStop = false;
            // 
            // lblSelDveScale
            // 
            this.lblSelDveScale.AutoSize = true;
            this.lblSelDveScale.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblSelDveScale.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(168)))), ((int)(((byte)(202)))), ((int)(((byte)(2)))));
            this.lblSelDveScale.Location = new System.Drawing.Point(131, 23);
            this.lblSelDveScale.Name = "lblSelDveScale";
            this.lblSelDveScale.Size = new System.Drawing.Size(144, 25);
            this.lblSelDveScale.TabIndex = 34;
            this.lblSelDveScale.Text = "无电子秤_none";
            // 
            // cmbFlag
            // 
            this.cmbFlag.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFlag.FormattingEnabled = true;
            this.cmbFlag.Items.AddRange(new object[] {
            "US",
            "ST"});
            this.cmbFlag.Location = new System.Drawing.Point(421, 20);
            this.cmbFlag.Name = "cmbFlag";
            this.cmbFlag.Size = new System.Drawing.Size(136, 29);
            this.cmbFlag.TabIndex = 33;
            this.cmbFlag.Visible = false;
            // 
            // lblFlag
            // 
            this.lblFlag.AutoSize = true;
            this.lblFlag.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.lblFlag.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblFlag.Location = new System.Drawing.Point(337, 23);
            this.lblFlag.Name = "lblFlag";
            this.lblFlag.Size = new System.Drawing.Size(78, 21);
            this.lblFlag.TabIndex = 32;
            this.lblFlag.Text = "稳定标识:";
            this.lblFlag.Visible = false;
            // 
            // labelEx20
            // 
            this.labelEx20.AutoSize = true;
            this.labelEx20.BackColor = System.Drawing.Color.Transparent;
            this.labelEx20.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx20.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx20.Location = new System.Drawing.Point(19, 23);
            this.labelEx20.Name = "labelEx20";
            this.labelEx20.Size = new System.Drawing.Size(106, 21);
            this.labelEx20.TabIndex = 1;
            this.labelEx20.Text = "选择电子秤：";
            // 
            // chkIsDoubleWeight
            // 
            this.chkIsDoubleWeight.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkIsDoubleWeight.BackgroundImage")));
            this.chkIsDoubleWeight.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.chkIsDoubleWeight.Checked = false;
            this.chkIsDoubleWeight.Location = new System.Drawing.Point(421, 36);
            this.chkIsDoubleWeight.Name = "chkIsDoubleWeight";
            this.chkIsDoubleWeight.sGotText = "是";
            this.chkIsDoubleWeight.Size = new System.Drawing.Size(87, 35);
            this.chkIsDoubleWeight.sLostText = "否";
            this.chkIsDoubleWeight.TabIndex = 44;
            this.chkIsDoubleWeight.TabStop = false;
            // 
            // chkIsAutoEnter
            // 
            this.chkIsAutoEnter.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkIsAutoEnter.BackgroundImage")));
            this.chkIsAutoEnter.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.chkIsAutoEnter.Checked = false;
            this.chkIsAutoEnter.Location = new System.Drawing.Point(182, 36);
            this.chkIsAutoEnter.Name = "chkIsAutoEnter";
            this.chkIsAutoEnter.sGotText = "是";
            this.chkIsAutoEnter.Size = new System.Drawing.Size(87, 35);
            this.chkIsAutoEnter.sLostText = "否";
            this.chkIsAutoEnter.TabIndex = 43;
            this.chkIsAutoEnter.TabStop = false;
            // 
            // pnlElebalance
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.groupBoxEx16);
            this.Controls.Add(this.groupBoxEx17);
            this.Controls.Add(this.groupBoxEx18);
            this.Controls.Add(this.groupBoxEx15);
            this.Name = "pnlElebalance";
            this.Size = new System.Drawing.Size(651, 613);
            this.groupBoxEx16.ResumeLayout(false);
            this.groupBoxEx16.PerformLayout();
            this.groupBoxEx17.ResumeLayout(false);
            this.groupBoxEx17.PerformLayout();
            this.groupBoxEx18.ResumeLayout(false);
            this.groupBoxEx18.PerformLayout();
            this.groupBoxEx15.ResumeLayout(false);
            this.groupBoxEx15.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsDoubleWeight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsAutoEnter)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
