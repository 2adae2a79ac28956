/*
 * Edits the print settings of each kitchen section. On load the form sets control defaults and
 * calls LoadData, which fills the section grid, binds one style list per print type and then loads
 * the settings of the selected row. Each later row change first calls CheckMD5 and, if it returns
 * true, asks whether to save. It then resets the print check boxes from the section's saved styles
 * and fills the printer fields from the section record. After each load, cookroomParam and
 * cookroomMD5 hold a new snapshot of the settings. Closing the form goes through the same CheckMD5
 * and save prompt.
 */
using MILELOR.Food.ControlEx;
using MILELOR.Food.Model;
using MILELOR.Food.Model.PrintModel;
using MILELOR.Food.Printer.BLL;
using MILELOR.Food.Printer.Device;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace MILELOR.Food.Printer
{
    public partial class FrmProjectSet : FrmBase
    {
        #region 控件

        private System.Windows.Forms.Panel pnlTitle;
        private PanelEx panelEx1;
        private ButtonForImage btnClose;
        private System.Windows.Forms.Label label11;
        private PanelEx pnlMain;
        private PanelEx pnlTop;
        private PanelEx pnlRight;
        private PanelEx pnlLeft;
        private System.Windows.Forms.DataGridView dgvCBList;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private PanelEx pnlCB;
        private PanelEx pnlCBStyleLeft;
        private PanelEx pnlChag;
        private PanelEx pnlUpCall;
        private PanelEx pnlReturn;
        private PanelEx pnlReminder;
        private PanelEx pnlMsg;
        private PanelEx pnlDetail;
        private PanelEx pnlTotal;
        private System.Windows.Forms.TabPage tabPage2;
        private PanelEx pnlRightTitle;
        private PanelEx pnlCallUp;
        private System.Windows.Forms.CheckBox cbxTotalPrint;
        private System.Windows.Forms.CheckBox cbxDetailPrint;
        private System.Windows.Forms.CheckBox cbxMsgPrint;
        private System.Windows.Forms.CheckBox cbxReminderPrint;
        private System.Windows.Forms.CheckBox cbxReturnPrint;
        private System.Windows.Forms.CheckBox cbxUpCallPrint;
        private System.Windows.Forms.CheckBox cbxChagPrint;
        private System.Windows.Forms.CheckBox cbxCallUpPrint;
        private PanelEx pnlCBStyle;
        private PanelEx pnlCallUpStyle;
        private PanelEx pnlChagStyle;
        private PanelEx pnlUpCallStyle;
        private PanelEx pnlReturnStyle;
        private PanelEx pnlReminderStyle;
        private PanelEx pnlMsgStyle;
        private PanelEx pnlDetailStyle;
        private PanelEx pnlTotalStyle;
        private System.Windows.Forms.ComboBox cmbTotalStyle;
        private ButtonEx btnCallUpStyle;
        private System.Windows.Forms.ComboBox cmbCallUpStyle;
        private ButtonEx btnChagStyle;
        private System.Windows.Forms.ComboBox cmbChagStyle;
        private ButtonEx btnUpCallStyle;
        private System.Windows.Forms.ComboBox cmbUpCallStyle;
        private ButtonEx btnReturnStyle;
        private System.Windows.Forms.ComboBox cmbReturnStyle;
        private ButtonEx btnReminderStyle;
        private System.Windows.Forms.ComboBox cmbReminderStyle;
        private ButtonEx btnMsgStyle;
        private System.Windows.Forms.ComboBox cmbMsgStyle;
        private ButtonEx btnDetailStyle;
        private System.Windows.Forms.ComboBox cmbDetailStyle;
        private ButtonEx btnTotalStyle;
        private PanelEx pnlPrintStyle;
        private LabelEx lblPrintStyle;
        private PanelEx pnlPrintSet;
        private LabelEx lblPrintSet;
        private PanelEx pnlSheetType;
        private LabelEx lblSheetType;
        private PanelEx pnlTagRight;
        private PanelEx pnlTagLeft;
        private ButtonEx btnAddPrintStyle;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSort;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn colName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCls;
        private System.Windows.Forms.DataGridViewTextBoxColumn colType;
        private PanelEx pnlPrint;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Panel pnlLine;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txtCutPaper;
        private System.Windows.Forms.Panel pnlCom;
        private System.Windows.Forms.Label lblNames;
        private System.Windows.Forms.ComboBox cmbNames;
        private System.Windows.Forms.ComboBox cmbStopBits;
        private System.Windows.Forms.ComboBox cmbDataBits;
        private System.Windows.Forms.Label lblStopBits;
        private System.Windows.Forms.Label lblBaudRate;
        private System.Windows.Forms.Label lblDataBits;
        private System.Windows.Forms.ComboBox cmbBaudRate;
        private System.Windows.Forms.ComboBox cmbPrintModel;
        private System.Windows.Forms.Label lblPrintModel;
        private System.Windows.Forms.ComboBox cmbPortType;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox txtCbno;
        private System.Windows.Forms.Label lblCbno;
        private System.Windows.Forms.TextBox txtType;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblLineCount;
        private System.Windows.Forms.NumericUpDown upLineCount;
        private System.Windows.Forms.ComboBox cmbPrintCount;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox cmbPrintRule;
        private System.Windows.Forms.Label label4;
        private PanelEx pnlRightButtom;
        private ButtonEx btnSave;
        private ButtonEx btnCancle;
        private PanelEx pnlDishStyle;
        private ButtonEx btnDishStyle;
        private System.Windows.Forms.ComboBox cmbDishStyle;
        private PanelEx pnlDish;
        private System.Windows.Forms.CheckBox cbxDishPrint;
        private ButtonEx btnPrintTest;
        private ButtonEx btnBillOfAccounts;
        private ButtonEx btnHandover;
        private LabelEx labelEx1;
        private System.Windows.Forms.ComboBox cmbPrintModel_bak;
        private System.Windows.Forms.Label lblPrintModel_bak;
        private System.Windows.Forms.Label lblNames_bak;
        private System.Windows.Forms.ComboBox cmbNames_bak;
        private System.Windows.Forms.Panel pnlLine_bak;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtCutPaper_bak;
        private System.Windows.Forms.Panel panelLineadd;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtAddCmd;
        private BtnOnOff btnMoreDesk;
        private System.Windows.Forms.Label label6;
        private PanelEx pnlPrepareMealStyle;
        private ButtonEx btnPrepareMealStyle;
        private System.Windows.Forms.ComboBox cmbPrepareMealStyle;
        private PanelEx pnlPrepareMeal;
        private System.Windows.Forms.CheckBox cbxPrepareMealPrint;
        private PanelEx panelEx2;
        private System.Windows.Forms.CheckBox cbxtranitemPrint;
        private PanelEx pnlTranItem;
        private ButtonEx btnTranItemStyle;
        private System.Windows.Forms.ComboBox cmbTranItemStyle;

        private System.ComponentModel.IContainer components = null;

        #endregion

        #region 变量

        /// <summary>
        /// Code of the section whose settings are on screen. It is reassigned on each accepted row
        /// change. After a failed save it still holds the previous code, which the handler uses to
        /// find and reselect that row.
        /// </summary>
        string cb_no = string.Empty;

        /// <summary>
        /// Type code read from the hidden type column of the current row. The grid shows "1" with
        /// the first section label and any other value with the second.
        /// </summary>
        string cb_type = string.Empty;

        /// <summary>
        /// Printer name and backup name, set only when the section's port type is "01". When
        /// another section uses another port type, they keep their earlier values.
        /// </summary>
        string print_name = string.Empty;

        /// <summary>
        /// Printer address and backup address, set only in the "02" branch of LoadPrintInfo from
        /// the section's print_id fields.
        /// </summary>
        string print_ip = string.Empty;

        string print_name_bak = string.Empty;
        
        string print_ip_bak = string.Empty;

        /// <summary>
        /// Port, set only in the "03" branch of LoadPrintInfo.
        /// </summary>
        string print_port = string.Empty;

        FrmWait frmWait = null;

        Thread thread = null;

        /// <summary>
        /// Sections last returned by DoQuery. Each grid row also keeps its own entry in Tag.
        /// </summary>
        List<bi_cookroomParam> cookList = null;

        BizCookroomManage bizCookroom = new BizCookroomManage();

        BizPrint bizPrint = new BizPrint();

        /// <summary>
        /// True while LoadData runs, so the selection handler loads the first row's settings
        /// without asking to save. It is reset after the catch, so an exception does not leave it
        /// set.
        /// </summary>
        bool isLoad = false;

        /// <summary>
        /// Set just before the handler reselects the previous row after a failed save. Reselecting
        /// raises the selection event again; that call sees the flag, clears it and returns, so the
        /// user is not prompted twice and the fields are not reloaded.
        /// </summary>
        bool isSelf = false;

        PrintConfig config = PrintConfig.PrintInstance;

        /// <summary>
        /// Snapshot of the settings, taken by the no-argument GetCookRoom after each load.
        /// cookroomMD5 holds its JsonHelp string form from the same moment.
        /// </summary>
        bi_cookroomParam cookroomParam = null;

        string cookroomMD5 = string.Empty;

        #endregion

        #region winform Interface
        public FrmProjectSet()
        {
            InitializeComponent();
        }

        [DllImport("user32.dll")]
        public static extern bool ReleaseCapture();

        [DllImport("user32.dll")]
        public static extern bool SendMessage(IntPtr hwnd, int wMsg, int wParam, int lParam);

        /// <summary>
        /// On each mouse press on the title panel, this releases the mouse capture and sends a
        /// message to this form's own handle. Any exception is swallowed so that a press never
        /// breaks the form.
        /// </summary>
        private void pnlTitle_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                ReleaseCapture();
                SendMessage(this.Handle, 0x0112, 0xF012, 0);
            }
            catch { }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Asks only when CheckMD5 returns true. If the user chooses OK and SaveProjectSet
            // returns false, the form stays open. Any other answer closes the form without saving.
            if (CheckMD5())
            {
                DialogResult dr = MessageBoxEx.ShowQuestion("厨部信息有改动，您是否保存更改？");
                if (dr == DialogResult.OK)
                {
                    bool status = SaveProjectSet();
                    if (!status)
                    {
                        return;
                    }
                }
            }
            this.Close();
        }

        /// <summary>
        /// Does nothing when no wait form has been created, so DoQuery can call it in every case.
        /// </summary>
        private void CloseWait()
        {
            if (frmWait == null)
                return;
            frmWait.CloseFrm();
        }

        private void FrmProjectSet_Load(object sender, EventArgs e)
        {
            // These defaults are set before LoadData, so LoadPrintInfo can then replace them with
            // the values of the selected section.
            Control.CheckForIllegalCrossThreadCalls = false;
            cmbPrintRule.SelectedIndex = 0;
            cmbPrintCount.SelectedIndex = 0;
            // This is an index into the list, not a value; LoadPrintInfo later selects the "8"
            // item when a serial section has no data bits set.
            cmbDataBits.SelectedIndex = 3;
            cmbPrintModel.Text = "示例 XP325-L";
            cmbBaudRate.SelectedIndex = 0;
            cmbStopBits.SelectedIndex = 0;
            cmbPortType.SelectedIndex = 1;
            LoadData();
        }

        /// <summary>
        /// The order matters. The grid and style lists must be filled before the snapshot and the
        /// row load, because the handler sets SelectedValue on the style lists and reads the grid
        /// cells.
        /// </summary>
        private void LoadData()
        {
            isLoad = true;
            try
            {
                BindPrintProject();
                BindPrintStyle();
                cookroomParam = GetCookRoom();
                cookroomMD5 = JsonHelp.ToString(cookroomParam);
                // Called directly with null arguments while isLoad is true, so the current row
                // loads without a save prompt. This also replaces the snapshot taken just above.
                dgvCBList_SelectionChanged(null, null);
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }
            isLoad = false;
        }

        #endregion

        #region Bind

        private void BindPrintProject()
        {
            try
            {
                DoQuery();
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }
        }

        /// <summary>
        /// Reads every section for the current soft id and branch. When the call comes from another
        /// thread, the grid is filled through Invoke on its UI thread. CloseWait runs in finally,
        /// so a wait form is closed even when the query throws.
        /// </summary>
        private void DoQuery()
        {
            try
            {
                bi_cookroomParam param = new bi_cookroomParam();
                param.softid = SysParam.softId;
                param.branch_jg = SysParam.BranchNo;
                ((IParam)param).bizType = BizType.Food;
                cookList = BizCookroomManage.SelectCookroom(param);
                // A null result leaves the grid as it was. An empty list still reaches
                // GetPrintProject and clears the grid.
                if (cookList != null)
                {
                    if (this.dgvCBList.InvokeRequired)
                        this.dgvCBList.Invoke(new ThreadStart(() =>
                        {
                            GetPrintProject(cookList);
                        }));
                    else
                        GetPrintProject(cookList);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }
            finally
            {
                CloseWait();
            }
        }

        /// <summary>
        /// Clears the grid and adds one row per section, in list order. For example, a list of
        /// three sections gives rows numbered 1, 2 and 3 in the sort column. An exception stops the
        /// loop and leaves the rows added so far.
        /// </summary>
        private void GetPrintProject(List<bi_cookroomParam> cookLst)
        {
            try
            {
                if (dgvCBList.Rows != null)
                    dgvCBList.Rows.Clear();
                int index = 1;
                foreach (bi_cookroomParam param in cookLst)
                {
                    int rowIndex = dgvCBList.Rows.Add();
                    dgvCBList.Rows[rowIndex].Cells["colSort"].Value = index;
                    dgvCBList.Rows[rowIndex].Cells["colCode"].Value = param.cb_no;
                    dgvCBList.Rows[rowIndex].Cells["colName"].Value = param.cb_name;
                    dgvCBList.Rows[rowIndex].Cells["colType"].Value = param.cb_type;
                    // Only the type "1" shows the first label; any other value, empty included,
                    // shows the second.
                    dgvCBList.Rows[rowIndex].Cells["colCls"].Value = param.cb_type == "1" ? "厨部" : "划菜间";
                    // Each row keeps its section object, while the selection handler reads the
                    // code and type from the cells.
                    dgvCBList.Rows[rowIndex].Tag = param;
                    index++;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }
        }

        /// <summary>
        /// Queries the saved styles of each print type and binds them to that type's list, with
        /// print_no as the value and print_name as the text. The query runs before the switch, so
        /// types without a case are still queried and then skipped by continue.
        /// </summary>
        private void BindPrintStyle()
        {
            try
            {
                ComboBox cmbStyle = cmbTotalStyle;
                List<bi_printinfoParam> lstInfo = null;
                foreach (PrintType type in Enum.GetValues(typeof(PrintType)))
                {
                    // The numeric enum value is passed as the style key. For example, a type with
                    // value 3 queries print_style "3".
                    string printType = Utils.ToStringEx((int)type);
                    lstInfo = LoadPrintStyle(printType);
                    switch (type)
                    {
                        case PrintType.UpCall:
                            cmbStyle = cmbUpCallStyle;
                            break;
                        case PrintType.Chag:
                            cmbStyle = cmbChagStyle;
                            break;
                        case PrintType.Callup:
                            cmbStyle = cmbCallUpStyle;
                            break;
                        case PrintType.Return:
                            cmbStyle = cmbReturnStyle;
                            break;
                        case PrintType.Bill:
                            cmbStyle = cmbTotalStyle;
                            break;
                        case PrintType.BillDetail:
                            cmbStyle = cmbDetailStyle;
                            break;
                        case PrintType.Log:
                            cmbStyle = cmbReminderStyle;
                            break;
                        case PrintType.DishJoke:
                            cmbStyle = cmbDishStyle;
                            break;
                        case PrintType.ReadyBill:
                            cmbStyle = cmbPrepareMealStyle;
                            break;
                        case PrintType.TranItemJoke:
                            cmbStyle = cmbTranItemStyle;
                            break;
                        default:
                            continue;
                    }
                    // When a type has no styles, its list keeps whatever it held before, so
                    // SelectedValue from a saved style then finds no match.
                    if (lstInfo != null && lstInfo.Count > 0)
                    {
                        cmbStyle.DataSource = lstInfo;
                        cmbStyle.ValueMember = "print_no";
                        cmbStyle.DisplayMember = "print_name";
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }
        }

        /// <summary>
        /// Returns an empty list if the query throws. A null from SelectPrintStyle is passed on,
        /// which BindPrintStyle checks for.
        /// </summary>
        private List<bi_printinfoParam> LoadPrintStyle(string print_style)
        {
            List<bi_printinfoParam> printLst = new List<bi_printinfoParam>();
            try
            {
                bi_printinfoParam param = new bi_printinfoParam();
                param.softid = SysParam.softId;
                param.branch_jg = SysParam.BranchNo;
                param.print_style = print_style;
                printLst = BizCookroomManage.SelectPrintStyle(param);
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }
            return printLst;
        }

        /// <summary>
        /// Returns the saved print styles of one section, or an empty list if the query throws.
        /// </summary>
        private List<bi_cbstyleParam> LoadCookStyle(string cb_no)
        {
            List<bi_cbstyleParam> cbstyleLst = new List<bi_cbstyleParam>();
            try
            {
                bi_cbstyleParam param = new bi_cbstyleParam();
                param.cb_no = cb_no;
                cbstyleLst = BizCookroomManage.SelectCookStyle(param);
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }
            return cbstyleLst;
        }

        /// <summary>
        /// Handles every row change in the grid. Outside loading, it first lets the user save the
        /// previous section. It then reloads the check boxes, style lists and printer fields for
        /// the new row and takes a new snapshot.
        /// </summary>
        private void dgvCBList_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                // Nothing happens when the grid is empty or the pending cell edit cannot be ended.
                if (dgvCBList.EndEdit() && dgvCBList.Rows.Count > 0)
                {
                    if (!isLoad)
                    {
                        if (!isSelf)
                        {
                            if (CheckMD5())
                            {
                                DialogResult dr = MessageBoxEx.ShowQuestion("厨部信息有改动，您是否保存更改？");
                                if (dr == DialogResult.OK)
                                {
                                    bool status = SaveProjectSet();
                                    if (!status)
                                    {
                                        // On a failed save, the handler reselects the row of the
                                        // previous section and returns. The new row's settings are
                                        // not loaded, so the unsaved edits stay on screen.
                                        dgvCBList.CancelEdit();
                                        foreach (DataGridViewRow item in dgvCBList.Rows)
                                        {
                                            if (Utils.ToStringEx(item.Cells["colCode"].Value) == cb_no)
                                            {
                                                // Set before Selected, because selecting the row
                                                // raises this handler again at once.
                                                isSelf = true;
                                                item.Selected = true;
                                                break;
                                            }
                                        }
                                        return;
                                    }
                                }
                            }
                        }
                        else
                        {
                            isSelf = false;
                            return;
                        }
                           
                    }
                    
                    // Reached during loading, after a save that succeeded, after a declined
                    // prompt, or when CheckMD5 returns false. A row with an empty code loads
                    // nothing but has already replaced cb_no.
                    cb_no = Utils.ToStringEx(dgvCBList.CurrentRow.Cells["colCode"].Value);
                    if (string.IsNullOrWhiteSpace(cb_no))
                        return;
                    cb_type = Utils.ToStringEx(dgvCBList.CurrentRow.Cells["colType"].Value);

                    // The chain sets cbxReminderPrint twice. Each box is then set again from the
                    // section's saved styles.
                    cbxTotalPrint.Checked = cbxDetailPrint.Checked = cbxMsgPrint.Checked = cbxReminderPrint.Checked
                        = cbxReminderPrint.Checked = cbxReturnPrint.Checked = cbxUpCallPrint.Checked = cbxChagPrint.Checked = cbxCallUpPrint.Checked
                        = cbxPrepareMealPrint.Checked = cbxDishPrint.Checked = cbxtranitemPrint.Checked = false;
                    // Each saved style enables its print type and selects its style by print_no.
                    // Types with no saved style stay unchecked. For example, a section that saved
                    // only a style with print_style "2" gets a single checked box, the one whose
                    // enum value is 2.
                    List<bi_cbstyleParam> lstStyle = LoadCookStyle(cb_no);
                    foreach (bi_cbstyleParam style in lstStyle)
                    {
                        string print_no = style.print_no;
                        // ToIntEx turns the stored style string into the enum value. A number with
                        // no case falls to default and changes nothing.
                        int type = Utils.ToIntEx(style.print_style);
                        PrintType printType = (PrintType)type;
                        switch (printType)
                        {

                            case PrintType.Bill:
                                cbxTotalPrint.Checked = true;
                                cmbTotalStyle.SelectedValue = print_no;
                                break;

                            case PrintType.BillDetail:
                                cbxDetailPrint.Checked = true;
                                cmbDetailStyle.SelectedValue = print_no;
                                break;
                            case PrintType.Log:
                                cbxReminderPrint.Checked = true;
                                cmbReminderStyle.SelectedValue = print_no;
                                break;
                            case PrintType.Return:
                                cbxReturnPrint.Checked = true;
                                cmbReturnStyle.SelectedValue = print_no;
                                break;
                            case PrintType.UpCall:
                                cbxUpCallPrint.Checked = true;
                                cmbUpCallStyle.SelectedValue = print_no;
                                break;
                            case PrintType.Chag:
                                cbxChagPrint.Checked = true;
                                cmbChagStyle.SelectedValue = print_no;
                                break;
                            case PrintType.Callup:
                                cbxCallUpPrint.Checked = true;
                                cmbCallUpStyle.SelectedValue = print_no;
                                break;
                            case PrintType.DishJoke:
                                cbxDishPrint.Checked = true;
                                cmbDishStyle.SelectedValue = print_no;
                                break;
                            case PrintType.ReadyBill:
                                cbxPrepareMealPrint.Checked = true;
                                cmbPrepareMealStyle.SelectedValue = print_no;
                                break;
                            case PrintType.TranItemJoke:
                                cbxtranitemPrint.Checked = true;
                                cmbTranItemStyle.SelectedValue = print_no;
                                break;
                            case PrintType.MsgPrint:
                                cbxMsgPrint.Checked = true;
                                cmbMsgStyle.SelectedValue = print_no;
                                break;
                            default:
                                break;
                        }
                    }
                    // Reads the section record by code and fills the printer fields from it. The
                    // snapshot is taken after this so it matches what is now on screen.
                    bi_cookroomParam param = GetCookRoom(cb_no);
                    LoadPrintInfo(param);

                    cookroomParam = GetCookRoom();
                    cookroomMD5 = JsonHelp.ToString(cookroomParam);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }
        }

        /// <summary>
        /// Returns the section record for one code, or an empty new object if the query throws.
        /// </summary>
        private bi_cookroomParam GetCookRoom(string cb_no)
        {
            bi_cookroomParam param = new bi_cookroomParam();
            try
            {
                bi_cookroomParam queryParam = new bi_cookroomParam();
                queryParam.cb_no = cb_no;
                param = BizCookroomManage.GetCookRoom(queryParam);
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }
            return param;
        }

        /// <summary>
        /// Copies one section record into the printer fields. Each coded value is mapped to a list
        /// index with a fallback, so a missing or unknown code still leaves a valid selection.
        /// </summary>
        private void LoadPrintInfo(bi_cookroomParam param)
        {
            try
            {
                string cb_type = param.cb_type.ToStringEx();
                if (cb_type == "1")
                {
                    txtType.Text = "厨部";
                }
                else
                {
                    txtType.Text = "划菜间";
                }
                txtCbno.Text = param.cb_no;

                // The cut and extra command boxes take the section's value. An empty value clears
                // the box.
                if (param.cut_cmd.ToStringEx() != "")
                {
                    txtCutPaper.Text = param.cut_cmd.ToStringEx();
                }
                else
                {
                    txtCutPaper.Text = "";
                }
                if (param.add_cmd.ToStringEx() != "")
                    txtAddCmd.Text = param.add_cmd.ToStringEx();
                else
                    txtAddCmd.Text = "";

                // btnMoreDesk takes its Checked state directly from moredeskmorebill.
                btnMoreDesk.Checked = param.moredeskmorebill;

                string Rule = param.cookroom_rule.ToStringEx();
                // Rules "1" to "3" map to indexes 0 to 2. Any other value falls back to index 0,
                // the default selected on load.
                if (Rule == "1")
                {
                    cmbPrintRule.SelectedIndex = 0;
                }
                else if (Rule == "2")
                {
                    cmbPrintRule.SelectedIndex = 1;
                }
                else if (Rule == "3")
                {
                    cmbPrintRule.SelectedIndex = 2;
                }
                else
                {
                    cmbPrintRule.SelectedIndex = 0;
                }

                // Counts "1" to "4" map to indexes 0 to 3. Any other value, empty included,
                // selects index 0.
                string PrintNum = param.print_num.ToStringEx();
                if (PrintNum == "1")
                {
                    cmbPrintCount.SelectedIndex = 0;
                }
                else if (PrintNum == "2")
                {
                    cmbPrintCount.SelectedIndex = 1;
                }
                else if (PrintNum == "3")
                {
                    cmbPrintCount.SelectedIndex = 2;
                }
                else if (PrintNum == "4")
                {
                    cmbPrintCount.SelectedIndex = 3;
                }
                else
                {
                    cmbPrintCount.SelectedIndex = 0;
                }

                // An empty print type is treated as "02". A value other than "01", "02" or "03"
                // matches no branch and leaves the port fields unchanged.
                string printType = "02";
                if (!string.IsNullOrWhiteSpace(param.print_type.ToStringEx()))
                {
                    printType = param.print_type.ToStringEx();
                }
                // With type "01", the printer and the backup printer are chosen by their names as
                // items of the lists.
                if (printType == "01")
                {
                    cmbPortType.SelectedIndex = 0;
                    print_name = param.print_name.ToStringEx();
                    cmbNames.SelectedItem = print_name;
                    print_name_bak = param.print_name_bak.ToStringEx();
                    cmbNames_bak.SelectedItem = print_name_bak;
                }
                else if (printType == "02")
                {
                    // With type "02", the address and model go into the list text, so a value that
                    // is not a list item still shows.
                    cmbPortType.SelectedIndex = 1;
                    print_ip = param.print_id.ToStringEx();
                    cmbNames.Text = param.print_id.ToStringEx();
                    cmbPrintModel.Text = param.print_model.ToStringEx();

                    print_ip_bak = param.print_id_bak.ToStringEx();
                    cmbNames_bak.Text = param.print_id_bak.ToStringEx();
                    cmbPrintModel_bak.Text = param.print_model_bak.ToStringEx();
                }
                else if (printType == "03")
                {
                    // With type "03", the port is chosen as a list item. Missing data bits default
                    // to "8" and a missing baud rate defaults to "9600".
                    cmbPortType.SelectedIndex = 2;
                    print_port = param.print_port.ToStringEx();
                    cmbNames.SelectedItem = param.print_port.ToStringEx();
                    if (param.databits.ToStringEx() != "")
                    {
                        cmbDataBits.SelectedItem = param.databits.ToStringEx();
                    }
                    else {
                        cmbDataBits.SelectedItem = "8";
                    }

                    if (param.baud_rate.ToStringEx() != "")
                    {
                        cmbBaudRate.SelectedItem = param.baud_rate.ToStringEx();
                    }
                    else{
                        cmbBaudRate.SelectedItem = "9600";
                    }
                    string stopbits = param.stopbits.ToStringEx();
                    if (stopbits != "")
                    {
                        // Stored codes "0", "1" and "2" select the stop-bit items "1", "1.5" and
                        // "2". An unknown code leaves the selection unchanged, and an empty code
                        // selects "1".
                        switch (stopbits)
                        {
                            case "0":
                                cmbStopBits.SelectedItem = "1";
                                break;
                            case "1":
                                cmbStopBits.SelectedItem = "1.5";
                                break;
                            case "2":
                                cmbStopBits.SelectedItem = "2";
                                break;
                        }
                    }
                    else {
                        cmbStopBits.SelectedItem = "1";
                    }
                    
                }

                // The line count falls back to 5 when none is saved. A value outside the control's
                // range throws, is logged, and leaves the line count as it was.
                if (!string.IsNullOrWhiteSpace(param.print_line.ToStringEx()))
                {
                    upLineCount.Value = Utils.ToDecimal(param.print_line);
                }
                else
                {
                    upLineCount.Value = 5;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }
        }

        #endregion
    }
}
