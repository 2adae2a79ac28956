using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MILELOR.Food.RowNumber
{
    partial class FrmCustomerPattern
    {
        private IContainer components = null;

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
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmCustomerPattern));
            this.panelEx1 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.lblModel = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.lblVer = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.btnClose = new MILELOR.Food.ControlEx.ButtonForImage();
            this.labelEx1 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.panelEx2 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.pictureBoxEx1 = new MILELOR.Food.ControlEx.PictureBoxEx(this.components);
            this.panelEx3 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.labelEx2 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.pictureBoxEx4 = new MILELOR.Food.ControlEx.PictureBoxEx(this.components);
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.textBoxEx2 = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.textBoxEx1 = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.pictureBoxEx6 = new MILELOR.Food.ControlEx.PictureBoxEx(this.components);
            this.pictureBoxEx5 = new MILELOR.Food.ControlEx.PictureBoxEx(this.components);
            this.labelEx12 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.labelEx13 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.labelEx14 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.labelEx15 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.labelEx8 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.labelEx9 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.labelEx10 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.labelEx11 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.labelEx7 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.labelEx5 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.labelEx6 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.labelEx18 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.panelEx1.SuspendLayout();
            this.panelEx2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxEx1)).BeginInit();
            this.panelEx3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxEx4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxEx6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxEx5)).BeginInit();
            this.SuspendLayout();
            // 
            // panelEx1
            // 
            this.panelEx1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(136)))), ((int)(((byte)(73)))));
            this.panelEx1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(136)))), ((int)(((byte)(73)))));
            this.panelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx1.Controls.Add(this.lblModel);
            this.panelEx1.Controls.Add(this.lblVer);
            this.panelEx1.Controls.Add(this.btnClose);
            this.panelEx1.Controls.Add(this.labelEx1);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEx1.Location = new System.Drawing.Point(0, 0);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(1024, 100);
            this.panelEx1.TabIndex = 1;
            this.panelEx1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelEx1_MouseDown);
            // 
            // lblModel
            // 
            this.lblModel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblModel.AutoSize = true;
            this.lblModel.BackColor = System.Drawing.Color.Transparent;
            this.lblModel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblModel.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblModel.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.lblModel.ForeColor = System.Drawing.Color.White;
            this.lblModel.Location = new System.Drawing.Point(860, 66);
            this.lblModel.Name = "lblModel";
            this.lblModel.Size = new System.Drawing.Size(90, 21);
            this.lblModel.TabIndex = 29;
            this.lblModel.Text = "模式：本地";
            this.lblModel.Visible = false;
            // 
            // lblVer
            // 
            this.lblVer.AutoSize = true;
            this.lblVer.BackColor = System.Drawing.Color.Transparent;
            this.lblVer.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblVer.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblVer.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.lblVer.ForeColor = System.Drawing.Color.White;
            this.lblVer.Location = new System.Drawing.Point(589, 45);
            this.lblVer.Name = "lblVer";
            this.lblVer.Size = new System.Drawing.Size(75, 20);
            this.lblVer.TabIndex = 26;
            this.lblVer.Text = "Ver:1.0.0.1";
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.Color.Transparent;
            this.btnClose.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnClose.BackImage = global::MILELOR.Food.RowNumber.Properties.Resources.Close;
            this.btnClose.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(196)))), ((int)(((byte)(194)))));
            this.btnClose.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnClose.ButtonText = "";
            this.btnClose.CornerRadius = 8;
            this.btnClose.FontColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnClose.GotColor = System.Drawing.Color.Transparent;
            this.btnClose.Grp = 1;
            this.btnClose.ImageDock = System.Windows.Forms.DockStyle.None;
            this.btnClose.Location = new System.Drawing.Point(972, 1);
            this.btnClose.LostColor = System.Drawing.Color.Transparent;
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(50, 50);
            this.btnClose.TabIndex = 4;
            this.btnClose.TextFont = new System.Drawing.Font("黑体", 11F);
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // labelEx1
            // 
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx1.Font = new System.Drawing.Font("微软雅黑", 16F);
            this.labelEx1.ForeColor = System.Drawing.Color.White;
            this.labelEx1.Location = new System.Drawing.Point(428, 35);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(145, 30);
            this.labelEx1.TabIndex = 0;
            this.labelEx1.Text = "顾客自助模式";
            // 
            // panelEx2
            // 
            this.panelEx2.BackColor = System.Drawing.Color.White;
            this.panelEx2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx2.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx2.Controls.Add(this.pictureBoxEx1);
            this.panelEx2.Location = new System.Drawing.Point(0, 100);
            this.panelEx2.Name = "panelEx2";
            this.panelEx2.Size = new System.Drawing.Size(1024, 360);
            this.panelEx2.TabIndex = 2;
            // 
            // pictureBoxEx1
            // 
            this.pictureBoxEx1.Image = global::MILELOR.Food.RowNumber.Properties.Resources.imgbak;
            this.pictureBoxEx1.Location = new System.Drawing.Point(18, 8);
            this.pictureBoxEx1.Name = "pictureBoxEx1";
            this.pictureBoxEx1.Size = new System.Drawing.Size(987, 344);
            this.pictureBoxEx1.TabIndex = 0;
            this.pictureBoxEx1.TabStop = false;
            // 
            // panelEx3
            // 
            this.panelEx3.BackColor = System.Drawing.Color.White;
            this.panelEx3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx3.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx3.Controls.Add(this.labelEx2);
            this.panelEx3.Controls.Add(this.pictureBoxEx4);
            this.panelEx3.Controls.Add(this.label4);
            this.panelEx3.Controls.Add(this.label3);
            this.panelEx3.Controls.Add(this.textBoxEx2);
            this.panelEx3.Controls.Add(this.textBoxEx1);
            this.panelEx3.Controls.Add(this.pictureBoxEx6);
            this.panelEx3.Controls.Add(this.pictureBoxEx5);
            this.panelEx3.Controls.Add(this.labelEx12);
            this.panelEx3.Controls.Add(this.labelEx13);
            this.panelEx3.Controls.Add(this.labelEx14);
            this.panelEx3.Controls.Add(this.labelEx15);
            this.panelEx3.Controls.Add(this.labelEx8);
            this.panelEx3.Controls.Add(this.labelEx9);
            this.panelEx3.Controls.Add(this.labelEx10);
            this.panelEx3.Controls.Add(this.labelEx11);
            this.panelEx3.Controls.Add(this.labelEx7);
            this.panelEx3.Controls.Add(this.labelEx5);
            this.panelEx3.Controls.Add(this.labelEx6);
            this.panelEx3.Controls.Add(this.labelEx18);
            this.panelEx3.Location = new System.Drawing.Point(0, 460);
            this.panelEx3.Name = "panelEx3";
            this.panelEx3.Size = new System.Drawing.Size(1024, 300);
            this.panelEx3.TabIndex = 3;
            // 
            // labelEx2
            // 
            this.labelEx2.AutoSize = true;
            this.labelEx2.BackColor = System.Drawing.Color.Transparent;
            this.labelEx2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx2.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx2.Font = new System.Drawing.Font("微软雅黑", 18F);
            this.labelEx2.Location = new System.Drawing.Point(40, 11);
            this.labelEx2.Name = "labelEx2";
            this.labelEx2.Size = new System.Drawing.Size(158, 31);
            this.labelEx2.TabIndex = 72;
            this.labelEx2.Text = "自助排队取号";
            // 
            // pictureBoxEx4
            // 
            this.pictureBoxEx4.Image = global::MILELOR.Food.RowNumber.Properties.Resources.取号;
            this.pictureBoxEx4.Location = new System.Drawing.Point(47, 238);
            this.pictureBoxEx4.Name = "pictureBoxEx4";
            this.pictureBoxEx4.Size = new System.Drawing.Size(427, 52);
            this.pictureBoxEx4.TabIndex = 71;
            this.pictureBoxEx4.TabStop = false;
            this.pictureBoxEx4.Click += new System.EventHandler(this.pictureBoxEx4_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(52, 182);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(46, 21);
            this.label4.TabIndex = 70;
            this.label4.Text = "电话:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(52, 101);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(46, 21);
            this.label3.TabIndex = 69;
            this.label3.Text = "人数:";
            // 
            // textBoxEx2
            // 
            this.textBoxEx2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxEx2.EnterToTab = false;
            this.textBoxEx2.Font = new System.Drawing.Font("微软雅黑", 17F);
            this.textBoxEx2.Location = new System.Drawing.Point(99, 178);
            this.textBoxEx2.Name = "textBoxEx2";
            this.textBoxEx2.Size = new System.Drawing.Size(370, 30);
            this.textBoxEx2.TabIndex = 2;
            // 
            // textBoxEx1
            // 
            this.textBoxEx1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxEx1.EnterToTab = false;
            this.textBoxEx1.Font = new System.Drawing.Font("微软雅黑", 17F);
            this.textBoxEx1.Location = new System.Drawing.Point(99, 97);
            this.textBoxEx1.Name = "textBoxEx1";
            this.textBoxEx1.Size = new System.Drawing.Size(370, 30);
            this.textBoxEx1.TabIndex = 1;
            // 
            // pictureBoxEx6
            // 
            this.pictureBoxEx6.Image = global::MILELOR.Food.RowNumber.Properties.Resources.输入框;
            this.pictureBoxEx6.Location = new System.Drawing.Point(46, 171);
            this.pictureBoxEx6.Name = "pictureBoxEx6";
            this.pictureBoxEx6.Size = new System.Drawing.Size(428, 44);
            this.pictureBoxEx6.TabIndex = 66;
            this.pictureBoxEx6.TabStop = false;
            // 
            // pictureBoxEx5
            // 
            this.pictureBoxEx5.Image = global::MILELOR.Food.RowNumber.Properties.Resources.输入框;
            this.pictureBoxEx5.Location = new System.Drawing.Point(46, 90);
            this.pictureBoxEx5.Name = "pictureBoxEx5";
            this.pictureBoxEx5.Size = new System.Drawing.Size(428, 44);
            this.pictureBoxEx5.TabIndex = 65;
            this.pictureBoxEx5.TabStop = false;
            // 
            // labelEx12
            // 
            this.labelEx12.BackColor = System.Drawing.Color.Transparent;
            this.labelEx12.BorderColor = System.Drawing.Color.Transparent;
            this.labelEx12.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx12.Image = global::MILELOR.Food.RowNumber.Properties.Resources.键盘未选中;
            this.labelEx12.Location = new System.Drawing.Point(837, 230);
            this.labelEx12.Name = "labelEx12";
            this.labelEx12.Size = new System.Drawing.Size(133, 60);
            this.labelEx12.TabIndex = 64;
            this.labelEx12.Text = "X";
            this.labelEx12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelEx12.Click += new System.EventHandler(this.labelEx13_Click);
            // 
            // labelEx13
            // 
            this.labelEx13.BackColor = System.Drawing.Color.Transparent;
            this.labelEx13.BorderColor = System.Drawing.Color.Transparent;
            this.labelEx13.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx13.Image = global::MILELOR.Food.RowNumber.Properties.Resources.键盘未选中;
            this.labelEx13.Location = new System.Drawing.Point(837, 157);
            this.labelEx13.Name = "labelEx13";
            this.labelEx13.Size = new System.Drawing.Size(133, 60);
            this.labelEx13.TabIndex = 63;
            this.labelEx13.Text = "3";
            this.labelEx13.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelEx13.Click += new System.EventHandler(this.labelEx13_Click);
            // 
            // labelEx14
            // 
            this.labelEx14.BackColor = System.Drawing.Color.Transparent;
            this.labelEx14.BorderColor = System.Drawing.Color.Transparent;
            this.labelEx14.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx14.Image = global::MILELOR.Food.RowNumber.Properties.Resources.键盘未选中;
            this.labelEx14.Location = new System.Drawing.Point(837, 84);
            this.labelEx14.Name = "labelEx14";
            this.labelEx14.Size = new System.Drawing.Size(133, 60);
            this.labelEx14.TabIndex = 62;
            this.labelEx14.Text = "6";
            this.labelEx14.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelEx14.Click += new System.EventHandler(this.labelEx13_Click);
            // 
            // labelEx15
            // 
            this.labelEx15.BackColor = System.Drawing.Color.Transparent;
            this.labelEx15.BorderColor = System.Drawing.Color.Transparent;
            this.labelEx15.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx15.Image = global::MILELOR.Food.RowNumber.Properties.Resources.键盘未选中;
            this.labelEx15.Location = new System.Drawing.Point(837, 11);
            this.labelEx15.Name = "labelEx15";
            this.labelEx15.Size = new System.Drawing.Size(133, 60);
            this.labelEx15.TabIndex = 61;
            this.labelEx15.Text = "9";
            this.labelEx15.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelEx15.Click += new System.EventHandler(this.labelEx13_Click);
            // 
            // labelEx8
            // 
            this.labelEx8.BackColor = System.Drawing.Color.Transparent;
            this.labelEx8.BorderColor = System.Drawing.Color.Transparent;
            this.labelEx8.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx8.Image = global::MILELOR.Food.RowNumber.Properties.Resources.键盘未选中;
            this.labelEx8.Location = new System.Drawing.Point(691, 230);
            this.labelEx8.Name = "labelEx8";
            this.labelEx8.Size = new System.Drawing.Size(133, 60);
            this.labelEx8.TabIndex = 60;
            this.labelEx8.Text = "0";
            this.labelEx8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelEx8.Click += new System.EventHandler(this.labelEx13_Click);
            // 
            // labelEx9
            // 
            this.labelEx9.BackColor = System.Drawing.Color.Transparent;
            this.labelEx9.BorderColor = System.Drawing.Color.Transparent;
            this.labelEx9.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx9.Image = global::MILELOR.Food.RowNumber.Properties.Resources.键盘未选中;
            this.labelEx9.Location = new System.Drawing.Point(691, 157);
            this.labelEx9.Name = "labelEx9";
            this.labelEx9.Size = new System.Drawing.Size(133, 60);
            this.labelEx9.TabIndex = 59;
            this.labelEx9.Text = "2";
            this.labelEx9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelEx9.Click += new System.EventHandler(this.labelEx13_Click);
            // 
            // labelEx10
            // 
            this.labelEx10.BackColor = System.Drawing.Color.Transparent;
            this.labelEx10.BorderColor = System.Drawing.Color.Transparent;
            this.labelEx10.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx10.Image = global::MILELOR.Food.RowNumber.Properties.Resources.键盘未选中;
            this.labelEx10.Location = new System.Drawing.Point(691, 84);
            this.labelEx10.Name = "labelEx10";
            this.labelEx10.Size = new System.Drawing.Size(133, 60);
            this.labelEx10.TabIndex = 58;
            this.labelEx10.Text = "5";
            this.labelEx10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelEx10.Click += new System.EventHandler(this.labelEx13_Click);
            // 
            // labelEx11
            // 
            this.labelEx11.BackColor = System.Drawing.Color.Transparent;
            this.labelEx11.BorderColor = System.Drawing.Color.Transparent;
            this.labelEx11.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx11.Image = global::MILELOR.Food.RowNumber.Properties.Resources.键盘未选中;
            this.labelEx11.Location = new System.Drawing.Point(691, 11);
            this.labelEx11.Name = "labelEx11";
            this.labelEx11.Size = new System.Drawing.Size(133, 60);
            this.labelEx11.TabIndex = 57;
            this.labelEx11.Text = "8";
            this.labelEx11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelEx11.Click += new System.EventHandler(this.labelEx13_Click);
            // 
            // labelEx7
            // 
            this.labelEx7.BackColor = System.Drawing.Color.Transparent;
            this.labelEx7.BorderColor = System.Drawing.Color.Transparent;
            this.labelEx7.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx7.Image = global::MILELOR.Food.RowNumber.Properties.Resources.键盘未选中;
            this.labelEx7.Location = new System.Drawing.Point(543, 230);
            this.labelEx7.Name = "labelEx7";
            this.labelEx7.Size = new System.Drawing.Size(133, 60);
            this.labelEx7.TabIndex = 56;
            this.labelEx7.Text = "清空";
            this.labelEx7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelEx7.Click += new System.EventHandler(this.labelEx13_Click);
            // 
            // labelEx5
            // 
            this.labelEx5.BackColor = System.Drawing.Color.Transparent;
            this.labelEx5.BorderColor = System.Drawing.Color.Transparent;
            this.labelEx5.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx5.Image = global::MILELOR.Food.RowNumber.Properties.Resources.键盘未选中;
            this.labelEx5.Location = new System.Drawing.Point(543, 157);
            this.labelEx5.Name = "labelEx5";
            this.labelEx5.Size = new System.Drawing.Size(133, 60);
            this.labelEx5.TabIndex = 55;
            this.labelEx5.Text = "1";
            this.labelEx5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelEx5.Click += new System.EventHandler(this.labelEx13_Click);
            // 
            // labelEx6
            // 
            this.labelEx6.BackColor = System.Drawing.Color.Transparent;
            this.labelEx6.BorderColor = System.Drawing.Color.Transparent;
            this.labelEx6.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx6.Image = global::MILELOR.Food.RowNumber.Properties.Resources.键盘未选中;
            this.labelEx6.Location = new System.Drawing.Point(543, 84);
            this.labelEx6.Name = "labelEx6";
            this.labelEx6.Size = new System.Drawing.Size(133, 60);
            this.labelEx6.TabIndex = 54;
            this.labelEx6.Tag = "";
            this.labelEx6.Text = "4";
            this.labelEx6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelEx6.Click += new System.EventHandler(this.labelEx13_Click);
            // 
            // labelEx18
            // 
            this.labelEx18.BackColor = System.Drawing.Color.Transparent;
            this.labelEx18.BorderColor = System.Drawing.Color.Transparent;
            this.labelEx18.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx18.Image = global::MILELOR.Food.RowNumber.Properties.Resources.键盘未选中;
            this.labelEx18.Location = new System.Drawing.Point(543, 11);
            this.labelEx18.Name = "labelEx18";
            this.labelEx18.Size = new System.Drawing.Size(133, 60);
            this.labelEx18.TabIndex = 53;
            this.labelEx18.Tag = "";
            this.labelEx18.Text = "7";
            this.labelEx18.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelEx18.Click += new System.EventHandler(this.labelEx13_Click);
            // 
            // FrmCustomerPattern
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 21F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1024, 768);
            this.Controls.Add(this.panelEx3);
            this.Controls.Add(this.panelEx2);
            this.Controls.Add(this.panelEx1);
            this.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "FrmCustomerPattern";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "门店排队叫号";
            this.Load += new System.EventHandler(this.FrmCustomerPattern_Load);
            this.panelEx1.ResumeLayout(false);
            this.panelEx1.PerformLayout();
            this.panelEx2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxEx1)).EndInit();
            this.panelEx3.ResumeLayout(false);
            this.panelEx3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxEx4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxEx6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxEx5)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private ControlEx.PanelEx panelEx1;
        private ControlEx.ButtonForImage btnClose;
        private ControlEx.LabelEx labelEx1;
        private ControlEx.PanelEx panelEx2;
        private ControlEx.PanelEx panelEx3;
        private ControlEx.LabelEx labelEx12;
        private ControlEx.LabelEx labelEx13;
        private ControlEx.LabelEx labelEx14;
        private ControlEx.LabelEx labelEx15;
        private ControlEx.LabelEx labelEx8;
        private ControlEx.LabelEx labelEx9;
        private ControlEx.LabelEx labelEx10;
        private ControlEx.LabelEx labelEx11;
        private ControlEx.LabelEx labelEx7;
        private ControlEx.LabelEx labelEx5;
        private ControlEx.LabelEx labelEx6;
        private ControlEx.LabelEx labelEx18;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private ControlEx.TextBoxEx textBoxEx2;
        private ControlEx.TextBoxEx textBoxEx1;
        private ControlEx.PictureBoxEx pictureBoxEx6;
        private ControlEx.PictureBoxEx pictureBoxEx5;
        private ControlEx.PictureBoxEx pictureBoxEx4;
        private ControlEx.LabelEx labelEx2;
        private ControlEx.PictureBoxEx pictureBoxEx1;
        private ControlEx.LabelEx lblVer;
        private ControlEx.LabelEx lblModel;
    }
}
