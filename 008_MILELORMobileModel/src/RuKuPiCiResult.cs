/*
 * Holds one row of record data as a plain data object whose properties each read and write a
 * private field without checks. The non-nullable members softid and appr_date take the language
 * defaults 0 and DateTime.MinValue when unset, while the nullable counts, prices and sort values
 * stay null.
 */
namespace MILELOR.Mobile.Model
{
  public class RuKuPiCiResult
  {
    private int _softid;
    private string _sheet_no;
    private string _pact_no;
    private string _sup_no;
    private string _item_no;
    private string _trans_key;
    private string _trans_no;
    private string _trans_name;
    private int? _sheet_sort;
    /// <summary>
    /// qty and noqty are decimal?, so arithmetic on them follows lifted rules: for example, qty 10
    /// with noqty null gives null for qty - noqty, not 10.
    /// </summary>
    private decimal? _qty;
    private decimal? _cost_prc;
    private int? _detail_sort;
    private string _choose_flag;
    private decimal? _noqty;
    /// <summary>
    /// appr_date is a plain DateTime, so an unset value cannot be told apart from a stored
    /// DateTime.MinValue.
    /// </summary>
    private System.DateTime _appr_date;
    public int softid
    {
      get { return _softid; } set { _softid = value; }
    }
    public string sheet_no
    {
      get { return _sheet_no; } set { _sheet_no = value; }
    }
    public string pact_no
    {
      get { return _pact_no; } set { _pact_no = value; }
    }
    public string sup_no
    {
      get { return _sup_no; } set { _sup_no = value; }
    }
    public string item_no
    {
      get { return _item_no; } set { _item_no = value; }
    }
    public string trans_key
    {
      get { return _trans_key; } set { _trans_key = value; }
    }
    public string trans_no
    {
      get { return _trans_no; } set { _trans_no = value; }
    }
    public string trans_name
    {
      get { return _trans_name; } set { _trans_name = value; }
    }
    public int? sheet_sort
    {
      get { return _sheet_sort; } set { _sheet_sort = value; }
    }
    public decimal? qty
    {
      get { return _qty; } set { _qty = value; }
    }
    public decimal? cost_prc
    {
      get { return _cost_prc; } set { _cost_prc = value; }
    }
    public int? detail_sort
    {
      get { return _detail_sort; } set { _detail_sort = value; }
    }
    public string choose_flag
    {
      get { return _choose_flag; } set { _choose_flag = value; }
    }
    public decimal? noqty
    {
      get { return _noqty; } set { _noqty = value; }
    }
    public System.DateTime appr_date {
      get { return _appr_date; } set { _appr_date = value; }
    }
  }
}
