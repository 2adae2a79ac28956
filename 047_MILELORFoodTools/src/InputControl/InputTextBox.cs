namespace MILELOR.Food.Tools.InputControl
{
    /// <summary>
    /// The input kinds a designer gives a text box's TextType (an int on 018's TextBoxEx): NumInput is the number kind.
    /// </summary>
    public class InputTextBox
    {
        public static class TextBoxType
        {
            public const int NumInput = MILELOR.Food.ControlEx.TextBoxEx.TEXT_TYPE.NUMBER;
        }
    }
}
