/*
 * A dialog that writes a member card number to a card through a CardOpt supplied by its caller.
 * Load sets the prompt wording and decides the mode: a given card number means reissue and is
 * locked, otherwise a number is proposed from the member number. Make validates the number and
 * starts a Task. A reissue writes directly; a new card is first checked on the server by
 * VipExistCardNo, which then calls MakeCard on the UI thread. A wait dialog opened after the Task
 * starts is closed by whichever path ends it, and a successful write sets card_no and returns
 * DialogResult.OK.
 */
using System;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.ControlEx;
using System.Threading;
using System.Threading.Tasks;
using MILELOR.Utility;
using System.Drawing;

namespace MILELOR.Cloud.POS.Pub
{
    public class FrmVipInputCard : FrmBase
    {
        /// <summary>
        /// Static, so it is shared by all instances; each constructor overwrites it with the
        /// caller's CardOpt.
        /// </summary>
        static CardOpt cardop;
        FrmWait frmwait;

        private System.Windows.Forms.Label lblTitle;
        private Bntex btnClose;
        private Bntex bntex1;
        private Bntex btnMake;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lbltip;
        private TextBoxEx txtCardNo;

        /// <summary>
        /// Filled only after a successful write, for the caller to read once the dialog returns OK.
        /// </summary>
        public string card_no = string.Empty;
        /// <summary>
        /// A non-empty value selects reissue mode in both Load and the make button.
        /// </summary>
        private string cardno = string.Empty;

        private string vipno = string.Empty;

        /// <summary>
        /// Verb placed into the prompt; it stays empty when CardFlag is neither rear nor up.
        /// </summary>
        private string tipWz = string.Empty;

        private System.ComponentModel.IContainer components = null;

        public FrmVipInputCard(CardOpt _cardop, string _vipno)
        {
            cardop = _cardop;
            vipno = _vipno;
            InitializeComponent();
        }

        public FrmVipInputCard(CardOpt _cardop, string _cardno, string _vipno)
        {
            cardop = _cardop;
            cardno = _cardno;
            vipno = _vipno;
            InitializeComponent();
        }

        private void FrmVipInputCard_Load(object sender, EventArgs e)
        {
            if (cardop.CardFlag == CardFlags.rear)
            {
                tipWz = "插入";
            }
            else if (cardop.CardFlag == CardFlags.up)
            {
                tipWz = "放置";
            }

            lbltip.Text = string.Format("请{0}好卡后，输入卡号，点击'制作卡'", tipWz);
            if (!string.IsNullOrWhiteSpace(cardno))
            {
                txtCardNo.Text = cardno;
                txtCardNo.Enabled = false;
                lblTitle.Text = "补发卡片";
            }
            else
            {
                // When AddICDefVipNo is "0", four zeros are prefixed: vipno "12345" gives
                // "000012345", which is exactly the 9-character limit enforced on make.
                txtCardNo.Text = BizSystem.GetValue(SysIds.AddICDefVipNo) == "0" ? "0000" + vipno : vipno;

                txtCardNo.Enabled = true;
                lblTitle.Text = "制作新卡";
            }
        }

        private void btnMake_Click(object sender, EventArgs e)
        {
            String newcardno = txtCardNo.Text.Trim();
            string cardpwd = BizSystem.GetValue(SysIds.CardCheckPwd);
            if (string.IsNullOrEmpty(cardpwd))
            {
                MessageBoxEx.Show(this, "您的写卡密码没有设置，请到后台设置卡密码！");
            }
            else
            {
                if (string.IsNullOrEmpty(newcardno))
                {
                    MessageBoxEx.Show(this, "卡号没有输入");
                    txtCardNo.Focus();
                }
                else
                {
                    // The Chinese and comma checks look at the raw text, while the empty and
                    // length checks use the trimmed value.
                    if (RegexUtilities.IsHasCHZN(txtCardNo.Text))
                    {
                        MessageBoxEx.Show(this, "卡号不能包含中文！");
                        txtCardNo.Focus();
                    }
                    else if (txtCardNo.Text.IndexOf(',') != -1 || txtCardNo.Text.IndexOf('，') != -1)
                    {
                        MessageBoxEx.Show(this, "卡号不能包含逗号！");
                        txtCardNo.Focus();
                    }
                    else if (newcardno.Length > 9)
                    {
                        MessageBoxEx.Show(this, "卡号长度不能大于9位，请重新设置!");
                        txtCardNo.Focus();
                    }
                    else
                    {
                        // A reissue keeps its existing number, so the server duplicate check is
                        // skipped.
                        if (!string.IsNullOrWhiteSpace(cardno))
                        {
                            // The Task only marshals MakeCard back onto the UI thread through
                            // Invoke, so the card write itself runs on the UI thread.
                            Task task = new Task(() =>
                            {
                                this.Invoke(new ThreadStart(delegate
                                {
                                    MakeCard(newcardno);
                                }));
                            });
                            task.Start();
                        }
                        else
                        {
                            Task task = new Task(() =>
                            {
                                VipExistCardNo(newcardno, vipno);
                            });
                            task.Start();
                        }
                        // Opens the wait dialog that MakeCard or VipExistCardNo later closes
                        // through the shared frmwait field.
                        MessageBoxEx.Wait(this, ref frmwait);
                    }
                }
            }
        }

