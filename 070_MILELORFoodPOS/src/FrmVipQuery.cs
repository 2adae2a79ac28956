/*
 * Shows a member lookup dialog. It searches by member number or mobile, by name, or by a card
 * read, lists the matches in a grid, shows the selected member's details and hands a chosen member
 * back through EventResultVipInfo. A search clears the grid, starts a watchdog thread and a worker
 * thread that runs QueryVip, then blocks in a modal wait box until one of the two closes it. The
 * worker reads the inputs and fills the grid through Invoke, and it sets the shared query flag
 * when it is done. Entering a row fills the detail labels from the cached list. If the config
 * names a card reader, a background thread polls it, and a good read fills the number box and runs
 * a card search that can return the first valid match and close the form.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MILELOR.Food.Model;
using MILELOR.Food.POS.BLL;
using MILELOR.Food.POS.Base;
using MILELOR.Food.ControlEx;
using System.Threading;
using MILELOR.Utility;
using System.Drawing;
using MILELOR.Food.POS.Device;

namespace MILELOR.Food.POS
{
    public partial class FrmVipQuery : FormBase
    {
        /// <summary>
        /// Card polling thread started by LoadCard when the reader connects; FormClosing aborts it
        /// if it is still alive.
        /// </summary>
        Thread thdFind = null;

        /// <summary>
        /// When true, Load attaches dgvViplist_DoubleClick, so double-clicking a row returns that
        /// member; when false the grid only shows details.
        /// </summary>
        bool IsdgvClick = false;

        /// <summary>
        /// Records whether the last Connect call succeeded; FormClosing sets it back to false after
        /// Exit.
        /// </summary>
        bool isConn = false;

        /// <summary>
        /// 加载层
        /// </summary>
        FrmWait frmwait;

        /// <summary>
        /// 查询到的会员列表
        /// </summary>
        List<vip_infoParam> list;

        /// <summary>
        /// 选择或查询后调用的方法
        /// </summary>
        public event Action<string> EventResultVipInfo;

        /// <summary>
        /// Chooses what the callback receives, both on a card read and on a double-click: the
        /// member's mobile when true, the member number when false.
        /// </summary>
        public bool IsMobile = false;

        /// <summary>
        /// 创建静态读卡对象
        /// </summary>
        static CardOpt cardop = new CardOpt();

        /// <summary>
        /// Completion flag shared by the worker and the watchdog. btnQuery_Click resets it to false
        /// before each search, and QueryVip's finally block or the watchdog's timeout branch sets
        /// it to true.
        /// </summary>
        bool query = false;

        /// <summary>
        /// The flag is stored after InitializeComponent, so it is set before the Load event reads
        /// it.
        /// </summary>
        public FrmVipQuery(bool _IsdgvClick)
        {
            InitializeComponent();
            IsdgvClick = _IsdgvClick;
        }

        /// <summary>
        /// 查询
        /// </summary>
        private void btnQuery_Click(object sender, EventArgs e)
        {
            // Any exception is logged and swallowed, so a failed search leaves the form open with
            // an empty grid.
            try
            {
                // Find marks a search started by a card read: GetCardData calls this handler with
                // both arguments null. OnKeyDown passes a non-null KeyEventArgs, so F5 and Enter
                // always run a normal search.
                bool Find = false;
                if (sender == null && e == null)
                {
                    Find = true;
                }
                // Clears the previous results before the search starts, so the grid stays empty
                // while the wait box is up.
                dgvViplist.Rows.Clear();
                Thread threadQuery = null;
                query = false;

                // Watchdog thread that checks the query flag once a second and shows a timeout
                // message when the worker has not finished in time.
                Thread jishiqi = new Thread(new ThreadStart(() =>
                {
                    DateTime dt = DateTime.Now;
                    while (true)
                    {
                        if (query)
                        {
                            // query is set when QueryVip finishes, so this watchdog stops once the
                            // worker is done. The 15-second branch covers a worker that has not
                            // finished by then.
                            CloseWait(frmwait);
                            break;
                        }

                        if ((DateTime.Now - dt).Seconds > 15)
                        {
                            try
                            {
                                // The timeout branch runs on the UI thread, so the message box and
                                // the Abort call happen while the modal wait box is still pumping
                                // messages.
                                Invoke(new ThreadStart(() =>
                                {
                                    MessageBoxEx.Show(this, "查询会员信息超时,请检查网络状况。");
                                    if (threadQuery != null)
                                    {
                                        try { threadQuery.Abort(); }
                                        catch { }
                                    }
                                    query = true;
                                    CloseWait(frmwait);
                                }));
                            }
                            catch { }
                            break;
                        }
                        Thread.Sleep(1000);
                    }
                }));
                // Background threads do not keep the process alive if the application exits during
                // a search.
                jishiqi.IsBackground = true;
                jishiqi.Start();

                //查询数据中(操作较慢,需加LOADING)
                frmwait = new FrmWait("");

                // The worker gets Find as its argument; QueryVip takes object and casts it back to
                // bool.
                threadQuery = new Thread(() => { QueryVip(Find); });
                threadQuery.IsBackground = true;
                threadQuery.Start();

                // ShowDialog blocks this handler, but its modal loop keeps the UI thread pumping.
                // The worker's Invoke calls that read the text boxes and fill the grid depend on
                // that pumping to complete. The call returns when CloseWait closes the box from
                // either thread.
                frmwait.ShowDialog();
            }
            catch (Exception ex)
            {
                Log.WriteDebug(typeof(FrmVipQuery), ex);
            }
        }

        /// <summary>
        /// 关闭等待框
        /// </summary>
        public void CloseWait(FrmWait frmwait)
        {
            // A null box is ignored. This covers the card-return path, which sets the field to
            // null after closing the box.
            if (frmwait != null)
            {
                // The close is marshalled through this form's Invoke when called from the worker
                // or watchdog thread. It runs directly when already on the UI thread.
                if (frmwait.InvokeRequired)
                {
                    this.Invoke(new ThreadStart(() =>
                    {
                        frmwait.Close();
                    }));
                }
                else
                {
                    frmwait.Close();
                }
            }
        }

        /// <summary>
        /// 根据前台界面的查询条件得到响应的SearchParam并进行查询
        /// </summary>
        public void QueryVip(object obj)
        {
            try
            {
                // Runs on the worker thread. Only the input reading and the grid filling are
                // marshalled to the UI thread.
                bool Find = (bool)obj;
                BizVipInfo bll = new BizVipInfo();
                vip_infoParam sechParam = new vip_infoParam();

                // Invoke is synchronous, so sechParam is fully filled before Select runs below.
                txtVipNo.Invoke(new ThreadStart(() =>
                {
                    if (Find)
                    {
                        // A card search uses the raw card number from the number box and then
                        // clears the box, so a later normal search does not reuse it.
                        sechParam.querType = "vipin_id";
                        sechParam.querValue = txtVipNo.Text;
                        sechParam.softid = SysParam.softId;
                        txtVipNo.Text = string.Empty;
                    }
                    else
                    {
                        string vip_no = txtVipNo.Text.Trim();
                        string name = txtVipName.Text.Trim();

                        // The number/mobile box takes priority over the name box. A name search
                        // sets no softid. When both boxes are blank, querValue is empty and
                        // querType keeps its default.
                        if (!string.IsNullOrWhiteSpace(txtVipNo.Text.Trim()))
                        {
                            sechParam.querType = "query";
                            sechParam.softid = SysParam.softId;
                            sechParam.querValue = txtVipNo.Text.Trim();
                        }
                        else if (!string.IsNullOrWhiteSpace(txtVipName.Text.Trim()))
                        {
                            sechParam.querType = "name";
                            sechParam.querValue = txtVipName.Text.Trim();
                        }
                        else
                        {
                            sechParam.querValue = "";
                        }
                    }


                }));

                // The result is cached in the list field, so SelecVipItem can later look members
                // up by number without another query.
                list = bll.Select(sechParam).LstResult;

                //加载会员列表
                if (list != null && list.Count > 0)
                {
                    //查询会员信息返回（直接刷卡）
                    if (Find && EventResultVipInfo != null && list[0].is_valid)
                    {
                        // On a card read only the first match is passed back, and only while it
                        // is valid. An expired member is shown in the grid instead.
                        this.Invoke(new ThreadStart(() =>
                        {
                            if (IsMobile) EventResultVipInfo(list[0].vip_mobile);
                            else EventResultVipInfo(list[0].vip_no);
                            // The wait box is closed here and the form closes once the dialog
                            // loop has ended, so nothing below runs on a closing form.
                            CloseWait(frmwait);
                            // Clearing the field makes the CloseWait call in the finally block a
                            // no-op for this box.
                            frmwait = null;
                            // BeginInvoke queues the close, so this Invoke callback returns first
                            // and the worker can reach its finally block.
                            this.BeginInvoke(new ThreadStart(() => { this.Close(); }));
                        }));
                        return;
                    }

                    // The grid is rebuilt in the order of the list. Each row is addressed as the
                    // last row right after Rows.Add, which fills four columns per member.
                    dgvViplist.Invoke(new ThreadStart(() =>
                    {
                        dgvViplist.Rows.Clear();
                        foreach (vip_infoParam item in list)
                        {
                            dgvViplist.Rows.Add();
                            dgvViplist["colVipNo", dgvViplist.Rows.Count - 1].Value = item.vip_no;
                            dgvViplist["colVipType", dgvViplist.Rows.Count - 1].Value = item.viptype_name;
                            dgvViplist["colVipName", dgvViplist.Rows.Count - 1].Value = item.vip_name;
                            dgvViplist["colVipTel", dgvViplist.Rows.Count - 1].Value = item.vip_mobile;
                        }
                        // Shows the details of the currently selected row right after the fill,
                        // before any RowEnter from the user.
                        string strvipno = Utils.ToStringEx(dgvViplist["colVipNo", dgvViplist.SelectedRows[0].Index].Value);
                        SelecVipItem(strvipno);
                    }));
                }
                else if (list != null && list.Count <= 0)
                {
                    MessageBoxEx.Show(this, "查询无数据");
                }
                else
                {
                    MessageBoxEx.Show(this, "查询会员失败:可能服务查询失败");
                }
            }
            catch (Exception ex)
            {
                Log.WriteDebug(typeof(FrmVipQuery), ex);
            }
            finally
            {
                // Runs on every exit path, including the early return and exceptions. It stops the
                // watchdog on its next check and closes the wait box.
                query = true;
                CloseWait(frmwait);
            }
        }

        /// <summary>
        /// The last member matched by SelecVipItem. It is kept between calls, so a number with no
        /// match leaves the previous member in this field.
        /// </summary>
        vip_infoParam objvipinfo = null;
        /// <summary>
        /// 选择行后的具体的细节代码
        /// </summary>
        private void SelecVipItem(string strvipno)
        {
            // Linear search of the cached list for the first member whose vip_no equals the grid
            // value exactly.
            if (list != null && list.Count > 0)
            {
                foreach (vip_infoParam item in list)
                {
                    if (item.vip_no == strvipno)
                    {
                        objvipinfo = item;
                        break;
                    }
                }
                if (objvipinfo != null)
                {

                    lblVipno.Text = strvipno;
                    lblVipName.Text = objvipinfo.vip_name;
                    lblVipType.Text = objvipinfo.viptype_name;
                    lblVipMail.Text = objvipinfo.vip_email;
                    lblVipWx.Text = objvipinfo.vip_wx;
                    // The flag fields are compared with the string "1". Any other value, including
                    // null, shows "否".
                    lblIsSpare.Text = objvipinfo.is_spare == "1" ? "是" : "否";
                    // A null pub_date shows an empty date; otherwise the value is converted and
                    // formatted as year-month-day, for example "2020-03-05".
                    lblVipDate.Text = objvipinfo.pub_date == null ? "" : Utils.ToDateTimeEx(objvipinfo.pub_date).Value.ToString("yyyy-MM-dd");
                    // Points are shown with one decimal place, for example 12.34 becomes "12.3".
                    lblVipintegral.Text = Utils.ToDecimal(objvipinfo.vip_integral).ToString("0.0");
                    lblVipMobile.Text = objvipinfo.vip_mobile;
                    lblIsIntegral.Text = objvipinfo.is_integral == "1" ? "是" : "否";
                    // The balance shown is spare_amt plus totalgive_amt with two decimals, for
                    // example 100 and 20 give "120.00".
                    lblmoney.Text = Utils.ToDecimal(objvipinfo.spare_amt + (Convert.ToDecimal(objvipinfo.totalgive_amt))).ToString("0.00");//此处显示余额
                    // The status text set here ("正常" or "过期") is what dgvViplist_DoubleClick
                    // checks before returning a member.
                    if (objvipinfo.is_valid)
                    {
                        lbIs_Datevalid.ForeColor = Color.Black;
                        lbIs_Datevalid.Text = "正常";
                    }
                    else
                    {
                        lbIs_Datevalid.ForeColor = Color.FromArgb(50, 79, 79);
                        lbIs_Datevalid.Text = "过期";
                    }                   
                }
            }
        }

        /// <summary>
        /// 初始化书面
        /// </summary>
        private void ClerVipInfo()
        {
            // Blanks every detail label, including the status label, so a double-click on a row
            // with no match is refused.
            lblVipno.Text = "";
            lblVipName.Text = "";
            lblVipType.Text = "";
            lblVipMail.Text = "";
            lblVipWx.Text = "";
            lblVipDate.Text = "";
            lblVipintegral.Text = "";
            lblVipMobile.Text = "";
            lbIs_Datevalid.Text = "";
            lblIsIntegral.Text = "";
            lblmoney.Text = "";
            lblIsSpare.Text = "";
        }

        /// <summary>
        /// 关闭
        /// </summary>
        private void btnCloseFrm_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void FrmVipQuery_Load(object sender, EventArgs e)
        {
            // Shows the form before the card reader is set up, so the dialog is visible while
            // LoadCard connects.
            this.Show();
            ClerVipInfo();
            if (IsdgvClick)
            {
                // The double-click handler is attached only here, so a form built with false never
                // returns members by double-click.
                dgvViplist.DoubleClick += new EventHandler(dgvViplist_DoubleClick);
            }
            txtVipNo.Focus();
            txtVipNo.SelectAll();

            //启动加载读卡器
            LoadCard();

            // Autocomplete is built from the cached member list only when the local setting allows
            // it and the cache has been loaded.
            if (LocalConfig.IsVipAutoFinsh)
            {
                if (LastingData.AllVIPINFO != null)
                {
                    List<string> vipTels = new List<string>();
                    string vipTel = "";

                    foreach (vip_infoParam p in LastingData.AllVIPINFO)
                    {
                        // Each suggestion for the number box is the trimmed phone, or the mobile
                        // when the phone is blank. A null mobile becomes an empty string so
                        // AddRange gets no null entries.
                        vipTel = string.IsNullOrEmpty(p.vip_tel) ? "" : p.vip_tel.Trim();
                        if (vipTel == "")
                        {
                            vipTel = p.vip_mobile;
                        }
                        vipTels.Add(vipTel ?? "");
                    }

                    txtVipNo.AutoCompleteCustomSource.AddRange(vipTels.ToArray());
                    txtVipNo.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
                    txtVipNo.AutoCompleteSource = AutoCompleteSource.CustomSource;

                    // Name suggestions are added as stored, with no trimming or null handling.
                    txtVipName.AutoCompleteCustomSource.AddRange(LastingData.AllVIPINFO.Select(p => p.vip_name).ToArray());
                    txtVipName.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
                    txtVipName.AutoCompleteSource = AutoCompleteSource.CustomSource;
                }
            }
        }

        /// <summary>
        /// 获取字符串真实长度（汉字以两个字符计算）
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        private int GetLenght(string str)
        {
            if (str == null || str.Length == 0)
                return 0;
            // Each character above code 128 adds one extra unit. For example, "a中" has Length 2
            // and returns 3.
            int len = str.Length, templen = len;
            for (int i = 0; i < len; i++)
            {
                if ((int)str[i] > 128)
                    templen += 1;
            }
            return templen;
        }

        /// <summary>
        /// 按指定长度将字符串多余部分填补指定的字符串
        /// </summary>
        /// <param name="s">剩余部分填充的字符串</param>
        /// <param name="targetLenght">填充后的长度</param>
        /// <returns></returns>
        private string FillChar(string s, int targetLenght, char c)
        {
            string str = s;
            if (string.IsNullOrEmpty(s))
            {
                // An empty or null input returns targetLenght copies of c.
                return "".PadRight(targetLenght, c);
            }
            // The shortfall is measured in the units of GetLenght. For example, a target of 6 for
            // "a中" (3 units) appends 3 characters.
            int curLen = GetLenght(s);
            if (curLen < targetLenght)
            {
                int len = targetLenght - curLen;
                for (int i = 0; i < len; i++)
                {
                    str += " ";
                }
            }
            return str;
        }

        /// <summary>
        /// 按真实长度截取字符串（汉字以两个字符计算）
        /// </summary>
        public string Substring(string str, int len)
        {
            string str2 = "";

            if (string.IsNullOrEmpty(str) || str == "") return "";

            int iCount = 0;
            foreach (char strchar in str)
            {
                // A character above code 128 is counted once before the length check and once
                // after it, so it takes two units. For example, "ab中" with len 3 keeps "ab": when
                // 中 is reached the count is already 3.
                if (strchar > 128)
                {
                    iCount = iCount + 1;
                }
                if (iCount < len)
                {
                    str2 = str2 + strchar;
                }
                else
                {
                    break;
                }
                iCount++;
            }
            return str2;
        }

        /// <summary>
        /// 选择一行
        /// </summary>
        private void dgvViplist_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // The labels are cleared first, so a row whose number has no match in the list
                // shows no details instead of stale ones.
                ClerVipInfo();
                if (dgvViplist != null && dgvViplist.Rows.Count > 0)
                {
                    // The row is read by e.RowIndex, the row being entered, and not by the current
                    // selection. The type and name values are read but only the number is used.
                    string strvipno = Utils.ToStringEx(dgvViplist["colVipNo", e.RowIndex].Value);
                    string type = Utils.ToStringEx(dgvViplist["colVipType", e.RowIndex].Value);
                    string name = Utils.ToStringEx(dgvViplist["colVipName", e.RowIndex].Value);
                    SelecVipItem(strvipno);
                }
            }
            catch (Exception ex)
            {
                Log.WriteDebug(typeof(FrmVipQuery), ex);
            }
        }

        /// <summary>
        /// 重写键盘事件[F5/确定键查询]
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.F5:
                    // Both keys pass a non-null event argument, which makes btnQuery_Click run a
                    // normal search rather than a card search.
                    btnQuery_Click(null, e);
                    break;
                case Keys.Return://确定键
                    btnQuery_Click(null, e);
                    break;
                // All other keys fall through to the base form's handling.
                default:
                    base.OnKeyDown(e);
                    break;
            }
        }

        private void FrmVipQuery_KeyDown(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// 双击行事件
        /// </summary>
        private void dgvViplist_DoubleClick(object sender, EventArgs e)
        {

            // The member is returned only when its status label reads "正常", which SelecVipItem
            // sets for a valid member. The form closes even when no listener is attached.
            if (dgvViplist.SelectedRows.Count > 0)
            {
                if (lbIs_Datevalid.Text == "正常")
                {
                    if (EventResultVipInfo != null)
                    {
                        // The value comes from the selected row's grid cells, not from the cached
                        // list.
                        if (IsMobile) EventResultVipInfo(Utils.ToStringEx(dgvViplist.SelectedRows[0].Cells["colVipTel"].Value));
                        else EventResultVipInfo(Utils.ToStringEx(dgvViplist.SelectedRows[0].Cells["colVipNo"].Value));
                    }
                    this.Close();
                }
                else
                {
                    MessageBoxEx.Show("会员已过期无法使用！");
                }
            }
        }

        /// <summary>
        /// 打开数字键盘(会员编号)
        /// </summary>
        private void btnKeyVipNo_Click(object sender, EventArgs e)
        {
            ShowKeyBorard.ShowNum(this,txtVipNo);
        }

        Form keyFrom;
        /// <summary>
        /// 打开键盘(会员名称)
        /// </summary>
        private void btnKeyVipName_Click(object sender, EventArgs e)
        {
            // The keyboard form is kept so FormClosing can close it along with this form.
            keyFrom = ShowKeyBorard.ShowKeyborad(this, txtVipName, 0, 0);
        }

        /// <summary>
        /// 关闭打开的键盘
        /// </summary>
        private void FrmVipQuery_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Closing runs in this order: the on-screen keyboard, then the polling thread if
                // it is alive, then the static reader is released with Exit.
                ShowKeyBorard.CloseKeyBorad(keyFrom);
                if (thdFind != null && thdFind.IsAlive)
                {
                    thdFind.Abort();
                }
                if (cardop != null)
                {
                    cardop.Exit();
                    isConn = false;
                }
            }
            catch (ThreadAbortException) { }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmVipInfo), ex);
            }
        }

        /// <summary>
        /// 初始化读卡器
        /// </summary>
        private void LoadCard()
        {
            try
            {
                // The reader is set up only when Config.xml loads, has setupOpSet and has a
                // non-zero CardMold. Otherwise the reader status labels stay hidden.
                PosConfig posCfg = MILELOR.Utility.Xml.LoadCoinfig<PosConfig>("Config.xml");
                if (posCfg != null && posCfg.setupOpSet != null && posCfg.setupOpSet.CardMold != 0)
                {
                    // The stored card password is passed through IOEDString.Out with a fixed key
                    // before it is handed to Connect.
                    string pwd = BizSystem.GetValue("CardCheckPwd", false);

                    pwd = MILELOR.Utility.IOEDString.Out(pwd, "YOUR_CARD_PWD_KEY");

                    CardMolds mold;
                    CardPortType portType;
                    // The reader model and port type are both derived from the loaded
                    // configuration.
                    CardOpt.GetMoldAndPortType(posCfg, out mold, out portType);

                    // The connection uses the static cardop, so every instance of this form shares
                    // one reader object.
                    BizResult ret = cardop.Connect(mold, portType, pwd, 9600, 1);
                    if (ret.bResult)
                    {
                        lblCardState.Text = "已连接";
                        isConn = true;

                        //启动会员查询线程
                        thdFind = new Thread(FidCard);
                        thdFind.IsBackground = true;
                        // The reader is passed as the thread argument; FidCard casts it back to
                        // CardOpt.
                        thdFind.Start(cardop);
                    }
                    else
                    {
                        lblCardState.Text = "未连接";
                        isConn = false;
                    }
                    // The status labels are shown whether or not the connection succeeded, with
                    // the text set above.
                    lblCardTile.Visible = true;
                    lblCardState.Visible = true;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmVipInfo), ex);
            }
        }

        private void ReadCardData(BizResult ret)
        {
            try
            {
                // Called from the polling thread, so the card data is handled on the UI thread
                // through Invoke.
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

        private void GetCardData(BizResult ret)
        {
            try
            {
                if (ret != null)
                {
                    if (ret.bResult)
                    {
                        string str = ret.oResult.ToString();
                        // The data must contain a comma and be at least 16 characters long. Only
                        // the first 16 characters are used: for example, "12345,ABCDEFGHIJ" gives
                        // company id "12345" and card "ABCDEFGHIJ".
                        if (!string.IsNullOrEmpty(str) && str.Split(',').Length > 1 && str.Length > 15)
                        {
                            str = str.Substring(0, 16);
                            string[] strNos = str.Split(',');
                            string softId = strNos[0];
                            // Whitespace and trailing NUL characters are stripped from the card
                            // number.
                            string vipCard = strNos[1].Trim().TrimEnd('\0');

                            // The card is used only when its company id matches this
                            // installation's softId as a string.
                            if (softId == Utils.ToStringEx(SysParam.softId))
                            {
                                txtVipNo.Invoke(new ThreadStart(() =>
                                {
                                    txtVipNo.Text = vipCard;
                                    // Both arguments are null, so btnQuery_Click runs a card
                                    // search. That search can pass back the first valid member and
                                    // close the form.
                                    btnQuery_Click(null, null);
                                }));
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
                        // A failed read shows the reader's error message.
                        MessageBoxEx.Show(this, ret.errMsg);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmVipInfo), ex);
            }
        }

        private void FidCard(object obj)
        {
            try
            {
                CardOpt op = (CardOpt)obj;
                while (true)
                {
                    // The reader is polled every 200 ms.
                    Thread.Sleep(200);

                    if (op.FindCard())
                    {
                        BizResult ret = op.ReadData();
                        op.BreakCardOp();
                        ReadCardData(ret);
                        // The loop ends after the first card is found, so this thread reads one
                        // card per form instance.
                        break;
                    }
                }
            }
            catch (ThreadAbortException) { }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmVipInfo), ex);
            }
        }
    }
}
