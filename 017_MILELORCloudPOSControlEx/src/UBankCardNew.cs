/*********************************************************
 * 
 * 描     述：卡片选择器用户控件
 * 
*********************************************************/
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MILELOR.Cloud.POS.ControlEx
{
    public partial class UBankCardNew : UserControl
    {
        
        #region 成员变量

        [Browsable(true)]
        [Description("名称")]
        private string _cardName;

        [Browsable(true)]
        [Description("卡类型编码")]
        private string _cardNo;

        [Browsable(true)]
        [Description("快捷键")]
        private string _keyCode;


        [Browsable(true)]
        [Description("选择")]
        private bool _Checked = false;

        private Size _cardSize;
        #endregion


        #region 属性

        public string CardName
        {
            get { return _cardName; }
            set
            {
                _cardName = value;
                // The label width is derived from the control's width at this moment, so setting
                // CardSize first gives the intended split.
                this.SetCardName();
            }
        }

        public string CardNo
        {
            get { return _cardNo; }
            set
            {
                // Only stored; changing it does not redraw anything.
                _cardNo = value;
            }
        }

        

        public string KeyCode
        {
            get { return _keyCode; }
            set
            {
                _keyCode = value;
                SetKeyCode();
            }
        }
        /// <summary>
        /// 快捷键区域显示
        /// </summary>
        private void SetKeyCode()
        {
            // A null key code leaves the key label empty.
            this.lblKey.Text = _keyCode;
        }

        /// <summary>
        /// 显示卡片名称区域
        /// </summary>
        private void SetCardName()
        {
            this.lblCardName.Text = this._cardName;
            // Integer half of the current width, e.g. 134 gives 67. Both labels dock Left, the
            // name label at the left edge and the key label (45 wide) right after it, so a
            // 134-pixel card leaves 22 pixels with no label.
            this.lblCardName.Width = this.Width / 2;

        }

        public bool Checked
        {
            get { return _Checked; }
            set
            {
                // The style is reapplied on every assignment, not just on change.
                _Checked = value;
                SetChecked();
            }
        }


        [Browsable(true)]
        [Description("大小")]
        public Size CardSize
        {
            get { return _cardSize; }
            set
            {
                _cardSize = value;
                SetCardSize();
            }
        }
        #endregion


        public UBankCardNew()
        {
            InitializeComponent();
        }



        private void UBankCard_Load(object sender, EventArgs e)
        {
           // Chooses the image from _Checked, since Checked can be set before Load; label colors
           // and key visibility are not touched here.
           this.BackgroundImage = _Checked ? Properties.Resources.card2 : Properties.Resources.card;
           this.BackgroundImageLayout = ImageLayout.Zoom;
        }

        #region 设置控件大小

        private void SetCardSize()
        {

            // Both labels keep their widths and only follow the new height.
            this.Height = this._cardSize.Height;
            this.Width = this._cardSize.Width;
        }

        #endregion

        #region 设置控件样式

        private void SetChecked()
        {
            // Held so it can be released once the new image is assigned.
            Image oldImage = this.BackgroundImage;
            if (_Checked)
            {
                this.BackgroundImage = Properties.Resources.card2;
                this.lblCardName.ForeColor = Color.White;
                this.lblKey.Visible = false;
            }
            else
            {
                this.BackgroundImage = Properties.Resources.card;
                // Unchecked text color; it differs from the designer's initial color until Checked
                // is first set to false.
                this.lblCardName.ForeColor = Color.FromArgb(81, 200, 106);
                this.lblKey.Visible = true;
            }
            // The reference check keeps the image now on screen from being disposed when the same
            // object comes back.
            if (oldImage != null && oldImage != this.BackgroundImage)
                oldImage.Dispose();
        }

        #endregion 

        private void OnClick(object sender, EventArgs e)
        {
            // Clicks on either label are routed here and raise the control's Click event, so a
            // consumer handles one event for the whole card.
            base.OnClick(e);
        }
    }
}
