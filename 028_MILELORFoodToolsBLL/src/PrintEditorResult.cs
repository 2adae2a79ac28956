namespace MILELOR.Food.Tools.BLL
{
    /// <summary>
    /// 打印插件的业务结果
    /// </summary>
    public class PrintEditorResult
    {
        /// <summary>
        /// 业务结果
        /// </summary>
        public bool bResult { get; set; }
        /// <summary>
        /// 返回信息
        /// </summary>
        public string msg { get; set; }

    }
}
