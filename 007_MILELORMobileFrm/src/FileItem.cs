namespace MILELOR.Mobile.Frm
{
    /// <summary>
    /// 文件或目录项：名称与完整路径
    /// </summary>
    public class FileItem
    {
        public string Name { get; set; }
        public string FullName { get; set; }
    }
}
