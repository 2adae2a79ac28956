namespace MILELOR.Cloud.POS.ControlEx.KeyBoard
{
    /// <summary>
    /// Which on-screen keyboard a text box calls up.
    /// </summary>
    public enum KeyBoardType
    {
        Normal,
        ToSelf,
        UCKeyBorderAll_EN,
        UCKeyBorderNum
    }
}
