/*
 * A Windows Forms dialog sets an expiry on a list of pos_down_hotKey items, either as a fixed date
 * or as a number of days added to each item's existing val_date. On load, a one-item list picks
 * the starting mode and value from that item. The two radio buttons swap which input is visible.
 * OK checks the input, writes date_type and val_date onto the items in place, hands the same list
 * to BackValDate and closes the form, while Escape and Enter map to cancel and OK.
 */
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.ControlEx;

namespace MILELOR.Cloud.POS.Pub
{
    public class FrmSetValDate : FrmBase
    {
        /// <summary>
        /// Receives the edited list. It is called only through DoValDate, so it must be assigned
        /// before OK is used with a non-empty list.
        /// </summary>
        public Action<List<pos_down_hotKey>> BackValDate;
        private DateTimePicker dtValDate;
        public RadioButton rbtDay;
        public RadioButton rbtDate;
        private Bntex btnOk;
        private Bntex btnCancel;
        private TextBoxEx txtDay;
        private Label lblTitle;
        private LabelEx lblDay;
        private Label label1;
        /// <summary>
        /// Items are changed in place, so the caller's own objects carry the new values even apart
        /// from the callback.
        /// </summary>
        public List<pos_down_hotKey> listKey = null;
        private System.ComponentModel.IContainer components = null;

        public FrmSetValDate(List<pos_down_hotKey> listKey)
        {
            this.listKey = listKey;
            InitializeComponent();
        }

        /// <summary>
        /// A null or empty list skips the callback, though OK still closes the form.
        /// </summary>
        private void DoValDate(List<pos_down_hotKey> listKey)
        {
            if (listKey != null && listKey.Count > 0)
            {
                BackValDate(listKey);
            }
        }

        private void rbtDate_CheckedChanged(object sender, EventArgs e)
        {
            dtValDate.Visible = true;
            txtDay.Visible = false;
            lblDay.Visible = false;
        }

        /// <summary>
        /// Show makes the form visible so the text box can take focus, which matters when this runs
        /// from Load before the form is displayed.
        /// </summary>
        private void rbtDay_CheckedChanged(object sender, EventArgs e)
        {
            dtValDate.Visible = false;
            txtDay.Visible = true;
            lblDay.Visible = true;
            Show();
            txtDay.Focus();
            txtDay.SelectAll();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
             try
             {
                 // TimeSpan.Days truncates toward zero, so a time less than a day in the past
                 // passes: picking yesterday 10:00 at today 09:00 gives 23 hours, Days 0, and is
                 // accepted.
                 if (rbtDate.Checked)
                 {
                    //当rbtDate选中的状态下，如果选择的日期小于当前日期，提示有效日期不能小于当前日期
                    if ((dtValDate.Value - DateTime.Now).Days < 0)
                    {
                        MessageBoxEx.Show("有效日期不能小于当前日期", "", false);
                        return;
                    }                     
                 }
                 //如果rbtDay状态为true，时判断文本是否为空格
                 if (rbtDay.Checked)
                 {
                     if (string.IsNullOrWhiteSpace(txtDay.Text.Trim()))
                     {
                         MessageBoxEx.Show("有效天数不能为空", "", false);
                         return;
                     }                     
                 }                 
                 if (rbtDate.Checked)
                 {
                     // Formatting to seconds and parsing back drops the sub-second part of the
                     // picked value.
                     DateTime newDate = Convert.ToDateTime(dtValDate.Value.ToString("yyyy-MM-dd HH:mm:ss"));
                     foreach (var item in listKey)
                     {
                         item.date_type = "01";//将日期类型值传给pos_down_hotKey
                         item.val_date = newDate;
                     }                     
                 }
                 else if (rbtDay.Checked)
                 {
                     List<DateTime> newDates = new List<DateTime>();
                     foreach (var item in listKey)
                     {
                         // Each item keeps its own base date: an item due in 3 days with 5 typed
                         // ends up 8 days out.
                         newDates.Add(item.val_date.AddDays(Utils.ToIntEx(txtDay.Text.Trim())));
                     }
                     for (int i = 0; i < listKey.Count; i++)
                     {
                         listKey[i].date_type = "02";//将日期类型值传给pos_down_hotKey
                         listKey[i].val_date = newDates[i];
                     }                     
                 }                 
                 DoValDate(listKey);
             }
             catch (Exception ex)
             {
                 Log.WriteLog(typeof(FrmSetValDate), ex);
                 MessageBoxEx.Show("设置有效期失败", "", false);
             }
            // Also reached after a logged and reported exception, so the dialog closes with no
            // callback. Items are only changed once every new date has been worked out.
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void FrmSetValDate_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
            else if (e.KeyCode == Keys.Enter)
            {
                // Runs the same checks and saving as a click; the handler never reads its
                // arguments.
                this.btnOk_Click(null,null);
            }
        }
        //只保留数字和小数点
        private void txtDay_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only digits, backspace and a single '.' get through; a second '.' is rejected
            // because one is already in the text.
            int i = (int)e.KeyChar;
            if (i == (int)'.' && txtDay.Text.IndexOf(".") > -1)       //小数点
                e.Handled = true;              
            if (i != (int)'.' && (i < 48 || i > 57) && (i != 8))               //48--57为数字0至9；8为退格
            {
                e.Handled = true;
            }
            base.OnKeyPress(e);
        }

