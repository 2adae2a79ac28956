/*
 * A table-picking dialog for five modes: changing a table, moving dishes, choosing banquet tables,
 * adding banquet tables, and booking. The constructor stores the source table and a mode string.
 * Load turns that mode into a title, a query type, button text, and flags for multi-select and
 * table info. It then wires BizDesk's area and paging events, binds the area bar and the table
 * panel, and pre-checks the tables listed in m_listCheckNo. The OK button reads the checked
 * UserItem controls in pnlDesk: change mode calls the service, move mode hands off to FrmTurnDesk,
 * and the other modes fill the public list and close with OK. Callers set the public fields before
 * showing the form, since Load and the OK handler read them.
 */
using MILELOR.Food.ControlEx;
using MILELOR.Food.POS.BLL;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MILELOR.Food.Model;
using MILELOR.SrvProxy;
using MILELOR.Food.Model.DeskBooking;

namespace MILELOR.Food.POS
{
    public partial class FrmChangeDesk : MILELOR.Food.POS.Base.FormBase
    {
        /// <summary>
        /// Source table passed by the caller. It is compared with the picked table to block
        /// choosing the same table, and in move mode it supplies the main table, sheet and sign
        /// time copied onto the target.
        /// </summary>
        private bi_deskroom_statusParam deskroomStatusParam;
        /// <summary>
        /// Filled by the OK button in open, add and BookDesk modes with the DeskInfo of the checked
        /// tables, for the caller to read after DialogResult OK.
        /// </summary>
        public List<bi_deskroom_statusParam> list = new List<bi_deskroom_statusParam>();
        /// <summary>
        /// Mode string, matched with case-sensitive Equals against "chang", "turn", "open", "add"
        /// and "BookDesk". Any other value leaves the title, query type and button text as the
        /// designer set them, and the OK button then does nothing after its shared checks.
        /// </summary>
        private string type;
        /// <summary>
        /// Passed on to FrmTurnDesk, and written as power_id in the change-table log.
        /// </summary>
        public string AuthUserId = string.Empty;
        /// <summary>
        /// Load overwrites the constructor value for every known mode. It is then passed to
        /// InitDeskRoom to allow checking several tables.
        /// </summary>
        bool isMoreCheck = false;
        /// <summary>
        /// Applied only once, by SetDetaultCheckedDesk at the end of Load, by matching
        /// DeskInfo.dr_no.
        /// </summary>
        public List<string> m_listCheckNo = new List<string>();//开台时传入设置初始化选中的桌台
        /// <summary>
        /// 预定的桌台
        /// </summary>
        private bi_bookingdesk_masterParam _BookdeskMaster;
        /// <summary>
        /// Used only in BookDesk mode: a checked table booked under a different sheet_no is
        /// rejected. When this is null, that mode skips the booking check.
        /// </summary>
        public bi_bookingdesk_masterParam m_BookdeskMaster
        {
            get { return _BookdeskMaster; }
            set { _BookdeskMaster = value; }
        }
        /// <summary>
        /// 桌台查询类型
        /// </summary>
        MILELOR.Food.Model.PosQueryType posQueryType;
        /// <summary>
        /// Only stores the arguments. All binding waits for Load, so the caller can set the public
        /// fields between construction and showing the form.
        /// </summary>
        public FrmChangeDesk(bi_deskroom_statusParam _deskroomStatusParam, string _type, bool isMoreCheck = false)
        {
            InitializeComponent();
            this.deskroomStatusParam = _deskroomStatusParam;
            this.type = _type;
            this.isMoreCheck = isMoreCheck;
        }
        /// <summary>
        /// 桌台类型
        /// </summary>
        private int iDeskPageIndex = 1;
        private int iDeskType = 1;

        /// <summary>
        /// Builds area buttons into pnlNav and table items into pnlDesk, and raises the area-click
        /// and paging events handled below.
        /// </summary>
        BizDesk bizDesk = new BizDesk();

