/*
 * Holds two query values as plain properties; an unset softid reads as 0.
 */
namespace MILELOR.Mobile.Model
{
  public class SelectTypeParam
  {
    private int _softid;
    private string _typeId;

    public int softid
    {
      get { return _softid; } set { _softid = value; }
    }
    public string typeId
    {
      get { return _typeId; } set { _typeId = value; }
    }
  }
}
