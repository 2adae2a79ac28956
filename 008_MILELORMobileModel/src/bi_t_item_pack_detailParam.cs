/*
 * Holds one row of item pack detail data as a mutable object whose properties only read and write
 * private backing fields. Field initializers give each new instance non-null defaults: pack_num is
 * 1, every price field is 0, color_no and cm_no are "0", and update_time is the local clock at
 * construction. The remaining strings start as null. No property validates or converts its input,
 * so keeping the price fields consistent with each other is left to the caller.
 */
using System;
namespace MILELOR.Mobile.Model
{
    /// <summary>
    ///bi_t_item_pack_detail:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    public class bi_t_item_pack_detailParam
    {
        /// <summary>
        /// The empty constructor still runs every field initializer, so a default-built instance
        /// already carries the defaults below, and any property set afterwards overwrites them.
        /// </summary>
        public bi_t_item_pack_detailParam() { }

        /// <summary>
        /// _master_no
        /// </summary>		
         private string _master_no;
      /// <summary>
      /// master_no and item_no have no initializer and stay null until assigned, unlike the numeric
      /// fields below.
      /// </summary>
      public string master_no
      {
          get { return _master_no; }
          set { _master_no = value; }
      }
        /// <summary>
        /// _item_no
        /// </summary>		
         private string _item_no;
      public string item_no
      {
          get { return _item_no; }
          set { _item_no = value; }
      }
       
        /// <summary>
        /// _pack_num
        /// </summary>		
        private Nullable<decimal> _pack_num = 1;
        /// <summary>
        /// The default is 1 rather than 0, so a detail built without an explicit pack_num counts as
        /// one unit, though null can still be assigned.
        /// </summary>
        public Nullable<decimal> pack_num
        {
            get { return _pack_num; }
            set { _pack_num = value; }
        }
        /// <summary>
        /// _price
        /// </summary>		
        private Nullable<decimal> _price = 0;
        /// <summary>
        /// This starts at 0, not null, so a HasValue check cannot tell an unset price from one set
        /// to zero.
        /// </summary>
        public Nullable<decimal> price
        {
            get { return _price; }
            set { _price = value; }
        }
        /// <summary>
        /// _memo
        /// </summary>		
         private string _memo;
      public string memo
      {
          get { return _memo; }
          set { _memo = value; }
      }

        /// <summary>
        /// _base_price
        /// </summary>		
        private Nullable<decimal> _base_price = 0;
        public Nullable<decimal> base_price
        {
            get { return _base_price; }
            set { _base_price = value; }
        }
        /// <summary>
        /// _in_price
        /// </summary>		
        private Nullable<decimal> _in_price = 0;
        public Nullable<decimal> in_price
        {
            get { return _in_price; }
            set { _in_price = value; }
        }
        /// <summary>
        /// _vip_price
        /// </summary>		
        private Nullable<decimal> _vip_price = 0;
        public Nullable<decimal> vip_price
        {
            get { return _vip_price; }
            set { _vip_price = value; }
        }
        /// <summary>
        /// _update_time
        /// </summary>		
        private Nullable<System.DateTime> _update_time = DateTime.Now;
        /// <summary>
        /// The value is taken from DateTime.Now for each instance when it is built, so it is local
        /// time, and objects created moments apart get different values.
        /// </summary>
        public Nullable<System.DateTime> update_time
        {
            get { return _update_time; }
            set { _update_time = value; }
        }
        /// <summary>
        /// _base_price2
        /// </summary>		
        private Nullable<decimal> _base_price2 = 0;
        /// <summary>
        /// base_price2 to base_price5 and vip_price2 to vip_price3 share the same 0 default and
        /// plain accessors, and nothing links their values.
        /// </summary>
        public Nullable<decimal> base_price2
        {
            get { return _base_price2; }
            set { _base_price2 = value; }
        }
        /// <summary>
        /// _base_price3
        /// </summary>		
        private Nullable<decimal> _base_price3 = 0;
        public Nullable<decimal> base_price3
        {
            get { return _base_price3; }
            set { _base_price3 = value; }
        }
        /// <summary>
        /// _base_price4
        /// </summary>		
        private Nullable<decimal> _base_price4 = 0;
        public Nullable<decimal> base_price4
        {
            get { return _base_price4; }
            set { _base_price4 = value; }
        }
        /// <summary>
        /// _base_price5
        /// </summary>		
        private Nullable<decimal> _base_price5 = 0;
        public Nullable<decimal> base_price5
        {
            get { return _base_price5; }
            set { _base_price5 = value; }
        }
        /// <summary>
        /// _vip_price2
        /// </summary>		
        private Nullable<decimal> _vip_price2 = 0;
        public Nullable<decimal> vip_price2
        {
            get { return _vip_price2; }
            set { _vip_price2 = value; }
        }
        /// <summary>
        /// _vip_price3
        /// </summary>		
        private Nullable<decimal> _vip_price3 = 0;
        public Nullable<decimal> vip_price3
        {
            get { return _vip_price3; }
            set { _vip_price3 = value; }
        }
        /// <summary>
        /// _color_no
        /// </summary>		
        private string _color_no = "0";
        /// <summary>
        /// The default is the string "0", so a null or empty check will not treat an unset color_no
        /// as missing.
        /// </summary>
        public string color_no
        {
            get { return _color_no; }
            set { _color_no = value; }
        }
        /// <summary>
        /// _cm_no
        /// </summary>		
        private string _cm_no = "0";
        /// <summary>
        /// This has the same "0" default as color_no.
        /// </summary>
        public string cm_no
        {
            get { return _cm_no; }
            set { _cm_no = value; }
        }
        /// <summary>
        /// _is_unit_item
        /// </summary>		
         private string _is_unit_item;
      /// <summary>
      /// These flags are strings, not bools, and have no initializer, so they are null until set
      /// and accept any text.
      /// </summary>
      public string is_unit_item
      {
          get { return _is_unit_item; }
          set { _is_unit_item = value; }
      }
        /// <summary>
        /// _is_defa_unit
        /// </summary>		
         private string _is_defa_unit;
      public string is_defa_unit
      {
          get { return _is_defa_unit; }
          set { _is_defa_unit = value; }
      }
        /// <summary>
        /// _wx_default_flag
        /// </summary>		
         private string _wx_default_flag;
        /// <summary>
        /// Like the unit flags, the wx flags start as null and accept any string.
        /// </summary>
        public string wx_default_flag
        {
            get { return _wx_default_flag; }
            set { _wx_default_flag = value; }
        }
        /// <summary>
        /// _wx_skuflag
        /// </summary>		
         private string _wx_skuflag;
        public string wx_skuflag
        {
            get { return _wx_skuflag; }
            set { _wx_skuflag = value; }
        }
        /// <summary>
        /// _unit
        /// </summary>		
         private string _unit;
        public string unit
        {
            get { return _unit; }
            set { _unit = value; }
        }
        /// <summary>
        /// _bn_default
        /// </summary>		
         private string _bn_default;
        /// <summary>
        /// Like the other flag strings, this is null by default.
        /// </summary>
        public string bn_default
        {
            get { return _bn_default; }
            set { _bn_default = value; }
        }
    }
}
