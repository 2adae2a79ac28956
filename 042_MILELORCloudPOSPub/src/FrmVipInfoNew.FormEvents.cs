/*
 * Event handlers and helpers for the member-information form. They load and cache the member photo
 * and launch guarded dialogs for card making, points, stored value, point-to-cash exchange,
 * password, salesperson, gifts and vouchers. They also remind the cashier of a member's birthday
 * on the Gregorian or the Chinese lunisolar calendar. Most member actions follow one path: require
 * objVipInfo and a member number, check shift, practice mode, authorization and member flags, hide
 * this form and show a modal dialog. On OK they put vipin_id or vip_no into txtQuery and rerun
 * btnQuery_Click to show fresh data. Handlers share isMakeCard, isConn with cardop, the thdFind
 * query thread, keyFrom for the on-screen keyboard, and _dt for keystroke timing.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Utility;
using MILELOR.Cloud.POS.Model;
using System.Globalization;
using MILELOR.Cloud.POS.Device;
using System.Threading;
using MILELOR.Cloud.POS.ResourcesEx.Properties;
using System.Text;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Model.Static;

namespace MILELOR.Cloud.POS.Pub
{
    public partial class FrmVipInfoNew : FrmBase
    {
        #region 方法

        /// <summary>
        /// 加载头像
        /// </summary>
        /// <param name="url"></param>
        /// <param name="vip_no"></param>
        private void SetVipPic(string url, string vip_no)
        {
            // Used only when the cached small picture is missing and has to be fetched through
            // GetSerPic.
            BizItemInfo bizItem = new BizItemInfo();
            // A blank url means the member has no photo, so the built-in Resources.Vip image is
            // shown.
            if (string.IsNullOrWhiteSpace(url))
            {
                // This method can run off the UI thread, so the picture box is updated through
                // Invoke when required.
                if (picVipImage.InvokeRequired)
                {
                    picVipImage.Invoke(new ThreadStart(delegate
                    {
                        ReplaceVipImage(Resources.Vip);
                    }));
                }
                else ReplaceVipImage(Resources.Vip);
            }
            else
            {
                // Only the file name of the url is kept. The local cache path is built from the
                // startup folder, the softid and OtherPic_small, e.g. a url ending in abc.jpg maps
                // to file\Images\<softid>\OtherPic_small\abc.jpg.
                string filename = Path.GetFileName(url);
                string smallPic = Path.Combine(Application.StartupPath, "file", "Images", Utils.ToStringEx(SysPara.softid), "OtherPic_small", filename);
                // The server is asked for the small image only when it is not cached yet. Once
                // GetSerPic succeeds, later loads read the local file.
                if (!File.Exists(smallPic))
                {
                    PicPath path = new PicPath();
                    path.vip_no = vip_no;
                    path.imageType = "small";
                    path.smallPic = smallPic;
                    // If the fetch fails, the method returns and the picture box keeps whatever
                    // image it showed before.
                    if (!bizItem.GetSerPic(path))
                        return;
                }
                if (picVipImage.InvokeRequired)
                {
                    picVipImage.Invoke(new ThreadStart(delegate
                    {
                        // Image.FromFile keeps the file open until the image is disposed, which is
                        // why ReplaceVipImage disposes the previous image.
                        ReplaceVipImage(Image.FromFile(smallPic));
                    }));
                }
                else ReplaceVipImage(Image.FromFile(smallPic));
            }
        }

        /// <summary>
        /// Swaps the picture box background and disposes the image it replaces, so repeated lookups
        /// do not pile up undisposed images and open file handles.
        /// </summary>
        private void ReplaceVipImage(Image image)
        {
            Image old = picVipImage.BackgroundImage;
            picVipImage.BackgroundImage = image;
            // The identity check keeps the image that was just assigned from being disposed when
            // the same instance is set again.
            if (old != null && old != image)
                old.Dispose();
        }

        /// <summary>
        /// 关闭窗体
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmVipInfo_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Answering No cancels the close and leaves the handler, so the card reader, the
                // query thread and the keyboard stay as they are.
                if (isMakeCard)
                {
                    // Answering Yes goes on to the normal shutdown steps below, and the card that
                    // was made is then dropped without being saved.
                    DialogResult dr = MessageBoxEx.Show(this, "您已制作了会员卡，如果不保存退出会员卡将无效！您是否关闭？", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                    if (dr == DialogResult.No)
                    {
                        e.Cancel = true;
                        return;
                    }
                }

                //保存亲选会员卡类型
                if (cmbVipType != null && (state == VipState.Insert || state==VipState.Edit))
                {
                    // The chosen card type is remembered only when adding or editing a member.
                    // cmbVipType_SelectedIndexChanged reads it back as the fallback type for
                    // operators without authorization.
                    setupSet.setupOpSet.LastVipTypeName = Utils.ToStringEx(cmbVipType.SelectedValue);
                    Xml.SaveConfig<SetupSet>(this.setupSet, "", "Config.xml");
                    // The config is reloaded right after saving so the in-memory setupSet matches
                    // what was written to Config.xml.
                    setupSet = Xml.LoadCoinfig<SetupSet>("Config.xml");
                }

                // The reader is released only if a connection was opened. Clearing isConn records
                // that cardop must not be used again.
                if (isConn)
                {
                    cardop.Exit();
                    isConn = false;
                }

                // Abort asks the lookup thread to stop and Join waits until it has ended, so the
                // form does not close while the thread still touches its controls.
                if (this.thdFind != null)
                {
                    thdFind.Abort();
                    thdFind.Join();
                }
                // Closes the keyboard window opened by btnAddr_Click via keyFrom, then ends the
                // handwriting input.
                ShowKeyBorard.CloseKeyBorad(this.keyFrom);
                ShowKeyBorard.KillHandInput();
            }
            catch (ThreadAbortException)
            {

            }
            catch (Exception ex)
            {
                // Other failures during shutdown are only logged, and the form still closes.
                Log.WriteLog(typeof(FrmVipInfoNew), ex);
            }
        }

        /// <summary>
        /// 读卡时间
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timer1_Tick(object sender, EventArgs e)
        {
            // The timer is switched off first, so each enable leads to a single LoadCardNew call
            // and not repeated reads while it runs.
            timer1.Enabled = false;
            LoadCardNew();
        }

        /// <summary>
        /// 制作会员卡
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnMakeCard_Click(object sender, EventArgs e)
        {
            try
            {
                // Once a card has been made, another one cannot be made until the member is saved,
                // because isMakeCard also triggers the warning in FrmVipInfo_FormClosing.
                if (isMakeCard)
                {
                    MessageBoxEx.Show(this, "您已制作会员卡，请先保存再操作！");
                    return;
                }

                if (SysPara.IsExercisePay)
                {
                    MessageBoxEx.Show(this, "练习模式，不允许操作！");
                    return;
                }
                
                //停止查询会员线程
                try
                {
                    // The background member lookup is stopped before cardop is handed to
                    // FrmVipCardSet, so the reader is not used from two places at once.
                    if (this.thdFind != null)
                    {
                        thdFind.Abort();
                        thdFind.Join();
                    }
                }
                catch (ThreadAbortException)
                {

                }
                string vipNo = txtVipNo.Text;
                string vipCardNo = txtVipCardNo.Text;
                // This form is hidden while the modal card dialog is open and is shown again after
                // it closes, whatever the result.
                this.Hide();
                FrmVipCardSet frmSet = new FrmVipCardSet(cardop, vipNo, vipCardNo, isConn);
                if (frmSet.ShowDialog() == DialogResult.OK)
                {
                    // On OK the dialog's isMakeCard flag and new card number are copied back,
                    // which arms the unsaved-card warning on close.
                    isMakeCard = frmSet.isMakeCard;
                    this.txtVipCardNo.Text = frmSet.card_no;                    
                }
                else
                {
                    // When card making is cancelled, the member is queried again so the fields
                    // show the stored data.
                    this.btnQuery_Click(null,null);

                }
                this.Show();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmVipInfoNew), ex);
            }
        }

        /// <summary>
        /// 积分加减
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAddSubInteg_Click(object sender, EventArgs e)
        {
            try
            {
                // Every check needs a loaded member. Otherwise the not-found message is shown and
                // nothing else happens.
                if (objVipInfo != null && this.txtVipNo.Text.Length > 0)
                {               
                    // An empty DealNo means no shift is open, and point changes are refused.
                    if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                    {
                        MessageBoxEx.Show(this, "还未当班，不允许积分加减！");
                        return;
                    }

                    if (SysPara.IsExercisePay)
                    {
                        MessageBoxEx.Show(this, "练习模式，不允许操作！");
                        return;
                    }

                    // The operator must pass the authorization check before the dialog opens. If
                    // it is refused, the form is simply shown again.
                    bool Authorized = AuthOper.Authorized("AK", "", "");
                    if (Authorized)
                    {
                        

                        // The member checks return before this.Hide, so the form is still visible
                        // and needs no Show on those paths.
                        if (this.objVipInfo.is_integral != "1")
                        {
                            MessageBoxEx.Show(this, "此会员不积分");
                            return;
                        }
                        if (objVipInfo.vip_status != "01")
                        {
                            MessageBoxEx.Show(this, "会员已经被停用，无法使用积分");
                            return;
                        }
                        if (objVipInfo.Is_Datevalid == false)
                        {
                            MessageBoxEx.Show(this, "会员已经过期不允许使用");
                            return;
                        }

                        this.Hide();
                        // The points shown on screen are copied into objVipInfo so FrmVipIntegral
                        // starts from the displayed balance.
                        objVipInfo.vip_integral = Utils.ToDecimal(lblintegral.Text);
                        FrmVipIntegral frm = new FrmVipIntegral(objVipInfo);
                        if (frm.ShowDialog() == DialogResult.OK)
                        {

                            // The lookup key prefers vipin_id and falls back to vip_no when
                            // vipin_id is null or empty. The re-query then reloads the changed
                            // balance.
                            txtQuery.Text = string.IsNullOrEmpty(objVipInfo.vipin_id) ? objVipInfo.vip_no : objVipInfo.vipin_id;
                            this.btnQuery_Click(sender, e);
                        }
                    }
                    
                    this.Show();
                }
                else
                {
                    MessageBoxEx.Show(this, "没有找到会员信息");
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmVipInfoNew), ex);
            }



        }

        /// <summary>
        /// 地址
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAddr_Click(object sender, EventArgs e)
        {
            // The keyboard window is kept in keyFrom so FrmVipInfo_FormClosing can close it.
            this.keyFrom = ShowKeyBorard.ShowKeyborad(this, this.txtAddr, 0, 0);
         
        }

        //备注
        private void btnMemo_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 储值加减
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnStore_Click(object sender, EventArgs e)
        {

            try
            {
                // Stored-value changes need a loaded member, an open shift, no practice mode and
                // authorization, in that order.
                if (objVipInfo != null && this.txtVipNo.Text.Length > 0)
                {                       
                    if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                    {
                        MessageBoxEx.Show(this, "还未当班，不允许储值加减！");
                        return;
                    }
                    if (SysPara.IsExercisePay)
                    {
                        MessageBoxEx.Show(this, "练习模式，不允许操作！");
                        return;
                    }

                    bool Authorized = AuthOper.Authorized("AL", "", "");
                    if (Authorized)
                    {
                        // The member must be active, a stored-value card and within its validity
                        // dates. Each failure returns before the form is hidden.
                        if (objVipInfo.vip_status != "01")
                        {
                            MessageBoxEx.Show(this, "会员已经被停用，无法使用积分");
                            return;
                        }
                        if (objVipInfo.is_spare != "1")
                        {
                            MessageBoxEx.Show(this, "非储值卡，不允许储值加减");
                            return;
                        }
                        if (objVipInfo.Is_Datevalid == false)
                        {
                            MessageBoxEx.Show(this, "会员已经过期不允许使用");
                            return;
                        }

                        this.Hide();

                        // The displayed points are copied into the member object before it is
                        // passed to the stored-value dialog.
                        objVipInfo.vip_integral = Utils.ToDecimal(lblintegral.Text);
                        // The system setting IsVipFullGivePlan picks the branch; the stored-value
                        // dialog is FrmVipStoreNewNew on both (no part holds a separate FrmVipStoreNew).
                        var isGive = BizSystem.GetValue(SysIds.IsVipFullGivePlan);
                        if (isGive == "1")
                        {
                            FrmVipStoreNewNew frm = new FrmVipStoreNewNew(objVipInfo);
                            if (frm.ShowDialog() == DialogResult.OK)
                            {

                                txtQuery.Text = string.IsNullOrEmpty(objVipInfo.vipin_id) ? objVipInfo.vip_no : objVipInfo.vipin_id;
                                this.btnQuery_Click(sender, e);
                            }
                        }
                        else
                        {
                            FrmVipStoreNewNew frm = new FrmVipStoreNewNew(objVipInfo);
                            if (frm.ShowDialog() == DialogResult.OK)
                            {

                                txtQuery.Text = string.IsNullOrEmpty(objVipInfo.vipin_id) ? objVipInfo.vip_no : objVipInfo.vipin_id;
                                this.btnQuery_Click(sender, e);
                            }
                        }
                    }
                    
                    this.Show();
                }
                else
                {
                    MessageBoxEx.Show(this, "没有找到会员信息");
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmVipInfoNew), ex);
            }




        }

        /// <summary>
        /// 查询会员
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtQuery_TextChanged(object sender, EventArgs e)
        {
            // The hint label acts as a placeholder: it shows only while the query box is empty.
            if (string.IsNullOrEmpty(txtQuery.Text))
                lblVipQuery.Visible = true;
            else
                lblVipQuery.Visible = false;
        }

        /// <summary>
        /// 积分兑换储值
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnIntegChangeCash_Click(object sender, EventArgs e)
        {
            try
            {
                // Exchanging points for stored value needs both flags, is_integral and is_spare,
                // plus an active status and valid dates.
                if (objVipInfo != null && this.txtVipNo.Text.Length > 0)
                {
                
                    if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                    {
                        MessageBoxEx.Show(this, "还未当班，不允许积分兑换储值！");
                        return;
                    }

                    // Authorization is requested before the practice-mode test, and its result is
                    // used only after that test passes.
                    bool Authorized = AuthOper.Authorized("AL", "", "");
                    if (SysPara.IsExercisePay)
                    {
                        MessageBoxEx.Show(this, "练习模式，不允许操作！");
                        return;
                    }

                    if (Authorized)
                    {
                        if (this.objVipInfo.is_integral != "1")
                        {
                            MessageBoxEx.Show(this, "此会员不积分");
                            return;
                        }
                        if (objVipInfo.vip_status != "01")
                        {
                            MessageBoxEx.Show(this, "会员已经被停用，无法使用积分");
                            return;
                        }
                        if (objVipInfo.Is_Datevalid == false)
                        {
                            MessageBoxEx.Show(this, "会员已经过期不允许使用");
                            return;
                        }
                        if (objVipInfo.is_spare != "1")
                        {
                            MessageBoxEx.Show(this, "非储值卡，不允许积分兑换储值");
                            return;
                        }

                        this.Hide();
                        // FrmVipIntegChangeCash receives objVipInfo as loaded. Unlike the points
                        // and stored-value handlers, the on-screen balance is not copied in first.
                        FrmVipIntegChangeCash frm = new FrmVipIntegChangeCash(objVipInfo);
                        if (frm.ShowDialog() == DialogResult.OK)
                        {
                            txtQuery.Text = string.IsNullOrEmpty(objVipInfo.vipin_id) ? objVipInfo.vip_no : objVipInfo.vipin_id;
                            this.btnQuery_Click(sender, e);
                        }
                    }
                    
                    this.Show();
                }
                else
                {
                    MessageBoxEx.Show(this, "没有找到会员信息");
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmVipInfoNew), ex);
            }




        }

        private void pnlTop_MouseDown(object sender, MouseEventArgs e)
        {
            // Pressing the mouse on the top panel lets the borderless form be dragged by its title
            // area.
            WindowsAPI.MoveForm(this.Handle);
        }

        private void txtVipNo_TextChanged(object sender, EventArgs e)
        {
        }

        private void txtVipNo_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        private void picVipImage_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Tells typed input from a fast card or scanner entry. When the gap since the previous key
        /// exceeds InputVipNoTime milliseconds, the box is cleared before the new key lands. For
        /// example, with 300 and a 500 ms pause, the old text is discarded.
        /// </summary>
        private void txtQuery_KeyPress(object sender, KeyPressEventArgs e)
        {


            int timeInter = Utils.ToIntEx(BizSystem.GetValue(SysIds.InputVipNoTime));
            // A setting of 0, or one that does not convert to a number, turns the timing rule off.
            if (timeInter == 0)
                return;
            else
            {
                DateTime oNow = DateTime.Now;
                TimeSpan oSpan = oNow.Subtract(_dt);
                if (oSpan.TotalMilliseconds > timeInter)
                {
                    txtQuery.Text = "";
                }
                // _dt always records the latest keystroke, so each gap is measured from the key
                // before it.
                _dt = oNow;
            }

        }

        private void btnCancelVip_Click(object sender, EventArgs e)
        {
            // The Visible test keeps the handler from acting when the button is hidden.
            if (btnCancelVip.Visible)
            {
                // isCancelVip tells the caller that OK came from cancelling the member and not
                // from picking one. Close then runs FrmVipInfo_FormClosing as usual.
                isCancelVip = true;
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        /// <summary>
        /// 提示会员生日信息
        /// </summary>
        private void VipBirthDayRemind(string birthdayDate,bool isGongLi)
        {
            try
            {
                // A setting of "0" switches the reminder off. Any other value lets it run.
                string isRemind = BizSystem.GetValue(SysIds.IsVipBirthDateMsg);
                if (isRemind == "0")
                    return;

                // The -1 default means "not today", so the message shows only when a comparison
                // returns exactly 0.
                int compareValue = -1;

                if (isGongLi)
                {
                    compareValue = CompareGongLiDate(birthdayDate);
                }
                else
                {
                    string birthDay = string.Empty;
                    // A lunar birthday is expected as year-month-day. Only the month and day are
                    // kept and joined to the current lunar year, e.g. 1980-08-15 gives
                    // <lunarYear>-08-15.
                    string[] dataArray = birthdayDate.Split('-');
                    if (Utils.ToStringEx(dataArray.Length) == "3")
                    {
                        birthDay = dataArray[1] + "-" + dataArray[2];
                    }
                    ChineseLunisolarCalendar chineseDate = new System.Globalization.ChineseLunisolarCalendar();
                    string year = Utils.ToStringEx(chineseDate.GetYear(DateTime.Now));
                    string newdate = year + "-" + birthDay;
                    // If the input did not split into three parts, birthDay stays empty. If the
                    // parse then yields no value, .Value throws and the catch below logs the
                    // message.
                    DateTime birth = UtilityHandler.ToDateTime(newdate).Value;
                    // The lunar month and day of this year are turned into this year's Gregorian
                    // date and then compared with today.
                    string bir1 = Utils.ToStringEx(CalenDarChineseLunisolarToSolar(birth));

                    compareValue = CompareNongLiDate(bir1);
                }

                if (compareValue == 0)
                    MessageBoxEx.Show("温馨提示:今天是该会员的生日", MessageBoxButtons.OK);
            }
            catch (Exception ex)
            {
                // Failures, including bad birthday text, are only logged, so a missing reminder
                // never stops the member lookup.
                Log.WriteLog(typeof(FrmVipInfoNew), ex.Message);
            }
        }

        /// <summary>  
        /// 农历日期转换为阳历  
        /// </summary>  
        /// <param name="cLunisolarDate"></param>  
        /// <returns></returns>  
        private static DateTime CalenDarChineseLunisolarToSolar(DateTime cLunisolarDate)
        {

            // The year, month and day of the argument are read as lunisolar fields, not as a
            // Gregorian date. ChineseLunisolarCalendar.ToDateTime turns them into the matching
            // Gregorian DateTime.
            ChineseLunisolarCalendar cCalendar = new ChineseLunisolarCalendar();
            // Lunar years outside 1902 to 2100 are refused with an exception.
            if (cLunisolarDate.Year < 1902 || cLunisolarDate.Year > 2100)
            {
                throw new Exception("只支持1902~2100期间的农历年");
            }

            DateTime dtChristmasReturn = cCalendar.ToDateTime(
                cLunisolarDate.Year,
                cLunisolarDate.Month,
                cLunisolarDate.Day,
                0, 0, 0, 0);
            //确认传入的农历日期中的年月是否是闰年闰月  
            int intLeapMonth = cCalendar.GetLeapMonth(cLunisolarDate.Year);
            int intLeapDays = 0;
            // When the year has a leap month whose number is at or before the given month, the
            // result is moved forward by the length of that month number. For example, with leap
            // month 5 and month 7, it moves by 29 or 30 days.
            if (intLeapMonth > 0 & intLeapMonth <= cLunisolarDate.Month)
            {
                intLeapDays = cCalendar.GetDaysInMonth(
                cLunisolarDate.Year,
                cLunisolarDate.Month);
            }
            dtChristmasReturn = dtChristmasReturn.AddDays(intLeapDays);

            return dtChristmasReturn;
        }

        //比较生日是否是今天
        private int CompareGongLiDate(string d2)
        {
            string birthdaystr = "";

            DateTime birthday = Convert.ToDateTime(d2);
            // A Feb 29 birthday is moved to Feb 28 of the current year, so the date string also
            // parses in years without a leap day.
            if (birthday.Month == 2 && birthday.Day == 29)
            {
                birthdaystr = Utils.ToStringEx(DateTime.Now.Year) + "-" + Utils.ToStringEx(birthday.Month) + "-" + "28";
            }
            else
            {
                birthdaystr = Utils.ToStringEx(DateTime.Now.Year) + "-" + Utils.ToStringEx(birthday.Month) + "-" + Utils.ToStringEx(birthday.Day);
            }

            // Today is formatted to a date and parsed back, which drops the time of day before
            // subtracting.
            DateTime today = Convert.ToDateTime(UtilityHandler.ToStrForMat(DateTime.Now, "yyyy-MM-dd"));
            DateTime birth = Convert.ToDateTime(birthdaystr);
            TimeSpan t2 = today - birth;
            return t2.Days;
        }

        //比较生日是否是今天
        private int CompareNongLiDate(string d2)
        {
            DateTime birth = Convert.ToDateTime(d2);
            DateTime today = Convert.ToDateTime(UtilityHandler.ToStrForMat(DateTime.Now, "yyyy-MM-dd"));
            TimeSpan t2 = birth - today;
            return t2.Days;
        }

        private void btnFaceDetect_Click(object sender, EventArgs e)
        {
            // In query mode the face is only detected, and the returned id is stored in faceId for
            // a later lookup.
            if (state == VipState.Query)
            {
                Result res = faceDetect.Face_Detect(string.Empty);
                if (res.bResult)
                {
                    faceId = Utils.ToStringEx(res.oResult);
                }
                else
                {
                    MessageBoxEx.Show(res.errMsg);
                }
            }
            else if (state == VipState.Edit)
            {
                // In edit mode the face is registered under the member's name and mobile, so both
                // must be filled first. Other states do nothing.
                string vipName = Utils.ToStringEx(txtVipName.InputText);
                string vipMobile = Utils.ToStringEx(txtVipMobile.Text);
                if (string.IsNullOrWhiteSpace(vipName) || string.IsNullOrWhiteSpace(vipMobile))
                {
                    MessageBoxEx.Show("会员名称或会员手机不能为空!请确认!");
                }
                else
                {
                    Result res = faceDetect.Face_Registe(string.Empty, vipName, vipMobile);
                    if (res.bResult)
                        faceId = Utils.ToStringEx(res.oResult);
                    else
                        MessageBoxEx.Show(res.errMsg);
                }

            }
        }

        private void dtpBirthday_ValueChanged(object sender, EventArgs e)
        {

        }

        private void dtpBirthday2_ValueChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// 密码修改
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnModifPwd_Click(object sender, EventArgs e)
        {
            try
            {
                if (objVipInfo != null && this.txtVipNo.Text.Length > 0)
                {
                    if (objVipInfo.vip_status != "01")
                    {
                        MessageBoxEx.Show(this, "会员已经被停用，无法操作");
                        return;
                    }
                    if (objVipInfo.Is_Datevalid == false)
                    {
                        MessageBoxEx.Show(this, "会员已经过期，无法操作");
                        return;
                    }
                    // Only active, unexpired members can change their password.
                    this.Hide();
                    FrmModifyVipPwd frm = new FrmModifyVipPwd(objVipInfo);
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        // The new password is written into both password fields, so they match and
                        // hold the changed value.
                        txtVipPwd.Text = frm.newpwd;
                        txtConfirmPwd.Text = frm.newpwd2;
                    }
                    this.Show();
                }
                else
                {
                    MessageBoxEx.Show(this, "没有找到会员信息");
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmVipInfoNew), ex);
            }
        }

        /// <summary>
        /// 营业员
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSaleMan_Click(object sender, EventArgs e)
        {
            try
            {
                // The form is hidden before authorization and shown again on denial. The using
                // block disposes the salesperson dialog on every path.
                this.Hide();
                using (var frm = new FrmSaleMan(string.Empty, string.Empty))
                {
                    var suq = false;
                    // The authorization code is the dialog's Tag, lowercased.
                    suq = AuthOper.Authorized(Utils.ToStringEx(frm.Tag).ToLower(), "", "");
                    if (!suq)
                    {
                        this.Show();
                        return;
                    }
                    frm.TopMost = true;
                    frm.StartPosition = FormStartPosition.CenterScreen;
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        this.txtSaleMan.Text = frm.saleManName;
                        // The display name goes into Text and the salesperson value into Tag, so
                        // both stay available from the same box.
                        this.txtSaleMan.Tag = frm.saleMan;
                    }
                }
                this.Show();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmVipInfoNew), ex);
            }
        }

        /// <summary>
        /// 制作会员卡（磁卡）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnMagMakeCard_Click(object sender, EventArgs e)
        {
            try
            {
                string vipNo = txtVipNo.Text;
                string vipCardNo = txtVipCardNo.Text;
                // Unlike btnMakeCard, this handler does not set isMakeCard, so the magnetic card
                // causes no unsaved-card warning on close.
                this.Hide();
                FrmVipMagCardSet frmSet = new FrmVipMagCardSet(vipNo, vipCardNo);
                if (frmSet.ShowDialog() == DialogResult.OK)
                {
                    this.txtVipCardNo.Text = frmSet.card_no;
                }
                else
                {
                    // On cancel, the fields are cleared before the re-query so no stale values
                    // stay in them.
                    ClearControl();
                    this.btnQuery_Click(null, null);
                }
                this.Show();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmVipInfoNew), ex);
            }
        }

        /// <summary>
        /// 清空
        /// </summary>
        private void ClearControl()
        {
            // Resets the member fields and amount labels shown on the form. It does not touch
            // objVipInfo or the date pickers.
            this.txtVipNo.Text = "";
            this.txtVipName.InputText = "";
            this.txtVipMobile.Text = "";
            this.txtVipPwd.Text = "";
            this.txtConfirmPwd.Text = "";
            this.txtVipTel.Text = "";
            this.lblspare_amt.Text = "";
            this.lblchg_amt.Text = "";
            this.lblintegral.Text = "";
            this.cmbVipType.Text = "";
            this.txtVipCardNo.Text = "";
            this.txtAddr.Text = "";
            this.txtMemo.InputText = "";
            this.lblCreditAmt.Text = "";
            this.lblRetu.Text = "";
            this.cmbUseBranch.Text = "";
            this.lblViptotamt.Text = "";
            this.lblNeedpayAmt.Text = "";
        }

        private void chk_can_credit_Click(object sender, EventArgs e)
        {
            // The credit amount can be edited only while credit is allowed.
            this.txtCredit.Enabled = chk_can_credit.Checked;
        }
        /// <summary>
        /// 只能录入数字
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtCredit_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Key codes as ASCII: 46 is the dot, 48 to 57 are the digits and 8 is backspace.
            int asc = e.KeyChar;
            // Key filter: it allows digits, backspace and one dot. Once the part after the dot has
            // two characters, further digits are blocked when typed after the dot with nothing
            // selected.
            if (asc == 46 && this.txtCredit.Text.IndexOf(".") > -1)
                e.Handled = true;
            if (asc != 46 && (asc < 48 || asc > 57) && asc != 8)
            {
                e.Handled = true;
            }
            if ((this.txtCredit.Text.Contains(".")) && (asc >= 48 || asc <= 57) && asc != 8)
            {
                string[] numflot = this.txtCredit.Text.Split('.');
                // Example: with text 12.34 and the caret after the dot, typing 5 is blocked. With
                // 12.3 it is allowed, and a digit typed before the dot is still accepted.
                if (!string.IsNullOrWhiteSpace(numflot[1]) && numflot[1].Length >= 2 && this.txtCredit.SelectionStart > this.txtCredit.Text.IndexOf(".") && this.txtCredit.SelectionLength == 0)
                    e.Handled = true;
            }
        }

        //绑定显示金额
        private void txtCredit_TextChanged(object sender, EventArgs e)
        {
            // The credit label mirrors the text box as typed, with no formatting.
            this.lblCreditAmt.Text = this.txtCredit.Text;
        }

        /// <summary>
        /// 全局异常捕获，存储到objPerson.txt文件中。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // Writes a framed block with the time, the terminating flag and the full exception
            // text to objPerson.txt.
            SaveLog("-----------------------begin--------------------------");
            SaveLog("CurrentDomain_UnhandledException" + DateTime.Now.ToString("yyyy-MM-dd hh:mm:ss"));
            SaveLog("IsTerminating : " + e.IsTerminating.ToString());
            SaveLog(e.ExceptionObject.ToString());
            SaveLog("-----------------------end----------------------------");
            // The handler then blocks its thread, polling every 2000 ms, until glExitApp becomes
            // true.
            while (true)
            {
                if (glExitApp)
                {
                    SaveLog("ExitApp");
                    return ;
                }
                Thread.Sleep(2000);
            }
        }

        /// <summary>
        /// 捕获线程内未捕获的异常
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            // Logs only the message and stack trace of the UI-thread exception, framed like the
            // other handler.
            SaveLog("-----------------------begin--------------------------");
            SaveLog("Application_ThreadException:" + e.Exception.Message);
            SaveLog(e.Exception.StackTrace);
            SaveLog("-----------------------end----------------------------");

        }

        public  static void SaveLog(string log)
        {
            // The file lives in the application base directory. FileMode.Append creates it if
            // missing and adds to its end.
            string fileName = AppDomain.CurrentDomain.BaseDirectory + "\\objPerson.txt";
            using (FileStream stream = new FileStream(fileName, FileMode.Append))
            {
                // Each call opens, writes one line and closes the file, using the system default
                // encoding.
                using (StreamWriter tmp = new StreamWriter(stream, Encoding.Default)) { tmp.WriteLine(log); }
            }
        }

        private void btnReadCard_Click(object sender, EventArgs e)
        {
            try
            {
                // Manual card read through the same LoadCardNew that timer1_Tick uses.
                LoadCardNew();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmVipInfoNew), ex);
            }
        }

        private void FrmVipInfo_Shown(object sender, EventArgs e)
        {
            //查询默认会员
            try
            {
                // A member passed in before the form opened is shown right away. isExistVipSale
                // marks that the form started with that member.
                if (objVipInfo != null && !string.IsNullOrEmpty(objVipInfo.vip_no))
                {
                    this.isExistVipSale = true;
                    this.ShowQuerVip(objVipInfo, true);
                }
            }
            catch (Exception ex)
            {

                Log.WriteLog(typeof(FrmVipInfoNew), ex.Message);
            }
           

        }

        private void Chkis_CheckValidity_Click(object sender, EventArgs e)
        {
            // The validity pickers are usable only while the validity check is on.
            dtpStartDate.Enabled = dtpEndDate.Enabled = Chkis_CheckValidity.Checked;
            if (Chkis_CheckValidity.Checked)
            {
                var date = DateTime.Now;
                date = date.Date;
                // Checking the box fills a one-year window from today: the start is today's date
                // and the end is the same date next year.
                SetDtpValue(date.ToString("yyyy-MM-dd"), dtpStartDate);
                date = DateTime.Now;
                date = date.AddYears(1);
                date = date.Date;
                SetDtpValue(date.ToString("yyyy-MM-dd"), dtpEndDate);
            }
            else
            {
                // Unchecking blanks both pickers through SetDtpValue.
                SetDtpValue("", dtpStartDate);
                SetDtpValue("", dtpEndDate);
            }
        }

        /// <summary>
        /// 绑定值到控件
        /// </summary>
        /// <param name="date"></param>
        /// <param name="dtp"></param>
        private void SetDtpValue(string date, DateTimePicker dtp)
        {
            // Text that does not convert to a date, such as the empty string used by the clear
            // buttons, counts as no date.
            var dtDate = date.ToDateTime();
            if (!dtDate.HasValue)
            {
                // A DateTimePicker cannot hold no value, so it is set to now and a single-space
                // format shows it as blank. Value is set first, so a ValueChanged handler that
                // restores the format runs before the blank format is applied.
                dtp.Value = DateTime.Now;
                dtp.CustomFormat = " ";
            }
            else
            {
                // The visible format is set before the value for a real date.
                dtp.CustomFormat = "yyyy-MM-dd";
                dtp.Value = dtDate.Value;
            }
        }

        private void dtp_ValueChanged(object sender, EventArgs e)
        {
            DateTimePicker d = sender as DateTimePicker;
            if (d != null)
            {
                // Any value change makes a blanked picker show its date again in yyyy-MM-dd.
                d.CustomFormat = "yyyy-MM-dd";
            }
        }

        /// <summary>
        ///清除生日
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClear1_Click(object sender, EventArgs e)
        {
            // Blanks the birthday picker.
            SetDtpValue("", dtpBirthday);
        }

        /// <summary>
        /// 清除退结款时间
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClear2_Click(object sender, EventArgs e)
        {
            // Blanks the second date picker.
            SetDtpValue("", dtpBirthday2);
        }

        /// <summary>
        /// 卡种类型改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbVipType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                //新增会员，判断是否选择默认卡种类型
                if (cmbVipType.SelectedIndex != 0 && state == VipState.Insert && isChangeVIpType)
                {
                    bool yh_qx = AuthOper.Authorized("BI", "", "");
                    if (!yh_qx)
                    {
                        // Without authorization the box falls back to the last saved type, or to
                        // the first entry if none was saved. Either reset raises this event again
                        // and refreshes the checkboxes.
                        string vipTypeName = string.IsNullOrEmpty(setupSet.setupOpSet.LastVipTypeName) ? "" : setupSet.setupOpSet.LastVipTypeName.Trim();
                        if (vipTypeName != "")
                        {
                            isChangeVIpType = false;
                            cmbVipType.SelectedValue = vipTypeName;
                            isChangeVIpType = true;
                        }
                        else
                            cmbVipType.SelectedIndex = 0;
                    }
                    else
                        cmbVipType.Enabled = true;
                }
                // The stored-value and points checkboxes follow the selected type. If no type info
                // is found, the ?. makes both comparisons false and both boxes end up unchecked.
                var vipTypeInfo = bizVipinfo.SelectVipTypeInfo(SysPara.softid, Utils.ToStringEx(cmbVipType.SelectedValue));
                chk_is_spare.Checked = vipTypeInfo?.is_spare.ToLower() == "1" ? true : false;
                Chkis_integral.Checked = vipTypeInfo?.is_integral.ToLower() == "1" ? true : false;
            }
            catch (Exception ex)
            {
                
                Log.WriteLog(typeof(FrmVipInfoNew), ex.Message);
            }
            
           
        }

        //查询会员文字
        private void lblVipQuery_Click(object sender, EventArgs e)
        {
            // Clicking the placeholder hides it so the query box can be typed into.
            lblVipQuery.Visible = false;
        }

        private void bntgift_Click(object sender, EventArgs e)
        {
            if (objVipInfo != null && this.txtVipNo.Text.Length > 0)
            {

                // The gift dialog takes only the member number, and this form stays visible behind
                // it.
                FrmVipGift frmGift = new FrmVipGift(objVipInfo.vip_no);
                frmGift.ShowDialog();
            }
            else
            {
                MessageBoxEx.Show(this, "没有找到会员信息");
            }
        }

        private void picVipImage_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // Each double-click toggles the picture between enlarged and normal size. For
                // example, 100 wide becomes 150, then 150 times 0.67 is 100.5, which rounds to
                // 100.
                isMax =! isMax;
                if(isMax)
                    picVipImage.Size = new Size(Convert.ToInt32(picVipImage.Width * 1.5), Convert.ToInt32(picVipImage.Height * 1.5));
                else
                    picVipImage.Size = new Size(Convert.ToInt32(picVipImage.Width * 0.67), Convert.ToInt32(picVipImage.Height * 0.67));
            }
            catch (Exception)
            {

            }

        }

        /// <summary>
        ///礼品抵用券
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnToken_Click(object sender, EventArgs e)
        {
            // Authorization runs after the voucher dialog is created, and using disposes it on
            // both the denied and the shown path.
            this.Hide();
            using (var frm = new FrmGiftToken(txtVipNo.Text))
            {
                var sq = AuthOper.Authorized("AY", "", "");
                if (!sq)
                {
                    this.Show();
                    return;
                }
                frm.ShowDialog();
            }
            this.Show();
        }
        #endregion
    }
}