        /// <summary>
        /// Runs on a worker thread, so every message box and the call to MakeCard go through
        /// Invoke.
        /// </summary>
        private void VipExistCardNo(string newcardno, string vipno)
        {
            try
            {
                // Tells the server whether the proposed card number equals the member number.
                string isHasWo = newcardno == vipno ? "True" : "False";
                string key = SysPara.Key;
                // Request body is "softid,cardno,flag", for example softid 7 and card "000012345"
                // give "7,000012345,False".
                string inData = SysPara.softid.ToStringEx() + "," + newcardno + "," + isHasWo;
                // The body is encrypted with the first 8 characters of the key, and the MD5 of the
                // ciphertext travels alongside it.
                string ioed = IOEDString.Request(inData, key.Substring(0, 8));
                string hash = HashEncode.GetMD5(ioed);
                Result netret = PosProxy.NetRequest(Condition.SelectVipByCardNo, ioed, hash, key);
                // Keeps the wait dialog up for a further half second after the reply before
                // closing it.
                System.Threading.Thread.Sleep(500);
                MessageBoxEx.CloseWait(this, frmwait);
                // oResult holds a JSON Result; its bResult false means no member holds this
                // number, so the write goes ahead, while true shows the server's message.
                if (netret.bResult && string.IsNullOrEmpty(netret.oResult.ToStringEx()) == false)
                {
                    Result objret = JsonHelp.ToObject<Result>(netret.oResult.ToStringEx());
                    this.Invoke(new ThreadStart(delegate
                    {
                        if (objret.bResult == false)
                        {
                            MakeCard(newcardno);
                        }
                        else
                        {
                            MessageBoxEx.Show(objret.errMsg);
                        }
                    }));
                }
                else
                {
                    //错误返回
                    this.Invoke(new ThreadStart(delegate
                    {
                        MessageBoxEx.Show(netret.errMsg);
                    }));
                }
            }
            catch (Exception ex)
            {
                // Any failure, including a JSON parse failure, is logged, closes the wait dialog
                // and shows a generic message.
                Log.WriteLog(typeof(FrmVipInfo), ex);
                MessageBoxEx.CloseWait(this, frmwait);
                this.Invoke(new ThreadStart(delegate
                {
                    MessageBoxEx.Show("异常错误");
                }));
            }
        }
        
