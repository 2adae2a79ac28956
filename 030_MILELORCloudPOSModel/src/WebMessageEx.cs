namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// The video-overlay code as 064 FrmMainNewAI sends a fetched held sale ("取单,单号:"); FrmMainNew
    /// sends the same as LogType.Obtain.
    /// </summary>
    public enum WebMessageEx
    {
        CustomerDisplay = LogType.Obtain
    }
}
