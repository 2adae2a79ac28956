namespace MILELOR.Food.Model
{
    /// <summary>
    /// 下载表时使用的查询参数
    /// </summary>
    public class DownTabParam
    {
        /// <summary>
        /// 表名
        /// </summary>
        public string sTablename { get; set; }
        /// <summary>
        /// 本地库最大变化标识
        /// </summary>
        public int iLocalChange { get; set; }
        /// <summary>
        /// 是否需要分公司一起 1.包含分公司数据 0.不包含分公司数据
        /// </summary>
        public int iIsBranch { get; set; }
        /// <summary>
        /// sql条件
        /// </summary>
        public string sWhere { get; set; }
        /// <summary>
        /// Defaults to "1", so the image conversion is on unless a caller sets another value.
        /// </summary>
        private string downImage = "1";
        /// <summary>
        /// 菜式图片是否需要换成Base64格式
        /// </summary>
        public string DownImage
        {
            get { return downImage; }
            set { downImage = value; }
        }

        public string sOldMenu { get; set; }
    }
}
