namespace MILELOR.Cloud.POS
{
    /// <summary>
    /// 销售常用值: the item-flag, unit, yes/no and scale-name values FrmMain2's item lines compare
    /// with (the values the other sale screens write out: item_flag "01" weighed, "03" open-price,
    /// units "A"/"B", "无电子秤_none" for no scale, the continuous-weight scales of
    /// Device.ScaleNames).
    /// </summary>
    public static class CommonSer
    {
        public const string itemkg = "01";
        public const string itemdz = "03";
        public const string unitA = "A";
        public const string unitB = "B";
        public const string YES = "1";
        public const string NO = "0";
        public const string mhdzp = "无电子秤_none";
        public const string daHuaElectronScale2 = "大华ACS-A";
        public const string pBX_OS2Electron = "PBX-OS2系列";
    }
}
