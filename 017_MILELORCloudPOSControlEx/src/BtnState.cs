namespace MILELOR.Cloud.POS.ControlEx
{
    /// <summary>
    /// The two-state choice button under the name some designers use: the same button as
    /// BtnStateEx, with white text in both states as the suite's BtnState (018) has; those designers
    /// set no text colour (BtnStateEx's unchecked text is black, on its black or dark background).
    /// </summary>
    public class BtnState : BtnStateEx
    {
        public BtnState()
        {
            ForeColor = LostForeColor = System.Drawing.Color.White;
        }
    }
}
