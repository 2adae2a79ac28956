/*
 * Runs a two-page reservation screen: one page enters or edits a table booking, the other lists
 * bookings and opens, voids, deletes or books dishes for them. The entry page keeps the booking
 * being edited in m_Desk_Master (null for a new one) and its desks in m_lstDeskDetail;
 * btnSave_Click validates, checks for an 80-minute desk clash through CheckDeskTimeConflict, saves
 * through SaveMasterData and reloads the stored record. The query page fetches every match into
 * m_lstQueryMaster and shows it eight rows per page. Each grid selection loads that booking's
 * desks into m_LstQueryDetail, which the desk panel, desk opening and dish booking all read.
 * Opening either starts each desk separately or starts one main desk with child desks, then writes
 * status "1" back to the booking. Operchar picks which fields RefreshConrol unlocks, and code that
 * rebinds the grid detaches SelectionChanged and then calls that handler itself.
 */
using MILELOR.Food.ControlEx;
using MILELOR.Food.Model;
using MILELOR.Food.Model.DeskBooking;
using MILELOR.Food.Model.Static;
using MILELOR.Food.POS.BLL;
using MILELOR.Food.POS.ResourcesEx.Properties;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;

namespace MILELOR.Food.POS
{
    /// <summary>
    /// 预约桌台录入界面
    /// </summary>
    public class FrmDeskBooking : MILELOR.Food.POS.Base.FormBase
    {
        public FrmDeskBooking()
            : base()
        {
            // InitializeComponent must run first, because the lines after it change controls that
            // it creates and settings that it assigns.
            InitializeComponent();
            // Overrides the designer's tab sizing: a fixed item size with width 0 and height 1,
            // drawn as flat buttons, leaves the page headers practically invisible, so pages
            // change only through btnTabBook and btnTabQuery.
            this.tabBookDesk.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.tabBookDesk.ItemSize = new Size(0, 1);
            this.tabBookDesk.Appearance = TabAppearance.FlatButtons;
            // With AutoGenerateColumns off, the grid shows only the designer columns, and those
            // bind by DataPropertyName to the booking fields.
            this.dgvBookDesk.AutoGenerateColumns = false;
        }

        #region 全局变量
        /// <summary>
        /// Edit mode read by RefreshConrol: 'A' after starting a new booking and 'E' after loading
        /// or saving one. The starting 'V' matches no case label, so RefreshConrol would use its
        /// default branch for it.
        /// </summary>
        char Operchar = 'V';
        /// <summary>
        /// Business objects for booking records and for desk state; bizDesk does the lock check,
        /// the desk opening and the section lookup when a booking's desks are opened.
        /// </summary>
        BLL.BizDeskBooking bizDeskBook = new BLL.BizDeskBooking();
        BLL.BizDesk bizDesk = new BLL.BizDesk();
        /// <summary>
        /// Payment id that FrmPayScan returns after a successful deposit payment; it is reset to
        /// empty whenever a payment is cancelled or throws.
        /// </summary>
        String transNo
        {
            get; set;
        }
        /// <summary>
        /// Booking loaded into the entry page. A null value marks a new booking: btnSave_Click then
        /// sends the sheet number "99999999", and RefreshConrol's 'E' branch unlocks all fields.
        /// ClearTabAddData sets it to null during Load, so the instance created here is replaced
        /// before any user action.
        /// </summary>
        MILELOR.Food.Model.DeskBooking.bi_bookingdesk_masterParam m_Desk_Master = new Model.DeskBooking.bi_bookingdesk_masterParam();
        /// <summary>
        /// Desks chosen for the booking on the entry page. btnSelDr_Click replaces the list after
        /// the picker, btnEdit_Click and a successful save reload it from the server, and
        /// btnSave_Click refuses to save while it is empty.
        /// </summary>
        List<MILELOR.Food.Model.DeskBooking.bi_cmpy_masterParam> m_lstDeskDetail = new List<MILELOR.Food.Model.DeskBooking.bi_cmpy_masterParam>();
        /// <summary>
        /// Full result of the last query. BindMasterData pages it in memory, and the delete, open
        /// and dish-booking handlers look bookings up in it by sheet number. It is null after an
        /// empty or failed query.
        /// </summary>
        List<MILELOR.Food.Model.DeskBooking.bi_bookingdesk_masterParam> m_lstQueryMaster = new List<MILELOR.Food.Model.DeskBooking.bi_bookingdesk_masterParam>();
        /// <summary>
        /// Desks of the row currently selected in the grid, filled by dgvBookDesk_SelectionChanged.
        /// Opening desks and booking dishes work on this list, so it must hold the selected row's
        /// desks before those buttons run.
        /// </summary>
        List<MILELOR.Food.Model.DeskBooking.bi_cmpy_masterParam> m_LstQueryDetail = new List<MILELOR.Food.Model.DeskBooking.bi_cmpy_masterParam>();

        /// <summary>
        /// Pay-way code that is shown in cmbPayWay and copied into the booking on save. The payment
        /// buttons set their own code before saving and put "100" back when a payment is cancelled
        /// or fails.
        /// </summary>
        public string payWay = "100";
        /// <summary>
        /// Paging state for the query grid. The index starts at 1, BindMasterData recomputes the
        /// page count as the result size divided by MasterPageSize rounded up, and eight bookings
        /// show per page.
        /// </summary>
        public int MasterPageIndex = 1;
        int MasterPageCount = 1;
        int MasterPageSize = 8;


        /// <summary>
        /// 已经选择的桌台号
        /// </summary>
        public System.Collections.Generic.List<string> ListDeskNo = new List<string>();
        #endregion

        #region PosForm事件方法
        /// <summary>
        /// 窗体加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmDeskBooking_Load(object sender, EventArgs e)
        {

            // The hour and minute validators are detached while the pages are reset, so filling
            // those boxes from code raises no range messages. ClearTabAddData also detaches and
            // reattaches them around its own assignments.
            this.txtHour.TextChanged -= txtHour_TextChanged;
            this.txtMin.TextChanged -= txtMin_TextChanged;
            ClearTabAddData();
            ClearTabQueryData();
            InitControlData();
            this.txtHour.TextChanged += txtHour_TextChanged;
            this.txtMin.TextChanged += txtMin_TextChanged;
            // Every editable entry box sends its focus to TextBox_Enter, which points the
            // on-screen keyboard at that box.
            txtName.Enter += TextBox_Enter;
            txtMobile.Enter += TextBox_Enter;
            txtPeopleNums.Enter += TextBox_Enter;
            txtEarnest_amt.Enter += TextBox_Enter;
            txtMemo.Enter += TextBox_Enter;
            txtHour.Enter += TextBox_Enter;
            txtMin.Enter += TextBox_Enter;
            txtreserve_min.Enter += TextBox_Enter;
            txtDrName.Enter += TextBox_Enter;

        }

        /// <summary>
        /// 预定TAB
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnTabBook_Click(object sender, EventArgs e)
        {
            // Starts a new booking: clears the entry page, switches to 'A' mode and resets the pay
            // way, because an earlier payment attempt may have left cmbPayWay on another code.
            this.tabBookDesk.SelectedTab = this.tabAdd;
            ClearTabAddData();
            Operchar = 'A';
            RefreshConrol();
            payWay = "100";
            cmbPayWay.SelectedValue = payWay;
        }

        private void btnTabQuery_Click(object sender, EventArgs e)
        {
            // Showing the query page reruns the search with the current filters. btnQuery_Click
            // ignores its arguments, so nulls are passed.
            this.tabBookDesk.SelectedTab = this.tabQuery;
            btnQuery_Click(null, null);
        }

        /// <summary>
        /// 取消
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // InitializeComponent also wires this handler to the title bar's close button.
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Close();
        }


        /// <summary>
        /// 选择桌台按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSelDr_Click(object sender, EventArgs e)
        {
            try
            {
                // ListDeskNo is rebuilt from the desks already chosen and handed to the picker, so
                // the picker can open with the current selection marked.
                if (ListDeskNo != null) ListDeskNo.Clear();
                string DrName = "";
                if (m_lstDeskDetail != null && m_lstDeskDetail.Count > 0)
                {
                    for (int i = 0; i < m_lstDeskDetail.Count; i++)
                    {
                        string dr_no = m_lstDeskDetail[i].dr_no;
                        ListDeskNo.Add(dr_no);
                        DrName = DrName + dr_no + "、";
                    }
                }

                // The picker receives m_Desk_Master, which is null for a new booking. Only an OK
                // result changes anything; any other result leaves the desks and the text
                // unchanged.
                FrmChangeDesk fd = new FrmChangeDesk(null, "BookDesk", true);
                fd.m_listCheckNo = ListDeskNo;
                fd.m_BookdeskMaster = m_Desk_Master;
                fd.ShowDialog();

                if (fd.DialogResult == System.Windows.Forms.DialogResult.OK)
                {
                    // The old text is kept so that a refused choice can restore it; txtDrName is
                    // then cleared and rebuilt desk by desk below.
                    string oldDrName = this.txtDrName.Text;
                    this.txtDrName.Text = string.Empty;
                    if (fd.list != null && fd.list.Count > 0)
                    {
                        List<Model.DeskBooking.bi_cmpy_masterParam> lstNewDetail = new List<Model.DeskBooking.bi_cmpy_masterParam>();
                        for (int i = 0; i < fd.list.Count; i++)
                        {
                            MILELOR.Food.Model.bi_deskroom_statusParam deskmodel = fd.list[i];
                            #region 阴影处理
                            //阴影处理
                            if (deskmodel.desk_status == "BC" ||
                                deskmodel.desk_status == "FC" ||
                                deskmodel.desk_status == "JC")
                            {
                                //获取预约时间
                                string Time = DateTimeArrive.Value.ToString("yyyy-MM-dd");
                                // Builds the arrival time from the picker's date plus the hour and
                                // minute boxes; "18" and "30" give 18:30 on the picked day. A desk
                                // in one of the listed states is refused only when that time lies
                                // strictly between now and 80 minutes ahead: 45 minutes ahead is
                                // refused, while 80 minutes or more, or a time already past, is
                                // accepted. Text that cannot be parsed throws and ends in the
                                // catch below.
                                Time = Time + " " + txtHour.Text + ":" + txtMin.Text;
                                DateTime dt2 = Convert.ToDateTime(Time);
                                //判断时间相差小于80分钟
                                System.TimeSpan ts = dt2 - System.DateTime.Now;
                                if (ts.TotalMinutes < 80 &&
                                    ts.TotalMinutes > 0)
                                {
                                    MessageBoxEx.Show(this, "该桌台：" + deskmodel.dr_no + "\n在预定时间内已被占用，请重新选择桌台！");
                                    txtDrName.Text = oldDrName;
                                    // Returning here keeps the previous desks in m_lstDeskDetail,
                                    // and the desk name box shows them again.
                                    return;
                                }
                            }
                            #endregion

                            // Desk names are joined with "、", and each group of four starts on a
                            // new line, because the prefix goes before indexes 0, 4, 8 and so on.
                            // For five desks A to E the text is "\n\r、A、B、C、D\n\r、E"; the two
                            // trims below then strip the leading line break and the leading "、".
                            if (i % 4 == 0) this.txtDrName.Text += "\n\r";
                            this.txtDrName.Text += "、" + deskmodel.dr_name;
                            MILELOR.Food.Model.DeskBooking.bi_cmpy_masterParam bookDeskDetail = new MILELOR.Food.Model.DeskBooking.bi_cmpy_masterParam();
                            // Each new detail row takes the software and branch ids from SysParam
                            // and the desk's number, name and type from the picker's row.
                            bookDeskDetail.softid = MILELOR.Food.Model.SysParam.softId;
                            bookDeskDetail.branch_jg = MILELOR.Food.Model.SysParam.BranchNo;
                            bookDeskDetail.dr_no = deskmodel.dr_no;
                            bookDeskDetail.dr_name = deskmodel.dr_name;
                            bookDeskDetail.drtype_no = deskmodel.drtype_no;
                            // Ties the detail to the sheet being edited. For a new booking
                            // m_Desk_Master is null and sheet_no stays unset on this row.
                            if (m_Desk_Master != null) bookDeskDetail.sheet_no = m_Desk_Master.sheet_no;
                            lstNewDetail.Add(bookDeskDetail);
                        }
                        // The stored list is swapped only after every chosen desk has passed the
                        // check, so a refusal keeps the earlier desks intact.
                        m_lstDeskDetail = lstNewDetail;
                        this.txtDrName.Text = this.txtDrName.Text.TrimStart();
                        this.txtDrName.Text = this.txtDrName.Text.TrimStart('、');
                    }
                }
            }
            catch (Exception msg)
            {
                // Any exception is written to the log; the user sees no message.
                MILELOR.Utility.Log.WriteLog(this.GetType(), msg.ToString());
            }
        }

