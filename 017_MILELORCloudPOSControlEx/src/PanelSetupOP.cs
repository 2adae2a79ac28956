/*
 * A WinForms user control that lays out the POS system settings screen and exposes every input as
 * a public field, so code outside the control can fill it from saved settings and read the choices
 * back. Its own logic is small. Four numeric text boxes accept only digit keys and backspace.
 * Radio buttons show or hide the style panel and the two-level category panel. On load, a
 * barcode-input row is shown only for one trade type.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using MILELOR.Cloud.POS.Model;
using System.IO.Ports;
namespace MILELOR.Cloud.POS.ControlEx
{
    /// <summary>
    /// POS软件系统参数用户设置界面控件
    /// </summary>
    public partial class PanelSetupOP : UserControl
    {
        /// <summary>
        /// Nearly all controls are public fields rather than properties, so outside code can reach
        /// each one directly. Renaming one or making it private changes what that code can see.
        /// </summary>
        public Label lblTitle;
        public PanelLine pnlChoiceVersion;
        public CheckBoxEx ChkExIsFullName;
        public Label label3;
        public PanelLine panelLine1;
        public CheckBoxEx ChkExAutoAdd;
        public PanelLine panelLine30;
        public TextBoxEx txtLockTime;
        public Label label34;
        public Label label2;
        public ComboBox cmbSelStock;
        public Label lblSelStock;
        public PanelLine panelLine3;
        public PanelLine panelLine2;
        public Label label43;
        public Label label14;
        public Bntex btnClearData;
        public PanelLine pnlClearData;
        public Label label59;
        public PanelLine panelLine48;
        public CheckBoxEx chkIsUseDis;
        public Label label65;
        public Label label60;
        public TextBoxEx TxtDis_X;
        public PanelLine panelLine57;
        public Label label61;
        public PanelLine panelLine58;
        public TextBoxEx TxtDis_Y;
        public Label label70;
        public PanelLine panelLine47;
        public ComboBox cmbCardMold;
        public Label label71;
        public PanelLine panelLine60;
        public Label label1;
        public PanelLine panelLine4;
        public Label label4;
        public PanelLine panelLine5;
        public CheckBoxEx cbxAutoClose;
        public Label label5;
        public PanelLine panelLine6;
        public CheckBoxEx cbxAutoShopNotify;
        public Label label6;
        public PanelLine panelLine7;
        public Label label7;
        public CheckBoxEx chkIsShowItemPic;
        public Label lblShowItemPic;
        public PanelLine panelLine8;
        public PanelLine pnlTouchTwoCls;
        public CheckBoxEx ChkNotShowCls;
        public Label label9;
        public Label label10;
        /// <summary>
        /// labelEx1 is private, unlike most of its neighbours, so outside code cannot reach it.
        /// </summary>
        private LabelEx labelEx1;
        public CheckBoxEx chkIsShowItemOrg;
        public Label lblShowItemOrg;
        public PanelLine pnlSelfImg;
        public Bntex btnSelfImg;
        public TextBoxEx txtSelfImg;
        public Label label11;
        public CheckBoxEx chkIsSelfImg;
        public Label label8;
        public OpenFileDialog openFileDia;
        public PanelLine pnlSerial;
        public TextBoxEx txtSerialNum;
        public Label label15;
        public PanelLine pnlKeyboard;
        public Label label12;
        public RadioButton rdbNumKeyboard;
        public RadioButton rdbEnNumKeyboard;
        public PanelLine pnlIDCardTitle;
        public Label label16;
        public PanelLine pnlIDCardReader;
        public Label lblSelIDCardReader;
        public Label label57;
        public PanelLine pnlMedia;
        public Bntex btnMedia;
        public TextBoxEx txbMedia;
        public Label lblMediaTxt;
        public CheckBoxEx chkMedia;
        public Label lblMediaChk;
        public Label lblMediaTips;
        public Label label13;
        public PanelLine pnlAutoDown;
        public Label label17;
        public Label label18;
        public TextBoxEx txtAutoDownload;
        public CheckBoxEx ChkAutoDownload;
        public Label label19;
        public PanelLine panelLine9;
        public PanelLine pnlPing;
        public PanelLine pnlCtrlHomeTray;
        public PanelLine pnlVipCKKK;
        public PanelLine pnlAdjustVpayTimeout;
        public PanelLine pnlAllCookies;
        public CheckBoxEx chkCloseWindows;
        public Label label21;
        public Bntex btnBindDevid;
        public Label label20;
        public Label label23;
        public Bntex btnSound;
        public TextBoxEx txtSoundMedia;
        public Label lblSound;
        public CheckBoxEx chkShowOrderNum;
        public Label label22;
        public CheckBoxEx chkChoiceCodeType;
        public Label lblCodeType;
        public Label label25;
        public TextBoxEx txtShopTime;
        public Label label26;
        public Label label35;
        public Label label24;
        public TextBoxEx txtFormCloseTime;
        public PanelLine pnlChuankou;
        public Label label27;
        public PanelLine pnlYiKaTongSet;
        public Label label28;
        public ComboBox cmProt;
        public RadioButton rdoOld;
        public RadioButton rdoNew;
        public Label label29;
        public PanelLine pnlStyle;
        public Label lblStyleTip;
        public RadioButton radioButton7;
        public RadioButton radioButton8;
        public RadioButton rbtKeyboard;
        public RadioButton rbtTouch;
        public Label label37;
        public PanelLine panelLine10;
        public CheckBoxEx chkCalPrice;
        public Label label31;
        public CheckBoxEx chbIsHandWrite;
        public Label label30;
        public PanelLine panelLine11;
        public Label label32;
        public TextBoxEx txtItemWidth;
        public Label label33;
        public TextBoxEx txtItemHeight;
        public Label label36;
        public TextBoxEx txtpicwidth;
        public Label label38;
        public TextBoxEx txtpicheight;
        public Bntex btnRest;
        public PanelLine pnlNewCusPayIsOK;
        public PanelLine pmlNewCusPayOnlySel;
        public PanelLine panelLine12;
        public CheckBoxEx chkRemoteSaveSale;
        public Label label39;
        public Label label40;
        public TextBoxEx txtDis_FontSize;
        public Label label41;
        public CheckBoxEx chkDisNameWrap;
        public PanelLine panelLine13;
        public PanelLine pnlIsShowInputBarCode;
        public PanelLine pnlClickChooseUnit;
        public CheckBoxEx chkIsShowItem_size;
        public Label label42;
        public CheckBoxEx cbxReadCard;
        public Label lblReadCard;
        public PanelLine panelLine14;
        public CheckBoxEx cbxIsOpenVoice;
        public Label label46;
        public PanelLine panelLine15;
        public Label label47;
        public TextBoxEx txtVolume;
        public Label label48;
        public TextBoxEx txtaRate;
        public Label label45;
        public ComboBox cmbSysVoices;
        public Label label44;
        /// <summary>
        /// panelLine16 is also private, so outside code cannot reach this row.
        /// </summary>
        private PanelLine panelLine16;
        public PanelLine pnlVoice;
        public PanelLine panelLine17;
        public ComboBox comboBox1;
        public Label label49;
        public Label label50;
        public TextBoxEx txtLeftWidth;
        public Label label51;
        public PanelLine pnlWpayConfig;
        public Label lblTile;
        public PanelLine pnlWpayConfigSet;
        public CheckBoxEx chkIsUseBwPayLocal;
        public Label label52;
        public CheckBoxEx chkIsItemSaleFunc;
        public Label label53;
        public TextBoxEx txtWPayID;
        public Label lblIsVideo;
        public TextBoxEx txtWPayPassword;
        public Label label62;
        public CheckBoxEx chkIsScanPay;
        public Label label54;
        public Label label55;
        public CheckBoxEx chkIsShowInputBarCode;
        public Label label56;
        public CheckBoxEx chkPing;
        public Label label58;
        public CheckBoxEx chkAllCookies;
        public Label label64;
        public Bntex btnReLoadCookies;
        public Label label140;
        public CheckBoxEx chkPayTimeout;
        public Label label141;
        public Label label138;
        public CheckBoxEx chkVipCZAutoRePay;
        public Label label145;
        public CheckBoxEx chkChooseUnit;
        public Label label146;
        public Label label147;
        public CheckBoxEx ChkTouchTwoCls;
        public CheckBoxEx chkCtrlHomeTray;
        public Label label63;
        public CheckBoxEx chkpmlNewCusPayOnlySel;
        public Label label66;
        public Label label67;
        public CheckBoxEx chkNewCusPayIsOK;
        public Label label68;
        /// <summary>
        /// Container for designer-created components that need disposal. It stays null unless
        /// something assigns it, which is why Dispose checks it before use.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// 构造函数
        /// </summary>
        public PanelSetupOP()
        {
            // Builds every control, sets the public fields and attaches the handlers. Until it
            // returns, every field above is null, so no other member may run earlier.
            InitializeComponent();
        }

        /// <summary>
        /// Lets only unsigned whole numbers be typed into the lock-time box. Keys for minus, a
        /// decimal point, letters and spaces are dropped. The box can still be left empty, so code
        /// that reads it must handle empty text.
        /// </summary>
        private void txtLockTime_KeyPress(object sender, KeyPressEventArgs e)
        {
            // KeyChar is widened to its character code. Codes 48 to 57 are the ASCII digits '0' to
            // '9', and 8 is backspace.
            int n = e.KeyChar;
            // && binds tighter than ||, so this reads as "a digit, or backspace". For example, '7'
            // (55) and backspace (8) pass, while 'a' (97) and '.' (46) fall to the else branch.
            if (n >= 48 && n <= 57 || n == 8)
            {
            }
            else
            {
                // Marking the key handled stops the character from reaching the text box, so it is
                // never inserted.
                e.Handled = true;
            }
        }

        private void rbtTouch_CheckedChanged(object sender, EventArgs e)
        {
           
        }

        /// <summary>
        /// Applies the same digits-and-backspace filter as the lock-time box to the auto-download
        /// value. Typing "1a0" leaves "10".
        /// </summary>
        private void txtAutoDownload_KeyPress(object sender, KeyPressEventArgs e)
        {
            int n = e.KeyChar;
            if (n >= 48 && n <= 57 || n == 8)
            {
            }
            else
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Applies the same digit filter to the shop-time box. The extra parentheses in the test
        /// only make the existing precedence explicit.
        /// </summary>
        private void txtShopTime_KeyPress(object sender, KeyPressEventArgs e)
        {
            int n = e.KeyChar;
            if ((n >= 48 && n <= 57) || n == 8)
            {
            }
            else
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Applies the same digit filter to the form-close-time box. Only non-negative integers can
        /// be typed here.
        /// </summary>
        private void txtFormCloseTime_KeyPress(object sender, KeyPressEventArgs e)
        {
            int n = e.KeyChar;
            if ((n >= 48 && n <= 57) || n == 8)
            {
            }
            else
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Shows the style panel only when rdoNew is not checked. The handler reads rdoNew itself
        /// instead of the sender. So whichever version radio raises it, the panel ends up matching
        /// rdoNew. Checking rdoOld shows the panel, and checking rdoNew hides it.
        /// </summary>
        private void rdoVersion_CheckedChanged(object sender, EventArgs e)
        {
            this.pnlStyle.Visible = this.rdoNew.Checked == false;
        }

        /// <summary>
        /// Runs when the control loads and reads the global trade setting from SysPara.
        /// </summary>
        private void PanelSetupOP_Load(object sender, EventArgs e)
        {
            // Only the DecorationMaterial trade changes anything here. For any other trade,
            // nothing is set, so the barcode row keeps whatever visibility it already had.
            if (SysPara.Trade == PosTrade.DecorationMaterial)
            {
                // The chained assignment sets Visible to true on the row panel, its label and its
                // checkbox in one statement. The checkbox would not show without its panel.
                this.pnlIsShowInputBarCode.Visible = this.label56.Visible = this.chkIsShowInputBarCode.Visible = true;
            }
        }

        /// <summary>
        /// Ties pnlTouchTwoCls to the touch input style. The handler does not test Checked, so it
        /// sets the panel visible on every CheckedChanged it receives.
        /// </summary>
        private void rbtTouch_CheckedChanged_1(object sender, EventArgs e)
        {
            pnlTouchTwoCls.Visible = true;
        }

        /// <summary>
        /// The keyboard style hides the two-level category panel. The handler sets the panel
        /// without reading Checked.
        /// </summary>
        private void rbtKeyboard_CheckedChanged(object sender, EventArgs e)
        {
            pnlTouchTwoCls.Visible = false;
        }

        /// <summary>
        /// Choosing radioButton8 also hides the two-level category panel. Like the others, it does
        /// not read Checked.
        /// </summary>
        private void radioButton8_CheckedChanged(object sender, EventArgs e)
        {
            pnlTouchTwoCls.Visible = false;
        }

        /// <summary>
        /// Choosing radioButton7 also hides the two-level category panel. It too sets the panel
        /// without reading Checked.
        /// </summary>
        private void radioButton7_CheckedChanged(object sender, EventArgs e)
        {
            pnlTouchTwoCls.Visible = false;
        }

        /// <summary>
        /// Standard dispose pattern. When disposing is false, the call comes from finalization, and
        /// the components container is left alone because it may already be finalized.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                // Releases the components held by the container that the designer created.
                components.Dispose();
            }
            // Always runs, in both the disposing and finalizing paths. The base UserControl
            // releases its window handle and disposes its child controls.
            base.Dispose(disposing);
        }

    }
}
