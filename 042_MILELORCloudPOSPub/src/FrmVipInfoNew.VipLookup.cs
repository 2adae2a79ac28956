/*
 * Looks up a member from a card reader, a typed query or a voice pay code, and shows the result on
 * this form; the save button then adds, edits or accepts that member. A card read goes from
 * LoadCardNew or FidCard through ReadCardData to GetCardData. GetCardData turns the card text into
 * a SechParam and starts QueryVipInfo on a worker thread. A watchdog thread watches the shared
 * finish flag and closes the modal wait form held in frmwait. QueryVipInfo fills objVipInfo,
 * vpayfaceId and objVipTypeInfo, then hands the member to ShowQueryVip on the UI thread, which
 * sets vipPwd for the password check in btnSave_Click.
 */
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Static;
using System;
using System.Collections.Generic;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Utility;
using MILELOR.Cloud.POS.Device;
using MILELOR.Tools;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MILELOR.Pay.Model;
using MILELOR.Cloud.POS.Transfer;
using MILELOR.Pay;
using MILELOR.Cloud.POS.Model.Enum;
using System.Windows.Forms;
using System.Collections.Concurrent;

namespace MILELOR.Cloud.POS.Pub
{
    public partial class FrmVipInfoNew : FrmBase
    {
        /// <summary>
        /// Reconnects the card reader from the settings in Config.xml and, if the connection works,
        /// tries one card read at once.
        /// </summary>
        private void LoadCardNew()
        {
            try
            {
                //加载配置文件的设置(这里的配置只是配置读卡器如何使用的，没有把读卡器的COM口和波特率读进去)
                SetupSet setupSet = Xml.LoadCoinfig<SetupSet>("Config.xml");
                // A missing setupOpSet or a CardMold of 0 skips everything, so the reader labels
                // keep their previous visibility and isConn is left unchanged.
                if (setupSet != null && setupSet.setupOpSet != null && setupSet.setupOpSet.CardMold != 0)  //CardMold=0是禁用
                {
                    //释放之前的读卡器连接
                    cardop.Exit();

                    //先尝试获取是否设置了密钥 
                    string pwd = BizSystem.GetValue(SysIds.CardCheckPwd);
                    pwd = IOEDString.Out(pwd, "CARD_PWD_KEY_PLACEHOLDER");

                    CardMolds cardMold;
                    CardPortType cardPortType;
                    // Converts the saved setup into the reader type and port type enums that
                    // Connect needs.
                    CardOpt.GetMoldAndPortType(setupSet, out cardMold, out cardPortType);  //转换读卡器类型

                    Log.WriteDebug("cardMold:" + cardMold.ToStringEx() + "cardPortType" + cardPortType.ToStringEx());

                    //以指定的模式、端口类型及密钥连接读卡器
                    Result conRet = cardop.Connect(cardMold, cardPortType, pwd, 9600);
                    Log.WriteDebug("conRet:" + conRet.bResult.ToStringEx());
                    // Only a successful connection sets isConn and tries a read; a failed one just
                    // shows the state text.
                    if (conRet.bResult)
                    {
                        lblCardState.Text = "已连接";
                        isConn = true;
                        FidCardNew();
                    }
                    else
                    {
                        lblCardState.Text = "未连接";
                        isConn = false;
                    }

                    // The reader labels are shown after any connection attempt, whether it worked
                    // or not.
                    lblCardTile.Visible = true;
                    lblCardState.Visible = true;
                }
            }
            catch (System.Exception ex)
            {
                Log.WriteLog(typeof(FrmVipInfoNew), ex);
            }
        }

        /// <summary>
        /// Polls for a card every 500 ms until one is found, reads it once, then stops the loop.
        /// The loop ends only when a card is found or an exception is thrown.
        /// </summary>
        private void FidCard()
        {
            try
            {
                while (true)
                {
                    // Waits before each probe, so even a card already on the reader is read about
                    // half a second later.
                    Thread.Sleep(500);
                    if (cardop.FindCard())
                    {
                        Result result = cardop.ReadData();
                        // The card operation is broken off right after the read and before the
                        // data is processed. Later handling, including the modal wait form,
                        // therefore does not hold the reader.
                        cardop.BreakCardOp();
                        ReadCardData(result);
                        break;
                    }
                }
            }
            catch (System.Threading.ThreadAbortException ex)
            {
            }
            catch (System.Exception ex)
            {
                Log.WriteLog(typeof(FrmVipInfoNew), ex);
            }
        }
        /// <summary>
        /// Makes a single attempt: if no card is on the reader, it returns without reading and
        /// without retrying.
        /// </summary>
        private void FidCardNew()
        {
            try
            {
                if (cardop.FindCard())
                {  
                    Result result = cardop.ReadData(); 
                    ReadCardData(result);
                }
            }
            catch (System.Exception ex)
            {
                Log.WriteLog(typeof(FrmVipInfoNew), ex);
            }
        }


