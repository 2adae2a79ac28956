namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// 主界面样式（setupOpSet.PosMainStyle 的取值）：0 为餐饮主界面（019 FrmMainFood），其余为奶茶等分页界面
    /// </summary>
    public static class PosMainStyle
    {
        public const int Restaurant = 0;
    }
}
