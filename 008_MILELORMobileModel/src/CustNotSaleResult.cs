/*
 * Carries four strings, cust_id, item_no, item_subno and item_name, each kept in a private field
 * behind a property whose getter and setter pass the value through with no checks, trimming or
 * defaults.
 */
namespace MILELOR.Mobile.Model
{
    public class CustNotSaleResult
    {
        /// <summary>
        /// All four fields start null, so a new instance reports null for every property until a
        /// caller assigns it.
        /// </summary>
        string _cust_id;
        string _item_no;
        string _item_subno;
        string _item_name;
        public string cust_id
        {
            get
            {
                return _cust_id;
            }
            set
            {
                _cust_id = value;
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
        public string item_subno
        {
            get
            {
                return _item_subno;
            }
            set
            {
                _item_subno = value;
            }
        }
        public string item_name
        {
            get
            {
                return _item_name;
            }
            set
            {
                _item_name = value;
            }
        }
    }
}
