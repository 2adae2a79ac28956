namespace MILELOR.Cloud.POS.ControlEx
{
    /// <summary>
    /// The image-and-text function button under the name some designers use: the same button
    /// as ButtonForImageEx.
    /// </summary>
    public class BtnImage : ButtonForImageEx
    {
    }
}
