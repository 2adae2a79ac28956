/*
 * Holds one card-operation record (flow numbers, operator, date, amounts before, during and after,
 * pay way) together with the member's card and profile data, as a plain mutable object with no
 * logic. Each property reads and writes its private backing field directly, so nothing is
 * computed, checked or kept consistent across fields. Every value-type field except delay_num is
 * nullable (decimal? or DateTime?), so missing data can stay null. DateTime is the only thing the
 * System directive is needed for.
 */
using System;

namespace MILELOR.Mobile.Model
{
    public class VipStoredResult
    {
        /// <summary>
        /// flow_no and flow_id are decimal? here, while QianTaiSelParam carries flow_no as a
        /// string, so passing a value between the two needs an explicit conversion.
        /// </summary>
        private decimal? flow_no1;

        public decimal? flow_no
        {
            get { return flow_no1; }
            set { flow_no1 = value; }
        }
        private string branch_no1;

        public string branch_no
        {
            get { return branch_no1; }
            set { branch_no1 = value; }
        }
        private decimal? flow_id1;

        public decimal? flow_id
        {
            get { return flow_id1; }
            set { flow_id1 = value; }
        }
        private string oper_id1;

        public string oper_id
        {
            get { return oper_id1; }
            set { oper_id1 = value; }
        }
        /// <summary>
        /// oper_date is a typed DateTime? rather than text, unlike the string date range in
        /// QianTaiSelParam, so readers get either a real date-time or null.
        /// </summary>
        private DateTime? oper_date1;

        public DateTime? oper_date
        {
            get { return oper_date1; }
            set { oper_date1 = value; }
        }
        private string card_id1;

        public string card_id
        {
            get { return card_id1; }
            set { card_id1 = value; }
        }
        private string oper_type1;

        public string oper_type
        {
            get { return oper_type1; }
            set { oper_type1 = value; }
        }
        /// <summary>
        /// old_money, oper_money and new_money are stored independently. No setter derives
        /// new_money or checks the arithmetic: setting old_money 100 and oper_money 20 leaves
        /// new_money at whatever was assigned, not 120. Consumers must not assume the three agree
        /// unless the producer ensures it.
        /// </summary>
        private decimal? old_money1;

        public decimal? old_money
        {
            get { return old_money1; }
            set { old_money1 = value; }
        }
        private decimal? oper_money1;

        public decimal? oper_money
        {
            get { return oper_money1; }
            set { oper_money1 = value; }
        }
        private decimal? new_money1;

        public decimal? new_money
        {
            get { return new_money1; }
            set { new_money1 = value; }
        }
        private string money_type1;

        public string money_type
        {
            get { return money_type1; }
            set { money_type1 = value; }
        }
        private string oper_show1;

        public string oper_show
        {
            get { return oper_show1; }
            set { oper_show1 = value; }
        }
        private string other11;

        public string other1
        {
            get { return other11; }
            set { other11 = value; }
        }
        private string sheet_no1;

        public string sheet_no
        {
            get { return sheet_no1; }
            set { sheet_no1 = value; }
        }
        private string pay_way1;

        public string pay_way
        {
            get { return pay_way1; }
            set { pay_way1 = value; }
        }
        private string card_type1;

        public string card_type
        {
            get { return card_type1; }
            set { card_type1 = value; }
        }
        private string sale_man1;

        public string sale_man
        {
            get { return sale_man1; }
            set { sale_man1 = value; }
        }
        private string vip_name1;

        public string vip_name
        {
            get { return vip_name1; }
            set { vip_name1 = value; }
        }
        private string vip_sex1;

        public string vip_sex
        {
            get { return vip_sex1; }
            set { vip_sex1 = value; }
        }
        private string vip_add1;

        public string vip_add
        {
            get { return vip_add1; }
            set { vip_add1 = value; }
        }
        private string vip_zip1;

        public string vip_zip
        {
            get { return vip_zip1; }
            set { vip_zip1 = value; }
        }
        private string vip_tel1;

        public string vip_tel
        {
            get { return vip_tel1; }
            set { vip_tel1 = value; }
        }
        private string vip_email1;

        public string vip_email
        {
            get { return vip_email1; }
            set { vip_email1 = value; }
        }
        private decimal? vip_tax1;

        public decimal? vip_tax
        {
            get { return vip_tax1; }
            set { vip_tax1 = value; }
        }
        private decimal? vip_cons_amount1;

        public decimal? vip_cons_amount
        {
            get { return vip_cons_amount1; }
            set { vip_cons_amount1 = value; }
        }
        /// <summary>
        /// card_status is free text here, and no set of allowed values is enforced.
        /// </summary>
        private string card_status1;

        public string card_status
        {
            get { return card_status1; }
            set { card_status1 = value; }
        }
        /// <summary>
        /// No check keeps vip_start_date before vip_end_date, and either one may be null on its
        /// own.
        /// </summary>
        private DateTime? vip_start_date1;

        public DateTime? vip_start_date
        {
            get { return vip_start_date1; }
            set { vip_start_date1 = value; }
        }
        private DateTime? vip_end_date1;

