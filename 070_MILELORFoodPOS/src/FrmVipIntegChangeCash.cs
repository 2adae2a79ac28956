/*
 * Lets an operator turn a member's points into stored value. On load the form shows the member's
 * number, name, points and balance, fetches the first rebate scheme for the current soft id, and
 * has ShowVipRetu work out how many points may be turned in and for how much cash. The scheme can
 * be swapped through FrmSelectVipRebate, which reruns that calculation. On confirm, SaveToSvr
 * reads the limits back from the labels, checks the entered points, asks for confirmation, writes
 * one member flow record that adds the cash and deducts the points, prints a slip and closes with
 * DialogResult.OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Threading.Tasks;
using System.Threading;
using MILELOR.Utility;
using MILELOR.Food.Model;
using MILELOR.Food.POS.BLL;
using MILELOR.Food.POS.Base;
using MILELOR.Food.ControlEx;

namespace MILELOR.Food.POS
{
    public class FrmVipIntegChangeCash : FormBase
    {
        /// <summary>
        /// 会员信息
        /// </summary>
        vip_infoParam VipInfo = new vip_infoParam();
        /// <summary>
        /// 获得的积分优惠
        /// </summary>
        vip_retuParam vipRetuParam = null;
        /// <summary>
        /// 会员当前积分
        /// </summary>
        decimal totalIntegral = 0;
        SetupSet setupSet = null;
        decimal? maxCash = null;
        decimal? maxIntegral = null;
        /// <summary>
        /// VipInfo is the only input; Load reads spare_amt and vip_integral through .Value, so a
        /// member whose values are null makes Load throw InvalidOperationException.
        /// </summary>
        public FrmVipIntegChangeCash(vip_infoParam _vipInfo)
        {
            VipInfo =_vipInfo;
            InitializeComponent();
        }

        private void FrmVipIntegChangeCash_Load(object sender, EventArgs e)
        {
            lblVipNo.Text = VipInfo.vip_no;
            lblName.Text = VipInfo.vip_name;
            lblOldIntegral.Text = VipInfo.vip_integral.ToString();
            // The balance shown is spare_amt plus totalgive_amt; SaveToSvr adds retuAmt to the
            // same sum for the printed new balance.
            lblOldStore.Text = (VipInfo.spare_amt.Value + Convert.ToDecimal(VipInfo.totalgive_amt)).ToString();
            lblMaxIntegral.Text = maxIntegral.ToString();
            lblMaxCash.Text = maxCash.ToString();
            // Must be set before ShowVipRetu runs, because that method compares it with the
            // scheme's start points.
            totalIntegral = VipInfo.vip_integral.Value;
            vipRetuParam = GetVipRetu();
            ShowVipRetu();
        }

        private void btnSelectProgram_Click(object sender, EventArgs e)
        {
            // The dialog gets the member type and current points; only an OK result with a
            // non-null retuResult replaces the scheme, and ShowVipRetu then refills every limit
            // label and the points box.
            FrmSelectVipRebate frmSelectVipRebate = new FrmSelectVipRebate(VipInfo.viptype_no, Convert.ToDecimal(VipInfo.vip_integral));
            DialogResult dr = frmSelectVipRebate.ShowDialog();
            if (dr == DialogResult.OK)
            {
                if (frmSelectVipRebate.retuResult != null)
                {
                    this.vipRetuParam = frmSelectVipRebate.retuResult;
                    this.ShowVipRetu();
                }
            }
        }

        private void buttonForImage1_Click(object sender, EventArgs e)
        {
            System.Threading.Thread.Sleep(200);
            // Works as a toggle: if the full keyboard form is already open it is closed and
            // nothing else happens, otherwise it is shown for txtMemo.
            if (this.FrmKeyBorad())
            {
                return;
            }
            ShowKeyBorard.ShowKeyborad(this, txtMemo, 0, 0);
        }

        private void btnKeyboard_Click(object sender, EventArgs e)
        {
            System.Threading.Thread.Sleep(200);
            // Same toggle as the memo button, but for the numeric keyboard bound to txtIntegral.
            if (this.FrmNumKeyBoardClose())
            {
                return;
            }
            ShowKeyBorard.ShowNum(this, txtIntegral);
        }

        public bool FrmNumKeyBoardClose()
        {
            // Finds the keyboard by form name in Application.OpenForms, so it matches only a form
            // whose Name is FrmNumKeyBoard; the return value tells the caller whether one was
            // closed.
            if (Application.OpenForms["FrmNumKeyBoard"] != null) //如果存在就返回true
            {
                Application.OpenForms["FrmNumKeyBoard"].Close();  //关闭
                return true;
            }
            else
            {
                return false;
            }
        }

        public bool FrmKeyBorad()
        {
            if (Application.OpenForms["FrmKeyBorad"] != null) //如果存在就返回true
            {
                Application.OpenForms["FrmKeyBorad"].Close();  //关闭
                return true;
            }
            else
            {
                return false;
            }
        }

        private void btnCloseFrm_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void FrmVipIntegChangeCash_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Enter:
                    // btnOk_Click ignores its arguments, so null is passed; Enter runs the same
                    // save path as the button.
                    btnOk_Click(null, null);
                    break;
                case Keys.Escape:
                    btnCloseFrm_Click(sender, e);
                    break;
            }
        }

        /// <summary>
        /// Queries the schemes for SysParam.softId and copies retu_type, start_integral and
        /// retu_rate of the first row into the query object itself, which is returned; with no rows
        /// it comes back with only softid set.
        /// </summary>
        private vip_retuParam GetVipRetu()
        {
            var biz = new BizVipIntegChangeCash();
            var param = new vip_retuParam();
            param.softid = SysParam.softId;
            var resultParam = biz.Select(param);
            var retuList = resultParam.LstResult;
            if (retuList != null && retuList.Count > 0)
            {
                param.retu_type = retuList[0].retu_type;
                param.start_integral = retuList[0].start_integral;
                param.retu_rate = retuList[0].retu_rate;
            }
            return param;
        }

        #region 显示方案
        private void ShowVipRetu()
        {
            if (this.vipRetuParam != null)
            {
                //积分返利模式
                string retuType = vipRetuParam.retu_type;
                //返利起始积分  
                decimal startIntegral= Convert.ToDecimal(vipRetuParam.start_integral);
                //返利比例
                decimal retRate = Convert.ToDecimal(vipRetuParam.retu_rate);  
                decimal maxInteg = 0;
                decimal curtimes = 1;
                // Worked example: with 250 points, a start of 100 and a rate of 0.05, mode 00
                // gives floor(250/100)=2 blocks, so 200 points for 10 cash; any other mode allows
                // one block of 100 for 5; below 100 points both stay 0.
                if (this.totalIntegral >= startIntegral)
                {
                    maxInteg = startIntegral;
                    if (retuType == "00" ) //返利模式
                    {
                        //计算最大integral
                        if (startIntegral != 0)//防止start_integral为空或0,出现被0除的异常
                        {
                            curtimes = Math.Floor(this.totalIntegral / startIntegral);  //保证能整除,向下取整
                        }
                        // With a start of 0, curtimes stays 1 and maxInteg stays 0, so SaveToSvr
                        // stops at its no-points check.
                        maxInteg = maxInteg * curtimes;
                    }
                }
                this.lblMaxIntegral.Text = maxInteg.ToString();  //可返积分
                this.lblMaxCash.Text = (maxInteg * retRate).ToString(); //可返现金
                // A points amount carried by the scheme takes precedence; otherwise the box is
                // prefilled with the full returnable amount.
                if(vipRetuParam.use_integral != null)
                {
                    this.txtIntegral.Text = vipRetuParam.use_integral.Value.ToString();
                }
                else
                {
                    this.txtIntegral.Text = maxInteg.ToString();
                }
               
                this.lblStartIntegral.Text = startIntegral.ToString(); //起始积分
                this.lblRate.Text = retRate.ToString(); //返利比例

            }
        }
        #endregion

        private void btnOk_Click(object sender, EventArgs e)
        {
            SaveToSvr();
        }

        private void SaveToSvr()
        {
            try
            {
                //转入金额 和 积分
                var integral = Convert.ToDecimal(this.txtIntegral.Text);
                // The checks read their limits back from the labels that ShowVipRetu filled, so it
                // must run before saving. Text that isn't a number throws here, and the catch
                // below logs it and shows the message.
                var cash = Convert.ToDecimal(this.lblMaxCash.Text);
                // Despite its name this holds the start points, used below as both the lower bound
                // and the step.
                var max_integral = Convert.ToDecimal(lblStartIntegral.Text);
                var maxIntg = Convert.ToDecimal(lblMaxIntegral.Text);
                var memo = this.txtMemo.Text;
                // ShowVipRetu yields 0 whenever the start is 0, so returning here also keeps the
                // modulo below from dividing by zero.
                if (maxIntg <= 0)
                {
                    MessageBoxEx.Show(this, "该会员没有可返积分！");
                    return;
                }
                // Example with a start of 100 and 200 returnable: 0 or 250 fail here, 50 fails the
                // lower bound, 150 leaves remainder 50 and fails, while 100 and 200 pass.
                if (integral > 0 && integral <= maxIntg)
                {
                    if (integral < max_integral)
                    {
                        MessageBoxEx.Show("输入积分不能小于起始积分！");
                        this.txtIntegral.SelectAll();
                        return;
                    }
                    //积分不为起始积分的整数倍
                    var remainder = Convert.ToDecimal(integral % max_integral);
                    if (remainder != 0)
                    {
                        MessageBoxEx.Show("输入积分必须为起始积分的整数倍！");
                        this.txtIntegral.SelectAll();
                        return;
                    }
                    //对应返利金额=积分*返利比例
                    if (vipRetuParam != null)
                    {                        
                        // The amount is recomputed from the scheme's rate and the entered points,
                        // not read from lblMaxCash, which shows the amount for the maximum; for
                        // example 100 points at 0.05 gives 5.
                        var retuAmt = MILELOR.Utility.Utils.ToDecimal(integral * vipRetuParam.retu_rate);
                        {
                            var biz = new BizVipFlow();
                            //弹框提醒
                            DialogResult dr = MessageBoxEx.ShowQuestion(string.Format("返利积分 {0},返利金额 {1}", integral, retuAmt));
                            // Nothing is written unless the operator confirms; cancelling leaves
                            // the form open with its inputs kept.
                            if (dr == DialogResult.OK)
                            {
                                var vipflowParam = new vip_flowParam();
                                vipflowParam.softid = SysParam.softId;
                                vipflowParam.vip_no = VipInfo.vip_no;
                                vipflowParam.branch_no = SysParam.BranchNo;
                                vipflowParam.oper_id = SysParam.operId;
                                vipflowParam.jh_no = SysParam.Jh;
                                vipflowParam.sheet_no = SysParam.DealNo;
                                vipflowParam.oper_type = "70";
                                vipflowParam.spare_cash = retuAmt;
                                vipflowParam.give_cash = 0;
                                // Points go in as a negative delta and the cash as a positive
                                // spare_cash with no gift part, both in this one record.
                                vipflowParam.vip_integral = -integral;
                                vipflowParam.oper_txt = string.Format("会员{0}，{1}积分转{2}储值,{3}", vipRetuParam.viptype_no, integral, retuAmt, memo);

                                var result = biz.Insert(vipflowParam);
                                // The slip is printed and the form closed with OK only after the
                                // insert reports success; on failure the server message is shown
                                // and the form stays open for another try.
                                if (result.bResult)
                                {
                                    var printObj = new BizPrint();
                                    // The printed figures are worked out locally from the values
                                    // loaded at open: new balance = old spare + gift + retuAmt,
                                    // and remaining points = old points − integral.
                                    printObj.PrintVipSpareAmt(this.lblVipNo.Text.ToString(), this.lblName.Text.ToString(), retuAmt,
                                        Utils.ToDecimal(VipInfo.spare_amt + Convert.ToDecimal(VipInfo.totalgive_amt) + retuAmt),
                                        Utils.ToDecimal(integral),Utils.ToDecimal(VipInfo.vip_integral) - Utils.ToDecimal(integral),memo);
                                    MessageBoxEx.Show(this, "转入储值成功！");
                                    this.DialogResult = DialogResult.OK;
                                    this.Close();
                                }
                                else
                                {
                                    MessageBoxEx.Show(this, result.errMsg);
                                }
                            }
                        }
                    }
                }
                else
                {
                    MessageBoxEx.Show(this, "您输入的积分必须大于零或小于等于" + maxIntg);
                    this.txtIntegral.SelectAll();
                }
            }
            catch (Exception ex)
            {
                // Any exception, from parsing the text fields through the insert or the print, is
                // logged with this form's type and its message is shown, and the form stays open.
                Log.WriteLog(this.GetType(), ex);
                MessageBoxEx.Show(this, ex.Message);
            }
        }

        #region 窗体设计器生成的代码

        /// <summary>
        /// Holds the LabelEx, TextBoxEx and ButtonEx controls created with it, which Dispose
        /// releases.
        /// </summary>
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
        /// Lays out the controls and wires up Load, KeyDown and the button clicks; lblShowItemOrg
        /// and chkIsShowVipRebate are created hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmVipIntegChangeCash));
            this.lblName = new System.Windows.Forms.Label();
            this.lblVipNo = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.labelEx1 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.label10 = new System.Windows.Forms.Label();
            this.lblOldIntegral = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.lblOldStore = new System.Windows.Forms.Label();
            this.labelEx3 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.lblMaxIntegral = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.lblMaxCash = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.labelEx4 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.lblStartIntegral = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.lblRate = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.labelEx5 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.lblShowItemOrg = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtIntegral = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.txtMemo = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.btnKeyboard = new MILELOR.Food.ControlEx.ButtonForImage();
            this.buttonForImage1 = new MILELOR.Food.ControlEx.ButtonForImage();
            this.chkIsShowVipRebate = new MILELOR.Food.ControlEx.BtnOnOff();
            this.btnCloseFrm = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnOk = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnSelectProgram = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.labelEx6 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.pnlTitle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsShowVipRebate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCloseFrm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOk)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSelectProgram)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlTitle
            // 
            this.pnlTitle.Size = new System.Drawing.Size(483, 47);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(447, 0);
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(90, 25);
            this.lblTitle.Text = "FrmBase";
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Font = new System.Drawing.Font("宋体", 12F);
            this.lblName.ForeColor = System.Drawing.Color.Black;
            this.lblName.Location = new System.Drawing.Point(375, 71);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(32, 16);
            this.lblName.TabIndex = 98;
            this.lblName.Text = "   ";
            // 
            // lblVipNo
            // 
            this.lblVipNo.AutoSize = true;
            this.lblVipNo.Font = new System.Drawing.Font("宋体", 12F);
            this.lblVipNo.ForeColor = System.Drawing.Color.Black;
            this.lblVipNo.Location = new System.Drawing.Point(104, 71);
            this.lblVipNo.Name = "lblVipNo";
            this.lblVipNo.Size = new System.Drawing.Size(32, 16);
            this.lblVipNo.TabIndex = 99;
            this.lblVipNo.Text = "   ";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("宋体", 12F);
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.Location = new System.Drawing.Point(313, 71);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(56, 16);
            this.label4.TabIndex = 96;
            this.label4.Text = "姓名：";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("宋体", 12F);
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(33, 71);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(72, 16);
            this.label3.TabIndex = 97;
            this.label3.Text = "会员号：";
            // 
            // labelEx1
            // 
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx1.Location = new System.Drawing.Point(8, 87);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(473, 12);
            this.labelEx1.TabIndex = 100;
            this.labelEx1.Text = "------------------------------------------------------------------------------";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("宋体", 12F);
            this.label10.ForeColor = System.Drawing.Color.Black;
            this.label10.Location = new System.Drawing.Point(17, 111);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(88, 16);
            this.label10.TabIndex = 102;
            this.label10.Text = "当前积分：";
            // 
            // lblOldIntegral
            // 
            this.lblOldIntegral.AutoSize = true;
            this.lblOldIntegral.Font = new System.Drawing.Font("宋体", 12F);
            this.lblOldIntegral.ForeColor = System.Drawing.Color.Black;
            this.lblOldIntegral.Location = new System.Drawing.Point(105, 111);
            this.lblOldIntegral.Name = "lblOldIntegral";
            this.lblOldIntegral.Size = new System.Drawing.Size(32, 16);
            this.lblOldIntegral.TabIndex = 104;
            this.lblOldIntegral.Text = "   ";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("宋体", 12F);
            this.label6.ForeColor = System.Drawing.Color.Black;
            this.label6.Location = new System.Drawing.Point(313, 111);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(56, 16);
            this.label6.TabIndex = 101;
            this.label6.Text = "余额：";
            // 
            // lblOldStore
            // 
            this.lblOldStore.AutoSize = true;
            this.lblOldStore.Font = new System.Drawing.Font("宋体", 12F);
            this.lblOldStore.ForeColor = System.Drawing.Color.Black;
            this.lblOldStore.Location = new System.Drawing.Point(375, 111);
            this.lblOldStore.Name = "lblOldStore";
            this.lblOldStore.Size = new System.Drawing.Size(32, 16);
            this.lblOldStore.TabIndex = 103;
            this.lblOldStore.Text = "   ";
            // 
            // labelEx3
            // 
            this.labelEx3.AutoSize = true;
            this.labelEx3.BackColor = System.Drawing.Color.Transparent;
            this.labelEx3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx3.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx3.Location = new System.Drawing.Point(8, 127);
            this.labelEx3.Name = "labelEx3";
            this.labelEx3.Size = new System.Drawing.Size(473, 12);
            this.labelEx3.TabIndex = 105;
            this.labelEx3.Text = "------------------------------------------------------------------------------";
            // 
            // lblMaxIntegral
            // 
            this.lblMaxIntegral.AutoSize = true;
            this.lblMaxIntegral.Font = new System.Drawing.Font("宋体", 12F);
            this.lblMaxIntegral.ForeColor = System.Drawing.Color.Black;
            this.lblMaxIntegral.Location = new System.Drawing.Point(105, 150);
            this.lblMaxIntegral.Name = "lblMaxIntegral";
            this.lblMaxIntegral.Size = new System.Drawing.Size(32, 16);
            this.lblMaxIntegral.TabIndex = 109;
            this.lblMaxIntegral.Text = "   ";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("宋体", 12F);
            this.label9.ForeColor = System.Drawing.Color.Black;
            this.label9.Location = new System.Drawing.Point(17, 150);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(88, 16);
            this.label9.TabIndex = 108;
            this.label9.Text = "可返积分：";
            // 
            // lblMaxCash
            // 
            this.lblMaxCash.AutoSize = true;
            this.lblMaxCash.Font = new System.Drawing.Font("宋体", 12F);
            this.lblMaxCash.ForeColor = System.Drawing.Color.Black;
            this.lblMaxCash.Location = new System.Drawing.Point(375, 150);
            this.lblMaxCash.Name = "lblMaxCash";
            this.lblMaxCash.Size = new System.Drawing.Size(32, 16);
            this.lblMaxCash.TabIndex = 107;
            this.lblMaxCash.Text = "   ";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("宋体", 12F);
            this.label8.ForeColor = System.Drawing.Color.Black;
            this.label8.Location = new System.Drawing.Point(281, 150);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(88, 16);
            this.label8.TabIndex = 106;
            this.label8.Text = "可返金额：";
            // 
            // labelEx4
            // 
            this.labelEx4.AutoSize = true;
            this.labelEx4.BackColor = System.Drawing.Color.Transparent;
            this.labelEx4.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx4.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx4.Location = new System.Drawing.Point(8, 166);
            this.labelEx4.Name = "labelEx4";
            this.labelEx4.Size = new System.Drawing.Size(473, 12);
            this.labelEx4.TabIndex = 110;
            this.labelEx4.Text = "------------------------------------------------------------------------------";
            // 
            // lblStartIntegral
            // 
            this.lblStartIntegral.AutoSize = true;
            this.lblStartIntegral.Font = new System.Drawing.Font("宋体", 12F);
            this.lblStartIntegral.ForeColor = System.Drawing.Color.Black;
            this.lblStartIntegral.Location = new System.Drawing.Point(105, 189);
            this.lblStartIntegral.Name = "lblStartIntegral";
            this.lblStartIntegral.Size = new System.Drawing.Size(32, 16);
            this.lblStartIntegral.TabIndex = 114;
            this.lblStartIntegral.Text = "   ";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("宋体", 12F);
            this.label11.ForeColor = System.Drawing.Color.Black;
            this.label11.Location = new System.Drawing.Point(17, 189);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(88, 16);
            this.label11.TabIndex = 113;
            this.label11.Text = "起始积分：";
            // 
            // lblRate
            // 
            this.lblRate.AutoSize = true;
            this.lblRate.Font = new System.Drawing.Font("宋体", 12F);
            this.lblRate.ForeColor = System.Drawing.Color.Black;
            this.lblRate.Location = new System.Drawing.Point(375, 189);
            this.lblRate.Name = "lblRate";
            this.lblRate.Size = new System.Drawing.Size(32, 16);
            this.lblRate.TabIndex = 112;
            this.lblRate.Text = "   ";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("宋体", 12F);
            this.label13.ForeColor = System.Drawing.Color.Black;
            this.label13.Location = new System.Drawing.Point(281, 189);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(88, 16);
            this.label13.TabIndex = 111;
            this.label13.Text = "返利比例：";
            // 
            // labelEx5
            // 
            this.labelEx5.AutoSize = true;
            this.labelEx5.BackColor = System.Drawing.Color.Transparent;
            this.labelEx5.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx5.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx5.Location = new System.Drawing.Point(8, 205);
            this.labelEx5.Name = "labelEx5";
            this.labelEx5.Size = new System.Drawing.Size(473, 12);
            this.labelEx5.TabIndex = 115;
            this.labelEx5.Text = "------------------------------------------------------------------------------";
            // 
            // lblShowItemOrg
            // 
            this.lblShowItemOrg.AutoSize = true;
            this.lblShowItemOrg.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.lblShowItemOrg.ForeColor = System.Drawing.Color.Black;
            this.lblShowItemOrg.Location = new System.Drawing.Point(23, 350);
            this.lblShowItemOrg.Name = "lblShowItemOrg";
            this.lblShowItemOrg.Size = new System.Drawing.Size(218, 21);
            this.lblShowItemOrg.TabIndex = 118;
            this.lblShowItemOrg.Text = "前台会员积分返利是否提示：";
            this.lblShowItemOrg.Visible = false;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label5.ForeColor = System.Drawing.Color.Black;
            this.label5.Location = new System.Drawing.Point(50, 282);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(51, 20);
            this.label5.TabIndex = 117;
            this.label5.Text = "备注：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(26, 228);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(79, 20);
            this.label2.TabIndex = 116;
            this.label2.Text = "返利积分：";
            // 
            // txtIntegral
            // 
            this.txtIntegral.EnterToTab = false;
            this.txtIntegral.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtIntegral.Location = new System.Drawing.Point(107, 225);
            this.txtIntegral.Name = "txtIntegral";
            this.txtIntegral.Size = new System.Drawing.Size(152, 26);
            this.txtIntegral.TabIndex = 124;
            // 
            // txtMemo
            // 
            this.txtMemo.EnterToTab = false;
            this.txtMemo.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtMemo.Location = new System.Drawing.Point(107, 263);
            this.txtMemo.Multiline = true;
            this.txtMemo.Name = "txtMemo";
            this.txtMemo.Size = new System.Drawing.Size(227, 108);
            this.txtMemo.TabIndex = 125;
            // 
            // btnKeyboard
            // 
            this.btnKeyboard.BackImage = global::MILELOR.Food.POS.ResourcesEx.Properties.Resources.keyword;
            this.btnKeyboard.BorderColor = System.Drawing.Color.Transparent;
            this.btnKeyboard.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnKeyboard.ButtonText = "";
            this.btnKeyboard.CornerRadius = 8;
            this.btnKeyboard.FontColor = System.Drawing.Color.Transparent;
            this.btnKeyboard.ForeColor = System.Drawing.Color.Transparent;
            this.btnKeyboard.GotColor = System.Drawing.Color.Transparent;
            this.btnKeyboard.Grp = 1;
            this.btnKeyboard.ImageDock = System.Windows.Forms.DockStyle.None;
            this.btnKeyboard.Location = new System.Drawing.Point(265, 219);
            this.btnKeyboard.LostColor = System.Drawing.Color.Transparent;
            this.btnKeyboard.Name = "btnKeyboard";
            this.btnKeyboard.Size = new System.Drawing.Size(48, 38);
            this.btnKeyboard.TabIndex = 135;
            this.btnKeyboard.TextFont = new System.Drawing.Font("黑体", 11F);
            this.btnKeyboard.Click += new System.EventHandler(this.btnKeyboard_Click);
            // 
            // buttonForImage1
            // 
            this.buttonForImage1.BackImage = global::MILELOR.Food.POS.ResourcesEx.Properties.Resources.keyword;
            this.buttonForImage1.BorderColor = System.Drawing.Color.Transparent;
            this.buttonForImage1.BorderType = System.Windows.Forms.DockStyle.None;
            this.buttonForImage1.ButtonText = "";
            this.buttonForImage1.CornerRadius = 8;
            this.buttonForImage1.FontColor = System.Drawing.Color.Transparent;
            this.buttonForImage1.ForeColor = System.Drawing.Color.Transparent;
            this.buttonForImage1.GotColor = System.Drawing.Color.Transparent;
            this.buttonForImage1.Grp = 1;
            this.buttonForImage1.ImageDock = System.Windows.Forms.DockStyle.None;
            this.buttonForImage1.Location = new System.Drawing.Point(340, 293);
            this.buttonForImage1.LostColor = System.Drawing.Color.Transparent;
            this.buttonForImage1.Name = "buttonForImage1";
            this.buttonForImage1.Size = new System.Drawing.Size(48, 38);
            this.buttonForImage1.TabIndex = 136;
            this.buttonForImage1.TextFont = new System.Drawing.Font("黑体", 11F);
            this.buttonForImage1.Click += new System.EventHandler(this.buttonForImage1_Click);
            // 
            // chkIsShowVipRebate
            // 
            this.chkIsShowVipRebate.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkIsShowVipRebate.BackgroundImage")));
            this.chkIsShowVipRebate.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.chkIsShowVipRebate.Checked = false;
            this.chkIsShowVipRebate.Location = new System.Drawing.Point(247, 340);
            this.chkIsShowVipRebate.Name = "chkIsShowVipRebate";
            this.chkIsShowVipRebate.sGotText = "是";
            this.chkIsShowVipRebate.Size = new System.Drawing.Size(87, 35);
            this.chkIsShowVipRebate.sLostText = "否";
            this.chkIsShowVipRebate.TabIndex = 137;
            this.chkIsShowVipRebate.TabStop = false;
            this.chkIsShowVipRebate.Visible = false;
            // 
            // btnCloseFrm
            // 
            this.btnCloseFrm.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.btnCloseFrm.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnCloseFrm.BtnStyle = ((MILELOR.Food.ControlEx.ButtonEx.ButtonStyle)(0));
            this.btnCloseFrm.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(188)))), ((int)(((byte)(121)))));
            this.btnCloseFrm.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(162)))), ((int)(((byte)(81)))));
            this.btnCloseFrm.ButtonText = "取消[Esc]";
            this.btnCloseFrm.buttonValue = null;
            this.btnCloseFrm.CornerRadius = 8;
            this.btnCloseFrm.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnCloseFrm.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCloseFrm.Grp = 2;
            this.btnCloseFrm.Location = new System.Drawing.Point(247, 393);
            this.btnCloseFrm.Name = "btnCloseFrm";
            this.btnCloseFrm.Size = new System.Drawing.Size(127, 50);
            this.btnCloseFrm.TabIndex = 139;
            this.btnCloseFrm.TabStop = false;
            this.btnCloseFrm.Tag = "";
            this.btnCloseFrm.Text = "00";
            this.btnCloseFrm.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCloseFrm.UseVisualStyleBackColor = true;
            this.btnCloseFrm.Click += new System.EventHandler(this.btnCloseFrm_Click);
            // 
            // btnOk
            // 
            this.btnOk.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.btnOk.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnOk.BtnStyle = ((MILELOR.Food.ControlEx.ButtonEx.ButtonStyle)(2));
            this.btnOk.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(104)))), ((int)(((byte)(164)))), ((int)(((byte)(245)))));
            this.btnOk.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(125)))), ((int)(((byte)(214)))));
            this.btnOk.ButtonText = "确定[Enter]";
            this.btnOk.buttonValue = null;
            this.btnOk.CornerRadius = 8;
            this.btnOk.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnOk.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOk.Grp = 2;
            this.btnOk.Location = new System.Drawing.Point(98, 393);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(127, 50);
            this.btnOk.TabIndex = 138;
            this.btnOk.TabStop = false;
            this.btnOk.Tag = "";
            this.btnOk.Text = "00";
            this.btnOk.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnSelectProgram
            // 
            this.btnSelectProgram.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.btnSelectProgram.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnSelectProgram.BtnStyle = ((MILELOR.Food.ControlEx.ButtonEx.ButtonStyle)(1));
            this.btnSelectProgram.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(155)))), ((int)(((byte)(101)))));
            this.btnSelectProgram.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(123)))), ((int)(((byte)(54)))));
            this.btnSelectProgram.ButtonText = "选择方案";
            this.btnSelectProgram.buttonValue = null;
            this.btnSelectProgram.CornerRadius = 8;
            this.btnSelectProgram.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnSelectProgram.ForeFont = new System.Drawing.Font("宋体", 11F);
            this.btnSelectProgram.Grp = 2;
            this.btnSelectProgram.Location = new System.Drawing.Point(319, 220);
            this.btnSelectProgram.Name = "btnSelectProgram";
            this.btnSelectProgram.Size = new System.Drawing.Size(107, 38);
            this.btnSelectProgram.TabIndex = 140;
            this.btnSelectProgram.TabStop = false;
            this.btnSelectProgram.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSelectProgram.UseVisualStyleBackColor = false;
            this.btnSelectProgram.Click += new System.EventHandler(this.btnSelectProgram_Click);
            // 
            // labelEx6
            // 
            this.labelEx6.AutoSize = true;
            this.labelEx6.BackColor = System.Drawing.Color.Transparent;
            this.labelEx6.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx6.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx6.Location = new System.Drawing.Point(11, 378);
            this.labelEx6.Name = "labelEx6";
            this.labelEx6.Size = new System.Drawing.Size(473, 12);
            this.labelEx6.TabIndex = 141;
            this.labelEx6.Text = "------------------------------------------------------------------------------";
            // 
            // FrmVipIntegChangeCash
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(487, 454);
            this.Controls.Add(this.labelEx6);
            this.Controls.Add(this.btnSelectProgram);
            this.Controls.Add(this.btnCloseFrm);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.buttonForImage1);
            this.Controls.Add(this.btnKeyboard);
            this.Controls.Add(this.txtMemo);
            this.Controls.Add(this.txtIntegral);
            this.Controls.Add(this.lblShowItemOrg);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.labelEx5);
            this.Controls.Add(this.lblStartIntegral);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.lblRate);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.labelEx4);
            this.Controls.Add(this.lblMaxIntegral);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.lblMaxCash);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.labelEx3);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.lblOldIntegral);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.lblOldStore);
            this.Controls.Add(this.labelEx1);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.lblVipNo);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.chkIsShowVipRebate);
            this.Name = "FrmVipIntegChangeCash";
            this.Text = "积分转储值";
            this.Load += new System.EventHandler(this.FrmVipIntegChangeCash_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmVipIntegChangeCash_KeyDown);
            this.Controls.SetChildIndex(this.chkIsShowVipRebate, 0);
            this.Controls.SetChildIndex(this.pnlTitle, 0);
            this.Controls.SetChildIndex(this.label3, 0);
            this.Controls.SetChildIndex(this.label4, 0);
            this.Controls.SetChildIndex(this.lblVipNo, 0);
            this.Controls.SetChildIndex(this.lblName, 0);
            this.Controls.SetChildIndex(this.labelEx1, 0);
            this.Controls.SetChildIndex(this.lblOldStore, 0);
            this.Controls.SetChildIndex(this.label6, 0);
            this.Controls.SetChildIndex(this.lblOldIntegral, 0);
            this.Controls.SetChildIndex(this.label10, 0);
            this.Controls.SetChildIndex(this.labelEx3, 0);
            this.Controls.SetChildIndex(this.label8, 0);
            this.Controls.SetChildIndex(this.lblMaxCash, 0);
            this.Controls.SetChildIndex(this.label9, 0);
            this.Controls.SetChildIndex(this.lblMaxIntegral, 0);
            this.Controls.SetChildIndex(this.labelEx4, 0);
            this.Controls.SetChildIndex(this.label13, 0);
            this.Controls.SetChildIndex(this.lblRate, 0);
            this.Controls.SetChildIndex(this.label11, 0);
            this.Controls.SetChildIndex(this.lblStartIntegral, 0);
            this.Controls.SetChildIndex(this.labelEx5, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            this.Controls.SetChildIndex(this.label5, 0);
            this.Controls.SetChildIndex(this.lblShowItemOrg, 0);
            this.Controls.SetChildIndex(this.txtIntegral, 0);
            this.Controls.SetChildIndex(this.txtMemo, 0);
            this.Controls.SetChildIndex(this.btnKeyboard, 0);
            this.Controls.SetChildIndex(this.buttonForImage1, 0);
            this.Controls.SetChildIndex(this.btnOk, 0);
            this.Controls.SetChildIndex(this.btnCloseFrm, 0);
            this.Controls.SetChildIndex(this.btnSelectProgram, 0);
            this.Controls.SetChildIndex(this.labelEx6, 0);
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsShowVipRebate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCloseFrm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOk)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSelectProgram)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.Label lblVipNo;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private MILELOR.Food.ControlEx.LabelEx labelEx1;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label lblOldIntegral;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label lblOldStore;
        private MILELOR.Food.ControlEx.LabelEx labelEx3;
        private System.Windows.Forms.Label lblMaxIntegral;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label lblMaxCash;
        private System.Windows.Forms.Label label8;
        private MILELOR.Food.ControlEx.LabelEx labelEx4;
        private System.Windows.Forms.Label lblStartIntegral;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label lblRate;
        private System.Windows.Forms.Label label13;
        private MILELOR.Food.ControlEx.LabelEx labelEx5;
        public System.Windows.Forms.Label lblShowItemOrg;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label2;
        private MILELOR.Food.ControlEx.TextBoxEx txtIntegral;
        private MILELOR.Food.ControlEx.TextBoxEx txtMemo;
        private MILELOR.Food.ControlEx.ButtonForImage btnKeyboard;
        private MILELOR.Food.ControlEx.ButtonForImage buttonForImage1;
        private MILELOR.Food.ControlEx.BtnOnOff chkIsShowVipRebate;
        private MILELOR.Food.ControlEx.ButtonEx btnCloseFrm;
        private MILELOR.Food.ControlEx.ButtonEx btnOk;
        private MILELOR.Food.ControlEx.ButtonEx btnSelectProgram;
        private MILELOR.Food.ControlEx.LabelEx labelEx6;

        #endregion
    }

}
