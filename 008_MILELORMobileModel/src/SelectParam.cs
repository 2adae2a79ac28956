/*
 * Carries three query values as plain properties; softid is a non-nullable int, so an unset value
 * arrives as 0, not null.
 */
namespace MILELOR.Mobile.Model
{
  /// <summary>
  /// 菜单查询条件
  /// </summary>
  public class SelectParam
  {
    private int _softid;
    private string _onlyId;
    private string _menuId;

    public int softid
    {
      get { return _softid; } set { _softid = value; }
    }
    public string onlyId
    {
      get { return _onlyId; } set { _onlyId = value; }
    }
    public string menuId
    {
      get { return _menuId; } set { _menuId = value; }
    }
  }
}