        /// <summary>
        /// Runs GetCardData on the UI thread, because it touches controls and opens modal forms.
        /// When already on the UI thread, it calls GetCardData directly.
        /// </summary>
        private void ReadCardData(Result ret)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new System.Threading.ThreadStart(() =>
                    {
                        GetCardData(ret);
                    }));
                }
                else
                {
                    GetCardData(ret);
                }
            }
            catch (System.Exception ex)
            {
                Log.WriteLog(typeof(FrmVipInfoNew), ex);
            }
        }

        //会员接口调用返回值
        private void GetCardData(Result ret)
        {
            try
            {
                // A null result is ignored with no message; a failed read shows the reader's error
                // text.
                if (ret != null)
                {
                    if (ret.bResult)
                    {
                        string data = ret.oResult.ToString();
                        if (!string.IsNullOrEmpty(data))
                        {
                            // With removeSpec set to "1", half-width and full-width ';' and '?'
                            // are stripped. If no comma is left, the softid is put in front.
                            string PwdRead = BizSystem.GetValue(SysIds.removeSpec);
                            if (PwdRead == "1")
                            {
                                data = data.Replace(";", "").Replace("；", "").Replace("?", "").Replace("？", "");
                                if (data.Split(',').Length <= 1)
                                {
                                    data = SysPara.softid.ToStringEx() + "," + data;
                                }
                            }
                        }
                        // By default the card is taken to hold "softid,inner card number", so the
                        // query uses vipin_id.
                        string querType = "vipin_id";
                        // Data that still has no comma gets the softid put in front and is
                        // searched by vip_no. For example, card text "12345678" with softid 100
                        // becomes "100,12345678". If removeSpec already added the prefix, a comma
                        // is present here, so the query type stays vipin_id.
                        if (data.Split(',').Length <= 1)
                        {
                            data = SysPara.softid.ToStringEx() + "," + data;
                            querType = "vip_no";
                        }

                        // Needs a comma and more than 15 characters. "100,12345678" has 12
                        // characters, so it goes to the format message below even though it was
                        // prefixed above.
                        if (!string.IsNullOrEmpty(data) && data.Split(',').Length > 1 && data.Length > 15)  //读该卡为卡号且不空
                        {
                            //▄︻┻┳═一 此处截取用于区分新老系统的会员卡会员卡 22位 左到右 前16位为卡号（16位） ▄︻┻┳═一
                            data = data.Substring(0, 16);
                            // After the cut to 16 characters, only the first two comma parts are
                            // used. For example, "100,123456789012345" becomes "100,123456789012",
                            // so softid is "100" and vipin_id is "123456789012".
                            string[] temp = data.Split(',');
                            string softid = temp[0];
                            // Trailing NUL characters are removed as well as whitespace, so
                            // padding read from the card does not end up in the query.
                            string vipin_id = temp[1].Trim().TrimEnd('\0'); //会员内卡号
                            // The softid written on the card must match this installation's
                            // softid. Any other card is refused as belonging to another
                            // enterprise.
                            if (softid == SysPara.softid.ToStringEx() && !string.IsNullOrEmpty(vipin_id))  //会员卡是该企业
                            {
                                Log.WriteDebug("读取的卡内号为:" + vipin_id);
                                ////显示等待提示
                                frmwait = new FrmWait("加载中，请稍等...");

                                SechParam sechparam = new SechParam();
                                //saas会员改进
                                sechparam.querType = querType;
                                sechparam.querValue = vipin_id;
                                sechparam.softid = softid.ToIntEx();
                                // Cleared before the query starts. QueryVipInfo sets it back to
                                // true in its finally block, which is how the watchdog below
                                // learns the query is over.
                                finish = false;
                                // Declared before the watchdog so that its closure can see the
                                // query thread, which is only assigned later inside the Invoke
                                // call. The watchdog checks it for null for that reason.
                                Thread threadQuery1 = null;
                                // Watchdog loop that checks once a second. When finish is set, it
                                // stops the query thread and closes the wait form. Once the
                                // Seconds part of the elapsed time passes 15, it shows a timeout
                                // message, stops the query and closes the wait form.
                                Thread thread = new Thread(new ThreadStart(() =>
                                {
                                    DateTime now = DateTime.Now;
                                    while (true)
                                    {
                                        if (finish)
                                        {
                                            try
                                            {
                                                if (threadQuery1 != null)
                                                {
                                                    // Any failure while aborting is swallowed, so
                                                    // closing the wait form still happens.
                                                    threadQuery1.Abort();
                                                }
                                            }
                                            catch { }
                                            CloseWait(frmwait);
                                            return;
                                        }
                                        if ((DateTime.Now - now).Seconds > 15)
                                        {
                                            try
                                            {
                                                MessageBoxEx.Show(this, "查询会员信息超时,请检查网络状况。");
                                                try
                                                {
                                                    if (threadQuery1 != null)
                                                    {
                                                        threadQuery1.Abort();
                                                    }
                                                }
                                                catch { }
                                                // Marks the query as over after a timeout, so the
                                                // shared flag matches the state of the closed wait
                                                // form.
                                                finish = true;
                                                CloseWait(frmwait);
                                            }
                                            catch { }
                                            return;
                                        }
                                        Thread.Sleep(1000);
                                    }
                                }));
                                // Made a background thread so that an unfinished watchdog does not
                                // keep the process alive.
                                thread.IsBackground = true;
                                thread.Start();
                                // The field now holds a new wait form. The watchdog and
                                // QueryVipInfo read the frmwait field when they close it, so they
                                // act on the instance this line creates.
                                frmwait = new FrmWait("加载中，请稍等...");
                                // The query thread is created and started through Invoke. Because
                                // GetCardData already runs on the UI thread, this runs at once,
                                // before the wait dialog opens.
                                this.Invoke(new System.Threading.ThreadStart(delegate
                                {
                                    threadQuery1 = new System.Threading.Thread(new System.Threading.ThreadStart(() =>
                                    {
                                        QueryVipInfo(sechparam);
                                    }));
                                    threadQuery1.IsBackground = true;
                                    threadQuery1.Start();
                                }));
                                // Blocks this handler on the modal wait form until CloseWait, from
                                // QueryVipInfo or the watchdog, closes it.
                                if (frmwait != null && !frmwait.IsDisposed)
                                {
                                    this.frmwait.ShowDialog();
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
                    else
                    {
                        MessageBoxEx.Show(this, ret.errMsg);
                    }
                }
            }
            catch (System.Exception ex)
            {
                Log.WriteLog(typeof(FrmVipInfoNew), ex);
            }
        }

        /// <summary>
        /// 保存会员信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // Each branch below either returns early or runs to the end. The finally block turns
            // the save button back on in every case, including exceptions.
            try
            {
                // Turned off for the whole handler so that a second click cannot start another
                // save while the wait dialog is open.
                btnSave.Enabled = false;
                string isOk = string.Empty;
                // validate returns an error text, and blank means the input passed.
                // IsNoExistMobile returning false also stops the save before any work starts.
                if (state == VipState.Insert)
                {
                    //先判断会员信息是否符合条件
                    isOk = validate();
                    if (!string.IsNullOrWhiteSpace(isOk))
                    {
                        MessageBoxEx.Show(this, isOk);
                        return;
                    }
                    if (!IsNoExistMobile()) return;
                    frmwait = new FrmWait("加载中，请稍等...");
                    // The member record is created on a worker task while the modal wait form
                    // blocks the click handler. The code after ShowDialog runs only once that form
                    // has been closed.
                    new Task(() =>
                    {
                        //生成会员卡
                        NewVipInfo();
                    }).Start();
                    frmwait.ShowDialog();
                    // After the save, the type just used is written back to Config.xml and read
                    // again, so setupSet matches the file for the next new member.
                    isMakeCard = false;
                    //记录上次输入的会员类型
                    if (cmbVipType != null && (state == VipState.Insert || state == VipState.Edit))
                    {
                        setupSet.setupOpSet.LastVipTypeName = cmbVipType.SelectedValue.ToStringEx();
                        Xml.SaveConfig<SetupSet>(setupSet, "", "Config.xml");
                        setupSet = Xml.LoadCoinfig<SetupSet>("Config.xml");
                    }
                }
                else if (state == VipState.Edit)
                {
                    //先判断会员信息是否符合条件
                    isOk = validate();
                    if (!string.IsNullOrWhiteSpace(isOk))
                    {
                        MessageBoxEx.Show(this, isOk);
                        return;
                    }
                    if (!IsNoExistMobile()) return;
                    // The edit path works like the insert path, but runs UpdateVipInfo on the
                    // worker task.
                    frmwait = new FrmWait("加载中，请稍等...");
                    new Task(() =>
                    {
                        //修改会员信息
                        UpdateVipInfo();
                    }).Start();
                    frmwait.ShowDialog();
                    isMakeCard = false;
                    //记录上次输入的会员类型
                    if (cmbVipType != null && (state == VipState.Insert || state == VipState.Edit))
                    {
                        setupSet.setupOpSet.LastVipTypeName = cmbVipType.SelectedValue.ToStringEx();
                        Xml.SaveConfig<SetupSet>(setupSet, "", "Config.xml");
                        setupSet = Xml.LoadCoinfig<SetupSet>("Config.xml");
                    }
                }
                else if (state == VipState.Query)
                {
                    // Query state means the shown member is being accepted for a sale, which needs
                    // an open shift, shown by a non-blank DealNo.
                    if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                    {
                        MessageBoxEx.Show(this, "还未当班，不允许会员消费！");
                        return;
                    }

                    if (txtVipNo.Text == "")
                    {
                        MessageBoxEx.Show(this, "没有输入会员号");
                        return;
                    }
                    showNeedpayAmt.Visible = SysPara.Instance.setupOpSet.Isshowfk;
                    string mp = BizSystem.GetValue(SysIds.IsInputVIPPwd);
                    //输入密码
                    decimal spareAmt = 0;
                    // The balance is read back from its label. A blank label counts as 0, and text
                    // that is not a number throws, which the catch logs.
                    if (!string.IsNullOrWhiteSpace(lblspare_amt.Text)) { spareAmt = Convert.ToDecimal(lblspare_amt.Text); }
                    // The password is asked for only when IsInputVIPPwd is "1" and the member has
                    // a password. It is skipped when the balance is 0 and SpareZeroIsInputPwd is
                    // off. For example, a balance of 0.00 with that setting off opens no prompt,
                    // while a balance of 5.00 does.
                    if (mp == "1" && vipPwd != "")
                    {
                        if (spareAmt == 0 && (!SysPara.Instance.setupOpSet.SpareZeroIsInputPwd))//如果业务层需求为选择则余额为0不用输入密码，反之输入
                        {

                        }
                        else
                        {
                            // The form hides itself while the password dialog is open and shows
                            // itself again if the password is cancelled or a later check refuses
                            // the member.
                            Hide();//当父窗口不隐藏会触发主窗口重绘(导致刷新图片缓存)
                            // The password form is disposed by the using block. Cancelling shows
                            // this form again and stops the save.
                            using (FrmVipPwd setform = new FrmVipPwd(vipPwd))
                            if (DialogResult.OK != setform.ShowDialog())
                            {
                                Show();
                                return;
                            }
                        }
                    }

                    if (cmbVipType != null) vipType = cmbVipType.SelectedValue.ToStringEx();//会员类型

                    // The member must not be expired and must have status "01". Either refusal
                    // shows the form again before the message.
                    if (objVipInfo != null)
                    {
                        //判断会员是否过期
                        if (!objVipInfo.Is_Datevalid)
                        {
                            Show();
                            MessageBoxEx.Show(this, "会员已经过期不允许使用", "");
                            return;
                        }
                        //判断会员是否被禁用
                        if (objVipInfo.vip_status != "01")//（01正常/02停用）
                        {
                            Show();
                            MessageBoxEx.Show(this, "会员已经被停用，无法使用", "");
                            return;
                        }
                        // When IsVipIntDateMsg is "1", a stored-value member with a zero balance
                        // gets only a warning, and the save still continues.
                        string isrm = BizSystem.GetValue(SysIds.IsVipIntDateMsg);
                        if (isrm == "1" && objVipInfo.is_spare == "1" && objVipInfo.spare_amt == 0)
                        {
                            MessageBoxEx.Show(this, "此卡余额不足，请及时充值!");
                        }

                        //记录会员使用日志                   
                        BizLog.AddLog(new pos_log()
                        {
                            oper_type = "5",
                            oper_txt = string.Format("会员编号：{0}，姓名：{1}", txtVipNo.Text, txtVipName.InputText)
                        });
                        //以下是视频喇叭的使用信息
                        if (SysPara.Instance.setupVideoSet.IsVideo)
                        {
                            DJVideo djvideo = new DJVideo();
                            //可发消息信息队列
                            string value = string.Format(@"会员编号:{0}，姓名:{1}", txtVipNo.Text, txtVipName.InputText);
                            // The text is centred in 40 characters before being queued for the
                            // video speaker.
                            value = djvideo.PaddingCenter(value, 40);
                            List<string> msgLst = new List<string>();
                            msgLst.Add(value);
                            djvideo.SendVideoMsg("26", msgLst);
                        }
                        // Accepting the member closes the form with OK, and objVipInfo still holds
                        // the chosen member.
                        DialogResult = DialogResult.OK;
                        this.Close();
                    }
                }
                // Runs only when a branch reaches its end; early returns skip it but still pass
                // through finally.
                vpayfaceId = string.Empty;
            }
            catch (System.Exception ex)
            {
                Log.WriteLog(typeof(FrmVipInfoNew), ex);
            }
            finally
            {
                btnSave.Enabled = true;
            }
        }

        /// <summary>
        /// Runs on a worker thread, so every control change goes through Invoke or SafeInvoke. It
        /// rewrites the query type when needed, calls the member service, then shows one match, a
        /// pick list for several, or a not-found or error message. It always sets finish at the
        /// end.
        /// </summary>
        private void QueryVipInfo(SechParam sechparam)
        {
            try
            {
                List<SFVipInfo> listLocal = new List<SFVipInfo>();

                #region 在线查询

                // Queries from a card (vipin_id) keep their type. Other queries may be changed
                // into a voice-code lookup or a name search.
                if (sechparam.querType != "vipin_id")
                {
                    string str = BizSystem.GetValue(SysIds.IsBWPayVIP);     //微信声波码（卡扫码）    
                    // An 18-character query with IsBWPayVIP set to "1" is treated as a WeChat
                    // voice code, unless the pay setup's bwPayVer is 2.
                    if (str == "1" && txtQuery.Text.Length == 18)                                        //微信声波码（卡扫码）
                    {
                        SetupPayInfo payinfo = BizPay.GetPayInfo();
                        if (payinfo.bwPayVer.ToIntEx() != 2)
                        {
                            MILELOR.Cloud.POS.Pay.WPayNew.VPayController voicePayCtr = new MILELOR.Cloud.POS.Pay.WPayNew.VPayController();
                            MILELOR.Cloud.POS.Pay.WPay.VPayParam para = new MILELOR.Cloud.POS.Pay.WPay.VPayParam(0);
                            para.qRCode = this.txtQuery.Text;
                            PayResultNew res = voicePayCtr.GetVWXOpenId(para, payinfo.bwPayVer);
                            // With a buyer id returned, the member bound to it is looked up. The
                            // code reads that payload when bResult is false and oResult is not
                            // blank, and switches to an exact vipNoEqual search on the first
                            // member's vip_no.
                            if (res?.ret_code == "1" && !string.IsNullOrWhiteSpace(res?.buyer_id))
                            {
                                Result result = bizVipinfo.SelectVpayVip(res?.buyer_id);
                                if (!result.bResult && !string.IsNullOrWhiteSpace(result.oResult.ToStringEx()))
                                {

                                    var obj = JsonHelp.ToObject<List<vip_infoResult>>(result.oResult.ToStringEx());
                                    sechparam.querType = "vipNoEqual";
                                    sechparam.querValue = obj[0].vip_no;
                                }
                            }
                        }
                    }
                    else
                    {
                        // For fuzzy query types only, any Chinese or English letter in the query
                        // text makes it a name search. For example, "abc" becomes a name search,
                        // while "1381234" keeps its type.
                        if (sechparam.querType != "faceid" && sechparam.querType != "vip_no" && sechparam.querType != "PosVipPrecise")//非精确查询
                        {
                            if (RegexUtilities.IsHasCHZN(txtQuery.Text) || RegexUtilities.IsHasEn(txtQuery.Text))
                            {
                                sechparam.querType = "name";
                            }
                        }
                    }
                }

                Log.WriteDebug("开始在线查询会员");
                // The call to the server blocks this worker thread. The wait form is closed right
                // after it returns, before any pick list or message opens.
                Result result1 = bizVipinfo.Select(sechparam);
                Log.WriteDebug("在线查询会员结束");
                CloseWait(frmwait);
                // There are three outcomes: a payload to parse, success with no payload (not
                // found), or failure, which shows the server's errMsg.
                if (result1.bResult && result1.oResult != null)
                {
                    Log.WriteDebug("在线查询完成，解析会员信息");
                    List<vip_infoResult> vips = JsonHelp.ToObject<List<vip_infoResult>>(result1.oResult.ToStringEx());
                    if (vips != null && vips.Count > 0)
                    {
                        string ispw = BizSystem.GetValue(SysIds.IsPosChgSpareAmt);
                        //超过设定金额提示充值
                        if (ispw == "1")
                        {
                            string amt = BizSystem.GetValue(SysIds.PosChgSpareAmtMin);
                            // A blank minimum counts as 0. For example, with a limit of 50, a
                            // stored-value member whose spare_amt is "30" is flagged, while with a
                            // limit of 0 only negative balances are flagged.
                            decimal limit = string.IsNullOrWhiteSpace(amt) ? 0 : amt.ToDecimal();
                            vips.ForEach(t =>
                            {
                                if (t.is_spare == "1" && t.spare_amt.ToDecimal() < limit)
                                {
                                    t.IsLmtSpareVipPrc = true;
                                }
                            });
                        }
                        bool isShow = true;
                        // Card lookups pass isShow as false to ShowQueryVip, which stops the
                        // birthday reminder.
                        if (sechparam.querType.Equals("vipin_id")) isShow = false;
                        // A single match is taken at once. With OnlyVipInfoAutoEnter on, the save
                        // click is run on the UI thread, which accepts the member through the
                        // state-dependent branch of btnSave_Click.
                        if (vips.Count == 1)
                        {
                            objVipInfo = vips[0];
                            if (objVipInfo != null) vpayfaceId = string.IsNullOrEmpty(objVipInfo.faceid) ? "" : objVipInfo.faceid.Trim();
                            QueryVipTypeInfo(objVipInfo.viptype_no);
                            ShowQuerVip(objVipInfo, isShow);

                            if (SysPara.Instance.setupOpSet.OnlyVipInfoAutoEnter)
                            {
                                SafeInvoke(this, () => btnSave_Click(null, null));
                            }
                        }
                        else if (vips.Count > 1)
                        {
                            //电话尾号与查询内容相符的会员排在前面
                            List<vip_infoResult> vipLst = new List<vip_infoResult>();
                            // Members whose phone or mobile ends with the query text are listed
                            // first. FindAll keeps the original order within each group. For
                            // example, the query "5678" puts a member with mobile 13800005678
                            // ahead of the others.
                            vipLst.AddRange(vips.FindAll(p => p.vip_tel.ToStringEx(true).EndsWith(txtQuery.Text) || p.vip_mobile.ToStringEx(true).EndsWith(txtQuery.Text)));
                            vipLst.AddRange(vips.FindAll(p => !p.vip_tel.ToStringEx(true).EndsWith(txtQuery.Text) && !p.vip_mobile.ToStringEx(true).EndsWith(txtQuery.Text)));

                            //选择会员
                            System.Threading.ThreadStart selVip = () =>
                            {
                                // The pick list is placed by hand at the centre of this form.
                                FrmSelVipNo frmSel = new FrmSelVipNo(vipLst);
                                System.Drawing.Point location = Location;
                                location.X += this.Width / 2 - frmSel.Width / 2;
                                location.Y += this.Height / 2 - frmSel.Height / 2;
                                frmSel.Location = location;
                                frmSel.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
                                if (frmSel.ShowDialog() == DialogResult.OK)
                                {
                                    // selListIndex indexes the reordered vipLst, not vips. If the
                                    // pick list is cancelled, objVipInfo keeps the value it
                                    // already had.
                                    objVipInfo = vipLst[frmSel.selListIndex];
                                    if (objVipInfo != null) vpayfaceId = string.IsNullOrEmpty(objVipInfo.faceid) ? "" : objVipInfo.faceid.Trim();
                                    QueryVipTypeInfo(objVipInfo.viptype_no);
                                    ShowQuerVip(objVipInfo, isShow);
                                }
                            };
                            if (this.InvokeRequired)
                            {
                                this.Invoke(selVip);
                            }
                            else
                            {
                                selVip();
                            }
                        }

                        //需要开启强检才能修改
                        if (this.InvokeRequired)
                        {
                            // The edit button is hidden only for a member who is in date but whose
                            // status is not "01". Expired members and active ones keep it visible.
                            this.Invoke(new System.Threading.ThreadStart(() =>
                            {
                                if (objVipInfo != null)
                                {
                                    if (!objVipInfo.Is_Datevalid)
                                    {
                                        btnEdit.Visible = true;
                                    }
                                    else
                                    {
                                        if (objVipInfo.vip_status != "01")
                                        {
                                            btnEdit.Visible = false;
                                        }
                                        else
                                        {
                                            btnEdit.Visible = true;
                                        }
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
                                    btnEdit.Visible = true;
                                }
                                else if (objVipInfo.vip_status != "01")
                                {
                                    btnEdit.Visible = false;
                                }
                                else
                                {
                                    btnEdit.Visible = true;
                                }
                            }
                        }
                    }
                    else
                    {
                        // An empty list counts as not found. The query text, face id and member
                        // fields are cleared, and the type and area lists are reloaded.
                        SafeInvoke(this, () =>
                        {
                            MessageBoxEx.Show(this, "没有此会员信息");
                            txtQuery.Text = "";
                            vpayfaceId = string.Empty;
                            SetCtrl();//清空信息框当前会员信息
                            GetViptype();
                            GetViparea();
                        });
                    }
                }
                else if (result1.bResult)
                {
                    SafeInvoke(this, () =>
                    {
                        MessageBoxEx.Show(this, "没有此会员信息");
                        txtQuery.Text = "";
                        vpayfaceId = string.Empty;
                        SetCtrl();//清空信息框当前会员信息
                        GetViptype();
                        GetViparea();
                    });
                }
                else
                {
                    SafeInvoke(this, () =>
                    {
                        // The server's error text is shown as the caption, and the form is then
                        // cleared as in the not-found case.
                        MessageBoxEx.Show(this, "查询会员失败,可能服务器查询失败！", "错误代码:" + result1.errMsg);
                        txtQuery.Text = "";
                        vpayfaceId = string.Empty;
                        SetCtrl();//清空信息框当前会员信息
                        GetViptype();
                        GetViparea();
                    });
                }

                #endregion
            }
            catch (System.Exception ex)
            {
                Log.WriteLog(typeof(FrmVipInfoNew), ex);
            }
            finally
            {
                // Set for every outcome, including exceptions. This lets the watchdog in
                // GetCardData close the wait form and end its loop.
                finish = true;
            }
        }

        /// <summary>
        /// 显示会员
        /// </summary>
        private void ShowQuerVip(vip_infoResult obj, bool isShow = true)
        {
            try
            {
                // A null member is ignored. Otherwise the display work is moved to the UI thread
                // if needed.
                if (obj == null)
                    return;

                if (this.InvokeRequired)
                {
                    this.Invoke(new System.Threading.ThreadStart(() =>
                    {
                        ShowQueryVip(obj, isShow);
                    }));
                }
                else
                {
                    ShowQueryVip(obj, isShow);
                }
            }
            catch (System.Exception ex)
            {
                Log.WriteLog(typeof(FrmVipInfoNew), ex);
            }
        }

        /// <summary>
        /// Caches the member type details: the service is called only when the type number differs
        /// from the cached one. For example, two members of type "01" in a row cause only one call.
        /// </summary>
        private void QueryVipTypeInfo(string typeNo)
        {
            if (typeNo != objVipTypeInfo?.viptype_no)
            {
                objVipTypeInfo = bizVipinfo.SelectVipTypeInfo(SysPara.softid, typeNo);
            }
        }

        private void ShowQueryVip(vip_infoResult obj, bool isShow = true)
        {
            try
            {
                #region 新会员

                // Members with an inner card number must match the query text. The text must equal
                // vipin_id, phone or mobile, or be the end of phone or mobile, or the member is
                // treated as not found. Empty query text always passes, because every string ends
                // with "".
                if (!string.IsNullOrWhiteSpace(obj.vipin_id))
                {
                    if (txtQuery.Text.Trim() != obj.vipin_id && txtQuery.Text.Trim() != obj.vip_tel && txtQuery.Text.Trim() != obj.vip_mobile && !(obj.vip_tel ?? "").EndsWith(txtQuery.Text.Trim()) && !(obj.vip_mobile ?? "").EndsWith(txtQuery.Text.Trim()))
                    {
                        objVipInfo = null;
                        btnEdit.Visible = false;
                        txtQuery.Text = "";
                        MessageBoxEx.Show(this, "没有此会员信息");
                        SetCtrl();//清空信息框当前会员信息
                        GetViptype();
                        return;
                    }
                }

                #endregion

                Log.WriteDebug("绑定会员信息");
                // Null points and balance are set to 0 on the object itself, so later reads of
                // objVipInfo also see 0.
                obj.vip_integral = obj.vip_integral ?? 0;
                obj.spare_amt = obj.spare_amt ?? 0;
                txtVipNo.Text = obj.vip_no;
                txtVipName.InputText = obj.vip_name;
                txtVipMobile.Text = obj.vip_mobile;
                txtVipTel.Text = obj.vip_tel;
                txtAddr.Text = obj.vip_addr;
                txtMemo.InputText = obj.vip_memo;
                // Amounts are shown with two decimals, and blank text shows "0". Vip_integral
                // keeps the displayed points text.
                lblintegral.Text = obj.vip_integral.ToStringEx() == "" ? "0" : obj.vip_integral.ToStrForMat("0.00");
                Vip_integral = lblintegral.Text;
                cmbVipType.SelectedValue = obj.viptype_no;
                // A blank area number selects the "0" entry.
                cmbUseBranch.SelectedValue = string.IsNullOrEmpty(obj.viparea_no) ? "0" : obj.viparea_no;
                lblRetu.Text = obj.retu_amt.ToStringEx() == "" ? "0" : obj.retu_amt.ToStrForMat("0.00");
                SetDtpValue(obj.birth_date, dtpBirthday);//处理空字符串时间问题
                SetDtpValue(obj.birth_date2, dtpBirthday2);//处理空字符串时间问题

                // Sex "1" checks Man and "0" checks Woman. Any other value leaves both buttons
                // unchecked.
                if (obj.vip_sex == "1")
                {
                    rdoMan.Checked = true;
                    rdoWoman.Checked = false;
                }
                else if (obj.vip_sex == "0")
                {
                    rdoWoman.Checked = true;
                    rdoMan.Checked = false;
                }
                else
                {
                    rdoWoman.Checked = false;
                    rdoMan.Checked = false;
                }
                SetValid(obj.Is_Datevalid);//设置是否过期

                if (state == VipState.Edit)
                {
                    btnAddSubInteg.Visible = false;
                }

                // Stored for the password prompt in btnSave_Click.
                vipPwd = obj.vip_pass;//会员密码
                // Any value whose text is not exactly "0" checks the box, including blank.
                Chkis_integral.Checked = obj.is_integral.ToStringEx() == "0" ? false : true;
                chk_is_spare.Checked = obj.is_spare.ToStringEx() == "0" ? false : true;
                lblspare_amt.Text = obj.spare_amt.ToStringEx() == "" ? "0" : obj.spare_amt.ToStrForMat("0.00");
                lblchg_amt.Text = obj.chg_amt.ToStringEx() == "" ? "0" : obj.chg_amt.ToStrForMat("0.00");
                lblCreditAmt.Text = obj.credit_amt.ToStringEx() == "" ? "0" : obj.credit_amt.ToStrForMat("0.00");
                lblViptotamt.Text = obj.vip_totamt.ToStringEx() == "" ? "0" : obj.vip_totamt.ToStrForMat("0.00");
                txtVipCardNo.Text = obj.vipin_id;
                txtVipWx.Text = obj.vip_wx;

                // The first birthday is used when present, and the second only when the first is
                // empty. The flag passed tells the reminder which of the two it is.
                if (!string.IsNullOrEmpty(obj.birth_date) & isShow)
                {

                    VipBirthDayRemind(obj.birth_date, true);

                }
                else if (!string.IsNullOrEmpty(obj.birth_date2) & isShow)
                {

                    VipBirthDayRemind(obj.birth_date2, false);
                }

                if (!string.IsNullOrWhiteSpace(obj.vip_pic))
                {
                    // The photo is loaded on its own thread so the form does not wait for it.
                    new Thread(() =>
                     {
                         SetVipPic(obj.vip_pic, obj.vip_no);
                     }).Start();
                }
                // The validity check box is ticked only when valid_flag is "1".
                Chkis_CheckValidity.Checked = obj != null && obj.valid_flag == "1";
                SetDtpValue(obj.start_date, dtpStartDate);//设置起始日期
                SetDtpValue(obj.end_date, dtpEndDate);//设置截止日期

                if (obj != null)
                {
                    // Focus moves to save, so pressing Enter next accepts the member.
                    this.btnSave.Focus();
                    this.btnSave.Select();
                }
                //是否可赊账
                chk_can_credit.Checked = obj.can_credit.ToStringEx() == "0" ? false : true;
                // The credit box can be edited only when the member may buy on credit.
                txtCredit.Enabled = chk_can_credit.Checked;
                txtCredit.Text = obj.credit_amt.ToStrForMat("0.00");
                // softid.Value throws when softid is null. The catch logs it, and the debt amount
                // and token button are then left as they were.
                rp_vipdebtParam param = new rp_vipdebtParam() { softid = obj.softid.Value, vip_no = obj.vip_no };
                // The outstanding debt is fetched on the UI thread, and blank results show "0".
                Result result = bizVipinfo.SelectVipDebt(param);
                lblNeedpayAmt.Text = result.oResult.ToStringEx() == "" ? "0" : result.oResult.ToStrForMat("0.00");
                // The token button needs a member number.
                btnToken.Visible = string.IsNullOrWhiteSpace(obj.vip_no) ? false : true;
            }
            catch (System.Exception ex)
            {
                Log.WriteLog(typeof(FrmVipInfoNew), ex);
            }
            finally
            {
                // Logged whether binding finished or failed.
                Log.WriteDebug("绑定会员信息完成");
            }
        }
    }
}
