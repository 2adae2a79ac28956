/*
 * Loads the bill and settlement print styles into a grid and sets up a borderless form for editing
 * a print layout, with preview panel pnlShow repainted as options change. On load it fetches a
 * print number, then runs the style query on a background thread behind a modal wait form; the
 * worker hands the result back to the UI thread to fill dgvList and closes the wait form when
 * done. After the grid is filled it recursively subscribes every CheckBox and ComboBox under
 * pnlDetailPrint to shared repaint handlers, which isRefresh can mute. The sheet type enables or
 * disables groups of panel5 fields, and the paper size sets upLineCount. The row whose print
 * number equals print_no is selected and its data kept in printInfo.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using MILELOR.Food.ControlEx;
using MILELOR.Food.Model;
using MILELOR.Food.Model.PrintModel;
using MILELOR.Food.Printer.BLL;
using MILELOR.Utility;

#endregion

namespace MILELOR.Food.Printer
{
    public partial class FrmPosStyleSet : FrmBase
    {
        /// <summary>
        /// Win32 values for dragging a borderless window: sending WM_SYSCOMMAND with SC_MOVE +
        /// HTCAPTION (0xF010 + 0x0002 = 0xF012) makes Windows run its caption-drag move loop, as if
        /// the user had grabbed a real title bar.
        /// </summary>
        private const int WM_SYSCOMMAND = 0x0112;
        private const int SC_MOVE = 0xF010;
        private const int HTCAPTION = 0x0002;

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
        private GroupBox grpDetail;
        private Label label6;
        private CheckBox cbxTaste;
        private ComboBox cmbDetail;
        private ComboBox comboBox11;
        private GroupBox grpHead;
        private NumericUpDown upLineCount;
        private Label label2;
        private ComboBox cmbPaperSize;
        private Label label1;
        private PanelEx panelEx1;
        private DataGridView dgvList;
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
        private GroupBox grpTitle;
        private Panel panel1;
        private Panel panel2;
        private TextBoxEx textBoxEx1;
        private ComboBox comboBox1;
        private CheckBox checkBox1;
        private ComboBox cmbSect;
        private CheckBox cbxSect;
        private TextBoxEx txtWorkNumber;
        private TextBoxEx txtMachineNumber;
        private ComboBox cmbOrderTime;
        private TextBoxEx txtDesk;
        private TextBoxEx txtTitleName;
        private ComboBox cmbMachineNumber;
        private ComboBox cmbTitleName;
        private ComboBox cmbDesk;
        private CheckBox cbxDesk;
        private ComboBox cmbWorkNumber;
        private CheckBox cbxOrderTime;
        private CheckBox cbxTitle;
        private CheckBox cbxWorkNumber;
        private CheckBox cbxMachineNumber;
        private TextBoxEx textBoxEx2;
        private ComboBox comboBox2;
        private CheckBox checkBox2;
        private TextBoxEx txtRealPrice;
        private CheckBox cbxRealPrice;
        private TextBoxEx txtFoodNumber;
        private CheckBox cbxFoodNumber;
        private TextBoxEx txtSmallPlan;
        private CheckBox cbxSmallPlan;
        private TextBoxEx txtMXOriginalPrice;
        private CheckBox cbxMXOriginalPrice;
        private TextBoxEx txtFoodName;
        private CheckBox cbxFoodName;
        private GroupBox grpbottom;
        private Panel panel3;
        private Label label8;
        private ComboBox cmbAmt;
        private ComboBox cmbQntyAmt;
        private Label label9;
        private ButtonEx btnNew;
        private TextBoxEx txtSheet_no;
        private ComboBox cmbSheet_no;
        private CheckBox cbxSheet_no;
        private TextBoxEx txtSect;
        private TextBoxEx txtEndTime;
        private ComboBox cmbEndTime;
        private CheckBox cbxEndTime;
        private TextBoxEx txtOrderTime;
        private ButtonEx btnDle;
        private Panel panel5;
        private TextBoxEx txtTotalConsumption;
        private CheckBox cbxPaymentMethod;
        private CheckBox cbxTotalConsumption;
        private TextBoxEx txtPaymentMethod;
        private TextBoxEx txtTotalIntegral;
        private TextBoxEx txtWholeDiscount;
        private CheckBox cbxTotalIntegral;
        private CheckBox cbxWholeDis;
        private TextBoxEx txtAddIntegral;
        private TextBoxEx txtReduceIntegral;
        private CheckBox cbxAddIntegral;
        private TextBoxEx txtOverMoneyAmt;
        private CheckBox cbx6;
        private CheckBox cbxOverMoneyAmt;
        private CheckBox cbx4;
        private CheckBox cbx1;
        private CheckBox cbx2;
        private TextBoxEx txtReceivable;
        private TextBoxEx txtCheckoutPerson;
        private CheckBox cbxReceivable;
        private CheckBox cbxCheckoutPerson;
        private CheckBox cbxReduceIntegral;
        private TextBoxEx txtNetReceipts;
        private TextBoxEx txtDiscount;
        private CheckBox cbxNetReceipts;
        private CheckBox cbxDiscount;
        private CheckBox cbx3;
        private TextBoxEx txtOriginalPrice;
        private CheckBox cbxOriginalPrice;
        private TextBoxEx txtBalance;
        private TextBoxEx txtMinimumConsumption;
        private CheckBox cbxMinimumConsumption;
        private CheckBox cbx5;
        private TextBoxEx txtTeaPositionFee;
        private CheckBox cbxTeaPositionFee;
        private CheckBox cbxBalance;
        private TextBoxEx txtServiceCharge;
        private CheckBox cbxServiceCharge;
        private CheckBox cbxPhone;
        private TextBoxEx txtNumber;
        private Label label7;
        private TextBoxEx txtPhone;
        private ComboBox cmbBottom;
        private CheckBox cbxNumber;
        private CheckBox cbxMemberCard;
        private CheckBox cbxGiveChange;
        private TextBoxEx txtGiveChange;
        private TextBoxEx txtMemberCard;
        private TextBoxEx txtMemberAddress;
        private CheckBox cbxMemberAddress;
        private PanelEx panelEx3;
        private ButtonEx butDownload;
        private ButtonEx butUpload;
        private CheckBox cbxItemcsPrice;
        private CheckBox chkItemGroup;
        private CheckBox chkitemNameNoLinefeed;
        private TextBoxEx txtOrderMark;
        private ComboBox cmbRemark;
        private CheckBox cbxOrderMark;
        private GroupBox grpPrintControl;
        private CheckBox chkKCOrderPrintRealdrName;
        private CheckBox chkSomeColNameQty;
        private CheckBox cbxMemberName;
        private TextBoxEx txtMemberName;

        /// <summary>
        /// ReleaseCapture drops the mouse capture the title panel took on mouse-down, so the system
        /// move loop started by SendMessage can take the mouse.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern bool ReleaseCapture();
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern bool SendMessage(IntPtr hwnd, int wMsg, int wParam, int lParam);
        /// <summary>
        /// Holds the number from BizCookroomManage.GetPrintNo. It is shown in txtPrintNo and is
        /// compared with each loaded row in GetPrintStyle to pick the row to select and keep in
        /// printInfo.
        /// </summary>
        private string print_no = string.Empty;
        /// <summary>
        /// Gates the shared preview handlers: while true, every subscribed check or selection
        /// change repaints pnlShow; while false, such changes cause no repaint through those
        /// handlers.
        /// </summary>
        private bool isRefresh = true;
        /// <summary>
        /// Worker thread that runs DoQuery. It is marked as a background thread so it cannot keep
        /// the process alive after the form closes.
        /// </summary>
        private Thread thread = null;
        /// <summary>
        /// Modal wait form shown during the style query; CloseWait closes it from the worker's
        /// finally block.
        /// </summary>
        private FrmWait frmWait = null;
        private BizCookroomManage bizCookroom = new BizCookroomManage();
        private bi_printinfoParam printInfo = null;                 //要修改的打印格式信息
        private BizConfig bizconfig = new BizConfig();
        private bool finish = false;
        private IContainer components = null;
        DateTime startTime;
        public FrmPosStyleSet()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Lets the user drag the form by its title panel. Any exception from the native calls is
        /// swallowed so a failed drag never breaks the form.
        /// </summary>
        private void pnlTitle_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                //实现窗口随鼠标移动的效果
                ReleaseCapture();//释放鼠标
                SendMessage(this.Handle, WM_SYSCOMMAND, SC_MOVE + HTCAPTION, 0);//拖动窗体
            }
            catch (Exception)
            {
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Maps the paper size text to upLineCount: "58mm" gives 32, "76mm" gives 40, and any other
        /// text, including an empty one, gives 42. A value outside the control's Minimum and
        /// Maximum would throw ArgumentOutOfRangeException.
        /// </summary>
        private void cmbPaperSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbPaperSize.Text == "58mm")
            {
                upLineCount.Value = 32;
            }
            else if (cmbPaperSize.Text == "76mm")
            {
                upLineCount.Value = 40;
            }
            else
            {
                upLineCount.Value = 42;
            }
        }

        /// <summary>
        /// Switches the editable fields by sheet type. Only direct children of panel5 with TabIndex
        /// above 128 are touched, and only those that are CheckBox or TextBoxEx, so combo boxes and
        /// nested controls keep their state. The end-time trio is set separately in both branches.
        /// </summary>
        private void cmbSheetType_SelectedIndexChanged(object sender, EventArgs e)
        {
           
            if (cmbSheetType.Text == "预打账单")
            {
                foreach (Control c in panel5.Controls)
                {
                    if (c.TabIndex > 128)
                    {
                        if (c is CheckBox)
                        {
                            (c as CheckBox).Enabled = false;

                        }
                        if (c is TextBoxEx)
                        {
                            (c as TextBoxEx).Enabled = false;
                        }
                    }
                }
                cbxEndTime.Enabled = false;
                txtEndTime.Enabled = false;
                cmbEndTime.Enabled = false;

                // Overwrites the user's label texts whenever 预打账单 is selected, so edits to these
                // two boxes are lost on that switch.
                txtReceivable.Text = "总金额";
                txtTitleName.Text = "预打账单";
                //设置隐藏的打印模块
                grpPrintControl.Visible = false;
            }
            else
            {
                // Re-enables exactly the set the other branch disables, so switching away from
                // 预打账单 restores those fields.
                foreach (Control c in panel5.Controls)
                {
                    if (c.TabIndex > 128)
                    {
                        if (c is CheckBox)
                        {
                            (c as CheckBox).Enabled = true;
                        }
                        if (c is TextBoxEx)
                        {
                            (c as TextBoxEx).Enabled = true;
                        }
                    }
                }
                cbxEndTime.Enabled = true;
                txtEndTime.Enabled = true;
                cmbEndTime.Enabled = true;

                txtReceivable.Text = "应收总金额";

                //设置显示打印模块
                grpPrintControl.Visible = true;
            }
        }

        /// <summary>
        /// The order of steps matters: defaults are set, print_no is fetched before the grid loads,
        /// preview handlers are attached only after loading, and a final repaint shows the finished
        /// defaults.
        /// </summary>
        private void FrmPosStyleSet_Load(object sender, EventArgs e)
        {
            // Sets each ComboBox directly in panel2 to its second item, which needs at least two
            // items or it throws. This runs before ZCControl subscribes the preview handler, so
            // these changes cause no repaint through it.
            foreach (var retu in panel2.Controls)
            {
                if (retu is ComboBox)
                {
                    (retu as ComboBox).SelectedIndex = 1;
                }
            }
            this.cmbDetail.SelectedIndex = 1;
            this.cmbBottom.SelectedIndex = 1;

           
            // Must run before BindPrintStyle, because GetPrintStyle compares each row's print
            // number with print_no.
            BandPrint_no();
            // Does not return until the wait form closes, so the grid is filled by the time the
            // handlers are attached.
            BindPrintStyle();

            // Handlers are added here, after the defaults above, so the earlier index changes do
            // not each trigger a repaint.
            ZCControl(pnlDetailPrint);

            cmbSheetType.SelectedIndex = 0;
            
            cmbPaperSize.SelectedIndex = 0;
            // One explicit repaint so the preview matches the final defaults.
            pnlShow.Refresh();
        }
        
        //设置所有子控件支持预览控件
        private void ZCControl(Control con)
        {
            // A null root is ignored. Check boxes and combo boxes get a handler and are not
            // searched further; any other control with children is searched recursively, so
            // containers at any depth are covered.
            if (con != null)
            {
                foreach (Control c in con.Controls)
                {
                    if (c is CheckBox)
                    {
                        (c as CheckBox).CheckedChanged += new EventHandler(cbx_CheckedChanged);
                    }
                    else if (c is ComboBox)
                    {
                        (c as ComboBox).SelectedIndexChanged += new EventHandler(cmb_SelectedIndexChanged);
                    }
                    else if (c.Controls.Count > 0)
                    {
                        // Each call adds handlers again, so running this twice on the same tree
                        // would repaint twice per change.
                        ZCControl(c);
                    }
                }
            }
        }

        /// <summary>
        /// Shared by every check box found by ZCControl; sender is not used, so any change repaints
        /// the whole preview.
        /// </summary>
        private void cbx_CheckedChanged(Object sender, EventArgs e)
        {
            if (isRefresh)
            {
                pnlShow.Refresh();
            }
        }

        /// <summary>
        /// Shared by every combo box found by ZCControl, with the same isRefresh gate as the check
        /// box handler.
        /// </summary>
        private void cmb_SelectedIndexChanged(Object sender, EventArgs e)
        {
          
                if (isRefresh)
                {
                    pnlShow.Refresh();
                }
            

        }

        private void BandPrint_no()
        {
            // Keeps the number in print_no as well as in the text box, so later row matching does
            // not depend on what the user types.
            print_no = BizCookroomManage.GetPrintNo().printNo;
            txtPrintNo.Text = print_no;
        }

        /// <summary>
        /// Shows the wait form modally while DoQuery runs. ShowDialog runs a nested message loop on
        /// the UI thread, which lets the worker's Invoke call be processed while this method is
        /// still blocked. Starting the thread from Shown means the query begins only once the form
        /// is visible. Errors in setting this up are logged, not rethrown.
        /// </summary>
        private void BindPrintStyle()
        {
            
            try
            {
                // frmWait is assigned before the worker exists, and the worker starts only once
                // the wait form is shown, so CloseWait always finds an open form to close.
                frmWait = new FrmWait("");
                thread = new Thread(() =>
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
        /// Called from the worker thread in DoQuery's finally block, so it runs whether the query
        /// succeeds or fails.
        /// </summary>
        private void CloseWait()
        {
            // With no wait form nothing is closed.
            if (frmWait == null) return;
            frmWait.CloseFrm();
        }
        /// <summary>
        /// Runs on the worker thread and queries print styles by SysParam.softId and
        /// SysParam.BranchNo. A null list leaves the grid as it was.
        /// </summary>
        private void DoQuery()
        {
            try
            {
                bi_printinfoParam param = new bi_printinfoParam();
                param.softid = SysParam.softId;
                param.branch_jg = SysParam.BranchNo;

                var cookLst = BizCookroomManage.SelectPrintStyle(param);
                if (cookLst != null)
                {
                    // DataGridView must be changed on the thread that created it, so the fill is
                    // marshalled with Invoke. Invoke waits until GetPrintStyle finishes, so the
                    // wait form closes only after the grid is filled.
                    if (dgvList.InvokeRequired)
                        dgvList.Invoke(new ThreadStart(delegate { GetPrintStyle(cookLst); }));
                    else
                        GetPrintStyle(cookLst);
                }
            }
            catch (Exception ex)
            {
                // Query or marshalling errors are logged. The finally block below still closes the
                // wait form, so the modal loop in BindPrintStyle always ends.
                Log.WriteLog(this.GetType(), ex);
            }
            finally
            {
                CloseWait();
            }
        }

        /// <summary>
        /// Rebuilds dgvList from the list on the UI thread, keeping only styles whose print_style
        /// string equals the BILL or RESULT enum value as text. Each kept row stores its
        /// bi_printinfoParam in Tag so later code can get the full record back.
        /// </summary>
        private void GetPrintStyle(List<bi_printinfoParam> cookLst)
        {

            try
            {
                // Clearing first means a reload replaces the rows instead of adding to them.
                if (dgvList.Rows!=null)
                    dgvList.Rows.Clear();

                foreach (bi_printinfoParam info in cookLst)
                {

                    if (info.print_style == ((int)PrintType.BILL).ToStringEx() || info.print_style == ((int)PrintType.RESULT).ToStringEx())
                    {
                        int iRow = dgvList.Rows.Add();
                        dgvList.Rows[iRow].Cells["ColPrintID"].Value = info.print_no;
                        dgvList.Rows[iRow].Cells["ColPrintName"].Value = info.print_name;
                        dgvList.Rows[iRow].Cells["ColPrintStyle"].Value = BizPrintType.GetDesc(info.print_style.ToIntEx());
                        dgvList.Rows[iRow].Cells["ColPrintStyleNo"].Value = info.print_style;
                        dgvList.Rows[iRow].Cells["ColPrintContent"].Value = info.print_text;
                        dgvList.Rows[iRow].Cells["ColPrintType"].Value = info.print_type;
                        dgvList.Rows[iRow].Cells["ColPrintLen"].Value = info.print_len;
                        dgvList.Rows[iRow].Cells["ColStatus"].Value = info.print_status;

                        dgvList.Rows[iRow].Tag = info;

                        // If no kept row matches print_no, no row is selected here and printInfo
                        // keeps its previous value, which is null on the first load.
                        if (info.print_no == print_no)
                        {
                            dgvList.Rows[iRow].Selected = true;
                            printInfo = (bi_printinfoParam)dgvList.Rows[iRow].Tag;
                        }
                    }
                }
                // Numbers the row headers in order over the kept rows only. For example, a list of
                // five styles of which three are BILL or RESULT gets headers 1, 2 and 3.
                int index = 1;
                foreach (DataGridViewRow row in dgvList.Rows)
                {
                    row.HeaderCell.Value = index.ToStringEx();
                    index++;
                }
                
            }
            catch (Exception ex)
            {
                // An exception part-way through is logged and the rows already added stay in the
                // grid.
                Log.WriteLog(this.GetType(), ex);
            }
        }


    }
}
