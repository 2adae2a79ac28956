namespace MILELOR.Mobile.Frm
{
    /// <summary>
    /// 上传备份数据的数据库类型（TableNameByType 按账套名前缀取得）
    /// </summary>
    public enum BwType
    {
        ySy,
        zmSy,
        yOnline,
        zmFz,
        xTSy,
        xTFz,
        xTYy,
        zdZx,
        erp
    }
}
