namespace MILELOR.Food.Model
{
    /// <summary>
    /// gettoken方法的返回信息
    /// </summary>
    public class GettokenResult : IResult
    {
        /// <summary>
        /// itemVer为json的版本
        /// </summary>
        public string itemVer { get; set; }
        /// <summary>
        /// itemId为json的id
        /// </summary>
        public string itemId { get; set; }
        /// <summary>
        /// oResult为itemId的内容
        /// </summary>
        public object oResult { get; set; }
    }
}
