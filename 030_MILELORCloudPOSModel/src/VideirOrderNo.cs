namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// The video-overlay code as 064 FrmMainNewAI sends a held sale ("挂单,单号:"); FrmMainNew sends
    /// the same as LogType.FetchSale.
    /// </summary>
    public enum VideirOrderNo
    {
        End = LogType.FetchSale
    }
}
