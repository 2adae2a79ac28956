/*
 * Builds a user control for system option settings: its constructor gives two combo boxes their
 * starting values, and its handlers keep typed input and panel layout in step. Four KeyPress
 * handlers apply one rule to their text boxes, letting only ASCII digits and backspace through.
 * Three CheckedChanged handlers show or hide option panels and divider lines through
 * UIHelper.SetControlVisible, reading the Checked state of named radio buttons rather than the
 * sender. The keyboard and touch handlers change many of the same panels, so the final layout is
 * whatever the last of them to run leaves. The controls are held in fields, nearly all public, so
 * other code can read and set the options directly.
 */
using System;
using System.Windows.Forms;
using MILELOR.Cloud.POS.ControlEx;

namespace MILELOR.Cloud.POS.ControlEx
{
    /// <summary>
    /// 系统控制选项
    /// </summary>
    public partial class PanelSetupOPNew : UserControl
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Creates the control and seeds two combo boxes; the order of steps matters because the
        /// seeding lines dereference controls that must already exist.
        /// </summary>
        public PanelSetupOPNew()
        {
            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();

            // Must follow InitializeComponent: cboItemMode and cboPayTheme are reference fields
            // that stay null until the designer setup assigns them, so moving these lines earlier
            // would throw NullReferenceException. UIHelper.SetText receives the literal "小图" as
            // the starting text for the item-mode combo.
            UIHelper.SetText(cboItemMode, "小图");
            // Selects the first entry of the pay-theme list. Setting SelectedIndex to 0 on a
            // ComboBox with no items throws ArgumentOutOfRangeException, so the list must already
            // hold at least one entry. If the index actually changes, the assignment also raises
            // SelectedIndexChanged for any handler already attached.
            cboPayTheme.SelectedIndex = 0; 
        }

        /// <summary>
        /// Keeps the lock-time box to digits: any typed character other than '0' to '9' or
        /// backspace is swallowed before it reaches the text. The same rule is copied into three
        /// more handlers below, so a change to what is allowed has to be made in all four to keep
        /// the boxes alike.
        /// </summary>
        private void txtLockTime_KeyPress(object sender, KeyPressEventArgs e)
        {
            // KeyChar is widened to its UTF-16 code so it can be compared with ASCII codes: 48 to
            // 57 are the characters '0' to '9', and 8 is backspace.
            int key = e.KeyChar;
            // Worked cases: '7' is 55, inside 48..57, so the test is false and the key passes. 'a'
            // is 97, outside the range and not 8, so it is blocked. Backspace is 8, outside the
            // range but exempted. A full-width digit such as '５' has code 65301 and is blocked, as
            // are minus signs and decimal points, so only non-negative whole numbers can be typed.
            if ((key < 48 || key > 57) && key != 8)
            {
                // Setting Handled to true tells Windows Forms the key was dealt with, so the
                // character is not inserted into the box.
                e.Handled = true;
            }
        }

