/*
 * Holds the state of a settings form for the point-of-sale program, derived from FormBase. The
 * form is built from one TabControlEx with tab pages for UI, display, system, print setup, print
 * style, barcode printing, electronic balance, items, money box and payment types, each filled
 * with custom Ex controls and some standard Windows Forms controls. Alongside the controls it
 * keeps business-layer helpers for configuration, branch and POS menu data, two PosConfig
 * references that both start null, lists for print info and menu masters, and a few flags. Field
 * initializers run first, then the constructor calls InitializeComponent, so the helpers and lists
 * exist before any control is touched.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MILELOR.Food.ControlEx;
using MILELOR.Food.Model;
using MILELOR.Food.POS.BLL;
using System.Drawing.Text;
using MILELOR.Food.Model.PrintModel;
using System.Media;
using MILELOR.Food.POS.Pay;

namespace MILELOR.Food.POS.Base
{
    public partial class FrmSetup : FormBase
    {
        private SelOption seloption;//选择项
        /// <summary>
        /// Created by a field initializer, so each form instance gets its own BizConfig, and it
        /// exists before the constructor body runs.
        /// </summary>
        BizConfig bizconfig = new BizConfig();
        /// <summary>
        /// Starts null; code that reads it before it is assigned must handle null.
        /// </summary>
        PosConfig posConfig = null;
        /// <summary>
        /// A separate reference from posConfig that also starts null; keeping two fields lets the
        /// form hold two PosConfig objects at once.
        /// </summary>
        PosConfig OriginalposConfig = null;
        /// <summary>
        /// Created at field initialization like the other business-layer helpers, so it can be used
        /// from the constructor onward.
        /// </summary>
        BizBranch bizBranch = new BizBranch();
        /// <summary>
        /// Starts as an empty list rather than null, so it can be enumerated or appended to without
        /// a null check.
        /// </summary>
        List<bi_printinfoParam> listbi_print = new List<bi_printinfoParam>();
        /// <summary>
        /// Per-form POS menu helper, created together with the other field initializers before the
        /// constructor body.
        /// </summary>
        BizPosMenu bizPosMenu = new BizPosMenu();
        /// <summary>
        /// Starts empty rather than null; an empty list means no menu masters are held yet.
        /// </summary>
        List<pos_menu_master> menulist = new List<pos_menu_master>();
        /// <summary>
        /// Captured when the form object is constructed, because field initializers run during `new
        /// FrmSetup()`. It does not record when the form is shown, so any wait between creating and
        /// showing the form is included in it.
        /// </summary>
        private DateTime startTime = DateTime.Now;
        /// <summary>
        /// Null until a wait form is assigned; code that closes or shows it must check for null
        /// first.
        /// </summary>
        private FrmWait frmWait = null;
        /// <summary>
        /// Defaults to false and nothing in this file sets it, so it reads false unless other code
        /// changes it.
        /// </summary>
        private bool finish = false;
        /// <summary>
        /// Starts null; in the usual Windows Forms pattern this container collects components that
        /// have to be disposed along with the form.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// This and every control field below are declared without an initializer, so each holds
        /// null until something assigns it. Using any of them before the constructor's
        /// InitializeComponent call has run would throw a NullReferenceException.
        /// </summary>
        private TabControlEx tabCtrlSetup;
        private TabPage tabUiSet;
        private TabPage tabDisplsySet;
        private BtnState btnUI;
        private PanelEx pnlMenu;
        private TextBoxEx txtDeskRow;
        private GroupBoxEx grpDesk;
        private LabelEx labelEx1;
        private LabelEx labelEx2;
        private LabelEx labelEx3;
        private TextBoxEx txtDeskCol;
        private GroupBoxEx grpItem;
        private LabelEx labelEx6;
        private LabelEx labelEx7;
        private LabelEx labelEx8;
        private TextBoxEx txtItemCol;
        private TextBoxEx txtItemRow;
        private GroupBoxEx grpDeskColor;
        private LabelEx labelEx9;
        private LabelEx labelEx10;
        private LabelEx labelEx11;
        private LabelEx labelEx12;
        private GroupBoxEx grpItemColor;
        private LabelEx labelEx14;
        private LabelEx labelEx16;
        private LabelEx labelEx18;
        private LabelEx labelEx13;
        private PanelEx panelEx2;
        private ButtonEx btnCancel;
        private ButtonEx btnSave;
        private PanelEx panelEx3;
        private GroupBoxEx groupBoxEx7;
        private CheckBoxEx cbxIsShowImg;
        private CheckBoxEx cbxIsDisplay;
        private BtnState btnGG;
        private TabPage tabSystemSet;
        private GroupBoxEx groupBoxEx6;
        private LabelEx labelEx4;
        private ComboBoxEx cmbSelStock;
        private GroupBoxEx groupBoxEx4;
        private CheckBoxEx cbxSize;
        private GroupBoxEx groupBoxEx8;
        private RadioButtonEx rdoMilkTea;
        private RadioButtonEx rdoSnack;
        private RadioButtonEx rdoDinner;
        private BtnState btnSetup;
        private TabPage tabPrintSetup;
        private TabPage tabPrintStyle;
        private GroupBoxEx groupBoxEx5;
        private BtnOnOff btnIsPrint;
        private LabelEx labelEx5;
        private GroupBoxEx grpPrintType;
        private GroupBoxEx grpPrintSetup;
        private BtnState btnNonePrint;
        private BtnState btnLptPrint;
        private BtnState btnComPrint;
        private BtnState btnDrivePrint;
        private BtnState bntIpPrint;
        /// <summary>
        /// A standard Windows Forms ComboBox rather than the ComboBoxEx type used elsewhere, so
        /// only members of the base ComboBox class are available on it.
        /// </summary>
        private ComboBox cmbPrintList;
        private Label label7;
        /// <summary>
        /// Declared public, unlike most fields here, so code outside this class can read or change
        /// this label and lblPrintTicket directly.
        /// </summary>
        public Label lblPrintTail;
        public Label lblPrintTicket;
        private NumerDownEx numPrintLine;
        private NumerDownEx numPrintNum;
        private GroupBoxEx groupBoxEx9;
        private PanelEx panelEx4;
        /// <summary>
        /// Public, like the following radio buttons and label, so other classes can reach these
        /// controls directly. Renaming or narrowing their access would break any such outside use.
        /// </summary>
        public ComboBox cmbPrintModel;
        public RadioButton rbt80;
        public RadioButton rbt58;
        public Label label3;
        private PanelEx panelEx5;
        private PanelEx panelEx6;
        private Label label20;
        private BtnOnOff ChkSubno;
        private NumerDownEx ndSubnowd;
        private PanelEx panelEx13;
        private PanelEx panelEx12;
        private NumerDownEx ndSumMoneyWd;
        private BtnOnOff ChkSumMoney;
        private Label label10;
        private PanelEx panelEx11;
        private NumerDownEx ndPrcWd;
        private BtnOnOff ChkPrc;
        private Label label9;
        private PanelEx panelEx10;
        private NumerDownEx ndUnitWd;
        private BtnOnOff ChkUnit;
        private Label label8;
        private PanelEx panelEx9;
        private NumerDownEx ndQtyWd;
        private BtnOnOff ChkQty;
        private Label label6;
        private PanelEx panelEx8;
        private NumerDownEx ndNameWd;
        private TextBoxEx textBoxEx1;
        private BtnOnOff ChkItemName;
        private Label label5;
        private PanelEx panelEx7;
        private NumerDownEx ndBarcodewd;
        private TextBoxEx txtValue;
        private BtnOnOff ChkBarcode;
        private Label label4;
        private NumerDownEx ndPageWd;
        private Label label11;
        private PanelEx panelEx14;
        private Label label14;
        private PanelEx panelEx18;
        private BtnOnOff btnDeskNo;
        private Label label18;
        private PanelEx pnlLocalIntegral;
        private BtnOnOff btnLocalIntegral;
        private Label label17;
        private PanelEx pnlIntegral;
        private BtnOnOff btnIntegral;
        private Label label16;
        private PanelEx pnlVipStore;
        private BtnOnOff btnVipStore;
        private Label label15;
        private Label label19;
        private BtnOnOff btnVipInfo;
        private PanelEx panelEx19;
        private BtnOnOff btnOnOff14;
        private PictureBox picPrint;
        private PanelEx panelEx15;
        private Label label21;
        private BtnOnOff ChkFeedLine;
        private PanelEx panelEx16;
        private NumerDownEx ndOrgPrceWd;
        private BtnOnOff ChkOrgPrc;
        private Label label22;
        private TabPage tabBarcodePrint;
        private GroupBoxEx groupBoxEx10;
        private LabelEx labelEx15;
        private BtnOnOff btnIsPrintBarcode;
        public ComboBox cmbBarcodeModel;
        public Label label25;
        private GroupBoxEx groupBoxEx14;
        private LabelEx labelEx17;
        private ComboBoxEx cmbSelMenu;
        private LabelEx labelEx19;
        private BtnOnOff btnIsPosMenu;
        private PanelEx panelEx17;
        private ComboBoxEx cmbPrintType;
        private TabPage tabElebalance;
        private GroupBoxEx groupBoxEx16;
        private BtnOnOff chkIsDoubleWeight;
        private BtnOnOff chkIsAutoEnter;
        /// <summary>
        /// Public like several other labels and combo boxes in this form; changing its visibility
        /// affects any outside code that refers to it.
        /// </summary>
        public Label label58;
        private GroupBoxEx groupBoxEx17;
        public Label label30;
        private GroupBoxEx groupBoxEx18;
        private Label label32;
        private GroupBoxEx groupBoxEx15;
        public Label lblSelDveScale;
        /// <summary>
        /// Public, as are cmbBaudRate and cmProt below, so their items and selection can be read or
        /// set from outside the form.
        /// </summary>
        public ComboBox cmbFlag;
        public Label lblFlag;
        private LabelEx labelEx20;
        public ComboBox cmbBaudRate;
        public ComboBox cmProt;
        private TabPage tabItemSet;
        private GroupBoxEx groupBoxEx19;
        private ComboBoxEx cmbItemNothing;
        private Label label29;
        private BtnState btnItemSet;
        public Label label28;
        private BtnState btnElebalance;
        private BtnState btnBarcodePrint;
        private Label label2;
        private BtnState btnPrintStyle;
        private BtnState btnPrintSetup;
        private Label label1;
        private Label label31;
        private TabPage tabMoneyBox;
        private GroupBoxEx groupBoxEx20;
        private LabelEx labelEx21;
        private LabelEx labelEx22;
        /// <summary>
        /// A public standard ComboBox, reachable from outside the form like cmbMoneyCom below.
        /// </summary>
        public ComboBox cbxDisplayCom;
        private GroupBoxEx groupBoxEx21;
        private LabelEx labelEx23;
        private LabelEx labelEx24;
        public ComboBox cmbMoneyCom;
        private BtnOnOff btnIsOnlinePrint;
        private LabelEx labelEx25;
        private ButtonEx btnMoneyBoxTest;
        private TextBoxEx txtMoneyBoxCmd;
        private ComboBox cbxDisplayModel;
        private GroupBoxEx groupBoxEx22;
        public Label label71;
        private ComboBox cmbCardMold;
        private BtnState btnMoneyBox;
        private UCtrlPrint uCtrlPrint1;
        private GroupBoxEx groupBoxEx1;
        private LabelEx labelEx27;
        private LabelEx labelEx28;
        private TextBoxEx txtRefresh;
        private GroupBoxEx groupBoxEx2;
        private LabelEx labelEx26;
        private ComboBox cmbTableListName;
        private BtnOnOff btnTableList;
        private Label label33;
        private GroupBoxEx groupBoxEx3;
        private ComboBox cmbBillOfAccountsName;
        private Label label34;
        private ComboBox cmbPreplayTheBillName;
        private Label label35;
        public Label label36;
        private NumerDownEx TDnumPrintNum;
        private GroupBoxEx groupBoxEx23;
        private LabelEx labelEx29;
        public Label label37;
        private ComboBox cmbPrintModel1;
        private Label lblPrintModel;
        private Panel pnlLine;
        private Label lblCut;
        private TextBox txtCutPaper;
        private Label label12;
        private Label label13;
        private TextBoxEx txtLockTime;
        private TextBoxEx txtImgDate;
        private ButtonForImage butNUM;
        private ButtonForImage buttonForImage1;
        private ButtonForImage buttonForImage5;
        private ButtonForImage buttonForImage3;
        private ButtonForImage buttonForImage4;
        private ButtonForImage buttonForImage2;
        private ButtonForImage buttonForImage6;
        private ButtonForImage btnCutPaper;
        private ButtonForImage btnImgDate;
        private LabelEx labelEx30;
        /// <summary>
        /// Public like the other baud-rate combo box, cmbBaudRate, so outside code can read or set
        /// its selection.
        /// </summary>
        public ComboBox cmbGuestBaudRate;
        private Label label38;
        private TextBoxEx txtPicUrl;
        private ButtonEx butPicUrl;
        private TextBox txtPostName;
        private LabelEx labelEx31;
        private BtnOnOff btnIsRemItem;
        private GroupBoxEx groupBoxEx24;
        private Label lblOperationTxt;
        private Label label39;
        private Label label40;
        private Label label41;
        private ButtonEx btnDownValidate;
        private GroupBoxEx groupBoxEx26;
        private GroupBoxEx groupBoxEx25;
        private GroupBoxEx groupBoxEx27;
        public Label label24;
        private ComboBox cmbPrintName;
        private Label label23;
        private BtnState btnLabelNonePrint;
        private BtnState btnLabelDrivePrint;
        private NumerDownEx numLabelDown;
        private LabelEx labelEx34;
        private BtnOnOff btnIsAutoPrint;
        private PictureBox LabelpictureBox;
        private ButtonEx btnLabelPreView;
        private Panel panel1;
        private GroupBoxEx groupBoxEx11;
        private LabelEx labelEx35;
        private BtnOnOff btnIsChangeNum;
        private BtnOnOff btnNewUI;
        private LabelEx labelEx36;
        private ButtonEx btnLabelDesign;
        private GroupBoxEx groupBoxEx12;
        private LabelEx labelEx37;
        private BtnOnOff btnIsAutoSaveOrder;
        private GroupBoxEx groupBoxEx13;
        private Label label26;
        private ComboBox cmbComPort;
        private ButtonEx btnInitMachine;
        private BtnOnOff btnIsRfidMac;
        private LabelEx labelEx38;
        private BtnOnOff btnPrepPay;
        private LabelEx labelEx39;
        private GroupBoxEx groupBoxEx28;
        private LabelEx labelEx40;
        private BtnOnOff btnSetDetailSaleMemo;
        private GroupBoxEx groupBoxEx29;
        private LabelEx labelEx41;
        private BtnOnOff btnIsMergeDetail;
        private LabelEx labelEx42;
        private BtnOnOff btnIsMergeTaste;
        private GroupBoxEx groupBoxEx30;
        private LabelEx labelEx44;
        private BtnOnOff btnIsPrintCheckCode;
        private ButtonEx butDownload;
        private ButtonEx butUpload;
        private GroupBoxEx groupBoxEx31;
        private LabelEx labelEx45;
        private BtnOnOff btnIsPrintVIPIntegral;
        private LabelEx labelEx43;
        private BtnOnOff btnIsPrintVipstore;
        private LabelEx labelEx46;
        private LabelEx lbxDeskPrice;
        private ButtonEx btnSetDeskFont;
        private CheckBoxEx cbxBar;
        private CheckBoxEx cbxTaste;
        private GroupBoxEx groupBoxEx32;
        private LabelEx labelEx47;
        private BtnOnOff btnIsRestartAfterSave;
        private LabelEx labelEx48;
        private BtnOnOff btnUpdateSaleMan;
        private BtnOnOff chkIsOpenMoneyBox;
        private LabelEx labelEx49;
        private LabelEx labelEx51;
        private TextBoxEx txtSheetNoCut;
        private LabelEx labelEx50;
        private BtnOnOff btnIsCutSheetno;
        private GroupBoxEx groupBoxEx34;
        private LabelEx labelEx53;
        private BtnOnOff btnIsEntertablet_no;
        private Label label51;
        private BtnOnOff btnIsQRCode;
        private LabelEx labelEx54;
        private TextBoxEx txtItemCut;
        private LabelEx labelEx52;
        private BtnOnOff btnIsCutItemName;
        private BtnOnOff btnIsPrintDeskCode;
        private LabelEx labelEx55;
        private ButtonEx btnDeskCode;
        private TextBoxEx txtDeskCodePath;
        private BtnOnOff btnDefultCls;
        private LabelEx labelEx56;
        private LabelEx labelEx57;
        private BtnOnOff btnIsPrintCode;
        private ButtonEx btnCode;
        private TextBoxEx txtCodePath;
        private GroupBoxEx groupBoxEx35;
        private LabelEx labelEx58;
        private BtnOnOff btncookprinttip;
        private ButtonEx buttonEx1;
        private LabelEx labelEx59;
        private LabelEx lbxItemName;
        private BtnOnOff btnShowLDWin;
        private LabelEx labelEx60;
        private Label label50;
        private LabelEx labelEx61;
        private BtnOnOff btnOtherExpenses;
        private GroupBoxEx groupBoxEx36;
        private LabelEx labelEx62;
        private BtnOnOff btnNormalQnty;
        private BtnState btnDesignBarcodePrint;
        private Panel pnlscan;
        private BtnOnOff btnVoicePlay;
        private LabelEx labelEx33;
        private BtnOnOff btnAutomaticOrder;
        private LabelEx labelEx32;
        private BtnOnOff btnGiveAutomaticOrder;
        private LabelEx labelEx64;
        private BtnOnOff btnIsKCPayPrint;
        private LabelEx labelEx65;
        private Panel panel2;
        private Panel pnlPrintSetup;
        private Panel pnlPrintStyle;
        private Panel pnlItemSet;
        private GroupBoxEx groupBoxEx37;
        private LabelEx labelEx63;
        private BtnOnOff btnUnionRetaindesk;
        private GroupBoxEx groupBoxEx38;
        private LabelEx labelEx66;
        private BtnOnOff btnSSCS;
        private LabelEx labelEx67;
        private BtnOnOff btnVIPNOAutoFinsh;
        private BtnState btnSetItemCls;
        private GroupBoxEx groupBoxEx39;
        private LabelEx labelEx69;
        /// <summary>
        /// Protected rather than private, so classes derived from FrmSetup can use this switch. The
        /// same holds for the other protected BtnOnOff fields further down.
        /// </summary>
        protected BtnOnOff btnItemTaste;
        private BtnOnOff btnPrintTotalOrder;
        private LabelEx labelEx68;
        private BtnOnOff btnprintserial;
        private LabelEx labelEx70;
        private GroupBoxEx groupBoxEx40;
        private GroupBoxEx groupItemLst;
        private GroupBoxEx groupTCItemLst;
        protected BtnOnOff btnShowDCY;
        private LabelEx labelEx71;
        protected BtnOnOff btnShowYYY;
        private LabelEx labelEx72;
        private BtnOnOff btnPrepareMeal;
        private LabelEx labelEx73;
        private GroupBoxEx grpBuffet;
        private BtnOnOff btnPayDeposit;
        private LabelEx lblBuffet;
        private BtnOnOff btnOpenDeskBuffet;
        private LabelEx labelEx74;
        private BtnOnOff btnDKALLDEPOSIT;
        private LabelEx labelEx75;
        private TabPage tabPayTypeSet;
        private BtnState btnPayTypeSet;
        private BtnOnOff btnShowDeskTime;
        private LabelEx labelEx79;
        private GroupBoxEx groupBoxEx41;
        private LabelEx labelEx80;
        private BtnOnOff btnPurHeaderCenter;
        private LabelEx labelEx81;
        private BtnOnOff btnPurBottomCenter;
        private GroupBoxEx groupBoxEx33;
        /// <summary>
        /// A standard TabControl nested inside the form, separate from the outer TabControlEx,
        /// holding its own pages tabPage1 and tabPage2.
        /// </summary>
        private TabControl tabControl1;
        private TabPage tabPage1;
        private PanelEx panelEx1;
        private Button btnSmall;
        private Label lblSmall;
        private PanelEx panelEx20;
        private Label lblBig;
        private Button btnBig;
        private PanelEx panelEx21;
        private Button btnMid;
        private Label lblMid;
        private TabPage tabPage2;
        private PanelEx panelEx22;
        private Label label27;
        private Label label42;
        /// <summary>
        /// Standard NumericUpDown controls; their Value is a decimal and is limited by the
        /// control's Minimum and Maximum, so callers converting it to int must expect values inside
        /// that range.
        /// </summary>
        private NumericUpDown udSmallHeight;
        private Label label43;
        private NumericUpDown udSmallWidth;
        private PanelEx panelEx23;
        private Label label44;
        private Label label45;
        private NumericUpDown udBigHeight;
        private Label label46;
        private NumericUpDown udBigWidth;
        private PanelEx panelEx24;
        private Label label47;
        private Label label48;
        private NumericUpDown udMidHeight;
        private Label label49;
        private NumericUpDown udMidWidth;
        private PanelEx panelEx25;
        private ButtonEx btnDown;
        private ButtonEx btnUp;
        private ButtonEx btnAddAllLstView;
        private ButtonEx btnAddLstView;
        private ButtonEx btnDelAllLstView;
        private ButtonEx btnDelLstView;
        private ButtonEx btnChangeOld;
        private ButtonEx btnSetHotKey;
        /// <summary>
        /// LstView and LstAll are standard ListView controls; their items have to be moved or
        /// reordered through the ListView item collections.
        /// </summary>
        private ListView LstView;
        private LabelEx labelEx78;
        private ListView LstAll;
        private LabelEx labelEx77;
        private LabelEx labelEx76;
        /// <summary>
        /// Protected, so derived forms can read or toggle this switch, like the other protected
        /// switches declared after it.
        /// </summary>
        protected BtnOnOff btnShowSubNo;
        private LabelEx labelEx82;
        private LabelEx labelEx83;
        private BtnOnOff btnCookTotalPrintAll;
        private BtnOnOff btnSaveOrderAlterTip;
        private LabelEx labelEx84;
        private BtnOnOff btnmoredeskpay;
        private LabelEx labelEx85;
        private BtnOnOff btnTDPrint;
        private LabelEx labelEx86;
        protected BtnOnOff btnShowItemPic;
        private LabelEx labelEx87;
        private LabelEx labelEx88;
        protected BtnOnOff btnshowcsPri;
        protected BtnOnOff btnChangedItemLimit;
        private LabelEx labelEx89;
        private LabelEx labelEx90;
        /// <summary>
        /// The last of the protected switches; like every control field in this list it stays null
        /// until the form's controls are initialized.
        /// </summary>
        protected BtnOnOff btnShowBigFood;

        /// <summary>
        /// 构造函数
        /// </summary>
        public FrmSetup()
        {
            // This is the only statement in the constructor, and no control field above has an
            // initializer. This call therefore has to run before any control is used, and code
            // added to the constructor that touches controls must come after it.
            InitializeComponent();
        }
    }
}
