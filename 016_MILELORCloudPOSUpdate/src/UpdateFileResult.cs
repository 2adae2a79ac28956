namespace MILELOR.Cloud.POS.Update
{
    /// <summary>
    /// 文件一读的结果
    /// </summary>
    public class UpdateFileResult
    {
        //校验成功
        public bool bResult { get; set; }
        /// <summary>
        /// 文件名称
        /// </summary>
        public string sFilename { get; set; }
        /// <summary>
        /// DataContractJsonSerializer writes byte arrays as arrays of numbers, so file contents
        /// grow several times in JSON.
        /// </summary>
        public byte[] bFileData { get; set; }
        
        /// <summary>
        /// 回馈消息
        /// </summary>
        public string sMsg { get; set; }
        public string sMd5 { get; set; }
    }
}