        public DateTime? vip_end_date
        {
            get { return vip_end_date1; }
            set { vip_end_date1 = value; }
        }
        /// <summary>
        /// integral_inout is never applied to vip_integral by this class, so setting either one
        /// leaves the other unchanged.
        /// </summary>
        private decimal? vip_integral1;

        public decimal? vip_integral
        {
            get { return vip_integral1; }
            set { vip_integral1 = value; }
        }
        private decimal? integral_inout1;

        public decimal? integral_inout
        {
            get { return integral_inout1; }
            set { integral_inout1 = value; }
        }
        private DateTime? inout_date1;

        public DateTime? inout_date
        {
            get { return inout_date1; }
            set { inout_date1 = value; }
        }
        private string card_inid1;

        public string card_inid
        {
            get { return card_inid1; }
            set { card_inid1 = value; }
        }
        private string parent_id1;

        public string parent_id
        {
            get { return parent_id1; }
            set { parent_id1 = value; }
        }
        /// <summary>
        /// is_saving, like is_integral below, is a string rather than bool, so accepted values are
        /// whatever the producer writes. Nothing here restricts them or converts them to a boolean.
        /// </summary>
        private string is_saving1;

        public string is_saving
        {
            get { return is_saving1; }
            set { is_saving1 = value; }
        }
        private DateTime? birthday1;

        public DateTime? birthday
        {
            get { return birthday1; }
            set { birthday1 = value; }
        }
        /// <summary>
        /// least_cash, spare_cash and pay_num are independent nullable decimals. The class does not
        /// relate any of them to the money fields above.
        /// </summary>
        private decimal? least_cash1;

        public decimal? least_cash
        {
            get { return least_cash1; }
            set { least_cash1 = value; }
        }
        private decimal? spare_cash1;

        public decimal? spare_cash
        {
            get { return spare_cash1; }
            set { spare_cash1 = value; }
        }
        private decimal? pay_num1;

        public decimal? pay_num
        {
            get { return pay_num1; }
            set { pay_num1 = value; }
        }
        private string is_integral1;

        public string is_integral
        {
            get { return is_integral1; }
            set { is_integral1 = value; }
        }
        private string vip_pass1;

        public string vip_pass
        {
            get { return vip_pass1; }
            set { vip_pass1 = value; }
        }
        private DateTime? make_man1;

        public DateTime? make_man
        {
            get { return make_man1; }
            set { make_man1 = value; }
        }
        private string cm_branch1;

        public string cm_branch
        {
            get { return cm_branch1; }
            set { cm_branch1 = value; }
        }
        private string vip_save1;

        public string vip_save
        {
            get { return vip_save1; }
            set { vip_save1 = value; }
        }
        private string vip_sfz1;

        public string vip_sfz
        {
            get { return vip_sfz1; }
            set { vip_sfz1 = value; }
        }
        private DateTime? make_date1;

        public DateTime? make_date
        {
            get { return make_date1; }
            set { make_date1 = value; }
        }
        /// <summary>
        /// delay_num is the only non-nullable value type in the class. An unset delay_num reads as
        /// 0, so unlike the nullable numbers it has no way to signal missing data.
        /// </summary>
        private int delay_num1;

        public int delay_num
        {
            get { return delay_num1; }
            set { delay_num1 = value; }
        }
        private string valid_control1;

        public string valid_control
        {
            get { return valid_control1; }
            set { valid_control1 = value; }
        }
        /// <summary>
        /// discount_cash is stored as given and is not subtracted from, or compared with, any other
        /// amount here.
        /// </summary>
        private decimal? discount_cash1;

        public decimal? discount_cash
        {
            get { return discount_cash1; }
            set { discount_cash1 = value; }
        }
        private string publish_branch1;

        public string publish_branch
        {
            get { return publish_branch1; }
            set { publish_branch1 = value; }
        }
        private string down_flag1;

        public string down_flag
        {
            get { return down_flag1; }
            set { down_flag1 = value; }
        }
        /// <summary>
        /// Two fixed slots rather than a list. Each is optional and stays null when absent.
        /// </summary>
        private DateTime? baby1_birthday1;

        public DateTime? baby1_birthday
        {
            get { return baby1_birthday1; }
            set { baby1_birthday1 = value; }
        }
        private DateTime? baby2_birthday1;

        public DateTime? baby2_birthday
        {
            get { return baby2_birthday1; }
            set { baby2_birthday1 = value; }
        }
        private string vip_mobile1;

        public string vip_mobile
        {
            get { return vip_mobile1; }
            set { vip_mobile1 = value; }
        }
        private string vip_adviser1;

        public string vip_adviser
        {
            get { return vip_adviser1; }
            set { vip_adviser1 = value; }
        }

        /// <summary>
        /// flow_from is plain text with no constraint on its content.
        /// </summary>
        private string flow_from1;

        public string flow_from
        {
            get { return flow_from1; }
            set { flow_from1 = value; }
        }

        /// <summary>
        /// give_amt is nullable like the other amounts and is not added into new_money or any other
        /// total in this class.
        /// </summary>
        private decimal? give_amt1;

        public decimal? give_amt
        {
            get { return give_amt1; }
            set { give_amt1 = value; }
        }

    }
}
