/*
 * Reverses a count-card top-up for one member. On load it shows the member's details, then two
 * background threads fetch the branch's card types and the member's card holdings; whichever
 * finishes last settles the combo selection. Each selection change refills the original count from
 * the holdings, and the plan dialog fills counts, bonus points and amount as negative numbers.
 * Saving needs online mode, a chosen plan, enough original count, a salesperson whose password
 * passes a login check, and a confirmation. It then posts one sale record with one payment line,
 * may print a slip on another thread, and closes with OK.
 */
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace MILELOR.Cloud.POS.Pub
{
    public partial class FrmCKRefund : FrmBaseNew
    {
        /// <summary>
        /// One instance serves both background loads and the final save.
        /// </summary>
        readonly BizVipCK bizVipCK = new BizVipCK();
        /// <summary>
        /// Member passed to the constructor; shown on load, its number and type are used in
        /// queries, and its integral is lowered after a successful refund.
        /// </summary>
        private vip_infoResult objVipInfo;
        /// <summary>
        /// Set once in the load handler and used as the sheet number of both the sale record and
        /// its payment line; SaveSale refuses to post while it is blank.
        /// </summary>
        public string SheetNo { get; set; }

        /// <summary>
        /// Enabled card types for the branch, written by a background thread; null until that load
        /// succeeds, which the more-types button checks for.
        /// </summary>
        List<vip_cktypeResult> vipCKTypeList;
        /// <summary>
        /// Member's card holdings, written by a background thread; while null or empty the
        /// selection handler leaves every field untouched.
        /// </summary>
        List<vip_ckinfoResult> vipCKInfoList;

        /// <summary>
        /// Holds the most recent slip-printing thread; nothing waits on it.
        /// </summary>
        Thread thdPrint = null;
        public FrmCKRefund(vip_infoResult _vipInfo)
        {
            // Runs before the button text is replaced, because the designer sets the save button's
            // text and would otherwise overwrite it.
            InitializeComponent();
            objVipInfo = _vipInfo;
            btnSave.ButtonText = "退款";
            // F5 and F6 reach the same handlers as the save and plan buttons, so their checks
            // apply equally to keys and clicks.
            this.KeyDown += new KeyEventHandler(FrmCKRefund_KeyDown);
        }

        void FrmCKRefund_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.F5:
                    btnSave_Click(sender, e);
                    break;
                case Keys.F6:
                    btnSelect_Click(sender, e);
                    break;
            }
        }

        private void FrmCKRefund_Load(object sender, EventArgs e)
        {
            //加载会员信息
            lblVipNo.Text = objVipInfo.vip_no;
            lblVipName.Text = objVipInfo.vip_name;
            lblVipType.Text = objVipInfo.viptype_name;
            lblMobile.Text = objVipInfo.vip_mobile;
            lblSpareAmt.Text = objVipInfo.spare_amt.ToStringEx();
            lblIntegral.Text = objVipInfo.vip_integral.ToStringEx();

            // Generated once per opening, so a failed save retried in the same window posts under
            // the same sheet number.
            this.SheetNo = SubCardUtil.GetSheetNo(SubCardAction.Refund);

            // Both loads start without waiting for each other. BindVipCkType and QueryVipCKInfo
            // each apply the member's first holding, so the result is the same whichever thread
            // finishes first.
            LoadVipCKTypeList();
            LoadVipCKInfoList();
        }

        /// <summary>
        /// 加载次卡类型列表
        /// </summary>
        private void LoadVipCKTypeList()
        {
            vip_cktypeParam sechparam = new vip_cktypeParam();
            sechparam.branchNo = SysPara.BranchNo;//分店编号
            Thread thdLoad = new Thread(() => {
                QueryVipCKType(sechparam);
            });
            thdLoad.IsBackground = true;
            thdLoad.Start();
        }

        private void QueryVipCKType(vip_cktypeParam sechparam)
        {
            try
            {
                Result result = bizVipCK.SelectVipCKList(sechparam);
                // Three cases: success with no payload shows a "no types" notice, a failed call
                // shows the error with errMsg, and only a success with data continues.
                if (result.bResult == false || result.oResult == null)
                {
                    if (result.bResult == true)
                    {
                        MessageBoxEx.Show(this,"没有次卡类型!");
                    }
                    else { MessageBoxEx.Show(this,"加载会员次卡类型失败！", "错误代码:" + result.errMsg); }
                    return;
                }
                List<vip_cktypeResult> lstData = JsonHelp.ToObject<List<vip_cktypeResult>>(result.oResult.ToStringEx());
                if (lstData == null || lstData.Count <= 0)
                {
                    MessageBoxEx.Show(this,"没有次卡类型");
                    return;
                }
                // Types whose ck_status is "00" are dropped; if none remain the combo is never
                // bound.
                vipCKTypeList = lstData.Where(x => x.ck_status != "00").ToList();//禁用类型不能售卖
                if (vipCKTypeList == null || vipCKTypeList.Count <= 0)
                {
                    MessageBoxEx.Show(this,"没有次卡类型");
                    return;
                }
                // The background thread may not touch controls, so binding is marshalled to the
                // form's thread.
                if (this.InvokeRequired)
                {
                    this.Invoke(new ThreadStart(() =>
                    {
                        BindVipCkType();
                    }));
                }
                else
                {
                    BindVipCkType();
                }
            }
            catch (Exception ex) { Log.Error(ex); }
        }

        private void BindVipCkType()
        {
            // Marshals again through the combo. When the caller is already on the UI thread,
            // Invoke runs the delegate synchronously.
            cmbVipCKType.Invoke(new ThreadStart(() =>
            {
                cmbVipCKType.ValueMember = "ck_type";
                cmbVipCKType.DisplayMember = "ck_name";
                // Binding makes the first type selected, and the next line forces index 0. If
                // holdings have already arrived, the member's first holding's type then replaces
                // that default.
                cmbVipCKType.DataSource = vipCKTypeList;
                cmbVipCKType.DropDownStyle = ComboBoxStyle.DropDownList;
                cmbVipCKType.SelectedIndex = 0;
                if (vipCKInfoList != null && vipCKInfoList.Count > 0)
                    cmbVipCKType.SelectedValue = vipCKInfoList[0].ck_type;
            }));
        }

        /// <summary>
        /// 加载会员的次卡信息
        /// </summary>
        private void LoadVipCKInfoList()
        {
            vip_ckinfoParam sechparam = new vip_ckinfoParam();
            sechparam.vip_no = objVipInfo.vip_no;
            Thread thdLoad = new Thread(() => {
                QueryVipCKInfo(sechparam);
            });
            thdLoad.IsBackground = true;
            thdLoad.Start();
        }

        private void QueryVipCKInfo(vip_ckinfoParam sechparam)
        {
            try
            {
                Result result = bizVipCK.SelectVipCKInfo(sechparam);
                // Failures are silent here; the holdings list stays null, so the original count is
                // not filled.
                if (result.bResult == false || result.oResult == null)
                {
                    return;
                }
                List<vip_ckinfoResult> lstData = JsonHelp.ToObject<List<vip_ckinfoResult>>(result.oResult.ToStringEx());
                if (lstData == null || lstData.Count <= 0)
                {
                    return;
                }
                vipCKInfoList = lstData.ToList();
                if (vipCKInfoList.Count <= 0) return;
                // Only the first holding decides the initial selection; others are used only when
                // the operator picks their type.
                var ckinfo = vipCKInfoList[0];
                if (this.InvokeRequired)
                {
                    this.Invoke(new ThreadStart(delegate ()
                    {
                        cmbVipCKType.Invoke(new ThreadStart(() =>
                        {
                            cmbVipCKType.SelectedValue = ckinfo.ck_type;
                            // Called directly because assigning the value that is already selected
                            // raises no change event, and the original count would then stay
                            // unfilled.
                            cmbVipCKType_SelectedIndexChanged(cmbVipCKType, EventArgs.Empty);
                        }));
                    }));
                }
                else
                {
                    cmbVipCKType.Invoke(new ThreadStart(() =>
                    {
                        cmbVipCKType.SelectedValue = ckinfo.ck_type;
                        cmbVipCKType_SelectedIndexChanged(cmbVipCKType, EventArgs.Empty);
                    }));
                }
            }
            catch (Exception ex) { Log.Error(ex); }
        }

        /// <summary>
        /// 处理更多次卡类型
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCKTypeMore_Click(object sender, EventArgs e)
        {
            // The picker is offered only after the type load has produced at least one enabled
            // type.
            if (vipCKTypeList != null && vipCKTypeList.Count > 0)
            {
                FrmCkAddProject frmAddAmt = new FrmCkAddProject(CKEnum.CKType);
                frmAddAmt.InitLoad(vipCKTypeList);
                if (frmAddAmt.ShowDialog() == DialogResult.OK)
                {
                    // Selecting a different type here raises the combo's change event, which
                    // resets the plan fields.
                    cmbVipCKType.SelectedValue = frmAddAmt._selectValue;
                }
            }
            else
            {
                MessageBoxEx.Show(this,"暂无次卡信息，请到后台手动添加。");
            }
        }

        /// <summary>
        /// 选择充值方案
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSelect_Click(object sender, EventArgs e)
        {
            // Marshals to the UI thread so the dialog is owned by the form whatever thread
            // triggers it.
            if (this.InvokeRequired)
            {
                this.Invoke(new ThreadStart(() =>
                {
                    ShowCkFullResult();
                }));
            }
            else
            {
                ShowCkFullResult();
            }
        }

        private void ShowCkFullResult()
        {
            // The selected type code, its display text and the member's type number are passed to
            // the plan chooser.
            string val = cmbVipCKType.SelectedValue.ToStringEx();
            string name = cmbVipCKType.Text;
            using (FrmSelVipCKFull frm = new FrmSelVipCKFull(val, name, objVipInfo.viptype_no))
            {
                DialogResult result = frm.ShowDialog();
                // Cancelling keeps whatever plan values were shown before.
                if (result != DialogResult.OK) return;

                vip_ckfullResult _selck = frm.ckfull;
                // The "-" prefix turns plan values into refund amounts: a plan buying 10 shows
                // "-10", and SaveSale sends these texts as they are.
                txtCKNum.Text = "-" + _selck.buy_nums.ToStringEx();
                txtGiveNum.Text = "-" + _selck.give_nums.ToStringEx();
                txtGiveIntegral.Text = "-" + _selck.give_integral.ToStringEx();
                txtTotalAmt.Text = "-" + _selck.pay_amt.ToStringEx();
            }
        }

        /// <summary>
        /// 改变时触发
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbVipCKType_SelectedIndexChanged(object sender, EventArgs e)
        {
            var cktype = cmbVipCKType.SelectedValue.ToStringEx();
            if (vipCKInfoList != null && vipCKInfoList.Count > 0 && !string.IsNullOrWhiteSpace(cktype))
            {
                // The type code is matched exactly. Only an
                // exact single match fills the original count. With none or several matches it
                // stays 0, and saving is then refused.
                var ckInfo = vipCKInfoList.Where(p => p.ck_type == cktype).ToList();
                if (ckInfo.Count == 1)
                {
                    txtOldNum.Text = ckInfo[0].tot_nums.ToStringEx(); //原始次数
                    // Changing type clears any plan already chosen, so the operator must pick a
                    // plan again for the new type.
                    txtCKNum.Text = txtGiveNum.Text = txtGiveIntegral.Text = txtTotalAmt.Text = "0";
                }
                else
                {
                    txtOldNum.Text = txtGiveIntegral.Text = txtCKNum.Text = txtGiveNum.Text = txtTotalAmt.Text = "0";
                }
            }
        }

        /// <summary>
        /// 营业员
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOper_Click(object sender, EventArgs e)
        {
            using (FrmCkAddProject search = new FrmCkAddProject(MILELOR.Cloud.POS.Pub.CKEnum.TJ))
            {
                search.InitLoad(false);
                if (search.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                    return;

                tbxOper.Text = search._selectValue;
                tbxOper.Tag = search._selectID;
            }
        }

        private bool CheckSaler()
        {
            // Only the setting value "1" makes a salesperson mandatory; any other value skips the
            // prompt.
            var seller = BizSystem.GetValue(SysIds.SubCardMustSaler);
            if ("1" != seller) //不强制
                return true;
            //强制
            var empName = this.tbxOper.Text;
            // A salesperson already chosen satisfies the rule without a dialog.
            if (!string.IsNullOrEmpty(empName)) return true;
            //空
            using (FrmCkAddProject search = new FrmCkAddProject(MILELOR.Cloud.POS.Pub.CKEnum.TJ))
            {
                search.InitLoad(false);
                // Cancelling the prompt returns false, and the save handler then stops without a
                // message.
                if (search.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                    return false;

                tbxOper.Text = search._selectValue;
                tbxOper.Tag = search._selectID;
            }
            return true;
        }

        /// <summary>
        /// 保存用户操作信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // Refunds are refused while SysPara.Net is false.
            if (!SysPara.Net)
            {
                MessageBoxEx.Show(this, "断网模式不支持次卡充值退款。");
                return;
            }
            // Both counts read "0" right after a type change, which means no plan has been chosen
            // since.
            if (txtCKNum.Text == "0" && txtGiveNum.Text == "0")
            {
                MessageBoxEx.Show(this,"请选择充值方案。");
                return;
            }
            // Blank text counts as 0; non-numeric text would throw, but these fields only receive
            // numbers from code.
            decimal oldNum = string.IsNullOrWhiteSpace(txtOldNum.Text) ? 0 : Convert.ToDecimal(txtOldNum.Text);//原始次数
            decimal ckNum = string.IsNullOrWhiteSpace(txtCKNum.Text) ? 0 : Convert.ToDecimal(txtCKNum.Text);
            decimal giveNum = string.IsNullOrWhiteSpace(txtGiveNum.Text) ? 0 : Convert.ToDecimal(txtGiveNum.Text);
            //退卡时 购买 赠送 数量为负数
            if (oldNum <= 0 || (oldNum + ckNum + giveNum) < 0)
            {
                // Reached when the member holds none of this type or the plan would push the count
                // below zero. Original 10 with plan -8/-2 gives 0 and passes; -10/-2 gives -2 and
                // stops here.
                MessageBoxEx.Show(this,"当前项目的[原有次数]不足。");
            }
            else
            {
                //判断营业员是否必选
                if (!CheckSaler())
                    return;
                // Tag "0" is the designer default and means no salesperson was picked, even if the
                // mandatory rule was off.
                if (tbxOper.Tag == null || tbxOper.Tag.ToString() == "0")
                {
                    MessageBoxEx.Show(this,"请输入营业员。");
                    return;
                }

                //验证营业员账号密码
                BizSysOper _SysOper = new BizSysOper();
                // The salesperson's ID comes from the Tag set by the picker, and the password from
                // the typed box. A failed login stops the save.
                UserInfo user = new UserInfo
                {
                    iSoftid = SysPara.softid,
                    sBranch_no = SysPara.BranchNo,
                    sIsfast = "0",
                    sUserId = tbxOper.Tag.ToString(),
                    sUserPwd = txtPassword.Text
                };
                var result = _SysOper.Login(user);
                if (!result.bResult)
                {
                    // The generic wrong-credentials message is reworded to name the salesperson;
                    // other errors are shown as returned.
                    MessageBoxEx.Show(this,result.errMsg.Equals("用户名或密码错误") ? "销售人员用户名或密码错误" : result.errMsg);
                    return;
                }

                // Any answer but Yes aborts before anything is written.
                DialogResult saveResult = MessageBoxEx.Show(this, "次卡充值退款\r\n\n实际退款方式请前台确认。", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button1);
                if (saveResult != System.Windows.Forms.DialogResult.Yes)
                    return;

                Result retu = this.SaveSale();
                // On success the member's integral drops by the absolute bonus value (text "-50"
                // subtracts 50) and the form closes with OK; on failure it stays open showing the
                // server's message.
                if (retu.bResult == true)
                {
                    //更新赠送积分
                    objVipInfo.vip_integral -= Math.Abs(txtGiveIntegral.Text.ToDecimal());
                    base.DialogResult = System.Windows.Forms.DialogResult.OK;
                    base.Close();
                }
                else
                {
                    MessageBoxEx.Show(this,"充值失败，原因：" + retu.errMsg);
                }
            }
        }

        /// <summary>
        /// 保存会员退款
        /// </summary>
        /// <returns></returns>
        private Result SaveSale()
        {
            // Starts as a failure, so an exception before Add returns false with the exception's
            // message.
            Result result = new Result();
            result.bResult = false;

            try
            {
                #region 次卡售卡
                // Guards against a missing sheet number before anything is posted.
                if (string.IsNullOrWhiteSpace(SheetNo))
                {
                    result.bResult = false;
                    result.errMsg = "次卡充值单号为空，请重新充值！";
                    return result;
                }
                //退卡取负数  数量、金额直接读取界面
                vip_ck_sale saveMode = new vip_ck_sale();
                saveMode.sheet_no = SheetNo;
                saveMode.vip_no = objVipInfo.vip_no;
                saveMode.ck_type = cmbVipCKType.SelectedValue.ToStringEx();
                // Counts and amounts are read straight from the fields and so stay negative, per
                // the rule above the record.
                saveMode.ck_nums = txtCKNum.Text.ToIntEx();
                saveMode.give_nums = txtGiveNum.Text.ToIntEx();
                saveMode.tot_amt = txtTotalAmt.Text.ToDecimal();
                saveMode.give_integral = txtGiveIntegral.Text.ToDecimal();
                saveMode.sale_memo = txtRemark.Text;
                saveMode.server_id = tbxOper.Tag.ToString();
                List<vip_ck_pay> payList = new List<vip_ck_pay>();
                // A single payment line carries the whole negative total, tied to the same sheet
                // number.
                var pay = new vip_ck_pay
                {
                    softid = SysPara.softid,
                    sheet_no = SheetNo,
                    oper_date = saveMode.oper_date,
                    sheet_sort = 1,
                    pay_way = "100",
                    pay_amt = saveMode.tot_amt,
                    pay_memo = "次卡充值退款"
                };
                payList.Add(pay);

                // A failed Add returns at once, so no slip is printed for an unsaved refund.
                result = bizVipCK.Add(saveMode, payList);
                if (result.bResult == false)
                {
                    return result;
                }
                #endregion

                #region 小票打印
                bool isprint = true;//是否打印小票 
                // A slip is printed only when a printer name is set and printing is switched on.
                if (string.IsNullOrWhiteSpace(setupSet.setupPrintSet.PrinterName))
                {
                    isprint = false;
                }
                else if (!setupSet.setupPrintSet.IsPrint)
                {
                    isprint = false;
                }
                if (isprint)
                {
                    try
                    {
                        BizSale bizSale = new BizSale();
                        // Control values are read here on the UI thread into locals and the
                        // builder, so the print thread never touches controls.
                        string vipNo = lblVipNo.Text;
                        string vipName = lblVipName.Text;
                        StringBuilder sPrint = new StringBuilder();
                        sPrint.AppendFormat("充值项目:{0} \n", cmbVipCKType.Text);
                        sPrint.AppendFormat("原有次数:{0} \n", txtOldNum.Text);
                        sPrint.AppendFormat("购买次数:{0} \n", txtCKNum.Text);
                        sPrint.AppendFormat("赠送次数:{0} \n", txtGiveNum.Text);
                        sPrint.AppendFormat("赠送积分:{0} \n", txtGiveIntegral.Text);
                        sPrint.AppendFormat("销售人员:{0} \n", tbxOper.Text);
                        sPrint.AppendFormat("支付金额:{0} \n", txtTotalAmt.Text);
                        sPrint.AppendFormat("付款方式:{0} \n", "前台退款");
                        // Printing runs in the background so it doesn't block the close that
                        // follows a successful save.
                        thdPrint = new Thread(() =>
                        {
                            bizSale.PrintVipData("次卡充值退款", vipNo, vipName, sPrint);
                        });
                        thdPrint.IsBackground = true;
                        thdPrint.Start();
                    }
                    catch (Exception ex)
                    {
                        Log.Error("次卡充值退款打印异常：", ex);
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                // The exception is logged and its message becomes errMsg; bResult keeps the value
                // it had when the exception occurred.
                Log.Error(ex);
                result.errMsg = ex.Message;
            }

            return result;
        }

        private void FrmCKRefund_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Every close, including the title-bar button, reports OK to whoever opened the form.
            DialogResult = System.Windows.Forms.DialogResult.OK;
        }
    }
}
