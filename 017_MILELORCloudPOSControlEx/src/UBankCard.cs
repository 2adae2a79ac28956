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
    public partial class UBankCard : UserControl
    {
        #region 成员变量

        [Browsable(true)]
        [Description("名称")]
        private string _cardName;

        [Browsable(true)]
        [Description("卡类型编码")]
        private string _cardNo;

        /// <summary>
        /// Only stored and returned by CoinRate; nothing in this control displays or converts it.
        /// </summary>
        [Browsable(true)]
        [Description("汇率")]
        private decimal _coinRate = 0;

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
                // Setting the name also resizes its label from the control's current width, so
                // CardSize should be set first; see SetCardName.
                _cardName = value;
                this.SetCardName();
            }
        }

       public string CardNo
       {
           get { return _cardNo; }
           set
           {
               _cardNo = value;
           }
       }

       public decimal CoinRate
       {
           get { return _coinRate; }
           set
           {
               _coinRate = value;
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
           // Integer division of the current width: a 134-pixel card gives a 67-pixel name label,
           // and 135 also gives 67. The key label, docked Fill, takes the rest, and a later
           // CardSize change does not recompute this width.
           this.lblCardName.Width = this.Width / 2; 
  
       }

       public bool Checked
       {
           get { return _Checked; }
           set
           {
               // Every assignment reapplies the style, even when the value is unchanged.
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


        public UBankCard()
        {
            InitializeComponent();
        }


        private void UBankCard_Load(object sender, EventArgs e)
        {
            // The image follows _Checked because Checked may be set before the control loads;
            // label colors and key visibility are left as the designer or SetChecked set them.
            this.BackgroundImage = _Checked ? Properties.Resources.card2 : Properties.Resources.card;
           this.BackgroundImageLayout = ImageLayout.Zoom;
        }

        #region 设置控件大小

        private void SetCardSize()
        {
            
            // The docked labels follow the new height, but the name label keeps the width
            // SetCardName gave it.
            this.Height = this._cardSize.Height;
            this.Width = this._cardSize.Width;
        }

        #endregion

        #region 设置控件样式

        private void SetChecked()
        {
            // Kept so it can be disposed after the swap.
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
                // This differs from the designer's initial label color, so it only appears once
                // Checked has been set to false.
                this.lblCardName.ForeColor = Color.FromArgb(81, 200, 106);
                this.lblKey.Visible = true;
            }
            // Disposes only when the property now holds a different object, so the image being
            // shown is not disposed.
            if (oldImage != null && oldImage != this.BackgroundImage)
                oldImage.Dispose();
        }

        #endregion 

        private void OnClick(object sender, EventArgs e)
        {
            // Both labels' Click events are wired here, so a click on either label raises this
            // control's own Click event.
            base.OnClick(e);
        }
    }
}
