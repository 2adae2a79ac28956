using System;
using System.Drawing;

namespace MILELOR.Cloud.POS.ControlEx
{
    /// <summary>
    /// The keyboard and function button: a ButtonEx that also carries the pay code (CardNo),
    /// hot key and pay flag the forms read back.
    /// </summary>
    public class Bntex : ButtonEx
    {
        /// <summary>
        /// The themes the designers name. Button1 to Button8 and Default are ButtonEx's themes;
        /// Default and any other name draw as Default, with the colours the designer sets; where it
        /// sets them empty, with the colour the name says, else as Button8 (ButtonEx's initial theme).
        /// </summary>
        public new enum ButtonStyle
        {
            Button1, Button2, Button3, Button4, Button5, Button6,
            Button7, Button8, Default, AngleB, Blue, BlueBtn,
            Bn, ButtonText2, Cancel, CancelBtn, CenterImage, CenterText,
            Close, Common, Confirm, Control_Button_Type2, Custom, Customize1,
            DefaultButton, ESign5, Enquiry, Finish, Five, GradationButton3,
            Gray, Green, ImageBlue, ImageOnlyCollapseMouseKeepPress, ImageText, Label,
            LoseFocus, MyStyle5, NoKbdKeyPressBtn, Normal, Ok, Orange,
            PictureButton, PureText, Rectangle, Red, RedGradientStyle, Round,
            RoundCorner, RoundRect, RoundRectangle, Rounded, RoundedRectangle, ScaleBgTextNew,
            SelectType, Style5, TextButton, Three, TransparentAndImageAlternate, TwoColor_FixMode,
            Vertical, WinXp, YuanJiao, _Themes3Gray, eStyleCustom2, green,
            hashBorder, javaStyle, noDockStyle, ondBntStyle2, red, refresh,
            图片和文本并排放, 按下在凹陷外图片
        }

        private ButtonStyle btnStyle = ButtonStyle.Default;

        public new ButtonStyle BtnStyle
        {
            get { return btnStyle; }
            set
            {
                btnStyle = value;
                ButtonEx.ButtonStyle style;
                base.BtnStyle = Enum.TryParse(value.ToString(), out style) && Enum.IsDefined(typeof(ButtonEx.ButtonStyle), style)
                    ? style : ButtonEx.ButtonStyle.Default;
            }
        }

        public new Color ButtonGotColor { get { return base.ButtonGotColor; } set { base.ButtonGotColor = Fill(value); } }

        public new Color ButtonLostColor { get { return base.ButtonLostColor; } set { base.ButtonLostColor = Fill(value); } }

        private Color Fill(Color value)
        {
            if (!value.IsEmpty || base.BtnStyle != ButtonEx.ButtonStyle.Default)
                return value;
            Color named = Color.FromName(btnStyle == ButtonStyle.RedGradientStyle ? "Red" : btnStyle.ToString());
            if (!named.IsKnownColor)
                base.BtnStyle = ButtonEx.ButtonStyle.Button8;
            return named;
        }

        public string CardNo { get; set; }

        public string HotKey { get; set; }

        public string IsPay { get; set; }

        public Color EnterColor { get; set; }
    }
}
