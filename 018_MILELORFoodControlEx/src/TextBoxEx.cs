using System.ComponentModel;
using System.Windows.Forms;

namespace MILELOR.Food.ControlEx
{
    /// <summary>
    /// TextBox that, with EnterToTab, moves the focus on to the next control when Enter is pressed.
    /// </summary>
    public class TextBoxEx : TextBox
    {
        public TextBoxEx()
        {
        }

        public TextBoxEx(IContainer container) : this()
        {
            container.Add(this);
        }

        public bool EnterToTab { get; set; }

        /// <summary>
        /// What the box is for, in words (a placeholder for the field's name).
        /// </summary>
        public string StrDescription { get; set; }

        public int TextType { get; set; }

        // Names the designers give TextType values. TEXT_TYPE.NUMBER is 1: 076 sets the same box
        // (txtCodePath) to TEXT_TYPE.NUMBER in one screen and to 1 in another. TextJudgeType.Int
        // names the same number kind; EmType.Normal is the plain box (0, the default).
        public static class EmType
        {
            public const int Normal = 0;
        }

        public static class TextJudgeType
        {
            public const int Int = 1;
        }

        public static class TEXT_TYPE
        {
            public const int NUMBER = 1;
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (EnterToTab && e.KeyCode == Keys.Enter && !e.Handled)
            {
                this.Parent?.SelectNextControl(this, true, true, true, true);
            }
        }
    }
}
