/*
 * Carries a printNo value with softid defaulting to SysParam.softId; the name is camel case here,
 * unlike print_no in the param classes.
 */
namespace MILELOR.Food.Model.PrintModel
{
    /// <summary>
    /// 餐饮打印表
    /// </summary>
    public class bi_printinfoResult : IResult
    {
        #region BaseCol

        public int? softid { get; set; } = SysParam.softId;

        #endregion BaseCol

        #region NormalCol

        public string printNo { get; set; }

        #endregion NormalCol
    }
}
