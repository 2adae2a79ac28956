namespace MILELOR.Mobile.Model
{
    /// <summary>
    /// 调拨单的来源设备 (0-Window 1-Android设备)
    /// </summary>
    public enum scl_transfer_dev_type
    {
        Window = 0
    }
}
