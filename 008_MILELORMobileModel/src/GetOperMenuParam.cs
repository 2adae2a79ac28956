/*
 * Carries three optional query values as plain get/set properties with no checks; softid is
 * nullable, so an unset id reads as null rather than 0.
 */
namespace MILELOR.Mobile.Model
{
  /// <summary>
  /// 获取分类接口查询条件
  /// </summary>
  public class GetOperMenuParam
  {
    private int? _softid;
    private string _onlyId;
    private string _operType;

    public int? softid
    {
      get { return _softid; } set { _softid = value; }
    }
    public string onlyId
    {
      get { return _onlyId; } set { _onlyId = value; }
    }
    public string operType
    {
      get { return _operType; } set { _operType = value; }
    }
  }
}
