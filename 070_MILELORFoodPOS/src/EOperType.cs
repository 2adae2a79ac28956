namespace MILELOR.Food.POS
{
    /// <summary>
    /// 操作日志类型(pos_log.oper_type)：换台、宴席加台
    /// </summary>
    public enum EOperType
    {
        ChangeDesk,//换台
        Open_Add//宴席加台
    }
}
