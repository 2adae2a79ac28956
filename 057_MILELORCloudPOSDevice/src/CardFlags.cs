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
        RD,

        // 042 FrmVipInputCard asks the user to insert (插入) a rear card and place (放置) an up card:
        // the contact and contactless readers above.
        rear = RD,
        up = RF
    }
}
