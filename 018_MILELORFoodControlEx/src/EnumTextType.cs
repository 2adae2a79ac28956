namespace MILELOR.Food.ControlEx
{
    /// <summary>
    /// Value a designer gives TextBoxEx.TextType: Num is the number kind (TextBoxEx.TEXT_TYPE.NUMBER).
    /// </summary>
    public static class EnumTextType
    {
        public const int Num = TextBoxEx.TEXT_TYPE.NUMBER;
    }
}
