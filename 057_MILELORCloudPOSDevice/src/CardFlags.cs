namespace MILELOR.Cloud.POS.Device
{
    /// <summary>
    /// 读卡器模式枚举[接触是非接触]    
    /// </summary>
    public enum CardFlags
    {
        /// <summary>
        /// MODE=M非接触式IC卡
        /// </summary>
        RF,
        /// <summary>
        /// MODE=N接触式IC卡
        /// </summary>
        RD
    }
}
