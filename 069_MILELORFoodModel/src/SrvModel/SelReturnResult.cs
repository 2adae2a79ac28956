namespace MILELOR.Food.Model.SrvModel
{
    /// <summary>
    /// Generic reply wrapper: tResult holds the payload of type T, and success is carried in both
    /// boolReturn and intReturn.
    /// </summary>
    public class SelReturnResult<T>
    {
        public int ID { set; get; }
        //加菜后返回是否成功
        public bool boolReturn { set; get; }
        //返回菜品列表数据
        public T tResult { set; get; }

        /// <summary>
        /// 是否成功
        /// </summary>
        public int intReturn { set; get; }
        /// <summary>
        /// 成功信息
        /// </summary>
        public string message { set; get; }
        /// <summary>
        /// 成功信息二
        /// </summary>
        public string message2 { set; get; }
        /// <summary>
        /// 失败信息
        /// </summary>
        public string errmessage { set; get; }
    }
}
