namespace MILELOR.Food.POS
{
    /// <summary>
    /// 开台方式(FrmChangeDesk的type参数用其名称)
    /// </summary>
    public enum ControlMethod
    {
        add//加台
    }
}
