namespace MILELOR.Food.Model
{
    /// <summary>
    ///  c# 对应于客户端Message.
    /// </summary>
    public class SocketMessageModel
    {
        /// <summary>
        ///  来自于谁，可为空。
        /// </summary>
        public string From {get;set;}

        /// <summary>
        ///  发送给谁。如果为空，则发送给所有人。
        /// </summary>
        public string To { get; set; }

        /// <summary>
        /// 内容。
        /// </summary>
        public string content { get; set; }

    }
}
