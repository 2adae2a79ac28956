/*
 * Stores eleven text values as plain string properties; each accessor reads or writes its own
 * private field with no parsing, defaults or checks, so every value is null until assigned and is
 * returned exactly as set.
 */
namespace MILELOR.Mobile.Model
{
  public class PosWebApiSrvConfig
  {
    private string _DBIP;
    /// <summary>
    /// DBPort is kept as a string, so nothing in this class checks that it holds a number.
    /// </summary>
    private string _DBPort;
    private string _DB;
    private string _DBUser;
    private string _DBPwd;

    private string _softId;
    private string _tableName;
    private string _DBList;
    private string _saveInfo;
    /// <summary>
    /// bakTime and bakDate are strings rather than DateTime, so this class enforces no date or time
    /// format on them.
    /// </summary>
    private string _bakTime;
    private string _bakDate;

    public string DBIP
    {
      get
      {
        return _DBIP;
      }
      set
      {
        _DBIP = value;
      }
    }
    public string DBPort
    {
      get
      {
        return _DBPort;
      }
      set
      {
        _DBPort = value;
      }
    }
    public string DB
    {
      get
      {
        return _DB;
      }
      set
      {
        _DB = value;
      }
    }
    public string DBUser
    {
      get
      {
        return _DBUser;
      }
      set
      {
        _DBUser = value;
      }
    }
    public string DBPwd
    {
      get
      {
        return _DBPwd;
      }
      set
      {
        _DBPwd = value;
      }
    }
    public string softId
    {
      get { return _softId; } set { _softId = value; }
    }
    public string tableName
    {
      get { return _tableName; } set { _tableName = value; }
    }
    public string DBList
    {
      get { return _DBList; } set { _DBList = value; }
    }
    public string saveInfo
    {
      get { return _saveInfo; } set { _saveInfo = value; }
    }
    public string bakTime
    {
      get { return _bakTime; } set { _bakTime = value; }
    }
    public string bakDate
    {
      get { return _bakDate; } set { _bakDate = value; }
    }

  }
}
