/*
 * Holds one header record as a plain data object: each property reads or writes its own private
 * field directly, with no validation, so values come back exactly as set and no call order is
 * needed. The nullable DateTime members stay null when absent, whereas the plain DateTime members
 * fall back to DateTime.MinValue. The one collection member is handed out by reference.
 */
using System;
namespace MILELOR.Mobile.Model
{
  public class pm_t_flow_mainResult
  {
    /// <summary>
    /// softid reads as 0 when unset, since it is a non-nullable int.
    /// </summary>
    private int _softid;
    private string _sheet_no;
    private string _branch_no;
    private string _price_type;
    /// <summary>
    /// oper_date, start_date and end_date are non-nullable DateTime, so an instance built without
    /// them reports DateTime.MinValue for each.
    /// </summary>
    private DateTime _oper_date;
    private string _oper_id;
    private string _approve_flag;
    private string _memo;
    private string _object_type;
    private string _deal_man;
    private string _approve_man;
    private string _approveed_id;
    /// <summary>
    /// approve_date is nullable, so unlike oper_date it can be null when no date has been set.
    /// </summary>
    private DateTime? _approve_date;
    private string _other_no;
    private string _other1;
    private string _other2;
    private string _other3;
    private DateTime _start_date;
    private DateTime _end_date;
    private string _valid_flag;
    /// <summary>
    /// valid_date is likewise nullable and stays null until assigned.
    /// </summary>
    private DateTime? _valid_date;
    /// <summary>
    /// chg_costamt, chg_settleamt and change_rpamt are strings, so this class performs no numeric
    /// check on them.
    /// </summary>
    private string _chg_costamt;
    private string _chg_settleamt;
    private string _change_rpamt;
    private string _create_branch;
    private string _chgcost_flag;
    /// <summary>
    /// branch_nos starts as null, not an empty list, so callers must check for null before
    /// enumerating it. The getter returns the stored list itself, so adding to it through one
    /// reference changes what every holder of this object sees.
    /// </summary>
    private System.Collections.Generic.List<string> _branch_nos;
    private string _print_flag;
    private string _sheet_status;
    private string _branch_no_jg;
    private string _computer_name;
    private string _appr_text;
    public int softid
    {
      get { return _softid; } set { _softid = value; }
    }
    public string sheet_no
    {
      get { return _sheet_no; } set { _sheet_no = value; }
    }
    public string branch_no
    {
      get { return _branch_no; } set { _branch_no = value; }
    }
    public string price_type
    {
      get { return _price_type; } set { _price_type = value; }
    }
    public DateTime oper_date
    {
      get { return _oper_date; } set { _oper_date = value; }
    }
    public string oper_id
    {
      get { return _oper_id; } set { _oper_id = value; }
    }
    public string approve_flag
    {
      get { return _approve_flag; } set { _approve_flag = value; }
    }
    public string memo
    {
      get { return _memo; } set { _memo = value; }
    }
    public string object_type
    {
      get { return _object_type; } set { _object_type = value; }
    }
    public string deal_man
    {
      get { return _deal_man; } set { _deal_man = value; }
    }
    public string approve_man
    {
      get { return _approve_man; } set { _approve_man = value; }
    }
    public string approveed_id
    {
      get { return _approveed_id; } set { _approveed_id = value; }
    }
    public DateTime? approve_date
    {
      get { return _approve_date; } set { _approve_date = value; }
    }
    public string other_no
    {
      get { return _other_no; } set { _other_no = value; }
    }
    public string other1
    {
      get { return _other1; } set { _other1 = value; }
    }
    public string other2
    {
      get { return _other2; } set { _other2 = value; }
    }
    public string other3
    {
      get { return _other3; } set { _other3 = value; }
    }
    public DateTime start_date
    {
      get { return _start_date; } set { _start_date = value; }
    }
    public DateTime end_date
    {
      get { return _end_date; } set { _end_date = value; }
    }
    public string valid_flag
    {
      get { return _valid_flag; } set { _valid_flag = value; }
    }
    public DateTime? valid_date
    {
      get { return _valid_date; } set { _valid_date = value; }
    }
    public string chg_costamt
    {
      get { return _chg_costamt; } set { _chg_costamt = value; }
    }
    public string chg_settleamt
    {
      get { return _chg_settleamt; } set { _chg_settleamt = value; }
    }
    public string change_rpamt
    {
      get { return _change_rpamt; } set { _change_rpamt = value; }
    }
    public string create_branch
    {
      get { return _create_branch; } set { _create_branch = value; }
    }
    public string chgcost_flag
    {
      get { return _chgcost_flag; } set { _chgcost_flag = value; }
    }
    /// <summary>
    /// Assigning a new list only replaces the reference; the previous list is neither copied nor
    /// cleared.
    /// </summary>
    public System.Collections.Generic.List<string> branch_nos
    {
      get { return _branch_nos; } set { _branch_nos = value; }
    }
    public string print_flag
    {
      get { return _print_flag; } set { _print_flag = value; }
    }
    public string sheet_status
    {
      get { return _sheet_status; } set { _sheet_status = value; }
    }
    public string branch_no_jg
    {
      get { return _branch_no_jg; } set { _branch_no_jg = value; }
    }
    public string computer_name
    {
      get { return _computer_name; } set { _computer_name = value; }
    }
    public string appr_text
    {
      get { return _appr_text; } set { _appr_text = value; }
    }
  }
}
