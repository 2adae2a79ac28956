/*
 * Lets an operator issue, report lost, reissue, replace or reset a member's IC card, using a card
 * reader through the shared CardOpt and the server through PosProxy. The constructor stores the
 * reader, the member and card numbers and the connection flag. Load shows them, and each timer
 * tick makes one attempt to connect the reader while it is not connected. Each card action checks
 * the connection and the stored card password, uses FrmVipInputCard to handle the physical card,
 * then sends a vip_cardParam through one of three request helpers, writes a local log and closes.
 * After an issue or a replacement succeeds, the caller gets DialogResult.OK and reads the new
 * number from card_no.
 */
using System;
using System.Data;
using System.Windows.Forms;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Device;
using System.Threading;
using MILELOR.Cloud.Repository;
using MILELOR.Cloud.POS.Model.Static;


namespace MILELOR.Cloud.POS.Pub
{
    public partial class FrmVipCardSet : FrmBase
    {
        #region  定义变量
        FrmWait frmwait;
        /// <summary>
        /// Static, so every instance of this form shares the same reader object. An instance built
        /// with the parameterless constructor uses whatever the last four-argument construction
        /// stored, or null if none has run.
        /// </summary>
        static CardOpt cardop;
        /// <summary>
        /// Public so the caller can read back the numbers; card_no is overwritten with the new card
        /// number after a successful issue or replacement.
        /// </summary>
        public string vip_no = string.Empty;
        public string card_no = string.Empty;

        /// <summary>
        /// Controls both the timer's reconnect attempts and the reader check at the start of every
        /// reader-based action.
        /// </summary>
        private bool isConn = false;
        /// <summary>
        /// Set to true only when a new card number has been bound on the server, by issuing or
        /// replacing a card.
        /// </summary>
        public bool isMakeCard = false;
        #endregion

        #region 构造方法
        public FrmVipCardSet()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Fields are assigned before InitializeComponent, so the timer, which the designer
        /// enables, and the Load handler already see the passed-in connection state and numbers.
        /// </summary>
        public FrmVipCardSet(CardOpt _cardop, string _vip_no, string _card_no, bool _isConn)
        {
            cardop = _cardop;
            vip_no = _vip_no;
            card_no = _card_no;
            isConn = _isConn;
            InitializeComponent();
        }
        #endregion
        #region  加载事件
        /// <summary>
        /// 窗体加载事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmVipCardSet_Load(object sender, EventArgs e)
        {
            txtVipNo.Text = vip_no;
            txtCardNo.Text = card_no;
            // Issuing is allowed only for a member with no card number yet; the other buttons stay
            // enabled and check the numbers themselves when clicked.
            if (string.IsNullOrWhiteSpace(card_no))
            {
                btnMakeCard.Enabled = true;
            }
            else
            {
                btnMakeCard.Enabled = false;
            }

        }

