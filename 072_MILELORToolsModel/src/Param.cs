namespace MILELOR.Tools.Model
{
    /// <summary>
    /// 查询参数的基类 (ZPOrderParam)
    /// </summary>
    public class Param
    {
    }
}