        /// <summary>
        /// Current (main) table number. It is shown in the label, passed to every BindDeskRoom
        /// call, and left out of the list in open and add modes.
        /// </summary>
        public string deskNo = string.Empty;
        public string deskName = string.Empty;
        /// <summary>
        /// Written as sheet_no in the operation logs.
        /// </summary>
        public string sheetNo = string.Empty;
        /// <summary>
        /// Copied into Mastermainsign_time of the source table when changing tables.
        /// </summary>
        public string sign_time = string.Empty;
        bool isShowDeskInfo = false;//桌位搜索后是否显示桌台信息
        public string new_deskNo = string.Empty;//换码时返回的新桌号
        /// <summary>
        /// Empty until an area button is clicked, so table paging before that binds with an empty
        /// area, as Load does.
        /// </summary>
        public string nav_tag = string.Empty;//区域标识
        /// <summary>
        /// Each mode sets the query type, whether table info shows, and single or multi-select
        /// before any binding, because the binding calls below read those fields.
        /// SetDetaultCheckedDesk must run last, because it searches the UserItem controls that
        /// BindDeskRoom has just put in pnlDesk.
        /// </summary>
        private void FrmChangeDesk_Load(object sender, EventArgs e)
        {
            if (type.Equals("chang"))
            {
                lblTitle.Text = "换台";
                this.posQueryType = MILELOR.Food.Model.PosQueryType.OpenDesk;
                isShowDeskInfo = true;//换台模式下，需显示桌台信息界面
                btnOk.ButtonText = "换台到目标桌";
                // Change mode picks exactly one target, so multi-select is forced off.
                isMoreCheck = false;
            }
            else if (type.Equals("turn"))
            {
                lblTitle.Text = "移菜";
                this.posQueryType = MILELOR.Food.Model.PosQueryType.TurnDesk;
                isShowDeskInfo = false;
                btnOk.ButtonText = "移菜到目标桌";
                isMoreCheck = false;
            }
            else if (type.Equals("open"))
            {
                lblTitle.Text = "宴席选台";
                this.posQueryType = MILELOR.Food.Model.PosQueryType.OpenDesk;
                isShowDeskInfo = false;//宴席搜索不需要
                btnOk.ButtonText = "确定";
                // Banquet selection lets several tables be checked and skips the table-info view.
                isMoreCheck = true;
            }
            else if (type.Equals("add"))
            {
                lblTitle.Text = "宴席加台";
                this.posQueryType = MILELOR.Food.Model.PosQueryType.OpenDesk;
                isShowDeskInfo = true;
                btnOk.ButtonText = "确定";
                isMoreCheck = true;
            }
            else if (type.Equals("BookDesk"))//预定
            {
                lblTitle.Text = "预定桌台";
                this.posQueryType = MILELOR.Food.Model.PosQueryType.BookDesk;
                isShowDeskInfo = true;//需显示桌台信息界面
                btnOk.ButtonText = "确定";
                isMoreCheck = true;
                // Booking has no single current table, so the label is hidden. Its text is still
                // set below.
                lbldesk.Visible = false;
            }
            lbldesk.Text = string.Format("当前桌台:{0}({1})", deskNo, deskName);
            bizDesk.NavClick += new Action<object, EventArgs>(bizDesk_NavClick);//区域切换
            bizDesk.NextNavPage += new Action<int>(bizNavDesk_PageChg);//区域切换翻页事件

            bizDesk.NextPage += new Action<int>(bizDesk_DeskPageChg);//桌台切换翻页事件

            bizDesk.InitNav(pnlNav);//初始化区域信息
            // The area bar is always bound with PosQueryType.Default, whatever the mode.
            bizDesk.BindNav(pnlNav, MILELOR.Food.Model.PosQueryType.Default, iDeskPageIndex);

            bizDesk.InitDeskRoom(pnlDesk, isMoreCheck);
            // First binding uses an empty area and the page index, which is still 1 here.
            bizDesk.BindDeskRoom(pnlDesk, posQueryType, deskNo, isShowDeskInfo, string.Empty, iDeskPageIndex);

            SetDetaultCheckedDesk();
        }
        private void bizNavDesk_PageSize(int obj)
        {
            iDeskType = obj;
        }

