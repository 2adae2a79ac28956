/*
 * Looks up a member by card number or phone number, shows the member's details and hands the
 * chosen record back to the caller through the RetZDVipInfo event. On load the form wires the
 * on-screen keypad and shows the cancel button when SysParam.vip_no already holds a member; if
 * that value contains a colon, the form queries the text after its last colon. When
 * LocalConfig.IsVipAutoFinsh is set, it also builds an autocomplete list from the cached member
 * records. doQuery starts a watchdog thread and a query thread, then blocks on a modal wait form
 * until GetVipInfo or the watchdog sets finish and closes that form. The result stays in vipInfo,
 * which Enter, the OK button and F11 read to confirm the member.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using MILELOR.Food.ControlEx;
using MILELOR.Food.POS.Base;
using MILELOR.Food.POS.BLL;
using MILELOR.Food.POS.Helper;
using MILELOR.Utility;
using MILELOR.Food.Model;
using MILELOR.Food.Model.ShopMall;

namespace MILELOR.Food.POS
{
    /// <summary>
    ///  智鼎会员窗口
    /// </summary>
    public partial class FrmZDVipInfo : FormBase
    {

        /// <summary>
        /// Current lookup result, written by the query thread and read by the UI handlers.
        /// txtInput_KeyDown and btnOk_Click treat a null value or a blank card_id as "no member
        /// selected".
        /// </summary>
        ZDVipInfo vipInfo = new ZDVipInfo();
        
        /// <summary>
        /// 返回选中的会员信息
        /// </summary>
        public  event Action <ZDVipInfo> RetZDVipInfo;
        /// <summary>
        /// Reference time for the watchdog in doQuery. It is reset after the selection dialog
        /// closes, so time spent choosing a member starts a fresh timing window.
        /// </summary>
        DateTime startTime;
        public FrmZDVipInfo()
        {
            InitializeComponent(); 
        }

        private void FrmZDVipInfo_Load(object sender, EventArgs e)
        {
            txtInput.Focus();  

            Regkeyboard();//注册键盘事件
            // Only the name and phone boxes are toggled here, because the designer leaves those
            // two enabled while the other detail boxes start disabled.
            SetTxtEnabled(false);            

            if (!string.IsNullOrWhiteSpace(SysParam.vip_no))
            {
                // A member is already attached, so the cancel button is shown. Its visibility also
                // makes btnOk_Click refuse until the member is cancelled.
                btnCancleVip.Visible = true;//显示按钮
                                
                if (SysParam.vip_no.IndexOf(":") != -1)
                {
                    // Only the segment after the last colon is queried. For example, "A:1001" puts
                    // "1001" in the input and runs the lookup straight away.
                    txtInput.Text = SysParam.vip_no.Split(':').LastOrDefault();
                    doQuery();
                }

            }
            else
            {
                btnCancleVip.Visible = false;//隐藏按钮
            }

            #region 会员智能提示
            try
            {
                //从内存中获取所有会员信息
                Source.Clear();
                if (LocalConfig.IsVipAutoFinsh)
                {
                    List<ZDVipInfo> lstCardVipInfo = LastingData.AllZDVIPINFO;
                    // When the cache is null or empty, it is loaded once through BizLastingData
                    // and the same static list is read again. If it is still null, the
                    // autocomplete list stays empty.
                    if (lstCardVipInfo == null || lstCardVipInfo.Count <= 0)
                    {
                        bizLastingData.LoadZDAllVIPInfo();
                        lstCardVipInfo = LastingData.AllZDVIPINFO;
                    }
                    if (lstCardVipInfo != null)
                    {
                        string card_id = "";
                    
                        string vip_tel = "";
                        Font font = txtInput.Font;
                        // Measures the width of "-" in the input font to estimate how many
                        // characters fit across txtInput. For example, a 235-pixel box and an
                        // 8-pixel dash give 235 / 8 = 29.
                        Graphics g = Graphics.FromHwnd(Handle);
                        float splitChar = g.MeasureString("-", font).Width;
                        g.Dispose();
                        int delMaxNum = txtInput.Width / (splitChar.ToIntEx());
                        foreach (var item in lstCardVipInfo)
                        {

                            // The card number is padded to (delMaxNum - 1) / 2 characters so that
                            // the phone column lines up. With 29 that is 14 characters; longer
                            // card numbers are not truncated.
                            card_id = item.card_id.PadRight((delMaxNum - 1) / 2, ' ');

                            // The mobile number is preferred, and the phone number is used only
                            // when the mobile is empty.
                            vip_tel =string.IsNullOrEmpty(item.vip_mobile)?"":item.vip_mobile.Trim();
                            if (vip_tel=="")
                            {
                                vip_tel = string.IsNullOrEmpty(item.vip_tel) ? "" : item.vip_tel.Trim();
                            }
                                                        
                            // Each entry has the form "card| phone". AutoCompleted splits it on
                            // '|' and trims both parts before matching.
                            Source.Add(card_id + "| " + vip_tel);
                        }
                        // The box's separator is set to the same '|' used to build each entry.
                        autoCompleteBox1.SplitChar = '|';
                        autoCompleteBox1.ShowIndex = 0;
                        if (autoCompleteBox1.InvokeRequired)
                        {
                            autoCompleteBox1.Invoke(new ThreadStart(delegate
                            {
                                autoCompleteBox1.AutoComplete(txtInput, text => AutoCompleted(text));                           
                            }));
                        }
                        else                           
                            autoCompleteBox1.AutoComplete(txtInput, text => AutoCompleted(text));
                    }
                
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
            #endregion
        }

        /// <summary>
        /// 自动下填充
        /// </summary>
        /// <param name="txt"></param>
        /// <returns></returns>
        private string[] AutoCompleted(string txt)
        {
  
            // An entry matches when its card part contains the typed text anywhere. It also
            // matches when its phone part has at least 4 characters and those last four equal the
            // typed text exactly. For example, for "1001 | 13912345678", typing "5678" matches on
            // the phone tail, while "567" matches only if the card contains "567".
            List<string> coll = new List<string>();
            string tmp_1 = string.Empty;
            string tmp_2 = string.Empty;
            foreach (string data in Source)
            {
                string[] dataItem = data.Split('|');
                tmp_1 = string.IsNullOrEmpty(dataItem[0]) ? "" : dataItem[0].Trim();
                tmp_2 = string.IsNullOrEmpty(dataItem[1]) ? "" : dataItem[1].Trim();
                if (tmp_2 == "" || tmp_2.Length < 4)
                {
                    if (tmp_1.Contains(txt))
                    {
                        coll.Add(data);
                    }
                }
                else
                {
                    if (tmp_1.Contains(txt)||tmp_2.Substring(tmp_2.Length-4) == txt)
                    {
                        coll.Add(data);
                    }
                }
            }
            return coll.ToArray();
        }
      

        #region 注册键盘事件
        /// <summary>
        /// Attaches keyboard_Click to every child of pnlKeyboard. Load calls it once; calling it
        /// again would fire each key twice.
        /// </summary>
        private void Regkeyboard()
        {
            foreach (Control ctrl in pnlKeyboard.Controls)
            {
                ctrl.Click += new EventHandler(keyboard_Click);
            }
        }

        private void keyboard_Click(object sender, EventArgs e)
        {

            // The button's Tag selects the action: "clear", "del" or "enter", and otherwise the
            // tag text itself ("0"–"9" or "00"). SendKeys types into whichever control has focus,
            // so keypad input reaches txtInput only while it holds focus. "enter" therefore runs
            // txtInput_KeyDown, which queries or confirms.
            var temp = ((ButtonEx)sender).Tag.ToStringEx();
            switch (temp)
            {
                case "clear":
                    {
                        txtInput.Text = string.Empty;
                    }
                    break;
                case "del":
                    {
                        SendKeys.Send("{BACKSPACE}");
                    }
                    break;
                case "enter":
                    {
                        SendKeys.Send("{Enter}");
                    }
                    break;
                default:
                    {
                        SendKeys.Send(temp);
                    }
                    break;
            }

        }

        #endregion


        public void SetTxtEnabled(bool enabled)
        {
            txtVipName.Enabled = txtVipTel.Enabled = enabled;
        }

        private void btnCancleVip_Click(object sender, EventArgs e)
        {
            // Raises the event with null so that the caller drops its current member, then closes
            // the form.
            if (RetZDVipInfo != null)  RetZDVipInfo(null);
            this.Close();
        }
                
        /// <summary>
        /// 查询会员信息
        /// </summary>
        private void doQuery()
        {
            try
            {
                // The check compares with an exact empty string. Whitespace-only input passes it
                // and is trimmed to an empty string at the capture below.
                if (txtInput.Text == "")
                {
                    MessageBoxEx.Show("没有输入会员号");
                    return;
                }                           
                // The flag is reset before either thread starts, so a finish left over from a
                // previous query does not end this watchdog at once.
                finish = false;
                Thread threadQuery =null; 
                // The watchdog polls once per second. It exits when finish is set, or when the
                // Seconds component of the elapsed time exceeds 15 while no selection dialog is
                // open.
                Thread task = new Thread(delegate()
                {
                    startTime = System.DateTime.Now;
                    while (true)
                    {
                        if (finish)
                        {
                            CloseWait(frmWait);
                            break;
                        }
                        //超时处理
                        else if ((System.DateTime.Now - startTime).Seconds > 15 && frmSelvipNo == null)
                        {
                            try
                            {
                                // On timeout, the UI thread shows the message, aborts the query
                                // thread if one is running, sets finish and closes the wait form.
                                this.Invoke(new ThreadStart(delegate
                                {
                                    MessageBoxEx.Show(this, "查询会员信息超时,请检查网络状况。");
                                    try
                                    {
                                        if (threadQuery != null) threadQuery.Abort();
                                    }
                                    catch
                                    {
                                    }
                                    finish = true;
                                    CloseWait(frmWait);
                                }));
                            }
                            catch { }
                            break;
                        }
                        Thread.Sleep(1000);
                    }
                });
                task.IsBackground = true;
                task.Start();

                frmWait = new FrmWait("");
               
                // The input is read here on the UI thread, so the worker receives a plain string
                // instead of touching txtInput.
                string input_vip = txtInput.Text.Trim();
                //查询会员信息 线程查询
                threadQuery = new Thread(delegate()
                {
                    GetVipInfo(input_vip);
                });
                threadQuery.IsBackground = true;
                threadQuery.Start();

                // Blocks here until the wait form is closed. The modal loop keeps processing the
                // workers' Invoke calls in the meantime.
                frmWait.ShowDialog();
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        
        }

        /// <summary>
        /// Runs on the query thread. A single result is bound, and several results open
        /// FrmZDVipSelect, on the UI thread.
        /// </summary>
        private void GetVipInfo(string key)
        {
            try
            {
                List<ZDVipInfo> lstVipInfo = ZDUnitiy.GetVipInfoForVipOrTELs(key);
                if (lstVipInfo != null && lstVipInfo.Count > 0)
                {
                    if (lstVipInfo.Count == 1)
                    {
                        // For a single match, the record is stored and then bound on the UI thread
                        // through Invoke.
                        vipInfo = lstVipInfo[0];
                        this.Invoke(new ThreadStart(delegate
                        {
                            BindVipInfo(vipInfo);
                        }));
                    }
                    else if (lstVipInfo.Count > 1)
                    {
                        //如果窗体不是建立在同一个线程上的，需要通过管道在建立控件的线程上后运行我们需要的代码
                        if (this.InvokeRequired)
                        {
                            this.Invoke(new ThreadStart(delegate
                            {
                                // frmSelvipNo is non-null while the dialog is open, and during
                                // that time the watchdog skips its timeout check.
                                frmSelvipNo = new FrmZDVipSelect(lstVipInfo);

                                // The dialog is centred over this form. For example, a form at
                                // (100,50) sized 658x468 and a 400x300 dialog give (100+329-200,
                                // 50+234-150) = (229,134). StartPosition must be Manual for that
                                // Location to be used.
                                Point p = this.Location;
                                p.X += this.Width / 2 - frmSelvipNo.Width / 2;
                                p.Y += this.Height / 2 - frmSelvipNo.Height / 2;
                                frmSelvipNo.Location = p;
                                frmSelvipNo.StartPosition = FormStartPosition.Manual;
                                DialogResult dr = frmSelvipNo.ShowDialog();

                                if (dr == DialogResult.OK)
                                {
                                    // selListIndex is an index into the same list the dialog was
                                    // built from.
                                    vipInfo = lstVipInfo[frmSelvipNo.selListIndex];
                                    BindVipInfo(vipInfo);
                                    // Resetting startTime gives the watchdog a fresh window after
                                    // the dialog closes. Clearing frmSelvipNo re-enables its
                                    // timeout check.
                                    startTime = System.DateTime.Now;
                                    frmSelvipNo = null;
                                }
                                else
                                {
                                    startTime = System.DateTime.Now;
                                    frmSelvipNo = null;
                                }
                            }));
                        }
                        else
                        {
                            frmSelvipNo = new FrmZDVipSelect(lstVipInfo);
                            Point p = this.Location;
                            p.X += this.Width / 2 - frmSelvipNo.Width / 2;
                            p.Y += this.Height / 2 - frmSelvipNo.Height / 2;
                            frmSelvipNo.Location = p;
                            frmSelvipNo.StartPosition = FormStartPosition.Manual;
                            DialogResult dr = frmSelvipNo.ShowDialog();

                            if (dr == DialogResult.OK)
                            {
                                vipInfo = lstVipInfo[frmSelvipNo.selListIndex];
                                BindVipInfo(vipInfo);
                                startTime = System.DateTime.Now;
                                frmSelvipNo = null;
                            }
                            else
                            {
                                startTime = System.DateTime.Now;
                                frmSelvipNo = null;
                            }
                        }
                    }
                    else
                    {
                       
                        MessageBoxEx.Show(this, "没有此会员信息");
                        BindVipInfo(null);
                    }

                }
                else if (lstVipInfo == null || lstVipInfo.Count == 0)
                {
                    //无会员信息
                    vipInfo = null;
                    // With no match, vipInfo is cleared and the bound fields are blanked,
                    // including the input box.
                    this.Invoke(new ThreadStart(delegate
                    {
                        MessageBoxEx.Show(this,"没有此会员信息");
                        BindVipInfo(null);
                    }));
                }
                else
                {
                    MessageBoxEx.Show(this, "查询会员失败,可能服务器查询失败！");
                    BindVipInfo(null);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
                MessageBoxEx.Show(ex.Message);
            }
            finally
            {
                // This runs on every outcome, including exceptions, so doQuery's ShowDialog always
                // returns. The watchdog also sees finish and stops.
                finish = true;                        
                CloseWait(frmWait);//关闭动画窗口
            }
        }

        /// <summary>
        /// 绑定会员信息
        /// </summary>
        /// <param name="obj"></param>
        private void BindVipInfo(ZDVipInfo obj)
        {
            try
            {
                Log.WriteDebug("绑定会员信息");
                // A null record resets every field: text fields to empty and amount fields to
                // "0.00".
                if (obj == null)
                {
                    txtInput.Text = "";
                    txtVipCardNo.Text = "";
                    txtVipName.Text = "";
                    txtVipTel.Text = "";
                    txtVipIntegral.Text = "0.00";
                    txtVipSpareamt.Text = "0.00";
                    txtVipStatus.Text = "";
                    txtVipLeastamt.Text = "0.00";
                }
                else
                {
                    // Putting the card number into txtInput means the next Enter matches
                    // vipInfo.card_id and confirms the member instead of querying again.
                    txtInput.Text = obj.card_id;
                    txtVipCardNo.Text = obj.card_id;
                    txtVipName.Text = obj.vip_name;
                    txtVipTel.Text = obj.vip_mobile;

                    // An empty conversion shows "0"; anything else is formatted to two decimals.
                    txtVipIntegral.Text = obj.vip_integral.ToStringEx() == "" ? "0" : obj.vip_integral.ToStrForMat("0.00");
                    txtVipSpareamt.Text = obj.spare_cash.ToStringEx()== ""?"0":obj.spare_cash.ToStrForMat("0.00");
                    // Only a card_status of "0" shows the normal label. Every other value,
                    // including null, shows the expired label.
                    txtVipStatus.Text = obj.card_status=="0"? "正常" : "过期";
                    txtVipLeastamt.Text = obj.least_cash.ToDecimal().ToString("0.00");
                }
              
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
            finally
            {
                Log.WriteDebug("绑定会员信息完成");
            }
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            doQuery();
        }

        private string tmpvip = string.Empty;         
        private void txtInput_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // When nothing is selected, Enter records the typed text in tmpvip and queries it.
                if (vipInfo == null || string.IsNullOrWhiteSpace(vipInfo.card_id))
                {
                    tmpvip = txtInput.Text.Trim();
                    doQuery();
                }
                else
                {
                    // tmpvip holds the input that produced the current vipInfo; the card number
                    // the lookup showed confirms too.
                    if (tmpvip == txtInput.Text.Trim() || txtInput.Text.Trim() == vipInfo.card_id)
                        btnOk_Click(null, null);
                    else
                    {
                        // The typed text differs from the current member, so the old result is
                        // dropped before the new query.
                        vipInfo = null;
                        tmpvip = txtInput.Text.Trim();
                        doQuery();
                    }                 
                
                }
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                if (vipInfo == null || string.IsNullOrWhiteSpace(vipInfo.card_id))
                {
                    MessageBoxEx.Show("请选择要进行操作的会员");
                    return;
                }

                // The cancel button is visible only when a member was attached at load, so
                // confirming a different member requires cancelling that one first.
                if (btnCancleVip.Visible)
                {
                    //需取消当前会员
                    MessageBoxEx.Show("请先取消当前会员！");
                    return;
                }

                // The end date is enforced only when valid_control is "1". If vip_end_date fails
                // to parse, the error is logged and the member is still accepted.
                if (vipInfo.valid_control == "1")
                {
                    //日期验证
                    try
                    {
                        DateTime end_time = DateTime.Parse(vipInfo.vip_end_date);
                        //超出时间
                        if (DateTime.Now > end_time)
                        {
                            MessageBoxEx.Show("当前会员已经过期，无法使用！");
                            return;
                        }

                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog(this.GetType(), ex);
                    }
                }


                // Subscribers receive the confirmed record before the form closes.
                if (RetZDVipInfo != null) RetZDVipInfo(vipInfo);
                this.Close();
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }


        //关闭动画窗口
        public void CloseWait(FrmWait frmwait)
        {
            try
            {
                // When called from a worker thread, the close is marshalled to the UI thread
                // through this form's Invoke.
                if (frmwait.InvokeRequired)
                {
                    this.Invoke(new ThreadStart(delegate()
                    {
                        if (frmwait != null)
                        {
                            frmwait.Close();
                        }
                    }));
                }
                else
                {
                    if (frmwait != null)
                    {
                        frmwait.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }

        /// <summary>
        /// Autocomplete entries in the "card| phone" form, filled in FrmZDVipInfo_Load and filtered
        /// by AutoCompleted.
        /// </summary>
        List<string> Source = new List<string>();
        FrmZDVipSelect frmSelvipNo = null;
        /// <summary>
        /// Shared between the UI, watchdog and query threads. It is set when the query ends or
        /// times out, and it stops the watchdog loop.
        /// </summary>
        bool finish = false;
        private FrmWait frmWait = null;
        BizLastingData bizLastingData = new BizLastingData();
        /// <summary>
        /// Shortcut keys: F5 queries, F11 confirms and Esc closes through CloseFrm.
        /// </summary>
        private void FrmZDVipInfo_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.F5:
                    btnQuery_Click(sender, e);
                    break;
                case Keys.F11:
                    btnOk_Click(sender, e);
                    break;
                case Keys.Escape:
                    CloseFrm();
                    break; 
            }
        }

        private void autoCompleteBox1_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

       
    }
}
