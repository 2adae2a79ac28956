/*
 * A modal dialog that collects a code of at most five characters, typed on an on-screen keyboard,
 * and hands it back through the public deskNo field. The caller should read deskNo only after the
 * dialog returns DialogResult.OK, because deskNo is written only on that path and otherwise keeps
 * its earlier value.
 */
#region
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MILELOR.Utility;
using MILELOR.Food.Model;
using MILELOR.Food.POS.BLL;
using MILELOR.SrvProxy;
#endregion

namespace MILELOR.Food.POS.FrmDelivery
{
    public class FrmGrade : MILELOR.Food.POS.Base.FormBase
    {
        private MILELOR.Food.ControlEx.NumberLetterKeyboard keyBoard;
        private MILELOR.Food.ControlEx.TextBoxEx textGrade;
        private MILELOR.Food.ControlEx.ButtonEx buttonEx1;
        private MILELOR.Food.ControlEx.LabelEx labelEx1;
        /// <summary>
        /// The result the caller reads. It starts empty and is set only just before the dialog
        /// closes with OK.
        /// </summary>
        public string deskNo = string.Empty;
        private System.ComponentModel.IContainer components = null;

        public FrmGrade()
        {
            this.InitializeComponent();
            // Hands the text box to the on-screen keyboard. Both controls exist only after
            // InitializeComponent, so this line must follow it.
            keyBoard.txtbox = textGrade;
            textGrade.Select();
        }

        private void buttonEx1_Click(object sender, EventArgs e)
        {
            // Length is measured after trimming, so " 12345 " passes as "12345" while "123456" is
            // rejected and the dialog stays open. Empty input passes and yields an empty deskNo.
            if (textGrade.Text.Trim().Length > 5)
            {
                MILELOR.Food.ControlEx.MessageBoxEx.Show("牌号最大为5位数！");
                return;
            }
            deskNo = textGrade.Text.Trim();
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Accepts the entry only if the server query for this soft id, branch and trimmed code
        /// returns at least one row. On no match it warns and stays open; on an exception it only
        /// writes a log entry.
        /// </summary>
        private void SelectGrade()
        {
            MILELOR.Food.Model.PageQueryResult<MILELOR.Food.Model.bi_deskroomParam> lsrst = new PageQueryResult<bi_deskroomParam>();
            
            try
            {
                MILELOR.Food.Model.bi_deskroomParam deskp = new MILELOR.Food.Model.bi_deskroomParam();

                deskp.bizType = BizType.GenealBiz;

                deskp.softid = SysParam.softId;
                deskp.branch_jg = SysParam.BranchNo;

                deskp.dr_no = textGrade.Text.Trim();

                lsrst = MILELOR.SrvProxy.PosProxy.WebRequestQuery<bi_deskroomParam>(pubQueryModel.QryBanCi, deskp);

                if (lsrst.LstResult != null &&lsrst.LstResult.Count > 0)
                {
                    deskNo = deskp.dr_no;

                    this.DialogResult = DialogResult.OK;

                    this.Close();

                }
                else
                {
                    MILELOR.Food.ControlEx.MessageBoxEx.Show("请输入正确的牌号！");
                }
                
            }
            catch (Exception ee)
            {
                lsrst.bResult = false;
                lsrst.errMsg = ee.Message;
                MILELOR.Utility.Log.WriteLog(typeof(FrmGrade), ee);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.keyBoard = new MILELOR.Food.ControlEx.NumberLetterKeyboard();
            this.textGrade = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.buttonEx1 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.labelEx1 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.pnlTitle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx1)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlTitle
            // 
            this.pnlTitle.Size = new System.Drawing.Size(344, 47);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(308, 0);
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(50, 25);
            this.lblTitle.Text = "牌号";
            // 
            // keyBoard
            // 
            this.keyBoard.Location = new System.Drawing.Point(9, 131);
            this.keyBoard.Name = "keyBoard";
            this.keyBoard.Size = new System.Drawing.Size(332, 339);
            this.keyBoard.TabIndex = 1;
            // 
            // textGrade
            // 
            this.textGrade.EnterToTab = false;
            this.textGrade.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.textGrade.Location = new System.Drawing.Point(71, 79);
            this.textGrade.Name = "textGrade";
            this.textGrade.Size = new System.Drawing.Size(146, 29);
            this.textGrade.TabIndex = 3;
            // 
            // buttonEx1
            // 
            this.buttonEx1.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.buttonEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.buttonEx1.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.RoundCorner;
            this.buttonEx1.ButtonGotColor = System.Drawing.Color.FromArgb(104, 164, 245);
            this.buttonEx1.ButtonLostColor = System.Drawing.Color.FromArgb(60, 125, 214);
            this.buttonEx1.ButtonText = "确定";
            this.buttonEx1.buttonValue = null;
            this.buttonEx1.CornerRadius = 8;
            this.buttonEx1.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.buttonEx1.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonEx1.Grp = 2;
            this.buttonEx1.Location = new System.Drawing.Point(229, 66);
            this.buttonEx1.Name = "buttonEx1";
            this.buttonEx1.Size = new System.Drawing.Size(100, 50);
            this.buttonEx1.TabIndex = 167;
            this.buttonEx1.TabStop = false;
            this.buttonEx1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonEx1.UseVisualStyleBackColor = false;
            this.buttonEx1.Click += new System.EventHandler(this.buttonEx1_Click);
            // 
            // labelEx1
            // 
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.labelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx1.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.labelEx1.Location = new System.Drawing.Point(19, 82);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(46, 21);
            this.labelEx1.TabIndex = 168;
            this.labelEx1.Text = "牌号:";
            // 
            // FrmGrade
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(348, 476);
            this.Controls.Add(this.labelEx1);
            this.Controls.Add(this.buttonEx1);
            this.Controls.Add(this.keyBoard);
            this.Controls.Add(this.textGrade);
            this.Name = "FrmGrade";
            this.Text = "牌号";
            this.Controls.SetChildIndex(this.textGrade, 0);
            this.Controls.SetChildIndex(this.keyBoard, 0);
            this.Controls.SetChildIndex(this.pnlTitle, 0);
            this.Controls.SetChildIndex(this.buttonEx1, 0);
            this.Controls.SetChildIndex(this.labelEx1, 0);
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
