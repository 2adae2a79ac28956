/*
 * Groups plain mutable data classes, most of them implementing IParam, whose only logic is the
 * defaults set by field initializers. Those initializers read SysParam.softId, and in one class
 * SysParam.BranchNo, when each object is constructed. An instance therefore keeps the value
 * current at that moment, and a later change to SysParam does not reach it. Nothing validates or
 * links the properties, so each reference or nullable field left untouched stays null.
 */
using System;
using MILELOR.Food.Model;

namespace MILELOR.Food.Model
{
    /// <summary>
    /// A new instance carries zero for both amounts and "0" for dou_flag instead of null, while
    /// give_id starts at 0 and give_name at null until set.
    /// </summary>
    public  class vip_sparegive:IParam
{
    private int _give_id;
    private string _give_name;
    /// <summary>
    /// Captured once per instance at construction; assigning softid later overrides it for this
    /// object only.
    /// </summary>
    private int _softid = SysParam.softId;
    /// <summary>
    /// Starts at 0 rather than null, but the setter accepts null, so readers still need to handle a
    /// missing value.
    /// </summary>
    private decimal? _full_amt = 0;
    private decimal? _give_amt = 0;
    private string _dou_flag = "0";
    public vip_sparegive() { }
    public int softid
    {
      get { return _softid; }
      set { _softid = value; }
    }
    public int give_id
    {
      get { return _give_id; }
      set { _give_id = value; }
    }
    public string give_name
    {
      get { return _give_name; }
      set { _give_name = value; }
    }
    public decimal? full_amt
    {
      get { return _full_amt; }
      set { _full_amt = value; }
    }
    public decimal? give_amt
    {
      get { return _give_amt; }
      set { _give_amt = value; }
    }
    public string dou_flag
    {
      get { return _dou_flag; }
      set { _dou_flag = value; }
    }
}
    /// <summary>
    /// The Serializable attribute lets this class pass through .NET runtime serialization; the
    /// backing fields of wmtype_no and wmtype_name are serialized along with the explicit fields.
    /// </summary>
    [Serializable]
    public class vip_typeinfo:IParam
{
     private string _viptype_no;
     private string _viptype_name;
     private string _sale_way;
     /// <summary>
     /// A new type starts with is_integral "1", is_spare "0" and discount 1 rather than null, so an
     /// unconfigured object already carries these values.
     /// </summary>
     private string _is_integral = "1";
     private string _is_spare = "0";
     private decimal? _discount = 1;
     private string _vip_memo;
     private string _is_app;
     private int _softid = SysParam.softId;

     public int softid
     {
       get { return _softid; }
       set { _softid = value; }
     }
     public string viptype_no
     {
       get { return _viptype_no; }
       set { _viptype_no = value; }
     }
     public string viptype_name
     {
       get { return _viptype_name; }
       set { _viptype_name = value; }
     }
     public string sale_way
     {
       get { return _sale_way; }
       set { _sale_way = value; }
     }
     public string is_integral
     {
       get { return _is_integral; }
       set { _is_integral = value; }
     }
     public string is_spare
     {
       get { return _is_spare; }
       set { _is_spare = value; }
     }
     public decimal? discount
     {
       get { return _discount; }
       set { _discount = value; }
     }
     public string vip_memo
     {
       get { return _vip_memo; }
       set { _vip_memo = value; }
     }
     public string is_app
     {
       get { return _is_app; }
       set { _is_app = value; }
     }
     public string wmtype_no { get; set; }
     public string wmtype_name { get; set; }
}
/// <summary>
/// Unlike most classes here it does not implement IParam, and its softid is a nullable int that
/// still defaults to SysParam.softId, so it is non-null unless a caller clears it.
/// </summary>
public class vip_updateParam
{
public vip_updateParam() { }
public string next_viptype { get; set; }
/// <summary>
/// Held as a string here while vip_updateResult carries vip_integral as decimal?, so a caller
/// moving values between the two must convert.
/// </summary>
public string vip_integral { get; set; }
public string vip_memo { get; set; }
/// <summary>
/// viptype_nos and vip_integrals are separate arrays with no check on their lengths; both start
/// null.
/// </summary>
public string[] viptype_nos { get; set; }
public string[] vip_integrals { get; set; }
public string keyword { get; set; }
public DateTime? last_date { get; set; }
public int? last_change { get; set; }
public int? softid { get; set; } = SysParam.softId;
}
 public  class vip_updateResult
{
  public string next_viptype { get; set; }
  public string viptype_name { get; set; }
  public decimal? vip_integral { get; set; }
  public string vip_memo { get; set; }
  public int? softid { get; set; }= SysParam.softId;
}
   /// <summary>
   /// sheet_value is a non-nullable int, so an unset value reads as 0 rather than null.
   /// </summary>
   public  class sys_sheet_flowParam : IParam
   {
     public string sheet_id { get; set; }
     public string sheet_date { get; set; }
     public int sheet_value { get; set; }
     public int softid { get; set; } = SysParam.softId;
   }

   public class pos_checkParam : IParam
   {
     private int _softid = SysParam.softId;
     public int softid { get { return _softid; } set { _softid = value; } }
     public string branch_no { get; set; }
     private string _jh_no;
     public string jh_no { get { return _jh_no; } set { _jh_no = value; } }
     private string _sheet_no;
     public string sheet_no { get { return _sheet_no; } set { _sheet_no = value; } }
     private string _checkcode;
     public string checkcode { get { return _checkcode; } set { _checkcode = value; } }
   }
   public  class bi_salearea_cls_cookroom : IParam
   {
     /// <summary>
     /// Captures SysParam.BranchNo at construction, in the same way softid captures
     /// SysParam.softId.
     /// </summary>
     private string _branch_jg = SysParam.BranchNo;
     private string _salearea_no;
     private string _sect_no;
     private string _cls_no;
     private string _cb_no;

     private string _other_memo1;
     private string _other_memo2;

     private decimal? _other_num1;
     private decimal? _other_num2;

     private int? _last_change = 0;
     private DateTime? _last_date;
     public int softid { get; set; } = SysParam.softId;
     public string branch_jg { get { return _branch_jg; } set { _branch_jg = value; } }
     public string salearea_no { get { return _salearea_no; } set { _salearea_no = value; } }
     public string sect_no { get { return _sect_no; } set { _sect_no = value; } }
     public string cls_no { get { return _cls_no; } set { _cls_no = value; } }
     public string cb_no { get { return _cb_no; } set { _cb_no = value; } }
     public int? last_change { get { return _last_change; } set { _last_change = value; } }
   }
}