        private void bizDesk_NavClick(object sender, EventArgs e)
        {
            iDeskType = 1;
            // The sender must be a BtnState whose Tag is not null. Its text becomes the area
            // filter for later table paging.
            this.nav_tag = (((BtnState)sender).Tag).ToString();
            // Switching area always shows page 1 and hides table info. It does not reset
            // iDeskPageIndex; later table paging binds the page it goes to in this area (nav_tag).
            this.bizDesk.BindDeskRoom(this.pnlDesk, posQueryType, deskNo, false, ((BtnState)sender).Tag.ToString(), 1);
        }
        /// <summary>
        /// 下一页桌台
        /// </summary>
        /// <param name="obj"></param>
        private void bizDesk_DeskPageChg(int obj)
        {
            // iDeskPageIndex is also written by area-bar paging, so both pagers share one page
            // number.
            this.iDeskPageIndex = obj;
            // Passes nav_tag as the area, so paging keeps the selected area.
            this.bizDesk.BindDeskRoom(this.pnlDesk, posQueryType, deskNo, isShowDeskInfo, this.nav_tag, this.iDeskPageIndex);
        }

        /// <summary>
        /// Closing without setting DialogResult makes a modal caller see Cancel.
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// 换台
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bntChangeDesk_Click(object sender, EventArgs e)
        {
            // Shared OK handler. It first takes the checked table through GetSelDeskInfo, then
            // rejects banquet tables (main_flag "2" or "3") in every mode, then branches by mode.
            bi_deskroom_statusParam _deskroomParam = new bi_deskroom_statusParam();
            bi_deskroom_statusParam resultParam = new bi_deskroom_statusParam();
            BizResult _result = new BizResult();

            // When several tables are checked, this is the last one found, and the main_flag check
            // below looks at that table only. A null here also follows the booking warnings shown
            // inside GetSelDeskInfo, so two messages appear.
            resultParam = GetSelDeskInfo();//获取选中的桌台数据
            if (resultParam == null)
            {
                MessageBoxEx.Show("请选择桌台");
                return;
            }
            // Set before the banquet and same-table checks, so it keeps the pick even when the
            // click is then rejected.
            this.new_deskNo = resultParam.dr_no;//记录选择的桌号用于宴席下单添加菜品
            if (resultParam.main_flag == "2" || resultParam.main_flag == "3")
            {
                MessageBoxEx.Show("不能选择宴席桌,请选择其他桌台");
                return;
            }
            if (type.Equals("chang"))//换台
            {
                // Same table means the same dr_no, whatever the names.
                if (deskroomStatusParam.dr_no == resultParam.dr_no)
                {
                    MessageBoxEx.Show("不能换到同一桌台,请选择其他桌台");
                    return;
                }
                else
                {
                    // Any answer other than OK leaves every field untouched and the dialog open
                    // for another pick.
                    if (MessageBoxEx.ShowQuestion("确定要把桌台 [" + deskroomStatusParam.dr_name + "] 更换到桌台 [" + resultParam.dr_name + "] 吗？") == DialogResult.OK)
                    {
                        _deskroomParam = deskroomStatusParam;
                        // Snapshot for the failure branch. softid and Man are not in it and keep
                        // their new values after a failure.
                        var oldMaindrNo = _deskroomParam.maindr_no;
                        var oldDrNo = _deskroomParam.dr_no;
                        var oldDrName = _deskroomParam.dr_name;
                        var oldDrMemo = _deskroomParam.dr_memo;
                        var oldSignTime = _deskroomParam.Mastermainsign_time;
                        var oldDrLock = _deskroomParam.dr_lock;
                        var oldChangeMemo = _deskroomParam.change_memo;
                        var oldBizType = _deskroomParam.bizType;
                        _deskroomParam.change_memo = string.Format("原台[{0}]更换到[{1}]", deskroomStatusParam.dr_name, resultParam.dr_name);
                        _deskroomParam.softid = SysParam.softId;
                        // Mutates the caller's deskroomStatusParam in place, because
                        // _deskroomParam is the same object. After a successful move the caller's
                        // object holds the target table's dr_no and name, and the old table number
                        // survives only in maindr_no. On failure the old values are put back.
                        _deskroomParam.Man = SysParam.operId;
                        // Example: moving from table A01 to B02 sends maindr_no A01, dr_no B02,
                        // the target's name and memo, and dr_lock "1".
                        _deskroomParam.maindr_no = _deskroomParam.dr_no;
                        _deskroomParam.dr_no = resultParam.dr_no;
                        _deskroomParam.dr_name = resultParam.dr_name;
                        _deskroomParam.dr_memo = resultParam.dr_memo;
                        _deskroomParam.Mastermainsign_time = sign_time;
                        _deskroomParam.dr_lock = "1";
                        _deskroomParam.earnest_amt = deskroomStatusParam.earnest_amt;

                        _deskroomParam.bizType = MILELOR.Food.Model.BizType.ChangeDesk;

                        // Runs only after the user confirms. On failure the dialog stays open and
                        // deskroomStatusParam gets its previous values back.
                        _result = PosProxy.WebRequest(pubQueryModel.Changedesk, _deskroomParam);

                        if (_result.bResult)
                        {
                            // The log text is the change_memo built above, naming both tables.
                            BizLog.AddOperLog(new MILELOR.Food.Model.pos_log() { oper_type = ((int)EOperType.ChangeDesk).ToStringEx(), sheet_no = this.sheetNo, power_id = this.AuthUserId, oper_txt = _deskroomParam.change_memo });
                            MessageBoxEx.Show("换台成功");
                            this.DialogResult = DialogResult.OK;
                            this.Close();
                        }
                        else
                        {
                            _deskroomParam.maindr_no = oldMaindrNo;
                            _deskroomParam.dr_no = oldDrNo;
                            _deskroomParam.dr_name = oldDrName;
                            _deskroomParam.dr_memo = oldDrMemo;
                            _deskroomParam.Mastermainsign_time = oldSignTime;
                            _deskroomParam.dr_lock = oldDrLock;
                            _deskroomParam.change_memo = oldChangeMemo;
                            _deskroomParam.bizType = oldBizType;
                            MessageBoxEx.Show("换台失败，错误原因：" + _result.errMsg);
                        }
                    }
                }
            }
            else if (type.Equals("turn"))//移菜
            {
                if (deskroomStatusParam.dr_no == resultParam.dr_no)
                {
                    MessageBoxEx.Show("不能选择同一桌台,请选择其他桌台");
                    return;
                }
                else
                {
                    // These writes go straight into the DeskInfo held by the checked UserItem,
                    // because GetSelDeskInfo returns that object itself. FrmTurnDesk gets the
                    // source through them.
                    resultParam.maindr_no = deskroomStatusParam.dr_no;
                    resultParam.mainsheet_no = deskroomStatusParam.sheet_no;
                    resultParam.mainsign_time = deskroomStatusParam.sign_time;

                    FrmTurnDesk turnDesk = new FrmTurnDesk(deskroomStatusParam.dr_name, resultParam);
                    turnDesk.AuthUserId = this.AuthUserId;
                    turnDesk.ShowDialog();
                    // If FrmTurnDesk is not confirmed, this dialog stays open.
                    if (turnDesk.DialogResult == DialogResult.OK)
                    {
                        this.DialogResult = DialogResult.OK;
                        this.Close();
                    }
                }
            }
            else if (type.Equals("open"))//开台
            {
                // Collects every checked table except the main one. No service call or log happens
                // in this mode; the caller reads list.
                foreach (var con in this.pnlDesk.Controls)
                {
                    if (con is UserItem)
                    {
                        if (((UserItem)con).Checked)
                        {
                            if (((UserItem)con).DeskInfo.dr_no != deskNo)//排除主桌
                            {
                                bi_deskroom_statusParam _deskparam = ((UserItem)con).DeskInfo;
                                list.Add(_deskparam);
                            }
                        }
                    }
                }
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            else if (type.Equals("add"))//宴席加台
            {
                foreach (var con in this.pnlDesk.Controls)
                {
                    if (con is UserItem)
                    {
                        if (((UserItem)con).Checked)
                        {
                            if (((UserItem)con).DeskInfo.dr_no != deskNo)//排除主桌
                            {
                                bi_deskroom_statusParam _deskparam = ((UserItem)con).DeskInfo;
                                list.Add(_deskparam);
                            }
                        }
                    }
                }
                // Unlike open mode, adding tables writes an Open_Add log naming the main table.
                BizLog.AddOperLog(new MILELOR.Food.Model.pos_log() { oper_type = ((int)EOperType.Open_Add).ToStringEx(), sheet_no = this.sheetNo, oper_txt = "宴席主桌：" + deskNo });
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            else  if (type.Equals("BookDesk"))//预定
            {
                // Booking keeps every checked table, with no main-table exclusion.
                foreach (var con in this.pnlDesk.Controls)
                {
                    if (con is UserItem)
                    {
                        if (((UserItem)con).Checked)
                        {
                            bi_deskroom_statusParam _deskparam = ((UserItem)con).DeskInfo;
                            list.Add(_deskparam);
                        }
                    }
                }
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }
        /// <summary>
        /// 获取选中的桌台数据
        /// </summary>
        /// <returns></returns>
        private bi_deskroom_statusParam GetSelDeskInfo()
        {
            // Stays null when nothing is checked. The loop runs to the end, so with several
            // checked tables the last in Controls order wins. Any table that fails the booking
            // rules returns null at once.
            bi_deskroom_statusParam resultParam = null;
            foreach (Control con in this.pnlDesk.Controls)
            {
                if (con is UserItem)
                {
                    if (((UserItem)con).Checked)
                    {
                        #region 是否在预定时间范围内
                        //不是预定订台
                        if (!string.IsNullOrWhiteSpace(type) && type != "BookDesk")
                        {
                            if (((UserItem)con).BookdeskMaster != null && !string.IsNullOrWhiteSpace(((UserItem)con).BookdeskMaster.sheet_no))
                            {
                                MessageBoxEx.Show("不能选择在预定时间内的桌台\n\r请重新选择！");
                                return null;
                            }
                        }
                            //预定桌台时 选择已经预定的桌台
                        else if (type == "BookDesk")
                        {
                            if (((UserItem)con).BookdeskMaster != null && !string.IsNullOrWhiteSpace(((UserItem)con).BookdeskMaster.sheet_no) && m_BookdeskMaster != null)
                            {
                                // In booking mode, tables already booked under the same sheet as
                                // m_BookdeskMaster pass. Only another sheet's booking blocks them.
                                if (m_BookdeskMaster.sheet_no != ((UserItem)con).BookdeskMaster.sheet_no)
                                {
                                    string strMessage = "";
                                    // The message stays empty when the item has no DeskInfo.
                                    if (((UserItem)con).DeskInfo != null)
                                    {
                                        strMessage = string.Format("不能选择在预定时间内的桌台：{0}\n\r请重新选择！", ((UserItem)con).DeskInfo.dr_name);
                                    }
                                    MessageBoxEx.Show(strMessage);
                                    return null;
                                }
                            }
                        }
                        #endregion

                        resultParam = ((UserItem)con).DeskInfo;

                    }
                }
            }
            return resultParam;
        }
        /// <summary>
        /// Area-bar paging rebinds only the area buttons, always with the Default query type.
        /// </summary>
        private void bizNavDesk_PageChg(int obj)
        {
            this.iDeskPageIndex = obj;
            this.bizDesk.BindNav(this.pnlNav, MILELOR.Food.Model.PosQueryType.Default, this.iDeskPageIndex);
        }
        /// <summary>
        /// 默认选中的桌台
        /// </summary>
        public void SetDetaultCheckedDesk()
        {
            #region 默认选中的桌台
            try
            {
                // A null or empty list means nothing is pre-checked.
                if (m_listCheckNo == null || !(m_listCheckNo.Count > 0))
                {
                    return;
                }
                // For each number, every control is scanned. Numbers with no matching table on the
                // bound page are ignored, and duplicates just check the same item again.
                for (int i = 0; i < m_listCheckNo.Count; i++)
                {
                    string dr_no = m_listCheckNo[i];
                    foreach (Control con in this.pnlDesk.Controls)
                    {
                        if (con != null && con is UserItem)
                        {
                            UserItem user = (UserItem)con;
                            if (user != null && user.DeskInfo!=null )
                            {
                                if (((UserItem)con).DeskInfo.dr_no == m_listCheckNo[i])
                                {
                                    ((UserItem)con).Checked = true;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged, so Load still finishes and the form opens without the
                // default checks.
                Log.WriteLog(this.GetType(), "默认选择传入的桌台异常：" + ex.ToString());
            }
            #endregion
        }


    }
}
