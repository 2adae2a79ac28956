/*
 * Sends a merchant id and a clear version number for data-clear handling.
 */
namespace MILELOR.Cloud.POS.Model
{
    public partial class dataclearflowParam
    {
        /// <summary>
        /// 必须字段
        /// </summary>
        public int softid { get; set; }
        public int clearVer { get; set; }
    }
}
