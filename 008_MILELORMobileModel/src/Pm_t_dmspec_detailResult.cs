/*
 * Holds one row of item price data as a plain data object: each public property reads and writes
 * its own private field directly, with no validation, conversion or shared state, so values come
 * back exactly as set. Value-type fields that are not Nullable keep their language defaults until
 * assigned, while the Nullable ones can tell "not given" apart from zero. No call order is
 * required.
 */
using System;
namespace MILELOR.Mobile.Model
{
  public class pm_t_dmspec_detailResult
  {
    /// <summary>
    /// softid is a non-nullable int, so an unset softid reads as 0, unlike the int? softid in
    /// GetOperMenuParam.
    /// </summary>
    private int _softid;
    /// <summary>
    /// flow_id is a decimal rather than an integer type and reads as 0 when never assigned.
    /// </summary>
    private decimal _flow_id;
    private string _sheet_no;
    private Nullable<int> _sheet_sort;
    private string _item_no;
    /// <summary>
    /// The old and new price pairs are Nullable&lt;decimal&gt;, so a missing price stays null
    /// instead of becoming 0; arithmetic on them uses lifted operators, so for example a null price
    /// plus 5 gives null, not 5.
    /// </summary>
    private Nullable<decimal> _old_price;
    private Nullable<decimal> _new_price;
    /// <summary>
    /// start_date and end_date are plain DateTime, so an instance never given dates returns
    /// DateTime.MinValue for both rather than null, and a range check against them cannot tell
    /// "unset" from a real date.
    /// </summary>
    private System.DateTime _start_date;
    private System.DateTime _end_date;
    private Nullable<decimal> _old_saleprice;
    private Nullable<decimal> _new_saleprice;
    /// <summary>
    /// Unlike start_date and end_date, the pos_ date pair is nullable and stays null when not
    /// supplied.
    /// </summary>
    private Nullable<System.DateTime> _pos_startdate;
    private Nullable<System.DateTime> _pos_enddate;
    private string _branch_no;
    private string _supcust_no;
    private string _dm_specflag;
    private string _other1;
    private string _stop_flag;
    private string _unit_no;
    /// <summary>
    /// unit_factor is a non-nullable decimal that reads as 0 until set, so multiplying by an unset
    /// factor gives 0 and dividing by it throws DivideByZeroException.
    /// </summary>
    private decimal _unit_factor;
    private string _barcode;
    private string _item_subno;
    private string _item_name;
    private string _item_subname;
    private string _item_size;
    public int softid
    {
      get { return _softid; } set { _softid = value; }
    }
    public decimal flow_id
    {
      get
      {
        return _flow_id;
      }
      set
      {
        _flow_id = value;
      }
    }
    public string sheet_no
    {
      get
      {
        return _sheet_no;
      }
      set
      {
        _sheet_no = value;
      }
    }
    public Nullable<int> sheet_sort
    {
      get
      {
        return _sheet_sort;
      }
      set
      {
        _sheet_sort = value;
      }
    }
    public string item_no
    {
      get
      {
        return _item_no;
      }
      set
      {
        _item_no = value;
      }
    }
    public Nullable<decimal> old_price
    {
      get
      {
        return _old_price;
      }
      set
      {
        _old_price = value;
      }
    }
    public Nullable<decimal> new_price
    {
      get
      {
        return _new_price;
      }
      set
      {
        _new_price = value;
      }
    }
    public System.DateTime start_date
    {
      get
      {
        return _start_date;
      }
      set
      {
        _start_date = value;
      }
    }
    public System.DateTime end_date
    {
      get
      {
        return _end_date;
      }
      set
      {
        _end_date = value;
      }
    }
    public Nullable<decimal> old_saleprice
    {
      get
      {
        return _old_saleprice;
      }
      set
      {
        _old_saleprice = value;
      }
    }
    public Nullable<decimal> new_saleprice
    {
      get
      {
        return _new_saleprice;
      }
      set
      {
        _new_saleprice = value;
      }
    }
    public Nullable<System.DateTime> pos_startdate
    {
      get
      {
        return _pos_startdate;
      }
      set
      {
        _pos_startdate = value;
      }
    }
    public Nullable<System.DateTime> pos_enddate
    {
      get
      {
        return _pos_enddate;
      }
      set
      {
        _pos_enddate = value;
      }
    }
    public string branch_no
    {
      get
      {
        return _branch_no;
      }
      set
      {
        _branch_no = value;
      }
    }
    public string supcust_no
    {
      get
      {
        return _supcust_no;
      }
      set
      {
        _supcust_no = value;
      }
    }
    public string dm_specflag
    {
      get
      {
        return _dm_specflag;
      }
      set
      {
        _dm_specflag = value;
      }
    }
    public string other1
    {
      get
      {
        return _other1;
      }
      set
      {
        _other1 = value;
      }
    }
    public string stop_flag
    {
      get
      {
        return _stop_flag;
      }
      set
      {
        _stop_flag = value;
      }
    }
    public string unit_no
    {
      get { return _unit_no; } set { _unit_no = value; }
    }
    public decimal unit_factor
    {
      get { return _unit_factor; } set { _unit_factor = value; }
    }
    public string barcode
    {
      get { return _barcode; } set { _barcode = value; }
    }
    public string item_subno
    {
      get { return _item_subno; } set { _item_subno = value; }
    }
    public string item_name
    {
      get { return _item_name; } set { _item_name = value; }
    }
    public string item_subname
    {
      get { return _item_subname; } set { _item_subname = value; }
    }
    public string item_size
    {
      get { return _item_size; } set { _item_size = value; }
    }
  }
}
