namespace MILELOR.Cloud.POS.ControlEx
{
    /// <summary>
    /// How an amount is shown: None draws it as text; the others draw it as an image
    /// (CreateAmtImage paints Normal, and Image as Normal, LED_Loose and LED_Compact).
    /// </summary>
    public enum AmtImageType
    {
        None,
        Normal,
        LED_Loose,
        LED_Compact,
        Image,
        Blue
    }
}
