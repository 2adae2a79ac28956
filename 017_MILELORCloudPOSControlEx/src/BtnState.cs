namespace MILELOR.Cloud.POS.ControlEx
{
    /// <summary>
    /// The two-state choice button under the name some designers use: the same button as
    /// BtnStateEx.
    /// </summary>
    public class BtnState : BtnStateEx
    {
    }
}
