/*
 * Holds a version check reply as four strings; IsUpdate is a string as well, not a bool.
 */
namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// 检查POS最新版本号的返回
    /// </summary>
    public class PosVerResult
    {
        public string PosVer { get; set; }
        public string UpdateVer { get; set; }
        public string PosMd5 { get; set; }
        public string IsUpdate { get; set; }
    }
} 
