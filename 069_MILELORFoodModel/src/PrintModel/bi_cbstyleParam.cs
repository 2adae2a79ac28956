/*
 * Holds one row tying a cb_no to a print_style and a print_no, with softid copied from
 * SysParam.softId whenever an instance is built.
 */
namespace MILELOR.Food.Model.PrintModel
{
    /// <summary>
    /// 餐饮打印样式关系表(厨房关联厨打样式)
    /// </summary>
    public class bi_cbstyleParam : IParam
    {
        #region BaseCol

        public int? softid { get; set; } = SysParam.softId;

        #endregion BaseCol

        #region NormalCol

        public string cb_no { get; set; }

        public string print_style { get; set; }

        public string print_no { get; set; }

        #endregion NormalCol
    }
}
