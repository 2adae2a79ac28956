namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// The test.ini switch (BizConfig.AllowOpen) of the day report as 064 FrmMainNewAI names it;
    /// the name is the key, as FrmMoreNew passes "DayPrint".
    /// </summary>
    public enum uPOSFunction
    {
        DayPrint
    }
}
