/*
 * Record tied to a sheet that holds a person's id_card, name, address, sex, nation and birth date,
 * plus dept_name, start and end dates, two picture fields and five memo fields. Every property is
 * a plain get/set over a backing field with no validation, so any string or date is stored as
 * given.
 */
using MILELOR.Utility.database;
using System;

namespace MILELOR.Cloud.POS.Model
{
    public class pos_poison
    {

        /// <summary>
        /// softid and sheet_no tie this record to a sheet. softid is a plain int that reads 0 when
        /// unset.
        /// </summary>
        private int _softid;

        public int softid
        {
            get { return _softid; }
            set { _softid = value; }
        }

        private string _sheet_no;

        public string sheet_no
        {
            get { return _sheet_no; }
            set { _sheet_no = value; }
        }

        /// <summary>
        /// id_card is a free string, and nothing here checks its length or format.
        /// </summary>
        private string _id_card;

        public string id_card
        {
            get { return _id_card; }
            set { _id_card = value; }
        }

        /// <summary>
        /// sale_date, birth_date, start_date and end_date are nullable, so an unknown date stays
        /// null rather than becoming DateTime.MinValue.
        /// </summary>
        private DateTime? _sale_date;

        public DateTime? sale_date
        {
            get { return _sale_date; }
            set { _sale_date = value; }
        }

        private string _cust_name;

        public string cust_name
        {
            get { return _cust_name; }
            set { _cust_name = value; }
        }

        private string _cust_addr;

        public string cust_addr
        {
            get { return _cust_addr; }
            set { _cust_addr = value; }
        }

        private string _sex;

        public string sex
        {
            get { return _sex; }
            set { _sex = value; }
        }

        private string _nation;

        public string nation
        {
            get { return _nation; }
            set { _nation = value; }
        }

        private DateTime? _birth_date;

        public DateTime? birth_date
        {
            get { return _birth_date; }
            set { _birth_date = value; }
        }

        private string _dept_name;

        public string dept_name
        {
            get { return _dept_name; }
            set { _dept_name = value; }
        }

        /// <summary>
        /// start_date and end_date are independent, and nothing checks that start_date comes before
        /// end_date.
        /// </summary>
        private DateTime? _start_date;

        public DateTime? start_date
        {
            get { return _start_date; }
            set { _start_date = value; }
        }

        private DateTime? _end_date;

        public DateTime? end_date
        {
            get { return _end_date; }
            set { _end_date = value; }
        }

        /// <summary>
        /// pic_addr1 and pic_addr2 only store text; nothing here reads or checks what they refer
        /// to.
        /// </summary>
        private string _pic_addr1;

        public string pic_addr1
        {
            get { return _pic_addr1; }
            set { _pic_addr1 = value; }
        }

        private string _pic_addr2;

        public string pic_addr2
        {
            get { return _pic_addr2; }
            set { _pic_addr2 = value; }
        }

        /// <summary>
        /// memo1 to memo5 are free text fields with no rules of their own.
        /// </summary>
        private string _memo1;

        public string memo1
        {
            get { return _memo1; }
            set { _memo1 = value; }
        }

        private string _memo2;

        public string memo2
        {
            get { return _memo2; }
            set { _memo2 = value; }
        }

        private string _memo3;

        public string memo3
        {
            get { return _memo3; }
            set { _memo3 = value; }
        }

        private string _memo4;

        public string memo4
        {
            get { return _memo4; }
            set { _memo4 = value; }
        }

        private string _memo5;

        public string memo5
        {
            get { return _memo5; }
            set { _memo5 = value; }
        }
    }
}
