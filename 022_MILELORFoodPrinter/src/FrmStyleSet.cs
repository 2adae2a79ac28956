/*
 * Lets the user view and edit printer print-style records, made up of a name, a type, a paper
 * width, a line length, option flags and an encrypted template. On load, BindPrintStyle shows a
 * modal wait dialog whose Shown event starts a background thread running DoQuery. DoQuery fetches
 * the records for the current soft id and branch, fills the grid on the UI thread through
 * GetPrintStyle, and then closes the dialog. GetPrintStyle stores the row matching print_no in the
 * shared printInfo field. LoadDefaultStyle then turns printInfo into control values and a template
 * passed to LoadXml, or calls Reset when no template is found. ResetDefaultStyle repeats the paper
 * and template steps for a record it is given.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using MILELOR.Utility;
using System.Xml;
using MILELOR.Food.Printer.BLL;
using System.Diagnostics;
using MILELOR.Food.Model;
using MILELOR.Food.Model.PrintModel;
using MILELOR.Food.ControlEx;
using System.Threading;
using System.Runtime.InteropServices;

namespace MILELOR.Food.Printer
{
    public partial class FrmStyleSet : FrmBase
    {
        /// <summary>
        /// ReleaseCapture releases the mouse capture held by a window of the calling thread.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool ReleaseCapture();
        /// <summary>
        /// SendMessage delivers a message synchronously to a window procedure and returns once it
        /// has been handled; here its result is declared as bool and its parameters as int.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool SendMessage(IntPtr hwnd, int wMsg, int wParam, int lParam);

        private Panel pnlTitle;
        private ButtonEx btnSave;
        private ButtonEx btnReset;
        private ButtonForImage btnClose;
        private Label lblTitle;
        private PanelEx pnlLeft;
        private PanelEx pnlMain;
        private Panel panel4;
        private GroupBox grpShow;
        private Panel pnlShow;
        private Panel pnlDetailPrint;
        private GroupBox grpbottom;
        private ComboBox cmbAmt;
        private Label label7;
        private ComboBox cmbBottom;
        private CheckBox cbxDate;
        private CheckBox cbxSumPrice;
        private CheckBox cbxSumCount;
        private ComboBox cmbQntyAmt;
        private GroupBox grpDetail;
        private CheckBox cbxFoodPrice;
        private Label label6;
        private CheckBox cbxTaste;
        private CheckBox cbxFoodUnit;
        private ComboBox cmbPrice;
        private ComboBox cmbDetail;
        private ComboBox comboBox11;
        private ComboBox cmbQnty;
        private CheckBox cbxFoodNum;
        private GroupBox grpTitle;
        private ComboBox cmbFlow;
        private ComboBox cmbBrandNum;
        private ComboBox cmbRemark;
        private CheckBox cbxBrandNum;
        private ComboBox cmbTitle;
        private CheckBox cbxOrderMark;
        private CheckBox cbxOrderTime;
        private CheckBox cbxTitle;
        private CheckBox cbxsheetNo;
        private CheckBox cbxflowId;
        private GroupBox grpHead;
        private NumericUpDown upLineCount;
        private Label label2;
        private ComboBox cmbPaperSize;
        private Label label1;
        private PanelEx panelEx1;
        private DataGridView dgvList;
        private TextBoxEx txtTitleName;
        private TextBoxEx txtBrandNum;
        private ComboBox cmbTitleName;
        private TextBoxEx txtSheetNo;
        private TextBoxEx txtFlowNo;
        private TextBoxEx txtOrderDate;
        private TextBoxEx txtOrderMark;
        private ComboBox cmbOrderDate;
        private TextBoxEx txtSectName;
        private TextBoxEx txtServer;
        private ComboBox cmbSect;
        private ComboBox cmbServer;
        private CheckBox cbxServer;
        private CheckBox cbxSectName;
        private Label label12;
        private TabControl tabStyle;
        private TabPage tpagDetailPrint;
        private TabPage tpagTotalPrint;
        private TabPage tpagReturnPrint;
        private TabPage tpagUnionPrint;
        private TabPage tpagTurnPrint;
        private TabPage tpagChagPrint;
        private TabPage tpagMsgPrint;
        private TabPage tpagDeskPrint;
        private CheckBox cbxReturnTxt;
        private TextBoxEx txtOperId;
        private TextBoxEx txtOperTxt;
        private ComboBox cmbOperId;
        private ComboBox cmbOperTxt;
        private CheckBox cbxOperTxt;
        private CheckBox cbxOperId;
        private ButtonEx btnInport;
        private OpenFileDialog openFileDia;
        private CheckBox cbxIsUse;
        private ComboBox cmbSheetType;
        private Label label5;
        private TextBoxEx txtPrintName;
        private Label label4;
        private TextBoxEx txtPrintNo;
        private Label label3;
        private PanelEx panelEx2;
        private DataGridViewTextBoxColumn ColPrintID;
        private DataGridViewTextBoxColumn ColPrintName;
        private DataGridViewTextBoxColumn ColPrintStyle;
        private DataGridViewTextBoxColumn ColPrintStyleNo;
        private DataGridViewTextBoxColumn ColPrintContent;
        private DataGridViewTextBoxColumn ColPrintType;
        private DataGridViewTextBoxColumn ColPrintLen;
        private DataGridViewTextBoxColumn ColStatus;
        private TextBoxEx txtSaleMemo;
        private CheckBox cbxSaleMemoTxt;
        private ButtonEx btnNew;
        private ButtonEx btnDle;
        private Panel panel1;
        private Panel panel2;
        private TextBoxEx txthc_no;
        private TextBoxEx txthcflow_id;
        private ComboBox cmbhc_no;
        private ComboBox cmbhcflow_id;
        private CheckBox cbxhcflow_id;
        private CheckBox cbxhc_no;
        private PanelEx panelEx3;
        private ButtonEx butDownload;
        private ButtonEx butUpload;
        private CheckBox cbxpeople_nums;
        private ComboBox cmbpeople_nums;
        private TextBoxEx txtpeople_nums;
        private CheckBox cbxTastePrint;
        private CheckBox chkItemGroup;
        private CheckBox cbxFoodOrgPrice;
        private ComboBox cmbOrgPrice;
        private CheckBox chkitemNameNoLinefeed;
        private CheckBox chkprintdetail;
        private GroupBox grpPrintControl;
        private CheckBox chkKCOrderPrinttablet_no;
        private CheckBox chkKCOrderPrintRealdrName;
        private CheckBox chkprintBeAloneOper;
        private Panel panel3;
        private Panel panePrintControll3;
        private Panel panel5;
        private Panel panePrintControll5;
        private Label label8;
        private ComboBox cmbPrintRule;
        private Panel pnlItemTaseFontSize;
        private ComboBox cboTaseFontSize;
        private Label label10;
        private Panel panel6;
        private Panel panel8;
        private Panel pnlQty;
        private Panel panel7;
        private Panel panel9;
        private Panel panel10;
        private Panel panel11;
        private Panel panel12;
        private Panel panel13;
        private Panel panel14;

        /// <summary>
        /// Set once in FrmStyleSet_Load from the primary screen height.
        /// </summary>
        private bool is800X600 = false;
        private bool is1024X768 = false;
        private bool isRefresh = true;
        private bool isSelect = false;
        /// <summary>
        /// In add mode, LoadDefaultStyle enables the sheet type combo and fetches the record again
        /// by number, then clears this flag so that only the first call fetches.
        /// </summary>
        private bool isAdd = false;
        private bool isLoad = false;
		public bool isSuccess = false;

        /// <summary>
        /// Number of the record being edited. When it is empty on load, a new number is requested
        /// and shown.
        /// </summary>
        private string print_no = string.Empty;
        /// <summary>
        /// Style code given to the constructor; on load, the codes "26" and "27" show the print
        /// rule selector.
        /// </summary>
        private string print_style = string.Empty;

        DateTime startTime;

        private FrmWait frmWait = null;
        private Thread thread = null;
        /// <summary>
        /// The record currently being edited. GetPrintStyle sets it when a grid row matches
        /// print_no, and GetPrintInfo replaces it in add mode, possibly with null; LoadDefaultStyle
        /// checks for null before reading it.
        /// </summary>
        bi_printinfoParam printInfo = new bi_printinfoParam();

        BizCookroomManage bizCookroom = new BizCookroomManage();
        BizConfig bizconfig = new BizConfig();
        //弹出窗体时是否完成数据的加载
        bool finish = false;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Leaves print_no empty, so FrmStyleSet_Load requests a new record number.
        /// </summary>
        public FrmStyleSet()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A non-empty printno makes FrmStyleSet_Load call dgvList_SelectionChanged instead of
        /// generating a number.
        /// </summary>
        public FrmStyleSet(string printno, string printtype)
        {
            InitializeComponent();
            print_no = printno;
            print_style = printtype;
        }

        /// <summary>
        /// Passing true makes the first LoadDefaultStyle call fetch the record again and unlock the
        /// sheet type selector.
        /// </summary>
        public FrmStyleSet(bool isAdd)
        {
            InitializeComponent();
            this.isAdd = isAdd;
        }

        /// <summary>
        /// Order matters here: the grid and printInfo must be filled by BindPrintStyle before the
        /// record number branch reads or generates print_no.
        /// </summary>
        private void FrmStyleSet_Load(object sender, EventArgs e)
        {
            // A height of 600 or less sets is800X600, a height from 601 to 1024 sets is1024X768,
            // and taller screens set neither; for example, 768 sets is1024X768.
            int pixelX = Screen.PrimaryScreen.Bounds.Height;
            int pixelY = Screen.PrimaryScreen.Bounds.Width;
            if (pixelX <= 600)
            {
                is800X600 = true;
            }
            else if (pixelX > 600 && pixelX <= 1024)
            {
                is1024X768 = true;
            }


            #region 打印规则
            // Uses the constructor's style code; LoadDefaultStyle applies the same check again
            // using the loaded record's own style.
            if (print_style == "26" || print_style == "27")
            {
                label8.Visible = true;
                cmbPrintRule.Visible = true;
            }
            else
            {
                label8.Visible = false;
                cmbPrintRule.Visible = false;
            }
            #endregion

            try
            {
                Control.CheckForIllegalCrossThreadCalls = false;
                // Returns only when the wait dialog closes, which happens after DoQuery has filled
                // the grid, so the branch below sees the final printInfo.
                BindPrintStyle();

                if (!isSelect)
                {
                    isSelect = true;
                }

                // New record: the number comes from GetPrintNo, is shown in the text box, and the
                // form is filled through LoadDefaultStyle.
                if (String.IsNullOrWhiteSpace(print_no))
                {
                    print_no = MILELOR.Food.Printer.BLL.BizCookroomManage.GetPrintNo().printNo;
                    this.txtPrintNo.Text = print_no;
                    LoadDefaultStyle();
                }
                else
                {
                    // Existing record: the selection handler is called directly with null sender
                    // and arguments.
                    dgvList_SelectionChanged(null, null);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }

        /// <summary>
        /// Builds the wait dialog and worker thread and blocks on ShowDialog until DoQuery closes
        /// the dialog. Marking the thread as background keeps it from holding the process open at
        /// exit. Any exception is logged, and loading continues.
        /// </summary>
        private void BindPrintStyle()
        {
            try
            {
                // frmWait is assigned before the thread exists, and the thread starts only once
                // the dialog is shown, so CloseWait always finds an open dialog to close.
                frmWait = new FrmWait("");
                thread = new Thread(delegate()
                {
                    
                    DoQuery();
                });
                thread.IsBackground = true;
                frmWait.Shown += delegate { thread.Start(); };
                frmWait.ShowDialog();

            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }

        }
        /// <summary>
        /// Returns quietly if the wait dialog was never created. It is called from DoQuery's
        /// finally block on the worker thread and again from LoadDefaultStyle's finally block.
        /// </summary>
        private void CloseWait()
        {
            if (frmWait == null) return;
            frmWait.CloseFrm();
        }
        /// <summary>
        /// Runs on the worker thread and queries every style record for the configured soft id and
        /// branch. A null result leaves the grid as it was.
        /// </summary>
        private void DoQuery()
        {
            try
            {

                
                 bi_printinfoParam model = new bi_printinfoParam();
                    model.softid = SysParam.softId;
                    model.branch_jg = SysParam.BranchNo;


                List<MILELOR.Food.Model.PrintModel.bi_printinfoParam> cookLst = BizCookroomManage.SelectPrintStyle(model);

                if (cookLst != null)
                {
                    // The grid belongs to the UI thread, so the fill is marshalled with Invoke,
                    // which waits until GetPrintStyle finishes before the finally block closes the
                    // dialog.
                    if (dgvList.InvokeRequired) dgvList.Invoke(new ThreadStart(delegate()
                    {
                        GetPrintStyle(cookLst);
                    })); else GetPrintStyle(cookLst);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
              }
            finally
            {
                // Closing in finally lets ShowDialog in BindPrintStyle return even when the query
                // throws.
                CloseWait();
            }
        }

        /// <summary>
        /// Rebuilds the grid from the list, skipping two print types, and keeps each record in its
        /// row's Tag. If no row matches print_no, printInfo keeps its earlier value.
        /// </summary>
        private void GetPrintStyle(List<MILELOR.Food.Model.PrintModel.bi_printinfoParam> cookLst)
        {
            try
            {
                if (dgvList.Rows != null) dgvList.Rows.Clear();

                
                foreach (bi_printinfoParam TheyDishmodel_cll in cookLst)
                {
                    //查询时将 14预打印（客单） 24结账清单 两种类型排除

                    if (TheyDishmodel_cll.print_style != Utils.ToStringEx(Utils.ToIntEx(PrintType.出品分单)) &&
                        TheyDishmodel_cll.print_style != Utils.ToStringEx(Utils.ToIntEx(PrintType.竖版结账清单)))
                    {
                        int rowIndex = dgvList.Rows.Add();
                        dgvList.Rows[rowIndex].Cells["ColPrintID"].Value = TheyDishmodel_cll.print_no;
                        dgvList.Rows[rowIndex].Cells["ColPrintName"].Value = TheyDishmodel_cll.print_name;
                        // The style column shows the description from BizPrintType, while
                        // ColPrintStyleNo keeps the raw code for later lookups.
                        dgvList.Rows[rowIndex].Cells["ColPrintStyle"].Value = BizPrintType.GetDesc(Utils.ToIntEx(TheyDishmodel_cll.print_style));
                        dgvList.Rows[rowIndex].Cells["ColPrintStyleNo"].Value =TheyDishmodel_cll.print_style;

                        dgvList.Rows[rowIndex].Cells["ColPrintContent"].Value = TheyDishmodel_cll.print_text;
                        dgvList.Rows[rowIndex].Cells["ColPrintType"].Value = TheyDishmodel_cll.print_type;
                        dgvList.Rows[rowIndex].Cells["ColPrintLen"].Value = TheyDishmodel_cll.print_len;
                        dgvList.Rows[rowIndex].Cells["ColStatus"].Value = TheyDishmodel_cll.print_status;
                        // The row keeps the whole record, not just the displayed cells.
                        dgvList.Rows[rowIndex].Tag = TheyDishmodel_cll;
                        // If several records share the number, each one is selected in turn and
                        // printInfo ends up holding the last match.
                        if (TheyDishmodel_cll.print_no == print_no)
                        {
                            dgvList.Rows[rowIndex].Selected = true;
                            printInfo =(bi_printinfoParam) dgvList.Rows[rowIndex].Tag;
                        }
                    }
                }

                // Row headers are numbered from 1 after filtering, so three kept records show 1, 2
                // and 3 whatever their positions in cookLst.
                int x = 1;
                foreach (DataGridViewRow row in dgvList.Rows)
                {
                    row.HeaderCell.Value = Utils.ToStringEx(x);
                    x++;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }

        /// <summary>
        /// Queries by soft id, branch and number, and returns the first record, or null when the
        /// list is null or empty.
        /// </summary>
        public bi_printinfoParam GetPrintInfo(string print_no)
        {
            bi_printinfoParam info = new bi_printinfoParam();
            info.softid = SysParam.softId;
            info.branch_jg = SysParam.BranchNo;
            info.print_no = print_no;
            List<MILELOR.Food.Model.PrintModel.bi_printinfoParam> List = BizCookroomManage.SelectPrintStyle(info);
            if (List != null && List.Count > 0)
            {
                return List[0];
            }
            return null;
        }

        /// <summary>
        /// Copies printInfo into the form controls and loads its template. Any exception, including
        /// an out-of-range upLineCount value, is logged and stops the remaining steps.
        /// </summary>
        private void LoadDefaultStyle()
        {
            try
            {
                // The template folder is sheetstyle next to the running executable; for an
                // executable in folder D, path becomes D\sheetstyle.
                string path = Process.GetCurrentProcess().MainModule.FileName;
                path = path.Substring(0, path.LastIndexOf(@"\")) + @"\sheetstyle";
                //获得默认的打印模板文件
                XmlDocument xmlDocument = new XmlDocument();
                string xmlstr = "";
                // The sheet type can be changed only in add mode.
                cmbSheetType.Enabled = false;
                
                if (isAdd)
                {
                    cmbSheetType.Enabled = true;

                    // May set printInfo to null when the number is not found; the check below then
                    // takes the else branch.
                    printInfo = GetPrintInfo(print_no);
                    isAdd = false;
                }
                if (printInfo != null && !String.IsNullOrWhiteSpace(printInfo.print_no))
                {
                    // These locals hide the print_no and print_style fields, so the fields keep
                    // their earlier values while the controls are filled.
                    string paper_type = Utils.ToStringEx(printInfo.print_type);
                    decimal print_len = Utils.ToDecimal(printInfo.print_len);
                    string print_name = Utils.ToStringEx(printInfo.print_name);
                    string print_no = Utils.ToStringEx(printInfo.print_no);
                    string print_status = Utils.ToStringEx(printInfo.print_status);
                    string print_style = Utils.ToStringEx(printInfo.print_style);
                    string rule = Utils.ToStringEx(printInfo.Cookroom_rule);

                    txtPrintNo.Text = print_no;
                    txtPrintName.Text = print_name;
                    cmbSheetType.SelectedItem = GetPrintStyleName(print_style);
                    // Status "01" checks the box, and any other status, including an empty one,
                    // leaves it unchecked.
                    cbxIsUse.Checked = print_status == "01" ? true : false;

                    // Style "17" hides the item group option, and style "21" hides panel7.
                    if (print_style == "17")
                    {
                        this.chkItemGroup.Visible = false;
                    }
                    else
                    {
                        this.chkItemGroup.Visible = true;
                    }


                    if (print_style == "21")
                    {
                        this.panel7.Visible = false;
                    }
                    else
                    {
                        this.panel7.Visible = true;
                    }

                    #region 打印规则
                    if (print_style == "26" || print_style == "27")
                    {
                        // The stored rule is 1-based: it is parsed, decreased by one and clamped
                        // at zero. For example, "2" selects index 1, while "", "0" or text that
                        // cannot be parsed selects index 0. Both branches do the same work, and
                        // the Invoke branch serves callers on another thread.
                        if (cmbPrintRule.InvokeRequired) { cmbPrintRule.Invoke(new ThreadStart(delegate()
                            {
                                label8.Visible = true;
                                cmbPrintRule.Visible = true;
                                int mm = 0;
                                int.TryParse(rule,out mm);
                                mm--;
                                if (mm < 0) mm = 0;

                                cmbPrintRule.SelectedIndex = mm;
                            })); } else {
                                label8.Visible = true;
                                cmbPrintRule.Visible = true;
                                int mm = 0;
                                int.TryParse(rule, out mm);
                                mm--;
                                if (mm < 0) mm = 0;

                                cmbPrintRule.SelectedIndex = mm;
                            }
                        
                    }
                    else
                    {
                        if (cmbPrintRule.InvokeRequired) { cmbPrintRule.Invoke(new ThreadStart(delegate()
                            {
                                label8.Visible = false;
                                cmbPrintRule.Visible = false;
                            })); } else {
                                label8.Visible = false;
                                cmbPrintRule.Visible = false;
                            }
                    }
                    #endregion

                    grpPrintControl.Visible = true;
                    chkprintBeAloneOper.Visible = true;
                    // Style "22" shows the table-number option and moves the operator option to
                    // (208, 24). Other styles hide both order options and put the operator option
                    // where the table-number option sits.
                    if (print_style == "22")//落单打印
                    {
                        this.chkKCOrderPrinttablet_no.Visible = true;
                        this.chkprintBeAloneOper.Location = new Point(208, 24);
                    }
                    else
                    {
                        this.chkKCOrderPrinttablet_no.Visible = false;
                        this.chkKCOrderPrintRealdrName.Visible = false;
                        this.chkprintBeAloneOper.Location = this.chkKCOrderPrinttablet_no.Location;
                    }

                    // Only the caption of the operator option changes: style "17" gets one caption
                    // and every other style gets another.
                    if (print_style == "17")//换菜单打印
                    {
                        this.chkprintBeAloneOper.Text = "服务员打印换台人";
                    }
                    else
                    {
                        this.chkprintBeAloneOper.Text = "服务员打印落单操作人";
                    }


                    chkItemGroup.Checked = printInfo.ItemGroup;
                    chkKCOrderPrinttablet_no.Checked = printInfo.KCOrdertablet_no;
                    chkitemNameNoLinefeed.Checked = printInfo.ItemNameNoLineFeed;
                    chkprintdetail.Checked = printInfo.PrintDetail;
                    chkKCOrderPrintRealdrName.Checked = printInfo.KCOrderPrintRealDrName;
                    chkprintBeAloneOper.Checked = printInfo.PrintBealoneoper;

                    // A zero line length falls back to a default set by the paper width: 76 gives
                    // 40 and 80 gives 42. For 58, the default depends on cmbDetail: index 0 gives
                    // 26, index 1 gives 28, and higher indexes give 30, with a stored 32 turned
                    // into 30. For example, paper 58 with detail index 2 and length 32 sets 30. An
                    // unknown width selects 58mm and ends at 28.
                    switch (paper_type)
                    {
                        case "58":
                            cmbPaperSize.SelectedItem = "58mm";
                            if (cmbDetail.SelectedIndex != 0)
                            {
                                if (cmbDetail.SelectedIndex == 1)
                                {
                                    upLineCount.Value = (print_len == decimal.Zero ? 28 : print_len);
                                }
                                else if (cmbDetail.SelectedIndex == 2)
                                {
                                    if (print_len == 32) print_len = 30;
                                    upLineCount.Value = (print_len == decimal.Zero ? 30 : print_len);
                                }
                                else
                                {
                                    if (print_len == 32) print_len = 30;
                                    upLineCount.Value = (print_len == decimal.Zero ? 30 : print_len);
                                }
                            }
                            else
                            {
                                upLineCount.Value = (print_len == decimal.Zero ? 26 : print_len);
                            }
                            break;
                        case "76":
                            cmbPaperSize.SelectedItem = "76mm";
                            upLineCount.Value = (print_len == decimal.Zero ? 40 : print_len);
                            break;
                        case "80":
                            cmbPaperSize.SelectedItem = "80mm";
                            upLineCount.Value = (print_len == decimal.Zero ? 42 : print_len);
                            break;
                        default:
                            cmbPaperSize.SelectedItem = "58mm";
                            upLineCount.Value = 32;
                            upLineCount.Value = 28;
                            break;
                    }
                    string file = print_name + "_" + paper_type + "_" + print_len + ".xml";
                    path = Path.Combine(path, file);
                    // The stored template is encrypted text; IOEDString.Out decodes it with the
                    // key before it is parsed as XML. Empty text leaves the document empty, which
                    // leads to Reset below.
                    xmlstr = Utils.ToStringEx(printInfo.print_text);
                    if (xmlstr != "")
                    {
                        //获得默认的打印模板
                        string key = "KEY_HERE";

                        xmlstr = IOEDString.Out(xmlstr, key);

                        xmlDocument.LoadXml(xmlstr);

                    }
                }
                else
                {
                    if (File.Exists(path))
                    {
                        //获得默认的打印模板
                        xmlDocument.Load(path);
                    }
                }
                // A document with content goes to LoadXml; otherwise Reset runs.
                if (xmlDocument != null && xmlDocument.InnerXml != "")
                {
                    LoadXml(xmlDocument);
                }
                else
                {
                    Reset();
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
            finally
            {
                // Also called here because this method runs from the UI flows after the wait
                // dialog has already been used.
                CloseWait();
            }


        }

        /// <summary>
        /// Reapplies the sheet type, paper width, line count and template of the given record
        /// without touching its name, status or option boxes. A null record or blank number does
        /// nothing. For 58mm, a zero length always gives 28, whatever cmbDetail holds. There is no
        /// catch block, so errors reach the caller. An empty template loads nothing and does not
        /// call Reset.
        /// </summary>
        private void ResetDefaultStyle(bi_printinfoParam printInfo)
        {
            if (printInfo != null && !String.IsNullOrWhiteSpace(printInfo.print_no))
            {
                XmlDocument xmlDocument = new XmlDocument();
                string xmlstr = "";

                string paper_type = Utils.ToStringEx(printInfo.print_type);
                decimal print_len = Utils.ToDecimal(printInfo.print_len);
                string print_status = Utils.ToStringEx(printInfo.print_status);
                string print_style = Utils.ToStringEx(printInfo.print_style);

                cmbSheetType.SelectedItem = GetPrintStyleName(print_style);

                switch (paper_type)
                {
                    case "58":
                        cmbPaperSize.SelectedItem = "58mm";
                        upLineCount.Value = (print_len == decimal.Zero ? 28 : print_len);
                        
                        
                        break;
                    case "76":
                        cmbPaperSize.SelectedItem = "76mm";
                        upLineCount.Value = (print_len == decimal.Zero ? 40 : print_len);
                        break;
                    case "80":
                        cmbPaperSize.SelectedItem = "80mm";
                        upLineCount.Value = (print_len == decimal.Zero ? 42 : print_len);
                        break;
                    default:
                        cmbPaperSize.SelectedItem = "58mm";
                        upLineCount.Value = 28;
                        break;
                }


                xmlstr = Utils.ToStringEx(printInfo.print_text);
                if (xmlstr != "")
                {
                    //获得默认的打印模板
                    string key = "KEY_HERE";

                    // Uses the same decoding as LoadDefaultStyle before the text is parsed as XML.
                    xmlstr = IOEDString.Out(xmlstr, key);

                    xmlDocument.LoadXml(xmlstr);
                    if (xmlDocument != null && xmlDocument.InnerXml != "")
                    {
                        LoadXml(xmlDocument);
                    }

                }

            }
        }
    }
}