        private void MakeCard(string newcardno)
        {
            // Pads with 12 spaces and keeps 9 characters, so "123" becomes "123" followed by six
            // spaces; the earlier checks guarantee 1 to 9 characters.
            string carddata = newcardno + "            ";
            carddata = carddata.Substring(0, 9);
            // The data written to the card is "softid,paddedNumber", despite the variable name.
            string cardpwd = string.Format("{0},{1}", SysPara.softid, carddata);
            Result reto = cardop.WriteData(cardpwd);
            // Closes the wait dialog before either outcome is reported.
            MessageBoxEx.CloseWait(this, frmwait);
            if (reto.bResult)
            {
                MessageBoxEx.Show(this, "会员卡制作成功！");
                card_no = newcardno;
                // Setting DialogResult to OK is what tells the caller that card_no is valid.
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            else
            {
                MessageBoxEx.Show(this, reto.errMsg);
            }
        }

        private void bntex1_Click(object sender, EventArgs e)
        {
            ShowKeyBorard.ShowKeyborad(this, this.txtCardNo, 0, 0);//1 数字 0 输入法
        }

        private void LoadCard()
        {
            try
            {
                SetupSet setupSet = Xml.LoadCoinfig<SetupSet>("Config.xml");//加载配置文件
                if (setupSet != null && setupSet.setupOpSet != null && setupSet.setupOpSet.CardMold != 0)
                {
                    string pcd = BizSystem.GetValue(SysIds.CardCheckPwd);
                    if (pcd.Length != 6)
                    {
                        MessageBoxEx.Show("加载读卡器出错，默认写卡密码不正确！");
                        return;
                    }
                    pcd = IOEDString.Out(pcd, "changeme");
                    CardMolds mold; CardPortType portType;
                    CardOpt.GetMoldAndPortType(setupSet, out mold, out portType);
                    Result ret = cardop.Connect(mold, portType, pcd, 9600, 1);
                    if (ret.bResult == false)
                    {
                        MessageBoxEx.Show(this, "读卡器未正常连接!");
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmVipInfo), ex);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Enter runs the same validation and write path as the make button.
        /// </summary>
        private void txtCardNo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                btnMake_Click(sender, e);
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

        /// <summary>
        /// Builds and positions the controls and wires their click, key and load handlers; the
        /// title and tip texts set here are replaced in Load.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmVipInputCard));
            this.lblTitle = new System.Windows.Forms.Label();
            this.btnClose = new Bntex();
            this.bntex1 = new Bntex();
            this.btnMake = new Bntex();
            this.label1 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lbltip = new System.Windows.Forms.Label();
            this.txtCardNo = new TextBoxEx();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntex1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnMake)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitle.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.ForeColor = System.Drawing.Color.FromArgb(192, 255, 255);
            this.lblTitle.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblTitle.Location = new System.Drawing.Point(0, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(336, 28);
            this.lblTitle.TabIndex = 51;
            this.lblTitle.Text = "卡号输入";
            // 
            // btnClose
            // 
            this.btnClose.BorderColor = System.Drawing.Color.Transparent;
            this.btnClose.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnClose.BtnStyle = Bntex.ButtonStyle.Default;
            this.btnClose.ButtonGotColor = System.Drawing.Color.FromArgb(204, 245, 2);
            this.btnClose.ButtonLostColor = System.Drawing.Color.FromArgb(168, 202, 2);
            this.btnClose.ButtonText = "取消";
            this.btnClose.CornerRadius = 8;
            this.btnClose.EnterColor = System.Drawing.Color.Green;
            this.btnClose.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnClose.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnClose.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnClose.Grp = 2;
            this.btnClose.Location = new System.Drawing.Point(221, 121);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(69, 48);
            this.btnClose.TabIndex = 49;
            this.btnClose.TabStop = false;
            this.btnClose.Text = "取消(Esc)";
            this.btnClose.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // bntex1
            // 
            this.bntex1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("bntex1.BackgroundImage")));
            this.bntex1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.bntex1.BorderColor = System.Drawing.Color.Transparent;
            this.bntex1.BorderType = System.Windows.Forms.DockStyle.None;
            this.bntex1.BtnStyle = Bntex.ButtonStyle.Default;
            this.bntex1.ButtonGotColor = System.Drawing.Color.Transparent;
            this.bntex1.ButtonLostColor = System.Drawing.Color.Transparent;
            this.bntex1.ButtonText = "";
            this.bntex1.CornerRadius = 8;
            this.bntex1.EnterColor = System.Drawing.Color.Green;
            this.bntex1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntex1.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.bntex1.ForeFont = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntex1.Grp = 2;
            this.bntex1.Location = new System.Drawing.Point(252, 63);
            this.bntex1.Name = "bntex1";
            this.bntex1.Size = new System.Drawing.Size(47, 30);
            this.bntex1.TabIndex = 48;
            this.bntex1.TabStop = false;
            this.bntex1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bntex1.Click += new System.EventHandler(this.bntex1_Click);
            // 
            // btnMake
            // 
            this.btnMake.BorderColor = System.Drawing.Color.Transparent;
            this.btnMake.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnMake.BtnStyle = Bntex.ButtonStyle.Default;
            this.btnMake.ButtonGotColor = System.Drawing.Color.FromArgb(13, 202, 220);
            this.btnMake.ButtonLostColor = System.Drawing.Color.FromArgb(13, 202, 200);
            this.btnMake.ButtonText = "制作卡";
            this.btnMake.CornerRadius = 8;
            this.btnMake.EnterColor = System.Drawing.Color.Green;
            this.btnMake.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnMake.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnMake.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnMake.Grp = 2;
            this.btnMake.Location = new System.Drawing.Point(56, 121);
            this.btnMake.Name = "btnMake";
            this.btnMake.Size = new System.Drawing.Size(122, 48);
            this.btnMake.TabIndex = 47;
            this.btnMake.TabStop = false;
            this.btnMake.Text = "取消(Esc)";
            this.btnMake.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnMake.Click += new System.EventHandler(this.btnMake_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(29, 70);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(51, 20);
            this.label1.TabIndex = 46;
            this.label1.Text = "卡号：";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.panel1.Controls.Add(this.txtCardNo);
            this.panel1.Controls.Add(this.lbltip);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.bntex1);
            this.panel1.Controls.Add(this.btnClose);
            this.panel1.Controls.Add(this.btnMake);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 28);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(336, 187);
            this.panel1.TabIndex = 52;
            // 
            // lbltip
            // 
            this.lbltip.AutoSize = true;
            this.lbltip.BackColor = System.Drawing.Color.Transparent;
            this.lbltip.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbltip.ForeColor = System.Drawing.Color.Silver;
            this.lbltip.Location = new System.Drawing.Point(42, 16);
            this.lbltip.Name = "lbltip";
            this.lbltip.Size = new System.Drawing.Size(233, 20);
            this.lbltip.TabIndex = 50;
            this.lbltip.Text = "请插好卡后，输入卡号，点击制作卡";
            // 
            // txtCardNo
            // 
            this.txtCardNo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCardNo.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtCardNo.HintText = null;
            this.txtCardNo.Location = new System.Drawing.Point(76, 65);
            this.txtCardNo.Name = "txtCardNo";
            this.txtCardNo.Size = new System.Drawing.Size(168, 26);
            this.txtCardNo.TabIndex = 51;
            this.txtCardNo.TextHeight = 0;
            this.txtCardNo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCardNo_KeyDown);
            // 
            // FrmVipInputCard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(336, 215);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.lblTitle);
            this.Name = "FrmVipInputCard";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FrmVipInputCard";
            this.Load += new System.EventHandler(this.FrmVipInputCard_Load);
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntex1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnMake)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
