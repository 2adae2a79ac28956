/*
 * Connects a configured card reader, reads a member card, and looks the member up for this member
 * form. LoadCardNew connects the reader and makes one read through FidCardNew, while FidCard keeps
 * polling until a card appears. Either path hands the read result to ReadCardData, which moves it
 * onto the UI thread for GetCardData. GetCardData checks the card text, then starts a watchdog
 * thread and a query thread and shows a modal wait form. QueryVipInfo runs the lookup, stores the
 * chosen member in objVipInfo and vpayfaceId, and sets finish in its finally block, which tells
 * the watchdog to close the wait form. btnSave_Click saves a new or edited member, or confirms the
 * looked-up member and closes the form with OK.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Cloud.POS.Pay.WPay;
using MILELOR.Cloud.POS.Pay.WPayNew;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Utility;
using MILELOR.Pay.Model;


namespace MILELOR.Cloud.POS.Pub
{
    public partial class FrmVipInfo : FrmBase
    {
        /// <summary>
        /// Reads Config.xml on each call, so a reader type changed in the file applies the next
        /// time this runs. Exceptions are only logged, so a failure partway through can leave the
        /// status labels as they were before the call.
        /// </summary>
        private void LoadCardNew()
        {
            try
            {
                SetupSet setupSet = MILELOR.Utility.Xml.LoadCoinfig<SetupSet>("Config.xml");
                // A missing config, a missing setupOpSet or a CardMold of zero skips the reader
                // setup completely, and the card labels keep their earlier visibility.
                if (setupSet != null && setupSet.setupOpSet != null && setupSet.setupOpSet.CardMold != 0)
                {
                    // Exit is called on cardop before every Connect, so each load opens the
                    // connection again instead of reusing an earlier one.
                    cardop.Exit();
                    // The stored card password setting is passed through IOEDString.Out with a
                    // fixed key, and the result is what Connect receives as its password argument.
                    string card = MILELOR.Cloud.POS.BLL.BizSystem.GetValue(MILELOR.Cloud.POS.Model.SysIds.CardCheckPwd);
                    card = MILELOR.Utility.IOEDString.Out(card, "<card-pwd-key>");
                    CardMolds cardMold;
                    CardPortType port;
                    // The reader model and the port type both come from the same setupSet, through
                    // out parameters.
                    CardOpt.GetMoldAndPortType(setupSet, out cardMold, out port);
                    Log.WriteDebug("cardMold:" + Utils.ToStringEx(cardMold) + "cardPortType" + Utils.ToStringEx(port));
                    Result conRet = cardop.Connect(cardMold, port, card);
                    Log.WriteDebug("conRet:" + Utils.ToStringEx(conRet.bResult));
                    // Only a successful connection sets isConn and tries an immediate read. That
                    // read checks for a card once and does not wait, so a card placed later is not
                    // picked up by this path.
                    if (conRet.bResult)
                    {
                        lblCardState.Text = "已连接";
                        this.isConn = true;
                        FidCardNew();
                    }
                    else
                    {
                        lblCardState.Text = "未连接";
                        this.isConn = false;
                    }
                    // Both labels are made visible whether or not the connection succeeded, so the
                    // user always sees the connected or not connected state once a reader is
                    // configured.
                    lblCardTile.Visible = true;
                    lblCardState.Visible = true;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmVipInfo), ex);
            }
        }

        /// <summary>
        /// Blocks in a loop, checking for a card every 500 ms until one is found, so it has to run
        /// on its own thread and not on the UI thread. A ThreadAbortException is caught and
        /// ignored, so aborting that thread ends the polling without a log entry. After a card is
        /// found the loop reads it once and exits.
        /// </summary>
        private void FidCard()
        {
            try
            {
                while (true)
                {
                    Thread.Sleep(500);
                    if (cardop.FindCard())
                    {
                        // The data is read before BreakCardOp is called, and the result is passed
                        // on only after that, so the reader operation is already ended while the
                        // result is being handled.
                        Result ret = cardop.ReadData();
                        cardop.BreakCardOp();
                        ReadCardData(ret);
                        break;
                    }
                }
            }
            catch (ThreadAbortException)
            {

            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmVipInfo), ex);
            }
        }

        /// <summary>
        /// Checks for a card once with no delay or retry. When no card is present nothing happens
        /// and no message is shown.
        /// </summary>
        private void FidCardNew()
        {
            try
            {
                if (cardop.FindCard())
                {

                    Result ret = cardop.ReadData();
                    cardop.BreakCardOp();
                    ReadCardData(ret);

                }


            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmVipInfo), ex);
            }
        }

        /// <summary>
        /// GetCardData shows message boxes and dialogs and sets form fields, so a call from the
        /// polling thread is sent to the UI thread with the blocking Invoke. The calling thread
        /// therefore waits until the whole lookup dialog flow has finished.
        /// </summary>
        private void ReadCardData(Result ret)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new ThreadStart(() =>
                    {
                        GetCardData(ret);
                    }));
                }
                else
                {
                    GetCardData(ret);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmVipInfo), ex);
            }
        }

        private void GetCardData(Result ret)
        {
            try
            {
                // A null result is ignored without a message, while a failed read shows the
                // reader's error text.
                if (ret == null) return;
                if (!ret.bResult)
                {
                    MessageBoxEx.Show(this, ret.errMsg);
                    return;
                }
                string cardInfo = ret.oResult.ToString();
                if (!String.IsNullOrEmpty(cardInfo))
                {
                    // When removeSpec is "1", ASCII and full-width semicolons and question marks
                    // are removed, and a value that then has no comma gets the softid and a comma
                    // in front. The query type stays vipin_id in that case, because the check on
                    // the next step then finds a comma.
                    string removeSpec = BizSystem.GetValue(Model.SysIds.removeSpec);
                    if (removeSpec == "1")
                    {
                        cardInfo = cardInfo.Replace(";", "");
                        cardInfo = cardInfo.Replace("；", "");
                        cardInfo = cardInfo.Replace("?", "");
                        cardInfo = cardInfo.Replace("？", "");
                        if (cardInfo.Split(new char[] { ',' }).Length <= 1)
                        {
                            cardInfo = Utils.ToStringEx(SysPara.softid) + "," + cardInfo;
                        }
                    }
                }

                // Worked example with softid 12: the card text "12,0001234567890123" already has a
                // comma, so the query type stays vipin_id. The text "0001234567890" read with
                // removeSpec off gets the prefix "12," and becomes a vip_no query.
                string queryType = "vipin_id";
                if (cardInfo.Split(new char[] { ',' }).Length <= 1)
                {
                    cardInfo = Utils.ToStringEx(SysPara.softid) + "," + cardInfo;
                    queryType = "vip_no";
                }
                // The text must contain a comma and be at least 16 characters long, and it is then
                // cut to its first 16. For example, "12,0001234567890123" becomes
                // "12,0001234567890". A shorter text such as "12,0001234" fails this check and
                // shows the wrong-format message.
                if (!string.IsNullOrEmpty(cardInfo) && cardInfo.Split(new char[] { ',' }).Length > 1 && cardInfo.Length > 15)
                {
                    cardInfo = cardInfo.Substring(0, 16);
                    string[] cardNos = cardInfo.Split(new char[] { ',' });
                    string vesionStr = cardNos[0];
                    // new char[1] is an array holding one '\0', so this removes surrounding
                    // whitespace and any trailing NUL characters left in the card data.
                    string cardNo = cardNos[1].Trim().TrimEnd(new char[1]);
                    // The part before the comma must match SysPara.softid exactly. Otherwise the
                    // card is refused as not belonging to this enterprise.
                    if (vesionStr == Utils.ToStringEx(SysPara.softid) && !string.IsNullOrEmpty(cardNo))
                    {
                        Log.WriteDebug("读取的卡内号为:" + cardNo);
                        frmwait = new FrmWait("加载中，请稍等...");
                        SechParam sechparam = new SechParam();
                        sechparam.querType = queryType;
                        sechparam.querValue = cardNo;
                        sechparam.softid = Utils.ToIntEx(vesionStr);
                        // finish is cleared before the watchdog starts, and QueryVipInfo sets it
                        // again in its finally block. This flag is the only signal that the query
                        // is over.
                        finish = false;
                        // This variable is captured by both closures. It is assigned only later,
                        // inside the Invoke below, so the watchdog checks it for null before
                        // aborting.
                        Thread threadQuery1 = null;
                        // Watchdog: it checks once a second. When finish is set it aborts the
                        // query thread and closes the wait form. Otherwise it gives up once the
                        // seconds part of the elapsed time passes 15, about 16 seconds after the
                        // start. The closures read the frmwait field when they run, so they close
                        // whichever FrmWait is stored there at that moment.
                        Thread thread = new Thread(() =>
                        {
                            DateTime dt1 = System.DateTime.Now;
                            while (true)
                            {
                                if (finish)
                                {
                                    if (threadQuery1 != null)
                                    {
                                        try
                                        {
                                            threadQuery1.Abort();
                                        }
                                        catch
                                        {

                                        }
                                    }
                                    CloseWait(frmwait);
                                    break;
                                }
                                else
                                {
                                    TimeSpan span = System.DateTime.Now - dt1;
                                    // On timeout the user is told to check the network, the query
                                    // thread is aborted, and finish is set, so a later finish from
                                    // the aborted query changes nothing.
                                    if (span.Seconds > 15)
                                    {
                                        try
                                        {
                                            MessageBoxEx.Show(this, "查询会员信息超时,请检查网络状况。");
                                            if (threadQuery1 != null)
                                            {
                                                try
                                                {
                                                    threadQuery1.Abort();
                                                }
                                                catch
                                                {

                                                }
                                            }

                                            finish = true;
                                            CloseWait(frmwait);
                                        }
                                        catch (Exception ex)
                                        { }
                                        break;
                                    }
                                    Thread.Sleep(1000);
                                }
                            }
                        });
                        // Marked as a background thread so an unfinished watchdog does not keep
                        // the process alive after the application exits.
                        thread.IsBackground = true;
                        thread.Start();

                        frmwait = new FrmWait("加载中，请稍等...");

                        // GetCardData already runs on the UI thread here, so Invoke runs this
                        // delegate at once and the query thread exists before the wait dialog
                        // opens.
                        this.Invoke(
                        new ThreadStart(delegate()
                        {
                            threadQuery1 = new Thread(new ThreadStart(() =>
                            {
                                QueryVipInfo(sechparam);
                            }));
                            threadQuery1.IsBackground = true;
                            threadQuery1.Start();
                        }));
                        // A query that finishes before this point may already have closed or
                        // disposed the wait form. This check stops ShowDialog from being called on
                        // such a form. When it is shown, the dialog blocks until CloseWait closes
                        // it.
                        if (frmwait != null && !frmwait.IsDisposed)
                        {
                            frmwait.ShowDialog();
                        }
                    }
                    else
                    {
                        MessageBoxEx.Show("此卡不属于本企业");
                    }
                }
                else
                {
                    MessageBoxEx.Show("会员卡读取成功，但数据格式不正确，可能此卡是新卡或不属于本软件会员卡！");
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmVipInfo), ex);
            }
        }

        /// <summary>
        /// 查询会员
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // The button stays disabled while the handler runs. The finally block turns it
                // back on even after an early return on a failed validation or check.
                btnSave.Enabled = false;
                string message = string.Empty;
                if (state == VipState.Insert)
                {
                    message = validate();
                    if (!string.IsNullOrWhiteSpace(message))
                    {
                        MessageBoxEx.Show(this, message);
                        return;
                    }

                    // Saving goes ahead only when validate returns no message and IsNoExistMobile
                    // returns true.
                    if (!IsNoExistMobile()) return;

                    frmwait = new FrmWait("加载中，请稍等...");
                    // The save runs on the thread pool while the wait form is shown modally. The
                    // handler continues only after that wait form has been closed.
                    Task.Factory.StartNew(() => { NewVipInfo(); });
                    frmwait.ShowDialog();
                    isMakeCard = false;

                    if (cmbVipType != null && (state == VipState.Insert || state == VipState.Edit))
                    {
                        // The chosen member type is written to Config.xml, and the file is loaded
                        // again so the in-memory setupSet matches what was saved.
                        setupSet.setupOpSet.LastVipTypeName = Utils.ToStringEx(cmbVipType.SelectedValue);
                        Xml.SaveConfig(setupSet, "", "Config.xml");
                        setupSet = Xml.LoadCoinfig<SetupSet>("Config.xml");
                    }
                }
                else if (state == VipState.Edit)
                {
                    message = validate();
                    if (!string.IsNullOrWhiteSpace(message))
                    {
                        MessageBoxEx.Show(this, message);
                        return;
                    }

                    if (!IsNoExistMobile()) return;

                    frmwait = new FrmWait("加载中，请稍等...");

                    Task.Factory.StartNew(() => { UpdateVipInfo(); });
                    frmwait.ShowDialog();
                    isMakeCard = false;

                    if (cmbVipType != null && (state == VipState.Insert || state == VipState.Edit))
                    {
                        setupSet.setupOpSet.LastVipTypeName = Utils.ToStringEx(cmbVipType.SelectedValue);
                        Xml.SaveConfig(setupSet, "", "Config.xml");
                        setupSet = Xml.LoadCoinfig<SetupSet>("Config.xml");
                    }
                }
                else if (state == VipState.Query)
                {
                    // Confirming a member needs an open shift number in SysPara.DealNo and a
                    // member number in the form.
                    if (String.IsNullOrWhiteSpace(SysPara.DealNo))
                    {
                        MessageBoxEx.Show(this, "还未当班，不允许会员消费！");
                        return;
                    }

                    if (txtVipNo.Text == "")
                    {
                        MessageBoxEx.Show(this, "没有输入会员号");
                        return;
                    }
                    showNeedpayAmt.Visible = SysPara.Instance.setupOpSet.Isshowfk;//是否显示需付款


                    // The member password is asked for only when IsInputVIPPwd is "1" and the
                    // member has a password. It is skipped when the balance label reads zero,
                    // unless SpareZeroIsInputPwd is set. Label text that is not a number makes
                    // Convert.ToDecimal throw, and the outer catch then only logs it.
                    string ispwd = BizSystem.GetValue(SysIds.IsInputVIPPwd);
                    decimal _spareAmt = 0;
                    if (!string.IsNullOrWhiteSpace(lblspare_amt.Text))
                    {
                        _spareAmt = Convert.ToDecimal(lblspare_amt.Text);
                    }
                    if (ispwd == "1" && vipPwd != "")
                    {
                        if (_spareAmt == 0 && !SysPara.Instance.setupOpSet.SpareZeroIsInputPwd)
                        {

                        }
                        else
                        {
                            // This form is hidden while the password dialog is up. It is shown
                            // again on cancel or when a later check refuses the member. On
                            // success it goes on and closes with OK.
                            this.Hide();
                            using (FrmVipPwd form = new FrmVipPwd(vipPwd))
                            if (form.ShowDialog() != DialogResult.OK)
                            {
                                this.Show();
                                return;
                            }
                        }
                    }

                    if (cmbVipType != null && (state == VipState.Insert || state == VipState.Edit))
                    {
                        vipType = Utils.ToStringEx(cmbVipType.SelectedValue);
                        setupSet.setupOpSet.LastVipTypeName = vipType;
                        Xml.SaveConfig(setupSet, "", "Config.xml");
                        setupSet = Xml.LoadCoinfig<SetupSet>("Config.xml");
                    }

                    // With no member looked up, the handler does nothing more and the form stays
                    // open. this.Show comes before each refusal because the form may still be
                    // hidden from the password step.
                    if (objVipInfo != null)
                    {
                        if (!objVipInfo.Is_Datevalid)
                        {
                            this.Show();
                            MessageBoxEx.Show(this, "会员已经过期不允许使用");
                            return;
                        }
                        if (objVipInfo.vip_status != "01")
                        {
                            this.Show();
                            MessageBoxEx.Show(this, "会员已经被停用，无法使用");
                            return;
                        }
                        string isintdate = BizSystem.GetValue(SysIds.IsVipIntDateMsg);
                        // The zero-balance warning is shown only for members that keep a balance.
                        // It does not stop the member from being used.
                        if (isintdate == "1" && objVipInfo.is_spare == "1" && objVipInfo.spare_amt == 0)
                        {
                            MessageBoxEx.Show("此卡余额不足，请及时充值!");
                        }
                        BizLog.AddLog(new Model.pos_log
                        {
                            oper_type = Utils.ToStringEx((int)Model.Static.LogOperType.会员操作),
                            oper_txt = string.Format("会员编号：{0}，姓名：{1}", txtVipNo.Text, txtVipName.InputText)
                        });

                        #region 会员打电视
                        var _setVieo = MILELOR.Cloud.POS.Model.SysPara.Instance.setupVideoSet;
                        if (_setVieo.IsVideo)
                        {
                            DJVideo video = new DJVideo();

                            string videomsg = string.Format("会员编号:{0}，姓名:{1}", txtVipNo.Text, txtVipName.InputText);

                            // The text is centred to a width of 40 before it is sent as the
                            // member-input message type to the video display.
                            videomsg = video.PaddingCenter(videomsg, 40);
                            List<string> msgs = new List<string>();
                            msgs.Add(videomsg);

                            video.SendVideoMsg(((int)Model.VideoMsgTypes.会员输入).ToString(), msgs);
                        }
                        #endregion

                        // Closing with OK is the only success exit of the query branch. The caller
                        // can then read objVipInfo.
                        DialogResult = System.Windows.Forms.DialogResult.OK;
                        this.Close();
                    }
                }

                // vpayfaceId is cleared only when no branch returned early. A validation failure
                // or a refusal leaves it unchanged.
                vpayfaceId = string.Empty;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmVipInfo), ex);
            }
            finally
            {
                btnSave.Enabled = true;
            }
        }

        /// <summary>
        /// When GetCardData starts it, this method runs on a background thread. Every change to
        /// controls therefore goes through Invoke, and the finally block always sets finish so the
        /// watchdog can close the wait form.
        /// </summary>
        private void QueryVipInfo(SechParam sechparam)
        {
            try
            {
                //查询会员卡
                if (sechparam.querType != "vipin_id")         //条码枪取到的云端内码号 标记号码（3）类型不需要读卡
                {
                    // The pay-code lookup is used only when IsBWPayVIP is "1" and the query text
                    // is exactly 18 characters long, and only when the configured pay version is
                    // not 2. The code turns the code into a buyer id and then into a member
                    // record. It then switches to the vipNoEqual query type using the vip_no of
                    // the first record.
                    string ispayvip = BizSystem.GetValue(SysIds.IsBWPayVIP);
                    if (ispayvip == "1" && txtQuery.Text.Length == 18) //只读付款码查会员开关
                    {
                        SetupPayInfo spi = BizPay.GetPayInfo();
                        if (Utils.ToIntEx(spi.bwPayVer) != 2)
                        {
                            MILELOR.Cloud.POS.Pay.WPayNew.VPayController vpay = new MILELOR.Cloud.POS.Pay.WPayNew.VPayController();
                            MILELOR.Cloud.POS.Pay.WPay.VPayParam vp = new MILELOR.Cloud.POS.Pay.WPay.VPayParam(0);
                            vp.qRCode = txtQuery.Text;
                            PayResultNew ret = vpay.GetVWXOpenId(vp, spi.bwPayVer);

                            if (ret?.ret_code == "1" && !string.IsNullOrWhiteSpace(ret?.buyer_id))
                            {
                                Result rt = bizVipinfo.SelectVpayVip(ret?.buyer_id);
                                if (!rt.bResult && !string.IsNullOrWhiteSpace(Utils.ToStringEx(rt.oResult)))
                                {
                                    List<vip_infoResult> openIdVip = JsonHelp.ToObject<List<vip_infoResult>>(Utils.ToStringEx(rt.oResult));
                                    sechparam.querType = "vipNoEqual";
                                    sechparam.querValue = openIdVip[0].vip_no;
                                }
                            }
                        }
                    }
                    else
                    {
                        // For any other query type except face id, card number or PosVipPrecise,
                        // text that contains Chinese or Latin letters switches the search to
                        // member name. Other text keeps the query type it was given.
                        if (sechparam.querType != "faceid" && sechparam.querType != "vip_no" && sechparam.querType != "PosVipPrecise")     ///非人脸、卡号
                        {
                            //没有输入数字，默认按会员姓名查询
                            if (RegexUtilities.IsHasCHZN(txtQuery.Text) || RegexUtilities.IsHasEn(txtQuery.Text))
                            {
                                sechparam.querType = "name";
                            }
                        }
                    }
                }
                Log.WriteDebug("开始在线查询会员");
                Result resultAllMsg = bizVipinfo.Select(sechparam);
                Log.WriteDebug("在线查询会员结束");
                // The wait form is closed before the results are handled, so it is already gone
                // when the selection dialog or a message box appears.
                CloseWait(frmwait);
                if (resultAllMsg.bResult && resultAllMsg.oResult != null)
                {
                    Log.WriteDebug("在线查询完成，解析会员信息");
                    List<vip_infoResult> objvip = JsonHelp.ToObject<List<vip_infoResult>>(Utils.ToStringEx(resultAllMsg.oResult));
                    if (objvip != null && objvip.Count > 0)
                    {
                        #region 预警：余额不足小于设置提示
                        // Marks members whose balance is below the configured minimum. A blank
                        // setting gives a limit of 0. For example, with a limit of 50 a member
                        // with a balance of 30 gets IsLmtSpareVipPrc set.
                        string isposchgsparemount = BizSystem.GetValue(SysIds.IsPosChgSpareAmt);
                        if (isposchgsparemount == "1")
                        {
                            string posVipLimit = BizSystem.GetValue(SysIds.PosChgSpareAmtMin);
                            decimal limit = string.IsNullOrWhiteSpace(posVipLimit) ? 0 : Utils.ToDecimal(posVipLimit);
                            objvip.ForEach(t =>
                            {
                                if (t.is_spare == "1" && Utils.ToDecimal(t.spare_amt) < limit)
                                {
                                    t.IsLmtSpareVipPrc = true;
                                }
                            });
                        }
                        #endregion

                        bool isShow = true;
                        // Card reads, which use the vipin_id query type, call ShowQuerVip with
                        // isShow set to false. Typed queries keep it true.
                        if (sechparam.querType.Equals("vipin_id")) isShow = false;

                        if (objvip.Count == 1)
                        {
                            objVipInfo = objvip[0];
                            if (objVipInfo != null) vpayfaceId = string.IsNullOrEmpty(objVipInfo.faceid) ? "" : objVipInfo.faceid.Trim();
                            QueryVipTypeInfo(objVipInfo.viptype_no);
                            ShowQuerVip(objVipInfo, isShow);

                            // With auto-enter on, a single match runs the save handler on the UI
                            // thread. In the Query state that confirms the member and closes the
                            // form.
                            if (SysPara.Instance.setupOpSet.OnlyVipInfoAutoEnter)
                            {
                                this.Invoke(new ThreadStart(() =>
                                {
                                    btnSave_Click(null, null);
                                }));
                            }
                        }
                        else if (objvip.Count > 1)
                        {
                            // Members whose phone or mobile ends with the query text are put
                            // first, followed by all the others, each group in its original order.
                            // For example, a query of "1234" puts the mobile "13800001234" first.
                            // selListIndex is an index into this reordered list, so the dialog
                            // must receive the same list.
                            List<vip_infoResult> vipLst = new List<vip_infoResult>();
                            List<vip_infoResult> vipLst3 = objvip.FindAll(p => Utils.ToStringEx(p.vip_tel, true).EndsWith(txtQuery.Text) || Utils.ToStringEx(p.vip_mobile, true).EndsWith(txtQuery.Text));
                            vipLst.AddRange(vipLst3);
                            vipLst3 = objvip.FindAll(p => !(Utils.ToStringEx(p.vip_tel, true).EndsWith(txtQuery.Text) || Utils.ToStringEx(p.vip_mobile, true).EndsWith(txtQuery.Text)));
                            vipLst.AddRange(vipLst3);

                            if (this.InvokeRequired)
                            {
                                this.Invoke(new ThreadStart(() =>
                                {
                                    FrmSelVipNo frmVipNo = new FrmSelVipNo(vipLst);
                                    Point pt = this.Location;
                                    // Centres the selection dialog over this form. For example, X
                                    // 100, width 800 and dialog width 400 give 100 + 400 - 200 =
                                    // 300.
                                    pt.X = pt.X + this.Width / 2 - frmVipNo.Width / 2;
                                    pt.Y = pt.Y + this.Height / 2 - frmVipNo.Height / 2;
                                    frmVipNo.Location = pt;
                                    frmVipNo.StartPosition = FormStartPosition.Manual;
                                    DialogResult chose = frmVipNo.ShowDialog();
                                    // Cancelling leaves objVipInfo at its earlier value, which may
                                    // be a member from a previous lookup.
                                    if (chose == DialogResult.OK)
                                    {
                                        objVipInfo = vipLst[frmVipNo.selListIndex];
                                        if (objVipInfo != null) vpayfaceId = string.IsNullOrEmpty(objVipInfo.faceid) ? "" : objVipInfo.faceid.Trim();
                                        QueryVipTypeInfo(objVipInfo.viptype_no);
                                        ShowQuerVip(objVipInfo, isShow);
                                    }
                                }));
                            }
                            else
                            {
                                FrmSelVipNo frmVipNo = new FrmSelVipNo(vipLst);
                                Point pt = this.Location;
                                pt.X = pt.X + this.Width / 2 - frmVipNo.Width / 2;
                                pt.Y = pt.Y + this.Height / 2 - frmVipNo.Height / 2;
                                frmVipNo.Location = pt;
                                frmVipNo.StartPosition = FormStartPosition.Manual;
                                DialogResult chose = frmVipNo.ShowDialog();
                                if (chose == DialogResult.OK)
                                {
                                    objVipInfo = vipLst[frmVipNo.selListIndex];
                                    if (objVipInfo != null) vpayfaceId = string.IsNullOrEmpty(objVipInfo.faceid) ? "" : objVipInfo.faceid.Trim();
                                    QueryVipTypeInfo(objVipInfo.viptype_no);
                                    ShowQuerVip(objVipInfo, isShow);
                                }
                            }
                        }

                        // Expired members and members with status "01" get the edit button. Any
                        // other status hides it. With no member at all, the button keeps its
                        // current visibility.
                        if (this.InvokeRequired)
                        {
                            this.Invoke(new ThreadStart(() =>
                            {
                                if (objVipInfo != null)
                                {
                                    if (!objVipInfo.Is_Datevalid)
                                    {
                                        btnEdit.Visible = true; //过期会员直接显示编辑按钮
                                    }
                                    else
                                    {
                                        if (objVipInfo.vip_status != "01")
                                        {
                                            btnEdit.Visible = false; //会员已经被停用，隐藏编辑按钮
                                        }
                                        else
                                            btnEdit.Visible = true;
                                    }
                                }
                            }));
                        }
                        else
                        {
                            if (objVipInfo != null)
                            {
                                if (!objVipInfo.Is_Datevalid)
                                {
                                    btnEdit.Visible = true; //过期会员直接显示编辑按钮
                                }
                                else
                                {
                                    if (objVipInfo.vip_status != "01")
                                        btnEdit.Visible = false; //会员已经被停用，隐藏编辑按钮
                                    else
                                        btnEdit.Visible = true;
                                }
                            }
                        }
                    }

                    else
                    {
                        // An empty parsed list clears the query text and vpayfaceId, then resets
                        // the controls and reloads the member type and area lists.
                        this.Invoke(new ThreadStart(() =>
                        {
                            MessageBoxEx.Show(this, "没有此会员信息");
                            txtQuery.Text = "";
                            vpayfaceId = string.Empty;
                            SetCtrl();
                            GetViptype();
                            GetViparea();
                        }));
                    }

                }
                else if (resultAllMsg.bResult)
                {
                    // A successful call with a null result resets the controls in the same way,
                    // but the message is shown after the reset instead of before it.
                    this.Invoke(new ThreadStart(() =>
                    {
                        vpayfaceId = string.Empty;
                        SetCtrl();
                        GetViptype();
                        GetViparea();
                        MessageBoxEx.Show(this, "没有此会员信息");
                    }));
                }
                else
                {
                    // A failed call shows the server error text from errMsg after the same reset.
                    this.Invoke(new ThreadStart(() =>
                    {
                        vpayfaceId = string.Empty;
                        SetCtrl();
                        GetViptype();
                        GetViparea();

                        MessageBoxEx.Show(this, "查询会员失败,可能服务器查询失败！", "错误代码:" + resultAllMsg.errMsg);
                    }));
                }


                // Runs after every result branch, so the query box is always cleared and the area
                // list is always reloaded once a lookup finishes without an exception.
                this.Invoke(new ThreadStart(() =>
                {
                    txtQuery.Text = "";
                    GetViparea();
                }));
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmVipInfo), ex);
            }
            finally
            {
                // Setting finish here covers success, failure and exceptions alike, so the
                // watchdog stops and closes the wait form on every path.
                finish = true;
            }
        }

        /// <summary>
        /// A null member is ignored. Otherwise the call is sent to the UI thread when needed,
        /// because ShowQueryVip sets the form fields.
        /// </summary>
        private void ShowQuerVip(vip_infoResult obj, bool isShow = true)
        {
            try
            {
                if (obj == null) return;

                if (this.InvokeRequired)
                {
                    this.Invoke(new ThreadStart(() =>
                    {
                        ShowQueryVip(obj, isShow);
                    }));
                }
                else
                {
                    ShowQueryVip(obj, isShow);
                }
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(typeof(FrmVipInfo), ex);
            }
        }

        /// <summary>
        /// Caches one member type. It is fetched again only when the type number differs from the
        /// cached one. With nothing cached, any non-null type number is fetched, and a null one
        /// fetches nothing. The fetch runs on the calling thread, which is the query thread when
        /// the call comes from QueryVipInfo.
        /// </summary>
        private void QueryVipTypeInfo(string typeNo)
        {
            if (typeNo != objVipTypeInfo?.viptype_no)
            {
                objVipTypeInfo = bizVipinfo.SelectVipTypeInfo(SysPara.softid, typeNo);
            }
        }

    }
}
