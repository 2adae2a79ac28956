/*
 * A settings form shows one of ten option panels at a time, chosen by the side buttons. On load it
 * reads the live PosConfig instance, reads a second copy from Config.xml, and reads SelOption.xml.
 * It then connects the child panels' buttons and fields to handlers on this form and calls the
 * loaders in a fixed order. The printer section runs through SelPrintPost: it refills the printer
 * and port lists for the chosen PrintMode and calls ShowPrintStyle to move the rows that depend on
 * that mode. Every navigation handler hides the other nine panels and then shows its own.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Printing;
using System.Windows.Forms;
using MILELOR.Food.POS.BLL;
using MILELOR.Food.POS.Device;
using MILELOR.Food.Model;
using MILELOR.Food.POS.Pay;
using MILELOR.Food.Model.PrintModel;
using MILELOR.Utility;
using MILELOR.Food.ControlEx;
using MILELOR.Food.POS.Base.Setup;
using MILELOR.Food.Tools;

namespace MILELOR.Food.POS.Base
{
    public partial class FrmSetupNew : FormBase
    {

        #region 成员变量
        private BizConfig bizconfig = new BizConfig();
        /// <summary>
        /// Stays null until Load takes it from PosConfig.PosInstance. SelPrintPost, PrintList and
        /// the first ShowPrintStyle call all read PrintSetup from it, so they can only run after
        /// Load.
        /// </summary>
        private PosConfig posConfig = null;
        /// <summary>
        /// A separate copy read from Config.xml. Check normalises it and adSetup is given a
        /// default, so later code can use it without a null test.
        /// </summary>
        private PosConfig OriginalposConfig = null;
        private SelOption seloption;
        private BizBranch bizBranch = new BizBranch();
        /// <summary>
        /// Holds the print styles returned for this soft id and branch. Load narrows the list to
        /// rows whose print_style string is "14", "21" or "24".
        /// </summary>
        private List<bi_printinfoParam> listbi_print = new List<bi_printinfoParam>();
        private DateTime startTime;
        private BizPosMenu bizPosMenu = new BizPosMenu();
        private List<pos_menu_master> menulist = new List<pos_menu_master>();
        #endregion

        #region 控件
        private System.ComponentModel.IContainer components = null;
        private PanelEx panelEx2;
        private ButtonEx butDownload;
        private ButtonEx butUpload;
        private ButtonEx btnDownValidate;
        private ButtonEx btnCancel;
        private ButtonEx btnSave;
        private PanelEx pnlMenu;
        private BtnState btnPayTypeSet;
        private BtnState btnSetItemCls;
        private BtnState btnMoneyBox;
        private Label label31;
        private BtnState btnElebalance;
        private BtnState btnDesignBarcodePrint;
        private BtnState btnBarcodePrint;
        private Label label2;
        private BtnState btnPrintStyle;
        private BtnState btnPrintSetup;
        private Label label1;
        private BtnState btnItemSet;
        private BtnState btnGG;
        private BtnState btnUI;
        private BtnState btnSetup;
        private PanelEx panelEx3;
        private PanelEx pnlMain;
        private pnlSystemSet pnlSystemSet1;
        private pnlUiSet pnlUiSet1;
        private pnlDisplsySet pnlDisplsySet1;
        private pnlItemSet pnlItemSet1;
        private pnlPrintSetup pnlPrintSetup1;
        private pnlPrintStyle pnlPrintStyle1;
        private pnlBarcodePrint pnlBarcodePrint1;
        private pnlElebalance pnlElebalance1;
        private pnlMoneyBox pnlMoneyBox1;
        private pnlPayTypeSet pnlPayTypeSet1;
        #endregion

        public FrmSetupNew()
        {
            InitializeComponent();
        }
        FrmWait frmWait = null;
        bool finish = false;

        /// <summary>
        /// The whole load is one try block. If any step throws, the exception is logged and every
        /// later step is skipped, so the form can open with only some panels filled.
        /// </summary>
        private void FrmSetupNew_Load(object sender, EventArgs e)
        {
            try
            {
                // This runs before posConfig is taken from PosInstance below.
                LoadSysLocalValue();
                bi_printinfoParam param = new bi_printinfoParam();
                param.softid = SysParam.softId;
                param.branch_jg = SysParam.BranchNo;
                listbi_print = Device.ThreadPrint.BizCookroomManage.SelectPrintStyle(param);
                // Skipping FindAll when the query returns null keeps the filter from being called
                // on a null list. An empty list is left as it is.
                if (listbi_print != null && listbi_print.Count > 0)
                {
                    // print_style is compared as a string, so each number is turned into text
                    // first. Example: a row with "21" is kept and a row with "22" is dropped.
                    listbi_print = listbi_print.FindAll(x => x.print_style == (14).ToStringEx() || x.print_style == (21).ToStringEx() || x.print_style == (24).ToStringEx());
                }
                posConfig = MILELOR.Food.Model.PosConfig.PosInstance;
                // Check takes the loaded object by ref, so it can replace it as well as change its
                // fields.
                OriginalposConfig = Xml.LoadCoinfig<PosConfig>("Config.xml");
                MILELOR.Food.Model.PosConfig.Check(ref OriginalposConfig);
                if (OriginalposConfig.adSetup == null)
                {
                    OriginalposConfig.adSetup = new MILELOR.Food.Model.ADSetup();
                }
                seloption = Xml.LoadCoinfig<SelOption>("SelOption.xml");

                // Subscriptions are made here, after InitializeComponent has built the child
                // panels, because the panels expose their own controls and this form supplies the
                // handlers.
                pnlPayTypeSet1.LstView.MouseDoubleClick += new MouseEventHandler(LstView_MouseDoubleClick);
                pnlPayTypeSet1.btnDelLstView.Click += new EventHandler(btnDelLstView_Click);
                pnlPayTypeSet1.btnDelAllLstView.Click += new EventHandler(btnDelAllLstView_Click);

                pnlPayTypeSet1.LstAll.MouseDoubleClick += new MouseEventHandler(LstAll_MouseDoubleClick);
                pnlPayTypeSet1.btnAddLstView.Click += new EventHandler(btnAddLstView_Click);
                pnlPayTypeSet1.btnAddAllLstView.Click += new EventHandler(btnAddAllLstView_Click);
                pnlPayTypeSet1.btnUp.Click += new EventHandler(btnUp_Click);
                pnlPayTypeSet1.btnDown.Click += new EventHandler(btnDown_Click);
                pnlPayTypeSet1.btnChangeOld.Click += new EventHandler(btnChangeOld_Click);
                pnlPayTypeSet1.btnSetHotKey.Click += new EventHandler(btnSetHotKey_Click);


                pnlPrintSetup1.btnIsPrint.Click += new EventHandler(btnIsPrint_Click);
                pnlPrintSetup1.pnlPrint1.btnLptPrint.Click += new EventHandler(btnLptPrint_Click);
                pnlPrintSetup1.pnlPrint1.btnComPrint.Click += new EventHandler(btnComPrint_Click);
                pnlPrintSetup1.pnlPrint1.bntIpPrint.Click += new EventHandler(bntIpPrint_Click);
                pnlPrintSetup1.pnlPrint1.btnDrivePrint.Click += new EventHandler(btnDrivePrint_Click);
                pnlPrintSetup1.pnlPrint1.btnNonePrint.Click += new EventHandler(btnNonePrint_Click);
                pnlPrintSetup1.pnlPrint1.btnCutPaper.Click += new EventHandler(btnCutPaper_Click);
                pnlPrintSetup1.pnlPrint1.txtPostName.Click += new EventHandler(txtPostName_Click);

                pnlBarcodePrint1.btnLabelPreView.Click += new EventHandler(btnLabelPreView_Click);
                pnlBarcodePrint1.btnLabelDesign.Click += new EventHandler(btnLabelDesign_Click);
                pnlBarcodePrint1.btnLabelNonePrint.Click += new EventHandler(btnLabelNonePrint_Click);
                pnlBarcodePrint1.btnLabelDrivePrint.Click += new EventHandler(btnLabelDrivePrint_Click);

                pnlSystemSet1.cmbSelMenu.SelectedIndexChanged += new EventHandler(cmbSelMenu_SelectedIndexChanged);
                pnlSystemSet1.btnIsPosMenu.Click += new EventHandler(btnIsPosMenu_Click);
                pnlSystemSet1.rdoSnack.Click += new EventHandler(rdoSnack_Click);
                pnlSystemSet1.rdoDinner.Click += new EventHandler(rdoDinner_Click);
                pnlSystemSet1.rdoMilkTea.Click += new EventHandler(rdoMilkTea_Click);
                pnlSystemSet1.butNUM.Click += new EventHandler(butNUM_Click);
                pnlSystemSet1.btnInitMachine.Click += new EventHandler(btnInitMachine_Click);
                pnlSystemSet1.cbxBar.CheckedChanged += new EventHandler(cbxBar_CheckedChanged);

                pnlElebalance1.lblSelDveScale.Click += new EventHandler(lblSelDveScale_Click);
                pnlElebalance1.cmProt.TextChanged += new EventHandler(cmProt_TextChanged);
                pnlElebalance1.cmbBaudRate.TextChanged += new EventHandler(cmbBaudRate_TextChanged);

                pnlUiSet1.txtDeskRow.TextChanged += new EventHandler(txtDeskRow_TextChanged);
                // The refresh box is handled by textBoxEx4_TextChanged. The handler's name does
                // not match the control's name.
                pnlUiSet1.txtRefresh.TextChanged += new EventHandler(textBoxEx4_TextChanged);
                pnlUiSet1.buttonForImage1.Click += new EventHandler(buttonForImage1_Click);
                pnlUiSet1.buttonForImage3.Click += new EventHandler(buttonForImage3_Click);
                pnlUiSet1.buttonForImage2.Click += new EventHandler(buttonForImage2_Click);
                pnlUiSet1.buttonForImage4.Click += new EventHandler(buttonForImage4_Click);
                pnlUiSet1.buttonForImage5.Click += new EventHandler(buttonForImage5_Click);
                pnlUiSet1.btnSetDeskFont.Click += new EventHandler(btnSetDeskFont_Click);
                pnlUiSet1.buttonEx1.Click += new EventHandler(buttonEx1_Click);

                pnlMoneyBox1.btnMoneyBoxTest.Click += new EventHandler(btnMoneyBoxTest_Click);
                pnlMoneyBox1.btnIsOnlinePrint.Click += new EventHandler(btnIsOnlinePrint_Click);
                // The money-box panel's buttonForImage1 goes to buttonForImage6_Click. This keeps
                // it apart from the UI panel's buttonForImage1, which goes to
                // buttonForImage1_Click.
                pnlMoneyBox1.buttonForImage1.Click += new EventHandler(buttonForImage6_Click);

                pnlDisplsySet1.btnImgDate.Click += new EventHandler(btnImgDate_Click);
                pnlDisplsySet1.butPicUrl.Click += new EventHandler(butPicUrl_Click);

                pnlPrintStyle1.btnBig.Click += new EventHandler(btnBig_Click);
                pnlPrintStyle1.btnMid.Click += new EventHandler(btnMid_Click);
                pnlPrintStyle1.btnSmall.Click += new EventHandler(btnSmall_Click);
                pnlPrintStyle1.btnDeskCode.Click += new EventHandler(btnDeskCode_Click);
                pnlPrintStyle1.btnCode.Click += new EventHandler(btnCode_Click);


                // The loaders run after all handlers are attached. Any TextChanged, CheckedChanged
                // or SelectedIndexChanged raised while they fill controls therefore reaches the
                // handlers above.
                LoadPayType();
                LoadTDPrint();
                LoadPrintStyle();
                LoadPrintSetup();
                SetUISetup();
                LoadElebalance();
                LoadBarcodePrint();
                LoadMoneyBox();
                // GetGridStyle empties both pay-type lists, and it runs after LoadPayType.
                GetGridStyle();

                // The saved PrintType is passed by its string name. ShowPrintStyle matches that
                // name against the PrintMode names, so a name that matches none leaves the rows
                // where the designer put them.
                ShowPrintStyle(posConfig.PrintSetup.PrintType.ToString());
                // grpPrintType moves up to groupBoxEx5's top and grows by groupBoxEx5's height, so
                // it takes over that area as well. The height is added, not assigned, so each load
                // grows it again.
                pnlPrintSetup1.pnlPrint1.grpPrintType.Top = pnlPrintSetup1.groupBoxEx5.Top;
                pnlPrintSetup1.pnlPrint1.grpPrintType.Height += pnlPrintSetup1.groupBoxEx5.Height;
                // The download-validate button appears only when the stored tx_pay value reads
                // exactly "1". Otherwise it keeps its designer visibility.
                if (BizSystem.GetValue("tx_pay", false).ToStringEx() == "1")
                {
                    this.btnDownValidate.Visible = true;
                }
            }
            catch (Exception ex)
            {
                // Errors are logged under this form's type and the dialog stays open.
                Log.WriteLog(this.GetType(), ex);
            }

        }

        /// <summary>
        /// 选择打印机明型
        /// </summary>
        /// <param name="option"></param>
        private void SelPrintPost(PrintMode option, int selIndex = 0)
        {

            // The list and its text are cleared first so entries from the previous mode do not
            // remain. The caption is reset to printer name, and only the Net case changes it to
            // address.
            pnlPrintSetup1.pnlPrint1.cmbPrintList.Items.Clear();
            pnlPrintSetup1.pnlPrint1.cmbPrintList.Text = "";
            ShowPrintStyle(option.ToString());
            pnlPrintSetup1.pnlPrint1.label7.Text = "打印机名称：";
            switch (option)
            {
                // The list was already cleared above, so None leaves it empty.
                case PrintMode.None:
                    pnlPrintSetup1.pnlPrint1.cmbPrintList.Items.Clear();
                    break;
                // Driver mode fills the list from the printers installed on this machine.
                case PrintMode.Driver:
                    PrintList();
                    break;
                // In Net mode the printer list holds the saved IP. ShowPrintStyle has made it
                // editable (DropDown), so an address can be typed. The model box offers one sample
                // entry.
                case PrintMode.Net:
                    pnlPrintSetup1.pnlPrint1.cmbPrintModel1.Items.Clear();
                    pnlPrintSetup1.pnlPrint1.lblPrintModel.Text = "型号：";
                    pnlPrintSetup1.pnlPrint1.label7.Text = "打印机地址：";
                    pnlPrintSetup1.pnlPrint1.cmbPrintModel1.Items.Add("示例 TP325-L");
                    pnlPrintSetup1.pnlPrint1.cmbPrintList.Text = posConfig.PrintSetup.PrintIP;
                    // When no cut command is saved, a default command string is shown in the box.
                    pnlPrintSetup1.pnlPrint1.txtCutPaper.Text = posConfig.PrintSetup.CutCmd == null ? "0x1d, 0x56, 0x42, 0x00" : posConfig.PrintSetup.CutCmd;
                    pnlPrintSetup1.pnlPrint1.cmbPrintModel1.Text = posConfig.PrintSetup.PrinterMold;
                    break;
                // The Tag records which saved field txtPostName belongs to. The loop runs from 1
                // to 10 inclusive, offering LPT1 through LPT10.
                case PrintMode.Lpt:
                    pnlPrintSetup1.pnlPrint1.cmbPrintModel1.Items.Clear();
                    pnlPrintSetup1.pnlPrint1.txtPostName.Tag = "LptPost";
                    pnlPrintSetup1.pnlPrint1.lblPrintModel.Text = "端口：";
                    for (int i = 1; i <= 10; i++)
                    {
                        pnlPrintSetup1.pnlPrint1.cmbPrintModel1.Items.Add("LPT" + i);
                    }

                    // A saved name or port that is null is shown as an empty string.
                    if (posConfig.PrintSetup != null)
                    {
                        pnlPrintSetup1.pnlPrint1.txtPostName.Text = posConfig.PrintSetup.LptPostName == null ? "" : posConfig.PrintSetup.LptPostName;
                        pnlPrintSetup1.pnlPrint1.cmbPrintModel1.Text = posConfig.PrintSetup.LptPost == null ? "" : posConfig.PrintSetup.LptPost;
                    }
                    break;
                // Same as the Lpt case, but for serial ports: the Tag is ComPost, COM1 through
                // COM10 are offered, and the saved COM name and port are shown.
                case PrintMode.Com:
                    pnlPrintSetup1.pnlPrint1.cmbPrintModel1.Items.Clear();
                    pnlPrintSetup1.pnlPrint1.txtPostName.Tag = "ComPost";
                    pnlPrintSetup1.pnlPrint1.lblPrintModel.Text = "端口：";
                    for (int i = 1; i <= 10; i++)
                    {
                        pnlPrintSetup1.pnlPrint1.cmbPrintModel1.Items.Add("COM" + i);
                    }
                    if (posConfig.PrintSetup != null)
                    {
                        pnlPrintSetup1.pnlPrint1.txtPostName.Text = posConfig.PrintSetup.ComPrintName == null ? "" : posConfig.PrintSetup.ComPrintName;
                        pnlPrintSetup1.pnlPrint1.cmbPrintModel1.Text = posConfig.PrintSetup.ComPrint == null ? "" : posConfig.PrintSetup.ComPrint;
                    }
                    break;
            }
        }
        /// <summary>
        /// Toggling the print switch shows or hides the whole print-settings area.
        /// </summary>
        private void btnIsPrint_Click(object sender, EventArgs e)
        {
            LoadPrintCtrlView();
        }

        /// <summary>
        /// 加载打印选项状态
        /// </summary>
        private void LoadPrintCtrlView()
        {
            // Both group boxes and each PanelEx in pnlPrint1.Controls follow the switch's Checked
            // state. Controls holds only direct children, so PanelEx controls nested deeper are
            // not touched.
            pnlPrintSetup1.pnlPrint1.grpPrintType.Visible = pnlPrintSetup1.btnIsPrint.Checked;
            pnlPrintSetup1.pnlPrint1.grpPrintSetup.Visible = pnlPrintSetup1.btnIsPrint.Checked;
            foreach (Control item in pnlPrintSetup1.pnlPrint1.Controls)
            {
                if (item is PanelEx) item.Visible = pnlPrintSetup1.btnIsPrint.Checked;
            }
        }
        /// <summary>
        /// Each branch sets which rows are visible and then moves the tail-line row and the
        /// ticket-count row so they close up the space. No branch matches an unknown option string,
        /// so only Validate runs for it.
        /// </summary>
        private void ShowPrintStyle(string option)
        {
            try
            {
                // The tail row sits just below pnlLine plus the tail label's top margin. Its Y is
                // read back right after being set, so the ticket row uses the new position.
                // Example: pnlLine at Y 100, height 40 and margin 3 put the tail at 143. A tail
                // height of 20 puts the ticket label at 143 + 20 + 12 = 175.
                if (option.Equals(PrintMode.Net.ToString()))
                {
                    pnlPrintSetup1.pnlPrint1.pnlLine.Visible = true;
                    pnlPrintSetup1.pnlPrint1.lblPrintModel.Visible = true;
                    pnlPrintSetup1.pnlPrint1.cmbPrintModel1.Visible = true;
                    pnlPrintSetup1.pnlPrint1.btnCutPaper.Visible = true;
                    pnlPrintSetup1.pnlPrint1.txtPostName.Visible = false;
                    pnlPrintSetup1.pnlPrint1.cmbPrintList.Visible = true;
                    pnlPrintSetup1.pnlPrint1.cmbPrintList.DropDownStyle = ComboBoxStyle.DropDown;
                    pnlPrintSetup1.pnlPrint1.lblPrintTail.Top = pnlPrintSetup1.pnlPrint1.pnlLine.Location.Y + pnlPrintSetup1.pnlPrint1.pnlLine.Height + pnlPrintSetup1.pnlPrint1.lblPrintTail.Margin.Top;
                    pnlPrintSetup1.pnlPrint1.numPrintLine.Top = pnlPrintSetup1.pnlPrint1.pnlLine.Location.Y + pnlPrintSetup1.pnlPrint1.pnlLine.Height + pnlPrintSetup1.pnlPrint1.lblPrintTail.Margin.Top;
                    pnlPrintSetup1.pnlPrint1.lblPrintTicket.Top = pnlPrintSetup1.pnlPrint1.lblPrintTail.Location.Y + pnlPrintSetup1.pnlPrint1.lblPrintTail.Height + pnlPrintSetup1.pnlPrint1.lblPrintTail.Margin.Top * 4;
                    pnlPrintSetup1.pnlPrint1.numPrintNum.Top = pnlPrintSetup1.pnlPrint1.lblPrintTail.Location.Y + pnlPrintSetup1.pnlPrint1.lblPrintTail.Height + pnlPrintSetup1.pnlPrint1.lblPrintTail.Margin.Top * 4;
                }
                else if (option.Equals(PrintMode.Driver.ToString()) || option.Equals(PrintMode.None.ToString()))
                {
                    pnlPrintSetup1.pnlPrint1.pnlLine.Visible = false;
                    pnlPrintSetup1.pnlPrint1.lblPrintModel.Visible = false;
                    pnlPrintSetup1.pnlPrint1.cmbPrintModel1.Visible = false;
                    pnlPrintSetup1.pnlPrint1.txtPostName.Visible = false;
                    pnlPrintSetup1.pnlPrint1.cmbPrintList.Visible = true;
                    pnlPrintSetup1.pnlPrint1.cmbPrintList.DropDownStyle = ComboBoxStyle.DropDownList;
                    pnlPrintSetup1.pnlPrint1.lblPrintTail.Top = pnlPrintSetup1.pnlPrint1.lblPrintModel.Location.Y;
                    pnlPrintSetup1.pnlPrint1.numPrintLine.Top = pnlPrintSetup1.pnlPrint1.cmbPrintModel1.Location.Y;
                    pnlPrintSetup1.pnlPrint1.lblPrintTicket.Top = pnlPrintSetup1.pnlPrint1.lblPrintTail.Location.Y + pnlPrintSetup1.pnlPrint1.lblPrintTail.Height + pnlPrintSetup1.pnlPrint1.lblPrintTail.Margin.Top * 5;
                    pnlPrintSetup1.pnlPrint1.numPrintNum.Top = pnlPrintSetup1.pnlPrint1.numPrintLine.Location.Y + pnlPrintSetup1.pnlPrint1.numPrintLine.Height + pnlPrintSetup1.pnlPrint1.lblPrintTail.Margin.Top;
                }
                else if (option.Equals(PrintMode.Lpt.ToString()) || option.Equals(PrintMode.Com.ToString()))
                {
                    pnlPrintSetup1.pnlPrint1.pnlLine.Visible = false;
                    pnlPrintSetup1.pnlPrint1.lblPrintModel.Visible = true;
                    pnlPrintSetup1.pnlPrint1.cmbPrintModel1.Visible = true;
                    pnlPrintSetup1.pnlPrint1.txtPostName.Visible = true;
                    pnlPrintSetup1.pnlPrint1.cmbPrintList.Visible = false;
                    pnlPrintSetup1.pnlPrint1.lblPrintTail.Top = pnlPrintSetup1.pnlPrint1.lblPrintModel.Location.Y + pnlPrintSetup1.pnlPrint1.lblPrintModel.Height + 15;
                    pnlPrintSetup1.pnlPrint1.numPrintLine.Top = pnlPrintSetup1.pnlPrint1.lblPrintModel.Location.Y + pnlPrintSetup1.pnlPrint1.lblPrintModel.Height + 15;
                    pnlPrintSetup1.pnlPrint1.lblPrintTicket.Top = pnlPrintSetup1.pnlPrint1.lblPrintTail.Location.Y + pnlPrintSetup1.pnlPrint1.lblPrintTail.Height + pnlPrintSetup1.pnlPrint1.lblPrintTail.Margin.Top * 5;
                    pnlPrintSetup1.pnlPrint1.numPrintNum.Top = pnlPrintSetup1.pnlPrint1.numPrintLine.Location.Y + pnlPrintSetup1.pnlPrint1.numPrintLine.Height + pnlPrintSetup1.pnlPrint1.lblPrintTail.Margin.Top;

                }
                pnlPrintSetup1.pnlPrint1.Validate();
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }
        /// <summary>
        /// The list is filled from PrinterSettings.InstalledPrinters, and the saved PrinterName is
        /// then put into the combo text.
        /// </summary>
        private void PrintList()
        {
            try
            {
                pnlPrintSetup1.pnlPrint1.cmbPrintList.Items.Clear();
                foreach (string s in PrinterSettings.InstalledPrinters)
                {
                    pnlPrintSetup1.pnlPrint1.cmbPrintList.Items.Add(s);
                }
                pnlPrintSetup1.pnlPrint1.cmbPrintList.Text = posConfig.PrintSetup.PrinterName;
            }
            catch (Exception ex)
            {
                // Failures here are logged under FrmSetup's type rather than this form's.
                Log.WriteLog(typeof(FrmSetup), ex);
            }
        }

        /// <summary>
        /// Each print-mode button calls SelPrintPost with its matching PrintMode and the default
        /// selIndex.
        /// </summary>
        private void btnLptPrint_Click(object sender, EventArgs e)
        {
            SelPrintPost(PrintMode.Lpt);
        }

        private void btnComPrint_Click(object sender, EventArgs e)
        {
            SelPrintPost(PrintMode.Com);
        }

        private void bntIpPrint_Click(object sender, EventArgs e)
        {
            SelPrintPost(PrintMode.Net);
        }

        private void btnDrivePrint_Click(object sender, EventArgs e)
        {
            SelPrintPost(PrintMode.Driver);
        }

        private void btnNonePrint_Click(object sender, EventArgs e)
        {
            SelPrintPost(PrintMode.None);
        }

        /// <summary>
        /// Empties both the selected and the available pay-type lists.
        /// </summary>
        private void GetGridStyle()
        {
            pnlPayTypeSet1.LstView.Items.Clear();
            pnlPayTypeSet1.LstAll.Items.Clear();
        }
        /// <summary>
        /// Every navigation handler sets the other nine panels' Visible to false and then its own
        /// to true. A new panel must be hidden in each of these handlers, or it will stay on top of
        /// the others.
        /// </summary>
        private void btnSetup_Click(object sender, EventArgs e)
        {
            pnlPayTypeSet1.Visible = false;
            pnlMoneyBox1.Visible = false;
            pnlElebalance1.Visible = false;
            pnlBarcodePrint1.Visible = false;
            pnlPrintStyle1.Visible = false;
            pnlItemSet1.Visible = false;
            pnlDisplsySet1.Visible = false;
            pnlUiSet1.Visible = false;
            pnlPrintSetup1.Visible = false;
            pnlSystemSet1.Visible = true;
        }

        private void btnUI_Click(object sender, EventArgs e)
        {
            pnlPayTypeSet1.Visible = false;
            pnlMoneyBox1.Visible = false;
            pnlElebalance1.Visible = false;
            pnlBarcodePrint1.Visible = false;
            pnlPrintStyle1.Visible = false;
            pnlItemSet1.Visible = false;
            pnlDisplsySet1.Visible = false;
            pnlSystemSet1.Visible = false;
            pnlPrintSetup1.Visible = false;
            pnlUiSet1.Visible = true;
        }

        /// <summary>
        /// This button shows the display panel pnlDisplsySet1.
        /// </summary>
        private void btnGG_Click(object sender, EventArgs e)
        {
            pnlPayTypeSet1.Visible = false;
            pnlMoneyBox1.Visible = false;
            pnlElebalance1.Visible = false;
            pnlBarcodePrint1.Visible = false;
            pnlPrintStyle1.Visible = false;
            pnlItemSet1.Visible = false;
            pnlUiSet1.Visible = false;
            pnlSystemSet1.Visible = false;
            pnlPrintSetup1.Visible = false;
            pnlDisplsySet1.Visible = true;
        }

        private void btnItemSet_Click(object sender, EventArgs e)
        {
            pnlPayTypeSet1.Visible = false;
            pnlMoneyBox1.Visible = false;
            pnlElebalance1.Visible = false;
            pnlBarcodePrint1.Visible = false;
            pnlPrintStyle1.Visible = false;
            pnlDisplsySet1.Visible = false;
            pnlUiSet1.Visible = false;
            pnlSystemSet1.Visible = false;
            pnlPrintSetup1.Visible = false;
            pnlItemSet1.Visible = true;
        }

        /// <summary>
        /// Besides switching panels, this handler calls LoadTDPrint again each time the panel is
        /// shown, as Load also did.
        /// </summary>
        private void btnPrintSetup_Click(object sender, EventArgs e)
        {
            pnlPayTypeSet1.Visible = false;
            pnlMoneyBox1.Visible = false;
            pnlElebalance1.Visible = false;
            pnlBarcodePrint1.Visible = false;
            pnlPrintStyle1.Visible = false;
            pnlItemSet1.Visible = false;
            pnlDisplsySet1.Visible = false;
            pnlUiSet1.Visible = false;
            pnlSystemSet1.Visible = false;
            pnlPrintSetup1.Visible = true;
            LoadTDPrint();
        }

        private void btnPrintStyle_Click(object sender, EventArgs e)
        {
            pnlPayTypeSet1.Visible = false;
            pnlMoneyBox1.Visible = false;
            pnlElebalance1.Visible = false;
            pnlBarcodePrint1.Visible = false;
            pnlPrintSetup1.Visible = false;
            pnlItemSet1.Visible = false;
            pnlDisplsySet1.Visible = false;
            pnlUiSet1.Visible = false;
            pnlSystemSet1.Visible = false;
            pnlPrintStyle1.Visible = true;
        }

        private void btnBarcodePrint_Click(object sender, EventArgs e)
        {
            pnlPayTypeSet1.Visible = false;
            pnlMoneyBox1.Visible = false;
            pnlElebalance1.Visible = false;
            pnlPrintStyle1.Visible = false;
            pnlPrintSetup1.Visible = false;
            pnlItemSet1.Visible = false;
            pnlDisplsySet1.Visible = false;
            pnlUiSet1.Visible = false;
            pnlSystemSet1.Visible = false;
            pnlBarcodePrint1.Visible = true;
        }

        /// <summary>
        /// The barcode designer opens as a modal dialog. The using block disposes it once it
        /// closes, and no panel changes.
        /// </summary>
        private void btnDesignBarcodePrint_Click(object sender, EventArgs e)
        {
            using (FrmPrintbarCode frmPrint = new FrmPrintbarCode())
            {
                frmPrint.ShowDialog();
            }
        }

        private void btnElebalance_Click(object sender, EventArgs e)
        {
            pnlPayTypeSet1.Visible = false;
            pnlMoneyBox1.Visible = false;
            pnlBarcodePrint1.Visible = false;
            pnlPrintStyle1.Visible = false;
            pnlPrintSetup1.Visible = false;
            pnlItemSet1.Visible = false;
            pnlDisplsySet1.Visible = false;
            pnlUiSet1.Visible = false;
            pnlSystemSet1.Visible = false;
            pnlElebalance1.Visible = true;
        }

        private void btnMoneyBox_Click(object sender, EventArgs e)
        {
            pnlPayTypeSet1.Visible = false;
            pnlElebalance1.Visible = false;
            pnlBarcodePrint1.Visible = false;
            pnlPrintStyle1.Visible = false;
            pnlPrintSetup1.Visible = false;
            pnlItemSet1.Visible = false;
            pnlDisplsySet1.Visible = false;
            pnlUiSet1.Visible = false;
            pnlSystemSet1.Visible = false;
            pnlMoneyBox1.Visible = true;
        }

        /// <summary>
        /// The item-class dialog is modal and is disposed after it closes. The panels are left as
        /// they were.
        /// </summary>
        private void btnSetItemCls_Click(object sender, EventArgs e)
        {
            using (FrmSetItemCls frm = new FrmSetItemCls())
            {
                frm.ShowDialog();
            }
        }

        /// <summary>
        /// The pay-type panel is shown last, after the other nine are hidden.
        /// </summary>
        private void btnPayTypeSet_Click(object sender, EventArgs e)
        {
            pnlMoneyBox1.Visible = false;
            pnlElebalance1.Visible = false;
            pnlBarcodePrint1.Visible = false;
            pnlPrintStyle1.Visible = false;
            pnlPrintSetup1.Visible = false;
            pnlItemSet1.Visible = false;
            pnlDisplsySet1.Visible = false;
            pnlUiSet1.Visible = false;
            pnlSystemSet1.Visible = false;
            pnlPayTypeSet1.Visible = true;
        }

    }
}
