/*
 * Lists seven directory kinds with fixed values 0 to 6, so stored numbers stay stable.
 */
namespace MILELOR.Utility
{
    /// <summary>
    /// 目录配置文件类型
    /// </summary>
    public enum DirectoryTypeFlag
    {
        XML = 0,
        Image = 1,
        HTML = 2,
        Temp = 3,
        Download = 4,
        Export = 5,
        Other = 6,
    }
}