        private void FrmSetValDate_Load(object sender, EventArgs e)
        {
            try
            {
                // Only a one-item list pre-fills the form; any other size keeps date mode and the
                // default "1" in txtDay.
                if (listKey != null && listKey.Count > 0)
                {
                    //修改同一类商品，标签信息都一样所以返回一条值
                    if (listKey.Count == 1)
                    {
                        string date_type = listKey[0].date_type;//将pos_down_hotKey类型的值赋给date_type 
                        DateTime val_date = listKey[0].val_date;//将pos_down_hotKey类型的值赋给val_date
                        if (date_type == "01")
                        {
                            rbtDate.Checked = true;
                            dtValDate.Value = val_date;
                        }
                        else if (date_type == "02")
                        {
                            rbtDay.Checked = true;
                            // Shows days left counted from now, rounded up by one: a val_date 2.5
                            // days ahead gives Days 2 and shows 3. In day mode, OK later adds the
                            // typed number to the stored val_date, not to now.
                            txtDay.Text = Utils.ToStringEx(((val_date - DateTime.Now).Days + 1), false);
                            Show();
                            txtDay.Focus();
                            txtDay.SelectAll();
                        }
                    }
                }                 
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmSetValDate), ex);
            }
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
        /// Starts in date mode, with rbtDate checked and txtDay and lblDay hidden, and wires every
        /// event handler the form relies on.
        /// </summary>
        private void InitializeComponent()
        {
            this.dtValDate = new DateTimePicker();
            this.rbtDay = new RadioButton();
            this.rbtDate = new RadioButton();
            this.btnOk = new Bntex();
            this.btnCancel = new Bntex();
            this.txtDay = new TextBoxEx();
            this.lblTitle = new Label();
            this.lblDay = new LabelEx();
            this.label1 = new Label();
            ((System.ComponentModel.ISupportInitialize)(this.btnOk)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            this.SuspendLayout();
            // 
            // dtValDate
            // 
            this.dtValDate.Format = DateTimePickerFormat.Short;
            this.dtValDate.Location = new Point(171, 46);
            this.dtValDate.Name = "dtValDate";
            this.dtValDate.Size = new Size(122, 23);
            this.dtValDate.TabIndex = 48;
            // 
            // rbtDay
            // 
            this.rbtDay.AutoSize = true;
            this.rbtDay.Font = new Font("微软雅黑", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.rbtDay.ForeColor = Color.White;
            this.rbtDay.Location = new Point(45, 95);
            this.rbtDay.Name = "rbtDay";
            this.rbtDay.Size = new Size(92, 26);
            this.rbtDay.TabIndex = 50;
            this.rbtDay.Text = "有效天数";
            this.rbtDay.UseVisualStyleBackColor = true;
            this.rbtDay.CheckedChanged += new EventHandler(this.rbtDay_CheckedChanged);
            // 
            // rbtDate
            // 
            this.rbtDate.AutoSize = true;
            this.rbtDate.Checked = true;
            this.rbtDate.Font = new Font("微软雅黑", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.rbtDate.ForeColor = Color.White;
            this.rbtDate.Location = new Point(45, 45);
            this.rbtDate.Name = "rbtDate";
            this.rbtDate.Size = new Size(92, 26);
            this.rbtDate.TabIndex = 49;
            this.rbtDate.TabStop = true;
            this.rbtDate.Text = "有效日期";
            this.rbtDate.UseVisualStyleBackColor = true;
            this.rbtDate.CheckedChanged += new EventHandler(this.rbtDate_CheckedChanged);
            // 
            // btnOk
            // 
            this.btnOk.BorderColor = Color.Transparent;
            this.btnOk.BorderType = DockStyle.None;
            this.btnOk.BtnStyle = Bntex.ButtonStyle.Rounded;
            this.btnOk.ButtonGotColor = Color.FromArgb(13, 202, 220);
            this.btnOk.ButtonLostColor = Color.FromArgb(21, 184, 199);
            this.btnOk.ButtonText = "确定(Enter)";
            this.btnOk.CornerRadius = 8;
            this.btnOk.EnterColor = Color.Green;
            this.btnOk.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btnOk.ForeColor = Color.FromArgb(255, 255, 255);
            this.btnOk.ForeFont = new Font("微软雅黑", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.btnOk.Grp = 2;
            this.btnOk.Location = new Point(45, 198);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(96, 47);
            this.btnOk.TabIndex = 51;
            this.btnOk.TabStop = false;
            this.btnOk.Text = "保存(F10)";
            this.btnOk.TextAlign = ContentAlignment.MiddleCenter;
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BorderColor = Color.Transparent;
            this.btnCancel.BorderType = DockStyle.None;
            this.btnCancel.BtnStyle = Bntex.ButtonStyle.Rounded;
            this.btnCancel.ButtonGotColor = Color.FromArgb(204, 245, 2);
            this.btnCancel.ButtonLostColor = Color.FromArgb(168, 202, 2);
            this.btnCancel.ButtonText = "取消(Esc)";
            this.btnCancel.CornerRadius = 8;
            this.btnCancel.EnterColor = Color.Green;
            this.btnCancel.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btnCancel.ForeColor = Color.FromArgb(255, 255, 255);
            this.btnCancel.ForeFont = new Font("微软雅黑", 9F);
            this.btnCancel.Grp = 2;
            this.btnCancel.Location = new Point(209, 198);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(84, 47);
            this.btnCancel.TabIndex = 52;
            this.btnCancel.TabStop = false;
            this.btnCancel.Text = "取消(Esc)";
            this.btnCancel.TextAlign = ContentAlignment.MiddleCenter;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // txtDay
            // 
            this.txtDay.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.txtDay.HintText = "";
            this.txtDay.Location = new Point(171, 92);
            this.txtDay.Margin = new Padding(3, 4, 3, 4);
            this.txtDay.Name = "txtDay";
            this.txtDay.Size = new Size(122, 29);
            this.txtDay.TabIndex = 53;
            this.txtDay.Text = "1";
            this.txtDay.TextHeight = 0;
            this.txtDay.Visible = false;
            this.txtDay.KeyPress += new KeyPressEventHandler(this.txtDay_KeyPress);
            // 
            // lblTitle
            // 
            this.lblTitle.Dock = DockStyle.Top;
            this.lblTitle.Font = new Font("微软雅黑", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.ForeColor = Color.White;
            this.lblTitle.ImageAlign = ContentAlignment.MiddleLeft;
            this.lblTitle.Location = new Point(0, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new Size(352, 28);
            this.lblTitle.TabIndex = 54;
            this.lblTitle.Text = "设置有效期";
            // 
            // lblDay
            // 
            this.lblDay.AutoSize = true;
            this.lblDay.ForeColor = Color.White;
            this.lblDay.Location = new Point(299, 99);
            this.lblDay.Name = "lblDay";
            this.lblDay.Size = new Size(20, 17);
            this.lblDay.TabIndex = 55;
            this.lblDay.Text = "天";
            this.lblDay.Visible = false;
            // 
            // label1
            // 
            this.label1.ForeColor = Color.Red;
            this.label1.Location = new Point(42, 138);
            this.label1.Name = "label1";
            this.label1.Size = new Size(276, 57);
            this.label1.TabIndex = 56;
            this.label1.Text = "备注：有效日期（到指定的日期）\r\n         有效天数（在原有效期基础上加多少天）\r\n         暂只支持顶尖电子称，其它品牌设置无效！";
            // 
            // FrmSetValDate
            // 
            this.AutoScaleDimensions = new SizeF(7F, 17F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(352, 266);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblDay);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.txtDay);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.rbtDay);
            this.Controls.Add(this.rbtDate);
            this.Controls.Add(this.dtValDate);
            this.Name = "FrmSetValDate";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "";
            this.Load += new EventHandler(this.FrmSetValDate_Load);
            this.KeyDown += new KeyEventHandler(this.FrmSetValDate_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.btnOk)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
