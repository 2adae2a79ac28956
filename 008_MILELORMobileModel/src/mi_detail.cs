/*
 * Holds one detail row as a serializable set of get/set properties over private fields, with no
 * logic between them: each setter stores its value unchanged and each getter returns it. Nothing
 * here checks ranges, signs, or whether quantities, prices and amounts agree with one another.
 * Starting values come only from field initialisers. A new instance reads 0 in softid, sheet_sort
 * and most quantity, price and amount fields, and 1 in zk_rate and curr_pack. The strings, dates,
 * voucher_sort and the two auto-properties at the end read null.
 */
using System;

namespace MILELOR.Mobile.Model
{	
	/// <summary>
	/// mi_detail:实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	[Serializable]
	public class mi_detail
	{
    	/// <summary>
        /// Desc:
        /// Default:
        /// Nullable:False
        /// </summary>           
        private int _softid; 
        /// <summary>
        /// softid is a non-nullable int, so a row that never sets it reads 0, and a caller cannot
        /// tell that from an explicit 0.
        /// </summary>
        public int softid
		{
			set {_softid=value;}
			get {return _softid;}
		} 	 
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:False
        /// </summary>           
        private string _sheet_no; 
		/// <summary>
		/// The Nullable:False note is not enforced: sheet_no stays null until a caller assigns it,
		/// and null can be assigned at any time.
		/// </summary>
		public string sheet_no
		{
			set {_sheet_no=value;}
			get {return _sheet_no;}
		}	 
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:False
        /// </summary>           
        private int _sheet_sort; 
		public int sheet_sort
		{
			set {_sheet_sort=value;}
			get {return _sheet_sort;}
		}	 
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:False
        /// </summary>           
        private string _item_id; 
		public string item_id
		{
			set {_item_id=value;}
			get {return _item_id;}
		}	 
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:False
        /// </summary>           
        private string _input_bar; 
		public string input_bar
		{
			set {_input_bar=value;}
			get {return _input_bar;}
		}	 
        /// <summary>
        /// Desc:
        /// Default:0.00000000
        /// Nullable:True
        /// </summary>           
        private decimal? _max_pack = 0.00000000m; 
		/// <summary>
		/// max_pack starts at 0 rather than null, so a fresh row reads 0 here; assigning null is
		/// still accepted and replaces that default.
		/// </summary>
		public decimal? max_pack
		{
			set {_max_pack=value;}
			get {return _max_pack;}
		}	 
        /// <summary>
        /// Desc:
        /// Default:0.00000000
        /// Nullable:True
        /// </summary>           
        private decimal? _max_qty = 0.00000000m; 
		public decimal? max_qty
		{
			set {_max_qty=value;}
			get {return _max_qty;}
		}	 
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        private string _unit_no; 
		public string unit_no
		{
			set {_unit_no=value;}
			get {return _unit_no;}
		}	 
        /// <summary>
        /// Desc:
        /// Default:0.00000000
        /// Nullable:True
        /// </summary>           
        private decimal? _base_qty = 0.00000000m; 
		public decimal? base_qty
		{
			set {_base_qty=value;}
			get {return _base_qty;}
		}	 
        /// <summary>
        /// Desc:
        /// Default:0.00000000
        /// Nullable:True
        /// </summary>           
        private decimal? _mo_qty = 0.00000000m; 
		public decimal? mo_qty
		{
			set {_mo_qty=value;}
			get {return _mo_qty;}
		}	 
        /// <summary>
        /// Desc:
        /// Default:0.00000000
        /// Nullable:True
        /// </summary>           
        private decimal? _sub_qty = 0.00000000m; 
		public decimal? sub_qty
		{
			set {_sub_qty=value;}
			get {return _sub_qty;}
		}	 
        /// <summary>
        /// Desc:
        /// Default:0.00000000
        /// Nullable:True
        /// </summary>           
        private decimal? _org_prc = 0.00000000m; 
		public decimal? org_prc
		{
			set {_org_prc=value;}
			get {return _org_prc;}
		}	 
        /// <summary>
        /// Desc:
        /// Default:0.00000000
        /// Nullable:True
        /// </summary>           
        private decimal? _real_prc = 0.00000000m; 
		public decimal? real_prc
		{
			set {_real_prc=value;}
			get {return _real_prc;}
		}	 
        /// <summary>
        /// Desc:
        /// Default:1.00000000
        /// Nullable:True
        /// </summary>           
        private decimal? _zk_rate = 1.00000000m; 
		/// <summary>
		/// zk_rate starts at 1 rather than 0, so a row that never sets it leaves a value unchanged
		/// when multiplied by it, for example 20 × 1 = 20.
		/// </summary>
		public decimal? zk_rate
		{
			set {_zk_rate=value;}
			get {return _zk_rate;}
		}	 
        /// <summary>
        /// Desc:
        /// Default:0.00000000
        /// Nullable:True
        /// </summary>           
        private decimal? _org_amt = 0.00000000m; 
		/// <summary>
		/// org_amt and sub_amt are stored as given and are never derived here from the price,
		/// quantity or zk_rate fields, so a caller that changes one of those must update the
		/// amounts itself.
		/// </summary>
		public decimal? org_amt
		{
			set {_org_amt=value;}
			get {return _org_amt;}
		}	 
        /// <summary>
        /// Desc:
        /// Default:0.00000000
        /// Nullable:True
        /// </summary>           
        private decimal? _sub_amt = 0.00000000m; 
		public decimal? sub_amt
		{
			set {_sub_amt=value;}
			get {return _sub_amt;}
		}	 
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        private DateTime? _valid_date; 
		/// <summary>
		/// valid_date has no initialiser and reads null until assigned.
		/// </summary>
		public DateTime? valid_date
		{
			set {_valid_date=value;}
			get {return _valid_date;}
		}	 
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        private string _m_memo; 
		public string m_memo
		{
			set {_m_memo=value;}
			get {return _m_memo;}
		}	 
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        private string _voucher_no; 
		public string voucher_no
		{
			set {_voucher_no=value;}
			get {return _voucher_no;}
		}	 
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        private int? _voucher_sort; 
		/// <summary>
		/// voucher_sort is nullable and has no initialiser, so an unset value reads null, unlike
		/// sheet_sort, which reads 0.
		/// </summary>
		public int? voucher_sort
		{
			set {_voucher_sort=value;}
			get {return _voucher_sort;}
		}

        /// <summary>
        /// color_no, cm_no and chest_no have no initialiser and no doc block, so each reads null
        /// until set.
        /// </summary>
        private string _color_no;
        public  string color_no 
        {
            get{ return _color_no;}
            set{ _color_no = value;}
        }

        private string _cm_no;
        public string cm_no 
        {
            get { return _cm_no; }
            set{_cm_no = value;}
        }
        private string _chest_no;
        public string chest_no 
        {
            get { return _chest_no; }
            set{_chest_no = value;}
        }
        /// <summary>
        /// Besides zk_rate, curr_pack is the only field initialised to 1 rather than 0 or null.
        /// </summary>
        private decimal? _curr_pack = 1.00000000m;
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public decimal? curr_pack
        {
            set { _curr_pack = value; }
            get { return _curr_pack; }
        }


        /// <summary>
        /// These auto-properties have no initialiser, so both read null rather than 0 on a new row,
        /// and code that sums them has to handle null.
        /// </summary>
        public decimal? inoutap_qty { get; set; }//本期为结案数

        public decimal? order_freeqty { get; set; }//搭赠数量


    
	}
}
