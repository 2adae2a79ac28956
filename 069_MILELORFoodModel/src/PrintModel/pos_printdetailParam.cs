/*
 * Holds one line of a print job together with the printer, cookroom and payment fields needed to
 * print it, and can nest further lines of the same type in detailcs and taste rows in lstTaste.
 * softid and branch_jg are copied from SysParam when the object is built, and create_date and
 * oper_date are stamped with the local DateTime.Now at that moment. Most properties are thin
 * wrappers over private fields with no checks, so any value, including null or a negative number,
 * passes straight through. Non-nullable numbers read 0 when unset, while nullable ones stay null.
 */
using System;
using System.Collections.Generic;

namespace MILELOR.Food.Model.PrintModel
{
    public class pos_printdetailParam : IParam
    {
        #region BaseCol

        /// <summary>
        /// Both initializers run once per instance, so a change to SysParam after construction
        /// leaves existing objects holding the old values.
        /// </summary>
        private int _softid = SysParam.softId;
        private string _branch_jg = SysParam.BranchNo;

        /// <summary>
        /// softid is a non-nullable int here, while some param classes declare it as int?, so
        /// copying between them needs a conversion and a decision for null.
        /// </summary>
        public int softid { get => _softid; set => _softid = value; }
        public string branch_jg { get => _branch_jg; set => _branch_jg = value; }

        #endregion BaseCol

        #region NormalCol

        private string _sheet_no;
        private int _sheet_sort;
        private string _print_id;
        private string _cb_no;
        private string _cb_name;
        private string _desk_no;
        private string _sect_no;
        private string _service_man;
        private string _print_flag;
        /// <summary>
        /// DateTime.Now is captured in local time at construction, so two objects built a moment
        /// apart carry different stamps; anything that later assigns these properties replaces the
        /// stamp.
        /// </summary>
        private DateTime? _create_date = DateTime.Now;
        /// <summary>
        /// print_date has no initializer and stays null until a caller records it.
        /// </summary>
        private DateTime? _print_date;
        private DateTime? _oper_date = DateTime.Now;
        private string _print_memo;
        private int? _item_id;
        private string _item_name;
        private string _print_type;
        private string _item_size;
        private string _sale_memo;
        private string _cls_name;
        private string _oper_id;
        public string oper_id
        {
            get => _oper_id;
            set => _oper_id = value;
        }

        /// <summary>
        /// print_num starts at 0 here, so a caller that never sets it passes a count of zero rather
        /// than the 1 that IPrintParam.PrintNum starts with.
        /// </summary>
        private int _print_num = 0;
        private string _print_name;
        private string _print_name_bak;
        private string _print_ip;
        private string _print_ip_bak;
        private string _print_model;
        private string _print_model_bak;
        private string _cookroom_rule;
        private int _cookroom_num;
        private int _print_line;
        private string _cut_cmd;
        private string _cut_cmd_bak;
        private string _add_cmd;
        private string _moneybox_cmd;
        /// <summary>
        /// Isback and moredeskmorebill both start false.
        /// </summary>
        private bool _Isback = false;
        private string _print_no;
        private bool _moredeskmorebill = false;
        private DateTime? _post_time;
        /// <summary>
        /// sub_qty and real_prc are nullable decimals, so arithmetic on them yields null when
        /// either is unset unless the caller supplies a fallback.
        /// </summary>
        private decimal? _sub_qty;
        private string _unit_no;
        private decimal? _real_prc;
        private string _sale_man;
        private string _is_itemcs;
        private string _is_print;
        private string _isprimary;

        private string _cls_no;


        private string _ret_memo;                                                                //要退信息

        public string item_size
        {
            get { return _item_size; }
            set { _item_size = value; }
        }

        private string _desk_name;                                                              //桌位名称
        private string _jh_no;                                                                  //叫号

        private string _vip_no;

        private decimal? _vipIntegral;

        /// <summary>
        /// org_prc, countpic, zlamt, pay_amt, free_amt and yxj_amt are non-nullable decimals, so an
        /// unset value reads 0 and cannot be told apart from a real zero.
        /// </summary>
        private decimal _org_prc;

        private decimal _countpic;

        private decimal _zlamt;

        private decimal _pay_amt;

        private string _pay_way;

        private decimal _free_amt;

        private decimal _yxj_amt;

        private string _xl_flag;

        private string _sTitle;

        private string _checkoutPerson;

        private string _Phone;

        private string _cbx1;

        private string _cbx2;

        private string _cbx3;

        private string _cbx4;

