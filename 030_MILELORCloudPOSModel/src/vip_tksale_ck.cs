/*
 * Holds one row as field-backed properties with no checks. Its members match vip_tk_detailResult
 * except that it carries sheet_no where that type has tk_no and ck_name.
 */
namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// 主控台-VIP管理-VIP资料-套卡资料Model类
    /// </summary>
    public class vip_tksale_ck
    {
		/// <summary>
		/// softid reads 0 until set, and sheet_no reads null until set.
		/// </summary>
		private int _softid;
		private string _sheet_no;
		private string _ck_type;
		/// <summary>
		/// ck_nums and give_nums are int?, separate and unchecked; negative or null counts are
		/// stored as given.
		/// </summary>
		private int? _ck_nums;
		private int? _give_nums;
		
		public int softid
        {
            set{ _softid = value;}
            get{return _softid;}
        }
		public string sheet_no
        {
            set{ _sheet_no = value;}
            get{return _sheet_no;}
        }
		public string ck_type
        {
            set{ _ck_type = value;}
            get{return _ck_type;}
        }
		public int? ck_nums
        {
            set{ _ck_nums = value;}
            get{return _ck_nums;}
        }
		public int? give_nums
        {
            set{ _give_nums = value;}
            get{return _give_nums;}
        }
		   
    }  //end Class
}//end namespace
