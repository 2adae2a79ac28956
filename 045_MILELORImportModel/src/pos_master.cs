/*
 * Describes the master record held by saleUpdata.master as a serializable set of sheet, amount,
 * flag, branch, operator and member values. The amounts are nullable decimals that start at 0,
 * ret_flag and appr_flag start as "0", and every other string starts as null. Only softid carries
 * a column mapping attribute, and pos_ver is a read-only constant with no backing field.
 */
using System;
using MILELOR.Utility;
using System.ComponentModel.DataAnnotations.Schema;

namespace MILELOR.Import.Model
{
    [Serializable]
    public class pos_master
    {
        private string _softid;
        /// <summary>
        /// [Column] from DataAnnotations.Schema names the database column for mappers that honour
        /// it; here softid maps to the column "企业Id", while every other property keeps its own name
        /// by convention.
        /// </summary>
        [Column("企业Id")]
        public string softid
        {
            set { _softid = value; }
            get { return _softid; }
        }
        private string _sheet_no;
        public string sheet_no
        {
            set { _sheet_no = value; }
            get { return _sheet_no; }
        }
        private string _org_sheet;
        public string org_sheet
        {
            set { _org_sheet = value; }
            get { return _org_sheet; }
        }
        /// <summary>
        /// org_amt, real_amt, pay_amt and ml_amt all start at 0 rather than null, so adding them on
        /// a new record gives 0, not null.
        /// </summary>
        private decimal? _org_amt = 0;
        public decimal? org_amt
        {
            set { _org_amt = value; }
            get { return _org_amt; }
        }
        private decimal? _real_amt = 0;
        public decimal? real_amt
        {
            set { _real_amt = value; }
            get { return _real_amt; }
        }
        private decimal? _pay_amt = 0;
        public decimal? pay_amt
        {
            set { _pay_amt = value; }
            get { return _pay_amt; }
        }
        private decimal? _ml_amt = 0;
        public decimal? ml_amt
        {
            set { _ml_amt = value; }
            get { return _ml_amt; }
        }
        /// <summary>
        /// ret_flag and appr_flag start as the string "0", not null, so an unset record already
        /// carries that value; nothing limits which other strings may be assigned.
        /// </summary>
        private string _ret_flag = "0";
        public string ret_flag
        {
            set { _ret_flag = value; }
            get { return _ret_flag; }
        }
        private string _appr_flag = "0";
        public string appr_flag
        {
            set { _appr_flag = value; }
            get { return _appr_flag; }
        }

        private string _pos_memo;
        public string pos_memo
        {
            set { _pos_memo = value; }
            get { return _pos_memo; }
        }
        private string _sheet_type;
        public string sheet_type
        {
            set { _sheet_type = value; }
            get { return _sheet_type; }
        }
        private string _branch_no;
        public string branch_no
        {
            set { _branch_no = value; }
            get { return _branch_no; }
        }
        /// <summary>
        /// oper_date is a string, matching pos_detail.oper_date, and no date format is enforced
        /// when it is set.
        /// </summary>
        private string _oper_date;
        public string oper_date
        {
            set { _oper_date = value; }
            get { return _oper_date; }
        }
        private string _oper_txt;
        public string oper_txt
        {
            set { _oper_txt = value; }
            get { return _oper_txt; }
        }
        private string _deal_no;
        public string deal_no
        {
            set { _deal_no = value; }
            get { return _deal_no; }
        }
        private string _oper_id;
        public string oper_id
        {
            set { _oper_id = value; }
            get { return _oper_id; }
        }
        private string _jh_no;
        public string jh_no
        {
            set { _jh_no = value; }
            get { return _jh_no; }
        }
        private string _vip_no;
        public string vip_no
        {
            set { _vip_no = value; }
            get { return _vip_no; }
        }
        private string _vip_type;
        public string vip_type
        {
            set { _vip_type = value; }
            get { return _vip_type; }
        }       
        private string _pos_frm;
        public string pos_frm
        {
            set { _pos_frm = value; }
            get { return _pos_frm; }
        }

        private string _sect_no;
        public string sect_no
        {
            get { return _sect_no; }
            set { _sect_no = value; }
        }
        private string _desk_no;
        public string desk_no
        {
            get { return _desk_no; }
            set { _desk_no = value; }
        }
        /// <summary>
        /// pos_ver has only a getter and always returns 2, so it cannot be set. Because it has no
        /// backing field, serializers that write fields, as [Serializable] implies, leave it out,
        /// while property-based serializers may emit it as 2.
        /// </summary>
        public int pos_ver
        {
            get { return 2; }
        }
    }
}