        /// <summary>
        /// man_nums and the amount and date fields below it are nullable, so an unset value stays
        /// null, unlike the decimals above.
        /// </summary>
        private int? _man_nums;

        private string _sheet_type;

        private decimal? _service_amt;

        private decimal? _mincons_amt;

        private decimal? _cover_amt;

        private decimal? _overmoney_amt;

        private DateTime? _desk_date;

        private DateTime? _settle_date;

        #endregion NormalCol

        #region 打印食品集合

        /// <summary>
        /// 菜品但别的数量(可理解为当前菜单分单后单品的数量)
        /// </summary>
        public string sale_memo
        {
            get => _sale_memo;
            set => _sale_memo = value;
        }

        /// <summary>
        /// sheet_no is one of the fields this line shares with pos_printmasterParam, which holds
        /// lines of this type in its details list.
        /// </summary>
        public string sheet_no { get => _sheet_no; set => _sheet_no = value; }

        /// <summary>
        /// 厨打部分flag
        /// </summary>
        public int sheet_sort { get => _sheet_sort; set => _sheet_sort = value; }

        public string print_id { get => _print_id; set => _print_id = value; }

        public string cb_no { get => _cb_no; set => _cb_no = value; }

        public string cb_name { get => _cb_name; set => _cb_name = value; }

        public string desk_no { get => _desk_no; set => _desk_no = value; }

        public string sect_no { get => _sect_no; set => _sect_no = value; }

        public string service_man { get => _service_man; set => _service_man = value; }

        public string print_flag { get => _print_flag; set => _print_flag = value; }

        public DateTime? create_date { get => _create_date; set => _create_date = value; }

        public DateTime? print_date { get => _print_date; set => _print_date = value; }

        public DateTime? oper_date { get => _oper_date; set => _oper_date = value; }

        public string print_memo { get => _print_memo; set => _print_memo = value; }

        public string cls_name { get => _cls_name; set => _cls_name = value; }

        /// <summary>
        /// cls_sort is an auto-property with no backing field and reads 0 until set.
        /// </summary>
        public int cls_sort { get; set; }

        public int? item_id { get => _item_id; set => _item_id = value; }

        public string item_name { get => _item_name; set => _item_name = value; }

        /// <summary>
        /// print_num and print_line here are plain ints, while bi_cookroomParam's print_num and
        /// print_line are int?, so copying from there needs a fallback when the source is null.
        /// </summary>
        public int print_num { get => _print_num; set => _print_num = value; }

        public string print_name { get => _print_name; set => _print_name = value; }

        public string print_name_bak { get => _print_name_bak; set => _print_name_bak = value; }

        public string print_ip { get => _print_ip; set => _print_ip = value; }

        public string print_ip_bak { get => _print_ip_bak; set => _print_ip_bak = value; }

        public string print_model { get => _print_model; set => _print_model = value; }

        public string print_model_bak { get => _print_model_bak; set => _print_model_bak = value; }

        public string cookroom_rule { get => _cookroom_rule; set => _cookroom_rule = value; }

        public int cookroom_num { get => _cookroom_num; set => _cookroom_num = value; }

        public int print_line { get => _print_line; set => _print_line = value; }

        public string cut_cmd { get => _cut_cmd; set => _cut_cmd = value; }

        public string cut_cmd_bak { get => _cut_cmd_bak; set => _cut_cmd_bak = value; }

        public string add_cmd { get => _add_cmd; set => _add_cmd = value; }

        public string moneybox_cmd { get => _moneybox_cmd; set => _moneybox_cmd = value; }

        public bool Isback { get => _Isback; set => _Isback = value; }

        public string print_no { get => _print_no; set => _print_no = value; }

        public bool moredeskmorebill { get => _moredeskmorebill; set => _moredeskmorebill = value; }

        public DateTime? post_time { get => _post_time; set => _post_time = value; }

        public decimal? sub_qty { get => _sub_qty; set => _sub_qty = value; }

        public string unit_no { get => _unit_no; set => _unit_no = value; }

        public decimal? real_prc { get => _real_prc; set => _real_prc = value; }

        public string sale_man { get => _sale_man; set => _sale_man = value; }

        public string is_itemcs { get => _is_itemcs; set => _is_itemcs = value; }

        public string is_print { get => _is_print; set => _is_print = value; }

        public string isprimary { get => _isprimary; set => _isprimary = value; }

        public string cls_no { get => _cls_no; set => _cls_no = value; }

        public string ret_memo { get => _ret_memo; set => _ret_memo = value; }
        #endregion 打印食品集合