        /// <summary>
        /// 加载卡
        /// </summary>
        private void LoadCard()
        {
            // Any exception is only logged, so isConn keeps its earlier value and the status
            // labels keep their earlier state.
            try
            {
                SetupSet set = Xml.LoadCoinfig<SetupSet>("Config.xml");
                // When the config file is missing or CardMold is 0, nothing is attempted: isConn
                // stays false and the status labels stay hidden.
                if (set != null && set.setupOpSet != null && set.setupOpSet.CardMold != 0)
                {
                    // The stored card password is decoded with IOEDString.Out before being given
                    // to the reader; the action handlers check only that the stored value is
                    // non-empty.
                    string strPwd = BizSystem.GetValue(SysIds.CardCheckPwd, false);
                    strPwd = IOEDString.Out(strPwd, "CARD_PWD_KEY_PLACEHOLDER");
                    //读卡器类型
                    CardMolds CardMold;
                    //串口类型
                    CardPortType type;
                    // Reader model and port type both come from the loaded settings and are passed
                    // to Connect as out values.
                    CardOpt.GetMoldAndPortType(set, out CardMold, out type);
                    // Connects at 9600 baud; the result only toggles isConn and the label text,
                    // and no message box is shown here.
                    Result result = cardop.Connect(CardMold, type, strPwd, 9600, 1);
                    if (result.bResult)
                    {
                        lblCardState.Text = "已连接";
                        isConn = true;
                    }
                    else
                    {
                        lblCardState.Text = "未连接";
                        isConn = false;
                    }
                    lblCardTile.Visible = true;
                    lblCardState.Visible = true;
                }

            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmVipCardSet), ex);
            }
        }

        #endregion


        /// <summary>
        /// The timer is enabled by the designer, so ticks start once the form is shown. While not
        /// connected, a tick switches the timer off before calling LoadCard, which gives exactly
        /// one connection attempt per enable. Only the action handlers switch it back on, and once
        /// connected, later ticks do nothing.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (!isConn)
            {
                timer1.Enabled = false;
                LoadCard();
            }
        }

        #region 制卡
        /// <summary>
        /// 制卡
        /// </summary>
        private void MakeCard()
        {
            try
            {
                // Re-enabling the timer before the reader check means that a failed check still
                // leads to a new connection attempt on the next tick.
                timer1.Enabled = true;
                if (!isConn)
                {
                    MessageBoxEx.Show(this, "读卡器没有连接", "", false);
                    return;
                }
                string strPwd = BizSystem.GetValue(SysIds.CardCheckPwd, false);

                // Only the raw stored value is tested for emptiness here; decoding happens inside
                // the reader code.
                if (string.IsNullOrEmpty(strPwd))
                {
                    MessageBoxEx.Show(this, "您的写卡密码没有设置，请到后台设置卡密码！", "", false);
                    return;
                }
                // The two-argument dialog receives only the member number, because no earlier card
                // exists; its card_no holds the number of the new card after OK.
                FrmVipInputCard frm = new FrmVipInputCard(cardop, this.vip_no);
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    vip_cardParam _param = new vip_cardParam();
                    _param.softid = SysPara.softid;
                    _param.branch_no = SysPara.BranchNo;
                    _param.oper_id = SysPara.operId;
                    _param.jh_no = SysPara.Jh;
                    _param.vip_no = vip_no;
                    _param.card_no = frm.card_no;
                    // Left empty because an issue has no original card; a replacement puts the old
                    // number here.
                    _param.orgcard_no = "";
                    _param.oper_type = "84";
                    _param.oper_txt = "发放新卡,新卡号：" + frm.card_no;

                    // The server binds the new card number to the member, and only on success is
                    // local state changed.
                    Result result = SupplementVipCardNo(_param);
                    if (result.bResult)
                    {
                        BizLog.AddLog(new pos_log { oper_type = "83", oper_txt = string.Format("IC卡片发放新卡:卡号 {0},会员编码 {1}", frm.card_no, vip_no) });
                        isMakeCard = true;
                        card_no = frm.card_no;
                        // Setting DialogResult before Close lets the caller know that card_no now
                        // holds a new number.
                        DialogResult = DialogResult.OK;
                        Close();
                    }
                    else
                    {
                        MessageBoxEx.Show(result.errMsg, "", false);
                    }
                }


            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmVipCardSet), ex);
            }

        }

        /// <summary>
        /// 会员挂失
        /// </summary>
        /// <param name="cardno">卡号</param>
        /// <param name="vipno">会员编号</param>
        private Result StopCard(string cardno, string vipno)
        {
            // Re-enables the timer even though reporting a card lost uses only the server and not
            // the reader.
            timer1.Enabled = true;
            Result result = new Result();
            try
            {
                String key = SysPara.Key;

                vip_cardParam param = new vip_cardParam();
                param.softid = SysPara.softid;
                param.branch_no = SysPara.BranchNo;
                param.oper_id = SysPara.operId;
                param.jh_no = SysPara.Jh;
                param.oper_type = "85";
                param.vip_no = vipno;
                param.card_no = cardno;

                // Request pipeline shared by all three server helpers: JSON-serialize the
                // parameters, encrypt them with the first 8 characters of SysPara.Key, and send
                // the MD5 of the ciphertext as the MAC. A key shorter than 8 characters makes
                // Substring throw, which the catch below handles.
                string param1 = JsonHelp.ToString<vip_cardParam>(param);
                string param2 = IOEDString.Request(param1, key.Substring(0, 8));
                string mac = HashEncode.GetMD5(param2);
                Result res = PosProxy.NetRequest(Condition.Get_VipCardFlow, param2, mac, key);
                // Blocks the UI thread for half a second after every request.
                System.Threading.Thread.Sleep(500);
                // The transport result wraps the server's own Result as JSON in oResult. It is
                // unwrapped only when the transport succeeded and the payload is non-empty;
                // otherwise the transport result, with its error, is returned.
                if (res.bResult && !string.IsNullOrEmpty(res.oResult.ToStringEx()))
                {
                    return JsonHelp.ToObject<Result>(res.oResult.ToStringEx());
                }
                else
                {
                    return res;
                }
            }
            catch (Exception ex)
            {
                // Unlike the other two request helpers, this one also shows an error box, then
                // falls through to return the newly created Result.
                Log.WriteLog(typeof(FrmVipCardSet), ex);
                MessageBoxEx.Show("异常错误", "", false);
            }
            return result;
        }

        #endregion

        #region 补卡
        /// <summary>
        /// 发卡
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnMakeCard_Click(object sender, EventArgs e)
        {
            MakeCard();
        }

        private void btnBuKa_Click(object sender, EventArgs e)
        {
            try
            {
                // Reissuing needs both numbers; either one being null, empty or whitespace only
                // leads to the message below.
                if (!string.IsNullOrWhiteSpace(card_no) && !string.IsNullOrWhiteSpace(vip_no))
                {
                    DialogResult dlgr = MessageBoxEx.Show(this, "补卡将回收原卡，卡号不变，您确定要补卡吗？", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, false);
                    if (dlgr == DialogResult.Yes)
                    {
                        // From here the sequence is the same as in MakeCard: reenable the timer,
                        // check the reader, then check that the stored password is non-empty.
                        timer1.Enabled = true;
                        if (!isConn)
                        {
                            MessageBoxEx.Show(this, "读卡器没有连接", "", false);
                            return;
                        }
                        string strPwd = BizSystem.GetValue(SysIds.CardCheckPwd, false);

                        if (string.IsNullOrEmpty(strPwd))
                        {
                            MessageBoxEx.Show(this, "您的写卡密码没有设置，请到后台设置卡密码！", "", false);
                            return;
                        }
                        // The three-argument dialog receives the existing card number, so the
                        // reissued card keeps it, as the confirmation text says.
                        FrmVipInputCard frm = new FrmVipInputCard(cardop, card_no, vip_no);
                        if (frm.ShowDialog() == DialogResult.OK)
                        {
                            vip_cardParam param = new vip_cardParam();
                            param.softid = SysPara.softid;
                            param.branch_no = SysPara.BranchNo;
                            param.oper_id = SysPara.operId;
                            param.jh_no = SysPara.Jh;
                            param.oper_type = "81";
                            param.oper_txt = "补发会员卡,卡号：" + card_no;
                            param.vip_no = vip_no;

                            // Recorded through the card-flow endpoint rather than the supplement
                            // endpoint, since no new card number is bound.
                            Result result = WriteVipFlow(param);
                            if (result.bResult)
                            {
                                BizLog.AddLog(new pos_log { oper_type = "84", oper_txt = string.Format("IC卡片补发会员卡:卡号 {0},会员编码 {1}", card_no, vip_no) });
                                MessageBoxEx.Show("补卡成功！", "", false);
                                // Closes without setting DialogResult, so the caller sees no
                                // change to the card number.
                                Close();
                            }
                            else
                            {
                                MessageBoxEx.Show("补卡失败！" + result.errMsg, "", false);
                            }
                        }
                    }
                    else
                    {
                        return;
                    }
                }
                else
                {
                    MessageBoxEx.Show("会员编号或卡号不能为空！", "", false);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmVipCardSet), ex);
            }
        }
        #endregion

        #region 挂失
        private void btnGuaShi_Click(object sender, EventArgs e)
        {
            try
            {
                // Reporting a card lost checks neither the reader nor the password; it only needs
                // both numbers and the user's confirmation.
                if (!string.IsNullOrWhiteSpace(card_no) && !string.IsNullOrWhiteSpace(vip_no))
                {
                    DialogResult dlgr = MessageBoxEx.Show(this, "挂失后此卡无法使用，您确定挂失此会员卡？", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, false);
                    if (dlgr == DialogResult.Yes)
                    {
                        // Only the server call; nothing is written to the card.
                        Result result = StopCard(card_no, vip_no);
                        if (result.bResult)
                        {
                            BizLog.AddLog(new pos_log { oper_type = "86", oper_txt = string.Format("IC卡片挂失:卡号 {0},会员编码 {1}", card_no, vip_no) });
                            MessageBoxEx.Show("挂失成功！", "", false);
                            Close();
                        }
                        else
                        {
                            MessageBoxEx.Show(result.errMsg, "", false);
                        }
                    }
                    else
                    {
                        return;
                    }
                }
                else
                {
                    MessageBoxEx.Show("会员编号或卡号不能为空！", "", false);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmVipCardSet), ex);
            }
        }

        /// <summary>
        /// 提交补卡、重置等会员卡流水信息
        /// </summary>
        /// <param name="param">参数信息</param>
        /// <returns></returns>
        private Result WriteVipFlow(vip_cardParam param)
        {
            // Same request pipeline as StopCard but sends to Post_VipCardFlow; on an exception it
            // only logs and returns the newly created Result.
            Result result = new Result();
            try
            {
                String key = SysPara.Key;
                string param1 = JsonHelp.ToString<vip_cardParam>(param);
                string param2 = IOEDString.Request(param1, key.Substring(0, 8));
                string mac = HashEncode.GetMD5(param2);
                Result res = PosProxy.NetRequest(Condition.Post_VipCardFlow, param2, mac, key);
                System.Threading.Thread.Sleep(500);
                if (res.bResult && !string.IsNullOrEmpty(res.oResult.ToStringEx()))
                {
                    return JsonHelp.ToObject<Result>(res.oResult.ToStringEx());
                }
                else
                {
                    return res;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmVipCardSet), ex);
            }
            return result;
        }


        #endregion

        #region 换卡
        private void btnHuanKa_Click(object sender, EventArgs e)
        {
            try
            {
                if (!string.IsNullOrWhiteSpace(card_no) && !string.IsNullOrWhiteSpace(vip_no))
                {
                    DialogResult dlgr = MessageBoxEx.Show(this, "换卡将自动挂失原卡，重新制作新卡，您确定要换卡吗？", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, false);
                    if (dlgr == DialogResult.Yes)
                    {
                        timer1.Enabled = true;
                        if (!isConn)
                        {
                            MessageBoxEx.Show(this, "读卡器没有连接", "", false);
                            return;
                        }
                        string strPwd = BizSystem.GetValue(SysIds.CardCheckPwd, false);

                        if (string.IsNullOrEmpty(strPwd))
                        {
                            MessageBoxEx.Show(this, "您的写卡密码没有设置，请到后台设置卡密码！", "", false);
                            return;
                        }
                        // Order matters: the old card is reported lost on the server before the
                        // new card is written. If this fails, no dialog opens and the old card
                        // stays active. If it succeeds but the input dialog is cancelled, the old
                        // card stays reported lost and no new card is bound.
                        Result resultstopcard = StopCard(card_no, vip_no);
                        if (resultstopcard.bResult)
                        {
                            // Uses the same two-argument dialog as issuing a card, so a new card
                            // number is produced.
                            FrmVipInputCard frm = new FrmVipInputCard(cardop, vip_no);
                            if (frm.ShowDialog() == DialogResult.OK)
                            {
                                vip_cardParam param = new vip_cardParam();
                                param.softid = SysPara.softid;
                                param.branch_no = SysPara.BranchNo;
                                param.oper_id = SysPara.operId;
                                param.jh_no = SysPara.Jh;
                                param.vip_no = vip_no;
                                param.card_no = frm.card_no;
                                // The old number is sent as the original card, so the server can
                                // link the replacement to it.
                                param.orgcard_no = card_no;
                                param.oper_type = "82";
                                param.oper_txt = "换卡，原卡号：" + card_no + ",新卡号：" + frm.card_no;

                                Result result = SupplementVipCardNo(param);
                                if (result.bResult)
                                {
                                    BizLog.AddLog(new pos_log { oper_type = "85", oper_txt = string.Format("IC卡片换卡:原卡号 {0},新卡号 {1},会员编号 {2}", card_no, frm.card_no, vip_no) });
                                    isMakeCard = true;
                                    // card_no now names the new card, and DialogResult OK tells
                                    // the caller to pick it up.
                                    card_no = frm.card_no;
                                    DialogResult = DialogResult.OK;
                                    Close();
                                }
                                else
                                {
                                    MessageBoxEx.Show(result.errMsg, "", false);
                                }
                            }
                        }
                        else
                        {
                            MessageBoxEx.Show(resultstopcard.errMsg, "", false);
                        }

                    }
                    else
                    {
                        return;
                    }
                }
                else
                {
                    MessageBoxEx.Show("会员编号或卡号不能为空！", "", false);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmVipCardSet), ex);
            }
        }

        /// <summary>
        /// 补制卡
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        private Result SupplementVipCardNo(vip_cardParam param)
        {
            // Same request pipeline as StopCard, sent to Supplement_VipCardNo, and used both to
            // issue a first card and to bind a replacement.
            Result result = new Result();
            try
            {
                String key = SysPara.Key;

                string param1 = JsonHelp.ToString<vip_cardParam>(param);
                string param2 = IOEDString.Request(param1, key.Substring(0, 8));
                string mac = HashEncode.GetMD5(param2);
                Result res = PosProxy.NetRequest(Condition.Supplement_VipCardNo, param2, mac, key);
                System.Threading.Thread.Sleep(500);
                if (res.bResult && !string.IsNullOrEmpty(res.oResult.ToStringEx()))
                {
                    return JsonHelp.ToObject<Result>(res.oResult.ToStringEx());
                }
                else
                {
                    // Returns the transport result unchanged when the request failed or the server
                    // sent no payload.
                    return res; ;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmVipCardSet), ex);
            }
            return result;
        }
        #endregion

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnReset_Click(object sender, EventArgs e)
        {
            try
            {
                timer1.Enabled = true;
                if (!isConn)
                {
                    MessageBoxEx.Show(this, "读卡器没有连接", "", false);
                    return;
                }
                string strPwd = BizSystem.GetValue(SysIds.CardCheckPwd, false);
                // Unlike the other reader actions, this handler does not check that the stored
                // password is empty before decoding it and passing it to the reader.
                strPwd = IOEDString.Out(strPwd, "CARD_PWD_KEY_PLACEHOLDER");

                // The reset is done on the card through the reader first; the server is told only
                // when the reader reports success.
                Result result = cardop.ResetPwd(strPwd);
                if (result.bResult)
                {
                    vip_cardParam param = new vip_cardParam();
                    param.softid = SysPara.softid;
                    param.branch_no = SysPara.BranchNo;
                    param.oper_id = SysPara.operId;
                    param.jh_no = SysPara.Jh;
                    param.oper_type = "83";
                    param.oper_txt = "重置会员卡密码,卡号：" + card_no;
                    param.vip_no = vip_no;

                    // result1 is not checked, so the success message depends only on the reader
                    // reset; the form also stays open, unlike after the other actions.
                    Result result1 = WriteVipFlow(param);
                    BizLog.AddLog(new pos_log { oper_type = "87", oper_txt = string.Format("重置IC会员卡:卡号 {0},会员编码 {1}", card_no, vip_no) });
                    MessageBoxEx.Show("重置成功！", "", false);
                }
                else
                {
                    MessageBoxEx.Show(result.errMsg, "", false);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmVipCardSet), ex);
            }
        }
    }
}