        /// <summary>
        /// Applies the same digits-and-backspace rule as txtLockTime_KeyPress, here to the
        /// auto-download box.
        /// </summary>
        private void txtAutoDownload_KeyPress(object sender, KeyPressEventArgs e)
        {
            int key = e.KeyChar;
            if ((key < 48 || key > 57) && key != 8)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Same digits-and-backspace rule, here for the shop-time box.
        /// </summary>
        private void txtShopTime_KeyPress(object sender, KeyPressEventArgs e)
        {
            int key = e.KeyChar;
            if ((key < 48 || key > 57) && key != 8)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Same digits-and-backspace rule, for the form-close-time box. Like the others, it filters
        /// single keystrokes only and does not check the length or size of the resulting number.
        /// </summary>
        private void txtFormCloseTime_KeyPress(object sender, KeyPressEventArgs e)
        {
            int key = e.KeyChar;
            if ((key < 48 || key > 57) && key != 8)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Shows pnlStyle only while rdoNew is unchecked. The result depends on rdoNew alone and
        /// not on sender, so the handler gives the same answer whichever radio button raised it.
        /// Running it twice during one switch, once for the button losing its check and once for
        /// the one gaining it, changes nothing.
        /// </summary>
        private void rdoVersion_CheckedChanged(object sender, EventArgs e)
        {
            // Example: with rdoNew checked, the visibility argument is false and the style panel
            // hides; with rdoNew clear, it is true and the panel shows.
            UIHelper.SetControlVisible(pnlStyle, !rdoNew.Checked, false);
        }

        /// <summary>
        /// Lays out the panels for the keyboard choice. The first five calls run whether
        /// rbtKeyboard is being checked or unchecked, so even a deselection hides the touch font,
        /// two-class, divider 11, new main style and item-list panels. The theme panel and dividers
        /// 67 and 68 are changed only when the button ends up checked.
        /// </summary>
        private void rbtKeyboard_CheckedChanged(object sender, EventArgs e)
        {
            UIHelper.SetControlVisible(pnlNewTouchClsFont, false, false);
            UIHelper.SetControlVisible(pnlTouchTwoCls, false, false);
            UIHelper.SetControlVisible(panelLine11, false, false);
            UIHelper.SetControlVisible(pnlNewMainStyle, false, false);
            UIHelper.SetControlVisible(pnlItemList, false, false);
            // When checked, the keyboard layout shows the theme panel with divider 67 and hides
            // divider 68, the reverse of what the touch branches below do with those two lines.
            if (rbtKeyboard.Checked)
            {
                UIHelper.SetControlVisible(pnlTheme, true, false);
                UIHelper.SetControlVisible(panelLine67, true, false);
                UIHelper.SetControlVisible(panelLine68, false, false);
            }
        }

        /// <summary>
        /// Lays out the panels for the touch choices and reads rbtTouch and rbtTouchNew directly,
        /// so it can serve both buttons. It always shows the touch font panel and hides the theme,
        /// divider 11, new main style, item-list and pnlKCisShowMainTaste panels, then shows the
        /// panels for whichever touch button is checked. Because it also runs on deselection, it
        /// can show the touch font panel after rbtKeyboard_CheckedChanged has hidden it, depending
        /// on which event runs last.
        /// </summary>
        private void rbtTouch_CheckedChanged_1(object sender, EventArgs e)
        {
            UIHelper.SetControlVisible(pnlNewTouchClsFont, true, false);
            UIHelper.SetControlVisible(pnlTheme, false, false);
            UIHelper.SetControlVisible(panelLine11, false, false);
            UIHelper.SetControlVisible(pnlNewMainStyle, false, false);
            UIHelper.SetControlVisible(pnlItemList, false, false);
            UIHelper.SetControlVisible(pnlKCisShowMainTaste, false, false);
            // rbtTouch is tested before rbtTouchNew, so if both were checked at once, the rbtTouch
            // layout wins and the else branch is skipped.
            if (rbtTouch.Checked)
            {
                UIHelper.SetControlVisible(pnlTouchTwoCls, true, false);
                UIHelper.SetControlVisible(panelLine11, false, false);
                UIHelper.SetControlVisible(pnlNewMainStyle, false, false);
                // The branch is chosen by the button's caption, not by a flag, so changing the
                // text of rbtTouch to or from "快餐版本" changes which panels appear.
                if (rbtTouch.Text != "快餐版本")
                {
                    // Trace for any caption other than "快餐版本": visible are the touch font,
                    // two-class and item-list panels and divider 68; hidden are the theme panel,
                    // divider 11, new main style panel, pnlKCisShowMainTaste and divider 67.
                    UIHelper.SetControlVisible(pnlItemList, true, false);
                    UIHelper.SetControlVisible(panelLine67, false, false);
                    UIHelper.SetControlVisible(panelLine68, true, false);
                }
                else
                {
                    // With the caption "快餐版本", the item list stays hidden and pnlKCisShowMainTaste
                    // is shown instead; dividers 67 and 68 are left as they were.
                    UIHelper.SetControlVisible(pnlKCisShowMainTaste, true, false);
                }
            }
            else if (rbtTouchNew.Checked)
            {
                // Trace for rbtTouchNew: visible are the touch font and new main style panels and
                // dividers 11 and 68; hidden are the two-class, item-list and theme panels,
                // pnlKCisShowMainTaste and divider 67. If neither touch button is checked, only
                // the unconditional calls above take effect.
                UIHelper.SetControlVisible(pnlTouchTwoCls, false, false);
                UIHelper.SetControlVisible(pnlItemList, false, false);
                UIHelper.SetControlVisible(pnlNewMainStyle, true, false);
                UIHelper.SetControlVisible(panelLine11, true, false);
                UIHelper.SetControlVisible(panelLine67, false, false);
                UIHelper.SetControlVisible(panelLine68, true, false);
            }
        }
        

        #region 组件设计器生成的代码

        /// <summary>
        /// Nearly every control below is a public field, so other code can read or set option
        /// values directly. Renaming or removing one breaks that code, and the controls referenced
        /// by the handlers above must keep these names.
        /// </summary>
        public System.Windows.Forms.Label lblTitle;
        public PanelLine pnlChoiceVersion;
        public CheckBoxEx ChkExIsFullName;
        public System.Windows.Forms.Label label3;
        public PanelLine panelLine1;
        public PanelLine panelLine30;
        /// <summary>
        /// Paired by name with txtLockTime_KeyPress, which lets only ASCII digits and backspace
        /// through.
        /// </summary>
        public TextBoxEx txtLockTime;
        public System.Windows.Forms.Label label34;
        public System.Windows.Forms.Label label43;
        public System.Windows.Forms.Label label14;
        public Bntex btnClearData;
        public PanelLine pnlClearData;
        public System.Windows.Forms.Label label59;
        public PanelLine panelLine48;
        public CheckBoxEx chkIsUseDis;
        public System.Windows.Forms.Label label65;
        public System.Windows.Forms.Label label60;
        public TextBoxEx TxtDis_X;
        public PanelLine panelLine57;
        public System.Windows.Forms.Label label61;
        public PanelLine panelLine58;
        public TextBoxEx TxtDis_Y;
        public System.Windows.Forms.Label label70;
        public PanelLine panelLine47;
        public System.Windows.Forms.ComboBox cmbCardMold;
        public System.Windows.Forms.Label label71;
        public PanelLine panelLine60;
        public System.Windows.Forms.Label label1;
        public PanelLine panelLine4;
        public System.Windows.Forms.Label label4;
        public PanelLine panelLine5;
        public CheckBoxEx cbxAutoClose;
        public System.Windows.Forms.Label label5;
        public PanelLine panelLine6;
        public CheckBoxEx cbxAutoShopNotify;
        public System.Windows.Forms.Label label6;
        public PanelLine panelLine7;
        public System.Windows.Forms.Label label7;
        public PanelLine panelLine8;
        public CheckBoxEx ChkNotShowCls;
        public System.Windows.Forms.Label label9;
        public System.Windows.Forms.Label label10;
        /// <summary>
        /// This is the one private control field in this list, so code outside the class cannot
        /// reach it.
        /// </summary>
        private LabelEx labelEx1;
        public PanelLine pnlSelfImg;
        public Bntex btnSelfImg;
        public TextBoxEx txtSelfImg;
        public System.Windows.Forms.Label label11;
        public CheckBoxEx chkIsSelfImg;
        public System.Windows.Forms.Label label8;
        public System.Windows.Forms.OpenFileDialog openFileDia;
        public PanelLine pnlSerial;
        public TextBoxEx txtSerialNum;
        public System.Windows.Forms.Label label15;
        public PanelLine pnlKeyboard;
        public System.Windows.Forms.Label label12;
        public System.Windows.Forms.RadioButton rdbNumKeyboard;
        public System.Windows.Forms.RadioButton rdbEnNumKeyboard;
        public PanelLine pnlIDCardTitle;
        public System.Windows.Forms.Label label16;
        public PanelLine pnlIDCardReader;
        public System.Windows.Forms.Label lblSelIDCardReader;
        public System.Windows.Forms.Label label57;
        public PanelLine pnlMedia;
        public Bntex btnMedia;
        public TextBoxEx txbMedia;
        public System.Windows.Forms.Label lblMediaTxt;
        public CheckBoxEx chkMedia;
        public System.Windows.Forms.Label lblMediaChk;
        public System.Windows.Forms.Label lblMediaTips;
        public System.Windows.Forms.Label label13;
        public PanelLine pnlAutoDown;
        public System.Windows.Forms.Label label17;
        public System.Windows.Forms.Label label18;
        /// <summary>
        /// Paired by name with txtAutoDownload_KeyPress, which lets only ASCII digits and backspace
        /// through.
        /// </summary>
        public TextBoxEx txtAutoDownload;
        public CheckBoxEx ChkAutoDownload;
        public System.Windows.Forms.Label label19;
        public PanelLine panelLine9;
        public CheckBoxEx chkCloseWindows;
        public System.Windows.Forms.Label label21;
        public Bntex btnBindDevid;
        public System.Windows.Forms.Label label20;
        public System.Windows.Forms.Label label23;
        public Bntex btnSound;
        public TextBoxEx txtSoundMedia;
        public System.Windows.Forms.Label lblSound;
        public System.Windows.Forms.Label label25;
        /// <summary>
        /// Paired by name with txtShopTime_KeyPress, which lets only ASCII digits and backspace
        /// through.
        /// </summary>
        public TextBoxEx txtShopTime;
        public System.Windows.Forms.Label label26;
        public System.Windows.Forms.Label label35;
        public System.Windows.Forms.Label label24;
        /// <summary>
        /// Paired by name with txtFormCloseTime_KeyPress, which lets only ASCII digits and
        /// backspace through.
        /// </summary>
        public TextBoxEx txtFormCloseTime;
        public PanelLine pnlChuankou;
        public System.Windows.Forms.Label label27;
        public PanelLine pnlYiKaTongSet;
        public System.Windows.Forms.Label label28;
        public System.Windows.Forms.ComboBox cmProt;
        /// <summary>
        /// rdoOld and rdoNew drive pnlStyle through rdoVersion_CheckedChanged, which looks only at
        /// rdoNew.
        /// </summary>
        public System.Windows.Forms.RadioButton rdoOld;
        public System.Windows.Forms.RadioButton rdoNew;
        public System.Windows.Forms.Label label29;
        /// <summary>
        /// Visible only while rdoNew is unchecked.
        /// </summary>
        public PanelLine pnlStyle;
        public System.Windows.Forms.Label lblStyleTip;
        public System.Windows.Forms.RadioButton radioButton7;
        /// <summary>
        /// rbtTouchNew is read inside rbtTouch_CheckedChanged_1, while rbtKeyboard and rbtTouch
        /// each have their own handler. Together, their Checked states pick the panel layout.
        /// </summary>
        public System.Windows.Forms.RadioButton rbtTouchNew;
        public System.Windows.Forms.RadioButton rbtKeyboard;
        /// <summary>
        /// The Text of rbtTouch is compared with "快餐版本" to choose between the item-list and
        /// pnlKCisShowMainTaste layouts, so its caption is part of the logic.
        /// </summary>
        public System.Windows.Forms.RadioButton rbtTouch;
        public System.Windows.Forms.Label label37;
        public PanelLine panelLine10;
        public CheckBoxEx chkCalPrice;
        public System.Windows.Forms.Label label31;
        /// <summary>
        /// This divider is shown only in the rbtTouchNew layout, and both layout handlers hide it
        /// otherwise.
        /// </summary>
        public PanelLine panelLine11;
        public PanelLine pnlPayTheme;
        /// <summary>
        /// Shown by every run of rbtTouch_CheckedChanged_1 and hidden by every run of
        /// rbtKeyboard_CheckedChanged.
        /// </summary>
        public PanelLine pnlNewTouchClsFont;
        public System.Windows.Forms.Label label32;
        public System.Windows.Forms.Label label33;
        public System.Windows.Forms.Label label36;
        public PanelLine panelLine12;
        public CheckBoxEx chkRemoteSaveSale;
        public System.Windows.Forms.Label label39;
        public System.Windows.Forms.Label label40;
        public TextBoxEx txtDis_FontSize;
        public System.Windows.Forms.Label label41;
        public CheckBoxEx chkDisNameWrap;
        public PanelLine panelLine13;
        public PanelLine pnlTJDBOnlyShowMain;
        public PanelLine pnlTJDBPrintDetail;
        public CheckBoxEx chkIsShowItem_size;
        public System.Windows.Forms.Label label42;
        public PanelLine panelLine14;
        public CheckBoxEx cbxIsOpenVoice;
        public System.Windows.Forms.Label label46;
        public PanelLine panelLine15;
        public System.Windows.Forms.Label label47;
        public PanelLine panelLine17;
        public CheckBoxEx chbIsHandWrite;
        public System.Windows.Forms.Label label30;
        public PanelLine panelLine18;
        public CheckBoxEx chkShowOrderNum;
        public System.Windows.Forms.Label label22;
        public PanelLine panelLine19;
        public CheckBoxEx chkChoiceCodeType;
        public System.Windows.Forms.Label lblCodeType;
        public PanelLine pnlShowItemOrg;
        public CheckBoxEx chkIsShowItemOrg;
        public System.Windows.Forms.Label lblShowItemOrg;
        public PanelLine pnlShowItemPic;
        public CheckBoxEx chkIsShowItemPic;
        public System.Windows.Forms.Label lblShowItemPic;
        public PanelLine panelLine21;
        public CheckBoxEx cbxReadCard;
        public System.Windows.Forms.Label lblReadCard;
        public PanelLine pnlVoice;
        public TextBoxEx txtVolume;
        public System.Windows.Forms.Label label48;
        public System.Windows.Forms.Label label44;
        public TextBoxEx txtaRate;
        public System.Windows.Forms.ComboBox cmbSysVoices;
        public System.Windows.Forms.Label label45;
        public LabelEx lblFontShow;
        public Bntex btnNameFont;
        public System.Windows.Forms.Label label2;
        /// <summary>
        /// Given the starting text "小图" in the constructor.
        /// </summary>
        public System.Windows.Forms.ComboBox cboItemMode;
        public System.Windows.Forms.Label label49;
        public PanelLine panelLine2;
        public System.Windows.Forms.Label label50;
        public PanelLine panelLine3;
        public CheckBoxEx chkIsShowKB_always;
        public System.Windows.Forms.Label label51;
        public CheckBoxEx chkIsRealTimeQuery;
        public System.Windows.Forms.Label label52;
        public System.Windows.Forms.Label label53;
        public TextBoxEx txtDisSum_FontSize;
        public System.Windows.Forms.Label label54;
        public PanelLine panelLine16;
        public CheckBoxEx chkIsGetXCXOrder;
        public System.Windows.Forms.Label label55;
        /// <summary>
        /// Shown only in the rbtTouchNew layout; both layout handlers hide it on every other run.
        /// </summary>
        public PanelLine pnlNewMainStyle;
        public CheckBoxEx chbNewMainStyle;
        public System.Windows.Forms.Label label56;
        /// <summary>
        /// Shown only for rbtTouch when its caption is not "快餐版本".
        /// </summary>
        public PanelLine pnlItemList;
        public LabelEx labelEx2;
        public Bntex bntex1;
        public System.Windows.Forms.Label label62;
        public Bntex btnRest;
        public System.Windows.Forms.Label label63;
        public TextBoxEx txtpicwidth;
        public System.Windows.Forms.Label label64;
        public TextBoxEx txtpicheight;
        public System.Windows.Forms.Label label66;
        public TextBoxEx txtItemWidth;
        public System.Windows.Forms.Label label67;
        public TextBoxEx txtItemHeight;
        public PanelLine panelLine20;
        public CheckBoxEx chkIsOpenPL;
        public System.Windows.Forms.Label label38;
        public PanelLine panelLine22;
        public PanelLine pnlOnlyVipInfoAutoEnter;
        public CheckBoxEx chkIsUseDZPayType;
        public System.Windows.Forms.Label label58;
        public PanelLine panelLine24;
        public CheckBoxEx chkIsSendLQAdvance;
        public System.Windows.Forms.Label label69;
        public PanelLine panelLine23;
        public CheckBoxEx chkIsSetNumFor1;
        public System.Windows.Forms.Label label68;
        public PanelLine panelLine25;
        public CheckBoxEx chkIsOnlySelectCZ;
        public System.Windows.Forms.Label label72;
        public PanelLine panelLine26;
        public CheckBoxEx chkIsSechItemMoreShowWin;
        public System.Windows.Forms.Label label73;
        public PanelLine panelLine27;
        public CheckBoxEx chkSpareZeroIsInputPwd;
        public System.Windows.Forms.Label label74;
        public PanelLine panelLine28;
        public CheckBoxEx chkIsShowVipPayForm;
        public System.Windows.Forms.Label label75;
        public PanelLine panelLine29;
        public PanelLine pnlVipPayReCalc;
        public CheckBoxEx chkIsShowVipChangePay;
        public System.Windows.Forms.Label label76;
        public System.Windows.Forms.Label label77;
        public PanelLine panelLine31;
        public CheckBoxEx chkIsPrintPendingOrder;
        public System.Windows.Forms.Label label78;
        public System.Windows.Forms.Label label79;
        public TextBoxEx txtLeftWidth;
        public System.Windows.Forms.Label label80;
        public PanelLine panelLine32;
        public PanelLine pnlVipCKKK;
        public PanelLine pnlVipDebt;
        public PanelLine pnlshowfk;
        public PanelLine pnlcuspayshowleft;
        public CheckBoxEx chkIsAllowVipPay;
        public System.Windows.Forms.Label label81;
        public PanelLine panelLine33;
        public PanelLine pnlSour;
        public PanelLine pnlIsShowInputBarCode;
        public PanelLine pnlPing;
        public PanelLine pnlCtrlHomeTray;
        public PanelLine pnlAllCookies;
        public PanelLine pnlFace;
        public TextBoxEx txtBarcodeSubstring;
        public System.Windows.Forms.Label label83;
        public PanelLine panelLine34;
        public System.Windows.Forms.RadioButton radioButton1;
        public System.Windows.Forms.RadioButton rbtSmallScreen;
        public System.Windows.Forms.RadioButton rbtLongScreen;
        public System.Windows.Forms.Label label84;
        public PanelLine panelLine35;
        public CheckBoxEx chkIsPYMOnlySelectCZ;
        public System.Windows.Forms.Label label82;
        public PanelLine panelLine36;
        public PanelLine pnlHot;
        public PanelLine pnlTipFreeSpace;
        public PanelLine pnlweightJF;
        public PanelLine pnlPYMOnlyCls;
        public CheckBoxEx chkIsPYMFirstShowCZ;
        public System.Windows.Forms.Label label85;
        public PanelLine panelLine37;
        public PanelLine pnlJFNumFixOne;
        public CheckBoxEx chkIsBarcodeCheckout;
        public System.Windows.Forms.Label label86;
        public PanelLine panelLine38;
        public PanelLine pnlScanRule;
        /// <summary>
        /// Shown only when rbtKeyboard is checked, and rbtTouch_CheckedChanged_1 hides it on every
        /// run.
        /// </summary>
        public PanelLine pnlTheme;
        public PanelLine pnlNewRetGoods;
        public PanelLine pnlLikeSeachPack;
        public PanelLine pnlIdentification;
        public CheckBoxEx chkIsAISearchLike;
        public System.Windows.Forms.Label label87;
        public PanelLine panelLine39;
        public PanelLine pnlZoreCodeIsJF;
        public CheckBoxEx chkIsAutoShowSoreExchange;
        public System.Windows.Forms.Label label88;
        public PanelLine panelLine40;
        public CheckBoxEx chkIsMLByRetGoods;
        public System.Windows.Forms.Label label89;
        public PanelLine panelLine41;
        public PanelLine pnlAutoDeleteTip;
        public CheckBoxEx ChkAutoDeleteSet;
        public TextBoxEx txtDelBakData;
        public System.Windows.Forms.Label label92;
        public System.Windows.Forms.Label label91;
        public TextBoxEx txtDelLogFile;
        public System.Windows.Forms.Label label90;
        public PanelLine panelLine42;
        public PanelLine pnlPayTime;
        public PanelLine pnlAdjustVpayTimeout;
        /// <summary>
        /// Hidden on every run of rbtTouch_CheckedChanged_1 and shown again only for rbtTouch
        /// captioned "快餐版本". The keyboard handler leaves it alone.
        /// </summary>
        public PanelLine pnlKCisShowMainTaste;
        public CheckBoxEx chkIsListenPayTime;
        public System.Windows.Forms.Label label94;
        public TextBoxEx txtListenPayTime;
        public System.Windows.Forms.Label label95;
        public System.Windows.Forms.Label label96;
        public System.Windows.Forms.Label label93;
        public PanelLine panelLine43;
        public CheckBoxEx chkIsMainTopMost;
        public System.Windows.Forms.Label label97;
        public System.Windows.Forms.Label label98;
        public PanelLine panelLine44;
        public PanelLine pnlClickChooseUnit;
        public PanelLine pnlBatChangePri;
        public CheckBoxEx chkIsAIChoiceCodeType;
        public System.Windows.Forms.Label label99;
        public PanelLine panelLine45;
        public CheckBoxEx chkIsDealOffShutDownWin;
        public System.Windows.Forms.Label label101;
        public PanelLine pnlWpayConfig;
        public System.Windows.Forms.Label lblTile;
        public PanelLine pnlWpayConfigSet;
        public CheckBoxEx chkIsItemSaleFunc;
        public System.Windows.Forms.Label label100;
        public TextBoxEx txtWPayID;
        public System.Windows.Forms.Label lblIsVideo;
        public TextBoxEx txtWPayPassword;
        public System.Windows.Forms.Label label102;
        public CheckBoxEx chkIsUseBwPayLocal;
        public System.Windows.Forms.Label label103;
        public CheckBoxEx chkIsScanPay;
        public System.Windows.Forms.Label label104;
        public System.Windows.Forms.Label label105;
        public PanelLine panelLine46;
        public PanelLine pmlNewCusPayOnlySel;
        public PanelLine pnlNewCusPayIsOK;
        /// <summary>
        /// Shown for rbtTouch; hidden on every run of the keyboard handler and for rbtTouchNew.
        /// </summary>
        public PanelLine pnlTouchTwoCls;
        public CheckBoxEx ChkUploadData;
        public System.Windows.Forms.Label label106;
        public PanelLine panelLine49;
        public System.Windows.Forms.Label label107;
        public TextBoxEx txtMainLeftWidth;
        public System.Windows.Forms.Label label108;
        public System.Windows.Forms.Label label109;
        public PanelLine panelLine50;
        public PanelLine pnlWeighInput;
        public CheckBoxEx chkIsAllowEditPrice_Weight;
        public System.Windows.Forms.Label label110;
        public PanelLine panelLine51;
        public CheckBoxEx chkIsAutoSetLocalTime;
        public System.Windows.Forms.Label label111;
        public TextBoxEx txtVipinfoFontSize;
        public System.Windows.Forms.Label label112;
        public PanelLine panelLine52;
        public CheckBoxEx chkIsShowOrgAmt;
        public System.Windows.Forms.Label label113;
        public PanelLine panelLine53;
        public CheckBoxEx chkIsShowItemWeightFlag;
        public System.Windows.Forms.Label label114;
        public PanelLine panelLine54;
        public PanelLine panelLine55;
        public CheckBoxEx chkIsDisHideVipNo;
        public System.Windows.Forms.Label label116;
        public CheckBoxEx chkIsDisHideVipName;
        public System.Windows.Forms.Label label115;
        public PanelLine panelLine56;
        public PanelLine pnlRealSpec;
        public CheckBoxEx chkIsVoiceSearchItem;
        public System.Windows.Forms.Label label117;
        public PanelLine panelLine59;
        public CheckBoxEx chkIsAuths;
        public System.Windows.Forms.Label label118;
        public PanelLine panelLine61;
        public PanelLine pnlbdjviptj;
        public PanelLine pnlClothCM;
        public CheckBoxEx chkIsAmtAddComma;
        public System.Windows.Forms.Label label119;
        public PanelLine panelLine62;
        public CheckBoxEx chkIsAllowChgSearchType;
        public System.Windows.Forms.Label label120;
        public PanelLine panelLine63;
        public CheckBoxEx chkIsWeightItemShowSubNo;
        public System.Windows.Forms.Label label121;
        public PanelLine panelLine64;
        public CheckBoxEx chkIsShowSaleOrderNum;
        public System.Windows.Forms.Label label122;
        public PanelLine panelLine65;
        public CheckBoxEx chkIsOpenBK;
        public System.Windows.Forms.Label label123;
        public PanelLine panelLine66;
        public System.Windows.Forms.Label label124;
        public CheckBoxEx chkIsSelfStart;
        public System.Windows.Forms.Label label126;
        public TextBoxEx txtStartUpTimeOut;
        public System.Windows.Forms.Label label127;
        /// <summary>
        /// Divider 67 is shown with the keyboard layout and hidden with the touch layouts, except
        /// under the "快餐版本" caption, where it is left unchanged.
        /// </summary>
        public PanelLine panelLine67;
        public TextBoxEx txtKBRowPercent;
        public System.Windows.Forms.Label label125;
        public System.Windows.Forms.Label label128;
        /// <summary>
        /// Divider 68 mirrors divider 67: it is hidden with the keyboard layout and shown with
        /// rbtTouchNew and with rbtTouch under any caption but "快餐版本".
        /// </summary>
        public PanelLine panelLine68;
        public System.Windows.Forms.Label label129;
        public TextBoxEx txtTouchRowPercent;
        public System.Windows.Forms.Label label130;
        public PanelLine panelLine69;
        public CheckBoxEx chkIsMoveItemToLast;
        public System.Windows.Forms.Label label131;

        public System.Windows.Forms.Label label132;

        public CheckBoxEx chkPYMczjfFrond;

        public CheckBoxEx chkHot;

        public System.Windows.Forms.Label label133;

        public System.Windows.Forms.ComboBox cboCKDay;

        /// <summary>
        /// 显示输入条码控件
        /// </summary>
        public CheckBoxEx chkIsShowInputBarCode;
        public System.Windows.Forms.Label label134;

        public CheckBoxEx chkPing;
        public System.Windows.Forms.Label label135;

        public System.Windows.Forms.Label label136;

        public System.Windows.Forms.Label label137;

        public CheckBoxEx chkAllCookies;

        public System.Windows.Forms.Label label139;
        public Bntex btnReLoadCookies;
        public System.Windows.Forms.Label label140;
        public System.Windows.Forms.Label label141;
        public CheckBoxEx chkPayTimeout;
        public PanelLine pnlShowCartItemSubNo;
        public PanelLine pnlQuerySaleRePay;
        public CheckBoxEx chkShowCartItemSubNo;
        public System.Windows.Forms.Label label142;
        public System.Windows.Forms.Label label138;
        public CheckBoxEx chkVipCZAutoRePay;
        public CheckBoxEx chkKCisShowMainTaste;
        public System.Windows.Forms.Label label143;
        public CheckBoxEx chkFaceVip;
        public System.Windows.Forms.Label label144;
        public System.Windows.Forms.Label label145;
        public CheckBoxEx chkChooseUnit;
        public System.Windows.Forms.Label label146;
        public System.Windows.Forms.Label label147;
        public CheckBoxEx ChkTouchTwoCls;
        public System.Windows.Forms.Label label148;
        public CheckBoxEx chkOnlyVipInfoAutoEnter;
        public System.Windows.Forms.Label label149;
        public System.Windows.Forms.Label label150;
        public System.Windows.Forms.Label label152;
        public System.Windows.Forms.ComboBox cmbTipFreeSpace;
        public CheckBoxEx chkTipFreeSpace;
        public System.Windows.Forms.Label label151;
        public System.Windows.Forms.Label label153;
        public CheckBoxEx chkIsAllowEditWight_Weight;
        public System.Windows.Forms.Label label154;
        public CheckBoxEx chkIsZoreJF;
        public System.Windows.Forms.Label label155;
        public System.Windows.Forms.ComboBox cboNewTouchClsFont;
        public System.Windows.Forms.Label label156;
        public System.Windows.Forms.Label label157;
        public System.Windows.Forms.Label label158;
        public System.Windows.Forms.ComboBox cboScanRule;
        public CheckBoxEx chkCtrlHomeTray;
        public System.Windows.Forms.Label label159;
        public CheckBoxEx chkpmlNewCusPayOnlySel;
        public System.Windows.Forms.Label label160;
        public CheckBoxEx chkNewCusPayIsOK;
        public System.Windows.Forms.Label label161;
        public System.Windows.Forms.Label label162;
        public CheckBoxEx chkDisVertical;
        public CheckBoxEx chkQuerySaleRePay;
        public System.Windows.Forms.Label label163;
        public CheckBoxEx chkRealSpec;
        public System.Windows.Forms.Label label164;
        public System.Windows.Forms.Label label165;
        public System.Windows.Forms.ComboBox cboIdentification;
        public CheckBoxEx chkweightCodeOrgPri;
        public System.Windows.Forms.Label label166;
        public CheckBoxEx chkshowfk;
        public System.Windows.Forms.Label label168;
        public CheckBoxEx chkcuspayshowleft;
        public System.Windows.Forms.Label label169;
        public System.Windows.Forms.Label label170;
        public System.Windows.Forms.Label label171;
        public CheckBoxEx chkSour;
        public TextBoxEx txtSour;
        public CheckBoxEx chkBatChangePri;
        public System.Windows.Forms.Label label172;
        public System.Windows.Forms.Label label173;
        public System.Windows.Forms.Label label167;
        public CheckBoxEx chkLikeSeachPack;
        public System.Windows.Forms.Label label174;
        public CheckBoxEx chkVipDebt;
        public System.Windows.Forms.Label label175;
        public CheckBoxEx btnCXClothCM;
        public System.Windows.Forms.Label label176;
        public System.Windows.Forms.ComboBox cboTheme;
        public System.Windows.Forms.Label label177;
        public CheckBoxEx chkNewRetGoods;
        public CheckBoxEx btnPYMOnlyCls;
        public System.Windows.Forms.Label label178;
        public CheckBoxEx chkJFNumFixOne;
        public System.Windows.Forms.Label label179;
        public System.Windows.Forms.Label label180;
        public System.Windows.Forms.Label label181;
        public System.Windows.Forms.Label label182;
        public CheckBoxEx chkPayTime;
        public System.Windows.Forms.Label label183;
        public TextBoxEx txtPayTime;
        public System.Windows.Forms.Label label184;
        public System.Windows.Forms.Label label185;
        public CheckBoxEx chkVipPayReCalc;
        public System.Windows.Forms.Label label186;
        /// <summary>
        /// Must contain at least one item before the constructor sets SelectedIndex to 0.
        /// </summary>
        public System.Windows.Forms.ComboBox cboPayTheme;
        public CheckBoxEx chkTJDBOnlyShowMain;
        public System.Windows.Forms.Label label187;
        public System.Windows.Forms.Label label188;
        public CheckBoxEx chkTJDBPrintDetail;
        public System.Windows.Forms.Label label189;
        public CheckBoxEx btnAutoDeleteTip;
        public System.Windows.Forms.Label label190;

        #endregion
    }
}