        /// <summary>
        /// detailcs holds child lines of this same type and is null until assigned, so code that
        /// walks it must check for null; nothing here limits how deeply lines nest.
        /// </summary>
        public List<pos_printdetailParam> detailcs { get; set; }

        /// <summary>
        /// lstTaste is also null until assigned, since this class has no constructor that creates
        /// it.
        /// </summary>
        public List<pos_detailtaste> lstTaste { set; get; }

        #region 后加

        /// <summary>
        /// real_amt is a non-nullable auto-property and reads 0 until set.
        /// </summary>
        public decimal real_amt { get; set; }

        public string desk_name { get => _desk_name; set => _desk_name = value; }

        public string jh_no { get => _jh_no; set => _jh_no = value; }

        public string vip_no { get => _vip_no; set => _vip_no = value; }

        public decimal? vipIntegral { get => _vipIntegral; set => _vipIntegral = value; }

        public decimal org_prc { get => _org_prc; set => _org_prc = value; }


        public decimal countpic { get => _countpic; set => _countpic = value; }

        public decimal zlamt { get => _zlamt; set => _zlamt = value; }

        public decimal pay_amt { get => _pay_amt; set => _pay_amt = value; }

        public string pay_way { get => _pay_way; set => _pay_way = value; }

        public decimal free_amt { get => _free_amt; set => _free_amt = value; }

        public decimal yxj_amt { get => _yxj_amt; set => _yxj_amt = value; }

        public string xl_flag { get => _xl_flag; set => _xl_flag = value; }

        public string sTitle { get => _sTitle; set => _sTitle = value; }

        public string checkoutPerson { get => _checkoutPerson; set => _checkoutPerson = value; }

        public string Phone { get => _Phone; set => _Phone = value; }

        public string cbx1 { get => _cbx1; set => _cbx1 = value; }

        public string cbx2 { get => _cbx2; set => _cbx2 = value; }

        public string cbx3 { get => _cbx3; set => _cbx3 = value; }

        public string cbx4 { get => _cbx4; set => _cbx4 = value; }

        public int? man_nums { get => _man_nums; set => _man_nums = value; }

        public string sheet_type { get => _sheet_type; set => _sheet_type = value; }

        public decimal? service_amt { get => _service_amt; set => _service_amt = value; }

        public decimal? mincons_amt { get => _mincons_amt; set => _mincons_amt = value; }

        public decimal? cover_amt { get => _cover_amt; set => _cover_amt = value; }

        public decimal? overmoney_amt { get => _overmoney_amt; set => _overmoney_amt = value; }

        /// <summary>
        /// desk_date and settle_date are nullable and have no default, unlike create_date and
        /// oper_date.
        /// </summary>
        public DateTime? desk_date { get => _desk_date; set => _desk_date = value; }

        public DateTime? settle_date { get => _settle_date; set => _settle_date = value; }

        #endregion 后加

        #region 打印参数集合

        /// <summary>
        /// 厨打和结账打印
        /// </summary>
        public pos_printdeta printData { get; set; }

        /// <summary>
        /// 会员卡打印
        /// </summary>
        public List<vip_infoParam> lstParam { get; set; }

        #endregion 打印参数集合

        /// <summary>
        /// Integral is separate from vipIntegral: Integral is a plain decimal that reads 0 when
        /// unset, while vipIntegral is nullable.
        /// </summary>
        public decimal Integral { get; set; }

        public string hc_no { get; set; }

        /// <summary>
        /// 这个字段对应查询条件，沽清商品查询
        /// </summary>
        public string SpecType { get; set; }

        /// <summary>
        /// Query_dateStart and Query_dateEnd are both nullable; either can be null, and the class
        /// does not check that start comes before end.
        /// </summary>
        public DateTime? Query_dateStart { get; set; }

        public DateTime? Query_dateEnd { get; set; }

        public int? flow_id { get; set; }

        /// <summary>
        /// 结账打印使用，0-本单不出单，1-本单出打印单，2-本单出小票
        /// 且设置打印类型，1-整单打印（整单打印可以打印出全部菜品，也可以根据具体的场地进行出单），2-分单打印（按场地进行出单打印）
        /// </summary>
        public int print_type { get; set; }

        /// <summary>
        /// group_sort is text, so ordering by it is lexical, and "10" sorts before "9".
        /// </summary>
        public string group_sort { get; set; }

        /// <summary>
        /// isPrintCook reads false until set.
        /// </summary>
        public bool isPrintCook { get; set; }
    }
}
