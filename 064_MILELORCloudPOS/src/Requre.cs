namespace MILELOR.Cloud.POS
{
    /// <summary>
    /// 系统参数的"是": the value a yes/no system setting holds when it is on.
    /// </summary>
    public static class Requre
    {
        public const string isYes = "1";
    }
}
