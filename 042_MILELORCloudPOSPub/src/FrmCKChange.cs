/*
 * Lets a cashier change the remaining and gifted counts on one member's count card by hand. The
 * constructor takes the member record, and Load shows the member's details and hooks the two entry
 * boxes to CheckUseNum, which rewrites typed text to a whole number at or above a floor. A card
 * type must first be picked through DoSelectVipCkType, which fills the read-only current-count
 * boxes and the shared ckInfo field. The add and subtract buttons, or F4 and F3, run
 * DoUpdateCkChange. It normalizes the boxes, checks them in validate, sends a signed change
 * through UpdateCKChange and, on success, closes with DialogResult.OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Utility;
using MILELOR.Cloud.POS.ControlEx;

namespace MILELOR.Cloud.POS.Pub
{
    //次卡加减
    public class FrmCKChange : FrmBaseNew
    {      

        /// <summary>
        /// Member whose card is being changed; set once in the constructor and read for display,
        /// the selection dialog, the saved record and the log text.
        /// </summary>
        private vip_infoResult objVipInfo;

        private List<vip_ckinfoResult> vipCKInfoList;

        /// <summary>
        /// Card chosen in the selection dialog; starts as an empty object so ck_name can be read
        /// before any choice, and is replaced only when that dialog returns OK.
        /// </summary>
        private vip_ckinfoResult ckInfo = new vip_ckinfoResult();

       /// <summary>
       /// Service that applies the change record in UpdateCKChange.
       /// </summary>
       private  BizVipCK bizVipCK = new BizVipCK();

        private BizSale bizSale = null;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private MILELOR.Cloud.POS.ControlEx.TextBoxEx txtTotNum;
        private MILELOR.Cloud.POS.ControlEx.TextBoxEx txtGiveNum;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label11;
        private MILELOR.Cloud.POS.ControlEx.TextBoxEx txtUseNum;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnCKAdd;
        private MILELOR.Cloud.POS.ControlEx.TextBoxEx txtCKNum;
        private System.Windows.Forms.Label label6;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnSaleNum;
        private MILELOR.Cloud.POS.ControlEx.PanelLine pnlVipInfo;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblIntegral;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label lblSpareAmt;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblMobile;
        private System.Windows.Forms.Label lblVipNo;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label lblVipName;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label lblVipType;
        private System.Windows.Forms.Label label18;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnCKTypeMore;
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine1;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnGiveNum;
        private System.Windows.Forms.Label label8;
        private MILELOR.Cloud.POS.ControlEx.TextBoxEx txtGiveNumNow;
        private MILELOR.Cloud.POS.ControlEx.TextBoxEx txtckType;
        private System.Windows.Forms.Label label9;
        private MILELOR.Cloud.POS.ControlEx.TextBoxEx txtRemake;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnCKSub;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnCancel;

        public FrmCKChange(vip_infoResult _vipInfo)
        {
            objVipInfo = _vipInfo;

            // objVipInfo is stored before the controls are built; it is read later, in the Load
            // handler.
            InitializeComponent();
        }

        private void FrmCKAdd_Load(object sender, EventArgs e)
        {
            try
            {
                lblVipNo.Text = objVipInfo.vip_no;
                lblVipName.Text = objVipInfo.vip_name;
                lblVipType.Text = objVipInfo.viptype_name;
                lblMobile.Text = objVipInfo.vip_mobile;
                lblSpareAmt.Text = UtilityHandler.ToStringEx(objVipInfo.spare_amt);
                lblIntegral.Text = UtilityHandler.ToStringEx(objVipInfo.vip_integral);
                this.bizSale = new BizSale();
                // Removing the handler before adding it keeps one subscription per box if Load
                // runs again, so a single edit is not normalized twice.
                this.txtUseNum.TextChanged -= TxtNum_TextChanged;
                this.txtUseNum.TextChanged += TxtNum_TextChanged;
                this.txtGiveNumNow.TextChanged -= TxtNum_TextChanged;
                this.txtGiveNumNow.TextChanged += TxtNum_TextChanged;
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }

        private void TxtNum_TextChanged(object sender, EventArgs e)
        {
            this.CheckUseNum(sender);
        }

        /// <summary>
        /// Rewrites the text of txtUseNum or txtGiveNumNow to a whole number no lower than its
        /// floor: 1 for the count and 0 for the gift count. Any other sender is left alone. For
        /// example, "abc" or "0" in txtUseNum becomes "1", "-4" in txtGiveNumNow becomes "0", and
        /// "07" becomes "7". It returns true on every path, so callers never stop on it.
        /// </summary>
        private bool CheckUseNum(object sender)
        {
            if (!(sender is MILELOR.Cloud.POS.ControlEx.TextBoxEx))
                return true;

            MILELOR.Cloud.POS.ControlEx.TextBoxEx boxEx = sender as MILELOR.Cloud.POS.ControlEx.TextBoxEx;
            bool isUseNum = boxEx == this.txtUseNum;
            bool isGiveNum = boxEx == this.txtGiveNumNow;
            if (!(isUseNum | isGiveNum))
                return true;
            string text = boxEx.Text;
            int number;
            bool parsed = int.TryParse(text, out number);
            int minValue = isUseNum ? 1 : 0;
            int value = minValue;
            if (parsed && number >= minValue)
                value = number;
            // The handler is detached while the text is rewritten, since setting Text raises
            // TextChanged again and would re-enter this method.
            boxEx.TextChanged -= new EventHandler(this.TxtNum_TextChanged);
            ((Control)boxEx).Text = string.Format("{0}", (object)value);
            boxEx.TextChanged += new EventHandler(this.TxtNum_TextChanged);
            // When the box was reset to its floor or holds one digit, the caret goes after that
            // digit so the next key typed appends to it rather than landing in front.
            if (value == minValue || ((TextBoxBase)boxEx).TextLength == 1)
                ((TextBoxBase)boxEx).SelectionStart = 1;
            return true;
        }

        private void btnCKAdd_Click(object sender, EventArgs e)
        {
            this.DoUpdateCkChange(true);
        }

        private void btnCKSub_Click(object sender, EventArgs e)
        {
            this.DoUpdateCkChange(false);
        }

        private void DoUpdateCkChange(bool bAdd)
        {
            // Both boxes are normalized before validation so validate parses the rewritten text,
            // not the raw keystrokes.
            if (!this.CheckUseNum(this.txtUseNum) || !this.CheckUseNum(this.txtGiveNumNow))
                return;
            Result result = this.validate(bAdd);
            if (!result.bResult)
            {
                MessageBoxEx.Show(this,UtilityHandler.ToStringEx(result.errMsg));
            }
            else
            {
                result = this.UpdateCKChange(bAdd);
                if (!result.bResult)
                {
                    MessageBoxEx.Show(this, UtilityHandler.ToStringEx(result.errMsg));
                    return;
                }
                // The success message names the direction, added or reduced, from bAdd.
                string text = "增加";
                if (!bAdd)
                    text = "减少";
                MessageBoxEx.Show(string.Format("{0}", (object)(text + "次卡次数成功！")));
                // OK lets the opener tell a saved change from Cancel, which closes without setting
                // a result here.
                this.DialogResult = DialogResult.OK;
                this.Close();               
            }
        }

        /// <summary>
        /// Checks the form in order and returns on the first failure with its message: a card type
        /// chosen, a count present and numeric, a numeric gift count, and not both zero. For
        /// subtraction it also compares against the current counts shown. For example, with 2
        /// current gift counts, a gift entry of 3 fails because 3 &gt; 2.
        /// </summary>
        private Result validate(bool bAdd)
        {
            Result result = new Result();
            result.bResult = true;
            try
            {
                if (string.IsNullOrEmpty(this.txtckType.Text))
                {
                    result.bResult = false;
                    result.errMsg = "次数类型为空,请确认！";
                    return result;
                }
                if (string.IsNullOrEmpty(this.txtUseNum.Text))
                {
                    result.bResult = false;
                    result.errMsg = "次数为空,请确认！";
                    return result;
                }
                int useNum;
                if (!int.TryParse(this.txtUseNum.Text, out useNum))
                {
                    result.bResult = false;
                    result.errMsg = "次数输入有误,请确认！";
                    return result;
                }
                int giveNum;
                if (!int.TryParse(this.txtGiveNumNow.Text, out giveNum))
                {
                    result.bResult = false;
                    result.errMsg = "赠送次数输入有误,请确认！";
                    return result;
                }
                if (useNum == 0 && giveNum == 0)
                {
                    result.bResult = false;
                    result.errMsg = "加减次数和赠送次数不能为0,请确认！";
                    return result;
                }
                if (!bAdd)
                {
                    // Reads the read-only current-gift box that DoSelectVipCkType filled; ToIntEx
                    // turns its text into the number compared below.
                    int oldGiveNum = UtilityHandler.ToIntEx(this.txtGiveNum.Text);
                    if ((giveNum < 0 && oldGiveNum < Math.Abs(giveNum) || giveNum > oldGiveNum))
                    {
                        result.bResult = false;
                        result.errMsg = "减赠送次数大于原赠送次数,请确认！";
                        return result;
                    }
                    int oldCkNum = UtilityHandler.ToIntEx(this.txtCKNum.Text);
                    if ((useNum < 0 && oldCkNum < Math.Abs(useNum) || useNum > oldCkNum))
                    {
                        result.bResult = false;
                        result.errMsg = "减次卡次数大于原次数,请确认！";
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
                return result;
            }
            return result;
        }

        /// <summary>
        /// 手动加减使用次数
        /// </summary>
        private Result UpdateCKChange(bool bAdd)
        {
            // Builds one change record for the member and chosen card, with both counts signed by
            // direction. Entering 3 and 1 and pressing subtract sends ck_nums -3 and give_nums -1,
            // while add sends 3 and 1. The sheet number is drawn for the matching action. A
            // pos_log line with the signed values is written only when the service reports
            // success. The service's Result is returned, or the initial failure if an exception
            // comes before the call.
            Result result = new Result();
            result.bResult = false;

            try
            {
                vip_ck_sale vipCkSale = new vip_ck_sale();
                vipCkSale.vip_no = objVipInfo.vip_no;
                // The card type code comes from the Tag set in DoSelectVipCkType; the name shown
                // in the box is used only in the log text.
                vipCkSale.ck_type = UtilityHandler.ToStringEx(this.txtckType.Tag);
                vipCkSale.ck_name = ckInfo.ck_name;
                vipCkSale.sale_memo = this.txtRemake.Text;
                int useNum = UtilityHandler.ToIntEx(this.txtUseNum.Text);
                int ckNums = bAdd ? Math.Abs(useNum) : -Math.Abs(useNum);
                vipCkSale.ck_nums = new int?(ckNums);
                int giveNum = UtilityHandler.ToIntEx(this.txtGiveNumNow.Text);
                int giveNums = bAdd ? Math.Abs(giveNum) : -Math.Abs(giveNum);
                vipCkSale.give_nums = new int?(giveNums);
                vipCkSale.sheet_no = SubCardUtil.GetSheetNo(bAdd ? SubCardAction.ADD_CK : SubCardAction.SUB_CK);
                result = bizVipCK.UpdateCKChange(vipCkSale);
                if (!result.bResult)
                {
                    return result;
                }
                pos_log posLog = new pos_log();
                posLog.oper_type = UtilityHandler.ToStringEx(75);
                posLog.oper_txt = string.Format("会员编号:{0},次卡({1})手动加减 次数:{2} 赠送次数{3}", objVipInfo.vip_no, this.txtckType.Text, ckNums, giveNums);
                BizLog.AddLog(posLog);
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
            return result;
        }

        //显示数字键盘
        private void ShowNumKeyBorard(TextBox txtbox)
        {
            // At most one keypad is open: if a form named FrmNumKeyBoard is already open, nothing
            // happens. Otherwise the keypad is shown modeless, owned by this form, with the target
            // box passed in.
            if (System.Windows.Forms.Application.OpenForms["FrmNumKeyBoard"] != null)
                return;
            new FrmNumKeyBoard(txtbox).Show(this);
        }

        #region//相关事件处理 

        /// <summary>
        /// The keypad button beside the count box edits txtUseNum, whose TextChanged normalization
        /// still applies.
        /// </summary>
        private void btnSaleNum_Click(object sender, EventArgs e)
        {
            this.ShowNumKeyBorard(this.txtUseNum);
        }

        /// <summary>
        /// F3 subtracts and F4 adds, through the same handlers as the two buttons, so the same
        /// normalization and validation run.
        /// </summary>
        private void FrmCKExpense_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.F3:
                    this.btnCKSub_Click(sender, (EventArgs)e);
                    break;
                case Keys.F4:
                    this.btnCKAdd_Click(sender, (EventArgs)e);
                    break;
            }
        }
        #endregion

        private void btnCKTypeMore_Click(object sender, EventArgs e)
        {
            try
            {
                // The selection dialog is shown on the form's own thread, marshalled with Invoke
                // when called from another.
                if (this.InvokeRequired)
                {
                    this.Invoke(new System.Threading.ThreadStart(() => this.DoSelectVipCkType(objVipInfo.vip_no)));
                }
                else
                {
                    this.DoSelectVipCkType(objVipInfo.vip_no);
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }

        /// <summary>
        /// Opens the card selection for the member in objVipInfo modally and reads its ckInfo
        /// before disposing the dialog. Only on OK does it replace the shared ckInfo. It then
        /// refreshes the current, gifted and total counts, the type name, and the type code in the
        /// Tag that UpdateCKChange sends.
        /// </summary>
        private void DoSelectVipCkType(string vipNo)
        {
            FrmSelVipCKType f = new FrmSelVipCKType(objVipInfo.vip_no);
            DialogResult ret = f.ShowDialog();
            var selectedCkInfo = f.ckInfo;
            f.Dispose();
            if (ret != System.Windows.Forms.DialogResult.OK)
                return;


            ckInfo = selectedCkInfo;

            this.txtCKNum.Text = UtilityHandler.ToStringEx(ckInfo.ck_nums);
            this.txtGiveNum.Text = UtilityHandler.ToStringEx(ckInfo.give_nums);
            this.txtTotNum.Text = UtilityHandler.ToStringEx(ckInfo.tot_nums);
            this.txtckType.Text = UtilityHandler.ToStringEx(ckInfo.ck_name);
            this.txtckType.Tag = UtilityHandler.ToStringEx(ckInfo.ck_type);
        }

        /// <summary>
        /// The keypad button beside the gift box edits txtGiveNumNow.
        /// </summary>
        private void btnGiveNum_Click(object sender, EventArgs e)
        {
            this.ShowNumKeyBorard(this.txtGiveNumNow);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// components holds the controls created with it in InitializeComponent, so they are
        /// released with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. The count box starts at "1" and the gift box at "0", the floors
        /// CheckUseNum enforces, and the current-count and type boxes are read-only. The Load and
        /// KeyDown handlers and every button click are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmCKChange));
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.txtTotNum = new MILELOR.Cloud.POS.ControlEx.TextBoxEx(this.components);
            this.txtGiveNum = new MILELOR.Cloud.POS.ControlEx.TextBoxEx(this.components);
            this.label7 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.txtUseNum = new MILELOR.Cloud.POS.ControlEx.TextBoxEx(this.components);
            this.btnCKAdd = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.txtCKNum = new MILELOR.Cloud.POS.ControlEx.TextBoxEx(this.components);
            this.label6 = new System.Windows.Forms.Label();
            this.btnSaleNum = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.pnlVipInfo = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.label2 = new System.Windows.Forms.Label();
            this.lblIntegral = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.lblSpareAmt = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lblMobile = new System.Windows.Forms.Label();
            this.lblVipNo = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.lblVipName = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.lblVipType = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.btnCKTypeMore = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.panelLine1 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.btnCancel = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnCKSub = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnGiveNum = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.label8 = new System.Windows.Forms.Label();
            this.txtGiveNumNow = new MILELOR.Cloud.POS.ControlEx.TextBoxEx(this.components);
            this.txtckType = new MILELOR.Cloud.POS.ControlEx.TextBoxEx(this.components);
            this.label9 = new System.Windows.Forms.Label();
            this.txtRemake = new MILELOR.Cloud.POS.ControlEx.TextBoxEx(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.btnCKAdd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSaleNum)).BeginInit();
            this.pnlVipInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnCKTypeMore)).BeginInit();
            this.panelLine1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCKSub)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnGiveNum)).BeginInit();
            this.SuspendLayout();
            // 
            // jg
            // 
            this.jg.Size = new System.Drawing.Size(0, 22);
            this.jg.Text = "";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.ForeColor = System.Drawing.Color.FromArgb(141, 141, 141);
            this.label3.Location = new System.Drawing.Point(19, 169);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(90, 21);
            this.label3.TabIndex = 0;
            this.label3.Text = "次卡类型：";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label4.ForeColor = System.Drawing.Color.FromArgb(141, 141, 141);
            this.label4.Location = new System.Drawing.Point(393, 172);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(106, 21);
            this.label4.TabIndex = 1;
            this.label4.Text = "当前总次数：";
            // 
            // txtTotNum
            // 
            this.txtTotNum.Enabled = false;
            this.txtTotNum.EnterToTab = false;
            this.txtTotNum.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtTotNum.HintText = null;
            this.txtTotNum.Location = new System.Drawing.Point(505, 169);
            this.txtTotNum.MaxLength = 10;
            this.txtTotNum.Name = "txtTotNum";
            this.txtTotNum.ReadOnly = true;
            this.txtTotNum.Size = new System.Drawing.Size(182, 26);
            this.txtTotNum.TabIndex = 1;
            this.txtTotNum.Text = "0";
            this.txtTotNum.TextHeight = 0;
            // 
            // txtGiveNum
            // 
            this.txtGiveNum.Enabled = false;
            this.txtGiveNum.EnterToTab = false;
            this.txtGiveNum.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtGiveNum.HintText = null;
            this.txtGiveNum.Location = new System.Drawing.Point(505, 282);
            this.txtGiveNum.MaxLength = 10;
            this.txtGiveNum.Name = "txtGiveNum";
            this.txtGiveNum.ReadOnly = true;
            this.txtGiveNum.Size = new System.Drawing.Size(182, 26);
            this.txtGiveNum.TabIndex = 3;
            this.txtGiveNum.TextHeight = 0;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label7.ForeColor = System.Drawing.Color.FromArgb(141, 141, 141);
            this.label7.Location = new System.Drawing.Point(377, 285);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(122, 21);
            this.label7.TabIndex = 3;
            this.label7.Text = "当前赠送次数：";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label11.ForeColor = System.Drawing.Color.FromArgb(141, 141, 141);
            this.label11.Location = new System.Drawing.Point(51, 228);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(58, 21);
            this.label11.TabIndex = 4;
            this.label11.Text = "次数：";
            // 
            // txtUseNum
            // 
            this.txtUseNum.EnterToTab = false;
            this.txtUseNum.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtUseNum.HintText = null;
            this.txtUseNum.Location = new System.Drawing.Point(115, 222);
            this.txtUseNum.MaxLength = 10;
            this.txtUseNum.Name = "txtUseNum";
            this.txtUseNum.Size = new System.Drawing.Size(182, 26);
            this.txtUseNum.TabIndex = 4;
            this.txtUseNum.Text = "1";
            this.txtUseNum.TextHeight = 0;
            // 
            // btnCKAdd
            // 
            this.btnCKAdd.BorderColor = System.Drawing.Color.Transparent;
            this.btnCKAdd.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnCKAdd.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Custom;
            this.btnCKAdd.ButtonGotColor = System.Drawing.Color.FromArgb(73, 170, 136);
            this.btnCKAdd.ButtonLostColor = System.Drawing.Color.FromArgb(91, 182, 149);
            this.btnCKAdd.ButtonText = "次数增加(F4)";
            this.btnCKAdd.CornerRadius = 8;
            this.btnCKAdd.EnterColor = System.Drawing.Color.Green;
            this.btnCKAdd.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnCKAdd.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCKAdd.Grp = 2;
            this.btnCKAdd.HotKey = "";
            this.btnCKAdd.IsPay = "0";
            this.btnCKAdd.Location = new System.Drawing.Point(292, 13);
            this.btnCKAdd.Name = "btnCKAdd";
            this.btnCKAdd.Size = new System.Drawing.Size(138, 43);
            this.btnCKAdd.TabIndex = 99;
            this.btnCKAdd.TabStop = false;
            this.btnCKAdd.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCKAdd.Click += new System.EventHandler(this.btnCKAdd_Click);
            // 
            // txtCKNum
            // 
            this.txtCKNum.Enabled = false;
            this.txtCKNum.EnterToTab = false;
            this.txtCKNum.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtCKNum.HintText = null;
            this.txtCKNum.Location = new System.Drawing.Point(505, 225);
            this.txtCKNum.MaxLength = 10;
            this.txtCKNum.Name = "txtCKNum";
            this.txtCKNum.ReadOnly = true;
            this.txtCKNum.Size = new System.Drawing.Size(182, 26);
            this.txtCKNum.TabIndex = 2;
            this.txtCKNum.TextHeight = 0;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label6.ForeColor = System.Drawing.Color.FromArgb(141, 141, 141);
            this.label6.Location = new System.Drawing.Point(409, 228);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(90, 21);
            this.label6.TabIndex = 2;
            this.label6.Text = "当前次数：";
            // 
            // btnSaleNum
            // 
            this.btnSaleNum.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnSaleNum.BackgroundImage")));
            this.btnSaleNum.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnSaleNum.BorderColor = System.Drawing.Color.Transparent;
            this.btnSaleNum.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnSaleNum.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Custom;
            this.btnSaleNum.ButtonGotColor = System.Drawing.Color.White;
            this.btnSaleNum.ButtonLostColor = System.Drawing.Color.White;
            this.btnSaleNum.ButtonText = null;
            this.btnSaleNum.CornerRadius = 8;
            this.btnSaleNum.EnterColor = System.Drawing.Color.Green;
            this.btnSaleNum.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSaleNum.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnSaleNum.ForeFont = new System.Drawing.Font("微软雅黑", 9F);
            this.btnSaleNum.Grp = 2;
            this.btnSaleNum.HotKey = "";
            this.btnSaleNum.IsPay = "0";
            this.btnSaleNum.Location = new System.Drawing.Point(311, 217);
            this.btnSaleNum.Name = "btnSaleNum";
            this.btnSaleNum.Size = new System.Drawing.Size(47, 36);
            this.btnSaleNum.TabIndex = 100;
            this.btnSaleNum.TabStop = false;
            this.btnSaleNum.Text = "键盘";
            this.btnSaleNum.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSaleNum.Click += new System.EventHandler(this.btnSaleNum_Click);
            // 
            // pnlVipInfo
            // 
            this.pnlVipInfo.BorderColor = System.Drawing.Color.FromArgb(126, 126, 126);
            this.pnlVipInfo.BorderType = System.Windows.Forms.DockStyle.Bottom;
            this.pnlVipInfo.Controls.Add(this.label2);
            this.pnlVipInfo.Controls.Add(this.lblIntegral);
            this.pnlVipInfo.Controls.Add(this.label5);
            this.pnlVipInfo.Controls.Add(this.lblSpareAmt);
            this.pnlVipInfo.Controls.Add(this.label1);
            this.pnlVipInfo.Controls.Add(this.lblMobile);
            this.pnlVipInfo.Controls.Add(this.lblVipNo);
            this.pnlVipInfo.Controls.Add(this.label16);
            this.pnlVipInfo.Controls.Add(this.lblVipName);
            this.pnlVipInfo.Controls.Add(this.label17);
            this.pnlVipInfo.Controls.Add(this.lblVipType);
            this.pnlVipInfo.Controls.Add(this.label18);
            this.pnlVipInfo.CornerRadius = 8;
            this.pnlVipInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlVipInfo.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.pnlVipInfo.GotColor = System.Drawing.Color.White;
            this.pnlVipInfo.Grp = 1;
            this.pnlVipInfo.Location = new System.Drawing.Point(1, 44);
            this.pnlVipInfo.LostColor = System.Drawing.Color.White;
            this.pnlVipInfo.Name = "pnlVipInfo";
            this.pnlVipInfo.Size = new System.Drawing.Size(698, 96);
            this.pnlVipInfo.TabIndex = 110;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.FromArgb(141, 141, 141);
            this.label2.Location = new System.Drawing.Point(14, 16);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(79, 20);
            this.label2.TabIndex = 0;
            this.label2.Text = "会员编号：";
            // 
            // lblIntegral
            // 
            this.lblIntegral.AutoSize = true;
            this.lblIntegral.ForeColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.lblIntegral.Location = new System.Drawing.Point(627, 60);
            this.lblIntegral.Name = "lblIntegral";
            this.lblIntegral.Size = new System.Drawing.Size(17, 20);
            this.lblIntegral.TabIndex = 104;
            this.lblIntegral.Text = "0";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.ForeColor = System.Drawing.Color.FromArgb(141, 141, 141);
            this.label5.Location = new System.Drawing.Point(217, 60);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(79, 20);
            this.label5.TabIndex = 4;
            this.label5.Text = "会员类型：";
            // 
            // lblSpareAmt
            // 
            this.lblSpareAmt.AutoSize = true;
            this.lblSpareAmt.ForeColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.lblSpareAmt.Location = new System.Drawing.Point(627, 16);
            this.lblSpareAmt.Name = "lblSpareAmt";
            this.lblSpareAmt.Size = new System.Drawing.Size(17, 20);
            this.lblSpareAmt.TabIndex = 102;
            this.lblSpareAmt.Text = "0";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.FromArgb(141, 141, 141);
            this.label1.Location = new System.Drawing.Point(217, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(79, 20);
            this.label1.TabIndex = 2;
            this.label1.Text = "会员姓名：";
            // 
            // lblMobile
            // 
            this.lblMobile.AutoSize = true;
            this.lblMobile.ForeColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.lblMobile.Location = new System.Drawing.Point(99, 60);
            this.lblMobile.Name = "lblMobile";
            this.lblMobile.Size = new System.Drawing.Size(97, 20);
            this.lblMobile.TabIndex = 100;
            this.lblMobile.Text = "13800000000";
            // 
            // lblVipNo
            // 
            this.lblVipNo.AutoSize = true;
            this.lblVipNo.ForeColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.lblVipNo.Location = new System.Drawing.Point(99, 16);
            this.lblVipNo.Name = "lblVipNo";
            this.lblVipNo.Size = new System.Drawing.Size(49, 20);
            this.lblVipNo.TabIndex = 1;
            this.lblVipNo.Text = "00001";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.ForeColor = System.Drawing.Color.FromArgb(141, 141, 141);
            this.label16.Location = new System.Drawing.Point(542, 16);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(79, 20);
            this.label16.TabIndex = 101;
            this.label16.Text = "储值余额：";
            // 
            // lblVipName
            // 
            this.lblVipName.AutoSize = true;
            this.lblVipName.ForeColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.lblVipName.Location = new System.Drawing.Point(302, 16);
            this.lblVipName.Name = "lblVipName";
            this.lblVipName.Size = new System.Drawing.Size(51, 20);
            this.lblVipName.TabIndex = 3;
            this.lblVipName.Text = "张三";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.ForeColor = System.Drawing.Color.FromArgb(141, 141, 141);
            this.label17.Location = new System.Drawing.Point(542, 60);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(79, 20);
            this.label17.TabIndex = 103;
            this.label17.Text = "积分余额：";
            // 
            // lblVipType
            // 
            this.lblVipType.AutoSize = true;
            this.lblVipType.ForeColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.lblVipType.Location = new System.Drawing.Point(302, 60);
            this.lblVipType.Name = "lblVipType";
            this.lblVipType.Size = new System.Drawing.Size(251, 20);
            this.lblVipType.TabIndex = 5;
            this.lblVipType.Text = "黄金折扣积分卡（9999积白金大王卡）";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.ForeColor = System.Drawing.Color.FromArgb(141, 141, 141);
            this.label18.Location = new System.Drawing.Point(14, 60);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(79, 20);
            this.label18.TabIndex = 99;
            this.label18.Text = "会员手机：";
            // 
            // btnCKTypeMore
            // 
            this.btnCKTypeMore.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnCKTypeMore.BorderColor = System.Drawing.Color.Transparent;
            this.btnCKTypeMore.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnCKTypeMore.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Custom;
            this.btnCKTypeMore.ButtonGotColor = System.Drawing.Color.FromArgb(247, 171, 135);
            this.btnCKTypeMore.ButtonLostColor = System.Drawing.Color.FromArgb(242, 153, 111);
            this.btnCKTypeMore.ButtonText = "...";
            this.btnCKTypeMore.CornerRadius = 8;
            this.btnCKTypeMore.EnterColor = System.Drawing.Color.Green;
            this.btnCKTypeMore.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCKTypeMore.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnCKTypeMore.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCKTypeMore.Grp = 2;
            this.btnCKTypeMore.HotKey = "";
            this.btnCKTypeMore.IsPay = "0";
            this.btnCKTypeMore.Location = new System.Drawing.Point(311, 158);
            this.btnCKTypeMore.Name = "btnCKTypeMore";
            this.btnCKTypeMore.Size = new System.Drawing.Size(47, 36);
            this.btnCKTypeMore.TabIndex = 111;
            this.btnCKTypeMore.TabStop = false;
            this.btnCKTypeMore.Text = "键盘";
            this.btnCKTypeMore.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCKTypeMore.Click += new System.EventHandler(this.btnCKTypeMore_Click);
            // 
            // panelLine1
            // 
            this.panelLine1.BorderColor = System.Drawing.Color.FromArgb(126, 126, 126);
            this.panelLine1.BorderType = System.Windows.Forms.DockStyle.Top;
            this.panelLine1.Controls.Add(this.btnCancel);
            this.panelLine1.Controls.Add(this.btnCKSub);
            this.panelLine1.Controls.Add(this.btnCKAdd);
            this.panelLine1.CornerRadius = 8;
            this.panelLine1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelLine1.GotColor = System.Drawing.Color.White;
            this.panelLine1.Grp = 1;
            this.panelLine1.Location = new System.Drawing.Point(1, 389);
            this.panelLine1.LostColor = System.Drawing.Color.White;
            this.panelLine1.Name = "panelLine1";
            this.panelLine1.Size = new System.Drawing.Size(698, 68);
            this.panelLine1.TabIndex = 112;
            // 
            // btnCancel
            // 
            this.btnCancel.BorderColor = System.Drawing.Color.Transparent;
            this.btnCancel.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnCancel.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Custom;
            this.btnCancel.ButtonGotColor = System.Drawing.Color.FromArgb(247, 171, 135);
            this.btnCancel.ButtonLostColor = System.Drawing.Color.FromArgb(242, 153, 111);
            this.btnCancel.ButtonText = "取消(Esc)";
            this.btnCancel.CornerRadius = 8;
            this.btnCancel.EnterColor = System.Drawing.Color.Green;
            this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnCancel.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCancel.Grp = 2;
            this.btnCancel.HotKey = "";
            this.btnCancel.IsPay = "0";
            this.btnCancel.Location = new System.Drawing.Point(439, 13);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(138, 43);
            this.btnCancel.TabIndex = 101;
            this.btnCancel.TabStop = false;
            this.btnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnCKSub
            // 
            this.btnCKSub.BorderColor = System.Drawing.Color.Transparent;
            this.btnCKSub.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnCKSub.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Custom;
            this.btnCKSub.ButtonGotColor = System.Drawing.Color.FromArgb(247, 171, 135);
            this.btnCKSub.ButtonLostColor = System.Drawing.Color.FromArgb(242, 153, 111);
            this.btnCKSub.ButtonText = "次数减少(F3)";
            this.btnCKSub.CornerRadius = 8;
            this.btnCKSub.EnterColor = System.Drawing.Color.Green;
            this.btnCKSub.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnCKSub.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCKSub.Grp = 2;
            this.btnCKSub.HotKey = "";
            this.btnCKSub.IsPay = "0";
            this.btnCKSub.Location = new System.Drawing.Point(145, 13);
            this.btnCKSub.Name = "btnCKSub";
            this.btnCKSub.Size = new System.Drawing.Size(138, 43);
            this.btnCKSub.TabIndex = 100;
            this.btnCKSub.TabStop = false;
            this.btnCKSub.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCKSub.Click += new System.EventHandler(this.btnCKSub_Click);
            // 
            // btnGiveNum
            // 
            this.btnGiveNum.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnGiveNum.BackgroundImage")));
            this.btnGiveNum.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnGiveNum.BorderColor = System.Drawing.Color.Transparent;
            this.btnGiveNum.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnGiveNum.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Custom;
            this.btnGiveNum.ButtonGotColor = System.Drawing.Color.White;
            this.btnGiveNum.ButtonLostColor = System.Drawing.Color.White;
            this.btnGiveNum.ButtonText = null;
            this.btnGiveNum.CornerRadius = 8;
            this.btnGiveNum.EnterColor = System.Drawing.Color.Green;
            this.btnGiveNum.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnGiveNum.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnGiveNum.ForeFont = new System.Drawing.Font("微软雅黑", 9F);
            this.btnGiveNum.Grp = 2;
            this.btnGiveNum.HotKey = "";
            this.btnGiveNum.IsPay = "0";
            this.btnGiveNum.Location = new System.Drawing.Point(311, 277);
            this.btnGiveNum.Name = "btnGiveNum";
            this.btnGiveNum.Size = new System.Drawing.Size(47, 36);
            this.btnGiveNum.TabIndex = 115;
            this.btnGiveNum.TabStop = false;
            this.btnGiveNum.Text = "键盘";
            this.btnGiveNum.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnGiveNum.Click += new System.EventHandler(this.btnGiveNum_Click);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label8.ForeColor = System.Drawing.Color.FromArgb(141, 141, 141);
            this.label8.Location = new System.Drawing.Point(19, 285);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(90, 21);
            this.label8.TabIndex = 114;
            this.label8.Text = "赠送次数：";
            // 
            // txtGiveNumNow
            // 
            this.txtGiveNumNow.EnterToTab = false;
            this.txtGiveNumNow.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtGiveNumNow.HintText = null;
            this.txtGiveNumNow.Location = new System.Drawing.Point(115, 282);
            this.txtGiveNumNow.MaxLength = 10;
            this.txtGiveNumNow.Name = "txtGiveNumNow";
            this.txtGiveNumNow.Size = new System.Drawing.Size(182, 26);
            this.txtGiveNumNow.TabIndex = 113;
            this.txtGiveNumNow.Text = "0";
            this.txtGiveNumNow.TextHeight = 0;
            // 
            // txtckType
            // 
            this.txtckType.Enabled = false;
            this.txtckType.EnterToTab = false;
            this.txtckType.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtckType.HintText = null;
            this.txtckType.Location = new System.Drawing.Point(115, 168);
            this.txtckType.MaxLength = 10;
            this.txtckType.Name = "txtckType";
            this.txtckType.ReadOnly = true;
            this.txtckType.Size = new System.Drawing.Size(182, 26);
            this.txtckType.TabIndex = 116;
            this.txtckType.TextHeight = 0;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label9.ForeColor = System.Drawing.Color.FromArgb(141, 141, 141);
            this.label9.Location = new System.Drawing.Point(51, 334);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(58, 21);
            this.label9.TabIndex = 117;
            this.label9.Text = "备注：";
            // 
            // txtRemake
            // 
            this.txtRemake.EnterToTab = false;
            this.txtRemake.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtRemake.HintText = null;
            this.txtRemake.Location = new System.Drawing.Point(115, 332);
            this.txtRemake.MaxLength = 10;
            this.txtRemake.Multiline = true;
            this.txtRemake.Name = "txtRemake";
            this.txtRemake.Size = new System.Drawing.Size(572, 51);
            this.txtRemake.TabIndex = 118;
            this.txtRemake.TextHeight = 0;
            // 
            // FrmCKChange
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(700, 458);
            this.Controls.Add(this.txtRemake);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.txtckType);
            this.Controls.Add(this.btnGiveNum);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.txtGiveNumNow);
            this.Controls.Add(this.panelLine1);
            this.Controls.Add(this.btnCKTypeMore);
            this.Controls.Add(this.pnlVipInfo);
            this.Controls.Add(this.btnSaleNum);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.txtGiveNum);
            this.Controls.Add(this.txtUseNum);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.txtCKNum);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtTotNum);
            this.Controls.Add(this.label3);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmCKChange";
            this.Text = "次卡加减";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.FrmCKAdd_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmCKExpense_KeyDown);
            this.Controls.SetChildIndex(this.label3, 0);
            this.Controls.SetChildIndex(this.txtTotNum, 0);
            this.Controls.SetChildIndex(this.label4, 0);
            this.Controls.SetChildIndex(this.txtCKNum, 0);
            this.Controls.SetChildIndex(this.label6, 0);
            this.Controls.SetChildIndex(this.txtUseNum, 0);
            this.Controls.SetChildIndex(this.txtGiveNum, 0);
            this.Controls.SetChildIndex(this.label11, 0);
            this.Controls.SetChildIndex(this.label7, 0);
            this.Controls.SetChildIndex(this.btnSaleNum, 0);
            this.Controls.SetChildIndex(this.pnlVipInfo, 0);
            this.Controls.SetChildIndex(this.btnCKTypeMore, 0);
            this.Controls.SetChildIndex(this.panelLine1, 0);
            this.Controls.SetChildIndex(this.txtGiveNumNow, 0);
            this.Controls.SetChildIndex(this.label8, 0);
            this.Controls.SetChildIndex(this.btnGiveNum, 0);
            this.Controls.SetChildIndex(this.txtckType, 0);
            this.Controls.SetChildIndex(this.label9, 0);
            this.Controls.SetChildIndex(this.txtRemake, 0);
            ((System.ComponentModel.ISupportInitialize)(this.btnCKAdd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSaleNum)).EndInit();
            this.pnlVipInfo.ResumeLayout(false);
            this.pnlVipInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnCKTypeMore)).EndInit();
            this.panelLine1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCKSub)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnGiveNum)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