        /// <summary>
        /// 新增按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            // Resets the entry page for a new booking and unlocks it through RefreshConrol in 'A'
            // mode.
            ClearTabAddData();
            Operchar = 'A';
            RefreshConrol();
        }

        /// <summary>
        /// 保存按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSave_Click(object sender, EventArgs e)
        {

            // The checks run in order and stop at the first failure, each with its own message:
            // status, name, phone, people count, deposit, arrival hour and minute, hold time, and
            // at least one desk. An edited booking whose status is not "0" is refused first.
            // VerifyInput then repeats the same checks.
            if (this.m_Desk_Master != null && m_Desk_Master.book_status != "0")
            {
                MessageBoxEx.Show(this, "该预定已经开台或过期，不可保存！");
                return;
            }
            else if (string.IsNullOrWhiteSpace(this.txtName.Text))
            {
                MessageBoxEx.Show(this, "请输入顾客姓名！");
                return;
            }
            else if (string.IsNullOrWhiteSpace(this.txtMobile.Text) || !RegexUtilities.CheckPhone(this.txtMobile.Text))
            {
                MessageBoxEx.Show(this, "请输入正确的联系电话！");
                return;
            }
            else if (string.IsNullOrWhiteSpace(this.txtPeopleNums.Text) || !Regex.IsMatch(Convert.ToString(this.txtPeopleNums.Text), "^([1-9]\\d*|0)$"))
            {
                MessageBoxEx.Show(this, "请输入正确的人数！");
                return;
            }
            else if (string.IsNullOrWhiteSpace(this.txtEarnest_amt.Text) || !RegexUtilities.CheckPayAmt(this.txtEarnest_amt.Text))
            {
                MessageBoxEx.Show(this, "请输入正确的预付定金！");
                return;
            }
            else if (string.IsNullOrWhiteSpace(this.txtHour.Text) || string.IsNullOrWhiteSpace(this.txtMin.Text))
            {
                MessageBoxEx.Show(this, "请输入预抵时，分！");
                return;
            }
            else if (string.IsNullOrWhiteSpace(this.txtreserve_min.Text))
            {
                MessageBoxEx.Show(this, "请输入预留时长！");
                return;
            }
            else if (m_lstDeskDetail == null || !(m_lstDeskDetail.Count > 0))
            {
                MessageBoxEx.Show(this, "请先选择需要预定的桌台！");
                return;
            }

            if (!VerifyInput())
            {
                return;
            }

            // The record is built fresh from the form. sheet_date is stamped with the moment of
            // saving and oper_id with the current operator.
            var masterParam = new MILELOR.Food.Model.DeskBooking.bi_bookingdesk_masterParam();
            masterParam.softid = Model.SysParam.softId;
            masterParam.branch_jg = Model.SysParam.BranchNo;
            masterParam.oper_id = Model.SysParam.operId;
            masterParam.sheet_date = DateTime.Now;
            masterParam.book_name = this.txtName.Text;
            masterParam.book_mobile = this.txtMobile.Text;
            masterParam.number = Utils.ToIntEx(this.txtPeopleNums.Text); //人数
            // The pay way is read from the combo box, which the payment buttons set just before
            // they call this handler.
            masterParam.pay_way = Convert.ToString(this.cmbPayWay.SelectedValue); //付款方式
            masterParam.earnest_amt = Convert.ToDecimal(this.txtEarnest_amt.Text);  //定金
            masterParam.book_memo = this.txtMemo.Text;
            // The arrival time joins the picker's date with the hour and minute text. When typed,
            // those boxes are held to 0-23 and 0-59 by their TextChanged validators.
            string ArriveTime = DateTimeArrive.Value.ToString("yyyy-MM-dd");
            ArriveTime = ArriveTime + " " + this.txtHour.Text + ":" + this.txtMin.Text;
            masterParam.arrive_date = Convert.ToDateTime(ArriveTime); //预抵时间
            // Typed hold times are limited to 0-60 minutes by txtreserve_min_TextChanged.
            // CheckDeskTimeConflict adds a booking's hold time to its arrival to decide whether
            // that booking still counts.
            masterParam.reserve_min = Convert.ToInt32(txtreserve_min.Text);
            masterParam.Lstbookdetail = m_lstDeskDetail;
            if (m_Desk_Master == null) masterParam.sheet_no = "99999999"; else masterParam.sheet_no = m_Desk_Master.sheet_no;  //99999999 为新增，其他时候为修改
            //验证时间是否冲突
            if (CheckDeskTimeConflict(masterParam)) //时间冲突不允许保存
            {
                return;
            }

            // SaveMasterData shows success or failure itself. On success this code reads oResult
            // as the sheet number of the saved booking.
            Model.BizResult result = SaveMasterData(masterParam);
            #region 保存后刷新
            if (result.bResult && result.oResult != null)
            {
                string sheet_no = Convert.ToString(result.oResult);
                // The saved booking is reloaded with status "0" and its desk rows are fetched
                // again, so the form shows what the server stored, including the sheet number of a
                // new booking.
                Model.DeskBooking.bi_bookingdesk_masterParam Param = new Model.DeskBooking.bi_bookingdesk_masterParam();
                Param.book_status = "0";
                Param.sheet_no = sheet_no;
                List<Model.DeskBooking.bi_bookingdesk_masterParam> lst = GetListMasterData(Param);
                if (lst != null && lst.Count > 0)
                {
                    m_Desk_Master = lst[0];
                    m_lstDeskDetail = GetListDetailData(m_Desk_Master);
                    m_Desk_Master.Lstbookdetail = m_lstDeskDetail;
                    RefreshEditData(m_Desk_Master);
                }
            }
            #endregion
            // The form enters 'E' mode whether or not the save succeeded. RefreshConrol then locks
            // or unlocks fields according to m_Desk_Master, which stays null if a new booking was
            // not saved.
            Operchar = 'E';
            RefreshConrol();

        }


        /// <summary>
        /// Returns false at the first failing check and shows the same messages as btnSave_Click.
        /// The payment buttons call it so that no money is taken for a booking that could not be
        /// saved. Result is never changed, so reaching the end means true.
        /// </summary>
        private bool VerifyInput()
        {
            bool Result = true;
            if (this.m_Desk_Master != null && m_Desk_Master.book_status != "0")
            {
                MessageBoxEx.Show(this, "该预定已经开台或过期，不可保存！");
                return false;
            }
            else if (string.IsNullOrWhiteSpace(this.txtName.Text))
            {
                MessageBoxEx.Show(this, "请输入顾客姓名！");
                return false;
            }
            else if (string.IsNullOrWhiteSpace(this.txtMobile.Text) || !RegexUtilities.CheckPhone(this.txtMobile.Text))
            {
                MessageBoxEx.Show(this, "请输入正确的联系电话！");
                return false;
            }
            else if (string.IsNullOrWhiteSpace(this.txtPeopleNums.Text) || !Regex.IsMatch(Convert.ToString(this.txtPeopleNums.Text), "^([1-9]\\d*|0)$"))
            {
                MessageBoxEx.Show(this, "请输入正确的人数！");
                return false;
            }
            else if (string.IsNullOrWhiteSpace(this.txtEarnest_amt.Text) || !RegexUtilities.CheckPayAmt(this.txtEarnest_amt.Text))
            {
                MessageBoxEx.Show(this, "请输入正确的预付定金！");
                return false;
            }
            else if (string.IsNullOrWhiteSpace(this.txtHour.Text) || string.IsNullOrWhiteSpace(this.txtMin.Text))
            {
                MessageBoxEx.Show(this, "请输入预抵时，分！");
                return false;
            }
            else if (string.IsNullOrWhiteSpace(this.txtreserve_min.Text))
            {
                MessageBoxEx.Show(this, "请输入预留时长！");
                return false;
            }
            else if (m_lstDeskDetail == null || !(m_lstDeskDetail.Count > 0))
            {
                MessageBoxEx.Show(this, "请先选择需要预定的桌台！");
                return false;
            }
            return Result;
        }




        /// <summary>
        /// 修改按钮点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            // The hidden sheet_no and book_status columns of the selected row identify the booking
            // and are both passed as filters. The first match becomes m_Desk_Master, its desks are
            // loaded, and the entry page shows it.
            if (dgvBookDesk.SelectedRows.Count > 0)
            {
                string book_status = Convert.ToString(dgvBookDesk.SelectedRows[0].Cells["book_status"].Value);
                string sheet_no = Convert.ToString(dgvBookDesk.SelectedRows[0].Cells["sheet_no"].Value);
                if (string.IsNullOrWhiteSpace(sheet_no))
                    return;
                Model.DeskBooking.bi_bookingdesk_masterParam Param = new Model.DeskBooking.bi_bookingdesk_masterParam();
                Param.sheet_no = sheet_no;
                Param.book_status = book_status;
                List<Model.DeskBooking.bi_bookingdesk_masterParam> lst = GetListMasterData(Param);
                if (lst != null && lst.Count > 0)
                {
                    m_Desk_Master = lst[0];
                    m_lstDeskDetail = GetListDetailData(m_Desk_Master);
                    m_Desk_Master.Lstbookdetail = m_lstDeskDetail;
                    RefreshEditData(m_Desk_Master);
                    this.tabBookDesk.SelectedTab = this.tabAdd;
                }
                // 'E' mode is set even when the lookup found nothing. RefreshConrol then makes the
                // page read-only for bookings whose status is not "0".
                Operchar = 'E';
                RefreshConrol();
            }
        }

        /// <summary>
        /// 删除按钮点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDel_Click(object sender, EventArgs e)
        {
            // Only bookings in status "0" can be deleted, and only after a confirmation that names
            // the sheet number.
            if (dgvBookDesk.SelectedRows.Count > 0)
            {
                string book_status = Convert.ToString(dgvBookDesk.SelectedRows[0].Cells["book_status"].Value);
                string SheetNo = Convert.ToString(dgvBookDesk.SelectedRows[0].Cells["sheet_no"].Value);
                if (string.IsNullOrWhiteSpace(SheetNo))
                    return;
                if (book_status != "0")
                {
                    MessageBoxEx.Show(this, "删除失败！ 该预定已开台或已过期！");
                    return;
                }
                DialogResult ret = MessageBoxEx.ShowQuestion("是否删除此预定单：" + SheetNo);
                if (ret == DialogResult.OK)
                {
                    Model.DeskBooking.bi_bookingdesk_masterParam Param = new Model.DeskBooking.bi_bookingdesk_masterParam();
                    Param.softid = Model.SysParam.softId;
                    Param.sheet_no = SheetNo;
                    if (DeleteMaster(Param))
                    {
                        // On success the booking is removed from the cached query list, matched by
                        // sheet number and software id, and the current page is rebound without a
                        // new query.
                        Model.DeskBooking.bi_bookingdesk_masterParam remove = m_lstQueryMaster.Find(x => x.sheet_no == SheetNo && x.softid == Model.SysParam.softId);
                        if (remove != null)
                        {
                            m_lstQueryMaster.Remove(remove);
                        }
                        BindMasterData(MasterPageIndex);
                        // BindMasterData detaches SelectionChanged while it binds, so the desk
                        // list is refreshed by calling the handler directly. After that, the
                        // booking's dish entries are cleared.
                        dgvBookDesk_SelectionChanged(null, null);
                        YDItemCler(SheetNo);
                    }
                }
            }
        }

        /// <summary>
        /// 清空预定单的预订菜品
        /// </summary>
        /// <param name="SheetNo">预定单号</param>
        private void YDItemCler(string SheetNo)
        {
            // Saves an empty detail list under the booking's sheet number through Tmp_Save. Any
            // exception is swallowed, so a failure here never stops the delete or void that called
            // it.
            try
            {
                BLL.BizSale bizSale = new BLL.BizSale();
                PosSaleParam saleParam = new PosSaleParam();
                saleParam.details = new List<pos_detail>();
                saleParam.sheetNo = SheetNo;
                saleParam.softid = Model.SysParam.softId;
                bizSale.Tmp_Save(saleParam);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 删除预定桌号
        /// </summary>
        /// <param name="Model"></param>
        /// <returns></returns>
        private bool DeleteMaster(MILELOR.Food.Model.DeskBooking.bi_bookingdesk_masterParam Model)
        {
            // Shows the outcome to the user, logs the error text on failure and returns the result
            // flag, which btnDel_Click uses to decide whether to update the list.
            MILELOR.Food.Model.BizResult result = new MILELOR.Food.Model.BizResult();
            result = bizDeskBook.DelDesk(Model);

            if (!result.bResult)
            {
                MessageBoxEx.Show(this, "删除失败！\n\t" + result.errMsg);

                MILELOR.Utility.Log.WriteLog(this.GetType(), result.errMsg);
            }
            else
            {
                MessageBoxEx.Show(this, "删除成功！");
            }
            return result.bResult;
        }
        /// <summary>
        /// 预约单查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnQuery_Click(object sender, EventArgs e)
        {
            // Builds the filter from the date range, status, name and phone; the status value "99"
            // is sent as null so that no status filter applies. The page returns to 1, and an
            // empty or failed result sets m_lstQueryMaster to null and clears the grid.
            Model.DeskBooking.bi_bookingdesk_masterParam param = new Model.DeskBooking.bi_bookingdesk_masterParam();
            param.Query_dateStart = this.dateTimeStart.Value;
            param.Query_dateEnd = this.dateTimeEnd.Value;
            string status = Convert.ToString(this.cmbStatus.SelectedValue);
            //        ｜        0：正常     1：已开台      2：已过期         99：全部
            if (status == "99")//99：全部
            {
                param.book_status = null;
            }
            else param.book_status = status;
            param.book_name = this.txtQueryName.Text.Trim();
            param.book_mobile = this.txtQueryMoblie.Text.Trim();
            if (m_lstQueryMaster != null) m_lstQueryMaster.Clear();
            m_lstQueryMaster = GetListMasterData(param);
            MasterPageIndex = 1;
            if (m_lstQueryMaster == null || !(m_lstQueryMaster.Count > 0))
            {
                m_lstQueryMaster = null;
                dgvBookDesk.DataSource = null;
            }
            // Binding detaches SelectionChanged, so the handler is called directly to load the
            // desks of whatever row is selected after binding.
            BindMasterData(MasterPageIndex);
            dgvBookDesk_SelectionChanged(null, null);
        }

        /// <summary>
        /// 预约开台
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOpenDesk_Click(object sender, EventArgs e)
        {
            // Checks the selected row in the same way as OpenDesk. For a booking in status "0"
            // whose desks are loaded, it attaches m_LstQueryDetail to that booking's cached
            // record.
            if (dgvBookDesk.SelectedRows.Count > 0)
            {
                string book_status = Convert.ToString(dgvBookDesk.SelectedRows[0].Cells["book_status"].Value);
                string SheetNo = Convert.ToString(dgvBookDesk.SelectedRows[0].Cells["sheet_no"].Value);
                if (string.IsNullOrWhiteSpace(SheetNo))
                    return;
                if (book_status != "0")
                {
                    MessageBoxEx.Show(this, "开台失败！ 该预定已开台或已过期！");
                    return;
                }
                Model.DeskBooking.bi_bookingdesk_masterParam model = m_lstQueryMaster.Find(x => x.sheet_no == SheetNo);
                if (model != null && model.book_status == "0" && m_LstQueryDetail != null && m_LstQueryDetail.Count > 0)
                {
                    model.Lstbookdetail = m_LstQueryDetail;
                }
            }
        }


        /// <summary>
        /// 清空预定页
        /// </summary>
        private void ClearTabAddData()
        {
            // Returns the entry page to a new booking. The deposit starts at "0" because an empty
            // deposit fails the save check. The desk list is cleared in place rather than
            // replaced.
            this.txtName.Text = string.Empty;
            this.txtMobile.Text = string.Empty;
            this.txtPeopleNums.Text = string.Empty;
            this.txtEarnest_amt.Text = "0";
            this.txtMemo.Text = string.Empty;
            this.txtHour.Text = string.Empty;
            this.txtMin.Text = string.Empty;
            this.txtreserve_min.Text = string.Empty;
            this.txtDrName.Text = string.Empty;
            // Null marks a new booking for btnSave_Click, CheckInputDeskConflict and
            // RefreshConrol.
            m_Desk_Master = null;
            if (m_lstDeskDetail != null) m_lstDeskDetail.Clear();

            // With the validators detached, the hour and minute are filled from the current time.
            // The split follows the culture's short time pattern: "18:05" gives "18" and "05". If
            // the text has no colon, both boxes stay empty.
            this.txtHour.TextChanged -= txtHour_TextChanged;
            this.txtMin.TextChanged -= txtMin_TextChanged;
            DateTimeArrive.Value = System.DateTime.Now;
            string ArriveTime = DateTimeArrive.Value.ToShortTimeString();
            if (!string.IsNullOrWhiteSpace(ArriveTime))
            {
                string[] arriveArr = ArriveTime.Split(':');
                if (arriveArr != null && arriveArr.Length > 1)
                {
                    this.txtHour.Text = arriveArr[0];
                    this.txtMin.Text = arriveArr[1];
                }
            }
            this.txtHour.TextChanged += txtHour_TextChanged;
            this.txtMin.TextChanged += txtMin_TextChanged;
            // The query range defaults to the last seven days, up to now.
            this.dateTimeStart.Value = System.DateTime.Now.AddDays(-7);
            this.dateTimeEnd.Value = System.DateTime.Now;
        }

        /// <summary>
        /// 清空预定查询页
        /// </summary>
        private void ClearTabQueryData()
        {
            // Clears the query filters and drops both cached query lists; later handlers treat
            // null as no results.
            this.txtQueryName.Text = string.Empty;
            this.txtQueryMoblie.Text = string.Empty;
            this.txtDrName2.Text = string.Empty;
            m_lstQueryMaster = null;
            m_LstQueryDetail = null;
        }

        /// <summary>
        /// 初始化控件数据
        /// </summary>
        private void InitControlData()
        {
            // Sets the arrival defaults, the query date range and both combo boxes. The hour and
            // minute split works as in ClearTabAddData.
            DateTimeArrive.Value = System.DateTime.Now;
            string ArriveTime = DateTimeArrive.Value.ToShortTimeString();
            if (!string.IsNullOrWhiteSpace(ArriveTime))
            {
                string[] arriveArr = ArriveTime.Split(':');
                if (arriveArr != null && arriveArr.Length > 1)
                {
                    this.txtHour.Text = arriveArr[0];
                    this.txtMin.Text = arriveArr[1];
                }
            }

            this.dateTimeStart.Value = System.DateTime.Now.AddDays(-7);
            this.dateTimeEnd.Value = System.DateTime.Now;

            #region 查询的状态下拉框
            //        ｜        0：正常     1：已开台      2：已过期         99：全部
            this.cmbStatus.Items.Clear();
            // The status list binds a dictionary through a BindingSource: Key is the value passed
            // to the query and Value is the displayed text. Setting Text to "正常" selects key "0",
            // so queries start with normal bookings only.
            Dictionary<string, string> dicStatus = new Dictionary<string, string>();
            dicStatus.Add("99", "全部");
            dicStatus.Add("0", "正常");
            dicStatus.Add("1", "已开台");
            dicStatus.Add("2", "已过期");
            BindingSource bs = new BindingSource();
            bs.DataSource = dicStatus;
            this.cmbStatus.DataSource = bs;
            this.cmbStatus.DisplayMember = "Value";
            this.cmbStatus.ValueMember = "Key";
            this.cmbStatus.Text = "正常";
            #endregion

            #region 付款方式下拉
            // Pay methods come from BizPay with is_All set; if the call returns nothing, the list
            // stays empty. cmbPayWay is disabled in every RefreshConrol branch, so only code
            // changes its value.
            MILELOR.Food.Model.bi_payinfoParam model = new Model.bi_payinfoParam();
            model.softid = Model.SysParam.softId;
            model.is_All = true;
            List<bi_payinfoParam> lstPayWay = new List<bi_payinfoParam>();
            PageQueryResult<bi_payinfoParam> lstResult = BLL.BizPay.GetPayInfoValue(model);
            if (lstResult != null && lstResult.LstResult != null && lstResult.LstResult.Count > 0)
            {
                lstPayWay = lstResult.LstResult;
            }
            this.cmbPayWay.DisplayMember = "pay_name";
            this.cmbPayWay.ValueMember = "pay_way";
            this.cmbPayWay.DataSource = lstPayWay;
            this.cmbPayWay.SelectedIndex = 0;
            #endregion
        }

        /// <summary>
        /// 保存预约记录
        /// </summary>
        /// <param name="MasterParam"></param>
        private MILELOR.Food.Model.BizResult SaveMasterData(MILELOR.Food.Model.DeskBooking.bi_bookingdesk_masterParam MasterParam)
        {
            // Looks the sheet number up first. If a record is found the booking is updated;
            // otherwise, with no rows or with null after a failed lookup, it is inserted. The user
            // sees the result in a message, and failures are also logged.
            MILELOR.Food.Model.BizResult result = new Model.BizResult();
            Model.DeskBooking.bi_bookingdesk_masterParam Param = new Model.DeskBooking.bi_bookingdesk_masterParam();
            Param.softid = Model.SysParam.softId;
            Param.sheet_no = MasterParam.sheet_no;
            List<Model.DeskBooking.bi_bookingdesk_masterParam> lst = GetListMasterData(Param);
            if (lst != null && lst.Count > 0)
            {
                result = bizDeskBook.UpdateBookingDesk(MasterParam);
            }
            else
            {
                result = bizDeskBook.Insert(MasterParam);
            }

            if (!result.bResult)
            {
                MessageBoxEx.Show(this, "保存失败！\n\t" + result.errMsg);

                MILELOR.Utility.Log.WriteLog(this.GetType(), result.errMsg);
            }
            else
            {
                MessageBoxEx.Show(this, "保存成功！");
            }
            return result;
        }

        /// <summary>
        /// 获取预约记录列表
        /// </summary>
        /// <param name="param"></param>
        private List<MILELOR.Food.Model.DeskBooking.bi_bookingdesk_masterParam> GetListMasterData(MILELOR.Food.Model.DeskBooking.bi_bookingdesk_masterParam param)
        {
            // Returns the list only when the call succeeded and the list is not null; otherwise it
            // shows the error and returns null, so every caller checks for null. A successful call
            // can still return an empty list.
            MILELOR.Food.Model.PageQueryResult<Model.DeskBooking.bi_bookingdesk_masterParam> qry = bizDeskBook.GetListBookingDesk_master(param);

            if (qry.LstResult != null && qry.bResult)
            {
                return qry.LstResult;
            }
            else
            {
                MILELOR.Food.ControlEx.MessageBoxEx.Show(this, "查询预定记录失败！\n\t " + qry.errMsg);
                return null;
            }

        }
        /// <summary>
        /// Sets the software id on the caller's own object before the query, so the passed booking
        /// is changed. A failure shows a message and returns null, as in GetListMasterData.
        /// </summary>
        private List<Model.DeskBooking.bi_cmpy_masterParam> GetListDetailData(MILELOR.Food.Model.DeskBooking.bi_bookingdesk_masterParam Param)
        {
            Param.softid = Model.SysParam.softId;
            MILELOR.Food.Model.PageQueryResult<Model.DeskBooking.bi_cmpy_masterParam> qry = bizDeskBook.GetListBookingDesk_detail(Param);

            if (qry.LstResult != null && qry.bResult)
            {
                return qry.LstResult;
            }
            else
            {
                MILELOR.Food.ControlEx.MessageBoxEx.Show(this, "查询预订单桌台记录失败！\n\t " + qry.errMsg);
                return null;
            }
        }


        /// <summary>
        /// 刷新预约信息
        /// </summary>
        /// <param name="MasterParam"></param>
        private void RefreshEditData(MILELOR.Food.Model.DeskBooking.bi_bookingdesk_masterParam MasterParam)
        {
            // Fills the entry page from a loaded booking. The deposit uses the format "0.##", so
            // 50.00 shows as "50" and 12.50 as "12.5".
            this.txtName.Text = MasterParam.book_name;
            this.txtMobile.Text = MasterParam.book_mobile;
            this.txtPeopleNums.Text = Utils.ToStringEx(MasterParam.number);
            this.txtEarnest_amt.Text = Utils.ToDecimal(MasterParam.earnest_amt).ToString("0.##");
            this.txtMemo.Text = MasterParam.book_memo;
            this.DateTimeArrive.Value = Convert.ToDateTime(MasterParam.arrive_date);
            this.cmbPayWay.SelectedValue = MasterParam.pay_way;
            // The hour and minute come from the culture's short time text, as in ClearTabAddData;
            // if there is no colon, both fall back to "00". The validators stay attached here, and
            // values taken from a time are in range.
            string ArriveTime = DateTimeArrive.Value.ToShortTimeString();
            if (!string.IsNullOrWhiteSpace(ArriveTime))
            {
                string[] arriveArr = ArriveTime.Split(':');
                if (arriveArr != null && arriveArr.Length > 1)
                {
                    this.txtHour.Text = arriveArr[0];
                    this.txtMin.Text = arriveArr[1];
                }
                else
                    this.txtHour.Text = this.txtMin.Text = "00";
            }
            // The desk names use the same four-per-line layout and trimming as btnSelDr_Click.
            this.txtreserve_min.Text =Utils.ToStringEx( MasterParam.reserve_min);
            this.txtDrName.Text = string.Empty;
            if (MasterParam.Lstbookdetail != null && MasterParam.Lstbookdetail.Count > 0)
            {
                for (int i = 0; i < MasterParam.Lstbookdetail.Count; i++)
                {
                    if (i % 4 == 0) this.txtDrName.Text += "\n\r";
                    this.txtDrName.Text += "、" + MasterParam.Lstbookdetail[i].dr_name;
                }
                this.txtDrName.Text = this.txtDrName.Text.TrimStart();
                this.txtDrName.Text = this.txtDrName.Text.TrimStart('、');
            }
        }



        /// <summary>
        /// 绑定预约主表
        /// </summary>
        /// <param name="PageIndex"></param>
        private void BindMasterData(int PageIndex)
        {
            // Runs on the UI thread through Invoke. For 17 bookings MasterPageCount is ceil(17 /
            // 8) = 3, and page 3 sorts by arrival time with the latest first, skips 16 rows and
            // shows the last one. An empty or null list only clears the grid and leaves the page
            // label unchanged.
            this.Invoke(new ThreadStart(delegate
            {
                if (m_lstQueryMaster != null && m_lstQueryMaster.Count > 0)
                {
                    MasterPageCount = (Convert.ToInt32(Math.Ceiling(m_lstQueryMaster.Count / Convert.ToDouble(MasterPageSize))));
                    PageNumberShow();

                    var list = m_lstQueryMaster.OrderByDescending(x => x.arrive_date).Skip((PageIndex - 1) * MasterPageSize).Take(MasterPageSize).ToList();
                    // SelectionChanged is detached while DataSource changes, so binding does not
                    // query desks for each passing selection; callers run the handler themselves
                    // afterwards.
                    dgvBookDesk.SelectionChanged -= new EventHandler(dgvBookDesk_SelectionChanged);
                    dgvBookDesk.DataSource = list;
                    dgvBookDesk.SelectionChanged += new EventHandler(dgvBookDesk_SelectionChanged);
                }
                else dgvBookDesk.DataSource = null;
            }));

        }
        /// <summary>
        /// 验证所选桌位是否有冲突
        /// </summary>
        /// <param name="Master">预约桌台信息</param>
        private bool CheckDeskTimeConflict(bi_bookingdesk_masterParam Master)
        {
            // Returns true when a desk of Master is already booked by another open booking near
            // the same time, after showing which desk and which customer; callers treat true as
            // stop. It loads every status "0" booking of the branch and skips those whose arrival
            // plus hold time has passed. The rest clash when their arrival is less than 80 minutes
            // from Master's in either direction and their sheet differs, so an edited booking
            // never clashes with itself.
            bool result = false;
            if (Master == null && Master.Lstbookdetail == null && !(Master.Lstbookdetail.Count > 0))
            {
                result = true;
                return result;
            }
            //查询状态为0的预定信息
            bi_bookingdesk_masterParam selectParam = new bi_bookingdesk_masterParam();
            selectParam.softid = SysParam.softId;
            selectParam.branch_jg = SysParam.BranchNo;
            selectParam.book_status = "0";
            List<bi_bookingdesk_masterParam> lst = GetListMasterData(selectParam);
            if (lst != null && lst.Count > 0)
            {
                foreach (var item in lst)
                {
                    // Example: an open booking arriving at 18:00 with 30 minutes held still counts
                    // until 18:30. A new arrival at 19:10 is 70 minutes off and is checked desk by
                    // desk; one at 19:20 is 80 minutes off and passes.
                    DateTime Mintrue = Convert.ToDateTime(item.arrive_date);
                    Mintrue = Mintrue.AddMinutes(item.reserve_min);
                    System.TimeSpan ts = Mintrue - System.DateTime.Now;
                    if (ts.TotalMinutes < 0)
                    {
                        continue;
                    }
                    TimeSpan SepTimeSpan = Convert.ToDateTime(Master.arrive_date) - Convert.ToDateTime(item.arrive_date);
                    double jicha = SepTimeSpan.TotalMinutes;
                    jicha = Math.Abs(jicha);
                    if (jicha < 80 && item.sheet_no != Master.sheet_no)   //时间冲突
                    {
                        // Desk rows are fetched only for bookings inside the window, and desks are
                        // matched by number; the first shared desk ends the search.
                        List<bi_cmpy_masterParam> DetailBooking = GetListDetailData(item);
                        if (DetailBooking != null && DetailBooking.Count > 0)
                        {
                            //查找桌号
                            foreach (bi_cmpy_masterParam itemDapartrment in DetailBooking)
                            {
                                foreach (bi_cmpy_masterParam Mitem in Master.Lstbookdetail)
                                {
                                    if (itemDapartrment.dr_no == Mitem.dr_no)
                                    {
                                        string msg = string.Format("桌台号： {0} \r\n已经被  {1} 预定！ \r\n 请选择其他桌台或修改预定时间", itemDapartrment.dr_name, item.book_name);
                                        MessageBoxEx.Show(this, msg);
                                        result = true;
                                        return true;
                                    }
                                }

                            }
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 页数显示
        /// </summary>
        private void PageNumberShow()
        {
            // Writes "page/count" into labelEx3, going through Invoke when called off the UI
            // thread; a count of zero shows "0/0". Exceptions are only logged.
            try
            {
                if (this.labelEx3.InvokeRequired)
                {
                    this.labelEx3.Invoke(new System.Threading.ThreadStart(() =>
                    {
                        if (MasterPageCount == 0)
                        {
                            this.labelEx3.Text = 0.ToString() + "/" + (MasterPageCount).ToString();
                        }
                        else
                        {
                            this.labelEx3.Text = MasterPageIndex.ToString() + "/" + (MasterPageCount).ToString();
                        }
                    }));
                }
                else
                {
                    if (MasterPageCount == 0)
                    {
                        this.labelEx3.Text = 0.ToString() + "/" + (MasterPageCount).ToString();
                    }
                    else
                    {
                        this.labelEx3.Text = MasterPageIndex.ToString() + "/" + (MasterPageCount).ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(typeof(FrmLogin), ex);
            }
        }

        /// <summary>
        /// 刷新控件使用
        /// </summary>
        private void RefreshConrol()
        {
            // Sets which entry fields and buttons are usable, based on Operchar. 'A' and the
            // default branch unlock everything. For 'E', a null m_Desk_Master behaves like 'A'. A
            // status other than "0" makes every field read-only and disables save, desk choice,
            // keyboard and payment, leaving only btnAdd. Status "0" keeps the booking editable but
            // locks the deposit and the payment buttons. cmbPayWay stays disabled in every branch.
            switch (Operchar)
            {
                case 'A':     //新增
                    this.btnSave.Enabled = true;
                    this.btnSelDr.Enabled = true;
                    this.btnAdd.Enabled = true;
                    this.keyBorad1.Enabled = true;
                    this.cmbPayWay.Enabled = false;
                    this.DateTimeArrive.Enabled = true;
                    this.txtMemo.ReadOnly = false;
                    this.txtreserve_min.ReadOnly = false;
                    this.txtEarnest_amt.ReadOnly = false;
                    this.txtPeopleNums.ReadOnly = false;
                    this.txtMobile.ReadOnly = false;
                    this.txtName.ReadOnly = false;
                    this.txtHour.ReadOnly = false;
                    this.txtMin.ReadOnly = false;
                    this.btnVPay.Enabled = this.btnBankPay.Enabled = true;
                    break;
                case 'E':       //修改
                    if (m_Desk_Master == null)
                    {
                        this.txtName.ReadOnly = false;
                        this.txtMobile.ReadOnly = false;
                        this.txtPeopleNums.ReadOnly = false;
                        this.txtEarnest_amt.ReadOnly = false;
                        this.txtMemo.ReadOnly = false;
                        this.txtHour.ReadOnly = false;
                        this.txtMin.ReadOnly = false;
                        this.txtreserve_min.ReadOnly = false;
                        this.btnSelDr.Enabled = true;


                        this.btnSave.Enabled = true;
                        this.btnAdd.Enabled = true;
                        this.keyBorad1.Enabled = true;
                        this.cmbPayWay.Enabled = false;
                        this.DateTimeArrive.Enabled = true;

                        this.btnVPay.Enabled = this.btnBankPay.Enabled = true;
                    }
                    else if (m_Desk_Master != null && m_Desk_Master.book_status != "0")
                    {
                        this.txtName.ReadOnly = true;
                        this.txtMobile.ReadOnly = true;
                        this.txtPeopleNums.ReadOnly = true;
                        this.txtEarnest_amt.ReadOnly = true;
                        this.txtMemo.ReadOnly = true;
                        this.txtHour.ReadOnly = true;
                        this.txtMin.ReadOnly = true;
                        this.txtreserve_min.ReadOnly = true;
                        this.btnSelDr.Enabled = false;
                        this.btnSave.Enabled = false;
                        this.keyBorad1.Enabled = false;
                        this.cmbPayWay.Enabled = false;
                        this.DateTimeArrive.Enabled = false;
                        this.btnAdd.Enabled = true;
                        this.btnVPay.Enabled = this.btnBankPay.Enabled = false;
                    }
                    else if (m_Desk_Master != null && m_Desk_Master.book_status == "0")
                    {
                        this.txtName.ReadOnly = false;
                        this.txtMobile.ReadOnly = false;
                        this.txtPeopleNums.ReadOnly = false;
                        this.txtMemo.ReadOnly = false;
                        this.txtHour.ReadOnly = false;
                        this.txtMin.ReadOnly = false;
                        this.txtreserve_min.ReadOnly = false;
                        this.btnSelDr.Enabled = true;
                        this.btnSave.Enabled = true;
                        this.keyBorad1.Enabled = true;
                        this.cmbPayWay.Enabled = false;
                        this.DateTimeArrive.Enabled = true;
                        this.btnAdd.Enabled = true;
                        // Once a normal booking exists, its deposit cannot be edited or paid again
                        // from this page; only the other details can change.
                        this.txtEarnest_amt.ReadOnly = true;
                        this.btnVPay.Enabled = this.btnBankPay.Enabled = false;
                    }
                    break;
                default:
                    {
                        this.btnSave.Enabled = true;
                        this.btnSelDr.Enabled = true;
                        this.btnAdd.Enabled = true;
                        this.keyBorad1.Enabled = true;
                        this.cmbPayWay.Enabled = false;
                        this.DateTimeArrive.Enabled = true;
                        this.txtreserve_min.ReadOnly = false;
                        this.txtEarnest_amt.ReadOnly = false;
                        this.txtPeopleNums.ReadOnly = false;
                        this.txtMobile.ReadOnly = false;
                        this.txtName.ReadOnly = false;
                        this.txtHour.ReadOnly = false;
                        this.txtMin.ReadOnly = false;
                        this.txtMemo.ReadOnly = false;
                        this.btnVPay.Enabled = this.btnBankPay.Enabled = true;
                        break;
                    }
            }

        }

        /// <summary>
        /// 绑定预定桌号记录
        /// </summary>
        /// <param name="LstDetail"></param>
        private void BindDetailDr_No(List<Model.DeskBooking.bi_cmpy_masterParam> LstDetail)
        {
            // Shows the selected booking's desk names in txtDrName2 on the UI thread, with the
            // same four-per-line joining and trimming as the entry page; a null list leaves the
            // box empty.
            this.Invoke(new ThreadStart(delegate
            {
                this.txtDrName2.Text = string.Empty;
                if (LstDetail == null || LstDetail.Count < 0)
                {
                    this.txtDrName2.Text = string.Empty;
                }
                else
                {
                    for (int i = 0; i < LstDetail.Count; i++)
                    {
                        if (i % 4 == 0) this.txtDrName2.Text += "\n\r";
                        this.txtDrName2.Text += "、" + LstDetail[i].dr_name;
                    }
                    this.txtDrName2.Text = this.txtDrName2.Text.TrimStart();
                    this.txtDrName2.Text = this.txtDrName2.Text.TrimStart('、');
                }
            }));
        }
        #endregion

        #region 消息事件

        /// <summary>
        /// Loads the desks of the selected booking into m_LstQueryDetail and the side panel. If
        /// none come back, the list is set to null and the panel is cleared. With no row selected,
        /// the cached list is emptied in place and the panel text is left as it was.
        /// </summary>
        private void dgvBookDesk_SelectionChanged(object sender, EventArgs e)
        {
            if (dgvBookDesk.SelectedRows.Count > 0)
            {
                string book_status = Convert.ToString(dgvBookDesk.SelectedRows[0].Cells["book_status"].Value);
                string SheetNo = Convert.ToString(dgvBookDesk.SelectedRows[0].Cells["sheet_no"].Value);
                if (!string.IsNullOrWhiteSpace(SheetNo))
                {
                    bi_bookingdesk_masterParam param = new bi_bookingdesk_masterParam();
                    param.sheet_no = SheetNo;
                    param.softid = Model.SysParam.softId;
                    param.branch_jg = Model.SysParam.BranchNo;
                    List<bi_cmpy_masterParam> lst = GetListDetailData(param);
                    if (lst != null && lst.Count > 0)
                    {
                        m_LstQueryDetail = lst;
                        BindDetailDr_No(m_LstQueryDetail);
                    }
                    else
                    {
                        m_LstQueryDetail = null;
                        BindDetailDr_No(null);
                    }
                }
            }
            else
            {
                if (m_LstQueryDetail != null) m_LstQueryDetail.Clear();
            }
        }

        //上一页
        private void butPreviousPage_Click(object sender, EventArgs e)
        {
            // Moving below page 1 puts the index back and shows a message without rebinding. A
            // valid move rebinds, which also updates the page label.
            MasterPageIndex = MasterPageIndex - 1;
            if (MasterPageIndex < 1)
            {
                MasterPageIndex = 1;
                MILELOR.Food.ControlEx.MessageBoxEx.Show("当前已经是最小页！");
            }
            else
                BindMasterData(MasterPageIndex);
        }
        //下一页
        private void ButNextPage_Click(object sender, EventArgs e)
        {
            // Moving past MasterPageCount clamps the index to the last page and shows a message;
            // otherwise the next page is bound.
            MasterPageIndex = MasterPageIndex + 1;
            if (MasterPageIndex > MasterPageCount)
            {
                MasterPageIndex = MasterPageCount;
                MILELOR.Food.ControlEx.MessageBoxEx.Show("当前已经是最大页！");
            }
            else
                BindMasterData(MasterPageIndex);
        }
        #endregion
        #region 格式校验

        /// <summary>
        /// Runs on every text change, including changes made from code while it is attached. Empty
        /// text returns at once, which lets the clearing below end the cycle.
        /// </summary>
        private void txtHour_TextChanged(object sender, EventArgs e)
        {
            string hour = this.txtHour.Text.Trim();
            if (string.IsNullOrWhiteSpace(hour))
            {
                return;
            }
            try
            {
                int hourValue = int.Parse(hour);
                // Hours from 0 to 23 inclusive pass this check. Clearing the box re-raises
                // TextChanged, which then returns early on the empty text.
                if (hourValue > 23 || hourValue < 0)
                {
                    MILELOR.Food.ControlEx.MessageBoxEx.Show(this, "请输入时范围：0-23！");
                    this.txtHour.Text = string.Empty;
                    this.txtHour.Focus();
                    return;
                }
            }
            catch (Exception)
            {
                // Text that int.Parse rejects, such as "ab" or "1.5", lands here. The box is
                // cleared before the message, and the clear raises this handler again, which
                // returns on the empty text.
                this.txtHour.Text = string.Empty;
                this.txtHour.Focus();
                MILELOR.Food.ControlEx.MessageBoxEx.Show(this, "请输入时范围：0-23！");
            }

        }

        /// <summary>
        /// Follows the same pattern as txtHour_TextChanged for the minute box: empty text is
        /// ignored, and anything else must parse to a value from 0 to 59.
        /// </summary>
        private void txtMin_TextChanged(object sender, EventArgs e)
        {

            string min = this.txtMin.Text.Trim();
            if (string.IsNullOrWhiteSpace(min))
            {
                return;
            }
            try
            {
                int minValue = int.Parse(min);
                // Minutes from 0 to 59 inclusive pass this check. Text that cannot be parsed is
                // cleared the same way as an out-of-range value.
                if (minValue > 59 || minValue < 0)
                {
                    MILELOR.Food.ControlEx.MessageBoxEx.Show(this, "请输入分范围：0-59！");
                    this.txtMin.Text = string.Empty;
                    this.txtMin.Focus();
                    return;
                }
            }
            catch (Exception)
            {
                this.txtMin.Text = string.Empty;
                this.txtMin.Focus();
                MILELOR.Food.ControlEx.MessageBoxEx.Show(this, "请输入分范围：0-59！");
            }
        }

        /// <summary>
        /// Keeps the hold time within 0-60 inclusive, so "60" passes and "61" is cleared with a
        /// message; unparsable text is cleared in the same way. CheckDeskTimeConflict adds this
        /// value to each booking's arrival.
        /// </summary>
        private void txtreserve_min_TextChanged(object sender, EventArgs e)
        {

            string retMin = this.txtreserve_min.Text.Trim();
            if (string.IsNullOrWhiteSpace(retMin))
            {
                return;
            }
            try
            {
                int minValue = int.Parse(retMin);
                if (minValue > 60 || minValue < 0)
                {
                    MILELOR.Food.ControlEx.MessageBoxEx.Show(this, "请输入预留分范围：0-60！");
                    this.txtreserve_min.Text = string.Empty;
                    this.txtreserve_min.Focus();
                    return;
                }
            }
            catch (Exception)
            {
                this.txtreserve_min.Focus();
                this.txtreserve_min.Text = string.Empty;
                MILELOR.Food.ControlEx.MessageBoxEx.Show(this, "请输入预留分范围：0-60！");
            }
        }
        /// <summary>
        /// 获取焦点，弹出软键盘
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TextBox_Enter(object sender, EventArgs e)
        {
            // Casts the sender to TextBox, so it may only be attached to text boxes; the keyboard
            // then types into that box.
            TextBox text = (TextBox)sender;
            keyBorad1.SetTxtBox = text;
            keyBorad1.ShowEx(true);
        }




        #endregion



        #region 审核预约


        /// <summary>
        /// 审核预定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCheck_Click(object sender, EventArgs e)
        {
            // Voids the selected booking by writing status "2" through ApproveMaster after a
            // confirmation. Only status "1" is refused, so a booking already in status "2" can be
            // voided again.
            if (dgvBookDesk.SelectedRows.Count > 0)
            {
                string book_status = Convert.ToString(dgvBookDesk.SelectedRows[0].Cells["book_status"].Value);
                string SheetNo = Convert.ToString(dgvBookDesk.SelectedRows[0].Cells["sheet_no"].Value);
                string book_name = Convert.ToString(dgvBookDesk.SelectedRows[0].Cells["book_name"].Value);
                if (string.IsNullOrWhiteSpace(SheetNo))
                    return;

                if (book_status == "1")
                {
                    MessageBoxEx.Show(this, "该预定已开台，不允许过期作废！");
                    return;
                }
                DialogResult ret = MessageBoxEx.ShowQuestion("是否过期作废" + book_name + " 的预定！");
                if (ret == DialogResult.OK)
                {
                    Model.DeskBooking.bi_bookingdesk_masterParam Param = new Model.DeskBooking.bi_bookingdesk_masterParam();
                    Param.softid = Model.SysParam.softId;
                    Param.sheet_no = SheetNo;
                    Param.book_status = "2";
                    MILELOR.Food.Model.BizResult result = bizDeskBook.ApproveMaster(Param);
                    if (result.bResult)
                    {
                        // btnQuery_Click already resets to page 1, rebinds and reloads the desks;
                        // the following calls bind page 1 and reload the desks once more, and then
                        // the voided booking's dish entries are cleared.
                        btnQuery_Click(null, null);
                        BindMasterData(MasterPageIndex);
                        dgvBookDesk_SelectionChanged(null, null);
                        YDItemCler(SheetNo);
                    }
                }
            }
        }
        #endregion


        #region 开台相关
        private void btnUsuslly_Click(object sender, EventArgs e)
        {
            // Ordinary opening handles a single desk only; more than one loaded desk needs banquet
            // mode. A null list passes, because the null-conditional comparison evaluates to
            // false.
            if (m_LstQueryDetail?.Count>1)
            {
                MessageBoxEx.Show("当前存在多个桌台，请使用宴席模式开台！");
                return;
            }
            DialogResult ret = MessageBoxEx.ShowQuestion("是否进行普通开台模式！");
            if (ret == DialogResult.OK)
            {
                OpenDesk(true);
            }

        }

        private void btnBanquest_Click(object sender, EventArgs e)
        {
            // Banquet opening is blocked when the trade mode is InstantPay and the bar setup flag
            // is on.
            if (SysParam.Trade == PosTrade.InstantPay && PosConfig.PosInstance.itemSetup.isBar)
            {
                MessageBoxEx.Show("当前是即付款模式，不允许宴席开台！");
                return;
            }
            DialogResult ret = MessageBoxEx.ShowQuestion("是否进行宴席开台模式！");
            if (ret == DialogResult.OK)
            {
                OpenDesk(false);
            }
        }



        /// <summary>
        /// Opens the desks of the selected booking. The row must have status "0", its record must
        /// be in m_lstQueryMaster, and m_LstQueryDetail must hold its desks; otherwise nothing
        /// happens. On success the discount delegate runs if set, the cached record is marked "1"
        /// and ApproveMaster writes that status. The success message and the new query follow only
        /// when that write succeeds.
        /// </summary>
        private void OpenDesk(bool IsUsuslly)
        {
            if (dgvBookDesk.SelectedRows.Count > 0)
            {
                string book_status = Convert.ToString(dgvBookDesk.SelectedRows[0].Cells["book_status"].Value);
                string SheetNo = Convert.ToString(dgvBookDesk.SelectedRows[0].Cells["sheet_no"].Value);
                if (string.IsNullOrWhiteSpace(SheetNo))
                    return;
                if (book_status != "0")
                {
                    MessageBoxEx.Show(this, "开台失败！ 该预定已开台或已过期！");
                    return;
                }
                Model.DeskBooking.bi_bookingdesk_masterParam m_Master = m_lstQueryMaster.Find(x => x.sheet_no == SheetNo);
                if (m_Master != null && m_Master.book_status == "0" && m_LstQueryDetail != null && m_LstQueryDetail.Count > 0)
                {
                    m_Master.Lstbookdetail = m_LstQueryDetail;
                    bool success = false;
                    // IsUsuslly chooses ordinary opening, with one sale sheet per desk, or banquet
                    // opening, with one sheet shared by a main desk and its child desks.
                    if (IsUsuslly) success = UsusllyOpenBookDesk(m_Master);
                    else success = BanquestOpenBookDesk(m_Master);
                    if (success)
                    {
                        StaticDelegate._Discount?.Invoke("");
                        m_Master.book_status = "1";
                        MILELOR.Food.Model.BizResult result = bizDeskBook.ApproveMaster(m_Master);
                        if (result.bResult)
                        {
                            MessageBoxEx.Show(this, "开台成功！ ");
                            btnQuery_Click(null, null);
                        }
                    }
                    else
                    {
                        MessageBoxEx.Show(this, "开台失败！ ");
                    }
                }
            }
        }

        /// <summary>
        /// 普通开台 -- 按照人数分摊到各桌台
        /// </summary>
        /// <param name="m_Master"></param>
        /// <returns></returns>
        private bool UsusllyOpenBookDesk(Model.DeskBooking.bi_bookingdesk_masterParam m_Master)
        {
            // People are spread over the desks by integer division, and the remainder goes to the
            // first desk that gets past the lock check. For 10 people on 3 desks, man is 3 and
            // manNum is 1, so that desk gets 4 and the others get 3. A people count of 0 gives 0
            // to every desk.
            int manNum = 0;
            int man = 0;
            bool openDepositSave = LocalConfig.OpenDeskBuffet;
            //平均份额
            if (m_Master.number > 0)
            {
                manNum = m_Master.number % m_Master.Lstbookdetail.Count;
                man = m_Master.number / m_Master.Lstbookdetail.Count;
            }
            List<bi_deskroom_statusParam> lstDesk = new List<bi_deskroom_statusParam>();
            List<bi_deskroom_statusParam> lstDeskFailOrUse = new List<bi_deskroom_statusParam>();

            bool IsFirst = true;
            foreach (var deskItem in m_Master.Lstbookdetail)
            {
                bi_deskroom_statusParam deskmodel = new bi_deskroom_statusParam();
                deskmodel.softid = deskItem.softid;
                deskmodel.branch_jg = deskItem.branch_jg;
                deskmodel.dr_no = deskItem.dr_no;
                deskmodel.dr_name = deskItem.dr_name;
                deskmodel.drtype_no = deskItem.drtype_no;
                // Each desk gets its own sale sheet number, which is also written back to the
                // booking detail as sale_sheet_no. If no sheet comes back, the desk's sheet_no
                // stays unset.
                var sheet = BizCommon.GetSheetNo();
                if (sheet != null)
                {
                    deskmodel.sheet_no = sheet.sheetNo;
                    //明细制作
                    deskItem.sale_sheet_no = deskmodel.sheet_no;
                }
                // Desks receive the deposit until one opens: IsFirst becomes false only after a
                // successful opening, so a desk that fails does not use up the deposit.
                if (IsFirst) deskmodel.earnest_amt = m_Master.earnest_amt;
                else deskmodel.earnest_amt = 0;

                // A desk whose lock query returns "1" is skipped; it is neither opened nor listed
                // among the failures.
                BizResult result = bizDesk.GetDeskLock(deskmodel);
                if (result != null && Utils.ToStringEx(result.oResult) == "1")
                    continue;

                // The remainder is set to 0 before the open call, so this desk uses it even if its
                // opening then fails.
                if (manNum > 0)
                {
                    deskmodel.man_nums = man + manNum;
                    deskmodel.people_nums = man + manNum;
                    manNum = 0;
                }
                else
                {
                    deskmodel.man_nums = man;
                    deskmodel.people_nums = man;
                }
                #region 汇总字段赋值
                // The softid and branch_jg copied from the detail above are overwritten with the
                // session values from SysParam.
                deskmodel.softid = Model.SysParam.softId;
                deskmodel.bizType = MILELOR.Food.Model.BizType.SqlType;
                deskmodel.woman_nums = 0;
                deskmodel.child_nums = 0;
                deskmodel.desk_date = System.DateTime.Now;
                deskmodel.main_flag = "0";
                // Opened desks get the "BC" state, one of the states that btnSelDr_Click checks
                // when later bookings pick desks.
                deskmodel.desk_status = "BC";   //状态
                deskmodel.dr_lock = "1";

                deskmodel.branch_jg = Model.SysParam.BranchNo;
                deskmodel.jh_no = Model.SysParam.Jh;
                deskmodel.oper_txt = DateTimeEx.GetNowDate;
                bi_sectinfoParam sect = bizDesk.GetSectModel();
                if (sect != null)
                {
                    deskmodel.sect_no = Utils.ToStringEx(sect.sect_no);
                    deskmodel.sect_name = Utils.ToStringEx(sect.sect_name);
                }

                deskmodel.oper_id = SysParam.operId;
                #endregion
                // On success the desk is recorded and an operation log with type 42 is written;
                // outside bar setup, the deposit dialog opens when LocalConfig.OpenDeskBuffet is
                // set, followed by SetDefaultDeposit. On failure the error text is kept in dr_memo
                // for the summary.
                result = bizDesk.OpenDesk(deskmodel);
                if (result != null && result.bResult)
                {
                    IsFirst = false;
                    lstDesk.Add(deskmodel);
                    string OperTxt = "普通开台：桌号：" + deskmodel.dr_no;
                    BizLog.AddOperLog(new pos_log() { oper_type = Utils.ToStringEx(42), sheet_no = deskmodel.sheet_no, oper_txt = OperTxt });
                    if (!PosConfig.PosInstance.itemSetup.isBar)
                    {
                        if (openDepositSave) //弹出押金窗口
                        {
                            try
                            {
                                FrmDeposit LockUI = new FrmDeposit(deskmodel, decimal.Zero, false, false);
                                LockUI.ShowDialog();
                                SetDefaultDeposit(deskmodel);
                            }
                            catch (Exception ex)
                            {
                                MILELOR.Utility.Log.WriteLog(this.GetType(), ex);
                            }
                        }
                    }
                }
                else
                {
                    deskmodel.dr_memo = result.errMsg;
                    lstDeskFailOrUse.Add(deskmodel);
                }
            }
            // All failed desks are listed, each with its number and reason, in one message after
            // the loop.
            if (lstDeskFailOrUse.Count > 0)
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("以下开台失败：\r\n");
                for (int i = 0; i < lstDeskFailOrUse.Count; i++)
                {
                    sb.AppendFormat("台号：{0} 失败原因：{1}", lstDeskFailOrUse[i].dr_no, lstDeskFailOrUse[i].dr_memo);
                }
                MILELOR.Food.ControlEx.MessageBoxEx.Show(Utils.ToStringEx(sb));
            }
            // The method returns true when at least one desk opened. Desks that failed are only
            // reported in the message above.
            return lstDesk.Count > 0;
        }
        /// <summary>
        /// 设置默认押金信息
        /// </summary>
        /// <param name="deskInfo">桌台信息</param>
        private void SetDefaultDeposit(bi_deskroom_statusParam deskInfo)
        {
            // Runs only when LocalConfig.IsDefaultTakeOutPosit is set. It loads the deposit
            // records of the desk's sheet. If any record has type "30", nothing is done; otherwise
            // the first type "10" record is offset by inserting a type "30" record with the
            // negated amount and the same pay way. A type "10" of 200 yields a type "30" of -200,
            // so a second call finds the "30" and stops.
            if (!LocalConfig.IsDefaultTakeOutPosit)
                return;

            //查询押金记录，未扣除过则扣除开台押金
            pos_deposit model = new pos_deposit();
            model.bizType = BizType.ReportType;
            model.softid = SysParam.softId;
            model.oper_id = SysParam.operId;
            model.sheet_no = deskInfo.sheet_no;
            try
            {
                PageQueryResult<pos_deposit> lstResult = new BLL.BizPosDeposit().GetListPos_Deposit(model);
                // Because of the null-conditional access, a null result or null list counts as no
                // records, and then nothing is inserted.
                if (lstResult?.LstResult?.Count > 0)
                {
                    List<pos_deposit> lst = lstResult.LstResult.FindAll(x => x.deposit_type == "30") ;
                    if (lst?.Count > 0)
                    {
                        //已扣除，不做处理
                    }
                    else
                    {
                        pos_deposit depModel = lstResult.LstResult.Find(x => x.deposit_type == "10");
                        if (depModel != null)
                        {
                            pos_deposit model10 = new pos_deposit();
                            model10.deposit_type = "30";
                            model10.deposit_amt = -depModel.deposit_amt;
                            model10.pay_way = depModel.pay_way;
                            model10.pay_sheet_no = deskInfo.sheet_no;
                            model10.print_time = 0;
                            model10.dr_no = deskInfo.dr_no;
                            BizResult result = SaveDeposit(deskInfo, model10);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(this.GetType(), ex);
            }

        }
        /// <summary>
        /// 保存押金
        /// </summary>
        /// <param name="deskInfo"></param>
        /// <param name="SaveModel"></param>
        /// <returns></returns>
        private MILELOR.Food.Model.BizResult SaveDeposit(bi_deskroom_statusParam deskInfo, pos_deposit SaveModel)
        {
            // Fills the software id and sheet number from the desk before inserting, and logs the
            // outcome, with the error text, in both cases; SetDefaultDeposit does not use the
            // returned result.
            MILELOR.Food.Model.BizResult result = new Model.BizResult();
            SaveModel.softid = deskInfo.softid;
            SaveModel.sheet_no = deskInfo.sheet_no;
            result = new BizPosDeposit().Insert(SaveModel);
            if (!result.bResult)
            {
                MILELOR.Utility.Log.WriteLog(GetType(), "扣押金失败");
                MILELOR.Utility.Log.WriteLog(GetType(), result.errMsg);
            }
            else
            {
                MILELOR.Utility.Log.WriteLog(GetType(), "扣押金成功");
                MILELOR.Utility.Log.WriteLog(GetType(), result.errMsg);
            }
            return result;
        }
        /// <summary>
        /// 宴席开台
        /// </summary>
        /// <param name="m_Master"></param>
        /// <returns></returns>
        private bool BanquestOpenBookDesk(Model.DeskBooking.bi_bookingdesk_masterParam m_Master)
        {
            // Opens the first booked desk as the main desk in a single OpenDesk call, with the
            // other desks attached as child rows that share its sheet number. Each desk gets the
            // people count divided by the desk count, so 10 people on 3 desks give 3 each and the
            // remainder is dropped. The whole deposit goes on the main desk, as both order_amt and
            // earnest_amt.
            int manNum = 0;
            if (m_Master.number > 0)
                manNum = m_Master.number / m_Master.Lstbookdetail.Count;
            bool openDepositSave = LocalConfig.OpenDeskBuffet;
            bi_deskroom_statusParam deskmodel = new bi_deskroom_statusParam();
            deskmodel.softid = Model.SysParam.softId;
            deskmodel.branch_jg = Model.SysParam.BranchNo;
            deskmodel.dr_no = m_Master.Lstbookdetail[0].dr_no;
            deskmodel.dr_name = m_Master.Lstbookdetail[0].dr_name;
            deskmodel.drtype_no = m_Master.Lstbookdetail[0].drtype_no;

            deskmodel.order_amt = m_Master.earnest_amt;    //定金加菜
            deskmodel.earnest_amt = m_Master.earnest_amt;  //定金金额

            // Only the main desk's lock is checked; a "1" result stops the whole banquet opening.
            BizResult result2 = bizDesk.GetDeskLock(deskmodel);
            if (result2 != null && Utils.ToStringEx(result2.oResult) == "1")
            {
                MessageBoxEx.Show("主桌已经开台，开台失败！");
                return false;
            }

            var sheet = BizCommon.GetSheetNo();
            if (sheet != null)
            {
                deskmodel.sheet_no = sheet.sheetNo;
            }
            deskmodel.bizType = MILELOR.Food.Model.BizType.SqlType;
            deskmodel.man_nums = manNum;
            deskmodel.woman_nums = 0;
            deskmodel.child_nums = 0;
            deskmodel.desk_date = System.DateTime.Now;
            // The main desk is flagged "2" and each child row "3", and each child's maindr_no
            // points back to the main desk.
            deskmodel.main_flag = "2";
            deskmodel.bizType = MILELOR.Food.Model.BizType.SqlType;
            deskmodel.desk_status = "BC";   //状态
            deskmodel.people_nums = manNum;
            deskmodel.dr_lock = "1";

            deskmodel.branch_jg = Model.SysParam.BranchNo;
            deskmodel.jh_no = Model.SysParam.Jh;
            deskmodel.oper_txt = DateTimeEx.GetNowDate;
            bi_sectinfoParam sect = bizDesk.GetSectModel();
            if (sect != null)
            {
                deskmodel.sect_no = Utils.ToStringEx(sect.sect_no);
                deskmodel.sect_name = Utils.ToStringEx(sect.sect_name);
            }
            deskmodel.oper_id = SysParam.operId;

            List<bi_deskroomcs> lstChildDesk = new List<bi_deskroomcs>();

            foreach (var itemDapartrment in m_Master.Lstbookdetail)//副桌
            {
                // Every booking detail, the main desk included, records the shared sheet as
                // sale_sheet_no before the main desk is skipped.
                itemDapartrment.sale_sheet_no = deskmodel.sheet_no;
                if (deskmodel.dr_no == itemDapartrment.dr_no) continue;
                bi_deskroomcs deskdetail = new bi_deskroomcs()
                {
                    softid = Model.SysParam.softId,
                    oper_id = Model.SysParam.operId,
                    man_nums = deskmodel.man_nums,
                    woman_nums = 0,
                    child_nums = 0,
                    desk_date = deskmodel.desk_date,
                    main_flag = "3",
                    dr_memo = deskmodel.dr_name,
                    maindr_no = deskmodel.dr_no,
                    dr_no = itemDapartrment.dr_no,
                    desk_status = deskmodel.desk_status,
                    dr_name = itemDapartrment.dr_name,
                    people_nums = deskmodel.people_nums,
                    dr_lock = deskmodel.dr_lock,             //锁台状态
                    branch_jg = deskmodel.branch_jg,
                    jh_no = deskmodel.jh_no,
                    oper_txt = deskmodel.oper_txt,
                    sheet_no = deskmodel.sheet_no,
                    sect_no = deskmodel.sect_no,
                    sect_name = deskmodel.sect_name,
                };
                lstChildDesk.Add(deskdetail);
            }
            deskmodel.deskInfos = lstChildDesk;
            result2 = bizDesk.OpenDesk(deskmodel);
            // On success the operation is logged, and the deposit dialog and SetDefaultDeposit may
            // follow, just as ordinary opening does for each desk.
            if (result2 != null && result2.bResult)
            {
                string OperTxt = "宴席开台：宴席主桌：" + deskmodel.dr_no;
                BizLog.AddOperLog(new pos_log() { oper_type = Utils.ToStringEx(42), sheet_no = deskmodel.sheet_no, oper_txt = OperTxt });
                if (!PosConfig.PosInstance.itemSetup.isBar)
                {
                    if (openDepositSave) //弹出押金窗口
                    {
                        try
                        {
                            FrmDeposit LockUI = new FrmDeposit(deskmodel, decimal.Zero, false, false);
                            LockUI.ShowDialog();
                            SetDefaultDeposit(deskmodel);
                        }
                        catch (Exception ex)
                        {
                            MILELOR.Utility.Log.WriteLog(this.GetType(), ex);
                        }
                    }
                }
                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion


        /// <summary>
        /// Clicking a normal booking whose hold time has run out offers to void it. Expiry is
        /// arrival plus reserve_min compared with now: for an 18:00 arrival with 30 minutes held,
        /// at 18:40 the difference is 10 minutes and the prompt appears, while at 18:20 it is -10
        /// and nothing happens. Both cells are converted through strings, the hold time through
        /// Convert.ToInt16.
        /// </summary>
        private void dgvBookDesk_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (dgvBookDesk.SelectedRows.Count > 0)
            {
                string book_status = Convert.ToString(dgvBookDesk.SelectedRows[0].Cells["book_status"].Value);
                if (book_status != "0")
                    return;

                //以下判断是否为过期订单，过期订单自动作废
                string SheetNo = Convert.ToString(dgvBookDesk.SelectedRows[0].Cells["sheet_no"].Value);
                string ArriveTime = Convert.ToString(dgvBookDesk.SelectedRows[0].Cells["reserve_min"].Value);
                string ArriveTime2 = Convert.ToString(dgvBookDesk.SelectedRows[0].Cells["arrive_date"].Value);
                string book_name = Convert.ToString(dgvBookDesk.SelectedRows[0].Cells["book_name"].Value);
                DateTime dt = Convert.ToDateTime(ArriveTime2);
                dt = dt.AddMinutes(Convert.ToInt16(ArriveTime));
                TimeSpan ts = DateTime.Now - dt;
                double jicha2 = ts.TotalMinutes;
                if (jicha2 < 0)//未超时
                    return;
                if (!string.IsNullOrWhiteSpace(SheetNo))
                {

                    DialogResult ret = MessageBoxEx.ShowQuestion(book_name + "的预定已经过期！\r\n是否作废！");
                    if (ret == DialogResult.OK)
                    {
                        Model.DeskBooking.bi_bookingdesk_masterParam Param = new Model.DeskBooking.bi_bookingdesk_masterParam();
                        Param.softid = Model.SysParam.softId;
                        Param.sheet_no = SheetNo;
                        Param.book_status = "2";
                        // Voiding writes status "2", as btnCheck_Click does, then runs the query
                        // again and reloads; unlike btnCheck_Click, this path leaves the booking's
                        // dish entries alone.
                        MILELOR.Food.Model.BizResult result = bizDeskBook.ApproveMaster(Param);
                        if (result.bResult)
                        {
                            btnQuery_Click(null, null);
                            BindMasterData(MasterPageIndex);
                            dgvBookDesk_SelectionChanged(null, null);
                        }
                    }
                }
            }
            else
            {
                // With no selected row, the cached desks are emptied in place.
                if (m_LstQueryDetail != null) m_LstQueryDetail.Clear();
            }
        }

        /// <summary>
        /// 窗体关闭，关闭手写输入
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmDeskBooking_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Closing the form ends the handwriting input through ShowKeyBorard.KillHandInput.
            ShowKeyBorard.KillHandInput();
        }

        #region 定金付款
        /// <summary>
        /// 验证当前录入的桌台时间是否冲突
        /// </summary>
        private bool CheckInputDeskConflict()
        {
            // Builds a minimal booking from the form: the arrival time, the chosen desks and the
            // same sheet number rule as btnSave_Click. This lets the payment buttons run the clash
            // check before any money is taken.
            bi_bookingdesk_masterParam checkParam = new bi_bookingdesk_masterParam();
            checkParam.arrive_date = Convert.ToDateTime(DateTimeArrive.Value.ToString("yyyy-MM-dd") + " " + this.txtHour.Text + ":" + this.txtMin.Text);
            checkParam.Lstbookdetail = m_lstDeskDetail;
            if (m_Desk_Master == null) checkParam.sheet_no = "99999999"; else checkParam.sheet_no = m_Desk_Master.sheet_no;
            return CheckDeskTimeConflict(checkParam);
        }

        /// <summary>
        /// 威支付收取定金
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnVPay_Click(object sender, EventArgs e)
        {
            // Collects the deposit by scan payment before saving. It stops unless the button's Tag
            // permission passes AuthOper, the form passes VerifyInput, no desk clashes and the
            // deposit is above zero. On OK the payment id is kept, cmbPayWay is set to "106" so
            // btnSave_Click stores that pay way, and the booking is saved. A cancel or an
            // exception puts the pay way back to "100".
            try
            {
                string authMsg = string.Empty;
                bool authorized = AuthOper.Authorized(Utils.ToStringEx(this.btnVPay.Tag), ref authMsg);
                if (!authorized)
                    return;
                if (!VerifyInput())
                    return;
                if (CheckInputDeskConflict())
                    return;
                decimal earnestAmt = Utils.ToDecimal(this.txtEarnest_amt.Text);
                if (earnestAmt <= 0)
                {
                    MessageBoxEx.Show("威支付，预定付款金额必须大于零！");
                    return;
                }
                payWay = "106";
                FrmPayScan frmScan = new FrmPayScan("", "");
                frmScan.payWay = payWay = "106";
                frmScan.Payable = earnestAmt;
                frmScan.payAmt = earnestAmt;
                frmScan.orderDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                if (frmScan.ShowDialog() == DialogResult.OK)
                {
                    transNo = frmScan.payId;
                    payWay = "106";
                    cmbPayWay.SelectedValue = payWay;
                    btnSave_Click(null, null);
                }
                else
                {
                    payWay = "100";
                    transNo = string.Empty;
                    cmbPayWay.SelectedValue = payWay;
                }
            }
            catch (Exception ex)
            {
                MessageBoxEx.Show("威支付付款出现异常，转为现金付款！");
                transNo = string.Empty;
                payWay = "100";
                MILELOR.Utility.Log.WriteLog(typeof(FrmPay), ex);
                cmbPayWay.SelectedValue = payWay;
            }
        }

        /// <summary>
        /// 银行卡收取定金
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnBankPay_Click(object sender, EventArgs e)
        {
            // Follows the same flow as btnVPay_Click, with pay way "101" and no order date passed
            // to the scan dialog; on OK the pay way is set and the booking is saved through
            // btnSave_Click.
            try
            {
                string authMsg = string.Empty;
                bool authorized = AuthOper.Authorized(Utils.ToStringEx(this.btnBankPay.Tag), ref authMsg);
                if (!authorized)
                    return;
                if (!VerifyInput())
                    return;
                if (CheckInputDeskConflict())
                    return;
                decimal earnestAmt = Utils.ToDecimal(this.txtEarnest_amt.Text);
                if (earnestAmt <= 0)
                {
                    MessageBoxEx.Show("银行卡，预定付款金额必须大于零！");
                    return;
                }
                payWay = "101";
                FrmPayScan frmScan = new FrmPayScan("", "");
                frmScan.payWay = payWay = "101";
                frmScan.Payable = earnestAmt;
                frmScan.payAmt = earnestAmt;
                if (frmScan.ShowDialog() == DialogResult.OK)
                {
                    transNo = frmScan.payId;
                    payWay = "101";
                    transNo = string.Empty;
                    cmbPayWay.SelectedValue = payWay;
                    btnSave_Click(null, null);
                }
                else
                {
                    payWay = "100";
                    transNo = string.Empty;
                    cmbPayWay.SelectedValue = payWay;
                }
            }
            catch (Exception ex)
            {
                MessageBoxEx.Show("银行卡付款出现异常，转为现金付款！");
                transNo = string.Empty;
                payWay = "100";
                MILELOR.Utility.Log.WriteLog(typeof(FrmPay), ex);
                cmbPayWay.SelectedValue = payWay;
            }
        }
        #endregion

        /// <summary>
        /// 预订菜品
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void butItem_Click(object sender, EventArgs e)
        {
            // Opens dish booking for the selected row. The row's status text must be "正常" and its
            // desks must already be loaded into m_LstQueryDetail. The dialog receives the sheet
            // number, the desk count and the cached booking with those desks attached.
            if (!(dgvBookDesk.SelectedRows.Count > 0))
            {
                MessageBoxEx.Show("请先选择一个预定桌台！");
                return;
            }
            string statusName = Utils.ToStringEx(dgvBookDesk.SelectedRows[0].Cells["statusname"].Value);
            if (statusName != "正常")
            {
                MessageBoxEx.Show("当前预订桌台为" + statusName + "状态，无法预订菜品！");
                return;
            }
            if (m_LstQueryDetail == null || m_LstQueryDetail.Count == 0)
            {
                MessageBoxEx.Show("当前预订没有桌台记录，无法预订菜品！");
                return;
            }
            string SheetNo = Convert.ToString(dgvBookDesk.SelectedRows[0].Cells["sheet_no"].Value);
            FrmDeskItem fd = new FrmDeskItem();
            fd.ydsheet_no = Utils.ToStringEx(dgvBookDesk.SelectedRows[0].Cells["sheet_no"].Value);
            fd.deskNum = m_LstQueryDetail.Count;
            fd.m_Desk_Master = m_lstQueryMaster.Find(x => x.sheet_no == SheetNo);
            fd.m_Desk_Master.Lstbookdetail = m_LstQueryDetail;
            fd.ShowDialog();
        }



        /// <summary>
        /// Disposes the designer's component container, then the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 自动生成内容区
        private PanelEx panelEx1;
        private PanelEx panelEx2;
        private ButtonEx btnTabQuery;
        private ButtonEx btnTabBook;
        private PanelEx panelEx14;
        private TabControlEx tabBookDesk;
        private System.Windows.Forms.TabPage tabAdd;
        private PanelEx panelEx9;
        private ButtonEx btnAdd;
        private System.Windows.Forms.DateTimePicker DateTimeArrive;
        private System.Windows.Forms.Label label3;
        private TextBoxEx txtMin;
        private System.Windows.Forms.Label label2;
        private TextBoxEx txtHour;
        private System.Windows.Forms.Label label1;
        private ButtonEx btnSave;
        private System.Windows.Forms.Label label13;
        private TextBoxEx txtMemo;
        private ButtonEx btnSelDr;
        private TextBoxEx txtDrName;
        private System.Windows.Forms.Label lblDrName;
        private TextBoxEx txtreserve_min;
        private System.Windows.Forms.Label lblArriveDate;
        private System.Windows.Forms.Label lblArriveDateTime;
        private TextBoxEx txtPeopleNums;
        private TextBoxEx txtEarnest_amt;
        private System.Windows.Forms.Label lblReservedPrc;
        private System.Windows.Forms.Label lblPeopleNums;
        private TextBoxEx txtMobile;
        private TextBoxEx txtName;
        private System.Windows.Forms.Label lblUserName;
        private System.Windows.Forms.Label lblUserMobile;
        private System.Windows.Forms.TabPage tabQuery;
        private PanelEx panelEx4;
        private PanelEx panelEx8;
        private PanelEx panelEx10;
        private PanelEx panelEx13;
        private PanelEx panelEx18;
        private System.Windows.Forms.DataGridView dgvBookDesk;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Checked;
        /// <summary>
        /// sheet_no and book_status are hidden columns, but the handlers read them by name from the
        /// selected row to identify the booking and its status, so edit, delete, open and void
        /// depend on them.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn sheet_no;
        private System.Windows.Forms.DataGridViewTextBoxColumn book_name;
        private System.Windows.Forms.DataGridViewTextBoxColumn book_mobile;
        private System.Windows.Forms.DataGridViewTextBoxColumn arrive_date;
        private System.Windows.Forms.DataGridViewTextBoxColumn reserve_min;
        /// <summary>
        /// butItem_Click reads this column's display text and accepts only "正常".
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn statusname;
        private System.Windows.Forms.DataGridViewTextBoxColumn book_memo;
        private System.Windows.Forms.DataGridViewTextBoxColumn sheet_date;
        private System.Windows.Forms.DataGridViewTextBoxColumn book_status;
        private PanelEx panelEx17;
        private LabelEx labelEx3;
        private ButtonEx butPreviousPage;
        private ButtonEx ButNextPage;
        private PanelEx panelEx11;
        private ButtonEx btnUsuslly;
        private ButtonEx btnBanquest;
        private TextBoxEx txtDrName2;
        private PanelEx panelEx6;
        private PanelEx panelEx12;
        private ButtonForImage btnCheck;
        private ButtonForImage btnEdit;
        private ButtonForImage btnDel;
        private DateTimePicker dateTimeEnd;
        private Label label10;
        public ComboBox cmbStatus;
        private Label label11;
        private ButtonEx btnQuery;
        private Label label4;
        private Label label5;
        private TextBoxEx txtQueryName;
        private DateTimePicker dateTimeStart;
        private TextBoxEx txtQueryMoblie;
        private Label label6;
        private Label label9;
        private PanelEx panelEx3;
        private KeyBorad keyBorad1;
        private PanelEx panelEx5;
        private ComboBox cmbPayWay;
        private Label label7;
        private Label label8;
        private ButtonForImage btnVPay;
        private ButtonForImage btnBankPay;
        private ButtonForImage btnWxPay;
        private ButtonForImage btnZfbPay;
        private ButtonEx butItem;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Designer layout. Besides sizes and styles, it wires the hour, minute and hold-time
        /// validators, the grid's CellClick and SelectionChanged, Load, FormClosed, and the title
        /// close button to btnCancel_Click; the constructor changes the tab item size afterwards.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmDeskBooking));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            this.panelEx1 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.tabBookDesk = new MILELOR.Food.ControlEx.TabControlEx();
            this.tabAdd = new System.Windows.Forms.TabPage();
            this.panelEx9 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.panelEx3 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.keyBorad1 = new MILELOR.Food.ControlEx.KeyBorad();
            this.panelEx5 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.btnVPay = new MILELOR.Food.ControlEx.ButtonForImage();
            this.btnBankPay = new MILELOR.Food.ControlEx.ButtonForImage();
            this.btnWxPay = new MILELOR.Food.ControlEx.ButtonForImage();
            this.btnZfbPay = new MILELOR.Food.ControlEx.ButtonForImage();
            this.label8 = new System.Windows.Forms.Label();
            this.cmbPayWay = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.lblUserName = new System.Windows.Forms.Label();
            this.lblUserMobile = new System.Windows.Forms.Label();
            this.btnSave = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnAdd = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.txtName = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.DateTimeArrive = new System.Windows.Forms.DateTimePicker();
            this.txtMobile = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.label3 = new System.Windows.Forms.Label();
            this.lblPeopleNums = new System.Windows.Forms.Label();
            this.txtMin = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.lblReservedPrc = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtEarnest_amt = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.txtHour = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.txtPeopleNums = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.lblArriveDateTime = new System.Windows.Forms.Label();
            this.lblArriveDate = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.txtreserve_min = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.txtMemo = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.lblDrName = new System.Windows.Forms.Label();
            this.btnSelDr = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.txtDrName = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.tabQuery = new System.Windows.Forms.TabPage();
            this.panelEx4 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.panelEx8 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.panelEx10 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.panelEx13 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.panelEx18 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.dgvBookDesk = new System.Windows.Forms.DataGridView();
            this.Checked = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.sheet_no = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.book_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.book_mobile = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.arrive_date = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.reserve_min = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.statusname = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.book_memo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sheet_date = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.book_status = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panelEx17 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.labelEx3 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.butPreviousPage = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.ButNextPage = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.panelEx11 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.butItem = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.label9 = new System.Windows.Forms.Label();
            this.btnUsuslly = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.txtDrName2 = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.btnBanquest = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.panelEx6 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.panelEx12 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.btnCheck = new MILELOR.Food.ControlEx.ButtonForImage();
            this.btnEdit = new MILELOR.Food.ControlEx.ButtonForImage();
            this.btnDel = new MILELOR.Food.ControlEx.ButtonForImage();
            this.dateTimeEnd = new System.Windows.Forms.DateTimePicker();
            this.label10 = new System.Windows.Forms.Label();
            this.cmbStatus = new System.Windows.Forms.ComboBox();
            this.label11 = new System.Windows.Forms.Label();
            this.btnQuery = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.txtQueryName = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.dateTimeStart = new System.Windows.Forms.DateTimePicker();
            this.txtQueryMoblie = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.label6 = new System.Windows.Forms.Label();
            this.panelEx14 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.panelEx2 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.btnTabQuery = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnTabBook = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.pnlTitle.SuspendLayout();
            this.panelEx1.SuspendLayout();
            this.tabBookDesk.SuspendLayout();
            this.tabAdd.SuspendLayout();
            this.panelEx9.SuspendLayout();
            this.panelEx3.SuspendLayout();
            this.panelEx5.SuspendLayout();
            this.btnSave.BeginInit();
            this.btnAdd.BeginInit();
            this.btnSelDr.BeginInit();
            this.tabQuery.SuspendLayout();
            this.panelEx4.SuspendLayout();
            this.panelEx8.SuspendLayout();
            this.panelEx10.SuspendLayout();
            this.panelEx13.SuspendLayout();
            this.panelEx18.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvBookDesk)).BeginInit();
            this.panelEx17.SuspendLayout();
            this.butPreviousPage.BeginInit();
            this.ButNextPage.BeginInit();
            this.panelEx11.SuspendLayout();
            this.butItem.BeginInit();
            this.btnUsuslly.BeginInit();
            this.btnBanquest.BeginInit();
            this.panelEx6.SuspendLayout();
            this.panelEx12.SuspendLayout();
            this.btnQuery.BeginInit();
            this.panelEx14.SuspendLayout();
            this.panelEx2.SuspendLayout();
            this.btnTabQuery.BeginInit();
            this.btnTabBook.BeginInit();
            this.SuspendLayout();
            // 
            // pnlTitle
            // 
            this.pnlTitle.Size = new System.Drawing.Size(1020, 47);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(963, 0);
            this.btnClose.Size = new System.Drawing.Size(57, 47);
            this.btnClose.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(88, 25);
            this.lblTitle.Text = "预定桌台";
            // 
            // panelEx1
            // 
            this.panelEx1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx1.Controls.Add(this.tabBookDesk);
            this.panelEx1.Controls.Add(this.panelEx14);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx1.Location = new System.Drawing.Point(2, 49);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(1020, 717);
            this.panelEx1.TabIndex = 1;
            // 
            // tabBookDesk
            // 
            this.tabBookDesk.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
            this.tabBookDesk.Controls.Add(this.tabAdd);
            this.tabBookDesk.Controls.Add(this.tabQuery);
            this.tabBookDesk.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabBookDesk.ItemSize = new System.Drawing.Size(120, 18);
            this.tabBookDesk.Location = new System.Drawing.Point(116, 0);
            this.tabBookDesk.Name = "tabBookDesk";
            this.tabBookDesk.SelectedIndex = 0;
            this.tabBookDesk.Size = new System.Drawing.Size(904, 717);
            this.tabBookDesk.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.tabBookDesk.TabIndex = 0;
            // 
            // tabAdd
            // 
            this.tabAdd.BackColor = System.Drawing.Color.White;
            this.tabAdd.Controls.Add(this.panelEx9);
            this.tabAdd.Location = new System.Drawing.Point(4, 22);
            this.tabAdd.Name = "tabAdd";
            this.tabAdd.Padding = new System.Windows.Forms.Padding(3);
            this.tabAdd.Size = new System.Drawing.Size(896, 691);
            this.tabAdd.TabIndex = 0;
            this.tabAdd.Text = "增加预定";
            // 
            // panelEx9
            // 
            this.panelEx9.BackColor = System.Drawing.Color.White;
            this.panelEx9.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx9.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx9.Controls.Add(this.panelEx3);
            this.panelEx9.Controls.Add(this.panelEx5);
            this.panelEx9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx9.Location = new System.Drawing.Point(3, 3);
            this.panelEx9.Name = "panelEx9";
            this.panelEx9.Size = new System.Drawing.Size(890, 685);
            this.panelEx9.TabIndex = 257;
            // 
            // panelEx3
            // 
            this.panelEx3.BorderColor = System.Drawing.Color.Silver;
            this.panelEx3.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx3.Controls.Add(this.keyBorad1);
            this.panelEx3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx3.Location = new System.Drawing.Point(0, 344);
            this.panelEx3.Name = "panelEx3";
            this.panelEx3.Size = new System.Drawing.Size(890, 341);
            this.panelEx3.TabIndex = 281;
            // 
            // keyBorad1
            // 
            this.keyBorad1.Location = new System.Drawing.Point(48, 20);
            this.keyBorad1.Name = "keyBorad1";
            this.keyBorad1.Size = new System.Drawing.Size(757, 264);
            this.keyBorad1.TabIndex = 0;
            // 
            // panelEx5
            // 
            this.panelEx5.BorderColor = System.Drawing.Color.Gainsboro;
            this.panelEx5.BorderType = System.Windows.Forms.DockStyle.Bottom;
            this.panelEx5.Controls.Add(this.btnVPay);
            this.panelEx5.Controls.Add(this.btnBankPay);
            this.panelEx5.Controls.Add(this.btnWxPay);
            this.panelEx5.Controls.Add(this.btnZfbPay);
            this.panelEx5.Controls.Add(this.label8);
            this.panelEx5.Controls.Add(this.cmbPayWay);
            this.panelEx5.Controls.Add(this.label7);
            this.panelEx5.Controls.Add(this.lblUserName);
            this.panelEx5.Controls.Add(this.lblUserMobile);
            this.panelEx5.Controls.Add(this.btnSave);
            this.panelEx5.Controls.Add(this.btnAdd);
            this.panelEx5.Controls.Add(this.txtName);
            this.panelEx5.Controls.Add(this.DateTimeArrive);
            this.panelEx5.Controls.Add(this.txtMobile);
            this.panelEx5.Controls.Add(this.label3);
            this.panelEx5.Controls.Add(this.lblPeopleNums);
            this.panelEx5.Controls.Add(this.txtMin);
            this.panelEx5.Controls.Add(this.lblReservedPrc);
            this.panelEx5.Controls.Add(this.label2);
            this.panelEx5.Controls.Add(this.txtEarnest_amt);
            this.panelEx5.Controls.Add(this.txtHour);
            this.panelEx5.Controls.Add(this.txtPeopleNums);
            this.panelEx5.Controls.Add(this.label1);
            this.panelEx5.Controls.Add(this.lblArriveDateTime);
            this.panelEx5.Controls.Add(this.lblArriveDate);
            this.panelEx5.Controls.Add(this.label13);
            this.panelEx5.Controls.Add(this.txtreserve_min);
            this.panelEx5.Controls.Add(this.txtMemo);
            this.panelEx5.Controls.Add(this.lblDrName);
            this.panelEx5.Controls.Add(this.btnSelDr);
            this.panelEx5.Controls.Add(this.txtDrName);
            this.panelEx5.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEx5.Location = new System.Drawing.Point(0, 0);
            this.panelEx5.Name = "panelEx5";
            this.panelEx5.Size = new System.Drawing.Size(890, 344);
            this.panelEx5.TabIndex = 282;
            // 
            // btnVPay
            // 
            this.btnVPay.BackImage = ((System.Drawing.Image)(resources.GetObject("btnVPay.BackImage")));
            this.btnVPay.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(196)))), ((int)(((byte)(194)))));
            this.btnVPay.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnVPay.ButtonText = "威支付(F5)";
            this.btnVPay.CornerRadius = 8;
            this.btnVPay.Font = new System.Drawing.Font("微软雅黑", 10.5F);
            this.btnVPay.FontColor = System.Drawing.Color.Black;
            this.btnVPay.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(187)))), ((int)(((byte)(146)))));
            this.btnVPay.Grp = 1;
            this.btnVPay.ImageDock = System.Windows.Forms.DockStyle.None;
            this.btnVPay.Location = new System.Drawing.Point(334, 254);
            this.btnVPay.LostColor = System.Drawing.Color.White;
            this.btnVPay.Name = "btnVPay";
            this.btnVPay.Size = new System.Drawing.Size(85, 69);
            this.btnVPay.TabIndex = 287;
            this.btnVPay.Tag = "Account";
            this.btnVPay.TextFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnVPay.Click += new System.EventHandler(this.btnVPay_Click);
            // 
            // btnBankPay
            // 
            this.btnBankPay.BackImage = ((System.Drawing.Image)(resources.GetObject("btnBankPay.BackImage")));
            this.btnBankPay.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(196)))), ((int)(((byte)(194)))));
            this.btnBankPay.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnBankPay.ButtonText = "银行卡(F10)";
            this.btnBankPay.CornerRadius = 8;
            this.btnBankPay.Font = new System.Drawing.Font("微软雅黑", 10.5F);
            this.btnBankPay.FontColor = System.Drawing.Color.Black;
            this.btnBankPay.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(187)))), ((int)(((byte)(146)))));
            this.btnBankPay.Grp = 1;
            this.btnBankPay.ImageDock = System.Windows.Forms.DockStyle.None;
            this.btnBankPay.Location = new System.Drawing.Point(425, 254);
            this.btnBankPay.LostColor = System.Drawing.Color.White;
            this.btnBankPay.Name = "btnBankPay";
            this.btnBankPay.Size = new System.Drawing.Size(86, 69);
            this.btnBankPay.TabIndex = 286;
            this.btnBankPay.Tag = "Account";
            this.btnBankPay.TextFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnBankPay.Click += new System.EventHandler(this.btnBankPay_Click);
            // 
            // btnWxPay
            // 
            this.btnWxPay.BackImage = ((System.Drawing.Image)(resources.GetObject("btnWxPay.BackImage")));
            this.btnWxPay.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(196)))), ((int)(((byte)(194)))));
            this.btnWxPay.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnWxPay.ButtonText = "微信(F7)";
            this.btnWxPay.CornerRadius = 8;
            this.btnWxPay.Font = new System.Drawing.Font("微软雅黑", 10.5F);
            this.btnWxPay.FontColor = System.Drawing.Color.Black;
            this.btnWxPay.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(187)))), ((int)(((byte)(146)))));
            this.btnWxPay.Grp = 1;
            this.btnWxPay.ImageDock = System.Windows.Forms.DockStyle.None;
            this.btnWxPay.Location = new System.Drawing.Point(785, 166);
            this.btnWxPay.LostColor = System.Drawing.Color.White;
            this.btnWxPay.Name = "btnWxPay";
            this.btnWxPay.Size = new System.Drawing.Size(86, 69);
            this.btnWxPay.TabIndex = 284;
            this.btnWxPay.Tag = "Account";
            this.btnWxPay.TextFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnWxPay.Visible = false;
            // 
            // btnZfbPay
            // 
            this.btnZfbPay.BackImage = ((System.Drawing.Image)(resources.GetObject("btnZfbPay.BackImage")));
            this.btnZfbPay.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(196)))), ((int)(((byte)(194)))));
            this.btnZfbPay.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnZfbPay.ButtonText = "支付宝(F6)";
            this.btnZfbPay.CornerRadius = 8;
            this.btnZfbPay.Font = new System.Drawing.Font("微软雅黑", 10.5F);
            this.btnZfbPay.FontColor = System.Drawing.Color.Black;
            this.btnZfbPay.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(187)))), ((int)(((byte)(146)))));
            this.btnZfbPay.Grp = 1;
            this.btnZfbPay.ImageDock = System.Windows.Forms.DockStyle.None;
            this.btnZfbPay.Location = new System.Drawing.Point(693, 166);
            this.btnZfbPay.LostColor = System.Drawing.Color.White;
            this.btnZfbPay.Name = "btnZfbPay";
            this.btnZfbPay.Size = new System.Drawing.Size(86, 69);
            this.btnZfbPay.TabIndex = 285;
            this.btnZfbPay.Tag = "Account";
            this.btnZfbPay.TextFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnZfbPay.Visible = false;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label8.ForeColor = System.Drawing.Color.Black;
            this.label8.Location = new System.Drawing.Point(354, 140);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(76, 21);
            this.label8.TabIndex = 283;
            this.label8.Text = "（0-60）";
            // 
            // cmbPayWay
            // 
            this.cmbPayWay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPayWay.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.cmbPayWay.ForeColor = System.Drawing.Color.Black;
            this.cmbPayWay.FormattingEnabled = true;
            this.cmbPayWay.Location = new System.Drawing.Point(155, 294);
            this.cmbPayWay.Name = "cmbPayWay";
            this.cmbPayWay.Size = new System.Drawing.Size(163, 29);
            this.cmbPayWay.TabIndex = 5;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label7.ForeColor = System.Drawing.Color.Black;
            this.label7.Location = new System.Drawing.Point(62, 298);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(90, 21);
            this.label7.TabIndex = 281;
            this.label7.Text = "付款方式：";
            // 
            // lblUserName
            // 
            this.lblUserName.AutoSize = true;
            this.lblUserName.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblUserName.ForeColor = System.Drawing.Color.Black;
            this.lblUserName.Location = new System.Drawing.Point(60, 17);
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.Size = new System.Drawing.Size(90, 21);
            this.lblUserName.TabIndex = 257;
            this.lblUserName.Text = "顾客姓名：";
            // 
            // lblUserMobile
            // 
            this.lblUserMobile.AutoSize = true;
            this.lblUserMobile.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblUserMobile.ForeColor = System.Drawing.Color.Black;
            this.lblUserMobile.Location = new System.Drawing.Point(329, 16);
            this.lblUserMobile.Name = "lblUserMobile";
            this.lblUserMobile.Size = new System.Drawing.Size(90, 21);
            this.lblUserMobile.TabIndex = 258;
            this.lblUserMobile.Text = "联系电话：";
            // 
            // btnSave
            // 
            this.btnSave.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.btnSave.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnSave.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.SearchBtn2;
            this.btnSave.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(104)))), ((int)(((byte)(164)))), ((int)(((byte)(245)))));
            this.btnSave.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(125)))), ((int)(((byte)(214)))));
            this.btnSave.ButtonText = "修改保存";
            this.btnSave.buttonValue = null;
            this.btnSave.CornerRadius = 8;
            this.btnSave.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnSave.ForeFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnSave.Grp = 2;
            this.btnSave.Location = new System.Drawing.Point(519, 276);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(95, 47);
            this.btnSave.TabIndex = 273;
            this.btnSave.TabStop = false;
            this.btnSave.Tag = "";
            this.btnSave.Text = "00";
            this.btnSave.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.btnAdd.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnAdd.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.SearchBtn4;
            this.btnAdd.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(117)))), ((int)(((byte)(31)))));
            this.btnAdd.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(136)))), ((int)(((byte)(61)))));
            this.btnAdd.ButtonText = "新增";
            this.btnAdd.buttonValue = null;
            this.btnAdd.CornerRadius = 8;
            this.btnAdd.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnAdd.ForeFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnAdd.Grp = 2;
            this.btnAdd.Location = new System.Drawing.Point(776, 99);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(95, 47);
            this.btnAdd.TabIndex = 280;
            this.btnAdd.TabStop = false;
            this.btnAdd.Tag = "";
            this.btnAdd.Text = "00";
            this.btnAdd.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Visible = false;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // txtName
            // 
            this.txtName.EnterToTab = false;
            this.txtName.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtName.Location = new System.Drawing.Point(154, 14);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(163, 29);
            this.txtName.TabIndex = 0;
            // 
            // DateTimeArrive
            // 
            this.DateTimeArrive.CalendarFont = new System.Drawing.Font("微软雅黑", 16F);
            this.DateTimeArrive.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.DateTimeArrive.Location = new System.Drawing.Point(154, 95);
            this.DateTimeArrive.Name = "DateTimeArrive";
            this.DateTimeArrive.Size = new System.Drawing.Size(163, 29);
            this.DateTimeArrive.TabIndex = 6;
            // 
            // txtMobile
            // 
            this.txtMobile.EnterToTab = false;
            this.txtMobile.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtMobile.Location = new System.Drawing.Point(422, 13);
            this.txtMobile.Name = "txtMobile";
            this.txtMobile.Size = new System.Drawing.Size(163, 29);
            this.txtMobile.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(326, 139);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(26, 21);
            this.label3.TabIndex = 278;
            this.label3.Text = "分";
            // 
            // lblPeopleNums
            // 
            this.lblPeopleNums.AutoSize = true;
            this.lblPeopleNums.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblPeopleNums.ForeColor = System.Drawing.Color.Black;
            this.lblPeopleNums.Location = new System.Drawing.Point(60, 57);
            this.lblPeopleNums.Name = "lblPeopleNums";
            this.lblPeopleNums.Size = new System.Drawing.Size(90, 21);
            this.lblPeopleNums.TabIndex = 262;
            this.lblPeopleNums.Text = "预定人数：";
            // 
            // txtMin
            // 
            this.txtMin.EnterToTab = false;
            this.txtMin.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtMin.Location = new System.Drawing.Point(428, 96);
            this.txtMin.Name = "txtMin";
            this.txtMin.Size = new System.Drawing.Size(53, 29);
            this.txtMin.TabIndex = 6;
            this.txtMin.TextChanged += new System.EventHandler(this.txtMin_TextChanged);
            // 
            // lblReservedPrc
            // 
            this.lblReservedPrc.AutoSize = true;
            this.lblReservedPrc.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblReservedPrc.ForeColor = System.Drawing.Color.Black;
            this.lblReservedPrc.Location = new System.Drawing.Point(60, 255);
            this.lblReservedPrc.Name = "lblReservedPrc";
            this.lblReservedPrc.Size = new System.Drawing.Size(90, 21);
            this.lblReservedPrc.TabIndex = 261;
            this.lblReservedPrc.Text = "预付定金：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(485, 99);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(26, 21);
            this.label2.TabIndex = 276;
            this.label2.Text = "分";
            // 
            // txtEarnest_amt
            // 
            this.txtEarnest_amt.EnterToTab = false;
            this.txtEarnest_amt.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtEarnest_amt.Location = new System.Drawing.Point(155, 252);
            this.txtEarnest_amt.Name = "txtEarnest_amt";
            this.txtEarnest_amt.Size = new System.Drawing.Size(162, 29);
            this.txtEarnest_amt.TabIndex = 4;
            this.txtEarnest_amt.Text = "0";
            // 
            // txtHour
            // 
            this.txtHour.EnterToTab = false;
            this.txtHour.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtHour.Location = new System.Drawing.Point(334, 96);
            this.txtHour.Name = "txtHour";
            this.txtHour.Size = new System.Drawing.Size(51, 29);
            this.txtHour.TabIndex = 7;
            this.txtHour.TextChanged += new System.EventHandler(this.txtHour_TextChanged);
            // 
            // txtPeopleNums
            // 
            this.txtPeopleNums.EnterToTab = false;
            this.txtPeopleNums.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtPeopleNums.Location = new System.Drawing.Point(155, 54);
            this.txtPeopleNums.Name = "txtPeopleNums";
            this.txtPeopleNums.Size = new System.Drawing.Size(162, 29);
            this.txtPeopleNums.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(395, 99);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(26, 21);
            this.label1.TabIndex = 8;
            this.label1.Text = "时";
            // 
            // lblArriveDateTime
            // 
            this.lblArriveDateTime.AutoSize = true;
            this.lblArriveDateTime.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblArriveDateTime.ForeColor = System.Drawing.Color.Black;
            this.lblArriveDateTime.Location = new System.Drawing.Point(62, 139);
            this.lblArriveDateTime.Name = "lblArriveDateTime";
            this.lblArriveDateTime.Size = new System.Drawing.Size(90, 21);
            this.lblArriveDateTime.TabIndex = 266;
            this.lblArriveDateTime.Text = "预留时长：";
            // 
            // lblArriveDate
            // 
            this.lblArriveDate.AutoSize = true;
            this.lblArriveDate.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblArriveDate.ForeColor = System.Drawing.Color.Black;
            this.lblArriveDate.Location = new System.Drawing.Point(60, 99);
            this.lblArriveDate.Name = "lblArriveDate";
            this.lblArriveDate.Size = new System.Drawing.Size(90, 21);
            this.lblArriveDate.TabIndex = 265;
            this.lblArriveDate.Text = "预抵日期：";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label13.ForeColor = System.Drawing.Color.Black;
            this.label13.Location = new System.Drawing.Point(361, 55);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(58, 21);
            this.label13.TabIndex = 271;
            this.label13.Text = "备注：";
            // 
            // txtreserve_min
            // 
            this.txtreserve_min.EnterToTab = false;
            this.txtreserve_min.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtreserve_min.Location = new System.Drawing.Point(154, 136);
            this.txtreserve_min.Name = "txtreserve_min";
            this.txtreserve_min.Size = new System.Drawing.Size(163, 29);
            this.txtreserve_min.TabIndex = 9;
            this.txtreserve_min.TextChanged += new System.EventHandler(this.txtreserve_min_TextChanged);
            // 
            // txtMemo
            // 
            this.txtMemo.EnterToTab = false;
            this.txtMemo.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtMemo.Location = new System.Drawing.Point(423, 52);
            this.txtMemo.Name = "txtMemo";
            this.txtMemo.Size = new System.Drawing.Size(163, 29);
            this.txtMemo.TabIndex = 3;
            // 
            // lblDrName
            // 
            this.lblDrName.AutoSize = true;
            this.lblDrName.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblDrName.ForeColor = System.Drawing.Color.Black;
            this.lblDrName.Location = new System.Drawing.Point(61, 175);
            this.lblDrName.Name = "lblDrName";
            this.lblDrName.Size = new System.Drawing.Size(90, 21);
            this.lblDrName.TabIndex = 268;
            this.lblDrName.Text = "预定桌台：";
            // 
            // btnSelDr
            // 
            this.btnSelDr.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.btnSelDr.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnSelDr.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.SearchBtn;
            this.btnSelDr.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(155)))), ((int)(((byte)(101)))));
            this.btnSelDr.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(123)))), ((int)(((byte)(54)))));
            this.btnSelDr.ButtonText = "桌台";
            this.btnSelDr.buttonValue = null;
            this.btnSelDr.CornerRadius = 8;
            this.btnSelDr.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSelDr.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnSelDr.ForeFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnSelDr.Grp = 2;
            this.btnSelDr.Location = new System.Drawing.Point(519, 177);
            this.btnSelDr.Name = "btnSelDr";
            this.btnSelDr.Size = new System.Drawing.Size(66, 58);
            this.btnSelDr.TabIndex = 270;
            this.btnSelDr.TabStop = false;
            this.btnSelDr.Text = "落单";
            this.btnSelDr.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSelDr.UseVisualStyleBackColor = false;
            this.btnSelDr.Click += new System.EventHandler(this.btnSelDr_Click);
            // 
            // txtDrName
            // 
            this.txtDrName.EnterToTab = false;
            this.txtDrName.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtDrName.Location = new System.Drawing.Point(154, 176);
            this.txtDrName.MaxLength = 20;
            this.txtDrName.Multiline = true;
            this.txtDrName.Name = "txtDrName";
            this.txtDrName.ReadOnly = true;
            this.txtDrName.Size = new System.Drawing.Size(357, 61);
            this.txtDrName.TabIndex = 10;
            // 
            // tabQuery
            // 
            this.tabQuery.BackColor = System.Drawing.Color.White;
            this.tabQuery.Controls.Add(this.panelEx4);
            this.tabQuery.Location = new System.Drawing.Point(4, 22);
            this.tabQuery.Name = "tabQuery";
            this.tabQuery.Padding = new System.Windows.Forms.Padding(3);
            this.tabQuery.Size = new System.Drawing.Size(896, 691);
            this.tabQuery.TabIndex = 1;
            this.tabQuery.Text = "查询开台";
            this.tabQuery.UseVisualStyleBackColor = true;
            // 
            // panelEx4
            // 
            this.panelEx4.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx4.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.panelEx4.Controls.Add(this.panelEx8);
            this.panelEx4.Controls.Add(this.panelEx6);
            this.panelEx4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx4.Location = new System.Drawing.Point(3, 3);
            this.panelEx4.Name = "panelEx4";
            this.panelEx4.Size = new System.Drawing.Size(890, 685);
            this.panelEx4.TabIndex = 0;
            // 
            // panelEx8
            // 
            this.panelEx8.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx8.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx8.Controls.Add(this.panelEx10);
            this.panelEx8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx8.Location = new System.Drawing.Point(0, 170);
            this.panelEx8.Name = "panelEx8";
            this.panelEx8.Size = new System.Drawing.Size(890, 515);
            this.panelEx8.TabIndex = 1;
            // 
            // panelEx10
            // 
            this.panelEx10.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx10.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx10.Controls.Add(this.panelEx13);
            this.panelEx10.Controls.Add(this.panelEx11);
            this.panelEx10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx10.Location = new System.Drawing.Point(0, 0);
            this.panelEx10.Name = "panelEx10";
            this.panelEx10.Size = new System.Drawing.Size(890, 515);
            this.panelEx10.TabIndex = 1;
            // 
            // panelEx13
            // 
            this.panelEx13.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx13.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx13.Controls.Add(this.panelEx18);
            this.panelEx13.Controls.Add(this.panelEx17);
            this.panelEx13.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx13.Location = new System.Drawing.Point(0, 0);
            this.panelEx13.Name = "panelEx13";
            this.panelEx13.Size = new System.Drawing.Size(742, 515);
            this.panelEx13.TabIndex = 1;
            // 
            // panelEx18
            // 
            this.panelEx18.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx18.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx18.Controls.Add(this.dgvBookDesk);
            this.panelEx18.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx18.Location = new System.Drawing.Point(0, 0);
            this.panelEx18.Name = "panelEx18";
            this.panelEx18.Size = new System.Drawing.Size(742, 457);
            this.panelEx18.TabIndex = 1;
            // 
            // dgvBookDesk
            // 
            this.dgvBookDesk.AllowUserToAddRows = false;
            this.dgvBookDesk.AllowUserToDeleteRows = false;
            this.dgvBookDesk.AllowUserToResizeColumns = false;
            this.dgvBookDesk.AllowUserToResizeRows = false;
            this.dgvBookDesk.BackgroundColor = System.Drawing.Color.White;
            this.dgvBookDesk.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvBookDesk.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgvBookDesk.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(228)))), ((int)(((byte)(216)))));
            dataGridViewCellStyle1.Font = new System.Drawing.Font("微软雅黑", 12F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvBookDesk.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvBookDesk.ColumnHeadersHeight = 36;
            this.dgvBookDesk.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvBookDesk.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Checked,
            this.sheet_no,
            this.book_name,
            this.book_mobile,
            this.arrive_date,
            this.reserve_min,
            this.statusname,
            this.book_memo,
            this.sheet_date,
            this.book_status});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("微软雅黑", 12F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvBookDesk.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvBookDesk.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvBookDesk.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgvBookDesk.EnableHeadersVisualStyles = false;
            this.dgvBookDesk.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
            this.dgvBookDesk.Location = new System.Drawing.Point(0, 0);
            this.dgvBookDesk.MultiSelect = false;
            this.dgvBookDesk.Name = "dgvBookDesk";
            this.dgvBookDesk.ReadOnly = true;
            this.dgvBookDesk.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvBookDesk.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvBookDesk.RowHeadersVisible = false;
            this.dgvBookDesk.RowTemplate.Height = 52;
            this.dgvBookDesk.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvBookDesk.Size = new System.Drawing.Size(742, 457);
            this.dgvBookDesk.TabIndex = 7;
            this.dgvBookDesk.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvBookDesk_CellClick);
            this.dgvBookDesk.SelectionChanged += new System.EventHandler(this.dgvBookDesk_SelectionChanged);
            // 
            // Checked
            // 
            this.Checked.DataPropertyName = "Checked";
            this.Checked.FalseValue = "0";
            this.Checked.HeaderText = "选择";
            this.Checked.Name = "Checked";
            this.Checked.ReadOnly = true;
            this.Checked.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Checked.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.Checked.TrueValue = "1";
            this.Checked.Visible = false;
            this.Checked.Width = 50;
            // 
            // sheet_no
            // 
            this.sheet_no.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.sheet_no.DataPropertyName = "sheet_no";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.sheet_no.DefaultCellStyle = dataGridViewCellStyle4;
            this.sheet_no.HeaderText = "单号";
            this.sheet_no.Name = "sheet_no";
            this.sheet_no.ReadOnly = true;
            this.sheet_no.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.sheet_no.Visible = false;
            this.sheet_no.Width = 67;
            // 
            // book_name
            // 
            this.book_name.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.book_name.DataPropertyName = "book_name";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.book_name.DefaultCellStyle = dataGridViewCellStyle5;
            this.book_name.FillWeight = 80F;
            this.book_name.HeaderText = "姓名";
            this.book_name.Name = "book_name";
            this.book_name.ReadOnly = true;
            this.book_name.Width = 65;
            // 
            // book_mobile
            // 
            this.book_mobile.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.book_mobile.DataPropertyName = "book_mobile";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle6.Format = "f";
            dataGridViewCellStyle6.NullValue = null;
            this.book_mobile.DefaultCellStyle = dataGridViewCellStyle6;
            this.book_mobile.FillWeight = 80F;
            this.book_mobile.HeaderText = "电话";
            this.book_mobile.Name = "book_mobile";
            this.book_mobile.ReadOnly = true;
            this.book_mobile.Width = 65;
            // 
            // arrive_date
            // 
            this.arrive_date.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.arrive_date.DataPropertyName = "arrive_date";
            dataGridViewCellStyle7.Format = "f";
            dataGridViewCellStyle7.NullValue = null;
            this.arrive_date.DefaultCellStyle = dataGridViewCellStyle7;
            this.arrive_date.HeaderText = "预抵时间";
            this.arrive_date.Name = "arrive_date";
            this.arrive_date.ReadOnly = true;
            this.arrive_date.Width = 97;
            // 
            // reserve_min
            // 
            this.reserve_min.DataPropertyName = "reserve_min";
            this.reserve_min.HeaderText = "预留(分)";
            this.reserve_min.Name = "reserve_min";
            this.reserve_min.ReadOnly = true;
            this.reserve_min.Width = 90;
            // 
            // statusname
            // 
            this.statusname.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.statusname.DataPropertyName = "statusname";
            this.statusname.HeaderText = "状态";
            this.statusname.Name = "statusname";
            this.statusname.ReadOnly = true;
            this.statusname.Width = 65;
            // 
            // book_memo
            // 
            this.book_memo.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.book_memo.DataPropertyName = "book_memo";
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.book_memo.DefaultCellStyle = dataGridViewCellStyle8;
            this.book_memo.HeaderText = "备注";
            this.book_memo.Name = "book_memo";
            this.book_memo.ReadOnly = true;
            // 
            // sheet_date
            // 
            this.sheet_date.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.sheet_date.DataPropertyName = "sheet_date";
            dataGridViewCellStyle9.Format = "D";
            dataGridViewCellStyle9.NullValue = null;
            this.sheet_date.DefaultCellStyle = dataGridViewCellStyle9;
            this.sheet_date.HeaderText = "单据日期";
            this.sheet_date.Name = "sheet_date";
            this.sheet_date.ReadOnly = true;
            this.sheet_date.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.sheet_date.Visible = false;
            this.sheet_date.Width = 99;
            // 
            // book_status
            // 
            this.book_status.DataPropertyName = "book_status";
            this.book_status.HeaderText = "状态";
            this.book_status.Name = "book_status";
            this.book_status.ReadOnly = true;
            this.book_status.Visible = false;
            // 
            // panelEx17
            // 
            this.panelEx17.BackColor = System.Drawing.Color.White;
            this.panelEx17.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx17.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx17.Controls.Add(this.labelEx3);
            this.panelEx17.Controls.Add(this.butPreviousPage);
            this.panelEx17.Controls.Add(this.ButNextPage);
            this.panelEx17.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelEx17.Location = new System.Drawing.Point(0, 457);
            this.panelEx17.Name = "panelEx17";
            this.panelEx17.Size = new System.Drawing.Size(742, 58);
            this.panelEx17.TabIndex = 0;
            // 
            // labelEx3
            // 
            this.labelEx3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelEx3.BackColor = System.Drawing.Color.Transparent;
            this.labelEx3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx3.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx3.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.labelEx3.Location = new System.Drawing.Point(477, 19);
            this.labelEx3.Name = "labelEx3";
            this.labelEx3.Size = new System.Drawing.Size(78, 21);
            this.labelEx3.TabIndex = 184;
            this.labelEx3.Text = "0/0";
            this.labelEx3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // butPreviousPage
            // 
            this.butPreviousPage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.butPreviousPage.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.butPreviousPage.BorderType = System.Windows.Forms.DockStyle.None;
            this.butPreviousPage.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.SearchBtn7;
            this.butPreviousPage.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(117)))), ((int)(((byte)(31)))));
            this.butPreviousPage.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(136)))), ((int)(((byte)(61)))));
            this.butPreviousPage.ButtonText = "上一页";
            this.butPreviousPage.buttonValue = null;
            this.butPreviousPage.CornerRadius = 8;
            this.butPreviousPage.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.butPreviousPage.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.butPreviousPage.Grp = 2;
            this.butPreviousPage.Location = new System.Drawing.Point(369, 4);
            this.butPreviousPage.Name = "butPreviousPage";
            this.butPreviousPage.Size = new System.Drawing.Size(94, 50);
            this.butPreviousPage.TabIndex = 182;
            this.butPreviousPage.TabStop = false;
            this.butPreviousPage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.butPreviousPage.UseVisualStyleBackColor = false;
            this.butPreviousPage.Click += new System.EventHandler(this.butPreviousPage_Click);
            // 
            // ButNextPage
            // 
            this.ButNextPage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ButNextPage.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.ButNextPage.BorderType = System.Windows.Forms.DockStyle.None;
            this.ButNextPage.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.SearchBtn7;
            this.ButNextPage.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(117)))), ((int)(((byte)(31)))));
            this.ButNextPage.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(136)))), ((int)(((byte)(61)))));
            this.ButNextPage.ButtonText = "下一页";
            this.ButNextPage.buttonValue = null;
            this.ButNextPage.CornerRadius = 8;
            this.ButNextPage.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.ButNextPage.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ButNextPage.Grp = 2;
            this.ButNextPage.Location = new System.Drawing.Point(571, 4);
            this.ButNextPage.Name = "ButNextPage";
            this.ButNextPage.Size = new System.Drawing.Size(94, 50);
            this.ButNextPage.TabIndex = 183;
            this.ButNextPage.TabStop = false;
            this.ButNextPage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ButNextPage.UseVisualStyleBackColor = false;
            this.ButNextPage.Click += new System.EventHandler(this.ButNextPage_Click);
            // 
            // panelEx11
            // 
            this.panelEx11.BackColor = System.Drawing.Color.White;
            this.panelEx11.BorderColor = System.Drawing.Color.Gainsboro;
            this.panelEx11.BorderType = System.Windows.Forms.DockStyle.Left;
            this.panelEx11.Controls.Add(this.butItem);
            this.panelEx11.Controls.Add(this.label9);
            this.panelEx11.Controls.Add(this.btnUsuslly);
            this.panelEx11.Controls.Add(this.txtDrName2);
            this.panelEx11.Controls.Add(this.btnBanquest);
            this.panelEx11.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelEx11.Location = new System.Drawing.Point(742, 0);
            this.panelEx11.Name = "panelEx11";
            this.panelEx11.Size = new System.Drawing.Size(148, 515);
            this.panelEx11.TabIndex = 0;
            // 
            // butItem
            // 
            this.butItem.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.butItem.BorderType = System.Windows.Forms.DockStyle.None;
            this.butItem.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.SearchBtn2;
            this.butItem.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(104)))), ((int)(((byte)(164)))), ((int)(((byte)(245)))));
            this.butItem.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(125)))), ((int)(((byte)(214)))));
            this.butItem.ButtonText = "预订菜品";
            this.butItem.buttonValue = null;
            this.butItem.CornerRadius = 8;
            this.butItem.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.butItem.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.butItem.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.butItem.Grp = 2;
            this.butItem.Location = new System.Drawing.Point(19, 391);
            this.butItem.Name = "butItem";
            this.butItem.Size = new System.Drawing.Size(110, 50);
            this.butItem.TabIndex = 253;
            this.butItem.TabStop = false;
            this.butItem.Tag = "sale";
            this.butItem.Text = "点菜";
            this.butItem.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.butItem.UseVisualStyleBackColor = false;
            this.butItem.Click += new System.EventHandler(this.butItem_Click);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label9.ForeColor = System.Drawing.Color.Black;
            this.label9.Location = new System.Drawing.Point(39, 7);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(74, 21);
            this.label9.TabIndex = 252;
            this.label9.Text = "预定桌台";
            // 
            // btnUsuslly
            // 
            this.btnUsuslly.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.btnUsuslly.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnUsuslly.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.SearchBtn2;
            this.btnUsuslly.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(104)))), ((int)(((byte)(164)))), ((int)(((byte)(245)))));
            this.btnUsuslly.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(125)))), ((int)(((byte)(214)))));
            this.btnUsuslly.ButtonText = "普通开台";
            this.btnUsuslly.buttonValue = null;
            this.btnUsuslly.CornerRadius = 8;
            this.btnUsuslly.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnUsuslly.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnUsuslly.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnUsuslly.Grp = 2;
            this.btnUsuslly.Location = new System.Drawing.Point(19, 254);
            this.btnUsuslly.Name = "btnUsuslly";
            this.btnUsuslly.Size = new System.Drawing.Size(110, 50);
            this.btnUsuslly.TabIndex = 251;
            this.btnUsuslly.TabStop = false;
            this.btnUsuslly.Tag = "sale";
            this.btnUsuslly.Text = "点菜";
            this.btnUsuslly.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnUsuslly.UseVisualStyleBackColor = false;
            this.btnUsuslly.Click += new System.EventHandler(this.btnUsuslly_Click);
            // 
            // txtDrName2
            // 
            this.txtDrName2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtDrName2.EnterToTab = false;
            this.txtDrName2.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtDrName2.Location = new System.Drawing.Point(3, 37);
            this.txtDrName2.MaxLength = 20;
            this.txtDrName2.Multiline = true;
            this.txtDrName2.Name = "txtDrName2";
            this.txtDrName2.ReadOnly = true;
            this.txtDrName2.Size = new System.Drawing.Size(148, 185);
            this.txtDrName2.TabIndex = 245;
            // 
            // btnBanquest
            // 
            this.btnBanquest.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.btnBanquest.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnBanquest.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.SearchBtn2;
            this.btnBanquest.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(104)))), ((int)(((byte)(164)))), ((int)(((byte)(245)))));
            this.btnBanquest.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(125)))), ((int)(((byte)(214)))));
            this.btnBanquest.ButtonText = "宴席开台";
            this.btnBanquest.buttonValue = null;
            this.btnBanquest.CornerRadius = 8;
            this.btnBanquest.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnBanquest.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnBanquest.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnBanquest.Grp = 2;
            this.btnBanquest.Location = new System.Drawing.Point(19, 324);
            this.btnBanquest.Name = "btnBanquest";
            this.btnBanquest.Size = new System.Drawing.Size(110, 50);
            this.btnBanquest.TabIndex = 250;
            this.btnBanquest.TabStop = false;
            this.btnBanquest.Tag = "sale";
            this.btnBanquest.Text = "点菜";
            this.btnBanquest.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnBanquest.UseVisualStyleBackColor = false;
            this.btnBanquest.Click += new System.EventHandler(this.btnBanquest_Click);
            // 
            // panelEx6
            // 
            this.panelEx6.BackColor = System.Drawing.Color.White;
            this.panelEx6.BorderColor = System.Drawing.Color.Gainsboro;
            this.panelEx6.BorderType = System.Windows.Forms.DockStyle.Bottom;
            this.panelEx6.Controls.Add(this.panelEx12);
            this.panelEx6.Controls.Add(this.dateTimeEnd);
            this.panelEx6.Controls.Add(this.label10);
            this.panelEx6.Controls.Add(this.cmbStatus);
            this.panelEx6.Controls.Add(this.label11);
            this.panelEx6.Controls.Add(this.btnQuery);
            this.panelEx6.Controls.Add(this.label4);
            this.panelEx6.Controls.Add(this.label5);
            this.panelEx6.Controls.Add(this.txtQueryName);
            this.panelEx6.Controls.Add(this.dateTimeStart);
            this.panelEx6.Controls.Add(this.txtQueryMoblie);
            this.panelEx6.Controls.Add(this.label6);
            this.panelEx6.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEx6.Location = new System.Drawing.Point(0, 0);
            this.panelEx6.Name = "panelEx6";
            this.panelEx6.Size = new System.Drawing.Size(890, 170);
            this.panelEx6.TabIndex = 0;
            // 
            // panelEx12
            // 
            this.panelEx12.BackColor = System.Drawing.Color.White;
            this.panelEx12.BorderColor = System.Drawing.Color.Gainsboro;
            this.panelEx12.BorderType = System.Windows.Forms.DockStyle.Bottom;
            this.panelEx12.Controls.Add(this.btnCheck);
            this.panelEx12.Controls.Add(this.btnEdit);
            this.panelEx12.Controls.Add(this.btnDel);
            this.panelEx12.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEx12.Location = new System.Drawing.Point(0, 0);
            this.panelEx12.Name = "panelEx12";
            this.panelEx12.Size = new System.Drawing.Size(890, 82);
            this.panelEx12.TabIndex = 11;
            // 
            // btnCheck
            // 
            this.btnCheck.BackColor = System.Drawing.Color.White;
            this.btnCheck.BackImage = global::MILELOR.Food.POS.ResourcesEx.Properties.Resources.审核;
            this.btnCheck.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(196)))), ((int)(((byte)(194)))));
            this.btnCheck.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnCheck.ButtonText = "过期作废";
            this.btnCheck.CornerRadius = 8;
            this.btnCheck.FontColor = System.Drawing.Color.Black;
            this.btnCheck.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(187)))), ((int)(((byte)(146)))));
            this.btnCheck.Grp = 1;
            this.btnCheck.ImageDock = System.Windows.Forms.DockStyle.None;
            this.btnCheck.Location = new System.Drawing.Point(209, 5);
            this.btnCheck.LostColor = System.Drawing.Color.White;
            this.btnCheck.Name = "btnCheck";
            this.btnCheck.Size = new System.Drawing.Size(86, 69);
            this.btnCheck.TabIndex = 11;
            this.btnCheck.Tag = "";
            this.btnCheck.TextFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCheck.Click += new System.EventHandler(this.btnCheck_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.BackColor = System.Drawing.Color.White;
            this.btnEdit.BackImage = global::MILELOR.Food.POS.ResourcesEx.Properties.Resources.修改;
            this.btnEdit.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(196)))), ((int)(((byte)(194)))));
            this.btnEdit.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnEdit.ButtonText = "修改";
            this.btnEdit.CornerRadius = 8;
            this.btnEdit.FontColor = System.Drawing.Color.Black;
            this.btnEdit.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(187)))), ((int)(((byte)(146)))));
            this.btnEdit.Grp = 1;
            this.btnEdit.ImageDock = System.Windows.Forms.DockStyle.None;
            this.btnEdit.Location = new System.Drawing.Point(25, 6);
            this.btnEdit.LostColor = System.Drawing.Color.White;
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(86, 69);
            this.btnEdit.TabIndex = 9;
            this.btnEdit.Tag = "";
            this.btnEdit.TextFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnDel
            // 
            this.btnDel.BackColor = System.Drawing.Color.White;
            this.btnDel.BackImage = global::MILELOR.Food.POS.ResourcesEx.Properties.Resources.删除;
            this.btnDel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(196)))), ((int)(((byte)(194)))));
            this.btnDel.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnDel.ButtonText = "删除";
            this.btnDel.CornerRadius = 8;
            this.btnDel.FontColor = System.Drawing.Color.Black;
            this.btnDel.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(187)))), ((int)(((byte)(146)))));
            this.btnDel.Grp = 1;
            this.btnDel.ImageDock = System.Windows.Forms.DockStyle.None;
            this.btnDel.Location = new System.Drawing.Point(114, 6);
            this.btnDel.LostColor = System.Drawing.Color.White;
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(86, 69);
            this.btnDel.TabIndex = 10;
            this.btnDel.Tag = "";
            this.btnDel.TextFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // dateTimeEnd
            // 
            this.dateTimeEnd.CalendarFont = new System.Drawing.Font("微软雅黑", 16F);
            this.dateTimeEnd.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.dateTimeEnd.Location = new System.Drawing.Point(324, 94);
            this.dateTimeEnd.Name = "dateTimeEnd";
            this.dateTimeEnd.Size = new System.Drawing.Size(160, 29);
            this.dateTimeEnd.TabIndex = 264;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label10.ForeColor = System.Drawing.Color.Black;
            this.label10.Location = new System.Drawing.Point(281, 98);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(42, 21);
            this.label10.TabIndex = 263;
            this.label10.Text = "至：";
            // 
            // cmbStatus
            // 
            this.cmbStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbStatus.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.cmbStatus.FormattingEnabled = true;
            this.cmbStatus.Location = new System.Drawing.Point(556, 94);
            this.cmbStatus.Name = "cmbStatus";
            this.cmbStatus.Size = new System.Drawing.Size(91, 29);
            this.cmbStatus.TabIndex = 262;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label11.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.label11.Location = new System.Drawing.Point(497, 98);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(58, 21);
            this.label11.TabIndex = 261;
            this.label11.Text = "状态：";
            // 
            // btnQuery
            // 
            this.btnQuery.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.btnQuery.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnQuery.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.SearchBtn2;
            this.btnQuery.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(104)))), ((int)(((byte)(164)))), ((int)(((byte)(245)))));
            this.btnQuery.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(125)))), ((int)(((byte)(214)))));
            this.btnQuery.ButtonText = "查询";
            this.btnQuery.buttonValue = null;
            this.btnQuery.CornerRadius = 8;
            this.btnQuery.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnQuery.ForeFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnQuery.Grp = 2;
            this.btnQuery.Location = new System.Drawing.Point(665, 88);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new System.Drawing.Size(88, 43);
            this.btnQuery.TabIndex = 260;
            this.btnQuery.TabStop = false;
            this.btnQuery.Tag = "";
            this.btnQuery.Text = "00";
            this.btnQuery.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnQuery.UseVisualStyleBackColor = true;
            this.btnQuery.Click += new System.EventHandler(this.btnQuery_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.Location = new System.Drawing.Point(10, 135);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(90, 21);
            this.label4.TabIndex = 233;
            this.label4.Text = "顾客姓名：";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label5.ForeColor = System.Drawing.Color.Black;
            this.label5.Location = new System.Drawing.Point(265, 136);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(58, 21);
            this.label5.TabIndex = 234;
            this.label5.Text = "电话：";
            // 
            // txtQueryName
            // 
            this.txtQueryName.EnterToTab = false;
            this.txtQueryName.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtQueryName.Location = new System.Drawing.Point(101, 131);
            this.txtQueryName.Name = "txtQueryName";
            this.txtQueryName.Size = new System.Drawing.Size(158, 29);
            this.txtQueryName.TabIndex = 0;
            // 
            // dateTimeStart
            // 
            this.dateTimeStart.CalendarFont = new System.Drawing.Font("微软雅黑", 16F);
            this.dateTimeStart.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.dateTimeStart.Location = new System.Drawing.Point(99, 94);
            this.dateTimeStart.Name = "dateTimeStart";
            this.dateTimeStart.Size = new System.Drawing.Size(160, 29);
            this.dateTimeStart.TabIndex = 257;
            // 
            // txtQueryMoblie
            // 
            this.txtQueryMoblie.EnterToTab = false;
            this.txtQueryMoblie.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtQueryMoblie.Location = new System.Drawing.Point(324, 131);
            this.txtQueryMoblie.Name = "txtQueryMoblie";
            this.txtQueryMoblie.Size = new System.Drawing.Size(160, 29);
            this.txtQueryMoblie.TabIndex = 1;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label6.ForeColor = System.Drawing.Color.Black;
            this.label6.Location = new System.Drawing.Point(9, 98);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(90, 21);
            this.label6.TabIndex = 256;
            this.label6.Text = "单据日期：";
            // 
            // panelEx14
            // 
            this.panelEx14.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx14.BorderType = System.Windows.Forms.DockStyle.Right;
            this.panelEx14.Controls.Add(this.panelEx2);
            this.panelEx14.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelEx14.Location = new System.Drawing.Point(0, 0);
            this.panelEx14.Name = "panelEx14";
            this.panelEx14.Size = new System.Drawing.Size(116, 717);
            this.panelEx14.TabIndex = 2;
            // 
            // panelEx2
            // 
            this.panelEx2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx2.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx2.Controls.Add(this.btnTabQuery);
            this.panelEx2.Controls.Add(this.btnTabBook);
            this.panelEx2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx2.Location = new System.Drawing.Point(0, 0);
            this.panelEx2.Name = "panelEx2";
            this.panelEx2.Size = new System.Drawing.Size(116, 717);
            this.panelEx2.TabIndex = 0;
            // 
            // btnTabQuery
            // 
            this.btnTabQuery.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.btnTabQuery.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnTabQuery.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.SearchBtn;
            this.btnTabQuery.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(155)))), ((int)(((byte)(101)))));
            this.btnTabQuery.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(123)))), ((int)(((byte)(54)))));
            this.btnTabQuery.ButtonText = "查询开台";
            this.btnTabQuery.buttonValue = null;
            this.btnTabQuery.CornerRadius = 8;
            this.btnTabQuery.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnTabQuery.ForeFont = new System.Drawing.Font("宋体", 12F);
            this.btnTabQuery.Grp = 2;
            this.btnTabQuery.Location = new System.Drawing.Point(6, 133);
            this.btnTabQuery.Name = "btnTabQuery";
            this.btnTabQuery.Size = new System.Drawing.Size(100, 50);
            this.btnTabQuery.TabIndex = 3;
            this.btnTabQuery.TabStop = false;
            this.btnTabQuery.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnTabQuery.UseVisualStyleBackColor = false;
            this.btnTabQuery.Click += new System.EventHandler(this.btnTabQuery_Click);
            // 
            // btnTabBook
            // 
            this.btnTabBook.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.btnTabBook.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnTabBook.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.SearchBtn;
            this.btnTabBook.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(155)))), ((int)(((byte)(101)))));
            this.btnTabBook.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(123)))), ((int)(((byte)(54)))));
            this.btnTabBook.ButtonText = "新增预定";
            this.btnTabBook.buttonValue = null;
            this.btnTabBook.CornerRadius = 8;
            this.btnTabBook.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnTabBook.ForeFont = new System.Drawing.Font("宋体", 12F);
            this.btnTabBook.Grp = 2;
            this.btnTabBook.Location = new System.Drawing.Point(6, 53);
            this.btnTabBook.Name = "btnTabBook";
            this.btnTabBook.Size = new System.Drawing.Size(100, 50);
            this.btnTabBook.TabIndex = 2;
            this.btnTabBook.TabStop = false;
            this.btnTabBook.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnTabBook.UseVisualStyleBackColor = false;
            this.btnTabBook.Click += new System.EventHandler(this.btnTabBook_Click);
            // 
            // FrmDeskBooking
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1024, 768);
            this.Controls.Add(this.panelEx1);
            this.Name = "FrmDeskBooking";
            this.Text = "预定桌台";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmDeskBooking_FormClosed);
            this.Load += new System.EventHandler(this.FrmDeskBooking_Load);
            this.Controls.SetChildIndex(this.pnlTitle, 0);
            this.Controls.SetChildIndex(this.panelEx1, 0);
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            this.panelEx1.ResumeLayout(false);
            this.tabBookDesk.ResumeLayout(false);
            this.tabAdd.ResumeLayout(false);
            this.panelEx9.ResumeLayout(false);
            this.panelEx3.ResumeLayout(false);
            this.panelEx5.ResumeLayout(false);
            this.panelEx5.PerformLayout();
            this.btnSave.EndInit();
            this.btnAdd.EndInit();
            this.btnSelDr.EndInit();
            this.tabQuery.ResumeLayout(false);
            this.panelEx4.ResumeLayout(false);
            this.panelEx8.ResumeLayout(false);
            this.panelEx10.ResumeLayout(false);
            this.panelEx13.ResumeLayout(false);
            this.panelEx18.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvBookDesk)).EndInit();
            this.panelEx17.ResumeLayout(false);
            this.butPreviousPage.EndInit();
            this.ButNextPage.EndInit();
            this.panelEx11.ResumeLayout(false);
            this.panelEx11.PerformLayout();
            this.butItem.EndInit();
            this.btnUsuslly.EndInit();
            this.btnBanquest.EndInit();
            this.panelEx6.ResumeLayout(false);
            this.panelEx6.PerformLayout();
            this.panelEx12.ResumeLayout(false);
            this.btnQuery.EndInit();
            this.panelEx14.ResumeLayout(false);
            this.panelEx2.ResumeLayout(false);
            this.btnTabQuery.EndInit();
            this.btnTabBook.EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
