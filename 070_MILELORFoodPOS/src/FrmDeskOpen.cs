/*
 * Runs the open-table dialog for one table: on load it shows the table's number and name, reads
 * the table type's people limits and wires the on-screen keypad. Pressing Sale or F10 checks the
 * people count against those limits, asks the server whether the table is already open, fills
 * deskInfo with the new open state and sends it to bizDesk.OpenDesk. The banquet button lets the
 * user pick extra tables first; their numbers stay in dr_nos and list until the open call turns
 * them into sub-table rows. On success the opened table goes to EventResultDeskRoom subscribers
 * and the dialog closes with OK. A separate button marks an idle table as called in the queue
 * through the Sortcls methods.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Windows.Forms;
using MILELOR.Food.POS.Base;
using MILELOR.Food.Model;
using MILELOR.Food.ControlEx;
using MILELOR.Utility;
using MILELOR.SrvProxy;
using MILELOR.Food.POS.BLL;
using MILELOR.Food.Model.RowNumber;

namespace MILELOR.Food.POS
{
    /// <summary>
    /// 开台
    /// </summary>
    public partial class FrmDeskOpen : FormBase
    {
        /// <summary>
        /// Filled from the table type in LoadData; a value of 0 counts as unset, so a minimum of 0
        /// is shown and prefilled as 1, and the limits stay at 1 when no type is found.
        /// </summary>
        int minNum = 1;
        int maxNum = 1;
        /// <summary>
        /// Stays null when the table has no type record, and OpenDesk then skips the minimum check
        /// entirely.
        /// </summary>
        MILELOR.Food.Model.bi_deskroom_typeParam deskType = null;
        MILELOR.Food.POS.BLL.BizDesk bizDesk = new BLL.BizDesk();
        string sheetNo = string.Empty;
        /// <summary>
        /// The same object is filled in place by OpenDesk and may be handed back to the caller, so
        /// changes made here are visible outside the form.
        /// </summary>
        MILELOR.Food.Model.bi_deskroom_statusParam deskInfo = null;
        /// <summary>
        /// Extra banquet table numbers, rebuilt with list by the banquet picker; while empty,
        /// OpenDesk adds no sub-table rows.
        /// </summary>
        List<string> dr_nos = new List<string>();
        /// <summary>
        /// Stays null until a banquet selection is made; OpenDesk looks up sub-table names here,
        /// which only works because dr_nos is built from the same list.
        /// </summary>
        List<MILELOR.Food.Model.bi_deskroom_statusParam> list = null;
        /// <summary>
        /// Set once a banquet selection is confirmed; it decides main_flag and the log text when
        /// the table is opened.
        /// </summary>
        bool isMainDesk = false;
        /// <summary>
        /// 开台回调函数
        /// </summary>
        public event Action<MILELOR.Food.Model.bi_deskroom_statusParam> EventResultDeskRoom;


        /// <summary>
        ///构造开台
        /// </summary>
        /// <param name="deskInfo">桌台信息</param>
        /// <param name="sheetNo">单号</param>
        public FrmDeskOpen(MILELOR.Food.Model.bi_deskroom_statusParam deskInfo, string sheetNo)
        {
            InitializeComponent();
            this.sheetNo = sheetNo;
            this.deskInfo = deskInfo;

            // A table already in "JC" state reopens with its people count prefilled, and the
            // relabelled cancel button is what btnCancel_Click and buttonEx11_Click later test to
            // detect this mode.
            if (deskInfo != null && deskInfo.desk_status == "JC")
            {
                this.txtMan.Text = Utils.ToStringEx(deskInfo.people_nums);
                this.btnCancel.ButtonText = "取消就餐";
            }
        }
        void LoadData()
        {
            if (deskInfo != null)
            {
                this.txtDrNo.Text = deskInfo.dr_no;
                this.txtDrName.Text = deskInfo.dr_name;

                string drtype_no = deskInfo.drtype_no;
                deskType = bizDesk.GetDeskType(drtype_no);
                if (deskType != null)
                {
                    minNum = Utils.ToIntEx(deskType.minman_nums);
                    maxNum = Utils.ToIntEx(deskType.maxman_nums);

                    // Keeps a count prefilled by the constructor; only a blank or non-positive
                    // count is replaced, e.g. a minimum of 0 gives "1" and a minimum of 4 gives
                    // "4".
                    if (Utils.ToIntEx(txtMan.Text) < 1)
                    {
                        txtMan.Text = minNum == 0 ? "1" : Utils.ToStringEx(minNum);
                    }
                    lblManNum.Visible = true;
                    // The four cases cover every combination of set and unset limits; when both
                    // are set but the maximum is below the minimum, e.g. 4 and 2, none matches and
                    // the label keeps its designer text.
                    if (minNum == 0 && maxNum == 0)
                    {
                        lblManNum.Text = "最少：1";
                    }
                    if (minNum == 0 && maxNum > 0)
                    {
                        lblManNum.Text = string.Format("最少：1，最多：{0}", maxNum);
                    }
                    if (minNum > 0 && maxNum == 0)
                    {
                        lblManNum.Text = string.Format("最少：{0}", minNum);
                    }
                    if (minNum > 0 && maxNum > 0)
                    {
                        if (maxNum >= minNum)
                        {
                            lblManNum.Text = string.Format("最少：{0}，最多：{1}", minNum, maxNum);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Table data is filled in before the keypad buttons are wired.
        /// </summary>
        void FrmDeskOpen_Load(object sender, EventArgs e)
        {
            LoadData();
            RegNumKey();
        }


        /// <summary>
        /// Attaches the same handler to every ButtonEx in the keypad panel; each button's Tag is
        /// what the handler acts on.
        /// </summary>
        void RegNumKey()
        {
            foreach (var ctrl in this.pnlNumKey.Controls)
            {
                if (ctrl is MILELOR.Food.ControlEx.ButtonEx && ctrl != btnSale)
                {
                    (ctrl as MILELOR.Food.ControlEx.ButtonEx).Click += new EventHandler(NumKey_Click);
                }
            }
        }


        void NumKey_Click(object sender, EventArgs e)
        {
            // SendKeys types into whichever control has focus, so the keypad edits the people box
            // only while it is focused; "del" becomes a backspace and the digit and "." tags are
            // sent literally.
            string key = Utils.ToStringEx((sender as ButtonEx).Tag);
            switch (key)
            {
                case "cancel":
                    this.Close();
                    this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                    break;
                case "del":
                    SendKeys.Send("{BACKSPACE}");
                    break;
                default:
                    SendKeys.Send(key);
                    break;
            }
        }

        void btnSale_Click(object sender, EventArgs e)
        {
            OpenDesk();
        }

        void OpenDesk()
        {
            try
            {
                // The three checks below run in order: blank text, then a count that is not above
                // zero, then text whose integer and decimal readings differ.
                int man = Utils.ToIntEx(txtMan.Text);
                if (string.IsNullOrWhiteSpace(this.txtMan.Text))
                {
                    MessageBoxEx.Show("请输入人数！");
                    return;
                }
                if (!(Utils.ToIntEx(this.txtMan.Text) > 0))
                {
                    MessageBoxEx.Show("人数输入有误，请重新输入！");
                    return;
                }
                if (Utils.ToIntEx(this.txtMan.Text) != Utils.ToDecimal(this.txtMan.Text))
                {
                    MessageBoxEx.Show("人数必须为整数");
                    return;
                }
                // Only the lower limit is checked here, and only when the type sets at least one
                // limit; the maximum appears only on the label.
                if (deskType != null)
                {
                    if (minNum != 0 || maxNum != 0)
                    {
                        if (man < minNum)
                        {
                            MessageBoxEx.Show("此桌台最少人数为" + minNum.ToString());
                            return;
                        }
                    }
                }
                // An oResult of "1" from the lock query means the table is already open, and the
                // form closes without changing anything.
                var r = bizDesk.GetDeskLock(this.deskInfo);
                if (r != null && Utils.ToStringEx(r.oResult) == "1")
                {
                    MessageBoxEx.Show("当前桌台已开台，请不要重复开台！");
                    this.Close();
                    return;
                }
                // Reset so a stale lock result cannot be mistaken for the outcome of the open call
                // below.
                r = new BizResult();
                // If no sheet number comes back, sheet_no keeps whatever value deskInfo already
                // had.
                var sheetNoRes = POS.BLL.BizCommon.GetSheetNo();
                this.deskInfo.softid = SysParam.softId;
                this.deskInfo.man_nums = Utils.ToIntEx(this.txtMan.Text);
                this.deskInfo.bizType = BizType.Add;

                //默认值增加
                this.deskInfo.woman_nums = 0;
                this.deskInfo.child_nums = 0;
                this.deskInfo.desk_date = DateTime.Now;
                // The main table of a banquet gets flag "2" and a single table gets "0"; the
                // sub-tables built below get "3".
                if (this.isMainDesk)
                    this.deskInfo.main_flag = "2";
                else
                    this.deskInfo.main_flag = "0";
                this.deskInfo.dr_no = this.txtDrNo.Text;
                this.deskInfo.desk_status = "BC";
                this.deskInfo.dr_name = this.txtDrName.Text;
                this.deskInfo.people_nums = Utils.ToIntEx(this.txtMan.Text);
                this.deskInfo.dr_lock = "1";
                this.deskInfo.branch_jg = SysParam.BranchNo;
                this.deskInfo.jh_no = SysParam.Jh;
                this.deskInfo.oper_txt = DateTimeEx.GetNowDate;
                if (sheetNoRes != null)
                    this.deskInfo.sheet_no = sheetNoRes.sheetNo;

                MILELOR.Food.Model.bi_sectinfoParam param = bizDesk.GetSectModel();
                if (param != null)
                {
                    deskInfo.sect_no = Utils.ToStringEx(param.sect_no);
                    deskInfo.sect_name = Utils.ToStringEx(param.sect_name);
                }

                this.deskInfo.oper_id = SysParam.operId;
                // Must run after deskInfo is filled, since each sub-table copies its operator,
                // date, status, lock, sheet and section values from it; the main table's own
                // number is skipped if the picker returned it.
                if (dr_nos != null && dr_nos.Count > 0)
                {
                    List<MILELOR.Food.Model.bi_deskroomcs> lstdeskroom = new List<MILELOR.Food.Model.bi_deskroomcs>();
                    foreach (var val in dr_nos)
                    {
                        if (val == this.txtDrNo.Text)
                        {
                            continue;
                        }
                        MILELOR.Food.Model.bi_deskroomcs dr = new MILELOR.Food.Model.bi_deskroomcs()
                        {
                            softid = deskInfo.softid,
                            oper_id = deskInfo.oper_id,
                            man_nums = deskInfo.man_nums,
                            woman_nums = 0,
                            child_nums = 0,
                            desk_date = deskInfo.desk_date,
                            main_flag = "3",
                            dr_memo = this.txtDrName.Text,
                            maindr_no = this.txtDrNo.Text,
                            dr_no = val,
                            desk_status = deskInfo.desk_status,
                            dr_name = list.Find(d => d.dr_no == val).dr_name,
                            people_nums = deskInfo.people_nums,
                            dr_lock = deskInfo.dr_lock,
                            branch_jg = deskInfo.branch_jg,
                            jh_no = deskInfo.jh_no,
                            oper_txt = deskInfo.oper_txt,
                            sheet_no = deskInfo.sheet_no,
                            sect_no = deskInfo.sect_no,
                            sect_name = deskInfo.sect_name,
                        };
                        lstdeskroom.Add(dr);
                    }
                    this.deskInfo.deskInfos = lstdeskroom;
                }
                // The sub-table rows travel inside deskInfo.deskInfos, so one call opens the main
                // table and all of its banquet tables.
                r = bizDesk.OpenDesk(this.deskInfo);                

                MILELOR.Food.Model.bi_deskroom_statusParam resultDesk = new MILELOR.Food.Model.bi_deskroom_statusParam();


                // Both values are taken after the open call and written back onto deskInfo before
                // it can be handed to the caller.
                this.sheetNo = this.deskInfo.sheet_no;
                string dr_no = this.deskInfo.dr_no;
                if (r != null && r.bResult)
                {
                    string logText = string.Empty;
                    if (isMainDesk)
                    {
                        logText = "宴席开台：宴席主桌：" + this.deskInfo.dr_no;
                    }
                    else
                    {
                        logText = "普通开台：桌号：" + this.deskInfo.dr_no;
                    }

                    // The log entry separates banquet opens from single-table opens by isMainDesk
                    // and records the main table number.
                    POS.BLL.BizLog.AddOperLog(new Model.pos_log
                    {
                        oper_type = Utils.ToStringEx((int)PosLogType.开台),
                        sheet_no = this.deskInfo.sheet_no,
                        oper_txt = logText
                    });
                    // The table is read back from the server so the caller gets its stored state.
                    resultDesk = bizDesk.GetDeskInfo(this.deskInfo.dr_no);
                    // desk_qty counts the main table plus every other entry of dr_nos. For example,
                    // three banquet tables give 4.
                    int count = 1;
                    if (dr_nos != null && dr_nos.Count > 0)
                    {
                        count = count + dr_nos.FindAll(d => d != dr_no).Count;
                    }
                    this.deskInfo.desk_qty = count;
                    this.deskInfo.sheet_no = this.sheetNo;
                    this.deskInfo.dr_no = dr_no;
                    // The caller reads the opened table from this callback, so a failed lookup
                    // hands back the table as opened here.
                    if (resultDesk == null)
                        resultDesk = this.deskInfo;
                    resultDesk.desk_qty = count;
                    // The caller receives the table before the dialog closes with OK.
                    EventResultDeskRoom(resultDesk);
                    this.DialogResult = System.Windows.Forms.DialogResult.OK;
                    this.Close();
                }
                else
                {
                    // A failed open shows the server's message, if any, and closes the dialog
                    // without setting OK.
                    MessageBoxEx.Show("开台失败:" + (r != null ? r.errMsg : string.Empty));
                    this.Close();
                    return;
                }
            }
            catch (Exception ex)
            {
                // Any error in the open path is only logged, and the dialog stays open.
                MILELOR.Utility.Log.WriteLog(this.GetType(), ex);
            }

        }

        /// <summary>
        /// In "JC" mode the table's status is cleared on the server before closing; whether that
        /// succeeds or not, the dialog always closes with Cancel.
        /// </summary>
        void btnCancel_Click(object sender, EventArgs e)
        {
            if (btnCancel.ButtonText == "取消就餐")
            {
                if (deskInfo != null && deskInfo.desk_status == "JC")
                {
                    // 取消
                    MILELOR.Food.Model.BizResult r = bizDesk.UpdateDesk(new Model.bi_deskroom_statusParam()
                    {
                        softid = SysParam.softId,
                        branch_jg = SysParam.BranchNo,
                        dr_no = deskInfo.dr_no,
                        desk_status = string.Empty
                    });
                    if (r != null && r.bResult)
                    {
                        // The local copy is cleared too, so a later call-number press sees the
                        // table as idle.
                        deskInfo.desk_status = string.Empty;
                        MessageBoxEx.Show("取消就餐成功！");
                    }
                    else
                    {
                        MessageBoxEx.Show("取消就餐，失败原因：" + (r != null ? r.errMsg : string.Empty));
                    }
                }
            }

            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Close();
        }


        /// <summary>
        /// F10 opens the table and Escape runs the same path as the cancel button.
        /// </summary>
        void FrmDeskOpen_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F10)
                this.btnSale_Click(sender, e);
            else if (e.KeyCode == Keys.Escape)
                btnCancel_Click(sender, e);
        }

        private void buttonEx11_Click(object sender, EventArgs e)
        {
            // A table reopened in "JC" mode cannot be turned into a banquet.
            if (btnCancel.ButtonText == "取消就餐")
            {
                MessageBoxEx.Show("当前桌台是排队叫号桌台，不允许宴席开台！");
                return;
            }
            if (SysParam.Trade == PosTrade.小天鹅总台本地版物美店 && PosConfig.PosInstance.itemSetup.isBar == true)
            {
                MessageBoxEx.Show("当前是即付款模式，不允许宴席开台！");
                return;
            }
            // The picker starts from the current dr_nos so an earlier selection is shown again.
            FrmChangeDesk frm = new FrmChangeDesk(this.deskInfo, "open", true);
            //组员的桌号
            frm.m_listCheckNo = dr_nos;
            frm.deskNo = this.deskInfo.dr_no;
            frm.sheetNo = this.deskInfo.sheet_no;
            frm.deskName = this.deskInfo.dr_name;
            frm.ShowDialog();
            if (frm.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                // A confirmed selection replaces any earlier one; duplicates in the returned list
                // are skipped, e.g. tables A, B, A give dr_nos [A, B] and the text "A's name/B's
                // name/" with a trailing slash.
                isMainDesk = true;
                list = frm.list;
                dr_nos = new List<string>();
                this.textBoxEx1.Text = string.Empty;
                foreach (var val in list)
                {
                    if (dr_nos.Contains(val.dr_no))
                    {
                        continue;
                    }
                    this.textBoxEx1.Text += val.dr_name + "/";
                    dr_nos.Add(val.dr_no);
                }

            }
        }

        /// <summary>
        /// 叫号
        /// </summary>
        public MILELOR.Food.Model.BizResult Sortcls_Update(MILELOR.Food.Model.RowNumber.pos_sortcls param)
        {
            // Sends the record as an update to the queue handler; on an exception the returned
            // result carries bResult false and the exception message instead of throwing.
            MILELOR.Food.Model.BizResult r = new MILELOR.Food.Model.BizResult();
            string jsonParam = string.Empty;
            string methodName = string.Empty;
            try
            {
                param.bizType = MILELOR.Food.Model.BizType.Update;
                r = MILELOR.SrvProxy.PosProxy.WebRequest(MILELOR.Food.Model.pubQueryModel.Sortcls_Desk_Handle, param);
            }
            catch (Exception ex)
            {
                r.bResult = false;
                r.errMsg = ex.Message;
                MILELOR.Utility.Log.WriteLog(this.GetType(), ex);
            }
            return r;
        }

        /// <summary>
        /// 叫号
        /// </summary>
        public MILELOR.Food.Model.PageQueryResult<MILELOR.Food.Model.RowNumber.pos_sortcls> GetPageLst(MILELOR.Food.Model.RowNumber.pos_sortcls param)
        {
            // Same pattern as Sortcls_Update but as a list query; callers must check bResult and
            // LstResult before reading rows.
            MILELOR.Food.Model.PageQueryResult<MILELOR.Food.Model.RowNumber.pos_sortcls> r = new Model.PageQueryResult<Model.RowNumber.pos_sortcls>();
            string jsonParam = string.Empty;
            string methodName = string.Empty;
            try
            {
                param.bizType = MILELOR.Food.Model.BizType.QueryList;
                r = MILELOR.SrvProxy.PosProxy.WebRequestQuery<pos_sortcls>(MILELOR.Food.Model.pubQueryModel.Sortcls_Desk_Handle, param);
            }
            catch (Exception ex)
            {
                r.bResult = false;
                r.errMsg = ex.Message;
                MILELOR.Utility.Log.WriteLog(this.GetType(), ex);
            }
            return r;
        }

        private void buttonEx13_Click(object sender, EventArgs e)
        {
            // Only a table with an empty status can be called; "JH" and "JC" get their own
            // messages and any other status is refused at the end.
            if (deskInfo.desk_status == "JH")
            {
                MessageBoxEx.Show("当前桌台已经叫号！");
                return;
            }
            else if (deskInfo.desk_status == "JC")
            {
                MessageBoxEx.Show("当前桌台已经就餐无法叫号！");
                return;
            }
            else if (string.IsNullOrEmpty(deskInfo.desk_status))
            {
                MILELOR.Food.Model.RowNumber.pos_sortcls param = new Model.RowNumber.pos_sortcls();
                param.softid = MILELOR.Food.Model.SysParam.softId;
                param.sheetNo = MILELOR.Food.Model.SysParam.BranchNo;
                param.IsFind = false;
                param.dr_no = deskInfo.dr_no;
                // The queue record for this table is looked up first, since the update needs its
                // status_softid.
                var res = GetPageLst(param);
                if (res.bResult && res.LstResult != null)
                {
                    if (res.LstResult.Count > 0)
                    {
                        // Only the first returned row is inspected; an empty status there is set
                        // to "JH", and the local status follows only if the server update
                        // succeeds.
                        if (String.IsNullOrEmpty(res.LstResult[0].desk_status))
                        {
                            MILELOR.Food.Model.RowNumber.pos_sortcls param2 = new Model.RowNumber.pos_sortcls();
                            param2.softid = MILELOR.Food.Model.SysParam.softId;
                            param2.sheetNo = MILELOR.Food.Model.SysParam.BranchNo;
                            param2.dr_no = deskInfo.dr_no;
                            param2.desk_status = "JH";
                            param2.status_softid = res.LstResult[0].status_softid;

                            var res2 = Sortcls_Update(param2);
                            if (res2.bResult)
                            {
                                this.deskInfo.desk_status = "JH";
                                MessageBoxEx.Show("叫号成功！");
                            }
                            else
                            {
                                MessageBoxEx.Show("叫号失败！");
                            }

                        }
                        else if (res.LstResult[0].desk_status == "JH")
                        {
                            MessageBoxEx.Show("当前桌台已经叫号！");
                        }
                    }
                    else
                    {
                        // An empty result means no queue record exists for this table, so nothing
                        // is updated.
                        MessageBoxEx.Show("当前桌台没有设置对应桌台类型，不能进行叫号！");
                    }
                }
                else
                {
                    MessageBoxEx.Show("系统获取数据异常，请稍后重试！");
                }
            }
            else
            {
                MessageBoxEx.Show("当前桌台不是空闲状态，不能进行叫号！");
            }
        }
    }
}
